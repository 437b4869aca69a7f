using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;

namespace SharedLib.Backend
{
    /// <summary>
    /// Ebene Fläche aus einem Punktzug für die 3D-Ansicht (z.B. Deckel und Boden von Dübel, Mutter, Profil oder Beton).
    /// Die Fläche wird als Dreiecksfächer um den ersten Punkt gezeichnet; beide Seiten erhalten dasselbe Material.
    /// </summary>
    public class Polygon3D : UIElement3D
    {
        private List<Point3D> punkte;
        private string textureBild;
        private Color color;

        /// <summary>
        /// Die Punktliste wird als Referenz gespeichert, nicht kopiert.
        /// </summary>
        public Polygon3D(ref List<Point3D> punkte, string textureBild, string name = "unbenannt")
        {
            this.punkte = punkte;
            this.textureBild = textureBild;
            draw();
        }

        /// <summary>
        /// textureBild bleibt null, daher wird mit der Farbe gefüllt.
        /// </summary>
        public Polygon3D(ref List<Point3D> punkte, Color color, string name = "unbenannt")
        {
            this.punkte = punkte;
            this.color = color;
            draw();
        }

        /// <summary>
        /// Wie bei Square3D: das letzte Element im Elternteil wird kurz ausgeblendet, damit es neu dargestellt wird.
        /// </summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            object parent = VisualTreeHelper.GetParent(this);
            if (parent is ModelVisual3D && ((ModelVisual3D)parent).Children.Last() is Polygon3D last)
            {
                Visibility vis = last.Visibility;
                last.Visibility = Visibility.Collapsed;
                last.Visibility = vis;
            }
            base.OnVisualParentChanged(oldParent);
        }

        /// <summary>
        /// Punkte mit Y gleich 0 bleiben liegen, alle anderen erhalten ±newValue mit ihrem bisherigen Vorzeichen.
        /// </summary>
        public void setYValuesBeton(double newValue)
        {
            for (int i = 0; i < punkte.Count; i++)
            {
                Point3D p = punkte[i];
                if (Math.Abs(p.Y) > 1e-34d)
                {
                    p.Y = p.Y < -0.000000000000000001d ? newValue * -1d : newValue;
                    punkte[i] = p;
                }
            }
            draw();
        }

        public void draw()
        {
            if (punkte == null || punkte.Count < 3)
            {
                return;
            }
            MeshGeometry3D m = new MeshGeometry3D();
            double minX = punkte.Min(p => p.X), maxX = punkte.Max(p => p.X);
            double minZ = punkte.Min(p => p.Z), maxZ = punkte.Max(p => p.Z);
            double vPort = Math.Max(Math.Max(maxX - minX, maxZ - minZ), 1e-9);
            foreach (Point3D p in punkte)
            {
                m.Positions.Add(p);
                m.TextureCoordinates.Add(new Point((p.X - minX) / vPort, (p.Z - minZ) / vPort));
            }
            for (int i = 1; i < punkte.Count - 1; i++)
            {
                m.TriangleIndices.Add(0);
                m.TriangleIndices.Add(i);
                m.TriangleIndices.Add(i + 1);
            }

            Material mat;
            if (textureBild == null)
            {
                mat = new DiffuseMaterial(new SolidColorBrush(color));
            }
            else
            {
                ImageBrush ib = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/" + textureBild))) { TileMode = TileMode.Tile, ViewportUnits = BrushMappingMode.Absolute };
                mat = new DiffuseMaterial(ib);
            }
            GeometryModel3D gm = new GeometryModel3D(m, mat);
            gm.BackMaterial = mat;
            this.Visual3DModel = gm;
        }
    }
}
