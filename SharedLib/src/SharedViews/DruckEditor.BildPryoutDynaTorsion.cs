/*
 * Renders a plan view of the selected anchor plate for the printout and returns the bytes that
 * getBytes makes from it. The plan shows the plate outline, dashed coordinate axes, every hole
 * with its anchor number, and one shear arrow per anchor for the load case held in
 * printingEinwirkung. All input is read in one pass from the shared view-model state in
 * sharedMainWindow.mainViewModel and ivm. One scale factor, maxDimension, is derived from the
 * plate bounds and the requested output size. It sizes text, stroke widths, margins and
 * arrowheads, while the offset (widthMinX, widthMinY) moves model coordinates into positive canvas
 * space. All arrow lengths share one force scale, set by the anchor with the smallest ratio of
 * edge distance to force.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Drawing = System.Drawing;

namespace SharedLib.SharedViews
{
    public partial class DruckEditor
    {
        /// <summary>
        /// xx and yy are the target drawing width and height. Only one of them is used, picked by
        /// the DimxText/DimyText ratio below, and the method returns the result of getBytes for the
        /// assembled canvas unchanged.
        /// </summary>
        public static byte[] getPicturePryoutdynaTorsion(double xx, double yy)
        {
            List<Models.Duebel> duebelList = new List<Models.Duebel>();

            // Snapshot of the anchors used for the hole polygons and number labels; the force
            // loops further down read DuebelListe directly.
            duebelList = sharedMainWindow.mainViewModel.DuebelListe.ToList();
            System.Windows.Controls.Canvas myCanvas = new System.Windows.Controls.Canvas();

            ///Rechnung:
            //Ausgabe
            double minx = 0.0;
            double miny = 0.0;

            double maxx = 0.0;
            double maxy = 0.0;

            // Half of Av_df of the selected anchor, used only to push each anchor number label
            // right and down from its hole centre.
            double radius = sharedMainWindow.mainViewModel.SelectedAnchor.Av_df / 2.0;
            // These sizes stay unscaled when no plate is drawn; with a plate and a positive
            // maxDimension they are multiplied by it below.
            double textheight = 10.0;
            double oldWidth = 0.5;
            double widthMinX = 5.0;
            double widthMinY = 10.0;
            double maxDimensionx;
            double maxDimensiony;
            // Starts at 1, so the no-plate branch, which never sets it, still scales every size by
            // 1.
            double maxDimension = 1;
            double dx;
            double dy;

            // Both values are cast to double, so a zero DimyText gives infinity (or NaN when both
            // are zero) instead of an exception; infinity passes the ratio > 2 test and NaN does
            // not.
            double ratio = (double)ivm.DimxText / (double)ivm.DimyText;

            // scale to window
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                // Only a plate with a positive Id other than 30000 is drawn. Its corner list must
                // hold at least one point, because First and Last throw on an empty sequence.
                List<Backend.Point2D> info = new List<Backend.Point2D>(ivm.SelectedAnkerPlatte.PlattenEckpunkte);
                minx = info.OrderBy(t => t.X).First().X;
                maxx = info.OrderBy(t => t.X).Last().X;
                miny = info.OrderBy(t => t.Y).First().Y;
                maxy = info.OrderBy(t => t.Y).Last().Y;

                // The bounds are widened to at least ±250, so the frame always contains the origin
                // and leaves room for axes and arrows. Example: corners with x in [-100, 400] give
                // minx -250 and maxx 400.
                minx = Math.Min(minx, -250);
                maxx = Math.Max(maxx, 250);
                miny = Math.Min(miny, -250);
                maxy = Math.Max(maxy, 250);

                ratio = (double)ivm.DimxText / (double)ivm.DimyText;
                if (ivm.SelectedAnkerPlatte.Id == 60000) ratio = 1; // erstmal Einzelflansch bis 100mm

                // maxDimension is model units per output unit. A wide plate (ratio above 2) is
                // fitted to xx by its width, otherwise the plate is fitted to yy by its height.
                // Example: y bounds ±250 and yy 250 give maxDimension 2, so textheight becomes 16
                // and the margins become 10 and 20.
                if (ratio > 2)
                {
                    maxDimension = (maxx - minx) / xx;
                }
                else
                {
                    maxDimension = (maxy - miny) / yy;
                }

                // A zero or negative maxDimension, as a non-positive xx or yy would give, leaves
                // text height, margins and stroke widths at their unscaled defaults.
                if (maxDimension > 0)
                {
                    textheight = 8 * maxDimension;
                    widthMinX = widthMinX * maxDimension;
                    widthMinY = widthMinY * maxDimension;
                }
                // minx is at most -250 here, so adding its magnitude moves the origin until the
                // left bound lands on the margin. Every canvas coordinate is then origin plus
                // model coordinate. Example: minx -300 and margin 10 give widthMinX 310, so model
                // x -300 draws at canvas x 10.
                widthMinX += Math.Abs(minx);
                widthMinY += Math.Abs(miny);

                System.Windows.Shapes.Path myPath = new System.Windows.Shapes.Path
                {
                    Stroke = System.Windows.Media.Brushes.Black,
                    Fill = System.Windows.Media.Brushes.White,
                    StrokeThickness = oldWidth
                };
                if (maxDimension > 0)
                {
                    myPath.StrokeThickness = oldWidth * maxDimension;
                }
                myPath.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myPath.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                //Point Collection ist das Zeghnene Objekt
                System.Windows.Media.PathFigure pf = new System.Windows.Media.PathFigure();
                System.Windows.Media.PathFigure pfl = new System.Windows.Media.PathFigure();
                System.Windows.Media.PathGeometry pG = new System.Windows.Media.PathGeometry();

                // For plate Id 60000 the corner list is split at Count / 2, and each half becomes
                // its own figure through getPolyLine. With an odd count the extra point goes to
                // the second half.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
                {
                    List<Backend.Point2D> polyL1 = new List<Backend.Point2D>();
                    List<Backend.Point2D> polyL2 = new List<Backend.Point2D>();

                    for (int ii = 0; ii < (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2); ii++)
                    {
                        polyL1.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[ii]);
                    }
                    for (int ii = (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2); ii < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count; ii++)
                    {
                        polyL2.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[ii]);
                    }

                    pf = getPolyLine(polyL1, widthMinX, widthMinY);
                    pG.Figures.Add(pf);

                    pfl = getPolyLine(polyL2, widthMinX, widthMinY);
                    pG.Figures.Add(pfl);
                }
                else
                {
                    // Any other plate passes its whole corner list as one figure, shifted by the
                    // same origin.
                    pf = getPolyLine(ivm.SelectedAnkerPlatte.PlattenEckpunkte, widthMinX, widthMinY);
                    pG.Figures.Add(pf);
                }

                //PolyL in myPath Laden
                myPath.Data = pG;
                myCanvas.Children.Add(myPath);
            }
            else
            {
                // Without a plate the frame is fixed at ±50 and maxDimension stays 1, so axis
                // ends, margins and arrowheads keep their unscaled sizes.
                minx = -50;
                maxx = 50;
                miny = minx;
                maxy = maxx;
                widthMinX += Math.Abs(minx);
                widthMinY += Math.Abs(miny);
            }
            // Both axes start at the canvas origin (widthMinX, widthMinY) and are stroked by this
            // single dashed green path.
            System.Windows.Shapes.Path axs = new System.Windows.Shapes.Path
            {
                Stroke = System.Windows.Media.Brushes.ForestGreen,
                StrokeThickness = oldWidth
            };
            if (maxDimension > 0)
            {
                axs.StrokeThickness = oldWidth * maxDimension;
            }
            axs.StrokeDashArray = new System.Windows.Media.DoubleCollection { 2 };

            dx = widthMinX;
            dy = widthMinY;
            // The x axis runs 10 scaled units past maxx.
            maxDimensionx = widthMinX + maxx + (10 * maxDimension);
            maxDimensiony = widthMinY;
            System.Windows.Media.LineGeometry myLineGeometryX = new System.Windows.Media.LineGeometry(new System.Windows.Point(dx, dy), new System.Windows.Point(maxDimensionx, maxDimensiony));

            System.Windows.Controls.TextBlock myTextBlock = new System.Windows.Controls.TextBlock
            {
                FontSize = textheight,
                Text = "x"
            };
            // The x label sits 5 scaled units past maxx and 1 scaled unit above the axis.
            System.Windows.Controls.Canvas.SetTop(myTextBlock, widthMinY - (1 * maxDimension));
            System.Windows.Controls.Canvas.SetLeft(myTextBlock, widthMinX + maxx + (5 * maxDimension));
            myCanvas.Children.Add(myTextBlock);

            dx = widthMinX;
            dy = widthMinY;
            maxDimensionx = widthMinX;
            // miny is negative, so the y axis runs toward smaller canvas y, which is upward on
            // screen, and ends 10 scaled units beyond miny.
            maxDimensiony = widthMinY + miny - (10 * maxDimension);

            myTextBlock = new System.Windows.Controls.TextBlock
            {
                FontSize = textheight,
                Text = "y"
            };
            // The y label gets a fixed negative top of -5 * maxDimension, independent of miny, so
            // it lies above the canvas origin.
            System.Windows.Controls.Canvas.SetTop(myTextBlock, (-5 * maxDimension));
            System.Windows.Controls.Canvas.SetLeft(myTextBlock, widthMinX + (5 * maxDimension));
            myCanvas.Children.Add(myTextBlock);

            System.Windows.Media.LineGeometry myLineGeometryY = new System.Windows.Media.LineGeometry(new System.Windows.Point(dx, dy), new System.Windows.Point(maxDimensionx, maxDimensiony));

            // Both axis lines are grouped, so the one dashed path above strokes them together.
            System.Windows.Media.GeometryGroup myGeometryGroup2 = new System.Windows.Media.GeometryGroup();
            myGeometryGroup2.Children.Add(myLineGeometryX);
            myGeometryGroup2.Children.Add(myLineGeometryY);
            axs.Data = myGeometryGroup2;

            myCanvas.Children.Add(axs);


            // Holes and numbers are drawn only when the selected anchor group has holes, but the
            // polygons themselves come from duebelList, not from Loecher.
            if (ivm.SelectedAnkerGruppe.Loecher != null && ivm.SelectedAnkerGruppe.Loecher.Count > 0)
            {
                System.Windows.Shapes.Path loch = new System.Windows.Shapes.Path();

                System.Windows.Controls.Canvas.SetTop(loch, widthMinY);
                System.Windows.Controls.Canvas.SetLeft(loch, widthMinX);
                loch.Stroke = System.Windows.Media.Brushes.Blue;
                loch.StrokeThickness = oldWidth;

                if (maxDimension > 0)
                {
                    loch.StrokeThickness = oldWidth * maxDimension;
                }
                foreach (var loc in duebelList)
                {
                    // createHole gets the width LangLoch.Breite * ApLoch.Breite, the height
                    // LangLoch.Hoehe * ApLoch.Hoehe and 36. getPolygon then receives the hole
                    // centre shifted by the origin, the base stroke width and maxDimension.
                    System.Windows.Shapes.Polygon polygonLoch = getPolygon(createHole(loc.Loch.LangLoch.Breite * loc.Loch.ApLoch.Breite, loc.Loch.LangLoch.Hoehe * loc.Loch.ApLoch.Hoehe, 36), System.Windows.Media.Colors.Black, System.Windows.Media.Colors.Black, widthMinX + loc.Loch.X, widthMinY + loc.Loch.Y, oldWidth, maxDimension, 1);
                    myCanvas.Children.Add(polygonLoch);
                    System.Windows.Controls.TextBlock number = new System.Windows.Controls.TextBlock
                    {
                        FontSize = textheight,
                        Text = loc.DuebelNummer.ToString()
                    };
                    // Each number is shifted by radius in both directions so it does not cover the
                    // hole centre.
                    System.Windows.Controls.Canvas.SetTop(number, widthMinY + loc.Loch.Y + radius);
                    System.Windows.Controls.Canvas.SetLeft(number, widthMinX + loc.Loch.X + radius);
                    myCanvas.Children.Add(number);
                }
            }



            Backend.Point2D p2d;
            // Element 0 is read here, so DuebelListe must not be empty. The 2D point uses X and Z
            // of MyPosition.
            Point3D p3d = sharedMainWindow.mainViewModel.DuebelListe[0].MyPosition;
            p2d = new Backend.Point2D(p3d.X, p3d.Z);
            double pfeilMassstab = 10000;

            //ermittle schlechtesten Wert bei Pryout
            foreach (var loc in sharedMainWindow.mainViewModel.DuebelListe)
            {
                p3d = loc.MyPosition;
                p2d = new Backend.Point2D(p3d.X, p3d.Z);

                // distPunktGerade measures the anchor point against the lines through the left,
                // right, top and bottom edges of the bounding box; only the absolute values are
                // compared.
                double d1 = distPunktGerade(new Backend.Point2D(minx, miny), new Backend.Point2D(minx, maxy), p2d);
                double d2 = distPunktGerade(new Backend.Point2D(maxx, miny), new Backend.Point2D(maxx, maxy), p2d);
                double d3 = distPunktGerade(new Backend.Point2D(minx, maxy), new Backend.Point2D(maxx, maxy), p2d);
                double d4 = distPunktGerade(new Backend.Point2D(minx, miny), new Backend.Point2D(maxx, miny), p2d);

                // dt is the largest magnitude among Vxd, VxdMin, Vyd and VydMin of the printing
                // load case. With dt 0, ds / dt is positive infinity and that anchor does not
                // lower the scale. Example: ds 80 and dt 20 give 4, which replaces the start value
                // 10000.
                double dt = Math.Max(Math.Max(Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung!.Id!).Vxd), Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).VxdMin)), Math.Max(Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).Vyd), Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).VydMin)));

                double ds = Math.Min(Math.Min(Math.Abs(d1), Math.Abs(d2)), Math.Min(Math.Abs(d3), Math.Abs(d4)));

                // pfeilMassstab ends as the smallest edge-distance-to-force ratio over all anchors.
                // Every arrow is scaled by it, so the arrow of the most critical anchor just
                // reaches its nearest edge. The start value 10000 caps the scale when all ratios
                // are larger.
                pfeilMassstab = Math.Min(pfeilMassstab, ds / dt);
            }



            //L e g e n d e
            //L e g e n d e
            if (ivm.SelectedAnkerGruppe.Loecher != null && ivm.SelectedAnkerGruppe.Loecher.Count > 0)
            {

                foreach (var loc in sharedMainWindow.mainViewModel.DuebelListe)
                {
                    // Arrows get a base stroke of 0.75, thicker than the outline; the value stays
                    // 0.75 for the rest of the method.
                    oldWidth = 0.75;

                    double vm;
                    double vrad;

                    // fx_c keeps the sign of whichever of Vxd and VxdMin has the larger magnitude,
                    // and on a tie VxdMin is chosen. fz_c does the same with Vyd and VydMin.
                    double fx_c = Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung!.Id!).Vxd) > Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).VxdMin) ?
                        loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).Vxd : loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).VxdMin;
                    double fz_c = Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).Vyd) > Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).VydMin) ?
                        loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).Vyd : loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).VydMin;

                    // vm is the resultant magnitude and vrad its angle in degrees from +x.
                    // Example: fx_c 3 and fz_c 4 give vm 5 and vrad about 53.13.
                    vm = Math.Pow(Math.Pow(fx_c, 2) + Math.Pow(fz_c, 2), 0.5);
                    vrad = Math.Atan2(fz_c, fx_c) * (180 / Math.PI);

                    // ratiox is the smaller over the larger magnitude of VxdMin and Vxd, negated
                    // when the two have opposite signs; when both are zero it stays 1. Example:
                    // Vxd 4 and VxdMin -1 give -0.25.
                    double f2 = Math.Max(Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).VxdMin), Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).Vxd));
                    double ratiox = 1;
                    if (!f2.Equals(0))
                    {
                        ratiox = Math.Min(Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).VxdMin), Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).Vxd)) / Math.Max(Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).VxdMin), Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).Vxd)) *
                        Math.Sign(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).VxdMin * loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).Vxd);
                    }

                    // ratioy is built the same way from VydMin and Vyd.
                    double x2 = Math.Max(Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).VydMin), Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).Vyd));
                    double ratioy = 1;
                    if (!x2.Equals(0))
                    {
                        ratioy = Math.Min(Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).VydMin), Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).Vyd)) / Math.Max(Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).VydMin), Math.Abs(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).Vyd)) *
                        Math.Sign(loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).VydMin * loc.GetEinwirkungDuebelByLF(printingEinwirkung.Id!).Vyd);
                    }
                    // The smaller ratio, times the resultant, gives the signed start of the arrow.
                    // Example: ratiox -0.25, ratioy 1 and vm 5 give -1.25.
                    double ratio2 = Math.Min(ratioy, ratiox) * vm;

                    // Without the fatigue property a positive ratio2 is clamped to 0. The arrow
                    // start then stays at or behind the hole centre, and the dark red segment
                    // below is skipped.
                    if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                    {
                        ratio2 = Math.Min(0, ratio2);
                    }

                    // The tip uses the full resultant, so an arrow's total reach is vm *
                    // pfeilMassstab.
                    double maxR = vm;

                    // maxVxd is the start of the arrow line and maxVxd2 its tip, both in canvas
                    // units through pfeilMassstab.
                    double maxVxd = ratio2 * pfeilMassstab;
                    double maxVxd2 = maxR * pfeilMassstab;

                    System.Windows.Shapes.Polyline polyLine = new System.Windows.Shapes.Polyline
                    {
                        Stroke = System.Windows.Media.Brushes.Blue,
                        StrokeThickness = oldWidth
                    };
                    if (maxDimension > 0)
                    {
                        polyLine.StrokeThickness = oldWidth * maxDimension;
                    }
                    polyLine.FillRule = System.Windows.Media.FillRule.Nonzero;

                    // The line is first laid along +x at the hole centre's height, from start to
                    // tip; the rotation below turns it into the force direction.
                    System.Windows.Media.PointCollection myPointCollection = new System.Windows.Media.PointCollection{
                        new System.Windows.Point(widthMinX + loc.Loch.X + maxVxd , widthMinY + loc.Loch.Y),
                        new System.Windows.Point(widthMinX + loc.Loch.X + maxVxd2 , widthMinY + loc.Loch.Y)
                    };

                    polyLine.Points = myPointCollection;

                    // WPF's RotateTransform turns clockwise for positive angles on the y-down
                    // canvas. Negating vrad therefore turns the arrow counterclockwise about the
                    // hole centre, matching the upward y axis.
                    polyLine.RenderTransform = new System.Windows.Media.RotateTransform(-1 * vrad, widthMinX + loc.Loch.X, widthMinY + loc.Loch.Y);

                    myCanvas.Children.Add(polyLine);

                    System.Windows.Shapes.Polygon poly = new System.Windows.Shapes.Polygon
                    {
                        Stroke = System.Windows.Media.Brushes.Blue,
                        StrokeThickness = oldWidth
                    };
                    if (maxDimension > 0)
                    {
                        poly.StrokeThickness = oldWidth * maxDimension;
                    }
                    poly.Fill = System.Windows.Media.Brushes.Blue;

                    // The tip head is a filled triangle with its point at maxVxd2, 5 scaled units
                    // long and 1 scaled unit to each side. The last point returns to the base
                    // centre.
                    System.Windows.Media.PointCollection myPointCollection5 = new System.Windows.Media.PointCollection{
                        new System.Windows.Point(widthMinX + loc.Loch.X + maxVxd2-(5 * maxDimension) , widthMinY + loc.Loch.Y),
                        new System.Windows.Point(widthMinX + loc.Loch.X + maxVxd2-(5 * maxDimension) ,  widthMinY + loc.Loch.Y+ (1 * maxDimension)),
                        new System.Windows.Point(widthMinX + loc.Loch.X +maxVxd2 , widthMinY + loc.Loch.Y),
                        new System.Windows.Point(widthMinX + loc.Loch.X + maxVxd2-(5 * maxDimension) , widthMinY + loc.Loch.Y-(1 * maxDimension)),
                        new System.Windows.Point(widthMinX + loc.Loch.X + maxVxd2-(5 * maxDimension) , widthMinY + loc.Loch.Y)
                    };

                    poly.Points = myPointCollection5;

                    poly.RenderTransform = new System.Windows.Media.RotateTransform(-1 * vrad, widthMinX + loc.Loch.X, widthMinY + loc.Loch.Y);

                    myCanvas.Children.Add(poly);

                    System.Windows.Shapes.Polygon poly2 = new System.Windows.Shapes.Polygon
                    {
                        Stroke = System.Windows.Media.Brushes.Blue,
                        StrokeThickness = oldWidth
                    };
                    if (maxDimension > 0)
                    {
                        poly2.StrokeThickness = oldWidth * maxDimension;
                    }

                    poly2.Fill = System.Windows.Media.Brushes.Blue;

                    // This head is built mirrored, with its point at -maxVxd, and gets an extra
                    // 180 degrees of rotation. That puts its point on the line start at maxVxd,
                    // aimed back toward the hole centre. It is 1.5 scaled units to each side,
                    // wider than the tip head.
                    System.Windows.Media.PointCollection myPointCollection6 = new System.Windows.Media.PointCollection{
                        new System.Windows.Point(widthMinX + loc.Loch.X - maxVxd-(5 * maxDimension) , widthMinY + loc.Loch.Y),
                        new System.Windows.Point(widthMinX + loc.Loch.X - maxVxd-(5 * maxDimension) ,  widthMinY + loc.Loch.Y+ (1.5 * maxDimension)),
                        new System.Windows.Point(widthMinX + loc.Loch.X - maxVxd , widthMinY + loc.Loch.Y),
                        new System.Windows.Point(widthMinX + loc.Loch.X - maxVxd-(5 * maxDimension) , widthMinY + loc.Loch.Y-(1.5 * maxDimension)),
                        new System.Windows.Point(widthMinX + loc.Loch.X - maxVxd-(5 * maxDimension) , widthMinY + loc.Loch.Y)
                    };

                    poly2.Points = myPointCollection6;

                    poly2.RenderTransform = new System.Windows.Media.RotateTransform(-1 * vrad + 180.0, widthMinX + loc.Loch.X, widthMinY + loc.Loch.Y);

                    myCanvas.Children.Add(poly2);

                    // With fatigue and a nonzero start, a dark red segment from the hole centre to
                    // a distance of |maxVxd| is drawn over the blue line.
                    if (!maxVxd.Equals(0) && sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                    {

                        System.Windows.Media.Brush br = System.Windows.Media.Brushes.DarkRed;
                        if (!sharedMainWindow.mainViewModel.SelectedAnchor.Property_fatigueBemI)
                        {
                            br = System.Windows.Media.Brushes.Blue;
                        }
                        polyLine = new System.Windows.Shapes.Polyline
                        {
                            Stroke = br,
                            StrokeThickness = oldWidth
                        };
                        if (maxDimension > 0)
                        {
                            polyLine.StrokeThickness = oldWidth * maxDimension;
                        }
                        polyLine.FillRule = System.Windows.Media.FillRule.Nonzero;

                        myPointCollection = new System.Windows.Media.PointCollection{
                        new System.Windows.Point(widthMinX + loc.Loch.X , widthMinY + loc.Loch.Y),
                        new System.Windows.Point(widthMinX + loc.Loch.X + Math.Abs(maxVxd) , widthMinY + loc.Loch.Y)
                        };

                        polyLine.Points = myPointCollection;

                        // For a negative maxVxd, adding 180 degrees turns the segment and its head
                        // to the side opposite the force, where the blue line starts. vrad is
                        // local to this iteration, so the change does not carry over to the next
                        // anchor.
                        if (maxVxd < 0)
                        {
                            vrad = vrad + 180;
                        }
                        polyLine.RenderTransform = new System.Windows.Media.RotateTransform(-1 * vrad, widthMinX + loc.Loch.X, widthMinY + loc.Loch.Y);

                        myCanvas.Children.Add(polyLine);

                        poly = new System.Windows.Shapes.Polygon
                        {
                            Stroke = br,
                            StrokeThickness = oldWidth
                        };
                        if (maxDimension > 0)
                        {
                            poly.StrokeThickness = oldWidth * maxDimension;
                        }
                        poly.Fill = br;

                        // The red head has its point at |maxVxd| and is 5 scaled units long and 1
                        // to each side, like the blue tip head.
                        myPointCollection5 = new System.Windows.Media.PointCollection{
                        new System.Windows.Point(widthMinX + loc.Loch.X + Math.Abs(maxVxd) -(5 * maxDimension) , widthMinY + loc.Loch.Y),
                        new System.Windows.Point(widthMinX + loc.Loch.X + Math.Abs(maxVxd) -(5 * maxDimension) ,  widthMinY + loc.Loch.Y+ (1 * maxDimension)),
                        new System.Windows.Point(widthMinX + loc.Loch.X +Math.Abs(maxVxd) , widthMinY + loc.Loch.Y),
                        new System.Windows.Point(widthMinX + loc.Loch.X + Math.Abs(maxVxd)-(5 * maxDimension) , widthMinY + loc.Loch.Y-(1 * maxDimension)),
                        new System.Windows.Point(widthMinX + loc.Loch.X + Math.Abs(maxVxd)-(5 * maxDimension) , widthMinY + loc.Loch.Y)
                    };

                        poly.Points = myPointCollection5;

                        poly.RenderTransform = new System.Windows.Media.RotateTransform(-1 * vrad, widthMinX + loc.Loch.X, widthMinY + loc.Loch.Y);

                        myCanvas.Children.Add(poly);
                    }

                }

            }
            // The output size is the bounds plus a 20-unit margin, scaled by maxDimension when
            // positive. In the no-plate branch maxDimension is 1, so both forms give the same
            // size.
            dx = maxx - minx + 20;
            dy = maxy - miny + 20;
            if (maxDimension > 0)
            {
                dx = maxx - minx + (20 * maxDimension);
                dy = maxy - miny + (20 * maxDimension);
            }

            // The PNG path joins TempDateiPfad and the fixed name Pryoutdyn.png with a backslash,
            // so every call targets the same file.
            string path = sharedMainWindow.mainViewModel.TempDateiPfad + @"\" + "Pryoutdyn".ToString() + ".png";

            // getBytes receives the size, -1, the canvas and that path.
            return getBytes(dx, dy, -1, myCanvas, path);
        }
    }
}
