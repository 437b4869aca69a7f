/*
 * Fills the approval data of a partial Zulassungswerte object for three chemical anchor variants,
 * one method each: setVMUplus_IG, setVMUplus_Bst and setV_A. Each writes approval identifiers,
 * capability flags, minimum spacing and edge distances, bond strength tables and partial safety
 * factors into av_ and property_ fields, chosen mainly by ankerDimensionId. Both VMUplus methods
 * set flags, then call getWerte_IG or getWerte_Bst, and only afterwards read or overwrite fields
 * such as av_d0, Av_hef, av_MGewinde and av_NRks, so that call must stay ahead of the code that
 * uses those fields. setV_A takes no such call and keeps every size-dependent value in its own
 * tables for ids 1 to 6. All three read the drilling method from
 * sharedMainWindow.mainViewModel.InputViewModel and can reset Bohrertyp on the main view model;
 * the VMUplus methods also read the hole type and Fck, while setV_A reads GapFilled.
 */
using SharedLib.Statics;
using System;
using System.Linq;
using System.Windows.Media.Media3D;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Sets the values for the VMUplus internal-thread variant. Ids 10 to 15 share their tables
        /// with lower ids (10 with 1 and 2, 11 with 3 and 4, 12 with 5 and 6, 13 with 7, 14 with 8,
        /// 15 with 9), but only ids 10 to 19 get a variable anchorage depth.
        /// </summary>
        private void setVMUplus_IG()
        {
            // AppStatics.firma equal to 1 selects the first approval number and its document
            // links, and any other value selects the second set; the EAD text is the same in both
            // branches.
            if (AppStatics.firma == 1)
            {
                av_Nummer = "ETA-15/0270";
                av_EAD = "EAD 330499-01-0601 (04/2020)";
                av_NummerUriMKTde = "https://de.eltano.example/fast/600/ZUL_DIBt_ETA_DE_VMU_PLUS_BETON_10011_15_0270_211217.pdf";
                av_NummerUriMKTen = "https://www.eltano.example/fast/600/ZUL_DIBt_ETA_DE_VMU_PLUS_BETON_10011_15_0270_211217.pdf";
            }
            else
            {
                av_Nummer = "ETA-11/0415";
                av_EAD = "EAD 330499-01-0601 (04/2020)";
                av_NummerUriMKTde = "https://selranex.example/wp-content/uploads/2024/01/zul_eta_vmuplus_de.pdf";
                av_NummerUriMKTen = "https://selranex.example/wp-content/uploads/2024/01/zul_eta_vmuplus_eng.pdf";
            }
            // These flags are written before getWerte_IG runs, so anything that call sets on the
            // same fields takes precedence.
            type_ChemicalAnchor = true;
            property_crackedConcrete = true;
            property_OhneReinigung = false;
            property_tieferSetzen = false;


            // Drilling method Id 0 forces av_Autobohrer and the main view model's Bohrertyp to 0.
            // This writes shared UI state outside this object, so a caller that reads Bohrertyp
            // sees the reset right away.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                sharedMainWindow.mainViewModel.Bohrertyp = 0;
            }
            // The cleaning method and assembly code are fixed to 1 here, whatever the user
            // selected.
            av_ReingungsMethode = 1;
            av_Montage = 1;

            /*
             * Setversenkung muss mindestens Lc, min = hef,min + 30 mm sein
             * --> automatisch vorhanden, da hmin angepasst wird.
             */

            property_tieferSetzen = false;

            // Only ids 10 through 19 switch the variable anchorage depth on. For other ids this
            // method does not touch the flag, so it keeps the value it had before.
            if (ankerDimensionId > 9 && ankerDimensionId < 20)
            {
                property_variableAnchorageDepth = true;
            }

            property_Innengewinde = true;

            // The flag is switched off for ids 7 to 9 here and for every id above 12 in the next
            // check. Ids 1 to 6 and 10 to 12 keep whatever value they had.
            if (ankerDimensionId > 6 && ankerDimensionId < 10)
            {
                property_wassergefuellteBohrloecher = false;
            }

            if (ankerDimensionId > 12)
            {
                property_wassergefuellteBohrloecher = false;
            }

            // Every value read from here on (av_MGewinde, Av_hef, av_hefMin, av_d0) is read after
            // getWerte_IG returns, so what that call leaves in those fields drives the gap filling
            // and minimum thickness below.
            getWerte_IG();



            // Gap filling is enabled for every thread size except av_MGewinde 6.
            if (av_MGewinde != 6)
            {
                property_gapFilling = true;
            }

            // Ids 7 and 13 get av_d0 = 24. This must happen before the minimum thickness formula,
            // which uses av_d0.
            if(ankerDimensionId == 7 || ankerDimensionId == 13)
            {
                av_d0 = 24;
            }



            // Smaller sizes take at least 100 or Av_hef + 30. For example, Av_hef 60 gives
            // max(100, 90) = 100, and Av_hef 90 gives 120.
            if (ankerDimensionId <= 4 || ankerDimensionId == 10 || ankerDimensionId == 11)
            {
                av_hmin_std = Math.Max(100, Av_hef + 30);
            }
            else
            {
                // Equal to 2 * av_d0 plus the larger of Av_hef and av_hefMin. For example, Av_hef
                // 125, av_hefMin 100 and av_d0 24 give max(173, 148) = 173.
                av_hmin_std = Math.Max(Av_hef + 2 * av_d0, av_hefMin + 2 * av_d0);
            }
            

            // av_hmin starts equal to the standard minimum, so any later change to av_hmin does
            // not alter av_hmin_std.
            av_hmin = av_hmin_std;
            // Spacing and edge minima are equal for each size. For example, id 11 falls with 3 and
            // 4 and gets 60 for both.
            switch (ankerDimensionId)
            {
                case 1: //M8
                case 2: //M10
                case 10:
                    av_smin = 50;
                    av_cmin = 50;
                    break;
                case 3: //M12
                case 4: //M16
                case 11:
                    av_smin = 60;
                    av_cmin = 60;
                    break;
                case 5: //M20
                case 6: //M24
                case 12:
                    av_smin = 80;
                    av_cmin = 80;
                    break;
                case 7: //M27
                case 13:
                    av_smin = 100;
                    av_cmin = 100;
                    break;
                case 8: //M30
                case 14:
                    av_smin = 120;
                    av_cmin = 120;
                    break;
                case 9: //M33
                case 15:
                    av_smin = 150;
                    av_cmin = 150;
                    break;
            }

            // The bond strength arrays below hold three entries each, lined up by index with these
            // av_LTemp and av_KTemp pairs.
            av_LTemp = [24, 50, 72];
            av_KTemp = [40, 80, 120];

            // Hole type 2 uses the smaller bond values and av_gammaInstN 1.4. All other hole types
            // share one table with 1.2.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2) // 2 Hammerbohren
            {
                av_gammaInstN = 1.4;
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                    case 10:
                        // The first array is the uncracked and the second the cracked value, one
                        // entry per temperature index.
                        av_tauRkucr = [8.5, 6.5, 5];
                        av_tauRkcr = [4, 3, 2.5];
                        break;
                    case 3:
                    case 4:
                    case 11:
                        av_tauRkucr = [8.5, 6.5, 5];
                        av_tauRkcr = [5.5, 4, 3];
                        break;
                    case 5:
                    case 6:
                    case 12:
                        av_tauRkucr = [8.5, 6.5, 5];
                        av_tauRkcr = [5.5, 4, 3];
                        break;
                }
            }
            else // 0, 1, 3 alle selbe Tabelleneinträge
            {
                // This branch covers every hole type other than 2, with the larger uncracked
                // values.
                av_gammaInstN = 1.2;
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                    case 10:
                        av_tauRkucr = [12, 9, 6.5];
                        av_tauRkcr = [5, 3.5, 2.5];
                        break;
                    case 3:
                    case 4:
                    case 11:
                        av_tauRkucr = [12, 9, 6.5];
                        av_tauRkcr = [5.5, 4, 3];
                        break;
                    case 5:
                    case 6:
                    case 12:
                        av_tauRkucr = [12, 9, 6.5];
                        av_tauRkcr = [5.5, 4, 3];
                        break;
                    case 7:
                    case 13:
                        av_tauRkucr = [12, 9, 6.5];
                        av_tauRkcr = [5.5, 4, 3];
                        break;
                    case 8:
                    case 14:
                        // The two largest size pairs have lower uncracked values. Ids 9 and 15
                        // have a higher cracked set than the smaller sizes.
                        av_tauRkucr = [11, 8.5, 6.5];
                        av_tauRkcr = [5.5, 4, 3];
                        break;
                    case 9:
                    case 15:
                        av_tauRkucr = [9, 6.5, 5];
                        av_tauRkcr = [6.5, 4.5, 3.5];
                        break;
                }
            }


            // Three entries, one per temperature index, matching the length of the tau arrays.
            av_psi0sus = [0.73, 0.65, 0.57];

            // Concrete strength picks the exponent. Only the values 25 to 50 in steps of 5 are
            // listed; any other Fck, for example 37, falls to the default 0.1.
            switch (sharedMainWindow.mainViewModel.InputViewModel.Fck)
            {
                case 25:
                    av_powPsiC_cr = 0.0887;
                    break;
                case 30:
                    av_powPsiC_cr = 0.0967;
                    break;
                case 35:
                    av_powPsiC_cr = 0.1209;
                    break;
                case 40:
                    av_powPsiC_cr = 0.111;
                    break;
                case 45:
                    av_powPsiC_cr = 0.1063;
                    break;
                case 50:
                    av_powPsiC_cr = 0.104;
                    break;
                default:
                    av_powPsiC_cr = 0.1;
                    break;
            }

            // The uncracked exponent is always the same as the cracked one.
            av_powPsiC_ucr = av_powPsiC_cr;
        }

        /// <summary>
        /// Sets the values for the VMUplus rebar variant. The structure is the same as the
        /// internal-thread method, but the spacing table is per size, the M8 installation factor is
        /// lowered, and seismic C1 values are added at the end.
        /// </summary>
        private void setVMUplus_Bst()
        {
            // Unlike the internal-thread method, this method does not depend on AppStatics.firma
            // and always uses the same approval number and links.
            av_Nummer = "ETA-11/0415";
            av_EAD = "EAD 330499-01-0601 (04/2020)";
            av_NummerUriMKTde = "https://selranex.example/wp-content/uploads/2024/01/zul_eta_vmuplus_de.pdf";
            av_NummerUriMKTen = "https://selranex.example/wp-content/uploads/2024/01/zul_eta_vmuplus_eng.pdf";
            type_ChemicalAnchor = true;
            type_Rebar = true;
            property_crackedConcrete = true;
            property_variableAnchorageDepth = true;
            property_gapFilling = true;
            // Seismic use is enabled for category C1 only; C2 stays off.
            property_seismic = true;
            property_C2 = false;
            property_AMKonterungAmBetonMoeglich = true;
            property_OhneReinigung = false;
            // Same reset as in the other methods: drilling method Id 0 clears av_Autobohrer and
            // the shared Bohrertyp.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                sharedMainWindow.mainViewModel.Bohrertyp = 0;
            }
            av_ReingungsMethode = 1;
            av_Montage = 1;
            property_tieferSetzen = false;
            // Water-filled holes are switched off for every id above 5. Lower ids keep their
            // previous value.
            if (ankerDimensionId > 5)
            {
                property_wassergefuellteBohrloecher = false;
            }

            // av_NRks, av_gammaMsN, av_gammaMsV and av_d0 are read or overwritten only after this
            // call, so it must stay before the switches and the seismic copies below.
            getWerte_Bst();

            // Id 6 overrides av_d0 with 24 after getWerte_Bst, while ids 1, 2, 3 and 8 set
            // av_d0alt to zero.
            switch (ankerDimensionId)
            {
                case 1:
                    av_d0alt = 00;
                    break;
                case 2:
                    av_d0alt = 00;
                    break;
                case 3:
                    av_d0alt = 00;
                    break;
                case 6:
                        av_d0 = 24;
                    break;
                case 8:
                    av_d0alt = 00;
                    break;
            }

            // Spacing grows with size: 40 for M8 up to 160 for M36.
            switch (ankerDimensionId)
            {
                case 1: // M8
                    av_smin = 40;
                    break;
                case 2: // M10
                    av_smin = 50;
                    break;
                case 3: // M12
                    av_smin = 60;
                    break;
                case 4: // M16
                    av_smin = 70;
                    break;
                case 5: // M20
                    av_smin = 80;
                    break;
                case 6: // M24
                    av_smin = 100;
                    break;
                case 8: // M30
                    av_smin = 125;
                    break;
                case 9: // M33
                    av_smin = 140;
                    break;
                case 10: // M36
                    av_smin = 160;
                    break;
            }

            // The edge distance is taken from the spacing just chosen. For example, id 5 gives 80
            // for both.
            av_cmin = av_smin;

            av_LTemp = [24, 50, 72];
            av_KTemp = [40, 80, 120];
            // As in the internal-thread method, hammer drilling uses factor 1.4 and a lower bond
            // table. In this branch only ids 1 to 5 are tabulated.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2) // 0 = Patrone, 1 = Quarz, 2 = Hammer, 3 = Diamant
            {
                av_gammaInstN = 1.4;
                switch (ankerDimensionId)
                {
                    case 1: //M8
                        av_tauRkucr = [7.5, 5.5, 4]; //tauRk,ucr
                        av_tauRkcr = [4, 2.5, 2]; //tauRk,cr
                        break;
                    case 2: //M10
                        av_tauRkucr = [8.5, 6.5, 5];
                        av_tauRkcr = [4, 3, 2.5];
                        break;
                    case 3: //M12
                    case 4: //M16
                    case 5: //M20
                        av_tauRkucr = [8.5, 6.5, 5];
                        av_tauRkcr = [5.5, 4, 3];
                        break;
                }
            }
            else // 0, 1, 3 alle selbe Tabelleneinträge
            {
                // Outside hammer drilling, M8 uses installation factor 1 and every other size uses
                // 1.2.
                if (ankerDimensionId == 1) //M8
                {
                    av_gammaInstN = 1;
                }
                else
                {
                    av_gammaInstN = 1.2;
                }
                switch (ankerDimensionId)
                {
                    case 1: //M8
                        av_tauRkucr = [10, 7.5, 5.5]; //tauRk,ucr
                        av_tauRkcr = [4, 2.5, 2]; //tauRk,cr
                        break;
                    case 2: //M10
                        av_tauRkucr = [12, 9, 6.5];
                        av_tauRkcr = [5, 3.5, 2.5];
                        break;
                    case 3: //M12
                        av_tauRkucr = [12, 9, 6.5];
                        av_tauRkcr = [5.5, 4, 3];
                        break;
                    case 4: //M16
                        av_tauRkucr = [12, 9, 6.5];
                        av_tauRkcr = [5.5, 4, 3];
                        break;
                    case 5: //M20
                        av_tauRkucr = [12, 9, 6.5];
                        av_tauRkcr = [5.5, 4, 3];
                        break;
                    case 6: //M24
                        av_tauRkucr = [12, 9, 6.5];
                        av_tauRkcr = [5.5, 4, 3];
                        break;
                    case 8: //M30
                        // From M30 upward the uncracked values fall with size, while the cracked
                        // values rise for M33 and M36.
                        av_tauRkucr = [11, 8, 6];
                        av_tauRkcr = [5.5, 4, 3];
                        break;
                    case 9: //M33
                        av_tauRkucr = [10, 7, 5];
                        av_tauRkcr = [6.5, 4.5, 3.5];
                        break;
                    case 10: //M36
                        av_tauRkucr = [8.5, 6, 4.5];
                        av_tauRkcr = [6.5, 4.5, 3.5];
                        break;
                }
            }



            // Same three-entry array as in the internal-thread method, paired with the three
            // temperature indices.
            av_psi0sus = [0.73, 0.65, 0.57];

            // Same Fck table as the internal-thread method, with default 0.1 for any value not
            // listed.
            switch (sharedMainWindow.mainViewModel.InputViewModel.Fck)
            {
                case 25:
                    av_powPsiC_cr = 0.0887;
                    break;
                case 30:
                    av_powPsiC_cr = 0.0967;
                    break;
                case 35:
                    av_powPsiC_cr = 0.1209;
                    break;
                case 40:
                    av_powPsiC_cr = 0.111;
                    break;
                case 45:
                    av_powPsiC_cr = 0.1063;
                    break;
                case 50:
                    av_powPsiC_cr = 0.104;
                    break;
                default:
                    av_powPsiC_cr = 0.1;
                    break;
            }

            av_powPsiC_ucr = av_powPsiC_cr;

            // Einzelwerte

            property_diameterC1 = true;
            // Seismic C1 steel capacity is switched on. The following eq1 values are copies of the
            // static values current at this point.
            property_steelC1 = true;
            // These copies take whatever av_NRks, av_gammaMsN and av_gammaInstN hold now. For
            // hammer drilling, av_gammaInst_eq1 is therefore 1.4; for M8 with any other hole type
            // it is 1.
            av_NRks_eq1 = av_NRks;
            av_gammaMsN_eq1 = av_gammaMsN;
            av_gammaInst_eq1 = av_gammaInstN;

            // The seismic bond strength follows the same hole-type split as the static tables,
            // again with one entry per temperature index.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2) // 0 = Patrone, 1 = Quarz, 2 = Hammer, 3 = Diamant
            {
                switch (ankerDimensionId)
                {
                    case 1: //M8
                        av_tauRkC1 = [2.5, 1.6, 1.3];
                        break;
                    case 2: //M10
                        av_tauRkC1 = [2.5, 1.9, 1.6];
                        break;
                    case 3: //M12
                    case 4: //M16
                    case 5: //M20
                        // M12 to M20 share one seismic row in both branches.
                        av_tauRkC1 = [3.7, 2.7, 2];                     
                        break;

                }
            }
            else // 0, 1, 3 alle selbe Tabelleneinträge
            {
                switch (ankerDimensionId)
                {
                    case 1: //M8
                        av_tauRkC1 = [2.5, 1.6, 1.3];
                        break;
                    case 2: //M10
                        av_tauRkC1 = [3.1, 2.2, 1.6];
                        break;
                    case 3: //M12
                    case 4: //M16
                    case 5: //M20
                    case 6: //M24
                        av_tauRkC1 = [3.7, 2.7, 2];
                        break;
                    case 8: //M30
                        // M30 is just above the M12 to M24 row, and M33 and M36 share the highest
                        // row.
                        av_tauRkC1 = [3.8, 2.8, 2.1];
                        break;
                    case 9: //M33
                        av_tauRkC1= [4.5, 3.1, 2.4];
                        break;
                    case 10: //M36
                        av_tauRkC1= [4.5, 3.1, 2.4];
                        break;
                }
            }
            // The seismic shear capacity is fixed at 35 percent of the tension capacity. For
            // example, av_NRks 50 gives av_VRks_eq1 17.5.
            av_VRks_eq1 = 0.35 * av_NRks;
            // The seismic shear safety factor is taken from the static shear factor.
            av_gammaMsV_eq1 = av_gammaMsV;
        }

        /// <summary>
        /// Sets the values for the V_A anchor. Unlike the VMUplus methods it calls no getWerte
        /// method: thread, nut, drill, depth, spacing, steel and bond values all come from tables
        /// here for ids 1 to 6, and the strength class picks both the safety factors and the steel
        /// capacities.
        /// </summary>
        private void setV_A()
        {
            // A different approval number and EAD text from the VMUplus methods, with no
            // AppStatics.firma distinction.
            av_Nummer = "ETA-05/0231";
            av_EAD = "EAD 330499-00-0601";
            av_NummerUriMKTde = "https://selranex.example/wp-content/uploads/2024/01/zul_eta_v_deu.pdf";
            av_NummerUriMKTen = "https://selranex.example/wp-content/uploads/2024/01/zul_eta_v_eng.pdf";
            type_ChemicalAnchor = true;
            property_OhneReinigung = false;
            property_tieferSetzen = false;

            // Drilling method Id 0 resets av_Autobohrer and the shared Bohrertyp, as in the other
            // two methods.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                sharedMainWindow.mainViewModel.Bohrertyp = 0;
            }

            av_Montage = 1;
            // This variant always has water-filled holes switched off. There is no cleaning method
            // assignment, unlike the VMUplus methods.
            property_wassergefuellteBohrloecher = false;

            // One table per size sets thread, wrench size, nut height and diameter, drill diameter
            // and installation torque. For example, id 4 (M16) gets av_d0 18 and av_Tinst 80.
            switch (ankerDimensionId)
            {
                case 1: // M8
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_d0 = 10; // anstelle dabei  = 9 (für Hülsenanker)
                    av_Tinst = 10;
                    break;
                case 2: // M10
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8;
                    av_Mutterdurchmesser = 18.9;
                    av_d0 = 12; // abweichend zu dabei = 11 (für Hülsenanker)
                    av_Tinst = 20;
                    break;
                case 3: // M12
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1;
                    av_d0 = 14; // abweichend zu dabei = 14 (für Hülsenanker)
                    av_Tinst = 40;
                    break;
                case 4: // M16
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 18; // anstelle dabei = 20 (für Hülsenanker)
                    av_Tinst = 80;
                    break;
                case 5: // M20
                    av_MGewinde = 20;
                    av_SW = 30;
                    av_Mutterhoehe = 16;
                    av_Mutterdurchmesser = 32.95;
                    av_d0 = 25; // abweichend zu dabei
                    av_Tinst = 120;
                    break;
                case 6: // M24
                    av_MGewinde = 24;
                    av_SW = 36;
                    av_Mutterhoehe = 19;
                    av_Mutterdurchmesser = 39.55;
                    av_d0 = 28; // Abweichend zu dabei = 32 (für Hülsenanker)
                    av_Tinst = 180;
                    break;
            }


            // The GapFilled input selects the washer table key "VS"; otherwise "DIN_125" is used.
            // This call runs only after av_MGewinde has been set by the table above.
            if(sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
            {
                getUScheibe("VS");
            } else
            {
                getUScheibe("DIN_125");
            }

            // Called after the thread size is assigned for ids 1 to 6.
            get_As_Gewinde();
            av_Fi = 1.0;

            // The clearance hole diameter per size is kept in av_df_vm and then copied to av_df.
            switch (ankerDimensionId)
            {
                case 1: // M8
                    av_df_vm = 9;
                    break;
                case 2: // M10
                    av_df_vm = 12;
                    break;
                case 3: // M12
                    av_df_vm = 14;
                    break;
                case 4: // M16
                    av_df_vm = 18;
                    break;
                case 5: // M20
                    av_df_vm = 22;
                    break;
                case 6: // M24
                    av_df_vm = 26;
                    break;
            }

            av_df = av_df_vm;

            // Both the attachment and the hole diameter used here are the nominal thread diameter,
            // for example 16 for M16.
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_MGewinde;



            // The embedment depth and the hole depth are equal for each size. For example, M20
            // uses 170 for both.
            switch (ankerDimensionId)
            {
                case 1: // M8
                    av_hef = 80;
                    av_h0 = 80;
                    break;
                case 2: // M10
                    av_hef = 90;
                    av_h0 = 90;
                    break;
                case 3: // M12
                    av_hef = 110;
                    av_h0 = 110;
                    break;
                case 4: // M16
                    av_hef = 125;
                    av_h0 = 125;
                    break;
                case 5: // M20
                    av_hef = 170;
                    av_h0 = 170;
                    break;
                case 6: // M24
                    av_hef = 210;
                    av_h0 = 210;
                    break;
            }

            // The minimum embedment equals the nominal one, so this variant has a single depth per
            // size.
            av_hefMin = av_hef;

            // Min Abstände
            switch (ankerDimensionId)
            {
                // Edge and spacing minima are equal per size, and the standard minimum thickness
                // comes from this table rather than from a formula as in the VMUplus methods.
                case 1: //M8
                    av_smin = 40;
                    av_cmin = 40;
                    av_hmin_std = 110;
                    break;
                case 2: //M10
                    av_smin = 45;
                    av_cmin = 45;
                    av_hmin_std = 120;
                    break;
                case 3: //M12
                    av_smin = 55;
                    av_cmin = 55;
                    av_hmin_std = 140;
                    break;
                case 4: //M16
                    av_smin = 65;
                    av_cmin = 65;
                    av_hmin_std = 160;
                    break;
                case 5: //M20
                    av_smin = 85;
                    av_cmin = 85;
                    av_hmin_std = 220;
                    break;
                case 6: //M24
                    av_smin = 105;
                    av_cmin = 105;
                    av_hmin_std = 260;
                    break;
            }

            // av_hmin starts at the tabulated minimum thickness.
            av_hmin = av_hmin_std;
            // Strength ids 70 and 80 get their own factors, and every other id, such as 580 or
            // 880, falls to 1.50 / 1.25 / 1.25.
            if (ankerFestigkeitId == 70)
            {
                av_gammaMsN = 1.87;
                av_gammaMsV = 1.56;
                av_gammaMsM = 1.56;
            }
            else if (ankerFestigkeitId == 80)
            {
                av_gammaMsN = 1.60;
                av_gammaMsV = 1.33;
                av_gammaMsM = 1.33;
            }
            else
            {
                av_gammaMsN = 1.50;
                av_gammaMsV = 1.25;
                av_gammaMsM = 1.25;
            }

            // The steel capacities come from a nested lookup by strength id and then size. For
            // example, 880 with id 3 gives av_NRks 67, av_V0Rks 33 and av_M0Rks 105.
            switch (ankerFestigkeitId) {
                case (580):
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 18;
                            av_V0Rks = 9;
                            av_M0Rks = 19;
                            break;
                        case 2:
                            av_NRks = 29;
                            av_V0Rks = 14;
                            av_M0Rks = 37;
                            break;
                        case 3:
                            av_NRks = 42;
                            av_V0Rks = 21;
                            av_M0Rks = 65;
                            break;
                        case 4:
                            av_NRks = 78;
                            av_V0Rks = 39;
                            av_M0Rks = 166;
                            break;
                        case 5:
                            av_NRks = 123;
                            av_V0Rks = 61;
                            av_M0Rks = 325;
                            break;
                        case 6:
                            av_NRks = 177;
                            av_V0Rks = 88;
                            av_M0Rks = 561;
                            break;
                    }
                    break;
                case (880):
                     switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 29;
                            av_V0Rks = 15;
                            av_M0Rks = 30;
                            break;
                        case 2:
                            av_NRks = 46;
                            av_V0Rks = 23;
                            av_M0Rks = 60;
                            break;
                        case 3:
                            av_NRks = 67;
                            av_V0Rks = 33;
                            av_M0Rks = 105;
                            break;
                        case 4:
                            av_NRks = 126;
                            av_V0Rks = 63;
                            av_M0Rks = 266;
                            break;
                        case 5:
                            av_NRks = 196;
                            av_V0Rks = 98;
                            av_M0Rks = 519;
                            break;
                        case 6:
                            av_NRks = 282;
                            av_V0Rks = 141;
                            av_M0Rks = 898;
                            break;
                    }
                    break;
                case (70):
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 26;
                            av_V0Rks = 13;
                            av_M0Rks = 26;
                            break;
                        case 2:
                            av_NRks = 40;
                            av_V0Rks = 20;
                            av_M0Rks = 52;
                            break;
                        case 3:
                            av_NRks = 59;
                            av_V0Rks = 29;
                            av_M0Rks = 92;
                            break;
                        case 4:
                            av_NRks = 110;
                            av_V0Rks = 55;
                            av_M0Rks = 233;
                            break;
                        case 5:
                            av_NRks = 172;
                            av_V0Rks = 86;
                            av_M0Rks = 454;
                            break;
                        case 6:
                            av_NRks = 247;
                            av_V0Rks = 124;
                            av_M0Rks = 785;
                            break;
                    }
                    break;
                // Strength id 80 uses the 880 row except id 4, where the shear value is 62 instead
                // of 63.
                case (80):
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 29;
                            av_V0Rks = 15;
                            av_M0Rks = 30;
                            break;
                        case 2:
                            av_NRks = 46;
                            av_V0Rks = 23;
                            av_M0Rks = 60;
                            break;
                        case 3:
                            av_NRks = 67;
                            av_V0Rks = 33;
                            av_M0Rks = 105;
                            break;
                        case 4:
                            av_NRks = 126;
                            av_V0Rks = 62;
                            av_M0Rks = 266;
                            break;
                        case 5:
                            av_NRks = 196;
                            av_V0Rks = 98;
                            av_M0Rks = 519;
                            break;
                        case 6:
                            av_NRks = 282;
                            av_V0Rks = 141;
                            av_M0Rks = 898;
                            break;
                    }
                    break;
            }


            // EQ1
            av_k8 = 2;



            // The nominal diameter is the drill diameter from the first table. For example, id 2
            // gives 12, not the thread size 10.
            av_dnom = av_d0;
            // The effective length is read through Av_hef after av_hef was set above.
            av_lf = Av_hef;


            // A single installation factor of 1.2 is used whatever the hole type.
            av_gammaInstN = 1.2;

            // Only two temperature pairs here, so every bond array below has two entries, not
            // three.
            av_LTemp = [24, 50];
            av_KTemp = [40, 80];


            // Only uncracked bond strength is tabulated. For example, M16 gives 9.5 at the first
            // temperature index and 8 at the second.
            switch (ankerDimensionId)
            {
                case 1: //M8
                    av_tauRkucr = [10, 10];
                    break;
                case 2: //M10
                    av_tauRkucr = [11, 11];
                    break;
                case 3: //M12
                    av_tauRkucr = [9.5, 9.5];
                    break;
                case 4: //M16
                    av_tauRkucr = [9.5, 8];
                    break;
                case 5: //M20
                    av_tauRkucr = [8.5, 7];
                    break;
                case 6: //M24
                    av_tauRkucr = [7.5, 5.5];
                    break;
            }

            // Two entries, one per temperature index, both 0.6.
            av_psi0sus = [0.6, 0.6];


            // Both exponents are set to 1 regardless of Fck, unlike the per-strength table of the
            // VMUplus methods.
            av_powPsiC_ucr = 1;
            av_powPsiC_cr = 1;


        }
    }


}
