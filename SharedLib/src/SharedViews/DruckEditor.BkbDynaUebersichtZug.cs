/*
 * Builds two MigraDoc report tables, appending each to document.LastSection, so the caller must
 * already have added a section. print452_BKB_Dyna takes the shear extremes from printingEinwirkung
 * and keeps only the positive or negative parts. It chooses and combines them by the edge name in
 * rand and lays out a heading, two direction columns each holding a rendered sketch, and three
 * labelled kN values per direction. print221_OverviewTension writes one row per tension failure
 * mode, showing action, resistance and a utilisation coloured red or green. Both read shared
 * static state (printingEinwirkung, PrintLanguage, tableVisible, sharedMainWindow), which must be
 * filled before either method is called.
 */
using System;
using System.Windows;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using SharedLib.ViewModels;
using SharedLib.Backend;

namespace SharedLib.SharedViews
{

    public partial class DruckEditor : Window
    {
        // Normal Kantenbruch
        public static void print452_BKB_Dyna(Document document, string rand)
        {
            // These five values stay 0 when rand matches none of the four exact, case-sensitive
            // edge names. The table is then still printed, with zero values and a heading without
            // an edge suffix.
            double VRdc1=0;
            double VRdc2 = 0;
            double VRdc3 = 0;
            double VAngndyn1 = 0;
            double VAngndyn2 = 0;


            //Komponenten des Gesamtschubvektors
            double VX = printingEinwirkung.VxdMax > 0 ? printingEinwirkung.VxdMax : 0;
            // VX and VY keep only positive maxima and VXN and VYN only negative minima, each
            // falling back to 0. For example, VxdMax = -2 gives VX = 0, and VxdMin = -3 gives VXN
            // = -3. The negative parts stay signed: squaring hides the sign in the resultants, but
            // VRdc3, VAngndyn1 and VAngndyn2 are printed with their sign.
            double VY = printingEinwirkung.VydMax > 0 ? printingEinwirkung.VydMax : 0;
            double VXN = printingEinwirkung.VxdMin < 0 ? printingEinwirkung.VxdMin : 0;
            double VYN = printingEinwirkung.VydMin < 0 ? printingEinwirkung.VydMin : 0;


            // For each edge, VRdc1 and VRdc2 are resultant magnitudes sqrt(a² + b²) of two chosen
            // components, and the other three values are single components. For "rechts" with VX =
            // 3, VY = 4 and VydMin = -2, VRdc1 = 5, VRdc2 = sqrt(9 + 4) ≈ 3.606 and VRdc3 = -2.
            switch (rand)
            {
                case "rechts":
                    VRdc1 = Math.Pow((Math.Pow(VX, 2) + Math.Pow(VY, 2)), 0.5);
                    VRdc2 = Math.Pow((Math.Pow(VX, 2) + Math.Pow(VYN, 2)), 0.5);
                    VRdc3 = VYN;
                    VAngndyn1 = VY;
                    VAngndyn2 = VXN;
                    _ = PrintLanguage["Rand"].ToString() + " cx+";
                    break;
                case "links":
                    VRdc1 = Math.Pow((Math.Pow(VXN, 2) + Math.Pow(VYN, 2)), 0.5);
                    VRdc2 = Math.Pow((Math.Pow(VXN, 2) + Math.Pow(VY, 2)), 0.5);
                    VRdc3 = VY;
                    VAngndyn1 = VYN;
                    VAngndyn2 = VX;
                    _ = PrintLanguage["Rand"].ToString() + " cx-";
                    break;
                case "oben":
                    VRdc1 = Math.Pow((Math.Pow(VY, 2) + Math.Pow(VXN, 2)), 0.5);
                    VRdc2 = Math.Pow((Math.Pow(VY, 2) + Math.Pow(VX, 2)), 0.5);
                    VRdc3 = VX;
                    VAngndyn1 = VXN;
                    VAngndyn2 = VYN;
                    _ = PrintLanguage["Rand"].ToString() + " cy+";
                    break;
                case "unten":
                    VRdc1 = Math.Pow((Math.Pow(VYN, 2) + Math.Pow(VX, 2)), 0.5);
                    VRdc2 = Math.Pow((Math.Pow(VYN, 2) + Math.Pow(VXN, 2)), 0.5);
                    VRdc3 = VXN;
                    VAngndyn1 = VX;
                    VAngndyn2 = VY;
                    _ = PrintLanguage["Rand"].ToString() + " cy-";
                    break;
            }


            //Erstellen der Ergebnistabelle
            Table table = document.LastSection.AddTable();
            // Borders follow the shared tableVisible flag. KeepTogether asks the renderer not to
            // split this table across a page break, so the sketches and their values stay on one
            // page.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            table.KeepTogether = true;

            // Usable width in points, the page width less the left and right margins. It is used
            // below to size the last column.
            double tableWidthTotUsed = (document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point);

            int numCells = 10;

            //Beginn erste Spalte
            Column column = table.AddColumn();

            // The 185 mm width is set only so abmessungenRest becomes the usable width minus 185
            // mm; the first column then ends up 5 mm wide. The widths add up to 5 + 10 × 18 = 185
            // mm, plus the remainder column, so the twelve columns fill the usable width exactly.
            column.Width = "185mm";
            double abmessungenRest = tableWidthTotUsed - column.Width.Point;
            column.Width = "5mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            //Ende erste Spalte


            //Beginn nachfolgende Spalten
            for (int i = 0; i < numCells; i++)
            {
                // Ten equal 18 mm columns with cell indices 1 to 10. The labels, values and merged
                // image cells below address them by these fixed indices.
                column = table.AddColumn();
                column.Width = "18mm";
                column.Format.Alignment = ParagraphAlignment.Left;
            }
            //Ende nachfolgende Spalten


            column = table.AddColumn(abmessungenRest);
            // The last column, index 11, takes whatever width is left over. No content is written
            // into it.
            column.Format.Alignment = ParagraphAlignment.Center;

            // A 10-point spacer row above the heading, with no content.
            table.AddRow().Height = 10;
            Row row = table.AddRow();
            // MergeRight = 9 makes cell 0 span columns 0 to 9, so the heading text can run across
            // the table.
            row.Cells[0].MergeRight = 9;
            Paragraph paragraph = row.Cells[0].AddParagraph();
            string randInfo = " " + PrintLanguage["Rand"].ToString();
            // Builds the edge suffix for the heading from the same four rand values as the first
            // switch. An unknown rand leaves only the translated edge label.
            switch (rand)
            {
                case "rechts":
                    randInfo += (" cx+");
                    break;

                case "oben":
                    randInfo += (" cy+");
                    break;

                case "links":
                    randInfo += (" cx-");
                    break;

                case "unten":
                    randInfo += (" cy-");
                    break;
            }
            paragraph.AddText(PrintLanguage["Betonkantenbruch"].ToString());
            // The heading names the edge and cites EOTA TR061, table 2.3, with all parts of the
            // text pulled from PrintLanguage.
            paragraph.AddText(randInfo + " (" + PrintLanguage["EOTA_TR061"].ToString() + " 2020, " + PrintLanguage["Tabelle"].ToString() + " 2.3)");
            paragraph.Format.Font.Bold = true;


            // MergeRight = 2 makes cells 3 to 5 and cells 8 to 10 into one three-column block
            // each, centred over the sketch area for direction 1 and direction 2.
            Row row11 = table.AddRow();
            row11.Cells[3].MergeRight = 2;
            paragraph = row11.Cells[3].AddParagraph();
            paragraph.AddText(PrintLanguage["Richtung"].ToString() + " 1");
            paragraph.Format.Alignment = ParagraphAlignment.Center;

            row11.Cells[8].MergeRight = 2;
            paragraph = row11.Cells[8].AddParagraph();
            paragraph.AddText(PrintLanguage["Richtung"].ToString() + " 2");
            paragraph.Format.Alignment = ParagraphAlignment.Center;

            // Row layout: label in cell 1 and value in cell 2 for direction 1, label in cell 6 and
            // value in cell 7 for direction 2. Values use three decimals, so 3.6055 prints as "=
            // 3.606  kN".
            Row row12 = table.AddRow();
            row12.Height = 20;
            paragraph = row12.Cells[1].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed,c+", "tief");
            paragraph = row12.Cells[2].AddParagraph();
            paragraph.AddText("= " + VRdc1.ToString("0.000") + "  kN");

            paragraph = row12.Cells[6].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed,c+", "tief");
            paragraph = row12.Cells[7].AddParagraph();
            paragraph.AddText("= " + VRdc2.ToString("0.000") + "  kN");

            row12.Cells[3].MergeRight = 2;
            // MergeRight = 2 with MergeDown = 3 makes the sketch cell cover columns 3 to 5 of this
            // row and the next three rows (row20, row21 and the final sizing row).
            row12.Cells[3].MergeDown = 3;

            // https://stackoverflow.com/questions/13392139/migigradoc-insert-image-into-particular-cell
            double bildPlatzHoehe = ((Unit)"35mm").Point;
            // The sketch box is 35 mm square by default and 60 mm square when
            // SelectedLaengeAusdruck.Id is 2. Height and width are set by separate but identical
            // checks.
            if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
            {
                bildPlatzHoehe = ((Unit)"60mm").Point;
            }
            // Centres the value texts vertically within the 20-point row, next to the tall merged
            // sketch cell.
            row12.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            double bildPlatzBreite = ((Unit)"35mm").Point;
            if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
            {
                bildPlatzBreite = ((Unit)"60mm").Point;
            }
            paragraph = row12.Cells[3].AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            // The sketch bytes are embedded as an in-memory image. The last argument picks
            // direction 1 or 2.
            var image = BildInRenderDpi(paragraph.AddImage, getPictureBKBdyna(bildPlatzBreite, bildPlatzHoehe, rand, 1));
            // Scaling only happens for an anchor plate whose Id is positive and not 30000;
            // otherwise the image keeps the size returned by BildInRenderDpi. The plate ratio
            // DimxText / DimyText is compared with the box ratio, which is 1 for a square box.
            // Dimx 200 and Dimy 100 give 2 > 1, so the width is pinned to the box width.
            // LockAspectRatio then lets the other side follow proportionally.
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                if (ivm.DimxText / ivm.DimyText > bildPlatzBreite / bildPlatzHoehe)
                {
                    image.Width = bildPlatzBreite;
                }
                else
                {
                    image.Height = bildPlatzHoehe;
                }
                image.LockAspectRatio = true;
            }

            row12.Cells[8].MergeRight = 2;
            // The direction 2 sketch occupies columns 8 to 10 and the same four rows, mirroring
            // the direction 1 cell.
            row12.Cells[8].MergeDown = 3;
            row12.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row12.Cells[8].AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            // The same drawing call with direction 2 and the same box size. The image variable now
            // refers to this second image, and the final row height is taken from it.
            image = BildInRenderDpi(paragraph.AddImage, getPictureBKBdyna(bildPlatzBreite, bildPlatzHoehe, rand, 2));
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                if (ivm.DimxText / ivm.DimyText > bildPlatzBreite / bildPlatzHoehe)
                {
                    image.Width = bildPlatzBreite;
                }
                else
                {
                    image.Height = bildPlatzHoehe;
                }
                image.LockAspectRatio = true;
            }

            // The second value row shows VRdc3 for direction 1 and VAngndyn1 for direction 2, both
            // labelled Ed,c- and possibly negative.
            Row row20 = table.AddRow();
            row20.Height = 20;
            paragraph = row20.Cells[1].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed,c-", "tief");
            paragraph = row20.Cells[2].AddParagraph();
            paragraph.AddText("= " + VRdc3.ToString("0.000") + "  kN");

            paragraph = row20.Cells[6].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed,c-", "tief");
            paragraph = row20.Cells[7].AddParagraph();
            paragraph.AddText("= " + VAngndyn1.ToString("0.000") + "  kN");

            row20.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;


            // The third value row labels both directions Ed,cp and prints VAngndyn2 in both value
            // cells.
            Row row21 = table.AddRow();
            row21.Height = 20;
            paragraph = row21.Cells[1].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed,cp", "tief");
            paragraph = row21.Cells[2].AddParagraph();
            paragraph.AddText("= " + VAngndyn2.ToString("0.000") + "  kN");

            paragraph = row21.Cells[6].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed,cp", "tief");
            paragraph = row21.Cells[7].AddParagraph();
            paragraph.AddText("= " + VAngndyn2.ToString("0.000") + "  kN");
            row21.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;



            // The last row gives the merged sketch cells room to extend below the three 20-point
            // value rows. Its height is the second image's height less 40 points, so an image 170
            // points high yields a 130-point row.
            table.AddRow().Height = (MigraDocCore.DocumentObjectModel.Unit)(image.Height - 40);

            // At this point the table has 7 rows (spacer, heading, row11, row12, row20, row21,
            // sizing row). KeepWith = 7 - 3 = 4 keeps row11 on the same page as the four rows
            // after it.
            row11.KeepWith = table.Rows.Count - 3;
        }

        /// <summary>
        /// Appends the tension overview table. It has a header row followed by steel failure,
        /// concrete cone, a pull-out row chosen by anchor type, and splitting. Each check shows
        /// action, resistance and utilisation, with red marking a rounded utilisation above 1.
        /// </summary>
        public static void print221_OverviewTension(Document document)
        {

            // Usable width in points, the page width minus the left and right margins. The first
            // column takes what the fixed columns leave.
            double tableWidthTotUsed = (document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point);

            string indexAddition = "";

            // The suffix is appended to every N subscript in the table. Id 1 turns "Ed" into
            // "Ed,eq" and Id 2 into "Ed,fi"; any other Id leaves the subscripts unchanged.
            switch (printingEinwirkung.SelectedEinwirkung.Id)
            {
                case 1:
                    indexAddition = (",eq");
                    break;

                case 2:
                    indexAddition = (",fi");
                    break;
            }

            //Erstellen der Ergebnistabelle
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            //Beginn erste Spalte
            Column column = table.AddColumn();

            // The 120 mm equals the sum of the seven fixed columns (15 + 10 + 15 + 25 + 25 + 25 +
            // 5). The first column therefore gets the usable width minus 120 mm, and the table
            // spans the full usable width.
            column.Width = "120mm";
            double abmessungenRest = tableWidthTotUsed - column.Width.Point;
            column.Width = abmessungenRest;
            column.Format.Alignment = ParagraphAlignment.Left;
            //Ende erste Spalte

            //Beginn zweite Spalte
            column = table.AddColumn();
            // Columns 1 to 3 hold the verification inequality: left symbol right-aligned, "≤"
            // centred, right symbol left-aligned. This makes the inequality read as one centred
            // expression.
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Right;
            //Ende zweite Spalte

            //Beginn dritte Spalte
            column = table.AddColumn();
            column.Width = "10mm";
            column.Format.Alignment = ParagraphAlignment.Center;
            //Ende dritte Spalte

            //Beginn vierte Spalte
            column = table.AddColumn();
            column.Width = "15mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            //Ende vierte Spalte

            //Beginn fünfte Spalte
            column = table.AddColumn();
            // Columns 4, 5 and 6 are right-aligned numeric columns for action, resistance and
            // utilisation. Column 7 is a 5 mm right-hand margin.
            column.Width = "25mm";
            column.Format.Alignment = ParagraphAlignment.Right;
            //Ende fünfte Spalte

            //Beginn sechste Spalte
            column = table.AddColumn();
            column.Width = "25mm";
            column.Format.Alignment = ParagraphAlignment.Right;
            //Ende sechste Spalte

            //Beginn siebte Spalte
            column = table.AddColumn();
            column.Width = "25mm";
            column.Format.Alignment = ParagraphAlignment.Right;
            //Ende siebte Spalte

            //Beginn achte Spalte
            column = table.AddColumn();
            column.Width = "5mm";
            column.Format.Alignment = ParagraphAlignment.Right;
            //Ende achte Spalte

            Row row = table.AddRow();

            // In the header row, the verification heading merges cells 1 to 3 over the inequality
            // columns. Cells 4 and 5 show N with the Ed or Rd subscript plus the kN unit.
            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Versagensart"].ToString());
            row[1].MergeRight = 2;
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Erforderliche_Nachweise"].ToString());
            paragraph = row.Cells[4].AddParagraph();
            paragraph.AddText("N");
            // Subscripts use the paragraph style named "tief" and superscripts the one named
            // "hoch". These names are looked up in the document's styles when rendering.
            paragraph.AddFormattedText("Ed" + indexAddition, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[5].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd" + indexAddition, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = row.Cells[6].AddParagraph();
            paragraph.AddText(PrintLanguage["Auslastung"].ToString());

            // Steel failure compares MaxZuglast with NRds and shows StatusNds as utilisation, all
            // with two decimals except the percentage.
            Row row1 = table.AddRow();
            paragraph = row1.Cells[0].AddParagraph(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString());
            paragraph = row1.Cells[1].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("h", "hoch");
            paragraph.AddFormattedText("Ed" + indexAddition, "tief");
            paragraph = row1.Cells[2].AddParagraph();
            paragraph.AddText("  ≤  ");
            paragraph = row1.Cells[3].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s" + indexAddition, "tief");
            paragraph = row1.Cells[4].AddParagraph();
            paragraph.AddText(printingEinwirkung.Ergebnis.MaxZuglast.ToString("0.00"));
            paragraph = row1.Cells[5].AddParagraph();
            paragraph.AddText(printingEinwirkung.Ergebnis.NRds.ToString("0.00"));
            paragraph = row1.Cells[6].AddParagraph();
            // The utilisation is rounded to three decimals, midpoint away from zero, before the
            // comparison. 1.0004 rounds to 1.000 and stays green, while 1.0005 rounds to 1.001 and
            // turns red. The "0.0 %" format multiplies by 100, so 1.0004 is shown as "100.0 %".
            if (Math.Round(printingEinwirkung.Ergebnis.StatusNds, 3, MidpointRounding.AwayFromZero) > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusNds.ToString("0.0 %"), "red");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusNds.ToString("0.0 %"), "green");
            }

            Row row2 = table.AddRow();
            // The concrete cone row reads FgEd, FRd and StatusFd from MassgBetonausbruchGesamt,
            // using the same red/green rule as the steel row.
            paragraph = row2.Cells[0].AddParagraph(PrintLanguage["Kegelfoermiger_Betonausbruch"].ToString());
            paragraph = row2.Cells[1].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("g", "hoch");
            paragraph.AddFormattedText("Ed" + indexAddition, "tief");
            paragraph = row2.Cells[2].AddParagraph();
            paragraph.AddText("  ≤  ");
            paragraph = row2.Cells[3].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,c" + indexAddition, "tief");
            paragraph = row2.Cells[4].AddParagraph();
            paragraph.AddText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.FgEd.ToString("0.00"));
            paragraph = row2.Cells[5].AddParagraph();
            paragraph.AddText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.FRd.ToString("0.00"));
            paragraph = row2.Cells[6].AddParagraph();
            if (Math.Round(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.StatusFd, 3, MidpointRounding.AwayFromZero) > 1)
            {
                
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.StatusFd.ToString("0.0 %"), "red");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.StatusFd.ToString("0.0 %"), "green");
            }

            // Chemical anchors get the combined pull-out and concrete failure row; other anchors
            // get plain pull-out. Both rows sit at the same position, use the Rd,p symbol and read
            // their values from different result fields.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
            {
                Row row3 = table.AddRow();
                paragraph = row3.Cells[0].AddParagraph();
                paragraph.AddText(PrintLanguage["Kombiniertes_Versagen_durch_Herausziehen_und_Betonausbruch"].ToString());
                paragraph = row3.Cells[1].AddParagraph();
                paragraph.AddText("N");
                paragraph.AddFormattedText("g", "hoch");
                paragraph.AddFormattedText("Ed" + indexAddition, "tief");
                paragraph = row3.Cells[2].AddParagraph();
                paragraph.AddText("  ≤  ");
                paragraph = row3.Cells[3].AddParagraph();
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,p" + indexAddition, "tief");
                // A combined-failure StatusFd of zero or below prints dashes in the three value
                // cells instead of numbers.
                if (printingEinwirkung.Ergebnis.MassgKombBetonausbruchGesamt.StatusFd > 0)
                {
                    paragraph = row3.Cells[4].AddParagraph();
                    paragraph.AddText(printingEinwirkung.Ergebnis.MassgKombBetonausbruchGesamt.FEd.ToString("0.00"));
                    paragraph = row3.Cells[5].AddParagraph();
                    paragraph.AddText(printingEinwirkung.Ergebnis.MassgKombBetonausbruchGesamt.FRd.ToString("0.00"));
                    paragraph = row3.Cells[6].AddParagraph();
                    if (Math.Round(printingEinwirkung.Ergebnis.MassgKombBetonausbruchGesamt.StatusFd, 3, MidpointRounding.AwayFromZero) > 1)
                    {
                        paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgKombBetonausbruchGesamt.StatusFd.ToString("0.0 %"), "red");
                    }
                    else
                    {
                        paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgKombBetonausbruchGesamt.StatusFd.ToString("0.0 %"), "green");
                    }
                }
                else
                {
                    paragraph = row3.Cells[4].AddParagraph();
                    paragraph.AddText("-  ");
                    paragraph = row3.Cells[5].AddParagraph();
                    paragraph.AddText("-  ");
                    paragraph = row3.Cells[6].AddParagraph();
                    paragraph.AddText("-  ");
                }
            }
            else
            {
                Row row3 = table.AddRow();
                paragraph = row3.Cells[0].AddParagraph();
                paragraph.AddText(PrintLanguage["Herausziehen_des_Befestigungselementes"].ToString());
                paragraph = row3.Cells[1].AddParagraph();
                paragraph.AddText("N");
                paragraph.AddFormattedText("h", "hoch");
                paragraph.AddFormattedText("Ed" + indexAddition, "tief");
                paragraph = row3.Cells[2].AddParagraph();
                paragraph.AddText("  ≤  ");
                paragraph = row3.Cells[3].AddParagraph();
                paragraph.AddText("N");
                paragraph.AddFormattedText("Rd,p" + indexAddition, "tief");
                // For pull-out, StatusNdp of zero or below replaces the numbers with a "not
                // necessary" note. The row otherwise reuses MaxZuglast as the action, against
                // NRdp.
                if (printingEinwirkung.Ergebnis.StatusNdp > 0)
                {
                    paragraph = row3.Cells[4].AddParagraph();
                    paragraph.AddText(printingEinwirkung.Ergebnis.MaxZuglast.ToString("0.00"));
                    paragraph = row3.Cells[5].AddParagraph();
                    paragraph.AddText(printingEinwirkung.Ergebnis.NRdp.ToString("0.00"));
                    paragraph = row3.Cells[6].AddParagraph();
                    if (Math.Round(printingEinwirkung.Ergebnis.StatusNdp, 3, MidpointRounding.AwayFromZero) > 1)
                    {
                        paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusNdp.ToString("0.0 %"), "red");
                    }
                    else
                    {
                        paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusNdp.ToString("0.0 %"), "green");
                    }
                }
                else
                {
                    // MergeRight = 2 joins cells 4 to 6 so the note can use the width of all three
                    // value columns. AddSpace(10) appends ten spaces after the text.
                    row3.Cells[4].MergeRight = 2;
                    paragraph = row3.Cells[4].AddParagraph();
                    paragraph.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                    paragraph.AddSpace(10);
                }
            }

            Row row4 = table.AddRow();
            // The splitting row follows the same pattern as the concrete cone row, with the Rd,sp
            // resistance symbol.
            paragraph = row4.Cells[0].AddParagraph(PrintLanguage["Betonspalten_lang"].ToString());
            paragraph = row4.Cells[1].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("g", "hoch");
            paragraph.AddFormattedText("Ed" + indexAddition, "tief");
            paragraph = row4.Cells[2].AddParagraph();
            paragraph.AddText("   ≤  ");
            paragraph = row4.Cells[3].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,sp" + indexAddition, "tief");

            // A null MassgSpaltenGesamt is handled like a status of zero or below: both print the
            // merged "not necessary" note.
            if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt != null)
            {
                if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd > 0)
                {
                    paragraph = row4.Cells[4].AddParagraph();
                    paragraph.AddText(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.FgEd.ToString("0.00"));
                    paragraph = row4.Cells[5].AddParagraph();
                    paragraph.AddText(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.FRd.ToString("0.00"));
                    paragraph = row4.Cells[6].AddParagraph();
                    if (Math.Round(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd, 3, MidpointRounding.AwayFromZero) > 1)
                    {
                        paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd.ToString("0.0 %"), "red");
                    }
                    else
                    {
                        paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd.ToString("0.0 %"), "green");
                    }
                }
                else
                {
                    row4.Cells[4].MergeRight = 2;
                    paragraph = row4.Cells[4].AddParagraph();
                    paragraph.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                    paragraph.AddSpace(10);
                }
            }
            else
            {
                row4.Cells[4].MergeRight = 2;
                paragraph = row4.Cells[4].AddParagraph();
                paragraph.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                paragraph.AddSpace(10);
            }
        }
    }
}
