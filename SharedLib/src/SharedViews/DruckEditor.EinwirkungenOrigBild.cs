/*
 * Builds two parts of a MigraDoc print document for the DruckEditor window: the actions
 * ("Einwirkungen") block with its drawing, and the overview picture for the fastening point.
 * print12_Einwirkungen_Orig writes a two-column table describing the selected action type and its
 * extra parameters. It then writes a five-column table that lists the design loads, edge distances
 * and member thickness on the left, with the drawing in a right-hand cell merged down over those
 * rows. Both methods read static state of the class (printingEinwirkung, ivm, sharedMainWindow,
 * PrintLanguage, tableVisible) and append to document.LastSection, so the document needs at least
 * one section. They also share the height budget HoehePrintAusgleich on the main view model: each
 * measured table is subtracted from it, and the remainder sizes the image on paper formats other
 * than Id 0. On format 0 it sets the height of a final filler row instead, so the order of calls
 * changes the result.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using Newtonsoft.Json;
using SharedLib.Backend;
using SharedLib.ViewModels;
using System;
using System.Windows;
using System.Windows.Markup;
using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Appends the actions heading and two tables to the last section. It branches on
        /// printingEinwirkung.SelectedEinwirkung.Id: seismic, fire and fatigue each get their own
        /// detail text, and every other Id is printed as static/quasi-static. Fatigue also doubles
        /// each load row into Min and Max rows. Between the two tables the height budget is reduced
        /// by the first table's measured height, so the image in the second table can only use what
        /// is left.
        /// </summary>
        public static void print12_Einwirkungen_Orig(Document document)
        {
            // Usable text width in points: page width minus left and right margins. For example, a
            // 595 pt wide page with 70 pt and 57 pt margins gives 468 pt; both tables size their
            // last column from this value.
            double contentWidth = document.LastSection.PageSetup.PageWidth.Point
                - document.LastSection.PageSetup.LeftMargin.Point
                - document.LastSection.PageSetup.RightMargin.Point; //in Punkt

            // The heading goes into the section before the table; the same variable is reused
            // below for each cell paragraph.
            var paragraph = document.LastSection.AddParagraph(PrintLanguage["Einwirkungen"].ToString(), "Heading2");

            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            // The Comment string is the key that getDocumentObjectsHeight uses below to find this
            // table when measuring it.
            table.Comment = "Einwirkungen";

            // A fixed 40 mm label column plus a second column taking the rest (40 mm is about
            // 113.4 pt), so the table spans exactly contentWidth.
            Column column = table.AddColumn();
            column.Width = "40mm";

            double col2Width = contentWidth - column.Width.Point;
            table.AddColumn(col2Width);

            // Suffix appended to the subscripts of symbols in both tables, e.g. "sus,Ed" becomes
            // "sus,Ed,eq" for seismic; it stays empty for fatigue and static actions.
            string combName = "";
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.EQ_Seismisch)
            {
                combName = ",eq";
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FI_Brand)
            {
                combName = ",fi";
            }
            // A 2 mm spacer row; HeightRule.Exactly stops MigraDoc from growing it to fit the
            // font.
            Row row = table.AddRow();
            row.Height = "2mm";
            row.HeightRule = RowHeightRule.Exactly;
            // Label row. Top alignment keeps the label on the first line when the value cell wraps
            // over several line breaks.
            row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Einwirkungen"].ToString() + ":");
            paragraph = row.Cells[1].AddParagraph();
            // Names the action type; the default branch covers every Id other than the three
            // listed cases.
            switch (printingEinwirkung.SelectedEinwirkung.Id)
            {
                case (int)SharedLib.Backend.Einwirkungen.EinwTyp.EQ_Seismisch:
                    paragraph.AddText(PrintLanguage["Seismische_Beanspruchung"].ToString());
                    break;
                case (int)SharedLib.Backend.Einwirkungen.EinwTyp.FI_Brand:
                    paragraph.AddText(PrintLanguage["Beanspruchung_unter_Brand"].ToString());
                    break;
                case (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant:
                    paragraph.AddText(PrintLanguage["Ermuedungsrelevante_Beanspruchung"].ToString());
                    break;
                default:
                    paragraph.AddText(PrintLanguage["Statisch_quasistatische_Einwirkungen"].ToString());
                    break;
            }
            // The detail text after the type name differs per action type; each branch ends with
            // the eccentricities, and some add more parameters.
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.EQ_Seismisch)
            {
                paragraph.AddText(" | " + PrintLanguage["seismische_Leistungskategorie"].ToString() + ": ");
                // Category Id 1 prints C1; any other Id prints C2.
                if (ivm.SelectedSeismLeistungskat.Id == 1)
                {
                    paragraph.AddText(PrintLanguage["katC1"].ToString());
                }
                else
                {
                    paragraph.AddText(PrintLanguage["katC2"].ToString());
                }
                // The required displacement is added only for category Id 2.
                if (ivm.SelectedSeismLeistungskat.Id == 2)
                {
                    // When both tension and shear are present, the displacements start on a new
                    // line and are separated by ";  ". With only one present, it follows on the
                    // same line after " | ". With neither flag set, only the label is written.
                    if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden && printingEinwirkung.Ergebnis.QuerkraefteVorhanden == true)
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
                        paragraph.AddFormattedText("d", "symbol");
                        paragraph.AddFormattedText("N,req", "tief");
                        // "0.00" always shows two decimals, e.g. 0.5 becomes "0.50".
                        paragraph.AddText(" = " + printingEinwirkung.Ergebnis.DeltaN.ToString("0.00") + " " + PrintLanguage["mm"].ToString());
                    }
                    if (printingEinwirkung.Ergebnis.ZugkraefteVorhanden && printingEinwirkung.Ergebnis.QuerkraefteVorhanden == true)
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
                // For seismic, the eccentricities start on their own line. "0.##" drops trailing
                // zeros, e.g. 12.345 becomes "12.35" and 10 becomes "10".
                paragraph.AddLineBreak();
                paragraph.AddText(PrintLanguage["Exzentrischer_Lastangriff"].ToString() + ": ");
                paragraph.AddText("e");
                paragraph.AddFormattedText("x", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText(ivm.ExzentricXText.ToString("0.##") + " " + PrintLanguage["mm"].ToString() + "; ");
                paragraph.AddText("e");
                paragraph.AddFormattedText("y", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText(ivm.ExzentricYText.ToString("0.##") + " " + PrintLanguage["mm"].ToString() + "; ");
                // The sustained-load factor is shown only for chemical anchors; here it follows
                // the eccentricities on the same line, after " | ".
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    paragraph.AddText(" | " + PrintLanguage["Einfluss_einer_Dauerlast"].ToString() + ": ");
                    paragraph.AddFormattedText("a", "symbol");
                    paragraph.AddFormattedText("sus,Ed" + combName, "tief");
                    paragraph.AddText(" = ");
                    // "0.0#" keeps one to two decimals, e.g. 1 becomes "1.0" and 0.75 stays
                    // "0.75".
                    paragraph.AddText(printingEinwirkung.AlphaSus.ToString("0.0#"));
                }
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FI_Brand)
            {
                paragraph.AddText(" | " + PrintLanguage["Feuerwiderstandsdauer"].ToString() + ": ");
                // There is no default case, so an Id outside the four listed durations leaves the
                // text after the label empty.
                switch (ivm.SelectedFws.Id)
                {
                    case (int)InputViewModel.Feuerwiderstandsdauer.fws30:
                        paragraph.AddText(PrintLanguage["fws30"].ToString());
                        break;
                    case (int)InputViewModel.Feuerwiderstandsdauer.fws60:
                        paragraph.AddText(PrintLanguage["fws60"].ToString());
                        break;
                    case (int)InputViewModel.Feuerwiderstandsdauer.fws90:
                        paragraph.AddText(PrintLanguage["fws90"].ToString());
                        break;
                    case (int)InputViewModel.Feuerwiderstandsdauer.fws120:
                        paragraph.AddText(PrintLanguage["fws120"].ToString());
                        break;
                }
                paragraph.AddLineBreak();
                paragraph.AddText(PrintLanguage["Brandbeanspruchung"].ToString() + ": ");
                // Id 0 means exposure from one side; any other Id is printed as exposure from more
                // than one side.
                if (ivm.SelectedBrandEinseitig.Id == 0)
                {
                    paragraph.AddText(PrintLanguage["von_einer_Seite"].ToString());
                }
                else
                {
                    paragraph.AddText(PrintLanguage["von_mehr_als_einer_Seite"].ToString());
                }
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
            else if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                // The load cycle count is concatenated with its default ToString, without a format
                // string.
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
                // Static/quasi-static and any unlisted type: eccentricities only, plus the
                // sustained-load factor for chemical anchors.
                paragraph.AddText(" | " + PrintLanguage["Exzentrischer_Lastangriff"].ToString() + ": ");
                paragraph.AddText("e");
                paragraph.AddFormattedText("x", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText(ivm.ExzentricXText.ToString("0.##") + " " + PrintLanguage["mm"].ToString() + "; ");
                paragraph.AddText("e");
                paragraph.AddFormattedText("y", "tief");
                paragraph.AddText(" = ");
                paragraph.AddText(ivm.ExzentricYText.ToString("0.##") + " " + PrintLanguage["mm"].ToString() + "; ");
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    // Unlike the seismic branch, the sustained-load factor starts on a new line
                    // here.
                    paragraph.AddLineBreak();
                    paragraph.AddText(PrintLanguage["Einfluss_einer_Dauerlast"].ToString() + ": ");
                    paragraph.AddFormattedText("a", "symbol");
                    paragraph.AddFormattedText("sus,Ed" + combName, "tief");
                    paragraph.AddText(" = ");
                    paragraph.AddText(printingEinwirkung.AlphaSus.ToString("0.0#"));
                }
            }
            // Measured only after the first table is complete, so the amount subtracted from the
            // shared budget includes every detail line written above. Moving this call earlier
            // would leave more height for the image and the filler row than the page holds.
            double einwirkungenY = getDocumentObjectsHeight(document, "Einwirkungen");
            sharedMainWindow.mainViewModel.HoehePrintAusgleich = sharedMainWindow.mainViewModel.HoehePrintAusgleich - einwirkungenY;

            // The second table's Comment "Zeichnung" is again the key for measuring it at the end.
            table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            table.Comment = "Zeichnung";
            column = table.AddColumn();
            column.Width = "40mm";

            // col2Width is taken from the initial 40 mm before column 0 is narrowed. The four
            // narrow columns sum to 40 mm either way (12+5+15+8 or 15+5+12+8), so the last column
            // brings the total width back to exactly contentWidth.
            col2Width = contentWidth - column.Width.Point;
            // Fatigue swaps the widths of the symbol column and the value column: the symbol
            // column gets 15 mm and the value column 12 mm, otherwise the other way round.
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                column.Width = "15mm";
            }
            else
            {
                column.Width = "12mm";
            }
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn();
            column.Width = "5mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            column = table.AddColumn();
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                column.Width = "12mm";
            }
            else
            {
                column.Width = "15mm";
            }
            column.Format.Alignment = ParagraphAlignment.Right;

            column = table.AddColumn();
            column.Width = "8mm";
            column.Format.Alignment = ParagraphAlignment.Left;

            // The fifth column holds the drawing; its right alignment applies to the image
            // paragraph.
            column = table.AddColumn(col2Width);
            column.Format.Alignment = ParagraphAlignment.Right;
            row = table.AddRow();

            // MergeDown counts the rows added below the first row. Without fatigue and without a
            // chemical anchor this is LF, six load rows, the 20 mm spacer, the edges heading, four
            // edge rows, the thickness heading and the h row: 15 rows, which is 7+8. A chemical
            // anchor adds the alpha row, giving 8+8. Adding or removing rows below requires
            // updating these counts.
            int correctionOffset = 8;
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                row.Cells[4].MergeDown = 13 + correctionOffset;
            }
            else
            {
                row.Cells[4].MergeDown = 7 + correctionOffset;
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
                {
                    row.Cells[4].MergeDown = 8 + correctionOffset;
                }
            }

            paragraph = row.Cells[4].AddParagraph();
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                // Fatigue uses the picture from getPictureDynamic, the other types use getPicture;
                // both pass through BildQuelle before being added.
                var image = paragraph.AddImage(BildQuelle(getPictureDynamic()));

                // Paper format Id 0 fixes the image width to the drawing column. Other formats fix
                // the height to the remaining budget minus 3 mm, e.g. 120 left gives "117mm".
                if (sharedMainWindow.mainViewModel.SelectedPapierFormat.Id== 0)
                {
                    image.Width = col2Width;
                }
                else
                {
                    image.Height = (sharedMainWindow.mainViewModel.HoehePrintAusgleich - 3).ToString() + "mm";
                }
                
                // With the aspect ratio locked, the dimension that is not set follows the one that
                // is.
                image.LockAspectRatio = true;
            }
            else
            {
                var image = paragraph.AddImage(BildQuelle(getPicture()));
                if (sharedMainWindow.mainViewModel.SelectedPapierFormat.Id == 0)
                {
                    image.Width = col2Width;
                }
                else
                {
                    image.Height = (sharedMainWindow.mainViewModel.HoehePrintAusgleich - 3).ToString() + "mm";
                }
                
                image.LockAspectRatio = true;
            }

            row = table.AddRow();
            // The load-case row merges cells 0 to 2 so the combination name can use their combined
            // width.
            row.Cells[0].MergeRight = 2;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["LF"].ToString() + ": ");
            paragraph.AddText(printingEinwirkung.KombiName);
            row = table.AddRow();
            // Each value row has the layout: symbol with subscript, " = ", number, unit.
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("N");
            // Fatigue prints a Min row here and a matching Max row right after it; the other types
            // print a single design value.
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                paragraph.AddFormattedText("z,Ed,Min" + combName, "tief");
            }
            else
            {
                paragraph.AddFormattedText("z,Ed" + combName, "tief");
            }
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(" = ");
            paragraph = row.Cells[2].AddParagraph();
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                // Three format sections, for positive, negative and zero: 1.5 becomes "+1.50",
                // -2.1234 becomes "-2.123", 0 becomes "0.00".
                paragraph.AddText(printingEinwirkung.NzdMin.ToString("+0.00#;-0.00#;0.00#"));
            }
            else
            {
                // Without fatigue, no sign is forced: 1.5 becomes "1.50" and negative values keep
                // their minus sign.
                paragraph.AddText(printingEinwirkung.Nzd.ToString("0.00#"));
            }
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText(PrintLanguage["kN"].ToString());
            // Second row of the pair for fatigue: the maximum tension.
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                row = table.AddRow();
                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddText("N");
                paragraph.AddFormattedText("z,Ed,Max" + combName, "tief");
                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddText(" = ");
                paragraph = row.Cells[2].AddParagraph();
                if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
                {
                    paragraph.AddText(printingEinwirkung.NzdMax.ToString("+0.00#;-0.00#;0.00#"));
                }
                else
                {
                    paragraph.AddText(printingEinwirkung.Nzd.ToString("0.00#"));
                }
                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["kN"].ToString());
            }
            // Shear in x, built the same way as the tension rows.
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("V");
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                paragraph.AddFormattedText("x,Ed,Min" + combName, "tief");
            }
            else
            {
                paragraph.AddFormattedText("x,Ed" + combName, "tief");
            }
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(" = ");
            paragraph = row.Cells[2].AddParagraph();
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                paragraph.AddText(printingEinwirkung.VxdMin.ToString("+0.00#;-0.00#;0.00#"));
            }
            else
            {
                paragraph.AddText(printingEinwirkung.Vxd.ToString("0.00#"));
            }
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText(PrintLanguage["kN"].ToString());
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                row = table.AddRow();
                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddText("V");
                paragraph.AddFormattedText("x,Ed,Max" + combName, "tief");
                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddText(" = ");
                paragraph = row.Cells[2].AddParagraph();
                if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
                {
                    paragraph.AddText(printingEinwirkung.VxdMax.ToString("+0.00#;-0.00#;0.00#"));
                }
                else
                {
                    paragraph.AddText(printingEinwirkung.Vxd.ToString("0.00#"));
                }
                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["kN"].ToString());
            }
            // Shear in y, built the same way.
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("V");
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                paragraph.AddFormattedText("y,Ed,Min" + combName, "tief");
            }
            else
            {
                paragraph.AddFormattedText("y,Ed" + combName, "tief");
            }
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(" = ");
            paragraph = row.Cells[2].AddParagraph();
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                paragraph.AddText(printingEinwirkung.VydMin.ToString("+0.00#;-0.00#;0.00#"));
            }
            else
            {
                paragraph.AddText(printingEinwirkung.Vyd.ToString("0.00#"));
            }
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText(PrintLanguage["kN"].ToString());
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                row = table.AddRow();
                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddText("V");
                paragraph.AddFormattedText("y,Ed,Max" + combName, "tief");
                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddText(" = ");
                paragraph = row.Cells[2].AddParagraph();
                if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
                {
                    paragraph.AddText(printingEinwirkung.VydMax.ToString("+0.00#;-0.00#;0.00#"));
                }
                else
                {
                    paragraph.AddText(printingEinwirkung.Vyd.ToString("0.00#"));
                }
                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["kN"].ToString());
            }
            // Moment rows use the kNm unit instead of kN.
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("M");
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                paragraph.AddFormattedText("x,Ed,Min" + combName, "tief");
            }
            else
            {
                paragraph.AddFormattedText("x,Ed" + combName, "tief");
            }
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(" = ");
            paragraph = row.Cells[2].AddParagraph();
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                paragraph.AddText(printingEinwirkung.MxdMin.ToString("+0.00#;-0.00#;0.00#"));
            }
            else
            {
                paragraph.AddText(printingEinwirkung.Mxd.ToString("0.00#"));
            }
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText(PrintLanguage["kNm"].ToString());
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                row = table.AddRow();
                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddText("M");
                paragraph.AddFormattedText("x,Ed,Max" + combName, "tief");
                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddText(" = ");
                paragraph = row.Cells[2].AddParagraph();
                if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
                {
                    paragraph.AddText(printingEinwirkung.MxdMax.ToString("+0.00#;-0.00#;0.00#"));
                }
                else
                {
                    paragraph.AddText(printingEinwirkung.Mxd.ToString("0.00#"));
                }
                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["kNm"].ToString());
            }
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("M");
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                paragraph.AddFormattedText("y,Ed,Min" + combName, "tief");
            }
            else
            {
                paragraph.AddFormattedText("y,Ed" + combName, "tief");
            }
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(" = ");
            paragraph = row.Cells[2].AddParagraph();
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                paragraph.AddText(printingEinwirkung.MydMin.ToString("+0.00#;-0.00#;0.00#"));
            }
            else
            {
                paragraph.AddText(printingEinwirkung.Myd.ToString("0.00#"));
            }
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText(PrintLanguage["kNm"].ToString());
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                row = table.AddRow();
                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddText("M");
                paragraph.AddFormattedText("y,Ed,Max" + combName, "tief");
                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddText(" = ");
                paragraph = row.Cells[2].AddParagraph();
                if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
                {
                    paragraph.AddText(printingEinwirkung.MydMax.ToString("+0.00#;-0.00#;0.00#"));
                }
                else
                {
                    paragraph.AddText(printingEinwirkung.Myd.ToString("0.00#"));
                }
                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["kNm"].ToString());
            }
            // Moment about z, the last load row before the optional sustained-load factor.
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("M");
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                paragraph.AddFormattedText("z,Ed,Min" + combName, "tief");
            }
            else
            {
                paragraph.AddFormattedText("z,Ed" + combName, "tief");
            }
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(" = ");
            paragraph = row.Cells[2].AddParagraph();
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                paragraph.AddText(printingEinwirkung.MzdMin.ToString("+0.00#;-0.00#;0.00#"));
            }
            else
            {
                paragraph.AddText(printingEinwirkung.Mzd.ToString("0.00#"));
            }
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText(PrintLanguage["kNm"].ToString());
            if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
            {
                row = table.AddRow();
                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddText("M");
                paragraph.AddFormattedText("z,Ed,Max" + combName, "tief");
                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddText(" = ");
                paragraph = row.Cells[2].AddParagraph();
                if (printingEinwirkung.SelectedEinwirkung.Id == (int)SharedLib.Backend.Einwirkungen.EinwTyp.FR_Ermuedungsrelevant)
                {
                    paragraph.AddText(printingEinwirkung.MzdMax.ToString("+0.00#;-0.00#;0.00#"));
                }
                else
                {
                    paragraph.AddText(printingEinwirkung.Mzd.ToString("0.00#"));
                }
                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["kNm"].ToString());
            }
            // Only for chemical anchors. This row is one of the rows counted in the MergeDown of
            // the drawing cell.
            if (sharedMainWindow.mainViewModel.SelectedAnchor.Type_ChemicalAnchor)
            {
                row = table.AddRow();
                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddFormattedText("a", "symbol");
                paragraph.AddFormattedText("sus" + combName, "tief");
                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddText(" = ");
                paragraph = row.Cells[2].AddParagraph();
                // Printed with "0.0#", the same format as in the first table.
                paragraph.AddText(printingEinwirkung.AlphaSus.ToString("0.0#"));
            }
            // A fixed 20 mm gap between the loads and the edge distances, kept exactly at that
            // height.
            row = table.AddRow();
            row.Height = "20mm";
            row.HeightRule = RowHeightRule.Exactly;
            // The heading row merges cells 0 to 3 so the label is not cut to the symbol column.
            row = table.AddRow();
            row.Cells[0].MergeRight = 3;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Raender"].ToString() + ": ");
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("c");
            paragraph.AddFormattedText("x-", "tief");
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(" = ");
            // Each edge is printed with its distance and unit when its flag is checked. Otherwise
            // a 12 pt infinity sign goes in the value cell and the unit cell stays empty.
            if (sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked)
            {
                paragraph = row.Cells[2].AddParagraph();
                // "0.#" keeps at most one decimal: 125.46 becomes "125.5" and 100 becomes "100".
                paragraph.AddText(sharedMainWindow.mainViewModel.InputViewModel.RandCxMinusText.ToString("0.#"));
                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["mm"].ToString());
            }
            else
            {
                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddText("∞");
                paragraph.Format.Font.Size = 12;
            }
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("c");
            paragraph.AddFormattedText("x+", "tief");
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(" = ");
            if (sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked)
            {
                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddText(sharedMainWindow.mainViewModel.InputViewModel.RandCxPlusText.ToString("0.#"));
                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["mm"].ToString());
            }
            else
            {
                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddText("∞");
                paragraph.Format.Font.Size = 12;
            }
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("c");
            paragraph.AddFormattedText("y+", "tief");
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(" = ");
            if (sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked)
            {
                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddText(sharedMainWindow.mainViewModel.InputViewModel.RandCyPlusText.ToString("0.#"));
                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["mm"].ToString());
            }
            else
            {
                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddText("∞");
                paragraph.Format.Font.Size = 12;
            }
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("c");
            paragraph.AddFormattedText("y-", "tief");
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(" = ");
            if (sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked)
            {
                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddText(sharedMainWindow.mainViewModel.InputViewModel.RandCyMinusText.ToString("0.#"));
                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText(PrintLanguage["mm"].ToString());
            }
            else
            {
                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddText("∞");
                paragraph.Format.Font.Size = 12;
            }
            // Member thickness heading, also merged over cells 0 to 3.
            row = table.AddRow();
            row.Cells[0].MergeRight = 3;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(PrintLanguage["Bauteildicke"].ToString() + ": ");
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText("h");
            paragraph = row.Cells[1].AddParagraph();
            paragraph.AddText(" = ");
            paragraph = row.Cells[2].AddParagraph();
            // Thickness h uses the same "0.#" format as the edge distances.
            paragraph.AddText(sharedMainWindow.mainViewModel.InputViewModel.DickehText.ToString("0.#"));
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText(PrintLanguage["mm"].ToString());

            // On paper format Id 0 the image was sized by width, so the remaining budget goes into
            // an exactly sized filler row instead. The whole "Zeichnung" table is measured,
            // subtracted, and whatever is left becomes the row height: for example, 180 left
            // before this table and 150 measured gives a 30mm row.
            if (sharedMainWindow.mainViewModel.SelectedPapierFormat.Id == 0)
            {
                var zeichnungsY = getDocumentObjectsHeight(document, "Zeichnung");

                sharedMainWindow.mainViewModel.HoehePrintAusgleich = sharedMainWindow.mainViewModel.HoehePrintAusgleich - zeichnungsY;
                row = table.AddRow();
                row.Height = sharedMainWindow.mainViewModel.HoehePrintAusgleich.ToString() + "mm";
                row.HeightRule = RowHeightRule.Exactly;
            }
        }

        /// <summary>
        /// Appends the fastening-point heading and a one-row table holding the overview picture.
        /// The table's measured height is subtracted from the shared budget before the image is
        /// sized, so on non-zero paper formats the picture takes the remaining height minus 3 mm.
        /// </summary>
        public static void print02_Bild(Document document)
        {
            // Usable text width in points, computed the same way as in the actions block.
            double contentWidth = document.LastSection.PageSetup.PageWidth.Point
                - document.LastSection.PageSetup.LeftMargin.Point
                - document.LastSection.PageSetup.RightMargin.Point; //in Punkt

            var paragraph = document.LastSection.AddParagraph(PrintLanguage["Befestigungspunkt"].ToString(), "Heading2");

            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            table.Comment = "Lastfaelle";

            // The column is created with the full content width and then set to 40 mm; col2Width
            // takes the rest, so the two columns together span contentWidth.
            Column column = table.AddColumn(contentWidth);
            column.Width = "40mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            double col2Width = contentWidth - column.Width.Point;
            table.AddColumn(col2Width);
            // A single top-aligned row; its first cell is merged across both columns so the image
            // can use the whole width.
            Row row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;

            paragraph = row.Cells[0].AddParagraph();
            row.Cells[0].MergeRight = 1;

            // Measured before the image is added to the paragraph; the result is taken off the
            // shared budget that then sizes the image height.
            var figHeight = getDocumentObjectsHeight(document, "Lastfaelle");
            sharedMainWindow.mainViewModel.HoehePrintAusgleich = sharedMainWindow.mainViewModel.HoehePrintAusgleich - figHeight;

            // On format Id 0 the image width equals the second column's width. Otherwise the
            // height is the remaining budget minus 3 mm, and the locked aspect ratio sets the
            // other dimension.
            var image = paragraph.AddImage(BildQuelle(getPictureUebersicht()));
            if (sharedMainWindow.mainViewModel.SelectedPapierFormat.Id == 0)
            {
                image.Width = col2Width;
            }
            else
            {
                image.Height = (sharedMainWindow.mainViewModel.HoehePrintAusgleich - 3).ToString() + "mm";
            }
            
            image.LockAspectRatio = true;
        }
    }
}
