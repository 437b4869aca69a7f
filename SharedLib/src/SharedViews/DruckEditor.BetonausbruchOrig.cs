/*
 * Prints the concrete cone breakout check into one MigraDoc table appended to the document's last
 * section. It writes a title, the governing formulas and the design result of every check group,
 * then tables of reduction factors, areas and distances, and the basic values. When a long
 * printout is chosen it also adds a diagram. Each part reads shared members of DruckEditor:
 * printingEinwirkung for the selected action and its results, ivm and
 * sharedMainWindow.mainViewModel for input settings, PrintLanguage for texts and tableVisible for
 * borders. The betonausbruch list must hold at least one group, because several headers and values
 * are taken from element 0. Spacer rows get KeepWith counts so each block stays together on one
 * page.
 */
using Microsoft.Win32;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Shapes.Charts;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using Newtonsoft.Json.Linq;
using PdfSharpCore.Drawing.Layout;
using PdfiumViewer;
using SharedLib;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.SharedViews;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using Path = System.Windows.Shapes.Path;

namespace SharedLib.SharedViews
{
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Appends the breakout section to document.LastSection. hefStrich switches the symbols to
        /// h'ef, c'cr,N and s'cr,N and adds three columns with their values. The einzelduebel flag
        /// only selects between two diagram branches that set up the figure list in the same way.
        /// The list passed in may be swapped for a copy sorted by anchor Id when it has one group
        /// per anchor.
        /// </summary>
        public static void print321_Betonausbruch_orig(Document document, List<Betonausbruch> betonausbruch, bool hefStrich, bool einzelduebel)
        {
            //Ausgabe Kegelfoermiger Herausziehen
            double tableWidth = (document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point);
            // Subscript suffix added to most symbols: ",eq" for action Id 1, ",fi" for Id 2 and
            // empty otherwise. It must be set before any formula text is written, because every
            // formula row below concatenates it.
            string strIndex = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) strIndex = ",eq";
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2) strIndex = ",fi";

            // Every row of this section goes into this single table, so the column layout defined
            // next applies to all blocks below.
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // KeepTogether asks the renderer to avoid splitting the table. The KeepWith counts set
            // later on the title and spacer rows group the blocks inside it.
            table.KeepTogether = true;
            Column column;

            //Zeilen- und Spaltenbreite

            column = table.AddColumn();
            // Column 0 is a 1mm indent. Data cells start at index 1, which is why every row resets
            // index to 1.
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            // Twelve 15mm data columns, indices 1 to 12, hold the values. The widest block uses at
            // most 11 of them (group, k1, fck, hef, ccr, scr, CEd, z, and two more in the
            // hefStrich or seismic cases).
            for (int i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // Column 13 first gets 181mm, the combined width of columns 0 to 12 (1mm + 12 × 15mm).
            // Subtracting that from the usable width leaves the remainder for this column. For
            // example, a usable width of 260mm leaves 79mm, and the diagram width is derived from
            // this value.
            column = table.AddColumn();
            column.Width = "181mm";
            double grossColumnWidth = tableWidth - column.Width.Point;
            column.Width = grossColumnWidth;


            // Fixed 2mm blank row used as vertical spacing. HeightRule Exactly stops the row from
            // growing to fit font height.
            Row row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            //Ueberschrift
            row = table.AddRow();
            // Kept so that its KeepWith can be set after the result rows are known.
            Row titleRow = row;
            // MergeRight 13 spans columns 0 to 13, so the heading uses the full table width.
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.Font.Bold = true;
            // The heading cites annex C for action Id 1, annex D for Id 2, and only the chapter
            // for any other action.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                paragraph.AddText(PrintLanguage["Kegelfoermiger_Betonausbruch"].ToString()
                    + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.4 & " + PrintLanguage["Anhang"].ToString()
                    + " C)");
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                paragraph.AddText(PrintLanguage["Kegelfoermiger_Betonausbruch"].ToString()
                    + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.4 & " + PrintLanguage["Anhang"].ToString() + " D)");
            else
                paragraph.AddText(PrintLanguage["Kegelfoermiger_Betonausbruch"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString()
                    + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.1.4)");

            bool IsLineareVerteilung = printingEinwirkung.Ergebnis.LineareVerteilung;

            //3. Nachweis
            row = table.AddRow();
            // Formula line for the check itself: design tension must not exceed the characteristic
            // resistance divided by the partial factor. Symbols use the "tief" style for
            // subscripts and the "symbol" style for the partial factor letter.
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed" + strIndex, "tief");
            paragraph.AddText(" \u2264 N");
            paragraph.AddFormattedText("Rd,c" + strIndex, "tief");
            paragraph.AddText(" = N");
            paragraph.AddFormattedText("Rk,c" + strIndex, "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,c" + strIndex, "tief");

            //4. N0Rkc
            row = table.AddRow();
            // Formula for the characteristic resistance as the basic value times the reduction
            // factors in the order they are later tabulated: A,N, s,N, re,N, ec,N,x, ec,N,y, M,N.
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,c" + strIndex, "tief");
            paragraph.AddText(" = N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,c" + strIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,N" + strIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s,N" + strIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re,N" + strIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,x" + strIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,y" + strIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("M,N" + strIndex, "tief");
            // For action Id 1 the product gets an extra factor. In seismic category C2
            // (performance class Id 2) it also gets a Min{1; ratio} term; the matching columns
            // appear in the factor table further down.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,N,c", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2) // kat C2
                {
                    paragraph.AddText(" · Min{ 1 ; ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,req", "tief");
                    paragraph.AddText(" / ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,eq (DLS)", "tief");
                    paragraph.AddText(" }");
                }
            }

            //5. Basiswert
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,c" + strIndex, "tief");
            paragraph.AddText(" = k");
            paragraph.AddFormattedText("1" + strIndex, "tief");
            paragraph.AddText(" · ");
            // The square root sign is drawn in a separate Tahoma font. The overline characters in
            // the "ueberstrich" style stretch the root bar over fck and, when present, over the
            // action suffix.
            Font fontfraction = new Font("Tahoma");
            paragraph.AddFormattedText("√", fontfraction);
            paragraph.AddFormattedText("͞", "ueberstrich");
            paragraph.AddText("f");
            paragraph.AddFormattedText("͞", "ueberstrich");
            paragraph.AddFormattedText("ck", "tief");
            if (strIndex != "")
            {
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText(strIndex, "tief");
            }
            paragraph.AddText(" · ");
            // With hefStrich the modified embedment depth h'ef carries the action suffix. Plain
            // hef is printed without it.
            if (hefStrich)
            {
                paragraph.AddText("h'");
                paragraph.AddFormattedText("ef" + strIndex, "tief");
            }    
            else
            {
                paragraph.AddText("h");
                paragraph.AddFormattedText("ef", "tief");
            }
               
            paragraph.AddFormattedText("1.5", "hoch");
            // Only for action Id 2 is a depth term appended to the basic value. It reads
            // 0.8·hef/200 when the Fws selection has Id 4, otherwise hef/200.
            if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                if (ivm.SelectedFws.Id == 4)
                    paragraph.AddText(" · 0.8 h");
                else paragraph.AddText(" · h");
                paragraph.AddFormattedText("ef", "tief");
                paragraph.AddText(" / 200");
            }

            //6. Randabstaende
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,N" + strIndex, "tief");
            paragraph.AddText(" = A");
            paragraph.AddFormattedText("c,N" + strIndex, "tief");
            paragraph.AddText(" / A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("c,N" + strIndex, "tief");

            // True as soon as any group's minimum edge distance CMin is below its CcrStrich. One
            // such group is enough to switch the psi_s formula and add the c column for every
            // group in the area table.
            bool MinimaleRandabstaendeMassgebened = false;
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                if (betonausbruch[i].CMin < betonausbruch[i].CcrStrich)
                {
                    MinimaleRandabstaendeMassgebened = true;
                    break;
                }
            }
            // With a governing edge distance the formula 0.7 + 0.3·c/ccr,N ≤ 1.0 is shown, with c'
            // when hefStrich is set. Otherwise psi_s is printed as the constant 1.0.
            if (MinimaleRandabstaendeMassgebened)
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s,N" + strIndex, "tief");
                paragraph.AddText(" = 0.7 + 0.3 c");
                if (hefStrich)
                    paragraph.AddText(" / c'");
                else paragraph.AddText(" / c");
                paragraph.AddFormattedText("cr,N" + strIndex, "tief");
                paragraph.AddText(" ≤ 1.0");
            }
            else
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s,N" + strIndex, "tief");
                paragraph.AddText(" = 1.0");
            }

            // psi_re is shown as 1.0 when the surface reinforcement selection has Id 0 or the
            // anchor's hef is at least 100. Otherwise the formula 0.5 + hef/200 ≤ 1.0 is shown.
            // For example, hef = 80 gives 0.5 + 0.4 = 0.9.
            if (ivm.SelectedFlaechenbewehrung.Id == 0 || (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 100))
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("re,N" + strIndex, "tief");
                paragraph.AddText(" = 1.0");
            }
            else
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                // This subscript carries no action suffix, unlike the other factor symbols.
                paragraph.AddFormattedText("re,N", "tief");
                paragraph.AddText(" = 0.5 + h");
                paragraph.AddFormattedText("ef", "tief");
                paragraph.AddText(" / 200 ≤ 1.0");
            }

            //7. psiecNxy
            row = table.AddRow();
            // One line covers both eccentricity factors through the "x(y)" subscript. With
            // hefStrich the spacing s' is used in the denominator.
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,x(y)" + strIndex, "tief");
            paragraph.AddText(" = 1.0 / (1 + 2 e");
            paragraph.AddFormattedText("N,x(y)" + strIndex, "tief");
            if (hefStrich)
                paragraph.AddText(" / s'");
            else paragraph.AddText(" / s");
            paragraph.AddFormattedText("cr,N" + strIndex, "tief");
            paragraph.AddText(")");
            paragraph.AddText(" ≤ 1.0");

            //8. psiMN
            var bedingung = betonausbruch[0].Psi_MN_Bedingung; // alle gleich
            // Conditions 1 to 4 all print the constant 1.0. Any other value, including 0, prints 2
            // − z/(1.5·hef) ≥ 1.0, with the action suffix on z.
            switch (bedingung)
            {
                case 1:
                    paragraph.AddSpace(10);
                    paragraph.AddFormattedText("y", "symbol");
                    paragraph.AddFormattedText("M,N" + strIndex, "tief");
                    paragraph.AddText(" = 1.0");
                    break;
                case 2:
                    paragraph.AddSpace(10);
                    paragraph.AddFormattedText("y", "symbol");
                    paragraph.AddFormattedText("M,N" + strIndex, "tief");
                    paragraph.AddText(" = 1.0");
                    break;
                case 3:
                    paragraph.AddSpace(10);
                    paragraph.AddFormattedText("y", "symbol");
                    paragraph.AddFormattedText("M,N" + strIndex, "tief");
                    paragraph.AddText(" = 1.0");
                    break;
                case 4:
                    paragraph.AddSpace(10);
                    paragraph.AddFormattedText("y", "symbol");
                    paragraph.AddFormattedText("M,N" + strIndex, "tief");
                    paragraph.AddText(" = 1.0");
                    break;
                default:
                    paragraph.AddSpace(10);
                    paragraph.AddFormattedText("y", "symbol");
                    paragraph.AddFormattedText("M,N" + strIndex, "tief");
                    paragraph.AddText(" = 2 - z");
                    if (strIndex != "") paragraph.AddFormattedText(strIndex, "tief");
                    paragraph.AddText(" / 1.5 h");
                    paragraph.AddFormattedText("ef", "tief");
                    paragraph.AddText(" \u2265 1.0");
                    break;
            }

            // Spacer row between the formula block and the result table.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            //9. AusgabeN_0_Rk_c
            row = table.AddRow();
            // index walks across the header cells from column 1. Each added cell advances it, so
            // optional columns shift all following ones to the right.
            int index = 1;

            // With more than one anchor, the group number and anchor number columns come first.
            // For a single anchor the table starts directly with NEd.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row.Cells[index].AddParagraph();
                row.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
                paragraph = row.Cells[index].AddParagraph();
                row.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
            }
            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed" + strIndex, "tief");
            paragraph.AddText(" "); 
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,c" + strIndex, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,c" + strIndex, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,c" + strIndex, "tief");

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N,c" + strIndex, "tief");


            // Collects the positions of groups whose anchor list is too long for a cell. These
            // groups get a superscript marker and are listed in a footnote row after the results.
            List<int> dg = new List<int>();
            // Sortieren der Nachweisgruppen für die Ausgabe nach der Bezifferung der Anker
            var betonausbruch_sort = new List<Betonausbruch>();
            // When there is one group per anchor, the groups are reordered so that position k
            // holds the group whose first anchor has Id k. This relies on those Ids being distinct
            // and within 0 to Count − 1. All later tables use the reordered list, so group numbers
            // match anchor order.
            if (betonausbruch.Count() == sharedMainWindow.mainViewModel.DuebelListe.Count())
            {
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    betonausbruch_sort.Add(new Betonausbruch());
                }
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    int placeindex = betonausbruch[i].DuebelGruppe[0].Id;
                    betonausbruch_sort[placeindex] = betonausbruch[i];
                }
                betonausbruch = betonausbruch_sort;
            }
            // Result rows. Groups whose StatusFd is exactly zero are skipped here and in every
            // later table, but the printed group number is still i + 1. Numbering can therefore
            // have gaps, for example 1, 3.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                if (!betonausbruch[i].StatusFd.Equals(0))
                {
                    row = table.AddRow();
                    index = 1;
                    if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                    {
                        paragraph = row.Cells[index].AddParagraph();
                        index++;
                        paragraph.AddText((i + 1).ToString());
                        paragraph = row.Cells[index].AddParagraph();
                        index++;
                        // The anchor cell prints "1 - n" when the group covers every anchor and
                        // there are more than four. A group with more than four anchors otherwise
                        // gets a footnote marker. Smaller groups list their DuebelNummer values
                        // sorted by Id, for example "2, 5, 7".
                        if (betonausbruch[i].DuebelGruppe.Count().Equals(sharedMainWindow.mainViewModel.DuebelListe.Count()) && sharedMainWindow.mainViewModel.DuebelListe.Count() > 4)
                            paragraph.AddText("1 - " + sharedMainWindow.mainViewModel.DuebelListe.Count());
                        else
                        if (betonausbruch[i].DuebelGruppe.Count() > 4)
                        {
                            paragraph.AddFormattedText(( i + 1) + ")", "hoch");
                            dg.Add(i);
                        }
                        else
                        {
                            var duebelGruppe = betonausbruch[i].DuebelGruppe.OrderBy(t => t.Id);
                            for (int g = 0; g < betonausbruch[i].DuebelGruppe.Count(); g++)
                            {
                                paragraph.AddText((duebelGruppe.ElementAt(g).DuebelNummer).ToString());
                                if (g < betonausbruch[i].DuebelGruppe.Count() - 1)
                                    paragraph.AddText(", ");
                            }
                        }

                    }
                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    // Design action, design resistance and characteristic resistance are printed
                    // with two decimals. The partial factor comes from the shared result, not from
                    // the group.
                    paragraph.AddText(betonausbruch[i].FgEd.ToString("0.00"));

                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(betonausbruch[i].FRd.ToString("0.00"));

                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(betonausbruch[i].FRk.ToString("0.00"));

                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(printingEinwirkung.Ergebnis.GammaMc.ToString("0.00"));

                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    // The style name is built from a colour plus an optional "B". The group whose
                    // StatusFd equals the governing overall breakout status (compared with
                    // dEquals) is printed bold, for example style "redB".
                    string iBold = "";
                    if (dEquals(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.StatusFd, betonausbruch[i].StatusFd))
                    {
                        iBold = "B";
                    }
                    // The utilisation is rounded to three places away from zero before the test.
                    // 1.0004 rounds to 1.000 and stays black, while 1.0005 becomes 1.001 and turns
                    // red.
                    if (Math.Round(betonausbruch[i].StatusFd, 3, MidpointRounding.AwayFromZero) > 1)
                        paragraph.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "red" + iBold);
                    else
                        paragraph.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "black" + iBold);
                }
            }

            // Footnote row for long anchor lists. MergeRight 12 spans columns 0 to 12, leaving the
            // last column out.
            if (dg.Count() > 0)
            {
                row = table.AddRow();
                row.Cells[0].MergeRight = 12;
                paragraph = row.Cells[0].AddParagraph();
                for (int i = 0; i < dg.Count(); i++)
                {
                    // Each entry repeats the superscript marker i + 1 used in the result row, then
                    // lists that group's anchor numbers sorted by Id, followed by a tab before the
                    // next entry.
                    paragraph.AddFormattedText((dg[i] + 1).ToString() + ") ", "hoch");
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString() + " ");
                    var duebelGruppe = betonausbruch[dg[i]].DuebelGruppe.OrderBy(t => t.Id);
                    for (int k = 0; k < betonausbruch[dg[i]].DuebelGruppe.Count(); k++)
                    {
                        paragraph.AddText((duebelGruppe.ElementAt(k).DuebelNummer).ToString());
                        if (k < betonausbruch[dg[i]].DuebelGruppe.Count() - 1)
                            paragraph.AddText(", ");
                    }
                    paragraph.AddTab();
                }
                // dg is cleared after the footnote is written and is not read again afterwards.
                dg.Clear();

            }

            // The title row sits at index 1 after the first spacer. Rows.Count − 2 is the number
            // of rows after it. With 10 rows, KeepWith is 8, tying the heading, formulas and
            // result table together.
            titleRow.KeepWith = table.Rows.Count - 2;

            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            // Kept so its KeepWith can cover the factor header and data rows once they are
            // counted.
            Row spacerRowN0 = row;

            index = 1;
            //11. AusgabeN0den normal

            row = table.AddRow();
            // temp0 counts the header row, starting at 1, plus one per printed data row. With
            // three non-zero groups it ends at 4.
            int temp0 = 1;
            // This block and the following ones show only a group column, without the anchor
            // number column of the result table.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row.Cells[index].AddParagraph();
                row.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,c" + strIndex, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,N" + strIndex, "tief");

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s,N" + strIndex, "tief");

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re,N" + strIndex, "tief");

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,x" + strIndex, "tief");

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,y" + strIndex, "tief");

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("M,N" + strIndex, "tief");

            // For action Id 1 an extra column is added, and in category C2 two more. The data rows
            // below add matching cells under the same conditions, so columns stay aligned.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph = row.Cells[index].AddParagraph();
                row.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,N,c", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2) // kat C2
                {
                    paragraph = row.Cells[index].AddParagraph();
                    row.Cells[index].Borders.Bottom.Visible = true;
                    index++;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,req", "tief");

                    paragraph = row.Cells[index].AddParagraph();
                    row.Cells[index].Borders.Bottom.Visible = true;
                    index++;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("N,eq(DLS)", "tief");
                }
            }

            // Per-group factors, in the same order as the formula: the basic value, then A, s, re,
            // ecx, ecy and MN factors, each with two decimals.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                if (!betonausbruch[i].StatusFd.Equals(0))
                {
                    index = 1;
                    row = table.AddRow();
                    temp0++;
                    if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                    {
                        paragraph = row.Cells[index].AddParagraph();
                        index++;
                        paragraph.AddText((i + 1).ToString());
                    }

                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(betonausbruch[i].F0Rk.ToString("0.00"));

                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(betonausbruch[i].Psi_A.ToString("0.00"));

                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(betonausbruch[i].Psi_s.ToString("0.00"));

                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(betonausbruch[i].Psi_re.ToString("0.00"));

                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(betonausbruch[i].Psi_ecx.ToString("0.00"));

                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(betonausbruch[i].Psi_ecy.ToString("0.00"));

                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(betonausbruch[i].Psi_MN.ToString("0.00"));

                    if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                    {
                        paragraph = row.Cells[index].AddParagraph();
                        index++;
                        // The seismic columns print the same shared result value in every row, and
                        // in C2 also the anchor's Av_deltaNeq, instead of values per group.
                        paragraph.AddText(printingEinwirkung.Ergebnis.AlphaEqNc.ToString("0.00"));
                        if (ivm.SelectedSeismLeistungskat.Id == 2) // kat C2
                        {
                            paragraph = row.Cells[index].AddParagraph();
                            index++;
                            paragraph.AddText(printingEinwirkung.Ergebnis.DeltaN.ToString("0.00"));
                            paragraph = row.Cells[index].AddParagraph();
                            index++;
                            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_deltaNeq.ToString("0.00"));
                        }
                    }
                }
            }

            // Keeps the spacer together with the header and all data rows of the factor block.
            spacerRowN0.KeepWith = temp0;


            //A0Nc und ANc:
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            Row spacerRowAcN = row;


            row = table.AddRow();
            index = 1;
            // temp1 counts this block's header and data rows, in the same way as temp0.
            int temp1 = 1;
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row.Cells[index].AddParagraph();
                row.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("A");
            paragraph.AddFormattedText("c,N" + strIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"].ToString() + "]");

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("c,N" + strIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"].ToString() + "]");

            // The c column appears only when a governing edge distance was found above. The data
            // rows check the same flag so the cells line up.
            if (MinimaleRandabstaendeMassgebened)
            {
                paragraph = row.Cells[index].AddParagraph();
                row.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText("c");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }
            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("e");
            paragraph.AddFormattedText("N,x" + strIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("e");
            paragraph.AddFormattedText("N,y" + strIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            // With hefStrich three columns for h'ef, c'cr,N and s'cr,N are appended.
            if (hefStrich)
            {
                paragraph = row.Cells[index].AddParagraph();
                row.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText("h'");
                paragraph.AddFormattedText("ef" + strIndex, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

                paragraph = row.Cells[index].AddParagraph();
                row.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText("c'");
                paragraph.AddFormattedText("cr,N" + strIndex, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

                paragraph = row.Cells[index].AddParagraph();
                row.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText("s'");
                paragraph.AddFormattedText("cr,N" + strIndex, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                if (!betonausbruch[i].StatusFd.Equals(0))
                {
                    index = 1;
                    row = table.AddRow();
                    temp1++;
                    if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                    {
                        paragraph = row.Cells[index].AddParagraph();
                        index++;
                        paragraph.AddText((i + 1).ToString());
                    }

                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    // The areas are rounded to one decimal and then formatted without decimals, so
                    // the printout shows whole square millimetres.
                    paragraph.AddText(Math.Round(betonausbruch[i].AN,1).ToString("0"));

                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(Math.Round(betonausbruch[i].A0N,1).ToString("0"));
                    if (MinimaleRandabstaendeMassgebened)
                    {
                        paragraph = row.Cells[index].AddParagraph();
                        index++;
                        paragraph.AddText(betonausbruch[i].CMin.ToString("0.0"));
                    }
                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(betonausbruch[i].Dist_ex.ToString("0.0"));

                    paragraph = row.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(betonausbruch[i].Dist_ey.ToString("0.0"));
                    if (hefStrich)
                    {
                        paragraph = row.Cells[index].AddParagraph();
                        index++;
                        // "0.#" prints h'ef with at most one decimal and drops a trailing zero.
                        paragraph.AddText(betonausbruch[i].HefStrich.ToString("0.#"));

                        paragraph = row.Cells[index].AddParagraph();
                        index++;
                        paragraph.AddText(betonausbruch[i].CcrStrich.ToString("0.0"));

                        paragraph = row.Cells[index].AddParagraph();
                        index++;
                        paragraph.AddText(betonausbruch[i].ScrStrich.ToString("0.0"));
                    }
                }
            }

            // Keeps the spacer with the header and the area and distance rows.
            spacerRowAcN.KeepWith = temp1;

            //Ausgabe Einflussgrössen N0Rk:
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            Row spacerRowK1 = row;

            //Ausgabe Einflussgrössek1, fck, hefStrich, ScrStrich, CcrStrich:
            row = table.AddRow();
            index = 1;
            // temp2 starts at 1 for the header and grows with the value row and, when printed, the
            // two diagram rows.
            int temp2 = 1;

            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row.Cells[index].AddParagraph();
                row.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("k");
            paragraph.AddFormattedText("1" + strIndex, "tief");

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("f");
            paragraph.AddFormattedText("ck" + strIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("h");
            paragraph.AddFormattedText("ef", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("c");
            paragraph.AddFormattedText("cr,N" + strIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            paragraph = row.Cells[index].AddParagraph();
            row.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("s");
            paragraph.AddFormattedText("cr,N" + strIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            // A psi_MN condition of 0 on the first group adds the CEd and z columns whose values
            // enter the 2 − z/(1.5·hef) formula printed above.
            if (betonausbruch[0].Psi_MN_Bedingung == 0)
            {
                paragraph = row.Cells[index].AddParagraph();
                row.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText("C");
                paragraph.AddFormattedText("Ed" + strIndex, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

                paragraph = row.Cells[index].AddParagraph();
                row.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText("z");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }

            // This block has a single data row, because k1, fck, hef, ccr and scr are common to
            // all groups. ccr and scr are taken from the first group.
            index = 1;
            row = table.AddRow();
            temp2++;
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row.Cells[index].AddParagraph();
                index++;
                // The group cell lists every group position, as "1 - n" for more than four groups
                // and as "1, 2, 3" otherwise, including groups skipped in the tables above.
                if (betonausbruch.Count() > 4)
                    paragraph.AddText("1 - " + betonausbruch.Count());
                else
                    for (int i = 0; i < betonausbruch.Count(); i++)
                    {
                        paragraph.AddText((i + 1).ToString());
                        if (i < betonausbruch.Count() - 1)
                            paragraph.AddText(", ");
                    }
            }

            paragraph = row.Cells[index].AddParagraph();
            index++;
            paragraph.AddText(printingEinwirkung.Ergebnis.K1.ToString("0.0"));

            paragraph = row.Cells[index].AddParagraph();
            index++;
            paragraph.AddText(printingEinwirkung.Ergebnis.Fck.ToString("0.#"));

            paragraph = row.Cells[index].AddParagraph();
            index++;
            // Prints the anchor's plain hef even when hefStrich is set; the modified depths per
            // group are in the area table.
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef.ToString("0.#"));

            paragraph = row.Cells[index].AddParagraph();
            index++;
            paragraph.AddText(betonausbruch[0].Ccr.ToString("0.0"));
            
            paragraph = row.Cells[index].AddParagraph();
            index++;
            paragraph.AddText(betonausbruch[0].Scr.ToString("0.0"));

            // Filled under the same condition as the header, with the summed compression load and
            // the distance between tension and compression resultants.
            if (betonausbruch[0].Psi_MN_Bedingung == 0)
            {
                paragraph = row.Cells[index].AddParagraph();
                index++;
                paragraph.AddText(printingEinwirkung.Ergebnis.SummeDrucklast.ToString("0.00"));

                paragraph = row.Cells[index].AddParagraph();
                index++;
                paragraph.AddText(printingEinwirkung.Ergebnis.DistanzZugDruckpunkt.ToString("0.0"));
            }

            //Diagramm
            if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2) // Kurzausdruck nicht erforderlich.
            {
                // The diagram is added only when the printout length selection has Id 2. Its
                // spacer and image rows are counted into temp2 so they stay with the value block.
                row = table.AddRow();
                temp2++;
                row.Height = "2mm";
                row.HeightRule = RowHeightRule.Exactly;

                row = table.AddRow();
                temp2++;

                // ys is the column that receives the image paragraph.
                int ys = 1;
                // Geometries passed to the drawing routine. They are collected in one of the two
                // ways described next.
                List<PathGeometry> figures = new List<PathGeometry>();
                double rigY;
                //Ausgabe Bild Betondruckflächenbeanspruchung.
                if (einzelduebel)
                {
                    // With several groups, the last geometry of each non-zero group is collected.
                    // With one group its whole PathFlaechen list is used, and figures then refers
                    // to that same list.
                    if (betonausbruch.Count() > 1)                    
                    { 
                        for (int i = 0; i < betonausbruch.Count(); i++)
                        {
                            if (!betonausbruch[i].StatusFd.Equals(0))
                            {
                                figures.Add(betonausbruch[i].PathFlaechen.Last());
                            }
                        }
                    }
                    else figures = betonausbruch[0].PathFlaechen;
                 
                    // MergeRight 1 lets the image cell span columns 1 and 2.
                    row.Cells[1].MergeRight = 1;
                }
                else
                {
                    if (betonausbruch.Count() > 1)
                    { 
                        for (int i = 0; i < betonausbruch.Count(); i++)
                        {
                            if (!betonausbruch[i].StatusFd.Equals(0))
                            {
                                figures.Add(betonausbruch[i].PathFlaechen.Last());
                            }
                        }
                    } 
                    else figures = betonausbruch[0].PathFlaechen;
                    // Same merge as in the other branch, so the image cell layout does not depend
                    // on einzelduebel.
                    row.Cells[1].MergeRight = 1;
                }

                // The drawing height is 132 points for up to three anchors and 96 + 12 per anchor
                // above that. Five anchors give 156. The formula also gives 132 for three anchors,
                // so the height grows without a jump.
                rigY = 132;
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 3)
                    rigY = 96 + (sharedMainWindow.mainViewModel.DuebelListe.Count() * 12);
                row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
                paragraph = row.Cells[ys].AddParagraph();
                // 30mm converted to points, about 85.04. It is the reference width for scaling the
                // image below.
                var cellWidth = ((MigraDocCore.DocumentObjectModel.Unit)"30mm").Point;
                MigraDocCore.DocumentObjectModel.Shapes.Image m1;
                // The image is drawn at the width of the last column minus 20 and at height rigY,
                // then embedded from memory.
                m1 = BildInRenderDpi(paragraph.AddImage, getPictureFlaeche(0, grossColumnWidth - 20, rigY, figures, true));
                // The plate's width-to-height ratio. Plate Id 60000 is treated as square.
                double ratio = ivm.DimxText / ivm.DimyText;
                if(ivm.SelectedAnkerPlatte.Id == 60000) ratio = 1;

                // Only plates with a positive Id other than 30000 are rescaled. Otherwise the
                // image keeps the size it was drawn at.
                if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0) // andere Rechtecke
                {
                    // The threshold is (cellWidth − 20)/rigY, about 65.04/132 ≈ 0.49 for small
                    // anchor counts. A ratio of 2 fixes the width at about 65 points, while a
                    // ratio of 0.4 fixes the height at rigY.
                    if (ratio > (cellWidth-20) / rigY)
                    {
                        m1.Width = cellWidth - 20;
                    }
                    else
                    {
                        m1.Height = rigY;
                    }
                    // With the aspect ratio locked, the dimension that was not set is scaled from
                    // the one that was.
                    m1.LockAspectRatio = true;
                }
            }

            // Keeps the spacer with the header, the value row and, when present, the diagram rows.
            spacerRowK1.KeepWith = temp2;
        }

    }
}
