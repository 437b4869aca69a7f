/*
 * Code-behind for the main ribbon window: it runs update checks, records the display scale, keeps
 * AvalonDock panels in step with view-model flags, sets the cursor over layout resizers, drives
 * the progress bar and forwards file-menu clicks to save and open actions. All state is shared
 * through sharedMainWindow.mainViewModel, where SelectedUpdatesuche.Id 0 means automatic update
 * search is on and 1 means off. On load, the window syncs the toggle to that Id, loads any opened
 * file, then either runs a blocking update check or marks the view model as offline and may warn
 * about a long gap since the last check. On unload the check repeats only when OnceUpdateClose is
 * set. AppStatics.allow_UpdatePrint gates all three update entry points.
 */
using SharedLib;
using SharedLib.Actions;
using SharedLib.Backend;
using SharedLib.Backend.Save;
using SharedLib.SharedViews;
using SharedLib.Statics;
using SharedLib.Utils;
using SharedLib.Utils.Update;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;
using Window = System.Windows.Window;

namespace AnchorDesign
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : RibbonWindow, IMainWindow
    {
        public DispatcherTimer _updatetimer;

        #region Updates

        /// <summary>
        /// Runs Helper.CheckForUpdates on the calling UI thread, so the window blocks until it
        /// returns. Only a true result opens the modal Updater. An exception from creating or
        /// showing that dialog is caught and reported in a message box. Loaded and Unloaded call
        /// this only after a successful connectivity probe.
        /// </summary>
        public void CheckAndShowUpdatesSync()
        {
            bool updateEvaluation = Helper.CheckForUpdates(sharedMainWindow.mainViewModel, AppStatics.onlinefile_VHupdate_xml, AppStatics.localsaved_VSupdate_xml);

            if (updateEvaluation)
            {
                try
                {
                    SharedLib.SharedViews.Updater updater = new();
                    updater.ShowDialog();
                }
                catch //await task offen zu lassen, kann sonst ggf zu empfindlichen incompabilities kommen, im fehlerfall - updater selbst starten bzw höher setzen in kompatibilität
                {
                    MessageBox.Show("Warning_Failed_to_download_updates");
                }
            }
        }

        /// <summary>
        /// Moves the update check onto the thread pool with Task.Run so the UI stays responsive.
        /// Awaiting resumes on the WPF UI thread, which the Updater window needs. The inner catch
        /// covers failures of the dialog itself. The outer catch covers failures of the check, and
        /// answers with a notification whose link points to AppStatics.onlinefile_setup_exe for a
        /// manual download.
        /// </summary>
        private async Task CheckAndShowUpdatesAsync()
        {
            try
            {
                var shouldUpdate = await Task.Run(() =>
                Helper.CheckForUpdates(sharedMainWindow.mainViewModel, AppStatics.onlinefile_VHupdate_xml, AppStatics.localsaved_VSupdate_xml)
                );

                try
                {
                    SharedLib.SharedViews.Updater updater = new SharedLib.SharedViews.Updater();
                    updater.ShowDialog();
                }
                catch //await task offen zu lassen, kann sonst ggf zu empfindlichen incompabilities kommen, im fehlerfall - updater selbst starten bzw höher setzen in kompatibilität
                {
                    MessageBox.Show($"Warning_Failed_to_download_updates becasue updater can't be invoked");
                }
            }
            catch
            {
                var titel = System.Windows.Application.Current.FindResource("Achtung!").ToString();

                var meldung = $"Technical failure while installing update.";
                var hyperlinktext = $"Click here to download manually";
                NotificationHandler.DispatchShowStatic(titel, meldung, AppStatics.onlinefile_setup_exe, hyperlinktext);
            }
        }

        /// <summary>
        /// Disables the ribbon menu item for the whole async run so repeated clicks cannot start
        /// parallel checks, and enables it again at the end. The status-bar update button is
        /// removed first, because this path replaces it.
        /// </summary>
        private async void btn_update_Click(object sender, RoutedEventArgs e)//not static, because side effects in MainWindow
        {
            if (!AppStatics.allow_UpdatePrint) return;
            (sender as RibbonApplicationMenuItem).IsEnabled = false;

            removeStatusBarUpdateButton();

            // The connectivity probe also runs off the UI thread; nameof passes the caller's name
            // to the helper.
            var httpOk = await Task.Run(() => Helper.IsHttpRequestSuccessful(nameof(btn_update_Click)));

            if (httpOk)
            {
                await CheckAndShowUpdatesAsync();
            }
            else
            {
                showNoInternetOnTry();
            }
            (sender as RibbonApplicationMenuItem).IsEnabled = true;
        }

        /// <summary>
        /// Unlike the ribbon handler, this one probes connectivity synchronously on the UI thread.
        /// It starts the async check without awaiting it, so the handler returns at once and the
        /// dialog appears when the check finishes.
        /// </summary>
        public void btn_update_StatusBar_Click(object sender, RoutedEventArgs e)//nonstatic for removeStatusBarUpdateButton()
        {
            removeStatusBarUpdateButton();

            if (Helper.IsHttpRequestSuccessful(nameof(btn_update_StatusBar_Click)))
            {
                CheckAndShowUpdatesAsync();
            }
            else
            {
                showNoInternetOnTry();
            }
        }

        /// <summary>
        /// The order matters: the toggle is synced to the stored setting, an empty last-connection
        /// text is filled in, and the opened save file is loaded before any update dialog can
        /// appear. When setting IsChecked changes the value, WPF raises Checked or Unchecked. Those
        /// handlers write the same Id back and refresh the status texts, so Id 0 gives a checked
        /// toggle and Id 1 gives an unchecked one.
        /// </summary>
        private void RibbonWindow_Loaded(object sender, RoutedEventArgs e) //sender hast to be there, dont change
        {
            if (!AppStatics.allow_UpdatePrint) return; //demomodus baut eigenes ding dazwischen => winform!

            if (sharedMainWindow.mainViewModel.SelectedUpdatesuche.Id == 0)
            {
                updateSwitchButton.IsChecked = true;
            }
            if (sharedMainWindow.mainViewModel.SelectedUpdatesuche.Id == 1)
            {
                updateSwitchButton.IsChecked = false;
            }

            if (string.IsNullOrEmpty(sharedMainWindow.mainViewModel.TxtletzteConnection))
            {
                Helper.LastinternetTryWriteout(sharedMainWindow.mainViewModel);
            }

            if (sharedMainWindow.mainViewModel.UIControlsViewModel.OpenedFile is not null)
            {
                SaveLoad.Load_SaveFile(sharedMainWindow.mainViewModel.UIControlsViewModel.OpenedFile);
            }

            // The blocking check runs only when automatic search is on and the probe succeeds.
            if (sharedMainWindow.mainViewModel.SelectedUpdatesuche.Id == 0 && Helper.IsHttpRequestSuccessful(nameof(RibbonWindow_Loaded)))
            {
                CheckAndShowUpdatesSync();
            }
            else//kein internet
            {
                sharedMainWindow.mainViewModel.NoInternetFound(null, EventArgs.Empty);
                sharedMainWindow.mainViewModel.dynamicChange_TxtUpdateVorhanden(nameof(sharedMainWindow.mainViewModel.NoInternetFound));
                // The 14-day warning is considered only when automatic search is enabled (Id 0).
                if (sharedMainWindow.mainViewModel.SelectedUpdatesuche.Id == 0)///0-true 1-false, there was some update serach activated
                {
                    // LastConnectionExpired decides from AppStatics.settingsFile.
                    // LastinternetTryWriteout runs before the warning is shown.
                    if (Helper.LastConnectionExpired(AppStatics.settingsFile))//connectiontry biger 2weeks
                    {
                        Helper.LastinternetTryWriteout(sharedMainWindow.mainViewModel);

                        NotifyUser_NoInternet_14day();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same connect-or-warn sequence as Loaded, but only when OnceUpdateClose is set,
        /// and without checking the toggle state.
        /// </summary>
        private void RibbonWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            if (!AppStatics.allow_UpdatePrint) return;//demomodus baut eigenes ding dazwischen => winform!
            //immer noch nach dem Schließen
            if (sharedMainWindow.mainViewModel.OnceUpdateClose)
            {
                if (Helper.IsHttpRequestSuccessful(nameof(RibbonWindow_Unloaded)))
                {
                    CheckAndShowUpdatesSync();
                }
                else//kein internet
                {
                    if (Helper.LastConnectionExpired(AppStatics.settingsFile))//connectiontry biger 2weeks
                    {
                        Helper.LastinternetTryWriteout(sharedMainWindow.mainViewModel);
                        NotifyUser_NoInternet_14day();
                    }
                }
            }
        }

        /// <summary>
        /// Sofern "Input" keinen Internetzugriff bei der Checkbox meldet, kommt diese Warnung von allein.
        /// </summary>
        private void NotifyUser_NoInternet_14day()
        {
            // The checkbox data object is passed into the message box and read back after ShowEx
            // returns, so the user's choice is known here.
            MsgBoxExCheckBoxData checkboxdata = new();
            InitMessageBox();

            MsgBoxExtendedFunctionality extendedfunctionality = new MsgBoxExtendedFunctionality { CheckBoxData = checkboxdata, DetailsText = UpdateSucheDetailsText() };

            string msg = Application.Current.FindResource("Es_besteht_keine_Verbindung_zum_Internet.").ToString()
                + "\n" + Application.Current.FindResource("Es_konnte_seit_mindestens_14_Tagen_nicht_nach_Updates_gesucht_werden.").ToString()
                + "\n\n" + Application.Current.FindResource("Bitte_pruefen_Sie_die_Netzwerkeinstellungen.").ToString();

            MessageBoxEx.ShowEx(msg, "", MessageBoxButton.OK, MessageBoxImage.Error, extendedfunctionality);

            // A ticked checkbox turns automatic search off. The text is set, the second
            // UpdateSuche entry is selected (index 1, matching Id 1 = off), and the Unchecked
            // handler is called directly so the Id and toggle state follow.
            if (checkboxdata.CheckBoxIsChecked)
            {
                sharedMainWindow.mainViewModel.TxtUpdateSuche = System.Windows.Application.Current.FindResource("Automatische_Update_Suche_ist_deaktiviert.").ToString();
                sharedMainWindow.mainViewModel.SelectedUpdatesuche = sharedMainWindow.mainViewModel.UpdateSuche.ElementAt(1);
                UpdateSwitchButton_Unchecked(updateSwitchButton, new RoutedEventArgs());
            }

        }

        /// <summary>
        /// Modal error box telling the user a manual update attempt found no connection. Both
        /// update click handlers use it.
        /// </summary>
        public void showNoInternetOnTry()
        {
            var titel = System.Windows.Application.Current.FindResource("Achtung!").ToString();

            var meldung = System.Windows.Application.Current.FindResource("Es_besteht_keine_Verbindung_zum_Internet.").ToString()
                        + "\n" + System.Windows.Application.Current.FindResource("Bitte_pruefen_Sie_die_Netzwerkeinstellungen.").ToString();

            SharedLib.SharedViews.CustomMessageBox.CustomMessageBox.Show(meldung, titel, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Finds the first status-bar item whose content is a Button named "updateButton". The
        /// null-conditional skips items with other content, and nothing happens when no such item
        /// exists.
        /// </summary>
        public void removeStatusBarUpdateButton()
        {
            var existingItem = statusBar.Items.OfType<StatusBarItem>()
              .FirstOrDefault(item => (item.Content as Button)?.Name == "updateButton");

            if (existingItem != null)
            {
                statusBar.Items.Remove(existingItem);
            }

        }

        /// <summary>
        /// Stores Id 0 (search on) and refreshes the status texts. Re-setting IsChecked to its
        /// current value raises no further event, so the handler does not recurse.
        /// </summary>
        private void UpdateSwitchButton_Checked(object sender, RoutedEventArgs e)
        {
            sharedMainWindow.mainViewModel.SelectedUpdatesuche.Id = 0;
            updateSwitchButton.IsChecked = true;
            sharedMainWindow.mainViewModel.TxtUpdateSuche_active(null, EventArgs.Empty);
            sharedMainWindow.mainViewModel.dynamicChange_TxtUpdateSuche(true);
        }

        /// <summary>
        /// Mirror of the Checked handler: stores Id 1 (search off) and sets the inactive texts.
        /// </summary>
        private void UpdateSwitchButton_Unchecked(object sender, RoutedEventArgs e)
        {
            sharedMainWindow.mainViewModel.SelectedUpdatesuche.Id = 1;
            updateSwitchButton.IsChecked = false;
            sharedMainWindow.mainViewModel.TxtUpdateSuche_notActive(null, EventArgs.Empty);
            sharedMainWindow.mainViewModel.dynamicChange_TxtUpdateSuche(false);
        }

        #endregion Updates

        #region GridResizerForWidth

        /// <summary>
        /// Must run after the visual tree exists: the resizer walk needs the child controls, and
        /// GetDpi needs a presentation source.
        /// </summary>
        public void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            SetCursorForGridResizers(this);

            (double dpiX, double dpiY) = GetDpi(this);
            sharedMainWindow.mainViewModel.ScaleDpiX = dpiX;
            sharedMainWindow.mainViewModel.ScaleDpiY = dpiY;
        }

        /// <summary>
        /// Gets also scale factor
        /// </summary>
        public static (double DpiX, double DpiY) GetDpi(Window window)
        {
            // TransformToDevice holds the device scale rather than raw DPI. At 144 DPI, M11 and
            // M22 are 1.5 (144 / 96). When the window is not yet attached to a source, the scale
            // falls back to (1, 1).
            PresentationSource source = PresentationSource.FromVisual(window);
            if (source?.CompositionTarget != null)
            {
                Matrix matrix = source.CompositionTarget.TransformToDevice;
                double dpiX = matrix.M11;
                double dpiY = matrix.M22;
                return (dpiX, dpiY);
            }
            return (1, 1); // Fallback falls DPI-Informationen nicht verfügbar sind
        }

        /// <summary>
        /// GridResizer for LivePreview are for only for visual issues, functionally there was no right resize mechanism
        /// </summary>
        private void SetCursorForGridResizers(DependencyObject parent)
        {
            // Depth-first walk of the visual tree. It does not descend into a resizer, and it
            // reaches only controls present at the time of the call.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);

                // Prüfen, ob das Control ein LayoutGridResizerControl ist
                if (child is LayoutGridResizerControl resizer)
                {
                    // Setze den Cursor oder andere Eigenschaften hier
                    resizer.PreviewMouseMove += ResizerControl_PreviewMouseMove;
                }
                else
                {
                    // Rekursiv durch weitere Childs iterieren
                    SetCursorForGridResizers(child);
                }
            }
        }

        private void ResizerControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Setzt den Mauszeiger zur Laufzeit
            if (sender is LayoutGridResizerControl resizer)
            {
                // OverrideCursor applies to the whole application until it is reset to null.
                // OnMouseLeave below does that when the pointer leaves the window.
                Mouse.OverrideCursor = Cursors.SizeWE;
            }
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            // Setzt den Mauscursor wieder auf den Standardwert, wenn das Resizer-Control verlassen wird
            Mouse.OverrideCursor = null;
        }

        #endregion GridResizerForWidth

        /// <summary>
        /// Stellt die Fortschrittsanzeige auf einen Wert ein.
        /// </summary>
        /// <param name="schrittweite">Zielwert - double</param>
        public void setProgessbar(double schrittweite, int priority)
        {
            // Sets the value, then waits for EmptyDelegate to run at the given priority.
            // Dispatcher work queued ahead of it, such as rendering the new value, is processed
            // first, so the bar can redraw during long work on the UI thread. The int is cast
            // straight to DispatcherPriority; for example, 7 is Render. Any exception from the
            // invoke is swallowed.
            this.pgb.Value = schrittweite;

            try
            {
                pgb.Dispatcher.Invoke(EmptyDelegate, (DispatcherPriority)priority);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>Gibt den Fortschritt der Fortschrittsanzeige zurück.</summary>
        /// <returns>Fortschritt -double</returns>
        public double getProgessValue()
        {
            return this.pgb.Value;
        }

        /// <summary>
        /// Together with getProgessValue, lets callers work out the share done; 25 of a maximum of
        /// 100 is a quarter.
        /// </summary>
        public double getMaxValue()
        {
            return this.pgb.Maximum;
        }

        /// <summary>
        /// Accepts three kinds of sender. A LayoutAnchorable has its visibility mirrored into the
        /// matching view-model flag. A string is a ContentId whose panel is shown. A CheckBox
        /// carries the ContentId in its Uid and shows or hides that panel. CalculateScale runs
        /// afterward for all of them, except a null sender.
        /// </summary>
        public void AvalonDock_ChangeVisibility(object sender, EventArgs e)
        {
            if (sender is null) return;

            //Alternativ zum Wechseln des ContentId
            if (sender is LayoutAnchorable)
            {
                LayoutAnchorable panel = (LayoutAnchorable)sender;

                switch (panel.ContentId)//Panelname
                {
                    case "panelErgebnisse":
                        sharedMainWindow.mainViewModel.AnsErgebnisseChecked = panel.IsVisible;
                        break;

                    case "panelMeldungen":
                        sharedMainWindow.mainViewModel.AnsMeldungenChecked = panel.IsVisible;
                        break;

                    case "panelEinwirkungen":
                        sharedMainWindow.mainViewModel.AnsEinwirkungenChecked = panel.IsVisible;
                        break;

                    case "panelEigenschaften":
                        sharedMainWindow.mainViewModel.AnsProdukteigenschaftenChecked = panel.IsVisible;
                        break;

                    case "panelProdukte":
                        sharedMainWindow.mainViewModel.AnsProduktauswahlChecked = panel.IsVisible;
                        break;

                    case "panelUntergrund":
                        sharedMainWindow.mainViewModel.AnsBefestigungspunktChecked = panel.IsVisible;
                        break;

                    case "panelZulassung":
                        sharedMainWindow.mainViewModel.AnsAssessmentChecked = panel.IsVisible;
                        break;

                    // The anchor-loads flag follows the panel only while the selected load type
                    // has Id 0; for any other type the flag is left unchanged.
                    case "panelEinwirkungenDuebel":
                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.SelectedTypEinwirkung.Id == 0)
                        {
                            sharedMainWindow.mainViewModel.AnsEinwirkungenAnkerChecked = panel.IsVisible;
                        };
                        break;

                    default:
                        break;
                }
            }

            //Alternativ zum Wechseln des ContentId
            if (sender is string)
            {
                var content = (string)sender;
                //nach dem UID suchen
                foreach (LayoutContent item in _dockingManager.Layout.Descendents().OfType<LayoutContent>())
                {
                    //wenn vorhanden einblenden
                    if (item.ContentId.Equals(content))
                    {
                        LayoutAnchorable panel = (LayoutAnchorable)item;
                        panel.IsVisible = true;
                        break;
                    }

                }
            }

            //Alternativ zum Wechseln des ContentId
            if (sender is CheckBox)
            {
                CheckBox _sender = (CheckBox)sender;//beinhaltet uid also der name der Anchorable
                //nach dem UID suchen
                foreach (LayoutContent item in _dockingManager.Layout.Descendents().OfType<LayoutContent>())
                {
                    //wenn vorhanden CHeck or uncheck...
                    if (item.ContentId.Equals(_sender.Uid))
                    {
                        LayoutAnchorable panel = (LayoutAnchorable)item;

                        if (_sender.IsChecked.GetValueOrDefault())
                        {
                            panel.IsVisible = true;
                        }
                        else
                        {
                            // Unchecking the anchor-loads panel hides it only while the load type
                            // Id is 0; otherwise the panel stays visible even though the box is
                            // cleared.
                            if (object.Equals(_sender.Uid, "panelEinwirkungenDuebel"))
                            {
                                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.SelectedTypEinwirkung.Id == 0)
                                {
                                    panel.IsVisible = false;
                                }
                            }
                            else
                            {
                                panel.IsVisible = false;
                            }
                        }
                        break;
                    }
                }
            }
            CalculateScale();
        }

        private void hideSender(ref LayoutAnchorable panel)
        {
            if (panel is null) return;
            try
            {//if still visible then hide.
                if (panel.IsVisible == true)
                {
                    panel.IsVisible = false;
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

        /// <summary>
        /// Cancelling the close keeps the anchorable in the layout and only hides it, so the
        /// ContentId lookups in AvalonDock_ChangeVisibility can find it and show it again later.
        /// </summary>
        public void AvalonDock_Closing(object sender, CancelEventArgs e)
        {
            if (sender is null) return;

            e.Cancel = true;

            if (sender is LayoutAnchorable)
            {
                LayoutAnchorable panel = (LayoutAnchorable)sender;

                if (panel.IsVisible == true)
                {
                    panel.IsVisible = false;
                }
            }
        }

        private void RibbonGallery_SelectionChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            //Wer hat das ausgelöst?
            RibbonGallery SenderGallery = e.OriginalSource as RibbonGallery;
            // OriginalSource tells which gallery raised the bubbling event; selections from any
            // other gallery are ignored.
            if (SenderGallery == null)
            {
                return;
            }

            // A recent-file entry opens its file name; a recent-folder entry passes its path to
            // the save action instead.
            if (SenderGallery.Name == "recentFilesGallery")
            {
                RecentData d = new RecentData();
                d = (RecentData)SenderGallery.SelectedItem;
                string _dateiname = d.Dateiname;

                new DateiOeffnenAction().Execute(_dateiname);
            }
            if (SenderGallery.Name == "recentFolderGallery")
            {
                RecentData d = new RecentData();
                d = (RecentData)SenderGallery.SelectedItem;
                string _Pfadname = d.Pfadname;

                new DateiSpeichernAction().Execute(_Pfadname);
            }
        }

        private void Datei_Oeffnen_Click(object sender, RoutedEventArgs e)
        {
            var meldung = System.Windows.Application.Current.FindResource("Wollen_Sie_die_Eingabe_speichern?").ToString();
            string titel = sharedMainWindow.mainViewModel.AppTitle;
            // Three-way prompt. Cancel aborts, Yes saves under the current file name and then
            // opens, and No opens without saving.
            var result = SharedLib.SharedViews.CustomMessageBox.CustomMessageBox.Show(meldung, titel, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

            if (result == MessageBoxResult.Cancel) //"Cancel"
            {
                return;
            }

            if (result == MessageBoxResult.Yes) //"Yes"
            {
                new DateiSpeichernAction().Execute(sharedMainWindow.mainViewModel.SLDateiName);
            }

            // Passing null gives the open action no file name, unlike the recent-files path, which
            // passes one.
            new DateiOeffnenAction().Execute(null);
        }

        private void Datei_Speichern_Click(object sender, RoutedEventArgs e)
        {
            var SpeichernAction = new DateiSpeichernAction();
            // Save passes the current file name (SLDateiName), while Save As below passes
            // DateiPfad.
            SpeichernAction.Execute(sharedMainWindow.mainViewModel.SLDateiName);
        }

        private void Datei_Speichern_Unter_Click(object sender, RoutedEventArgs e)
        {
            var SpeichernAction = new DateiSpeichernAction();
            SpeichernAction.Execute(sharedMainWindow.mainViewModel.DateiPfad);
        }

        /// <summary>
        /// Closes only this window, so the window's own closing and unload handling applies.
        /// </summary>
        private void Beenden_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        private void MainMenu_GotFocus(object sender, RoutedEventArgs e)
        {
            // Opens the main menu's submenu as soon as the menu gets focus, so no extra click is
            // needed.
            this.openMenuItem.IsSubmenuOpen = true;
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            // Ends the whole application through Application.Shutdown instead of closing just this
            // window.
            System.Windows.Application.Current.Shutdown();
        }

        private void OpenDialogueforBenchmarkReport(object sender, RoutedEventArgs e)
        {

            // The benchmark report opens as a modal dialog and blocks this window until it is
            // closed.
            BenchmarkReportWindow benchmarkReport = new();
            benchmarkReport.ShowDialog();
        }
    }
}
