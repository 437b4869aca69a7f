using SharedLib.ViewModels;

namespace SharedLib
{
    /// <summary>
    /// Reaches the main window and its view model from shared code. MainWindow sets both at its
    /// start, before any action or view model reads them.
    /// </summary>
    public static class sharedMainWindow
    {
        public static MainViewModel mainViewModel;
        public static IMainWindow mainWindow;
    }
}
