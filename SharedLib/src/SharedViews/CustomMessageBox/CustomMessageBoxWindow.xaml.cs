/*
 * Shows a message box window with a caption, message text, an optional system icon and a button
 * set chosen from MessageBoxButton. Each button handler stores its MessageBoxResult in Result and
 * closes the window, so Result is read after the window closes; it stays None (the enum default)
 * if the window is closed any other way. The ScaleValueMessagebox dependency property is set from
 * the main view model's Skalierung percentage and coerced so it is never NaN or below 0.1. Util
 * turns a System.Drawing icon into a WPF ImageSource and gives each button label an underscore
 * access-key prefix.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Drawing;
using Icon = System.Drawing.Icon;

namespace SharedLib.SharedViews.CustomMessageBox
{
    internal partial class CustomMessageBoxWindow : Window
    {
        /// <summary>
        /// Default scale is 1.0. Every SetValue passes through OnCoerceScaleValue before the stored
        /// value changes.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ScaleValueMessageboxProperty =
                System.Windows.DependencyProperty.Register("ScaleValueMessagebox", typeof(double), typeof(CustomMessageBoxWindow),
                                                           new UIPropertyMetadata(1.0, OnScaleValueChanged, OnCoerceScaleValue));

        /// <summary>
        /// This static callback forwards to the instance method only when the target is a
        /// CustomMessageBoxWindow; any other object gets the value back unchanged.
        /// </summary>
        private static object OnCoerceScaleValue(System.Windows.DependencyObject o, object value)
        {
            CustomMessageBoxWindow attachedScaler = o as CustomMessageBoxWindow;
            if (attachedScaler != null)
                return attachedScaler.OnCoerceScaleValue((double)value);
            else return value;
        }

        private static void OnScaleValueChanged(System.Windows.DependencyObject o, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            CustomMessageBoxWindow attachedScaler = o as CustomMessageBoxWindow;
            if (attachedScaler != null)
                attachedScaler.OnScaleValueChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// NaN becomes 1.0 and anything below 0.1 is raised to 0.1. For example, 0.05 becomes 0.1
        /// and 1.25 stays 1.25.
        /// </summary>
        protected virtual double OnCoerceScaleValue(double value)
        {
            if (double.IsNaN(value))
                return 1.0;

            value = Math.Max(0.1, value);
            return value;
        }

        /// <summary>
        /// Empty here; a derived class overrides it to react to scale changes.
        /// </summary>
        protected virtual void OnScaleValueChanged(double oldValue, double newValue)
        {

        }

        public double ScaleValueMessagebox
        {
            get
            {
                return (double)GetValue(ScaleValueMessageboxProperty);
            }
            set
            {
                SetValue(ScaleValueMessageboxProperty, value);
            }
        }

        internal string Caption
        {
            get
            {
                return Title;
            }
            set
            {
                Title = value;
            }
        }

        internal string Message
        {
            get
            {
                return TextBlock_Message.Text;
            }
            set
            {
                TextBlock_Message.Text = value;
            }
        }

        /// <summary>
        /// The getter returns the text with the added underscore: setting "OK" reads back as "_OK".
        /// </summary>
        internal string OkButtonText
        {
            get
            {
                return Label_Ok.Content.ToString();
            }
            set
            {
                Label_Ok.Content = Util.TryAddKeyboardAccellerator(value);
            }
        }

        internal string CancelButtonText
        {
            get
            {
                return Label_Cancel.Content.ToString();
            }
            set
            {
                Label_Cancel.Content = Util.TryAddKeyboardAccellerator(value);
            }
        }

        internal string YesButtonText
        {
            get
            {
                return Label_Yes.Content.ToString();
            }
            set
            {
                Label_Yes.Content = Util.TryAddKeyboardAccellerator(value);
            }
        }

        internal string NoButtonText
        {
            get
            {
                return Label_No.Content.ToString();
            }
            set
            {
                Label_No.Content = Util.TryAddKeyboardAccellerator(value);
            }
        }

        public MessageBoxResult Result { get; set; }

        internal CustomMessageBoxWindow(string message, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            this.InitializeComponent();
            // Skalierung is a percentage, so 125 becomes 1.25. Whatever the static helper returns,
            // the SetValue inside the property setter runs the registered coercion again, so the
            // 0.1 floor and the NaN rule still apply.
            this.ScaleValueMessagebox = (double)OnCoerceScaleValue(this.messageBox, sharedMainWindow.mainViewModel.Skalierung / 100d);

            this.Message = message;
            this.Caption = caption;

            // Erst mal Image-Box ausblenden bis wir es brauchen
            this.Image_MessageBox.Visibility = Visibility.Collapsed;

            // 2. Image
            DisplayImage(image);

            // 3. Buttons
            DisplayButtons(button);
        }

        #region "Button-Handling"

        /// <summary>
        /// Shows the chosen set, collapses the rest, and focuses its first button. OK and any value
        /// not listed fall to the default branch, which leaves only OK.
        /// </summary>
        private void DisplayButtons(MessageBoxButton button)
        {
            switch (button)
            {
                case MessageBoxButton.OKCancel:
                    this.Button_OK.Visibility = Visibility.Visible;
                    Button_OK.Focus();
                    this.Button_Cancel.Visibility = Visibility.Visible;
                    this.Button_Yes.Visibility = Visibility.Collapsed;
                    this.Button_No.Visibility = Visibility.Collapsed;
                    break;

                // Bei YesNoCancel bleibt das Cancel-Kreuz erhalten
                case MessageBoxButton.YesNoCancel:
                    this.Button_Yes.Visibility = Visibility.Visible;
                    Button_Yes.Focus();
                    this.Button_No.Visibility = Visibility.Visible;
                    this.Button_Cancel.Visibility = Visibility.Visible;
                    this.Button_OK.Visibility = Visibility.Collapsed;
                    break;

                case MessageBoxButton.YesNo:
                    this.Button_Yes.Visibility = Visibility.Visible;
                    Button_Yes.Focus();
                    this.Button_No.Visibility = Visibility.Visible;
                    this.Button_OK.Visibility = Visibility.Collapsed;
                    this.Button_Cancel.Visibility = Visibility.Collapsed;
                    break;

                default:
                    this.Button_OK.Visibility = Visibility.Visible;
                    Button_OK.Focus();
                    this.Button_Yes.Visibility = Visibility.Collapsed;
                    this.Button_No.Visibility = Visibility.Collapsed;
                    this.Button_Cancel.Visibility = Visibility.Collapsed;
                    break;
            }
        }
        #endregion

        #region "Image-Handling"
        /// <summary>
        /// Error and Stop share Hand's enum value, Warning shares Exclamation's, and Information
        /// shares Asterisk's, so they land in those cases; default is reached only by undefined
        /// values. With None the method returns early, and the image stays collapsed as the
        /// constructor set it.
        /// </summary>
        private void DisplayImage(MessageBoxImage image)
        {
            Icon icon;

            switch (image)
            {
                case MessageBoxImage.None:
                    return;

                case MessageBoxImage.Exclamation:
                    icon = SystemIcons.Exclamation;
                    break;

                case MessageBoxImage.Hand:
                    icon = SystemIcons.Hand;
                    break;

                case MessageBoxImage.Asterisk:
                    icon = SystemIcons.Information;
                    break;

                case MessageBoxImage.Question:
                    icon = SystemIcons.Question;
                    break;

                default:
                    icon = SystemIcons.Information;
                    break;
            }

            this.Image_MessageBox.Source = icon.ToImageSource();
            this.Image_MessageBox.Visibility = Visibility.Visible;
        }
        #endregion

        #region "Event-Handling"
        /// <summary>
        /// Each click handler sets Result before Close, so it is already set when the Closed event
        /// fires.
        /// </summary>
        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.OK;
            Close();
        }

        private void Button_btnClick_Cancel(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Cancel;
            Close();
        }

        private void Button_Yes_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.Yes;
            Close();
        }

        private void Button_No_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.No;
            Close();
        }

        #endregion

    }

    internal static class Util
    {
        internal static ImageSource ToImageSource(this Icon icon)
        {
            // An empty Int32Rect takes the whole icon, and the empty size options keep its own
            // size.
            ImageSource imageSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(
                icon.Handle,
                System.Windows.Int32Rect.Empty,
                System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            return imageSource;
        }

        /// <summary>
        /// A label that already contains an underscore is returned unchanged, so its own access key
        /// stays; otherwise the first character becomes the access key. A null input throws,
        /// because Contains is called on it.
        /// </summary>
        internal static string TryAddKeyboardAccellerator(this string input)
        {
            if (input.Contains("_"))
                return input;
            return "_" + input;
        }
    }
}
