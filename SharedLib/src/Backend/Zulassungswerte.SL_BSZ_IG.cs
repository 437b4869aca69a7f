using System;
using System.Collections.Generic;

namespace SharedLib.Backend
{
    /// <summary>
    /// Zulassungswerte eines Ankers
    /// </summary>
    public partial class Zulassungswerte
    {
        /// <summary>
        /// setzt die Zulassungswerte für SL
        /// </summary>
        private void setSL()
        {

            av_Nummer = "ETA-08/0230";
            av_EAD = "EAD 330232-00-0601";


            av_NummerUriMKTde = "https://anchors.example/wp-content/uploads/2024/01/zul_eta_sl_deu.pdf";

            av_NummerUriMKTen = "https://anchors.example/wp-content/uploads/2024/01/zul_eta_sl_eng.pdf";

            // Both lock-nut options are switched off for this anchor.
            property_AMohneKonterungMoeglich = false;
            property_AMKonterungAmBetonMoeglich = false;

            // Only list id 71000 gets mounting type 0; every other id gets 2.
            if (ankerListeId == 71000)
            {
                av_Montage = 0;
            }
            else
            {
                av_Montage = 2;
            }

            // The washer diameter is the same for every size and strength of this anchor.
            av_DurchmesserUScheibe = 25;


        }

        private void setBSZ_IG() // unverändert für hefMin = hef
        {
            av_Nummer = "ETA-25/0844";
            av_EAD = "EAD 330747-00-0601";

            // Empty links mean no approval document is linked for this anchor in either language.
            av_NummerUriMKTde = "";

            av_NummerUriMKTen = "";

            property_crackedConcrete = true;   // true = gerissen
            property_gapFilling = false;
            property_fire = true;               // Brandbeständigkeit
            type_ConcreteScrew = true;               // Betonschraube
            property_mehrfach = true;               // Mehrfachbefestigung möglich
            property_steelMehrfach = true;               // Nachweisvorschrift Stahlversagen bei Mehrfachbefestigung möglich
            property_diameterEinzel = false;              // für diesen Anker nur Mehrfachwerte vorhanden
            property_sizeMehrfach = true;               // Sondervorschrift wegen Achsabstand-Problem bei Mehrfachbefestigung
            property_AMohneKonterungMoeglich = true;           // OHNE Konterung gelten nur die max. N und V Werte
            property_AMKonterungAmBetonMoeglich = true;        // MIT Konterung gelten höhere max. N und V Werte
            property_Innengewinde = true;         // Ankerstange hat Innengewinde
            av_Montage = 1;

            // No default branch, so an id outside 1 to 3 leaves every value in this block as it
            // was before the call.
            switch (ankerDimensionId)          // 1 = M6, 2 = M8, 3 = M10
            {
                case 1:          // M6
                    av_MGewinde = 6;
                    av_dk = 7;
                    av_d0 = 8;       // Bohrernenndurchmesser
                    av_df_vm = 7;      // Durchgangsloch im Anbauteil bei vorher montiertem Baustahl
                    av_hef = 31;       // effektive Verankerungstiefe
                    av_h1 = 50;        // Mindestbohrlochtiefe
                    av_hnom = 40;      // Nominelle Einbindetiefe
                    av_Tinst = 4;	     // Montagedrehmoment
                    break;
                case 2:        // M8
                    av_MGewinde = 8;
                    av_dk = 9;
                    av_d0 = 10;      // Bohrernenndurchmesser
                    av_df_vm = 9;     // Durchgangsloch im Anbauteil bei vorher montiertem Baustahl
                    av_hef = 31;       // effektive Verankerungstiefe
                    av_h1 = 50;        // Mindestbohrlochtiefe
                    av_hnom = 40;      // Nominelle Einbindetiefe
                    av_Tinst = 8;      // Montagedrehmoment
                    break;
                case 3:         // M10
                    av_MGewinde = 10;
                    av_dk = 11;
                    av_d0 = 12;           // Bohrernenndurchmesser
                    av_df_vm = 12;        // Durchgangsloch im Anbauteil bei vorher montiertem Baustahl
                    av_hef = 30;          // effektive Verankerungstiefe
                    av_h1 = 50;           // Mindestbohrlochtiefe
                    av_hnom = 40;         // Nominelle Einbindetiefe
                    av_Tinst = 15;        // Montagedrehmoment
                    break;
            }


            av_Lig = 8;       // betrachtete Gewindelänge innen

            // Copied only after the size switch has set av_hef, so moving this line up would copy
            // a stale depth.
            av_hefMin = av_hef;   // hefMin wird gleich hef gesetzt

            // The through-hole always takes the premounted-part value here, so it must come after
            // the switch.
            av_df = av_df_vm;     // Durchgangsloch im Anbauteil
            // Cross-section from av_dk, so it must follow the size switch; for M8, dk = 9 gives
            // π/4 · 81 ≈ 63.6.
            av_As = Math.PI / 4 * Math.Pow(av_dk, 2);
            av_Fi = 1;                    // Faktor Brandversagen

            // Both pivot distances come from the size switch, so this step must follow it.
            av_dA_Anbauteil = av_MGewinde;     // Drehpunktabstand
            av_dA_Bohrloch = av_d0;

            // No default branch, so an unknown size id keeps earlier spacing, edge and thickness
            // values.
            switch (ankerDimensionId)     // Randabstände nach Tabelle 2 der ETA-25/0844
            {
                case 1:              // M6
                    av_smin = 30;       // Achsabstand
                    av_cmin = 40;       // Randabstand
                    av_hmin_std = 80;   // Mindestbauteildicke
                    break;
                case 2:              // M8, M10
                case 3:
                    av_smin = 40;       // Achsabstand      
                    av_cmin = 40;       // Randabstand
                    av_hmin_std = 80;   // Mindestbauteildicke
                    break;
            }

            // Takes the standard thickness just set, so it depends on the switch above.
            av_hmin = av_hmin_std;

            // Parameter für die statischen Berechnungen laut ETA-25/0844 Tab. 3 und Tab. 4
            av_gammaMsN = 1.5;
            av_gammaMsV = 1.25;
            av_gammaMsM = 1.25;

            // Only 480, 580 and 880 are handled; any other strength id leaves av_NRks, av_V0Rks
            // and av_M0Rks as they were.
            switch (ankerFestigkeitId)
            {
                case 480:              // rostfrei A4-40
                    switch (ankerDimensionId)
                    {
                        case 1:    //M6
                            av_NRks = 8;
                            av_V0Rks = 4;
                            av_M0Rks = 5;
                            break;
                        case 2:   // M8
                            av_NRks = 9.5;
                            av_V0Rks = 7.3;
                            av_M0Rks = 12.5;
                            break;
                        case 3:   // M10
                            av_NRks = 10;
                            av_V0Rks = 9;
                            av_M0Rks = 23.9;
                            break;
                    }
                    break;
                case 580:         // stainless A4-50
                    switch (ankerDimensionId)
                    {
                        case 1:    //M6
                            av_NRks = 8;
                            av_V0Rks = 5;
                            av_M0Rks = 6.3;
                            break;

                        case 2:   // M8
                            av_NRks = 9.5;
                            av_V0Rks = 7.5;
                            av_M0Rks = 15.4;
                            break;

                        case 3:   // M10
                            av_NRks = 10;
                            av_V0Rks = 9;
                            av_M0Rks = 23.9;
                            break;
                    }
                    break;
                case 880:       //  hochfester Stahl 8.8
                    switch (ankerDimensionId)
                    {
                        case 1:    //M6
                            av_NRks = 8;
                            av_V0Rks = 6;
                            av_M0Rks = 8.8;
                            break;
                        case 2:   // M8
                            av_NRks = 9.5;
                            av_V0Rks = 7.5;
                            av_M0Rks = 15.4;
                            break;
                        case 3:   // M10
                            av_NRks = 10;
                            av_V0Rks = 9;
                            av_M0Rks = 23.9;
                            break;
                    }
                    break;
            }

            av_k7 = 0.8;          // Faktor für Stahlversagen V

            // Reset to 1 first so the M10 override below cannot carry over into a later call for
            // another size.
            av_gammaInstN = 1;          // Montagebeiwert NRk

            if (ankerDimensionId == 3) // M10
            {
                av_gammaInstN = 1.2;
            }

            // Herausziehversagen
            av_NRkp_cr = new List<double> { 0 };  // Charakteristischer Wert für gerissenen Beton
            av_NRkp_ucr = new List<double> { 0 };  // Charakteristischer Wert für ungerissenen Beton

            // No default branch, so the zero lists and any earlier exponents stay for an unknown
            // size id.
            switch (ankerDimensionId)
            {
                case 1:          // M6    
                    av_NRkp_cr = new List<double> { 5.5 };           // Herausziehwiderstand bei gerissenem Beton in kN
                    av_powPsiC_cr = 0.209;                           // Exponent für Berechnung des Herausziehwiderstandes
                                                                     //                                                     psi_c: Faktor, der die Abnahme des 
                                                                     //                                                     charakteristischen Herausziehwiderstandes 
                                                                     //                                                     mit der Betonfestigkeitsklasse berücksichtigt
                    av_NRkp_ucr = new List<double> { 6.5 };          // Herausziehwiderstand bei ungerissenem Beton in kN
                    av_powPsiC_ucr = 0.213;                          // Exponent für Berechnung des Herausziehwiderstandes
                    break;
                case 2:       // M8
                    av_NRkp_cr = new List<double> { 6.5 };		       //6.5   kN
                    av_powPsiC_cr = 0.121;
                    av_NRkp_ucr = new List<double> { 8 };	           // 8   kN
                    av_powPsiC_ucr = 0.146;
                    break;
                case 3:       // M10
                    av_NRkp_cr = new List<double> { 4.5 };		       // 4.5   kN
                    av_powPsiC_cr = 0.281;
                    av_NRkp_ucr = new List<double> { 5.5 };	           // 5.5   kN
                    av_powPsiC_ucr = 0.147;
                    break;
            }

            property_Spalten2 = false;

            av_N0RkSp1_std = 0;          // Standardbemessung mit c = hef
            av_ccrSp1_std = 100;            // Randabstand für Bemessung ohne Spaltversagen mit ungünstig angenommenem hef
            av_k8 = 1;         // Faktor für Splitbelastung

            // Derived from values the size switch sets, so these lines must stay below it.
            av_lf = av_hnom;
            av_dnom = av_d0;

            // Each list holds four values; lists at the same index across these tables are read
            // together, so all must keep the same length and order.
            switch (ankerDimensionId)            // Faktoren für reduzierte Versagenslasten im Brandfall der Tabelle C3
            {
                case 1:  // M6
                    av_NRksfi = new List<double> { 1.01, 0.77, 0.54, 0.43 };
                    av_M0Rksfi = new List<double> { 0.63, 0.49, 0.34, 0.27 };
                    break;
                case 2:  // M8
                    av_NRksfi = new List<double> { 2.11, 1.58, 1.05, 0.79 };
                    av_M0Rksfi = new List<double> { 1.81, 1.36, 0.91, 0.68 };
                    break;
                case 3:  // M10
                    av_NRksfi = new List<double> { 3.92, 2.86, 1.81, 1.28 };
                    av_M0Rksfi = new List<double> { 4.28, 3.12, 1.97, 1.39 };
                    break;
            }
            // Both fields now hold the same List instance, so changing an entry through either
            // field changes the other.
            av_VRksfi = av_NRksfi;

            // Four entries per list, in the same order as the steel values above.
            switch (ankerDimensionId)       // Faktoren für reduzierten Herausziehwiderstand und Einzelpressung im Brandfall Tabelle C4
            {
                case 1:
                    av_NRkp_fi = new List<double> { 1.38, 1.38, 1.38, 1.1 };
                    av_N0Rkc_fi = new List<double> { 0.9, 0.9, 0.9, 0.7 };

                    break;
                case 2:
                    av_NRkp_fi = new List<double> { 1.63, 1.63, 1.63, 1.3 };
                    av_N0Rkc_fi = new List<double> { 0.9, 0.9, 0.9, 0.7 };
                    break;
                case 3:
                    av_NRkp_fi = new List<double> { 1.13, 1.13, 1.13, 0.9 };
                    av_N0Rkc_fi = new List<double> { 0.8, 0.8, 0.8, 0.7 };
                    break;
            }

            // Both use av_hef, so they must follow the size switch; for M6 and M8, hef = 31 gives
            // scrfi = 124 and ccrfi = 62, and for M10, hef = 30 gives 120 and 60.
            av_scrfi = 4 * av_hef;          // Faktor für die Berechnung des Achsabstandes im Brandfall Tabelle C2
            av_ccrfi = 2 * av_hef;          // Faktor für die Berechnung des Randabstandes im Brandfall Tabelle C2
        }



    }
}
