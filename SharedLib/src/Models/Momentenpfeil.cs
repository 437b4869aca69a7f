/*
 * Builds a 3D moment arrow as a WPF ModelVisual3D from a Torus3D with a Cone3D at its Startpunkt.
 * When dyna is set, a second Cone3D is added at its Endpunkt, and every part uses the arrow's
 * color. The full constructor stores its arguments, builds the parts and then places the whole
 * group with a rotation followed by a translation. Mouse notifications from child parts come in
 * through empfangeKindBenachrichtigung and are passed up to a Lastpfeile parent in the visual
 * tree.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;

using SharedLib.Backend;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SharedLib.Models
{
    public class Momentenpfeil : ModelVisual3D
    {
        #region Membervariablen

        /// <summary>
        /// Static, so each new arrow's setSzene replaces the light instances shared by every
        /// Momentenpfeil.
        /// </summary>
        private static DirectionalLight myDirectionalLight;
        private static DirectionalLight myDirectionalLightBack;
        public int serialID;
        /// <summary>
        /// Starts at 842 and is incremented by each construction outside the designer, so every
        /// arrow gets a distinct serialID within the process.
        /// </summary>
        private static int classSerial = 842;

        private string name;
        private Vector3D axis;
        private double angle;
        private Vector3D center;
        private Color color;
        #endregion

        #region PUBLIC PROPERTIES

        public Color Color
        {
            get { return color; }
            // Only stores the value; parts already built keep the color they were created with,
            // because zeichneBauteil reads it only during construction.
            set { color = value; }
        }
        #endregion //PUBLIC PROPERTIES


        /// <summary>
        /// Hands the notification to the direct visual parent, with this arrow as sender, but only
        /// when that parent is a Lastpfeile; with any other parent or none it is dropped.
        /// </summary>
        public void empfangeKindBenachrichtigung(object sender, string eventName, MouseButtonEventArgs e)
        {
            DependencyObject parent = VisualTreeHelper.GetParent(this);
            if (parent is Lastpfeile)
            {
                ((Lastpfeile)parent).empfangeKindBenachrichtigung(this, eventName, e);
            }
        }

        /// <summary>
        /// Replaces the whole Transform. Group children apply in order, so the arrow is first
        /// rotated about the origin by winkel degrees around achse and then moved to position.
        /// Example: axis (0,0,1), 90 degrees and position (10,0,0) take local point (1,0,0) to
        /// (0,1,0) and then to (10,1,0).
        /// </summary>
        public void positioniereBauteil(Vector3D achse, double winkel, Vector3D position)
        {
            Transform3DGroup group = new Transform3DGroup();
            group.Children.Add(new RotateTransform3D(new AxisAngleRotation3D(achse, winkel)));
            group.Children.Add(new TranslateTransform3D(position));

            this.Transform = group;
        }

        /// <summary>
        /// Axis, angle and center are not set here and no transform is applied; color stays
        /// default(Color), so the parts get all-zero color channels.
        /// </summary>
        public Momentenpfeil() //Konstruktor für XAML erforderlich
        {
            //Konstruktoraufruf wenn im Designer:
            if (DesignerProperties.GetIsInDesignMode(this)) { return; }

            serialID = classSerial++;
            this.Content = setSzene();
            zeichneBauteil(false);
        }

        /// <summary>
        /// The fields are assigned before zeichneBauteil because it reads color, and
        /// positioniereBauteil runs last so the transform covers the finished parts.
        /// </summary>
        public Momentenpfeil(Vector3D axis, double angle, Vector3D center, Color color, bool dyna = false, string name = "") //Konstruktor drehender Pfeil
        {
            if (DesignerProperties.GetIsInDesignMode(this)) { return; }

            serialID = classSerial++;
            this.axis = axis;
            this.center = center;
            this.name = name;
            this.angle = angle;
            this.color = color;
            this.Content = setSzene();
            zeichneBauteil(dyna);
            positioniereBauteil(axis, angle, center);
        }


        /// <summary>
        /// Returns an empty Model3DGroup that becomes Content; the two directional lights are set
        /// up on the static fields.
        /// </summary>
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


        private void zeichneBauteil(bool dyna)
        {
            //torus1
            Torus3D entegrierterTorus = new Torus3D(25, new Vector3D(0, 0, 0), new System.Windows.Media.Media3D.Point3D(0, 0, 0),
                color, 0, "unbenannt");
            Children.Add(entegrierterTorus);

            //Kegel
            Cone3D entegrierterCone1 = new Cone3D(3, new Vector3D(0, 0, 1), entegrierterTorus.Startpunkt, Color, 160, false, "unbenannt");
            // The first cone is anchored at the torus' Startpunkt, so it moves with the torus
            // geometry rather than with fixed coordinates.
            Children.Add(entegrierterCone1);

            // Only a dynamic arrow gets the second cone at Endpunkt, so a default arrow has two
            // children and a dynamic one three.
            if (dyna)
            {
                Cone3D entegrierterCone2 = new Cone3D(3, new Vector3D(0, 0, 1), entegrierterTorus.Endpunkt, Color, 270, false, "unbenannt");
                Children.Add(entegrierterCone2);
            }
        }
        #region HELPER METHODS

        /// <summary>
        /// Returns true when both values are doubles within 1e-36 of each other, or both are bools
        /// with the same value; mixed or other types give false. Example: (10.0, 10.0) is true and
        /// (10.0, true) is false.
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
        

        private static Random zufall = new();
        #endregion // HELPER METHODS
    }
}
