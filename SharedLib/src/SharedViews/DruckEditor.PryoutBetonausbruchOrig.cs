/*
 * Builds one report block in a MigraDoc document: a table that states the concrete pry-out check
 * as text formulas and then lists the computed values for each entry of the list passed in. The
 * single method reads the paper width from the last section of the document. It reads the action
 * type, the results, the anchor and the input settings from shared static members of the partial
 * class (printingEinwirkung, sharedMainWindow, ivm, PrintLanguage), so these must be set before
 * the call. The rows are added in a fixed order: a headline, the formula rows, a results table
 * with optional footnotes, a table of factors, a table of geometry values, a table of parameters
 * and an optional picture. Several spacer rows get KeepWith counts at the end so that MigraDoc
 * keeps each sub-table with its heading on one page.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using SharedLib.Backend;
using SharedLib.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Appends the table to document.LastSection. Entries of betonausbruch are read by index,
        /// and the parameters table reads betonausbruch[0], so the list must not be empty. When
        /// hefStrich is true, the primed symbols (h'ef, c'cr,N, s'cr,N) are printed and the three
        /// extra geometry columns are added.
        /// </summary>
        public static void print43_PryoutBetonausbruch_Orig(Document document, List<Betonausbruch> betonausbruch, bool hefStrich)
        {
            // Usable text width in points: the page width less the left and right margins. The
            // last column is sized from this value so that the table exactly fills the line.
            double SectionWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            // Subscript suffix appended to most symbols: ",eq" for action Id 1, ",fi" for Id 2,
            // and empty otherwise. As a result, the same formula text serves every action type.
            string LastName = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) LastName = ",eq";
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2) LastName = ",fi";
            // tableVisible comes from the shared class state. The header cells below switch on
            // their own bottom borders, so the column heads stay underlined even when the table
            // borders are hidden.
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // KeepTogether asks MigraDoc not to split the table. The KeepWith counts set at the
            // end also act on groups of rows.
            table.KeepTogether = true;

            // Column 0 is a narrow left indent. Every data row therefore starts writing at cell
            // index 1 (ColInRow = 1).
            Column column = table.AddColumn();
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;
            // Twelve 15 mm value columns, at indexes 1 to 12. The widest header row, the factor
            // table with both seismic extras, uses all twelve.
            for (int j = 1; j <= 12; j++)
            {
                column = table.AddColumn();

                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            // The last column (index 13) first gets 181 mm, which equals the 1 mm indent plus 12 ×
            // 15 mm. It is then set to SectionWidth minus that width, so the 14 columns add up to
            // SectionWidth. val is reused later as the space available for the picture.
            column = table.AddColumn();
            column.Width = "181mm";
            double val = SectionWidth - column.Width.Point;
            column.Width = val;

            // Leading 2 mm spacer row with index 0. At the end, it may get a KeepWith that ties it
            // to the rows that follow.
            Row row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            //Headline
            Row KeepTogetherEnd3 = table.AddRow();
            // MergeRight = 13 joins cell 0 with the 13 cells to its right, so the headline spans
            // all 14 columns. The formula rows below use the same merge.
            KeepTogetherEnd3.Cells[0].MergeRight = 13;
            KeepTogetherEnd3.Height = "8mm";
            KeepTogetherEnd3.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = KeepTogetherEnd3.Cells[0].AddParagraph();
            // The reference printed after the title depends on the action Id: Annex C for Id 1,
            // Annex D for Id 2, the EOTA TR 061 table for Id 3, and only the chapter of EN 1992-4
            // for any other Id.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1) paragraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.2.4 & " + PrintLanguage["Anhang"] + " C)");
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2) paragraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.2.4 & " + PrintLanguage["Anhang"] + " D)");
            else if (printingEinwirkung.SelectedEinwirkung.Id == 3) paragraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"] + " (" + PrintLanguage["EOTA_TR061"] + " 2020, " + PrintLanguage["Tabelle"] + " 2.3)");
            else paragraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"] + " (" + PrintLanguage["EN1992_4_2018"] + ", " + PrintLanguage["Kapitel"] + " 7.2.2.4)");
            paragraph.Format.Font.Bold = true;
            //Nachweis
            Row row2 = table.AddRow();
            // First formula row. For action Id 3, further rows follow. In every case, the chemical
            // and non-chemical texts further down are appended to whichever paragraph was created
            // last.
            row2.Cells[0].MergeRight = 13;
            paragraph = row2.Cells[0].AddParagraph();
            // Action Id 3 prints the set of formulas with ΔV and fat subscripts, including the
            // cycle count n. Every other Id prints the single-line check from the else branch.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Ed", "tief");
                paragraph.AddText(" ≤ ");
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,cp,E,n", "tief");
                paragraph.AddSpace(10);

                // Maps LastZyklus 0 to 8 to a text for the number of load cycles. For example, 5
                // prints "n ≤ 100 000". Values outside 0 to 8 add no text after the spacing.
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

                // The exact string "pulsating" selects the one-line reduction formula. Any other
                // LoadType value, including null, falls to the longer formula set in the else
                // branch.
                if (printingEinwirkung.Ergebnis.LoadType == "pulsating")
                {
                    row2 = table.AddRow();
                    row2.Cells[0].MergeRight = 13;
                    paragraph = row2.Cells[0].AddParagraph();
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp,E,n", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp,0,n", "tief");
                    paragraph.AddText(" · (1 - V");
                    paragraph.AddFormattedText("Elod", "tief");
                    paragraph.AddText(" / ");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp", "tief");
                    paragraph.AddText(" ) ");
                }
                else//impulsive load
                {
                    // Three rows of formulas follow. The first gives ΔV Rd,cp,E,n as a square root
                    // expression. The second gives x0, r, β, δ and ΔVfix. The third gives ΔV
                    // Rd,cp,0,∞ and ΔV Rk,cp,0,∞.
                    row2 = table.AddRow();
                    row2.Cells[0].MergeRight = 13;
                    paragraph = row2.Cells[0].AddParagraph();
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp,E,n", "tief");
                    paragraph.AddText(" = ");
                    // The root sign is written in Tahoma. The line over the radicand is built by
                    // placing the combining character in the "ueberstrich" style before each text
                    // piece under the root. A piece added without it, such as " - x0" further on,
                    // ends the bar.
                    Font mathFontOverstrike = new Font("Tahoma");
                    paragraph.AddFormattedText("√", mathFontOverstrike);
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
                    paragraph.AddFormattedText("cp", "tief");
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
                    paragraph.AddFormattedText("Elod", "tief");

                    // This row defines x0, r, β, δ and ΔVfix, which the square root formula of the
                    // row above uses. Each definition is separated by a 10-point space.
                    row2 = table.AddRow();
                    row2.Cells[0].MergeRight = 13;
                    paragraph = row2.Cells[0].AddParagraph();
                    paragraph.AddText("x");
                    paragraph.AddFormattedText("0", "tief");
                    paragraph.AddText(" = r · sin ");
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddSpace(10);
                    paragraph.AddText("r = ");
                    mathFontOverstrike = new Font("Tahoma");
                    paragraph.AddFormattedText("√", mathFontOverstrike);
                    paragraph.AddFormattedText("͞", "ueberstrich");
                    paragraph.AddText("0,");
                    paragraph.AddFormattedText("͞", "ueberstrich");
                    paragraph.AddText("5");
                    paragraph.AddText(" · ");
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp,0,n", "tief");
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
                    paragraph.AddFormattedText("Rd,cp", "tief");
                    paragraph.AddText(" - ");
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp,0,n", "tief");
                    paragraph.AddText(") / ( V");
                    paragraph.AddFormattedText("Rd,cp", "tief");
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
                    paragraph.AddFormattedText("Rd,cp,0,∞", "tief");

                    // The design and characteristic values at infinite cycles that ΔVfix on the
                    // row above refers to.
                    row2 = table.AddRow();
                    row2.Cells[0].MergeRight = 13;
                    paragraph = row2.Cells[0].AddParagraph();

                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rd,cp,0,∞", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rk,cp,0,∞", "tief");
                    paragraph.AddText(" / ");
                    paragraph.AddFormattedText("g", "symbol");
                    paragraph.AddFormattedText("Mc,fat", "tief");
                    paragraph.AddSpace(10);

                    paragraph.AddFormattedText("D", "symbol");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rk,cp,0,∞", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddFormattedText("h", "symbol");
                    paragraph.AddFormattedText("k,c,V,∞", "tief");
                    paragraph.AddText(" · ");
                    paragraph.AddText("V");
                    paragraph.AddFormattedText("Rk,cp", "tief");
                }
                //Nachweisformel
                row2 = table.AddRow();
                // Added for action Id 3 after either load-type branch. It defines ΔV Rd,cp,0,n, ΔV
                // Rk,cp,0,n and V Rd,cp, which all the formulas above refer to.
                row2.Cells[0].MergeRight = 13;
                paragraph = row2.Cells[0].AddParagraph();

                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,cp,0,n", "tief");
                paragraph.AddText(" = ");
                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rk,cp,0,n", "tief");
                paragraph.AddText(" / ");
                paragraph.AddFormattedText("g", "symbol");
                paragraph.AddFormattedText("Mc,fat", "tief");
                paragraph.AddSpace(10);

                paragraph.AddFormattedText("D", "symbol");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rk,cp,0,n", "tief");
                paragraph.AddText(" = ");
                paragraph.AddFormattedText("h", "symbol");
                paragraph.AddFormattedText("k,c,V,n", "tief");
                paragraph.AddText(" · ");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rk,cp", "tief");
                paragraph.AddSpace(10);

                paragraph.AddText("V");
                paragraph.AddFormattedText("Rd,cp", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rk,cp", "tief");
                paragraph.AddText(" / ");
                paragraph.AddFormattedText("g", "symbol");
                paragraph.AddFormattedText("M,c", "tief");
            }
            else
            {
                // Single-line check for the other action types. The suffix from LastName is added
                // to each subscript, so action Id 1 prints, for example, "VEd,eq ≤ VRd,cp,eq".
                paragraph.AddText("V");
                paragraph.AddFormattedText("Ed" + LastName, "tief");
                paragraph.AddText(" ≤ V");
                paragraph.AddFormattedText("Rd,cp" + LastName, "tief");
                paragraph.AddText(" = V");
                paragraph.AddFormattedText("Rk,cp" + LastName, "tief");
                paragraph.AddText(" / ");
                paragraph.AddFormattedText("g", "symbol");
                paragraph.AddFormattedText("M,c" + LastName, "tief");
            }
            // The definition of V Rk,cp is appended to the last paragraph on the same line.
            // Chemical anchors use the smaller of NRk,c and NRk,p; other anchors use only NRk,c.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
            {
                paragraph.AddSpace(10);
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rk,cp" + LastName, "tief");
                paragraph.AddText(" = k");
                paragraph.AddFormattedText("8" + LastName, "tief");
                paragraph.AddText(" · Min{ N");
                paragraph.AddFormattedText("Rk,c" + LastName, "tief");
                paragraph.AddText(" ; N");
                paragraph.AddFormattedText("Rk,p" + LastName, "tief");
                paragraph.AddText(" }");
                // A Versagenstyp value of 0 adds a note that NRk,c governs the minimum. No note is
                // printed for any other value.
                if (printingEinwirkung.Ergebnis.Versagenstyp == 0)
                {
                    paragraph.AddSpace(10);
                    paragraph.AddText(PrintLanguage["massgebend"] + ": N");
                    paragraph.AddFormattedText("Rk,c" + LastName, "tief");
                }
            }
            else
            {
                // In this branch the k8 subscript carries no LastName suffix, unlike the chemical
                // branch above.
                paragraph.AddSpace(10);
                paragraph.AddText("V");
                paragraph.AddFormattedText("Rk,cp" + LastName, "tief");
                paragraph.AddText(" = k");
                paragraph.AddFormattedText("8", "tief");
                paragraph.AddText(" · N");
                paragraph.AddFormattedText("Rk,c" + LastName, "tief");
            }
            //NRk
            row2 = table.AddRow();
            // Row with the product formula for NRk,c. The ψ factors printed here match the columns
            // of the factor table further down.
            row2.Cells[0].MergeRight = 13;
            paragraph = row2.Cells[0].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,c" + LastName, "tief");
            paragraph.AddText(" = N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,c" + LastName, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,N" + LastName, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s,N" + LastName, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re,N" + LastName, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,x" + LastName, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,y" + LastName, "tief");
            paragraph.AddText(" · ");
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("M,N" + LastName, "tief");
            // For action Id 1, αgap and αeq,N,c are appended. When the seismic performance
            // category Id is 2, a Min{1; δ ratio} factor is added as well, matching the extra
            // factor-table columns.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("gap", "tief");
                paragraph.AddText(" · ");
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,N,c", "tief");
                // This condition appears only inside the Id 1 branch, so it has no effect for
                // other action types. The factor table checks it in the same nested way.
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
            //NORk
            row2 = table.AddRow();
            row2.Cells[0].MergeRight = 13;
            paragraph = row2.Cells[0].AddParagraph();
            paragraph.AddText("N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,c" + LastName, "tief");
            paragraph.AddText(" = k");
            paragraph.AddFormattedText("1" + LastName, "tief");
            paragraph.AddText(" · ");
            // Builds k1 · √fck · hef^1.5. The combining overline is placed before "f", before "ck"
            // and, when LastName is not empty, before the suffix, so that the bar covers the whole
            // radicand.
            Font mathFont = new Font("Tahoma");
            paragraph.AddFormattedText("√", mathFont);
            paragraph.AddFormattedText("͞", "ueberstrich");
            paragraph.AddText("f");
            paragraph.AddFormattedText("͞", "ueberstrich");
            paragraph.AddFormattedText("ck", "tief");
            // The suffix is only drawn under the overline when it is not empty. With an empty
            // LastName, no extra overline glyph is added.
            if (LastName != "")
            {
                paragraph.AddFormattedText("͞", "ueberstrich");
                paragraph.AddFormattedText(LastName, "tief");
            }
            paragraph.AddText(" · ");
            // hefStrich selects h'ef with the action suffix. Otherwise plain hef is printed
            // without a suffix. The exponent "1.5" follows in both cases.
            if (hefStrich)
            {
                paragraph.AddText("h'");
                paragraph.AddFormattedText("ef" + LastName, "tief");
            }
            else
            {
                paragraph.AddText("h");
                paragraph.AddFormattedText("ef", "tief");
            }
            paragraph.AddFormattedText("1.5", "hoch");
            // For action Id 2, a factor · hef / 200 is appended. When the SelectedFws Id is 4, it
            // is printed as 0.8 hef / 200 instead.
            if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                if (ivm.SelectedFws.Id == 4) paragraph.AddText(" · 0.8 h");
                else paragraph.AddText(" · h");
                paragraph.AddFormattedText("ef", "tief");
                paragraph.AddText(" / 200");
            }
            paragraph.AddSpace(10);

            // ψA,N is printed as the ratio of the actual to the reference projected area. The
            // areas themselves appear in the geometry table.
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,N" + LastName, "tief");
            paragraph.AddText(" = A");
            paragraph.AddFormattedText("c,N" + LastName, "tief");
            paragraph.AddText(" / A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("c,N" + LastName, "tief");

            // Set when at least one entry has an edge distance below the characteristic distance.
            // It controls both the ψs,N formula and whether a "c" column appears in the geometry
            // table.
            bool KeinAchsAbstand = false;//Abstand zu Bauteilränder <c,cr oder c'cr
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                // The test always compares CMin with CcrStrich, whatever hefStrich is. The loop
                // stops at the first entry that meets it. For an empty list the flag stays false.
                if (betonausbruch[i].CMin < betonausbruch[i].CcrStrich)
                {
                    KeinAchsAbstand = true;
                    break;
                }
            }
            // If the flag is set, the reduction formula is printed with c' or c in the
            // denominator, depending on hefStrich. Otherwise ψs,N = 1.0 is printed.
            if (KeinAchsAbstand)
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s,N" + LastName, "tief");
                paragraph.AddText(" = 0.7 + 0.3 c");
                if (hefStrich) paragraph.AddText(" / c'");
                else paragraph.AddText(" / c");
                paragraph.AddFormattedText("cr,N" + LastName, "tief");
                paragraph.AddText(" ≤ 1.0");
            }
            else
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("s,N" + LastName, "tief");
                paragraph.AddText(" = 1.0");
            }
            // ψre,N is printed as 1.0 when the surface reinforcement selection has Id 0 or the
            // selected hef is at least 100. Otherwise the formula 0.5 + hef/200 is printed, which
            // for hef = 80 gives 0.5 + 0.4 = 0.9.
            if (ivm.SelectedFlaechenbewehrung.Id == 0 || sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef >= 100)
            {
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("re,N" + LastName, "tief");
                paragraph.AddText(" = 1.0");
            }
            else
            {
                // This branch prints the ψre,N subscript without the LastName suffix.
                paragraph.AddSpace(10);
                paragraph.AddFormattedText("y", "symbol");
                paragraph.AddFormattedText("re,N", "tief");
                paragraph.AddText(" = 0.5 + h");
                paragraph.AddFormattedText("ef", "tief");
                paragraph.AddText(" / 200 ≤ 1.0");
            }
            // One row covers both eccentricity factors through the "x(y)" notation. The ψec,N,x
            // and ψec,N,y columns below hold the separate values.
            row2 = table.AddRow();
            row2.Cells[0].MergeRight = 13;
            paragraph = row2.Cells[0].AddParagraph();
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,x(y)" + LastName, "tief");
            paragraph.AddText(" = 1.0 / (1 + 2 e");
            paragraph.AddFormattedText("N,x(y)" + LastName, "tief");
            if (hefStrich) paragraph.AddText(" / s'");
            else paragraph.AddText(" / s");
            paragraph.AddFormattedText("cr,N" + LastName, "tief");
            paragraph.AddText(")");

            paragraph.AddText(" ≤ 1.0");

            // ψM,N is always printed as 1.0 here. The factor table prints the stored Psi_MN value
            // of each entry.
            paragraph.AddSpace(10);
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("M,N" + LastName, "tief");
            paragraph.AddText(" = 1.0");
            // 2 mm gap with an exact height, separating the formula rows from the results table.
            row2 = table.AddRow();
            row2.Height = "2mm";
            row2.HeightRule = RowHeightRule.Exactly;
            //Tabelle
            row2 = table.AddRow();
            // Header cells start at column 1. ColInRow is advanced after each cell, so the
            // optional columns shift everything after them to the right.
            int ColInRow = 1;
            // The group and anchor-number columns appear only when there is more than one anchor.
            // The data rows check the same condition, so headers and values stay aligned.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row2.Cells[ColInRow].AddParagraph();
                row2.Cells[ColInRow].Borders.Bottom.Visible = true;
                ColInRow++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
                paragraph = row2.Cells[ColInRow].AddParagraph();
                row2.Cells[ColInRow].Borders.Bottom.Visible = true;
                ColInRow++;
                paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
            }
            // Seven value columns follow: VEd, VRd,cp, VRk,cp, k8, NRk,c, γM,c and βV,cp. With the
            // two group columns, the header uses cells 1 to 9.
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed" + LastName, "tief");
            paragraph.AddText(" " + "[" + PrintLanguage["kN"] + "]");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,cp" + LastName, "tief");
            paragraph.AddText(" " + "[" + PrintLanguage["kN"] + "]");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rk,cp" + LastName, "tief");
            paragraph.AddText(" " + "[" + PrintLanguage["kN"] + "]");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddText("k");
            paragraph.AddFormattedText("8", "tief");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rk,c" + LastName, "tief");
            paragraph.AddText(" " + "[" + PrintLanguage["kN"] + "]");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddFormattedText("g", "symbol");
            paragraph.AddFormattedText("M,c" + LastName, "tief");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("V,cp" + LastName, "tief");
            // Collects the row indexes of groups with more than four anchors. Their anchor numbers
            // are printed as footnotes below the table instead of in the cell.
            List<int> PrintListComplexDuebelgruppe = new List<int>();
            List<Betonausbruch> sortedBetonausbruch = new List<Betonausbruch>();
            // When there is one entry per anchor, the entries are reordered by the Id of the first
            // anchor of each group. betonausbruch then points to a new list, and the caller's list
            // is left unchanged.
            if (betonausbruch.Count() == sharedMainWindow.mainViewModel.DuebelListe.Count())
            {
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    sortedBetonausbruch.Add(new Betonausbruch());
                }
                // First fills the list with placeholder objects so that it can be written by
                // index. Each entry then goes to the position given by DuebelGruppe[0].Id. An Id
                // outside 0 to Count−1 throws. If two entries share an Id, the later one wins and
                // a placeholder stays in the unused slot.
                for (int i = 0; i < betonausbruch.Count(); i++)
                {
                    int indx = betonausbruch[i].DuebelGruppe[0].Id;
                    sortedBetonausbruch[indx] = betonausbruch[i];
                }
                betonausbruch = sortedBetonausbruch;
            }
            // One results row per entry. The group number printed is the position i + 1 in the
            // list, which may be the reordered one.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                row2 = table.AddRow();
                ColInRow = 1;
                // The same condition as in the header decides whether the group and anchor cells
                // are filled, so the value cells line up with their headings.
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    paragraph = row2.Cells[ColInRow].AddParagraph();
                    ColInRow++;
                    paragraph.AddText((i + 1).ToString());
                    paragraph = row2.Cells[ColInRow].AddParagraph();
                    ColInRow++;
                    // A group that holds every anchor, when there are more than four anchors, is
                    // shown as a range. For 6 anchors the cell reads "1 - 6".
                    if (betonausbruch[i].DuebelGruppe.Count().Equals(sharedMainWindow.mainViewModel.DuebelListe.Count())
                        && sharedMainWindow.mainViewModel.DuebelListe.Count() > 4)
                    {
                        paragraph.AddText("1 - " + sharedMainWindow.mainViewModel.DuebelListe.Count());
                    }
                    else if (betonausbruch[i].DuebelGruppe.Count() > 4)
                    {
                        // Any other group of more than four anchors gets a superscript marker such
                        // as "3)" for i = 2. Its index is recorded for the footnote row.
                        paragraph.AddFormattedText((i + 1) + ")", "hoch");
                        PrintListComplexDuebelgruppe.Add(i);
                    }
                    else
                    {
                        // Small groups list their anchors in the cell, sorted by Id and separated
                        // by commas, for example "1, 2, 4".
                        var sB_DuebelGruppe = betonausbruch[i].DuebelGruppe.OrderBy(t => t.Id);
                        for (int j = 0; j < betonausbruch[i].DuebelGruppe.Count(); j++)
                        {
                            paragraph.AddText(sB_DuebelGruppe.ElementAt(j).DuebelNummer.ToString());
                            if (j < betonausbruch[i].DuebelGruppe.Count() - 1)
                                paragraph.AddText(", ");
                        }
                    }
                }
                // Forces are printed with two decimals. The column order must match the header
                // cells above.
                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                paragraph.AddText(betonausbruch[i].FgEd.ToString("0.00"));
                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                paragraph.AddText(betonausbruch[i].FRd.ToString("0.00"));
                // The printed V Rk,cp is derived as NRk,c times the anchor's k8. For example, FRk
                // = 20.00 and k8 = 2.00 give 40.00. The NRk,c column shows the unscaled FRk.
                double FRkav = betonausbruch[i].FRk * sharedMainWindow.mainViewModel.SelectedAnchor.Av_k8;
                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                paragraph.AddText(FRkav.ToString("0.00"));
                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_k8.ToString("0.00"));
                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                paragraph.AddText(betonausbruch[i].FRk.ToString("0.00"));
                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                // γM,c is taken from the overall results, so every row shows the same value.
                paragraph.AddText(printingEinwirkung.Ergebnis.GammaMcp.ToString("0.00"));
                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                // Utilisation with three decimals in the βV,cp column.
                paragraph.AddText(betonausbruch[i].StatusFd.ToString("0.000"));
                // Printed in bold only when the entry belongs to the governing load case of the
                // overall result and its utilisation matches the overall StatusVdcp according to
                // dEquals.
                if (printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.NameMassgLF == betonausbruch[i].NameMassgLF
                    && dEquals(printingEinwirkung.Ergebnis.StatusVdcp,betonausbruch[i].StatusFd)) paragraph.Format.Font.Bold = true;
            }

            //complex-Duebelgruppen->Anker-Referenzen
            if (PrintListComplexDuebelgruppe.Count() > 0)
            {
                // Footnote row. MergeRight = 12 joins cells 0 to 12, which leaves the last column
                // unmerged.
                row2 = table.AddRow();
                row2.Cells[0].MergeRight = 12;
                paragraph = row2.Cells[0].AddParagraph();
                for (int i = 0; i < PrintListComplexDuebelgruppe.Count(); i++)
                {
                    // Each recorded group prints its marker (index + 1) followed by its anchor
                    // numbers sorted by Id, and ends with a tab. All footnotes share one
                    // paragraph.
                    paragraph.AddFormattedText((PrintListComplexDuebelgruppe[i] + 1) + ") ", "hoch");
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString() + " ");
                    var sB_DuebelGruppe = betonausbruch[PrintListComplexDuebelgruppe[i]].DuebelGruppe.OrderBy(t => t.Id);
                    for (int j = 0; j < betonausbruch[PrintListComplexDuebelgruppe[i]].DuebelGruppe.Count(); j++)
                    {
                        paragraph.AddText(sB_DuebelGruppe.ElementAt(j).DuebelNummer.ToString());
                        if (j < betonausbruch[PrintListComplexDuebelgruppe[i]].DuebelGruppe.Count() - 1)
                            paragraph.AddText(", ");
                    }
                    paragraph.AddTab();
                }
                // Clearing the list has no effect on output, because the list is not read again
                // after this point.
                PrintListComplexDuebelgruppe.Clear();
            }

            // The headline has row index 1, so Rows.Count − 2 counts every row added after it so
            // far. This keeps the headline with the formulas and the results table.
            KeepTogetherEnd3.KeepWith = table.Rows.Count - 2;
            // Spacer in front of the factor table. Its KeepWith is set once the number of data
            // rows is known.
            Row RowXD3 = table.AddRow();
            RowXD3.Height = "2mm";
            RowXD3.HeightRule = RowHeightRule.Exactly;
            //Tabelle
            ColInRow = 1;
            row2 = table.AddRow();
            // Counts the rows of the factor table, starting with 1 for the header and rising by 1
            // per data row. The spacer is later kept with that many rows.
            int rowID3 = 1;
            // The group column of this table holds only the group number, not the anchor numbers.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row2.Cells[ColInRow].AddParagraph();
                row2.Cells[ColInRow].Borders.Bottom.Visible = true;
                ColInRow++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddText("N");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("Rk,c" + LastName, "tief");
            paragraph.AddText(" " + "[" + PrintLanguage["kN"] + "]");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("A,N" + LastName, "tief");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("s,N" + LastName, "tief");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("re,N" + LastName, "tief");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,x" + LastName, "tief");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("ec,N,y" + LastName, "tief");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("M,N" + LastName, "tief");
            // For action Id 1, two α columns are added. With seismic category Id 2, two δ columns
            // follow, for twelve value cells in all.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph = row2.Cells[ColInRow].AddParagraph();
                row2.Cells[ColInRow].Borders.Bottom.Visible = true;
                ColInRow++;
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("gap", "tief");

                paragraph = row2.Cells[ColInRow].AddParagraph();
                row2.Cells[ColInRow].Borders.Bottom.Visible = true;
                ColInRow++;
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("eq,N,c", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    paragraph = row2.Cells[ColInRow].AddParagraph();
                    row2.Cells[ColInRow].Borders.Bottom.Visible = true;
                    ColInRow++;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,req", "tief");

                    paragraph = row2.Cells[ColInRow].AddParagraph();
                    row2.Cells[ColInRow].Borders.Bottom.Visible = true;
                    ColInRow++;
                    paragraph.AddFormattedText("d", "symbol");
                    paragraph.AddFormattedText("V,eq(DLS)", "tief");
                }
            }
            // One row of factors per entry, in the same order as the results table, so that the
            // group numbers match.
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                ColInRow = 1;
                row2 = table.AddRow();
                // Example: with 3 entries, rowID3 ends at 4, so the spacer keeps together with the
                // header and all three data rows.
                rowID3++;
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    paragraph = row2.Cells[ColInRow].AddParagraph();
                    ColInRow++;
                    paragraph.AddText((i + 1).ToString());
                }

                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                paragraph.AddText(betonausbruch[i].F0Rk.ToString("0.00"));
                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                paragraph.AddText(betonausbruch[i].Psi_A.ToString("0.00"));
                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                paragraph.AddText(betonausbruch[i].Psi_s.ToString("0.00"));
                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                paragraph.AddText(betonausbruch[i].Psi_re.ToString("0.00"));
                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                paragraph.AddText(betonausbruch[i].Psi_ecx.ToString("0.00"));
                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                paragraph.AddText(betonausbruch[i].Psi_ecy.ToString("0.00"));
                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                paragraph.AddText(betonausbruch[i].Psi_MN.ToString("0.00"));
                // The α and δ values come from the overall results and from the anchor, not from
                // the entry. They are repeated on every row.
                if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                {
                    paragraph = row2.Cells[ColInRow].AddParagraph();
                    ColInRow++;
                    // αgap is printed with one decimal, while the other factors use two.
                    paragraph.AddText(printingEinwirkung.Ergebnis.AlphaGap.ToString("0.0"));
                    paragraph = row2.Cells[ColInRow].AddParagraph();
                    ColInRow++;
                    paragraph.AddText(printingEinwirkung.Ergebnis.AlphaEqVcpc.ToString("0.00"));
                    if (ivm.SelectedSeismLeistungskat.Id == 2)
                    {
                        paragraph = row2.Cells[ColInRow].AddParagraph();
                        ColInRow++;
                        paragraph.AddText(printingEinwirkung.Ergebnis.DeltaV.ToString("0.00"));
                        paragraph = row2.Cells[ColInRow].AddParagraph();
                        ColInRow++;
                        paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_deltaVeq.ToString("0.00"));
                    }
                }
            }

            // Keeps the spacer with the factor header and its data rows.
            RowXD3.KeepWith = rowID3;
            Row RowXD4 = table.AddRow();
            RowXD4.Height = "2mm";
            RowXD4.HeightRule = RowHeightRule.Exactly;
            //Tabelle
            ColInRow = 1;
            row2 = table.AddRow();
            // Row counter for the geometry table, used the same way as rowID3.
            int rowID4 = 1;
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row2.Cells[ColInRow].AddParagraph();
                row2.Cells[ColInRow].Borders.Bottom.Visible = true;
                ColInRow++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddText("A");
            paragraph.AddFormattedText("c,N" + LastName, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"] + "]");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddText("A");
            paragraph.AddFormattedText("0", "hoch");
            paragraph.AddFormattedText("c,N" + LastName, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm2"] + "]");
            // The edge-distance column appears only when the ψs,N reduction was printed above.
            if (KeinAchsAbstand)
            {
                paragraph = row2.Cells[ColInRow].AddParagraph();
                row2.Cells[ColInRow].Borders.Bottom.Visible = true;
                ColInRow++;
                paragraph.AddText("c");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"] + "]");
            }
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddText("e");
            paragraph.AddFormattedText("N,x" + LastName, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"] + "]");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddText("e");
            paragraph.AddFormattedText("N,y" + LastName, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"] + "]");
            // With hefStrich, the primed hef, ccr,N and scr,N of each entry get their own columns.
            // Without it, the unprimed values of the first entry appear in the parameters table
            // instead.
            if (hefStrich)
            {
                paragraph = row2.Cells[ColInRow].AddParagraph();
                row2.Cells[ColInRow].Borders.Bottom.Visible = true;
                ColInRow++;
                paragraph.AddText("h'"); paragraph.AddFormattedText("ef" + LastName, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"] + "]");
                paragraph = row2.Cells[ColInRow].AddParagraph();
                row2.Cells[ColInRow].Borders.Bottom.Visible = true;
                ColInRow++;
                paragraph.AddText("c'"); paragraph.AddFormattedText("cr,N" + LastName, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"] + "]");
                paragraph = row2.Cells[ColInRow].AddParagraph();
                row2.Cells[ColInRow].Borders.Bottom.Visible = true;
                ColInRow++;
                paragraph.AddText("s'"); paragraph.AddFormattedText("cr,N" + LastName, "tief");
                paragraph.AddLineBreak();
                paragraph.AddText("[" + PrintLanguage["mm"] + "]");
            }
            for (int i = 0; i < betonausbruch.Count(); i++)
            {
                ColInRow = 1;
                row2 = table.AddRow();
                rowID4++;

                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
                {
                    paragraph = row2.Cells[ColInRow].AddParagraph();
                    ColInRow++;
                    paragraph.AddText((i + 1).ToString());
                }
                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                // Areas are rounded to one decimal and then formatted without decimals. For
                // example, 1234.56 becomes 1234.6 and is printed as "1235".
                paragraph.AddText(Math.Round(betonausbruch[i].AN, 1).ToString("0"));
                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                paragraph.AddText(Math.Round(betonausbruch[i].A0N, 1).ToString("0"));
                if (KeinAchsAbstand)
                {
                    paragraph = row2.Cells[ColInRow].AddParagraph();
                    ColInRow++;
                    // Only written when KeinAchsAbstand is set, which matches the optional header
                    // column.
                    paragraph.AddText(betonausbruch[i].CMin.ToString("0.0"));
                }

                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                paragraph.AddText(betonausbruch[i].Dist_ex.ToString("0.0"));
                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                paragraph.AddText(betonausbruch[i].Dist_ey.ToString("0.0"));

                if (hefStrich)
                {
                    paragraph = row2.Cells[ColInRow].AddParagraph();
                    ColInRow++;
                    // hef' uses the "0.#" format, so a whole number is printed without a decimal
                    // point.
                    paragraph.AddText(betonausbruch[i].HefStrich.ToString("0.#"));
                    paragraph = row2.Cells[ColInRow].AddParagraph();
                    ColInRow++;
                    paragraph.AddText(betonausbruch[i].CcrStrich.ToString("0.0"));
                    paragraph = row2.Cells[ColInRow].AddParagraph();
                    ColInRow++;
                    paragraph.AddText(betonausbruch[i].ScrStrich.ToString("0.0"));
                }
            }
            // Keeps the spacer with the geometry header and its data rows.
            RowXD4.KeepWith = rowID4;
            Row RowXD5 = table.AddRow();
            RowXD5.Height = "2mm";
            RowXD5.HeightRule = RowHeightRule.Exactly;
            //Tabelle
            ColInRow = 1;
            row2 = table.AddRow();
            // Row counter for the parameters table. It also counts the two picture rows when they
            // are added.
            int rowID5 = 1;
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row2.Cells[ColInRow].AddParagraph();
                row2.Cells[ColInRow].Borders.Bottom.Visible = true;
                ColInRow++;
                paragraph.AddText(PrintLanguage["Gruppe"].ToString());
            }
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddText("k");
            paragraph.AddFormattedText("1" + LastName, "tief");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddText("f");
            paragraph.AddFormattedText("ck" + LastName, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["Nmm2"] + "]");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddText("h");
            paragraph.AddFormattedText("ef", "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"] + "]");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddText("c");
            paragraph.AddFormattedText("cr,N" + LastName, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"] + "]");
            paragraph = row2.Cells[ColInRow].AddParagraph();
            row2.Cells[ColInRow].Borders.Bottom.Visible = true;
            ColInRow++;
            paragraph.AddText("s");
            paragraph.AddFormattedText("cr,N" + LastName, "tief");
            paragraph.AddLineBreak();
            paragraph.AddText("[" + PrintLanguage["mm"] + "]");
            // A single data row follows, because these parameters are printed once for all groups.
            ColInRow = 1;
            row2 = table.AddRow();
            rowID5++;
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                paragraph = row2.Cells[ColInRow].AddParagraph();
                ColInRow++;
                // More than four entries are shown as a range such as "1 - 6". Otherwise the group
                // numbers are listed, for example "1, 2, 3".
                if (betonausbruch.Count() > 4)
                {
                    paragraph.AddText("1 - " + betonausbruch.Count());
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
            paragraph = row2.Cells[ColInRow].AddParagraph();
            ColInRow++;
            paragraph.AddText(printingEinwirkung.Ergebnis.K1.ToString("0.0"));

            paragraph = row2.Cells[ColInRow].AddParagraph();
            ColInRow++;
            paragraph.AddText(printingEinwirkung.Ergebnis.Fck.ToString("0.#"));

            paragraph = row2.Cells[ColInRow].AddParagraph();
            ColInRow++;
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef.ToString("0.#"));

            paragraph = row2.Cells[ColInRow].AddParagraph();
            ColInRow++;
            // The critical distances are taken from the first entry only. This is why the list
            // must hold at least one entry.
            paragraph.AddText(betonausbruch[0].Ccr.ToString("0.0"));

            paragraph = row2.Cells[ColInRow].AddParagraph();
            ColInRow++;
            paragraph.AddText(betonausbruch[0].Scr.ToString("0.0"));
            // The picture of the failure areas is added only when the output length setting has Id
            // 2.
            if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 2)
            {
                row2 = table.AddRow();
                rowID5++;
                row2.Height = "2mm";
                row2.HeightRule = RowHeightRule.Exactly;
                //Geombild
                row2 = table.AddRow();
                rowID5++;
                int colInRow = 1;
                // With several entries, the last path of each entry is drawn. With a single entry,
                // all of its paths are passed on.
                List<PathGeometry> pathFlaechen = new List<PathGeometry>();
                if (betonausbruch.Count() > 1)
                {
                    for (int i = 0; i < betonausbruch.Count(); i++)
                    {
                        pathFlaechen.Add(betonausbruch[i].PathFlaechen.Last());
                    }
                }
                else pathFlaechen = betonausbruch[0].PathFlaechen;
                // The picture cell is merged with the next cell. The picture itself is added to
                // cell 1, which colInRow points to.
                row2.Cells[1].MergeRight = 1;
                // Height budget for the picture, in points: 132 by default, and 96 + 12 per anchor
                // when there are more than three. For example, 5 anchors give 156; at 3 anchors
                // the formula would also give 132.
                double bildBreite = 132;
                if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 3) bildBreite = 96 + sharedMainWindow.mainViewModel.DuebelListe.Count() * 12;
                row2.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
                //Abbild
                paragraph = row2.Cells[colInRow].AddParagraph();
                // 30 mm converted to points (about 85 pt). Below, 20 is subtracted from this value
                // to give the width limit.
                double PlatteHohe = ((MigraDocCore.DocumentObjectModel.Unit)"30mm").Point;
                // The picture is drawn to fit the space next to the indent (val − 20) and
                // bildBreite. The paragraph's AddImage is passed as the method that inserts it.
                MigraDocCore.DocumentObjectModel.Shapes.Image image = BildInRenderDpi(paragraph.AddImage, getPictureFlaeche(0, val - 20, bildBreite, pathFlaechen, true));
                // Width-to-height ratio of the anchor plate from the input values. The anchor
                // plate with Id 60000 is treated as square.
                double PlatteVR = ivm.DimxText / ivm.DimyText;
                if (ivm.SelectedAnkerPlatte.Id == 60000) PlatteVR = 1;
                // Resizing applies only to plates with a positive Id other than 30000. In all
                // other cases the picture keeps the size it was given when inserted.
                if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
                {
                    // Wide plates are limited by width, all others by height. Example: a 300 × 200
                    // plate gives 1.5, which is larger than 65/132 ≈ 0.49, so the width is set to
                    // about 65 pt.
                    if (PlatteVR > ((PlatteHohe - 20) / bildBreite))
                    {
                        image.Width = (PlatteHohe - 20);
                    }
                    else image.Height = bildBreite;
                    // With the aspect ratio locked, the side that was set determines the other
                    // one, so the picture is not distorted.
                    image.LockAspectRatio = true;
                }
            }
            // Keeps the spacer with the parameters header, its data row and, when added, the
            // picture rows.
            RowXD5.KeepWith = rowID5;
            // With fewer than 10 anchors, the leading spacer (index 0) is kept with the next
            // Rows.Count − 2 rows, which is every row except the last one. With more anchors, the
            // block is allowed to break across pages.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() < 10)
            {
                row.KeepWith = table.Rows.Count - 2;
            }
        }
    }
}
