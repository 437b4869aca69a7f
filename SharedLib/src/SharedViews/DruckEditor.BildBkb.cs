/*
 * Draws a scaled plan view onto a WPF Canvas: the anchor plate outline, the four concrete edges,
 * dashed x/y axes, the dowel holes with their numbers and, for typ "V" or "M", one load arrow per
 * dowel. It then hands the canvas, a picture size and a temp file path to getBytes and returns its
 * bytes. It reads shared state from the static sharedMainWindow.mainViewModel and from ivm. The
 * extents (xmin..ymax), the canvas origin (xkoord, ykoord) and the scale factor multipl must be
 * settled first, because every later shape is placed relative to them and sized by them.
 * getPolyLine turns a list of corner points into a closed figure for the plate outline.
 */
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// lf is used only in the temp file name, and xx and yy only as divisors for the scale
        /// factor. fallBKB supplies the dowel group and the load lists. typ picks the dowel source
        /// and which arrow block runs: "V" draws dark red arrows, "M" draws dark blue ones, and any
        /// other value draws no arrows.
        /// </summary>
        public static byte[] getPictureBKB(int lf, double xx, double yy, FallBetonkantenbruch fallBKB, string typ)
        {
            List<Duebel> dl = new List<Duebel>();
            // For "V" the dowels come from the governing case's group. Every other typ, "M"
            // included, uses a list built by ToList from the main view model's dowel collection.
            if (typ == "V")
            {
                dl = fallBKB.MassgBetonkantenbruch.DuebelGruppeLV;
            }
            else
            {
                dl = sharedMainWindow.mainViewModel.DuebelListe.ToList();
            }

            Canvas myCanvas = new Canvas();

            // These are extents in model units. They are widened below to cover both the plate and
            // the concrete edges, and they later set the edge distances used to scale the arrows
            // and the final picture size.
            var xmin = 0.0;
            var xmax = 0.0;
            var ymin = 0.0;
            var ymax = 0.0;
            double plattenLochabstand;
            // Hole number labels are shifted right and down from each hole centre by half of
            // Av_df.
            plattenLochabstand = sharedMainWindow.mainViewModel.SelectedAnchor.Av_df / 2;
            double textheight = 10.0;
            // single_dist is the base stroke width. xkoord/ykoord start as the margin of the
            // drawing origin, and multipl is the scale factor, which stays 1 unless a plate is
            // drawn.
            double single_dist = 0.5;
            double xkoord = 5.0;
            double ykoord = 10.0;
            double multipl = 1;

            // A plate id of 30000 or one that is not positive skips the plate outline entirely and
            // falls back to a fixed -50..50 frame in the else branch.
            if (
                (ivm.SelectedAnkerPlatte.Id != 30000) &&
                (ivm.SelectedAnkerPlatte.Id > 0)
                )
            {

                // The aspect ratio picks which dimension sets the scale. For example, DimxText 300
                // and DimyText 100 give verh 3, so multipl = 300 / xx, which is 2 for xx 150. A
                // ratio of 2 or less uses the y pair instead.
                var verh = ivm.DimxText / ivm.DimyText;
                if (ivm.SelectedAnkerPlatte.Id == 60000) // rechte Platte mit Play -> eigene x-Richtung, nur hier Skalierung so evtl. falsch, kommt dann aber in den xkoord rein!
                    verh = 1.0;

                // Id 60000 forces verh to 1, so that plate is always scaled by the y pair.
                if (verh > 2.0)
                {
                    multipl = ivm.DimxText / xx;

                }
                else
                {
                    multipl = ivm.DimyText / yy;
                }
                // A zero or negative factor (and NaN, which also fails > 0) leaves the unscaled
                // defaults for text height and origin margin. With multipl 2 these become
                // textheight 20, xkoord 10 and ykoord 20.
                if (multipl > 0)
                {
                    textheight = 10 * multipl;
                    xkoord = xkoord * multipl;
                    ykoord = ykoord * multipl;
                }

                List<Point2D> bkframe = new List<Point2D>(ivm.SelectedAnkerPlatte.PlattenEckpunkte);
                // Bounding box of the plate corners. If PlattenEckpunkte is empty, First and Last
                // throw an InvalidOperationException.
                xmin = bkframe.OrderBy(t => t.X).First().X;
                xmax = bkframe.OrderBy(t => t.X).Last().X;
                ymin = bkframe.OrderBy(t => t.Y).First().Y;
                ymax = bkframe.OrderBy(t => t.Y).Last().Y;

                // The box is widened to reach the left concrete edge, and the origin moves right
                // by |xmin| so the leftmost geometry lands at the margin. For example, xmin -120
                // with multipl 1 gives xkoord 5 + 120 = 125.
                xmin = Math.Min(xmin, -1 * sharedMainWindow.mainViewModel.BetonrandXneg);
                xkoord = xkoord + Math.Abs(xmin);

                xmax = Math.Max(xmax, sharedMainWindow.mainViewModel.BetonrandXpos);

                // Canvas y grows downward, so the edge called BetonrandYpos sits above the origin
                // (negative y) and BetonrandYneg sits below it. The same convention holds in the
                // edge lines further down.
                ymin = Math.Min(ymin, -1 * sharedMainWindow.mainViewModel.BetonrandYpos);
                ykoord = ykoord + Math.Abs(ymin);

                ymax = Math.Max(ymax, sharedMainWindow.mainViewModel.BetonrandYneg);

                // The plate outline is stroked black and filled white. It is added to the canvas
                // before the edges and holes, so those are drawn on top of it.
                var myPath = new Path
                {
                    Stroke = Brushes.Black,
                    Fill = Brushes.White,
                    StrokeThickness = single_dist
                };
                if (multipl > 0)
                {
                    myPath.StrokeThickness = single_dist * multipl;
                }

                myPath.HorizontalAlignment = HorizontalAlignment.Left;
                myPath.VerticalAlignment = VerticalAlignment.Center;

                var figure = new PathFigure { };
                var figureL = new PathFigure();

                var pathGeometry = new PathGeometry();
                // Id 60000 carries two plates in one corner list. The first half of the points
                // becomes one figure and the second half another, both in the same PathGeometry.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000) // rechte Platte mit Play -> liegt die linke Platte in den Punkten[1:4]
                {

                    List<Point2D> plattenliste = new List<Point2D>();
                    List<Point2D> plattenlisteL = new List<Point2D>();
                    // Count / 2 is integer division. Eight corners split as 0..3 and 4..7, and
                    // with an odd count the extra point goes to the second list.
                    for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i++)
                    {
                        plattenliste.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                    }
                    for (int i = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count; i++)
                    {
                        plattenlisteL.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                    }

                    figure = getPolyLine(plattenliste, xkoord, ykoord);
                    pathGeometry.Figures.Add(figure);
                    figureL = getPolyLine(plattenlisteL, xkoord, ykoord);
                    pathGeometry.Figures.Add(figureL);
                }
                else
                {
                    // Every other plate is one closed figure built from all of its corners, offset
                    // by the same origin.
                    figure = getPolyLine(ivm.SelectedAnkerPlatte.PlattenEckpunkte, xkoord, ykoord);
                    pathGeometry.Figures.Add(figure);
                }


                myPath.Data = pathGeometry;
                myCanvas.Children.Add(myPath);
            }
            else
            {
                // With no plate drawn the frame is a fixed 100 by 100 square around the origin,
                // and the origin shifts by 50 on each axis.
                xmin = -50;
                xmax = 50;
                ymin = xmin;
                ymax = xmax;
                xkoord += Math.Abs(xmin);
                ykoord += Math.Abs(ymin);
            }

            // Top concrete edge: a horizontal line at y = -BetonrandYpos spanning from the left
            // edge to the right edge.
            LineGeometry myLineGeometry = new LineGeometry(new System.Windows.Point(xkoord - sharedMainWindow.mainViewModel.BetonrandXneg, ykoord - sharedMainWindow.mainViewModel.BetonrandYpos), new System.Windows.Point(xkoord + sharedMainWindow.mainViewModel.BetonrandXpos, ykoord - sharedMainWindow.mainViewModel.BetonrandYpos));
            // The line is widened with a 0.1 pen into a thin closed outline. That outline is what
            // the Path strokes, at 2 * multipl.
            PathGeometry myPathGeometry = myLineGeometry.GetWidenedPathGeometry(new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 0.1));
            var myPath2 = new Path
            {
                Stroke = Brushes.Black,
                Fill = Brushes.White,
                StrokeThickness = 2
            };
            if (multipl > 0)
            {
                myPath2.StrokeThickness = 2 * multipl;
            }
            // An edge whose Rand...Checked flag is false is drawn dashed. Dash lengths in WPF are
            // multiples of the stroke thickness, so the 1-on, 2-off pattern scales with multipl.
            if (!ivm.RandObenChecked)
            {
                myPath2.StrokeDashArray = new DoubleCollection()
                {
                1,
                2
                };
            }

            myPath2.HorizontalAlignment = HorizontalAlignment.Left;
            myPath2.VerticalAlignment = VerticalAlignment.Center;
            myPath2.Data = myPathGeometry;
            myCanvas.Children.Add(myPath2);

            // Bottom concrete edge at y = +BetonrandYneg, with the same widening and dashing rule,
            // keyed to RandUntenChecked.
            LineGeometry myLineGeometry2 = new LineGeometry(new System.Windows.Point(xkoord - sharedMainWindow.mainViewModel.BetonrandXneg, ykoord + sharedMainWindow.mainViewModel.BetonrandYneg), new System.Windows.Point(xkoord + sharedMainWindow.mainViewModel.BetonrandXpos, ykoord + sharedMainWindow.mainViewModel.BetonrandYneg));
            PathGeometry myPath1 = myLineGeometry2.GetWidenedPathGeometry(new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 0.1));
            var myPath3 = new Path
            {
                Stroke = Brushes.Black,
                Fill = Brushes.White,
                StrokeThickness = 2
            };
            if (multipl > 0)
            {
                myPath3.StrokeThickness = 2 * multipl;
            }
            if (!ivm.RandUntenChecked)
            {
                myPath3.StrokeDashArray = new DoubleCollection()
                {
                1,
                2
                };
            }
            myPath3.HorizontalAlignment = HorizontalAlignment.Left;
            myPath3.VerticalAlignment = VerticalAlignment.Center;
            myPath3.Data = myPath1;
            myCanvas.Children.Add(myPath3);

            // Right concrete edge: a vertical line at x = +BetonrandXpos from the top edge to the
            // bottom edge, keyed to RandRechtsChecked.
            LineGeometry myLineGeometry3 = new LineGeometry(new System.Windows.Point(xkoord + sharedMainWindow.mainViewModel.BetonrandXpos, ykoord - sharedMainWindow.mainViewModel.BetonrandYpos), new System.Windows.Point(xkoord + sharedMainWindow.mainViewModel.BetonrandXpos, ykoord + sharedMainWindow.mainViewModel.BetonrandYneg));
            PathGeometry myPath4 = myLineGeometry3.GetWidenedPathGeometry(new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 0.1));
            var myPath5 = new Path
            {
                Stroke = Brushes.Black,
                Fill = Brushes.White,
                StrokeThickness = 2
            };
            if (multipl > 0)
            {
                myPath5.StrokeThickness = 2 * multipl;
            }
            if (!ivm.RandRechtsChecked)
            {
                myPath5.StrokeDashArray = new DoubleCollection()
                {
                1,
                2
                };
            }
            myPath5.HorizontalAlignment = HorizontalAlignment.Left;
            myPath5.VerticalAlignment = VerticalAlignment.Center;
            myPath5.Data = myPath4;
            myCanvas.Children.Add(myPath5);

            // Left concrete edge: a vertical line at x = -BetonrandXneg, keyed to
            // RandLinksChecked.
            LineGeometry myLineGeometry4 = new LineGeometry(new System.Windows.Point(xkoord - sharedMainWindow.mainViewModel.BetonrandXneg, ykoord - sharedMainWindow.mainViewModel.BetonrandYpos), new System.Windows.Point(xkoord - sharedMainWindow.mainViewModel.BetonrandXneg, ykoord + sharedMainWindow.mainViewModel.BetonrandYneg));
            PathGeometry myPath6 = myLineGeometry4.GetWidenedPathGeometry(new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 0.1));
            var myPath7 = new Path
            {
                Stroke = Brushes.Black,
                Fill = Brushes.White,
                StrokeThickness = 2
            };
            if (multipl > 0)
            {
                myPath7.StrokeThickness = 2 * multipl;
            }
            if (!ivm.RandLinksChecked)
            {
                myPath7.StrokeDashArray = new DoubleCollection()
                {
                1,
                2
                };
            }
            myPath7.HorizontalAlignment = HorizontalAlignment.Left;
            myPath7.VerticalAlignment = VerticalAlignment.Center;
            myPath7.Data = myPath6;
            myCanvas.Children.Add(myPath7);

            // The axes share one green Path whose single-value dash array gives equal dashes and
            // gaps.
            var dimensionpath = new Path
            {
                Stroke = Brushes.ForestGreen,
                StrokeThickness = single_dist
            };
            if (multipl > 0)
            {
                dimensionpath.StrokeThickness = single_dist * multipl;
            }
            dimensionpath.StrokeDashArray = new DoubleCollection()
            {
                2
            };

            double x1 = xkoord;
            // The x axis runs from the origin to 10 * multipl past xmax, and its label sits 5 *
            // multipl past xmax.
            double x2 = xkoord + xmax + 10 * multipl;
            double y1 = ykoord;
            double y2 = ykoord;

            LineGeometry myLineGeometry5x = new LineGeometry(new System.Windows.Point(x1, y1), new System.Windows.Point(x2, y2));
            var xlabel = new TextBlock
            {
                FontSize = textheight,
                Text = "x"
            };
            Canvas.SetTop(xlabel, ykoord - 1 * multipl);
            Canvas.SetLeft(xlabel, xkoord + xmax + 5 * multipl); ;
            myCanvas.Children.Add(xlabel);

            x1 = xkoord;
            x2 = xkoord;
            y1 = ykoord;
            // The y axis runs from the origin toward ymin minus 10 * multipl. When ymin is
            // negative this end lies above the origin, matching the downward canvas y.
            y2 = ykoord + ymin - 10 * multipl;

            var ylabel = new TextBlock
            {
                FontSize = textheight,
                Text = "y"
            };
            // The y label is pinned near the top of the canvas rather than at the axis end.
            Canvas.SetTop(ylabel, 0 - 5 * multipl);
            Canvas.SetLeft(ylabel, xkoord + 5 * multipl); ;
            myCanvas.Children.Add(ylabel);

            LineGeometry myLineGeometry5y = new LineGeometry(new System.Windows.Point(x1, y1), new System.Windows.Point(x2, y2));

            GeometryGroup myGeometryGroup5 = new GeometryGroup();
            myGeometryGroup5.Children.Add(myLineGeometry5x);
            myGeometryGroup5.Children.Add(myLineGeometry5y);

            dimensionpath.Data = myGeometryGroup5;
            myCanvas.Children.Add(dimensionpath);

            // Holes are drawn only when the selected group's Loecher list is non-null and
            // non-empty, but the shapes themselves come from the dowels in dl, not from Loecher.
            if (ivm.SelectedAnkerGruppe.Loecher != null)
            {
                if (ivm.SelectedAnkerGruppe.Loecher.Count > 0)
                {
                    var plist = new List<Point2D>();

                    Path myPath8 = new Path();
                    Canvas.SetTop(myPath8, ykoord);
                    Canvas.SetLeft(myPath8, xkoord);

                    myPath8.Stroke = Brushes.Blue;
                    myPath8.StrokeThickness = single_dist;
                    if (multipl > 0)
                    {
                        myPath8.StrokeThickness = single_dist * multipl;
                    }

                    foreach (Duebel id in dl)
                    {
                        // Each hole's size is the product of the slot and the plain hole
                        // dimensions, taken separately for width and height.
                        var newDegree = id.Loch.LangLoch.Breite * id.Loch.ApLoch.Breite;
                        var newDegreeHee = id.Loch.LangLoch.Hoehe * id.Loch.ApLoch.Hoehe;
                        var hole = createHole(newDegree, newDegreeHee, 36);
                        // The hole polygon is placed at the origin plus the hole offset, so hole
                        // coordinates share the plate's model units.
                        Polygon myPolygon2 = getPolygon(hole, Colors.Black, Colors.Black, xkoord + id.Loch.X, ykoord + id.Loch.Y, single_dist, multipl, 1);
                        myCanvas.Children.Add(myPolygon2);

                        var Lochlabel = new TextBlock
                        {
                            FontSize = textheight,
                            Text = id.DuebelNummer.ToString()
                        };
                        Canvas.SetTop(Lochlabel, ykoord + id.Loch.Y + plattenLochabstand);
                        Canvas.SetLeft(Lochlabel, xkoord + id.Loch.X + plattenLochabstand); ;
                        myCanvas.Children.Add(Lochlabel);
                    }
                }
            }


            // Load arrows for the transverse loads near the edge. The scale loop runs over the
            // unsorted list, while the drawing loop pairs the sorted loads with the sorted dowels.
            if (typ == "V")
            {
                var qlist = fallBKB.Querlasten_V_Rand.OrderBy(oq => oq.ElementAt(2));
                var dlist = dl.OrderBy(om => om.DuebelNummer);
                var maxV = 0.0;
                var mywert = 0.0;
                double mywertX = 0.0;
                double mywertY = 0.0;
                double mythreshhold = 0.0;
                // This pass finds the largest load magnitude and a length factor small enough that
                // arrows stay clear of the concrete edges.
                for (int i = 0; i < fallBKB.Querlasten_V_Rand.Count(); i++)
                {
                    double myx = fallBKB.Querlasten_V_Rand.ElementAt(i)[0];
                    double myy = fallBKB.Querlasten_V_Rand.ElementAt(i)[1];
                    double mw = Math.Sqrt(Math.Pow(myx, 2) + Math.Pow(myy, 2));
                    if (maxV < mw)
                    {
                        maxV = mw;
                        // Index 2 of the load with the largest magnitude so far is kept as a dowel
                        // number for the edge distance lookup.
                        mywert = fallBKB.Querlasten_V_Rand.ElementAt(i)[2];
                        mywertX = myx;
                        mywertY = myy;
                    }
                    if (mw > 0.0)
                    {
                        // The lookup takes the dowel whose number equals the recorded value. If
                        // none matches, the placeholder Duebel(0) is used.
                        var dx = new Duebel(0);
                        foreach (Duebel idu in dl)
                        {
                            if (idu.DuebelNummer == (int)mywert)
                            {
                                dx = idu;
                            }
                        }
                        // The dowel's plan position is taken from its X and Z coordinates.
                        Point2D mydp = new Point2D(dx.MyPosition.X, dx.MyPosition.Z);

                        double mydist1 = 0.0;
                        // The load's direction chooses the edge. A negative x component measures
                        // to the xmin edge and a positive one to the xmax edge, while a zero
                        // component contributes no distance on that axis.
                        if (mywertX < 0)
                            mydist1 = distPunktGerade(new Point2D(xmin, ymin), new Point2D(xmin, ymax), mydp);
                        else if (mywertX > 0)
                            mydist1 = distPunktGerade(new Point2D(xmax, ymin), new Point2D(xmax, ymax), mydp);

                        double mydist2 = 0.0;
                        // For y, a negative component measures to the ymax edge and a positive one
                        // to the ymin edge, following the downward canvas y.
                        if (mywertY < 0)
                            mydist2 = distPunktGerade(new Point2D(xmin, ymax), new Point2D(xmax, ymax), mydp);
                        else if (mywertY > 0)
                            mydist2 = distPunktGerade(new Point2D(xmin, ymin), new Point2D(xmax, ymin), mydp);

                        var dist = Math.Sqrt(Math.Pow(mydist1, 2) + Math.Pow(mydist2, 2));
                        // The first nonzero load sets the factor so the largest arrow spans half
                        // the edge distance. For example, maxV 10 and dist 50 give 0.5 * 50 / 10 =
                        // 2.5, and later loads can only lower it. A factor that comes out as 0 is
                        // set again on the next nonzero load.
                        if (mythreshhold.Equals(0.0))
                        {
                            mythreshhold = 0.5 * dist / maxV;
                        }
                        else
                        {
                            mythreshhold = Math.Min(mythreshhold, 0.5 * dist / mw);
                        }

                    }
                }
                if (ivm.SelectedAnkerGruppe.Loecher != null)
                {
                    if (ivm.SelectedAnkerGruppe.Loecher.Count > 0)
                    {
                        for (int i = 0; i < qlist.Count(); i++)
                        {
                            // The loads are read in the qlist order, sorted by dowel number.
                            // Load i is paired with the i-th dowel
                            // sorted by DuebelNummer.
                            double myx = qlist.ElementAt(i)[0];
                            double myy = qlist.ElementAt(i)[1];
                            // Arrow length is the load magnitude times the factor, so with factor
                            // 2.5 a load of (3, 4) gives 5 * 2.5 = 12.5 units.
                            double lenM = Math.Sqrt(Math.Pow(myx, 2) + Math.Pow(myy, 2));
                            // ElementAt throws if there are more loads than dowels in dl.
                            var du = dlist.ElementAt(i);
                            double len = lenM * mythreshhold;
                            // Converts the angle to degrees for RotateTransform, for example (0,
                            // 5) gives 90.
                            double ang = Math.Atan2(myy, myx) * 360 / (2 * Math.PI);
                            // Zero loads, and any load when the factor stayed 0, draw nothing.
                            if (len > 0)
                            {
                                Polyline myPoly = new Polyline();
                                myPoly.Stroke = Brushes.DarkRed;
                                myPoly.StrokeThickness = single_dist;
                                if (multipl > 0)
                                {
                                    myPoly.StrokeThickness = single_dist * multipl;
                                }
                                myPoly.FillRule = FillRule.Nonzero;
                                // The shaft is drawn along +x from the hole centre and then turned
                                // into place.
                                var Plist = new PointCollection()
                                {
                                    new System.Windows.Point(xkoord+du.Loch.X,ykoord+du.Loch.Y),
                                    new System.Windows.Point(xkoord+du.Loch.X+len,ykoord+du.Loch.Y)
                                };
                                myPoly.Points = Plist;
                                // WPF angles turn clockwise on screen, so rotating by -ang turns
                                // counter-clockwise. A load of (0, 5) then points up, toward the
                                // ymin edge.
                                myPoly.RenderTransform = new RotateTransform(-1 * ang, xkoord + du.Loch.X, ykoord + du.Loch.Y);
                                myCanvas.Children.Add(myPoly);

                                Polygon myPolygon2 = new Polygon();
                                myPolygon2.Stroke = Brushes.DarkRed;
                                myPolygon2.StrokeThickness = single_dist;
                                if (multipl > 0)
                                {
                                    myPolygon2.StrokeThickness = single_dist * multipl;
                                }
                                myPolygon2.Fill = Brushes.DarkRed;
                                // The arrowhead is a triangle 5 * multipl long and 2 * multipl
                                // wide at the shaft tip. It uses the same rotation centre, so it
                                // follows the shaft.
                                var Plist2 = new PointCollection()
                                    {
                                        new System.Windows.Point(xkoord+du.Loch.X+len,ykoord+du.Loch.Y),
                                        new System.Windows.Point(xkoord+du.Loch.X+len,ykoord+du.Loch.Y+1*multipl),
                                        new System.Windows.Point(xkoord+du.Loch.X+len+5*multipl,ykoord+du.Loch.Y),
                                        new System.Windows.Point(xkoord+du.Loch.X+len,ykoord+du.Loch.Y-1*multipl),
                                        new System.Windows.Point(xkoord+du.Loch.X+len,ykoord+du.Loch.Y)
                                    };
                                myPolygon2.Points = Plist2;
                                myPolygon2.RenderTransform = new RotateTransform(-1 * ang, xkoord + du.Loch.X, ykoord + du.Loch.Y);
                                myCanvas.Children.Add(myPolygon2);
                            }
                        }
                    }
                }
            }

            // Same procedure as the "V" block, but with the Querlasten_M loads and dark blue
            // arrows.
            if (typ == "M")
            {
                var qlist = fallBKB.Querlasten_M.OrderBy(oq => oq.ElementAt(2));
                var dlist = dl.OrderBy(om => om.DuebelNummer);
                var maxV = 0.0;
                var mywert = 0.0;
                double mywertX = 0.0;
                double mywertY = 0.0;
                double mythreshhold = 0.0;
                // Same scaling pass: the largest magnitude sets the first factor, and later
                // nonzero loads may only shrink it to keep arrows at half the edge distance.
                for (int i = 0; i < fallBKB.Querlasten_M.Count(); i++)
                {
                    double myx = fallBKB.Querlasten_M.ElementAt(i)[0];
                    double myy = fallBKB.Querlasten_M.ElementAt(i)[1];
                    double mw = Math.Sqrt(Math.Pow(myx, 2) + Math.Pow(myy, 2));
                    if (maxV < mw)
                    {
                        maxV = mw;
                        mywert = fallBKB.Querlasten_M.ElementAt(i)[2];
                        mywertX = myx;
                        mywertY = myy;
                    }
                    if (mw > 0.0)
                    {
                        var dx = new Duebel(0);
                        foreach (Duebel idu in dl)
                        {
                            if (idu.DuebelNummer == (int)mywert)
                            {
                                dx = idu;
                            }
                        }
                        Point2D mydp = new Point2D(dx.MyPosition.X, dx.MyPosition.Z);

                        double mydist1 = 0.0;
                        if (mywertX < 0)
                            mydist1 = distPunktGerade(new Point2D(xmin, ymin), new Point2D(xmin, ymax), mydp);
                        else if (mywertX > 0)
                            mydist1 = distPunktGerade(new Point2D(xmax, ymin), new Point2D(xmax, ymax), mydp);

                        double mydist2 = 0.0;
                        if (mywertY < 0)
                            mydist2 = distPunktGerade(new Point2D(xmin, ymax), new Point2D(xmax, ymax), mydp);
                        else if (mywertY > 0)
                            mydist2 = distPunktGerade(new Point2D(xmin, ymin), new Point2D(xmax, ymin), mydp);

                        var dist = Math.Sqrt(Math.Pow(mydist1, 2) + Math.Pow(mydist2, 2));
                        if (mythreshhold.Equals(0.0))
                        {
                            mythreshhold = 0.5 * dist / maxV;
                        }
                        else
                        {
                            mythreshhold = Math.Min(mythreshhold, 0.5 * dist / mw);
                        }

                    }
                }
                if (ivm.SelectedAnkerGruppe.Loecher != null)
                {
                    if (ivm.SelectedAnkerGruppe.Loecher.Count > 0)
                    {
                        for (int i = 0; i < qlist.Count(); i++)
                        {
                            double myx = qlist.ElementAt(i)[0];
                            double myy = qlist.ElementAt(i)[1];
                            double lenM = Math.Sqrt(Math.Pow(myx, 2) + Math.Pow(myy, 2));
                            // Load i goes to the i-th dowel by number, and this throws when the
                            // loads outnumber the dowels.
                            var du = dlist.ElementAt(i);
                            double len = lenM * mythreshhold;
                            // Degrees, as in the "V" block, so the rotation below turns positive-y
                            // loads upward on screen.
                            double ang = Math.Atan2(myy, myx) * 360 / (2 * Math.PI);
                            if (len > 0)
                            {
                                Polyline myPoly = new Polyline();
                                myPoly.Stroke = Brushes.DarkBlue;
                                myPoly.StrokeThickness = single_dist;

                                if (multipl > 0)
                                {
                                    myPoly.StrokeThickness = single_dist * multipl;
                                }

                                myPoly.FillRule = FillRule.Nonzero;
                                var Plist = new PointCollection()
                                    {
                                        new System.Windows.Point(xkoord+du.Loch.X,ykoord+du.Loch.Y),
                                        new System.Windows.Point(xkoord+du.Loch.X+len,ykoord+du.Loch.Y)
                                    };
                                myPoly.Points = Plist;
                                myPoly.RenderTransform = new RotateTransform(-1 * ang, xkoord + du.Loch.X, ykoord + du.Loch.Y);
                                myCanvas.Children.Add(myPoly);

                                Polygon myPolygon2 = new Polygon();
                                myPolygon2.Stroke = Brushes.DarkBlue;
                                myPolygon2.StrokeThickness = single_dist;
                                if (multipl > 0)
                                {
                                    myPolygon2.StrokeThickness = single_dist * multipl;
                                }
                                myPolygon2.Fill = Brushes.DarkBlue;
                                var Plist2 = new PointCollection()
                                    {
                                        new System.Windows.Point(xkoord+du.Loch.X+len,ykoord+du.Loch.Y),
                                        new System.Windows.Point(xkoord+du.Loch.X+len,ykoord+du.Loch.Y+1*multipl),
                                        new System.Windows.Point(xkoord+du.Loch.X+len+5*multipl,ykoord+du.Loch.Y),
                                        new System.Windows.Point(xkoord+du.Loch.X+len,ykoord+du.Loch.Y-1*multipl),
                                        new System.Windows.Point(xkoord+du.Loch.X+len,ykoord+du.Loch.Y)
                                    };
                                myPolygon2.Points = Plist2;
                                myPolygon2.RenderTransform = new RotateTransform(-1 * ang, xkoord + du.Loch.X, ykoord + du.Loch.Y);
                                myCanvas.Children.Add(myPolygon2);
                            }
                        }
                    }
                }
            }

            // Picture size is the widened extent plus margins of 15 and 20, and the margins scale
            // with multipl when it is positive. For example, xmin -100, xmax 200 and multipl 2
            // give 300 + 30 = 330.
            var pictureWidth = xmax - xmin + 15;
            var pictureHeigth = ymax - ymin + 20;
            if (multipl > 0)
            {
                pictureWidth = xmax - xmin + 15 * multipl;
                pictureHeigth = ymax - ymin + 20 * multipl;
            }

            // The temp file name is built from typ and lf, for example "BKB_V3.png" for typ "V"
            // and lf 3.
            string myTempPath = sharedMainWindow.mainViewModel.TempDateiPfad + "\\BKB_" + typ + lf.ToString() + ".png";

            // The canvas is passed to getBytes with the computed size, -1 and the temp path, and
            // its bytes are returned to the caller.
            return getBytes(pictureWidth, pictureHeigth, -1, myCanvas, myTempPath);
        }


        /// <summary>
        /// Builds an outline figure from corner points shifted by the origin. points must hold at
        /// least one element, or points[0] throws.
        /// </summary>
        public static PathFigure getPolyLine(List<Point2D> points, double xkoord, double ykoord)
        {
            // The figure starts at the first corner. The segment below also lists that corner
            // again first, which adds a zero-length step without changing the shape.
            var figure = new PathFigure { StartPoint = new System.Windows.Point(points[0].X + xkoord, points[0].Y + ykoord) };
            PointCollection pointCollection = new PointCollection();
            foreach (Point2D p in points)
            {
                pointCollection.Add(new System.Windows.Point(p.X + xkoord, p.Y + ykoord));
            }
            //schließen
            pointCollection.Add(new System.Windows.Point(points[0].X + xkoord, points[0].Y + ykoord));
            // The collection is copied into the segment, and closing back to the first corner is
            // done with an explicit point, not with IsClosed.
            PolyLineSegment polyLineSegment = new PolyLineSegment { Points = new PointCollection(pointCollection) };
            figure.Segments.Add(polyLineSegment);
            return figure;
        }

    }
}
