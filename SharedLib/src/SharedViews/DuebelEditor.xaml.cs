/*
 * Builds and opens a WPF window for editing the anchor layout of an anchor plate on a 2D canvas,
 * seeded entirely from the static sharedMainWindow.mainViewModel. Several field initializers
 * already read the selected plate, anchor group and edge margins before the constructor body runs.
 * The constructor then resizes the window, rebuilds the group's hole list from DuebelListe and
 * records slot or round hole sizes. It copies the edge flags and margins, derives a concrete
 * outline and the plate's extents, and draws the standard dimension chains. It ends by choosing a
 * zoom factor and scroll position from the plate's size.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Xceed.Wpf.AvalonDock;
using Path = System.Windows.Shapes.Path;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DuebelEditor.xaml
    /// </summary>
    public partial class DuebelEditor : Window
    {
        /// <summary>
        /// Set in the constructor to the main view model's AnkerGruppenEditorViewModel, or to a new
        /// instance when that is null; it also becomes the window's DataContext, so XAML bindings
        /// resolve against it.
        /// </summary>
        public SharedLib.ViewModels.AnkergruppenEditorViewModel viewModel;
        public SharedLib.ViewModels.InputViewModel AnkerVm;

        public int uniqueI;
        public Object MoveableDuebel;

        /// <summary>
        /// Read in the constructor as the width and height of every round hole; it is not assigned
        /// anywhere before that loop in the constructor itself.
        /// </summary>
        public double DurchmesserAnker;


        private double scale = 1;
        private double cx = 3000;
        private double cy = 3000;
        private double HorizontalOff = 1;
        private double VerticalOff = 1;
        private const double ScaleRate = 1.1;

      
        public bool ArrowInsideDraw = true;
        private bool leftpressedBGMove;
        private bool leftpressedAnkerMove;

        private Point scrollMousePoint;
        private Point mousePos;

        /// <summary>
        /// Four corners of the concrete outline, filled once in the constructor from the edge
        /// distances in viewModel, in the order right-top, right-bottom, left-bottom, left-top.
        /// </summary>
        public PointCollection BetonPoints = new PointCollection();
        public TextBox TextBoxAnkerY = new TextBox();
        public TextBox TextBoxAnkerX = new TextBox();

        Shape activeRec = new Rectangle();
        TextBlock activeTextBlock = new TextBlock();

        Ellipse StandardAnker = new Ellipse();

        Rectangle EditorDuebel = new Rectangle();
        Backend.Coordinates coor = new Backend.Coordinates();


        double WGroesse;
        double HGroesse;
        /// <summary>
        /// After construction these hold the Breite and Hoehe of the last non-round hole in
        /// DuebelListe; they keep their default of 0 when every hole is round.
        /// </summary>
        public double LangHGroesse;
        public double LangWGroesse;


        public PointCollection AnkerPoints = new PointCollection();
        public PointCollection AnkerPointsxyStart = new PointCollection();
        public PointCollection AnkerPointsxyEnde = new PointCollection();

        public PointCollection FirstToLast = new PointCollection();


        /// <summary>
        /// Copied from the main input view model's RandLinksChecked and related flags in the
        /// constructor; the same four flags are also mirrored into viewModel.
        /// </summary>
        public bool ZDendlichLinks;
        private bool ZDendlichRechts;
        private bool ZDendlichOben;
        private bool ZDendlichUnten;
        private bool ZDalleendlich;

        public bool mustChangeSizeAll = false;
        public bool mustChangeSizeRight = false;
        public bool mustChangeSizeLeft = false;
        public bool mustChangeSizeTop = false;
        public bool mustChangeSizeBottom = false;



        List<Shape> DuebelListe2D = new List<Shape>();
        List<Shape> MarkiertListe = new List<Shape>();

        /////////Masketten
        public bool DefaulMasketten = true;

        public PointCollection BetonX_Achse = new PointCollection();
        public PointCollection BetonY_Achse = new PointCollection();


        public PointCollection SortedSchnittpunkteX_Achse = new PointCollection();
        public PointCollection SortedSchnittpunkteY_Achse = new PointCollection();

        public List<Point> XAchsenAbstand = new List<Point>();

        public PointCollection AnkerplattenpunktX = new PointCollection();
        public PointCollection AnkerplattenpunktY = new PointCollection();

        /// <summary>
        /// Field initializer, so it runs before the constructor body: it needs
        /// sharedMainWindow.mainViewModel and its SelectedAnkerPlatte to be set, or construction of
        /// the window throws. The list is a new List, so adding or removing entries here leaves the
        /// plate's own corner list unchanged.
        /// </summary>
        public List<Backend.Point2D> eckPoints = new List<Backend.Point2D>(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte);

        public PointCollection SortedSchnittpunkteXErweitert_Achse = new PointCollection();
        public PointCollection SortedSchnittpunkteYErweitert_Achse = new PointCollection();


        public PointCollection ToSortedCoordinatelistX_Achse = new PointCollection();
        public PointCollection ToSortedCoordinatelistY_Achse = new PointCollection();


        public PointCollection SortedCoordinatelistX_Achse = new PointCollection();
        public PointCollection SortedCoordinatelistY_Achse = new PointCollection();

        public PointCollection ToSortedCanChangeTextboxX_Achse = new PointCollection();
        public PointCollection ToSortedCanChangeTextboxY_Achse = new PointCollection();



        public PointCollection SortedCanChangeTextboxX_Achse = new PointCollection();
        public PointCollection SortedCanChangeTextboxY_Achse = new PointCollection();

        public PointCollection pcKeypointInSortedYR = new PointCollection();

        public PointCollection RelevantePointsCol = new PointCollection();

        public ObservableCollection<Backend.Editoren.Editor2D.Textfeld2D> textfeld2DCollectionIDX =
            new ObservableCollection<Backend.Editoren.Editor2D.Textfeld2D>();

        public ObservableCollection<Backend.Editoren.Editor2D.Textfeld2D> textfeld2DCollectionIDY =
            new ObservableCollection<Backend.Editoren.Editor2D.Textfeld2D>();

        public PointCollection MakierteDuebelX_Achse = new PointCollection();
        public PointCollection MakierteDuebelY_Achse = new PointCollection();

        public PointCollection ToSortedMakierteDuebelX_Achse = new PointCollection();
        public PointCollection ToSortedMakierteDuebelY_Achse = new PointCollection();


        public PointCollection SortedMakierteDuebelX_Achse = new PointCollection();
        public PointCollection SortedMakierteDuebelY_Achse = new PointCollection();


        ////Masketten Listen
        public ObservableCollection<TextBlock> textBoxes = new ObservableCollection<TextBlock>();


        public Path myPath = new Path();
        /// <summary>
        /// Built from the four margin texts of the main input view model, each paired with the
        /// inverse of that margin field's enabled flag, so a disabled input field yields true for
        /// that side.
        /// </summary>
        public Backend.BetonRaender aktivebetonRaender = new Backend.BetonRaender(sharedMainWindow.mainViewModel.InputViewModel.RandCxMinusText,
            sharedMainWindow.mainViewModel.InputViewModel.RandCxPlusText,
            sharedMainWindow.mainViewModel.InputViewModel.RandCyMinusText,
            sharedMainWindow.mainViewModel.InputViewModel.RandCyPlusText,
            !sharedMainWindow.mainViewModel.RandCxMinusTextEnabled,
            !sharedMainWindow.mainViewModel.RandCxPlusTextEnabled,
            !sharedMainWindow.mainViewModel.RandCyMinusTextEnabled,
            !sharedMainWindow.mainViewModel.RandCyPlusTextEnabled);
        /// <summary>
        /// Starts empty; nothing in the constructor fills it.
        /// </summary>
        public List<Backend.Point2D> RandAussen = new List<Backend.Point2D>();

        /// <summary>
        /// Built from the currently selected anchor group before the constructor runs; its Loecher
        /// list is cleared and refilled from DuebelListe in the constructor.
        /// </summary>
        public Backend.AnkerGruppe aktiveAnkerGruppe = new Backend.AnkerGruppe(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe);
        /// <summary>
        /// Built from the currently selected anchor plate at field-initialization time, like
        /// eckPoints, so it also requires SelectedAnkerPlatte to be present.
        /// </summary>
        public Backend.AnkerPlatte aktiveAnkerPlatte = new Backend.AnkerPlatte(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte);

        public PointCollection lochPunkte = new PointCollection();


        Rectangle EditorDuebelMove = new Rectangle();


        public ObservableCollection<int> ChangebleTextboxXID = new ObservableCollection<int>();
        public ObservableCollection<int> ChangebleTextboxYID = new ObservableCollection<int>();


        public double DifferenzOben;
        public double DifferenzUnten;
        public double DifferenzRechts;
        public double DifferenzLinks;

        public double DifferenzOben2;
        public double DifferenzUnten2;
        public double DifferenzRechts2;
        public double DifferenzLinks2;

        public Backend.Point2D TextBoxstart;
        public Backend.Point2D TextBoxend;
        public double TextboxInhalt;
        public bool LostFocusXY = false;


        public double AnchorCounter;
        public double enteredPosition_X;
        public double enteredPosition_Y;
        public double left;
        public double top;
        public string YCoordinatesTextBox;
        public string XCoordinatesTextBox;
        public string YCoordinatesTextBoxClicked;
        public string XCoordinatesTextBoxClicked;

        public double vorbereitungPointsRE;
        public double vorbereitungPointsLI;
        public double vorbereitungPointsOB;
        public double vorbereitungPointsUT;

        public double leftxProp;
        public double TopyProp;

        public double SmallestX;
        public double SmallestY;


        public int ClickedClassID;
        public int UidToInt;


        public double Rheight;
        public double RWidht;

        private Point ShapesPositionXY;


        public int duebel2Did;
        public double duebel2DXCoords;
        public double duebel2DYCoords;
        public double width;
        public double height;


        public System.Windows.Media.Brush duebelColor;

        public Shape AusgewaehlterAnker;

        public double RealSetAnkerX;
        public double RealSetAnkerY;

        public int TextBoxXId;

        private double StartLineXCoordinate;
        private double StartLineYCoordinate;
        private double EndLineXCoordinate;
        private double EndLineYCoordinate;
        private double LineThickness;

        private int LineID;

        public double TextBoxWidth;
        public double TextBoxHeight;
        public double TextSize;


        public double ZommState;
        public double TextDegreeDirection;

        public int TextBoxId;
        /// <summary>
        /// Extents of the plate corners in eckPoints, computed in the constructor before
        /// StandardMassketten is called.
        /// </summary>
        public double minX;
        public double maxX;
        public double minY;
        public double maxY;

        public double BetonminX;
        public double BetonmaxX;
        public double BetonminY;
        public double BetonmaxY;



        public bool MarkierenSwitch;
        public bool LanglochEditor;
        public string TextfeldName;
        public int SelectedTextfeldId;
        public int SelectedTextfeldIdPlatte;
        public int SelectedTextfeldIdPlatteY;

        public double XFirstToSecond;
        public double XLastPoint;
        public double YFirstToSecond;
        public double YLastPoint;
        public double LastpointMasskette;
        public double FirstpointMasskette;
        public double LastpointMassketteY;
        public double FirstpointMassketteY;
        public double FirstAnker;
        public double LastAnker;
        public double FirstAnkerY;
        public double LastAnkerY;


        public double ChangedX;
        public double ChangedY;

        public double SelectedAnkerX;
        public double SelectedAnkerY;


        public int p;
        public int q;
        public int x;
        public int y;

        public int indexTextbox;

        private int indexYTextbox;


        public double maxXMK;
        public double minXMK;
        public double maxYMK;
        public double minYMK;




        TextBox textbox_1 = null;
        Backend.Editoren.Editor2D.Textfeld2D SelectedTextfeld;
        UIElement uie;

        object DataFromE;

        LineGeometry MassketteGeo;

        public Backend.Editoren.Editor2D.Textfeld2D textfeld2D;

        private bool isLeftMouseButtonDownOnWindow = false;
        private bool isDraggingSelectionRect = false;
        private Point origMouseDownPoint;


        private bool isLeftMouseDownOnRectangle = false;
        private bool isLeftMouseAndControlDownOnRectangle = false;
        private bool isDraggingRectangle = false;

        public double NewXCoordinate;
        public double NewYCoordinate;
        public Point SelectedAnkerpoint;

        public bool checktb1 = false;
        public bool checktb2 = false;

        private int _LastMouseDownTime;
        private bool _LastMouseDownWasDoubleClick;


        private bool MarkiereGruppe = false;

        private bool _isRectDragInProg = false;


        //Tooltip-Wechsel
        public Shape ShapeInfos;



        public bool BTNLanglochVertikalVisiblity;
        public bool BTNLanglochHorizontalVisiblity;
        public bool BTNLanglochZuRundlochVisiblity;


        private bool MarkiereAN = false;

        private bool mouseDown;
        private Point mouseDownPos;
        public Point curMouseDownPoint;
        public Vector dragDelta;
        private Rect dragRect;
        internal DuebelEditor myWindow;

        #region ScaleValue Depdency Property

        /// <summary>
        /// Zoom factor as a dependency property with default 1.0; every assignment passes through
        /// the coerce callback before it is stored, so the stored value is never NaN and never
        /// below 0.1.
        /// </summary>
        public static readonly DependencyProperty ScaleValueDeditorProperty =
                DependencyProperty.Register("ScaleValueDeditor",
                typeof(double), typeof(DuebelEditor),
                new UIPropertyMetadata(1.0, OnScaleValueChanged, OnCoerceScaleValue));

        /// <summary>
        /// Static coerce callback required by the property metadata; it forwards to the overridable
        /// instance method when o is a DuebelEditor and otherwise returns the value untouched.
        /// </summary>
        private static object OnCoerceScaleValue(DependencyObject o, object value)
        {
            DuebelEditor zoomableCanvas = o as DuebelEditor;
            if (zoomableCanvas != null)
                return zoomableCanvas.OnCoerceScaleValue((double)value);
            else return value;
        }

        /// <summary>
        /// Static change callback that forwards old and new values to the instance method when o is
        /// a DuebelEditor.
        /// </summary>
        private static void OnScaleValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            DuebelEditor zoomableCanvas = o as DuebelEditor;
            if (zoomableCanvas != null)
                zoomableCanvas.OnScaleValueChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Maps NaN to 1.0 and raises anything smaller than 0.1 to 0.1, so 0.05 becomes 0.1, while
        /// 2.5 passes through unchanged.
        /// </summary>
        protected virtual double OnCoerceScaleValue(double value)
        {
            if (double.IsNaN(value))
                return 1.0f;

            value = Math.Max(0.1, value);
            return value;
        }


        protected virtual void OnScaleValueChanged(double oldValue, double newValue)
        {

        }
        /// <summary>
        /// CLR wrapper over the dependency property; setting it runs the coerce callback, so a
        /// value written here may be read back as 0.1 or 1.0.
        /// </summary>
        public double ScaleValueDeditor
        {
            get
            {
                return (double)GetValue(ScaleValueDeditorProperty);
            }
            set
            {
                SetValue(ScaleValueDeditorProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Order matters here: the view model is resolved and its coordinate list replaced before
        /// InitializeComponent, the drawing is done before hole sizes are read, and the extents are
        /// computed before the dimension chains. Every branch of the final scaling block returns,
        /// so any statement appended after that block in this constructor would never run.
        /// </summary>
        public DuebelEditor()
        {
            #region DuebelEditorXaml

            viewModel = sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel;

            //Weil es andere winodws gibt die sonst bei Problemen lief
            if (viewModel == null)
            {
                // Fallback so the window can still be built when the main view model has no anchor
                // group editor view model; all later accesses to viewModel in this constructor
                // assume it is non-null.
                viewModel = new ViewModels.AnkergruppenEditorViewModel();
            }


            // Replaces whatever coordinate list the shared view model already held, so each opened
            // editor starts with an empty BindingList.
            viewModel.Coordinatelist = new BindingList<SharedLib.Backend.Coordinates>();


            InitializeComponent();

            // Window size scales with the application's Skalierung percentage; for example,
            // Skalierung 125 gives Height 1300 * 125 / 100 = 1625 and Width 1700 * 125 / 100 =
            // 2125.
            Height = 1300 * sharedMainWindow.mainViewModel.Skalierung / 100;
            Width = 1700 * sharedMainWindow.mainViewModel.Skalierung / 100;
            // When myWindow is not a DuebelEditor, the static helper hands the value back
            // unchanged; the assignment to ScaleValueDeditor still runs the registered coerce
            // callback, so NaN and values below 0.1 are corrected at that point.
            ScaleValueDeditor = (double)OnCoerceScaleValue(myWindow, sharedMainWindow.mainViewModel.Skalierung / 100);
            this.DataContext = this;

            // This second assignment overrides the first, so bindings in the window resolve
            // against viewModel rather than against the window itself.
            this.DataContext = viewModel;



            viewModel.Value1 = 0;

            // Passing true registers the handlers for events that child controls have already
            // marked as handled, so clicks and focus changes inside TextBoxes still reach them.
            AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(XCoordinateTextBox1_MouseDown), true);
            AddHandler(UIElement.GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText), true);
            AddHandler(Control.MouseDoubleClickEvent, new RoutedEventHandler(SelectAllText), true);


            redrawAll();

            // Rebuilds the group's holes in the same order as DuebelListe, so index j in Loecher
            // matches DuebelListe[j] in the loop that follows.
            aktiveAnkerGruppe.Loecher.Clear();
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count; i++)
            {
                aktiveAnkerGruppe.Loecher.Add(sharedMainWindow.mainViewModel.DuebelListe[i].Loch);
            }
                    

            // Bounded by Loecher.Count but indexing DuebelListe; both have the same count because
            // of the rebuild just above. Each pass overwrites the size fields, so the last hole of
            // each kind decides their final values.
            for (int j = 0; j < aktiveAnkerGruppe.Loecher.Count; j++)
            {
                var loch = sharedMainWindow.mainViewModel.DuebelListe[j].Loch;

                if (!sharedMainWindow.mainViewModel.DuebelListe[j].Loch.ApLoch.Rund)
                {
                    // Both branches assign Breite, so the 2.5 comparison does not change the
                    // result; the same holds for Hoehe below.
                    if (dEquals(sharedMainWindow.mainViewModel.DuebelListe[j].Loch.ApLoch.Breite, 2.5))
                    {
                        LangWGroesse = sharedMainWindow.mainViewModel.DuebelListe[j].Loch.ApLoch.Breite;
                    }
                    else
                    {
                        LangWGroesse = sharedMainWindow.mainViewModel.DuebelListe[j].Loch.ApLoch.Breite;
                    }

                    if (dEquals(sharedMainWindow.mainViewModel.DuebelListe[j].Loch.ApLoch.Hoehe, 2.5))
                    {
                        LangHGroesse = sharedMainWindow.mainViewModel.DuebelListe[j].Loch.ApLoch.Hoehe;
                    }
                    else
                    {
                        LangHGroesse = sharedMainWindow.mainViewModel.DuebelListe[j].Loch.ApLoch.Hoehe;
                    }
                }
                else
                {
                    // Round holes use the anchor diameter for both dimensions, so WGroesse equals
                    // HGroesse.
                    WGroesse = DurchmesserAnker;
                    HGroesse = DurchmesserAnker;
                }
            }

            SmallestX = viewModel.SmallestXProperties;
            SmallestY = viewModel.SmallestYProperties;

            Rheight = viewModel.Rightheight;
            RWidht = viewModel.Rightwidth;

            // Runs after the hole sizes and the viewModel extents have been copied into fields.
            AnkerVon3DÜbernehmen();

            // These offsets are superseded by the offsets that the scaling block at the end of the
            // constructor sets.
            CanvasScroll.ScrollToHorizontalOffset(2550);
            CanvasScroll.ScrollToVerticalOffset(2700);


            // The origin sits at the canvas centre, so a canvas 6000 wide and high puts it at
            // (3000, 3000).
            viewModel.NullPunktX = G2DCanvas.Width / 2;
            viewModel.NullPunktY = G2DCanvas.Height / 2;


            ZDendlichLinks = sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked;
            ZDendlichRechts = sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked;
            ZDendlichOben = sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked;
            ZDendlichUnten = sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked;
            ZDalleendlich = sharedMainWindow.mainViewModel.InputViewModel.RandAlleChecked;

            viewModel.MainRandLinksChecked = sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked;
            viewModel.MainRandRechtsChecked = sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked;
            viewModel.MainRandObenChecked = sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked;
            viewModel.MainRandUntenChecked = sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked;


            // Right and left distances are negated, top and bottom taken as they are; with Rechts
            // 100, Links 150, Oben 80 and Unten 60, the points become (-100, 80), (-100, 60),
            // (-150, 60) and (-150, 80).
            vorbereitungPointsRE = viewModel.RandAbstandRechts * -1;
            vorbereitungPointsLI = viewModel.RandAbstandLinks * -1;
            vorbereitungPointsOB = viewModel.RandAbstandOben;
            vorbereitungPointsUT = viewModel.RandAbstandUnten;


            BetonPoints.Add(new Point(vorbereitungPointsRE, vorbereitungPointsOB));
            BetonPoints.Add(new Point(vorbereitungPointsRE, vorbereitungPointsUT));
            BetonPoints.Add(new Point(vorbereitungPointsLI, vorbereitungPointsUT));
            BetonPoints.Add(new Point(vorbereitungPointsLI, vorbereitungPointsOB));



            ////Ermitteln des kleinsten und groeszten Wertes ermitteln


            minX = eckPoints.OrderBy(t => t.X).First().X;
            // Each extent sorts the corners afresh; an empty eckPoints makes First or Last throw
            // an InvalidOperationException, so the plate needs at least one corner.
            maxX = eckPoints.OrderBy(t => t.X).Last().X;

            minY = eckPoints.OrderBy(t => t.Y).First().Y;
            maxY = eckPoints.OrderBy(t => t.Y).Last().Y;



            // Called only after the plate extents and the concrete outline have been filled in.
            StandardMassketten();


            #endregion


            CanvasScroll.CanContentScroll = true;



            // A fresh transform is attached to the canvas as its LayoutTransform before its scale
            // is set; later changes to ScaleX and ScaleY still take effect because the same
            // instance stays attached.
            var transform = new ScaleTransform();

            if (transform != null)
            {
                double groe = 0;
                transform = new ScaleTransform();

                G2DCanvas.LayoutTransform = transform;

                // The size class comes only from the first plate corner: groe is twice the larger
                // of its X and Y. For example, a corner at (150, 100) gives groe 300.
                if ((viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].X * 2) > (viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].Y * 2))
                {
                    groe = viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].X * 2;
                }

                else
                {
                    groe = viewModel.AktiveAnkerplatte.PlattenEckpunkte[0].Y * 2;
                }

                double groeße = groe;
                // The ranges are tested in ascending order and each match returns. A value that
                // falls into no earlier range, such as groe at or below 1, a fraction between two
                // ranges like 199.5, or anything above 1699, reaches the final else and gets scale
                // 0.4.
                if (groe > 1 && groe <= 199)
                {
                    // The 1 to 199 and 200 to 299 ranges use identical settings: scale 1.5,
                    // vertical offset 1.5 * 1100 = 1650 and horizontal offset 1.5 * 1000 = 1500.
                    transform.ScaleX = 1.5;
                    transform.ScaleY = 1.5;

                    CanvasScroll.ScrollToVerticalOffset(transform.ScaleX * 1100);
                    CanvasScroll.ScrollToHorizontalOffset(transform.ScaleY * 1000);

                    return;
                }

                if (groe >= 200 && groe <= 299)
                {
                    transform.ScaleX = 1.5;
                    transform.ScaleY = 1.5;

                    CanvasScroll.ScrollToVerticalOffset(transform.ScaleX * 1100);
                    CanvasScroll.ScrollToHorizontalOffset(transform.ScaleY * 1000);

                    return;


                }

                if (groe >= 300 && groe <= 399)
                {
                    // For the example corner (150, 100), groe is 300, which gives scale 1.37,
                    // vertical offset 1.37 * 1080 = 1479.6 and horizontal offset 1.37 * 980 =
                    // 1342.6.
                    transform.ScaleX = 1.37;
                    transform.ScaleY = 1.37;

                    CanvasScroll.ScrollToVerticalOffset(transform.ScaleX * 1080);
                    CanvasScroll.ScrollToHorizontalOffset(transform.ScaleY * 980);

                    return;
                }

                if (groe >= 400 && groe <= 499)
                {
                    // Larger plates get a smaller scale, and both scroll offsets are likewise
                    // scaled factor times base, so the view stays near the scaled canvas centre.
                    transform.ScaleX = 1.22;
                    transform.ScaleY = 1.22;

                    CanvasScroll.ScrollToVerticalOffset(transform.ScaleX * 1030);
                    CanvasScroll.ScrollToHorizontalOffset(transform.ScaleY * 900);

                    return;
                }


                if (groe >= 500 && groe <= 599)
                {
                    transform.ScaleX = 1.12;
                    transform.ScaleY = 1.12;

                    CanvasScroll.ScrollToVerticalOffset(transform.ScaleX * 987);
                    CanvasScroll.ScrollToHorizontalOffset(transform.ScaleY * 850);

                    return;
                }


                if (groe >= 600 && groe <= 699)
                {
                    transform.ScaleX = 1.02;
                    transform.ScaleY = 1.02;

                    CanvasScroll.ScrollToVerticalOffset(transform.ScaleX * 940);
                    CanvasScroll.ScrollToHorizontalOffset(transform.ScaleY * 800);

                    return;
                }


                if (groe >= 700 && groe <= 799)
                {
                    transform.ScaleX = 0.93;
                    transform.ScaleY = 0.93;

                    CanvasScroll.ScrollToVerticalOffset(transform.ScaleX * 880);
                    CanvasScroll.ScrollToHorizontalOffset(transform.ScaleY * 720);

                    return;
                }


                if (groe >= 800 && groe <= 899)
                {
                    transform.ScaleX = 0.86;
                    transform.ScaleY = 0.86;

                    CanvasScroll.ScrollToVerticalOffset(transform.ScaleX * 835);
                    CanvasScroll.ScrollToHorizontalOffset(transform.ScaleY * 660);

                    return;
                }

                if (groe >= 900 && groe <= 999)
                {
                    transform.ScaleX = 0.8;
                    transform.ScaleY = 0.8;

                    CanvasScroll.ScrollToVerticalOffset(transform.ScaleX * 785);
                    CanvasScroll.ScrollToHorizontalOffset(transform.ScaleY * 600);

                    return;
                }


                if (groe >= 1000 && groe <= 1099)
                {
                    transform.ScaleX = 0.75;
                    transform.ScaleY = 0.75;

                    CanvasScroll.ScrollToVerticalOffset(transform.ScaleX * 735);
                    CanvasScroll.ScrollToHorizontalOffset(transform.ScaleY * 540);

                    return;
                }

                if (groe >= 1100 && groe <= 1199)
                {
                    transform.ScaleX = 0.7;
                    transform.ScaleY = 0.7;

                    CanvasScroll.ScrollToVerticalOffset(transform.ScaleX * 680);
                    CanvasScroll.ScrollToHorizontalOffset(transform.ScaleY * 470);

                    return;
                }

                if (groe >= 1200 && groe <= 1299)
                {
                    transform.ScaleX = 0.66;
                    transform.ScaleY = 0.66;

                    CanvasScroll.ScrollToVerticalOffset(transform.ScaleX * 635);
                    CanvasScroll.ScrollToHorizontalOffset(transform.ScaleY * 400);

                    return;
                }



                if (groe >= 1300 && groe <= 1399)
                {
                    transform.ScaleX = 0.62;
                    transform.ScaleY = 0.62;

                    CanvasScroll.ScrollToVerticalOffset(transform.ScaleX * 580);
                    CanvasScroll.ScrollToHorizontalOffset(transform.ScaleY * 370);

                    return;
                }

                if (groe >= 1400 && groe <= 1499)
                {
                    // In this range the horizontal base of 400 is larger than the 370 used for
                    // 1300 to 1399, unlike the otherwise falling sequence of horizontal bases.
                    transform.ScaleX = 0.58;
                    transform.ScaleY = 0.58;

                    CanvasScroll.ScrollToVerticalOffset(transform.ScaleX * 530);
                    CanvasScroll.ScrollToHorizontalOffset(transform.ScaleY * 400);

                    return;
                }

                // This range spans 200 units, twice the width of the ones before it.
                if (groe >= 1500 && groe <= 1699)
                {
                    transform.ScaleX = 0.52;
                    transform.ScaleY = 0.52;

                    CanvasScroll.ScrollToVerticalOffset(transform.ScaleX * 400);
                    CanvasScroll.ScrollToHorizontalOffset(transform.ScaleY * 400);

                    return;
                }

                else
                {
                    // Catch-all for every groe not matched above, including values that are zero
                    // or negative.
                    transform.ScaleX = 0.4;
                    transform.ScaleY = 0.4;

                    CanvasScroll.ScrollToVerticalOffset(transform.ScaleX * 400);
                    CanvasScroll.ScrollToHorizontalOffset(transform.ScaleY * 400);

                    return;
                }
            }
        }
    }
}
