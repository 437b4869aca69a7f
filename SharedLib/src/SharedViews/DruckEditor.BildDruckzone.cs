/*
 * Draws a plan view of the selected anchor plate on a WPF Canvas and passes the canvas to
 * getBytes, returning its bytes; the PNG path handed along is built from TempDateiPfad and lf. The
 * drawing shows the plate outline, which can carry a crop of the plate stress image, a neutral
 * line and compression centroid, green x/y axes, the holes with their dowel numbers, shear arrows
 * per dowel, and the tension and compression centroids. Everything is read from shared state: ivm,
 * printingEinwirkung and sharedMainWindow.mainViewModel must already hold the plate, the dowel
 * list and the computed result. The plate bounds minx..maxy and the offsets margxr/margyt are
 * fixed first. Every later element uses these offsets and the factor scale, so that order matters.
 * Canvas children are added in drawing order, so later elements paint over earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using SharedLib.Backend;
using SharedLib.Models;

namespace SharedLib.SharedViews
{
    public partial class DruckEditor
    {
        /// <summary>
        /// xx and yy give the target picture size and only feed the scale ratio in the plate
        /// branch; lf only appears in the file name. The result is whatever getBytes returns for
        /// the finished canvas.
        /// </summary>
        public static byte[] getPictureDruckzone(int lf, double xx, double yy)
        {
            // Collects every element in the order it is added; that order is also the paint order,
            // so the stress strip and the plate come first and the arrows and markers lie on top.
            Canvas c_draw = new Canvas();
            // minx/maxx/miny/maxy end up as the bounding box of the drawn region in plate units;
            // the axes, the arrow length limits and the output size all depend on them.
            double minx = 0;
            double miny = 0;
            double maxx = 0;
            double maxy = 0;
            double schwx, schwy, nulx1, nulx2, nuly1, nuly2;
            // Half of SelectedAnchor.Av_df; each dowel number is placed this far below its hole's
            // reference point.
            double abst_az_text = sharedMainWindow.mainViewModel.SelectedAnchor.Av_df / 2;
            // Base font size, stroke width and margins in canvas units; the plate branch
            // multiplies several of them by scale, while the free-input branch keeps them at 10,
            // 0.5 and 20.
            double fs = 10;
            double th = 0.5;
            double margxr = 20;
            double margyt = 20;
            double scale = 1;
            double bezugsy = 1;

            LineGeometry lg1, ah1, ah2, ah3;
            TextBlock beschriftung;
            LineGeometry lg2, lg3, lg4, lg5;
            string pfad_img;

            // Only a selected plate whose Id is positive and not 30000 is drawn from its corner
            // points. Every other Id uses the fixed 100 by 100 box in the else branch, with no
            // plate outline.
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                //Für Mapping
                double drin_area_ratio = ivm.DimxText / ivm.DimyText;
                // For Id 60000 the aspect ratio counts as 1 whatever DimxText and DimyText are.
                if (ivm.SelectedAnkerPlatte.Id == 60000) { drin_area_ratio = 1; }
                double xywr = xx / yy;

                // Picks the side that limits the fit. Example: DimxText 300, DimyText 200 gives a
                // ratio of 1.5; with xx = yy = 400 the target ratio is 1, so bezugsy = 300 / 400 =
                // 0.75.
                if (drin_area_ratio > xywr) { bezugsy = ivm.DimxText / xx; } else { bezugsy = ivm.DimyText / yy; };

                scale = bezugsy;

                // scale is plate units per target unit, so scaling fonts and margins by it keeps
                // them the same size relative to the plate. If scale is zero or negative, fs and
                // the margins keep 10 and 20.
                if (scale > 0)
                {
                    fs = fs * scale;
                    margxr = margxr * scale;
                    margyt = margyt * scale;
                }

                // The corner list is copied before the four sorts. An empty list makes First/Last
                // throw, so a plate must have at least one corner.
                List<Point2D> ap_echpkte = new List<Point2D>(ivm.SelectedAnkerPlatte.PlattenEckpunkte);

                minx = ap_echpkte.OrderBy(t => t.X).First().X;
                // Moves the origin right so the leftmost corner lands at the margin. Example:
                // scale 0.75 makes margxr 15; with minx -150 it becomes 165, and x = -150 is drawn
                // at canvas x 15.
                margxr = margxr + Math.Abs(minx);

                maxx = ap_echpkte.OrderBy(t => t.X).Last().X;

                miny = ap_echpkte.OrderBy(t => t.Y).First().Y;
                // Same shift for y: the origin sits |miny| below the top margin.
                margyt = margyt + Math.Abs(miny);

                maxy = ap_echpkte.OrderBy(t => t.Y).Last().Y;

                Path rec_img = new Path();
                Path Path_img = new Path();

                rec_img.Stroke = Brushes.Black;
                // Path_img is the side strip that gets the second image crop; it is only added to
                // the canvas in the stress-image case.
                Path_img.Stroke = Brushes.White;

                List<Point2D> plPnts = new List<Point2D>();

                // The stress picture is used only when there is tensile plate stress and a single
                // anchor action is selected. The same test later picks black over blue for the
                // centroid markers and adds 60*scale to the width.
                if (printingEinwirkung.Ergebnis.MaxStressZug > 0 && printingEinwirkung.SelectedEinwirkungAnker > 0)
                {
                    /////// Punkte für die Platte ermittlen - doppelte Ausrichtung
                    int B_Scale = (int)ScaleImage(printingEinwirkung.Ergebnis.PlateStressImage, sharedMainWindow.mainViewModel.ScaleDpiX, sharedMainWindow.mainViewModel.ScaleDpiY).Width;
                    // Defaults for the first crop: a 380 by 380 square at (0,0). my and og are its
                    // top and left offsets, ok and om its width and height, on the width of the
                    // second crop.
                    int my = 0;
                    int og = 0;
                    int ok = 380; //Breite des ctrl, wenn die Dim x je nachdem ist, anpassen
                    int om = 380;
                    int on = 380;

                    double dimm;
                    // Plate wider than tall: the first crop keeps full width 380 and its height
                    // shrinks to the plate ratio. Example: Dimx 300, Dimy 200 gives dimm 253.33,
                    // om 253 and my = (int)63.33 = 63, which centres it vertically.
                    if (ivm.DimxText >= ivm.DimyText)
                    {
                        dimm = ivm.DimyText * 380 / ivm.DimxText;
                        // For Id 60000 this gives exactly 380, so the first crop stays a full 380
                        // square with my 0.
                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000) { dimm = ivm.DimxText * 380 / ivm.DimxText; }
                        my = (int)((380 - dimm) / 2);
                        om = (int)dimm;
                        on = B_Scale - ok - 10;
                    }
                    else
                    {
                        // Plate taller than wide: the width shrinks instead. Example: Dimx 200,
                        // Dimy 300 gives dimm 253.33 and ok 253. og centres it in 300 pixels,
                        // (int)23.33 = 23, and is clamped at 0 so a negative offset can't occur.
                        // om stays 380.
                        dimm = ivm.DimxText * 380 / ivm.DimyText;
                        og = (int)((300 - dimm) / 2) > 0 ? (int)((300 - dimm) / 2) : 0;
                        ok = (int)dimm;
                        // The second crop takes the rest of the scaled width minus 10 pixels,
                        // after the first crop and its left offset.
                        on = B_Scale - 10 - ok - og;
                    }
                    // Int32Rect takes x, y, width, height. Img1R is the region painted onto the
                    // plate outline.
                    Int32Rect Img1R = new Int32Rect(og, my, ok, om);
                    // The second region starts one pixel right of the first crop's right edge and
                    // keeps the same top and height.
                    Int32Rect Img2R = new Int32Rect(og + ok + 1, my, on, om);

                    // A rectangle 40*scale wide, placed 20*scale right of the plate's right edge
                    // and spanning miny..maxy. It receives the second crop, and the final width
                    // adds 60*scale to make room for it.
                    plPnts.Add(new Point2D(maxx + 20 * scale, miny));
                    plPnts.Add(new Point2D(maxx + 60 * scale, miny));
                    plPnts.Add(new Point2D(maxx + 60 * scale, maxy));
                    plPnts.Add(new Point2D(maxx + 20 * scale, maxy));

                    var ImageA1 = CropRectangle(printingEinwirkung.Ergebnis.PlateStressImage, Img1R);
                    var ImageA2 = CropRectangle(printingEinwirkung.Ergebnis.PlateStressImage, Img2R);

                    /////// Fill Schicht 1
                    ImageBrush ib = new ImageBrush
                    {
                        ImageSource = ImageA1
                    };
                    ImageBrush ib2 = new ImageBrush
                    {
                        ImageSource = ImageA2
                    };
                    rec_img.Fill = ib;
                    Path_img.Fill = ib2;

                    PathFigure figure = new PathFigure();
                    // The empty PathFigure created above is replaced right away by the one
                    // getPolyLine builds with the same margin offsets as the plate.
                    figure = getPolyLine(plPnts, margxr, margyt);

                    PathGeometry myGeometry = new PathGeometry();
                    myGeometry.Figures.Add(figure);

                    Path_img.Data = myGeometry;

                    // Added before the plate path so the strip lies underneath everything drawn
                    // after it.
                    c_draw.Children.Add(Path_img);
                }
                else
                {
                    // Without the stress image the plate is filled plain white, which still hides
                    // anything drawn under it.
                    rec_img.Fill = Brushes.White;
                }

                rec_img.StrokeThickness = th;
                // The outline width scales like the rest, so 0.5 at scale 1 becomes 0.375 at scale
                // 0.75.
                if (scale > 0) { rec_img.StrokeThickness = th * scale; };
                rec_img.HorizontalAlignment = HorizontalAlignment.Left;
                rec_img.VerticalAlignment = VerticalAlignment.Center;

                PathFigure figure_pl = new PathFigure();
                PathFigure figure_pl2 = new PathFigure();
                PathGeometry myGeometry_pl = new PathGeometry();
                // For Id 60000 the corner list holds two outlines back to back. The first Count/2
                // points form one figure and the rest form the second, so with 9 points the split
                // is 4 and 5. Both figures share one geometry and one fill.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
                {
                    List<Point2D> PlattenPunkt1 = new List<Point2D>();
                    List<Point2D> PlattenPunkt2 = new List<Point2D>();
                    for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i++)
                    {
                        PlattenPunkt1.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                    }
                    for (int i = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count; i++)
                    {
                        PlattenPunkt2.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                    }
                    figure_pl = getPolyLine(PlattenPunkt1, margxr, margyt);
                    myGeometry_pl.Figures.Add(figure_pl);
                    figure_pl2 = getPolyLine(PlattenPunkt2, margxr, margyt);
                    myGeometry_pl.Figures.Add(figure_pl2);
                }
                else
                {
                    figure_pl = getPolyLine(ivm.SelectedAnkerPlatte.PlattenEckpunkte, margxr, margyt);
                    myGeometry_pl.Figures.Add(figure_pl);
                }

                // The neutral line and the compression cross are drawn only when a compression
                // centroid exists and no single anchor action is selected. In every other case the
                // plate is added uncut.
                if (printingEinwirkung.Ergebnis.SchwerpunktDrucklast != null && printingEinwirkung.SelectedEinwirkungAnker == 0)
                {
                    List<Point> p_NL = new List<Point>();
                    // The line is A*x + B*y = -1 with y taken as the negated plate y. Each of the
                    // four steps solves it on one bounding-box edge: y = -miny here, then x =
                    // minx, y = -maxy and x = maxx.
                    nulx1 = (-1 - printingEinwirkung.Ergebnis.NullinieB * -1 * miny) / printingEinwirkung.Ergebnis.NullinieA;
                    // Only hits strictly inside an edge are kept. When A or B is zero the division
                    // gives infinity or NaN, which fails these comparisons, so a line parallel to
                    // an edge just yields no point there.
                    if (nulx1 > minx && nulx1 < maxx)
                    {
                        p_NL.Add(new Point(nulx1, miny * -1));
                    }

                    nuly1 = (-1 - printingEinwirkung.Ergebnis.NullinieA * minx) / printingEinwirkung.Ergebnis.NullinieB;
                    if (nuly1 > -1 * maxy && nuly1 < -1 * miny)
                    {
                        p_NL.Add(new Point(minx, nuly1));
                    }

                    nulx2 = (-1 - printingEinwirkung.Ergebnis.NullinieB * -1 * maxy) / printingEinwirkung.Ergebnis.NullinieA;
                    if (nulx2 > minx && nulx2 < maxx)
                    {
                        p_NL.Add(new Point(nulx2, maxy * -1));
                    }

                    nuly2 = (-1 - printingEinwirkung.Ergebnis.NullinieA * maxx) / printingEinwirkung.Ergebnis.NullinieB;
                    if (nuly2 > -1 * maxy && nuly2 < -1 * miny)
                    {
                        p_NL.Add(new Point(maxx, nuly2));
                    }

                    // Only the first two kept points are used. With fewer than two, the plate is
                    // added without a cut.
                    if (p_NL.Count() >= 2)
                    {
                        double fox = margxr;

                        LineGeometry NL = new LineGeometry(new Point(fox + p_NL[0].X, margyt - p_NL[0].Y), new Point(fox + p_NL[1].X, margyt - p_NL[1].Y));
                        // Widening with a 0.1 pen turns the line into a thin strip. Excluding that
                        // strip from the plate geometry cuts the outline and fill in two along the
                        // neutral line.
                        var geometry = NL.GetWidenedPathGeometry(new System.Windows.Media.Pen(Brushes.Black, 0.1));
                        myGeometry_pl = System.Windows.Media.Geometry.Combine(myGeometry_pl, geometry, GeometryCombineMode.Exclude, null);

                        // The plate is added only after the cut, so it shows the split geometry.
                        rec_img.Data = myGeometry_pl;
                        c_draw.Children.Add(rec_img);

                        // A blue cross, 5*scale wide and high, marks the compression centroid. Its
                        // y is flipped with margyt - y, unlike the holes, which use margyt + y.
                        Path SP = new Path() { Stroke = Brushes.Blue, StrokeThickness = th };
                        if (scale > 0) { SP.StrokeThickness = th * scale; }

                        // Horizontal bar from 2.5*scale left of the centroid to 2.5*scale right of
                        // it; the vertical bar below is built the same way in y.
                        schwx = margxr + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[0] - 2.5 * scale;
                        schwy = margyt - printingEinwirkung.Ergebnis.SchwerpunktDrucklast[1];

                        lg2 = new LineGeometry(new Point(schwx, schwy), new Point(schwx + 5 * scale, schwy));

                        schwx = margxr + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[0];
                        schwy = margyt - printingEinwirkung.Ergebnis.SchwerpunktDrucklast[1] - 2.5 * scale;
                        lg3 = new LineGeometry(new Point(schwx, schwy), new Point(schwx, schwy + 5 * scale));

                        GeometryGroup wpg1 = new GeometryGroup();
                        wpg1.Children.Add(lg2);
                        wpg1.Children.Add(lg3);
                        SP.Data = wpg1;

                        c_draw.Children.Add(SP);
                    }
                    else
                    {
                        // Fewer than two edge hits: the plate is drawn without a neutral line.
                        rec_img.Data = myGeometry_pl;
                        c_draw.Children.Add(rec_img);
                    }
                }
                else
                {
                    rec_img.Data = myGeometry_pl;
                    c_draw.Children.Add(rec_img);
                }
            }
            else
            {
                //Für freie Eingabe
                maxx = 50;

                // Free input uses a fixed box from -50 to 50 in x and y. margxr and margyt become
                // 70, so the origin is at canvas (70,70). Scale and bezugsy stay 1.
                minx = -50;
                margxr = margxr + Math.Abs(minx);

                maxy = 50;

                miny = minx;
                margyt = margyt + Math.Abs(miny);

                // maxy was already 50; this sets it again from maxx, so the box stays square.
                maxy = maxx;
            }

            // The x axis runs from the origin (margxr, margyt) to 12*scale past maxx. In free
            // input that is canvas x 70 to 132.
            Path axis = new Path() { Stroke = Brushes.ForestGreen, StrokeThickness = th };
            if (scale > 0) { axis.StrokeThickness = th * scale; }

            ///// x-axis
            lg1 = new LineGeometry(new Point(margxr, margyt), new Point(margxr + maxx + 12 * scale, margyt));
            // The three lines form a triangular head: a vertical base of ±5*scale at the shaft end
            // and a tip 5*scale further right, at 137 in free input.
            ah1 = new LineGeometry(new Point(margxr + maxx + 12 * scale, margyt - 5 * scale), new Point(margxr + maxx + 12 * scale, margyt + 5 * scale));
            ah2 = new LineGeometry(new Point(margxr + maxx + 12 * scale, margyt + 5 * scale), new Point(margxr + maxx + 12 * scale + 5 * scale, margyt));
            ah3 = new LineGeometry(new Point(margxr + maxx + 12 * scale + 5 * scale, margyt), new Point(margxr + maxx + 12 * scale, margyt - 5 * scale));

            beschriftung = new TextBlock() { FontSize = fs, Foreground = Brushes.Green, Text = "x" };
            // The "x" label sits just below the shaft, 5*scale right of maxx, under the arrowhead.
            Canvas.SetTop(beschriftung, margyt - 1 * scale);
            Canvas.SetLeft(beschriftung, margxr + maxx + 5 * scale);
            c_draw.Children.Add(beschriftung);

            /////// y-axis
            beschriftung = new TextBlock() { FontSize = fs, Foreground = Brushes.Green, Text = "y" };
            // The "y" label is fixed near the top edge, 5*scale right of the axis, and does not
            // depend on the plate bounds.
            Canvas.SetTop(beschriftung, 2 * scale);
            Canvas.SetLeft(beschriftung, margxr + 5 * scale);
            c_draw.Children.Add(beschriftung);

            // The y axis runs up from the origin to 12*scale above the top edge margyt + miny. In
            // free input that is 70 - 50 - 12 = 8. Its head is built like the x head, turned to
            // point up.
            lg2 = new LineGeometry(new Point(margxr, margyt), new Point(margxr, margyt + miny - 12 * scale));
            lg3 = new LineGeometry(new Point(margxr - 5 * scale, margyt + miny - 12 * scale), new Point(margxr + 5 * scale, margyt + miny - 12 * scale));
            lg4 = new LineGeometry(new Point(margxr + 5 * scale, margyt + miny - 12 * scale), new Point(margxr, margyt + miny - 12 * scale - 5 * scale));
            lg5 = new LineGeometry(new Point(margxr, margyt + miny - 12 * scale - 5 * scale), new Point(margxr - 5 * scale, margyt + miny - 12 * scale));

            GeometryGroup achsenGeometrie = new GeometryGroup();
            achsenGeometrie.Children.Add(lg1);
            achsenGeometrie.Children.Add(ah1);
            achsenGeometrie.Children.Add(ah2);
            achsenGeometrie.Children.Add(ah3);
            achsenGeometrie.Children.Add(lg2);
            achsenGeometrie.Children.Add(lg3);
            achsenGeometrie.Children.Add(lg4);
            achsenGeometrie.Children.Add(lg5);
            axis.Data = achsenGeometrie;
            c_draw.Children.Add(axis);

            // The test looks at the group's hole list, but the drawing walks DuebelListe and uses
            // each dowel's own hole size and position.
            if (ivm.SelectedAnkerGruppe.Loecher != null && ivm.SelectedAnkerGruppe.Loecher.Count > 0)
            {
                foreach (Duebel dd in sharedMainWindow.mainViewModel.DuebelListe)
                {
                    // A black-outlined, white-filled hole outline at the hole position, made from
                    // its width and height by createHole with 36 and placed by getPolygon with the
                    // same offsets, stroke width and scale.
                    Polygon pg = getPolygon(createHole(dd.Loch.ApLoch.Breite, dd.Loch.ApLoch.Hoehe, 36), Colors.Black, Colors.White, margxr + dd.Loch.X, margyt + dd.Loch.Y, th, scale, 1);
                    c_draw.Children.Add(pg);

                    TextBlock ddText = new TextBlock() { FontSize = fs, Text = "" + dd.DuebelNummer + "" };
                    // The dowel number goes abst_az_text below the hole centre, left-aligned at
                    // the hole's x.
                    Canvas.SetTop(ddText, margyt + dd.Loch.Y + abst_az_text);
                    Canvas.SetLeft(ddText, margxr + dd.Loch.X);
                    c_draw.Children.Add(ddText);
                }
            }

            // For action Id 3 each dowel gets separate x and y arrows for the min and max shear
            // values. Every other action draws one resultant arrow per dowel.
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                Point2D pp = new Point2D(sharedMainWindow.mainViewModel.DuebelListe[0].MyPosition.X, sharedMainWindow.mainViewModel.DuebelListe[0].MyPosition.Z);
                // f_all is the drawing length per force unit. It starts at 10000 and can only
                // shrink; if no dowel has a force component pointing outward, it stays 10000.
                double f_all = 10000;
                for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    pp = new Point2D(sharedMainWindow.mainViewModel.DuebelListe[i].MyPosition.X, sharedMainWindow.mainViewModel.DuebelListe[i].MyPosition.Z);
                    // For each outward component, the value distPunktGerade gives from the dowel
                    // position (MyPosition X and Z) to the plate edge it points at, divided by the
                    // size of that force, caps f_all. Example: edge distance 50 and force 25 limit
                    // f_all to 2. The smallest cap over all dowels wins, so every arrow fits
                    // inside its edge.
                    if (sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).VxdMin < 0)
                    {
                        // Negative x forces are measured against the line x = minx and positive x
                        // forces against x = maxx. Negative y forces use the edge y = maxy and
                        // positive y forces the edge y = miny.
                        double dist_to_border = distPunktGerade(new Point2D(minx, miny), new Point2D(minx, maxy), pp);
                        if (f_all > dist_to_border / Math.Abs(sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).VxdMin))
                        {
                            f_all = dist_to_border / Math.Abs(sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).VxdMin);
                        }
                    }
                    if (sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vxd > 0)
                    {
                        double dist_to_border = distPunktGerade(new Point2D(maxx, miny), new Point2D(maxx, maxy), pp);
                        if (f_all > dist_to_border / Math.Abs(sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vxd))
                        {
                            f_all = dist_to_border / Math.Abs(sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vxd);
                        }
                    }

                    if (sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).VydMin < 0)
                    {
                        double dist_to_border = distPunktGerade(new Point2D(minx, maxy), new Point2D(maxx, maxy), pp);
                        if (f_all > dist_to_border / Math.Abs(sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).VydMin))
                        {
                            f_all = dist_to_border / Math.Abs(sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).VydMin);
                        }
                    }
                    if (sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vyd > 0)
                    {
                        double dist_to_border = distPunktGerade(new Point2D(minx, miny), new Point2D(maxx, miny), pp);
                        if (f_all > dist_to_border / Math.Abs(sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vyd))
                        {
                            f_all = dist_to_border / Math.Abs(sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vyd);
                        }
                    }
                }
                if (ivm.SelectedAnkerGruppe.Loecher != null && ivm.SelectedAnkerGruppe.Loecher.Count > 0)
                {
                    foreach (Duebel dd in sharedMainWindow.mainViewModel.DuebelListe)
                    {
                        // Arrow for the minimum x shear: its length is shortened by 6*scale, and
                        // the 5*scale head then ends 1*scale short of the full length. If that
                        // leaves nothing, no arrow is drawn.
                        double l2 = Math.Abs(dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).VxdMin) * f_all - 6 * scale;
                        double l2x = dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vxd * f_all;
                        // When the maximum x shear also points negative, this arrow is moved out
                        // to start where that one ends. Example: VxdMin -10, Vxd -4, f_all 2 gives
                        // a start 8 beyond the hole and a length of 12 - 6*scale, so the two
                        // arrows line up end to end.
                        if (l2x < 0)
                        {
                            l2 = l2 + l2x;
                            l2x = Math.Abs(l2x);
                        }
                        else { l2x = 0; }

                        double y = dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).VxdMin;
                        double x = 0;

                        // With x fixed at 0, Atan2(0, y) is 180 for a negative force and 0
                        // otherwise. Rotating by the negated angle about the start point flips the
                        // arrow to point left.
                        double deg = Math.Atan2(x, y) * 180 / Math.PI;

                        if (l2 > 0)
                        {
                            Polyline polyline2 = new Polyline();
                            // DarkRed when the drawn value is positive, DodgerBlue otherwise.
                            if (y > 0) { polyline2.Stroke = Brushes.DarkRed; }
                            else { polyline2.Stroke = Brushes.DodgerBlue; }
                            polyline2.StrokeThickness = th;
                            if (scale > 0) { polyline2.StrokeThickness = th * scale; }
                            polyline2.FillRule = FillRule.Nonzero;
                            PointCollection matchingMissing2Points = new PointCollection(){
                                                                                            new System.Windows.Point (margxr + dd.Loch.X - l2x, margyt + dd.Loch.Y),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2 - l2x, margyt + dd.Loch.Y),
                                                                                        };
                            polyline2.Points = matchingMissing2Points;

                            // Shaft and head rotate about the same point, so the head stays on the
                            // shaft tip.
                            polyline2.RenderTransform = new RotateTransform(-1 * deg, margxr + dd.Loch.X - l2x, margyt + dd.Loch.Y);
                            c_draw.Children.Add(polyline2);

                            Polygon pl = new Polygon();
                            if (y > 0) { pl.Stroke = Brushes.DarkRed; }
                            else { pl.Stroke = Brushes.DodgerBlue; }
                            pl.StrokeThickness = th;
                            if (scale > 0) { pl.StrokeThickness = th * scale; }
                            if (y > 0) { pl.Fill = Brushes.DarkRed; }
                            else { pl.Fill = Brushes.DodgerBlue; }
                            // The head is a closed triangle: a base 1*scale above and below the
                            // shaft end and a tip 5*scale beyond it, filled in the arrow colour.
                            PointCollection matchingMissing3Points = new PointCollection(){
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2 - l2x, margyt + dd.Loch.Y),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2 - l2x, margyt + dd.Loch.Y + 1 * scale),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2 - l2x + 5 * scale, margyt + dd.Loch.Y),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2 - l2x, margyt + dd.Loch.Y - 1 * scale),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2 - l2x, margyt + dd.Loch.Y),
                                                                                        };
                            pl.Points = matchingMissing3Points;

                            pl.RenderTransform = new RotateTransform(-1 * deg, margxr + dd.Loch.X - l2x, margyt + dd.Loch.Y);
                            c_draw.Children.Add(pl);
                        }
                    }

                    foreach (Duebel dd in sharedMainWindow.mainViewModel.DuebelListe)
                    {
                        // Same arrow for the maximum x shear. It is shortened by the minimum's
                        // length only when VxdMin is positive, and then starts that far out to the
                        // right.
                        double l2 = Math.Abs(dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vxd) * f_all - 6 * scale;
                        double l2x = dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).VxdMin * f_all;
                        if (l2x > 0)
                        {
                            l2 = l2 - l2x;
                        }
                        else { l2x = 0; }

                        double y = dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vxd;
                        double x = 0;

                        double deg = Math.Atan2(x, y) * 180 / Math.PI;

                        if (l2 > 0)
                        {
                            Polyline polyline2 = new Polyline();
                            // Colours here are the reverse of the loop above: DarkRed when Vxd is
                            // negative.
                            if (y < 0) { polyline2.Stroke = Brushes.DarkRed; }
                            else { polyline2.Stroke = Brushes.DodgerBlue; }
                            polyline2.StrokeThickness = th;
                            if (scale > 0) { polyline2.StrokeThickness = th * scale; }
                            polyline2.FillRule = FillRule.Nonzero;
                            PointCollection matchingMissing2Points = new PointCollection(){
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2x, margyt + dd.Loch.Y),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2 + l2x, margyt + dd.Loch.Y),
                                                                                        };
                            polyline2.Points = matchingMissing2Points;

                            polyline2.RenderTransform = new RotateTransform(-1 * deg, margxr + dd.Loch.X + l2x, margyt + dd.Loch.Y);
                            c_draw.Children.Add(polyline2);

                            Polygon pl = new Polygon();
                            if (y < 0) { pl.Stroke = Brushes.DarkRed; }
                            else { pl.Stroke = Brushes.DodgerBlue; }
                            pl.StrokeThickness = th;
                            if (scale > 0) { pl.StrokeThickness = th * scale; }
                            if (y < 0) { pl.Fill = Brushes.DarkRed; }
                            else { pl.Fill = Brushes.DodgerBlue; }
                            PointCollection matchingMissing3Points = new PointCollection(){
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2 + l2x, margyt + dd.Loch.Y),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2 + l2x, margyt + dd.Loch.Y + 1 * scale),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2 + l2x + 5 * scale, margyt + dd.Loch.Y),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2 + l2x, margyt + dd.Loch.Y - 1 * scale),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2 + l2x, margyt + dd.Loch.Y),
                                                                                        };
                            pl.Points = matchingMissing3Points;

                            pl.RenderTransform = new RotateTransform(-1 * deg, margxr + dd.Loch.X + l2x, margyt + dd.Loch.Y);
                            c_draw.Children.Add(pl);
                        }
                    }

                    foreach (Duebel dd in sharedMainWindow.mainViewModel.DuebelListe)
                    {
                        // Minimum y shear: when Vyd is also negative, the start moves |Vyd|*f_all
                        // down from the hole and the length is cut by the same amount.
                        double l2 = Math.Abs(dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).VydMin) * f_all - 6 * scale;
                        double l2y = dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vyd * f_all;
                        if (l2y < 0)
                        {
                            l2 = l2 + l2y;
                            l2y = Math.Abs(l2y);
                        }
                        else { l2y = 0; }

                        double y = dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).VydMin;
                        double x = 0;

                        // With the arguments swapped, Atan2(y, 0) gives ±90. WPF rotates clockwise
                        // for positive angles, so a negative force (angle +90 after negation)
                        // points down the canvas toward maxy, and a positive one points up.
                        double deg = Math.Atan2(y, x) * 180 / Math.PI;

                        if (l2 > 0)
                        {
                            Polyline polyline2 = new Polyline() { Stroke = Brushes.DarkRed };
                            if (y > 0) { polyline2.Stroke = Brushes.DarkRed; }
                            else { polyline2.Stroke = Brushes.DodgerBlue; }
                            polyline2.StrokeThickness = th;
                            if (scale > 0) { polyline2.StrokeThickness = th * scale; }
                            polyline2.FillRule = FillRule.Nonzero;
                            PointCollection matchingMissing2Points = new PointCollection(){
                                                                                            new System.Windows.Point (margxr + dd.Loch.X, margyt + dd.Loch.Y + l2y),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2, margyt + dd.Loch.Y + l2y),
                                                                                        };
                            polyline2.Points = matchingMissing2Points;

                            // The pivot is the shifted start, so the offset still applies after
                            // the rotation.
                            polyline2.RenderTransform = new RotateTransform(-1 * deg, margxr + dd.Loch.X, margyt + dd.Loch.Y + l2y);
                            c_draw.Children.Add(polyline2);

                            Polygon pl = new Polygon();
                            if (y > 0) { pl.Stroke = Brushes.DarkRed; }
                            else { pl.Stroke = Brushes.DodgerBlue; }
                            pl.StrokeThickness = th;
                            if (scale > 0) { pl.StrokeThickness = th * scale; }
                            if (y > 0) { pl.Fill = Brushes.DarkRed; }
                            else { pl.Fill = Brushes.DodgerBlue; }
                            PointCollection matchingMissing3Points = new PointCollection(){
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2, margyt + dd.Loch.Y + l2y),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2, margyt + dd.Loch.Y + l2y + 1 * scale),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2 + 5 * scale, margyt + dd.Loch.Y + l2y),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2, margyt + dd.Loch.Y + l2y - 1 * scale),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2, margyt + dd.Loch.Y + l2y),
                                                                                        };
                            pl.Points = matchingMissing3Points;

                            pl.RenderTransform = new RotateTransform(-1 * deg, margxr + dd.Loch.X, margyt + dd.Loch.Y + l2y);
                            c_draw.Children.Add(pl);
                        }
                    }

                    foreach (Duebel dd in sharedMainWindow.mainViewModel.DuebelListe)
                    {
                        // Maximum y shear: when VydMin is positive, the start moves up by that
                        // arrow's length and this arrow shrinks by it.
                        double l2 = Math.Abs(dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vyd) * f_all - 6 * scale;
                        double l2y = dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).VydMin * f_all;
                        if (l2y > 0)
                        {
                            l2 = l2 - l2y;
                        }
                        else { l2y = 0; }
                        double y = dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vyd;
                        double x = 0;

                        double deg = Math.Atan2(y, x) * 180 / Math.PI;

                        if (l2 > 0)
                        {
                            Polyline polyline2 = new Polyline();
                            if (y < 0) { polyline2.Stroke = Brushes.DarkRed; }
                            else { polyline2.Stroke = Brushes.DodgerBlue; }
                            polyline2.StrokeThickness = th;
                            if (scale > 0) { polyline2.StrokeThickness = th * scale; }
                            polyline2.FillRule = FillRule.Nonzero;
                            PointCollection matchingMissing2Points = new PointCollection(){
                                                                                            new System.Windows.Point (margxr + dd.Loch.X, margyt + dd.Loch.Y - l2y),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2, margyt + dd.Loch.Y - l2y),
                                                                                        };
                            polyline2.Points = matchingMissing2Points;

                            polyline2.RenderTransform = new RotateTransform(-1 * deg, margxr + dd.Loch.X, margyt + dd.Loch.Y - l2y);
                            c_draw.Children.Add(polyline2);

                            Polygon pl = new Polygon();
                            if (y < 0) { pl.Stroke = Brushes.DarkRed; }
                            else { pl.Stroke = Brushes.DodgerBlue; }
                            pl.StrokeThickness = th;
                            if (scale > 0) { pl.StrokeThickness = th * scale; }
                            if (y < 0) { pl.Fill = Brushes.DarkRed; }
                            else { pl.Fill = Brushes.DodgerBlue; }
                            PointCollection matchingMissing3Points = new PointCollection(){
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2, margyt + dd.Loch.Y - l2y),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2, margyt + dd.Loch.Y - l2y + 1 * scale),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2 + 5 * scale, margyt + dd.Loch.Y - l2y),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2, margyt + dd.Loch.Y - l2y - 1 * scale),
                                                                                            new System.Windows.Point (margxr + dd.Loch.X + l2, margyt + dd.Loch.Y - l2y),
                                                                                        };
                            pl.Points = matchingMissing3Points;

                            pl.RenderTransform = new RotateTransform(-1 * deg, margxr + dd.Loch.X, margyt + dd.Loch.Y - l2y);
                            c_draw.Children.Add(pl);
                        }
                    }
                }
            }
            else
            {
                //// Maximum der Einwirkung Gef.Sorte
                double Vresd = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vresd).Last().GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vresd;
                if (Vresd > 0)
                {
                    Duebel maxE = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vresd).Last();
                    double x = maxE.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vxd;
                    double y = maxE.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vyd;
                    Point2D mp = new Point2D(maxE.MyPosition.X, maxE.MyPosition.Z);
                    double dist1 = 0;
                    // For the strongest dowel, dist1 is the edge distance along x in the direction
                    // of its x force. It stays 0 when that component is 0.
                    if (x < 0)
                    {
                        dist1 = distPunktGerade(new Point2D(minx, miny), new Point2D(minx, maxy), mp);
                    }
                    else if (x > 0)
                    {
                        dist1 = distPunktGerade(new Point2D(maxx, miny), new Point2D(maxx, maxy), mp);
                    }
                    double dist2 = 0;
                    // dist2 is the same for y, using the maxy edge for negative and the miny edge
                    // for positive forces.
                    if (y < 0)
                    {
                        dist2 = distPunktGerade(new Point2D(minx, maxy), new Point2D(maxx, maxy), mp);
                    }
                    else if (y > 0)
                    {
                        dist2 = distPunktGerade(new Point2D(minx, miny), new Point2D(maxx, miny), mp);
                    }

                    // Example: dowel at x 100, maxx 150, Vxd 20, Vyd 0 and Vresd 20 give dist3 50
                    // and f_all = 0.5 * 50 / 20 = 1.25. The arrow is then 25 long, half the way to
                    // the edge.
                    double dist3 = Math.Sqrt(Math.Pow(dist1, 2) + Math.Pow(dist2, 2));
                    double f_all = 0.5 * dist3 / Vresd;

                    foreach (Duebel dd in sharedMainWindow.mainViewModel.DuebelListe)
                    {
                        Vresd = dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vresd;
                        x = dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vxd;
                        y = dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vyd;
                        mp = new Point2D(dd.MyPosition.X, dd.MyPosition.Z);
                        // Dowels with both components exactly zero can't lower f_all; all others
                        // can, so each arrow stays within half its combined edge distance.
                        if (!x.Equals(0) || !y.Equals(0))
                        {
                            dist1 = 0;
                            if (x < 0)
                            {
                                dist1 = distPunktGerade(new Point2D(minx, miny), new Point2D(minx, maxy), mp);
                            }
                            else if (x > 0)
                            {
                                dist1 = distPunktGerade(new Point2D(maxx, miny), new Point2D(maxx, maxy), mp);
                            }
                            dist2 = 0;
                            if (y < 0)
                            {
                                dist2 = distPunktGerade(new Point2D(minx, maxy), new Point2D(maxx, maxy), mp);
                            }
                            else if (y > 0)
                            {
                                dist2 = distPunktGerade(new Point2D(minx, miny), new Point2D(maxx, miny), mp);
                            }

                            dist3 = Math.Sqrt(Math.Pow(dist1, 2) + Math.Pow(dist2, 2));
                            f_all = Math.Min(f_all, 0.5 * dist3 / Vresd);
                        }
                    }
                    if (ivm.SelectedAnkerGruppe.Loecher != null && ivm.SelectedAnkerGruppe.Loecher.Count > 0)
                    {
                        foreach (Duebel dd in sharedMainWindow.mainViewModel.DuebelListe)
                        {
                            // The arrow length is proportional to the resultant. Its angle comes
                            // from atan2 of the y and x parts, and the negated angle turns
                            // positive y upward on the canvas.
                            double l = dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vresd * f_all;
                            double xv = dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vxd;
                            double alpha = Math.Atan2(dd.GetEinwirkungDuebelByLF(printingEinwirkung.Id, 0).Vyd, xv) * 180 / Math.PI;

                            // No 6*scale reduction here; the OrangeRed head adds 5*scale beyond l.
                            if (l > 0)
                            {
                                Polyline polyline = new Polyline() { Stroke = Brushes.OrangeRed };
                                polyline.StrokeThickness = th;
                                if (scale > 0) { polyline.StrokeThickness = th * scale; }
                                polyline.FillRule = FillRule.Nonzero;
                                PointCollection matchingMissing2Points = new PointCollection(){
                                                                                                new System.Windows.Point (margxr + dd.Loch.X, margyt + dd.Loch.Y),
                                                                                                new System.Windows.Point (margxr + dd.Loch.X + l, margyt + dd.Loch.Y),
                                                                                            };
                                polyline.Points = matchingMissing2Points;

                                polyline.RenderTransform = new RotateTransform(-1 * alpha, margxr + dd.Loch.X, margyt + dd.Loch.Y);
                                c_draw.Children.Add(polyline);

                                Polygon pl = new Polygon() { Stroke = Brushes.OrangeRed };
                                pl.StrokeThickness = th;
                                if (scale > 0) { pl.StrokeThickness = th * scale; }
                                pl.Fill = Brushes.OrangeRed;
                                PointCollection matchingMissing3Points = new PointCollection(){
                                                                                                    new System.Windows.Point (margxr + dd.Loch.X + l, margyt + dd.Loch.Y),
                                                                                                    new System.Windows.Point (margxr + dd.Loch.X + l, margyt + dd.Loch.Y + 1 * scale),
                                                                                                    new System.Windows.Point (margxr + dd.Loch.X + l + 5 * scale, margyt + dd.Loch.Y),
                                                                                                    new System.Windows.Point (margxr + dd.Loch.X + l, margyt + dd.Loch.Y - 1 * scale),
                                                                                                    new System.Windows.Point (margxr + dd.Loch.X + l, margyt + dd.Loch.Y),
                                                                                                };
                                pl.Points = matchingMissing3Points;

                                pl.RenderTransform = new RotateTransform(-1 * alpha, margxr + dd.Loch.X, margyt + dd.Loch.Y);
                                c_draw.Children.Add(pl);
                            }
                        }
                    }
                }
            }

            // The tension centroid is drawn whenever the summed tensile load is positive, in black
            // with the stress image and blue otherwise, and placed with the flipped margyt - y
            // like the compression cross.
            if (printingEinwirkung.Ergebnis.SummeZuglast > 0)
            {
                Path zz = new Path();
                if (printingEinwirkung.Ergebnis.MaxStressZug > 0 && printingEinwirkung.SelectedEinwirkungAnker > 0)
                {
                    zz.Stroke = Brushes.Black;
                    zz.Fill = Brushes.Black;
                }
                else
                {
                    zz.Stroke = Brushes.Blue;
                    zz.Fill = Brushes.Blue;
                }
                zz.StrokeThickness = th;
                if (scale > 0) { zz.StrokeThickness = th * scale; }
                schwx = margxr + printingEinwirkung.Ergebnis.SchwerpunktZuglast[0];
                schwy = margyt - printingEinwirkung.Ergebnis.SchwerpunktZuglast[1];

                EllipseGeometry ell = new EllipseGeometry(new Point(schwx, schwy), 2.5, 2.5);
                // The group holds a fixed 2.5 circle and a 2.5*scale circle. A GeometryGroup fills
                // even-odd by default, so only the ring between the two radii is filled.
                EllipseGeometry ell2 = new EllipseGeometry(new Point(schwx, schwy), 2.5 * scale, 2.5 * scale);

                GeometryGroup wpg = new GeometryGroup();
                wpg.Children.Add(ell);
                wpg.Children.Add(ell2);
                zz.Data = wpg;

                c_draw.Children.Add(zz);
                beschriftung = new TextBlock() { FontSize = fs };
                if (printingEinwirkung.Ergebnis.MaxStressZug > 0 && printingEinwirkung.SelectedEinwirkungAnker > 0)
                {
                    beschriftung.Foreground = Brushes.Black;
                }
                else
                {
                    beschriftung.Foreground = Brushes.Blue;
                }
                beschriftung.Text = "Z";
                // The "Z" label sits 15*scale above and 5*scale right of the centroid.
                Canvas.SetTop(beschriftung, margyt - printingEinwirkung.Ergebnis.SchwerpunktZuglast[1] - 15 * scale);
                Canvas.SetLeft(beschriftung, margxr + printingEinwirkung.Ergebnis.SchwerpunktZuglast[0] + 5 * scale);
                c_draw.Children.Add(beschriftung);
            }

            // The compression centroid uses the same colour rule but only one circle, with a fixed
            // radius of 2.5 that does not follow scale.
            if (printingEinwirkung.Ergebnis.SummeDrucklast > 0)
            {
                Path zz = new Path();
                if (printingEinwirkung.Ergebnis.MaxStressZug > 0 && printingEinwirkung.SelectedEinwirkungAnker > 0)
                {
                    zz.Stroke = Brushes.Black;
                    zz.Fill = Brushes.Black;
                }
                else
                {
                    zz.Stroke = Brushes.Blue;
                    zz.Fill = Brushes.Blue;
                }
                zz.StrokeThickness = th;
                if (scale > 0) { zz.StrokeThickness = th * scale; }
                schwx = margxr + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[0];
                schwy = margyt - printingEinwirkung.Ergebnis.SchwerpunktDrucklast[1];

                EllipseGeometry ell = new EllipseGeometry(new Point(schwx, schwy), 2.5, 2.5);

                GeometryGroup wpg = new GeometryGroup();
                wpg.Children.Add(ell);
                zz.Data = wpg;

                c_draw.Children.Add(zz);
                beschriftung = new TextBlock() { FontSize = fs, Text = "D" };
                if (printingEinwirkung.Ergebnis.MaxStressZug > 0 && printingEinwirkung.SelectedEinwirkungAnker > 0)
                {
                    beschriftung.Foreground = Brushes.Black;
                }
                else
                {
                    beschriftung.Foreground = Brushes.Blue;
                }
                // The "D" label sits 1*scale above and right of the centroid, closer than the "Z"
                // label.
                Canvas.SetTop(beschriftung, margyt - printingEinwirkung.Ergebnis.SchwerpunktDrucklast[1] - 1 * scale);
                Canvas.SetLeft(beschriftung, margxr + printingEinwirkung.Ergebnis.SchwerpunktDrucklast[0] + 1 * scale);
                c_draw.Children.Add(beschriftung);
            }

            // The picture size is the bounding box plus fixed scaled margins. In free input with
            // scale 1 that is 100 + 38 = 138 wide and 100 + 40 = 140 high.
            double drw = maxx - minx + 38 * scale;
            double drh = maxy - miny + 40 * scale;
            if (printingEinwirkung.Ergebnis.MaxStressZug > 0 && printingEinwirkung.SelectedEinwirkungAnker > 0)
            {
                // Extra width for the stress strip, which ends 60*scale right of maxx.
                drw = drw + 60 * scale;
            }

            // The file name carries lf, so each value of lf gets its own file under TempDateiPfad.
            pfad_img = sharedMainWindow.mainViewModel.TempDateiPfad + "\\Druckzone_" + lf + ".png";
            // bezugsy goes along with the size and canvas; it is 1 in free input and the fit ratio
            // otherwise.
            return getBytes(drw, drh, bezugsy, c_draw, pfad_img);

        }
    }
}
