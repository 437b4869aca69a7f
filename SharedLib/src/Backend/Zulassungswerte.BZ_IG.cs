/*
 * Fills the shared Zulassungswerte fields for one product variant from fixed tables. Rows are
 * chosen by AppStatics.firma, ankerListeId (41000, 42000 or 43000), ankerDimensionId (1 to 4),
 * ankerMaterialId (below 500 or not), and the current SelectedMontageart and SelectedBetonZustand
 * of the input view model. The single method runs top to bottom, and later steps read fields
 * written earlier. av_d0 and the df pair must be set before the Montageart branch copies them,
 * av_tfixmin from the list table may be overwritten there, and av_hef must be set before the
 * splitting distances and av_lf are derived. An id outside the listed cases matches no branch, so
 * the fields it would have set keep whatever value they held before the call.
 */
using SharedLib.Statics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Writes only instance state and returns nothing. It reads the UI selections directly
        /// through sharedMainWindow.mainViewModel.InputViewModel, so SelectedMontageart and
        /// SelectedBetonZustand must already be set when this method runs.
        /// </summary>
        private void setBZ_IG()
        {
            // Datum: 01.12.2023
            // ---> Wie bei BZE. Tabellen A2-1 zu A2-2

            switch (AppStatics.firma)
            {
                case 1:
                    av_Nummer = "ETA-10/0259";
                    av_EAD = "EAD 330232-01-0601 (05/2021)";
                    av_NummerUriMKTde = "https://www.vendor-one.example/fast/600/ZUL_DIBt_ETA_DE_BZ_PLUS_10042_10_0259_230110.pdf";
                    av_NummerUriMKTen = "https://www.vendor-one.example/fast/600/ZUL_DIBt_ETA_EN_BZ_PLUS_10042_10_0259_230110.pdf";
                    break;
                case 2:
                    av_Nummer = "ETA-15/0394";
                    av_EAD = "EAD 330232-01-0601 (05/2021)";
                    av_NummerUriMKTde = "https://www.dibt.de/pdf_storage/2023/ETA-15!0394(8.06.01-282!22).pdf";
                    av_NummerUriMKTen = "https://www.dibt.de/pdf_storage/2023/ETA-15!0394(8.06.01-282!22)e.pdf";
                    break;
                case 3:
                    av_Nummer = "ETA-05/0158";
                    av_EAD = "EAD 330232-01-0601 (05/2021)";
                    av_NummerUriMKTde = "https://www.dibt.de/pdf_storage/2021/ETA-05!0158(8.06.01-357!21).pdf";
                    av_NummerUriMKTen = "https://www.dibt.de/pdf_storage/2021/ETA-05!0158(8.06.01-357!21)e.pdf";
                    break;
                default:
                    av_Nummer = "ETA-99/0010";
                    av_EAD = "EAD 330232-00-0601";
                    av_NummerUriMKTde = "https://www.vendor-main.example/wp-content/uploads/2024/01/zul_eta_bzplus_deu.pdf";
                    av_NummerUriMKTen = "https://www.vendor-main.example/wp-content/uploads/2024/01/zul_eta_bzplus_eng.pdf";
                    break;
            }


            // These two flags are set unconditionally, so every combination handled here is marked
            // true for both, whatever list, dimension or material is selected.
            property_crackedConcrete = true;

            property_fire = true;


            // Both flags are fixed false for all variants, unlike the flags below, which depend on
            // the list and the Montageart.
            property_AMohneKonterungMoeglich = false;
            property_ohneSpaltbewehrung = false;

            // Only list 41000 combined with Montageart Id 1 enables
            // property_AMKonterungAmBetonMoeglich. Every other pair clears it, so this flag never
            // keeps a value from an earlier call.
            if (ankerListeId == 41000 && sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 1)
            {
                property_AMKonterungAmBetonMoeglich = true;
            }
            else
            {
                property_AMKonterungAmBetonMoeglich = false;
            }

            // property_tieferSetzen is only cleared for Montageart Id 1. For any other Id it keeps
            // the value it had before this method, rather than being set to true.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 1)
            {
                property_tieferSetzen = false;
            }

            // property_Innengewinde is only ever set to true, and only for list 41000. For 42000
            // and 43000 it keeps its earlier value.
            if (ankerListeId == 41000)
            {
                property_Innengewinde = true;
            }

            // Thread and nut geometry per dimension. av_d0 is reused later as av_dnom and as the
            // hole diameter. av_df_vm and av_df_dm are both stored so that the Montageart branch
            // further down can pick one. For example, dimension 3 gives thread 10, av_d0 12,
            // av_df_vm 12 and av_df_dm 14.
            switch (ankerDimensionId)
            {
                case 1:
                    av_MGewinde = 6;
                    av_SW = 10;
                    av_Mutterhoehe = 5;
                    av_Mutterdurchmesser = 11.05;

                    av_d0 = 8;

                    av_df_vm = 7;
                    av_df_dm = 9;
                    break;
                case 2:
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;

                    av_d0 = 10;

                    av_df_vm = 9;
                    av_df_dm = 12;
                    break;
                case 3:
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8;
                    av_Mutterdurchmesser = 18.9;

                    av_d0 = 12;

                    av_df_vm = 12;
                    av_df_dm = 14;
                    break;
                case 4:
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1;

                    av_d0 = 16;

                    av_df_vm = 14;
                    av_df_dm = 18;
                    break;
            }

            // Runs after the dimension switch, so av_MGewinde and the other geometry fields
            // already hold the current dimension's values when the washer lookup and
            // get_As_Gewinde run.
            getUScheibe("DIN_125");

            get_As_Gewinde();

            // av_Fi is 1 for every variant.
            av_Fi = 1;


            // First assignment of av_tfixmin and av_Tinst per list and dimension. The material
            // test picks the first value below 500 and the second at or above 500. For example,
            // list 43000 with dimension 3 and material 600 gives av_tfixmin 8, av_Tinst 45 and
            // av_DurchmesserUScheibe 25.9.
            switch (ankerListeId)
            {
                case 41000:
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_tfixmin = 1;

                            if (ankerMaterialId < 500)
                                av_Tinst = 8;
                            else
                                av_Tinst = 8;
                            break;
                        case 2:
                            av_tfixmin = 1;

                            if (ankerMaterialId < 500)
                                av_Tinst = 25;
                            else
                                av_Tinst = 25;
                            break;
                        case 3:
                            av_tfixmin = 1;

                            if (ankerMaterialId < 500)
                                av_Tinst = 30;
                            else
                                av_Tinst = 40;
                            break;
                        case 4:
                            av_tfixmin = 1;

                            if (ankerMaterialId < 500)
                                av_Tinst = 45;
                            else
                                av_Tinst = 80;
                            break;
                    }
                    break;
                case 42000:
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_tfixmin = 1;

                            if (ankerMaterialId < 500)
                                av_Tinst = 10;
                            else
                                av_Tinst = 15;
                            break;
                        case 2:
                            av_tfixmin = 1;

                            if (ankerMaterialId < 500)
                                av_Tinst = 30;
                            else
                                av_Tinst = 40;
                            break;
                        case 3:
                            av_tfixmin = 1;

                            if (ankerMaterialId < 500)
                                av_Tinst = 30;
                            else
                                av_Tinst = 50;
                            break;
                        case 4:
                            av_tfixmin = 1;

                            if (ankerMaterialId < 500)
                                av_Tinst = 55;
                            else
                                av_Tinst = 100;
                            break;
                    }
                    break;
                case 43000:
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_tfixmin = 5;

                            if (ankerMaterialId < 500)
                                av_Tinst = 10;
                            else
                                av_Tinst = 12;
                            // For list 43000 the washer diameter is written here, after
                            // getUScheibe has run, so these fixed values replace whatever that
                            // call stored in av_DurchmesserUScheibe. Lists 41000 and 42000 keep
                            // the lookup's value.
                            av_DurchmesserUScheibe = 17.3;


                            break;
                        case 2:
                            av_tfixmin = 7;

                            if (ankerMaterialId < 500)
                                av_Tinst = 25;
                            else
                                av_Tinst = 25;
                            av_DurchmesserUScheibe = 21.5;

                            break;
                        case 3:
                            av_tfixmin = 8;

                            if (ankerMaterialId < 500)
                                av_Tinst = 40;
                            else
                                av_Tinst = 45;
                            av_DurchmesserUScheibe = 25.9;
                            break;
                        case 4:
                            av_tfixmin = 9;

                            if (ankerMaterialId < 500)
                                av_Tinst = 50;
                            else
                                av_Tinst = 60;
                            av_DurchmesserUScheibe = 30.9;
                            break;
                    }
                    break;
            }

            // Montageart Id 1 uses the smaller av_df_vm and the thread size for the part bore. Any
            // other Id uses av_df_dm, and av_d0 for both bore diameters. With dimension 2, Id 1
            // gives av_df 9 and av_dA_Anbauteil 8, while other Ids give 12 and 10.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 1)
            {
                av_df = av_df_vm;
                av_dA_Anbauteil = av_MGewinde;
                av_dA_Bohrloch = av_d0;
            }
            else
            {
                av_df = av_df_dm;
                av_dA_Anbauteil = av_d0;
                av_dA_Bohrloch = av_d0;

                // Outside Montageart Id 1, the av_tfixmin set by the earlier list switch is
                // replaced here, so that earlier value only survives for Id 1. av_tfixminred is
                // written only in this branch. For example, list 43000 dimension 1 changes
                // av_tfixmin from 5 to 9 and sets av_tfixminred to 5.
                switch (ankerListeId)
                {
                    case 41000:
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_tfixmin = 5;
                                // av_Lig is assigned only for list 41000 in this branch. Other
                                // lists, and Montageart Id 1, leave it untouched.
                                av_Lig = 9;
                                break;
                            case 2:
                                av_tfixmin = 7;
                                av_Lig = 12;
                                break;
                            case 3:
                                av_tfixmin = 8;
                                av_Lig = 15;
                                break;
                            case 4:
                                av_tfixmin = 9;
                                av_Lig = 18;
                                break;
                        }
                        // Lists 41000 and 42000 share av_tfixminred 3 for all four dimensions,
                        // while 43000 sets it per dimension.
                        av_tfixminred = 3;
                        break;
                    case 42000:
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_tfixmin = 5;
                                break;
                            case 2:
                                av_tfixmin = 7;
                                break;
                            case 3:
                                av_tfixmin = 8;
                                break;
                            case 4:
                                av_tfixmin = 9;
                                break;
                        }
                        av_tfixminred = 3;
                        break;
                    case 43000:
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_tfixmin = 9;
                                av_tfixminred = 5;
                                break;
                            case 2:
                                av_tfixmin = 12;
                                av_tfixminred = 7;
                                break;
                            case 3:
                                av_tfixmin = 14;
                                av_tfixminred = 8;
                                break;
                            case 4:
                                av_tfixmin = 16;
                                av_tfixminred = 9;
                                break;
                        }

                        break;
                }
            }

            // Embedment and thickness values per dimension. av_hef has to be set here before
            // av_hefMin, the splitting distances and av_lf are taken from it further down.
            switch (ankerDimensionId)
            {
                case 1:
                    av_hef = 45;
                    av_h1 = 60;
                    av_hmin_std = 100;
                    break;
                case 2:
                    av_hef = 58;
                    av_h1 = 75;
                    av_hmin_std = 120;
                    break;
                case 3:
                    av_hef = 65;
                    av_h1 = 90;
                    av_hmin_std = 130;
                    break;
                case 4:
                    av_hef = 80;
                    av_h1 = 105;
                    av_hmin_std = 160;
                    break;
            }

            // The minimum embedment and member thickness start equal to the standard values, and
            // typeCalc_RandAchs is fixed at 1 for every variant.
            av_hefMin = av_hef;
            av_hmin = av_hmin_std;
            typeCalc_RandAchs = 1;


            // SelectedBetonZustand Id 0 takes the first spacing and edge table, and any other Id
            // takes the second, which has larger av_c and av_s. For dimension 4, Id 0 gives av_c
            // 120 and av_s 120, while other Ids give 160 and 210. For dimension 3, av_cmin stays
            // 70 in both tables while av_smin goes from 70 to 65.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_smin = 50;
                        av_c = 60;
                        av_cmin = 50;
                        av_s = 75;
                        break;
                    case 2:
                        av_smin = 60;
                        av_c = 80;
                        av_cmin = 60;
                        av_s = 100;
                        break;
                    case 3:
                        av_smin = 70;
                        av_c = 100;
                        av_cmin = 70;
                        av_s = 100;
                        break;
                    case 4:
                        av_smin = 80;
                        av_c = 120;
                        av_cmin = 80;
                        av_s = 120;
                        break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_smin = 50;
                        av_c = 80;       // 80 (Angabe Konsortium) // Werte 60,50,60,50 stammen aus Excel-Tool vom DBV, Berechnung für AV1,5 tBM vorgegeben
                        av_cmin = 50;
                        av_s = 115;
                        break;
                    case 2:
                        av_smin = 60;
                        av_c = 100;      // 100 "  "
                        av_cmin = 60;
                        av_s = 155;
                        break;
                    case 3:
                        av_smin = 65;
                        av_c = 120;      // 120 "  "
                        av_cmin = 70;
                        av_s = 170;
                        break;
                    case 4:
                        av_smin = 80;
                        av_c = 160;      // 160 "  "
                        av_cmin = 100;
                        av_s = 210;
                        break;
                }
            }



            // ETA-13/0614 vom 09.11.2022 - Tabelle A2-3   - rechts im Excel-Tool
            if (ankerMaterialId < 500)
            {
                // Below material 500 the tension factor is 1.5. The other branch uses 1.87, and
                // both start with 1.25 for shear and bending.
                av_gammaMsN = 1.5;
                av_gammaMsV = 1.25;
                av_gammaMsM = 1.25;

                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRks = 16.1;

                        // This test is Montageart Id 0, not Id 1 as in the branches above, so Id 1
                        // and every other non-zero Id take the else values. For dimension 1 below
                        // 500, Id 0 gives av_V0Rks 5.1 and av_M0Rks 36, while any other Id gives
                        // 5.8 and 12.2.
                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)
                        {
                            av_V0Rks = 5.1;
                            av_M0Rks = 36;
                        }
                        else
                        {
                            av_V0Rks = 5.8;
                            av_M0Rks = 12.2;
                        }

                        break;
                    case 2:
                        av_NRks = 22.6;

                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)
                        {
                            av_V0Rks = 7.6;
                            av_M0Rks = 53.2;
                        }
                        else
                        {
                            av_V0Rks = 6.9;
                            av_M0Rks = 30;
                        }
                        break;
                    case 3:
                        av_NRks = 26;

                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)
                        {
                            av_V0Rks = 10.8;
                            av_M0Rks = 76;
                        }
                        else
                        {
                            av_V0Rks = 10.4;
                            av_M0Rks = 59.8;
                        }
                        break;
                    case 4:
                        av_NRks = 56.6;

                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)
                        {
                            av_V0Rks = 24.3;
                            av_M0Rks = 207;
                        }
                        else
                        {
                            av_V0Rks = 25.8;
                            av_M0Rks = 104.6;
                        }
                        break;
                }
            }
            else
            {
                // Material 500 and above starts with the same shear and bending factors as below
                // 500. Only the tension factor differs, until the non-zero Montageart cases below
                // raise av_gammaMsM.
                av_gammaMsN = 1.87;
                av_gammaMsV = 1.25;
                av_gammaMsM = 1.25;


                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRks = 14.1;

                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)
                        {
                            av_V0Rks = 7.3;
                            av_M0Rks = 28.2;
                        }
                        else
                        {
                            av_V0Rks = 5.7;
                            av_M0Rks = 10.7;
                            // Only in the non-zero Montageart cases of material 500 and above is
                            // av_gammaMsM raised from 1.25 to 1.56. The below-500 branch keeps
                            // 1.25 for every Montageart.
                            av_gammaMsM = 1.56;
                        }
                        break;
                    case 2:
                        av_NRks = 25.6;

                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)
                        {
                            av_V0Rks = 7.6;
                            av_M0Rks = 44.3;
                        }
                        else
                        {
                            av_V0Rks = 9.2;
                            av_M0Rks = 26.2;
                            av_gammaMsM = 1.56;
                        }
                        break;
                    case 3:
                        av_NRks = 35.8;

                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)
                        {
                            av_V0Rks = 9.7;
                            av_M0Rks = 69.9;
                        }
                        else

                        {
                            av_V0Rks = 10.6;
                            av_M0Rks = 52.3;
                            av_gammaMsM = 1.56;
                        }
                        break;
                    case 4:
                        av_NRks = 59.0;

                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)
                        {
                            av_V0Rks = 29.6;
                            av_M0Rks = 191.2;
                        }
                        else
                        {
                            av_V0Rks = 23.6;
                            av_M0Rks = 91.6;
                            av_gammaMsM = 1.56;
                        }
                        break;
                }
            }

            // av_gammaInstN is fixed at 1.2, regardless of list, dimension or material.
            av_gammaInstN = 1.2;

            // ETA-15/NNNN A2-5
            // Es fehlen die gammaM-Teilsicherheitswerte, hier ausnahmsweise aus Erfahrung für alle Ankergrößen auf für Drahtgewindestab anwenden
            // Diese Werte werden von der MPA in der ETA/des DBV in der EAD nicht veröffentlicht.
            av_powPsiC_cr = 0.5;

            // Each list holds a single value and is created fresh on each call. For example,
            // dimension 3 gives 12.0 for the cracked list and 20.0 for the uncracked one.
            switch (ankerDimensionId)
            {
                case 1:
                    av_NRkp_cr = new List<double> { 5.0 };
                    av_NRkp_ucr = new List<double> { 12.0 };
                    break;
                case 2:
                    av_NRkp_cr = new List<double> { 9.0 };
                    av_NRkp_ucr = new List<double> { 16.0 };
                    break;
                case 3:
                    av_NRkp_cr = new List<double> { 12.0 };
                    av_NRkp_ucr = new List<double> { 20.0 };
                    break;
                case 4:
                    av_NRkp_cr = new List<double> { 20.0 };
                    av_NRkp_ucr = new List<double> { 30.0 };
                    break;
            }

            // Splitting defaults. property_Spalten2 starts true, and the two distances are 1.5 and
            // 2.5 times Av_hef, read after av_hef was set above. If Av_hef yields 58 for dimension
            // 2, the distances are 87 and 145.
            property_Spalten2 = true;

            av_ccrSp1_std = 1.5 * Av_hef;
            av_ccrSp2_std = 2.5 * Av_hef;

            switch (ankerDimensionId)
            {
                case 1:
                    // In every row the first splitting value is smaller than the second, for
                    // example 12 and 16 for dimension 2.
                    av_N0RkSp1_std = 9;
                    av_N0RkSp2_std = 12;
                    break;
                case 2:
                    av_N0RkSp1_std = 12;
                    av_N0RkSp2_std = 16;
                    break;
                case 3:
                    av_N0RkSp1_std = 16;
                    av_N0RkSp2_std = 20;
                    break;
                case 4:
                    av_N0RkSp1_std = 25;
                    av_N0RkSp2_std = 30;
                    break;
            }

            // For SelectedBetonZustand Id 0 the second splitting case is switched off:
            // av_N0RkSp1_std becomes 0 and av_ccrSp1_std takes the larger of the two distances.
            // With the example above it becomes 145, while av_ccrSp2_std stays 145 and
            // av_N0RkSp2_std keeps its table value.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)
            {
                property_Spalten2 = false;

                av_N0RkSp1_std = 0;
                av_ccrSp1_std = Math.Max(av_ccrSp1_std, av_ccrSp2_std);
            }


            // Annahme keks, <= M20 schließt kleiner M16 etc.
            switch (ankerDimensionId)
            {
                // Dimensions 1 and 2 share av_k8 1.5 through case fall-through. Dimensions 3 and
                // 4, and any other id, get 2 from the default, which is the only switch on
                // ankerDimensionId in this method with a default.
                case 1:
                case 2:
                    av_k8 = 1.5;
                    break;
                default:
                    av_k8 = 2;
                    break;
            }


            // Both values are taken from fields set earlier, so these lines must stay after the
            // embedment and dimension switches.
            av_lf = Av_hef;
            av_dnom = av_d0; // entspricht Bohrdurchmesser


            // DIN-EN-ISO 898-1
            if (ankerMaterialId < 500)
            {
                // Four fire values per dimension, the same count in every row and in both material
                // branches. For dimension 2 below 500, both tension and shear read 1.4, 1.2, 0.9,
                // 0.8.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRksfi = new List<double> { 0.7, 0.6, 0.5, 0.4 };
                        break;
                    case 2:
                        av_NRksfi = new List<double> { 1.4, 1.2, 0.9, 0.8 };
                        break;
                    case 3:
                        av_NRksfi = new List<double> { 2.5, 2.0, 1.5, 1.3 };
                        break;
                    case 4:
                        av_NRksfi = new List<double> { 3.7, 2.9, 2.2, 1.8 };
                        break;
                }

                // The second assignment makes av_VRksfi refer to the same list object as
                // av_NRksfi, so the shear fire values are identical to the tension ones.
                av_VRksfi = new List<double>();
                av_VRksfi = av_NRksfi;

                // Each case returns right after setting av_M0Rksfi, ending the method. Only a
                // dimension outside 1 to 4 falls through to the final return, leaving av_M0Rksfi
                // unchanged.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_M0Rksfi = new List<double> { 0.5, 0.4, 0.4, 0.3 };
                        return;
                    case 2:
                        av_M0Rksfi = new List<double> { 1.4, 1.2, 0.9, 0.8 };
                        return;
                    case 3:
                        av_M0Rksfi = new List<double> { 3.3, 2.6, 2.0, 1.6 };
                        return;
                    case 4:
                        av_M0Rksfi = new List<double> { 5.7, 4.6, 3.4, 2.8 };
                        return;
                }
            }
            else
            {
                // For material 500 and above, every fire entry is higher than the matching entry
                // below 500. For example, dimension 1 tension reads 2.9, 1.9, 1.0, 0.5 against
                // 0.7, 0.6, 0.5, 0.4.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRksfi = new List<double> { 2.9, 1.9, 1.0, 0.5 };
                        break;
                    case 2:
                        av_NRksfi = new List<double> { 5.4, 3.8, 2.1, 1.3 };
                        break;
                    case 3:
                        av_NRksfi = new List<double> { 8.7, 6.3, 3.9, 2.7 };
                        break;
                    case 4:
                        av_NRksfi = new List<double> { 12.6, 9.2, 5.7, 4.0 };
                        break;
                }

                av_VRksfi = new List<double>();
                // As in the other branch, av_VRksfi ends up as the same list object as av_NRksfi,
                // so shear and tension fire values are the same numbers.
                av_VRksfi = av_NRksfi;

                switch (ankerDimensionId)
                {
                    case 1:
                        av_M0Rksfi = new List<double> { 2.2, 1.5, 0.7, 0.4 };
                        return;
                    case 2:
                        av_M0Rksfi = new List<double> { 5.5, 3.9, 2.2, 1.3 };
                        return;
                    case 3:
                        av_M0Rksfi = new List<double> { 11.2, 8.1, 5.1, 3.5 };
                        return;
                    case 4:
                        av_M0Rksfi = new List<double> { 19.6, 14.3, 8.9, 6.2 };
                        return;
                }
            }
            // Reached only when the last dimension switch matched no case, or after the material
            // 500 and above branch's switch falls through. The outcome is the same as the early
            // returns inside the switches.
            return;
        }
    }
}
