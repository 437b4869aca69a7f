using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace SharedLib.Models
{
    /// <summary>
    /// Klasse, dient Felder zu representieren. Sie wird bei einem Mouseevent aufgerufen. ist Sie erfolgreich werdern Felder rot markiert
    /// Bei MouseLeftButtonUp wird der Rand der entsprechenden Seite je nachdem welches Feld angeklickt wird umgeschaltet
    /// </summary>
    public class Triangle3D : UIElement3D
    {
        //das Attribut FeldMarkiert gilt um zu bestimmen ob die Comoponente rot markiert wird.
        public static readonly DependencyProperty FeldMarkiertProperty =
           DependencyProperty.Register("FeldMarkiert", typeof(bool), typeof(Triangle3D),
               new PropertyMetadata(false, OnFeldMarkiertPropertyChanged));


        //dieses markiert einen Punkt
        private Point3D p0, p1, p2;
        //eine Farbe kann gesetzt werden falls notwendig
        private Color color;
        //der Name der Componente
        private String name;

        
        /// <summary>
        /// dient die Farbe zu aktualiseren sobald es eine veränderung im Darstellung kommt.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnFeldMarkiertPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            bool oldValue = (bool)e.OldValue;
            bool newValue = (bool)e.NewValue;

            // Skips the redraw when the value is set to what it already was.
            if (oldValue != newValue)
            {
                // Hover turns the triangle red; leaving always resets it to black, not to a color
                // passed to the constructor.
                if (newValue)
                {
                    // Das Attribut FeldMarkiert wurde auf true gesetzt
                    // Färbe das Dreieck rot
                    ((Triangle3D)d).color = Colors.Red;
                    ((Triangle3D)d).draw();
                }
                else
                {
                    ((Triangle3D)d).color = Colors.Black;
                    ((Triangle3D)d).draw();
                }
            }

        }

        /// <summary>
        /// Erzeugt ein Dreieck mit Standardpunkten in schwarzer Farbe.
        /// </summary>
        public Triangle3D()
        {
            p0 = new Point3D();
            p1 = new Point3D();
            p2 = new Point3D();
            color = Colors.Black;
            name = "";
            // Draws once at creation so the element has a model even before any points are set.
            draw();
        }

        /// <summary>
        /// Markiert das Dreieck.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            this.FeldMarkiert = true;
            // Marking the event handled keeps one hover from highlighting further elements on the
            // routed path.
            e.Handled = true; // Stoppt die Ereignisweiterleitung an untergeordnete Komponenten
        }
        /// <summary>
        /// Hebt die Markierung des Dreiecks auf.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
           this.FeldMarkiert = false;
            e.Handled = true; // Stoppt die Ereignisweiterleitung an untergeordnete Komponenten
        }
        /// <summary>
        /// Beim loslassen der linken Maustaste wird der Rand der angeklickten Seite umgeschaltet.
        /// Abhängig vom angeclickten Feld wird die Entsprechende Aktion ausgewählt.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // A null name can only come from the setter or the constructor, since the default
            // constructor sets an empty string.
            if (this.name == null)
            {
                return;
            }

            // Only the four edge triangles react to a click; any other name leaves the edge
            // settings unchanged.
            if (this.name.Equals("linksD") ||
                this.name.Equals("rechtsD") ||
                this.name.Equals("vorneD") ||
                this.name.Equals("hintenD"))
            {
                // Defaults to the left edge, which is the value passed on when the name is
                // "linksD".
                string rand = "randLinks";
                if (this.name.Equals("linksD"))
                {
                    sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked = !sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked;
                }

                if (this.name.Equals("rechtsD"))
                {
                    rand = "randRechts";
                    sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked = !sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked;
                }

                // This is a new if chain, so a "rechtsD" click has already set rand and is not
                // affected by the branches below.
                if (this.name.Equals("hintenD"))
                {
                    rand = "randOben";
                    sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked = !sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked;
                }
                else if (this.name.Equals("vorneD"))
                {
                    rand = "randUnten";
                    sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked = !sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked;
                }

                // The action always runs after the toggle, so it sees the flipped checked state.
                Actions.RaenderAction raenderAction = new Actions.RaenderAction();
                raenderAction.Execute(rand);
            }
        }
        /// <summary>
        /// Setzt die Sichtbarkeit des letzten Dreiecks im Elternelement neu, damit es neu dargestellt wird.
        /// </summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            var parent = VisualTreeHelper.GetParent(this);
            if (parent != null && parent is ModelVisual3D)
            {
                // Only the last child of the parent visual is refreshed, which need not be this
                // triangle.
                var last = ((ModelVisual3D)parent).Children.Last();
                if (last is Triangle3D)
                {
                    Triangle3D model = (Triangle3D)last;
                    var temp = model.Visibility;
                    // Collapsing and restoring the previous visibility forces the model to be
                    // redrawn without changing its final state.
                    model.Visibility = System.Windows.Visibility.Collapsed;
                    model.Visibility = temp;
                }
            }
            base.OnVisualParentChanged(oldParent);
        }
        /// <summary>
        /// The color given here is shown until the first hover, after which the triangle returns to
        /// black.
        /// </summary>
        public Triangle3D(Point3D p0, Point3D p1, Point3D p2, Color color, String name)
        {
            this.p0 = p0;
            this.p1 = p1;
            this.p2 = p2;
            this.color = color;
            this.name = name;
            draw();
        }
        public bool FeldMarkiert
        {
            get { return (bool)GetValue(FeldMarkiertProperty); }
            set { SetValue(FeldMarkiertProperty, value); }
        }

        public String Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Erzeugt aus den drei Punkten ein Meshgeometry mit der gesetzten Farbe und setzt es als Modell.
        /// </summary>
        public void draw()
        {
            MeshGeometry3D mesh = new MeshGeometry3D();

            mesh.Positions.Add(p0);
            mesh.Positions.Add(p1);
            mesh.Positions.Add(p2);

            // Indices 0, 2, 1 set the winding order and so decide which side of the triangle faces
            // the camera and is lit.
            mesh.TriangleIndices.Add(0);
            mesh.TriangleIndices.Add(2);
            mesh.TriangleIndices.Add(1);
            mesh.TextureCoordinates.Add(new Point(0, 0));
            mesh.TextureCoordinates.Add(new Point(1, 0));
            // The second and third vertices share one texture coordinate; with a solid color brush
            // this has no visible effect.
            mesh.TextureCoordinates.Add(new Point(1, 0));

            // A new brush and mesh are built on every call, so changing the color only takes
            // effect after draw runs.
            Material material = new DiffuseMaterial(new SolidColorBrush(color));

            GeometryModel3D model = new GeometryModel3D(mesh, material);

            this.Visual3DModel = model;
        }

    }
}
