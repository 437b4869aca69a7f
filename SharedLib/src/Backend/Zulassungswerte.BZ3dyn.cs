/*
 * Loads the fixed anchor data set for one product into the shared fields of Zulassungswerte.
 * setBZ3dyn reads ankerDimensionId (it handles 2, 3 and 4) and ankerMaterialId (mostly split at
 * 500, with 500 and 600 told apart near the end) and writes the matching constants through a chain
 * of switch blocks. Several assignments copy or build on earlier ones, such as av_hefMin, av_lf,
 * av_h0 and the eq1/eq2 tension values, so the blocks must stay in their present order. Besides
 * class fields it may also set flags on the shared main window's input view model.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Both id fields must be set before the call, and
        /// callers read the results from the fields afterwards. The switches have no default case,
        /// so an unmatched dimension id leaves those fields holding whatever an earlier call
        /// stored.
        /// </summary>
        private void setBZ3dyn()
        {
            av_Nummer = "ETA-20/0117";
            av_EAD = "EAD 330250-00-0601 (09/2019)";
            av_NummerUriMKTde = "https://manufacturer.example/wp-content/uploads/2024/01/zul_eta_bz3_dyn_deu.pdf";
            av_NummerUriMKTen = "https://manufacturer.example/wp-content/uploads/2024/01/zul_eta_bz3_dyn_eng.pdf";
            // These product flags are the same for every dimension and material.
            property_crackedConcrete = true;
            property_variableAnchorageDepth = false;
            property_gapFilling = true;
            property_fire = true;
            property_seismic = true;
            property_AMohneKonterungMoeglich = false;
            property_fatigue = true;
            // When GapRecChecked is true, this forces the gap default and sets both gap flags on
            // the view model. When it is false, the flags keep their current values rather than
            // being cleared. sharedMainWindow and its view model chain must be non-null here.
            if (sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked)
            {
                gapDefault = true;
                sharedMainWindow.mainViewModel.InputViewModel.GapFilled = true;
                sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
            }
            // Sets the per-dimension geometry: id 2 gives thread 10, id 3 gives 12 and id 4 gives
            // 16, each with its own nut, hole and minimum fixture values.
            switch (ankerDimensionId)
            {
                case 2: av_MGewinde = 10; av_SW = 17; av_Mutterhoehe = 8; av_Mutterdurchmesser = 18.9; av_d0 = 10; av_df_vm = 12; av_tfixmin = 5; av_Tinst = 40; break;
                // av_Tinst is lowered for material ids of 500 and above: from 60 to 55 for
                // dimension 3 and from 110 to 100 for dimension 4. Dimension 2 keeps 40 for every
                // material.
                case 3: av_MGewinde = 12; av_SW = 19; av_Mutterhoehe = 10; av_Mutterdurchmesser = 21.1; av_d0 = 12; av_df_vm = 14; av_tfixmin = 6; av_Tinst = 60; if (ankerMaterialId >= 500) { av_Tinst = 55; }; break;
                case 4: av_MGewinde = 16; av_SW = 24; av_Mutterhoehe = 13; av_Mutterdurchmesser = 26.75; av_d0 = 16; av_df_vm = 18; av_tfixmin = 8; av_Tinst = 110; if (ankerMaterialId >= 500) { av_Tinst = 100; }; break;
            }
            // All three clearance-hole fields share one value, for example 14 for dimension 3.
            av_df_dm = av_df_vm;
            av_df = av_df_vm;
            av_tvs = 5;
            // Both dA values follow the thread size, so dimension 4 gives 16 for each.
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_MGewinde;
            // These two calls come after the thread and hole fields are assigned, so any of those
            // values they read belong to the current dimension. Moving them above the switch would
            // hand them the previous anchor's values.
            getUScheibe("VS");
            get_As_Gewinde();
            av_Fi = 1;
            switch (ankerDimensionId)
            {
                // av_hef is 60, 70 or 85 by dimension. Later lines copy it into av_hefMin and
                // av_lf, so it must be set before them.
                case 2: av_hef = 60; break;
                case 3: av_hef = 70; break;
                case 4: av_hef = 85; break;
            }
            av_hefMin = av_hef;
            typeCalc_RandAchs = 2;
            switch (ankerDimensionId)
            {
                // av_h0 and av_h1 add per-dimension offsets to Av_hef, so this switch has to stay
                // after the av_hef switch. With Av_hef at 70 for dimension 3, av_h0 is 80 and
                // av_h1 is 83.
                case 2: av_smin = 40; av_cmin = 45; av_h0 = Av_hef + 9; av_h1 = Av_hef + 11; break;
                case 3: av_smin = 50; av_cmin = 55; av_h0 = Av_hef + 10; av_h1 = Av_hef + 13; break;
                case 4: av_smin = 65; av_cmin = 65; av_h0 = Av_hef + 14; av_h1 = Av_hef + 17; break;
            }
            // av_hmin_std is 1.5 times Av_hef: with 85 for dimension 4 it is 127.5. av_hmin starts
            // equal to it.
            av_hmin_std = Av_hef * 1.5;
            av_hmin = av_hmin_std;
            // From here most tables branch on material id below 500 versus 500 and above, so ids
            // 500 and 600 both take the second branch.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 2: av_Apr_req_g = 23700; av_Apr_req_u = 34700; break;
                    case 3: av_Apr_req_g = 31500; av_Apr_req_u = 41300; break;
                    case 4: av_Apr_req_g = 42300; av_Apr_req_u = 50200; break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 2: av_Apr_req_g = 25900; av_Apr_req_u = 35700; break;
                    case 3: av_Apr_req_g = 29800; av_Apr_req_u = 35300; break;
                    case 4: av_Apr_req_g = 44300; av_Apr_req_u = 54800; break;
                }
            }
            // These factors are constant for all dimensions and materials.
            av_gammaMsN = 1.5;
            av_gammaMsV = 1.25;
            av_gammaMsM = 1.25;
            // Dimensions 2 and 3 get the same av_NRks in both material groups. Only dimension 4
            // differs, with 79.3 below 500 and 74.6 from 500 up, while av_V0Rks and av_M0Rks
            // differ for every dimension.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 2: av_NRks = 30.4; av_V0Rks = 26.8; av_M0Rks = 60; break;
                    case 3: av_NRks = 44.9; av_V0Rks = 38.3; av_M0Rks = 105; break;
                    case 4: av_NRks = 79.3; av_V0Rks = 60; av_M0Rks = 240; break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 2: av_NRks = 30.4; av_V0Rks = 27.8; av_M0Rks = 55; break;
                    case 3: av_NRks = 44.9; av_V0Rks = 39.8; av_M0Rks = 99; break;
                    case 4: av_NRks = 74.6; av_V0Rks = 69.5; av_M0Rks = 223; break;
                }
            }
            av_gammaInstN = 1;
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    // Each NRkp value is stored as a one-element list, separately for cracked and
                    // uncracked, and each has its own exponent.
                    case 2: av_NRkp_cr = new List<double> { 15 }; av_powPsiC_cr = 0.265; av_NRkp_ucr = new List<double> { 24 }; av_powPsiC_ucr = 0.448; break;
                    case 3: av_NRkp_cr = new List<double> { 22 }; av_powPsiC_cr = 0.500; av_NRkp_ucr = new List<double> { 30 }; av_powPsiC_ucr = 0.500; break;
                    case 4: av_NRkp_cr = new List<double> { 30 }; av_powPsiC_cr = 0.339; av_NRkp_ucr = new List<double> { 50 }; av_powPsiC_ucr = 0.203; break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 2: av_NRkp_cr = new List<double> { 17 }; av_powPsiC_cr = 0.5; av_NRkp_ucr = new List<double> { 25 }; av_powPsiC_ucr = 0.364; break;
                    case 3: av_NRkp_cr = new List<double> { 22 }; av_powPsiC_cr = 0.435; av_NRkp_ucr = new List<double> { 42 }; av_powPsiC_ucr = 0.231; break;
                    case 4: av_NRkp_cr = new List<double> { 35 }; av_powPsiC_cr = 0.35; av_NRkp_ucr = new List<double> { 50 }; av_powPsiC_ucr = 0.196; break;
                }
            }
            // av_N0RkSp1_std is fixed at zero in every case.
            av_N0RkSp1_std = 0;
            switch (ankerDimensionId)
            {
                // av_k8 is first given the value for materials below 500, then replaced for 500
                // and above. Dimension 3, for example, goes from 3 to 3.3.
                case 2: av_k8 = 3.1; if (ankerMaterialId >= 500) { av_k8 = 2.8; } break;
                case 3: av_k8 = 3; if (ankerMaterialId >= 500) { av_k8 = 3.3; } break;
                case 4: av_k8 = 3.6; if (ankerMaterialId >= 500) { av_k8 = 3.4; } break;
            }
            // av_lf and av_dnom copy av_hef and av_d0, so they only hold current values if the
            // earlier switches matched.
            av_lf = av_hef;
            av_dnom = av_d0;
            property_diameterC1 = true;
            property_diameterC2 = true;
            property_steelC1 = true;
            property_steelC2 = true;

            // The eq1 and eq2 steel tension values copy av_NRks, so these lines must follow the
            // av_NRks switch. The eq factors repeat the non-eq ones.
            av_NRks_eq1 = av_NRks;
            av_NRks_eq2 = av_NRks;
            av_gammaMsN_eq1 = 1.5;
            av_gammaMsN_eq2 = 1.5;
            av_gammaMsV_eq1 = 1.25;
            av_gammaMsV_eq2 = 1.25;
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    // The eq1 pull-out lists repeat the cracked NRkp values of the same material
                    // group: 15, 22 and 30 here, and 17, 22 and 35 in the else branch. eq2 uses
                    // separate values.
                    case 2: av_NRkp_eq1 = new List<double> { 15 }; av_NRkp_eq2 = new List<double> { 12.5 }; break;
                    case 3: av_NRkp_eq1 = new List<double> { 22 }; av_NRkp_eq2 = new List<double> { 19 }; break;
                    case 4: av_NRkp_eq1 = new List<double> { 30 }; av_NRkp_eq2 = new List<double> { 35.2 }; break;
                }
                switch (ankerDimensionId)
                {
                    case 2: av_deltaNeq = 4.7; break;
                    case 3: av_deltaNeq = 4.2; break;
                    case 4: av_deltaNeq = 4.5; break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 2: av_NRkp_eq1 = new List<double> { 17 }; av_NRkp_eq2 = new List<double> { 7.7 }; break;
                    case 3: av_NRkp_eq1 = new List<double> { 22 }; av_NRkp_eq2 = new List<double> { 13.8 }; break;
                    case 4: av_NRkp_eq1 = new List<double> { 35 }; av_NRkp_eq2 = new List<double> { 29.4 }; break;
                }
                switch (ankerDimensionId)
                {
                    case 2: av_deltaNeq = 4.1; break;
                    case 3: av_deltaNeq = 5.7; break;
                    case 4: av_deltaNeq = 5.1; break;
                }
            }
            // Shear values for eq1 and eq2, plus av_deltaVeq, are set per dimension and material
            // group, in the same way as the tension values above.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 2: av_VRks_eq1 = 24.4; av_VRks_eq2 = 19; break;
                    case 3: av_VRks_eq1 = 33.8; av_VRks_eq2 = 28; break;
                    case 4: av_VRks_eq1 = 52.3; av_VRks_eq2 = 43.3; break;
                }
                switch (ankerDimensionId)
                {
                    case 2: av_deltaVeq = 3.1; break;
                    case 3: av_deltaVeq = 3.7; break;
                    case 4: av_deltaVeq = 3.8; break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 2: av_VRks_eq1 = 22.2; av_VRks_eq2 = 15.9; break;
                    case 3: av_VRks_eq1 = 33.2; av_VRks_eq2 = 25.6; break;
                    case 4: av_VRks_eq1 = 64.3; av_VRks_eq2 = 46.1; break;
                }
                switch (ankerDimensionId)
                {
                    case 2: av_deltaVeq = 3.5; break;
                    case 3: av_deltaVeq = 4.2; break;
                    case 4: av_deltaVeq = 4.4; break;
                }
            }
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    // Each fire list holds four entries that fall in value from first to last. For
                    // example, dimension 2 below 500 gives 2.6, 1.9, 1.3 and 1.0.
                    case 2: av_NRksfi = new List<double> { 2.6, 1.9, 1.3, 1.0 }; break;
                    case 3: av_NRksfi = new List<double> { 4.6, 3.3, 2.1, 1.5 }; break;
                    case 4: av_NRksfi = new List<double> { 7.7, 5.6, 3.5, 2.5 }; break;
                }
                switch (ankerDimensionId)
                {
                    case 2: av_VRksfi = new List<double> { 7.5, 5.1, 2.7, 1.6 }; break;
                    case 3: av_VRksfi = new List<double> { 12.3, 8.5, 4.6, 2.7 }; break;
                    case 4: av_VRksfi = new List<double> { 20.7, 14.2, 7.7, 4.5 }; break;
                }
                switch (ankerDimensionId)
                {
                    case 2: av_M0Rksfi = new List<double> { 9.6, 6.6, 3.5, 2.0 }; break;
                    case 3: av_M0Rksfi = new List<double> { 19.1, 13.1, 7.2, 4.2 }; break;
                    case 4: av_M0Rksfi = new List<double> { 43.8, 30.1, 16.4, 9.6 }; break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 2: av_NRksfi = new List<double> { 6.9, 5, 3.1, 2.1 }; break;
                    case 3: av_NRksfi = new List<double> { 11.0, 8.0, 4.9, 3.4 }; break;
                    case 4: av_NRksfi = new List<double> { 18.1, 13.1, 8.1, 5.6 }; break;
                }
                switch (ankerDimensionId)
                {
                    case 2: av_VRksfi = new List<double> { 17.6, 12.6, 7.5, 5.0 }; break;
                    case 3: av_VRksfi = new List<double> { 32.0, 22.6, 13.1, 8.4 }; break;
                    case 4: av_VRksfi = new List<double> { 52.6, 37.1, 21.5, 13.8 }; break;
                }
                switch (ankerDimensionId)
                {
                    case 2: av_M0Rksfi = new List<double> { 22.7, 16.2, 9.7, 6.5 }; break;
                    case 3: av_M0Rksfi = new List<double> { 49.8, 35.1, 20.4, 13.0 }; break;
                    case 4: av_M0Rksfi = new List<double> { 111.5, 78.6, 45.6, 29.2 }; break;
                }
            }
            // These are defaults for every case. av_alpha_sn is raised to 0.7 only in the
            // dimension 4 cases below.
            av_psiFN = 0.5;
            av_psiFV = 0.5;
            av_alpha_sn = 0.5;
            // This chain tests for exactly 500 and 600, so any other id, including ids of 500 and
            // above, takes the else branch. Each list has nine entries: the first repeats av_NRks
            // or av_V0Rks of the matching case for 500, 600 and below 500, then come seven zeros,
            // then one nonzero last value.
            if (ankerMaterialId == 500)
            {
                switch (ankerDimensionId)
                {
                    case 2: av_dNRks0n = new List<double> { 30.4, 0, 0, 0, 0, 0, 0, 0, 3.2 }; av_dVRks0n = new List<double> { 27.8, 0, 0, 0, 0, 0, 0, 0, 1.5 }; break;
                    case 3: av_dNRks0n = new List<double> { 44.9, 0, 0, 0, 0, 0, 0, 0, 5.3 }; av_dVRks0n = new List<double> { 39.8, 0, 0, 0, 0, 0, 0, 0, 2.8 }; break;
                    case 4: av_dNRks0n = new List<double> { 74.6, 0, 0, 0, 0, 0, 0, 0, 9.2 }; av_dVRks0n = new List<double> { 69.5, 0, 0, 0, 0, 0, 0, 0, 6.0 }; av_alpha_sn = 0.7; break;
                }
            }
            else if (ankerMaterialId == 600)
            {
                switch (ankerDimensionId)
                {
                    case 2: av_dNRks0n = new List<double> { 30.4, 0, 0, 0, 0, 0, 0, 0, 2.8 }; av_dVRks0n = new List<double> { 27.8, 0, 0, 0, 0, 0, 0, 0, 2.3 }; break;
                    case 3: av_dNRks0n = new List<double> { 44.9, 0, 0, 0, 0, 0, 0, 0, 5.5 }; av_dVRks0n = new List<double> { 39.8, 0, 0, 0, 0, 0, 0, 0, 2.8 }; break;
                    case 4: av_dNRks0n = new List<double> { 74.6, 0, 0, 0, 0, 0, 0, 0, 9.7 }; av_dVRks0n = new List<double> { 69.5, 0, 0, 0, 0, 0, 0, 0, 5.0 }; av_alpha_sn = 0.7; break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 2: av_dNRks0n = new List<double> { 30.4, 0, 0, 0, 0, 0, 0, 0, 4.6 }; av_dVRks0n = new List<double> { 26.8, 0, 0, 0, 0, 0, 0, 0, 2.5 }; break;
                    case 3: av_dNRks0n = new List<double> { 44.9, 0, 0, 0, 0, 0, 0, 0, 6.2 }; av_dVRks0n = new List<double> { 38.3, 0, 0, 0, 0, 0, 0, 0, 4 }; break;
                    case 4: av_dNRks0n = new List<double> { 79.3, 0, 0, 0, 0, 0, 0, 0, 9.7 }; av_dVRks0n = new List<double> { 60, 0, 0, 0, 0, 0, 0, 0, 7.5 }; av_alpha_sn = 0.7; break;
                }
            }
            // The fatigue lists have the same nine-slot shape, with 1 first and 0.5 last, and are
            // the same for every dimension and material.
            av_nfatN = new List<double> { 1, 0, 0, 0, 0, 0, 0, 0, 0.5 };
            av_nfatV = new List<double> { 1, 0, 0, 0, 0, 0, 0, 0, 0.5 };
        }
    }
}
