/*
 * Fills the fields of the partial Zulassungswerte class with fixed approval values for one anchor
 * product. The values depend on ankerDimensionId (cases 1 to 8) and on three inputs read from the
 * main window's InputViewModel: GapFilled, SelectedBetonZustand.Id and DickehText. Ids form pairs
 * (1/2, 3/4, 5/6, 7/8) that share thread, steel, pull-out, k8 and fire values, while depths,
 * thickness, spacing, edge and seismic values are set per id. Several fields are copied from
 * fields set earlier in the same method, so the order of the sections matters. An id outside 1 to
 * 8 matches no case, and those fields keep whatever they held before.
 */
using System.Collections.Generic;
using System.Windows;
using static System.Net.Mime.MediaTypeNames;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Takes no arguments and returns nothing. It reads ankerDimensionId and the input view
        /// model, and the results live only in the av_ and property_ fields it assigns. A field
        /// whose switch has no case for the current id is left as it was, so after switching ids it
        /// can still hold the previous id's value; id 1 in the seismic section is such a case.
        /// </summary>
        private void setBZ2R()
        {
            // Document identifiers are fixed for this product and depend on neither
            // ankerDimensionId nor any input.
            av_Nummer = "ETA-25/0632";
            av_EAD = "EAD 330232-01-0601 (05/2021)";

            av_NummerUriMKTde = "";
            av_NummerUriMKTen = "";

            // These capability flags are constants here, unlike the seismic diameter flags further
            // down, which depend on the id.
            property_crackedConcrete = true;
            property_variableAnchorageDepth = false;
            property_gapFilling = true;
            property_fire = true;
            property_seismic = true;
            property_AMohneKonterungMoeglich = false;

            #region Maße Gewinde
            // Both members of a pair fall through to one shared block, so they get identical
            // thread, nut, hole and av_Tinst values. For example, id 4 lands in the second block
            // and gets av_MGewinde 10, av_SW 17 and av_Tinst 40.
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_d0 = 8;
                    av_df_vm = 9;
                    av_Tinst = 15;
                    break;
                case 3:
                case 4:
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8;
                    av_Mutterdurchmesser = 18.9;
                    av_d0 = 10;
                    av_df_vm = 12;
                    av_Tinst = 40;
                    break;
                case 5:
                case 6:
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1;
                    av_d0 = 12;
                    av_df_vm = 14;
                    av_Tinst = 55;
                    break;
                case 7:
                case 8:
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 16;
                    av_df_vm = 18;
                    av_Tinst = 100;
                    break;

            }

            // Both hole values are copied from av_df_vm only after the switch has run, so they
            // must stay below it. Placed above, they would take the value from the previous call.
            av_df_dm = av_df_vm;
            av_df = av_df_vm;

            av_tvs = 5;

            // Both av_dA fields take the thread value just chosen, for example 12 for ids 5 and 6.
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_MGewinde;

            // The GapFilled input alone decides the washer key: "VS" when it is true, "DIN_125"
            // otherwise.
            if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
            {
                getUScheibe("VS");
            }
            else
            {
                getUScheibe("DIN_125");
            }


            // Unlike the thread table, every id has its own row here. Within a thread size the odd
            // id gets the smaller depth and the even id the larger, so id 5 gives av_hef 50 and id
            // 6 gives 70. In every row av_h1 is greater than av_hnom, which is greater than
            // av_hef.
            switch (ankerDimensionId)
            {
                case 1:
                    av_hef = 35;
                    av_h1 = 45;
                    av_hnom = 43;
                    break;
                case 3:
                    av_hef = 40;
                    av_h1 = 51;
                    av_hnom = 49;
                    break;
                case 5:
                    av_hef = 50;
                    av_h1 = 63;
                    av_hnom = 60;
                    break;
                case 7:
                    av_hef = 65;
                    av_h1 = 82;
                    av_hnom = 79;
                    break;
                // Even ids follow the odd ones in this switch; the order of cases has no effect on
                // which case matches.
                case 2:
                    av_hef = 45;
                    av_h1 = 55;
                    av_hnom = 53;
                    break;
                case 4:
                    av_hef = 60;
                    av_h1 = 71;
                    av_hnom = 69;
                    break;
                case 6:
                    av_hef = 70; //geändert, VDI zitiert 90, ergibt wenig Sinn
                    av_h1 = 83;
                    av_hnom = 80;
                    break;
                case 8:
                    av_hef = 85;
                    av_h1 = 102;
                    av_hnom = 99;
                    break;
            }

            // The minimum depth equals the depth just chosen, so no depth range is offered for any
            // id, in line with property_variableAnchorageDepth being false.
            av_hefMin = av_hef;

            // Runs only after av_MGewinde and av_hef hold the current id's values.
            get_As_Gewinde();
            #endregion

            av_Fi = 1;

            #region abMFavMit
            //mit v=1

            //a: M8, M10, M12, M16 Randabstand
            //b: gerissen-ungerissen = 120µm (unterster Wert)
            //Gleichung 10.52
            //Gleichung 10.53
            //Gleichung 10.72
            //Gleichung 10.76
            //Gleichung 10.80

            typeCalc_RandAchs = 1;

            // bevor energie hyb
            if(sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)
            {
                // Concrete state Id 0 selects this table, and any other Id selects the else
                // branch. Odd ids have a single thickness and take av_hmin straight from
                // av_hmin_std, so av_hmin_red is not assigned for them in this method.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_hmin_std = 80;
                        av_hmin = av_hmin_std;

                        av_smin = 35;
                        av_c = 60;
                        av_cmin = 40;
                        av_s = 95;
                        break;
                    case 3:
                        av_hmin_std = 80;
                        av_hmin = av_hmin_std;

                        av_smin = 40;
                        av_c = 95;
                        av_cmin = 45;
                        av_s = 190;
                        break;
                    case 5:
                        av_hmin_std = 100;
                        av_hmin = av_hmin_std;

                        av_smin = 50;
                        av_c = 85;
                        av_cmin = 55;
                        av_s = 135;
                        break;
                    case 7:
                        av_hmin_std = 120;
                        av_hmin = av_hmin_std;

                        av_smin = 65;
                        av_c = 105;
                        av_cmin = 65;
                        av_s = 175;
                        break;
                    // Even ids carry both av_hmin_std and a smaller av_hmin_red. The entered
                    // thickness decides which one applies, and each comes with its own edge and
                    // spacing set.
                    case 2:
                        av_hmin_std = 100;
                        av_hmin_red = 80;
                        // The entered thickness is compared against the standard minimum.
                        // DickehText 90 is below 100, so av_hmin becomes 80 with av_c 60 and av_s
                        // 95. A value of exactly 100 or more keeps the standard set with av_c 45
                        // and av_s 50.
                        if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                        {
                            av_hmin = av_hmin_red;

                            av_smin = 35;
                            av_c = 60;
                            av_cmin = 40;
                            av_s = 95;
                        }
                        else
                        {
                            av_hmin = av_hmin_std;

                            av_smin = 35;
                            av_c = 45;
                            av_cmin = 40;
                            av_s = 50;
                        }
                        break;
                    // In this table, av_smin and av_cmin are the same in both branches for each
                    // even id; only av_hmin, av_c and av_s change.
                    case 4:
                        av_hmin_std = 110;

                        av_hmin_red = 90;
                        // Trace for id 4: DickehText 100 is below 110, so av_hmin becomes 90 with
                        // av_c 85 and av_s 155. DickehText 110 fails the test and gives av_hmin
                        // 110, av_c 70 and av_s 105.
                        if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                        {
                            av_hmin = av_hmin_red;

                            av_smin = 40;
                            av_c = 85;
                            av_cmin = 45;
                            av_s = 155;
                        }
                        else
                        {
                            av_hmin = av_hmin_std;

                            av_smin = 40;
                            av_c = 70;
                            av_cmin = 45;
                            av_s = 105;
                        }
                        break;
                    case 6:
                        av_hmin_std = 120;
                        av_hmin_red = 105;
                        if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                        {
                            av_hmin = av_hmin_red;

                            av_smin = 50;
                            av_c = 80;
                            av_cmin = 55;
                            av_s = 120;
                        }
                        else
                        {
                            av_hmin = av_hmin_std;
                            av_smin = 50;
                            av_c = 70;
                            av_cmin = 55;
                            av_s = 85;
                        }
                        break;
                    case 8:
                        av_hmin_std = 160;
                        av_hmin_red = 130;
                        if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                        {
                            av_hmin = av_hmin_red;
                            av_smin = 65;
                            av_c = 95;
                            av_cmin = 65;
                            av_s = 150;
                        }
                        else
                        {
                            av_hmin = av_hmin_std;
                            av_smin = 65;
                            av_c = 75;
                            av_cmin = 65;
                            av_s = 85;
                        }
                        break;




                }
            }
            else//nach energie hyb
            {
                // This table has the same av_hmin_std and av_hmin_red per id as the first one.
                // Every av_c and av_s here is larger than its counterpart there; for example, id 3
                // has av_c 140 and av_s 315 against 95 and 190.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_hmin_std = 80;
                        av_hmin = av_hmin_std;

                        av_smin = 35;
                        av_c = 75;
                        av_cmin = 40;
                        av_s = 120;
                        break;
                    case 3:
                        av_hmin_std = 80;
                        av_hmin = av_hmin_std;

                        av_smin = 40;
                        av_c = 140;
                        av_cmin = 45;
                        av_s = 315;
                        break;
                    case 5:
                        av_hmin_std = 100;
                        av_hmin = av_hmin_std;

                        av_smin = 50;
                        av_c = 105;
                        av_cmin = 55;
                        av_s = 165;
                        break;
                    case 7:
                        av_hmin_std = 120;
                        av_hmin = av_hmin_std;

                        av_smin = 65;
                        av_c = 135;
                        av_cmin = 65;
                        av_s = 195;
                        break;
                    case 2:
                        av_hmin_std = 100;
                        av_hmin_red = 80;
                        if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                        {
                            av_hmin = av_hmin_red;

                            av_smin = 35;
                            av_c = 75;
                            av_cmin = 40;
                            av_s = 130;
                        }
                        else
                        {
                            // Here the standard branch of id 2 raises av_smin to 40 and av_cmin to
                            // 45. Its reduced branch, and both branches of id 2 in the first
                            // table, use 35 and 40.
                            av_hmin = av_hmin_std;

                            av_smin = 40;
                            av_c = 120;
                            av_cmin = 45;
                            av_s = 270;
                        }
                        break;
                    case 4:
                        av_hmin_std = 110;

                        av_hmin_red = 90;
                        // Trace for id 4 in this table: DickehText 100 gives av_hmin 90 with av_c
                        // 120 and av_s 270; DickehText 110 or more gives av_c 95 and av_s 190.
                        if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                        {
                            av_hmin = av_hmin_red;

                            av_smin = 40;
                            av_c = 120;
                            av_cmin = 45;
                            av_s = 270;
                        }
                        else
                        {
                            av_hmin = av_hmin_std;

                            av_smin = 40;
                            av_c = 95;
                            av_cmin = 45;
                            av_s = 190;
                        }
                        break;
                    case 6:
                        av_hmin_std = 120;
                        av_hmin_red = 105;
                        if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                        {
                            av_hmin = av_hmin_red;

                            av_smin = 50;
                            av_c = 100;
                            av_cmin = 55;
                            av_s = 175;
                        }
                        else
                        {
                            av_hmin = av_hmin_std;
                            av_smin = 50;
                            av_c = 85;
                            av_cmin = 55;
                            av_s = 130;
                        }
                        break;
                    case 8:
                        av_hmin_std = 160;
                        av_hmin_red = 130;
                        if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                        {
                            av_hmin = av_hmin_red;
                            av_smin = 65;
                            av_c = 120;
                            av_cmin = 65;
                            av_s = 230;
                        }
                        else
                        {
                            av_hmin = av_hmin_std;
                            av_smin = 65;
                            av_c = 95;
                            av_cmin = 65;
                            av_s = 150;
                        }
                        break;

                }
            }

            #endregion

            // Partial safety factors for steel are the same for every id.
            av_gammaMsN = 1.5;
            av_gammaMsV = 1.25;
            av_gammaMsM = 1.25;

            // Steel resistances follow the thread pairs again, so ids 7 and 8 both get av_NRks
            // 74.6, av_V0Rks 69.5 and av_M0Rks 223.
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                    av_NRks = 19.8;
                    av_V0Rks = 16.8;
                    av_M0Rks = 27;
                    break;
                case 3:
                case 4:
                    av_NRks = 30.4;
                    av_V0Rks = 27.8;
                    av_M0Rks = 55;
                    break;
                case 5:
                case 6:
                    av_NRks = 44.9;
                    av_V0Rks = 39.8;
                    av_M0Rks = 99;
                    break;
                case 7:
                case 8:
                    av_NRks = 74.6;
                    av_V0Rks = 69.5;
                    av_M0Rks = 223;
                    break;
            }

            av_gammaInstN = 1;

            #region NRk,p
            // Each pull-out value is a one-element list, kept separately for cracked and uncracked
            // concrete, each with its own exponent. In every pair the uncracked value is larger
            // and its exponent smaller; for example, ids 3 and 4 have 16 with 0.5 cracked and 24
            // with 0.364 uncracked.
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                    av_NRkp_cr = new List<double>() { 9.5 };
                    av_powPsiC_cr = 0.488;
                    
                    av_NRkp_ucr = new List<double>() { 16 };
                    av_powPsiC_ucr = 0.24;
                    break;
                case 3:
                case 4:
                    av_NRkp_cr = new List<double>() { 16 };
                    av_powPsiC_cr = 0.5;
                    
                    av_NRkp_ucr = new List<double>() { 24 };
                    av_powPsiC_ucr = 0.364;
                    break;
                case 5:
                case 6:
                    av_NRkp_cr = new List<double>() { 20.2 };
                    av_powPsiC_cr = 0.435;
                    
                    av_NRkp_ucr = new List<double>() { 38 };
                    av_powPsiC_ucr = 0.213;
                    break;
                case 7:
                case 8:
                    av_NRkp_cr = new List<double>() { 29 };
                    av_powPsiC_cr = 0.35;

                    av_NRkp_ucr = new List<double>() { 40 };
                    av_powPsiC_ucr = 0.196;
                    break;
            }
            #endregion
            av_N0RkSp1_std = 0;

            #region k8 pryout
            // av_k8 is shared within each pair and rises with thread size, from 2.7 for ids 1 and
            // 2 to 3.4 for ids 7 and 8.
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                    av_k8 = 2.7;
                    break;
                case 3:
                case 4:
                    av_k8 = 2.8;
                    break;
                case 5:
                case 6:
                    av_k8 = 3.3;
                    break;
                case 7:
                case 8:
                    av_k8 = 3.4;
                    break;

            }
            #endregion

            // These copies read av_hef and av_d0 as set above for the current id, so they must
            // come after both switches. For id 6, av_lf becomes 70 and av_dnom 12.
            av_lf = av_hef;
            av_dnom = av_d0;
            #region NsRk,eq daten
            property_diameterC1 = true;
            property_diameterC2 = true;

            // Id 1 is the only id with both seismic diameter flags cleared. The three seismic
            // switches below have no case 1, so for id 1 the av_VRks_eq, av_NRkp_eq and delta
            // fields are not written here.
            if (ankerDimensionId == 1)
            {
                property_diameterC1 = false;
                property_diameterC2 = false;
            }

            //bestimmung für: V + N und V
            property_steelC1 = true;
            property_steelC2 = true;

            // Both seismic tension values copy av_NRks from the steel switch above, so these lines
            // must stay after it; for id 5 both become 44.9.
            av_NRks_eq1 = av_NRks;
            av_NRks_eq2 = av_NRks;

            // The seismic safety factors repeat the static 1.5 and 1.25 as literals. They are not
            // copied from av_gammaMsN and av_gammaMsV, so changing those fields does not change
            // these.
            av_gammaMsN_eq1 = 1.5;
            av_gammaMsN_eq2 = 1.5;

            av_gammaMsV_eq1 = 1.25;
            av_gammaMsV_eq2 = 1.25;

            // Values are set per id, not per pair. For every id covered, the second shear value is
            // lower than the first; id 7, for example, gives 61.1 and 36.3.
            switch (ankerDimensionId)
            {
                case 2://M8 hv
                    av_VRks_eq1 = 12.7;
                    av_VRks_eq2 = 7.3;
                    break;
                case 3://M10 v
                    av_VRks_eq1 = 20.6;
                    av_VRks_eq2 = 10.6;
                    break;
                case 4://M10 hv
                    av_VRks_eq1 = 22.2;
                    av_VRks_eq2 = 13.5;
                    break;
                case 5://M12 v
                    av_VRks_eq1 = 33.2;
                    av_VRks_eq2 = 19;
                    break;
                case 6://M12 hv
                    av_VRks_eq1 = 33.2;
                    av_VRks_eq2 = 21.8;
                    break;
                case 7://M16 v
                    av_VRks_eq1 = 61.1;
                    av_VRks_eq2 = 36.3;
                    break;
                case 8://M16 hv
                    av_VRks_eq1 = 64.3;
                    av_VRks_eq2 = 40.2;
                    break;
            }

            // For ids 3 to 8, av_NRkp_eq1 holds the same number as the cracked static value
            // av_NRkp_cr, but in a new list object. Id 2 uses 8.8 instead of 9.5.
            switch (ankerDimensionId)
            {
                case 2://M8 hv
                    av_NRkp_eq1 = new List<double>() { 8.8 };
                    av_NRkp_eq2 = new List<double>() { 2.7 };
                    break;
                case 3://M10 v
                    av_NRkp_eq1 = new List<double>() { 16 };
                    av_NRkp_eq2 = new List<double>() { 4.3 };
                    break;
                case 4://M10 hv
                    av_NRkp_eq1 = new List<double>() { 16 };
                    av_NRkp_eq2 = new List<double>() { 6.5 };
                    break;
                case 5://M12 v
                    av_NRkp_eq1 = new List<double>() { 20.2 };
                    av_NRkp_eq2 = new List<double>() { 6.8 };
                    break;
                case 6://M12 hv
                    av_NRkp_eq1 = new List<double>() { 20.2 };
                    av_NRkp_eq2 = new List<double>() { 11.7 };
                    break;
                case 7://M16 v
                    av_NRkp_eq1 = new List<double>() { 29 };
                    av_NRkp_eq2 = new List<double>() { 16.2 };
                    break;
                case 8://M16 hv
                    av_NRkp_eq1 = new List<double>() { 29 };
                    av_NRkp_eq2 = new List<double>() { 25 };
                    break;
            }

            // Deltas are chosen per id. Within each thread size the even id has the larger
            // av_deltaNeq, for example 4.1 for id 4 against 2.6 for id 3.
            switch (ankerDimensionId)
            {
                case 2://M8 hv
                    av_deltaNeq = 2.9;
                    av_deltaVeq = 3.0;
                    break;
                case 3://M10 v
                    av_deltaNeq = 2.6;
                    av_deltaVeq = 3.4;
                    break;
                case 4://M10 hv
                    av_deltaNeq = 4.1;
                    av_deltaVeq = 3.5;
                    break;
                case 5://M12 v
                    av_deltaNeq = 3.3;
                    av_deltaVeq = 3.5;
                    break;
                case 6://M12 hv
                    av_deltaNeq = 5.7;
                    av_deltaVeq = 4.2;
                    break;
                case 7://M16 v
                    av_deltaNeq = 3.3;
                    av_deltaVeq = 3.8;
                    break;
                case 8://M16 hv
                    av_deltaNeq = 5.1;
                    av_deltaVeq = 4.4;
                    break;
            }
            #endregion

            #region Toleranzen
            // The three lists in this region are shared within each pair and hold four values
            // each, falling from first to last. For example, ids 7 and 8 get 7.7, 5.6, 3.5 and 2.5
            // here.
            switch(ankerDimensionId)
            {
                case 1:
                case 2:
                    av_NRksfi = new List<double>() { 1.2, 1, 0.7, 0.6 };
                    break;
                case 3:
                case 4:
                    av_NRksfi = new List<double>() { 2.6, 1.9, 1.3, 1.0 };
                    break;
                case 5:
                case 6:
                    av_NRksfi = new List<double>() { 4.6, 3.3, 2.1, 1.5 };
                    break;
                case 7:
                case 8:
                    av_NRksfi = new List<double>() { 7.7, 5.6, 3.5, 2.5 };
                    break;
            }

            // Every entry of these shear lists is greater than the entry at the same position in
            // av_NRksfi; for ids 1 and 2 the first entries are 4.0 and 1.2.
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                    av_VRksfi = new List<double>() { 4.0, 2.7, 1.4, 0.8 };
                    break;
                case 3:
                case 4:
                    av_VRksfi = new List<double>() { 7.5, 5.1, 2.7, 1.6 };
                    break;
                case 5:
                case 6:
                    av_VRksfi = new List<double>() { 12.3, 8.5, 4.6, 2.7 };
                    break;
                case 7:
                case 8:
                    av_VRksfi = new List<double>() { 20.7, 14.2, 7.7, 4.5 };
                    break;
            }

            // The moment lists also fall along their four entries, for example from 19.1 to 4.2
            // for ids 5 and 6, and they use the same pair grouping as the two lists above.
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                    av_M0Rksfi = new List<double>() { 4.1, 2.8, 1.5, 0.8 };
                    break;
                case 3:
                case 4:
                    av_M0Rksfi = new List<double>() { 9.6, 6.6, 3.5, 2.0 };
                    break;
                case 5:
                case 6:
                    av_M0Rksfi = new List<double>() { 19.1, 13.1, 7.2, 4.2 };
                    break;
                case 7:
                case 8:
                    av_M0Rksfi = new List<double>() { 43.8, 30.1, 16.4, 9.6 };
                    break;
            }
            #endregion
        }
    }
}
