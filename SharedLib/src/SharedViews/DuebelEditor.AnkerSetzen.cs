/*
 * Places, drags, converts and deletes anchor shapes on the 2D editor canvas. Ankersetzten builds a
 * Duebel2D at the stored mouse point and gives it the next id after the highest one in
 * Coordinatelist. It keeps the parallel lists Coordinatelist, DuebelListe2D, textBoxes, lochPunkte
 * and the active group's Loecher in step, and it grows per-side overshoot values before the
 * concrete outline is redrawn. The left-button handlers start and end a drag by capturing and
 * releasing the mouse, and they run ToLanglochByPosition to turn round holes into slotted holes
 * when they line up with a horizontal or vertical slot. The right-button handler deletes an
 * anchor. Most paths rely on the same list index naming the same anchor in every parallel list, so
 * an add or remove at one index must be repeated in the others.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SharedLib;
using SharedLib.Backend;
using SharedLib.Backend.Editoren;
using SharedLib.Backend.Editoren.Editor2D;
using SharedLib.Models;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaction logic for DuebelEditor.xaml
    /// </summary>
    public partial class DuebelEditor : Window
    {
        /// <summary>
        /// Erstellen eines Anker der an der Anzeichnungsposition Gesetzt wird.
        /// Dabei werden wichtige Werte zum setzten, sowie Backendwerte wie die längen an den Massketten
        /// und die Überprüfung ob die Koordinaten ausserhalb des Bereiches liegen, bestimmt bzw überprüft  
        /// </summary>
        private void Ankersetzten()
        {
            // The anchor is a round Duebel2D whose width and height are both DurchmesserAnker,
            // with a white outline, built from the editor's current id, coordinate, size and
            // colour fields.
            Duebel2D Anker = new Duebel2D(this.duebel2Did, this.duebel2DXCoords, this.duebel2DYCoords, this.width, this.height, this.duebelColor)
            {
                Stroke = Brushes.White,
                StrokeThickness = 0.8,
                Height = DurchmesserAnker,
                Width = DurchmesserAnker
            };
            // The new id is the highest existing id plus one, so ids 0, 1 and 4 give 5 even though
            // 2 and 3 are free. Coordinatelist must hold at least one entry, because Last() throws
            // InvalidOperationException on an empty sequence. Adding "" turns the number into the
            // Uid string.
            Anker.Uid = viewModel.Coordinatelist.OrderBy(t => t.id).Last().id + 1 + "";
            // Duebel2Did repeats the Uid as a number, so lookups by Uid on the canvas and lookups
            // by Id in Coordinatelist refer to the same anchor.
            Anker.Duebel2Did = Convert.ToInt32(Anker.Uid);
            Koordinatenachsen.Children.Add(Anker);
            // The first point added is the raw canvas mouse position. The points added in the loop
            // below are the group's hole positions in model coordinates.
            lochPunkte.Add(new Point(scrollMousePoint.X, scrollMousePoint.Y));

            // After the loop, the anchor's Duebel2DXCoords and Duebel2DYCoords hold the position
            // of the last hole in the group. With no holes, they keep the values from the
            // constructor.
            foreach (Loch item in aktiveAnkerGruppe.Loecher)
            {
                lochPunkte.Add(new Point(item.X, item.Y));
                Anker.Duebel2DXCoords = item.X;
                Anker.Duebel2DYCoords = item.Y;
            }

            // Converts the top-left mouse point into model coordinates measured from the canvas
            // centre, with a half-diameter correction and Y pointing up. For example, with width
            // 1000, diameter 20 and mouse X 600, the result is ((500 - 10) - 600) * -1 = 110. With
            // height 800 and mouse Y 300, the result is (400 - 10) - 300 = 90, which is above the
            // centre.
            double xKoordinate = ((G2DCanvas.Width / 2 - DurchmesserAnker / 2) - (scrollMousePoint.X)) * -1;
            double yKoordinate = (G2DCanvas.Height / 2 - DurchmesserAnker / 2) - scrollMousePoint.Y;

            this.AnchorCounter = this.AnchorCounter++;
            {
                viewModel.ListXPoint = xKoordinate;
                viewModel.ListYPoint = yKoordinate;

                // The anchor and its coordinate entry are appended at the end of their lists, so
                // both sit at the same index. Setting rundloch marks the entry as a round hole,
                // which ToLanglochByPosition requires before it will convert that entry.
                DuebelListe2D.Add(Anker);
                viewModel.Coordinatelist.Add(new Coordinates(xKoordinate, yKoordinate, Anker.Duebel2Did));
                viewModel.Coordinatelist[viewModel.Coordinatelist.Count - 1].rundloch = true;

                // The hole stores Y with the sign flipped (-yKoordinate), unlike Coordinatelist,
                // which keeps the upward value.
                aktiveAnkerGruppe.Loecher.Add(new Loch(new LochDim(1, 1, true), new LochDim(1, 1, true), null, xKoordinate, -1 * yKoordinate, 0, 0));

                // uniqueI advances once for each anchor shape created here and in
                // ToLanglochByPosition.
                this.uniqueI++;
                // The mouse point becomes the shape's top-left corner, which is why the model
                // coordinates above subtract half the diameter.
                Anker.SetValue(Canvas.LeftProperty, scrollMousePoint.X);
                Anker.SetValue(Canvas.TopProperty, scrollMousePoint.Y);
                // The tooltip and the label show the id counted from one, so id 5 is shown as 6.
                Anker.ToolTip = (Anker.Duebel2Did + 1).ToString();


                // The raw canvas position is stored twice: in the view model and in the
                // RealSetAnker fields that the four edge checks below read.
                viewModel.RealAnkerSetX = scrollMousePoint.X;
                viewModel.RealAnkerSetY = scrollMousePoint.Y;

                //2D Editor Beton
                RealSetAnkerX = viewModel.RealAnkerSetX;
                RealSetAnkerY = viewModel.RealAnkerSetY;

                //bestimmung der Beton erhschung bei erstzung

                //rechts
                if (RealSetAnkerX > SmallestX + RWidht)
                {
                    // Right edge: the point lies past SmallestX + RWidht, and the overshoot plus a
                    // 100 margin is recorded. For example, with SmallestX 50, RWidht 400 and X
                    // 470, the result is 470 + 100 - 450 = 120. DifferenzRechts2 keeps the largest
                    // value seen so far, so a later, smaller overshoot does not reduce it.
                    mustChangeSizeRight = true;
                    DifferenzRechts = RealSetAnkerX + 100 - (SmallestX + RWidht);
                    if (DifferenzRechts >= DifferenzRechts2)
                    {
                        DifferenzRechts2 = DifferenzRechts;
                    }
                }
                //links
                if (RealSetAnkerX < SmallestX)
                {
                    // Left edge: for example, with SmallestX 50 and X 20, the result is 50 - 20 +
                    // 100 = 130. DifferenzLinks2 keeps the largest value seen so far.
                    mustChangeSizeLeft = true;
                    DifferenzLinks = (SmallestX) - RealSetAnkerX + 100;
                    if (DifferenzLinks >= DifferenzLinks2)
                    {
                        DifferenzLinks2 = DifferenzLinks;
                    }
                }
                //oben
                if (RealSetAnkerY < (SmallestY + 100))
                {
                    // Top edge: the threshold is SmallestY + 100, so any point within 100 of the
                    // top triggers the check. For example, with SmallestY 50 and Y 120, the result
                    // is 150 - 120 = 30.
                    mustChangeSizeTop = true;
                    DifferenzOben = (SmallestY + 100) - RealSetAnkerY;
                    if (DifferenzOben >= DifferenzOben2)
                    {
                        DifferenzOben2 = DifferenzOben;
                    }
                }
                //unten
                if (RealSetAnkerY > (SmallestY - 100 + Rheight))
                {
                    // Bottom edge: the check fires once Y exceeds SmallestY + Rheight - 100, but
                    // the difference is measured against SmallestY + Rheight, so it can be
                    // negative. For example, with SmallestY 50, Rheight 400 and Y 420, the
                    // difference is 420 - 450 = -30, which then becomes (-30 + 100) * -1 = -70.
                    mustChangeSizeBottom = true;
                    DifferenzUnten = (RealSetAnkerY) - (SmallestY + Rheight);

                    if (DifferenzUnten > -100)
                    {
                        // The margin is added and the result is stored as a negative
                        // value. For example, an overshoot of 30 becomes -130.
                        DifferenzUnten = (DifferenzUnten + 100) * -1;
                    }
                    // The bottom values are negative, so the smaller, more negative value is kept,
                    // which is the larger enlargement.
                    if (DifferenzUnten <= DifferenzUnten2)
                    {
                        DifferenzUnten2 = DifferenzUnten;
                    }
                }

                // The label is a TextBlock that is not added to the canvas itself. It is drawn
                // into the anchor's Fill through the BitmapCacheBrush below.
                Anker.TextBox = new TextBlock();

                Anker.TextBox.Text = (Anker.Duebel2Did + 1).ToString();
                Anker.TextBox.Foreground = Brushes.White;
                Anker.TextBox.Background = Brushes.RoyalBlue;
                Anker.TextBox.Padding = new Thickness(1.5);
                Anker.TextBox.FontFamily = new FontFamily("Arial");
                Anker.TextBox.FontSize = 6;


                // activeTextBlock ends up as the anchor's own label, replacing the block created
                // the line before. Its Uid is the id without the +1, because
                // EditorDuebel_MouseLeftButtonDown compares it with Coordinatelist Ids. It is
                // appended at the same end index as the other lists.
                activeTextBlock = new TextBlock();
                activeTextBlock = Anker.TextBox;
                activeTextBlock.Uid = Anker.Duebel2Did.ToString();
                textBoxes.Add(activeTextBlock);

                BitmapCacheBrush myBitmapcachebrush1 = new BitmapCacheBrush();
                myBitmapcachebrush1.BitmapCache = new BitmapCache();
                // The cached label is rendered at a scale of 1000 so the 6-point text remains
                // sharp when the brush scales it to the anchor's size. The slot shapes in
                // ToLanglochByPosition use 100.
                myBitmapcachebrush1.BitmapCache.RenderAtScale = 1000;
                myBitmapcachebrush1.Target = activeTextBlock;
                myBitmapcachebrush1.BitmapCache.SnapsToDevicePixels = true;
                Anker.Fill = myBitmapcachebrush1;
            }
            // The largest overshoot kept for each side is passed to the view model before the
            // concrete polygon and its edges are redrawn.
            viewModel.DifferenzLinks = DifferenzLinks2;
            viewModel.DifferenzRechts = DifferenzRechts2;
            viewModel.DifferenzOben = DifferenzOben2;
            viewModel.DifferenzUnten = DifferenzUnten2;


            drawBeton(ref BetonPolygon, ref G2DCanvas, Colors.LightGray, 0.6, Colors.Gray);

            drawBetonRaender(ref BetonRaender, ref G2DCanvas, Colors.LightGray, 0.6, Colors.LightGray);

            // The anchor receives two MouseMove handlers, one for the background grid and one for
            // dragging. It also receives the button handlers that start and end a drag or delete
            // the anchor. After that, the dimension chains are redrawn.
            Anker.MouseMove += new MouseEventHandler(HintergrundRaster_MouseMove);
            Anker.MouseRightButtonDown += new MouseButtonEventHandler(EditorDuebel_MouseRightButtonDown);
            Anker.MouseLeftButtonDown += new MouseButtonEventHandler(EditorDuebel_MouseLeftButtonDown);
            Anker.MouseLeftButtonUp += new MouseButtonEventHandler(EditorDuebel_MouseLeftButtoUp);
            Anker.MouseMove += new MouseEventHandler(EditorDuebel_Mouse_Move);
            EditorDuebelMove = EditorDuebel;
            StandardMassketten();
            return;
        }

        /// <summary>
        /// Beenden des ziehen's des Ankers
        /// Dabei werden die Längen für die Massketten aktualisiert und neu gezeichnet
        /// </summary>
        private void EditorDuebel_MouseLeftButtoUp(object sender, MouseButtonEventArgs e)
        {
            // OriginalSource is cast to Shape without a check, so a release over a non-shape
            // element throws InvalidCastException.
            AusgewaehlterAnker = (Shape)e.OriginalSource;
            Shape rechteck = (Shape)e.OriginalSource;
            Shape Anker2S = (Shape)e.OriginalSource;
            // DefaulMasketten returns the dimension chains to their default form. Clearing
            // leftpressedAnkerMove ends the drag state that EditorDuebel_MouseLeftButtonDown set.
            DefaulMasketten = true;
            this.leftpressedAnkerMove = false;

            if (!leftpressedAnkerMove)
            {
                leftpressedAnkerMove = false;
                // The condition always holds because the flag was just cleared, so the event is
                // always marked handled and is not routed further to parent elements.
                e.Handled = true;
            }

            _isRectDragInProg = false;

            // Releases the capture taken in EditorDuebel_MouseLeftButtonDown, so later mouse
            // events reach other elements again.
            Anker2S.ReleaseMouseCapture();

            // Release point relative to the canvas centre, with Y pointing up, and without the
            // half-diameter correction used in Ankersetzten. For example, with width 1000 and X
            // 620, the result is 120.
            double xKoordinate = ((G2DCanvas.Width / 2 - e.GetPosition(G2DCanvas).X) * -1);
            double yKoordinate = G2DCanvas.Height / 2 - e.GetPosition(G2DCanvas).Y;
            var ID = Convert.ToInt32(Anker2S.ToolTip);
            {
                viewModel.YCoordinate = yKoordinate;
                viewModel.XCoordinate = xKoordinate;
            }
            // After the view model has the new position, the following run in this order: slot
            // conversion, the standard dimension chains, the inner chains, and CanChangeTextbox.
            ToLanglochByPosition();
            StandardMassketten();
            InnereMaskettenDraw();
            CanChangeTextbox();
            // Afterwards aktiveAnkerGruppe.Loecher points to the selected group's hole list, the
            // same list that ToLanglochByPosition and the delete handler change.
            aktiveAnkerGruppe.Loecher = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher;
        }

        /// <summary>
        /// Ändern eines Ankerloch's zum Langloch
        /// </summary>
        private void ToLanglochByPosition()
        {
            // Compares every ordered pair of entries with different ids, where entry A is already
            // a slot (not round) and entry i is still round. Entry i becomes a horizontal slot if
            // its X matches A's and A is horizontal. It becomes a vertical slot if its Y matches
            // A's and A is vertical. Each conversion removes entry i and inserts a new one at the
            // same index, so Count stays the same while the loops run.
            for (int A = 0; A <= viewModel.Coordinatelist.Count - 1; A++)
            {
                for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                {
                    if (viewModel.Coordinatelist[A].id != viewModel.Coordinatelist[i].id && !viewModel.Coordinatelist[A].rundloch && viewModel.Coordinatelist[i].rundloch)
                    {
                        // Both X values pass through TruncateFunction as strings and are parsed
                        // back to double before the exact comparison.
                        double coordsA = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[A].xCoordinate.ToString()));
                        double coordsB = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[i].xCoordinate.ToString()));
                        if (coordsB == coordsA && viewModel.Coordinatelist[A].horizontal)
                        {
                            //Von Rundloch zu Langloch ändern
                            MainViewModel MainVM2 = sharedMainWindow.mainViewModel;
                            // The slot's length and width come from the main view model. For a
                            // horizontal slot, Breite takes the length and Hoehe takes the
                            // diameter. Loecher[i] is addressed by the same index as
                            // Coordinatelist, so both lists must hold the holes in the same order.
                            var laengeRund = MainVM2.LaengeLangloch;
                            var durchmesserRund = MainVM2.DurchmesserRundloch;
                            double xCoord = 0;
                            double yCoord = 0;
                            int id = 0;
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Rund = false;
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Breite = laengeRund;
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe = durchmesserRund;
                            viewModel.Coordinatelist[i].rundloch = false;

                            // Matching canvas children are collected first and removed in a second
                            // loop, so Children is not changed while it is being enumerated.
                            Collection<UIElement> SelectedElementsByTagn = new Collection<UIElement>();
                            foreach (UIElement element in Koordinatenachsen.Children)
                            {
                                // Canvas children are found by a Uid equal to the id of the
                                // entry at list index i.
                                if (Regex.IsMatch(element.Uid, @"^\d+") && element.Uid == viewModel.Coordinatelist[i].id.ToString())
                                {
                                    SelectedElementsByTagn.Add(element);
                                }
                            }
                            foreach (UIElement element in SelectedElementsByTagn)
                            {
                                Koordinatenachsen.Children.Remove(element);
                            }

                            // The position and id are saved before the entry is removed, so the
                            // replacement created below can take them over at the same index i.
                            xCoord = viewModel.Coordinatelist[i].xCoordinate;
                            yCoord = viewModel.Coordinatelist[i].yCoordinate;
                            id = viewModel.Coordinatelist[i].id;

                            viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[i]);
                            DuebelListe2D.RemoveAt(i);


                            // The slot is a rectangle with rounded ends. The corner radius is half
                            // the shorter side, so length 20 and diameter 8 give radius 4. If the
                            // two are equal, the radius stays 0.
                            Rectangle editorduebel = new Rectangle();

                            editorduebel.Stroke = Brushes.White;
                            editorduebel.StrokeThickness = 0.8;
                            editorduebel.Fill = Brushes.RoyalBlue;
                            editorduebel.Height = durchmesserRund;
                            editorduebel.Width = laengeRund;
                            editorduebel.Width = laengeRund;
                            editorduebel.Height = durchmesserRund;
                            var radius = 0.0;
                            if (durchmesserRund < laengeRund)
                            {
                                radius = durchmesserRund / 2;
                            }

                            if (durchmesserRund > laengeRund)
                            {
                                radius = laengeRund / 2;
                            }
                            editorduebel.RadiusX = radius;
                            editorduebel.RadiusY = radius;

                            // Unlike the first point added in Ankersetzten, this point is in model
                            // coordinates, not canvas pixels. AnchorCounter is set to the current
                            // number of holes in the group.
                            lochPunkte.Add(new Point(xCoord, yCoord));
                            AnchorCounter = aktiveAnkerGruppe.Loecher.Count;


                            // A new Coordinates entry replaces the removed one at index i.
                            // ResetItem raises ListChanged for that position, and the horizontal
                            // flag is then set on the new entry.
                            viewModel.Coordinatelist.Insert(i, new Coordinates(xCoord, yCoord, id));

                            viewModel.Coordinatelist.ResetItem(i);

                            viewModel.Coordinatelist[i].horizontal = true;

                            // Detaching before attaching keeps OnBindingListChanged subscribed
                            // exactly once, however many conversions run.
                            viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
                            viewModel.Coordinatelist.ListChanged += OnBindingListChanged;

                            uniqueI++;

                            // Model coordinates back to canvas pixels: the canvas centre plus X,
                            // minus half the slot size, with Y flipped. For example, on a 1000 x
                            // 800 canvas with a 20 x 8 slot at (110, 90), left is 500 - 10 + 110 =
                            // 600 and top is 400 - 4 - 90 = 306.
                            double canvasLeft = G2DCanvas.Width / 2 - laengeRund / 2 + xCoord;
                            double canvasTop = G2DCanvas.Height / 2 - durchmesserRund / 2 + (yCoord * -1);

                            Canvas.SetLeft(editorduebel, canvasLeft);
                            Canvas.SetTop(editorduebel, canvasTop);

                            // The Uid keeps the zero-based id, so the Uid lookups on the canvas
                            // and the right-click delete still find the new shape. The tooltip
                            // shows the id plus one.
                            editorduebel.ToolTip = (id + 1).ToString();
                            viewModel.TextDuebelID = (id + 1).ToString();
                            editorduebel.Uid = id.ToString();

                            // In this branch the label is used only for the fill brush, and
                            // textBoxes is left unchanged.
                            activeTextBlock = new TextBlock();

                            activeTextBlock.Foreground = Brushes.White;
                            activeTextBlock.Background = Brushes.RoyalBlue;
                            // The wider side gets the larger padding, so a horizontal slot pads
                            // left and right and a vertical slot pads top and bottom.
                            if (durchmesserRund < laengeRund)
                            {
                                activeTextBlock.Padding = new Thickness(4, 1, 4, 1);
                            }
                            else
                            {
                                activeTextBlock.Padding = new Thickness(1.5, 4, 1.5, 4);

                            }
                            activeTextBlock.FontSize = 6;
                            activeTextBlock.FontFamily = new FontFamily("Arial");


                            activeTextBlock.Text = (id + 1).ToString();

                            BitmapCacheBrush myBitmapcachebrush1 = new BitmapCacheBrush();
                            myBitmapcachebrush1.BitmapCache = new BitmapCache();
                            myBitmapcachebrush1.BitmapCache.RenderAtScale = 100;
                            myBitmapcachebrush1.Target = activeTextBlock;
                            myBitmapcachebrush1.BitmapCache.SnapsToDevicePixels = true;
                            editorduebel.Fill = myBitmapcachebrush1;
                            // Inserting at index i of Children sets the slot's position in the
                            // canvas drawing order. Inserting into DuebelListe2D at i restores the
                            // index alignment with Coordinatelist.
                            Koordinatenachsen.Children.Insert(i, editorduebel);

                            DuebelListe2D.Insert(i, editorduebel);

                            // The slot receives the same right-click, drag and release handlers as
                            // an anchor, but not the background-grid MouseMove handler.
                            editorduebel.MouseRightButtonDown += new MouseButtonEventHandler(EditorDuebel_MouseRightButtonDown);
                            editorduebel.MouseRightButtonDown += new MouseButtonEventHandler(EditorDuebel_MouseRightButtonDown);
                            editorduebel.MouseLeftButtonDown += new MouseButtonEventHandler(EditorDuebel_MouseLeftButtonDown);
                            editorduebel.MouseLeftButtonUp += new MouseButtonEventHandler(EditorDuebel_MouseLeftButtoUp);
                            editorduebel.MouseLeftButtonUp += new MouseButtonEventHandler(EditorDuebel_MouseLeftButtoUp);
                            editorduebel.MouseMove += new MouseEventHandler(EditorDuebel_Mouse_Move);


                        }
                        // The Y check reads Coordinatelist[i] again, which may already be the
                        // replacement entry inserted by the X branch above.
                        coordsA = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[A].yCoordinate.ToString()));
                        coordsB = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[i].yCoordinate.ToString()));
                        // Vertical slot: compared with the horizontal branch, the two sizes are
                        // swapped, so Breite takes the diameter and Hoehe takes the length.
                        if (coordsB == coordsA && viewModel.Coordinatelist[A].vertikal)
                        {//Von Rundloch zu Langloch ändern
                            MainViewModel MainVM2 = sharedMainWindow.mainViewModel;
                            var laengeRund = MainVM2.LaengeLangloch;
                            var durchmesserRund = MainVM2.DurchmesserRundloch;
                            double xCoord = 0;
                            double yCoord = 0;
                            int id = 0;
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Rund = false;
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Breite = durchmesserRund;
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe = laengeRund;
                            viewModel.Coordinatelist[i].rundloch = false;

                            Collection<UIElement> SelectedElementsByTagn = new Collection<UIElement>();
                            foreach (UIElement element in Koordinatenachsen.Children)
                            {
                                if (Regex.IsMatch(element.Uid, @"^\d+") && element.Uid == viewModel.Coordinatelist[i].id.ToString())
                                {
                                    SelectedElementsByTagn.Add(element);
                                }
                            }
                            foreach (UIElement element in SelectedElementsByTagn)
                            {
                                Koordinatenachsen.Children.Remove(element);
                            }

                            xCoord = viewModel.Coordinatelist[i].xCoordinate;
                            yCoord = viewModel.Coordinatelist[i].yCoordinate;
                            id = viewModel.Coordinatelist[i].id;

                            viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[i]);
                            DuebelListe2D.RemoveAt(i);


                            Rectangle editorduebel = new Rectangle();

                            editorduebel.Stroke = Brushes.White;
                            editorduebel.StrokeThickness = 0.8;
                            editorduebel.Fill = Brushes.RoyalBlue;
                            // Height takes the slot length and Width the diameter, which stands
                            // the shape upright.
                            editorduebel.Height = laengeRund;
                            editorduebel.Width = durchmesserRund;
                            editorduebel.Width = durchmesserRund;
                            editorduebel.Height = laengeRund;
                            var radius = 0.0;
                            if (durchmesserRund < laengeRund)
                            {
                                radius = durchmesserRund / 2;
                            }

                            if (durchmesserRund > laengeRund)
                            {
                                radius = laengeRund / 2;
                            }
                            editorduebel.RadiusX = radius;
                            editorduebel.RadiusY = radius;

                            lochPunkte.Add(new Point(xCoord, yCoord));
                            AnchorCounter = aktiveAnkerGruppe.Loecher.Count;


                            viewModel.Coordinatelist.Insert(i, new Coordinates(xCoord, yCoord, id));

                            viewModel.Coordinatelist.ResetItem(i);

                            viewModel.Coordinatelist[i].vertikal = true;

                            viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
                            viewModel.Coordinatelist.ListChanged += OnBindingListChanged;

                            uniqueI++;

                            // The centring offsets are swapped to match: half the diameter
                            // horizontally and half the length vertically.
                            double canvasLeft = G2DCanvas.Width / 2 - durchmesserRund / 2 + xCoord;
                            double canvasTop = G2DCanvas.Height / 2 - laengeRund / 2 + (yCoord * -1);

                            Canvas.SetLeft(editorduebel, canvasLeft);
                            Canvas.SetTop(editorduebel, canvasTop);

                            editorduebel.ToolTip = (id + 1).ToString();
                            viewModel.TextDuebelID = (id + 1).ToString();
                            editorduebel.Uid = id.ToString();


                            activeTextBlock = new TextBlock();

                            // The textBoxes entry at index i is replaced by this label, so the
                            // selection highlighting by index in EditorDuebel_MouseLeftButtonDown
                            // colours the new shape.
                            activeTextBlock.Text = (id + 1).ToString();
                            // textBoxes is addressed by list position, the same as
                            // Coordinatelist.
                            textBoxes.RemoveAt(i);
                            activeTextBlock.Uid = editorduebel.Uid.ToString();
                            textBoxes.Insert(i, activeTextBlock);
                            textBoxes[i].Background = Brushes.RoyalBlue;
                            textBoxes[i].Foreground = Brushes.White;
                            if (durchmesserRund < laengeRund)
                            {
                                activeTextBlock.Padding = new Thickness(4, 1, 4, 1);
                            }
                            else
                            {
                                activeTextBlock.Padding = new Thickness(1.5, 4, 1.5, 4);

                            }
                            activeTextBlock.FontSize = 6;
                            activeTextBlock.FontFamily = new FontFamily("Arial");


                            BitmapCacheBrush myBitmapcachebrush2 = new BitmapCacheBrush();
                            myBitmapcachebrush2.BitmapCache = new BitmapCache();
                            myBitmapcachebrush2.BitmapCache.RenderAtScale = 100;
                            myBitmapcachebrush2.Target = activeTextBlock;
                            myBitmapcachebrush2.BitmapCache.SnapsToDevicePixels = true;
                            editorduebel.Fill = myBitmapcachebrush2;
                            Koordinatenachsen.Children.Insert(i, editorduebel);

                            DuebelListe2D.Insert(i, editorduebel);

                            editorduebel.MouseRightButtonDown += new MouseButtonEventHandler(EditorDuebel_MouseRightButtonDown);
                            editorduebel.MouseRightButtonDown += new MouseButtonEventHandler(EditorDuebel_MouseRightButtonDown);
                            editorduebel.MouseLeftButtonDown += new MouseButtonEventHandler(EditorDuebel_MouseLeftButtonDown);
                            editorduebel.MouseLeftButtonUp += new MouseButtonEventHandler(EditorDuebel_MouseLeftButtoUp);
                            editorduebel.MouseMove += new MouseEventHandler(EditorDuebel_Mouse_Move);

                        }
                    }
                }
            }
        }


        /// <summary>
        /// Anfang des ziehens eines Ankers
        /// </summary>
        private void EditorDuebel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The cast runs before the "is Shape" check below, so a non-shape source throws here.
            MarkierenSwitch = false;
            Shape rechteck = (Shape)e.OriginalSource;
            // Only a shape with equal sides, meaning a round anchor, is reset to the anchor
            // diameter. Slots keep their size.
            if (rechteck.ActualWidth == rechteck.ActualHeight)
            {

                rechteck.Height = DurchmesserAnker;
                rechteck.Width = DurchmesserAnker;
            }

            if (e.OriginalSource is Shape)
            {
                // The Uid must parse as an integer, or Convert.ToInt32 throws FormatException.
                var test2 = Convert.ToInt32(((Shape)e.OriginalSource).Uid);

                // Every label is reset to blue on white, and the label at the index of the clicked
                // id turns dark red, but only if its Uid matches that id. textBoxes must have at
                // least as many entries as Coordinatelist.
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {
                    textBoxes[i].Background = Brushes.RoyalBlue;
                    textBoxes[i].Foreground = Brushes.White;

                    if (test2 == viewModel.Coordinatelist[i].Id)
                    {
                        if (viewModel.Coordinatelist[i].Id.ToString().Equals(textBoxes[i].Uid))
                        {
                            textBoxes[i].Background = Brushes.DarkRed;
                        }
                    }
                }
            }

            MainViewModel MainVM = sharedMainWindow.mainViewModel;

            // In slot-editing mode a click shows conversion buttons instead of starting a drag.
            if (LanglochEditor)
            {
                Shape Anker = (Shape)e.OriginalSource;
                this.ShapeInfos = (Shape)e.OriginalSource;

                bool rundloch = false;
                int AnkerID;
                int.TryParse(Anker.Uid, out AnkerID);
                // If ids were repeated, the last matching entry would decide the rundloch flag.
                for (int i = 0; i < viewModel.Coordinatelist.Count(); i++)
                {
                    if (AnkerID == viewModel.Coordinatelist[i].Id)
                    {
                        rundloch = viewModel.Coordinatelist[i].rundloch;
                    }
                }
                // For a round hole, the buttons are placed around where a horizontal slot centred
                // on the hole would begin.
                if (rundloch)
                {
                    double xCoord = 0;
                    double yCoord = 0;

                    var laengeRund = MainVM.LaengeLangloch;
                    var durchmesserRund = MainVM.DurchmesserRundloch;
                    //ID auslesen
                    for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                    {

                        if (AnkerID == viewModel.Coordinatelist[i].Id)
                        {
                            xCoord = viewModel.Coordinatelist[i].xCoordinate;
                            yCoord = viewModel.Coordinatelist[i].yCoordinate;
                            break;
                        }
                    }

                    double xCoorda = G2DCanvas.Width / 2 - laengeRund / 2 + xCoord;
                    double yCoorda = G2DCanvas.Height / 2 - durchmesserRund / 2 + (yCoord * -1);

                    int index = 0;
                    // This loop checks list entries from the start, not the clicked anchor. Round
                    // entries make both buttons visible, and the first horizontal or vertical
                    // entry hides the other button and stops the loop. For example, the list
                    // [round, horizontal] first shows both buttons, then hides the vertical one.
                    // If no entry carries any of the three flags, the visibility stays as it was.
                    foreach (Coordinates thisI in viewModel.Coordinatelist)
                    {
                        var SelectedArea = viewModel.Coordinatelist[index].horizontal;
                        if (SelectedArea)
                        {
                            BTNLanglochVertikal.Visibility = Visibility.Hidden;
                            BTNLanglochHorizontal.Visibility = Visibility.Visible;
                            break;
                        }
                        else if (viewModel.Coordinatelist[index].vertikal)
                        {
                            BTNLanglochHorizontal.Visibility = Visibility.Hidden;
                            BTNLanglochVertikal.Visibility = Visibility.Visible;
                            break;
                        }
                        else if (viewModel.Coordinatelist[index].rundloch)
                        {
                            BTNLanglochHorizontal.Visibility = Visibility.Visible;
                            BTNLanglochVertikal.Visibility = Visibility.Visible;
                        }
                        index++;
                    }


                    // The vertical button goes 10 right and 10 below the computed corner, and the
                    // horizontal button goes 20 below that.
                    Canvas.SetTop(BTNLanglochVertikal, yCoorda + 10);
                    Canvas.SetTop(BTNLanglochVertikal, yCoorda + 10);
                    Canvas.SetLeft(BTNLanglochVertikal, xCoorda + 10);
                    Canvas.SetLeft(BTNLanglochHorizontal, xCoorda + 10);
                    Canvas.SetTop(BTNLanglochHorizontal, yCoorda + 30);

                }
                else
                {
                    // For a hole that is already a slot, the only button offered converts it back
                    // to round. It is placed with the horizontal slot sizes whichever way the slot
                    // runs.
                    double xCoord = 0;
                    double yCoord = 0;
                    for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                    {

                        if (AnkerID == viewModel.Coordinatelist[i].Id)
                        {
                            xCoord = viewModel.Coordinatelist[i].xCoordinate;
                            yCoord = viewModel.Coordinatelist[i].yCoordinate;
                            break;
                        }
                    }
                    var laengeRund = MainVM.LaengeLangloch;
                    var durchmesserRund = MainVM.DurchmesserRundloch;
                    double canvasLeft = G2DCanvas.Width / 2 - laengeRund / 2 + xCoord;
                    double canvasTop = G2DCanvas.Height / 2 - durchmesserRund / 2 + (yCoord * -1);

                    BTNLanglochZuRundloch.Visibility = Visibility.Visible;
                    Canvas.SetLeft(BTNLanglochZuRundloch, canvasLeft + 10);
                    Canvas.SetTop(BTNLanglochZuRundloch, canvasTop + 10);
                }
                // Marks that the inner arrows are not drawn in slot-editing mode. The drag branch
                // below sets the flag to true.
                this.ArrowInsideDraw = false;
            }
            else
            {
                Shape rechteck2 = (Shape)e.OriginalSource;
                if (rechteck2.ActualWidth == rechteck2.ActualHeight)
                {

                    rechteck2.Height = DurchmesserAnker;
                    rechteck2.Width = DurchmesserAnker;
                }

                // Drag mode: the shape captures the mouse so it keeps receiving move events when
                // the pointer leaves it, until EditorDuebel_MouseLeftButtoUp releases the capture.
                this.DefaulMasketten = false;
                this.leftpressedAnkerMove = true;
                if (leftpressedAnkerMove)
                {
                    _isRectDragInProg = true;
                    viewModel.IDClickedShape = rechteck2.Uid;
                    rechteck2.CaptureMouse();

                    // ShapesPositionXY is the shape's centre: its visual offset plus half its
                    // size. For example, an offset of (590, 390) and size 20 x 20 give (600, 400).
                    var shapesTransformPosition = VisualTreeHelper.GetOffset((Shape)e.OriginalSource);
                    Point shapePosition = new Point(shapesTransformPosition.X, shapesTransformPosition.Y);
                    viewModel.ClickedAnchorH = rechteck2.ActualHeight;
                    viewModel.ClickedAnchorW = rechteck2.ActualWidth;



                    ShapesPositionXY.X = shapePosition.X + (rechteck2.ActualWidth / 2);
                    ShapesPositionXY.Y = shapePosition.Y + (rechteck2.ActualHeight / 2);


                    var ID = Convert.ToInt32(rechteck2.ToolTip);
                    // The view-model coordinates are set to zero while dragging.
                    // EditorDuebel_MouseLeftButtoUp sets the release position.
                    viewModel.YCoordinate = 0;
                    viewModel.XCoordinate = 0;
                }
                this.ArrowInsideDraw = true;
            }
            // The dimension chains and the label state are refreshed in both modes.
            StandardMassketten();
            InnereMaskettenDraw();
            CanChangeTextbox();



        }


        /// <summary>
        /// Ankerlöschen mithilfe der rechten Maustaste die auf den Anker geklickt wird.
        /// </summary>
        private void EditorDuebel_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Deleting only happens while more than one entry exists, so the last anchor can never
            // be removed this way.
            if (e.OriginalSource is Shape && viewModel.Coordinatelist.Count > 1)
            {
                var shape = e.OriginalSource as Shape;

                // The shape is removed from the canvas by reference. The lists are then cleared
                // at the index where the id matches; the group's hole list only if it has that
                // index, since an anchor placed in the editor may not be in it yet.
                Koordinatenachsen.Children.Remove(shape);

                // The loop removes the entry at the index whose Id matches the shape's Uid from
                // Coordinatelist, DuebelListe2D and textBoxes, keeping the three lists aligned.
                var test2 = Convert.ToInt32(shape.Uid);
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {

                    if (test2 == viewModel.Coordinatelist[i].Id)
                    {
                        viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[i]);
                        DuebelListe2D.RemoveAt(i);
                        textBoxes.Remove(this.textBoxes[i]);
                        if (i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count)
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.RemoveAt(i);
                    }
                }

                // After the removal the dimension chains are redrawn, and the method returns.
                StandardMassketten();
                return;
            }
        }
    }
}
