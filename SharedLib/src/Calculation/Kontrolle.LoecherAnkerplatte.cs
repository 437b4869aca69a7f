/*
 * Checks whether the anchor holes on the selected anchor plate keep their minimum edge distances,
 * and writes the results into the main view model's message lists. checkLoecherAnkerplatte walks
 * every dowel in mvm.DuebelListe and measures its hole against the plate edge, which is a radius
 * for Id 20000, an outer and inner radius for Id 60000, or the PlattenEckpunkte polygon otherwise.
 * It gathers the numbers of dowels that fall short into three comma-separated strings, and after
 * the loop turns those into messages once. roundUp is the helper used to round required distances
 * and polygon edge distances upward to 0.1. getMeldungen works separately: it turns the rows
 * already held in the shared sammlung into messages. All of these methods act on the static shared
 * state mvm, ivm, sharedMainWindow and sammlung.
 */
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;
using System;
using System.Linq;

namespace SharedLib.Calculation
{
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// Adds one message pair (MeldungenListeAbt and FehlerListe) per filled distance group in
        /// sammlung, plus a header pair when sammlung has any rows. Each row is read by index.
        /// Index 0 is the anchor number, and indices 1–16 form four groups of four. In each group,
        /// the first two values go into a Rand_Achs text and the last two into an Achs_Rand text. A
        /// row therefore needs at least 17 entries, and empty strings mark values that are absent.
        /// </summary>
        private static void getMeldungen()
        {
            // The header pair is written before any per-row messages, so it always comes first in
            // both lists; an empty sammlung adds nothing at all.
            if (sammlung.Count() > 0)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Erforderliche_Abstaende_sind_unterschritten!", "siehe_nachfolgende_Hinweise", ""));
                sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Erforderliche_Abstaende_sind_unterschritten!", "", ""));
            }

            // Each row is handled by four identical blocks, for offsets 1, 5, 9 and 13, so one row
            // can add up to four message pairs.
            for (int i = 0; i < sammlung.Count(); i++)
            {
                // Whether a pair is shown depends only on the first value of the pair (index 1 or
                // 3) being non-empty. The second value (index 2 or 4) is inserted into the
                // [2]…[/2] slot whatever it holds.
                if (sammlung[i][1] != "" && sammlung[i][3] != "")
                {
                    // When both pairs are present they share one message, with the Rand_Achs text
                    // in the second field and the Achs_Rand text in the third.
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Rand_Achs[1]" + sammlung[i][1] + "[/1][2]" + sammlung[i][2] + "[/2]", "Achs_Rand[1]" + sammlung[i][3] + "[/1][2]" + sammlung[i][4] + "[/2]"));
                    // The FehlerListe entry uses the overload with two false flags, and it
                    // prefixes the second text with Alternativ_, unlike the MeldungenListeAbt
                    // entry above.
                    sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Rand_Achs[1]" + sammlung[i][1] + "[/1][2]" + sammlung[i][2] + "[/2]", false, "Alternativ_Achs_Rand[1]" + sammlung[i][3] + "[/1][2]" + sammlung[i][4] + "[/2]"));
                }
                else if (sammlung[i][3] != "")
                {
                    // Only the Achs_Rand pair (indices 3 and 4) is present, so its text takes the
                    // second field and the third stays empty.
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Achs_Rand[1]" + sammlung[i][3] + "[/1][2]" + sammlung[i][4] + "[/2]", ""));
                    sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Achs_Rand[1]" + sammlung[i][3] + "[/1][2]" + sammlung[i][4] + "[/2]", false, ""));
                }
                else if (sammlung[i][1] != "")
                {
                    // Only the Rand_Achs pair (indices 1 and 2) is present; if both index 1 and
                    // index 3 are empty, this group adds nothing.
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Rand_Achs[1]" + sammlung[i][1] + "[/1][2]" + sammlung[i][2] + "[/2]", ""));
                    sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Rand_Achs[1]" + sammlung[i][1] + "[/1][2]" + sammlung[i][2] + "[/2]", false, ""));
                }

                // The same three-way choice as for indices 1–4, applied to the group at indices
                // 5–8.
                if (sammlung[i][5] != "" && sammlung[i][7] != "")
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Rand_Achs[1]" + sammlung[i][5] + "[/1][2]" + sammlung[i][6] + "[/2]", "Achs_Rand[1]" + sammlung[i][7] + "[/1][2]" + sammlung[i][8] + "[/2]"));
                    sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Rand_Achs[1]" + sammlung[i][5] + "[/1][2]" + sammlung[i][6] + "[/2]", false, "Alternativ_Achs_Rand[1]" + sammlung[i][7] + "[/1][2]" + sammlung[i][8] + "[/2]"));
                }
                else if (sammlung[i][7] != "")
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Achs_Rand[1]" + sammlung[i][7] + "[/1][2]" + sammlung[i][8] + "[/2]", ""));
                    sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Achs_Rand[1]" + sammlung[i][7] + "[/1][2]" + sammlung[i][8] + "[/2]", false, ""));
                }
                else if (sammlung[i][5] != "")
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Rand_Achs[1]" + sammlung[i][5] + "[/1][2]" + sammlung[i][6] + "[/2]", ""));
                    sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Rand_Achs[1]" + sammlung[i][5] + "[/1][2]" + sammlung[i][6] + "[/2]", false, ""));
                }

                // The same choice again, for the group at indices 9–12.
                if (sammlung[i][9] != "" && sammlung[i][11] != "")
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Rand_Achs[1]" + sammlung[i][9] + "[/1][2]" + sammlung[i][10] + "[/2]", "Achs_Rand[1]" + sammlung[i][11] + "[/1][2]" + sammlung[i][12] + "[/2]"));
                    sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Rand_Achs[1]" + sammlung[i][9] + "[/1][2]" + sammlung[i][10] + "[/2]", false, "Alternativ_Achs_Rand[1]" + sammlung[i][11] + "[/1][2]" + sammlung[i][12] + "[/2]"));
                }
                else if (sammlung[i][11] != "")
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Achs_Rand[1]" + sammlung[i][11] + "[/1][2]" + sammlung[i][12] + "[/2]", ""));
                    sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Achs_Rand[1]" + sammlung[i][11] + "[/1][2]" + sammlung[i][12] + "[/2]", false, ""));
                }
                else if (sammlung[i][9] != "")
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Rand_Achs[1]" + sammlung[i][9] + "[/1][2]" + sammlung[i][10] + "[/2]", ""));
                    sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Rand_Achs[1]" + sammlung[i][9] + "[/1][2]" + sammlung[i][10] + "[/2]", false, ""));
                }

                // The last group, at indices 13–16; higher indices of a row are never read.
                if (sammlung[i][13] != "" && sammlung[i][15] != "")
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Rand_Achs[1]" + sammlung[i][13] + "[/1][2]" + sammlung[i][14] + "[/2]", "Achs_Rand[1]" + sammlung[i][15] + "[/1][2]" + sammlung[i][16] + "[/2]"));
                    sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Rand_Achs[1]" + sammlung[i][13] + "[/1][2]" + sammlung[i][14] + "[/2]", false, "Alternativ_Achs_Rand[1]" + sammlung[i][15] + "[/1][2]" + sammlung[i][16] + "[/2]"));
                }
                else if (sammlung[i][15] != "")
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Achs_Rand[1]" + sammlung[i][15] + "[/1][2]" + sammlung[i][16] + "[/2]", ""));
                    sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Achs_Rand[1]" + sammlung[i][15] + "[/1][2]" + sammlung[i][16] + "[/2]", false, ""));
                }
                else if (sammlung[i][13] != "")
                {
                    sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), "Rand_Achs[1]" + sammlung[i][13] + "[/1][2]" + sammlung[i][14] + "[/2]", ""));
                    sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + sammlung[i][0].ToString(), false, "Rand_Achs[1]" + sammlung[i][13] + "[/1][2]" + sammlung[i][14] + "[/2]", false, ""));
                }          
            }
        }

        /// <summary>
        /// Rounds away from zero to the next multiple of fixedBase. For example, 13.23 with base
        /// 0.1 gives 132.3 → ceiling 133 → about 13.3, and -13.23 gives about -13.3. A zero number
        /// or zero base is returned unchanged; the zero-base check avoids division by zero.
        /// </summary>
        private static double roundUp(double number, double fixedBase = 1)
        {
            if (fixedBase != 0 && number != 0)
            {
                // The sign is removed first and put back afterwards, so Ceiling always acts on a
                // positive value. This is why negative inputs move away from zero instead of
                // toward it.
                double sign = number > 0 ? 1 : -1;
                number *= sign;
                number /= fixedBase;
                // The result goes through floating-point division and multiplication, so it is a
                // multiple of fixedBase only up to double precision.
                number = (int)Math.Ceiling(number) * fixedBase;
                number *= sign;
            }
            return number;
        }

        /// <summary>
        /// Returns false if any hole lies outside the plate or closer to the edge than 4.9 +
        /// 0.5·DurchmesserRundloch. Shortfalls below the softer limits (1.2·D for Durchgangsloch,
        /// 1.5·D for Schlitzloch) become level-10 messages, and set StatusAnkerplatte to 2, only
        /// while ok is still true.
        /// </summary>
        private static bool checkLoecherAnkerplatte()
        {
            // mvm is shared static state; it must be set here before the loop below reads
            // DuebelListe and DurchmesserRundloch through it.
            mvm = sharedMainWindow.mainViewModel;
            bool ok = true;
            // For these two plate Ids the check is skipped entirely: true is returned and no
            // message is added.
            if (ivm.SelectedAnkerPlatte.Id == 30000 || ivm.SelectedAnkerPlatte.Id == 0)
            {
                return ok;
            }
            // isOutside is set when any hole point lies beyond the plate edge. It takes priority
            // over every distance message after the loop.
            bool isOutside = false;
            // dMin and the two minimum distances are overwritten for each dowel, so the values
            // reported after the loop come from the last dowel of the matching kind.
            double dMin = 0;
            double minDistanceDurchgangsloch = 0;
            double minDistanceSchlitzlochStrecke = 0;
            Point2D okUnten = new Point2D();
            Point2D okOben = new Point2D();
            // Comma-separated dowel numbers that failed each kind of check, for example "3, 7"; an
            // empty string means no dowel failed that check.
            string duebelIDsDurchgangsloch = "";
            string duebelIDsSchlitzlochStrecke = "";
            string duebelIDsSchlitzlochBogen = "";
            // result1 and result2 hold the current edge margins. In the Id 60000 branches they are
            // the outer and inner margins; in the polygon branches they are the distances from the
            // two hole points to one edge.
            double result1 = 0;
            double result2 = 0;
            // These eight values only grow through Math.Max, starting at 0. For each side of each
            // axis, they keep the largest amount by which a dowel's required reach exceeds its
            // coordinate.
            double xAchsenrandGlobal = 0;
            double yAchsenrandGlobal = 0;
            double xRandachsenGlobal = 0;
            double yRandachsenGlobal = 0;
            double xAchsenrandLokal = 0;
            double yAchsenrandLokal = 0;
            double xRandachsenLokal = 0;
            double yRandachsenLokal = 0;
            // Each dowel is checked on its own. The results add up only through the flags, the ID
            // strings and the accumulated axis values.
            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                // A LangLoch side equal to 2.5 sends the dowel into the Schlitzloch branch, which
                // checks the two end points of the ApLoch. Any other dowel is checked at its
                // centre only.
                if (mvm.DuebelListe[i].Loch.LangLoch.Breite.Equals(2.5) || mvm.DuebelListe[i].Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    // With DurchmesserRundloch 14, this gives a minimum of 21, and dMin with an
                    // ApLoch of 30 × 18 is 14 + 15 = 29.
                    minDistanceSchlitzlochStrecke = 1.5 * mvm.DurchmesserRundloch;
                    dMin = mvm.DurchmesserRundloch + (.5 * Math.Max(mvm.DuebelListe[i].Loch.ApLoch.Breite, mvm.DuebelListe[i].Loch.ApLoch.Hoehe));
                    // Half the difference of the ApLoch sides. For a 30 × 18 hole this is 6, which
                    // is how far each end point lies from the dowel centre.
                    double distance = Math.Abs(mvm.DuebelListe[i].Loch.ApLoch.Breite - mvm.DuebelListe[i].Loch.ApLoch.Hoehe) / 2;
                    // The end points are shifted along X when LangLoch.Breite is 2.5, and
                    // otherwise along Z. MyPosition.Z becomes the Point2D Y coordinate.
                    if (mvm.DuebelListe[i].Loch.LangLoch.Breite.Equals(2.5))
                    {
                        okUnten = new Point2D(mvm.DuebelListe[i].MyPosition.X - distance, mvm.DuebelListe[i].MyPosition.Z);
                        okOben = new Point2D(mvm.DuebelListe[i].MyPosition.X + distance, mvm.DuebelListe[i].MyPosition.Z);
                    }
                    else
                    {
                        okUnten = new Point2D(mvm.DuebelListe[i].MyPosition.X, mvm.DuebelListe[i].MyPosition.Z - distance);
                        okOben = new Point2D(mvm.DuebelListe[i].MyPosition.X, mvm.DuebelListe[i].MyPosition.Z + distance);
                    }

                    // For Id 20000, the plate edge is taken as the circle of PlattenRadius around
                    // the origin. The end point farther from the origin decides the margin.
                    if (ivm.SelectedAnkerPlatte.Id == 20000)
                    {
                        double distanceToCenterUntenRund = Math.Sqrt(Math.Pow(okUnten.X, 2) + Math.Pow(okUnten.Y, 2));
                        double distanceToCenterObenRund = Math.Sqrt(Math.Pow(okOben.X, 2) + Math.Pow(okOben.Y, 2));
                        double distanceToCenterMaxRund = Math.Max(distanceToCenterUntenRund, distanceToCenterObenRund);
                        // This margin is negative when the far end point lies beyond the radius,
                        // which sets isOutside below.
                        result1 = ivm.SelectedAnkerPlatte.PlattenRadius - distanceToCenterMaxRund;

                        // This is the radius that the edge must reach for this dowel: its far end
                        // point's distance from the origin plus the minimum distance. The axis
                        // accumulators compare it with the dowel coordinate.
                        double minAbstandFromDurchgangsloch = distanceToCenterMaxRund + minDistanceSchlitzlochStrecke;

                        // A dowel at X = -40 with a required reach of 66.8 gives 26.8 for
                        // xRandachsenGlobal. Negative X feeds the Randachsen side, positive X
                        // feeds the Achsenrand side, and X = 0 feeds both with the full reach.
                        if (mvm.DuebelListe[i].MyPosition.X < 0)
                        {
                            xRandachsenGlobal = Math.Max(xRandachsenGlobal, minAbstandFromDurchgangsloch - Math.Abs(mvm.DuebelListe[i].MyPosition.X));
                        }
                        else if (mvm.DuebelListe[i].MyPosition.X > 0)
                        {
                            xAchsenrandGlobal = Math.Max(xAchsenrandGlobal, minAbstandFromDurchgangsloch - (mvm.DuebelListe[i].MyPosition.X));
                        }
                        else
                        {
                            xRandachsenGlobal = Math.Max(xRandachsenGlobal, minAbstandFromDurchgangsloch);
                            xAchsenrandGlobal = Math.Max(xAchsenrandGlobal, minAbstandFromDurchgangsloch);
                        }
                        if (mvm.DuebelListe[i].MyPosition.Z < 0)
                        {
                            yRandachsenGlobal = Math.Max(yRandachsenGlobal, minAbstandFromDurchgangsloch - (Math.Abs(mvm.DuebelListe[i].MyPosition.Z)));
                        }
                        else if (mvm.DuebelListe[i].MyPosition.Z > 0)
                        {
                            yAchsenrandGlobal = Math.Max(yAchsenrandGlobal, minAbstandFromDurchgangsloch - (mvm.DuebelListe[i].MyPosition.Z));
                        }
                        else
                        {
                            yRandachsenGlobal = Math.Max(yRandachsenGlobal, minAbstandFromDurchgangsloch);
                            yAchsenrandGlobal = Math.Max(yAchsenrandGlobal, minAbstandFromDurchgangsloch);
                        }

                        // Both margins are rounded to four decimals before comparing, so tiny
                        // floating-point differences do not trigger a message.
                        if (result1 < 0) { isOutside = true; }
                        if (Math.Round(result1, 4) < Math.Round(minDistanceSchlitzlochStrecke, 4))
                        {
                            // A dowel number is appended only if its text is not already found in
                            // the string. This is what keeps a dowel flagged by several checks
                            // from being listed repeatedly.
                            if (!duebelIDsSchlitzlochStrecke.Contains("" + mvm.DuebelListe[i].DuebelNummer))
                            {
                                if (duebelIDsSchlitzlochStrecke == "")
                                {
                                    duebelIDsSchlitzlochStrecke = mvm.DuebelListe[i].DuebelNummer + "";
                                }
                                else
                                {
                                    duebelIDsSchlitzlochStrecke += ", " + mvm.DuebelListe[i].DuebelNummer;
                                }
                            }
                        }
                        // This hard limit is independent of the message threshold above. With D =
                        // 14, a margin below 11.9 makes the whole check fail.
                        if (Math.Round(result1, 4) < (4.9 + (mvm.DurchmesserRundloch * .5))) { ok = false; }
                    }
                    else if (ivm.SelectedAnkerPlatte.Id == 60000)
                    {
                        // For Id 60000, the hole must lie between an outer circle of radius
                        // DimxText/2 and an inner circle of radius DimyText/2. The far end point
                        // is tested against the outer circle and the near end point against the
                        // inner one.
                        double distanceToCenterUntenRund = Math.Sqrt(Math.Pow(okUnten.X, 2) + Math.Pow(okUnten.Y, 2));
                        double distanceToCenterObenRund = Math.Sqrt(Math.Pow(okOben.X, 2) + Math.Pow(okOben.Y, 2));
                        double distanceToCenterMaxRund = Math.Max(distanceToCenterUntenRund, distanceToCenterObenRund);
                        double distanceToCenterMinRund = Math.Min(distanceToCenterUntenRund, distanceToCenterObenRund);
                        // Outer margin: DimxText/2 minus the far end point's distance from the
                        // origin.
                        result1 = ivm.DimxText / 2 - distanceToCenterMaxRund;
                        double minAbstandFromDurchgangsloch = distanceToCenterMaxRund + minDistanceSchlitzlochStrecke;

                        // Inner margin: the near end point's distance from the origin minus
                        // DimyText/2. It is negative when the hole reaches inside the inner
                        // circle.
                        result2 = distanceToCenterMinRund - ivm.DimyText / 2;
                        // The Lokal accumulators use this inner reach, measured from the near end
                        // point, the way the Global ones use the outer reach.
                        double minAbstandFromBogenloch = distanceToCenterMinRund + minDistanceSchlitzlochStrecke;

                        if (mvm.DuebelListe[i].MyPosition.X < 0)
                        {
                            xRandachsenGlobal = Math.Max(xRandachsenGlobal, minAbstandFromDurchgangsloch - (Math.Abs(mvm.DuebelListe[i].MyPosition.X)));
                            xAchsenrandLokal = Math.Max(xAchsenrandLokal, Math.Abs(mvm.DuebelListe[i].MyPosition.X) - minAbstandFromBogenloch);
                        }
                        else if (mvm.DuebelListe[i].MyPosition.X > 0)
                        {
                            xAchsenrandGlobal = Math.Max(xAchsenrandGlobal, minAbstandFromDurchgangsloch - mvm.DuebelListe[i].MyPosition.X);
                            xRandachsenLokal = Math.Max(xRandachsenLokal, mvm.DuebelListe[i].MyPosition.X - minAbstandFromBogenloch);
                        }
                        else
                        {
                            xRandachsenGlobal = Math.Max(xRandachsenGlobal, minAbstandFromDurchgangsloch);
                            xAchsenrandGlobal = Math.Max(xAchsenrandGlobal, minAbstandFromDurchgangsloch);
                            xAchsenrandLokal = Math.Max(xRandachsenGlobal, minAbstandFromBogenloch);
                            xRandachsenLokal = Math.Max(xAchsenrandGlobal, minAbstandFromBogenloch);
                        }
                        if (mvm.DuebelListe[i].MyPosition.Z < 0)
                        {
                            yRandachsenGlobal = Math.Max(yRandachsenGlobal, minAbstandFromDurchgangsloch - (Math.Abs(mvm.DuebelListe[i].MyPosition.Z)));
                            yAchsenrandLokal = Math.Max(yAchsenrandLokal, Math.Abs(mvm.DuebelListe[i].MyPosition.Z) - minAbstandFromBogenloch);
                        }
                        else if (mvm.DuebelListe[i].MyPosition.Z > 0)
                        {
                            yAchsenrandGlobal = Math.Max(yAchsenrandGlobal, minAbstandFromDurchgangsloch - (mvm.DuebelListe[i].MyPosition.Z));
                            yRandachsenLokal = Math.Max(yRandachsenLokal, mvm.DuebelListe[i].MyPosition.Z - minAbstandFromBogenloch);
                        }
                        else
                        {
                            yRandachsenGlobal = Math.Max(yRandachsenGlobal, minAbstandFromDurchgangsloch);
                            yAchsenrandGlobal = Math.Max(yAchsenrandGlobal, minAbstandFromDurchgangsloch);
                            yRandachsenLokal = Math.Max(yRandachsenLokal, minAbstandFromBogenloch);
                            yAchsenrandLokal = Math.Max(yAchsenrandLokal, minAbstandFromBogenloch);
                        }
                        // Either margin below zero marks the hole as outside the ring.
                        if (result1 < 0) { isOutside = true; }
                        if (result2 < 0) { isOutside = true; }

                        // Equal outer and inner margins send the dowel to the Strecke list;
                        // otherwise it goes to the Bogen list. Both lists use the same 1.5·D
                        // threshold.
                        if (result1.Equals(result2))
                        {
                            if (Math.Round(result1, 4) < Math.Round(minDistanceSchlitzlochStrecke, 4) || Math.Round(result2, 4) < Math.Round(minDistanceSchlitzlochStrecke, 4))
                            {
                                if (!duebelIDsSchlitzlochStrecke.Contains("" + mvm.DuebelListe[i].DuebelNummer))
                                {
                                    if (duebelIDsSchlitzlochStrecke == "")
                                    {
                                        duebelIDsSchlitzlochStrecke = mvm.DuebelListe[i].DuebelNummer + "";
                                    }
                                    else
                                    {
                                        duebelIDsSchlitzlochStrecke += ", " + mvm.DuebelListe[i].DuebelNummer;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Dowels in the Bogen list are reported after the loop with dMin as
                            // the minimum value, not with minDistanceSchlitzlochStrecke.
                            if (Math.Round(result1, 4) < Math.Round(minDistanceSchlitzlochStrecke, 4) || Math.Round(result2, 4) < Math.Round(minDistanceSchlitzlochStrecke, 4))
                            {
                                if (!duebelIDsSchlitzlochBogen.Contains("" + mvm.DuebelListe[i].DuebelNummer))
                                {
                                    if (duebelIDsSchlitzlochBogen == "")
                                    {
                                        duebelIDsSchlitzlochBogen = mvm.DuebelListe[i].DuebelNummer + "";
                                    }
                                    else
                                    {
                                        duebelIDsSchlitzlochBogen += ", " + mvm.DuebelListe[i].DuebelNummer;
                                    }
                                }
                            }
                        }
                        // Both ring margins are held to the hard limit separately; either one
                        // failing clears ok.
                        if (Math.Round(result1, 4) < (4.9 + (mvm.DurchmesserRundloch * .5))) { ok = false; }
                        if (Math.Round(result2, 4) < (4.9 + (mvm.DurchmesserRundloch * .5))) { ok = false; }
                    }
                    else if (!ContainsPoint2D(okUnten, ivm.SelectedAnkerPlatte.PlattenEckpunkte) || !ContainsPoint2D(okOben, ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                    {
                        isOutside = true;
                    }
                    else
                    {
                        // Every polygon edge is measured against both end points, and the last
                        // corner is joined back to corner 0 to close the outline.
                        for (int j = 0; j < ivm.SelectedAnkerPlatte.PlattenEckpunkte.Count; j++)
                        {
                            if (j == ivm.SelectedAnkerPlatte.PlattenEckpunkte.Count - 1)
                            {
                                // For the closing edge, distances are rounded up to 0.1 before
                                // comparing. A distance of 20.93 therefore becomes 21.0 and passes
                                // the 21 minimum.
                                result1 = roundUp(distPunktGerade(ivm.SelectedAnkerPlatte.PlattenEckpunkte[j], ivm.SelectedAnkerPlatte.PlattenEckpunkte[0], okUnten), 0.1);
                                result2 = roundUp(distPunktGerade(ivm.SelectedAnkerPlatte.PlattenEckpunkte[j], ivm.SelectedAnkerPlatte.PlattenEckpunkte[0], okOben), 0.1);
                            }
                            else
                            {
                                result1 = roundUp(distPunktGerade(ivm.SelectedAnkerPlatte.PlattenEckpunkte[j], ivm.SelectedAnkerPlatte.PlattenEckpunkte[j + 1], okUnten), 0.1);
                                result2 = roundUp(distPunktGerade(ivm.SelectedAnkerPlatte.PlattenEckpunkte[j], ivm.SelectedAnkerPlatte.PlattenEckpunkte[j + 1], okOben), 0.1);
                            }

                            // If both end points are equally far from this edge, the dowel is
                            // listed under Strecke; otherwise it is listed under Bogen. The check
                            // runs per edge, so one dowel can end up in both lists through
                            // different edges.
                            if (result1.Equals(result2))
                            {
                                if (Math.Round(result1, 4) < Math.Round(minDistanceSchlitzlochStrecke, 4) || Math.Round(result2, 4) < Math.Round(minDistanceSchlitzlochStrecke, 4))
                                {
                                    if (!duebelIDsSchlitzlochStrecke.Contains("" + mvm.DuebelListe[i].DuebelNummer))
                                    {
                                        if (duebelIDsSchlitzlochStrecke == "")
                                        {
                                            duebelIDsSchlitzlochStrecke = mvm.DuebelListe[i].DuebelNummer + "";
                                        }
                                        else
                                        {
                                            duebelIDsSchlitzlochStrecke += ", " + mvm.DuebelListe[i].DuebelNummer;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Same threshold as above; only the target list differs.
                                if (Math.Round(result1, 4) < Math.Round(minDistanceSchlitzlochStrecke, 4) || Math.Round(result2, 4) < Math.Round(minDistanceSchlitzlochStrecke, 4))
                                {
                                    if (!duebelIDsSchlitzlochBogen.Contains("" + mvm.DuebelListe[i].DuebelNummer))
                                    {
                                        if (duebelIDsSchlitzlochBogen == "")
                                        {
                                            duebelIDsSchlitzlochBogen = mvm.DuebelListe[i].DuebelNummer + "";
                                        }
                                        else
                                        {
                                            duebelIDsSchlitzlochBogen += ", " + mvm.DuebelListe[i].DuebelNummer;
                                        }
                                    }
                                }
                            }
                            // An end point nearer to any single edge than the hard limit clears
                            // ok.
                            if (Math.Round(result1, 4) < (4.9 + (mvm.DurchmesserRundloch * .5)) || Math.Round(result2, 4) < (4.9 + (mvm.DurchmesserRundloch * .5))) { ok = false; }
                        }
                    }
                }
                else
                {
                    // Round holes use 1.2·D rounded up to 0.1. For example, D = 11 gives 13.2.
                    minDistanceDurchgangsloch = 1.2 * mvm.DurchmesserRundloch;
                    minDistanceDurchgangsloch = roundUp(minDistanceDurchgangsloch, 0.1);
                    // A round hole is checked at the dowel centre only, so okOben is left with its
                    // value from an earlier dowel and is not used here.
                    okUnten = new Point2D(mvm.DuebelListe[i].MyPosition.X, mvm.DuebelListe[i].MyPosition.Z);

                    if (ivm.SelectedAnkerPlatte.Id == 20000)
                    {
                        // Distance of the hole centre from the origin, which is the centre of the
                        // Id 20000 circle.
                        double distanceToCenterRund = Math.Sqrt(Math.Pow(okUnten.X, 2) + Math.Pow(okUnten.Y, 2));
                        result1 = ivm.SelectedAnkerPlatte.PlattenRadius - distanceToCenterRund;

                        // Required reach for this hole: centre distance plus the minimum distance.
                        // For example, 50 + 13.2 = 63.2.
                        double minAbstandFromDurchgangsloch = distanceToCenterRund + minDistanceDurchgangsloch;
                        if (mvm.DuebelListe[i].MyPosition.X < 0)
                        {
                            xRandachsenGlobal = Math.Max(xRandachsenGlobal, minAbstandFromDurchgangsloch - (Math.Abs(mvm.DuebelListe[i].MyPosition.X)));
                        }
                        else if (mvm.DuebelListe[i].MyPosition.X > 0)
                        {
                            xAchsenrandGlobal = Math.Max(xAchsenrandGlobal, minAbstandFromDurchgangsloch - (mvm.DuebelListe[i].MyPosition.X));
                        }
                        else
                        {
                            xRandachsenGlobal = Math.Max(xRandachsenGlobal, minAbstandFromDurchgangsloch);
                            xAchsenrandGlobal = Math.Max(xAchsenrandGlobal, minAbstandFromDurchgangsloch);
                        }
                        if (mvm.DuebelListe[i].MyPosition.Z < 0)
                        {
                            yRandachsenGlobal = Math.Max(yRandachsenGlobal, minAbstandFromDurchgangsloch - (Math.Abs(mvm.DuebelListe[i].MyPosition.Z)));
                        }
                        else if (mvm.DuebelListe[i].MyPosition.Z > 0)
                        {
                            yAchsenrandGlobal = Math.Max(yAchsenrandGlobal, minAbstandFromDurchgangsloch - (mvm.DuebelListe[i].MyPosition.Z));
                        }
                        else
                        {
                            yRandachsenGlobal = Math.Max(yRandachsenGlobal, minAbstandFromDurchgangsloch);
                            yAchsenrandGlobal = Math.Max(yAchsenrandGlobal, minAbstandFromDurchgangsloch);
                        }

                        // A negative margin means the centre lies beyond PlattenRadius.
                        if (result1 < 0) { isOutside = true; }
                        // A centre closer to the radius than the minimum puts the dowel into the
                        // Durchgangsloch list.
                        if (Math.Round(result1, 4) < Math.Round(minDistanceDurchgangsloch, 4))
                        {
                            if (!duebelIDsDurchgangsloch.Contains("" + mvm.DuebelListe[i].DuebelNummer))
                            {
                                if (duebelIDsDurchgangsloch == "")
                                {
                                    duebelIDsDurchgangsloch = mvm.DuebelListe[i].DuebelNummer + "";
                                }
                                else
                                {
                                    duebelIDsDurchgangsloch += ", " + mvm.DuebelListe[i].DuebelNummer;
                                }
                            }
                        }

                        // The hard limit applies to round holes in the same way as to the end
                        // points of slotted holes.
                        if (Math.Round(result1, 4) < (4.9 + (mvm.DurchmesserRundloch * .5))) { ok = false; }
                    }
                    else if (ivm.SelectedAnkerPlatte.Id == 60000)
                    {
                        // Both ring margins are measured from the single centre distance.
                        double distanceToCenterRund = Math.Sqrt(Math.Pow(okUnten.X, 2) + Math.Pow(okUnten.Y, 2));
                        // Outer margin against DimxText/2.
                        result1 = ivm.DimxText / 2 - distanceToCenterRund;
                        // Inner margin against DimyText/2.
                        result2 = distanceToCenterRund - ivm.DimyText / 2;
                        // The outer reach adds the minimum distance and the inner one subtracts
                        // it. For example, with a centre distance of 50 and a minimum of 13.2,
                        // these are 63.2 and 36.8.
                        double minAbstandFromDurchgangslochGross = distanceToCenterRund + minDistanceDurchgangsloch;
                        // This inner reach feeds the Lokal accumulators, mirroring how the outer
                        // reach feeds the Global ones.
                        double minAbstandFromDurchgangslochKlein = distanceToCenterRund - minDistanceDurchgangsloch;
                        if (mvm.DuebelListe[i].MyPosition.X < 0)
                        {
                            xRandachsenGlobal = Math.Max(xRandachsenGlobal, minAbstandFromDurchgangslochGross - (Math.Abs(mvm.DuebelListe[i].MyPosition.X)));
                            xAchsenrandLokal = Math.Max(xAchsenrandLokal, Math.Abs(mvm.DuebelListe[i].MyPosition.X) - minAbstandFromDurchgangslochKlein);
                        }
                        else if (mvm.DuebelListe[i].MyPosition.X > 0)
                        {
                            xAchsenrandGlobal = Math.Max(xAchsenrandGlobal, minAbstandFromDurchgangslochGross - mvm.DuebelListe[i].MyPosition.X);
                            xRandachsenLokal = Math.Max(xRandachsenLokal, mvm.DuebelListe[i].MyPosition.X - minAbstandFromDurchgangslochKlein);
                        }
                        else
                        {
                            xRandachsenGlobal = Math.Max(xRandachsenGlobal, minAbstandFromDurchgangslochGross);
                            xAchsenrandGlobal = Math.Max(xAchsenrandGlobal, minAbstandFromDurchgangslochGross);
                            xRandachsenLokal = Math.Max(xRandachsenLokal, minAbstandFromDurchgangslochKlein);
                            xAchsenrandLokal = Math.Max(xAchsenrandLokal, minAbstandFromDurchgangslochKlein);
                        }
                        if (mvm.DuebelListe[i].MyPosition.Z < 0)
                        {
                            yRandachsenGlobal = Math.Max(yRandachsenGlobal, minAbstandFromDurchgangslochGross - (Math.Abs(mvm.DuebelListe[i].MyPosition.Z)));
                            yAchsenrandLokal = Math.Max(yAchsenrandLokal, Math.Abs(mvm.DuebelListe[i].MyPosition.Z - minAbstandFromDurchgangslochKlein));
                        }
                        else if (mvm.DuebelListe[i].MyPosition.Z > 0)
                        {
                            yAchsenrandGlobal = Math.Max(yAchsenrandGlobal, minAbstandFromDurchgangslochGross - (mvm.DuebelListe[i].MyPosition.Z));
                            yRandachsenLokal = Math.Max(yRandachsenLokal, mvm.DuebelListe[i].MyPosition.Z - minAbstandFromDurchgangslochKlein);
                        }
                        else
                        {
                            yRandachsenGlobal = Math.Max(yRandachsenGlobal, minAbstandFromDurchgangslochGross);
                            yAchsenrandGlobal = Math.Max(yAchsenrandGlobal, minAbstandFromDurchgangslochGross);
                            yRandachsenLokal = Math.Max(yRandachsenLokal, minAbstandFromDurchgangslochKlein);
                            yAchsenrandLokal = Math.Max(yAchsenrandLokal, minAbstandFromDurchgangslochKlein);
                        }

                        // A centre beyond the outer circle or inside the inner circle marks the
                        // hole as outside.
                        if (result1 < 0) { isOutside = true; }
                        if (result2 < 0) { isOutside = true; }

                        // Falling short on either margin lists the dowel once under
                        // Durchgangsloch.
                        if (Math.Round(result1, 4) < Math.Round(minDistanceDurchgangsloch, 4) || Math.Round(result2, 4) < Math.Round(minDistanceDurchgangsloch, 4))
                        {
                            if (!duebelIDsDurchgangsloch.Contains("" + mvm.DuebelListe[i].DuebelNummer))
                            {
                                if (duebelIDsDurchgangsloch == "")
                                {
                                    duebelIDsDurchgangsloch = mvm.DuebelListe[i].DuebelNummer + "";
                                }
                                else
                                {
                                    duebelIDsDurchgangsloch += ", " + mvm.DuebelListe[i].DuebelNummer;
                                }
                            }
                        }

                        // Each ring margin is held to the hard limit on its own.
                        if (Math.Round(result1, 4) < (4.9 + (mvm.DurchmesserRundloch * .5))) { ok = false; }
                        if (Math.Round(result2, 4) < (4.9 + (mvm.DurchmesserRundloch * .5))) { ok = false; }
                    }
                    else if (!ContainsPoint2D(okUnten, ivm.SelectedAnkerPlatte.PlattenEckpunkte))
                    {
                        // A centre outside the PlattenEckpunkte polygon marks the plate as
                        // outside, and the edge loop is skipped for this dowel.
                        isOutside = true;
                    }
                    else
                    {
                        // Unlike the slotted case, these edge distances are not rounded up before
                        // comparing.
                        for (int j = 0; j < ivm.SelectedAnkerPlatte.PlattenEckpunkte.Count; j++)
                        {
                            if (j == ivm.SelectedAnkerPlatte.PlattenEckpunkte.Count - 1)
                            {
                                result1 = distPunktGerade(ivm.SelectedAnkerPlatte.PlattenEckpunkte[j], ivm.SelectedAnkerPlatte.PlattenEckpunkte[0], okUnten);
                            }
                            else
                            {
                                result1 = distPunktGerade(ivm.SelectedAnkerPlatte.PlattenEckpunkte[j], ivm.SelectedAnkerPlatte.PlattenEckpunkte[j + 1], okUnten);
                            }
                            // Any single edge closer than the minimum lists the dowel.
                            if (Math.Round(result1, 4) < Math.Round(minDistanceDurchgangsloch, 4))
                            {
                                if (!duebelIDsDurchgangsloch.Contains("" + mvm.DuebelListe[i].DuebelNummer))
                                {
                                    if (duebelIDsDurchgangsloch == "")
                                    {
                                        duebelIDsDurchgangsloch = mvm.DuebelListe[i].DuebelNummer + "";
                                    }
                                    else
                                    {
                                        duebelIDsDurchgangsloch += ", " + mvm.DuebelListe[i].DuebelNummer;
                                    }
                                }
                            }

                            // Each edge is checked against the hard limit, so the nearest edge
                            // decides whether ok stays true.
                            if (Math.Round(result1, 4) < (4.9 + (mvm.DurchmesserRundloch * .5))) { ok = false; }
                        }
                    }
                }             
            }

            // Once any hole lies outside, only this message is written, and the collected distance
            // lists are dropped.
            if (isOutside)
            {
                // This message goes to MeldungenListeAbt only, not to FehlerListe.
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Mindestens_ein_Anker_liegt_ausserhalb_der_Ankerplatte", false, "", false, ""));
                ok = false;
            }
            else
            {
                // Each non-empty ID string produces one message listing all of its dowels. The
                // three lists are written in the order Strecke, Bogen, Durchgangsloch.
                if (!duebelIDsSchlitzlochStrecke.Equals(""))
                {
                    // Formatted with one decimal place, for example "21.0". The value comes from
                    // the last slotted dowel processed.
                    string minDistanceSchlitzlochStreckeText = minDistanceSchlitzlochStrecke.ToString("0.0");
                    // While ok is true, the shortfall goes to both lists at level 10 and
                    // StatusAnkerplatte is set to 2. After a hard-limit failure it appears only in
                    // MeldungenListeAbt at level 30.
                    if (ok)
                    {
                        sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelIDsSchlitzlochStrecke.ToString(), "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", "Mindestwert_mm::" + minDistanceSchlitzlochStreckeText));
                        sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelIDsSchlitzlochStrecke.ToString(), false, "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", false, "Mindestwert_mm::" + minDistanceSchlitzlochStreckeText));
                        mvm.StatusAnkerplatte = 2;
                    }
                    else
                    {
                        // StatusAnkerplatte is not touched on this path.
                        sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + duebelIDsSchlitzlochStrecke.ToString(), "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", "Mindestwert_mm::" + minDistanceSchlitzlochStreckeText));
                    }
                }
                // The Bogen list reports dMin, the hole diameter plus half the longer ApLoch side,
                // as its minimum value.
                if (!duebelIDsSchlitzlochBogen.Equals(""))
                {
                    string dMinText = dMin.ToString("0.0");
                    if (ok)
                    {
                        sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelIDsSchlitzlochBogen.ToString(), "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", "Mindestwert_mm::" + dMinText));
                        sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelIDsSchlitzlochBogen.ToString(), false, "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", false, "Mindestwert_mm::" + dMinText));
                        mvm.StatusAnkerplatte = 2;
                    }
                    else
                    {
                        sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + duebelIDsSchlitzlochBogen.ToString(), "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", "Mindestwert_mm::" + dMinText));
                    }
                }
                // The Durchgangsloch list reports the 1.2·D minimum after it has been rounded up
                // to 0.1.
                if (!duebelIDsDurchgangsloch.Equals(""))
                {
                    string minDistanceDurchgangslochText = minDistanceDurchgangsloch.ToString("0.0");
                    if (ok)
                    {
                        sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelIDsDurchgangsloch.ToString(), "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", "Mindestwert_mm::" + minDistanceDurchgangslochText));
                        sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelIDsDurchgangsloch.ToString(), false, "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", false, "Mindestwert_mm::" + minDistanceDurchgangslochText));
                        mvm.StatusAnkerplatte = 2;
                    }
                    else
                    {
                        sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + duebelIDsDurchgangsloch.ToString(), "Das_Durchgangsloch_befindet_sich_zu_nah_am_Rand_des_Anbauteils.", "Mindestwert_mm::" + minDistanceDurchgangslochText));
                    }
                }
            }

            // ok is false after any hard-limit failure or any hole outside the plate. Shortfalls
            // against the softer minimums alone leave it true.
            return ok;
        }
    }
}
