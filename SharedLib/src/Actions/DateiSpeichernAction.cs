/*
 * Saves the current project as a .MKTAD file and keeps the recent-file and recent-folder lists of
 * the shared main view model in step. Execute chooses by its parameter: with no usable value it
 * opens a dialog in Documents, a full .MKTAD name is saved directly, and an old .MAD file is
 * renamed to a backup and resaved as .MKTAD. Any other string is used as the dialog's starting
 * folder. Dialog saves and conversions then go through setRecentData, which updates the lists,
 * title and file fields and writes the settings file.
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
    public class DateiSpeichernAction : ICommand {

        /// <summary>
        /// fullFileName is set only in the dialog branches, and pathName is overwritten on every
        /// call. setRecentData reads neither, because its local pathName hides the field.
        /// </summary>
        public string fullFileName;
        public string pathName; //Path or full filename, depending on calling process

        #region ICommandMember
        public event EventHandler CanExecuteChanged {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) {
            return true;
        }

        public void Execute(object parameter) {
            // Null, an empty string or the "---" placeholder means no target is known, so the
            // dialog opens in Documents with no file name preset.
            if (parameter == null || (string)parameter == "" || (string)parameter == "---") {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                pathName = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                fullFileName = "";
                saveFileDialog.Filter = "*.MKTAD|*.MKTAD";
                saveFileDialog.FilterIndex = 1;
                // GetDirectoryName on a folder with a trailing backslash returns that folder
                // without the backslash, so both branches give the dialog the folder itself.
                if (!pathName.EndsWith(@"\")) {
                    saveFileDialog.InitialDirectory = Path.GetDirectoryName(pathName + @"\");
                } else {
                    saveFileDialog.InitialDirectory = Path.GetDirectoryName(pathName);
                }

                if ((bool)saveFileDialog.ShowDialog()) {
                    fullFileName = saveFileDialog.FileName;

                    // The extension test ignores case, so "plan.mktad" is kept as typed, while
                    // "plan" becomes "plan.MKTAD".
                    if (!fullFileName.ToUpper().EndsWith(".MKTAD")) {
                        fullFileName = saveFileDialog.FileName + ".MKTAD";
                    } else {
                        fullFileName = saveFileDialog.FileName;
                    }

                    // setRecentData runs only if the save did not throw, so the lists and title
                    // change only after a file is written. An exception from either call shows the
                    // file-in-use warning.
                    try {
                        //Speichern
                        SaveLoad.Save_SaveValues(fullFileName);

                        //Datenbank aktualisieren                    
                        setRecentData(fullFileName, true);
                    }
                    catch (Exception) {
                        string sMessage = Application.Current.FindResource("Die_Datei_wird_gerade_benutzt_und_kann_nicht_gespeichert_werden!").ToString();
                        string sTitle = Application.Current.FindResource("Achtung!").ToString();

                        CustomMessageBox.Show(sMessage, 
                            sTitle,
                            MessageBoxButton.OK, 
                            MessageBoxImage.Warning);
                    }
                }
            } else if (parameter is string) {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                pathName = (string)parameter;
                // A full .MKTAD name is saved in place without touching the recent lists, the
                // title or the file fields.
                if (pathName.ToUpper().EndsWith(".MKTAD")) {
                    //Kompletter Dateiname wird uebergeben
                    try {
                        //Speichern
                        SaveLoad.Save_SaveValues(pathName);
                    }
                    catch (Exception) {
                        string sMessage = Application.Current.FindResource("Die_Datei_wird_gerade_benutzt_und_kann_nicht_gespeichert_werden!").ToString();
                        string sTitle = Application.Current.FindResource("Achtung!").ToString();

                        CustomMessageBox.Show(sMessage,
                            sTitle,
                            MessageBoxButton.OK,
                            MessageBoxImage.Warning);
                    }

                } else if (pathName.ToUpper().EndsWith(".MAD")) {
                    //Alte .MAD-Datei: umbenennen
                    var datei = pathName;
                    // The timestamp, accurate to the second, gives the backup a fresh name. If
                    // that name already exists, the move is skipped and the .MAD file stays where
                    // it is.
                    var timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");

                    // The extension is cut off by its length, so any case of ".MAD" is rewritten,
                    // matching the case-insensitive extension test above.
                    datei = pathName.Substring(0, pathName.Length - 4) + "_tmp" + timestamp + ".tmp";

                    if (!File.Exists(datei)) {
                        File.Move(pathName, datei);
                    }

                    // With addDatei false, the old .MAD entries are removed from both lists and
                    // nothing is added. Only the new .MKTAD name returns, after a successful save.
                    setRecentData(pathName, false);

                    // For example, "C:\Daten\Platte.MAD" is saved as "C:\Daten\Platte.MKTAD".
                    pathName = pathName.Substring(0, pathName.Length - 4) + ".MKTAD";

                    try {
                        //Speichern
                        SaveLoad.Save_SaveValues(pathName);

                        //Datenbank aktualisieren                    
                        setRecentData(pathName, true);
                    }
                    catch (Exception) {
                        string sMessage = Application.Current.FindResource("Die_Datei_wird_gerade_benutzt_und_kann_nicht_gespeichert_werden!").ToString();
                        string sTitle = Application.Current.FindResource("Achtung!").ToString();

                        CustomMessageBox.Show(sMessage,
                            sTitle,
                            MessageBoxButton.OK, 
                            MessageBoxImage.Warning);
                    }

                } else if (pathName != "---") {
                    //Nur Pfad wird uebergeben
                    if (!Directory.Exists(Path.GetDirectoryName(pathName))) {
                        pathName = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        
                        string sMessage = Application.Current.FindResource("Der_Ordner_existiert_nicht_mehr!").ToString();
                        string sTitle = Application.Current.FindResource("Achtung!").ToString();

                        CustomMessageBox.Show(sMessage, 
                            sTitle,
                            MessageBoxButton.OK, 
                            MessageBoxImage.Warning);
                        this.setRecentData((string)parameter, false);
                    }
                    if (!pathName.EndsWith(@"\")) {
                        saveFileDialog.InitialDirectory = Path.GetDirectoryName(pathName + @"\");
                    } else {
                        saveFileDialog.InitialDirectory = Path.GetDirectoryName(pathName);
                    }
                    saveFileDialog.Filter = "*.MKTAD|*.MKTAD";
                    saveFileDialog.FilterIndex = 1;
                    saveFileDialog.RestoreDirectory = true;
                    // OverwritePrompt makes the dialog ask before an existing file is replaced.
                    saveFileDialog.OverwritePrompt = true;
                    // The dialog proposes the file name from SLDateiName with ".xml" or ".MAD"
                    // stripped, so ".MKTAD" is appended below. For example, "Platte.MAD" is
                    // proposed as "Platte".
                    if (sharedMainWindow.mainViewModel.SLDateiName != null) {
                        saveFileDialog.FileName = Path.GetFileName(sharedMainWindow.mainViewModel.SLDateiName);
                    }
                    if (saveFileDialog.FileName.ToLower().EndsWith(".xml")) {
                        saveFileDialog.FileName = saveFileDialog.FileName.Replace(".xml", "");
                    }
                    if (saveFileDialog.FileName.ToUpper().EndsWith(".MAD")) {
                        saveFileDialog.FileName = saveFileDialog.FileName.Substring(0, saveFileDialog.FileName.Length - 4);
                    }

                    if ((bool)saveFileDialog.ShowDialog()) {
                        fullFileName = saveFileDialog.FileName;

                        if (!fullFileName.ToUpper().EndsWith(".MKTAD")) {
                            fullFileName = saveFileDialog.FileName + ".MKTAD";
                        } else {
                            fullFileName = saveFileDialog.FileName;
                        }

                        try {
                            //Speichern
                            SaveLoad.Save_SaveValues(fullFileName);

                            //Datenbank aktualisieren                    
                            setRecentData(fullFileName, true);
                        }
                        catch (Exception) {
                            string sMessage = Application.Current.FindResource("Die_Datei_wird_gerade_benutzt_und_kann_nicht_gespeichert_werden!").ToString();
                            string sTitle = Application.Current.FindResource("Achtung!").ToString();

                            CustomMessageBox.Show(sMessage,
                                   sTitle,
                                   MessageBoxButton.OK,
                                   MessageBoxImage.Warning);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Index 0 of both lists is read first, so each must hold at least one entry when this is
        /// called. The folder entry is added only together with the file entry, and the folder list
        /// here is capped at 8.
        /// </summary>
        void setRecentData(string filename, bool addDatei) {
            string pathName = Path.GetDirectoryName(filename);
            sharedMainWindow.mainViewModel.AppTitle = sharedMainWindow.mainViewModel.AppTitleFirma;
            if (sharedMainWindow.mainViewModel.RecentFiles[0].Dateiname.Contains("---")) {
                sharedMainWindow.mainViewModel.RecentFiles.RemoveAt(0);
            }
            if (sharedMainWindow.mainViewModel.RecentFolder[0].Pfadname.Contains("---")) {
                sharedMainWindow.mainViewModel.RecentFolder.RemoveAt(0);
            }
            // Only the first entry containing filename is removed. With the insert at index 0, an
            // already listed file moves to the top instead of appearing twice; the folder loop
            // works the same way.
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
                if (sDateiname.Length > 45) {
                    sDateiname = sDateiname.Substring(sDateiname.Length - 45);
                }
                // If there is no backslash in the last 45 characters, the index becomes 0 and the
                // whole shortened name follows the "..." prefix. For example, "C:\Daten\a.MKTAD"
                // gives "...\Daten\a.MKTAD".
                int posi = sDateiname.IndexOf(@"\", 0);
                if (posi < 0) {
                    posi = 0;
                }
                sDateiname = "..." + sDateiname.Substring(posi);
                sharedMainWindow.mainViewModel.RecentFiles.Insert(0, new RecentData(filename, pathName, sDateiname));

                //Maximal 8 Eintraege
                if (sharedMainWindow.mainViewModel.RecentFiles.Count() > 8) {
                    sharedMainWindow.mainViewModel.RecentFiles.Remove(sharedMainWindow.mainViewModel.RecentFiles.Last());
                }

                //Ordner in Combobox hinzufuegen
                string sPfadname = pathName;
                if (sPfadname.Length > 45) {
                    sPfadname = sPfadname.Substring(sPfadname.Length - 45);
                }
                int posp = sPfadname.IndexOf(@"\", 0);
                if (posp < 0) {
                    posp = 0;
                }
                sPfadname = "..." + sPfadname.Substring(posp);
                sharedMainWindow.mainViewModel.RecentFolder.Insert(0, new RecentData(filename, pathName, sPfadname));

                //Maximal 8 Eintraege
                if (sharedMainWindow.mainViewModel.RecentFolder.Count() > 8) {
                    sharedMainWindow.mainViewModel.RecentFolder.Remove(sharedMainWindow.mainViewModel.RecentFolder.Last());
                }

                // AppTitle was reset to AppTitleFirma at the start. So after a removal-only call
                // the title names no file, and after an add it shows the full path in brackets.
                sharedMainWindow.mainViewModel.AppTitle = sharedMainWindow.mainViewModel.AppTitleFirma + " - [" + filename.ToString() + "]";
                sharedMainWindow.mainViewModel.SLDateiName = filename;
                sharedMainWindow.mainViewModel.DateiPfad = Path.GetDirectoryName(filename);
                sharedMainWindow.mainViewModel.DateiName = Path.GetFileNameWithoutExtension(filename);
            }
            // Removing the only entry leaves a list empty; it gets the "---" placeholder back, as
            // at the start, so index 0 above can be read again and no empty list is saved.
            if (sharedMainWindow.mainViewModel.RecentFiles.Count() == 0) {
                sharedMainWindow.mainViewModel.RecentFiles.Add(new RecentData("---", "---", "---"));
            }
            // The folder list can also become empty here, because a removal-only call adds no
            // folder entry.
            if (sharedMainWindow.mainViewModel.RecentFolder.Count() == 0) {
                sharedMainWindow.mainViewModel.RecentFolder.Add(new RecentData("---", "---", "---"));
            }
            // Each list change is saved at once to settingsFile with user number 1.
            int Nutzer = 1;
            SaveLoad.Save_BenutzerUmgebung(settingsFile, Nutzer);
        }
    }
}
