/*
 * Appends one table to the last section of a MigraDoc document that prints the capacity check for
 * a list of calculation entries. It shows the design inequality, the resistance formula and its ψ
 * factors, then a result block with F_Ed, F_Rd and utilisation per entry. Three parameter blocks
 * follow: n, F⁰Rk and the partial factors; the areas and edge distance; and fck, hef, ccr and scr.
 * When the selected print length has Id 2, one drawing per entry is added. Texts, the selected
 * action and the anchor data come from static members of the class. The page settings of the last
 * section fix the width of the final column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;
using Paragraph = MigraDocCore.DocumentObjectModel.Paragraph;
using Shape = System.Windows.Shapes.Shape;
using Table = MigraDocCore.DocumentObjectModel.Tables.Table;
using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;

namespace SharedLib.SharedViews {
    /// <summary>
    ///     Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window {
        #region Berechnung(Beton)

        /// <summary>
        /// Adds rows to one new table in document.LastSection, so the caller must set up that
        /// section and its page first. Entries whose StatusFd equals 0 appear in no per-entry row,
        /// and hefStrich only switches the ψs formula between c' and c. The block that reads
        /// betonausbruch[0] needs a non-empty list.
        /// </summary>
        public static void print71_Tragfaehigkeit(Document document, List<Betonausbruch> betonausbruch,
            bool hefStrich, bool einzelduebel) {
            // Usable text width in points: page width minus the left and right margins of the last
            // section.
            var pdfSeitenbreite = document.LastSection.PageSetup.PageWidth.Point -
                                  document.LastSection.PageSetup.LeftMargin.Point -
                                  document.LastSection.PageSetup.RightMargin.Point;
            // When the selected action has Id 2, every subscript that uses this suffix gets ",fi"
            // appended, for example "Rd" becomes "Rd,fi". A few subscripts, such as the "re" in
            // the ψre formula, do not use it.
            var targetString = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                targetString = ",fi";

            //hier fängt die Tabelle an:
            var table = document.LastSection.AddTable();
            // The global border flag applies to the whole table. The header rows below also switch
            // on bottom borders for single cells, to underline the column titles.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // KeepTogether asks MigraDoc not to split the table across pages. The KeepWith values
            // set further down tie each heading or spacer row to the rows that follow it.
            table.KeepTogether = true;

            // The table has 14 columns. Column 0 is a 1 mm indent that the data rows never fill,
            // since they start at index 1. Columns 1 to 12 are 15 mm wide, and column 13 takes the
            // rest.
            var column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            // Twelve equal 15 mm columns, about 180 mm in total. Together with the 1 mm indent
            // this gives the 181 mm that is subtracted for the last column.
            for (var counter = 1; counter <= 12; counter++) {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            column = table.AddColumn();
            // 181 mm is only a starting value. The last column takes whatever page width is left
            // and may come out negative on narrow pages. restbreite is also used later as the
            // drawing width.
            column.Width = "181mm";
            var restbreite = pdfSeitenbreite - column.Width.Point;
            column.Width = restbreite;

            // Fixed 2 mm spacer row at index 0. The heading therefore has index 1, which the
            // KeepWith calculation further down relies on.
            var row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            var headingRow = table.AddRow();
            // MergeRight = 13 joins cell 0 with the 13 cells to its right, so the heading spans
            // all 14 columns. The formula rows below use the same value.
            headingRow.Cells[0].MergeRight = 13;
            headingRow.Height = "8mm";
            headingRow.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            var paragraph2 = headingRow.Cells[0].AddParagraph();
            // For action Id 2 the heading also cites Annex D next to chapter G.2; otherwise only
            // G.2 is named.
            if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                paragraph2.AddText(PrintLanguage["Tragfaehigkeit_alle_Versagensarten_alle_Lastrichtungen"]
                                       .ToString() + " (" + PrintLanguage["EN1992_4_2018"] + ", " +
                                   PrintLanguage["Kapitel"] + " G.2 & " + PrintLanguage["Anhang"] + " D)");
            else
                paragraph2.AddText(PrintLanguage["Tragfaehigkeit_alle_Versagensarten_alle_Lastrichtungen"]
                                       .ToString() + " (" + PrintLanguage["EN1992_4_2018"] + ", " +
                                   PrintLanguage["Kapitel"] + " G.2)");
            paragraph2.Format.Font.Bold = true;

            // First formula line: F^h_Ed ≤ F_Rd. "hoch" and "tief" are paragraph styles used for
            // superscript and subscript parts.
            var row2 = table.AddRow();
            row2.Cells[0].MergeRight = 13;
            var paragraph = row2.Cells[0].AddParagraph();
            paragraph.AddText("F");
            paragraph.AddFormattedText("h", "hoch");
            paragraph.AddFormattedText("Ed" + targetString, "tief");
            paragraph.AddText(" ≤ F");
            paragraph.AddFormattedText("Rd" + targetString, "tief");

            // Second formula line: F_Rd = 1/n · F⁰Rk / γM · ψA · ψs · ψre · ψC. The Greek letters
            // are written as "g" and "y" in the "symbol" style.
            var row3 = table.AddRow();
            row3.Cells[0].MergeRight = 13;
            paragraph = row3.Cells[0].AddParagraph();
            paragraph.AddText("F");
            paragraph.AddFormattedText("Rd" + targetString, "tief");
            paragraph.AddText(" = 1/n");
            paragraph.AddText(" · ");
            paragraph.AddText(" F");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk" + targetString, "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M" + targetString, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A" + targetString, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s" + targetString, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re" + targetString, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("C" + targetString, "tief");
            // Third formula line. It starts with ψA = Ac / A⁰c, and the ψs, ψre and ψC definitions
            // are appended to the same paragraph, each set off by 10 spaces.
            var row4 = table.AddRow();
            row4.Cells[0].MergeRight = 13;
            paragraph = row4.Cells[0].AddParagraph();
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A" + targetString, "tief");
            paragraph.AddText(" = A");
            paragraph.AddFormattedText("c" + targetString, "tief");
            paragraph.AddText(" / A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("c" + targetString, "tief");

            // Scans the entries for any whose CMin is below Ccr and stops at the first hit. The
            // flag decides both the printed ψs formula and whether the area block gets an extra c
            // column.
            var einzelstatusCMin = false;
            for (var i = 0; i < betonausbruch.Count(); i++)
                if (betonausbruch[i].CMin < betonausbruch[i].Ccr) {
                    einzelstatusCMin = true;
                    break;
                }

            // Example: CMin 80 and Ccr 150 in any one entry prints ψs = 0.7 + 0.3 c / ccr ≤ 1.0.
            // If every entry has CMin ≥ Ccr, it prints ψs = 1.0 instead.
            if (einzelstatusCMin) {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s" + targetString, "tief");
                paragraph.AddText(" = 0.7 + 0.3 c");
                if (hefStrich)
                    paragraph.AddText(" / c'");
                else
                    paragraph.AddText(" / c");
                paragraph.AddFormattedText("cr" + targetString, "tief");
                paragraph.AddText(" ≤ 1.0");
            }
            else {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s" + targetString, "tief");
                paragraph.AddText(" = 1.0");
            }

            // ψre prints as 1.0 when the selected surface reinforcement has Id 0 or the selected
            // hef is at least 100. Otherwise it prints the formula 0.5 + hef / 200 ≤ 1.0, so for
            // example hef = 80 gives 0.9.
            if (ivm.SelectedFlaechenbewehrung.Id == 0 ||
                sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 100) {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("re" + targetString, "tief");
                paragraph.AddText(" = 1.0");
            }
            else {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("re", "tief");
                paragraph.AddText(" = 0.5 + h");
                paragraph.AddFormattedText("ef", "tief");
                paragraph.AddText(" / 200 ≤ 1.0");
            }

            // ψC is always printed as 1.0, and the parameter block below also fills its column
            // with the constant 1.00.
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("C" + targetString, "tief");
            paragraph.AddText(" = 1.0");
            // 2 mm spacer between the formulas and the result block.
            var row5 = table.AddRow();
            row5.Height = "2mm";
            row5.HeightRule = RowHeightRule.Exactly;

            // Header row of the result block. index walks left to right from cell 1, so every
            // later cell shifts by the number of optional columns written before it.
            row5 = table.AddRow();
            var index = 1;
            // The group number and anchor number columns exist only when there is more than one
            // anchor. With a single anchor the F_Ed column starts at cell 1, and each data row
            // below uses the same condition so its columns stay aligned.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) {
                paragraph = row5.Cells[index].AddParagraph();
                row5.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
                paragraph = row5.Cells[index].AddParagraph();
                row5.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
            }

            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("F");
            paragraph.AddFormattedText("h", "hoch");
            paragraph.AddFormattedText("Ed" + targetString, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("F");
            paragraph.AddFormattedText("Rd" + targetString, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("N" + targetString, "tief");

            // Collects the indices of groups whose anchor list is too long for a cell. Each of
            // them gets a superscript marker in the table and a footnote line after the result
            // rows.
            var maxid = new List<int>();

            //Punkt - Reihenfolge in den Ergebnistabellen falsch
            var actBetonausbruch = new List<Betonausbruch>();
            // When there are as many entries as anchors, each entry is moved to the position given
            // by the Id of the first anchor in its DuebelGruppe. This orders the rows like the
            // anchor overview. The Ids must lie in 0 .. Count-1, otherwise the indexer throws. If
            // two entries share an Id, the later one wins and one slot keeps its empty new
            // Betonausbruch.
            if (betonausbruch.Count() == sharedMainWindow.mainViewModel.DuebelListe.Count()) //nur bei Einzeldübel
            {
                // Fills the new list with placeholders first, because List<T> only accepts index
                // assignment on slots that already exist.
                for (var i = 0; i < betonausbruch.Count(); i++) actBetonausbruch.Add(new Betonausbruch());

                // Anpassung an Übersicht aus GUI
                for (var i = 0; i < betonausbruch.Count(); i++) {
                    var id = betonausbruch[i].DuebelGruppe[0].Id;
                    actBetonausbruch[id] = betonausbruch[i];
                }

                betonausbruch = actBetonausbruch;
            }

            // One result row per entry with non-zero StatusFd. The printed group number is i + 1,
            // the position in the possibly reordered list, so skipped entries leave gaps in the
            // numbering.
            for (var i = 0; i < betonausbruch.Count(); i++) {
                if (!betonausbruch[i].StatusFd.Equals(0)) {
                    row5 = table.AddRow();
                    index = 1;
                    if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) {
                        paragraph = row5.Cells[index].AddParagraph();
                        index++;
                        paragraph.AddText((i + 1).ToString());
                        paragraph = row5.Cells[index].AddParagraph();
                        index++;
                        // Anchor cell in three cases. If the group holds all anchors and there are
                        // more than 4, it prints a range such as "1 - 6". Any other group of more
                        // than 4 gets a superscript footnote marker. Smaller groups list their
                        // anchor numbers sorted by anchor Id, for example "1, 3, 4".
                        if (betonausbruch[i].DuebelGruppe.Count().Equals(sharedMainWindow.mainViewModel.DuebelListe
                                .Count()) &&
                            sharedMainWindow.mainViewModel.DuebelListe.Count() > 4)
                            paragraph.AddText("1 - " + sharedMainWindow.mainViewModel.DuebelListe.Count());
                        else if (betonausbruch[i].DuebelGruppe.Count() > 4) {
                            paragraph.AddFormattedText((i + 1) + ")", "hoch");
                            maxid.Add(i);
                        }
                        else {
                            // The LINQ query is lazy, so each ElementAt(j) in the loop re-runs the
                            // ordering. That only costs time and is limited to groups of at most 4
                            // anchors here.
                            var groupDuebelSorted =
                                from t in betonausbruch[i].DuebelGruppe //Punkt - Reihenfolge in den Ergebnistabellen falsch
                                orderby t.Id
                                select t;

                            for (var j = 0; j < betonausbruch[i].DuebelGruppe.Count(); j++) {
                                paragraph.AddText(groupDuebelSorted.ElementAt(j).DuebelNummer.ToString());
                                if (j < betonausbruch[i].DuebelGruppe.Count() - 1)
                                    paragraph.AddText(", ");
                            }
                        }
                    }

                    // The F_Ed column shows the same MaxSchraegzuglast value from the overall
                    // result in every row. It is not a per-entry value.
                    paragraph = row5.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(printingEinwirkung.Ergebnis.MaxSchraegzuglast.ToString("0.00"));
                    paragraph = row5.Cells[index].AddParagraph();
                    index++;
                    // F_Rd is taken from each entry and printed with two decimals.
                    paragraph.AddText(betonausbruch[i].FRd.ToString("0.00"));
                    paragraph = row5.Cells[index].AddParagraph();
                    index++;
                    // The governing entry gets "B" appended to its style name, so it is printed as
                    // "redB" or "blackB" instead of "red" or "black". Those styles must exist in
                    // the document.
                    var targetText = "";
                    // dEquals compares the Id of the governing breakout result with this entry's
                    // Id.
                    if (dEquals(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.Id,
                            betonausbruch[i].Id)) targetText = "B";
                    // The colour is chosen after rounding StatusFd to 3 decimals, away from zero.
                    // Example: 1.0004 rounds to 1.000 and stays black, while 1.0005 rounds to
                    // 1.001 and is printed red.
                    if (Math.Round(betonausbruch[i].StatusFd, 3, MidpointRounding.AwayFromZero) >
                        1)
                        paragraph.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "red" + targetText);
                    else
                        paragraph.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"),
                            "black" + targetText);
                }
            }

            // Footnote row for the marked groups. It merges cells 0 to 12, and each marker "k) "
            // is followed by the sorted anchor numbers of group k, with a tab between footnotes.
            if (maxid.Count() > 0) {
                row5 = table.AddRow();
                row5.Cells[0].MergeRight = 12;
                paragraph = row5.Cells[0].AddParagraph();
                for (var i = 0; i < maxid.Count(); i++) {
                    paragraph.AddFormattedText((maxid[i] + 1) + ") ", "hoch");
                    paragraph.AddText(PrintLanguage["Anker_Nr"] + " ");
                    var groupDuebelSorted =
                        from t in betonausbruch[maxid[i]].DuebelGruppe //Punkt - Reihenfolge in den Ergebnistabellen falsch
                        orderby t.Id
                        select t;
                    for (var j = 0; j < betonausbruch[maxid[i]].DuebelGruppe.Count(); j++) {
                        paragraph.AddText(groupDuebelSorted.ElementAt(j).DuebelNummer.ToString());
                        if (j < betonausbruch[maxid[i]].DuebelGruppe.Count() - 1)
                            paragraph.AddText(", ");
                    }

                    paragraph.AddTab();
                }

                // Emptying maxid has no effect on later output, because the list is not read again
                // below.
                maxid.Clear();
            }

            // The heading sits at row index 1, so Rows.Count - 2 is the number of rows after it.
            // KeepWith therefore holds the heading with the formulas, the result rows and any
            // footnote row.
            headingRow.KeepWith = table.Rows.Count - 2;
            // Spacer before the second block. Its KeepWith is set once kw1 has counted the header
            // and data rows that follow it.
            var spaceRow = table.AddRow();
            spaceRow.Height = "2mm";
            spaceRow.HeightRule = RowHeightRule.Exactly;

            index = 1;
            row5 = table.AddRow();
            // kw1 starts at 1 for the header row and grows by one per data row. The value is used
            // for the spacer's KeepWith.
            int kw1 = 1;

            // Kopfzeile
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) {
                // Header of the second block. Unlike the result block it has only a group column,
                // not an anchor number column.
                paragraph = row5.Cells[index].AddParagraph();
                row5.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }

            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("n");
            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("F");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk" + targetString, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"] + "]");
            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M" + targetString, "tief");
            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A" + targetString, "tief");
            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s" + targetString, "tief");
            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re" + targetString, "tief");
            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("C" + targetString, "tief");

            // Uses the same StatusFd filter and group numbering i + 1 as the result block, so
            // group numbers match across blocks.
            for (var i = 0; i < betonausbruch.Count(); i++) {
                if (!betonausbruch[i].StatusFd.Equals(0)) {
                    index = 1;
                    row5 = table.AddRow();
                    kw1++;
                    if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) {
                        paragraph = row5.Cells[index].AddParagraph();
                        index++;
                        paragraph.AddText((i + 1).ToString());
                    }

                    paragraph = row5.Cells[index].AddParagraph();
                    index++;
                    // n is the number of anchors in the entry's group.
                    paragraph.AddText(betonausbruch[i].DuebelGruppe.Count.ToString("0"));
                    paragraph = row5.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(betonausbruch[i].F0Rk.ToString("0.00"));
                    paragraph = row5.Cells[index].AddParagraph();
                    index++;
                    // γMc comes from the overall result and is the same in every row.
                    paragraph.AddText(printingEinwirkung.Ergebnis.GammaMc.ToString("0.00"));
                    paragraph = row5.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(betonausbruch[i].Psi_A.ToString("0.00"));
                    paragraph = row5.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(betonausbruch[i].Psi_s.ToString("0.00"));
                    paragraph = row5.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(betonausbruch[i].Psi_re.ToString("0.00"));
                    paragraph = row5.Cells[index].AddParagraph();
                    index++;
                    // The ψC column is a constant 1.00, matching the ψC = 1.0 printed in the
                    // formula line.
                    paragraph.AddText(1.ToString("0.00"));
                }
            }

            // Keeps the spacer together with the header and all kw1 - 1 data rows of the second
            // block.
            spaceRow.KeepWith = kw1;
            spaceRow = table.AddRow();
            spaceRow.Height = "2mm";
            spaceRow.HeightRule = RowHeightRule.Exactly;

            index = 1;
            row5 = table.AddRow();
            // kw2 counts the header plus the data rows of the area block, as kw1 does above.
            int kw2 = 1;
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) {
                paragraph = row5.Cells[index].AddParagraph();
                row5.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }

            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("A");
            paragraph.AddFormattedText("c" + targetString, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"] + "]");
            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("c" + targetString, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"] + "]");

            // The c column appears only when some entry has CMin < Ccr, the same condition that
            // chose the ψs formula.
            if (einzelstatusCMin) {
                paragraph = row5.Cells[index].AddParagraph();
                row5.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText("c");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"] + "]");
            }

            for (var i = 0; i < betonausbruch.Count(); i++) {
                if (!betonausbruch[i].StatusFd.Equals(0)) {
                    index = 1;
                    row5 = table.AddRow();
                    kw2++;
                    if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) {
                        paragraph = row5.Cells[index].AddParagraph();
                        index++;
                        paragraph.AddText((i + 1).ToString());
                    }

                    paragraph = row5.Cells[index].AddParagraph();
                    index++;
                    // AN and A0N are rounded to one decimal and then printed as whole numbers by
                    // the "0" format. For example, 12345.67 becomes 12345.7 and prints as "12346".
                    paragraph.AddText(Math.Round(betonausbruch[i].AN, 1).ToString("0"));
                    paragraph = row5.Cells[index].AddParagraph();
                    index++;
                    paragraph.AddText(Math.Round(betonausbruch[i].A0N, 1).ToString("0"));
                    // This cell is added only when the c header exists, so header and data rows
                    // keep the same column count.
                    if (einzelstatusCMin) {
                        paragraph = row5.Cells[index].AddParagraph();
                        index++;
                        paragraph.AddText(betonausbruch[i].CMin.ToString("0.0"));
                    }
                }
            }

            // Spacer before the last block; kw3 counts its header, data row and any drawing rows.
            spaceRow.KeepWith = kw2;
            spaceRow = table.AddRow();
            spaceRow.Height = "2mm";
            spaceRow.HeightRule = RowHeightRule.Exactly;

            index = 1;
            row5 = table.AddRow();
            int kw3 = 1;
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) {
                paragraph = row5.Cells[index].AddParagraph();
                row5.Cells[index].Borders.Bottom.Visible = true;
                index++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }

            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("f");
            paragraph.AddFormattedText("ck" + targetString, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["Nmm2"] + "]");
            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("h");
            paragraph.AddFormattedText("ef", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"] + "]");
            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("c");
            paragraph.AddFormattedText("cr" + targetString, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"] + "]");
            paragraph = row5.Cells[index].AddParagraph();
            row5.Cells[index].Borders.Bottom.Visible = true;
            index++;
            paragraph.AddText("s");
            paragraph.AddFormattedText("cr" + targetString, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"] + "]");

            // The fck, hef, ccr, scr block has one data row for all groups, not one row per entry.
            index = 1;
            row5 = table.AddRow();
            kw3++;
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1) {
                paragraph = row5.Cells[index].AddParagraph();
                index++;
                // With up to 4 entries the group cell lists every position ("1, 2, 3"). With more
                // it shows a range such as "1 - 7". Unlike the other blocks, this counts every
                // entry, including those with StatusFd 0.
                if (betonausbruch.Count() <= 4) {
                    for (var i = 0; i < betonausbruch.Count(); i++) {
                        paragraph.AddText((i + 1).ToString());
                        if (i < betonausbruch.Count() - 1)
                            paragraph.AddText(", ");
                    }
                }
                else {
                    paragraph.AddText("1 - " + betonausbruch.Count());
                }
            }

            paragraph = row5.Cells[index].AddParagraph();
            index++;
            // fck comes from the overall result, and "0.#" prints at most one decimal, for example
            // 25 or 25.5.
            paragraph.AddText(printingEinwirkung.Ergebnis.Fck.ToString("0.#"));
            paragraph = row5.Cells[index].AddParagraph();
            index++;
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef.ToString("0.#"));
            paragraph = row5.Cells[index].AddParagraph();
            index++;
            // ccr and scr are read from the first entry only, which throws on an empty list.
            paragraph.AddText(betonausbruch[0].Ccr.ToString("0.0"));
            paragraph = row5.Cells[index].AddParagraph();
            index++;
            paragraph.AddText(betonausbruch[0].Scr.ToString("0.0"));

            // Drawings are added only when the selected print length has Id 2. A 2 mm spacer comes
            // first, and every added row is counted into kw3.
            if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2) {
                row5 = table.AddRow();
                kw3++;
                row5.Height = "2mm";
                row5.HeightRule = RowHeightRule.Exactly;

                row5 = table.AddRow();
                kw3++;

                // previousIndex holds the list index that began the current drawing row. Each
                // drawing takes two columns starting at an odd column, so one row holds up to six
                // drawings (columns 1 to 12).
                var previousIndex = 0;
                var currentIndex = 0;
                for (var i = 0; i < betonausbruch.Count; i++) {
                    if (!betonausbruch[i].StatusFd.Equals(0)) {
                        // The column comes from the list position, so entries skipped for StatusFd
                        // 0 still leave an empty slot. Example: with previousIndex 0, i = 5 gives
                        // column 11, and i = 6 gives 13.
                        currentIndex = (i - previousIndex) * 2 + 1;
                        // Column 13 would exceed the twelve 15 mm columns. A new row starts,
                        // previousIndex becomes i, and the recomputed column is 1.
                        if (currentIndex > 11) {
                            previousIndex = i;
                            row5 = table.AddRow();
                            kw3++;
                            currentIndex = (i - previousIndex) * 2 + 1;
                        }

                        // Merging one cell to the right gives each drawing a 30 mm slot of two 15
                        // mm columns.
                        row5.Cells[currentIndex].MergeRight = 1;

                        {
                            // Frame height in points is 132 for up to three anchors, else 96 + 12
                            // per anchor; for example 5 anchors give 156.
                            var rahmenHeight = 132d;
                            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 3)
                                rahmenHeight = 96d + sharedMainWindow.mainViewModel.DuebelListe.Count() * 12d;
                            row5.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
                            var paragraphDrawing = row5.Cells[currentIndex].AddParagraph();
                            // 30 mm converted to points, about 85. Minus 20 it is the width limit
                            // for the placed image.
                            var rahmenWidth = ((Unit)"30mm").Point;
                            // The picture of this entry's PathFlaechen is rendered at width
                            // restbreite - 20 and height rahmenHeight. BildInRenderDpi adds it to
                            // the paragraph through AddImage and returns the image so its size can
                            // be set.
                            var bild = BildInRenderDpi(paragraphDrawing.AddImage, getPictureFlaeche(0,
                                                                     restbreite - 20, rahmenHeight,
                                                                     betonausbruch[i].PathFlaechen, false));

                            // Width-to-height ratio taken from the view model's dimension values.
                            // Plate Id 60000 forces a ratio of 1.
                            var ratio = ivm.DimxText / ivm.DimyText;
                            if (ivm.SelectedAnkerPlatte.Id == 60000)
                                ratio = 1;
                            // The size is constrained only for plate Ids above 0 other than 30000.
                            // For the others the image keeps the size given by the render helper.
                            if (ivm.SelectedAnkerPlatte.Id != 30000 &&
                                ivm.SelectedAnkerPlatte.Id > 0) {
                                // If the drawing is relatively wider than the 30 mm slot, the
                                // width is fixed at rahmenWidth - 20; otherwise the height is
                                // fixed at rahmenHeight. Example: ratio 2 against about 65/132 ≈
                                // 0.49 fixes the width.
                                if (ratio > (rahmenWidth - 20) / rahmenHeight) {
                                    bild.Width = rahmenWidth - 20;
                                }
                                else {
                                    bild.Height = rahmenHeight;
                                }

                                // With the aspect ratio locked, fixing one dimension scales the
                                // other to match, so the drawing is not distorted.
                                bild.LockAspectRatio = true;
                            }
                        }
                    }
                }
            }

            // Holds the last spacer together with the fck header, its data row and all drawing
            // rows counted in kw3.
            spaceRow.KeepWith = kw3;
        }

        #endregion
    }
}
