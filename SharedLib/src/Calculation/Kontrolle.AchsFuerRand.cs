/*
 * Checks, for each pair of anchors in a group, whether their axis spacing is large enough given
 * their distance to the selected slab edges, by comparing a projected concrete area with the area
 * the selected anchor requires. getFlaeche_Aspef computes that area once from spacing, edge
 * distance, slab thickness and SelectedHef, and getRandabstand and getAchsabstand compute it
 * inside loops that step the edge distance or the spacing upward until the area suffices.
 * checkAchs_fuerRand_BZ3 uses those helpers, while checkAchs_fuerRand instead solves for a spacing
 * with goalSeek over Formula. Both checks report a shortfall the same way: StatusAchsabstand
 * becomes 2, setMeldungen writes texts into sammlung, field names go into
 * ListeRotMarkierteTextfelder and the shortfall goes to merkeAchsabstand. All inputs are read from
 * shared view-model state (ivm, mvm, sharedMainWindow.mainViewModel), so the anchor, concrete
 * state, thickness and edge selections must be set before a check runs.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using System.Windows;

namespace SharedLib.Calculation
{
    public  abstract partial class Kontrolle
    {
        #region Privat

        /// <summary>
        /// Berechnung runden auf die nächstgrößere Zahl
        /// </summary>
        /// <returns>Höchster wert von einem Dübel gerundet</returns>
        private static double getRandabstand(double achsabstand)
        {
            // Searches for the smallest edge distance erg, starting at Av_cmin, whose projected
            // area reaches the required area, and returns the first candidate that does. The
            // spacing argument only shapes the area width; it is not changed.
            double erg;
            double cMin = sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin;
            // The required area is Av_Apr_req_g and is replaced by Av_Apr_req_u when the concrete
            // state has Id 1. getAchsabstand and checkAchs_fuerRand_BZ3 choose it the same way, so
            // their comparisons use one value.
            double reqARPc = sharedMainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_g;
            //Gerissene Betonzone
            if (ivm.SelectedBetonZustand.Id==1)
            reqARPc = sharedMainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_u;
            double flaecheared;
            int i = 0;

            int groesse;
            // A spacing of exactly 0 selects a step of 5, and any other spacing a step of 1. The
            // same value is the increment between candidates and the second argument to roundUp.
            if (achsabstand.Equals(0d))
            {
                groesse = 5;
            }
            else
            {
                groesse = 1;
            }
            do
            {
                // i counts passes, so the candidates are cMin, cMin + step, cMin + 2·step and so
                // on, each passed through roundUp with the step.
                erg = roundUp(cMin + (groesse) * i, groesse);


                //Dabstand untereinander mit Achsabstand gleich 0 oder größer als 3-facher Randabstand.
                if (ivm.DickehText > sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * erg)
                {
                    // Width of the area: with no spacing, or with a spacing above 3·erg, the two
                    // neighbouring areas no longer overlap and the width is 6·erg. Otherwise it is
                    // 3·erg plus the spacing.
                    if (achsabstand.Equals(0) || achsabstand > (3 * erg))
                    {
                        // Depth in a thick slab is hef + 1.5·erg while hef is below 1.5·erg, and
                        // 3·erg once hef reaches it. Example: erg 60, hef 80, thickness 200 gives
                        // 200 > 170, so width 360 × depth 170 = 61200.
                        if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef < 1.5 * erg)
                        {
                            flaecheared = 6 * erg * (1.5 * erg + sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef );
                        }
                        else
                        {
                            flaecheared = 6 * erg * 3 * erg;
                        }
                    }
                    //Dübel hintereinander
                    else
                    {
                        if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef < 1.5 * erg)
                        {
                            flaecheared = (3 * erg + achsabstand) * (1.5 * erg + sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef);
                        }
                        else
                        {
                            flaecheared = (3 * erg + achsabstand) * 3 * erg;
                        }
                    }
                }


                    else if (ivm.DickehText >= sharedMainWindow.mainViewModel.SelectedAnchor.Av_hmin)
                    {
                        // Thickness at least Av_hmin but not above hef + 1.5·erg: the depth is the
                        // thickness itself when hef < 1.5·erg, otherwise thickness − hef +
                        // 1.5·erg.
                        if (achsabstand.Equals(0) || achsabstand > (3 * erg))
                        {
                            if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef < 1.5 * erg)
                            {
                                flaecheared = 6 * erg * ivm.DickehText;
                            }
                            else
                            {
                                flaecheared = 6 * erg * (ivm.DickehText-sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * erg);
                            }
                        }
                        else
                        {
                            if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef < 1.5 * erg)
                            {
                                flaecheared = (3 * erg + achsabstand) * ivm.DickehText;
                            }
                            else
                            {
                                flaecheared = (3 * erg + achsabstand) * (ivm.DickehText - sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * erg);
                            }
                        }
                    }
                else
                    {
                        // Below Av_hmin the thickness is replaced by hMin in the depth, so a
                        // thinner slab yields the same area as one of thickness Av_hmin.
                        double hMin = sharedMainWindow.mainViewModel.SelectedAnchor.Av_hmin;
                        if (achsabstand.Equals(0) || achsabstand > (3 * erg))
                        {
                            if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef < 1.5 * erg)
                            {
                                flaecheared = 6 * erg * hMin;
                            }
                            else
                            {
                                flaecheared = 6 * erg * (hMin - sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * erg);
                            }
                        }
                        else
                        {
                            if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef < 1.5 * erg)
                            {
                                flaecheared = (3 * erg + achsabstand) * hMin;
                            }
                            else
                            {
                                flaecheared = (3 * erg + achsabstand) * (hMin - sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * erg);
                            }
                        }
                    }
                // The loop has no iteration limit. It repeats until flaecheared is at least
                // reqARPc, and erg keeps the candidate of the last pass.
                i++;
            } while (reqARPc > flaecheared);
            return erg;
        }


        /// <summary>
        /// Die errechnete Fläche wird mit der erforderlichen Fläche verglichen und wenn nötig auf die Höhe 
        /// des nächstgrößeren Betonquerschnitts hoch gerechnet. Dadurch wird auch die Fläche errechnet.
        /// Achsabstand egal
        /// </summary>
        /// <returns>Höchster wert von einem Dübel gerundet</returns>
        private static double getAchsabstand(double randabstand)
        {
            // Steps the spacing upward from Av_smin by 1 while the edge distance stays fixed at
            // randabstand, and returns the first spacing whose area reaches the requirement or
            // stops growing.
            double erg;
            double sMin = sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin;
            double reqARPc = sharedMainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_g;
            //Gerissene Betonzone
            if (ivm.SelectedBetonZustand.Id==1)
            reqARPc = sharedMainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_u;
            // flaeche starts at 0 and old holds the area of the previous pass. Because of that,
            // the "unchanged" stop condition cannot end the first pass unless the computed area is
            // 0.
            double flaeche = 0;
            double old = flaeche;
            int i = 0;

            do
            {
                old = flaeche;
                // Candidates are Av_smin, Av_smin + 1, Av_smin + 2 and so on, each passed through
                // roundUp with step 1.
                erg = roundUp(sMin + i, 1);


                //Dabstand untereinander mit Achsabstand größer als 3-facher Randabstand.
                if (ivm.DickehText > sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * randabstand)
                {
                    // Once the spacing exceeds 3·randabstand the width stays at 6·randabstand. Up
                    // to that point the width is 3·randabstand + erg, so the area grows with each
                    // step.
                    if (erg > (3 * randabstand))
                    {
                        // The depth depends only on randabstand, hef and thickness, so it is
                        // constant over the whole loop; only the width changes.
                        if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef < 1.5 * randabstand)
                        {
                            flaeche = 6 * randabstand * (1.5 * randabstand + sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef );
                        }
                        else
                        {
                            flaeche = 6 * randabstand * 3 * randabstand;
                        }
                    }
                    //Dübel hintereinander
                    else
                    {
                        if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef < 1.5 * randabstand)
                        {
                            flaeche = (3 * randabstand + erg) * (1.5 * randabstand + sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef);
                        }
                        else
                        {
                            flaeche = (3 * randabstand + erg) * 3 * randabstand;
                        }
                    }
                }


                else
                { 
                    // Unlike getRandabstand, this branch has no Av_hmin case and always uses
                    // DickehText for thickness at or below hef + 1.5·randabstand.
                    if (erg > (3 * randabstand))
                    {
                        if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef < 1.5 * randabstand)
                        {
                            flaeche = 6 * randabstand * ivm.DickehText;
                        }
                        else
                        {
                            flaeche = 6 * randabstand * (ivm.DickehText - sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * randabstand);
                        }
                    }
                    else
                    {
                        if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef < 1.5 * randabstand)
                        {
                            flaeche = (3 * randabstand + erg) * ivm.DickehText;
                        }
                        else
                        {
                            flaeche = (3 * randabstand + erg) * (ivm.DickehText - sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * randabstand);
                        }
                    }
                }

                // The loop stops when the area reaches reqARPc or equals the previous area.
                // Example: randabstand 60 makes the width 3·60 + erg until erg passes 180, then a
                // constant 360, so two equal areas end the loop even if the requirement is still
                // unmet.
                i++;
            } while (reqARPc > flaeche && old!=flaeche);
            // The returned spacing can therefore belong to an area still below reqARPc; callers
            // receive no separate signal for that case.
            return erg;
        }

        /// <summary>
        /// Ermittelt die zu garantierende Fläche
        /// </summary>
        /// <returns>Btrachtete Fläche des Dübels</returns>
        private static double getFlaeche_Aspef(double achsabstand, double randabstand)
        {
            // Computes the same projected area as the loop bodies, once, for a given spacing and
            // edge distance. Example: spacing 100, edge 60, hef 80, thickness 200: 200 > 170 and
            // 100 ≤ 180, so width 280 × depth 170 = 47600.
            double flaecheared;
            if (ivm.DickehText > sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * randabstand)
            {
                // A spacing of exactly 0 counts like a single anchor, with width 6·randabstand.
                if (achsabstand.Equals(0) || achsabstand > (3 * randabstand))
                {
                    if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef < 1.5 * randabstand)
                    {
                        flaecheared = 6 * randabstand * (1.5 * randabstand + sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef);
                    }
                    else
                    {
                        flaecheared = 6 * randabstand * 3 * randabstand;
                    }
                }
                //Dübel hintereinander
                else
                {
                    if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef < 1.5 * randabstand)
                    {
                        flaecheared = (3 * randabstand + achsabstand) * (1.5 * randabstand + sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef);
                    }
                    else
                    {
                        flaecheared = (3 * randabstand + achsabstand) * 3 * randabstand;
                    }
                }

            }
            else if (achsabstand.Equals(0) || achsabstand > (3 * randabstand))
            {
                // Thin-slab branch: like getAchsabstand it uses DickehText directly and has no
                // Av_hmin case.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef < 1.5 * randabstand)
                {
                    flaecheared = 6 * randabstand * ivm.DickehText;
                }
                else
                {
                    flaecheared = 6 * randabstand * (ivm.DickehText - sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * randabstand);
                }
            }
            else
            {
                if (sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef < 1.5 * randabstand)
                {
                    flaecheared = (3 * randabstand + achsabstand) * ivm.DickehText;
                }
                else
                {
                    flaecheared = (3 * randabstand + achsabstand) * (ivm.DickehText - sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * randabstand);
                }
            }
            return flaecheared;
        }
        /// <summary>
        /// Checks each anchor pair against its nearest selected edges using getRandabstand and
        /// getAchsabstand. It always returns true. Results are reported through StatusAchsabstand,
        /// sammlung, the marked text fields and the gaps' required spacings (merkeAchsabstand).
        /// </summary>
        private static bool checkAchs_fuerRand_BZ3()
        {
            // Each unordered pair is visited once, because j starts at i + 1.
            bool erfuellt = true;
            // Diagonalprüfung
            for (int i = 0; i < (mvm.DuebelListe.Count()); i++)
            {
                for (int j = i + 1; j < (mvm.DuebelListe.Count()); j++)
                {
                    // Only pairs whose stored spacing is at least Av_smin are checked here; closer
                    // pairs are skipped by this method.
                    if (mvm.DuebelListe[i].Achsabstaende[j] >= sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin) // Richtige Achse gewählt
                    {
                        // Because j is always greater than i, minValue is i and the label lists
                        // the lower index's DuebelNummer first. setMeldungen uses the label as the
                        // row key in sammlung.
                        int minValue = Math.Min(i, j);
                        int maxValue = Math.Max(i, j);
                        string anker = mvm.DuebelListe[minValue].DuebelNummer.ToString() + ", " + mvm.DuebelListe[maxValue].DuebelNummer.ToString();
                        // The grid column (AchsX) and row (AchsY) of each hole are read at the
                        // same indices i and j as DuebelListe.
                        int iSAx = ivm.SelectedAnkerGruppe.Loecher[i].AchsX;
                        int jSAx = ivm.SelectedAnkerGruppe.Loecher[j].AchsX;
                        int iSAy = ivm.SelectedAnkerGruppe.Loecher[i].AchsY;
                        int jSAy = ivm.SelectedAnkerGruppe.Loecher[j].AchsY;

                        // For a standard anchor group, pairs that differ in both column and row
                        // are skipped, and the next line also skips pairs more than one grid step
                        // apart. Only direct neighbours in one row or column remain.
                        if ((iSAx - jSAx) != 0 && (iSAy - jSAy) != 0 && sharedMainWindow.mainViewModel.StdAnkergruppe) { continue; } // Nur vertikal und horizontal relevant
                        if ((Math.Abs(iSAx - jSAx) > 1 || Math.Abs(iSAy - jSAy) > 1) && sharedMainWindow.mainViewModel.StdAnkergruppe) { continue; } // Nur vertikal und horizontal relevant, nicht diagonal
                        // dz and dx are absolute offsets; dz is compared with the top and bottom
                        // edges and reported as sy, dx as sx.
                        double dz = Math.Abs(mvm.DuebelListe[i].MyPosition.Z - mvm.DuebelListe[j].MyPosition.Z);
                        double dx = Math.Abs(mvm.DuebelListe[i].MyPosition.X - mvm.DuebelListe[j].MyPosition.X);

                        //Kleinster Randabstand
                        // Berechnung größerer Plattenquerschnitt
                        double minRandObenOG = ivm.RandObenChecked ? Math.Min(mvm.DuebelListe[i].RandOben, mvm.DuebelListe[j].RandOben) : double.PositiveInfinity; // Wenn nicht gewählt dann unendlich definieren
                        // An unselected side becomes +infinity, so Math.Min ignores it. If neither
                        // side of a direction is selected, that direction's nearest distance stays
                        // infinite.
                        double minRandUntenOG = ivm.RandUntenChecked ? Math.Min(mvm.DuebelListe[i].RandUnten, mvm.DuebelListe[j].RandUnten) : double.PositiveInfinity; // Wenn nicht gewählt dann unendlich definieren, da Bedingung im If immer False
                        double minRandLinksOG = ivm.RandLinksChecked ? Math.Min(mvm.DuebelListe[i].RandLinks, mvm.DuebelListe[j].RandLinks) : double.PositiveInfinity; // https://stackoverflow.com/questions/415080/mathmax-and-infinity
                        double minRandRechtsOG = ivm.RandRechtsChecked ? Math.Min(mvm.DuebelListe[i].RandRechts, mvm.DuebelListe[j].RandRechts) : double.PositiveInfinity;

                        // The top text is chosen only when the top distance is strictly smaller; a
                        // tie goes to the bottom. The same pattern picks left over right.
                        string randTextY;
                        if (minRandObenOG < minRandUntenOG)
                        { randTextY = "cy+ = " + minRandObenOG.ToString("0.#"); }
                        else
                        { randTextY = "cy- = " + minRandUntenOG.ToString("0.#"); }

                        string randTextX;
                        if (minRandLinksOG < minRandRechtsOG)
                        { randTextX = "cx- = " + minRandLinksOG.ToString("0.#"); }
                        else
                        { randTextX = "cx+ = " + minRandRechtsOG.ToString("0.#"); }


                        // randy and randx are the nearest selected edge distances in each
                        // direction for the pair.
                        double randy = Math.Min(minRandObenOG, minRandUntenOG);
                        double randx = Math.Min(minRandLinksOG, minRandRechtsOG);


                        // getRandabstand(0) reads only anchor, concrete and thickness data, so it
                        // yields the same edge limit for every pair; it is still recomputed on
                        // each pass.
                        double randabstand = getRandabstand(0);

                        double smin1 = sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin;
                        double smin2 = sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin;





                        // Elliptic spacing: SameSammen = dx / √(1 − dz²/smin²). Example: dx 60, dz
                        // 40, smin 80 gives 1 − 0.25 = 0.75, 3600 / 0.75 = 4800, √ = 69.28.
                        double SameSammen = Math.Sqrt(Math.Pow(dx, 2) / (1 - Math.Pow(dz, 2) / Math.Pow(smin2, 2)));
                        double OtherSammen = Math.Sqrt(Math.Pow(dz, 2) / (1 - Math.Pow(dx, 2) / Math.Pow(smin1, 2)));
                        // When dz reaches smin, the term under the root has a zero or negative
                        // denominator, so the raw offset dx is used instead. The same applies to
                        // OtherSammen with dx.
                        if (dz >= smin2)
                        {
                            SameSammen = dx; // SAMAN Tafel 3.4 Analog B22_3
                        }
                        if (dx >= smin1)
                        {
                            OtherSammen = dz; // SAMAN Tafel 3.4 Analog B22_4
                        }



                        // Areas for these spacings at the nearest edges; a spacing whose area
                        // falls short is replaced by the spacing getAchsabstand finds for that
                        // edge.
                        double ReqARPsame = getFlaeche_Aspef(SameSammen, randy);
                        double ReqARPother = getFlaeche_Aspef(OtherSammen, randx);
                        // Same choice of required area as in getRandabstand.
                        double measuredAspef = sharedMainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_g;
                        if (ivm.SelectedBetonZustand.Id == 1)
                            measuredAspef = sharedMainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_u;
                        if (ReqARPsame < measuredAspef)
                        {
                            SameSammen = getAchsabstand(randy);
                        }

                        if (ReqARPother < measuredAspef)
                        {
                            OtherSammen = getAchsabstand(randx);
                        }
                        // Achsabstand Prüfung für den Rand
                        if (ivm.RandUntenChecked || ivm.RandObenChecked)
                        {
                            // The top or bottom edge is checked only when its distance reaches the
                            // edge limit computed above.
                            if (randy >= randabstand)
                            {
                                double otherSmin = 0;
                                // otherSmin is the dx still required at this dz, on an ellipse
                                // with semi-axes SameSammen and smin1. Example: SameSammen 100,
                                // smin 80, dz 40 gives √(0.75 · 10000) = 86.6025. If dz exceeds
                                // Av_smin it stays 0 and no failure is raised.
                                if (dz <= sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin)
                                    otherSmin = Math.Round(Math.Sqrt((1 - Math.Pow(dz, 2) / Math.Pow(smin1, 2)) * Math.Pow(SameSammen, 2)), 4);
                                if (dx < otherSmin)
                                {
                                    // Reporting order on failure: set status 2, build the text,
                                    // store it in sammlung, mark the fields, then record the
                                    // shortfall.
                                    mvm.StatusAchsabstand = 2; // Fehlwert
                                    // The required sx is passed through roundUp with step 5; the
                                    // text gets " / sy = dz" added when the pair is also offset
                                    // vertically.
                                    string txtAchse = "sx ≥ " + roundUp(otherSmin, 5).ToString();
                                    if (dz != 0)
                                        txtAchse = "sx ≥ " + roundUp(otherSmin, 5).ToString() + " / sy = " + dz.ToString("0.#");
                                    if (minRandObenOG < minRandUntenOG)
                                    {
                                        setMeldungen(anker, "Rand_Achs", "oben", randTextY, txtAchse);
                                    }
                                    else
                                    {
                                        setMeldungen(anker, "Rand_Achs", "unten", randTextY, txtAchse);
                                    }
                                    // Marks each sx field between the two columns, named with k +
                                    // 1. Example: columns 0 and 2 mark Text_achs_sx1 and
                                    // Text_achs_sx2.
                                    for (int k = Math.Min(iSAx, jSAx); k < Math.Max(iSAx, jSAx); k++)
                                    {
                                        sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sx" + (k + 1).ToString());
                                    }
                                    // The last value passed before the text is the shortfall,
                                    // roundUp(otherSmin, 5) − dx.
                                    merkeAchsabstand("sx", iSAx, jSAx, roundUp(otherSmin, 5) - dx, randTextY);
                                }
                            }
                        }

                        if (ivm.RandRechtsChecked || ivm.RandLinksChecked)
                        {
                            if (randx >= randabstand) // dürfen nicht aufgeführt werden, wenn Randabstände zwischen smin und cmin liegen, da sonst das Spaltversagen maßgebend wird
                            {
                                double othersmin = 0;

                                // Mirror of the top/bottom case: the required dz comes from an
                                // ellipse with semi-axes OtherSammen and smin2, and it stays 0
                                // when dx exceeds Av_smin.
                                if (dx <= sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin)
                                    othersmin = Math.Round(Math.Sqrt((1 - Math.Pow(dx, 2) / Math.Pow(smin2, 2)) * Math.Pow(OtherSammen, 2)), 4);
                                if (dz < othersmin)
                                {
                                    string txtAchse = "sy ≥ " + roundUp(othersmin, 5).ToString();
                                    if (dx != 0)
                                        txtAchse = "sy ≥ " + roundUp(othersmin, 5).ToString() + " / sx = " + dx.ToString("0.#");

                                    // A failure toward a left or right edge is stored under
                                    // "links" or "rechts" and marks the sy fields between the
                                    // rows.
                                    mvm.StatusAchsabstand = 2;
                                    if (minRandLinksOG < minRandRechtsOG)
                                    {
                                        setMeldungen(anker, "Rand_Achs", "links", randTextX, txtAchse);
                                    }
                                    else
                                    {
                                        setMeldungen(anker, "Rand_Achs", "rechts", randTextX, txtAchse);
                                    }
                                    for (int k = Math.Min(iSAy, jSAy); k < Math.Max(iSAy, jSAy); k++)
                                    {
                                        sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sy" + (k + 1).ToString());
                                    }
                                    // The shortfall here is roundUp(othersmin, 5) − dz, recorded
                                    // under sy with the x edge text.
                                    merkeAchsabstand("sy", iSAy, jSAy, roundUp(othersmin, 5) - dz, randTextX);
                                }
                            }
                        }
                    }
                }

            }
            return erfuellt;
        }
        /// <summary>
        /// Prüft die Achsabstände nur für den Rand
        /// </summary>
        /// <returns>Ist Bedingung erült?</returns>
        private static bool checkAchs_fuerRand()
        {
            // Differs from checkAchs_fuerRand_BZ3: no standard-group filtering, the spacing limits
            // come from interpolierterAchsabstand, the edge limit is Av_cmin, and the spacing is
            // solved with goalSeek. erfuellt is never changed.
            bool erfuellt = true;
            // Diagonalprüfung
            for (int i = 0; i < (mvm.DuebelListe.Count()); i++)
            {
                for (int j = i + 1; j < (mvm.DuebelListe.Count()); j++)
                {
                    if (mvm.DuebelListe[i].Achsabstaende[j] >= sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin) // Richtige Achse gewählt
                    {
                        int iSAx = ivm.SelectedAnkerGruppe.Loecher[i].AchsX;
                        int jSAx = ivm.SelectedAnkerGruppe.Loecher[j].AchsX;
                        int iSAy = ivm.SelectedAnkerGruppe.Loecher[i].AchsY;
                        int jSAy = ivm.SelectedAnkerGruppe.Loecher[j].AchsY;
                        int minValue = Math.Min(i, j);
                        int maxValue = Math.Max(i, j);
                        string anker = mvm.DuebelListe[minValue].DuebelNummer.ToString() + ", " + mvm.DuebelListe[maxValue].DuebelNummer.ToString();
                        double dz = Math.Abs(mvm.DuebelListe[i].MyPosition.Z - mvm.DuebelListe[j].MyPosition.Z);
                        double dx = Math.Abs(mvm.DuebelListe[i].MyPosition.X - mvm.DuebelListe[j].MyPosition.X);

                        //Kleinster Randabstand
                        // Berechnung größerer Plattenquerschnitt
                        double minRandObenOG = ivm.RandObenChecked ? Math.Min(mvm.DuebelListe[i].RandOben, mvm.DuebelListe[j].RandOben) : double.PositiveInfinity; // Wenn nicht gewählt dann unendlich definieren
                        double minRandUntenOG = ivm.RandUntenChecked ? Math.Min(mvm.DuebelListe[i].RandUnten, mvm.DuebelListe[j].RandUnten) : double.PositiveInfinity; // Wenn nicht gewählt dann unendlich definieren, da Bedingung im If immer False
                        double minRandLinksOG = ivm.RandLinksChecked ? Math.Min(mvm.DuebelListe[i].RandLinks, mvm.DuebelListe[j].RandLinks) : double.PositiveInfinity; // https://stackoverflow.com/questions/415080/mathmax-and-infinity
                        double minRandRechtsOG = ivm.RandRechtsChecked ? Math.Min(mvm.DuebelListe[i].RandRechts, mvm.DuebelListe[j].RandRechts) : double.PositiveInfinity;
                        string randTextY;
                        if (minRandObenOG < minRandUntenOG)
                        { randTextY = "cy+ = " + minRandObenOG.ToString("0.#"); }
                        else
                        { randTextY = "cy- = " + minRandUntenOG.ToString("0.#"); }

                        string randTextX;
                        if (minRandLinksOG < minRandRechtsOG)
                        { randTextX = "cx- = " + minRandLinksOG.ToString("0.#"); }
                        else
                        { randTextX = "cx+ = " + minRandRechtsOG.ToString("0.#"); }

                        double randy = Math.Min(minRandObenOG, minRandUntenOG);
                        double randx = Math.Min(minRandLinksOG, minRandRechtsOG);

                        // The nearest edge distance is raised to at least Av_cmin before it goes
                        // to interpolierterAchsabstand. With no edge selected in a direction, that
                        // value is infinite.
                        double smin1 = interpolierterAchsabstand(Math.Max(sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin, randy));
                        double smin2 = interpolierterAchsabstand(Math.Max(sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin, randx));


                        // Target area at spacing smin: min(thickness, Av_hef + 1.5·c) × (3·c +
                        // smin). Example: c 60, smin 80, Av_hef 80, thickness 200: min(200, 170) =
                        // 170 × 260 = 44200. Av_hef is read from mvm.SelectedAnchor, not
                        // SelectedHef.
                        double ReqARPsame = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * randy) * (3 * randy + smin1);
                        double ReqARPother = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * randx) * (3 * randx + smin2);


                        //Ersetzen Dickeh durch hef+1,5c
                        // ReQ(s = smin)
                        double SameSammen = dz;
                        double OtherSammen = dx;

                        // goalSeek starts at the measured offset and searches for B with
                        // Formula(B, thickness, Av_hef, c) equal to the target area. The result is
                        // the spacing limit in that direction.
                        SameSammen = goalSeek(SameSammen, ivm.DickehText, mvm.SelectedAnchor.Av_hef, randy, ReqARPsame, 0.0001);
                        OtherSammen = goalSeek(OtherSammen, ivm.DickehText, mvm.SelectedAnchor.Av_hef, randx, ReqARPother, 0.0001);

                        // Achsabstand Prüfung für den Rand
                        if (ivm.RandUntenChecked || ivm.RandObenChecked) //dürfen nicht aufgeführt werden, wenn Randabstände zwischen smin und cmin liegen, da sonst das Spaltversagen maßgebend wird
                        {
                            // Three cases follow. A purely vertical pair (dx = 0) is compared with
                            // SameSammen, a purely horizontal pair (dz = 0) with smin1, and any
                            // other pair on the ellipse between them.
                            if (randy >= sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin)
                            {
                                if (dz < SameSammen && dx.Equals(0))
                                {
                                    mvm.StatusAchsabstand = 2;
                                    // The required spacing is shown after roundUp with step 1, and
                                    // the same rounded value minus dz is recorded as the
                                    // shortfall.
                                    string txtAchse = "sy ≥ " + roundUp(SameSammen, 1).ToString();
                                    if (minRandObenOG < minRandUntenOG)
                                    {
                                        setMeldungen(anker, "Rand_Achs", "oben", randTextY, txtAchse);
                                    }
                                    else
                                    {
                                        setMeldungen(anker, "Rand_Achs", "unten", randTextY, txtAchse);
                                    }
                                    for (int k = Math.Min(iSAy, jSAy); k < Math.Max(iSAy, jSAy); k++)
                                    {
                                        sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sy" + (k + 1).ToString());
                                    }
                                    merkeAchsabstand("sy", iSAy, jSAy, roundUp(SameSammen, 1) - dz, randTextY);

                                }
                                else if (dx < smin1 && dz.Equals(0))
                                {
                                    mvm.StatusAchsabstand = 2;
                                    string txtAchse = "sx ≥ " + roundUp(smin1, 1).ToString();
                                    if (minRandObenOG < minRandUntenOG)
                                    {
                                        setMeldungen(anker, "Rand_Achs", "oben", randTextY, txtAchse);
                                    }
                                    else
                                    {
                                        setMeldungen(anker, "Rand_Achs", "unten", randTextY, txtAchse);
                                    }
                                    for (int k = Math.Min(iSAx, jSAx); k < Math.Max(iSAx, jSAx); k++)
                                    {
                                        sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sx" + (k + 1).ToString());
                                    }
                                    merkeAchsabstand("sx", iSAx, jSAx, roundUp(smin1, 1) - dx, randTextY);

                                }
                                else
                                {
                                    double otherSameSammen = 0;

                                    // For an offset pair, the required dx lies on an ellipse with
                                    // semi-axes SameSammen (z) and smin1 (x). Example: SameSammen
                                    // 120, smin1 80, dz 60 gives √(0.75 · 6400) = 69.282. When dz
                                    // ≥ SameSammen it stays 0.
                                    if (dz < SameSammen)
                                        otherSameSammen = Math.Round(Math.Sqrt((1 - Math.Pow(dz, 2) / Math.Pow(SameSammen, 2)) * Math.Pow(smin1, 2)), 4);
                                    // dx = 0 is excluded here because purely vertical pairs were
                                    // handled by the first case.
                                    if (dx < otherSameSammen && !dx.Equals(0))
                                    {
                                        mvm.StatusAchsabstand = 2;
                                        string txtAchse = "sx ≥ " + roundUp(otherSameSammen, 1).ToString() + " / sy = " + dz.ToString("0.#");
                                        if (minRandObenOG < minRandUntenOG)
                                        {
                                            setMeldungen(anker, "Rand_Achs", "oben", randTextY, txtAchse);
                                        }
                                        else
                                        {
                                            setMeldungen(anker, "Rand_Achs", "unten", randTextY, txtAchse);
                                        }
                                        for (int k = Math.Min(iSAx, jSAx); k < Math.Max(iSAx, jSAx); k++)
                                        {
                                            sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sx" + (k + 1).ToString());
                                        }
                                        merkeAchsabstand("sx", iSAx, jSAx, roundUp(otherSameSammen, 1) - dx, randTextY);

                                    }
                                }
                            }
                        }

                        if (ivm.RandRechtsChecked || ivm.RandLinksChecked)
                        {
                            if (randx >= sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin) // dürfen nicht aufgeführt werden, wenn Randabstände zwischen smin und cmin liegen, da sonst das Spaltversagen maßgebend wird
                            {
                                // Mirror for left and right edges. A horizontal pair is compared
                                // with OtherSammen, a vertical pair with smin2, and an offset pair
                                // on the ellipse with semi-axes OtherSammen (x) and smin2 (z).
                                if (dx < OtherSammen && dz.Equals(0))
                                {
                                    mvm.StatusAchsabstand = 2;
                                    string txtAchse = "sx ≥ " + roundUp(OtherSammen, 1).ToString();
                                    if (minRandLinksOG < minRandRechtsOG)
                                    {
                                        setMeldungen(anker, "Rand_Achs", "links", randTextX, txtAchse);
                                    }
                                    else
                                    {
                                        setMeldungen(anker, "Rand_Achs", "rechts", randTextX, txtAchse);
                                    }
                                    for (int k = Math.Min(iSAx, jSAx); k < Math.Max(iSAx, jSAx); k++)
                                    {
                                        sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sx" + (k + 1).ToString());
                                    }
                                    merkeAchsabstand("sx", iSAx, jSAx, roundUp(OtherSammen, 1) - dx, randTextX);
                                }
                                else if (dz < smin2 && dx.Equals(0))
                                {
                                    string txtAchse = "sy ≥ " + roundUp(smin2, 1).ToString();
                                    mvm.StatusAchsabstand = 2;
                                    if (minRandLinksOG < minRandRechtsOG)
                                    {
                                        setMeldungen(anker, "Rand_Achs", "links", randTextX, txtAchse);
                                    }
                                    else
                                    {
                                        setMeldungen(anker, "Rand_Achs", "rechts", randTextX, txtAchse);
                                    }
                                    for (int k = Math.Min(iSAy, jSAy); k < Math.Max(iSAy, jSAy); k++)
                                    {
                                        sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sy" + (k + 1).ToString());
                                    }
                                    merkeAchsabstand("sy", iSAy, jSAy, roundUp(smin2, 1) - dz, randTextX);
                                }
                                else
                                {
                                    if (dx < OtherSammen)
                                    {
                                        // Required dz at this dx. Example: OtherSammen 120, smin2
                                        // 80, dx 60 gives √(0.75 · 6400) = 69.282, so dz must
                                        // reach that value.
                                        double same = Math.Round(Math.Sqrt((1 - Math.Pow(dx, 2) / Math.Pow(OtherSammen, 2)) * Math.Pow(smin2, 2)), 4);
                                        if (dz < same)
                                        {
                                            string txtAchse = "sy ≥ " + roundUp(same, 1).ToString() + " / sx = " + dx.ToString("0.#");
                                            mvm.StatusAchsabstand = 2;
                                            if (minRandLinksOG < minRandRechtsOG)
                                            {
                                                setMeldungen(anker, "Rand_Achs", "links", randTextX, txtAchse);
                                            }
                                            else
                                            {
                                                setMeldungen(anker, "Rand_Achs", "rechts", randTextX, txtAchse);
                                            }
                                            for (int k = Math.Min(iSAy, jSAy); k < Math.Max(iSAy, jSAy); k++)
                                            {
                                                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sy" + (k + 1).ToString());
                                            }
                                            merkeAchsabstand("sy", iSAy, jSAy, roundUp(same, 1) - dz, randTextX);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The result carries no outcome; failures are visible only through StatusAchsabstand,
            // sammlung, the marked fields and merkeAchsabstand.
            return erfuellt;
        }

        /// <summary>
        /// Berechnung Goal Seek
        /// </summary>
        /// <returns>SAMAN</returns>
        public static double goalSeek(double initialGuess, double H, double hef, double c, double targetA, double tolerance = 0.0001)
        {
            // Newton-Raphson search for B with Formula(B, H, hef, c) = targetA, using the
            // numerical slope from Derivative. It starts at initialGuess and stops within
            // tolerance or after 1000 steps.
            double B = initialGuess;  // Startwert für B
            int maxIterations = 1000; // Maximale Anzahl von Iterationen
            int iterationCount = 0;   // Zähler für Iterationen

            do
            {
                // Berechne den aktuellen Wert der Funktion A mit dem aktuellen B
                double A = Formula(B, H, hef, c);
                double dA_dB = Derivative(B, H, hef, c);  // Ableitung von A nach B

                // Newton-Raphson-Schritt
                B = B - (A - targetA) / dA_dB;

                iterationCount++;  // Iterationszähler erhöhen
            }
            while (Math.Abs(Formula(B, H, hef, c) - targetA) > tolerance && iterationCount < maxIterations);

            // After 1000 steps the last B is returned even if the tolerance was not reached;
            // callers cannot tell the two cases apart.
            return B;  // Rückgabe des optimalen Wertes für B
        }

        public static double Derivative(double B, double H, double hef, double c)
        {
            // Numerische Ableitung (Vorwärtsdifferenzmethode)
            double deltaB = 0.00001; // Schrittweite
            // Forward difference with step 0.00001. Formula has a kink where Math.Min switches
            // from the hef term to H, so the slope changes abruptly there.
            return (Formula(B + deltaB, H, hef, c) - Formula(B, H, hef, c)) / deltaB;
        }

        public static double Formula(double B, double H, double hef, double c)
        {
            // Area for spacing B at edge c: min(H, hef + 1.5·(B + c)) × 3·(B + c). Example: B 40,
            // c 60, H 200, hef 80 gives B + c = 100, min(200, 230) = 200, area 60000.
            return Math.Min(H, hef + 1.5 * (B + c)) * (3 * (B + c));
        }

        private static void setMeldungen(string anker, string typ, string rand, string txtRand, string txtAchse)
        {
            // sammlung holds one row of 17 strings per anchor pair. Index 0 is the pair label; the
            // four blocks of four hold texts for rechts (1–4), oben (5–8), links (9–12) and unten
            // (13–16).
            bool found = false;
            for (int i = 0; i < sammlung.Count(); i++)
            {

                // Only the first row with a matching label is updated, so later texts for the same
                // pair and edge overwrite earlier ones.
                if (sammlung[i][0] == anker)
                {
                    switch (rand)
                    {
                        case "rechts":
                            // For typ "Rand_Achs" the edge text and the spacing text fill the
                            // first two slots of the block; any other typ fills the last two
                            // slots, spacing text first. All calls in this file pass "Rand_Achs".
                            if (typ == "Rand_Achs")
                            {
                                sammlung[i][1] = txtRand;
                                sammlung[i][2] = txtAchse;
                            }
                            else
                            {
                                sammlung[i][3] = txtAchse;
                                sammlung[i][4] = txtRand;

                            }
                            break;
                        case "oben":
                            if (typ == "Rand_Achs")
                            {
                                sammlung[i][5] = txtRand;
                                sammlung[i][6] = txtAchse;
                            }
                            else
                            {
                                sammlung[i][7] = txtAchse;
                                sammlung[i][8] = txtRand;

                            }
                            break;
                        case "links":
                            if (typ == "Rand_Achs")
                            {
                                sammlung[i][9] = txtRand;
                                sammlung[i][10] = txtAchse;
                            }
                            else
                            {
                                sammlung[i][11] = txtAchse;
                                sammlung[i][12] = txtRand;

                            }
                            break;
                        case "unten":
                            if (typ == "Rand_Achs")
                            {
                                sammlung[i][13] = txtRand;
                                sammlung[i][14] = txtAchse;
                            }
                            else
                            {
                                sammlung[i][15] = txtAchse;
                                sammlung[i][16] = txtRand;

                            }
                            break;
                        // An unknown edge name leaves an existing row unchanged but still counts
                        // as found, so no new row is added.
                        default:
                            break;
                    }

                    found = true;
                    break;
                }
            }
            // A new row is built with all 17 entries. Slots of other edges are empty strings, so
            // later updates can write any block by index.
            if (!found)
            {
                switch (rand)
                {
                    case "rechts":
                        if (typ == "Rand_Achs")
                        {
                            // The new row's values sit in the same slots an update would use: edge
                            // text at 1 and spacing text at 2.
                            sammlung.Add(new List<string>() { anker, txtRand, txtAchse, "","","","","","", "","","","","","", "","" });
                        }
                        else
                        {
                            sammlung.Add(new List<string>() { anker, "","", txtAchse, txtRand, "","","","","","", "","","","","","" });

                        }
                        break;
                    case "oben":
                        if (typ == "Rand_Achs")
                        {
                            sammlung.Add(new List<string>() { anker, "","","","", txtRand, txtAchse, "","","","","", "","","","","" });
                        }
                        else
                        {
                            sammlung.Add(new List<string>() { anker, "","","","","","", txtAchse, txtRand, "","","","", "","","","" });
                        }
                        break;
                    case "links":
                        if (typ == "Rand_Achs")
                        {
                            sammlung.Add(new List<string>() { anker, "","","","","","","","", txtRand, txtAchse, "","","","","","" });
                        }
                        else
                        {
                            sammlung.Add(new List<string>() { anker, "","","","","","","","","","", txtAchse, txtRand, "","","","" });
                        }
                        break;
                    case "unten":
                        if (typ == "Rand_Achs")
                        {
                            sammlung.Add(new List<string>() { anker, "","","","","","","","","","","","", txtRand, txtAchse, "","" });
                        }
                        else
                        {
                            sammlung.Add(new List<string>() { anker, "","","","","","","","","","","","","","", txtAchse, txtRand });

                        }
                        break;
                }


            }
        }



        #endregion
    }
}
