/*
 * Appends one MigraDoc table to the last section of the document. It prints a bold heading,
 * formula lines for VEd ≤ VRd,cp and the factors of NRk,p, then four value blocks, each a header
 * row followed by data rows, and, for one print-length setting, a picture of the areas. Each
 * Herausziehen entry supplies one data row. Shared values come from the static printingEinwirkung,
 * ivm, sharedMainWindow and PrintLanguage members of the partial DruckEditor class. The Einwirkung
 * Id, the hefStrich flag, the concrete state, the reinforcement choice and the anchor count decide
 * which formula parts and columns appear. The last statement ties the whole table to its top
 * spacer row, so every row must be added before it.
 */
using SharedLib.Backend;
using SharedLib.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;
// Resharper disable InconsistentNaming
namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        // Info: Für den Betonausbruch auf der lastabgewandte Seite (b)
        public static void print44_PryoutHerausziehen(Document document, List<Herausziehen> betonausbruch, bool hefStrich)
        {
            // Usable text width in points: page width minus the left and right margins. The last
            // column is sized from it below, so the table spans exactly this width.
            double width = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            // Suffix added to almost every subscript below. It is ",eq" for Einwirkung Id 1, ",fi"
            // for Id 2, and empty for any other Id, so in that case the subscripts print without a
            // suffix.
            string seismIndex = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                seismIndex = ",eq";
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                seismIndex = ",fi";


            // The table borders follow the shared tableVisible setting. Header cells switch on
            // their own bottom border later, so the column heads are underlined even when the
            // table borders are hidden.
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // KeepTogether asks MigraDoc to keep the table on one page. The KeepWith set at the
            // very end adds to this for the top row.
            table.KeepTogether = true;

            // Column 0 is a 1 mm spacer, so all header and value cells start at index 1. That is
            // why the cursor c is reset to 1 before each row.
            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            // Twelve 15 mm columns, indices 1 to 12, hold the cells of the value blocks. Together
            // with the spacer they take 1 + 12 × 15 = 181 mm.
            for (int i = 1; i <= 12; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            // The last column, index 13, takes whatever width is left. It is first set to 181 mm,
            // the sum of the other columns, only so that this amount can be read in points and
            // subtracted from the usable width. For example, 250 mm of text width leaves 69 mm.
            // widthTemp is reused later for the picture width.
            column = table.AddColumn();
            column.Width = "181mm";
            double widthTemp = width - column.Width.Point;
            column.Width = widthTemp;

            // Fixed 2 mm spacer row at the top. It is kept in its own variable because the final
            // statement sets its KeepWith to cover every later row.
            Row topRow = table.AddRow();
            topRow.Height = "2mm";
            topRow.HeightRule = RowHeightRule.Exactly;

            Row row = table.AddRow();
            // MergeRight = 13 joins cell 0 with the 13 cells to its right, so the heading and each
            // formula line span all 14 columns.
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            // Vertical centring fits the text inside the 8 mm row height set just above.
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = row.Cells[0].AddParagraph();
            // Every heading names chapter 7.2.2.4. Einwirkung Id 1 adds annex C, Id 2 adds annex
            // D, and any other Id adds no annex.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                paragraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.4 & " + PrintLanguage["Anhang"].ToString() + " C)");
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                paragraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.4 & " + PrintLanguage["Anhang"].ToString() + " D)");
            else
                paragraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.2.4)");
            paragraph.Format.Font.Bold = true;

            // 7.2.2.4
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            // Each formula is built as a sequence of runs: plain text, single letters in the
            // symbol style, and subscripts in the tief style, with the suffix appended. The styles
            // symbol, tief, hoch and ueberstrich must be defined in the document.
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed" + seismIndex, "tief");
            paragraph.AddText(" ≤ V");
            paragraph.AddFormattedText("Rd,cp" + seismIndex, "tief");
            paragraph.AddText(" = V");
            paragraph.AddFormattedText("Rk,cp" + seismIndex, "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,c" + seismIndex, "tief");
            // AddSpace(10) inserts ten spaces. It separates independent formulas that share one
            // printed line.
            paragraph.AddSpace(10);
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,cp" + seismIndex, "tief");
            paragraph.AddText(" = k");
            paragraph.AddFormattedText("8" + seismIndex, "tief");
            paragraph.AddText(" · Min{ N");
            paragraph.AddFormattedText("Rk,c" + seismIndex, "tief");
            paragraph.AddText(" ; N");
            paragraph.AddFormattedText("Rk,p" + seismIndex, "tief");
            paragraph.AddText(" }");
            // Pull-out is named as governing only when the result's failure type is 1 (bond). The
            // formula line above stays the same either way.
            if (printingEinwirkung.Ergebnis.Versagenstyp == 1)
            {
                paragraph.AddSpace(10);
                paragraph.AddText(PrintLanguage["massgebend"].ToString() + ": N");
                paragraph.AddFormattedText("Rk,p" + seismIndex, "tief");
            }

            // 7.2.2.4.2
            row = table.AddRow();
            // NRk,p line: the base value times six factors. Their subscripts match the column
            // headers of the second value block, which print the numbers for these factors.
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,p" + seismIndex, "tief");
            paragraph.AddText(" = N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,p" + seismIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,Np" + seismIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("g,Np" + seismIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s,Np" + seismIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re,N" + seismIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,Np,x" + seismIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,Np,y" + seismIndex, "tief");

            // For Einwirkung Id 1 two more factors are appended. When ivm's
            // SelectedSeismLeistungskat also has Id 2, a Min{1 ; …} term is added as well. The
            // second value block tests the same conditions and adds matching columns.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("gap", "tief");
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,N,p", "tief");

                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph.AddText(" · Min{ 1 ; ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,req", "tief");
                    paragraph.AddText(" / ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,eq (DLS)", "tief");
                    paragraph.AddText(" }");
                }
            }

            // Base-value line. It also carries the formula for the sus factor and the area ratio
            // for A,Np on the same printed line.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,p" + seismIndex, "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("sus" + seismIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("t", "symbol");
            // A BetonZustand Id of 0 prints the cr subscript, and every other Id prints ucr. The
            // g,Np line repeats this choice, while the fourth value block always lists both bond
            // stresses.
            if (ivm.SelectedBetonZustand.Id == 0)
                paragraph.AddFormattedText("Rk,cr" + seismIndex, "tief");
            else
                paragraph.AddFormattedText("Rk,ucr" + seismIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("C", "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("p", "symbol");
            paragraph.AddText(" · ");
            paragraph.AddText("d");
            paragraph.AddText(" · ");
            // With hefStrich the depth prints as h'ef followed by the suffix; without it, as plain
            // hef with no suffix. The third value block adds h'ef, c'cr,Np and s'cr,Np columns
            // under the same flag.
            if (hefStrich)
            {
                paragraph.AddText("h'");
                paragraph.AddFormattedText("ef" + seismIndex, "tief");
            }
            else
            {
                paragraph.AddText("h");
                paragraph.AddFormattedText("ef", "tief");
            }
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("sus" + seismIndex, "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("sus" + seismIndex, "tief");
            paragraph.AddText(" + 1 - ");
            paragraph.AddFormattedText("a", "symbol");
            paragraph.AddFormattedText("sus" + seismIndex, "tief");
            paragraph.AddText(" ≤ 1.0");
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,Np" + seismIndex, "tief");
            paragraph.AddText(" = A");
            paragraph.AddFormattedText("p,N" + seismIndex, "tief");
            paragraph.AddText(" / A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("p,N" + seismIndex, "tief");


            // Line for the g,Np group factor: the reduction formula bounded below by 1.0, then the
            // formula for its base value.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("g,Np" + seismIndex, "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("g,Np" + seismIndex, "tief");
            paragraph.AddText(" - (s");
            paragraph.AddText(" / s");
            paragraph.AddFormattedText("cr,Np" + seismIndex, "tief");
            paragraph.AddText(")");
            paragraph.AddFormattedText("0.5", "hoch");
            paragraph.AddText(" · (");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("g,Np" + seismIndex, "tief");
            paragraph.AddText(" - 1) ≥ 1.0");
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("g,Np" + seismIndex, "tief");
            paragraph.AddText(" = ");
            // A separate Tahoma Font object formats each radical sign. The same object is reused
            // for the root in the Rk,c line further down.
            Font font = new Font("Tahoma");
            paragraph.AddFormattedText("√", font);
            // A run in the ueberstrich style follows each radical sign, ahead of the radicand
            // text.
            paragraph.AddFormattedText("͞", "ueberstrich");
            paragraph.AddText("n");
            paragraph.AddText(" - (");
            paragraph.AddFormattedText("√", font);
            paragraph.AddFormattedText("͞", "ueberstrich");
            paragraph.AddText("n");
            paragraph.AddText(" - 1) · (");
            paragraph.AddFormattedText("t", "symbol");
            if (ivm.SelectedBetonZustand.Id == 0)
                paragraph.AddFormattedText("Rk,cr" + seismIndex, "tief");
            else
                paragraph.AddFormattedText("Rk,ucr" + seismIndex, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("C", "tief");
            // For Einwirkung Id 1 the denominator is printed as a bracketed product with the eq
            // factor, and the line ends with "aeq = 0,85". Every other Id prints only the Rk,c
            // bond stress there.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText(" / (");
                paragraph.AddFormattedText("t", "symbol");
                paragraph.AddFormattedText("Rk,c" + seismIndex, "tief");
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq", "tief");
                paragraph.AddText(")");
            }
            else
            {
                paragraph.AddText(" / ");
                paragraph.AddFormattedText("t", "symbol");
                paragraph.AddFormattedText("Rk,c" + seismIndex, "tief");
                paragraph.AddText(")");
            }
            // The exponent 1.5 is a run in the hoch style, like the 0.5 exponent and the 0
            // superscripts above.
            paragraph.AddFormattedText("1.5", "hoch");
            paragraph.AddText(" ≥ 1.0");
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq", "tief");
                paragraph.AddText(" = 0,85");
            }

            // Set to true as soon as any entry has CMin below CcrStrich. That one flag switches
            // both the linear formula for the s,Np factor and the c column in the third value
            // block. Example: entries with CMin 80 and 200 against CcrStrich 150 give true,
            // because 80 < 150. An empty list leaves it false.
            bool linearCMin = false;
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                if (betonausbruch[i].CMin < betonausbruch[i].CcrStrich)
                {
                    linearCMin = true;
                    break;
                }
            }

            // Line for the Rk,c bond stress: k3 over the product of the p-symbol and d, times a
            // root over the depth and fck. Runs in the ueberstrich style are placed between the
            // radicand's characters.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("t", "symbol");
            paragraph.AddFormattedText("Rk,c" + seismIndex, "tief");
            paragraph.AddText(" = k");
            paragraph.AddFormattedText("3", "tief");
            paragraph.AddText(" / (");
            paragraph.AddFormattedText("p", "symbol");
            paragraph.AddText(" · d) · ");
            paragraph.AddFormattedText("√", font);
            paragraph.AddFormattedText("͞", "ueberstrich");
            if (hefStrich)
            {
                paragraph.AddText("h'");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("ef", "tief");
                // The extra ueberstrich run and the suffix are added only when a suffix exists.
                // With an empty seismIndex, the radicand ends directly after "ef".
                if (seismIndex != "")
                {
                    paragraph.AddFormattedText("͞", "ueberstrich");
                    paragraph.AddFormattedText(seismIndex, "tief");
                }
            }
            else
            {
                paragraph.AddText("h");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("ef", "tief");
            }
            paragraph.AddFormattedText("͞", "ueberstrich");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("͞", "ueberstrich");
            paragraph.AddText("f");
            paragraph.AddFormattedText("͞", "ueberstrich");
            paragraph.AddFormattedText("ck", "tief");
            if (seismIndex != "")
            {
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText(seismIndex, "tief");
            }

            paragraph.AddSpace(10);
            // If no entry lies closer to the edge than CcrStrich, the factor prints as the
            // constant 1.0. Otherwise the 0.7 + 0.3 c / ccr formula is printed, with a primed
            // divisor when hefStrich is set.
            if (linearCMin)
            {
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s,Np" + seismIndex, "tief");
                paragraph.AddText(" = 0.7 + 0.3 c");
                if (hefStrich)
                    paragraph.AddText(" / c'");
                else
                    paragraph.AddText(" / c");
                paragraph.AddFormattedText("cr,Np" + seismIndex, "tief");
                paragraph.AddText(" ≤ 1.0");
            }
            else
            {
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s,Np" + seismIndex, "tief");
                paragraph.AddText(" = 1.0");
            }

            // re,N prints as 1.0 when ivm's SelectedFlaechenbewehrung has Id 0, or when the
            // selected anchor's SelectedHef is 100 or more. For example, hef 80 with any other
            // reinforcement Id prints the 0.5 + hef / 200 formula instead.
            if (ivm.SelectedFlaechenbewehrung.Id == 0 || sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 100)
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("re,N" + seismIndex, "tief");
                paragraph.AddText(" = 1.0");
                paragraph.AddSpace(10);
            }
            else
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("re,N", "tief");
                paragraph.AddText(" = 0.5 + h");
                paragraph.AddFormattedText("ef", "tief");
                paragraph.AddText(" / 200 ≤ 1.0");

                // Only in the formula branch is a new merged row started, with paragraph pointing
                // into it. The eccentricity formula then goes on its own line; in the 1.0 branch
                // it continues the current line.
                row = table.AddRow();
                row.Cells[0].MergeRight = 13;
                paragraph = row.Cells[0].AddParagraph();
            }

            // The eccentricity factor is printed once for both directions through the x(y)
            // subscript. Its divisor label follows hefStrich.
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,Np,x(y)" + seismIndex, "tief");
            paragraph.AddText(" = 1.0 / (1 + 2 e");
            paragraph.AddFormattedText("Vp,x(y)" + seismIndex, "tief");
            if (hefStrich)
                paragraph.AddText(" / s'");
            else
                paragraph.AddText(" / s");
            paragraph.AddFormattedText("cr,Np" + seismIndex, "tief");
            paragraph.AddText(")");
            paragraph.AddText(" ≤ 1.0");

            // Exact 2 mm spacer between the formula lines and the first value block. The same kind
            // of row separates each block that follows.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // c is the running cell index. A header row and its data rows must add cells under the
            // same conditions and in the same order, otherwise values would print under the wrong
            // heads.
            int c = 1;
            row = table.AddRow();
            // With more than one anchor in DuebelListe, the block starts with Gruppe and Anker_Nr
            // columns, and the data rows test the same count. A single anchor gives seven columns,
            // cells 1 to 7; more anchors give nine.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true;
                c++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());

                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true;
                c++;
                paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
            }

            paragraph = row.Cells[c].AddParagraph();
            // Each header cell turns on its own bottom border, so only the head cells of each
            // block are underlined.
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed" + seismIndex, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,cp" + seismIndex, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,cp" + seismIndex, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddText("k");
            paragraph.AddFormattedText("8" + seismIndex, "tief");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,p" + seismIndex, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,c" + seismIndex, "tief");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,cp" + seismIndex, "tief");

            // gNumberList collects the row indices whose anchor list is too long for its cell;
            // those anchors are printed as footnotes after the block. hefGruppeList is the scratch
            // list for the reordering below.
            List<int> gNumberList = new List<int>();
            List<Herausziehen> hefGruppeList = new List<Herausziehen>();
            // When there is exactly one entry per anchor, entries are reordered so that position i
            // holds the entry whose first DuebelGruppe Id is i. For example, first Ids 2, 0, 1 at
            // positions 0, 1, 2 move to positions 2, 0, 1. Every first Id must lie between 0 and
            // Count − 1. If two entries share a first Id, the later one wins and an empty
            // Herausziehen stays in the unused slot. Reassigning the parameter changes only the
            // local reference, not the caller's list.
            if (betonausbruch.Count() == sharedMainWindow.mainViewModel.DuebelListe.Count())
            {
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    hefGruppeList.Add(new Herausziehen());
                }

                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    int gNumberAktuel = betonausbruch[i].DuebelGruppe[0].Id;
                    hefGruppeList[gNumberAktuel] = betonausbruch[i];
                }

                betonausbruch = hefGruppeList;
            }

            // One data row per entry, in the possibly reordered order. The Gruppe cell prints the
            // 1-based position.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                row = table.AddRow();
                c = 1;
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    paragraph = row.Cells[c].AddParagraph();
                    c++;
                    paragraph.AddText((i + 1).ToString());

                    paragraph = row.Cells[c].AddParagraph();
                    c++;
                    // Anchor cell. A group that holds every anchor, when there are more than four,
                    // prints as a range such as "1 - 6". Any other group over four anchors prints
                    // a superscript footnote number (index + 1) and is recorded for the footnote
                    // row. A group of up to four prints its DuebelNummer values ordered by Id,
                    // such as "1, 2, 4".
                    if (betonausbruch[i].DuebelGruppe.Count().Equals(sharedMainWindow.mainViewModel.DuebelListe.Count()) && sharedMainWindow.mainViewModel.DuebelListe.Count() > 4)
                    {
                        paragraph.AddText("1 - " + sharedMainWindow.mainViewModel.DuebelListe.Count().ToString());
                    }
                    else if (betonausbruch[i].DuebelGruppe.Count() > 4)
                    {
                        paragraph.AddFormattedText((i + 1).ToString() + ")", "hoch");
                        gNumberList.Add(i);
                    }
                    else
                    {
                        var sortetGruppe = betonausbruch[i].DuebelGruppe.OrderBy(t => t.Id);
                        for (int b2 = 0; b2 < betonausbruch[i].DuebelGruppe.Count(); b2++)
                        {
                            // The sequence is ordered by Id, but the printed value is
                            // DuebelNummer. Commas go between items, never after the last one.
                            paragraph.AddText(sortetGruppe.ElementAt(b2).DuebelNummer.ToString());
                            if (b2 < betonausbruch[i].DuebelGruppe.Count() - 1)
                                paragraph.AddText(", ");
                        }
                    }
                }

                paragraph = row.Cells[c].AddParagraph();
                c++;
                // The design load and the design resistance print with two decimals, straight from
                // the entry.
                paragraph.AddText(betonausbruch[i].FEd.ToString("0.00"));

                paragraph = row.Cells[c].AddParagraph();
                c++;
                paragraph.AddText(betonausbruch[i].FRd.ToString("0.00"));

                // The VRk,cp column is computed here, not read from the entry: FRk times the
                // selected anchor's Av_k8. For example, FRk 12.50 with Av_k8 2.00 prints 25.00.
                // The NRk,p column then prints FRk itself, so the two columns differ exactly by
                // the printed k8 value.
                double F_Rk = betonausbruch[i].FRk * sharedMainWindow.mainViewModel.SelectedAnchor.Av_k8;
                paragraph = row.Cells[c].AddParagraph();
                c++;
                paragraph.AddText(F_Rk.ToString("0.00"));

                paragraph = row.Cells[c].AddParagraph();
                c++;
                paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_k8.ToString("0.00"));

                paragraph = row.Cells[c].AddParagraph();
                c++;
                paragraph.AddText(betonausbruch[i].FRk.ToString("0.00"));

                paragraph = row.Cells[c].AddParagraph();
                c++;
                // The M,c partial factor comes from the shared result, so every row prints the
                // same value.
                paragraph.AddText(printingEinwirkung.Ergebnis.GammaMcp.ToString("0.00"));

                paragraph = row.Cells[c].AddParagraph();
                c++;
                // nameB becomes "B" for a row whose load-case name matches the governing pry-out
                // entry's name and whose StatusFd matches StatusVdcp by dEquals. It is appended to
                // the style name, giving red or black, or redB or blackB, and all four styles must
                // exist in the document.
                string nameB = "";
                if (printingEinwirkung.Ergebnis.MassgPryoutHerausziehenGesamt.NameMassgLF == betonausbruch[i].NameMassgLF && dEquals(printingEinwirkung.Ergebnis.StatusVdcp, betonausbruch[i].StatusFd))
                    nameB = "B";
                // The utilisation is rounded to three places, away from zero, before the check.
                // The colour then agrees with the three-decimal text: 1.0004 prints 1.000 in
                // black, and 1.0012 prints 1.001 in red.
                if (Math.Round(betonausbruch[i].StatusFd, 3, MidpointRounding.AwayFromZero) > 1.0)
                    paragraph.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "red" + nameB);
                else
                    paragraph.AddFormattedText(betonausbruch[i].StatusFd.ToString("0.000"), "black" + nameB);
            }

            // Footnote row, added only if some group was too long. For each recorded row it prints
            // the superscript number, the Anker_Nr label and the sorted anchor numbers, then a
            // tab. The merge covers cells 0 to 12.
            if (gNumberList.Count() > 0)
            {
                row = table.AddRow();
                row.Cells[0].MergeRight = 12;
                paragraph = row.Cells[0].AddParagraph();
                for (int i = 0; i < gNumberList.Count(); i++)
                {
                    paragraph.AddFormattedText((gNumberList[i] + 1).ToString() + ") ", "hoch");
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString() + " ");
                    // The same Id order as in the anchor cell is used, so the footnote lists the
                    // anchors in the order the short groups use.
                    var sortetGruppe = betonausbruch[gNumberList[i]].DuebelGruppe.OrderBy(t => t.Id);
                    for (int b2 = 0; b2 < betonausbruch[gNumberList[i]].DuebelGruppe.Count(); b2++)
                    {
                        paragraph.AddText(sortetGruppe.ElementAt(b2).DuebelNummer.ToString());
                        if (b2 < betonausbruch[gNumberList[i]].DuebelGruppe.Count() - 1)
                            paragraph.AddText(", ");
                    }
                    paragraph.AddTab();
                }
                gNumberList.Clear();
            }

            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // Second value block: the factor values. Only a Gruppe column leads it, with no
            // Anker_Nr column.
            c = 1;
            row = table.AddRow();
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true;
                c++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,p" + seismIndex, "tief");
            paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,Np" + seismIndex, "tief");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("g,Np" + seismIndex, "tief");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s,Np" + seismIndex, "tief");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re,N" + seismIndex, "tief");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,Np,x" + seismIndex, "tief");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,Np,y" + seismIndex, "tief");

            // For Einwirkung Id 1 two columns are added, and two more when SeismLeistungskat has
            // Id 2, mirroring the extra formula factors. The data rows repeat both tests. At most
            // 1 + 6 + 4 = 11 cells are used.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true;
                c++;
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("gap", "tief");

                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true;
                c++;
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,N,p", "tief");

                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph = row.Cells[c].AddParagraph();
                    row.Cells[c].Borders.Bottom.Visible = true;
                    c++;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,req", "tief");

                    paragraph = row.Cells[c].AddParagraph();
                    row.Cells[c].Borders.Bottom.Visible = true;
                    c++;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,eq(DLS)", "tief");
                }
            }

            // Factor values per entry, printed with two decimals. In the extra columns, the alpha
            // and delta values come from the shared result and the selected anchor, so they repeat
            // on every row; AlphaGap prints with one decimal.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                c = 1;
                row = table.AddRow();
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    paragraph = row.Cells[c].AddParagraph();
                    c++;
                    paragraph.AddText((i + 1).ToString());
                }

                paragraph = row.Cells[c].AddParagraph();
                c++;
                paragraph.AddText(betonausbruch[i].F0Rkp.ToString("0.00"));

                paragraph = row.Cells[c].AddParagraph();
                c++;
                paragraph.AddText(betonausbruch[i].Psi_A.ToString("0.00"));

                paragraph = row.Cells[c].AddParagraph();
                c++;
                paragraph.AddText(betonausbruch[i].Psi_gN.ToString("0.00"));

                paragraph = row.Cells[c].AddParagraph();
                c++;
                paragraph.AddText(betonausbruch[i].Psi_s.ToString("0.00"));

                paragraph = row.Cells[c].AddParagraph();
                c++;
                paragraph.AddText(betonausbruch[i].Psi_re.ToString("0.00"));

                paragraph = row.Cells[c].AddParagraph();
                c++;
                paragraph.AddText(betonausbruch[i].Psi_ecx.ToString("0.00"));

                paragraph = row.Cells[c].AddParagraph();
                c++;
                paragraph.AddText(betonausbruch[i].Psi_ecy.ToString("0.00"));

                if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                {
                    paragraph = row.Cells[c].AddParagraph();
                    c++;
                    paragraph.AddText(printingEinwirkung.Ergebnis.AlphaGap.ToString("0.0"));

                    paragraph = row.Cells[c].AddParagraph();
                    c++;
                    paragraph.AddText(printingEinwirkung.Ergebnis.AlphaEqVcpp.ToString("0.00"));

                    if (ivm.SelectedSeismLeistungskat.Id == 2)
                    {
                        paragraph = row.Cells[c].AddParagraph();
                        c++;
                        paragraph.AddText(printingEinwirkung.Ergebnis.DeltaV.ToString("0.00"));

                        paragraph = row.Cells[c].AddParagraph();
                        c++;
                        paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_deltaVeq.ToString("0.00"));
                    }
                }
            }

            // Third value block: geometry inputs per entry, with units printed after a line break
            // under each symbol.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            c = 1;
            row = table.AddRow();
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true;
                c++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddText("A");
            paragraph.AddFormattedText("p,N" + seismIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"].ToString() + "]");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddText("A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("p,N" + seismIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"].ToString() + "]");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddFormattedText("t", "symbol");
            paragraph.AddFormattedText("Rk,c" + seismIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("g,Np" + seismIndex, "tief");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddText("s");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            // The c column appears only when linearCMin is set, so the edge distance is listed
            // exactly when the linear edge formula was printed.
            if (linearCMin)
            {
                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true;
                c++;
                paragraph.AddText("c");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddText("e");
            paragraph.AddFormattedText("Vp,x" + seismIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddText("e");
            paragraph.AddFormattedText("Vp,y" + seismIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            // The primed depth and the two primed critical distances are listed only with
            // hefStrich, matching the primed symbols in the formulas.
            if (hefStrich)
            {
                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true;
                c++;
                paragraph.AddText("h'");
                paragraph.AddFormattedText("ef" + seismIndex, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true;
                c++;
                paragraph.AddText("c'");
                paragraph.AddFormattedText("cr,Np" + seismIndex, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true;
                c++;
                paragraph.AddText("s'");
                paragraph.AddFormattedText("cr,Np" + seismIndex, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");
            }

            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                c = 1;
                row = table.AddRow();
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    paragraph = row.Cells[c].AddParagraph();
                    c++;
                    paragraph.AddText((i + 1).ToString());
                }

                paragraph = row.Cells[c].AddParagraph();
                c++;
                // The areas are rounded to one decimal and then printed with no decimals. For
                // example, 1234.56 becomes 1234.6 and prints as 1235.
                paragraph.AddText(Math.Round(betonausbruch[i].AN, 1).ToString("0"));

                paragraph = row.Cells[c].AddParagraph();
                c++;
                paragraph.AddText(Math.Round(betonausbruch[i].A0N, 1).ToString("0"));

                paragraph = row.Cells[c].AddParagraph();
                c++;
                // The Rk,c bond stress and the spacing print with one decimal, and the base group
                // factor prints with two.
                paragraph.AddText(betonausbruch[i].Tau_rkc.ToString("0.0"));

                paragraph = row.Cells[c].AddParagraph();
                c++;
                paragraph.AddText(betonausbruch[i].Psi_0gN.ToString("0.00"));

                paragraph = row.Cells[c].AddParagraph();
                c++;
                paragraph.AddText(betonausbruch[i].SMittel.ToString("0.0"));

                if (linearCMin)
                {
                    paragraph = row.Cells[c].AddParagraph();
                    c++;
                    // This cell is added under the same linearCMin test as its header, so the
                    // following columns stay aligned.
                    paragraph.AddText(betonausbruch[i].CMin.ToString("0.0"));

                }

                paragraph = row.Cells[c].AddParagraph();
                c++;
                paragraph.AddText(betonausbruch[i].Dist_ex.ToString("0.0"));

                paragraph = row.Cells[c].AddParagraph();
                c++;
                paragraph.AddText(betonausbruch[i].Dist_ey.ToString("0.0"));

                if (hefStrich)
                {
                    paragraph = row.Cells[c].AddParagraph();
                    c++;
                    // The "0.#" format drops a zero fraction: 120.0 prints as 120, and 120.4
                    // prints as 120.4.
                    paragraph.AddText(betonausbruch[i].HefStrich.ToString("0.#"));

                    paragraph = row.Cells[c].AddParagraph();
                    c++;
                    paragraph.AddText(betonausbruch[i].CcrStrich.ToString("0.0"));

                    paragraph = row.Cells[c].AddParagraph();
                    c++;
                    paragraph.AddText(betonausbruch[i].ScrStrich.ToString("0.0"));
                }
            }

            // Fourth value block: values shared by all entries, with one header row and a single
            // value row.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            c = 1;
            row = table.AddRow();
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true;
                c++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("sus" + seismIndex, "tief");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("sus" + seismIndex, "tief");

            // Both the cr and the ucr bond stresses are listed here, whichever concrete state
            // chose the subscript in the formulas.
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddFormattedText("t", "symbol");
            paragraph.AddFormattedText("Rk,cr" + seismIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddFormattedText("t", "symbol");
            paragraph.AddFormattedText("Rk,ucr" + seismIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddText("k");
            paragraph.AddFormattedText("3", "tief");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddText("f");
            paragraph.AddFormattedText("ck" + seismIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["Nmm2"].ToString() + "]");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("C", "tief");


            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddText("d");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddText("h");
            paragraph.AddFormattedText("ef", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddText("c");
            paragraph.AddFormattedText("cr,Np" + seismIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");


            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true;
            c++;
            paragraph.AddText("s");
            paragraph.AddFormattedText("cr,Np" + seismIndex, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"].ToString() + "]");

            // The Gruppe cell of the single value row covers every entry. More than four entries
            // print as "1 - n"; fewer print as a list such as "1, 2, 3".
            c = 1;
            row = table.AddRow();
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row.Cells[c].AddParagraph();
                c++;
                if (betonausbruch.Count() > 4)
                {
                    paragraph.AddText("1 - " + betonausbruch.Count().ToString());
                }
                else
                {
                    for (int i = 0; i < betonausbruch.Count(); i++)
                    {
                        paragraph.AddText((i + 1).ToString());
                        if (i < betonausbruch.Count() - 1)
                            paragraph.AddText(", ");
                    }
                }
            }

            // Values come from the shared result and the selected anchor. The base sus value is
            // looked up in Av_psi0sus using the SelectedTempBereich index.
            paragraph = row.Cells[c].AddParagraph();
            c++;
            paragraph.AddText(printingEinwirkung.Ergebnis.PsiSus.ToString("0.00"));
            paragraph = row.Cells[c].AddParagraph();
            c++;
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_psi0sus[sharedMainWindow.mainViewModel.SelectedTempBereich].ToString("0.00"));
            paragraph = row.Cells[c].AddParagraph();
            c++;
            paragraph.AddText(printingEinwirkung.Ergebnis.TauRkcr.ToString("0.0"));
            paragraph = row.Cells[c].AddParagraph();
            c++;
            paragraph.AddText(printingEinwirkung.Ergebnis.TauRkucr.ToString("0.0"));
            paragraph = row.Cells[c].AddParagraph();
            c++;
            paragraph.AddText(printingEinwirkung.Ergebnis.K3.ToString("0.0"));
            paragraph = row.Cells[c].AddParagraph();
            c++;
            paragraph.AddText(printingEinwirkung.Ergebnis.Fck.ToString("0.#"));
            paragraph = row.Cells[c].AddParagraph();
            c++;
            paragraph.AddText(printingEinwirkung.Ergebnis.PsiC.ToString("0.00"));
            paragraph = row.Cells[c].AddParagraph();
            c++;
            // Printed under the d header. The hef column shows the anchor's SelectedHef, not the
            // per-entry primed depth.
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_dA_Bohrloch.ToString("0.#"));
            paragraph = row.Cells[c].AddParagraph();
            c++;
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef.ToString("0.#"));
            paragraph = row.Cells[c].AddParagraph();
            c++;
            // The critical edge distance and spacing are printed without primes here, whatever
            // hefStrich is.
            paragraph.AddText(printingEinwirkung.Ergebnis.CcrNp.ToString("0.0"));
            paragraph = row.Cells[c].AddParagraph();
            c++;
            paragraph.AddText(printingEinwirkung.Ergebnis.ScrNp.ToString("0.0"));

            // The picture is added only when SelectedLaengeAusdruck has Id 2. It is preceded by
            // another exact 2 mm spacer.
            if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
            {
                row = table.AddRow();
                row.Height = "2mm";
                row.HeightRule = RowHeightRule.Exactly;

                row = table.AddRow();
                int rCount = 1;
                List<PathGeometry> pathFlaechen = new List<PathGeometry>();
                // With several entries, only the last path of each entry is drawn. With a single
                // entry, all of that entry's paths are used. An empty betonausbruch list falls
                // through to betonausbruch[0], and the List indexer then throws
                // ArgumentOutOfRangeException.
                if (betonausbruch.Count() > 1)
                {
                    for (int i = 0; i < betonausbruch.Count(); i++)
                    {
                        pathFlaechen.Add(betonausbruch[i].PathFlaechen.Last());
                    }
                }
                else
                {
                    pathFlaechen = betonausbruch[0].PathFlaechen;
                }
                // The picture cell starts at column 1 and merges with column 2.
                row.Cells[1].MergeRight = 1;
                // Height value passed for the picture: 132 by default, or 96 + 12 per anchor when
                // there are more than three anchors. For example, 4 anchors give 144 and 6 give
                // 168; the formula would also give 132 at three anchors.
                double newPersKpzA = 132;
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 3)
                {
                    newPersKpzA = 96 + sharedMainWindow.mainViewModel.DuebelListe.Count() * 12;
                }
                row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
                paragraph = row.Cells[rCount].AddParagraph();
                // 30 mm in points, about 85.04. Subtracting 20 gives the width limit of about
                // 65.04 points used below.
                double pageHeight = Unit.FromMillimeter(100 - 70).Point;
                // getPictureFlaeche receives widthTemp − 20, the height value above and the chosen
                // paths. BildInRenderDpi gets the paragraph's AddImage method and returns the
                // Image that is sized below.
                Image image = BildInRenderDpi(paragraph.AddImage, getPictureFlaeche(0, widthTemp - 20, newPersKpzA, pathFlaechen, true));
                // Aspect ratio from ivm's DimxText over DimyText, forced to 1 for anchor plate Id
                // 60000.
                double seitenverhaeltnis = ivm.DimxText / ivm.DimyText;
                if (ivm.SelectedAnkerPlatte.Id == 60000)
                    seitenverhaeltnis = 1;
                // Sizing is skipped for plate Id 30000 and for Ids of 0 or below, which keep the
                // image's own size.
                if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
                {
                    // A ratio above about 65.04 divided by the height sets the width to about
                    // 65.04 points; otherwise the height is set. For example, with height 132 the
                    // threshold is about 0.49, so a ratio of 1 fixes the width. LockAspectRatio
                    // then scales the other side in proportion.
                    if (seitenverhaeltnis > (pageHeight - 20) / newPersKpzA)
                        image.Width = Unit.FromPoint(pageHeight - 20);
                    else
                        image.Height = Unit.FromPoint(newPersKpzA);

                    image.LockAspectRatio = true;
                }
            }

            // KeepWith on the top spacer row covers every row added after it, so the table starts
            // together with its heading. It must stay the last step, because rows added afterwards
            // would not be covered.
            topRow.KeepWith = table.Rows.Count - 1;
        }
    }
}
