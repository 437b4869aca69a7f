using System;
using System.Threading;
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
        /// Displays a splash screen with an image and waits for 3 seconds before closing.
        /// </summary>
        public void ShowSplashScreen()
        {
            // The relative path is a resource in the calling assembly; this blocks the calling
            // thread for the whole delay.
            _splashScreen = new SplashScreen("Images/splashScreen.png");
            _splashScreen.Show(false);

            // Keep the splash screen open for 3 seconds
            Thread.Sleep(3000);
            // The near-zero fade time makes the splash screen close almost immediately instead of
            // fading.
            _splashScreen.Close(TimeSpan.FromSeconds(0.001));
        }
    }
}
