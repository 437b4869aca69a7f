/*
 * Decides which X and Y dimension text boxes of the 2D editor become editable. It works from the
 * points in viewModel.Coordinatelist and from either the marked items or the single clicked
 * anchor. Coordinates are grouped into columns by X and rows by Y, and field index i is handled as
 * the gap after group i. Opening a field sets IsReadOnly to false, gives it a border thickness of
 * 1 and records its textBoxId in ChangebleTextboxXID or ChangebleTextboxYID. With MarkiereAN on,
 * at least one marked item and two coordinates, the gaps at the edges of the marked range open;
 * otherwise the gaps beside the clicked anchor's column and row open. The method rewrites shared
 * lists and fields (the sorted point lists, SelectedAnker*, coor, pcKeypointInSortedYR) and
 * indexes the field collections directly by group position.
 */
using SharedLib.Backend;
using SharedLib.Backend.Editoren.Editor2D;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Point = System.Windows.Point;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DuebelEditor.xaml
    /// </summary>
    public partial class DuebelEditor : Window
    {
        /// <summary>
        /// Takes no arguments and returns nothing; every result is a side effect on the two field
        /// collections, the two id lists and the shared sort lists. There are three paths:
        /// marked-range mode, anchor mode with MarkiereAN on, and anchor mode with MarkiereAN off.
        /// Fields are only ever opened here; nothing in this method makes a field read-only again.
        /// The id lists are cleared only in the anchor paths, so in marked-range mode new ids are
        /// appended to whatever the lists already hold.
        /// </summary>
        void CanChangeTextbox()
        {
            // MarkiereAN chooses between the marked-range logic (with its own anchor fallback) and
            // the plain anchor logic in the final else.
            if (MarkiereAN)
            {
                // Marked-range mode needs at least one marked item and at least two coordinates;
                // otherwise control goes to the anchor branch of this if. Two coordinates also
                // mean the First()/Last() calls on the full-coordinate lists below always have
                // input.
                if (viewModel.MarkierteDuebel.Count > 0 && viewModel.Coordinatelist.Count > 1)
                {
                    // All six working lists are shared fields, so they are emptied first;
                    // otherwise points from the previous call would be mixed into this call's
                    // grouping.
                    MakierteDuebelX_Achse.Clear();
                    ToSortedMakierteDuebelX_Achse.Clear();
                    SortedMakierteDuebelX_Achse.Clear();
                    MakierteDuebelY_Achse.Clear();
                    ToSortedMakierteDuebelY_Achse.Clear();
                    SortedMakierteDuebelY_Achse.Clear();
                    // Collects the position of every marked item. An entry of DuebelListe2D whose
                    // Uid, parsed as int, equals a marked shape's Uid is looked up in
                    // Coordinatelist by Id. The match is repeated for each DuebelListe2D entry, so
                    // a Uid that occurs twice there yields its point twice.
                    for (int i = 0; i < DuebelListe2D.Count; i++)
                    {
                        foreach (var geo in viewModel.MarkierteDuebel)
                        {
                            // Both Uids are parsed with Convert.ToInt32, so the comparison is
                            // numeric; a Uid string that is not a number makes Convert.ToInt32
                            // throw a FormatException.
                            if (Convert.ToInt32(DuebelListe2D.ElementAt(i).Uid) == Convert.ToInt32(geo.Uid))
                            {
                                // Prints each matched Uid to the console.
                                System.Console.WriteLine("<------- DuebelANDMarkierte.Uid --------->       " + geo.Uid);
                                foreach (Coordinates coor1 in viewModel.Coordinatelist)
                                {
                                    // Coordinates are matched by Id. Each match adds the same
                                    // point to both the X and the Y list, so the two lists hold
                                    // identical marked points in the same order.
                                    if (Convert.ToInt32(geo.Uid) == coor1.Id)
                                    {
                                        // MakierteDuebelX_Achse and MakierteDuebelY_Achse are the
                                        // only sources of the marked points used by sortedX,
                                        // sortedY and the inner-range walks below.
                                        MakierteDuebelX_Achse.Add(new Point(coor1.xCoordinate, coor1.yCoordinate));
                                        MakierteDuebelY_Achse.Add(new Point(coor1.xCoordinate, coor1.yCoordinate));
                                    }
                                }
                            }
                        }
                    }
                    // Ankerpoints receives every coordinate first and then every marked point.
                    List<System.Windows.Point> Ankerpoints = new List<System.Windows.Point>();


                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        Ankerpoints.Add(new Point(viewModel.Coordinatelist.ElementAt(i).xCoordinate, viewModel.Coordinatelist.ElementAt(i).yCoordinate));
                    }
                    for (int i = 0; i < MakierteDuebelX_Achse.Count; i++)
                    {
                        Ankerpoints.Add(new Point(MakierteDuebelX_Achse.ElementAt(i).X, MakierteDuebelX_Achse.ElementAt(i).Y));

                    }


                    // dublicatedPoints keeps the points whose exact (X, Y) value occurs once in
                    // Ankerpoints. A marked point is also in Coordinatelist, so it occurs at least
                    // twice and drops out. Example: coordinates (0,0) and (100,0) with (0,0)
                    // marked leave only (100,0). The nested Count makes this quadratic in the
                    // number of points.
                    List<Point> dublicatedPoints = Ankerpoints.Where(item => Ankerpoints.Count(i => item == i) == 1).ToList();

                    // Both ToSorted lists receive every coordinate, not only the marked ones.
                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        ToSortedMakierteDuebelX_Achse.Add(new Point(viewModel.Coordinatelist.ElementAt(i).xCoordinate, viewModel.Coordinatelist.ElementAt(i).yCoordinate));
                        ToSortedMakierteDuebelY_Achse.Add(new Point(viewModel.Coordinatelist.ElementAt(i).xCoordinate, viewModel.Coordinatelist.ElementAt(i).yCoordinate));

                    }
                    // Copies every coordinate into SortedMakierteDuebelY_Achse in ascending Y. The
                    // Contains test is always true because c is taken from the same list.
                    foreach (var c in ToSortedMakierteDuebelY_Achse.OrderBy(s => s.Y))
                    {
                        if (ToSortedMakierteDuebelY_Achse.Contains(c))
                        {
                            SortedMakierteDuebelY_Achse.Add(c);
                        }
                    }
                    // Rows: coordinates grouped by YCoordinate and ordered by descending key, so
                    // group 0 is the row with the largest Y. The Y field indexes in this branch
                    // count from that row.
                    var groupedY = viewModel.Coordinatelist.OrderBy(y => y.yCoordinate).GroupBy(y => y.YCoordinate).OrderByDescending(newGroup => newGroup.Key);
                    // helperable33 gets the first point of each row, so its Count is the number of
                    // rows; helperable55 gets all points row by row.
                    PointCollection helperable33 = new PointCollection();
                    PointCollection helperable55 = new PointCollection();
                    foreach (var x in groupedY)
                    {
                        foreach (var ok in x)
                        {
                            helperable55.Add(new System.Windows.Point(ok.xCoordinate, ok.yCoordinate));
                        }
                        // ElementAt(0) always finds an element, because GroupBy never yields an
                        // empty group.
                        var firstOfx = x.ElementAt(0);
                        var u1ber = new System.Windows.Point(firstOfx.xCoordinate, firstOfx.yCoordinate);
                        helperable33.Add(u1ber);





                    }
                    // sortedY groups only the marked points by Y, in ascending order. Its Count is
                    // the number of marked rows, and its first and last keys are the lowest and
                    // highest marked Y.
                    var sortedY = MakierteDuebelY_Achse.OrderBy(y => y.Y).GroupBy(y => y.Y).OrderBy(newGroup => newGroup.Key);
                    // SortedMakierteDuebelX_Achse receives every coordinate in ascending X, in the
                    // same way as the Y list above.
                    foreach (var s in ToSortedMakierteDuebelX_Achse.OrderBy(s => s.X))
                    {
                        if (ToSortedMakierteDuebelX_Achse.Contains(s))
                        {
                            SortedMakierteDuebelX_Achse.Add(s);
                        }
                    }
                    // Columns: coordinates grouped by XCoordinate in ascending order, so group 0
                    // is the leftmost column (smallest X). X field i is treated as the gap between
                    // column i and column i+1.
                    var groupedX = viewModel.Coordinatelist.OrderBy(x => x.XCoordinate).GroupBy(x => x.XCoordinate).OrderBy(newGroup => newGroup.Key);
                    // helperable1 holds one point per column, so helperable1.Count() is the number
                    // of columns; helperable111 holds all points column by column.
                    PointCollection helperable1 = new PointCollection();
                    PointCollection helperable111 = new PointCollection();
                    foreach (var x in groupedX)
                    {
                        foreach (var ok in x)
                        {
                            helperable111.Add(new System.Windows.Point(ok.xCoordinate, ok.yCoordinate));
                        }
                        // The first point of each column stands for that column in helperable1.
                        var firstOfx = x.ElementAt(0);
                        var u1ber = new System.Windows.Point(firstOfx.xCoordinate, firstOfx.yCoordinate);
                        helperable1.Add(u1ber);





                    }
                    // sortedX groups the marked points by X in ascending order. Its Count is the
                    // number of marked columns, and its first and last keys are the smallest and
                    // largest marked X.
                    var sortedX = MakierteDuebelX_Achse.OrderBy(x => x.X).GroupBy(x => x.X).OrderBy(newGroup => newGroup.Key);
                    // These four values come from all coordinates, not from the marked ones. Left1
                    // becomes the largest X, Last the smallest X, Top the largest Y and Bottom the
                    // smallest Y. Coordinatelist has at least two entries here, so First and Last
                    // have input.
                    var leftestX = SortedMakierteDuebelX_Achse.OrderBy(t => t.X).Last();
                    var Left1 = leftestX.X;

                    var first = SortedMakierteDuebelX_Achse.OrderBy(t => t.X).First();
                    var Last = first.X;

                    var top = SortedMakierteDuebelY_Achse.OrderBy(t => t.Y).Last();
                    var Top = top.Y;

                    var bottom = SortedMakierteDuebelY_Achse.OrderBy(t => t.Y).First();
                    var Bottom = bottom.Y;

                    // Both counts are taken once here and compared in the entry test below.
                    int groupedXCount = Convert.ToInt32(groupedX.Count());
                    int sortedXCount = Convert.ToInt32(sortedX.Count());

                    // countx counts the column keys shared by all columns and marked columns, but
                    // only when both have the same count; otherwise it stays 0. With three columns
                    // that are all marked it reaches 3.
                    int countx = 0;
                    if (sortedX.Count() == groupedX.Count())
                    {
                        foreach (var GroupX in groupedX)
                        {
                            foreach (var SortedXC in sortedX)
                            {
                                if (GroupX.Key == SortedXC.Key)
                                {
                                    countx = countx + 1;
                                }

                            }
                        }
                    }
                    // If the counts differ, countx is 0 and there is at least one column, so the
                    // first part holds as well. The test therefore means the marked points do not
                    // reach every column. Example: columns 0, 100 and 200 with marks in columns 0
                    // and 100 give 3 != 2, so this block runs.
                    if (countx != groupedX.Count() && groupedXCount != sortedXCount)
                    {
                        // Three columns give two X fields: 0 between columns 0 and 1, and 1
                        // between columns 1 and 2. Since not all three columns are marked, one or
                        // two are. Each case below opens the gap or gaps between marked and
                        // unmarked columns.
                        if (helperable1.Count() == 3)
                        {



                            // Leftmost column marked together with one more column: the free gap
                            // on the right is field 1. Example: columns 0, 100 and 200 marked at 0
                            // and 100 open field 1, between 100 and 200.
                            if (groupedX.OrderBy(t => t.Key).First().Key == sortedX.OrderBy(t => t.Key).First().Key && sortedX.Count() > 1)
                            {
                                textfeld2DCollectionIDX[1].IsReadOnly = false;
                                textfeld2DCollectionIDX[1].BorderThickness = new Thickness(1);
                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[1].textBoxId);


                            }
                            else if (groupedX.OrderBy(t => t.Key).First().Key == sortedX.OrderBy(t => t.Key).First().Key && sortedX.Count() == 1)
                            {
                                // Only the leftmost column is marked, so field 0 opens: the gap
                                // between it and the middle column.
                                textfeld2DCollectionIDX[0].IsReadOnly = false;
                                textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);

                            }
                            else if (groupedX.OrderBy(t => t.Key).Last().Key == sortedX.OrderBy(t => t.Key).Last().Key && sortedX.Count() > 1)
                            {
                                // Rightmost column marked together with another one. This case is
                                // reached only when the leftmost column is unmarked, so the marks
                                // lie in the middle and right columns and field 0 opens.
                                textfeld2DCollectionIDX[0].IsReadOnly = false;
                                textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);
                            }
                            else if (groupedX.OrderBy(t => t.Key).Last().Key == sortedX.OrderBy(t => t.Key).Last().Key && sortedX.Count() == 1)
                            {
                                // Only the rightmost column is marked, so field 1 opens: the gap
                                // between the middle and the right column.
                                textfeld2DCollectionIDX[1].IsReadOnly = false;
                                textfeld2DCollectionIDX[1].BorderThickness = new Thickness(1);
                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[1].textBoxId);

                            }
                            else if (groupedX.OrderBy(t => t.Key).First().Key != sortedX.OrderBy(t => t.Key).First().Key)
                            {
                                // Neither outer column is marked, so with three columns only the
                                // middle one is, and both gaps around it (fields 0 and 1) open.
                                if (groupedX.OrderBy(t => t.Key).Last().Key != sortedX.OrderBy(t => t.Key).Last().Key)
                                {
                                    textfeld2DCollectionIDX[1].IsReadOnly = false;
                                    textfeld2DCollectionIDX[1].BorderThickness = new Thickness(1);
                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[1].textBoxId);
                                    textfeld2DCollectionIDX[0].IsReadOnly = false;
                                    textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);
                                }

                            }


                        }
                        else if (Enumerable.Count(viewModel.Coordinatelist) > 3)
                        {
                            // Reached when there are not exactly three columns and Coordinatelist
                            // holds more than three points; note that this test counts points, not
                            // columns. With more than one marked point, the gaps beside the marked
                            // range are found from marked points in an outer column.
                            if (MakierteDuebelX_Achse.Count() > 1)
                            {
                                foreach (System.Windows.Point ax in MakierteDuebelX_Achse)
                                {
                                    // For each marked point in the leftmost column, the walk finds
                                    // the position of the rightmost marked column and opens the X
                                    // field with that index, the gap to its right. Example:
                                    // columns 0, 100, 200 and 300 marked at 0 and 100: column 100
                                    // is at position 1, so field 1 opens. The id is added once per
                                    // such marked point, so two marks in the leftmost column add
                                    // it twice.
                                    if (groupedX.OrderBy(t => t.Key).First().Key == ax.X)
                                    {
                                        var RecordCounter = 0;
                                        foreach (var x1 in groupedX)
                                        {
                                            if (sortedX.OrderBy(t => t.Key).Last().Key == x1.Key)
                                            {
                                                // The lower bound skips position 0, where the
                                                // rightmost marked column is the leftmost column;
                                                // the upper bound keeps the index inside the field
                                                // list.
                                                if (RecordCounter >= 1 && RecordCounter < textfeld2DCollectionIDX.Count)
                                                {
                                                    textfeld2DCollectionIDX[RecordCounter].IsReadOnly = false;
                                                    textfeld2DCollectionIDX[RecordCounter].BorderThickness = new Thickness(1);
                                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[RecordCounter].textBoxId);
                                                }
                                            }
                                            RecordCounter = RecordCounter + 1;
                                        }
                                    }
                                }
                                foreach (System.Windows.Point ax in MakierteDuebelX_Achse)
                                {
                                    // Mirror case: for each marked point in the rightmost column,
                                    // the field just left of the leftmost marked column opens, at
                                    // index position - 1. Example: columns 0, 100, 200 and 300
                                    // marked at 200 and 300: column 200 is at position 2, so field
                                    // 1 opens.
                                    if (groupedX.OrderBy(t => t.Key).Last().Key == ax.X)
                                    {
                                        var RecordCounter = 0;
                                        foreach (var x1 in groupedX)
                                        {
                                            if (sortedX.OrderBy(t => t.Key).First().Key == x1.Key)
                                            {
                                                // RecordCounter >= 1 keeps RecordCounter - 1 at zero
                                                // or above.
                                                if (RecordCounter >= 1)
                                                {
                                                    textfeld2DCollectionIDX[RecordCounter - 1].IsReadOnly = false;
                                                    textfeld2DCollectionIDX[RecordCounter - 1].BorderThickness = new Thickness(1);
                                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[RecordCounter - 1].textBoxId);
                                                }
                                            }
                                            RecordCounter = RecordCounter + 1;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A single marked point: in the leftmost column it opens field 0,
                                // and in the rightmost column it opens the last field. A lone mark
                                // in an inner column opens nothing here.
                                if (groupedX.OrderBy(t => t.Key).First().Key == MakierteDuebelX_Achse.ElementAt(0).X)
                                {
                                    textfeld2DCollectionIDX[0].IsReadOnly = false;
                                    textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);
                                }
                                else if (groupedX.OrderBy(t => t.Key).Last().Key == MakierteDuebelX_Achse.ElementAt(0).X)
                                {
                                    textfeld2DCollectionIDX[textfeld2DCollectionIDX.Count() - 1].IsReadOnly = false;
                                    textfeld2DCollectionIDX[textfeld2DCollectionIDX.Count() - 1].BorderThickness = new Thickness(1);
                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[textfeld2DCollectionIDX.Count() - 1].textBoxId);
                                }

                            }
                        }
                    }

                    // innerRangeX records that the marked range touches neither outer column. The
                    // single-column fallback after this block is then skipped.
                    bool innerRangeX = false;
                    if (groupedX.OrderBy(t => t.Key).First().Key != sortedX.OrderBy(t => t.Key).First().Key)
                    {
                        if (groupedX.OrderBy(t => t.Key).Last().Key != sortedX.OrderBy(t => t.Key).Last().Key)
                        {

                            // punkteKopie is a plain copy of the marked points; it is ordered by X
                            // inside the loop.
                            List<System.Windows.Point> punkteKopie = new List<System.Windows.Point>();
                            // The copy keeps MakierteDuebelX_Achse itself unchanged while the loop
                            // orders the copy by X.
                            foreach (System.Windows.Point p in MakierteDuebelX_Achse)
                            {
                                punkteKopie.Add(p);
                            }

                            // Walks the columns by position i. The left edge of the marked range
                            // opens field i - 1, the gap to its left, and the right edge opens
                            // field i, the gap to its right. Example: columns 0, 100, 200 and 300
                            // with marks at 100 and 200 open fields 0 and 2, leaving field 1
                            // inside the range as it is. With one marked point nothing opens here,
                            // though innerRangeX is still set.
                            for (int i = 0; i < groupedX.Count(); i++)
                            {
                                if (punkteKopie.Count > 1)
                                {
                                    // Key and X are compared as double. ElementAt(i) on the
                                    // deferred ordered query enumerates the grouping again for
                                    // each i.
                                    var interger = Convert.ToDouble(groupedX.ElementAt(i).Key);
                                    if (interger == Convert.ToDouble(punkteKopie.OrderBy(t => t.X).First().X))
                                    {
                                        if (i >= 1)
                                        {
                                            textfeld2DCollectionIDX[i - 1].IsReadOnly = false;
                                            textfeld2DCollectionIDX[i - 1].BorderThickness = new Thickness(1);
                                            ChangebleTextboxXID.Add(textfeld2DCollectionIDX[i - 1].textBoxId);

                                        }
                                        else
                                        {
                                            // At position 0 there is no field to the left.
                                            // continue also skips the right-edge test for that
                                            // column.
                                            continue;
                                        }

                                    }
                                    var integer2 = Convert.ToDouble(groupedX.ElementAt(i).Key);
                                    // Right edge of the marked range: field i, the gap to the next
                                    // column, opens.
                                    if (integer2 == Convert.ToDouble(punkteKopie.OrderBy(t => t.X).Last().X))
                                    {
                                        textfeld2DCollectionIDX[i].IsReadOnly = false;
                                        textfeld2DCollectionIDX[i].BorderThickness = new Thickness(1);
                                        ChangebleTextboxXID.Add(textfeld2DCollectionIDX[i].textBoxId);
                                    }

                                }


                            }
                            // Set even when no field opened in the loop, so the fallback below is
                            // skipped for any inner range.
                            innerRangeX = true;
                        }


                    }
                    // Fallback when exactly one column is marked and there is exactly one X field,
                    // as with two columns: that field opens.
                    if (!innerRangeX && sortedX.Count() == 1 && textfeld2DCollectionIDX.Count != 0)
                    {
                        if (textfeld2DCollectionIDX.Count == 1)
                        {
                            textfeld2DCollectionIDX[0].IsReadOnly = false;
                            textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                            ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);
                        }
                    }

                    // countyID mirrors countx for rows: it counts the row keys shared with marked
                    // rows only when both counts are equal; otherwise it stays 0.
                    int countyID = 0;
                    if (Enumerable.Count(sortedY) == Enumerable.Count(groupedY))
                    {
                        foreach (var GroupYC in groupedY)
                        {
                            foreach (var SortedCY in sortedY)
                            {
                                if (GroupYC.Key == SortedCY.Key)
                                {
                                    countyID = countyID + 1;
                                }

                            }

                        }
                    }

                    // Unlike the X test, this uses only the key count, so it also runs when the
                    // counts are equal but the keys differ. Example: rows 0, 100 and 200 with
                    // marks on rows 0 and 100 leave countyID at 0, so this block runs.
                    if (countyID != Enumerable.Count(groupedY))
                    {
                        // Three rows give Y fields 0 and 1. groupedY is descending, so field 0
                        // lies between the row with the largest Y and the middle row, and field 1
                        // between the middle row and the row with the smallest Y. The cases are
                        // therefore mirrored against the X cases. The Console lines only print the
                        // compared keys.
                        if (helperable33.Count() == 3)
                        {
                            // Lowest row marked together with another row: the free gap is field
                            // 0. Example: rows 0, 100 and 200 marked at 0 and 100 open field 0,
                            // between 200 and 100.
                            if (groupedY.OrderBy(t => t.Key).First().Key == sortedY.OrderBy(t => t.Key).First().Key && sortedY.Count() > 1)
                            {
                                string myOutPut = "sortedY.OrderBy(t => t.Key).First().Key   ";
                                var integer = Convert.ToDouble(groupedY.OrderBy(t => t.Key).First().Key);

                                System.Console.WriteLine(myOutPut + integer.ToString());

                                var myOutPut1 = "sortedYMarkierteDuebeln.OrderBy(t => t.Key).First().Key   ";
                                var integer1 = Convert.ToDouble(sortedY.OrderBy(t => t.Key).First().Key);
                                System.Console.WriteLine(myOutPut1 + integer1.ToString());

                                textfeld2DCollectionIDY[0].IsReadOnly = false;
                                textfeld2DCollectionIDY[0].BorderThickness = new Thickness(1);
                                ChangebleTextboxYID.Add(textfeld2DCollectionIDY[0].textBoxId);

                            }
                            else if (sortedY.OrderBy(t => t.Key).First().Key == groupedY.OrderBy(t => t.Key).First().Key && sortedY.Count() == 1)
                            {
                                var myOutPut = "sortedY.OrderBy(t => t.Key).First().Key   ";
                                var integer = Convert.ToDouble(groupedY.OrderBy(t => t.Key).First().Key);

                                System.Console.WriteLine(myOutPut + integer.ToString());

                                var myOutPut1 = "sortedYMarkierteDuebeln.OrderBy(t => t.Key).First().Key   ";
                                var integer1 = Convert.ToDouble(sortedY.OrderBy(t => t.Key).First().Key);
                                System.Console.WriteLine(myOutPut1 + integer1.ToString());

                                // Only the lowest row is marked, so field 1 opens: the gap between
                                // it and the middle row.
                                textfeld2DCollectionIDY[1].IsReadOnly = false;
                                textfeld2DCollectionIDY[1].BorderThickness = new Thickness(1);
                                ChangebleTextboxYID.Add(textfeld2DCollectionIDY[1].textBoxId);

                            }
                            else if (sortedY.OrderBy(t => t.Key).Last().Key == groupedY.OrderBy(t => t.Key).Last().Key && sortedY.Count() > 1)
                            {
                                var myOutPut = "sortedY.OrderBy(t => t.Key).Last().Key   ";
                                var integer = Convert.ToDouble(groupedY.OrderBy(t => t.Key).Last().Key);

                                System.Console.WriteLine(myOutPut + integer.ToString());

                                var myOutPut1 = "sortedYMarkierteDuebeln.OrderBy(t => t.Key).Last().Key   ";
                                var integer1 = Convert.ToDouble(sortedY.OrderBy(t => t.Key).Last().Key);

                                System.Console.WriteLine(myOutPut1 + integer1.ToString());
                                // Highest row marked together with another row. The lowest row is
                                // unmarked on this path, so the marks lie on the highest and
                                // middle rows and field 1 opens, between the middle and the lowest
                                // row.
                                textfeld2DCollectionIDY[1].IsReadOnly = false;
                                textfeld2DCollectionIDY[1].BorderThickness = new Thickness(1);
                                ChangebleTextboxYID.Add(textfeld2DCollectionIDY[1].textBoxId);
                            }
                            else if (sortedY.OrderBy(t => t.Key).Last().Key == groupedY.OrderBy(t => t.Key).Last().Key && sortedY.Count() == 1)
                            {
                                var myOutPut = "sortedY.OrderBy(t => t.Key).Last().Key   ";
                                var integer = Convert.ToDouble(groupedY.OrderBy(t => t.Key).Last().Key);

                                System.Console.WriteLine(myOutPut + integer.ToString());

                                var myOutPut1 = "sortedYMarkierteDuebeln.OrderBy(t => t.Key).Last().Key   ";
                                var integer1 = Convert.ToDouble(sortedY.OrderBy(t => t.Key).Last().Key);
                                System.Console.WriteLine(myOutPut1 + integer1.ToString());
                                // Only the highest row is marked, so field 0 opens: the gap
                                // beneath it.
                                textfeld2DCollectionIDY[0].IsReadOnly = false;
                                textfeld2DCollectionIDY[0].BorderThickness = new Thickness(1);
                                ChangebleTextboxYID.Add(textfeld2DCollectionIDY[0].textBoxId);

                            }
                            else if (groupedY.OrderBy(t => t.Key).First().Key != sortedY.OrderBy(t => t.Key).First().Key)
                            {
                                if (groupedY.OrderBy(t => t.Key).Last().Key != sortedY.OrderBy(t => t.Key).Last().Key)
                                {
                                    var myOutPut = "sortedY.OrderBy(t => t.Key).First().Key !=  ";
                                    var integer = Convert.ToDouble(groupedY.OrderBy(t => t.Key).First().Key);

                                    System.Console.WriteLine(myOutPut + integer.ToString());

                                    var myOutPut1 = "sortedYMarkierteDuebeln.OrderBy(t => t.Key).First().Key  != ";
                                    var integer1 = Convert.ToDouble(sortedY.OrderBy(t => t.Key).First().Key);

                                    System.Console.WriteLine(myOutPut1 + integer1.ToString());

                                    var myOutPut2 = "sortedY.OrderBy(t => t.Key).Last().Key  != ";
                                    var integer2 = Convert.ToDouble(groupedY.OrderBy(t => t.Key).Last().Key);

                                    System.Console.WriteLine(myOutPut2 + integer2.ToString());
                                    var myOutPut3 = "sortedYMarkierteDuebeln.OrderBy(t => t.Key).Last().Key !=  ";
                                    var integer3 = Convert.ToDouble(sortedY.OrderBy(t => t.Key).Last().Key);

                                    System.Console.WriteLine(myOutPut3 + integer3.ToString());
                                    // Only the middle row is marked, so both fields around it
                                    // open.
                                    textfeld2DCollectionIDY[0].IsReadOnly = false;
                                    textfeld2DCollectionIDY[0].BorderThickness = new Thickness(1);
                                    ChangebleTextboxYID.Add(textfeld2DCollectionIDY[0].textBoxId);
                                    textfeld2DCollectionIDY[1].IsReadOnly = false;
                                    textfeld2DCollectionIDY[1].BorderThickness = new Thickness(1);
                                    ChangebleTextboxYID.Add(textfeld2DCollectionIDY[1].textBoxId);




                                }

                            }
                        }
                        else if (helperable33.Count() > 3)
                        {

                            // More than three rows. With several marked points, the gaps next to
                            // the marked range are found from marked points on an outer row,
                            // walking groupedY from the largest Y downward.
                            if (MakierteDuebelY_Achse.Count() > 1)
                            {


                                foreach (System.Windows.Point ax in MakierteDuebelY_Achse)
                                {
                                    // For each marked point on the lowest row, the walk finds the
                                    // position of the highest marked row in descending order and
                                    // opens field position - 1, the gap above it. Example: rows
                                    // 300, 200, 100 and 0 marked at 0 and 100: row 100 is at
                                    // position 2, so field 1 opens, between 200 and 100.
                                    if (groupedY.OrderBy(t => t.Key).First().Key == ax.Y)
                                    {
                                        var RecordCounter = 0;
                                        foreach (var x1 in groupedY)
                                        {
                                            if (sortedY.OrderBy(t => t.Key).Last().Key == x1.Key)
                                            {
                                                // Position 0 would mean the marks reach the highest
                                                // row and would give index -1. The test also caps
                                                // the index at the field count.
                                                if (RecordCounter >= 1 && RecordCounter < textfeld2DCollectionIDY.Count)
                                                {
                                                    textfeld2DCollectionIDY[RecordCounter - 1].IsReadOnly = false;
                                                    textfeld2DCollectionIDY[RecordCounter - 1].BorderThickness = new Thickness(1);
                                                    ChangebleTextboxYID.Add(textfeld2DCollectionIDY[RecordCounter - 1].textBoxId);
                                                }
                                            }
                                            RecordCounter = RecordCounter + 1;
                                        }
                                    }
                                }
                                foreach (System.Windows.Point ax in MakierteDuebelY_Achse)
                                {
                                    // For each marked point on the highest row, the walk finds the
                                    // position of the lowest marked row and opens field position,
                                    // the gap below it. Example: rows 300, 200, 100 and 0 marked
                                    // at 300 and 200: row 200 is at position 1, so field 1 opens,
                                    // between 200 and 100.
                                    if (groupedY.OrderBy(t => t.Key).Last().Key == ax.Y)
                                    {
                                        var RecordCounter = 0;
                                        foreach (var x1 in groupedY)
                                        {
                                            if (sortedY.OrderBy(t => t.Key).First().Key == x1.Key)
                                            {
                                                if (RecordCounter >= 1 && RecordCounter < textfeld2DCollectionIDY.Count)
                                                {
                                                    textfeld2DCollectionIDY[RecordCounter].IsReadOnly = false;
                                                    textfeld2DCollectionIDY[RecordCounter].BorderThickness = new Thickness(1);
                                                    ChangebleTextboxYID.Add(textfeld2DCollectionIDY[RecordCounter].textBoxId);
                                                }
                                            }
                                            RecordCounter = RecordCounter + 1;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A single marked point on the lowest row opens the last field,
                                // and one on the highest row opens field 0. A lone mark on an
                                // inner row opens nothing here.
                                if (groupedY.OrderBy(t => t.Key).First().Key == MakierteDuebelY_Achse.ElementAt(0).Y)
                                {
                                    textfeld2DCollectionIDY[textfeld2DCollectionIDY.Count() - 1].IsReadOnly = false;
                                    textfeld2DCollectionIDY[textfeld2DCollectionIDY.Count() - 1].BorderThickness = new Thickness(1);
                                    ChangebleTextboxYID.Add(textfeld2DCollectionIDY[textfeld2DCollectionIDY.Count() - 1].textBoxId);
                                }
                                else if (groupedY.OrderBy(t => t.Key).Last().Key == MakierteDuebelY_Achse.ElementAt(0).Y)
                                {
                                    textfeld2DCollectionIDY[0].IsReadOnly = false;
                                    textfeld2DCollectionIDY[0].BorderThickness = new Thickness(1);
                                    ChangebleTextboxYID.Add(textfeld2DCollectionIDY[0].textBoxId);
                                }

                            }

                        }
                    }

                    // The marked rows touch neither the lowest nor the highest row. The gaps above
                    // and below the marked range open, and the method returns so that the
                    // single-row fallback does not run.
                    if (sortedY.OrderBy(t => t.Key).First().Key != groupedY.OrderBy(t => t.Key).First().Key)
                    {
                        if (sortedY.OrderBy(t => t.Key).Last().Key != groupedY.OrderBy(t => t.Key).Last().Key)
                        {
                            List<System.Windows.Point> orderedList = new List<System.Windows.Point>();
                            foreach (System.Windows.Point p in MakierteDuebelY_Achse)
                            {
                                orderedList.Add(p);
                            }
                            // Walks the rows from the last position (smallest Y) back to 0
                            // (largest Y). Example: rows 300, 200, 100 and 0 marked at 100 and
                            // 200: at i = 2 (row 100, the lowest mark) field 2 below it opens, and
                            // at i = 1 (row 200, the highest mark) field 0 above it opens.
                            for (int i = Enumerable.Count(groupedY) - 1; i >= 0; i--)
                            {


                                // Needs at least two marked points. With one, the loop opens
                                // nothing, but the return below still ends the call.
                                if (orderedList.Count > 1)
                                {
                                    var sortedYInteger = Convert.ToDouble(groupedY.ElementAt(i).Key);
                                    // The lowest marked Y opens field i, the gap below that row in
                                    // descending order.
                                    if (sortedYInteger == Convert.ToDouble(orderedList.OrderBy(t => t.Y).First().Y))
                                    {
                                        textfeld2DCollectionIDY[i].IsReadOnly = false;
                                        textfeld2DCollectionIDY[i].BorderThickness = new Thickness(1);
                                        ChangebleTextboxYID.Add(textfeld2DCollectionIDY[i].textBoxId);
                                    }
                                    var sortedYInteger2 = Convert.ToDouble(groupedY.ElementAt(i).Key);
                                    if (sortedYInteger2 == Convert.ToDouble(orderedList.OrderBy(t => t.Y).Last().Y))
                                    {

                                        // Field i - 1 is the spacing above the highest marked row.
                                        // It is opened for i >= 1, so the index never goes below 0.
                                        if (i < textfeld2DCollectionIDY.Count)
                                        {
                                            if (i >= 1)
                                            {
                                                textfeld2DCollectionIDY[i - 1].IsReadOnly = false;
                                                textfeld2DCollectionIDY[i - 1].BorderThickness = new Thickness(1);
                                                ChangebleTextboxYID.Add(textfeld2DCollectionIDY[i - 1].textBoxId);
                                            }

                                        }

                                    }


                                }


                            }
                            // Ends the call. The Y fallback below only handles marked ranges that
                            // touch an outer row.
                            return;


                        }


                    }
                    // Exactly one marked row and exactly one Y field, as with two rows: that field
                    // opens and the call ends.
                    if (Enumerable.Count(sortedY) == 1 && textfeld2DCollectionIDY.Count != 0)
                    {
                        if (textfeld2DCollectionIDY.Count == 1)
                        {
                            textfeld2DCollectionIDY[0].IsReadOnly = false;
                            textfeld2DCollectionIDY[0].BorderThickness = new Thickness(1);
                            ChangebleTextboxYID.Add(textfeld2DCollectionIDY[0].textBoxId);
                            return;
                        }

                    }
                }
                else
                {
                    // Anchor mode while MarkiereAN is on but nothing usable is marked.
                    // IDClickedShape is converted with Convert.ToInt16 and then compared with each
                    // coordinate's id.
                    int? SelectedAnker2 = Convert.ToInt16(viewModel.IDClickedShape);



                    // Rebuilds the X list from every coordinate in ascending X; the Contains test
                    // is always true.
                    ToSortedCoordinatelistX_Achse.Clear();
                    SortedCoordinatelistX_Achse.Clear();
                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        ToSortedCoordinatelistX_Achse.Add(new System.Windows.Point(viewModel.Coordinatelist.ElementAt(i).xCoordinate, viewModel.Coordinatelist.ElementAt(i).yCoordinate));
                    }
                    foreach (var s in ToSortedCoordinatelistX_Achse.OrderBy(s => s.X))
                    {
                        if (ToSortedCoordinatelistX_Achse.Contains(s))
                        {
                            SortedCoordinatelistX_Achse.Add(s);
                        }
                    }
                    // Finds the clicked coordinate and stores it in SelectedAnkerX, SelectedAnkerY
                    // and SelectedAnkerpoint. If no id matches, these shared fields keep their
                    // values from the previous call.
                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        if (SelectedAnker2 == viewModel.Coordinatelist.ElementAt(i).id)
                        {
                            SelectedAnkerY = viewModel.Coordinatelist.ElementAt(i).yCoordinate;
                            SelectedAnkerX = viewModel.Coordinatelist.ElementAt(i).xCoordinate;
                            SelectedAnkerpoint = new System.Windows.Point(viewModel.Coordinatelist.ElementAt(i).xCoordinate, viewModel.Coordinatelist.ElementAt(i).yCoordinate);
                            break;
                        }
                    }

                    // pcKeypointInSortedYR is cleared here and refilled only at the end of the Y
                    // walk, so it holds data only when that walk runs.
                    ToSortedCoordinatelistY_Achse.Clear();
                    SortedCoordinatelistY_Achse.Clear();
                    pcKeypointInSortedYR.Clear();
                    for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                    {
                        ToSortedCoordinatelistY_Achse.Add(new System.Windows.Point(viewModel.Coordinatelist.ElementAt(i).xCoordinate, viewModel.Coordinatelist.ElementAt(i).yCoordinate));
                    }

                    // Every coordinate in ascending Y; the stable order of these points matters
                    // for the corner values computed below.
                    foreach (var s in ToSortedCoordinatelistY_Achse.OrderBy(s => s.Y))
                    {
                        if (ToSortedCoordinatelistY_Achse.Contains(s))
                        {
                            SortedCoordinatelistY_Achse.Add(s);
                        }
                    }
                    // Columns in ascending X. keypointsInSortedX takes one point per column, so
                    // its count is the column count; keypointInSortedXR takes all points column by
                    // column.
                    var groupedX = viewModel.Coordinatelist.OrderBy(x => x.XCoordinate).GroupBy(x => x.XCoordinate).OrderBy(newGroup => newGroup.Key);
                    PointCollection keypointsInSortedX = new PointCollection();
                    PointCollection keypointInSortedXR = new PointCollection();
                    foreach (var x in groupedX)
                    {
                        foreach (var ok in x)
                        {
                            keypointInSortedXR.Add(new System.Windows.Point(ok.xCoordinate, ok.yCoordinate));
                        }
                        var firstOfx = x.ElementAt(0);
                        var keyPoint = new System.Windows.Point(firstOfx.xCoordinate, firstOfx.yCoordinate);
                        keypointsInSortedX.Add(keyPoint);
                    }
                    // rightx and FirstX are the largest and smallest X. OrderBy is stable, so
                    // OrderBy(X).Last() on the Y-sorted list is the point with the largest X and,
                    // among ties, the largest Y; First() is the smallest X with the smallest Y.
                    // (FirstX, leftesty1) and (rightx, FirstY) are therefore two opposite corner
                    // coordinates.
                    var rightestx = SortedCoordinatelistX_Achse.OrderBy(t => t.X).Last();
                    var rightx = rightestx.X;
                    var first = SortedCoordinatelistX_Achse.OrderBy(t => t.X).First();
                    var FirstX = first.X;
                    var firstY = SortedCoordinatelistY_Achse.OrderBy(t => t.X).Last();
                    var FirstY = firstY.Y;
                    var leftesty = SortedCoordinatelistY_Achse.OrderBy(t => t.X).First();
                    var leftesty1 = leftesty.Y;
                    // z is the number of distinct XCoordinate columns.
                    int z = Convert.ToInt32(Enumerable.Count(viewModel.Coordinatelist.OrderBy(t => t.XCoordinate).GroupBy(t => t.XCoordinate)));


                    // The X id list is reset so it lists only the fields opened for this anchor.
                    ChangebleTextboxXID.Clear();
                    // With a single column there is no X gap, so nothing opens.
                    if (Enumerable.Count(keypointsInSortedX) > 1)
                    {
                        // Corner anchors, or exactly two columns: only an outer X field can be
                        // affected.
                        if (SelectedAnkerpoint == new Point(FirstX, leftesty1) || SelectedAnkerpoint == new Point(rightx, FirstY) || z == 2)
                        {
                            // An anchor in the leftmost column opens field 0. With two columns
                            // keypointsInSortedX holds exactly the two outer columns, so each test
                            // here matches one outer column.
                            if (SelectedAnkerX == FirstX || SelectedAnkerX == keypointsInSortedX.ElementAt(0).X)
                            {
                                textfeld2DCollectionIDX[0].IsReadOnly = false;
                                textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);
                            }

                            // An anchor in the rightmost column opens the last field. Example:
                            // columns 0 and 100 with the anchor at X 100 open field Count - 1.
                            if (SelectedAnkerX == rightx || SelectedAnkerX == keypointsInSortedX.ElementAt(1).X)
                            {
                                var index = textfeld2DCollectionIDX.Count - 1;
                                textfeld2DCollectionIDX[index].IsReadOnly = false;
                                textfeld2DCollectionIDX[index].BorderThickness = new Thickness(1);
                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[index].textBoxId);
                            }

                        }
                        else if (SelectedAnkerpoint != new Point(FirstX, leftesty1) || SelectedAnkerpoint != new Point(rightx, FirstY))
                        {
                            // Reached for a non-corner anchor when z is not 2. The two corners
                            // differ, so the test just above is true here. With three columns and
                            // the anchor in the middle column, both fields open.
                            if (z == 3 && SelectedAnkerpoint.X != FirstX && SelectedAnkerpoint.X != rightx)
                            {
                                textfeld2DCollectionIDX[0].IsReadOnly = false;
                                textfeld2DCollectionIDX[1].IsReadOnly = false;
                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[1].textBoxId);
                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);
                                textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                                textfeld2DCollectionIDX[1].BorderThickness = new Thickness(1);

                            }
                            else if (SelectedAnkerpoint != new Point(FirstX, leftesty1) || SelectedAnkerpoint != new Point(rightx, FirstY))
                            {
                                var Index1 = SortedCoordinatelistX_Achse.IndexOf(SelectedAnkerpoint);
                                var Index2 = keypointInSortedXR.IndexOf(SelectedAnkerpoint);
                                var firstx = groupedX.ElementAt(0);

                                // Walks the columns to find the anchor's column position setUIDx,
                                // copies the anchor into the shared coor, and searches that column
                                // for the coordinate with the anchor's Y. An anchor in the
                                // rightmost column opens field setUIDx - 1, one in the leftmost
                                // column opens field setUIDx, and an inner one opens both.
                                // Example: columns 0, 100, 200 and 300 with the anchor at X 200
                                // give setUIDx 2 and open fields 2 and 1.
                                int XCounter = 0;
                                int setUIDx = 0;

                                foreach (var s in groupedX)
                                {
                                    if (SelectedAnkerpoint.X == s.Key)
                                    {
                                        setUIDx = XCounter;
                                        // coor is a shared field; after the walk it holds the
                                        // anchor's X and Y.
                                        coor.xCoordinate = SelectedAnkerpoint.X;
                                        coor.yCoordinate = SelectedAnkerpoint.Y;
                                        for (int i = 0; i < Enumerable.Count(s); i++)
                                        {
                                            if (s.ElementAt(i).yCoordinate == coor.yCoordinate)
                                            {
                                                if (SelectedAnkerpoint.X == rightx)
                                                {
                                                    textfeld2DCollectionIDX[setUIDx - 1].IsReadOnly = false;
                                                    textfeld2DCollectionIDX[setUIDx - 1].BorderThickness = new Thickness(1);
                                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[setUIDx - 1].textBoxId);
                                                    // break leaves only the inner search; the outer walk
                                                    // goes on and XCounter still advances.
                                                    break;
                                                }
                                                if (SelectedAnkerpoint.X == FirstX)
                                                {
                                                    textfeld2DCollectionIDX[setUIDx].IsReadOnly = false;
                                                    textfeld2DCollectionIDX[setUIDx].BorderThickness = new Thickness(1);
                                                    ChangebleTextboxXID.Add(textfeld2DCollectionIDX[setUIDx].textBoxId);
                                                    break;
                                                }
                                                // Inner column: the gaps on both sides open, the one
                                                // to the right (setUIDx) and the one to the left
                                                // (setUIDx - 1).
                                                textfeld2DCollectionIDX[setUIDx].IsReadOnly = false;
                                                textfeld2DCollectionIDX[setUIDx - 1].IsReadOnly = false;
                                                textfeld2DCollectionIDX[setUIDx].BorderThickness = new Thickness(1);
                                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[setUIDx].textBoxId);
                                                textfeld2DCollectionIDX[setUIDx - 1].BorderThickness = new Thickness(1);
                                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[setUIDx - 1].textBoxId);
                                                break;

                                            }
                                        }

                                    }
                                    XCounter++;
                                }

                            }


                        }
                    }

                    // Rows ordered by descending Y, so group 0 is the largest Y; SortedY is the
                    // same groups in ascending order. Coordinatelist1 gets one point per row,
                    // Coordinatelist2 gets all points row by row, and z1 counts the rows.
                    var groupedY = viewModel.Coordinatelist.OrderBy(y => y.YCoordinate).GroupBy(y => y.YCoordinate).OrderByDescending(newGroup => newGroup.Key);
                    var SortedY = groupedY.Reverse();
                    PointCollection Coordinatelist1 = new PointCollection();
                    PointCollection Coordinatelist2 = new PointCollection();
                    int z1 = Convert.ToInt32(Enumerable.Count(viewModel.Coordinatelist.OrderBy(t => t.YCoordinate).GroupBy(t => t.YCoordinate)));
                    foreach (var x in groupedY)
                    {
                        foreach (var ok in x)
                        {
                            Coordinatelist2.Add(new System.Windows.Point(ok.xCoordinate, ok.yCoordinate));
                        }
                        var firstOfx1 = x.ElementAt(0);
                        var uber1 = new System.Windows.Point(firstOfx1.xCoordinate, firstOfx1.yCoordinate);
                        Coordinatelist1.Add(uber1);
                    }
                    // rightx1 is the X of the point with the largest Y (the largest X among ties)
                    // and FirstX1 the X of the point with the smallest Y (the smallest X among
                    // ties). FirstY1 and leftesty2 are the largest and smallest Y. (FirstX1,
                    // leftesty2) and (rightx1, FirstY1) are thus corner coordinates on the lowest
                    // and highest rows.
                    var rightestxy = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).Last();
                    var rightx1 = rightestxy.X;
                    var firstxy1 = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).First();
                    var FirstX1 = firstxy1.X;
                    var firstyy1 = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).Last();
                    var FirstY1 = firstyy1.Y;
                    var leftesty11 = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).First();
                    var leftesty2 = leftesty11.Y;

                    // The Y id list is reset so it holds only the fields opened for this anchor.
                    ChangebleTextboxYID.Clear();
                    // With one row there is no Y gap, so nothing opens.
                    if (Enumerable.Count(Coordinatelist1) > 1)
                    {
                        // Three rows and the anchor lies in the middle row: both Y fields are
                        // opened.
                        if (SelectedAnkerpoint != new Point(FirstX1, leftesty2) && SelectedAnkerpoint != new Point(rightx1, FirstY1) && z1 == 3 && SelectedAnkerpoint.Y != leftesty2 && SelectedAnkerpoint.Y != FirstY1)
                        {
                            textfeld2DCollectionIDY[0].IsReadOnly = false;
                            textfeld2DCollectionIDY[1].IsReadOnly = false;
                            textfeld2DCollectionIDY[0].BorderThickness = new Thickness(1);
                            textfeld2DCollectionIDY[1].BorderThickness = new Thickness(1);
                            ChangebleTextboxYID.Add(textfeld2DCollectionIDY[1].textBoxId);
                            ChangebleTextboxYID.Add(textfeld2DCollectionIDY[0].textBoxId);
                        }
                        else if (SelectedAnkerpoint != new Point(FirstX1, leftesty2) || SelectedAnkerpoint != new Point(rightx1, FirstY1))
                        {
                            // Every other anchor, corners included, goes through the row walk
                            // below. The test above is true whenever the two corners differ, which
                            // holds whenever there is more than one row.
                            var Index1 = Coordinatelist2.IndexOf(SelectedAnkerpoint);
                            var Index2 = SortedCoordinatelistY_Achse.IndexOf(SelectedAnkerpoint);

                            // listAttempt holds the Y-sorted points in reverse, largest Y first.
                            // config holds all points in ascending row order; it is appended to
                            // again after the walk, so it ends up with each point twice.
                            List<System.Windows.Point> listAttempt = new List<System.Windows.Point>();
                            foreach (System.Windows.Point d in Enumerable.Reverse(SortedCoordinatelistY_Achse))
                            {
                                listAttempt.Add(d);
                            }
                            PointCollection config = new PointCollection();
                            foreach (var x in SortedY)
                            {
                                foreach (var ok in x)
                                {
                                    config.Add(new System.Windows.Point(ok.xCoordinate, ok.yCoordinate));
                                }
                            }
                            // These reassignments compute the same extremes as before the test, so
                            // the values used in the walk do not change.
                            var leftestxy2 = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).Last();
                            var rightestxy2 = leftestxy2;
                            rightx1 = rightestxy2.X;
                            var firstxy2 = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).First();
                            FirstX1 = firstxy2.X;
                            var firstyy2 = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).Last();
                            var rightestyy2 = firstyy2;

                            FirstY1 = rightestyy2.Y;

                            var leftesty112 = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).First();

                            var leftesty12 = leftesty112;
                            leftesty2 = leftesty12.Y;


                            var firstY2 = groupedY.ElementAt(0);

                            // Finds the anchor's row position setUIDY in descending order. The
                            // highest row opens field setUIDY, which is 0; the lowest row opens
                            // setUIDY - 1, the last gap; an inner row opens both. Example: rows
                            // 300, 200, 100 and 0 with the anchor at Y 100 give setUIDY 2 and open
                            // fields 2 and 1.
                            int YCounter = 0;
                            int setUIDY = 0;
                            foreach (var s in groupedY)
                            {
                                if (SelectedAnkerpoint.Y == s.Key)
                                {
                                    setUIDY = YCounter;
                                    coor.xCoordinate = SelectedAnkerpoint.X;
                                    coor.yCoordinate = SelectedAnkerpoint.Y;
                                    for (int i = 0; i < Enumerable.Count(s); i++)
                                    {
                                        // Within the anchor's row, the coordinate with the
                                        // anchor's X is the anchor itself, so the field choice
                                        // below runs once.
                                        if (s.ElementAt(i).xCoordinate == coor.xCoordinate)
                                        {
                                            if (SelectedAnkerpoint.Y == FirstY1)
                                            {
                                                textfeld2DCollectionIDY[setUIDY].IsReadOnly = false;
                                                textfeld2DCollectionIDY[setUIDY].BorderThickness = new Thickness(1);
                                                ChangebleTextboxYID.Add(textfeld2DCollectionIDY[setUIDY].textBoxId);
                                                break;
                                            }
                                            if (SelectedAnkerpoint.Y == leftesty2)
                                            {
                                                textfeld2DCollectionIDY[setUIDY - 1].IsReadOnly = false;
                                                textfeld2DCollectionIDY[setUIDY - 1].BorderThickness = new Thickness(1);
                                                ChangebleTextboxYID.Add(textfeld2DCollectionIDY[setUIDY - 1].textBoxId);
                                                break;
                                            }
                                            textfeld2DCollectionIDY[setUIDY].IsReadOnly = false;
                                            textfeld2DCollectionIDY[setUIDY - 1].IsReadOnly = false;
                                            ChangebleTextboxYID.Add(textfeld2DCollectionIDY[setUIDY].textBoxId);
                                            ChangebleTextboxYID.Add(textfeld2DCollectionIDY[setUIDY - 1].textBoxId);
                                            textfeld2DCollectionIDY[setUIDY].BorderThickness = new Thickness(1);
                                            textfeld2DCollectionIDY[setUIDY - 1].BorderThickness = new Thickness(1);
                                            break;

                                        }
                                    }

                                }
                                YCounter++;
                            }
                            // pcKeypointInSortedYR receives the first point of each row in
                            // ascending Y. Index2 is then the position of SelectedAnkerpoint in
                            // it, or -1 if the anchor is not the first point of its row.
                            foreach (var x in SortedY)
                            {
                                foreach (var ok in x)
                                {
                                    config.Add(new Point(ok.xCoordinate, ok.yCoordinate));
                                }
                                var firstOfx1 = x.ElementAt(0);
                                var keyPoint = new System.Windows.Point(firstOfx1.xCoordinate, firstOfx1.yCoordinate);
                                pcKeypointInSortedYR.Add(keyPoint);
                            }

                            Index2 = pcKeypointInSortedYR.IndexOf(SelectedAnkerpoint);

                        }
                    }
                }
            }
            else
            {
                // MarkiereAN is off: the anchor is resolved and the sort lists are rebuilt in the
                // same way as in the anchor branch above.
                int? SelectedAnker2 = Convert.ToInt16(viewModel.IDClickedShape);

                ToSortedCoordinatelistX_Achse.Clear();
                SortedCoordinatelistX_Achse.Clear();
                for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                {
                    ToSortedCoordinatelistX_Achse.Add(new System.Windows.Point(viewModel.Coordinatelist.ElementAt(i).xCoordinate, viewModel.Coordinatelist.ElementAt(i).yCoordinate));
                }
                foreach (var s in ToSortedCoordinatelistX_Achse.OrderBy(s => s.X))
                {
                    if (ToSortedCoordinatelistX_Achse.Contains(s))
                    {
                        SortedCoordinatelistX_Achse.Add(s);
                    }
                }
                // As above, a missing id leaves SelectedAnkerX, SelectedAnkerY and
                // SelectedAnkerpoint with their values from the previous call.
                for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                {
                    if (SelectedAnker2 == viewModel.Coordinatelist.ElementAt(i).id)
                    {
                        SelectedAnkerY = viewModel.Coordinatelist.ElementAt(i).yCoordinate;
                        SelectedAnkerX = viewModel.Coordinatelist.ElementAt(i).xCoordinate;
                        SelectedAnkerpoint = new System.Windows.Point(viewModel.Coordinatelist.ElementAt(i).xCoordinate, viewModel.Coordinatelist.ElementAt(i).yCoordinate);
                        break;
                    }
                }

                // The Y list and pcKeypointInSortedYR are reset before being rebuilt from the
                // current coordinates.
                ToSortedCoordinatelistY_Achse.Clear();
                SortedCoordinatelistY_Achse.Clear();
                pcKeypointInSortedYR.Clear();
                for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                {
                    ToSortedCoordinatelistY_Achse.Add(new System.Windows.Point(viewModel.Coordinatelist.ElementAt(i).xCoordinate, viewModel.Coordinatelist.ElementAt(i).yCoordinate));
                }

                foreach (var s in ToSortedCoordinatelistY_Achse.OrderBy(s => s.Y))
                {
                    if (ToSortedCoordinatelistY_Achse.Contains(s))
                    {
                        SortedCoordinatelistY_Achse.Add(s);
                    }
                }
                var groupedX = viewModel.Coordinatelist.OrderBy(x => x.XCoordinate).GroupBy(x => x.XCoordinate).OrderBy(newGroup => newGroup.Key);
                PointCollection keypointsInSortedX = new PointCollection();
                PointCollection keypointInSortedXR = new PointCollection();
                foreach (var x in groupedX)
                {
                    foreach (var ok in x)
                    {
                        keypointInSortedXR.Add(new System.Windows.Point(ok.xCoordinate, ok.yCoordinate));
                    }
                    var firstOfx = x.ElementAt(0);
                    var keyPoint = new System.Windows.Point(firstOfx.xCoordinate, firstOfx.yCoordinate);
                    keypointsInSortedX.Add(keyPoint);
                }
                // Same extremes as in the other anchor branch: rightx and FirstX are the largest
                // and smallest X, and FirstY and leftesty1 are the Y values of the largest-X and
                // smallest-X corner points.
                var rightestx = SortedCoordinatelistX_Achse.OrderBy(t => t.X).Last();
                var rightx = rightestx.X;
                var first = SortedCoordinatelistX_Achse.OrderBy(t => t.X).First();
                var FirstX = first.X;
                var firstY = SortedCoordinatelistY_Achse.OrderBy(t => t.X).Last();
                var FirstY = firstY.Y;
                var leftesty = SortedCoordinatelistY_Achse.OrderBy(t => t.X).First();
                var leftesty1 = leftesty.Y;
                // z is the column count, taken from groupedX.
                int z = Convert.ToInt32(Enumerable.Count(groupedX));

                ChangebleTextboxXID.Clear();
                // More than one column is needed for any X gap to exist.
                if (Enumerable.Count(keypointsInSortedX) > 1)
                {
                    // Unlike the MarkiereAN branch, any anchor in an outer column counts, not only
                    // the corner points. The leftmost column opens field 0 and the rightmost
                    // column the last field.
                    if (SelectedAnkerpoint.X == FirstX || SelectedAnkerpoint.X == rightx)
                    {
                        if (SelectedAnkerX == FirstX || SelectedAnkerX == keypointsInSortedX.ElementAt(0).X)
                        {
                            textfeld2DCollectionIDX[0].IsReadOnly = false;
                            textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                            ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);
                        }

                        // keypointsInSortedX.ElementAt(1) is the second column. On this path the
                        // anchor is in an outer column, so this adds a match only with exactly two
                        // columns, where the second column is the rightmost.
                        if (SelectedAnkerX == rightx || SelectedAnkerX == keypointsInSortedX.ElementAt(1).X)
                        {
                            var index = textfeld2DCollectionIDX.Count - 1;
                            textfeld2DCollectionIDX[index].IsReadOnly = false;
                            textfeld2DCollectionIDX[index].BorderThickness = new Thickness(1);
                            ChangebleTextboxXID.Add(textfeld2DCollectionIDX[index].textBoxId);
                        }
                    }
                    else if (SelectedAnkerpoint.X != FirstX || SelectedAnkerpoint.X != rightx)
                    {
                        // Here the anchor lies in an inner column. With three columns that is the
                        // middle one, so fields 0 and 1 open.
                        if (z == 3)
                        {
                            textfeld2DCollectionIDX[0].IsReadOnly = false;
                            textfeld2DCollectionIDX[1].IsReadOnly = false;
                            ChangebleTextboxXID.Add(textfeld2DCollectionIDX[1].textBoxId);
                            ChangebleTextboxXID.Add(textfeld2DCollectionIDX[0].textBoxId);
                            textfeld2DCollectionIDX[0].BorderThickness = new Thickness(1);
                            textfeld2DCollectionIDX[1].BorderThickness = new Thickness(1);
                        }
                        else if (SelectedAnkerpoint != new Point(FirstX, leftesty1) || SelectedAnkerpoint != new Point(rightx, FirstY))
                        {
                            // More than three columns: the anchor's column position setUIDx is
                            // found. The anchor is in an inner column, so the outer-column checks
                            // below do not match and fields setUIDx and setUIDx - 1 open. Example:
                            // columns 0, 100, 200 and 300 with the anchor at X 100 open fields 1
                            // and 0.
                            int XCounter = 0;
                            int setUIDx = 0;

                            foreach (var s in groupedX)
                            {
                                if (SelectedAnkerpoint.X == s.Key)
                                {
                                    setUIDx = XCounter;
                                    // Copies the anchor into the shared coor before searching its
                                    // column for the matching Y.
                                    coor.xCoordinate = SelectedAnkerpoint.X;
                                    coor.yCoordinate = SelectedAnkerpoint.Y;
                                    for (int i = 0; i < Enumerable.Count(s); i++)
                                    {
                                        if (s.ElementAt(i).yCoordinate == coor.yCoordinate)
                                        {
                                            if (SelectedAnkerpoint.X == rightx)
                                            {
                                                textfeld2DCollectionIDX[setUIDx - 1].IsReadOnly = false;
                                                textfeld2DCollectionIDX[setUIDx - 1].BorderThickness = new Thickness(1);
                                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[setUIDx - 1].textBoxId);
                                                break;
                                            }
                                            if (SelectedAnkerpoint.X == FirstX)
                                            {
                                                textfeld2DCollectionIDX[setUIDx].IsReadOnly = false;
                                                textfeld2DCollectionIDX[setUIDx].BorderThickness = new Thickness(1);
                                                ChangebleTextboxXID.Add(textfeld2DCollectionIDX[setUIDx].textBoxId);
                                                break;
                                            }
                                            textfeld2DCollectionIDX[setUIDx].IsReadOnly = false;
                                            textfeld2DCollectionIDX[setUIDx - 1].IsReadOnly = false;
                                            textfeld2DCollectionIDX[setUIDx].BorderThickness = new Thickness(1);
                                            ChangebleTextboxXID.Add(textfeld2DCollectionIDX[setUIDx].textBoxId);
                                            textfeld2DCollectionIDX[setUIDx - 1].BorderThickness = new Thickness(1);
                                            ChangebleTextboxXID.Add(textfeld2DCollectionIDX[setUIDx - 1].textBoxId);
                                            break;
                                        }
                                    }
                                }
                                XCounter++;
                            }
                        }
                    }
                }

                // Rows in descending Y. SortedY is the ascending view, and Coordinatelist1 holds
                // one point per row, so Coordinatelist1[0].Y is the largest Y.
                var groupedY = viewModel.Coordinatelist.OrderBy(y => y.YCoordinate).GroupBy(y => y.YCoordinate).OrderByDescending(newGroup => newGroup.Key);
                var SortedY = groupedY.Reverse();
                PointCollection Coordinatelist1 = new PointCollection();
                // z1 is the row count; the two-row and three-row cases below depend on it.
                int z1 = Convert.ToInt32(Enumerable.Count(groupedY));
                foreach (var x in groupedY)
                {
                    var firstOfx1 = x.ElementAt(0);
                    var uber1 = new System.Windows.Point(firstOfx1.xCoordinate, firstOfx1.yCoordinate);
                    Coordinatelist1.Add(uber1);
                }
                // Corner values as in the MarkiereAN anchor branch: (FirstX1, leftesty2) lies on
                // the lowest row and (rightx1, FirstY1) on the highest.
                var rightestxy = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).Last();
                var rightx1 = rightestxy.X;
                var firstxy1 = SortedCoordinatelistX_Achse.OrderBy(t => t.Y).First();
                var FirstX1 = firstxy1.X;
                var firstyy1 = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).Last();
                var FirstY1 = firstyy1.Y;
                var leftesty11 = SortedCoordinatelistY_Achse.OrderBy(t => t.Y).First();
                var leftesty2 = leftesty11.Y;

                // Resets the Y id list for this anchor.
                ChangebleTextboxYID.Clear();
                if (Enumerable.Count(Coordinatelist1) > 1)
                {
                    // Corner anchor or exactly two rows: only the outer Y fields can open.
                    if (SelectedAnkerpoint == new Point(FirstX1, leftesty2) || SelectedAnkerpoint == new Point(rightx1, FirstY1) || z1 == 2)
                    {
                        // Bottom row maps to the last Y field, because rows are indexed from the
                        // top. The ids of these two fields are added to ChangebleTextboxYID.
                        if (SelectedAnkerY == leftesty2)
                        {
                            var index = textfeld2DCollectionIDY.Count - 1;
                            textfeld2DCollectionIDY[index].IsReadOnly = false;
                            textfeld2DCollectionIDY[index].BorderThickness = new Thickness(1);
                            ChangebleTextboxYID.Add(textfeld2DCollectionIDY[index].textBoxId);
                        }
                        // An anchor on the highest row opens field 0. Example: rows 0 and 100 with
                        // the anchor at Y 100 open field 0; with the anchor at Y 0 they open the
                        // last field.
                        if (SelectedAnkerY == Coordinatelist1.ElementAt(0).Y)
                        {
                            textfeld2DCollectionIDY[0].IsReadOnly = false;
                            textfeld2DCollectionIDY[0].BorderThickness = new Thickness(1);
                            ChangebleTextboxYID.Add(textfeld2DCollectionIDY[0].textBoxId);
                        }
                    }
                    else if (SelectedAnkerpoint.Y != leftesty2 && SelectedAnkerpoint.Y != FirstY1 && z1 == 3)
                    {
                        // Three rows with the anchor in the middle row: both Y fields open.
                        textfeld2DCollectionIDY[0].IsReadOnly = false;
                        textfeld2DCollectionIDY[1].IsReadOnly = false;
                        textfeld2DCollectionIDY[0].BorderThickness = new Thickness(1);
                        textfeld2DCollectionIDY[1].BorderThickness = new Thickness(1);
                        ChangebleTextboxYID.Add(textfeld2DCollectionIDY[1].textBoxId);
                        ChangebleTextboxYID.Add(textfeld2DCollectionIDY[0].textBoxId);
                    }
                    else if (SelectedAnkerpoint != new Point(FirstX1, leftesty2) || SelectedAnkerpoint != new Point(rightx1, FirstY1))
                    {
                        // Remaining anchors use the row walk, including non-corner points on the
                        // highest or lowest row when there are more than two rows. The highest row
                        // opens field setUIDY (0), the lowest row field setUIDY - 1, and an inner
                        // row both. Example: rows 300, 200, 100 and 0 with the anchor at Y 200
                        // give setUIDY 1 and open fields 1 and 0.
                        int YCounter = 0;
                        int setUIDY = 0;
                        foreach (var s in groupedY)
                        {
                            if (SelectedAnkerpoint.Y == s.Key)
                            {
                                setUIDY = YCounter;
                                // coor receives the anchor's coordinates before the row is
                                // searched for the matching X.
                                coor.xCoordinate = SelectedAnkerpoint.X;
                                coor.yCoordinate = SelectedAnkerpoint.Y;
                                for (int i = 0; i < Enumerable.Count(s); i++)
                                {
                                    if (s.ElementAt(i).xCoordinate == coor.xCoordinate)
                                    {
                                        if (SelectedAnkerpoint.Y == FirstY1)
                                        {
                                            textfeld2DCollectionIDY[setUIDY].IsReadOnly = false;
                                            textfeld2DCollectionIDY[setUIDY].BorderThickness = new Thickness(1);
                                            ChangebleTextboxYID.Add(textfeld2DCollectionIDY[setUIDY].textBoxId);
                                            break;
                                        }
                                        if (SelectedAnkerpoint.Y == leftesty2)
                                        {
                                            textfeld2DCollectionIDY[setUIDY - 1].IsReadOnly = false;
                                            textfeld2DCollectionIDY[setUIDY - 1].BorderThickness = new Thickness(1);
                                            ChangebleTextboxYID.Add(textfeld2DCollectionIDY[setUIDY - 1].textBoxId);
                                            break;
                                        }
                                        // Inner row: the gaps above (setUIDY - 1) and below
                                        // (setUIDY) the anchor's row both open.
                                        textfeld2DCollectionIDY[setUIDY].IsReadOnly = false;
                                        textfeld2DCollectionIDY[setUIDY - 1].IsReadOnly = false;
                                        ChangebleTextboxYID.Add(textfeld2DCollectionIDY[setUIDY].textBoxId);
                                        ChangebleTextboxYID.Add(textfeld2DCollectionIDY[setUIDY - 1].textBoxId);
                                        textfeld2DCollectionIDY[setUIDY].BorderThickness = new Thickness(1);
                                        textfeld2DCollectionIDY[setUIDY - 1].BorderThickness = new Thickness(1);
                                        break;
                                    }
                                }
                            }
                            YCounter++;
                        }
                        // pcKeypointInSortedYR is filled with the first point of each row in
                        // ascending Y; it was cleared at the start of this branch.
                        foreach (var x in SortedY)
                        {
                            var firstOfx1 = x.ElementAt(0);
                            var keyPoint = new System.Windows.Point(firstOfx1.xCoordinate, firstOfx1.yCoordinate);
                            pcKeypointInSortedYR.Add(keyPoint);
                        }
                    }
                }
            }

        }



    }
}
