/*
 * Renders two tension checks into a MigraDoc document: steel failure (subscript s) and pull-out
 * (subscript p) of the fastener. Each method appends one table to the document's last section with
 * the same layout: a bold heading, a formula line, a row of labelled quantities with a matching
 * row of values, and, for multi-anchor layouts, a nested per-anchor table split into blocks that
 * fit the page width. All numbers come from static members of DruckEditor: printingEinwirkung with
 * its selected case and Ergebnis, the input view model ivm, the main window's anchor list, and
 * PrintLanguage for translated labels. These members must be populated before either method runs,
 * since both dereference them without checks.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using SharedLib.ViewModels;
using SharedLib.SharedViews;
using SharedLib.Backend;
using System.Windows.Documents;
using System.Collections.ObjectModel;
using SharedLib.Models;
using System.Windows.Controls.Primitives;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using PdfSharpCore.Pdf;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        #region NZ_Nachweise


        #region Kapitel 3.1 Stahlversagen des Befestigungselements unter Zugbeanspruchung
        /// <summary>
        /// Appends the steel tension check to the last section of document. The layout branches on
        /// printingEinwirkung.SelectedEinwirkung.Id: Ids 1 and 2 add annex-specific terms, and any
        /// other Id prints the basic check. Inside case 1 it also branches on
        /// ivm.SelectedSeismLeistungskat.Id == 2, which adds a displacement ratio. The label row
        /// and the value row are built by separate code that must branch identically so that each
        /// value lands under its label.
        /// </summary>
        public static void print311_StahlversagenZug(MigraDocCore.DocumentObjectModel.Document document)
        {
            //Seitenbreite
            double page_width = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;

            //String für EQ Nachweise
            string eq = "";
            // The suffix is appended to every subscript in the formulas and labels. Id 1 gives
            // N_Ed,eq, Id 2 gives N_Ed,fi, and any other Id leaves plain N_Ed.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                eq = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                eq = ",fi";
            }

            //Tablle anlegen
            MigraDocCore.DocumentObjectModel.Tables.Table table1 = document.LastSection.AddTable();
            // Grid lines follow the shared tableVisible flag. The bottom borders set on individual
            // label cells below are shown regardless of it.
            table1.Borders.Visible = tableVisible;
            table1.TopPadding = 2;
            table1.BottomPadding = 2;
            table1.Format.Font.Size = 8;

            //Spalten anlegen
            MigraDocCore.DocumentObjectModel.Tables.Column columnFirst = table1.AddColumn();
            // The same Column object doubles as a unit converter: its width is set to 181 mm and
            // read back in points, then set to 15 mm, and only then given its real width of 1 mm.
            // Since 181 mm is the spacer plus twelve 15 mm columns, statusWidth is whatever
            // remains of page_width, so the 14 columns together fill the usable width exactly.
            columnFirst.Width = "181mm";
            double statusWidth = page_width - columnFirst.Width.Point;
            columnFirst.Width = "15mm";
            // sideWidth is the width of one 15 mm value column in points. It later decides how
            // many anchors fit side by side in the per-anchor table.
            double sideWidth = columnFirst.Width.Point;
            columnFirst.Width = "1mm";
            // Column 0 stays a 1 mm spacer. Label and value cells start at index 1 so they sit
            // under the twelve value columns.
            columnFirst.Format.Alignment = ParagraphAlignment.Left;

            // Twelve value columns leave room for the longest label row, which in this method uses
            // nine of them (case 1 with seismic category 2).
            for (int i = 0; i < 12; i++)
            {
                columnFirst = table1.AddColumn();
                columnFirst.Width = "15mm";
                columnFirst.Format.Alignment = ParagraphAlignment.Center;
            }

            // The last column takes the remaining width. No cell writes to it directly; it only
            // widens the merged rows to the full text area.
            columnFirst = table1.AddColumn(statusWidth);

            //Überschriftenzeile & Unterüberschrift
            MigraDocCore.DocumentObjectModel.Tables.Row row2 = table1.AddRow();
            // MergeRight = 13 joins column 0 with the 13 columns to its right, so all 14 columns
            // merge and the heading spans the full width.
            row2.Cells[0].MergeRight = 13;
            row2.Height = "8mm";
            row2.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            MigraDocCore.DocumentObjectModel.Paragraph paragraph = row2.Cells[0].AddParagraph();
            // The annex reference follows the same Id switch as the suffix: annex C for Id 1,
            // annex D for Id 2, and no annex otherwise.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText($"{PrintLanguage["Stahlbruch_des_Befestigungselementes"]} ({PrintLanguage["EN1992_4_2018"]}, {PrintLanguage["Kapitel"]} 7.2.1.3 & {PrintLanguage["Anhang"]} C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                paragraph.AddText($"{PrintLanguage["Stahlbruch_des_Befestigungselementes"]} ({PrintLanguage["EN1992_4_2018"]}, {PrintLanguage["Kapitel"]} 7.2.1.3 & {PrintLanguage["Anhang"]} D)");
            }
            else
            {
                paragraph.AddText($"{PrintLanguage["Stahlbruch_des_Befestigungselementes"]} ({PrintLanguage["EN1992_4_2018"]}, {PrintLanguage["Kapitel"]} 7.2.1.3)");
            }
            paragraph.Format.Font.Bold = true;

            //Zeile 1
            MigraDocCore.DocumentObjectModel.Tables.Row row3 = table1.AddRow();
            row3.Cells[0].MergeRight = 13;
            paragraph = row3.Cells[0].AddParagraph();

            // The formula alternates AddText for base letters with AddFormattedText in the named
            // styles "tief", "hoch" and "symbol". These styles must exist in the document's style
            // table for the symbols to render as intended.
            paragraph.AddText($"N");
            paragraph.AddFormattedText($"Ed{eq}", "tief");
            paragraph.AddText(" ≤ N");
            paragraph.AddFormattedText($"Rd,s{eq}", "tief");
            paragraph.AddText(" = N");
            paragraph.AddFormattedText($"Rk,s{eq}", "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText($"M,s{eq}", "tief");

            // Only case 1 expands N_Rk,s into N0_Rk,s times the term printed as "a" with subscript
            // eq,N,s. The MIN term with the two displacements appears only when the seismic
            // category Id is 2.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddSpace(10);
                paragraph.AddText("N");
                paragraph.AddFormattedText($"Rk,s{eq}", "tief");
                paragraph.AddText(" = N");
                paragraph.AddFormattedText("0","hoch");
                paragraph.AddFormattedText($"Rk,s{eq}", "tief");
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,N,s", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph.AddText(" · MIN{ 1 ; ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,req", "tief");
                    paragraph.AddText(" / ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,eq (DLS)", "tief");
                    paragraph.AddText(" }");
                }
            }

            //Zeile 2
            MigraDocCore.DocumentObjectModel.Tables.Row row4 = table1.AddRow();
            // A fixed 2 mm empty row acts as a gap. HeightRule.Exactly stops it from growing to
            // the height of its empty paragraph.
            row4.Height = "2mm";
            row4.HeightRule = RowHeightRule.Exactly;

            //Zeile 3
            int index = 1;
            // index walks across the columns as labels are added, starting at 1 to skip the
            // spacer. Each conditional label advances it, so the value row must add its values in
            // exactly the same order and under the same conditions.
            MigraDocCore.DocumentObjectModel.Tables.Row row5 = table1.AddRow();

            paragraph = row5.Cells[index].AddParagraph();
            // Only label cells get a bottom border. This draws a rule between the label row and
            // the value row even when tableVisible hides the grid.
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText($"N");
            paragraph.AddFormattedText($"h", "hoch");
            paragraph.AddFormattedText($"Ed{eq}", "tief");
            paragraph.AddText($" [{PrintLanguage["kN"]}]");

            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText($"N");
            paragraph.AddFormattedText($"Rd,s{eq}", "tief");
            paragraph.AddText($" [{PrintLanguage["kN"]}]");

            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText($"N");
            paragraph.AddFormattedText($"Rk,s{eq}", "tief");
            paragraph.AddText($" [{PrintLanguage["kN"]}]");

            // Case 1 inserts N0_Rk,s and the alpha term between N_Rk,s and the partial factor.
            // Seismic category 2 adds two displacement columns, so with all options this row fills
            // columns 1 to 9.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph = row5.Cells[index].AddParagraph();
                row5.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText("N");
                paragraph.AddFormattedText("0", "hoch");
                paragraph.AddFormattedText($"Rk,s{eq}", "tief");
                paragraph.AddText($" [{PrintLanguage["kN"]}]");

                paragraph = row5.Cells[index].AddParagraph();
                row5.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,N,s", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph = row5.Cells[index].AddParagraph();
                    row5.Cells[index].Borders.Bottom.Visible = true;
                    index++;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,req", "tief");
                    paragraph.AddText($" [{PrintLanguage["mm"]}]");

                    paragraph = row5.Cells[index].AddParagraph();
                    row5.Cells[index].Borders.Bottom.Visible = true;
                    index++;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,eq (DLS)", "tief");
                    paragraph.AddText($" [{PrintLanguage["mm"]}]");
                }
            }

            // The partial factor and the utilisation always close the row, so their column index
            // depends on how many conditional labels came before them: 4 and 5 in the basic case,
            // 6 and 7 in case 1, and 8 and 9 with the displacement terms.
            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText($"M,s{eq}", "tief");

            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText($"N,s{eq}", "tief");

            //Zeile 4
            index = 1;
            // index is reset to 1 so the values start under the first label. This row carries no
            // bottom borders.
            MigraDocCore.DocumentObjectModel.Tables.Row row6 = table1.AddRow();

            paragraph = row6.Cells[index].AddParagraph();
            index++;
            // Values use ToString("0.00") and so format with the current culture. The utilisation
            // is the one exception and uses three decimals.
            paragraph.AddText($"{printingEinwirkung.Ergebnis.MaxZuglast.ToString("0.00")}");

            paragraph = row6.Cells[index].AddParagraph();
            index++;
            paragraph.AddText($"{printingEinwirkung.Ergebnis.NRds.ToString("0.00")}");

            paragraph = row6.Cells[index].AddParagraph();
            index++;
            paragraph.AddText($"{printingEinwirkung.Ergebnis.NRks.ToString("0.00")}");

            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph = row6.Cells[index].AddParagraph();
                index++;
                paragraph.AddText($"{printingEinwirkung.Ergebnis.N0Rks.ToString("0.00")}");

                paragraph = row6.Cells[index].AddParagraph();
                index++;
                paragraph.AddText($"{printingEinwirkung.Ergebnis.AlphaEqNs.ToString("0.00")}");

                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph = row6.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText($"{printingEinwirkung.Ergebnis.DeltaN.ToString("0.00")}");

                    paragraph = row6.Cells[index].AddParagraph();
                    index++;
                    // DeltaN comes from Ergebnis, but the DLS displacement is read from the
                    // SelectedAnchor of the main view model.
                    paragraph.AddText($"{sharedMainWindow.mainViewModel.SelectedAnchor.Av_deltaNeq.ToString("0.00")}");
                }
            }

            paragraph = row6.Cells[index].AddParagraph();
            index++;
            paragraph.AddText($"{printingEinwirkung.Ergebnis.GammaMsN.ToString("0.00")}");

            paragraph = row6.Cells[index].AddParagraph();
            index++;
            // The colour test rounds the utilisation to the same three decimals that are printed.
            // 1.0004 rounds to 1.000 and stays black, while 1.0005 rounds to 1.001 (away from
            // zero) and turns red.
            if (Math.Round(printingEinwirkung.Ergebnis.StatusNds, 3, MidpointRounding.AwayFromZero) > 1)
            {
                paragraph.AddFormattedText($"{printingEinwirkung.Ergebnis.StatusNds.ToString("0.000")}", "redB");
            }
            else
            {
                paragraph.AddFormattedText($"{printingEinwirkung.Ergebnis.StatusNds.ToString("0.000")}", "blackB");
            }

            //Gucke ob es eine Bemessung gibt bei der ein Anker keinen Zug hat, wenn ja dann muss seine Spalte ignoriert werden!
            ObservableCollection<Duebel> DuebelListeMitZug = new ObservableCollection<Duebel>();
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                if(printingEinwirkung.Ergebnis.StatusNdsi[i] > 0)
                {
                    DuebelListeMitZug.Add(sharedMainWindow.mainViewModel.DuebelListe[i]);
                }
            }

            //Bemessung pro Bolzen falls max. Zuglast gegeben ist
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                // The breakdown goes into a new row whose single merged cell holds a nested table.
                // This lets table2 use its own column widths, independent of the 14 columns of
                // table1.
                MigraDocCore.DocumentObjectModel.Tables.Row row = table1.AddRow();
                row.Cells[0].MergeRight = 13;
                MigraDocCore.DocumentObjectModel.Tables.Table table2 = row.Cells[0].Elements.AddTable();

                //Spalten pro Tabelle
                double countCoulms = (int)(page_width / sideWidth) - 1;

                // countCoulms is the number of anchors per block: usable width divided by one 15
                // mm column, truncated, minus one for the label column. It is a double, so this
                // division keeps its fraction and Ceiling can round up. For example, about 170 mm
                // of usable width fits 11 columns, which gives 10 anchors per block, and 23
                // anchors then give Ceiling(2.3) = 3 blocks.
                int countTablesVertical = (int)Math.Ceiling(sharedMainWindow.mainViewModel.DuebelListe.Count() / countCoulms);
                int zeilen = 0;

                table2.Borders.Visible = tableVisible;
                table2.TopPadding = 2;
                table2.BottomPadding = 2;
                table2.Format.Font.Size = 8;

                // The loop is inclusive, so it adds one more column than there are anchors in the
                // first block: the label column plus one per anchor. That is 11 columns for 10
                // anchors per block, or 4 columns for 3 anchors. Later blocks reuse these columns.
                for (int i = 0; i <= Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count(), countCoulms); i++)
                {
                    columnFirst = table2.AddColumn();
                    columnFirst.Width = "15mm";
                    columnFirst.Format.Alignment = ParagraphAlignment.Center;
                }

                //Restliche Zeilen
                zeilen = Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count(), (int)countCoulms);

                // Each pass prints one block of at most countCoulms anchors as a gap row, an
                // anchor-number row, a load row and a utilisation row. zeilen holds how many
                // anchors the current block shows and is recomputed at the end of the pass.
                for (int n = 0; n < countTablesVertical; n++)
                {
                    //Feldaufteilung 
                    row = table2.AddRow();
                    row.Height = "2mm";
                    row.HeightRule = RowHeightRule.Exactly;

                    //Anker Names
                    index = 0;
                    row = table2.AddRow();
                    paragraph = row.Cells[index].AddParagraph();
                    row.Cells[index].Borders.Bottom.Visible = true;
                    index++;
                    paragraph.AddText($"{PrintLanguage["Anker_Nr"]}");
                    for (int i = 1; i <= zeilen; i++)
                    {
                        paragraph = row.Cells[index].AddParagraph();
                        row.Cells[index].Borders.Bottom.Visible = true;
                        index++;
                        // i starts at 1, so n * countCoulms + i - 1 is the list position of the
                        // i-th anchor in block n. With 10 anchors per block, block 1 starts at
                        // position 10.
                        paragraph.AddText($"{sharedMainWindow.mainViewModel.DuebelListe[n * (int)countCoulms + i - 1].DuebelNummer}");
                    }

                    //Ni Ed
                    row = table2.AddRow();
                    index = 0;
                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText("N");
                    paragraph.AddFormattedText($"Ed{eq}", "tief");
                    paragraph.AddText($" [{PrintLanguage["kN"]}]");

                    for (int i = 0; i < zeilen; i++)
                    {
                        // For NEdi and StatusNdsi, the index is the block offset n * countCoulms
                        // plus the Id of the anchor at list position i.
                        int ii = sharedMainWindow.mainViewModel.DuebelListe[i].Id;

                        paragraph = row.Cells[index].AddParagraph();
                        index++;
                        paragraph.AddText($"{printingEinwirkung.Ergebnis.NEdi[n * (int)countCoulms + ii].ToString("0.00")}");
                    }

                    //Nachweis ni Rd,s
                    row = table2.AddRow();
                    index = 0;
                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddFormattedText("b", "Symbol");
                    paragraph.AddFormattedText($"N,s{eq}", "tief");

                    for (int i = 0; i < zeilen; i++)
                    {
                        int ii = sharedMainWindow.mainViewModel.DuebelListe[i].Id;

                        paragraph = row.Cells[index].AddParagraph();
                        index++;
                        // A negative design load prints a dash instead of a utilisation. A zero or
                        // positive load shows the status with three decimals.
                        if ((printingEinwirkung.Ergebnis.NEdi[n * (int)countCoulms + ii] >= 0))
                        {
                            paragraph.AddText($"{printingEinwirkung.Ergebnis.StatusNdsi[n * (int)countCoulms + ii].ToString("0.000")}");

                            // dEquals compares each anchor's utilisation with the governing
                            // StatusNds and sets the matching cell in bold. If several anchors
                            // tie, all of them are bold.
                            if (dEquals(printingEinwirkung.Ergebnis.StatusNdsi[n * (int)countCoulms + ii], printingEinwirkung.Ergebnis.StatusNds))
                            {
                                paragraph.Format.Font.Bold = true;
                            }
                        }
                        //Rest
                        else
                        {
                            paragraph.AddText("-");
                        }
                    }

                    // Counts the anchors left after this block, capped at one block. With 23
                    // anchors and 10 per block this gives 10 after the first pass and 3 after the
                    // second. After the last pass the value can drop to zero or below, but the
                    // loop has ended by then.
                    zeilen = Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count() - (n * (int)countCoulms + (int)countCoulms), (int)countCoulms);
                }
            }

            // KeepWith on the heading row ties it to every row that follows in table1, including
            // the single row holding the nested table. MigraDoc therefore keeps the whole check
            // together on one page.
            row2.KeepWith = table1.Rows.Count - 1;
        }
        #endregion

        #region Kapitel 3.3 Herausziehen des Befestigungselements
        /// <summary>
        /// Appends the pull-out check in the same layout as the steel check, with an extra factor
        /// column (printed as "y" with subscript C) after N_Rk,p. Case 2 gets its own formula and
        /// an extra N_Rk,p column. The per-anchor table lists only the anchors in
        /// DuebelListeMitZug.
        /// </summary>
        public static void print341_Herausziehen(MigraDocCore.DocumentObjectModel.Document document)
        {
            //Seitenbreite
            double page_width = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;

            //String für EQ Nachweise
            string eq = "";
            // Same suffix switch as in the steel check, so ,eq or ,fi is appended to every p
            // subscript.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                eq = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                eq = ",fi";
            }

            //Tablle anlegen
            MigraDocCore.DocumentObjectModel.Tables.Table table1 = document.LastSection.AddTable();
            table1.Borders.Visible = tableVisible;
            table1.TopPadding = 2;
            table1.BottomPadding = 2;
            table1.Format.Font.Size = 8;

            //Spalten anlegen
            MigraDocCore.DocumentObjectModel.Tables.Column columnFirst = table1.AddColumn();
            // Same width calculation as the steel table: 181 mm and 15 mm are read back in points
            // before the spacer gets its 1 mm, so the 14 columns fill page_width.
            columnFirst.Width = "181mm";
            double statusWidth = page_width - columnFirst.Width.Point;
            columnFirst.Width = "15mm";
            double sideWidth = columnFirst.Width.Point;
            columnFirst.Width = "1mm";
            columnFirst.Format.Alignment = ParagraphAlignment.Left;

            for (int i = 0; i < 12; i++)
            {
                columnFirst = table1.AddColumn();
                columnFirst.Width = "15mm";
                columnFirst.Format.Alignment = ParagraphAlignment.Center;
            }

            columnFirst = table1.AddColumn(statusWidth);

            //Überschriftenzeile & Unterüberschrift
            MigraDocCore.DocumentObjectModel.Tables.Row row1 = table1.AddRow();
            // Unlike the steel table, this table opens with a fixed 2 mm gap row before the
            // heading. The gap separates it from whatever precedes it in the section.
            row1.Height = "2mm";
            row1.HeightRule = RowHeightRule.Exactly;

            MigraDocCore.DocumentObjectModel.Tables.Row row2 = table1.AddRow();
            // The heading merges all 14 columns. The annex reference changes with the case Id, as
            // in the steel table.
            row2.Cells[0].MergeRight = 13;
            row2.Height = "8mm";
            row2.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            MigraDocCore.DocumentObjectModel.Paragraph paragraph = row2.Cells[0].AddParagraph();
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText($"{PrintLanguage["Herausziehen_des_Befestigungselementes"]} ({PrintLanguage["EN1992_4_2018"]}, {PrintLanguage["Kapitel"]} 7.2.1.5 & {PrintLanguage["Anhang"]} C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                paragraph.AddText($"{PrintLanguage["Herausziehen_des_Befestigungselementes"]} ({PrintLanguage["EN1992_4_2018"]}, {PrintLanguage["Kapitel"]} 7.2.1.5 & {PrintLanguage["Anhang"]} D)");
            }
            else
            {
                paragraph.AddText($"{PrintLanguage["Herausziehen_des_Befestigungselementes"]} ({PrintLanguage["EN1992_4_2018"]}, {PrintLanguage["Kapitel"]} 7.2.1.5)");
            }
            paragraph.Format.Font.Bold = true;

            //Zeile 1
            MigraDocCore.DocumentObjectModel.Tables.Row row3 = table1.AddRow();
            row3.Cells[0].MergeRight = 13;
            paragraph = row3.Cells[0].AddParagraph();

            paragraph.AddText($"N");
            paragraph.AddFormattedText($"Ed{eq}", "tief");
            paragraph.AddText(" ≤ N");
            paragraph.AddFormattedText($"Rd,p{eq}", "tief");
            paragraph.AddText(" = N");
            paragraph.AddFormattedText($"Rk,p{eq}", "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("C", "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText($"M,p{eq}", "tief");
            // Case 1 expands N_Rk,p into N0_Rk,p times the alpha term. Seismic category 2 adds the
            // displacement MIN term, exactly as in the steel formula.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddSpace(10);
                paragraph.AddText("N");
                paragraph.AddFormattedText($"Rk,p{eq}", "tief");
                paragraph.AddText(" = N");
                paragraph.AddFormattedText("0", "hoch");
                paragraph.AddFormattedText($"Rk,p{eq}", "tief");
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,N,p", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph.AddText(" · MIN{ 1 ; ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,req", "tief");
                    paragraph.AddText(" / ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,eq (DLS)", "tief");
                    paragraph.AddText(" }");
                }
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                // Case 2 prints N_Rk,p,fi as a fixed fraction of N_Rk,p: 0.20 when
                // ivm.SelectedFws.Id is 4, otherwise 0.25. Only the printed formula depends on
                // this; the shown values still come from Ergebnis.
                paragraph.AddSpace(10);
                paragraph.AddText("N");
                paragraph.AddFormattedText($"Rk,p{eq}", "tief");
                if (ivm.SelectedFws.Id == 4)
                {
                    paragraph.AddText(" = 0.20 N");
                }
                else
                {
                    paragraph.AddText(" = 0.25 N");
                }
                paragraph.AddFormattedText($"Rk,p", "tief");

            }

            //Zeile 2
            MigraDocCore.DocumentObjectModel.Tables.Row row4 = table1.AddRow();
            row4.Height = "2mm";
            row4.HeightRule = RowHeightRule.Exactly;

            //Zeile 3
            int index = 1;
            MigraDocCore.DocumentObjectModel.Tables.Row row5 = table1.AddRow();

            // Labels start at column 1. The "y"/C factor always takes column 4, so the optional
            // entries begin at column 5.
            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText($"N");
            paragraph.AddFormattedText($"h", "hoch");
            paragraph.AddFormattedText($"Ed{eq}", "tief");
            paragraph.AddText($" [{PrintLanguage["kN"]}]");

            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText($"N");
            paragraph.AddFormattedText($"Rd,p{eq}", "tief");
            paragraph.AddText($" [{PrintLanguage["kN"]}]");

            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText($"N");
            paragraph.AddFormattedText($"Rk,p{eq}", "tief");
            paragraph.AddText($" [{PrintLanguage["kN"]}]");

            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("C", "tief");

            // With all options, case 1 fills columns 1 to 10: four fixed labels, two case-1 terms,
            // two displacement terms, the partial factor and the utilisation.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph = row5.Cells[index].AddParagraph();
                row5.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText("N");
                paragraph.AddFormattedText("0", "hoch");
                paragraph.AddFormattedText($"Rk,p{eq}", "tief");
                paragraph.AddText($" [{PrintLanguage["kN"]}]");

                paragraph = row5.Cells[index].AddParagraph();
                row5.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,N,p", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph = row5.Cells[index].AddParagraph();
                    row5.Cells[index].Borders.Bottom.Visible = true;
                    index++;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,req", "tief");
                    paragraph.AddText($" [{PrintLanguage["mm"]}]");

                    paragraph = row5.Cells[index].AddParagraph();
                    row5.Cells[index].Borders.Bottom.Visible = true;
                    index++;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,eq (DLS)", "tief");
                    paragraph.AddText($" [{PrintLanguage["mm"]}]");
                }
            }
            else if(printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                // Case 2 adds one column labelled N_Rk,p, which shifts the partial factor and the
                // utilisation to columns 6 and 7.
                paragraph = row5.Cells[index].AddParagraph();
                row5.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rk,p", "tief");
                paragraph.AddText($" [{PrintLanguage["kN"]}]");
            }

            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText($"M,p{eq}", "tief");

            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText($"N,p{eq}", "tief");

            //Zeile 4
            index = 1;
            // The values mirror the label branches exactly. Adding or removing a label above
            // therefore needs the same change here, or the values will shift under the wrong
            // labels.
            MigraDocCore.DocumentObjectModel.Tables.Row row6 = table1.AddRow();

            paragraph = row6.Cells[index].AddParagraph();
            index++;
            paragraph.AddText($"{printingEinwirkung.Ergebnis.MaxZuglast.ToString("0.00")}");

            paragraph = row6.Cells[index].AddParagraph();
            index++;
            paragraph.AddText($"{printingEinwirkung.Ergebnis.NRdp.ToString("0.00")}");

            paragraph = row6.Cells[index].AddParagraph();
            index++;
            paragraph.AddText($"{printingEinwirkung.Ergebnis.NRkp.ToString("0.00")}");

            paragraph = row6.Cells[index].AddParagraph();
            index++;
            paragraph.AddText($"{printingEinwirkung.Ergebnis.PsiC.ToString("0.00")}");

            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph = row6.Cells[index].AddParagraph();
                index++;
                paragraph.AddText($"{printingEinwirkung.Ergebnis.N0Rkp.ToString("0.00")}");

                paragraph = row6.Cells[index].AddParagraph();
                index++;
                paragraph.AddText($"{printingEinwirkung.Ergebnis.AlphaEqNp.ToString("0.00")}");

                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph = row6.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText($"{printingEinwirkung.Ergebnis.DeltaN.ToString("0.00")}");

                    paragraph = row6.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText($"{sharedMainWindow.mainViewModel.SelectedAnchor.Av_deltaNeq.ToString("0.00")}");
                }
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                // The value printed under the case-2 N_Rk,p label is Ergebnis.N0Rkp.
                paragraph = row6.Cells[index].AddParagraph();
                index++;
                paragraph.AddText($"{printingEinwirkung.Ergebnis.N0Rkp.ToString("0.00")}");
            }

            paragraph = row6.Cells[index].AddParagraph();
            index++;
            paragraph.AddText($"{printingEinwirkung.Ergebnis.GammaMp.ToString("0.00")}");

            paragraph = row6.Cells[index].AddParagraph();
            index++;
            // Same colouring rule as the steel table: red when the utilisation rounded to three
            // decimals exceeds 1, black otherwise.
            if (Math.Round(printingEinwirkung.Ergebnis.StatusNdp, 3, MidpointRounding.AwayFromZero) > 1)
            {
                paragraph.AddFormattedText($"{printingEinwirkung.Ergebnis.StatusNdp.ToString("0.000")}", "redB");
            }
            else
            {
                paragraph.AddFormattedText($"{printingEinwirkung.Ergebnis.StatusNdp.ToString("0.000")}", "blackB");
            }

            //Gucke ob es eine Bemessung gibt bei der ein Anker keinen Zug hat, wenn ja dann muss seine Spalte ignoriert werden!
            ObservableCollection<Duebel> DuebelListeMitZug = new ObservableCollection<Duebel>();
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                if (printingEinwirkung.Ergebnis.StatusNdsi[i] > 0)
                {
                    DuebelListeMitZug.Add(sharedMainWindow.mainViewModel.DuebelListe[i]);
                }
            }

            //Bemessung pro Bolzen falls max. Zuglast gegeben ist
            if (DuebelListeMitZug.Count() > 1)
            {
                // The breakdown is printed only when at least two anchors pass the filter. With
                // one anchor or none, the table ends after the value row.
                MigraDocCore.DocumentObjectModel.Tables.Row row = table1.AddRow();
                row.Cells[0].MergeRight = 13;
                MigraDocCore.DocumentObjectModel.Tables.Table table2 = row.Cells[0].Elements.AddTable();

                //Spalten pro Tabelle
                double countCoulms = (int)(page_width / sideWidth) - 1;

                // The block count comes from the filtered list. For example, 13 filtered anchors
                // at 10 per block give Ceiling(1.3) = 2 blocks, holding 10 and then 3 anchors.
                int countTablesVertical = (int)Math.Ceiling(DuebelListeMitZug.Count() / countCoulms);
                int zeilen = 0;

                table2.Borders.Visible = tableVisible;
                table2.TopPadding = 2;
                table2.BottomPadding = 2;
                table2.Format.Font.Size = 8;

                // Inclusive loop: it adds the label column plus one column per anchor in the first
                // block.
                for (int i = 0; i <= Math.Min(DuebelListeMitZug.Count(), countCoulms); i++)
                {
                    columnFirst = table2.AddColumn();
                    columnFirst.Width = "15mm";
                    columnFirst.Format.Alignment = ParagraphAlignment.Center;
                }

                //Restliche Zeilen
                zeilen = Math.Min(DuebelListeMitZug.Count(), (int)countCoulms);

                for (int n = 0; n < countTablesVertical; n++)
                {
                    //Feldaufteilung 
                    row = table2.AddRow();
                    row.Height = "2mm";
                    row.HeightRule = RowHeightRule.Exactly;

                    //Anker Names
                    index = 0;
                    row = table2.AddRow();
                    paragraph = row.Cells[index].AddParagraph();
                    row.Cells[index].Borders.Bottom.Visible = true;
                    index++;
                    paragraph.AddText($"{PrintLanguage["Anker_Nr"]}");
                    for (int i = 1; i <= zeilen; i++)
                    {
                        paragraph = row.Cells[index].AddParagraph();
                        row.Cells[index].Borders.Bottom.Visible = true;
                        index++;
                        // Anchor numbers are read from the filtered list at position n *
                        // countCoulms + i - 1. Anchors left out by the filter therefore leave no
                        // empty columns.
                        paragraph.AddText($"{DuebelListeMitZug[n * (int)countCoulms + i-1].DuebelNummer}");
                    }

                    //Ni Ed
                    row = table2.AddRow();
                    index = 0;
                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText("N");
                    paragraph.AddFormattedText($"Ed{eq}", "tief");
                    paragraph.AddText($" [{PrintLanguage["kN"]}]");

                    for (int i = 0; i < zeilen; i++)
                    {
                        // The block offset is applied to the position in the filtered list. The
                        // anchor's Id alone then serves as the index into NEdi and StatusNdpi.
                        int ii = DuebelListeMitZug[n * (int)countCoulms + i].Id;

                        paragraph = row.Cells[index].AddParagraph();
                        index++;
                        paragraph.AddText($"{printingEinwirkung.Ergebnis.NEdi[ii].ToString("0.00")}");
                    }

                    //Nachweis ni Rd,p
                    row = table2.AddRow();
                    index = 0;
                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddFormattedText("b", "Symbol");
                    paragraph.AddFormattedText($"N,p{eq}", "tief");

                    for (int i = 0; i < zeilen; i++)
                    {
                        int ii = DuebelListeMitZug[n * (int)countCoulms + i].Id;

                        paragraph = row.Cells[index].AddParagraph();
                        index++;
                        // Every listed anchor gets its pull-out status with three decimals, with
                        // no dash case. The cell is bold when dEquals matches it to the governing
                        // StatusNdp.
                        paragraph.AddText($"{printingEinwirkung.Ergebnis.StatusNdpi[ii].ToString("0.000")}");

                        if (dEquals(printingEinwirkung.Ergebnis.StatusNdpi[ii], printingEinwirkung.Ergebnis.StatusNdp))
                        {
                            paragraph.Format.Font.Bold = true;
                        }
                    }

                    // Counts the filtered anchors left after this block, capped at one block. With
                    // 13 anchors, this gives 3 for the second block.
                    zeilen = Math.Min(DuebelListeMitZug.Count() - (n * (int)countCoulms + (int)countCoulms), (int)countCoulms);
                }
            }

            // Here the gap row row1 carries KeepWith, so the gap, the heading and every row below
            // stay together on one page.
            row1.KeepWith = table1.Rows.Count - 1;
        }
        #endregion
        #endregion
    }
}
