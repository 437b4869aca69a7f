/*
 * Appends report tables for a steel check of anchors under shear with load cycles to a MigraDoc
 * document, one method per variant. Each method reads results that were computed elsewhere, from
 * printingEinwirkung.Ergebnis and sharedMainWindow.mainViewModel, and builds one table in the
 * document's last section. Both tables use the same layout: a title, rows of formula text, a
 * header row, and one value row per anchor in DuebelListe. The first variant also prints a
 * load-cycle band, a formula chosen by load type, and a parameter block. Because the methods are
 * static, tableVisible, PrintLanguage and the two shared objects are static members, and they must
 * be filled before either method runs.
 */
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using SharedLib.Models;
using SharedLib.Backend;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Builds the table for the variant whose resistance depends on the load-cycle band in
        /// Ergebnis.LastZyklus. The steps run in this order: columns, title, the governing
        /// inequality with its cycle band, one of two resistance formulas chosen by
        /// Ergebnis.LoadType, the formula rows shared by both branches, the per-anchor table, and
        /// finally a parameter header row and a parameter value row. Nothing is computed here. The
        /// only effect is the table appended to document.LastSection, so the document must already
        /// have a section.
        /// </summary>
        public static void print412_StahlversagenQuerzug_DynaI(Document document)
        {

            // Usable width in points is the page width minus the left and right margins of the
            // last section. For example, a 595pt page with 56pt margins on each side leaves 483pt.
            double tableWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;

            // The table goes into the last section, after anything already printed there.
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            // Asks the renderer to keep all rows of this table on one page when they fit.
            table.KeepTogether = true;
            // Column 0 is a 1mm indent column that only full-width merged cells use. This is why
            // every c counter below starts at 1.
            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            // Adds twelve centred 15mm value columns, indices 1 to 12. The widest block below, the
            // alternating parameter row, fills cells 1 to 11.
            for (var j = 1; j <= 12; j++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            column = table.AddColumn();
            column.Width = "181mm"; // new unit: pt
            // 181mm equals the 1mm indent plus 12 × 15mm, and .Point converts it to points. The
            // last column, index 13, then takes the rest of the usable width, so the 14 columns
            // add up to tableWidth. For a usable width of 250mm it gets 69mm.
            double restwidth = tableWidth - column.Width.Point;
            column.Width = restwidth;

            // Header
            Row row0 = table.AddRow();
            // Fixed 2mm empty row that gives space above the title. RowHeightRule.Exactly stops it
            // from growing.
            row0.Height = "2mm";
            row0.HeightRule = RowHeightRule.Exactly;

            Row row;
            int c;
            Paragraph paragraph;

            row = table.AddRow();

            // MergeRight = 13 joins cell 0 with the 13 cells to its right, so the title spans all
            // 14 columns. Every full-width row below uses the same value, and all of them must
            // change if columns are added.
            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            // Only the PrintLanguage labels are translated. The reference numbers are fixed text.
            paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"] + " - " + PrintLanguage["Querlast_ohne_Hebelarm"] + " (" + PrintLanguage["EOTA_TR061"] + " 2020, " + PrintLanguage["Tabelle"] + " 2.3)");
            paragraph.Format.Font.Bold = true;

            // Collects anchors whose StatusVdsi entry is above zero. Only the count is used
            // afterwards. A count above one switches on the PsiFV factor in the inequality, in the
            // header, and in each anchor row.
            var VDS_StatusImQuerzug = new ObservableCollection<Duebel>();
            // StatusVdsi is indexed by list position, so it needs at least DuebelListe.Count
            // entries. An empty anchor list leaves the collection empty, and the PsiFV factor is
            // omitted.
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                if (printingEinwirkung.Ergebnis.StatusVdsi[i] > 0)
                {
                    VDS_StatusImQuerzug.Add(sharedMainWindow.mainViewModel.DuebelListe[i]);
                }           
            }

            // First formula row, the governing inequality. Each symbol is built from a letter in
            // the "symbol" style, a plain letter, and index text in the "tief" style.
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed,s", "tief");
            paragraph.AddText(" ≤ ");

            // This test is repeated for the header cell and for each anchor's cell. All three
            // places must change together, or the value columns stop lining up with their headers.
            if (VDS_StatusImQuerzug.Count() > 1)
            {
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FV", "tief");
                paragraph.AddText(" · ");
            }

            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");

            // The cycle band is printed on the same line as the inequality, separated by ten
            // spaces.
            paragraph.AddSpace(10);
            // LastZyklus selects the printed band of load cycles n. For example, 5 prints "n ≤ 100
            // 000", and any value outside 0 to 8 prints no band. The same value later indexes
            // Av_dVRks0n in the parameter row.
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

            // LoadType is compared as an exact string. "pulsating" prints the single-line
            // reduction formula. Every other value, "alternating" included, prints the square-root
            // formula plus a second row of helper definitions.
            if (printingEinwirkung.Ergebnis.LoadType == "pulsating")
            {
                row = table.AddRow();
                row.Cells[0].MergeRight = 13;
                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,s,E,n", "tief");
                paragraph.AddText(" = ");
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,s,0,n", "tief");
                paragraph.AddText(" · (1 - V");
                paragraph.AddFormattedText("Elod,s", "tief");
                paragraph.AddText(" / ");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,s", "tief");
                paragraph.AddText(" ) ");
            }
            else
            {
                row = table.AddRow();
                row.Cells[0].MergeRight = 13;
                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,s,E,n", "tief");
                paragraph.AddText(" = ");
                // The root sign gets an explicit Tahoma Font object instead of a named style.
                Font formulaFont = new Font("Tahoma");
                // Each "ueberstrich"-styled character placed before a piece of the radicand
                // belongs to the bar over the root. The text after ")²" carries no such character,
                // so the bar ends there.
                paragraph.AddFormattedText("√", formulaFont);
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText("r²");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText(" - ");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText(" (");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText("V");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("E", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("lo", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("d,", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("s", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText(" - ");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText("x");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText("0", "tief");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText(")²");
                paragraph.AddText(" - x");
                paragraph.AddFormattedText("0", "tief");
                paragraph.AddText(" - V");
                paragraph.AddFormattedText("Elod,s", "tief");


                // Second row of this branch: the definitions of x0, r, the two helper angles and
                // the "fix" value, which is 0,9 times the ∞ resistance. Their numbers appear in
                // the parameter row only when LoadType is "alternating".
                row = table.AddRow();
                row.Cells[0].MergeRight = 13;
                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddText("x");
                paragraph.AddFormattedText("0", "tief");
                paragraph.AddText(" = r · sin ");
                paragraph.AddFormattedText("d", "symbol");

                paragraph.AddSpace(10);
                paragraph.AddText("r = ");
                // A second Tahoma Font object is created for the second root sign, which uses the
                // same overbar technique.
                formulaFont = new Font("Tahoma");
                paragraph.AddFormattedText("√", formulaFont);
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText("0,");
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddText("5");
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,s,0,n", "tief");
                paragraph.AddText(" / ");
                paragraph.AddText("sin ");
                paragraph.AddFormattedText("b", "symbol");

                paragraph.AddSpace(10);
                paragraph.AddFormattedText("b", "symbol");
                paragraph.AddText(" = ");
                paragraph.AddFormattedText("P", "symbol");
                paragraph.AddText(" / 4 - ");
                paragraph.AddFormattedText("d", "symbol");

                paragraph.AddSpace(10);
                paragraph.AddFormattedText("d", "symbol");
                paragraph.AddText(" = arctan { (V");
                paragraph.AddFormattedText("Rd,s", "tief");
                paragraph.AddText(" - ");
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,s,0,n", "tief");
                paragraph.AddText(") / ( V");
                paragraph.AddFormattedText("Rd,s", "tief");
                paragraph.AddText(" - ");
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("fix", "tief");
                paragraph.AddText(") }");

                paragraph.AddSpace(10);
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("fix", "tief");
                paragraph.AddText(" = 0,9 · ");
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,s,0,∞", "tief");
            }

            // Formula rows printed for both load types: the design value for n cycles
            // (characteristic value over the Ms,V,fat,n factor), the static design value Rd,s, and
            // the Ms,V,fat,n factor itself. That factor is shifted from Ms,fat toward Ms,V in
            // proportion to (Rk,s,0,n − Rk,s,0,∞) over (0Rk,s − Rk,s,0,∞).
            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,0,n", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,0,n", "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,V,fat,n", "tief");

            paragraph.AddSpace(10);
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s", "tief");
            paragraph.AddText(" = ");
            paragraph.AddText("V");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,s", "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,V", "tief");

            paragraph.AddSpace(10);
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,V,fat,n", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");
            paragraph.AddText(" + (");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,V", "tief");
            paragraph.AddText(" - ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");
            paragraph.AddText(" ) · ( ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,0,n", "tief");
            paragraph.AddText(" - ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddText(" ) / ( ");
            paragraph.AddText("V");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,s", "tief");
            paragraph.AddText(" - ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddText(" )");

            // Fixed 2mm spacer between the formulas and the anchor table.
            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // Header
            row = table.AddRow();
            // Header cells start at column 1, and each one gets a bottom border before c advances.
            // Without PsiFV the headers fill columns 1 to 7, ending with the status column. With
            // PsiFV they fill columns 1 to 8, and every cell after the second shifts right by one.
            c = 1;
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed,s", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            if (VDS_StatusImQuerzug.Count() > 1)
            {
                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true; c++;
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FV", "tief");
            }
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,0,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Elod,s", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,s", "tief");

            // One row is added per anchor in list order, including anchors whose StatusVdsi is
            // zero or below. DVEdi, VRdsEn, VElodi and StatusVdsi are per-anchor arrays indexed by
            // i. PsiFV, VRds0n and VRds are single values repeated in every row.
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                row = table.AddRow();
                c = 1;
                paragraph = row.Cells[c].AddParagraph(); c++;
                paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).DuebelNummer.ToString());
                paragraph = row.Cells[c].AddParagraph(); c++;
                // Force values use two decimals. Only the status column uses three.
                paragraph.AddText(printingEinwirkung.Ergebnis.DVEdi[i].ToString("0.00"));
                if (VDS_StatusImQuerzug.Count() > 1)
                {
                    paragraph = row.Cells[c].AddParagraph(); c++;
                    paragraph.AddText(printingEinwirkung.Ergebnis.PsiFV.ToString("0.00"));
                }
                paragraph = row.Cells[c].AddParagraph(); c++;
                paragraph.AddText(printingEinwirkung.Ergebnis.VRdsEn[i].ToString("0.00"));
                paragraph = row.Cells[c].AddParagraph(); c++;
                paragraph.AddText(printingEinwirkung.Ergebnis.VRds0n.ToString("0.00"));
                paragraph = row.Cells[c].AddParagraph(); c++;
                paragraph.AddText(printingEinwirkung.Ergebnis.VElodi[i].ToString("0.00"));
                paragraph = row.Cells[c].AddParagraph(); c++;
                paragraph.AddText(printingEinwirkung.Ergebnis.VRds.ToString("0.00"));
                paragraph = row.Cells[c].AddParagraph(); c++;
                paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdsi[i].ToString("0.000"));
                // Bold marks each anchor whose StatusVdsi exactly equals Ergebnis.StatusVds. If
                // several anchors share that value, all of them are bold.
                if (printingEinwirkung.Ergebnis.StatusVdsi[i].Equals(printingEinwirkung.Ergebnis.StatusVds))
                {
                    paragraph.Format.Font.Bold = true;
                }
            }

            // Abstandsregel
            Row spacerRow = table.AddRow();
            // Spacer before the parameter block. It is held in a variable so that KeepWith can be
            // set once the row count is known.
            spacerRow.Height = "2mm";
            spacerRow.HeightRule = RowHeightRule.Exactly;

            // Berechnung
            c = 1;
            row = table.AddRow();
            // Counts the rows that follow the spacer: 1 for this header row, then 2 after the
            // value row is added.
            int intOfRowWithParameters = 1;
            // Header
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,0,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,V,fat,n", "tief");
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,s", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,V", "tief");
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            // Only "alternating" adds five more header cells, ending at column 11. The formula
            // branch above tests for "pulsating" instead, so any third LoadType prints the root
            // formula but none of these columns.
            if (printingEinwirkung.Ergebnis.LoadType == "alternating") {
                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true; c++;
                paragraph.AddText("x");
                paragraph.AddFormattedText("0", "tief");
                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true; c++;
                paragraph.AddText("r");
                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true; c++;
                paragraph.AddFormattedText("b", "symbol");
                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true; c++;
                paragraph.AddFormattedText("d", "symbol");
                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true; c++;
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("fix", "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            }
            // Parameter
            c = 1;
            row = table.AddRow();
            intOfRowWithParameters++;
            paragraph = row.Cells[c].AddParagraph(); c++;
            // Av_dVRks0n is indexed by LastZyklus, so this value belongs to the band printed in
            // the inequality row. A LastZyklus outside the array's range throws here.
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_dVRks0n[printingEinwirkung.Ergebnis.LastZyklus].ToString("0.00"));
            paragraph = row.Cells[c].AddParagraph(); c++;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsVfatn.ToString("0.00"));
            paragraph = row.Cells[c].AddParagraph(); c++;
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_V0Rks.ToString("0.00"));
            paragraph = row.Cells[c].AddParagraph(); c++;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsV.ToString("0.00"));
            paragraph = row.Cells[c].AddParagraph(); c++;
            paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsfat.ToString("0.00"));
            paragraph = row.Cells[c].AddParagraph(); c++;
            // Index 8 is the band printed as "n > 1 000 000" and is shown under the ∞ header.
            // Av_dVRks0n therefore needs at least nine entries.
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_dVRks0n[8].ToString("0.00"));
            // Same condition as the extra header cells, so these five values land under x0, r, the
            // two angles and the "fix" value in columns 7 to 11.
            if (printingEinwirkung.Ergebnis.LoadType == "alternating")
            {
                paragraph = row.Cells[c].AddParagraph(); c++;
                paragraph.AddText(printingEinwirkung.Ergebnis.XNull.ToString("0.00"));
                paragraph = row.Cells[c].AddParagraph(); c++;
                paragraph.AddText(printingEinwirkung.Ergebnis.DRadius.ToString("0.00"));
                paragraph = row.Cells[c].AddParagraph(); c++;
                paragraph.AddText(printingEinwirkung.Ergebnis.DBeta.ToString("0.00"));
                paragraph = row.Cells[c].AddParagraph(); c++;
                paragraph.AddText(printingEinwirkung.Ergebnis.DDelta.ToString("0.00"));
                paragraph = row.Cells[c].AddParagraph(); c++;
                paragraph.AddText(printingEinwirkung.Ergebnis.DVfix.ToString("0.00"));
            }
            // KeepWith = 2 keeps the spacer with the next two rows, the parameter header and the
            // value row. A page break then cannot separate them.
            spacerRow.KeepWith = intOfRowWithParameters;
        }

        /// <summary>
        /// Builds the table for the second variant. It has no cycle band and no load-type branch:
        /// the resistance is printed as the Rk,s,0,∞ value divided by the Ms,fat factor. The column
        /// setup, MergeRight value and PsiFV rule match the first method, so layout changes must be
        /// made in both methods. There is no parameter block and no KeepWith, so only the table's
        /// KeepTogether holds the rows together.
        /// </summary>
        public static void print413_StahlversagenQuerzug_DynaII(Document document)
        {
            // Same usable-width calculation as the first method, taken from the last section's
            // page setup.
            double tableWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;

            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            table.KeepTogether = true;
            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            for (var j = 1; j <= 12; j++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            column = table.AddColumn();
            // As in the first method, 181mm is the width of the 13 fixed columns. The last column
            // gets the rest of tableWidth.
            column.Width = "181mm"; // new unit: pt
            double restwidth = tableWidth - column.Width.Point;
            column.Width = restwidth;

            // Header
            Row row0 = table.AddRow();
            row0.Height = "2mm";
            row0.HeightRule = RowHeightRule.Exactly;

            Row row;
            int c;
            Paragraph paragraph;

            row = table.AddRow();

            row.Cells[0].MergeRight = 13;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            // The title differs from the first method only in using the "Kapitel" label instead of
            // "Tabelle".
            paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"] + " - " + PrintLanguage["Querlast_ohne_Hebelarm"] + " (" + PrintLanguage["EOTA_TR061"] + " 2020, " + PrintLanguage["Kapitel"] + " 2.3)");
            paragraph.Format.Font.Bold = true;

            // Same filter as in the first method. A count above one adds the PsiFV factor to the
            // inequality, the header and each anchor row.
            var VDS_StatusImQuerzug = new ObservableCollection<Duebel>();
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                if (printingEinwirkung.Ergebnis.StatusVdsi[i] > 0)
                {
                    VDS_StatusImQuerzug.Add(sharedMainWindow.mainViewModel.DuebelListe[i]);
                }
            }

            row = table.AddRow();
            row.Cells[0].MergeRight = 13;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed,s", "tief");
            paragraph.AddText(" ≤ ");

            // Must match the PsiFV tests in the header and the row loop, or the columns shift.
            if (VDS_StatusImQuerzug.Count() > 1)
            {
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FV", "tief");
                paragraph.AddText(" · ");
            }

            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");

            // The definition of the design value follows on the same line, ten spaces after the
            // inequality.
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            paragraph.AddText(" = ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddText(" / ");
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");

            row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;

            // Header
            row = table.AddRow();
            // Without PsiFV the headers fill columns 1 to 6, ending with the status column. With
            // PsiFV they fill columns 1 to 7.
            c = 1;
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed,s", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            if (VDS_StatusImQuerzug.Count() > 1)
            {
                paragraph = row.Cells[c].AddParagraph();
                row.Cells[c].Borders.Bottom.Visible = true; c++;
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("FV", "tief");
            }
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,E,n", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,s,0,∞", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("Ms,fat", "tief");
            paragraph = row.Cells[c].AddParagraph();
            row.Cells[c].Borders.Bottom.Visible = true; c++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,s", "tief");

            // One row per anchor. DVEdi, VRdsEn and StatusVdsi are indexed by list position.
            // Av_dVRks0n[8] and GammaMsfat are the same in every row.
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                row = table.AddRow();
                c = 1;
                paragraph = row.Cells[c].AddParagraph(); c++;
                paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe.ElementAt(i).DuebelNummer.ToString());
                paragraph = row.Cells[c].AddParagraph(); c++;
                paragraph.AddText(printingEinwirkung.Ergebnis.DVEdi[i].ToString("0.00"));
                if (VDS_StatusImQuerzug.Count() > 1)
                {
                    paragraph = row.Cells[c].AddParagraph(); c++;
                    paragraph.AddText(printingEinwirkung.Ergebnis.PsiFV.ToString("0.00"));
                }
                paragraph = row.Cells[c].AddParagraph(); c++;
                paragraph.AddText(printingEinwirkung.Ergebnis.VRdsEn[i].ToString("0.00"));
                paragraph = row.Cells[c].AddParagraph(); c++;
                // Index 8 of Av_dVRks0n is the value printed under the ∞ header, the same entry
                // the first method shows as its last parameter.
                paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_dVRks0n[8].ToString("0.00"));
                paragraph = row.Cells[c].AddParagraph(); c++;
                paragraph.AddText(printingEinwirkung.Ergebnis.GammaMsfat.ToString("0.00"));
                paragraph = row.Cells[c].AddParagraph(); c++;
                paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdsi[i].ToString("0.000"));
                // An exact match with Ergebnis.StatusVds makes the status bold. Ties are all bold,
                // as in the first method.
                if (printingEinwirkung.Ergebnis.StatusVdsi[i].Equals(printingEinwirkung.Ergebnis.StatusVds))
                {
                    paragraph.Format.Font.Bold = true;
                }
            }
        }
    }
}
