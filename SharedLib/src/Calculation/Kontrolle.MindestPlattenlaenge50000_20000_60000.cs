/*
 * Checks the anchor plate size and the dowel edge distances against minimum values worked out from
 * the dowel positions in mvm.DuebelListe, in one of three variants. Each variant first returns
 * early for anchor arrangement 2 after clearing all six tooltips. Otherwise it loops over the
 * dowels and gathers the largest required length and the extreme dowel coordinates. It then
 * compares the results, rounded to three decimals, with the entered values in ivm and adds the
 * name of each failing field to ListeRotMarkierteTextfelder. Finally it writes the computed
 * minimums into the mvm tooltip texts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System;
using SharedLib.Backend;
using SharedLib.ViewModels;
using SharedLib.Models;
using System.Windows.Controls;
using System.Windows.Media;
using Window = System.Windows.Window;
using Color = System.Windows.Media.Color;
using TextBox = System.Windows.Controls.TextBox;
using System.Windows.Documents;
using Point = System.Windows.Point;

namespace SharedLib.Calculation
{
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// Variant that takes the plate outline from the corner points of ivm.SelectedAnkerPlatte
        /// and finds separate required sizes along the long and short sides by calling
        /// getMinHoeheRaute and getMinBreiteRaute. The long-side result goes into the DimyText
        /// check and the short-side result into the DimxText check.
        /// </summary>
        private static void setMindestPlattenlaenge_50000()
        {
            // These are deferred LINQ queries, so each First() or Last() call below sorts the
            // corner points again. ValueX.First() gives the corner with the smallest X. If the
            // corner list is empty, those calls throw once the loop runs.
            IOrderedEnumerable<Point2D> ValueX = from og in ivm.SelectedAnkerPlatte.PlattenEckpunkte
                                                 orderby og.X
                                                 select og;

            IOrderedEnumerable<Point2D> ValueY = from og in ivm.SelectedAnkerPlatte.PlattenEckpunkte
                                                 orderby og.Y
                                                 select og;
            // With arrangement 2, every tooltip is set to an empty string and nothing is marked
            // red, so none of the values below are computed.
            if (ivm.SelectedAnkeranordnung == 2)
            {
                //dummy values are passes to disable tooltip
                mvm.DimxTextTT = "";
                mvm.DimyTextTT = "";
                mvm.Rand_lxNegTextTT = "";
                mvm.Rand_lxPosTextTT = "";
                mvm.Rand_lyPosTextTT = "";
                mvm.Rand_lyNegTextTT = "";
                return;
            }

            double PlattelaengeX = 0.0;
            double PlattelaengeY = 0.0;

            // The default edge margin is 1.2 times the round-hole diameter, rounded to three
            // decimals. It is declared outside the loop, so a value set for one dowel carries over
            // to the dowels after it.
            double plattenrandabstand = Math.Round((1.2 * mvm.DurchmesserRundloch), 3);
            double xMin = 0;
            double xMax = 0;
            double zMin = 0;
            double zMax = 0;

            double xMinlinks = 0.0;
            double xMinrechts = 0.0;
            double zMinOben = 0.0;
            double zMaxunten = 0.0;
            // An empty DuebelListe skips the loop entirely. The plate lengths then stay 0 and
            // every edge distance becomes 0.
            for (int j = 0; j < mvm.DuebelListe.Count(); j++)
            {
                double lochPosPunktemitteX = 0;
                double lochPosPunktemitteZ = 0;
                // A slot marked by LangLoch.Breite equal to exactly 2.5 moves the reference point
                // along X by half the difference between the ApLoch sides. For example, Breite 20
                // and Hoehe 14 give 3. The shift takes the dowel's sign, so it always points away
                // from the centre.
                if (mvm.DuebelListe[j].Loch.LangLoch.Breite.Equals(2.5))
                {
                    plattenrandabstand = 1.5 * mvm.DurchmesserRundloch;
                    lochPosPunktemitteX = Math.Abs(mvm.DuebelListe[j].Loch.ApLoch.Breite -
                        mvm.DuebelListe[j].Loch.ApLoch.Hoehe) / 2;
                    if (mvm.DuebelListe[j].MyPosition.X < 0)
                    {
                        lochPosPunktemitteX = -1 * lochPosPunktemitteX;
                    }
                }
                else if (mvm.DuebelListe[j].Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    plattenrandabstand = 1.5 * mvm.DurchmesserRundloch;
                    lochPosPunktemitteZ = Math.Abs(mvm.DuebelListe[j].Loch.ApLoch.Breite -
                        mvm.DuebelListe[j].Loch.ApLoch.Hoehe) / 2;
                    if (mvm.DuebelListe[j].MyPosition.Z > 0)
                    {
                        lochPosPunktemitteZ = -1 * lochPosPunktemitteZ;
                    }
                }
                Point positionRandmitteLangerPlattenseite = new Point();
                Point positionRandmitteKurzerPlattenseite = new Point();
                // Z is negated to get the plane's Y coordinate, and the slot offset is added to
                // it. For example, Z = 40 with offset 3 gives Y = -40 - 3 = -43, and X = -30 with
                // offset -3 gives X = -33. In both cases the point moves outward.
                Point VerankerungAbstandPoint = new Point((mvm.DuebelListe[j].MyPosition.X + lochPosPunktemitteX),
                (-1 * mvm.DuebelListe[j].MyPosition.Z + lochPosPunktemitteZ));

                // A dowel on the negative X side is measured against the leftmost plate edge, and
                // any other dowel against the rightmost edge, both at height 0.
                if (mvm.DuebelListe[j].MyPosition.X < 0)
                {
                    positionRandmitteLangerPlattenseite = new Point(ValueX.First().X, 0);
                }
                else
                {
                    positionRandmitteLangerPlattenseite = new Point(ValueX.Last().X, 0);
                }

                // zMax and zMin start at 0 and are not reset for each dowel. The extremes
                // therefore cover all dowels seen so far, and xmin can only grow over the loop.
                List<double> minHMita = new List<double>();
                minHMita = getMinHoeheRaute(positionRandmitteLangerPlattenseite, VerankerungAbstandPoint, plattenrandabstand);
                for (int i = 0; i < minHMita.Count(); i++)
                {
                    zMax = Math.Max(minHMita[i], zMax);
                    zMin = Math.Min(minHMita[i], zMin);
                }
                // The larger absolute extreme is a half-length, which is doubled further down to
                // give PlattelaengeX.
                double xmin = Math.Max(Math.Abs(zMax), Math.Abs(zMin));


                //positionfindung punkte kurze plattenseite
                if (mvm.DuebelListe[j].MyPosition.Z < 0)
                {
                    positionRandmitteKurzerPlattenseite = new Point(0, ValueY.Last().Y);
                }
                else
                {
                    positionRandmitteKurzerPlattenseite = new Point(0, ValueY.First().Y);
                }

                List<double> minBreitemita = new List<double>();
                minBreitemita = getMinBreiteRaute(positionRandmitteKurzerPlattenseite, VerankerungAbstandPoint, plattenrandabstand);

                // minBreitemita holds the results for the short side. Like zMax and zMin, xMax and
                // xMin keep their values across dowels.
                for (int i = 0; i < minHMita.Count(); i++)
                {
                    xMax = Math.Max(minBreitemita[i], xMax);
                    xMin = Math.Min(minBreitemita[i], xMin);
                }
                double ymin = Math.Max(Math.Abs(xMax), Math.Abs(xMin));

                // Doubling turns each half-length into a full plate length, and the running
                // maximum keeps the largest value over all dowels.
                PlattelaengeX = Math.Max(xmin * 2, PlattelaengeX);
                PlattelaengeY = Math.Max(ymin * 2, PlattelaengeY);
                // All four extremes start at 0. So xMinlinks is at most 0 and xMinrechts at least
                // 0, even when every dowel lies on one side.
                xMinlinks = Math.Min(mvm.DuebelListe[j].MyPosition.X, xMinlinks);
                xMinrechts = Math.Max(mvm.DuebelListe[j].MyPosition.X, xMinrechts);
                zMinOben = Math.Min(mvm.DuebelListe[j].MyPosition.Z, zMinOben);
                zMaxunten = Math.Max(mvm.DuebelListe[j].MyPosition.Z, zMaxunten);
            }

            // Both sides are rounded to three decimals so that small floating-point differences do
            // not mark a field. DimxText is checked against the short-side result PlattelaengeY.
            if (Math.Round(ivm.DimxText,3) < Math.Round(PlattelaengeY,3)) { //Änderung aufgrund von Ankerplattentausch
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimxText");
            }   

            if (Math.Round(ivm.DimyText,3) < Math.Round(PlattelaengeX,3)) { //Änderung aufgrund von Ankerplattentausch
                 sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimyText");
            }   
            

            // Each minimum is placed in the tooltip with one decimal, formatted by "0.0". DimxText
            // again shows PlattelaengeY and DimyText shows PlattelaengeX.
            mvm.DimxTextTT = @"[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + PlattelaengeY.ToString("0.0") + @"[/txt]";
            mvm.DimyTextTT = @"[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + PlattelaengeX.ToString("0.0") + @"[/txt]";

            // The edge distances assume a plate centred on the origin. For example, PlattelaengeY
            // = 120 and xMinlinks = -40 give RandLxNeg = 60 - 40 = 20. The Z extremes are combined
            // with PlattelaengeX in the same way.
            double RandLxNeg = Math.Round((PlattelaengeY / 2 + xMinlinks), 3);
            double RandLxPos = Math.Round((PlattelaengeY / 2 - xMinrechts), 3);
            double RandLyPos = Math.Round((PlattelaengeX / 2 + zMinOben), 3);
            double RandLyNeg = Math.Round((PlattelaengeX / 2 - zMaxunten), 3);

            // A field is marked red when the entered distance, rounded to three decimals, is
            // smaller than the required one.
            if (Math.Round(ivm.Rand_lxNegText,3) < RandLxNeg) { //Änderung aufgrund von Ankerplattentausch
                 sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxNegText");
            }   

            if (Math.Round(ivm.Rand_lxPosText,3) < RandLxPos) { //Änderung aufgrund von Ankerplattentausch
                 sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxPosText");
            }   

            if (Math.Round(ivm.Rand_lyPosText,3) < RandLyPos) { //Änderung aufgrund von Ankerplattentausch
                 sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyPosText");
            }   

            if (Math.Round(ivm.Rand_lyNegText,3) < RandLyNeg) { //Änderung aufgrund von Ankerplattentausch
                 sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyNegText");
            }   

            mvm.Rand_lxNegTextTT = @"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + RandLxNeg.ToString("0.0") + @"[/txt]";
            mvm.Rand_lxPosTextTT = @"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + RandLxPos.ToString("0.0") + @"[/txt]";
            mvm.Rand_lyPosTextTT = @"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + RandLyPos.ToString("0.0") + @"[/txt]";
            mvm.Rand_lyNegTextTT = @"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + RandLyNeg.ToString("0.0") + @"[/txt]";
        }

        /// <summary>
        /// Variant that treats each dowel by its straight-line distance from the origin. It
        /// produces a single length, PlattelaengeX, that serves as the minimum for both plate
        /// dimensions.
        /// </summary>
        private static void setMindestPlattenlaenge_20000()
        {
            if (ivm.SelectedAnkeranordnung == 2)
            {
                //dummy values are passes to disable tooltip
                mvm.DimxTextTT = "";
                mvm.DimyTextTT = "";
                mvm.Rand_lxNegTextTT = "";
                mvm.Rand_lxPosTextTT = "";
                mvm.Rand_lyPosTextTT = "";
                mvm.Rand_lyNegTextTT = "";
                return;
            }

            double PlattelaengeX = 0.0;
            double xMin = 0.0;
            double xMax = 0.0;
            double zMin = 0.0;
            double zMax = 0.0;


            for (int j = 0; j < mvm.DuebelListe.Count(); j++)
            {
                // Unlike the variant above, the margin is reset for each dowel, so a slot on one
                // dowel does not affect the next.
                double plattenrandabstand = Math.Round((1.2 * mvm.DurchmesserRundloch), 3);
                // This is (distance + margin) × 2 passed to roundUp with 0.2. For example, X = 30,
                // Z = 40 and a margin of 12 give sqrt(900 + 1600) = 50, so the value before
                // roundUp is (50 + 12) × 2 = 124.
                double maxPlattenlaenge = roundUp((Math.Sqrt((Math.Pow(mvm.DuebelListe[j].MyPosition.X, 2)) + (Math.Pow(mvm.DuebelListe[j].MyPosition.Z, 2))) + plattenrandabstand) * 2, 0.2);
                // For a slot marked by Breite, the slot offset is added to |X| before the distance
                // is taken, and the margin becomes 1.5 times the diameter.
                if (mvm.DuebelListe[j].Loch.LangLoch.Breite.Equals(2.5))
                {
                    plattenrandabstand = 1.5 * mvm.DurchmesserRundloch;
                    double LochPosPunktMitte = Math.Abs(mvm.DuebelListe[j].Loch.ApLoch.Breite - mvm.DuebelListe[j].Loch.ApLoch.Hoehe) / 2;
                    maxPlattenlaenge = roundUp((Math.Sqrt((Math.Pow(Math.Abs(mvm.DuebelListe[j].MyPosition.X) + LochPosPunktMitte, 2)) + (Math.Pow(Math.Abs(mvm.DuebelListe[j].MyPosition.Z), 2))) + plattenrandabstand) * 2, 0.2);
                }
                else if (mvm.DuebelListe[j].Loch.LangLoch.Breite.Equals(2.5) || mvm.DuebelListe[j].Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    plattenrandabstand = 1.5 * mvm.DurchmesserRundloch;
                    double LochPosPunktMitte = Math.Abs(mvm.DuebelListe[j].Loch.ApLoch.Breite - mvm.DuebelListe[j].Loch.ApLoch.Hoehe) / 2;
                    maxPlattenlaenge = roundUp((Math.Sqrt((Math.Pow(Math.Abs(mvm.DuebelListe[j].MyPosition.X), 2)) + (Math.Pow(Math.Abs(mvm.DuebelListe[j].MyPosition.Z) + LochPosPunktMitte, 2))) + plattenrandabstand) * 2, 0.2);
                }
                // The largest required length over all dowels wins. The coordinate extremes start
                // at 0, so xMin and zMin are at most 0, and xMax and zMax at least 0.
                PlattelaengeX = Math.Max(maxPlattenlaenge, PlattelaengeX);
                xMin = Math.Min(mvm.DuebelListe[j].MyPosition.X, xMin);
                xMax = Math.Max(mvm.DuebelListe[j].MyPosition.X, xMax);
                zMin = Math.Min(mvm.DuebelListe[j].MyPosition.Z, zMin);
                zMax = Math.Max(mvm.DuebelListe[j].MyPosition.Z, zMax);
            }

            // DimxText and DimyText are both checked against the same PlattelaengeX, and both
            // tooltips show it.
            if (Math.Round(ivm.DimxText,3) < Math.Round(PlattelaengeX,3)) //Änderung aufgrund von Ankerplattentausch
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimxText");
            }

            if (Math.Round(ivm.DimyText,3) < Math.Round(PlattelaengeX,3)) //Änderung aufgrund von Ankerplattentausch
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimyText");
            }
            mvm.DimxTextTT = @"[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + PlattelaengeX.ToString("0.0") + @"[/txt]";
            mvm.DimyTextTT = @"[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + PlattelaengeX.ToString("0.0") + @"[/txt]";

            // These are edge distances for a centred plate of side PlattelaengeX. For example, 124
            // / 2 + (-30) gives RandLxNeg = 32.
            double RandLxNeg = Math.Round((PlattelaengeX / 2 + xMin), 3);
            double RandLxPos = Math.Round((PlattelaengeX / 2 - xMax), 3);
            double RandLyPos = Math.Round((PlattelaengeX / 2 + zMin), 3);
            double RandLyNeg = Math.Round((PlattelaengeX / 2 - zMax), 3);

            if (Math.Round(ivm.Rand_lxNegText,3) < RandLxNeg) //Änderung aufgrund von Ankerplattentausch
            {                                 
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxNegText");
            }

            if (Math.Round(ivm.Rand_lxPosText,3) < RandLxPos) //Änderung aufgrund von Ankerplattentausch
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxPosText");
            }

            if (Math.Round(ivm.Rand_lyPosText,3) < RandLyPos) //Änderung aufgrund von Ankerplattentausch
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyPosText");
            }

            if (Math.Round(ivm.Rand_lyNegText,3) < RandLyNeg) //Änderung aufgrund von Ankerplattentausch
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyNegText");
            }

            mvm.Rand_lxNegTextTT = @"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + RandLxNeg.ToString("0.0") + @"[/txt]";
            mvm.Rand_lxPosTextTT = @"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + RandLxPos.ToString("0.0") + @"[/txt]";
            mvm.Rand_lyPosTextTT = @"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + RandLyPos.ToString("0.0") + @"[/txt]";
            mvm.Rand_lyNegTextTT = @"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + RandLyNeg.ToString("0.0") + @"[/txt]";
        }

        //Änderung aufgrund von Ankerplattentausch
        private static void setMindestPlattenlaenge_60000()
        {
            // Variant that computes an outer length for each dowel from distance plus margin and
            // an inner value from distance minus margin. It keeps the largest outer length as
            // PlattelaengeX and the smallest inner value, never below 0, as PlattelaengeY. The
            // early return matches the other variants.
            if (ivm.SelectedAnkeranordnung == 2)
            {
                //dummy values are passes to disable tooltip
                mvm.DimxTextTT = "";
                mvm.DimyTextTT = "";
                mvm.Rand_lxNegTextTT = "";
                mvm.Rand_lxPosTextTT = "";
                mvm.Rand_lyPosTextTT = "";
                mvm.Rand_lyNegTextTT = "";
                return;
            }

            double PlattelaengeX = 0.0;
            double PlattelaengeY = 0.0;
            double xMin = 0;
            double xMax = 0;
            double zMin = 0;
            double zMax = 0;

            for (int j = 0; j < mvm.DuebelListe.Count(); j++)
            {
                double plattenrandabstand = Math.Round((1.2 * mvm.DurchmesserRundloch), 3);
                // The outer value, (distance + margin) × 2, is passed to roundUp with 0.2. The
                // inner value on the next line, (distance − margin) × 2, is passed with -0.2. For
                // example, a distance of 50 and a margin of 12 give 124 and 76 before rounding.
                double maxPlattenlaengeAP = roundUp((Math.Sqrt((Math.Pow(mvm.DuebelListe[j].MyPosition.X, 2)) + (Math.Pow(mvm.DuebelListe[j].MyPosition.Z, 2))) + plattenrandabstand) * 2, 0.2);
                double maxPlattenBreiteAP = roundUp((Math.Sqrt((Math.Pow(mvm.DuebelListe[j].MyPosition.X, 2)) + (Math.Pow(mvm.DuebelListe[j].MyPosition.Z, 2))) - plattenrandabstand) * 2, -0.2);

                if (mvm.DuebelListe[j].Loch.LangLoch.Breite.Equals(2.5))
                {
                    plattenrandabstand = 1.5 * mvm.DurchmesserRundloch;
                    double LochPosPunktMitte = Math.Abs(mvm.DuebelListe[j].Loch.ApLoch.Breite - mvm.DuebelListe[j].Loch.ApLoch.Hoehe) / 2;
                    // For a slot, the offset is added to |X| for the outer value and subtracted
                    // for the inner value, so the slot widens the range on both sides.
                    maxPlattenlaengeAP = roundUp((Math.Sqrt((Math.Pow(Math.Abs(mvm.DuebelListe[j].MyPosition.X) + LochPosPunktMitte, 2)) + (Math.Pow(Math.Abs(mvm.DuebelListe[j].MyPosition.Z), 2))) + plattenrandabstand) * 2, 0.2);
                    maxPlattenBreiteAP = roundUp((Math.Sqrt((Math.Pow(Math.Abs(mvm.DuebelListe[j].MyPosition.X) - LochPosPunktMitte, 2)) + (Math.Pow(Math.Abs(mvm.DuebelListe[j].MyPosition.Z), 2))) - plattenrandabstand) * 2, -0.2);
                }
                else if (mvm.DuebelListe[j].Loch.LangLoch.Breite.Equals(2.5) || mvm.DuebelListe[j].Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    plattenrandabstand = 1.5 * mvm.DurchmesserRundloch;
                    double LochPosPunktMitte = Math.Abs(mvm.DuebelListe[j].Loch.ApLoch.Breite - mvm.DuebelListe[j].Loch.ApLoch.Hoehe) / 2;
                    maxPlattenlaengeAP = roundUp((Math.Sqrt((Math.Pow(Math.Abs(mvm.DuebelListe[j].MyPosition.X), 2)) + (Math.Pow(Math.Abs(mvm.DuebelListe[j].MyPosition.Z) + LochPosPunktMitte, 2))) + plattenrandabstand) * 2, 0.2);
                    maxPlattenBreiteAP = roundUp((Math.Sqrt((Math.Pow(Math.Abs(mvm.DuebelListe[j].MyPosition.X), 2)) + (Math.Pow(Math.Abs(mvm.DuebelListe[j].MyPosition.Z) - LochPosPunktMitte, 2))) - plattenrandabstand) * 2, -0.2);
                }
                // PlattelaengeY is seeded from the first dowel. Otherwise its starting value of 0
                // would hold the Math.Min below at 0 for every dowel.
                if (j == 0)
                {
                    PlattelaengeY = maxPlattenBreiteAP;
                }
                PlattelaengeX = Math.Max(maxPlattenlaengeAP, PlattelaengeX);

                // The inner value is kept as the minimum over all dowels and clamped at 0. An
                // empty dowel list leaves it at 0.
                PlattelaengeY = Math.Max(0, Math.Min(maxPlattenBreiteAP, PlattelaengeY));

                xMin = Math.Min(mvm.DuebelListe[j].MyPosition.X, xMin);
                xMax = Math.Max(mvm.DuebelListe[j].MyPosition.X, xMax);
                zMin = Math.Min(mvm.DuebelListe[j].MyPosition.Z, zMin);
                zMax = Math.Max(mvm.DuebelListe[j].MyPosition.Z, zMax);
            }

            if (Math.Round(ivm.DimxText,3) < Math.Round(PlattelaengeX,3))
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimxText");
            }

            // Unlike the other checks, DimyText is marked when it is larger than PlattelaengeY, so
            // this value acts as an upper limit. Its tooltip still shows the value.
            if (Math.Round(ivm.DimyText,3) > Math.Round(PlattelaengeY,3))
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimyText");
            }
            mvm.DimxTextTT = @"[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + PlattelaengeX.ToString("0.0") + @"[/txt]";
            mvm.DimyTextTT = @"[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + PlattelaengeY.ToString("0.0") + @"[/txt]";


            // All four edge distances are taken from half of PlattelaengeX and the coordinate
            // extremes, in the same way as in the single-length variant.
            double RandLxNeg = Math.Round((PlattelaengeX / 2 + xMin), 3);
            double RandLxPos = Math.Round((PlattelaengeX / 2 - xMax), 3);
            double RandLyPos = Math.Round((PlattelaengeX / 2 + zMin), 3);
            double RandLyNeg = Math.Round((PlattelaengeX / 2 - zMax), 3);

            if (Math.Round(ivm.Rand_lxNegText,3) < RandLxNeg)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxNegText");
            }

            if (Math.Round(ivm.Rand_lxPosText,3) < RandLxPos)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxPosText");
            }

            if (Math.Round(ivm.Rand_lyPosText,3) < RandLyPos)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyPosText");
            }

            if (Math.Round(ivm.Rand_lyNegText,3) < RandLyNeg)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyNegText");
            }

            mvm.Rand_lxNegTextTT = @"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + RandLxNeg.ToString("0.0") + @"[/txt]";
            mvm.Rand_lxPosTextTT = @"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + RandLxPos.ToString("0.0") + @"[/txt]";
            mvm.Rand_lyPosTextTT = @"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + RandLyPos.ToString("0.0") + @"[/txt]";
            mvm.Rand_lyNegTextTT = @"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + RandLyNeg.ToString("0.0") + @"[/txt]";
        }
    }
    
}
