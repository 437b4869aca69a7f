/*
 * Builds a WPF 3D polyline out of solid boxes, one box per segment of a point list, and makes it
 * react to the mouse. Each constructor stores the points, thickness, colour, drawing mode and
 * plane, then calls draw(). draw() fills one MeshGeometry3D through drawLinie or drawLinieSpezial
 * and sets it as the element's model with a single colour material. Both segment builders get an
 * in-plane perpendicular from berechneEinheitsvektor and append eight corners per segment, so the
 * corners of segment i start at index 8 * i. Hovering sets the FeldMarkiert dependency property,
 * whose callback recolours the line and redraws it; double clicks go to a Kraftpfeil or Lastpfeile
 * parent, and a click on a line named after an edge toggles that edge in the input view model.
 */
using SharedLib.Actions;
using SharedLib.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;

#nullable disable
namespace SharedLib.Backend;

/// <summary>
/// A UIElement3D whose whole look is rebuilt by draw(). The fields are read only when draw() runs,
/// so changing Ebene alone does not change what is shown until draw() is called again.
/// </summary>
public class Linie3D : UIElement3D
{
    /// <summary>
    /// Highlight state, false by default. The change callback does nothing unless the line was
    /// created with markierbar set to true.
    /// </summary>
    public static readonly DependencyProperty FeldMarkiertProperty = DependencyProperty.Register(nameof (FeldMarkiert), typeof (bool), typeof (Linie3D), new PropertyMetadata(false, new PropertyChangedCallback(Linie3D.OnFeldMarkiertPropertyChanged)));
    /// <summary>
    /// Dependency property with default true. It is separate from the inherited IsHitTestVisible
    /// property and from the method of that name below.
    /// </summary>
    public static readonly DependencyProperty IsHitTestVisibleProperty = DependencyProperty.Register(nameof (IsHitTestVisible), typeof (bool), typeof (Linie3D), new PropertyMetadata(true));
    /// <summary>
    /// Polyline vertices. The caller's list object is kept, so later edits to that list show up on
    /// the next draw().
    /// </summary>
    private List<Point3D> linePoints;
    private double thickness;
    /// <summary>
    /// Colour used for the material on each draw(); it is switched to red while the line is marked.
    /// </summary>
    private Color color;
    /// <summary>
    /// Colour given at construction, copied back into color when the mark is cleared.
    /// </summary>
    private Color mycolor;
    /// <summary>
    /// Drawing mode read by draw(): 1 draws every other segment, 2 draws separate boxes, and any
    /// other value draws boxes with extra joint triangles.
    /// </summary>
    private int ausfuehrung;
    private string name;
    /// <summary>
    /// Plane name. "xy" and "yz" select those formulas, and any other value, including null, falls
    /// back to the xz formulas.
    /// </summary>
    private string ebene;
    /// <summary>
    /// Only lines created with markierbar true react to hover. There is no setter, so this is fixed
    /// after construction.
    /// </summary>
    private bool markierbar;

    /// <summary>
    /// Runs on each FeldMarkiert change. It needs markierbar and a real change, then sets color to
    /// red (true) or back to mycolor (false) and redraws the whole mesh, because the material is
    /// created inside draw().
    /// </summary>
    private static void OnFeldMarkiertPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // For lines that are not markierbar, the property value still changes but the colour does
        // not.
        if (!((Linie3D) d).markierbar)
            return;
        bool oldValue = (bool) e.OldValue;
        bool newValue = (bool) e.NewValue;
        if (oldValue == newValue)
            return;
        if (newValue)
        {
            ((Linie3D) d).color = Colors.Red;
            ((Linie3D) d).draw();
        }
        else
        {
            ((Linie3D) d).color = ((Linie3D) d).mycolor;
            ((Linie3D) d).draw();
        }
    }

    public bool FeldMarkiert
    {
        get => (bool) this.GetValue(Linie3D.FeldMarkiertProperty);
        set => this.SetValue(Linie3D.FeldMarkiertProperty, value);
    }

    ~Linie3D()
    {
        this.linePoints = null;
        this.name = null;
    }

    /// <summary>
    /// With a null name this returns "Linie3D " with a trailing space.
    /// </summary>
    public override string ToString() => "Linie3D " + this.name;

    /// <summary>
    /// The new keyword hides the inherited IsHitTestVisible member with a method that always
    /// returns true; code that reads it through a UIElement3D reference still gets the base
    /// property.
    /// </summary>
    new public bool IsHitTestVisible() => true;

    /// <summary>
    /// Hovering only sets FeldMarkiert; the property's change callback does the recolouring. The
    /// event is marked handled whether or not the line is markierbar.
    /// </summary>
    protected override void OnMouseEnter(MouseEventArgs e)
    {
        base.OnMouseEnter(e);
        if (this.markierbar)
            this.FeldMarkiert = true;
        e.Handled = true;
    }

    /// <summary>
    /// Clearing the mark lets the callback restore mycolor and redraw.
    /// </summary>
    protected override void OnMouseLeave(MouseEventArgs e)
    {
        base.OnMouseLeave(e);
        if (this.markierbar)
            this.FeldMarkiert = false;
        e.Handled = true;
    }

    /// <summary>
    /// Acts only when ClickCount is exactly 2, so a single click or a quick third click (ClickCount
    /// 3) is ignored. Only the direct visual parent is checked: a Kraftpfeil or Lastpfeile gets a
    /// "doppelClick" notification with this line and the event args, and for any other parent
    /// nothing happens and the event is not marked handled.
    /// </summary>
    protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
    {
        if (e.ClickCount != 2)
            return;
        DependencyObject parent = VisualTreeHelper.GetParent(this);
        if (parent is Kraftpfeil)
            ((Kraftpfeil) parent).empfangeKindBenachrichtigung(this, "doppelClick", e);
        else
        {
            if (!(parent is Lastpfeile))
                return;
            ((Lastpfeile) parent).empfangeKindBenachrichtigung(this, "doppelClick", e);
        }
    }

    /// <summary>
    /// Lines named "left", "right", "front" or "back" flip the matching edge flag on the shared
    /// input view model, then run RaenderAction with that edge's key: left gives randLinks, right
    /// randRechts, back randOben, front randUnten. Any other name, or a null name, does nothing.
    /// </summary>
    protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
    {
        if (this.name == null)
            return;
        if (this.name.Equals("left") || this.name.Equals("right") || this.name.Equals("front") || this.name.Equals("back"))
        {
            // Starts as the key for "left", the one name that no branch below reassigns.
            string key = "randLinks";
            if (this.name.Equals("left"))
                sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked = !sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked;
            if (this.name.Equals("right"))
            {
                key = "randRechts";
                sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked = !sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked;
            }
            if (this.name.Equals("back"))
            {
                key = "randOben";
                sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked = !sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked;
            }
            else if (this.name.Equals("front"))
            {
                key = "randUnten";
                sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked = !sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked;
            }
            // Runs once per click on an edge line, after its flag has been flipped.
            new RaenderAction().Execute(key);
        }
    }

    /// <summary>
    /// When this element gets a ModelVisual3D parent, the parent's last child, if it is a Linie3D,
    /// has its Visibility set to Collapsed and straight back to its old value. The value ends up
    /// unchanged but passes through two changes (none if it was already Collapsed). If this element
    /// was appended, that last child is the element itself. On removal GetParent returns null and
    /// only the base handler runs.
    /// </summary>
    protected override void OnVisualParentChanged(DependencyObject oldParent)
    {
        object visualParent = VisualTreeHelper.GetParent(this);
        if (visualParent != null && visualParent is ModelVisual3D)
        {
            // Enumerable.Last throws on an empty collection; here the parent holds this element,
            // so Children has at least one entry.
            object last = Enumerable.Last<Visual3D>(((ModelVisual3D) visualParent).Children);
            if (last is Linie3D)
            {
                Linie3D linie3D = (Linie3D) last;
                Visibility visibility = linie3D.Visibility;
                linie3D.Visibility = Visibility.Collapsed;
                linie3D.Visibility = visibility;
            }
        }
        // The base handler runs after the visibility step.
        base.OnVisualParentChanged(oldParent);
    }

    /// <summary>
    /// Empty line: no points, so draw() builds an empty mesh. Thickness is 0, the colour black and
    /// markierbar false, so hovering never highlights it.
    /// </summary>
    public Linie3D()
    {
        this.linePoints = new List<Point3D>();
        this.thickness = 0.0;
        this.color = Colors.Black;
        this.mycolor = this.color;
        this.ausfuehrung = 0;
        this.name = null;
        this.ebene = null;
        this.draw();
    }

    /// <summary>
    /// Stores all settings and draws at once. linePoints keeps the same list object and is not
    /// copied, and the caller's variable is not reassigned despite ref. Defaults: mode 0 (joined
    /// boxes), plane "xz", no name, no hover highlight.
    /// </summary>
    public Linie3D(
        ref List<Point3D> linePoints,
        double thickness,
        Color color,
        int ausfuehrung = 0,
        string name = null,
        string ebene = "xz",
        bool markierbar = false)
    {
        this.linePoints = linePoints;
        this.thickness = thickness;
        this.color = color;
        this.mycolor = color;
        this.name = name;
        this.ausfuehrung = ausfuehrung;
        this.ebene = ebene;
        this.markierbar = markierbar;
        this.draw();
    }

    /// <summary>
    /// Read by the mouse-up handler to decide which edge a click toggles.
    /// </summary>
    public string Name
    {
        get => this.name;
        set => this.name = value;
    }

    /// <summary>
    /// Setting the plane does not redraw; call draw() afterwards for it to take effect.
    /// </summary>
    public string Ebene
    {
        get => this.ebene;
        set => this.ebene = value;
    }

    /// <summary>
    /// Builds a fresh mesh on every call, so repeated calls do not pile up geometry. With fewer
    /// than two points no loop runs and the model is an empty mesh. The index passed to each
    /// segment builder must equal the number of segments already in the mesh, because the builders
    /// turn it into the offset of their first corner.
    /// </summary>
    public void draw()
    {
        MeshGeometry3D mesh = new MeshGeometry3D();
        // Dispatch on the mode: 1 draws alternating visible and zero-width segments, 2 draws
        // independent boxes with drawLinie, anything else uses drawLinieSpezial.
        int num = this.ausfuehrung;
        if (num != 1)
        {
            if (num != 2)
            {
                // Segments are added in order 0 to Count - 2, so the joint triangles of segment
                // index find the previous box's corners directly before their own.
                for (int index = 0; index < this.linePoints.Count - 1; ++index)
                    this.drawLinieSpezial(ref mesh, this.linePoints[index], this.linePoints[index + 1], this.thickness, this.color, index, this.ebene);
            }
            else
            {
                for (int index = 0; index < this.linePoints.Count - 1; ++index)
                    this.drawLinie(ref mesh, this.linePoints[index], this.linePoints[index + 1], this.thickness, this.color, index, this.ebene);
            }
        }
        else
        {
            // The bound is Count - 1, so with 4 points index 0 and 2 run. That draws 0-1, the
            // gap 1-2 and the last segment 2-3.
            for (int index = 0; index < this.linePoints.Count - 1; index += 2)
            {
                this.drawLinie(ref mesh, this.linePoints[index], this.linePoints[index + 1], this.thickness, this.color, index, this.ebene);
                // Ends the loop when index + 1 is the last point, so no gap segment reads past the
                // end of the list.
                if (index + 2 >= this.linePoints.Count)
                    break;
                // Gap segment: thickness 0 makes all four start corners equal the start point and
                // all four end corners equal the end point, so its triangles have no area. It
                // still adds eight positions, which keeps the 8 * index offset right for the next
                // segment. With 5 points the loop draws 0-1 and 2-3 with gaps 1-2 and 3-4.
                this.drawLinie(ref mesh, this.linePoints[index + 1], this.linePoints[index + 2], 0.0, Colors.Transparent, index + 1, this.ebene);
            }
        }
        // One material for the whole mesh, built from this.color, so every segment gets the same
        // colour. BackMaterial makes the faces visible from behind as well.
        DiffuseMaterial diffuseMaterial = new DiffuseMaterial(new SolidColorBrush(this.color));
        this.Visual3DModel = new GeometryModel3D(mesh, diffuseMaterial)
        {
            BackMaterial = new DiffuseMaterial(new SolidColorBrush(this.color))
        };
    }

    /// <summary>
    /// Returns the unit vector perpendicular to pA→pB inside the chosen plane. It rotates the two
    /// in-plane components of the direction by 90 degrees and drops the third. Example in xz: pA
    /// (0,0,0) and pB (3,0,4) give direction (3,0,4), perpendicular (-4,0,3) and length 5, so the
    /// result is (-0.8,0,0.6). If the direction has no in-plane part, for example when the two
    /// points are identical, the length is 0 and each component is NaN.
    /// </summary>
    public Point3D berechneEinheitsvektor(Point3D pA, Point3D pB, string ebene)
    {
        Point3D point3D2 = new Point3D(0.0, 0.0, 0.0);
        Point3D point3D3 = new Point3D(pB.X - pA.X, pB.Y - pA.Y, pB.Z - pA.Z);
        switch (ebene)
        {
            case "xy":
                point3D2 = new Point3D(-1.0 * point3D3.Y, point3D3.X, 0.0);
                break;
            case "yz":
                point3D2 = new Point3D(0.0, -1.0 * point3D3.Z, point3D3.Y);
                break;
            default:
                point3D2 = new Point3D(-1.0 * point3D3.Z, 0.0, point3D3.X);
                break;
        }
        double x1 = Math.Sqrt(Math.Pow(point3D2.X, 2.0) + Math.Pow(point3D2.Y, 2.0) + Math.Pow(point3D2.Z, 2.0));
        return new Point3D(point3D2.X / x1, point3D2.Y / x1, point3D2.Z / x1);
    }

    /// <summary>
    /// Appends one closed box for start→end to mesh. For i &gt; 0 it also adds triangles that link
    /// this box to the one appended just before it. The cross-section is a square of side
    /// thickness: corners are offset by ±thickness/2 along the in-plane perpendicular and by
    /// ±thickness/2 along the plane's normal axis (z for xy, x for yz, y otherwise).
    /// </summary>
    public void drawLinieSpezial(
        ref MeshGeometry3D mesh,
        Point3D start,
        Point3D end,
        double thickness,
        Color color,
        int i,
        string ebene)
    {
        Point3D einheitsvektor = this.berechneEinheitsvektor(start, end, ebene);
        // Half the thickness; thickness 0.2 puts each corner 0.1 from the centre line in both
        // directions.
        double num1 = thickness / 2.0;
        Point3D point3D1;
        Point3D point3D2;
        Point3D point3D3;
        Point3D point3D4;
        Point3D point3D5;
        Point3D point3D6;
        Point3D point3D7;
        Point3D point3D8;
        // Corners 0 to 3 surround start and 4 to 7 surround end, in the same order: -n/-axis,
        // -n/+axis, +n/+axis, +n/-axis, where n is the perpendicular and axis is the plane's
        // normal axis. Corners k and k + 4 therefore form a long edge of the box.
        switch (ebene)
        {
            case "xy":
                point3D1 = new Point3D(start.X + -1.0 * num1 * einheitsvektor.X, start.Y + -1.0 * num1 * einheitsvektor.Y, start.Z + -1.0 * num1 * einheitsvektor.Z - num1);
                point3D2 = new Point3D(start.X + -1.0 * num1 * einheitsvektor.X, start.Y + -1.0 * num1 * einheitsvektor.Y, start.Z + -1.0 * num1 * einheitsvektor.Z + num1);
                point3D3 = new Point3D(start.X + num1 * einheitsvektor.X, start.Y + num1 * einheitsvektor.Y, start.Z + num1 * einheitsvektor.Z + num1);
                point3D4 = new Point3D(start.X + num1 * einheitsvektor.X, start.Y + num1 * einheitsvektor.Y, start.Z + num1 * einheitsvektor.Z - num1);
                point3D5 = new Point3D(end.X + -1.0 * num1 * einheitsvektor.X, end.Y + -1.0 * num1 * einheitsvektor.Y, end.Z + -1.0 * num1 * einheitsvektor.Z - num1);
                point3D6 = new Point3D(end.X + -1.0 * num1 * einheitsvektor.X, end.Y + -1.0 * num1 * einheitsvektor.Y, end.Z + -1.0 * num1 * einheitsvektor.Z + num1);
                point3D7 = new Point3D(end.X + num1 * einheitsvektor.X, end.Y + num1 * einheitsvektor.Y, end.Z + num1 * einheitsvektor.Z + num1);
                point3D8 = new Point3D(end.X + num1 * einheitsvektor.X, end.Y + num1 * einheitsvektor.Y, end.Z + num1 * einheitsvektor.Z - num1);
                break;
            case "yz":
                point3D1 = new Point3D(start.X + -1.0 * num1 * einheitsvektor.X - num1, start.Y + -1.0 * num1 * einheitsvektor.Y, start.Z + -1.0 * num1 * einheitsvektor.Z);
                point3D2 = new Point3D(start.X + -1.0 * num1 * einheitsvektor.X + num1, start.Y + -1.0 * num1 * einheitsvektor.Y, start.Z + -1.0 * num1 * einheitsvektor.Z);
                point3D3 = new Point3D(start.X + num1 * einheitsvektor.X + num1, start.Y + num1 * einheitsvektor.Y, start.Z + num1 * einheitsvektor.Z);
                point3D4 = new Point3D(start.X + num1 * einheitsvektor.X - num1, start.Y + num1 * einheitsvektor.Y, start.Z + num1 * einheitsvektor.Z);
                point3D5 = new Point3D(end.X + -1.0 * num1 * einheitsvektor.X - num1, end.Y + -1.0 * num1 * einheitsvektor.Y, end.Z + -1.0 * num1 * einheitsvektor.Z);
                point3D6 = new Point3D(end.X + -1.0 * num1 * einheitsvektor.X + num1, end.Y + -1.0 * num1 * einheitsvektor.Y, end.Z + -1.0 * num1 * einheitsvektor.Z);
                point3D7 = new Point3D(end.X + num1 * einheitsvektor.X + num1, end.Y + num1 * einheitsvektor.Y, end.Z + num1 * einheitsvektor.Z);
                point3D8 = new Point3D(end.X + num1 * einheitsvektor.X - num1, end.Y + num1 * einheitsvektor.Y, end.Z + num1 * einheitsvektor.Z);
                break;
            default:
                point3D1 = new Point3D(start.X + -1.0 * num1 * einheitsvektor.X, start.Y + -1.0 * num1 * einheitsvektor.Y - num1, start.Z + -1.0 * num1 * einheitsvektor.Z);
                point3D2 = new Point3D(start.X + -1.0 * num1 * einheitsvektor.X, start.Y + -1.0 * num1 * einheitsvektor.Y + num1, start.Z + -1.0 * num1 * einheitsvektor.Z);
                point3D3 = new Point3D(start.X + num1 * einheitsvektor.X, start.Y + num1 * einheitsvektor.Y + num1, start.Z + num1 * einheitsvektor.Z);
                point3D4 = new Point3D(start.X + num1 * einheitsvektor.X, start.Y + num1 * einheitsvektor.Y - num1, start.Z + num1 * einheitsvektor.Z);
                point3D5 = new Point3D(end.X + -1.0 * num1 * einheitsvektor.X, end.Y + -1.0 * num1 * einheitsvektor.Y - num1, end.Z + -1.0 * num1 * einheitsvektor.Z);
                point3D6 = new Point3D(end.X + -1.0 * num1 * einheitsvektor.X, end.Y + -1.0 * num1 * einheitsvektor.Y + num1, end.Z + -1.0 * num1 * einheitsvektor.Z);
                point3D7 = new Point3D(end.X + num1 * einheitsvektor.X, end.Y + num1 * einheitsvektor.Y + num1, end.Z + num1 * einheitsvektor.Z);
                point3D8 = new Point3D(end.X + num1 * einheitsvektor.X, end.Y + num1 * einheitsvektor.Y - num1, end.Z + num1 * einheitsvektor.Z);
                break;
        }
        // Exactly eight positions per call. Together with the offset below, this requires segment
        // i to be the (i+1)-th box added to this mesh.
        mesh.Positions.Add(point3D1);
        mesh.Positions.Add(point3D2);
        mesh.Positions.Add(point3D3);
        mesh.Positions.Add(point3D4);
        mesh.Positions.Add(point3D5);
        mesh.Positions.Add(point3D6);
        mesh.Positions.Add(point3D7);
        mesh.Positions.Add(point3D8);
        // Turns the segment number into the index of its first corner, so segment 3 starts at
        // position 24; for i = 0 the value stays 0.
        if (i > 0)
            i *= 8;
        // Start cap (0-1-2, 0-2-3). The following pairs close the +n side (2,3,6,7), the -n side
        // (0,1,4,5), the end cap (4 to 7), the -axis side (0,3,4,7) and the +axis side (1,2,5,6),
        // twelve triangles per box.
        mesh.TriangleIndices.Add(i);
        mesh.TriangleIndices.Add(1 + i);
        mesh.TriangleIndices.Add(2 + i);
        mesh.TriangleIndices.Add(i);
        mesh.TriangleIndices.Add(2 + i);
        mesh.TriangleIndices.Add(3 + i);
        // For i > 0, each face is followed by two triangles that combine corners of the previous
        // box (indices i - 8 to i - 1) with corners of this box.
        if (i > 0)
        {
            mesh.TriangleIndices.Add(3 + (i - 8));
            mesh.TriangleIndices.Add(2 + (i - 8));
            mesh.TriangleIndices.Add(1 + i);
            mesh.TriangleIndices.Add(3 + (i - 8));
            mesh.TriangleIndices.Add(1 + i);
            mesh.TriangleIndices.Add(i);
        }
        mesh.TriangleIndices.Add(3 + i);
        mesh.TriangleIndices.Add(6 + i);
        mesh.TriangleIndices.Add(7 + i);
        mesh.TriangleIndices.Add(3 + i);
        mesh.TriangleIndices.Add(2 + i);
        mesh.TriangleIndices.Add(6 + i);
        if (i > 0)
        {
            mesh.TriangleIndices.Add(7 + (i - 8));
            mesh.TriangleIndices.Add(6 + (i - 8));
            mesh.TriangleIndices.Add(2 + i);
            mesh.TriangleIndices.Add(7 + (i - 8));
            mesh.TriangleIndices.Add(2 + i);
            mesh.TriangleIndices.Add(3 + i);
        }
        mesh.TriangleIndices.Add(4 + i);
        mesh.TriangleIndices.Add(5 + i);
        mesh.TriangleIndices.Add(1 + i);
        mesh.TriangleIndices.Add(1 + i);
        mesh.TriangleIndices.Add(i);
        mesh.TriangleIndices.Add(4 + i);
        if (i > 0)
        {
            mesh.TriangleIndices.Add(i);
            mesh.TriangleIndices.Add(1 + i);
            mesh.TriangleIndices.Add(5 + (i - 8));
            mesh.TriangleIndices.Add(i);
            mesh.TriangleIndices.Add(5 + (i - 8));
            mesh.TriangleIndices.Add(4 + (i - 8));
        }
        mesh.TriangleIndices.Add(7 + i);
        mesh.TriangleIndices.Add(6 + i);
        mesh.TriangleIndices.Add(5 + i);
        mesh.TriangleIndices.Add(7 + i);
        mesh.TriangleIndices.Add(5 + i);
        mesh.TriangleIndices.Add(4 + i);
        if (i > 0)
        {
            mesh.TriangleIndices.Add(4 + (i - 8));
            mesh.TriangleIndices.Add(5 + (i - 8));
            mesh.TriangleIndices.Add(6 + i);
            mesh.TriangleIndices.Add(4 + (i - 8));
            mesh.TriangleIndices.Add(6 + i);
            mesh.TriangleIndices.Add(7 + i);
        }
        mesh.TriangleIndices.Add(i);
        mesh.TriangleIndices.Add(3 + i);
        mesh.TriangleIndices.Add(4 + i);
        mesh.TriangleIndices.Add(7 + i);
        mesh.TriangleIndices.Add(4 + i);
        mesh.TriangleIndices.Add(3 + i);
        if (i > 0)
        {
            mesh.TriangleIndices.Add(4 + (i - 8));
            mesh.TriangleIndices.Add(5 + (i - 8));
            mesh.TriangleIndices.Add(6 + i);
            mesh.TriangleIndices.Add(4 + (i - 8));
            mesh.TriangleIndices.Add(6 + i);
            mesh.TriangleIndices.Add(7 + i);
        }
        mesh.TriangleIndices.Add(1 + i);
        mesh.TriangleIndices.Add(5 + i);
        mesh.TriangleIndices.Add(2 + i);
        mesh.TriangleIndices.Add(2 + i);
        mesh.TriangleIndices.Add(5 + i);
        mesh.TriangleIndices.Add(6 + i);
        if (i > 0)
        {
            mesh.TriangleIndices.Add(6 + (i - 8));
            mesh.TriangleIndices.Add(5 + (i - 8));
            mesh.TriangleIndices.Add(1 + i);
            mesh.TriangleIndices.Add(6 + (i - 8));
            mesh.TriangleIndices.Add(1 + i);
            mesh.TriangleIndices.Add(2 + i);
        }
        // Six texture coordinates per call; with the solid colour brush set in draw() they do not
        // affect the shading.
        mesh.TextureCoordinates.Add(new Point(0.0, 0.0));
        mesh.TextureCoordinates.Add(new Point(1.0, 0.0));
        mesh.TextureCoordinates.Add(new Point(1.0, 1.0));
        mesh.TextureCoordinates.Add(new Point(1.0, 1.0));
        mesh.TextureCoordinates.Add(new Point(0.0, 1.0));
        mesh.TextureCoordinates.Add(new Point(0.0, 0.0));
    }

    /// <summary>
    /// Same box as drawLinieSpezial, with the same corner layout and the same twelve triangles, but
    /// without triangles that link to the previous segment, so each segment stays an independent
    /// closed box. draw() uses it for modes 1 and 2.
    /// </summary>
    public void drawLinie(
        ref MeshGeometry3D mesh,
        Point3D start,
        Point3D end,
        double thickness,
        Color color,
        int i,
        string ebene)
    {
        Point3D einheitsvektor = this.berechneEinheitsvektor(start, end, ebene);
        double num1 = thickness / 2.0;
        Point3D point3D1;
        Point3D point3D2;
        Point3D point3D3;
        Point3D point3D4;
        Point3D point3D5;
        Point3D point3D6;
        Point3D point3D7;
        Point3D point3D8;
        switch (ebene)
        {
            case "xy":
                point3D1 = new Point3D(start.X + -1.0 * num1 * einheitsvektor.X, start.Y + -1.0 * num1 * einheitsvektor.Y, start.Z + -1.0 * num1 * einheitsvektor.Z - num1);
                point3D2 = new Point3D(start.X + -1.0 * num1 * einheitsvektor.X, start.Y + -1.0 * num1 * einheitsvektor.Y, start.Z + -1.0 * num1 * einheitsvektor.Z + num1);
                point3D3 = new Point3D(start.X + num1 * einheitsvektor.X, start.Y + num1 * einheitsvektor.Y, start.Z + num1 * einheitsvektor.Z + num1);
                point3D4 = new Point3D(start.X + num1 * einheitsvektor.X, start.Y + num1 * einheitsvektor.Y, start.Z + num1 * einheitsvektor.Z - num1);
                point3D5 = new Point3D(end.X + -1.0 * num1 * einheitsvektor.X, end.Y + -1.0 * num1 * einheitsvektor.Y, end.Z + -1.0 * num1 * einheitsvektor.Z - num1);
                point3D6 = new Point3D(end.X + -1.0 * num1 * einheitsvektor.X, end.Y + -1.0 * num1 * einheitsvektor.Y, end.Z + -1.0 * num1 * einheitsvektor.Z + num1);
                point3D7 = new Point3D(end.X + num1 * einheitsvektor.X, end.Y + num1 * einheitsvektor.Y, end.Z + num1 * einheitsvektor.Z + num1);
                point3D8 = new Point3D(end.X + num1 * einheitsvektor.X, end.Y + num1 * einheitsvektor.Y, end.Z + num1 * einheitsvektor.Z - num1);
                break;
            case "yz":
                point3D1 = new Point3D(start.X + -1.0 * num1 * einheitsvektor.X - num1, start.Y + -1.0 * num1 * einheitsvektor.Y, start.Z + -1.0 * num1 * einheitsvektor.Z);
                point3D2 = new Point3D(start.X + -1.0 * num1 * einheitsvektor.X + num1, start.Y + -1.0 * num1 * einheitsvektor.Y, start.Z + -1.0 * num1 * einheitsvektor.Z);
                point3D3 = new Point3D(start.X + num1 * einheitsvektor.X + num1, start.Y + num1 * einheitsvektor.Y, start.Z + num1 * einheitsvektor.Z);
                point3D4 = new Point3D(start.X + num1 * einheitsvektor.X - num1, start.Y + num1 * einheitsvektor.Y, start.Z + num1 * einheitsvektor.Z);
                point3D5 = new Point3D(end.X + -1.0 * num1 * einheitsvektor.X - num1, end.Y + -1.0 * num1 * einheitsvektor.Y, end.Z + -1.0 * num1 * einheitsvektor.Z);
                point3D6 = new Point3D(end.X + -1.0 * num1 * einheitsvektor.X + num1, end.Y + -1.0 * num1 * einheitsvektor.Y, end.Z + -1.0 * num1 * einheitsvektor.Z);
                point3D7 = new Point3D(end.X + num1 * einheitsvektor.X + num1, end.Y + num1 * einheitsvektor.Y, end.Z + num1 * einheitsvektor.Z);
                point3D8 = new Point3D(end.X + num1 * einheitsvektor.X - num1, end.Y + num1 * einheitsvektor.Y, end.Z + num1 * einheitsvektor.Z);
                break;
            default:
                point3D1 = new Point3D(start.X + -1.0 * num1 * einheitsvektor.X, start.Y + -1.0 * num1 * einheitsvektor.Y - num1, start.Z + -1.0 * num1 * einheitsvektor.Z);
                point3D2 = new Point3D(start.X + -1.0 * num1 * einheitsvektor.X, start.Y + -1.0 * num1 * einheitsvektor.Y + num1, start.Z + -1.0 * num1 * einheitsvektor.Z);
                point3D3 = new Point3D(start.X + num1 * einheitsvektor.X, start.Y + num1 * einheitsvektor.Y + num1, start.Z + num1 * einheitsvektor.Z);
                point3D4 = new Point3D(start.X + num1 * einheitsvektor.X, start.Y + num1 * einheitsvektor.Y - num1, start.Z + num1 * einheitsvektor.Z);
                point3D5 = new Point3D(end.X + -1.0 * num1 * einheitsvektor.X, end.Y + -1.0 * num1 * einheitsvektor.Y - num1, end.Z + -1.0 * num1 * einheitsvektor.Z);
                point3D6 = new Point3D(end.X + -1.0 * num1 * einheitsvektor.X, end.Y + -1.0 * num1 * einheitsvektor.Y + num1, end.Z + -1.0 * num1 * einheitsvektor.Z);
                point3D7 = new Point3D(end.X + num1 * einheitsvektor.X, end.Y + num1 * einheitsvektor.Y + num1, end.Z + num1 * einheitsvektor.Z);
                point3D8 = new Point3D(end.X + num1 * einheitsvektor.X, end.Y + num1 * einheitsvektor.Y - num1, end.Z + num1 * einheitsvektor.Z);
                break;
        }
        mesh.Positions.Add(point3D1);
        mesh.Positions.Add(point3D2);
        mesh.Positions.Add(point3D3);
        mesh.Positions.Add(point3D4);
        mesh.Positions.Add(point3D5);
        mesh.Positions.Add(point3D6);
        mesh.Positions.Add(point3D7);
        mesh.Positions.Add(point3D8);
        // Same offset rule, segment index times eight. In mode 1 the gap segments count as well,
        // because they also add eight positions.
        if (i > 0)
            i *= 8;
        mesh.TriangleIndices.Add(i);
        mesh.TriangleIndices.Add(1 + i);
        mesh.TriangleIndices.Add(2 + i);
        mesh.TriangleIndices.Add(i);
        mesh.TriangleIndices.Add(2 + i);
        mesh.TriangleIndices.Add(3 + i);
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
        mesh.TriangleIndices.Add(i);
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
        mesh.TextureCoordinates.Add(new Point(0.0, 0.0));
        mesh.TextureCoordinates.Add(new Point(1.0, 0.0));
        mesh.TextureCoordinates.Add(new Point(1.0, 1.0));
        mesh.TextureCoordinates.Add(new Point(1.0, 1.0));
        mesh.TextureCoordinates.Add(new Point(0.0, 1.0));
        mesh.TextureCoordinates.Add(new Point(0.0, 0.0));
    }

    /// <summary>
    /// Compares with an absolute tolerance of 1E-36, so dEquals(0, 1E-40) is true. For values near
    /// 1 the tolerance is below the spacing of doubles, so only identical values match there.
    /// </summary>
    private static bool dEquals(double d1, double d2)
    {
        double num = 1E-36;
        return d1 <= d2 + num && d1 >= d2 - num;
    }
}
