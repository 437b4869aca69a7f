/*
 * Renders three result tables into a MigraDoc document for the current load case: the deviation of
 * the maximum anchor tension force, the per-anchor deviation of anchor forces, and a note that
 * steel-failure interaction needs no verification. Each method appends a table to the document's
 * last section, so the order in which they are called is the order they appear in print. All three
 * read shared static state from the class: printingEinwirkung supplies the selected load case and
 * its results, PrintLanguage supplies localized labels, tableVisible switches the grid lines on or
 * off, and sharedMainWindow supplies the anchor list. Each table follows the same layout pattern:
 * a narrow left margin column, fixed 15 mm data columns, and a final column that takes up whatever
 * width is left on the page.
 */
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel;
using SharedLib.Models;
using System;
using System.Linq;
using SharedLib.Backend;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : System.Windows.Window
    {
        /// <summary>
        /// Builds the single-row summary table for Δmax, with a formula line, a header row of
        /// symbols and one row of values, where the status cell is coloured by whether it exceeds
        /// 1.
        /// </summary>
        public static void print82_Abweichung_maxKraft(Document document)
        {

            // Usable text width in points, which is the page width minus the left and right
            // margins of the last section.
            double PageWidth = document.LastSection.PageSetup.PageWidth.Point -
                                 document.LastSection.PageSetup.LeftMargin.Point -
                                 document.LastSection.PageSetup.RightMargin.Point;
            // Suffix appended to every subscript so the symbols match the load case. Id 1 gives
            // ",eq", Id 2 gives ",fi", and any other Id leaves the subscripts plain.
            string FormelAddition = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                FormelAddition = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                FormelAddition = ",fi";
            }

            // The table is appended to the last section, so it prints directly after whatever was
            // added before this call.
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            Column column = table.AddColumn();
            // The width is set to 181 mm only to read that value in points. 181 mm is the fixed
            // total of this layout: 1 mm plus 12 × 15 mm. The column is then narrowed to its real
            // 1 mm.
            column.Width = Unit.FromMillimeter(181);
            // Width that is left over for the last column. For example, with 186 mm of usable
            // width this is 5 mm, or about 14.2 pt.
            double extraWidth = PageWidth - column.Width.Point;
            column.Width = Unit.FromMillimeter(1);
            column.Format.Alignment = ParagraphAlignment.Left;
            // After this loop the table has 13 columns, and the extra column below makes 14. That
            // is why MergeRight = 13 spans the full width.
            for (int i = 0; i < 12; i++)
            {
                column = table.AddColumn();
                column.Width = Unit.FromMillimeter(15);
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // The trailing filler column makes the columns add up to exactly the usable page
            // width.
            column = table.AddColumn(Unit.FromPoint(extraWidth));
            //---erste Row (Abstand)-----------------------------------------------------------------------------------------------
            Row spaceRow = table.AddRow();
            spaceRow.Height = Unit.FromMillimeter(2);
            spaceRow.HeightRule = RowHeightRule.Exactly;
            //-------------------titleRow-------
            Row titleRow = table.AddRow();
            titleRow.Cells[0].MergeRight = 13; //Die Zelle wird über die Spanne von 14 Spalten gemergt
            titleRow.Height = Unit.FromMillimeter(8);
            titleRow.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = titleRow.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Abweichung_der_maxAnkerzugkraft"].ToString());
            paragraph.Format.Font.Bold = true;
            //Die AW Tableheader
            //----Formel Zeile---------------------------

            Row nameAndUnitRow = table.AddRow();
            nameAndUnitRow.Cells[0].MergeRight = 13;
            paragraph = nameAndUnitRow.Cells[0].AddParagraph();
            // The formula is assembled from styled runs. "symbol" renders the Greek-letter glyphs,
            // and "tief" renders the subscripts, each using the named document style.
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddFormattedText("max" + FormelAddition, "tief");
            paragraph.AddText(" = | ( N");
            paragraph.AddFormattedText("max,flex" + FormelAddition, "tief");
            paragraph.AddText(" - N");
            paragraph.AddFormattedText("max,rig" + FormelAddition, "tief");
            paragraph.AddText(" ) / N");
            paragraph.AddFormattedText("max,rig" + FormelAddition, "tief");
            paragraph.AddText(" | ≤ ");
            paragraph.AddFormattedText("a", "symbol");
            paragraph.AddFormattedText("lim", "tief");
            //-------------Datenbereich 1---------
            Row Abstand2Row = table.AddRow();
            Abstand2Row.Height = Unit.FromMillimeter(2);
            Abstand2Row.HeightRule = RowHeightRule.Exactly;
            // Starts at 1 because column 0 is the 1 mm margin column, so the five headings land in
            // the 15 mm columns 1 to 5.
            int currentRowIndex = 1;
            Row detailsFormelRow = table.AddRow();
            // Each heading cell gets its own bottom border, which draws an underline only under
            // the used columns rather than across the whole row.
            paragraph = detailsFormelRow.Cells[currentRowIndex].AddParagraph();
            detailsFormelRow.Cells[currentRowIndex].Borders.Bottom.Visible = true;
            currentRowIndex = currentRowIndex + 1;
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddFormattedText("max" + FormelAddition, "tief");
            paragraph = detailsFormelRow.Cells[currentRowIndex].AddParagraph();
            detailsFormelRow.Cells[currentRowIndex].Borders.Bottom.Visible = true;
            currentRowIndex = currentRowIndex + 1;
            paragraph.AddText("N");
            paragraph.AddFormattedText("max,flex" + FormelAddition, "tief");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = detailsFormelRow.Cells[currentRowIndex].AddParagraph();
            detailsFormelRow.Cells[currentRowIndex].Borders.Bottom.Visible = true;
            currentRowIndex = currentRowIndex + 1;
            paragraph.AddText("N");
            paragraph.AddFormattedText("max,rig" + FormelAddition, "tief");
            paragraph.AddText("[" + PrintLanguage["kN"].ToString() + "]");
            paragraph = detailsFormelRow.Cells[currentRowIndex].AddParagraph();
            detailsFormelRow.Cells[currentRowIndex].Borders.Bottom.Visible = true;
            currentRowIndex = currentRowIndex + 1;
            paragraph.AddFormattedText("a", "symbol");
            paragraph.AddFormattedText("lim" + FormelAddition, "tief");
            paragraph = detailsFormelRow.Cells[currentRowIndex].AddParagraph();
            detailsFormelRow.Cells[currentRowIndex].Borders.Bottom.Visible = true;
            currentRowIndex = currentRowIndex + 1;
            paragraph.AddFormattedText("b", "symbol");
            paragraph.AddFormattedText("D", "symboltief");
            paragraph.AddFormattedText("max" + FormelAddition, "tief");
            //-------------Datenbereich 2-----
            currentRowIndex = 1; //Damit wieder links angefangen wird mit den Datenpunkten
            // The values are written in the same order as the headings above: Δmax, Nmax,flex,
            // Nmax,rig, αlim and the status value. Each value therefore sits under its symbol.
            Row valuesRow = table.AddRow();
            paragraph = valuesRow.Cells[currentRowIndex].AddParagraph();
            currentRowIndex = currentRowIndex + 1;
            paragraph.AddText(printingEinwirkung.Ergebnis.DeltaMax.ToString("0.00"));
            paragraph = valuesRow.Cells[currentRowIndex].AddParagraph();
            currentRowIndex = currentRowIndex + 1;
            paragraph.AddText(printingEinwirkung.Ergebnis.NmaxFlex.ToString("0.00"));
            paragraph = valuesRow.Cells[currentRowIndex].AddParagraph();
            currentRowIndex = currentRowIndex + 1;
            paragraph.AddText(printingEinwirkung.Ergebnis.NmaxRigid.ToString("0.00"));
            paragraph = valuesRow.Cells[currentRowIndex].AddParagraph();
            currentRowIndex = currentRowIndex + 1;
            paragraph.AddText(printingEinwirkung.Ergebnis.AlphaLim.ToString("0.00"));
            paragraph = valuesRow.Cells[currentRowIndex].AddParagraph();
            currentRowIndex = currentRowIndex + 1;
            // The status is rounded to three decimals, away from zero, before it is compared, so
            // the colour agrees with the printed "0.000" text. For example, 1.0004 becomes 1.000
            // and prints black, while 1.0005 becomes 1.001 and prints red.
            if (Math.Round(printingEinwirkung.Ergebnis.StatusDeltaMax, 3, MidpointRounding.AwayFromZero) > 1)
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusDeltaMax.ToString("0.000"), "redB");
            }
            else
            {
                paragraph.AddFormattedText(printingEinwirkung.Ergebnis.StatusDeltaMax.ToString("0.000"), "blackB");
            }
            // The rows are spacer, title, formula, spacer, headings and values, so Count − 2 = 4.
            // The title row is then kept on the same page as all four rows that follow it.
            titleRow.KeepWith = table.Rows.Count - 2;

        }
        /// <summary>
        /// Builds the per-anchor table of design forces N_Ed,rig and N_Ed,flex and their deviation
        /// ΔN. The anchors are split into blocks that fit across the page, and the blocks are
        /// stacked inside a nested table.
        /// </summary>
        public static void print86_Abweichung_Duebelkraefte(Document document)
        {

            double PageWidth = document.LastSection.PageSetup.PageWidth.Point -
                                 document.LastSection.PageSetup.LeftMargin.Point -
                                 document.LastSection.PageSetup.RightMargin.Point;
            string FormelAddition = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                FormelAddition = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                FormelAddition = ",fi";
            }
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            Column column = table.AddColumn();
            column.Width = Unit.FromMillimeter(181);
            double extraWidth = PageWidth - column.Width.Point;

            // The column is temporarily set to 15 mm only to capture the width of one anchor
            // column in points. It is then narrowed to 1 mm.
            column.Width = Unit.FromMillimeter(15);

            double colAnkerWidth = column.Width.Point;
            column.Width = Unit.FromMillimeter(1);
            column.Format.Alignment = ParagraphAlignment.Left;
            for (int i = 0; i < 12; i++)
            {
                column = table.AddColumn();
                column.Width = Unit.FromMillimeter(15);
                column.Format.Alignment = ParagraphAlignment.Center; //Setzt die Ausrichtung der Zelleninhalte zentral
            }
            column = table.AddColumn(Unit.FromPoint(extraWidth));
            //---erste Row (Abstand)-----------------------------------------------------------------------------------------------
            Row spaceRow = table.AddRow();
            spaceRow.Height = Unit.FromMillimeter(2);
            spaceRow.HeightRule = RowHeightRule.Exactly;
            //-------------Headerrow 1
            Row titleRow = table.AddRow();
            titleRow.Cells[0].MergeRight = 13; //Die Zelle wird über die Spanne von 14 Spalten gemergt
            titleRow.Height = Unit.FromMillimeter(8);
            titleRow.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = titleRow.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Abweichung_der_Ankerzugkraefte"].ToString());
            paragraph.Format.Font.Bold = true;
            //Die AW Tableheader
            //-------------Headerrow 2
            Row nameAndUnitRow = table.AddRow();
            nameAndUnitRow.Cells[0].MergeRight = 13;
            paragraph = nameAndUnitRow.Cells[0].AddParagraph();
            paragraph.AddFormattedText("D", "symbol");
            paragraph.AddFormattedText("N" + FormelAddition, "tief");
            paragraph.AddText(" = | ( N");
            paragraph.AddFormattedText("Ed,flex" + FormelAddition, "tief");
            paragraph.AddText(" - N");
            paragraph.AddFormattedText("Ed,rig" + FormelAddition, "tief");
            paragraph.AddText(" ) / N");
            paragraph.AddFormattedText("Ed,rig" + FormelAddition, "tief");
            paragraph.AddText(" | ");

            //-------------Datenbereich 1
            Row Abstand2Row = table.AddRow();
            Abstand2Row.Height = Unit.FromMillimeter(2);
            Abstand2Row.HeightRule = RowHeightRule.Exactly;
            int currentRowIndex = 1;
            // The nested data table is only built when there are at least two anchors. With zero
            // or one anchor, only the title and the formula are printed.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 1)
            {
                Row DatenTableRow = table.AddRow();
                DatenTableRow.Cells[0].MergeRight = 13;
                // The nested table sits in one cell that spans all 14 outer columns, so its own
                // column widths do not depend on the outer grid.
                Table DatenTable = DatenTableRow.Cells[0].Elements.AddTable();

                // Anchors per block is the number of whole anchor columns that fit across the
                // page, minus one. The missing column leaves room for the label column. For
                // example, 186 mm of usable width divided by 15 mm gives 12.4, minus 1 gives 11.4,
                // which truncates to 11.
                int numberRow = (int)((PageWidth / colAnkerWidth) - 1);
                // Number of stacked blocks, rounded up. For example, 25 anchors with 11 per block
                // gives ceil(2.27) = 3 blocks.
                int numberOfAnkerSets = (int)System.Math.Ceiling((double)sharedMainWindow.mainViewModel.DuebelListe.Count / (numberRow));
                DatenTable.Borders.Visible = tableVisible;
                DatenTable.TopPadding = 2;
                DatenTable.BottomPadding = 2;
                DatenTable.Format.Font.Size = 8;
                // The nested columns are a 16 mm label column, a 14 mm column for the first
                // anchor, and 15 mm columns for the rest. That makes 1 + min(count, numberRow)
                // columns in total, which is enough cells for the widest block.
                column = DatenTable.AddColumn();
                column.Width = Unit.FromMillimeter(16);
                column.Format.Alignment = ParagraphAlignment.Center;
                column = DatenTable.AddColumn();
                column.Width = Unit.FromMillimeter(14);
                column.Format.Alignment = ParagraphAlignment.Center;
                for (int i = 2; i <= Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count, numberRow); i++)
                {
                    column = DatenTable.AddColumn();
                    column.Width = Unit.FromMillimeter(15);
                    column.Format.Alignment = ParagraphAlignment.Center;
                }
                // Number of anchors shown in the first block. It is recomputed at the end of each
                // pass for the next block.
                int ankerToBePrinted = Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count, numberRow);
                // Each pass adds five nested rows: a spacer, the anchor numbers, N_Ed,rig,
                // N_Ed,flex and ΔN.
                for (int iAnkerTable = 0; iAnkerTable < numberOfAnkerSets; iAnkerTable++)
                {
                    Abstand2Row = DatenTable.AddRow();
                    Abstand2Row.Height = Unit.FromMillimeter(2);
                    Abstand2Row.HeightRule = RowHeightRule.Exactly;
                    // In the nested table, column 0 holds the row label, so the anchor columns
                    // start at cell 1.
                    currentRowIndex = 0;
                    Row detailsFormelRow = DatenTable.AddRow();

                    paragraph = detailsFormelRow.Cells[currentRowIndex].AddParagraph();
                    detailsFormelRow.Cells[currentRowIndex].Borders.Bottom.Visible = true;
                    currentRowIndex = currentRowIndex + 1;
                    paragraph.AddText(PrintLanguage["Anker_Nr"].ToString());
                    for (int iAnkerRow = 1; iAnkerRow <= ankerToBePrinted; iAnkerRow++)
                    {
                        paragraph = detailsFormelRow.Cells[currentRowIndex].AddParagraph();
                        detailsFormelRow.Cells[currentRowIndex].Borders.Bottom.Visible = true;
                        currentRowIndex = currentRowIndex + 1;
                        // Maps block and position to a list index. In block 1 (the second block)
                        // with 11 per block, position 1 gives index 1 × 11 + 1 − 1 = 11, which is
                        // the twelfth anchor.
                        paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe[(iAnkerTable * (numberRow) + iAnkerRow) - 1].DuebelNummer.ToString());
                    }
                    
                    Row valuesRow = DatenTable.AddRow();
                    currentRowIndex = 0;
                    paragraph = valuesRow.Cells[currentRowIndex].AddParagraph();
                    currentRowIndex = currentRowIndex + 1;

                    paragraph.AddText("N");
                    paragraph.AddFormattedText("Ed,rig" + FormelAddition, "tief");
                    paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");

                    for (int iAnkerData = 1; iAnkerData <= ankerToBePrinted; iAnkerData++)
                    {
                        paragraph = valuesRow.Cells[currentRowIndex].AddParagraph();
                        currentRowIndex = currentRowIndex + 1;

                        // ElaRigNEdi, NEdi and DeltaNEdi are read with the same index as
                        // DuebelListe. Each column therefore shows one anchor's number and its
                        // three values.
                        paragraph.AddText(printingEinwirkung.Ergebnis.ElaRigNEdi[(iAnkerTable * (numberRow) + iAnkerData) - 1].ToString("0.00"));


                    }
                    valuesRow = DatenTable.AddRow();
                    currentRowIndex = 0;
                    paragraph = valuesRow.Cells[currentRowIndex].AddParagraph();
                    currentRowIndex = currentRowIndex + 1;
                    paragraph.AddText("N");
                    paragraph.AddFormattedText("Ed,flex" + FormelAddition, "tief");
                    paragraph.AddText(" [" + PrintLanguage["kN"].ToString() + "]");
                    for (int iAnkerData = 1; iAnkerData <= ankerToBePrinted; iAnkerData++)
                    {
                        paragraph = valuesRow.Cells[currentRowIndex].AddParagraph();
                        currentRowIndex = currentRowIndex + 1;

                        paragraph.AddText(printingEinwirkung.Ergebnis.NEdi[(iAnkerTable * (numberRow) + iAnkerData) - 1].ToString("0.00"));

                    }
                    valuesRow = DatenTable.AddRow();
                    currentRowIndex = 0;
                    paragraph = valuesRow.Cells[currentRowIndex].AddParagraph();
                    currentRowIndex = currentRowIndex + 1;
                    paragraph.AddFormattedText("D", "Symbol");
                    paragraph.AddFormattedText("N" + FormelAddition, "tief");
                    for (int iAnkerData = 1; iAnkerData <= ankerToBePrinted; iAnkerData++)
                    {
                        paragraph = valuesRow.Cells[currentRowIndex].AddParagraph();
                        currentRowIndex = currentRowIndex + 1;

                        paragraph.AddText(printingEinwirkung.Ergebnis.DeltaNEdi[(iAnkerTable * (numberRow) + iAnkerData) - 1].ToString("0.00"));
                    }

                    // Number of anchors left for the next block, capped at the block size. For
                    // example, with 25 anchors and 11 per block, this gives 11 after block 0 and 3
                    // after block 1. The negative value computed after the last block is never
                    // used, because the loop ends.
                    ankerToBePrinted = Math.Min(sharedMainWindow.mainViewModel.DuebelListe.Count - (iAnkerTable * (numberRow) + numberRow), numberRow);
                }
            }
            // The outer rows are spacer, title, formula, spacer and, if present, the data row.
            // KeepWith is therefore 3 with data or 2 without, which keeps the title together with
            // everything after it.
            titleRow.KeepWith = table.Rows.Count - 2;
        }
        /// <summary>
        /// Prints a heading and a short note stating that no steel-failure interaction verification
        /// is needed, because no anchor carries both tension and shear.
        /// </summary>
        public static void print51_InteraktionStahlversagen_ohneNachweis(Document document)
        {
            double PageWidth = document.LastSection.PageSetup.PageWidth.Point -
                                 document.LastSection.PageSetup.LeftMargin.Point -
                                 document.LastSection.PageSetup.RightMargin.Point;
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            Column column = table.AddColumn();
            // Here the fixed total is 186 mm: 1 mm plus 5 × 15 mm, plus 5 mm, plus 7 × 15 mm. The
            // width is read in points before the column is narrowed to 1 mm.
            column.Width = Unit.FromMillimeter(186);
            double extraWidth = PageWidth - column.Width.Point;
            column.Width = Unit.FromMillimeter(1);
            column.Format.Alignment = ParagraphAlignment.Left;
            for (int i = 0; i < 5; i++)
            {
                column = table.AddColumn();
                column.Width = Unit.FromMillimeter(15);
                column.Format.Alignment = ParagraphAlignment.Center; //Setzt die Ausrichtung der Zelleninhalte zentral
            }

            // A 5 mm spacer column sits between the two groups of 15 mm columns. With the trailing
            // filler column, this gives 15 columns in total.
            column = table.AddColumn();
            column.Width = Unit.FromMillimeter(5);
            column.Format.Alignment = ParagraphAlignment.Center; //Setzt die Ausrichtung der Zelleninhalte zentral
            for (int i = 0; i < 7; i++)
            {
                column = table.AddColumn();
                column.Width = Unit.FromMillimeter(15);
                column.Format.Alignment = ParagraphAlignment.Center; //Setzt die Ausrichtung der Zelleninhalte zentral
            }

            column = table.AddColumn(Unit.FromPoint(extraWidth));
            //---erste Row (Abstand)-----------------------------------------------------------------------------------------------
            Row spaceRow = table.AddRow();
            spaceRow.Height = Unit.FromMillimeter(2);
            spaceRow.HeightRule = RowHeightRule.Exactly;
            //-------------Headerrow 1
            Row titleRow = table.AddRow();
            titleRow.Cells[0].MergeRight = 14; //Die Zelle wird über die Spanne von 15 Spalten gemergt
            titleRow.Height = Unit.FromMillimeter(8);
            titleRow.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = titleRow.Cells[0].AddParagraph();
            // The clause reference names annex C for load case Id 1 and annex D for Id 2. Any
            // other Id prints the chapter reference without an annex.
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.3.1 & " + PrintLanguage["Anhang"].ToString() + " C)");
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.3.1 & " + PrintLanguage["Anhang"].ToString() + " D)");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Stahlbruch_des_Befestigungselementes"].ToString() + " (" + PrintLanguage["EN1992_4_2018"].ToString() + ", " + PrintLanguage["Kapitel"].ToString() + " 7.2.3.1)");
            }
            paragraph.Format.Font.Bold = true;
            //-------------Headerrow 2
            Row nameAndUnitRow = table.AddRow();
            nameAndUnitRow.Cells[0].MergeRight = 14;
            paragraph = nameAndUnitRow.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Es_ist_kein_Nachweis_erforderlich."].ToString() + " " + PrintLanguage["Es_gibt_keine_Anker_mit_kombinierter_Zug_und_Querzugbeanspruchung."].ToString());


            // With three rows, KeepWith = 2 keeps the leading spacer, the title and the note
            // together on one page.
            spaceRow.KeepWith = table.Rows.Count - 1;
        }
    }
}
