/*
 * Builds the default labelled distance lines of the editor on the Massketten2D canvas, or hands
 * over to InnereMaskettenDraw when DefaulMasketten is false. A Masskette2D built from the shared
 * line fields supplies point lists. Each start/end pair becomes a blue Path. The X and Y
 * intersection points are then sorted and walked in order, and each gets a Textfeld2D showing its
 * distance to the neighbouring point, the chain start or the chain end. Margin labels follow for
 * each checked edge in InputViewModel, plus one editable spacing label per axis. State is shared
 * through fields: p, q, the sorted point lists, AnkerPoints, minX/maxX/minY/maxY, and textfeld2D,
 * which ends up holding the last box created.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SharedLib.Backend.Editoren.Editor2D;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Linq;



namespace SharedLib.SharedViews
{
    /// <summary>
    /// Interaktionslogik für DuebelEditor.xaml
    /// </summary>
    public partial class DuebelEditor : Window
    {
        /// <summary>
        /// Clears and redraws the canvas, then works in a fixed order when DefaulMasketten is true:
        /// line sets, anchor points, sorted intersections, X labels, X plate spacing, edge margins,
        /// Y labels, Y plate spacing. Several steps read fixed positions. AnkerPlattenXAchse and
        /// AnkerPlattenYAchse need at least two entries. SortedSchnittpunkteY_Achse must be
        /// non-empty once filled, because Last() on an empty list throws InvalidOperationException
        /// and [0] throws ArgumentOutOfRangeException.
        /// </summary>
        public void StandardMassketten()
        {

            // Removal runs before drawMassketten so the new drawing isn't added on top of the
            // children left by the previous call. Both take the panel by ref, so either may
            // replace the Massketten2D reference itself.
            RemoveObjects(ref Massketten2D);
            drawMassketten(ref Massketten2D, ref G2DCanvas);


            // Zero point in canvas coordinates. View-model anchor coordinates are shifted by it
            // below, and it also offsets the minX, minY and margin positions.
            Point origin = new Point { X = viewModel.NullPunktX, Y = viewModel.NullPunktY };

            // This first instance only provides the collections the first loop enumerates; every
            // later reassignment builds another instance from the same fields.
            Masskette2D DefaultMasseketten = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThickness, LineID);


            // Chooses between this default layout and InnereMaskettenDraw in the else branch.
            if (DefaulMasketten == true)
            {
                int MassketteStartEndIndex = 0;
                int HilffslinienIndex = 0;
                int BetonLineIndex = 0;
                int AnkerHilffslinieIndex = 0;

                // foreach captured Startpoints of the instance it started on, so replacing
                // DefaultMasseketten inside the loop doesn't change what is enumerated.
                // MassketteStartEndIndex reads the same position from the new instance, which
                // relies on the constructor yielding lists of the same length for the same fields.
                foreach (var Linestart in DefaultMasseketten.Startpoints)
                {
                    // A new instance per line gives each Path its own MassketteGeo. Path.Data
                    // holds a reference to its Geometry, so moving the points of one shared
                    // geometry would shift every line already added.
                    DefaultMasseketten = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThickness, LineID);
                    DefaultMasseketten.MassketteGeo.StartPoint = DefaultMasseketten.Startpoints[MassketteStartEndIndex];
                    DefaultMasseketten.MassketteGeo.EndPoint = DefaultMasseketten.Endpoints[MassketteStartEndIndex];


                    Path path1 = new Path();
                    path1.Stroke = System.Windows.Media.Brushes.Blue;
                    path1.StrokeThickness = 1;
                    path1.Data = DefaultMasseketten.MassketteGeo;

                    Massketten2D.Children.Add(path1);

                    // One transparent, borderless, read-only Textfeld2D is added per chain line,
                    // built from the shared TextBox* fields.
                    this.textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    textfeld2D.BorderThickness = new Thickness(0);
                    textfeld2D.IsReadOnly = true;


                    Massketten2D.Children.Add(textfeld2D);



                    MassketteStartEndIndex++;


                }

                // Same pattern for helper lines: HilfslineStart[i] joins HilfslineEnde[i], so both
                // lists need the same length. The enumerated list comes from the instance left by
                // the previous loop.
                foreach (var Hilffsline in DefaultMasseketten.HilfslineStart)
                {
                    DefaultMasseketten = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThickness, LineID);
                    DefaultMasseketten.MassketteGeo.StartPoint = DefaultMasseketten.HilfslineStart[HilffslinienIndex];
                    DefaultMasseketten.MassketteGeo.EndPoint = DefaultMasseketten.HilfslineEnde[HilffslinienIndex];


                    Path path1 = new Path();
                    path1.Stroke = System.Windows.Media.Brushes.Blue;
                    path1.StrokeThickness = 1;
                    path1.Data = DefaultMasseketten.MassketteGeo;

                    Massketten2D.Children.Add(path1);


                    HilffslinienIndex++;


                }

                // BetonLineStart[i] joins BetonLineEnde[i]. Only the line is drawn, with no label.
                // BetonLineStart is read again later for the X position of the top and bottom
                // margin labels.
                foreach (var BetonLineStart in DefaultMasseketten.BetonLineStart)
                {
                    DefaultMasseketten = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThickness, LineID);
                    DefaultMasseketten.MassketteGeo.StartPoint = DefaultMasseketten.BetonLineStart[BetonLineIndex];
                    DefaultMasseketten.MassketteGeo.EndPoint = DefaultMasseketten.BetonLineEnde[BetonLineIndex];


                    Path path1 = new Path();
                    path1.Stroke = System.Windows.Media.Brushes.Blue;
                    path1.StrokeThickness = 1;
                    path1.Data = DefaultMasseketten.MassketteGeo;

                    Massketten2D.Children.Add(path1);

                    BetonLineIndex++;


                }

                // Appends each view-model coordinate shifted by origin. For example, coordinate
                // (40, 25) with origin (100, 300) gives (140, 325).
                for (int i = 0; i < viewModel.Coordinatelist.Count; i++)
                {
                    AnkerPoints.Add(new Point
                    {
                        X = viewModel.Coordinatelist[i].XCoordinate + origin.X,
                        Y = viewModel.Coordinatelist[i].YCoordinate + origin.Y

                    });
                }


                // After this loop, DefaultMasseketten is the last instance built, or an earlier
                // one if the list is empty. That instance supplies the intersection, start/end and
                // plate lists used for the rest of the method.
                foreach (var AnkerHilffslinienStart in DefaultMasseketten.AnkerHilfsLinieStart)
                {

                    DefaultMasseketten = new Masskette2D(StartLineXCoordinate, StartLineYCoordinate, EndLineXCoordinate, EndLineYCoordinate, LineThickness, LineID);
                    DefaultMasseketten.MassketteGeo.StartPoint = DefaultMasseketten.AnkerHilfsLinieStart[AnkerHilffslinieIndex];
                    DefaultMasseketten.MassketteGeo.EndPoint = DefaultMasseketten.AnkerHilfsLinieEnde[AnkerHilffslinieIndex];


                    Path path1 = new Path();
                    path1.Stroke = System.Windows.Media.Brushes.Blue;
                    path1.StrokeThickness = 1;
                    path1.Data = DefaultMasseketten.MassketteGeo;

                    Massketten2D.Children.Add(path1);


                    AnkerHilffslinieIndex++;


                }


                // Every enumerated point comes from SchnittpunkteX_Achse itself, so the Contains
                // test passes for each one. SortedSchnittpunkteX_Achse therefore receives all
                // points in ascending X with equal values kept, and OrderBy is stable, so ties
                // keep their original order.
                foreach (var points in DefaultMasseketten.SchnittpunkteX_Achse.OrderBy(s => s.X))
                {//sofern eine doppelung an x-Werten in Pointscollection Kreisschnittpunkte sollte diese durch kein For each Schleifendurchlauf ausgearbeitet werden 
                    if (DefaultMasseketten.SchnittpunkteX_Achse.Contains(points))
                    {
                        SortedSchnittpunkteX_Achse.Add(points);
                    }
                }

                // Same copy for Y, in ascending Y. Points are appended, so the list relies on
                // being empty on entry; this method clears it again at its end.
                var sortedSchnittpunkteY_Achse = DefaultMasseketten.SchnittpunkteY_Achse.OrderBy(s => s.Y);

                foreach (var points in sortedSchnittpunkteY_Achse)
                {//sofern eine doppelung an x-Werten in Pointscollection Kreisschnittpunkte sollte diese durch kein For each Schleifendurchlauf ausgearbeitet werden 
                    if (DefaultMasseketten.SchnittpunkteY_Achse.Contains(points))
                    {
                        SortedSchnittpunkteY_Achse.Add(points);
                    }
                }


                // p is a field holding the position in SortedSchnittpunkteX_Achse. It is reset so
                // the walk starts at index 0, and from there it rises by one per element, matching
                // the position of the element being visited.
                if (p > 0)
                {
                    p = 0;

                }
                // Lets the end-of-chain label be added only once, even if several points share the
                // largest X.
                int Ankerpunktschleife = 0;
                foreach (var points in SortedSchnittpunkteX_Achse)
                {
                    // These are recomputed on each pass, although the lists don't change during
                    // the walk. LastpointMasskette is the largest X and LastpointMassketteY the
                    // largest Y of the Y list. The Y list is read here before it is walked, so an
                    // empty Y list with X points present makes Last() throw.
                    LastpointMasskette = SortedSchnittpunkteX_Achse.OrderBy(t => t.X).Last().X;
                    FirstpointMasskette = SortedSchnittpunkteX_Achse.OrderBy(t => t.X).First().X;
                    LastpointMassketteY = SortedSchnittpunkteY_Achse.OrderBy(t => t.Y).Last().Y;
                    // Hier sehr wichtig ist die Indexsuche, die Erkennt wann der letzte Wert kommt ich wollte nicht pXF = 0, sondern pXF = SortedSchnittpunkteX_Achse.IndexOf(SortedSchnittpunkteX_Achse.Last()-1; ,es wurde die Letzte verbindung nicht gezeichnet mit diesenm Index führe ich dies aus  
                    int Settindex = SortedSchnittpunkteX_Achse.IndexOf(SortedSchnittpunkteX_Achse.Last());
                    // From the second point on, the labels measure back to the previous point at
                    // p−1.
                    if (p > 0)
                    {
                        // The test is strict, so a repeated X gives no label and the largest X is
                        // left to the later checks. Example: previous 100, current 160, last 250
                        // gives distance 60, with the box left at 100 + 30 − 10 = 120 and its top
                        // at the previous point's Y. The −10 shifts the box left of the midpoint.
                        if (SortedSchnittpunkteX_Achse[p].X > SortedSchnittpunkteX_Achse[p - 1].X && SortedSchnittpunkteX_Achse[p].X < LastpointMasskette)
                        {
                            double secondpointPunkteX_Achse = SortedSchnittpunkteX_Achse[p].X;
                            //Abstand2Points wird länge der Masseketten bestimmt

                            double Abstand2Points = secondpointPunkteX_Achse - SortedSchnittpunkteX_Achse[p - 1].X;

                            textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;

                          
                            Canvas.SetLeft(textfeld2D, SortedSchnittpunkteX_Achse[p - 1].X + Abstand2Points / 2 - 10);
                            Canvas.SetTop(textfeld2D, SortedSchnittpunkteX_Achse[p - 1].Y);
                            // "0.#" prints at most one decimal in the current culture, so 60
                            // becomes 60 and 12.34 becomes 12.3.
                            textfeld2D.Text = Abstand2Points.ToString("0.#");
                            textfeld2D.KeyDown += Masketten_TextChaned_Aussen;
                            textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                            textfeld2D.LostFocus += LostFocusTextfeld;
                            textfeld2D.BorderThickness = new Thickness(0);
                            // WPF routes no keyboard or focus input to a disabled element, so the
                            // handlers attached above don't fire while IsEnabled stays false.
                            textfeld2D.IsEnabled = false;
                            Massketten2D.Children.Add(textfeld2D);

                        }
                        //alle Werte, die vor und hinter dem letzen Wert liegen werden eingetragen

                        // Hier wird die letzte  verbindung der Masseketten Linie gezeichnet gezeichnet 
                        double AbstandLi_ObenNachli_HinteAnkerlattex = LastpointMasskette - SortedSchnittpunkteX_Achse[p-1].X;

                        // Settindex is the first index holding a Point equal to the last element,
                        // so this fires when p reaches that position. Example: previous 180 and
                        // last 250 gives 70, with the box left at 180 + 35 − 10 = 205. A zero gap
                        // gives no label.
                        if (AbstandLi_ObenNachli_HinteAnkerlattex != 0 && p == Settindex)
                        {


                            this.textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;

                     
                            Canvas.SetLeft(textfeld2D, SortedSchnittpunkteX_Achse[p - 1].X + AbstandLi_ObenNachli_HinteAnkerlattex / 2 - 10);
                            Canvas.SetTop(textfeld2D, SortedSchnittpunkteX_Achse[p - 1].Y);
                            textfeld2D.IsEnabled = false;
                            textfeld2D.Text = AbstandLi_ObenNachli_HinteAnkerlattex.ToString("0.#");
                            textfeld2D.KeyDown += Masketten_TextChaned_Aussen;
                            textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                            textfeld2D.LostFocus += LostFocusTextfeld;
                          
                            Massketten2D.Children.Add(textfeld2D);

                        }

                        // When the current point has the largest X, the remaining stretch to
                        // EndeMassketteX_Achse[0].X is labelled, once. Example: end 300 and last
                        // 250 gives 50, placed at 250 + 25 − 10 = 265.
                        if (LastpointMasskette == SortedSchnittpunkteX_Achse[p].X && Ankerpunktschleife == 0)
                        {



                            double AbstandLi_ObenNachli_AnkerlatteX = DefaultMasseketten.EndeMassketteX_Achse[0].X - LastpointMasskette;


                            this.textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                            // A zero or negative stretch, with the end at or before the last
                            // point, lifts the label 20 units. The left position still uses the
                            // signed half, so a negative value moves it left of the point.
                            if (AbstandLi_ObenNachli_AnkerlatteX > 0)
                            {
                                Canvas.SetLeft(textfeld2D, SortedSchnittpunkteX_Achse[p].X + AbstandLi_ObenNachli_AnkerlatteX / 2 - 10);
                                Canvas.SetTop(textfeld2D, SortedSchnittpunkteX_Achse[p].Y);
                            }
                            else
                            {
                                Canvas.SetLeft(textfeld2D, SortedSchnittpunkteX_Achse[p].X + AbstandLi_ObenNachli_AnkerlatteX / 2 - 10);
                                Canvas.SetTop(textfeld2D, SortedSchnittpunkteX_Achse[p].Y - 20);
                            }
                            textfeld2D.Text = AbstandLi_ObenNachli_AnkerlatteX.ToString("0.#");
                            textfeld2D.KeyDown += Masketten_TextChaned_Aussen;
                            textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                            textfeld2D.LostFocus += LostFocusTextfeld;
                           
                            textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                            textfeld2D.IsEnabled = false;
                           
                            Ankerpunktschleife += 1;
                            Massketten2D.Children.Add(textfeld2D);

                        }
                    }

                    // Hier wird der erste Punkt erfasst ob der erste Punkt der Schnittpunkt( gibt de Index wieder also 0)
                    if (p == 0)
                    {
                        // First point. If it lies right of minX shifted by origin.X, the label
                        // measures from the chain start; p is 0 here, so StartMassketteX_Achse[p]
                        // is the same as [0]. Example: start 100 and first 140 gives 40, with the
                        // box left at 100 + 20 − 10 = 110.
                        if (SortedSchnittpunkteX_Achse[p].X > minX + origin.X)
                        {
                            double a = SortedSchnittpunkteX_Achse[p].X;
                            double b = DefaultMasseketten.StartMassketteX_Achse[0].X;


                            double Abstand2Points = a - b;

                            textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;

                      
                            Canvas.SetLeft(textfeld2D, DefaultMasseketten.StartMassketteX_Achse[p].X + Abstand2Points / 2 - 10);
                            Canvas.SetTop(textfeld2D, DefaultMasseketten.StartMassketteX_Achse[p].Y);
                            textfeld2D.Text = Abstand2Points.ToString("0.#");
                            textfeld2D.KeyDown += Masketten_TextChaned_Aussen;
                            textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                            textfeld2D.LostFocus += LostFocusTextfeld;
                        
                            textfeld2D.IsEnabled = false;
                            Massketten2D.Children.Add(textfeld2D);

                            // If the first point already carries the largest X, the stretch to the
                            // chain end is also labelled here, in light grey, and only when it is
                            // positive. The later p > 0 end label cannot run for this point.
                            if (LastpointMasskette == SortedSchnittpunkteX_Achse[p].X)
                            {
                                double AbstandLastpointMasskette = DefaultMasseketten.EndeMassketteX_Achse[0].X - LastpointMasskette;

                                if (AbstandLastpointMasskette > 0)
                                {
                                    textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                                    textfeld2D.Foreground = System.Windows.Media.Brushes.LightGray;

                                 
                                    Canvas.SetLeft(textfeld2D, SortedSchnittpunkteX_Achse[p].X + AbstandLastpointMasskette / 2 - 10);
                                    Canvas.SetTop(textfeld2D, SortedSchnittpunkteX_Achse[p].Y);
                                    textfeld2D.KeyDown += Masketten_TextChaned_Aussen;
                                    textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                                    textfeld2D.LostFocus += LostFocusTextfeld;
                                    textfeld2D.IsEnabled = false;
                                    textfeld2D.Text = AbstandLastpointMasskette.ToString("0.#");
                                    Massketten2D.Children.Add(textfeld2D);
                                }
                            }
                        }
                        // Hier werden die zwsihcen ankerplatten befindenden Bemaßungen erfasst und gezeichnet nur in z-large
                        // sofern ein Ankerplattenabstand null erkannt wird wird die Bemaßung einen wert > 0 bekommen
                        else

                        {

                            // First point at or left of minX + origin.X. The distance from the
                            // chain start is capped at the spacing of AnkerPlattenXAchse[0] and
                            // [1], so that list needs two entries. Example: 80 from the start
                            // against plates 50 apart shows 50. The label sits 20 units higher.
                            double AccBetonWand2P = SortedSchnittpunkteX_Achse[p].X - DefaultMasseketten.StartMassketteX_Achse[0].X;


                            if (AccBetonWand2P > (DefaultMasseketten.AnkerPlattenXAchse[p + 1].X - DefaultMasseketten.AnkerPlattenXAchse[p].X))

                            {

                                AccBetonWand2P = DefaultMasseketten.AnkerPlattenXAchse[p + 1].X - DefaultMasseketten.AnkerPlattenXAchse[p].X;

                            }

                            double Abstand2Points = AccBetonWand2P;


                            textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;

                          
                            Canvas.SetLeft(textfeld2D, DefaultMasseketten.StartMassketteX_Achse[p].X + Abstand2Points / 2 - 10);
                            Canvas.SetTop(textfeld2D, DefaultMasseketten.StartMassketteX_Achse[p].Y - 20);
                            //berechung der Abstände 
                            textfeld2D.IsEnabled = false;
                            textfeld2D.Text = Abstand2Points.ToString("0.#");
                            textfeld2D.KeyDown += Masketten_TextChaned_Aussen;
                            textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                            textfeld2D.LostFocus += LostFocusTextfeld;
                            textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                          
                            Massketten2D.Children.Add(textfeld2D);


                        }


                    }
                    // Advances the position used to index the sorted list; foreach itself only
                    // counts passes.
                    p++;
                }
                // Emptied so the next call rebuilds it; nothing below reads the X list.
                SortedSchnittpunkteX_Achse.Clear();

                // Achtung Ankerplatten kann hier evt. große Fehlerbehaftung haben, da der lastPointBeton nicht direkt am Ende der Ankerplatte genommen wird, sondern am Ende + Randabstand

                foreach (var anchorpoint in DefaultMasseketten.AnkerPlattenXAchse)
                {
                    // Each pass assigns the same list, so afterwards AnkerplattenpunktX refers to
                    // AnkerPlattenXAchse whenever that list has an entry. When the list is empty,
                    // the field keeps its earlier value.
                    AnkerplattenpunktX = DefaultMasseketten.AnkerPlattenXAchse;

                }
                // Spacing of the first two X plate points. Example: 200 and 350 give 150, placed
                // at 200 + 75 − 10 = 265 and 100 units below the first plate point's Y.
                double AnkerplattenAbstandX = AnkerplattenpunktX[1].X - AnkerplattenpunktX[0].X;
                textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                textfeld2D.Background = System.Windows.Media.Brushes.Transparent;

                Canvas.SetLeft(textfeld2D, AnkerplattenpunktX[0].X + AnkerplattenAbstandX / 2 - 10);
                Canvas.SetTop(textfeld2D, AnkerplattenpunktX[0].Y + 100);
                textfeld2D.Text = AnkerplattenAbstandX.ToString("0.#");



                // This is the one X label left enabled and bordered. TextBoxId 10000 and
                // TextBoxAnkerX_KeyDown set it apart from the disabled distance labels.
                textfeld2D.TextBoxId = 10000;
                textfeld2D.KeyDown += TextBoxAnkerX_KeyDown;

                textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                textfeld2D.IsEnabled = true;
                textfeld2D.BorderThickness = new Thickness(1);
                Massketten2D.Children.Add(textfeld2D);




                // Right and left margins are negated on read, while top and bottom are not; the
                // formulas below depend on these signs.
                double Randabstand_rechts = viewModel.RandAbstandRechts * (-1);
                double Randabstand_Links = viewModel.RandAbstandLinks * (-1);
                double Randabstand_Oben = viewModel.RandAbstandOben;
                double Randabstand_Unten = viewModel.RandAbstandUnten;


                // Only emptied here; nothing in this method refills them.
                BetonX_Achse.Clear();
                BetonY_Achse.Clear();

                foreach (var anchorpoint in DefaultMasseketten.AnkerPlattenYAchse)
                {
                    // Same single-reference assignment as for the X plate points;
                    // AnkerplattenpunktY is read again after the Y walk.
                    AnkerplattenpunktY = DefaultMasseketten.AnkerPlattenYAchse;

                }



                // bemaßung um die betonwand



                //Berechnung und Bemaßung Randabstand links
                if ((sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked) == true)

                {
                    // minX − (−RandAbstandLinks) equals minX + RandAbstandLinks. Example: minX 20
                    // and margin 80 give 100, with the box left at origin.X + 20 − 50 − 10, on the
                    // same row as the X plate label.
                    double randabstand_linksBeton = minX - Randabstand_Links;
                    
                    this.textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;

                 
                    Canvas.SetLeft(textfeld2D, origin.X + minX - randabstand_linksBeton / 2 - 10);
                    Canvas.SetTop(textfeld2D, AnkerplattenpunktX[0].Y + 100);

                    textfeld2D.Text = randabstand_linksBeton.ToString("0.#");

                    textfeld2D.IsEnabled = false;

                    Massketten2D.Children.Add(textfeld2D);


                }

                //Berechnung und Bemaßung Randabstand Rechts
                //wenn der randabstand rechts beim checkbox ausgewählt ist werde ausgeführt!
                if (sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked == true)
                {
                    // Works out to −(maxX + RandAbstandRechts). Example: maxX −300 and margin 80
                    // give 220, placed at origin.X − 300 + 110 − 10.
                    double randabstand_rechtsBeton = (maxX - Randabstand_rechts) * (-1);


                    this.textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;

                 
                    Canvas.SetLeft(textfeld2D, origin.X + maxX + (randabstand_rechtsBeton / 2) - 10);
                    Canvas.SetTop(textfeld2D, AnkerplattenpunktX[0].Y + 100);

                    textfeld2D.Text = randabstand_rechtsBeton.ToString("0.#");

                    textfeld2D.IsEnabled = false;

                    Massketten2D.Children.Add(textfeld2D);


                }

                //Berechnung und Bemaßung Randabstand Oben
                if (sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked == true)
                {
                    // Top and bottom labels share an X at the largest BetonLineStart X. Max throws
                    // InvalidOperationException when that list is empty.
                    double randAbstandXAchseBeton = DefaultMasseketten.BetonLineStart.Max(t => t.X);
                    

                    // RandAbstandOben + minY. Example: 60 + 10 = 70, with the top at origin.Y −
                    // maxY − 35 − 10.
                    double randabstand_oben = Randabstand_Oben + minY;


                    this.textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    

                 
                    Canvas.SetLeft(textfeld2D, randAbstandXAchseBeton);
                    Canvas.SetTop(textfeld2D, origin.Y - maxY - (randabstand_oben / 2) - 10);
                    textfeld2D.IsEnabled = false;
                  

                    textfeld2D.Text = randabstand_oben.ToString("0.#");


                    Massketten2D.Children.Add(textfeld2D);


                }

                //Berechnung und Bemaßung Randabstand Unten
                if (sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked == true)
                {
                    double randAbstandXAchseBeton = DefaultMasseketten.BetonLineStart.Max(t => t.X);
                    
                    // −(RandAbstandUnten + maxY). Example: margin 60 and maxY −200 give 140, with
                    // the top at origin.Y − 200 + 70 − 10.
                    double randabstannd_unten = (Randabstand_Unten + maxY) * (-1);

                    this.textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                    
                 
                    Canvas.SetLeft(textfeld2D, randAbstandXAchseBeton);
                    Canvas.SetTop(textfeld2D, origin.Y + maxY + (randabstannd_unten / 2) - 10);

                    textfeld2D.Text = randabstannd_unten.ToString("0.#");



                    textfeld2D.IsEnabled = false;

                    Massketten2D.Children.Add(textfeld2D);


                }




                //Bemaßung für Ankerplatten



                int AnkePlatteInEingabeMaskeID = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id;

                // Sortlast, like Settindex, is the first index equal to the last element. Plate id
                // 40000 flips the sign of the shown Y distances below, while box positions use the
                // unflipped difference.
                int Sortlast = SortedSchnittpunkteY_Achse.IndexOf(SortedSchnittpunkteY_Achse.Last());
                // q tracks the position in SortedSchnittpunkteY_Achse the same way p does for X.
                if (q > 0)
                {
                    q = 0;

                }
                // Lets the Y end-of-chain label be added only once when several points share the
                // largest Y.
                int AnkerpunktschleifeY = 0;
                foreach (var points in SortedSchnittpunkteY_Achse)
                {

                    //Dieser Aufruf wird gemacht um den abstand vom Nullpunkt zum ersten Masseketten zu ermitteln
                    if (q == 0)
                    {
                        // If the first Y point lies beyond minY + origin.Y, the distance is
                        // measured from StartMassketteY_Achse[0].Y. Example: start 50 and first
                        // 130 shows 80 (−80 for plate 40000), with the box top at 50 + 40 − 10 =
                        // 80 and left at the start point's X.
                        if (SortedSchnittpunkteY_Achse[q].Y > minY + origin.Y)
                        {
                            double pX4Marker = 0;
                            if (AnkePlatteInEingabeMaskeID == 40000)
                            {
                                pX4Marker = (SortedSchnittpunkteY_Achse[q].Y - DefaultMasseketten.StartMassketteY_Achse[0].Y) * (-1);
                            }
                            else
                            {
                                pX4Marker = (SortedSchnittpunkteY_Achse[q].Y - DefaultMasseketten.StartMassketteY_Achse[0].Y);
                            }
                            double pX4Marker2 = 0;
                            pX4Marker2 = (SortedSchnittpunkteY_Achse[q].Y - DefaultMasseketten.StartMassketteY_Achse[0].Y);



                            this.textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;

                            Canvas.SetLeft(textfeld2D, DefaultMasseketten.StartMassketteY_Achse[q].X);
                            Canvas.SetTop(textfeld2D, DefaultMasseketten.StartMassketteY_Achse[q].Y + (pX4Marker2 / 2) - 10);


                            textfeld2D.IsEnabled = false;
                            textfeld2D.Text = pX4Marker.ToString("0.#");


                            Massketten2D.Children.Add(textfeld2D);





                            // Hier wird die letzte  verbindung der Masseketten Linie gezeichnet gezeichnet 

                            if (LastpointMassketteY == SortedSchnittpunkteY_Achse[q].Y)
                            {
                                double AbstandLi_ObenNachli_AnkerlatteX = 0;
                                // If the first point already has the largest Y, the stretch to
                                // EndeMassketteY_Achse[0].Y is labelled, signed by plate id. It
                                // appears in grey when not negative, so zero is shown too, unlike
                                // the X side, which needs a positive value.
                                if (AnkePlatteInEingabeMaskeID == 40000)
                                {
                                     AbstandLi_ObenNachli_AnkerlatteX = (DefaultMasseketten.EndeMassketteY_Achse[0].Y - LastpointMassketteY) * (-1);

                                }
                                else
                                {
                                    AbstandLi_ObenNachli_AnkerlatteX = (DefaultMasseketten.EndeMassketteY_Achse[0].Y - LastpointMassketteY);

                                }


                                if (AbstandLi_ObenNachli_AnkerlatteX >= 0)
                                {


                                    double ypX4Marker2 = DefaultMasseketten.EndeMassketteY_Achse[0].Y - LastpointMassketteY;

                                    this.textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                                    textfeld2D.Background = System.Windows.Media.Brushes.Transparent;
                                    textfeld2D.Foreground = System.Windows.Media.Brushes.LightGray;


                                    Canvas.SetLeft(textfeld2D, SortedSchnittpunkteY_Achse[q].X);
                                    Canvas.SetTop(textfeld2D, SortedSchnittpunkteY_Achse[q].Y + (ypX4Marker2 / 2) - 10);
                                    textfeld2D.IsEnabled = false;
                                    textfeld2D.Text = AbstandLi_ObenNachli_AnkerlatteX.ToString("0.#");


                                    Massketten2D.Children.Add(textfeld2D);
                                }


                            }


                        }
                        // Hier wird der erste Punkt erfasst ob der erste Punkt der Schnittpunkt( gibt de Index wieder also 0)
                        else
                        {

                            // First point at or below minY: the value is capped at the Y plate
                            // spacing at q and q+1, so AnkerPlattenYAchse needs at least two
                            // points here too.
                            double pX4Marker = 0;
                            if (AnkePlatteInEingabeMaskeID == 40000)
                            {
                                pX4Marker = (SortedSchnittpunkteY_Achse[q].Y - DefaultMasseketten.StartMassketteY_Achse[0].Y) * (-1);

                            }
                            else
                            {
                                pX4Marker = (SortedSchnittpunkteY_Achse[q].Y - DefaultMasseketten.StartMassketteY_Achse[0].Y);

                            }
                            double ypX4Marker2 = (SortedSchnittpunkteY_Achse[q].Y - DefaultMasseketten.StartMassketteY_Achse[0].Y);

                            // The cap is the X-component difference of the first two Y plate
                            // points, the same value the Y plate label shows. Example: 120 from
                            // the start against a spacing of 90 shows 90. Placement still uses the
                            // uncapped ypX4Marker2.
                            if (pX4Marker > (DefaultMasseketten.AnkerPlattenYAchse[q + 1].X - DefaultMasseketten.AnkerPlattenYAchse[q].X))
                            {

                                pX4Marker = DefaultMasseketten.AnkerPlattenYAchse[q + 1].X - DefaultMasseketten.AnkerPlattenYAchse[q].X;

                            }


                            this.textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;

 

                            //berechung der Abstände 
                            Canvas.SetLeft(textfeld2D, DefaultMasseketten.StartMassketteY_Achse[q].X);
                            Canvas.SetTop(textfeld2D, DefaultMasseketten.StartMassketteY_Achse[q].Y + (ypX4Marker2 / 2) - 10);

                            textfeld2D.IsEnabled = false;
                            textfeld2D.Text = pX4Marker.ToString("0.#");
                            Massketten2D.Children.Add(textfeld2D);

                        }



                    }
                    // alle Werte, die vor und hinter dem letzen Wert liegen werden eingetragen

                    if (q > 0)
                    {
                        // At the largest Y, once, the stretch to EndeMassketteY_Achse[0].Y is
                        // labelled, signed by plate id. Both branches place the box the same way:
                        // at the point's X and halfway along the unsigned stretch.
                        if (LastpointMassketteY == SortedSchnittpunkteY_Achse[q].Y && AnkerpunktschleifeY == 0)
                        {
                            double AbstandLi_ObenNachli_AnkerlatteX = 0;
                            if (AnkePlatteInEingabeMaskeID == 40000)
                            {
                                AbstandLi_ObenNachli_AnkerlatteX = (DefaultMasseketten.EndeMassketteY_Achse[0].Y - LastpointMassketteY) * (-1);
                            }
                            else
                            {
                                AbstandLi_ObenNachli_AnkerlatteX = (DefaultMasseketten.EndeMassketteY_Achse[0].Y - LastpointMassketteY);
                            }

                            double Xpoint4YMarker = DefaultMasseketten.EndeMassketteY_Achse[0].Y - LastpointMassketteY;


                            this.textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;

                            if (AbstandLi_ObenNachli_AnkerlatteX > 0)
                            {
                                Canvas.SetLeft(textfeld2D, SortedSchnittpunkteY_Achse[q].X);
                                Canvas.SetTop(textfeld2D, SortedSchnittpunkteY_Achse[q].Y + Xpoint4YMarker / 2 - 10);
                            }
                            else
                            {
                                Canvas.SetLeft(textfeld2D, SortedSchnittpunkteY_Achse[q].X);
                                Canvas.SetTop(textfeld2D, SortedSchnittpunkteY_Achse[q].Y + Xpoint4YMarker / 2 - 10);
                            }
                            textfeld2D.Text = AbstandLi_ObenNachli_AnkerlatteX.ToString("0.#");
                            textfeld2D.IsEnabled = false;
                            AnkerpunktschleifeY += 1;
                            Massketten2D.Children.Add(textfeld2D);

                        }

                        // Final segment: when q reaches Sortlast and the largest Y differs from
                        // the previous point, that gap is labelled unsigned. Example: previous 300
                        // and last 380 give 80, with the top at 300 + 40 − 10 = 330.
                        double AbstandLi_ObenNachli_HinteAnkerlattex = (LastpointMassketteY) - (SortedSchnittpunkteY_Achse[q - 1].Y);
                        if (AbstandLi_ObenNachli_HinteAnkerlattex != 0 && q == Sortlast)
                        {


                            this.textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                            textfeld2D.Background = System.Windows.Media.Brushes.Transparent;


                            Canvas.SetLeft(textfeld2D, SortedSchnittpunkteY_Achse[q - 1].X);
                            Canvas.SetTop(textfeld2D, SortedSchnittpunkteY_Achse[q - 1].Y + AbstandLi_ObenNachli_HinteAnkerlattex / 2 - 10);
                            textfeld2D.Text = AbstandLi_ObenNachli_HinteAnkerlattex.ToString("0.#");
                            textfeld2D.IsEnabled = false;


                            Massketten2D.Children.Add(textfeld2D);

                        }


                        //alle Werte, die vor und hinter dem letzen Wert liegen werden eingetragen
                        if (SortedSchnittpunkteY_Achse[q].Y > SortedSchnittpunkteY_Achse[q - 1].Y)
                        {
                            // Points strictly between the previous Y and the largest Y get the gap
                            // to the previous point; equal Y values give no label. Example: 130
                            // then 210 gives 80 (−80 for plate 40000), with the box top at 130 +
                            // 40 − 10 = 160.
                            if (SortedSchnittpunkteY_Achse[q].Y < LastpointMassketteY)
                            {

                                double secondpointPunkteY_Achse = 0;
                                if (AnkePlatteInEingabeMaskeID == 40000)
                                {
                                    secondpointPunkteY_Achse = (SortedSchnittpunkteY_Achse[q].Y - SortedSchnittpunkteY_Achse[q - 1].Y) * (-1);
                                }
                                else
                                {
                                    secondpointPunkteY_Achse = (SortedSchnittpunkteY_Achse[q].Y - SortedSchnittpunkteY_Achse[q - 1].Y);
                                }

                                //hier wird die höhe der Masseketten bestimmt
                                double AbstandPointYForMarker = SortedSchnittpunkteY_Achse[q].Y - SortedSchnittpunkteY_Achse[q - 1].Y;

                                this.textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                                textfeld2D.Background = System.Windows.Media.Brushes.Transparent;

                            
                                Canvas.SetLeft(textfeld2D, SortedSchnittpunkteY_Achse[q - 1].X);
                                Canvas.SetTop(textfeld2D, SortedSchnittpunkteY_Achse[q - 1].Y + AbstandPointYForMarker / 2 - 10);
                                textfeld2D.Text = secondpointPunkteY_Achse.ToString("0.#");
                                textfeld2D.IsEnabled = false;

                                Massketten2D.Children.Add(textfeld2D);

                            }

                        }
                    }
                    // Advances the Y position; foreach only counts passes.
                    q++;


                }


                foreach (var anchorpoint in DefaultMasseketten.AnkerPlattenYAchse)
                {
                    AnkerplattenpunktY = DefaultMasseketten.AnkerPlattenYAchse;

                }
                // The Y plate spacing comes from the X components of the first two
                // AnkerPlattenYAchse points. Example: 100 and 250 give 150. The box sits 50 right
                // of the first sorted Y point, with its top at 100 + 75 − 10 = 165.
                double abstandAnkerY_X = AnkerplattenpunktY[1].X - AnkerplattenpunktY[0].X;

                this.textfeld2D = new Textfeld2D(TextBoxWidth, TextBoxHeight, TextSize, ZommState, TextDegreeDirection, TextBoxId, TextboxInhalt, TextBoxstart, TextBoxend);
                textfeld2D.Background = System.Windows.Media.Brushes.Transparent;


                Canvas.SetLeft(textfeld2D, SortedSchnittpunkteY_Achse[0].X + 50);
                Canvas.SetTop(textfeld2D, AnkerplattenpunktY[0].X + (abstandAnkerY_X / 2) - 10);
                textfeld2D.Text = abstandAnkerY_X.ToString("0.#");

                textfeld2D.KeyDown += TextBoxAnkerY_KeyDown;

                textfeld2D.PreviewKeyDown += Regex_PreviewTextInput;
                // The editable Y counterpart of the X plate label, told apart by TextBoxId 20000
                // and TextBoxAnkerY_KeyDown.
                textfeld2D.TextBoxId = 20000;
                textfeld2D.BorderThickness = new Thickness(1);
                Massketten2D.Children.Add(textfeld2D);

                textfeld2D.IsEnabled = true;
                // Cleared last because the label above still reads its first point; the next call
                // rebuilds the list.
                SortedSchnittpunkteY_Achse.Clear();

            


            }
            else
            {
                // With DefaulMasketten false, InnereMaskettenDraw draws the chains instead of the
                // default lines and labels above, after drawMassketten has already run.
                InnereMaskettenDraw();
            }
        }


     

        
    }


}
