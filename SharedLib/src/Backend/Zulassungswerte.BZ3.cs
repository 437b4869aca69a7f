/*
 * Loads the BZ3 value set into the shared fields of the partial Zulassungswerte class. It first
 * sets the identifiers and capability flags, then geometry, embedment range, spacing and thickness
 * values, then the resistance tables for the plain, _eq1/_eq2 and four-entry list cases. Nearly
 * every value is chosen by two selectors: ankerDimensionId (cases 1 to 5) and whether
 * ankerMaterialId is below 500. The shear values are split further by the gap state read from
 * sharedMainWindow.mainViewModel. Order matters: av_hef gets its default from av_hefMin before any
 * depth formula runs, and the _eq copies of av_NRks run only after the material tables set it. No
 * switch has a default branch, so an id outside 1 to 5 leaves every switch-assigned field holding
 * whatever it held before.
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
        /// Reads ankerDimensionId, ankerMaterialId, av_hef and the view-model input state, writes
        /// instance fields, calls getUScheibe and get_As_Gewinde, and returns nothing. Some fields
        /// are assigned only for certain dimensions: av_hefMinEQ only for 1, and av_kcrN only for 3
        /// and 4. For the other dimensions those fields keep whatever an earlier call left in them.
        /// </summary>
        private void setBZ3()
        {
            // The approval number, the assessment document number and the two per-language
            // document links are the same for every dimension and material.
            av_Nummer = "ETA-19/0619";
            av_EAD = "EAD 330232-02-0601";
            av_NummerUriMKTde = "https://vendor.example/wp-content/uploads/2024/07/ETA-19-0619_BZ3_12.06.2024_de.pdf";
            av_NummerUriMKTen = "https://vendor.example/wp-content/uploads/2024/07/ETA-19-0619_BZ3_12.06.2024_en.pdf";
            // These capability flags do not depend on dimension or material; of this group only
            // property_AMohneKonterungMoeglich is set false.
            property_crackedConcrete = true;
            property_variableAnchorageDepth = true;
            property_gapFilling = true;
            property_fire = true;
            property_seismic = true;
            property_AMohneKonterungMoeglich = false;
            property_withFibres = true;

            // av_fckMax starts at 80 and drops to 50 only for dimension 1 with a material id of
            // 500 or more; every other combination keeps 80.
            av_fckMax = 80;
            if (ankerDimensionId == 1 && ankerMaterialId >= 500)
                av_fckMax = 50;

            // Thread, nut and hole values per dimension. In every case av_d0 equals av_MGewinde
            // (8, 10, 12, 16, 20). av_df_vm is 1 larger for dimension 1 and 2 larger for
            // dimensions 2 to 5.
            switch (ankerDimensionId)
            {
                // Dimension 1 has a single av_Tinst of 15 whatever the material; the material
                // split on av_Tinst appears only in cases 3 to 5.
                case 1:
                    av_MGewinde = 8; av_SW = 13; av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38; av_d0 = 8;
                    av_df_vm = 9; av_Tinst = 15;
                    break;
                case 2:
                    av_MGewinde = 10; av_SW = 17; av_Mutterhoehe = 8;
                    av_Mutterdurchmesser = 18.9; av_d0 = 10;
                    av_df_vm = 12; av_Tinst = 40;
                    break;
                case 3:
                    av_MGewinde = 12; av_SW = 19; av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1; av_d0 = 12;
                    av_df_vm = 14; av_Tinst = 60;
                    // A material id of 500 or more lowers av_Tinst from 60 to 55 here and from 110
                    // to 100 in case 4, but raises it from 160 to 200 in case 5, so the override
                    // goes a different way depending on the dimension.
                    if (ankerMaterialId >= 500)
                        av_Tinst = 55;
                    break;
                case 4:
                    av_MGewinde = 16; av_SW = 24; av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75; av_d0 = 16;
                    av_df_vm = 18; av_Tinst = 110;
                    if (ankerMaterialId >= 500)
                        av_Tinst = 100;
                    break;
                case 5:
                    av_MGewinde = 20; av_SW = 30; av_Mutterhoehe = 16;
                    av_Mutterdurchmesser = 32.95; av_d0 = 20;
                    av_df_vm = 22; av_Tinst = 160;
                    if (ankerMaterialId >= 500)
                        av_Tinst = 200;
                    break;
            }

            // av_df_dm and av_df copy av_df_vm, so all three stay equal, and a change to the table
            // above carries through to both copies. av_tvs is a fixed 5 for every dimension.
            av_df_dm = av_df_vm;
            av_df = av_df_vm;
            av_tvs = 5;
            // Both av_dA values copy the thread number, e.g. 12 for dimension 3.
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_MGewinde;
            // getUScheibe receives "VS" when GapFilled is set and "DIN_125" otherwise, after the
            // thread values for the current dimension are in place. This test reads GapFilled
            // alone, while the shear tables further down also check LanglochTbVisible and
            // GapLLfilled.
            if(sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                getUScheibe("VS");
            else
                getUScheibe("DIN_125");

            // Embedment range per dimension. The av_hefMax of dimension 5 (140) is below the 160
            // of dimension 4. av_hefMinEQ is assigned only for dimension 1 (40).
            switch (ankerDimensionId)
            {
                case 1:
                    av_hefMin = 35; av_hefMax = 90; av_hefMinEQ = 40;
                    break;
                case 2:
                    av_hefMin = 40; av_hefMax = 100;
                    break;
                case 3:
                    av_hefMin = 50; av_hefMax = 125;
                    break;
                case 4:
                    av_hefMin = 65; av_hefMax = 160;
                    break;
                case 5:
                    av_hefMin = 90; av_hefMax = 140;
                    break;
            }

            // A negative av_hef is replaced with the dimension's minimum, e.g. 50 for dimension 3.
            // This step must follow the range switch, or av_hefMin would still hold the previous
            // dimension's value. It must also come before the formulas below that read the depth.
            // A value of 0 or more is kept as it is, even outside av_hefMin to av_hefMax, because
            // this method does no clamping.
            if (av_hef < 0)
                av_hef = av_hefMin;

            // Runs once av_MGewinde for the dimension has been set above.
            get_As_Gewinde();

            // av_Fi and typeCalc_RandAchs get fixed values for this set, whatever the dimension
            // and material.
            av_Fi = 1.0;
            typeCalc_RandAchs = 2;

            // av_hmin_std is the larger of a fixed floor and 1.5 times Av_hef, while av_hnom and
            // av_h1 add fixed offsets to Av_hef. For dimension 1 with depth 35, 1.5 × 35 = 52.5,
            // so the floor of 80 wins; with depth 90, 135 wins. The offsets then give 35 + 8 = 43
            // and 35 + 10 = 45.
            switch (ankerDimensionId)
            {
                case 1:
                    av_smin = 35; av_cmin = 40;
                    av_hmin_std = Math.Max(80, Av_hef * 1.5);
                    av_hnom = Av_hef + 8; av_h1 = Av_hef + 10;
                    break;
                case 2:
                    av_smin = 40; av_cmin = 45;
                    av_hmin_std = Math.Max(80, Av_hef * 1.5);
                    av_hnom = Av_hef + 9; av_h1 = Av_hef + 11;
                    break;
                case 3:
                    // For dimension 3 the floor of 100 holds up to depth 66.7; at the maximum
                    // depth of 125, 1.5 × 125 = 187.5 is used instead.
                    av_smin = 50; av_cmin = 55;
                    av_hmin_std = Math.Max(100, Av_hef * 1.5);
                    av_hnom = Av_hef + 10; av_h1 = Av_hef + 13;
                    break;
                case 4:
                    av_smin = 65; av_cmin = 65;
                    av_hmin_std = Math.Max(120, Av_hef * 1.5);
                    av_hnom = Av_hef + 14; av_h1 = Av_hef + 17;
                    break;
                case 5:
                    // Dimension 5 is the only case where av_smin (95) exceeds av_cmin (90). In
                    // cases 1 to 3 av_cmin is larger by 5, and in case 4 the two are equal. Cases
                    // 4 and 5 share the same av_hnom and av_h1 offsets, 14 and 17.
                    av_smin = 95; av_cmin = 90;
                    av_hmin_std = Math.Max(150, Av_hef * 1.5);
                    av_hnom = Av_hef + 14; av_h1 = Av_hef + 17;
                    break;
            }
            // av_hmin takes the value just computed; this method does not change it further.
            av_hmin = av_hmin_std;

            // av_Apr_req_g and av_Apr_req_u per dimension, with separate rows for material ids of
            // 500 or more. In every row the _u value is the larger of the two. Dimension 5 uses
            // 91250 and 110000 in both material branches.
            if (ankerMaterialId >= 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_Apr_req_g = 16900; av_Apr_req_u = 19700;
                        break;
                    case 2:
                        av_Apr_req_g = 25900; av_Apr_req_u = 35700;
                        break;
                    case 3:
                        av_Apr_req_g = 29800; av_Apr_req_u = 35300;
                        break;
                    case 4:
                        av_Apr_req_g = 44300; av_Apr_req_u = 54800;
                        break;
                    case 5:
                        av_Apr_req_g = 91250; av_Apr_req_u = 110000;
                        break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_Apr_req_g = 13900; av_Apr_req_u = 22500;
                        break;
                    case 2:
                        av_Apr_req_g = 23700; av_Apr_req_u = 34700;
                        break;
                    case 3:
                        av_Apr_req_g = 31500; av_Apr_req_u = 41300;
                        break;
                    case 4:
                        av_Apr_req_g = 42300; av_Apr_req_u = 50200;
                        break;
                    case 5:
                        av_Apr_req_g = 91250; av_Apr_req_u = 110000;
                        break;
                }
            }

            // These three gamma values do not depend on dimension or material. The _eq copies set
            // further down repeat 1.5 and 1.25.
            av_gammaMsN = 1.5;
            av_gammaMsV = 1.25;
            av_gammaMsM = 1.25;

            // Material ids below 500. This threshold splits every material-dependent table in the
            // method. Id 500 itself falls with the higher ids here and is separated from them only
            // for the av_V0Rks and _eq shear values.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRks = 19.8; av_M0Rks = 30;
                        break;
                    case 2:
                        av_NRks = 30.4; av_M0Rks = 60;
                        break;
                    case 3:
                        av_NRks = 44.9; av_M0Rks = 105;
                        break;
                    case 4:
                        av_NRks = 79.3; av_M0Rks = 240;
                        break;
                    case 5:
                        av_NRks = 126.2; av_M0Rks = 412;
                        break;
                }

                // The gap test uses GapFilled when LanglochTbVisible is Collapsed and GapLLfilled
                // when it is Visible. Any other Visibility value, such as Hidden, makes the whole
                // test false and selects the unfilled row whatever the flags say. The same test
                // recurs in every shear block below.
                if ((sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                    || (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled))
                {
                    // In the filled row, av_V0Rks rises with the dimension from 17.3 to 86.1.
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_V0Rks = 17.3;
                            break;
                        case 2:
                            av_V0Rks = 26.7;
                            break;
                        case 3:
                            av_V0Rks = 38.6;
                            break;
                        case 4:
                            av_V0Rks = 60.6;
                            break;
                        case 5:
                            av_V0Rks = 86.1;
                            break;
                    }
                }
                else
                {
                    // The unfilled row can still run with GapFilled true, for example when
                    // LanglochTbVisible is Visible and GapLLfilled is false. Dimension 2 then
                    // takes 26.7, the filled-row value, instead of 26.8.
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_V0Rks = 15.7;
                            break;
                        case 2:
                            av_V0Rks = 26.8;
                            if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                av_V0Rks = 26.7;
                            break;
                        case 3:
                            av_V0Rks = 38.3;
                            break;
                        case 4:
                            av_V0Rks = 60.0;
                            break;
                        case 5:
                            av_V0Rks = 83.8;
                            break;
                    }
                }
            }
            else
            {
                // Material ids of 500 and above. av_NRks matches the lower-id table except for
                // dimension 4 (74.6 against 79.3). Every av_M0Rks value here is smaller than its
                // lower-id counterpart, e.g. 27 against 30 for dimension 1.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRks = 19.8; av_M0Rks = 27;
                        break;
                    case 2:
                        av_NRks = 30.4; av_M0Rks = 55;
                        break;
                    case 3:
                        av_NRks = 44.9; av_M0Rks = 99;
                        break;
                    case 4:
                        av_NRks = 74.6; av_M0Rks = 223;
                        break;
                    case 5:
                        av_NRks = 126.2; av_M0Rks = 390;
                        break;
                }

                // Id 500 exactly gets its own av_V0Rks rows; every id above 500 shares the rows in
                // the else branch.
                if (ankerMaterialId == 500)
                {
                    if ((sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                        || (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled))
                    {
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_V0Rks = 18.6;
                                break;
                            case 2:
                                av_V0Rks = 27.0;
                                break;
                            case 3:
                                av_V0Rks = 44.9;
                                break;
                            case 4:
                                av_V0Rks = 80.1;
                                break;
                            case 5:
                                av_V0Rks = 108.5;
                                break;
                        }
                    }
                    else
                    {
                        // When GapFilled is set but the gap test above failed (LanglochTbVisible
                        // Visible with GapLLfilled false, or Hidden), dimensions 1 and 2 switch to
                        // 18.6 and 26. The other dimensions keep their unfilled value.
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_V0Rks = 20.3;
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_V0Rks = 18.6;
                                break;
                            case 2:
                                av_V0Rks = 31.8;
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_V0Rks = 26;
                                break;
                            case 3:
                                av_V0Rks = 41.6;
                                break;
                            case 4:
                                av_V0Rks = 71.7;
                                break;
                            case 5:
                                av_V0Rks = 108.5;
                                break;
                        }
                    }
                }
                else
                {
                    // Ids above 500. Dimensions 1, 2 and 5 use the same av_V0Rks in the filled and
                    // unfilled rows (16.8, 27.8, 108.5); only dimensions 3 and 4 differ (44.9
                    // against 39.8, 80.1 against 69.5).
                    if ((sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                        || (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled))
                    {
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_V0Rks = 16.8;
                                break;
                            case 2:
                                av_V0Rks = 27.8;
                                break;
                            case 3:
                                av_V0Rks = 44.9;
                                break;
                            case 4:
                                av_V0Rks = 80.1;
                                break;
                            case 5:
                                av_V0Rks = 108.5;
                                break;
                        }
                    }
                    else
                    {
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_V0Rks = 16.8;
                                break;
                            case 2:
                                av_V0Rks = 27.8;
                                break;
                            case 3:
                                av_V0Rks = 39.8;
                                break;
                            case 4:
                                av_V0Rks = 69.5;
                                break;
                            case 5:
                                av_V0Rks = 108.5;
                                break;
                        }
                    }
                }
            }

            // av_gammaInstN is 1 for every dimension and material.
            av_gammaInstN = 1;

            // av_kcrN is set only for dimensions 3 and 4. Dimension 4 gets 8.9 whatever the
            // material. Dimension 3 gets 8.3 below id 500 and 8.9 from 500 up. Dimensions 1, 2 and
            // 5 keep the value the field already held.
            if (ankerDimensionId == 4)
                av_kcrN = 8.9;

            if (ankerDimensionId == 3)
            {
                av_kcrN = 8.3;
                if (ankerMaterialId >= 500)
                    av_kcrN = 8.9;
            }

            // av_NRkp_cr and av_NRkp_ucr each get a new one-entry list, paired with av_powPsiC_cr
            // and av_powPsiC_ucr. For ids below 500 the exponents lie between 0.203 and 0.5. In
            // every row, for both materials, the _ucr entry is larger than the _cr entry, e.g.
            // 14.0 against 9.5 for dimension 1.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRkp_cr = new List<double>() { 9.5 };
                        av_powPsiC_cr = 0.439;
                        av_NRkp_ucr = new List<double>() { 14.0 };
                        av_powPsiC_ucr = 0.489;
                        break;
                    case 2:
                        av_NRkp_cr = new List<double>() { 15.6 };
                        av_powPsiC_cr = 0.265;
                        av_NRkp_ucr = new List<double>() { 23.9 };
                        av_powPsiC_ucr = 0.448;
                        break;
                    case 3:
                        av_NRkp_cr = new List<double>() { 22.6 };
                        av_powPsiC_cr = 0.500;
                        av_NRkp_ucr = new List<double>() { 31.4 };
                        av_powPsiC_ucr = 0.500;
                        break;
                    case 4:
                        av_NRkp_cr = new List<double>() { 30.3 };
                        av_powPsiC_cr = 0.339;
                        av_NRkp_ucr = new List<double>() { 53.7 };
                        av_powPsiC_ucr = 0.203;
                        break;
                    case 5:
                        av_NRkp_cr = new List<double>() { 45.1 };
                        av_powPsiC_cr = 0.338;
                        av_NRkp_ucr = new List<double>() { 59.1 };
                        av_powPsiC_ucr = 0.500;
                        break;
                }
            }
            else
            {
                // Ids of 500 and above. The exponents here go as low as 0.196. Dimension 5 repeats
                // all four numbers of the lower-id table.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRkp_cr = new List<double>() { 9.7 };
                        av_powPsiC_cr = 0.488;
                        av_NRkp_ucr = new List<double>() { 19.9 };
                        av_powPsiC_ucr = 0.240;
                        break;
                    case 2:
                        av_NRkp_cr = new List<double>() { 17.7 };
                        av_powPsiC_cr = 0.500;
                        av_NRkp_ucr = new List<double>() { 25.2 };
                        av_powPsiC_ucr = 0.364;
                        break;
                    case 3:
                        av_NRkp_cr = new List<double>() { 22.9 };
                        av_powPsiC_cr = 0.435;
                        av_NRkp_ucr = new List<double>() { 42.5 };
                        av_powPsiC_ucr = 0.213;
                        break;
                    case 4:
                        av_NRkp_cr = new List<double>() { 35.6 };
                        av_powPsiC_cr = 0.350;
                        av_NRkp_ucr = new List<double>() { 51.9 };
                        av_powPsiC_ucr = 0.196;
                        break;
                    case 5:
                        av_NRkp_cr = new List<double>() { 45.1 };
                        av_powPsiC_cr = 0.338;
                        av_NRkp_ucr = new List<double>() { 59.1 };
                        av_powPsiC_ucr = 0.500;
                        break;
                }
            }

            // av_N0RkSp1_std is set to 0 for every dimension and material.
            av_N0RkSp1_std = 0;

            // SelectedBetonZustand.Id 0 selects the first av_k8 table and any other id the second.
            // The two tables agree for dimensions 1, 2 and 5 and differ only for 3 and 4. For
            // example, dimension 4 below id 500 gets 3.1 with Id 0 and 3.6 otherwise.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_k8 = 2.8;
                        if (ankerMaterialId >= 500)
                            av_k8 = 2.7;
                        break;
                    case 2:
                        av_k8 = 3.1;
                        if (ankerMaterialId >= 500)
                            av_k8 = 2.8;
                        break;
                    case 3:
                        av_k8 = 2.8;
                        if (ankerMaterialId >= 500)
                            av_k8 = 2.9;
                        break;
                    case 4:
                        av_k8 = 3.1;
                        if (ankerMaterialId >= 500)
                            av_k8 = 2.9;
                        break;
                    case 5:
                        // Dimension 5 gives 3.3 for both materials in both tables, so the material
                        // test in this case does not change the result.
                        av_k8 = 3.3;
                        if (ankerMaterialId >= 500)
                            av_k8 = 3.3;
                        break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_k8 = 2.8;
                        if (ankerMaterialId >= 500)
                            av_k8 = 2.7;
                        break;
                    case 2:
                        av_k8 = 3.1;
                        if (ankerMaterialId >= 500)
                            av_k8 = 2.8;
                        break;
                    case 3:
                        // With a nonzero Id, dimension 3 moves from 3.0 to 3.3 for ids of 500 and
                        // above, while dimension 4 moves down from 3.6 to 3.4.
                        av_k8 = 3.0;
                        if (ankerMaterialId >= 500)
                            av_k8 = 3.3;
                        break;
                    case 4:
                        av_k8 = 3.6;
                        if (ankerMaterialId >= 500)
                            av_k8 = 3.4;
                        break;
                    case 5:
                        av_k8 = 3.3;
                        if (ankerMaterialId >= 500)
                            av_k8 = 3.3;
                        break;
                }
            }

            // av_lf copies av_hef after the negative-value default above, and av_dnom copies
            // av_d0. Both therefore follow the per-dimension values without tables of their own.
            av_lf = av_hef;
            av_dnom = av_d0;
            // These four flags are set true for every dimension and material.
            property_diameterC1 = true;
            property_diameterC2 = true;
            property_steelC1 = true;
            property_steelC2 = true;

            // The two _eq steel values copy av_NRks, so these lines must stay after the material
            // tables; placed earlier, they would copy whatever av_NRks held from a previous call.
            av_NRks_eq1 = av_NRks;
            av_NRks_eq2 = av_NRks;
            // The _eq gamma values repeat the plain 1.5 and 1.25 set above.
            av_gammaMsN_eq1 = 1.5;
            av_gammaMsN_eq2 = 1.5;
            av_gammaMsV_eq1 = 1.25;
            av_gammaMsV_eq2 = 1.25;

            // av_NRkp_eq1 is a one-entry list per dimension and material. Below id 500 it equals
            // av_NRkp_cr for dimensions 3, 4 and 5 (22.6, 30.3, 45.1). From 500 up it equals
            // av_NRkp_cr for dimensions 2, 4 and 5 (17.7, 35.6, 45.1).
            switch (ankerDimensionId)
            {
                case 1:
                    if (ankerMaterialId < 500)
                        av_NRkp_eq1 = new List<double> { 9.1 };
                    else
                        av_NRkp_eq1 = new List<double> { 9.4 };
                    break;
                case 2:
                    if (ankerMaterialId < 500)
                        av_NRkp_eq1 = new List<double> { 15.3 };
                    else
                        av_NRkp_eq1 = new List<double> { 17.7 };
                    break;
                case 3:
                    if (ankerMaterialId < 500)
                        av_NRkp_eq1 = new List<double> { 22.6 };
                    else
                        av_NRkp_eq1 = new List<double> { 22.8 };
                    break;
                case 4:
                    if (ankerMaterialId < 500)
                        av_NRkp_eq1 = new List<double> { 30.3 };
                    else
                        av_NRkp_eq1 = new List<double> { 35.6 };
                    break;
                case 5:
                    if (ankerMaterialId < 500)
                        av_NRkp_eq1 = new List<double> { 45.1 };
                    else
                        av_NRkp_eq1 = new List<double> { 45.1 };
                    break;
            }

            // av_NRkp_eq2 grows linearly with av_hef and is capped by Math.Min. For dimension 1
            // below id 500, depth 40 gives 0.15 × 40 − 3.2 = 2.8. Depth 50 gives 4.3, which the
            // cap lowers to 3.6. At the minimum depth of 35 the entry is 2.05.
            switch (ankerDimensionId)
            {
                case 1:
                    if (ankerMaterialId < 500)
                        av_NRkp_eq2 = new List<double> { Math.Min(0.15 * av_hef - 3.2, 3.6) };
                    else
                        av_NRkp_eq2 = new List<double> { Math.Min(0.198 * av_hef - 5.7, 3.2) };
                    break;
                case 2:
                    if (ankerMaterialId < 500)
                        av_NRkp_eq2 = new List<double> { Math.Min(0.262 * av_hef - 3.2, 12.5) };
                    else
                        av_NRkp_eq2 = new List<double> { Math.Min(0.139 * av_hef - 0.6, 7.7) };
                    break;
                // For dimension 3 below id 500 the cap of 19.0 is reached exactly at depth 70
                // (0.415 × 70 − 10.05 = 19.0). At the minimum depth of 50 the entry is 10.7.
                case 3:
                    if (ankerMaterialId < 500)
                        av_NRkp_eq2 = new List<double> { Math.Min(0.415 * av_hef - 10.05, 19.0) };
                    else
                        av_NRkp_eq2 = new List<double> { Math.Min(0.292 * av_hef - 6.6, 13.8) };
                    break;
                // Dimension 4 below id 500 reaches its cap of 35.2 exactly at depth 85 (0.77 × 85
                // − 30.25 = 35.2); at depth 65 the entry is 19.8.
                case 4:
                    if (ankerMaterialId < 500)
                        av_NRkp_eq2 = new List<double> { Math.Min(0.77 * av_hef - 30.25, 35.2) };
                    else
                        av_NRkp_eq2 = new List<double> { Math.Min(0.52 * av_hef - 14.8, 29.4) };
                    break;
                // Dimension 5 ignores the material and instead changes formula at depth 100. Both
                // pieces meet there: 0.248 × 100 + 12.8 = 37.6 and 0.134 × 100 + 24.2 = 37.6. At
                // depth 90 the first piece gives 35.12. At the maximum depth of 140 the second
                // gives 42.96, which the cap trims to 42.9.
                case 5:
                    if (av_hef <= 100)
                        av_NRkp_eq2 = new List<double> { Math.Min(0.248 * av_hef + 12.8, 37.6) };
                    else
                        av_NRkp_eq2 = new List<double> { Math.Min(0.134 * av_hef + 24.2, 42.9) };
                    break;
            }

            // av_deltaNeq changes at fixed depths: below 60, 70 and 85 for dimensions 2 to 4, and
            // at 100 and 140 for dimension 5. Dimension 1 takes the low value only for depths from
            // 40 up to but not including 45.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        // Depths of 35 to 39, which av_hefMin allows for dimension 1, fail the
                        // first test and take the higher value, 4.9 here.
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
                    // Dimension 5 has three bands. Since av_hefMax is 140, only a depth of exactly
                    // 140 or more reaches the last band (5.1).
                    case 5:
                        if (Av_hef < 100)
                        {
                            av_deltaNeq = 4.2;
                        }
                        else if (Av_hef < 140)
                        {
                            av_deltaNeq = 4.5;
                        }
                        else
                        {
                            av_deltaNeq = 5.1;
                        }
                        break;
                }
            }
            else
            {
                // Ids of 500 and above use the same depth thresholds. Dimension 5 repeats the
                // lower-id values 4.2, 4.5 and 5.1, and dimension 1 uses 2.0 inside the 40 to 45
                // band and 2.9 outside it.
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
                    case 5:
                        if (Av_hef < 100)
                        {
                            av_deltaNeq = 4.2;
                        }
                        else if (Av_hef < 140)
                        {
                            av_deltaNeq = 4.5;
                        }
                        else
                        {
                            av_deltaNeq = 5.1;
                        }
                        break;
                }
            }

            // Shear _eq values for ids below 500. Each dimension takes a filled or unfilled pair
            // from the shared gap test. In the unfilled branch GapFilled can still be true; each
            // value then becomes the smaller of its unfilled result and the filled formula, so the
            // filled row acts as an upper limit.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled
                            || sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                        {
                            // At depth 40 the filled pair is 0.148 × 40 + 8.0 = 13.92 (below the
                            // cap of 14.7) and 0.206 × 40 + 1.5 = 9.74.
                            av_VRks_eq1 = Math.Min(0.148 * av_hef + 8.0, 14.7);
                            av_VRks_eq2 = Math.Min(0.206 * av_hef + 1.5, 10.8);
                        }
                        else
                        {
                            // At depth 40 the unfilled formula gives 0.346 × 40 − 2.2 = 11.64. If
                            // GapFilled is also set, the filled formula gives 13.92, so the
                            // minimum stays 11.64. At depth 50 the unfilled formula reaches 15.1
                            // and the cap lowers it to 13.4.
                            av_VRks_eq1 = Math.Min(0.346 * av_hef - 2.2, 13.4);
                            if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                av_VRks_eq1 = Math.Min(av_VRks_eq1, Math.Min(0.148 * av_hef + 8.0, 14.7));
                            // At the minimum depth of 35 this gives 0.818 × 35 − 25.5 = 3.13; at
                            // depth 45 it gives 11.31, just over the cap of 11.3.
                            av_VRks_eq2 = Math.Min(0.818 * av_hef - 25.5, 11.3);
                            if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                av_VRks_eq2 = Math.Min(av_VRks_eq2, Math.Min(0.206 * av_hef + 1.5, 10.8));
                        }
                        break;
                    case 2:
                        if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled
                            || sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                        {
                            // For dimension 2 in the filled row, av_VRks_eq1 is a fixed 24.1 while
                            // av_VRks_eq2 still follows the depth. For example, 0.111 × 60 + 13.3
                            // = 19.96 is capped to 19.9.
                            av_VRks_eq1 = 24.1;
                            av_VRks_eq2 = Math.Min(0.111 * av_hef + 13.3, 19.9);
                        }
                        else
                        {
                            // With GapFilled set, the limit of 24.1 takes effect only once the
                            // unfilled formula passes it. 0.094 × hef + 18.8 reaches 24.1 near
                            // depth 56.4, and from there the result stays at 24.1.
                            av_VRks_eq1 = Math.Min(0.094 * av_hef + 18.8, 24.4);
                            if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                av_VRks_eq1 = Math.Min(av_VRks_eq1, 24.1);
                            av_VRks_eq2 = Math.Min(0.177 * av_hef + 8.3, 19);
                            if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                av_VRks_eq2 = Math.Min(av_VRks_eq2, Math.Min(0.111 * av_hef + 13.3, 19.9));
                        }
                        break;
                    case 3:
                        if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled
                            || sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                        {
                            // At the minimum depth of 50, the filled pair for dimension 3 is 0.082
                            // × 50 + 32.8 = 36.9 and 0.068 × 50 + 24.2 = 27.6.
                            av_VRks_eq1 = Math.Min(0.082 * av_hef + 32.8, 38.6);
                            av_VRks_eq2 = Math.Min(0.068 * av_hef + 24.2, 28.9);
                        }
                        else
                        {
                            // At depth 50 the unfilled pair for dimension 3 is 0.188 × 50 + 20.6 =
                            // 30.0 and 0.487 × 50 − 6.1 = 18.25. Both lie below their filled
                            // counterparts (36.9 and 27.6), so setting GapFilled leaves them
                            // unchanged.
                            av_VRks_eq1 = Math.Min(0.188 * av_hef + 20.6, 33.8);
                            if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                av_VRks_eq1 = Math.Min(av_VRks_eq1, Math.Min(0.082 * av_hef + 32.8, 38.6));
                            av_VRks_eq2 = Math.Min(0.487 * av_hef - 6.1, 28);
                            if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                av_VRks_eq2 = Math.Min(av_VRks_eq2, Math.Min(0.068 * av_hef + 24.2, 28.9));
                        }
                        break;
                    case 4:
                        if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled
                            || sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                        {
                            // For dimension 4 in the filled row, av_VRks_eq1 is a fixed 60.2, and
                            // av_VRks_eq2 gives 0.142 × 65 + 36.7 = 45.93 at the minimum depth.
                            av_VRks_eq1 = 60.2;
                            av_VRks_eq2 = Math.Min(0.142 * av_hef + 36.7, 48.8);
                        }
                        else
                        {
                            // At depth 65 the unfilled pair for dimension 4 is 0.176 × 65 + 37.3 =
                            // 48.74 and 0.195 × 65 + 26.7 = 39.375.
                            av_VRks_eq1 = Math.Min(0.176 * av_hef + 37.3, 52.3);
                            if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                av_VRks_eq1 = Math.Min(av_VRks_eq1, 60.2);
                            av_VRks_eq2 = Math.Min(0.195 * av_hef + 26.7, 43.3);
                            if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                av_VRks_eq2 = Math.Min(av_VRks_eq2, Math.Min(0.142 * av_hef + 36.7, 48.8));
                        }
                        break;
                    // Dimension 5 uses fixed pairs that do not depend on the depth, 86.1 and 73.3
                    // filled against 83.8 and 69.0 unfilled.
                    case 5:
                        if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled
                            || sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                        {
                            av_VRks_eq1 = 86.1;
                            av_VRks_eq2 = 73.3;
                        }
                        else
                        {
                            av_VRks_eq1 = 83.8;
                            av_VRks_eq2 = 69.0;
                        }
                        break;
                }

                // av_deltaVeq for ids below 500 uses the same depth bands as av_deltaNeq. The
                // filled values (0.4 to 1.4) are all below the unfilled ones (2.7 to 5.1).
                if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled
                    || sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                {
                    switch (ankerDimensionId)
                    {
                        case 1:
                            // As with av_deltaNeq, depths of 35 to 39 fall into the else branch
                            // together with depths of 45 and more.
                            if (Av_hef >= 40 && Av_hef < 45)
                                av_deltaVeq = 0.5;
                            else
                                av_deltaVeq = 0.4;
                            break;
                        case 2:
                            if (Av_hef < 60)
                                av_deltaVeq = 1.4;
                            else
                                av_deltaVeq = 0.9;
                            break;
                        case 3:
                            if (Av_hef < 70)
                                av_deltaVeq = 1.4;
                            else
                                av_deltaVeq = 0.7;
                            break;
                        case 4:
                            if (Av_hef < 85)
                                av_deltaVeq = 1.4;
                            else
                                av_deltaVeq = 1.2;
                            break;
                        case 5:
                            av_deltaVeq = 1.3;
                            break;
                    }
                }
                else
                {
                    switch (ankerDimensionId)
                    {
                        case 1:
                            if (Av_hef >= 40 && Av_hef < 45)
                                av_deltaVeq = 2.8;
                            else
                                av_deltaVeq = 2.7;
                            break;
                        case 2:
                            if (Av_hef < 60)
                                av_deltaVeq = 3.0;
                            else
                                av_deltaVeq = 3.1;
                            break;
                        case 3:
                            if (Av_hef < 70)
                                av_deltaVeq = 3.4;
                            else
                                av_deltaVeq = 3.7;
                            break;
                        case 4:
                            if (Av_hef < 85)
                                av_deltaVeq = 3.4;
                            else
                                av_deltaVeq = 3.8;
                            break;
                        case 5:
                            av_deltaVeq = 5.1;
                            break;
                    }
                }
            }
            else
            {
                // Ids of 500 and above. Id 500 exactly and the higher ids have separate shear
                // tables. The filled rows for dimensions 3 to 5 hold the same numbers, and the
                // av_deltaVeq tables are identical in both branches.
                if (ankerMaterialId == 500)
                {
                    switch (ankerDimensionId)
                    {
                        case 1:
                            if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled
                                || sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                            {
                                // Dimension 1 at id 500, filled row: 0.934 × 40 − 23.4 = 13.96,
                                // and the cap of 18.6 is reached near depth 45.
                                av_VRks_eq1 = Math.Min(0.934 * av_hef - 23.4, 18.6);
                                av_VRks_eq2 = Math.Min(0.071 * av_hef + 7.5, 10.7);
                            }
                            else
                            {
                                // At depth 40 the unfilled result is 0.424 × 40 − 3.7 = 13.26.
                                // With GapFilled set it is compared with the filled 13.96 and
                                // stays 13.26.
                                av_VRks_eq1 = Math.Min(0.424 * av_hef - 3.7, 15.4);
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_VRks_eq1 = Math.Min(av_VRks_eq1, Math.Min(0.934 * av_hef - 23.4, 18.6));
                                av_VRks_eq2 = Math.Min(0.226 * av_hef - 1.6, 10.4);
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_VRks_eq2 = Math.Min(av_VRks_eq2, Math.Min(0.071 * av_hef + 7.5, 10.7));
                            }
                            break;
                        case 2:
                            if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled
                                || sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                            {
                                // At depth 40 the filled pair for dimension 2 is 0.146 × 40 + 17.9
                                // = 23.74 and 0.031 × 40 + 14.8 = 16.04.
                                av_VRks_eq1 = Math.Min(0.146 * av_hef + 17.9, 26.6);
                                av_VRks_eq2 = Math.Min(0.031 * av_hef + 14.8, 16.6);
                            }
                            else
                            {
                                av_VRks_eq1 = Math.Min(0.091 * av_hef + 19.9, 25.3);
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_VRks_eq1 = Math.Min(av_VRks_eq1, Math.Min(0.146 * av_hef + 17.9, 26.6));
                                av_VRks_eq2 = Math.Min(0.193 * av_hef + 6.5, 18.1);
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_VRks_eq2 = Math.Min(av_VRks_eq2, Math.Min(0.031 * av_hef + 14.8, 16.6));
                            }
                            break;
                        case 3:
                            if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled
                                || sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                            {
                                // At depth 50 the filled pair for dimension 3 is 0.153 × 50 + 29.1
                                // = 36.75 and 0.201 × 50 + 14.4 = 24.45.
                                av_VRks_eq1 = Math.Min(0.153 * av_hef + 29.1, 39.8);
                                av_VRks_eq2 = Math.Min(0.201 * av_hef + 14.4, 28.5);
                            }
                            else
                            {
                                // Dimension 3 unfilled starts from a fixed 34.7. With GapFilled
                                // set it is lowered only when the filled formula is smaller, which
                                // does not happen in the allowed range: at depth 50 that formula
                                // already gives 36.75.
                                av_VRks_eq1 = 34.7;
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_VRks_eq1 = Math.Min(av_VRks_eq1, Math.Min(0.153 * av_hef + 29.1, 39.8));
                                av_VRks_eq2 = Math.Min(0.17 * av_hef + 14.9, 26.8);
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_VRks_eq2 = Math.Min(av_VRks_eq2, Math.Min(0.201 * av_hef + 14.4, 28.5));
                            }
                            break;
                        case 4:
                            if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled
                                || sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                            {
                                av_VRks_eq1 = Math.Min(0.325 * av_hef + 46.6, 74.2);
                                // For dimension 4 the filled av_VRks_eq2 is a fixed 47.4. In the
                                // unfilled row, 0.174 × hef + 32.7 is capped at 47.6 and then
                                // limited to 47.4 when GapFilled is set.
                                av_VRks_eq2 = 47.4;
                            }
                            else
                            {
                                av_VRks_eq1 = Math.Min(0.165 * av_hef + 52.4, 66.4);
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_VRks_eq1 = Math.Min(av_VRks_eq1, Math.Min(0.325 * av_hef + 46.6, 74.2));
                                av_VRks_eq2 = Math.Min(0.174 * av_hef + 32.7, 47.6);
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_VRks_eq2 = Math.Min(av_VRks_eq2, 47.4);
                            }
                            break;
                        // Dimension 5 takes the same fixed pair whatever the gap state.
                        case 5:
                            av_VRks_eq1 = 108.5;
                            av_VRks_eq2 = 88.9;
                            break;
                    }

                    // av_deltaVeq for id 500. In the filled row only dimensions 1 and 2 depend on
                    // the depth; dimensions 3 to 5 take a single value.
                    if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled
                        || sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                    {
                        switch (ankerDimensionId)
                        {
                            case 1:
                                if (Av_hef >= 40 && Av_hef < 45)
                                    av_deltaVeq = 0.9;
                                else
                                    av_deltaVeq = 0.6;
                                break;
                            case 2:
                                if (Av_hef < 60)
                                    av_deltaVeq = 1.2;
                                else
                                    av_deltaVeq = 0.5;
                                break;
                            case 3:
                                av_deltaVeq = 1.5;
                                break;
                            case 4:
                                av_deltaVeq = 1.6;
                                break;
                            case 5:
                                av_deltaVeq = 4.1;
                                break;
                        }
                    }
                    else
                    {
                        switch (ankerDimensionId)
                        {
                            case 1:
                                // In the unfilled row, dimension 1 rises from 2.8 inside the 40 to
                                // 45 band to 3.0 outside it, while the filled row falls from 0.9
                                // to 0.6.
                                if (Av_hef >= 40 && Av_hef < 45)
                                    av_deltaVeq = 2.8;
                                else
                                    av_deltaVeq = 3.0;
                                break;
                            case 2:
                                if (Av_hef < 60)
                                    av_deltaVeq = 3.4;
                                else
                                    av_deltaVeq = 3.5;
                                break;
                            case 3:
                                if (Av_hef < 70)
                                    av_deltaVeq = 3.5;
                                else
                                    av_deltaVeq = 4.2;
                                break;
                            case 4:
                                if (Av_hef < 85)
                                    av_deltaVeq = 3.8;
                                else
                                    av_deltaVeq = 4.4;
                                break;
                            case 5:
                                av_deltaVeq = 5.1;
                                break;
                        }
                    }
                }
                else
                {
                    // Ids above 500. The filled rows for dimensions 3 to 5 and the fixed
                    // dimension-5 pair match id 500. Dimensions 1 and 2 and the unfilled rows use
                    // their own numbers.
                    switch (ankerDimensionId)
                    {
                        case 1:
                            if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled
                                || sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                            {
                                // At depth 40 the filled result is 0.845 × 40 − 21.2 = 12.6; the
                                // cap of 16.8 is reached near depth 45.
                                av_VRks_eq1 = Math.Min(0.845 * av_hef - 21.2, 16.8);
                                av_VRks_eq2 = Math.Min(0.064 * av_hef + 6.8, 9.7);
                            }
                            else
                            {
                                // At depth 40 the unfilled result is 0.35 × 40 − 3 = 11.0, below
                                // the cap of 12.7. With GapFilled set it is compared with the
                                // filled 12.6 and stays 11.0.
                                av_VRks_eq1 = Math.Min(0.35 * av_hef - 3, 12.7);
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_VRks_eq1 = Math.Min(av_VRks_eq1, Math.Min(0.845 * av_hef - 21.2, 16.8));
                                av_VRks_eq2 = Math.Min(0.22 * av_hef - 1.3, 8.6);
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_VRks_eq2 = Math.Min(av_VRks_eq2, Math.Min(0.064 * av_hef + 6.8, 9.7));
                            }
                            break;
                        case 2:
                            if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled
                                || sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                            {
                                // At depth 40 the filled pair for dimension 2 is 0.15 × 40 + 18.5
                                // = 24.5 and 0.032 × 40 + 15.2 = 16.48.
                                av_VRks_eq1 = Math.Min(0.15 * av_hef + 18.5, 27.5);
                                av_VRks_eq2 = Math.Min(0.032 * av_hef + 15.2, 17.1);
                            }
                            else
                            {
                                av_VRks_eq1 = Math.Min(0.079 * av_hef + 17.4, 22.2);
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_VRks_eq1 = Math.Min(av_VRks_eq1, Math.Min(0.15 * av_hef + 18.5, 27.5));
                                av_VRks_eq2 = Math.Min(0.169 * av_hef + 5.7, 15.9);
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_VRks_eq2 = Math.Min(av_VRks_eq2, Math.Min(0.032 * av_hef + 15.2, 17.1));
                            }
                            break;
                        case 3:
                            if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled
                                || sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                            {
                                av_VRks_eq1 = Math.Min(0.153 * av_hef + 29.1, 39.8);
                                av_VRks_eq2 = Math.Min(0.201 * av_hef + 14.4, 28.5);
                            }
                            else
                            {
                                // Dimension 3 unfilled starts from a fixed 33.2. It is lowered
                                // only when GapFilled is set and the filled formula is smaller,
                                // which needs a depth below 26.8, under av_hefMin.
                                av_VRks_eq1 = 33.2;
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_VRks_eq1 = Math.Min(av_VRks_eq1, Math.Min(0.153 * av_hef + 29.1, 39.8));
                                av_VRks_eq2 = Math.Min(0.162 * av_hef + 14.2, 25.6);
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_VRks_eq2 = Math.Min(av_VRks_eq2, Math.Min(0.201 * av_hef + 14.4, 28.5));
                            }
                            break;
                        case 4:
                            if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled
                                || sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                            {
                                av_VRks_eq1 = Math.Min(0.325 * av_hef + 46.6, 74.2);
                                av_VRks_eq2 = 47.4;
                            }
                            else
                            {
                                // At depth 65 the unfilled pair for dimension 4 is 0.16 × 65 +
                                // 50.7 = 61.1 and 0.169 × 65 + 31.7 = 42.685.
                                av_VRks_eq1 = Math.Min(0.16 * av_hef + 50.7, 64.3);
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_VRks_eq1 = Math.Min(av_VRks_eq1, Math.Min(0.325 * av_hef + 46.6, 74.2));
                                av_VRks_eq2 = Math.Min(0.169 * av_hef + 31.7, 46.1);
                                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
                                    av_VRks_eq2 = Math.Min(av_VRks_eq2, 47.4);
                            }
                            break;
                        case 5:
                            av_VRks_eq1 = 108.5;
                            av_VRks_eq2 = 88.9;
                            break;
                    }

                    // These av_deltaVeq rows repeat the id-500 rows number for number.
                    if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Collapsed && sharedMainWindow.mainViewModel.InputViewModel.GapFilled
                        || sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible && sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled)
                    {
                        switch (ankerDimensionId)
                        {
                            case 1:
                                if (Av_hef >= 40 && Av_hef < 45)
                                    av_deltaVeq = 0.9;
                                else
                                    av_deltaVeq = 0.6;
                                break;
                            case 2:
                                if (Av_hef < 60)
                                    av_deltaVeq = 1.2;
                                else
                                    av_deltaVeq = 0.5;
                                break;
                            case 3:
                                av_deltaVeq = 1.5;
                                break;
                            case 4:
                                av_deltaVeq = 1.6;
                                break;
                            case 5:
                                av_deltaVeq = 4.1;
                                break;
                        }
                    }
                    else
                    {
                        switch (ankerDimensionId)
                        {
                            case 1:
                                if (Av_hef >= 40 && Av_hef < 45)
                                    av_deltaVeq = 2.8;
                                else
                                    av_deltaVeq = 3.0;
                                break;
                            case 2:
                                if (Av_hef < 60)
                                    av_deltaVeq = 3.4;
                                else
                                    av_deltaVeq = 3.5;
                                break;
                            case 3:
                                if (Av_hef < 70)
                                    av_deltaVeq = 3.5;
                                else
                                    av_deltaVeq = 4.2;
                                break;
                            case 4:
                                if (Av_hef < 85)
                                    av_deltaVeq = 3.8;
                                else
                                    av_deltaVeq = 4.4;
                                break;
                            case 5:
                                av_deltaVeq = 5.1;
                                break;
                        }
                    }
                }
            }

            // av_NRksfi, av_VRksfi and av_M0Rksfi each get a new four-entry list per dimension,
            // and in every list each entry is smaller than the one before. Below id 500, dimension
            // 5 runs against the growth with size: its av_VRksfi and av_M0Rksfi lists start at
            // 11.0 and 29.1, below dimension 4's 20.7 and 43.8.
            if (ankerMaterialId < 500)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRksfi = new List<double> { 1.2, 1.0, 0.7, 0.6 };
                        break;
                    case 2:
                        av_NRksfi = new List<double> { 2.6, 1.9, 1.3, 1.0 };
                        break;
                    case 3:
                        av_NRksfi = new List<double> { 4.6, 3.3, 2.1, 1.5 };
                        break;
                    case 4:
                        av_NRksfi = new List<double> { 7.7, 5.6, 3.5, 2.5 };
                        break;
                    case 5:
                        // Dimension 5's entries fall only slightly, from 9.4 to 6.3, while
                        // dimension 4 falls from 7.7 to 2.5.
                        av_NRksfi = new List<double> { 9.4, 8.2, 6.9, 6.3 };
                        break;
                }
                // For dimensions 1 to 4 the last av_VRksfi entry is about a fifth of the first,
                // e.g. 0.8 against 4.0.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_VRksfi = new List<double> { 4.0, 2.7, 1.4, 0.8 };
                        break;
                    case 2:
                        av_VRksfi = new List<double> { 7.5, 5.1, 2.7, 1.6 };
                        break;
                    case 3:
                        av_VRksfi = new List<double> { 12.3, 8.5, 4.6, 2.7 };
                        break;
                    case 4:
                        av_VRksfi = new List<double> { 20.7, 14.2, 7.7, 4.5 };
                        break;
                    case 5:
                        av_VRksfi = new List<double> { 11.0, 10.6, 10.2, 10.0 };
                        break;
                }
                // Dimension 5 goes from 29.1 to 26.3, a far smaller drop than dimension 4's 43.8
                // to 9.6.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_M0Rksfi = new List<double> { 4.1, 2.8, 1.5, 0.8 };
                        break;
                    case 2:
                        av_M0Rksfi = new List<double> { 9.6, 6.6, 3.5, 2.0 };
                        break;
                    case 3:
                        av_M0Rksfi = new List<double> { 19.1, 13.1, 7.2, 4.2 };
                        break;
                    case 4:
                        av_M0Rksfi = new List<double> { 43.8, 30.1, 16.4, 9.6 };
                        break;
                    case 5:
                        av_M0Rksfi = new List<double> { 29.1, 28.0, 26.9, 26.3 };
                        break;
                }
            }
            else
            {
                // Ids of 500 and above. Every list here is larger, entry by entry, than the
                // lower-id list for the same dimension, e.g. dimension 1 av_NRksfi 4.0 against 1.2
                // in the first entry.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRksfi = new List<double> { 4.0, 2.9, 1.8, 1.2 };
                        break;
                    case 2:
                        av_NRksfi = new List<double> { 6.9, 5.0, 3.1, 2.1 };
                        break;
                    case 3:
                        av_NRksfi = new List<double> { 11.0, 8.0, 4.9, 3.4 };
                        break;
                    case 4:
                        av_NRksfi = new List<double> { 18.1, 13.1, 8.1, 5.6 };
                        break;
                    case 5:
                        // For these ids dimension 5 does continue the rise with size: 36.9 against
                        // dimension 4's 18.1 in the first entry.
                        av_NRksfi = new List<double> { 36.9, 27.4, 17.9, 13.1 };
                        break;
                }
                // For these ids av_VRksfi rises steadily with the dimension, from 8.5 to 73.5 in
                // the first entry.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_VRksfi = new List<double> { 8.5, 6.2, 3.9, 2.8 };
                        break;
                    case 2:
                        av_VRksfi = new List<double> { 17.6, 12.6, 7.5, 5.0 };
                        break;
                    case 3:
                        av_VRksfi = new List<double> { 32.0, 22.6, 13.1, 8.4 };
                        break;
                    case 4:
                        av_VRksfi = new List<double> { 52.6, 37.1, 21.5, 13.8 };
                        break;
                    case 5:
                        av_VRksfi = new List<double> { 73.5, 51.8, 30.1, 19.2 };
                        break;
                }
                // For these ids av_M0Rksfi shows the widest spread, from 8.7 for dimension 1 to
                // 194.7 for dimension 5 in the first entry.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_M0Rksfi = new List<double> { 8.7, 6.3, 4.0, 2.8 };
                        break;
                    case 2:
                        av_M0Rksfi = new List<double> { 22.7, 16.2, 9.7, 6.5 };
                        break;
                    case 3:
                        av_M0Rksfi = new List<double> { 49.8, 35.1, 20.4, 13.0 };
                        break;
                    case 4:
                        av_M0Rksfi = new List<double> { 111.5, 78.6, 45.6, 29.2 };
                        break;
                    case 5:
                        av_M0Rksfi = new List<double> { 194.7, 137.2, 79.7, 50.9 };
                        break;
                }
            }
        }
    }
}
