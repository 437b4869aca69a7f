/*
 * Appends to the last section of a MigraDoc document a table that reports the steel-failure check
 * for a shear load without lever arm. The table holds a title, a formula line, a row of symbol
 * headers and a row of results. When there is more than one anchor, it adds a nested table of
 * per-anchor loads and utilizations. The load case id in printingEinwirkung.SelectedEinwirkung
 * sets the subscript suffix, the annex named in the title and whether the seismic factors appear,
 * and ivm.SelectedSeismLeistungskat id 2 adds two displacement columns. Labels come from
 * PrintLanguage and numbers from printingEinwirkung.Ergebnis, so the document needs at least one
 * section and the results must be computed before this runs.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Drawing;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;
using System;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Table = MigraDocCore.DocumentObjectModel.Tables.Table;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Builds the whole table in one pass, and every row writes its cells from column 1 up in
        /// the same order. Header, result and formula branches must therefore test the same
        /// conditions, or values end up under the wrong symbols.
        /// </summary>
        public static void print411_StahlversagenQuerzug(Document document)
        {
            // Usable width in points: page width minus left and right margins. It sizes both the
            // last column and the number of anchors per block.
            double pageWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;

            // Suffix appended to every subscript: ",eq" for load case 1, ",fi" for load case 2,
            // empty for any other case.
            string zeitzusatz = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) { zeitzusatz = ",eq"; }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2) { zeitzusatz = ",fi"; }

            Table table = document.LastSection.AddTable();

            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            // The first column is used as a unit converter. It is set to 181mm to get the leftover
            // width, then to 15mm to read one data column in points, and finally left at 1mm as a
            // narrow spacer.
            Column column = table.AddColumn();
            column.Width = "181mm";
            // 1mm + 12 × 15mm = 181mm, so rest is the width that remains for the last column. The
            // 14 columns together span exactly pageWidth.
            double rest = pageWidth - column.Width.Point;

            column.Width = "15mm";
            double colwith = column.Width.Point;
            column.Width = "1mm";

            column.Format.Alignment = ParagraphAlignment.Left;

            // Columns 1 to 12 hold the symbols and values; at most eleven of them are filled in
            // the seismic case with the displacement columns.
            for (int i = 0; i < 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // Column 13 takes the remaining width; MergeRight = 13 below spans all 14 columns.
            column = table.AddColumn(rest);

            Row row = table.AddRow();
            row.Cells[0].MergeRight = 13;

            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = row.Cells[0].AddParagraph();
            // Title is the same for every case except the annex reference: C for load case 1, D
            // for load case 2, and none otherwise.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_ohne_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.3.1 & " + PrintLanguage["Anhang"].ToString() + " C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_ohne_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.3.1 & " + PrintLanguage["Anhang"].ToString() + " D)");
            }
            else { paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " - " + PrintLanguage["Querlast_ohne_Hebelarm"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.3.1)"); }
            paragraph.Format.Font.Bold = true;


            row = table.AddRow();
            row.Cells[0].MergeRight = 13;

            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("V");
            // Formula text is assembled piece by piece; each AddFormattedText applies a named
            // document style to a subscript, superscript or symbol-font glyph.
            paragraph.AddFormattedText("Ed" + zeitzusatz, "tief");
            paragraph.AddText(" ≤ V");
            paragraph.AddFormattedText("Rd,s" + zeitzusatz, "tief");
            paragraph.AddText(" = V");
            paragraph.AddFormattedText("Rk,s" + zeitzusatz, "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,s" + zeitzusatz, "tief");
            paragraph.AddSpace(10);
            paragraph.AddText(" V");
            paragraph.AddFormattedText("Rk,s" + zeitzusatz, "tief");
            paragraph.AddText(" = k");
            paragraph.AddFormattedText("7", "tief");
            paragraph.AddText(" · V");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,s" + zeitzusatz, "tief");
            // Only load case 1 extends the formula with the two alpha factors, matching the extra
            // columns added further down.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("gap", "tief");
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,V,s", "tief");
                // Category 2 appends a MIN{1; δV,req / δV,eq} reduction, which matches the two
                // millimetre columns added further down.
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph.AddText(" · MIN{ 1 ; ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,req", "tief");
                    paragraph.AddText(" / ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,eq (DLS)", "tief");
                    paragraph.AddText(" }");
                }
            }
            // Fixed 2mm spacer row; HeightRule Exactly keeps it from growing to fit the font.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = MigraDocCore.DocumentObjectModel.Tables.RowHeightRule.Exactly;

            // Header row starts at column 1 because column 0 is the 1mm spacer. spalte advances
            // once per cell, so the column count depends on the load case.
            int spalte = 1;
            row = table.AddRow();
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("h", "hoch");
            paragraph.AddFormattedText("Ed" + zeitzusatz, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s" + zeitzusatz, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s" + zeitzusatz, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddText("k");
            paragraph.AddFormattedText("7", "tief");

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,s" + zeitzusatz, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            // Adds the alpha columns only in load case 1, mirroring the formula line; the value
            // row uses the same test.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte].Borders.Bottom.Visible = true;
                spalte++;
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("gap", "tief");

                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte].Borders.Bottom.Visible = true;
                spalte++;
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,V,s", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph = row.Cells[spalte].AddParagraph();
                    row.Cells[spalte].Borders.Bottom.Visible = true;
                    spalte++;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,req", "tief");
                    paragraph.AddText(" [" + PrintLanguage["mm"].ToString() + "]");

                    paragraph = row.Cells[spalte].AddParagraph();
                    row.Cells[spalte].Borders.Bottom.Visible = true;
                    spalte++;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,eq (DLS)", "tief");
                    paragraph.AddText(" [" + PrintLanguage["mm"].ToString() + "]");
                }
            }

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,s" + zeitzusatz, "tief");

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,s" + zeitzusatz, "tief");

            // Value row walks the columns in the same order as the header row, so each value lands
            // under its symbol.
            spalte = 1;
            row = table.AddRow();
            paragraph = row.Cells[spalte].AddParagraph();
            spalte++;
            // Design shear shown is the maximum over the anchors (MaxQuerlast), not a per-anchor
            // value.
            paragraph.AddText(printingEinwirkung.Ergebnis.MaxQuerlast.ToString("0.00"));

            paragraph = row.Cells[spalte].AddParagraph();
            spalte++;
            paragraph.AddText(printingEinwirkung.Ergebnis.VRds.ToString("0.00"));

            paragraph = row.Cells[spalte].AddParagraph();
            spalte++;
            paragraph.AddText(printingEinwirkung.Ergebnis.VRks.ToString("0.00"));

            paragraph = row.Cells[spalte].AddParagraph();
            spalte++;
            paragraph.AddText(printingEinwirkung.Ergebnis.K7.ToString("0.0"));

            paragraph = row.Cells[spalte].AddParagraph();
            spalte++;
            paragraph.AddText(printingEinwirkung.Ergebnis.V0Rks.ToString("0.00"));

            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph = row.Cells[spalte].AddParagraph();
                spalte++;
                paragraph.AddText(printingEinwirkung.Ergebnis.AlphaGap.ToString("0.0"));

                paragraph = row.Cells[spalte].AddParagraph();
                spalte++;
                paragraph.AddText(printingEinwirkung.Ergebnis.AlphaEqVs.ToString("0.00"));
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph = row.Cells[spalte].AddParagraph();
                    spalte++;
                    paragraph.AddText(printingEinwirkung.Ergebnis.DeltaV.ToString("0.00"));

                    paragraph = row.Cells[spalte].AddParagraph();
                    spalte++;
                    // The displacement δV,eq comes from the selected anchor in the main view
                    // model, not from the result object.
                    paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_deltaVeq.ToString("0.00"));
                }
            }

            paragraph = row.Cells[spalte].AddParagraph();
            spalte++;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsV.ToString("0.00"));

            paragraph = row.Cells[spalte].AddParagraph();
            spalte++;
            // Utilization is rounded to three places before the >1 test so colour and printed text
            // agree. For example, 1.0004 prints as 1.000 in black, while 1.0006 prints as 1.001 in
            // red.
            if (Math.Round(printingEinwirkung.Ergebnis.StatusVds, 3, MidpointRounding.AwayFromZero) > 1) { paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVds.ToString("0.000"), "redB"); }
            else { paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVds.ToString("0.000"), "blackB"); }


            // The per-anchor breakdown is printed only for groups; a single anchor is fully
            // described by the rows above.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {

                Row row2;
                row = table.AddRow();
                // One row spanning all 14 columns hosts the nested table, so the nested table gets
                // the full usable width.
                row.Cells[0].MergeRight = 13;

                Table table2 = row.Cells[0].Elements.AddTable();

                // Anchors per block: how many 15mm columns fit, minus one for the label column.
                // For example, a usable width of 170mm gives 170/15 = 11.33, so 11, and minus 1
                // leaves 10.
                int AnzZeile = (int)(pageWidth / colwith) - 1;
                // Number of blocks, rounded up. For example, 23 anchors at 10 per block gives
                // ceil(2.3) = 3 blocks.
                int AnzSpalten = (int)Math.Ceiling(sharedMainWindow.mainViewModel.DuebelListe.Count() / (double)AnzZeile);

                table2.Borders.Visible = tableVisible;
                table2.TopPadding = 2;
                table2.BottomPadding = 2;
                table2.Format.Font.Size = 8;


                // The inclusive bound creates one label column plus min(count, AnzZeile) anchor
                // columns. That is at most (AnzZeile + 1) × 15mm, which fits in pageWidth.
                for (int i = 0; i <= Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count(), AnzZeile); i++)
                {
                    column = table2.AddColumn();
                    column.Width = "15mm";
                    column.Format.Alignment = ParagraphAlignment.Center;
                }
                // Anchors shown in the current block; the first block holds min(count, AnzZeile).
                int offset = Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count(), AnzZeile);
                for (int i = 0; i < AnzSpalten; i++)
                {
                    // Each block starts with a 2mm spacer, then three rows: anchor numbers, design
                    // shear and utilization.
                    row2 = table2.AddRow();
                    row2.Height = "2mm";
                    row2.HeightRule = MigraDocCore.DocumentObjectModel.Tables.RowHeightRule.Exactly;

                    spalte = 0;
                    row2 = table2.AddRow();
                    paragraph = row2.Cells[spalte].AddParagraph();
                    row2.Cells[spalte].Borders.Bottom.Visible = true;
                    spalte++;
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
                    for (int ii = 1; ii <= offset; ii++)
                    {
                        paragraph = row2.Cells[spalte].AddParagraph();
                        row2.Cells[spalte].Borders.Bottom.Visible = true;
                        spalte++;
                        // Index i × AnzZeile + ii − 1 runs through the anchors in list order,
                        // block by block. VEdi and StatusVdsi are read with the same index, so
                        // they need at least as many entries as DuebelListe.
                        paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe[i * AnzZeile + ii - 1].DuebelNummer.ToString());
                    }

                    row2 = table2.AddRow();
                    spalte = 0;
                    paragraph = row2.Cells[spalte].AddParagraph();
                    spalte++;
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Ed" + zeitzusatz, "tief");
                    paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                    for (int ii = 1; ii <= offset; ii++)
                    {
                        paragraph = row2.Cells[spalte].AddParagraph();
                        spalte++;
                        paragraph.AddText(printingEinwirkung.Ergebnis.VEdi[i * AnzZeile + ii - 1].ToString("0.00"));
                    }

                    row2 = table2.AddRow();
                    spalte = 0;
                    paragraph = row2.Cells[spalte].AddParagraph();
                    spalte++;
                    paragraph.AddFormattedText("b", "Symbol");
                    paragraph.AddFormattedText("V,s" + zeitzusatz, "tief");
                    for (int ii = 1; ii <= offset; ii++)
                    {
                        paragraph = row2.Cells[spalte].AddParagraph();
                        spalte++;
                        // A utilization of zero or below prints as "-" instead of a number.
                        if (printingEinwirkung.Ergebnis.StatusVdsi[i * AnzZeile + ii - 1] > 0)
                        {
                            paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdsi[i * AnzZeile + ii - 1].ToString("0.000"));
                            // Bolds the anchor whose utilization matches the group value
                            // StatusVds, as compared by dEquals, marking the governing anchor.
                            if (dEquals(printingEinwirkung.Ergebnis.StatusVdsi[i * AnzZeile + ii - 1], printingEinwirkung.Ergebnis.StatusVds))
                            {
                                paragraph.Format.Font.Bold = true;
                            }
                        }
                        else { paragraph.AddText("-"); }
                    }


                    // Anchors left for the next block, capped at AnzZeile. With 23 anchors and 10
                    // per block, offset goes 10, 10, then 3. After the last block it turns
                    // negative, but the loop has already ended.
                    offset = Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count() - i * AnzZeile - AnzZeile, AnzZeile);
                }
            }

            // Keeps the title row on the same page as every row after it, so the table is not
            // split from its heading.
            table.Rows[0].KeepWith = table.Rows.Count - 1;
        }

    }
}
