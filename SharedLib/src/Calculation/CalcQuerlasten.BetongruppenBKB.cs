/*
 * Helpers for shear checks near a member edge. They group dowels whose edge windows overlap along
 * one side, compute two resistances from area ratios and factors, and measure the spacing of
 * loaded dowels along an edge. Both resistance methods read shared static selections from ivm and
 * mvm, so those must be set before they run. getVRdcp2 also reads factors from the passed
 * ErgebnisViewModel. The side name is one of "unten", "oben", "links" or "rechts". It selects the
 * coordinate used: X for "unten" and "oben", Z for "links" and "rechts". It also selects which
 * edge distance is used.
 */
using SharedLib.Models;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SharedLib.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        /// <summary>
        /// Works in two passes: each dowel i first gets its own list results[i] of every dowel
        /// whose window overlaps i's window, then lists sharing a dowel are merged into results1. A
        /// window is the position ± 1.5 × that dowel's edge distance. Example for "unten" with
        /// RandUnten 50 at X 0, 100, 250: windows [-75,75], [25,175], [175,325]; 0 meets 100, and
        /// 100 meets 250 because 175 &gt;= 175 counts, so one group of three results. An
        /// unrecognised rand adds nothing to any list and returns an empty result.
        /// </summary>
        private static List<List<Duebel>> getBetongruppenBKB(string rand, List<Duebel> duebelliste)
        {
            List<List<Duebel>> results = new List<List<Duebel>>();
            int n = duebelliste.Count();
            // ul and ol hold dowel i's Z window and are only set for "links" and "rechts";
            // rangeLeft and rangeRight hold the X window for "unten" and "oben".
            double ul = 0;
            double ol = 0;
            for (int i = 0; i < n; i++)
            {
                double rangeLeft = 0;
                double rangeRight = 0;
                // One list per dowel keeps results index-aligned with duebelliste; dowel i lands
                // in its own list whenever its edge distance is not negative, since j also runs
                // over i.
                results.Add(new List<Duebel>());

                switch (rand)
                {
                    case "unten":
                        rangeLeft = duebelliste[i].MyPosition.X - 1.5 * duebelliste[i].RandUnten;
                        rangeRight = duebelliste[i].MyPosition.X + 1.5 * duebelliste[i].RandUnten;
                        break;
                    case "oben":
                        rangeLeft = duebelliste[i].MyPosition.X - 1.5 * duebelliste[i].RandOben;
                        rangeRight = duebelliste[i].MyPosition.X + 1.5 * duebelliste[i].RandOben;
                        break;
                    case "links":
                        ul = duebelliste[i].MyPosition.Z - 1.5 * duebelliste[i].RandLinks;
                        ol = duebelliste[i].MyPosition.Z + 1.5 * duebelliste[i].RandLinks;
                        break;
                    case "rechts":
                        ul = duebelliste[i].MyPosition.Z - 1.5 * duebelliste[i].RandRechts;
                        ol = duebelliste[i].MyPosition.Z + 1.5 * duebelliste[i].RandRechts;
                        break;
                }




                // The overlap test depends on order: a dowel at or beyond i compares i's upper
                // bound with its own lower bound, a dowel before i compares i's lower bound with
                // its own upper bound; equality counts, so windows that just touch overlap.
                for (int j = 0; j < n; j++)
                {
                    double zLeft = 0;
                    double zRight = 0;
                    double zUp = 0;
                    double zDown = 0;
                    switch (rand)
                    {
                        case "unten":
                            zLeft = duebelliste[j].MyPosition.X - 1.5 * duebelliste[j].RandUnten;
                            zRight = duebelliste[j].MyPosition.X + 1.5 * duebelliste[j].RandUnten;
                            if (duebelliste[j].MyPosition.X >= duebelliste[i].MyPosition.X)
                            {
                                if (rangeRight >= zLeft)
                                {
                                    results.Last().Add(duebelliste[j]);
                                }
                                else { continue; }
                            }
                            else
                            {
                                if (rangeLeft <= zRight)
                                {
                                    results.Last().Add(duebelliste[j]);
                                }
                                else { continue; }
                            }
                            break;
                        case "oben":
                            zLeft = duebelliste[j].MyPosition.X - 1.5 * duebelliste[j].RandOben;
                            zRight = duebelliste[j].MyPosition.X + 1.5 * duebelliste[j].RandOben;
                            if (duebelliste[j].MyPosition.X >= duebelliste[i].MyPosition.X)
                            {
                                if (rangeRight >= zLeft)
                                {
                                    results.Last().Add(duebelliste[j]);
                                }
                                else { continue; }
                            }
                            else
                            {
                                if (rangeLeft <= zRight)
                                {
                                    results.Last().Add(duebelliste[j]);
                                }
                                else { continue; }
                            }
                            break;
                        case "links":
                            zUp = duebelliste[j].MyPosition.Z - 1.5 * duebelliste[j].RandLinks;
                            zDown = duebelliste[j].MyPosition.Z + 1.5 * duebelliste[j].RandLinks;
                            // Same test as the X sides, on Z with the left or right edge distance.
                            if (duebelliste[j].MyPosition.Z >= duebelliste[i].MyPosition.Z)
                            {
                                if (ol >= zUp)
                                {
                                    results.Last().Add(duebelliste[j]);
                                }
                                else { continue; }
                            }
                            else
                            {
                                if (ul <= zDown)
                                {
                                    results.Last().Add(duebelliste[j]);
                                }
                                else { continue; }
                            }
                            break;
                        case "rechts":
                            zUp = duebelliste[j].MyPosition.Z - 1.5 * duebelliste[j].RandRechts;
                            zDown = duebelliste[j].MyPosition.Z + 1.5 * duebelliste[j].RandRechts;
                            if (duebelliste[j].MyPosition.Z >= duebelliste[i].MyPosition.Z)
                            {
                                if (ol >= zUp)
                                {
                                    results.Last().Add(duebelliste[j]);
                                }
                                else { continue; }
                            }
                            else
                            {
                                if (ul <= zDown)
                                {
                                    results.Last().Add(duebelliste[j]);
                                }
                                else { continue; }
                            }
                            break;
                    }


                }
            }
            List<List<Duebel>> results1 = new List<List<Duebel>>();
            for (int i = 0; i < n; i++)
            {
                // A group that shares an anchor with an existing merged group is unioned into it.
                // Any other merged group that the grown group then meets is joined to it as well.
                for (int j = 0; j < n; j++)//gibt es irgendwelche Duebel wo Duebel mit andere Gruppen schneidet
                {
                    // A list results[j] is visited once for every dowel it contains; later visits
                    // find its merged group through Intersect and only widen it. Contains and
                    // Intersect compare with Duebel's equality.
                    if (results[j].Contains(duebelliste[i]))
                    {
                        if (results1.Count < 1)
                        {
                            results1.Add(new List<Duebel>());
                            results1[results1.Count() - 1] = myUnion(results1[results1.Count() - 1], results[j].ToList());
                        }
                        else
                        {
                            Boolean isContained = false;
                            for (int k = 0; k < results1.Count(); k++)
                            {
                                if (results1[k].Intersect(results[j]).Any())
                                {
                                    results1[k] = myUnion(results1[k], results[j].ToList());
                                    // Only the first intersecting merged group k takes the list;
                                    // groups after k that now meet it are folded in, scanning from
                                    // the end so RemoveAt(m) does not shift indices still to be
                                    // checked.
                                    for (int m = results1.Count() - 1; m > k; m--)
                                    {
                                        if (results1[m].Intersect(results1[k]).Any())
                                        {
                                            results1[k] = myUnion(results1[k], results1[m].ToList());
                                            results1.RemoveAt(m);
                                        }
                                    }
                                    isContained = true;
                                    break;
                                }
                            }
                            if (!isContained)
                            {
                                results1.Add(new List<Duebel>());
                                results1[results1.Count() - 1] = myUnion(results1[results1.Count() - 1], results[j].ToList());
                            }
                        }
                    }
                }
            }
            return results1;
        }

        /// <summary>
        /// Base value for edge distance c2 scaled by A1cV2/A0cV2, fb2, psh2 and psre2, with c1 and
        /// c3 as the two side distances and DickehText as member thickness.
        /// </summary>
        private static double getVRkc2(double c1, double c2, double c3)
        {
            // K is 1.7 whenever the selected Einwirkung Id is above zero; otherwise BetonZustand
            // Id 0 gives 1.7 and any other Id gives 2.4.
            double K = 0;
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id > 0)
                K = 1.7;
            else
            {
                if (ivm.SelectedBetonZustand.Id == 0)
                {
                    K = 1.7;
                }
                else K = 2.4;
            }
            // The exponents on Av_dnom and Av_lf depend on c2, so the base value must be rescaled
            // below if c2 is replaced.
            double y = 0.1 * Math.Pow(mvm.SelectedAnchor.Av_lf / c2, 0.5);
            double z = 0.1 * Math.Pow(mvm.SelectedAnchor.Av_dnom / c2, 0.2);
            double VRkcp1 = K * Math.Pow(mvm.SelectedAnchor.Av_dnom, y) * Math.Pow(mvm.SelectedAnchor.Av_lf, z) * Math.Sqrt(ivm.Fck) * Math.Pow(c2, 1.5) / 1000;
            // For Einwirkung Id 2 the base value drops to 20 % when Fws Id is 4, otherwise to 25
            // %; this reduction is kept through the rescaling below.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                if (ivm.SelectedFws.Id == 4)
                {
                    VRkcp1 = 0.2 * VRkcp1;
                }
                else VRkcp1 = 0.25 * VRkcp1;
            }
            double A0cV2 = 4.5 * Math.Pow(c2, 2);

            double A1cV2 = new double(), fb2 = new double(), psh2 = new double(), psre2 = new double();

            if (c3 <= 1.5 * c2)
            {

                // When both side distances and DickehText are at most 1.5 × c2, c2 is replaced by
                // the larger of max(c3, c1)/1.5 and DickehText/1.5; e.g. c2 200, c1 = c3 = 150,
                // DickehText 240 gives c2neu = max(100, 160) = 160.
                if (Math.Max(c3, c1) <= 1.5 * c2 && ivm.DickehText <= 1.5 * c2)
                {
                    var c2a = Math.Max(c3, c1) / 1.5;
                    var c2b = ivm.DickehText / 1.5;
                    var c2neu = Math.Max(c2a, c2b);
                    // Rescales instead of recomputing: each power gets the base raised to (new
                    // exponent − old exponent) and c2^1.5 gets (c2neu/c2)^1.5, so K and the Id 2
                    // reduction stay applied.
                    VRkcp1 = VRkcp1 * Math.Pow(mvm.SelectedAnchor.Av_dnom, 0.1 * Math.Pow(mvm.SelectedAnchor.Av_lf / c2neu, 0.5) - y) * Math.Pow(mvm.SelectedAnchor.Av_lf, 0.1 * Math.Pow(mvm.SelectedAnchor.Av_dnom / c2neu, 0.2) - z) * Math.Pow(c2neu / c2, 1.5);
                    A0cV2 = 4.5 * Math.Pow(c2neu, 2);
                    // From here c2 means c2neu, so the area, fb2 and psh2 terms all use the
                    // reduced distance.
                    c2 = c2neu;

                }
            }
            else
            {
                // A side distance beyond 1.5 × c2 adds no width, so c3 is capped; c1 is capped
                // inside the formulas below. With c2 100, c1 = c3 = 200 and DickehText 300, A1cV2
                // = 300 × 150 = A0cV2 and every factor is 1.
                c3 = 1.5 * c2;
            }
            // Continuing the narrow example (c2 160, 1.5 × c2 = 240, c1 = c3 = 150, DickehText
            // 240): A1cV2 = 300 × 240 = 72000 against A0cV2 = 115200, ratio 0.625; fb2 = 0.7 + 0.3
            // × 150/240 ≈ 0.89.
            A1cV2 = (c3 + Math.Min(c1, 1.5 * c2)) * Math.Min(ivm.DickehText, 1.5 * c2);
            fb2 = Math.Min(1, 0.7 + 0.3 * (Math.Min(c3, Math.Min(c1, 1.5 * c2)) / (1.5 * c2)));

            // psh2 only rises above 1 when DickehText is below 1.5 × c2; a DickehText of zero
            // makes it infinite.
            psh2 = Math.Max(1.0, Math.Sqrt((1.5 * c2) / ivm.DickehText));

            psre2 = 0;
            // psre2 stays 1 for BetonZustand Id 1; for any other Id, Randbewehrung Id 1 gives 1.2,
            // and Id 2 gives 1.4 only when Av_hef is at least 2.5 × BetondeckungText, else 1.
            if (ivm.SelectedBetonZustand.Id == 1)
            {
                psre2 = 1;
            }

            else
            {
                psre2 = 1;
                var db = 2.5 * ivm.BetondeckungText;
                if (ivm.SelectedRandbewehrung.Id == 1)
                    psre2 = 1.2;

                else if (ivm.SelectedRandbewehrung.Id == 2 && mvm.SelectedAnchor.Av_hef >= db)
                    psre2 = 1.4;
            }
            return VRkcp1 * A1cV2 / A0cV2 * fb2 * psh2 * psre2;



        }

        /// <summary>
        /// Single-dowel resistance: a base value from the anchor's k factor, sqrt(Fck) and
        /// SelectedHef^1.5, times the area from Bemessung.getPathFlaecheEinzel over a square
        /// reference area, fb2, psh, Av_k8 and evm.AlphaH, divided by evm.GammaMcV. evm is only
        /// read.
        /// </summary>
        private static double getVRdcp2(ref ErgebnisViewModel evm, Duebel duebel)
        {
            double c2 = 1.5 * mvm.SelectedAnchor.SelectedHef;//aktueller c2 abstand
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2) c2 = 2 * mvm.SelectedAnchor.SelectedHef;
            // The reference square has side c2a = 2 × c2; e.g. SelectedHef 100 gives c2 150 and
            // A0cV2 = 300² = 90000, or c2 200 and 400² for Einwirkung Id 2.
            var c2a = 2 * c2;//ausgangsprojektion c2
            var c1 = Bemessung.getMinRandEinzelduebel(duebel);

            // Av_kcrN is used for BetonZustand Id 0, Av_kucrN for any other Id.
            double VRkcp2 = mvm.SelectedAnchor.Av_kcrN;
            if (ivm.SelectedBetonZustand.Id != 0)
                VRkcp2 = mvm.SelectedAnchor.Av_kucrN;
            VRkcp2 = VRkcp2 * Math.Sqrt(ivm.Fck) *Math.Pow(mvm.SelectedAnchor.SelectedHef, 1.5) / 1000;
            // For Einwirkung Id 2 the base is scaled by SelectedHef/200, or 0.8 × SelectedHef/200
            // when Fws Id is 4, and Min keeps the factor at most 1: SelectedHef 100 halves it, 300
            // leaves it unchanged.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                if (ivm.SelectedFws.Id == 4)
                {
                    VRkcp2 = Math.Min(0.8 * mvm.SelectedAnchor.SelectedHef / 200 * VRkcp2, VRkcp2);
                }
                else VRkcp2 = Math.Min(mvm.SelectedAnchor.SelectedHef / 200 * VRkcp2, VRkcp2);
            }
            double A0cV2 = Math.Pow(c2a, 2);
            double A1cV2 = Bemessung.getPathFlaecheEinzel("Q", duebel, c2a, c2a, 0, 0, false).GetArea();

            // fb2 compares c1 with c2, not c2a, and reaches 1 once c1 >= c2.
            double fb2 = Math.Min(1, 0.7 + 0.3 * (c1 / c2));
            // psh applies only when Flaechenbewehrung Id is not 0 and SelectedHef is below 100;
            // e.g. SelectedHef 60 gives 0.8.
            double psh = 0.5 + mvm.SelectedAnchor.SelectedHef / 200;
            if (ivm.SelectedFlaechenbewehrung.Id == 0 || mvm.SelectedAnchor.SelectedHef >= 100)
            {
                psh = 1;
            }



            double deltaVRRdcV = VRkcp2 * A1cV2 / A0cV2 * fb2 * psh * mvm.SelectedAnchor.Av_k8 * evm.AlphaH / evm.GammaMcV;
            // Einwirkung Id 1 multiplies in three further factors from evm.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
            {

                deltaVRRdcV = deltaVRRdcV * evm.AlphaEqVcpc * evm.RedFactDeltaVeq * evm.AlphaGap;

            }
            return deltaVRRdcV;
        }
       
        /// <summary>
        /// Picks dowels at the same edge distance as the last dowel of gruppeEbene on side rand
        /// that carry Vresd &gt; 0 in load case lf, orders them along the edge, and returns either
        /// the largest neighbour gap (type "sMax") or the sum of gaps each capped at 3 × c1 (any
        /// other type).
        /// </summary>
        private static double getAchsabstand(string rand, List<Duebel> gruppeEbene, double c1, string type, int lf = 0)
        {
            double sMax = 0, sGes = 0;
           IOrderedEnumerable <Duebel> gruppe = null;
            switch (rand)
            {
                case "rechts":
                    // Rows are matched with exact Equals on the double edge distance, so dowels
                    // count only with identical values.
                    gruppe = gruppeEbene.Where(s => s.RandRechts.Equals(gruppeEbene.Last().RandRechts) && s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vresd > 0).OrderBy(s => s.MyPosition.Z);
                    break;
                case "links":
                    gruppe = gruppeEbene.Where(s => s.RandLinks.Equals(gruppeEbene.Last().RandLinks) && s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vresd > 0).OrderBy(s => s.MyPosition.Z);
                    break;
                case "oben":
                    gruppe = gruppeEbene.Where(s => s.RandOben.Equals(gruppeEbene.Last().RandOben) && s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vresd > 0).OrderBy(s => s.MyPosition.X);
                    break;
                case "unten":
                    gruppe = gruppeEbene.Where(s => s.RandUnten.Equals(gruppeEbene.Last().RandUnten) && s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vresd > 0).OrderBy(s => s.MyPosition.X);
                    break;
            }
            // gruppe is a deferred query, so each Count and ElementAt reruns the filter and sort.
            // With fewer than two matching dowels, or an empty gruppeEbene, both results stay 0;
            // an unrecognised rand leaves gruppe null and Count throws.
            for (int i = 1; i < gruppe.Count(); i++)
            {
                // The gap is read from the earlier dowel's Achsabstaende keyed by the later
                // dowel's Id. Example with gaps 100 and 400 and c1 100: sGes = 100 + 300 = 400,
                // sMax = 400.
                double s = gruppe.ElementAt(i - 1).Achsabstaende[gruppe.ElementAt(i).Id];
                sGes += (s < 3 * c1) ? s : 3 * c1;
                sMax = sMax < s ? s : sMax;
            }



            return type == "sMax" ? sMax : sGes;

        }
    }


}
