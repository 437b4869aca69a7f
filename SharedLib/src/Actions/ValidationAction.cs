/*
 * Exports the current anchor design to an Excel workbook for validation, then saves the design
 * state beside it. Execute is the ICommand entry point and takes a file name as its parameter. It
 * resolves or creates the target folder from the main view model, then drives Excel through COM
 * interop to fill an Input sheet with the user's settings and an Output sheet with the computed
 * results. Input rows run on continuously, while each Output block starts at a fixed row, so the
 * layout stays the same whatever is shown. Most inputs come through the InputViewModel held in a
 * static field set by the constructor; the rest are read straight from
 * sharedMainWindow.mainViewModel. A private helper updates the recent-files and recent-folders
 * lists and persists the user settings.
 */
using Microsoft.Office.Interop.Excel;
using SharedLib.Backend;
using SharedLib.Backend.Save;
using SharedLib.SharedViews.CustomMessageBox;
using SharedLib.ViewModels;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;




namespace SharedLib.Actions
{
    /// <summary>
    /// ICommand whose CanExecute always returns true; all work runs synchronously in Execute on the
    /// calling thread, so the caller waits while Excel builds and saves the workbook.
    /// </summary>
    public class ValidationAction : ICommand
    {
      
        /// <summary>
        /// No handlers are stored and the event is never raised; with a constant CanExecute, bound
        /// controls have nothing to re-query.
        /// </summary>
        public event EventHandler? CanExecuteChanged
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Returns true for every parameter; a missing or empty file name is rejected inside
        /// Execute instead.
        /// </summary>
        public bool CanExecute(object? parameter)
        {
            return true;
        }

        public string fullFileName;
        public string pathName;

        /// <summary>
        /// Static, so all instances share the view models stored by the most recent constructor
        /// call that found a main view model; a constructor that returns early leaves the earlier
        /// values in place, or null if none were ever stored.
        /// </summary>
        private static MainViewModel mvm;
        private static InputViewModel ivm;

        /// <summary>
        /// Copies the main view model and its InputViewModel into the static fields. Execute reads
        /// most input values through ivm, so an instance must be constructed after the main view
        /// model exists for those reads to succeed.
        /// </summary>
        public ValidationAction()
        {
            if (sharedMainWindow.mainViewModel == null) // wenn Settings mal auf SELRANEX AD gestellt wurden, im Designer aber SELRANEX CAD aufgemacht wird, dann ist das mainViewModel nicht angelegt und das aktuelle Model ist ein CAD-Model
                return;
            mvm = sharedMainWindow.mainViewModel;
            // ivm is taken once here and Execute reads it as stored, so it is the InputViewModel
            // that was present at construction time.
            ivm = mvm.InputViewModel;
        }


        /// <summary>
        /// Expects the target file name as a string. The steps run in order: check the parameter,
        /// resolve the folder from ValidationDateiPfad (creating it if needed), normalise the name
        /// to .xlsx, build and save the workbook, quit Excel, and save the design state as a .MKTAD
        /// file with the same base name in the same folder. Exceptions after the folder check are
        /// caught and shown in a message box.
        /// </summary>
        public void Execute(object? parameter)
        {
            // A null or empty parameter returns silently without a message. The parameter must be
            // a string; any other type makes this cast throw an InvalidCastException, outside the
            // try block below.
            if (parameter == null || (string)parameter == "")
                return;

            Microsoft.Office.Interop.Excel.Application excel;
            Microsoft.Office.Interop.Excel.Workbook excelworkBook;
            Microsoft.Office.Interop.Excel.Worksheet excelSheetInput;
            Microsoft.Office.Interop.Excel.Worksheet excelSheetOutput;
            // path ends with a backslash once resolved and Dateiname ends with .xlsx, so the save
            // only concatenates them.
            string path = "";
            string Dateiname = "";

            // Dateipfad prüfen
            if (sharedMainWindow.mainViewModel.ValidationDateiPfad != "")
            {
                // Both branches leave path ending in a backslash so the file name can be appended
                // directly; for example, a setting of Val becomes Val\ and Val\ stays as it is. A
                // null setting passes the outer check, Directory.Exists returns false for it, and
                // the CreateDirectory call below then throws, which leads to the error message.
                if (Directory.Exists(sharedMainWindow.mainViewModel.ValidationDateiPfad))
                {
                    if (!sharedMainWindow.mainViewModel.ValidationDateiPfad.EndsWith("\\"))
                        path = sharedMainWindow.mainViewModel.ValidationDateiPfad + "\\";
                    else
                        path = sharedMainWindow.mainViewModel.ValidationDateiPfad;
                }
                else
                {
                    try
                    {
                        // CreateDirectory also creates any missing parent folders. If it fails,
                        // for example on invalid characters, missing access or null, the user sees
                        // an error and nothing is written.
                        Directory.CreateDirectory(sharedMainWindow.mainViewModel.ValidationDateiPfad);
                        path = sharedMainWindow.mainViewModel.ValidationDateiPfad;
                        if (!path.EndsWith("\\"))
                            path = path + "\\";
                    }
                    catch (Exception ex)
                    {
                        string caption = "Fehler";
                        string message;
                        message = "Der Dateipfad existiert nicht und konnte auch nicht angelegt werden.";
                        CustomMessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
            }
            else
            {
                // An empty folder setting stops the export before Excel is started;
                // ValidationDateiPfad must be set first.
                string caption = "Fehler";
                string message;
                message = "Dateipfad angeben";
                CustomMessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Always true here, because the guard at the start of Execute already returned on an
            // empty parameter.
            if ((string)parameter != "")
            {
                Dateiname = (string)parameter;
                // Appends the extension unless it is already there, compared case-sensitively:
                // Test becomes Test.xlsx and Test.xlsx stays unchanged, but Test.XLSX becomes
                // Test.XLSX.xlsx.
                if (!Dateiname.EndsWith(".xlsx"))
                    Dateiname = Dateiname + ".xlsx";
            }

            // Everything from starting Excel to saving the .MKTAD file runs in one try block. A
            // failure at any point ends the export with the exception text shown to the user, and
            // the steps after it, such as SaveAs or the .MKTAD save, do not run.
            try
            {
                // Versuch der Excelerstellung
                excel = new Microsoft.Office.Interop.Excel.Application
                {
                };

                // Creates a new workbook; its active sheet becomes the Input sheet, and an Output
                // sheet is added after it later.
                excelworkBook = excel.Workbooks.Add("");

                // Arbeitsmappe mit Input und Output erstellen
                excelSheetInput = (Worksheet)excelworkBook.ActiveSheet;
                // The Input sheet uses three columns per row: a label in column 1, the raw value
                // or ID in column 2, and a readable name in column 3 where one exists. Column 1 is
                // widened to 30 so the labels fit.
                excelSheetInput.Name = "Input";
                excelSheetInput.Columns[1].ColumnWidth = 30;
                // zeile is the 1-based row cursor and is incremented after each written row. Every
                // row up to the per-dowel block is written unconditionally, so each label sits on
                // the same row in every export.
                int zeile = 1;

                excelSheetInput.Cells[zeile, 1] = "selectedBemessungsverfahrenID";
                // The Selected* objects are dereferenced without null checks, so each must be set
                // before exporting; a null one raises an exception that the catch block reports.
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedBemessungsverfahren.Id;
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedBemessungsverfahren.Name;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "ankerID";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedAnchorType.AnkerID;
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedAnchorType.Name;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "ankermaterialID";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedAnchorMaterial.AnkermaterialID;
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedAnchorMaterial.Name;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "stahlfestigkeitID";
                // The steel strength is optional. Without one, the row is still written with -1 as
                // the ID and a fixed text, so the following rows do not shift.
                if (ivm.SelectedAnchorStrength == null)
                {
                    excelSheetInput.Cells[zeile, 2] = -1;
                    excelSheetInput.Cells[zeile, 3] = "ohne Stahlfestigkeit";
                    zeile++;
                }
                else
                {
                    excelSheetInput.Cells[zeile, 2] = ivm.SelectedAnchorStrength.StahlfestigkeitID;
                    excelSheetInput.Cells[zeile, 3] = ivm.SelectedAnchorStrength.Name;
                    zeile++;
                }

                excelSheetInput.Cells[zeile, 1] = "av_MGewinde";
                // The thread value comes from the main view model's SelectedAnchor, while its
                // readable name comes from the dimension selected in the input view model.
                excelSheetInput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.SelectedAnchor.Av_MGewinde;
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedAnchorDimension.Name;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "Type_ChemicalAnchor";
                excelSheetInput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "hefText";
                excelSheetInput.Cells[zeile, 2] = ivm.HefText;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "selectedBetonzustand";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedBetonZustand.Id;
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedBetonZustand.Name;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "selectedBetonfestigkeit";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedBetonfestigkeit.Id;
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedBetonfestigkeit.Name;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "fckTextUser";
                excelSheetInput.Cells[zeile, 2] = ivm.FckTextboxText;
                zeile++;

                // Four edge distances follow in the order cx-, cx+, cy+, cy-, then the number of
                // edges and the four edge check boxes.
                excelSheetInput.Cells[zeile, 1] = "RandCxMinusText";
                excelSheetInput.Cells[zeile, 2] = ivm.RandCxMinusText;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "RandCxPlusText";
                excelSheetInput.Cells[zeile, 2] = ivm.RandCxPlusText;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "RandCyPlusText";
                excelSheetInput.Cells[zeile, 2] = ivm.RandCyPlusText;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "RandCyMinusText";
                excelSheetInput.Cells[zeile, 2] = ivm.RandCyMinusText;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "anzahlRaender";
                excelSheetInput.Cells[zeile, 2] = ivm.AnzahlRaender;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "RandLinksChecked";
                excelSheetInput.Cells[zeile, 2] = ivm.RandLinksChecked;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "RandRechtsChecked";
                excelSheetInput.Cells[zeile, 2] = ivm.RandRechtsChecked;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "RandObenChecked";
                excelSheetInput.Cells[zeile, 2] = ivm.RandObenChecked;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "RandUntenChecked";
                excelSheetInput.Cells[zeile, 2] = ivm.RandUntenChecked;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "DickehText";
                excelSheetInput.Cells[zeile, 2] = ivm.DickehText;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "LangzeitText";
                excelSheetInput.Cells[zeile, 2] = ivm.LangzeitText;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "KurzzeitText";
                excelSheetInput.Cells[zeile, 2] = ivm.KurzzeitText;
                zeile++;


                // For anchor types HDA, BA_MB and BA_DS, the stored temperature range index is
                // written plus one; for all others it is written unchanged. An index of 0
                // therefore appears as 1 for those three types and as 0 otherwise. Both branches
                // write the same label and advance one row.
                if ((sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == (int)Models.EnumAnkerPlatte.HDA || sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == (int)Models.EnumAnkerPlatte.BA_MB || sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID == (int)Models.EnumAnkerPlatte.BA_DS) == true)
                {
                    excelSheetInput.Cells[zeile, 1] = "SelectedTempBereich";
                    excelSheetInput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.SelectedTempBereich + 1;
                    zeile++;
                }
                else
                {
                    excelSheetInput.Cells[zeile, 1] = "SelectedTempBereich";
                    excelSheetInput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.SelectedTempBereich;
                    zeile++;
                }

                // Column 3 is filled before columns 1 and 2 of the same row, which is harmless
                // because all three share zeile. A Bohrertyp other than 0, 1 or 2 leaves column 3
                // empty, but the raw value is still written.
                switch (sharedMainWindow.mainViewModel.Bohrertyp)
                {
                    case 0:
                        excelSheetInput.Cells[zeile, 3] = "Hammerbohren";
                        break;
                    case 1:
                        excelSheetInput.Cells[zeile, 3] = "Diamantbohren";
                        break;
                    case 2:
                        excelSheetInput.Cells[zeile, 3] = "Saugbohren";
                        break;
                }
                excelSheetInput.Cells[zeile, 1] = "bohrertyp";
                excelSheetInput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.Bohrertyp;
                zeile++;
                // The cleaning method follows the same pattern: only 0 and 1 have texts, and any
                // other value leaves column 3 blank while column 2 keeps the raw number.
                switch (sharedMainWindow.mainViewModel.SelectedAnchor.Av_ReingungsMethode)
                {
                    case 0:
                        excelSheetInput.Cells[zeile, 3] = "Reinigung mit Druckluft oder manuell";
                        break;
                    case 1:
                        excelSheetInput.Cells[zeile, 3] = "Reinigung nur mit Druckluft";
                        break;
                }
                excelSheetInput.Cells[zeile, 1] = "Reingung";
                excelSheetInput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.SelectedAnchor.Av_ReingungsMethode;
                zeile++;




                excelSheetInput.Cells[zeile, 1] = "selectedBohrlochartID";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedBohrlochart.Id;
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedBohrlochart.Name;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "selectedMontageartID";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedMontageart.Id;
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedMontageart.Name;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "SelectedSpaltbewehrungID";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedSpaltbewehrung.Id;
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedSpaltbewehrung.Name;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "SelectedRandbewehrungID";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedRandbewehrung.Id;
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedRandbewehrung.Name;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "SelectedFlaechenbewehrungID";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedFlaechenbewehrung.Id;
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedFlaechenbewehrung.Name;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "BetondeckungText";
                excelSheetInput.Cells[zeile, 2] = ivm.BetondeckungText;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "SelectedAnkerPlatteID";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedAnkerPlatte.Id;
                
                // The plate label is chosen by comparing against the Models.Anker.EnumPlatte
                // values. An ID outside the listed cases leaves column 3 empty while the ID itself
                // is still in column 2.
                switch (ivm.SelectedAnkerPlatte.Id)
                {
                    case (int)Models.Anker.EnumPlatte.EnumOhnePlatte: //  ohne Platte:                    
                        excelSheetInput.Cells[zeile, 3] = "ohne PLatte";
                        break;
                    case (int)Models.Anker.EnumPlatte.EnumRechteckig: // Rechteckig:
                        excelSheetInput.Cells[zeile, 3] = "Rechteck";
                        break;
                    case (int)Models.Anker.EnumPlatte.EnumRund: // Rund:
                        excelSheetInput.Cells[zeile, 3] = "Rund";
                        break;
                    case (int)Models.Anker.EnumPlatte.EnumDreieckigSpitzeUnten: // Dreieckig Spitze unten:
                        excelSheetInput.Cells[zeile, 3] = "Dreieckig; Spitze unten";
                        break;
                    case (int)Models.Anker.EnumPlatte.EnumDreieckigSpizteLinks: // Dreieckig Spitze links:
                        excelSheetInput.Cells[zeile, 3] = "Dreieckig; Spitze links";
                        break;
                    case (int)Models.Anker.EnumPlatte.EnumDreieckigSpitzeOben: // Dreieckig Spitze oben:
                        excelSheetInput.Cells[zeile, 3] = "Dreieckig; Spitze oben";
                        break;
                    case (int)Models.Anker.EnumPlatte.EnumDreieckigSpitzeRechts: // Dreieckig Spitze rechts:
                        excelSheetInput.Cells[zeile, 3] = "Dreieckig; Spitze rechts";
                        break;
                    case (int)Models.Anker.EnumPlatte.EnumRaute: // Raute:
                        excelSheetInput.Cells[zeile, 3] = "Raute";
                        break;
                    case (int)Models.Anker.EnumPlatte.EnumRingplatte: // Ringplatte:
                        excelSheetInput.Cells[zeile, 3] = "Ringplatte";
                        break;
                }
                // Advances past the plate row only after the switch, so every case writes to the
                // same row.
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "selectedAnkergruppeId";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedAnkerGruppe.ID;
                // For the anchor group, column 3 holds the group's Picture value rather than a
                // name.
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedAnkerGruppe.Picture;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "Ankeranzahl";
                // The anchor count is computed with LINQ Count() over the hole positions of the
                // selected group, not read from a stored field.
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedAnkerGruppe.PosLoecher.Count();
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "DimxText";
                excelSheetInput.Cells[zeile, 2] = ivm.DimxText;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "DimyText";
                excelSheetInput.Cells[zeile, 2] = ivm.DimyText;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "DimtText";
                excelSheetInput.Cells[zeile, 2] = ivm.DimtText;


                // This increment finishes the DimtText row; the x-spacing row is written on the
                // next row.
                zeile++;
                // Joins the x spacings with "; " between elements and nothing before the first.
                // Spacings 100 and 150 give "100; 150", a single spacing gives just its text, and
                // an empty list leaves an empty string in the cell.
                string Achsabstaende_sx = "";
                for (int i = 0; i < ivm.Achsabstaende_sx.Count(); i++)
                {
                    if (i > 0)
                    {
                        Achsabstaende_sx = Achsabstaende_sx + "; " + ivm.Achsabstaende_sx[i].ToString();
                    }
                    else
                    {
                        Achsabstaende_sx = Achsabstaende_sx + ivm.Achsabstaende_sx[i].ToString();
                    }
                }
                excelSheetInput.Cells[zeile, 1] = "Achsabstaende_sx";
                excelSheetInput.Cells[zeile, 2] = Achsabstaende_sx;
                // Column 3 states the reading order: x spacings start from the left, and the y
                // spacings below start from the top.
                excelSheetInput.Cells[zeile, 3] = "links beginnend";

                zeile++;
                // Built the same way as the x spacings, with "; " only between elements.
                string Achsabstaende_sy = "";
                for (int i = 0; i < ivm.Achsabstaende_sy.Count(); i++)
                {
                    if (i > 0)
                    {
                        Achsabstaende_sy = Achsabstaende_sy + "; " + ivm.Achsabstaende_sy[i].ToString();
                    }
                    else
                    {
                        Achsabstaende_sy = Achsabstaende_sy + ivm.Achsabstaende_sy[i].ToString();
                    }
                }
                excelSheetInput.Cells[zeile, 1] = "Achsabstaende_sy";
                excelSheetInput.Cells[zeile, 2] = Achsabstaende_sy;
                excelSheetInput.Cells[zeile, 3] = "oben beginnend";
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "AnzAnker im Kreis";
                excelSheetInput.Cells[zeile, 2] = ivm.AnzAnker;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "Durchmesser des Ankerkreises";
                excelSheetInput.Cells[zeile, 2] = ivm.DurchmesserText;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "Verdrehwinkel";
                excelSheetInput.Cells[zeile, 2] = ivm.WinkelUser;
                // Column 3 records the angle convention: measured from the negative x axis,
                // clockwise.
                excelSheetInput.Cells[zeile, 3] = "zur negativen x-Achse im Uhrzeigersinn";
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "SelectedAnkeranordnung";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedAnkeranordnung;
                // Arrangement modes 0, 1 and 2 get texts; any other value leaves column 3 blank
                // while column 2 holds the raw number.
                switch (ivm.SelectedAnkeranordnung)
                {
                    case 0:
                        excelSheetInput.Cells[zeile, 3] = "Ankerposition zentriert";
                        break;
                    case 1:
                        excelSheetInput.Cells[zeile, 3] = "Ankerschwerpunkt zentriert";
                        break;
                    case 2:
                        excelSheetInput.Cells[zeile, 3] = "benutzerdefiniert";
                        break;
                }
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "Rand_lxNegText";
                excelSheetInput.Cells[zeile, 2] = ivm.Rand_lxNegText;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "Rand_lxPosText";
                excelSheetInput.Cells[zeile, 2] = ivm.Rand_lxPosText;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "Rand_lyPosText";
                excelSheetInput.Cells[zeile, 2] = ivm.Rand_lyPosText;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "Rand_lyNegText";
                excelSheetInput.Cells[zeile, 2] = ivm.Rand_lyNegText;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "DfUserChecked";
                excelSheetInput.Cells[zeile, 2] = ivm.DfUserChecked;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "DflUserChecked";
                excelSheetInput.Cells[zeile, 2] = ivm.DflUserChecked;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "DurchmesserRundloch";
                excelSheetInput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.DurchmesserRundloch;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "LaengeLangloch";
                excelSheetInput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.LaengeLangloch;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "GapRecChecked";
                excelSheetInput.Cells[zeile, 2] = ivm.GapRecChecked;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "GapFilledChecked";
                excelSheetInput.Cells[zeile, 2] = ivm.GapFilledChecked;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "GapNotFilledChecked";
                excelSheetInput.Cells[zeile, 2] = ivm.GapNotFilledChecked;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "GapFilled";
                excelSheetInput.Cells[zeile, 2] = ivm.GapFilled;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "GapLLfilled";
                excelSheetInput.Cells[zeile, 2] = ivm.GapLLfilled;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "Typ Anbauteil";
                // Only the name of the attachment type is written, in column 2; no ID is exported
                // for it.
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedTypAnbauteil.Name.ToString();
                zeile++;



                excelSheetInput.Cells[zeile, 1] = "SelectedSeismLeistungskatID";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedSeismLeistungskat.Id;
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedSeismLeistungskat.Name;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "SelectedSeismVerschiebungID";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedSeismVerschiebung.Id;
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedSeismVerschiebung.Name;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "DeltaNText";
                excelSheetInput.Cells[zeile, 2] = ivm.DeltaNText;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "DeltaVText";
                excelSheetInput.Cells[zeile, 2] = ivm.DeltaVText;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "SelectedFwsID";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedFws.Id;
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedFws.Name;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "SelectedBrandEinseitigID";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedBrandEinseitig.Id;
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedBrandEinseitig.Name;
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "ExzentricXText";
                excelSheetInput.Cells[zeile, 2] = ivm.ExzentricXText;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "ExzentricYText";
                excelSheetInput.Cells[zeile, 2] = ivm.ExzentricYText;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "Years100ButtonChecked";
                excelSheetInput.Cells[zeile, 2] = ivm.Years100ButtonChecked;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "AbstandsmontageSelectedItemID";
                excelSheetInput.Cells[zeile, 2] = ivm.AbstandsmontageSelectedItem.ID;
                // Both translated name parts use ?., so a null part becomes empty in the
                // concatenation; with both parts null, the cell holds a single space.
                excelSheetInput.Cells[zeile, 3] = ivm.AbstandsmontageSelectedItem.Name1uebersetzt?.ToString() + " " + ivm.AbstandsmontageSelectedItem.Name2uebersetzt?.ToString();
                zeile++;

                excelSheetInput.Cells[zeile, 1] = "Bedingung6223Checked";
                excelSheetInput.Cells[zeile, 2] = ivm.Bedingung6223Checked;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "MoertelFestigkeitText";
                excelSheetInput.Cells[zeile, 2] = ivm.MoertelFestigkeitText;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "AbstandEText";
                excelSheetInput.Cells[zeile, 2] = ivm.AbstandEText;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "AlphaText";
                excelSheetInput.Cells[zeile, 2] = ivm.AlphaText;
                zeile++;

                // The design actions of the selected load case follow: three forces, three moments
                // and AlphaSus, then the action type and the force-determination method as ID/name
                // pairs.
                excelSheetInput.Cells[zeile, 1] = "Nzd";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Nzd;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "Vxd";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Vxd;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "Vyd";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Vyd;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "Mzd";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Mzd;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "Mxd";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Mxd;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "Myd";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Myd;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "AlphaSus";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.AlphaSus;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "Art der Einwirkung";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.SelectedEinwirkung.Id;
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedEinwirkungen.SelectedEinwirkung.Name;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "Ermittlung der Ankerkräfte";
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.SelectedTypEinwirkung.Id;
                excelSheetInput.Cells[zeile, 3] = ivm.SelectedEinwirkungen.SelectedTypEinwirkung.Name;
                zeile++;
                excelSheetInput.Cells[zeile, 1] = "DistanzZugDruckpunkt";
                // The distance is read from the load case's Ergebnis object rather than from the
                // input fields.
                excelSheetInput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.DistanzZugDruckpunkt;
                zeile++;

                // Each dowel in DuebelListe adds five rows: a header with its number, then Nzd,
                // Vxd, Vyd and Vresd for the selected load case. Three dowels therefore append 15
                // rows. Because this block's length varies with the dowel count and comes last,
                // every earlier Input row keeps a fixed position.
                for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    excelSheetInput.Cells[zeile, 1] = "Schnittkräfte an Dübel Nr. ";
                    excelSheetInput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).DuebelNummer;
                    zeile++;
                    excelSheetInput.Cells[zeile, 1] = "Nzd";
                    // GetEinwirkungDuebelByLF is called with the load case Id and 0, and a
                    // separate call is made for each of the four force values.
                    excelSheetInput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Nzd;
                    zeile++;
                    excelSheetInput.Cells[zeile, 1] = "Vxd";
                    excelSheetInput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vxd;
                    zeile++;
                    excelSheetInput.Cells[zeile, 1] = "Vyd";
                    excelSheetInput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vyd;
                    zeile++;
                    excelSheetInput.Cells[zeile, 1] = "Vresd";
                    excelSheetInput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).Vresd;
                    zeile++;

                }





                Microsoft.Office.Interop.Excel.Sheets excelsheets = excelworkBook.Sheets;
                // Output is inserted directly after Input, so Input comes first in the saved
                // workbook.
                excelSheetOutput = (Worksheet)excelsheets.Add(After: excelSheetInput);
                excelSheetOutput.Name = "Output";
                // Output uses fixed start rows per block: 1 for the flag, 2 for tension, 28 for
                // shear, 52 for interaction, 62 for assembly data and 75 for errors and messages.
                // Each block writes its full row count even when values are blank, so a missing
                // value leaves its row empty instead of shifting the rest.
                excelSheetOutput.Columns[1].ColumnWidth = 30;
                // Bearbeitungshinweise
                zeile = 1;
                // The flag is "ja" when either the error list or the message list has entries;
                // column 3 then points to row 75, where those lists begin.
                excelSheetOutput.Cells[zeile, 1] = "Hinweise oder Fehler vorhanden?";
                if ((sharedMainWindow.mainViewModel.FehlerListe.Count() > 0) || (sharedMainWindow.mainViewModel.MeldungenListe.Count() > 0))
                {
                    excelSheetOutput.Cells[zeile, 2] = "ja";
                    excelSheetOutput.Cells[zeile, 3] = "siehe Zeile 75";
                }
                else
                    excelSheetOutput.Cells[zeile, 2] = "nein";

                // Zugkräfte
                zeile++;
                // When the load case's StatusLF is 20 or more, all result blocks (tension, shear
                // and interaction) are skipped, and only the flag, the assembly data and the lists
                // are written.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.StatusLF < 20)
                {
                    // The tension block fills rows 2 to 22: one heading, then five sections of a
                    // bold title plus three value rows each (steel, concrete cone, pull-out or
                    // combined, split 1, split 2).
                    if (ivm.SelectedEinwirkungen.Ergebnis.ZugkraefteVorhanden == true)
                    {
                        excelSheetOutput.Cells[zeile, 1] = "Zugbeanspruchung";
                        // Only section titles are bolded; value rows keep the default font.
                        excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "Stahlversagen";
                        excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "NhEd";
                        // NhEd here is MaxZuglast, the largest tension load; the same value
                        // reappears in the plain pull-out section.
                        excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MaxZuglast;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "NRds";
                        excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.NRds;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "StatusNds";
                        excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.StatusNds;
                        zeile++;

                        excelSheetOutput.Cells[zeile, 1] = "Betonausbruch";
                        excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "NgEd";
                        // The concrete cone values come from MassgBetonausbruchGesamt; NgEd is its
                        // FgEd, NRdc its FRd and StatusNdc its StatusFd.
                        excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgBetonausbruchGesamt.FgEd;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "NRdc";
                        excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgBetonausbruchGesamt.FRd;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "StatusNdc";
                        excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgBetonausbruchGesamt.StatusFd;
                        zeile++;

                        // Chemical anchors report combined pull-out and concrete failure from
                        // MassgKombBetonausbruchGesamt, and all other anchors report plain
                        // pull-out. Both branches use exactly four rows, so Spalten1 always starts
                        // at row 15.
                        if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                        {
                            excelSheetOutput.Cells[zeile, 1] = "Kombiniertes Versagen durch Herausziehen und Betonausbruch";
                            excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                            zeile++;
                            excelSheetOutput.Cells[zeile, 1] = "NhEd";
                            excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgKombBetonausbruchGesamt.FEd;
                            zeile++;
                            excelSheetOutput.Cells[zeile, 1] = "NRdp";
                            excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgKombBetonausbruchGesamt.FRd;
                            zeile++;
                            excelSheetOutput.Cells[zeile, 1] = "StatusNdp";
                            excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgKombBetonausbruchGesamt.StatusFd;
                            zeile++;
                        }
                        else
                        {
                            excelSheetOutput.Cells[zeile, 1] = "Herausziehen";
                            excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                            zeile++;
                            // Pull-out values appear only when StatusNdp is positive; otherwise
                            // the three labels are written with empty value cells.
                            if (ivm.SelectedEinwirkungen.Ergebnis.StatusNdp > 0)
                            {
                                excelSheetOutput.Cells[zeile, 1] = "NhEd";
                                excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MaxZuglast;
                                zeile++;
                                excelSheetOutput.Cells[zeile, 1] = "NRdp";
                                excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.NRdp;
                                zeile++;
                                excelSheetOutput.Cells[zeile, 1] = "StatusNdp";
                                excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.StatusNdp;
                                zeile++;
                            }
                            else
                            {
                                excelSheetOutput.Cells[zeile, 1] = "NhEd";
                                zeile++;
                                excelSheetOutput.Cells[zeile, 1] = "NRdp";
                                zeile++;
                                excelSheetOutput.Cells[zeile, 1] = "StatusNdp";
                                zeile++;
                            }
                        }

                        excelSheetOutput.Cells[zeile, 1] = "Spalten1";
                        excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                        zeile++;
                        // The null test runs first and && short-circuits, so StatusFd is read only
                        // when the split result exists. Without a result, or with a status of 0 or
                        // less, only the labels are written.
                        if ((ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten1_hef != null) && (ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten1_hef.StatusFd > 0))
                        {
                            excelSheetOutput.Cells[zeile, 1] = "NgEd";
                            excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten1_hef.FgEd;
                            zeile++;
                            excelSheetOutput.Cells[zeile, 1] = "NRdsp";
                            excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten1_hef.FRd;
                            zeile++;
                            excelSheetOutput.Cells[zeile, 1] = "StatusNdsp";
                            excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten1_hef.StatusFd;
                            zeile++;
                        }
                        else
                        {
                            excelSheetOutput.Cells[zeile, 1] = "NgEd";
                            zeile++;
                            excelSheetOutput.Cells[zeile, 1] = "NRdsp";
                            zeile++;
                            excelSheetOutput.Cells[zeile, 1] = "StatusNdsp";
                            zeile++;
                        }
                        // Spalten2 uses the same null and status checks as Spalten1 and reserves
                        // rows 19 to 22 in every case.
                        excelSheetOutput.Cells[zeile, 1] = "Spalten2";
                        excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                        zeile++;
                        if ((ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten2_hef != null) && (ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten2_hef.StatusFd > 0))
                        {
                            // The second split result is shown only when its status differs from
                            // the first. An equal status is treated as the same governing case and
                            // left blank, but the three rows are still used. A missing first
                            // result counts as a different status.
                            if ((ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten1_hef == null) || !ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten2_hef.StatusFd.Equals(ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten1_hef.StatusFd))
                            {
                                excelSheetOutput.Cells[zeile, 1] = "NgEd";
                                excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten2_hef.FgEd;
                                zeile++;
                                excelSheetOutput.Cells[zeile, 1] = "NRdsp";
                                excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten2_hef.FRd;
                                zeile++;
                                excelSheetOutput.Cells[zeile, 1] = "StatusNdsp";
                                excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgSpalten2_hef.StatusFd;
                                zeile++;
                            }
                            else
                            {
                                excelSheetOutput.Cells[zeile, 1] = "NgEd";
                                zeile++;
                                excelSheetOutput.Cells[zeile, 1] = "NRdsp";
                                zeile++;
                                excelSheetOutput.Cells[zeile, 1] = "StatusNdsp";
                                zeile++;
                            }
                        }
                        else
                        {
                            excelSheetOutput.Cells[zeile, 1] = "NgEd";
                            zeile++;
                            excelSheetOutput.Cells[zeile, 1] = "NRdsp";
                            zeile++;
                            excelSheetOutput.Cells[zeile, 1] = "StatusNdsp";
                            zeile++;
                        }
                    }

                    // Querkräfte
                    if (ivm.SelectedEinwirkungen.Ergebnis.QuerkraefteVorhanden == true)
                    {
                        // The shear block always starts at row 28, whether or not the tension
                        // block was written, and fills rows 28 to 47.
                        zeile = 28;
                        excelSheetOutput.Cells[zeile, 1] = "Querbeanspruchung";
                        excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "Stahlversagen ohne Hebelarm";
                        excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "VhEd";
                        excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MaxQuerlast;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "VRds";
                        excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.VRds;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "StatusVds";
                        excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.StatusVds;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "Stahlversagen mit Hebelarm";
                        excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "VhEd";
                        // Lever-arm steel values are written only when StatusVdsM is positive; the
                        // three labels appear either way.
                        if (ivm.SelectedEinwirkungen.Ergebnis.StatusVdsM > 0)
                            excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.VresM;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "VRdsM";
                        if (ivm.SelectedEinwirkungen.Ergebnis.StatusVdsM > 0)
                            excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.VRdsM;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "StatusVdsM";
                        if (ivm.SelectedEinwirkungen.Ergebnis.StatusVdsM > 0)
                            excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.StatusVdsM;
                        zeile++;

                        // The governing pry-out heading is followed by the characteristic
                        // resistances of both pry-out modes, then by the design values of the mode
                        // selected below.
                        excelSheetOutput.Cells[zeile, 1] = "Pryout - maßgebend";
                        excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                        zeile++;

                        // NRkc is always written. NRkp gets a value only for chemical anchors and
                        // just the label otherwise, so the row count stays at two.
                        excelSheetOutput.Cells[zeile, 1] = "NRkc";
                        excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgPryoutBetonausbruchGesamt.FRk;
                        zeile++;
                        if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                        {
                            excelSheetOutput.Cells[zeile, 1] = "NRkp";
                            excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgPryoutHerausziehenGesamt.FRk;
                            zeile++;
                        }
                        else
                        {
                            excelSheetOutput.Cells[zeile, 1] = "NRkp";
                            zeile++;
                        }

                        // Versagenstyp 0 selects the concrete pry-out result; any other value
                        // selects the pull-out pry-out result. Both write four rows under the same
                        // labels. VgEd is rounded to four decimals, so 12.345678 becomes 12.3457.
                        if (ivm.SelectedEinwirkungen.Ergebnis.Versagenstyp == 0)
                        {
                            excelSheetOutput.Cells[zeile, 1] = "Pryout - Betonausbruch";
                            excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                            zeile++;
                            excelSheetOutput.Cells[zeile, 1] = "VgEd";
                            excelSheetOutput.Cells[zeile, 2] = Math.Round(ivm.SelectedEinwirkungen.Ergebnis.MassgPryoutBetonausbruchGesamt.FgEd, 4);
                            zeile++;
                            excelSheetOutput.Cells[zeile, 1] = "VRdcp";
                            excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgPryoutBetonausbruchGesamt.FRd;
                            zeile++;
                            excelSheetOutput.Cells[zeile, 1] = "StatusVRdcp";
                            excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgPryoutBetonausbruchGesamt.StatusFd;
                            zeile++;
                        }
                        else
                        {
                            excelSheetOutput.Cells[zeile, 1] = "Pryout - Herausziehen";
                            excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                            zeile++;
                            excelSheetOutput.Cells[zeile, 1] = "VgEd";
                            excelSheetOutput.Cells[zeile, 2] = Math.Round(ivm.SelectedEinwirkungen.Ergebnis.MassgPryoutHerausziehenGesamt.FEd, 4);
                            zeile++;
                            excelSheetOutput.Cells[zeile, 1] = "VRdcp";
                            excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgPryoutHerausziehenGesamt.FRd;
                            zeile++;
                            excelSheetOutput.Cells[zeile, 1] = "StatusVRdcp";
                            excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgPryoutHerausziehenGesamt.StatusFd;
                            zeile++;
                        }


                        excelSheetOutput.Cells[zeile, 1] = "Betonkantenbruch";
                        excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "VgEd";
                        // Edge failure values are written only when StatusFd is positive.
                        // MassgBetonkantenbruchGesamt itself must exist, because its StatusFd is
                        // read without a null check.
                        if (ivm.SelectedEinwirkungen.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd > 0)
                            excelSheetOutput.Cells[zeile, 2] = Math.Round(ivm.SelectedEinwirkungen.Ergebnis.MassgBetonkantenbruchGesamt.FgEd, 4);
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "VRdc";
                        if (ivm.SelectedEinwirkungen.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd > 0)
                            excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgBetonkantenbruchGesamt.FRd;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "StatusVRdc";
                        if (ivm.SelectedEinwirkungen.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd > 0)
                            excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd;
                        zeile++;
                    }

                    // Interaktion
                    if ((ivm.SelectedEinwirkungen.Ergebnis.ZugkraefteVorhanden == true) && (ivm.SelectedEinwirkungen.Ergebnis.QuerkraefteVorhanden == true))
                    {
                        // Interaction is written only when both tension and shear are present, and
                        // it fills rows 52 to 60.
                        zeile = 52;
                        excelSheetOutput.Cells[zeile, 1] = "Interaktion";
                        excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "Stahlversagen";
                        excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "betaNs";
                        // Steel interaction takes the per-dowel statuses at index MassgDuebelNrIs,
                        // which must lie within both StatusNdsi and StatusVdsi.
                        excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.StatusNdsi[ivm.SelectedEinwirkungen.Ergebnis.MassgDuebelNrIs];
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "betaVs";
                        excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.StatusVdsi[ivm.SelectedEinwirkungen.Ergebnis.MassgDuebelNrIs];
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "StatusIds";
                        excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.StatusIds;
                        zeile++;

                        double StatusNdc;
                        double StatusVdc;
                        // betaNc is the largest of the concrete cone, pull-out and splitting
                        // statuses, so 0.4, 0.7 and 0.2 give 0.7; betaVc is the larger of the edge
                        // and pry-out statuses. Only these maxima are written, next to the stored
                        // StatusIdc.
                        StatusNdc = Math.Max(Math.Max(ivm.SelectedEinwirkungen.Ergebnis.StatusNdc, ivm.SelectedEinwirkungen.Ergebnis.StatusNdp), ivm.SelectedEinwirkungen.Ergebnis.StatusNdsp);
                        StatusVdc = Math.Max(ivm.SelectedEinwirkungen.Ergebnis.StatusVdc, ivm.SelectedEinwirkungen.Ergebnis.StatusVdcp);
                        excelSheetOutput.Cells[zeile, 1] = "Betonversagen";
                        excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "betaNc";
                        excelSheetOutput.Cells[zeile, 2] = StatusNdc;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "betaVc";
                        excelSheetOutput.Cells[zeile, 2] = StatusVdc;
                        zeile++;
                        excelSheetOutput.Cells[zeile, 1] = "StatusIdc";
                        excelSheetOutput.Cells[zeile, 2] = ivm.SelectedEinwirkungen.Ergebnis.StatusIdc;
                        zeile++;
                    }   // Interaktion


                }

                // Assembly data always starts at row 62, even when the result blocks were skipped,
                // and ends at row 69.
                zeile = 62;
                excelSheetOutput.Cells[zeile, 1] = "Montagedaten:";
                excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                zeile++;
                excelSheetOutput.Cells[zeile, 1] = "hmin";
                // The anchor dimensions are converted with ToString, so these cells receive text
                // rather than numbers.
                excelSheetOutput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.SelectedAnchor.Av_hmin.ToString();
                zeile++;
                excelSheetOutput.Cells[zeile, 1] = "d0";
                excelSheetOutput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.SelectedAnchor.Av_d0.ToString();
                zeile++;

                // Writes h0 when it is positive, otherwise h1 when that is positive. When neither
                // is positive, the row is left empty but still counted, so hef stays on row 66.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_h0 > 0)
                {
                    excelSheetOutput.Cells[zeile, 1] = "h0";
                    excelSheetOutput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.SelectedAnchor.Av_h0.ToString();
                    zeile++;
                }
                else if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_h1 > 0)
                {
                    excelSheetOutput.Cells[zeile, 1] = "h1";
                    excelSheetOutput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.SelectedAnchor.Av_h1.ToString();
                    zeile++;
                }
                else
                    zeile++;
                excelSheetOutput.Cells[zeile, 1] = "hef";
                excelSheetOutput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef.ToString();
                zeile++;
                // The df label carries the selected mounting type's name after "df - "; the value
                // is the round-hole diameter from the main view model.
                excelSheetOutput.Cells[zeile, 1] = "df - " + sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Name.ToString();
                excelSheetOutput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.DurchmesserRundloch.ToString();
                zeile++;
                excelSheetOutput.Cells[zeile, 1] = "SW";
                excelSheetOutput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.SelectedAnchor.Av_SW.ToString();
                zeile++;
                excelSheetOutput.Cells[zeile, 1] = "Tinst";
                excelSheetOutput.Cells[zeile, 2] = sharedMainWindow.mainViewModel.SelectedAnchor.Av_Tinst.ToString();
                zeile++;

                // Errors and messages start at row 75, the row the flag in row 1 refers to. Output
                // never writes past row 69 before this point, so nothing is overwritten.
                zeile = 75;
                // Fehlermeldungen
                if (sharedMainWindow.mainViewModel.FehlerListe.Count() > 0)
                {
                    // Each error's translated text goes into column 1, one per row, below the bold
                    // heading.
                    excelSheetOutput.Cells[zeile, 1] = "Fehlermeldungen";
                    excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                    zeile++;
                    for (int i = 0; i < sharedMainWindow.mainViewModel.FehlerListe.Count(); i++)
                    {
                        excelSheetOutput.Cells[zeile, 1] = sharedMainWindow.mainViewModel.FehlerListe[i].UebersetzungText;
                        zeile++;
                    }
                }

                // Meldungen
                if (sharedMainWindow.mainViewModel.MeldungenListe.Count() > 0)
                {
                    // A blank row separates messages from errors. Without errors, the heading
                    // lands on row 76 and row 75 stays empty. With two errors, they fill rows 76
                    // and 77, row 78 stays blank, the heading is on 79 and messages start at 80.
                    zeile++;
                    excelSheetOutput.Cells[zeile, 1] = "Meldungen";
                    excelSheetOutput.Cells[zeile, 1].Font.Bold = true;
                    zeile++;
                    for (int i = 0; i < sharedMainWindow.mainViewModel.MeldungenListe.Count(); i++)
                    {
                        excelSheetOutput.Cells[zeile, 1] = sharedMainWindow.mainViewModel.MeldungenListe[i].UebersetzungText;
                        zeile++;
                    }
                }

                // Excel stays hidden and is taken out of user control before the workbook is saved
                // and the application quits.
                excel.Visible = false;
                excel.UserControl = false;
                // SaveAs writes the .xlsx format (xlOpenXMLWorkbook) to path plus file name, with
                // ReadOnlyRecommended and CreateBackup turned off.
                excelworkBook.SaveAs(path + Dateiname, XlFileFormat.xlOpenXMLWorkbook, ReadOnlyRecommended: false, CreateBackup: false);
                excelworkBook.Close();
                // The workbook is closed before the application is told to quit.
                excel.Quit();

                // Speichern AD Datei
                var dialog = new Microsoft.Win32.SaveFileDialog();
                dialog.InitialDirectory = System.IO.Path.GetDirectoryName(path);
                // Strips the extension added earlier so the design file shares the base name:
                // Test.xlsx becomes Test, and the state is saved as Test.MKTAD in the same folder.
                Dateiname = Path.GetFileNameWithoutExtension(Dateiname);
                // Passes the full target path to SaveLoad.Save_SaveValues. A failure here is also
                // reported by the catch below, although the workbook has already been saved by
                // then.
                SaveLoad.Save_SaveValues(path + Dateiname + ".MKTAD");
            }
            catch (Exception ex)
            {
                // Any exception in the export, including COM errors from Excel, ends here; the
                // message shows the full text from ex.ToString(), stack trace included.
                string caption = "Fehler";
                string message;
                message = "Uuups. Das hat nicht geklappt: " + ex.ToString();
                CustomMessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        /// <summary>
        /// Updates the recent-files and recent-folders lists in the main view model, then persists
        /// the user settings. It first resets the title. When addDatei is true, it moves filename
        /// to the front of both lists, capped at eight entries, and sets the title and the current
        /// file name, folder and base name. When addDatei is false, it only removes matching
        /// entries and saves.
        /// </summary>
        private void setRecentData(string filename, bool addDatei)
        {
            string pfadname = System.IO.Path.GetDirectoryName(filename);
            sharedMainWindow.mainViewModel.AppTitle = sharedMainWindow.mainViewModel.AppTitleFirma;

            // A first entry containing "---" is dropped from each list. Both lists must hold at
            // least one entry, because index 0 is read before any count check.
            if (sharedMainWindow.mainViewModel.RecentFiles[0].Dateiname.Contains("---"))
                sharedMainWindow.mainViewModel.RecentFiles.RemoveAt(0);

            if (sharedMainWindow.mainViewModel.RecentFolder[0].Pfadname.Contains("---"))
                sharedMainWindow.mainViewModel.RecentFolder.RemoveAt(0);

            // testen, ob die Datei schon bekannt ist
            for (int i = 0; i < sharedMainWindow.mainViewModel.RecentFiles.Count(); i++)
            {
                // Matching is by substring: an entry whose Dateiname contains filename counts as
                // known. Only the first match is removed and the loop stops there, so re-adding a
                // file moves it to the front instead of duplicating it.
                if (sharedMainWindow.mainViewModel.RecentFiles[i].Dateiname.Contains(filename))
                {
                    sharedMainWindow.mainViewModel.RecentFiles.RemoveAt(i);
                    break;
                }
            }

            for (int i = 0; i < sharedMainWindow.mainViewModel.RecentFolder.Count(); i++)
            {
                // The folder list is checked the same way against the file's directory: a folder
                // entry matches whenever its Pfadname contains pfadname as a substring, and only
                // the first match is removed.
                if (sharedMainWindow.mainViewModel.RecentFolder[i].Pfadname.Contains(pfadname))
                {
                    sharedMainWindow.mainViewModel.RecentFolder.RemoveAt(i);
                    break;
                }
            }

            if (addDatei == true)
            {
                // New entries go to index 0. When an insert brings the count to nine, the last
                // entry is removed, keeping at most eight.
                sharedMainWindow.mainViewModel.RecentFiles.Insert(0, new RecentData(filename, pfadname,""));
                if (sharedMainWindow.mainViewModel.RecentFiles.Count() > 8)
                {
                    sharedMainWindow.mainViewModel.RecentFiles.Remove(sharedMainWindow.mainViewModel.RecentFiles.Last());
                }

                // The folder list receives a RecentData built from the same filename and pfadname
                // as the file list entry.
                sharedMainWindow.mainViewModel.RecentFolder.Insert(0, new RecentData(filename, pfadname, ""));
                if (sharedMainWindow.mainViewModel.RecentFolder.Count() > 8)
                {
                    sharedMainWindow.mainViewModel.RecentFolder.Remove(sharedMainWindow.mainViewModel.RecentFolder.Last());
                }


                // The title shows the file name in brackets; SLDateiName keeps the full path,
                // DateiPfad its folder and DateiName the name without extension.
                sharedMainWindow.mainViewModel.AppTitle = "SELRANEX Anchor Design - [" + filename.ToString() + "]";
                sharedMainWindow.mainViewModel.SLDateiName = filename;
                sharedMainWindow.mainViewModel.DateiPfad = System.IO.Path.GetDirectoryName(filename);
                sharedMainWindow.mainViewModel.DateiName = System.IO.Path.GetFileNameWithoutExtension(filename);
            }
            // Settings are saved on every call, whether or not a file was added, using
            // AppStatics.settingsFile and the argument 1.
            SaveLoad.Save_BenutzerUmgebung(SharedLib.Statics.AppStatics.settingsFile, 1);
        }
    }
}
