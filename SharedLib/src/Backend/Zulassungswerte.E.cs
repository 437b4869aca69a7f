/*
 * Fills the value fields of Zulassungswerte for one anchor type in a single pass. It reads the
 * selected design method and concrete state from the main view model, the company code from
 * AppStatics.firma, and the ankerDimensionId, ankerMaterialId and ankerFestigkeitId already held
 * on the instance. setE first picks a set of reference strings, then sets fixed flags, size
 * geometry, embedment and edge values, steel resistances with their partial factors, and pull-out
 * and splitting values. Only when the design method id is 2 does it also set characteristic and
 * fire values. Later steps copy fields set by earlier ones, so the order of the blocks matters,
 * and any id that a switch does not list leaves the matching fields as they were before the call.
 */
using System.Collections.Generic;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Writes every value in place on this instance and returns nothing. A caller must set
        /// ankerDimensionId, ankerMaterialId and ankerFestigkeitId first, because the switches
        /// below read them and never assign them. The sizes handled are ids 1 to 9, the strength
        /// ids are 460, 480, 560, 580, 880, 70 and 80, and material ids are only ever split at 500.
        /// </summary>
        private void setE()
        {
            // The first reference branch is taken only when both selections match: design method
            // id 2 and concrete state id 0. For example, method 2 with state 1 gives false and
            // goes to the second branch, as does any method other than 2.
            bool etag = sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2 && sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0;
            if (etag)
            {
                // Company codes 1 and 3 each get their own number and link pair. Every other code,
                // including 0 or any unknown value, falls to the default. The EAD string is the
                // same in all three cases of this branch.
                switch (SharedLib.Statics.AppStatics.firma)
                {
                    case 1:
                        av_Nummer = "ETA-10/0258";
                        av_EAD = "EAD 330747-00-0601 (06/2018)";
                        // The method only stores these strings in the link fields; it opens and
                        // checks nothing.
                        av_NummerUriMKTde = "https://www.supplier-one.example/fast/600/ZUL_DIBt_ETA_DE_AN_ES_MEHRF_10_0258_211126.pdf";
                        av_NummerUriMKTen = "https://www.supplier-one-intl.example/fast/600/ZUL_DIBt_ETA_EN_AN_ES_MEHRF_10_0258_211126.pdf";
                        break;
                    case 3:
                        av_Nummer = "ETA-05/0161";
                        av_EAD = "EAD 330747-00-0601 (06/2018)";
                        av_NummerUriMKTde = "https://www.dibt.de/pdf_storage/2021/ETA-05!0161(8.06.01-176!21).pdf";
                        av_NummerUriMKTen = "https://www.dibt.de/pdf_storage/2021/ETA-05!0161(8.06.01-176!21)e.pdf";
                        break;
                    default:
                        av_Nummer = "ETA-05/0116";
                        av_EAD = "EAD 330747-00-0601 (06/2018)";
                        av_NummerUriMKTde = "https://vendor.example/wp-content/uploads/2024/01/zul_eta_e_red_deu.pdf";
                        av_NummerUriMKTen = "https://vendor.example/wp-content/uploads/2024/01/zul_eta_e_red_eng.pdf";
                        break;
                }

                // These two fields are set only on this branch. When etag is false the method does
                // not touch them, so they keep whatever value they had before the call.
                property_Bemessungsverfahren = 1;
                property_fire = true;
            }
            else
            {
                // Same company split as above with a second set of numbers and links. The EAD
                // string differs from the first branch but is again shared by all three cases.
                switch (SharedLib.Statics.AppStatics.firma)
                {
                    case 1:
                        av_Nummer = "ETA-10/0257";
                        av_EAD = "EAD 330232-01-0601 (05/2021)";
                        av_NummerUriMKTde = "https://www.supplier-one.example/fast/600/ETA-10-0257_Schlaganker%20AN_23.11.21_de.pdf";
                        av_NummerUriMKTen = "https://www.supplier-one-intl.example/fast/600/ETA-10-0257_Schlaganker%20AN_23.11.21_en.pdf";
                        break;
                    case 3:
                        av_Nummer = "ETA-05/0160";
                        av_EAD = "EAD 330232-01-0601 (05/2021)";
                        av_NummerUriMKTde = "https://www.dibt.de/pdf_storage/2021/ETA-05!0160(8.06.01-175!21).pdf";
                        av_NummerUriMKTen = "https://www.dibt.de/pdf_storage/2021/ETA-05!0160(8.06.01-175!21)e.pdf";
                        break;
                    default:
                        av_Nummer = "ETA-02/0020";
                        av_EAD = "EAD 330232-01-0601 (05/2021)";
                        av_NummerUriMKTde = "https://vendor.example/wp-content/uploads/2024/01/zul_eta_e_deu.pdf";
                        av_NummerUriMKTen = "https://vendor.example/wp-content/uploads/2024/01/zul_eta_e_eng.pdf";
                        break;
                }
            }


            // These flags and av_Montage below take the same value for every size, material and
            // strength id.
            type_DropInAnchor = true;
            property_tieferSetzen = false;
            property_Innengewinde = true;

            /*
                Montageart 0 =  Kopf muss nicht zerstörungsfrei entfernt werden
                           1 =  Kopf kann zerstörungsfrei entfernt werden
                           2 =  bei M12 ist eine Montagehilfe erforderlich, alle anderen nicht
                           3 =  Kopf muss zerstörungsfrei entfernt werden
            */

            av_Montage = 1;

            // Both of these flags are set true unconditionally, unlike the size flag that follows.
            property_mehrfach = true;
            property_steelMehrfach = true;  

            // The size flag is set true for every id except 6, 8 and 9; for those ids the field is
            // not written here and keeps its prior value. The single & operators evaluate all
            // three comparisons, which gives the same result as && because none of them has side
            // effects.
            if ((ankerDimensionId != 6) & (ankerDimensionId != 8) & (ankerDimensionId != 9))
            {
                property_sizeMehrfach = true;
            }

            //anchordata
            switch (ankerDimensionId)
            {
                // Sets geometry by size. Ids 2 and 3, 5 and 6, and 7 and 8 share a case, so each
                // pair gets identical av_MGewinde, av_SW, av_Mutterhoehe, av_Mutterdurchmesser,
                // av_df_vm, av_d0 and av_Tinst values. An id outside 1 to 9 leaves all seven
                // fields unchanged. For example, id 4 gives av_MGewinde 10, av_SW 17, av_d0 12 and
                // av_Tinst 15.
                case 1:
                    av_MGewinde = 6;
                    av_SW = 10;
                    av_Mutterhoehe = 5;
                    av_Mutterdurchmesser = 11.05;
                    av_df_vm = 7;
                    av_d0 = 8;
                    av_Tinst = 4;
                    break;
                case 2:
                case 3:
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_df_vm = 9;
                    av_d0 = 10;
                    av_Tinst = 8;
                    break;
                case 4:
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8;
                    av_Mutterdurchmesser = 18.90;
                    av_df_vm = 12;
                    av_d0 = 12;
                    av_Tinst = 15;
                    break;
                case 5:
                case 6:
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.10;
                    av_df_vm = 14;
                    av_d0 = 15;
                    av_Tinst = 35;
                    break;
                case 7:
                case 8:
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75;
                    av_df_vm = 18;
                    av_d0 = 20;
                    av_Tinst = 60;
                    break;
                case 9:
                    av_MGewinde = 20;
                    av_SW = 30;
                    av_Mutterhoehe = 16;
                    av_Mutterdurchmesser = 32.95;
                    av_df_vm = 22;
                    av_d0 = 25;
                    av_Tinst = 120;
                    break;
            }

            // These copies must follow the geometry switch because they read the values it just
            // set. For id 4, av_df becomes 12, av_dA_Anbauteil 10 and av_dA_Bohrloch 12.
            av_df = av_df_vm;
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_d0;

            // Both helper calls run after the geometry values above are assigned, so every field
            // they can read already holds this size's values when they run.
            getUScheibe("DIN_125");

            get_As_Gewinde();

            av_Fi = 1.0;

            // Sets av_Lig per size. Ids that share geometry above also share a value here: 2 and 3
            // give 9, 5 and 6 give 13, and 7 and 8 give 18. Unlisted ids leave the field
            // unchanged.
            switch (ankerDimensionId)
            {
                case 1:
                    av_Lig = 7;
                    break;
                case 2:
                    av_Lig = 9;
                    break;
                case 3:
                    av_Lig = 9;
                    break;
                case 4:
                    av_Lig = 11;
                    break;
                case 5:
                    av_Lig = 13;
                    break;
                case 6:
                    av_Lig = 13;
                    break;
                case 7:
                    av_Lig = 18;
                    break;
                case 8:
                    av_Lig = 18;
                    break;
                case 9:
                    av_Lig = 22;
                    break;
            }

            // Sets av_hef, av_hmin_std, av_smin and av_cmin per size. Unlike the geometry switch,
            // ids in a shared geometry pair can differ here: id 2 gets av_hef 30 and id 3 gets 40,
            // while id 5 gets 50 and id 6 gets 80. Material ids of 500 and above change some
            // values, and each override comes after the default it replaces.
            switch (ankerDimensionId)
            {
                case 1:
                    av_hef = 30;
                    av_hmin_std = 100;
                    av_smin = 55;
                    av_cmin = 95;
                    // Only size 1 lowers spacing and edge distance for material ids 500 and up: 55
                    // and 95 become 50 and 80.
                    if (ankerMaterialId >= 500)
                    {
                        av_smin = 50;
                        av_cmin = 80;
                    }
                    break;
                case 2:
                    av_hef = 30;
                    av_hmin_std = 100;
                    av_smin = 60;
                    av_cmin = 95;
                    break;
                case 3:
                    av_hef = 40;
                    av_hmin_std = 100;
                    av_smin = 80;
                    av_cmin = 95;
                    break;
                case 4:
                    av_hef = 40;
                    av_hmin_std = 120;
                    // For material ids of 500 and up the thickness is raised after the default. Id
                    // 4 goes from 120 to 130, ids 5 and 6 go from 130 to 140, and id 9 below goes
                    // from 200 to 250. For ids 7 and 8 the value is 160 either way.
                    if (ankerMaterialId >= 500)
                    {
                        av_hmin_std = 130;
                    }
                    av_smin = 100;
                    av_cmin = 135;
                    break;
                case 5:
                    av_hef = 50;
                    av_hmin_std = 130;
                    if (ankerMaterialId >= 500)
                    {
                        av_hmin_std = 140;
                    }
                    av_smin = 120;
                    av_cmin = 165;
                    break;
                case 6:
                    av_hef = 80;
                    av_hmin_std = 130;
                    if (ankerMaterialId >= 500)
                    {
                        av_hmin_std = 140;
                    }
                    av_smin = 120;
                    av_cmin = 165;
                    break;
                case 7:
                    av_hef = 65;
                    av_hmin_std = 160;
                    if (ankerMaterialId >= 500)
                    {
                        av_hmin_std = 160;
                    }
                    av_smin = 150;
                    av_cmin = 200;
                    break;
                case 8:
                    av_hef = 80;
                    av_hmin_std = 160;
                    if (ankerMaterialId >= 500)
                    {
                        av_hmin_std = 160;
                    }
                    av_smin = 150;
                    av_cmin = 200;
                    break;
                case 9:
                    av_hef = 80;
                    av_hmin_std = 200;
                    if (ankerMaterialId >= 500)
                    {
                        av_hmin_std = 250;
                    }
                    av_smin = 160;
                    av_cmin = 260;
                    break;
            }

            // These derived copies are taken after the switch. av_hmin uses the thickness
            // including any material override, and av_h0 and av_hefMin both equal av_hef. For
            // example, id 4 with material 500 gives av_hmin 130 and av_h0 40.
            av_hmin = av_hmin_std;
            av_h0 = av_hef;
            av_hefMin = av_hef;


            // Sets steel values by strength id, then by size inside each case. Each outer case
            // first sets the three partial factors for the whole strength, and some inner cases
            // overwrite them for particular sizes, so the inner assignment wins. A strength id not
            // listed here leaves all six fields unchanged.
            switch (ankerFestigkeitId)
            {
                // Strength 460 uses the factor set 2.0, 1.67 and 1.67 for every size, with no
                // per-size overrides. Ids 2 and 3, 5 and 6, and 7 and 8 carry identical values
                // even though they are written as separate cases.
                case 460:
                    av_gammaMsN = 2.0;
                    av_gammaMsV = 1.67;
                    av_gammaMsM = 1.67;
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 8.0;
                            av_V0Rks = 4.0;
                            av_M0Rks = 6.1;
                            break;
                        case 2:
                            av_NRks = 14.6;
                            av_V0Rks = 7.3;
                            av_M0Rks = 15.0;
                            break;
                        case 3:
                            av_NRks = 14.6;
                            av_V0Rks = 7.3;
                            av_M0Rks = 15.0;
                            break;
                        case 4:
                            av_NRks = 23.2;
                            av_V0Rks = 9.6;
                            av_M0Rks = 30.0;
                            break;
                        case 5:
                            av_NRks = 33.7;
                            av_V0Rks = 16.8;
                            av_M0Rks = 52.0;
                            break;
                        case 6:
                            av_NRks = 33.7;
                            av_V0Rks = 16.8;
                            av_M0Rks = 52.0;
                            break;
                        case 7:
                            av_NRks = 62.8;
                            av_V0Rks = 31.3;
                            av_M0Rks = 133.0;
                            break;
                        case 8:
                            av_NRks = 62.8;
                            av_V0Rks = 31.3;
                            av_M0Rks = 133.0;
                            break;
                        case 9:
                            av_NRks = 98.0;
                            av_V0Rks = 49.0;
                            av_M0Rks = 259.0;
                            break;
                    }
                    break;
                // For 480 the outer factors 1.5, 1.25 and 1.25 hold for ids 1 to 6. Ids 7 to 9
                // then raise av_gammaMsN to 1.6 and av_gammaMsV to 1.33, while av_gammaMsM stays
                // at 1.25 from the outer case.
                case 480:
                    av_gammaMsN = 1.5;
                    av_gammaMsV = 1.25;
                    av_gammaMsM = 1.25;
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 8.0;
                            av_V0Rks = 4.0;
                            av_M0Rks = 6.1;
                            break;
                        case 2:
                            av_NRks = 14.6;
                            av_V0Rks = 7.3;
                            av_M0Rks = 15.0;
                            break;
                        case 3:
                            av_NRks = 14.6;
                            av_V0Rks = 7.3;
                            av_M0Rks = 15.0;
                            break;
                        case 4:
                            av_NRks = 20.2;
                            av_V0Rks = 10.1;
                            av_M0Rks = 30.0;
                            break;
                        case 5:
                            av_NRks = 33.7;
                            av_V0Rks = 16.9;
                            av_M0Rks = 52.0;
                            break;
                        case 6:
                            av_NRks = 33.7;
                            av_V0Rks = 16.9;
                            av_M0Rks = 52.0;
                            break;
                        case 7:
                            av_NRks = 62.8;
                            av_V0Rks = 31.3;
                            av_M0Rks = 133.0;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 8:
                            av_NRks = 62.8;
                            av_V0Rks = 31.3;
                            av_M0Rks = 133.0;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 9:
                            av_NRks = 98.0;
                            av_V0Rks = 49.0;
                            av_M0Rks = 259.0;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                    }
                    break;
                // For 560 only id 4 changes a factor: av_gammaMsN drops from 2.0 to 1.5, while
                // av_gammaMsV and av_gammaMsM keep 1.67.
                case 560:
                    av_gammaMsN = 2.0;
                    av_gammaMsV = 1.67;
                    av_gammaMsM = 1.67;
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 10.0;
                            av_V0Rks = 5.0;
                            av_M0Rks = 7.6;
                            break;
                        case 2:
                            av_NRks = 18.3;
                            av_V0Rks = 9.1;
                            av_M0Rks = 19.0;
                            break;
                        case 3:
                            av_NRks = 18.3;
                            av_V0Rks = 9.1;
                            av_M0Rks = 19.0;
                            break;
                        case 4:
                            av_NRks = 20.2;
                            av_V0Rks = 9.6;
                            av_M0Rks = 37.0;
                            av_gammaMsN = 1.5;
                            break;
                        case 5:
                            av_NRks = 42.1;
                            av_V0Rks = 21.1;
                            av_M0Rks = 65.0;
                            break;
                        case 6:
                            av_NRks = 42.1;
                            av_V0Rks = 21.1;
                            av_M0Rks = 65.0;
                            break;
                        case 7:
                            av_NRks = 78.3;
                            av_V0Rks = 39.2;
                            av_M0Rks = 166.0;
                            break;
                        case 8:
                            av_NRks = 78.3;
                            av_V0Rks = 39.2;
                            av_M0Rks = 166.0;
                            break;
                        case 9:
                            av_NRks = 122.4;
                            av_V0Rks = 61.2;
                            av_M0Rks = 324.0;
                            break;
                    }
                    break;
                // For 580, unlike 460 and 560, sizes that share geometry do not always share steel
                // values. Id 2 gets av_NRks 17.6 and id 3 gets 18.3, while id 5 gets 40.2 and id 6
                // gets 42.1. Ids 7 to 9 raise av_gammaMsN and av_gammaMsV to 1.6 and 1.33.
                case 580:
                    av_gammaMsN = 1.5;
                    av_gammaMsV = 1.25;
                    av_gammaMsM = 1.25;
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 10.0;
                            av_V0Rks = 5.0;
                            av_M0Rks = 7.6;
                            break;
                        case 2:
                            av_NRks = 17.6;
                            av_V0Rks = 6.9;
                            av_M0Rks = 19.0;
                            break;
                        case 3:
                            av_NRks = 18.3;
                            av_V0Rks = 6.9;
                            av_M0Rks = 19.0;
                            break;
                        case 4:
                            av_NRks = 20.2;
                            av_V0Rks = 7.2;
                            av_M0Rks = 37.0;
                            break;
                        case 5:
                            av_NRks = 40.2;
                            av_V0Rks = 19.4;
                            av_M0Rks = 65.0;
                            break;
                        case 6:
                            av_NRks = 42.1;
                            av_V0Rks = 21.1;
                            av_M0Rks = 65.0;
                            break;
                        case 7:
                            av_NRks = 67.1;
                            av_V0Rks = 33.5;
                            av_M0Rks = 166.0;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 8:
                            av_NRks = 67.1;
                            av_V0Rks = 33.5;
                            av_M0Rks = 166.0;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 9:
                            av_NRks = 106.4;
                            av_V0Rks = 53.2;
                            av_M0Rks = 324.0;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                    }
                    break;
                // For 880, av_NRks and av_V0Rks for ids 2, 4, 5, 7, 8 and 9 match the 580 values,
                // but av_M0Rks is higher in each of those cases; for example, id 4 gives 60
                // against 37. Ids 7 to 9 again override two of the factors.
                case 880:
                    av_gammaMsN = 1.5;
                    av_gammaMsV = 1.25;
                    av_gammaMsM = 1.25;
                    switch (ankerDimensionId)
                    {
                        // Size 1 under 880 gives av_NRks 15.0, higher than the 10.0 given by 560
                        // and 580, with the same av_V0Rks of 5.0.
                        case 1:
                            av_NRks = 15.0;
                            av_V0Rks = 5.0;
                            av_M0Rks = 12.0;
                            break;
                        case 2:
                            av_NRks = 17.6;
                            av_V0Rks = 6.9;
                            av_M0Rks = 30.0;
                            break;
                        case 3:
                            av_NRks = 19.9;
                            av_V0Rks = 6.9;
                            av_M0Rks = 30.0;
                            break;
                        case 4:
                            av_NRks = 20.2;
                            av_V0Rks = 7.2;
                            av_M0Rks = 60.0;
                            break;
                        case 5:
                            av_NRks = 40.2;
                            av_V0Rks = 19.4;
                            av_M0Rks = 105.0;
                            break;
                        case 6:
                            av_NRks = 43.0;
                            av_V0Rks = 21.5;
                            av_M0Rks = 105.0;
                            break;
                        case 7:
                            av_NRks = 67.1;
                            av_V0Rks = 33.5;
                            av_M0Rks = 266.0;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 8:
                            av_NRks = 67.1;
                            av_V0Rks = 33.5;
                            av_M0Rks = 266.0;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 9:
                            av_NRks = 106.4;
                            av_V0Rks = 53.2;
                            av_M0Rks = 519.0;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                    }
                    break;
                // Strength ids 70 and 80 use stacked case labels, so each geometry pair shares one
                // entry, and neither strength overrides a factor per size.
                case 70:
                    av_gammaMsN = 1.87;
                    av_gammaMsV = 1.56;
                    av_gammaMsM = 1.56;
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 14.1;
                            av_V0Rks = 7.0;
                            av_M0Rks = 11.0;
                            break;
                        case 2:
                        case 3:
                            av_NRks = 23.3;
                            av_V0Rks = 10.6;
                            av_M0Rks = 26.0;
                            break;
                        case 4:
                            av_NRks = 29.4;
                            av_V0Rks = 13.4;
                            av_M0Rks = 52.0;
                            break;
                        case 5:
                        case 6:
                            av_NRks = 50.2;
                            av_V0Rks = 25.1;
                            av_M0Rks = 92.0;
                            break;
                        case 7:
                        case 8:
                            av_NRks = 83.8;
                            av_V0Rks = 41.9;
                            av_M0Rks = 233.0;
                            break;
                        case 9:
                            av_NRks = 133.0;
                            av_V0Rks = 66.5;
                            av_M0Rks = 454.0;
                            break;
                    }
                    break;
                // Compared with 70, strength 80 keeps av_gammaMsN and av_gammaMsV but lowers
                // av_gammaMsM to 1.33. av_NRks and av_V0Rks match 70 for every size except id 1,
                // while av_M0Rks is higher throughout, for example 519 against 454 for id 9.
                case 80:
                    av_gammaMsN = 1.87;
                    av_gammaMsV = 1.56;
                    av_gammaMsM = 1.33;
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_NRks = 17.5;
                            av_V0Rks = 8.7;
                            av_M0Rks = 12.0;
                            break;
                        case 2:
                        case 3:
                            av_NRks = 23.3;
                            av_V0Rks = 10.6;
                            av_M0Rks = 30.0;
                            break;
                        case 4:
                            av_NRks = 29.4;
                            av_V0Rks = 13.4;
                            av_M0Rks = 60.0;
                            break;
                        case 5:
                        case 6:
                            av_NRks = 50.2;
                            av_V0Rks = 25.1;
                            av_M0Rks = 105.0;
                            break;
                        case 7:
                        case 8:
                            av_NRks = 83.8;
                            av_V0Rks = 41.9;
                            av_M0Rks = 266.0;
                            break;
                        case 9:
                            av_NRks = 133.0;
                            av_V0Rks = 66.5;
                            av_M0Rks = 519.0;
                            break;
                    }
                    break;
            }

            // The installation factor depends only on the material split: ids below 500 get 1.2
            // and ids of 500 and above get 1.0, whatever the size.
            if (ankerMaterialId < 500)
            {
                av_gammaInstN = 1.2;
            }
            else
            {
                av_gammaInstN = 1.0;
            }

            // The exponent is set to 0.5 before the switch and only id 3 changes it to 0.3. Every
            // other size, including unlisted ids, therefore gets 0.5.
            av_powPsiC_ucr = 0.5;
            // Each size gets a new one-element list, which replaces the previous list rather than
            // adding to it; an unlisted id leaves the previous list in place. Only id 3 depends on
            // material: 9.0 below 500 and 11.0 at 500 and above.
            switch (ankerDimensionId)
            {
                case 1:
                    av_NRkp_ucr = new List<double> { 8.1 };
                    break;
                case 2:
                    av_NRkp_ucr = new List<double> { 8.1 };
                    break;
                case 3:
                    if (ankerMaterialId < 500)
                    {
                        av_NRkp_ucr = new List<double> { 9.0 };
                    }
                    else
                    {
                        av_NRkp_ucr = new List<double> { 11.0 };
                    }

                    av_powPsiC_ucr = 0.3;
                    break;
                case 4:
                    av_NRkp_ucr = new List<double> { 12.4 };
                    break;
                case 5:
                    av_NRkp_ucr = new List<double> { 17.4 };
                    break;
                case 6:
                    av_NRkp_ucr = new List<double> { 17.4 };
                    break;
                case 7:
                    av_NRkp_ucr = new List<double> { 25.8 };
                    break;
                case 8:
                    av_NRkp_ucr = new List<double> { 25.8 };
                    break;
                case 9:
                    av_NRkp_ucr = new List<double> { 35.2 };
                    break;
            }

            // The splitting value is zero for every size; only the splitting edge distance below
            // varies.
            av_N0RkSp1_std = 0.0;
            // The splitting edge distance repeats av_cmin from the embedment switch for every id
            // from 1 to 9, including the size 1 drop from 95 to 80 for material ids of 500 and
            // above. The two tables hold the same numbers as separate literals, so editing one
            // does not change the other.
            switch (ankerDimensionId)
            {
                case 1:
                    av_ccrSp1_std = 95.0;
                    if (ankerMaterialId >= 500)
                    {
                        av_ccrSp1_std = 80.0;
                    }
                    break;
                case 2:
                    av_ccrSp1_std = 95.0;
                    break;
                case 3:
                    av_ccrSp1_std = 95.0;
                    break;
                case 4:
                    av_ccrSp1_std = 135.0;
                    break;
                case 5:
                    av_ccrSp1_std = 165.0;
                    break;
                case 6:
                    av_ccrSp1_std = 165.0;
                    break;
                case 7:
                    av_ccrSp1_std = 200.0;
                    break;
                case 8:
                    av_ccrSp1_std = 200.0;
                    break;
                case 9:
                    av_ccrSp1_std = 260.0;
                    break;
            }

            // av_k8 is chosen by material first, then by size range. Below 500, ids under 5 get
            // 1.0, id 5 gets 1.5 and larger ids get 2.0. At 500 and above, id 1 gets 1.0, ids 2 to
            // 5 get 1.7 and ids 6 and up get 2.0. Unlike the switches, these ranges also cover ids
            // outside 1 to 9; for example, id 0 gives 1.0 below 500 and 1.7 at 500 and above.
            if (ankerMaterialId < 500)
            {
                if (ankerDimensionId < 5)
                {
                    av_k8 = 1.0;
                }
                else if (ankerDimensionId == 5)
                {
                    av_k8 = 1.5;
                }
                else
                {
                    av_k8 = 2.0;
                }
            } else
            {
                if (ankerDimensionId == 1)
                {
                    av_k8 = 1.0;
                }
                else if (ankerDimensionId < 6)
                {
                    av_k8 = 1.7;
                }
                else
                {
                    av_k8 = 2.0;
                }
            }

            // Both copies must come after the tables they read: av_lf is read through Av_hef after
            // the av_hef switch has run, and av_dnom copies av_d0 from the geometry switch.
            av_lf = Av_hef;
            av_dnom = av_d0;

            // This block runs for design method id 2 whatever the concrete state, so it also runs
            // on the second reference branch when the state is not 0. For any other method the
            // fields set here keep their prior values.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
            {
                // Only ids 1, 2, 3, 4, 5 and 7 are listed. Ids 6, 8 and 9, and any other id, fall
                // to the default, which sets av_F0Rk, av_scr and av_ccr to zero and av_gammaM to
                // 1.5. In every listed case av_ccr is half of av_scr; for example, id 2 gives 180
                // and 90.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_F0Rk = 3.0;
                        av_gammaM = 1.8;
                        av_scr = 130;
                        av_ccr = 65;
                        break;
                    case 2:
                        av_F0Rk = 5.0;
                        av_gammaM = 2.16;
                        av_scr = 180;
                        av_ccr = 90;
                        break;
                    case 3:
                        av_F0Rk = 6.0;
                        av_gammaM = 2.16;
                        av_scr = 210;
                        av_ccr = 105;
                        break;
                    case 4:
                        av_F0Rk = 6.0;
                        av_gammaM = 2.16;
                        av_scr = 170;
                        av_ccr = 85;
                        break;
                    case 5:
                        av_F0Rk = 6.0;
                        av_gammaM = 1.8;
                        av_scr = 170;
                        av_ccr = 85;
                        break;
                    case 7:
                        av_F0Rk = 16.0;
                        av_gammaM = 1.8;
                        av_scr = 400;
                        av_ccr = 200;
                        break;
                    default:
                        av_F0Rk = 0.0;
                        av_gammaM = 1.5;
                        av_scr = 0;
                        av_ccr = 0;
                        break;
                }

                // Each fire list holds four entries. av_M0Rksfi keeps these four zeros because
                // nothing below assigns it, while av_F0Rkfi is assigned again by the switch below.
                av_F0Rkfi = new List<double> { 0.0, 0.0, 0.0, 0.0 };
                av_M0Rksfi = new List<double> { 0.0, 0.0, 0.0, 0.0 };

                // Sets fire values by strength: 460 and 480 have their own tables, and every other
                // strength id uses the default table. Within each table the same sizes as above
                // are listed, and unlisted ids give four zeros with av_scrfi and av_ccrfi at zero.
                // In every listed list the entries never increase from first to last; for example,
                // id 1 under 460 falls through 0.4, 0.35, 0.3 and 0.25.
                switch (ankerFestigkeitId)
                {
                    case 460:
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_F0Rkfi = new List<double> { 0.4, 0.35, 0.3, 0.25 };
                                av_scrfi = 130;
                                av_ccrfi = 65;
                                break;
                            case 2:
                                av_F0Rkfi = new List<double> { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 180;
                                av_ccrfi = 90;
                                break;
                            case 3:
                                av_F0Rkfi = new List<double> { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 210;
                                av_ccrfi = 105;
                                break;
                            case 4:
                                av_F0Rkfi = new List<double> { 0.9, 0.8, 0.6, 0.5 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                break;
                            // av_scrfi and av_ccrfi match av_scr and av_ccr for ids 1 to 4 and 7,
                            // but id 5 uses 200 and 100 here against 170 and 85 above. The same
                            // holds in all three strength tables.
                            case 5:
                                av_F0Rkfi = new List<double> { 1.5, 1.3, 1.1, 0.8 };
                                av_scrfi = 200;
                                av_ccrfi = 100;
                                break;
                            case 7:
                                av_F0Rkfi = new List<double> { 3.1, 2.4, 2.0, 1.6 };
                                av_scrfi = 400;
                                av_ccrfi = 200;
                                break;
                            default:
                                av_F0Rkfi = new List<double> { 0.0, 0.0, 0.0, 0.0 };
                                av_scrfi = 0.0;
                                av_ccrfi = 0.0;
                                break;
                        }
                        break;
                    // The 480 table keeps the same spacing and edge values as 460 and changes only
                    // the four-entry lists. For example, id 4 goes from 0.9, 0.8, 0.6, 0.5 to 1.5,
                    // 1.5, 1.1, 0.9.
                    case 480:
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_F0Rkfi = new List<double> { 0.4, 0.35, 0.3, 0.3 };
                                av_scrfi = 130;
                                av_ccrfi = 65;
                                break;
                            case 2:
                                av_F0Rkfi = new List<double> { 0.9, 0.9, 0.6, 0.5 };
                                av_scrfi = 180;
                                av_ccrfi = 90;
                                break;
                            case 3:
                                av_F0Rkfi = new List<double> { 1.1, 0.9, 0.6, 0.5 };
                                av_scrfi = 210;
                                av_ccrfi = 105;
                                break;
                            case 4:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 1.1, 0.9 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                break;
                            case 5:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 1.5, 1.2 };
                                av_scrfi = 200;
                                av_ccrfi = 100;
                                break;
                            case 7:
                                av_F0Rkfi = new List<double> { 4.0, 4.0, 3.0, 2.4 };
                                av_scrfi = 400;
                                av_ccrfi = 200;
                                break;
                            default:
                                av_F0Rkfi = new List<double> { 0.0, 0.0, 0.0, 0.0 };
                                av_scrfi = 0.0;
                                av_ccrfi = 0.0;
                                break;
                        }
                        break;
                    // Every strength id other than 460 and 480, including 560, 580, 880, 70 and
                    // 80, lands here. For id 5 this table gives the same list as 480: 1.5, 1.5,
                    // 1.5 and 1.2.
                    default:
                        switch (ankerDimensionId)
                        {
                            case 1:
                                av_F0Rkfi = new List<double> { 0.8, 0.8, 0.4, 0.3 };
                                av_scrfi = 130;
                                av_ccrfi = 65;
                                break;
                            case 2:
                                av_F0Rkfi = new List<double> { 0.9, 0.9, 0.9, 0.5 };
                                av_scrfi = 180;
                                av_ccrfi = 90;
                                break;
                            case 3:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 0.9, 0.5 };
                                av_scrfi = 210;
                                av_ccrfi = 105;
                                break;
                            case 4:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 1.5, 1.0 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                break;
                            case 5:
                                av_F0Rkfi = new List<double> { 1.5, 1.5, 1.5, 1.2 };
                                av_scrfi = 200;
                                av_ccrfi = 100;
                                break;
                            case 7:
                                av_F0Rkfi = new List<double> { 4.0, 4.0, 3.7, 2.4 };
                                av_scrfi = 400;
                                av_ccrfi = 200;
                                break;
                            default:
                                av_F0Rkfi = new List<double> { 0.0, 0.0, 0.0, 0.0 };
                                av_scrfi = 0.0;
                                av_ccrfi = 0.0;
                                break;
                        }
                        break;
                }
            }
        }
    }
}
