using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using SharedLib.Statics;

namespace SharedLib.Utils
{
    /// <summary>
    /// Interaction logic for SplashScreenUI.xaml
    /// </summary>
    public partial class SplashScreenUI : Window
    {
        /// <summary>
        /// Initializes a new instance of the SplashScreenUI class, with a specified language.
        /// Determines the appropriate splash screen image based on the provided language and loads it.
        /// </summary>
        /// <param name="language">
        /// The language code used to determine the splash screen image to display.
        /// </param>
        public SplashScreenUI(string language)
        {
            InitializeComponent();

            BitmapImage logo = new BitmapImage();
            logo.BeginInit();
            // A firma value of 1 to 4 selects the brand image, and the language is only used for
            // other values.
            if (AppStatics.firma == 1)
            {
                logo.UriSource = new Uri("pack://application:,,,/SharedLib;component/Images/splashScreen-Eltano.png");
            }
            else if (AppStatics.firma == 2)
            {
                logo.UriSource = new Uri("pack://application:,,,/SharedLib;component/Images/splashScreen-Garnetia.png");
            }
            else if (AppStatics.firma == 3)
            {
                logo.UriSource = new Uri("pack://application:,,,/SharedLib;component/Images/splashScreen-Brivedex.png");
            }
            else if (AppStatics.firma == 4)
            {
                logo.UriSource = new Uri("pack://application:,,,/SharedLib;component/Images/splashScreen-Dalnono.png");
            }
            else if (language == "de-DE")
            {
                logo.UriSource = new Uri("pack://application:,,,/SharedLib;component/Images/splashScreen-de.png");
            }
            else
            {
                logo.UriSource = new Uri("pack://application:,,,/SharedLib;component/Images/splashScreen-en.png");
            }

            // OnLoad reads the image fully at EndInit, so the resource stream is not held
            // afterwards.
            logo.CacheOption = BitmapCacheOption.OnLoad;
            logo.EndInit();
            SplashScreenImage.Source = logo;
            SplashScreenImage.Stretch = System.Windows.Media.Stretch.Uniform;
        }

        /// <summary>
        /// Displays the splash screen UI window and ensures it remains visible for 3 seconds before closing.
        /// </summary>
        public void ShowSplashScreen()
        {
            Show();
            // A nested dispatcher frame waits 3 s while the window keeps rendering and responding.
            DispatcherFrame frame = new DispatcherFrame();
            DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(3) };
            timer.Tick += (s, e) => { timer.Stop(); frame.Continue = false; };
            timer.Start();
            Dispatcher.PushFrame(frame);
            Close();
        }
    }
}
