/*
 * Fills the value fields of Zulassungswerte with a fixed table of numbers. The numbers are chosen
 * by AppStatics.firma, ankerDimensionId (sizes 1 to 9), kopfformId and the concrete state selected
 * in the main window's input view model. setBSZ2 runs one long series of switches over those ids
 * in a fixed order: geometry, derived sizes, spacing and edge values, steel values, av_NRkp lists,
 * Sp values, eq values and finally the four-entry lists whose names end in fi. Later blocks read
 * fields written by earlier ones (av_MGewinde, av_hef, av_hnom, av_NRks, av_ccrSp2_std), so the
 * blocks cannot be reordered freely. A field whose switch has no case for the current id keeps
 * whatever value it held before the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
    {

        /// <summary>
        /// Takes no parameters and returns nothing. It reads kopfformId, ankerDimensionId,
        /// AppStatics.firma and the selected concrete state, and writes only fields. Nothing is
        /// cleared first, so calling it for one size after another can leave values from the
        /// earlier size in any field that a switch skips.
        /// </summary>
        private void setBSZ2()
        {
            // Only the four identity and reference strings depend on firma; every numeric value
            // and flag below is the same in both branches.
            if (SharedLib.Statics.AppStatics.firma == 2)
            {
                av_Nummer = "ETA-22/0848";
                av_EAD = "EAD 330232-01-0601, Ed.05/2021";
                av_NummerUriMKTde = "https://www.dibt.de/pdf_storage/2023/ETA-22!0848(8.06.01-312!22).pdf";
                av_NummerUriMKTen = "https://www.dibt.de/pdf_storage/2023/ETA-22!0848(8.06.01-312!22)e.pdf";
            }
            else
            {
                av_Nummer = "ETA-22/0551";
                av_EAD = "EAD 330232-01-0601, Ed. 05/2021";
                av_NummerUriMKTde = "https://manufacturer.example/wp-content/uploads/2024/01/zul_eta_bsz2_a4_deu.pdf";
                av_NummerUriMKTen = "https://manufacturer.example/wp-content/uploads/2024/01/zul_eta_bsz2_a4_eng.pdf";
            }
            property_crackedConcrete = true;
            // kopfformId 3 is the only value that turns off property_gapFilling; every other id
            // sets it true, including ids that the later kopfformId switch ignores.
            if (kopfformId == 3)
            {
                property_gapFilling = false;
            }
            else
            {
                property_gapFilling = true;
            }
            // These flags and av_Montage are set the same way for every size and kopfformId.
            property_seismic = true;
            property_fire = true;
            type_ConcreteScrew = true;
            property_AMohneKonterungMoeglich = false;
            property_AMKonterungAmBetonMoeglich = false;
            av_Montage = 2;
            // Property_Kap73 is only ever set to true here. For sizes 2 to 9 it is not reset to
            // false, so it keeps its previous value.
            if (ankerDimensionId == 1)
            {
                Property_Kap73 = true;
            }
            av_tvs = 5;
            // Geometry table with three thread groups. Sizes 1 to 3 use av_MGewinde 6 with av_dk
            // 5.1, sizes 4 to 6 use 8 with 7.2, and sizes 7 to 9 use 10 with 9.2. Within a group
            // only av_hef, av_h0 and av_hnom grow. An id outside 1 to 9 leaves every field here
            // untouched, and the later switches then run on the old av_MGewinde.
            switch (ankerDimensionId)
            {
                case 1:
                    {
                        av_MGewinde = 6;
                        av_dk = 5.1;
                        av_d0 = 6;
                        av_df_dm = 8.0;
                        av_hef = 25;
                        av_h0 = 40;
                        av_hnom = 35;
                        av_Tinst = 10;
                    }
                    break;
                case 2:
                    {
                        av_MGewinde = 6;
                        av_dk = 5.1;
                        av_d0 = 6;
                        av_df_dm = 8.0;
                        av_hef = 34;
                        av_h0 = 50;
                        av_hnom = 45;
                        av_Tinst = 10;
                    }
                    break;
                case 3:
                    {
                        av_MGewinde = 6;
                        av_dk = 5.1;
                        av_d0 = 6;
                        av_df_dm = 8.0;
                        av_hef = 42;
                        av_h0 = 60;
                        av_hnom = 55;
                        av_Tinst = 10;
                    }
                    break;
                case 4:
                    {
                        av_MGewinde = 8;
                        av_dk = 7.2;
                        av_d0 = 8;
                        av_df_dm = 12;
                        av_hef = 32;
                        av_h0 = 55;
                        av_hnom = 45;
                        av_Tinst = 20;
                    }
                    break;
                case 5:
                    {
                        av_MGewinde = 8;
                        av_dk = 7.2;
                        av_d0 = 8;
                        av_df_dm = 12;
                        av_hef = 41;
                        av_h0 = 65;
                        av_hnom = 55;
                        av_Tinst = 20;
                    }
                    break;
                case 6:
                    {
                        av_MGewinde = 8;
                        av_dk = 7.2;
                        av_d0 = 8;
                        av_df_dm = 12;
                        av_hef = 49;
                        av_h0 = 75;
                        av_hnom = 65;
                        av_Tinst = 20;
                    }
                    break;
                case 7:
                    {
                        av_MGewinde = 10;
                        av_dk = 9.2;
                        av_d0 = 10;
                        av_df_dm = 14;
                        av_hef = 40;
                        av_h0 = 65;
                        av_hnom = 55;
                        av_Tinst = 40;
                    }
                    break;
                case 8:
                    {
                        av_MGewinde = 10;
                        av_dk = 9.2;
                        av_d0 = 10;
                        av_df_dm = 14;
                        av_hef = 57;
                        av_h0 = 85;
                        av_hnom = 75;
                        av_Tinst = 40;
                    }
                    break;
                case 9:
                    {
                        av_MGewinde = 10;
                        av_dk = 9.2;
                        av_d0 = 10;
                        av_df_dm = 14;
                        av_hef = 65;
                        av_h0 = 95;
                        av_hnom = 85;
                        av_Tinst = 40;
                    }
                    break;
            }
            // The av_DurchmesserUScheibe value depends on both kopfformId and av_MGewinde, so this
            // switch has to run after the geometry switch. kopfformId 4 sets a value only for
            // thread 6. For kopfformId 4 with thread 8 or 10, or for any kopfformId other than 1,
            // 3 or 4, the field keeps its previous value.
            switch (kopfformId)
            {
                case 1:
                    {
                        switch (av_MGewinde)
                        {
                            case 6:
                                {
                                    av_DurchmesserUScheibe = 17;
                                }
                                break;
                            case 8:
                                {
                                    av_DurchmesserUScheibe = 16;
                                }
                                break;
                            case 10:
                                {
                                    av_DurchmesserUScheibe = 20;
                                }
                                break;
                        }
                    }
                    break;
                case 3:
                    {
                        switch (av_MGewinde)
                        {
                            case 6:
                                {
                                    av_DurchmesserUScheibe = 13;
                                }
                                break;
                            case 8:
                                {
                                    av_DurchmesserUScheibe = 19.5;
                                }
                                break;
                            case 10:
                                {
                                    av_DurchmesserUScheibe = 21.5;
                                }
                                break;
                        }
                    }
                    break;
                case 4:
                    {
                        if (av_MGewinde == 6)
                        {
                            av_DurchmesserUScheibe = 15;
                        }
                    }
                    break;
            }
            // These copies follow the current size's av_hef, av_df_dm and av_MGewinde, so they
            // must come after the geometry switch. Both av_dA fields receive the thread value.
            av_hefMin = av_hef;
            av_df = av_df_dm;
            av_df_vm = av_df_dm;
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_MGewinde;
            // av_As is the area of a circle with diameter av_dk. For 5.1 it is 0.7854 × 26.01 ≈
            // 20.43; for 7.2 ≈ 40.72; for 9.2 ≈ 66.48.
            av_As = (Math.PI / 4) * Math.Pow(av_dk, 2);
            av_Fi = 1;
            // av_smin and av_cmin are equal for every size: 35 for sizes 1 to 6 and 40 for sizes 7
            // to 9. av_hmin_std rises with size inside each thread group; for example, size 4 gets
            // 80 and size 6 gets 120.
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                    {
                        av_smin = 35;
                        av_cmin = 35;
                        av_hmin_std = 80;
                    }
                    break;
                case 3:
                    {
                        av_smin = 35;
                        av_cmin = 35;
                        av_hmin_std = 100;
                    }
                    break;
                case 4:
                    {
                        av_smin = 35;
                        av_cmin = 35;
                        av_hmin_std = 80;
                    }
                    break;
                case 5:
                    {
                        av_smin = 35;
                        av_cmin = 35;
                        av_hmin_std = 100;
                    }
                    break;
                case 6:
                    {
                        av_smin = 35;
                        av_cmin = 35;
                        av_hmin_std = 120;
                    }
                    break;
                case 7:
                    {
                        av_smin = 40;
                        av_cmin = 40;
                        av_hmin_std = 100;
                    }
                    break;
                case 8:
                case 9:
                    {
                        av_smin = 40;
                        av_cmin = 40;
                        av_hmin_std = 130;
                    }
                    break;
            }
            // Must follow the switch so that av_hmin starts at this size's av_hmin_std.
            av_hmin = av_hmin_std;
            // These three values are fixed for every size. av_gammaMsN is copied into
            // av_gammaMsN_eq1 further down, so it has to be set first.
            av_gammaMsN = 1.5;
            av_gammaMsV = 1.25;
            av_gammaMsM = 1.25;
            // av_NRks is 14, 27 or 45 per thread group, and av_M0Rks follows the same grouping.
            // av_V0Rks is half of av_NRks (7, 13.5, 22.5) except for size 6 (17) and sizes 8 and 9
            // (34).
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                case 3:
                    {
                        av_NRks = 14;
                        av_V0Rks = 7;
                        av_M0Rks = 10.9;
                    }
                    break;
                case 4:
                case 5:
                    {
                        av_NRks = 27;
                        av_V0Rks = 13.5;
                        av_M0Rks = 26.0;
                    }
                    break;
                case 6:
                    {
                        av_NRks = 27;
                        av_V0Rks = 17;
                        av_M0Rks = 26.0;
                    }
                    break;
                case 7:
                    {
                        av_NRks = 45;
                        av_V0Rks = 22.5;
                        av_M0Rks = 56.0;
                    }
                    break;
                case 8:
                case 9:
                    {
                        av_NRks = 45;
                        av_V0Rks = 34;
                        av_M0Rks = 56.0;
                    }
                    break;
            }
            // av_k7 and av_gammaInstN are the same for every size.
            av_k7 = 0.8;
            av_gammaInstN = 1.0;
            // Both lists are seeded with a single 0 before the switch. An unknown size therefore
            // ends with one-element lists holding 0 instead of lists from an earlier call. The
            // av_powPsiC values are not seeded this way and keep their old values for an unknown
            // size.
            av_NRkp_cr = new List<double> { 0 };
            av_NRkp_ucr = new List<double> { 0 };
            switch (ankerDimensionId)
            {
                case 1:
                    {
                        av_NRkp_cr = new List<double> { 2.5 };
                        av_powPsiC_cr = 0.41;
                        av_NRkp_ucr = new List<double> { 3.5 };
                        av_powPsiC_ucr = 0.35;
                    }
                    break;
                case 2:
                    {
                        av_NRkp_cr = new List<double> { 1.5 };
                        av_powPsiC_cr = 0.35;
                        av_NRkp_ucr = new List<double> { 4.0 };
                        av_powPsiC_ucr = 0.5;
                    }
                    break;
                case 3:
                    {
                        av_NRkp_cr = new List<double> { 3.0 };
                        av_powPsiC_cr = 0.5;
                        av_NRkp_ucr = new List<double> { 8.5 };
                        av_powPsiC_ucr = 0.38;
                    }
                    break;
                case 4:
                    {
                        av_NRkp_cr = new List<double> { 3.0 };
                        av_powPsiC_cr = 0.5;
                        av_NRkp_ucr = new List<double> { 9.0 };
                        av_powPsiC_ucr = 0.5;
                    }
                    break;
                case 5:
                    {
                        av_NRkp_cr = new List<double> { 5.5 };
                        av_powPsiC_cr = 0.5;
                        av_NRkp_ucr = new List<double> { 12.0 };
                        av_powPsiC_ucr = 0.5;
                    }
                    break;
                case 6:
                    {
                        av_NRkp_cr = new List<double> { 8.0 };
                        av_powPsiC_cr = 0.5;
                        av_NRkp_ucr = new List<double> { 17.0 };
                        av_powPsiC_ucr = 0.3;
                    }
                    break;
                case 7:
                    {
                        av_NRkp_cr = new List<double> { 6.0 };
                        av_powPsiC_cr = 0.5;
                        av_NRkp_ucr = new List<double> { 11.0 };
                        av_powPsiC_ucr = 0.5;
                    }
                    break;
                case 8:
                    {
                        av_NRkp_cr = new List<double> { 13.0 };
                        av_powPsiC_cr = 0.39;
                        av_NRkp_ucr = new List<double> { 19.0 };
                        av_powPsiC_ucr = 0.5;
                    }
                    break;
                case 9:
                    {
                        av_NRkp_cr = new List<double> { 17.0 };
                        av_powPsiC_cr = 0.39;
                        av_NRkp_ucr = new List<double> { 25.0 };
                        av_powPsiC_ucr = 0.5;
                    }
                    break;
            }
            // av_N0RkSp1_std is 0 for every size and property_Spalten2 starts true. The switch
            // then sets av_ccrSp1_std, av_N0RkSp2_std and av_ccrSp2_std per size; size 1 is the
            // only size whose av_N0RkSp2_std is 0.
            av_N0RkSp1_std = 0;
            property_Spalten2 = true;
            switch (ankerDimensionId)
            {
                case 1:
                    {
                        av_ccrSp1_std = 60;
                        av_N0RkSp2_std = 0;
                        av_ccrSp2_std = 60;
                    }
                    break;
                case 2:
                    {
                        av_ccrSp1_std = 80;
                        av_N0RkSp2_std = 2.5;
                        av_ccrSp2_std = 58;
                    }
                    break;
                case 3:
                    {
                        av_ccrSp1_std = 120;
                        av_N0RkSp2_std = 5.5;
                        av_ccrSp2_std = 84;
                    }
                    break;
                case 4:
                    {
                        av_ccrSp1_std = 100;
                        av_N0RkSp2_std = 5.5;
                        av_ccrSp2_std = 64;
                    }
                    break;
                case 5:
                    {
                        av_ccrSp1_std = 120;
                        av_N0RkSp2_std = 8;
                        av_ccrSp2_std = 82;
                    }
                    break;
                case 6:
                    {
                        av_ccrSp1_std = 145;
                        av_N0RkSp2_std = 11;
                        av_ccrSp2_std = 98;
                    }
                    break;
                case 7:
                    {
                        av_ccrSp1_std = 115;
                        av_N0RkSp2_std = 7;
                        av_ccrSp2_std = 80;
                    }
                    break;
                case 8:
                    {
                        av_ccrSp1_std = 140;
                        av_N0RkSp2_std = 15;
                        av_ccrSp2_std = 114;
                    }
                    break;
                case 9:
                    {
                        av_ccrSp1_std = 160;
                        av_N0RkSp2_std = 20;
                        av_ccrSp2_std = 130;
                    }
                    break;
            }
            // This reads through sharedMainWindow.mainViewModel.InputViewModel, so every object on
            // that path must be set; a null anywhere throws a NullReferenceException. For state Id
            // 0 the second Sp set is turned off and av_ccrSp1_std takes the larger of the two
            // distances, which needs the switch above to have run. For example, size 3 gives
            // Max(120, 84) = 120.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)
            {
                property_Spalten2 = false;
                av_N0RkSp1_std = 0;
                av_ccrSp1_std = Math.Max(av_ccrSp1_std, av_ccrSp2_std);
            }
            // av_k8 follows the size, not the thread group. Sizes 1 and 4 have their own values,
            // sizes 2 and 3 share 1.6, sizes 5 and 6 share 2.8, and sizes 7 to 9 get 2.5, which is
            // lower than sizes 5 and 6.
            switch (ankerDimensionId)
            {
                case 1:
                    {
                        av_k8 = 1.0;
                    }
                    break;
                case 2: case 3:
                    {
                        av_k8 = 1.6;
                    }
                    break;
                case 4:
                    {
                        av_k8 = 2.1;
                    }
                    break;
                case 5: case 6:
                    {
                        av_k8 = 2.8;
                    }
                    break;
                case 7: case 8:case 9:
                    {
                        av_k8 = 2.5;
                    }
                    break;
            }
            // av_lf and av_dnom copy av_hnom and av_MGewinde, so they depend on the geometry
            // switch having matched the size.
            av_lf = av_hnom;
            av_dnom = av_MGewinde;
            // property_diameterC1 starts true and the switch below may clear it, while property_C2
            // is false for every size. The two eq1 copies take the steel values set earlier, so
            // they change whenever those do.
            property_diameterC1 = true;
            property_steelC1 = true;
            property_C2 = false;
            av_NRks_eq1 = av_NRks;
            av_gammaMsN_eq1 = av_gammaMsN;
            // Only sizes 2, 3, 4, 6, 7 and 9 get an av_NRkp_eq1 list, and each equals that size's
            // av_NRkp_cr value (for example, size 6 gets 8.0). Sizes 1, 5 and 8 fall to default,
            // which clears property_diameterC1 and leaves av_NRkp_eq1 as it was. Size 3 with
            // kopfformId 3 also clears the flag.
            switch (ankerDimensionId)
            {
                case 2:
                    {
                        av_NRkp_eq1 = new List<double> { 1.5 };
                    }
                    break;
                case 3:
                    {
                        av_NRkp_eq1 = new List<double> { 3.0 };
                        if (kopfformId == 3)
                        {
                            property_diameterC1 = false;
                        }
                    }
                    break;
                case 4:
                    {
                        av_NRkp_eq1 = new List<double> { 3.0 };
                    }
                    break;
                case 6:
                    {
                        av_NRkp_eq1 = new List<double> { 8.0 };
                    }
                    break;
                case 7:
                    {
                        av_NRkp_eq1 = new List<double> { 6.0 };
                    }
                    break;
                case 9:
                    {
                        av_NRkp_eq1 = new List<double> { 17.0 };
                    }
                    break;
                default:
                    {
                        property_diameterC1 = false;
                    }
                    break;
            }
            // Both eq values are set to 1.25, the same as av_gammaMsV, for every size.
            av_gammaMsV_eq1 = 1.25;
            av_gammaMsV_eq2 = 1.25;
            // There is no default case, so sizes 1, 5 and 8 keep the previous av_VRks_eq1.
            // kopfformId 3 lowers the value for sizes 2, 4, 6 and 9; for example, size 4 drops
            // from 8.0 to 4.5. Sizes 3 and 7 use one value for any kopfformId.
            switch (ankerDimensionId)
            {
                case 2:
                    {
                        av_VRks_eq1 = 3.5;
                        if (kopfformId == 3)
                        {
                            av_VRks_eq1 = 2.5;
                        }
                    }
                    break;
                case 3:
                    {
                        av_VRks_eq1 = 4;
                    }
                    break;
                case 4:
                    {
                        av_VRks_eq1 = 8.0;
                        if (kopfformId == 3)
                        {
                            av_VRks_eq1 = 4.5;
                        }
                    }
                    break;
                case 6:
                    {
                        av_VRks_eq1 = 10.0;
                        if (kopfformId == 3)
                        {
                            av_VRks_eq1 = 7.0;
                        }
                    }
                    break;
                case 7:
                    {
                        av_VRks_eq1 = 14.0;
                    }
                    break;
                case 9:
                    {
                        av_VRks_eq1 = 16.0;
                        if (kopfformId == 3)
                        {
                            av_VRks_eq1 = 10.0;
                        }
                    }
                    break;
            }
            // These two lists depend only on av_MGewinde, and each holds four values that fall
            // from first to last. A thread value other than 6, 8 or 10 leaves both lists
            // unchanged.
            switch (av_MGewinde)
            {
                case 6:
                    {
                        av_NRksfi = new List<double> { 0.9, 0.8, 0.6, 0.4 };
                        av_M0Rksfi = new List<double> { 0.7, 0.6, 0.5, 0.3 };
                    }
                    break;
                case 8:
                    {
                        av_NRksfi = new List<double> { 2.4, 1.7, 1.1, 0.7 };
                        av_M0Rksfi = new List<double> { 2.4, 1.8, 1.2, 0.9 };
                    }
                    break;
                case 10:
                    {
                        av_NRksfi = new List<double> { 4.4, 3.3, 2.3, 1.7 };
                        av_M0Rksfi = new List<double> { 5.9, 4.5, 3.0, 2.3 };
                    }
                    break;
            }
            // This makes av_VRksfi refer to the same List object as av_NRksfi. A later change to
            // the contents of either list shows in both, but assigning a new list to one field
            // does not affect the other.
            av_VRksfi = av_NRksfi;
            // In every size, these per-size four-entry lists repeat one value in the first three
            // entries and hold a smaller value in the fourth; for example, size 5 is 1.4, 1.4,
            // 1.4, 1.1. Unlike the av_NRkp lists above they are not seeded, so an unknown size
            // keeps the previous lists.
            switch (ankerDimensionId)
            {
                case 1:
                    {
                        av_NRkp_fi = new List<double> { 0.6, 0.6, 0.6, 0.5 };
                        av_N0Rkc_fi = new List<double> { 0.5, 0.5, 0.5, 0.4 };
                    }
                    break;
                case 2:
                    {
                        av_NRkp_fi = new List<double> { 0.4, 0.4, 0.4, 0.3 };
                        av_N0Rkc_fi = new List<double> { 1.2, 1.2, 1.2, 0.9 };
                    }
                    break;
                case 3:
                    {
                        av_NRkp_fi = new List<double> { 0.8, 0.8, 0.8, 0.6 };
                        av_N0Rkc_fi = new List<double> { 2.0, 2.0, 2.0, 1.6 };
                    }
                    break;
                case 4:
                    {
                        av_NRkp_fi = new List<double> { 0.8, 0.8, 0.8, 0.6 };
                        av_N0Rkc_fi = new List<double> { 1.0, 1.0, 1.0, 0.8 };
                    }
                    break;
                case 5:
                    {
                        av_NRkp_fi = new List<double> { 1.4, 1.4, 1.4, 1.1 };
                        av_N0Rkc_fi = new List<double> { 1.9, 1.9, 1.9, 1.5 };
                    }
                    break;
                case 6:
                    {
                        av_NRkp_fi = new List<double> { 2.0, 2.0, 2.0, 1.6 };
                        av_N0Rkc_fi = new List<double> { 2.9, 2.9, 2.9, 2.3 };
                    }
                    break;
                case 7:
                    {
                        av_NRkp_fi = new List<double> { 1.5, 1.5, 1.5, 1.2 };
                        av_N0Rkc_fi = new List<double> { 1.7, 1.7, 1.7, 1.4 };
                    }
                    break;
                case 8:
                    {
                        av_NRkp_fi = new List<double> { 3.3, 3.3, 3.3, 2.6 };
                        av_N0Rkc_fi = new List<double> { 4.2, 4.2, 4.2, 3.4 };
                    }
                    break;
                case 9:
                    {
                        av_NRkp_fi = new List<double> { 4.3, 4.3, 4.3, 3.4 };
                        av_N0Rkc_fi = new List<double> { 5.9, 5.9, 5.9, 4.7 };
                    }
                    break;
            }
        }

    }
}
