/*
 * Builds a WPF 3D element showing an open arc of a torus-shaped tube, coloured with a solid
 * diffuse brush. The ring has radius `radius` and the tube has radius 0.6. The mesh is rotated
 * about `axis` by `angle` and then moved to `center`. Both constructors call draw, which also
 * records the first and last generated vertices in Startpunkt and Endpunkt. A double click is
 * passed to the visual parent when that parent is one of three arrow model types. When the element
 * is attached to a ModelVisual3D, a Polygon3D in the last child slot has its Visibility set to
 * Collapsed and then restored.
 */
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
    public class Torus3D : UIElement3D
    {
        #region variablen
        private string name;
        private System.Windows.Media.Color color;
        private double radius;
        private double angle;
        private Vector3D axis;
        private Point3D center;
        private Point3D startpunkt = new Point3D();
        private Point3D endpunkt = new Point3D();

        /// <summary>
        /// Setting Color only stores it; the existing model keeps its old brush until draw runs
        /// again.
        /// </summary>
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }


        public Point3D Startpunkt
        {
            get { return this.startpunkt; }
            set { startpunkt = value; }
        }

        public Point3D Endpunkt
        {
            get { return this.endpunkt; }
            set { endpunkt = value; }
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            // When the last child of the new ModelVisual3D parent is a Polygon3D, its Visibility
            // is set to Collapsed and then back to the value it had before.
            var VPerent = VisualTreeHelper.GetParent(this);
            if (VPerent != null && VPerent is ModelVisual3D)
            {
                var last = ((ModelVisual3D)VPerent).Children.Last();
                if (last is Polygon3D)
                {
                    Polygon3D polygon3D = (Polygon3D)last;
                    var old = polygon3D.Visibility;
                    polygon3D.Visibility = Visibility.Collapsed;
                    polygon3D.Visibility = old;
                }
            }
            base.OnVisualParentChanged(oldParent);
        }

        #endregion

        #region Konstruktoren

        public Torus3D()
        {
            radius = 0;
            color = Colors.Black;
            angle = 0;
            draw();
        }

        public Torus3D(double radius, Vector3D axis, Point3D center, System.Windows.Media.Color color, double angle = 0, String name = "unbenannt")
        {
            this.name = name;
            this.radius = radius;
            this.axis = axis;
            this.angle = angle;
            this.center = center;
            this.color = color;

            draw();
        }
        #endregion

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {            
            // Only double clicks are handled; the notification goes to whichever of the three
            // arrow types is the direct visual parent, and other parents are ignored.
            if (e.ClickCount == 2)
            {
                var parent = VisualTreeHelper.GetParent(this);
                if(parent is SharedLib.Models.Kraftpfeil)
                {
                    ((SharedLib.Models.Kraftpfeil)parent).empfangeKindBenachrichtigung(this, "doppelClick", e);
                }
                else if (parent is SharedLib.Models.Lastpfeile)
                {
                    ((SharedLib.Models.Lastpfeile)parent).empfangeKindBenachrichtigung(this, "doppelClick", e);
                }
                else if (parent is SharedLib.Models.Momentenpfeil)
                {
                    ((SharedLib.Models.Momentenpfeil)parent).empfangeKindBenachrichtigung(this, "doppelClick", e);
                }
            }
        }


        public void draw()
        {
            MeshGeometry3D torusMesh = new MeshGeometry3D();
            GeometryModel3D torusModel = new GeometryModel3D();

            // Kreisaufloesung
            int sectorenH = 12;
            int sectorenO = 30;
            double outerRadius = 0.6;

            // One extra vertex per ring closes the seam: j runs 0 to 12, so the vertex at 2π
            // repeats the one at 0, giving 13 vertices per cross-section.
            int totalSectorsH = sectorenH + 1;
            int totalSectorsO = sectorenO + 1;
            float angle1 = 0;
            float angle2 = 0;
            float delta_angle1 = 2 * (float)Math.PI / sectorenO;
            float delta_angle2 = 2 * (float)Math.PI / sectorenH;

            // The loop stops at 21 of the 30 steps of 12°, so the tube sweeps 0° to 240° and gives
            // 21 × 13 = 273 positions.
            for (int i = 0; i < totalSectorsO - 10; i++)
            {
                angle1 = delta_angle1 * i;
                for (int j = 0; j < totalSectorsH; j++)
                {
                    angle2 = delta_angle2 * j;
                    // Standard torus parametrisation: (R + r·cos φ)·cos θ, (R + r·cos φ)·sin θ,
                    // r·sin φ, with R = radius, r = 0.6, θ = angle1 and φ = angle2.
                    double x = ((float)Math.Cos(angle1) * (radius + outerRadius * (float)Math.Cos((float)angle2)));
                    double y = ((float)Math.Sin(angle1) * (radius + outerRadius * (float)Math.Cos((float)angle2)));
                    double z = (outerRadius * (float)Math.Sin((float)angle2));

                    // The assignment repeats for every j of the first ring, so the last one wins:
                    // with radius 2, Startpunkt ends at about (2.6, 0, 0) in local mesh
                    // coordinates.
                    if (i == 0)
                    {
                        this.Startpunkt = new Point3D(x, y, z);
                    }


                    torusMesh.Positions.Add(new Point3D(x, y, z));
                    // Overwritten for every vertex, so it ends at i = 20, j = 12: with radius 2
                    // that is about (−1.3, −2.25, 0), before the rotation and translation are
                    // applied.
                    this.Endpunkt = new Point3D(x, y, z);
                }
            }


            // Each grid cell, from ring i to ring i+1 and from tube step j to j+1, is split into
            // two triangles, (a, b, c) and (b, d, c).
            for (int i = 0; i < sectorenO; i++)
            {
                for (int j = 0; j < sectorenH; j++)
                {
                    // Vertex index of ring i, step j in the row-major grid with 13 vertices per
                    // ring, for example i = 1, j = 2 gives 15.
                    Int16 a = (Int16)(j + i * totalSectorsH);
                    Int16 b = (Int16)(j + 1 + i * totalSectorsH);
                    Int16 c = (Int16)(j + (i + 1) * totalSectorsH);
                    Int16 d = (Int16)(j + 1 + (i + 1) * totalSectorsH);
                    torusMesh.TriangleIndices.Add(a);
                    torusMesh.TriangleIndices.Add(b);
                    torusMesh.TriangleIndices.Add(c);
                    torusMesh.TriangleIndices.Add(b);
                    torusMesh.TriangleIndices.Add(d);
                    torusMesh.TriangleIndices.Add(c);
                }
                torusMesh.Normals.Add(new Vector3D(0, 1, 0));
            }

            torusModel.Geometry = torusMesh;


            // The rotation comes before the translation in the group, so the torus turns about its
            // own local origin and then moves to center.
            Transform3DGroup group1 = new Transform3DGroup();
            group1.Children.Add(new RotateTransform3D(new AxisAngleRotation3D(axis, angle)));
            group1.Children.Add(new TranslateTransform3D(new Vector3D(center.X, center.Y, center.Z)));
            torusModel.Transform = group1;

            Brush brush = new SolidColorBrush(this.color);
            torusModel.Material = new DiffuseMaterial(brush);

            // Assigning Visual3DModel replaces any model built by an earlier draw call.
            Visual3DModel = torusModel;
        }

        /// <summary>
        /// Returns sectorAnzahl points on a circle of diameter durchmesser, starting at (0, r) and
        /// stepping by −360/n degrees; for diameter 2 and n = 4 this gives about (0,1), (−1,0),
        /// (0,−1), (1,0).
        /// </summary>
        private static List<Point2D> createCircle(double durchmesser, double sectorAnzahl)
        {
            List<Point2D> punkte = new List<Point2D>();
            double x, y;
            double step = -360.0 / sectorAnzahl;
            double r = durchmesser / 2;

            for (int i = 0; i < sectorAnzahl; i++)
            {
                y = r * Math.Cos(Math.PI / 180 * step * i);
                x = r * Math.Sin(Math.PI / 180 * step * i);

                punkte.Add(new Point2D(x, y));
            }
            return punkte;
        }

    }
}
