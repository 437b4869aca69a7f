/*
 * Draws a hexagonal prism and keeps it positioned from bound dependency properties. zeichneDuebel
 * clears the children, builds six corner points on a circle of diameter 15 and passes them to
 * zeichneBauteil. zeichneBauteil adds one textured Square3D per side plus top and bottom Polygon3D
 * caps, reaching 15 units above DimtText + AbstandEText. Changes to NeuZeichnen or SelectedAnchor
 * redraw the prism unless the shared main view model's ZeichenPause is set. Changes to DimtText,
 * AbstandEText and AbstandETextEnabled only rebuild the Transform through mutterPositionAendern.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

using SharedLib.Backend;
using System.Collections.Generic;
using System.ComponentModel;

namespace SharedLib.Models
{
    public class Mutter : ModelVisual3D
    {
        #region Membervariablen

        /// <summary>
        /// Static, so every Mutter shares these lights and each construction replaces them.
        /// </summary>
        private static DirectionalLight myDirectionalLight;
        private static DirectionalLight myDirectionalLightBack;

        private static Random zufall = new();
        #endregion

        #region DEPENDENCY PROPERTIES

        /// <summary>
        /// WPF calls this only when NeuZeichnen actually changes value, so a binding must toggle it
        /// to force a redraw. While ZeichenPause is true the change is ignored and the old geometry
        /// stays.
        /// </summary>
        private static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!sharedMainWindow.mainViewModel.ZeichenPause)
            {
                ((Mutter)d).zeichneDuebel();
            }
        }

        public static readonly DependencyProperty NeuZeichnenProperty =
            DependencyProperty.Register("NeuZeichnen",
            typeof(bool), typeof(Mutter),
            new PropertyMetadata(true, OnNeuZeichnenChanged)   // Geändert
            );

        public bool NeuZeichnen
        {
            get { return (bool)GetValue(NeuZeichnenProperty); }
            set { SetValue(NeuZeichnenProperty, value); }
        }

        /// <summary>
        /// The default Zulassungswerte instance is created once at registration and shared by every
        /// Mutter that has not set its own value.
        /// </summary>
        public static readonly DependencyProperty SelectedAnchorProperty =
            DependencyProperty.Register("SelectedAnchor",
            typeof(Zulassungswerte), typeof(Mutter),
            new PropertyMetadata(new Zulassungswerte(), OnSelectedAnchorChanged)   // Geändert
            );

        public Zulassungswerte SelectedAnchor
        {
            get { return (Zulassungswerte)GetValue(SelectedAnchorProperty); }
            set { SetValue(SelectedAnchorProperty, value); }
        }

        /// <summary>
        /// Redraws for any new anchor value; a null anchor makes zeichneDuebel leave the model
        /// empty.
        /// </summary>
        private static void OnSelectedAnchorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!sharedMainWindow.mainViewModel.ZeichenPause)
            {
                ((Mutter)d).zeichneDuebel();
            }
        }

        /// <summary>
        /// A change here is routed to OnPlattenHoeheChanged, which moves the nut to (50, 50)
        /// instead of redrawing it.
        /// </summary>
        public static readonly DependencyProperty DimtTextProperty =
            DependencyProperty.Register("DimtText",
            typeof(double), typeof(Mutter),
            new PropertyMetadata(10.0, OnPlattenHoeheChanged)   // Geändert
            );

        private static void OnDimTChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!dEquals(e.NewValue, e.OldValue))
            {
                ((Mutter)d).mutterPositionAendern(50, 50);
            }
        }

        public double DimtText
        {
            get { return (double)GetValue(DimtTextProperty); }
            set { SetValue(DimtTextProperty, value); }
        }

        /// <summary>
        /// Registered under the name AbstandEText. Its change handler repositions the nut only
        /// while AbstandETextEnabled is true.
        /// </summary>
        public static readonly DependencyProperty AbstandEProperty =
            DependencyProperty.Register("AbstandEText",
            typeof(double), typeof(Mutter),
            new PropertyMetadata(0.0, OnSchichthoeheChanged)   // Geändert
            );

        public double AbstandEText
        {
            get { return (double)GetValue(AbstandEProperty); }
            set { SetValue(AbstandEProperty, value); }
        }

        public static readonly DependencyProperty AbstandETextEnabledProperty =
            DependencyProperty.Register("AbstandETextEnabled",
            typeof(bool), typeof(Mutter),
            new PropertyMetadata(false, OnAbstandETextEnabledChanged)   // Geändert
            );
        public bool AbstandETextEnabled
        {
            get { return (bool)GetValue(AbstandETextEnabledProperty); }
            set { SetValue(AbstandETextEnabledProperty, value); }
        }

        /// <summary>
        /// Both conditions are needed: the value must really differ under dEquals, and the distance
        /// must be enabled. While disabled, a new value is stored without moving the nut.
        /// </summary>
        private static void OnSchichthoeheChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!dEquals(e.NewValue, e.OldValue) && ((Mutter)d).AbstandETextEnabled)
            {
                ((Mutter)d).mutterPositionAendern(50, 50);
            }
        }

        /// <summary>
        /// Reads AbstandETextEnabled after the change, so repositioning happens only when it
        /// switches to true; switching it off leaves the transform as it was.
        /// </summary>
        private static void OnAbstandETextEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!dEquals(e.NewValue, e.OldValue) && ((Mutter)d).AbstandETextEnabled)
            {
                ((Mutter)d).mutterPositionAendern(50, 50);
            }
        }

        /// <summary>
        /// dEquals keeps an unchanged double from rebuilding the transform.
        /// </summary>
        private static void OnPlattenHoeheChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!dEquals(e.NewValue, e.OldValue))
            {
                ((Mutter)d).mutterPositionAendern(50, 50);
            }
        }

        #endregion DEPENDENCY PROPERTIES

        /// <summary>
        /// Builds a new transform holding one translation. posX goes to OffsetX and posY to
        /// OffsetZ, and the vertical Y offset is DimtText + AbstandEText. With the defaults 10.0
        /// and 0.0 and the (50, 50) the handlers pass, the offset is (50, 10, 50).
        /// </summary>
        public void mutterPositionAendern(double posX, double posY)
        {
            Transform3DGroup group = new Transform3DGroup();
            TranslateTransform3D verschiebung = new TranslateTransform3D();
            verschiebung.OffsetX = posX;
            verschiebung.OffsetZ = posY;
            verschiebung.OffsetY = DimtText + AbstandEText;
            group.Children.Add(verschiebung);

            this.Transform = group;
        }

        /// <summary>
        /// Outside the designer it sets an empty scene as Content and draws once from the default
        /// property values without checking ZeichenPause. No Transform is set until one of the
        /// position properties changes.
        /// </summary>
        public Mutter() //Konstruktor für XAML erforderlich
        {
            //Konstruktoraufruf wenn im Designer:
            if (DesignerProperties.GetIsInDesignMode(this)) { return; }

            this.Content = setSzene();
            zeichneDuebel(); //Platzhalteranker
        }


        private Model3DGroup setSzene() //Lichtquellen usw / Ausgangszene
        {
            Model3DGroup result = new Model3DGroup();

            myDirectionalLight = new DirectionalLight();
            myDirectionalLight.Color = ((Color)ColorConverter.ConvertFromString("#303030"));
            myDirectionalLight.Direction = new Vector3D(-300, -500, -300);

            myDirectionalLightBack = new DirectionalLight();
            myDirectionalLightBack.Color = ((Color)ColorConverter.ConvertFromString("#2e2e2e"));
            myDirectionalLightBack.Direction = new Vector3D(1000, 2000, 1000);

            return result;
        }

        public void zeichneDuebel() //Einen neuen Duebel zeichnen wenn sich die Eingaben aendern
        {
            //Moeglichkeit einer Exception: Separate::Bild ist nicht vorhanden, auf dem neuen Nutzerrechner muss das Bild hinzugefuegt werden
            string bild = "Images/stahlDuebel.png";

            double yhoeheStart = 0, yhoeheEnd = 0;
            List<Point2D> eckpunkteKreis = new();

            // Children are cleared before the null check, so a null SelectedAnchor leaves the
            // model empty rather than showing the old nut.
            Children.Clear();
            if (SelectedAnchor == null)
            {
                return;
            }

            yhoeheStart = DimtText + AbstandEText;//
            yhoeheEnd = SelectedAnchor.Av_Mutterhoehe;//
            // The prism always spans 15 units upward from DimtText + AbstandEText; with the
            // defaults it runs from 10 to 25.
            yhoeheEnd = yhoeheStart + 15;


            // Six corners on a circle of diameter 15, with the first corner appended again, give
            // seven points whose last equals the first.
            eckpunkteKreis = createCircle(15, 6);
            eckpunkteKreis.Add(eckpunkteKreis[0]);
            zeichneBauteil(ref eckpunkteKreis, yhoeheStart, yhoeheEnd, bild);
        }

        /// <summary>
        /// Each cap list starts with the axis point (0, height, 0), then takes the corners in order
        /// and then corner 0 again, so n input points give caps of n + 2 vertices. For each index,
        /// a Square3D joins point i to the next point from the bottom height to the top; at the
        /// last index the next point is index 0. The Y of each Point2D becomes the 3D Z coordinate.
        /// </summary>
        private void zeichneBauteil(ref List<Point2D> eckPoints, double yhoeheStart, double yhoeheEnd, string textureBild)
        {
            List<Point3D> vierEckeOben = new(),
                          vierEckeUnten = new();

            vierEckeOben.Add(new Point3D(0, yhoeheEnd, 0));
            vierEckeUnten.Add(new Point3D(0, yhoeheStart, 0));

            for (int i = 0; i < eckPoints.Count; i++)
            {
                vierEckeOben.Add(new Point3D(eckPoints[i].X, yhoeheEnd, eckPoints[i].Y));
                vierEckeUnten.Add(new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Y));
                if (i == eckPoints.Count - 1)  //Alle PUNKTE durchgearbeitet, zurück zum Anfangspunkt
                {
                    vierEckeOben.Add(new Point3D(eckPoints[0].X, yhoeheEnd, eckPoints[0].Y));
                    vierEckeUnten.Add(new Point3D(eckPoints[0].X, yhoeheStart, eckPoints[0].Y));

                    Square3D mantelflaeche = new Square3D(new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Y),
                                                    new Point3D(eckPoints[0].X, yhoeheStart, eckPoints[0].Y),
                                                    new Point3D(eckPoints[0].X, yhoeheEnd, eckPoints[0].Y),
                                                    new Point3D(eckPoints[i].X, yhoeheEnd, eckPoints[i].Y), textureBild, "unbenannt");
                    Children.Add(mantelflaeche);
                }
                else  //Wenn es mehr als ein Rest gibt: Vier Eckpunkte
                {
                    Square3D mantelflaeche = new Square3D(new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Y),
                                                    new Point3D(eckPoints[i + 1].X, yhoeheStart, eckPoints[i + 1].Y),
                                                    new Point3D(eckPoints[i + 1].X, yhoeheEnd, eckPoints[i + 1].Y),
                                                    new Point3D(eckPoints[i].X, yhoeheEnd, eckPoints[i].Y), textureBild, "unbenannt");
                    Children.Add(mantelflaeche);
                }
            }

            // The caps are added after all side faces and use the same texture as the sides.
            Polygon3D Rest3D1 = new Polygon3D(ref vierEckeOben, textureBild, "unbenannt");
            Children.Add(Rest3D1);

            Polygon3D Rest3D = new Polygon3D(ref vierEckeUnten, textureBild, "unbenannt");
            Children.Add(Rest3D);
        }


        #region HELPER METHODS

        /// <summary>
        /// Returns true when both values are doubles within 1e-36 of each other, or both are bools
        /// with the same value; any other pairing, including a double against a bool, gives false.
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

        /// <summary>
        /// Returns sectorAnzahl points on a circle of radius durchmesser / 2, starting at angle 0
        /// and stepping by negative angles. The sine goes into X and the cosine into Y. Example:
        /// (15, 6) gives radius 7.5 and a step of -60 degrees, so point 0 is (0, 7.5) and point 1
        /// is about (-6.495, 3.75).
        /// </summary>
        private static List<Point2D> createCircle(double durchmesser, double sectorAnzahl)
        {
            List<Point2D> runderAnker = new();
            double y, z;
            // sectorAnzahl is a double, so the division is floating-point; 7 sectors would give a
            // step of about -51.43 degrees.
            double winkelschnitt = -1 * (360 / sectorAnzahl);//Winkelskala um Kreis zu zeichnen
            double r = durchmesser / 2;//Radius ist halber Durchmesser
            for (int i = 0; i < sectorAnzahl; i++)
            {
                //Umrechnung der Winkelfunktion
                z = r * Math.Cos(Math.PI / 180 * winkelschnitt * i);
                y = r * Math.Sin(Math.PI / 180 * winkelschnitt * i);
                runderAnker.Add(new Point2D(y, z));
            }
            return runderAnker;
        }
        #endregion // HELPER METHODS
    }
}
