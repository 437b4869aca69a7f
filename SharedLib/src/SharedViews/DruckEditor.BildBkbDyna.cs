/*
 * Builds a WPF Canvas that shows the anchor plate outline, the four concrete edge lines, the
 * coordinate axes, the anchor holes with their numbers and up to three load arrows for one chosen
 * edge. It then passes the canvas, its size and a temp file path to getBytes and returns that
 * result. Every shape is placed relative to an origin (left_offset, top_offset). The origin is
 * shifted so the most negative drawing coordinates land on a small margin. A factor maxSpannung,
 * taken from the plate extent against the requested xx or yy, scales fonts, stroke widths, offsets
 * and arrowheads. Plate, edge, hole and load data are read from static view-model members, not
 * from parameters.
 */
namespace SharedLib.SharedViews
{
    using PdfSharpCore.Pdf.IO;
    using SharedLib.Backend;
    using SharedLib.Models;
    using SharedLib.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;

    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// rand names the edge ("oben", "unten", "rechts" or "links") that is drawn solid and that
        /// sets the arrow directions. Any other value leaves all four edges dashed and draws no
        /// arrows. When richtung is 2, each case swaps the tangential load component and turns the
        /// Schub arrow by 180 degrees. xx and yy are the target extents that maxSpannung is
        /// measured against.
        /// </summary>
        public static byte[] getPictureBKBdyna(double xx, double yy, string rand, int richtung = 1)
        {
            var duebelliste = new List<Duebel>();

            // ToList builds a separate list, so the hole loop further down works on this list and
            // not on the live DuebelListe collection.
            duebelliste = sharedMainWindow.mainViewModel.DuebelListe.ToList();

            Canvas synchCanvas = new Canvas();

            double left = 0;
            double top = 0;
            double right = 0;
            double bottom = 0;

            // Half of Av_df. It is added to both coordinates of each hole number label, which
            // moves the label right and down from the hole position.
            double padding = sharedMainWindow.mainViewModel.SelectedAnchor.Av_df / 2;

            double fontsize = 10;
            double thickness = 0.5;
            double left_offset = 5;
            double top_offset = 10;
            // Starts at 1. In the no-plate branch, every later "* maxSpannung" term therefore uses
            // unscaled units, while fontsize stays at 10 instead of 8.
            double maxSpannung = 1;

            // The plate outline and the size-based scaling happen only for a selected plate whose
            // Id is positive and not 30000. Otherwise a fixed default box is used.
            if (ivm.SelectedAnkerPlatte.Id != 30000
                && ivm.SelectedAnkerPlatte.Id > 0)
            {
                List<Point2D> plattenecken = new List<Point2D>(ivm.SelectedAnkerPlatte.PlattenEckpunkte);
                // Bounding box of the plate corners, in drawing coordinates where y grows
                // downward.
                left = plattenecken.OrderBy(t => t.X).First().X;
                right = plattenecken.OrderBy(t => t.X).Last().X;
                top = plattenecken.OrderBy(t => t.Y).First().Y;
                bottom = plattenecken.OrderBy(t => t.Y).Last().Y;

                // Widens the box so it also contains the concrete edges. The negative-side
                // distances are negated, so the box covers the plate and the edge rectangle drawn
                // below. Example: corners from x = -100 to 100 with BetonrandXneg = 150 give left
                // = -150.
                left = Math.Min(left, -1 * sharedMainWindow.mainViewModel.BetonrandXneg);
                right = Math.Max(right, sharedMainWindow.mainViewModel.BetonrandXpos);
                top = Math.Min(top, -1 * sharedMainWindow.mainViewModel.BetonrandYpos);
                bottom = Math.Max(bottom, sharedMainWindow.mainViewModel.BetonrandYneg);

                // Width-to-height ratio of the plate, taken from DimxText and DimyText. It decides
                // below whether width or height drives the scale.
                double anchorPlateAspectRatio = (ivm.DimxText + 0) / (ivm.DimyText + 0);

                // For Id 60000 the ratio is forced to 1, so the height against yy always sets the
                // scale.
                if (ivm.SelectedAnkerPlatte.Id == 60000)
                {
                    anchorPlateAspectRatio = 1;
                }

                //get factor for different sizes of canvas
                if (anchorPlateAspectRatio > 2)
                {
                    // Drawing units per requested output unit along x, used only for plates more
                    // than twice as wide as high. Example: right - left = 600 and xx = 200 give
                    // maxSpannung = 3.
                    maxSpannung = (right - left) / xx;
                }
                else
                {
                    // Same along y. Example: bottom - top = 400 and yy = 200 give 2, so fontsize
                    // becomes 16 and the margins become 10 and 20.
                    maxSpannung = (bottom - top) / yy;
                }

                // Guards against a zero or negative factor, for example when bottom equals top. In
                // that case the default font size of 10 and the margins of 5 and 10 stay unscaled.
                if (maxSpannung > 0)
                {
                    fontsize = 8 * maxSpannung;
                    left_offset *= maxSpannung;
                    top_offset *= maxSpannung;
                }

                // Moves the origin so the minimum coordinate lands on the margin. Example: left =
                // -150 and left_offset = 5 put the origin at x = 155, so x = -150 is drawn at 5.
                left_offset += Math.Abs(left);
                top_offset += Math.Abs(top);

                System.Windows.Shapes.Path SynchPath = new System.Windows.Shapes.Path()
                {
                    Stroke = System.Windows.Media.Brushes.Black,
                    Fill = System.Windows.Media.Brushes.White,
                    StrokeThickness = thickness,
                };

                if (maxSpannung > 0)
                {
                    SynchPath.StrokeThickness = thickness * maxSpannung;
                }

                // Alignment has no effect on layout inside a Canvas. Position comes only from the
                // geometry coordinates, which already include the offsets.
                SynchPath.HorizontalAlignment = HorizontalAlignment.Left;
                SynchPath.VerticalAlignment = VerticalAlignment.Center;

                PathFigure PathFigureEckpunkte = new PathFigure();
                PathFigure PathFigureEckpunkte2 = new PathFigure();
                PathGeometry geometry = new PathGeometry();

                // For Id 60000 the corner list is split at Count / 2, and each half becomes its
                // own figure in one geometry, giving two outlines. With integer division, an odd
                // count such as 9 puts 4 points in the first half and 5 in the second.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
                {
                    List<Point2D> plattenecken1 = new List<Point2D>();
                    List<Point2D> plattenecken2 = new List<Point2D>();
                    for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i++)
                    {
                        plattenecken1.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                    }

                    for (int i = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count; i++)
                    {
                        plattenecken2.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                    }

                    PathFigureEckpunkte = getPolyLine(plattenecken1, left_offset, top_offset);
                    geometry.Figures.Add(PathFigureEckpunkte);

                    PathFigureEckpunkte2 = getPolyLine(plattenecken2, left_offset, top_offset);
                    geometry.Figures.Add(PathFigureEckpunkte2);

                }
                else
                {
                    // Every other plate type is a single outline of all corners, shifted by the
                    // origin inside getPolyLine.
                    PathFigureEckpunkte = getPolyLine(ivm.SelectedAnkerPlatte.PlattenEckpunkte, left_offset, top_offset);
                    geometry.Figures.Add(PathFigureEckpunkte);
                }

                SynchPath.Data = geometry;

                synchCanvas.Children.Add(SynchPath);
            }
            else
            {
                // With no valid plate, a fixed ±50 box is used. With the unscaled margins of 5 and
                // 10, the origin lands at (55, 60).
                left = -50;
                right = 50;
                top = left;
                bottom = right;
                left_offset += Math.Abs(left);
                top_offset += Math.Abs(top);
            }

            //oben
            var lineOben = new LineGeometry(new System.Windows.Point(left_offset - sharedMainWindow.mainViewModel.BetonrandXneg, top_offset - sharedMainWindow.mainViewModel.BetonrandYpos),
                new System.Windows.Point(left_offset + sharedMainWindow.mainViewModel.BetonrandXpos, top_offset - sharedMainWindow.mainViewModel.BetonrandYpos));

            // Widening with a 0.1 pen turns the line into a thin closed outline. The Path stroke
            // below then gives it its visible weight.
            var gO = lineOben.GetWidenedPathGeometry(new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 0.1));
            var pO = new System.Windows.Shapes.Path()
            {
                Stroke = System.Windows.Media.Brushes.Black,
                Fill = System.Windows.Media.Brushes.White,
                StrokeThickness = 2,
            };
            if (maxSpannung > 0)
            {
                pO.StrokeThickness = 2 * maxSpannung;
            }

            // Only the edge named by rand stays solid and keeps the scaled width. A dashed edge is
            // reset to width 2, which overrides the value scaled by maxSpannung.
            if (rand != "oben")
            {
                pO.StrokeDashArray = new System.Windows.Media.DoubleCollection();
                pO.StrokeDashArray.Add(1);
                pO.StrokeDashArray.Add(2);
                pO.StrokeThickness = 2;
            }

            pO.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            pO.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            pO.Data = gO;

            synchCanvas.Children.Add(pO);

            //unten
            var lineUnten = new LineGeometry(new System.Windows.Point(left_offset - sharedMainWindow.mainViewModel.BetonrandXneg, top_offset + sharedMainWindow.mainViewModel.BetonrandYneg),
                new System.Windows.Point(left_offset + sharedMainWindow.mainViewModel.BetonrandXpos, top_offset + sharedMainWindow.mainViewModel.BetonrandYneg));

            // The lower edge at y = +BetonrandYneg follows the same pattern and is solid only when
            // rand is "unten".
            var gU = lineUnten.GetWidenedPathGeometry(new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 0.1));
            var pU = new System.Windows.Shapes.Path()
            {
                Stroke = System.Windows.Media.Brushes.Black,
                Fill = System.Windows.Media.Brushes.White,
                StrokeThickness = 2,
            };
            if (maxSpannung > 0)
            {
                pU.StrokeThickness = 2 * maxSpannung;
            }

            if (rand != "unten")
            {
                pU.StrokeDashArray = new System.Windows.Media.DoubleCollection();
                pU.StrokeDashArray.Add(1);
                pU.StrokeDashArray.Add(2);
                pU.StrokeThickness = 2;
            }

            pU.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            pU.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            pU.Data = gU;

            synchCanvas.Children.Add(pU);

            //rechts
            var lineRechts = new LineGeometry(new System.Windows.Point(left_offset + sharedMainWindow.mainViewModel.BetonrandXpos, top_offset - sharedMainWindow.mainViewModel.BetonrandYpos),
                new System.Windows.Point(left_offset + sharedMainWindow.mainViewModel.BetonrandXpos, top_offset + sharedMainWindow.mainViewModel.BetonrandYneg));

            // The right edge at x = +BetonrandXpos is solid only when rand is "rechts".
            var gR = lineRechts.GetWidenedPathGeometry(new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 0.1));
            var pR = new System.Windows.Shapes.Path()
            {
                Stroke = System.Windows.Media.Brushes.Black,
                Fill = System.Windows.Media.Brushes.White,
                StrokeThickness = 2,
            };
            if (maxSpannung > 0)
            {
                pR.StrokeThickness = 2 * maxSpannung;
            }

            if (rand != "rechts")
            {
                pR.StrokeDashArray = new System.Windows.Media.DoubleCollection();
                pR.StrokeDashArray.Add(1);
                pR.StrokeDashArray.Add(2);
                pR.StrokeThickness = 2;
            }

            pR.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            pR.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            pR.Data = gR;

            synchCanvas.Children.Add(pR);

            //links
            var lineLinks = new LineGeometry(new System.Windows.Point(left_offset - sharedMainWindow.mainViewModel.BetonrandXneg, top_offset - sharedMainWindow.mainViewModel.BetonrandYpos),
                new System.Windows.Point(left_offset - sharedMainWindow.mainViewModel.BetonrandXneg, top_offset + sharedMainWindow.mainViewModel.BetonrandYneg));

            // The left edge at x = -BetonrandXneg is solid only when rand is "links".
            var gL = lineLinks.GetWidenedPathGeometry(new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 0.1));
            var pL = new System.Windows.Shapes.Path()
            {
                Stroke = System.Windows.Media.Brushes.Black,
                Fill = System.Windows.Media.Brushes.White,
                StrokeThickness = 2,
            };
            if (maxSpannung > 0)
            {
                pL.StrokeThickness = 2 * maxSpannung;
            }

            if (rand != "links")
            {
                pL.StrokeDashArray = new System.Windows.Media.DoubleCollection();
                pL.StrokeDashArray.Add(1);
                pL.StrokeDashArray.Add(2);
                pL.StrokeThickness = 2;
            }

            pL.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            pL.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            pL.Data = gL;

            synchCanvas.Children.Add(pL);

            //Achsen
            var CAchsenPath = new System.Windows.Shapes.Path()
            {
                Stroke = System.Windows.Media.Brushes.ForestGreen,
                StrokeThickness = thickness,
            };
            if (maxSpannung > 0)
            {
                CAchsenPath.StrokeThickness = thickness * maxSpannung;
            }

            // A single-value dash array gives dashes and gaps of equal length, twice the stroke
            // width.
            CAchsenPath.StrokeDashArray = new System.Windows.Media.DoubleCollection();
            CAchsenPath.StrokeDashArray.Add(2);

            // Create the x axis
            double x1 = left_offset;
            double y1 = top_offset;
            // The x axis runs from the origin to 10 * maxSpannung beyond the right edge of the
            // box.
            double x2 = left_offset + right + 10 * maxSpannung;
            double y2 = top_offset;
            LineGeometry x_axis_geom = new LineGeometry(
                 new System.Windows.Point(x1, y1),
                 new System.Windows.Point(x2, y2));

            //Label x
            var TB = new TextBlock()
            {
                FontSize = fontsize,
                Text = "x",
            };

            // The x label sits just above the axis line, 5 * maxSpannung past the box edge.
            Canvas.SetTop(TB, top_offset - 1 * maxSpannung);
            Canvas.SetLeft(TB, left_offset + right + 5 * maxSpannung);
            synchCanvas.Children.Add(TB);

            // Create the y axis.
            x1 = left_offset;
            x2 = left_offset;
            y1 = top_offset;
            // top is the smallest y, usually negative, so the y axis runs from the origin up the
            // screen to 10 * maxSpannung beyond the upper box edge.
            y2 = top_offset + top - 10 * maxSpannung;
            var YTB = new TextBlock()
            {
                FontSize = fontsize,
                Text = "y",
            };

            // This vertical position is absolute and not relative to top_offset, so the y label
            // always sits near the top of the canvas.
            Canvas.SetTop(YTB, -5 * maxSpannung);
            Canvas.SetLeft(YTB, left_offset + 5 * maxSpannung);
            synchCanvas.Children.Add(YTB);
            LineGeometry y_axis_geom = new LineGeometry(
                new System.Windows.Point(x1, y1),
                new System.Windows.Point(x2, y2));

            GeometryGroup achsen = new GeometryGroup();
            achsen.Children.Add(x_axis_geom);
            achsen.Children.Add(y_axis_geom);

            CAchsenPath.Data = achsen;
            synchCanvas.Children.Add(CAchsenPath);

            // Drawing is gated on the selected group having at least one entry in Loecher. The
            // shapes themselves come from the Duebel snapshot taken at the start.
            if (ivm.SelectedAnkerGruppe.Loecher != null && ivm.SelectedAnkerGruppe.Loecher.Count > 0)
            {
                List<Point2D> holes = new List<Point2D>();
                System.Windows.Shapes.Path holePath = new System.Windows.Shapes.Path();
                Canvas.SetTop(holePath, top_offset);
                Canvas.SetLeft(holePath, left_offset);
                holePath.Stroke = System.Windows.Media.Brushes.Blue;
                holePath.StrokeThickness = thickness;
                if (maxSpannung > 0)
                {
                    holePath.StrokeThickness = thickness * maxSpannung;
                }

                foreach (var duebel in duebelliste)
                {
                    // The hole width and height are each the product of the LangLoch and ApLoch
                    // values. The polygon is placed at the origin plus the hole's X and Y, so the
                    // holes share the plate's coordinate frame.
                    Polygon hole = getPolygon(createHole(duebel.Loch.LangLoch.Breite * duebel.Loch.ApLoch.Breite,
                        duebel.Loch.LangLoch.Hoehe * duebel.Loch.ApLoch.Hoehe,
                        36),
                        System.Windows.Media.Colors.Black,
                        System.Windows.Media.Colors.Black,
                        left_offset + duebel.Loch.X,
                        top_offset + duebel.Loch.Y,
                        thickness, maxSpannung);

                    synchCanvas.Children.Add(hole);

                    //Label Nummerierung
                    var TBh = new TextBlock()
                    {
                        FontSize = fontsize,
                        Text = duebel.DuebelNummer.ToString(),
                    };

                    // The dowel number is placed down and to the right of the hole position by
                    // padding.
                    Canvas.SetTop(TBh, top_offset + duebel.Loch.Y + padding);
                    Canvas.SetLeft(TBh, left_offset + duebel.Loch.X + padding);
                    synchCanvas.Children.Add(TBh);
                }
            }

            //Spannungen
            double lastSpannung = 0;
            double scaledspannung = 0;
            double maxDruckSpannung = 0;
            double scaleddrueck = 0;
            double scaledschub = 0;
            double lastDruck = 0;
            double rotationDruck = 0;
            double rotationZug = 0;
            double rotationSchub = 0;

            // Keeps only positive maxima and negative minima, and turns the others into 0. A
            // VxdMax of -2 therefore counts as 0 in every later step.
            double vxdMax = printingEinwirkung.VxdMax > 0 ? printingEinwirkung.VxdMax : 0;
            double vydMax = printingEinwirkung.VydMax > 0 ? printingEinwirkung.VydMax : 0;
            double vxdMin = printingEinwirkung.VxdMin < 0 ? printingEinwirkung.VxdMin : 0;
            double vydMin = printingEinwirkung.VydMin < 0 ? printingEinwirkung.VydMin : 0;

            // For the right edge, the resultant arrow uses the positive x component and a y
            // component, positive when richtung is 1 and negative when it is 2. The x minimum
            // drives the Druck arrow, which points at 180 degrees, back toward the left. The y
            // component not used by the resultant sets the Schub arrow length.
            if (rand == "rechts")
            {
                var valueX = vxdMax;
                var valueY = vydMax;
                maxDruckSpannung = Math.Abs(vydMin);

                if (richtung == 2)
                {
                    valueY = vydMin;
                    maxDruckSpannung = Math.Abs(vydMax);
                }

                // Length of the resultant. Example: valueX = 3 and valueY = 4 give 5.
                lastSpannung = Math.Pow(Math.Pow(valueX, 2) + Math.Pow(valueY, 2), (0.5));
                lastDruck = Math.Abs(vxdMin);
                // Angle in degrees, counterclockwise from +x. Example: (3, 4) gives about 53.13,
                // and (3, -4) gives about -53.13.
                rotationZug = Math.Atan2(valueY, valueX) * 180 / Math.PI;
                rotationDruck = 180;
                rotationSchub = 270;
                if (richtung == 2)
                {
                    rotationSchub = 90;
                }
            }

            // The left edge mirrors "rechts": it uses the negative x component, a Druck arrow at 0
            // degrees and Schub at 90 or 270 degrees.
            if (rand == "links")
            {
                var valueX = vxdMin;
                var valueY = vydMin;
                maxDruckSpannung = Math.Abs(vydMax);

                if (richtung == 2)
                {
                    valueY = vydMax;
                    maxDruckSpannung = Math.Abs(vydMin);
                }

                lastSpannung = Math.Pow(Math.Pow(valueX, 2) + Math.Pow(valueY, 2), (0.5));
                lastDruck = Math.Abs(vxdMax);
                rotationZug = Math.Atan2(valueY, valueX) * 180 / Math.PI;
                rotationDruck = 0;
                rotationSchub = 90;
                if (richtung == 2)
                {
                    rotationSchub = 270;
                }
            }

            // For the upper edge, x and y swap roles. The positive y maximum feeds the resultant,
            // the negative y minimum sets the Druck arrow at 270 degrees, and the x component not
            // used by the resultant sets the Schub arrow.
            if (rand == "oben")
            {
                var valueX = vxdMin;
                var valueY = vydMax;
                maxDruckSpannung = Math.Abs(vxdMax);

                if (richtung == 2)
                {
                    valueX = vxdMax;
                    maxDruckSpannung = Math.Abs(vxdMin);
                }

                lastSpannung = Math.Pow(Math.Pow(valueX, 2) + Math.Pow(valueY, 2), (0.5));
                lastDruck = Math.Abs(vydMin);
                rotationZug = Math.Atan2(valueY, valueX) * 180 / Math.PI;
                rotationDruck = 270;
                rotationSchub = 0;
                if (richtung == 2)
                {
                    rotationSchub = 180;
                }
            }

            // The lower edge mirrors "oben": it uses the negative y component, a Druck arrow at 90
            // degrees and Schub at 180 or 0 degrees.
            if (rand == "unten")
            {
                var valueX = vxdMax;
                var valueY = vydMin;
                maxDruckSpannung = Math.Abs(vxdMin);

                if (richtung == 2)
                {
                    valueX = vxdMin;
                    maxDruckSpannung = Math.Abs(vxdMax);
                }

                lastSpannung = Math.Pow(Math.Pow(valueX, 2) + Math.Pow(valueY, 2), (0.5));
                lastDruck = Math.Abs(vydMax);
                rotationZug = Math.Atan2(valueY, valueX) * 180 / Math.PI;
                rotationDruck = 90;
                rotationSchub = 180;
                if (richtung == 2)
                {
                    rotationSchub = 0;
                }
            }

            // The largest absolute value among all four raw components, including the ones clipped
            // to 0 above, sets the common load scale.
            double maxspan = Math.Max(Math.Max(Math.Abs(printingEinwirkung.VxdMax), Math.Abs(printingEinwirkung.VxdMin)), Math.Max(Math.Abs(printingEinwirkung.VydMax), Math.Abs(printingEinwirkung.VydMin)));
            // The smallest distance from the origin to any side of the box.
            double minMassstab = Math.Min(Math.Min(Math.Abs(left), Math.Abs(right)), Math.Min(Math.Abs(top), Math.Abs(bottom)));

            // Scales the largest load to 80% of that distance. Example: a box from -150 to 200 by
            // -100 to 120 with maxspan 10 gives massstab = 8, so a resultant of 5 is drawn 40
            // units long. If every component is 0, the products become NaN and all three "> 0"
            // tests below fail, so no arrows are drawn.
            double massstab = 0.8 * minMassstab / maxspan;
            scaledspannung = lastSpannung * massstab;
            scaleddrueck = lastDruck * massstab;
            scaledschub = maxDruckSpannung * massstab;

            // Everything drawn after this point starts at the eccentric load point, not at the
            // origin. ExzentricYText is subtracted because screen y grows downward.
            left_offset += sharedMainWindow.mainViewModel.InputViewModel.ExzentricXText;
            top_offset -= sharedMainWindow.mainViewModel.InputViewModel.ExzentricYText;

            // The resultant ("Vc+") arrow is a shaft along +x from the load point plus an
            // arrowhead, and both are rotated together about the load point.
            if (scaledspannung > 0)
            {
                ////////////////
                //Zug
                Polyline anf = new Polyline
                {
                    Stroke = System.Windows.Media.Brushes.DarkRed,
                    StrokeThickness = thickness,
                };
                if (maxSpannung > 0)
                {
                    anf.StrokeThickness = thickness * maxSpannung;
                }

                anf.FillRule = System.Windows.Media.FillRule.Nonzero;
                PointCollection points1 = new PointCollection
        {
            new System.Windows.Point(left_offset, top_offset),
            new System.Windows.Point(left_offset + scaledspannung, top_offset)
        };
                anf.Points = points1;
                // WPF rotates clockwise for positive angles on a y-down screen. The negation makes
                // the counterclockwise atan2 angle appear counterclockwise, as in a y-up frame.
                anf.RenderTransform = new RotateTransform(-1 * rotationZug, left_offset, top_offset);

                synchCanvas.Children.Add(anf);

                Polygon anfPfeil = new Polygon
                {
                    Stroke = System.Windows.Media.Brushes.DarkRed,
                    StrokeThickness = thickness,
                    Fill = System.Windows.Media.Brushes.DarkRed,
                };
                if (maxSpannung > 0)
                {
                    anfPfeil.StrokeThickness = thickness * maxSpannung;
                }

                // The arrowhead is a triangle at the shaft tip, 5 * maxSpannung long and 2 *
                // maxSpannung wide. The first point is repeated to close the outline.
                PointCollection pointsPfeil = new PointCollection
        {
            new System.Windows.Point(left_offset + scaledspannung, top_offset),
            new System.Windows.Point(left_offset + scaledspannung, top_offset + 1 * maxSpannung),
            new System.Windows.Point(left_offset + scaledspannung + 5 * maxSpannung, top_offset),
            new System.Windows.Point(left_offset + scaledspannung, top_offset - 1 * maxSpannung),
            new System.Windows.Point(left_offset + scaledspannung, top_offset)
        };
                anfPfeil.Points = pointsPfeil;
                anfPfeil.RenderTransform = new RotateTransform(-1 * rotationZug, left_offset, top_offset);
                synchCanvas.Children.Add(anfPfeil);

                double alpha = rotationZug * Math.PI / 180;
                double offsetLabelX = left_offset + (scaledspannung + 5 * maxSpannung) * Math.Cos(alpha);
                double offsetLabelY = top_offset - (scaledspannung + 5 * maxSpannung) * Math.Sin(alpha);

                double x_AchsLabel = -Math.Sin(alpha);
                double y_AchsLabel = -Math.Cos(alpha);

                double offsetzuAchse = 12 * maxSpannung;

                offsetLabelX += Math.Cos(alpha) * 6 * maxSpannung;
                offsetLabelY -= Math.Sin(alpha) * 6 * maxSpannung;

                double newXlabel = offsetLabelX + x_AchsLabel * offsetzuAchse;
                double newYlabel = offsetLabelY + y_AchsLabel * offsetzuAchse;

                var LabelTZ = new TextBlock()
                {
                    Text = "Vc+",
                    Foreground = System.Windows.Media.Brushes.DarkRed,
                    FontSize = fontsize,
                };

                // Measuring with unlimited space fills DesiredSize before layout, so the label can
                // be centred on the computed point.
                LabelTZ.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                double textWidth = LabelTZ.DesiredSize.Width;
                double textHeight = LabelTZ.DesiredSize.Height;

                // Setze die Position des Labels
                Canvas.SetLeft(LabelTZ, newXlabel - textWidth / 2);
                Canvas.SetTop(LabelTZ, newYlabel - textHeight / 2);

                synchCanvas.Children.Add(LabelTZ);
            }

            // The Druck ("Vcp") arrow is built like the resultant but at the fixed angle
            // rotationDruck, with length lastDruck * massstab.
            if (scaleddrueck > 0)
            {
                ///////////////////
                //Druck
                Polyline ab = new Polyline
                {
                    Stroke = System.Windows.Media.Brushes.DarkRed,
                    StrokeThickness = thickness,
                };
                if (maxSpannung > 0)
                {
                    ab.StrokeThickness = thickness * maxSpannung;
                }

                ab.FillRule = System.Windows.Media.FillRule.Nonzero;
                PointCollection points2 = new PointCollection
            {
                new System.Windows.Point(left_offset, top_offset),
                new System.Windows.Point(left_offset + scaleddrueck, top_offset)
            };
                ab.Points = points2;
                ab.RenderTransform = new RotateTransform(-1 * rotationDruck, left_offset, top_offset);
                synchCanvas.Children.Add(ab);

                Polygon abPfeil = new Polygon
                {
                    Stroke = System.Windows.Media.Brushes.DarkRed,
                    StrokeThickness = thickness,
                    Fill = System.Windows.Media.Brushes.DarkRed
                };
                if (maxSpannung > 0)
                {
                    abPfeil.StrokeThickness = thickness * maxSpannung;
                }

                PointCollection pointsPfeil2 = new PointCollection
            {
                new System.Windows.Point(left_offset + scaleddrueck, top_offset),
                new System.Windows.Point(left_offset + scaleddrueck, top_offset + 1 * maxSpannung),
                new System.Windows.Point(left_offset + scaleddrueck + 5 * maxSpannung, top_offset),
                new System.Windows.Point(left_offset + scaleddrueck, top_offset - 1 * maxSpannung),
                new System.Windows.Point(left_offset + scaleddrueck, top_offset)
            };
                abPfeil.Points = pointsPfeil2;
                abPfeil.RenderTransform = new RotateTransform(-1 * rotationDruck, left_offset, top_offset);
                synchCanvas.Children.Add(abPfeil);

                // Same label placement as above. Example: rotationDruck = 90 puts the label above
                // the arrow tip, shifted 12 * maxSpannung to the left.
                double alpha = rotationDruck * Math.PI / 180;
                double offsetLabelX = left_offset + (scaleddrueck + 5 * maxSpannung) * Math.Cos(alpha);
                double offsetLabelY = top_offset - (scaleddrueck + 5 * maxSpannung) * Math.Sin(alpha);

                double x_AchsLabel = -Math.Sin(alpha);
                double y_AchsLabel = -Math.Cos(alpha);

                double offsetzuAchse = 12 * maxSpannung;

                offsetLabelX += Math.Cos(alpha) * 6 * maxSpannung;
                offsetLabelY -= Math.Sin(alpha) * 6 * maxSpannung;

                double newXlabel = offsetLabelX + x_AchsLabel * offsetzuAchse;
                double newYlabel = offsetLabelY + y_AchsLabel * offsetzuAchse;

                var LabelTD = new TextBlock()
                {
                    Text = "Vcp",
                    Foreground = System.Windows.Media.Brushes.DarkRed,
                    FontSize = fontsize,
                };

                LabelTD.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                double textWidth = LabelTD.DesiredSize.Width;
                double textHeight = LabelTD.DesiredSize.Height;

                Canvas.SetLeft(LabelTD, newXlabel - textWidth / 2);
                Canvas.SetTop(LabelTD, newYlabel - textHeight / 2);

                synchCanvas.Children.Add(LabelTD);
            }

            //Schub
            if (scaledschub > 0)
            {
                ///////////////////
                Polyline ab = new Polyline
                {
                    Stroke = System.Windows.Media.Brushes.DarkRed,
                    StrokeThickness = thickness,
                };
                if (maxSpannung > 0)
                {
                    ab.StrokeThickness = thickness * maxSpannung;
                }

                ab.FillRule = System.Windows.Media.FillRule.Nonzero;
                // The Schub ("Vc-") arrow length comes from maxDruckSpannung, the component not
                // used by the resultant, and it is drawn at the fixed angle rotationSchub.
                PointCollection points2 = new PointCollection
            {
                new System.Windows.Point(left_offset, top_offset),
                new System.Windows.Point(left_offset + scaledschub, top_offset)
            };
                ab.Points = points2;
                ab.RenderTransform = new RotateTransform(-1 * rotationSchub, left_offset, top_offset);
                synchCanvas.Children.Add(ab);

                Polygon abPfeil = new Polygon
                {
                    Stroke = System.Windows.Media.Brushes.DarkRed,
                    StrokeThickness = thickness,
                    Fill = System.Windows.Media.Brushes.DarkRed
                };
                if (maxSpannung > 0)
                {
                    abPfeil.StrokeThickness = thickness * maxSpannung;
                }

                PointCollection pointsPfeil2 = new PointCollection
            {
                new System.Windows.Point(left_offset + scaledschub, top_offset),
                new System.Windows.Point(left_offset + scaledschub, top_offset + 1 * maxSpannung),
                new System.Windows.Point(left_offset + scaledschub + 5 * maxSpannung, top_offset),
                new System.Windows.Point(left_offset + scaledschub, top_offset - 1 * maxSpannung),
                new System.Windows.Point(left_offset + scaledschub, top_offset)
            };
                abPfeil.Points = pointsPfeil2;
                abPfeil.RenderTransform = new RotateTransform(-1 * rotationSchub, left_offset, top_offset);
                synchCanvas.Children.Add(abPfeil);

                // For the Schub arrow, alpha = 270 moves the label below the tip and shifts it 12
                // * maxSpannung to the right, because -sin(270°) = 1.
                double alpha = rotationSchub * Math.PI / 180;
                double offsetLabelX = left_offset + (scaledschub + 5 * maxSpannung) * Math.Cos(alpha);
                double offsetLabelY = top_offset - (scaledschub + 5 * maxSpannung) * Math.Sin(alpha);

                double x_AchsLabel = -Math.Sin(alpha);
                double y_AchsLabel = -Math.Cos(alpha);

                double offsetzuAchse = 12 * maxSpannung;

                offsetLabelX += Math.Cos(alpha) * 6 * maxSpannung;
                offsetLabelY -= Math.Sin(alpha) * 6 * maxSpannung;

                double newXlabel = offsetLabelX + x_AchsLabel * offsetzuAchse;
                double newYlabel = offsetLabelY + y_AchsLabel * offsetzuAchse;

                var LabelTD = new TextBlock()
                {
                    Text = "Vc-",
                    Foreground = System.Windows.Media.Brushes.DarkRed,
                    FontSize = fontsize,
                };

                LabelTD.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                double textWidth = LabelTD.DesiredSize.Width;
                double textHeight = LabelTD.DesiredSize.Height;

                Canvas.SetLeft(LabelTD, newXlabel - textWidth / 2);
                Canvas.SetTop(LabelTD, newYlabel - textHeight / 2);

                synchCanvas.Children.Add(LabelTD);
            }

            // The output size is the box extent plus margins of 15 and 20. Both margins are
            // multiplied by maxSpannung whenever it is positive, and in the no-plate case it stays
            // 1, so the margins stay 15 and 20.
            double width = right - left + 15;
            double height = bottom - top + 20;
            if (maxSpannung > 0)
            {
                width = right - left + 15 * maxSpannung;
                height = bottom - top + 20 * maxSpannung;
            }

            // One file per edge and direction under TempDateiPfad. Example: rand "rechts" with
            // richtung 2 gives BKBdyn_rechts2.png.
            string filename = sharedMainWindow.mainViewModel.TempDateiPfad + "\\BKBdyn_" + rand + richtung.ToString() + ".png";
            // The canvas is never added to a window. Its size and the file path go to getBytes,
            // and the bytes it returns are the method's result.
            return getBytes(width, height, -1, synchCanvas, filename);
        }
    }
}
