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
            ProcessStartInfo i = new ProcessStartInfo();
            i.FileName = "cmd";
            i.Arguments = "/k sfc /scannow";
            i.Verb = "runas";
            try
            {
                Process.Start(i);
            }
            catch
            {
                MessageBox.Show("Невозможно запустить командную строку от имени администратора!", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
