/*
 * Shows an information window bound to the shared main view model, sized and scaled from the view
 * model's Skalierung percentage. The ScaleValueInfo dependency property holds the scale factor.
 * The constructor and every grid size change set it from Skalierung / 100, and WPF coerces each
 * set so that NaN becomes 1 and values below 0.1 are raised to 0.1. The license command finds a
 * per-language RTF file next to the executable and loads it into a modal LicenseDialog, or reports
 * a missing file. Two named hyperlinks open a mail or web address from application resources and
 * are underlined while hovered.
 */
using SharedLib.Backend;
using SharedLib.Statics;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using Application = System.Windows.Application;
using Label = System.Windows.Controls.Label;
using MessageBox = System.Windows.MessageBox;
using TextRange = System.Windows.Documents.TextRange;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaction logic for InfoBox.xaml
    /// </summary>
    public partial class InfoBox : Window
    {
        public InfoBox()
        {
            // The view model is assigned before InitializeComponent so the XAML bindings resolve
            // against it as soon as they are created.
            this.DataContext = sharedMainWindow.mainViewModel;
            InitializeComponent();
            // The base size of 380 by 600 is scaled by the percentage, so Skalierung 150 gives a
            // window 570 high and 900 wide.
            this.Height = 380 * sharedMainWindow.mainViewModel.Skalierung / 100;
            this.Width = 600 * sharedMainWindow.mainViewModel.Skalierung / 100;
            // The static helper clamps only when infoWindow is an InfoBox and otherwise returns
            // the value unchanged; the setter then coerces it again through the registered
            // callback.
            ScaleValueInfo = (double)OnCoerceScaleValue(infoWindow, (sharedMainWindow.mainViewModel.Skalierung / 100));
        }

        #region ZoomEdit        
        private static object OnCoerceScaleValue(DependencyObject o, object value)
        {
            if (o is InfoBox xfrm)
                return xfrm.OnCoerceScaleValue((double)value);
            else
                return value;
        }

        private static void OnScaleValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (o is InfoBox xfrm)
                xfrm.OnScaleValueChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// NaN becomes 1, and anything under 0.1 is raised to 0.1, so 0.05 gives 0.1 while 1.5
        /// stays 1.5; the factor therefore never reaches zero or goes negative.
        /// </summary>
        protected virtual double OnCoerceScaleValue(double value)
        {
            if (double.IsNaN(value))
                return 1.0f;

            value = Math.Max(0.1, value);
            return value;
        }

        protected virtual void OnScaleValueChanged(double oldValue, double newValue)
        {
        }

        public double ScaleValueInfo
        {
            get { return (double)GetValue(ScaleValueInfoProperty); }
            set { SetValue(ScaleValueInfoProperty, value); }
        }

        /// <summary>
        /// The default is 1.0, and both callbacks are the static forwarders above, which cast the
        /// object back to InfoBox and call the instance versions.
        /// </summary>
        public static readonly DependencyProperty ScaleValueInfoProperty =
            DependencyProperty.Register("ScaleValueInfo", typeof(double), typeof(InfoBox), new UIPropertyMetadata(1.0d, new PropertyChangedCallback(OnScaleValueChanged), new CoerceValueCallback(OnCoerceScaleValue)));

        #endregion

        private void Button_Click(object sender, RoutedEventArgs e)  //OK-Button
        {
            Close();
        }

        private void command_seeLicenseDialogue(object sender, RoutedEventArgs e)
        {
            // The file name embeds the selected language's SprachenKuerzel, so a value X is looked
            // up as "EULA - X.rtf" under Resources\Licenses in the application's base directory.
            string fileName = "EULA - " + sharedMainWindow.mainViewModel.SelectedSprache.SprachenKuerzel + ".rtf";
            string fileFullName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Licenses", fileName);

            // Check if the file exists
            if (File.Exists(fileFullName))
            {
                ShowLicenseDialog(fileFullName);
            }
            else
            {
                string message = Application.Current.FindResource("LizenzDatei_nicht_gefunden").ToString();
                string title = Application.Current.FindResource("Fehler").ToString();
                MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ShowLicenseDialog(string filePath)
        {
            // Only IO and argument errors are caught and shown with fixed English text, and any
            // other exception leaves this method.
            try
            {
                // The rich text box is filled before ShowDialog, which is modal and returns only
                // when the dialog closes.
                LicenseDialog licenseWindow = new LicenseDialog();

                // Clear any existing content
                licenseWindow.LicenseRichTextBox.Document.Blocks.Clear();

                // Load and display RTF content
                using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    // The range spans the whole document, so Load replaces its content with the
                    // parsed RTF, and the stream is closed before the dialog opens.
                    TextRange range = new TextRange(licenseWindow.LicenseRichTextBox.Document.ContentStart, licenseWindow.LicenseRichTextBox.Document.ContentEnd);
                    range.Load(stream, DataFormats.Rtf);
                }

                licenseWindow.ShowDialog();
            }
            catch (IOException ex)
            {
                MessageBox.Show("Error reading file: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show("Error displaying rich text: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void MyHyperlink_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink HRef = sender as Hyperlink;
            string hyper = "";
            if (HRef.Name == "myEmail") hyper = "mailto:" + Application.Current.FindResource("FirmaEmail").ToString();
            if (HRef.Name == "myInternet") hyper = "https://" + Application.Current.FindResource("FirmaInternet").ToString();

            if (hyper != "")
            {
                ProcessStartInfo sInfo = new ProcessStartInfo(hyper);
                Process.Start(sInfo);
            }
        }

        private void Hyperlink_MouseEnter(object sender, MouseEventArgs e)
        {
            Hyperlink HRef = sender as Hyperlink;
            if ((sender as Hyperlink).Name == "myEmail") myEmail.TextDecorations = System.Windows.TextDecorations.Underline;
            if (HRef.Name == "myInternet") myInternet.TextDecorations = System.Windows.TextDecorations.Underline;

            // OverrideCursor applies to the whole application, so MouseLeave must set it back to
            // null to restore normal cursors.
            Mouse.OverrideCursor = Cursors.Hand;
        }

        private void MyHyperlink_MouseLeave(object sender, MouseEventArgs e)
        {
            Hyperlink HRef = sender as Hyperlink;
            if ((sender as Hyperlink).Name == "myEmail") myEmail.TextDecorations = null;
            if (HRef.Name == "myInternet") myInternet.TextDecorations = null;

            Mouse.OverrideCursor = null;
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The factor is reread from Skalierung rather than taken from the new grid size, so a
            // Skalierung change made while the window is open appears at the next resize.
            ScaleValueInfo = (double)OnCoerceScaleValue(infoWindow, (sharedMainWindow.mainViewModel.Skalierung / 100));
        }
    }
}
