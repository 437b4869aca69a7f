/*
 * Derives a torsion factor of 1.0 or 1.25 for a group of exactly two dowels loaded toward one
 * edge, and returns it with the intermediate values it came from. CalculateAngleToAxis measures
 * how steeply the line between the two dowels runs. getPsiTorsion combines that angle with each
 * dowel's shear components for the selected load case, the edge-breakout and pryout resistances in
 * the ErgebnisViewModel, and each dowel's edge distances. The caller gets a list whose first
 * element is always the factor; the other elements appear only as far as the calculation got
 * before it stopped. Input is read from sharedMainWindow.mainViewModel, ivm and mvm, and none of
 * them is written here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SharedLib;
using SharedLib.ViewModels;

namespace SharedLib.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        /// <summary>
        /// Returns the angle in degrees, from 0 to 90, between the segment joining the two points
        /// and the x axis, or the y axis when achse is "y"; any other achse value gives the x-axis
        /// angle. Because both differences are taken as absolute values, point order and quadrant
        /// do not matter. Example: (0,0) to (100,200) gives atan2(200,100) ≈ 63.4° to x and 26.6°
        /// to y.
        /// </summary>
        private static double CalculateAngleToAxis(double x1, double y1, double x2, double y2, string achse)
        {
            var distance = Math.Abs(x2 - x1);
            // Atan2 also handles a zero X distance: a vertical segment gives 90° to x. Coincident
            // points give atan2(0,0) = 0, so 0° to x and 90° to y.
            var angleRadians = Math.Atan2(Math.Abs(y2 - y1), distance);

            var angleDegree = angleRadians * (180.0 / Math.PI);

            switch (achse)
            {
                case "y":
                    // The two results are complementary, so for the same points angleX + angleY is
                    // always 90.
                    angleDegree = 90.0 - angleDegree;
                    break;

                default:
                    break;
            }

            return angleDegree;
        }

        /// <summary>
        /// Computes the factor for the edge named by rand ("rechts", "links", "oben" or "unten")
        /// and load case lf. The list is filled in a fixed order: [0] factor, [1] vRkCB, [2] edge
        /// resistance over GammaMcV, [3] randCB, [4] psi, [5] PO, [6] negErg dowel number, [7]
        /// posErg dowel number. It has 1 element when the early checks fail and 2 when the sign
        /// test, the angle test or an unknown rand stops it. It has 8 on the full path, and in
        /// every shorter case element 0 stays 1.0.
        /// </summary>
        private static List<double> getPsiTorsion(ref ErgebnisViewModel evm, string rand, double vRk1, int lf = 0)
        {
            // Default factor. Only the spacing test at the end of one of the four edge cases can
            // raise it to 1.25.
            var psiTorsion = 1.0;

            var retList = new List<double> { psiTorsion };

            var duebelAnzahl = sharedMainWindow.mainViewModel.DuebelListe.Count();

            // Any dowel count other than two, including zero, returns [1.0]. The fixed indexes 0
            // and 1 used below rely on this check.
            if (duebelAnzahl != 2)
            {
                return retList;
            }

            var mzd = ivm.SelectedEinwirkungen.MzdSP;
            // A zero MzdSP also returns [1.0], before any resistance or dowel position is read.
            if (mzd.Equals(0))
            {
                return retList;
            }

            var d1x = sharedMainWindow.mainViewModel.DuebelListe[0].MyPosition.X;
            var d1z = sharedMainWindow.mainViewModel.DuebelListe[0].MyPosition.Z;
            var d2x = sharedMainWindow.mainViewModel.DuebelListe[1].MyPosition.X;
            var d2z = sharedMainWindow.mainViewModel.DuebelListe[1].MyPosition.Z;
            // angleY is tested in the "rechts" and "links" cases, and angleX in the "oben" and
            // "unten" cases.
            var angleY = CalculateAngleToAxis(d1x, d1z, d2x, d2z, "y");
            var angleX = CalculateAngleToAxis(d1x, d1z, d2x, d2z, "x");
            // posErg and negErg are indexes into DuebelListe. Each case may swap them to 1 and 0,
            // so together they always name both dowels, each once.
            var posErg = 0;
            var negErg = 1;
            // Reference value compared against the edge and pryout resistances below. Example:
            // vRk1 = 10, AlphaH = 1.0 and GammaMcV = 1.5 give 6.667.
            var vRkCB = vRk1 * evm.AlphaH / evm.GammaMcV;

            // For the Einwirkung with Id 1, three further factors from evm are multiplied in, so
            // every ratio test below uses the adjusted value.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
            {
                 vRkCB = vRkCB * evm.AlphaEqVc * evm.RedFactDeltaVeq * evm.AlphaGap;
            }

            var randCB = 0.0;
            var CB = 0.0;
            // vRkCB is stored as element 1 before rand is examined, so every list that passes the
            // early checks contains it.
            retList.Add(vRkCB);

            double PO = 0.0;

            // A rand value other than the four edge names falls to default. The factor stays 1.0
            // and the list keeps two elements.
            switch (rand)
            {
                case "rechts":
                    // The case continues only when the two dowels' Vxd values have strictly
                    // opposite signs. If both are non-negative or both non-positive, which
                    // includes either one being zero, [1.0, vRkCB] is returned.
                    if(sharedMainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd >= 0 && sharedMainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd >= 0)
                        return retList;
                    if (sharedMainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd <= 0 && sharedMainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd <= 0)
                        return retList;
                    // After the sign test, posErg is the dowel with negative Vxd: dowel 1 if its
                    // Vxd is negative, otherwise dowel 0.
                    if (sharedMainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd < 0)
                    {
                        posErg = 1;
                        negErg = 0;
                    }
                    // angleY below 45° means the dowels lie farther apart along Z than along X
                    // (|dz| > |dx|). Otherwise the case returns [1.0, vRkCB].
                    if (angleY < 45.0)
                    {
                        // The posErg dowel's distance to the right edge, used for randCB.
                        var d1rand = sharedMainWindow.mainViewModel.DuebelListe[posErg].RandRechts;

                        CB = 0.0;
                        // CB takes FRk from the first breakout of the first top or bottom edge
                        // case. With both edges active, a smaller RandOben on the posErg dowel
                        // selects top, and otherwise bottom, ties included. With one edge active,
                        // it is used only when posErg is strictly closer to that edge. With
                        // neither edge active, CB stays 0.
                        if (ivm.RandObenChecked && ivm.RandUntenChecked)
                        {
                            if (sharedMainWindow.mainViewModel.DuebelListe[posErg].RandOben < sharedMainWindow.mainViewModel.DuebelListe[negErg].RandOben)
                            {
                                CB = evm.FaelleBetonkantenbruchObenBKB[0].Betonkantenbrueche[0].FRk;
                            }
                            else
                            {
                                CB = evm.FaelleBetonkantenbruchUntenBKB[0].Betonkantenbrueche[0].FRk;
                            }
                        }
                        else if (ivm.RandObenChecked)
                        {
                            if(sharedMainWindow.mainViewModel.DuebelListe[posErg].RandOben < sharedMainWindow.mainViewModel.DuebelListe[negErg].RandOben)
                            {
                                CB = evm.FaelleBetonkantenbruchObenBKB[0].Betonkantenbrueche[0].FRk;
                            }
                            else
                            {
                                CB = 0.0;
                            }
                        }
                        else if (ivm.RandUntenChecked)
                        {
                            if(sharedMainWindow.mainViewModel.DuebelListe[posErg].RandUnten < sharedMainWindow.mainViewModel.DuebelListe[negErg].RandUnten)
                            {
                                CB = evm.FaelleBetonkantenbruchUntenBKB[0].Betonkantenbrueche[0].FRk;
                            }
                            else
                            {
                                CB = 0.0;
                            }
                        }

                        // Edge resistance divided by GammaMcV, stored as element 2.
                        var vRkCBR = CB / evm.GammaMcV;
                        retList.Add(vRkCBR);
                        if (vRkCBR > 0)
                        {
                            // When vRkCB exceeds 70% of the edge resistance, randCB becomes 1.5
                            // times the posErg dowel's edge distance. Example: CB 12 and GammaMcV
                            // 1.5 give 8, and 6.667 / 8 = 0.83 > 0.7, so d1rand 100 gives randCB
                            // 150. A zero resistance skips the test and leaves randCB at 0.
                            if (vRkCB / vRkCBR > 0.7)
                            {
                                randCB = 1.5 * d1rand;
                            }                            
                        }
                        retList.Add(randCB);
                        var psi = 0.0;
                        // Finds the pryout result whose group starts with the posErg dowel. If
                        // several match, the last match wins; with no match, psi stays 0.
                        for (var i = 0; i < evm.PryoutBetonausbrueche_hef.Count(); i++)
                        {
                            if (evm.PryoutBetonausbrueche_hef[i].DuebelGruppe[0].DuebelNummer == sharedMainWindow.mainViewModel.DuebelListe[posErg].DuebelNummer)
                            {
                                if (mvm.SelectedAnchor.Type_ChemicalAnchor)
                                {
                                    // For chemical anchors, the smaller of the two FRd values at
                                    // the same index is taken, so PryoutHerausziehen_hef is read
                                    // in step with PryoutBetonausbrueche_hef.
                                    psi = Math.Min(evm.PryoutBetonausbrueche_hef[i].FRd, evm.PryoutHerausziehen_hef[i].FRd);
                                }    
                                else
                                {
                                    psi = evm.PryoutBetonausbrueche_hef[i].FRd;
                                }
                            }
                        }

                        retList.Add(psi);

                        // PO uses the other (negErg) dowel's right-edge distance.
                        d1rand = sharedMainWindow.mainViewModel.DuebelListe[negErg].RandRechts;
                        // psi > 0 guards the division. Example: vRkCB 6.667 and psi 8 give 0.83 >
                        // 0.7, so Av_hef 50 and d1rand 120 give PO = 75 + 180 = 255.
                        if (psi > 0 && vRkCB / psi > 0.7)
                        {
                            PO = 1.5 * mvm.SelectedAnchor.Av_hef + 1.5 * d1rand;
                        }

                        retList.Add(PO);

                        // The factor becomes 1.25 when the two dowels' Z spacing is at most the
                        // larger of PO and randCB. Example: a spacing of 200 against max(255, 150)
                        // = 255 qualifies. If both stayed 0, only a zero spacing qualifies.
                        if (Math.Abs(sharedMainWindow.mainViewModel.DuebelListe[0].MyPosition.Z - sharedMainWindow.mainViewModel.DuebelListe[1].MyPosition.Z) <= (Math.Max(PO, randCB)))
                        {
                            psiTorsion = 1.25;
                        }

                        // The dowel numbers are stored as elements 6 and 7, converted to double,
                        // so the caller can tell which dowel filled which role.
                        retList.Add(sharedMainWindow.mainViewModel.DuebelListe[negErg].DuebelNummer);
                        retList.Add(sharedMainWindow.mainViewModel.DuebelListe[posErg].DuebelNummer);

                    }
                    else
                    {
                        return retList;
                    }
                    break;

                // Mirror of the "rechts" case on the left edge. The sign test on Vxd is the same,
                // but here posErg ends up as the dowel with positive Vxd, and the distances come
                // from RandLinks.
                case "links":
                    if (sharedMainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd <= 0 && sharedMainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd <= 0)
                        return retList;
                    if (sharedMainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd >= 0 && sharedMainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd >= 0)
                        return retList;
                    if (sharedMainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd > 0)
                    {
                        posErg = 1;
                        negErg = 0;
                    }
                    // The same orientation requirement as for the right edge: |dz| > |dx|.
                    if (angleY < 45.0)
                    {
                        var d1rand = sharedMainWindow.mainViewModel.DuebelListe[posErg].RandLinks;
                        CB = 0.0;
                        if (ivm.RandObenChecked && ivm.RandUntenChecked)
                        {
                            if (sharedMainWindow.mainViewModel.DuebelListe[posErg].RandOben < sharedMainWindow.mainViewModel.DuebelListe[negErg].RandOben)
                            {
                                CB = evm.FaelleBetonkantenbruchObenBKB[0].Betonkantenbrueche[0].FRk;
                            }
                            else
                            {
                                CB = evm.FaelleBetonkantenbruchUntenBKB[0].Betonkantenbrueche[0].FRk;
                            }
                        }
                        else if (ivm.RandObenChecked)
                        {
                            if (sharedMainWindow.mainViewModel.DuebelListe[posErg].RandOben < sharedMainWindow.mainViewModel.DuebelListe[negErg].RandOben)
                            {
                                CB = evm.FaelleBetonkantenbruchObenBKB[0].Betonkantenbrueche[0].FRk;
                            }
                            else
                            {
                                CB = 0.0;
                            }
                        }
                        else if (ivm.RandUntenChecked)
                        {
                            if (sharedMainWindow.mainViewModel.DuebelListe[posErg].RandUnten < sharedMainWindow.mainViewModel.DuebelListe[negErg].RandUnten)
                            {
                                CB = evm.FaelleBetonkantenbruchUntenBKB[0].Betonkantenbrueche[0].FRk;
                            }
                            else
                            {
                                CB = 0.0;
                            }
                        }

                        // As for the right edge, CB comes from the top or bottom edge and is
                        // divided by GammaMcV.
                        var vRkCBL = CB / evm.GammaMcV;
                        retList.Add(vRkCBL);
                        if (vRkCBL > 0)
                        {
                            if (vRkCB / vRkCBL > 0.7)
                            {
                                 randCB = 1.5 * d1rand;
                            }
                        }
                        
                        retList.Add(randCB);
                        var psi = 0.0;

                        // The same pryout lookup keyed on the posErg dowel, with the last match
                        // winning.
                        for (var i = 0; i < evm.PryoutBetonausbrueche_hef.Count(); i++)
                        {
                            if (evm.PryoutBetonausbrueche_hef[i].DuebelGruppe[0].DuebelNummer == sharedMainWindow.mainViewModel.DuebelListe[posErg].DuebelNummer)
                            {
                                if (mvm.SelectedAnchor.Type_ChemicalAnchor)
                                {
                                    psi = Math.Min(evm.PryoutBetonausbrueche_hef[i].FRd, evm.PryoutHerausziehen_hef[i].FRd);
                                }
                                else
                                {
                                    psi = evm.PryoutBetonausbrueche_hef[i].FRd;
                                }
                            }
                        }

                        retList.Add(psi);

                        d1rand = sharedMainWindow.mainViewModel.DuebelListe[negErg].RandLinks;
                        if (psi > 0 && vRkCB / psi > 0.7)
                        {
                            PO = 1.5 * mvm.SelectedAnchor.Av_hef + 1.5 * d1rand;
                        }

                        retList.Add(PO);

                        // Spacing along Z again, because the left edge is compared through the
                        // same angleY orientation.
                        if (Math.Abs(sharedMainWindow.mainViewModel.DuebelListe[0].MyPosition.Z - sharedMainWindow.mainViewModel.DuebelListe[1].MyPosition.Z) <= (Math.Max(PO, randCB)))
                        {
                            psiTorsion = 1.25;
                        }

                        retList.Add(sharedMainWindow.mainViewModel.DuebelListe[negErg].DuebelNummer);
                        retList.Add(sharedMainWindow.mainViewModel.DuebelListe[posErg].DuebelNummer);
                    }
                    else
                    {
                        return retList;
                    }
                    break;
                // Top edge. The sign test uses Vyd, posErg is the dowel with negative Vyd, and
                // distances come from RandOben. The edge resistance comes from the right or left
                // breakout cases, chosen by RandRechts and RandLinks.
                case "oben":
                    if (sharedMainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd >= 0 && sharedMainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd >= 0)
                        return retList;
                    if (sharedMainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd <= 0 && sharedMainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd <= 0)
                        return retList;
                    if (sharedMainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd < 0)
                    {
                        posErg = 1;
                        negErg = 0;
                    }
                    // angleX below 45° means the dowels lie farther apart along X than along Z
                    // (|dx| > |dz|). Otherwise [1.0, vRkCB] is returned.
                    if (angleX < 45.0)
                    {
                        var d1rand = sharedMainWindow.mainViewModel.DuebelListe[posErg].RandOben;

                        CB = 0.0;
                        // Same selection rule as before, on the right and left edges: RandRechts
                        // decides when both are active, and ties fall to left.
                        if (ivm.RandRechtsChecked && ivm.RandLinksChecked)
                        {
                            if (sharedMainWindow.mainViewModel.DuebelListe[posErg].RandRechts < sharedMainWindow.mainViewModel.DuebelListe[negErg].RandRechts)
                            {
                                CB = evm.FaelleBetonkantenbruchRechtsBKB[0].Betonkantenbrueche[0].FRk;
                            }
                            else
                            {
                                 CB = evm.FaelleBetonkantenbruchLinksBKB[0].Betonkantenbrueche[0].FRk;
                            }
                        }
                        else if (ivm.RandRechtsChecked)
                        {
                            if (sharedMainWindow.mainViewModel.DuebelListe[posErg].RandRechts < sharedMainWindow.mainViewModel.DuebelListe[negErg].RandRechts)
                            {
                                CB = evm.FaelleBetonkantenbruchRechtsBKB[0].Betonkantenbrueche[0].FRk;
                            }
                            else
                            {
                                CB = 0.0;
                            }
                        }
                        else if (ivm.RandLinksChecked)
                        {
                            if (sharedMainWindow.mainViewModel.DuebelListe[posErg].RandLinks < sharedMainWindow.mainViewModel.DuebelListe[negErg].RandLinks)
                            {
                                CB = evm.FaelleBetonkantenbruchLinksBKB[0].Betonkantenbrueche[0].FRk;
                            }
                            else
                            {
                                CB = 0.0;
                            }
                        }

                        // Edge resistance over GammaMcV, stored as element 2, with the same 0.7
                        // ratio rule applied to the top-edge distance.
                        var vRkCBO = CB / evm.GammaMcV;
                        retList.Add(vRkCBO);
                        if (vRkCBO > 0)
                        {
                            if (vRkCB / vRkCBO > 0.7)
                            {
                                 randCB = 1.5 * d1rand;
                            }
                        }
                        
                        retList.Add(randCB);
                        var psi = 0.0;
                        for (var i = 0; i < evm.PryoutBetonausbrueche_hef.Count(); i++)
                        {
                            if (evm.PryoutBetonausbrueche_hef[i].DuebelGruppe[0].DuebelNummer == sharedMainWindow.mainViewModel.DuebelListe[posErg].DuebelNummer)
                            {
                                if (mvm.SelectedAnchor.Type_ChemicalAnchor)
                                {
                                    psi = Math.Min(evm.PryoutBetonausbrueche_hef[i].FRd, evm.PryoutHerausziehen_hef[i].FRd);
                                }
                                else
                                {
                                    psi = evm.PryoutBetonausbrueche_hef[i].FRd;
                                }
                            }
                        }

                        retList.Add(psi);

                        // PO for the top edge uses the negErg dowel's RandOben.
                        d1rand = sharedMainWindow.mainViewModel.DuebelListe[negErg].RandOben;
                        if (psi > 0 && vRkCB / psi > 0.7)
                        {
                            PO = 1.5 * mvm.SelectedAnchor.Av_hef + 1.5 * d1rand;
                        }

                        retList.Add(PO);

                        // For the top and bottom edges, the spacing compared is along X instead of
                        // Z.
                        if (Math.Abs(sharedMainWindow.mainViewModel.DuebelListe[0].MyPosition.X - sharedMainWindow.mainViewModel.DuebelListe[1].MyPosition.X) <= (Math.Max(PO, randCB)))
                        {
                            psiTorsion = 1.25;
                        }

                        retList.Add(sharedMainWindow.mainViewModel.DuebelListe[negErg].DuebelNummer);
                        retList.Add(sharedMainWindow.mainViewModel.DuebelListe[posErg].DuebelNummer);
                    }
                    else
                    {
                        return retList;
                    }
                    break;
                // Bottom edge. Like the top case, but posErg is the dowel with positive Vyd and
                // distances come from RandUnten.
                case "unten":
                    if (sharedMainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd <= 0 && sharedMainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd <= 0)
                        return retList;
                    if (sharedMainWindow.mainViewModel.DuebelListe[0].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd >= 0 && sharedMainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd >= 0)
                        return retList;
                    if (sharedMainWindow.mainViewModel.DuebelListe[1].GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd > 0)
                    {
                        posErg = 1;
                        negErg = 0;
                    }
                    if (angleX < 45.0)
                    {
                        var d1rand = sharedMainWindow.mainViewModel.DuebelListe[posErg].RandUnten;

                        // CB is not reset here, but it still holds its initial 0.0, since only one
                        // case runs per call.
                        if (ivm.RandRechtsChecked && ivm.RandLinksChecked)
                        {
                            if (sharedMainWindow.mainViewModel.DuebelListe[posErg].RandRechts < sharedMainWindow.mainViewModel.DuebelListe[negErg].RandRechts)
                            {
                                CB = evm.FaelleBetonkantenbruchRechtsBKB[0].Betonkantenbrueche[0].FRk;
                            }
                            else
                            {
                                CB = evm.FaelleBetonkantenbruchLinksBKB[0].Betonkantenbrueche[0].FRk;
                            }
                        }
                        else if (ivm.RandRechtsChecked)
                        {
                            if (sharedMainWindow.mainViewModel.DuebelListe[posErg].RandRechts < sharedMainWindow.mainViewModel.DuebelListe[negErg].RandRechts)
                            {
                                CB = evm.FaelleBetonkantenbruchRechtsBKB[0].Betonkantenbrueche[0].FRk;
                            }
                            else
                            {
                                
                                CB = 0.0;
                            }
                        }
                        else if (ivm.RandLinksChecked)
                        {
                            if (sharedMainWindow.mainViewModel.DuebelListe[posErg].RandLinks < sharedMainWindow.mainViewModel.DuebelListe[negErg].RandLinks)
                            {
                                CB = evm.FaelleBetonkantenbruchLinksBKB[0].Betonkantenbrueche[0].FRk;
                            }
                            else
                            {
                                CB = 0.0;
                            }
                        }

                        // Stored as element 2. A zero value leaves randCB at 0 without dividing.
                        var vRkCBU = CB / evm.GammaMcV;
                        retList.Add(vRkCBU);
                        if (vRkCBU > 0)
                        {
                            if (vRkCB / vRkCBU > 0.7)
                            {
                                 randCB = 1.5 * d1rand;
                            }
                        }
                        
                        retList.Add(randCB);
                        var psi = 0.0;

                        for (var i = 0; i < evm.PryoutBetonausbrueche_hef.Count(); i++)
                        {
                            if (evm.PryoutBetonausbrueche_hef[i].DuebelGruppe[0].DuebelNummer == sharedMainWindow.mainViewModel.DuebelListe[posErg].DuebelNummer)
                            {
                                if (mvm.SelectedAnchor.Type_ChemicalAnchor)
                                {
                                    psi = Math.Min(evm.PryoutBetonausbrueche_hef[i].FRd, evm.PryoutHerausziehen_hef[i].FRd);
                                }
                                else
                                {
                                    psi = evm.PryoutBetonausbrueche_hef[i].FRd;
                                }
                            }
                        }

                        retList.Add(psi);

                        d1rand = sharedMainWindow.mainViewModel.DuebelListe[negErg].RandUnten;
                        // The same 0.7 ratio rule, using the negErg dowel's bottom-edge distance.
                        if (psi > 0 && vRkCB / psi > 0.7)
                        {
                            PO = 1.5 * mvm.SelectedAnchor.Av_hef + 1.5 * d1rand;
                        }

                        retList.Add(PO);

                        // X spacing is compared against the larger of PO and randCB, as in the top
                        // case.
                        if (Math.Abs(sharedMainWindow.mainViewModel.DuebelListe[0].MyPosition.X - sharedMainWindow.mainViewModel.DuebelListe[1].MyPosition.X) <= (Math.Max(PO, randCB)))
                        {
                            psiTorsion = 1.25;
                        }
                        retList.Add(sharedMainWindow.mainViewModel.DuebelListe[negErg].DuebelNummer);
                        retList.Add(sharedMainWindow.mainViewModel.DuebelListe[posErg].DuebelNummer);
                    }
                    else
                    {
                        return retList;
                    }
                    break;
                default:
                    break;
            }

            // Slot 0 is overwritten only on a full edge path or the default branch. Every early
            // return has already left it at 1.0.
            retList[0] = psiTorsion;
            return retList;
        }
    }
}
