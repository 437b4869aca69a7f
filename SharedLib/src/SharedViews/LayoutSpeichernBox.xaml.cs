/*
 * Lets the user save the current docking layout under a short name, or delete a saved one, keeping
 * both edits in the shared view model's RecentLayouts and ListeLayoutNames. The constructor
 * rebuilds ListeLayoutNames from RecentLayouts, using each entry's position as its Id, and
 * preselects the current layout. Pressing Enter or Tab in the combo box adds a new name to the
 * name list. OK then records the name in RecentLayouts, saves the user environment and writes a
 * "<name>Layout.ini" file with the AvalonDock layout XML plus AutoSkalierung, Skalierung and
 * MenubandMinimiert. The key handler resets the enthalten field, and OK reads and sets it.
 */
using SharedLib.Backend;
using SharedLib.Backend.Save;
using SharedLib.Statics;
using SharedLib.SharedViews.CustomMessageBox;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Xceed.Wpf.AvalonDock.Layout.Serialization;
using Application = System.Windows.Application;
using Button = System.Windows.Controls.Button;
using ComboBox = System.Windows.Controls.ComboBox;
using Exception = System.Exception;
using Label = System.Windows.Controls.Label;
using MessageBox = System.Windows.MessageBox;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaction logic for LayoutSpeichernBox.xaml
    /// </summary>
    public partial class LayoutSpeichernBox : Window
    {
        public LayoutSpeichernBox()
        {
            // The list is cleared and refilled on every open so that each Id equals the entry's
            // position in RecentLayouts, which Delete_Button_Click relies on when it uses one
            // index for both lists.
            sharedMainWindow.mainViewModel.ListeLayoutNames.Clear();

            for (int i = 0; i < sharedMainWindow.mainViewModel.RecentLayouts.Count; i++)
            {
                
                sharedMainWindow.mainViewModel.ListeLayoutNames.Add(new Aufzaehlung(i, sharedMainWindow.mainViewModel.RecentLayouts.ElementAt(i).Shortname));
                
            }

            // The first name that equals the current layout's Shortname, case-sensitively, is
            // selected; with no match, SelectedShortname keeps its previous value.
            foreach (Aufzaehlung elem in sharedMainWindow.mainViewModel.ListeLayoutNames)
            {
                if (elem.NamensKuerzel.Equals(sharedMainWindow.mainViewModel.SelectedLayout.Shortname))
                {
                    sharedMainWindow.mainViewModel.SelectedShortname = elem;
                    break;
                }               
            }

            DataContext = sharedMainWindow.mainViewModel;
            InitializeComponent();
            // Height and Width here are the XAML values set by InitializeComponent, scaled by the
            // percentage, so 200 at Skalierung 125 becomes 250.
            this.Height = this.Height * sharedMainWindow.mainViewModel.Skalierung / 100;
            this.Width = this.Width * sharedMainWindow.mainViewModel.Skalierung / 100;
            // The helper clamps only when layoutWindow is a LayoutSpeichernBox; the setter then
            // coerces again through the registered callback.
            ScaleValueLayout = (double)OnCoerceScaleValue(layoutWindow, (sharedMainWindow.mainViewModel.Skalierung / 100));
        }

        #region Zoom / Scale        
        private static object OnCoerceScaleValue(DependencyObject o, object value)
        {
            if (o is LayoutSpeichernBox xfrm)
                return xfrm.OnCoerceScaleValue((double)value);
            else
                return value;
        }

        private static void OnScaleValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (o is LayoutSpeichernBox xfrm)
                xfrm.OnScaleValueChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// NaN maps to 1 and values under 0.1 are raised to 0.1, so the factor stays positive.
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

        public double ScaleValueLayout
        {
            get { return (double)GetValue(ScaleValueLayoutProperty); }
            set { SetValue(ScaleValueLayoutProperty, value); }
        }

        public static readonly DependencyProperty ScaleValueLayoutProperty =
            DependencyProperty.Register("ScaleValueLayout", typeof(double), typeof(LayoutSpeichernBox), new UIPropertyMetadata(1.0d, new PropertyChangedCallback(OnScaleValueChanged), new CoerceValueCallback(OnCoerceScaleValue)));

        #endregion

        /// <summary>
        /// This is true when the typed name already exists in RecentLayouts, and OK_Button_Click
        /// skips adding a RecentData entry while it is true. Only ComboBox_PreviewKeyDown resets it
        /// to false.
        /// </summary>
        bool enthalten = false;

        private void OK_Button_Click(object sender, RoutedEventArgs e)
        {
            // Ordner für die Einstellungsdateien auf dem PC herausfinden (lokal)
            String pfadUser = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // The combo box text is the short name, so "Work" becomes the file name
            // "WorkLayout.ini".
            String shortname = cmb_Layout.Text;

            // Einstellungsdatei erstellen
            String fileName = shortname + "Layout.ini";

            // Ist der Name im Recent schon enthalten und soll nur gespeichert werden?
            foreach (RecentData elem in sharedMainWindow.mainViewModel.RecentLayouts)
            {
                // A case-sensitive match; a name not found is appended to RecentLayouts with the
                // local application data folder as its path.
                if (shortname.Equals(elem.Shortname))
                {
                    enthalten = true;
                    break;
                }
            }

            if (!enthalten)
            {
                // The entry is added before Save_BenutzerUmgebung runs, so the saved user
                // environment already contains the new name.
                sharedMainWindow.mainViewModel.RecentLayouts.Add(new RecentData(fileName, pfadUser, shortname));
            }

            // Recent File in der Benutzerumgebung speichern
            SaveLoad.Save_BenutzerUmgebung(AppStatics.settingsFile, 3);

            // Write layout and scaling settings
            String fileFullname = Path.Combine(AppStatics.dateispeichernpfad,fileName);

            XmlLayoutSerializer xmlSerializer;
            // The serializer reads the main window's live docking manager, so the file captures
            // the panes as they are arranged at this moment.
            xmlSerializer = new XmlLayoutSerializer(sharedMainWindow.mainWindow._dockingManager);

            // StreamWriter creates or overwrites the file. The layout XML comes first and the
            // AdditionalSettings block follows a blank line, so Skalierung 125 is written as
            // <Skalierung>125</Skalierung> and the booleans as True or False.
            using (var stream = new StreamWriter(fileFullname))
            {
                xmlSerializer.Serialize(stream);
                stream.WriteLine();
                stream.WriteLine("<AdditionalSettings>");
                stream.WriteLine("  <ScaleOn>" + sharedMainWindow.mainViewModel.AutoSkalierung.ToString() + "</ScaleOn>");
                stream.WriteLine("  <Skalierung>" + sharedMainWindow.mainViewModel.Skalierung.ToString() + "</Skalierung>");
                stream.WriteLine("  <MenuBand>" + sharedMainWindow.mainViewModel.MenubandMinimiert.ToString() + "</MenuBand>");
                stream.WriteLine("</AdditionalSettings>");
            }

            // Makes the saved layout the current one. It is found by Shortname, so this works
            // whether the entry was just added or already existed.
            foreach (RecentData elem in sharedMainWindow.mainViewModel.RecentLayouts)
            {
                if (elem.Shortname == shortname)
                {
                    sharedMainWindow.mainViewModel.SelectedLayout = elem;
                    break;
                }
            }


            Close();
        }

        private void Delete_Button_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button)
            {
                // The button's Uid carries the Id of its Aufzaehlung entry, and Convert.ToInt32
                // throws if the Uid is not a number.
                int index = Convert.ToInt32((sender as Button).Uid);

                // Id 0 is the first entry built from RecentLayouts and cannot be deleted, which
                // also keeps RecentLayouts[0] available as the fallback below.
                if (index == 0)
                {
                    string message = Application.Current.FindResource("Dieses_Layout_kann_nicht_geloescht_werden.").ToString();
                    string title = sharedMainWindow.mainViewModel.AppTitle;
                    CustomMessageBox.CustomMessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    string message = Application.Current.FindResource("Moechten_Sie_dieses_Layout_wirklich_loeschen?").ToString();
                    string title = sharedMainWindow.mainViewModel.AppTitle;
                    // Any result other than No goes ahead with the delete.
                    if (MessageBoxResult.No != CustomMessageBox.CustomMessageBox.Show(message, title, MessageBoxButton.YesNo, MessageBoxImage.Question))
                    {
                        String entferntName = "";

                        for (int i = 0; i < sharedMainWindow.mainViewModel.ListeLayoutNames.Count(); i++) // Liste der Layouts
                        {
                            // The list position i, not the Id, indexes both lists, so this matches
                            // the right layout only while ListeLayoutNames and RecentLayouts keep
                            // the same order.
                            if (sharedMainWindow.mainViewModel.ListeLayoutNames.ElementAt(i).Id == index) // ist es der gewünschte LAyout-Listeneintrag?
                            {
                                // The name is captured before removal because the file path is
                                // built from it afterwards.
                                entferntName = sharedMainWindow.mainViewModel.ListeLayoutNames.ElementAt(i).NamensKuerzel;

                                // ist es das aktuelle Layout?
                                if (i < sharedMainWindow.mainViewModel.RecentLayouts.Count && sharedMainWindow.mainViewModel.SelectedLayout == sharedMainWindow.mainViewModel.RecentLayouts.ElementAt(i))
                                {
                                    // dann das erste Layout nehmen
                                    sharedMainWindow.mainViewModel.SelectedLayout = sharedMainWindow.mainViewModel.RecentLayouts.ElementAt(0);
                                }

                                // die Textbox anpassen
                                cmb_Layout.Text = sharedMainWindow.mainViewModel.SelectedLayout.Shortname;

                                // aus der Liste der Layouts entfernen
                                if (i < sharedMainWindow.mainViewModel.RecentLayouts.Count)
                                    sharedMainWindow.mainViewModel.RecentLayouts.RemoveAt(i);
                                // ListeLayoutNames always loses entry i, while the guard above
                                // trims RecentLayouts only when it has that position, as with a
                                // name that was typed but never saved.
                                sharedMainWindow.mainViewModel.ListeLayoutNames.RemoveAt(i);
                            }
                        }

                        // The path uses dateispeichernpfad, the folder OK_Button_Click writes to;
                        // File.Delete does nothing for a missing file, and other failures are only
                        // written to the console.
                        String fullPath = Path.Combine(AppStatics.dateispeichernpfad, entferntName + "Layout.ini");

                        try
                        {
                            File.Delete(fullPath);                        
                        }
                        catch (Exception exception)
                        {
                            Console.WriteLine("Datenverzeichnis konnte nicht erstellt werden\n" + exception.Message);
                        }
                    }
                }
            }
        }

        private void Cancel_Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ComboBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // This runs on every key, before ComboBox_KeyDown, and clears enthalten first so that
            // OK can again add a newly typed name to RecentLayouts.
            var textbox = (UIElement)sender;

            enthalten = false;

            if (e.Key == Key.Enter || e.Key == Key.Tab)
            {
                String shortname = (textbox as ComboBox).Text;
                
                // Ist der Shortname schon vorhanden und soll nur gespeichert werden?
                foreach (RecentData elem in sharedMainWindow.mainViewModel.RecentLayouts)
                {
                    if ((textbox as ComboBox).Text.Equals(elem.Shortname))
                    {
                        enthalten = true;
                        break;
                    }
                }

                // ist der Layoutname neu?
                int countLayouts = sharedMainWindow.mainViewModel.ListeLayoutNames.Select(a => a.Id).DefaultIfEmpty(-1).Max() + 1;

                if (!enthalten)
                {
                    // A new name gets the next free Id (one above the highest in use) and is selected, so OK
                    // saves under it.
                    sharedMainWindow.mainViewModel.ListeLayoutNames.Add(new Aufzaehlung(countLayouts, shortname));

                    sharedMainWindow.mainViewModel.SelectedShortname = sharedMainWindow.mainViewModel.ListeLayoutNames.Last();

                }
            }
                     
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // As in the constructor, the factor comes from Skalierung rather than from the new
            // grid size.
            ScaleValueLayout = (double)OnCoerceScaleValue(layoutWindow, (sharedMainWindow.mainViewModel.Skalierung / 100));
        }

        private void ComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is marked handled so the combo box stops processing it, and focus moves to the
            // next element in tab order; Tab keeps WPF's normal navigation.
            var element = (e.OriginalSource) as UIElement;
            if (e.Key == Key.Enter)
            {
                e.Handled = true;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
    }
}
