/*
 * Builds the 3D concrete slab shown in the scene. Beton reads the slab extents, the thickness and
 * four edge flags from the shared main view model. GetSurfacePoints turns each of the four outer
 * edges into a chain of points, split into randomly jittered segments unless that edge's Rand flag
 * is checked. ZeichneBeton then turns those points into side faces, top and bottom polygons,
 * corner cubes, border lines and arrow triangles, which become Children. Drawing runs in the
 * constructor and again whenever NeuZeichnen changes while drawing is not paused. The four
 * Markiert properties are the TwoWay binding source for the arrow and border line of their side.
 * Cube3D is the solid-colored box used as a corner marker.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using SharedLib;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System;
using SharedLib.Backend;
using System.Security.Policy;
using System.Windows.Controls;
using System.Windows.Data;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Linq;

namespace SharedLib.Models
{
    // erbt von ModelVisual3D, muss in xaml als Children eingebunden werden
    public class Beton : ModelVisual3D, INotifyPropertyChanged
    {

        /// <summary>
        /// Raised by the four Markiert setters; the TwoWay bindings created in ZeichneBeton listen
        /// to it to push the new value to the triangles and border lines.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the setters can call this
        /// without arguments.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Static, so these lights are shared by every Beton; each call to setLights replaces both
        /// fields.
        /// </summary>
        private static DirectionalLight? myDirectionalLight;
        private static DirectionalLight? myDirectionalLightBack;

        /// <summary>
        /// Acts as a redraw trigger: only a change of the value matters, not the value itself. The
        /// default is true, so the first trigger has to set it to false.
        /// </summary>
        public bool NeuZeichnen
        {
            get { return (bool)GetValue(NeuZeichnenProperty); }
            set { SetValue(NeuZeichnenProperty, value); }
        }
        /// <summary>
        /// The change callback below does the redraw; setting the property to its current value
        /// does nothing.
        /// </summary>
        public static readonly DependencyProperty NeuZeichnenProperty =
            DependencyProperty.Register("NeuZeichnen", typeof(bool), typeof(Beton), new PropertyMetadata(true, OnNeuZeichnenChanged));

        /// <summary>
        /// When ZeichenPause is set, the change is dropped rather than remembered, so a redraw
        /// needs a further toggle after the pause ends.
        /// </summary>
        private static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!dEquals(e.NewValue, e.OldValue))
            {
                if (!sharedMainWindow.mainViewModel.ZeichenPause)
                {
                    ((Beton)d).ZeichneBeton();
                }
            }
        }

        /// <summary>
        /// Treats two doubles as equal when they differ by at most 1e-36, and two bools when they
        /// match. Every other combination, including mixed types or null, returns false and so
        /// counts as a change.
        /// </summary>
        private static bool dEquals(object d1, object d2)
        {
            if (d1 is double && d2 is double)
            {
                double wert1 = (double)d1;
                double wert2 = (double)d2;
                // For example, 1.0 against 1.0 + 1e-40 compares equal here, while 1.0 against
                // 1.000001 does not.
                if (wert1 <= wert2 + 1e-36 && wert1 >= wert2 - 1e-36)
                {
                    return true;
                }
            }
            if (d1 is bool && d2 is bool && (bool)d1 == (bool)d2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// One generator is shared by all instances, so the jagged edge segments come out different
        /// on every redraw.
        /// </summary>
        private static Random zufall = new Random();
        public static int zbz = 1;
        /// <summary>
        /// ZeichneBeton draws at most this depth: a thickness of 900 is drawn as 720, while 300
        /// stays 300.
        /// </summary>
        private const double maximaleBetonHoehe = 720;

        /// <summary>
        /// The four flags below mark one side each; their setters always raise PropertyChanged,
        /// even when the value is unchanged.
        /// </summary>
        private bool vorneFeldMarkiert = false;
        public bool VorneFeldMarkiert
        {
            get => vorneFeldMarkiert;
            set { vorneFeldMarkiert = value; OnPropertyChanged(); }
        }

        private bool hintenFeldMarkiert = false;
        public bool HintenFeldMarkiert
        {
            get => hintenFeldMarkiert;
            set { hintenFeldMarkiert = value; OnPropertyChanged(); }
        }

        private bool linksFeldMarkiert = false;
        public bool LinksFeldMarkiert
        {
            get => linksFeldMarkiert;
            set { linksFeldMarkiert = value; OnPropertyChanged(); }
        }

        private bool rechtsFeldMarkiert = false;
        public bool RechtsFeldMarkiert
        {
            get => rechtsFeldMarkiert;
            set { rechtsFeldMarkiert = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Moves the existing side faces and polygons to a new height without rebuilding the
        /// geometry or the random edges. Triangles, cubes and lines are left as they are, and the
        /// 720 cap in ZeichneBeton is not applied here.
        /// </summary>
        public void zeichneNeueHoehe(double neueHoehe)
        {
            foreach (object child in Children)
            {
                if (child is Square3D)
                {
                    ((Square3D)child).setYValuesBeton(neueHoehe);
                }
                else if (child is Polygon3D)
                {
                    ((Polygon3D)child).setYValuesBeton(neueHoehe);
                }
            }
        }


        public Beton()
        {
            // In the designer the constructor stops here, so the lighting and drawing code that
            // reads the shared main view model is never run there.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            // Content carries only the lights; all geometry goes into Children, which ZeichneBeton
            // fills.
            Content = setLights();
            ZeichneBeton();
        }

        /// <summary>
        /// Only the front light is placed in the returned group; the back light is only assigned to
        /// its static field.
        /// </summary>
        private Model3DGroup setLights()
        {
            Model3DGroup myModel3DGroup = new Model3DGroup();
            myDirectionalLight = new DirectionalLight();
            myDirectionalLight.Color = (Color)ColorConverter.ConvertFromString("#303030");
            myDirectionalLight.Direction = new Vector3D(-300, -500, -300);
            myModel3DGroup.Children.Add(myDirectionalLight);
            myDirectionalLightBack = new DirectionalLight();
            myDirectionalLightBack.Color = (Color)ColorConverter.ConvertFromString("#2e2e2e");
            myDirectionalLightBack.Direction = new Vector3D(1000, 2000, 1000);
            return myModel3DGroup;
        }

        /// <summary>
        /// Rebuilds the whole slab from the current view model values: it clamps the depth, works
        /// out how many segments each edge gets, builds the four edge point grids, then adds the
        /// side faces, the arrows, the top and bottom polygons, and finally the corner cubes with
        /// their border lines.
        /// </summary>
        public void ZeichneBeton()
        {
            double hoehe = Math.Min(sharedMainWindow.mainViewModel.InputViewModel.DickehText, maximaleBetonHoehe);
            string fileName = "Images/betonLaborTransparent.png";
            string fileNameAussenrand = "Images/betonLabor.png";

            // xfSumme adds the two Y margins, which span the Z axis and so give the length of the
            // right and left edges. yfSumme adds the two X margins, which give the length of the
            // front and back edges.
            double xfSumme = sharedMainWindow.mainViewModel.BetonrandYneg + sharedMainWindow.mainViewModel.BetonrandYpos;
            double yfSumme = sharedMainWindow.mainViewModel.BetonrandXneg + sharedMainWindow.mainViewModel.BetonrandXpos;

            
            // Segment count for an unchecked edge is 1.5 % of its length, rounded, capped at 20. A
            // length of 1000 gives 15 and 2000 gives 20. A checked edge gets 0, which yields one
            // straight segment.
            int xfMin = 0; // mind. 0
            if (!sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked)
            {
                xfMin = (int)Math.Round(Math.Min(xfSumme * 0.015, 20));
            }
            int xfMax = 0; // mind. 0
            if (!sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked)
            {
                xfMax = (int)Math.Round(Math.Min(xfSumme * 0.015, 20));
            }
            int yfMax = 0; // mind. 0
            if (!sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked)
            {
                yfMax = (int)Math.Round(Math.Min(yfSumme * 0.015, 20));
            }
            int yfMin = 0; // mind. 0
            if (!sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked)
            {
                yfMin = (int)Math.Round(Math.Min(yfSumme * 0.015, 20));
            }

            // Clearing first is needed because this method runs again on each redraw; without it
            // every redraw would stack another copy of the slab.
            Children.Clear();
            List<Point3D> oberseite = new List<Point3D>();
            List<Point3D> unterseite = new List<Point3D>();
            List<Point3D> frontseite = new List<Point3D>();
            List<Point3D> rechtsseite = new List<Point3D>();
            List<Point3D> hinterseite = new List<Point3D>();
            List<Point3D> linksseite = new List<Point3D>();

            // The four edges run around the outline as one closed loop. Front at z =
            // +BetonrandYneg, then right at x = +BetonrandXpos, back at z = -BetonrandYpos, and
            // left at x = -BetonrandXneg back to the start corner. Each edge ends where the next
            // one starts.
            Point3D[,] xneg = GetSurfacePoints(new Point3D(-sharedMainWindow.mainViewModel.BetonrandXneg, 0, sharedMainWindow.mainViewModel.BetonrandYneg), new Point3D(sharedMainWindow.mainViewModel.BetonrandXpos, 0, sharedMainWindow.mainViewModel.BetonrandYneg), yfMin, hoehe);
            Point3D[,] ypos = GetSurfacePoints(new Point3D(sharedMainWindow.mainViewModel.BetonrandXpos, 0, sharedMainWindow.mainViewModel.BetonrandYneg), new Point3D(sharedMainWindow.mainViewModel.BetonrandXpos, 0, -sharedMainWindow.mainViewModel.BetonrandYpos), xfMax, hoehe);
            Point3D[,] xpos = GetSurfacePoints(new Point3D(sharedMainWindow.mainViewModel.BetonrandXpos, 0, -sharedMainWindow.mainViewModel.BetonrandYpos), new Point3D(-sharedMainWindow.mainViewModel.BetonrandXneg, 0, -sharedMainWindow.mainViewModel.BetonrandYpos), yfMax, hoehe);
            Point3D[,] yneg = GetSurfacePoints(new Point3D(-sharedMainWindow.mainViewModel.BetonrandXneg, 0, -sharedMainWindow.mainViewModel.BetonrandYpos), new Point3D(-sharedMainWindow.mainViewModel.BetonrandXneg, 0, sharedMainWindow.mainViewModel.BetonrandYneg), xfMin, hoehe);

            // Column 3 holds each segment's top start point and column 2 its top end point. The
            // outline collects the start points, and the side list gets the first start plus every
            // end, so an edge with n segments yields n + 1 side points.
            for (int i = 0; i < xneg.GetLength(0); i++)
            {
                oberseite.Add(xneg[i, 3]);
                // The bottom outline repeats each top point at y = -hoehe, directly under it.
                unterseite.Add(new Point3D(xneg[i, 3].X, -hoehe, xneg[i, 3].Z));
                if (i == 0)
                {
                    frontseite.Add(xneg[i, 3]);
                }
                frontseite.Add(xneg[i, 2]);
            }
            for (int i = 0; i < ypos.GetLength(0); i++)
            {
                oberseite.Add(ypos[i, 3]);
                unterseite.Add(new Point3D(ypos[i, 3].X, -hoehe, ypos[i, 3].Z));
                if (i == 0)
                {
                    rechtsseite.Add(ypos[i, 3]);
                }
                rechtsseite.Add(ypos[i, 2]);
            }
            for (int i = 0; i < xpos.GetLength(0); i++)
            {
                oberseite.Add(xpos[i, 3]);
                unterseite.Add(new Point3D(xpos[i, 3].X, -hoehe, xpos[i, 3].Z));
                if (i == 0)
                {
                    hinterseite.Add(xpos[i, 3]);
                }
                hinterseite.Add(xpos[i, 2]);
            }
            for (int i = 0; i < yneg.GetLength(0); i++)
            {
                oberseite.Add(yneg[i, 3]);
                unterseite.Add(new Point3D(yneg[i, 3].X, -hoehe, yneg[i, 3].Z));
                if (i == 0)
                {
                    linksseite.Add(yneg[i, 3]);
                }
                linksseite.Add(yneg[i, 2]);
            }
            // Repeating the first corner closes both outlines, since no edge's start list includes
            // the final end point.
            oberseite.Add(new Point3D(-sharedMainWindow.mainViewModel.BetonrandXneg, 0, sharedMainWindow.mainViewModel.BetonrandYneg));
            unterseite.Add(new Point3D(-sharedMainWindow.mainViewModel.BetonrandXneg, -hoehe, sharedMainWindow.mainViewModel.BetonrandYneg));

            // Each segment becomes one vertical face spanning bottom start, bottom end, top end
            // and top start; the loop runs to yfMin inclusive because the grid has yfMin + 1 rows.
            for (int i = 0; i <= yfMin; i++)
            {
                Square3D hexagon = new Square3D(xneg[i, 0], xneg[i, 1], xneg[i, 2], xneg[i, 3], fileName);
                Children.Add(hexagon);
            }

            // The arrow lies just above the top surface at y = 1, 10 to 25 units inward from where
            // the front edge starts in Z, centered on x = 0.
            Triangle3D triangle = new(new Point3D(0, 1, xneg[0, 0].Z - 10), new Point3D(-15, 1, xneg[0, 0].Z - 25), new Point3D(15, 1, xneg[0, 0].Z - 25), Colors.Black, "vorneD");
            // sind zwei Pfeiltasten, die zum verschieben genutzt werden sollen zugehörig zum vorderen roten Lastfeld
            // setze Binding erst NACH der Initialisierung --> sonst immer Updates
            Binding vorneFeldMarkiertBinding = new("VorneFeldMarkiert");
            vorneFeldMarkiertBinding.Source = this;
            vorneFeldMarkiertBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged; // reagiert sofort und nicht erst wenn TextBox Focus verliert
            vorneFeldMarkiertBinding.Mode = BindingMode.TwoWay; // OneWay = nur Änderungen am Viewmodel werden an die TextBox übergeben, OneWayToSource nur andersrum, normaler Standard = TwoWay
            BindingOperations.SetBinding(triangle, Triangle3D.FeldMarkiertProperty, vorneFeldMarkiertBinding);
            Children.Add(triangle);

            // Right edge faces, one per row of the ypos grid, xfMax + 1 in total.
            for (int i = 0; i <= xfMax; i++)
            {
                Square3D hexagon = new Square3D(ypos[i, 0], ypos[i, 1], ypos[i, 2], ypos[i, 3], fileName);
                Children.Add(hexagon);
            }

            // Arrow for the right side, 10 to 25 units inward from the right edge's starting X and
            // centered on z = 0; bound to RechtsFeldMarkiert like the front arrow.
            Triangle3D triangleRechts = new(new Point3D(ypos[0, 0].X - 10, 1, 0), new Point3D(ypos[0, 0].X - 25, 1, 15), new Point3D(ypos[0, 0].X - 25, 1, -15), Colors.Black, "rechtsD");
            Binding rechtsFeldMarkiertBinding = new("RechtsFeldMarkiert");
            rechtsFeldMarkiertBinding.Source = this;
            rechtsFeldMarkiertBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged; 
            rechtsFeldMarkiertBinding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(triangleRechts, Triangle3D.FeldMarkiertProperty, rechtsFeldMarkiertBinding);
            Children.Add(triangleRechts);

            // Back edge faces, yfMax + 1 of them.
            for (int i = 0; i <= yfMax; i++)
            {
                Square3D hexagon = new Square3D(xpos[i, 0], xpos[i, 1], xpos[i, 2], xpos[i, 3], fileName);
                Children.Add(hexagon);
            }

            // Arrow for the back side, 10 to 25 units inward from the back edge's Z, mirrored from
            // the front arrow.
            Triangle3D triangleHinten = new(new Point3D(0, 1, xpos[0, 0].Z + 10), new Point3D(15, 1, xpos[0, 0].Z + 25), new Point3D(-15, 1, xpos[0, 0].Z + 25), Colors.Black, "hintenD");
            Binding hintenFeldMarkiertBinding = new("HintenFeldMarkiert");
            hintenFeldMarkiertBinding.Source = this;
            hintenFeldMarkiertBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged; 
            hintenFeldMarkiertBinding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(triangleHinten, Triangle3D.FeldMarkiertProperty, hintenFeldMarkiertBinding);
            Children.Add(triangleHinten);

            // Left edge faces, xfMin + 1 of them.
            for (int i = 0; i <= xfMin; i++)
            {
                Square3D hexagon = new Square3D(yneg[i, 0], yneg[i, 1], yneg[i, 2], yneg[i, 3], fileName);
                Children.Add(hexagon);
            }

            // Arrow for the left side, 10 to 25 units inward from the left edge's X, mirrored from
            // the right arrow.
            Triangle3D triangleLinks = new(new Point3D(yneg[0, 0].X + 10, 1, 0), new Point3D(yneg[0, 0].X + 25, 1, -15), new Point3D(yneg[0, 0].X + 25, 1, 15), Colors.Black, "linksD");
            Binding linksFeldMarkiertBinding = new("LinksFeldMarkiert");
            linksFeldMarkiertBinding.Source = this;
            linksFeldMarkiertBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            linksFeldMarkiertBinding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(triangleLinks, Triangle3D.FeldMarkiertProperty, linksFeldMarkiertBinding);
            Children.Add(triangleLinks);

            // The top polygon follows the jagged outline and uses the opaque texture, while the
            // side faces and the bottom use the transparent one.
            Polygon3D oben = new Polygon3D(ref oberseite, fileNameAussenrand, "unbenannt");
            Children.Add(oben);

            Polygon3D unten = new Polygon3D(ref unterseite, fileName, "unten");
            Children.Add(unten);


            // The same value is used as the cube edge length and as the border line thickness, so
            // both look equally wide.
            double quadratgroesse = 3;

            // Each side gets a gray cube at its first side point, which is the corner where that
            // edge starts, and a gray line through all its side points. The line's FeldMarkiert is
            // bound to the same flag as that side's arrow.
            Point3D p1Left = linksseite[0];
            Cube3D quadrat1Left = new Cube3D(ref p1Left, quadratgroesse, quadratgroesse, quadratgroesse, Colors.Gray);
            Children.Add(quadrat1Left);
            Linie3D leftBorder = new Linie3D(ref linksseite, quadratgroesse, Colors.Gray, 0, "left", "xz", true);
            Binding linksFeldMarkiertLinieBinding = new("LinksFeldMarkiert");
            linksFeldMarkiertLinieBinding.Source = this;
            linksFeldMarkiertLinieBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            linksFeldMarkiertLinieBinding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(leftBorder, Linie3D.FeldMarkiertProperty, linksFeldMarkiertLinieBinding);
            Children.Add(leftBorder);

            Point3D p1Front = frontseite[0];
            Cube3D quadrat1Front = new Cube3D(ref p1Front, quadratgroesse, quadratgroesse, quadratgroesse, Colors.Gray);
            Children.Add(quadrat1Front);
            Linie3D frontBorder = new Linie3D(ref frontseite, quadratgroesse, Colors.Gray, 0, "front", "xz", true);
            Binding vorneFeldMarkiertLinieBinding = new("VorneFeldMarkiert");
            vorneFeldMarkiertLinieBinding.Source = this;
            vorneFeldMarkiertLinieBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            vorneFeldMarkiertLinieBinding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(frontBorder, Linie3D.FeldMarkiertProperty, vorneFeldMarkiertLinieBinding);
            Children.Add(frontBorder);

            Point3D p1Back = hinterseite[0];
            Cube3D quadrat1Back = new Cube3D(ref p1Back, quadratgroesse, quadratgroesse, quadratgroesse, Colors.Gray);
            Children.Add(quadrat1Back);
            Linie3D backBorder = new Linie3D(ref hinterseite, quadratgroesse, Colors.Gray, 0, "back", "xz", true);
            Binding hintenFeldMarkiertLinieBinding = new("HintenFeldMarkiert");
            hintenFeldMarkiertLinieBinding.Source = this;
            hintenFeldMarkiertLinieBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            hintenFeldMarkiertLinieBinding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(backBorder, Linie3D.FeldMarkiertProperty, hintenFeldMarkiertLinieBinding);
            Children.Add(backBorder);

            Point3D p1Right = rechtsseite[0];
            Cube3D quadrat1Right = new Cube3D(ref p1Right, quadratgroesse, quadratgroesse, quadratgroesse, Colors.Gray);
            Children.Add(quadrat1Right);
            Linie3D rightBorder = new Linie3D(ref rechtsseite, quadratgroesse, Colors.Gray, 0, "right", "xz", true);
            Binding rechtsFeldMarkiertLinieBinding = new("RechtsFeldMarkiert");
            rechtsFeldMarkiertLinieBinding.Source = this;
            rechtsFeldMarkiertLinieBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            rechtsFeldMarkiertLinieBinding.Mode = BindingMode.TwoWay;
            BindingOperations.SetBinding(rightBorder, Linie3D.FeldMarkiertProperty, rechtsFeldMarkiertLinieBinding);
            Children.Add(rightBorder);
        }

        /// <summary>
        /// Returns an (anzahl + 1) by 4 grid for one axis-aligned edge. Per row, column 0 and
        /// column 3 are the bottom and top start point, and column 1 and column 2 the bottom and
        /// top end point. Each row starts where the previous row ended, and the last row is forced
        /// to end exactly at end.
        /// </summary>
        private static Point3D[,] GetSurfacePoints(Point3D start, Point3D end, int anzahl, double hoehe)
        {
            double xLength = Math.Abs(end.X - start.X);
            double yLength = Math.Abs(end.Z - start.Z);

            double xPoint = start.X;
            double yPoint = start.Z;            
            int forwardLastFeld25 = 0;
            int isOdd = 1;
            double sizeForward = 0;

            int lastFeldLength;
            // With no segments there is no step length; the single row is then stretched from
            // start to end by the assignments after the loop.
            if(anzahl == 0)
            {
                lastFeldLength = 0;
            }
            else
            {
                // The ideal step is the edge length divided by the count, rounded. For an edge of
                // 1000 with 15 segments that is 67.
                lastFeldLength = (int)Math.Round(Math.Max(xLength / anzahl, yLength / anzahl));
            }

            // The extra row means anzahl = 15 gives 16 segments.
            Point3D[,] quadratPunkte = new Point3D[anzahl + 1, 4];
            for (int i = 0; i <= anzahl; i++)
            {
                // random Größe für kleinste Vorderlänge
                double offset = zufall.Next(5, 10) * isOdd;
                // The start points take the position reached by the previous row, and the first
                // row starts exactly at start.
                quadratPunkte[i, 0] = new Point3D(xPoint, -hoehe, yPoint);
                quadratPunkte[i, 3] = new Point3D(xPoint, 0, yPoint);
                // x-Werte bleiben gleich, y unterscheiden sich
                if (xLength > 0)
                {
                    // Along X, the segment end is pushed sideways by the random offset of 5 to 9,
                    // whose sign alternates through isOdd, so the edge zigzags around the straight
                    // line.
                    yPoint = start.Z + offset;
                    // Stepping toward larger X while at least 25 short of end.X; otherwise the
                    // other branch takes negative steps, which is what edges running toward
                    // smaller X need.
                    if (xPoint <= end.X - 25)
                    {
                        if (anzahl > 0)
                        {
                           // The step is random from 25 up to the ideal step plus the carried
                           // drift. In the 1000 / 15 example, a first step of 50 from x = -500
                           // reaches -450. The correction then becomes round(67 - 500 + 450) = 17,
                           // so the next step may reach 83, pulling the points back toward the
                           // evenly spaced positions.
                           sizeForward = zufall.Next(25, lastFeldLength + forwardLastFeld25);
                        }                        
                        xPoint += sizeForward;

                        // Korrektur
                        forwardLastFeld25 = (int)Math.Round(((i + 1) * lastFeldLength + start.X) - xPoint);
                    }
                    else
                    {
                        if (anzahl > 0)
                        {
                            // Mirror of the forward case: the step lies between -(ideal step) +
                            // drift and -25, and the drift is measured against start minus
                            // multiples of the ideal step.
                            sizeForward = zufall.Next(-lastFeldLength + forwardLastFeld25, -25);
                        }
                        xPoint += sizeForward;

                        // Korrektur
                        forwardLastFeld25 = (int)Math.Round(((i + 1) * -lastFeldLength + start.X) - xPoint);
                    }
                    // Flipping the sign after each row alternates the side the next segment end is
                    // offset to.
                    isOdd *= -1;
                }
                // y - Werte bleiben gleich, x unterscheiden sich
                if (yLength > 0)
                {
                    // Same scheme for edges along Z: X receives the alternating offset and Z
                    // advances by the random step with drift correction.
                    xPoint = start.X + offset;

                    if (yPoint <= end.Z - 25)
                    {
                        if (anzahl > 0)
                        {
                            sizeForward = zufall.Next(25, lastFeldLength + forwardLastFeld25);
                        }
                        yPoint += sizeForward;

                        // Korrektur
                        forwardLastFeld25 = (int)Math.Round(((i + 1) * lastFeldLength + start.Z) - yPoint);
                    }
                    else
                    {
                        if (anzahl > 0)
                        {
                            sizeForward = zufall.Next(-lastFeldLength + forwardLastFeld25, -25);
                        }
                        yPoint += sizeForward;

                        // Korrektur
                        forwardLastFeld25 = (int)Math.Round(((i + 1) * -lastFeldLength + start.Z) - yPoint);
                    }

                    isOdd *= -1;
                }

                // The end points take the new position, and the next row's start points reuse it,
                // so the segments join without gaps.
                quadratPunkte[i, 1] = new Point3D(xPoint, -hoehe, yPoint);
                quadratPunkte[i, 2] = new Point3D(xPoint, 0, yPoint);
            }

            // Overriding the last end point makes the edge finish exactly at end however the
            // random steps added up, and also turns the zero-segment case into one straight face.
            quadratPunkte[anzahl, 1] = new Point3D(end.X, -hoehe, end.Z);
            quadratPunkte[anzahl, 2] = new Point3D(end.X, 0, end.Z);
            return quadratPunkte;
        }
    }

    /// <summary>
    /// A box of given edge lengths centered on start, filled with one solid color on both faces.
    /// </summary>
    public class Cube3D : UIElement3D
    {
        private Point3D start;
        private double laengeX;
        private double laengeY;
        private double laengeZ;
        private string name;
        private System.Windows.Media.Color color;

        public System.Windows.Media.Color Color
        {
            get => color;
            set { color = value; }
        }

        /// <summary>
        /// When this element gets a parent that is a ModelVisual3D, the parent's last child is
        /// collapsed and immediately restored if it is a Cube3D. Its visible state ends up
        /// unchanged.
        /// </summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {

            DependencyObject? p = VisualTreeHelper.GetParent(this);
            if (p is not null && p is ModelVisual3D)
            {
                DependencyObject item = ((ModelVisual3D)p).Children.Last();
                if (item is Cube3D)
                {
                    Cube3D itemAsCube = (Cube3D)item;
                    var v = itemAsCube.Visibility;
                    itemAsCube.Visibility = Visibility.Collapsed; // invalidate m_isVisualChildrenIterationInProgress flag
                    itemAsCube.Visibility = v;
                }

            }

            base.OnVisualParentChanged(oldParent);
        }

        /// <summary>
        /// The edge lengths keep their default of zero here, so all eight corners of the drawn mesh
        /// fall on the origin.
        /// </summary>
        public Cube3D()
        {
            start = new Point3D();
            color = Colors.Black;
            draw();
        }

        /// <summary>
        /// start is the center of the box, not a corner: draw places every vertex half an edge
        /// length away from it along each axis.
        /// </summary>
        public Cube3D(ref Point3D start, double laengeX, double laengeY, double laengeZ, System.Windows.Media.Color color, string name = "unbenannt")
        {
            this.name = name;
            this.laengeX = laengeX;
            this.laengeY = laengeY;
            this.laengeZ = laengeZ;
            this.start = start;
            this.color = color;
            draw();
        }

        /// <summary>
        /// Builds the mesh and assigns it to Visual3DModel. Setting Color alone does not redraw, so
        /// a new color shows only after another call to draw.
        /// </summary>
        public void draw()
        {
            MeshGeometry3D mesh = new MeshGeometry3D();

            // vorne links unten
            Point3D p0 = new Point3D(start.X - laengeX / 2.0, start.Y - laengeY / 2.0, start.Z + laengeZ / 2.0);
            // vorne links oben
            Point3D p1 = new Point3D(start.X - laengeX / 2.0, start.Y + laengeY / 2.0, start.Z + laengeZ / 2.0);
            // vorne rechts oben
            Point3D p2 = new Point3D(start.X + laengeX / 2.0, start.Y + laengeY / 2.0, start.Z + laengeZ / 2.0);
            // vorne rechts unten
            Point3D p3 = new Point3D(start.X + laengeX / 2.0, start.Y - laengeY / 2.0, start.Z + laengeZ / 2.0);

            // hinten links unten
            Point3D p4 = new Point3D(start.X - laengeX / 2.0, start.Y - laengeY / 2.0, start.Z - laengeZ / 2.0);
            // hinten links oben
            Point3D p5 = new Point3D(start.X - laengeX / 2.0, start.Y + laengeY / 2.0 , start.Z - laengeZ / 2.0);
            // hinten rechts oben
            Point3D p6 = new Point3D(start.X + laengeX / 2.0, start.Y + laengeY / 2.0 , start.Z - laengeZ / 2.0);
            // hinten rechts unten
            Point3D p7 = new Point3D(start.X + laengeX / 2.0, start.Y - laengeY / 2.0, start.Z - laengeZ / 2.0);

            // The insertion order fixes the indices used below: 0 to 3 are the face at larger Z, 4
            // to 7 the face at smaller Z.
            mesh.Positions.Add(p0);
            mesh.Positions.Add(p1);
            mesh.Positions.Add(p2);
            mesh.Positions.Add(p3);
            mesh.Positions.Add(p4);
            mesh.Positions.Add(p5);
            mesh.Positions.Add(p6);
            mesh.Positions.Add(p7);

            // Twelve triangles, two per side of the box, made from the eight indexed corners.
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(2);

            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(3);

            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(7);

            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(6);

            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(1);

            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(4);

            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(6);
            mesh.TriangleIndices.Add(5);

            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(4);

            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(3);
            mesh.TriangleIndices.Add(4);

            mesh.TriangleIndices.Add(7);
            mesh.TriangleIndices.Add(4);
            mesh.TriangleIndices.Add(3);

            mesh.TriangleIndices.Add(1);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(2);

            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(5);
            mesh.TriangleIndices.Add(6);

            mesh.TextureCoordinates.Add(new System.Windows.Point(0, 0));
            mesh.TextureCoordinates.Add(new System.Windows.Point(1, 0));
            mesh.TextureCoordinates.Add(new System.Windows.Point(1, 1));
            mesh.TextureCoordinates.Add(new System.Windows.Point(1, 1));
            mesh.TextureCoordinates.Add(new System.Windows.Point(0, 1));
            mesh.TextureCoordinates.Add(new System.Windows.Point(0, 0));


            Material material = null;
            Material backMaterial = null;

            // Front and back materials are both set, so every triangle is colored whichever way it
            // faces the camera.
            material = new DiffuseMaterial(new SolidColorBrush(color));
            backMaterial = new DiffuseMaterial(new SolidColorBrush(color));

            GeometryModel3D modell = new GeometryModel3D(mesh, material);
            modell.BackMaterial = backMaterial;

            
            Visual3DModel = modell;
        }
    }
}
