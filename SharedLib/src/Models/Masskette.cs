/*
 * Builds a WPF 3D dimension line: from two points, a plane selector and an offset distance it
 * computes an offset direction, shifts both points along it, and turns the result into one mesh of
 * three thin boxes, a tick at each end and the main line between them. Both constructors call
 * draw, which gets the offset from berechneEinheitsvektor and then calls drawLinie three times on
 * one shared MeshGeometry3D. Each box finds its own vertex range from its index argument, and
 * drawLinie uses berechneEinheitsvektor1 for the box's cross-section. draw also stores a label
 * point in Mittelpunkt and rewrites the ebene field, so it both reads and changes instance state.
 */
using SharedLib.Models;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Linq;

namespace SharedLib.Models
{
    public class Masskette : UIElement3D
    {
        #region Felder und Eigenschaften

        // Felder
        private Point3D p0;
        private Point3D p1;
        /// <summary>
        /// Plane selector read by draw. "x" and "z" pick a perpendicular offset and any other value
        /// falls back to a fixed direction; draw replaces "x" and "z" with "xz" after using them.
        /// </summary>
        private string ebene;
        /// <summary>
        /// Distance the main line is shifted from p0 and p1 along the offset direction; 0 puts it
        /// on the points themselves.
        /// </summary>
        private double abstand;
        /// <summary>
        /// Set by draw to the main line's midpoint moved 20 units further out; drawing does not
        /// read it.
        /// </summary>
        private Point3D mittelpunkt;
        private Color color;
        private string name;

        // Eigenschaften
        public string Name { get => name; set => name = value; }
        public Point3D Mittelpunkt { get => mittelpunkt; set => mittelpunkt = value; }
        #endregion Felder und Eigenschaften


        /// <summary>
        /// Methode zur Anzeige bei Laden aus XMLFile 
        /// </summary>
        /// <param name="oldParent"></param>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            // Since the parent is a ModelVisual3D holding this element among its Children, Last()
            // has at least one child to return, though it need not be this instance. The
            // Visibility of that child is set to Collapsed and then back to its previous value.
            var parent = VisualTreeHelper.GetParent(this);
            if (parent != null && parent is ModelVisual3D)
            {
                var entity3d = ((ModelVisual3D)parent).Children.Last();
                if (entity3d is Masskette)
                {
                    Masskette cv = (Masskette)entity3d;
                    Visibility visib = cv.Visibility;
                    cv.Visibility = Visibility.Collapsed;
                    cv.Visibility = visib;
                }
            }
            base.OnVisualParentChanged(oldParent);
        }

        #region Construktoren

        /// <summary>
        /// Standartconstruktor
        /// </summary>
        public Masskette()
        {
            // With abstand 0, both points at the origin and ebene null, the draw call below takes
            // the fallback direction (1,0,1), so the ticks run from (-12,0,-12) to (12,0,12).
            this.abstand = 0.0;
            this.ebene = null;
            this.color = Colors.Black;
            this.p0 = new Point3D();
            this.p1 = new Point3D();
            this.name = null;
            draw();
        }

        /// <summary>
        /// Every field must be set before draw, because draw reads all of them. The default ebene
        /// "xz" is not a case in berechneEinheitsvektor, so unless "x" or "z" is passed, the offset
        /// goes along (1,0,1).
        /// </summary>
        public Masskette(Point3D p0, Point3D p1, Color color, string ebene="xz", double abstand = 100, string name="unbenannt")
        {
            this.p0 = p0;
            this.p1 = p1;
            this.abstand = abstand;
            this.color = color;
            this.name = name;
            this.ebene = ebene;
            draw();
        }

        #endregion Construktoren
        /// <summary>
        /// berechnet die Einheitsvektoren des Abstand
        /// nach xz-Ebene
        /// </summary>
        /// <param name="pA">Punkt 1</param>
        /// <param name="pB">Punkt 2</param>
        /// <returns>[einheitsvektor]</returns>
        public Point3D berechneEinheitsvektor(Point3D pA, Point3D pB, string ebene)
        {
            Point3D einheitsvektor = new Point3D(0, 0, 0);
            Point3D endvektor = new Point3D(0, 0, 0);
            // Only the X and Z parts of this difference are used below, so a change in Y alone
            // does not affect the result.
            Point3D vektor = new Point3D(pB.X - pA.X, pB.Y - pA.Y, pB.Z - pA.Z);
            double lengthVektor = 0;
            switch (ebene)
            {
                case "x":
                    // (-dz, 0, dx) is the span turned 90° within the xz plane. For example,
                    // p0=(0,0,0) and p1=(100,0,0) give (0,0,100), of length 100, and so the unit
                    // vector (0,0,1).
                    endvektor = new Point3D(-1 * vektor.Z, 0, vektor.X);
                    lengthVektor = Math.Sqrt(Math.Pow(endvektor.X,2) + Math.Pow(endvektor.Y,2) + Math.Pow(endvektor.Z,2));
                    // The length is zero when both points share X and Z, for example when they
                    // differ only in Y; a fixed direction is then used: +Z here and -X in the "z"
                    // case.
                    if (dEquals(lengthVektor, 0))
                    {
                        einheitsvektor = new Point3D(0,0,1);
                    }
                    else
                    {
                        einheitsvektor = new Point3D(endvektor.X / lengthVektor, endvektor.Y / lengthVektor, endvektor.Z / lengthVektor);
                    }
                    
                    break;
                case "z":
                    // Same perpendicular as the "x" case; only the fallback for a zero-length
                    // projection differs.
                    endvektor = new Point3D(-1 * vektor.Z, 0, vektor.X);
                    lengthVektor = Math.Sqrt(Math.Pow(endvektor.X, 2) + Math.Pow(endvektor.Y, 2) + Math.Pow(endvektor.Z, 2));
                    if (dEquals(lengthVektor, 0))
                    {
                        einheitsvektor = new Point3D(-1, 0, 0);
                    }
                    else
                    {
                        einheitsvektor = new Point3D(endvektor.X / lengthVektor, endvektor.Y / lengthVektor, endvektor.Z / lengthVektor);
                    }
                        break;

                default:
                    // Any other plane, including null and "xz", gets (1,0,1). That vector has
                    // length √2, so offsets along it cover √2 times abstand in distance.
                    einheitsvektor = new Point3D(1, 0, 1);
                    break;
            }

            return einheitsvektor;

        }

        /// <summary>
        /// Zeichnet die Maßkette
        /// </summary>
        public void draw()
        {
            double lthickness = 0.8;
            MeshGeometry3D myMeshGeometry3D = new MeshGeometry3D();
            
            Point3D einheitsvektor = berechneEinheitsvektor(p0, p1, ebene);
            // mp0 and mp1 are the main line's ends, i.e. the measured points pushed abstand along
            // the unit vector. With unit (0,0,1), abstand 100 and p1=(100,0,0), mp1 is
            // (100,0,100).
            Point3D mp0 = new Point3D(p0.X + abstand * einheitsvektor.X, p0.Y + abstand * einheitsvektor.Y, p0.Z + abstand * einheitsvektor.Z);
            Point3D mp1 = new Point3D(p1.X + abstand * einheitsvektor.X, p1.Y + abstand * einheitsvektor.Y, p1.Z + abstand * einheitsvektor.Z);

            // Ticks extend 12 units to either side of the main line, 24 in total.
            int strichHalbeLaenge = 12;

            // gp0 to gp1 is the tick at p0 and np0 to np1 the tick at p1. Both lie along the
            // offset direction, so each crosses the main line at mp0 or mp1; with p0 at the
            // origin, unit (0,0,1) and abstand 100, the tick spans Z 88 to 112.
            Point3D gp0 = new Point3D(p0.X + (abstand - strichHalbeLaenge) * einheitsvektor.X, p0.Y + (abstand - strichHalbeLaenge) * einheitsvektor.Y, p0.Z + (abstand - strichHalbeLaenge) * einheitsvektor.Z);
            Point3D gp1 = new Point3D(p0.X + (abstand + strichHalbeLaenge) * einheitsvektor.X, p0.Y + (abstand + strichHalbeLaenge) * einheitsvektor.Y, p0.Z + (abstand + strichHalbeLaenge) * einheitsvektor.Z);
            Point3D np0 = new Point3D(p1.X + (abstand - strichHalbeLaenge) * einheitsvektor.X, p1.Y + (abstand - strichHalbeLaenge) * einheitsvektor.Y, p1.Z + (abstand - strichHalbeLaenge) * einheitsvektor.Z);
            Point3D np1 = new Point3D(p1.X + (abstand + strichHalbeLaenge) * einheitsvektor.X, p1.Y + (abstand + strichHalbeLaenge) * einheitsvektor.Y, p1.Z + (abstand + strichHalbeLaenge) * einheitsvektor.Z);

            // Mittelpunktberechnung //
            double bias = 20.0;
            if (dEquals(mp0.X, mp1.X) && dEquals(mp0.Y, mp1.Y) && dEquals(mp0.Z, mp1.Z))
            {
                bias = 20;
            }

            // The midpoint of mp0 and mp1, moved 20 more along the offset. With mp0=(0,0,100) and
            // mp1=(100,0,100) this gives (50,0,120).
            Mittelpunkt = new Point3D((mp0.X + mp1.X) * 0.5 + bias * einheitsvektor.X, (mp0.Y + mp1.Y) * 0.5 + bias * einheitsvektor.Y, (mp0.Z + mp1.Z) * 0.5 + bias * einheitsvektor.Z);
            // The plane is rewritten only after the offset has been computed, because "x" and "z"
            // are needed there while drawLinie handles only "xy", "yz" and its default. Since the
            // field itself changes, a later draw call would take the (1,0,1) fallback.
            if (ebene == "x")
            {
                ebene = "xz";

            }
            else if (ebene == "z")
            {
                ebene = "xz";

            }
            // The index argument 0, 1, 2 tells drawLinie which block of eight vertices its
            // triangles refer to, so these calls must stay in this order on one fresh mesh. Ticks
            // always pass "xz", which drawLinie treats in its default branch.
            drawLinie(ref myMeshGeometry3D, gp0, gp1, lthickness, color,0, "xz");
            drawLinie(ref myMeshGeometry3D, mp0, mp1, lthickness, color,1,ebene);
            drawLinie(ref myMeshGeometry3D, np0, np1, lthickness, color, 2, "xz");

            // Front and back use the same solid colour, so the boxes look the same from either
            // side.
            Material materialFront = new DiffuseMaterial(new SolidColorBrush(color));
            Material materialBack = new DiffuseMaterial(new SolidColorBrush(color));
            GeometryModel3D myGeometryModel3D = new GeometryModel3D(myMeshGeometry3D, materialFront);
            myGeometryModel3D.BackMaterial = materialBack;
            // Assigning the model replaces any geometry this element showed before.
            this.Visual3DModel = myGeometryModel3D;
        }
        /// <summary>
        /// berechnet die Einheitsvektoren des Abstand
        /// nach xz-Ebene
        /// </summary>
        /// <param name="pA">Punkt 1</param>
        /// <param name="pB">Punkt 2</param>
        /// <returns>[einheitsvektor]</returns>
        public Point3D berechneEinheitsvektor1(Point3D pA, Point3D pB, string ebene)
        {
            Point3D einheitsvektor = new Point3D(0, 0, 0);
            Point3D endvektor = new Point3D(0, 0, 0);
            Point3D vektor = new Point3D(pB.X - pA.X, pB.Y - pA.Y, pB.Z - pA.Z);
            double lengthVektor = 0;
            // Each case turns the span 90° inside one coordinate plane and drops the third axis:
            // "xy" uses X and Y, "yz" uses Y and Z, and any other value uses X and Z.
            switch (ebene)
            {
                case "xy":
                    endvektor = new Point3D(-1 * vektor.Y, vektor.X, 0);
                    break;
                case "yz":
                    endvektor = new Point3D(0, -1 * vektor.Z, vektor.Y);
                    break;
                default:
                    endvektor = new Point3D(-1 * vektor.Z, 0, vektor.X);
                    break;
                
            }
            // For example, the tick span (0,0,24) in the default plane gives (-24,0,0), length 24,
            // and so the unit vector (-1,0,0).
            lengthVektor = Math.Sqrt(Math.Pow(endvektor.X, 2) + Math.Pow(endvektor.Y, 2) + Math.Pow(endvektor.Z, 2));
            einheitsvektor = new Point3D(endvektor.X / lengthVektor, endvektor.Y / lengthVektor, endvektor.Z / lengthVektor);

            return einheitsvektor;

        }
        /// <summary>
        /// Zeichnet ein 3D-Rechteck mit definierter "thickness" über die 3D-Viewport-Punkte Start und Endpunktkoordinaten. 
        /// </summary>
        /// <remarks>Ändert nur die Geometrie-Eigenschaft einer 3D-Mimik des MeshGeometry3D-Typs. 
        /// Die Position Eigenschaft der 3D-Mimik muss immer noch zuvor initialisiert und in 
        /// den 3D-Viewport zum Erscheinen gesetzt werden.
        /// </remarks>
        /// <param name="mesh">Referenz auf und enthält das MeshGeometry3D-Objekt</param>
        /// <param name="start">Startpunkt mit X, Y, Z im 3D-Viewport</param>
        /// <param name="end">Endpunkt mit X, Y, Z im 3D-Viewport</param>
        /// <param name="thickness">Strichdicke logischer Einheiten</param>
        public void drawLinie(ref MeshGeometry3D mesh, Point3D start, Point3D end, double thickness,Color color,int i,string ebene)
        {
            // The box reaches this far to each side of the segment, both along the in-plane
            // perpendicular and along the axis normal to the plane; the default 0.8 thickness
            // gives 0.4.
            double width = thickness /2;

            Point3D first= new Point3D();
            Point3D second = new Point3D();
            Point3D third = new Point3D();
            Point3D fourth = new Point3D();
            Point3D fifth = new Point3D();
            Point3D sixth = new Point3D();
            Point3D seventh = new Point3D();
            Point3D eigth = new Point3D();

            //Trace the outline of the 3D rectangle first 
            Point3D einheitsvektor = berechneEinheitsvektor1(start, end, ebene);
            // Vertices 1 to 4 surround start and 5 to 8 surround end, each end ordered as
            // (-perp,-normal), (-perp,+normal), (+perp,+normal), (+perp,-normal). The normal is Z
            // for "xy", X for "yz" and Y otherwise. For example, start (0,0,100) with unit (0,0,1)
            // in the default case gives first = (0,-0.4,99.6).
            switch (ebene)
            {
                case "xy":
                    first = new Point3D(start.X + (-1.0 * width) * einheitsvektor.X , start.Y + (-1.0*width) * einheitsvektor.Y , start.Z + (-1.0 * width) * einheitsvektor.Z -width);          //1
                    second = new Point3D(start.X + ((-1.0 * width) * einheitsvektor.X), start.Y + ((-1.0 * width) * einheitsvektor.Y), start.Z + ((-1.0 * width) * einheitsvektor.Z) + width);     //2
                    third = new Point3D(start.X + (width * einheitsvektor.X), start.Y + (width * einheitsvektor.Y), start.Z + (width * einheitsvektor.Z) + width);                            //3
                    fourth = new Point3D(start.X + (width * einheitsvektor.X), start.Y + (width * einheitsvektor.Y), start.Z + (width * einheitsvektor.Z) - width);                         //4
                    fifth = new Point3D(end.X + (-1.0 * width) * einheitsvektor.X, end.Y + (-1.0 * width) * einheitsvektor.Y, end.Z + (-1.0 * width) * einheitsvektor.Z - width);            //5
                    sixth = new Point3D(end.X + (-1.0 * width) * einheitsvektor.X, end.Y + (-1.0 * width) * einheitsvektor.Y, end.Z + (-1.0 * width) * einheitsvektor.Z + width);           //6
                    seventh = new Point3D(end.X + width * einheitsvektor.X, end.Y + width * einheitsvektor.Y, end.Z + width * einheitsvektor.Z + width);                                  //7
                    eigth = new Point3D(end.X + width * einheitsvektor.X, end.Y + width * einheitsvektor.Y, end.Z + width * einheitsvektor.Z - width);                                    //8
                    break;
                case "yz":
                    first = new Point3D(start.X + (-1.0 * width)* einheitsvektor.X - width, start.Y + (-1.0 * width) * einheitsvektor.Y, start.Z + (-1.0 * width) * einheitsvektor.Z );     //1
                    second = new Point3D(start.X + (-1.0 * width) * einheitsvektor.X + width, start.Y + (-1.0 * width) * einheitsvektor.Y, start.Z + (-1.0 * width) * einheitsvektor.Z);    //2
                    third = new Point3D(start.X + (width * einheitsvektor.X) + width, start.Y + width * einheitsvektor.Y, start.Z + width * einheitsvektor.Z);                             //3
                    fourth = new Point3D(start.X + (width * einheitsvektor.X) - width, start.Y + width * einheitsvektor.Y, start.Z + width * einheitsvektor.Z);                             //4
                    fifth = new Point3D(end.X + -1.0 * width * einheitsvektor.X - width, end.Y + -1.0 * width * einheitsvektor.Y, end.Z + -1.0 * width * einheitsvektor.Z);                 //5
                    sixth = new Point3D(end.X + (-1.0 * width) * einheitsvektor.X + width, end.Y + (-1.0 * width) * einheitsvektor.Y, end.Z + (-1.0 * width) * einheitsvektor.Z);          //6
                    seventh = new Point3D(end.X + (width * einheitsvektor.X) + width, end.Y + width * einheitsvektor.Y, end.Z + width * einheitsvektor.Z);                               //7
                    eigth = new Point3D(end.X + (width * einheitsvektor.X) - width, end.Y + width * einheitsvektor.Y, end.Z + width * einheitsvektor.Z);                                  //8
                    break;
                default: 
                    first = new Point3D(start.X + (-1.0 * width) * einheitsvektor.X, start.Y + (-1.0 * width) * einheitsvektor.Y - width, start.Z + (-1.0 * width) * einheitsvektor.Z);      //1
                    second = new Point3D(start.X + (-1.0 * width) * einheitsvektor.X, start.Y + (-1.0 * width) * einheitsvektor.Y + width, start.Z + (-1.0 * width) * einheitsvektor.Z);     //2
                    third = new Point3D(start.X + (width * einheitsvektor.X), start.Y + width * einheitsvektor.Y + width, start.Z + width * einheitsvektor.Z);                             //3
                    fourth = new Point3D(start.X + (width * einheitsvektor.X), start.Y + width * einheitsvektor.Y - width, start.Z + width * einheitsvektor.Z);                            //4
                    fifth = new Point3D(end.X + -1.0 * width * einheitsvektor.X, end.Y + -1.0 * width * einheitsvektor.Y - width, end.Z + -1.0 * width * einheitsvektor.Z);                 //5
                    sixth = new Point3D(end.X + (-1.0 * width) * einheitsvektor.X, end.Y + (-1.0 * width) * einheitsvektor.Y + width, end.Z + (-1.0 * width) * einheitsvektor.Z);          //6
                    seventh = new Point3D(end.X + (width * einheitsvektor.X), end.Y + width * einheitsvektor.Y + width, end.Z + width * einheitsvektor.Z);                                //7
                    eigth = new Point3D(end.X + (width * einheitsvektor.X), end.Y + width * einheitsvektor.Y - width, end.Z + width * einheitsvektor.Z);                                  //8
                    break;

            }
            


            // Positions are appended, so this box's vertices come after those added by earlier
            // calls on the same mesh.
            mesh.Positions.Add(first);
            mesh.Positions.Add(second);
           
            mesh.Positions.Add(third);
            mesh.Positions.Add(fourth);
            
          
            mesh.Positions.Add(fifth);
            mesh.Positions.Add(sixth);
            
            mesh.Positions.Add(seventh);
            mesh.Positions.Add(eigth);

            
            // Turns the line index into the first vertex of this box: 0, 8 or 16 for the three
            // calls in draw. This matches the positions only if each earlier call added exactly
            // eight.
            if(i > 0)
            {
                i *= 8;
            }


            //Add connections in the link
            mesh.TriangleIndices.Add(i);
            mesh.TriangleIndices.Add(1 + i);
            mesh.TriangleIndices.Add(2 + i);
            mesh.TriangleIndices.Add(0 + i);
            mesh.TriangleIndices.Add(2 + i);
            mesh.TriangleIndices.Add(3 + i);

            // Twelve triangles, two per face: the pair above closes the start end, and the
            // following pairs cover the +perp side, the -perp side, the end cap, the -normal side
            // and the +normal side.
            mesh.TriangleIndices.Add(3 + i);
            mesh.TriangleIndices.Add(6 + i);
            mesh.TriangleIndices.Add(7 + i);
            mesh.TriangleIndices.Add(3 + i);
            mesh.TriangleIndices.Add(2 + i);
            mesh.TriangleIndices.Add(6 + i);

            mesh.TriangleIndices.Add(4 + i);
            mesh.TriangleIndices.Add(5 + i);
            mesh.TriangleIndices.Add(1 + i);
            mesh.TriangleIndices.Add(1 + i);
            mesh.TriangleIndices.Add(i);
            mesh.TriangleIndices.Add(4 + i);

            mesh.TriangleIndices.Add(7 + i);
            mesh.TriangleIndices.Add(6 + i);
            mesh.TriangleIndices.Add(5 + i);
            mesh.TriangleIndices.Add(7 + i);
            mesh.TriangleIndices.Add(5 + i);
            mesh.TriangleIndices.Add(4 + i);


            mesh.TriangleIndices.Add(0 + i);
            mesh.TriangleIndices.Add(3 + i);
            mesh.TriangleIndices.Add(4 + i);
            mesh.TriangleIndices.Add(7 + i);
            mesh.TriangleIndices.Add(4 + i);
            mesh.TriangleIndices.Add(3 + i);
            
            mesh.TriangleIndices.Add(1 + i);
            mesh.TriangleIndices.Add(5 + i);
            mesh.TriangleIndices.Add(2 + i);
            mesh.TriangleIndices.Add(2 + i);
            mesh.TriangleIndices.Add(5 + i);
            mesh.TriangleIndices.Add(6 + i);


            mesh.TextureCoordinates.Add(new Point(0, 0));
            mesh.TextureCoordinates.Add(new Point(1, 0));
            mesh.TextureCoordinates.Add(new Point(1, 1));
            mesh.TextureCoordinates.Add(new Point(1, 1));
            mesh.TextureCoordinates.Add(new Point(0, 1));
            mesh.TextureCoordinates.Add(new Point(0, 0));
        }

        private static bool dEquals(double d1, double d2)
        {
            // With this epsilon, two values count as equal only when they differ by at most 1e-36,
            // so a length is treated as zero only when it is zero or extremely small.
            double epsilon = 1e-36;
            if ((d1 <= (d2 + epsilon)) && (d1 >= (d2 - epsilon)))
                return true;
            else
                return false;
        }
    }
}
