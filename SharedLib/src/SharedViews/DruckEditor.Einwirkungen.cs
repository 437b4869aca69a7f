/*
 * Builds the Einwirkungen part of a printed report in a MigraDoc document. It adds a heading, a
 * two-column table describing the selected load situation, and a second table that places a
 * drawing beside the design loads, edge distances and member thickness. Every input is read from
 * shared static state: printingEinwirkung, ivm, mainViewModel and the PrintLanguage strings. The
 * method writes back into mainViewModel.HoehePrintAusgleich, lowering it by the measured height of
 * each table so the drawing and a closing filler row can use the remaining page height.
 * SelectedEinwirkung.Id picks the branch throughout: 1 seismic, 2 fire, 3 fatigue, any other value
 * static.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SharedLib;
using SharedLib.ViewModels;
using static SharedLib.sharedMainWindow;
using System.Windows.Forms.Integration; 
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using Newtonsoft.Json.Serialization;
using System.Windows.Media.Media3D;
using System.Windows.Forms;
using Application = System.Windows.Application;
using Paragraph = MigraDocCore.DocumentObjectModel.Paragraph;
using Image = MigraDocCore.DocumentObjectModel.Shapes.Image;
using MigraDocCore.Rendering;
using PdfSharpCore.Pdf;
using PdfSharpCore.Drawing.Layout;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using PdfSharpCore.Drawing;
using System.Drawing.Printing;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Appends everything to document.LastSection, so the caller must already have added the
        /// section this output belongs in. Nothing is returned. Besides the new document content,
        /// the only effect is the lowered HoehePrintAusgleich, which later layout code reads as the
        /// height still free on the page.
        /// </summary>
        public static void print12_Einwirkungen(Document document)
        {
            // Tabellenbreite
            var seitenBreite = document.LastSection.PageSetup.PageWidth.Point
                               - document.LastSection.PageSetup.LeftMargin.Point
                               - document.LastSection.PageSetup.RightMargin.Point;


            // The heading uses the document style "Heading2". The paragraph variable is then
            // reused for every cell paragraph that follows.
            Paragraph paragraph = document.LastSection.AddParagraph(PrintLanguage["Einwirkungen"].ToString(), "Heading2");


            {
                // This table describes the load situation in words. It is tagged "Einwirkungen" at
                // the Comment assignment so that getDocumentObjectsHeight can find it and measure
                // it once it is filled.
                var table = document.LastSection.AddTable();

                // The shared tableVisible flag decides whether borders are drawn, here and on the
                // second table and the nested table, so all three look the same.
                table.Borders.Visible = tableVisible;
                table.TopPadding = 2;
                table.BottomPadding = 2;
                table.Format.Font.Size = 8;


                // The Comment string is the key that getDocumentObjectsHeight is called with
                // further down. The two strings must match, or the measured height will not belong
                // to this table.
                table.Comment = "Einwirkungen";
                // A fixed 40 mm label column, with the second column taking the rest of the text
                // width. With 481 pt of text width, 40 mm (about 113.4 pt) leaves about 367.6 pt.
                Column column = table.AddColumn("40mm");

                var columnswith = seitenBreite - column.Width.Point;
                table.AddColumn(columnswith);


                // Suffix added to every design-value subscript in this method. Id 1 gives ",eq",
                // Id 2 gives ",fi" and every other Id gives no suffix. A fire case therefore
                // prints "sus,Ed,fi", while a static case prints "sus,Ed".
                string lastingcombi = "";
                if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                {
                    lastingcombi = ",eq";
                }
                else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                {
                    lastingcombi = ",fi";
                }

                // A spacer row of exactly 2 mm. RowHeightRule.Exactly keeps it at that height
                // whatever the font.
                Row p = table.AddRow();
                p.Height = "2mm";
                p.HeightRule = RowHeightRule.Exactly;

                p = table.AddRow();
                // Top alignment keeps the label level with the first line of the description,
                // which can run to several lines through AddLineBreak.
                p.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
                paragraph = p.Cells[0].AddParagraph();
                paragraph.AddText(PrintLanguage["Einwirkungen"].ToString() + ":");
                paragraph = p.Cells[1].AddParagraph();
                // Maps the situation Id to its PrintLanguage key. Any Id other than 1, 2 or 3
                // falls through to the static key, so unknown values still print a text.
                var einwirkung_string = printingEinwirkung.SelectedEinwirkung.Id switch
                {
                    1 => "Seismische_Beanspruchung",
                    2 => "Beanspruchung_unter_Brand",
                    3 => "Ermuedungsrelevante_Beanspruchung",
                    _ => "Statisch_quasistatische_Einwirkungen"
                };
                paragraph.AddText(PrintLanguage[einwirkung_string].ToString());
                // Seismic branch. The category, an optional displacement line, the eccentricity
                // and, for chemical anchors, the sustained-load factor are all appended to the
                // same paragraph.
                if (printingEinwirkung.SelectedEinwirkung.Id == 1)
                {
                    paragraph.AddText(" | " + PrintLanguage["seismische_Leistungskategorie"].ToString() + ": ");
                    // Only category Id 1 prints katC1. Every other Id, not just 2, prints katC2.
                    if (ivm.SelectedSeismLeistungskat.Id == 1)
                    {
                        paragraph.AddText(PrintLanguage["katC1"].ToString());
                    }
                    else
                    {
                        paragraph.AddText(PrintLanguage["katC2"].ToString());
                    }
                    // The required displacement is printed only for category Id 2. Category 1
                    // skips straight to the eccentricity line.
                    if (ivm.SelectedSeismLeistungskat.Id == 2)
                    {
                        // When both tension and shear are present, two values follow, so they
                        // start on a new line. With one or none, they stay on the current line
                        // after a " | " separator.
                        if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden && printingEinwirkung.Ergebnis.QuerkraefteVorhanden)
                        {
                            paragraph.AddLineBreak();
                        }
                        else
                        {
                            paragraph.AddText(" | ");
                        }
                        paragraph.AddText(PrintLanguage["Maximale_Verschiebung"].ToString() + ": ");
                        if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden)
                        {
                            // The letter is written in the "symbol" style and its subscript in the
                            // "tief" style. Both are styles looked up by name in the document, so
                            // what the glyph looks like depends on how they are defined.
                            paragraph.AddFormattedText("d", "symbol");
                            paragraph.AddFormattedText("N,req", "tief");
                            // "0.00" always shows two decimals, rounded in the current culture.
                            // For example, 1.234 becomes "1.23" and 2 becomes "2.00".
                            paragraph.AddText(" = " + printingEinwirkung.Ergebnis.DeltaN.ToString("0.00") + " " + PrintLanguage["mm"].ToString());
                        }
                        // The "; " separator appears only when both the tension and the shear
                        // displacement are printed. A single value has no trailing separator.
                        if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden && printingEinwirkung.Ergebnis.QuerkraefteVorhanden)
                        {
                            paragraph.AddText(";  ");
                        }
                        if (printingEinwirkung.Ergebnis.QuerkraefteVorhanden)
                        {
                            paragraph.AddFormattedText("d", "symbol");
                            paragraph.AddFormattedText("V,req", "tief");
                            paragraph.AddText(" = " + printingEinwirkung.Ergebnis.DeltaV.ToString("0.00") + " " + PrintLanguage["mm"].ToString());
                        }
                    }




                    // In the seismic case, the eccentricity always starts on a new line, whether
                    // or not a displacement line was printed.
                    paragraph.AddLineBreak();

                    paragraph.AddText(PrintLanguage["Exzentrischer_Lastangriff"].ToString() + ": ");
                    paragraph.AddText("e");
                    paragraph.AddFormattedText("x", "tief");
                    paragraph.AddText(" = ");
                    // "0.##" drops trailing zeros: 12 prints as "12" and 12.5 as "12.5". Each
                    // eccentricity value ends with "; ", including e_y.
                    paragraph.AddText(ivm.ExzentricXText.ToString("0.##") + " " + PrintLanguage["mm"].ToString() + "; ");
                    paragraph.AddText("e");
                    paragraph.AddFormattedText("y", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddText(ivm.ExzentricYText.ToString("0.##") + " " + PrintLanguage["mm"].ToString() + "; ");

                    // The sustained-load factor is printed only for chemical anchors. In this
                    // branch it stays on the eccentricity line after a " | ".
                    if (mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                    {
                        paragraph.AddText(" | " + PrintLanguage["Einfluss_einer_Dauerlast"].ToString() + ": ");
                        paragraph.AddFormattedText("a", "symbol");
                        // Combined with lastingcombi, the seismic subscript reads "sus,Ed,eq".
                        paragraph.AddFormattedText("sus,Ed" + lastingcombi, "tief");
                        paragraph.AddText(" = ");
                        // "0.0#" keeps one or two decimals: 0.6 prints as "0.6", 0.75 as "0.75"
                        // and 1 as "1.0".
                        paragraph.AddText(printingEinwirkung.AlphaSus.ToString("0.0#"));
                    }
                }

                else if (printingEinwirkung.SelectedEinwirkung.Id == 2)
                {
                    // Fire branch: fire resistance duration, exposure side and eccentricity.
                    paragraph.AddText(" | " + PrintLanguage["Feuerwiderstandsdauer"].ToString() + ": ");
                    // Fws Ids 1 to 4 map to the four duration keys. Any other Id yields null, and
                    // then only the label with its trailing ": " is printed.
                    var feuerwiederstand_string = ivm.SelectedFws.Id switch
                    {
                        1 => "fws30",
                        2 => "fws60",
                        3 => "fws90",
                        4 => "fws120",
                        _ => null
                    };
                    if (feuerwiederstand_string != null)
                    {
                        paragraph.AddText(PrintLanguage[feuerwiederstand_string].ToString());
                    }

                    paragraph.AddLineBreak();
                    paragraph.AddText(PrintLanguage["Brandbeanspruchung"].ToString() + ": ");
                    // Only Id 0 counts as exposure from one side. Any other Id prints the text for
                    // more than one side.
                    if (ivm.SelectedBrandEinseitig.Id == 0)
                    {
                        paragraph.AddText(PrintLanguage["von_einer_Seite"].ToString());
                    }
                    else
                    {
                        paragraph.AddText(PrintLanguage["von_mehr_als_einer_Seite"].ToString());
                    }

                    // Unlike the seismic branch, the eccentricity here follows the exposure text
                    // on the same line, after " | ". No sustained-load factor is printed for fire.
                    paragraph.AddText(" | " + PrintLanguage["Exzentrischer_Lastangriff"].ToString() + ": ");
                    paragraph.AddText("e");
                    paragraph.AddFormattedText("x", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddText(ivm.ExzentricXText.ToString("0.##") + " " + PrintLanguage["mm"].ToString() + "; ");
                    paragraph.AddText("e");
                    paragraph.AddFormattedText("y", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddText(ivm.ExzentricYText.ToString("0.##") + " " + PrintLanguage["mm"].ToString() + "; ");
                }
                else if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                {
                    // Fatigue branch. The load-cycle count is appended through string
                    // concatenation, so it appears as UserAnzahlLastwechsel's own ToString text,
                    // without a number format.
                    paragraph.AddText(" | " + PrintLanguage["Lastzyklen"].ToString() + ": " + ivm.UserAnzahlLastwechsel);
                    paragraph.AddText(" | " + PrintLanguage["Exzentrischer_Lastangriff"].ToString() + ": ");
                    paragraph.AddText("e");
                    paragraph.AddFormattedText("x", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddText(ivm.ExzentricXText.ToString("0.##") + " " + PrintLanguage["mm"].ToString() + "; ");
                    paragraph.AddText("e");
                    paragraph.AddFormattedText("y", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddText(ivm.ExzentricYText.ToString("0.##") + " " + PrintLanguage["mm"].ToString() + "; ");
                }
                else
                {
                    // Static branch, used for every Id other than 1, 2 and 3. It prints the
                    // eccentricity, the sustained-load factor for chemical anchors, and the
                    // redundant-system limits when Bemessungsverfahren Id 2 is selected.
                    paragraph.AddText(" | " + PrintLanguage["Exzentrischer_Lastangriff"].ToString() + ": ");
                    paragraph.AddText("e");
                    paragraph.AddFormattedText("x", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddText(ivm.ExzentricXText.ToString("0.##") + " " + PrintLanguage["mm"].ToString() + "; ");
                    paragraph.AddText("e");
                    paragraph.AddFormattedText("y", "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddText(ivm.ExzentricYText.ToString("0.##") + " " + PrintLanguage["mm"].ToString() + "; ");


                    // Here the sustained-load factor goes on its own line, with no " | " prefix as
                    // in the seismic branch. The subscript carries no suffix, because lastingcombi
                    // is empty for this Id.
                    if (mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                    {
                        paragraph.AddLineBreak();
                        paragraph.AddText(PrintLanguage["Einfluss_einer_Dauerlast"].ToString() + ": ");
                        paragraph.AddFormattedText("a", "symbol");
                        paragraph.AddFormattedText("sus,Ed" + lastingcombi, "tief");
                        paragraph.AddText(" = ");
                        paragraph.AddText(printingEinwirkung.AlphaSus.ToString("0.0#"));
                    }

                    // The redundant-system limit line appears only for design method Id 2, on a
                    // new line.
                    if (ivm.SelectedBemessungsverfahren.Id == 2)
                    {
                        paragraph.AddLineBreak();
                        paragraph.AddText(PrintLanguage["Grenzwerte_fuer_redundante_nichttragende_Systeme"].ToString());
                        // Limit Id 0 prints only the name of the standard's limits. Any other Id
                        // prints the user-defined n1 and F_Ed,lim values instead.
                        if (ivm.SelectedRedundantLimit.Id == 0)
                        {
                            paragraph.AddText(" ");
                            paragraph.AddText(PrintLanguage["gemaess_DINCENTR_17079"].ToString());
                        }
                        else
                        {
                            paragraph.AddText(" ");
                            paragraph.AddText(PrintLanguage["benutzerdefiniert"].ToString());
                            // AddFormattedText without a style name adds the text with the
                            // paragraph's own formatting. The leading space separates "n" from the
                            // preceding text.
                            paragraph.AddFormattedText(" n");
                            paragraph.AddFormattedText("1", "tief");
                            paragraph.AddText(" = ");
                            // Anzahl_n1 uses its default ToString. Fedlim uses "0.0#", so 3 prints
                            // as "3.0 kN" and 2.25 as "2.25 kN".
                            paragraph.AddText(printingEinwirkung.Ergebnis.Anzahl_n1.ToString() + "; ");
                            paragraph.AddFormattedText("F");
                            paragraph.AddFormattedText("Ed,lim", "tief");
                            paragraph.AddText(" = ");
                            paragraph.AddText(printingEinwirkung.Ergebnis.Fedlim.ToString("0.0#") + " " + PrintLanguage["kN"].ToString() + ";");
                        }
                    }
                }

                // The table has to be complete before it is measured, because rows added after
                // this point would not be counted in the height.
                var hoehe1 = getDocumentObjectsHeight(document, "Einwirkungen");

                // Uses up the measured height from the shared remaining-height budget. The image
                // height and the closing filler row in the next table depend on this reduced
                // value.
                sharedMainWindow.mainViewModel.HoehePrintAusgleich = sharedMainWindow.mainViewModel.HoehePrintAusgleich - hoehe1;


                // EinwirkungsPicture 
                {
                    // The second table sits beside the drawing. Columns 0 to 3 form label, " = ",
                    // value and unit, and column 4 holds the image, merged downwards over the
                    // other rows.
                    table = document.LastSection.AddTable();

                    table.Borders.Visible = tableVisible;
                    table.TopPadding = 2;
                    table.BottomPadding = 2;
                    table.Format.Font.Size = 8;

                    // The tag "Zeichnung2" is what the later getDocumentObjectsHeight call uses to
                    // find this table, so it has to match that string.
                    table.Comment = "Zeichnung2";
                    table.LeftPadding = 4;
                    column = table.AddColumn("40mm");

                    columnswith = seitenBreite - column.Width.Point;

                    // The label column is 15 mm for fatigue and 12 mm otherwise. The value column
                    // below takes the other width, so the two always add up to 27 mm.
                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        column.Width = "15mm";
                    }
                    else
                    {
                        column.Width = "12mm";
                    }
                    column.Format.Alignment = ParagraphAlignment.Left;


                    // A narrow, centred column that holds only the " = " sign.
                    column = table.AddColumn("5mm");
                    column.Format.Alignment = ParagraphAlignment.Center;

                    column = table.AddColumn();
                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        column.Width = "12mm";
                    }
                    else
                    {
                        column.Width = "15mm";
                    }
                    column.Format.Alignment = ParagraphAlignment.Right;

                    // The unit column (mm, kN or kNm), 8 mm wide and left-aligned.
                    column = table.AddColumn("8mm");
                    column.Format.Alignment = ParagraphAlignment.Left;


                    column = table.AddColumn(columnswith);
                    column.Format.Alignment = ParagraphAlignment.Right;


                    // The first row carries the image in cell 4, merged down over the rows that
                    // follow.
                    p = table.AddRow();

                    // komma is the number of rows that both layouts share below the load values:
                    // the 20 mm spacer, the Raender heading, the four edge rows, the Bauteildicke
                    // heading and the h row, eight in all.
                    int komma = 8;
                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        // Fatigue: MergeDown 10 spans 11 rows. These are the image row, the LF
                        // row, the single nested-table row and the 8 shared rows. If rows are
                        // added or removed, this count must change with them.
                        p.Cells[4].MergeDown = 2 + komma;
                    }
                    else
                    {
                        // Static, seismic and fire: MergeDown 15 spans 16 rows. These are the
                        // image row, the LF row, six N, V and M rows, and the 8 shared rows. The
                        // optional filler row at the end lies outside the merge.
                        p.Cells[4].MergeDown = 7 + komma;

                        if (mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                        {
                            // A chemical anchor adds the sustained-load factor row, so the merge
                            // grows to 16 and spans 17 rows. This check must stay in step with the
                            // one in front of that row.
                            p.Cells[4].MergeDown = 8 + komma;
                        }
                    }



                    // The image paragraph sits in the top cell of the merged range, so it is drawn
                    // beside all the merged rows.
                    paragraph = p.Cells[4].AddParagraph();


                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        // The image bytes are handed to MigraDoc as an in-memory image source
                        // instead of a file path. Fatigue uses a different drawing source
                        // from the other situations.
                        var image = paragraph.AddImage(BildQuelle(getPictureDynamic()));

                        // Paper format Id 0 fixes the image width to the wide column. Any other
                        // format instead fixes the height to the remaining page height minus 3 mm.
                        // For example, 120 remaining gives "117mm".
                        if (sharedMainWindow.mainViewModel.SelectedPapierFormat.Id == 0)
                        {
                            image.Width = columnswith;
                        }
                        else
                        {
                            image.Height = (mainViewModel.HoehePrintAusgleich - 3).ToString() + "mm";
                        }
                        // With the aspect ratio locked, setting only one dimension scales the
                        // other to match.
                        image.LockAspectRatio = true;
                    }
                    else
                    {
                        // Every non-fatigue situation takes its drawing from getPicture and is
                        // sized by the same paper-format rule.
                        var image = paragraph.AddImage(BildQuelle(getPicture()));
                        if (sharedMainWindow.mainViewModel.SelectedPapierFormat.Id == 0)
                        {
                            image.Width = columnswith;
                        }
                        else
                        {
                            image.Height = (mainViewModel.HoehePrintAusgleich - 3).ToString() + "mm";
                        }
                        image.LockAspectRatio = true;
                    }

                    p = table.AddRow();
                    // MergeRight 2 joins columns 0 to 2, so the load-case name can run across
                    // label, " = " and value.
                    p.Cells[0].MergeRight = 2;
                    paragraph = p.Cells[0].AddParagraph();
                    paragraph.AddText(PrintLanguage["LF"].ToString() + ": ");
                    paragraph.AddText(printingEinwirkung.KombiName);

                    if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                    {
                        // Fatigue shows minimum and maximum values side by side. They therefore go
                        // into a nested table inside a single row, instead of the
                        // one-value-per-row layout used otherwise.
                        var p99 = table.AddRow();
                        // MergeRight 3 spans columns 0 to 3. For fatigue these are 15 + 5 + 12 + 8
                        // = 40 mm, which is wide enough for the nested 12 + 13 + 13 = 38 mm table.
                        p99.Cells[0].MergeRight = 3;

                        // The nested table copies the outer table's border, padding and font
                        // settings, but uses a smaller left padding of 2.
                        var table2 = p99.Cells[0].Elements.AddTable();

                        table2.Borders.Visible = tableVisible;
                        table2.TopPadding = 2;
                        table2.BottomPadding = 2;
                        table2.Format.Font.Size = 8;
                        table2.LeftPadding = 2;

                        column = table2.AddColumn();
                        column.Width = "12mm";
                        column.Format.Alignment = ParagraphAlignment.Left;

                        column = table2.AddColumn();
                        column.Width = "13mm";
                        column.Format.Alignment = ParagraphAlignment.Right;

                        column = table2.AddColumn();
                        column.Width = "13mm";
                        column.Format.Alignment = ParagraphAlignment.Right;



                        // Header row. Cell 0 stays empty above the symbol column, and cells 1 and
                        // 2 name the minimum and maximum columns.
                        p = table2.AddRow();

                        paragraph = p.Cells[1].AddParagraph();
                        paragraph.AddText("F");
                        paragraph.AddFormattedText("Ed,Min" + lastingcombi, "tief");
                        paragraph = p.Cells[2].AddParagraph();
                        paragraph.AddText("F");
                        paragraph.AddFormattedText("Ed,Max" + lastingcombi, "tief");

                        // Unit row for the three force rows that follow.
                        p = table2.AddRow();
                        paragraph = p.Cells[1].AddParagraph();
                        paragraph.AddText("[kN]");
                        paragraph = p.Cells[2].AddParagraph();
                        paragraph.AddText("[kN]");


                        p = table2.AddRow();
                        paragraph = p.Cells[0].AddParagraph();
                        paragraph.AddText("N");
                        paragraph.AddFormattedText("z,Ed" + lastingcombi, "tief");
                        paragraph = p.Cells[1].AddParagraph();
                        // Custom format with three sections: positive values get an explicit plus
                        // sign, negative values a minus sign, and zero no sign. For example, 1.5
                        // prints as "+1.50", -0.1234 as "-0.123" and 0 as "0.00".
                        paragraph.AddText(printingEinwirkung.NzdMin.ToString("+0.00#;-0.00#;0.00#"));
                        paragraph = p.Cells[2].AddParagraph();
                        paragraph.AddText(printingEinwirkung.NzdMax.ToString("+0.00#;-0.00#;0.00#"));



                        p = table2.AddRow();
                        paragraph = p.Cells[0].AddParagraph();
                        paragraph.AddText("V");
                        paragraph.AddFormattedText("x,Ed" + lastingcombi, "tief");
                        paragraph = p.Cells[1].AddParagraph();
                        paragraph.AddText(printingEinwirkung.VxdMin.ToString("+0.00#;-0.00#;0.00#"));
                        paragraph = p.Cells[2].AddParagraph();
                        paragraph.AddText(printingEinwirkung.VxdMax.ToString("+0.00#;-0.00#;0.00#"));

                        p = table2.AddRow();
                        paragraph = p.Cells[0].AddParagraph();
                        paragraph.AddText("V");
                        paragraph.AddFormattedText("y,Ed" + lastingcombi, "tief");
                        paragraph = p.Cells[1].AddParagraph();
                        paragraph.AddText(printingEinwirkung.VydMin.ToString("+0.00#;-0.00#;0.00#"));
                        paragraph = p.Cells[2].AddParagraph();
                        paragraph.AddText(printingEinwirkung.VydMax.ToString("+0.00#;-0.00#;0.00#"));

                        // An empty row separating the force block from the moment block.
                        p = table2.AddRow();

                        // Unit row for the three moment rows that follow.
                        p = table2.AddRow();
                        paragraph = p.Cells[1].AddParagraph();
                        paragraph.AddText("[kNm]");
                        paragraph = p.Cells[2].AddParagraph();
                        paragraph.AddText("[kNm]");

                        p = table2.AddRow();
                        paragraph = p.Cells[0].AddParagraph();
                        paragraph.AddText("M");
                        paragraph.AddFormattedText("x,Ed" + lastingcombi, "tief");
                        paragraph = p.Cells[1].AddParagraph();
                        paragraph.AddText(printingEinwirkung.MxdMin.ToString("+0.00#;-0.00#;0.00#"));
                        paragraph = p.Cells[2].AddParagraph();
                        paragraph.AddText(printingEinwirkung.MxdMax.ToString("+0.00#;-0.00#;0.00#"));

                        p = table2.AddRow();
                        paragraph = p.Cells[0].AddParagraph();
                        paragraph.AddText("M");
                        paragraph.AddFormattedText("y,Ed" + lastingcombi, "tief");
                        paragraph = p.Cells[1].AddParagraph();
                        paragraph.AddText(printingEinwirkung.MydMin.ToString("+0.00#;-0.00#;0.00#"));
                        paragraph = p.Cells[2].AddParagraph();
                        paragraph.AddText(printingEinwirkung.MydMax.ToString("+0.00#;-0.00#;0.00#"));

                        p = table2.AddRow();
                        paragraph = p.Cells[0].AddParagraph();
                        paragraph.AddText("M");
                        paragraph.AddFormattedText("z,Ed" + lastingcombi, "tief");
                        paragraph = p.Cells[1].AddParagraph();
                        paragraph.AddText(printingEinwirkung.MzdMin.ToString("+0.00#;-0.00#;0.00#"));
                        paragraph = p.Cells[2].AddParagraph();
                        paragraph.AddText(printingEinwirkung.MzdMax.ToString("+0.00#;-0.00#;0.00#"));
                    }
                    else
                    {
                        // Non-fatigue layout: one row per force or moment component, with the
                        // symbol in cell 0, " = " in cell 1, the value in cell 2 and the unit in
                        // cell 3.
                        p = table.AddRow();
                        paragraph = p.Cells[0].AddParagraph();
                        paragraph.AddText("N");
                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            paragraph.AddFormattedText("z,Ed,Min" + lastingcombi, "tief");
                        }
                        else
                        {
                            paragraph.AddFormattedText("z,Ed" + lastingcombi, "tief");
                        }
                        paragraph = p.Cells[1].AddParagraph();
                        paragraph.AddText(" = ");
                        paragraph = p.Cells[2].AddParagraph();
                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            paragraph.AddText(printingEinwirkung.NzdMin.ToString("+0.00#;-0.00#;0.00#"));
                        }
                        else
                        {
                            // The single-value format "0.00#" has no sign section, so only
                            // negative values get a sign. For example, 12.3456 prints as "12.346"
                            // and -4 as "-4.00".
                            paragraph.AddText(printingEinwirkung.Nzd.ToString("0.00#"));
                        }
                        paragraph = p.Cells[3].AddParagraph();
                        paragraph.AddText(PrintLanguage["kN"].ToString());


                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            p = table.AddRow();
                            paragraph = p.Cells[0].AddParagraph();
                            paragraph.AddText("N");
                            paragraph.AddFormattedText("z,Ed,Max" + lastingcombi, "tief");
                            paragraph = p.Cells[1].AddParagraph();
                            paragraph.AddText(" = ");
                            paragraph = p.Cells[2].AddParagraph();
                            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                            {
                                paragraph.AddText(printingEinwirkung.NzdMax.ToString("+0.00#;-0.00#;0.00#"));
                            }
                            else
                            {
                                paragraph.AddText(printingEinwirkung.Nzd.ToString("0.00#"));
                            }
                            paragraph = p.Cells[3].AddParagraph();
                            paragraph.AddText(PrintLanguage["kN"].ToString());
                        }



                        // Shear force in x, with the same cell layout and unit as the normal-force
                        // row.
                        p = table.AddRow();
                        paragraph = p.Cells[0].AddParagraph();
                        paragraph.AddText("V");
                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            paragraph.AddFormattedText("x,Ed,Min" + lastingcombi, "tief");
                        }
                        else
                        {
                            paragraph.AddFormattedText("x,Ed" + lastingcombi, "tief");
                        }
                        paragraph = p.Cells[1].AddParagraph();
                        paragraph.AddText(" = ");
                        paragraph = p.Cells[2].AddParagraph();
                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            paragraph.AddText(printingEinwirkung.VxdMin.ToString("+0.00#;-0.00#;0.00#"));
                        }
                        else
                        {
                            paragraph.AddText(printingEinwirkung.Vxd.ToString("0.00#"));
                        }
                        paragraph = p.Cells[3].AddParagraph();
                        paragraph.AddText(PrintLanguage["kN"].ToString());


                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            p = table.AddRow();
                            paragraph = p.Cells[0].AddParagraph();
                            paragraph.AddText("V");
                            paragraph.AddFormattedText("x,Ed,Max" + lastingcombi, "tief");
                            paragraph = p.Cells[1].AddParagraph();
                            paragraph.AddText(" = ");
                            paragraph = p.Cells[2].AddParagraph();
                            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                            {
                                paragraph.AddText(printingEinwirkung.VxdMax.ToString("+0.00#;-0.00#;0.00#"));
                            }
                            else
                            {
                                paragraph.AddText(printingEinwirkung.Vxd.ToString("0.00#"));
                            }
                            paragraph = p.Cells[3].AddParagraph();
                            paragraph.AddText(PrintLanguage["kN"].ToString());
                        }



                        // Shear force in y, the last force row before the moment rows.
                        p = table.AddRow();
                        paragraph = p.Cells[0].AddParagraph();
                        paragraph.AddText("V");
                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            paragraph.AddFormattedText("y,Ed,Min" + lastingcombi, "tief");
                        }
                        else
                        {
                            paragraph.AddFormattedText("y,Ed" + lastingcombi, "tief");
                        }
                        paragraph = p.Cells[1].AddParagraph();
                        paragraph.AddText(" = ");
                        paragraph = p.Cells[2].AddParagraph();
                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            paragraph.AddText(printingEinwirkung.VydMin.ToString("+0.00#;-0.00#;0.00#"));
                        }
                        else
                        {
                            paragraph.AddText(printingEinwirkung.Vyd.ToString("0.00#"));
                        }
                        paragraph = p.Cells[3].AddParagraph();
                        paragraph.AddText(PrintLanguage["kN"].ToString());

                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            p = table.AddRow();
                            paragraph = p.Cells[0].AddParagraph();
                            paragraph.AddText("V");
                            paragraph.AddFormattedText("y,Ed,Max" + lastingcombi, "tief");
                            paragraph = p.Cells[1].AddParagraph();
                            paragraph.AddText(" = ");
                            paragraph = p.Cells[2].AddParagraph();
                            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                            {
                                paragraph.AddText(printingEinwirkung.VydMax.ToString("+0.00#;-0.00#;0.00#"));
                            }
                            else
                            {
                                paragraph.AddText(printingEinwirkung.Vyd.ToString("0.00#"));
                            }
                            paragraph = p.Cells[3].AddParagraph();
                            paragraph.AddText(PrintLanguage["kN"].ToString());
                        }



                        // The moment rows follow the same pattern as the force rows, with kNm as
                        // the unit.
                        p = table.AddRow();
                        paragraph = p.Cells[0].AddParagraph();
                        paragraph.AddText("M");
                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            paragraph.AddFormattedText("x,Ed,Min" + lastingcombi, "tief");
                        }
                        else
                        {
                            paragraph.AddFormattedText("x,Ed" + lastingcombi, "tief");
                        }
                        paragraph = p.Cells[1].AddParagraph();
                        paragraph.AddText(" = ");
                        paragraph = p.Cells[2].AddParagraph();
                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            paragraph.AddText(printingEinwirkung.MxdMin.ToString("+0.00#;-0.00#;0.00#"));
                        }
                        else
                        {
                            paragraph.AddText(printingEinwirkung.Mxd.ToString("0.00#"));
                        }
                        paragraph = p.Cells[3].AddParagraph();
                        paragraph.AddText(PrintLanguage["kNm"].ToString());

                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            p = table.AddRow();
                            paragraph = p.Cells[0].AddParagraph();
                            paragraph.AddText("M");
                            paragraph.AddFormattedText("x,Ed,Max" + lastingcombi, "tief");
                            paragraph = p.Cells[1].AddParagraph();
                            paragraph.AddText(" = ");
                            paragraph = p.Cells[2].AddParagraph();
                            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                            {
                                paragraph.AddText(printingEinwirkung.MxdMax.ToString("+0.00#;-0.00#;0.00#"));
                            }
                            else
                            {
                                paragraph.AddText(printingEinwirkung.Mxd.ToString("0.00#"));
                            }
                            paragraph = p.Cells[3].AddParagraph();
                            paragraph.AddText(PrintLanguage["kNm"].ToString());
                        }


                        p = table.AddRow();
                        paragraph = p.Cells[0].AddParagraph();
                        paragraph.AddText("M");
                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            paragraph.AddFormattedText("y,Ed,Min" + lastingcombi, "tief");
                        }
                        else
                        {
                            paragraph.AddFormattedText("y,Ed" + lastingcombi, "tief");
                        }
                        paragraph = p.Cells[1].AddParagraph();
                        paragraph.AddText(" = ");
                        paragraph = p.Cells[2].AddParagraph();
                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            paragraph.AddText(printingEinwirkung.MydMin.ToString("+0.00#;-0.00#;0.00#"));
                        }
                        else
                        {
                            paragraph.AddText(printingEinwirkung.Myd.ToString("0.00#"));
                        }
                        paragraph = p.Cells[3].AddParagraph();
                        paragraph.AddText(PrintLanguage["kNm"].ToString());


                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            p = table.AddRow();
                            paragraph = p.Cells[0].AddParagraph();
                            paragraph.AddText("M");
                            paragraph.AddFormattedText("y,Ed,Max" + lastingcombi, "tief");
                            paragraph = p.Cells[1].AddParagraph();
                            paragraph.AddText(" = ");
                            paragraph = p.Cells[2].AddParagraph();
                            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                            {
                                paragraph.AddText(printingEinwirkung.MydMax.ToString("+0.00#;-0.00#;0.00#"));
                            }
                            else
                            {
                                paragraph.AddText(printingEinwirkung.Myd.ToString("0.00#"));
                            }
                            paragraph = p.Cells[3].AddParagraph();
                            paragraph.AddText(PrintLanguage["kNm"].ToString());
                        }



                        p = table.AddRow();
                        paragraph = p.Cells[0].AddParagraph();
                        paragraph.AddText("M");
                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            paragraph.AddFormattedText("z,Ed,Min" + lastingcombi, "tief");
                        }
                        else
                        {
                            paragraph.AddFormattedText("z,Ed" + lastingcombi, "tief");
                        }
                        paragraph = p.Cells[1].AddParagraph();
                        paragraph.AddText(" = ");
                        paragraph = p.Cells[2].AddParagraph();
                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            paragraph.AddText(printingEinwirkung.MzdMin.ToString("+0.00#;-0.00#;0.00#"));
                        }
                        else
                        {
                            paragraph.AddText(printingEinwirkung.Mzd.ToString("0.00#"));
                        }
                        paragraph = p.Cells[3].AddParagraph();
                        paragraph.AddText(PrintLanguage["kNm"].ToString());


                        if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                        {
                            p = table.AddRow();
                            paragraph = p.Cells[0].AddParagraph();
                            paragraph.AddText("M");
                            paragraph.AddFormattedText("z,Ed,Max" + lastingcombi, "tief");
                            paragraph = p.Cells[1].AddParagraph();
                            paragraph.AddText(" = ");
                            paragraph = p.Cells[2].AddParagraph();
                            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
                            {
                                paragraph.AddText(printingEinwirkung.MzdMax.ToString("+0.00#;-0.00#;0.00#"));
                            }
                            else
                            {
                                paragraph.AddText(printingEinwirkung.Mzd.ToString("0.00#"));
                            }
                            paragraph = p.Cells[3].AddParagraph();
                            paragraph.AddText(PrintLanguage["kNm"].ToString());
                        }

                        // The sustained-load factor row is the extra row counted in the merge at
                        // the chemical-anchor check above. It has no unit cell.
                        if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                        {
                            p = table.AddRow();
                            paragraph = p.Cells[0].AddParagraph();
                            paragraph.AddFormattedText("a", "symbol");
                            paragraph.AddFormattedText("sus" + lastingcombi, "tief");
                            paragraph = p.Cells[1].AddParagraph();
                            paragraph.AddText(" = ");
                            paragraph = p.Cells[2].AddParagraph();
                            paragraph.AddText(printingEinwirkung.AlphaSus.ToString("0.0#"));
                        }
                    }


                    // A fixed 20 mm gap between the load values and the edge-distance block.
                    // RowHeightRule.Exactly keeps it from growing or shrinking.
                    p = table.AddRow();
                    p.Height = "20mm";
                    p.HeightRule = RowHeightRule.Exactly;


                    p = table.AddRow();
                    // The heading spans columns 0 to 3, so it is not cut off by the narrow label
                    // column.
                    p.Cells[0].MergeRight = 3;
                    paragraph = p.Cells[0].AddParagraph();
                    paragraph.AddText(PrintLanguage["Raender"].ToString() + ": ");

                    p = table.AddRow();
                    paragraph = p.Cells[0].AddParagraph();
                    paragraph.AddText("c");
                    paragraph.AddFormattedText("x-", "tief");
                    paragraph = p.Cells[1].AddParagraph();
                    paragraph.AddText(" = ");
                    // When an edge is checked, its distance prints with "0.#" and "mm": 150 prints
                    // as "150" and 62.5 as "62.5". When unchecked, an enlarged ∞ at 12 pt appears
                    // in the value cell and the unit cell stays empty.
                    if (sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked)
                    {
                        paragraph = p.Cells[2].AddParagraph();
                        paragraph.AddText(sharedMainWindow.mainViewModel.InputViewModel.RandCxMinusText.ToString("0.#"));
                        paragraph = p.Cells[3].AddParagraph();
                        paragraph.AddText(PrintLanguage["mm"].ToString());
                    }
                    else
                    {
                        paragraph = p.Cells[2].AddParagraph();
                        paragraph.AddText("∞");
                        paragraph.Format.Font.Size = 12;
                    }


                    // The four edges are listed in the order x-, x+, y+, y-, each read from its
                    // own checkbox and value.
                    p = table.AddRow();
                    paragraph = p.Cells[0].AddParagraph();
                    paragraph.AddText("c");
                    paragraph.AddFormattedText("x+", "tief");
                    paragraph = p.Cells[1].AddParagraph();
                    paragraph.AddText(" = ");
                    if (sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked)
                    {
                        paragraph = p.Cells[2].AddParagraph();
                        paragraph.AddText(sharedMainWindow.mainViewModel.InputViewModel.RandCxPlusText.ToString("0.#"));
                        paragraph = p.Cells[3].AddParagraph();
                        paragraph.AddText(PrintLanguage["mm"].ToString());
                    }
                    else
                    {
                        paragraph = p.Cells[2].AddParagraph();
                        paragraph.AddText("∞");
                        paragraph.Format.Font.Size = 12;
                    }


                    p = table.AddRow();
                    paragraph = p.Cells[0].AddParagraph();
                    paragraph.AddText("c");
                    paragraph.AddFormattedText("y+", "tief");
                    paragraph = p.Cells[1].AddParagraph();
                    paragraph.AddText(" = ");
                    if (sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked)
                    {
                        paragraph = p.Cells[2].AddParagraph();
                        paragraph.AddText(sharedMainWindow.mainViewModel.InputViewModel.RandCyPlusText.ToString("0.#"));
                        paragraph = p.Cells[3].AddParagraph();
                        paragraph.AddText(PrintLanguage["mm"].ToString());
                    }
                    else
                    {
                        paragraph = p.Cells[2].AddParagraph();
                        paragraph.AddText("∞");
                        paragraph.Format.Font.Size = 12;
                    }

                    p = table.AddRow();
                    paragraph = p.Cells[0].AddParagraph();
                    paragraph.AddText("c");
                    paragraph.AddFormattedText("y-", "tief");
                    paragraph = p.Cells[1].AddParagraph();
                    paragraph.AddText(" = ");

                    if (sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked)
                    {
                        paragraph = p.Cells[2].AddParagraph();
                        paragraph.AddText(sharedMainWindow.mainViewModel.InputViewModel.RandCyMinusText.ToString("0.#"));
                        paragraph = p.Cells[3].AddParagraph();
                        paragraph.AddText(PrintLanguage["mm"].ToString());
                    }
                    else
                    {
                        paragraph = p.Cells[2].AddParagraph();
                        paragraph.AddText("∞");
                        paragraph.Format.Font.Size = 12;
                    }




                    p = table.AddRow();
                    // The member-thickness heading spans columns 0 to 3, like the edge heading.
                    p.Cells[0].MergeRight = 3;
                    paragraph = p.Cells[0].AddParagraph();
                    paragraph.AddText(PrintLanguage["Bauteildicke"].ToString() + ": ");

                    p = table.AddRow();
                    paragraph = p.Cells[0].AddParagraph();
                    paragraph.AddText("h");
                    paragraph = p.Cells[1].AddParagraph();
                    paragraph.AddText(" = ");
                    paragraph = p.Cells[2].AddParagraph();
                    // Thickness uses "0.#", so 200 prints as "200" and 180.5 as "180.5".
                    paragraph.AddText(sharedMainWindow.mainViewModel.InputViewModel.DickehText.ToString("0.#"));
                    paragraph = p.Cells[3].AddParagraph();
                    paragraph.AddText(PrintLanguage["mm"].ToString());


                    // Only paper format Id 0 gets a filler row. Other formats have already spent
                    // the remaining height on the image.
                    if (sharedMainWindow.mainViewModel.SelectedPapierFormat.Id == 0)
                    {
                        // Measured before the filler row is added, so the budget covers only the
                        // content rows. The result is subtracted from what the first table left.
                        var hoehe2 = getDocumentObjectsHeight(document, "Zeichnung2");

                        sharedMainWindow.mainViewModel.HoehePrintAusgleich = sharedMainWindow.mainViewModel.HoehePrintAusgleich - hoehe2;

                        // The filler row gets exactly the height that remains, which pads the
                        // drawing table to the bottom of the page. For example, 35.5 remaining
                        // gives "35.5mm".
                        p = table.AddRow();
                        p.Height = mainViewModel.HoehePrintAusgleich.ToString() + "mm";
                        p.HeightRule = RowHeightRule.Exactly;
                    }
                }

            }
        }

    }
}
