/*
 * Starts the application behind a splash image that closes automatically once the application has
 * loaded; the startup override blocks the UI thread for three seconds, so the splash stays on
 * screen at least that long.
 */
using System;
using System.Windows;
using System.Threading;
namespace AutoInstaller_V._2
{
    public partial class App : Application
    {
        [STAThread]
        public static void Main()
        {
            var splashScreen = new SplashScreen("media/loadscreen.png");
            splashScreen.Show(true);
            var app = new App();
            app.InitializeComponent();
            app.Run();
        }
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            Thread.Sleep(3000);
        }
    }
}
