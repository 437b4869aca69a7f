/*
 * Loads the fixed design values for one anchor variant into the shared av_ and property_ fields of
 * Zulassungswerte. Each table entry is chosen by ankerDimensionId (cases 1 to 4) and, for most
 * tables, by whether ankerMaterialId is below 500 or 500 and above. Along the way it reads the
 * gap-filling flag from the input view model to pick a washer key and replaces a negative av_hef
 * with the size's minimum depth. It then derives depth offsets, minimum thickness and the
 * threshold-dependent seismic values from Av_hef. For an ankerDimensionId outside 1 to 4 no case
 * matches, and the switch-set fields keep whatever they held before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SharedLib.Backend
{
   public partial class Zulassungswerte
    {
        /// <summary>
        /// Returns nothing and writes straight into class fields. ankerDimensionId, ankerMaterialId
        /// and, if a depth is wanted, av_hef must be set before the call, and the results are read
        /// from the fields afterwards.
        /// </summary>
        void setBZ3_S()
        {
            // The approval number and document reference are fixed for every size and material of
            // this variant. Both link fields are set to empty here.
            av_Nummer = "ETA-20/0611";
            av_EAD = "EAD 330232-01-0601 (05/2021)";
            av_NummerUriMKTde = "";
            av_NummerUriMKTen = "";

            // The capability flags do not depend on the size or material ids, so every variant
            // handled here reports the same five true and two false flags.
            property_crackedConcrete = true;
            property_variableAnchorageDepth = true;
            property_gapFilling = true;
            property_fire = true;
            property_seismic = true;

            property_AMohneKonterungMoeglich = false;
            property_withFibres = false;

            // Per-size thread, nut, hole and torque values. The thread size equals av_d0 in every
            // case, e.g. 12 and 12 for case 3. av_df_vm is one or two above it (9 for 8, 18 for
            // 16).
            switch (ankerDimensionId)
            {
                case 1:
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_d0 = 8;
                    av_df_vm = 9;
                    av_Tinst = 15;
                    break;
                case 2:
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8;
                    av_Mutterdurchmesser = 18.9;
                    av_d0 = 10;
                    av_df_vm = 12;
                    av_Tinst = 40;
                    break;
                case 3:
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1;
                    av_d0 = 12;
                    av_df_vm = 14;
                    av_Tinst = 60;
                    // For cases 3 and 4, ankerMaterialId 500 or above lowers the torque (60 to 55,
                    // 110 to 100). Cases 1 and 2 keep one torque for both material groups.
                    if (ankerMaterialId >= 500) av_Tinst = 55;
                    break;
                case 4:
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 16;
                    av_df_vm = 18;
                    av_Tinst = 110;
                    if (ankerMaterialId >= 500) av_Tinst = 100;
                    break;
            }
            // Both other clearance fields are copied from av_df_vm after the switch, so all three
            // end up equal, e.g. 12 for case 2. With an unmatched id, whatever av_df_vm held
            // before is copied.
            av_df_dm = av_df_vm;
            av_df = av_df_vm;


            // The same av_tvs of 5 is used for every size and material.
            av_tvs = 5; 

            // Both av_dA fields take the thread size just set, e.g. 16 for case 4. This must stay
            // after the first switch.
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_MGewinde;

            // The washer choice depends on a UI flag reached through sharedMainWindow, so that
            // window and its view models must exist when this runs. A filled gap passes the "VS"
            // key to getUScheibe, otherwise "DIN_125".
            if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
            {
                getUScheibe("VS");
            }
            else
            {
                getUScheibe("DIN_125");

            }

            // Embedment range per size, from 35–90 for case 1 up to 65–160 for case 4. av_hefMinEQ
            // is assigned only in case 1 (40); for cases 2 to 4 it keeps its previous value.
            switch (ankerDimensionId)
            {
                case 1:
                    av_hefMin = 35;
                    av_hefMax = 90;
                    av_hefMinEQ = 40;
                    break;
                case 2:
                    av_hefMin = 40;
                    av_hefMax = 100;
                    break;
                case 3:
                    av_hefMin = 50;
                    av_hefMax = 125;
                    break;
                case 4:
                    av_hefMin = 65;
                    av_hefMax = 160;
                    break;
            }
            // A negative av_hef is replaced by the size's minimum, e.g. 50 for case 3. Zero or
            // positive values are kept unchanged, even outside av_hefMin..av_hefMax. This runs
            // before get_As_Gewinde and before every block below that reads Av_hef.
            if (av_hef < 0) av_hef = av_hefMin;

            get_As_Gewinde();

            // av_Fi and typeCalc_RandAchs are fixed at 1 and 2 for every size and material.
            av_Fi = 1;
            typeCalc_RandAchs = 2;
            // av_hmin_std is the larger of a per-size floor and 1.5 × Av_hef. For case 1 with
            // Av_hef 40, 1.5 × 40 = 60, so the floor 80 wins; with Av_hef 70, 105 wins. av_hnom
            // and av_h1 add fixed per-size offsets, e.g. case 3 with Av_hef 50 gives 60 and 63.
            switch (ankerDimensionId)
            {
                case 1:
                    av_smin = 35;
                    av_cmin = 40;
                    // Case 1 uses the double literal 80.0 while the others use int literals;
                    // Math.Max widens them the same way, so the result is unaffected.
                    av_hmin_std = Math.Max(80.0, Av_hef * 1.5);
                    av_hnom = Av_hef + 8;
                    av_h1 = Av_hef + 10;
                    break;
                case 2:
                    av_smin = 40;
                    av_cmin = 45;
                    av_hmin_std = Math.Max(80, Av_hef*1.5);
                    av_hnom = Av_hef + 9;
                    av_h1 = Av_hef + 11;
                    break;
                case 3:
                    av_smin = 50;
                    av_cmin = 55;
                    av_hmin_std = Math.Max(100,Av_hef*1.5);
                    av_hnom = Av_hef + 10;
                    av_h1 = Av_hef + 13;
                    break;
                case 4:
                    av_smin = 65;
                    av_cmin = 65;
                    av_hmin_std = Math.Max(120,Av_hef*1.5);
                    av_hnom = Av_hef + 14;
                    av_h1 = Av_hef + 17;
                    break;
            }
            // av_hmin takes the standard value unchanged; nothing else in this method adjusts it.
            av_hmin = av_hmin_std;
            // The av_Apr_req pairs depend on both material group and size. The _u value is the
            // larger of the pair in every case, e.g. 31500 and 41300 for case 3 below 500.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_Apr_req_g = 13900;
                        av_Apr_req_u = 22500;
                        break;
                    case 2:
                        av_Apr_req_g = 23700;
                        av_Apr_req_u = 34700;
                        break;
                    case 3:
                        av_Apr_req_g = 31500;
                        av_Apr_req_u = 41300;
                        break;
                    case 4:
                        av_Apr_req_g = 42300;
                        av_Apr_req_u = 50200;
                        break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_Apr_req_g = 16900;
                        av_Apr_req_u = 19700;
                        break;
                    case 2:
                        av_Apr_req_g = 25900;
                        av_Apr_req_u = 35700;
                        break;
                    case 3:
                        av_Apr_req_g = 29800;
                        av_Apr_req_u = 35300;
                        break;
                    case 4:
                        av_Apr_req_g = 44300;
                        av_Apr_req_u = 54800;
                        break;
                }
            }
            // The three static av_gammaMs factors are the same for every size and material. The
            // seismic copies further down are set separately and do not follow changes here.
            av_gammaMsN = 1.5;
            av_gammaMsV = 1.25;
            av_gammaMsM = 1.25;
            // av_NRks is identical for both material groups in cases 1 to 3 (19.8, 30.4, 44.9) and
            // differs only in case 4 (79.3 versus 74.6). av_V0Rks and av_M0Rks differ in every
            // case.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRks = 19.8;
                        av_V0Rks = 15.7;
                        av_M0Rks = 30;
                        break;
                    case 2:
                        av_NRks = 30.4;
                        av_V0Rks = 26.8;
                        av_M0Rks = 60;
                        break;
                    case 3:
                        av_NRks = 44.9;
                        av_V0Rks = 38.3;
                        av_M0Rks = 105;
                        break;
                    case 4:
                        av_NRks = 79.3;
                        av_V0Rks = 60.0;
                        av_M0Rks = 240;
                        break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRks = 19.8;
                        av_V0Rks = 16.8;
                        av_M0Rks = 27;
                        break;
                    case 2:
                        av_NRks = 30.4;
                        av_V0Rks = 27.8;
                        av_M0Rks = 55;
                        break;
                    case 3:
                        av_NRks = 44.9;
                        av_V0Rks = 39.8;
                        av_M0Rks = 99;
                        break;
                    case 4:
                        av_NRks = 74.6;
                        av_V0Rks = 69.5;
                        av_M0Rks = 223;
                        break;
                }
            }


            // av_gammaInstN is 1 for every size and material.
            av_gammaInstN = 1;
            // Each av_NRkp list is created fresh with a single entry. The _cr and _ucr values and
            // their exponents differ per material, e.g. case 1 gives _ucr 14 with exponent 0.489
            // below 500, and 20 with 0.240 otherwise.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRkp_cr = new List<double>() { 9.5 };
                        av_powPsiC_cr = 0.439;
                        av_NRkp_ucr = new List<double>() { 14 };
                        av_powPsiC_ucr = 0.489;
                        break;
                    case 2:
                        av_NRkp_cr = new List<double>() { 15 };
                        av_powPsiC_cr = 0.265;
                        av_NRkp_ucr = new List<double>() { 24 };
                        av_powPsiC_ucr = 0.448;
                        break;
                    case 3:
                        av_NRkp_cr = new List<double>() { 22 };
                        av_powPsiC_cr = 0.5;
                        av_NRkp_ucr = new List<double>() { 30 };
                        av_powPsiC_ucr = 0.5;
                        break;
                    case 4:
                        av_NRkp_cr = new List<double>() { 30 };
                        av_powPsiC_cr = 0.339;
                        av_NRkp_ucr = new List<double>() { 50 };
                        av_powPsiC_ucr = 0.203;
                        break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRkp_cr = new List<double>() { 9.5 };
                        av_powPsiC_cr = 0.488;
                        av_NRkp_ucr = new List<double>() { 20 };
                        av_powPsiC_ucr = 0.240;
                        break;
                    case 2:
                        av_NRkp_cr = new List<double>() { 17 };
                        av_powPsiC_cr = 0.500;
                        av_NRkp_ucr = new List<double>() { 25 };
                        av_powPsiC_ucr = 0.364;
                        break;
                    case 3:
                        av_NRkp_cr = new List<double>() { 22 };
                        av_powPsiC_cr = 0.435;
                        av_NRkp_ucr = new List<double>() { 42 };
                        av_powPsiC_ucr = 0.213;
                        break;
                    case 4:
                        av_NRkp_cr = new List<double>() { 35 };
                        av_powPsiC_cr = 0.350;
                        av_NRkp_ucr = new List<double>() { 50 };
                        av_powPsiC_ucr = 0.196;
                        break;
                }
            }
         
           // av_N0RkSp1_std is zero for every size and material.
           av_N0RkSp1_std = 0;

            // The material override on av_k8 does not go one way. It lowers the value for cases 1,
            // 2 and 4 (2.8 to 2.7, 3.1 to 2.8, 3.6 to 3.4) but raises it for case 3 (3.0 to 3.3).
            switch (ankerDimensionId)
            {
                case 1:
                    av_k8 = 2.8;
                    if (ankerMaterialId >= 500) av_k8 = 2.7;
                    break;
                case 2:
                    av_k8 = 3.1;
                    if (ankerMaterialId >= 500) av_k8 = 2.8;
                    break;
                case 3:
                    av_k8 = 3.0;
                    if (ankerMaterialId >= 500) av_k8 = 3.3;
                    break;
                case 4:
                    av_k8 = 3.6;
                    if (ankerMaterialId >= 500) av_k8 = 3.4;
                    break;
            }
           



            // av_lf copies the field av_hef after the negative-value default above, and av_dnom
            // copies the hole diameter av_d0, e.g. 10 for case 2.
            av_lf = av_hef;
            av_dnom = av_d0;
            // All four C1/C2 flags are set true regardless of size or material.
            property_diameterC1 = true;
            property_diameterC2 = true;
            property_steelC1 = true;
            property_steelC2 = true;
            // The two seismic tension values copy av_NRks, so these lines must stay after the
            // material switch that sets it. For example, case 4 with material 500 or above gives
            // 74.6 for both.
            av_NRks_eq1 = av_NRks;
            av_NRks_eq2 = av_NRks;
            // These seismic factors hold the same numbers as the static ones above but are
            // assigned independently.
            av_gammaMsN_eq1= 1.5;
            av_gammaMsN_eq2 = 1.5;
            av_gammaMsV_eq1 = 1.25;
            av_gammaMsV_eq2 = 1.25;
            // Every seismic table below splits on Av_hef with a per-size threshold. Case 1 takes
            // the first value only for 40 ≤ Av_hef < 45, while cases 2, 3 and 4 take it for Av_hef
            // below 60, 70 and 85. So case 1 with Av_hef 35 falls to the else value (3.6 here),
            // and case 3 with Av_hef exactly 70 takes 19.0.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRkp_eq1 = new List<double>() { 9.1 };
                        if (Av_hef >= 40 && Av_hef < 45)
                        {
                            av_NRkp_eq2 = new List<double>() { 2.8 };
                        }
                        else
                        {
                            av_NRkp_eq2 = new List<double>() { 3.6 };
                        }
                        break;
                    case 2:
                        av_NRkp_eq1 = new List<double>() { 15 };
                        if (Av_hef < 60)
                        {
                            av_NRkp_eq2 = new List<double>() { 7.3 };
                        }
                        else
                        {
                            av_NRkp_eq2 = new List<double>() { 12.5 };
                        }
                        break;
                    case 3:
                        av_NRkp_eq1 = new List<double>() { 22 };
                        if (Av_hef < 70)
                        {
                            av_NRkp_eq2 = new List<double>() { 10.7 };
                        }
                        else
                        {
                            av_NRkp_eq2 = new List<double>() { 19.0 };
                        }
                        break;
                    case 4:
                        av_NRkp_eq1 = new List<double>() { 30 };
                        if (Av_hef < 85)
                        {
                            av_NRkp_eq2 = new List<double>() { 19.8 };
                        }
                        else
                        {
                            av_NRkp_eq2 = new List<double>() { 35.2 };
                        }
                        break;
                }
                // av_deltaNeq repeats the thresholds of the switch above in a separate switch, so
                // both must be changed together to stay in step. For example, case 2 with Av_hef
                // 60 gives av_NRkp_eq2 12.5 and av_deltaNeq 4.7.
                switch (ankerDimensionId)
                {
                    case 1:
                        if (Av_hef >= 40 && Av_hef < 45)
                        {
                            av_deltaNeq = 3.9;
                        }
                        else
                        {
                            av_deltaNeq = 4.9;
                        }
                        break;
                    case 2:
                        if (Av_hef < 60)
                        {
                            av_deltaNeq = 2.8;
                        }
                        else
                        {
                            av_deltaNeq = 4.7;
                        }
                        break;
                    case 3:
                        if (Av_hef < 70)
                        {
                            av_deltaNeq = 2.4;
                        }
                        else
                        {
                            av_deltaNeq = 4.2;
                        }
                        break;
                    case 4:
                        if (Av_hef < 85)
                        {
                            av_deltaNeq = 2.5;
                        }
                        else
                        {
                            av_deltaNeq = 4.5;
                        }
                        break;
                }
            }
            else
            {
                // The 500-and-above branch has the same structure and thresholds with its own
                // numbers. For example, case 2 with Av_hef 55 gives av_NRkp_eq1 17, av_NRkp_eq2
                // 5.0 and, in the next switch, av_deltaNeq 2.6.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRkp_eq1 = new List<double>() { 9.0 };
                        if (Av_hef >= 40 && Av_hef < 45)
                        {
                            av_NRkp_eq2 = new List<double>() { 2.3 };
                        }
                        else
                        {
                            av_NRkp_eq2 = new List<double>() { 3.2 };
                        }
                        break;
                    case 2:
                        av_NRkp_eq1 = new List<double>() { 17 };
                        if (Av_hef < 60)
                        {
                            av_NRkp_eq2 = new List<double>() { 5.0 };
                        }
                        else
                        {
                            av_NRkp_eq2 = new List<double>() { 7.7 };
                        }
                        break;
                    case 3:
                        av_NRkp_eq1 = new List<double>() { 22 };
                        if (Av_hef < 70)
                        {
                            av_NRkp_eq2 = new List<double>() { 8.0 };
                        }
                        else
                        {
                            av_NRkp_eq2 = new List<double>() { 13.8 };
                        }
                        break;
                    case 4:
                        av_NRkp_eq1 = new List<double>() { 35 };
                        if (Av_hef < 85)
                        {
                            av_NRkp_eq2 = new List<double>() { 19.0 };
                        }
                        else
                        {
                            av_NRkp_eq2 = new List<double>() { 29.4 };
                        }
                        break;
                }
                switch (ankerDimensionId)
                {
                    case 1:
                        if (Av_hef >= 40 && Av_hef < 45)
                        {
                            av_deltaNeq = 2.0;
                        }
                        else
                        {
                            av_deltaNeq = 2.9;
                        }
                        break;
                    case 2:
                        if (Av_hef < 60)
                        {
                            av_deltaNeq = 2.6;
                        }
                        else
                        {
                            av_deltaNeq = 4.1;
                        }
                        break;
                    case 3:
                        if (Av_hef < 70)
                        {
                            av_deltaNeq = 3.3;
                        }
                        else
                        {
                            av_deltaNeq = 5.7;
                        }
                        break;
                    case 4:
                        if (Av_hef < 85)
                        {
                            av_deltaNeq = 3.3;
                        }
                        else
                        {
                            av_deltaNeq = 5.1;
                        }
                        break;
                }
            }

            // Within each case both seismic shear values use the same threshold. For example, case
            // 2 below 500 with Av_hef 60 gives 24.4 and 19.0, and with Av_hef 55 gives 22.5 and
            // 15.4.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        if (Av_hef >= 40 && Av_hef < 45)
                        {
                            av_VRks_eq1 = 11.7;
                        }
                        else
                        {
                            av_VRks_eq1 = 13.4;
                        }

                        if (Av_hef >= 40 && Av_hef < 45)
                        {
                            av_VRks_eq2 = 7.3;
                        }
                        else
                        {
                            av_VRks_eq2 = 11.3;
                        }
                        break;
                    case 2:
                        if (Av_hef < 60)
                        {
                            av_VRks_eq1 = 22.5;
                        }
                        else
                        {
                            av_VRks_eq1 = 24.4;
                        }

                        if (Av_hef < 60)
                        {
                            av_VRks_eq2 = 15.4;
                        }
                        else
                        {
                            av_VRks_eq2 = 19.0;
                        }
                        break;
                    case 3:
                        if (Av_hef < 70)
                        {
                            av_VRks_eq1 = 30;
                        }
                        else
                        {
                            av_VRks_eq1 = 33.8;
                        }

                        if (Av_hef < 70)
                        {
                            av_VRks_eq2 = 18.3;
                        }
                        else
                        {
                            av_VRks_eq2 = 28.0;
                        }
                        break;
                    case 4:
                        if (Av_hef < 85)
                        {
                            av_VRks_eq1 = 48.8;
                        }
                        else
                        {
                            av_VRks_eq1 = 52.3;
                        }

                        if (Av_hef < 85)
                        {
                            av_VRks_eq2 = 39.4;
                        }
                        else
                        {
                            av_VRks_eq2 = 43.3;
                        }
                        break;
                }
                // av_deltaVeq follows the same per-size thresholds. Below 500, case 1 is the only
                // size where the lower band gives the larger value (2.8 versus 2.7).
                switch (ankerDimensionId)
                {
                    case 1:
                        if (Av_hef >= 40 && Av_hef < 45)
                        {
                            av_deltaVeq = 2.8;
                        }
                        else
                        {
                            av_deltaVeq = 2.7;
                        }
                        break;
                    case 2:
                        if (Av_hef < 60)
                        {
                            av_deltaVeq = 3;
                        }
                        else
                        {
                            av_deltaVeq = 3.1;
                        }
                        break;
                    case 3:
                        if (Av_hef < 70)
                        {
                            av_deltaVeq = 3.4;
                        }
                        else
                        {
                            av_deltaVeq = 3.7;
                        }
                        break;
                    case 4:
                        if (Av_hef < 85)
                        {
                            av_deltaVeq = 3.4;
                        }
                        else
                        {
                            av_deltaVeq = 3.8;
                        }
                        break;
                }
            }
            else
            {
                // In the 500-and-above branch, case 3 sets av_VRks_eq1 to 33.2 for every Av_hef.
                // Only av_VRks_eq2 there follows the threshold of 70 (22.4 below, 25.6 from 70).
                switch (ankerDimensionId)
                {
                    case 1:
                        if (Av_hef >= 40 && Av_hef < 45)
                        {
                            av_VRks_eq1 = 11;
                        }
                        else
                        {
                            av_VRks_eq1 = 12.7;
                        }

                        if (Av_hef >= 40 && Av_hef < 45)
                        {
                            av_VRks_eq2 = 7.5;
                        }
                        else
                        {
                            av_VRks_eq2 = 8.6;
                        }
                        break;
                    case 2:
                        if (Av_hef < 60)
                        {
                            av_VRks_eq1 = 20.6;
                        }
                        else
                        {
                            av_VRks_eq1 = 22.2;
                        }

                        if (Av_hef < 60)
                        {
                            av_VRks_eq2 = 12.5;
                        }
                        else
                        {
                            av_VRks_eq2 = 15.9;
                        }
                        break;
                    case 3:
                        av_VRks_eq1 = 33.2;

                        if (Av_hef < 70)
                        {
                            av_VRks_eq2 = 22.4;
                        }
                        else
                        {
                            av_VRks_eq2 = 25.6;
                        }
                        break;
                    case 4:
                        if (Av_hef < 85)
                        {
                            av_VRks_eq1 = 61.1;
                        }
                        else
                        {
                            av_VRks_eq1 = 64.3;
                        }

                        if (Av_hef < 85)
                        {
                            av_VRks_eq2 = 42.7;
                        }
                        else
                        {
                            av_VRks_eq2 = 46.1;
                        }
                        break;
                }
                // Here every size gives a larger av_deltaVeq at or above its threshold, e.g. case
                // 3 goes from 3.5 to 4.2.
                switch (ankerDimensionId)
                {
                    case 1:
                        if (Av_hef >= 40 && Av_hef < 45)
                        {
                            av_deltaVeq = 2.8;
                        }
                        else
                        {
                            av_deltaVeq = 3;
                        }
                        break;
                    case 2:
                        if (Av_hef < 60)
                        {
                            av_deltaVeq = 3.4;
                        }
                        else
                        {
                            av_deltaVeq = 3.5;
                        }
                        break;
                    case 3:
                        if (Av_hef < 70)
                        {
                            av_deltaVeq = 3.5;
                        }
                        else
                        {
                            av_deltaVeq = 4.2;
                        }
                        break;
                    case 4:
                        if (Av_hef < 85)
                        {
                            av_deltaVeq = 3.8;
                        }
                        else
                        {
                            av_deltaVeq = 4.4;
                        }
                        break;
                }
            }
            // Each fire list is built fresh with four values that fall from first to last, e.g.
            // 1.2, 1.0, 0.7, 0.6 for case 1. The order of entries is part of the table. Unlike
            // most tables above, these lists do not depend on Av_hef.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRksfi = new List<double>() { 1.2, 1.0, 0.7, 0.6 };
                        break;
                    case 2:
                        av_NRksfi = new List<double>() { 2.6, 1.9, 1.3, 1.0 };
                        break;
                    case 3:
                        av_NRksfi = new List<double>() { 4.6, 3.3, 2.1, 1.5 };
                        break;
                    case 4:
                        av_NRksfi = new List<double>() { 7.7, 5.6, 3.5, 2.5 };
                        break;
                }
                // av_VRksfi uses the same four-entry layout as av_NRksfi; case 4 below 500 runs
                // from 20.7 down to 4.5.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_VRksfi = new List<double>() { 4.0, 2.7, 1.4, 0.8 };
                        break;
                    case 2:
                        av_VRksfi = new List<double>() { 7.5, 5.1, 2.7, 1.6 };
                        break;
                    case 3:
                        av_VRksfi = new List<double>() { 12.3, 8.5, 4.6, 2.7 };
                        break;
                    case 4:
                        av_VRksfi = new List<double>() { 20.7, 14.2, 7.7, 4.5 };
                        break;
                }
                // The av_M0Rksfi lists also keep four falling entries per size, from 4.1 to 0.8
                // for case 1 up to 43.8 to 9.6 for case 4.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_M0Rksfi = new List<double>() { 4.1, 2.8, 1.5, 0.8 };
                        break;
                    case 2:
                        av_M0Rksfi = new List<double>() { 9.6, 6.6, 3.5, 2.0 };
                        break;
                    case 3:
                        av_M0Rksfi = new List<double>() { 19.1, 13.1, 7.2, 4.2 };
                        break;
                    case 4:
                        av_M0Rksfi = new List<double>() { 43.8, 30.1, 16.4, 9.6 };
                        break;
                }
            }
            else
            {
                // For ankerMaterialId 500 or above every fire list holds larger values than the
                // matching list below 500. For example, case 1 av_NRksfi starts at 4.0 instead of
                // 1.2, and case 4 av_M0Rksfi starts at 111.5 instead of 43.8.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRksfi = new List<double>() { 4.0, 2.9, 1.8, 1.2 };
                        break;
                    case 2:
                        av_NRksfi = new List<double>() { 6.9, 5.0, 3.1, 2.1 };
                        break;
                    case 3:
                        av_NRksfi = new List<double>() { 11.0, 8.0, 4.9, 3.4 };
                        break;
                    case 4:
                        av_NRksfi = new List<double>() { 18.1, 13.1, 8.1, 5.6 };
                        break;
                }
                // Same four-entry layout; case 3 here runs 32.0, 22.6, 13.1, 8.4.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_VRksfi = new List<double>() { 8.5, 6.2, 3.9, 2.8 };
                        break;
                    case 2:
                        av_VRksfi = new List<double>() { 17.6, 12.6, 7.5, 5.0 };
                        break;
                    case 3:
                        av_VRksfi = new List<double>() { 32.0, 22.6, 13.1, 8.4 };
                        break;
                    case 4:
                        av_VRksfi = new List<double>() { 52.6, 37.1, 21.5, 13.8 };
                        break;
                }
                // Last table of the method; nothing after it reads or adjusts these lists here.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_M0Rksfi = new List<double>() { 8.7, 6.3, 4.0, 2.8 };
                        break;
                    case 2:
                        av_M0Rksfi = new List<double>() { 22.7, 16.2, 9.7, 6.5 };
                        break;
                    case 3:
                        av_M0Rksfi = new List<double>() { 49.8, 35.1, 20.4, 13.0 };
                        break;
                    case 4:
                        av_M0Rksfi = new List<double>() { 111.5, 78.6, 45.6, 29.2 };
                        break;
                }
            }
        }
    }
}
