/*
 * Finds the governing concrete edge failure case over the four plate edges and writes it, with its
 * status values, into the ErgebnisViewModel. statusBetonkantenbruch runs
 * massgebenderBetonkantenbruch for each checked edge and keeps the edge with the highest StatusFd.
 * It runs once with nachweisdyn false for two anchors under a nonzero MzdSP, and then always with
 * nachweisdyn true. statusBetonkantenbruchDyn sets GammaMcp, runs massgebenderBetonkantenbruch and
 * massgebenderBetonausbruchDyna for each checked edge, and ranks edges by the sum of their VPlus,
 * VMinus and Vcp StatusFd values. psiT_YN reports whether the two anchors carry strictly opposite
 * shear signs across their row.
 */
using System;
using System.Linq;
using SharedLib.Backend;
using SharedLib.ViewModels;
using SharedLib.Models;
using System.Windows;

namespace SharedLib.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        /// <summary>
        /// After this returns, evm.MassgRand holds the governing edge code (1 rechts, 2 oben, 3
        /// links, 4 unten) and StatusVdc holds that edge's StatusFd, or -1 when the governing
        /// status is 0.
        /// </summary>
        public static void statusBetonkantenbruch(ref ErgebnisViewModel evm)
        {
            bool nachweisdyn = false;

            // The nachweisdyn false pass runs only for exactly two anchors with a nonzero MzdSP,
            // the same gate that psiT_YN checks first; the nachweisdyn true pass below runs in
            // every case.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() == 2)
            {
                if (ivm.SelectedEinwirkungen.MzdSP != 0) // mit Zusatzmoment MzdSP != 0
                {
                    if (ivm.RandRechtsChecked)
                        massgebenderBetonkantenbruch(ref evm, "rechts", nachweisdyn);
                    if (ivm.RandObenChecked)
                        massgebenderBetonkantenbruch(ref evm, "oben", nachweisdyn);
                    if (ivm.RandLinksChecked)
                        massgebenderBetonkantenbruch(ref evm, "links", nachweisdyn);
                    if (ivm.RandUntenChecked)
                        massgebenderBetonkantenbruch(ref evm, "unten", nachweisdyn);
                }
            }

            // Each checked edge is evaluated again with nachweisdyn true, after the optional pass
            // above.
            nachweisdyn = true;
            if (ivm.RandRechtsChecked)
                massgebenderBetonkantenbruch(ref evm, "rechts", nachweisdyn);
            if (ivm.RandObenChecked)
                massgebenderBetonkantenbruch(ref evm, "oben", nachweisdyn);
            if (ivm.RandLinksChecked)
                massgebenderBetonkantenbruch(ref evm, "links", nachweisdyn);
            if (ivm.RandUntenChecked)
                massgebenderBetonkantenbruch(ref evm, "unten", nachweisdyn);

            // Starting from a fresh placeholder with StatusFd 0 lets the first non-null edge win
            // even at 0, because the comparisons use <=.
            evm.MassgBetonkantenbruchGesamt = new Betonkantenbruch() { StatusFd = 0 };

            // Edges are compared in the order oben, unten, rechts, links, and edges whose result
            // is null are skipped; with <= a later edge wins a tie, e.g. oben 0.8 and links 0.8
            // leaves MassgRand 3.
            if (evm.MassgFallBetonkantenbruchOben != null && evm.MassgBetonkantenbruchGesamt.StatusFd <= evm.MassgFallBetonkantenbruchOben.StatusFd)
            {
                evm.MassgBetonkantenbruchGesamt = evm.MassgFallBetonkantenbruchOben;
                evm.MassgRand = 2;
            }
            if (evm.MassgFallBetonkantenbruchUnten != null && evm.MassgBetonkantenbruchGesamt.StatusFd <= evm.MassgFallBetonkantenbruchUnten.StatusFd)
            {
                evm.MassgBetonkantenbruchGesamt = evm.MassgFallBetonkantenbruchUnten;
                evm.MassgRand = 4;
            }
            if (evm.MassgFallBetonkantenbruchRechts != null && evm.MassgBetonkantenbruchGesamt.StatusFd <= evm.MassgFallBetonkantenbruchRechts.StatusFd)
            {
                evm.MassgBetonkantenbruchGesamt = evm.MassgFallBetonkantenbruchRechts;
                evm.MassgRand = 1;
            }
            if (evm.MassgFallBetonkantenbruchLinks != null && evm.MassgBetonkantenbruchGesamt.StatusFd <= evm.MassgFallBetonkantenbruchLinks.StatusFd)
            {
                evm.MassgBetonkantenbruchGesamt = evm.MassgFallBetonkantenbruchLinks;
                evm.MassgRand = 3;
            }

            // A governing status of 0 is reported as -1 and leaves StatusVdMax and StatusMax
            // untouched; otherwise both maxima can only grow, e.g. StatusVdc 0.7 against
            // StatusVdMax 0.5 raises it to 0.7.
            if (evm.MassgBetonkantenbruchGesamt.StatusFd == 0)
            {
                evm.StatusVdc = -1;
            }
            else
            {
                evm.StatusVdc = evm.MassgBetonkantenbruchGesamt.StatusFd;
                evm.StatusVdMax = Math.Max(evm.StatusVdMax, evm.StatusVdc);
                evm.StatusMax = Math.Max(evm.StatusVdMax, evm.StatusMax);
            }
        }

        /// <summary>
        /// Here an edge's utilisation is the sum of its VPlus, VMinus and Vcp StatusFd values
        /// rather than a single result.
        /// </summary>
        public static void statusBetonkantenbruchDyn(ref ErgebnisViewModel evm)
        {
            // GammaMcp is the product of GammaC and the selected anchor's Av_gammaInstV, e.g. 1.5
            // × 1.2 = 1.8, and is set before any per-edge call.
            evm.GammaMcp = evm.GammaC * mvm.SelectedAnchor.Av_gammaInstV;

            bool nachweisdyn = true;
            if (ivm.RandRechtsChecked)
            {
                massgebenderBetonkantenbruch(ref evm, "rechts", nachweisdyn);
                // For each checked edge the edge failure check runs before
                // massgebenderBetonausbruchDyna, which always gets false and 0 as its fixed
                // arguments.
                massgebenderBetonausbruchDyna(ref evm, false, "rechts",0);
            }
            if (ivm.RandObenChecked)
            {
                massgebenderBetonkantenbruch(ref evm, "oben", nachweisdyn);
                massgebenderBetonausbruchDyna(ref evm, false, "oben", 0);
            }
            if (ivm.RandLinksChecked)
            {
                massgebenderBetonkantenbruch(ref evm, "links", nachweisdyn);
                massgebenderBetonausbruchDyna(ref evm, false, "links", 0);
            }
            if (ivm.RandUntenChecked)
            {
                massgebenderBetonkantenbruch(ref evm, "unten", nachweisdyn);
                massgebenderBetonausbruchDyna(ref evm, false, "unten", 0);
            }

            // All four totals are reset, so when no edge qualifies they hold StatusFd 0
            // placeholders rather than values from an earlier call.
            evm.MassgBetonkantenbruchGesamt = new Betonkantenbruch() { StatusFd = 0 };
            evm.VPlusBetonkantenbruchGesamt = new Betonkantenbruch() { StatusFd = 0 };
            evm.VMinusBetonkantenbruchGesamt = new Betonkantenbruch() { StatusFd = 0 };
            evm.VcpBetonkantenbruchGesamt = new Betonausbruch() { StatusFd = 0 };

            // Only the VPlus entry is null-tested; the VMinus and Vcp entries of the same edge are
            // then read directly. The order is rechts, oben, unten, links, and <= lets a later
            // edge win a tie: rechts 0.3+0.2+0.1 = 0.6 and oben 0.6 give MassgRand 2.
            if (evm.VPlusBetonkantenbruchRechts != null && evm.MassgBetonkantenbruchGesamt.StatusFd <= evm.VPlusBetonkantenbruchRechts.StatusFd + evm.VMinusBetonkantenbruchRechts.StatusFd + evm.VcpBetonkantenbruchRechts.StatusFd)
            {
                // The sum is written into the placeholder's StatusFd instead of replacing the
                // object, so MassgBetonkantenbruchGesamt carries the total while the three
                // component results are taken over by reference.
                evm.MassgBetonkantenbruchGesamt.StatusFd = evm.VPlusBetonkantenbruchRechts.StatusFd + evm.VMinusBetonkantenbruchRechts.StatusFd + evm.VcpBetonkantenbruchRechts.StatusFd;
                evm.VPlusBetonkantenbruchGesamt = evm.VPlusBetonkantenbruchRechts;
                evm.VMinusBetonkantenbruchGesamt = evm.VMinusBetonkantenbruchRechts;
                evm.VcpBetonkantenbruchGesamt = evm.VcpBetonkantenbruchRechts;
                evm.MassgRand = 1;
            }
            if (evm.VPlusBetonkantenbruchOben != null && evm.MassgBetonkantenbruchGesamt.StatusFd <= evm.VPlusBetonkantenbruchOben.StatusFd + evm.VMinusBetonkantenbruchOben.StatusFd + evm.VcpBetonkantenbruchOben.StatusFd)
            {
                evm.MassgBetonkantenbruchGesamt.StatusFd = evm.VPlusBetonkantenbruchOben.StatusFd + evm.VMinusBetonkantenbruchOben.StatusFd + evm.VcpBetonkantenbruchOben.StatusFd;
                evm.VPlusBetonkantenbruchGesamt = evm.VPlusBetonkantenbruchOben;
                evm.VMinusBetonkantenbruchGesamt = evm.VMinusBetonkantenbruchOben;
                evm.VcpBetonkantenbruchGesamt = evm.VcpBetonkantenbruchOben;
                evm.MassgRand = 2;
            }
            if (evm.VPlusBetonkantenbruchUnten != null && evm.MassgBetonkantenbruchGesamt.StatusFd <= evm.VPlusBetonkantenbruchUnten.StatusFd + evm.VMinusBetonkantenbruchUnten.StatusFd + evm.VcpBetonkantenbruchUnten.StatusFd)
            {
                evm.MassgBetonkantenbruchGesamt.StatusFd = evm.VPlusBetonkantenbruchUnten.StatusFd + evm.VMinusBetonkantenbruchUnten.StatusFd + evm.VcpBetonkantenbruchUnten.StatusFd;
                evm.VPlusBetonkantenbruchGesamt = evm.VPlusBetonkantenbruchUnten;
                evm.VMinusBetonkantenbruchGesamt = evm.VMinusBetonkantenbruchUnten;
                evm.VcpBetonkantenbruchGesamt = evm.VcpBetonkantenbruchUnten;
                evm.MassgRand = 4;
            }
            if (evm.VPlusBetonkantenbruchLinks != null && evm.MassgBetonkantenbruchGesamt.StatusFd <= evm.VPlusBetonkantenbruchLinks.StatusFd + evm.VMinusBetonkantenbruchLinks.StatusFd + evm.VcpBetonkantenbruchLinks.StatusFd)
            {
                evm.MassgBetonkantenbruchGesamt.StatusFd = evm.VPlusBetonkantenbruchLinks.StatusFd + evm.VMinusBetonkantenbruchLinks.StatusFd + evm.VcpBetonkantenbruchLinks.StatusFd;
                evm.VPlusBetonkantenbruchGesamt = evm.VPlusBetonkantenbruchLinks;
                evm.VMinusBetonkantenbruchGesamt = evm.VMinusBetonkantenbruchLinks;
                evm.VcpBetonkantenbruchGesamt = evm.VcpBetonkantenbruchLinks;
                evm.MassgRand = 3;
            }

            // Same reporting as the static method: a zero total gives -1, otherwise the maxima are
            // raised.
            if (evm.MassgBetonkantenbruchGesamt.StatusFd == 0)
            {
                evm.StatusVdc = -1;
            }
            else
            {
                evm.StatusVdc = evm.MassgBetonkantenbruchGesamt.StatusFd;
                evm.StatusVdMax = Math.Max(evm.StatusVdMax, evm.StatusVdc);
                evm.StatusMax = Math.Max(evm.StatusVdMax, evm.StatusMax);
            }
        }
        /// <summary>
        /// Returns true only when there are two anchors, MzdSP is nonzero and, for load case lf,
        /// the two anchors' values have strictly opposite signs. Vyd is compared when
        /// Achsabstaende_sx has a second entry, otherwise Vxd.
        /// </summary>
        public static bool psiT_YN(int lf = 0)
        {
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() != 2) return false;
            if (ivm.SelectedEinwirkungen.MzdSP == 0) return false;

            bool psiTYN = false;
            // The sx branch is taken whenever sx has a second entry; if that entry is not positive
            // the result is false and sy is never consulted.
            if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count > 1)
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[1] > 0)
                {
                    // Both values >= 0 or both <= 0 returns false, so a zero on either anchor
                    // never gives true: Vyd 5 and -3 gives true, while 0 and -3 gives false.
                    if (sharedMainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd >= 0 &&
                        sharedMainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd >= 0)
                    {
                        return psiTYN;
                    }
                    if (sharedMainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd <= 0 &&
                        sharedMainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd <= 0)
                    {
                        return psiTYN;
                    }
                    psiTYN = true;
                }
            }
            else
            {
                // Mirrors the sx branch, using sy and comparing Vxd instead of Vyd.
                if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Count > 1 && sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[1] > 0)
                {
                    if (sharedMainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd >= 0 &&
                        sharedMainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd >= 0)
                    {
                        return psiTYN;
                    }
                    if (sharedMainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd <= 0 &&
                        sharedMainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd <= 0)
                    {
                        return psiTYN;
                    }
                    psiTYN = true;
                }
            }
            return psiTYN;
        }
    }
}
