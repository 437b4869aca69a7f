/*
 * Draws a 3D layer from the selected anchor plate's LayerEckpunkte, with its bottom at 0 and its
 * top at the AbstandEText height. Most plates give a prism, and the plate whose Id is 60000 gives
 * a ring. Drawing happens in zeichneBauteil, which is triggered by changes of the NeuZeichnen
 * dependency property and reads every input from sharedMainWindow.mainViewModel and its
 * InputViewModel. The constructor only sets Content to a light group; the layer geometry goes into
 * Children and is rebuilt from scratch on each redraw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace SharedLib.Models
{
    public class Zwischenschicht : ModelVisual3D
    {
        /// <summary>
        /// Default true; WPF runs the callback only when the value actually changes, so a redraw is
        /// requested by flipping the bound value, and setting the same value again does nothing.
        /// </summary>
        public static readonly DependencyProperty NeuZeichnenProperty = DependencyProperty.Register("NeuZeichnen", typeof(bool), typeof(Zwischenschicht), new PropertyMetadata(true, new PropertyChangedCallback(OnNeuZeichnenChanged)));

        public bool NeuZeichnen
        {
            get { return (bool)GetValue(NeuZeichnenProperty); }
            set { SetValue(NeuZeichnenProperty, value); }
        }

        static Random zufall = new Random();
        static DirectionalLight myDirectionalLight, myDirectionalLightBack;

        /// <summary>
        /// Default-Konstruktor
        /// </summary>
        public Zwischenschicht()
        {
            // In the designer the constructor stops here and leaves Content unset.
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            Content = setSzene();
        }

        private static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // While the view model's ZeichenPause is set, NeuZeichnen changes are ignored; because
            // the callback fires only on a change, a change made during the pause is not redrawn
            // later by this callback.
            if (!sharedMainWindow.mainViewModel.ZeichenPause)
            {
                Zwischenschicht bauteilZwischenschicht = (Zwischenschicht)d;
                bauteilZwischenschicht.zeichneBauteil();
            }
        }

        private Model3DGroup setSzene()
        {
            // This group becomes Content and holds the #303030 light; the layer geometry is added
            // to Children instead.
            Model3DGroup myModel3DGroup = new Model3DGroup();

            // Lights
            myDirectionalLight = new DirectionalLight();
            myDirectionalLight.Color = (Color)ColorConverter.ConvertFromString("#303030");
            myDirectionalLight.Direction = new Vector3D(-300, -500, -300);
            myModel3DGroup.Children.Add(myDirectionalLight);

            myDirectionalLightBack = new DirectionalLight();
            myDirectionalLightBack.Color = (Color)ColorConverter.ConvertFromString("#2e2e2e");
            myDirectionalLightBack.Direction = new Vector3D(+1000, 2000, +1000);

            return myModel3DGroup;
        }

        private void zeichneBauteil()
        {
            // Bottom of the layer on the vertical Y axis; plate points map X to X and Y to Z.
            double abstand = 0;
            double height = sharedMainWindow.mainViewModel.InputViewModel.AbstandEText;
            string pfadMaterial = "Images/zwischenschicht.png";
            System.Collections.Generic.List<SharedLib.Backend.Point2D> innerPoints = new System.Collections.Generic.List<SharedLib.Backend.Point2D>();

            // Clearing first means any early return below leaves nothing drawn.
            Children.Clear();

            //Grundeinstellungen
            if (!sharedMainWindow.mainViewModel.AbstandETextEnabled) return;

            // Together with the check before it, no layer is drawn when AbstandETextEnabled is
            // off, when the plate Id is 30000, or when AbstandsmontageSelectedItem.ID is below 1.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 30000) return;

            if (sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID < 1) return;

            // ID 1 uses AbstandEText as the height and zwischenschicht.png as the texture; any
            // higher ID draws a slab 0.1 high textured with schatten.png.
            if (sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID > 1)
            {
                height = 0.1;
                pfadMaterial = "Images/schatten.png";
            }

            //Polypunkt-Liste Oben, Untten, Innen, Außen
            System.Collections.Generic.List<Point3D> pointsOben = new System.Collections.Generic.List<Point3D>();
            System.Collections.Generic.List<Point3D> pointsUnten = new System.Collections.Generic.List<Point3D>();
            System.Collections.Generic.List<Point3D> pointsInnen = new System.Collections.Generic.List<Point3D>();
            System.Collections.Generic.List<Point3D> pointsAussen = new System.Collections.Generic.List<Point3D>();

            // Every plate Id other than 60000 is drawn as a closed polygon prism; 60000 takes the
            // ring branch below.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id != 60000)
            {
                //quadratische Platten
                innerPoints = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.LayerEckpunkte;

                //zeichne Flächen
                pointsOben.Add(new Point3D(0, height, 0));
                // Both faces start with the origin point, then list every corner, and repeat the
                // first corner at the end; four corners give six points per face.
                pointsUnten.Add(new Point3D(0, abstand, 0));

                for (int i = 0; i < innerPoints.Count; i++)
                {
                    pointsOben.Add(new Point3D(innerPoints[i].X, height, innerPoints[i].Y));
                    pointsUnten.Add(new Point3D(innerPoints[i].X, abstand, innerPoints[i].Y));

                    // The last corner's wall wraps back to corner 0, so four corners yield four
                    // walls: 0-1, 1-2, 2-3 and 3-0.
                    if (i == innerPoints.Count - 1)
                    {
                        //der Punkt der einzige Punkt der nicht an der Stelle [i+1] definiert wird
                        pointsOben.Add(new Point3D(innerPoints[0].X, height, innerPoints[0].Y));
                        pointsUnten.Add(new Point3D(innerPoints[0].X, abstand, innerPoints[0].Y));

                        //Wandfläche
                        Backend.Square3D wand = new Backend.Square3D(new Point3D(innerPoints[i].X, abstand, innerPoints[i].Y),
                                           new Point3D(innerPoints[0].X, abstand, innerPoints[0].Y),
                                           new Point3D(innerPoints[0].X, height, innerPoints[0].Y),
                                           new Point3D(innerPoints[i].X, height, innerPoints[i].Y), pfadMaterial, "unbenannt");
                        Children.Add(wand);
                    }
                    else
                    {
                        //Wandfläche
                        Backend.Square3D wand = new Backend.Square3D(new Point3D(innerPoints[i].X, abstand, innerPoints[i].Y),
                                            new Point3D(innerPoints[i+1].X, abstand, innerPoints[i+1].Y),
                                            new Point3D(innerPoints[i+1].X, height, innerPoints[i+1].Y),
                                            new Point3D(innerPoints[i].X, height, innerPoints[i].Y), pfadMaterial, "unbenannt");
                        Children.Add(wand);
                    }
                }

                //beide Platten
                Backend.Polygon3D descplate = new Backend.Polygon3D(ref pointsOben, pfadMaterial, "unbenannt");
                Children.Add(descplate);
                Backend.Polygon3D floorplate = new Backend.Polygon3D(ref pointsUnten, pfadMaterial, "unbenannt");
                Children.Add(floorplate);
            }
            else
            {
                //runde Platte
                List<Backend.Point2D> testPointsAussen = new List<Backend.Point2D>();
                // LayerEckpunkte holds the inner outline in its first half and the outer outline
                // in its second: with 8 points, 0-3 are inner and 4-7 are outer. With an odd count
                // the integer division puts the extra point in the outer half.
                for (int j = 0; j < (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.LayerEckpunkte.Count / 2); j++)
                {
                    innerPoints.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.LayerEckpunkte[j]);
                }
                for (int j = (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.LayerEckpunkte.Count / 2); j < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.LayerEckpunkte.Count; j++)
                {
                    testPointsAussen.Add(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.LayerEckpunkte[j]);
                }

                //Platte oben und unten zum zeichnen
                for (int i = 0; i < innerPoints.Count; i++)
                {
                    // For the last index the first point is written in place of the last, so with
                    // four points per half each list holds points 0, 1, 2 and 0.
                    if (i == innerPoints.Count - 1)
                    {
                        //der Punkt der einzige Punkt der nicht an der Stelle [i+1] definiert wird
                        pointsOben.Add(new Point3D(innerPoints[0].X, height, innerPoints[0].Y));
                        // Despite its name, pointsInnen receives the outer outline at the top
                        // height, and pointsAussen the outer outline at the bottom.
                        pointsInnen.Add(new Point3D(testPointsAussen[0].X, height, testPointsAussen[0].Y));
                        pointsUnten.Add(new Point3D(innerPoints[0].X, abstand, innerPoints[0].Y));
                        pointsAussen.Add(new Point3D(testPointsAussen[0].X, abstand, testPointsAussen[0].Y));
                    }
                    else
                    {
                        pointsOben.Add(new Point3D(innerPoints[i].X, height, innerPoints[i].Y));
                        pointsInnen.Add(new Point3D(testPointsAussen[i].X, height, testPointsAussen[i].Y));
                        pointsUnten.Add(new Point3D(innerPoints[i].X, abstand, innerPoints[i].Y));
                        pointsAussen.Add(new Point3D(testPointsAussen[i].X, abstand, testPointsAussen[i].Y));
                    }
                }

                //Wand intern u. extern, Fußboden, Arbeitsfläche
                Backend.Ring3D wandintern = new Backend.Ring3D(ref pointsOben, ref pointsInnen, pfadMaterial, "unbenannt");
                // The four rings pair, in order: top inner with top outer, bottom inner with
                // bottom outer, top inner with bottom inner, and top outer with bottom outer.
                Children.Add(wandintern);
                Backend.Ring3D wandextern = new Backend.Ring3D(ref pointsUnten, ref pointsAussen, pfadMaterial, "unbenannt");
                Children.Add(wandextern);
                Backend.Ring3D floodring = new Backend.Ring3D(ref pointsOben, ref pointsUnten, pfadMaterial, "unbenannt");
                Children.Add(floodring);
                Backend.Ring3D descplatering = new Backend.Ring3D(ref pointsInnen, ref pointsAussen, pfadMaterial, "unbenannt");
                Children.Add(descplatering);
            }
        }
    }
}
