/*
 * Draws a dimensioned plan of the selected plate onto an off-screen WPF Canvas and returns it as
 * PNG bytes. The plan holds the plate outline, the coordinate arrows, the profile outline, the
 * eccentricity cross, each Duebel hole with its number, and chain and overall dimension lines.
 * getPictureAnbauteil reads the current selections through ivm and sharedMainWindow.mainViewModel.
 * From the plate-to-target size ratio it derives one scale value, multiplikator, and shifts all
 * geometry by xoffset/yoffset so the plate's minimum corner lands inside the canvas. It then hands
 * the finished canvas to getBytes, which measures, arranges and renders it, and encodes the bitmap
 * as PNG.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using SharedLib;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaction logic for DruckEditor.xaml
    /// </summary>
    public partial class DruckEditor : Window
    {
        /// <summary>
        /// lf is used only in the optional debug file name. xx and yy are the target width and
        /// height that the plate dimensions are compared with. For example, with DimxText 200,
        /// DimyText 100 and xx = yy = 100, verhaeltnis and multiplikator become 2. That doubles the
        /// font to 20, xoffset to 10 and yoffset to 150 before the plate bounds are added.
        /// </summary>
        public static byte[] getPictureAnbauteil(int lf, double xx, double yy)
        {
            // First character of the current culture's decimal separator. The label width
            // estimates below subtract one character when a number contains it, so "12,5" counts
            // as 3 characters, not 4.
            char dez = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
            Canvas myCanvas = new Canvas();
            double x1 = 0;
            double y1 = 0;
            double x2 = 0;
            double y2 = 0;
            // Half of Av_df from the selected anchor; each Duebel number label is pushed this far
            // right and down from its hole position.
            double xe = sharedMainWindow.mainViewModel.SelectedAnchor.Av_df / 2;
            // Base sizes in canvas units for multiplikator 1. If the plate branch is skipped, all
            // of them stay unscaled.
            double fontSized = 10;
            double linewidth = .5;
            double xoffset = 5;
            double yoffset = 75;
            double multiplikator = 1;
            double verhaeltnis = 1;
            // The scaled plate drawing runs only for a plate Id other than 30000 and greater than
            // 0. Any other Id falls through to a fixed 100 by 100 frame around the origin.
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                // Aspect ratio of the plate. For Id 60000 it is forced to 1, so the square outline
                // is fitted like a square.
                double platteverhaeltnis = ivm.DimxText / ivm.DimyText;
                if (ivm.SelectedAnkerPlatte.Id == 60000) // Quadratische Scheibe
                {
                    platteverhaeltnis = 1.0;
                }
                // The side that limits the fit decides the ratio. A 200 by 100 plate in a 100 by
                // 100 target is wider (2 > 1), so verhaeltnis = 200 / 100 = 2.
                if (platteverhaeltnis > xx / yy) // Platte ist breiter
                {
                    verhaeltnis = ivm.DimxText / xx;
                }
                else
                {
                    verhaeltnis = ivm.DimyText / yy;
                }
                // Clamp: any ratio below 0.25 becomes 0.75, not 0.25, and any ratio above 10 is
                // capped at 10. A ratio of 0.1 therefore draws with multiplikator 0.75, while 3.5
                // is used as it is.
                if (verhaeltnis < 0.25)
                {
                    multiplikator = 0.75;
                }
                else if (verhaeltnis > 10)
                {
                    multiplikator = 10;
                }
                else
                {
                    multiplikator = verhaeltnis;
                }
                // Font and offsets grow with the plate, so text and margins keep their size
                // relative to the outline.
                if (multiplikator > 0)
                {
                    fontSized *= multiplikator;
                    xoffset *= multiplikator;
                    yoffset *= multiplikator;
                }
                // Copy of the corner points, used to get the bounding box x1..x2 and y1..y2.
                List<Point2D> temp = new List<Point2D>(ivm.SelectedAnkerPlatte.PlattenEckpunkte);
                x1 = temp.OrderBy(t => t.X).First().X;
                // Adding |x1| moves the origin right. For a negative x1 the leftmost corner then
                // sits at the base offset: corners from -100 to 100 with base 5 give xoffset 105,
                // so the left edge is drawn at 5. yoffset is shifted the same way by |y1|.
                xoffset += Math.Abs(x1);
                x2 = temp.OrderBy(t => t.X).Last().X;
                y1 = temp.OrderBy(t => t.Y).First().Y;
                yoffset += Math.Abs(y1);
                y2 = temp.OrderBy(t => t.Y).Last().Y;

                 
                // Anbauteil
                System.Windows.Shapes.Path myPath = new System.Windows.Shapes.Path
                {
                    Stroke = System.Windows.Media.Brushes.Black,
                    Fill = System.Windows.Media.Brushes.White,
                    StrokeThickness = linewidth
                };
                // The stroke width follows multiplikator, so a large plate does not get hairlines.
                if (multiplikator > 0)
                {
                    myPath.StrokeThickness = linewidth * multiplikator;
                }
                // Alignment has no effect on placement inside a Canvas; positions come only from
                // xoffset and yoffset.
                myPath.HorizontalAlignment = HorizontalAlignment.Left;
                myPath.VerticalAlignment = VerticalAlignment.Center;


                PathFigure myPathFigure = new PathFigure();
                PathFigure myPathFigure2 = new PathFigure();
                PathGeometry myPathGeometry = new PathGeometry();

                // For Id 60000 the corner list is split at Count / 2 into two separate figures, so
                // two closed outlines are drawn. With 10 points, indices 0–4 form the first figure
                // and 5–9 the second. With an odd count the middle point goes to the second
                // figure.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
                {
                    List<Point2D> QuadratTop = new List<Point2D>();
                    List<Point2D> QuadratBottom = new List<Point2D>();
                    for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i++)
                    {
                        QuadratTop.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                    }
                    for (int i = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count; i++)
                    {
                        QuadratBottom.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                    }
                    myPathFigure = getPolyLine(QuadratTop, xoffset, yoffset);
                    myPathGeometry.Figures.Add(myPathFigure);
                    myPathFigure2 = getPolyLine(QuadratBottom, xoffset, yoffset);
                    myPathGeometry.Figures.Add(myPathFigure2);
                }
                else
                {
                    // Any other plate is a single figure through all corner points, shifted by the
                    // same offsets.
                    myPathFigure = getPolyLine(ivm.SelectedAnkerPlatte.PlattenEckpunkte, xoffset, yoffset);
                    myPathGeometry.Figures.Add(myPathFigure);
                }
                // The plate Path is added to the canvas first, so the arrows, profile, holes and
                // dimensions drawn later appear on top of its white fill.
                myPath.Data = myPathGeometry;
                myCanvas.Children.Add(myPath);
            }
            else
            {
                // Fallback frame of -50..50 on both axes. With multiplikator 1 this gives xoffset
                // 55 and yoffset 125, and verhaeltnis stays 1 for getBytes.
                x1 = -50;
                xoffset += Math.Abs(x1);
                x2 = 50;
                y1 = x1;
                yoffset += Math.Abs(y1);
                y2 = x2;
            }
            // Koordinatenkreuz
            System.Windows.Shapes.Path KoordPath = new System.Windows.Shapes.Path
            {
                Stroke = System.Windows.Media.Brushes.ForestGreen,
                StrokeThickness = linewidth
            };
            // Both arrows share one green Path, so they get one stroke width.
            if (multiplikator > 0)
            {
                KoordPath.StrokeThickness = linewidth * multiplikator;
            }
            // x
            double xstart, ystart, xend, yend;
            // The x arrow runs from the origin (xoffset, yoffset) to 12 scaled units past the
            // right plate edge. With x2 = 100, xoffset = 105 and multiplikator 1, the shaft ends
            // at 217.
            xstart = xoffset;
            xend = xoffset + x2 + 12 * multiplikator;
            ystart = yoffset;
            yend = yoffset;
            // X-Pfeil
            LineGeometry xline = new LineGeometry(new Point(xstart, ystart), new Point(xend, yend));
            // The arrowhead is a triangle from three segments: a vertical bar of ±5 scaled units
            // at xend, closed by two lines that meet at xend + 5. With xend 217, the tip is at
            // 222.
            LineGeometry xline_top_tail = new LineGeometry(new Point(xend, yend - 5 * multiplikator), new Point(xend, yend + 5 * multiplikator));
            LineGeometry xline_left_tail = new LineGeometry(new Point(xend, yend + 5 * multiplikator), new Point(xend + 5 * multiplikator, yend));
            LineGeometry xline_right_tail = new LineGeometry(new Point(xend + 5 * multiplikator, yend), new Point(xend, yend - 5 * multiplikator));

            // X-Text
            TextBlock xText = new TextBlock
            {
                FontSize = fontSized,
                Foreground = System.Windows.Media.Brushes.Green,
                Text = "x"
            };
            // The "x" label sits 5 scaled units past x2, just above the shaft's height.
            Canvas.SetTop(xText, yoffset - 1 * multiplikator);
            Canvas.SetLeft(xText, xoffset + x2 + 5 * multiplikator);
            myCanvas.Children.Add(xText);

            //Y-Pfeil
            double xstart2 = xoffset;
            // The y arrow starts at the same origin and ends 12 scaled units beyond y1. A negative
            // y1 makes this point upward on the canvas: y1 = -50 with yoffset 125 gives yend2 =
            // 63, and the head tip is at 58.
            double ystart2 = yoffset;
            double xend2 = xoffset;
            double yend2 = yoffset + y1 - 12 * multiplikator;
            TextBlock yText = new TextBlock
            {
                FontSize = fontSized,
                Foreground = System.Windows.Media.Brushes.Green,
                Text = "y"
            };
            // The "y" label's top is a fixed 60 scaled units from the canvas top, not derived from
            // yend2, and it sits 5 scaled units right of the shaft.
            Canvas.SetTop(yText, 60 * multiplikator);
            Canvas.SetLeft(yText, xoffset + 5 * multiplikator);
            myCanvas.Children.Add(yText);

            // Mirror of the x arrowhead: a horizontal bar of ±5 at yend2, closed by two lines
            // meeting 5 units further up.
            LineGeometry yline = new LineGeometry(new Point(xstart2, ystart2), new Point(xend2, yend2));
            LineGeometry yline_right_tail = new LineGeometry(new Point(xend2 - 5 * multiplikator, yend2), new Point(xend2 + 5 * multiplikator, yend2));
            LineGeometry yline_top_tail = new LineGeometry(new Point(xend2 + 5 * multiplikator, yend2), new Point(xend2, yend2 - 5 * multiplikator));
            LineGeometry yline_left_tail = new LineGeometry(new Point(xend2, yend2 - 5 * multiplikator), new Point(xend2 - 5 * multiplikator, yend2));
            // All eight segments go into one GeometryGroup, so a single Path strokes both arrows
            // in green.
            GeometryGroup myGroupArrows = new GeometryGroup();
            myGroupArrows.Children.Add(xline);
            myGroupArrows.Children.Add(xline_top_tail);
            myGroupArrows.Children.Add(xline_left_tail);
            myGroupArrows.Children.Add(xline_right_tail);
            myGroupArrows.Children.Add(yline);
            myGroupArrows.Children.Add(yline_right_tail);
            myGroupArrows.Children.Add(yline_top_tail);
            myGroupArrows.Children.Add(yline_left_tail);
            KoordPath.Data = myGroupArrows;
            myCanvas.Children.Add(KoordPath);
            // The profile is drawn for every profile series except Id 1000. profilEckpunkte copies
            // the last point list of ProfilEckpunkte, which is a list of point lists.
            if (ivm.SelectedProfilreihe.Id != 1000)
            {
                List<Point2D> profilEckpunkte = new List<Point2D>(ivm.SelectedProfildimension.ProfilEckpunkte.Last());
                // Profil
                System.Windows.Shapes.Path ProfilPath = new System.Windows.Shapes.Path
                {
                    Stroke = System.Windows.Media.Brushes.Black,
                    Fill = System.Windows.Media.Brushes.White,
                    StrokeThickness = linewidth
                };
                if (multiplikator > 0)
                {
                    ProfilPath.StrokeThickness = linewidth * multiplikator;
                }
                ProfilPath.HorizontalAlignment = HorizontalAlignment.Left;
                ProfilPath.VerticalAlignment = VerticalAlignment.Center;
                // The two figure variables are overwritten by getPolyLine in each branch that uses
                // them.
                PathFigure myPathFigureKloben = new PathFigure();
                PathFigure myPathFigureKloben2 = new PathFigure();
                PathGeometry myPathGeometryProfil = new PathGeometry();
                // Id 18000 is checked before the ">= 19000" branch, so it always takes this path.
                // It draws the first two point lists of ProfilEckpunkte as separate figures.
                if (ivm.SelectedProfilreihe.Id == 18000) // Kragarmkonsolen
                {
                    myPathFigureKloben = getPolyLine(ivm.SelectedProfildimension.ProfilEckpunkte[0], xoffset, yoffset);
                    myPathGeometryProfil.Figures.Add(myPathFigureKloben);
                    myPathFigureKloben2 = getPolyLine(ivm.SelectedProfildimension.ProfilEckpunkte[1], xoffset, yoffset);
                    myPathGeometryProfil.Figures.Add(myPathFigureKloben2);

                }
                else if (ivm.SelectedProfilreihe.Id == 17000 || ivm.SelectedProfilreihe.Id >= 19000) // Uverdübel und Trennfugenkonsolen
                {
                    // The last point list is halved as for the square plate. The first Count / 2
                    // points form one outline and the rest form a second one, with any odd middle
                    // point going to the second.
                    List<Point2D> KlobenTop = new List<Point2D>();
                    List<Point2D> KlobenBottom = new List<Point2D>();
                    for (int i = 0; i < profilEckpunkte.Count / 2; i++)
                    {
                        KlobenTop.Add(profilEckpunkte[i]);
                    }
                    for (int i = profilEckpunkte.Count / 2; i < profilEckpunkte.Count; i++)
                    {
                        KlobenBottom.Add(profilEckpunkte[i]);
                    }
                    myPathFigureKloben = getPolyLine(KlobenTop, xoffset, yoffset);
                    myPathGeometryProfil.Figures.Add(myPathFigureKloben);
                    myPathFigureKloben2 = getPolyLine(KlobenBottom, xoffset, yoffset);
                    myPathGeometryProfil.Figures.Add(myPathFigureKloben2);
                }
                else    // Kragarmprofile
                {
                    // Every other series draws the last point list as one outline.
                    myPathFigureKloben = getPolyLine(profilEckpunkte, xoffset, yoffset);
                    myPathGeometryProfil.Figures.Add(myPathFigureKloben);
                }
                ProfilPath.Data = myPathGeometryProfil;
                myCanvas.Children.Add(ProfilPath);
            }
            // Exzentrizitätslinien
            System.Windows.Shapes.Path exzPath = new System.Windows.Shapes.Path
            {
                Stroke = System.Windows.Media.Brushes.Black,
                StrokeThickness = linewidth
            };
            // The eccentricity marker is a plus-shaped cross, ±5 scaled units long, drawn in
            // black.
            if (multiplikator > 0)
            {
                exzPath.StrokeThickness = linewidth * multiplikator;
            }
            // The cross centre is (ExzentricXText, -ExzentricYText) from the origin. Y is negated
            // because canvas y grows downward, so a positive value appears above the x arrow. With
            // multiplikator 1 and values 10 and 20, the horizontal bar spans x 5..15 relative to
            // the origin at y -20.
            double xstart3, xend3, ystart3, yend3;
            // Exz x
            xstart3 = xoffset + ivm.ExzentricXText - 5 * multiplikator;
            // Horizontal bar, ±5 scaled units around the centre x.
            xend3 = xoffset + ivm.ExzentricXText + 5 * multiplikator;
            ystart3 = yoffset - ivm.ExzentricYText;
            yend3 = yoffset - ivm.ExzentricYText;
            LineGeometry exzline1 = new LineGeometry(new Point(xstart3, ystart3), new Point(xend3, yend3));
            // Exz y
            xstart3 = xoffset + ivm.ExzentricXText;
            // Vertical bar at the same x, ±5 scaled units around the centre y.
            xend3 = xoffset + ivm.ExzentricXText;
            ystart3 = yoffset - ivm.ExzentricYText - 5 * multiplikator;
            yend3 = yoffset - ivm.ExzentricYText + 5 * multiplikator;
            LineGeometry exzline2 = new LineGeometry(new Point(xstart3, ystart3), new Point(xend3, yend3));
            GeometryGroup exzGroup = new GeometryGroup();
            exzGroup.Children.Add(exzline1);
            exzGroup.Children.Add(exzline2);
            exzPath.Data = exzGroup;
            myCanvas.Children.Add(exzPath);
            // Bohrlochbilder

            if (ivm.SelectedAnkerGruppe.Loecher != null && ivm.SelectedAnkerGruppe.Loecher.Count > 0)
            {
                // Holes are drawn only when the selected group has a non-empty Loecher list, but
                // the loop runs over DuebelListe. Each entry is placed at its Loch X/Y from the
                // origin, with Y added rather than negated here.
                foreach (Duebel duebel in sharedMainWindow.mainViewModel.DuebelListe)
                {
                    // The hole outline comes from createHole with the Loch's Breite, Hoehe and 36.
                    // It is drawn black on white at the scaled line width.
                    Polygon loch = getPolygon(createHole(duebel.Loch.ApLoch.Breite, duebel.Loch.ApLoch.Hoehe, 36),
                        System.Windows.Media.Colors.Black, System.Windows.Media.Colors.White,
                        xoffset + duebel.Loch.X , yoffset + duebel.Loch.Y, linewidth, multiplikator, 1);
                    myCanvas.Children.Add(loch);

                    TextBlock daTexts = new TextBlock
                    {
                        FontSize = fontSized,
                        Text = duebel.DuebelNummer.ToString()
                    };
                    // The number label's top-left corner is moved xe right and xe down from the
                    // hole position, so it sits beside the hole.
                    Canvas.SetTop(daTexts, yoffset + duebel.Loch.Y + xe);
                    Canvas.SetLeft(daTexts, xoffset + duebel.Loch.X + xe);
                    myCanvas.Children.Add(daTexts);
                }
            }

            // NEUMASS
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                // Maßzahl unten
                double kmx = xoffset + x2 + 30 * multiplikator;
                // Chain dimensions sit 30 scaled units outside the plate. The horizontal chain
                // runs above the top edge (y1) at kmy, and the vertical chain runs right of the
                // right edge (x2) at kmx.
                double kmy = yoffset + y1 - 30 * multiplikator;
                // Each list collects tick points: first the plate's low edge, then every distinct
                // Duebel position (X for the horizontal chain, Z for the vertical one), then the
                // plate's high edge.
                List<Point> PlatteX = new List<Point>();
                List<Point> PlatteY = new List<Point>();
                // The low edges go in before the loop, so a Duebel lying exactly on x1 or y1 is
                // skipped by the Contains check.
                PlatteX.Add(new Point(x1 + xoffset, kmy));
                PlatteY.Add(new Point(kmx, y1 + yoffset));

                // Contains compares Points by exact double equality, so two Duebel entries with
                // the same X add only one tick. Their Z values are checked separately.
                foreach (Duebel duebel in sharedMainWindow.mainViewModel.DuebelListe)
                {
                    if (!PlatteX.Contains(new Point(duebel.MyPosition.X + xoffset, kmy)))
                    {
                        PlatteX.Add(new Point(duebel.MyPosition.X + xoffset, kmy));
                    }
                    if (!PlatteY.Contains(new Point(kmx, duebel.MyPosition.Z + yoffset)))
                    {
                        PlatteY.Add(new Point(kmx, duebel.MyPosition.Z + yoffset));
                    }
                }

                // The high edges are appended after the loop.
                PlatteX.Add(new Point(x2 + xoffset, kmy));
                PlatteY.Add(new Point(kmx, y2 + yoffset));


                // Sorting turns the ticks into a left-to-right (or top-to-bottom) chain. Each
                // label then measures the gap to its predecessor. Plate edges at -100 and 100 with
                // Duebel X at -60 and 60 give labels 40, 120 and 40.
                PlatteX = PlatteX.OrderBy(p => p.X).ToList();
                PlatteY = PlatteY.OrderBy(p => p.Y).ToList();


                // Tick markers and the base line share one filled black Path.
                GeometryGroup myGroupMKX = new GeometryGroup();

                // The loop adds a marker at every tick and a label for every gap after the first
                // tick.
                for (int i = 0; i < PlatteX.Count(); i++)
                {
                    myGroupMKX.Children.Add(getMKPoint(PlatteX[i], 0, 0, multiplikator));
                    if (i > 0)
                    {
                        TextBlock MaText = new TextBlock
                        {
                            FontSize = fontSized
                        };
                        // Distance between neighbouring ticks in the same units as the plate
                        // coordinates.
                        double DimMa = PlatteX[i].X - PlatteX[i - 1].X;
                        // "0.##" shows up to two decimals and drops trailing zeros, so 40 prints
                        // as "40" and 12.5 prints as "12,5" under a comma culture.
                        MaText.Text = DimMa.ToString("0.##");
                        // The character count, without the separator, approximates the text width
                        // at 3 scaled units per character.
                        double th = MaText.Text.Length;
                        if (MaText.Text.Contains(dez))
                        {
                            th--;
                        }
                        // The label goes 15 scaled units above the line, centred on the gap
                        // midpoint. For DimMa 40 with two characters and multiplikator 1, it
                        // starts 20 + 6 = 26 units left of the tick.
                        Canvas.SetTop(MaText, PlatteX[i].Y - 15 * multiplikator);
                        Canvas.SetLeft(MaText, PlatteX[i].X - DimMa / 2 - th * 3 * multiplikator);
                        myCanvas.Children.Add(MaText);
                    }
                }
                // The base line spans from the first to the last sorted tick; the list always
                // holds at least the two edge points.
                LineGeometry myLineX = new LineGeometry(new Point(PlatteX[0].X, PlatteX[0].Y), new Point(PlatteX[PlatteX.Count() - 1].X, PlatteX[PlatteX.Count() - 1].Y));
                myGroupMKX.Children.Add(myLineX);

                // Fill is black as well as Stroke, so closed marker geometries from getMKPoint
                // appear solid.
                System.Windows.Shapes.Path myPathMKX = new System.Windows.Shapes.Path
                {
                    Stroke = System.Windows.Media.Brushes.Black,
                    Fill = System.Windows.Media.Brushes.Black,
                    StrokeThickness = linewidth
                };
                if (multiplikator > 0)
                {
                    myPathMKX.StrokeThickness = linewidth * multiplikator;
                }
                myPathMKX.Data = myGroupMKX;
                myCanvas.Children.Add(myPathMKX);

                // The vertical chain is built the same way from the Z positions along kmx.
                GeometryGroup myGroupMKY = new GeometryGroup();

                // Same marker and label loop as the horizontal chain, but along y.
                for (int i = 0; i < PlatteY.Count(); i++)
                {
                    myGroupMKY.Children.Add(getMKPoint(PlatteY[i], 0, 0, multiplikator));
                    if (i > 0)
                    {
                        // The text is rotated by 270°, so it reads from bottom to top beside the
                        // vertical line.
                        TextBlock MaText = new TextBlock
                        {
                            FontSize = fontSized,
                            LayoutTransform = new RotateTransform(270)
                        };
                        // Gap between neighbouring ticks along y; the sorting above makes it
                        // non-negative.
                        double DimMa = PlatteY[i].Y - PlatteY[i - 1].Y;
                        MaText.Text = DimMa.ToString("0.##");
                        double th = MaText.Text.Length;
                        if (MaText.Text.Contains(dez))
                        {
                            th--;
                        }
                        // Because of the rotation, the width estimate now shifts the label along
                        // y. The label's left edge is moved 15 scaled units left of kmx.
                        Canvas.SetTop(MaText, PlatteY[i].Y - DimMa / 2 - th * 3 * multiplikator);
                        Canvas.SetLeft(MaText, PlatteY[i].X - 15 * multiplikator);
                        myCanvas.Children.Add(MaText);
                    }
                }
                // Vertical base line from the topmost to the bottommost tick.
                LineGeometry myLineY = new LineGeometry(new Point(PlatteY[0].X, PlatteY[0].Y), new Point(PlatteY[PlatteY.Count() - 1].X, PlatteY[PlatteY.Count() - 1].Y));
                myGroupMKY.Children.Add(myLineY);

                System.Windows.Shapes.Path myPathMKY = new System.Windows.Shapes.Path
                {
                    Stroke = System.Windows.Media.Brushes.Black,
                    Fill = System.Windows.Media.Brushes.Black,
                    StrokeThickness = linewidth
                };
                if (multiplikator > 0)
                {
                    myPathMKY.StrokeThickness = linewidth * multiplikator;
                }
                myPathMKY.Data = myGroupMKY;
                myCanvas.Children.Add(myPathMKY);
            }
            // Gesamtmaße
            if (ivm.SelectedAnkerPlatte.Id != 30000 && ivm.SelectedAnkerPlatte.Id > 0)
            {
                // Overall dimensions sit 60 scaled units out, beyond the chain dimensions. Each
                // list holds only the two plate edges, so exactly one label per axis shows the
                // full width or height.
                double gmx = xoffset + x2 + 60 * multiplikator;
                double gmy = yoffset + y1 - 60 * multiplikator;
                // With only two points per axis, the sort below just ensures that the lower
                // coordinate comes first.
                List<Point> GesamtX = new List<Point>();
                List<Point> GesamtY = new List<Point>();
                GesamtX.Add(new Point(x1 + xoffset, gmy));
                GesamtY.Add(new Point(gmx, y1 + yoffset));
                GesamtX.Add(new Point(x2 + xoffset, gmy));
                GesamtY.Add(new Point(gmx, y2 + yoffset));

                // Sorting makes the measured total non-negative.
                GesamtX = GesamtX.OrderBy(p => p.X).ToList();
                GesamtY = GesamtY.OrderBy(p => p.Y).ToList();

                GeometryGroup myGroupGMX = new GeometryGroup();

                // Same tick and label loop as the chain dimensions, with one label.
                for (int i = 0; i < GesamtX.Count(); i++)
                {
                    myGroupGMX.Children.Add(getMKPoint(GesamtX[i], 0, 0, multiplikator));
                    if (i > 0)
                    {
                        TextBlock GesamtText = new TextBlock
                        {
                            FontSize = fontSized
                        };
                        // A plate from x1 = -100 to x2 = 100 gives DimGesamt 200.
                        double DimGesamt = GesamtX[i].X - GesamtX[i - 1].X;
                        // "0.#" allows only one decimal for the totals, compared with two for the
                        // chain gaps.
                        GesamtText.Text = DimGesamt.ToString("0.#");
                        // The character count without the separator again sets the
                        // 3-units-per-character centring offset.
                        double tg = GesamtText.Text.Length;
                        if (GesamtText.Text.Contains(dez))
                        {
                            tg--;
                        }
                        // The total label is placed 15 scaled units above the overall line,
                        // centred on its midpoint.
                        Canvas.SetTop(GesamtText, GesamtX[i].Y - 15 * multiplikator);
                        Canvas.SetLeft(GesamtText, GesamtX[i].X - DimGesamt / 2 - tg * 3 * multiplikator);
                        myCanvas.Children.Add(GesamtText);
                    }
                }
                // Overall base line between the two plate edges.
                LineGeometry myLineGX = new LineGeometry(new Point(GesamtX[0].X, GesamtX[0].Y), new Point(GesamtX[GesamtX.Count() - 1].X, GesamtX[GesamtX.Count() - 1].Y));
                myGroupGMX.Children.Add(myLineGX);

                System.Windows.Shapes.Path myPathGMX = new System.Windows.Shapes.Path
                {
                    Stroke = System.Windows.Media.Brushes.Black,
                    Fill = System.Windows.Media.Brushes.Black,
                    StrokeThickness = linewidth
                };
                if (multiplikator > 0)
                {
                    myPathGMX.StrokeThickness = linewidth * multiplikator;
                }
                myPathGMX.Data = myGroupGMX;
                myCanvas.Children.Add(myPathGMX);

                // The vertical total uses the y edges along gmx.
                GeometryGroup myGroupGMY = new GeometryGroup();

                for (int i = 0; i < GesamtY.Count(); i++)
                {
                    myGroupGMY.Children.Add(getMKPoint(GesamtY[i], 0, 0, multiplikator));
                    if (i > 0)
                    {
                        TextBlock GesamtText = new TextBlock
                        {
                            FontSize = fontSized,
                            LayoutTransform = new RotateTransform(270)
                        };
                        // Height between the top and bottom plate edges.
                        double DimGesamt = GesamtY[i].Y - GesamtY[i - 1].Y;
                        GesamtText.Text = DimGesamt.ToString("0.#");
                        double tg = GesamtText.Text.Length;
                        if (GesamtText.Text.Contains(dez))
                        {
                            tg--;
                        }
                        // The rotated label is centred along y and sits 15 scaled units left of
                        // gmx.
                        Canvas.SetTop(GesamtText, GesamtY[i].Y - DimGesamt / 2 - tg * 3 * multiplikator);
                        Canvas.SetLeft(GesamtText, GesamtY[i].X - 15 * multiplikator);
                        myCanvas.Children.Add(GesamtText);
                    }
                }
                // Vertical overall line from y1 to y2.
                LineGeometry myLineGY = new LineGeometry(new Point(GesamtY[0].X, GesamtY[0].Y), new Point(GesamtY[GesamtY.Count() - 1].X, GesamtY[GesamtY.Count() - 1].Y));
                myGroupGMY.Children.Add(myLineGY);

                System.Windows.Shapes.Path myPathGMY = new System.Windows.Shapes.Path
                {
                    Stroke = System.Windows.Media.Brushes.Black,
                    Fill = System.Windows.Media.Brushes.Black,
                    StrokeThickness = linewidth
                };
                if (multiplikator > 0)
                {
                    myPathGMY.StrokeThickness = linewidth * multiplikator;
                }
                myPathGMY.Data = myGroupGMY;
                myCanvas.Children.Add(myPathGMY);
            }
            // File name for the optional debug PNG; getBytes writes it only when testBild is set.
            string path = sharedMainWindow.mainViewModel.TempDateiPfad + "\\Anbauteil_" + lf.ToString() + ".png";
            // The logical canvas size is the plate bounding box plus margins of 80 and 85 scaled
            // units for the arrows and labels. The fallback frame gives 180 by 185.
            double xWidth = x2 - x1 + 80 * multiplikator;
            double yHeight = y2 - y1 + 85 * multiplikator;
            return getBytes(xWidth, yHeight, verhaeltnis, myCanvas, path);
        }

        /// <summary>
        /// Rasterises a populated Canvas that is not part of any window. The supersampling factor
        /// is chosen from verhaeltnis. A negative ratio or one from 0.25 to 10 triples both size
        /// and dpi (288 dpi). A ratio below 0.25 quadruples them (384 dpi). A ratio above 10 stays
        /// at 96 dpi. Because size and dpi grow together, the drawing fills the larger bitmap at a
        /// finer resolution: 180 by 185 at ratio 1 becomes 540 by 555 pixels at 288 dpi.
        /// </summary>
        public static byte[] getBytes(double xWidth, double yHeight, double verhaeltnis, Canvas myCanvas, string datei)
        {
            int dpi = 96;
            if (verhaeltnis < 0)
            {
                xWidth *= 3;
                yHeight *= 3;
                dpi = 3 * 96;
            }
            else if (verhaeltnis < 0.25)
            {
                // For small plates, the canvas is enlarged 4x in both size and dpi.
                xWidth *= 4;
                yHeight *= 4;
                dpi = 4 * 96;
            }
            else if (verhaeltnis <= 10)
            {
                xWidth *= 3;
                yHeight *= 3;
                dpi = 3 * 96;
            }

            //Create a new Size and call the Measure method on the Canvas.
            System.Windows.Size size = new System.Windows.Size(xWidth, yHeight);

            // Berechne den Skalierungsfaktor, um die Leinwand auf maximal 4096x4096 Pixel zu beschränken.
            double maxRenderSize = 4096;
            // The limit is 4096 pixels per side. A 6000 by 3000 size gives scaleX 0.683 and scaleY
            // 1.365.
            double scaleX = maxRenderSize / size.Width;
            double scaleY = maxRenderSize / size.Height;
            // Each factor is capped at 1, so a small canvas is never enlarged. Taking the smaller
            // factor keeps the aspect ratio: 6000 by 3000 becomes 4096 by 2048.
            double scaleFactor = Math.Min(scaleX > 1 ? 1 : scaleX, scaleY > 1 ? 1 : scaleY);
            

            // Anwenden der Skalierung auf die Leinwand.
            myCanvas.LayoutTransform = new ScaleTransform(scaleFactor, scaleFactor);
            
            // The canvas has no host window, so Measure and Arrange must run here. Otherwise
            // layout, including the LayoutTransform set just before, would not be applied before
            // rendering.
            myCanvas.Measure(new System.Windows.Size(size.Width * scaleFactor, size.Height * scaleFactor));

            //Perform layout on Canvas and all of its children based on the specified width and Height constraints.
            myCanvas.Arrange(new Rect(0, 0, size.Width * scaleFactor, size.Height * scaleFactor));

            // The pixel size is truncated to whole pixels.
            int renderWidth = (int)(size.Width * scaleFactor);
            int renderHeight = (int)(size.Height * scaleFactor);

            //Create a new RenderTargetBitmap, and render Canvas to it.
            RenderTargetBitmap renderBitmap = new RenderTargetBitmap(
                renderWidth,
                renderHeight,
                dpi,
                dpi,
                System.Windows.Media.PixelFormats.Pbgra32);

            // Versuche zuerst im Standard-Hardwaremodus zu rendern
            try
            {
                // Renders with the process's current render mode first.
                renderBitmap.Render(myCanvas);
            }
            catch (System.Runtime.InteropServices.COMException ex) when (ex.ErrorCode == unchecked((int)0x88980406))
            {
                // Tritt ein Gerätefehler auf, wechsle auf Software-Rendering und versuche erneut
                RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
                // Only for this one COM error code, the whole process is switched to software
                // rendering. ProcessRenderMode is process-wide, so later renders stay in software
                // mode. A fresh bitmap is then rendered once more.
                try
                {
                    renderBitmap = new RenderTargetBitmap(
                        renderWidth,
                        renderHeight,
                        dpi,
                        dpi,
                        System.Windows.Media.PixelFormats.Pbgra32);
                    renderBitmap.Render(myCanvas);
                }
                catch (Exception softEx)
                {
                    // If the retry also fails, a message box is shown and the method goes on
                    // encoding the unrendered bitmap.
                    System.Windows.MessageBox.Show("Rendering could not be performed even in software mode.\n\n" + softEx.Message,
                        "Rendering Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            catch (Exception ex)
            {
                // Any other render failure likewise shows the message and still falls through to
                // PNG encoding.
                System.Windows.MessageBox.Show(ex.Message, "Rendering Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            byte[] pngData = null;
            // Optional: PNG in Datei speichern
            if (testBild)
            {
                // A BitmapEncoder can be saved only once, so this file copy uses its own encoder.
                // File.Create overwrites an existing file with the same name.
                System.Windows.Media.Imaging.PngBitmapEncoder encoderBild = new System.Windows.Media.Imaging.PngBitmapEncoder();
                encoderBild.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(renderBitmap));
                using (var fileStream = System.IO.File.Create(datei))
                {
                    encoderBild.Save(fileStream);
                }
            }

            // PNG in einen MemoryStream encodieren
            var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
            // The returned bytes come from a separate encoder writing into memory.
            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(renderBitmap));
            using (var memoryStream = new MemoryStream())
            {
                encoder.Save(memoryStream);
                // ToArray copies the stream contents, so the array stays valid after the stream is
                // disposed.
                pngData = memoryStream.ToArray();
            }
            // The bitmap is cleared and released, and a full collection with finalizers is forced.
            // This lets its pixel memory be reclaimed right away when many images are produced one
            // after another.
            renderBitmap.Clear();
            renderBitmap = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // Transformation zurücksetzen (falls das Canvas weiterverwendet wird)
            myCanvas.LayoutTransform = System.Windows.Media.Transform.Identity;

            // Returns the PNG bytes of whatever the bitmap holds, including after a reported
            // render failure.
            return pngData;
        }
    }
}
