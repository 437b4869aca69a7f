/*
 * Extrudes the cross-section of the profile selected in the shared main view model into a 3D body.
 * zeichneBauteil reads the base height DimtText + AbstandEText, a depth of 15 or 40 units and the
 * corner lists of SelectedProfildimension, then clears the children and rebuilds them. For series
 * other than Id 18000, each processed corner list becomes a prism of Square3D side faces and
 * Polygon3D caps. For Id 18000, lists 0 and 1 are taken as the outer and inner outline of a hollow
 * section made of four Ring3D surfaces. Drawing is started only by a change of NeuZeichnen while
 * ZeichenPause is off.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

using SharedLib.Backend;
using System.Collections.Generic;

namespace SharedLib.Models
{
    public class Profil : ModelVisual3D
    {
        #region Membervariablen

        /// <summary>
        /// Static, so each Profil construction replaces the lights shared by all instances.
        /// </summary>
        private static DirectionalLight myDirectionalLight;
        private static DirectionalLight myDirectionalLightBack;
        private static AmbientLight myAbientLight;

        private static Random zufall = new();
        #endregion

        #region DEPENDENCY PROPERTIES

        /// <summary>
        /// WPF does not call this for the default value true, so the constructor alone never draws
        /// the profile; the first change of NeuZeichnen, for example to false, draws it.
        /// </summary>
        private static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!sharedMainWindow.mainViewModel.ZeichenPause)
            {
                ((Profil)d).zeichneBauteil();
            }
        }

        public static readonly DependencyProperty NeuZeichnenProperty =
            DependencyProperty.Register("NeuZeichnen",
            typeof(bool), typeof(Profil),
            new PropertyMetadata(true, OnNeuZeichnenChanged)
            );
        #endregion DEPENDENCY PROPERTIES

        public bool NeuZeichnen
        {
            get { return (bool)GetValue(NeuZeichnenProperty); }
            set { SetValue(NeuZeichnenProperty, value); }
        }

        /// <summary>
        /// Sets only the lit scene as Content; the geometry comes later from OnNeuZeichnenChanged.
        /// </summary>
        public Profil() //Konstruktor für XAML erforderlich
        {
            //Konstruktoraufruf wenn im Designer:
            if (DesignerProperties.GetIsInDesignMode(this)) { return; }

            this.Content = setSzene();
        }


        /// <summary>
        /// myDirectionalLight and a dark-gray ambient light are added to the returned group, so
        /// they light the Content of this visual.
        /// </summary>
        private Model3DGroup setSzene() //Lichtquellen usw / Ausgangszene
        {
            Model3DGroup result = new Model3DGroup();

            myDirectionalLight = new DirectionalLight();
            myDirectionalLight.Color = ((Color)ColorConverter.ConvertFromString("#303030"));
            myDirectionalLight.Direction = new Vector3D(-300, -500, -300);
            result.Children.Add(myDirectionalLight);

            myDirectionalLightBack = new DirectionalLight();
            myDirectionalLight.Color = ((Color)ColorConverter.ConvertFromString("#2e2e2e"));
            myDirectionalLightBack.Direction = new Vector3D(1000, 2000, 1000);

            myAbientLight = new AmbientLight();
            myAbientLight.Color = Colors.DarkGray;
            result.Children.Add(myAbientLight);

            return result;
        }

        private void zeichneBauteil()
        {
            // Returns before clearing when there is no main view model, so any earlier geometry
            // stays on screen.
            if (sharedMainWindow.mainViewModel == null) return;

            double yhoeheStart = sharedMainWindow.mainViewModel.InputViewModel.DimtText + sharedMainWindow.mainViewModel.InputViewModel.AbstandEText;//
            // The depth is 15 units, or 40 when ProfilConsiderChecked is set. For example,
            // DimtText 10 and AbstandEText 0 give a body from 10 to 25, or from 10 to 50.
            double yhoeheEnd = yhoeheStart + 15;//
            if(sharedMainWindow.mainViewModel.InputViewModel.ProfilConsiderChecked)
            {
                yhoeheEnd = yhoeheStart + 40;//
            }

            string textureBildDraussen = @"Images/Profile/ProfilOberflaeche.png";
            List<Point2D> eckPoints = new();
            List<List<Point2D>> profilEckpunkte = new();
            // Children are cleared before the selection checks, so a rejected selection leaves the
            // profile empty.
            Children.Clear();

            //Abfangen falsche Auswahl
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedProfilreihe.Id == 1000 ||
                sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension.ProfilEckpunkte == null)
            {
                return;
            }

            string textureBildInnen = @"Images/Profile/ProfilOberflaeche2.png";

            double exzentrizitaetX = sharedMainWindow.mainViewModel.InputViewModel.ExzentricXText;
            double exzentrizitaetY = sharedMainWindow.mainViewModel.InputViewModel.ExzentricYText;

            profilEckpunkte = sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension.ProfilEckpunkte;
            // Runs over every corner list except the last, so with a single list the body never
            // runs.
            for (int k = 0; k < profilEckpunkte.Count - 1; k++)
            {
                if(sharedMainWindow.mainViewModel.InputViewModel.SelectedProfilreihe.Id != 18000)
                {

                    //Punkterzeugung
                    List<Point3D> vierEckeOben = new(),
                                  vierEckeUnten = new(),
                                  pfeilEckeOben = new(),
                                  pfeilEckeUnten = new();

                    // Point 0 of the list opens both caps and points 1 to n-1 form the outline, so
                    // each list needs at least two points.
                    eckPoints = profilEckpunkte[k];

                    vierEckeOben.Add(new Point3D(eckPoints[0].X, yhoeheEnd, eckPoints[0].Y));
                    vierEckeUnten.Add(new Point3D(eckPoints[0].X, yhoeheStart, eckPoints[0].Y));

                    // Each side face joins point i to point i+1. At the last point the face closes
                    // back to point 1, and both caps get point 1 again so their outline is closed.
                    for (int i = 1; i < eckPoints.Count; i++)
                    {
                        vierEckeOben.Add(new Point3D(eckPoints[i].X, yhoeheEnd, eckPoints[i].Y));
                        vierEckeUnten.Add(new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Y));
                        if (i == eckPoints.Count - 1)  //Alle PUNKTE durchgearbeitet, zurück zum Anfangspunkt
                        {
                            vierEckeOben.Add(new Point3D(eckPoints[1].X, yhoeheEnd, eckPoints[1].Y));
                            vierEckeUnten.Add(new Point3D(eckPoints[1].X, yhoeheStart, eckPoints[1].Y));

                            // Side faces use the ProfilOberflaeche2 texture, while the caps use
                            // ProfilOberflaeche.
                            Square3D mantelflaeche = new Square3D(new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Y),
                                                                  new Point3D(eckPoints[1].X, yhoeheStart, eckPoints[1].Y),
                                                                  new Point3D(eckPoints[1].X, yhoeheEnd, eckPoints[1].Y),
                                                                  new Point3D(eckPoints[i].X, yhoeheEnd, eckPoints[i].Y), textureBildInnen, "unbenannt");
                            Children.Add(mantelflaeche);
                        }
                        else  //Wenn es mehr als ein Rest gibt: Vier Eckpunkte
                        {
                            Square3D mantelflaeche = new Square3D(new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Y),
                                                                  new Point3D(eckPoints[i + 1].X, yhoeheStart, eckPoints[i + 1].Y),
                                                                  new Point3D(eckPoints[i + 1].X, yhoeheEnd, eckPoints[i + 1].Y),
                                                                  new Point3D(eckPoints[i].X, yhoeheEnd, eckPoints[i].Y), textureBildInnen, "unbenannt");
                            Children.Add(mantelflaeche);
                        }
                    }

                    Polygon3D Rest3D1 = new Polygon3D(ref vierEckeOben, textureBildDraussen, "unbenannt");
                    Children.Add(Rest3D1);
                    Polygon3D Rest3D = new Polygon3D(ref vierEckeUnten, textureBildDraussen, "unbenannt");
                    Children.Add(Rest3D);
                }
                else
                {
                    //Punkterzeugung
                    List<Point3D> hohlAussenOben = new(),
                                  hohlAussenUnten = new(),
                                  hohlInnenOben = new(),
                                  hohlInnenUnten = new();


                    // The outer and inner outlines are paired by index, so list 1 needs at least
                    // as many points as list 0.
                    eckPoints = profilEckpunkte[0];

                    List<Point2D> eckPointsInnen = profilEckpunkte[1];

                    for (int i = 0; i < eckPoints.Count; i++)
                    {
                        // At the last index point 0 is added in place of the stored last point, so
                        // each ring of n points ends where it starts.
                        if (i == eckPoints.Count - 1)  //Alle PUNKTE durchgearbeitet, zurück zum Anfangspunkt
                        {
                            hohlAussenOben.Add(new Point3D(eckPoints[0].X, yhoeheEnd, eckPoints[0].Y));
                            hohlInnenOben.Add(new Point3D(eckPointsInnen[0].X, yhoeheEnd, eckPointsInnen[0].Y));
                            hohlAussenUnten.Add(new Point3D(eckPoints[0].X, yhoeheStart, eckPoints[0].Y));
                            hohlInnenUnten.Add(new Point3D(eckPointsInnen[0].X, yhoeheStart, eckPointsInnen[0].Y));
                        }
                        else  //Wenn es mehr als ein Rest gibt: Vier Eckpunkte
                        {
                            hohlAussenOben.Add(new Point3D(eckPoints[i].X, yhoeheEnd, eckPoints[i].Y));
                            hohlInnenOben.Add(new Point3D(eckPointsInnen[i].X, yhoeheEnd, eckPointsInnen[i].Y));
                            hohlAussenUnten.Add(new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Y));
                            hohlInnenUnten.Add(new Point3D(eckPointsInnen[i].X, yhoeheStart, eckPointsInnen[i].Y));
                        }
                    }
                        

                    // The top and bottom faces join the outer and inner outline at one height; the
                    // two walls below join one outline at both heights.
                    Ring3D RestHFlaecheO = new Ring3D(ref hohlAussenOben, ref hohlInnenOben, textureBildDraussen, "unbenannt");
                    Children.Add(RestHFlaecheO);

                    Ring3D RestHFlaecheU = new Ring3D(ref hohlAussenUnten, ref hohlInnenUnten, textureBildDraussen, "unbenannt");
                    Children.Add(RestHFlaecheU);


                    Ring3D WandAussen = new Ring3D(ref hohlAussenOben, ref hohlAussenUnten, textureBildInnen, "unbenannt");
                    Children.Add(WandAussen);

                    Ring3D WandInnen = new Ring3D(ref hohlInnenOben, ref hohlInnenUnten, textureBildInnen, "unbenannt");
                    Children.Add(WandInnen);
                }
            }

        }
        #region HELPER METHODS

        /// <summary>
        /// Returns true when both values are doubles within 1e-36 of each other, or both are bools
        /// with the same value; any other pairing returns false.
        /// </summary>
        private static bool dEquals(object d1, object d2)
        {
            if (d1 is double && d2 is double)
            {
                double dd1 = (double)d1;
                double dd2 = (double)d2;
                if (dd1 <= dd2 + 0.000000000000000000000000000000000001 && dd1 >= dd2 - 0.000000000000000000000000000000000001)
                {
                    return true;
                }
            }
            else if (d1 is bool && d2 is bool && (bool)d1 == (bool)d2)
            {
                return true;
            }
            return false;
        }
        #endregion // HELPER METHODS


    }
}
