/*
 * Two static methods append a steel-failure-under-tension table to the last section of a MigraDoc
 * document. Both read shared static state (the language table PrintLanguage, the anchor list and
 * selected anchor on sharedMainWindow.mainViewModel, and the result object
 * printingEinwirkung.Ergebnis) and never write to it. Each builds a 14-column grid with a title
 * row, formula rows, a header row and one data row per anchor. The per-anchor result arrays are
 * read by the same index as DuebelListe, so they must be at least as long as that list. The
 * document needs at least one section before either method is called, because everything is added
 * to LastSection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using SharedLib.Backend;
using SharedLib.Models;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout;


namespace SharedLib.SharedViews
{
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Writes the variant with a single resistance value ΔNRk,s,0,∞ divided by γMs,fat. This
        /// value is the same for every anchor, so each data row repeats it.
        /// </summary>
        public static void print313_StahlversagenZug_DynaII(Document document)
        {

            // Berechnung Druckbereit Breite
            double width = (document.LastSection.PageSetup.PageWidth.Point -
                            document.LastSection.PageSetup.LeftMargin.Point -
                            document.LastSection.PageSetup.RightMargin.Point);

            // The table goes at the end of the last section, after whatever the caller has already
            // added there.
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;

            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // KeepTogether asks the renderer to keep the whole table on one page rather than split
            // it between rows.
            table.KeepTogether = true;

            //Erstellung Tabellen Raster
            Column column = table.AddColumn();
            // Column 0 is a narrow indent. Apart from the merged title and formula rows, it stays
            // empty in every row.
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            // Columns 1 to 12 hold the header and value cells. Together with column 0 they take 1
            // + 12 × 15 = 181 mm. That is why the last column starts at 181 mm before it is
            // resized.
            for (byte i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            column = table.AddColumn();
            column.Width = "181mm";
            // Column.Width is still 181 mm here, so tableWidth is the printable width minus the
            // fixed columns. For example, a printable width of 267 mm leaves 86 mm, in points, for
            // the last column.
            double tableWidth = width - column.Width.Point;
            // fixxing bug that word doesnt respect tablewidth with A4 landscape
            column.Width = tableWidth;

            // A spacer row with a fixed 2 mm height sits above the title. HeightRule.Exactly stops
            // it growing to fit the font.
            Row row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            row = table.AddRow();
            // MergeRight = 13 makes cell 0 span all 14 columns (0 through 13), so the title can
            // use the full table width.
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = row.Cells[0].AddParagraph();
            // The title joins three localized strings with a fixed year and chapter number. A
            // missing key in PrintLanguage would surface here.
            paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"] + 
                              " (" + PrintLanguage["EOTA_TR061"] + " 2020" + 
                              ", " + PrintLanguage["Kapitel"] + " 2.3)");
            paragraph.Format.Font.Bold = true;

            // Collects the anchors whose StatusNdsi is above zero. Only the count is used
            // afterwards: it decides whether the ψFN factor appears in the formula and as an extra
            // column.
            ObservableCollection<Duebel> usedDuebels = new ObservableCollection<Duebel>();
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                // StatusNdsi is indexed with the DuebelListe position, so both lists must be
                // aligned entry by entry.
                if (printingEinwirkung.Ergebnis.StatusNdsi[i] > 0)
                {
                    usedDuebels.Add(sharedMainWindow.mainViewModel.DuebelListe[i]);
                }
            }

            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed,s", "tief");
            paragraph.AddText(" ≤ ");
            // With zero or one anchor above zero, the inequality is printed without the ψFN factor
            // and its multiplication dot.
            if (usedDuebels.Count() > 1)
            {
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FN", "tief");
                paragraph.AddText(" · ");
            }
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            // AddSpace(10) puts ten spaces between the check and the definition of ΔNRd,s,E,n, so
            // both formulas sit on one line.
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");


            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // In the header row each cell also gets a bottom border, which draws a rule under the
            // column titles only.
            row = table.AddRow();
            // spalte moves to the next column after each header cell. Column 0 is the 1 mm indent
            // and is left empty, so the headers start at column 1, matching ii in the data rows.
            int spalte = 1;
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed,s", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            // This condition must match the one in the data loop. If only one of them adds the ψFN
            // cell, every value after it lands under the wrong header.
            if (usedDuebels.Count() > 1)
            {
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte].Borders.Bottom.Visible = true;
                spalte++;
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FN", "tief");
            }

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            // The last header is the utilization column. Its values are printed with three
            // decimals, while the others use two.
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N,s", "tief");

            // One row is written for every anchor in DuebelListe, including anchors whose status
            // is zero, which usedDuebels left out.
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                row = table.AddRow();
                // ii starts at 1 for the same reason as spalte in the header row, so each value
                // falls under its header.
                int ii = 1;
                paragraph = row.Cells[ii].AddParagraph();
                ii++;
                paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).DuebelNummer.ToString());

                paragraph = row.Cells[ii].AddParagraph();
                ii++;
                paragraph.AddText(printingEinwirkung.Ergebnis.DNEdi[i].ToString("0.00"));

                if (usedDuebels.Count() > 1)
                {
                    paragraph = row.Cells[ii].AddParagraph();
                    ii++;
                    // PsiFN is a single result value, so the same number is repeated in every
                    // anchor's row.
                    paragraph.AddText(printingEinwirkung.Ergebnis.PsiFN.ToString("0.00"));
                }
                paragraph = row.Cells[ii].AddParagraph();
                ii++;
                paragraph.AddText(printingEinwirkung.Ergebnis.NRdsEn[i].ToString("0.00"));

                paragraph = row.Cells[ii].AddParagraph();
                ii++;
                // The selected anchor's Av_dNRks0n entry at index 8 is printed under the
                // ΔNRk,s,0,∞ header. It is identical in every row.
                paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_dNRks0n[8].ToString("0.00"));

                paragraph = row.Cells[ii].AddParagraph();
                ii++;
                paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsNfatn.ToString("0.00"));

                paragraph = row.Cells[ii].AddParagraph();
                ii++;
                paragraph.AddText(printingEinwirkung.Ergebnis.StatusNdsi[i].ToString("0.000"));
                // The row whose utilization equals the overall StatusNds exactly is printed bold.
                // If several anchors share that value, each of them is bold.
                if (printingEinwirkung.Ergebnis.StatusNdsi[i].Equals(printingEinwirkung.Ergebnis.StatusNds))
                {
                    paragraph.Format.Font.Bold = true;
                }
            }
        }//print313_StahlversagenZug_DynaII

        //Stahlbruch (TR061 2020, Table 2.2)
        public static void print312_StahlversagenZug_DynaI(Document document)
        {

            // Berechnung Druckbereit Breite
            double width = (document.LastSection.PageSetup.PageWidth.Point -
                            document.LastSection.PageSetup.LeftMargin.Point -
                            document.LastSection.PageSetup.RightMargin.Point);

            // Writes the variant whose resistance depends on the load-cycle class in LastZyklus.
            // It has the same grid, spacing and width handling as print313, plus extra formula
            // rows and a second block for the characteristic values.
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;

            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            table.KeepTogether = true;

            //Erstellung Tabellen Raster
            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            for (byte i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            column = table.AddColumn();
            column.Width = "181mm";
            // Same remainder calculation as above: the last column receives the printable width
            // minus the 181 mm taken by columns 0 to 12.
            double tableWidth = width - column.Width.Point;
            // fixxing bug that word doesnt respect tablewidth with A4 landscape
            column.Width = tableWidth;

            Row row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = row.Cells[0].AddParagraph();
            // This title cites a table number, where the other method cites a chapter.
            paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"] + 
                              " (" + PrintLanguage["EOTA_TR061"] + " 2020" + 
                              ", " + PrintLanguage["Tabelle"] + " 2.2)");
            paragraph.Format.Font.Bold = true;

            // Only the count of anchors with positive StatusNdsi is used, in the same way as in
            // print313.
            ObservableCollection<Duebel> usedDuebels = new ObservableCollection<Duebel>();
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                if (printingEinwirkung.Ergebnis.StatusNdsi[i] > 0)
                {
                    usedDuebels.Add(sharedMainWindow.mainViewModel.DuebelListe[i]);
                }
            }

            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed,s", "tief");
            paragraph.AddText(" ≤ ");
            // The ψFN factor appears only when more than one anchor has a positive status. The
            // header and data rows below use the same test.
            if (usedDuebels.Count() > 1)
            {
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FN", "tief");
                paragraph.AddText(" · ");
            }
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            paragraph.AddSpace(10);

            // Appends the cycle-count range for LastZyklus to the formula line. For example, 4
            // prints "n ≤ 30 000". A value outside 0 to 8 matches no case and adds no range text.
            switch (printingEinwirkung.Ergebnis.LastZyklus)
            {
                case 8:
                    paragraph.AddText("n > 1 000 000");
                    break;
                case 7:
                    paragraph.AddText("n ≤ 1 000 000");
                    break;
                case 6:
                    paragraph.AddText("n ≤ 300 000");
                    break;
                case 5:
                    paragraph.AddText("n ≤ 100 000");
                    break;
                case 4:
                    paragraph.AddText("n ≤ 30 000");
                    break;
                case 3:
                    paragraph.AddText("n ≤ 10 000");
                    break;
                case 2:
                    paragraph.AddText("n ≤ 3 000");
                    break;
                case 1:
                    paragraph.AddText("n ≤ 1 000");
                    break;
                case 0:
                    paragraph.AddText("n = 1");
                    break;
            }

            // The second formula row defines ΔNRd,s,E,n, ΔNRd,s,0,n and NRd,s side by side,
            // separated by ten spaces each.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,0,n", "tief");
            // Plain AddText runs are interleaved with styled runs, so the parentheses and
            // operators keep the default style.
            paragraph.AddText(" · (1 - N");
            paragraph.AddFormattedText("Elod,s", "tief");
            paragraph.AddText(" / ");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s", "tief");
            paragraph.AddText(" ) ");
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,0,n", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,n", "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,N,fat,n", "tief");
            paragraph.AddSpace(10);
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,1", "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,N", "tief");

            // The third formula row shows how γMs,N,fat,n is interpolated between γMs,fat and
            // γMs,N, using the distance of ΔNRk,s,0,n from the ∞ value over the 1-to-∞ span.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,N,fat,n", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");
            paragraph.AddText(" + (");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,N", "tief");
            paragraph.AddText(" - ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");
            paragraph.AddText(" ) · ( ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,n", "tief");
            paragraph.AddText(" - ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddText(" ) / ( ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,1", "tief");
            paragraph.AddText(" - ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddText(" )");


            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // This header row has one more column than print313's (ΔNRd,s,0,n, NElod,s and NRd,s),
            // plus the optional ψFN column.
            row = table.AddRow();
            int spalte = 1;
            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed,s", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            if (usedDuebels.Count() > 1)
            {
                paragraph = row.Cells[spalte].AddParagraph();
                row.Cells[spalte].Borders.Bottom.Visible = true;
                spalte++;
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FN", "tief");
            }

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,0,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Elod,s", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[spalte].AddParagraph();
            row.Cells[spalte].Borders.Bottom.Visible = true;
            spalte++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N,s", "tief");

            // Per-anchor values come from arrays indexed by i. NRds0n and NRds are single values
            // repeated in each row.
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                row = table.AddRow();
                int ii = 1;
                paragraph = row.Cells[ii].AddParagraph();
                ii++;
                paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).DuebelNummer.ToString());

                paragraph = row.Cells[ii].AddParagraph();
                ii++;
                paragraph.AddText(printingEinwirkung.Ergebnis.DNEdi[i].ToString("0.00"));

                if (usedDuebels.Count() > 1)
                {
                    paragraph = row.Cells[ii].AddParagraph();
                    ii++;
                    paragraph.AddText(printingEinwirkung.Ergebnis.PsiFN.ToString("0.00"));
                }
                paragraph = row.Cells[ii].AddParagraph();
                ii++;
                paragraph.AddText(printingEinwirkung.Ergebnis.NRdsEn[i].ToString("0.00"));

                paragraph = row.Cells[ii].AddParagraph();
                ii++;
                paragraph.AddText(printingEinwirkung.Ergebnis.NRds0n.ToString("0.00"));

                paragraph = row.Cells[ii].AddParagraph();
                ii++;
                // NElodi is read per anchor, so it must have an entry for every index in
                // DuebelListe.
                paragraph.AddText(printingEinwirkung.Ergebnis.NElodi[i].ToString("0.00"));

                paragraph = row.Cells[ii].AddParagraph();
                ii++;
                paragraph.AddText(printingEinwirkung.Ergebnis.NRds.ToString("0.00"));

                paragraph = row.Cells[ii].AddParagraph();
                ii++;
                paragraph.AddText(printingEinwirkung.Ergebnis.StatusNdsi[i].ToString("0.000"));
                // The anchor whose utilization equals the overall StatusNds exactly is printed
                // bold, as in print313.
                if (printingEinwirkung.Ergebnis.StatusNdsi[i].Equals(printingEinwirkung.Ergebnis.StatusNds))
                {
                    paragraph.Format.Font.Bold = true;
                }
            }

            // breakRow is kept in a variable so its KeepWith can be set once the number of rows
            // after it is known.
            Row breakRow = table.AddRow(); // Enusure not page break between
            breakRow.Height = "2mm";
            breakRow.HeightRule = RowHeightRule.Exactly;

            // ix walks across the cells of the second block, starting at column 1 like the rows
            // above. ixx counts the rows that the spacer row must stay with.
            int ix = 1;
            row = table.AddRow();
            int ixx = 1;
            // This header row labels the six characteristic values of the selected anchor and the
            // partial factors, each cell with a bottom border.
            paragraph = row.Cells[ix].AddParagraph();
            row.Cells[ix].Borders.Bottom.Visible = true;
            ix++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");


            paragraph = row.Cells[ix].AddParagraph();
            row.Cells[ix].Borders.Bottom.Visible = true;
            ix++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,N,fat,n", "tief");

            paragraph = row.Cells[ix].AddParagraph();
            row.Cells[ix].Borders.Bottom.Visible = true;
            ix++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,1", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[ix].AddParagraph();
            row.Cells[ix].Borders.Bottom.Visible = true;
            ix++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,N", "tief");

            paragraph = row.Cells[ix].AddParagraph();
            row.Cells[ix].Borders.Bottom.Visible = true;
            ix++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");

            paragraph = row.Cells[ix].AddParagraph();
            row.Cells[ix].Borders.Bottom.Visible = true;
            ix++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            // ix goes back to column 1 so each value falls under its header. ixx is incremented
            // for the value row, which brings it to 2.
            ix = 1;
            row = table.AddRow();
            ixx++;
            paragraph = row.Cells[ix].AddParagraph();
            ix++;
            // LastZyklus is also used as the index into Av_dNRks0n, so it has to lie within that
            // array. The same value picks the cycle range printed by the switch.
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_dNRks0n[printingEinwirkung.Ergebnis.LastZyklus].ToString("0.00"));

            paragraph = row.Cells[ix].AddParagraph();
            ix++;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsNfatn.ToString("0.00"));

            paragraph = row.Cells[ix].AddParagraph();
            ix++;
            // Index 0 of Av_dNRks0n appears under the ΔNRk,s,0,1 header, which is also used as the
            // upper bound in the interpolation formula.
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_dNRks0n[0].ToString("0.00"));

            paragraph = row.Cells[ix].AddParagraph();
            ix++;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsN.ToString("0.00"));

            paragraph = row.Cells[ix].AddParagraph();
            ix++;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsfat.ToString("0.00"));

            paragraph = row.Cells[ix].AddParagraph();
            ix++;
            // Index 8 appears under the ΔNRk,s,0,∞ header, the same entry print313 prints as its
            // only resistance value.
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_dNRks0n[8].ToString("0.00"));

            // ixx is 2 at this point, so the spacer is kept with the header row and the value row
            // that follow it.
            breakRow.KeepWith = ixx; // Keep the spacer row together with the following rows on one page
        }
    }//DruckEditor
}
