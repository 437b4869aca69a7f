/*
 * Handlers and helpers for the print editor window. Most handlers keep no state in this class:
 * they write print options straight into sharedMainWindow.mainViewModel, including the graphic
 * mode, a numeric load-case selection code, the date and the page number. The user data buttons
 * save and load user-specific values through SaveLoad and AppStatics.settingsFile. On a resize,
 * the scale dependency property is recomputed from the view model's Skalierung value. The
 * remaining static helpers cover point-to-line distance, tolerant double comparison, resource
 * image checks and bitmap scaling.
 */
using Microsoft.Win32;
using MigraDocCore.DocumentObjectModel.Tables;
using Newtonsoft.Json;
using PdfSharpCore.Pdf.AcroForms;
using PdfSharpCore.Pdf.Content.Objects;
using PdfSharpCore.Pdf.Filters;
using PdfSharpCore.Pdf.IO;
using SharedLib.Backend;
using SharedLib.SharedViews.CustomMessageBox;
using SharedLib.Statics;
using SharedLib.ViewModels;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Xml.Linq;
using BitmapDecoder = System.Windows.Media.Imaging.BitmapDecoder;
using Drawing = System.Drawing;
using Rectangle = System.Drawing.Rectangle;
using Point3D = System.Windows.Media.Media3D.Point3D;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        public static bool tableVisible = false;
        public static double tfixminRedAlleLF = 0;

        #region Scaling Method Selection
        /// <summary>
        /// Registers ScaleValueDruck with a default of 1.0; OnScaleValueChanged and
        /// OnCoerceScaleValue run as its change and coerce callbacks on every set, including the
        /// one in Grid_SizeChanged.
        /// </summary>
        public static readonly DependencyProperty ScaleValueDruckProperty =
            DependencyProperty.Register("ScaleValueDruck",
                typeof(double),
                typeof(DruckEditor),
                new UIPropertyMetadata(1.0, OnScaleValueChanged, OnCoerceScaleValue));
        #endregion Scaling Method Selection

        /// <summary>
        /// A static initializer, so it reads InputViewModel once, when the type is first
        /// initialized, and holds that reference afterwards.
        /// </summary>
        private static InputViewModel? ivm = sharedMainWindow.mainViewModel.InputViewModel;

        private static int seitenNr = 1;

        static int flagFehler = 0;


        #region Distance Methode

        /// <summary>
        /// Perpendicular distance from punktQ to the infinite line through geradeA and geradeB: the
        /// length of the cross product of direction c and offset d, divided by the length of c.
        /// Example: A(0,0), B(2,0), Q(1,3) gives c=(2,0,0), d=(1,3,0), e=(0,0,6), so 6/2 = 3.
        /// </summary>
        static double distPunktGerade(Point2D geradeA, Point2D geradeB, Point2D punktQ)
        {
            Point3D c = new Point3D(geradeB.X - geradeA.X, geradeB.Y - geradeA.Y, 0);
            Point3D d = new Point3D(punktQ.X - geradeA.X, punktQ.Y - geradeA.Y, 0);
            // With both Z components zero, only e.Z can be nonzero, so zaehler is the absolute 2D
            // cross product.
            Point3D e = new Point3D((c.Y * d.Z) - (c.Z * d.Y), (c.Z * d.X) - (c.X * d.Z), (c.X * d.Y) - (c.Y * d.X));

            double abc = Math.Sqrt(Math.Pow(c.X, 2) + Math.Pow(c.Y, 2) + Math.Pow(c.Z, 2));
            double zaehler = Math.Sqrt(Math.Pow(e.X, 2) + Math.Pow(e.Y, 2) + Math.Pow(e.Z, 2));

            // If geradeA equals geradeB, both values are 0 and the result is NaN rather than an
            // exception.
            return zaehler / abc;
        }
        #endregion Distance Methode

        #region Approximation
        /// <summary>
        /// Absolute tolerance of 1e-6 with inclusive bounds: 1.0000005 vs 1.0 is equal, 1.000002 vs
        /// 1.0 is not.
        /// </summary>
        static bool dEquals(double d1, double d2)
        {
            if ((d1 <= (d2 + 0.000001)) && (d1 >= (d2 - 0.000001)))
            {
                return true;
            }

            return false;
        }
        #endregion
        #region RB Click

        /// <summary>
        /// This handler and RB_optGrafik_Click set OptimierteGrafikChecked to opposite values, so
        /// the two radio buttons stay mirror images through the view model.
        /// </summary>
        private void RB_benutzerGrafik_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)(sender as RadioButton).IsChecked)
            {
                sharedMainWindow.mainViewModel.OptimierteGrafikChecked = false;
            }
            else
            {
                sharedMainWindow.mainViewModel.OptimierteGrafikChecked = true;
            }
        }

        private void RB_optGrafik_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)(sender as RadioButton).IsChecked)
            {
                sharedMainWindow.mainViewModel.OptimierteGrafikChecked = true;
            }
            else
            {
                sharedMainWindow.mainViewModel.OptimierteGrafikChecked = false;
            }
        }

        /// <summary>
        /// The load-case handlers below write codes 2, 1, 0 and 3 into AuswahlDruckLastfaelle. They
        /// act only when their button is checked, and only code 3 turns LFAuswahl on.
        /// </summary>
        private void RB_alleLF_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)(sender as RadioButton).IsChecked)
            {
                sharedMainWindow.mainViewModel.AuswahlDruckLastfaelle = 2;
                sharedMainWindow.mainViewModel.LFAuswahl = false;
            }
        }

        private void RB_massgLF_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)(sender as RadioButton).IsChecked)
            {
                sharedMainWindow.mainViewModel.AuswahlDruckLastfaelle = 1;
                sharedMainWindow.mainViewModel.LFAuswahl = false;
            }
        }

        private void RB_aktLF_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)(sender as RadioButton).IsChecked)
            {
                sharedMainWindow.mainViewModel.AuswahlDruckLastfaelle = 0;
                sharedMainWindow.mainViewModel.LFAuswahl = false;
            }
        }

        private void RB_auswahlLF_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)(sender as RadioButton).IsChecked)
            {
                sharedMainWindow.mainViewModel.AuswahlDruckLastfaelle = 3;
                sharedMainWindow.mainViewModel.LFAuswahl = true;
            }
        }
        #endregion RB Click

        #region change Lokale Werte
        /// <summary>
        /// Saves the user environment with job number 0. On success it hides the deviation
        /// indicator.
        /// </summary>
        void datenLokalSpeichern(object sender, RoutedEventArgs e)
        {
            int jobnr = 0;

            var saveFlag = SaveLoad.Save_BenutzerUmgebung(AppStatics.settingsFile, jobnr);
            if (saveFlag)
            {
                sharedMainWindow.mainViewModel.LokaleDatenAbweichung = Visibility.Hidden;
            }
            else
            {
                // On failure this blocks the UI thread for five seconds before the message box
                // appears.
                System.Threading.Thread.Sleep(5000);
                string message = Application.Current.FindResource("Die_Datei_wird_gerade_benutzt_versuchen_Sie_es_spaeter_nochmal!").ToString();
                string caption = Application.Current.FindResource("Fehler_beim_Laden_der_Datei").ToString();
                CustomMessageBox.CustomMessageBox.Show(message, caption, MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Does nothing, with no message, when the settings file is missing.
        /// </summary>
        void lokaleDatenLaden(object sender, RoutedEventArgs e)
        {
            if (System.IO.File.Exists(AppStatics.settingsFile))
            {
                var loadFlag = SaveLoad.Load_BenutzerUmgebung(AppStatics.settingsFile, 1);
                if (loadFlag)
                {
                    // After a successful load, copies the four contact values from
                    // AppStatics.benutzerSpezifischeWerte into the view model, then clears the
                    // deviation indicator.
                    sharedMainWindow.mainViewModel.IngBuero = AppStatics.benutzerSpezifischeWerte.ingBuero;
                    sharedMainWindow.mainViewModel.Bearbeiter = AppStatics.benutzerSpezifischeWerte.bearbeiter;
                    sharedMainWindow.mainViewModel.Email = AppStatics.benutzerSpezifischeWerte.email;
                    sharedMainWindow.mainViewModel.Telefon = AppStatics.benutzerSpezifischeWerte.telefon;

                    sharedMainWindow.mainViewModel.LokaleDatenAbweichung = Visibility.Hidden;
                }
                else
                {
                    string message = Application.Current.FindResource("Die_Datei_wird_gerade_benutzt_versuchen_Sie_es_spaeter_nochmal!").ToString();
                    string caption = Application.Current.FindResource("Fehler_beim_Laden_der_Datei").ToString();
                    CustomMessageBox.CustomMessageBox.Show(message, caption, MessageBoxButton.OK);
                }
            }
        }
        #endregion

        /// <summary>
        /// Enter moves focus to the next element. Marking the event handled keeps the key from
        /// reaching the text box itself.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            UIElement? elementWithFocus = e.OriginalSource as UIElement;
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                elementWithFocus.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        private void setToday(object sender, RoutedEventArgs e)
        {
            DateTimeOffset today = DateTimeOffset.Now;
            // Format "d" yields the short date pattern of the current culture, stored as a string.
            sharedMainWindow.mainViewModel.SelectedDate = today.ToString("d");
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
           // Skalierung is divided by 100 and passed through the coerce callback. Assigning the
           // result below runs coercion again through the property metadata.
           double test = (double)OnCoerceScaleValue(druckWindow, (sharedMainWindow.mainViewModel.Skalierung / 100));

            ScaleValueDruck = test;
        }

        /// <summary>
        /// Focusing any load-case list item switches to selection mode 3, the same as
        /// RB_auswahlLF_Click.
        /// </summary>
        private void ListViewItem_GotFocus(object sender, RoutedEventArgs e)
        {
            sharedMainWindow.mainViewModel.AuswahlDruckLastfaelle = 3;
            sharedMainWindow.mainViewModel.LFAuswahl = true;
        }

        /// <summary>
        /// Opens the drop-down when the clicked button sits in a DatePicker template. Buttons with
        /// any other templated parent are ignored.
        /// </summary>
        private void PART_Button_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button != null)
            {
                var templatedParent = button.TemplatedParent;
                if (templatedParent is DatePicker)
                {
                    var datePicker = templatedParent as DatePicker;
                    datePicker.IsDropDownOpen = true;
                }
            }
        }

        /// <summary>
        /// Builds an application pack URI from the given name. Returns true when creating the
        /// BitmapImage raises no exception and false on any exception, including a malformed URI.
        /// </summary>
        private static bool checkImage(string name)
        {
            try
            {
                var path = name;

                BitmapImage b = new BitmapImage(new Uri(@"pack://application:,,,/" + path));
                b.CacheOption = BitmapCacheOption.None;

                return true;

            }
            catch (Exception ex)
            {
                return false;
            }
        }

        private void NumericTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Accepts a text chunk only if it parses as an int: "7" passes, while "a" or a lone
            // "-" is rejected.
            e.Handled = !int.TryParse(e.Text, out int n);
        }

        /// <summary>
        /// Reads the current text, not the view model. Non-numeric text leaves both unchanged, and
        /// there is no upper limit.
        /// </summary>
        private void IncreaseValue(object sender, RoutedEventArgs e)
        {
            if (int.TryParse(NumericTextBox.Text, out int index))
            {
                sharedMainWindow.mainViewModel.Seitennummer = index + 1;
                NumericTextBox.Text = sharedMainWindow.mainViewModel.Seitennummer.ToString();
            }
        }

        private void DecreaseValue(object sender, RoutedEventArgs e)
        {
            if (int.TryParse(NumericTextBox.Text, out int index))
            {
                // Clamps at 1: text 3 becomes 2, and text 1 stays 1.
                sharedMainWindow.mainViewModel.Seitennummer = index - 1 < 1 ? 1 : index - 1;
                NumericTextBox.Text = (sharedMainWindow.mainViewModel.Seitennummer).ToString();
            }
        }

        /// <summary>
        /// Only a BitmapSource is wrapped in a TransformedBitmap with the given factors. Any other
        /// ImageSource is returned unscaled.
        /// </summary>
        public static ImageSource ScaleImage(ImageSource source, double scaleX, double scaleY)
        {
            if (source is BitmapSource bitmapsource)
            {
                ScaleTransform scale = new ScaleTransform(scaleX, scaleY);
                return new TransformedBitmap(bitmapsource, scale);
            }

            return source;
        }


    }
}
