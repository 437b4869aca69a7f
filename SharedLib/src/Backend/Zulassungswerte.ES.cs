/*
 * Fills the approval data fields of the partial Zulassungswerte class for one anchor, choosing
 * values by the selected design method, AppStatics.firma, ankerDimensionId, ankerMaterialId and
 * ankerFestigkeitId. setES runs one long fixed sequence of switches: approval document strings,
 * installation flags, thread and bore geometry, embedment and minimum spacing/edge/thickness
 * values, then steel resistances and partial factors per strength id, then pull-out, splitting and
 * k8 values, and, for design method Id 2 only, seismic and fire values. Later blocks read fields
 * filled by earlier ones (av_hmin from av_hmin_std, av_h0 from av_hef, av_dnom from av_d0), so the
 * order of the blocks matters. Dimension ids 1 to 9 take the drop-in cases and 10 to 13 the cement
 * mortar cases, and any field that no case touches for the chosen ids keeps the value it held
 * before the call.
 */
using SharedLib.Models;
using SharedLib.Statics;
using System.Collections.Generic;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Takes no arguments and returns nothing. It reads the design method, member thickness and
        /// concrete strength from sharedMainWindow.mainViewModel.InputViewModel, the company from
        /// AppStatics.firma, and the anchor ids from instance fields. It writes only instance
        /// fields, so a field skipped for the chosen ids keeps its earlier value.
        /// </summary>
        private void setES()
        {
            // SelectedBemessungsverfahren must be set before the call, since a null there throws
            // on this first access. Id 2 selects one set of approval documents and, further down,
            // the seismic and fire blocks. Any other Id selects the second set of documents and
            // skips those later blocks.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2) /* Firmen ETAs (bisher nur für ETAs, kommen noch andere?) */
            {
                // AppStatics.firma picks one of three document sets: 1, 3, or anything else
                // through default. Each case writes all four fields (number, assessment document,
                // German and English link), so the four always belong to the same case.
                switch (AppStatics.firma)
                {
                    case 1:
                        av_Nummer = "ETA-10/0258";
                        av_EAD = "EAD 330747-00-0601 (06/2018)";
                        av_NummerUriMKTde = "https://www.supplier.example/fast/600/ZUL_DIBt_ETA_DE_AN_ES_MEHRF_10_0258_211126.pdf";
                        av_NummerUriMKTen = "https://www.supplier-int.example/fast/600/ZUL_DIBt_ETA_EN_AN_ES_MEHRF_10_0258_211126.pdf";
                        break;
                    case 3:
                        av_Nummer = "ETA-05/0161";
                        av_EAD = "EAD 330747-00-0601 (06/2018)";
                        av_NummerUriMKTde = "https://www.dibt.de/pdf_storage/2021/ETA-05!0161(8.06.01-176!21).pdf";
                        av_NummerUriMKTen = "https://www.dibt.de/pdf_storage/2021/ETA-05!0161(8.06.01-176!21)e.pdf";
                        break;
                    // Any firma value other than 1 and 3, zero or negative included, lands here.
                    default:
                        av_Nummer = "ETA-05/0116";
                        av_EAD = "EAD 330747-00-0601 (06/2018)";
                        av_NummerUriMKTde = "https://vendor.example/wp-content/uploads/2024/01/zul_eta_e_red_deu.pdf";
                        av_NummerUriMKTen = "https://vendor.example/wp-content/uploads/2024/01/zul_eta_e_red_eng.pdf";
                        break;
                }
                // These two are set only on the Id 2 path. With any other design method they keep
                // whatever they held before.
                property_Bemessungsverfahren = 1;
                property_fire = true;
                // Ids above 9 are the cement mortar sizes 10 to 13, which set av_fckMin to 12
                // here. Drop-in ids leave av_fckMin untouched on this path.
                if (ankerDimensionId > 9)
                {
                    av_fckMin = 12;
                }
            }
            else
            {
                // Same three-way choice on AppStatics.firma as above, now for the documents used
                // when the design method is not Id 2.
                switch (AppStatics.firma)
                {
                    case 1:
                        av_Nummer = "ETA-10/0257";
                        av_EAD = "EAD 330232-01-0601 (05/2021)";
                        av_NummerUriMKTde = "https://www.supplier.example/fast/600/ETA-10-0257_Schlaganker%20AN_23.11.21_de.pdf";
                        av_NummerUriMKTen = "https://www.supplier-int.example/fast/600/ETA-10-0257_Schlaganker%20AN_23.11.21_en.pdf";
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

            // These installation flags are written on both paths and for every dimension id, so
            // they do not depend on the branch taken above.
            type_DropInAnchor = true;
            property_tieferSetzen = false;
            property_Innengewinde = true;
            av_Montage = 1; // Durchsteckmontage
            // property_steelMehrfach starts as true and may be cleared two lines below. The true
            // must come first, because the clearing line has no else that sets it back.
            property_mehrfach = true;
            property_steelMehrfach = true;
            // Dimension ids 7 and 9 leave property_sizeMehrfach untouched, so it keeps its earlier
            // value; every other id sets it true.
            if (ankerDimensionId != 7 && ankerDimensionId != 9) property_sizeMehrfach = true;
            // The outer if has no braces and governs only the inner if. For id 4 or any id above
            // 9, a material id above 400 clears property_steelMehrfach. Example: id 12 with
            // material 450 gives false, while id 5 with material 450 stays true.
            if (ankerDimensionId == 4 || ankerDimensionId > 9) // M10 und M12 (kein M8)
                if (ankerMaterialId > 400) property_steelMehrfach = false;

            // Geometry is chosen by thread size. Drop-in ids come in pairs: 2 and 3 are M8, 4 and
            // 5 M10, 6 and 7 M12, 8 and 9 M16. An id outside 1 to 13 leaves all seven fields
            // unchanged, along with everything copied from them below.
            switch (ankerDimensionId)
            {
                case 1: // M6x30
                    av_MGewinde = 6;
                    av_SW = 10;
                    av_Mutterhoehe = 5;
                    av_Mutterdurchmesser = 11.05;
                    av_df_vm = 7;
                    av_d0 = 8; // d... beim Zementmörtelanker mit der Hülse (Sieb), beim Betonanker der Schaftdurchmesser direkt
                    av_Tinst = 4; // [Nm] Montagedrehmoment CEB Richtlinie 85/05769
                    break;
                case 2:
                case 3: // M8x...
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_df_vm = 9;
                    av_d0 = 10; // d... beim Zementmörtelanker mit der Hülse (Sieb), beim Betonanker der Schaftdurchmesser direkt
                    av_Tinst = 8; // [Nm] Montagedrehmoment CEB Richtlinie 85/05769
                    break;
                case 4:
                case 5: // M10x...
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8;
                    av_Mutterdurchmesser = 18.9;
                    av_df_vm = 12;
                    av_d0 = 12; // d... beim Zementmörtelanker mit der Hülse (Sieb), beim Betonanker der Schaftdurchmesser direkt 
                    av_Tinst = 15; // [Nm] Montagedrehmoment CEB Richtlinie 85/05769
                    break;
                case 6:
                case 7: // M12x...
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1;
                    av_df_vm = 14;
                    av_d0 = 15; // d... beim Zementmörtelanker mit der Hülse (Sieb), beim Betonanker der Schaftdurchmesser direkt
                    av_Tinst = 35; // [Nm] Montagedrehmoment CEB Richtlinie 85/05769
                    break;
                case 8:
                case 9: // M16x...
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75;
                    av_df_vm = 18;
                    av_d0 = 20; // d... beim Zementmörtelanker mit der Hülse (Sieb), beim Betonanker der Schaftdurchmesser direkt
                    av_Tinst = 60; // [Nm] Montagedrehmoment CEB Richtlinie 85/05769
                    break;
                // Zementmörtelanker
                case 10: // M6
                    av_MGewinde = 6;
                    av_SW = 10;
                    av_Mutterhoehe = 5;
                    av_Mutterdurchmesser = 11.05;
                    av_df_vm = 7;
                    av_d0 = 8; // d... beim Zementmörtelanker mit der Hülse (Sieb), beim Betonanker der Schaftdurchmesser direkt
                    av_Tinst = 4; // [Nm] Montagedrehmoment CEB Richtlinie 85/05769
                    break;
                case 11: // M8
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_df_vm = 9;
                    av_d0 = 10; // d... beim Zementmörtelanker mit der Hülse (Sieb), beim Betonanker der Schaftdurchmesser direkt
                    av_Tinst = 8; // [Nm] Montagedrehmoment CEB Richtlinie 85/05769
                    break;
                case 12: // M10
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8;
                    av_Mutterdurchmesser = 18.9;
                    av_df_vm = 12;
                    av_d0 = 12; // d... beim Zementmörtelanker mit der Hülse (Sieb), beim Betonanker der Schaftdurchmesser direkt 
                    av_Tinst = 15; // [Nm] Montagedrehmoment CEB Richtlinie 85/05769
                    break;
                case 13: // M12
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1;
                    av_df_vm = 14;
                    av_d0 = 15; // d... beim Zementmörtelanker mit der Hülse (Sieb), beim Betonanker der Schaftdurchmesser direkt
                    av_Tinst = 35; // [Nm] Montagedrehmoment CEB Richtlinie 85/05769
                    break;
            }

            // These copies must follow the geometry switch, since they read av_df_vm, av_MGewinde
            // and av_d0 set there. With dimension id 6, av_df becomes 14, av_dA_Anbauteil 12 and
            // av_dA_Bohrloch 15.
            av_df = av_df_vm;
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_d0;
            // getUScheibe and get_As_Gewinde are called only after the thread and bore fields
            // above hold this dimension id's values.
            getUScheibe("DIN_125");
            get_As_Gewinde(); // Annahme: Gewinde enthält Kern
            av_Fi = 1; // Faktor für Temperaturbereich auf 1 setzen, kann bei Hilti noch angepasst werden

            // av_Lig is set per dimension id and is not derived from the thread. The M10 drop-in
            // ids 4 and 5 differ (10 against 11), while the M10 mortar id 12 takes 10. An id
            // outside 1 to 13 keeps its earlier av_Lig.
            switch (ankerDimensionId)
            {
                case 1: // M6x30
                    av_Lig = 7;
                    break;
                case 2: // M8x30
                    av_Lig = 9;
                    break;
                case 3: // M8x40
                    av_Lig = 9;
                    break;
                case 4: // M10x40
                    av_Lig = 10;
                    break;
                case 5: // M10x60
                    av_Lig = 11;
                    break;
                case 6: // M12x50
                    av_Lig = 13;
                    break;
                case 7: // M12x80
                    av_Lig = 13;
                    break;
                case 8: // M16x65
                    av_Lig = 18;
                    break;
                case 9: // M16x80
                    av_Lig = 18;
                    break;
                case 10: // M6
                    av_Lig = 6;
                    break;
                case 11: // M8
                    av_Lig = 8;
                    break;
                case 12: // M10
                    av_Lig = 10;
                    break;
                case 13: // M12
                    av_Lig = 12;
                    break;
            }

            // Embedment depth and minimum thickness, spacing and edge distance per dimension id.
            // Drop-in cases set only av_hmin_std; av_hmin itself is assigned for them after this
            // switch. Some cases change values for material ids of 500 and above.
            switch (ankerDimensionId) // hmin aus Zulassung! Data_Zulassungen.xlsx zu Rate ziehen für die ausliegenden Max-Dicken.
            {
                case 1: // M6x30
                    av_hef = 30;
                    av_hmin_std = 100; //--
                    av_smin = 55; // !
                    av_cmin = 95; // !
                    // For id 1 only, a material id of 500 or more lowers spacing and edge distance
                    // instead of raising the thickness: 55/95 become 50/80.
                    if (ankerMaterialId >= 500) // HCR
                    {
                        av_smin = 50; // !
                        av_cmin = 80; // !
                    }
                    break;
                case 2: // M8x30
                    av_hef = 30;
                    av_hmin_std = 100; // --   
                    av_smin = 60; // !
                    av_cmin = 95; // !
                    break;
                case 3: // M8x40
                    av_hef = 40;
                    av_hmin_std = 100; // --
                    av_smin = 80; // !
                    av_cmin = 95; // !
                    break;
                case 4: // M10x40
                    av_hef = 30;
                    av_hmin_std = 120; // - 
                    av_smin = 100; // !
                    av_cmin = 115; // !
                    break;
                case 5: // M10x60
                    av_hef = 40;
                    av_hmin_std = 120; // -
                    // For id 5, a material id of 500 or more raises av_hmin_std from 120 to 130.
                    // Ids 6 and 7 below do the same from 130 to 140. Spacing and edge distance
                    // stay the same for every material.
                    if (ankerMaterialId >= 500) // HCR
                        av_hmin_std = 130; // !
                    av_smin = 100; // !
                    av_cmin = 135; // !
                    break;
                case 6: // M12x50
                    av_hef = 50;
                    av_hmin_std = 130; // -- 
                    if (ankerMaterialId >= 500) // HCR
                        av_hmin_std = 140; // !
                    av_smin = 120; // !
                    av_cmin = 165; // !
                    break;
                case 7: // M12x80
                    av_hef = 80;
                    av_hmin_std = 130; // --
                    if (ankerMaterialId >= 500) // HCR
                        av_hmin_std = 140; // !
                    av_smin = 120; // !
                    av_cmin = 165; // !
                    break;
                case 8: // M16x65
                    av_hef = 65;
                    av_hmin_std = 160; // - 
                    av_smin = 150; // !
                    av_cmin = 200; // !
                    break;
                case 9: // M16x80
                    av_hef = 80;
                    av_hmin_std = 160; // - 
                    av_smin = 150; // !
                    av_cmin = 200; // !
                    break;
                // Every mortar id uses av_hef 25 and clears property_diameterEinzel. Each picks
                // av_hmin from the member thickness DickehText. Below av_hmin_std of 100, the
                // reduced 80 is used, each size with its own spacing and edge distance for that
                // case.
                case 10: // M6 Zementmörtelanker
                    av_hef = 25;
                    property_diameterEinzel = false;
                    av_hmin_std = 100; // CAST 3G
                    av_hmin_red = 80;
                    // Any thickness below 100 takes the reduced branch, values below 80 included.
                    // For id 10 both branches give spacing 30 and edge distance 60, so only
                    // av_hmin differs.
                    if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                    {
                        av_hmin = av_hmin_red;
                        av_smin = 30;
                        av_cmin = 60;
                    }
                    else
                    {
                        av_hmin = av_hmin_std;
                        av_smin = 30;
                        av_cmin = 60;
                    }
                    break;
                case 11: // M8 Zementmörtelanker
                    av_hef = 25;
                    property_diameterEinzel = false;
                    av_hmin_std = 100; // CAST 3G
                    av_hmin_red = 80;
                    // For id 11 the reduced thickness widens spacing. Thickness 90 gives av_hmin
                    // 80, av_smin 70 and av_cmin 100; thickness 100 or more gives 100, 50 and 100.
                    if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                    {
                        av_hmin = av_hmin_red;
                        av_smin = 70;
                        av_cmin = 100;
                    }
                    else
                    {
                        av_hmin = av_hmin_std;
                        av_smin = 50;
                        av_cmin = 100;
                    }
                    break;
                case 12: // M10 Zementmörtelanker
                    av_hef = 25;
                    property_diameterEinzel = false;
                    av_hmin_std = 100; // CAST 3G
                    av_hmin_red = 80;
                    // Id 12 follows id 11, except that the full-thickness spacing is 60 instead of
                    // 50.
                    if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                    {
                        av_hmin = av_hmin_red;
                        av_smin = 70;
                        av_cmin = 100;
                    }
                    else
                    {
                        av_hmin = av_hmin_std;
                        av_smin = 60;
                        av_cmin = 100;
                    }
                    break;
                case 13: // M12 Zementmörtelanker
                    av_hef = 25;
                    property_diameterEinzel = false;
                    av_hmin_std = 100; // CAST 3G
                    av_hmin_red = 80;
                    // Id 13 is the only mortar size whose edge distance also changes. Thickness 90
                    // gives 80/100/130 for hmin/smin/cmin, and thickness 120 gives 100/100/110.
                    if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                    {
                        av_hmin = av_hmin_red;
                        av_smin = 100;
                        av_cmin = 130;
                    }
                    else
                    {
                        av_hmin = av_hmin_std;
                        av_smin = 100;
                        av_cmin = 110;
                    }
                    break;
            }

            // Drop-in ids never set av_hmin in the switch above, so it is copied from av_hmin_std
            // here, after the material-based raise. Example: id 6 with material 520 gets av_hmin
            // 140. Mortar ids keep their thickness-based choice.
            if (ankerDimensionId < 10) // kein Zamo
                av_hmin = av_hmin_std;

            // Both copies read av_hef after the embedment switch. Id 8 gives av_h0 and av_hefMin
            // 65, and every mortar id gives 25.
            av_h0 = av_hef;
            av_hefMin = av_hef;

            // Steel resistances and partial factors per strength id. Each outer case first sets
            // av_gammaMsN, av_gammaMsV and av_gammaMsM, then its inner switch sets av_NRks,
            // av_V0Rks and av_M0Rks per dimension. A few inner cases then overwrite one or two
            // factors, which works only because they run after the outer assignments. An unlisted
            // strength id changes none of these six fields.
            switch (ankerFestigkeitId) // Festigkeitklassen
            {
                case 460:  // HDG M5 - M10 (ungerissen), HCR M5 - M12 (gerissen)
                    av_gammaMsN = 2.0;
                    av_gammaMsV = 1.67;
                    av_gammaMsM = 1.67;
                    // Mortar ids 10 to 13 get only av_M0Rks here and in the next four strength
                    // cases, so av_NRks and av_V0Rks keep their earlier values for them. Drop-in
                    // ids with the same thread share av_M0Rks; ids 6 and 7, for example, both get
                    // 52.
                    switch (ankerDimensionId)
                    {
                        case 1: // M6x30
                            av_NRks = 8.0; // ungerissen 8,0 / gerissen 9,3
                            av_V0Rks = 4.0; // ungerissen 4,0 / gerissen 5,8
                            av_M0Rks = 6.1;
                            break;
                        case 2: // M8x30
                            av_NRks = 14.6; // ungerissen 11,3 / gerissen 13,1
                            av_V0Rks = 7.3; // ungerissen 8,0 / gerissen 9,2
                            av_M0Rks = 15;
                            break;
                        case 3: // M8x40
                            av_NRks = 14.6; // ungerissen 12,4                                                                               
                            av_V0Rks = 7.3; // ungerissen 9,2 /
                            av_M0Rks = 15;
                            break;
                        case 4: // M10x40                                                                                                 
                            av_NRks = 23.2; // ungerissen 23 / gerissen 21                                                               
                            av_V0Rks = 11.6; // ungerissen 9,2 / gerissen 14,3
                            av_M0Rks = 30;
                            break;
                        case 5: // M10x150                                                                                                
                            av_NRks = 23.2; // ungerissen 18,6 / gerissen 16,8
                            av_V0Rks = 9.6;
                            av_M0Rks = 30;
                            break;
                        case 6: // M12x50                                                                                                 
                            av_NRks = 33.7; // ungerissen 27 / gerissen 23,7                                                             
                            av_V0Rks = 16.8;
                            av_M0Rks = 52;
                            break;
                        case 7: // M12x80                                                                                                
                            av_NRks = 33.7; // ungerissen 28,9 / gerissen 20,4                                                            
                            av_V0Rks = 16.8;
                            av_M0Rks = 52;
                            break;
                        case 8: // M16x65                                                                                                 
                            av_NRks = 62.8; // gerissen 50,2
                            av_V0Rks = 31.3; // 33,5
                            av_M0Rks = 133;
                            break;
                        case 9: // M16x80                                                                                                
                            av_NRks = 62.8; // gerissen 34,9
                            av_V0Rks = 31.3; // gerissen 33,5
                            av_M0Rks = 133;
                            break;
                        case 10: // M6 Zementmörtelanker                                                                                   
                            av_M0Rks = 6.1;
                            break;
                        case 11: // M8 Zementmörtelanker                                                                                   
                            av_M0Rks = 15;
                            break;
                        case 12: // M10 Zementmörtelanker
                            av_M0Rks = 30;
                            break;
                        case 13: // M12 Zementmörtelanker
                            av_M0Rks = 52;
                            break;
                    }
                    break;
                // Strength id 480 uses factors 1.5/1.25/1.25 instead of 460's 2.0/1.67/1.67. Its
                // values for M10 ids 4 and 5 and the av_V0Rks of ids 6 and 7 differ from 460,
                // while ids 1 to 3, 8 and 9 repeat them.
                case 480: // HDG M5 - M10 (ungerissen), HCR M5 - M12 (gerissen)
                    av_gammaMsN = 1.5;
                    av_gammaMsV = 1.25;
                    av_gammaMsM = 1.25;
                    switch (ankerDimensionId)
                    {
                        case 1: // M6x30
                            av_NRks = 8.0; // ungerissen 8,0 / gerissen 9,3
                            av_V0Rks = 4.0; // ungerissen 4,0 / gerissen 5,8
                            av_M0Rks = 6.1;
                            break;
                        case 2: // M8x30
                            av_NRks = 14.6; // ungerissen 11,3 / gerissen 13,1
                            av_V0Rks = 7.3; // ungerissen 8,0 / gerissen 9,2
                            av_M0Rks = 15;
                            break;
                        case 3: // M8x40
                            av_NRks = 14.6; // ungerissen 12,4
                            av_V0Rks = 7.3; // ungerissen 9,2 /
                            av_M0Rks = 15;
                            break;
                        case 4: // M10x40                                                                                                 
                            av_NRks = 18.0; // ungerissen 23 / gerissen 21                                                               
                            av_V0Rks = 10.1; // ungerissen 9,2 / gerissen 14,3
                            av_M0Rks = 30;
                            break;
                        case 5: // M10x150                                                                                                
                            av_NRks = 20.2; // ungerissen 18,6 / gerissen 16,8                                                            
                            av_V0Rks = 10.1;
                            av_M0Rks = 30;
                            break;
                        case 6: // M12x50                                                                                                 
                            av_NRks = 33.7; // ungerissen 27 / gerissen 23,7                                                             
                            av_V0Rks = 16.9;
                            av_M0Rks = 52;
                            break;
                        case 7: // M12x80                                                                                                
                            av_NRks = 33.7; // ungerissen 28,9 / gerissen 20,4
                            av_V0Rks = 16.9;
                            av_M0Rks = 52;
                            break;
                        case 8: // M16x65                                                                                                 
                            av_NRks = 62.8; // gerissen 50,2
                            av_V0Rks = 31.3; // 33,5
                            av_M0Rks = 133;
                            // The M16 ids raise av_gammaMsN to 1.6 and av_gammaMsV to 1.33.
                            // av_gammaMsM keeps the 1.25 set by the outer case.
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 9: // M16x80                                                                                                
                            av_NRks = 62.8; // gerissen 34,9
                            av_V0Rks = 31.3; // gerissen 33,5
                            av_M0Rks = 133;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 10: // M6 Zementmörtelanker
                            av_M0Rks = 6.1;
                            break;
                        case 11: // M8 Zementmörtelanker
                            av_M0Rks = 15;
                            break;
                        case 12: // M10 Zementmörtelanker
                            av_M0Rks = 30;
                            break;
                        case 13: // M12 Zementmörtelanker
                            av_M0Rks = 52;
                            break;
                    }
                    break;
                case 560: // HCR M5 - M12
                    av_gammaMsN = 2.0;
                    av_gammaMsV = 1.67;
                    av_gammaMsM = 1.67;
                    switch (ankerDimensionId)
                    {
                        case 1: // M6x30
                            av_NRks = 10.0; // ungerissen 10,0 / gerissen 10,0
                            av_V0Rks = 5.0; // ungerissen 5,0 / gerissen 5,8
                            av_M0Rks = 7.6;
                            break;
                        case 2: // M8x30
                            av_NRks = 18.3; // geissen 13,4
                            av_V0Rks = 9.1; // gerissen 9,2
                            av_M0Rks = 19;
                            break;
                        case 3: // M8x40
                            av_NRks = 18.3; //  gerissen 14,1
                            av_V0Rks = 9.1; // gerissen 9,2
                            av_M0Rks = 19;
                            break;
                        // Within strength id 560, id 4 lowers two factors to 1.5 and 1.25, while
                        // id 5 below lowers only av_gammaMsN to 1.5. For id 5, av_gammaMsV and
                        // av_gammaMsM stay at the 1.67 set by the outer case.
                        case 4: // M10x40 
                            av_NRks = 18.0; // gerissen 21
                            av_V0Rks = 10.1; // gerissen 14,3
                            av_M0Rks = 37;
                            av_gammaMsN = 1.5;
                            av_gammaMsV = 1.25;
                            break;
                        case 5: // M10x150
                            av_NRks = 20.2;
                            av_V0Rks = 9.6; // gerissen 12,2
                            av_M0Rks = 37;
                            av_gammaMsN = 1.5;
                            break;
                        case 6: // M12x50
                            av_NRks = 42.1; // gerissen 35,8
                            av_V0Rks = 21.1; // gerissen 18,2
                            av_M0Rks = 65;
                            break;
                        case 7: // M12x80
                            av_NRks = 42.1; // gerissen 27,8
                            av_V0Rks = 21.1; // gerissen 19,8
                            av_M0Rks = 65;
                            break;
                        case 8: // M16x65
                            av_NRks = 78.3; // gerissen 56.1
                            av_V0Rks = 39.2; // 41,4
                            av_M0Rks = 166;
                            break;
                        case 9: // M16x80
                            av_NRks = 78.3; // gerissen 38.3
                            av_V0Rks = 39.2; // speziell FBS gerissen 41,4
                            av_M0Rks = 166;
                            break;
                        case 10: // M6 Zementmörtelanker
                            av_M0Rks = 7.6;
                            break;
                        case 11: // M8 Zementmörtelanker
                            av_M0Rks = 19;
                            break;
                        case 12: // M10 Zementmörtelanker
                            av_M0Rks = 37;
                            break;
                        case 13: // M12 Zementmörtelanker
                            av_M0Rks = 65;
                            break;
                    }
                    break;
                // Strength id 580 shares the 1.5/1.25/1.25 factors of 480 and its M16 override to
                // 1.6/1.33. It uses the av_M0Rks values of 560, for example 37 for M10 and 166 for
                // M16.
                case 580: // HCR M5 - M12
                    av_gammaMsN = 1.5;
                    av_gammaMsV = 1.25;
                    av_gammaMsM = 1.25;
                    switch (ankerDimensionId)
                    {
                        case 1: // M6x30
                            av_NRks = 10.0; // ungerissen 10,0 / gerissen 10,0
                            av_V0Rks = 5.0; // ungerissen 5,0 / gerissen 5,8
                            av_M0Rks = 7.6;
                            break;
                        case 2: // M8x30
                            av_NRks = 17.6; // geissen 13,4
                            av_V0Rks = 6.9; // gerissen 9,2
                            av_M0Rks = 19;
                            break;
                        case 3: // M8x40
                            av_NRks = 18.3; //  gerissen 14,1
                            av_V0Rks = 6.9; // gerissen 9,2
                            av_M0Rks = 19;
                            break;
                        case 4: // M10x40 
                            av_NRks = 18.0; // gerissen 21
                            av_V0Rks = 10.1; // gerissen 14,3
                            av_M0Rks = 37;
                            break;
                        case 5: // M10x150
                            av_NRks = 20.2;
                            av_V0Rks = 7.2; // gerissen 12,2
                            av_M0Rks = 37;
                            break;
                        case 6: // M12x50
                            av_NRks = 40.2; // gerissen 35,8
                            av_V0Rks = 19.4; // gerissen 18,2
                            av_M0Rks = 65;
                            break;
                        case 7: // M12x80
                            av_NRks = 42.1; // gerissen 27,8
                            av_V0Rks = 21.1; // gerissen 19,8
                            av_M0Rks = 65;
                            break;
                        case 8: // M16x65
                            av_NRks = 67.1; // gerissen 56.1
                            av_V0Rks = 33.5; // 41,4
                            av_M0Rks = 166;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 9: // M16x80
                            av_NRks = 67.1; // gerissen 38.3
                            av_V0Rks = 33.5; // speziell FBS gerissen 41,4
                            av_M0Rks = 166;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 10: // M6 Zementmörtelanker
                            av_M0Rks = 7.6;
                            break;
                        case 11: // M8 Zementmörtelanker
                            av_M0Rks = 19;
                            break;
                        case 12: // M10 Zementmörtelanker
                            av_M0Rks = 37;
                            break;
                        case 13: // M12 Zementmörtelanker
                            av_M0Rks = 65;
                            break;
                    }
                    break;
                // Strength id 880 keeps the factors and M16 override of 580. Its av_M0Rks values
                // are much higher: M6 goes from 7.6 to 12, M12 from 65 to 105 and M16 from 166 to
                // 266.
                case 880: // HCR M5 - M12
                    av_gammaMsN = 1.5;
                    av_gammaMsV = 1.25;
                    av_gammaMsM = 1.25;
                    switch (ankerDimensionId)
                    {
                        case 1: // M6x30
                            av_NRks = 15.0; // ungerissen 15,0 / gerissen 14,9
                            av_V0Rks = 5.0; // ungerissen 5,0 / gerissen 5,8
                            av_M0Rks = 12;
                            break;
                        case 2: // M8x30
                            av_NRks = 17.6; // geissen 15,4
                            av_V0Rks = 6.9; // gerissen 9,2
                            av_M0Rks = 30;
                            break;
                        case 3: // M8x40
                            av_NRks = 19.9; //  gerissen 21,3
                            av_V0Rks = 6.9; // gerissen 9,2
                            av_M0Rks = 30;
                            break;
                        case 4: // M10x40 
                            av_NRks = 18.0; // gerissen 20,4
                            av_V0Rks = 10.1; // gerissen 14,3
                            av_M0Rks = 59;
                            break;
                        case 5: // M10x150
                            av_NRks = 20.2;
                            av_V0Rks = 7.2; // gerissen 12,2
                            av_M0Rks = 60;
                            break;
                        case 6: // M12x50
                            av_NRks = 40.2; // gerissen 45
                            av_V0Rks = 19.4; // gerissen 18
                            av_M0Rks = 105;
                            break;
                        case 7: // M12x80
                            av_NRks = 43.0; // gerissen 43,3
                            av_V0Rks = 21.5; // gerissen 21,4
                            av_M0Rks = 105;
                            break;
                        case 8: // M16x65
                            av_NRks = 67.1; // gerissen 76,6
                            av_V0Rks = 33.5; // 41,4
                            av_M0Rks = 266;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 9: // M16x80
                            av_NRks = 67.1; // gerissen 67,1
                            av_V0Rks = 33.5; // speziell FBS gerissen 41,4
                            av_M0Rks = 266;
                            av_gammaMsN = 1.6;
                            av_gammaMsV = 1.33;
                            break;
                        case 10: // M6 Zementmörtelanker
                            av_M0Rks = 12;
                            break;
                        case 11: // M8 Zementmörtelanker
                            av_M0Rks = 30;
                            break;
                        case 12: // M10 Zementmörtelanker
                            av_M0Rks = 60;
                            break;
                        case 13: // M12 Zementmörtelanker
                            av_M0Rks = 105;
                            break;
                    }
                    break;
                // Strength ids 70 and 80 group ids 2/3, 6/7 and 8/9 into one case each. They list
                // no case for id 4 or for mortar ids 10 to 13, so those ids get the three factors
                // but keep their earlier resistances.
                case 70:
                    av_gammaMsN = 1.87;
                    av_gammaMsV = 1.56;
                    av_gammaMsM = 1.56;
                    switch (ankerDimensionId)
                    {
                        case 1: // M6x30
                            av_NRks = 14.1;
                            av_V0Rks = 7.0;
                            av_M0Rks = 11;
                            break;
                        case 2: // M8x30
                        case 3: // M8x40 // 2F
                            av_NRks = 23.3;
                            av_V0Rks = 10.6;
                            av_M0Rks = 26; // 80.9 und 84.8
                            break;
                        case 5: // M10x150
                            av_NRks = 29.4;
                            av_V0Rks = 13.4;
                            av_M0Rks = 52;
                            break;
                        case 6: // M12x50
                        case 7: // M12x80 // 2F
                            av_NRks = 50.2;
                            av_V0Rks = 25.1;
                            av_M0Rks = 92;
                            break;
                        case 8: // M16x65
                        case 9: // M16x80 // 2F
                            av_NRks = 83.8;
                            av_V0Rks = 41.9;
                            av_M0Rks = 233;
                            break;
                    }
                    break;
                // Strength id 80 differs from 70 in av_gammaMsM (1.33 instead of 1.56), in the M6
                // resistances, and in higher av_M0Rks, for example 92 to 105 for M12.
                case 80:
                    av_gammaMsN = 1.87;
                    av_gammaMsV = 1.56;
                    av_gammaMsM = 1.33;
                    switch (ankerDimensionId)
                    {
                        case 1: // M6x30
                            av_NRks = 17.5;
                            av_V0Rks = 8.7;
                            av_M0Rks = 12;
                            break;
                        case 2: // M8x30
                        case 3: // M8x40
                            av_NRks = 23.3;
                            av_V0Rks = 10.6;
                            av_M0Rks = 30;
                            break;
                        case 5: // M10x150
                            av_NRks = 29.4;
                            av_V0Rks = 13.4;
                            av_M0Rks = 60;
                            break;
                        case 6: // M12x50
                        case 7: // M12x80
                            av_NRks = 50.2;
                            av_V0Rks = 25.1;
                            av_M0Rks = 105;
                            break;
                        case 8: // M16x65
                        case 9: // M16x80 // 2F
                            av_NRks = 83.8;
                            av_V0Rks = 41.9;
                            av_M0Rks = 266;
                            break;
                    }
                    break;
            }

            // The installation factor depends on the material id alone: below 500 it is 1.2, at
            // 500 and above 1.0.
            if (ankerMaterialId < 500)
                av_gammaInstN = 1.2;
            else
                av_gammaInstN = 1.0;

            // The exponent defaults to 0.5 and only id 3 lowers it to 0.3. The default must come
            // before the switch that overrides it.
            av_powPsiC_ucr = 0.5;

            // Each matched case assigns a new one-element list. Only id 3 depends on material: 9.0
            // below 500, otherwise 11.0. Mortar ids 10 to 13 have no case and keep the earlier
            // list.
            switch (ankerDimensionId)
            {
                case 1: // M6x30                     
                    av_NRkp_ucr = new List<double>() { 8.1 };
                    break;
                case 2: // M8x30
                    av_NRkp_ucr = new List<double>() { 8.1 };
                    break;
                case 3: // M8x40
                    if (ankerMaterialId < 500)
                        av_NRkp_ucr = new List<double>() { 9.0 };
                    else
                        av_NRkp_ucr = new List<double>() { 11.0 };
                    av_powPsiC_ucr = 0.3;
                    break;
                case 4: // M10x40 
                    av_NRkp_ucr = new List<double>() { 8.1 };
                    break;
                case 5: // M10x150
                    av_NRkp_ucr = new List<double>() { 12.4 };
                    break;
                case 6: // M12x50
                    av_NRkp_ucr = new List<double>() { 17.4 };
                    break;
                case 7: // M12x80
                    av_NRkp_ucr = new List<double>() { 17.4 };
                    break;
                case 8: // M16x65
                    av_NRkp_ucr = new List<double>() { 25.8 };
                    break;
                case 9: // M16x80
                    av_NRkp_ucr = new List<double>() { 25.8 };
                    break;
            }

            // av_N0RkSp1_std is reset to zero for every id. av_ccrSp1_std per drop-in id equals
            // the av_cmin set earlier for the same id and material: id 1 gives 95, or 80 from
            // material 500; id 5 gives 135. Mortar ids leave av_ccrSp1_std unchanged.
            av_N0RkSp1_std = 0.0;
            switch (ankerDimensionId)
            {
                case 1: // M6x30
                    av_ccrSp1_std = 95;
                    if (ankerMaterialId >= 500) av_ccrSp1_std = 80;
                    break;
                case 2: // M8x30
                    av_ccrSp1_std = 95;
                    break;
                case 3: // M8x40
                    av_ccrSp1_std = 95;
                    break;
                case 4: // M10x40 
                    av_ccrSp1_std = 115;
                    break;
                case 5: // M10x150
                    av_ccrSp1_std = 135;
                    break;
                case 6: // M12x50
                    av_ccrSp1_std = 165;
                    break;
                case 7: // M12x80
                    av_ccrSp1_std = 165;
                    break;
                case 8: // M16x65
                    av_ccrSp1_std = 200;
                    break;
                case 9: // M16x80
                    av_ccrSp1_std = 200;
                    break;
            }

            // The nested if/else has no braces. The outer else pairs with ankerMaterialId < 500,
            // because the inner chain is already closed by its own else. Below 500: ids up to 5
            // give 1.0, id 6 gives 1.5, higher ids 2.0. From 500: id 1 gives 1.0, ids 2 to 6 give
            // 1.7, higher ids 2.0. Example: id 6 gives 1.5 with material 300 and 1.7 with material
            // 520.
            if (ankerMaterialId < 500)
                if (ankerDimensionId < 6)
                    av_k8 = 1.0;
                else if (ankerDimensionId == 6)
                    av_k8 = 1.5;
                else
                    av_k8 = 2.0;
            else
            if (ankerDimensionId == 1)
                av_k8 = 1.0;
            else if (ankerDimensionId < 7)
                av_k8 = 1.7;
            else
                av_k8 = 2.0;

            // av_lf reads the Av_hef member rather than the av_hef field, and av_dnom copies the
            // bore diameter. Both run after the switches that fill their sources; id 6, for
            // example, gives av_dnom 15.
            av_lf = Av_hef;
            av_dnom = av_d0;

            // Seismic and fire values are written only for design method Id 2. With any other Id,
            // av_F0Rk, av_gammaM, av_scr, av_ccr and all fire fields keep their earlier values.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2) // ETA ASS -> besondere Werte lt Zulassung ETA-10/0257
            {
                // With Fck below 20, only the mortar ids get nonzero values. Every drop-in id
                // falls to default, which sets av_F0Rk, av_scr and av_ccr to 0 and av_gammaM to
                // 1.5.
                if (sharedMainWindow.mainViewModel.InputViewModel.Fck < 20)
                {
                    switch (ankerDimensionId)
                    {
                        // All four mortar ids use spacing 75 and edge distance 38. Only av_F0Rk
                        // steps up, from 2.5 for ids 10 and 11 to 3.5 for ids 12 and 13.
                        case 10: // M6 Zementmörtelanker
                            av_F0Rk = 2.5;
                            av_gammaM = 1.5;
                            av_scr = 70 + 5; // Zementmörtelprobendicke von 35mm -> Werte der ETA + 2*2,5mm    
                            av_ccr = 38;
                            break;
                        case 11: // M8 Zementmörtelanker
                            av_F0Rk = 2.5;
                            av_gammaM = 1.5;
                            av_scr = 70 + 5; // Zementmörtelprobendicke von 35mm -> Werte der ETA + 2*2,5mm      
                            av_ccr = 38;
                            break;
                        case 12: // M10 Zementmörtelanker
                            av_F0Rk = 3.5;
                            av_gammaM = 1.5;
                            av_scr = 70 + 5; // Zementmörtelprobendicke von 35mm -> Werte der ETA + 2*2,5mm      
                            av_ccr = 38;
                            break;
                        case 13: // M12 Zementmörtelanker
                            av_F0Rk = 3.5;
                            av_gammaM = 1.5;
                            av_scr = 70 + 5; // Zementmörtelprobendicke von 35mm -> Werte der ETA + 2*2,5mm      
                            av_ccr = 38;
                            break;
                        default:
                            av_F0Rk = 0.0;
                            av_gammaM = 1.50;
                            av_scr = 0;
                            av_ccr = 0;
                            break;
                    }
                }
                else
                {
                    // From Fck 20 upward the drop-in ids get their own values. av_scr is written
                    // as twice av_ccr in each case; id 4, for example, gives 230 and 115. Ids 7
                    // and 9 have no case and take the zero default.
                    switch (ankerDimensionId)
                    {
                        case 1: // M6
                            av_F0Rk = 3; // [m/s^2], Erdbebenbelastung, Appendix C1  
                            av_gammaM = 1.8; // [-] Teilsicherheitsbeiwert bei Erdbeben (allgemein)
                            av_scr = 2 * 65; // [mm] M6
                            av_ccr = 65; // [mm] M6
                            break;
                        case 2: // M8x30
                            av_F0Rk = 5; // [m/s^2], Erdbebenbelastung, Appendix C1  
                            av_gammaM = 2.16; // [-] Teilsicherheitsbeiwert bei Erdbeben (eta_M)
                            av_scr = 2 * 90; // [mm] M8x30
                            av_ccr = 90; // [mm] M8x30
                            break;
                        case 3: // M8x40
                            av_F0Rk = 6; // [m/s^2], Erdbebenbelastung, Appendix C1  
                            av_gammaM = 2.16; // [-] Teilsicherheitsbeiwert bei Erdbeben (eta_M)
                            av_scr = 2 * 105; // [mm] M8x40
                            av_ccr = 105; // [mm] M8x40
                            break;
                        case 4: // M10x40 
                            av_F0Rk = 6; // [m/s^2], Erdbebenbelastung, Appendix C1  
                            av_gammaM = 2.1; // [-] Teilsicherheitsbeiwert bei Erdbeben (eta_M)
                            av_scr = 2 * 115; // [mm] M10x40
                            av_ccr = 115; // [mm] M10x40
                            break;
                        case 5: // M10x150
                            av_F0Rk = 6; // [m/s^2], Erdbebenbelastung, Appendix C1  
                            av_gammaM = 2.16; // [-] Teilsicherheitsbeiwert bei Erdbeben (eta_M)
                            av_scr = 2 * 85; // [mm] M10x150
                            av_ccr = 85; // [mm] M10x150
                            break;
                        case 6: // M12x50
                            av_F0Rk = 6; // [m/s^2], Erdbebenbelastung, Appendix C1  
                            av_gammaM = 1.8; // [-] Teilsicherheitsbeiwert bei Erdbeben (allgemein)
                            av_scr = 2 * 85; // [mm] M12x50
                            av_ccr = 85; // [mm] M12x50
                            break;
                        case 8: // M16x65
                            av_F0Rk = 16; // [m/s^2], Erdbebenbelastung, Appendix C1  
                            av_gammaM = 1.8; // [-] Teilsicherheitsbeiwert bei Erdbeben (allgemein)
                            av_scr = 2 * 200; // [mm] M16x65
                            av_ccr = 200; // [mm] M16x65
                            break;

                        // Mortar ids here use the same 75/38 as in the low-strength branch but a
                        // higher av_F0Rk; id 12, for example, rises from 3.5 to 4.5.
                        case 10: // M6 Zementmörtelanker
                            av_F0Rk = 3.5;
                            av_gammaM = 1.5;
                            av_scr = 75; // [mm] CAST-M6
                            av_ccr = 38; // [mm] CAST-M6
                            break;
                        case 11: // M8 Zementmörtelanker
                            av_F0Rk = 4;
                            av_gammaM = 1.5;
                            av_scr = 75; // [mm] CAST-M8
                            av_ccr = 38; // [mm] CAST-M8
                            break;
                        case 12: // M10 Zementmörtelanker
                            av_F0Rk = 4.5;
                            av_gammaM = 1.5;
                            av_scr = 75; // [mm] CAST-M10
                            av_ccr = 38; // [mm] CAST-M10
                            break;
                        case 13: // M12 Zementmörtelanker
                            av_F0Rk = 4.5;
                            av_gammaM = 1.5;
                            av_scr = 75; // [mm] CAST-M12
                            av_ccr = 38; // [mm] CAST-M12
                            break;
                        default:
                            av_F0Rk = 0.0;
                            av_gammaM = 1.50;
                            av_scr = 0;
                            av_ccr = 0;
                            break;
                    }
                }
                // Fire
                av_F0Rkfi = new List<double>() { 0, 0, 0, 0 }; // nach 15 - 30 - 60 - 120 - [Minuten]
                // Both fire lists start as four zeros, one entry per duration in the order of the
                // comment. The switches below replace av_F0Rkfi per case, while av_M0Rksfi keeps
                // these zeros in this method.
                av_M0Rksfi = new List<double>() { 0, 0, 0, 0 }; // nach 15 - 30 - 60 - 120 - [Minuten]

                // Fire values by strength id, then by dimension id. Every case, default included,
                // writes all three fire fields, and av_scrfi is always twice av_ccrfi; id 8, for
                // example, gives 400 and 200. Dimension ids without a case, such as 7 and 9, get
                // zeros through default.
                switch (ankerFestigkeitId)
                {
                    case 460:
                        switch (ankerDimensionId)
                        {
                            case 1: // M6                                                                                                                       
                                av_F0Rkfi = new List<double>() { 0.4, 0.35, 0.30, 0.25 };
                                av_scrfi = 130;
                                av_ccrfi = 65;
                                break;
                            case 2: // M8x30
                                av_F0Rkfi = new List<double>() { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 180;
                                av_ccrfi = 90;
                                break;
                            case 3: // M8x40
                                av_F0Rkfi = new List<double>() { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 210;
                                av_ccrfi = 105;
                                break;
                            case 4: // M10x40 
                                av_F0Rkfi = new List<double>() { 0.9, 0.8, 0.6, 0.5 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                break;
                            case 5: // M10x150
                                av_F0Rkfi = new List<double>() { 0.9, 0.8, 0.6, 0.5 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                break;
                            case 6: // M12x50
                                av_F0Rkfi = new List<double>() { 1.5, 1.3, 1.1, 0.8 };
                                av_scrfi = 200;
                                av_ccrfi = 100;
                                break;
                            case 8: // M16x65
                                av_F0Rkfi = new List<double>() { 3.1, 2.4, 2.0, 1.6 };
                                av_scrfi = 400;
                                av_ccrfi = 200;
                                break;

                            // All four mortar ids use fire spacing 100 and edge distance 50. Under
                            // strength id 460, id 10 shares its four values with id 1, and ids 11
                            // to 13 share theirs with id 2.
                            case 10: // M6 Zementmörtelanker                                                                    
                                av_F0Rkfi = new List<double>() { 0.4, 0.35, 0.30, 0.25 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 11: // M8 Zementmörtelanker                                                                   
                                av_F0Rkfi = new List<double>() { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 12: // M10 Zementmörtelanker
                                av_F0Rkfi = new List<double>() { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 13: // M12 Zementmörtelanker
                                av_F0Rkfi = new List<double>() { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            default:
                                av_F0Rkfi = new List<double>() { 0, 0, 0, 0 };
                                av_scrfi = 0;
                                av_ccrfi = 0;
                                break;
                        }
                        break;
                    // Strength id 480 keeps the same fire spacing and edge distances as 460 for
                    // every id, and its mortar lists repeat 460 exactly. Only the drop-in
                    // av_F0Rkfi lists differ; id 3, for example, starts at 1.1 instead of 0.6.
                    case 480:
                        switch (ankerDimensionId)
                        {
                            case 1: // M6                                                                                                                        
                                av_F0Rkfi = new List<double>() { 0.4, 0.35, 0.30, 0.30 };
                                av_scrfi = 130;
                                av_ccrfi = 65;
                                break;
                            case 2: // M8x30
                                av_F0Rkfi = new List<double>() { 0.9, 0.9, 0.6, 0.5 };
                                av_scrfi = 180;
                                av_ccrfi = 90;
                                break;
                            case 3: // M8x40
                                av_F0Rkfi = new List<double>() { 1.1, 0.9, 0.6, 0.5 };
                                av_scrfi = 210;
                                av_ccrfi = 105;
                                break;
                            case 4: // M10x40 
                                av_F0Rkfi = new List<double>() { 0.9, 0.9, 0.9, 0.7 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                break;
                            case 5: // M10x150
                                av_F0Rkfi = new List<double>() { 1.5, 1.5, 1.1, 0.9 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                break;
                            case 6: // M12x50
                                av_F0Rkfi = new List<double>() { 1.5, 1.5, 1.5, 1.2 };
                                av_scrfi = 200;
                                av_ccrfi = 100;
                                break;
                            case 8: // M16x65
                                av_F0Rkfi = new List<double>() { 4, 4, 3.0, 2.4 };
                                av_scrfi = 400;
                                av_ccrfi = 200;
                                break;

                            case 10: // M6 Zementmörtelanker                                                                    
                                av_F0Rkfi = new List<double>() { 0.4, 0.35, 0.30, 0.25 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 11: // M8 Zementmörtelanker                                                                   
                                av_F0Rkfi = new List<double>() { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 12: // M10 Zementmörtelanker
                                av_F0Rkfi = new List<double>() { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 13: // M12 Zementmörtelanker
                                av_F0Rkfi = new List<double>() { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            default:
                                av_F0Rkfi = new List<double>() { 0, 0, 0, 0 };
                                av_scrfi = 0;
                                av_ccrfi = 0;
                                break;
                        }
                        break;
                    // The three strength ids fall through to one shared case, so they get
                    // identical fire values.
                    case 560: // aus gleicher DoP, gleiche Werte wie 580
                    case 580:
                    case 880:
                        switch (ankerDimensionId)
                        {
                            // The drop-in lists here are the highest of the fire tables for
                            // several ids. Id 8, for example, keeps 3.7 at the third duration
                            // where 480 has 3.0.
                            case 1: // M6                                                                                                                      
                                av_F0Rkfi = new List<double>() { 0.8, 0.8, 0.4, 0.3 };
                                av_scrfi = 130;
                                av_ccrfi = 65;
                                break;
                            case 2: // M8x30
                                av_F0Rkfi = new List<double>() { 0.9, 0.9, 0.9, 0.5 };
                                av_scrfi = 180;
                                av_ccrfi = 90;
                                break;
                            case 3: // M8x40
                                av_F0Rkfi = new List<double>() { 1.5, 1.5, 0.9, 0.5 };
                                av_scrfi = 210;
                                av_ccrfi = 105;
                                break;
                            case 4: // M10x40 
                                av_F0Rkfi = new List<double>() { 0.9, 0.9, 0.9, 0.7 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                break;
                            case 5: // M10x150
                                av_F0Rkfi = new List<double>() { 1.5, 1.5, 1.5, 1.0 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                break;
                            case 6: // M12x50
                                av_F0Rkfi = new List<double>() { 1.5, 1.5, 1.5, 1.2 };
                                av_scrfi = 200;
                                av_ccrfi = 100;
                                break;
                            case 8: // M16x65
                                av_F0Rkfi = new List<double>() { 4, 4, 3.7, 2.4 };
                                av_scrfi = 400;
                                av_ccrfi = 200;
                                break;

                            case 10: // M6 Zementmörtelanker                                                                    
                                av_F0Rkfi = new List<double>() { 0.4, 0.35, 0.30, 0.25 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 11: // M8 Zementmörtelanker                                                                   
                                av_F0Rkfi = new List<double>() { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 12: // M10 Zementmörtelanker
                                av_F0Rkfi = new List<double>() { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            case 13: // M12 Zementmörtelanker
                                av_F0Rkfi = new List<double>() { 0.6, 0.6, 0.6, 0.5 };
                                av_scrfi = 100;
                                av_ccrfi = 50;
                                break;
                            default:
                                av_F0Rkfi = new List<double>() { 0, 0, 0, 0 };
                                av_scrfi = 0;
                                av_ccrfi = 0;
                                break;
                        }
                        break;
                    // Any strength id not listed above lands here, 70 and 80 included. This table
                    // repeats the 560/580/880 drop-in values, but it has no case for id 4 or for
                    // the mortar ids, which get zeros through default.
                    default: // 70 + 80
                        switch (ankerDimensionId)
                        {
                            case 1: // M6                                                                                                                        
                                av_F0Rkfi = new List<double>() { 0.8, 0.8, 0.4, 0.3 };
                                av_scrfi = 130;
                                av_ccrfi = 65;
                                break;
                            case 2: // M8x30
                                av_F0Rkfi = new List<double>() { 0.9, 0.9, 0.9, 0.5 };
                                av_scrfi = 180;
                                av_ccrfi = 90;
                                break;
                            case 3: // M8x40
                                av_F0Rkfi = new List<double>() { 1.5, 1.5, 0.9, 0.5 };
                                av_scrfi = 210;
                                av_ccrfi = 105;
                                break;
                            case 5: // M10x150
                                av_F0Rkfi = new List<double>() { 1.5, 1.5, 1.5, 1.0 };
                                av_scrfi = 170;
                                av_ccrfi = 85;
                                break;
                            case 6: // M12x50
                                av_F0Rkfi = new List<double>() { 1.5, 1.5, 1.5, 1.2 };
                                av_scrfi = 200;
                                av_ccrfi = 100;
                                break;
                            case 8: // M16x65
                                av_F0Rkfi = new List<double>() { 4, 4, 3.7, 2.4 };
                                av_scrfi = 400;
                                av_ccrfi = 200;
                                break;
                            default:
                                av_F0Rkfi = new List<double>() { 0, 0, 0, 0 };
                                av_scrfi = 0;
                                av_ccrfi = 0;
                                break;
                        }
                        break;
                }
            }
        }
    } // Zulassungswerte
} // SharedLib
