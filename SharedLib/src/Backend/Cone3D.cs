/*
 * Builds a cone as a clickable WPF 3D element. The constructor stores radius, axis, angle, centre
 * and colour, then calls draw. draw turns a 20-point base ring from createCircle into a triangle
 * mesh, rotates it about the axis, moves it to the centre and sets it as the element's model. A
 * double left click is passed up to the parent when that parent is a Kraftpfeil, Lastpfeile or
 * Momentenpfeil, together with the cone, the text "doppelClick" and the event.
 */
using SharedLib.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace SharedLib.Backend
{

    public class Cone3D : UIElement3D
    {
        private string name;
        private Color color;
        private double angle;
        private double radius;
        private Vector3D axis;
        private Point3D center;
        public Color Color { get => color; set => color = value; }

        /// <summary>
        /// Runs when the cone is attached to or removed from a visual parent. Under a ModelVisual3D
        /// it takes the parent's last child, and if that is a Polygon3D, sets its Visibility to
        /// Collapsed and straight back to its old value, so the final value is unchanged. Base
        /// handling runs afterwards.
        /// </summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            DependencyObject parent = VisualTreeHelper.GetParent(this);
            if (parent != null && parent is ModelVisual3D)
            {
                Visual3D visual3D=((ModelVisual3D)parent).Children.Last();
                if (visual3D is Polygon3D)
                {
                    Polygon3D polygon3D = (Polygon3D)visual3D;
                    Visibility originalVisibility = polygon3D.Visibility;
                    polygon3D.Visibility = Visibility.Collapsed;
                    polygon3D.Visibility = originalVisibility;
                }
            }
            base.OnVisualParentChanged(oldParent);
        }

        /// <summary>
        /// With zero radius the height and every ring point are zero too, so draw produces a mesh
        /// whose positions all coincide at the origin.
        /// </summary>
        public Cone3D() { radius = 0; angle = 0; color = Colors.Black; draw(false); }
        /// <summary>
        /// angle is in degrees, as AxisAngleRotation3D expects. dyna is handed to draw and puts the
        /// apex on the other side of the base.
        /// </summary>
        public Cone3D(double radius, Vector3D axis, Point3D center, Color color, double angle = 0, bool dyna = false, string name = "unbenannt")
        {
            this.name = name;
            this.radius = radius;
            this.axis = axis;
            this.angle = angle;
            this.center = center;
            this.color = color;
            this.draw(dyna);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // ClickCount 2 is the second click of a double click. Single clicks are ignored, and
            // no branch sets e.Handled.
            if (e.ClickCount == 2)
            {
                DependencyObject parent = VisualTreeHelper.GetParent(this);
                if (parent is Kraftpfeil)
                {
                    ((Kraftpfeil)parent).empfangeKindBenachrichtigung(this, "doppelClick", e);
                }
                else if (parent is Lastpfeile)
                {
                    ((Lastpfeile)parent).empfangeKindBenachrichtigung(this, "doppelClick", e);
                }
                else if (parent is Momentenpfeil)
                {
                    ((Momentenpfeil)parent).empfangeKindBenachrichtigung(this, "doppelClick", e);
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole model from the current fields. The Color setter only stores the
        /// value, so a colour change shows only after draw runs again.
        /// </summary>
        public void draw(bool dyna)
        {
            MeshGeometry3D mesh = new MeshGeometry3D();
            GeometryModel3D geo = new GeometryModel3D();



            // The cone's height is five times the base radius. For example, radius 2 puts the apex
            // 10 units up the local Y axis, and with dyna 10 units down instead.
            double länge = radius * 5;
            if (dyna)
            {
                länge = radius * -5;
            }


            // A diameter of 2*radius yields a ring of the given radius, with 20 points in the
            // local XZ plane.
            List<Point2D> kreis = createCircle(2 * radius, 20);
            List<Point3D> point3Ds = new List<Point3D>();

            // Index 0 is the base centre and index 1 the apex. Ring points start at index 2, and
            // the first ring point is appended again at the end so the last sector closes the
            // ring.
            point3Ds.Add(new Point3D(0, 0, 0));
            point3Ds.Add(new Point3D(0, länge, 0));

            for (int i = 0; i < kreis.Count; i++)
            {
                point3Ds.Add(new Point3D(kreis[i].X, 0, kreis[i].Y));
            }
            point3Ds.Add(new Point3D(kreis[0].X, 0, kreis[0].Y));



            for (int i = 0; i < point3Ds.Count; i++)
            {
                mesh.Positions.Add(point3Ds[i]);
                // For each ring point i, two triangles are added: (0, i, i+1) for the base cap and
                // (1, i+1, i) for the side, in opposite vertex order. With the apex at +Y, the
                // base cap's front face points to -Y.
                if (i > 1)
                {
                    mesh.TriangleIndices.Add(0);
                    mesh.TriangleIndices.Add(i);
                    mesh.TriangleIndices.Add(i + 1);
                    mesh.Normals.Add(new Vector3D(0, 1, 0));
                    mesh.TriangleIndices.Add(1);
                    mesh.TriangleIndices.Add(i + 1);
                    mesh.TriangleIndices.Add(i);
                }
                mesh.Normals.Add(new Vector3D(0, 1, 0));

            }

            geo.Geometry = mesh;

            // Rotation comes before translation, so the cone turns about its base centre (the
            // local origin) and is then moved so that base centre lands on center.
            Transform3DGroup transform = new Transform3DGroup();
            transform.Children.Add(new RotateTransform3D(new AxisAngleRotation3D(axis, angle)));
            transform.Children.Add(new TranslateTransform3D(new Vector3D(center.X, center.Y, center.Z)));
            geo.Transform = transform;

            var colorbrush = new SolidColorBrush(this.color);
            // Only a front material is set, so triangles seen from behind are not drawn.
            geo.Material = new DiffuseMaterial(colorbrush);

            Visual3DModel = geo;
        }
        private static List<Point2D> createCircle(double durchmesser, double sectorAnzahl)
        {
            List<Point2D> retVar = new List<Point2D>();

            double x, y;


            // The step is in negative degrees per sector: 20 sectors give -18°, and the loop
            // converts each multiple to radians.
            double winkel = -360 / sectorAnzahl;
            double radius = durchmesser / 2;

            for (int i = 0; i < sectorAnzahl; i++)
            {
                // Cosine goes to y and sine to x. So point 0 is (0, r), and for diameter 2 with 20
                // sectors, point 1 is about (-0.309, 0.951). The list holds sectorAnzahl points
                // and does not repeat the first.
                y = radius * Math.Cos((Math.PI / 180) * winkel * i);
                x = radius * Math.Sin((Math.PI / 180) * winkel * i);
                retVar.Add(new Point2D(x, y));
            }

            return retVar;
        }
    }
}
