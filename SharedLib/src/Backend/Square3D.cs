/*
 * Shows a flat four-cornered face in a WPF 3D scene. draw builds a mesh from the triangles
 * p0-p1-p2 and p0-p2-p3 and gives it the same material on front and back: a solid colour or a
 * tiled image from the application's resources. setFuellung and the two setYValues methods change
 * the colour or corner heights after construction and call draw again, which replaces the whole
 * model each time.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;

namespace SharedLib.Backend
{
    public class Square3D : UIElement3D
    {
        /// <summary>
        /// Corners in order around the face; draw relies on this order for its two triangles and
        /// for the texture corners.
        /// </summary>
        Point3D p0, p1, p2, p3;
        /// <summary>
        /// When not null, draw appends this path to the application pack URI to load the image.
        /// </summary>
        string textureBild;
        Color color;

        //p0...3 = Punkte = Visuelle Position im 3D Raum
        public Square3D()
        {
            p0 = new Point3D();
            p1 = new Point3D();
            p2 = new Point3D();
            p3 = new Point3D();
            // The parameterless constructor leaves the texture path null, so draw
            // uses the solid colour.
            textureBild = null;
            color = Colors.Black;
            draw();
        }
        /// <summary>
        /// color stays at default(Color), with all channels zero, so passing null for textureBild
        /// here gives a fully transparent face.
        /// </summary>
        public Square3D(Point3D p0, Point3D p1, Point3D p2, Point3D p3, string textureBild, string name = "unbenannt")
        {
            this.p0 = p0;
            this.p1 = p1;
            this.p2 = p2;
            this.p3 = p3;
            this.textureBild = textureBild;
            this.name = name;
            draw();
        }
        /// <summary>
        /// textureBild stays null, so draw uses this colour.
        /// </summary>
        public Square3D(Point3D p0, Point3D p1, Point3D p2, Point3D p3, Color color, string name = "unbenannt")
        {
            this.p0 = p0;
            this.p1 = p1;
            this.p2 = p2;
            this.p3 = p3;
            this.color = color;
            this.name = name;
            draw();
        }

        string name;
        public string Name { get { return name; } set { name = value; } }

        /// <summary>
        /// When this element gets a ModelVisual3D parent, the parent's last child (this element, if
        /// it was just appended) has its Visibility set to Collapsed and then back to its previous
        /// value.
        /// </summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            object parent = VisualTreeHelper.GetParent(this);
            if (parent != null && parent is ModelVisual3D)
            {
                Visual3D v = ((ModelVisual3D)parent).Children.Last();

                if (v is Square3D)
                {
                    Square3D sqr = (Square3D)v;
                    Visibility vis = sqr.Visibility;
                    sqr.Visibility = Visibility.Collapsed;
                    sqr.Visibility = vis;
                }
            }
            base.OnVisualParentChanged(oldParent);
        }

        /// <summary>
        /// Only a face named ringspalt changes colour; for any other name the call does nothing.
        /// The colour shows only while textureBild is null.
        /// </summary>
        public void setFuellung(Color newValue)
        {
            if (name.Equals("ringspalt"))
            {
                color = newValue;
                draw();
            }
        }

        /// <summary>
        /// Moves every corner off the Y = 0 plane to height newValue on its own side: Y values 0,
        /// 2, -2, 0 with newValue 3 become 0, 3, -3, 0. A negative Y between -1e-18 and -1e-34
        /// fails the sign test and is set to +newValue.
        /// </summary>
        public void setYValuesBeton(double newValue)
        {
            if (Math.Abs(p0.Y) > 1e-34d)
            {
                if (p0.Y < -0.000000000000000001d)
                {
                    p0.Y = newValue * -1d;
                }
                else
                {
                    p0.Y = newValue;
                }
            }
            if (Math.Abs(p1.Y) > 1e-34d)
            {
                if (p1.Y < -0.000000000000000001d)
                {
                    p1.Y = newValue * -1d;
                }
                else
                {
                    p1.Y = newValue;
                }
            }
            if (Math.Abs(p2.Y) > 1e-34d)
            {
                if (p2.Y < -0.000000000000000001d)
                {
                    p2.Y = newValue * -1d;
                }
                else
                {
                    p2.Y = newValue;
                }
            }
            if (Math.Abs(p3.Y) > 1e-34d)
            {
                if (p3.Y < -0.000000000000000001d)
                {
                    p3.Y = newValue * -1d;
                }
                else
                {
                    p3.Y = newValue;
                }
            }
            draw();
        }

        /// <summary>
        /// Keeps corners whose Y equals startwert and moves all others to newValue: startwert 0, Y
        /// values 0, 0, 5, 5 and newValue 7 give 0, 0, 7, 7.
        /// </summary>
        public void setYValuesAnbauteil(double startwert, double newValue)
        {
            if (dEquals(p0.Y, startwert) == false)
            {
                p0.Y = newValue;
            }
            if (dEquals(p1.Y, startwert) == false)
            {
                p1.Y = newValue;
            }
            if (dEquals(p2.Y, startwert) == false)
            {
                p2.Y = newValue;
            }
            if (dEquals(p3.Y, startwert) == false)
            {
                p3.Y = newValue;
            }
            draw();
        }
        /// <summary>
        /// Both triangles share the diagonal p0-p2, so the corners must run around the edge of a
        /// convex face for the two triangles to cover it. Texture coordinates put the image's
        /// bottom-left at p0, bottom-right at p1, top-right at p2 and top-left at p3.
        /// </summary>
        public void draw()
        {
            MeshGeometry3D m = new MeshGeometry3D();
            m.Positions.Add(p0);
            m.Positions.Add(p1);
            m.Positions.Add(p2);
            m.Positions.Add(p3);
            m.TriangleIndices.Add(0);
            m.TriangleIndices.Add(1);
            m.TriangleIndices.Add(2);
            m.TriangleIndices.Add(0);
            m.TriangleIndices.Add(2);
            m.TriangleIndices.Add(3);
            m.TextureCoordinates.Add(new Point(0, 1));
            m.TextureCoordinates.Add(new Point(1, 1));
            m.TextureCoordinates.Add(new Point(1, 0));
            m.TextureCoordinates.Add(new Point(0, 0));
            m.Normals.Add(CalculateNormal(p0, p1, p2));
            m.Normals.Add(CalculateNormal(p0, p2, p3));
            Material mat = null;
            Material matb = null;
            if (textureBild == null)
            {
                mat = new DiffuseMaterial(new SolidColorBrush(color));
                matb = new DiffuseMaterial(new SolidColorBrush(color));
            }
            else
            {
                ImageBrush ib = new ImageBrush(new BitmapImage(new System.Uri("pack://application:,,,/" + textureBild))) { TileMode = System.Windows.Media.TileMode.Tile, ViewportUnits = System.Windows.Media.BrushMappingMode.Absolute };
                mat = new DiffuseMaterial(ib);
                matb = new DiffuseMaterial(ib);
            }

            GeometryModel3D gm = new GeometryModel3D(m, mat);
            gm.BackMaterial = matb;
            this.Visual3DModel = gm;
        }
        /// <summary>
        /// Normal of triangle a, b, c as the normalised cross product of (b - a) and (c - b), which
        /// equals (b - a) × (c - a). Coincident or collinear points give a zero-length vector, and
        /// the divisions then yield NaN components; this happens with the parameterless
        /// constructor, where all corners are at the origin.
        /// </summary>
        private Vector3D CalculateNormal(Point3D a, Point3D b, Point3D c)
        {
            // Vektoren berechnen, die von Punkt a nach b und von Punkt b nach c zeigen
            Vector3D v1 = new Vector3D(b.X - a.X, b.Y - a.Y, b.Z - a.Z);
            Vector3D v2 = new Vector3D(c.X - b.X, c.Y - b.Y, c.Z - b.Z);

            // Kreuzprodukt der beiden Vektoren berechnen
            Vector3D normal = Vector3D.CrossProduct(v1, v2);

            // Normalenvektor auf Länge 1 normieren
            double length = Math.Sqrt(normal.X * normal.X + normal.Y * normal.Y + normal.Z * normal.Z);
            normal.X /= length;
            normal.Y /= length;
            normal.Z /= length;

            return normal;
        }

        /// <summary>
        /// The tolerance of 1e-36 is far below the spacing of doubles near ordinary values, so for
        /// d2 = 1 this acts as exact equality; only values very close to zero can differ and still
        /// compare equal.
        /// </summary>
        private static bool dEquals(double d1, double d2)
        {
            if (d1 <= d2 + 1e-36d && d1 >= d2 - 1e-36d)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
