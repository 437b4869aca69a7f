/*
 * Builds a 3D plate body from the corner points of the anchor plate selected in the shared main
 * view model, and rebuilds it whenever the NeuZeichnen dependency property changes, unless
 * ZeichenPause is set. The constructor sets Content to a lighting group. zeichneBauteil clears the
 * child visuals and takes two heights from InputViewModel. For plate Id 60000 it splits the corner
 * list into an outer and an inner loop and joins them with four Ring3D pieces. For other plates it
 * extrudes the outline with Square3D sides and two Polygon3D caps. Two short blue lines at the
 * upper height finish the part.
 */
using SharedLib.Backend;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Color = System.Windows.Media.Color;
using Point = System.Windows.Point;
using Point3D = System.Windows.Media.Media3D.Point3D;
using PointCollection = System.Windows.Media.PointCollection;

namespace SharedLib.Models
{
    public class Anbauteil : ModelVisual3D
    {
        /// <summary>
        /// Defaults to true, and WPF calls OnNeuZeichnenChanged only when the value actually
        /// changes, so a caller must flip it (for example true to false) to force a redraw.
        /// </summary>
        public static readonly DependencyProperty NeuZeichnenProperty =
        DependencyProperty.Register("NeuZeichnen", typeof(bool), typeof(Anbauteil), new PropertyMetadata(true, OnNeuZeichnenChanged));


        /// <summary>
        /// The light fields are static, so every new instance overwrites them; each instance's own
        /// scene group still holds the lights it created.
        /// </summary>
        private static DirectionalLight myDirectionalLight;
        private static DirectionalLight myDirectionalLightBack;        
        private static AmbientLight myAbientLight;

        private static Random zufall = new Random();

        #region Properties

        public bool NeuZeichnen
        {
            get { return (bool)GetValue(NeuZeichnenProperty); }
            set { SetValue(NeuZeichnenProperty, value); }
        }

        /// <summary>
        /// Forwards a value change to the instance that raised it; while ZeichenPause is true the
        /// change is dropped and nothing is redrawn later on its behalf.
        /// </summary>
        private static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            // Wird nicht ausgeführt und nicht gezeichnet wenn "ZeichenPause" auf True gesetzt wird. 
            if (!sharedMainWindow.mainViewModel.ZeichenPause)
            {
                ((Anbauteil)d).zeichneBauteil();
            }
        }

        #endregion Properties

        public Anbauteil()
        {
            // In the designer the constructor leaves Content unset, so no lights or geometry
            // appear there.
            if (DesignerProperties.GetIsInDesignMode(this)) return; // in design mode? then do nothing



            Content = setSzene();
        }

        #region Szene

        /// <summary>
        /// Returns a group with one directional light and one ambient light; the geometry is added
        /// later as child visuals, not to this group.
        /// </summary>
        private Model3DGroup setSzene()
        {
            Model3DGroup szene = new Model3DGroup();

            myDirectionalLight = new DirectionalLight();
            myDirectionalLight.Color = (Color)ColorConverter.ConvertFromString("#303030");
            myDirectionalLight.Direction = new Vector3D(-300, -500, -300);
            szene.Children.Add(myDirectionalLight);

            myDirectionalLightBack = new DirectionalLight();
            myDirectionalLight.Color = (Color)ColorConverter.ConvertFromString("#2e2e2e");
            myDirectionalLightBack.Direction = new Vector3D(1000, 2000, 1000);

            myAbientLight = new AmbientLight();
            myAbientLight.Color = Colors.DarkGray;
            szene.Children.Add(myAbientLight);

            return szene;
        }

        #endregion Szene

        #region Zeichnen des Bauteils
        private void zeichneBauteil()
        {
            // Returning here happens before Children.Clear, so any previously drawn part stays
            // visible; the returns below come after the clear and leave the part empty.
            if (sharedMainWindow.mainViewModel == null) return;

            Children.Clear();

            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte == null || sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte == null) return;

            // Plate Id 30000 is never drawn; it stays cleared.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 30000) { return; }


            // Y1 is the lower face height and Y2 the upper one, stacked on top of it: AbstandEText
            // 5 and DimtText 10 give Y1 = 5 and Y2 = 15. Each plate point (X, Y) becomes the 3D
            // point (X, height, Y), so the plate lies in the X–Z plane.
            double Y1 = 0 + sharedMainWindow.mainViewModel.InputViewModel.AbstandEText;
            double Y2 = 0 + sharedMainWindow.mainViewModel.InputViewModel.DimtText + Y1; 

            #region Bestimmen der Textur
            string textur = "";

            // Type Id 1 takes the png texture path and every other Id takes the jpg path; all
            // faces below share that one texture.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedTypAnbauteil.Id == 1)
                textur = "Images/holz300x300.png";                
            
            else
                textur = "Images/stahl2.jpg";                
            
            #endregion Bestimmen der Textur

            #region Zeichnen eines Kreisrings

            List<Point2D> punkteUnten = new List<Point2D>();
            List<Point2D> punkteOben = new List<Point2D>();
            List<Point3D> Ecken1 = new List<Point3D>();
            List<Point3D> Ecken2 = new List<Point3D>();
            List<Point3D> inneneckenUnten = new List<Point3D>();
            List<Point3D> inneneckenOben = new List<Point3D>();

            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000) // Beilagscheiben
            {
                // The first half of PlattenEckpunkte is read as the outer loop and the second half
                // as the inner loop. With an odd count, the integer division puts the extra point
                // into the inner half.
                for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i++)
                {
                    punkteUnten.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                }
                for (int i = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count / 2; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte.Count; i++)
                {
                    punkteOben.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte[i]);
                }
                for (int i = 0; i < punkteUnten.Count; i++)
                {
                    // At the last index the first point is written in place of the last one, so
                    // each loop ends where it began. With four points per half, the indices used
                    // are 0, 1, 2, 0.
                    if (i == punkteUnten.Count -1)
                    {                        
                        Ecken1.Add(new Point3D(punkteUnten[0].X, Y2, punkteUnten[0].Y));
                        inneneckenUnten.Add(new Point3D(punkteOben[0].X, Y2, punkteOben[0].Y));
                        Ecken2.Add(new Point3D(punkteUnten[0].X, Y1, punkteUnten[0].Y));
                        inneneckenOben.Add(new Point3D(punkteOben[0].X, Y1, punkteOben[0].Y));                        
                    }
                     else
                    {
                        Ecken1.Add(new Point3D(punkteUnten[i].X, Y2, punkteUnten[i].Y));
                        inneneckenUnten.Add(new Point3D(punkteOben[i].X, Y2, punkteOben[i].Y));
                        Ecken2.Add(new Point3D(punkteUnten[i].X, Y1, punkteUnten[i].Y));
                        inneneckenOben.Add(new Point3D(punkteOben[i].X, Y1, punkteOben[i].Y));
                    }
                }            

                // The four Ring3D pieces pair the loops as follows: outer with inner at Y2, outer
                // with inner at Y1, outer at Y2 with outer at Y1, and inner at Y2 with inner at
                // Y1.
                Ring3D ring3D = new Ring3D(ref Ecken1, ref inneneckenUnten, textur, "unbenannt");
                Children.Add(ring3D);

                Ring3D ring2 = new Ring3D(ref Ecken2, ref inneneckenOben, textur, "unbenannt");
                Children.Add(ring2);

                Ring3D ring3 = new Ring3D(ref Ecken1, ref Ecken2, textur, "unbenannt");
                Children.Add(ring3);

                Ring3D ring4 = new Ring3D(ref inneneckenUnten, ref inneneckenOben, textur, "unbenannt");
                Children.Add(ring4);

            }
            else
            {

                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte != null)
                {
                    // This takes the view model's list itself, not a copy; it is only read.
                    punkteUnten = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte;

                    // Each cap list starts with the origin at its height, then the outline, then
                    // the first corner again. Three corners give five points: origin, p0, p1, p2,
                    // p0.
                    Ecken1.Add(new Point3D(0, Y2, 0));
                    Ecken2.Add(new Point3D(0, Y1, 0));

                    for (int i = 0; i < punkteUnten.Count; i++)
                    {
                        Ecken1.Add(new Point3D(punkteUnten[i].X, Y2, punkteUnten[i].Y));
                        Ecken2.Add(new Point3D(punkteUnten[i].X, Y1, punkteUnten[i].Y));


                        // The last edge wraps from the final corner back to corner 0. Each side
                        // quad lists two lower points, then two upper points.
                        if (i == punkteUnten.Count - 1)
                        {
                            Ecken1.Add(new Point3D(punkteUnten[0].X, Y2, punkteUnten[0].Y));
                            Ecken2.Add(new Point3D(punkteUnten[0].X, Y1, punkteUnten[0].Y));

                            Square3D seite = new Square3D(new Point3D(punkteUnten[i].X, Y1, punkteUnten[i].Y), new Point3D(punkteUnten[0].X, Y1, punkteUnten[0].Y),
                                                            new Point3D(punkteUnten[0].X, Y2, punkteUnten[0].Y), new Point3D(punkteUnten[i].X, Y2, punkteUnten[i].Y), textur, "unbenannt");
                            Children.Add(seite);
                        }
                        else
                        {
                            Square3D seite = new Square3D(new Point3D(punkteUnten[i].X, Y1, punkteUnten[i].Y), new Point3D(punkteUnten[i + 1].X, Y1, punkteUnten[i + 1].Y),
                                                            new Point3D(punkteUnten[i + 1].X, Y2, punkteUnten[i + 1].Y), new Point3D(punkteUnten[i].X, Y2, punkteUnten[i].Y), textur, "unbenannt");
                            Children.Add(seite);
                        }
                    }

                    // The Polygon3D named unten is built from Ecken1, which lies at Y2; oben uses
                    // Ecken2 at Y1.
                    Polygon3D unten = new Polygon3D(ref Ecken1, textur, "unbenannt");
                    Polygon3D oben = new Polygon3D(ref Ecken2, textur, "unbenannt");

                    Children.Add(unten);
                    Children.Add(oben);
                }

            }
            #endregion Kreisrind

            #region Bemassung
            // Two 20-unit lines cross at the origin at height Y2, one along X and one along Z.
            List<Point3D> koorinatenX = new List<Point3D>();
            List<Point3D> koorinatenZ = new List<Point3D>();
            koorinatenX.Add(new Point3D(10, Y2, 0));
            koorinatenX.Add(new Point3D(-10, Y2, 0));

            Linie3D linieX = new Linie3D(ref koorinatenX, 1, Colors.Blue, 0, null, "xz", false);
            Children.Add(linieX);

            koorinatenZ.Add(new Point3D(0, Y2, -10));
            koorinatenZ.Add(new Point3D(0, Y2, 10));

            Linie3D linieZ = new Linie3D(ref koorinatenZ, 1, Colors.Blue, 0, null, "xz", false);
            Children.Add(linieZ);

            #endregion Bemassung
        }
        #endregion Zeichnen des Bauteils
        /// <summary>
        /// Compares two boxed values. Doubles count as equal within 1e-36 of each other, and bools
        /// count as equal when they match exactly.
        /// </summary>
        private static bool dEquals(object d1, object d2)
        {
            if (d1 is double && d2 is double)
            {
                double a = (double)d1;
                double b = (double)d2;
                if (a <= b + 1e-36 && a >= b - 1e-36)
                {
                    return true;
                }
            }
            if (d1 is bool && d2 is bool)
            {
                if ((bool)d1 == (bool)d2)
                {
                    return true;
                }
            }
            // Mixed types, null, or any type other than double or bool gives false.
            return false;
        }
    }

}
