/*
 * Builds a table in the document's last section that shows, for the load case in
 * printingEinwirkung, how shear loads from the x and y directions are superposed. It shows the
 * resultant V_Eupd, the ratios r_x and r_y, and the derived V_Elod and ΔV_Ed, next to a diagram.
 * The summary values are computed first and then written into fixed cells of an eleven-column
 * grid. When MzdMaxSP or MzdMinSP is nonzero, every subscript gets an ",i" index and a nested
 * table repeats the calculation for each anchor in DuebelListe. Otherwise the summary V_Elod and
 * ΔV_Ed values are printed directly. Property_fatigueBemI decides how ΔV_Ed is derived and whether
 * V_Elod is drawn in dark red or black.
 */
using System;
using System.Linq;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using Color = MigraDocCore.DocumentObjectModel.Color;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;

namespace SharedLib.SharedViews
{
    public partial class DruckEditor
    {

        /// <summary>
        /// Appends its table after whatever the last section already holds. It reads the shared
        /// static state (printingEinwirkung, sharedMainWindow.mainViewModel, ivm, PrintLanguage,
        /// tableVisible) rather than parameters, so that state must be set for the intended load
        /// case before the call.
        /// </summary>
        public static void print431_Pryout_Dyna(Document document)
        {
            double VR_D = 0;

            // Keeps whichever extreme has the larger magnitude, with its sign; on a tie VxdMin
            // wins. For example, VxdMax = 3 and VxdMin = -4 give Vxem = -4.
            double Vxem = Math.Abs(printingEinwirkung.VxdMax) > Math.Abs(printingEinwirkung.VxdMin) ? printingEinwirkung.VxdMax : printingEinwirkung.VxdMin;
            double Vyem = Math.Abs(printingEinwirkung.VydMax) > Math.Abs(printingEinwirkung.VydMin) ? printingEinwirkung.VydMax : printingEinwirkung.VydMin;

            // Resultant of the dominant x and y shears, so signs drop out. For example, Vxem = -4
            // and Vyem = 3 give VR_D = 5.
            VR_D = Math.Pow(Math.Pow(Vxem,2) + Math.Pow(Vyem,2), 0.5);

            double txy_min = 1;
            // r_x stays 1 when both x extremes are zero; the guard also prevents a 0/0 division.
            if (!Math.Max(Math.Abs(printingEinwirkung.VxdMin), Math.Abs(printingEinwirkung.VxdMax)).Equals(0))
            {
                // Gives a ratio in [-1, 1]. It is negative when the extremes have opposite signs
                // and 0 when only one of them is zero, because Sign(0) is 0. For example, VxdMin =
                // -2 and VxdMax = 4 give 2/4 · (-1) = -0.5.
                txy_min = Math.Min(Math.Abs(printingEinwirkung.VxdMin), Math.Abs(printingEinwirkung.VxdMax)) / Math.Max(Math.Abs(printingEinwirkung.VxdMin), Math.Abs(printingEinwirkung.VxdMax)) * Math.Sign(printingEinwirkung.VxdMin * printingEinwirkung.VxdMax);
            }
            
            double tyx_min = 1;
            if (!Math.Max(Math.Abs(printingEinwirkung.VydMin), Math.Abs(printingEinwirkung.VydMax)).Equals(0))
            {
                tyx_min = Math.Min(Math.Abs(printingEinwirkung.VydMin), Math.Abs(printingEinwirkung.VydMax)) / Math.Max(Math.Abs(printingEinwirkung.VydMin), Math.Abs(printingEinwirkung.VydMax)) * Math.Sign(printingEinwirkung.VydMin * printingEinwirkung.VydMax);
            }
            
            // The smaller ratio scales the resultant. For example, r = -0.5 with VR_D = 5 gives
            // -2.5.
            double VR_D_Torsion = Math.Min(tyx_min, txy_min) * VR_D;
            // This is the difference used when Property_fatigueBemI is set. With r = 0.5 and VR_D
            // = 5 it gives 5 - 2.5 = 2.5.
            double deltaVR_D = VR_D - VR_D_Torsion;

            if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                // Without the flag, only a negative V_Elod raises ΔV_Ed. With V_Elod = 2.5 the
                // result is 5, and with V_Elod = -2.5 it is 7.5. VR_D_Torsion itself is left
                // unclamped here.
                deltaVR_D = VR_D - Math.Min(0, VR_D_Torsion);
            }
            
            string tzindex = "";
            // The ",i" index marks every subscript once either torsion moment value is nonzero.
            if (!printingEinwirkung.MzdMaxSP.Equals(0) || !printingEinwirkung.MzdMinSP.Equals(0))
            {
                tzindex = ",i";
            }

            // Usable text width between the margins, in points.
            double tableWidth2 = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;

            Table Bemtable = document.LastSection.AddTable();
            Bemtable.Borders.Visible = tableVisible;
            Bemtable.TopPadding = 2.0;
            Bemtable.BottomPadding = 2.0;
            Bemtable.Format.Font.Size = 8;
            Bemtable.KeepTogether = true;

            // Number of 18 mm formula columns. The same variable is reused later for the nested
            // table's column count.
            int paragraphCount = 7;

            Column column1 = Bemtable.AddColumn();
            column1.Width = "166mm";
            // Column 1 is set to 166 mm only to measure the remainder. 13 + 27 + 7 · 18 = 166 mm
            // of visible columns, so piwidth is the width left over for the last column. Column 0
            // is then shrunk to zero width.
            double piwidth = tableWidth2 - column1.Width.Point;
            column1.Width = "0mm";
            column1.Format.Alignment = ParagraphAlignment.Left;

            Column column = Bemtable.AddColumn();
            column.Width = "13mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            Column column2 = Bemtable.AddColumn();
            column2.Width = "27mm";
            column2.Format.Alignment = ParagraphAlignment.Left;

            for (int c = 0; c < paragraphCount; c++)
            {
                Column column3 = Bemtable.AddColumn();
                column3.Width = "18mm";
                column3.Format.Alignment = ParagraphAlignment.Left;
            }


            // Column 10 takes the leftover width from piwidth, so the table fills the text width
            // exactly.
            Column column4 = Bemtable.AddColumn(piwidth);
            column4.Format.Alignment = ParagraphAlignment.Center;

            Row row = Bemtable.AddRow();
            // Spans columns 0 to 9, leaving the picture column unused in the title row.
            row.Cells[0].MergeRight = 9;
            Paragraph row0par = row.Cells[0].AddParagraph();
            row0par.AddText(PrintLanguage["Prinzip_der_Ueberlagerung_der_Querlasten_aus_verschiedenen_Richtungen"].ToString());

            Row row2 = Bemtable.AddRow();
            // Cell 8 spans columns 8 to 10 and this row plus the next eight, so the picture sits
            // beside the formula rows. Those nine rows run through the spacer row in the torsion
            // branch and through row8 otherwise.
            row2.Cells[8].MergeRight = 2;
            row2.Cells[8].MergeDown = 8;
            // The picture box is 50 mm square, or 60 mm when SelectedLaengeAusdruck.Id is 2. Both
            // size values are also passed to the picture builder.
            double heightRow2 = ((Unit)"50mm").Point;
            if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
            {
                heightRow2 = ((Unit)"60mm").Point;
            }
            row2.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center; 
            double widthRow2 = ((Unit)"50mm").Point;
            if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
            {
                widthRow2 = ((Unit)"60mm").Point;
            }

            Paragraph row2Par = row2.Cells[8].AddParagraph();
            row2Par.Format.Alignment = ParagraphAlignment.Center;
            Image image = new Image();
            // The picture variant follows the same torsion test as tzindex.
            if (printingEinwirkung.MzdMaxSP.Equals(0) && printingEinwirkung.MzdMinSP.Equals(0))
            {
                image = BildInRenderDpi(row2Par.AddImage, getPicturePryoutdyna(widthRow2, heightRow2));
            }
            else
            {
                image = BildInRenderDpi(row2Par.AddImage, getPicturePryoutdynaTorsion(widthRow2, heightRow2));
            }
            // For plates matching this Id condition, the picture is fitted to the box by one side
            // only.
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                // If the plate's Dimx/Dimy ratio is wider than the box, the width is fixed;
                // otherwise the height is fixed. With the aspect ratio locked, the other side
                // scales. For example, a 200 × 100 plate in a 50 × 50 box is fixed to 50 mm wide.
                if (ivm.DimxText / ivm.DimyText > widthRow2 / heightRow2)
                {
                    image.Width = widthRow2;
                }
                else
                {
                    image.Height = heightRow2;
                }
                image.LockAspectRatio = true;
            }
            Row row22 = Bemtable.AddRow();
            Paragraph row2p1 = row22.Cells[1].AddParagraph();
            row22.Cells[1].VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
            row2p1.AddText("V");
            row2p1.AddFormattedText("Eupd" + tzindex).Subscript = true;
            row2p1.AddText((" = "));
            row22.Cells[2].MergeRight = 3;
            Paragraph row2p2 = row22.Cells[2].AddParagraph();
            row2p2.AddText("[ MAX(|V");
            row2p2.AddFormattedText("x,min" + tzindex).Subscript = true;
            row2p2.AddText("|, |V");
            row2p2.AddFormattedText("x,max" + tzindex).Subscript = true;
            row2p2.AddText("|)");
            row2p2.AddFormattedText("2").Superscript = true;
            row2p2.AddText(" +  MAX(|V");
            row2p2.AddFormattedText("y,min" + tzindex).Subscript = true;
            row2p2.AddText("|, |V");
            row2p2.AddFormattedText("y,max" + tzindex).Subscript = true;
            row2p2.AddText("|)");
            row2p2.AddFormattedText("2").Superscript = true;
            row2p2.AddText(" ]");
            row2p2.AddFormattedText("0.5").Superscript = true;

            // The numeric V_Eupd is printed only without torsion. With torsion, per-anchor values
            // appear in the nested table instead.
            if (printingEinwirkung.MzdMaxSP.Equals(0) && printingEinwirkung.MzdMinSP.Equals(0))
            {
                Paragraph row2p3 = row22.Cells[6].AddParagraph();
                row22.Cells[6].MergeRight = 1;
                row2p3.AddText(" = " + VR_D.ToString("0.00#") + "  kN");
            }

            Row row23 = Bemtable.AddRow();
            Paragraph row2p4 = row23.Cells[1].AddParagraph();
            // The label spans this row and the next one, so the brace covers both the formula case
            // and the "= 1" case.
            row23.Cells[1].MergeDown = 1;
            row23.Cells[1].VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
            row2p4.AddText("r");
            row2p4.AddFormattedText("x" + tzindex).Subscript = true;
            row2p4.AddText((" = "));
            row2p4.AddSpace(3);
            // An enlarged brace in a narrow font groups the two case rows.
            FormattedText ftabgeschnitteneklammerrx = row2p4.AddFormattedText("{");
            ftabgeschnitteneklammerrx.Font.Size = 20;
            ftabgeschnitteneklammerrx.Font.Name = "Arial Narrow";
            row23.Cells[2].MergeRight = 2;
            Paragraph row2p5 = row23.Cells[2].AddParagraph();
            row2p5.AddText("MIN(|V");
            row2p5.AddFormattedText("x,min" + tzindex).Subscript = true;
            row2p5.AddText("|, |V");
            row2p5.AddFormattedText("x,max" + tzindex).Subscript = true;
            row2p5.AddText("|) / MAX(|V");
            row2p5.AddFormattedText("x,min" + tzindex).Subscript = true;
            row2p5.AddText("|, |V");
            row2p5.AddFormattedText("x,max" + tzindex).Subscript = true;
            row2p5.AddText("|))");
            row23.Cells[5].MergeRight = 1;
            Paragraph row2p6 = row23.Cells[5].AddParagraph();
            row2p6.AddText("· sgn(V");
            row2p6.AddFormattedText("x,min" + tzindex).Subscript = true;
            row2p6.AddText(" · V");
            row2p6.AddFormattedText("x,max" + tzindex).Subscript = true;
            row2p6.AddText(");");
            Paragraph row2p7 = row23.Cells[7].AddParagraph();
            row2p7.AddText("MAX(...) ≠ 0");

            // Second case line of r_x: it prints 1 for the zero case, matching the default of
            // txy_min.
            Row row3 = Bemtable.AddRow();
            Paragraph row3p1 = row3.Cells[2].AddParagraph();
            row3p1.AddText((" 1"));
            row3.Cells[7].VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph row3p2 = row3.Cells[7].AddParagraph();
            row3p2.AddText("MAX(...) = 0");

            Row row4 = Bemtable.AddRow();
            Paragraph row4p1 = row4.Cells[1].AddParagraph();
            row4.Cells[1].MergeDown = 1;
            row4.Cells[1].VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
            row4p1.AddText("r");
            row4p1.AddFormattedText("y" + tzindex).Subscript = true;
            row4p1.AddText((" = "));
            row4p1.AddSpace(3);
            FormattedText ftabgeschnitteneklammerry = row4p1.AddFormattedText("{");
            ftabgeschnitteneklammerry.Font.Size = 20;
            ftabgeschnitteneklammerry.Font.Name = "Arial Narrow";
            row4.Cells[2].MergeRight = 2;
            Paragraph row4p2 = row4.Cells[2].AddParagraph();
            row4p2.AddText("MIN(|V");
            row4p2.AddFormattedText("y,min" + tzindex).Subscript = true;
            row4p2.AddText("|, |V");
            row4p2.AddFormattedText("y,max" + tzindex).Subscript = true;
            row4p2.AddText("|) / MAX(|V");
            row4p2.AddFormattedText("y,min" + tzindex).Subscript = true;
            row4p2.AddText("|, |V");
            row4p2.AddFormattedText("y,max" + tzindex).Subscript = true;
            row4p2.AddText("|))");
            row4.Cells[5].MergeRight = 1;
            Paragraph row4p3 = row4.Cells[5].AddParagraph();
            row4p3.AddText("· sgn(V");
            row4p3.AddFormattedText("y,min" + tzindex).Subscript = true;
            row4p3.AddText(" · V");
            row4p3.AddFormattedText("y,max" + tzindex).Subscript = true;
            row4p3.AddText(");");
            Paragraph row4p4 = row4.Cells[7].AddParagraph();
            row4p4.AddText("MAX(...) ≠ 0");

            Row row5 = Bemtable.AddRow();
            Paragraph row5p1 = row5.Cells[2].AddParagraph();
            row5p1.AddText((" 1"));
            row5.Cells[7].VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph row5p2 = row5.Cells[7].AddParagraph();
            row5p2.AddText("MAX(...) = 0");

            // The torsion branch shows only formulas in the main table and lists the numbers per
            // anchor in a nested table.
            if (!printingEinwirkung.MzdMaxSP.Equals(0) || !printingEinwirkung.MzdMinSP.Equals(0))
            {
                Color vcolor = Colors.DarkRed;
                Color dVcolor = Colors.Blue;
                // V_Elod is drawn in dark red with the fatigue flag and in black without it; ΔV_Ed
                // is always blue.
                if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    vcolor = Colors.Black;
                }
                Row row6 = Bemtable.AddRow();
                Paragraph row6p1 = row6.Cells[1].AddParagraph();
                row6p1.AddText("V");
                row6p1.Format.Font.Color = vcolor; 
                FormattedText ftVRD = row6p1.AddFormattedText("Elod" + tzindex);
                ftVRD.Subscript = true;
                ftVRD.Font.Color = vcolor;
                row6p1.AddText(" =");
                row6p1.Format.Font.Color = vcolor; 
                Paragraph row6p2 = row6.Cells[2].AddParagraph();
                row6.Cells[2].MergeRight = 1;
                row6p2.AddText("MIN(r");
                row6p2.Format.Font.Color = vcolor; 
                FormattedText ftVRDx = row6p2.AddFormattedText("x" + tzindex);
                ftVRDx.Subscript = true;
                ftVRDx.Font.Color = vcolor; 
                row6p2.AddText(", r");
                row6p2.Format.Font.Color = vcolor; 
                FormattedText ftVRDy = row6p2.AddFormattedText("y" + tzindex);
                ftVRDy.Subscript = true;
                ftVRDy.Font.Color = vcolor; 
                row6p2.AddText(") · V");
                row6p2.Format.Font.Color = vcolor; 
                FormattedText ftdVRDEupd = row6p2.AddFormattedText("Eupd" + tzindex);
                ftdVRDEupd.Subscript = true;
                ftdVRDEupd.Font.Color = vcolor; 

                Row row7 = Bemtable.AddRow();
                Paragraph row7p1 = row7.Cells[1].AddParagraph();
                FormattedText ftdVRD0 = row7p1.AddFormattedText("D", "symbol");
                ftdVRD0.Font.Color = dVcolor;
                row7p1.AddText("V");
                row7p1.Format.Font.Color = dVcolor; 
                FormattedText ftdVRD = row7p1.AddFormattedText("Ed" + tzindex, "tief");
                ftdVRD.Font.Color = dVcolor;
                row7p1.AddText((" ="));
                row7p1.Format.Font.Color = dVcolor; 
                Paragraph row7p2 = row7.Cells[2].AddParagraph();
                row7.Cells[2].MergeRight = 1;
                row7p2.AddText("V");
                row7p2.Format.Font.Color = dVcolor; 
                FormattedText ftdVRDEupd2 = row7p2.AddFormattedText("Eupd" + tzindex);
                ftdVRDEupd2.Subscript = true;
                ftdVRDEupd2.Font.Color = dVcolor; 
                // The printed formula mirrors the branch used for deltaVR_D: without the flag only
                // a negative V_Elod is subtracted.
                if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    row7p2.AddText(" - MIN( 0 ; V");
                    row7p2.Format.Font.Color = dVcolor; 
                    FormattedText ftdVRDEupd1 = row7p2.AddFormattedText("Elod" + tzindex);
                    ftdVRDEupd1.Subscript = true;
                    ftdVRDEupd1.Font.Color = dVcolor; 
                    row7p2.AddText(" )");
                    row7p2.Format.Font.Color = dVcolor; 
                }
                else
                {
                    row7p2.AddText(" - V");
                    row7p2.Format.Font.Color = dVcolor; 
                    FormattedText ftdVRDEupd1 = row7p2.AddFormattedText("Elod" + tzindex);
                    ftdVRDEupd1.Subscript = true;
                    ftdVRDEupd1.Font.Color = dVcolor; 

                }

                // Spacer row. It is the last row covered by the picture's MergeDown of 8.
                Row row4row2 = Bemtable.AddRow();
                row4row2.Height = 5;

                Row row9 = Bemtable.AddRow();
                // The nested table sits in cell 0 spanning columns 0 to 6, below the picture.
                row9.Cells[0].MergeRight = 6;
                Table Duebeltable = row9.Cells[0].Elements.AddTable();
                Duebeltable.Borders.Visible = tableVisible;
                Duebeltable.TopPadding = 2.0;
                Duebeltable.BottomPadding = 2.0;
                Duebeltable.Format.Font.Size = 8;

                // Widths in the nested table: 1 mm, then 14 mm for the anchor number, then 5 × 15
                // mm, one column for each value.
                paragraphCount = 5;

                Column duebelColumn1 = Duebeltable.AddColumn();
                duebelColumn1.Width = "1mm";
                duebelColumn1.Format.Alignment = ParagraphAlignment.Left;

                Column duebelColumn2 = Duebeltable.AddColumn();
                duebelColumn2.Width = "14mm";
                duebelColumn2.Format.Alignment = ParagraphAlignment.Center;

                for (int dc = 0; dc < paragraphCount; dc++)
                {
                    Column duebelColumn3 = Duebeltable.AddColumn();
                    duebelColumn3.Width = "15mm";
                    duebelColumn3.Format.Alignment = ParagraphAlignment.Center;
                }

                Row duebelHeader = Duebeltable.AddRow();
                Paragraph duebelHeaderp1 = duebelHeader.Cells[1].AddParagraph();
                duebelHeaderp1.AddText(PrintLanguage["Anker_Nr"].ToString());
                duebelHeader.Cells[1].Borders.Bottom.Visible = true;

                Paragraph duebelHeaderp2 = duebelHeader.Cells[2].AddParagraph();
                duebelHeaderp2.AddText("V");
                duebelHeaderp2.AddFormattedText("Eupd" + tzindex, "tief");
                duebelHeaderp2.AddLineBreak();
                duebelHeaderp2.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                duebelHeader.Cells[2].Borders.Bottom.Visible = true;

                Paragraph duebelHeaderp3 = duebelHeader.Cells[3].AddParagraph();
                duebelHeaderp3.AddText("r");
                duebelHeaderp3.AddFormattedText("x" + tzindex, "tief");
                duebelHeaderp3.AddLineBreak();
                duebelHeader.Cells[3].Borders.Bottom.Visible = true;

                Paragraph duebelHeaderp4 = duebelHeader.Cells[4].AddParagraph();
                duebelHeaderp4.AddText("r");
                duebelHeaderp4.AddFormattedText("y" + tzindex, "tief");
                duebelHeaderp4.AddLineBreak();
                duebelHeader.Cells[4].Borders.Bottom.Visible = true;

                Paragraph duebelHeaderp5 = duebelHeader.Cells[5].AddParagraph();
                duebelHeaderp5.AddText("V");
                duebelHeaderp5.Format.Font.Color = vcolor;
                duebelHeaderp5.AddFormattedText("Elod" + tzindex, "tief").Font.Color = vcolor;
                duebelHeaderp5.AddLineBreak();
                duebelHeaderp5.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                duebelHeaderp5.Format.Font.Color = vcolor;
                duebelHeader.Cells[5].Borders.Bottom.Visible = true;

                Paragraph duebelHeaderp6 = duebelHeader.Cells[6].AddParagraph();
                duebelHeaderp6.AddFormattedText("D", "symbol").Font.Color = dVcolor;
                duebelHeaderp6.AddText("V");
                duebelHeaderp6.Format.Font.Color = dVcolor;
                duebelHeaderp6.AddFormattedText("Ed" + tzindex, "tief").Font.Color = dVcolor;
                duebelHeaderp6.AddLineBreak();
                duebelHeaderp6.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                duebelHeaderp6.Format.Font.Color = dVcolor;
                duebelHeader.Cells[6].Borders.Bottom.Visible = true;

                // One row per anchor, in list order, using the same formulas as the summary but
                // with that anchor's Vxd/VxdMin and Vyd/VydMin.
                for (int d = 0; d < sharedMainWindow.mainViewModel.DuebelListe.Count(); d++)
                {
                    // Fetches this anchor's loads for the current load case. The second argument
                    // is always 0 here.
                    var einwirkungDuebel = sharedMainWindow.mainViewModel.DuebelListe[d].GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0);

                    VR_D = 0;
                    // Vxd plays the role of the maximum. On a tie in magnitude, VxdMin is chosen.
                    Vxem = Math.Abs(einwirkungDuebel.Vxd) > Math.Abs(einwirkungDuebel.VxdMin) ? einwirkungDuebel.Vxd : einwirkungDuebel.VxdMin;
                    Vyem = Math.Abs(einwirkungDuebel.Vyd) > Math.Abs(einwirkungDuebel.VydMin) ? einwirkungDuebel.Vyd : einwirkungDuebel.VydMin;
                    VR_D = Math.Pow(Math.Pow(Vxem, 2) + Math.Pow(Vyem, 2), 0.5);

                    txy_min = 1;
                    if (!Math.Max(Math.Abs(einwirkungDuebel.VxdMin), Math.Abs(einwirkungDuebel.Vxd)).Equals(0))
                    {
                        txy_min = Math.Min(Math.Abs(einwirkungDuebel.VxdMin), Math.Abs(einwirkungDuebel.Vxd)) / Math.Max(Math.Abs(einwirkungDuebel.VxdMin), Math.Abs(einwirkungDuebel.Vxd)) * Math.Sign(einwirkungDuebel.VxdMin * einwirkungDuebel.Vxd);
                    }

                    tyx_min = 1;
                    if (!Math.Max(Math.Abs(einwirkungDuebel.VydMin), Math.Abs(einwirkungDuebel.Vyd)).Equals(0))
                    {
                        tyx_min = Math.Min(Math.Abs(einwirkungDuebel.VydMin), Math.Abs(einwirkungDuebel.Vyd)) / Math.Max(Math.Abs(einwirkungDuebel.VydMin), Math.Abs(einwirkungDuebel.Vyd)) * Math.Sign(einwirkungDuebel.VydMin * einwirkungDuebel.Vyd);
                    }

                    // Unlike the summary, the clamp is applied to V_Elod itself when the flag is
                    // unset. The V_Elod column then shows at most 0, while ΔV_Ed comes out the
                    // same as VR_D - MIN(0, V_Elod).
                    VR_D_Torsion = Math.Min(tyx_min, txy_min) * VR_D;
                    if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                    {
                        VR_D_Torsion = Math.Min(0, VR_D_Torsion);
                    }
                    // For example, VR_D = 5 and r = 0.5 without the flag give V_Elod = 0 and ΔV_Ed
                    // = 5. With the flag they give 2.5 and 2.5.
                    deltaVR_D = VR_D - VR_D_Torsion;

                    Row duebelRow = Duebeltable.AddRow();
                    Paragraph duebelRowp1 = duebelRow.Cells[1].AddParagraph();
                    // ElementAt(d) and the indexer above address the same anchor.
                    duebelRowp1.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(d).DuebelNummer.ToString());
                    Paragraph duebelRowp2 = duebelRow.Cells[2].AddParagraph();
                    duebelRowp2.AddText(VR_D.ToString("0.000"));
                    Paragraph duebelRowp3 = duebelRow.Cells[3].AddParagraph();
                    duebelRowp3.AddText(txy_min.ToString("0.000"));
                    Paragraph duebelRowp4 = duebelRow.Cells[4].AddParagraph();
                    duebelRowp4.AddText(tyx_min.ToString("0.000"));
                    Paragraph duebelRowp5 = duebelRow.Cells[5].AddParagraph();
                    duebelRowp5.AddText(VR_D_Torsion.ToString("0.000"));
                    duebelRowp5.Format.Font.Color = vcolor;
                    Paragraph duebelRowp6 = duebelRow.Cells[6].AddParagraph();
                    duebelRowp6.AddText(deltaVR_D.ToString("0.000"));
                    duebelRowp6.Format.Font.Color = dVcolor;
                }
            }
            else
            {
                // The non-torsion branch prints V_Elod and ΔV_Ed as numbers next to their
                // formulas, using the subscripts without ",i".
                Color vcolor = Colors.DarkRed;
                Color dVcolor = Colors.Blue;
                if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    vcolor = Colors.Black;
                }
                Row row6 = Bemtable.AddRow();
                Paragraph row6p1 = row6.Cells[1].AddParagraph();
                row6p1.AddText("V");
                row6p1.Format.Font.Color = vcolor;
                FormattedText ftVRD = row6p1.AddFormattedText("Elod"); 
                ftVRD.Subscript = true;
                ftVRD.Font.Color = vcolor; 
                row6p1.AddText(" =");
                row6p1.Format.Font.Color = vcolor;
                Paragraph row6p2 = row6.Cells[2].AddParagraph();
                row6.Cells[2].MergeRight = 1;
                row6p2.AddText("MIN(r");
                row6p2.Format.Font.Color = vcolor;
                FormattedText ftVRDx = row6p2.AddFormattedText("x");
                ftVRDx.Subscript = true;
                ftVRDx.Font.Color = vcolor; 
                row6p2.AddText(", r");
                row6p2.Format.Font.Color = vcolor;
                FormattedText ftVRDy = row6p2.AddFormattedText("y");
                ftVRDy.Subscript = true;
                ftVRDy.Font.Color = vcolor; 
                row6p2.AddText(") · V");
                row6p2.Format.Font.Color = vcolor;
                FormattedText ftdVRDEupd = row6p2.AddFormattedText("Eupd");
                ftdVRDEupd.Subscript = true;
                ftdVRDEupd.Font.Color = vcolor; 
                // The paragraph variable is reused for the value cell, columns 4 to 5, right after
                // the formula cell, columns 2 to 3.
                row6p2 = row6.Cells[4].AddParagraph();
                row6.Cells[4].MergeRight = 1;
                // This shows the unclamped VR_D_Torsion computed at the start, even when the
                // fatigue flag is unset.
                row6p2.AddText(" = " + VR_D_Torsion.ToString("0.00#") + "  kN");
                row6p2.Format.Font.Color = vcolor; 

                Row row7 = Bemtable.AddRow();
                Paragraph row7p1 = row7.Cells[1].AddParagraph();
                FormattedText ftdVRD0 = row7p1.AddFormattedText("D", "symbol");
                ftdVRD0.Font.Color = dVcolor;
                row7p1.AddText("V");
                row7p1.Format.Font.Color = dVcolor; 
                FormattedText ftdVRD = row7p1.AddFormattedText("Ed", "tief");
                row7p1.AddText((" ="));
                ftdVRD.Font.Color = dVcolor;
                Paragraph row7p2 = row7.Cells[2].AddParagraph();
                row7.Cells[2].MergeRight = 1;
                row7p2.AddText("V");
                row7p2.Format.Font.Color = dVcolor; 
                FormattedText ftdVRDEupd2 = row7p2.AddFormattedText("Eupd");
                ftdVRDEupd2.Subscript = true;
                ftdVRDEupd2.Font.Color = dVcolor; 
                if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    row7p2.AddText(" - MIN( 0 ; V");
                    row7p2.Format.Font.Color = dVcolor; 
                    FormattedText ftVRD2 = row7p2.AddFormattedText("Elod");
                    ftVRD2.Subscript = true;
                    ftVRD2.Font.Color = dVcolor; 
                    row7p2.AddText(" )");
                    row7p2.Format.Font.Color = dVcolor;
                }
                else
                {
                    row7p2.AddText(" - V");
                    row7p2.Format.Font.Color = dVcolor;
                    FormattedText ftVRD2 = row7p2.AddFormattedText("Elod");
                    ftVRD2.Subscript = true;
                    ftVRD2.Font.Color = dVcolor;
                }

                row7p2 = row7.Cells[4].AddParagraph();
                row7.Cells[4].MergeRight = 1; 
                // This shows deltaVR_D as chosen by the fatigue flag near the start.
                row7p2.AddText(" = " + deltaVR_D.ToString("0.00#") + "  kN");
                row7p2.Format.Font.Color = dVcolor; 

                // This trailing 20-point row is the ninth row under the picture's MergeDown, so
                // the merged cell has a row to end in.
                Row row8 = Bemtable.AddRow();
                row8.Height = 20;
            }

            // Keeps the title with all following rows except the last two. That is 11 - 3 = 8 rows
            // with torsion, leaving out the nested-table row, and 10 - 3 = 7 rows without it,
            // leaving out row8.
            row.KeepWith = Bemtable.Rows.Count - 3;
        }
    }
}
