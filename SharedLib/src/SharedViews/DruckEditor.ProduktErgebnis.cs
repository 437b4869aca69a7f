/*
 * Builds parts of a PDF print-out with MigraDoc and supplies WPF drawing helpers for a marker
 * cross and for polygons. print13_Produkt adds a picture-and-text block that describes the
 * selected product and calls printProduktname for its first line. print14_Ergebnis and
 * print14_Ergebnis_BemB each add a result table with a heading, a verdict row, column headers, a
 * value row, an optional footnote row and a closing remark. All of them read static class state
 * such as ivm, sharedMainWindow, printingEinwirkung, PrintLanguage and PrintLanguageFirma, and
 * they append to document.LastSection, so sections appear in the order the methods are called.
 * Pictures take the path LoadImage, then BildQuelle, then AddImage.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using SharedLib.ViewModels;
using SharedLib.Backend;
using SharedLib.Statics;
using Color = System.Windows.Media.Color;
using Colors = MigraDocCore.DocumentObjectModel.Colors;
using VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment;
using MigraDocBild = MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes.ImageSource;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Builds a crosshair with a small circle at punkt, shifted by (xkoord, ykoord). The arms
        /// reach 5 and the circle radius is 1, both scaled by zoomFactor. Example: zoom 2 gives
        /// 20-unit crosshair lines and a radius of 2.
        /// </summary>
        public static GeometryGroup getMKPoint(Point punkt, double xkoord, double ykoord, double zoomFactor)
        {
            // The cross is made of two separate figures, each holding one line segment, so the
            // horizontal and vertical arms do not join into one path. Every point gets the same
            // xkoord and ykoord shift. Example: punkt (10,10), zero offsets and zoom 1 give a
            // horizontal arm from (5,10) to (15,10) and a vertical arm from (10,5) to (10,15).
            PathGeometry kreuz = new PathGeometry();
            PathFigure kreuzhalter = new PathFigure { StartPoint = new Point(punkt.X - 5 * zoomFactor + xkoord, punkt.Y + ykoord) };
            LineSegment seg1 = new LineSegment { Point = new Point(punkt.X + 5 * zoomFactor + xkoord, punkt.Y + ykoord) };
            kreuzhalter.Segments.Add(seg1);
            kreuz.Figures.Add(kreuzhalter);
            kreuzhalter = new PathFigure { StartPoint = new Point(punkt.X + xkoord, punkt.Y - 5 * zoomFactor + ykoord) };
            seg1 = new LineSegment { Point = new Point(punkt.X + xkoord, punkt.Y + 5 * zoomFactor + ykoord) };
            kreuzhalter.Segments.Add(seg1);
            kreuz.Figures.Add(kreuzhalter);
            // The circle is centred on the same shifted point as the cross. Both radii are equal,
            // so it is a circle and not an ellipse.
            EllipseGeometry mk = new EllipseGeometry(new Point(punkt.X + xkoord, punkt.Y + ykoord), 1 * zoomFactor, 1 * zoomFactor);
            // Returning one group lets the caller draw the circle and the cross with a single Path
            // and a single stroke.
            GeometryGroup mkk = new GeometryGroup { Children = { mk, kreuz } };



            return mkk;
        }



        /// <summary>
        /// Builds a WPF polygon from Point2D values, shifted by (xkoord, ykoord). The stroke uses
        /// lineColor, the fill uses fillColor and the whole shape uses opacity. Example: points
        /// (0,0), (10,0), (10,10) with offset (5,5) give vertices (5,5), (15,5), (15,15).
        /// </summary>
        public static Polygon getPolygon(List<Point2D> points, Color lineColor, Color fillColor, double xkoord, double ykoord, double linethickness, double zoomFactor, double opacity = 1)
        {


            // The stroke is scaled only for a positive zoomFactor; with zero or a negative value
            // the raw linethickness is kept.
            Polygon poly = new Polygon { Stroke = new SolidColorBrush(lineColor), StrokeThickness = linethickness };
            if (zoomFactor > 0)
            {
                poly.StrokeThickness = linethickness * zoomFactor;
            }
            // The fill brush is set in every case. A fillColor with zero alpha therefore gives an
            // outline only.
            poly.Fill = new SolidColorBrush(fillColor);
            PointCollection punkte = new PointCollection();
            // Points are copied with the offset applied, so the caller's list is not changed. An
            // empty list gives a polygon with no visible area.
            foreach (var p in points)
                punkte.Add(new Point(p.X + xkoord, p.Y + ykoord));
            // The collection is filled completely before it is assigned, so the polygon gets all
            // vertices in one assignment.
            poly.Points = punkte;
            // Opacity applies to both stroke and fill. The default of 1 draws the polygon fully
            // opaque.
            poly.Opacity = opacity;

            return poly;

        }

        /// <summary>
        /// Adds a two-column product table: the picture on the left, and on the right the product
        /// name, hef, tfix and the article number. A thin separator row follows. The method reads
        /// the current selections from ivm and the selected anchor of the main view model.
        /// </summary>
        public static void print13_Produkt(Document document)
        {
            // Usable page width in points, used to size the second column as the remainder.
            Double width = document.LastSection.PageSetup.PageWidth.Point
                                             - document.LastSection.PageSetup.LeftMargin.Point
                                             - document.LastSection.PageSetup.RightMargin.Point;


            Table table = document.LastSection.AddTable();
            // tableVisible is a shared switch, so the same flag controls the borders of the result
            // tables too.
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            table.Comment = "Produkt";
            // The first column holds the picture. Its width depends on firma, and the second
            // column takes whatever remains.
            Column column = table.AddColumn();
            column.Format.Alignment = ParagraphAlignment.Left;
            if (AppStatics.firma == 4) column.Width = "60mm";
            else column.Width = "50mm";

            // Example: with 170mm usable width and the 50mm first column, the second column gets
            // 120mm.
            Double breite = width - column.Width.Point;
            column = table.AddColumn(breite);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            // The row height is given as a unit string, so "17mm" is converted by MigraDoc into
            // points.
            row.Height = "17mm";
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;

            Paragraph paragraph = row.Cells[0].AddParagraph();
            // The default picture is that of the anchor type. Bild is used as a path relative to
            // the application's pack URI in LoadImage.
            string file = ivm.SelectedAnchorType.Bild;
            // Image precedence: an anchor rod picture wins over a head-form picture, which wins
            // over the anchor type picture, because the later assignments overwrite the earlier
            // ones.
            if (ivm.SelectedKopfform != null) file = ivm.SelectedKopfform.Bild;
            if (ivm.SelectedAnkerstange != null) file = ivm.SelectedAnkerstange.Bild;


            if(AppStatics.firma == 4)
            {
                // For firma 4, a logo is placed before the product picture in the same paragraph,
                // and the first column is widened to 60mm to make room.
                Image imgDalnono = paragraph.AddImage(BildQuelle(LoadImage("Images/Logos/Dalnono-logo.png")));
                imgDalnono.Width = "15mm";
            }

            // With the width fixed at 4cm and the ratio locked, the height follows the picture's
            // own aspect. Example: a picture twice as wide as tall prints about 40mm by 20mm.
            Image img = paragraph.AddImage(BildQuelle(LoadImage(file)));
            img.Width = "4.0cm";
            img.LockAspectRatio = true;

            paragraph = row.Cells[1].AddParagraph();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            paragraph.Format.Font.Bold = true;
            // Row height is fixed at 17mm, so the text cell must fit within it; a long product
            // name wraps inside that height. This overrides the Top alignment set above because
            // row alignment applies to all cells of the row.
            paragraph.AddText(printProduktname());
            paragraph.AddLineBreak();
            // The hef symbol is written as plain "h" followed by "ef" in the character style named
            // tief, so only the index part takes that style.
            paragraph.AddText("h");
            paragraph.AddFormattedText("ef", "tief");
            paragraph.AddText(" = ");
            // Av_hef is printed with its default string form, followed by a space and the
            // localised unit text from PrintLanguage.
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef + " ");
            paragraph.AddText(PrintLanguage["mm"].ToString());


            // hef and tfix share one line, separated by a vertical bar.
            paragraph.AddText(" | ");
            paragraph.AddText("t");
            paragraph.AddFormattedText("fix", "tief");
            paragraph.AddText(" = ");
            // Printed fixture thickness is the plate thickness plus the stand-off distance when
            // stand-off mounting is selected (ID above 0), plus Av_tvs when the gap is filled.
            // Example: 15 + 20 + 3 gives "38 mm".
            double tfix = ivm.DimtText;
            if (ivm.AbstandsmontageSelectedItem.ID > 0) tfix += ivm.AbstandEText;
            if (ivm.GapFilled) tfix += sharedMainWindow.mainViewModel.SelectedAnchor.Av_tvs;
            paragraph.AddText(tfix + " " + PrintLanguage["mm"].ToString());
            
            paragraph.AddLineBreak();
            // The article number goes on a third line of the same paragraph.
            paragraph.AddText(sharedMainWindow.mainViewModel.SelectedAnchor.Av_Nummer);

            // The spacer row is added after the content row, so the separator line sits under the
            // whole product block.
            Row row1 = table.AddRow();
            row1.Height = "2mm";
            // A thin spacer row spanning both columns; the bottom border of a 2pt paragraph draws
            // the separator line under the product block.
            row1.Cells[0].MergeRight = 1;
            row1.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;

            paragraph = row1.Cells[0].AddParagraph();
            // A 0.25pt black bottom border is drawn under the paragraph. The 2pt font keeps the
            // paragraph, and so the gap above the line, small.
            paragraph.Format.Borders.Bottom = new Border { Width = 0.25, Color = Colors.Black };
            paragraph.Format.Font.Size = 2;


        }

        /// <summary>
        /// Builds the printed product name. It first collects a suffix in str from the head form,
        /// the rod, the material and the strength class, then looks up the base name and joins the
        /// parts in one of three layouts. Example: no head form, no rod, material 500 (type not
        /// 23000), strength 70, NameSuffix "X" and dimension "M12" give str "A4-70" and the result
        /// "base X M12 A4-70".
        /// </summary>
        public static string printProduktname()

        {
            string str = "";
            // For anchor type 93000 the head-form switch runs without a null check, so
            // SelectedKopfform must be set for this type. Head-form IDs other than 1 and 2 add
            // nothing to the name.
            if(ivm.SelectedAnchorType.AnkerID == 93000)// VMZ
            {
                // Only head-form IDs 1 and 2 give a name for this type. The text replaces the
                // usual head-form token instead of adding a dash code.
                switch (ivm.SelectedKopfform.KopfformID)
                {
                    case 1:
                        str += "VMZ + VMZ-AV dyn";
                        break;
                    case 2:
                        str += "VMZ + VMZ-A dyn";
                        break;
                    default:
                        break;
                }
            }
            else if(ivm.SelectedKopfform != null)
            {
                // Head-form tokens start with a dash and end with a space, so a material code that
                // follows is separated by a space. For IDs 1, 4, 5, 6 and 7 the token depends on
                // whether firma is 1. Example: ID 1, firma 1, material 500 and strength 70 give
                // str "-S A4-70".
                switch (ivm.SelectedKopfform.KopfformID)
                {
                    case 1:
                        if (AppStatics.firma == 1)
                            str += "-S ";
                        else
                            str += "-SU ";

                        break;
                    case 2:
                        str += "-SUH ";

                        break;
                    case 3:
                        str += "-SK ";

                        break;
                    case 4:
                        if (AppStatics.firma == 1)
                            str += "-LPS ";
                        else
                            str += "-LK ";
                        break;
                    case 5:

                        if (AppStatics.firma == 1)
                            str += "-LP ";
                        else
                            str += "-GLK ";
                        break;
                    case 6:
                        if (AppStatics.firma == 1)
                            str += "-IM ";
                        else
                            str += "-M ";
                        break;
                    case 7:
                        if (AppStatics.firma == 1)
                            str += "-ST ";
                        else
                            str += "-BS ";
                        break;
                    case 8:
                        str += "-B ";
                        break;
                }
            }

            // With a rod selected, a known NameSuffix adds a prefix text first. An unknown suffix
            // adds none, and the rod ID then adds VZ-IG or VMU-IG. Rod IDs other than 1 and 2 add
            // nothing.
            if (ivm.SelectedAnkerstange != null)
            {
                switch (ivm.SelectedAnchorType.NameSuffix)
                {
                    case "VMH + IG":
                        str += " VMH + ";
                        break;
                    case "VMU plus + IG":
                        str += " VMU plus +  ";
                        break;
                    case "XV plus + IG":
                        str += " XV plus +  ";
                        break;
                    case "VME plus + IG":
                        str += " VME plus +  ";
                        break;
                }
                switch (ivm.SelectedAnkerstange.AnkerstangeID)
                {
                    case 1:
                        str += "VZ-IG";
                        break;
                    case 2:
                        str += "VMU-IG";
                        break;
                    default:
                        break;
                }
            }
            

            // Material IDs 100 and 1000 add an empty string, and IDs not listed here add nothing,
            // so those names carry no material code.
            switch (ivm.SelectedAnchorMaterial.AnkermaterialID)
            {
                case 100:
                    str += "";
                    break;
                case 200:
                    str += "sh";
                    break;
                case 300:
                    str += "fvz";
                    break;
                case 500:
                    // Material 500 adds no "A4" for anchor type 23000.
                    if (ivm.SelectedAnchorType.AnkerID != 23000) str += "A4";
                    break;
                case 600:
                    str += "HCR";
                    break;
                case 400:
                    str += "A2";
                    break;
                case 1000:
                    str += "";
                    break;
            }
            // Strength grades 460 to 880 print as a bracketed class, for example " (8.8)". 50, 70
            // and 80 print as a dash grade, and 108 and 115 print as a single letter. IDs not
            // listed here add nothing.
            if(ivm.SelectedAnchorStrength != null)
            {
                switch (ivm.SelectedAnchorStrength.StahlfestigkeitID)
                {
                    case 460:
                        str += " (4.6)";
                        break;
                    case 480:
                        str += " (4.8)";
                        break;
                    case 560:
                        str += " (5.6)";
                        break;
                    case 580:
                        str += " (5.8)";
                        break;
                    case 880:
                        str += " (8.8)";
                        break;
                    case 50:
                        str += "-50";
                        break;
                    case 70:
                        str += "-70";
                        break;
                    case 80:
                        str += "-80";
                        break;
                    case 108:
                        str += "B";
                        break;
                    case 115:
                        str += "C";
                        break;
                }
            }
            

            // The base name is looked up in the company resource dictionary by OriginalName; a
            // missing key throws, so every anchor type needs an entry there.
            string ankerKurzText = ivm.SelectedAnchorType.OriginalName; 
            string str2 = PrintLanguageFirma[ankerKurzText].ToString();
            // Name layout. A plain anchor (material below 1000, no head form, no rod) gives "base
            // suffix dimension str". Rod variants and type 93000 give "base str dimension".
            // Everything else gives "base suffix+str dimension". && binds tighter than ||, so type
            // 93000 always takes the second layout.
            if (ivm.SelectedAnchorMaterial.AnkermaterialID < 1000 
                && sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform == null 
                && sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange == null)
            {
                str2 += " " + ivm.SelectedAnchorType.NameSuffix + " ";
                str2 += ivm.SelectedAnchorDimension.Name + " ";
                str2 +=  str ;
            }
            else if(ivm.SelectedAnchorMaterial.AnkermaterialID < 1000 && sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange != null || 
                ivm.SelectedAnchorType.AnkerID == 93000)
            {
                // Adding the char ' ' to a string appends one space. This layout puts str straight
                // after the base name and the dimension last.
                str2 += " " + str+ ' ';
                str2 += ivm.SelectedAnchorDimension.Name;
            }
            else
            {
                // In this layout the NameSuffix and str are joined without a space. Example:
                // NameSuffix "X", head form 1 with firma 1, material 500 and strength 70 give
                // "base X-S A4-70 M12".
                str2 += " " +  ivm.SelectedAnchorType.NameSuffix + str+ ' ';
                str2 += ivm.SelectedAnchorDimension.Name;
            }
            
            return str2;
        }

        /// <summary>
        /// Adds the result section: a Heading2 paragraph with a bookmark, then a table with a
        /// verdict row, a header row, a value row, an optional footnote row and a closing remark
        /// row. The values come from printingEinwirkung.Ergebnis and the geometry statuses of the
        /// main view model. The number of result columns depends on the selected design method.
        /// </summary>
        public static void print14_Ergebnis(Document document)
        {
            Double width = document.LastSection.PageSetup.PageWidth.Point
                                             - document.LastSection.PageSetup.LeftMargin.Point
                                             - document.LastSection.PageSetup.RightMargin.Point;

            Paragraph paragraph;
            Row row;
            string str;
            int t;
            string str2;

            paragraph = document.LastSection.AddParagraph(PrintLanguage["Ergebnis"].ToString(), "Heading2");

            // The bookmark is named with the localised heading text, so a page reference to it has
            // to use the same localised string.
            paragraph.AddBookmark(PrintLanguage["Ergebnis"].ToString());
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            table.Comment = "Ergebnis";
            // The alignment is set to Center here and to Left a few lines below. The later Left
            // setting is the one the first column keeps.
            Column column = table.AddColumn();
            column.Width = "80mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            // Method 2 adds a fifth result column for maximum load. Every row that spans the full
            // width merges columnCount cells to the right, and the geometry column is always at
            // index columnCount.
            int columnCount = 4;
            if (ivm.SelectedBemessungsverfahren.Id == 2)
                columnCount = 5;
            // The first column stays at 80mm and the remaining width is split evenly. Example:
            // 170mm usable with 4 columns gives 22.5mm each.
            Double breite = (width - column.Width.Point) / columnCount;

            column.Format.Alignment = ParagraphAlignment.Left;

            // The loop adds the columns at indexes 1 to columnCount, so the table has columnCount
            // + 1 columns and index columnCount is the last one.
            for (int i = 0; i < columnCount; i++)
            {
                column = table.AddColumn(breite);
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            row = table.AddRow();
            // MergeRight counts the extra cells to the right, so columnCount makes the verdict
            // cell span the whole table width.
            row.Cells[0].MergeRight = columnCount;

            paragraph = row.Cells[0].AddParagraph();

            str = "";
            // A StatusLF above 1 marks the anchorage as not verified, even when a result exists.
            if (printingEinwirkung.Ergebnis == null || printingEinwirkung.StatusLF > 1)
            {
                // The values of str are resource keys. The text that is printed comes from the
                // PrintLanguage lookup below.
                str = "Die_Verankerung_kann_nicht_unter_allen_eingegebenen_Bedingungen_nachgewiesen_werden";
            }
            else
            {
                str = "Die_Verankerung_ist_nachgewiesen";

            }
            paragraph.AddText(PrintLanguage[str].ToString());

            row = table.AddRow();
            // Cell 0 of the header row stays empty because the first column holds the action label
            // in the value row.
            paragraph = row.Cells[1].AddParagraph();

            paragraph.AddText(PrintLanguage["Zuglasten"].ToString());
            paragraph.AddLineBreak();
            // Each header ends with a symbol in the Symbol style, a subscript in the tief style
            // and a percent unit, so the values below are read as percentages.
            paragraph.AddFormattedText("b", "Symbol");
            paragraph.AddFormattedText("N", "tief");
            paragraph.AddText(" [%]");
            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText(PrintLanguage["Querlasten"].ToString());
            paragraph.AddLineBreak();
            paragraph.AddFormattedText("b", "Symbol");
            paragraph.AddFormattedText("V", "tief");
            paragraph.AddText(" [%]");
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText(PrintLanguage["Interaktion"].ToString());
            paragraph.AddLineBreak();
            paragraph.AddFormattedText("b", "Symbol");
            paragraph.AddFormattedText("N,V", "tief");
            paragraph.AddText(" [%]");

            if (ivm.SelectedBemessungsverfahren.Id == 2)
            {
                paragraph = row.Cells[4].AddParagraph();
                paragraph.AddText(PrintLanguage["maximale_Last"].ToString());
                paragraph.AddLineBreak();
                paragraph.AddFormattedText("b", "Symbol");
                paragraph.AddText(" [%]");
            }

            // The geometry header is always placed in the last column, at index 4 or 5 depending
            // on the method.
            paragraph = row.Cells[columnCount].AddParagraph();

            paragraph.AddText(PrintLanguage["Geometr_Mindest_anforderungen"].ToString());

            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            str2 = "";
            // Action id 1 is seismic and 2 is fire; any other id prints as static or quasi-static.
            // For seismic actions, a category Id of 1 selects katC1 and any other Id selects
            // katC2.
            switch (printingEinwirkung.SelectedEinwirkung.Id)
            {
                case 1:
                    str = "Seismische_Beanspruchung";

                    if (ivm.SelectedSeismLeistungskat.Id == 1)
                        str2 = "katC1";
                    else
                        str2 = "katC2";


                    paragraph.AddText(PrintLanguage[str].ToString() + " " + PrintLanguage[str2].ToString());
                    break;
                case 2:
                    str = "Beanspruchung_unter_Brand";
                    // Fws ids 1 to 4 select the resource key for 30, 60, 90 or 120. Other ids
                    // leave str2 as set above.
                    switch (ivm.SelectedFws.Id)
                    {
                        case 1:
                            str2 = "fws30";
                            break;
                        case 2:
                            str2 = "fws60";
                            break;
                        case 3:
                            str2 = "fws90";
                            break;
                        case 4:
                            str2 = "fws120";
                            break;
                    }

                    paragraph.AddText(PrintLanguage[str].ToString() + " " + PrintLanguage[str2].ToString());
                    break;
                default:
                    str = "Statisch_quasistatische_Einwirkungen";
                    paragraph.AddText(PrintLanguage[str].ToString());

                    break;
            }
            // str and str2 are reused here for the footnote texts, so the values from the action
            // label are cleared first.
            str = "";
            // t counts footnotes, up to two. str holds the text for footnote 1 and str2 the text
            // for footnote 2. A missing tension load and a missing shear load both use footnote 1
            // and the same text.
            t = 0;
            str2 = "";

            if (printingEinwirkung.Ergebnis != null)
            {
                paragraph = row.Cells[1].AddParagraph();
                // An exactly zero maximum tension load means there is no tension action. The cell
                // shows a dash with footnote 1 instead of a utilisation.
                if (printingEinwirkung.Ergebnis.MaxZuglast.Equals(0))
                {
                    paragraph.AddText("-");
                    paragraph.AddFormattedText("1)", "hoch");
                    str = "Keine_Einwirkung_vorhanden";
                    t = 1;
                }
                else
                {
                    // The printed value is the prepared text. The colour is decided separately
                    // from the numeric StatusNdMax.
                    paragraph.AddText(printingEinwirkung.Ergebnis.StatusNdMaxText);

                    // Utilisations are rounded to three decimals before the comparison, so 1.0004
                    // still shows green and 1.0005 shows red.
                    if (Math.Round(printingEinwirkung.Ergebnis.StatusNdMax, 3, MidpointRounding.AwayFromZero) > 1)
                        paragraph.Format.Font.Color = Colors.Red;
                    else
                        paragraph.Format.Font.Color = Colors.Green;

                }
                paragraph = row.Cells[2].AddParagraph();
                if (printingEinwirkung.Ergebnis.MaxQuerlast.Equals(0))
                {
                    paragraph.AddText("-");
                    paragraph.AddFormattedText("1)", "hoch");
                    str = "Keine_Einwirkung_vorhanden";
                    t = 1;
                }
                else if (printingEinwirkung.Ergebnis.StatusVdsM == double.PositiveInfinity)
                {
                    paragraph.AddText("-");
                    t++;
                    paragraph.AddFormattedText(t + ") ", "hoch");
                    if (str == "")
                        str = "Kein_Biegenachweis_moeglich.";
                    else
                        str2 = "Kein_Biegenachweis_moeglich.";
                }
                else
                {
                    paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdMaxText);

                    if (Math.Round(printingEinwirkung.Ergebnis.StatusVdMax, 3, MidpointRounding.AwayFromZero) > 1)
                        paragraph.Format.Font.Color = Colors.Red;
                    else
                        paragraph.Format.Font.Color = Colors.Green;
                }


                paragraph = row.Cells[3].AddParagraph();

                // The interaction value is printed whenever a result exists, with no zero-load
                // check, and it is coloured by the same rounded test.
                paragraph.AddText(printingEinwirkung.Ergebnis.StatusIdMaxText);

                if (Math.Round(printingEinwirkung.Ergebnis.StatusIdMax, 3, MidpointRounding.AwayFromZero) > 1)
                    paragraph.Format.Font.Color = Colors.Red;
                else
                    paragraph.Format.Font.Color = Colors.Green;

                // The extra cell is filled only for method 2, which matches the fifth column added
                // above.
                if (ivm.SelectedBemessungsverfahren.Id == 2)
                {
                    paragraph = row.Cells[4].AddParagraph();

                    paragraph.AddText(printingEinwirkung.Ergebnis.StatusFgEdText);

                    if (Math.Round(printingEinwirkung.Ergebnis.StatusFgEd, 3, MidpointRounding.AwayFromZero) > 1)
                        paragraph.Format.Font.Color = Colors.Red;
                    else
                        paragraph.Format.Font.Color = Colors.Green;
                }
            }
            else
            {
                // Without a result every value cell shows a plain dash without a marker. t stays
                // 0, so no footnote row follows.
                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddText("-");
                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddText("-");
                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText("-");
                if (ivm.SelectedBemessungsverfahren.Id == 2)
                {
                    paragraph = row.Cells[4].AddParagraph();
                    paragraph.AddText("-");
                }
            }

            paragraph = row.Cells[columnCount].AddParagraph();
            // Geometry is shown as failed if any spacing, thickness, edge or plate status is above
            // 1.
            if (sharedMainWindow.mainViewModel.StatusAchsabstand > 1 ||
                sharedMainWindow.mainViewModel.StatusBauteildicke > 1 ||
                sharedMainWindow.mainViewModel.StatusRandabstand > 1 ||
                sharedMainWindow.mainViewModel.StatusAnkerplatte > 1)
            {
                paragraph.AddText("X");
                paragraph.Format.Font.Color = Colors.Red;
            }
            else
            {
                paragraph.AddText(PrintLanguage["OK"].ToString());
                paragraph.Format.Font.Color = Colors.Green;
            }

            // The footnote row is added only when at least one dash above carries a superscript
            // marker.
            if (t > 0)
            {
                // Footnote 1 always prints str. Footnote 2 is added only when t reached 2, so str2
                // is read only in that case.
                row = table.AddRow();
                row.Cells[0].MergeRight = columnCount;
                paragraph = row.Cells[0].AddParagraph();

                paragraph.AddFormattedText("1) ", "hoch");
                paragraph.AddText(PrintLanguage[str].ToString());
                if (t > 1)
                {
                    paragraph.AddFormattedText("  2) ", "hoch");

                    paragraph.AddText(PrintLanguage[str2].ToString());
                }

                // The row font size is set after the text is added. It is a row format, so it
                // still applies to all cells of the row.
                row.Format.Font.Size = 6;
            }

            row = table.AddRow();
            // A plain number is taken as points, so this closing row is at least 15pt high, and
            // its text is aligned to the bottom below.
            row.Height = 15;
            row.Cells[0].MergeRight = columnCount;
            paragraph = row.Cells[0].AddParagraph();
            // Any entry in FehlerListe switches the remark to the boundary-condition warning with
            // a page reference. An empty list prints the general validity note instead.
            if (sharedMainWindow.mainViewModel.FehlerListe.Count() > 0)
            {
                paragraph.AddText(PrintLanguage["Die_Randbedingungen_sind_nicht_eingehalten!"].ToString());
                paragraph.AddText(" (" + PrintLanguage["siehe_Erlaeuterungen"].ToString() + " " + PrintLanguage["Seite"].ToString() + " ");
                // The page reference points at the bookmark "Fehler" + flagFehler. That bookmark
                // must exist elsewhere in the document, or MigraDoc cannot resolve the reference.
                paragraph.AddPageRefField("Fehler" + flagFehler);
                paragraph.AddText(")");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Die_Bemessung_ist_nur_unter_Beachtung_aller_Hinweise_in diesem Ausdruck_gueltig"].ToString());
            }
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;

        }

        /// <summary>
        /// A variant result table with a fixed four columns: all directions combined, anchor
        /// bending, maximum load and geometry. Only the fire and static cases are labelled here;
        /// any other action id prints as static.
        /// </summary>
        public static void print14_Ergebnis_BemB(Document document)
        {
            Double width = document.LastSection.PageSetup.PageWidth.Point
                                             - document.LastSection.PageSetup.LeftMargin.Point
                                             - document.LastSection.PageSetup.RightMargin.Point;


            Paragraph paragraph;
            Row row;
            string str;

            paragraph = document.LastSection.AddParagraph(PrintLanguage["Ergebnis"].ToString(), "Heading2");

            paragraph.AddBookmark(PrintLanguage["Ergebnis"].ToString());
            Table table = document.LastSection.AddTable();
            table.Borders.Visible = tableVisible;
            table.TopPadding = 2;
            table.BottomPadding = 2;
            table.Format.Font.Size = 8;
            table.Comment = "Ergebnis";
            Column column = table.AddColumn();
            column.Width = "80mm";
            column.Format.Alignment = ParagraphAlignment.Center;

            // The remaining width is split over four equal result columns. Example: 170mm usable
            // minus 80mm leaves 90mm, which gives 22.5mm per column.
            Double breite = (width - column.Width.Point) / 4;

            column.Format.Alignment = ParagraphAlignment.Left;

            for (int i = 0; i < 4; i++)
            {
                column = table.AddColumn(breite);
                column.Format.Alignment = ParagraphAlignment.Center;
            }

            row = table.AddRow();
            // MergeRight 4 spans the first cell over all five columns.
            row.Cells[0].MergeRight = 4;

            paragraph = row.Cells[0].AddParagraph();

            if (printingEinwirkung.Ergebnis == null || printingEinwirkung.StatusLF > 1)
            {
                str = "Die_Verankerung_kann_nicht_unter_allen_eingegebenen_Bedingungen_nachgewiesen_werden";
            }
            else
            {
                str = "Die_Verankerung_ist_nachgewiesen";

            }
            paragraph.AddText(PrintLanguage[str].ToString());

            // This header row uses cells 1 to 3 for the results and cell 4 for geometry, and
            // leaves cell 0 empty.
            row = table.AddRow();
            paragraph = row.Cells[1].AddParagraph();

            paragraph.AddText(PrintLanguage["Alle_Lastrichtungen"].ToString());
            paragraph.AddLineBreak();
            paragraph.AddFormattedText("b", "Symbol");
            paragraph.AddText(" [%]");
            paragraph = row.Cells[2].AddParagraph();
            paragraph.AddText(PrintLanguage["Duebelbiegung"].ToString());
            paragraph.AddLineBreak();
            paragraph.AddFormattedText("b", "Symbol");
            paragraph.AddText(" [%]");
            paragraph = row.Cells[3].AddParagraph();
            paragraph.AddText(PrintLanguage["maximale_Last"].ToString());
            paragraph.AddLineBreak();
            paragraph.AddFormattedText("b", "Symbol");
            paragraph.AddText(" [%]");


            paragraph = row.Cells[4].AddParagraph();

            paragraph.AddText(PrintLanguage["Geometr_Mindest_anforderungen"].ToString());


            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            string fws = "";
            // Only Fws ids 1 to 4 are mapped. For any other id fws stays "" and the resource
            // lookup with that key is used.
            if (printingEinwirkung.SelectedEinwirkung.Id == 2)
            {
                str = "Beanspruchung_unter_Brand";
                switch (ivm.SelectedFws.Id)
                {
                    case 1:
                        fws = "fws30";
                        break;
                    case 2:
                        fws = "fws60";
                        break;
                    case 3:
                        fws = "fws90";
                        break;
                    case 4:
                        fws = "fws120";
                        break;
                }

                paragraph.AddText(PrintLanguage[str].ToString() + " " + PrintLanguage[fws].ToString());
            }
            else
            {
                str = "Statisch_quasistatische_Einwirkungen";
                paragraph.AddText(PrintLanguage[str].ToString());
            }
            // From here on str holds the text of the single footnote. An empty str means no
            // footnote row is added.
            str = "";


            if (printingEinwirkung.Ergebnis != null)
            {
                paragraph = row.Cells[1].AddParagraph();
                // The combined value for all load directions comes from StatusNdc and is coloured
                // by the rounded test.
                paragraph.AddText(printingEinwirkung.Ergebnis.StatusNdcText);

                if (Math.Round(printingEinwirkung.Ergebnis.StatusNdc, 3, MidpointRounding.AwayFromZero) > 1)
                    paragraph.Format.Font.Color = Colors.Red;
                else
                    paragraph.Format.Font.Color = Colors.Green;
                paragraph = row.Cells[2].AddParagraph();
                // The checks are tried in order: zero shear, then NoCalcBiegung of at least 1,
                // then an infinite StatusVdsM. The first match sets the footnote text. Example:
                // zero shear with NoCalcBiegung 1 prints "Keine_Einwirkung_vorhanden".
                if (printingEinwirkung.Ergebnis.MaxQuerlast.Equals(0))
                {
                    paragraph.AddText("-");
                    paragraph.AddFormattedText("1)", "hoch");
                    str = "Keine_Einwirkung_vorhanden";
                }
                else if (printingEinwirkung.Ergebnis.NoCalcBiegung >= 1)
                {
                    paragraph.AddText("-");
                    paragraph.AddFormattedText("1)", "hoch");
                    str = "Es_ist_kein_Nachweis_erforderlich.";
                }
                else if (printingEinwirkung.Ergebnis.StatusVdsM == double.PositiveInfinity)
                {
                    paragraph.AddText("-");
                    paragraph.AddFormattedText("1)", "hoch");
                    str = "Kein_Biegenachweis_moeglich.";
                }
                else
                {
                    paragraph.AddText(printingEinwirkung.Ergebnis.StatusVdMaxText);

                    if (Math.Round(printingEinwirkung.Ergebnis.StatusVdMax, 3, MidpointRounding.AwayFromZero) > 1)
                        paragraph.Format.Font.Color = Colors.Red;
                    else
                        paragraph.Format.Font.Color = Colors.Green;
                }

                // The maximum-load column is filled from StatusFgEd whenever a result exists, with
                // no zero-load case.
                paragraph = row.Cells[3].AddParagraph();

                paragraph.AddText(printingEinwirkung.Ergebnis.StatusFgEdText);

                if (Math.Round(printingEinwirkung.Ergebnis.StatusFgEd, 3, MidpointRounding.AwayFromZero) > 1)
                    paragraph.Format.Font.Color = Colors.Red;
                else
                    paragraph.Format.Font.Color = Colors.Green;
                
            }
            else
            {
                // Without a result the three value cells show plain dashes and str stays empty, so
                // the footnote row is skipped.
                paragraph = row.Cells[1].AddParagraph();
                paragraph.AddText("-");
                paragraph = row.Cells[2].AddParagraph();
                paragraph.AddText("-");
                paragraph = row.Cells[3].AddParagraph();
                paragraph.AddText("-");
            }

            // Geometry uses the same four status checks as in print14_Ergebnis, here in the fixed
            // last column at index 4.
            paragraph = row.Cells[4].AddParagraph();
            if (sharedMainWindow.mainViewModel.StatusAchsabstand > 1 ||
                sharedMainWindow.mainViewModel.StatusBauteildicke > 1 ||
                sharedMainWindow.mainViewModel.StatusRandabstand > 1 ||
                sharedMainWindow.mainViewModel.StatusAnkerplatte > 1)
            {
                paragraph.AddText("X");
                paragraph.Format.Font.Color = Colors.Red;
            }
            else
            {
                paragraph.AddText(PrintLanguage["OK"].ToString());
                paragraph.Format.Font.Color = Colors.Green;
            }

            // Every footnote case uses the marker "1)", so this row carries a single numbered
            // note.
            if (str != "")
            {
                row = table.AddRow();
                row.Cells[0].MergeRight = 4;
                paragraph = row.Cells[0].AddParagraph();
                paragraph.AddFormattedText("1)", "hoch");
                paragraph.AddText(PrintLanguage[str].ToString());
                row.Format.Font.Size = 6;
            }

            // The closing row follows the same rules as in print14_Ergebnis: a warning with a page
            // reference when FehlerListe has entries, otherwise the validity note.
            row = table.AddRow();
            row.Height = 15;
            row.Cells[0].MergeRight = 4;
            paragraph = row.Cells[0].AddParagraph();
            if (sharedMainWindow.mainViewModel.FehlerListe.Count() > 0)
            {
                paragraph.AddText(PrintLanguage["Die_Randbedingungen_sind_nicht_eingehalten!"].ToString());
                paragraph.AddText(" (" + PrintLanguage["siehe_Erlaeuterungen"].ToString() + " " + PrintLanguage["Seite"].ToString() + " ");
                paragraph.AddPageRefField("Fehler" + flagFehler);
                paragraph.AddText(")");
            }
            else
            {
                paragraph.AddText(PrintLanguage["Die_Bemessung_ist_nur_unter_Beachtung_aller_Hinweise_in diesem Ausdruck_gueltig"].ToString());
            }
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
        }

        private static byte[] LoadImage(string name)
        {
            // Loads a pack resource from the application assembly and re-encodes it as PNG bytes
            // for MigraDoc's in-memory image source. A missing resource throws here.
            BitmapImage bi = new BitmapImage(new Uri("pack://application:,,,/" + name));
            bi.CacheOption = BitmapCacheOption.None;
            PngBitmapEncoder enc = new PngBitmapEncoder();
            // Only a single frame is encoded, so a picture with more frames keeps just the frame
            // that BitmapFrame.Create takes.
            enc.Frames.Add(BitmapFrame.Create(bi));
            byte[] result = null;
            // ToArray copies the encoded bytes, so the returned array stays valid after the stream
            // is disposed.
            using (MemoryStream ms = new MemoryStream())
            {
                enc.Save(ms);
                result = ms.ToArray();
            }
            return result;
        }

        // PdfSharpCore keeps one PDF image per name, so each picture gets its own.
        private static MigraDocBild.IImageSource BildQuelle(byte[] bild)
        {
            // ??= sets the ImageSharp-based implementation only while none is set. Later calls
            // keep the implementation that is already in place.
            MigraDocBild.ImageSourceImpl ??= new PdfSharpCore.Utils.ImageSharpImageSource<SixLabors.ImageSharp.PixelFormats.Rgba32>();
            // The name is "*" followed by a new GUID in braces, so two calls with the same bytes
            // still get different names. The delegate returns the same array each time it is
            // called.
            return MigraDocBild.FromBinary("*" + Guid.NewGuid().ToString("B"), () => bild);
        }

        // Adds a rendered picture through the container's AddImage at the dpi that getBytes wrote
        // into the PNG, as PdfSharpCore reads every picture at 96 dpi. A picture left at its
        // rendered size so prints at that size; with one side set and the ratio locked, the
        // resolution cancels out.
        private static Image BildInRenderDpi(Func<MigraDocBild.IImageSource, Image> addImage, byte[] bild)
        {
            // addImage decides where the picture goes, for example into a paragraph or a section,
            // and returns the image that was created so its resolution can be set.
            Image image = addImage(BildQuelle(bild));
            // Identify reads the picture's metadata without decoding its pixels, which is enough
            // to get the resolution.
            var metadaten = SixLabors.ImageSharp.Image.Identify(bild).Metadata;
            // A resolution in pixels per metre is converted to dots per inch and then rounded.
            // Example: 3780 times 0.0254 gives 96.012, which rounds to 96. Any other unit is used
            // as it stands.
            image.Resolution = Math.Round(metadaten.ResolutionUnits == SixLabors.ImageSharp.Metadata.PixelResolutionUnit.PixelsPerMeter ? metadaten.HorizontalResolution * 0.0254 : metadaten.HorizontalResolution);
            return image;
        }
    }
}
