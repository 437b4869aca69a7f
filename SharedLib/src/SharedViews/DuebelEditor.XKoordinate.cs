/*
 * Handles confirming a coordinate cell of the anchor table with Return or Tab. It places the
 * matching anchor shape on the centred canvas and records how far anchors reach past the concrete
 * outline's 100-unit margin. It turns a round hole into a horizontal slot where it shares a
 * truncated X with a horizontal non-round row, and then redraws the outline. The handler relies on
 * Coordinatelist, SelectedAnkerGruppe.Loecher, textBoxes and the Koordinatenachsen children
 * staying aligned by list position, while DuebelListe2D is addressed both by row Id and by
 * position. TextBoxXId and the Differenz…2 fields persist between calls. Two small handlers focus
 * a clicked TextBox and select its text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using SharedLib.Backend;
using SharedLib.ViewModels;

namespace SharedLib.SharedViews
{
    public partial class DuebelEditor : System.Windows.Window
    {
        /// <summary>
        /// Runs only for Return or Tab. The first key on a row only loads that row's stored
        /// coordinates. A repeated key on the same row reads the text fields instead. Either way
        /// the shape is then moved, margins are updated and slot conversion and redraw follow.
        /// </summary>
        public void XCoordinateTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                // The element's DataContext must be a Coordinates row, otherwise the cast fails;
                // the dynamic value is cast again at each use.
                dynamic dataContext = (e.Source as FrameworkElement).DataContext;
                int clickedId = ((Coordinates)dataContext).Id;
                // TextBoxXId remembers which row was handled last, so the first Return or Tab on a
                // new row only takes over that row's bound values.
                if (TextBoxXId != clickedId)
                {
                    TextBoxXId = ((Coordinates)dataContext).Id;
                    // The stored values are turned into text and parsed back, so they end up as
                    // doubles.
                    enteredPosition_Y = double.Parse(((Coordinates)dataContext).YCoordinate.ToString());
                    enteredPosition_X = double.Parse(((Coordinates)dataContext).XCoordinate.ToString());
                }
                else
                {
                    TextBoxXId = ((Coordinates)dataContext).Id;
                    // An empty or non-numeric entry ends the handler before anything is moved.
                    double parsedY, parsedX;
                    if (!double.TryParse(YCoordinatesTextBox, out parsedY) || !double.TryParse(XCoordinatesTextBox, out parsedX))
                    {
                        return;
                    }
                    enteredPosition_Y = parsedY;
                    enteredPosition_X = parsedX;
                }
                // Both sizes stay 0 if no row has the Id; the shape is then centred on the point
                // without a size offset.
                double DurWidthAnker = 0, DurHeightAnker = 0;
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {
                    var test5 = StandardAnker.Uid;
                    // The loop does not break, so if several rows carried the same Id the last one
                    // would set the sizes.
                    if(TextBoxXId == viewModel.Coordinatelist[i].Id)
                    {
                        if (!viewModel.Coordinatelist[i].rundloch)
                        {
                            // Loecher is read at list position i, so it must be in the same order
                            // as Coordinatelist and hold at least as many entries.
                            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Breite > sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe)
                            {
                                DurWidthAnker = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Breite;
                                DurHeightAnker = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe;
                            }
                            else
                            {
                                DurHeightAnker = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe;
                                DurWidthAnker = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Breite;
                            }
                        }
                        else
                        {
                            // Round holes use the single DurchmesserAnker for both sides.
                            DurWidthAnker = DurchmesserAnker;
                            DurHeightAnker = DurchmesserAnker;
                        }
                    }
                }
                // Canvas origin is the centre, with Y pointing up. For a 1000 by 800 canvas, a 20
                // by 10 hole and entered X 50, Y 30, left is 500-10+50=540 and top is
                // 400-5-30=365, the hole's top-left corner.
                scrollMousePoint.Y = G2DCanvas.Height / 2 - DurHeightAnker / 2 - enteredPosition_Y;
                scrollMousePoint.X = G2DCanvas.Width / 2 - DurWidthAnker / 2 + enteredPosition_X;
                double lX3 = scrollMousePoint.X;
                double lY3 = scrollMousePoint.Y;

                viewModel.RealAnkerSetX = lX3;
                viewModel.RealAnkerSetY = lY3;
                RealSetAnkerX = viewModel.RealAnkerSetX;
                RealSetAnkerY = viewModel.RealAnkerSetY;
                // Right overshoot with a 100 margin: SmallestX 200, RWidht 400 and X 550 give
                // 650>600, so DifferenzRechts is 50. DifferenzRechts2 keeps the largest value seen
                // so far and is never lowered here.
                if (RealSetAnkerX + 100 > SmallestX + RWidht)
                {
                    mustChangeSizeRight = true;
                    DifferenzRechts = (RealSetAnkerX +100) -(SmallestX + RWidht) ;
                    if (DifferenzRechts >= DifferenzRechts2)
                    {
                        DifferenzRechts2 = DifferenzRechts;
                    }

                }
                // Left: SmallestX 200 and X 250 give 250<300, so DifferenzLinks = 200-250+100 =
                // 50; DifferenzLinks2 keeps the largest.
                if (RealSetAnkerX < SmallestX + 100)
                {
                    mustChangeSizeLeft = true;
                    DifferenzLinks = SmallestX - RealSetAnkerX + 100;
                    if (DifferenzLinks >= DifferenzLinks2)
                    {
                        DifferenzLinks2 = DifferenzLinks;
                    }
                }
                // Top works like left: SmallestY 100 and Y 150 give DifferenzOben = 100+100-150 =
                // 50.
                if (RealSetAnkerY < SmallestY + 100)
                {
                    mustChangeSizeTop = true;
                    DifferenzOben = SmallestY + 100 -  RealSetAnkerY;
                    if (DifferenzOben >= DifferenzOben2)
                    {
                        DifferenzOben2 = DifferenzOben;
                    }
                }
                // Bottom is stored as a negative value. SmallestY 100, Rheight 500 and Y 580 give
                // 580>500, then 580-600 = -20, then -(-20+100) = -80.
                if (RealSetAnkerY > SmallestY - 100 + Rheight)
                {
                    mustChangeSizeBottom = true;
                    DifferenzUnten = RealSetAnkerY - (SmallestY + Rheight);
                    if (DifferenzUnten > -100)
                    {
                        // An anchor below the current edge or inside the bottom margin band gets
                        // the 100 margin added here.
                        DifferenzUnten = (DifferenzUnten + 100) * -1;
                    }
                    // Because bottom values are negative, the smallest one is the largest
                    // overshoot and is the one kept.
                    if (DifferenzUnten <= DifferenzUnten2)
                    {
                        DifferenzUnten2 = DifferenzUnten;
                    }
                }

       
                // The view model gets the accumulated extremes, not the values of this key press.
                viewModel.DifferenzLinks = DifferenzLinks2;
                viewModel.DifferenzRechts = DifferenzRechts2;
                viewModel.DifferenzOben = DifferenzOben2;
                viewModel.DifferenzUnten = DifferenzUnten2;
                viewModel.Coordinatelist.ListChanged += new ListChangedEventHandler(OnBindingListChanged);
                ((UIElement)sender).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                activeRec.CaptureMouse();
                activeRec.Uid = ClickedClassID.ToString();
                leftxProp = lX3;
                TopyProp = lY3;
                viewModel.YCoordinate = enteredPosition_Y;
                viewModel.XCoordinate = enteredPosition_X;
                UidToInt = Convert.ToInt32(activeRec.Uid);
                
                // Writes the new position into the matching row and moves its shape, then ends
                // mouse capture and stops at the first match.
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                { 
                    var test5 = StandardAnker.Uid;
                    if (TextBoxXId == viewModel.Coordinatelist[i].Id)
                    {
                        viewModel.Coordinatelist[i].XCoordinate = viewModel.XCoordinate;
                        viewModel.Coordinatelist[i].YCoordinate = viewModel.YCoordinate;
                        List<Shape> schapes = DuebelListe2D;
                 
                        // The shape is looked up by the row Id, so DuebelListe2D must hold each
                        // shape at the index equal to its row's Id.
                        schapes[TextBoxXId].SetValue(Canvas.LeftProperty, lX3);
                        schapes[TextBoxXId].SetValue(Canvas.TopProperty, lY3);

                        // Reset the drag indicator and release the captured mouse.
                        _isRectDragInProg = false;
                        activeRec.ReleaseMouseCapture();
                        break;
                    }
                   
                }
                // Checks every ordered pair in which row i is not round and row j is round. A
                // round j with the same truncated X as a horizontal i becomes a horizontal slot.
                for(int i = 0; i < viewModel.Coordinatelist.Count; i++)
                {
                    for( int j = 0; j < viewModel.Coordinatelist.Count; j++)
                    {
                        if(viewModel.Coordinatelist[i].id != viewModel.Coordinatelist[j].id && viewModel.Coordinatelist[i].rundloch == false && viewModel.Coordinatelist[j].rundloch == true)
                        {
                            
                            // Both X values go through TruncateFunction as text before comparing,
                            // so small differences it removes do not prevent a match.
                            double xxx = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[i].xCoordinate.ToString()));
                            double xxx1 = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[j].xCoordinate.ToString()));
                            if (xxx1 == xxx && viewModel.Coordinatelist[i].horizontal == true)
                            {
                                MainViewModel mainViewModel = sharedMainWindow.mainViewModel;
                                // The slot takes the size from LaengeLangloch by
                                // DurchmesserRundloch, so it is wider than it is high.
                                DurWidthAnker = mainViewModel.LaengeLangloch;
                                DurHeightAnker = mainViewModel.DurchmesserRundloch;
                                double TempxCoordinat = 0;
                                double TempyCoordinat = 0;
                                int id = 0;
                                // Only when Loecher has no entry j yet is the hole list rebuilt
                                // from scratch from the table, with 1 by 1 round defaults; as in
                                // the horizontal slot action, the stored hole sizes stay otherwise.
                                if(j >= sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count)
                                {
                                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher = new List<Loch>();

                                    // X groups are ascending and Y groups descending, so index 0
                                    // is the leftmost column and the top row.
                                    var groups = viewModel.Coordinatelist.OrderBy(x => x.XCoordinate).GroupBy(x => x.XCoordinate);
                                    var groups1 = viewModel.Coordinatelist.OrderBy(y => y.YCoordinate).GroupBy(y => y.YCoordinate);

                   

                                    var sortedGroups = groups.OrderBy(newGroup => newGroup.Key);
                                    var sortedGroups1 = groups1.OrderByDescending(newGroup => newGroup.Key);


                                    sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx = new ObservableCollection<double>();
                                    sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Add(0.0);
                                    // Spacings start with 0 followed by the gaps between
                                    // successive distinct X values: X 0, 100, 100, 250 gives 0,
                                    // 100, 150.
                                    for (int k = 0; k < sortedGroups.Count() - 1; k++)
                                    {
                                        double difference_x = sortedGroups.ElementAt(k + 1).Key - sortedGroups.ElementAt(k).Key;
                                        sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Add(difference_x);
                                    }


                                     sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy = new ObservableCollection<double>();
                                    sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Add(0.0);
                                    // The Y gaps between distinct Y values sorted descending are
                                    // added once.
                                    foreach (var group1 in groups.Take(1))
                                    {
                      
                                        // With Y sorted descending, each gap is the larger minus
                                        // the next smaller, so every entry is positive.
                                        for (int k = 0; k < sortedGroups1.Count() - 1; k++)
                                        {
                                            double difference_y = sortedGroups1.ElementAt(k).Key - sortedGroups1.ElementAt(k + 1).Key;

                                            sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Add(difference_y);
                                        }

                                    }



                                    // Each row gets the position of its X and Y among the distinct
                                    // sorted values as column and row index. With the values
                                    // above, X 100 gets index 1, and a value not found stays 0.
                                    foreach (Coordinates coord in viewModel.Coordinatelist)
                                    {

                                        int xIndex = 0;
                                        for (int k = 0; k < sortedGroups.Count(); k++)
                                        {
                                            if (sortedGroups.ElementAt(k).Key.Equals(coord.xCoordinate))
                                            {
                                                xIndex = k;
                                                break;
                                            }
                                        }

                                        int yIndex = 0;
                                        for (int k = 0; k < sortedGroups1.Count(); k++)
                                        {
                                            if (sortedGroups1.ElementAt(k).Key.Equals(coord.yCoordinate))

                                            {
                                                yIndex = k;
                                                break;
                                            }
                                        }
                                        // Y is stored negated in the hole, while X is kept as it
                                        // is.
                                        Loch l = new Loch(new LochDim(1, 1, true), new LochDim(1, 1, true), null, coord.xCoordinate, (-1) * coord.yCoordinate, yIndex, xIndex);
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(l);
                                    }

                                }

                                // Only entry j of Loecher is changed to a slot of the chosen size;
                                // the other holes keep their data.
                                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[j].ApLoch.Rund = false;
                                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[j].ApLoch.Breite = DurWidthAnker;
                                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[j].ApLoch.Hoehe = DurHeightAnker;


                                var rectsToRemove = new Collection<UIElement>();
                                // Matches are collected first and removed afterwards, because
                                // Children cannot be changed while it is being enumerated.
                                foreach (UIElement child in Koordinatenachsen.Children)
                                {
                                    // Only children whose Uid is the id of row j are removed, so
                                    // text and dimension elements with other Uids stay on the
                                    // canvas.
                                    if (Regex.IsMatch(child.Uid, @"^\d+") && child.Uid == viewModel.Coordinatelist[j].id.ToString())
                                    {
                                        rectsToRemove.Add(child);
                                    }
                                }

                                foreach (UIElement child in rectsToRemove)
                                {
                                    Koordinatenachsen.Children.Remove(child);
                                }


                                // Position and Id are saved before removal, since row j is read
                                // from the list that is about to change.
                                TempxCoordinat = viewModel.Coordinatelist[j].xCoordinate;
                                TempyCoordinat = viewModel.Coordinatelist[j].yCoordinate;
                                id = viewModel.Coordinatelist[j].id;
                                // The round row is removed and a new row is inserted at the same
                                // index j with its old coordinates and Id, keeping table order
                                // aligned with the canvas lists and the Id with its shape's Uid.
                                viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[j]);


                                Rectangle newDuebel = new Rectangle();
                                newDuebel.Stroke = Brushes.White;
                                newDuebel.StrokeThickness = 0.8;
                                newDuebel.Fill = Brushes.RoyalBlue;
                                newDuebel.Height = DurHeightAnker;
                                newDuebel.Width = DurWidthAnker;
                                newDuebel.Width = DurWidthAnker;
                                newDuebel.Height = DurHeightAnker;
                                // With equal sides neither branch runs and the radius stays 0,
                                // giving square corners. For 40 by 12 the radius is 6, which
                                // rounds both short ends fully.
                                double radius = 0;
                                // Wenn die Höhe kleiner ist als die Breite, Radius aus der halben Höhe
                                if (DurHeightAnker < DurWidthAnker)
                                {
                                    radius = (DurHeightAnker / 2);

                                }

                                // Wenn die Breite kleiner ist als die Höhe, Radius aus der halben Breite
                                else if (DurHeightAnker > DurWidthAnker)
                                {
                                    radius = DurWidthAnker / 2;

                                }
                  
                                newDuebel.RadiusX = radius;
                                newDuebel.RadiusY = radius;


                                lochPunkte.Add(new Point(TempxCoordinat, TempyCoordinat));
                                // AnchorCounter follows the count of the active group's hole list
                                // at this point.
                                AnchorCounter = aktiveAnkerGruppe.Loecher.Count;


                                viewModel.Coordinatelist.Insert(j, new Coordinates(TempxCoordinat, TempyCoordinat, id));
                                // ResetItem raises ListChanged for index j so bound views refresh
                                // the new row.
                                viewModel.Coordinatelist.ResetItem(j);
                                viewModel.Coordinatelist[j].horizontal = true;
                                // Removing and adding the handler again leaves the number of
                                // subscriptions unchanged.
                                viewModel.Coordinatelist.ListChanged -= new ListChangedEventHandler(OnBindingListChanged);
                                viewModel.Coordinatelist.ListChanged += new ListChangedEventHandler(OnBindingListChanged);
                                uniqueI++;
                                // Same centring as for the edited shape, with the stored Y negated
                                // so positive Y is drawn upward.
                                double actualPosX = G2DCanvas.Width / 2 - DurWidthAnker / 2 + TempxCoordinat;
                                double actualPosY = G2DCanvas.Height / 2 - DurHeightAnker / 2 + TempyCoordinat * -1;
                                Canvas.SetLeft(newDuebel, actualPosX);
                                Canvas.SetTop(newDuebel, actualPosY);

                                // Tooltip and label show the Id plus one, so Id 0 is shown as 1.
                                newDuebel.ToolTip = (id + 1).ToString();   
                                viewModel.TextDuebelID = (id + 1).ToString();
                                newDuebel.Uid = id.ToString();
                                activeTextBlock = new TextBlock();
                                activeTextBlock.Text = (id + 1).ToString();                    
                                // The label at position j is swapped for the new one so the label
                                // list stays indexed by list position, the same as Coordinatelist.
                                textBoxes.RemoveAt(j);       
                                activeTextBlock.Uid = newDuebel.Uid.ToString();
                
                                textBoxes.Insert(j, activeTextBlock);
                                textBoxes[j].Background = Brushes.RoyalBlue;
                                textBoxes[j].Foreground = Brushes.White;
                                // Wide slots get horizontal padding and tall ones vertical
                                // padding, so the label sits along the long side.
                                if (DurHeightAnker < DurWidthAnker)
                                {
                                    activeTextBlock.Padding = new Thickness(4, 1, 4, 1);
                                }
                                else
                                {
                                    activeTextBlock.Padding = new Thickness(1.5, 4, 1.5, 4);
                                }
                                activeTextBlock.FontSize = 6;
                                activeTextBlock.FontFamily = new FontFamily("Arial");

                                // The label is not added to the canvas. It is rendered into a
                                // cached bitmap brush that fills the rectangle, and RenderAtScale
                                // 100 keeps the small 6-point text sharp when the canvas is
                                // scaled.
                                var mybrush = new BitmapCacheBrush();
                                mybrush.BitmapCache = new BitmapCache();
                                mybrush.BitmapCache.RenderAtScale = 100;
                                mybrush.Target = activeTextBlock;
                                mybrush.BitmapCache.SnapsToDevicePixels = true;

                                newDuebel.Fill = mybrush;

                                // The new shape is inserted at position j among the canvas
                                // children, and DuebelListe2D is updated at position j as well.
                                Koordinatenachsen.Children.Insert(j, newDuebel);
                                DuebelListe2D[j] = newDuebel;
                                // Each handler added here fires once per subscription.
                                newDuebel.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
                                newDuebel.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
                                newDuebel.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
                                newDuebel.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
                                newDuebel.MouseMove += EditorDuebel_Mouse_Move;

                            }


                        }
                    }
                }

                // While the lists are separate, adds a hole at the last entered position, then the
                // list is replaced by the selected group's holes, so the shown outline and spacings
                // follow the rebuilt list.
                if (!ReferenceEquals(aktiveAnkerGruppe.Loecher, sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher))
                    aktiveAnkerGruppe.Loecher.Add(new Loch(new LochDim(1, 1, true), new LochDim(1, 1, true), null, leftxProp, (-1) * TopyProp, 0, 0));
                // From here on both groups share one list object, so on later calls the
                // ReferenceEquals check is true and no extra hole is added.
                aktiveAnkerGruppe.Loecher = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher;
                // Runs after the hole list is shared, so StandardMassketten and the two drawing
                // calls below work on the list built above.
                StandardMassketten();
                drawBeton(ref this.BetonPolygon, ref this.G2DCanvas, Colors.LightGray, 0.6, Colors.Gray);
                drawBetonRaender(ref this.BetonRaender, ref this.G2DCanvas, Colors.LightGray, 0.6, Colors.LightGray);
                // LostFocusXY is cleared once a key has been fully handled.
                LostFocusXY = false;

            }
        }
        /// <summary>
        /// Walks up the visual tree from the clicked element to the nearest TextBox. If the source
        /// is not a UIElement or no TextBox encloses it, nothing happens.
        /// </summary>
        private void XCoordinateTextBox1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject dep = e.OriginalSource as UIElement;

            while ((dep != null) && !(dep is System.Windows.Controls.TextBox))
                dep = System.Windows.Media.VisualTreeHelper.GetParent(dep);

            if (dep != null)
            {
                System.Windows.Controls.TextBox tb = (System.Windows.Controls.TextBox)dep;
                // Only a click that brings focus is handled. Marking it handled keeps the
                // TextBox's own mouse handling from placing the caret, so whatever happens on
                // focus is not undone by the click.
                if (!tb.IsKeyboardFocusWithin)
                {
                    tb.Focus();
                    e.Handled = true;
                }
            }

        }
        /// <summary>
        /// Uses OriginalSource, so it also works when attached on a container; events from anything
        /// other than a TextBox are ignored.
        /// </summary>
        private static void SelectAllText(object sender, RoutedEventArgs e)
        {
            var ss = e.OriginalSource as System.Windows.Controls.TextBox;
            if (ss != null)
            {
                ss.SelectAll();
            }
        }

    }
}
