/*
 * Turns the hole whose context menu was opened into a horizontal slot in the anchor editor. The
 * handler removes the clicked shape and its coordinate entry, reinserts the coordinate at the
 * index taken from the shape's Uid, and draws a rounded rectangle of length LaengeLangloch and
 * height DurchmesserRundloch whose fill is a cached image of its numbered text block. When that
 * index lies past the hole list of the selected anchor group, the list is rebuilt from the
 * coordinates, together with axis spacings and grid indices. The hole at that index then gets slot
 * dimensions. A second pass turns each still-round hole with a matching x into a slot the same
 * way, redrawing its shape.
 */
using Newtonsoft.Json;
using SharedLib.Backend;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using Brushes = System.Windows.Media.Brushes;
using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;
using Point = System.Windows.Point;
using Rectangle = System.Windows.Shapes.Rectangle;
using Visibility = System.Windows.Visibility;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DuebelEditor.xaml
    /// </summary>
    public partial class DuebelEditor : Window
    {
        #region KontextMenü Button Langloch_horizontal

        private void BTNLanglochHorizontal_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // ShapeInfos is the shape the menu was opened on. If its Uid is not numeric, TryParse
            // leaves returnid at 0, while Convert.ToInt32 below throws.
            activeRec = ShapeInfos;
            int returnid;
            int.TryParse(activeRec.Uid, out returnid);
            int i = 0;

            MainViewModel model = sharedMainWindow.mainViewModel;
            double l = model.LaengeLangloch;
            double d = model.DurchmesserRundloch;
            double x = 0;
            double y = 0;
            int id = 0;

            Koordinatenachsen.Children.Remove(activeRec);
            int textBoxID = Convert.ToInt32(activeRec.Uid);

            // The entry is matched on Id, but its id is what gets copied. The entry is then
            // removed by position k from both Coordinatelist and DuebelListe2D, so the code
            // expects the two lists to share positions.
            for (int k = 0; k <= viewModel.Coordinatelist.Count - 1; k++)
            {
                if (textBoxID == viewModel.Coordinatelist[k].Id)
                {
                    x = viewModel.Coordinatelist[k].xCoordinate;
                    y = viewModel.Coordinatelist[k].yCoordinate;
                    id = viewModel.Coordinatelist[k].id;
                    viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[k]);
                    DuebelListe2D.Remove(DuebelListe2D[k]);
                    break;
                }
            }

            #region neues Langloch zeichnen

            Rectangle newrectangle = new Rectangle();
            newrectangle.Stroke = Brushes.White;
            newrectangle.StrokeThickness = 0.8;
            newrectangle.Fill = Brushes.RoyalBlue;
            // The rectangle is l wide and d tall, so the slot lies along the x axis.
            newrectangle.Height = d;
            newrectangle.Width = l;
            newrectangle.Width = l;
            newrectangle.Height = d;

            double radius = 0.0;
            // The corner radius is half the shorter side, so the short ends are fully rounded. For
            // example, l = 20 and d = 8 give radius 4. When d equals l, neither branch runs and
            // the radius stays 0.
            if (d < l)
            {
                radius = d / 2;
            }
            if (d > l)
            {
                radius = l / 2;
            }
            newrectangle.RadiusX = radius;
            newrectangle.RadiusY = radius;

            lochPunkte.Add(new Point(x, y));

            AnchorCounter = aktiveAnkerGruppe.Loecher.Count;

            // Clamping keeps Insert in range. For example, with 3 entries and returnid 5, the
            // coordinate is inserted at index 3, at the end of the list.
            if (returnid > viewModel.Coordinatelist.Count)
            {
                returnid = viewModel.Coordinatelist.Count;
            }
            viewModel.Coordinatelist.Insert(returnid, new Coordinates(x, y, id));
            // ResetItem raises ListChanged for this index, so bound views show the reinserted
            // entry.
            viewModel.Coordinatelist.ResetItem(returnid);
            // The handler is removed before it is added, so repeating this action does not
            // attach OnBindingListChanged again.
            viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
            viewModel.Coordinatelist.ListChanged += OnBindingListChanged;

            uniqueI += 1;
            // The canvas centre is the origin, and y is negated because canvas y grows downward.
            // For example, with a 200 by 200 canvas, l = 20, d = 8, x = 10 and y = 5, left = 100 -
            // 10 + 10 = 100 and top = 100 - 4 - 5 = 91, so the slot is centred on its point.
            double rectLeft = G2DCanvas.Width / 2 - (l / 2) + x;
            double rectTop = G2DCanvas.Height / 2 - (d / 2) + y * -1;


            Canvas.SetLeft(newrectangle, rectLeft);
            Canvas.SetTop(newrectangle, rectTop);
            // The tooltip and label show id + 1, a one-based number, while the Uid keeps the
            // zero-based id that later lookups compare against.
            newrectangle.ToolTip = (id + 1).ToString();
            viewModel.TextDuebelID = id.ToString();
            newrectangle.Uid = id.ToString();


            #region textblock zeichnen

            activeTextBlock = new TextBlock();
            activeTextBlock.Text = (id + 1).ToString();

            // The id is clamped to the last text block. If textBoxes is empty, id becomes -1 and
            // RemoveAt throws.
            if (id >= textBoxes.Count)
            {
                id = textBoxes.Count - 1;
            }
            // The old label at this position is replaced by the new one, so the count of textBoxes
            // stays the same.
            textBoxes.RemoveAt(id);
            activeTextBlock.Uid = newrectangle.Uid.ToString();
            textBoxes.Insert(id, activeTextBlock);

            textBoxes[id].Background = Brushes.RoyalBlue;
            textBoxes[id].Foreground = Brushes.White;
            // The padding is wide and flat for a slot longer than it is tall, and narrow and tall
            // otherwise.
            if (d < l)
            {
                activeTextBlock.Padding = new Thickness(4, 1, 4, 1);
            }
            else
            {
                activeTextBlock.Padding = new Thickness(1.5, 4, 1.5, 4);
            }
            activeTextBlock.FontSize = 6;
            activeTextBlock.FontFamily = new System.Windows.Media.FontFamily("Arial");

            // The label reaches the screen only through this brush, which replaces the RoyalBlue
            // fill set above. The text block's own background supplies the colour. RenderAtScale
            // 100 caches the text at a high resolution so it stays sharp when the canvas is
            // zoomed.
            var brush = new BitmapCacheBrush();
            brush.BitmapCache = new BitmapCache();
            brush.BitmapCache.RenderAtScale = 100;
            brush.Target = activeTextBlock;
            brush.BitmapCache.SnapsToDevicePixels = true;
            newrectangle.Fill = brush;

            Koordinatenachsen.Children.Add(newrectangle);
            DuebelListe2D.Insert(id, newrectangle);

            // This branch runs when Loecher has no entry at returnid. It rebuilds the whole list
            // so that the indexing further down stays in range.
            if (returnid >= sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count)
            {
                #region Achsabstände

                // A fresh list drops every previous Loch, including any slot dimensions set
                // earlier. All entries are recreated from Coordinatelist.
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher = new List<Loch>();

                // The x values are grouped and ordered ascending, so each key is one column. For
                // example, x values 0, 50, 50 and 120 give the keys 0, 50 and 120, and sx becomes
                // [0, 50, 70].
                var distanceX = from ach in viewModel.Coordinatelist
                                orderby ach.XCoordinate ascending
                                group ach by ach.XCoordinate into groupX
                                orderby groupX.Key ascending
                                select groupX;

                sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx = new ObservableCollection<double> { 0 };

                for (int j = 0; j < distanceX.Count() - 1; j++)
                {
                    var achsabstand = distanceX.ElementAt(j + 1).Key - distanceX.ElementAt(j).Key;
                    sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Add(achsabstand);
                }

                // Distinct y values ordered top to bottom, so each spacing is positive. The outer
                // loop runs at most once, so sy holds each y spacing once.
                var distanceY = from ach in viewModel.Coordinatelist
                                orderby ach.YCoordinate
                                group ach by ach.YCoordinate into groupY
                                orderby groupY.Key descending
                                select groupY;

                sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy = new ObservableCollection<double> { 0 };

                foreach (var item in distanceX.Take(1))
                {
                    for (int j = 0; j < distanceY.Count() - 1; j++)
                    {
                        var achsabstand = distanceY.ElementAt(j).Key - distanceY.ElementAt(j + 1).Key;
                        sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Add(achsabstand);
                    }

                }
                #endregion

                #region Lochbezug
                // k advances together with the foreach, so Coordinatelist[k] is the same entry as
                // item when rundloch is read.
                int k = 0;

                foreach (var item in viewModel.Coordinatelist)
                {
                    // countx is the column index of the item's x among the ascending x keys. It
                    // stays 0 if no key matches exactly.
                    int countx = 0;
                    for (int j = 0; j < distanceX.Count(); j++)
                    {
                        if (distanceX.ElementAt(j).Key.Equals(item.xCoordinate))
                        {
                            countx = j;
                            break;
                        }
                    }
                    // county is the row index among the descending y keys. For example, keys 30, 0
                    // and -30 give a hole at y = 0 the value county = 1.
                    int county = 0;
                    for (int j = 0; j < distanceY.Count(); j++)
                    {
                        if (distanceY.ElementAt(j).Key.Equals(item.yCoordinate))
                        {
                            county = j;
                            break;
                        }
                    }
                    // Slots get LochDim(1, 2.5, false) and round holes get LochDim(1, 1, true).
                    // The y value is negated before it is stored in Loch.
                    if (!viewModel.Coordinatelist[k].rundloch)
                    {
                        // Each entry is built from the x and y of item, so every rebuilt hole
                        // keeps its own position.
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(new Loch(new LochDim(1, 2.5, false), new LochDim(1, 2.5, false), null, item.xCoordinate, -1 * item.yCoordinate, county, countx));
                    }
                    else
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(new Loch(new LochDim(1, 1, true), new LochDim(1, 1, true), null, item.xCoordinate, -1 * item.yCoordinate, county, countx));
                    }
                    k++;
                }
                #endregion
            }

            #endregion

            // After a rebuild, Loecher has one entry per coordinate, and returnid was clamped
            // before the insert. Without a rebuild, returnid is below the count of Loecher. In
            // both cases the index is in range.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[returnid].ApLoch.Rund = false;
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[returnid].ApLoch.Breite = l;
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[returnid].ApLoch.Hoehe = d;

            // These flags mark the coordinate entry as a horizontal slot, matching the dimensions
            // just set on Loecher.
            viewModel.Coordinatelist[returnid].rundloch = false;
            viewModel.Coordinatelist[returnid].horizontal = true;

            // These handlers let the new shape be selected, dragged and opened by right-click like
            // the other holes.
            newrectangle.MouseRightButtonDown += new MouseButtonEventHandler(this.EditorDuebel_MouseRightButtonDown);
            newrectangle.MouseRightButtonDown += new MouseButtonEventHandler(this.EditorDuebel_MouseRightButtonDown);
            newrectangle.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
            newrectangle.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
            newrectangle.MouseMove += EditorDuebel_Mouse_Move;

            #endregion

            i += 1;

            // Once the choice is made, the slot buttons of the context menu are hidden.
            BTNLanglochHorizontal.Visibility = Visibility.Hidden;
            BTNLanglochVertikal.Visibility = Visibility.Hidden;
            BTNLanglochZuRundloch.Visibility = Visibility.Hidden;
            BTNLanglochVertikalVisiblity = false;


            #region check Rundloch von MainWindow

            int j2 = 0;
            // If the two lists differ in length, Loecher is rebuilt with one entry per coordinate.
            // Each entry gets that coordinate's x and y and zeros for the last two arguments, so
            // the pass below can index both lists by j2.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count() != viewModel.Coordinatelist.Count())
            {
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Clear();

                foreach (var item in viewModel.Coordinatelist)
                {
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Add(new Loch(
                           item.xCoordinate, item.yCoordinate, 0, 0));
                    }
                }
            }
            // Only Loch properties change inside this loop, never the list itself, so the foreach
            // over Loecher can continue. Both x values go through TruncateFunction as strings
            // before they are compared.
            foreach (var item in sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher)
            {
                // The guard stops j2 from indexing past Coordinatelist when Loecher is longer.
                if (j2 <= viewModel.Coordinatelist.Count() - 1)
                {
                    double coordinatelistx = Convert.ToDouble(TruncateFunction(viewModel.Coordinatelist[j2].xCoordinate.ToString()));
                    double returnval_x = Convert.ToDouble(TruncateFunction(x.ToString()));

                    // The hole is converted only if its x matches the slot's x and it is still
                    // round. Holes that are already slots are left as they are.
                    if (coordinatelistx == returnval_x && item.ApLoch.Rund == true)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[j2].ApLoch.Rund = false;
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[j2].ApLoch.Breite = l;
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[j2].ApLoch.Hoehe = d;

                        viewModel.Coordinatelist.ResetItem(j2);
                        // Matching elements are collected first and removed afterwards, because
                        // removing from Children while enumerating it would throw.
                        Collection<UIElement> coll = new Collection<UIElement>();
                        foreach (UIElement uiElement in Koordinatenachsen.Children)
                        {
                            // Only Uids that start with digits are converted to numbers. An empty
                            // or non-numeric Uid is skipped.
                            if (Regex.IsMatch(uiElement.Uid, @"^\d+"))
                            {
                                if (Convert.ToInt32(uiElement.Uid) == viewModel.Coordinatelist[j2].id)
                                {
                                    coll.Add(uiElement);
                                }
                            }
                        }
                        foreach (UIElement uiElement in coll)
                        {
                            Koordinatenachsen.Children.Remove(uiElement);
                        }

                        x = viewModel.Coordinatelist[j2].xCoordinate;
                        y = viewModel.Coordinatelist[j2].yCoordinate;
                        id = viewModel.Coordinatelist[j2].id;
                        // The entry is removed here and reinserted at the same index j2 below, so
                        // the count of Coordinatelist is unchanged after each match.
                        viewModel.Coordinatelist.Remove(viewModel.Coordinatelist[j2]);
                        DuebelListe2D.Remove(DuebelListe2D[j2]);

                        #region neues Langloch zeichnen

                        newrectangle = new Rectangle();
                        newrectangle.Stroke = Brushes.White;
                        newrectangle.StrokeThickness = 0.8;
                        newrectangle.Fill = Brushes.RoyalBlue;
                        newrectangle.Height = d;
                        newrectangle.Width = l;
                        newrectangle.Width = l;
                        newrectangle.Height = d;

                        radius = 0.0;
                        if (d < l)
                        {
                            radius = d / 2;
                        }
                        if (d > l)
                        {
                            radius = l / 2;
                        }
                        newrectangle.RadiusX = radius;
                        newrectangle.RadiusY = radius;

                        lochPunkte.Add(new Point(x, y));

                        AnchorCounter = aktiveAnkerGruppe.Loecher.Count;

                        viewModel.Coordinatelist.Insert(j2, new Coordinates(x, y, id));
                        viewModel.Coordinatelist[j2].rundloch = false;
                        viewModel.Coordinatelist[j2].horizontal = true;
                        viewModel.Coordinatelist.ResetItem(j2);
                        viewModel.Coordinatelist.ListChanged -= OnBindingListChanged;
                        viewModel.Coordinatelist.ListChanged += OnBindingListChanged;

                        uniqueI += 1;
                        rectLeft = G2DCanvas.Width / 2 - (l / 2) + x;
                        rectTop = G2DCanvas.Height / 2 - (d / 2) + y * -1;


                        Canvas.SetLeft(newrectangle, rectLeft);
                        Canvas.SetTop(newrectangle, rectTop);
                        newrectangle.ToolTip = (id + 1).ToString();
                        viewModel.TextDuebelID = (id + 1).ToString();
                        newrectangle.Uid = id.ToString();


                        #region textblock zeichnen

                        activeTextBlock = new TextBlock();
                        activeTextBlock.Text = (id + 1).ToString();

                        // id is moved to the position of the entry whose textBoXDuebelID equals
                        // it, and the old label there is removed. With no match, nothing is
                        // removed and the new label is inserted at the original id.
                        for (int i2 = 0; i2 < viewModel.Coordinatelist.Count(); i2++)
                        {
                            if (id == viewModel.Coordinatelist[i2].textBoXDuebelID)
                            {
                                textBoxes.RemoveAt(i2);
                                id = i2;
                            }
                        }
                        activeTextBlock.Uid = newrectangle.Uid.ToString();
                        textBoxes.Insert(id, activeTextBlock);

                        textBoxes[id].Background = Brushes.RoyalBlue;
                        textBoxes[id].Foreground = Brushes.White;
                        if (d < l)
                        {
                            activeTextBlock.Padding = new Thickness(4, 1, 4, 1);
                        }
                        else
                        {
                            activeTextBlock.Padding = new Thickness(1.5, 4, 1.5, 4);
                        }
                        activeTextBlock.FontSize = 6;
                        activeTextBlock.FontFamily = new System.Windows.Media.FontFamily("Arial");

                        brush = new BitmapCacheBrush();
                        brush.BitmapCache = new BitmapCache();
                        brush.BitmapCache.RenderAtScale = 100;
                        brush.Target = activeTextBlock;
                        brush.BitmapCache.SnapsToDevicePixels = true;
                        newrectangle.Fill = brush;

                        // The shape is inserted at j2 rather than appended, so it sits in the same
                        // place in the child order as the entry in Coordinatelist.
                        Koordinatenachsen.Children.Insert(j2, newrectangle);
                        DuebelListe2D.Insert(id, newrectangle);
                        #endregion

                        newrectangle.MouseRightButtonDown += new MouseButtonEventHandler(this.EditorDuebel_MouseRightButtonDown);
                        newrectangle.MouseRightButtonDown += new MouseButtonEventHandler(this.EditorDuebel_MouseRightButtonDown);
                        newrectangle.MouseLeftButtonDown += EditorDuebel_MouseLeftButtonDown;
                        newrectangle.MouseLeftButtonUp += EditorDuebel_MouseLeftButtoUp;
                        newrectangle.MouseMove += EditorDuebel_Mouse_Move;
                        #endregion

                    }
                }
                j2++;
            }
            // The same list object is assigned, so aktiveAnkerGruppe and SelectedAnkerGruppe now
            // share one Loecher list, and later changes show in both.
            aktiveAnkerGruppe.Loecher = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher;
            #endregion
        }

        #endregion
    }
}
