/*
 * Builds and wires the main ribbon window. The constructor checks the trial period, prepares the
 * data folder, merges the company style dictionary and loads or creates the user settings and
 * language. It then creates the shared MainViewModel before InitializeComponent, so the XAML
 * bindings find it, and restores or writes the default docking layout. The window stores itself
 * and its view model in the static sharedMainWindow holder, and the handlers here read and write
 * that shared state rather than fields of their own. Scaling flows from the view model's
 * percentage Skalierung, or from the window width when auto-scaling is on, into the coerced
 * ScaleValue dependency property. Input handlers mostly rerun VerankerungstiefeAction, and the
 * back and forward buttons walk the back stack kept in UIControlsViewModel.
 */
using Microsoft.Win32;
using SharedLib;
using SharedLib.Actions;
using SharedLib.Backend;
using SharedLib.Backend.Save;
using SharedLib.Localization;
using SharedLib.Messages;
using SharedLib.Models;
using SharedLib.SharedViews;
using SharedLib.Statics;
using SharedLib.Utils;
using SharedLib.Utils.Update;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shell;
using System.Windows.Threading;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout;
using Xceed.Wpf.AvalonDock.Layout.Serialization;

namespace AnchorDesign
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : RibbonWindow, IMainWindow
    {
        public MainWindow()
        {


            // Registered first so that code reached from the later steps in this constructor, such
            // as the view model and the actions, can get at the window through sharedMainWindow.
            sharedMainWindow.mainWindow = this;

            //Event für die geänderten Einwirkungen, um Änderungen in der GUI durchzuführen
            EventAggregator.Instance.Subscribe<EinwirkungenChangedEvent>(this.HandleEinwirkungenChangedEvent);
            EventAggregator.Instance.Subscribe<ApplicationClosingEvent>(_ =>
            {
                // The handler gets a fresh CancelEventArgs that is never read afterwards, so a
                // Cancel set inside Window_Closing has no effect on this path.
                var args = new CancelEventArgs();
                Window_Closing(this, args);
            });


            //lade Styles
            ResourceDictionary dict = new ResourceDictionary();
            string firma = AppStatics.firmaTxt;
            // Without the update and print permission the build counts as a trial. Before the
            // expiry date it only shows a bilingual notice; after it, it shuts down and returns,
            // so nothing below runs, including the Closing hook and InitializeComponent.
            if (!AppStatics.allow_UpdatePrint)
            {
                // Secure timelimit
                DateTime now = DateTime.Now;
                if (AppStatics.ablaufDatum > now)
                {
                    string text = "Dies ist eine Testversion. Ende der Testzeit: " + AppStatics.ablaufDatum.ToString("d") + "\n\n" +
                        "This is a testversion. Date of expiry: " + AppStatics.ablaufDatum.ToString("d");
                    string caption = "Info";
                    MessageBox.Show(text, caption, MessageBoxButton.OK);
                }
                else
                {
                    string text = "Die Testversion ist abgelaufen. Bitte SELRANEX kontaktieren.\n\n" +
                                    "Testversion has expired. Please contact SELRANEX.";
                    string caption = "Info";
                    MessageBox.Show(text, caption, MessageBoxButton.OK);
                    System.Windows.Application.Current.Shutdown();
                    return;
                }
            }

            // Hooked only after the trial check has passed, so an expired trial never reaches
            // Window_Closing through the Closing event.
            Closing += new CancelEventHandler(Window_Closing);

            // A failure to create the folder is only logged to the console, and startup goes on;
            // the later settings and layout file writes use this same folder.
            if (!System.IO.Directory.Exists(AppStatics.dateispeichernpfad))
            {
                try
                {
                    // Try to create the directory.
                    System.IO.Directory.CreateDirectory(AppStatics.dateispeichernpfad);
                }
                catch (Exception e)
                {
                    System.Console.WriteLine("Datenverzeichnis konnte nicht erstellt werden\n" + e.Message);
                }
            }

            //Programm Settings binden
            dict = new ResourceDictionary();
            try
            {
                // The style file name is built from the company text, e.g. firma "X" gives
                // ApplicationStyles_X.xaml. If setting the Source throws, the empty dictionary is
                // still merged below.
                dict.Source = new Uri(@"..\..\..\View\Styles\ApplicationStyles_" + firma + ".xaml", UriKind.Relative);
            }
            catch (Exception) { Console.WriteLine("Styles konnte nicht geladen werden");}
            
            Application.Current.Resources.BeginInit();
            Application.Current.Resources.MergedDictionaries.Add(dict);
            Application.Current.Resources.EndInit();
            // With a settings file present, the saved language is applied. If loading fails, fresh
            // settings are built from the current thread culture as it is, with no mapping to
            // de-DE or en-EN, and that file is not rewritten here.
            if(File.Exists(AppStatics.settingsFile))
            {
                if (SaveLoad.Load_BenutzerUmgebung(AppStatics.settingsFile, 0))
                {
                    string language = AppStatics.benutzerSpezifischeWerte.sprache;
                    LanguageSwitcher.setLanguage(language, true);
                }
                else
                {
                    Console.WriteLine("Fehler beim Laden der Datei " + AppStatics.settingsFile);
                    string language = System.Threading.Thread.CurrentThread.CurrentCulture.ToString();
                    AppStatics.benutzerSpezifischeWerte = new BenutzerUmgebung() { sprache = language, spracheAusdruck = language };
                    LanguageSwitcher.setLanguage(language, true);
                }
            }
            else
            {
                //festlegen der standardsprache auf das lokale system
                string language = System.Threading.Thread.CurrentThread.CurrentCulture.ToString();
                // On a first start only German is kept as it is; any other culture, e.g. "fr-FR",
                // becomes "en-EN" for both the screen and the printout language before the new
                // settings file is written.
                if (language != "de-DE")
                    language = "en-EN";
                AppStatics.benutzerSpezifischeWerte = new BenutzerUmgebung() { sprache = language, spracheAusdruck = language };
                LanguageSwitcher.setLanguage(language, true);
                //Setze neue Einstellungen bei einem Update
                int writemode = 1;
                SaveLoad.Save_BenutzerUmgebung(AppStatics.settingsFile, writemode);
            }

            // The view model must exist and be the DataContext before InitializeComponent, because
            // the XAML bindings resolve against it while the controls are created.
            sharedMainWindow.mainViewModel = new MainViewModel();
            this.DataContext = sharedMainWindow.mainViewModel;

            InitializeComponent();
            // CaptionHeight 0 removes the system title bar so the custom caption buttons below
            // handle minimize, maximize and close, while a 5-pixel border keeps the window
            // resizable.
            WindowChrome windowChrome = new WindowChrome
            {
                CaptionHeight = 0,
                ResizeBorderThickness = new Thickness(5),
                GlassFrameThickness = new Thickness(0)
            };
            WindowChrome.SetWindowChrome(this, windowChrome);

            sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel = new AnkergruppenEditorViewModel();

            // Update polling and the notification feed start only in builds with the update and
            // print permission, the same flag that skips the trial check.
            if (AppStatics.allow_UpdatePrint)
            {
                PeriodicCheck.InitializeTimer(_updatetimer, (MainViewModel)this.DataContext, AppStatics.onlinefile_VHupdate_xml, AppStatics.localsaved_VSupdate_xml);
                // Polls the notification feed on its own timer and shows new notices as toasts.
                new FeedNotificationService();
            }
            sharedMainWindow.mainViewModel.startBerechnungen();

            // The anchor actions panel starts hidden; HandleEinwirkungenChangedEvent and
            // EinwirkungenDuebelPanel_ChangeVisibility show it later.
            LA_EinwirkungenDuebel.IsVisible = false;

            // If a default layout file already exists, LayoutAction applies the selected recent
            // layout. Otherwise the current docking layout is written out as the default and
            // registered in the recent layouts list.
            string settingsfile = AppStatics.dateispeichernpfad + "\\Standard-DesktopLayout.ini";
            if(File.Exists(settingsfile))
            {
                new LayoutAction().Execute("SelectionChanged");
            }
            else
            {
                string t = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string shortname = "Standard-Desktop";
                string filename = shortname + "Layout.ini";

                string path = Path.Combine(AppStatics.dateispeichernpfad, filename);

                // The file holds the AvalonDock XML followed by an AdditionalSettings block with
                // the auto-scale flag, the scale percentage and the minimized state of the ribbon.
                XmlLayoutSerializer xmlLayoutSerializer = new XmlLayoutSerializer(sharedMainWindow.mainWindow._dockingManager);

                using (var writer = new StreamWriter(path))
                {
                    xmlLayoutSerializer.Serialize(writer);
                    writer.WriteLine();
                    writer.WriteLine("<AdditionalSettings>");
                    writer.WriteLine("  <ScaleOn>" + sharedMainWindow.mainViewModel.AutoSkalierung.ToString() + "</ScaleOn>");
                    writer.WriteLine("  <Skalierung>" + sharedMainWindow.mainViewModel.Skalierung.ToString() + "</Skalierung>");
                    writer.WriteLine("  <MenuBand>" + sharedMainWindow.mainViewModel.MenubandMinimiert.ToString() + "</MenuBand>");
                    writer.WriteLine("</AdditionalSettings>");
                }
                // Remove possibly contained older entry
                for (int i = 0; i < sharedMainWindow.mainViewModel.RecentLayouts.Count(); i++)
                {
                    // Only the first entry whose file name contains "Standard-DesktopLayout.ini"
                    // is removed before the new entry goes to index 0, so the list keeps a single
                    // default entry at the front.
                    if (sharedMainWindow.mainViewModel.RecentLayouts[i].Dateiname.Contains(filename))
                    {
                        sharedMainWindow.mainViewModel.RecentLayouts.RemoveAt(i);
                        break;
                    }
                }
                // The entry gets the LocalApplicationData folder as its path, although the file
                // was written under AppStatics.dateispeichernpfad.
                sharedMainWindow.mainViewModel.RecentLayouts.Insert(0, new RecentData(filename, t, shortname));
                // Selects the first entry named Standard-Desktop, which is normally the one just
                // inserted at index 0.
                foreach (RecentData recentData in sharedMainWindow.mainViewModel.RecentLayouts)
                {
                    if (recentData.Shortname == shortname)
                    {
                        sharedMainWindow.mainViewModel.SelectedLayout = recentData;
                        break;
                    }
                }
            }
            // Overriding the metadata on DependencyObject lets tooltips on every element stay open
            // for 20000 ms, that is 20 seconds.
            ToolTipService.ShowDurationProperty.OverrideMetadata(
                typeof(DependencyObject), new FrameworkPropertyMetadata(20000));
            myViewport3D.MinWidth = 645;
            myViewport3D.Height = 600;
            Zeichnung.resetToFitKamera();
            // Loaded is hooked last, after the viewport size and the camera fit have been set.
            Loaded += this.MainWindow_Loaded;
        }


        /// <summary>
        /// Shows the anchor actions panel when AnsEinwirkungenAnkerChecked is true and hides it
        /// otherwise. It searches the docking layout for the first content with ContentId
        /// "panelEinwirkungenDuebel" and stops there. A null sender returns at once, which is why
        /// HandleEinwirkungenChangedEvent passes a dummy string to force a run.
        /// </summary>
        public void EinwirkungenDuebelPanel_ChangeVisibility(object sender, EventArgs e)
        {
            if(sender == null)
            {
                return; 
            }
            // Try avoiding maybe inconsistencies
            foreach (var layoutContent in sharedMainWindow.mainWindow._dockingManager.Layout.Descendents().OfType<LayoutContent>())
            {
                LayoutAnchorable layoutAnchorable = (LayoutAnchorable)layoutContent;
                if (layoutAnchorable.ContentId == "panelEinwirkungenDuebel")
                {
                    if (sharedMainWindow.mainViewModel.AnsEinwirkungenAnkerChecked)
                    {
                        layoutAnchorable.IsVisible = true;
                    }
                    else
                    {
                        layoutAnchorable.IsVisible = false;
                    }
                    break;
                }
            }
        }       
        private System.Action EmptyDelegate = delegate () { };

#region propertiesUIControls

        /// <summary>
        /// These private getters and explicit IMainWindow members expose the XAML-named controls to
        /// shared code through the interface. The setters for lv, _dockingManager and pgb replace
        /// the generated control fields themselves.
        /// </summary>
        private StatusBar _statusBar { get { return statusBar; } }
        StatusBar IMainWindow.statusBar { get { return _statusBar; } }

        private ListView _lv { get { return lv; } }
        ListView IMainWindow.lv { get { return _lv; } set { lv = value; } }

        private DockingManager _internalDockingManager { get { return _dockingManager; } }
        DockingManager IMainWindow._dockingManager { get { return _internalDockingManager; } set { _dockingManager = value; } }

        private ProgressBar _pgb { get{ return pgb; } }
        ProgressBar IMainWindow.pgb { get { return _pgb; } set { pgb = value; } }

        private Viewport3D _myViewport3D { get { return myViewport3D; } }
        Viewport3D IMainWindow.myViewport3D { get { return _myViewport3D; } }
#endregion
        #region ScaleValue Depdency Property
        /// <summary>
        /// Defaults to 1.0, that is 100 percent. Every value set goes through OnCoerceScaleValue,
        /// which turns NaN into 1.0 and raises anything below 0.1 to 0.1.
        /// </summary>
        public static readonly DependencyProperty ScaleValueProperty =
                DependencyProperty.Register("ScaleValue", typeof(double), typeof(MainWindow),
                new UIPropertyMetadata(1.0, OnScaleValueChanged, OnCoerceScaleValue));
        
        private void HandleEinwirkungenChangedEvent(EinwirkungenChangedEvent e)
        {
            if (this != null)
            {
                // Choosing the "all actions" type forces the anchor actions panel on and hooks the
                // list's SelectionChanged so the panel's visibility is checked again on each
                // selection. Any other type only mirrors the current checkbox state onto the
                // panel.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.SelectedTypEinwirkung.Id == (int)EinwirkungIndex.Alle)
                {
                    sharedMainWindow.mainViewModel.AnsEinwirkungenAnkerChecked = true;
                    LA_EinwirkungenDuebel.IsVisible = true;
                    // Each time this branch runs, another subscription of the same handler is
                    // added.
                    EinwirkungenListView.SelectionChanged += EinwirkungenDuebelPanel_ChangeVisibility;
                    EinwirkungenDuebelPanel_ChangeVisibility("irgendwas", null);
                }
                else
                {
                    if(sharedMainWindow.mainViewModel.AnsEinwirkungenAnkerChecked == true)
                    {
                        LA_EinwirkungenDuebel.IsVisible = true;
                    }
                    else
                    {
                        LA_EinwirkungenDuebel.IsVisible = false;
                    }
                }
            }
            
        }

        #region Skalierung
        /// <summary>
        /// While Ctrl is held, a size change does not recompute the scale, so a Ctrl+wheel zoom
        /// keeps the percentage the wheel set.
        /// </summary>
        public void MainGrid_SizeChanged(object sender, EventArgs e)
        {
            if(Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                return;
            }
            CalculateScale();
        }

        /// <summary>
        /// The reference width is 870 plus 300 for each visible child of the root panel except the
        /// last. The ratio of the window width to it becomes the percentage, capped at 100. For
        /// example, two visible side panels give 1470, and a 1176-pixel window gives 0.8, so
        /// Skalierung becomes 80.
        /// </summary>
        public void CalculateScale()
        {
            if (_dockingManager == null)
            {
                return;
            }
            var width = 870.0;
            for (int i = 0; i < _dockingManager.Layout.RootPanel.Children.Count() - 1; i++)
            {
                if(_dockingManager.Layout.RootPanel.Children.ElementAt(i).IsVisible)
                    width += 300;
            }
            var x = (ActualWidth + 0) / width;

            // A window not yet laid out has ActualWidth 0 and would give a scale of 0, so nothing
            // is applied.
            if (ActualWidth.Equals(0.0))
            {
                return;
            }
            // In auto mode only the view model percentage is written here. In manual mode the
            // stored percentage is turned into a factor, e.g. 125 gives 1.25, and run through the
            // coercion before it is assigned.
            if (sharedMainWindow.mainViewModel.AutoSkalierung)
            {
                sharedMainWindow.mainViewModel.Skalierung = System.Math.Min(x, 1.0) * 100;
            }
            else
            {
                ScaleValue = (double)OnCoerceScaleValue(myMainWindow, sharedMainWindow.mainViewModel.Skalierung / 100);

            }

        }
        #endregion
        public double ScaleValue
        {
            get { return (double)GetValue(ScaleValueProperty); }
            set { SetValue(ScaleValueProperty, value); }
        }

        /// <summary>
        /// Static WPF coercion callback that hands the value to the overridable instance method.
        /// For objects that are not a MainWindow it returns the value unchanged.
        /// </summary>
        private static object OnCoerceScaleValue(DependencyObject o, object value)
        {
            MainWindow mainWindow = o as MainWindow;
            if (mainWindow != null)
                return mainWindow.OnCoerceScaleValue((double)value);
            else
                return value;
        }

        private static void OnScaleValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MainWindow mainWindow = o as MainWindow;
            if (mainWindow != null)
                mainWindow.OnScaleValueChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Examples: NaN gives 1.0; 0.05, from Skalierung 5, gives 0.1; 1.25 stays 1.25. There is
        /// no upper limit.
        /// </summary>
        protected virtual double OnCoerceScaleValue(double value)
        {
            if (double.IsNaN(value))
                return 1.0f;

            value = Math.Max(0.1, value);
            return value;
        }

        /// <summary>
        /// Empty hook called after each ScaleValue change; a derived class can override it.
        /// </summary>
        protected virtual void OnScaleValueChanged(double oldValue, double newValue)
        {
        }
        #endregion
        #region Event-Handler


        public string sFolder_Path = "";
        /// <summary>
        /// Setting this property does more than store the path: it also copies the path into
        /// OpenedFile and SLDateiName and then opens the file at once through DateiOeffnenAction,
        /// so each assignment loads the file again.
        /// </summary>
        public string Startup_Folder_Path
        {
            get { return sFolder_Path; }
            set
            {

                sFolder_Path = value;
                sharedMainWindow.mainViewModel.UIControlsViewModel.OpenedFile = sFolder_Path;
                sharedMainWindow.mainViewModel.SLDateiName = sFolder_Path;
                new DateiOeffnenAction().Execute(sFolder_Path);

            }
        }

        #region selection changed event handler
        private void ListViewItem_GotFocus(object sender, RoutedEventArgs e)
        {
            ListBoxItem lvi = sender as ListBoxItem;
            // The item content is expected to be an Einwirkungen. The item is selected and the
            // calculation rerun only when its Id differs from the selected action's Id, or when no
            // action is selected yet, so focusing the current item does no work.
            SharedLib.Backend.Einwirkungen eWirkungen = (SharedLib.Backend.Einwirkungen)(lvi.Content);
            if (eWirkungen.Id != sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen?.Id)
            {
                lvi.IsSelected = true;
                VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
                verankerungstiefeAction.Execute(null);
            }
        }
        private void Lv_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A pick in the product list sets the anchor type the way the ribbon type gallery does;
            // the gallery's binding then runs AnkerAuswahlCommand with "SelectedAnchorType". A
            // selection that came from the view model (one-way binding) is already set and skipped.
            if (lv.SelectedItem != null && lv.SelectedItem != sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType)
            {
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType = (AnkerListe)lv.SelectedItem;
            }
        }
        private void DockPanel_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only logs the sender and the key to the console; the key press is not handled.
            System.Console.WriteLine(sender.ToString() + " " + e.Key.ToString());
        }
        #endregion

        #region Einstellungen Programmverhalten
        #region Programm Zurück Back Stack
        /// <summary>
        /// Builds the localized menu path to the automatic update search setting, e.g. "Undo:\nHome
        /// &gt; Update… &gt; ...", as one line ending in a newline. Each FindResource throws if its
        /// key is missing from the resources.
        /// </summary>
        private string UpdateSucheDetailsText()
        {
            StringBuilder sb = new StringBuilder();
            string txt1 = Application.Current.FindResource("Undo").ToString() + ":\n" +
                            Application.Current.FindResource("Home").ToString() + " > " +
                            Application.Current.FindResource("Update…").ToString() + " > " +
                            Application.Current.FindResource("Optionen").ToString() + " > " +
                            Application.Current.FindResource("Updates_suchen").ToString() + " > " +
                            Application.Current.FindResource("Automatische_Update_Suche").ToString() + " " +
                            Application.Current.FindResource("aktiviert").ToString();
            sb.AppendLine(txt1);
            return sb.ToString();
        }
        /// <summary>
        /// The Zurueck action gets the current pointer as it is, e.g. "Zurueck;2", while
        /// VorButton_Click increments the pointer first. The button states are worked out
        /// afterwards from whatever pointer the action leaves behind.
        /// </summary>
        private void ZurueckButton_Click(object sender, RoutedEventArgs e)
        {
            // gehe zurück im Eingabemaske, falls möglich
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer >= 0 &&
                sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count > 0)
            {
                // Logs the entry at the pointer; propName is printed twice.
                Console.WriteLine("Gehe zurück auf: " + sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer].vmName + " " +
                                    sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer].propName + " " +
                                    sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer].fieldName + " " +
                                    sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer].propName + " " +
                                    sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer].wert
                                    );
                VorZurueckAction t = new VorZurueckAction();
                t.Execute("Zurueck;" + sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer.ToString());

            }
            // disable button falls kein Ergebnis
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer < 0)
            {
                sharedMainWindow.mainViewModel.ZurueckButtonEnabled = false;
            }
            // disable button falls letztes Ergebnis
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer == sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count - 1)
            {
                sharedMainWindow.mainViewModel.VorButtonEnabled = false;
            }
            // enable button falls Ergebnisse vorhanden sind
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer < sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count - 1)
            {
                sharedMainWindow.mainViewModel.VorButtonEnabled = true;
            }
            Console.WriteLine("bSP: " + sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer.ToString() + " BSC: " + sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count.ToString() + " zur: " + sharedMainWindow.mainViewModel.ZurueckButtonEnabled.ToString() + " vor: " + sharedMainWindow.mainViewModel.VorButtonEnabled.ToString());
        }

        private void VorButton_Click(object sender, RoutedEventArgs e)
        {
            // Moves only when a next entry exists. The pointer is incremented before the action
            // runs, so with three entries and pointer 1 the action gets "Vor;2", and forward is
            // then disabled because 2 equals Count - 1.
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer + 1 < sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count)
            {
                Console.WriteLine("Gehe vor auf: " + sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer + 1].vmName + " " +
                                    sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer + 1].propName + " " +
                                    sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer + 1].fieldName + " " +
                                    sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer + 1].propName + " " +
                                    sharedMainWindow.mainViewModel.UIControlsViewModel.backStack[sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer + 1].wert
                                    );
                sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer++;

                VorZurueckAction t = new VorZurueckAction();
                t.Execute("Vor;" + sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer.ToString());
            }

            // enable button on stack
            sharedMainWindow.mainViewModel.ZurueckButtonEnabled = true;
            // disable button falls letztes Ergebnis
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer == sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count - 1)
            {
                sharedMainWindow.mainViewModel.VorButtonEnabled = false;
            }
            // enable button falls Ergebnisse vorhanden sind
            if (sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer < sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count - 1)
            {
                sharedMainWindow.mainViewModel.VorButtonEnabled = true;
            }
            Console.WriteLine("bSP: " + sharedMainWindow.mainViewModel.UIControlsViewModel.backStackPointer.ToString() + " BSC: " + sharedMainWindow.mainViewModel.UIControlsViewModel.backStack.Count.ToString() + " zur: " + sharedMainWindow.mainViewModel.ZurueckButtonEnabled.ToString() + " vor: " + sharedMainWindow.mainViewModel.VorButtonEnabled.ToString());
        }
        #endregion
        #endregion

        private void InitMessageBox()
        {
            string caption = Application.Current.FindResource("Achtung!").ToString();

            // Set the message box design parameters, optional
            MessageBoxEx.SetMessageTitle(caption);
            MessageBoxEx.SetMessageForeground(Colors.Black);
            MessageBoxEx.SetMessageBackground(Colors.White);
            MessageBoxEx.SetButtonBackground(Colors.WhiteSmoke);
            // The dialog width follows the scale percentage, e.g. Skalierung 80 gives 500 * 80 /
            // 100 = 400 pixels, with the fraction cut off.
            int width = (int)System.Math.Truncate(500 * sharedMainWindow.mainViewModel.Skalierung/100);
            MessageBoxEx.SetEXFormWidth(width);
        }

        #region

        private void MyMainWindow_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                // A wheel notch is usually 120 units, so each notch with Ctrl held changes
                // Skalierung by 1 percentage point, upward or downward.
                var zoom = e.Delta / 120.0;
                sharedMainWindow.mainViewModel.Skalierung += zoom;
            }
        }
        #endregion

        #region Autoskalierung Zoom ein/aus
        private void ScaleTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Applies the typed percentage directly as a coerced factor, whatever the auto-scale
            // setting is.
            ScaleValue = (double)OnCoerceScaleValue(myMainWindow, sharedMainWindow.mainViewModel.Skalierung / 100);
        }
        #endregion
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Recomputes at once so that switching auto-scaling on or off takes effect without
            // waiting for a resize.
            CalculateScale();
        }

        #region Phi und Horiztonale
        private void user_phi_Click(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            // Mirrors the checkbox into PhiUserChecked, then reruns the calculation with the new
            // setting.
            if (cb.IsChecked.Value)
                sharedMainWindow.mainViewModel.InputViewModel.PhiUserChecked = true;
            else
                sharedMainWindow.mainViewModel.InputViewModel.PhiUserChecked = false;
            VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
            verankerungstiefeAction.Execute(null);
        }

        /// <summary>
        /// A load change switch only triggers a new calculation; the value itself reaches the view
        /// model through binding.
        /// </summary>
        private void Lastwechsel_Click(object sender, RoutedEventArgs e)
        {
            VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
            verankerungstiefeAction.Execute(null);
        }

        /// <summary>
        /// Like Lastwechsel_Click, this only reruns the calculation.
        /// </summary>
        private void AP_Click(object sender, RoutedEventArgs e)
        {
            VerankerungstiefeAction verankerungstiefeAction = new VerankerungstiefeAction();
            verankerungstiefeAction.Execute(null);
        }

        // An anchor tension entered by hand (load kind 1) is calculated at once.
        private void DuebelZuglast_SourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            new VerankerungstiefeAction().Execute(null);
        }
        #endregion
        #endregion

        #region Mauswheel der Grafik
        /// <summary>
        /// Clears both mouse button flags when the pointer leaves the view region, so a button
        /// released outside it is not left marked as held.
        /// </summary>
        private void ViewDockRegion_MouseLeave(object sender, MouseEventArgs e)
        {
            sharedMainWindow.mainViewModel.UIControlsViewModel.rightmousepressed = false;
            sharedMainWindow.mainViewModel.UIControlsViewModel.leftmousepressed = false;
        }
        #endregion

        #region Window Minimize Maximize Normal Close Animated CaptionButtons
        private void WindowMin_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void WindowMax_Click(object sender, RoutedEventArgs e)
        {
            // Toggles between maximized and normal; a minimized window is maximized.
            WindowState = (WindowState == WindowState.Maximized) ? WindowState.Normal : WindowState.Maximized;
        }

        private void WindowClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Selects the first recent layout named Standard-Desktop and applies the selected layout
        /// through LayoutAction. If no such entry exists, whatever layout is already selected is
        /// applied again.
        /// </summary>
        private void Avalondock_reset_xml()
        {
            //Setze Dockingstation auf Standardlayout
            foreach (RecentData recentData in sharedMainWindow.mainViewModel.RecentLayouts)
            {
                if (recentData.Shortname == "Standard-Desktop")
                {
                    sharedMainWindow.mainViewModel.SelectedLayout = recentData;
                    break;
                }
            }
            LayoutAction layoutAction = new LayoutAction();
            layoutAction.Execute("SelectionChanged");
        }
        #endregion

    }

}
