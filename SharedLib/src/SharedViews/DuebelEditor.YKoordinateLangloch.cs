/*
 * Commits typed hole coordinates in the anchor editor, switches slot-hole editing on and off, and
 * trims coordinate strings for comparison. On Enter or Tab in a coordinate box, the key handler
 * takes the row's values and places the row's hole shape on the canvas. It then records how far
 * the plate must grow and turns a round hole into a vertical slot when it lies on the same Y row
 * as a vertical slot. Afterwards it redraws the dimension chains and the concrete outline. The
 * handlers share state across several collections: viewModel.Coordinatelist, the label list
 * textBoxes, the shape list DuebelListe2D, the children of Koordinatenachsen and the selected
 * anchor group's Loecher. They address these by the same row index, so all of them must stay in
 * the same order.
 */
using SharedLib.ViewModels;
using System.Collections.Generic;
using System;
using System.Windows.Media;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Controls;
using SharedLib.Backend;
using System.Collections.ObjectModel;
using Point = System.Windows.Point;
using SharedLib.Models;
using System.Text.RegularExpressions;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace SharedLib.SharedViews
{
    public partial class DuebelEditor
    {
        /// <summary>
        /// Runs only for Return or Tab; any other key leaves every field unchanged. The local a
        /// holds the hole's height and b its width, and both feed the canvas placement below.
        /// </summary>
        private void YCoordinateTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            double a = 0, b = 0;
            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Tab)
            {
                // The source element's DataContext must be a Coordinates row; the cast throws for
                // any other bound object.
                var dataContext = (e.Source as FrameworkElement).DataContext;

                var boundObject = (dynamic)dataContext;
                var id = ((Coordinates)boundObject).Id;

                // The first commit on a different row takes that row's stored X and Y. A repeated
                // commit on the same row reads the typed text fields instead.
                if (TextBoxId != id)
                {
                    TextBoxId = ((Coordinates)boundObject).Id;

                    var textBox = e.OriginalSource as TextBox;
                    enteredPosition_Y = double.Parse(((Coordinates)(dynamic)dataContext).YCoordinate.ToString());
                    enteredPosition_X = double.Parse(((Coordinates)(dynamic)dataContext).XCoordinate.ToString());
                }
                else
                {
                    TextBoxId = ((Coordinates)boundObject).Id;

                    var textBox = e.OriginalSource as TextBox;
                    // If either text field fails to parse under the current culture, the handler
                    // returns before anything is moved or resized.
                    if (!double.TryParse(YCoordinatesTextBox, out double parsedY) || !double.TryParse(XCoordinatesTextBox, out double parsedX))
                    {
                        return;
                    }
                    enteredPosition_Y = parsedY;
                    enteredPosition_X = parsedX;

                }
    

                // The matching row's index is also used on Loecher, so both lists must be in the
                // same order. A slot takes a from ApLoch.Hoehe and b from ApLoch.Breite, and a
                // round hole uses DurchmesserAnker for both. If no row matches, a and b stay 0.
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {
                    if (TextBoxId == viewModel.Coordinatelist[i].Id)
                    {
                        if (viewModel.Coordinatelist[i].rundloch != true)
                        {
                            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Breite > sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe)
                            {
                                b = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Breite;
                                a = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe;
                            }
                            else
                            {
                                a = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe;
                                b = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Breite;
                            }
                        }
                        else
                        {
                            b = DurchmesserAnker;
                            a = DurchmesserAnker;
                        }
                    }
                }

                // Canvas origin is the centre and plate Y points up, so Y is subtracted; the
                // result is the shape's top-left corner. Example: canvas 1000×800, hole 20 high
                // and 40 wide, entered X=50 and Y=30 give Top 400−10−30=360 and Left
                // 500−20+50=530.
                scrollMousePoint.Y = G2DCanvas.Height / 2 - a / 2 - enteredPosition_Y;
                scrollMousePoint.X = G2DCanvas.Width / 2 - b / 2 + enteredPosition_X;

                var x = scrollMousePoint.X;
                var y = scrollMousePoint.Y;

                double SetValueX = viewModel.RealAnkerSetX = x;
                double SetValueY = viewModel.RealAnkerSetY = y;

                RealSetAnkerX = viewModel.RealAnkerSetX;
                RealSetAnkerY = viewModel.RealAnkerSetY;

                // Keeps a 100-unit margin to the right of the plate edge (SmallestX+RWidht).
                // Example: SmallestX=0, RWidht=500, X=450 gives DifferenzRechts 50.
                if (RealSetAnkerX + 100 > SmallestX + RWidht)
                {
                    mustChangeSizeRight = true;
                    DifferenzRechts = (RealSetAnkerX + 100) - (SmallestX + RWidht);

           
                    if (DifferenzRechts >= DifferenzRechts2)
                    {
                        DifferenzRechts2 = DifferenzRechts;
                    }
                }
                // Left margin: X=30 with SmallestX=0 gives DifferenzLinks 0−30+100=70.
                if (RealSetAnkerX < (SmallestX + 100))
                {
                    mustChangeSizeLeft = true;
                    DifferenzLinks = SmallestX - RealSetAnkerX + 100;

                    if (DifferenzLinks >= DifferenzLinks2)
                    {
                        DifferenzLinks2 = DifferenzLinks;
                    }
                }
                // Top margin works the same way, measured from SmallestY.
                if (RealSetAnkerY < SmallestY + 100)
                {
                    mustChangeSizeTop = true;
                    DifferenzOben = (SmallestY + 100) - RealSetAnkerY;
                    if (DifferenzOben >= DifferenzOben2)
                    {
                        DifferenzOben2 = DifferenzOben;
                    }
                }
                // Bottom growth is stored as a negative number. Example: SmallestY=0, Rheight=500,
                // Y=450 gives −50, which becomes −(−50+100)=−50. Y=550 gives 50, which becomes
                // −150.
                if (RealSetAnkerY > (SmallestY - 100 + Rheight))
                {
                    mustChangeSizeBottom = true;
                    DifferenzUnten = RealSetAnkerY - (SmallestY + Rheight);

                    if (DifferenzUnten > -100)
                    {
                        DifferenzUnten = (DifferenzUnten + 100) * (-1);
                    }

                    // Because the bottom value is negative, the smallest value is the largest
                    // growth.
                    if (DifferenzUnten <= DifferenzUnten2)
                    {
                        DifferenzUnten2 = DifferenzUnten;
                    }
                }

                // The "2" fields hold the largest growth found on any edit so far, so margins
                // passed to the view model only grow here.
                viewModel.DifferenzLinks = DifferenzLinks2;
                viewModel.DifferenzRechts = DifferenzRechts2;
                viewModel.DifferenzOben = DifferenzOben2;
                viewModel.DifferenzUnten = DifferenzUnten2;

                viewModel.Coordinatelist.ListChanged += OnBindingListChanged;
                ((UIElement)sender).MoveFocus(
                    new System.Windows.Input.TraversalRequest(
                        System.Windows.Input.FocusNavigationDirection.Next));
                // The mouse capture taken here is released in the matching loop below, after the
                // shape has been moved.
                activeRec.CaptureMouse();
                activeRec.Uid = ClickedClassID.ToString();
                leftxProp = x;
                TopyProp = y;


                viewModel.YCoordinate = enteredPosition_Y;
                viewModel.XCoordinate = enteredPosition_X;

                // activeRec.Uid was just set from ClickedClassID, so this conversion reads that
                // number back.
                UidToInt =System.Convert.ToInt32(activeRec.Uid);

                // Writes the entered position back into the row. The shape list is indexed by
                // TextBoxId, which is the row's id, so ids must equal positions in DuebelListe2D.
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {
                    var test = StandardAnker.Uid;
                    if (TextBoxId == viewModel.Coordinatelist[i].Id
                        )
                    {
                        viewModel.Coordinatelist[i].XCoordinate = viewModel.XCoordinate;
                        viewModel.Coordinatelist[i].YCoordinate = viewModel.YCoordinate;


                        List<Shape> tempAnkerlist = DuebelListe2D;
                        tempAnkerlist[TextBoxId].SetValue(
                            Canvas.LeftProperty,
                            x);
                        tempAnkerlist[TextBoxId].SetValue(
                            Canvas.TopProperty,
                            y);

                        _isRectDragInProg = false;
                        activeRec.ReleaseMouseCapture();
                        break;
                    }
                }

                // Checks every ordered pair of distinct rows where q is a slot and m is a round
                // hole. A match on the same Y row with q vertical turns hole m into a vertical
                // slot.
                for (int q = 0; q < viewModel.Coordinatelist.Count; q++)
                {
                    for (int m = 0; m < viewModel.Coordinatelist.Count; m++)
                    {
                        if (viewModel.Coordinatelist[q].id != viewModel.Coordinatelist[m].id)
                        {
                            if (!viewModel.Coordinatelist[q].rundloch)
                            {
                                if (viewModel.Coordinatelist[m].rundloch)
                                {
                                    var Vergleich = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[q].yCoordinate.ToString()));
                                    var Vergle2ich = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[m].yCoordinate.ToString()));
                                    if (Vergle2ich == Vergleich && viewModel.Coordinatelist[q].vertikal == true)
                                    {
                                        var danger = sharedMainWindow.mainViewModel;
                                        // The slot width takes the round-hole diameter and its
                                        // height the slot length, which makes it vertical in the
                                        // model and on the canvas.
                                        b = sharedMainWindow.mainViewModel.LaengeLangloch;
                                        a = sharedMainWindow.mainViewModel.DurchmesserRundloch;
                                        double SaveX = 0, Savey = 0;
                                        int ID = 0;
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[m].ApLoch.Rund = false;
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[m].ApLoch.Breite = a;
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[m].ApLoch.Hoehe = b;
                                        viewModel.Coordinatelist[m].rundloch = false;




                                        // Matching children are collected first and removed
                                        // afterwards, because changing Koordinatenachsen.Children
                                        // while enumerating it would throw.
                                        Collection<UIElement> uiElementsToRemove = new Collection<UIElement>();

                                        foreach (UIElement x_2 in Koordinatenachsen.Children)
                                        {
                                            // Only elements whose Uid starts with a digit are
                                            // anchor shapes. A Uid that equals the id of entry m
                                            // marks the shape of this hole.
                                            if (Regex.IsMatch(x_2.Uid, @"^\d+"))
                                            {
                                                if (x_2.Uid == viewModel.Coordinatelist[m].id.ToString())
                                                {
                                                    uiElementsToRemove.Add(x_2);
                                                }
                                            }
                                        }

                                        foreach (UIElement x_2 in uiElementsToRemove)
                                        {
                                            Koordinatenachsen.Children.Remove(x_2);
                                        }

                                        // Position and id are saved before the row is removed, so
                                        // the replacement row and shape keep them.
                                        SaveX = viewModel.Coordinatelist[m].xCoordinate;
                                        Savey = viewModel.Coordinatelist[m].yCoordinate;
                                        ID = viewModel.Coordinatelist[m].id;

                                        viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[m]);

                                        Rectangle RechteckExtra = new Rectangle();
                                        RechteckExtra.Stroke = Brushes.White;
                                        RechteckExtra.StrokeThickness = 0.8;
                                        RechteckExtra.Fill = Brushes.RoyalBlue;
                                        RechteckExtra.Height = b;
                                        RechteckExtra.Width = a;
                                        RechteckExtra.Width = a;
                                        RechteckExtra.Height = (b);
                                        double rX = 0;

                                        // The corner radius is half the shorter side, which gives
                                        // semicircular ends. Example: a=10 and b=30 give a radius
                                        // of 5. If a equals b, neither branch runs and the radius
                                        // stays 0.
                                        if (a < b)
                                        {
                                            rX = a / 2;
                                        }
                                        if (a > b)
                                        {
                                            rX = b / 2;
                                        }
                                        RechteckExtra.RadiusX = rX;
                                        RechteckExtra.RadiusY = rX;


                                        lochPunkte.Add(new Point(SaveX, Savey));
                                        AnchorCounter = aktiveAnkerGruppe.Loecher.Count;

                                        // Inserting the new row at m keeps Coordinatelist aligned
                                        // with textBoxes and DuebelListe2D. ResetItem refreshes
                                        // bindings for that row, and vertikal marks it for later
                                        // pair checks.
                                        viewModel.Coordinatelist.Insert(m, new Coordinates(SaveX, Savey, ID));
                                        viewModel.Coordinatelist.ResetItem(m);
                                        viewModel.Coordinatelist[m].vertikal = true;

                                        viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
                                        viewModel.Coordinatelist.ListChanged += OnBindingListChanged;


                                        uniqueI += 1;
                                        // Same centre-origin mapping as the placement above, with
                                        // Y negated. Example: canvas 1000×800, a=10, b=30,
                                        // SaveX=50, Savey=20 give Left 545 and Top 365.
                                        double x1 = G2DCanvas.Width / 2 - +a / 2 + SaveX;
                                        double y1 = G2DCanvas.Height / 2 - b / 2 + (Savey * -1);
                                        Canvas.SetLeft(RechteckExtra, x1);
                                        Canvas.SetTop(RechteckExtra, y1);
                                        // Ids start at 0, while labels and tooltips show them
                                        // starting at 1.
                                        RechteckExtra.ToolTip =(ID+1).ToString();
                                        viewModel.TextDuebelID = (ID + 1).ToString();
                                        RechteckExtra.Uid = ID.ToString();

                                        activeTextBlock = new System.Windows.Controls.TextBlock();
                                        activeTextBlock.Text = (ID+1).ToString();
                                        // The label at the same index is replaced so that
                                        // textBoxes stays index-aligned with Coordinatelist.
                                        textBoxes.RemoveAt(m);
                                        activeTextBlock.Uid = (RechteckExtra.Uid.ToString());
                                        textBoxes.Insert(m, activeTextBlock);
                                        textBoxes[m].Background = Brushes.RoyalBlue;
                                        textBoxes[m].Foreground = Brushes.White;

                                        // Padding is chosen by orientation so the number fits
                                        // inside a tall or a wide shape.
                                        if (a < b)
                                        {
                                            activeTextBlock.Padding = new System.Windows.Thickness(4, 1, 4, 1);
                                        }
                                        else
                                        {
                                            activeTextBlock.Padding = new System.Windows.Thickness(1.5, 4, 1.5, 4);
                                        }
                                        activeTextBlock.FontSize = 6;
                                        activeTextBlock.FontFamily = new System.Windows.Media.FontFamily("Arial");

                                        // The label is not added to the canvas. It is rendered
                                        // through a BitmapCacheBrush into the rectangle's fill,
                                        // and the high RenderAtScale keeps the text sharp when
                                        // zoomed.
                                        BitmapCacheBrush brush = new BitmapCacheBrush();
                                        brush.BitmapCache = new BitmapCache();
                                        brush.BitmapCache.RenderAtScale = 100;
                                        brush.Target = activeTextBlock;
                                        brush.BitmapCache.SnapsToDevicePixels = true;
                                        RechteckExtra.Fill = brush;

                                        // The new shape goes back in at child index m and slot m
                                        // of DuebelListe2D, replacing the removed round hole.
                                        Koordinatenachsen.Children.Insert(m, RechteckExtra);
                                        DuebelListe2D[m] = RechteckExtra;
                                        RechteckExtra.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
                                        RechteckExtra.MouseRightButtonDown += EditorDuebel_MouseRightButtonDown;
                                        RechteckExtra.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
                                        RechteckExtra.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
                                        RechteckExtra.MouseMove += EditorDuebel_Mouse_Move;


                                    }
                                }
                            }
                        }
                    }
                }

                // While the lists are separate, a placeholder hole with a 1×1 round size is added
                // at the new position. Y is negated back to plate coordinates.
                if (!ReferenceEquals(aktiveAnkerGruppe.Loecher, sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher))
                    aktiveAnkerGruppe.Loecher.Add(new Loch(new LochDim(1, 1, true), new LochDim(1, 1, true),
                        null, leftxProp, -1 * TopyProp));
                // After this assignment both references point to the same list, so the placeholder
                // above is added only while they differ.
                aktiveAnkerGruppe.Loecher = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher;
                // Dimension chains, concrete area and concrete edges are redrawn from the updated
                // positions.
                StandardMassketten();
                drawBeton(ref BetonPolygon, ref G2DCanvas, Colors.LightGray, 0.6, Colors.Gray);
                drawBetonRaender(ref BetonRaender, ref G2DCanvas, Colors.LightGray, 0.6, Colors.LightGray);

                LostFocusXY = false;
            }
        }

        private void YCoordinateText_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Turns slot editing on and decides which conversion buttons are visible, based on the
        /// hole shapes in the selected group. The bool properties set here control button
        /// visibility.
        /// </summary>
        private void LangLochAn(object sender, RoutedEventArgs e)
        {
            #region

            
            // Slot editing cannot run while marking is active, so the shape toggle is reset and
            // nothing else changes.
            if (TogglebuttonMarkieren.IsChecked == true)
            {
                TogglebuttonLochform.IsChecked = false;
                return;
            }

            LanglochEditor = true;


            bool rundLoch = false;
            bool EckigesLoch = false;
        
            // The inner loop scans all holes on each outer pass and never resets its flags, so
            // after the first pass they describe the whole group. If the group is empty, no
            // visibility flag is set.
            foreach (var _item in sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher)
            {
                for (int _i = 0; _i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count; _i++)
                {
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[_i].ApLoch.Rund == false)
                    {
                        EckigesLoch = true;
                    }
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[_i].ApLoch.Rund == true)
                    {
                        rundLoch = true;
                    }
                }
                // With any non-round hole, each hole adds buttons by its own shape: wider than
                // tall allows horizontal and back-to-round, taller than wide allows vertical and
                // back-to-round. A square adds nothing.
                if (EckigesLoch)
                {
                    if (_item.ApLoch.Breite > _item.ApLoch.Hoehe)
                    {
                        BTNLanglochHorizontalVisiblity = true;
                        BTNLanglochZuRundlochVisiblity = true;
                    }
                    if (_item.ApLoch.Breite < _item.ApLoch.Hoehe)
                    {
                        BTNLanglochVertikalVisiblity = true;
                        BTNLanglochZuRundlochVisiblity = true;
                    }
                }
                else if (EckigesLoch == false || rundLoch == true)
                {
                    BTNLanglochVertikalVisiblity = true;
                    BTNLanglochHorizontalVisiblity = true;
                }
            }
           

            
            // Outside marking mode the selection is cleared, every label gets the default colours
            // and the default dimension chains are drawn. textBoxes must have at least as many
            // entries as Coordinatelist.
            if (MarkiereAN == false)
            {
                AusgewaehlterAnker = null;
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {
                    textBoxes[i].Background = Brushes.RoyalBlue;
                    textBoxes[i].Foreground = Brushes.White;
                }


                DefaulMasketten = true;
                StandardMassketten();
            }



            #endregion
        }

        /// <summary>
        /// Turns slot editing off and restores default labels and dimension chains, as LangLochAn
        /// does when marking is off.
        /// </summary>
        private void LangLochAus(object sender, RoutedEventArgs e)
        {
            LanglochEditor = false;
            // These buttons are hidden directly on the controls, not through the bool properties
            // LangLochAn sets. The back-to-round button is not touched here.
            BTNLanglochVertikal.Visibility = Visibility.Hidden;
            BTNLanglochHorizontal.Visibility = Visibility.Hidden;


            if (MarkiereAN == false)
            {
                AusgewaehlterAnker = null;
                for (int i = 0; i <= viewModel.Coordinatelist.Count - 1; i++)
                {
                    textBoxes[i].Background = Brushes.RoyalBlue;
                    textBoxes[i].Foreground = Brushes.White;
                }


                DefaulMasketten = true;
                StandardMassketten();
            }

        }

        /// <summary>
        /// Methode zum Kürzen von Koordinatenwerten auf zwei Dezimalstellen
        /// </summary>
        /// <param name="value">Koordinatenwert</param>
        /// <returns>Koordinatenwert</returns>
        public static string TruncateFunction(string value)

        {

            // Null or empty input returns an empty string.
            if (string.IsNullOrEmpty(value)) return "";

            // Only a comma counts as the decimal separator. A value formatted with a point has no
            // split, so it is returned unchanged.
            string[] arr = value.Split(new Char[] { ',' });

            if (arr.Length > 1){
                string str1 = arr[0];
                string str2 = arr[1];
                // At most one digit after the comma is kept, with no rounding. Example: "12,345"
                // gives "12,3", and "1,2,3" gives "1,2" because any third part is dropped.
                str2 = str2.Length > 1 ? str2.Substring(0, 1) : str2;

                return str1 + "," + str2;

            }

            // Values without a comma, such as "12", are returned as they are.
            return value;

        }

    }
}
