/*
 * Works out, for one chosen edge of a dowel layout, the area of a strip along that edge, for use
 * in the partial class CalcQuerlasten. The dowels are grouped into rows (same Z) or columns (same
 * X). The outermost dowel of each row or column facing the edge is taken, and any of these that
 * lies inside another one's triangular zone toward the edge is dropped. Each remaining dowel then
 * gets a rectangle whose length runs along the edge and whose depth is capped by ivm.DickehText.
 * Where neighbouring zones touch, the gap is split at its midpoint. The union of all rectangles is
 * measured with WPF geometry and rounded to one decimal.
 */
namespace SharedLib.Calculation;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using SharedLib.Backend;
using SharedLib.Models;

public abstract partial class CalcQuerlasten
{
    /// <summary>
    /// Returns the strip area for rand ("rechts", "links", "unten" or "oben"); any other string
    /// falls through the switch and gives 0. Each case works in a local 2D frame: the horizontal
    /// axis is the dowel coordinate along the edge (Z for left/right, X for bottom/top), and the
    /// vertical axis is depth from 0 to min(ivm.DickehText, 1.5 × the dowel's edge distance). An
    /// empty duebelliste makes the First() calls throw InvalidOperationException.
    /// </summary>
    static private double getFlaecheAV(string rand, List<Duebel> duebelliste)
    {
        // Stays 0 unless one of the four cases assigns the rounded union area.
        double flaeche = 0;
        // Columns: dowels sorted by Z, then grouped by exact X, with the groups in ascending X.
        // GroupBy keeps the source order, so inside each column First() is the lowest Z and Last()
        // is the highest. Both queries are deferred, so every Count() and ElementAt below runs the
        // sort and grouping again over duebelliste.
        IOrderedEnumerable<IGrouping<double, Duebel>> duebelGruppenh = duebelliste.OrderBy(s => s.MyPosition.Z).GroupBy(g => g.MyPosition.X).OrderBy(og => og.Key);
        // Rows: dowels sorted by X, then grouped by exact Z, with the groups in ascending Z, so
        // inside a row First() has the lowest X and Last() the highest. The double keys are
        // compared exactly, so Z values that differ only slightly form separate rows.
        IOrderedEnumerable<IGrouping<double, Duebel>> duebelGruppenv = duebelliste.OrderBy(s => s.MyPosition.X).GroupBy(g => g.MyPosition.Z).OrderBy(og => og.Key);

        // All four cases follow the same steps: pick one representative per group, drop the
        // shadowed representatives, add a start rectangle, add the rectangles between neighbours,
        // add an end rectangle, then measure the union.
        switch (rand)
        {
            // Right edge: the representative of each row is its First(), the dowel with the lowest
            // X, and lengths along the edge are measured in Z.
            case "rechts":

                // Collects the DuebelNummer of each representative that falls inside another
                // representative's triangle. Those dowels are left out of the strip.
                List<int> liste = new List<int>();

                // With a single row there is nothing to compare, and every representative
                // survives.
                if (duebelGruppenv.Count() > 1)
                {
                    for (int k = 0; k < duebelGruppenv.Count(); k++)
                    {
                        List<Point2D> punkteliste = new List<Point2D>();

                        // Builds a triangle with its apex at the representative. The other two
                        // corners lie RandRechts further in +X and ±1.5 × RandRechts in Z. For
                        // example, a dowel at (0, 100) with RandRechts 40 gives corners (0,100),
                        // (40,40) and (40,160).
                        punkteliste.Add(new Point2D(duebelGruppenv.ElementAt(k).First().MyPosition.X, duebelGruppenv.ElementAt(k).First().MyPosition.Z));
                        punkteliste.Add(new Point2D(duebelGruppenv.ElementAt(k).First().MyPosition.X + duebelGruppenv.ElementAt(k).First().RandRechts, duebelGruppenv.ElementAt(k).First().MyPosition.Z - duebelGruppenv.ElementAt(k).First().RandRechts * 1.5));
                        punkteliste.Add(new Point2D(duebelGruppenv.ElementAt(k).First().MyPosition.X + duebelGruppenv.ElementAt(k).First().RandRechts, duebelGruppenv.ElementAt(k).First().MyPosition.Z + duebelGruppenv.ElementAt(k).First().RandRechts * 1.5));

                        for (int j = 0; j < duebelGruppenv.Count(); j++)
                        {
                            // Every other row's representative is tested against the triangle of
                            // row k; the k != j check keeps a dowel from shadowing itself.
                            Point2D vertreterPunkt = new Point2D(duebelGruppenv.ElementAt(j).First().MyPosition.X, duebelGruppenv.ElementAt(j).First().MyPosition.Z);
                            if (k != j)
                            {
                                if (ContainsPoint2D(vertreterPunkt, punkteliste))
                                {
                                    // The Contains check keeps each number in the list once, even
                                    // when several triangles cover the same dowel.
                                    if (!liste.Contains(duebelGruppenv.ElementAt(j).First().DuebelNummer))
                                    {
                                        liste.Add(duebelGruppenv.ElementAt(j).First().DuebelNummer);
                                    }
                                }
                            }
                        }

                    }
                }

                // Surviving representatives, still in ascending Z order because duebelGruppenv is
                // ordered by key. All later steps index this list.
                List<Duebel> duebelenstreihe = new List<Duebel>();
                for (int j = 0; j < duebelGruppenv.Count(); j++)
                {
                    if (!liste.Contains(duebelGruppenv.ElementAt(j).First().DuebelNummer))
                    {
                        duebelenstreihe.Add(duebelGruppenv.ElementAt(j).First());
                    }
                }

                // Start overhang before the first dowel is 1.5 × RandRechts, reduced to RandOben
                // when RandOben is positive. For example, with RandRechts 100 and RandOben 80 it
                // is min(80, 150) = 80; with RandOben 0 it stays 150.
                double randzugabe = duebelenstreihe.First().RandRechts * 1.5;
                if (duebelenstreihe.First().RandOben > 0)
                {
                    randzugabe = Math.Min(duebelenstreihe.First().RandOben, randzugabe);
                }

                // The first rectangle spans from Z − randzugabe to the first dowel's Z, with depth
                // 0 up to min(ivm.DickehText, 1.5 × RandRechts). Rect(Point, Point) builds the
                // smallest rectangle holding both points, so the corner order does not matter.
                Point PunkterandminAnfang = new Point(duebelenstreihe.First().MyPosition.Z - randzugabe, 0);
                Point PunktrandmaxAnfang = new Point(duebelenstreihe.First().MyPosition.Z, Math.Min(ivm.DickehText, duebelenstreihe.First().RandRechts * 1.5));
                var rectrandAnfang = new RectangleGeometry(new Rect(PunkterandminAnfang, PunktrandmaxAnfang));

                // The running union starts from the start rectangle. Each later rectangle is
                // merged with Geometry.Combine, so overlapping parts are counted only once.
                PathGeometry totalarea = new PathGeometry();
                totalarea.AddGeometry(rectrandAnfang);
                var arerandAnfang = totalarea.GetArea();

                // zwischen den RAndduebeln
                for (int k = 0; k < duebelenstreihe.Count() - 1; k++)
                {
                    // rmaxStart is where dowel k's zone ends (Z + 1.5c), rminEnd is where dowel
                    // k+1's zone begins (Z − 1.5c), and r55 is the midpoint between the two ends.
                    // For example, with Z 0 and 200 and both c = 100: rmaxStart 150, rminEnd 50,
                    // r55 100.
                    double rmaxStart = duebelenstreihe[k].MyPosition.Z + duebelenstreihe[k].RandRechts * 1.5;
                    double rminEnd = duebelenstreihe[k + 1].MyPosition.Z - duebelenstreihe[k + 1].RandRechts * 1.5;
                    double r55 = (rminEnd + rmaxStart) / 2;

                    // The midpoint lies before dowel k, so the next dowel's zone reaches back past
                    // k. Only one rectangle is added, from the lower of (Z − RandOben) and rminEnd
                    // up to dowel k+1.
                    if (r55 < duebelenstreihe[k].MyPosition.Z)
                    {
                        rminEnd = Math.Min(duebelenstreihe[k + 1].MyPosition.Z - duebelenstreihe[k + 1].RandOben, rminEnd);
                        PunkterandminAnfang = new Point(rminEnd, 0);
                        PunktrandmaxAnfang = new Point(duebelenstreihe[k + 1].MyPosition.Z, Math.Min(ivm.DickehText, duebelenstreihe[k + 1].RandRechts * 1.5));
                    }
                    else if (r55 > duebelenstreihe[k + 1].MyPosition.Z)
                    {
                        // The midpoint lies beyond dowel k+1, so dowel k's zone is the larger one.
                        // A single rectangle runs from dowel k to the greater of Z + RandUnten and
                        // rmaxStart.
                        double rmaxStart1 = Math.Max(duebelenstreihe[k].MyPosition.Z + duebelenstreihe[k].RandUnten, rmaxStart);
                        PunkterandminAnfang = new Point(duebelenstreihe[k].MyPosition.Z, 0);
                        PunktrandmaxAnfang = new Point(rmaxStart1, Math.Min(ivm.DickehText, duebelenstreihe[k].RandRechts * 1.5));
                    }
                    else
                    {
                        // The usual case. Dowel k's part is cut at the midpoint, and dowel k+1's
                        // part starts no earlier than the midpoint. In the example (0, 200, c =
                        // 100), both parts meet at 100. With Z 0 and 400, the values are rmaxStart
                        // 150, rminEnd 250 and r55 200, so 150..250 stays uncovered.
                        double rmaxStart1 = Math.Min(rmaxStart, r55);
                        rminEnd = Math.Max(rminEnd, r55);
                        PunkterandminAnfang = new Point(duebelenstreihe[k].MyPosition.Z, 0);
                        PunktrandmaxAnfang = new Point(rmaxStart1, Math.Min(ivm.DickehText, duebelenstreihe[k].RandRechts * 1.5));
                        var rectlinks = new RectangleGeometry(new Rect(PunkterandminAnfang, PunktrandmaxAnfang));
                        // The left part is merged here because the shared code after the branches
                        // only adds the rectangle built last.
                        totalarea = Geometry.Combine(totalarea, rectlinks, GeometryCombineMode.Union, null);

                        PunkterandminAnfang = new Point(rminEnd, 0);
                        PunktrandmaxAnfang = new Point(duebelenstreihe[k + 1].MyPosition.Z, Math.Min(ivm.DickehText, duebelenstreihe[k + 1].RandRechts * 1.5));
                    }
                    // In each branch, the last pair of corners set becomes this rectangle and
                    // joins the union.
                    var rectrand = new RectangleGeometry(new Rect(PunkterandminAnfang, PunktrandmaxAnfang));
                    totalarea = Geometry.Combine(totalarea, rectrand, GeometryCombineMode.Union, null);
                    var arerand = totalarea.GetArea();
                }

                // End overhang after the last dowel is 1.5 × RandRechts, reduced to RandUnten when
                // RandUnten is positive. This mirrors the start overhang on the far side.
                double randende = duebelenstreihe.Last().RandRechts * 1.5;
                if (duebelenstreihe.Last().RandUnten > 0)
                {
                    randende = Math.Min(duebelenstreihe.Last().RandUnten, randende);
                }
                PunkterandminAnfang = new Point(duebelenstreihe.Last().MyPosition.Z, 0);
                PunktrandmaxAnfang = new Point(duebelenstreihe.Last().MyPosition.Z + randende, Math.Min(ivm.DickehText, duebelenstreihe.Last().RandRechts * 1.5));
                rectrandAnfang = new RectangleGeometry(new Rect(PunkterandminAnfang, PunktrandmaxAnfang));
                totalarea = Geometry.Combine(totalarea, rectrandAnfang, GeometryCombineMode.Union, null);
                // GetArea measures the combined outline in the same units as the dowel coordinates
                // and edge distances, and the result is rounded to one decimal place.
                flaeche = Math.Round(totalarea.GetArea(), 1);
                break;

            // Left edge: the same steps as the right edge, but with RandLinks as the edge distance
            // and each row's Last(), the dowel with the highest X, as the representative.
            case "links":

                List<int> liste1 = new List<int>();
                if (duebelGruppenv.Count() > 1)
                {
                    for (int k = 0; k < duebelGruppenv.Count(); k++)
                    {
                        List<Point2D> punkteliste = new List<Point2D>();

                        // The triangle now opens toward −X. For example, a dowel at (500, 100)
                        // with RandLinks 40 gives corners (500,100), (460,40) and (460,160).
                        punkteliste.Add(new Point2D(duebelGruppenv.ElementAt(k).Last().MyPosition.X, duebelGruppenv.ElementAt(k).Last().MyPosition.Z));
                        punkteliste.Add(new Point2D(duebelGruppenv.ElementAt(k).Last().MyPosition.X - duebelGruppenv.ElementAt(k).Last().RandLinks, duebelGruppenv.ElementAt(k).Last().MyPosition.Z - duebelGruppenv.ElementAt(k).Last().RandLinks * 1.5));
                        punkteliste.Add(new Point2D(duebelGruppenv.ElementAt(k).Last().MyPosition.X - duebelGruppenv.ElementAt(k).Last().RandLinks, duebelGruppenv.ElementAt(k).Last().MyPosition.Z + duebelGruppenv.ElementAt(k).Last().RandLinks * 1.5));

                        for (int j = 0; j < duebelGruppenv.Count(); j++)
                        {
                            Point2D vertreterPunkt = new Point2D(duebelGruppenv.ElementAt(j).Last().MyPosition.X, duebelGruppenv.ElementAt(j).Last().MyPosition.Z);
                            if (k != j)
                            {
                                if (ContainsPoint2D(vertreterPunkt, punkteliste))
                                {
                                    if (!liste1.Contains(duebelGruppenv.ElementAt(j).Last().DuebelNummer))
                                    {
                                        liste1.Add(duebelGruppenv.ElementAt(j).Last().DuebelNummer);
                                    }
                                }
                            }
                        }

                    }
                }

                // Representatives not shadowed by another row's triangle, in ascending Z order.
                List<Duebel> duebelenstreihe1 = new List<Duebel>();
                for (int j = 0; j < duebelGruppenv.Count(); j++)
                {
                    if (!liste1.Contains(duebelGruppenv.ElementAt(j).Last().DuebelNummer))
                    {
                        duebelenstreihe1.Add(duebelGruppenv.ElementAt(j).Last());
                    }
                }

                // As on the right edge, the start overhang is capped by a positive RandOben; only
                // the base distance is RandLinks.
                double randzugabe1 = duebelenstreihe1.First().RandLinks * 1.5;
                if (duebelenstreihe1.First().RandOben > 0)
                {
                    randzugabe1 = Math.Min(duebelenstreihe1.First().RandOben, randzugabe1);
                }

                // The first rectangle runs along Z from the first dowel minus the overhang up to
                // the dowel itself, with depth up to min(ivm.DickehText, 1.5 × RandLinks).
                Point PunkterandminAnfang1 = new Point(duebelenstreihe1.First().MyPosition.Z - randzugabe1, 0);
                Point PunktrandmaxAnfang1 = new Point(duebelenstreihe1.First().MyPosition.Z, Math.Min(ivm.DickehText, duebelenstreihe1.First().RandLinks * 1.5));
                var rectrandAnfang1 = new RectangleGeometry(new Rect(PunkterandminAnfang1, PunktrandmaxAnfang1));

                PathGeometry totalarea1 = new PathGeometry();
                totalarea1.AddGeometry(rectrandAnfang1);
                var arerandAnfang1 = totalarea1.GetArea();

                // zwischen den RAndduebeln
                for (int k = 0; k < duebelenstreihe1.Count() - 1; k++)
                {
                    // Zone ends are computed as on the right edge, using each dowel's RandLinks.
                    double rmaxStart = duebelenstreihe1[k].MyPosition.Z + duebelenstreihe1[k].RandLinks * 1.5;
                    double rminEnd = duebelenstreihe1[k + 1].MyPosition.Z - duebelenstreihe1[k + 1].RandLinks * 1.5;
                    double r55 = (rminEnd + rmaxStart) / 2;

                    // The next dowel's zone reaches back past dowel k; its start may be pulled
                    // further back by RandOben.
                    if (r55 < duebelenstreihe1[k].MyPosition.Z)
                    {
                        rminEnd = Math.Min(duebelenstreihe1[k + 1].MyPosition.Z - duebelenstreihe1[k + 1].RandOben, rminEnd);
                        PunkterandminAnfang1 = new Point(rminEnd, 0);
                        PunktrandmaxAnfang1 = new Point(duebelenstreihe1[k + 1].MyPosition.Z, Math.Min(ivm.DickehText, duebelenstreihe1[k + 1].RandLinks * 1.5));
                    }
                    else if (r55 > duebelenstreihe1[k + 1].MyPosition.Z)
                    {
                        // Dowel k's zone reaches past dowel k+1; its end may be pushed further on
                        // by RandUnten.
                        double rmaxStart1 = Math.Max(duebelenstreihe1[k].MyPosition.Z + duebelenstreihe1[k].RandUnten, rmaxStart);
                        PunkterandminAnfang1 = new Point(duebelenstreihe1[k].MyPosition.Z, 0);
                        PunktrandmaxAnfang1 = new Point(rmaxStart1, Math.Min(ivm.DickehText, duebelenstreihe1[k].RandLinks * 1.5));
                    }
                    else
                    {
                        // The gap is split at the midpoint; both parts are merged into the union.
                        double rmaxStart1 = Math.Min(rmaxStart, r55);
                        rminEnd = Math.Max(rminEnd, r55);
                        PunkterandminAnfang1 = new Point(duebelenstreihe1[k].MyPosition.Z, 0);
                        PunktrandmaxAnfang1 = new Point(rmaxStart1, Math.Min(ivm.DickehText, duebelenstreihe1[k].RandLinks * 1.5));
                        var rectlinks = new RectangleGeometry(new Rect(PunkterandminAnfang1, PunktrandmaxAnfang1));
                        totalarea1 = Geometry.Combine(totalarea1, rectlinks, GeometryCombineMode.Union, null);

                        PunkterandminAnfang1 = new Point(rminEnd, 0);
                        PunktrandmaxAnfang1 = new Point(duebelenstreihe1[k + 1].MyPosition.Z, Math.Min(ivm.DickehText, duebelenstreihe1[k + 1].RandLinks * 1.5));
                    }
                    var rectrand = new RectangleGeometry(new Rect(PunkterandminAnfang1, PunktrandmaxAnfang1));
                    totalarea1 = Geometry.Combine(totalarea1, rectrand, GeometryCombineMode.Union, null);
                    var arerand = totalarea1.GetArea();
                }

                // End overhang is 1.5 × RandLinks, reduced to a positive RandUnten.
                double randende1 = duebelenstreihe1.Last().RandLinks * 1.5;
                if (duebelenstreihe1.Last().RandUnten > 0)
                {
                    randende1 = Math.Min(duebelenstreihe1.Last().RandUnten, randende1);
                }
                PunkterandminAnfang1 = new Point(duebelenstreihe1.Last().MyPosition.Z, 0);
                PunktrandmaxAnfang1 = new Point(duebelenstreihe1.Last().MyPosition.Z + randende1, Math.Min(ivm.DickehText, duebelenstreihe1.Last().RandLinks * 1.5));
                rectrandAnfang1 = new RectangleGeometry(new Rect(PunkterandminAnfang1, PunktrandmaxAnfang1));
                totalarea1 = Geometry.Combine(totalarea1, rectrandAnfang1, GeometryCombineMode.Union, null);
                // The rounded union area for the left edge.
                flaeche = Math.Round(totalarea1.GetArea(), 1);
                break;

            // Bottom edge: works over columns (duebelGruppenh), takes each column's First(), the
            // dowel with the lowest Z, uses RandUnten as the edge distance, and measures lengths
            // along the edge in X.
            case "unten":

                List<int> liste2 = new List<int>();
                if (duebelGruppenh.Count() > 1)
                {
                    for (int k = 0; k < duebelGruppenh.Count(); k++)
                    {
                        List<Point2D> punkteliste = new List<Point2D>();

                        // The triangle opens toward +Z: the corners lie RandUnten further in Z and
                        // ±1.5 × RandUnten in X. For example, (100, 0) with RandUnten 40 gives
                        // (100,0), (40,40) and (160,40).
                        punkteliste.Add(new Point2D(duebelGruppenh.ElementAt(k).First().MyPosition.X, duebelGruppenh.ElementAt(k).First().MyPosition.Z));
                        punkteliste.Add(new Point2D(duebelGruppenh.ElementAt(k).First().MyPosition.X - duebelGruppenh.ElementAt(k).First().RandUnten * 1.5, duebelGruppenh.ElementAt(k).First().MyPosition.Z + duebelGruppenh.ElementAt(k).First().RandUnten));
                        punkteliste.Add(new Point2D(duebelGruppenh.ElementAt(k).First().MyPosition.X + duebelGruppenh.ElementAt(k).First().RandUnten * 1.5, duebelGruppenh.ElementAt(k).First().MyPosition.Z + duebelGruppenh.ElementAt(k).First().RandUnten));

                        for (int j = 0; j < duebelGruppenh.Count(); j++)
                        {
                            Point2D vertreterPunkt = new Point2D(duebelGruppenh.ElementAt(j).First().MyPosition.X, duebelGruppenh.ElementAt(j).First().MyPosition.Z);
                            if (k != j)
                            {
                                // A representative of another column inside this triangle is added
                                // to liste2 and dropped from the strip.
                                if (ContainsPoint2D(vertreterPunkt, punkteliste))
                                {
                                    if (!liste2.Contains(duebelGruppenh.ElementAt(j).First().DuebelNummer))
                                    {
                                        liste2.Add(duebelGruppenh.ElementAt(j).First().DuebelNummer);
                                    }
                                }
                            }
                        }

                    }
                }

                // Surviving column representatives in ascending X order.
                List<Duebel> duebelenstreihe2 = new List<Duebel>();
                for (int j = 0; j < duebelGruppenh.Count(); j++)
                {
                    if (!liste2.Contains(duebelGruppenh.ElementAt(j).First().DuebelNummer))
                    {
                        duebelenstreihe2.Add(duebelGruppenh.ElementAt(j).First());
                    }
                }

                // Start overhang is 1.5 × RandUnten, reduced to RandLinks when RandLinks is
                // positive, because the start side along X is the left one here.
                double randzugabe2 = duebelenstreihe2.First().RandUnten * 1.5;
                if (duebelenstreihe2.First().RandLinks > 0)
                {
                    randzugabe2 = Math.Min(duebelenstreihe2.First().RandLinks, randzugabe2);
                }

                // The first rectangle runs along X from the first dowel minus the overhang up to
                // the dowel, with depth min(ivm.DickehText, 1.5 × RandUnten).
                Point PunkterandminAnfang2 = new Point(duebelenstreihe2.First().MyPosition.X - randzugabe2, 0);
                Point PunktrandmaxAnfang2 = new Point(duebelenstreihe2.First().MyPosition.X, Math.Min(ivm.DickehText, duebelenstreihe2.First().RandUnten * 1.5));
                var rectrandAnfang2 = new RectangleGeometry(new Rect(PunkterandminAnfang2, PunktrandmaxAnfang2));

                PathGeometry totalarea2 = new PathGeometry();
                totalarea2.AddGeometry(rectrandAnfang2);
                var arerandAnfang2 = totalarea2.GetArea();

                // zwischen den RAndduebeln
                for (int k = 0; k < duebelenstreihe2.Count() - 1; k++)
                {
                    // Zone ends along X, using each dowel's RandUnten.
                    double rmaxStart = duebelenstreihe2[k].MyPosition.X + duebelenstreihe2[k].RandUnten * 1.5;
                    double rminEnd = duebelenstreihe2[k + 1].MyPosition.X - duebelenstreihe2[k + 1].RandUnten * 1.5;
                    double r55 = (rminEnd + rmaxStart) / 2;

                    if (r55 < duebelenstreihe2[k].MyPosition.X)
                    {
                        // In this branch the start of dowel k+1's zone may be pulled back by
                        // RandLinks, where the row cases use RandOben.
                        rminEnd = Math.Min(duebelenstreihe2[k + 1].MyPosition.X - duebelenstreihe2[k + 1].RandLinks, rminEnd);
                        PunkterandminAnfang2 = new Point(rminEnd, 0);
                        PunktrandmaxAnfang2 = new Point(duebelenstreihe2[k + 1].MyPosition.X, Math.Min(ivm.DickehText, duebelenstreihe2[k + 1].RandUnten * 1.5));
                    }
                    else if (r55 > duebelenstreihe2[k + 1].MyPosition.X)
                    {
                        // In this branch the end of dowel k's zone may be pushed on by RandRechts,
                        // where the row cases use RandUnten.
                        double rmaxStart1 = Math.Max(duebelenstreihe2[k].MyPosition.X + duebelenstreihe2[k].RandRechts, rmaxStart);
                        PunkterandminAnfang2 = new Point(duebelenstreihe2[k].MyPosition.X, 0);
                        PunktrandmaxAnfang2 = new Point(rmaxStart1, Math.Min(ivm.DickehText, duebelenstreihe2[k].RandUnten * 1.5));
                    }
                    else
                    {
                        // The split at the midpoint works as on the other edges, with the parts'
                        // depths taken from each dowel's own RandUnten.
                        double rmaxStart1 = Math.Min(rmaxStart, r55);
                        rminEnd = Math.Max(rminEnd, r55);
                        PunkterandminAnfang2 = new Point(duebelenstreihe2[k].MyPosition.X, 0);
                        PunktrandmaxAnfang2 = new Point(rmaxStart1, Math.Min(ivm.DickehText, duebelenstreihe2[k].RandUnten * 1.5));
                        var rectlinks = new RectangleGeometry(new Rect(PunkterandminAnfang2, PunktrandmaxAnfang2));
                        totalarea2 = Geometry.Combine(totalarea2, rectlinks, GeometryCombineMode.Union, null);

                        PunkterandminAnfang2 = new Point(rminEnd, 0);
                        PunktrandmaxAnfang2 = new Point(duebelenstreihe2[k + 1].MyPosition.X, Math.Min(ivm.DickehText, duebelenstreihe2[k + 1].RandUnten * 1.5));
                    }
                    var rectrand = new RectangleGeometry(new Rect(PunkterandminAnfang2, PunktrandmaxAnfang2));
                    totalarea2 = Geometry.Combine(totalarea2, rectrand, GeometryCombineMode.Union, null);
                    var arerand = totalarea2.GetArea();
                }

                // End overhang is 1.5 × RandUnten, reduced to RandRechts when RandRechts is
                // positive.
                double randende2 = duebelenstreihe2.Last().RandUnten * 1.5;
                if (duebelenstreihe2.Last().RandRechts > 0)
                {
                    randende2 = Math.Min(duebelenstreihe2.Last().RandRechts, randende2);
                }
                PunkterandminAnfang2 = new Point(duebelenstreihe2.Last().MyPosition.X, 0);
                PunktrandmaxAnfang2 = new Point(duebelenstreihe2.Last().MyPosition.X + randende2, Math.Min(ivm.DickehText, duebelenstreihe2.Last().RandUnten * 1.5));
                rectrandAnfang2 = new RectangleGeometry(new Rect(PunkterandminAnfang2, PunktrandmaxAnfang2));
                totalarea2 = Geometry.Combine(totalarea2, rectrandAnfang2, GeometryCombineMode.Union, null);
                // The rounded union area for the bottom edge.
                flaeche = Math.Round(totalarea2.GetArea(), 1);
                break;

            // Top edge: works over columns, takes each column's Last(), the dowel with the highest
            // Z, and uses RandOben as the edge distance; lengths are measured along X.
            case "oben":

                List<int> liste3 = new List<int>();
                if (duebelGruppenh.Count() > 1)
                {
                    for (int k = 0; k < duebelGruppenh.Count(); k++)
                    {
                        List<Point2D> punkteliste = new List<Point2D>();

                        // The triangle opens toward −Z: the corners lie RandOben back in Z and
                        // ±1.5 × RandOben in X.
                        punkteliste.Add(new Point2D(duebelGruppenh.ElementAt(k).Last().MyPosition.X, duebelGruppenh.ElementAt(k).Last().MyPosition.Z));
                        punkteliste.Add(new Point2D(duebelGruppenh.ElementAt(k).Last().MyPosition.X - duebelGruppenh.ElementAt(k).Last().RandOben * 1.5, duebelGruppenh.ElementAt(k).Last().MyPosition.Z - duebelGruppenh.ElementAt(k).Last().RandOben));
                        punkteliste.Add(new Point2D(duebelGruppenh.ElementAt(k).Last().MyPosition.X + duebelGruppenh.ElementAt(k).Last().RandOben * 1.5, duebelGruppenh.ElementAt(k).Last().MyPosition.Z - duebelGruppenh.ElementAt(k).Last().RandOben));

                        for (int j = 0; j < duebelGruppenh.Count(); j++)
                        {
                            Point2D vertreterPunkt = new Point2D(duebelGruppenh.ElementAt(j).Last().MyPosition.X, duebelGruppenh.ElementAt(j).Last().MyPosition.Z);
                            if (k != j)
                            {
                                if (ContainsPoint2D(vertreterPunkt, punkteliste))
                                {
                                    if (!liste3.Contains(duebelGruppenh.ElementAt(j).Last().DuebelNummer))
                                    {
                                        liste3.Add(duebelGruppenh.ElementAt(j).Last().DuebelNummer);
                                    }
                                }
                            }
                        }

                    }
                }

                // Surviving top representatives in ascending X order.
                List<Duebel> duebelenstreihe3 = new List<Duebel>();
                for (int j = 0; j < duebelGruppenh.Count(); j++)
                {
                    if (!liste3.Contains(duebelGruppenh.ElementAt(j).Last().DuebelNummer))
                    {
                        duebelenstreihe3.Add(duebelGruppenh.ElementAt(j).Last());
                    }
                }

                // Start overhang is 1.5 × RandOben, reduced to a positive RandLinks.
                double randzugabe3 = duebelenstreihe3.First().RandOben * 1.5;
                if (duebelenstreihe3.First().RandLinks > 0)
                {
                    randzugabe3 = Math.Min(duebelenstreihe3.First().RandLinks, randzugabe3);
                }

                Point PunkterandminAnfang3 = new Point(duebelenstreihe3.First().MyPosition.X - randzugabe3, 0);
                Point PunktrandmaxAnfang3 = new Point(duebelenstreihe3.First().MyPosition.X, Math.Min(ivm.DickehText, duebelenstreihe3.First().RandOben * 1.5));
                var rectrandAnfang3 = new RectangleGeometry(new Rect(PunkterandminAnfang3, PunktrandmaxAnfang3));

                PathGeometry totalarea3 = new PathGeometry();
                totalarea3.AddGeometry(rectrandAnfang3);
                var arerandAnfang3 = totalarea3.GetArea();

                // zwischen den RAndduebeln
                for (int k = 0; k < duebelenstreihe3.Count() - 1; k++)
                {
                    // Zone ends along X, using each dowel's RandOben.
                    double rmaxStart = duebelenstreihe3[k].MyPosition.X + duebelenstreihe3[k].RandOben * 1.5;
                    double rminEnd = duebelenstreihe3[k + 1].MyPosition.X - duebelenstreihe3[k + 1].RandOben * 1.5;
                    double r55 = (rminEnd + rmaxStart) / 2;

                    if (r55 < duebelenstreihe3[k].MyPosition.X)
                    {
                        // This branch pulls the start back using RandLinks, as on the bottom edge.
                        rminEnd = Math.Min(duebelenstreihe3[k + 1].MyPosition.X - duebelenstreihe3[k + 1].RandLinks, rminEnd);
                        PunkterandminAnfang3 = new Point(rminEnd, 0);
                        PunktrandmaxAnfang3 = new Point(duebelenstreihe3[k + 1].MyPosition.X, Math.Min(ivm.DickehText, duebelenstreihe3[k + 1].RandOben * 1.5));
                    }
                    else if (r55 > duebelenstreihe3[k + 1].MyPosition.X)
                    {
                        // This branch pushes the end on using RandRechts, as on the bottom edge.
                        double rmaxStart1 = Math.Max(duebelenstreihe3[k].MyPosition.X + duebelenstreihe3[k].RandRechts, rmaxStart);
                        PunkterandminAnfang3 = new Point(duebelenstreihe3[k].MyPosition.X, 0);
                        PunktrandmaxAnfang3 = new Point(rmaxStart1, Math.Min(ivm.DickehText, duebelenstreihe3[k].RandOben * 1.5));
                    }
                    else
                    {
                        double rmaxStart1 = Math.Min(rmaxStart, r55);
                        rminEnd = Math.Max(rminEnd, r55);
                        PunkterandminAnfang3 = new Point(duebelenstreihe3[k].MyPosition.X, 0);
                        PunktrandmaxAnfang3 = new Point(rmaxStart1, Math.Min(ivm.DickehText, duebelenstreihe3[k].RandOben * 1.5));
                        var rectlinks = new RectangleGeometry(new Rect(PunkterandminAnfang3, PunktrandmaxAnfang3));
                        totalarea3 = Geometry.Combine(totalarea3, rectlinks, GeometryCombineMode.Union, null);

                        PunkterandminAnfang3 = new Point(rminEnd, 0);
                        PunktrandmaxAnfang3 = new Point(duebelenstreihe3[k + 1].MyPosition.X, Math.Min(ivm.DickehText, duebelenstreihe3[k + 1].RandOben * 1.5));
                    }
                    var rectrand = new RectangleGeometry(new Rect(PunkterandminAnfang3, PunktrandmaxAnfang3));
                    totalarea3 = Geometry.Combine(totalarea3, rectrand, GeometryCombineMode.Union, null);
                    var arerand = totalarea3.GetArea();
                }

                // End overhang is 1.5 × RandOben, reduced to a positive RandRechts.
                double randende3 = duebelenstreihe3.Last().RandOben * 1.5;
                if (duebelenstreihe3.Last().RandRechts > 0)
                {
                    randende3 = Math.Min(duebelenstreihe3.Last().RandRechts, randende3);
                }
                PunkterandminAnfang3 = new Point(duebelenstreihe3.Last().MyPosition.X, 0);
                PunktrandmaxAnfang3 = new Point(duebelenstreihe3.Last().MyPosition.X + randende3, Math.Min(ivm.DickehText, duebelenstreihe3.Last().RandOben * 1.5));
                rectrandAnfang3 = new RectangleGeometry(new Rect(PunkterandminAnfang3, PunktrandmaxAnfang3));
                totalarea3 = Geometry.Combine(totalarea3, rectrandAnfang3, GeometryCombineMode.Union, null);
                // The rounded union area for the top edge.
                flaeche = Math.Round(totalarea3.GetArea(), 1);
                break;

        }
        // Either the rounded area of the matched edge or 0 for an unrecognised rand.
        return flaeche;
    }
}
