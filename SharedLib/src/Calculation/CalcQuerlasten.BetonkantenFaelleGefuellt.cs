/*
 * Builds, for the side named by rand, the lists of Duebel cases that CalcQuerlasten works with,
 * reading the Duebel from mvm.DuebelListe and the GapLLfilled flag from the shared main window's
 * input view model. The Duebel are grouped by their Rand value for that side and walked from the
 * smallest value up. Each case holds copies of every Duebel of the case before it plus the next
 * group, giving a growing chain of cases. Unless GapLLfilled is set, round holes and narrow
 * non-round holes are tracked apart, and the narrow group with the smallest key can split the
 * chain into several variants. The result is indexed as variant, then case, then Duebel, and hole
 * sizes are only set on new Duebel objects made with the copy constructor.
 */
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using SharedLib.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Media.TextFormatting;
using System.Xml.Linq;

namespace SharedLib.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        /// <summary>
        /// Returns one list per variant; each variant is the chain of cases for side rand, and each
        /// case is a list of new Duebel objects. rand must be one of the four literal names
        /// "links", "rechts", "unten" or "oben".
        /// </summary>
        private static List<List<List<Models.Duebel>>> getBetonkantenFaelle_filled(string rand)
        {
            // These two groupings stay null while GapLLfilled is set, and later code reads
            // betonkantenFaelleLang == null as the sign of that mode.
            IOrderedEnumerable<IGrouping<double, Models.Duebel>> betonkantenFaelleLang = null;
            IOrderedEnumerable<IGrouping<double, Models.Duebel>> betonkantenFaelleQ25 = null;
            // Groups every Duebel, whatever its hole, and so sets how many cases each variant
            // gets.
            IOrderedEnumerable<IGrouping<double, Models.Duebel>> alleDuebelFaelle = null;

            // Any other rand leaves all three groupings null, and the first Count() call on
            // alleDuebelFaelle in the loop below then throws ArgumentNullException.
            switch (rand)
            {
                case "links":
                    if (!sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                    {
                        // Round holes go to betonkantenFaelleLang whatever their size. Non-round
                        // holes count as narrow when Breite is below 2.5. Non-round holes of 2.5
                        // or more fall in neither grouping and appear only in alleDuebelFaelle.
                        betonkantenFaelleLang = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Rund).GroupBy(s => s.RandLinks).OrderBy(newGroup => newGroup.Key);
                        betonkantenFaelleQ25 = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Breite < 2.5 && !s.Loch.LangLoch.Rund).GroupBy(s => s.RandLinks).OrderBy(newGroup => newGroup.Key);
                    }
                    // The key is the exact double value, so two Duebel share a group only when
                    // their RandLinks values are identical; OrderBy puts the smallest key first.
                    alleDuebelFaelle = mvm.DuebelListe.GroupBy(s => s.RandLinks).OrderBy(newGroup => newGroup.Key);
                    break;
                case "rechts":
                    if (!sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                    {
                        betonkantenFaelleLang = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Rund).GroupBy(s => s.RandRechts).OrderBy(newGroup => newGroup.Key);
                        betonkantenFaelleQ25 = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Breite < 2.5 && !s.Loch.LangLoch.Rund).GroupBy(s => s.RandRechts).OrderBy(newGroup => newGroup.Key);
                    }
                    alleDuebelFaelle = mvm.DuebelListe.GroupBy(s => s.RandRechts).OrderBy(newGroup => newGroup.Key);
                    break;
                case "unten":
                    if (!sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                    {
                        betonkantenFaelleLang = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Rund).GroupBy(s => s.RandUnten).OrderBy(newGroup => newGroup.Key);
                        // For unten and oben the narrow test uses Hoehe instead of Breite; the
                        // rest mirrors links and rechts.
                        betonkantenFaelleQ25 = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Hoehe < 2.5 && !s.Loch.LangLoch.Rund).GroupBy(s => s.RandUnten).OrderBy(newGroup => newGroup.Key);
                    }
                    alleDuebelFaelle = mvm.DuebelListe.GroupBy(s => s.RandUnten).OrderBy(newGroup => newGroup.Key);
                    break;
                case "oben":
                    if (!sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                    {
                        betonkantenFaelleLang = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Rund).GroupBy(s => s.RandOben).OrderBy(newGroup => newGroup.Key);
                        betonkantenFaelleQ25 = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Hoehe < 2.5 && !s.Loch.LangLoch.Rund).GroupBy(s => s.RandOben).OrderBy(newGroup => newGroup.Key);
                    }
                    alleDuebelFaelle = mvm.DuebelListe.GroupBy(s => s.RandOben).OrderBy(newGroup => newGroup.Key);
                    break;
            }

            List<List<List<Models.Duebel>>> betonkantenFaelleD;
            // maxanzahl stays 0 when there are no narrow groups, which includes the GapLLfilled
            // mode where betonkantenFaelleQ25 is null.
            int maxanzahl = 0;
            if (betonkantenFaelleQ25 != null && betonkantenFaelleQ25.Count() > 0)
            {
                if (betonkantenFaelleLang.Count() > 0)
                {
                    // If the first group of all Duebel sits at the smallest round-hole key, each
                    // Duebel of the first narrow group gets its own variant, so the count is used
                    // as is. Otherwise neighbouring pairs of that group are used, which needs one
                    // fewer. Example: 3 narrow Duebel and no round holes give 3 - 1 = 2 variants.
                    if (alleDuebelFaelle.First().Key.Equals(betonkantenFaelleLang.First().Key))
                    {
                        maxanzahl = betonkantenFaelleQ25.First().Count();
                    }
                    else
                    {
                        maxanzahl = betonkantenFaelleQ25.First().Count() - 1;
                    }
                }
                else
                {
                    maxanzahl = betonkantenFaelleQ25.First().Count() - 1;
                }
            }

            betonkantenFaelleD = new List<List<List<Models.Duebel>>>();

            // There is always at least one variant. maxanzahl of 0 or 1 both give one variant, and
            // maxanzahl n above 1 gives n variants.
            betonkantenFaelleD.Add(new List<List<Models.Duebel>>());
            if (maxanzahl > 0)
            {
                for (int i = 1; i < maxanzahl; i++)
                {
                    betonkantenFaelleD.Add(new List<List<Models.Duebel>>());
                }
            }

            // Each variant is built from scratch with the same walk over the groups; only the
            // index k changes which narrow Duebel are picked.
            for (int k = 0; k < betonkantenFaelleD.Count(); k++)
            {
                int fallnummer = 0;
                // Reset for each variant. Once set in the two-Duebel check below, it stays set for
                // all later groups of this variant.
                bool twoDuebelNeedFall2 = false;

                for (int i = 0; i < alleDuebelFaelle.Count(); i++)
                {
                    // Before this add, the variant holds exactly fallnummer cases, so
                    // [k][fallnummer] is always the list just added. Every branch below increments
                    // fallnummer once for each list it adds.
                    betonkantenFaelleD[k].Add(new List<Models.Duebel>());
                    if (betonkantenFaelleLang == null)
                    {
                        // Fälle Duebel größer gleich 25mm ausgeschaltet
                        if (fallnummer > 0)
                        {

                            // Carries the previous case forward, so case n holds every Duebel from
                            // groups 0 to n.
                            for (int k2 = 0; k2 < betonkantenFaelleD[k][fallnummer - 1].Count(); k2++)
                            {
                                betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(betonkantenFaelleD[k][fallnummer - 1][k2]));
                                betonkantenFaelleD[k][fallnummer].Last().Loch.LangLoch.Rund = true;
                                betonkantenFaelleD[k][fallnummer].Last().Loch.LangLoch.Breite = 1;
                                betonkantenFaelleD[k][fallnummer].Last().Loch.LangLoch.Hoehe = 1;
                            }
                        }
                        // Copies taken from the previous case were already made round 1 by 1 and
                        // are set again here. As a result, every Duebel in every case of this mode
                        // has a round 1 by 1 hole, and only one variant exists here.
                        for (int k2 = 0; k2 < alleDuebelFaelle.ElementAt(i).Count(); k2++)
                        {
                            betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(alleDuebelFaelle.ElementAt(i).ElementAt(k2)));
                            betonkantenFaelleD[k][fallnummer].Last().Loch.LangLoch.Rund = true;
                            betonkantenFaelleD[k][fallnummer].Last().Loch.LangLoch.Breite = 1;
                            betonkantenFaelleD[k][fallnummer].Last().Loch.LangLoch.Hoehe = 1;
                        }
                        fallnummer++;
                    }
                    else
                    {
                        // Only round holes and wide non-round holes exist here. Each group adds
                        // exactly one case, so fallnummer equals i, and indexing with i below
                        // matches fallnummer.
                        if (betonkantenFaelleQ25.Count() == 0)
                        {
                            if (alleDuebelFaelle.ElementAt(i).Key.Equals(betonkantenFaelleLang.First().Key))
                            {
                                if (fallnummer > 0)
                                {
                                    for (int k2 = 0; k2 < betonkantenFaelleD[k][fallnummer - 1].Count(); k2++)
                                    {
                                        betonkantenFaelleD[k][i].Add(new Models.Duebel(betonkantenFaelleD[k][i - 1][k2]));
                                    }
                                }
                                // At the smallest round-hole key only the round Duebel are added;
                                // other Duebel with that key are left out of this case. Later
                                // cases copy this one and add only their own groups, so those
                                // Duebel appear in no later case either.
                                for (int k2 = 0; k2 < betonkantenFaelleLang.First().Count(); k2++)
                                {
                                    betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(betonkantenFaelleLang.ElementAt(0).ElementAt(k2)));
                                }
                                fallnummer++;
                            }
                            else
                            {
                                if (fallnummer > 0)
                                {
                                    for (int k2 = 0; k2 < betonkantenFaelleD[k][fallnummer - 1].Count(); k2++)
                                    {
                                        betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(betonkantenFaelleD[k][fallnummer - 1][k2]));
                                    }
                                }
                                // Groups at other keys are added whole, with their hole sizes
                                // unchanged.
                                for (int k2 = 0; k2 < alleDuebelFaelle.ElementAt(i).Count(); k2++)
                                {
                                    betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(alleDuebelFaelle.ElementAt(i).ElementAt(k2)));
                                }
                                fallnummer++;
                            }
                        }
                        else
                        {
                            // Taken when the nearest narrow group lies closer than any round hole,
                            // or when there are no round holes at all.
                            if (betonkantenFaelleLang.Count() == 0 || betonkantenFaelleQ25.First().Key < betonkantenFaelleLang.First().Key)
                            {
                                if (alleDuebelFaelle.ElementAt(i).Key.Equals(betonkantenFaelleQ25.First().Key))
                                {
                                    // Variant k takes narrow Duebel k and k + 1 without copying
                                    // the previous case. Example: with 3 narrow Duebel, variant 0
                                    // gets elements 0 and 1 and variant 1 gets elements 1 and 2.
                                    // With a single narrow Duebel only element 0 is taken, since
                                    // maxanzahl 0 gives just variant 0.
                                    betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(betonkantenFaelleQ25.ElementAt(0).ElementAt(k)));
                                    if (betonkantenFaelleQ25.ElementAt(0).Count() > 1)
                                    {
                                        betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(betonkantenFaelleQ25.ElementAt(0).ElementAt(k + 1)));
                                    }
                                    fallnummer++;

                                    // With more than two narrow Duebel at this key, an extra case
                                    // follows that holds the pair plus all the rest of the group.
                                    if (betonkantenFaelleQ25.ElementAt(0).Count() > 2)
                                    {
                                        // This list is added by hand because the outer loop adds
                                        // only one list per group; without it, [k][fallnummer]
                                        // would be out of range.
                                        betonkantenFaelleD[k].Add(new List<Models.Duebel>());
                                        if (fallnummer > 0)
                                        {
                                            for (int k2 = 0; k2 < betonkantenFaelleD[k][fallnummer - 1].Count(); k2++)
                                            {
                                                betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(betonkantenFaelleD[k][fallnummer - 1][k2]));
                                            }
                                        }
                                        for (int k2 = 0; k2 < betonkantenFaelleQ25.ElementAt(0).Count(); k2++)
                                        {
                                            int dId = betonkantenFaelleQ25.ElementAt(0).ElementAt(k2).Id;

                                            // Compares by Id so the two Duebel already copied from
                                            // the pair are not added a second time.
                                            if (!betonkantenFaelleD[k][fallnummer].Any(x => x.Id == dId))
                                            {
                                                betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(betonkantenFaelleQ25.ElementAt(0).ElementAt(k2)));
                                                // The added Duebel get their slot size across the
                                                // side set to 2.5: Breite for links and rechts,
                                                // Hoehe for unten and oben. The pair copied from the
                                                // previous case keeps its original size.
                                                if (rand == "links" || rand == "rechts")
                                                {
                                                    betonkantenFaelleD[k][fallnummer].Last().Loch.LangLoch.Breite = 2.5;
                                                }
                                                if (rand == "oben" || rand == "unten")
                                                {
                                                    betonkantenFaelleD[k][fallnummer].Last().Loch.LangLoch.Hoehe = 2.5;
                                                }
                                            }
                                        }
                                        fallnummer++;
                                    }
                                }
                                else
                                {
                                    if (fallnummer > 0)
                                    {
                                        for (int k2 = 0; k2 < betonkantenFaelleD[k][fallnummer - 1].Count(); k2++)
                                        {
                                            betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(betonkantenFaelleD[k][fallnummer - 1][k2]));
                                        }
                                    }
                                    for (int k2 = 0; k2 < alleDuebelFaelle.ElementAt(i).Count(); k2++)
                                    {
                                        betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(alleDuebelFaelle.ElementAt(i).ElementAt(k2)));
                                        // Round holes keep their size; every non-round Duebel of
                                        // this group is widened to 2.5 in the same direction as
                                        // above.
                                        if (!betonkantenFaelleD[k][fallnummer].Last().Loch.LangLoch.Rund)
                                        {
                                            if (rand == "links" || rand == "rechts")
                                            {
                                                betonkantenFaelleD[k][fallnummer].Last().Loch.LangLoch.Breite = 2.5;
                                            }
                                            if (rand == "oben" || rand == "unten")
                                            {
                                                betonkantenFaelleD[k][fallnummer].Last().Loch.LangLoch.Hoehe = 2.5;
                                            }
                                        }
                                    }
                                    fallnummer++;
                                }
                            }
                            else
                            {
                                // Taken when a round-hole group lies at or before the nearest
                                // narrow group.
                                if (alleDuebelFaelle.ElementAt(i).Key.Equals(betonkantenFaelleLang.First().Key))
                                {
                                    // The round Duebel of the smallest round-hole key start this
                                    // case without the previous case being copied in.
                                    for (int k2 = 0; k2 < betonkantenFaelleLang.ElementAt(0).Count(); k2++)
                                    {
                                        betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(betonkantenFaelleLang.ElementAt(0).ElementAt(k2)));
                                    }
                                    if (alleDuebelFaelle.ElementAt(i).Key.Equals(betonkantenFaelleQ25.First().Key))
                                    {
                                        // When exactly one round Duebel is present, variant k adds
                                        // narrow Duebel k, so each narrow Duebel is paired with it
                                        // once. Example: 1 round and 2 narrow at the first key
                                        // give maxanzahl 2, so variant 0 adds narrow[0] and
                                        // variant 1 adds narrow[1]. With two or more round Duebel,
                                        // variant 0 adds none and variant k adds narrow Duebel k -
                                        // 1.
                                        if (betonkantenFaelleD[k][fallnummer].Count() < 2 && betonkantenFaelleQ25.ElementAt(0) != null)
                                        {
                                            betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(betonkantenFaelleQ25.ElementAt(0).ElementAt(k)));
                                        }
                                        else if (k > 0 && betonkantenFaelleQ25.ElementAt(0) != null)
                                        {
                                            betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(betonkantenFaelleQ25.ElementAt(0).ElementAt(k - 1)));
                                        }
                                    }
                                    fallnummer++;

                                    // An extra case is added only when this group holds more
                                    // Duebel than its round ones and more than two in total.
                                    if (alleDuebelFaelle.ElementAt(i).Count() > betonkantenFaelleLang.ElementAt(0).Count()
                                        && alleDuebelFaelle.ElementAt(i).Count() > 2)
                                    {

                                        betonkantenFaelleD[k].Add(new List<Models.Duebel>());
                                        if (fallnummer > 0)
                                        {
                                            for (int k2 = 0; k2 < betonkantenFaelleD[k][fallnummer - 1].Count(); k2++)
                                            {
                                                betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(betonkantenFaelleD[k][fallnummer - 1][k2]));
                                            }
                                        }

                                        // Adds the Duebel of the first narrow group, whose key can
                                        // be larger than this group's key, widened to 2.5 and
                                        // skipped by Id when already present.
                                        for (int k2 = 0; k2 < betonkantenFaelleQ25.ElementAt(0).Count(); k2++)
                                        {
                                            int dId = betonkantenFaelleQ25.ElementAt(0).ElementAt(k2).Id;

                                            if (!betonkantenFaelleD[k][fallnummer].Any(x => x.Id == dId))
                                            {
                                                betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(betonkantenFaelleQ25.ElementAt(0).ElementAt(k2)));
                                                if (rand == "links" || rand == "rechts")
                                                {
                                                    betonkantenFaelleD[k][fallnummer].Last().Loch.LangLoch.Breite = 2.5;
                                                }
                                                if (rand == "oben" || rand == "unten")
                                                {
                                                    betonkantenFaelleD[k][fallnummer].Last().Loch.LangLoch.Hoehe = 2.5;
                                                }
                                            }
                                        }
                                        fallnummer++;
                                    }
                                }
                                else
                                {
                                    if (fallnummer > 0)
                                    {
                                        for (int k2 = 0; k2 < betonkantenFaelleD[k][fallnummer - 1].Count(); k2++)
                                        {
                                            betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(betonkantenFaelleD[k][fallnummer - 1][k2]));
                                        }
                                    }
                                    for (int k2 = 0; k2 < alleDuebelFaelle.ElementAt(i).Count(); k2++)
                                    {
                                        betonkantenFaelleD[k][fallnummer].Add(new Models.Duebel(alleDuebelFaelle.ElementAt(i).ElementAt(k2)));
                                        // When the list holds exactly two Duebel, their relative
                                        // position decides whether non-round holes keep their size
                                        // for the rest of this variant.
                                        if (mvm.DuebelListe.Count() == 2)
                                        {
                                            double abstandX = 0;
                                            double abstandZ = 0;
                                            // In this branch betonkantenFaelleQ25 is non-null, so
                                            // this test always passes and the offsets are always
                                            // computed.
                                            if (sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled || betonkantenFaelleQ25 != null || betonkantenFaelleLang.Count() > 0)
                                            {
                                                abstandX = mvm.DuebelListe[0].MyPosition.X - mvm.DuebelListe[1].MyPosition.X;
                                                abstandZ = mvm.DuebelListe[0].MyPosition.Z - mvm.DuebelListe[1].MyPosition.Z;
                                                // Example: for unten, Duebel at X 0 and 10 with Z 0
                                                // and 3 give abstandX -10 and abstandZ -3. Since 10
                                                // ≥ 3, the flag is set. A tie also sets it, because
                                                // the test uses ≥.
                                                if (rand == "unten" || rand == "oben")
                                                {
                                                    if (Math.Abs(abstandX) >= Math.Abs(abstandZ))
                                                    {
                                                        twoDuebelNeedFall2 = true;
                                                    }
                                                }
                                                if (rand == "rechts" || rand == "links")
                                                {
                                                    if (Math.Abs(abstandZ) >= Math.Abs(abstandX))
                                                    {
                                                        twoDuebelNeedFall2 = true;
                                                    }
                                                }
                                            }
                                        }
                                        // While the flag is set, non-round holes keep their own
                                        // size instead of being widened to 2.5.
                                        if (!twoDuebelNeedFall2 && !betonkantenFaelleD[k][fallnummer].Last().Loch.LangLoch.Rund)
                                        {
                                            if (rand == "links" || rand == "rechts")
                                            {
                                                betonkantenFaelleD[k][fallnummer].Last().Loch.LangLoch.Breite = 2.5;
                                            }
                                            if (rand == "oben" || rand == "unten")
                                            {
                                                betonkantenFaelleD[k][fallnummer].Last().Loch.LangLoch.Hoehe = 2.5;
                                            }
                                        }
                                    }
                                    fallnummer++;
                                }
                            }
                        }
                    }
                }
            }

            // Holds at least one variant; each variant holds at least one case per group of
            // alleDuebelFaelle, plus any extra cases made for groups of more than two Duebel.
            return betonkantenFaelleD;
        }
    }
}
