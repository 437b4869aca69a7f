/*
 * Draws the selected anchor plate, the enabled concrete edge lines, a dashed x/y axis cross, the
 * numbered anchor holes and the given flaechen onto a WPF Canvas. It then passes that canvas and a
 * computed pixel size to getBytes. A scale factor taken from DimxText/DimyText against xx/yy sizes
 * the fonts, padding and stroke widths. A bounding box (left, top, right, bottom) is grown from
 * the plate corners, concrete edges and flaechen. Its negative extents are added to
 * BasePaddingX/BasePaddingY, so every element is drawn in one shifted frame. Settings are read
 * from sharedMainWindow.mainViewModel and ivm, and nothing outside the new canvas is written.
 */
using SharedLib;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls;


namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DruckEditor.xaml.
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// Renders the current anchor plate drawing with its flächen to a PNG byte array.
        ///
        /// When <paramref name="alleFlaechen"/> is <c>true</c> (default) every
        /// flaeche is drawn; in elastic mode each one gets a random fill colour.
        /// When <c>false</c> only the last flaeche is drawn.
        /// </summary>
        public static byte[] getPictureFlaeche(
            int lf, double xx, double yy, List<PathGeometry> flaechen, bool alleFlaechen = true)
        {
            // -----------------------------------------------------------------
            // Named layout constants
            // -----------------------------------------------------------------
            // Font size for the dimension unit labels ("x" and "y")
            const double DimLabelFontSize     = 10.0;
            // Base stroke thickness for standard border outlines
            const double BorderStrokeThickness = 0.5;
            // Default scale factor (no scaling)
            const double DefaultScale          = 1.0;

            // Offset of the drawing origin inside the canvas
            double BasePaddingX          = 5.0;
            // These are variables, not constants, because they are first scaled and then shifted
            // by the bounding box. Every element is offset by them, so they must hold their final
            // values before any drawing starts.
            double BasePaddingY          = 10.0;

            // Create a canvas to draw the picture
            Canvas img = new Canvas();

            // Variables to calculate the bounding box of the drawing
            double left   = 0;
            // Both branches below overwrite these four bounds, so the zeros are only placeholders.
            double top    = 0;
            double right  = 0;
            double bottom = 0;

            // Half of Av_df, used only to push each hole number label down and to the right of the
            // hole centre.
            double marginLeft   = sharedMainWindow.mainViewModel.SelectedAnchor.Av_df / 2.0;
            double fontSize     = DimLabelFontSize;
            // Stays 1.0 unless the anchor plate branch computes a scale.
            double scale        = DefaultScale;

            // archimedeanSpiral ends up holding the two dashed axis lines as one path.
            Path archimedeanSpiral;
            LineGeometry lineZurZ;
            TextBlock    aTextBlock;
            LineGeometry lineSigmaZ;
            GeometryGroup kombiSigmaZur;

            // -----------------------------------------------------------------
            // Determine scale when an anchor plate (Ankerplatte) is selected
            // -----------------------------------------------------------------
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                // Aspect ratio of the dimension texts. With DimxText 300 and DimyText 100, test is
                // 3, so the scale follows the width; with 200 and 150 it is about 1.33, so the
                // height decides.
                double test = ivm.DimxText / ivm.DimyText;

                // For plate Id 60000 the ratio is forced to 1, so the scale is always height
                // driven.
                if (ivm.SelectedAnkerPlatte.Id == 60000)
                    test = DefaultScale;

                // Example: DimyText 150 and yy 300 give scale 0.5, which halves the label font and
                // the padding.
                scale = test > 2
                    ? ivm.DimxText / xx
                    : ivm.DimyText / yy;

                // A zero or negative scale leaves font size, padding and stroke widths at their
                // unscaled base values; the same guard repeats for every stroke below.
                if (scale > 0)
                {
                    fontSize      = 10 * scale;
                    BasePaddingX *= scale;
                    BasePaddingY *= scale;
                }

                // -- anchor plate border ------------------------------------
                List<Point2D> bkList = new List<Point2D>(ivm.SelectedAnkerPlatte.PlattenEckpunkte);
                // The plate extent comes from its corner points. First/Last on an empty
                // PlattenEckpunkte list throws, so the plate must have corners.
                left   = bkList.OrderBy(t => t.X).First().X;
                right  = bkList.OrderBy(t => t.X).Last().X;
                top    = bkList.OrderBy(t => t.Y).First().Y;
                bottom = bkList.OrderBy(t => t.Y).Last().Y;

                // The concrete edge distances are stored as positive numbers, so the negative-side
                // ones are negated. For example, BetonrandXneg 50 forces left to at most -50, and
                // the top edge sits at -BetonrandYpos because canvas y grows downward.
                left   = Math.Min(left,  -1 * sharedMainWindow.mainViewModel.BetonrandXneg);
                right  = Math.Max(right,       sharedMainWindow.mainViewModel.BetonrandXpos);
                top    = Math.Min(top,   -1 * sharedMainWindow.mainViewModel.BetonrandYpos);
                bottom = Math.Max(bottom,      sharedMainWindow.mainViewModel.BetonrandYneg);

                // Each flaeche's bounds widen the box so no area is clipped; an empty list simply
                // skips the loop.
                for (int i = 0; i < flaechen.Count(); i++)
                {
                    left   = Math.Min(left,  flaechen.ElementAt(i).Bounds.Left);
                    right  = Math.Max(right, flaechen.ElementAt(i).Bounds.Right);
                    top    = Math.Min(top,   flaechen.ElementAt(i).Bounds.Top);
                    bottom = Math.Max(bottom,flaechen.ElementAt(i).Bounds.Bottom);
                }

                // Pad to include beton borders
                BasePaddingX += Math.Abs(left);
                BasePaddingY += Math.Abs(top);

                // Added to the canvas first, so its white fill lies beneath every later child,
                // because canvas children paint in insertion order.
                Path apPath = new Path()
                {
                    Stroke          = Brushes.Black,
                    Fill            = Brushes.White,
                    StrokeThickness = BorderStrokeThickness,
                };

                if (scale > 0)
                    apPath.StrokeThickness = BorderStrokeThickness * scale;

                apPath.HorizontalAlignment = HorizontalAlignment.Left;
                apPath.VerticalAlignment   = VerticalAlignment.Center;

                PathFigure  bkFigure1      = new PathFigure();
                PathFigure  bkFigure2      = new PathFigure();
                PathGeometry myPathGeometry = new PathGeometry();

                // For plate Id 60000 the corner list is split into two halves, each drawn as its
                // own figure. With an odd count the integer division gives the extra point to the
                // second half; for example, 9 corners split into 4 and 5.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
                {
                    // Two-part plate: first and second half of the corner points
                    List<Point2D> zList   = new List<Point2D>();
                    List<Point2D> zurList = new List<Point2D>();

                    for (int i = 0;
                         i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count() / 2;
                         i++)
                        zList.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);

                    for (int i = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count() / 2;
                         i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count();
                         i++)
                        zurList.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);

                    // The padding offsets are passed along so the plate figures use the same
                    // shifted frame as the edges, axes and holes.
                    bkFigure1      = getPolyLine(zList,   BasePaddingX, BasePaddingY);
                    myPathGeometry.Figures.Add(bkFigure1);

                    bkFigure2      = getPolyLine(zurList, BasePaddingX, BasePaddingY);
                    myPathGeometry.Figures.Add(bkFigure2);
                }
                else
                {
                    // All corners form a single figure here, read through ivm rather than through
                    // sharedMainWindow as in the two-part branch.
                    bkFigure1      = getPolyLine(ivm.SelectedAnkerPlatte.PlattenEckpunkte, BasePaddingX, BasePaddingY);
                    myPathGeometry.Figures.Add(bkFigure1);
                }

                // Both figures share one PathGeometry, so a single Path strokes and fills the
                // whole plate.
                apPath.Data = myPathGeometry;
                img.Children.Add(apPath);
            }
            else
            {
                // No anchor plate — fit to the bounds of the last flaeche
                left   = -50;
                right  = 50;
                top    = left;
                bottom = right;

                // Only the last flaeche is considered here; Last() throws on an empty list.
                left = Math.Min(left, flaechen.Last().Bounds.Left);
                // Because left is at most -50, the origin always ends up at least 55 units in from
                // the left.
                BasePaddingX += Math.Abs(left);
                right  = Math.Max(right,  flaechen.Last().Bounds.Right);
                top    = Math.Min(top,    flaechen.Last().Bounds.Top);
                BasePaddingY += Math.Abs(top);
                bottom = Math.Max(bottom, flaechen.Last().Bounds.Bottom);
            }

            // -----------------------------------------------------------------
            // Beton borders
            // -----------------------------------------------------------------
            if (sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked)
            {
                // The top edge is a horizontal line at -BetonrandYpos, running from -BetonrandXneg
                // to +BetonrandXpos, so the four edges meet at the corners of the concrete
                // rectangle.
                LineGeometry myLineGeometry = new LineGeometry(
                    new Point(
                        BasePaddingX - sharedMainWindow.mainViewModel.BetonrandXneg,
                        BasePaddingY - sharedMainWindow.mainViewModel.BetonrandYpos),
                    new Point(
                        BasePaddingX + sharedMainWindow.mainViewModel.BetonrandXpos,
                        BasePaddingY - sharedMainWindow.mainViewModel.BetonrandYpos));

                // Widening with a 0.1 pen turns the line into a thin closed outline, which is then
                // stroked at 2 (times scale) to look like a thick edge.
                PathGeometry myPathGeometry = myLineGeometry.GetWidenedPathGeometry(new Pen(Brushes.Black, 0.1));

                Path myPath = new Path()
                {
                    Stroke           = Brushes.Black,
                    Fill             = Brushes.White,
                    StrokeThickness  = 2,
                };

                if (scale > 0)
                    myPath.StrokeThickness = 2 * scale;

                if (!ivm.RandObenChecked)
                    myPath.StrokeDashArray = new DoubleCollection() { 5 };

                myPath.HorizontalAlignment = HorizontalAlignment.Left;
                myPath.VerticalAlignment   = VerticalAlignment.Center;
                myPath.Data                = myPathGeometry;

                img.Children.Add(myPath);
            }

            if (sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked)
            {
                // The bottom edge mirrors the top one at +BetonrandYneg.
                LineGeometry myLineGeometry = new LineGeometry(
                    new Point(
                        BasePaddingX - sharedMainWindow.mainViewModel.BetonrandXneg,
                        BasePaddingY + sharedMainWindow.mainViewModel.BetonrandYneg),
                    new Point(
                        BasePaddingX + sharedMainWindow.mainViewModel.BetonrandXpos,
                        BasePaddingY + sharedMainWindow.mainViewModel.BetonrandYneg));

                PathGeometry myPathGeometry = myLineGeometry.GetWidenedPathGeometry(new Pen(Brushes.Black, 0.1));

                Path myPath = new Path()
                {
                    Stroke          = Brushes.Black,
                    Fill            = Brushes.White,
                    StrokeThickness = 2,
                };

                if (scale > 0)
                    myPath.StrokeThickness = 2 * scale;

                if (!ivm.RandUntenChecked)
                    myPath.StrokeDashArray = new DoubleCollection() { 5 };

                myPath.HorizontalAlignment = HorizontalAlignment.Left;
                myPath.VerticalAlignment   = VerticalAlignment.Center;
                myPath.Data                = myPathGeometry;

                img.Children.Add(myPath);
            }

            if (sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked)
            {
                // The right edge is vertical at +BetonrandXpos, spanning from the top edge to the
                // bottom edge.
                LineGeometry myLineGeometry = new LineGeometry(
                    new Point(
                        BasePaddingX + sharedMainWindow.mainViewModel.BetonrandXpos,
                        BasePaddingY - sharedMainWindow.mainViewModel.BetonrandYpos),
                    new Point(
                        BasePaddingX + sharedMainWindow.mainViewModel.BetonrandXpos,
                        BasePaddingY + sharedMainWindow.mainViewModel.BetonrandYneg));

                PathGeometry myPathGeometry = myLineGeometry.GetWidenedPathGeometry(new Pen(Brushes.Black, 0.1));

                Path myPath = new Path()
                {
                    Stroke          = Brushes.Black,
                    Fill            = Brushes.White,
                    StrokeThickness = 2,
                };

                if (scale > 0)
                    myPath.StrokeThickness = 2 * scale;

                if (!ivm.RandRechtsChecked)
                    myPath.StrokeDashArray = new DoubleCollection() { 5 };

                myPath.HorizontalAlignment = HorizontalAlignment.Left;
                myPath.VerticalAlignment   = VerticalAlignment.Center;
                myPath.Data                = myPathGeometry;

                img.Children.Add(myPath);
            }

            if (sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked)
            {
                // The left edge is vertical at -BetonrandXneg, closing the rectangle.
                LineGeometry myLineGeometry = new LineGeometry(
                    new Point(
                        BasePaddingX - sharedMainWindow.mainViewModel.BetonrandXneg,
                        BasePaddingY - sharedMainWindow.mainViewModel.BetonrandYpos),
                    new Point(
                        BasePaddingX - sharedMainWindow.mainViewModel.BetonrandXneg,
                        BasePaddingY + sharedMainWindow.mainViewModel.BetonrandYneg));

                PathGeometry myPathGeometry = myLineGeometry.GetWidenedPathGeometry(new Pen(Brushes.Black, 0.1));

                Path myPath = new Path()
                {
                    Stroke          = Brushes.Black,
                    Fill            = Brushes.White,
                    StrokeThickness = 2,
                };

                if (scale > 0)
                    myPath.StrokeThickness = 2 * scale;

                if (!ivm.RandLinksChecked)
                    myPath.StrokeDashArray = new DoubleCollection() { 5 };

                myPath.HorizontalAlignment = HorizontalAlignment.Left;
                myPath.VerticalAlignment   = VerticalAlignment.Center;
                myPath.Data                = myPathGeometry;

                img.Children.Add(myPath);
            }

            // -----------------------------------------------------------------
            // x / y axis indicators
            // -----------------------------------------------------------------
            archimedeanSpiral = new Path()
            {
                Stroke          = Brushes.ForestGreen,
                StrokeThickness = BorderStrokeThickness,
            };

            if (scale > 0)
                archimedeanSpiral.StrokeThickness = BorderStrokeThickness * scale;

            archimedeanSpiral.StrokeDashArray = new DoubleCollection() { 2 };

            // The x axis runs from the origin to 10*scale past the right bound. Example: padding
            // 82.5, right 100 and scale 0.5 end it at 187.5.
            double x1 = BasePaddingX;
            double x2 = BasePaddingX + right + 10 * scale;
            double y1 = BasePaddingY;
            double y2 = BasePaddingY;
            lineZurZ  = new LineGeometry(new Point(x1, y1), new Point(x2, y2));

            aTextBlock = new TextBlock()
            {
                FontSize = fontSize,
                Text     = "x",
            };

            // The label sits 5*scale before the axis end and slightly above the line.
            Canvas.SetTop(aTextBlock,  BasePaddingY - 1 * scale);
            Canvas.SetLeft(aTextBlock, BasePaddingX + right + 5 * scale);
            img.Children.Add(aTextBlock);

            x1 = BasePaddingX;
            x2 = BasePaddingX;
            y1 = BasePaddingY;
            // top is negative or zero, so the y axis runs upward from the origin to 10*scale
            // beyond the top bound.
            y2 = BasePaddingY + top - 10 * scale;

            aTextBlock = new TextBlock()
            {
                FontSize = fontSize,
                Text     = "y",
            };

            // The y label uses a fixed canvas top of -5*scale, not an offset from BasePaddingY.
            Canvas.SetTop(aTextBlock,  -5 * scale);
            Canvas.SetLeft(aTextBlock, BasePaddingX + 5 * scale);
            img.Children.Add(aTextBlock);

            // Both axis lines go into one GeometryGroup, so a single green dashed Path draws them.
            lineSigmaZ  = new LineGeometry(new Point(x1, y1), new Point(x2, y2));
            kombiSigmaZur = new GeometryGroup();
            kombiSigmaZur.Children.Add(lineZurZ);
            kombiSigmaZur.Children.Add(lineSigmaZ);
            archimedeanSpiral.Data = kombiSigmaZur;
            img.Children.Add(archimedeanSpiral);

            // -----------------------------------------------------------------
            // Anchor holes with numbered labels
            // -----------------------------------------------------------------
            if (ivm.SelectedAnkerGruppe.Loecher != null && ivm.SelectedAnkerGruppe.Loecher.Count > 0)
            {
                // The guard checks SelectedAnkerGruppe.Loecher, but the holes drawn come from
                // DuebelListe.
                foreach (Duebel duebel in sharedMainWindow.mainViewModel.DuebelListe)
                {
                    // Each hole outline is placed at the padding origin plus the hole's model
                    // position, using the base stroke and the current scale.
                    Polygon holeOutline = getPolygon(
                        createHole(duebel.Loch.ApLoch.Breite, duebel.Loch.ApLoch.Hoehe, 36),
                        Colors.Black, Colors.Black,
                        BasePaddingX + duebel.Loch.X,
                        BasePaddingY + duebel.Loch.Y,
                        BorderStrokeThickness, scale, 1.0);

                    img.Children.Add(holeOutline);

                    aTextBlock = new TextBlock()
                    {
                        FontSize = fontSize,
                        Text     = duebel.DuebelNummer.ToString(),
                    };

                    // The label is offset by marginLeft in both directions, so it sits beside the
                    // hole rather than on top of it.
                    Canvas.SetTop(aTextBlock,  BasePaddingY + duebel.Loch.Y + marginLeft);
                    Canvas.SetLeft(aTextBlock, BasePaddingX + duebel.Loch.X + marginLeft);
                    img.Children.Add(aTextBlock);
                }
            }

            // -----------------------------------------------------------------
            // Flächen paths (random fill colour when ElastAP is checked)
            // -----------------------------------------------------------------
            if (alleFlaechen)
            {
                // One Random instance serves the whole loop, so each flaeche gets an independent
                // colour. The colours differ from call to call, so the output is not reproducible.
                var rand = new Random();
                for (int i = 0; i < flaechen.Count(); i++)
                {
                    var myPath = new Path();
                    // The flaechen geometry stays in model coordinates, so it is moved by canvas
                    // attached offsets instead of passing the padding into it.
                    Canvas.SetTop(myPath,  BasePaddingY);
                    Canvas.SetLeft(myPath, BasePaddingX);

                    // Without ElastAPChecked, Fill stays unset and only the blue outline is drawn.
                    // With it, alpha 128 keeps overlapping areas visible.
                    if (sharedMainWindow.mainViewModel.InputViewModel.ElastAPChecked)
                    {
                        byte alpha = 128;
                        byte R = (byte)rand.Next(256);
                        byte G = (byte)rand.Next(256);
                        byte B = (byte)rand.Next(256);
                        myPath.Fill = new SolidColorBrush(Color.FromArgb(alpha, R, G, B));
                    }

                    myPath.Stroke          = Brushes.Blue;
                    myPath.StrokeThickness = 1;

                    if (scale > 0)
                        myPath.StrokeThickness = 1 * scale;

                    myPath.Data = flaechen.ElementAt(i);
                    img.Children.Add(myPath);
                }
            }
            else
            {
                // Only the last flaeche is drawn, outline only; an empty list throws here.
                var myPath = new Path();
                Canvas.SetTop(myPath,  BasePaddingY);
                Canvas.SetLeft(myPath, BasePaddingX);
                myPath.Stroke          = Brushes.Blue;
                myPath.StrokeThickness = 1;

                if (scale > 0)
                    myPath.StrokeThickness = 1 * scale;

                myPath.Data = flaechen.Last();
                img.Children.Add(myPath);
            }

            // -----------------------------------------------------------------
            // Final image dimensions
            // -----------------------------------------------------------------
            double MaxWidthPx  = right - left + 15;
            double MaxHeightPx = bottom - top + 20;

            if (scale > 0)
            {
                MaxWidthPx  = right - left + (15 * scale);
                MaxHeightPx = bottom - top + (20 * scale);
            }

            // lf is used only to name the file. For example, lf 3 gives a name ending in
            // \Flaeche_3.png under TempDateiPfad.
            string filePath = sharedMainWindow.mainViewModel.TempDateiPfad + "\\Flaeche_" + lf.ToString() + ".png";
            // The canvas, the computed size and the file path go to getBytes, whose byte array is
            // returned unchanged.
            return getBytes(MaxWidthPx, MaxHeightPx, -1, img, filePath);
        }
    }
}
