/*
 * Sets a typed distance from textbox_1 on the anchor layout. It works out how far anchors must
 * shift so that one gap between neighbouring columns or rows equals that value, writes the result
 * into viewModel.Coordinatelist and repositions the matching shapes on G2DCanvas.
 * SelectedTextfeldId picks the axis: below 999 for X, above 999 for Y, offset by 1000. MarkiereAN
 * picks between shifting the whole marked set together and moving only the clicked shape. Each
 * path rebuilds shared sorted snapshot fields, groups anchors by coordinate, derives a shift from
 * neighbouring group keys, ends drag capture and redraws the concrete outline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using SharedLib.Backend;
using SharedLib.ViewModels;

namespace SharedLib.SharedViews
{
    public partial class DuebelEditor
    {
            private void PerMaskettenVerschieben()
            {
                // This is the one shift applied to every marked anchor in marked mode. It stays
                // 0.0 when none of the cases below matches. The anchors are then rewritten at
                // their current positions and the canvas is still redrawn.
                double LongerMaskettenSide = 0.0;
                // Marked mode: every marked anchor moves by the same offset. The spacing inside
                // the marked block is kept, and only the gap between the block and one
                // neighbouring column or row changes.
                if (MarkiereAN == true)
                {
                    // X axis. In the inner case below, id k names the gap between column k and
                    // column k + 1, counting columns from the smallest X.
                    if (SelectedTextfeldId < 999)
                    {
                        // This holds a reference to the marked points, not a copy. A marked point
                        // moves only if it equals some Coordinatelist entry's xCoordinate and
                        // yCoordinate exactly, because the move loop below looks entries up by
                        // exact coordinates.
                        var currentSelectedAnkers = this.MakierteDuebelX_Achse;
                        int count5 = 0;
                        var list = new List<int>();
                        foreach (var point in currentSelectedAnkers)
                        {
                            for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                            {
                                if (point.X == viewModel.Coordinatelist[i].xCoordinate && point.Y == viewModel.Coordinatelist[i].yCoordinate)
                                {
                                    list.Add(viewModel.Coordinatelist[i].id);
                                }
                            }
                            count5 = count5 + 1;
                        }

                        // Both snapshot lists are fields. Clearing them first stops repeated calls
                        // from piling up points left over from earlier edits.
                        ToSortedMakierteDuebelX_Achse.Clear();
                        SortedMakierteDuebelX_Achse.Clear();

                        // The snapshot takes every anchor in Coordinatelist order, not only the
                        // marked ones.
                        for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                        {
                            ToSortedMakierteDuebelX_Achse.Add(new Point(viewModel.Coordinatelist[i].xCoordinate, viewModel.Coordinatelist[i].yCoordinate));
                        }

                        // OrderBy is stable, so anchors with the same X keep their Coordinatelist
                        // order in SortedMakierteDuebelX_Achse.
                        foreach (Point item in ToSortedMakierteDuebelX_Achse.OrderBy(s => s.X))
                        {
                            if (ToSortedMakierteDuebelX_Achse.Contains(item))
                            {
                                SortedMakierteDuebelX_Achse.Add(item);
                            }
                        }

                        // These set a shape's footprint: the slot length for the long side and the
                        // round-hole diameter otherwise. Shapes are placed by subtracting half the
                        // matching extent from the centre position.
                        double bohrLaenge = sharedMainWindow.mainViewModel.LaengeLangloch;
                        double bohrDurchmesser = sharedMainWindow.mainViewModel.DurchmesserRundloch;

                        // These are the columns of the full layout, one group per distinct
                        // XCoordinate, with keys in ascending order. Index i in the loops below is
                        // a column index. Keys are compared with exact double equality, so
                        // positions that differ by a rounding error form separate columns.
                        IOrderedEnumerable<IGrouping<double, Coordinates>> groupedAnkersY = viewModel.Coordinatelist.OrderBy(x => x.XCoordinate).GroupBy(x => x.XCoordinate).OrderBy(newGroup => newGroup.Key);
                        PointCollection allAnkersOfOneColumn = new PointCollection();
                        PointCollection pcKeypointInSortedY = new PointCollection();

                        foreach (var column in groupedAnkersY)
                        {
                            foreach (var ankergrup in column)
                            {
                                pcKeypointInSortedY.Add(new Point(ankergrup.xCoordinate, ankergrup.yCoordinate));
                            }
                            // GroupBy never yields an empty group, so ElementAt(0) always finds
                            // the first anchor of the column.
                            Coordinates item = column.ElementAt(0);
                            Point point = new Point(item.xCoordinate, item.yCoordinate);
                            allAnkersOfOneColumn.Add(point);
                        }

                        // The marked points are grouped by X and then flattened into
                        // foundedAnkersToMove. The move loop therefore handles the marked columns
                        // from left to right.
                        IOrderedEnumerable<IGrouping<double, Point>> currentMakierteAnkers = currentSelectedAnkers.GroupBy(x => x.X).OrderBy(newGroup => newGroup.Key);

                        List<Point> Ankerpoints = new List<Point>();
                        for (int j = 0; j < viewModel.Coordinatelist.Count; j++)
                        {
                            Ankerpoints.Add(new Point(viewModel.Coordinatelist[j].xCoordinate, viewModel.Coordinatelist[j].yCoordinate));
                        }

                        for (int i = 0; i < MakierteDuebelX_Achse.Count; i++)
                        {
                            Ankerpoints.Add(new Point(MakierteDuebelX_Achse[i].X, MakierteDuebelX_Achse[i].Y));
                        }

                        IOrderedEnumerable<IGrouping<double, Point>> groupedFoundedAnkersY = Ankerpoints.Where(item => Ankerpoints.Count(i => item == i) == 1).ToList().OrderBy(x => x.X).GroupBy(x => x.X).OrderBy(newGroup => newGroup.Key);
                        // These are the marked columns, keyed by X in ascending order. Their first
                        // and last keys, compared with the layout's, tell whether the marked block
                        // reaches the leftmost or rightmost column.
                        IOrderedEnumerable<IGrouping<double, Point>> groupedMakierteAnkersY = currentSelectedAnkers.OrderBy(x => x.X).GroupBy(x => x.X).OrderBy(newGroup => newGroup.Key);
                        PointCollection foundedAnkersToMove = new PointCollection();
                        foreach (var column in currentMakierteAnkers)
                        {
                            foreach (var ankergrup in column)
                            {
                                foundedAnkersToMove.Add(new Point(ankergrup.X, ankergrup.Y));
                            }
                        }

                        // The case tests run for every pair of a layout column and a marked column
                        // with the same key. Each match overwrites LongerMaskettenSide, so when
                        // several cases fire, the one reached last wins. ElementAt and Count
                        // re-run the grouping query on every access, because the ordered groupings
                        // are not materialised.
                        for (int i = 0; i < groupedAnkersY.Count(); i++)
                        {
                            for (int j = 0; j < groupedMakierteAnkersY.Count(); j++)
                            {
                                if (groupedAnkersY.ElementAt(i).Key == groupedMakierteAnkersY.ElementAt(j).Key)
                                {
                                    // Case 1: the block reaches the rightmost column, and column i
                                    // is its leftmost column without being the layout's leftmost.
                                    // The gap to column i - 1 becomes the typed value. Example:
                                    // columns 0, 100, 200 with 100 and 200 marked and text 150
                                    // give 0 - 100 + 150 = 50. The block moves right by 50 and the
                                    // gap reads 150.
                                    if (groupedAnkersY.ElementAt(i).Key == groupedMakierteAnkersY.OrderBy(t => t.Key).First().Key)
                                    {
                                        if (groupedAnkersY.ElementAt(i).Key != groupedAnkersY.OrderBy(t => t.Key).First().Key)
                                        {
                                            if (groupedAnkersY.OrderBy(t => t.Key).Last().Key == groupedMakierteAnkersY.OrderBy(t => t.Key).Last().Key)
                                            {
                                                LongerMaskettenSide = Convert.ToDouble(groupedAnkersY.ElementAt(i - 1).Key) - Convert.ToDouble(groupedAnkersY.ElementAt(i).Key) + Convert.ToDouble(textbox_1.Text);
                                            }
                                        }
                                    }
                                    // Case 2 mirrors case 1: the block starts at the leftmost
                                    // column, and column i is its rightmost one. The shift is
                                    // key[i+1] - key[i] - text. Example: columns 0, 100, 200 with
                                    // 0 and 100 marked and text 60 give 200 - 100 - 60 = 40. The
                                    // gap to column 200 becomes 60.
                                    if (groupedAnkersY.ElementAt(i).Key == groupedMakierteAnkersY.OrderBy(t => t.Key).Last().Key)
                                    {
                                        if (groupedAnkersY.ElementAt(i).Key != groupedAnkersY.OrderBy(t => t.Key).Last().Key)
                                        {
                                            if (groupedAnkersY.OrderBy(t => t.Key).First().Key == groupedMakierteAnkersY.OrderBy(t => t.Key).First().Key)
                                            {
                                                LongerMaskettenSide = Convert.ToDouble(groupedAnkersY.ElementAt(i + 1).Key) - Convert.ToDouble(groupedAnkersY.ElementAt(i).Key) - Convert.ToDouble(textbox_1.Text);
                                            }
                                        }
                                    }
                                    if (groupedAnkersY.ElementAt(i).Key == groupedMakierteAnkersY.OrderBy(t => t.Key).First().Key)
                                    {
                                        if (groupedAnkersY.ElementAt(i).Key == groupedAnkersY.OrderBy(t => t.Key).First().Key)
                                        {
                                            Console.WriteLine("                                                                                             3       ");
                                        }
                                    }
                                    // Case 3: the block touches neither end, so SelectedTextfeldId
                                    // decides which outer gap is set. Id i - 1 names the gap on
                                    // the left of column i. Example: columns 0, 100, 200, 300 with
                                    // 100 and 200 marked, id 0 and text 80. At i = 1 the shift is
                                    // 0 - 100 + 80 = -20, so the block moves left and the first
                                    // gap becomes 80.
                                    if (groupedAnkersY.OrderBy(t => t.Key).First().Key != groupedMakierteAnkersY.OrderBy(t => t.Key).First().Key)
                                    {
                                        if (groupedAnkersY.OrderBy(t => t.Key).Last().Key != groupedMakierteAnkersY.OrderBy(t => t.Key).Last().Key)
                                        {
                                            if (SelectedTextfeldId == (i - 1))
                                            {
                                                LongerMaskettenSide = Convert.ToDouble(groupedAnkersY.ElementAt(i - 1).Key) - Convert.ToDouble(groupedAnkersY.ElementAt(i).Key) + Convert.ToDouble(textbox_1.Text);
                                            }
                                            // Id i names the gap on the right of column i. With
                                            // the same layout, id 2 and text 80 at i = 2 give 300
                                            // - 200 - 80 = 20. The block moves right and the gap
                                            // to column 300 becomes 80.
                                            if (SelectedTextfeldId == i)
                                            {
                                                LongerMaskettenSide = Convert.ToDouble(groupedAnkersY.ElementAt(i + 1).Key) - Convert.ToDouble(groupedAnkersY.ElementAt(i).Key) + Convert.ToDouble(textbox_1.Text) * -1;
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        // This applies the shift. Each marked point is looked up in Coordinatelist
                        // by exact xCoordinate and yCoordinate; its XCoordinate becomes X + shift
                        // and its Y stays. The break stops at the first match, so each marked
                        // point moves one entry even if several entries share its position.
                        for (int i = 0; i < foundedAnkersToMove.Count; i++)
                        {
                            for (int j = 0; j < viewModel.Coordinatelist.Count; j++)
                            {
                                if (foundedAnkersToMove[i].X == viewModel.Coordinatelist[j].xCoordinate)
                                {
                                    if (foundedAnkersToMove[i].Y == viewModel.Coordinatelist[j].yCoordinate)
                                    {
                                        viewModel.Coordinatelist[j].XCoordinate = foundedAnkersToMove[i].X + LongerMaskettenSide;
                                        viewModel.Coordinatelist[j].YCoordinate = foundedAnkersToMove[i].Y;

                                        var figures = DuebelListe2D;
                                        // figures[j] is taken as the canvas shape for
                                        // Coordinatelist entry j, so both lists must share their
                                        // order. The origin is the canvas centre, taken from
                                        // G2DCanvas.Height for both axes. Left = Height / 2 -
                                        // width / 2 + X, where width is bohrLaenge for a
                                        // horizontal anchor and bohrDurchmesser otherwise.
                                        // Example: Height 400, diameter 10, X 50 give 200 - 5 + 50
                                        // = 245.
                                        figures[j].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - ((viewModel.Coordinatelist[j].horizontal == true ? bohrLaenge : bohrDurchmesser) / 2) + viewModel.Coordinatelist[j].XCoordinate);
                                        // Top subtracts Y because canvas Top grows downward while
                                        // Y grows upward. The height is bohrLaenge only for an
                                        // anchor that is vertikal and not horizontal, so a shape
                                        // with both flags is drawn as a horizontal slot. Example:
                                        // Height 400, diameter 10, Y 30 give 200 - 5 - 30 = 165.
                                        figures[j].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - ((viewModel.Coordinatelist[j].horizontal != true && viewModel.Coordinatelist[j].vertikal == true ? bohrLaenge : bohrDurchmesser) / 2) - viewModel.Coordinatelist[j].YCoordinate);


                                        // This runs once for each moved point. It clears the drag
                                        // flag and releases the mouse capture held by activeRec.
                                        // activeRec must be non-null at this point, or the call
                                        // throws NullReferenceException.
                                        _isRectDragInProg = false;
                                        activeRec.ReleaseMouseCapture();

                                        break;
                                    }

                                }
                            }

                        }
                        // After all anchors have moved, DefaulMasketten is set and the concrete
                        // outline and its edges are redrawn on G2DCanvas. Both are passed by ref,
                        // so the draw methods may replace the objects held in BetonPolygon,
                        // BetonRaender and G2DCanvas.
                        DefaulMasketten = true;
                        drawBeton(ref BetonPolygon, ref G2DCanvas, Colors.LightGray, 0.6, Colors.Gray);
                        drawBetonRaender(ref BetonRaender, ref G2DCanvas, Colors.LightGray, 0.6, Colors.LightGray);
                        // LostFocusXY is cleared at the end of each path, after the redraw.
                        LostFocusXY = false;
                    }
                    else if (SelectedTextfeldId > 999)
                    {
                        // Y axis in marked mode. It follows the same procedure as the X branch,
                        // with rows of equal Y in place of columns and Y text fields numbered from
                        // 1000.
                        var currentSelectedAnkers = this.MakierteDuebelY_Achse;
                        int count5 = 0;
                        var list = new List<int>();
                        foreach (var point in currentSelectedAnkers)
                        {
                            for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                            {
                                if (point.X == viewModel.Coordinatelist[i].xCoordinate && point.Y == viewModel.Coordinatelist[i].yCoordinate)
                                {
                                    list.Add(viewModel.Coordinatelist[i].id);
                                }
                            }
                            count5 = count5 + 1;
                        }


                        // The Y snapshot is refilled with every anchor and sorted into ascending Y
                        // below; the same stable ordering applies as on the X axis.
                        ToSortedMakierteDuebelY_Achse.Clear();
                        SortedMakierteDuebelY_Achse.Clear();

                        for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                        {
                            ToSortedMakierteDuebelY_Achse.Add(new Point(viewModel.Coordinatelist[i].xCoordinate, viewModel.Coordinatelist[i].yCoordinate));
                        }

                        foreach (Point item in ToSortedMakierteDuebelY_Achse.OrderBy(s => s.Y))
                        {
                            if (ToSortedMakierteDuebelY_Achse.Contains(item))
                            {
                                SortedMakierteDuebelY_Achse.Add(item);
                            }
                        }


                        double bohrLaenge = sharedMainWindow.mainViewModel.LaengeLangloch;
                        double bohrDurchmesser = sharedMainWindow.mainViewModel.DurchmesserRundloch;
                        // These rows are keyed by YCoordinate in descending order, so index 0 is
                        // the highest row and i + 1 is the row just below i. The case tests
                        // re-sort ascending, so First() there is the lowest row and Last() the
                        // highest.
                        IOrderedEnumerable<IGrouping<double, Coordinates>> groupedAnkersY = viewModel.Coordinatelist.OrderBy(x => x.YCoordinate).GroupBy(x => x.YCoordinate).OrderByDescending(newGroup => newGroup.Key);
                        PointCollection allAnkersOfOneColumn = new PointCollection();
                        PointCollection pcKeypointInSortedY = new PointCollection();

                        foreach (var column in groupedAnkersY)
                        {
                            foreach (var ankergrup in column)
                            {
                                pcKeypointInSortedY.Add(new Point(ankergrup.xCoordinate, ankergrup.yCoordinate));
                            }
                            Coordinates item = column.ElementAt(0);
                            Point point = new Point(item.xCoordinate, item.yCoordinate);
                            allAnkersOfOneColumn.Add(point);

                        }

                        // The marked points are grouped by Y in ascending order. Flattening them
                        // below gives the move order, lowest marked row first.
                        IOrderedEnumerable<IGrouping<double, Point>> currentMakierteAnkers = currentSelectedAnkers.GroupBy(x => x.Y).OrderBy(newGroup => newGroup.Key);
                        List<Point> AnkerpointsY = new List<Point>();
                        for (int k = 0; k < viewModel.Coordinatelist.Count; k++)
                        {
                            AnkerpointsY.Add(new Point(viewModel.Coordinatelist[k].xCoordinate, viewModel.Coordinatelist[k].yCoordinate));
                        }

                        for (int i = 0; i < MakierteDuebelX_Achse.Count; i++)
                        {
                            AnkerpointsY.Add(new Point(MakierteDuebelX_Achse[i].X, MakierteDuebelX_Achse[i].Y));
                        }

                        IOrderedEnumerable<IGrouping<double, Point>> groupedFoundedAnkersY = AnkerpointsY.Where(item => AnkerpointsY.Count(i => item == i) == 1).ToList().OrderBy(x => x.Y).GroupBy(x => x.Y).OrderBy(newGroup => newGroup.Key);
                        // These are the marked rows in ascending order. Their first and last keys,
                        // compared with the layout's, tell whether the block reaches the lowest or
                        // highest row.
                        IOrderedEnumerable<IGrouping<double, Point>> groupedMakierteAnkersY = currentSelectedAnkers.OrderBy(x => x.Y).GroupBy(x => x.Y).OrderBy(newGroup => newGroup.Key);
                        PointCollection foundedAnkersToMove = new PointCollection();
                        foreach (var column in currentMakierteAnkers)
                        {
                            foreach (var ankergrup in column)
                            {
                                foundedAnkersToMove.Add(new Point(ankergrup.X, ankergrup.Y));
                            }
                        }

                        for (int i = 0; i < groupedAnkersY.Count(); i++)
                        {
                            for (int j = 0; j < groupedMakierteAnkersY.Count(); j++)
                            {
                                if (groupedAnkersY.ElementAt(i).Key == groupedMakierteAnkersY.ElementAt(j).Key)
                                {
                                    // Case 1: the block reaches the highest row, and row i is its
                                    // lowest row, with an unmarked row i + 1 below it. The two
                                    // lines amount to key[i+1] - key[i] + text. Example: rows 200,
                                    // 100, 0 with 200 and 100 marked and text 150 give 0 - 100 +
                                    // 150 = 50. The block rises 50 and the gap to row 0 reads 150.
                                    if (groupedAnkersY.ElementAt(i).Key == groupedMakierteAnkersY.OrderBy(t => t.Key).First().Key)
                                    {
                                        if (groupedAnkersY.ElementAt(i).Key != groupedAnkersY.OrderBy(t => t.Key).First().Key)
                                        {
                                            if (groupedAnkersY.OrderBy(t => t.Key).Last().Key == groupedMakierteAnkersY.OrderBy(t => t.Key).Last().Key)
                                            {
                                                LongerMaskettenSide = Convert.ToDouble(groupedAnkersY.ElementAt(i).Key) - Convert.ToDouble(groupedAnkersY.ElementAt(i + 1).Key) - Convert.ToDouble(textbox_1.Text);
                                                LongerMaskettenSide = LongerMaskettenSide * -1;
                                            }
                                        }
                                    }
                                    // Case 2: the block reaches the lowest row, and row i is its
                                    // highest row, with row i - 1 above it. The two negations
                                    // cancel, leaving key[i-1] - key[i] - text. Example: rows 200,
                                    // 100, 0 with 100 and 0 marked and text 60 give 200 - 100 - 60
                                    // = 40. The gap to row 200 becomes 60.
                                    if (groupedAnkersY.ElementAt(i).Key == groupedMakierteAnkersY.OrderBy(t => t.Key).Last().Key)
                                    {
                                        if (groupedAnkersY.ElementAt(i).Key != groupedAnkersY.OrderBy(t => t.Key).Last().Key)
                                        {
                                            if (groupedAnkersY.OrderBy(t => t.Key).First().Key == groupedMakierteAnkersY.OrderBy(t => t.Key).First().Key)
                                            {
                                                LongerMaskettenSide = (Convert.ToDouble(groupedAnkersY.ElementAt(i - 1).Key) - Convert.ToDouble(groupedAnkersY.ElementAt(i).Key) - Convert.ToDouble(textbox_1.Text)) * -1;
                                                LongerMaskettenSide = LongerMaskettenSide * -1;
                                            }
                                        }
                                    }
                                    if (groupedAnkersY.ElementAt(i).Key == groupedMakierteAnkersY.OrderBy(t => t.Key).First().Key)
                                    {
                                        if (groupedAnkersY.ElementAt(i).Key == groupedAnkersY.OrderBy(t => t.Key).First().Key)
                                        {
                                            Console.WriteLine("                                                                                             3       ");
                                        }
                                    }
                                    // Case 3: the block lies inside the layout. Id i + 999 sets
                                    // the gap to the row above, and id i + 1000 sets the gap to
                                    // the row below. Example: rows 300, 200, 100, 0 with 200 and
                                    // 100 marked. Id 1000 and text 80 at i = 1 give 300 - 200 - 80
                                    // = 20. Id 1002 at i = 2 gives 0 - 100 + 80 = -20.
                                    if (groupedAnkersY.OrderBy(t => t.Key).First().Key != groupedMakierteAnkersY.OrderBy(t => t.Key).First().Key)
                                    {
                                        if (groupedAnkersY.OrderBy(t => t.Key).Last().Key != groupedMakierteAnkersY.OrderBy(t => t.Key).Last().Key)
                                        {
                                            if (SelectedTextfeldId == i + 1000 - 1)
                                            {
                                                LongerMaskettenSide = Convert.ToDouble(groupedAnkersY.ElementAt(i - 1).Key) - Convert.ToDouble(groupedAnkersY.ElementAt(i).Key) - Convert.ToDouble(textbox_1.Text);
                                            }
                                            if (SelectedTextfeldId == i + 1000)
                                            {
                                                LongerMaskettenSide = Convert.ToDouble(groupedAnkersY.ElementAt(i + 1).Key) - Convert.ToDouble(groupedAnkersY.ElementAt(i).Key) + Convert.ToDouble(textbox_1.Text);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Each marked point moves by the shift in Y only. Coordinatelist entries
                        // are matched by exact coordinates, and the loop stops at the first match
                        // for each point.
                        for (int i = 0; i < foundedAnkersToMove.Count; i++)
                        {
                            for (int j = 0; j < viewModel.Coordinatelist.Count; j++)
                            {
                                if (foundedAnkersToMove[i].Y == viewModel.Coordinatelist[j].yCoordinate)
                                {
                                    if (foundedAnkersToMove[i].X == viewModel.Coordinatelist[j].xCoordinate)
                                    {
                                        viewModel.Coordinatelist[j].XCoordinate = foundedAnkersToMove[i].X;
                                        viewModel.Coordinatelist[j].YCoordinate = foundedAnkersToMove[i].Y + LongerMaskettenSide;

                                        var figures = DuebelListe2D;
                                        // Placement uses the same centre origin as the X branch:
                                        // Left uses bohrLaenge for horizontal anchors, and Top
                                        // subtracts the new Y.
                                        figures[j].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - ((viewModel.Coordinatelist[j].horizontal == true ? bohrLaenge : bohrDurchmesser) / 2) + viewModel.Coordinatelist[j].XCoordinate);
                                        figures[j].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - ((viewModel.Coordinatelist[j].horizontal != true && viewModel.Coordinatelist[j].vertikal == true ? bohrLaenge : bohrDurchmesser) / 2) - viewModel.Coordinatelist[j].YCoordinate);


                                        _isRectDragInProg = false;
                                        activeRec.ReleaseMouseCapture();

                                        break;
                                    }

                                }
                            }

                        }

                        DefaulMasketten = true;
                        drawBeton(ref BetonPolygon, ref G2DCanvas, Colors.LightGray, 0.6, Colors.Gray);
                        drawBetonRaender(ref BetonRaender, ref G2DCanvas, Colors.LightGray, 0.6, Colors.LightGray);
                        LostFocusXY = false;
                    }
                }
                else if (MarkiereAN == false)
                {
                    // Single-anchor mode, X axis. Only the clicked anchor moves, so that the gap
                    // between its column and one neighbouring column equals the typed value.
                    if (SelectedTextfeldId < 999)
                    {
                        // DataFromE must hold an AnkergruppenEditorViewModel, or the cast throws
                        // InvalidCastException. IDClickedShape is converted to a 16-bit integer,
                        // which throws OverflowException for values outside the Int16 range.
                        AnkergruppenEditorViewModel myAEVM = (AnkergruppenEditorViewModel)DataFromE;
                        int? kliShapeID = Convert.ToInt16(myAEVM.IDClickedShape);
                        // Finds the clicked anchor by id. If several entries share the id, the
                        // last one wins. If none matches, SelectedAnkerX, SelectedAnkerY and
                        // SelectedAnkerpoint keep the values they had before.
                        for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                        {
                            if (kliShapeID == viewModel.Coordinatelist[i].id)
                            {
                                SelectedAnkerY = viewModel.Coordinatelist[i].yCoordinate;
                                SelectedAnkerX = viewModel.Coordinatelist[i].xCoordinate;
                                SelectedAnkerpoint = new Point(SelectedAnkerX, SelectedAnkerY);
                            }
                        }
                        Rectangle rectMove = new Rectangle();
                        Rectangle rect = activeRec as Rectangle;
                        // Rebuilds the X snapshot, which ends up holding every anchor in ascending
                        // X order. The Y branch of this mode also reads it to find corner points.
                        ToSortedCoordinatelistX_Achse.Clear();
                        SortedCoordinatelistX_Achse.Clear();

                        for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                        {
                            ToSortedCoordinatelistX_Achse.Add(new Point(viewModel.Coordinatelist[i].xCoordinate, viewModel.Coordinatelist[i].yCoordinate));
                        }

                        foreach (Point item in ToSortedCoordinatelistX_Achse.OrderBy(s => s.X))
                        {
                            if (ToSortedCoordinatelistX_Achse.Contains(item))
                            {
                                SortedCoordinatelistX_Achse.Add(item);
                            }
                        }


                        double bohrLaenge = sharedMainWindow.mainViewModel.LaengeLangloch;
                        double bohrDurchmesser = sharedMainWindow.mainViewModel.DurchmesserRundloch;
                        // These are the columns of the layout by XCoordinate, in ascending order.
                        // They are used both for the text-field decisions and for the shift
                        // computed in the second pass.
                        IOrderedEnumerable<IGrouping<double, Coordinates>> groupedDataAnkerX = viewModel.Coordinatelist.OrderBy(x => x.XCoordinate).GroupBy(x => x.XCoordinate).OrderBy(newGroup => newGroup.Key);
                        PointCollection allAnkersOfOneColumn = new PointCollection();
                        PointCollection pcKeypointInSortedX = new PointCollection();

                        bool verschiebLeft = false;
                        bool verschiebRight = false;

                        bool setNewXCoordMitte = false;
                        bool setNewXCoordLeft = false;
                        bool setNewXCoordRight = false;
                        // allAnkersOfOneColumn gets the first anchor of each column. Its count is
                        // therefore the number of columns, and its items 0 and 1 lie in the two
                        // leftmost columns. pcKeypointInSortedX lists every anchor column by
                        // column.
                        foreach (var column in groupedDataAnkerX)
                        {
                            foreach (var ankergrup in column)
                            {
                                pcKeypointInSortedX.Add(new Point(ankergrup.xCoordinate, ankergrup.yCoordinate));
                            }
                            Coordinates item = column.ElementAt(0);
                            Point point = new Point(item.xCoordinate, item.yCoordinate);
                            allAnkersOfOneColumn.Add(point);

                        }

                        // Last of an ascending order is its maximum, so xMin receives the largest
                        // X and xMax the smallest. yMin and yMax are the Y values of the last and
                        // first points of the Y snapshot when that is sorted by X. First and Last
                        // throw InvalidOperationException on an empty list, so the Y snapshot must
                        // already hold points; this method fills it only in its Y branches.
                        double xMin = SortedCoordinatelistX_Achse.OrderBy(t => t.X).Last().X;
                        double xMax = SortedCoordinatelistX_Achse.OrderBy(t => t.X).First().X;
                        double yMin = SortedCoordinatelistY_Achse.OrderBy(t => t.X).Last().Y;
                        double yMax = SortedCoordinatelistY_Achse.OrderBy(t => t.X).First().Y;

                        // This is the number of distinct X columns; exactly 2 or 3 columns get
                        // their own handling below.
                        int anzahlGruppen = Convert.ToInt32(groupedDataAnkerX.Count());
                        // With a single column there is no gap, so no text field is unlocked and
                        // no flag is set.
                        if (allAnkersOfOneColumn.Count() > 1)
                        {
                            // Edge case: the clicked point equals one of the two corner points
                            // taken above, or the layout has exactly two columns. An anchor in the
                            // leftmost column unlocks the first X field and takes the left rule.
                            // An anchor at the largest X or in the second column unlocks the last
                            // X field and takes the right rule.
                            if (SelectedAnkerpoint == new Point(xMax, yMax) ||
                                SelectedAnkerpoint == new Point(xMin, yMin) ||
                                anzahlGruppen == 2)
                            {
                                if (SelectedAnkerX == xMax ||
                                    SelectedAnkerX == allAnkersOfOneColumn[0].X)
                                {
                                    textfeld2DCollectionIDX[0].IsReadOnly = false;
                                    setNewXCoordLeft = true;
                                }
                                if (SelectedAnkerX == xMin ||
                                    SelectedAnkerX == allAnkersOfOneColumn[1].X)
                                {
                                    textfeld2DCollectionIDX[(textfeld2DCollectionIDX.Count) - 1].IsReadOnly = false;
                                    setNewXCoordRight = true;
                                }
                            }
                            else
                            {
                                if (SelectedAnkerpoint != new Point(xMax, yMax) || SelectedAnkerpoint != new Point(xMin, yMin))
                                {
                                    // With exactly three columns, both X text fields are unlocked
                                    // and the middle rule is used.
                                    if (anzahlGruppen == 3)
                                    {
                                        textfeld2DCollectionIDX[0].IsReadOnly = false;
                                        textfeld2DCollectionIDX[1].IsReadOnly = false;
                                        setNewXCoordMitte = true;
                                    }
                                }
                                // Otherwise the anchor's index in the column-ordered list decides
                                // the rule. If the index equals SelectedTextfeldId, verschiebLeft
                                // is set; it later places the anchor the typed distance before the
                                // next snapshot point. If the index is one greater, verschiebRight
                                // is set; it places the anchor after the preceding point. Example:
                                // one anchor per column at 0, 100, 200, 300, clicked at 200: id 2
                                // gives left, id 1 gives right.
                                if (setNewXCoordMitte == false && (SelectedAnkerpoint != new Point(xMax, yMax) || SelectedAnkerpoint != new Point(xMin, yMin)))
                                {
                                    int indexSelAnker = SortedCoordinatelistX_Achse.IndexOf(SelectedAnkerpoint);
                                    int indexTran = pcKeypointInSortedX.IndexOf(SelectedAnkerpoint);
                                    if (indexTran == SelectedTextfeldId)//line left
                                    {
                                        verschiebLeft = true;
                                    }
                                    if ((indexTran - 1) == SelectedTextfeldId) //line right
                                    {
                                        verschiebRight = true;
                                    }
                                }

                            }

                        }

                        // Walks the X snapshot to the clicked point and computes NewXCoordinate
                        // from the flags set above. Each flag is cleared whether or not the
                        // computation succeeds. Any exception, such as bad text or an index out of
                        // range, is swallowed and leaves NewXCoordinate unchanged.
                        var j = 0;
                        foreach (Point item in SortedCoordinatelistX_Achse)
                        {
                            if (item == SelectedAnkerpoint)
                            {
                                if (setNewXCoordMitte == true)
                                {
                                    // Middle rule: id 0 measures forward from the first snapshot
                                    // point, and id 1 measures back from the third. Example: X 0,
                                    // 100, 250 and text 80 give 0 + 80 = 80 for id 0 and 250 - 80
                                    // = 170 for id 1. Indexes 0 and 2 are point positions, so they
                                    // fall on the outer columns only when each column holds one
                                    // anchor.
                                    if (SelectedTextfeldId == 0)
                                    {
                                        try
                                        {
                                            NewXCoordinate = SortedCoordinatelistX_Achse[0].X + Convert.ToDouble(textbox_1.Text);
                                            setNewXCoordMitte = false;
                                        }
                                        catch (Exception ex)
                                        {
                                            setNewXCoordMitte = false;
                                        }
                                    }
                                    else if (SelectedTextfeldId == 1)
                                    {
                                        try
                                        {
                                            NewXCoordinate = SortedCoordinatelistX_Achse[2].X - Convert.ToDouble(textbox_1.Text);
                                            setNewXCoordMitte = false;
                                        }
                                        catch (Exception ex)
                                        {
                                            setNewXCoordMitte = false;
                                        }
                                    }

                                }
                                else if (setNewXCoordLeft == true)
                                {
                                    // Left rule: scanning from the smallest X, the first point
                                    // outside the clicked anchor's column is taken, and the anchor
                                    // goes the typed distance to its left. Example: clicked at 0,
                                    // neighbour at 100, text 120 give NewXCoordinate -20.
                                    for (int i = 0; i <= SortedCoordinatelistX_Achse.Count - 1; i++)
                                    {
                                        if (SortedCoordinatelistX_Achse[i].X != SelectedAnkerX)
                                        {
                                            try
                                            {
                                                NewXCoordinate = SortedCoordinatelistX_Achse[i].X - Convert.ToDouble(textbox_1.Text);
                                                setNewXCoordLeft = false;
                                                break;
                                            }
                                            catch (Exception ex)
                                            {
                                                setNewXCoordLeft = false;

                                            }
                                        }
                                    }
                                }
                                else if (setNewXCoordRight == true)
                                {
                                    // Right rule, mirrored: scanning from the largest X, the first
                                    // point outside the column is taken and the text is added to
                                    // it. Example: neighbour at 100 and text 120 give 220.
                                    int preb = SortedCoordinatelistX_Achse.Count();
                                    for (int i = SortedCoordinatelistX_Achse.Count() - 1; i >= 0; i--)
                                    {
                                        if (SortedCoordinatelistX_Achse[i].X != SelectedAnkerX)
                                        {
                                            try
                                            {
                                                NewXCoordinate = SortedCoordinatelistX_Achse[i].X + Convert.ToDouble(textbox_1.Text);
                                                setNewXCoordRight = false;
                                                break;
                                            }
                                            catch (Exception ex)
                                            {
                                                setNewXCoordRight = false;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (verschiebLeft)
                                    {
                                        try
                                        {
                                            // IndexOf returns -1 for a missing point, and index +
                                            // 1 is then 0, so the first point is used. An index
                                            // past the end throws ArgumentOutOfRangeException,
                                            // which the catch absorbs. Example: points 0, 100,
                                            // 200, clicked at 100, text 60 give 200 - 60 = 140.
                                            int index = SortedCoordinatelistX_Achse.IndexOf(SelectedAnkerpoint);
                                            NewXCoordinate = SortedCoordinatelistX_Achse[(index + 1)].X - Convert.ToDouble(textbox_1.Text);
                                            verschiebLeft = false;
                                        }
                                        catch (Exception ex)
                                        {
                                            verschiebLeft = false;
                                        }
                                    }
                                    else if (verschiebRight)
                                    {
                                        try
                                        {
                                            // index - 1 is the preceding point. When the clicked
                                            // point is at index 0 or missing, the index is
                                            // negative, the indexer throws, and the catch absorbs
                                            // it. Example: points 0, 100, 200, clicked at 100,
                                            // text 60 give 0 + 60 = 60.
                                            int index = SortedCoordinatelistX_Achse.IndexOf(SelectedAnkerpoint);
                                            NewXCoordinate = SortedCoordinatelistX_Achse[(index - 1)].X + Convert.ToDouble(textbox_1.Text);
                                            verschiebRight = false;
                                        }
                                        catch (Exception ex)
                                        {
                                            verschiebRight = false;
                                        }

                                    }
                                }
                            }
                            j++;
                        }

                        // The scroll mouse position is copied into leftxProp and TopyProp; the
                        // shift computed below does not depend on it.
                        double MousePositionX = scrollMousePoint.X;
                        double MousePositionY = scrollMousePoint.Y;
                        double verschiebungX = 0.0;


                        leftxProp = MousePositionX;
                        TopyProp = MousePositionY;
                        // Second pass, which writes the move. For the clicked entry, the column
                        // that holds it decides the rule. Every rule keeps Y at SelectedAnkerY and
                        // places the shape at index TextBoxXId in DuebelListe2D, not the one at
                        // index i.
                        for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                        {
                            var clickedId = StandardAnker.Uid;
                            if (kliShapeID == viewModel.Coordinatelist[i].id)
                            {
                                foreach (var column in groupedDataAnkerX)
                                {
                                    foreach (Coordinates koordinate in column)
                                    {
                                        if (viewModel.Coordinatelist[i].xCoordinate == koordinate.xCoordinate &&
                                            viewModel.Coordinatelist[i].yCoordinate == koordinate.yCoordinate)
                                        {
                                            // Leftmost column: the gap to the second column is
                                            // taken as a positive amount, and the anchor moves by
                                            // gap - text. Example: columns 0 and 100 with text 150
                                            // give a shift of -50, so the new X is -50 and the gap
                                            // reads 150. A layout with one column has no cvx[1],
                                            // and the indexer throws ArgumentOutOfRangeException.
                                            if (column.Key == groupedDataAnkerX.OrderBy(t => t.Key).First().Key)
                                            {

                                                List<IGrouping<double, Coordinates>> cvx = groupedDataAnkerX.OrderBy(t => t.Key).ToList();

                                                verschiebungX = column.Key - cvx[1].Key;
                                                if (verschiebungX < 0)
                                                {
                                                    verschiebungX = verschiebungX * -1;
                                                }
                                                if (Convert.ToDouble(textbox_1.Text) > verschiebungX)
                                                {
                                                    verschiebungX = verschiebungX - Convert.ToDouble(textbox_1.Text);
                                                }
                                                else
                                                {
                                                    verschiebungX = verschiebungX - Convert.ToDouble(textbox_1.Text);
                                                }
                                                viewModel.Coordinatelist[i].XCoordinate = viewModel.Coordinatelist[i].XCoordinate + verschiebungX;
                                                viewModel.Coordinatelist[i].YCoordinate = SelectedAnkerY;

                                                var figures = DuebelListe2D;
                                                // The footprint follows the orientation. Horizontal
                                                // anchors are bohrLaenge wide and bohrDurchmesser
                                                // high, vertikal ones the reverse, and any other
                                                // anchor is a bohrDurchmesser square. Horizontal is
                                                // tested first.
                                                if (viewModel.Coordinatelist[i].horizontal == true)
                                                {
                                                    figures[TextBoxXId].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - (bohrLaenge / 2) + viewModel.Coordinatelist[i].XCoordinate);
                                                    figures[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - (bohrDurchmesser / 2) - SelectedAnkerY);
                                                }
                                                else if (viewModel.Coordinatelist[i].vertikal == true)
                                                {
                                                    figures[TextBoxXId].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - (bohrDurchmesser / 2) + viewModel.Coordinatelist[i].XCoordinate);
                                                    figures[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - (bohrLaenge / 2) - SelectedAnkerY);
                                                }
                                                else
                                                {
                                                    figures[TextBoxXId].SetValue(Canvas.LeftProperty, (((G2DCanvas.Height / 2) - (bohrDurchmesser / 2)) + viewModel.Coordinatelist[i].XCoordinate));
                                                    figures[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - (bohrDurchmesser / 2) - SelectedAnkerY);
                                                }

                                                _isRectDragInProg = false;
                                                activeRec.ReleaseMouseCapture();
                                            }
                                            else if (column.Key == groupedDataAnkerX.OrderBy(t => t.Key).Last().Key)
                                            {
                                                // Rightmost column: the gap is measured to the
                                                // second-to-last column. Both branches amount to X +
                                                // (text - gap). Example: columns 0 and 100 with text
                                                // 150 move X to 150; with text 40 they move X to 40.
                                                List<IGrouping<double, Coordinates>> cvx = groupedDataAnkerX.OrderBy(t => t.Key).ToList();
                                                verschiebungX = column.Key - cvx[cvx.Count() - 2].Key;
                                                if (verschiebungX < 0)
                                                {
                                                    verschiebungX = verschiebungX * -1;
                                                }
                                                if (Convert.ToDouble(textbox_1.Text) > verschiebungX)
                                                {
                                                    verschiebungX = Convert.ToDouble(textbox_1.Text) - verschiebungX;
                                                    viewModel.Coordinatelist[i].XCoordinate = viewModel.Coordinatelist[i].XCoordinate + verschiebungX;

                                                }
                                                else
                                                {
                                                    verschiebungX = verschiebungX - Convert.ToDouble(textbox_1.Text);
                                                    viewModel.Coordinatelist[i].XCoordinate = viewModel.Coordinatelist[i].XCoordinate - verschiebungX;
                                                }
                                                viewModel.Coordinatelist[i].YCoordinate = SelectedAnkerY;

                                                var figures = DuebelListe2D;
                                                if (viewModel.Coordinatelist[i].horizontal == true)
                                                {
                                                    figures[TextBoxXId].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - (bohrLaenge / 2) + viewModel.Coordinatelist[i].XCoordinate);
                                                    figures[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - (bohrDurchmesser / 2) - SelectedAnkerY);
                                                }
                                                else if (viewModel.Coordinatelist[i].vertikal == true)
                                                {
                                                    figures[TextBoxXId].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - (bohrDurchmesser / 2) + viewModel.Coordinatelist[i].XCoordinate);
                                                    figures[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - (bohrLaenge / 2) - SelectedAnkerY);
                                                }
                                                else
                                                {
                                                    figures[TextBoxXId].SetValue(Canvas.LeftProperty, (((G2DCanvas.Height / 2) - (bohrDurchmesser / 2)) + viewModel.Coordinatelist[i].XCoordinate));
                                                    figures[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - (bohrDurchmesser / 2) - SelectedAnkerY);
                                                }

                                                _isRectDragInProg = false;
                                                activeRec.ReleaseMouseCapture();
                                            }
                                            else
                                            {
                                                // Inner column: j55 counts the anchor's column
                                                // position in the ordered list, so ienum[j55 - 1]
                                                // and ienum[j55 + 1] are its neighbours. The field
                                                // id, compared with ChangebleTextboxXID, picks the
                                                // gap to edit.
                                                if (column.Key != groupedDataAnkerX.OrderBy(t => t.Key).Last().Key)
                                                {
                                                    if (column.Key != groupedDataAnkerX.OrderBy(t => t.Key).First().Key)
                                                    {
                                                        var ienum = groupedDataAnkerX.OrderBy(t => t.Key).ToList();
                                                        int j55 = 0;
                                                        foreach (var lienksAnker in ienum) //ist es links oder re von dem Anker
                                                        {
                                                            if (column.Key == lienksAnker.Key)
                                                            {
                                                                // An id equal to ChangebleTextboxXID[1] sets the gap
                                                                // to the left neighbour. Example: columns 0, 100,
                                                                // 300 with the anchor at 100 and text 60 give a
                                                                // shift of 60 - 100 = -40, so the new X is 60.
                                                                if (SelectedTextfeldId == ChangebleTextboxXID[1])
                                                                {
                                                                    verschiebungX = ienum[j55].Key - ienum[j55 - 1].Key;
                                                                    verschiebungX = Convert.ToDouble(textbox_1.Text) - verschiebungX;
                                                                    viewModel.Coordinatelist[i].XCoordinate = viewModel.Coordinatelist[i].XCoordinate + verschiebungX;
                                                                }
                                                                else if (SelectedTextfeldId == ChangebleTextboxXID[0])
                                                                {
                                                                    // An id equal to ChangebleTextboxXID[0] sets the gap
                                                                    // to the right neighbour, using shift = next key -
                                                                    // key - text. With the same layout the shift is 300
                                                                    // - 100 - 60 = 140, so the new X is 240, leaving 60
                                                                    // to column 300.
                                                                    verschiebungX = ienum[j55].Key - ienum[j55 + 1].Key;
                                                                    verschiebungX = (Convert.ToDouble(textbox_1.Text) + verschiebungX) * -1;
                                                                    if (viewModel.Coordinatelist[i].XCoordinate == 0)
                                                                    {
                                                                        viewModel.Coordinatelist[i].XCoordinate = viewModel.Coordinatelist[i].XCoordinate + verschiebungX;
                                                                    }
                                                                    else
                                                                    {
                                                                        viewModel.Coordinatelist[i].XCoordinate = viewModel.Coordinatelist[i].XCoordinate + verschiebungX;
                                                                    }
                                                                }
                                                                // If the id matches neither entry, X stays, but Y is
                                                                // still set and the shape is still placed.
                                                                viewModel.Coordinatelist[i].YCoordinate = SelectedAnkerY;
                                                                var figures = DuebelListe2D;
                                                                if (viewModel.Coordinatelist[i].horizontal == true)
                                                                {
                                                                    figures[TextBoxXId].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - (bohrLaenge / 2) + viewModel.Coordinatelist[i].XCoordinate);
                                                                    figures[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - (bohrDurchmesser / 2) - SelectedAnkerY);
                                                                }
                                                                else if (viewModel.Coordinatelist[i].vertikal == true)
                                                                {
                                                                    figures[TextBoxXId].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - (bohrDurchmesser / 2) + viewModel.Coordinatelist[i].XCoordinate);
                                                                    figures[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - (bohrLaenge / 2) - SelectedAnkerY);
                                                                }
                                                                else
                                                                {
                                                                    figures[TextBoxXId].SetValue(Canvas.LeftProperty, (((G2DCanvas.Height / 2) - (bohrDurchmesser / 2)) + viewModel.Coordinatelist[i].XCoordinate));
                                                                    figures[TextBoxXId].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - (bohrDurchmesser / 2) - SelectedAnkerY);
                                                                }

                                                                _isRectDragInProg = false;
                                                                activeRec.ReleaseMouseCapture();

                                                            }
                                                            j55++;
                                                        }
                                                    }

                                                }
                                            }
                                        }

                                    }



                                }
                            }

                        }
                        // After the move the concrete outline and edges are redrawn.
                        // ArrowInsideDraw is cleared before InnereMaskettenDraw runs, and
                        // CanChangeTextbox runs last.
                        drawBeton(ref BetonPolygon, ref G2DCanvas, Colors.LightGray, 0.6, Colors.Gray);
                        drawBetonRaender(ref BetonRaender, ref G2DCanvas, Colors.LightGray, 0.6, Colors.LightGray);
                        LostFocusXY = false;
                        ArrowInsideDraw = false;
                        InnereMaskettenDraw();
                        CanChangeTextbox();
                    }
                    else if (SelectedTextfeldId > 999)
                    {

                        // Single-anchor mode, Y axis. double.Parse runs before anything changes,
                        // so text that is not a number throws FormatException here and leaves the
                        // layout as it was. The later steps convert textbox_1.Text again rather
                        // than use ChangedY.
                        string Dok = textbox_1.Text;
                        ChangedY = double.Parse(Dok);
                        double currentMinY = minY;
                        AnkergruppenEditorViewModel myAEVM = (AnkergruppenEditorViewModel)DataFromE;
                        int? kliShapeID = Convert.ToInt16(myAEVM.IDClickedShape);
                        // Finds the clicked anchor by id through the XCoordinate and YCoordinate
                        // members. SelectedAnkerpoint is not assigned in this branch, so the point
                        // comparisons below use whatever value it already holds.
                        for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                        {
                            if (kliShapeID == viewModel.Coordinatelist[i].id)
                            {
                                SelectedAnkerY = viewModel.Coordinatelist[i].YCoordinate;
                                SelectedAnkerX = viewModel.Coordinatelist[i].XCoordinate;
                            }
                        }

                        // The Y snapshot is rebuilt in descending Y order, so index 0 is the
                        // highest anchor.
                        ToSortedCoordinatelistY_Achse.Clear();
                        SortedCoordinatelistY_Achse.Clear();

                        for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                        {
                            ToSortedCoordinatelistY_Achse.Add(new Point(viewModel.Coordinatelist[i].xCoordinate, viewModel.Coordinatelist[i].yCoordinate));
                        }

                        foreach (Point item in ToSortedCoordinatelistY_Achse.OrderByDescending(s => s.Y))
                        {
                            if (ToSortedCoordinatelistY_Achse.Contains(item))
                            {
                                SortedCoordinatelistY_Achse.Add(item);
                            }
                        }


                        double bohrLaenge = sharedMainWindow.mainViewModel.LaengeLangloch;
                        double bohrDurchmesser = sharedMainWindow.mainViewModel.DurchmesserRundloch;
                        // These rows are keyed by YCoordinate in ascending order, so First() is
                        // the lowest row and Last() the highest. allAnkersOfOneRow gets the first
                        // anchor of each row, so its items 0 and 1 come from the two lowest rows.
                        IOrderedEnumerable<IGrouping<double, Coordinates>> groupedDataAnkerY = viewModel.Coordinatelist.OrderBy(y => y.YCoordinate).GroupBy(y => y.YCoordinate).OrderBy(newGroup => newGroup.Key);
                        PointCollection allAnkersOfOneRow = new PointCollection();
                        PointCollection pcKeypointInSortedY = new PointCollection();

                        bool verschiebTop = false;
                        bool verschiebBot = false;

                        bool setNewYCoordMitte = false;
                        bool setNewYCoordTop = false;
                        bool setNewYCoordBot = false;
                        foreach (var ankerrow in groupedDataAnkerY)
                        {
                            foreach (var ankergrup in ankerrow)
                            {
                                pcKeypointInSortedY.Add(new Point(ankergrup.xCoordinate, ankergrup.yCoordinate));
                            }
                            Coordinates item = ankerrow.ElementAt(0);
                            Point point = new Point(item.xCoordinate, item.yCoordinate);
                            allAnkersOfOneRow.Add(point);
                        }

                        // The corner values default to 0.0 and are taken only when both snapshots
                        // hold points. xMin and xMax are the X values of the X-snapshot points
                        // with the largest and the smallest Y. yMin is the largest Y and yMax the
                        // smallest.
                        double xMin = 0.0;
                        double xMax = 0.0;
                        double yMin = 0.0;
                        double yMax = 0.0;
                        if (SortedCoordinatelistX_Achse.Count() != 0 && SortedCoordinatelistY_Achse.Count() != 0)
                        {
                            xMin = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).Last().X;
                            xMax = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).First().X;
                            yMin = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).Last().Y;
                            yMax = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).First().Y;
                        }

                        // This is the number of distinct rows. As on the X axis, a single row
                        // unlocks nothing and sets no flag.
                        int anzahlGruppen = Convert.ToInt32(groupedDataAnkerY.Count());
                        if (allAnkersOfOneRow.Count() > 1)
                        {
                            // Edge case: a corner point, or exactly two rows. An anchor in the
                            // lowest row, where yMax holds the smallest Y, unlocks the last Y
                            // field and takes the bottom rule. An anchor at the largest Y or in
                            // the second row unlocks the first Y field and takes the top rule.
                            if (SelectedAnkerpoint == new Point(xMax, yMax) ||
                                SelectedAnkerpoint == new Point(xMin, yMin) ||
                                anzahlGruppen == 2)
                            {
                                if (SelectedAnkerY == yMax ||
                                    SelectedAnkerY == allAnkersOfOneRow[0].Y)
                                {
                                    textfeld2DCollectionIDY[textfeld2DCollectionIDY.Count - 1].IsReadOnly = false;
                                    setNewYCoordBot = true;
                                }
                                if (SelectedAnkerY == yMin ||
                                    SelectedAnkerY == allAnkersOfOneRow[1].Y)
                                {
                                    textfeld2DCollectionIDY[0].IsReadOnly = false;
                                    setNewYCoordTop = true;
                                }
                            }
                            else
                            {
                                if (SelectedAnkerpoint != new Point(xMax, yMax) || SelectedAnkerpoint != new Point(xMin, yMin))
                                {
                                    // With exactly three rows, both Y text fields are unlocked and
                                    // the middle rule is used.
                                    if (anzahlGruppen == 3)
                                    {
                                        textfeld2DCollectionIDY[0].IsReadOnly = false;
                                        textfeld2DCollectionIDY[1].IsReadOnly = false;
                                        setNewYCoordMitte = true;
                                    }
                                }
                                // Otherwise the anchor's index in the descending Y snapshot, plus
                                // 1000, is compared with the field id. Equal sets verschiebTop;
                                // one less sets verschiebBot. Example: anchors at Y 300, 200, 100,
                                // 0, clicked at 200 (index 1): id 1001 gives top and id 1000 gives
                                // bottom.
                                if (setNewYCoordMitte == false && (SelectedAnkerpoint != new Point(xMax, yMax) || SelectedAnkerpoint != new Point(xMin, yMin)))
                                {
                                    int indexSelAnker = pcKeypointInSortedY.IndexOf(SelectedAnkerpoint);
                                    int indexTran = SortedCoordinatelistY_Achse.IndexOf(SelectedAnkerpoint);
                                    IEnumerable<Point> ToPcKeypointInSortedYR = SortedCoordinatelistY_Achse.AsEnumerable().Reverse();
                                    PointCollection pcKeypointInSortedYReversed = new PointCollection();
                                    foreach (Point item in ToPcKeypointInSortedYR)
                                    {
                                        pcKeypointInSortedYReversed.Add(item);
                                    }

                                    int index = pcKeypointInSortedYReversed.IndexOf(SelectedAnkerpoint);
                                    if (indexTran + 1000 == SelectedTextfeldId)//oben
                                    {
                                        verschiebTop = true;
                                    }
                                    if ((indexTran - 1) + 1000 == SelectedTextfeldId)//unten
                                    {
                                        verschiebBot = true;
                                    }
                                }
                            }

                        }
                        var j = 0;
                        // Walks the descending Y snapshot to the clicked point and computes
                        // NewYCoordinate. As on the X axis, each flag is cleared either way and
                        // exceptions are swallowed.
                        foreach (Point item in SortedCoordinatelistY_Achse)
                        {
                            if (item == SelectedAnkerpoint)
                            {
                                if (setNewYCoordMitte == true)
                                {
                                    // Middle rule: id 1000 measures down from the top snapshot
                                    // point, and id 1001 measures up from the third. Example: Y
                                    // 300, 150, 0 with text 80 give 220 for id 1000 and 80 for id
                                    // 1001.
                                    if (SelectedTextfeldId == 1000)
                                    {
                                        try
                                        {
                                            NewYCoordinate = SortedCoordinatelistY_Achse[0].Y - Convert.ToDouble(textbox_1.Text);
                                            setNewYCoordMitte = false;
                                        }
                                        catch (Exception ex)
                                        {
                                            setNewYCoordMitte = false;
                                        }
                                    }
                                    else if (SelectedTextfeldId == 1001)
                                    {
                                        try
                                        {
                                            NewYCoordinate = SortedCoordinatelistY_Achse[2].Y + Convert.ToDouble(textbox_1.Text);
                                            setNewYCoordMitte = false;
                                        }
                                        catch (Exception ex)
                                        {
                                            setNewYCoordMitte = false;
                                        }
                                    }
                                }
                                else if (setNewYCoordTop == true)
                                {
                                    // The bound uses the Y snapshot count to index the Y snapshot.
                                    // Both lists are meant to have one point per anchor.
                                    for (int i = 0; i <= SortedCoordinatelistY_Achse.Count - 1; i++)
                                    {
                                        // Top rule: scanning from the highest Y, the first point
                                        // whose Y differs from the clicked anchor's gets the text
                                        // added. Example: that point at 100 and text 50 give
                                        // NewYCoordinate 150.
                                        if (SortedCoordinatelistY_Achse[i].Y != SelectedAnkerY)
                                        {
                                            try
                                            {
                                                NewYCoordinate = SortedCoordinatelistY_Achse[i].Y + Convert.ToDouble(textbox_1.Text);
                                                setNewYCoordTop = false;
                                                break;
                                            }
                                            catch (Exception ex)
                                            {
                                                setNewYCoordTop = false;

                                            }
                                        }
                                    }
                                }
                                else if (setNewYCoordBot == true)
                                {
                                    // Bottom rule, mirrored: scanning from the lowest Y, the first
                                    // point with a different Y has the text subtracted. Example:
                                    // that point at 100 and text 50 give 50.
                                    int preb = SortedCoordinatelistY_Achse.Count();
                                    for (int i = SortedCoordinatelistY_Achse.Count() - 1; i >= 0; i--)
                                    {
                                        if (SortedCoordinatelistY_Achse[i].Y != SelectedAnkerY)
                                        {
                                            try
                                            {
                                                NewYCoordinate = SortedCoordinatelistY_Achse[i].Y - Convert.ToDouble(textbox_1.Text);
                                                setNewYCoordBot = false;
                                                break;
                                            }
                                            catch (Exception ex)
                                            {
                                                setNewYCoordBot = false;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (verschiebTop)
                                    {
                                        try
                                        {
                                            // The top and bottom rules read their neighbour from
                                            // pcKeypointInSortedYR, not from the snapshot walked
                                            // here. Top takes the point at index - 1 plus the
                                            // text; bottom takes the point at index + 1 minus the
                                            // text. An index out of range throws, and the catch
                                            // absorbs it.
                                            int index = pcKeypointInSortedYR.IndexOf(SelectedAnkerpoint);
                                            NewYCoordinate = pcKeypointInSortedYR[(index - 1)].Y + Convert.ToDouble(textbox_1.Text);
                                            verschiebTop = false;
                                        }
                                        catch (Exception ex)
                                        {
                                            verschiebTop = false;
                                        }
                                    }
                                    else if (verschiebBot)
                                    {
                                        try
                                        {
                                            int index = pcKeypointInSortedYR.IndexOf(SelectedAnkerpoint);
                                            NewYCoordinate = pcKeypointInSortedYR[(index + 1)].Y - Convert.ToDouble(textbox_1.Text);
                                            verschiebBot = false;
                                            // break ends the walk over the snapshot once the
                                            // bottom value is set.
                                            break;
                                        }
                                        catch (Exception ex)
                                        {
                                            verschiebBot = false;
                                        }

                                    }
                                }
                            }
                            j++;
                        }
                        double MousePositionX = scrollMousePoint.X;
                        double MousePositionY = scrollMousePoint.Y;
                        double verschiebungY = 0.0;


                        leftxProp = MousePositionX;
                        TopyProp = MousePositionY;
                        // Second pass: moves the clicked entry according to the row that holds it,
                        // keeping X at SelectedAnkerX. Here the shape placed is figures[i], the
                        // one at the entry's own index.
                        for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                        {
                            var clickedId = StandardAnker.Uid;
                            if (kliShapeID == viewModel.Coordinatelist[i].id)
                            {
                                foreach (var ankerrow in groupedDataAnkerY)
                                {
                                    foreach (Coordinates koordinate in ankerrow)
                                    {
                                        if (viewModel.Coordinatelist[i].xCoordinate == koordinate.xCoordinate &&
                                            viewModel.Coordinatelist[i].yCoordinate == koordinate.yCoordinate)
                                        {
                                            // Lowest row: the gap to the second row is taken as a
                                            // positive amount, and Y moves by gap - text. Example:
                                            // rows 0 and 100 with text 150 give a shift of -50, so
                                            // the new Y is -50 and the gap reads 150. A single row
                                            // has no cvx[1], and the indexer throws.
                                            if (ankerrow.Key == groupedDataAnkerY.OrderBy(t => t.Key).First().Key)
                                            {
                                                List<IGrouping<double, Coordinates>> cvx = groupedDataAnkerY.OrderBy(t => t.Key).ToList();
                                                verschiebungY = ankerrow.Key - cvx[1].Key;
                                                if (verschiebungY < 0)
                                                {
                                                    verschiebungY = verschiebungY * -1;
                                                }
                                                if (Convert.ToDouble(textbox_1.Text) > verschiebungY)
                                                {
                                                    verschiebungY = verschiebungY - Convert.ToDouble(textbox_1.Text);
                                                }
                                                else
                                                {
                                                    verschiebungY = verschiebungY - Convert.ToDouble(textbox_1.Text);
                                                }
                                                viewModel.Coordinatelist[i].XCoordinate = SelectedAnkerX;
                                                viewModel.Coordinatelist[i].YCoordinate = viewModel.Coordinatelist[i].YCoordinate + verschiebungY;

                                                var figures = DuebelListe2D;
                                                // Left uses bohrLaenge only for an anchor that is
                                                // horizontal and not vertikal, while Top uses it for
                                                // any vertikal anchor. A shape with both flags is
                                                // therefore drawn as a vertical slot here.
                                                figures[i].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - ((viewModel.Coordinatelist[i].vertikal != true && viewModel.Coordinatelist[i].horizontal == true ? bohrLaenge : bohrDurchmesser) / 2) + SelectedAnkerX);
                                                figures[i].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - ((viewModel.Coordinatelist[i].vertikal == true ? bohrLaenge : bohrDurchmesser) / 2) - viewModel.Coordinatelist[i].YCoordinate);

                                                _isRectDragInProg = false;
                                                activeRec.ReleaseMouseCapture();
                                            }
                                            else if (ankerrow.Key == groupedDataAnkerY.OrderBy(t => t.Key).Last().Key)
                                            {
                                                // Highest row: the gap is measured to the
                                                // second-highest row. Both branches amount to Y +
                                                // (text - gap). Example: rows 0 and 100 with text
                                                // 150 move Y to 150; with text 40 they move Y to 40.
                                                List<IGrouping<double, Coordinates>> cvx = groupedDataAnkerY.OrderBy(t => t.Key).ToList();
                                                verschiebungY = ankerrow.Key - cvx[cvx.Count() - 2].Key;
                                                if (verschiebungY < 0)
                                                {
                                                    verschiebungY = verschiebungY * -1;
                                                }
                                                if (Convert.ToDouble(textbox_1.Text) > verschiebungY)
                                                {
                                                    verschiebungY = Convert.ToDouble(textbox_1.Text) - verschiebungY;
                                                    viewModel.Coordinatelist[i].YCoordinate = viewModel.Coordinatelist[i].YCoordinate + verschiebungY;

                                                }
                                                else
                                                {
                                                    verschiebungY = verschiebungY - Convert.ToDouble(textbox_1.Text);
                                                    viewModel.Coordinatelist[i].YCoordinate = viewModel.Coordinatelist[i].YCoordinate - verschiebungY;
                                                }
                                                viewModel.Coordinatelist[i].XCoordinate = SelectedAnkerX;

                                                var figures = DuebelListe2D;
                                                figures[i].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - ((viewModel.Coordinatelist[i].vertikal != true && viewModel.Coordinatelist[i].horizontal == true ? bohrLaenge : bohrDurchmesser) / 2) + SelectedAnkerX);
                                                figures[i].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - ((viewModel.Coordinatelist[i].vertikal == true ? bohrLaenge : bohrDurchmesser) / 2) - viewModel.Coordinatelist[i].YCoordinate);

                                                _isRectDragInProg = false;
                                                activeRec.ReleaseMouseCapture();
                                            }
                                            else
                                            {
                                                // Inner row: j55 is the row's position in ascending
                                                // order, so ienum[j55 + 1] is the row above and
                                                // ienum[j55 - 1] the row below.
                                                if (ankerrow.Key != groupedDataAnkerY.OrderBy(t => t.Key).Last().Key)
                                                {
                                                    if (ankerrow.Key != groupedDataAnkerY.OrderBy(t => t.Key).First().Key)
                                                    {
                                                        var ienum = groupedDataAnkerY.OrderBy(t => t.Key).ToList();
                                                        int j55 = 0;
                                                        foreach (var lienksAnker in ienum)
                                                        {
                                                            if (ankerrow.Key == lienksAnker.Key)
                                                            {
                                                                // An id equal to ChangebleTextboxYID[1] sets the gap
                                                                // to the row above. Example: rows 0, 100, 300 with
                                                                // the anchor at 100 and text 60 give a shift of 300
                                                                // - 100 - 60 = 140, so the new Y is 240.
                                                                if (SelectedTextfeldId == ChangebleTextboxYID[1])
                                                                {

                                                                    verschiebungY = (ienum[j55].Key - ienum[j55 + 1].Key);
                                                                    verschiebungY = (Convert.ToDouble(textbox_1.Text) + verschiebungY) * -1;
                                                                    viewModel.Coordinatelist[i].YCoordinate = viewModel.Coordinatelist[i].YCoordinate + verschiebungY;
                                                                }
                                                                else if (SelectedTextfeldId == ChangebleTextboxYID[0])
                                                                {

                                                                    // An id equal to ChangebleTextboxYID[0] sets the gap
                                                                    // to the row below. With the same layout the shift
                                                                    // is 60 - 100 = -40, so the new Y is 60.
                                                                    verschiebungY = ienum[j55].Key - ienum[j55 - 1].Key;
                                                                    verschiebungY = Convert.ToDouble(textbox_1.Text) - verschiebungY;
                                                                    viewModel.Coordinatelist[i].YCoordinate = viewModel.Coordinatelist[i].YCoordinate + verschiebungY;
                                                                }
                                                                viewModel.Coordinatelist[i].XCoordinate = SelectedAnkerX;
                                                                var figures = DuebelListe2D;
                                                                // Here vertikal is tested first, then horizontal,
                                                                // then the round-hole square.
                                                                if (viewModel.Coordinatelist[i].vertikal == true)
                                                                {
                                                                    figures[i].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - (bohrDurchmesser / 2) + SelectedAnkerX);
                                                                    figures[i].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - (bohrLaenge / 2) - viewModel.Coordinatelist[i].YCoordinate);
                                                                }
                                                                else if (viewModel.Coordinatelist[i].horizontal == true)
                                                                {
                                                                    figures[i].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - (bohrLaenge / 2) + SelectedAnkerX);
                                                                    figures[i].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - (bohrDurchmesser / 2) - viewModel.Coordinatelist[i].YCoordinate);
                                                                }
                                                                else
                                                                {
                                                                    figures[i].SetValue(Canvas.LeftProperty, (G2DCanvas.Height / 2) - (bohrDurchmesser / 2) + SelectedAnkerX);
                                                                    figures[i].SetValue(Canvas.TopProperty, (G2DCanvas.Height / 2) - (bohrDurchmesser / 2) - viewModel.Coordinatelist[i].YCoordinate);
                                                                }

                                                                _isRectDragInProg = false;
                                                                activeRec.ReleaseMouseCapture();

                                                            }
                                                            j55++;
                                                        }
                                                    }

                                                }
                                            }


                                        }
                                    }
                                }
                            }
                        }

                        // The inner dimension chains and CanChangeTextbox run before the concrete
                        // outline is redrawn, and LostFocusXY is cleared last.
                        ArrowInsideDraw = false;
                        InnereMaskettenDraw();
                        CanChangeTextbox();
                        drawBeton(ref BetonPolygon, ref G2DCanvas, Colors.LightGray, 0.6, Colors.Gray);
                        drawBetonRaender(ref BetonRaender, ref G2DCanvas, Colors.LightGray, 0.6, Colors.LightGray);
                        LostFocusXY = false;
                    }
                }
            }
    }
}
