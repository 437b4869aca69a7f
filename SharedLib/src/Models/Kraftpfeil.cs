/*
 * Draws a force arrow as a 3D visual: a line along the local y axis from -25 to 25 with a cone
 * near the top, and a second cone near the bottom when the dyna flag is set. It then rotates the
 * arrow about a given axis and moves it to a given point. PfeilPositiv flips the arrow by shifting
 * the stored angle by 180 degrees and reapplying that transform, and mouse notifications are
 * passed up to a Lastpfeile parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using SharedLib.Backend;

namespace SharedLib.Models
{


    public class Kraftpfeil : ModelVisual3D
    {

        private static System.Random zufall = new System.Random();
        /// <summary>
        /// Static, so shared by all arrows; each setSzene call replaces both lights.
        /// </summary>
        private static DirectionalLight myDirectionalLight;
        private static DirectionalLight myDirectionalLightBack;

        //################################################################################
        #region Variablen


        private string name;

        /// <summary>
        /// Set by the full constructor and reused by the PfeilPositiv callback to rebuild the
        /// transform; the parameterless constructor leaves them at their defaults.
        /// </summary>
        private Vector3D axis;
        private double angle;
        private Point3D center;
        private Color color;
        //#####
        #region PfeilPositivProperty

        public static readonly DependencyProperty PfeilPositivProperty =
            DependencyProperty.Register("PfeilPositivProperty", typeof(bool), typeof(Kraftpfeil),
             new PropertyMetadata(false, new PropertyChangedCallback(OnPfeilPositivPropertyChanged)));

        
        /// <summary>
        /// Read by zeichneBauteil when the parts are created; changing it afterwards does not
        /// recolor existing parts.
        /// </summary>
        public Color Color { get => color; set => color = value; }

        private static void OnPfeilPositivPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            bool alt = (bool)e.OldValue;
            bool neu = (bool)e.NewValue;
           
            if(alt != neu)
            {
                // For example, angle 30 becomes 210 when PfeilPositiv turns true and returns to 30
                // when it turns false.
                if (neu)
                    ((Kraftpfeil)d).angle += 180;
                else
                    ((Kraftpfeil)d).angle -= 180;
               
            }            
            ((Kraftpfeil)d).positioniereBauteil(((Kraftpfeil)d).axis, ((Kraftpfeil)d).angle, ((Kraftpfeil)d).center);

        }
        public void empfangeKindBenachrichtigung(object sender, string eventName, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The parent receives this arrow rather than the original sender, so a Lastpfeile
            // learns which arrow was involved; with any other parent or none, the notification
            // ends here.
            DependencyObject parent = VisualTreeHelper.GetParent(this);
            if (parent is Lastpfeile)
            {
            
                Lastpfeile lp = (Lastpfeile)parent;
                lp.empfangeKindBenachrichtigung(this, eventName, e);
            }
          
        }

        public bool PfeilPositiv
        {
            get
            {
                return (bool)GetValue(PfeilPositivProperty);
            }
            set
            {
                SetValue(PfeilPositivProperty, value); // OnPfeilPositivPropertyChanged()
            }
        }


        //#####
        #endregion

        private static int classSerial = 42;
        /// <summary>
        /// Assigned from classSerial in both constructors before the design-mode check, so arrows
        /// are numbered 42, 43, 44 and so on in creation order.
        /// </summary>
        public int serialID;



        #endregion

        //################################################################################
        #region Methoden
        public void positioniereBauteil(Vector3D achse, double winkel, Point3D position)
        {

            Transform3DGroup transformGroup = new Transform3DGroup();

            // Transform3DGroup applies its children in order: the arrow is first rotated about its
            // local origin, the midpoint of its line, and then moved; in reverse order the
            // rotation would swing it around the scene origin.
            transformGroup.Children.Add(new RotateTransform3D(new AxisAngleRotation3D(achse, winkel)));   // winkel
            transformGroup.Children.Add(new TranslateTransform3D(new Vector3D(position.X, position.Y, position.Z)));              // ubsteckungspunkt

            this.Transform = transformGroup;


        }



        public bool IsHitTestVisible()
        {
            return true;
        }
        #endregion

        public static readonly DependencyProperty IsHitTestVisibleProperty =
            DependencyProperty.Register("IsHitTestVisible", typeof(bool), typeof(Kraftpfeil),
              new PropertyMetadata(true));


        #region Konstruktoren

        public Kraftpfeil()
        {
			serialID = classSerial++;
		    if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }            
            
        }

        public Kraftpfeil(Vector3D axis, double angle, Point3D center, Color color, bool dyna = false, string name = "")
        {
			serialID = classSerial++;
		    // In the designer the arrow gets a serial number but no content, parts or transform.
		    if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            this.axis = axis;
            this.center = center;
            this.name = name;
            this.angle = angle;
            this.color = color;
            this.Content = setSzene();

        
            zeichneBauteil(dyna);
          
            positioniereBauteil(axis, angle, center);
        }
        #endregion

        private Model3DGroup setSzene()
        {
            // Declare scene objects.
            Model3DGroup myModel3DGroup = new Model3DGroup();

            myDirectionalLight = new DirectionalLight();
            myDirectionalLight.Color = (Color)ColorConverter.ConvertFromString("#303030");
            myDirectionalLight.Direction = new Vector3D(-300, -500, -300);

            myDirectionalLightBack = new DirectionalLight();
            myDirectionalLightBack.Color = (Color)ColorConverter.ConvertFromString("#2e2e2e");
            myDirectionalLightBack.Direction = new Vector3D(1000, 2000, 1000);

            return myModel3DGroup;
        }

        private void zeichneBauteil(bool dyna)
        {

            List<Point3D> _Huellpunkte = new List<Point3D>();
                _Huellpunkte.Add(new Point3D(0, -25, 0));
                _Huellpunkte.Add(new Point3D(0, 25, 0));

                Linie3D linie = new Linie3D(ref  _Huellpunkte, 1, Color, 2, "", "yz", false);
                this.Children.Add(linie);

                // Placed at y = 20 with axis (0,1,0), inside the upper end of the line at y = 25.
                Cone3D cone = new Cone3D(4, new Vector3D(0, 1, 0), new Point3D(0, 20, 0), Color, 0, false, "unbenannt");
                this.Children.Add(cone);
            if (dyna)
            {
                // Added only for dyna arrows, at y = -20 near the lower end.
                Cone3D cone2 = new Cone3D(4, new Vector3D(0, 1, 0), new Point3D(0, -20, 0), Color, 0, true, "unbenannt");
                this.Children.Add(cone2);

            }





        }


    }

}
