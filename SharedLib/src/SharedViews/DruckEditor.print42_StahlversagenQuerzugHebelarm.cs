/*
 * Writes the printed check for steel failure of a fastener under shear load with lever arm into
 * the last section of a MigraDocCore document. Texts come from PrintLanguage and numbers from
 * printingEinwirkung.Ergebnis. Both methods read static members of the DruckEditor partial class
 * (printingEinwirkung, PrintLanguage, tableVisible, and in the full check also sharedMainWindow,
 * ivm and dEquals), so these must be set before either method is called. The ohneNachweis variant
 * prints only a heading and, chosen by NoCalcBiegung, the reason no check is required. The full
 * variant prints a formula line, a row of symbols, a matching row of values with the utilisation
 * and, for more than one anchor, a nested per-anchor table split into chunks that fit the page
 * width. Each variant ends by giving its first row a KeepWith that covers every later row, so the
 * table is not broken across pages.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;
using System;
using System.Linq;
using System.Windows;

namespace SharedLib.SharedViews
{
    public partial class DruckEditor
    {
        /// <summary>
        /// Nachweis: Stahlversagen Querzug
        /// </summary>
        /// <param name="document">Ausdruckdokument</param>
        public static void print42_StahlversagenQuerzugHebelarm_ohneNachweis(Document document)
        {
            // areaX is the usable text width in points: page width minus the left and right
            // margins of the last section.
            double areaX = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // Besides the KeepWith set at the end, KeepTogether asks MigraDoc to keep this short
            // table on one page.
            table.KeepTogether = true;
            // Column 0 is a 1 mm gutter. Content rows either merge across from it or start their
            // cells at index 1.
            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            // Twelve 15 mm columns follow, so columns 0 to 12 take 181 mm in total.
            for (int i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // The width is first set to 181 mm only to read that amount in points. It is then
            // replaced by areaX minus 181 mm, so all 14 columns fill the text area exactly.
            // Example: a 190 mm text width leaves 9 mm for this column.
            column = table.AddColumn();
            column.Width = "181mm";
            double spaltenbreite = areaX - column.Width.Point;
            column.Width = spaltenbreite;

            // The 2 mm spacer row with exact height is row 0. The KeepWith set on it at the end
            // keeps the whole table together.
            Row row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            Row rowHeader = table.AddRow();
            // MergeRight = 13 lets cell 0 span all 14 columns, 0 through 13.
            rowHeader.Cells[0].MergeRight = 13;
            rowHeader.Height = "8mm";
            rowHeader.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = rowHeader.Cells[0].AddParagraph();

            //Kopfzeile der Tabelle
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_mit_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 6.2.2.3 & 9.1)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {

                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_mit_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 6.2.2.3 & " + PrintLanguage["Anhang"].ToString() + " D)");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_mit_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 6.2.2.3)");
            }
            // Bold is set on the paragraph, so it applies to the whole heading text.
            paragraph.Format.Font.Bold = true;

            Row row1 = table.AddRow();
            row1.Cells[0].MergeRight = 13;
            paragraph = row1.Cells[0].AddParagraph();

            // NoCalcBiegung selects which reason follows the "no check required" text. 3 gives the
            // no-shear-share text, and 1 and 2 give the two texts about a metal fixture. Any other
            // value adds no text, so this row prints empty.
            if (printingEinwirkung.Ergebnis.NoCalcBiegung == 3)
            {
                paragraph.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."].ToString() + " " + PrintLanguage["Es_gibt_keinen_Querlastanteil."].ToString());
            }
            else if (printingEinwirkung.Ergebnis.NoCalcBiegung == 1)
            {
                paragraph.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."].ToString() + " " + PrintLanguage["Das_Anbauteil_ist_aus_Metall_und_ist_direkt_auf_dem_Untergrund_ohne_Zwischenschicht_befestigt."].ToString());
            }
            else if (printingEinwirkung.Ergebnis.NoCalcBiegung == 2)
            {
                paragraph.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."].ToString() + " " + PrintLanguage["Das_Anbauteil_ist_aus_Metall_und_ist_auf_einer_rauen_Betonoberflaeche…"].ToString());
            }
            //nicht an neue Seite auf der mitten in der Tabelle umgebrochen wird
            row.KeepWith = table.Rows.Count - 1;
        }

        /// <summary>
        /// Nachweis: Stahlversagen Querzug
        /// </summary>
        /// <param name="document">Ausdruckdokument</param>
        public static void print42_StahlversagenQuerzugHebelarm(Document document)
        {
            // The text width is computed as in the variant without check.
            double areaX = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            // stringEQ is appended to every index in this check: ",eq" for Id 1, ",fi" for Id 2,
            // and empty for any other Id. So "Ed" prints as "Ed,eq" when Id is 1.
            string stringEQ = "";

            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            { stringEQ = ",eq"; }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            { stringEQ = ",fi"; }

            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            Column column = table.AddColumn();
            // This column is briefly set to 181 mm and 15 mm only to read those widths in points.
            // Its final width is 1 mm. spaltenbreite is the remaining page width after 181 mm,
            // used for the last column. spalte is one 15 mm anchor column, used later to size the
            // anchor table.
            column.Width = "181mm";
            double spaltenbreite = areaX - column.Width.Point;
            column.Width = "15mm";
            double spalte = column.Width.Point;
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            // One 1 mm column, 12 columns of 15 mm and one remainder column give 14 columns.
            // MergeRight = 13 spans them all.
            for (int i = 0; i < 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            // The last column takes the width left over after 181 mm, so the table fills the text
            // area.
            column = table.AddColumn(spaltenbreite);

            // This spacer is row 0. The KeepWith set on it at the end is the only page-break
            // control for this table, since no KeepTogether is set here.
            Row row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            Row rowHeader = table.AddRow();
            // The heading spans all 14 columns.
            rowHeader.Cells[0].MergeRight = 13;
            rowHeader.Height = "8mm";
            rowHeader.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = rowHeader.Cells[0].AddParagraph();

            //Kopfzeile der Tabelle
            if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                // Id 2 cites 7.2.2.3.2 and D.4, and every other Id cites only 7.2.2.3.2.
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_mit_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.3.2 & D.4)");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_mit_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.3.2)");
            }
            paragraph.Format.Font.Bold = true;

            // The formula row spans all columns and prints three relations separated by ten
            // spaces. They are the design check, VRk,s,M from the moment and lever arm la, and
            // MRk,s reduced from M0Rk,s by |NEd| / NRd,s.
            Row row1 = table.AddRow();
            row1.Cells[0].MergeRight = 13;
            paragraph = row1.Cells[0].AddParagraph();
            // Each symbol is assembled as plain text for the main letter, followed by
            // AddFormattedText with a style name ("tief", "hoch", "symbol") for the index or
            // special character.
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed" + stringEQ, "tief");
            paragraph.AddText(" ≤ V");
            paragraph.AddFormattedText("Rd,s,M" + stringEQ, "tief");
            paragraph.AddText(" = V");
            paragraph.AddFormattedText("Rk,s,M" + stringEQ, "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,s" + stringEQ, "tief");
            paragraph.AddSpace(10);
            paragraph.AddText(" V");
            paragraph.AddFormattedText("Rk,s,M" + stringEQ, "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("a", "symbol");
            paragraph.AddFormattedText("M", "tief");
            paragraph.AddText(" · ");
            paragraph.AddText("M");
            paragraph.AddFormattedText("Rk,s" + stringEQ, "tief");
            paragraph.AddText(" / ");
            paragraph.AddText("l");
            paragraph.AddFormattedText("a", "tief");
            paragraph.AddSpace(10);
            paragraph.AddText("M");
            paragraph.AddFormattedText("Rk,s" + stringEQ, "tief");
            paragraph.AddText(" = M");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,s" + stringEQ, "tief");
            paragraph.AddText(" · (1 - |N");
            paragraph.AddFormattedText("Ed" + stringEQ, "tief");
            paragraph.AddText("| / N");
            paragraph.AddFormattedText("Rd,s" + stringEQ, "tief");
            paragraph.AddText(")");

            // A second 2 mm spacer separates the formula line from the grid of symbols and values.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            // j is the column cursor. It starts at 1 to skip the gutter and is incremented after
            // each cell, so each heading and the value under it share a column.
            int j = 1;
            row = table.AddRow();
            paragraph = row.Cells[j].AddParagraph();
            row.Cells[j].Borders.Bottom.Visible = true;
            j++;
            paragraph.AddText("V");
            // The value of Ergebnis.MassgDuebelNrM is placed in the "hoch" style between V and its
            // "Ed" index.
            paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgDuebelNrM.ToString(), "hoch");
            paragraph.AddFormattedText("Ed" + stringEQ, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[j].AddParagraph();
            row.Cells[j].Borders.Bottom.Visible = true;
            j++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,M" + stringEQ, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[j].AddParagraph();
            row.Cells[j].Borders.Bottom.Visible = true;
            j++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,M" + stringEQ, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[j].AddParagraph();
            row.Cells[j].Borders.Bottom.Visible = true;
            j++;
            paragraph.AddFormattedText("a", "symbol");
            paragraph.AddFormattedText("M", "tief");
            paragraph = row.Cells[j].AddParagraph();
            row.Cells[j].Borders.Bottom.Visible = true;
            j++;
            paragraph.AddText("l");
            paragraph.AddFormattedText("a", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["mm"].ToString() + "]");
            paragraph = row.Cells[j].AddParagraph();
            row.Cells[j].Borders.Bottom.Visible = true;
            j++;
            paragraph.AddText("M");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,s" + stringEQ, "tief");
            paragraph.AddText(" [" + PrintLanguage["Nm"].ToString() + "]");
            // The NEd column exists only when DuebelListe holds exactly one anchor. Then the grid
            // uses columns 1 to 10, otherwise columns 1 to 9, both inside the 14 columns. With
            // several anchors, NEd per anchor appears in the nested table instead.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() == 1)
            {
                paragraph = row.Cells[j].AddParagraph();
                row.Cells[j].Borders.Bottom.Visible = true;
                j++;
                paragraph.AddText("N");
                paragraph.AddFormattedText("Ed" + stringEQ, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            }

            paragraph = row.Cells[j].AddParagraph();
            row.Cells[j].Borders.Bottom.Visible = true;
            j++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s" + stringEQ, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[j].AddParagraph();
            row.Cells[j].Borders.Bottom.Visible = true;
            j++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,s" + stringEQ, "tief");
            paragraph = row.Cells[j].AddParagraph();
            row.Cells[j].Borders.Bottom.Visible = true;
            j++;
            // The last heading cell is the utilisation with index "V,s,M", shown with a bottom
            // border like the other heading cells.
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,s,M" + stringEQ, "tief");

            // The values row restarts j at 1. Cells must be added in the same order and under the
            // same one-anchor condition as the headings, or each value would land under the wrong
            // symbol.
            j = 1;
            row = table.AddRow();
            paragraph = row.Cells[j].AddParagraph();
            j++;
            // VresM fills the column headed V Ed.
            paragraph.AddText(printingEinwirkung.Ergebnis.VresM.ToString("0.00"));
            paragraph = row.Cells[j].AddParagraph();
            j++;
            paragraph.AddText(printingEinwirkung.Ergebnis.VRdsM.ToString("0.00"));
            paragraph = row.Cells[j].AddParagraph();
            j++;
            paragraph.AddText(printingEinwirkung.Ergebnis.VRksM.ToString("0.00"));
            paragraph = row.Cells[j].AddParagraph();
            j++;
            // The alpha value comes from ivm.AlphaText, not from Ergebnis.
            paragraph.AddText(ivm.AlphaText.ToString("0.00"));
            paragraph = row.Cells[j].AddParagraph();
            j++;
            paragraph.AddText(printingEinwirkung.Ergebnis.Hebelarm.ToString("0.00"));
            paragraph = row.Cells[j].AddParagraph();
            j++;
            paragraph.AddText(printingEinwirkung.Ergebnis.M0Rks.ToString("0.00"));

            // The same one-anchor condition as in the heading row applies here. The single
            // anchor's normal force is NEdi[0].
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() == 1)
            {
                paragraph = row.Cells[j].AddParagraph();
                j++;
                paragraph.AddText(printingEinwirkung.Ergebnis.NEdi[0].ToString("0.00"));
            }

            paragraph = row.Cells[j].AddParagraph();
            j++;
            paragraph.AddText(printingEinwirkung.Ergebnis.NRds.ToString("0.00"));
            paragraph = row.Cells[j].AddParagraph();
            j++;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsM.ToString("0.00"));
            paragraph = row.Cells[j].AddParagraph();
            j++;
            // The utilisation is rounded to three decimals, away from zero, before it is compared
            // with 1, matching the printed "0.000" format. For example, 1.0004 rounds to 1.000 and
            // prints in "blackB", while 1.0005 rounds to 1.001 and prints in "redB".
            if (Math.Round(printingEinwirkung.Ergebnis.StatusVdsM, 3, MidpointRounding.AwayFromZero) > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVdsM.ToString("0.000"), "redB");
            }
            else { paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVdsM.ToString("0.000"), "blackB"); }

            // The per-anchor table is only added for more than one anchor. It sits nested in one
            // cell that spans all 14 columns.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                // The nested table lives in one row whose cell 0 spans all 14 columns, so it
                // belongs to the outer table's row set for the final KeepWith.
                Row rowQ = table.AddRow();
                rowQ.Cells[0].MergeRight = 13;

                Table tableQ = rowQ.Cells[0].Elements.AddTable();

                // q is the number of anchors that fit side by side: the text width divided by one
                // 15 mm column, minus one for the label column. Example: areaX of 510 pt and
                // spalte of about 42.5 pt give 12, so q = 11.
                int q = (int)(areaX / spalte) - 1; //Anzahl der Anker, die pro Tabelle ausgedruckt werden
                // N is the number of chunks, rounded up. Example: 25 anchors with q = 11 give 25 /
                // 11 ≈ 2.27, so N = 3.
                int N = (int)Math.Ceiling((double)sharedMainWindow.mainViewModel.DuebelListe.Count() / q); //Wie oft muss die Tabelle angelegt werden

                tableQ.Borders.Visible = tableVisible;
                tableQ.TopPadding = 2;
                tableQ.BottomPadding = 2;
                tableQ.Format.Font.Size = 8;

                // The label column is 16 mm and the first anchor column 14 mm. Together they equal
                // two 15 mm columns, matching the width q was based on.
                column = tableQ.AddColumn();
                column.Width = "16mm";
                column.Format.Alignment = ParagraphAlignment.Center;

                column = tableQ.AddColumn();
                column.Width = "14mm";
                column.Format.Alignment = ParagraphAlignment.Center;

                int rest;
                // Starting at 2 adds one 15 mm column for each further anchor up to min(count, q).
                // The table has 1 + min(count, q) columns, which every chunk reuses.
                for (int j2 = 2; j2 <= Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count(), q); j2++)
                {
                    column = tableQ.AddColumn();
                    column.Width = "15mm";
                    column.Format.Alignment = ParagraphAlignment.Center;
                }
                // rest is the number of anchors printed in the current chunk. The first chunk
                // prints min(count, q).
                rest = Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count(), q);

                // Each pass writes one chunk: a spacer row, then rows for anchor numbers, NEd,
                // VEd, VRd,s,M and utilisation, each led by its label in column 0.
                for (int j1 = 0; j1 < N; j1++)
                {
                    row = tableQ.AddRow();
                    row.Height = "2mm";
                    row.HeightRule = RowHeightRule.Exactly;

                    // i2 is the column cursor within a row. Column 0 holds the label and anchor
                    // cells start at 1.
                    int i2 = 0;
                    row = tableQ.AddRow();
                    paragraph = row.Cells[i2].AddParagraph();
                    row.Cells[i2].Borders.Bottom.Visible = true;
                    i2++;
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());

                    for (int j2 = 1; j2 <= rest; j2++)
                    {
                        paragraph = row.Cells[i2].AddParagraph();
                        row.Cells[i2].Borders.Bottom.Visible = true;
                        i2++;
                        // j1 * q + j2 - 1 is the zero-based anchor index for chunk j1 and position
                        // j2. For example, q = 11, j1 = 1 and j2 = 3 give 13. The same index reads
                        // NEdi, VResdi, VRdsMi and StatusVdsMi, so these arrays follow the order
                        // of DuebelListe.
                        paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe[j1 * q + j2 - 1].DuebelNummer.ToString());
                    }

                    row = tableQ.AddRow();
                    i2 = 0;
                    paragraph = row.Cells[i2].AddParagraph();
                    i2++;
                    paragraph.AddText("N");
                    paragraph.AddFormattedText("Ed" + stringEQ, "tief");
                    paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                    for (int j2 = 1; j2 <= rest; j2++)
                    {
                        paragraph = row.Cells[i2].AddParagraph();
                        i2++;
                        paragraph.AddText(printingEinwirkung.Ergebnis.NEdi[j1 * q + j2 - 1].ToString("0.00"));
                    }

                    row = tableQ.AddRow();
                    i2 = 0;
                    paragraph = row.Cells[i2].AddParagraph();
                    i2++;
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Ed" + stringEQ, "tief");
                    paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                    for (int j2 = 1; j2 <= rest; j2++)
                    {
                        paragraph = row.Cells[i2].AddParagraph();
                        i2++;
                        paragraph.AddText(printingEinwirkung.Ergebnis.VResdi[j1 * q + j2 - 1].ToString("0.00"));
                    }

                    row = tableQ.AddRow();
                    i2 = 0;
                    paragraph = row.Cells[i2].AddParagraph();
                    i2++;
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,s,M" + stringEQ, "tief");
                    paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                    for (int j2 = 1; j2 <= rest; j2++)
                    {
                        paragraph = row.Cells[i2].AddParagraph();
                        i2++;
                        paragraph.AddText(printingEinwirkung.Ergebnis.VRdsMi[j1 * q + j2 - 1].ToString("0.00"));
                    }

                    row = tableQ.AddRow();
                    i2 = 0;
                    paragraph = row.Cells[i2].AddParagraph();
                    i2++;
                    paragraph.AddFormattedText("b", "Symbol");
                    paragraph.AddFormattedText("V,s,M" + stringEQ, "tief");
                    for (int j2 = 1; j2 <= rest; j2++)
                    {
                        paragraph = row.Cells[i2].AddParagraph();
                        i2++;
                        // Only a utilisation above zero is printed. Zero or a negative value
                        // prints "-" instead.
                        if (printingEinwirkung.Ergebnis.StatusVdsMi[j1 * q + j2 - 1] > 0)
                        {
                            paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdsMi[j1 * q + j2 - 1].ToString("0.000"));

                            // An anchor whose utilisation dEquals the governing StatusVdsM is
                            // printed bold. If several anchors share that value, each of them is
                            // bold.
                            if (dEquals(printingEinwirkung.Ergebnis.StatusVdsMi[j1 * q + j2 - 1], printingEinwirkung.Ergebnis.StatusVdsM))
                            { paragraph.Format.Font.Bold = true; }
                        }
                        else { paragraph.AddText("-"); }
                    }
                    // rest for the next chunk is the number of anchors left after chunks 0 to j1,
                    // capped at q. With 25 anchors and q = 11, the chunks hold 11, 11 and 3. After
                    // the last chunk the value is no longer used.
                    rest = Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count() - (j1 * q + q), q);
                }
            }
            //nicht an neue Seite auf der mitten in der Tabelle umgebrochen wird
            table.Rows[0].KeepWith = table.Rows.Count - 1;
        }
    }
}
