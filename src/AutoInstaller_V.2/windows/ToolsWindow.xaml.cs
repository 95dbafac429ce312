/*
 * Holds one button that runs the system file checker in a console that stays open, asking for
 * administrator rights.
 */
using System.Diagnostics;
using System.Windows;

namespace AutoInstaller_V._2
{
    public partial class ToolsWindow : Window
    {
        public ToolsWindow()
        {
            InitializeComponent();
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = "cmd";
            startInfo.Arguments = "/k sfc /scannow";
            // The runas verb raises the elevation prompt; declining it makes Start throw, which
            // the catch reports.
            startInfo.Verb = "runas";
            try
            {
                Process.Start(startInfo);
            }
            catch
            {
                MessageBox.Show("Невозможно запустить командную строку от имени администратора!", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
