using System.Windows;
using SharedLib.Backend;

namespace AnchorDesign
{
    /// <summary>
    /// Start of the program. With "--server &lt;pipeName&gt; &lt;parentPid&gt;" (JobHandler starts the worker so)
    /// it serves the parent's jobs over the pipe and ends; otherwise it opens the main window.
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            if (e.Args.Length == 3 && e.Args[0] == "--server")
            {
                ServerPipeline.Run(int.Parse(e.Args[2]));
                Shutdown();
                return;
            }
            // Bound numbers are converted with the elements' Language, which is en-US unless set; it
            // follows the system culture, which the number boxes' own handlers use as well.
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(
                System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));
            // Unhandled errors are written to the crash log (Logs folder); old swap files of ended workers are removed.
            System.AppDomain.CurrentDomain.UnhandledException += new SharedLib.Utils.ErrorLogger().LogUnhandledException;
            SharedLib.Backend.ExternalProcessing.OrphanFileCleaner.CleanupOrphanFiles(SharedLib.Statics.AppStatics.dateispeichernpfad);
            // The splash screen shows while the main window is built and closes once it has loaded.
            SharedLib.Utils.SplashScreenHandler splash = new SharedLib.Utils.SplashScreenHandler();
            splash.ShowSplashScreen();
            MainWindow fenster = new MainWindow();
            fenster.Loaded += (s, a) => splash.CloseSplashScreen();
            fenster.Show();
            // A project file given at start (opened from the explorer) is loaded at once.
            if (e.Args.Length == 1 && SharedLib.sharedMainWindow.mainViewModel != null)
                fenster.Startup_Folder_Path = e.Args[0];
        }
    }
}
