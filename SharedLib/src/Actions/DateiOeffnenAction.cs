/*
 * Opens a project file, either chosen in a dialog or passed as a path from the recent-files list,
 * and loads it through SaveLoad. setRecentData then moves the file and its folder to the top of
 * the recent lists on the shared main view model, shortens their display names, trims the lists
 * and writes the user settings file. If a path passed in no longer exists, the user is warned and
 * its entries are removed instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using SharedLib.Backend;
using SharedLib.Backend.Save;
using SharedLib.SharedViews.CustomMessageBox;
using static SharedLib.Statics.AppStatics;

namespace SharedLib.Actions {
    public class DateiOeffnenAction : ICommand {
        #region ICommandMember
        /// <summary>
        /// Handlers are discarded, so CanExecute is never re-queried and the command stays enabled.
        /// </summary>
        public event EventHandler CanExecuteChanged {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) {
            return true;
        }

        public void Execute(object parameter) {
            // A null parameter or the "---" placeholder means no recent entry was picked, so the
            // user chooses a file in the dialog.
            if (parameter == null || (string)parameter == "---") {
                //Show systemwide File-Open-Dialog
                sharedMainWindow.mainViewModel.LadeAlteDatei = false;
                OpenFileDialog openFileDialog = new OpenFileDialog();

                string pathName = "";
                // The dialog starts in DateiPfad with a trailing backslash added. It falls back to
                // the Documents folder when DateiPfad is empty or the directory containing it does
                // not exist.
                if (sharedMainWindow.mainViewModel.DateiPfad != "") {
                    if (Directory.Exists(Path.GetDirectoryName(sharedMainWindow.mainViewModel.DateiPfad))) {
                        if (!sharedMainWindow.mainViewModel.DateiPfad.EndsWith(@"\")) {
                            pathName = sharedMainWindow.mainViewModel.DateiPfad + @"\";
                        } else {
                            pathName = sharedMainWindow.mainViewModel.DateiPfad;
                        }
                    } else {
                        pathName = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\";
                    }
                } else {
                    pathName = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\";
                }
                openFileDialog.InitialDirectory = pathName;
                // Three filter entries: both extensions together, .MKTAD only, and .MAD only.
                openFileDialog.Filter = "*.MKTAD; *.MAD|*.MKTAD;*.MAD|*.MKTAD|*.MKTAD|*.MAD|*.MAD";
                openFileDialog.RestoreDirectory = true;
                // ShowDialog returns a nullable bool that is true only when a file was confirmed,
                // so Cancel loads nothing.
                if ((bool)openFileDialog.ShowDialog()) {
                    string filename = openFileDialog.FileName;

                    //Laden
                    SaveLoad.Load_SaveFile(filename);

                    //Datenbank aktualisieren                    
                    setRecentData(filename, true);
                }
            } else if (parameter is string) {
                // A path from the recent list is loaded only if the file still exists. Otherwise
                // setRecentData runs with addDatei false, which drops its entries without adding a
                // new one.
                if (File.Exists((string)parameter)) {
                    SaveLoad.Load_SaveFile((string)parameter);

                    //Datenbank aktualisieren
                    setRecentData((string)parameter, true);
                } else {
                    if ((string)parameter != "---") {
                        string sMessage = Application.Current.FindResource("Die_Datei_wurde_verschoben_oder_geloescht!").ToString();
                        string sTitle = Application.Current.FindResource("Achtung!").ToString();

                        CustomMessageBox.Show(sMessage, 
                               sTitle, 
                               MessageBoxButton.OK, 
                               MessageBoxImage.Warning);
                        this.setRecentData((string)parameter, false);
                    }
                }
            }
        }
        #endregion
        
        /// <summary>
        /// Index 0 of both lists is read first, so each list must hold at least one entry when this
        /// is called. A leading "---" placeholder is removed before the new entries go in.
        /// </summary>
        void setRecentData(string filename, bool addDatei) {
            string pathName = "";
            // If GetDirectoryName throws on a malformed path, the folder becomes "---" so the rest
            // of the method still runs.
            try {
                pathName = Path.GetDirectoryName(filename);
            } catch {
                pathName = "---";
            }

            sharedMainWindow.mainViewModel.AppTitle = sharedMainWindow.mainViewModel.AppTitleFirma;
            if (sharedMainWindow.mainViewModel.RecentFiles[0].Dateiname.Contains("---")) {
                sharedMainWindow.mainViewModel.RecentFiles.RemoveAt(0);
            }
            if (sharedMainWindow.mainViewModel.RecentFolder[0].Pfadname.Contains("---")) {
                sharedMainWindow.mainViewModel.RecentFolder.RemoveAt(0);
            }
            // Only the first entry containing filename is removed. Together with the insert at
            // index 0, an already listed file moves to the top instead of being added again; the
            // folder loop does the same with pathName.
            for (int doppelt = 0; doppelt < sharedMainWindow.mainViewModel.RecentFiles.Count(); doppelt++) {
                if (sharedMainWindow.mainViewModel.RecentFiles[doppelt].Dateiname.Contains(filename)) {
                    sharedMainWindow.mainViewModel.RecentFiles.RemoveAt(doppelt);
                    break;
                }
            }
            for (int doppelt = 0; doppelt < sharedMainWindow.mainViewModel.RecentFolder.Count(); doppelt++) {
                if (sharedMainWindow.mainViewModel.RecentFolder[doppelt].Pfadname.Contains(pathName)) {
                    sharedMainWindow.mainViewModel.RecentFolder.RemoveAt(doppelt);
                    break;
                }
            }
            if (addDatei) {
                //Datei in Combobox hinzufuegen
                string sDateiname = filename;
                // Display names keep at most the last 45 characters, are cut at their first
                // backslash and get a "..." prefix. For example, "C:\Daten\a.MKTAD" becomes
                // "...\Daten\a.MKTAD".
                if (sDateiname.Length > 45) {
                    sDateiname = sDateiname.Substring(sDateiname.Length - 45);
                }
                int posi = sDateiname.IndexOf(@"\", 0);
                if (posi < 0) {
                    sDateiname = "..." + sDateiname;
                } else {
                    sDateiname = "..." + sDateiname.Substring(posi);
                }
                sharedMainWindow.mainViewModel.RecentFiles.Insert(0, new RecentData(filename, pathName, sDateiname));

                //Maximal 8 Eintraege
                if (sharedMainWindow.mainViewModel.RecentFiles.Count() > 8) {
                    sharedMainWindow.mainViewModel.RecentFiles.Remove(sharedMainWindow.mainViewModel.RecentFiles.Last());
                }

                sharedMainWindow.mainViewModel.AppTitle = sharedMainWindow.mainViewModel.AppTitleFirma + " - [" + filename.ToString() + "]";
                sharedMainWindow.mainViewModel.SLDateiName = filename;
                sharedMainWindow.mainViewModel.DateiPfad = Path.GetDirectoryName(filename);
                sharedMainWindow.mainViewModel.DateiName = Path.GetFileNameWithoutExtension(filename);
            }
            // The folder entry is inserted even when addDatei is false, so the folder list, capped
            // at 5, never ends up empty here.
            string sPfadname = pathName;
            if (sPfadname.Length > 45) {
                sPfadname = sPfadname.Substring(sPfadname.Length - 45);
            }
            int posp = sPfadname.IndexOf(@"\", 0);
            if (posp < 0) {
                sPfadname = "..." + sPfadname;
            } else {
                sPfadname = "..." + sPfadname.Substring(posp);
            }
            sharedMainWindow.mainViewModel.RecentFolder.Insert(0, new RecentData(filename, pathName, sPfadname));

            //Maximal 5 Eintraege
            if (sharedMainWindow.mainViewModel.RecentFolder.Count() > 5) {
                sharedMainWindow.mainViewModel.RecentFolder.Remove(sharedMainWindow.mainViewModel.RecentFolder.Last());
            }
            // Removing the only file leaves the list empty; it gets the "---" placeholder back, as
            // at the start, so index 0 above can be read again and no empty list is saved.
            if (sharedMainWindow.mainViewModel.RecentFiles.Count() == 0) {
                sharedMainWindow.mainViewModel.RecentFiles.Add(new RecentData("---", "---", "---"));
            }
            // Each change is written straight to settingsFile with user number 1.
            int Nutzer = 1;
            SaveLoad.Save_BenutzerUmgebung(settingsFile, Nutzer);
        }
    }
}
