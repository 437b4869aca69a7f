using System;
using System.Windows;

namespace SharedLib.Utils
{
    /// <summary>
    /// Handles the display of the splash screen for an application.
    /// </summary>
    public class SplashScreenHandler
    {
        private SplashScreen _splashScreen;

        /// <summary>
        /// Displays a splash screen with an image until CloseSplashScreen is called (App shows it
        /// before the main window is built and closes it when that window has loaded).
        /// </summary>
        public void ShowSplashScreen()
        {
            // The relative path is a resource in the entry assembly (the program's Images folder).
            // The splash is a window of its own, so it stays visible while the calling thread
            // builds the main window.
            _splashScreen = new SplashScreen("Images/splashScreen.png");
            _splashScreen.Show(false);
        }

        /// <summary>
        /// Closes the splash screen.
        /// </summary>
        public void CloseSplashScreen()
        {
            // A zero fade time closes the splash screen at once; a fade would first make the
            // splash the active window, taking the focus from the main window.
            _splashScreen.Close(TimeSpan.Zero);
        }
    }
}
