/*
 * Loads fixed approval values for one anchor product into the shared fields of the partial
 * Zulassungswerte class, chosen by ankerDimensionId (handled sizes are 2, 4, 6, 8 and 9). Three
 * inputs from sharedMainWindow.mainViewModel.InputViewModel also shape the result: GapFilled picks
 * the washer type, SelectedBetonZustand.Id picks the C1 or C2 table, and DickehText is compared
 * against the standard minimum member thickness. Values are set in a fixed order of switches
 * because later steps read fields set by earlier ones, such as av_hef, av_hmin_std, av_NRks and
 * av_gammaMsN. Most switches have no default, so an unhandled id leaves those fields at whatever
 * values they already held.
 */
using System;
using System.Collections.Generic;
using static System.Math;
using System.Windows.Controls;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte {

        /// <summary>
        /// Fills the av_ and property_ fields for the current ankerDimensionId and the current
        /// input state. It returns nothing. It must run after ankerDimensionId and the input view
        /// model are set, and before any code reads these fields.
        /// </summary>
        private void setBZ1()
        {
            av_Nummer = "ETA-25/0621";
            av_EAD = "EAD 330232-01-0601";
            av_NummerUriMKTde = "";
            av_NummerUriMKTen = "";

            // These product-wide flags are set the same way for every size. Later steps may clear
            // them for a specific size, as property_diameterC2 is for id 2.
            property_crackedConcrete = true;
            property_gapFilling = true;
            property_fire = true;
            property_seismic = true;
            property_AMohneKonterungMoeglich = false;
            property_ohneSpaltbewehrung = false;

            // Sets thread, nut, drill and clearance-hole sizes for each size. For every handled
            // id, av_d0 equals av_MGewinde; for id 6 both are 12. An unhandled id leaves all six
            // fields unchanged.
            switch (ankerDimensionId)
            {
                case 2:
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_d0 = 8;
                    av_df_vm = 9;
                    
                    break;
                case 4:
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8;
                    av_Mutterdurchmesser = 18.90;
                    av_d0 = 10;
                    av_df_vm = 12;
                    
                    break;
                case 6:
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.10;
                    av_d0 = 12;
                    av_df_vm = 14;
                    
                    break;
                case 8:
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 16;
                    av_df_vm = 18;
                    
                    break;
                case 9:
                    av_MGewinde = 20;
                    av_SW = 30;
                    av_Mutterhoehe = 16;
                    av_Mutterdurchmesser = 32.95;
                    av_d0 = 20;
                    av_df_vm = 22;
                   
                    break;
            }
            // The comparison is with true, so any other value of GapFilled selects the DIN_125
            // washer. This call runs after the size switch has set the thread and nut values for
            // the chosen size.
            if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled==true)
            {
                getUScheibe("VS");
            }
            else{
                getUScheibe("DIN_125");
            }

            // Called only after av_MGewinde is set for this size.
            get_As_Gewinde();
            av_Fi = 1;

            // All three clearance-hole fields share the av_df_vm value taken from the size switch.
            // For id 8 each becomes 18.
            av_df = av_df_vm;
            av_df_dm = av_df_vm;
            av_tvs = 5;

            // Sets the installation torque for each size. An unhandled id keeps the previous
            // av_Tinst.
            switch (ankerDimensionId)
            {
                case 2:
                    av_Tinst = 20;
                    break;
                case 4:
                    av_Tinst = 25;
                    break;
                case 6:
                    av_Tinst = 45;
                    break;
                case 8:
                    av_Tinst = 90;
                    break;
                case 9:
                    av_Tinst = 160;
                    break;
            }

            // Both fields mirror the thread size. For id 9 both are 20.
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_MGewinde;
            // Sets the embedment and depth values for each size. For every handled id, av_hef <
            // av_hnom < av_h1; for id 4 that is 60 < 68 < 75.
            switch (ankerDimensionId)
            {
                case 2:
                    av_hef = 46;
                    av_h1 = 60;
                    av_hnom = 52;
                    break;
                case 4:
                    av_hef = 60;
                    av_h1 = 75;
                    av_hnom = 68;
                    break;
                case 6:
                    av_hef = 70;
                    av_h1 = 90;
                    av_hnom = 80;
                    break;
                case 8:
                    av_hef = 85;
                    av_h1 = 110;
                    av_hnom = 97;
                    break;
                case 9:
                    av_hef = 100;
                    av_h1 = 125;
                    av_hnom = 114;
                    break;
            }

            // This is taken after the av_hef switch, so it holds the per-size value. Moving it
            // above the switch would copy a stale av_hef.
            av_hefMin = av_hef;
            typeCalc_RandAchs = 1;

            // Each size sets av_hmin_std. Sizes 2 to 8 also set a reduced av_hmin_red, and compare
            // the entered thickness against av_hmin_std to choose which minimum applies and which
            // spacing and edge set goes with it.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id==0)//Bemessungsfall C1
            {
                switch (ankerDimensionId)
                {
                    case 2:
                        av_hmin_std = 100;
                        av_hmin_red = 80;
                        // Example: id 2 with DickehText 90 is below 100, so av_hmin becomes 80.
                        // For this size in C1, the spacing and edge values are identical in both
                        // branches; only av_hmin differs.
                        if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                        {
                            av_hmin = av_hmin_red;
                            av_smin = 40;
                            av_c = 70;
                            av_cmin = 40;
                            av_s = 80;
                        }
                        else
                        {
                            av_hmin = av_hmin_std;
                            av_smin = 40;
                            av_c = 70;
                            av_cmin = 40;
                            av_s = 80;

                        }

                        break;
                    case 4:
                        av_hmin_std = 120;
                        av_hmin_red = 100;
                        // For id 4, the reduced-thickness branch requires larger edge and spacing
                        // values: c 90 and s 115, against 70 and 90 at standard thickness.
                        if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                        {
                            av_hmin = av_hmin_red;
                            av_smin = 45;
                            av_c = 90;
                            av_cmin = 50;
                            av_s = 115;
                        }
                        else
                        {
                            av_hmin = av_hmin_std;
                            av_smin = 45;
                            av_c = 70;
                            av_cmin = 45;
                            av_s = 90;
                        }
                        break;
                    case 6:
                        av_hmin_std = 140;
                        av_hmin_red = 120;
                        if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                        {
                            av_hmin = av_hmin_red;
                            av_smin = 60;
                            av_c = 100;
                            av_cmin = 60;
                            av_s = 140;
                        }
                        else
                        {
                            av_hmin = av_hmin_std;
                            av_smin = 60;
                            av_c = 100;
                            av_cmin = 60;
                            av_s = 140;
                        }
                        break;
                    case 8:
                        av_hmin_std = 170;
                        av_hmin_red = 140;
                        // For id 8, the reduced-thickness set (c 160, cmin 80) is stricter than
                        // the standard-thickness set (c 100, cmin 60). av_s is 180 in both.
                        if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                        {
                            av_hmin = av_hmin_red;
                            av_smin = 70;
                            av_c = 160;
                            av_cmin = 80;
                            av_s = 180;
                        }
                        else
                        {
                            av_hmin = av_hmin_std;
                            av_smin = 60;
                            av_c = 100;
                            av_cmin = 60;
                            av_s = 180;
                        }
                        break;
                    // Id 9 has no reduced thickness. av_hmin_red is not set and DickehText is not
                    // checked here, so av_hmin always equals 200.
                    case 9:
                        av_hmin_std = 200;
                        av_hmin = av_hmin_std;
                        av_smin = 95;
                        av_c = 150; 
                        av_cmin = 95;
                        av_s = 200;
                        break;
                }
            }
            else//Bemessungsfall C2
            {
                // Any SelectedBetonZustand.Id other than 0 lands here. The structure matches the
                // C1 table, but most edge, spacing and cmin values are larger. For example, id 2
                // gets c 80 and s 100 here, against 70 and 80 in C1.
                switch (ankerDimensionId)
                {
                    case 2:
                        av_hmin_std = 100;
                        av_hmin_red = 80;
                        if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                        {
                            av_hmin = av_hmin_red;
                            av_smin = 40;
                            av_c = 80;
                            av_cmin = 50;
                            av_s = 100;
                        }
                        else
                        {
                            av_hmin = av_hmin_std;
                            av_smin = 40;
                            av_c = 80;
                            av_cmin = 50;
                            av_s = 100;
                        }
                        break;
                    case 4:
                        av_hmin_std = 120;
                        av_hmin_red = 100;
                        // For id 4 in C2, a thin member raises av_smin from 45 to 60 and av_c from
                        // 70 to 140.
                        if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                        {
                            av_hmin = av_hmin_red;
                            av_smin = 60;
                            av_c = 140;
                            av_cmin = 90;
                            av_s = 140;
                        }
                        else
                        {
                            av_hmin = av_hmin_std;
                            av_smin = 45;
                            av_c = 70;
                            av_cmin = 50;
                            av_s = 100;
                        }
                        break;
                    case 6:
                        av_hmin_std = 140;
                        av_hmin_red = 120;
                        if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                        {
                            av_hmin = av_hmin_red;
                            av_smin = 60;
                            av_c = 120;
                            av_cmin = 75;
                            av_s = 150;
                        }
                        else
                        {
                            av_hmin = av_hmin_std;
                            av_smin = 60;
                            av_c = 120;
                            av_cmin = 75;
                            av_s = 150;
                        }
                        break;
                    case 8:
                        av_hmin_std = 170;
                        av_hmin_red = 140;
                        if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                        {
                            av_hmin = av_hmin_red;
                            av_smin = 80;
                            av_c = 180;
                            av_cmin = 90;
                            av_s = 200;
                        }
                        else
                        {
                            av_hmin = av_hmin_std;
                            av_smin = 65;
                            av_c = 120;
                            av_cmin = 80;
                            av_s = 150;
                        }
                        break;
                    // As in C1, id 9 has a single thickness case. Here it uses cmin 130 and s 240.
                    case 9:
                        av_hmin_std = 200;
                        
                        av_hmin = av_hmin_std;
                        av_smin = 90;
                        av_c = 180;
                        av_cmin = 130;
                        av_s =240;
                        break;
                }
            }

            // These are the default partial factors. The size switch below overrides them: N
            // becomes 1.53 for ids 2 and 4, and N, V and M become 1.6, 1.33 and 1.33 for id 9. Ids
            // 6 and 8 keep the defaults.
            av_gammaMsN = 1.50;
            av_gammaMsV = 1.25;
            av_gammaMsM = 1.25;
            // An unhandled id falls into the empty default. It leaves av_NRks, av_V0Rks and
            // av_M0Rks unchanged but keeps the reset partial factors.
            switch (ankerDimensionId)
            {
                case 2:
                    av_NRks = 16;
                    av_V0Rks = 8.5;
                    av_M0Rks = 16.1;
                    av_gammaMsN = 1.53;
                    break;
                case 4:
                    av_NRks = 27;
                    av_V0Rks = 14.1;
                    av_M0Rks = 32.9;
                    av_gammaMsN = 1.53;
                    break;
                case 6:
                    av_NRks = 40;
                    av_V0Rks = 21.0;
                    av_M0Rks = 57.4;
                    break;
                case 8:
                    av_NRks = 60;
                    av_V0Rks = 38.5;
                    av_M0Rks = 151.2;
                    break;
                case 9:
                    av_NRks = 86;
                    av_V0Rks = 48.3;
                    av_M0Rks = 254.1;
                    av_gammaMsN = 1.6;
                    av_gammaMsV = 1.33;
                    av_gammaMsM = 1.33;
                    break;
                default:
                    break;
            }
            av_gammaInstN = 1;

            av_powPsiC_cr = 0.5;
            // Both lists are first reset to empty. Each handled id then replaces them with a
            // one-element list, and the default replaces them with { 0 }, so neither list is ever
            // left empty. For every size the cracked value is lower than the uncracked one; for id
            // 6 they are 16 and 25.
            av_NRkp_cr = new List<double>();
            av_NRkp_ucr = new List<double>();
            switch (ankerDimensionId)
            {
                case 2:
                    av_NRkp_cr = new List<double>() { 5 };
                    av_NRkp_ucr = new List<double>() { 12 };
                    break;
                case 4:
                    av_NRkp_cr = new List<double>() { 9 };
                    av_NRkp_ucr = new List<double>() { 16 };
                    break;
                case 6:
                    av_NRkp_cr = new List<double>() { 16 };
                    av_NRkp_ucr = new List<double>() { 25 };
                    break;
                case 8:
                    av_NRkp_cr = new List<double>() { 25 };
                    av_NRkp_ucr = new List<double>() { 35 };
                    break;
                case 9:
                    av_NRkp_cr = new List<double>() { 36 };
                    av_NRkp_ucr = new List<double>() { 50 };
                    break;
                default:
                    av_NRkp_cr = new List<double>() { 0 };
                    av_NRkp_ucr = new List<double>() { 0 };
                    break;
            }

                // This reads av_hmin_std from the thickness switch above, so it must stay after
                // that switch. Example: id 8 with DickehText 150 is below 170, so
                // property_Spalten2 is false. For C1 this flag is forced to false further down
                // regardless of thickness.
                if (sharedMainWindow.mainViewModel.InputViewModel.DickehText<av_hmin_std)
                {
                    property_Spalten2 = false;
                }
                else
                {
                    property_Spalten2 = true;
                }
            // This is computed before the switch from the per-size av_hef. For id 2 it is 1.5 * 46
            // = 69, and the switch sets av_ccrSp2_std to 2 * 46 = 92.
            av_ccrSp1_std = 1.5 * av_hef;
            switch (ankerDimensionId)
            {
                case 2:
                    av_N0RkSp1_std = 9;
                    av_N0RkSp2_std = 12;
                    av_ccrSp2_std = 2 * av_hef;
                    break;
                case 4:
                    av_N0RkSp1_std = 12;
                    av_N0RkSp2_std = 16;
                    av_ccrSp2_std = 2 * av_hef;
                    break;
                case 6:
                    av_N0RkSp1_std = 20;
                    av_N0RkSp2_std = 25;
                    av_ccrSp2_std = 2 * av_hef;
                    break;
                case 8:
                    av_N0RkSp1_std = 30;
                    av_N0RkSp2_std = 35;
                    av_ccrSp2_std = 2 * av_hef;
                    break;
                // Id 9 is the only size with a factor of 2.2. With av_hef 100 this gives
                // av_ccrSp2_std = 220.
                case 9:
                    av_N0RkSp1_std = 40;
                    av_N0RkSp2_std = 50;
                    av_ccrSp2_std = 2.2 * av_hef;
                    break;
            }

            // Example: id 4 gives 2.5 * 60 = 150. In each case from 2 to 8, the Sp2 minimum values
            // copy the Sp1 minimum values.
            av_ccrSp1_min = 2.5 * av_hef;
            switch (ankerDimensionId)
            {
                case 2:
                    av_N0RkSp1_min = 12;
                    av_N0RkSp2_min = av_N0RkSp1_min;
                    av_ccrSp2_min = av_ccrSp1_min;
                    break;
                case 4:
                    av_N0RkSp1_min = 16;
                    av_N0RkSp2_min = av_N0RkSp1_min;
                    av_ccrSp2_min = av_ccrSp1_min;
                    break;
                case 6:
                    av_N0RkSp1_min = 25;
                    av_N0RkSp2_min = av_N0RkSp1_min;
                    av_ccrSp2_min = av_ccrSp1_min;
                    break;
                case 8:
                    av_N0RkSp1_min = 35;
                    av_N0RkSp2_min = av_N0RkSp1_min;
                    av_ccrSp2_min = av_ccrSp1_min;
                    break;
                // Id 9 has no separate minimum-thickness set. All four min fields take the std
                // values, which also overwrites the 2.5 * av_hef result with 1.5 * av_hef = 150.
                case 9:
                    av_N0RkSp1_min = av_N0RkSp1_std;
                    av_ccrSp1_min = av_ccrSp1_std;
                    av_N0RkSp2_min = av_N0RkSp2_std;
                    av_ccrSp2_min = av_ccrSp2_std;
                    break;
            }
            // For C1 the first splitting set is zeroed and property_Spalten2 is cleared. Because
            // av_ccrSp1_std then takes the larger of the two std distances, this must run after
            // both switches above. Example: id 2 gives Max(69, 92) = 92; id 9 gives Max(150, 220)
            // = 220.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id==0)//Bemessungsfall C1
            {
                property_Spalten2 = false;
                av_N0RkSp1_std = 0;
                av_N0RkSp1_min = 0;
                av_ccrSp1_std = Math.Max(av_ccrSp1_std, av_ccrSp2_std);
            }

            // Id 2 is the only size that uses 1. Every other id, including an unhandled one, gets
            // 2.
            av_k8 = 2;
            if (ankerDimensionId == 2)
            {
                av_k8 = 1;
            }
            // The length and nominal diameter are tied directly to the per-size embedment depth
            // and thread size.
            av_lf = av_hef;
            av_dnom = av_MGewinde;

            property_diameterC1 = true;
            property_diameterC2 = true;
            property_steelC1 = true;
            property_steelC2 = true;

            // The seismic steel values copy the static tension values after the per-size partial
            // factor override. For id 9, both seismic factors are therefore 1.6, not 1.50.
            av_NRks_eq1 = av_NRks;
            av_NRks_eq2 = av_NRks;
            av_gammaMsN_eq1 = av_gammaMsN;
            av_gammaMsN_eq2 = av_gammaMsN;
            switch (ankerDimensionId)
            {
                // Id 2 gets only a C1 pull-out value and clears property_diameterC2. Its
                // av_NRkp_eq2 is not assigned here, so it keeps whatever it held before.
                case 2:
                    av_NRkp_eq1 = new List<double>() { 5 };
                    property_diameterC2 = false;
                    break;
                case 4:
                    av_NRkp_eq1 = new List<double>() { 9 };
                    // For each size that has both values, the C2 value is below the C1 value; for
                    // id 4, 3.6 < 9. The C1 values equal the cracked static values set above.
                    av_NRkp_eq2 = new List<double>() { 3.6 };
                    break;
                case 6:
                    av_NRkp_eq1 = new List<double>() { 16 };
                    av_NRkp_eq2 = new List<double>() { 10.2 };
                    break;
                case 8:
                    av_NRkp_eq1 = new List<double>() { 25 };
                    av_NRkp_eq2 = new List<double>() { 13.8 };
                    break;
                case 9:
                    av_NRkp_eq1 = new List<double>() { 36 };
                    av_NRkp_eq2 = new List<double>() { 24.4 };
                    break;
                default:
                    break;
            }

            // This is reset to 1.25 before the switch, so only id 9 ends with 1.33. Without the
            // reset, a previous id 9 value would carry over to other sizes.
            av_gammaMsV_eq1 = 1.25;
            av_gammaMsV_eq2 = 1.25;
            switch (ankerDimensionId)
            {
                // Clearing property_diameterC2 again gives the same result as the tension step.
                // For id 2, av_VRks_eq2 is left as it was.
                case 2:
                    av_VRks_eq1 = 4.7;
                    property_diameterC2 = false;
                    break;
                case 4:
                    av_VRks_eq1 = 10;
                    av_VRks_eq2 = 7;
                    break;
                case 6:
                    av_VRks_eq1 = 13.5;
                    av_VRks_eq2 = 8.1;
                    break;
                case 8:
                    av_VRks_eq1 = 22;
                    av_VRks_eq2 = 17.9;
                    break;
                case 9:
                    av_VRks_eq1 = 34.5;
                    av_VRks_eq2 = 27.6;
                    av_gammaMsV_eq1 = 1.33;
                    av_gammaMsV_eq2 = 1.33;
                    break;
                default:
                    break;
            }

            // Id 2 is not listed and falls into the default, so its two values become 0, as do
            // those of any unhandled id.
            switch (ankerDimensionId)
            {
                case 4:
                    av_deltaNeq = 4.1;
                    av_deltaVeq = 1.4;
                    break;
                case 6:
                    av_deltaNeq = 4.9;
                    av_deltaVeq = 1.8;
                    break;
                case 8:
                    av_deltaNeq = 3.6;
                    av_deltaVeq = 2.2;
                    break;
                case 9:
                    av_deltaNeq = 5.1;
                    av_deltaVeq = 2.4;
                    break;
                default:
                    av_deltaNeq = 0;
                    av_deltaVeq = 0;
                    break;
            }

            // Each handled size gets a four-entry list. The entries never increase along the list;
            // for id 8 they are 3.1, 2.4, 2.0, 1.6.
            switch (ankerDimensionId)
            {
                case 2:
                    av_NRksfi = new List<double>() { 0.4, 0.3, 0.3, 0.2 };
                    break;
                case 4:
                    av_NRksfi = new List<double>() { 0.9, 0.8, 0.6, 0.5 };
                    break;
                case 6:
                    av_NRksfi = new List<double>() { 1.7, 1.3, 1.1, 0.8 };
                    break;
                case 8:
                    av_NRksfi = new List<double>() { 3.1, 2.4, 2.0, 1.6 };
                    break;
                case 9:
                    av_NRksfi = new List<double>() { 4.9, 3.7, 3.2, 2.5 };
                    break;
                default:
                    break;
            }
            // This is a reference assignment to the same List instance, not a copy. Any later
            // change to an element of av_VRksfi also shows in av_NRksfi and the other way round.
            // For an unhandled id, both fields point to whatever list av_NRksfi already held.
            av_VRksfi = av_NRksfi;
            // These are four entries per size, with the same length as the tension list. For id 2
            // the values are identical to the tension list but held in a separate list instance.
            switch (ankerDimensionId)
            {
                case 2:
                    av_M0Rksfi = new List<double>() { 0.4, 0.3, 0.3, 0.2 };
                    break;
                case 4:
                    av_M0Rksfi = new List<double>() { 1.1, 1.0, 0.7, 0.6 };
                    break;
                case 6:
                    av_M0Rksfi = new List<double>() { 2.6, 2.0, 1.7, 1.3 };
                    break;
                case 8:
                    av_M0Rksfi = new List<double>() { 6.6, 5.0, 4.3, 3.3 };
                    break;
                case 9:
                    av_M0Rksfi = new List<double>() { 13, 9.7, 8.4, 6.5 };
                    break;
                default:
                    break;
            }
        }

    }
}
