/*
 * Checks the spacing between anchors and each anchor's distance to the concrete edges against the
 * values of the selected anchor, and computes spacing or edge distance from the other by linear
 * interpolation. The check methods write their results into shared view-model state rather than
 * only returning them: status codes such as StatusAchsabstand and StatusRandabstand, message
 * entries in MeldungenListeAbt and FehlerListe, and names of input fields to mark red. Message
 * code 30 marks a shortfall that makes the check return false. Code 10 marks a lesser shortfall
 * and is written to both lists. checkBrandRand starts from the StatusRandabstand value that
 * checkMindestRandabstand sets.
 */
using System;
using System.Linq;
using SharedLib.Backend;
using SharedLib.Statics;
using SharedLib.Calculation;
using SharedLib.ViewModels;

namespace SharedLib.Calculation
{
    /// <summary>
    /// Kontrolle. Statische Klasse mit den verschiedenen Kontroll-Algorithmen hinsichtlich der Anforderungen des Eurocodes.
    /// </summary>
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// Rebuilds each anchor's distance list from the anchor positions, then tests the entered
        /// spacings in Achsabstaende_sx and Achsabstaende_sy against Av_smin. A value below Av_smin
        /// turns the spacing status red. The method returns false only when a value is also below
        /// the hard threshold Hartkommazahl_0.
        /// </summary>
        private static Boolean checkMindestAchsabstand_std()
        {
            Boolean fit_Achsabstaende_it = true; //Return-Modifikor
            double Mindest_Achsabstand = sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin;
            // Without the intern flag the hard threshold equals the minimum, so every spacing
            // below Av_smin counts as a hard failure (code 30). With the flag it becomes Av_d0. If
            // Av_d0 is smaller than Av_smin, a value between the two yields code 10 and does not
            // fail the check.
            double Hartkommazahl_0 = Mindest_Achsabstand;


            if (AppStatics.intern)
            {
                Hartkommazahl_0 = sharedMainWindow.mainViewModel.SelectedAnchor.Av_d0;
            }

            //Listen Duebelwerte löschen. Die Liste besteht aus Duebelobjekten, die jeweils die Randabstände jedes einzelnen Dübels zu
            // den jeweiligen Achsabständen enthalten.
            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                // The lists are cleared first because the inner loop only appends. Without this,
                // each call would add another n entries per anchor.
                mvm.DuebelListe[i].Achsabstaende.Clear();
                mvm.DuebelListe[i].ReqAchsRandrechts.Clear();
                mvm.DuebelListe[i].ReqAchsRandoben.Clear();
                mvm.DuebelListe[i].ReqAchsRandlinks.Clear();
                mvm.DuebelListe[i].ReqAchsRandunten.Clear();

                //..............................................................................................................................
                for (int j = 0; j < mvm.DuebelListe.Count; j++)
                {
                    // The inner loop also runs for j == i, so each anchor's list holds n entries:
                    // its distance to every anchor in list order, with 0 at its own index. The
                    // distance is measured in the X–Z plane. For example, anchors at (0,0) and
                    // (30,40) are 50 apart.
                    double myCoordx = mvm.DuebelListe[i].MyPosition.X;
                    double myCoordz = mvm.DuebelListe[i].MyPosition.Z;

                    double coordx = mvm.DuebelListe[j].MyPosition.X;
                    double coordz = mvm.DuebelListe[j].MyPosition.Z;

                    //Satz des Pytagoras
                    double achsabstand_act = Math.Sqrt(Math.Pow(coordz - myCoordz, 2) + Math.Pow(coordx - myCoordx, 2));
                    
                    //Hinzufügen des Achsabstandes
                    mvm.DuebelListe[i].Achsabstaende.Add(achsabstand_act);
                    // Zero placeholders keep the four required-distance lists the same length as
                    // Achsabstaende, so index j means the same anchor in all five lists.
                    mvm.DuebelListe[i].ReqAchsRandlinks.Add(0);
                    mvm.DuebelListe[i].ReqAchsRandrechts.Add(0);
                    mvm.DuebelListe[i].ReqAchsRandoben.Add(0);
                    mvm.DuebelListe[i].ReqAchsRandunten.Add(0);
                }

                //..............................................................................................................................
            }

            // 0 means no shortfall in that direction, 10 means below the minimum but not below the
            // hard threshold, and 30 means below the hard threshold.
            int iPh1sx = 0; // Status in Phase 1 x_richtung
            int iPh1sy = 0; // Status in Phase 1 y_richtung
            // Index 0 is skipped, so only entries from 1 upward are tested. The field name built
            // below uses the same index i.
            for (int i = 1; i < ivm.Achsabstaende_sx.Count(); i++)
            {
                if (ivm.Achsabstaende_sx[i] < Mindest_Achsabstand)
                {
                    mvm.StatusAchsabstand = 2;     // rot

                    // Each entry below the minimum overwrites iPh1sx, so it ends with the code of
                    // the last such entry. fit_Achsabstaende_it, once false, stays false.
                    if (ivm.Achsabstaende_sx[i] < Hartkommazahl_0)
                    {
                        fit_Achsabstaende_it = false;
                        iPh1sx = 30; // Status in Phase 1 x_richtung
                    }
                    else
                    {
                        iPh1sx = 10; // Status in Phase 1 x_richtung
                    }

                    // One field name is added for each entry below the minimum. Several entries in
                    // one direction can therefore mark several fields.
                    sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sx" + i);
                }
            }

            for (int i = 1; i < ivm.Achsabstaende_sy.Count(); i++)
            {
                if (ivm.Achsabstaende_sy[i] < Mindest_Achsabstand)
                {
                    mvm.StatusAchsabstand = 2;

                    if (ivm.Achsabstaende_sy[i] < Hartkommazahl_0)
                    {
                        iPh1sy = 30; // Status in Phase 1 y_richtung
                        fit_Achsabstaende_it = false;
                    }
                    else
                    {
                        iPh1sy = 10; // Status in Phase 1 y_richtung
                    }

                    sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Text_achs_sy" + i);
                }
            }

            // At most one message is written per direction. Code 30 goes only to
            // MeldungenListeAbt. Code 10 goes to MeldungenListeAbt and also to FehlerListe.
            if (iPh1sx == 30) // Status in Phase 1 x_richtung
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "xRicht", "Achsabstand_zu_klein!", "Mindestwert_mm::" + Mindest_Achsabstand.ToString()));
            }
            else if (iPh1sx == 10) // Status in Phase 1 x_richtung
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "xRicht", "Achsabstand_zu_klein!", "Mindestwert_mm::" + Mindest_Achsabstand.ToString()));
                sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "xRicht", false, "Achsabstand_zu_klein!", false, "Mindestwert_mm::" + Mindest_Achsabstand.ToString()));
            }

            // The y direction follows the same rule as the x direction above, using its own status
            // iPh1sy.
            if (iPh1sy == 30) // Status in Phase 1 y_richtung
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "yRicht", "Achsabstand_zu_klein!", "Mindestwert_mm::" + Mindest_Achsabstand.ToString()));
            }

            else if (iPh1sy == 10) // Status in Phase 1 y_richtung
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "yRicht", "Achsabstand_zu_klein!", "Mindestwert_mm::" + Mindest_Achsabstand.ToString()));
                sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "yRicht", false, "Achsabstand_zu_klein!", false, "Mindestwert_mm::" + Mindest_Achsabstand.ToString()));
            }
            return fit_Achsabstaende_it;
        }

        /// <summary>
        /// Tests edge distances against the larger minimum that applies under fire exposure. It
        /// sets StatusRandabstandBrand, and on a shortfall it adds one code-30 message to the
        /// passed result view model.
        /// </summary>
        private static Boolean checkBrandRand(ref ErgebnisViewModel evm)
        {
            Boolean status = true;
            // For any action other than Id 2, the method returns true without touching
            // StatusRandabstandBrand.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id != 2)
            {
                return status; 
            }
            double mindestAbstand;
            // The fire status starts from the current regular edge status. A red regular status
            // set by checkMindestRandabstand therefore carries over even when every fire distance
            // is met.
            mvm.StatusRandabstandBrand = mvm.StatusRandabstand;
            // When Id is 0, the copied status stays as it is and the method returns true. Only
            // other Ids reach the fire distance test.
            if (ivm.SelectedBrandEinseitig.Id == 0)
            {
                return status;
            }
            else
            {
                // Mindestrandabstand bei Brandeinwirkung Fall b) ist der größere Wert aus den beiden Bedingungen
                mindestAbstand = Math.Max(300, 2 * sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                //re rechts
                if (ivm.RandRechtsChecked == true)
                {
                    // mindestAbstand is the larger of 300 and twice Av_hef. For example, hef 120
                    // gives 300 and hef 200 gives 400. The same value is used for all four edges.
                    int anzahlDuebel = sharedMainWindow.mainViewModel.DuebelListe.Count();   // Anzahl der Dübel 
                    double randkante = 0;
                    for (int j = 0; j < anzahlDuebel; j++)
                    {
                        randkante = sharedMainWindow.mainViewModel.DuebelListe[j].RandRechts;
                        // The comparison is strict, so a distance equal to the minimum passes.
                        // There is no early exit, so every anchor on every checked edge is
                        // scanned.
                        if (randkante < mindestAbstand)
                        {
                            mvm.StatusRandabstandBrand = 2;
                            status = false;
                        }
                    }
                }

                //re links
                if (ivm.RandLinksChecked == true)
                {
                    int anzahlDuebel = sharedMainWindow.mainViewModel.DuebelListe.Count();   // Anzahl der Dübel 
                    double randkante = 0;
                    for (int j = 0; j < anzahlDuebel; j++)
                    {
                        randkante = sharedMainWindow.mainViewModel.DuebelListe[j].RandLinks;
                        if (randkante < mindestAbstand)
                        {
                            mvm.StatusRandabstandBrand = 2;
                            status = false;
                        }
                    }
                }

                //re oben
                if (ivm.RandObenChecked == true)
                {
                    int anzahlDuebel = sharedMainWindow.mainViewModel.DuebelListe.Count();   // Anzahl der Dübel 
                    double randkante = 0;
                    for (int j = 0; j < anzahlDuebel; j++)
                    {
                        randkante = sharedMainWindow.mainViewModel.DuebelListe[j].RandOben;
                        if (randkante < mindestAbstand)
                        {
                            mvm.StatusRandabstandBrand = 2;
                            status = false;
                        }
                    }
                }

                //re unten
                if (ivm.RandUntenChecked == true)
                {
                    int anzahlDuebel = sharedMainWindow.mainViewModel.DuebelListe.Count();   // Anzahl der Dübel 
                    double randkante = 0;
                    for (int j = 0; j < anzahlDuebel; j++)
                    {
                        randkante = sharedMainWindow.mainViewModel.DuebelListe[j].RandUnten;
                        if (randkante < mindestAbstand)
                        {
                            mvm.StatusRandabstandBrand = 2;
                            status = false;
                        }
                    }
                }
            }

            // Only one message is added, however many edges or anchors fall short. The value after
            // "::" is the fire minimum computed above.
            if (status == false)
                evm.MeldungenListe.Add(new Meldungen(30, "Mindestens_ein_Duebel_unterschreitet_den_erforderlichen_Randabstand_c=[placeholder]mm_bei_mehrseitiger_Brandbeanspruchung!::" + mindestAbstand.ToString(), "", ""));
           
            return status;
        }

        /// <summary>
        /// Finds the applicable minimum edge distance, stores it in mindestRandabstand, and tests
        /// each checked edge. For each edge with a shortfall, it lists the anchors involved and
        /// chooses code 30 or 10 from the smallest distance found. The method returns false if any
        /// edge has a code-30 shortfall.
        /// </summary>
        private static Boolean checkMindestRandabstand()
        {
            Boolean fit_Abstaende = true;       //Return-Funktion
            double RegularRandabstand = sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin;
            // Only these two anchor type IDs can have their minimum edge distance replaced. All
            // others use Av_cmin unchanged.
            if (ivm.SelectedAnchorType.AnkerID == 21000 || ivm.SelectedAnchorType.AnkerID == 22000)
            {
                // getFlaeche_Aspef is called with 0.0 and the current minimum edge distance, and
                // its result is compared with a required value from the anchor data.
                Double diff3 = getFlaeche_Aspef(0.0, RegularRandabstand);
                double ZusatzRRandbA = sharedMainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_g;
                // Id 1 selects the Av_Apr_req_u requirement. Every other concrete state keeps
                // Av_Apr_req_g.
                if (ivm.SelectedBetonZustand.Id == 1) //Gerissen
                {
                    ZusatzRRandbA = sharedMainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_u;
                }

                // When the computed value is below the requirement, the minimum edge distance
                // becomes the result of getRandabstand(0).
                if (diff3 < ZusatzRRandbA)
                {
                    RegularRandabstand = getRandabstand(0);
                }
            }

            // The chosen value is kept in the static field mindestRandabstand, so other code in
            // the class can read it after this call.
            mindestRandabstand = RegularRandabstand;
            double Hartkommazahl_0 = RegularRandabstand;
            // With the intern flag, the hard threshold is half of Av_d0. Otherwise it equals the
            // minimum, so every shortfall is a code-30 failure.
            if (AppStatics.intern)
                Hartkommazahl_0 = sharedMainWindow.mainViewModel.SelectedAnchor.Av_d0 / 2;

            if (ivm.RandRechtsChecked == true)
            {
                //Für Mehrfachbefestigung check, ob das Array von Dübeln nicht den Randabstand überschreitet
                string duebelnummer = "";
                // The search starts at positive infinity, so the first anchor below the minimum
                // always becomes the smallest value.
                double minRandunterschreitung = double.PositiveInfinity;
                for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    if (sharedMainWindow.mainViewModel.DuebelListe[i].RandRechts < RegularRandabstand)
                    {
                        // Anchor numbers are joined in list order. For example, anchors 1 and 3
                        // below the minimum give "1, 3", and this text goes into every message for
                        // this edge.
                        if (duebelnummer == "")
                            duebelnummer = sharedMainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString() ?? "";
                        else
                            duebelnummer += ", " + sharedMainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString();

                        if (sharedMainWindow.mainViewModel.DuebelListe[i].RandRechts < minRandunterschreitung)
                        {
                            minRandunterschreitung = sharedMainWindow.mainViewModel.DuebelListe[i].RandRechts;
                        }
                    }
                }

                // A non-empty number list means at least one anchor on this edge is below the
                // minimum.
                if(duebelnummer != "")
                {
                    mvm.StatusRandabstand = 2;

                    // Only the smallest distance on the edge decides the code. For example, with
                    // minimum 50, hard threshold 40 and distances 45 and 38, the result is code 30
                    // and a false return.
                    if (minRandunterschreitung < Hartkommazahl_0)
                    {
                        // Under fire exposure with Id 1, the message value carries both the
                        // regular minimum and the fire minimum, in segments tagged [1] and [2].
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 1) //Brand, hot[1]
                        {
                            double mindestAbstand_Brand = Math.Max(300, 2 * sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + duebelnummer.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cx+", "Mindestwert_mm_hot[1]" + RegularRandabstand.ToString() + "[/1][2]" + mindestAbstand_Brand.ToString() + "[/2]"));
                        }
                        else
                        {
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + duebelnummer.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cx+", "Mindestwert_mm::" + RegularRandabstand.ToString()));
                        }
                        fit_Abstaende = false;
                    }
                    else
                    {
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 1) //Brand, hot[1]
                        {
                            double mindestAbstand_Brand = Math.Max(300, 2 * sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelnummer.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cx+", "Mindestwert_mm_hot[1]" + RegularRandabstand.ToString() + "[/1][2]" + mindestAbstand_Brand.ToString() + "[/2]"));
                        }
                        else
                        {
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelnummer.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cx+", "Mindestwert_mm::" + RegularRandabstand.ToString()));
                        }
                        // The FehlerListe entry always uses the plain minimum text, even in the
                        // fire case.
                        sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelnummer.ToString(), false, "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cx+", false, "Mindestwert_mm::" + RegularRandabstand.ToString()));
                    }
                    // The field is marked once per edge, whether the code is 10 or 30.
                    sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("RandCxPlusText");
                }
            }
            //re links
            if (ivm.RandLinksChecked == true)
            {
                //Für Mehrfachbefestigung check, ob das Array von Dübeln nicht den Randabstand überschreitet
                string duebelnummer = "";
                // The left edge is checked the same way as the right edge, using RandLinks,
                // direction tag cx- and field RandCxMinusText.
                double minRandunterschreitung = double.PositiveInfinity;
                for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    if (sharedMainWindow.mainViewModel.DuebelListe[i].RandLinks < RegularRandabstand)
                    {
                        if (duebelnummer == "")
                            duebelnummer = sharedMainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString() ?? "";
                        else
                            duebelnummer += ", " + sharedMainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString();

                        if (sharedMainWindow.mainViewModel.DuebelListe[i].RandLinks < minRandunterschreitung)
                        {
                            minRandunterschreitung = sharedMainWindow.mainViewModel.DuebelListe[i].RandLinks;
                        }
                    }
                }

                if (duebelnummer != "")
                {
                    mvm.StatusRandabstand = 2;

                    if (minRandunterschreitung < Hartkommazahl_0)
                    {
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 1) //Brand, hot[1]
                        {
                            double mindestAbstand_Brand = Math.Max(300, 2 * sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + duebelnummer.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cx-", "Mindestwert_mm_hot[1]" + RegularRandabstand.ToString() + "[/1][2]" + mindestAbstand_Brand.ToString() + "[/2]"));
                        }
                        else
                        {
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + duebelnummer.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cx-", "Mindestwert_mm::" + RegularRandabstand.ToString()));
                        }
                        fit_Abstaende = false;
                    }
                    else
                    {
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 1) //Brand, hot[1]
                        {
                            double mindestAbstand_Brand = Math.Max(300, 2 * sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelnummer.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cx-", "Mindestwert_mm_hot[1]" + RegularRandabstand.ToString() + "[/1][2]" + mindestAbstand_Brand.ToString() + "[/2]"));
                        }
                        else
                        {
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelnummer.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cx-", "Mindestwert_mm::" + RegularRandabstand.ToString()));
                        }
                        sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelnummer.ToString(), false, "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cx-", false, "Mindestwert_mm::" + RegularRandabstand.ToString()));
                    }
                    sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("RandCxMinusText");
                }
            }
            // The top edge is checked the same way, using RandOben, direction tag cy+ and field
            // RandCyPlusText.
            if (ivm.RandObenChecked == true)
            {
                string duebelnummer = "";
                double minRandunterschreitung = double.PositiveInfinity;
                for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    if (sharedMainWindow.mainViewModel.DuebelListe[i].RandOben < RegularRandabstand)
                    {
                        if (duebelnummer == "")
                            duebelnummer = sharedMainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString() ?? "";
                        else
                            duebelnummer += ", " + sharedMainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString();

                        if (sharedMainWindow.mainViewModel.DuebelListe[i].RandOben < minRandunterschreitung)
                        {
                            minRandunterschreitung = sharedMainWindow.mainViewModel.DuebelListe[i].RandOben;
                        }
                    }
                }

                if (duebelnummer != "")
                {
                    mvm.StatusRandabstand = 2;
                    if (minRandunterschreitung < Hartkommazahl_0)
                    {
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 1) //Brand, hot[1]
                        {
                            double mindestAbstand_Brand = Math.Max(300, 2 * sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + duebelnummer.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cy+", "Mindestwert_mm_hot[1]" + RegularRandabstand.ToString() + "[/1][2]" + mindestAbstand_Brand.ToString() + "[/2]"));
                        }
                        else
                        {
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + duebelnummer.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cy+", "Mindestwert_mm::" + RegularRandabstand.ToString()));
                        }
                        fit_Abstaende = false;
                    }
                    else
                    {
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 1) //Brand, hot[1]
                        {
                            double mindestAbstand_Brand = Math.Max(300, 2 * sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelnummer.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cy+", "Mindestwert_mm_hot[1]" + RegularRandabstand.ToString() + "[/1][2]" + mindestAbstand_Brand.ToString() + "[/2]"));
                        }
                        else
                        {
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelnummer.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cy+", "Mindestwert_mm::" + RegularRandabstand.ToString()));
                        }
                        sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelnummer.ToString(), false, "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cy+", false, "Mindestwert_mm::" + RegularRandabstand.ToString()));
                    }
                    sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("RandCyPlusText");
                }
            }
            // The bottom edge is checked the same way, using RandUnten, direction tag cy- and
            // field RandCyMinusText.
            if (ivm.RandUntenChecked == true)
            {
                string duebelnummer = "";
                double minRandunterschreitung = double.PositiveInfinity;
                for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    if (sharedMainWindow.mainViewModel.DuebelListe[i].RandUnten < RegularRandabstand)
                    {
                        if (duebelnummer == "")
                            duebelnummer = sharedMainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString() ?? "";
                        else
                            duebelnummer += ", " + sharedMainWindow.mainViewModel.DuebelListe[i].DuebelNummer.ToString();

                        if (sharedMainWindow.mainViewModel.DuebelListe[i].RandUnten < minRandunterschreitung)
                        {
                            minRandunterschreitung = sharedMainWindow.mainViewModel.DuebelListe[i].RandUnten;
                        }
                    }
                }

                if (duebelnummer != "")
                {
                    mvm.StatusRandabstand = 2;

                    if (minRandunterschreitung < Hartkommazahl_0)
                    {
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 1) //Brand, hot[1]
                        {
                            double mindestAbstand_Brand = Math.Max(300, 2 * sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + duebelnummer.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cy-", "Mindestwert_mm_hot[1]" + RegularRandabstand.ToString() + "[/1][2]" + mindestAbstand_Brand.ToString() + "[/2]"));
                        }
                        else
                        {
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(30, "Anker_Nr_ph::" + duebelnummer.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cy-", "Mindestwert_mm::" + RegularRandabstand.ToString()));
                        }
                        fit_Abstaende = false;
                    }
                    else
                    {
                        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 1) //Brand, hot[1]
                        {
                            double mindestAbstand_Brand = Math.Max(300, 2 * sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelnummer.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cy-", "Mindestwert_mm_hot[1]" + RegularRandabstand.ToString() + "[/1][2]" + mindestAbstand_Brand.ToString() + "[/2]"));
                        }
                        else
                        {
                            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelnummer.ToString(), "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cy-", "Mindestwert_mm::" + RegularRandabstand.ToString()));
                        }
                        sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + duebelnummer.ToString(), false, "Der_Abstand_zwischen_Anker_und_Betonrand_xxx_ist_zu_klein!::cy-", false, "Mindestwert_mm::" + RegularRandabstand.ToString()));
                    }
                    sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("RandCyMinusText");
                }
            }
            return fit_Abstaende;
        }

        /// <summary>
        /// Finds the smallest distance from any anchor to any checked edge. If that distance is
        /// below Av_cmin1, it adds a code-1 note that edge reinforcement is required. This method
        /// never changes a status and returns nothing.
        /// </summary>
        private static void checkRandkondition()
        {
            double part_Randabstand1 = sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin1;
            // If no edge is checked or the list has no anchors, the value stays at positive
            // infinity and no note is added.
            double Hartkommazahl_c1 = double.PositiveInfinity;

            //Cycle through all Duebels
            for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
            {
                if (ivm.RandRechtsChecked && sharedMainWindow.mainViewModel.DuebelListe[i].RandRechts < Hartkommazahl_c1)
                {
                    Hartkommazahl_c1 = sharedMainWindow.mainViewModel.DuebelListe[i].RandRechts;
                }
                if (ivm.RandLinksChecked && sharedMainWindow.mainViewModel.DuebelListe[i].RandLinks < Hartkommazahl_c1)
                {
                    Hartkommazahl_c1 = sharedMainWindow.mainViewModel.DuebelListe[i].RandLinks;
                }
                if (ivm.RandObenChecked && sharedMainWindow.mainViewModel.DuebelListe[i].RandOben < Hartkommazahl_c1)
                {
                    Hartkommazahl_c1 = sharedMainWindow.mainViewModel.DuebelListe[i].RandOben;
                }
                if (ivm.RandUntenChecked && sharedMainWindow.mainViewModel.DuebelListe[i].RandUnten < Hartkommazahl_c1)
                {
                    Hartkommazahl_c1 = sharedMainWindow.mainViewModel.DuebelListe[i].RandUnten;
                }
            }

            string String_OutputR_minor = "c < " + part_Randabstand1.ToString() + " mm";
            // For example, with Av_cmin1 = 100 and a smallest distance of 80, the note is added
            // with "c < 100 mm". A distance of exactly 100 adds nothing.
            if (Hartkommazahl_c1 < part_Randabstand1)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1, "Bei_einem_Randabstand_c_xxx_ist_eine_Randbewehrung_d8mm_erforderlich.::" + String_OutputR_minor, false, "", true, ""));
            }
        }

        /// <summary>
        /// Returns the minimum spacing allowed for a given edge distance. The result follows a
        /// straight line from (Av_cmin, Av_s) to (Av_c, Av_smin) and is Av_smin at or beyond Av_c.
        /// </summary>
        private static double interpolierterAchsabstand(double randabstand)
        {
            double default_achsabstand1 = sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin;
            // At or beyond the characteristic edge distance Av_c, the smallest spacing Av_smin
            // applies.
            if (randabstand >= sharedMainWindow.mainViewModel.SelectedAnchor.Av_c)  //Duebel_Randabstand >= ccr
            {
                return default_achsabstand1;
            }
            else
            {
                // This guard prevents a division by zero or a negative slope. If Av_c is not
                // greater than Av_cmin, the method returns Av_smin for every edge distance.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_c - sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin > 0)
                {
                    // For example, with smin 50, s 100, cmin 50 and c 100, the slope m is 1. An
                    // edge distance of 75 gives 50 + 1·25 = 75, and 50 gives 100. Values below
                    // Av_cmin are not clamped and give more than Av_s. The result is rounded to 4
                    // decimals.
                    double m = (sharedMainWindow.mainViewModel.SelectedAnchor.Av_s - sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin) / (sharedMainWindow.mainViewModel.SelectedAnchor.Av_c - sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin);
                    default_achsabstand1 = Math.Round(sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin + m * (sharedMainWindow.mainViewModel.SelectedAnchor.Av_c - randabstand), 4);
                }
            }
            return default_achsabstand1;
        }

        /// <summary>
        /// Returns the minimum edge distance for a given spacing. It uses the same line as
        /// interpolierterAchsabstand with the axes swapped, from (Av_smin, Av_c) to (Av_s,
        /// Av_cmin), and returns Av_cmin at or beyond Av_s.
        /// </summary>
        private static double interpolierterRandabstand(double achsabstand)
        {
            double default_rand_Entfernung = sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin;
            if (achsabstand >= sharedMainWindow.mainViewModel.SelectedAnchor.Av_s)
            {
                return default_rand_Entfernung;
            }
            else
            {
                // If Av_s is not greater than Av_smin, the division is skipped and Av_cmin is
                // returned for every spacing.
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_s - sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin > 0)
                {
                    // For example, with smin 50, s 100, cmin 50 and c 100, the slope m is 1. A
                    // spacing of 75 gives 100 + 1·(50 − 75) = 75, and 50 gives 100. Spacings below
                    // Av_smin are not clamped and give more than Av_c.
                    double m = (sharedMainWindow.mainViewModel.SelectedAnchor.Av_c - sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin) / (sharedMainWindow.mainViewModel.SelectedAnchor.Av_s - sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin);
                    // Unlike the spacing interpolation, which uses Math.Round, this result is
                    // passed to roundUp with 1 as its second argument.
                    default_rand_Entfernung = roundUp(sharedMainWindow.mainViewModel.SelectedAnchor.Av_c + m * (sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin - achsabstand), 1);
                }
            }
            return default_rand_Entfernung;
        }
    }
}
