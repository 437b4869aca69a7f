/*
 * Builds the anchor-force table for the load case held in printingEinwirkung and appends it to the
 * last section of a MigraDoc document. The table has a header row of force columns, one row per
 * entry of DuebelListe, and summary rows for resultant tension and compression. A tall right-hand
 * cell merged downward holds a bookmark, the anchor-plate picture and optional stress checks.
 * Layout choices read shared state (printingEinwirkung, sharedMainWindow.mainViewModel, ivm,
 * PrintLanguage, tableVisible). A running height budget, heighEinw, sets the last filler row so
 * the left rows fill the picture cell's height.
 */
using System;
using System.Linq;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Shapes;
using SharedLib.Backend;
using Document = MigraDocCore.DocumentObjectModel.Document;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für Druckeditor.xaml
    /// </summary>
    public partial class DruckEditor
    {

        #region einwirkungen

        /// <summary>
        /// Needs printingEinwirkung with Ergebnis filled, and a document with at least one section.
        /// Everything is appended to document.LastSection, after its existing content.
        /// </summary>
        public static void print211_Schnittkraefte(Document document)
        {

            // Usable text width of the section in points: page width minus left and right margins.
            double cWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            // Suffix added to every force subscript: Einwirkung Id 1 gives ",eq", Id 2 gives
            // ",fi", and any other Id adds nothing.
            string eq = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) eq = ",eq";
            if (printingEinwirkung.SelectedEinwirkung.Id == 2) eq = ",fi";
            Table table211 = document.LastSection.AddTable();
            table211.Borders.Visible = tableVisible;
            table211.TopPadding = 2;
            table211.BottomPadding = 2;
            table211.Format.Font.Size = 8;
            // Number of columns created by the loop below. The value 2 for SelectedEinwirkungAnker
            // adds a second tension column, so the loop makes five narrower columns instead of
            // four.
            int coluomnCount = 4;
            if (printingEinwirkung.SelectedEinwirkungAnker == 2)
            {
                coluomnCount = 5;
            }

            // The first column temporarily gets the summed width of all fixed columns. With five
            // columns this is 5 + 15 + 5×15 = 95 mm; with four it is 5 + 15 + 4×20 = 100 mm. This
            // lets the remaining width be computed before the real 5 mm is set.
            Column column111 = table211.AddColumn();
            if (printingEinwirkung.SelectedEinwirkungAnker == 2)
            {
                column111.Width = "95mm";
            }
            else
            {
                column111.Width = "100mm";
            }
            // Width left for the picture column, e.g. a 170 mm text area minus 100 mm leaves 70 mm
            // for the picture.
            double cWidthText = cWidth - column111.Width.Point;
            // Column 0 stays empty in the header and anchor rows. Below the anchor rows, it is the
            // start cell of the merged notes.
            column111.Width = "5mm";
            column111.Format.Alignment = ParagraphAlignment.Left;
            column111 = table211.AddColumn();
            column111.Width = "15mm";
            column111.Format.Alignment = ParagraphAlignment.Center;

            // Creates the force columns at indexes 2 to coluomnCount+1. Column 1 holds the anchor
            // number, and the final column (index coluomnCount+2) holds the picture.
            for (int i = 0; i < coluomnCount; i++)
            {
                column111 = table211.AddColumn();
                if (printingEinwirkung.SelectedEinwirkungAnker == 2)
                {
                    column111.Width = "15mm";
                }
                else
                {
                    column111.Width = "20mm";
                }
                column111.Format.Alignment = ParagraphAlignment.Center;
            }

            column111 = table211.AddColumn(cWidthText);
            column111.Format.Alignment = ParagraphAlignment.Center;

            //größe des designs ermitteln auf basis der anzahl der dübel baue ich die row auf. 
            double imgSize = 132d;
            // Picture box height in points, which grows with the anchor count above three: 96 +
            // 12·n. For example, 5 anchors give 156; 3 anchors give the same 132 as the default.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 3)
            {
                imgSize = 12d * 8 + sharedMainWindow.mainViewModel.DuebelListe.Count() * 12d;
            }
            Row dBezeordn = table211.AddRow();
            // Height budget for the filler row, starting from the picture height. Each stress line
            // adds 9.4, and each row placed beside the picture subtracts its height.
            double heighEinw = imgSize - 22.6;
            Paragraph paragraph = dBezeordn.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
            // Header cells are filled left to right from column 2. After the last force column,
            // colind points at the picture column: 7 with five force columns, 6 with four.
            int colind = 2;
            // This branch prints two tension headings (flex, then rig) in place of one.
            if (printingEinwirkung.SelectedEinwirkungAnker == 2)
            {
                paragraph = dBezeordn.Cells[colind].AddParagraph();
                colind++;
                paragraph.AddText("N");
                paragraph.AddFormattedText("z,Ed,flex" + eq, "tief");
                // The "1)" marker refers to the footnote that the alternative branch at the end
                // prints when SelectedTypEinwirkung.Id is not 0.
                if (printingEinwirkung.SelectedTypEinwirkung.Id == 1) paragraph.AddFormattedText("1)", "hoch");
                paragraph.AddLineBreak();
                paragraph.AddText(" [" + PrintLanguage["kN"] + "]");

                paragraph = dBezeordn.Cells[colind].AddParagraph();
                colind++;
                paragraph.AddText("N");
                paragraph.AddFormattedText("z,Ed,rig" + eq, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText(" [" + PrintLanguage["kN"] + "]");
            }
            else
            {
                paragraph = dBezeordn.Cells[colind].AddParagraph();
                colind++;
                paragraph.AddText("N");
                paragraph.AddFormattedText("z,Ed" + eq, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText(" [" + PrintLanguage["kN"] + "]");
            }

            paragraph = dBezeordn.Cells[colind].AddParagraph();
            colind++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("x,Ed" + eq, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["kN"] + "]");

            paragraph = dBezeordn.Cells[colind].AddParagraph();
            colind++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("y,Ed" + eq, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["kN"] + "]");

            paragraph = dBezeordn.Cells[colind].AddParagraph();
            colind++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed" + eq, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText(" [" + PrintLanguage["kN"] + "]");

            // The picture cell spans the header plus n anchor rows and five further rows:
            // footnote, tension, compression, maximum stress and filler. For example, 4 anchors
            // give MergeDown 9.
            dBezeordn.Cells[colind].MergeDown = sharedMainWindow.mainViewModel.DuebelListe.Count() + 5;
            dBezeordn.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = dBezeordn.Cells[colind].AddParagraph();

            // The bookmark name carries the load-case Id, so each printed load case gets its own
            // target.
            paragraph.AddBookmark("DubSchnittkraefte" + printingEinwirkung.Id);

            // The first paragraph of the picture cell gets a caption only when a tension stress
            // exists and SelectedEinwirkungAnker is positive. The caption adds one text line to
            // the budget.
            if (printingEinwirkung.Ergebnis.MaxStressZug > 0 && printingEinwirkung.SelectedEinwirkungAnker > 0)
            {
                paragraph.AddText(PrintLanguage["Spannungsverteilung_in_der_Ankerplatte"].ToString());
                heighEinw += 9.4;
            }
            // Picture is rendered for the box (cWidthText - 20) × imgSize and embedded from memory
            // instead of a file.
            Image image = BildInRenderDpi(paragraph.AddImage, getPictureDruckzone(0, cWidthText - 20, imgSize));

            // Aspect ratio of the plate from its DimxText/DimyText values; plate Id 60000 is
            // treated as square.
            double ar1 = ivm.DimxText / ivm.DimyText;
            if (ivm.SelectedAnkerPlatte.Id == 60000) ar1 = 1;

            // Plates with Id 30000 or Id 0 or below keep the size the picture was rendered with.
            // The others are fitted into the box by whichever side is limiting.
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                // Example: for a 180 × 132 box (ratio 1.36), a 300 × 150 plate (ratio 2) is
                // limited to 180 wide. A square plate is limited to 132 high, and the other side
                // follows through LockAspectRatio.
                if (ar1 > (cWidthText - 20) / imgSize)
                    image.Width = cWidthText - 20;
                else
                    image.Height = imgSize;

                image.LockAspectRatio = true;
            }
            // Tension stress check: the maximum stress is compared with Fyd and printed to one
            // decimal in the picture cell.
            if (printingEinwirkung.Ergebnis.MaxStressZug > 0 && printingEinwirkung.SelectedEinwirkungAnker > 0)
            {
                paragraph = dBezeordn.Cells[colind].AddParagraph();
                heighEinw += 9.4;
                paragraph.AddText(PrintLanguage["Zugspannung"].ToString());
                paragraph.AddSpace(3);
                paragraph.AddTab();
                paragraph.AddFormattedText("s", "symbol");
                paragraph.AddFormattedText("Ed,max" + eq, "tief");
                paragraph.AddText(" ≤ f");
                paragraph.AddFormattedText("yd", "tief");
                paragraph.AddText(":");
                paragraph.AddSpace(5);
                paragraph.AddText(printingEinwirkung.Ergebnis.MaxStressZug.ToString("0.0"));
                paragraph.AddText(" " + PrintLanguage["Nmm2"]);
                // The sign follows the computed StatusSpannung, not a comparison of the two
                // printed numbers; values above 1 print ">".
                if (printingEinwirkung.Ergebnis.StatusSpannung > 1) paragraph.AddText(" > ");
                else paragraph.AddText(" ≤ ");
                paragraph.AddText(printingEinwirkung.Ergebnis.Fyd.ToString("0.0"));
                paragraph.AddText(" " + PrintLanguage["Nmm2"]);
                paragraph.Format.Alignment = ParagraphAlignment.Left;
            }
            // Bearing stress check, built the same way as the tension check but from
            // MaxStressQuerzug and StatusSpannungQuer.
            if (printingEinwirkung.Ergebnis.MaxStressQuerzug > 0 && printingEinwirkung.SelectedEinwirkungAnker > 0)
            {
                paragraph = dBezeordn.Cells[colind].AddParagraph();
                heighEinw += 9.4;
                paragraph.AddText(PrintLanguage["Lochleibung"].ToString());
                paragraph.AddSpace(3);
                paragraph.AddTab();
                paragraph.AddFormattedText("s", "symbol");
                paragraph.AddFormattedText("b,max" + eq, "tief");
                paragraph.AddText(" ≤ f");
                paragraph.AddFormattedText("yd", "tief");
                paragraph.AddText(":");
                paragraph.AddSpace(5);
                paragraph.AddText(printingEinwirkung.Ergebnis.MaxStressQuerzug.ToString("0.0"));
                paragraph.AddText(" " + PrintLanguage["Nmm2"]);
                if (printingEinwirkung.Ergebnis.StatusSpannungQuer > 1) paragraph.AddText(" > ");
                else paragraph.AddText(" ≤ ");
                paragraph.AddText(printingEinwirkung.Ergebnis.Fyd.ToString("0.0"));
                paragraph.AddText(" " + PrintLanguage["Nmm2"]);
                paragraph.Format.Alignment = ParagraphAlignment.Left;
            }

            // Set as soon as any printed tension value is negative. It decides below whether the
            // compression footnote appears and whether the concrete values are suppressed.
            bool hoch = false;
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {

                Row duebelrow = table211.AddRow();
                // Each anchor row is budgeted at 12.75 points.
                heighEinw -= 12.75;
                paragraph = duebelrow.Cells[1].AddParagraph();
                paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).DuebelNummer.ToString());

                // Per-anchor cells use the same column order as the header. Argument 0 of
                // GetEinwirkungDuebelByLF supplies the first tension column and all shear columns;
                // argument 1 supplies the second tension column.
                colind = 2;
                paragraph = duebelrow.Cells[colind].AddParagraph();
                colind++;
                // A negative Nz is always printed to three decimals with a footnote marker: "2)"
                // when SelectedTypEinwirkung.Id is 1, otherwise "*)". Non-negative values use four
                // decimals when SelectedLaengeAusdruck.Id is 2, else three.
                if (sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Nzd < 0)
                {
                    string zt = " *) ";
                    if (printingEinwirkung.SelectedTypEinwirkung.Id == 1) zt = " 2) ";
                    paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Nzd.ToString("0.000"));
                    paragraph.AddFormattedText(zt, "hoch");
                    hoch = true;
                }
                else
                    if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                    paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Nzd.ToString("0.0000"));
                else paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Nzd.ToString("0.000"));

                // The second tension value is written only when ElastAPChecked is set, shifting
                // the shear values one column right.
                if (sharedMainWindow.mainViewModel.InputViewModel.ElastAPChecked)
                {
                    paragraph = duebelrow.Cells[colind].AddParagraph();
                    colind++;
                    if (sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 1).Nzd < 0)
                    {
                        string zt = " *) ";
                        if (printingEinwirkung.SelectedTypEinwirkung.Id == 1) zt = " 2) ";
                        paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 1).Nzd.ToString("0.000"));
                        paragraph.AddFormattedText(zt, "hoch");
                        hoch = true;
                    }
                    else
                        if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
                        paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 1).Nzd.ToString("0.0000"));
                    else paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 1).Nzd.ToString("0.000"));
                }

                // The shear columns Vx, Vy and the resultant V are always printed to three
                // decimals from argument 0.
                paragraph = duebelrow.Cells[colind].AddParagraph();
                colind++;
                paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vxd.ToString("0.000"));

                paragraph = duebelrow.Cells[colind].AddParagraph();
                colind++;
                paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vyd.ToString("0.000"));

                paragraph = duebelrow.Cells[colind].AddParagraph();
                colind++;
                paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vresd.ToString("0.000"));
            }

            // This footnote row is always added and budgeted at 12 points, even when no text is
            // written into it.
            Row row = table211.AddRow();
            row.Height = 12;
            heighEinw -= 12;
            // Footnote text appears only if some anchor got a marker. Mounting ID 4 uses the
            // type-dependent marker, while ID 3 always uses "*)".
            if (hoch & sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 4)
            {
                // MergeRight coluomnCount+1 joins columns 0 to coluomnCount+1, stopping just
                // before the merged picture column.
                row.Cells[0].MergeRight = coluomnCount + 1;
                paragraph = row.Cells[0].AddParagraph();
                string zt = "*) ";
                if (printingEinwirkung.SelectedTypEinwirkung.Id == 1) zt = "2) ";
                paragraph.AddText(zt + PrintLanguage["Drucklast_wirkt_auf_Huelse_Anker_frei_von_Druckspannungen"]);
                paragraph.Format.Font.Size = 6;

            }
            else
                if (hoch & sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 3)
            {
                row.Cells[0].MergeRight = coluomnCount + 1;
                paragraph = row.Cells[0].AddParagraph();

                paragraph.AddText("*) " + PrintLanguage["druckbeanspruchter_Anker"]);
                paragraph.Format.Font.Size = 6;
            }

            row = table211.AddRow();
            heighEinw -= 12;

            // Resultant tension is shown to three decimals, with the position of its point of
            // action as x / y to two decimals.
            row.Cells[0].MergeRight = coluomnCount + 1;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["resultierende_Zugkraft"] + ": " + printingEinwirkung.Ergebnis.SummeZuglast.ToString("0.000 ") + PrintLanguage["kN"]);
            paragraph.AddTab();
            paragraph.AddText(PrintLanguage["im_Punkt_xy"] + ": " + printingEinwirkung.Ergebnis.SchwerpunktZuglast[0].ToString("0.00 / ") + printingEinwirkung.Ergebnis.SchwerpunktZuglast[1].ToString("0.00"));

            row = table211.AddRow();
            heighEinw -= 12;

            row.Cells[0].MergeRight = coluomnCount + 1;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["resultierende_Druckkraft"] + ": " + printingEinwirkung.Ergebnis.SummeDrucklast.ToString("0.000 ") + PrintLanguage["kN"]);
            paragraph.AddTab();
            paragraph.AddText(PrintLanguage["im_Punkt_xy"] + ": " + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[0].ToString("0.00 / ") + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[1].ToString("0.00"));
            // Type 0 adds the concrete stress row, the filler row and the method explanation. Any
            // other type adds two rows instead, the second carrying the "1)" note.
            if (printingEinwirkung.SelectedTypEinwirkung.Id == 0)
            {
                row = table211.AddRow();
                heighEinw -= 12;

                row.Cells[0].MergeRight = coluomnCount + 1;

                paragraph = row.Cells[0].AddParagraph();
                // Maximum concrete stress is omitted when marked compressed anchors exist under
                // mounting ID 3 or 4, since that footnote then applies.
                if (!(hoch & (sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 4 || sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 3)))
                    paragraph.AddText(PrintLanguage["maximale_Betondruckspannung"] + ": " + printingEinwirkung.Ergebnis.Druckspannung_max.ToString("0.00 ") + PrintLanguage["Nmm2"]);

                // The filler row takes whatever height is left in the budget. For example, 2
                // anchors and no stress lines give 109.4 − 25.5 − 4×12 = 35.9 points.
                row = table211.AddRow();
                row.Height = heighEinw;

                row.Cells[0].MergeRight = coluomnCount + 1;
                paragraph = row.Cells[0].AddParagraph();
                // Concrete strain is printed only when SelectedEinwirkungAnker is below 2, and
                // under the same footnote condition as the stress.
                if (printingEinwirkung.SelectedEinwirkungAnker < 2)
                    if (!(hoch & (sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 4 || sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 3)))
                        paragraph.AddText(PrintLanguage["maximale_Betonstauchung"] + ": " + printingEinwirkung.Ergebnis.Betondehnung_max.ToString("0.000 ‰"));

                row = table211.AddRow();

                // This row lies below the merged picture cell, so it spans all coluomnCount+3
                // columns.
                row.Cells[0].MergeRight = coluomnCount + 2;
                paragraph = row.Cells[0].AddParagraph();

                // Value 2 prints the finite-element explanation with the anchor stiffness ka. The
                // factor shown is the user's phi when PhiUserChecked, otherwise the selected
                // anchor's Av_Fi.
                if (printingEinwirkung.SelectedEinwirkungAnker == 2)
                {
                    paragraph.AddText(PrintLanguage["Die_Ermittlung_der_Ankerkraefte_und_der_Spannungen_in_der_Ankerplatte_erfolgt_mit_Hilfe_der_FiniteElementeMethode_unter_Beruecksichtigung_der_produktspezifischen_Ankersteifigkeiten."].ToString());
                    paragraph.AddSpace(5);
                    paragraph.AddText("(");
                    paragraph.AddText(PrintLanguage["Ankersteifigkeit"].ToString());
                    paragraph.AddText(" k");
                    paragraph.AddFormattedText("a", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddText(sharedMainWindow.mainViewModel.Steifigkeit_ka.ToString("0.00 kN/mm"));
                    paragraph.AddText(" ");
                    paragraph.AddText(PrintLanguage["mit_Steifigkeitsfaktor"].ToString());
                    paragraph.AddFormattedText(" j", "symbol");
                    paragraph.AddText(" = ");
                    if (sharedMainWindow.mainViewModel.InputViewModel.PhiUserChecked) paragraph.AddText(sharedMainWindow.mainViewModel.InputViewModel.User_phi.ToString("0.00"));
                    else paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_Fi.ToString("0.00"));
                    paragraph.AddText(")");
                }
                else
                {
                    // Otherwise a rigid-plate assumption is stated, with a longer variant when the
                    // Langloch text box is visible.
                    if (sharedMainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible) paragraph.AddText(PrintLanguage["Die_Ermittlung_der_Ankerkraefte_erfolgt_unter_der_Annahme_dass_die_Ankerplatte_unter_den_Einwirkungen_eben_bleibt_und_Anker_mittig"].ToString());
                    else paragraph.AddText(PrintLanguage["Die_Ermittlung_der_Ankerkraefte_erfolgt_unter_der_Annahme_dass_die_Ankerplatte_unter_den_Einwirkungen_eben_bleibt."].ToString());

                    // The stress-check note is appended only for SelectedEinwirkungAnker 1 with a
                    // positive tension stress.
                    if (printingEinwirkung.Ergebnis.MaxStressZug > 0 && printingEinwirkung.SelectedEinwirkungAnker == 1)
                    {
                        paragraph.AddText(" ");
                        paragraph.AddText(PrintLanguage["ttSpannungsnachweis"].ToString());
                    }
                }
            }
            else
            {
                // The first added row stays empty, so the note lands in the second, which is still
                // beside the picture column.
                row = table211.AddRow();
                row = table211.AddRow();

                row.Cells[0].MergeRight = coluomnCount + 1;
                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddText("1) " + PrintLanguage["Die_Ankerkraefte_wurden_durch_den_Anwender_ermittelt."]);

            }

        }


        #endregion

    }
}
