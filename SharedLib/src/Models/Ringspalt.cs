/*
 * Draws one annular-gap body for a single anchor hole as a WPF 3D model and decides whether it is
 * shown at all. ringspaltSichtbar stores the hole's X/Z position and asks bestimmeNeuZeichnen
 * whether the anchor plate covers it. Only when that decision changes does it call
 * zeichneRingspalt. zeichneRingspalt reads the hole outline and heights from the shared main view
 * model, builds the outline with createHole and extrudes it with zeichneBauteil into side quads
 * and two end polygons. The NeuZeichnen dependency property gives bindings a way to force a
 * redraw.
 */
using SharedLib.Backend;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace SharedLib.Models
{
    /// <summary>
    /// The model's children are rebuilt from scratch on every draw, and all input comes from
    /// sharedMainWindow.mainViewModel, which must be set before drawing.
    /// </summary>
    public class Ringspalt : ModelVisual3D
    {
        /// <summary>
        /// Defaults to true; OnNeuZeichnenChanged only runs when a bound value actually differs
        /// from the current one, so a binding has to change it to trigger a redraw.
        /// </summary>
        public static readonly DependencyProperty NeuZeichnenProperty = DependencyProperty.Register("NeuZeichnen",
            typeof(Boolean), typeof(Ringspalt), new PropertyMetadata(true, OnNeuZeichnenChanged));
        /// <summary>
        /// Static, so every Ringspalt instance shares and overwrites the same two light objects.
        /// </summary>
        private static DirectionalLight myDirectionalLight;
        private static DirectionalLight myDirectionalLightBack;
        //flag zum zeichnen möglich
        private int id;
        /// <summary>
        /// Current visibility; starts true so that a newly created instance draws until a position
        /// check says otherwise.
        /// </summary>
        private Boolean zeichnen = true;
        /// <summary>
        /// Hole centre in plate coordinates: 2D X maps to 3D X and 2D Y maps to 3D Z, because the
        /// height runs along Y.
        /// </summary>
        private double myPositionX;
        private double myPositionZ;
        static Random zufall = new Random(); // Initialisierung mit zufälligem Seed

        /// <summary>
        /// prüft ob innerhalb des Ankerbereichs gezeichnet werden soll
        /// </summary>
        /// <returns></returns>
        private bool bestimmeNeuZeichnen()
        {
            // Keep the previous visibility so the method can report whether it changed rather than
            // what it now is.
            var ret = zeichnen;
            AnkerPlatte ankerPlatte = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte;
            // The plate Id selects the shape test: 20000 is a full disc, 60000 a ring, 30000 never
            // shows the gap, and any other Id uses the plate's corner polygon.
            switch (ankerPlatte.Id)
            {
                case 20000:
                    // Distance from the plate centre; for example x=30 and z=40 give 50, which is
                    // drawn when PlattenRadius is 60.
                    if (Math.Sqrt(Math.Abs(myPositionX * myPositionX) + Math.Abs(myPositionZ * myPositionZ))
                        < ankerPlatte.PlattenRadius)
                    {
                        zeichnen = true;
                    }
                    else
                    {
                        zeichnen = false;
                    }

                    break;
                case 60000:
                    double hypot = Math.Sqrt(Math.Abs(myPositionX * myPositionX) + Math.Abs(myPositionZ * myPositionZ));
                    // Shown only strictly between the inner radius DimyText/2 and the outer
                    // radius; for example DimyText=40 and radius 60 accept distances in (20, 60).
                    if (sharedMainWindow.mainViewModel.InputViewModel.DimyText/2 < hypot  && hypot < ankerPlatte.PlattenRadius)
                    {
                        zeichnen = true;
                    }
                    else
                    {
                        zeichnen = false;
                    }

                    break;
                case 30000:
                    zeichnen = false;
                    break;
                default:
                    // With no corner list the previous visibility is kept unchanged.
                    if (ankerPlatte.PlattenEckpunkte != null)
                    {
                        if (ContainsPoint2D(new Point2D(myPositionX, myPositionZ), ankerPlatte.PlattenEckpunkte))
                        {
                            zeichnen = true;
                        }
                        else
                        {
                            zeichnen = false;
                        }
                    }

                    break;
            }

            // Returns true only on a change, so callers can skip redrawing when the visibility is
            // the same.
            if (ret == zeichnen)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// prüft. ob Bauteile 3D Koordinaten an der 2D ebene positioniert ist um diese auszublenden
        /// </summary>
        public void ringspaltSichtbar(double posX, double posZ)
        {
            // The position must be stored before the check, because bestimmeNeuZeichnen reads
            // these fields.
            myPositionX = posX;
            myPositionZ = posZ;
            if (bestimmeNeuZeichnen())
            {
                zeichneRingspalt();
            }
        }

        /// <summary>
        /// wenn die eingabe der Kaveroplatte geändert wird muss das Ringspalt neugezeichnet werden
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Guards against a callback firing while the view model does not exist yet, for
            // example during XAML construction.
            if (sharedMainWindow.mainViewModel == null)
            {
                return;
            }

            // While ZeichenPause is set, changes are ignored and nothing is redrawn later on their
            // behalf.
            if (!sharedMainWindow.mainViewModel.ZeichenPause)
            {
                (d as Ringspalt).zeichneRingspalt();
            }
        }

        /// <summary>
        /// Konstruktor für einen Ringspalt ohne Stutzen
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="myX"></param>
        /// <param name="myZ"></param>
        public Ringspalt(int Id = 0, double myX = 0, double myZ = 0)
        {
            // Without a view model the instance keeps id 0 and the origin as its position.
            if (sharedMainWindow.mainViewModel == null)
            {
                return;
            }

            myPositionX = myX;
            myPositionZ = myZ;
            // id indexes SelectedAnkerGruppe.Loecher to pick this gap's hole size and slot flag.
            id = Id;
        }
        /// <summary>
        /// Copies only the state fields; the copy has no children until it is drawn.
        /// </summary>
        public Ringspalt(Ringspalt copy)
        {
            this.id = copy.id;
            this.zeichnen = copy.zeichnen;
            this.myPositionX = copy.myPositionX;
            this.myPositionZ = copy.myPositionZ;
        }

        /// <summary>
        /// Szene für WPF initialisieren
        /// </summary>
        /// <returns></returns>
        private Model3DGroup setSzene()
        {
            // Returns a new empty group; the two lights are only stored in the shared static
            // fields.
            Model3DGroup clipModelGroup2 = new Model3DGroup();

            //light im modul erfassen
            myDirectionalLight = new DirectionalLight();
            myDirectionalLight.Color = (Color)ColorConverter.ConvertFromString("#303030");
            myDirectionalLight.Direction = new Vector3D(-300, -500, -300);

            myDirectionalLightBack = new DirectionalLight();
            myDirectionalLightBack.Color = (Color)ColorConverter.ConvertFromString("#2e2e2e");
            myDirectionalLightBack.Direction = new Vector3D(1000, 2000, 1000);
            return clipModelGroup2;
        }

        /// <summary>
        /// zeichnet für das loch die Ringspaltwürfel zum darunterliegenden Bauteil.
        /// </summary>
        public void zeichneRingspalt()
        {
            // Black marks an open gap and beige a filled one; GapFilled sets the default for all
            // holes.
            Color color = Colors.Black;
            if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
            {
                color = Colors.Beige;
            }

            // For a non-round slot hole, with GapFilledChecked set, GapLLfilled overrides the
            // colour chosen above.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher != null &&
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count > id &&
                !sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[id].LangLoch.Rund &&
                sharedMainWindow.mainViewModel.InputViewModel.GapFilledChecked)
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                {
                    color = Colors.Beige;
                }
                else
                {
                    color = Colors.Black;
                }
            }
            // The clear runs before the early returns, so a hidden or invalid state leaves the
            // model empty rather than showing stale geometry.
            Children.Clear();

                if (!zeichnen)
                {
                    return;
                }

                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID < 0)
                {
                    return;
                }

                if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_Nummer == null)
                {
                    return;
                }
                // The gap begins 0.2 above SelectedHef plus AbstandEText and is DimtText+0.5 tall;
                // for example Hef=100, AbstandE=10 and DimtText=20 give start 110.2 and end 130.7.
                double ringspaltStart = sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef
                    + sharedMainWindow.mainViewModel.InputViewModel.AbstandEText + 0.2;
                double ringspaltEnde = ringspaltStart + sharedMainWindow.mainViewModel.InputViewModel.DimtText+0.5;
                //neue punktliste erstellen
                List<Point> eckPoints = new List<Point>();
                //wenn die Löcher 0 sind dann Mutternschlüsselweite mal 2,5 
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher != null
                    && sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count == 0)
                {
                    // With no holes defined, a round hole of 2.5 × Av_df is used. Both
                    // arguments are equal, so a circle is drawn.
                    eckPoints = createHole(sharedMainWindow.mainViewModel.SelectedAnchor.Av_df * 2.5, sharedMainWindow.mainViewModel.SelectedAnchor.Av_df * 2.5, 36);
                }
                else if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher != null
                         && sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count > 0
                         && sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count > id)
                {
                    //Breite und höhe des Loches aus eingabe holen
                    eckPoints = createHole
                    (
                        holeX: sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[id].ApLoch.Breite,
                        holeY: sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[id].ApLoch.Hoehe,
                        sectorAnzahl: 36
                    );
                }

                // An empty outline occurs when Loecher is null or id is outside the list; in that
                // case nothing is drawn.
                if (eckPoints.Count > 0)
                {
                    //letzten Eckpunkt hinzufügen
                    eckPoints.Add(eckPoints[0]);

                    // The outline is closed by repeating the first point, then extruded between
                    // the two heights.
                    this.zeichneBauteil(ref eckPoints, ringspaltStart, ringspaltEnde, color);
                }
        }

        /// <summary>
        /// zeichnet das Bauteil mit all seinen Ecken
        /// </summary>
        /// <param name="eckPoints"> nimmt Eckpunkte von klasse Point</param>
        /// <param name="yhoeheStart"> Ringspaltstart</param>
        /// <param name="yhoeheEnd"> Ringspaltende</param>
        private void zeichneBauteil(ref List<Point> eckPoints, double yhoeheStart, double yhoeheEnd, Color color)
        {
            // Red outlines are never drawn; zeichneRingspalt only passes black or beige.
            if (color == Colors.Red)
            {
                return;
            }

            List<Point3D> myPointsEnd = new List<Point3D>();
            List<Point3D> myPointsStart = new List<Point3D>();
            // Each end list starts with the centre at height y, followed by the outline points, so
            // Polygon3D receives a centre plus ring of points.
            myPointsEnd.Add(new Point3D(0, yhoeheEnd, 0));
            myPointsStart.Add(new Point3D(0, yhoeheStart, 0));
            // Each step adds both end-cap points and one side quad from point i to i+1, wound
            // start, start, end, end.
            for (int i = 0; i < eckPoints.Count; i++)
            {
                myPointsEnd.Add(new Point3D(eckPoints[i].X, yhoeheEnd, eckPoints[i].Y));
                myPointsStart.Add(new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Y));
                //wenn letzter eckPoint geheichzeitig mit erstem verbunden werden muss
                if (i == eckPoints.Count - 1)
                {
                    // On the last index the side quad wraps back to eckPoints[0], and the first
                    // point is appended to both caps again.
                    myPointsEnd.Add(new Point3D(eckPoints[0].X, yhoeheEnd, eckPoints[0].Y));
                    myPointsStart.Add(new Point3D(eckPoints[0].X, yhoeheStart, eckPoints[0].Y));
                    //vierecke drumherum zeichnen
                    Square3D ver4 = new Square3D(
                        new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Y),
                        new Point3D(eckPoints[0].X, yhoeheStart, eckPoints[0].Y),
                        new Point3D(eckPoints[0].X, yhoeheEnd, eckPoints[0].Y),
                        new Point3D(eckPoints[i].X, yhoeheEnd, eckPoints[i].Y)
                        , color, "ringspalt"
                    );
                    this.Children.Add(ver4);
                }
                else
                {
                    //vierecke drumherum zeichnen

                    Square3D ver2 = new Square3D(
                        new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Y),
                        new Point3D(eckPoints[i + 1].X, yhoeheStart, eckPoints[i + 1].Y),
                        new Point3D(eckPoints[i + 1].X, yhoeheEnd, eckPoints[i + 1].Y),
                        new Point3D(eckPoints[i].X, yhoeheEnd, eckPoints[i].Y)
                        , color, "ringspalt"
                    );
                    this.Children.Add(ver2);
                }
            }

            //Polygon zur wand zeichnen
            Polygon3D co_End = new Polygon3D(ref myPointsEnd, color, "ringspalt");
            // The caps are added after all side quads; both end faces share the same colour and
            // the "ringspalt" tag.
            this.Children.Add(co_End);

            //Polygon zur wand zeichnen
            Polygon3D cu_Start = new Polygon3D(ref myPointsStart, color, "ringspalt");
            this.Children.Add(cu_Start);
        }

        /// <summary>
        /// compares to doubles with an accuracy of 1e-36
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <returns></returns>
        private static bool dEquals(dynamic d1, dynamic d2)
        {
            // Doubles count as equal within 1e-36, which in practice is an exact compare; two
            // bools compare by value.
            if (d1 is double && d2 is double)
            {
                double x = d1;
                double y = d2;
                if (x <= y + 1.0E-36 && x >= y - 1.0E-36)
                {
                    return true;
                }
            }
            else
            {
                if (d1 is bool && d2 is bool)
                {
                    if (d1 == d2)
                    {
                        return true;
                    }
                }
            }

            // Any other pair of types, including mixed double/bool, is reported as unequal.
            return false;
        }

        /// <summary>
        /// erstellt LangLoch mit einer bestimmten sektoranzahl  
        /// </summary>
        /// <param name="holeX"></param>
        /// <param name="holeY"></param>
        /// <param name="sectorAnzahl"></param>
        /// <returns></returns>
        static List<Point> createHole(double holeX, double holeY, double sectorAnzahl)
        {
            // Points are generated in 2D with Y as the plate's Z axis; the caller adds the closing
            // point.
            List<Point> eckpunkte = new List<Point>();
            double x, y;
            //Teilung des Kreises 
            double teilung = -360 / sectorAnzahl; // 360/Ecken
            // With 36 sectors the step is -10°, and the quarter, half and three-quarter indices
            // are 9, 18 and 27.
            int links = (int)Math.Round(sectorAnzahl / 4.0);
            int oben = (int)Math.Round(sectorAnzahl / 2.0);
            int rechts = (int)Math.Round(sectorAnzahl / 4.0 * 3);
            // zeichne loch
            if (dEquals(holeX, holeY))//X=Y
            {
                // Circle case: point a lies at angle a·teilung, at (r·sin, r·cos), starting at (0,
                // r) and running toward negative X.
                double r = holeX / 2;
                for (int a = 0; a < sectorAnzahl; a++)
                {
                    double winkel = Math.PI / 180 * teilung * a; // Winkel 
                    y = r * Math.Cos(winkel);
                    x = r * Math.Sin(winkel);
                    eckpunkte.Add(new Point(x,y));
                }
            }
            else if (holeX > holeY) //X>Y 
            {
                // Horizontal slot: r is half the height and l is the straight length; for example
                // 30×10 gives r=5 and l=20.
                double r = holeY / 2; // Radius
                double l = holeX - holeY;
                // Angles 0° to -170° have sin ≤ 0, so this left half-circle is moved -l/2; with
                // 30×10, a=0 gives (-10, 5) and a=9 gives (-15, 0).
                for (int a = 0; a < oben; a++)
                {
                    double winkel = Math.PI / 180 * teilung * a; // Winkel 
                    y = r * Math.Cos(winkel) ;
                    x = (r * Math.Sin(winkel) - l / 2 );
                    eckpunkte.Add(new Point(x, y));
                }
                // The remaining angles form the right half-circle moved +l/2; a=18 gives (10, -5),
                // so the jump from a=17 draws the bottom straight edge.
                for (int a = oben; a < sectorAnzahl; a++)
                {
                    //Koordinaten
                    double winkel = Math.PI / 180 * teilung * a; // Winkel 
                    y = r * Math.Cos(winkel) ;
                    x = (r * Math.Sin(winkel) + l / 2 );
                    eckpunkte.Add(new Point(x, y));
                }
                }
            else //X<Y 
            {
                // Vertical slot: r is half the width and l the straight length; for example 10×30
                // gives r=5, l=20 and a=0 at (0, 15).
                double r = holeX / 2;
                double l = holeY - holeX;
                // The upper arc runs from 0° to -80°, shifted up by l/2.
                for (int a = 0; a < links; a++)
                {
                    //Koordinaten
                    double winkel = Math.PI / 180 * teilung * a; // Winkel 
                    y = r * Math.Cos(winkel) + l / 2;
                    x = r * Math.Sin(winkel);
                    eckpunkte.Add(new Point (x, y));
                }
                // Indices from links to below rechts (-90° to -260°) form the lower half-circle,
                // shifted down; the jump from a=8 to a=9 draws the left straight edge.
                for (int a = links; a < rechts; a++)
                {
                    //Koordinaten
                    double winkel = Math.PI / 180 * teilung * a; // Winkel 
                    y = r * Math.Cos(winkel) - l / 2 ;
                    x = r * Math.Sin(winkel);
                    eckpunkte.Add(new Point(x, y));
                }
                // The upper arc closes from -270° to -350°; the jump from a=26 to a=27 draws the
                // right straight edge.
                for (int a = rechts; a < sectorAnzahl; a++)
                {
                    //Koordinaten
                    double winkel = Math.PI / 180 * teilung * a; // Winkel 
                    y = r * Math.Cos(winkel)  + l / 2;
                    x = r * Math.Sin(winkel);
                    eckpunkte.Add(new Point(x, y));
                }

            }
            return eckpunkte;
        }

        /// <summary>
        /// is insicde a polygon?
        /// </summary>
        /// <param name="Point2D"></param>
        /// <param name="points"> EckPoints of polygon</param>
        /// <returns></returns>
        public bool ContainsPoint2D(Point2D Point2D, List<Point2D> points)
        {
            // Crossing-parity test with a ray toward +X: each crossed edge flips the sign, and a
            // point on an edge forces the product to 0.
            double inside = -1;
            List<Point2D> pointReservoir = new List<Point2D>();
            pointReservoir.AddRange(points);
            
            // Only consecutive pairs are tested, with no pair from the last point back to the
            // first, so the closing edge counts only if the list repeats its first point at the
            // end.
            for (int i = 0; i < pointReservoir.Count - 1; i++)
            {
                inside *= ContainsPoint2DInternal(Point2D, pointReservoir[i], pointReservoir[i + 1]);
            }
            // Odd crossings give +1 and a boundary hit gives 0, both inside. For the closed square
            // (0,0)…(0,2),(0,0), point (1,1) crosses only the right edge: -1·-1 = 1, so it is
            // inside.
            return inside >= 0;
        }

        /// <summary>
        /// is inside a polygon??
        /// </summary>
        /// <param name="A"></param>
        /// <param name="B"></param>
        /// <param name="C"></param>
        /// <returns></returns>
        private int ContainsPoint2DInternal(Point2D A, Point2D B, Point2D C)
        {
            //A must be in the middle
            //X-Y Ebene 
            if (dEquals(A.Y, B.Y) && dEquals(A.Y, C.Y)) //bautiel liegen auf der selben höhe 
            {
                // A horizontal edge at the point's height only matters when the point lies on it;
                // otherwise it neither crosses nor changes the sign.
                if ((B.X <= A.X && A.X <= C.X) || (C.X <= A.X && A.X <= B.X))
                {
                    return 0;
                }

                return 1;
            }

            // Order the endpoints so that B is the lower one, which the half-open height test
            // below relies on.
            if (B.Y > C.Y)
            {
                Point2D buffer = B;
                B = C;
                C = buffer;
            }

            //y ist im Dreiecksbereich
            if (dEquals(A.Y, B.Y) && dEquals(A.X, B.X)) //PointB == PointA
            {
                // The point coincides with the lower endpoint, so it lies on the boundary.
                return 0;
            }

            // The half-open range (B.Y, C.Y] counts a vertex shared by two edges only once.
            if (A.Y > B.Y && A.Y <= C.Y)
            {
                // The cross product of B−A and C−A is positive when A lies left of the upward
                // edge, meaning a ray to +X crosses it; for A=(1,1), B=(2,0), C=(2,2) it is 2.
                // Zero means A lies on the edge.
                double tmp = (B.X - A.X) * (C.Y - A.Y) - (B.Y - A.Y) * (C.X - A.X);
                if (tmp > 0)
                {
                    return -1;
                }

                if (tmp < 0)
                {
                    return 1;
                }

                return 0;
            }

            // Edges entirely above or below the point's height do not cross the ray.
            return 1;
        }
    }
}
