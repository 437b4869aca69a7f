/*
 * Turns the hole whose canvas shape is held in ShapeInfos into a vertical slot: a rounded
 * rectangle whose width is the main view model's round-hole diameter and whose height is its slot
 * length. The old shape and its entries in Coordinatelist and DuebelListe2D are removed, a new
 * Coordinates entry goes back at the same position, and the hole's label in textBoxes is replaced
 * by a TextBlock painted into the rectangle. If the selected anchor group's Loecher list has no
 * entry at that position, it is rebuilt from Coordinatelist together with the axis spacings and
 * row and column indices. Then every round hole whose y matches the converted hole is turned into
 * a slot of the same size. Coordinatelist, DuebelListe2D, textBoxes and Loecher are handled as
 * parallel lists kept in step by index, and canvas elements are found by a Uid equal to the hole
 * id.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using SharedLib.Backend;
using SharedLib.ViewModels;

#endregion

namespace SharedLib.SharedViews
{
    /// <summary>
    ///     Interaction logic for DuebelEditor.xaml
    /// </summary>
    public partial class DuebelEditor : Window
    {
        // Functions
        #region Funktions

        /// <summary>
        ///     turn anchor into a pill anchor
        ///     1. pill anchor direction vertical
        ///     2. create new pill anchor in canvas and delte old one
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BTNLanglochVertikal_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The shape's Uid is read twice. TryParse gives findPosition, which falls back to 0
            // for a non-numeric Uid and is the list position the rebuilt entry goes to.
            // Convert.ToInt32 gives lochNumber, which is matched against Coordinates.Id.
            activeRec = ShapeInfos;
            int findPosition;
            int.TryParse(activeRec.Uid, out findPosition);
            int i = 0;

            var tmpMainView = sharedMainWindow.mainViewModel;
            // depth becomes the rectangle's Height and diameter its Width, so the long side of the
            // slot runs vertically.
            var depth = tmpMainView.LaengeLangloch;
            var diameter = tmpMainView.DurchmesserRundloch;
            double xDuebel = 0;
            double yDuebel = 0;
            int DuebelID = 0;

            // The old shape leaves the canvas before its replacement is built, so the hole is
            // never drawn twice.
            Koordinatenachsen.Children.Remove(activeRec);
            var lochNumber = Convert.ToInt32(activeRec.Uid);

            // Coordinatelist and DuebelListe2D are taken to share indexes, so the same j is
            // removed from both. If no Id matches, x, y and DuebelID stay 0 and the slot is drawn
            // at the origin with id 0.
            for (var j = 0; j <= viewModel.Coordinatelist.Count - 1; j++)
                if (lochNumber == viewModel.Coordinatelist[j].Id)
                    {
                        xDuebel = viewModel.Coordinatelist[j].xCoordinate;
                        yDuebel = viewModel.Coordinatelist[j].yCoordinate;
                        DuebelID = viewModel.Coordinatelist[j].id;
                        viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[j]);
                        DuebelListe2D.Remove(DuebelListe2D[j]);
                        break;
                    }

            //resettes activeRecBlock
            var duebel = new Rectangle
            {
                Stroke = Brushes.White,
                StrokeThickness = 0.8,
                Fill = Brushes.RoyalBlue,
                Height = depth,
                Width = diameter
            };

            //creates new Anchor.
            var temp = 0.0;
            // The corner radius is half the shorter side, which rounds the ends into a pill. With
            // diameter 10 and depth 30 the radius is 5. If both sides are equal, neither branch
            // runs and the corners stay square.
            if (diameter < depth)
                temp = diameter/2;
            if (diameter > depth)
                temp = depth/2;

            duebel.RadiusX = temp;
            duebel.RadiusY = temp;

            lochPunkte.Add(new Point(xDuebel, yDuebel));
            AnchorCounter = aktiveAnkerGruppe.Loecher.Count;
            duebel.Uid = DuebelID.ToString();

            // The position is clamped so Insert can't throw. A Uid of 7 with 5 entries left
            // appends the new entry at index 5, and that clamped index is used for Loecher further
            // down.
            if (findPosition > viewModel.Coordinatelist.Count)
                findPosition = viewModel.Coordinatelist.Count;
            viewModel.Coordinatelist.Insert((findPosition), new Coordinates(xDuebel, yDuebel, DuebelID));
            // ResetItem raises ListChanged for the new entry so that bound views pick it up.
            viewModel.Coordinatelist.ResetItem(findPosition);
            // Removing the handler before adding it keeps a single subscription to
            // OnBindingListChanged, rather than one more each time the button is clicked.
            viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
            viewModel.Coordinatelist.ListChanged += OnBindingListChanged;


            uniqueI++;

            // The rectangle is centred on the hole, with the canvas centre as origin and y
            // pointing up. On a 400 by 400 canvas with diameter 10, depth 30 and a hole at (20,
            // 50), Left is 200 - 5 + 20 = 215 and Top is 200 - 15 - 50 = 135.
            var xDuebelPOS = G2DCanvas.Width/2 - diameter/2 + xDuebel;
            var yDuebelPOS = G2DCanvas.Height/2 - depth/2 + yDuebel*-1.0;

            Canvas.SetLeft(duebel, xDuebelPOS);
            Canvas.SetTop(duebel, yDuebelPOS);
            // Ids are zero-based, while the tooltip and the displayed number are one-based.
            duebel.ToolTip = (DuebelID + 1).ToString();

            viewModel.TextDuebelID = (DuebelID + 1).ToString();

            //resettes anchorNumber
            activeTextBlock = new TextBlock();
            activeTextBlock.Text = (DuebelID + 1).ToString();

            // Only the list index is clamped. The rectangle's Uid was set earlier from the
            // unclamped id. The clamped DuebelID is also the index used for DuebelListe2D below.
            if (DuebelID >= textBoxes.Count)
                DuebelID = textBoxes.Count - 1;
            textBoxes.RemoveAt(DuebelID);
            activeTextBlock.Uid = duebel.Uid.ToString();
            textBoxes.Insert(DuebelID, activeTextBlock);

            textBoxes[DuebelID].Background = Brushes.RoyalBlue;
            textBoxes[DuebelID].Foreground = Brushes.White;

            // The padding follows the orientation: a tall slot gets more vertical padding, and a
            // wide one more horizontal.
            if (diameter < depth)
                activeTextBlock.Padding = new Thickness(1.5, 4, 1.5, 4);
            else
                activeTextBlock.Padding = new Thickness(4, 1, 4, 1);
            activeTextBlock.FontSize = 6;
            activeTextBlock.FontFamily = new FontFamily("Arial");

            //makes Anchor look like textBlock     
            var b = new BitmapCacheBrush();
            // The brush renders the TextBlock into the rectangle's fill, so the hole number shows
            // inside the slot. RenderAtScale 100 keeps the 6-point text sharp when the canvas is
            // zoomed.
            b.BitmapCache = new BitmapCache();
            b.BitmapCache.RenderAtScale = 100;
            b.Target = activeTextBlock;
            b.BitmapCache.SnapsToDevicePixels = true;
            duebel.Fill = b;

            // The rectangle is added on top of the canvas and placed in DuebelListe2D at the
            // hole's id.
            Koordinatenachsen.Children.Add(duebel);
            DuebelListe2D.Insert(DuebelID, duebel);

            //Koordinates list changes duo to any change of duebel
            if (
                findPosition >=
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count)
            {
                // As in the horizontal slot action, the hole list is rebuilt only when it has no
                // entry findPosition yet, so the stored sizes of other slots stay. It is rebuilt
                // in Coordinatelist order, so Loecher[findPosition] below refers to the same hole
                // as Coordinatelist[findPosition].
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher =
                    new List<Loch>();

                //achsabstände (x-axisdistances)
                var query_x = from x in viewModel.Coordinatelist
                    orderby x.XCoordinate ascending
                    group x by x.XCoordinate
                    into newGroup
                    orderby newGroup.Key
                    select newGroup;

                //achsabstände (y-axisdistances)
                var query_y = from x in viewModel.Coordinatelist
                    orderby x.YCoordinate
                    group x by x.YCoordinate
                    into newGroup
                    orderby newGroup.Key descending
                    select newGroup;

                // The LINQ queries are deferred, so each Count and ElementAt call re-runs the
                // grouping over Coordinatelist as it is at that moment. sx starts at 0 and then
                // adds the gap between each pair of neighbouring distinct x values: x keys -20, 0
                // and 30 give 0, 20, 30.
                sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx =
                    new System.Collections.ObjectModel.ObservableCollection<double>
                        {
                            0
                        };
                for (var i2 = 0;
                    i2 < query_x.Count() - 1;
                    i2++)
                {
                    var temp_x = query_x.ElementAt(i2 + 1).Key -
                                 query_x.ElementAt(i2).Key;
                    sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Add(temp_x);
                }

                sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy =
                    new System.Collections.ObjectModel.ObservableCollection<double>
                        {
                            0
                        };
                // The y gaps are appended once. With y keys 40 and 0, the result is 0, 40.
                foreach (var item in query_x.Take(1))
                    for (var i2 = 0;
                        i2 < query_y.Count() - 1;
                        i2++)
                    {
                        var temp_y =
                            query_y.ElementAt(i2).Key -
                            query_y.ElementAt(i2 + 1).Key;
                        sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Add(temp_y);
                    }

                // j advances alongside the foreach, so Coordinatelist[j] is the same entry as
                // item.
                var j = 0;

                foreach (var item in viewModel.Coordinatelist)
                {
                    var x = 0;
                    var y = 0;
                    // The column index is the position of the hole's x among the ascending
                    // distinct x keys, found by exact Equals. With keys -20, 0 and 30, x = 30
                    // gives column 2. A value with no match stays at column 0.
                    for (var i2 = 0;
                        i2 < query_x.Count();
                        i2++)
                        if (query_x.ElementAt(i2).Key.Equals(item.xCoordinate))
                        {
                            x = i2;
                            break;
                        }

                    // The row index counts down from the highest y, because query_y is sorted
                    // descending: row 0 is the top row.
                    for (var i2 = 0;
                        i2 < query_y.Count();
                        i2++)
                        if (query_y.ElementAt(i2).Key.Equals(item.yCoordinate))
                        {
                            y = i2;
                            break;
                        }

                    //Creation of a square pill anchor
                    if (!viewModel.Coordinatelist[j].rundloch)
                    {
                        // Slots are created with LochDim(1.0, 2.5, false) and round holes with
                        // LochDim(1.0, 1.0, true). The y coordinate is negated on the way into
                        // Loch, and the row index is passed before the column index.
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher
                            .Add(new Loch(
                                new LochDim(1.0, 2.5, false),
                                new LochDim(1.0, 2.5, false), null, item.xCoordinate,
                                -1.0*item.yCoordinate, y, x));
                    }
                    else
                    {
                        //creation of a round anchor
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher
                            .Add(new Loch(
                                new LochDim(1.0, 1.0, true),
                                new LochDim(1.0, 1.0, true), null, item.xCoordinate,
                                -1.0*item.yCoordinate, y, x));
                    }
                    j++;
                }
            }

            //describes new pill anchor
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[findPosition]
                .ApLoch.Rund = false;
            // The slot size is written whether or not the list was just rebuilt, so
            // Loecher[findPosition] always ends up with Breite equal to diameter and Hoehe equal
            // to depth, matching the drawn rectangle.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[findPosition]
                .ApLoch.Breite = diameter;
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[findPosition]
                .ApLoch.Hoehe = depth;
            // These flags go on the entry inserted at findPosition. The new Coordinates object
            // carries its own flags, so they have to be set again here.
            viewModel.Coordinatelist[findPosition].rundloch = false;
            viewModel.Coordinatelist[findPosition].vertikal = true;

            // event binding
            duebel.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
            duebel.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
            // The new rectangle is a fresh element with no handlers, so the editor's mouse
            // handlers are attached to it here.
            duebel.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
            duebel.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
            duebel.MouseMove += EditorDuebel_Mouse_Move;

            i++;

            //editing buttons visibility adjustments
            BTNLanglochHorizontal.Visibility = Visibility.Hidden;
            BTNLanglochVertikal.Visibility = Visibility.Hidden;
            BTNLanglochZuRundloch.Visibility = Visibility.Hidden;
            // The slot buttons and their visibility flag are reset together after the conversion.
            BTNLanglochHorizontalVisiblity = false;


            //one anchor for all
            var index = 0;
            // The loop walks Loecher and uses the same index into Coordinatelist, so both lists
            // must be in the same order. Each round hole whose y matches the converted hole's y,
            // after both pass through TruncateFunction as strings, becomes a vertical slot of the
            // same size, so a whole row changes together.
            foreach (var anchorPointInFEA in sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher)
            {
                //Truncate important
                double tempViewModelYCoordiante =
                    Convert.ToDouble(
                        TruncateFunction(viewModel.Coordinatelist[index].yCoordinate.ToString()));
                // Inside the loop, yDuebel is overwritten with the y of a matching hole. That
                // value compares equal after truncation, so later holes are still checked against
                // the same row.
                double tempyDuebel =
                    Convert.ToDouble(
                        TruncateFunction(
                            yDuebel.ToString()));

                // Only round holes are converted. The slot set up above already has Rund false and
                // is skipped.
                if (tempViewModelYCoordiante == tempyDuebel)
                    if (anchorPointInFEA.ApLoch.Rund)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[index]
                            .ApLoch.Rund = false;
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[index]
                            .ApLoch.Breite = diameter;
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[index]
                            .ApLoch.Hoehe = depth;

                        //Clear the anchor's elements in canvas
                        var eleList = new System.Collections.ObjectModel.Collection<UIElement>();
                        // Matching elements are collected first and removed afterwards, because
                        // removing from Children while enumerating it would throw. The Regex check
                        // makes sure the Uid starts with digits before it goes to Convert.ToInt32.
                        foreach (UIElement ele in Koordinatenachsen.Children)
                            if (System.Text.RegularExpressions.Regex.IsMatch(ele.Uid, "^\\d+") &&
                                Convert.ToInt32(ele.Uid) == viewModel.Coordinatelist[index].id)
                                eleList.Add(ele);

                        foreach (var ele in eleList)
                            Koordinatenachsen.Children.Remove(ele);

                        xDuebel = viewModel.Coordinatelist[index].xCoordinate;
                        yDuebel = viewModel.Coordinatelist[index].yCoordinate;
                        DuebelID = viewModel.Coordinatelist[index].id;
                        // The entry is removed and then re-inserted at the same index, so
                        // Coordinatelist stays aligned with Loecher. Loecher keeps its count, so
                        // the foreach over it can continue.
                        viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[index]);
                        DuebelListe2D.Remove(DuebelListe2D[index]);

                        //resettes activeRecBlock
                        duebel = new Rectangle
                        {
                            Stroke = Brushes.White,
                            StrokeThickness = 0.8,
                            Fill = Brushes.RoyalBlue,
                            Height = depth,
                            Width = diameter
                        };

                        //creates new Anchor.
                        temp = 0.0;
                        if (diameter < depth)
                            temp = diameter/2;
                        if (diameter > depth)
                            temp = depth/2;

                        duebel.RadiusX = temp;
                        duebel.RadiusY = temp;

                        lochPunkte.Add(new Point(xDuebel, yDuebel));
                        AnchorCounter = aktiveAnkerGruppe.Loecher.Count;
                        duebel.Uid = DuebelID.ToString();


                        // The re-inserted entry is marked as a vertical slot straight away, before
                        // ResetItem notifies bindings.
                        viewModel.Coordinatelist.Insert((index), new Coordinates(xDuebel, yDuebel, DuebelID));
                        viewModel.Coordinatelist[index].rundloch = false;
                        viewModel.Coordinatelist[index].vertikal = true;
                        viewModel.Coordinatelist.ResetItem(index);
                        viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
                        viewModel.Coordinatelist.ListChanged += OnBindingListChanged;

                        uniqueI++;

                        xDuebelPOS = G2DCanvas.Width/2 - diameter/2 + xDuebel;
                        yDuebelPOS = G2DCanvas.Height/2 - depth/2 + yDuebel*-1.0;

                        Canvas.SetLeft(duebel, xDuebelPOS);
                        Canvas.SetTop(duebel, yDuebelPOS);
                        duebel.ToolTip = (DuebelID + 1).ToString();

                        viewModel.TextDuebelID = (DuebelID + 1).ToString();
                        duebel.Uid = DuebelID.ToString();

                        //resettes anchorNumber
                        activeTextBlock = new TextBlock();
                        activeTextBlock.Text = (DuebelID + 1).ToString();

                        // Unlike the first conversion, DuebelID is not clamped here, so it must be
                        // a valid textBoxes index; RemoveAt throws otherwise.
                        textBoxes.RemoveAt(DuebelID);
                        activeTextBlock.Uid = duebel.Uid.ToString();
                        textBoxes.Insert(DuebelID, activeTextBlock);

                        textBoxes[DuebelID].Background = Brushes.RoyalBlue;
                        textBoxes[DuebelID].Foreground = Brushes.White;

                        if (diameter < depth)
                            activeTextBlock.Padding = new Thickness(1.5, 4, 1.5, 4);
                        else
                            activeTextBlock.Padding = new Thickness(4, 1, 4, 1);
                        activeTextBlock.FontSize = 6;
                        activeTextBlock.FontFamily = new FontFamily("Arial");

                        //makes Anchor look like textBlock     
                        b = new BitmapCacheBrush();
                        b.BitmapCache = new BitmapCache();
                        b.BitmapCache.RenderAtScale = 100;
                        b.Target = activeTextBlock;
                        b.BitmapCache.SnapsToDevicePixels = true;
                        duebel.Fill = b;

                        // The rectangle is inserted into Children at the loop index instead of
                        // being appended, which places it at that position in the canvas's draw
                        // order.
                        Koordinatenachsen.Children.Insert(index, duebel);
                        DuebelListe2D.Insert(DuebelID, duebel);

                        // event binding
                        duebel.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
                        duebel.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
                        duebel.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
                        duebel.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
                        duebel.MouseMove += EditorDuebel_Mouse_Move;
                    }

                index++;
            }

            // The editor's active group is given the Loecher list of the selected group, so both
            // hold the holes just edited.
            aktiveAnkerGruppe.Loecher = sharedMainWindow.mainViewModel.InputViewModel
                .SelectedAnkerGruppe.Loecher;
        }

        #endregion
    }
}
