/*
 * Builds a flat WPF 3D ring surface between an outer and an inner point list and fills it with a
 * solid color or a tiled image. Each constructor stores the lists and calls draw, which turns them
 * into a MeshGeometry3D with texture coordinates and assigns it to Visual3DModel. The setYValues
 * methods and setFuellung change the outer points or the color and then call draw again. The Color
 * setter does not redraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;

namespace SharedLib.Backend {
    public class Ring3D : UIElement3D {
    
        /// <summary>
        /// Points are paired by index. Draw reads innenRing[i + 1] for each outer segment, so the
        /// inner list needs at least as many points as the outer list.
        /// </summary>
        private List<Point3D>    aussenRing;
        private List<Point3D>    innenRing;
        private string           textureBild;
        private string           name;
        private System.Windows.Media.Color       color;

        /// <summary>
        /// Farbe des Rings
        /// </summary>
        public System.Windows.Media.Color Color { get { return color; } set { color = value; } }

        /// <summary>
        /// Runs when this element is attached under a ModelVisual3D whose last child is a
        /// Polygon3D. That child's Visibility is set to Collapsed and then straight back, so its
        /// value ends unchanged.
        /// </summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent) {
            var parent3D = VisualTreeHelper.GetParent(this);
            if (parent3D != null && parent3D is ModelVisual3D) {
                var visual = ((ModelVisual3D)parent3D).Children.Last();
                if (visual is Polygon3D) {
                    var value = (Polygon3D)visual;
                    var visible = value.Visibility;
                    value.Visibility = System.Windows.Visibility.Collapsed;
                    value.Visibility = visible;
                }
            }
            base.OnVisualParentChanged(oldParent);
        }

        public Ring3D() {
            this.aussenRing = new List<Point3D>();
            this.innenRing = new List<Point3D>();
            this.textureBild = "";
            this.color = Colors.Black;
            this.draw();
        }

        /// <summary>
        /// The ref lists are kept as the caller's own objects, so later edits to them appear at the
        /// next draw. A non-null textureBild makes draw paint the image.
        /// </summary>
        public Ring3D(ref List<Point3D> aussenRing, ref List<Point3D> innenRing, string textureBild, string name = "unbenannt") {
            this.name                   = name;
            this.aussenRing             = aussenRing;
            this.innenRing              = innenRing;
            this.textureBild            = textureBild;
            this.draw();
        }
        /// <summary>
        /// textureBild stays null here, so draw fills both faces with the given color.
        /// </summary>
        public Ring3D(ref List<Point3D> aussenRing, ref List<Point3D> innenRing, System.Windows.Media.Color color, string name = "unbenannt") {
            this.name                   = name;
            this.aussenRing             = aussenRing;
            this.innenRing              = innenRing;
            this.color                  = color;
            this.draw();
        }
        /// <summary>
        /// Sets every outer Y to newValue, but only if no outer Y equals startwert within 1e-36.
        /// Such a point is left out of neueListe, the counts then differ, and nothing changes.
        /// Example: Y values 2, 2, 2 with startwert 0 and newValue 5 become 5, 5, 5, while Y values
        /// 0, 2, 2 stay as they are.
        /// </summary>
        public void setYValuesAnbauteil(double startwert, double newValue) {
            var neueListe = new List<Point3D>();
            if(this.aussenRing != null && this.aussenRing.Count > 0) {
                for(int i = 0; i < this.aussenRing.Count; i++) {
                    // Point3D is a struct, so poi is a copy and setting its Y leaves the list
                    // untouched. This is why a new list is built.
                    var poi = this.aussenRing.ElementAt(i);
                    if(! Ring3D.dEquals(poi.Y, startwert)) {
                        poi.Y = newValue;
                        neueListe.Add(poi);
                    }
                }
                if(neueListe.Count == this.aussenRing.Count) {
                    this.aussenRing = neueListe;
                    this.draw();
                }
            }
        }

        /// <summary>
        /// Only a ring named exactly "ringspalt" takes the new color. For any other name the call
        /// does nothing.
        /// </summary>
        public void setFuellung(System.Windows.Media.Color newValue) {
            if("ringspalt".Equals(name)) {
                this.color = newValue;
                this.draw();
            }
        }

        /// <summary>
        /// Moves each outer point to plus or minus newValue by the sign of its Y; for example,
        /// newValue 3 turns -2 and 2 into -3 and 3. A point with |Y| at most 1e-34 is dropped,
        /// which cancels the whole update as in setYValuesAnbauteil.
        /// </summary>
        public void setYValuesBeton(double newValue) {
            var neueListe = new List<Point3D>();
            if(this.aussenRing != null && this.aussenRing.Count > 0) {
                for(int i = 0; i < this.aussenRing.Count; i++) {
                    var poi = this.aussenRing.ElementAt(i);
                    if (Math.Abs(poi.Y) > 1e-34) {
                        if (poi.Y < -1e-18) {
                            poi.Y               = newValue * -1;
                        }
                        else {
                            poi.Y               = newValue;
                        }
                        neueListe.Add(poi);
                    }
                }
                if(neueListe.Count == this.aussenRing.Count) {
                    this.aussenRing = neueListe;
                    this.draw();
                }
            }
        }

        /// <summary>
        /// zeichnet die Ringfläche zwischen Außen- und Innenring
        /// </summary>
        public void draw() {
            if (this.aussenRing == null || this.aussenRing.Count == 0) {
                return;
            }
            MeshGeometry3D mesh                     = new MeshGeometry3D();
            double                      maximumX    = this.aussenRing[0].X;
            double                      minimumX    = this.aussenRing[0].X;
            double                      maximumZ    = this.aussenRing[0].Z;
            double                      minimumZ    = this.aussenRing[0].Z;

            // Segment i joins points i and i + 1 of both lists into a quad at positions 4i to 4i +
            // 3. The quad is split into triangles (4i, 4i+1, 4i+2) and (4i, 4i+2, 4i+3). No quad
            // links the last point back to the first, so a closed ring needs its first point
            // repeated at the end of both lists.
            for (int i = 0; i < this.aussenRing.Count-1; i++) {
            
                mesh.Positions.Add(this.aussenRing[i]);
                mesh.Positions.Add(this.aussenRing[i+1]);
                mesh.Positions.Add(this.innenRing[i+1]);
                mesh.Positions.Add(this.innenRing[i]);
            
                minimumX    = Math.Min(Math.Min(minimumX, this.aussenRing[i].X), Math.Min(minimumX, this.innenRing[i].X));
                maximumX    = Math.Max(Math.Max(maximumX, this.aussenRing[i].X), Math.Max(maximumX, this.innenRing[i].X));
                minimumZ    = Math.Min(Math.Min(minimumZ, this.aussenRing[i].Z), Math.Min(minimumZ, this.innenRing[i].Z));
                maximumZ    = Math.Max(Math.Max(maximumZ, this.aussenRing[i].Z), Math.Max(maximumZ, this.innenRing[i].Z));

                mesh.TriangleIndices.Add(4*i); 
                mesh.TriangleIndices.Add(4*i+1); 
                mesh.TriangleIndices.Add(4*i+2);
                mesh.TriangleIndices.Add(4*i); 
                mesh.TriangleIndices.Add(4*i+2); 
                mesh.TriangleIndices.Add(4*i+3);

                mesh.Normals.Add(this.CalculateNormal(this.aussenRing[i], this.aussenRing[i+1], this.innenRing[i+1]));
                mesh.Normals.Add(this.CalculateNormal(this.aussenRing[i], this.innenRing[i+1], this.innenRing[i]));
            }

            // The larger of the two sums of absolute extremes scales X and Z into texture
            // coordinates. Example: X from -2 to 3 and Z from -1 to 1 give 5 and 2, so vPort is 5
            // and a position at X 3, Z 1 maps to (0.6, 0.2).
            double differenceX      = Math.Abs(minimumX) + Math.Abs(maximumX);
            double differenceZ      = Math.Abs(minimumZ) + Math.Abs(maximumZ);
            Point[] tPoints         = new Point[mesh.Positions.Count];
            double vPort            = differenceX > differenceZ ? differenceX : differenceZ;

            for (int i = 0; i < tPoints.Length; i++) {
                tPoints[i]          = new Point(mesh.Positions[i].X/vPort,mesh.Positions[i].Z/vPort);
                mesh.TextureCoordinates.Add(tPoints[i]);
            }

            Material material       = null;
            Material backMaterial   = null;

            if(textureBild == null) {
                material                = new DiffuseMaterial(new System.Windows.Media.SolidColorBrush(color));
                backMaterial            = new DiffuseMaterial(new System.Windows.Media.SolidColorBrush(color));
            }
            else {
                // The path is resolved as a pack URI into the application's resources. With
                // Absolute units and the default Viewport 0,0,1,1, one tile spans one unit of
                // those texture coordinates, Tile repeats it, and both faces use the same brush.
                ImageBrush brush        = new ImageBrush(new BitmapImage(new Uri($"pack://application:,,,/{textureBild}"))) 
                                                {
                                                    TileMode        = System.Windows.Media.TileMode.Tile,
                                                    ViewportUnits   = System.Windows.Media.BrushMappingMode.Absolute,
                                                };
                material                = new DiffuseMaterial(brush);
                backMaterial            = new DiffuseMaterial(brush);
            }
            var model               = new GeometryModel3D(mesh, material);
            model.BackMaterial      = backMaterial;
            this.Visual3DModel      = model;
        }

        /// <summary>
        /// Hilfsmethode zur Berechnung der Normalen an 3 gegebenen Punkten
        /// </summary>
        private Vector3D CalculateNormal(Point3D a, Point3D b, Point3D c) {

        // Calculate vectors AB and AC
        Vector3D AB             = new Vector3D(b.X - a.X, b.Y - a.Y, b.Z - a.Z);
        // Despite its name this is c minus b. Since (b - a) x (c - b) equals (b - a) x (c - a),
        // the resulting normal is the same.
        Vector3D AC             = new Vector3D(c.X - b.X, c.Y - b.Y, c.Z - b.Z);

        // Calculate the cross product of AB and AC
        Vector3D normal         = Vector3D.CrossProduct(AB, AC);

        // Normalize the normal vector
        double length           = Math.Sqrt(normal.X * normal.X + normal.Y * normal.Y + normal.Z * normal.Z);
        normal.X               /= length;
        normal.Y               /= length;
        normal.Z               /= length;

        return normal;
    }

        /// <summary>
        /// Uses an inclusive tolerance of 1e-36, which is in practice an exact comparison for
        /// ordinary coordinates.
        /// </summary>
        private static bool dEquals(double d1, double d2) {
            if(d1 <= d2 + 1e-36 && d1 >= d2 - 1e-36) {
                return true;
            }
            return false;
        }
    }
}
