/*
 * Opens the window named by the command's string parameter: the anchor group editor, the print
 * editor (shown or hidden), proxy settings, the info box or the translation tool. Both print
 * variants first rebuild the shared list of printable load cases from the input view model. They
 * also reset and set the flags LFfehlerfrei, LFAktiv, AuswahlDruckLastfaelle and LFAuswahl on the
 * main view model before the print editor is created. Any other string does nothing.
 */
using SharedLib.Backend;
using SharedLib.SharedViews;
using SharedLib.SharedViews.CustomMessageBox;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SharedLib.Actions {
    /// <summary>
    /// Opens the dialog named by the string parameter; a non-string parameter throws on the cast.
    /// </summary>
    public class EditorShowAction : ICommand {
        #region ICommandMember
        /// <summary>
        /// The accessors are empty, so no handler is stored and the command is never re-queried;
        /// CanExecute always reports true.
        /// </summary>
        public event System.EventHandler CanExecuteChanged {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) {
            return true;
        }

        public void Execute(object parameter) {

            // Nothing opens while ZeichenPause is set.
            if (sharedMainWindow.mainViewModel.ZeichenPause) {
                return;
            }

            // Matching uses case-sensitive Equals on the cast parameter, so a null parameter also
            // fails here.
            if (((string)parameter).Equals("Ankergruppe")) {
                // The editor is owned by the main window and shown modally, so this call returns
                // only after it closes.
                DuebelEditor dbe = new DuebelEditor() {
                    Owner = (Window)sharedMainWindow.mainWindow
                };
                dbe.ShowDialog();
                return;
            } else if (((string)parameter).Equals("Druckeditor")) {

                // The list of printable load cases is rebuilt each time from the load cases
                // without error.
                sharedMainWindow.mainViewModel.PrintableEinwirkungenListe.Clear();

                // Both flags start true on every run because the loop below can only set them to
                // false; a false value from an earlier run must not carry over.
                sharedMainWindow.mainViewModel.LFfehlerfrei = true;
                sharedMainWindow.mainViewModel.LFAktiv = true;

                for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++) {
                    // A StatusLF of 20 or more marks a load case as faulty; such cases are left
                    // out of printing.
                    if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].StatusLF >= Convert.ToSingle(20)) {
                        sharedMainWindow.mainViewModel.LFfehlerfrei = false;
                        //Wenn es diesen Lastfall mit Fehler gibt ist die Ausdruckoption nicht aktiv
                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id == sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Id) {
                            sharedMainWindow.mainViewModel.LFAktiv = false;
                        }

                    } else {
                        sharedMainWindow.mainViewModel.PrintableEinwirkungenListe.Add(sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i]);
                        // Each added case starts selected, so by default all error-free cases
                        // print. Example: StatusLF values 5, 25 and 10 keep the cases with 5 and
                        // 10, both selected; LFfehlerfrei becomes false and mode 3 is chosen.
                        sharedMainWindow.mainViewModel.PrintableEinwirkungenListe.Last().IsSelected = true;
                    }
                }

                // Selection mode 1 prints all error-free load cases; mode 3 lets the user choose
                // when some are faulty.
                if (sharedMainWindow.mainViewModel.LFfehlerfrei) {
                    sharedMainWindow.mainViewModel.AuswahlDruckLastfaelle = 1; //alle fehlerfreien
                    sharedMainWindow.mainViewModel.LFAuswahl = false;
                } else {
                    sharedMainWindow.mainViewModel.AuswahlDruckLastfaelle = 3; //Auswahl
                    sharedMainWindow.mainViewModel.LFAuswahl = true;
                }
                bool ShowDrucker = true;
                // The list is empty when every load case is faulty or there are none at all. With
                // no load cases, LFfehlerfrei stays true and mode 1 is still set, but this error
                // is shown and no editor opens.
                if (sharedMainWindow.mainViewModel.PrintableEinwirkungenListe.Count() == 0) {
                    string sMessage = Application.Current.FindResource("Es_gibt_keinen_fehlerfreien_Lastfall!").ToString();
                    string sTitle = Application.Current.FindResource("Achtung!").ToString();

                    CustomMessageBox.Show(sMessage,
                           sTitle,
                           MessageBoxButton.OK,
                           MessageBoxImage.Error);
                    ShowDrucker = false;
                } else if (!sharedMainWindow.mainViewModel.LFfehlerfrei) {
                    // Because this is an else-if, the warning appears only when at least one case
                    // can still be printed.
                    string sMessage = Application.Current.FindResource("Mindestens_ein_Lastfall_enthaelt_einen_Fehler!").ToString();
                    string sTitle = Application.Current.FindResource("Achtung!").ToString();

                    // With some faulty load cases the user can still print the rest or cancel.
                    if (CustomMessageBox.Show(sMessage,
                           sTitle,
                           MessageBoxButton.OKCancel,
                           MessageBoxImage.Warning) == MessageBoxResult.Cancel)
                        ShowDrucker = false;
                }

                if (ShowDrucker) {
                    DruckEditor drucker = new DruckEditor() {
                        Owner = (Window)sharedMainWindow.mainWindow
                    };
                    // ShowDialog blocks until the print editor window is closed.
                    drucker.ShowDialog();
                }


                return;

            } else if (((string) parameter).Equals("Druckeditor_silent")) {

                // Repeats the preparation of the visible variant step by step, so a change to one
                // branch needs the same change in the other.
                sharedMainWindow.mainViewModel.PrintableEinwirkungenListe.Clear();

                sharedMainWindow.mainViewModel.LFfehlerfrei = true;
                sharedMainWindow.mainViewModel.LFAktiv = true;

                for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++) {
                    if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].StatusLF >= Convert.ToSingle(20)) {
                        sharedMainWindow.mainViewModel.LFfehlerfrei = false;
                        //Wenn es diesen Lastfall mit Fehler gibt ist die Ausdruckoption nicht aktiv
                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id == sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Id) {
                            sharedMainWindow.mainViewModel.LFAktiv = false;
                        }
                    } else {
                        sharedMainWindow.mainViewModel.PrintableEinwirkungenListe.Add(sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i]);
                        sharedMainWindow.mainViewModel.PrintableEinwirkungenListe.Last().IsSelected = true;
                    }
                }

                if (sharedMainWindow.mainViewModel.LFfehlerfrei) {
                    sharedMainWindow.mainViewModel.AuswahlDruckLastfaelle = 1;
                    sharedMainWindow.mainViewModel.LFAuswahl = false;
                } else {
                    sharedMainWindow.mainViewModel.AuswahlDruckLastfaelle = 3;
                    sharedMainWindow.mainViewModel.LFAuswahl = true;
                }

                bool ShowDrucker = true;
                // Unlike the visible variant, no warning is given about faulty load cases; only an
                // empty list stops printing.
                if (sharedMainWindow.mainViewModel.PrintableEinwirkungenListe.Count() == 0) {
                    string sMessage = Application.Current.FindResource("Es_gibt_keinen_fehlerfreien_Lastfall!").ToString();
                    string sTitle = Application.Current.FindResource("Achtung!").ToString();

                    CustomMessageBox.Show(sMessage,
                           sTitle,
                           MessageBoxButton.OK,
                           MessageBoxImage.Error);
                    ShowDrucker = false;
                }

                if (ShowDrucker) {
                    // The print editor runs hidden and without an owner window.
                    DruckEditor viewmodel = new DruckEditor();
                    // Visibility is set before ShowDialog, and ShowDialog still blocks this call
                    // until the window closes.
                    viewmodel.Visibility = Visibility.Hidden;
                    viewmodel.ShowDialog();
                }
                return;
            } else if (((string)parameter).Equals("ProxySettings")) {
                // This branch and the next two have no explicit return; they simply reach the end
                // of Execute after their dialog.
                ProxySettings Proxy = new ProxySettings {
                    Owner = (Window)sharedMainWindow.mainWindow
                };
                Proxy.ShowDialog();
            } else if (((string)parameter).Equals("Infobox")) {
                InfoBox infobox = new InfoBox() {
                    Owner = (Window)sharedMainWindow.mainWindow,
                };
                infobox.ShowDialog();
            } else if (((string)parameter).Equals("Uebersetzung")) {
                TranslateTool translate = new TranslateTool() {
                    Owner = (Window)sharedMainWindow.mainWindow,
                };
                // The translation tool opens non-modally, unlike the other dialogs.
                translate.Show();
            } else {
                // Unknown names, including differently cased ones, fall through here without
                // opening anything.
                return;
            }

        }
        #endregion
    }
}
