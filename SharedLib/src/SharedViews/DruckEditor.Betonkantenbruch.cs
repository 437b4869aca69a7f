/*
 * Builds one MigraDoc table at the end of the document's last section that prints the concrete
 * edge-failure check for shear. The table has a bold title, formula rows, and several blocks, each
 * made of a header row and one data row per entry of the betonkantenbruch list. Shared state, not
 * the parameters, picks the variants: printingEinwirkung.SelectedEinwirkung.Id sets the subscript
 * suffix and formula form, and Id 3 follows a separate path with D-prefixed terms and fatigue
 * options. ivm and sharedMainWindow.mainViewModel supply options and anchor data, and
 * PrintLanguage supplies translated labels. Header and data cells are filled left to right by one
 * shared column counter, so every condition that adds a header cell must add a matching data cell.
 */
using MigraDocCore.DocumentObjectModel.Tables;
using System;
using System.Collections.Generic;
using System.Linq;
using SharedLib.Backend;
using SharedLib.Models;

namespace SharedLib.SharedViews
{
    public partial class DruckEditor
    {
        /// <summary>
        /// rand picks the edge code printed in the title (1 to 4). anteilBKB picks between the c+
        /// and c- variants on the Id 3 path, and also which overall status is compared for bold
        /// marking. The list must hold at least one entry, because entry 0 is read for K_T near the
        /// end on every path; an empty list throws there. The list order defines the group numbers
        /// printed as index + 1.
        /// </summary>
        public static void print45_Betonkantenbruch(MigraDocCore.DocumentObjectModel.Document document, List<Betonkantenbruch> betonkantenbruch, int rand, int anteilBKB = 0)
        {


            // Usable width between the left and right margins, in points. It is used only to size
            // the last column so that the table spans exactly this width.
            double breiteA4 = document.LastSection.PageSetup.PageWidth.Point
                            - document.LastSection.PageSetup.LeftMargin.Point
                            - document.LastSection.PageSetup.RightMargin.Point;


            // unten is a subscript suffix with a leading comma, appended to most symbols (for
            // example Ed becomes Ed,eq). unten2 is the same tag without the comma, used for the
            // standalone a and b exponent symbols. For Ids other than 1 and 2 both stay empty, so
            // symbols print with no suffix.
            string unten = "";
            string unten2 = "";

            // unten3 holds c+ or c- and is set only on the Id 3 path; elsewhere it stays empty and
            // is never printed.
            string unten3 = "";
            // Id 1 and Id 2 are the only cases that decorate the symbols; all later uses of unten
            // and unten2 depend on this choice.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                unten = ",eq";
                unten2 = "eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                unten = ",fi";
                unten2 = "fi";
            }




            // Borders follow the shared tableVisible flag. Header cells switch on their own bottom
            // border later to draw underlines. Font size 8 applies to every cell unless a style
            // overrides it.
            var table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            table.KeepTogether = true;

            // Column 0 is a 1 mm indent column that holds no values. Data blocks always start at
            // column 1, which is why every column counter below is reset to 1 and not 0.
            var col = table.AddColumn();
            col.Width = "1mm";
            col.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;

            // Twelve equal 15 mm value columns, indexes 1 to 12. Together with the indent column
            // they take 1 + 12 · 15 = 181 mm.
            for (int i = 1; i <= 12; i++)
            {
                col = table.AddColumn();
                col.Width = "15mm";
                col.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
            }
            // The last column, index 13, is first given 181 mm only so that length can be read in
            // points. Its width is then replaced by the usable width minus those 181 mm, so all 14
            // columns add up to the text width. Example: a usable width of 190 mm leaves 9 mm for
            // this column.
            col = table.AddColumn();
            col.Width = "181mm";
            double testWidth = breiteA4 - col.Width.Point;
            col.Width = testWidth;

            // Fixed 2 mm spacer row. The other 2 mm rows below separate the blocks the same way.
            // This first row is also the row that receives KeepWith at the end.
            var row1 = table.AddRow();
            row1.Height = "2mm";
            row1.HeightRule = RowHeightRule.Exactly;

            // MergeRight = 13 joins cell 0 with the 13 cells to its right, so the title spans all
            // 14 columns. Every full-width formula row below repeats this merge.
            var row2 = table.AddRow();
            row2.Cells[0].MergeRight = 13;
            row2.Height = "8mm";
            row2.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;

            var text2 = row2.Cells[0].AddParagraph();

            // Edge label: a space, the translated word for Rand, then the edge code. Example: rand
            // = 3 gives the word followed by " cx-". Any value other than 1 to 4 leaves only the
            // word.
            string info2 = " " + (string)PrintLanguage["Rand"];

            switch (rand)
            {
                case 1:
                    info2 = info2 + " cx+";
                    break;
                case 2:
                    info2 = info2 + " cy+";
                    break;
                case 3:
                    info2 = info2 + " cx-";
                    break;
                case 4:
                    info2 = info2 + " cy-";
                    break;
            }

            // Id 1 and Id 2 cite the same chapter but end with annex C or annex D respectively. Id
            // 3 prints its own title with the V,c+ or V,c- symbol and an angle condition. Every
            // other Id drops the annex reference.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                text2.AddText((string)PrintLanguage["Betonkantenbruch_unguenstigster_Rand"] + info2 + " (" + (string)PrintLanguage["EN1992_4_2018"] + ", " + (string)PrintLanguage["Kapitel"] + " 7.2.2.5 & " + (string)PrintLanguage["Anhang"] + " C)");

            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                text2.AddText((string)PrintLanguage["Betonkantenbruch_unguenstigster_Rand"] + info2 + " (" + (string)PrintLanguage["EN1992_4_2018"] + ", " + (string)PrintLanguage["Kapitel"] + " 7.2.2.5 & " + (string)PrintLanguage["Anhang"] + " D)");

            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                text2.AddText((string)PrintLanguage["Betonkantenbruch"]);

                // anteilBKB 0 or 2 selects the c+ variant with the range 0° to 90°. Any other
                // value, including 1 and 3, selects c- with the angle fixed at 90°. The chosen tag
                // goes into unten3 and reappears in every D-prefixed subscript on this path.
                if (anteilBKB == 0 || anteilBKB == 2)
                {
                    text2.AddFormattedText(" b", "symbol");
                    text2.AddFormattedText("V,c+", "tief");
                    text2.AddText(" (0° ≤ ");
                    text2.AddFormattedText("a", "symbol");
                    text2.AddFormattedText("v", "tief");
                    text2.AddText(" ≤ 90°)");
                    unten3 = "c+";
                }
                else
                {
                    text2.AddFormattedText(" b", "symbol");
                    text2.AddFormattedText("V,c-", "tief");
                    text2.AddText(" (");
                    text2.AddFormattedText("a", "symbol");
                    text2.AddFormattedText("v", "tief");
                    text2.AddText(" = 90°)");

                    unten3 = "c-";
                }

                // The edge label goes after the symbol and angle text here, while the other
                // branches put it straight after the translated title.
                text2.AddText(info2);
            }
            else
            {
                text2.AddText((string)PrintLanguage["Betonkantenbruch_unguenstigster_Rand"] + info2 + " (" + (string)PrintLanguage["EN1992_4_2018"] + ", " + (string)PrintLanguage["Kapitel"] + " 7.2.2.5)");

            }
            text2.Format.Font.Bold = true;

            // Second full-width row, holding the check inequality and, on some paths, the
            // definitions that follow it.
            var rowX = table.AddRow();
            rowX.Cells[0].MergeRight = 13;
            var test3 = rowX.Cells[0].AddParagraph();

            // Id 3 checks the Ed,c± term against the Rd,c±,E,n term. After a gap it shows either
            // the cycle-count label plus a separate definitions row (fatigueBemI set), or the
            // single ∞ definition in the same row.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                test3.AddFormattedText("D", "symbol");
                test3.AddText("V");
                test3.AddFormattedText("Ed," + unten3, "tief");
                test3.AddText(" ≤ ");
                test3.AddFormattedText("D", "symbol");
                test3.AddText("V");
                test3.AddFormattedText("Rd," + unten3 + ",E,n", "tief");

                // AddSpace(10) inserts ten spaces. This spacing is used throughout to separate
                // formulas that share one row.
                test3.AddSpace(10);

                // With Property_fatigueBemI set, the label follows Ergebnis.LastZyklus. 0 prints n
                // = 1; 1 to 7 print upper bounds from 1 000 to 1 000 000; 8 prints n > 1 000 000;
                // any other value prints nothing. LastZyklus also indexes Av_nfatV further down,
                // so it must be a valid index there.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    switch (printingEinwirkung.Ergebnis.LastZyklus)
                    {
                        case 8:
                            test3.AddText("n > 1 000 000");
                            break;
                        case 7:
                            test3.AddText("n ≤ 1 000 000");
                            break;
                        case 6:
                            test3.AddText("n ≤ 300 000");
                            break;
                        case 5:
                            test3.AddText("n ≤ 100 000");
                            break;
                        case 4:
                            test3.AddText("n ≤ 30 000");
                            break;
                        case 3:
                            test3.AddText("n ≤ 10 000");
                            break;
                        case 2:
                            test3.AddText("n ≤ 3 000");
                            break;
                        case 1:
                            test3.AddText("n ≤ 1 000");
                            break;
                        case 0:
                            test3.AddText("n = 1");
                            break;
                    }

                    // Extra full-width row, present only with fatigueBemI. It shows how the E,n
                    // resistance is built from the 0,n value reduced by the ratio of VElod to
                    // VRd,c, followed by the definitions of the 0,n value and of VRd,c.
                    var row3n = table.AddRow();
                    row3n.Cells[0].MergeRight = 13;
                    var test3n = row3n.Cells[0].AddParagraph();

                    test3n.AddFormattedText("D", "symbol");
                    test3n.AddText("V");
                    test3n.AddFormattedText("Rd," + unten3 + ",E,n", "tief");
                    test3n.AddText(" = ");
                    test3n.AddFormattedText("D", "symbol");
                    test3n.AddText("V");
                    test3n.AddFormattedText("Rd," + unten3 + ",0,n", "tief");
                    test3n.AddText(" · (1 - V");
                    test3n.AddFormattedText("Elod," + unten3, "tief");
                    test3n.AddText(" / ");
                    test3n.AddText("V");
                    test3n.AddFormattedText("Rd,c", "tief");
                    test3n.AddText(" ) ");

                    test3n.AddSpace(10);

                    test3n.AddFormattedText("D", "symbol");
                    test3n.AddText("V");
                    test3n.AddFormattedText("Rd," + unten3 + ",0,n", "tief");
                    test3n.AddText(" = ");
                    test3n.AddFormattedText("h", "symbol");
                    test3n.AddFormattedText("k,c,V,fat,n", "tief");
                    test3n.AddText(" · ");
                    test3n.AddText("V");
                    test3n.AddFormattedText("Rk,c", "tief");
                    test3n.AddText(" / ");
                    test3n.AddFormattedText("g", "symbol");
                    test3n.AddFormattedText("Mc,fat", "tief");


                    test3n.AddSpace(10);

                    test3n.AddText("V");
                    test3n.AddFormattedText("Rd,c", "tief");
                    test3n.AddText(" = ");
                    test3n.AddText("V");
                    test3n.AddFormattedText("Rk,c", "tief");
                    test3n.AddText(" / ");
                    test3n.AddFormattedText("g", "symbol");
                    test3n.AddFormattedText("M,c", "tief");
                }
                else
                {
                    // Without fatigueBemI, the E,n resistance is defined directly with the ∞
                    // factor and stays in the same row as the check.
                    test3.AddFormattedText("D", "symbol");
                    test3.AddText("V");
                    test3.AddFormattedText("Rd," + unten3 + ",E,n", "tief");
                    test3.AddText(" = ");
                    test3.AddFormattedText("h", "symbol");
                    test3.AddFormattedText("k,c,V,fat,∞", "tief");
                    test3.AddText(" · ");
                    test3.AddText("V");
                    test3.AddFormattedText("Rk,c", "tief");
                    test3.AddText(" / ");
                    test3.AddFormattedText("g", "symbol");
                    test3.AddFormattedText("Mc,fat", "tief");
                }
            }
            else
            {
                // For all other Ids the row shows VEd ≤ VRd,c = VRk,c / γ, with the unten suffix
                // on each term. Only entry 0's K_T decides for the whole table whether the *)
                // marker and the small torsion note appear.
                test3.AddText("V");
                test3.AddFormattedText("Ed" + unten, "tief");
                if (betonkantenbruch[0].K_T > 1)
                {
                    test3.AddFormattedText("*)", "hoch");
                }
                test3.AddText(" ≤ V");
                test3.AddFormattedText("Rd,c" + unten, "tief");
                test3.AddText(" = V");
                test3.AddFormattedText("Rk,c" + unten, "tief");
                test3.AddText(" / ");
                test3.AddFormattedText("g", "symbol");
                test3.AddFormattedText("M,c" + unten, "tief");

                if (betonkantenbruch[0].K_T > 1)
                {
                    test3.AddSpace(10);
                    test3.AddFormattedText((string)PrintLanguage["Der_Anteil_aus_Torsion_wurde_gemaess_Kapitel_7.2.2.5(8)_mit_1.25_erhoeht."], "size6");
                }
            }

            // Characteristic resistance written as V0Rk,c times the six factor terms whose values
            // are listed in the factor block further down.
            var row4 = table.AddRow();
            row4.Cells[0].MergeRight = 13;
            var test4 = row4.Cells[0].AddParagraph();

            test4.AddText("V");
            test4.AddFormattedText("Rk,c" + unten, "tief");
            test4.AddText(" = V");
            test4.AddFormattedText("0", "hoch");
            test4.AddFormattedText("Rk,c" + unten, "tief");
            test4.AddText(" · ");
            test4.AddFormattedText("y", "symbol");
            test4.AddFormattedText("Ac,V" + unten, "tief");
            test4.AddText(" · ");
            test4.AddFormattedText("y", "symbol");
            test4.AddFormattedText("s,V" + unten, "tief");
            test4.AddText(" · ");
            test4.AddFormattedText("y", "symbol");
            test4.AddFormattedText("h,V" + unten, "tief");
            test4.AddText(" · ");
            test4.AddFormattedText("y", "symbol");
            test4.AddFormattedText("ec,V" + unten, "tief");
            test4.AddText(" · ");
            test4.AddFormattedText("y", "symbol");
            test4.AddFormattedText("a", "symboltief");
            test4.AddFormattedText(",V" + unten, "tief");
            test4.AddText(" · ");
            test4.AddFormattedText("y", "symbol");
            test4.AddFormattedText("re,V" + unten, "tief");

            // This Aplus-and-BoolCalcBiegung test recurs at the αh definition row, in the factor
            // header and data, and in the parameter header and data. All of these must agree, or
            // headers and values shift into the wrong columns.
            if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung)
            {
                test4.AddText(" · ");
                test4.AddFormattedText("a", "symbol");
                test4.AddFormattedText("h", "tief");
            }
            // Id 1 appends the gap and eq,V,c factors. When ivm.SelectedSeismLeistungskat.Id is 2
            // it also appends a Min{1 ; ratio} term. The same two conditions add up to four extra
            // columns in the factor block.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                test4.AddText(" · ");
                test4.AddFormattedText("a", "symbol");
                test4.AddFormattedText("gap", "tief");
                test4.AddText(" · ");
                test4.AddFormattedText("a", "symbol");
                test4.AddFormattedText("eq,V,c", "tief");
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    test4.AddText(" · Min{ 1 ; ");
                    test4.AddFormattedText("d", "symbol");
                    test4.AddFormattedText("V,req", "tief");
                    test4.AddText(" / ");
                    test4.AddFormattedText("d", "symbol");
                    test4.AddFormattedText("V,eq (DLS)", "tief");
                    test4.AddText(" }");
                }
            }

            // Formula row for the base value V0Rk,c, followed in the same row by the area, edge
            // and thickness factor formulas.
            var row5 = table.AddRow();
            row5.Cells[0].MergeRight = 13;
            var test5 = row5.Cells[0].AddParagraph();

            test5.AddText("V");
            test5.AddFormattedText("0", "hoch");
            test5.AddFormattedText("Rk,c" + unten, "tief");
            // Id 2 prefixes the base value with 0.20 when ivm.SelectedFws.Id is 4 and with 0.25
            // otherwise. All other Ids print k alone. The rest of the expression (k9, dnom, lf,
            // fck, c1) is shared by all Ids.
            if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                if (ivm.SelectedFws.Id == 4)
                {
                    test5.AddText(" = 0.20 · k");
                }
                else
                {
                    test5.AddText(" = 0.25 · k");
                }
            }
            else
            {
                test5.AddText(" = k");
            }
            test5.AddFormattedText("9", "tief");
            test5.AddText(" · d");
            test5.AddFormattedText("nom", "tief");
            test5.AddFormattedText("a", "symbolhoch");
            test5.AddText(" · l");
            test5.AddFormattedText("f", "tief");
            test5.AddFormattedText(" β", "hoch");
            test5.AddText(" · ");
            // Tahoma is used only for the radical sign. The character styled with "ueberstrich",
            // placed before each following fragment, forms the bar over fck. When unten is
            // non-empty the suffix gets its own mark too, so the bar also covers it.
            MigraDocCore.DocumentObjectModel.Font fontTahoma = new MigraDocCore.DocumentObjectModel.Font("Tahoma");

            test5.AddFormattedText("√", fontTahoma);
            test5.AddFormattedText("͞", "ueberstrich");
            test5.AddText("f");
            test5.AddFormattedText("͞", "ueberstrich");
            test5.AddFormattedText("ck", "tief");
            if (unten != "")
            {
                test5.AddFormattedText("͞", "ueberstrich");
                test5.AddFormattedText(unten, "tief");
            }

            test5.AddText(" · c");
            test5.AddFormattedText("1" + unten, "tief");
            test5.AddFormattedText("1.5", "hoch");

            test5.AddSpace(10);
            test5.AddFormattedText("y", "symbol");
            test5.AddFormattedText("Ac,V" + unten, "tief");
            test5.AddText(" = A");
            test5.AddFormattedText("c,V" + unten, "tief");
            test5.AddText(" / A");
            test5.AddFormattedText("0", "hoch");
            test5.AddFormattedText("c,V" + unten, "tief");

            // bool_psi_s becomes true as soon as any entry has Psi_s below 1; the loop stops at
            // the first such entry. It switches the displayed formula for that factor and adds the
            // c2 column to the geometry block. Example: Psi_s values 1.0 and 0.85 give true; all
            // 1.0 give false and the factor is printed as 1.0.
            bool bool_psi_s = false;


            for (int i = 0; i < Enumerable.Count(betonkantenbruch); i++)
            {
                if (betonkantenbruch[i].Psi_s < 1)
                {
                    bool_psi_s = true;
                    break;
                }
            }

            // bool_korRand becomes true when any entry's RandC1calc is below its RandC1. In that
            // case the geometry block gets a c'1 column holding RandC1calc next to c1 for every
            // entry, not only for the ones that differ.
            bool bool_korRand = false;
            for (int i = 0; i < Enumerable.Count(betonkantenbruch); i++)
            {
                if (betonkantenbruch[i].RandC1calc < betonkantenbruch[i].RandC1)
                {
                    bool_korRand = true;
                    break;
                }
            }

            // Both flags must be computed before this point, because the formula text chosen here
            // and the columns added in the geometry block must agree.
            test5.AddSpace(10);
            if (bool_psi_s)
            {
                test5.AddFormattedText("y", "symbol");
                test5.AddFormattedText("s,V" + unten, "tief");
                test5.AddText(" = 0.7 + 0.3 · c");
                test5.AddFormattedText("2" + unten, "tief");
                test5.AddText(" / 1.5c");
                test5.AddFormattedText("1" + unten, "tief");
                test5.AddText(" ≤ 1.0");
            }
            else
            {
                test5.AddFormattedText("y", "symbol");
                test5.AddFormattedText("s,V" + unten, "tief");
                test5.AddText(" = 1.0");
            }

            // The thickness factor formula is printed for every Id, with its lower bound of 1.0.
            test5.AddSpace(10);
            test5.AddFormattedText("y", "symbol");
            test5.AddFormattedText("h,V" + unten, "tief");
            test5.AddText(" = (1.5c");
            test5.AddFormattedText("1" + unten, "tief");
            test5.AddText(" / h)");
            test5.AddFormattedText("0.5", "hoch");
            test5.AddText(" ≥ 1.0");

            // Third formula row: the eccentricity and angle factor formulas, then the a and b
            // exponents with the unten2 subscript, all on one line separated by spaces.
            var row6 = table.AddRow();
            row6.Cells[0].MergeRight = 13;
            var test6 = row6.Cells[0].AddParagraph();

            test6.AddFormattedText("y", "symbol");
            test6.AddFormattedText("ec,V" + unten, "tief");
            test6.AddText(" = 1 / (1 + 2e");
            test6.AddFormattedText("V" + unten, "tief");
            test6.AddText(" / (3c");
            test6.AddFormattedText("1" + unten, "tief");
            test6.AddText("))");
            test6.AddText(" ≤ 1.0");

            test6.AddSpace(8);
            test6.AddFormattedText("y", "symbol");
            test6.AddFormattedText("a", "symboltief");
            test6.AddFormattedText(",V" + unten, "tief");
            test6.AddText(" = ");
            // The radicand spans cos and sin terms. Each fragment is preceded by the
            // overline-styled mark so the bar runs across the whole expression. The unten suffix,
            // with its own mark, is inserted only when it is non-empty, in both the cos and sin
            // terms.
            MigraDocCore.DocumentObjectModel.Font fontTahoma2 = new MigraDocCore.DocumentObjectModel.Font("Tahoma");
            test6.AddFormattedText("√", fontTahoma2);
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddText("1");
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddText(" /");
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddText(" (");
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddText("(");
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddText("c");
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddText("o");
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddText("s");
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddFormattedText(" a", "symbol");
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddFormattedText("V", "tief");
            if (unten != "")
            {
                test6.AddFormattedText("͞", "ueberstrich");
                test6.AddFormattedText(unten, "tief");
            }
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddText(")²");
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddText(" +");
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddText(" (");
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddText("0.");
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddText("5");
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddText(" · ");
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddText("si");
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddText("n");
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddFormattedText(" a", "symbol");
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddFormattedText("V", "tief");
            if (unten != "")
            {
                test6.AddFormattedText("͞", "ueberstrich");
                test6.AddFormattedText(unten, "tief");
            }
            test6.AddFormattedText("͞", "ueberstrich");
            test6.AddText(")²)");
            test6.AddText(" ≥ 1.0");

            // The a and b exponents use unten2 (no comma). For Ids other than 1 and 2 their
            // subscript is an empty formatted text.
            test6.AddSpace(8);
            test6.AddFormattedText("a", "symbol");
            test6.AddFormattedText(unten2, "tief");
            test6.AddText(" = 0.1 · (l");
            test6.AddFormattedText("f", "tief");
            test6.AddText(" / c");
            test6.AddFormattedText("1" + unten, "tief");
            test6.AddText(")");
            test6.AddFormattedText(" 0.5", "hoch");

            test6.AddSpace(8);
            test6.AddFormattedText("b", "symbol");
            test6.AddFormattedText(unten2, "tief");
            test6.AddText(" = 0.1 · (d");
            test6.AddFormattedText("nom", "tief");
            test6.AddText(" / c");
            test6.AddFormattedText("1" + unten, "tief");
            test6.AddText(")");
            test6.AddFormattedText(" 0.2", "hoch");

            // Definition row for αh, present only under the same Aplus-and-BoolCalcBiegung
            // condition that adds the αh factor and its columns.
            if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung)
            {
                var row7n = table.AddRow();
                row7n.Cells[0].MergeRight = 13;
                var test7n = row7n.Cells[0].AddParagraph();

                test7n.AddFormattedText("a", "symbol");
                test7n.AddFormattedText("h", "tief");
                test7n.AddText(" = (Min{6d ; h");
                test7n.AddFormattedText("ef", "tief");
                test7n.AddText("} - a");
                test7n.AddFormattedText("3", "tief");
                test7n.AddText(") / (e");
                test7n.AddFormattedText("1", "tief");
                test7n.AddText(" + MIN{6d ; h");
                test7n.AddFormattedText("ef", "tief");
                test7n.AddText("})");

            }


            // row8 is created here for every Id but filled here only on the Id 3 path. For other
            // Ids it stays empty until the else branch further down writes the main header into
            // it, so it must exist before that branch runs.
            var row7 = table.AddRow();
            row7.Height = "2mm";
            row7.HeightRule = RowHeightRule.Exactly;

            // spalteID is the running column index: each cell is filled at Cells[spalteID] and the
            // index is then incremented. It restarts at 1 for every new row, skipping the indent
            // column.
            int spalteID = 1;
            var row8 = table.AddRow();

            // vier1 collects the indexes of entries whose group has more than four dowels. Those
            // rows get a superscript marker instead of the dowel list, and the full list is
            // printed in a footnote row after the block.
            List<int> vier1 = new List<int>();

            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                // The Gruppe and Anker Nr columns appear only when DuebelListe has more than one
                // entry. Each data loop tests the same count so its cells line up under these
                // headers.
                if (Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe) > 1)
                {
                    var cell1__p = row8.Cells[spalteID].AddParagraph();
                    row8.Cells[spalteID].Borders.Bottom.Visible = true;
                    spalteID = spalteID + 1;
                    cell1__p.AddText(PrintLanguage["Gruppe"].ToString());

                    cell1__p = row8.Cells[spalteID].AddParagraph();
                    row8.Cells[spalteID].Borders.Bottom.Visible = true;
                    spalteID = spalteID + 1;
                    cell1__p.AddText(PrintLanguage["Anker_Nr"].ToString());
                }


                // First Id 3 header: the Ed and E,n columns are always present, whether or not
                // fatigueBemI is set.
                var cell8__p = row8.Cells[spalteID].AddParagraph();
                row8.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell8__p.AddFormattedText("D", "symbol");
                cell8__p.AddText("V");
                cell8__p.AddFormattedText("Ed" + unten3, "tief");
                cell8__p.AddLineBreak();
                cell8__p.AddText("[" + PrintLanguage["kN"] + "]");

                cell8__p = row8.Cells[spalteID].AddParagraph();
                row8.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell8__p.AddFormattedText("D", "symbol");
                cell8__p.AddText("V");
                cell8__p.AddFormattedText("Rd," + unten3 + ",E,n" + unten, "tief");
                cell8__p.AddLineBreak();
                cell8__p.AddText("[" + PrintLanguage["kN"] + "]");

                // Without fatigueBemI, the ∞ factor, VRk,c and γ Mc,fat columns sit in this first
                // block. With fatigueBemI they are printed instead in the second block built
                // further down.
                if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    cell8__p = row8.Cells[spalteID].AddParagraph();
                    row8.Cells[spalteID].Borders.Bottom.Visible = true;
                    spalteID = spalteID + 1;
                    cell8__p.AddFormattedText("h", "symbol");
                    cell8__p.AddFormattedText("k,c,V,fat,∞", "tief");

                    cell8__p = row8.Cells[spalteID].AddParagraph();
                    row8.Cells[spalteID].Borders.Bottom.Visible = true;
                    spalteID = spalteID + 1;
                    cell8__p.AddText("V");
                    cell8__p.AddFormattedText("Rk,c" + unten, "tief");
                    cell8__p.AddLineBreak();
                    cell8__p.AddText("[" + PrintLanguage["kN"] + "]");

                    cell8__p = row8.Cells[spalteID].AddParagraph();
                    row8.Cells[spalteID].Borders.Bottom.Visible = true;
                    spalteID = spalteID + 1;
                    cell8__p.AddFormattedText("g", "symbol");
                    cell8__p.AddFormattedText("Mc,fat" + unten, "tief");
                }

                // The last column of this block holds each entry's StatusFd under the V,c+ or V,c-
                // symbol.
                cell8__p = row8.Cells[spalteID].AddParagraph();
                row8.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell8__p.AddFormattedText("b", "symbol");
                cell8__p.AddFormattedText("V," + unten3, "tief");


                // One data row per entry. Its cell order mirrors the header just built, under the
                // same Duebel count and fatigueBemI conditions.
                for (int i = 0; i < Enumerable.Count(betonkantenbruch); i++)
                {

                    var row9 = table.AddRow();
                    spalteID = 1;

                    if (Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe) > 1)
                    {
                        var cell = row9.Cells[spalteID].AddParagraph();
                        spalteID = spalteID + 1;
                        cell.AddText("" + (i + 1));

                        cell = row9.Cells[spalteID].AddParagraph();
                        spalteID = spalteID + 1;

                        // If the group holds every dowel and there are more than four, the label
                        // is the range "1 - N". Example: six dowels in one group print "1 - 6". A
                        // smaller group with more than four dowels gets the marker "(i+1))" and a
                        // footnote entry. Groups of four or fewer list their numbers inline.
                        if ((Enumerable.Count(betonkantenbruch[i].DuebelGruppe).Equals(Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe))) && (Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe) > 4))
                        {
                            cell.AddText("1 - " + Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe));
                        }
                        else if (Enumerable.Count(betonkantenbruch[i].DuebelGruppe) > 4)
                        {
                            cell.AddFormattedText((i + 1) + ")", "hoch");
                            vier1.Add(i);
                        }
                        else
                        {
                            // The group's DuebelNummer values are listed in ascending Id order and
                            // separated by ", ", with none after the last. Example: three dowels
                            // print three numbers with two separators.
                            var orderedDuebelNr = betonkantenbruch[i].DuebelGruppe.OrderBy(t => t.Id); ;

                            for (int j = 0; j < Enumerable.Count(betonkantenbruch[i].DuebelGruppe); j++)
                            {
                                cell.AddText("" + orderedDuebelNr.ElementAt(j).DuebelNummer);
                                if (j < Enumerable.Count(betonkantenbruch[i].DuebelGruppe) - 1)
                                {
                                    cell.AddText(", ");
                                }
                            }
                        }
                    }

                    var cell9__p = row9.Cells[spalteID].AddParagraph();
                    spalteID = spalteID + 1;
                    cell9__p.AddText("" + betonkantenbruch[i].FgEd.ToString("0.00"));

                    cell9__p = row9.Cells[spalteID].AddParagraph();
                    spalteID = spalteID + 1;
                    cell9__p.AddText("" + betonkantenbruch[i].DFRdcEn.ToString("0.00"));

                    if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                    {
                        cell9__p = row9.Cells[spalteID].AddParagraph();
                        spalteID = spalteID + 1;
                        // Av_nfatV is indexed by LastZyklus, so every row shows the same value,
                        // printed with three decimals.
                        cell9__p.AddText("" + sharedMainWindow.mainViewModel.SelectedAnchor.Av_nfatV[printingEinwirkung.Ergebnis.LastZyklus].ToString("0.000"));

                        cell9__p = row9.Cells[spalteID].AddParagraph();
                        spalteID = spalteID + 1;
                        cell9__p.AddText("" + betonkantenbruch[i].FRk.ToString("0.00"));

                        cell9__p = row9.Cells[spalteID].AddParagraph();
                        spalteID = spalteID + 1;
                        // GammaMcp comes from the shared result, so it is identical in every row.
                        cell9__p.AddText("" + printingEinwirkung.Ergebnis.GammaMcp.ToString("0.00"));
                    }

                    cell9__p = row9.Cells[spalteID].AddParagraph();
                    spalteID = spalteID + 1;
                    string cystatus = "";
                    // Overall status to compare with. anteilBKB 1 or 3 uses the VMinus total;
                    // every other value uses the VPlus total.
                    double vvfdResult2 = printingEinwirkung.Ergebnis.VPlusBetonkantenbruchGesamt.StatusFd;
                    if (anteilBKB == 1 || anteilBKB == 3)
                    {
                        vvfdResult2 = printingEinwirkung.Ergebnis.VMinusBetonkantenbruchGesamt.StatusFd;
                    }

                    // dEquals compares this entry's StatusFd with that overall status. A match
                    // appends "B" to the style name, so "redB" or "blackB" is used; several
                    // entries can match.
                    if (dEquals(vvfdResult2, betonkantenbruch[i].StatusFd))
                    {
                        cystatus = "B";
                    }


                    // Colour is decided on the value rounded to three decimals away from zero, the
                    // same precision as the printed text. Example: 1.0004 rounds to 1.000 and
                    // stays black; 1.0005 rounds to 1.001 and turns red.
                    if (Math.Round(betonkantenbruch[i].StatusFd, 3, MidpointRounding.AwayFromZero) > 1)
                    {
                        cell9__p.AddFormattedText(betonkantenbruch[i].StatusFd.ToString("0.000"), "red" + cystatus);
                    }
                    else
                    {
                        cell9__p.AddFormattedText(betonkantenbruch[i].StatusFd.ToString("0.000"), "black" + cystatus);
                    }

                }

                // Footnote row for the groups collected in vier1. MergeRight = 12 spans columns 0
                // to 12, leaving out the last column.
                if (Enumerable.Count(vier1) > 0)
                {
                    var row9 = table.AddRow();
                    row9.Cells[0].MergeRight = 12;
                    var empty12 = row9.Cells[0].AddParagraph();

                    for (int i = 0; i < Enumerable.Count(vier1); i++)
                    {
                        // Each footnote repeats the marker "(index+1))", the translated Anker Nr
                        // label and the group's dowel numbers in Id order. AddTab separates
                        // consecutive footnotes.
                        empty12.AddFormattedText((vier1[i] + 1) + ") ", "hoch");
                        empty12.AddText("" + PrintLanguage["Anker_Nr"] + " ");

                        var orderedDuebelNr = betonkantenbruch[vier1[i]].DuebelGruppe.OrderBy(t => t.Id);
                        for (int j = 0; j < Enumerable.Count(betonkantenbruch[vier1[i]].DuebelGruppe); j++)
                        {
                            empty12.AddText("" + orderedDuebelNr.ElementAt(j).DuebelNummer);
                            if (j < Enumerable.Count(betonkantenbruch[vier1[i]].DuebelGruppe) - 1)
                            {
                                empty12.AddText(", ");
                            }
                        }
                        empty12.AddTab();
                    }
                    // Clearing vier1 stops the footnote block further down from printing these
                    // entries a second time.
                    vier1.Clear();
                }

                row1.KeepWith = (table.Rows).Count - 2;
            }

            // Second Id 3 block, built only with fatigueBemI: a spacer, then a new header row8
            // with a group column but no Anker Nr. It is followed by the 0,n value, the n factor
            // and VRk,c, with more columns appended further down.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    row7 = table.AddRow();
                    row7.Height = "2mm";
                    row7.HeightRule = RowHeightRule.Exactly;

                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                        {


                            spalteID = 1;
                            row8 = table.AddRow();

                            if (Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe) > 1)
                            {
                                var cell1__p = row8.Cells[spalteID].AddParagraph();
                                row8.Cells[spalteID].Borders.Bottom.Visible = true;
                                spalteID = spalteID + 1;
                                cell1__p.AddText(PrintLanguage["Gruppe"].ToString());
                            }

                            var cell8__p = row8.Cells[spalteID].AddParagraph();
                            row8.Cells[spalteID].Borders.Bottom.Visible = true;
                            spalteID = spalteID + 1;
                            cell8__p.AddFormattedText("D", "symbol");
                            cell8__p.AddText("V");
                            cell8__p.AddFormattedText("Rd," + unten3 + ",0,n" + unten, "tief");
                            cell8__p.AddLineBreak();
                            cell8__p.AddText("[" + PrintLanguage["kN"] + "]");

                            cell8__p = row8.Cells[spalteID].AddParagraph();
                            row8.Cells[spalteID].Borders.Bottom.Visible = true;
                            spalteID = spalteID + 1;
                            cell8__p.AddFormattedText("h", "symbol");
                            cell8__p.AddFormattedText("k,c,V,fat,n", "tief");

                            cell8__p = row8.Cells[spalteID].AddParagraph();
                            row8.Cells[spalteID].Borders.Bottom.Visible = true;
                            spalteID = spalteID + 1;
                            cell8__p.AddText("V");
                            cell8__p.AddFormattedText("Rk,c" + unten, "tief");
                            cell8__p.AddLineBreak();
                            cell8__p.AddText("[" + PrintLanguage["kN"] + "]");
                        }
                    }
                }
            }
            else
            {
                // For Ids other than 3, the main header is written into the row8 created earlier.
                // Its order is group, anchor numbers, VEd, VRd,c, VRk,c.
                if (Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe) > 1)
                {
                    var cell1__p = row8.Cells[spalteID].AddParagraph();
                    row8.Cells[spalteID].Borders.Bottom.Visible = true;
                    spalteID = spalteID + 1;
                    cell1__p.AddText(PrintLanguage["Gruppe"].ToString());

                    cell1__p = row8.Cells[spalteID].AddParagraph();
                    row8.Cells[spalteID].Borders.Bottom.Visible = true;
                    spalteID = spalteID + 1;
                    cell1__p.AddText(PrintLanguage["Anker_Nr"].ToString());
                }

                var cell2__p = row8.Cells[spalteID].AddParagraph();
                row8.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell2__p.AddText("V");
                cell2__p.AddFormattedText("Ed" + unten, "tief");
                cell2__p.AddText(" ");
                cell2__p.AddText("[" + PrintLanguage["kN"] + "]");

                cell2__p = row8.Cells[spalteID].AddParagraph();
                row8.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell2__p.AddText("V");
                cell2__p.AddFormattedText("Rd,c" + unten, "tief");
                cell2__p.AddText(" ");
                cell2__p.AddText("[" + PrintLanguage["kN"] + "]");


                cell2__p = row8.Cells[spalteID].AddParagraph();
                row8.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell2__p.AddText("V");
                cell2__p.AddFormattedText("Rk,c" + unten, "tief");
                cell2__p.AddText(" ");
                cell2__p.AddText("[" + PrintLanguage["kN"] + "]");
            }

            // These cells continue on the same row8 without resetting spalteID, so they follow
            // directly after the cells added above. On the Id 3 path without fatigueBemI nothing
            // is added here.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    var cell4__p = row8.Cells[spalteID].AddParagraph();
                    row8.Cells[spalteID].Borders.Bottom.Visible = true;
                    spalteID = spalteID + 1;
                    cell4__p.AddFormattedText("g", "symbol");
                    cell4__p.AddFormattedText("Mc,fat" + unten, "tief");


                    cell4__p = row8.Cells[spalteID].AddParagraph();
                    row8.Cells[spalteID].Borders.Bottom.Visible = true;
                    spalteID = spalteID + 1;
                    cell4__p.AddText("V");
                    cell4__p.AddFormattedText("Elod," + unten3, "tief");
                    cell4__p.AddLineBreak();
                    cell4__p.AddText("[" + PrintLanguage["kN"] + "]");

                    cell4__p = row8.Cells[spalteID].AddParagraph();
                    row8.Cells[spalteID].Borders.Bottom.Visible = true;
                    spalteID = spalteID + 1;
                    cell4__p.AddText("V");
                    cell4__p.AddFormattedText("Rd,c", "tief");
                    cell4__p.AddLineBreak();
                    cell4__p.AddText("[" + PrintLanguage["kN"] + "]");

                    cell4__p = row8.Cells[spalteID].AddParagraph();
                    row8.Cells[spalteID].Borders.Bottom.Visible = true;
                    spalteID = spalteID + 1;
                    cell4__p.AddFormattedText("g", "symbol");
                    cell4__p.AddFormattedText("M,c" + unten, "tief");
                }
            }
            else
            {
                // The header ends with the γ M,c and V,c status columns. With both group columns
                // present that makes 7 cells, at indexes 1 to 7.
                var cell4__p = row8.Cells[spalteID].AddParagraph();
                row8.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell4__p.AddFormattedText("g", "symbol");
                cell4__p.AddFormattedText("M,c" + unten, "tief");

                cell4__p = row8.Cells[spalteID].AddParagraph();
                row8.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell4__p.AddFormattedText("b", "symbol");
                cell4__p.AddFormattedText("V,c" + unten, "tief");
            }



            // Fatigue data rows: group number, then seven values in header order (DFRdc0n,
            // Av_nfatV[LastZyklus], FRk, GammaMcp, FgElod, FRd, GammaMcV). These rows get no Anker
            // Nr cell and no status colouring.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                {
                    for (int i = 0; i < Enumerable.Count(betonkantenbruch); i++)
                    {

                        var row9 = table.AddRow();
                        spalteID = 1;

                        if (Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe) > 1)
                        {
                            var cell = row9.Cells[spalteID].AddParagraph();
                            spalteID = spalteID + 1;
                            cell.AddText("" + (i + 1));
                        }


                        var cell9__p = row9.Cells[spalteID].AddParagraph();
                        spalteID = spalteID + 1;
                        cell9__p.AddText("" + betonkantenbruch[i].DFRdc0n.ToString("0.00"));

                        cell9__p = row9.Cells[spalteID].AddParagraph();
                        spalteID = spalteID + 1;
                        cell9__p.AddText("" + sharedMainWindow.mainViewModel.SelectedAnchor.Av_nfatV[printingEinwirkung.Ergebnis.LastZyklus].ToString("0.000"));

                        cell9__p = row9.Cells[spalteID].AddParagraph();
                        spalteID = spalteID + 1;
                        cell9__p.AddText("" + betonkantenbruch[i].FRk.ToString("0.00"));

                        cell9__p = row9.Cells[spalteID].AddParagraph();
                        spalteID = spalteID + 1;
                        cell9__p.AddText("" + printingEinwirkung.Ergebnis.GammaMcp.ToString("0.00"));

                        cell9__p = row9.Cells[spalteID].AddParagraph();
                        spalteID = spalteID + 1;
                        cell9__p.AddText("" + betonkantenbruch[i].FgElod.ToString("0.00"));

                        cell9__p = row9.Cells[spalteID].AddParagraph();
                        spalteID = spalteID + 1;
                        cell9__p.AddText("" + betonkantenbruch[i].FRd.ToString("0.00"));

                        cell9__p = row9.Cells[spalteID].AddParagraph();
                        spalteID = spalteID + 1;
                        cell9__p.AddText("" + printingEinwirkung.Ergebnis.GammaMcV.ToString("0.00"));
                    }
                }
            }
            else
            {
                // Main data rows for Ids other than 3. Their seven cells mirror the header: group,
                // dowel list, FgEd, FRd, FRk, GammaMcV, StatusFd.
                for (int i = 0; i < Enumerable.Count(betonkantenbruch); i++)
                {

                    var row9 = table.AddRow();
                    spalteID = 1;

                    if (Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe) > 1)
                    {
                        var cell = row9.Cells[spalteID].AddParagraph();
                        spalteID = spalteID + 1;
                        cell.AddText("" + (i + 1));

                        cell = row9.Cells[spalteID].AddParagraph();
                        spalteID = spalteID + 1;

                        if ((Enumerable.Count(betonkantenbruch[i].DuebelGruppe).Equals(Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe))) && (Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe) > 4))
                        {
                            cell.AddText("1 - " + Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe));
                        }
                        else if (Enumerable.Count(betonkantenbruch[i].DuebelGruppe) > 4)
                        {
                            cell.AddFormattedText((i + 1) + ")", "hoch");
                            vier1.Add(i);
                        }
                        else
                        {
                            var orderedDuebelNr = betonkantenbruch[i].DuebelGruppe.OrderBy(t => t.Id);

                            for (int j = 0; j < Enumerable.Count(betonkantenbruch[i].DuebelGruppe); j++)
                            {
                                cell.AddText("" + orderedDuebelNr.ElementAt(j).DuebelNummer);
                                if (j < Enumerable.Count(betonkantenbruch[i].DuebelGruppe) - 1)
                                {
                                    cell.AddText(", ");
                                }
                            }
                        }
                    }

                    var cell2__p = row9.Cells[spalteID].AddParagraph();
                    spalteID = spalteID + 1;
                    cell2__p.AddText("" + betonkantenbruch[i].FgEd.ToString("0.00"));

                    cell2__p = row9.Cells[spalteID].AddParagraph();
                    spalteID = spalteID + 1;
                    cell2__p.AddText("" + betonkantenbruch[i].FRd.ToString("0.00"));

                    cell2__p = row9.Cells[spalteID].AddParagraph();
                    spalteID = spalteID + 1;
                    cell2__p.AddText("" + betonkantenbruch[i].FRk.ToString("0.00"));

                    cell2__p = row9.Cells[spalteID].AddParagraph();
                    spalteID = spalteID + 1;
                    cell2__p.AddText("" + printingEinwirkung.Ergebnis.GammaMcV.ToString("0.00"));

                    cell2__p = row9.Cells[spalteID].AddParagraph();
                    spalteID = spalteID + 1;
                    string cystatusx = "";
                    // The bold marker here compares against Ergebnis.StatusVdc instead of the
                    // VPlus or VMinus totals used on the Id 3 path.
                    if (dEquals(printingEinwirkung.Ergebnis.StatusVdc, betonkantenbruch[i].StatusFd))
                    {
                        cystatusx = "B";
                    }

                    if (Math.Round(betonkantenbruch[i].StatusFd, 3, MidpointRounding.AwayFromZero) > 1)
                    {
                        cell2__p.AddFormattedText(betonkantenbruch[i].StatusFd.ToString("0.000"), "red" + cystatusx);
                    }
                    else
                    {
                        cell2__p.AddFormattedText(betonkantenbruch[i].StatusFd.ToString("0.000"), "black" + cystatusx);
                    }

                }
            }

            // Footnotes for the rows just written. On the Id 3 path vier1 was already printed and
            // cleared, so this block prints nothing there.
            if (Enumerable.Count(vier1) > 0)
            {
                var row9 = table.AddRow();
                row9.Cells[0].MergeRight = 12;
                var empty11 = row9.Cells[0].AddParagraph();

                for (int i = 0; i < Enumerable.Count(vier1); i++)
                {
                    empty11.AddFormattedText((vier1[i] + 1) + ") ", "hoch");
                    empty11.AddText("" + PrintLanguage["Anker_Nr"] + " ");

                    var orderedDuebelNr = betonkantenbruch[vier1[i]].DuebelGruppe.OrderBy(t => t.Id);
                    for (int j = 0; j < Enumerable.Count(betonkantenbruch[vier1[i]].DuebelGruppe); j++)
                    {
                        empty11.AddText("" + orderedDuebelNr.ElementAt(j).DuebelNummer);
                        if (j < Enumerable.Count(betonkantenbruch[vier1[i]].DuebelGruppe) - 1)
                        {
                            empty11.AddText(", ");
                        }
                    }
                    empty11.AddTab();
                }
                vier1.Clear();
            }

            // Factor block: spacer, header row11, then one row per entry. The columns are V0Rk,c,
            // the six Psi values, and the optional αh and Id 1 columns.
            var row10 = table.AddRow();
            row10.Height = "2mm";
            row10.HeightRule = RowHeightRule.Exactly;

            spalteID = 1;
            var row11 = table.AddRow();

            // Unlike the first blocks, this block and all later ones show only the group number,
            // never the dowel list.
            if (Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe) > 1)
            {
                var cell2__p = row11.Cells[spalteID].AddParagraph();
                row11.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell2__p.AddText(PrintLanguage["Gruppe"].ToString());
            }

            var cell5__p = row11.Cells[spalteID].AddParagraph();
            row11.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cell5__p.AddText("V");
            cell5__p.AddFormattedText("0", "hoch");
            cell5__p.AddFormattedText("Rk,c" + unten, "tief");
            cell5__p.AddText(" [" + PrintLanguage["kN"] + "]");

            cell5__p = row11.Cells[spalteID].AddParagraph();
            row11.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cell5__p.AddFormattedText("y", "symbol");
            cell5__p.AddFormattedText("Ac,V" + unten, "tief");

            cell5__p = row11.Cells[spalteID].AddParagraph();
            row11.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cell5__p.AddFormattedText("y", "symbol");
            cell5__p.AddFormattedText("s,V" + unten, "tief");


            cell5__p = row11.Cells[spalteID].AddParagraph();
            row11.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cell5__p.AddFormattedText("y", "symbol");
            cell5__p.AddFormattedText("h,V" + unten, "tief");

            cell5__p = row11.Cells[spalteID].AddParagraph();
            row11.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cell5__p.AddFormattedText("y", "symbol");
            cell5__p.AddFormattedText("ec,V" + unten, "tief");


            cell5__p = row11.Cells[spalteID].AddParagraph();
            row11.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cell5__p.AddFormattedText("y", "symbol");
            cell5__p.AddFormattedText("a", "symboltief");
            cell5__p.AddFormattedText(",V" + unten, "tief");

            cell5__p = row11.Cells[spalteID].AddParagraph();
            row11.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cell5__p.AddFormattedText("y", "symbol");
            cell5__p.AddFormattedText("re,V" + unten, "tief");

            // With every option present, the factor header fills columns 1 to 13 (group, 7
            // always-present values, αh, two Id 1 factors, two δ columns), which is exactly the
            // table width. Adding another column here would need a wider table.
            if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung)
            {
                cell5__p = row11.Cells[spalteID].AddParagraph();
                row11.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell5__p.AddFormattedText("a", "symbol");
                cell5__p.AddFormattedText("h", "tief");
            }
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                cell5__p = row11.Cells[spalteID].AddParagraph();
                row11.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell5__p.AddFormattedText("a", "symbol");
                cell5__p.AddFormattedText("gap", "tief");

                cell5__p = row11.Cells[spalteID].AddParagraph();
                row11.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell5__p.AddFormattedText("a", "symbol");
                cell5__p.AddFormattedText("eq,V,c", "tief");

                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    cell5__p = row11.Cells[spalteID].AddParagraph();
                    row11.Cells[spalteID].Borders.Bottom.Visible = true;
                    spalteID = spalteID + 1;
                    cell5__p.AddFormattedText("d", "symbol");
                    cell5__p.AddFormattedText("V,req", "tief");

                    cell5__p = row11.Cells[spalteID].AddParagraph();
                    row11.Cells[spalteID].Borders.Bottom.Visible = true;
                    spalteID = spalteID + 1;
                    cell5__p.AddFormattedText("d", "symbol");
                    cell5__p.AddFormattedText("V,eq(DLS)", "tief");
                }
            }

            // Data rows for the factor block. Each optional cell uses the same condition as its
            // header. αh, αgap, αeq,V,c and the δ values come from shared results, so they repeat
            // unchanged in every row.
            for (int i = 0; i < Enumerable.Count(betonkantenbruch); i++)
            {

                spalteID = 1;
                var row12 = table.AddRow();

                if (Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe) > 1)
                {
                    var cell1__p = row12.Cells[spalteID].AddParagraph();
                    spalteID = spalteID + 1;
                    cell1__p.AddText("" + (i + 1));
                }

                var cell6__p = row12.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cell6__p.AddText("" + betonkantenbruch[i].F0Rk.ToString("0.00"));

                cell6__p = row12.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cell6__p.AddText("" + betonkantenbruch[i].Psi_A.ToString("0.00"));

                cell6__p = row12.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cell6__p.AddText("" + betonkantenbruch[i].Psi_s.ToString("0.00"));


                cell6__p = row12.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cell6__p.AddText("" + betonkantenbruch[i].Psi_h.ToString("0.00"));

                cell6__p = row12.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cell6__p.AddText("" + betonkantenbruch[i].Psi_ec.ToString("0.00"));


                cell6__p = row12.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cell6__p.AddText("" + betonkantenbruch[i].Psi_alpha.ToString("0.00"));

                cell6__p = row12.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cell6__p.AddText("" + betonkantenbruch[i].Psi_reV.ToString("0.00"));

                if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung)
                {
                    cell6__p = row12.Cells[spalteID].AddParagraph();
                    spalteID = spalteID + 1;
                    cell6__p.AddText("" + printingEinwirkung.Ergebnis.AlphaH.ToString("0.00"));
                }
                if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                {
                    cell6__p = row12.Cells[spalteID].AddParagraph();
                    spalteID = spalteID + 1;
                    // AlphaGap is printed with one decimal, unlike the two decimals of the other
                    // factors.
                    cell6__p.AddText("" + printingEinwirkung.Ergebnis.AlphaGap.ToString("0.0"));

                    cell6__p = row12.Cells[spalteID].AddParagraph();
                    spalteID = spalteID + 1;
                    cell6__p.AddText("" + printingEinwirkung.Ergebnis.AlphaEqVc.ToString("0.00"));

                    if (ivm.SelectedSeismLeistungskat.Id == 2)
                    {
                        cell6__p = row12.Cells[spalteID].AddParagraph();
                        spalteID = spalteID + 1;
                        cell6__p.AddText("" + printingEinwirkung.Ergebnis.DeltaV.ToString("0.00"));

                        cell6__p = row12.Cells[spalteID].AddParagraph();
                        spalteID = spalteID + 1;
                        cell6__p.AddText("" + sharedMainWindow.mainViewModel.SelectedAnchor.Av_deltaVeq.ToString("0.00"));
                    }
                }
            }


            // Geometry block: c1, the optional c'1, both areas, the optional c2, the angle, the
            // eccentricity, and the a and b exponents.
            var row13 = table.AddRow();
            row13.Height = "2mm";
            row13.HeightRule = RowHeightRule.Exactly;

            spalteID = 1;
            var row14 = table.AddRow();

            if (Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe) > 1)
            {
                var cell3__p = row14.Cells[spalteID].AddParagraph();
                row14.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell3__p.AddText(PrintLanguage["Gruppe"].ToString());
            }

            var cell3__ = row14.Cells[spalteID].AddParagraph();
            row14.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cell3__.AddText("c");
            cell3__.AddFormattedText("1" + unten, "tief");
            cell3__.AddLineBreak();
            cell3__.AddText("[" + PrintLanguage["mm"] + "]");


            // The c'1 column depends on bool_korRand, computed over all entries, so each row
            // either has it or lacks it.
            if (bool_korRand)
            {
                cell3__ = row14.Cells[spalteID].AddParagraph();
                row14.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell3__.AddText("c'");
                cell3__.AddFormattedText("1" + unten, "tief");
                cell3__.AddLineBreak();
                cell3__.AddText("[" + PrintLanguage["mm"] + "]");
            }


            cell3__ = row14.Cells[spalteID].AddParagraph();
            row14.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cell3__.AddText("A");
            cell3__.AddFormattedText("c,V" + unten, "tief");
            cell3__.AddLineBreak();
            cell3__.AddText("[" + PrintLanguage["mm2"] + "]");

            cell3__ = row14.Cells[spalteID].AddParagraph();
            row14.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cell3__.AddText("A");
            cell3__.AddFormattedText("0", "hoch");
            cell3__.AddFormattedText("c,V" + unten, "tief");
            cell3__.AddLineBreak();
            cell3__.AddText("[" + PrintLanguage["mm2"] + "]");

            if (bool_psi_s)
            {
                cell3__ = row14.Cells[spalteID].AddParagraph();
                row14.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell3__.AddText("c");
                cell3__.AddFormattedText("2" + unten, "tief");
                cell3__.AddLineBreak();
                cell3__.AddText("[" + PrintLanguage["mm"] + "]");
            }

            cell3__ = row14.Cells[spalteID].AddParagraph();
            row14.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cell3__.AddFormattedText("a", "symbol");
            cell3__.AddFormattedText("V" + unten, "tief");
            cell3__.AddLineBreak();
            cell3__.AddText("[°]");

            cell3__ = row14.Cells[spalteID].AddParagraph();
            row14.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cell3__.AddText("e");
            cell3__.AddFormattedText("V" + unten, "tief");
            cell3__.AddLineBreak();
            cell3__.AddText("[" + PrintLanguage["mm"] + "]");

            cell3__ = row14.Cells[spalteID].AddParagraph();
            row14.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cell3__.AddFormattedText("a", "symbol");
            cell3__.AddFormattedText(unten2, "tief");
            cell3__.AddLineBreak();

            cell3__ = row14.Cells[spalteID].AddParagraph();
            row14.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cell3__.AddFormattedText("b", "symbol");
            cell3__.AddFormattedText(unten2, "tief");
            cell3__.AddLineBreak();

            // Geometry data rows. The c'1 and c2 cells are added under the same flags as their
            // headers, so later values stay aligned.
            for (int i = 0; i < Enumerable.Count(betonkantenbruch); i++)
            {

                spalteID = 1;
                var row15 = table.AddRow();

                if (Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe) > 1)
                {
                    var cell1__p = row15.Cells[spalteID].AddParagraph();
                    spalteID = spalteID + 1;
                    cell1__p.AddText("" + (i + 1));
                }

                var cellx__p = row15.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cellx__p.AddText("" + betonkantenbruch[i].RandC1.ToString("0.0"));

                if (bool_korRand)
                {
                    cellx__p = row15.Cells[spalteID].AddParagraph();
                    spalteID = spalteID + 1;
                    cellx__p.AddText("" + betonkantenbruch[i].RandC1calc.ToString("0.0"));
                }

                cellx__p = row15.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                // "0.#" prints at most one decimal and drops a trailing zero. Example: 1250.0
                // prints "1250", 1250.46 prints "1250.5".
                cellx__p.AddText("" + betonkantenbruch[i].AV.ToString("0.#"));

                cellx__p = row15.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cellx__p.AddText("" + betonkantenbruch[i].A0V.ToString("0.#"));

                if (bool_psi_s)
                {
                    cellx__p = row15.Cells[spalteID].AddParagraph();
                    spalteID = spalteID + 1;
                    cellx__p.AddText("" + betonkantenbruch[i].RandC2.ToString("0.0"));
                }

                cellx__p = row15.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                // AlphaV is stored in radians and converted to degrees for printing. Example: π/2
                // gives 90.00.
                cellx__p.AddText("" + (betonkantenbruch[i].AlphaV * 180 / Math.PI).ToString("0.00"));

                cellx__p = row15.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cellx__p.AddText("" + betonkantenbruch[i].EV.ToString("0.0"));

                cellx__p = row15.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cellx__p.AddText("" + betonkantenbruch[i].Alpha.ToString("0.000"));


                cellx__p = row15.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cellx__p.AddText("" + betonkantenbruch[i].Beta.ToString("0.000"));
            }

            // Parameter block: spacer, header row17, and one data row18 shared by all entries,
            // since k9, dnom, lf and fck come from the shared result and anchor, not from single
            // entries.
            var row16 = table.AddRow();
            row16.Height = "2mm";
            row16.HeightRule = RowHeightRule.Exactly;

            spalteID = 1;
            var row17 = table.AddRow();


            if (Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe) > 1)
            {
                var cellc__p = row17.Cells[spalteID].AddParagraph();
                row17.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cellc__p.AddText(PrintLanguage["Gruppe"].ToString());
            }


            var cellc = row17.Cells[spalteID].AddParagraph();
            row17.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cellc.AddText("k");
            cellc.AddFormattedText("9", "tief");

            cellc = row17.Cells[spalteID].AddParagraph();
            row17.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cellc.AddText("d");
            cellc.AddFormattedText("nom", "tief");
            cellc.AddLineBreak();
            cellc.AddText("[" + PrintLanguage["mm"] + "]");

            cellc = row17.Cells[spalteID].AddParagraph();
            row17.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cellc.AddText("l");
            cellc.AddFormattedText("f", "tief");
            cellc.AddLineBreak();
            cellc.AddText("[" + PrintLanguage["mm"] + "]");

            cellc = row17.Cells[spalteID].AddParagraph();
            row17.Cells[spalteID].Borders.Bottom.Visible = true;
            spalteID = spalteID + 1;
            cellc.AddText("f");
            cellc.AddFormattedText("ck" + unten, "tief");
            cellc.AddLineBreak();
            cellc.AddText("[" + PrintLanguage["Nmm2"] + "]");

            // hef, d, a3 and e1 columns appear only under the Aplus-and-BoolCalcBiegung condition,
            // matching the αh definition printed earlier.
            if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung)
            {
                cellc = row17.Cells[spalteID].AddParagraph();
                row17.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cellc.AddText("h");
                cellc.AddFormattedText("ef", "tief");
                cellc.AddLineBreak();
                cellc.AddText(" [" + PrintLanguage["mm"] + "]");

                cellc = row17.Cells[spalteID].AddParagraph();
                row17.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cellc.AddText("d");
                cellc.AddLineBreak();
                cellc.AddText(" [" + PrintLanguage["mm"] + "]");

                cellc = row17.Cells[spalteID].AddParagraph();
                row17.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cellc.AddText("a");
                cellc.AddFormattedText("3", "tief");
                cellc.AddLineBreak();
                cellc.AddText(" [" + PrintLanguage["mm"] + "]");

                cellc = row17.Cells[spalteID].AddParagraph();
                row17.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cellc.AddText("e");
                cellc.AddFormattedText("1", "tief");
                cellc.AddLineBreak();
                cellc.AddText(" [" + PrintLanguage["mm"] + "]");
            }

            spalteID = 1;
            var row18 = table.AddRow();

            // The group cell lists every group: "1 - N" for more than four entries, otherwise the
            // numbers joined by ", ". Example: three entries print "1, 2, 3".
            if (Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe) > 1)
            {
                var cellg__p = row18.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;

                if (Enumerable.Count(betonkantenbruch) > 4)
                {
                    cellg__p.AddText("1 - " + Enumerable.Count(betonkantenbruch));
                }
                else
                {
                    for (int i = 0; i < Enumerable.Count(betonkantenbruch); i++)
                    {
                        cellg__p.AddText("" + (i + 1));
                        if (i < Enumerable.Count(betonkantenbruch) - 1)
                        {
                            cellg__p.AddText(", ");
                        }
                    }
                }
            }

            var cellg = row18.Cells[spalteID].AddParagraph();
            spalteID = spalteID + 1;
            cellg.AddText("" + printingEinwirkung.Ergebnis.K9.ToString("0.0"));

            cellg = row18.Cells[spalteID].AddParagraph();
            spalteID = spalteID + 1;
            cellg.AddText("" + sharedMainWindow.mainViewModel.SelectedAnchor.Av_dnom.ToString("0.#"));

            cellg = row18.Cells[spalteID].AddParagraph();
            spalteID = spalteID + 1;
            cellg.AddText("" + sharedMainWindow.mainViewModel.SelectedAnchor.Av_lf.ToString("0.#"));

            cellg = row18.Cells[spalteID].AddParagraph();
            spalteID = spalteID + 1;
            cellg.AddText("" + printingEinwirkung.Ergebnis.Fck.ToString("0.#"));

            if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.Ergebnis.BoolCalcBiegung)
            {
                cellg = row18.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cellg.AddText("" + sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef.ToString("0.#"));

                cellg = row18.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cellg.AddText("" + sharedMainWindow.mainViewModel.SelectedAnchor.Av_dA_Bohrloch.ToString("0"));


                // The a3 value is computed for display as A3_wert times the drill-hole diameter
                // over 2. Example: 0.5 · 14 / 2 = 3.5.
                double dLochLaenge = sharedMainWindow.mainViewModel.A3_wert * sharedMainWindow.mainViewModel.SelectedAnchor.Av_dA_Bohrloch / 2;
                cellg = row18.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cellg.AddText("" + dLochLaenge.ToString("0.0"));


                // The e1 value is computed for display as AbstandEText plus half of DimtText.
                // Example: 100 + 20 / 2 = 110.0.
                double dEt = ivm.AbstandEText + ivm.DimtText / 2;
                cellg = row18.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cellg.AddText("" + dEt.ToString("0.0"));
            }

            // Torsion block, printed only when entry 0's K_T exceeds 1. It has its own header and
            // a single value row taken entirely from entry 0.
            if (betonkantenbruch[0].K_T > 1)
            {
                var row19 = table.AddRow();
                row19.Height = "2mm";
                row19.HeightRule = RowHeightRule.Exactly;

                spalteID = 1;
                var row20 = table.AddRow();

                if (Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe) > 1)
                {
                    var cell3__p = row20.Cells[spalteID].AddParagraph();
                    row20.Cells[spalteID].Borders.Bottom.Visible = true;
                    spalteID = spalteID + 1;
                    cell3__p.AddText(PrintLanguage["Gruppe"].ToString());
                }

                var cell3__2 = row20.Cells[spalteID].AddParagraph();
                row20.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell3__2.AddText("V");
                // The Dub1 and Dub2 values of entry 0 are inserted into the subscripts, so the
                // symbols name the dowels the values belong to.
                cell3__2.AddFormattedText("Rd,c" + betonkantenbruch[0].Dub1 + unten, "tief");
                cell3__2.AddLineBreak();
                cell3__2.AddText("[" + PrintLanguage["kN"] + "]");


                cell3__2 = row20.Cells[spalteID].AddParagraph();
                row20.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell3__2.AddText("V");
                cell3__2.AddFormattedText("Rd,cp," + betonkantenbruch[0].Dub2 + unten, "tief");
                cell3__2.AddLineBreak();
                cell3__2.AddText("[" + PrintLanguage["kN"] + "]");

                cell3__2 = row20.Cells[spalteID].AddParagraph();
                row20.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell3__2.AddText("s");
                cell3__2.AddFormattedText("crit,cp", "tief");
                cell3__2.AddLineBreak();
                cell3__2.AddText("[" + PrintLanguage["mm"] + "]");

                cell3__2 = row20.Cells[spalteID].AddParagraph();
                row20.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell3__2.AddText("V");
                cell3__2.AddFormattedText("Rd,c," + betonkantenbruch[0].Dub2 + unten, "tief");
                cell3__2.AddLineBreak();
                cell3__2.AddText("[" + PrintLanguage["kN"] + "]");

                cell3__2 = row20.Cells[spalteID].AddParagraph();
                row20.Cells[spalteID].Borders.Bottom.Visible = true;
                spalteID = spalteID + 1;
                cell3__2.AddText("s");
                cell3__2.AddFormattedText("crit,c", "tief");
                cell3__2.AddLineBreak();
                cell3__2.AddText("[" + PrintLanguage["mm"] + "]");

                spalteID = 1;
                var row21 = table.AddRow();

                if (Enumerable.Count(sharedMainWindow.mainViewModel.DuebelListe) > 1)
                {
                    var cell1__p = row21.Cells[spalteID].AddParagraph();
                    spalteID = spalteID + 1;
                    // Same group labelling as in the parameter block: a range for more than four
                    // entries, otherwise a comma list.
                    if (Enumerable.Count(betonkantenbruch) > 4)
                    {
                        cell1__p.AddText("1 - " + Enumerable.Count(betonkantenbruch));
                    }
                    else
                    {
                        for (int i = 0; i < Enumerable.Count(betonkantenbruch); i++)
                        {
                            cell1__p.AddText("" + (i + 1));
                            if (i < Enumerable.Count(betonkantenbruch) - 1)
                            {
                                cell1__p.AddText(", ");
                            }
                        }
                    }
                }

                // The two resistances and two spacings are read from entry 0 only. Spacings are
                // printed without decimals and resistances with two.
                var cell6__p = row21.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cell6__p.AddText("" + betonkantenbruch[0].VRdc1.ToString("0.00"));

                cell6__p = row21.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cell6__p.AddText("" + betonkantenbruch[0].VRdcp2.ToString("0.00"));

                cell6__p = row21.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cell6__p.AddText("" + betonkantenbruch[0].Scritcp.ToString("0"));

                cell6__p = row21.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cell6__p.AddText("" + betonkantenbruch[0].VRdc2.ToString("0.00"));

                cell6__p = row21.Cells[spalteID].AddParagraph();
                spalteID = spalteID + 1;
                cell6__p.AddText("" + betonkantenbruch[0].Scritc.ToString("0"));
            }

            // KeepWith on the first row equals the number of rows after it, so the whole table,
            // including every optional block, is kept together with its first row.
            row1.KeepWith = (table.Rows).Count - 1;
        }
    }
}
