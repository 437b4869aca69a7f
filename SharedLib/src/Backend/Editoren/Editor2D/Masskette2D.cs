/*
 * Turns the selected anchor plate's corner points, the anchor coordinates and the edge distances
 * from the editor's view models into point lists for a 2D dimension drawing, and defines
 * arrow-tipped line shapes. The first Masskette2D constructor runs CollectPoints, which finds the
 * plate extremes, the anchor extremes, the concrete rectangle and the zero point. CollectPoints
 * then calls Line_Start_End, which appends points in start/end pairs to public collections:
 * dimension rows and columns at offsets 50 and 100, 25-unit tick marks, concrete-edge segments and
 * per-anchor ticks, in a plain and an Erweitert variant. The copy constructor copies only the
 * scalar values and the geometry reference. ArrowLine and ArrowPolyline share ArrowLineBase, which
 * reuses one PathGeometry and appends arrowheads to the line figure the subclass placed in it.
 */
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace SharedLib.Backend.Editoren.Editor2D
{
    /// <summary>
    /// A WPF Shape whose public point collections are filled once, during the first constructor.
    /// Each Start/Ende or Start/End pair of collections is index-aligned, so entry k of one list
    /// and entry k of the other together form one segment.
    /// </summary>
    public class Masskette2D : System.Windows.Shapes.Shape
    {
        /// <summary>
        /// Created per object; the copy constructor assigns this same instance to the copy instead
        /// of creating a new one, so both objects then refer to one LineGeometry.
        /// </summary>
        public System.Windows.Media.LineGeometry MassketteGeo = new System.Windows.Media.LineGeometry();
        /// <summary>
        /// Endpoint coordinates, thickness and id passed to the constructor; the lower-case
        /// properties below wrap these fields, and none of them enter the point calculations in
        /// CollectPoints or Line_Start_End.
        /// </summary>
        public double LineThickness, StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate;
        public int LineID;
        /// <summary>
        /// Shared loop counter for every pairing while-loop and for the inner for-loops of both
        /// anchor passes; each loop resets it to 0 first, so its value between loops carries no
        /// meaning.
        /// </summary>
        private int i;
        public double StartlineXCoordinate, StartlineYCoordinate, EndlineXCoordinate, EndlineYCoordinate;
        /// <summary>
        /// Set in CollectPoints: minX to maxY bound the plate corners, maxYanker is the smallest
        /// anchor Y capped at 0, maxXanker is the largest anchor X raised to at least 0, the
        /// AnkerPlatteRänder values are the plate edges shifted by the zero point, and the Beton
        /// values bound the concrete rectangle.
        /// </summary>
        public double minX, maxX, minY, maxY, maxYanker, maxXanker, AnkerPlatteRänderLinks, AnkerPlatteRänderRechts, AnkerPlatteRänderOben, AnkerPlatteRänderUnten, minXBeton, maxXBeton, minYBeton, maxYBeton;
        /// <summary>
        /// Zero point from the view model; every emitted X adds CenterPointX, while emitted Y
        /// values either subtract CenterPointY and are negated or, for plate Id 40000 on the column
        /// side, add it unnegated.
        /// </summary>
        public double CenterPointX, CenterPointY;
        /// <summary>
        /// Start and end of the four segments split from AnkerPlattenPointsXAchse: the plate row
        /// and column at offset 100, then at offset 50.
        /// </summary>
        public ObservableCollection<System.Windows.Point> Startpoints = new ObservableCollection<System.Windows.Point>();
        public ObservableCollection<System.Windows.Point> Endpoints = new ObservableCollection<System.Windows.Point>();
        /// <summary>
        /// Tick segments split from AnkerPlattenPointsYAchse; how many there are depends on which
        /// edge checkboxes are set.
        /// </summary>
        public ObservableCollection<System.Windows.Point> HilfslineStart = new ObservableCollection<System.Windows.Point>();
        public ObservableCollection<System.Windows.Point> HilfslineEnde = new ObservableCollection<System.Windows.Point>();
        /// <summary>
        /// Segments from a concrete edge to the matching plate edge, one for each checked edge.
        /// </summary>
        public ObservableCollection<System.Windows.Point> BetonLineStart = new ObservableCollection<System.Windows.Point>();
        public ObservableCollection<System.Windows.Point> BetonLineEnde = new ObservableCollection<System.Windows.Point>();
        /// <summary>
        /// Per-anchor ticks and extension lines from the first anchor pass in Line_Start_End.
        /// </summary>
        public ObservableCollection<System.Windows.Point> AnkerHilfsLinieStart = new ObservableCollection<System.Windows.Point>();
        public ObservableCollection<System.Windows.Point> AnkerHilfsLinieEnde = new ObservableCollection<System.Windows.Point>();
        public ObservableCollection<System.Windows.Point> DuebelHilfsLinieStart = new ObservableCollection<System.Windows.Point>();
        public ObservableCollection<System.Windows.Point> DuebelHilfsLinieEnde = new ObservableCollection<System.Windows.Point>();
        /// <summary>
        /// Segments split from AnkerPlattenPointsErweitertXAchse, which repeat the offset-50 row
        /// and column.
        /// </summary>
        public ObservableCollection<System.Windows.Point> StartErweitertePoints  = new ObservableCollection<System.Windows.Point>();
        public ObservableCollection<System.Windows.Point> EndErweitertePoints = new ObservableCollection<System.Windows.Point>();
        /// <summary>
        /// Ticks for the Erweitert variant; only checked edges contribute, so with no edge checked
        /// these stay empty.
        /// </summary>
        public ObservableCollection<System.Windows.Point> HilfslineErweitertStart = new ObservableCollection<System.Windows.Point>();
        public ObservableCollection<System.Windows.Point> HilfslineErweitertEnde = new ObservableCollection<System.Windows.Point>();
        /// <summary>
        /// Per-anchor ticks from the second anchor pass, which adds no extension lines.
        /// </summary>
        public ObservableCollection<System.Windows.Point> AnkerHilfsLinieErweitertStart = new ObservableCollection<System.Windows.Point>();
        public ObservableCollection<System.Windows.Point> AnkerHilfsLinieErweitertEnde = new ObservableCollection<System.Windows.Point>();
        private List<System.Windows.Point> AnkerplattenPoints = new List<System.Windows.Point>();
        /// <summary>
        /// A new list holding the plate's corner elements, read when the object is created; this
        /// happens in both constructors, because field initializers run before any constructor
        /// body.
        /// </summary>
        public List<Point2D> eckPoints = new List<Point2D>(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte);
        /// <summary>
        /// Two-point extents built in CollectPoints: the X-axis pair spans minX to maxX at one
        /// height, and the Y-axis pair places the shifted minY and maxY in the X slot.
        /// </summary>
        public PointCollection AnkerPlattenXAchse = new PointCollection();
        public PointCollection AnkerPlattenYAchse = new PointCollection();
        /// <summary>
        /// Flat lists filled in consecutive pairs; the while-loops in Line_Start_End copy pair k
        /// into the matching Start/Ende collections.
        /// </summary>
        public PointCollection AnkerPlattenPointsXAchse = new PointCollection();
        public PointCollection AnkerPlattenPointsYAchse = new PointCollection();
        public PointCollection AnkerPlattenPointsErweitertXAchse = new PointCollection();
        public PointCollection AnkerPlattenPointsErweitertYAchse = new PointCollection();
        /// <summary>
        /// The four corners of the concrete rectangle built from the edge distances;
        /// BetonPointsXAchse below holds the endpoints of the concrete-edge segments.
        /// </summary>
        public PointCollection BetonPoints = new PointCollection();
        public PointCollection BetonPointsXAchse = new PointCollection();
        public PointCollection BetonPointsYAchse = new PointCollection();
        PointCollection DuebelPointsXAchse = new PointCollection();
        PointCollection DuebelPointsYAchse = new PointCollection();
        /// <summary>
        /// Points where an anchor tick crosses the offset-50 row (X list) or column (Y list); both
        /// anchor passes append here, so points from the plain and Erweitert passes end up mixed in
        /// one list.
        /// </summary>
        public PointCollection SchnittpunkteX_Achse = new PointCollection();
        public PointCollection SchnittpunkteY_Achse = new PointCollection();
        /// <summary>
        /// Endpoints of the offset-50 row and column; Line_Start_End appends the same pair in the
        /// Ankerplatte_Breite region and again in ankeranker, so each of these four lists ends up
        /// with two equal entries.
        /// </summary>
        public PointCollection StartMassketteX_Achse = new PointCollection();
        public PointCollection EndeMassketteX_Achse = new PointCollection();
        public PointCollection StartMassketteY_Achse = new PointCollection();
        public PointCollection EndeMassketteY_Achse = new PointCollection();
        /// <summary>
        /// Anchor coordinates copied from the view model's Coordinatelist, in list order.
        /// </summary>
        PointCollection AnkerPoints = new PointCollection();
        public PointCollection AnkerPointsErweitertXAchse = new PointCollection();
        public PointCollection AnkerPointsErweitertYAchse = new PointCollection();
        public ObservableCollection<System.Windows.Point> AnkerHilfsLinieStartErweitert = new ObservableCollection<System.Windows.Point>();
        public ObservableCollection<System.Windows.Point> AnkerHilfsLinieEndeErweitert = new ObservableCollection<System.Windows.Point>();
        public ObservableCollection<System.Windows.Point> StartpointsErweitert = new ObservableCollection<System.Windows.Point>();
        public ObservableCollection<System.Windows.Point> EndpointsErweitert = new ObservableCollection<System.Windows.Point>();
        public PointCollection StartErweiterteMassketteX_Achse = new PointCollection();
        public PointCollection EndeErweiterteMassketteX_Achse = new PointCollection();
        /// <summary>
        /// The editor view model, read at construction like eckPoints; CollectPoints takes edge
        /// distances, anchor coordinates and the zero point from it.
        /// </summary>
        AnkergruppenEditorViewModel viewModel = sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel;
        /// <summary>
        /// Runs CollectPoints before storing its arguments, so the point collections depend only on
        /// the view-model state at construction time and not on the coordinates passed here; later
        /// view-model changes do not refill them.
        /// </summary>
        public Masskette2D(double StartLineXCoordinate, double StartLineYCoordinate, double EndLineXCoordinate, double EndLineYCoordinate, double LineThickness, int LineID)
        {
            CollectPoints();
            this.StartLineXCoordinate = StartLineXCoordinate;
            this.StartLineYCoordinate = StartLineYCoordinate;
            this.EndLineXCoordinate = EndLineXCoordinate;
            this.EndLineYCoordinate = EndLineYCoordinate;
            this.LineThickness = LineThickness;
            this.LineID = LineID;
            
        }

        /// <summary>
        /// These properties read and write the public fields directly and raise no notification, so
        /// setting them neither recomputes the point lists nor invalidates the shape.
        /// </summary>
        public int lineID { get => LineID; set => LineID = value; }

        public double lineThickness { get => LineThickness; set => LineThickness = value; }

        public double startLineXCoordinate { get => StartLineXCoordinate; set => StartLineXCoordinate = value; }

        public double startLineYCoordinate { get => StartLineYCoordinate; set => StartLineYCoordinate = value; }


        public double endLineXCoordinate { get => EndLineXCoordinate; set => EndLineXCoordinate = value; }

        public double endLineYCoordinate { get => EndLineYCoordinate; set => EndLineYCoordinate = value; }

        /// <summary>
        /// Copies the six scalar values and the geometry reference; it does not call CollectPoints,
        /// so the copy's point collections are new and empty, even though its field initializers
        /// still read eckPoints and viewModel from the shared view model.
        /// </summary>
        public Masskette2D(Masskette2D copy)
        {
            MassketteGeo = copy.MassketteGeo;
            StartLineXCoordinate = copy.startLineXCoordinate;
            StartLineYCoordinate = copy.startLineYCoordinate;
            EndLineXCoordinate = copy.endLineXCoordinate;
            EndLineYCoordinate = copy.endLineYCoordinate;
            LineThickness = copy.lineThickness;
            LineID = copy.lineID;
           
        }


        /// <summary>
        /// Stores the plate extremes, the anchor extremes, the concrete rectangle and the zero
        /// point in fields, then calls Line_Start_End, which reads all of them.
        /// OrderBy(...).First() throws InvalidOperationException when eckPoints or Coordinatelist
        /// is empty, so construction needs at least one plate corner and one anchor.
        /// </summary>
        void CollectPoints()
        {
            #region Ankerplattencode

            #region maxXundY
                // bestimmung des kleinsten X-Wertes in der Liste
                minX = eckPoints.OrderBy(t => t.X).First().X;
                // bestimmung des größten X-Wertes in der Liste
                maxX = eckPoints.OrderBy(t => t.X).Last().X;
                // bestimmung des kleinsten Y-Wertes in der Liste
                minY = eckPoints.OrderBy(t => t.Y).First().Y;
                // bestimmung des größten Y-Wertes in der Liste
                maxY = eckPoints.OrderBy(t => t.Y).Last().Y;
            #endregion

            #region boundings 

                // The right and left distances are negated and the top and bottom ones used as
                // given; with RandAbstandRechts 100 and RandAbstandLinks -80, the concrete X
                // corners become -100 and 80.
                var randAbstandXRechts = viewModel.RandAbstandRechts * -1;
                var randAbstandXLinks = viewModel.RandAbstandLinks * -1;
                var randAbstandYOben = viewModel.RandAbstandOben;
                var randAbstandYunten = (viewModel.RandAbstandUnten);
            #endregion
            #region ankerpunkteinlisteablegen
                // Copies every coordinate pair into AnkerPoints; the field is filled only here,
                // once per instance.
                i = 0;
                while (i < viewModel.Coordinatelist.Count)
                {
                    AnkerPoints.Add(new System.Windows.Point(viewModel.Coordinatelist[i].XCoordinate, viewModel.Coordinatelist[i].YCoordinate));
                    i++;
                }

                // maxYanker takes the smallest anchor Y and is then capped at 0: anchor Y values
                // -30 and 40 give -30, while 10 and 40 give 0.
                maxYanker = AnkerPoints.OrderBy(t => t.Y).First().Y;

                if (maxYanker > 0)
                {
                    maxYanker = 0;
                }

                // Largest anchor X, raised to 0 when every anchor lies at negative X; every column
                // X in Line_Start_End adds this amount.
                maxXanker = AnkerPoints.OrderBy(t => t.X).Last().X;

                if (maxXanker < 0)
                { maxXanker = 0; }
            #endregion

            #region BoundingvonBeton
                // Corner order is right-top, left-top, left-bottom, right-bottom; the extremes
                // below do not depend on this order.
                BetonPoints.Add(new System.Windows.Point(randAbstandXRechts, randAbstandYOben));
                BetonPoints.Add(new System.Windows.Point(randAbstandXLinks, randAbstandYOben));
                BetonPoints.Add(new System.Windows.Point(randAbstandXLinks, randAbstandYunten));
                BetonPoints.Add(new System.Windows.Point(randAbstandXRechts, randAbstandYunten));

                // OrderBy picks the extremes whatever signs the edge distances carry, so minXBeton
                // is always the smaller of the two corner X values.
                minXBeton = BetonPoints.OrderBy(t => t.X).First().X;
                maxXBeton = BetonPoints.OrderBy(t => t.X).Last().X;
                minYBeton = BetonPoints.OrderBy(t => t.Y).First().Y;
                maxYBeton = BetonPoints.OrderBy(t => t.Y).Last().Y;
            #endregion

            #region ankerplattecoordinates

                    //Nullpunkt
                    CenterPointX = viewModel.NullPunktX;
                    CenterPointY = viewModel.NullPunktY;

                    //AnkerÄußereAbmessungen
                    AnkerPlattenXAchse.Add(new System.Windows.Point(minX + CenterPointX, (minY - CenterPointY + maxYanker) * -1));
                    // Y is (minY - CenterPointY + maxYanker) * -1; with minY -100, CenterPointY 0
                    // and maxYanker -30, this gives 130.
                    AnkerPlattenXAchse.Add(new System.Windows.Point(maxX + CenterPointX, (minY - CenterPointY + maxYanker) * -1));

                    // The Y-axis pair puts the shifted minY and maxY in the X slot, with a common
                    // second coordinate built from minY, CenterPointY and maxXanker.
                    AnkerPlattenYAchse.Add(new System.Windows.Point(minY + CenterPointY, (minY - CenterPointY - maxXanker) * -1));
                    AnkerPlattenYAchse.Add(new System.Windows.Point(maxY + CenterPointY, (minY - CenterPointY - maxXanker) * -1));

            // Plate edges in drawing coordinates: each corner extreme shifted by the zero point,
            // without the Y negation used for the emitted points.
            AnkerPlatteRänderLinks = CenterPointX + minX;
            AnkerPlatteRänderRechts = CenterPointX + maxX;
            AnkerPlatteRänderOben = CenterPointY + minY;
            AnkerPlatteRänderUnten = CenterPointY + maxY;

            #endregion

            // Must stay last, because Line_Start_End reads every field set above.
            Line_Start_End();
            #endregion

        }

        /// <summary>
        /// Appends points in fixed pairs to the flat collections, then splits each flat collection
        /// into its Start/Ende lists. It builds the plain set first (row and column at offsets 100
        /// and 50, ticks, concrete segments, anchor ticks with extensions) and then the Erweitert
        /// set. Nothing is cleared first, so a second call would duplicate every entry.
        /// </summary>
        void Line_Start_End()
        {



            #region Ankerplatte_durchmesser

                // Row at offset 100: Y = (minY - CenterPointY - 100 + maxYanker) * -1, so minY
                // -100, CenterPointY 0 and maxYanker -30 give 230, from X = minX + CenterPointX to
                // maxX + CenterPointX.
                AnkerPlattenPointsXAchse.Add(new System.Windows.Point(minX + CenterPointX, (minY - CenterPointY - 100 + maxYanker) * -1));
                AnkerPlattenPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX, (minY - CenterPointY - 100 + maxYanker) * -1));

            // Column at offset 100: for plate Id 40000, the Y ends are maxY + CenterPointY and
            // minY + CenterPointY unnegated; for any other Id they are negated after subtracting
            // CenterPointY, which mirrors the column about CenterPointY.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 40000)
            {

                // Column X is maxX + CenterPointX + 100 + maxXanker; with maxX 100, CenterPointX 0
                // and maxXanker 120, this is 320, clear of both plate and anchors.
                AnkerPlattenPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 100 + maxXanker, (maxY + CenterPointY)));
                AnkerPlattenPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 100 + maxXanker, (minY + CenterPointY)));
            }
            else
            {
                AnkerPlattenPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 100 + maxXanker, (maxY - CenterPointY) * -1));
                AnkerPlattenPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 100 + maxXanker, (minY - CenterPointY) * -1));
            }

            #endregion

            #region Ankerplatte_Breite


                // Row and column at offset 50; the + -50 here gives the same value as the - 50 on
                // the next line, and these points are also recorded as the Massketten endpoints.
                AnkerPlattenPointsXAchse.Add(new System.Windows.Point(minX + CenterPointX, (minY - CenterPointY + -50 + maxYanker) * -1));
                AnkerPlattenPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX, (minY - CenterPointY - 50 + maxYanker) * -1));

                StartMassketteX_Achse.Add(new System.Windows.Point(minX + CenterPointX, (minY - CenterPointY - 50 + maxYanker) * -1));
                EndeMassketteX_Achse.Add(new System.Windows.Point(maxX + CenterPointX, (minY - CenterPointY - 50 + maxYanker) * -1));

            // Same Id 40000 sign rule as the offset-100 column.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 40000)
            {
                AnkerPlattenPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (maxY + CenterPointY)));
                AnkerPlattenPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (minY + CenterPointY)));

                StartMassketteY_Achse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (maxY + CenterPointY)));
                EndeMassketteY_Achse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (minY + CenterPointY)));
            }
            else
            {
                AnkerPlattenPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (maxY - CenterPointY) * -1));
                AnkerPlattenPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (minY - CenterPointY) * -1));

                StartMassketteY_Achse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (maxY - CenterPointY) * -1));
                EndeMassketteY_Achse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (minY - CenterPointY) * -1));
            }
            #endregion

            // Splits the flat list into segments from entries 0 and 1, 2 and 3, and so on; the i +
            // 1 check would drop an odd trailing entry, but every Add above comes in pairs, so the
            // 8 entries give 4 segments.
            i = 0;

            while (i < AnkerPlattenPointsXAchse.Count)
            {
                if (i + 1 < AnkerPlattenPointsXAchse.Count)
                {
                    Startpoints.Add(AnkerPlattenPointsXAchse[i]);
                    Endpoints.Add(AnkerPlattenPointsXAchse[i + 1]);

                }
                i += 2;
            }

            #region durchmesser_y

                    // Vertical ticks 25 long, centred on the offset-100 row at minX and at maxX;
                    // the two points of each tick differ only by ±12.5 inside the negated Y.
                    AnkerPlattenPointsYAchse.Add(new System.Windows.Point(minX + CenterPointX, (minY - CenterPointY - 12.5 - 100 + maxYanker) * -1));
                    AnkerPlattenPointsYAchse.Add(new System.Windows.Point(minX + CenterPointX, (minY - CenterPointY + 12.5 - 100 + maxYanker) * -1));

                    AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX, (minY - CenterPointY - 12.5 - 100 + maxYanker) * -1));
                    AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX, (minY - CenterPointY + 12.5 - 100 + maxYanker) * -1));
            #endregion


            #region RandProfil

            // Horizontal ticks 25 long, centred on the offset-100 column at the plate's maxY and
            // minY, with the same Id 40000 sign rule as the column.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 40000)
            {
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 100 + maxXanker, (maxY + CenterPointY)));
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 100 + maxXanker, (maxY + CenterPointY)));
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 100 + maxXanker, (minY + CenterPointY)));
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 100 + maxXanker, (minY + CenterPointY)));
            }
            else
            {
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 100 + maxXanker, (maxY - CenterPointY) * -1));
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 100 + maxXanker, (maxY - CenterPointY) * -1));
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 100 + maxXanker, (minY - CenterPointY) * -1));
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 100 + maxXanker, (minY - CenterPointY) * -1));
            }

            // Each checked edge adds one tick where the concrete edge lies: left and right on the
            // offset-100 row at minXBeton or maxXBeton, top and bottom on the offset-100 column at
            // maxYBeton or minYBeton; an unchecked edge adds nothing.
            if (sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked == true)
            {


                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(minXBeton + CenterPointX, (minY - CenterPointY - 12.5 - 100 + maxYanker) * -1));
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(minXBeton + CenterPointX, (minY - CenterPointY + 12.5 - 100 + maxYanker) * -1));
            }

            if (sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked == true)
            {
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxXBeton + CenterPointX, (minY - CenterPointY - 12.5 - 100 + maxYanker) * -1));
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxXBeton + CenterPointX, (minY - CenterPointY + 12.5 - 100 + maxYanker) * -1));
            }

            if (sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked == true)
            {

                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 40000)
                {
                    AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 100 + maxXanker, (maxYBeton + CenterPointY)));
                    AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 100 + maxXanker, (maxYBeton + CenterPointY)));
                }
                else
                {
                    AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 100 + maxXanker, (maxYBeton - CenterPointY) * -1));
                    AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 100 + maxXanker, (maxYBeton - CenterPointY) * -1));
                }
            }

            if (sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked == true)
            {

                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 40000)
                {
                    AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 100 + maxXanker, (minYBeton + CenterPointY)));
                    AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 100 + maxXanker, (minYBeton + CenterPointY)));
                }
                else
                {
                    AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 100 + maxXanker, (minYBeton - CenterPointY) * -1));
                    AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 100 + maxXanker, (minYBeton - CenterPointY) * -1));
                }
            }
            #endregion

    #region DurchmesserX
                // Ticks at minX and maxX on the offset-50 row.
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(minX + CenterPointX, (minY - CenterPointY - 12.5 - 50 + maxYanker) * -1));
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(minX + CenterPointX, (minY - CenterPointY + 12.5 - 50 + maxYanker) * -1));

                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX, (minY - CenterPointY - 12.5 - 50 + maxYanker) * -1));
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX, (minY - CenterPointY + 12.5 - 50 + maxYanker) * -1));
            #endregion

            #region DurchmesserY

            // Ticks at maxY and minY on the offset-50 column, again with the Id 40000 sign rule.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 40000)
            {
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 50 + maxXanker, (maxY + CenterPointY)));
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 50 + maxXanker, (maxY + CenterPointY)));

                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 50 + maxXanker, (minY + CenterPointY)));
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 50 + maxXanker, (minY + CenterPointY)));

            }
            else
            {
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 50 + maxXanker, (maxY - CenterPointY) * -1));
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 50 + maxXanker, (maxY - CenterPointY) * -1));

                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 50 + maxXanker, (minY - CenterPointY) * -1));
                AnkerPlattenPointsYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 50 + maxXanker, (minY - CenterPointY) * -1));
            }
            #endregion

            // Pairs the ticks into HilfslineStart and HilfslineEnde: 8 fixed ticks plus one for
            // each checked edge, so with only the left and top edges checked there are 10.
            i = 0;

            while (i < AnkerPlattenPointsYAchse.Count)
            {
                if (i + 1 < AnkerPlattenPointsYAchse.Count)
                {
                    HilfslineStart.Add(AnkerPlattenPointsYAchse[i]);
                    HilfslineEnde.Add(AnkerPlattenPointsYAchse[i + 1]);

                }
                i += 2;
            }
    #region RandProfileBeton

            // Concrete-edge segments on the offset-100 row or column, each joining a concrete edge
            // to the matching plate edge (minXBeton to minX, maxX to maxXBeton, and likewise for
            // Y); unchecked edges add none.
            if (sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked == true)
            {
                BetonPointsXAchse.Add(new System.Windows.Point(minXBeton + CenterPointX, (minY - CenterPointY - 100 + maxYanker) * -1));
               BetonPointsXAchse.Add(new System.Windows.Point(minX + CenterPointX, (minY - CenterPointY - 100 + maxYanker) * -1));
            }
               
            if (sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked == true)
            {
                BetonPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX, (minY - CenterPointY - 100 + maxYanker) * -1));
                BetonPointsXAchse.Add(new System.Windows.Point(maxXBeton + CenterPointX, (minY - CenterPointY - 100 + maxYanker) * -1));
            }

            if (sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked == true)
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 40000)
                {
                    BetonPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 100 + maxXanker, (maxYBeton + CenterPointY)));
                    BetonPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 100 + maxXanker, (maxY + CenterPointY)));
                }
                else
                {
                    // For other plate Ids, both ends use the negated form, so this segment lines
                    // up with the offset-100 column built above.
                    BetonPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 100 + maxXanker, (maxYBeton - CenterPointY) * -1));
                    BetonPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 100 + maxXanker, (maxY - CenterPointY) * -1));
                }
            }

            if (sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked == true)
                {
                    
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 40000)
                    {
                        BetonPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 100 + maxXanker, (minY + CenterPointY)));
                        BetonPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 100 + maxXanker, (minYBeton + CenterPointY)));
                    }
                    else
                    {

                        BetonPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 100 + maxXanker, (minY - CenterPointY) * -1));
                        BetonPointsXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 100 + maxXanker, (minYBeton - CenterPointY) * -1));
                    }
                 }

            #endregion

            // Pairs into BetonLineStart and BetonLineEnde, giving between 0 and 4 segments
            // depending on the checked edges.
            i = 0;

            while (i < BetonPointsXAchse.Count)
            {
                if (i + 1 < BetonPointsXAchse.Count)
                {
                    BetonLineStart.Add(BetonPointsXAchse[i]);
                    BetonLineEnde.Add(BetonPointsXAchse[i + 1]);
                }
                i += 2;
            }

            #region zeichnungzweigerstellen

            // Compares every anchor item with every anchor i, including itself, and adds ticks for
            // anchor i on the offset-50 column (at its Y) and on the offset-50 row (at its X). The
            // branch taken when both coordinates differ has no duplicate guard, so anchor i
            // receives those ticks once for each such item; the other branch adds a tick only when
            // its start point is not yet in AnkerHilfsLinieStart. With anchors (0,0) and (50,50),
            // two of the four comparisons take the unguarded branch.
            foreach (var item in AnkerPoints)
                {
                    
                    for (i = 0; i <= AnkerPoints.Count-1; i++)
                    {

                    
                        // True only when both coordinates differ; anchors on a shared row or
                        // column, and each anchor compared with itself, go to the else branch.
                        if ((AnkerPoints[i].X != item.X) && (AnkerPoints[i].Y != item.Y))
                        {
                            // Column tick running from -12.5 to +5 around the offset-50 column at
                            // the anchor's negated Y; its centre is recorded in
                            // SchnittpunkteY_Achse.
                            AnkerHilfsLinieStart.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 50 + maxXanker, (AnkerPoints[i].Y - CenterPointY) * -1));
                            AnkerHilfsLinieEnde.Add(new System.Windows.Point(maxX + CenterPointX + 5 + 50 + maxXanker, (AnkerPoints[i].Y - CenterPointY) * -1));


                            SchnittpunkteY_Achse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (AnkerPoints[i].Y - CenterPointY) * -1));

                                    // Row tick at the anchor's X; its start point has the same
                                    // form that the else branch tests with Contains, so a tick
                                    // added here also suppresses the guarded one.
                                    AnkerHilfsLinieStart.Add(new System.Windows.Point(AnkerPoints[i].X + CenterPointX, (minY - CenterPointY - 5 - 50 + maxYanker) * -1));
                                    AnkerHilfsLinieEnde.Add(new System.Windows.Point(AnkerPoints[i].X + CenterPointX, (minY - CenterPointY + 12.5 - 50 + maxYanker) * -1));

                                    SchnittpunkteX_Achse.Add(new System.Windows.Point(AnkerPoints[i].X + CenterPointX, (minY - CenterPointY - 50 + maxYanker) * -1));

                            // Anchor outside the plate's X range: adds an extension along the
                            // offset-50 row from minX to the anchor's X, starting at minX
                            // whichever side the anchor is on.
                            if (AnkerPoints[i].X < minX || AnkerPoints[i].X > maxX)
                                    {
                                        AnkerHilfsLinieStart.Add(new System.Windows.Point(minX + CenterPointX, (minY - CenterPointY - 50 + maxYanker) * -1));
                                         AnkerHilfsLinieEnde.Add(new System.Windows.Point(AnkerPoints[i].X + CenterPointX, (minY - CenterPointY - 50 + maxYanker) * -1));
                                    }
                            // Tests the raw anchor Y against minY and maxY; when it lies outside,
                            // adds an extension along the offset-50 column from maxY to the
                            // anchor's Y, using the negated form for both ends.
                            if (AnkerPoints[i].Y < minY || AnkerPoints[i].Y > maxY)
                                    {
                                        AnkerHilfsLinieStart.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (maxY - CenterPointY) * -1));
                                        AnkerHilfsLinieEnde.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (AnkerPoints[i].Y - CenterPointY) * -1));
                                    }
                            
                        }
                        else
                        {   
                            // Contains compares exact Point values, so a tick is skipped only when
                            // an identical start point is already in the list; the unguarded
                            // branch starts its column tick at -12.5, not -5, so those ticks do
                            // not match here.
                            if (!AnkerHilfsLinieStart.Contains(new System.Windows.Point((maxX + CenterPointX - 5 + 50 + maxXanker), (AnkerPoints[i].Y - CenterPointY) * -1)))
                            {
                                AnkerHilfsLinieStart.Add(new System.Windows.Point(maxX + CenterPointX - 5 + 50 + maxXanker, (AnkerPoints[i].Y - CenterPointY) * -1));
                                AnkerHilfsLinieEnde.Add(new System.Windows.Point(maxX + CenterPointX + 5 + 50 + maxXanker, (AnkerPoints[i].Y - CenterPointY) * -1));


                                SchnittpunkteY_Achse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (AnkerPoints[i].Y - CenterPointY) * -1));
                            }
                            // Row-tick guard; this start point has the same form as the one used
                            // in the unguarded branch.
                            if (!AnkerHilfsLinieStart.Contains(new System.Windows.Point(AnkerPoints[i].X + CenterPointX, (minY - CenterPointY - 5 - 50 + maxYanker) * -1)))
                            {
                                AnkerHilfsLinieStart.Add(new System.Windows.Point(AnkerPoints[i].X + CenterPointX, (minY - CenterPointY - 5 - 50 + maxYanker) * -1));
                                AnkerHilfsLinieEnde.Add(new System.Windows.Point(AnkerPoints[i].X + CenterPointX, (minY - CenterPointY + 5 - 50 + maxYanker) * -1));

                                SchnittpunkteX_Achse.Add(new System.Windows.Point(AnkerPoints[i].X + CenterPointX, (minY - CenterPointY - 50 + maxYanker) * -1));

                            }
                            // Same extension as in the other branch, but here the point where it
                            // meets the row is also added to SchnittpunkteX_Achse.
                            if (AnkerPoints[i].X < minX || AnkerPoints[i].X> maxX)
                                {

                                    AnkerHilfsLinieStart.Add(new System.Windows.Point(minX + CenterPointX, (minY - CenterPointY - 50 + maxYanker) * -1));
                                    AnkerHilfsLinieEnde.Add(new System.Windows.Point(AnkerPoints[i].X + CenterPointX, (minY - CenterPointY - 50 + maxYanker) * -1));

                                    SchnittpunkteX_Achse.Add(new System.Windows.Point(AnkerPoints[i].X + CenterPointX, (minY - CenterPointY - 50 + maxYanker) * -1));
                                }

                                // Range test on the negated anchor Y: an anchor at Y -150 with
                                // minY -100 and maxY 100 gives 150, which is outside the range and
                                // triggers an extension.
                                if (AnkerPoints[i].Y * -1 < minY || AnkerPoints[i].Y * -1 > maxY)
                                {
                            // Extension from the plate's maxY end of the column to the anchor; the
                            // start follows the Id 40000 rule, while the end always uses the
                            // negated form.
                            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 40000)
                            {
                                AnkerHilfsLinieStart.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (maxY + CenterPointY)));
                                AnkerHilfsLinieEnde.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (AnkerPoints[i].Y - CenterPointY) * -1));

                                SchnittpunkteY_Achse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (AnkerPoints[i].Y - CenterPointY) * -1));

                            }
                            else
                            {
                                AnkerHilfsLinieStart.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (maxY - CenterPointY) * -1));
                                AnkerHilfsLinieEnde.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (AnkerPoints[i].Y - CenterPointY) * -1));

                                SchnittpunkteY_Achse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (AnkerPoints[i].Y - CenterPointY) * -1));
                            }
                                }

                        }

                    }

                }
            #endregion

            // Anchor extremes as locals: the smallest X, the largest X, the smallest Y and the
            // largest Y.
            var maxXan = AnkerPoints.OrderBy(t => t.X).First().X;
            var maxAcAnker = AnkerPoints.OrderBy(t => t.X).Last().X;
            var minYan = AnkerPoints.OrderBy(t => t.Y).First().Y;
            var maxYan = AnkerPoints.OrderBy(t => t.Y).Last().Y;

            #region ankeranker
            // Erweitert copy of the offset-50 row and column, built from the same formulas as the
            // Ankerplatte_Breite region.
            AnkerPlattenPointsErweitertXAchse.Add(new System.Windows.Point(minX + CenterPointX, (minY - CenterPointY + -50 + maxYanker) * -1));
            AnkerPlattenPointsErweitertXAchse.Add(new System.Windows.Point(maxX + CenterPointX, (minY - CenterPointY - 50 + maxYanker) * -1));

            // Second append of the same row endpoints; each Massketten list now holds this pair
            // twice.
            StartMassketteX_Achse.Add(new System.Windows.Point(minX + CenterPointX, (minY - CenterPointY - 50 + maxYanker) * -1));
            EndeMassketteX_Achse.Add(new System.Windows.Point(maxX + CenterPointX, (minY - CenterPointY - 50 + maxYanker) * -1));


            // Same Id 40000 sign rule for the Erweitert column and its Massketten endpoints.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 40000)
            {
                AnkerPlattenPointsErweitertXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (maxY + CenterPointY)));
                AnkerPlattenPointsErweitertXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (minY + CenterPointY)));

                StartMassketteY_Achse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (maxY + CenterPointY)));
                EndeMassketteY_Achse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (minY + CenterPointY)));
            }
            else
            {
                AnkerPlattenPointsErweitertXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (maxY - CenterPointY) * -1));
                AnkerPlattenPointsErweitertXAchse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (minY - CenterPointY) * -1));

                StartMassketteY_Achse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (maxY - CenterPointY) * -1));
                EndeMassketteY_Achse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (minY - CenterPointY) * -1));
            }

            #endregion
            // Four points give two segments in StartErweitertePoints and EndErweitertePoints.
            i = 0;

            while (i < AnkerPlattenPointsErweitertXAchse.Count)
            {
                if (i + 1 < AnkerPlattenPointsErweitertXAchse.Count)
                {
                    StartErweitertePoints.Add(AnkerPlattenPointsErweitertXAchse[i]);
                    EndErweitertePoints.Add(AnkerPlattenPointsErweitertXAchse[i + 1]);

                }
                i += 2;
            }

            #region Durchmesserlinie

            // Only checked edges add ticks here, two per edge: one at the concrete edge and one at
            // the matching plate edge, on the offset-100 row or column.
            if (sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked == true)
            {
                AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(minXBeton + CenterPointX, (minY - CenterPointY - 12.5 - 100 + maxYanker) * -1));
                AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(minXBeton + CenterPointX, (minY - CenterPointY + 12.5 - 100 + maxYanker) * -1));

                AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(minX + CenterPointX, (minY - CenterPointY - 12.5 - 100 + maxYanker) * -1));
                AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(minX + CenterPointX, (minY - CenterPointY + 12.5 - 100 + maxYanker) * -1));
            }

            if (sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked == true)
            {

                AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxXBeton + CenterPointX, (minY - CenterPointY - 12.5 - 100 + maxYanker) * -1));
                AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxXBeton + CenterPointX, (minY - CenterPointY + 12.5 - 100 + maxYanker) * -1));

                AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX, (minY - CenterPointY - 12.5 - 100 + maxYanker) * -1));
                AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX, (minY - CenterPointY + 12.5 - 100 + maxYanker) * -1));
            }

            if (sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked == true)
            {

                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 40000)
                {
                    // For Id 40000, both ticks use unnegated Y values, at maxYBeton and at maxY.
                    AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 100 + maxXanker, (maxYBeton + CenterPointY)));
                    AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 100 + maxXanker, (maxYBeton + CenterPointY)));

                    AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 100 + maxXanker, (maxY + CenterPointY)));
                    AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 100 + maxXanker, (maxY + CenterPointY)));
                }
                else
                {
                    // For other Ids, both ticks use the negated form, matching the plain
                    // offset-100 column.
                    AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 100 + maxXanker, (maxYBeton - CenterPointY) * -1));
                    AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 100 + maxXanker, (maxYBeton - CenterPointY) * -1));

                    AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 100 + maxXanker, (maxY - CenterPointY) * -1));
                    AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 100 + maxXanker, (maxY - CenterPointY) * -1));
                }
            }

            if (sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked == true)
            {

                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 40000)
                {
                    AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 100 + maxXanker, (minYBeton + CenterPointY)));
                    AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 100 + maxXanker, (minYBeton + CenterPointY)));

                    AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 100 + maxXanker, (minY + CenterPointY)));
                    AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 100 + maxXanker, (minY + CenterPointY)));

                }
                else
                {
                    AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 100 + maxXanker, (minYBeton - CenterPointY) * -1));
                    AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 100 + maxXanker, (minYBeton - CenterPointY) * -1));

                    AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 100 + maxXanker, (minY - CenterPointY) * -1));
                    AnkerPlattenPointsErweitertYAchse.Add(new System.Windows.Point(maxX + CenterPointX + 12.5 + 100 + maxXanker, (minY - CenterPointY) * -1));
                }
            }

            // Pairs into HilfslineErweitertStart and HilfslineErweitertEnde: two ticks per checked
            // edge, so between 0 and 8.
            i = 0;

            while (i < AnkerPlattenPointsErweitertYAchse.Count)
            {
                if (i + 1 < AnkerPlattenPointsErweitertYAchse.Count)
                {
                    HilfslineErweitertStart.Add(AnkerPlattenPointsErweitertYAchse[i]);
                    HilfslineErweitertEnde.Add(AnkerPlattenPointsErweitertYAchse[i + 1]);

                }
                i += 2;
            }

            #endregion

            #region zeichnungzweigerstellen

            // Repeats the first anchor pass into the Erweitert collections, without extension
            // lines for anchors outside the plate; it still appends to SchnittpunkteX_Achse and
            // SchnittpunkteY_Achse, which therefore also hold the intersection points from the
            // first pass.
            foreach (var item in AnkerPoints)
            {

                for (i = 0; i <= AnkerPoints.Count - 1; i++)
                {


                    // Same both-coordinates-differ test as the first pass; this branch also has no
                    // duplicate guard.
                    if ((AnkerPoints[i].X != item.X) && (AnkerPoints[i].Y != item.Y))
                    {
                            AnkerHilfsLinieErweitertStart.Add(new System.Windows.Point(maxX + CenterPointX - 12.5 + 50 + maxXanker, (AnkerPoints[i].Y - CenterPointY) * -1));
                            AnkerHilfsLinieErweitertEnde.Add(new System.Windows.Point(maxX + CenterPointX + 5 + 50 + maxXanker, (AnkerPoints[i].Y - CenterPointY) * -1));


                            SchnittpunkteY_Achse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (AnkerPoints[i].Y - CenterPointY) * -1));

                                    AnkerHilfsLinieErweitertStart.Add(new System.Windows.Point(AnkerPoints[i].X + CenterPointX, (minY - CenterPointY - 5 - 50 + maxYanker) * -1));
                                    AnkerHilfsLinieErweitertEnde.Add(new System.Windows.Point(AnkerPoints[i].X + CenterPointX, (minY - CenterPointY + 12.5 - 50 + maxYanker) * -1));

                                    SchnittpunkteX_Achse.Add(new System.Windows.Point(AnkerPoints[i].X + CenterPointX, (minY - CenterPointY - 50 + maxYanker) * -1));
                            
                        }
                    else
                    {

                        // The guard checks only AnkerHilfsLinieErweitertStart, which starts empty
                        // for this pass, so ticks from the first pass do not suppress these.
                        if (!AnkerHilfsLinieErweitertStart.Contains(new System.Windows.Point((maxX + CenterPointX - 5 + 50 + maxXanker), (AnkerPoints[i].Y - CenterPointY) * -1)))
                        {
                            AnkerHilfsLinieErweitertStart.Add(new System.Windows.Point(maxX + CenterPointX - 5 + 50 + maxXanker, (AnkerPoints[i].Y - CenterPointY) * -1));
                            AnkerHilfsLinieErweitertEnde.Add(new System.Windows.Point(maxX + CenterPointX + 5 + 50 + maxXanker, (AnkerPoints[i].Y - CenterPointY) * -1));


                            SchnittpunkteY_Achse.Add(new System.Windows.Point(maxX + CenterPointX + 50 + maxXanker, (AnkerPoints[i].Y - CenterPointY) * -1));
                        }
                        // Row-tick guard; its start point has the same form as the row tick in the
                        // unguarded branch just above.
                        if (!AnkerHilfsLinieErweitertStart.Contains(new System.Windows.Point(AnkerPoints[i].X + CenterPointX, (minY - CenterPointY - 5 - 50 + maxYanker) * -1)))
                        {
                            AnkerHilfsLinieErweitertStart.Add(new System.Windows.Point(AnkerPoints[i].X + CenterPointX, (minY - CenterPointY - 5 - 50 + maxYanker) * -1));
                            AnkerHilfsLinieErweitertEnde.Add(new System.Windows.Point(AnkerPoints[i].X + CenterPointX, (minY - CenterPointY + 5 - 50 + maxYanker) * -1));

                            SchnittpunkteX_Achse.Add(new System.Windows.Point(AnkerPoints[i].X + CenterPointX, (minY - CenterPointY - 50 + maxYanker) * -1));

                        }

                    }

                }

            }
            #endregion

        }



        /// <summary>
        /// Returns a new LineGeometry on every read; its default start and end points are both
        /// (0,0), moved by ActualWidth and ActualHeight, so the shape defines a zero-length line,
        /// and neither the collected points nor the constructor coordinates appear in it.
        /// </summary>
        protected override System.Windows.Media.Geometry DefiningGeometry
        {
            get
            {
                System.Windows.Media.LineGeometry geometry = new System.Windows.Media.LineGeometry();
                System.Windows.Media.TranslateTransform translate = new System.Windows.Media.TranslateTransform(this.ActualWidth, this.ActualHeight);
                geometry.Transform = translate;
                return geometry;
            }
        }

        /// <summary>
        /// Straight arrow from (X1,Y1) to (X2,Y2); the four dependency properties default to 0 and
        /// are registered with AffectsMeasure, so changing any of them invalidates the shape's
        /// measure.
        /// </summary>
        public class ArrowLine : ArrowLineBase
        {
            public double X1
            {
                get { return (double)GetValue(X1Property); }
                set { SetValue(X1Property, value); }
            }

            public double Y1
            {
                get { return (double)GetValue(Y1Property); }
                set { SetValue(Y1Property, value); }
            }

            public double X2
            {
                get { return (double)GetValue(X2Property); }
                set { SetValue(X2Property, value); }
            }

            public double Y2
            {
                get { return (double)GetValue(Y2Property); }
                set { SetValue(Y2Property, value); }
            }

            /// <summary>
            /// Rebuilds the shared path on each read: it clears the figures left from the previous
            /// read, sets the start point, replaces the single segment point with (X2,Y2), re-adds
            /// the line figure and then lets ArrowLineBase append the heads; without the two Clear
            /// calls, figures and points would pile up with every read.
            /// </summary>
            protected override System.Windows.Media.Geometry DefiningGeometry
            {
                get
                {
                    pathgeo.Figures.Clear();
                    pathfigLine.StartPoint = new System.Windows.Point(X1, Y1);
                    polysegLine.Points.Clear();
                    polysegLine.Points.Add(new System.Windows.Point(X2, Y2));
                    pathgeo.Figures.Add(pathfigLine);
                    return base.DefiningGeometry;
                }
            }

            public static readonly System.Windows.DependencyProperty X1Property = System.Windows.DependencyProperty.Register("X1", typeof(double),
                typeof(ArrowLine), new System.Windows.FrameworkPropertyMetadata(0.0, System.Windows.FrameworkPropertyMetadataOptions.AffectsMeasure));

            public static readonly System.Windows.DependencyProperty Y1Property = System.Windows.DependencyProperty.Register("Y1", typeof(double),
                typeof(ArrowLine), new System.Windows.FrameworkPropertyMetadata(0.0, System.Windows.FrameworkPropertyMetadataOptions.AffectsMeasure));

            public static readonly System.Windows.DependencyProperty X2Property = System.Windows.DependencyProperty.Register("X2", typeof(double),
                typeof(ArrowLine), new System.Windows.FrameworkPropertyMetadata(0.0, System.Windows.FrameworkPropertyMetadataOptions.AffectsMeasure));

            public static readonly System.Windows.DependencyProperty Y2Property = System.Windows.DependencyProperty.Register("Y2", typeof(double),
                typeof(ArrowLine), new System.Windows.FrameworkPropertyMetadata(0.0, System.Windows.FrameworkPropertyMetadataOptions.AffectsMeasure));
        }

        /// <summary>
        /// Arrow along a polyline through Points: the first point becomes the figure start and
        /// every later point goes into the line segment, so the heads attach at the first and last
        /// segments.
        /// </summary>
        public class ArrowPolyline : ArrowLineBase
        {
            public System.Windows.Media.PointCollection Points
            {
                get { return (System.Windows.Media.PointCollection)GetValue(PointsProperty); }
                set { SetValue(PointsProperty, value); }
            }

            /// <summary>
            /// Sets a fresh PointCollection for each instance, because the registered default is
            /// null and Points.Count in DefiningGeometry would throw on null.
            /// </summary>
            public ArrowPolyline()
            {
                this.Points = new System.Windows.Media.PointCollection();
            }

            protected override System.Windows.Media.Geometry DefiningGeometry
            {
                get
                {
                    pathgeo.Figures.Clear();

                    // The line figure is rebuilt and added only when Points has entries; with a
                    // single point, the segment is cleared and stays empty, so the base adds no
                    // heads.
                    if (Points.Count > 0)
                    {
                        pathfigLine.StartPoint = Points[0];
                        polysegLine.Points.Clear();

                        for (int i = 1; i < Points.Count; i++)
                            polysegLine.Points.Add(Points[i]);

                        pathgeo.Figures.Add(pathfigLine);
                    }

                    return base.DefiningGeometry;
                }
            }

            public static readonly System.Windows.DependencyProperty PointsProperty = System.Windows.DependencyProperty.Register("Points", typeof(System.Windows.Media.PointCollection),
                typeof(ArrowPolyline), new System.Windows.FrameworkPropertyMetadata(null, System.Windows.FrameworkPropertyMetadataOptions.AffectsMeasure));
        }

        /// <summary>
        /// Holds one PathGeometry that derived classes refill with the line figure before calling
        /// base.DefiningGeometry, which then appends up to two arrowhead figures; the head figures
        /// are also reused and recomputed in place on every read.
        /// </summary>
        public abstract class ArrowLineBase : System.Windows.Shapes.Shape
        {
            protected System.Windows.Media.PathGeometry pathgeo;
            protected System.Windows.Media.PathFigure pathfigLine;
            protected System.Windows.Media.PolyLineSegment polysegLine;

            /// <summary>
            /// Head figures for the start and end of the line; each has one polyline segment that
            /// CalculateArrow clears and refills.
            /// </summary>
            System.Windows.Media.PathFigure pathfigHead1;
            System.Windows.Media.PolyLineSegment polysegHead1;
            System.Windows.Media.PathFigure pathfigHead2;
            System.Windows.Media.PolyLineSegment polysegHead2;

            /// <summary>
            /// Full angle in degrees between the two barbs; CalculateArrow rotates by half of it
            /// each way, so the default 45 gives barbs 22.5 degrees off the line.
            /// </summary>
            public double ArrowAngle
            {
                get { return (double)GetValue(ArrowAngleProperty); }
                set { SetValue(ArrowAngleProperty, value); }
            }

            /// <summary>
            /// Length of each barb, in the same units as the line points; the default is 12.
            /// </summary>
            public double ArrowLength
            {
                get { return (double)GetValue(ArrowLengthProperty); }
                set { SetValue(ArrowLengthProperty, value); }
            }

            /// <summary>
            /// Which ends get a head, as flags; the default is End only.
            /// </summary>
            public ArrowEnds ArrowEnds
            {
                get { return (ArrowEnds)GetValue(ArrowEndsProperty); }
                set { SetValue(ArrowEndsProperty, value); }
            }

            /// <summary>
            /// When true, each head figure is closed, giving a triangle instead of an open V; the
            /// default is false.
            /// </summary>
            public bool IsArrowClosed
            {
                get { return (bool)GetValue(IsArrowClosedProperty); }
                set { SetValue(IsArrowClosedProperty, value); }
            }

            public static readonly System.Windows.DependencyProperty ArrowAngleProperty = System.Windows.DependencyProperty.Register("ArrowAngle", typeof(double),
                typeof(ArrowLineBase), new System.Windows.FrameworkPropertyMetadata(45.0, System.Windows.FrameworkPropertyMetadataOptions.AffectsMeasure));

            public static readonly System.Windows.DependencyProperty ArrowLengthProperty = System.Windows.DependencyProperty.Register("ArrowLength", typeof(double),
                typeof(ArrowLineBase), new System.Windows.FrameworkPropertyMetadata(12.0, System.Windows.FrameworkPropertyMetadataOptions.AffectsMeasure));

            public static readonly System.Windows.DependencyProperty ArrowEndsProperty = System.Windows.DependencyProperty.Register("ArrowEnds", typeof(ArrowEnds),
                typeof(ArrowLineBase), new System.Windows.FrameworkPropertyMetadata(ArrowEnds.End, System.Windows.FrameworkPropertyMetadataOptions.AffectsMeasure));

            public static readonly System.Windows.DependencyProperty IsArrowClosedProperty = System.Windows.DependencyProperty.Register("IsArrowClosed", typeof(bool),
                typeof(ArrowLineBase), new System.Windows.FrameworkPropertyMetadata(false, System.Windows.FrameworkPropertyMetadataOptions.AffectsMeasure));

            /// <summary>
            /// Creates the reusable figures once: the line figure's only segment is polysegLine,
            /// which derived classes refill, and each head figure's only segment is the polyline
            /// that CalculateArrow reads as Segments[0].
            /// </summary>
            public ArrowLineBase()
            {
                // pathfigLine, pathgeo, and polysegLine are created in every case.
                this.pathgeo = new System.Windows.Media.PathGeometry();
                this.pathfigLine = new System.Windows.Media.PathFigure();
                this.polysegLine = new System.Windows.Media.PolyLineSegment();
                this.pathfigLine.Segments.Add(this.polysegLine);

                // Arrow head 1 consists of a poly line segment added to a path figure.
                this.pathfigHead1 = new System.Windows.Media.PathFigure();
                this.polysegHead1 = new System.Windows.Media.PolyLineSegment();
                this.pathfigHead1.Segments.Add(this.polysegHead1);

                // Arrow head 2 consists of a poly line segment added to a path figure.
                this.pathfigHead2 = new System.Windows.Media.PathFigure();
                this.polysegHead2 = new System.Windows.Media.PolyLineSegment();
                this.pathfigHead2.Segments.Add(this.polysegHead2);
            }

            protected override System.Windows.Media.Geometry DefiningGeometry
            {

                get
                {
                    
                    // The number of points already placed in polysegLine by the derived class
                    // decides whether heads are drawn; with zero points, no heads are added even
                    // when ArrowEnds asks for them.
                    int points = this.polysegLine.Points.Count;

                    if (points > 0)
                    {
                        // Start head: the tip sits at the figure's start point, so the start is
                        // passed as the tip and the first segment point as the direction
                        // reference.
                        if ((ArrowEnds & ArrowEnds.Start) == ArrowEnds.Start)
                        {
                            System.Windows.Point pt1 = this.pathfigLine.StartPoint;
                            System.Windows.Point pt2 = this.polysegLine.Points[0];
                            pathgeo.Figures.Add(CalculateArrow(this.pathfigHead1, pt2, pt1));
                        }

                        if ((ArrowEnds & ArrowEnds.End) == ArrowEnds.End)
                        {
                            // End head: the point before the last, or the start point when the
                            // segment holds only one point, sets the direction; with Points
                            // (0,0),(10,0),(10,20), the head sits at (10,20), opening back towards
                            // (10,0).
                            System.Windows.Point pt1 = points == 1 ? this.pathfigLine.StartPoint : this.polysegLine.Points[points - 2];
                            System.Windows.Point pt2 = this.polysegLine.Points[points - 1];
                            pathgeo.Figures.Add(CalculateArrow(this.pathfigHead2, pt1, pt2));
                        }
                    }
                    // Returns the shared PathGeometry, which is why the derived getters clear its
                    // figures first; heads added here are removed again on the next read.
                    return this.pathgeo;
                }
            }

            /// <summary>
            /// Puts the arrow tip at pt2 and both barb ends ArrowLength back towards pt1: v is the
            /// unit vector from pt2 to pt1, scaled to ArrowLength and rotated by +ArrowAngle/2 for
            /// one barb and -ArrowAngle/2 for the other. With pt1 (0,0), pt2 (100,0), length 12 and
            /// angle 45, v is (-12,0), the barbs end near (88.91,-4.59) and (88.91,4.59), and the
            /// figure runs barb, tip, barb.
            /// </summary>
            private System.Windows.Media.PathFigure CalculateArrow(System.Windows.Media.PathFigure pathfig,
                System.Windows.Point pt1, System.Windows.Point pt2)
            {
                System.Windows.Media.Matrix matx = new System.Windows.Media.Matrix();

                // Vector v is the basis vector
                System.Windows.Vector v = pt1 - pt2;
                v.Normalize();
                v *= this.ArrowLength;

                // Convenience variable
                System.Windows.Media.PolyLineSegment polyseg = pathfig.Segments[0] as System.Windows.Media.PolyLineSegment;

                // The head figure is reused on every read, so its previous points must go before
                // the new ones are added.
                polyseg.Points.Clear();

                // Create an arrow
                matx.Rotate(this.ArrowAngle / 2);
                // The first barb end becomes the figure start, so the polyline continues from it
                // to the tip.
                pathfig.StartPoint = pt2 + v * matx;
                polyseg.Points.Add(pt2);
                // matx already holds +ArrowAngle/2, so rotating by -ArrowAngle leaves a net
                // rotation of -ArrowAngle/2 for the second barb.
                matx.Rotate(-this.ArrowAngle);
                polyseg.Points.Add(pt2 + v * matx);
                // Closing the figure joins the second barb end back to the first, which gives the
                // triangle form.
                pathfig.IsClosed = this.IsArrowClosed;

                return pathfig;
            }
        }

        /// <summary>
        /// Flags, so Start and End combine and Both equals 3; the base tests each bit with
        /// (ArrowEnds &amp; flag) == flag, so None draws no heads.
        /// </summary>
        [Flags]
        public enum ArrowEnds
        {
            None = 0,
            Start = 1,
            End = 2,
            Both = Start | End,
        }
    }
}
