/*
 * Drives a checklist of installers and a check for software already installed. The search button
 * lists installed packages through an in-process PowerShell pipeline, then either disables the
 * checkbox of each known program it finds or reports whether one typed name appears. The next
 * button starts, one per click, the setup of the first checked and still enabled checkbox, then
 * disables that box. Both handlers share the checkbox states, so running the search first keeps
 * the next button from offering programs that are already present. Other buttons open a console, a
 * manual document and the tools window.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Text;

namespace AutoInstaller_V._2
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // Starting with RBAllSearch selected puts the search in whole-list mode, where the
            // search button checks every known program instead of the text box entry.
            RBAllSearch.IsChecked = true;
        }

        /// <summary>
        /// Starts a console through the process launcher; any failure, such as the executable not
        /// being found, becomes one fixed error dialog without the exception detail.
        /// </summary>
        private void BtnCmd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start("cmd");
            }
            catch
            {
                MessageBox.Show("Невозможно запустить командную строку!", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        private void BtnManual_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The path is relative, so it resolves against the process working directory,
                // which can differ from the executable's folder.
                Process.Start(@"Media\Manual.docx");
            }
            catch
            {
                MessageBox.Show("Не найден файл - инструкция!", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Handles at most one checkbox per click. The else-if chain picks the first checked box in
        /// the fixed order below, starts its setup without waiting for it to finish, then unchecks
        /// and disables that box so the next click moves on. For example, with CBKaspersky and
        /// CB7Zip both checked, the first click runs the CBKaspersky setup and the second click
        /// runs the CB7Zip one.
        /// </summary>
        private void BtnNext_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A box is always unchecked at the moment it is disabled, so a handled box never
                // matches a later IsChecked test.
                if (CBNetAgent.IsChecked == true)
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = @"\\10.111.111.3\klshare11\Packages\NetAgent_11.0.0.1131\setup.exe";
                    // If Start throws, for instance because the path cannot be reached, control
                    // jumps to the catch before the box is unchecked. The box stays selected, and
                    // the next click retries the same setup.
                    proc.Start();
                    CBNetAgent.IsChecked = false;
                    CBNetAgent.IsEnabled = false;
                }
                else if (CBKaspersky.IsChecked == true)
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = @"\\10.111.111.3\klshare11\Packages\KES_11.6.0.394\setup.exe";
                    proc.Start();
                    CBKaspersky.IsChecked = false;
                    CBKaspersky.IsEnabled = false;
                }
                else if (CBOffice2007.IsChecked == true)
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = @"G:\Soft\Общее ПО\MSOfficeEnt2007SP1\SETUP.exe";
                    proc.Start();
                    // The clipboard is set only after the setup process has started, and it
                    // replaces whatever text the user had copied.
                    Clipboard.SetText("XXXXX-XXXXX-XXXXX-XXXXX-XXXXX");
                    CBOffice2007.IsChecked = false;
                    CBOffice2007.IsEnabled = false;
                }
                else if (CBOfficeVisio.IsChecked == true)
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = @"G:\Soft\Общее ПО\Visio2007.exe";
                    proc.Start();
                    CBOfficeVisio.IsChecked = false;
                    CBOfficeVisio.IsEnabled = false;
                }
                else if (CB7Zip.IsChecked == true)
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = @"G:\Soft\Общее ПО\7z1900-x64.exe";
                    proc.Start();
                    CB7Zip.IsChecked = false;
                    CB7Zip.IsEnabled = false;
                }
                else if (CB1C.IsChecked == true)
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = @"G:\Soft\Общее ПО\training_8_3_20_1613\setup.exe";
                    proc.Start();
                    CB1C.IsChecked = false;
                    CB1C.IsEnabled = false;
                }
                else if (CBAcrobatReader.IsChecked == true)
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = @"G:\Soft\Общее ПО\AcroRdrDC1900820071_ru_RU";
                    proc.Start();
                    CBAcrobatReader.IsChecked = false;
                    CBAcrobatReader.IsEnabled = false;
                }
                else if (CBSQLExpress.IsChecked == true)
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = @"G:\Soft\Evrilin\SQL2019-SSEI-Expr.exe";
                    proc.Start();
                    CBSQLExpress.IsChecked = false;
                    CBSQLExpress.IsEnabled = false;
                }
                else if (CBSSMS.IsChecked == true)
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = @"G:\Soft\Evrilin\SSMS-Setup-RUS.exe";
                    proc.Start();
                    CBSSMS.IsChecked = false;
                    CBSSMS.IsEnabled = false;
                }
                else if (CBGit.IsChecked == true)
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = @"G:\Soft\Evrilin\Git-2.33.0.2-64-bit.exe";
                    proc.Start();
                    CBGit.IsChecked = false;
                    CBGit.IsEnabled = false;
                }
                else if (CBInventor.IsChecked == true)
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = @"G:\Soft\Welnelia\Inventor_Pro_2020_Russian_Win_64bit_dlm\Setup.exe";
                    proc.Start();
                    CBInventor.IsChecked = false;
                    CBInventor.IsEnabled = false;
                }
                else if (CBNotePadPP.IsChecked == true)
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = @"G:\Soft\Общее ПО\npp.8.1.9.Installer.exe";
                    proc.Start();
                    CBNotePadPP.IsChecked = false;
                    CBNotePadPP.IsEnabled = false;
                }
                else if (CBAndroidStudio.IsChecked == true)
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = @"G:\Soft\Evrilin\android-studio-2020.3.1.24-windows.exe";
                    proc.Start();
                    CBAndroidStudio.IsChecked = false;
                    CBAndroidStudio.IsEnabled = false;
                }
                else if (CBKompas.IsChecked == true)
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = @"G:\Soft\KOMPAS-3D_v20_x64\Setup.exe";
                    proc.Start();
                    CBKompas.IsChecked = false;
                    CBKompas.IsEnabled = false;
                }
                else if (CBVS2019.IsChecked == true)
                {
                    Process proc = new Process();
                    proc.StartInfo.FileName = @"G:\Soft\Evrilin\vs_community__2107268819.1603703528.exe";
                    proc.Start();
                    CBVS2019.IsChecked = false;
                    CBVS2019.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                // The exception message is shown as is, and no later box in the chain is tried
                // during this click.
                MessageBox.Show(ex.Message, "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            MediaPlayer media = new MediaPlayer();
            // The phrase comparison is exact and case-sensitive.
            if (TBSearch.Text == "Dead Inside")
            {
                // Open loads asynchronously and reports a failed load through MediaFailed rather
                // than an exception, so the handler is attached before Open.
                media.MediaFailed += (s, e2) => MessageBox.Show("Увы, посхалка сломана", "Сожалею", MessageBoxButton.OK, MessageBoxImage.Warning);
                media.Open(new Uri(@"Media/SystemEgg.mp3", UriKind.RelativeOrAbsolute));
                media.Play();
            }
            else
            {
                media.Stop();
            }
            // Builds the pipeline Get-Package -Name * | Out-String in a fresh runspace. Invoke
            // runs it synchronously on the UI thread, so the window does not respond until the
            // package list has been gathered.
            Runspace runspace = RunspaceFactory.CreateRunspace();
            runspace.Open();
            PowerShell pipeline = PowerShell.Create();
            pipeline.Runspace = runspace;
            Command command = new Command("Get-Package");
            CommandParameter parameter = new CommandParameter("Name", "*");
            command.Parameters.Add(parameter);
            pipeline.Commands.AddCommand(command);
            // Out-String turns the package objects into formatted text. The checks below therefore
            // match against the table as it would print in a console, not against individual
            // properties.
            pipeline.Commands.AddCommand("Out-String");
            var results = pipeline.Invoke();
            var stringBuilder = new StringBuilder();
            foreach (var psObject in results)
            {
                stringBuilder.AppendLine(psObject.ToString());
            }
            string stringResults = stringBuilder.ToString();
            // Splitting on the line feed alone leaves a trailing carriage return on each line.
            // This does not affect the Contains tests below, which look for substrings.
            var DataArray = stringResults.Split('\n');
            if (RBAllSearch.IsChecked == true)
            {
                // Index order matters. Entry i is tied to case i of the switch below, so adding or
                // reordering a name needs the matching case moved too. For example, the fifth
                // entry, at index 4, clears CB7Zip.
                string[] NameProgram = { "Агент администрирования", "Kaspersky", "Office Word", "Office Visio", "7-Zip", "1С:Предприятие", "Adobe Reader", "Express", "SQL Server Management Stu", "Git", "Autodesk Inventor Profess", "Notepad++", "Android Studio", "КОМПАС-3D v20", "Microsoft Visual Studio" };
                for (int i = 0; i < NameProgram.Length; i++)
                {
                    // Array.Find returns either the first line that contains the name or null, so
                    // a non-null result means the program was found. Contains is an ordinal,
                    // case-sensitive substring test, so a short entry also matches any longer
                    // package name that contains it.
                    bool result = Array.Find(DataArray, s => s.Contains(NameProgram[i])) != null;
                    if (result)
                    {
                        // A found program has its box unchecked and disabled, so BtnNext_Click
                        // will skip it. A name that is not found leaves its box as it was, and a
                        // box disabled earlier is not re-enabled.
                        switch (i)
                        {
                            case 0:
                                {
                                    CBNetAgent.IsChecked = false;
                                    CBNetAgent.IsEnabled = false;
                                    break;
                                }
                            case 1:
                                {
                                    CBKaspersky.IsChecked = false;
                                    CBKaspersky.IsEnabled = false;
                                    break;
                                }
                            case 2:
                                {
                                    CBOffice2007.IsChecked = false;
                                    CBOffice2007.IsEnabled = false;
                                    break;
                                }
                            case 3:
                                {
                                    CBOfficeVisio.IsChecked = false;
                                    CBOfficeVisio.IsEnabled = false;
                                    break;
                                }
                            case 4:
                                {
                                    CB7Zip.IsChecked = false;
                                    CB7Zip.IsEnabled = false;
                                    break;
                                }
                            case 5:
                                {
                                    CB1C.IsChecked = false;
                                    CB1C.IsEnabled = false;
                                    break;
                                }
                            case 6:
                                {
                                    CBAcrobatReader.IsChecked = false;
                                    CBAcrobatReader.IsEnabled = false;
                                    break;
                                }
                            case 7:
                                {
                                    CBSQLExpress.IsChecked = false;
                                    CBSQLExpress.IsEnabled = false;
                                    break;
                                }
                            case 8:
                                {
                                    CBSSMS.IsChecked = false;
                                    CBSSMS.IsEnabled = false;
                                    break;
                                }
                            case 9:
                                {
                                    CBGit.IsChecked = false;
                                    CBGit.IsEnabled = false;
                                    break;
                                }
                            case 10:
                                {
                                    CBInventor.IsChecked = false;
                                    CBInventor.IsEnabled = false;
                                    break;
                                }
                            case 11:
                                {
                                    CBNotePadPP.IsChecked = false;
                                    CBNotePadPP.IsEnabled = false;
                                    break;
                                }
                            case 12:
                                {
                                    CBAndroidStudio.IsChecked = false;
                                    CBAndroidStudio.IsEnabled = false;
                                    break;
                                }
                            case 13:
                                {
                                    CBKompas.IsChecked = false;
                                    CBKompas.IsEnabled = false;
                                    break;
                                }
                            case 14:
                                {
                                    CBVS2019.IsChecked = false;
                                    CBVS2019.IsEnabled = false;
                                    break;
                                }
                        }
                    }
                }
                // Shown once after every name has been checked, however many were found.
                MessageBox.Show("Поиск завершён", "Уведомление", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                // An empty text is contained in every line, and Split always returns at least one
                // element, so searching with an empty box reports the program as installed.
                string TextBoxNameProgram = TBSearch.Text;
                bool result = Array.Find(DataArray, s => s.Contains(TextBoxNameProgram)) != null;
                if (result)
                {
                    MessageBox.Show("Программа установлена", "Успешно", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show("Программа не обнаружена", "Внимание", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                // The box is cleared after each text search, whichever result was shown.
                TBSearch.Clear();
            }
        }
        /// <summary>
        /// Each click creates and shows a new non-modal tools window, so several can be open at
        /// once.
        /// </summary>
        private void BtnTools_Click(object sender, RoutedEventArgs e)
        {
            ToolsWindow AnotherWindow = new ToolsWindow();
            AnotherWindow.Show();
        }
        private void RBSearchInText_Checked(object sender, RoutedEventArgs e)
        {
            // Enabling the box and moving focus to it lets the user type straight away.
            TBSearch.IsEnabled = true;
            TBSearch.Focus();
        }

        private void RBAllSearch_Checked(object sender, RoutedEventArgs e)
        {
            // Disabling the box only blocks input; any text it holds is left in place.
            TBSearch.IsEnabled = false;
        }
    }
}
