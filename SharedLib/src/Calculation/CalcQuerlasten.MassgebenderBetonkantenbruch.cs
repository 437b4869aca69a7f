/*
 * Runs the concrete edge check for shear loads on one edge, named by rand, and writes the results
 * into the ErgebnisViewModel passed by ref. The anchor layout is first split into cases, each a
 * list of anchor groups (planes), by one of three getBetonkantenFaelle variants chosen from the
 * gap-fill state, CalcMethTyp and the Einwirkung. For every group the method takes edge distances
 * from the anchors, builds F0Rk and the Psi factors, gets loads and eccentricities from
 * getQuerlastEbene, can apply Psi_T through getPsiTorsion, and stores a utilization StatusFd. A
 * second pass picks the plane with the highest StatusFd in each case and, depending on the
 * Einwirkung and boolPsi_T, the governing case for the edge. The static state ivm, mvm and
 * sharedMainWindow is read throughout, and evm.GammaMcV and evm.K9 are overwritten on each call.
 */
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SharedLib.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        /// <summary>
        /// rand is compared against "links", "rechts", "unten" and "oben"; any other value matches
        /// no switch case, so no result list is created or filled for it. boolPsi_T selects the
        /// target lists: true fills FaelleBetonkantenbruch&lt;Rand&gt; and runs the torsion step,
        /// false fills the ...BKB lists and skips both the torsion step and the final case
        /// selection, except under Einwirkung Id 3, whose selection always runs on the non-BKB
        /// lists.
        /// </summary>
        public static void massgebenderBetonkantenbruch(ref ErgebnisViewModel evm, string rand, bool boolPsi_T)
        {
            // GammaMcV is set once per call and divides every FRk below, so with Einwirkung Id 2
            // the design value FRd equals the characteristic value FRk.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)                //Brandfall
            {
                evm.GammaMcV = 1;
            }
            else
            {
                // Example: Av_gammaInstV 1.2 and GammaC 1.5 give GammaMcV 1.8, so an FRk of 18
                // later becomes an FRd of 10.
                evm.GammaMcV = mvm.SelectedAnchor.Av_gammaInstV * evm.GammaC;
            }


            // faelle[i][j] is anchor group j (plane j, written as Eb j+1 in the saved file names)
            // of case i; faelleLV has the same shape and supplies DuebelGruppeLV when the gap-fill
            // test in the group loop holds.
            List<List<List<Duebel>>> faelle = new();
            List<List<List<Duebel>>> faelleLV = new();

            // Because && binds tighter than ||, this branch is taken when the gap is filled
            // (GapFilled with LanglochTbVisible Collapsed, or GapLLfilled with it Visible) and
            // CalcMethTyp is "A", or whenever Einwirkung Id is 3, whatever the fill state and
            // method.
            if (((sharedMainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled) || sharedMainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled) && evm.CalcMethTyp == "A" || sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
            {
                //Kante ist verfüllt & GmetG
                faelle = getBetonkantenFaelle_filledEC2(rand, "F");
                // The same getter is called with "F" and "LV", so two separate lists are built;
                // the group loop reads faelleLV[i][j] with the indices of faelle, so both need the
                // same number of cases and the same number of groups per case.
                faelleLV = getBetonkantenFaelle_filledEC2(rand, "LV");
            }
            else if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled && evm.CalcMethTyp == "Aplus")
            {
                //spezielle Duebelgruppe für Verfüllkontrolle bei Tragfähigkeitsnachweis
                faelle = getBetonkantenFaelle_filled(rand);
                // faelleLV refers to the same list object as faelle here. With CalcMethTyp "Aplus"
                // the fill test in the group loop is false, so DuebelGruppeLV comes from
                // faelle[i].Last().
                faelleLV = faelle;
            }
            else
            {
                // Fallback when no filled-gap variant applies; faelleLV again refers to the same
                // list as faelle.
                faelle = getBetonkantenFaelle(rand);
                faelleLV = faelle;
            }

            //Faellezuordnung
            switch (rand)
            {
                // Each call replaces the result list for this edge with a new empty one, so
                // results of an earlier call for the same edge and the same boolPsi_T value are
                // dropped; the other edges and the other list set stay as they are.
                case "links":
                    //Init der Faelled
                    if (boolPsi_T) evm.FaelleBetonkantenbruchLinks = new List<FallBetonkantenbruch>();
                    else evm.FaelleBetonkantenbruchLinksBKB = new List<FallBetonkantenbruch>();
                    break;
                case "rechts":
                    if (boolPsi_T) evm.FaelleBetonkantenbruchRechts = new List<FallBetonkantenbruch>();
                    else evm.FaelleBetonkantenbruchRechtsBKB = new List<FallBetonkantenbruch>();
                    break;
                case "unten":
                    if (boolPsi_T) evm.FaelleBetonkantenbruchUnten = new List<FallBetonkantenbruch>();
                    else evm.FaelleBetonkantenbruchUntenBKB = new List<FallBetonkantenbruch>();
                    break;
                case "oben":
                    if (boolPsi_T) evm.FaelleBetonkantenbruchOben = new List<FallBetonkantenbruch>();
                    else evm.FaelleBetonkantenbruchObenBKB = new List<FallBetonkantenbruch>();
                    break;
            }

            // One FallBetonkantenbruch is appended per case before its groups are processed, so
            // index i of the evm list matches faelle[i] and the group results can be added through
            // [i] further down.
            for (int i = 0; i < faelle.Count(); i++)
            {
                switch (rand)
                {
                    case "links":
                        if (boolPsi_T) evm.FaelleBetonkantenbruchLinks.Add(new FallBetonkantenbruch());
                        else evm.FaelleBetonkantenbruchLinksBKB.Add(new FallBetonkantenbruch());
                        break;
                    case "rechts":
                        if (boolPsi_T) evm.FaelleBetonkantenbruchRechts.Add(new FallBetonkantenbruch());
                        else evm.FaelleBetonkantenbruchRechtsBKB.Add(new FallBetonkantenbruch());
                        break;
                    case "unten":
                        if (boolPsi_T) evm.FaelleBetonkantenbruchUnten.Add(new FallBetonkantenbruch());
                        else evm.FaelleBetonkantenbruchUntenBKB.Add(new FallBetonkantenbruch());
                        break;
                    case "oben":
                        if (boolPsi_T) evm.FaelleBetonkantenbruchOben.Add(new FallBetonkantenbruch());
                        else evm.FaelleBetonkantenbruchObenBKB.Add(new FallBetonkantenbruch());
                        break;
                }


                // Each group j of case i becomes one Betonkantenbruch; its Id is set to j and it
                // is appended in order, so position j in Betonkantenbrueche matches the group
                // index.
                for (int j = 0; j < faelle[i].Count(); j++)
                {
                    Betonkantenbruch fallBetonkantenbruch = new();
                    fallBetonkantenbruch.DuebelGruppe = faelle[i][j];

                    // Same fill test as the case selection above but without the Einwirkung Id 3
                    // term, so under Id 3 with an unfilled gap the else branch takes
                    // DuebelGruppeLV from faelle.
                    if (((sharedMainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled) || sharedMainWindow.mainViewModel.LanglochTbVisible == System.Windows.Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled) && evm.CalcMethTyp == "A")
                    {
                        fallBetonkantenbruch.DuebelGruppeLV = faelleLV[i][j];
                    }
                    else
                    {
                        // Every plane of the case gets the last group of that case as
                        // DuebelGruppeLV; an empty case would make Last() throw.
                        fallBetonkantenbruch.DuebelGruppeLV = faelle[i].Last();
                    }
                    var DuebelGruppe = fallBetonkantenbruch.DuebelGruppe;


                    //Randabstände holen 
                    (double y_rechts, double y_links, double y_rechts_x_rechts, double y_links_x_rechts) randabstaende = (0, 0, 0, 0);

                    //festlegung der locationen des erste Düber bei Mehreihigkeit
                    switch (rand)
                    {
                        // For the right edge, y_rechts is RandOben of the anchor with the smallest
                        // Z and y_links is RandUnten of the anchor with the largest Z, both over
                        // the whole group; the _x_rechts values take the same two distances but
                        // only within the column of anchors that share the smallest X. Each value
                        // stays 0 when its checkbox is off, and 0 later counts as no such edge.
                        case "rechts":
                            if (ivm.RandObenChecked) randabstaende.y_rechts = DuebelGruppe.OrderBy(o => o.MyPosition.Z).First().RandOben;
                            if (ivm.RandUntenChecked) randabstaende.y_links = DuebelGruppe.OrderBy(y => y.MyPosition.Z).Last().RandUnten;
                            // GroupBy keys on the exact double X, so anchors share a column only
                            // when their X values are equal. Example: anchors at (X 0, Z 0), (0,
                            // 100) and (150, 0) give the column {(0,0), (0,100)}, whose smallest-Z
                            // anchor (0,0) supplies RandOben.
                            if (ivm.RandObenChecked) randabstaende.y_rechts_x_rechts = DuebelGruppe.OrderBy(x => x.MyPosition.X).GroupBy(g => g.MyPosition.X).OrderBy(og => og.Key).First().OrderBy(z => z.MyPosition.Z).First().RandOben;
                            if (ivm.RandUntenChecked) randabstaende.y_links_x_rechts = DuebelGruppe.OrderBy(x => x.MyPosition.X).GroupBy(g => g.MyPosition.X).OrderBy(og => og.Key).First().OrderBy(z => z.MyPosition.Z).Last().RandUnten;
                            // RandC1 is RandRechts of the smallest-X anchor; on equal X the first
                            // in list order is taken, since OrderBy is stable. With
                            // RandRechtsChecked false, RandC1 keeps the value a new
                            // Betonkantenbruch starts with.
                            if (ivm.RandRechtsChecked) fallBetonkantenbruch.RandC1 = DuebelGruppe.OrderBy(x => x.MyPosition.X).First().RandRechts;
                            break;
                        // Mirror of the right edge: the _x_rechts values come from the column with
                        // the largest X, and RandC1 is RandLinks of the largest-X anchor.
                        case "links":
                            if (ivm.RandObenChecked) randabstaende.y_rechts = DuebelGruppe.OrderBy(o => o.MyPosition.Z).First().RandOben;
                            if (ivm.RandUntenChecked) randabstaende.y_links = DuebelGruppe.OrderBy(y => y.MyPosition.Z).Last().RandUnten;
                            if (ivm.RandObenChecked) randabstaende.y_rechts_x_rechts = DuebelGruppe.OrderBy(x => x.MyPosition.X).GroupBy(g => g.MyPosition.X).OrderBy(og => og.Key).Last().OrderBy(z => z.MyPosition.Z).First().RandOben;
                            if (ivm.RandUntenChecked) randabstaende.y_links_x_rechts = DuebelGruppe.OrderBy(x => x.MyPosition.X).GroupBy(g => g.MyPosition.X).OrderBy(og => og.Key).Last().OrderBy(z => z.MyPosition.Z).Last().RandUnten;
                            if (ivm.RandLinksChecked) fallBetonkantenbruch.RandC1 = DuebelGruppe.OrderBy(x => x.MyPosition.X).Last().RandLinks;
                            break;
                        // For the bottom edge X and Z swap roles: y_rechts is RandLinks of the
                        // smallest-X anchor, y_links is RandRechts of the largest-X anchor, the
                        // _x_rechts values come from the row with the smallest Z, and RandC1 is
                        // RandUnten of the smallest-Z anchor.
                        case "unten":
                            if (ivm.RandLinksChecked) randabstaende.y_rechts = DuebelGruppe.OrderBy(x => x.MyPosition.X).First().RandLinks;
                            if (ivm.RandRechtsChecked) randabstaende.y_links = DuebelGruppe.OrderBy(x => x.MyPosition.X).Last().RandRechts;
                            // The row is grouped by exact Z. Example: anchors (0,0), (100,0) and
                            // (0,120) give the row Z 0 = {(0,0), (100,0)}, so RandLinks comes from
                            // (0,0) and RandRechts from (100,0).
                            if (ivm.RandLinksChecked) randabstaende.y_rechts_x_rechts = DuebelGruppe.OrderBy(z => z.MyPosition.Z).GroupBy(g => g.MyPosition.Z).OrderBy(og => og.Key).First().OrderBy(x => x.MyPosition.X).First().RandLinks;
                            if (ivm.RandRechtsChecked) randabstaende.y_links_x_rechts = DuebelGruppe.OrderBy(z => z.MyPosition.Z).GroupBy(g => g.MyPosition.Z).OrderBy(og => og.Key).First().OrderBy(x => x.MyPosition.X).Last().RandRechts;
                            if (ivm.RandUntenChecked) fallBetonkantenbruch.RandC1 = DuebelGruppe.OrderBy(z => z.MyPosition.Z).First().RandUnten;
                            break;
                        // Mirror of the bottom edge using the row with the largest Z; RandC1 is
                        // RandOben of the largest-Z anchor.
                        case "oben":
                            if (ivm.RandLinksChecked) randabstaende.y_rechts = DuebelGruppe.OrderBy(x => x.MyPosition.X).First().RandLinks;
                            if (ivm.RandRechtsChecked) randabstaende.y_links = DuebelGruppe.OrderBy(x => x.MyPosition.X).Last().RandRechts;
                            if (ivm.RandLinksChecked) randabstaende.y_rechts_x_rechts = DuebelGruppe.OrderBy(z => z.MyPosition.Z).GroupBy(g => g.MyPosition.Z).OrderBy(og => og.Key).Last().OrderBy(x => x.MyPosition.X).First().RandLinks;
                            if (ivm.RandRechtsChecked) randabstaende.y_links_x_rechts = DuebelGruppe.OrderBy(z => z.MyPosition.Z).GroupBy(g => g.MyPosition.Z).OrderBy(og => og.Key).Last().OrderBy(x => x.MyPosition.X).Last().RandRechts;
                            if (ivm.RandObenChecked) fallBetonkantenbruch.RandC1 = DuebelGruppe.OrderBy(z => z.MyPosition.Z).Last().RandOben;
                            break;
                    }


                    // sMax comes from getAchsabstand for this group and RandC1; it only enters the
                    // reduction below as sMax / 3.
                    double sMax = getAchsabstand(rand, fallBetonkantenbruch.DuebelGruppe, fallBetonkantenbruch.RandC1, "sMax");
                    double maxAbstand = Math.Max(randabstaende.y_rechts_x_rechts, randabstaende.y_links_x_rechts);
                    // The reduced c1 applies only when both distances of the row or column
                    // selected above are positive, the larger is at most 1.5 * RandC1 and
                    // DickehText is at most 1.5 * RandC1. Example: RandC1 200, distances 120 and
                    // 150, h 250, sMax 300: 150 and 250 are both at most 300, so RandC1calc =
                    // max(100, 166.7, 100) = 166.7.
                    if (Math.Min(randabstaende.y_rechts_x_rechts, randabstaende.y_links_x_rechts) > 0 && maxAbstand <= 1.5 * fallBetonkantenbruch.RandC1 && ivm.DickehText <= 1.5 * fallBetonkantenbruch.RandC1)
                    {
                        double a = maxAbstand / 1.5;
                        double cr = ivm.DickehText / 1.5;
                        double anmin = sMax / 3;
                        fallBetonkantenbruch.RandC1calc = Math.Max(Math.Max(a, cr), anmin);

                        // The override comes after the reduction, so only the assignment is
                        // undone; A0V, Alpha, Beta, Psi_s, Psi_h and Psi_ec below all use whatever
                        // RandC1calc holds at this point.
                        if (psiT_YN()) fallBetonkantenbruch.RandC1calc = fallBetonkantenbruch.RandC1; //bei Psi_T immer tatsächlichen Randabstand verwenden
                    }
                    else
                    {
                        // A single positive distance with the other at 0 also lands here, because
                        // the Min test needs both above 0.
                        fallBetonkantenbruch.RandC1calc = fallBetonkantenbruch.RandC1;
                    }

                    // Id is the zero-based plane index within the case; the saved file name uses j
                    // + 1.
                    fallBetonkantenbruch.Id = j;
                    //F0Rz
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1 || ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
                    {
                        // evm.K9 is a shared field rewritten for every group; it depends only on
                        // the Einwirkung and the concrete state, so all groups of one call get the
                        // same value. Einwirkung Id 1 and 2 use 1.7 whatever the BetonZustand.
                        evm.K9 = 1.7;
                    }
                    else
                    {
                        // For other Einwirkungen only BetonZustand Id 0 gives 1.7; every other Id,
                        // including unknown ones, gives 2.4.
                        if (ivm.SelectedBetonZustand.Id == 0)
                        {
                            evm.K9 = 1.7; //ungerissen
                        }
                        else
                        {
                            evm.K9 = 2.4; //gerissen
                        }
                    }

                    // Both exponents shrink as RandC1calc grows. Example: Av_lf 80, Av_dnom 10,
                    // RandC1calc 100 give Alpha = 0.1 * sqrt(0.8) = 0.0894 and Beta = 0.1 *
                    // 0.1^0.2 = 0.0631. A RandC1calc of 0 would make them infinite, so a positive
                    // edge distance is required.
                    fallBetonkantenbruch.Alpha = 0.1 * Math.Pow(mvm.SelectedAnchor.Av_lf / fallBetonkantenbruch.RandC1calc, 0.5);
                    fallBetonkantenbruch.Beta = 0.1 * Math.Pow(mvm.SelectedAnchor.Av_dnom / fallBetonkantenbruch.RandC1calc, 0.2);
                    // F0Rk = K9 * dnom^Alpha * lf^Beta * sqrt(Fck) * c1^1.5 / 1000. Continuing the
                    // example with K9 1.7 and Fck 25: 1.7 * 1.2286 * 1.3185 * 5 * 1000 / 1000 =
                    // 13.77.
                    fallBetonkantenbruch.F0Rk = evm.K9 * Math.Pow(mvm.SelectedAnchor.Av_dnom, fallBetonkantenbruch.Alpha) * Math.Pow(mvm.SelectedAnchor.Av_lf, fallBetonkantenbruch.Beta) * Math.Sqrt(evm.Fck) * Math.Pow(fallBetonkantenbruch.RandC1calc, 1.5) / 1000;

                    //Feuer
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
                    {
                        // F0Rk is scaled by 0.2 when Fws Id is 4 and by 0.25 for every other Fws
                        // Id, so the 13.77 of the example becomes 2.75 or 3.44.
                        if (ivm.SelectedFws.Id == 4)
                            fallBetonkantenbruch.F0Rk = 0.2 * fallBetonkantenbruch.F0Rk;
                        else
                            fallBetonkantenbruch.F0Rk = 0.25 * fallBetonkantenbruch.F0Rk;
                    }

                    //Psi_A
                    fallBetonkantenbruch.A0V = 4.5 * Math.Pow(fallBetonkantenbruch.RandC1calc, 2);
                    // A0V = 4.5 * RandC1calc^2 is set just above, e.g. 45000 for RandC1calc 100;
                    // AV comes from getFlaecheAV for this edge and group.
                    fallBetonkantenbruch.AV = getFlaecheAV(rand, fallBetonkantenbruch.DuebelGruppe); //Fächen für Psi_A
                    // Psi_A is the plain ratio with no clamp here; e.g. AV 36000 over A0V 45000
                    // gives 0.8.
                    fallBetonkantenbruch.Psi_A = fallBetonkantenbruch.AV / fallBetonkantenbruch.A0V;

                    //Psi_S
                    if (randabstaende.y_rechts_x_rechts > 0 && randabstaende.y_links_x_rechts > 0)
                    {
                        // RandC2 is the smaller of the two row or column distances when both are
                        // positive; otherwise y_rechts_x_rechts if it is positive, else
                        // y_links_x_rechts, which may be 0.
                        fallBetonkantenbruch.RandC2 = Math.Min(randabstaende.y_rechts_x_rechts, randabstaende.y_links_x_rechts);
                    }
                    else
                    {
                        if (randabstaende.y_rechts_x_rechts > 0)
                            fallBetonkantenbruch.RandC2 = randabstaende.y_rechts_x_rechts;
                        else
                            fallBetonkantenbruch.RandC2 = randabstaende.y_links_x_rechts;
                    }

                    // The test uses the group-wide y_rechts and y_links, while the formula uses
                    // RandC2 from the row or column values. Example: RandC2 100 and RandC1calc 200
                    // give 0.7 + 0.3 * 100 / 300 = 0.8; RandC2 at or above 1.5 * RandC1calc
                    // reaches the cap 1. With no side edge checked Psi_s is 1.
                    if (Math.Max(randabstaende.y_rechts, randabstaende.y_links) > 0)
                    {
                        fallBetonkantenbruch.Psi_s = Math.Min(1, 0.7 + 0.3 * (fallBetonkantenbruch.RandC2 / (1.5 * fallBetonkantenbruch.RandC1calc)));
                    }
                    else
                    {
                        fallBetonkantenbruch.Psi_s = 1;
                    }

                    //Psi_h

                    fallBetonkantenbruch.Psi_h = Math.Max(1, Math.Sqrt(1.5 * fallBetonkantenbruch.RandC1calc / ivm.DickehText));

                    //Psi_reV
                    if (ivm.SelectedBetonZustand.Id == 1)
                    {
                        // Psi_h, set just above, is max(1, sqrt(1.5 * RandC1calc / h)): RandC1calc
                        // 200 and h 150 give sqrt(2) = 1.41, while h at or above 1.5 * RandC1calc
                        // gives 1. For BetonZustand Id 1 Psi_reV is 1 whatever the Randbewehrung.
                        fallBetonkantenbruch.Psi_reV = 1; // gerissen
                    }
                    else
                    {
                        // The default 1 covers every Randbewehrung Id other than 1 and 2, and Id 2
                        // when Av_hef is below the limit.
                        fallBetonkantenbruch.Psi_reV = 1;
                        // Example: BetondeckungText 30 gives a limit of 75, so with Randbewehrung
                        // Id 2 an Av_hef of 80 yields 1.4 while an Av_hef of 70 keeps 1.
                        double zul2agrenze = 2.5 * ivm.BetondeckungText;
                        if (ivm.SelectedRandbewehrung.Id == 1)
                        {
                            fallBetonkantenbruch.Psi_reV = 1.2;
                        }
                        else if (ivm.SelectedRandbewehrung.Id == 2 && mvm.SelectedAnchor.Av_hef >= zul2agrenze)
                        {
                            fallBetonkantenbruch.Psi_reV = 1.4;
                        }
                    }

                    //Psi_T
                    fallBetonkantenbruch.K_T = 1;
                    // First pass with K_T = 1. The jagged result is read at fixed positions: [0]
                    // holds Vsk1 and Vpar1, [1] alpEbene and Betaebene, [2] Esk and Epar, and [3]
                    // and [4] each hold a SumQskr, SumQpar and Moment triple; i and j tie the call
                    // to this case and plane.
                    var VMForcesAndMoments = getQuerlastEbene(rand, fallBetonkantenbruch.DuebelGruppe, fallBetonkantenbruch.DuebelGruppeLV, i, j, fallBetonkantenbruch.K_T);
                    double Vsk1 = VMForcesAndMoments[0][0];
                    double Vpar1 = VMForcesAndMoments[0][1];
                    double alpEbene = VMForcesAndMoments[1][0];
                    double Betaebene = VMForcesAndMoments[1][1];
                    double Esk = VMForcesAndMoments[2][0];
                    double Epar = VMForcesAndMoments[2][1];

                    // These sums and moments are only stored on the result; the resistance below
                    // uses the values from positions 0 to 2.
                    fallBetonkantenbruch.SumQskr1 = VMForcesAndMoments[3][0];
                    fallBetonkantenbruch.SumQpar1 = VMForcesAndMoments[3][1];
                    fallBetonkantenbruch.Moment1 = VMForcesAndMoments[3][2];
                    fallBetonkantenbruch.SumQskr2 = VMForcesAndMoments[4][0];
                    fallBetonkantenbruch.SumQpar2 = VMForcesAndMoments[4][1];
                    fallBetonkantenbruch.Moment2 = VMForcesAndMoments[4][2];


                    fallBetonkantenbruch.EV = Esk;
                    // Example: EV 50 and RandC1calc 150 give 1 / (1 + 100 / 450) = 0.818; EV 0
                    // gives 1, and the Min keeps the factor at 1 or below.
                    fallBetonkantenbruch.Psi_ec = Math.Min(1, 1 / (1 + 2 * fallBetonkantenbruch.EV / (3 * fallBetonkantenbruch.RandC1calc)));
                    fallBetonkantenbruch.AlphaV = alpEbene;
                    // Math.Cos and Math.Sin take radians, so AlphaV must be in radians. AlphaV 0
                    // gives 1 and AlphaV pi/2 gives sqrt(1 / 0.25) = 2.
                    fallBetonkantenbruch.Psi_alpha = Math.Max(1, Math.Sqrt(1 / (Math.Pow(Math.Cos(fallBetonkantenbruch.AlphaV), 2) + Math.Pow((0.5 * Math.Sin(fallBetonkantenbruch.AlphaV)), 2))));

                    // FRk is F0Rk times all six factors. Example: F0Rk 13.77, Psi_A 0.8, Psi_s
                    // 0.8, Psi_h 1, Psi_ec 0.818, Psi_alpha 1 and Psi_reV 1 give 7.21.
                    fallBetonkantenbruch.FRk = fallBetonkantenbruch.F0Rk * fallBetonkantenbruch.Psi_A * fallBetonkantenbruch.Psi_s * fallBetonkantenbruch.Psi_h * fallBetonkantenbruch.Psi_ec * fallBetonkantenbruch.Psi_alpha * fallBetonkantenbruch.Psi_reV;

                    fallBetonkantenbruch.FgEd = Vsk1;
                    // This StatusFd uses FRk before AlphaH, the Einwirkung Id 1 factors and
                    // rounding; it only serves as the yardstick for the Vpar1 comparison below and
                    // is replaced after them.
                    fallBetonkantenbruch.StatusFd = (fallBetonkantenbruch.FgEd) / (fallBetonkantenbruch.FRk / evm.GammaMcV);

                    //Kontrolle von Umkehr mit Hebelarm
                    if (Vpar1 > 0)
                    {
                        // When Vpar1 is positive a second resistance is built from Epar and
                        // Betaebene with the same F0Rk, AV / A0V, Psi_s, Psi_h and Psi_reV; its
                        // Psi_ec and alpha stay in locals and reach the object only if the
                        // comparison below picks them.
                        double Psi_ec = Math.Min(1, 1 / (1 + 2 * Epar / (3 * fallBetonkantenbruch.RandC1calc)));
                        double alpha = Math.Max(1, Math.Sqrt(1 / (Math.Pow(Math.Cos(Betaebene), 2) + Math.Pow((0.5 * Math.Sin(Betaebene)), 2))));
                        double FRK = fallBetonkantenbruch.F0Rk * fallBetonkantenbruch.AV / fallBetonkantenbruch.A0V * fallBetonkantenbruch.Psi_s * fallBetonkantenbruch.Psi_h * Psi_ec * alpha * fallBetonkantenbruch.Psi_reV;

                        // The side with the higher ratio of load to FRk / GammaMcV governs.
                        // Example: StatusFd 0.6 from Vsk1; Vpar1 4 against FRK / GammaMcV 5 gives
                        // 0.8, so the Epar values replace the Esk ones and FgEd becomes Vpar1. On
                        // a tie the Vsk1 values stay.
                        if ((Vpar1 / (FRK / evm.GammaMcV)) > fallBetonkantenbruch.StatusFd)
                        {
                            // StatusFd is not updated here; it is recomputed from FgEd and the
                            // final resistance further down.
                            fallBetonkantenbruch.EV = Epar;
                            fallBetonkantenbruch.Psi_ec = Math.Min(1, 1 / (1 + 2 * fallBetonkantenbruch.EV / (3 * fallBetonkantenbruch.RandC1calc)));
                            fallBetonkantenbruch.AlphaV = Betaebene;
                            fallBetonkantenbruch.Psi_alpha = Math.Max(1, Math.Sqrt(1 / (Math.Pow(Math.Cos(fallBetonkantenbruch.AlphaV), 2) + Math.Pow((0.5 * Math.Sin(fallBetonkantenbruch.AlphaV)), 2))));

                            // AV / A0V equals Psi_A, so this FRk matches the local FRK just
                            // compared.
                            fallBetonkantenbruch.FRk = fallBetonkantenbruch.F0Rk * fallBetonkantenbruch.AV / fallBetonkantenbruch.A0V * fallBetonkantenbruch.Psi_s * fallBetonkantenbruch.Psi_h * fallBetonkantenbruch.Psi_ec * fallBetonkantenbruch.Psi_alpha * fallBetonkantenbruch.Psi_reV;
                            fallBetonkantenbruch.FgEd = Vpar1;
                        }
                    }

                    // The torsion factor is fetched with the FRk reached so far, before AlphaH and
                    // the Einwirkung Id 1 factors are applied; getPsiTorsion also receives evm by
                    // ref.
                    if ((boolPsi_T))
                    {

                        List<double> psi_T = getPsiTorsion(ref evm, rand, fallBetonkantenbruch.FRk);
                        // Element 0 is read unconditionally, so getPsiTorsion must return at least
                        // one value; element 1 fills VRdc1 when present.
                        fallBetonkantenbruch.K_T = psi_T[0];

                        if (psi_T.Count() > 1)
                            fallBetonkantenbruch.VRdc1 = psi_T[1];
                        // A list longer than two entries is read up to index 7, so it then needs
                        // at least eight values; indices 6 and 7 are stored as strings through
                        // double.ToString().
                        if (psi_T.Count() > 2)
                        {
                            fallBetonkantenbruch.VRdc2 = psi_T[2];
                            fallBetonkantenbruch.Scritc = psi_T[3];
                            fallBetonkantenbruch.VRdcp2 = psi_T[4];
                            fallBetonkantenbruch.Scritcp = psi_T[5];

                            fallBetonkantenbruch.Dub1 = psi_T[6].ToString();
                            fallBetonkantenbruch.Dub2 = psi_T[7].ToString();
                        }

                        // Only a K_T above 1 triggers a second full pass: the loads are fetched
                        // again with this K_T, and Psi_ec, Psi_alpha, FRk, FgEd and StatusFd are
                        // rebuilt as in the first pass. With K_T at 1 or below the first-pass
                        // values stand.
                        if (fallBetonkantenbruch.K_T > 1)
                        {
                            // Same i and j as the first call; only the K_T argument differs.
                            VMForcesAndMoments = getQuerlastEbene(rand, fallBetonkantenbruch.DuebelGruppe, fallBetonkantenbruch.DuebelGruppeLV, i, j, fallBetonkantenbruch.K_T);
                            Vsk1 = VMForcesAndMoments[0][0];
                            Vpar1 = VMForcesAndMoments[0][1];
                            alpEbene = VMForcesAndMoments[1][0];
                            Betaebene = VMForcesAndMoments[1][1];
                            Esk = VMForcesAndMoments[2][0];
                            Epar = VMForcesAndMoments[2][1];

                            fallBetonkantenbruch.SumQskr1 = VMForcesAndMoments[3][0];
                            fallBetonkantenbruch.SumQpar1 = VMForcesAndMoments[3][1];
                            fallBetonkantenbruch.Moment1 = VMForcesAndMoments[3][2];
                            fallBetonkantenbruch.SumQskr2 = VMForcesAndMoments[4][0];
                            fallBetonkantenbruch.SumQpar2 = VMForcesAndMoments[4][1];
                            fallBetonkantenbruch.Moment2 = VMForcesAndMoments[4][2];

                            fallBetonkantenbruch.EV = Esk;
                            fallBetonkantenbruch.Psi_ec = Math.Min(1, 1 / (1 + 2 * fallBetonkantenbruch.EV / (3 * fallBetonkantenbruch.RandC1calc)));
                            fallBetonkantenbruch.AlphaV = alpEbene;
                            fallBetonkantenbruch.Psi_alpha = Math.Max(1, Math.Sqrt(1 / (Math.Pow(Math.Cos(fallBetonkantenbruch.AlphaV), 2) + Math.Pow((0.5 * Math.Sin(fallBetonkantenbruch.AlphaV)), 2))));

                            fallBetonkantenbruch.FRk = fallBetonkantenbruch.F0Rk * fallBetonkantenbruch.Psi_A * fallBetonkantenbruch.Psi_s * fallBetonkantenbruch.Psi_h * fallBetonkantenbruch.Psi_ec * fallBetonkantenbruch.Psi_alpha * fallBetonkantenbruch.Psi_reV;
                            fallBetonkantenbruch.FgEd = Vsk1;
                            // As in the first pass, this StatusFd is only the yardstick for the
                            // Vpar1 check and is replaced after the factors below.
                            fallBetonkantenbruch.StatusFd = (fallBetonkantenbruch.FgEd) / (fallBetonkantenbruch.FRk / evm.GammaMcV);

                            //Kontrolle von Umkehr mit Hebelarm
                            if (Vpar1 > 0)
                            {
                                double Psi_ec = Math.Min(1, 1 / (1 + 2 * Epar / (3 * fallBetonkantenbruch.RandC1calc)));
                                double alpha = Math.Max(1, Math.Sqrt(1 / (Math.Pow(Math.Cos(Betaebene), 2) + Math.Pow((0.5 * Math.Sin(Betaebene)), 2))));
                                double FRK = fallBetonkantenbruch.F0Rk * fallBetonkantenbruch.AV / fallBetonkantenbruch.A0V * fallBetonkantenbruch.Psi_s * fallBetonkantenbruch.Psi_h * Psi_ec * alpha * fallBetonkantenbruch.Psi_reV;

                                // Same rule as the first pass: the Vpar1 side replaces the Vsk1
                                // side only when its ratio is strictly higher.
                                if ((Vpar1 / (FRK / evm.GammaMcV)) > fallBetonkantenbruch.StatusFd)
                                {
                                    fallBetonkantenbruch.EV = Epar;
                                    fallBetonkantenbruch.Psi_ec = Math.Min(1, 1 / (1 + 2 * fallBetonkantenbruch.EV / (3 * fallBetonkantenbruch.RandC1calc)));
                                    fallBetonkantenbruch.AlphaV = Betaebene;
                                    fallBetonkantenbruch.Psi_alpha = Math.Max(1, Math.Sqrt(1 / (Math.Pow(Math.Cos(fallBetonkantenbruch.AlphaV), 2) + Math.Pow((0.5 * Math.Sin(fallBetonkantenbruch.AlphaV)), 2))));

                                    fallBetonkantenbruch.FRk = fallBetonkantenbruch.F0Rk * fallBetonkantenbruch.AV / fallBetonkantenbruch.A0V * fallBetonkantenbruch.Psi_s * fallBetonkantenbruch.Psi_h * fallBetonkantenbruch.Psi_ec * fallBetonkantenbruch.Psi_alpha * fallBetonkantenbruch.Psi_reV;
                                    fallBetonkantenbruch.FgEd = Vpar1;
                                }
                            }
                        }
                    }
                    //H-Faktor
                    fallBetonkantenbruch.FRk = fallBetonkantenbruch.FRk * evm.AlphaH;

                    //Verfüllfaktor
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)//Rissfaktor unterbunden: evm.AlphaR
                    {
                        // This multiplication follows AlphaH, which is already applied above.
                        // Example: FRk 7.21 with AlphaH 1, AlphaEqVc 1, RedFactDeltaVeq 0.8 and
                        // AlphaGap 0.5 gives 2.88.
                        fallBetonkantenbruch.FRk = fallBetonkantenbruch.FRk * evm.AlphaEqVc * evm.RedFactDeltaVeq * evm.AlphaGap;
                    }

                    //Bemessungswert
                    fallBetonkantenbruch.FRd = fallBetonkantenbruch.FRk / evm.GammaMcV;
                    // For Einwirkung Id 3 the utilization is measured against DFRdcEn instead of
                    // FRd; the FRd computed just above is still stored.
                    if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                    {
                        fallBetonkantenbruch.FgElod = 0;
                        // Av_nfatV is indexed by evm.LastZyklus, so that index must lie within the
                        // array. Example: FRk 10, Av_nfatV entry 0.5 and GammaMcV 1.5 give DFRdc0n
                        // 3.33, which DFRdcEn takes over unchanged.
                        fallBetonkantenbruch.DFRdc0n = fallBetonkantenbruch.FRk * mvm.SelectedAnchor.Av_nfatV[evm.LastZyklus] / evm.GammaMcV;
                        fallBetonkantenbruch.DFRdcEn = fallBetonkantenbruch.DFRdc0n;
                        // Equals(0) tests for exactly zero; such a resistance yields StatusFd 0
                        // instead of a division. Otherwise the ratio is rounded to four decimals,
                        // e.g. FgEd 2.5 over 3.3333 gives 0.75.
                        if (fallBetonkantenbruch.DFRdcEn.Equals(0))
                            fallBetonkantenbruch.StatusFd = 0;
                        else
                            fallBetonkantenbruch.StatusFd = Math.Round(fallBetonkantenbruch.FgEd / fallBetonkantenbruch.DFRdcEn, 4);
                    }
                    else
                    {
                        // Same rule against FRd: FgEd 5 and FRd 7.21 give Math.Round(0.693481, 4)
                        // = 0.6935.
                        if (fallBetonkantenbruch.FRd.Equals(0))
                            fallBetonkantenbruch.StatusFd = 0;
                        else
                            fallBetonkantenbruch.StatusFd = Math.Round(fallBetonkantenbruch.FgEd / fallBetonkantenbruch.FRd, 4);
                    }

                    // The finished plane goes into case i of the list that boolPsi_T selected;
                    // only the boolPsi_T run writes a detail file.
                    if ((boolPsi_T))
                    {
                        switch (rand)
                        {
                            case "links":
                                evm.FaelleBetonkantenbruchLinks[i].Betonkantenbrueche.Add(fallBetonkantenbruch);
                                break;
                            case "rechts":
                                evm.FaelleBetonkantenbruchRechts[i].Betonkantenbrueche.Add(fallBetonkantenbruch);
                                break;
                            case "unten":
                                evm.FaelleBetonkantenbruchUnten[i].Betonkantenbrueche.Add(fallBetonkantenbruch);
                                break;
                            case "oben":
                                evm.FaelleBetonkantenbruchOben[i].Betonkantenbrueche.Add(fallBetonkantenbruch);
                                break;
                        }

                        // The file name joins KombiName, rand and the one-based case and plane
                        // numbers; for rand "oben", i 0 and j 1 it ends in
                        // "_Rand_oben_DübelGruppe1_Eb2.txt". The content is
                        // fallBetonkantenbruch.ToString().
                        saveDetails(fallBetonkantenbruch.ToString(), "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Nachweis_BKB_Rand_" + rand + "_DübelGruppe" + (i + 1).ToString() + "_Eb" + (j + 1).ToString() + ".txt");
                    }
                    else
                    {
                        switch (rand)
                        {
                            case "links":
                                evm.FaelleBetonkantenbruchLinksBKB[i].Betonkantenbrueche.Add(fallBetonkantenbruch);
                                break;
                            case "rechts":
                                evm.FaelleBetonkantenbruchRechtsBKB[i].Betonkantenbrueche.Add(fallBetonkantenbruch);
                                break;
                            case "unten":
                                evm.FaelleBetonkantenbruchUntenBKB[i].Betonkantenbrueche.Add(fallBetonkantenbruch);
                                break;
                            case "oben":
                                evm.FaelleBetonkantenbruchObenBKB[i].Betonkantenbrueche.Add(fallBetonkantenbruch);
                                break;
                        }
                    }
                }
            }

            // Fall tracks the governing case and EbeneFall the governing plane of the current
            // case; both start at 0, so the first entry is the baseline every later one must beat.
            int Fall = 0;
            int EbeneFall = 0;
            // This selection runs whatever boolPsi_T is and reads only the non-BKB lists; with
            // boolPsi_T false it works on what an earlier call with boolPsi_T set left there.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
            {
                switch (rand)
                {
                    case "rechts":
                        // Every case of the edge is first reduced to one governing plane before
                        // the four fixed cases below are compared.
                        for (int i = 0; i < evm.FaelleBetonkantenbruchRechts.Count(); i++)
                        {
                            EbeneFall = 0;
                            for (int j = 0; j < evm.FaelleBetonkantenbruchRechts[i].Betonkantenbrueche.Count(); j++)
                            {
                                // The strict > keeps the lowest plane index on ties; an empty
                                // Betonkantenbrueche would make the [EbeneFall] lookup throw.
                                if (evm.FaelleBetonkantenbruchRechts[i].Betonkantenbrueche[j].StatusFd > evm.FaelleBetonkantenbruchRechts[i].Betonkantenbrueche[EbeneFall].StatusFd)
                                    EbeneFall = j;
                            }

                            evm.FaelleBetonkantenbruchRechts[i].MassgBetonkantenbruch = new Betonkantenbruch();
                            // MassgBetonkantenbruch refers to the same instance that sits in
                            // Betonkantenbrueche, not a copy.
                            evm.FaelleBetonkantenbruchRechts[i].MassgBetonkantenbruch = evm.FaelleBetonkantenbruchRechts[i].Betonkantenbrueche[EbeneFall];
                        }

                        // Cases are read at fixed indices 0 to 3, so under Id 3
                        // getBetonkantenFaelle_filledEC2 must yield at least four cases; they pair
                        // as 0 and 1 with "Vplus1" and "Vminus1", and 2 and 3 with "Vplus2" and
                        // "Vminus2". The V loads use the governing plane's DuebelGruppeLV.
                        evm.FaelleBetonkantenbruchRechts[0].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchRechts[0].MassgBetonkantenbruch.DuebelGruppeLV, "Vplus1");
                        // The M entry is computed from the full mvm.DuebelListe with the same
                        // arguments for each of the four cases.
                        evm.FaelleBetonkantenbruchRechts[0].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                        evm.FaelleBetonkantenbruchRechts[1].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchRechts[1].MassgBetonkantenbruch.DuebelGruppeLV, "Vminus1");
                        evm.FaelleBetonkantenbruchRechts[1].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                        evm.FaelleBetonkantenbruchRechts[2].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchRechts[2].MassgBetonkantenbruch.DuebelGruppeLV, "Vplus2");
                        evm.FaelleBetonkantenbruchRechts[2].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                        evm.FaelleBetonkantenbruchRechts[3].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchRechts[3].MassgBetonkantenbruch.DuebelGruppeLV, "Vminus2");
                        evm.FaelleBetonkantenbruchRechts[3].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                        // The pair with the larger summed StatusFd governs and the first pair wins
                        // a tie. Example: 0.6 + 0.5 = 1.1 against 0.7 + 0.3 = 1.0 gives
                        // MassgFallRechts 0.
                        if ((evm.FaelleBetonkantenbruchRechts[0].MassgBetonkantenbruch.StatusFd + evm.FaelleBetonkantenbruchRechts[1].MassgBetonkantenbruch.StatusFd) >= (evm.FaelleBetonkantenbruchRechts[2].MassgBetonkantenbruch.StatusFd + evm.FaelleBetonkantenbruchRechts[3].MassgBetonkantenbruch.StatusFd))
                        {
                            evm.MassgFallRechts = 0;
                        }
                        else
                        {
                            evm.MassgFallRechts = 2;
                        }

                        evm.VPlusBetonkantenbruchRechts = new Betonkantenbruch();
                        // VPlus takes the even index and VMinus the next one, so MassgFallRechts 2
                        // maps to cases 2 and 3.
                        evm.VPlusBetonkantenbruchRechts = evm.FaelleBetonkantenbruchRechts[evm.MassgFallRechts].MassgBetonkantenbruch;
                        evm.VMinusBetonkantenbruchRechts = new Betonkantenbruch();
                        evm.VMinusBetonkantenbruchRechts = evm.FaelleBetonkantenbruchRechts[evm.MassgFallRechts + 1].MassgBetonkantenbruch;
                        break;
                    // Same steps as the right edge, applied to the left-edge lists and the Links
                    // fields.
                    case "links":
                        for (int i = 0; i < evm.FaelleBetonkantenbruchLinks.Count(); i++)
                        {
                            EbeneFall = 0;
                            for (int j = 0; j < evm.FaelleBetonkantenbruchLinks[i].Betonkantenbrueche.Count(); j++)
                            {
                                if (evm.FaelleBetonkantenbruchLinks[i].Betonkantenbrueche[j].StatusFd > evm.FaelleBetonkantenbruchLinks[i].Betonkantenbrueche[EbeneFall].StatusFd)
                                    EbeneFall = j;
                            }

                            evm.FaelleBetonkantenbruchLinks[i].MassgBetonkantenbruch = new Betonkantenbruch();
                            evm.FaelleBetonkantenbruchLinks[i].MassgBetonkantenbruch = evm.FaelleBetonkantenbruchLinks[i].Betonkantenbrueche[EbeneFall];
                        }

                        evm.FaelleBetonkantenbruchLinks[0].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchLinks[0].MassgBetonkantenbruch.DuebelGruppeLV, "Vplus1");
                        evm.FaelleBetonkantenbruchLinks[0].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                        evm.FaelleBetonkantenbruchLinks[1].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchLinks[1].MassgBetonkantenbruch.DuebelGruppeLV, "Vminus1");
                        evm.FaelleBetonkantenbruchLinks[1].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                        evm.FaelleBetonkantenbruchLinks[2].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchLinks[2].MassgBetonkantenbruch.DuebelGruppeLV, "Vplus2");
                        evm.FaelleBetonkantenbruchLinks[2].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                        evm.FaelleBetonkantenbruchLinks[3].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchLinks[3].MassgBetonkantenbruch.DuebelGruppeLV, "Vminus2");
                        evm.FaelleBetonkantenbruchLinks[3].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                        if ((evm.FaelleBetonkantenbruchLinks[0].MassgBetonkantenbruch.StatusFd + evm.FaelleBetonkantenbruchLinks[1].MassgBetonkantenbruch.StatusFd) >= (evm.FaelleBetonkantenbruchLinks[2].MassgBetonkantenbruch.StatusFd + evm.FaelleBetonkantenbruchLinks[3].MassgBetonkantenbruch.StatusFd))
                        {
                            evm.MassgFallLinks = 0;
                        }
                        else
                        {
                            evm.MassgFallLinks = 2;
                        }


                        evm.VPlusBetonkantenbruchLinks = new Betonkantenbruch();
                        evm.VPlusBetonkantenbruchLinks = evm.FaelleBetonkantenbruchLinks[evm.MassgFallLinks].MassgBetonkantenbruch;
                        evm.VMinusBetonkantenbruchLinks = new Betonkantenbruch();
                        evm.VMinusBetonkantenbruchLinks = evm.FaelleBetonkantenbruchLinks[evm.MassgFallLinks + 1].MassgBetonkantenbruch;

                        break;
                    // Same steps as the right edge, applied to the top-edge lists and the Oben
                    // fields.
                    case "oben":
                        for (int i = 0; i < evm.FaelleBetonkantenbruchOben.Count(); i++)
                        {
                            EbeneFall = 0;
                            for (int j = 0; j < evm.FaelleBetonkantenbruchOben[i].Betonkantenbrueche.Count(); j++)
                            {
                                if (evm.FaelleBetonkantenbruchOben[i].Betonkantenbrueche[j].StatusFd > evm.FaelleBetonkantenbruchOben[i].Betonkantenbrueche[EbeneFall].StatusFd)
                                    EbeneFall = j;
                            }

                            evm.FaelleBetonkantenbruchOben[i].MassgBetonkantenbruch = new Betonkantenbruch();
                            evm.FaelleBetonkantenbruchOben[i].MassgBetonkantenbruch = evm.FaelleBetonkantenbruchOben[i].Betonkantenbrueche[EbeneFall];
                        }

                        evm.FaelleBetonkantenbruchOben[0].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchOben[0].MassgBetonkantenbruch.DuebelGruppeLV, "Vplus1");
                        evm.FaelleBetonkantenbruchOben[0].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                        evm.FaelleBetonkantenbruchOben[1].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchOben[1].MassgBetonkantenbruch.DuebelGruppeLV, "Vminus1");
                        evm.FaelleBetonkantenbruchOben[1].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                        evm.FaelleBetonkantenbruchOben[2].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchOben[2].MassgBetonkantenbruch.DuebelGruppeLV, "Vplus2");
                        evm.FaelleBetonkantenbruchOben[2].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                        evm.FaelleBetonkantenbruchOben[3].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchOben[3].MassgBetonkantenbruch.DuebelGruppeLV, "Vminus2");
                        evm.FaelleBetonkantenbruchOben[3].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                        if ((evm.FaelleBetonkantenbruchOben[0].MassgBetonkantenbruch.StatusFd + evm.FaelleBetonkantenbruchOben[1].MassgBetonkantenbruch.StatusFd) >= (evm.FaelleBetonkantenbruchOben[2].MassgBetonkantenbruch.StatusFd + evm.FaelleBetonkantenbruchOben[3].MassgBetonkantenbruch.StatusFd))
                        {
                            evm.MassgFallOben = 0;
                        }
                        else
                        {
                            evm.MassgFallOben = 2;
                        }


                        evm.VPlusBetonkantenbruchOben = new Betonkantenbruch();
                        evm.VPlusBetonkantenbruchOben = evm.FaelleBetonkantenbruchOben[evm.MassgFallOben].MassgBetonkantenbruch;
                        evm.VMinusBetonkantenbruchOben = new Betonkantenbruch();
                        evm.VMinusBetonkantenbruchOben = evm.FaelleBetonkantenbruchOben[evm.MassgFallOben + 1].MassgBetonkantenbruch;
                        break;
                    // Same steps as the right edge, applied to the bottom-edge lists and the Unten
                    // fields.
                    case "unten":
                        for (int i = 0; i < evm.FaelleBetonkantenbruchUnten.Count(); i++)
                        {
                            EbeneFall = 0;
                            for (int j = 0; j < evm.FaelleBetonkantenbruchUnten[i].Betonkantenbrueche.Count(); j++)
                            {
                                if (evm.FaelleBetonkantenbruchUnten[i].Betonkantenbrueche[j].StatusFd > evm.FaelleBetonkantenbruchUnten[i].Betonkantenbrueche[EbeneFall].StatusFd)
                                    EbeneFall = j;
                            }

                            evm.FaelleBetonkantenbruchUnten[i].MassgBetonkantenbruch = new Betonkantenbruch();
                            evm.FaelleBetonkantenbruchUnten[i].MassgBetonkantenbruch = evm.FaelleBetonkantenbruchUnten[i].Betonkantenbrueche[EbeneFall];
                        }

                        evm.FaelleBetonkantenbruchUnten[0].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchUnten[0].MassgBetonkantenbruch.DuebelGruppeLV, "Vplus1");
                        evm.FaelleBetonkantenbruchUnten[0].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                        evm.FaelleBetonkantenbruchUnten[1].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchUnten[1].MassgBetonkantenbruch.DuebelGruppeLV, "Vminus1");
                        evm.FaelleBetonkantenbruchUnten[1].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                        evm.FaelleBetonkantenbruchUnten[2].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchUnten[2].MassgBetonkantenbruch.DuebelGruppeLV, "Vplus2");
                        evm.FaelleBetonkantenbruchUnten[2].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                        evm.FaelleBetonkantenbruchUnten[3].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchUnten[3].MassgBetonkantenbruch.DuebelGruppeLV, "Vminus2");
                        evm.FaelleBetonkantenbruchUnten[3].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                        if ((evm.FaelleBetonkantenbruchUnten[0].MassgBetonkantenbruch.StatusFd + evm.FaelleBetonkantenbruchUnten[1].MassgBetonkantenbruch.StatusFd) >= (evm.FaelleBetonkantenbruchUnten[2].MassgBetonkantenbruch.StatusFd + evm.FaelleBetonkantenbruchUnten[3].MassgBetonkantenbruch.StatusFd))
                        {
                            evm.MassgFallUnten = 0;
                        }
                        else
                        {
                            evm.MassgFallUnten = 2;
                        }


                        evm.VPlusBetonkantenbruchUnten = new Betonkantenbruch();
                        evm.VPlusBetonkantenbruchUnten = evm.FaelleBetonkantenbruchUnten[evm.MassgFallUnten].MassgBetonkantenbruch;
                        evm.VMinusBetonkantenbruchUnten = new Betonkantenbruch();
                        evm.VMinusBetonkantenbruchUnten = evm.FaelleBetonkantenbruchUnten[evm.MassgFallUnten + 1].MassgBetonkantenbruch;
                        break;
                }
            }
            else
            {
                //ohne psiT nur Lastfall zwingend gewählt
                if (boolPsi_T)
                {
                    // Outside Einwirkung Id 3 a governing case is chosen only in the boolPsi_T
                    // run; the BKB lists keep their per-plane results without any
                    // MassgBetonkantenbruch.
                    switch (rand)
                    {
                        case "links":
                            // Each case first gets its governing plane, then its V loads from that
                            // plane's DuebelGruppeLV with the plain "V" key, and an M entry from
                            // the full anchor list.
                            for (int i = 0; i < evm.FaelleBetonkantenbruchLinks.Count(); i++)
                            {
                                EbeneFall = 0;
                                for (int j = 0; j < evm.FaelleBetonkantenbruchLinks[i].Betonkantenbrueche.Count(); j++)
                                {
                                    if (evm.FaelleBetonkantenbruchLinks[i].Betonkantenbrueche[j].StatusFd > evm.FaelleBetonkantenbruchLinks[i].Betonkantenbrueche[EbeneFall].StatusFd)
                                        EbeneFall = j;
                                }

                                evm.FaelleBetonkantenbruchLinks[i].MassgBetonkantenbruch = new Betonkantenbruch();
                                evm.FaelleBetonkantenbruchLinks[i].MassgBetonkantenbruch = evm.FaelleBetonkantenbruchLinks[i].Betonkantenbrueche[EbeneFall];

                                evm.FaelleBetonkantenbruchLinks[i].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchLinks[i].MassgBetonkantenbruch.DuebelGruppeLV, "V");
                                evm.FaelleBetonkantenbruchLinks[i].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                                // A case replaces Fall only when its governing StatusFd is
                                // strictly higher; for i = 0 it is compared with itself and
                                // nothing changes.
                                if (evm.FaelleBetonkantenbruchLinks[i].MassgBetonkantenbruch.StatusFd > evm.FaelleBetonkantenbruchLinks[Fall].MassgBetonkantenbruch.StatusFd)
                                {
                                    Fall = i;
                                }
                                else if (evm.FaelleBetonkantenbruchLinks[i].MassgBetonkantenbruch.StatusFd.Equals(evm.FaelleBetonkantenbruchLinks[Fall].MassgBetonkantenbruch.StatusFd))
                                {
                                    // On an exact tie the case with the higher StatusFd sum over
                                    // all its planes wins, and equal sums keep the earlier case.
                                    // Example: both peak at 0.8 with sums 1.2 and 1.5, so the
                                    // later case becomes Fall.
                                    double aktuelleEbeneFall = 0;
                                    for (int a = 0; a < evm.FaelleBetonkantenbruchLinks[i].Betonkantenbrueche.Count(); a++)
                                    {
                                        aktuelleEbeneFall = aktuelleEbeneFall + evm.FaelleBetonkantenbruchLinks[i].Betonkantenbrueche[a].StatusFd;
                                    }
                                    double alteEbeneFall = 0;
                                    for (int a = 0; a < evm.FaelleBetonkantenbruchLinks[Fall].Betonkantenbrueche.Count(); a++)
                                    {
                                        alteEbeneFall = alteEbeneFall + evm.FaelleBetonkantenbruchLinks[Fall].Betonkantenbrueche[a].StatusFd;
                                    }
                                    if (aktuelleEbeneFall > alteEbeneFall)
                                    {
                                        Fall = i;
                                    }
                                }
                            }
                            // Fall stays 0 when there are no cases, so the [Fall] access needs at
                            // least one case in the list.
                            evm.MassgFallBetonkantenbruchLinks = new Betonkantenbruch();
                            evm.MassgFallBetonkantenbruchLinks = evm.FaelleBetonkantenbruchLinks[Fall].MassgBetonkantenbruch;
                            // MassgFallLinks stores the index, MassgFallBetonkantenbruchLinks the
                            // governing plane object of that case.
                            evm.MassgFallLinks = Fall;
                            break;
                        // Same selection as the left edge, applied to the right-edge lists and the
                        // Rechts fields.
                        case "rechts":
                            for (int i = 0; i < evm.FaelleBetonkantenbruchRechts.Count(); i++)
                            {
                                EbeneFall = 0;
                                for (int j = 0; j < evm.FaelleBetonkantenbruchRechts[i].Betonkantenbrueche.Count(); j++)
                                {
                                    if (evm.FaelleBetonkantenbruchRechts[i].Betonkantenbrueche[j].StatusFd > evm.FaelleBetonkantenbruchRechts[i].Betonkantenbrueche[EbeneFall].StatusFd)
                                        EbeneFall = j;
                                }

                                evm.FaelleBetonkantenbruchRechts[i].MassgBetonkantenbruch = new Betonkantenbruch();
                                evm.FaelleBetonkantenbruchRechts[i].MassgBetonkantenbruch = evm.FaelleBetonkantenbruchRechts[i].Betonkantenbrueche[EbeneFall];

                                evm.FaelleBetonkantenbruchRechts[i].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchRechts[i].MassgBetonkantenbruch.DuebelGruppeLV, "V");
                                evm.FaelleBetonkantenbruchRechts[i].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                                if (evm.FaelleBetonkantenbruchRechts[i].MassgBetonkantenbruch.StatusFd > evm.FaelleBetonkantenbruchRechts[Fall].MassgBetonkantenbruch.StatusFd)
                                {
                                    Fall = i;
                                }
                                else if (evm.FaelleBetonkantenbruchRechts[i].MassgBetonkantenbruch.StatusFd.Equals(evm.FaelleBetonkantenbruchRechts[Fall].MassgBetonkantenbruch.StatusFd))
                                {
                                    double aktuelleEbeneFall = 0;
                                    for (int a = 0; a < evm.FaelleBetonkantenbruchRechts[i].Betonkantenbrueche.Count(); a++)
                                    {
                                        aktuelleEbeneFall = aktuelleEbeneFall + evm.FaelleBetonkantenbruchRechts[i].Betonkantenbrueche[a].StatusFd;
                                    }
                                    double alteEbeneFall = 0;
                                    for (int a = 0; a < evm.FaelleBetonkantenbruchRechts[Fall].Betonkantenbrueche.Count(); a++)
                                    {
                                        alteEbeneFall = alteEbeneFall + evm.FaelleBetonkantenbruchRechts[Fall].Betonkantenbrueche[a].StatusFd;
                                    }
                                    if (aktuelleEbeneFall > alteEbeneFall)
                                    {
                                        Fall = i;
                                    }
                                }
                            }
                            evm.MassgFallBetonkantenbruchRechts = new Betonkantenbruch();
                            evm.MassgFallBetonkantenbruchRechts = evm.FaelleBetonkantenbruchRechts[Fall].MassgBetonkantenbruch;
                            evm.MassgFallRechts = Fall;
                            break;
                        // Same selection as the left edge, applied to the bottom-edge lists and
                        // the Unten fields.
                        case "unten":
                            for (int i = 0; i < evm.FaelleBetonkantenbruchUnten.Count(); i++)
                            {
                                EbeneFall = 0;
                                for (int j = 0; j < evm.FaelleBetonkantenbruchUnten[i].Betonkantenbrueche.Count(); j++)
                                {
                                    if (evm.FaelleBetonkantenbruchUnten[i].Betonkantenbrueche[j].StatusFd > evm.FaelleBetonkantenbruchUnten[i].Betonkantenbrueche[EbeneFall].StatusFd)
                                        EbeneFall = j;
                                }

                                evm.FaelleBetonkantenbruchUnten[i].MassgBetonkantenbruch = new Betonkantenbruch();
                                evm.FaelleBetonkantenbruchUnten[i].MassgBetonkantenbruch = evm.FaelleBetonkantenbruchUnten[i].Betonkantenbrueche[EbeneFall];

                                evm.FaelleBetonkantenbruchUnten[i].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchUnten[i].MassgBetonkantenbruch.DuebelGruppeLV, "V");
                                evm.FaelleBetonkantenbruchUnten[i].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                                if (evm.FaelleBetonkantenbruchUnten[i].MassgBetonkantenbruch.StatusFd > evm.FaelleBetonkantenbruchUnten[Fall].MassgBetonkantenbruch.StatusFd)
                                {
                                    Fall = i;
                                }
                                else if (evm.FaelleBetonkantenbruchUnten[i].MassgBetonkantenbruch.StatusFd.Equals(evm.FaelleBetonkantenbruchUnten[Fall].MassgBetonkantenbruch.StatusFd))
                                {
                                    double aktuelleEbeneFall = 0;
                                    for (int a = 0; a < evm.FaelleBetonkantenbruchUnten[i].Betonkantenbrueche.Count(); a++)
                                    {
                                        aktuelleEbeneFall = aktuelleEbeneFall + evm.FaelleBetonkantenbruchUnten[i].Betonkantenbrueche[a].StatusFd;
                                    }
                                    double alteEbeneFall = 0;
                                    for (int a = 0; a < evm.FaelleBetonkantenbruchUnten[Fall].Betonkantenbrueche.Count(); a++)
                                    {
                                        alteEbeneFall = alteEbeneFall + evm.FaelleBetonkantenbruchUnten[Fall].Betonkantenbrueche[a].StatusFd;
                                    }
                                    if (aktuelleEbeneFall > alteEbeneFall)
                                    {
                                        Fall = i;
                                    }
                                }
                            }
                            evm.MassgFallBetonkantenbruchUnten = new Betonkantenbruch();
                            evm.MassgFallBetonkantenbruchUnten = evm.FaelleBetonkantenbruchUnten[Fall].MassgBetonkantenbruch;
                            evm.MassgFallUnten = Fall;
                            break;
                        // Same selection as the left edge, applied to the top-edge lists and the
                        // Oben fields.
                        case "oben":
                            for (int i = 0; i < evm.FaelleBetonkantenbruchOben.Count(); i++)
                            {
                                EbeneFall = 0;
                                for (int j = 0; j < evm.FaelleBetonkantenbruchOben[i].Betonkantenbrueche.Count(); j++)
                                {
                                    if (evm.FaelleBetonkantenbruchOben[i].Betonkantenbrueche[j].StatusFd > evm.FaelleBetonkantenbruchOben[i].Betonkantenbrueche[EbeneFall].StatusFd)
                                        EbeneFall = j;
                                }

                                evm.FaelleBetonkantenbruchOben[i].MassgBetonkantenbruch = new Betonkantenbruch();
                                evm.FaelleBetonkantenbruchOben[i].MassgBetonkantenbruch = evm.FaelleBetonkantenbruchOben[i].Betonkantenbrueche[EbeneFall];

                                evm.FaelleBetonkantenbruchOben[i].Querlasten_V_Rand = getQuerlastFall(rand, evm.FaelleBetonkantenbruchOben[i].MassgBetonkantenbruch.DuebelGruppeLV, "V");
                                evm.FaelleBetonkantenbruchOben[i].Querlasten_M = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");

                                if (evm.FaelleBetonkantenbruchOben[i].MassgBetonkantenbruch.StatusFd > evm.FaelleBetonkantenbruchOben[Fall].MassgBetonkantenbruch.StatusFd)
                                {
                                    Fall = i;
                                }
                                else if (evm.FaelleBetonkantenbruchOben[i].MassgBetonkantenbruch.StatusFd.Equals(evm.FaelleBetonkantenbruchOben[Fall].MassgBetonkantenbruch.StatusFd))
                                {
                                    double aktuelleEbeneFall = 0;
                                    for (int a = 0; a < evm.FaelleBetonkantenbruchOben[i].Betonkantenbrueche.Count(); a++)
                                    {
                                        aktuelleEbeneFall = aktuelleEbeneFall + evm.FaelleBetonkantenbruchOben[i].Betonkantenbrueche[a].StatusFd;
                                    }
                                    double alteEbeneFall = 0;
                                    for (int a = 0; a < evm.FaelleBetonkantenbruchOben[Fall].Betonkantenbrueche.Count(); a++)
                                    {
                                        alteEbeneFall = alteEbeneFall + evm.FaelleBetonkantenbruchOben[Fall].Betonkantenbrueche[a].StatusFd;
                                    }
                                    if (aktuelleEbeneFall > alteEbeneFall)
                                    {
                                        Fall = i;
                                    }
                                }
                            }
                            evm.MassgFallBetonkantenbruchOben = new Betonkantenbruch();
                            evm.MassgFallBetonkantenbruchOben = evm.FaelleBetonkantenbruchOben[Fall].MassgBetonkantenbruch;
                            evm.MassgFallOben = Fall;
                            break;
                    }
                }
            }
        }
    }
}
