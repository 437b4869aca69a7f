/*
 * Builds two result tables for a MigraDoc report: one for the tension checks (steel failure,
 * concrete cone, pull-out, splitting) and one for the shear checks (steel failure without and with
 * lever arm, pry-out, concrete edge). Both static methods append a table to the last section of
 * the given document and fill it from the class's static printingEinwirkung.Ergebnis, with labels
 * from PrintLanguage and border visibility from tableVisible. Each row holds the failure mode, the
 * proof inequality built from subscript and superscript styles, the action, the resistance and a
 * utilization colored red or green. Some rows show a merged "not needed" cell when their status is
 * not positive.
 */
using System.Windows;
using System.Windows.Controls;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using SharedLib.Backend;
using Einwirkungen = SharedLib.Backend.Einwirkungen;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Appends the tension overview table: a header row, then one row each for steel failure,
        /// concrete cone failure, pull-out and splitting. Columns 2 to 4 hold the inequality, 5 the
        /// action, 6 the factor, 7 the resistance and 8 the utilization; the last 5mm column stays
        /// empty. The utilization color is decided after rounding to three decimals, so values just
        /// above 100 % can still print green.
        /// </summary>
        public static void print222_OverviewTension_Dyna(Document document)
        {
            // Usable text width in points: page width minus both side margins of the section that
            // receives the table.
            double pageWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            // Stays empty in this method, so every subscript built with it ends without a suffix;
            // the shear method fills the same kind of label from the selected action.
            string boundaryConditionLabel = "";

            // The table goes at the end of document.LastSection, so the document needs at least
            // one section before this call, and the table's position depends on what the caller
            // has already added.
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            // The first column is first given 120mm only so that the value can be read back in
            // points. The nine fixed columns after it also add up to 120mm, so the first column
            // takes exactly the width that is left. Example: with 160mm of usable width the first
            // column becomes 40mm.
            Column col = table.AddColumn();
            col.Width = "120mm";
            var col0Width = pageWidth - col.Width.Point;
            col.Width = col0Width;
            col.Format.Alignment = ParagraphAlignment.Left;

            // A 1mm spacer column between the failure-mode text and the inequality; the header
            // merge below starts here.
            col = table.AddColumn();
            col.Width = "1mm";
            col.Format.Alignment = ParagraphAlignment.Center;

            col = table.AddColumn();
            col.Width = "14mm";
            col.Format.Alignment = ParagraphAlignment.Left;

            col = table.AddColumn();
            col.Width = "10mm";
            col.Format.Alignment = ParagraphAlignment.Center;

            col = table.AddColumn();
            col.Width = "20mm";
            col.Format.Alignment = ParagraphAlignment.Right;

            col = table.AddColumn();
            col.Width = "20mm";
            col.Format.Alignment = ParagraphAlignment.Right;

            col = table.AddColumn();
            col.Width = "15mm";
            col.Format.Alignment = ParagraphAlignment.Right;

            col = table.AddColumn();
            col.Width = "15mm";
            col.Format.Alignment = ParagraphAlignment.Center;

            col = table.AddColumn();
            col.Width = "20mm";
            col.Format.Alignment = ParagraphAlignment.Right;

            col = table.AddColumn();
            col.Width = "5mm";
            col.Format.Alignment = ParagraphAlignment.Right;

            // Header row; its cells line up with the data columns of the rows below.
            Row row = table.AddRow();

            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Versagensart"].ToString());
            // Cell 1 is merged with the next three cells (1 to 4), so the "required proofs" header
            // spans the spacer and the three inequality columns.
            row[1].MergeRight = 3;
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Erforderliche_Nachweise"].ToString());
            // Unit header for the action column; the value rows print their numbers here with two
            // decimals.
            paragraph = row.Cells[5].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Ed" + boundaryConditionLabel, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            // Header for the factor column; only the steel and pull-out rows put a value under it.
            paragraph = row.Cells[6].AddParagraph();
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("FN", "tief");

            paragraph = row.Cells[7].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd", "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[8].AddParagraph();
            paragraph.AddText(PrintLanguage["Auslastung"].ToString());

            // Steel failure row; it is always filled, with no status check deciding whether it
            // applies.
            row = table.AddRow();

            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString());

            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("h", "hoch");
            paragraph.AddFormattedText("Ed,s", "tief");

            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("  ≤  ");

            paragraph = row.Cells[4].AddParagraph();
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("FN", "tief");
            paragraph.AddText("  ·  ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,s,E,n" + boundaryConditionLabel, "tief");

            paragraph = row.Cells[5].AddParagraph();
            // MaxZuglast is the action printed here; the pull-out row prints the same value again.
            paragraph.AddText(printingEinwirkung.Ergebnis.MaxZuglast.ToString("0.00"));

            paragraph = row.Cells[6].AddParagraph();
            paragraph.AddText(printingEinwirkung.Ergebnis.PsiFN.ToString("0.00"));

            paragraph = row.Cells[7].AddParagraph();
            // The resistance comes from the NRdsEn collection at the position MassgZugNr, so that
            // index must be valid for it.
            paragraph.AddText(printingEinwirkung.Ergebnis.NRdsEn[printingEinwirkung.Ergebnis.MassgZugNr].ToString("0.00"));

            paragraph = row.Cells[8].AddParagraph();
            // Red only if the ratio, rounded away from zero to three decimals, is above 1.
            // Example: 1.0004 rounds to 1.000 and prints green as "100.0 %", while 1.0005 rounds
            // to 1.001 and prints red.
            if (System.Math.Round(printingEinwirkung.Ergebnis.StatusNds,3, System.MidpointRounding.AwayFromZero) > 1)
            {
                // The "0.0 %" format multiplies by 100 and uses the current culture's decimal
                // separator, so 0.853 prints as "85.3 %".
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusNds.ToString("0.0 %"), "red");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusNds.ToString("0.0 %"), "green");
            }

            // Concrete cone row; cell 6 gets no value because this inequality has no factor in
            // front of the resistance.
            row = table.AddRow();

            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Kegelfoermiger_Betonausbruch"].ToString());

            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("g", "hoch");
            paragraph.AddFormattedText("Ed,c" + boundaryConditionLabel, "tief");

            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("  ≤  ");

            paragraph = row.Cells[4].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,c,E,n" + boundaryConditionLabel, "tief");

            paragraph = row.Cells[5].AddParagraph();
            // Action and resistance both come from the governing total concrete-breakout result,
            // not from the per-anchor tension values.
            paragraph.AddText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.FgEd.ToString("0.00"));

            paragraph = row.Cells[7].AddParagraph();
            paragraph.AddText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.DFRdcEn.ToString("0.00"));

            paragraph = row.Cells[8].AddParagraph();
            if (System.Math.Round(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.StatusFd, 3, System.MidpointRounding.AwayFromZero) > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.StatusFd.ToString("0.0 %"), "red");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgBetonausbruchGesamt.StatusFd.ToString("0.0 %"), "green");
            }



            row = table.AddRow();

            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Herausziehen_des_Befestigungselementes"].ToString());

            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("h", "hoch");
            paragraph.AddFormattedText("Ed,p" + boundaryConditionLabel, "tief");

            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("  ≤  ");

            paragraph = row.Cells[4].AddParagraph();
            paragraph.AddFormattedText("y", "symbol");
            paragraph.AddFormattedText("FN", "tief");
            paragraph.AddText("  ·  ");
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,p,E,n" + boundaryConditionLabel, "tief");

            // Pull-out values are printed only when its status is positive; a status of zero or
            // less leads to the "not needed" text instead.
            if (printingEinwirkung.Ergebnis.StatusNdp > 0)
            {
                paragraph = row.Cells[5].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.MaxZuglast.ToString("0.00"));

                paragraph = row.Cells[6].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.PsiFN.ToString("0.00"));

                paragraph = row.Cells[7].AddParagraph();
                // The check on the selected anchor type's id decides the resistance source: for
                // that id it is NRdpEn at the MassgZugNr position, for all other types the single
                // NRdp value.
                if(ivm.SelectedAnchorType.AnkerID == 93000)
                    paragraph.AddText(printingEinwirkung.Ergebnis.NRdpEn[printingEinwirkung.Ergebnis.MassgZugNr].ToString("0.00"));
                else
                    paragraph.AddText(printingEinwirkung.Ergebnis.NRdp.ToString("0.00"));

                paragraph = row.Cells[8].AddParagraph();
                if (System.Math.Round(printingEinwirkung.Ergebnis.StatusNdp, 3, System.MidpointRounding.AwayFromZero) > 1)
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
                // Cells 5 to 8 are merged, so the "not needed" text spans the action, factor,
                // resistance and utilization columns.
                row.Cells[5].MergeRight = 3;
                paragraph = row.Cells[5].AddParagraph();
                paragraph.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                // Ten spaces are added after the text.
                paragraph.AddSpace(10);
            }

            row = table.AddRow();

            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Betonspalten_lang"].ToString());

            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("g", "hoch");
            paragraph.AddFormattedText("Ed,sp" + boundaryConditionLabel, "tief");

            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("   ≤  ");

            paragraph = row.Cells[4].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddText("N");
            paragraph.AddFormattedText("Rd,sp,E,n" + boundaryConditionLabel, "tief");

            // The null check comes first and short-circuits, so StatusFd is read only when a
            // governing splitting result exists; a missing result and a status of zero or less
            // both print "not needed".
            if (printingEinwirkung.Ergebnis.MassgSpaltenGesamt != null && printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd > 0)
            {
                paragraph = row.Cells[5].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.FgEd.ToString("0.00"));

                paragraph = row.Cells[7].AddParagraph();
                // The resistance depends on the view model's selected action: when its id is 3 the
                // DFRdcEn value is printed, otherwise FRd.
                if(ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                    paragraph.AddText(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.DFRdcEn.ToString("0.00"));
                else
                    paragraph.AddText(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.FRd.ToString("0.00"));

                paragraph = row.Cells[8].AddParagraph();
                if (System.Math.Round(printingEinwirkung.Ergebnis.MassgSpaltenGesamt.StatusFd, 3, System.MidpointRounding.AwayFromZero) > 1)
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
                row.Cells[5].MergeRight = 3;
                paragraph = row.Cells[5].AddParagraph();
                paragraph.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                paragraph.AddSpace(10);
            }
        }

        /// <summary>
        /// Appends the shear overview table: a header row, then rows for steel failure without
        /// lever arm, steel failure with lever arm, pry-out and the governing concrete edge. It has
        /// no factor column, so the inequality sits in cells 1 to 3, the action in 4, the
        /// resistance in 5 and the utilization in 6. The red and green rule is the same as for the
        /// tension table.
        /// </summary>
        public static void print231_OverviewShear(Document document)
        {
            double pageWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            string boundaryConditionLabel = "";
            // Selects the subscript suffix from the printed action: id 1 adds ",eq", id 2 adds
            // ",fi", and any other id leaves it empty. The suffix is added to every action and
            // resistance symbol in this table.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                boundaryConditionLabel = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                boundaryConditionLabel = ",fi";
            }


            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            // The same width approach as the tension table: the seven fixed columns after this one
            // add up to 120mm, so the first column fills the rest of the usable width.
            Column col = table.AddColumn();
            col.Width = "120mm";
            var col0Width = pageWidth - col.Width.Point;
            col.Width = col0Width;
            col.Format.Alignment = ParagraphAlignment.Left;

            col = table.AddColumn();
            col.Width = "15mm";
            col.Format.Alignment = ParagraphAlignment.Right;

            col = table.AddColumn();
            col.Width = "10mm";
            col.Format.Alignment = ParagraphAlignment.Center;

            col = table.AddColumn();
            col.Width = "15mm";
            col.Format.Alignment = ParagraphAlignment.Left;

            col = table.AddColumn();
            col.Width = "25mm";
            col.Format.Alignment = ParagraphAlignment.Right;

            col = table.AddColumn();
            col.Width = "25mm";
            col.Format.Alignment = ParagraphAlignment.Right;

            col = table.AddColumn();
            col.Width = "25mm";
            col.Format.Alignment = ParagraphAlignment.Right;

            col = table.AddColumn();
            col.Width = "5mm";
            col.Format.Alignment = ParagraphAlignment.Right;

            Row row = table.AddRow();

            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Versagensart"].ToString());
            // Cells 1 to 3 are merged, the three inequality columns, because this table has no
            // spacer column.
            row[1].MergeRight = 2;
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Erforderliche_Nachweise"].ToString());
            paragraph = row.Cells[4].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("Ed" + boundaryConditionLabel, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[5].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd" + boundaryConditionLabel, "tief");
            paragraph.AddText(" ");
            paragraph.AddText("[" + PrintLanguage["kN"] + "]");

            paragraph = row.Cells[6].AddParagraph();
            paragraph.AddText(PrintLanguage["Auslastung"].ToString());

            // Steel failure without lever arm is always filled with MaxQuerlast, VRds and
            // StatusVds.
            row = table.AddRow();

            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Stahlversagen_ohne_Hebelarm"].ToString());

            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("h", "hoch");
            paragraph.AddFormattedText("Ed" + boundaryConditionLabel, "tief");

            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText("  ≤  ");

            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s" + boundaryConditionLabel, "tief");

            paragraph = row.Cells[4].AddParagraph();
            paragraph.AddText(printingEinwirkung.Ergebnis.MaxQuerlast.ToString("0.00"));

            paragraph = row.Cells[5].AddParagraph();
            paragraph.AddText(printingEinwirkung.Ergebnis.VRds.ToString("0.00"));

            paragraph = row.Cells[6].AddParagraph();
            if (System.Math.Round(printingEinwirkung.Ergebnis.StatusVds, 3, System.MidpointRounding.AwayFromZero) > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVds.ToString("0.0 %"), "red");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVds.ToString("0.0 %"), "green");
            }

            row = table.AddRow();

            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Stahlversagen_mit_Hebelarm"].ToString());

            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("h", "hoch");
            paragraph.AddFormattedText("Ed" + boundaryConditionLabel, "tief");

            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText("  ≤  ");

            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,s,M" + boundaryConditionLabel, "tief");

            // The lever-arm row prints VresM and VRdsM only for a positive status; otherwise it
            // shows the merged "not needed" text.
            if (printingEinwirkung.Ergebnis.StatusVdsM > 0)
            {
                paragraph = row.Cells[4].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.VresM.ToString("0.00"));

                paragraph = row.Cells[5].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.VRdsM.ToString("0.00"));

                paragraph = row.Cells[6].AddParagraph();
                if (System.Math.Round(printingEinwirkung.Ergebnis.StatusVdsM, 3, System.MidpointRounding.AwayFromZero) > 1)
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVdsM.ToString("0.0 %"), "red");
                }
                else
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusVdsM.ToString("0.0 %"), "green");
                }
            }
            else
            {
                // Cells 4 to 6 are merged, so the text covers the action, resistance and
                // utilization columns.
                row.Cells[4].MergeRight = 2;
                paragraph = row.Cells[4].AddParagraph();
                paragraph.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                paragraph.AddSpace(10);
            }

            row = table.AddRow();

            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Betonausbruch_auf_der_lastabgewandten_Seite"].ToString());

            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("g", "hoch");
            paragraph.AddFormattedText("Ed" + boundaryConditionLabel, "tief");

            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText("  ≤  ");

            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,cp" + boundaryConditionLabel, "tief");

            // A failure type of 0 takes the pry-out values from the concrete-breakout result
            // (FgEd). Any other value takes them from the pull-out result (FEd). The inequality
            // text above stays the same in both cases.
            if (printingEinwirkung.Ergebnis.Versagenstyp == 0)
            {
                paragraph = row.Cells[4].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.FgEd.ToString("0.00"));

                paragraph = row.Cells[5].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.FRd.ToString("0.00"));

                paragraph = row.Cells[6].AddParagraph();
                if (System.Math.Round(printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.StatusFd, 3, System.MidpointRounding.AwayFromZero) > 1)
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.StatusFd.ToString("0.0 %"), "red");
                }
                else
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgPryoutBetonausbruchGesamt.StatusFd.ToString("0.0 %"), "green");
                }
            }
            else
            {
                paragraph = row.Cells[4].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.MassgPryoutHerausziehenGesamt.FEd.ToString("0.00"));

                paragraph = row.Cells[5].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.MassgPryoutHerausziehenGesamt.FRd.ToString("0.00"));

                paragraph = row.Cells[6].AddParagraph();
                if (System.Math.Round(printingEinwirkung.Ergebnis.MassgPryoutHerausziehenGesamt.StatusFd, 3, System.MidpointRounding.AwayFromZero) > 1)
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgPryoutHerausziehenGesamt.StatusFd.ToString("0.0 %"), "red");
                }
                else
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgPryoutHerausziehenGesamt.StatusFd.ToString("0.0 %"), "green");
                }
            }

            row = table.AddRow();

            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Betonkantenbruch_unguenstigster_Rand"].ToString());

            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("g", "hoch");
            paragraph.AddFormattedText("Ed" + boundaryConditionLabel, "tief");

            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText("   ≤  ");

            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText("V");
            paragraph.AddFormattedText("Rd,c" + boundaryConditionLabel, "tief");

            // The edge-failure values are printed only when the governing edge result has a
            // positive status; otherwise the row shows the merged "not needed" text.
            if (printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd > 0)
            {
                paragraph = row.Cells[4].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.FgEd.ToString("0.00"));

                paragraph = row.Cells[5].AddParagraph();
                paragraph.AddText(printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.FRd.ToString("0.00"));

                paragraph = row.Cells[6].AddParagraph();
                if (System.Math.Round(printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd, 3, System.MidpointRounding.AwayFromZero) > 1)
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd.ToString("0.0 %"), "red");
                }
                else
                {
                    paragraph.AddFormattedText(printingEinwirkung.Ergebnis.MassgBetonkantenbruchGesamt.StatusFd.ToString("0.0 %"), "green");
                }
            }
            else
            {
                row.Cells[4].MergeRight = 2;
                paragraph = row.Cells[4].AddParagraph();
                paragraph.AddText(PrintLanguage["Nachweis_nicht_notwendig."].ToString());
                paragraph.AddSpace(10);
            }
        }
    }
}
