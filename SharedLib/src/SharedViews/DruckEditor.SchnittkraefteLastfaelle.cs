/*
 * Builds the tables of design forces per load case for a printed report and appends them to the
 * last section of a MigraDoc document: one for tension loads (N z, M x, M y) and one for shear
 * loads (V x, V y, M z). Both methods read shared static state of the editor (printingEinwirkung,
 * the dowel list in sharedMainWindow.mainViewModel, PrintLanguage and tableVisible), so these must
 * be set before either is called. Each table uses the same 13-column grid and lays load cases out
 * in blocks of nine columns, with up to three blocks stacked vertically. Under each block of
 * load-case totals comes one shaded row per dowel showing that dowel's share for the same load
 * cases.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore;
using PdfSharpCore.Pdf;
using PdfSharpCore.Drawing;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;
using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;



namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Appends the tension table: a bold title, a block of header and value rows for up to nine
        /// load cases, then one row per dowel. The block repeats for load cases 10 to 18 and 19 to
        /// 27. The document must already have a section, because everything goes into
        /// document.LastSection.
        /// </summary>
        public static void print91_Schnittkraefte_Zug_LF(Document document)
        {

            // The number of tension load cases decides how many nine-column blocks are drawn. With
            // zero, only the labels and dowel names are printed and no value cells are filled.
            int Anzahl_LF = printingEinwirkung.Dyna_LF_Zug.Count();

            //Total breite der Tabelle (in mm);
            double totalWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            // Padding and font size apply to every cell unless a row or cell overrides them.
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            int Len_Spalte = 10;
            // Column 0 is set to 165 mm only so its width in points can be read. The leftover page
            // width beyond 165 mm becomes the last column, and then column 0 is shrunk to its real
            // 1 mm.
            Column column = table.AddColumn();
            column.Width = "165mm";
            double Erste_Zellebreite = totalWidth - column.Width.Point;
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            // Column 1 holds the row labels ("Lastfall", N z,Ed, M x,Ed, M y,Ed, "Dübel n").
            column = table.AddColumn();
            column.Width = "14mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            // Ten 15 mm columns become cells 2 to 11. Cell 2 holds the unit and cells 3 to 11 hold
            // the nine load-case values of a block. Together 1 + 14 + 150 = 165 mm, which matches
            // the width subtracted above.
            for (int i = 0; i < Len_Spalte; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            // The filler column (cell 12) takes the rest of the printable width, so the table
            // spans the full margin-to-margin width. On a 180 mm wide text area it would be 15 mm;
            // if the page is narrower than 165 mm the value goes negative.
            column = table.AddColumn(Erste_Zellebreite);
            column.Format.Alignment = ParagraphAlignment.Center;

            Row row; Paragraph paragraph;
            // A fixed 2 mm empty row gives spacing above the title.
            Row row0 = table.AddRow();
            row0.Height = "2mm";
            row0.HeightRule = RowHeightRule.Exactly;
            row = table.AddRow();
            // MergeRight = 12 joins cell 0 with the twelve cells to its right, so the bold title
            // spans all 13 columns.
            row.Cells[0].MergeRight = 12;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Zuglasten"].ToString() + ":");
            paragraph.Format.Font.Bold = true;

            // Header row of the block: the "Lastfall" label, then one load-case number per column.
            // Cells 1 and 2 get a bottom border so the underline runs under the label and unit
            // columns as well.
            Row rowNzd = table.AddRow();
            paragraph = rowNzd.Cells[1].AddParagraph();
            paragraph.AddText(PrintLanguage["Lastfall"].ToString());
            rowNzd.Cells[1].Borders.Bottom.Visible = true;
            rowNzd.Cells[2].Borders.Bottom.Visible = true;

            Row rowNzd2 = table.AddRow();
            paragraph = rowNzd2.Cells[1].AddParagraph("N");
            // The subscript part is added as formatted text using the document style "tief", so
            // that style must exist in the document for the intended look.
            paragraph.AddFormattedText("z,Ed", "tief");
            rowNzd2.Cells[2].AddParagraph("[kN]");

            Row rowMxd = table.AddRow();
            paragraph = rowMxd.Cells[1].AddParagraph("M");
            paragraph.AddFormattedText("x,Ed", "tief");
            rowMxd.Cells[2].AddParagraph("[kNm]");

            Row rowMyd = table.AddRow();
            paragraph = rowMyd.Cells[1].AddParagraph("M");
            paragraph.AddFormattedText("y,Ed", "tief");
            rowMyd.Cells[2].AddParagraph("[kNm]");


            // The first block shows load cases 0 to 8 (printed as 1 to 9) in cells 3 to 11. The
            // second condition stops early when there are fewer than nine load cases.
            for (int i = 0; i < 9 && i < Anzahl_LF; i++)
            {

                rowNzd.Cells[i + 3].AddParagraph((i + 1).ToString());
                // This is set on the whole header row on every pass, so the "Lastfall" label
                // becomes bold too. It only happens when at least one load case exists.
                rowNzd.Format.Font.Bold = true;
                rowNzd.Cells[i + 3].Borders.Bottom.Visible = true;

                // Format "0.##" drops trailing zeros and rounds to at most two decimals: 12.345
                // prints as "12.35", 3.0 as "3" and -0.004 as "-0".
                rowNzd2.Cells[i + 3].AddParagraph(printingEinwirkung.Dyna_LF_Zug[i].Nzd.ToString("0.##"));
                rowMxd.Cells[i + 3].AddParagraph(printingEinwirkung.Dyna_LF_Zug[i].Mxd.ToString("0.##"));
                rowMyd.Cells[i + 3].AddParagraph(printingEinwirkung.Dyna_LF_Zug[i].Myd.ToString("0.##"));
            }
            // An empty row separates the load-case totals from the dowel rows.
            table.AddRow();

            // One row per dowel, numbered from 1 in list order. The unit sits in the same cell as
            // the symbol here, unlike the total rows, which put it in cell 2.
            for (int k = 0; k < sharedMainWindow.mainViewModel.DuebelListe.Count(); k++)
            {
                Row rowDuebel = table.AddRow();
                rowDuebel.Cells[1].AddParagraph(string.Format("Dübel {0}", (k + 1)));
                paragraph = rowDuebel.Cells[2].AddParagraph("N");
                paragraph.AddFormattedText("z,Ed", "tief");
                paragraph.AddText(" [kN]");

                for (int i = 0; i < 9 && i < Anzahl_LF; i++)
                {
                    paragraph = rowDuebel.Cells[i + 3].AddParagraph();
                    rowDuebel.Cells[i + 3].Shading.Color = Colors.WhiteSmoke;
                    // The dowel's share is looked up by the id of the printed action together with
                    // the load case's DynaId, so it matches the total in the same column above.
                    // The returned object is used without a null check.
                    paragraph.AddText(sharedMainWindow.mainViewModel.DuebelListe[k].GetEinwirkungDuebelByLF(printingEinwirkung.Id, printingEinwirkung.Dyna_LF_Zug[i].DynaId).Nzd.ToString("0.##"));
                }
            }
            // The second block reuses the same column layout for load cases 9 to 17. Reassigning
            // rowNzd and the other row variables to new rows leaves the first block's rows
            // unchanged.
            if (Anzahl_LF > 9)
            {
                table.AddRow();
                rowNzd = table.AddRow();
                paragraph = rowNzd.Cells[1].AddParagraph();
                paragraph.AddText(PrintLanguage["Lastfall"].ToString());
                rowNzd.Cells[1].Borders.Bottom.Visible = true;
                rowNzd.Cells[2].Borders.Bottom.Visible = true;


                rowNzd2 = table.AddRow();
                paragraph = rowNzd2.Cells[1].AddParagraph("N");
                paragraph.AddFormattedText("z,Ed", "tief");
                rowNzd2.Cells[2].AddParagraph("[kN]");

                rowMxd = table.AddRow();
                paragraph = rowMxd.Cells[1].AddParagraph("M");
                paragraph.AddFormattedText("x,Ed", "tief");
                rowMxd.Cells[2].AddParagraph("[kNm]");

                rowMyd = table.AddRow();
                paragraph = rowMyd.Cells[1].AddParagraph("M");
                paragraph.AddFormattedText("y,Ed", "tief");
                rowMyd.Cells[2].AddParagraph("[kNm]");

                // Index i - 6 maps load case 9 to cell 3 and load case 17 to cell 11. The printed
                // number stays i + 1, so the columns read 10 to 18.
                for (int i = 9; i < 18 && i < Anzahl_LF; i++)
                {
                    rowNzd.Cells[i - 6].AddParagraph((i + 1).ToString());
                    rowNzd.Format.Font.Bold = true;
                    rowNzd.Cells[i - 6].Borders.Bottom.Visible = true;

                    rowNzd2.Cells[i - 6].AddParagraph(printingEinwirkung.Dyna_LF_Zug[i].Nzd.ToString("0.##"));
                    rowMxd.Cells[i - 6].AddParagraph(printingEinwirkung.Dyna_LF_Zug[i].Mxd.ToString("0.##"));
                    rowMyd.Cells[i - 6].AddParagraph(printingEinwirkung.Dyna_LF_Zug[i].Myd.ToString("0.##"));
                }
                table.AddRow();

                for (int k = 0; k < sharedMainWindow.mainViewModel.DuebelListe.Count(); k++)
                {
                    Row rowDuebel = table.AddRow();
                    rowDuebel.Cells[1].AddParagraph(string.Format("Dübel {0}", (k + 1)));
                    paragraph = rowDuebel.Cells[2].AddParagraph("N");
                    paragraph.AddFormattedText("z,Ed", "tief");
                    paragraph.AddText(" [kN]");

                    for (int i = 9; i < 18 && i < Anzahl_LF; i++)
                    {
                        rowDuebel.Cells[i - 6].AddParagraph(sharedMainWindow.mainViewModel.DuebelListe[k].GetEinwirkungDuebelByLF(printingEinwirkung.Id, printingEinwirkung.Dyna_LF_Zug[i].DynaId).Nzd.ToString("0.##"));
                        rowDuebel.Cells[i - 6].Shading.Color = Colors.WhiteSmoke;
                    }
                }
            }
            // The third block maps load cases 18 to 26 to cells 3 to 11 through i - 15, so 18 goes
            // to cell 3. No block covers index 27 or higher, so at most 27 tension load cases
            // appear in print.
            if (Anzahl_LF > 18)
            {
                table.AddRow();

                rowNzd = table.AddRow();
                paragraph = rowNzd.Cells[1].AddParagraph();
                paragraph.AddText(PrintLanguage["Lastfall"].ToString());
                rowNzd.Cells[1].Borders.Bottom.Visible = true;
                rowNzd.Cells[2].Borders.Bottom.Visible = true;


                rowNzd2 = table.AddRow();
                paragraph = rowNzd2.Cells[1].AddParagraph("N");
                paragraph.AddFormattedText("z,Ed", "tief");
                rowNzd2.Cells[2].AddParagraph("[kN]");

                rowMxd = table.AddRow();
                paragraph = rowMxd.Cells[1].AddParagraph("M");
                paragraph.AddFormattedText("x,Ed", "tief");
                rowMxd.Cells[2].AddParagraph("[kNm]");

                rowMyd = table.AddRow();
                paragraph = rowMyd.Cells[1].AddParagraph("M");
                paragraph.AddFormattedText("y,Ed", "tief");
                rowMyd.Cells[2].AddParagraph("[kNm]");

                for (int i = 18; i < 27 && i < Anzahl_LF; i++)
                {
                    rowNzd.Cells[i - 15].AddParagraph((i + 1).ToString());
                    rowNzd.Format.Font.Bold = true;
                    rowNzd.Cells[i - 15].Borders.Bottom.Visible = true;

                    rowNzd2.Cells[i - 15].AddParagraph(printingEinwirkung.Dyna_LF_Zug[i].Nzd.ToString("0.##"));
                    rowMxd.Cells[i - 15].AddParagraph(printingEinwirkung.Dyna_LF_Zug[i].Mxd.ToString("0.##"));
                    rowMyd.Cells[i - 15].AddParagraph(printingEinwirkung.Dyna_LF_Zug[i].Myd.ToString("0.##"));
                }
                table.AddRow();

                for (int k = 0; k < sharedMainWindow.mainViewModel.DuebelListe.Count(); k++)
                {
                    Row rowDuebel = table.AddRow();
                    rowDuebel.Cells[1].AddParagraph(string.Format("Dübel {0}", (k + 1)));
                    paragraph = rowDuebel.Cells[2].AddParagraph("N");
                    paragraph.AddFormattedText("z,Ed", "tief");
                    paragraph.AddText(" [kN]");
                    for (int i = 18; i < 27 && i < Anzahl_LF; i++)
                    {
                        rowDuebel.Cells[i - 15].AddParagraph(sharedMainWindow.mainViewModel.DuebelListe[k].GetEinwirkungDuebelByLF(printingEinwirkung.Id, printingEinwirkung.Dyna_LF_Zug[i].DynaId).Nzd.ToString("0.##"));
                        rowDuebel.Cells[i - 15].Shading.Color = Colors.WhiteSmoke;
                    }
                }
            }



        }
        /// <summary>
        /// Appends the shear table with the same grid and the same three-block split as the tension
        /// table. Each dowel cell holds two stacked values, V x above V y, and the table ends by
        /// tying its first row to all the others.
        /// </summary>
        public static void print92_Schnittkraefte_Querzug_LF(Document document)
        {

            double totalWidth = document.LastSection.PageSetup.PageWidth.Point - document.LastSection.PageSetup.LeftMargin.Point - document.LastSection.PageSetup.RightMargin.Point;
            // The shear load cases are counted separately from the tension ones, so the two tables
            // can have different numbers of blocks.
            int Anzahl_LF = printingEinwirkung.Dyna_LF_Querzug.Count();

            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;

            int Len_Spalte = 10;
            // The same width trick as in the tension table: 165 mm is read in points, the rest of
            // the page goes to the last column, and column 0 ends up 1 mm wide.
            Column column = table.AddColumn();
            column.Width = "165mm";
            double Erste_Zellebreite = totalWidth - column.Width.Point;
            column.Width = "1mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "14mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            for (int i = 0; i < Len_Spalte; i++)
            {
                column = table.AddColumn();
                column.Width = "15mm";
                column.Format.Alignment = ParagraphAlignment.Center;
            }
            column = table.AddColumn(Erste_Zellebreite);
            column.Format.Alignment = ParagraphAlignment.Center;


            // topMargin is kept in a variable because its KeepWith is set at the very end, once
            // the final row count is known.
            Row topMargin = table.AddRow();
            topMargin.Height = "2mm";
            topMargin.HeightRule = RowHeightRule.Exactly;

            Row row = table.AddRow();
            row.Cells[0].MergeRight = 12;
            row.Height = "8mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Querlasten"].ToString() + ": ");
            paragraph.Format.Font.Bold = true;

            // Despite its name, rowVxd is the "Lastfall" header row. The V x values go in rowVxd2,
            // and rowVzd holds the moment Mzd under the label M z,Ed.
            Row rowVxd = table.AddRow();
            rowVxd.Cells[1].AddParagraph().AddText(PrintLanguage["Lastfall"].ToString());
            rowVxd.Cells[1].Borders.Bottom.Visible = true;
            rowVxd.Cells[2].Borders.Bottom.Visible = true;

            Row rowVxd2 = table.AddRow();
            rowVxd2.Cells[1].AddParagraph("V").AddFormattedText("x,Ed", "tief");
            rowVxd2.Cells[2].AddParagraph("[kN]");

            Row rowVyd = table.AddRow();
            rowVyd.Cells[1].AddParagraph("V").AddFormattedText("y,Ed", "tief");
            rowVyd.Cells[2].AddParagraph("[kN]");

            Row rowVzd = table.AddRow();
            rowVzd.Cells[1].AddParagraph("M").AddFormattedText("z,Ed", "tief");
            rowVzd.Cells[2].AddParagraph("[kNm]");


            // Load cases 0 to 8 fill cells 3 to 11. As in the tension table, the bold font covers
            // the whole header row, label included, and is only applied when at least one load
            // case exists.
            for (int i = 0; i < 9 && i < Anzahl_LF; i++)
            {
                rowVxd.Cells[i + 3].AddParagraph((i + 1).ToString());
                rowVxd.Format.Font.Bold = true;
                rowVxd.Cells[i + 3].Borders.Bottom.Visible = true;

                rowVxd2.Cells[i + 3].AddParagraph(printingEinwirkung.Dyna_LF_Querzug[i].Vxd.ToString("0.##"));
                rowVyd.Cells[i + 3].AddParagraph(printingEinwirkung.Dyna_LF_Querzug[i].Vyd.ToString("0.##"));
                rowVzd.Cells[i + 3].AddParagraph(printingEinwirkung.Dyna_LF_Querzug[i].Mzd.ToString("0.##"));
            }
            table.AddRow();
            // Each dowel row lists two quantities, so cell 2 gets two paragraphs, V x,Ed and V
            // y,Ed. The value cells stack their two numbers in the same order so they line up.
            for (int k = 0; k < sharedMainWindow.mainViewModel.DuebelListe.Count(); k++)
            {
                Row rowDuebel = table.AddRow();
                rowDuebel.Cells[1].AddParagraph(string.Format("Dübel {0}", (k + 1)));

                Paragraph duebelVx = rowDuebel.Cells[2].AddParagraph("V");
                duebelVx.AddFormattedText("x,Ed", "tief");
                duebelVx.AddText(" [kN]");
                Paragraph duebelVy = rowDuebel.Cells[2].AddParagraph("V");
                duebelVy.AddFormattedText("y,Ed", "tief");
                duebelVy.AddText(" [kN]");
                for (int i = 0; i < 9 && i < Anzahl_LF; i++)
                {
                    // GetEinwirkungDuebelByLF is called once for Vxd and again for Vyd with the
                    // same arguments. Both lines must stay in this order to match the labels in
                    // cell 2.
                    rowDuebel.Cells[i + 3].AddParagraph(sharedMainWindow.mainViewModel.DuebelListe[k].GetEinwirkungDuebelByLF(printingEinwirkung.Id, printingEinwirkung.Dyna_LF_Querzug[i].DynaId).Vxd.ToString("0.##"));
                    rowDuebel.Cells[i + 3].AddParagraph(sharedMainWindow.mainViewModel.DuebelListe[k].GetEinwirkungDuebelByLF(printingEinwirkung.Id, printingEinwirkung.Dyna_LF_Querzug[i].DynaId).Vyd.ToString("0.##"));
                    rowDuebel.Cells[i + 3].Shading.Color = Colors.WhiteSmoke;
                }
            }
            // Second block for load cases 9 to 17, placed in cells 3 to 11 through i - 6 and
            // preceded by an empty separator row.
            if (Anzahl_LF > 9)
            {
                table.AddRow();

                rowVxd = table.AddRow();
                rowVxd.Cells[1].AddParagraph().AddText(PrintLanguage["Lastfall"].ToString());
                rowVxd.Cells[1].Borders.Bottom.Visible = true;
                rowVxd.Cells[2].Borders.Bottom.Visible = true;

                rowVxd2 = table.AddRow();
                rowVxd2.Cells[1].AddParagraph("V").AddFormattedText("x,Ed", "tief");
                rowVxd2.Cells[2].AddParagraph("[kN]");

                rowVyd = table.AddRow();
                rowVyd.Cells[1].AddParagraph("V").AddFormattedText("y,Ed", "tief");
                rowVyd.Cells[2].AddParagraph("[kN]");

                rowVzd = table.AddRow();
                rowVzd.Cells[1].AddParagraph("M").AddFormattedText("z,Ed", "tief");
                rowVzd.Cells[2].AddParagraph("[kNm]");


                for (int i = 9; i < 18 && i < Anzahl_LF; i++)
                {
                    rowVxd.Cells[i - 6].AddParagraph((i + 1).ToString());
                    rowVxd.Format.Font.Bold = true;
                    rowVxd.Cells[i - 6].Borders.Bottom.Visible = true;

                    rowVxd2.Cells[i - 6].AddParagraph(printingEinwirkung.Dyna_LF_Querzug[i].Vxd.ToString("0.##"));
                    rowVyd.Cells[i - 6].AddParagraph(printingEinwirkung.Dyna_LF_Querzug[i].Vyd.ToString("0.##"));
                    rowVzd.Cells[i - 6].AddParagraph(printingEinwirkung.Dyna_LF_Querzug[i].Mzd.ToString("0.##"));
                }
                table.AddRow();
                for (int k = 0; k < sharedMainWindow.mainViewModel.DuebelListe.Count(); k++)
                {
                    Row rowDuebel = table.AddRow();
                    rowDuebel.Cells[1].AddParagraph(string.Format("Dübel {0}", (k + 1)));

                    Paragraph duebelVx = rowDuebel.Cells[2].AddParagraph("V");
                    duebelVx.AddFormattedText("x,Ed", "tief");
                    duebelVx.AddText(" [kN]");
                    Paragraph duebelVy = rowDuebel.Cells[2].AddParagraph("V");
                    duebelVy.AddFormattedText("y,Ed", "tief");
                    duebelVy.AddText(" [kN]");


                    for (int i = 9; i < 18 && i < Anzahl_LF; i++)
                    {
                        rowDuebel.Cells[i - 6].AddParagraph(sharedMainWindow.mainViewModel.DuebelListe[k].GetEinwirkungDuebelByLF(printingEinwirkung.Id, printingEinwirkung.Dyna_LF_Querzug[i].DynaId).Vxd.ToString("0.##"));
                        rowDuebel.Cells[i - 6].AddParagraph(sharedMainWindow.mainViewModel.DuebelListe[k].GetEinwirkungDuebelByLF(printingEinwirkung.Id, printingEinwirkung.Dyna_LF_Querzug[i].DynaId).Vyd.ToString("0.##"));
                        rowDuebel.Cells[i - 6].Shading.Color = Colors.WhiteSmoke;
                    }
                }
            }
            // Third block for load cases 18 to 26 through i - 15. Shear load cases from index 27
            // on are not printed.
            if (Anzahl_LF > 18)
            {
                table.AddRow();

                rowVxd = table.AddRow();
                rowVxd.Cells[1].AddParagraph().AddText(PrintLanguage["Lastfall"].ToString());
                rowVxd.Cells[1].Borders.Bottom.Visible = true;
                rowVxd.Cells[2].Borders.Bottom.Visible = true;

                rowVxd2 = table.AddRow();
                rowVxd2.Cells[1].AddParagraph("V").AddFormattedText("x,Ed", "tief");
                rowVxd2.Cells[2].AddParagraph("[kN]");

                rowVyd = table.AddRow();
                rowVyd.Cells[1].AddParagraph("V").AddFormattedText("y,Ed", "tief");
                rowVyd.Cells[2].AddParagraph("[kN]");

                rowVzd = table.AddRow();
                rowVzd.Cells[1].AddParagraph("M").AddFormattedText("z,Ed", "tief");
                rowVzd.Cells[2].AddParagraph("[kNm]");


                for (int i = 18; i < 27 && i < Anzahl_LF; i++)
                {
                    rowVxd.Cells[i - 15].AddParagraph((i + 1).ToString());
                    rowVxd.Format.Font.Bold = true;
                    rowVxd.Cells[i - 15].Borders.Bottom.Visible = true;

                    rowVxd2.Cells[i - 15].AddParagraph(printingEinwirkung.Dyna_LF_Querzug[i].Vxd.ToString("0.##"));
                    rowVyd.Cells[i - 15].AddParagraph(printingEinwirkung.Dyna_LF_Querzug[i].Vyd.ToString("0.##"));
                    rowVzd.Cells[i - 15].AddParagraph(printingEinwirkung.Dyna_LF_Querzug[i].Mzd.ToString("0.##"));
                }
                table.AddRow();
                for (int k = 0; k < sharedMainWindow.mainViewModel.DuebelListe.Count(); k++)
                {
                    Row rowDuebel = table.AddRow();
                    rowDuebel.Cells[1].AddParagraph(string.Format("Dübel {0}", (k + 1)));

                    Paragraph duebelVx = rowDuebel.Cells[2].AddParagraph("V");
                    duebelVx.AddFormattedText("x,Ed", "tief");
                    duebelVx.AddText(" [kN]");
                    Paragraph duebelVy = rowDuebel.Cells[2].AddParagraph("V");
                    duebelVy.AddFormattedText("y,Ed", "tief");
                    duebelVy.AddText(" [kN]");

                    for (int i = 18; i < 27 && i < Anzahl_LF; i++)
                    {
                        rowDuebel.Cells[i - 15].AddParagraph(sharedMainWindow.mainViewModel.DuebelListe[k].GetEinwirkungDuebelByLF(printingEinwirkung.Id, printingEinwirkung.Dyna_LF_Querzug[i].DynaId).Vxd.ToString("0.##"));
                        rowDuebel.Cells[i - 15].AddParagraph(sharedMainWindow.mainViewModel.DuebelListe[k].GetEinwirkungDuebelByLF(printingEinwirkung.Id, printingEinwirkung.Dyna_LF_Querzug[i].DynaId).Vyd.ToString("0.##"));
                        rowDuebel.Cells[i - 15].Shading.Color = Colors.WhiteSmoke;
                    }
                }
            }
            // KeepWith asks the renderer to keep the given number of following rows on the same
            // page as this row. Counting every row after the spacer keeps the whole shear table
            // together instead of splitting it across pages. The tension table does not set this.
            topMargin.KeepWith = table.Rows.Count - 1;
        }
    }
}
