/*
 * Appends a "Dübelkräfte" section to the last section of a MigraDoc document. It prints each
 * anchor's Vx,Ed and Vy,Ed shear components twice, once for shear loads moved to the centroid
 * without moment and once for loads from moment alone, each time beside a drawing. A nested table
 * then lists, per concrete edge-failure group and for two directions, the perpendicular and
 * parallel shear sums, the moment and their resultant. Load values, translations, view-model data
 * and the flag that controls table borders come from class-level state, which must be set before
 * the call; the data itself comes from the passed FallBetonkantenbruch.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using SharedLib.Backend;
using SharedLib.Models;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {     
        /// <summary>
        /// Writes everything into one new outer table with eight columns. Columns 1 to 3 hold
        /// per-anchor text, columns 4 to 7 are merged for titles and images, and column 0 is a
        /// narrow indent. The final row of the outer table carries the nested group table.
        /// </summary>
        public static void print45_Duebelkraefte(MigraDocCore.DocumentObjectModel.Document document, FallBetonkantenbruch fallBetonkantenbruch)
        {
            // Printable width in points, meaning page width minus the left and right margins; the
            // last column of each table absorbs whatever the fixed columns leave over.
            var pageWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;


            var table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            int num = 5;

            var column = table.AddColumn();
            column.Width = "120mm";

            // Setting the first column to 120 mm here only serves to convert 120 mm to points, the
            // combined width of the fixed columns (5 + 15 + 5 × 20). The remainder becomes the
            // last column's width, and the real 5 mm width is assigned right after.
            double tableWidth = pageWidth - column.Width.Point;

            column.Width = "5mm";
            column.Format.Alignment = ParagraphAlignment.Left;


            column = table.AddColumn();
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Center;


            for (int i = 0; i < num; i++)
            {
                column = table.AddColumn();
                column.Width = "20mm";
                column.Format.Alignment = ParagraphAlignment.Center;
                
            }

            // With 5 + 15 + 100 mm of fixed columns plus this remainder, the outer table spans
            // exactly the printable width.
            column = table.AddColumn(tableWidth);
            column.Format.Alignment = ParagraphAlignment.Center;

            // Empty 12 pt row that separates this block from preceding content.
            var leerzeile = table.AddRow();
            leerzeile.Height = 12;

            // Title row: cells 1 to 3 are merged for the case name, and cells 4 to 7 are merged
            // for the load summary. This row is the one later told to keep with the rest of the
            // table.
            var row = table.AddRow();
            row.Cells[1].MergeRight = 2;
            var paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText("Querlasten ohne Moment in SP verschoben");
            row.Cells[4].MergeRight = 3;
            paragraph = row.Cells[4].AddParagraph();

            // Loads are printed with three decimals; Mzd is fixed to 0 because this block shows
            // the case without moment.
            paragraph.AddText("Vxd: " + printingEinwirkung.Vxd.ToString("0.000") 
                + "  kN / Vyd: " + printingEinwirkung.Vyd.ToString("0.000") + "  kN / Mzd: 0 kNm\n");
            paragraph.AddText("Lastangriffspunkt(x,y): (" + sharedMainWindow.mainViewModel.VerschiebungDlx.ToString() + ", " + sharedMainWindow.mainViewModel.VerschiebungDly.ToString() + ")");
            
            
            var header = table.AddRow();
            paragraph = header.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
            paragraph = header.Cells[2].AddParagraph();
            paragraph.AddText("V");
            // The subscript part is added as formatted text with the document style "tief", so "V"
            // plus "x,Ed" prints as one symbol.
            paragraph.AddFormattedText("x,Ed", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = header.Cells[3].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("y,Ed", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            // Both lists are ordered by element index 2, the anchor number. This puts rank i of
            // Qsort and Msort on the same anchor when both lists carry the same set of numbers.
            var Qsort = fallBetonkantenbruch.Querlasten_V_Rand.OrderBy(oq => oq.ElementAt(2));
            var Msort = fallBetonkantenbruch.Querlasten_M.OrderBy(om => om.ElementAt(2));

            header.Cells[4].MergeRight = 3;
            // The image cell spans columns 4 to 7 and extends down by one row per entry in
            // DuebelListe, covering the per-anchor rows added below.
            header.Cells[4].MergeDown = sharedMainWindow.mainViewModel.DuebelListe.Count();

            double imageLines = 60;
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 3)
            {
                // Image height in points grows with the number of anchors and never drops below
                // 60. For 5 anchors, 15 + 5 × 12 = 75; for 4 anchors it gives 63; for 3 or fewer
                // it stays 60.
                imageLines = Math.Max(imageLines, 15 + sharedMainWindow.mainViewModel.DuebelListe.Count() * 12);
            }


            header.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;

            paragraph = header.Cells[4].AddParagraph();
            // The drawing for the "V" case is requested with a width of tableWidth − 20 and a
            // height of imageLines, then placed through BildInRenderDpi.
            var image = BildInRenderDpi(paragraph.AddImage, getPictureBKB(0, tableWidth - 20, imageLines, fallBetonkantenbruch, "V"));

            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                // Fits the image into a box of width tableWidth − 30 and height imageLines by
                // comparing aspect ratios. For example, with a box of 120 × 60 (ratio 2) and a
                // plate ratio of Dimx/Dimy = 3, the plate is wider, so the width is fixed at 120;
                // otherwise the height is fixed at 60.
                if (ivm.DimxText / ivm.DimyText > (tableWidth - 30) / imageLines)
                {
                    image.Width = tableWidth - 30;
                }
                else
                {
                    image.Height = imageLines;
                }
                // With one dimension set and the aspect ratio locked, the other dimension follows
                // the picture's proportions instead of being stretched.
                image.LockAspectRatio = true;
            }

            // One row per shear entry: the anchor number without formatting, followed by Vx and Vy
            // with three decimals, taken from tuple positions 2, 0 and 1.
            for (int i = 0; i < fallBetonkantenbruch.Querlasten_V_Rand.Count(); i++)
            {
                var row1 = table.AddRow();
                paragraph = row1.Cells[1].AddParagraph();
                paragraph.AddText(Qsort.ElementAt(i)[2].ToString());
                paragraph = row1.Cells[2].AddParagraph();
                paragraph.AddText(Qsort.ElementAt(i)[0].ToString("0.000"));
                paragraph = row1.Cells[3].AddParagraph();
                paragraph.AddText(Qsort.ElementAt(i)[1].ToString("0.000"));

            }

            // Second block, with the same layout as the first, for the loads caused by the moment
            // alone; Vxd and Vyd are fixed to 0 and MzdSP is shown instead.
            var row0 = table.AddRow();
            row0.Cells[1].MergeRight = 2;
            paragraph = row0.Cells[1].AddParagraph();
            paragraph.AddText("Querlasten nur aus Moment\n (MzEd oder exzentrische Anordnung)");
            row0.Cells[4].MergeRight = 3;
            paragraph = row0.Cells[4].AddParagraph();

            paragraph.AddText("Vxd: 0 kN / Vyd: 0 kN / Mzd:" + printingEinwirkung.MzdSP.ToString("0.000") + "kNm\n");
            paragraph.AddText("Lastangriffspunkt(x,y): (" + sharedMainWindow.mainViewModel.VerschiebungDlx.ToString() + ", " + sharedMainWindow.mainViewModel.VerschiebungDly.ToString() + ")");


            var header2 = table.AddRow();
            paragraph = header2.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
            paragraph = header2.Cells[2].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("x,Ed", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            paragraph = header2.Cells[3].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("y,Ed", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
            header2.Cells[4].MergeRight = 3;
            header2.Cells[4].MergeDown = sharedMainWindow.mainViewModel.DuebelListe.Count();

            // Recomputed with the same rule as above so the second image gets the same box height
            // as the first.
            imageLines = 60;
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 3)
            {
                imageLines = Math.Max(imageLines, 15 + sharedMainWindow.mainViewModel.DuebelListe.Count() * 12);
            }


            header2.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;

            paragraph = header2.Cells[4].AddParagraph();
            image = BildInRenderDpi(paragraph.AddImage, getPictureBKB(0, tableWidth - 20, imageLines, fallBetonkantenbruch, "M"));

            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                if (ivm.DimxText / ivm.DimyText > (tableWidth - 30) / imageLines)
                {
                    image.Width = tableWidth - 30;
                }
                else
                {
                    image.Height = imageLines;
                }
                image.LockAspectRatio = true;
            }

            // The row count and anchor numbers come from the shear list Qsort, while the values
            // come from Msort at the same sorted rank; both lists are sorted on the same key so
            // the ranks line up.
            for (int i = 0; i < fallBetonkantenbruch.Querlasten_V_Rand.Count(); i++)
            {
                var row1 = table.AddRow();
                paragraph = row1.Cells[1].AddParagraph();
                paragraph.AddText(Qsort.ElementAt(i)[2].ToString());
                paragraph = row1.Cells[2].AddParagraph();
                paragraph.AddText(Msort.ElementAt(i)[0].ToString("0.000"));
                paragraph = row1.Cells[3].AddParagraph();
                paragraph.AddText(Msort.ElementAt(i)[1].ToString("0.000"));

            }
            // The last outer row merges all eight columns (0 plus 7 to the right), and the group
            // table is nested inside that cell.
            var row2 = table.AddRow();
            row2.Cells[0].MergeRight = 7;
            var tableInTable = row2.Cells[0].Elements.AddTable();
            tableInTable.Borders.Visible = DruckEditor.tableVisible;
            tableInTable.TopPadding = 2;
            tableInTable.BottomPadding = 2;
            tableInTable.Format.Font.Size = 8;

            num = 4;

            column = tableInTable.AddColumn();
            column.Width = "171mm";

            // Same width trick as the outer table: 171 mm converted to points and subtracted from
            // the printable width. The fixed columns below add up to 2 + 15 + 4 × 18 + 8 + 4 × 18
            // = 169 mm.
            tableWidth = pageWidth - column.Width.Point;

            column.Width = "2mm";
            column.Format.Alignment = ParagraphAlignment.Left;


            column = tableInTable.AddColumn();
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Center;


            for (int i = 0; i < num; i++)
            {
                column = tableInTable.AddColumn();
                column.Width = "18mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            // Narrow spacer column 6 that separates the "Richtung 1" block (columns 1 to 5) from
            // the "Richtung 2" block (columns 7 to 11).
            column = tableInTable.AddColumn();
            column.Width = "8mm";
            column.Format.Alignment = ParagraphAlignment.Center;


            for (int i = 0; i < num; i++)
            {
                column = tableInTable.AddColumn();
                column.Width = "18mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            column = tableInTable.AddColumn(tableWidth);
            column.Format.Alignment = ParagraphAlignment.Center;

            // Intentionally empty row above the direction titles.
            var header0 = tableInTable.AddRow();

            var header1 = tableInTable.AddRow();
            paragraph = header1.Cells[1].AddParagraph();
            // With num = 4, "Richtung 1" spans cells 1 to 5, and "Richtung 2" starts at cell 3 +
            // num = 7 and spans cells 7 to 11.
            header1.Cells[1].MergeRight = num;
            paragraph.AddText("Richtung 1");
            header1.Cells[3 + num].MergeRight = num;
            paragraph = header1.Cells[3 + num].AddParagraph();
            paragraph.AddText("Richtung 2");

            var header3 = tableInTable.AddRow();
            paragraph = header3.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            paragraph = header3.Cells[2].AddParagraph();
            paragraph.AddText("Q senkrecht zum Rand");
            paragraph = header3.Cells[3].AddParagraph();
            paragraph.AddText("Q parallel zum Rand");
            paragraph = header3.Cells[4].AddParagraph();
            paragraph.AddText("Moment");
            paragraph = header3.Cells[5].AddParagraph();
            paragraph.AddText("V");
            paragraph = header3.Cells[7].AddParagraph();
            paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            paragraph = header3.Cells[8].AddParagraph();
            paragraph.AddText("Q senkrecht zum Rand");
            paragraph = header3.Cells[9].AddParagraph();
            paragraph.AddText("Q parallel zum Rand");
            paragraph = header3.Cells[10].AddParagraph();
            paragraph.AddText("Moment");
            paragraph = header3.Cells[11].AddParagraph();
            paragraph.AddText("V");



            // One row per edge-failure group, numbered from 1, with direction 1 values in cells 1
            // to 5 and the mirrored direction 2 values in cells 7 to 11. The format "0.00#" prints
            // two or three decimals.
            for (int i = 0; i < fallBetonkantenbruch.Betonkantenbrueche.Count(); i++)
            {
                var row1 = tableInTable.AddRow();
                paragraph = row1.Cells[1].AddParagraph();
                paragraph.AddText((i + 1).ToString());
                paragraph = row1.Cells[2].AddParagraph();
                paragraph.AddText(fallBetonkantenbruch.Betonkantenbrueche[i].SumQskr1.ToString("0.00#"));
                paragraph = row1.Cells[3].AddParagraph();
                paragraph.AddText(fallBetonkantenbruch.Betonkantenbrueche[i].SumQpar1.ToString("0.00#"));
                paragraph = row1.Cells[4].AddParagraph();
                paragraph.AddText(fallBetonkantenbruch.Betonkantenbrueche[i].Moment1.ToString("0.00#"));
                paragraph = row1.Cells[5].AddParagraph();
                // Resultant V is the vector length of the parallel and perpendicular sums. For
                // example, SumQskr1 = 3 and SumQpar1 = 4 give √(9 + 16) = 5, printed as "5.00".
                var vqx = Math.Sqrt(Math.Pow(fallBetonkantenbruch.Betonkantenbrueche[i].SumQpar1, 2) + Math.Pow(fallBetonkantenbruch.Betonkantenbrueche[i].SumQskr1, 2));
                paragraph.AddText(vqx.ToString("0.00#"));
                // Offsets of 3 + num through 7 + num map the direction 2 values onto cells 7 to
                // 11, mirroring cells 1 to 5 of direction 1.
                paragraph = row1.Cells[3 + num].AddParagraph();
                paragraph.AddText((i + 1).ToString());
                paragraph = row1.Cells[4 + num].AddParagraph();
                paragraph.AddText(fallBetonkantenbruch.Betonkantenbrueche[i].SumQskr2.ToString("0.00#"));
                paragraph = row1.Cells[5 + num].AddParagraph();
                paragraph.AddText(fallBetonkantenbruch.Betonkantenbrueche[i].SumQpar2.ToString("0.00#"));
                paragraph = row1.Cells[6 + num].AddParagraph();
                paragraph.AddText(fallBetonkantenbruch.Betonkantenbrueche[i].Moment2.ToString("0.00#"));
                paragraph = row1.Cells[7 + num].AddParagraph();
                vqx = Math.Sqrt(Math.Pow(fallBetonkantenbruch.Betonkantenbrueche[i].SumQpar2, 2) + Math.Pow(fallBetonkantenbruch.Betonkantenbrueche[i].SumQskr2, 2));
                paragraph.AddText(vqx.ToString("0.00#"));

            }

            // Legend row below the group table: cells 0 to 4, 5 to 7 and 8 to 11 each hold one
            // formula text.
            var row3 = tableInTable.AddRow();
            row3.Cells[0].MergeRight = 4;
            paragraph = row3.Cells[0].AddParagraph();
            paragraph.AddText("V = SQRT(SumQskr^2 + SumQpar^2)");
            row3.Cells[5].MergeRight = 2;
            paragraph = row3.Cells[5].AddParagraph();
            paragraph.AddText("ev = M / V");
            row3.Cells[8].MergeRight = 3;
            paragraph = row3.Cells[8].AddParagraph();
            paragraph.AddText("alphaV = Atan(sumQpar/sumQskr)");

            // The title row sits at index 1 after the spacer row, so Rows.Count − 2 counts every
            // outer row after it. This keeps the whole block on one page with its title. It has to
            // run last, once all outer rows exist.
            row.KeepWith = table.Rows.Count - 2;
        }

    }
}
