/*
 * Builds the internal-force tables of the printed report as MigraDoc tables appended to the last
 * section of the given document. Each method reads static state of the partial class: the
 * PrintLanguage text lookup, the view models reached through sharedMainWindow and ivm, the load
 * case held in printingEinwirkung and the tableVisible border flag. printingEinwirkung must
 * therefore point at the load case to print before any method here is called. print212 writes
 * min/max tension and shear per anchor, places a plate image beside those rows and adds
 * resultant-force lines beneath them. print2121 and print2122 write per-anchor tension and shear
 * ranges, with extra columns when the anchor has Property_fatigueBemI set, and print9 opens a new
 * page with a heading before calling print91 and print92.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SharedLib.Backend;
using System.Windows.Markup;
using Newtonsoft.Json.Linq;
using PdfSharpCore.Pdf.IO;
using SharedLib.Models;
using SharedLib.ViewModels;
using System.Windows.Controls.Ribbon;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Shapes;
using System.Drawing.Printing;
using PdfSharpCore;
using PdfSharpCore.Drawing;
using System.Windows.Interop;
namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor
    {
        #region Methoden für die Schnittkraefte
       //Schnittkraefte allgemein
        public static void print212_Schnittkraefte_Dyna(MigraDocCore.DocumentObjectModel.Document document, int lf = 0)
        {
            // tablewidth is the printable width in points: the page width of the last section
            // minus its left and right margins, so the table follows whatever page setup that
            // section has.
            double tablewidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            int auszugsgroesse = 6;
            Column column = table.AddColumn();
            // Column 0 is first set to 105 mm only so its width can be read back in points. 105 mm
            // is the sum of the fixed columns (1 + 14 + 6 × 15), so nebenwert is what remains for
            // the last column. With a 180 mm printable width, nebenwert is 75 mm, about 212.6 pt.
            column.Width = "105mm";
            double nebenwert = tablewidth - column.Width.Point;
            // The spacer gets its real 1 mm only after nebenwert is taken. Reading Width after
            // this line would give the spacer width instead of the 105 mm sum.
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "14mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            // Six value columns (indexes 2–7) for the three min/max pairs. The 105 mm above must
            // change together with auszugsgroesse, or the widths no longer add up to tablewidth.
            for (int i = 0; i < auszugsgroesse; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // Column 8 takes all remaining width and holds the plate image, merged down over the
            // following rows.
            column = table.AddColumn(nebenwert);
            column.Format.Alignment = ParagraphAlignment.Center;

            // Header row. Cell 0 stays empty, and cells 1–7 hold the anchor number and the six
            // force headings, each with its subscript in the "tief" style and the unit on a second
            // line.
            Row zeile = table.AddRow();
            Paragraph cellinhalt = zeile.Cells[1].AddParagraph();
            cellinhalt.AddText(PrintLanguage["Anker_Nr"].ToString());
            cellinhalt = zeile.Cells[2].AddParagraph();
            cellinhalt.AddText("N");
            cellinhalt.AddFormattedText("z,Ed,min", "tief");
            cellinhalt.AddLineBreak();
            cellinhalt.AddText(" [" + PrintLanguage["kN"] + "]");
            cellinhalt = zeile.Cells[3].AddParagraph();
            cellinhalt.AddText("N");
            cellinhalt.AddFormattedText("z,Ed,max", "tief");
            cellinhalt.AddLineBreak();
            cellinhalt.AddText(" [" + PrintLanguage["kN"] + "]");
            cellinhalt = zeile.Cells[4].AddParagraph();
            cellinhalt.AddText("V");
            cellinhalt.AddFormattedText("x,Ed,min", "tief");
            cellinhalt.AddLineBreak();
            cellinhalt.AddText(" [" + PrintLanguage["kN"] + "]");
            cellinhalt = zeile.Cells[5].AddParagraph();
            cellinhalt.AddText("V");
            cellinhalt.AddFormattedText("x,Ed,max", "tief");
            cellinhalt.AddLineBreak();
            cellinhalt.AddText(" [" + PrintLanguage["kN"] + "]");
            cellinhalt = zeile.Cells[6].AddParagraph();
            cellinhalt.AddText("V");
            cellinhalt.AddFormattedText("y,Ed,min", "tief");
            cellinhalt.AddLineBreak();
            cellinhalt.AddText(" [" + PrintLanguage["kN"] + "]");
            cellinhalt = zeile.Cells[7].AddParagraph();
            cellinhalt.AddText("V");
            cellinhalt.AddFormattedText("y,Ed,max", "tief");
            cellinhalt.AddLineBreak();
            cellinhalt.AddText(" [" + PrintLanguage["kN"] + "]");

            //Höhe des tabellennebenteils:
            double nebenteilabsolut = 132;
            // nebenteilabsolut is the image box height in points. It is 132 for up to three
            // anchors, otherwise 96 plus 12 per anchor, so 5 anchors give 156. Three anchors would
            // also give 132 by the formula, so both cases meet there.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 3)
            {
                nebenteilabsolut = 72 + 24 + sharedMainWindow.mainViewModel.DuebelListe.Count() * 12;
            }
            //Screenshot:
            zeile.Cells[8].MergeDown = sharedMainWindow.mainViewModel.DuebelListe.Count() + 5;
            // The MergeDown set above spans count + 5 rows below the header: n anchor rows, one
            // row from the footnote branch, two resultant rows, and two more rows from either
            // final branch. In the Id == 0 branch, langrow4 falls outside this merge. Adding or
            // removing any row in between shifts the image merge.
            zeile.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;

            cellinhalt = zeile.Cells[8].AddParagraph();

            // The bookmark name includes the load case Id, so each printed load case gets its own
            // jump target.
            cellinhalt.AddBookmark("DubSchnittkraefte" + printingEinwirkung.Id.ToString());
            //Seitenverhaeltnis des Bildes
            var ratiox = ivm.DimxText / ivm.DimyText;
            // ratiox is width over height, taken from ivm's DimxText and DimyText. For plate Id
            // 60000 it is forced to 1.
            if (ivm.SelectedAnkerPlatte.Id == 60000)
                ratiox = 1;
            // getPictureDruckzone is asked for a picture sized to the box of (nebenwert − 20) ×
            // nebenteilabsolut points, and BildInRenderDpi adds it to the merged cell's paragraph.
            var bilddrucklast = BildInRenderDpi(cellinhalt.AddImage, getPictureDruckzone(0, nebenwert - 20, nebenteilabsolut));
            // Plate Id 30000 and Ids of 0 or below skip this fit, so no size is set on the image
            // here.
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                // If the plate is relatively wider than the box, the width is pinned to the box
                // width; otherwise the height is pinned. For a 192 × 132 pt box (ratio ≈ 1.45), a
                // plate of ratio 2 gets width 192, while a square plate gets height 132.
                if (ratiox > (nebenwert - 20) / nebenteilabsolut)
                {
                    bilddrucklast.Width = nebenwert - 20;
                }
                else
                    bilddrucklast.Height = nebenteilabsolut;
                // Locking the aspect ratio makes the side that was not set scale with the pinned
                // one.
                bilddrucklast.LockAspectRatio = true;
            }

            bool showdruckboltentext = false;

            //Dübel
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                // One row per anchor, in list order. The tension columns (2–3) read load-case
                // index 0, while the shear columns (4–7) read the lf argument. All values are
                // printed with three decimals.
                Row dzeile = table.AddRow();
                cellinhalt = dzeile.Cells[1].AddParagraph();
                cellinhalt.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).DuebelNummer.ToString());
                cellinhalt = dzeile.Cells[2].AddParagraph();
                cellinhalt.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).NzdMin.ToString("0.000"));
                cellinhalt = dzeile.Cells[3].AddParagraph();
                cellinhalt.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Nzd.ToString("0.000"));
                cellinhalt = dzeile.Cells[4].AddParagraph();
                cellinhalt.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id,lf).VxdMin.ToString("0.000"));
                cellinhalt = dzeile.Cells[5].AddParagraph();
                cellinhalt.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, lf).Vxd.ToString("0.000"));
                cellinhalt = dzeile.Cells[6].AddParagraph();
                cellinhalt.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, lf).VydMin.ToString("0.000"));
                cellinhalt = dzeile.Cells[7].AddParagraph();
                cellinhalt.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, lf).Vyd.ToString("0.000"));
            }

            // Each of the three branches adds exactly one row, which keeps the image MergeDown
            // count above valid.
            if ((showdruckboltentext ) & (sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 4))
            {
                Row vt = table.AddRow();
                vt.Cells[0].MergeRight = 7;
                cellinhalt = vt.Cells[0].AddParagraph();
                cellinhalt.AddText("*) " + PrintLanguage["Drucklast_wirkt_auf_Huelse_Anker_frei_von_Druckspannungen"]);
                cellinhalt.Format.Font.Size = 6;
                vt.Height=12;
            }
            else if((showdruckboltentext) & (sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 3))
            {
                Row vt = table.AddRow();
                vt.Cells[0].MergeRight = 7;
                cellinhalt = vt.Cells[0].AddParagraph();
                cellinhalt.AddText("*) " + PrintLanguage["druckbeanspruchter_Anker"]);
                cellinhalt.Format.Font.Size = 6;
                vt.Height=12;
            }
            else
                table.AddRow().Height = 12;

            //Resultierende Zug- und Druckkraft und Betondruckspannung ausgeben
            Row blankrow = table.AddRow();
            // MergeRight = 7 spans columns 0–7 and leaves column 8 to the image merge.
            blankrow.Cells[0].MergeRight = 7;
            cellinhalt = blankrow.Cells[0].AddParagraph();
            // The format "0.000 " writes three decimals and a trailing space before the unit, so
            // 12.3456 prints as "12.346 kN".
            cellinhalt.AddText(PrintLanguage["resultierende_Zugkraft"] + ": " + printingEinwirkung.Ergebnis.SummeZuglast.ToString("0.000 ") + PrintLanguage["kN"]);
            // The tab separates the force from the point where it acts.
            cellinhalt.AddTab();
            // The format "0.00 / " adds a literal " / " after x, so the point [1.5, −2] prints as
            // "1.50 / -2.00".
            cellinhalt.AddText(PrintLanguage["im_Punkt_xy"] + ": " + printingEinwirkung.Ergebnis.SchwerpunktZuglast[0].ToString("0.00 / ") + printingEinwirkung.Ergebnis.SchwerpunktZuglast[1].ToString("0.00"));
            Row langrow = table.AddRow();
            langrow.Cells[0].MergeRight = 7;
            cellinhalt = langrow.Cells[0].AddParagraph();
            cellinhalt.AddText(PrintLanguage["resultierende_Druckkraft"] + ": " + printingEinwirkung.Ergebnis.SummeDrucklast.ToString("0.000 ") + PrintLanguage["kN"]);
            cellinhalt.AddTab();
            cellinhalt.AddText(PrintLanguage["im_Punkt_xy"] + ": " + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[0].ToString("0.00 / ") + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[1].ToString("0.00"));
            // Type Id 0 adds three rows: strain, stress and the assumption text. Any other type
            // adds one empty row and the user-force footnote. Both paths end two rows below the
            // resultants for the image merge count.
            if (printingEinwirkung.SelectedTypEinwirkung.Id == 0)
            {
                Row langrow2 = table.AddRow();
                langrow2.Cells[0].MergeRight = 7;
                cellinhalt = langrow2.Cells[0].AddParagraph();
                // The row is added even when its text is skipped, so the row count stays fixed.
                // The ‰ sign in a .NET custom format multiplies the value by 1000, so 0.0035
                // prints as "3.500 ‰".
                if (!(showdruckboltentext & ((sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 4)|(sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 3))))
                    cellinhalt.AddText(PrintLanguage["maximale_Betonstauchung"] + ": " + printingEinwirkung.Ergebnis.Betondehnung_max.ToString("0.000 ‰"));
                Row langrow3 = table.AddRow();
                langrow3.Cells[0].MergeRight = 7;
                cellinhalt = langrow3.Cells[0].AddParagraph();
                if (!(showdruckboltentext & ((sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 4) | (sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 3))))
                    cellinhalt.AddText(PrintLanguage["maximale_Betondruckspannung"] + ": " + printingEinwirkung.Ergebnis.Druckspannung_max.ToString("0.00 ") + PrintLanguage["Nmm2"]);
                Row langrow4 = table.AddRow();
                // MergeRight = 8 reaches into column 8. This works because this row lies just
                // below the image merge.
                langrow4.Cells[0].MergeRight = 8;
                cellinhalt = langrow4.Cells[0].AddParagraph();
                // The wording depends on whether LanglochTbVisible is Visible. The visible variant
                // adds the assumption about where the anchors sit.
                if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible)
                    cellinhalt.AddText(PrintLanguage["Die_Ermittlung_der_Ankerkraefte_erfolgt_unter_der_Annahme_dass_die_Ankerplatte_unter_den_Einwirkungen_eben_bleibt_und_Anker_mittig"].ToString());
                else
                    cellinhalt.AddText(PrintLanguage["Die_Ermittlung_der_Ankerkraefte_erfolgt_unter_der_Annahme_dass_die_Ankerplatte_unter_den_Einwirkungen_eben_bleibt."].ToString());
            }
            else
            {
                // Empty row, so this branch gives the same row count as the Id == 0 branch.
                table.AddRow();
                Row langrow5 = table.AddRow();
                langrow5.Cells[0].MergeRight = 7;
                cellinhalt = langrow5.Cells[0].AddParagraph();
                cellinhalt.AddText("1) " + PrintLanguage["Die_Ankerkraefte_wurden_durch_den_Anwender_ermittelt."]);
            }
        }

        //Schnittkraefte Dynamik Zug
        public static void print2121_Schnittkraefte_DynaZug(MigraDocCore.DocumentObjectModel.Document document)
        {
            // Same width scheme as print212: 105 mm = 1 + 14 + 6 × 15, and the rest goes to the
            // last column, which this method leaves empty.
            double tablewidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            int auszugsgroesse = 6;
            Column column = table.AddColumn();
            column.Width = "105mm";
            double nebenwert = tablewidth - column.Width.Point;
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "14mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            for (int i = 0; i < auszugsgroesse; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            column = table.AddColumn(nebenwert);
            column.Format.Alignment = ParagraphAlignment.Center;
            //Inhalt
            Row zeile;
            // acol is the index of the next cell to fill. It is increased after every filled cell,
            // so optional fatigue columns shift all later columns right.
            int acol = 1; //count cols

            zeile = table.AddRow();
            Paragraph cellinhalt = zeile.Cells[acol].AddParagraph();
            acol++;
            cellinhalt.AddText(PrintLanguage["Anker_Nr"].ToString());
            Paragraph cellinhalt2 = zeile.Cells[acol].AddParagraph();
            acol++;
            cellinhalt2.AddFormattedText("D", "symbol");
            cellinhalt2.AddText("N");
            cellinhalt2.AddFormattedText("Ed,s/p", "tief");
            cellinhalt2.AddLineBreak();
            cellinhalt2.AddText(" [" + PrintLanguage["kN"] + "]");
            // With Property_fatigueBemI set, the header uses four value columns (2–5); without it,
            // only two (2–3). Any further value columns stay blank.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                Paragraph cellinhalt2t = zeile.Cells[acol].AddParagraph();
                acol++;
                cellinhalt2t.AddText("N");
                cellinhalt2t.AddFormattedText("Elod,s/p", "tief");
                cellinhalt2t.AddLineBreak();
                cellinhalt2t.AddText(" [" + PrintLanguage["kN"] + "]");
            }
            Paragraph cellinhalt3 = zeile.Cells[acol].AddParagraph();
            acol++;
            cellinhalt3.AddFormattedText("D", "symbol");
            cellinhalt3.AddText("N");
            cellinhalt3.AddFormattedText("Ed,c/sp", "tief");
            cellinhalt3.AddLineBreak();
            cellinhalt3.AddText(" [" + PrintLanguage["kN"] + "]");
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                Paragraph cellinhalt3t = zeile.Cells[acol].AddParagraph();
                acol++;
                cellinhalt3t.AddText("N");
                cellinhalt3t.AddFormattedText("Elod,c/sp", "tief");
                cellinhalt3t.AddLineBreak();
                cellinhalt3t.AddText(" [" + PrintLanguage["kN"] + "]");
            }

            //Duebel
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                // acol is reset for each anchor row so the data cells line up under the header,
                // using the same flag checks in the same order.
                acol = 1;
                zeile = table.AddRow();
                Paragraph cellinhalt4 = zeile.Cells[acol].AddParagraph();
                acol++;
                cellinhalt4.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).DuebelNummer.ToString());

                Paragraph cellinhalt5 = zeile.Cells[acol].AddParagraph();
                acol++;
                // The first value column shows DeltaNEd from load-case index 0, followed by NElod
                // when the fatigue flag is set.
                cellinhalt5.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).DeltaNEd.ToString("0.000"));
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    Paragraph cellinhalt5t = zeile.Cells[acol].AddParagraph();
                    acol++;
                    cellinhalt5t.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).NElod.ToString("0.000"));
                }

                // The comparison is exact and case-sensitive. For "alternating", the second group
                // shows Nzd from the dynamic load case picked by Ergebnis.MassgLFBetonausbruch
                // through Dyna_LF_Zug[…].DynaId, and its fatigue cell is the fixed text "0.000".
                if (printingEinwirkung.LoadTypeN == "alternating")
                {
                    Paragraph cellinhalt6 = zeile.Cells[acol].AddParagraph();
                    acol++;
                    cellinhalt6.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, printingEinwirkung.Dyna_LF_Zug[printingEinwirkung.Ergebnis.MassgLFBetonausbruch].DynaId).Nzd.ToString("0.000"));
                    if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                    {
                        Paragraph cellinhalt6t = zeile.Cells[acol].AddParagraph();
                        acol++;
                        cellinhalt6t.AddText("0.000");
                    }
                }
                else
                {
                    // Any other load type repeats DeltaNEd and NElod of load-case index 0 in the
                    // second group.
                    Paragraph cellinhalt7 = zeile.Cells[acol].AddParagraph();
                    acol++;
                    cellinhalt7.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).DeltaNEd.ToString("0.000"));
                    if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                    {
                        Paragraph cellinhalt7t = zeile.Cells[acol].AddParagraph();
                        acol++;
                        cellinhalt7t.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).NElod.ToString("0.000"));
                    }
                }
            }

        }

        //Schnittkraefte Dynamik Querzug
        public static void print2122_Schnittkraefte_DynaQuerzug(MigraDocCore.DocumentObjectModel.Document document)
        {
            // Same width scheme with more columns: 180 mm = 1 + 14 + 11 × 15, and the remainder
            // goes to the last column.
            double tablewidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // Eleven value columns (indexes 2–12) are enough for the five headed groups when each
            // has its fatigue companion.
            int auszugsgroesse = 11;
            Column column = table.AddColumn();
            column.Width = "180mm";
            double nebenwert = tablewidth - column.Width.Point;
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "14mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            for (int i = 0; i < auszugsgroesse; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            column = table.AddColumn(nebenwert);
            column.Format.Alignment = ParagraphAlignment.Center;
            //Inhalt
            Row zeile;
            int acol = 1; //count cols

            zeile = table.AddRow();
            Paragraph cellinhalt = zeile.Cells[acol].AddParagraph();
            acol++;
            cellinhalt.AddText(PrintLanguage["Anker_Nr"].ToString());
            Paragraph cellinhalt2 = zeile.Cells[acol].AddParagraph();
            acol++;
            cellinhalt2.AddFormattedText("D", "symbol");
            cellinhalt2.AddText("V");
            cellinhalt2.AddFormattedText("Ed,s", "tief");
            cellinhalt2.AddLineBreak();
            cellinhalt2.AddText(" [" + PrintLanguage["kN"] + "]");
            // Each heading is followed by its Elod companion only when Property_fatigueBemI is
            // set. Five groups therefore fill columns 2–11 with the flag, or columns 2–6 without
            // it.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                Paragraph cellinhalt2t = zeile.Cells[acol].AddParagraph();
                acol++;
                cellinhalt2t.AddText("V");
                cellinhalt2t.AddFormattedText("Elod,s", "tief");
                cellinhalt2t.AddLineBreak();
                cellinhalt2t.AddText(" [" + PrintLanguage["kN"] + "]");
            }
            Paragraph cellinhalt3 = zeile.Cells[acol].AddParagraph();
            acol++;
            cellinhalt3.AddFormattedText("D", "symbol");
            cellinhalt3.AddText("V");
            // The "hoch" style sets the g as a superscript before the "tief" subscript.
            cellinhalt3.AddFormattedText("g", "hoch");
            cellinhalt3.AddFormattedText("Ed,cp", "tief");
            cellinhalt3.AddLineBreak();
            cellinhalt3.AddText(" [" + PrintLanguage["kN"] + "]");
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                Paragraph cellinhalt3t = zeile.Cells[acol].AddParagraph();
                acol++;
                cellinhalt3t.AddText("V");
                cellinhalt3t.AddFormattedText("g", "hoch");
                cellinhalt3t.AddFormattedText("Elod,cp", "tief");
                cellinhalt3t.AddLineBreak();
                cellinhalt3t.AddText(" [" + PrintLanguage["kN"] + "]");
            }
            Paragraph cellinhalt4 = zeile.Cells[acol].AddParagraph();
            acol++;
            cellinhalt4.AddFormattedText("D", "symbol");
            cellinhalt4.AddText("V");
            cellinhalt4.AddFormattedText("Ed,c+", "tief");
            cellinhalt4.AddLineBreak();
            cellinhalt4.AddText(" [" + PrintLanguage["kN"] + "]");
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                Paragraph cellinhalt4t = zeile.Cells[acol].AddParagraph();
                acol++;
                cellinhalt4t.AddText("V");
                cellinhalt4t.AddFormattedText("Elod,c+", "tief");
                cellinhalt4t.AddLineBreak();
                cellinhalt4t.AddText(" [" + PrintLanguage["kN"] + "]");
            }
            Paragraph cellinhalt5 = zeile.Cells[acol].AddParagraph();
            acol++;
            cellinhalt5.AddFormattedText("D", "symbol");
            cellinhalt5.AddText("V");
            cellinhalt5.AddFormattedText("Ed,c-", "tief");
            cellinhalt5.AddLineBreak();
            cellinhalt5.AddText(" [" + PrintLanguage["kN"] + "]");
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                Paragraph cellinhalt5t = zeile.Cells[acol].AddParagraph();
                acol++;
                cellinhalt5t.AddText("V");
                cellinhalt5t.AddFormattedText("Elod,c-", "tief");
                cellinhalt5t.AddLineBreak();
                cellinhalt5t.AddText(" [" + PrintLanguage["kN"] + "]");
            }
            Paragraph cellinhalt6 = zeile.Cells[acol].AddParagraph();
            acol++;
            cellinhalt6.AddFormattedText("D", "symbol");
            cellinhalt6.AddText("V");
            cellinhalt6.AddFormattedText("Ed,cp", "tief");
            cellinhalt6.AddLineBreak();
            cellinhalt6.AddText(" [" + PrintLanguage["kN"] + "]");
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                Paragraph cellinhalt6t = zeile.Cells[acol].AddParagraph();
                acol++;
                cellinhalt6t.AddText("V");
                cellinhalt6t.AddFormattedText("Elod,cp", "tief");
                cellinhalt6t.AddLineBreak();
                cellinhalt6t.AddText(" [" + PrintLanguage["kN"] + "]");
            }
            //Duebel
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                // Data rows fill the anchor number and then DeltaVEd (with VElod when flagged)
                // from load-case index 0, twice. Cells under the later headings stay empty.
                acol = 1;
                zeile = table.AddRow();
                Paragraph cellinhalt7 = zeile.Cells[acol].AddParagraph();
                acol++;
                cellinhalt7.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).DuebelNummer.ToString());

                Paragraph cellinhalt8 = zeile.Cells[acol].AddParagraph();
                acol++;
                cellinhalt8.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).DeltaVEd.ToString("0.000"));
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    Paragraph cellinhalt8t = zeile.Cells[acol].AddParagraph();
                    acol++;
                    cellinhalt8t.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).VElod.ToString("0.000"));
                }
                Paragraph cellinhalt9 = zeile.Cells[acol].AddParagraph();
                acol++;
                cellinhalt9.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).DeltaVEd.ToString("0.000"));
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    Paragraph cellinhalt9t = zeile.Cells[acol].AddParagraph();
                    acol++;
                    cellinhalt9t.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).VElod.ToString("0.000"));
                }
            }

        }

        public static void print9_Schnittkraefte_LF(MigraDocCore.DocumentObjectModel.Document document)
        {
            // The page break makes the overview start on a new page. The Heading2 paragraph
            // carries a bookmark named with the same translated text, and a second paragraph in
            // the "ersterTitel" style follows it.
            document.LastSection.AddPageBreak();
            document.LastSection.AddParagraph(PrintLanguage["Uebersicht_aller_Lastfaelle"].ToString(), "Heading2").AddBookmark(PrintLanguage["Uebersicht_aller_Lastfaelle"].ToString());
            document.LastSection.AddParagraph(PrintLanguage["Uebersicht_aller_Lastfaelle"].ToString(), "ersterTitel");

            // print91 and print92 run in this order and append to the same section after the
            // heading.
            print91_Schnittkraefte_Zug_LF(document);
            print92_Schnittkraefte_Querzug_LF(document);
        }

        #endregion
    }
}
