/*
 * Draws an anchor plate with its dowel holes and the horizontal shear loads into a WPF Canvas and
 * returns the result as image bytes. getPicturePryoutdyna reads the selected plate, the dowel
 * list, the selected anchor and the load extremes from shared state (sharedMainWindow, ivm,
 * printingEinwirkung). It then computes a drawing scale g_plate and a canvas position for the
 * plate origin. Shapes are added in painting order: plate outline, dashed axes, holes with
 * numbers, the resultant shear arrow, and dashed lines for the Vx and Vy extremes. Plate
 * coordinates are shifted by the origin offset, and canvas y grows downward. The canvas, its size
 * and a temporary .png path are passed to getBytes, whose result is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Media;
using SharedLib.Backend;
using SharedLib.Models;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// xx and yy are the target width and height in the units of the plate corners. g_plate is
        /// the plate extent divided by one of them. Font size, stroke thicknesses, arrowheads and
        /// margins are multiplied by g_plate, so they grow with the plate extent relative to that
        /// target. Later canvas children paint over earlier ones.
        /// </summary>
        public static byte[] getPicturePryoutdyna(double xx , double yy)
        {
            List<Models.Duebel> loecherUsedTemp = new List<Duebel>();
            // ToList makes a new list, so the hole loop walks a snapshot of DuebelListe taken at
            // the start of the call.
            loecherUsedTemp = sharedMainWindow.mainViewModel.DuebelListe.ToList();
            Canvas customCanvas = new Canvas();

            // Drawing extents in plate coordinates. The plate branch takes them from the corners
            // and clamps them. The other branch uses a fixed ±50 square.
            double minx = 0;
            double miny = 0;
            double maxx = 0;
            double maxy = 0;

            double dimx;
            double dimy;
            // r is half of the selected anchor's Av_df. It shifts each dowel number label right
            // and down from its hole position.
            double r = sharedMainWindow.mainViewModel.SelectedAnchor.Av_df / 2;

            double font = 10;
            double strokeThickness = 0.50;

            // These end up as the canvas position of plate point (0,0). Each is a small margin (5
            // for x, 10 for y, multiplied by g_plate) plus |minx| or |miny|, so the most negative
            // corner lands at the margin.
            double faktorAnchorPlateX = 5;
            double faktorAnchorPlateY = 10;
            // g_plate stays 1 when no plate outline is drawn, so the fallback square uses unscaled
            // sizes.
            double g_plate = 1;
            // Plates with Id 30000 or a non-positive Id get no outline and fall back to the fixed
            // ±50 area.
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                //Punktcloud erzeugen
                List<Point2D> pointCloud = new List<Point2D>(ivm.SelectedAnkerPlatte.PlattenEckpunkte);

                //Bestimmung der min und max Werte in x und z
                minx = pointCloud.OrderBy(t => t.X).First().X;
                // Sorting by X and by Y picks the smallest and largest coordinates. On an empty
                // corner list, First and Last throw.
                maxx = pointCloud.OrderBy(t => t.X).Last().X;
                miny = pointCloud.OrderBy(t => t.Y).First().Y;
                maxy = pointCloud.OrderBy(t => t.Y).Last().Y;
                //Mindestabmessung der Platte von 500x500mm
                minx = Math.Min(minx, -250);
                // After these clamps, minx and miny are always ≤ -250 and maxx and maxy are always
                // ≥ 250. So Math.Abs(minx) equals -minx, and the origin always lies inside the
                // drawing.
                maxx = Math.Max(maxx, 250);
                miny = Math.Min(miny, -250);
                maxy = Math.Max(maxy, 250);

                // The width-to-height ratio of the input chooses which extent sets the scale. Only
                // a plate more than twice as wide as high is scaled by its x extent over xx; all
                // others use the y extent over yy. Id 60000 forces a ratio of 1, so that plate
                // always uses the y extent.
                double VerhältnisSeite = (ivm.DimxText / ivm.DimyText);
                if (ivm.SelectedAnkerPlatte.Id == 60000)
                    VerhältnisSeite = 1;

                //zeichnung rund um die kreisplatte
                if (VerhältnisSeite > 2)
                    g_plate = (maxx - minx) / xx;
                else
                    g_plate = (maxy - miny) / yy;

                // Worked example: a y extent of -250..250 with yy = 100 gives g_plate = 500 / 100
                // = 5. That makes font = 40 and the margins 25 and 50. When g_plate is not
                // positive, the default font and margins are kept.
                if (g_plate > 0)
                {
                    font = 8 * g_plate;
                    faktorAnchorPlateX = faktorAnchorPlateX * g_plate;
                    faktorAnchorPlateY = faktorAnchorPlateY * g_plate;
                }

                //um das Koordinatensystem rum soll noch ein wenig Platz sein -> korrekte Positionierung.
                faktorAnchorPlateX += Math.Abs(minx);
                // Continuing the example: minx = -250 gives faktorAnchorPlateX = 25 + 250 = 275,
                // and miny = -250 gives faktorAnchorPlateY = 50 + 250 = 300.
                faktorAnchorPlateY += Math.Abs(miny);

                // The outline has a black stroke and white fill. It is added before everything
                // else, so axes, holes and loads paint over it.
                Path path = new Path
                {
                    Stroke = Brushes.Black,
                    Fill = Brushes.White,
                    StrokeThickness = strokeThickness
                };
                if (g_plate > 0)
                {
                    path.StrokeThickness = strokeThickness * g_plate;
                }
                path.HorizontalAlignment = HorizontalAlignment.Left;
                path.VerticalAlignment = VerticalAlignment.Center;
                PathFigure myPathFigure = new PathFigure();
                // The second figure only receives points for the split plate of Id 60000.
                PathFigure myPathFigure1 = new PathFigure();


                PathGeometry myPathGeometry = new PathGeometry();
                // For Id 60000, the corner list is cut at Count/2 into two outlines. Both become
                // figures of one PathGeometry, so they share stroke and fill. With an odd count,
                // the second half gets the extra corner: 9 corners give 4 and 5.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
                {
                    List<Point2D> point2DBlue = new List<Point2D>();
                    List<Point2D> point2Dgreen = new List<Point2D>();
                    for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i++)    //8er Platte wird in zwei 4er Platten aufgeteilt
                    {
                        point2DBlue.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                    }
                    for (int i = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count; i++)
                    {
                        point2Dgreen.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                    }


                    // getPolyLine receives the origin offset, so corners given in plate
                    // coordinates land at their canvas position.
                    myPathFigure = getPolyLine(point2DBlue, faktorAnchorPlateX, faktorAnchorPlateY);                           //Umrandung der Platte




                    myPathGeometry.Figures.Add(myPathFigure);
                    myPathFigure1 = getPolyLine(point2Dgreen, faktorAnchorPlateX, faktorAnchorPlateY);    


                    myPathGeometry.Figures.Add(myPathFigure1);
                }
                else
                {
                    myPathFigure = getPolyLine(ivm.SelectedAnkerPlatte.PlattenEckpunkte, faktorAnchorPlateX, faktorAnchorPlateY);    //Umrandung der Platte
                    myPathGeometry.Figures.Add(myPathFigure);
                }

                // The outline path is added to the canvas only in this branch.
                path.Data = myPathGeometry;
                customCanvas.Children.Add(path);


            }
            else
            {
                // Without a plate, the drawing covers a fixed ±50 square. The origin moves to 5 +
                // 50 = 55 and 10 + 50 = 60, with g_plate still 1.
                minx = -50;
                maxx = 50;
                miny = minx;
                maxy = maxx;
                faktorAnchorPlateX += Math.Abs(minx);
                faktorAnchorPlateY += Math.Abs(miny);
            }

            //Koordinatensystem Ursprung
            strokeThickness = 0.50;

            // Axes are dashed forest-green lines starting at the origin: x runs to the right, y
            // runs upward.
            Path pathorigin = new Path
            {
                Stroke = Brushes.ForestGreen,
                StrokeThickness = strokeThickness
            };
            if (g_plate > 0)
            {
                pathorigin.StrokeThickness = strokeThickness * g_plate;
            }
            DoubleCollection dc = new DoubleCollection();
            // WPF dash lengths are multiples of StrokeThickness, so the dash pattern scales along
            // with the g_plate thickness.
            dc.Add(2);
            pathorigin.StrokeDashArray = dc;
            double x1 = faktorAnchorPlateX;
            // The x axis ends 10*g_plate beyond maxx. Its "x" label sits 5*g_plate past maxx,
            // slightly above the axis.
            dimx = faktorAnchorPlateX + maxx + 10 * g_plate;
            double y1 = faktorAnchorPlateY;
            double y2 = faktorAnchorPlateY;
            LineGeometry myLineGeometryX = new LineGeometry(new Point(x1, y1), new Point(dimx, y2));

            TextBlock textblock = new TextBlock
            {
                FontSize = font,
                Text = "x"
            };
            Canvas.SetTop(textblock, faktorAnchorPlateY - 1 * g_plate);
            Canvas.SetLeft(textblock, faktorAnchorPlateX + maxx + 5 * g_plate);
            customCanvas.Children.Add(textblock);

            double x3 = faktorAnchorPlateX;
            double x4 = faktorAnchorPlateX;
            double y3 = faktorAnchorPlateY;
            // Canvas y grows downward and miny is always negative here, so the y axis goes up from
            // the origin. Since faktorAnchorPlateY = 10*g_plate + |miny|, dimy works out to
            // exactly 0, the top edge of the canvas, in both branches.
            dimy = faktorAnchorPlateY + miny - 10 * g_plate;
            textblock = new TextBlock
            {
                FontSize = font,
                Text = "y"
            };
            // The "y" label is placed just above the canvas top, where the y axis ends.
            Canvas.SetTop(textblock, -5 * g_plate);
            Canvas.SetLeft(textblock, faktorAnchorPlateX + 5 * g_plate);
            customCanvas.Children.Add(textblock);
            LineGeometry myLineGeometryY = new LineGeometry(new Point(x3, y3), new Point(x4, dimy));

            // Both axes share one Path through a GeometryGroup, so they get the same dashed
            // stroke.
            GeometryGroup combinedGeometry = new GeometryGroup();
            combinedGeometry.Children.Add(myLineGeometryX); 
            combinedGeometry.Children.Add(myLineGeometryY);
            pathorigin.Data = combinedGeometry;
            customCanvas.Children.Add(pathorigin);

            //Setzen der Löcher im Grundkoerper
            if (ivm.SelectedAnkerGruppe.Loecher != null && ivm.SelectedAnkerGruppe.Loecher.Count > 0)
            {
                Path path = new Path ();

                Canvas.SetTop(path, faktorAnchorPlateY);
                Canvas.SetLeft(path, faktorAnchorPlateX);
                path.Stroke = Brushes.Blue;
                path.StrokeThickness = strokeThickness;
                if (g_plate > 0)
                {
                    path.StrokeThickness = strokeThickness * g_plate;
                }

                // Each dowel's hole shape gets a width of LangLoch.Breite times ApLoch.Breite and
                // a height of LangLoch.Hoehe times ApLoch.Hoehe. It is placed at the origin plus
                // the hole's X and Y, both added unchanged. The loop runs only when the selected
                // anchor group's Loecher list exists and is non-empty.
                foreach (Duebel hole in loecherUsedTemp)
                {
                    Polygon polygon = getPolygon(createHole(hole.Loch.LangLoch.Breite * hole.Loch.ApLoch.Breite, hole.Loch.LangLoch.Hoehe * hole.Loch.ApLoch.Hoehe, 36), Colors.Black, Colors.Black, faktorAnchorPlateX + hole.Loch.X, faktorAnchorPlateY + hole.Loch.Y, strokeThickness, g_plate, 1);
                    customCanvas.Children.Add(polygon);
                    textblock = new TextBlock
                    {
                        FontSize = font,
                        Text = "" + hole.DuebelNummer + ""
                    };
                    // The number label is offset by r in both directions, so it sits beside the
                    // hole rather than on its centre.
                    Canvas.SetTop(textblock, faktorAnchorPlateY + hole.Loch.Y + r);
                    Canvas.SetLeft(textblock, faktorAnchorPlateX + hole.Loch.X + r);
                    customCanvas.Children.Add(textblock);
                }

            }

            // Load graphics use a thicker base stroke than the plate and axes.
            strokeThickness = 0.75;
            double shear = 0;
            double beta = 0;
            // For each axis, the extreme with the larger magnitude is kept with its sign; on equal
            // magnitudes the Min value wins. shear is the vector length of the two and beta its
            // direction in degrees. Example: shearX = 30 and shearY = 40 give shear = 50 and beta
            // ≈ 53.13°.
            double shearX = Math.Abs(printingEinwirkung.VxdMax) > Math.Abs(printingEinwirkung.VxdMin) ? printingEinwirkung.VxdMax : printingEinwirkung.VxdMin;
            double shearY = Math.Abs(printingEinwirkung.VydMax) > Math.Abs(printingEinwirkung.VydMin) ? printingEinwirkung.VydMax : printingEinwirkung.VydMin;
            shear = Math.Pow(Math.Pow(shearX, 2) + Math.Pow(shearY, 2), 0.5);
            beta = Math.Atan2(shearY, shearX) * (180 / Math.PI);
            double factorTotal = 1;
            // factorTotal is the smaller magnitude of VxdMin and VxdMax divided by the larger one.
            // It is made negative when the two have opposite signs, is 0 when exactly one of them
            // is 0, and stays 1 when both are 0. Example: VxdMin = -10 and VxdMax = 20 give 10 /
            // 20 * -1 = -0.5.
            if (!Math.Max(Math.Abs(printingEinwirkung.VxdMin), Math.Abs(printingEinwirkung.VxdMax)).Equals(0))
            {
                factorTotal = (Math.Min(Math.Abs(printingEinwirkung.VxdMin), Math.Abs(printingEinwirkung.VxdMax)) / Math.Max(Math.Abs(printingEinwirkung.VxdMin), Math.Abs(printingEinwirkung.VxdMax))) * Math.Sign(printingEinwirkung.VxdMin * printingEinwirkung.VxdMax);
            }
            double factorTotalxx = 1;
            // The same signed ratio is computed for VydMin and VydMax.
            if (!Math.Max(Math.Abs(printingEinwirkung.VydMin), Math.Abs(printingEinwirkung.VydMax)).Equals(0))
            {
                factorTotalxx = (Math.Min(Math.Abs(printingEinwirkung.VydMin), Math.Abs(printingEinwirkung.VydMax)) / Math.Max(Math.Abs(printingEinwirkung.VydMin), Math.Abs(printingEinwirkung.VydMax))) * Math.Sign(printingEinwirkung.VydMin * printingEinwirkung.VydMax);
            }
            // Zug is the resultant scaled by the smaller of the two ratios, so a sign change on
            // either axis makes it negative. Example: ratios -0.5 and 1 with shear = 50 give Zug =
            // -25.
            double Zug = Math.Min(factorTotalxx, factorTotal) * shear;

            // Without the fatigue property, Zug is capped at 0. A positive value, which comes from
            // same-sign extremes on both axes, becomes 0.
            if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                Zug = Math.Min(0, Zug);
            }


            // Druck is the full resultant magnitude and is never negative.
            double Druck = shear;
            //Formatfaktor aufgrund Auftretende ax/ay moeglich auf kleine Zeichnung zu skalieren.
            double faktorx = Math.Max(Math.Max(Math.Abs(printingEinwirkung.VxdMax), Math.Abs(printingEinwirkung.VxdMin)), Math.Max(Math.Abs(printingEinwirkung.VydMax), Math.Abs(printingEinwirkung.VydMin)));

            // Scales loads to drawing units so the largest shear component spans 90% of the
            // smallest half-extent of the plate. Example: extents of ±250 and faktorx = 50 give
            // abstand = 250 / 50 * 0.9 = 4.5, so a 50 shear is drawn 225 long. If all four shear
            // values are zero, faktorx is zero and abstand is set to zero.
            double abstand = faktorx.Equals(0) ? 0 : Math.Min(Math.Min(Math.Abs(minx), Math.Abs(maxx)), Math.Min(Math.Abs(miny), Math.Abs(maxy))) / faktorx * 0.9;


            // Zugx and Druckx are the two ends of the load line in drawing units, measured along
            // the load direction before rotation. Example: abstand = 4.5, Zug = -25 and shear = 50
            // give Zugx = -112.5 and Druckx = 225.
            double Zugx = Zug * abstand;
            double Druckx = Druck * abstand;




            // The load graphics are anchored at the eccentric load point. The origin moves right
            // by ExzentricXText and up by ExzentricYText; it is subtracted because canvas y grows
            // downward. Axes and holes are already placed, so only the shapes below use the moved
            // origin.
            faktorAnchorPlateX = faktorAnchorPlateX + sharedMainWindow.mainViewModel.InputViewModel.ExzentricXText;
            faktorAnchorPlateY = faktorAnchorPlateY - sharedMainWindow.mainViewModel.InputViewModel.ExzentricYText;
            //strukturelle Einbindung der Diagrammpunkte



            Polyline myPolyline = new Polyline()
            {
                Stroke = Brushes.Blue,
                StrokeThickness = strokeThickness
            };
            if (g_plate > 0)
            {
                myPolyline.StrokeThickness = strokeThickness * g_plate;
            }

            myPolyline.FillRule = FillRule.Nonzero;
            // The load line runs along local x from Zugx to Druckx. Rotating by -beta about the
            // load point turns it to the resultant's direction. The angle is negative because a
            // positive WPF angle turns clockwise on the y-down canvas.
            PointCollection myPointCollection = new PointCollection() {  new Point(faktorAnchorPlateX + Zugx, faktorAnchorPlateY),
                                                                                         new Point(faktorAnchorPlateX + Druckx, faktorAnchorPlateY)};
            myPolyline.Points = myPointCollection;
            myPolyline.RenderTransform = new RotateTransform(-1 * beta, faktorAnchorPlateX, faktorAnchorPlateY);        //Rotation um fatkeAnchorPlateX/Y in Abhängigkeit des Winkels
            customCanvas.Children.Add(myPolyline);

            Polygon myPolygonPfeilRrechts = new Polygon()
            {
                Stroke = Brushes.Blue,
                StrokeThickness = strokeThickness
            };
            if (g_plate > 0)
            {
                myPolygonPfeilRrechts.StrokeThickness = strokeThickness * g_plate;
            }
            myPolygonPfeilRrechts.Fill = Brushes.Blue;
            // Arrowhead at the Druckx end: the five points trace a filled triangle 5*g_plate long
            // and 2*g_plate wide, with its tip at Druckx.
            PointCollection myPointCollectionPfeile = new PointCollection() {  new Point(faktorAnchorPlateX +Druckx - 5*g_plate, faktorAnchorPlateY),
                                                                                                new Point(faktorAnchorPlateX +Druckx - 5*g_plate, faktorAnchorPlateY +1*g_plate),
                                                                                                new Point(faktorAnchorPlateX +Druckx, faktorAnchorPlateY),
                                                                                                new Point(faktorAnchorPlateX +Druckx- 5*g_plate, faktorAnchorPlateY -1*g_plate),
                                                                                                new Point(faktorAnchorPlateX  +Druckx- 5*g_plate, faktorAnchorPlateY),
            };
            myPolygonPfeilRrechts.Points = myPointCollectionPfeile;
            myPolygonPfeilRrechts.RenderTransform = new RotateTransform(-1 * beta, faktorAnchorPlateX, faktorAnchorPlateY);        //Rotation um fatkeAnchorPlateX/Y in Abhängigkeit des Winkels
            customCanvas.Children.Add(myPolygonPfeilRrechts);
            Polygon myPolygonPfeilLlinks = new Polygon()
            {
                Stroke = Brushes.Blue,
                StrokeThickness = strokeThickness
            };
            if (g_plate > 0)
            {
                myPolygonPfeilLlinks.StrokeThickness = strokeThickness * g_plate;
            }
            myPolygonPfeilLlinks.Fill = Brushes.Blue;
            // This arrowhead is built with its tip at -Zugx and rotated by an extra 180°, which
            // moves the tip to +Zugx pointing toward negative local x. With a negative Zugx, it
            // sits at the opposite end from Druckx and points outward. It is wider, at
            // ±1.5*g_plate.
            PointCollection myPointCollectionPfeilel = new PointCollection() {  new Point(faktorAnchorPlateX - Zugx -5*g_plate, faktorAnchorPlateY),
                                                                                                new Point(faktorAnchorPlateX -Zugx-5*g_plate, faktorAnchorPlateY +1.5*g_plate),
                                                                                                new Point(faktorAnchorPlateX -Zugx, faktorAnchorPlateY),
                                                                                                new Point(faktorAnchorPlateX -Zugx-5*g_plate, faktorAnchorPlateY -1.5*g_plate),
                                                                                                new Point(faktorAnchorPlateX -Zugx-5*g_plate, faktorAnchorPlateY),
            };
            myPolygonPfeilLlinks.Points = myPointCollectionPfeilel;
            myPolygonPfeilLlinks.RenderTransform = new RotateTransform(-1 * beta + 180, faktorAnchorPlateX, faktorAnchorPlateY);        //Rotation um fatkeAnchorPlateX/Y in Abhängigkeit des Winkels
            customCanvas.Children.Add(myPolygonPfeilLlinks);

            // With the fatigue property, a non-zero Zugx gets its own dark red arrow of length
            // |Zugx| from the load point. When Zugx is negative, beta is turned by 180°, so the
            // arrow points to the Zug end of the blue line.
            if (!Zugx.Equals(0) && sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
            {
                Brush colorz = Brushes.DarkRed;
                if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                    colorz = Brushes.Blue;

                myPolyline = new Polyline()
                {
                    Stroke = colorz,
                    StrokeThickness = strokeThickness
                };
                if (g_plate > 0)
                {
                    myPolyline.StrokeThickness = strokeThickness * g_plate;
                }


                myPolyline.FillRule = FillRule.Nonzero;
                myPointCollection = new PointCollection() {  new Point(faktorAnchorPlateX, faktorAnchorPlateY),
                                                              new Point(faktorAnchorPlateX + Math.Abs(Zugx), faktorAnchorPlateY)};
                myPolyline.Points = myPointCollection;
                if (Zugx < 0)
                {
                    beta += 180;
                }
                myPolyline.RenderTransform = new RotateTransform(-1 * beta, faktorAnchorPlateX, faktorAnchorPlateY);
                customCanvas.Children.Add(myPolyline);

                myPolygonPfeilLlinks = new Polygon()
                {
                    Stroke = colorz,
                    StrokeThickness = strokeThickness
                };
                if (g_plate > 0)
                {
                    myPolygonPfeilLlinks.StrokeThickness = strokeThickness * g_plate;
                }
                myPolygonPfeilLlinks.Fill = colorz;
                myPointCollectionPfeile = new PointCollection() {  new Point(faktorAnchorPlateX + Math.Abs(Zugx) - 5*g_plate, faktorAnchorPlateY),
                                                                                                    new Point(faktorAnchorPlateX + Math.Abs(Zugx) - 5*g_plate, faktorAnchorPlateY +1*g_plate),
                                                                                                    new Point(faktorAnchorPlateX + Math.Abs(Zugx), faktorAnchorPlateY),
                                                                                                    new Point(faktorAnchorPlateX + Math.Abs(Zugx) - 5*g_plate, faktorAnchorPlateY -1*g_plate),
                                                                                                    new Point(faktorAnchorPlateX + Math.Abs(Zugx) - 5*g_plate, faktorAnchorPlateY),
                };
                myPolygonPfeilLlinks.Points = myPointCollectionPfeile;
                myPolygonPfeilLlinks.RenderTransform = new RotateTransform(-1 * beta, faktorAnchorPlateX, faktorAnchorPlateY);        //Rotation um fatkeAnchorPlateX/Y in Abhängigkeit des Winkels
                customCanvas.Children.Add(myPolygonPfeilLlinks);
            }
            //Vy max Linie

            double Vymax = printingEinwirkung.VydMax * abstand;
            double Vymin = printingEinwirkung.VydMin * abstand;
            // factor is the half-length of the dashed extreme lines. It is the longest drawn load
            // (faktorx*abstand, which is 0.9 of the smallest half-extent when any load exists)
            // plus 10 unscaled units, so the lines reach past every arrow. Example: 225 + 10 =
            // 235.
            double factor = faktorx * abstand + 10;
            // Vy extremes are horizontal lines at the load point's y minus the scaled value, so a
            // positive Vy lies above the point. Both Vy lines are drawn when either value is
            // non-zero, and a zero value gives a line through the load point.
            if (!Vymax.Equals(0) || !Vymin.Equals(0))
            {
                LineGeometry myLineGeometryLoV = new LineGeometry(new Point(faktorAnchorPlateX - factor, faktorAnchorPlateY - Vymax),
                                new Point(faktorAnchorPlateX + factor, faktorAnchorPlateY - Vymax));
                // A 0.1 pen widens the line into a thin closed outline. The Path fills that
                // outline white and strokes it with the dash-dot pattern 4, 2, 1, 3.
                PathGeometry myPathGeometryLoV = myLineGeometryLoV.GetWidenedPathGeometry(new Pen(Brushes.Black, .1));

                Path myPathLoV = new Path()
                {
                    Stroke = Brushes.Black,
                    Fill = Brushes.White,
                    StrokeThickness = strokeThickness
                };
                if (g_plate > 0)
                {
                    myPathLoV.StrokeThickness = strokeThickness * g_plate;
                }
                myPathLoV.StrokeDashArray = new DoubleCollection() { 4, 2, 1, 3 };
                myPathLoV.HorizontalAlignment = HorizontalAlignment.Left;
                myPathLoV.VerticalAlignment = VerticalAlignment.Center;
                myPathLoV.Data = myPathGeometryLoV;
                customCanvas.Children.Add(myPathLoV);

                textblock = new TextBlock
                {
                    FontSize = font,
                    Text = "Vy,max"
                };
                // Measure with unlimited size fills DesiredSize before any layout pass, so the
                // label height is known. Vy,max sits above its line by that height plus 2*g_plate.
                textblock.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                double uRecV = textblock.DesiredSize.Height;
                Canvas.SetTop(textblock, faktorAnchorPlateY - Vymax - uRecV - 2 * g_plate);
                Canvas.SetLeft(textblock, faktorAnchorPlateX - factor);
                customCanvas.Children.Add(textblock);

            }
            //Vx max Linie
            double Vxmax = printingEinwirkung.VxdMax * abstand;
            double Vxmin = printingEinwirkung.VxdMin * abstand;
            if (!Vxmax.Equals(0) || !Vxmin.Equals(0))
            {
                // Vx extremes are vertical lines at the load point's x plus the scaled value,
                // spanning ±factor around the load point.
                LineGeometry myLineGeometryLoHy = new LineGeometry(new Point(faktorAnchorPlateX + Vxmax, faktorAnchorPlateY - factor),
                                new Point(faktorAnchorPlateX + Vxmax, faktorAnchorPlateY + factor));
                PathGeometry myPathGeometryLoHy = myLineGeometryLoHy.GetWidenedPathGeometry(new Pen(Brushes.Black, .1));

                Path myPathLoHy = new Path()
                {
                    Stroke = Brushes.Black,
                    Fill = Brushes.White,
                    StrokeThickness = strokeThickness
                };
                if (g_plate > 0)
                {
                    myPathLoHy.StrokeThickness = strokeThickness * g_plate;
                }
                myPathLoHy.StrokeDashArray = new DoubleCollection() { 4, 2, 1, 3 };
                myPathLoHy.HorizontalAlignment = HorizontalAlignment.Left;
                myPathLoHy.VerticalAlignment = VerticalAlignment.Center;
                myPathLoHy.Data = myPathGeometryLoHy;
                customCanvas.Children.Add(myPathLoHy);

                // Rotated -90° about its top-left corner, the label reads upward from the lower
                // end of the line and extends to the right by its own height. It therefore lies
                // 2*g_plate right of the Vx,max line.
                textblock = new TextBlock
                {
                    FontSize = font,
                    Text = "Vx,max",
                    RenderTransform = new RotateTransform(-90)
                };
                textblock.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                Canvas.SetTop(textblock, faktorAnchorPlateY + factor);
                Canvas.SetLeft(textblock, faktorAnchorPlateX + Vxmax + 2 * g_plate);
                customCanvas.Children.Add(textblock);
            }
            //Vx min Linie
            if (!Vxmax.Equals(0) || !Vxmin.Equals(0))
            {
                // The Vx,min line uses the same condition as Vx,max, so both lines appear when
                // either value is non-zero.
                LineGeometry myLineGeometryLoHy = new LineGeometry(new Point(faktorAnchorPlateX + Vxmin, faktorAnchorPlateY - factor),
                                new Point(faktorAnchorPlateX + Vxmin, faktorAnchorPlateY + factor));
                PathGeometry myPathGeometryLoHy = myLineGeometryLoHy.GetWidenedPathGeometry(new Pen(Brushes.Black, .1));

                Path myPathLoHy = new Path()
                {
                    Stroke = Brushes.Black,
                    Fill = Brushes.White,
                    StrokeThickness = strokeThickness
                };
                if (g_plate > 0)
                {
                    myPathLoHy.StrokeThickness = strokeThickness * g_plate;
                }
                myPathLoHy.StrokeDashArray = new DoubleCollection() { 4, 2, 1, 3 };
                myPathLoHy.HorizontalAlignment = HorizontalAlignment.Left;
                myPathLoHy.VerticalAlignment = VerticalAlignment.Center;
                myPathLoHy.Data = myPathGeometryLoHy;
                customCanvas.Children.Add(myPathLoHy);

                textblock = new TextBlock
                {
                    FontSize = font,
                    Text = "Vx,min",
                    RenderTransform = new RotateTransform(-90)
                };
                textblock.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                double uRecHy = textblock.DesiredSize.Height;
                Canvas.SetTop(textblock, faktorAnchorPlateY + factor);
                // Shifting left by the measured label height plus 2*g_plate puts the rotated text
                // to the left of the Vx,min line, mirroring the Vx,max label.
                Canvas.SetLeft(textblock, faktorAnchorPlateX + Vxmin - uRecHy - 2 * g_plate);
                customCanvas.Children.Add(textblock);
            }
            //Vy min Linie

            if (!Vymax.Equals(0) || !Vymin.Equals(0))
            {
                LineGeometry myLineGeometryLoV = new LineGeometry(new Point(faktorAnchorPlateX - factor, faktorAnchorPlateY - Vymin),
                                new Point(faktorAnchorPlateX + factor, faktorAnchorPlateY - Vymin));
                PathGeometry myPathGeometryLoV = myLineGeometryLoV.GetWidenedPathGeometry(new Pen(Brushes.Black, .1));

                Path myPathLoV = new Path()
                {
                    Stroke = Brushes.Black,
                    Fill = Brushes.White,
                    StrokeThickness = strokeThickness
                };
                if (g_plate > 0)
                {
                    myPathLoV.StrokeThickness = strokeThickness * g_plate;
                }
                myPathLoV.StrokeDashArray = new DoubleCollection() { 4, 2, 1, 3 };
                myPathLoV.HorizontalAlignment = HorizontalAlignment.Left;
                myPathLoV.VerticalAlignment = VerticalAlignment.Center;
                myPathLoV.Data = myPathGeometryLoV;
                customCanvas.Children.Add(myPathLoV);

                textblock = new TextBlock
                {
                    FontSize = font,
                    Text = "Vy,min"
                };
                textblock.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                // The Vy,min label sits 2*g_plate below its line.
                Canvas.SetTop(textblock, faktorAnchorPlateY - Vymin + 2 * g_plate);
                Canvas.SetLeft(textblock, faktorAnchorPlateX - factor);
                customCanvas.Children.Add(textblock);
            }
            //Randabstände horizontal / vertical einstellen
            var widthAnchor = maxx - minx + 20;
            var heightAnchor = maxy - miny + 20;
            // The image size is the extent plus a margin: 20 units, or 20*g_plate when g_plate is
            // positive. Example: extents of ±250 with g_plate = 5 give 500 + 100 = 600 in each
            // direction.
            if (g_plate > 0)
            {
                widthAnchor = maxx - minx + 20 * g_plate;
                heightAnchor = maxy - miny + 20 * g_plate;
            }
            String pfad = sharedMainWindow.mainViewModel.TempDateiPfad + "\\" + "Pryoutdyn" + ".png";
            // getBytes receives the width, height, -1, the canvas and the Pryoutdyn.png path
            // inside TempDateiPfad. Its byte array is the method's result.
            return getBytes(widthAnchor, heightAnchor, -1, customCanvas, pfad);
        }
    }
}
