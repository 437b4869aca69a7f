/*
 * Fills the approval data of one anchor variant into this Zulassungswerte instance. It reads
 * AppStatics.firma, ankerDimensionId and ankerMaterialId, plus the drilling method, gap-filling
 * flag, member thickness and concrete state from sharedMainWindow.mainViewModel.InputViewModel.
 * setVMZ_IG runs top to bottom and writes the av_ and property_ fields. Its order matters:
 * geometry comes before the derived diameters and the getUScheibe and get_As_Gewinde calls, av_hef
 * comes before av_hefMin and every splitting edge distance built from it, and the standard hmin
 * comes before the thickness check. It also writes mainViewModel.Bohrertyp, so it changes
 * view-model state as well as this object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharedLib.Statics;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
{
        /// <summary>
        /// Dimension ids 1 to 12 have entries in every dimension switch. For any other id, most
        /// switches assign nothing, so those fields keep their earlier values. The exception is the
        /// av_NRkp lists, which get zeros in that case.
        /// </summary>
        private void setVMZ_IG()
        {
            // Only firma 1, 2 and 4 have their own approval number and German and English document
            // links. Every other value, 3 included, takes the default branch. av_EAD has the same
            // text in all four branches.
            switch (AppStatics.firma)
            {
                case 1:
                    av_Nummer = "ETA-10/0260";
                    av_EAD = "EAD 330499-01-0601 (04/2020)";
                    av_NummerUriMKTde = "https://de.supplier-one.example/fast/600/ETA%2010%200260%20deutsch.pdf";
                    av_NummerUriMKTen = "https://www.supplier-one.example/fast/600/ETA%2010%200260%20deutsch.pdf";
                    break;

                case 2:
                    av_Nummer = "ETA-13/0409";
                    av_EAD = "EAD 330499-01-0601 (04/2020)";
                    av_NummerUriMKTde = "https://www.dibt.de/pdf_storage/2023/ETA-13!0409(8.06.01-284!22).pdf";
                    av_NummerUriMKTen = "https://www.dibt.de/pdf_storage/2023/ETA-13!0409(8.06.01-284!22)e.pdf";
                    break;

                case 4:
                    av_Nummer = "ETA-07/0256";
                    av_EAD = "EAD 330499-01-0601 (04/2020)";
                    av_NummerUriMKTde = "https://www.supplier-two.example/PDF-Dateien/Druckschriften/Zulassung/ETA_SUPPLIER_HB-VMZ_12-21-DE.pdf";
                    av_NummerUriMKTen = "https://www.supplier-two.example/PDF-Dateien/Druckschriften/Zulassung/ETA_SUPPLIER_HB-VMZ_12-21-EN.pdf";
                    break;

                default:
                    av_Nummer = "ETA-04/0092";
                    av_EAD = "EAD 330499-01-0601 (04/2020)";
                    av_NummerUriMKTde = "https://www.anchor-maker.example/wp-content/uploads/2024/01/zul_eta_vmz_deu.pdf";
                    av_NummerUriMKTen = "https://www.anchor-maker.example/wp-content/uploads/2024/01/zul_eta_vmz_eng.pdf";

                    break;
            }

            // These flags and av_fckMax do not depend on dimension or firma.
            av_fckMax = 90;
            property_crackedConcrete = true;
            property_withFibres = true;
            property_Innengewinde = true;
            av_Montage = 1;
            //verfügbare Bohrtechniken
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0 && ankerDimensionId <= 2)
            {
                //SDS/Hammerbohren, 6-8mm
                av_Autobohrer = 0;
                sharedMainWindow.mainViewModel.Bohrertyp = 0;
            }
            // av_ReingungsMethode is only ever set to 1 here, either for drilling method Id 2 or
            // for dimensions 11 and 12. If neither test matches, the field keeps its prior value.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 2)
            {//Diamantbohren
                av_ReingungsMethode = 1; //Druckluft und Bürste
            }
            if (ankerDimensionId > 10)
            {
                av_ReingungsMethode = 1; //Druckluft und Bürste
            }

            //Bohrlochreinigung und Verarbeitung
            if (ankerDimensionId < 5)
            {
                // Only dimensions 1 to 4 clear the water-filled hole flag. From dimension 5 upward
                // the flag is not written, so it keeps its earlier state.
                property_wassergefuellteBohrloecher = false;
            }
            property_Diamantbohren = true;
            property_tieferSetzen = false;
            property_gapFilling = true;
            // Maps each dimension id to thread size, hole and nut geometry, with several ids
            // sharing one thread size (for example 7, 8 and 9 are all M12 with a 16 hole). Ids 10
            // and 11 share av_MGewinde 16 but differ in av_dA_Bohrloch (20 vs 22) and av_d0 (22 vs
            // 24).
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                    av_MGewinde = 6;
                    av_dA_Bohrloch = 8;
                    av_SW = 10;
                    av_Mutterhoehe = 5;
                    av_Mutterdurchmesser = 11.05;
                    av_d0 = 10;
                    av_df_vm = 7;
                    av_Tinst = 8;
                    break;

                case 3:
                case 4:
                    av_MGewinde = 8;
                    av_dA_Bohrloch = 10;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_d0 = 12;
                    av_df_vm = 9;
                    av_Tinst = 10;
                    break;

                case 5:
                case 6:
                    av_MGewinde = 10;
                    av_dA_Bohrloch = 12;
                    av_SW = 17;
                    av_Mutterhoehe = 8;
                    av_Mutterdurchmesser = 18.9;
                    av_d0 = 14;
                    av_df_vm = 12;
                    av_Tinst = 15;
                    break;

                case 7:
                case 8:
                case 9:
                    av_MGewinde = 12;
                    av_dA_Bohrloch = 16;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1;
                    av_d0 = 18;
                    av_df_vm = 14;
                    av_Tinst = 25;
                    break;

                case 10:
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_dA_Bohrloch = 20;
                    av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 22;
                    av_df_vm = 18;
                    av_Tinst = 50;
                    break;

                case 11:
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_dA_Bohrloch = 22;
                    av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 24;
                    av_df_vm = 18;
                    av_Tinst = 50;
                    break;

                case 12:
                    av_MGewinde = 20;
                    av_SW = 30;
                    av_dA_Bohrloch = 24;
                    av_Mutterhoehe = 16;
                    av_Mutterdurchmesser = 32.95;
                    av_d0 = 26;
                    av_df_vm = 22;
                    av_Tinst = 80;
                    break;
            }
            // Both copies must come after the geometry switch, or they would take stale values.
            // Example for id 7: av_df becomes 14 and av_dA_Anbauteil becomes 12.
            av_df = av_df_vm;
            av_dA_Anbauteil = av_MGewinde;
            // Chooses the washer table by gap filling. The call comes after the geometry fields
            // are set for the current dimension.
            if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
            {
                getUScheibe("VS"); //für die VMU sind keine normalen U-Scheibe zu verwenden
            }
            else
            {
                getUScheibe("DIN_125");
            }
            // get_As_Gewinde is called once the thread size for this dimension is in place.
            get_As_Gewinde();
            av_Fi = 1;

            // av_Lig follows the same grouping as the geometry switch. For each id 1 to 12 it
            // matches the av_df_vm value set above: 7, 9, 12, 14, 18 and 22 mm by thread size.
            switch (ankerDimensionId)
            {
                case 1:
                    av_Lig = 7;
                    break;

                case 2:
                    av_Lig = 7;
                    break;

                case 3:
                    av_Lig = 9;
                    break;

                case 4:
                    av_Lig = 9;
                    break;

                case 5:
                    av_Lig = 12;
                    break;

                case 6:
                    av_Lig = 12;
                    break;

                case 7:
                    av_Lig = 14;
                    break;

                case 8:
                    av_Lig = 14;
                    break;

                case 9:
                    av_Lig = 14;
                    break;

                case 10:
                    av_Lig = 18;
                    break;

                case 11:
                    av_Lig = 18;
                    break;

                case 12:
                    av_Lig = 22;
                    break;
            }

            // Sets the embedment depths per id. For every listed id, av_h0 is at least av_hnom and
            // av_hnom is at least av_hef; for example, id 5 has 80, 74 and 70. Ids of the same
            // thread size differ only in depth, such as ids 7 to 9 with av_hef 90, 105 and 125.
            switch (ankerDimensionId)
            {
                case 1:
                    av_hef = 40;
                    av_h0 = 42;
                    av_hnom = 41;
                    break;

                case 2:
                    av_hef = 50;
                    av_h0 = 55;
                    av_hnom = 52;
                    break;

                case 3:
                    av_hef = 60;
                    av_h0 = 65;
                    av_hnom = 63;
                    break;

                case 4:
                    av_hef = 75;
                    av_h0 = 80;
                    av_hnom = 78;
                    break;

                case 5:
                    av_hef = 70;
                    av_h0 = 80;
                    av_hnom = 74;
                    break;

                case 6:
                    av_hef = 80;
                    av_h0 = 85;
                    av_hnom = 84;
                    break;

                case 7:
                    av_hef = 90;
                    av_h0 = 98;
                    av_hnom = 94;
                    break;

                case 8:
                    av_hef = 105;
                    av_h0 = 113;
                    av_hnom = 109;
                    break;

                case 9:
                    av_hef = 125;
                    av_h0 = 133;
                    av_hnom = 130;
                    break;

                case 10:
                    av_hef = 115;
                    av_h0 = 120;
                    av_hnom = 120;
                    break;

                case 11:
                    av_hef = 170;
                    av_h0 = 180;
                    av_hnom = 180;
                    break;

                case 12:
                    av_hef = 170;
                    av_h0 = 185;
                    av_hnom = 182;
                    break;
            }
            // av_hefMin equals av_hef, so each id carries one fixed depth.
            av_hefMin = av_hef;

            // Concrete state Id 0 takes the first table and any other Id takes the second. The
            // tables differ only for ids 3 and 4 (40 vs 50), id 6 (spacing 40 and edge 50 vs 55
            // and 55) and id 8 (50 vs 60).
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)// getrissen
            {
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                        av_smin = 40;
                        av_cmin = 40;
                        break;

                    case 3:
                    case 4:
                        // 4 * 10 evaluates to 40 for both spacing and edge.
                        av_smin = 4 * 10;
                        av_cmin = 4 * 10;
                        break;

                    case 5:
                        av_smin = 55;
                        av_cmin = 55;
                        break;

                    case 6:

                        av_smin = 40;
                        av_cmin = 50;
                        break;

                    case 7:
                        av_smin = 50;
                        av_cmin = 50;
                        break;

                    case 8:
                        av_smin = 50;
                        av_cmin = 50;
                        break;

                    case 9:
                        av_smin = 60;
                        av_cmin = 60;
                        break;

                    case 10:
                    case 11:
                    case 12:
                        av_smin = 80;
                        av_cmin = 80;
                        break;
                }
            }
            else //ungerissen
            {
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                        av_smin = 40;
                        av_cmin = 40;
                        break;

                    case 3:
                    case 4:
                        av_smin = 50;
                        av_cmin = 50;
                        break;

                    case 5:
                        av_smin = 55;
                        av_cmin = 55;
                        break;

                    case 6:

                        av_smin = 55;
                        av_cmin = 55;
                        break;

                    case 7:
                        av_smin = 50;
                        av_cmin = 50;
                        break;

                    case 8:
                        av_smin = 60;
                        av_cmin = 60;
                        break;

                    case 9:
                        av_smin = 60;
                        av_cmin = 60;
                        break;

                    case 10:
                    case 11:
                    case 12:
                        av_smin = 80;
                        av_cmin = 80;
                        break;
                }
            }
            // Gives a standard and a reduced minimum thickness per id. av_hminR is only written
            // for ids 9, 11 and 12, so for other ids it keeps its previous value.
            switch (ankerDimensionId)
            {
                case 1:
                case 2:
                    av_hmin_std = 100;
                    av_hmin_red = 80;
                    break;
                case 3:
                    av_hmin_std = 120;
                    av_hmin_red = 100;
                    break;
                case 4:
                    av_hmin_std = 150;
                    av_hmin_red = 110;
                    break;
                case 5:
                    av_hmin_std = 140;
                    av_hmin_red = 110;
                    break;
                case 6:
                    av_hmin_std = 160;
                    av_hmin_red = 110;
                    break;
                case 7:
                    av_hmin_std = 180;
                    av_hmin_red = 130;
                    break;
                case 8:
                    av_hmin_std = 200;
                    av_hmin_red = 150;
                    break;
                case 9:
                    av_hmin_std = 250;
                    av_hmin_red = 160;
                    av_hminR = 170;
                    break;
                case 10:
                    av_hmin_std = 230;
                    av_hmin_red = 160;
                    break;
                case 11:
                case 12:
                    av_hmin_std = 340;
                    av_hmin_red = 220;
                    av_hminR = 230;
                    break;
            }
            // DickehText is compared as a number against the standard minimum. Example for id 4: a
            // thickness of 130 is below 150, so av_hmin becomes the reduced 110. A thickness of
            // 150 or more keeps 150.
            if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
            {
                av_hmin = av_hmin_red;
            }
            else
            {
                av_hmin = av_hmin_std;
            }

            // The three partial factors are fixed for every dimension and material.
            av_gammaMsN = 1.5;
            av_gammaMsV = 1.25;
            av_gammaMsM = 1.25;

            //Zulassungswerte
            if (ankerMaterialId > 100) //A4
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRks = 11;
                        av_V0Rks = 5.5;
                        av_M0Rks = 8.5;
                        break;

                    case 2:
                        av_NRks = 11;
                        av_V0Rks = 5.5;
                        av_M0Rks = 8.5;
                        break;

                    case 3:
                        av_NRks = 19;
                        av_V0Rks = 9.5;
                        av_M0Rks = 21;
                        break;

                    case 4:
                        av_NRks = 21;
                        av_V0Rks = 10;
                        av_M0Rks = 21;
                        break;

                    case 5:
                        av_NRks = 33;
                        av_V0Rks = 16;
                        av_M0Rks = 42;
                        break;

                    case 6:
                        av_NRks = 33;
                        av_V0Rks = 16;
                        av_M0Rks = 42;
                        break;

                    case 7:
                        av_NRks = 47;
                        av_V0Rks = 24;
                        av_M0Rks = 74;
                        break;

                    case 8:
                        av_NRks = 47;
                        av_V0Rks = 24;
                        av_M0Rks = 74;
                        break;

                    case 9:
                        av_NRks = 47;
                        av_V0Rks = 24;
                        av_M0Rks = 74;
                        break;

                    case 10:
                        av_NRks = 65;
                        av_V0Rks = 32;
                        av_M0Rks = 187;
                        break;

                    case 11:
                        av_NRks = 88;
                        av_V0Rks = 44;
                        av_M0Rks = 187;
                        break;

                    case 12:
                        av_NRks = 94;
                        av_V0Rks = 47;
                        av_M0Rks = 365;
                        break;
                }
            }
            else //ZN
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_NRks = 15;
                        av_V0Rks = 8;
                        av_M0Rks = 12;
                        break;

                    case 2:
                        av_NRks = 16;
                        av_V0Rks = 8;
                        av_M0Rks = 12;
                        break;

                    case 3:
                        av_NRks = 19;
                        av_V0Rks = 9.5;
                        av_M0Rks = 30;
                        break;

                    case 4:
                        av_NRks = 29;
                        av_V0Rks = 15;
                        av_M0Rks = 30;
                        break;

                    case 5:
                        av_NRks = 35;
                        av_V0Rks = 18;
                        av_M0Rks = 60;
                        break;

                    case 6:
                        av_NRks = 35;
                        av_V0Rks = 18;
                        av_M0Rks = 60;
                        break;

                    case 7:
                        av_NRks = 67;
                        av_V0Rks = 34;
                        av_M0Rks = 105;
                        break;

                    case 8:
                        av_NRks = 67;
                        av_V0Rks = 34;
                        av_M0Rks = 105;
                        break;

                    case 9:
                        av_NRks = 67;
                        av_V0Rks = 34;
                        av_M0Rks = 105;
                        break;

                    case 10:
                        av_NRks = 52;
                        av_V0Rks = 26;
                        av_M0Rks = 212;
                        break;

                    case 11:
                        av_NRks = 125;
                        av_V0Rks = 63;
                        av_M0Rks = 266;
                        break;

                    case 12:
                        av_NRks = 108;
                        av_V0Rks = 54;
                        av_M0Rks = 519;
                        break;
                }
            }
            // Each temperature list has two entries. Every av_NRkp_ucr and av_NRkp_cr list set
            // below also has two entries.
            av_LTemp = new List<double>() { 50, 72 };
            av_KTemp = new List<double>() { 80, 120 };
            switch (ankerDimensionId)
            {//bei ZN ist es noch eine Annahme, Firmen steht auf ".." und sollte "--" sein
                // In each case the first entry is set for both lists, and for ids 1 to 8 and 10 to
                // 12 the cr value is lower than the ucr one. Id 9 has 68.8 against 48.1 in the
                // first entry and 50 in both lists for the second.
                case 1:
                    av_NRkp_ucr = new List<double>() { 9, 6 };
                    av_NRkp_cr = new List<double>() { 8.7, 5 };
                    break;

                case 2:
                    av_NRkp_ucr = new List<double>() { 17.4, 9 };
                    av_NRkp_cr = new List<double>() { 12.2, 7.5 };
                    break;

                case 3:
                    av_NRkp_ucr = new List<double>() { 22.9, 16 };
                    av_NRkp_cr = new List<double>() { 16, 12 };
                    break;

                case 4:
                    av_NRkp_ucr = new List<double>() { 32, 16 };
                    av_NRkp_cr = new List<double>() { 22.4, 12 };
                    break;

                case 5:
                    av_NRkp_ucr = new List<double>() { 28.8, 16 };
                    av_NRkp_cr = new List<double>() { 20.2, 16 };
                    break;

                case 6:
                    av_NRkp_ucr = new List<double>() { 35.2, 25 };
                    av_NRkp_cr = new List<double>() { 24.6, 20 };
                    break;

                case 7:
                    av_NRkp_ucr = new List<double>() { 42, 25 };
                    av_NRkp_cr = new List<double>() { 29.4, 20 };
                    break;

                case 8:
                    av_NRkp_ucr = new List<double>() { 52.9, 35 };
                    av_NRkp_cr = new List<double>() { 37.1, 30 };
                    break;

                case 9:
                    av_NRkp_ucr = new List<double>() { 68.8, 50 };
                    av_NRkp_cr = new List<double>() { 48.1, 50 };
                    break;

                case 10:
                    av_NRkp_ucr = new List<double>() { 60.7, 40 };
                    av_NRkp_cr = new List<double>() { 42.5, 30 };
                    break;

                case 11:
                    av_NRkp_ucr = new List<double>() { 109, 75 };
                    av_NRkp_cr = new List<double>() { 76.3, 60 };
                    break;

                case 12:
                    av_NRkp_ucr = new List<double>() { 109, 95 };
                    av_NRkp_cr = new List<double>() { 76.3, 75 };
                    break;

                // Unlike the other dimension switches, an unknown id resets both lists to two
                // zeros instead of leaving old lists in place.
                default:
                    av_NRkp_cr = new List<double>() { 0, 0 };
                    av_NRkp_ucr = new List<double>() { 0, 0 };
                    break;
            }

            // Before the switch, the first splitting edge distance is preset to 1.5 times av_hef
            // and the second splitting value to 0, so av_hef must already be set. Example for id 4
            // (hef 75): av_ccrSp1_std is 112.5 and the switch sets av_ccrSp2_std to 3.5 × 75 =
            // 262.5.
            property_Spalten2 = true;
            av_ccrSp1_std = 1.5 * av_hef;
            av_N0RkSp2_std = 0;
            switch (ankerDimensionId)
            {//Zugrand
                case 1:
                    av_N0RkSp1_std = 7.5;
                    av_ccrSp2_std = 3 * av_hef;
                    break;
                case 2:
                    av_N0RkSp1_std = 9;
                    av_ccrSp2_std = 3 * av_hef;
                    break;
                case 3:
                    av_N0RkSp1_std = 16;
                    av_ccrSp2_std = 2.5 * av_hef;
                    break;
                case 4:
                    av_N0RkSp1_std = 20;
                    av_ccrSp2_std = 3.5 * av_hef;
                    break;

                case 5:
                    av_N0RkSp1_std = 20;
                    av_ccrSp2_std = 2.5 * av_hef;
                    break;
                case 6:
                    av_N0RkSp1_std = 35.2;
                    av_ccrSp2_std = 1.5 * av_hef;
                    break;
                case 7:
                    av_N0RkSp1_std = 40;
                    av_ccrSp2_std = 2 * av_hef;
                    break;

                case 8:
                case 9:
                    av_N0RkSp1_std = 50;
                    av_ccrSp2_std = 2 * av_hef;
                    break;

                case 10:
                    av_N0RkSp1_std = 60.7;
                    av_ccrSp2_std = 1.5 * av_hef;
                    break;

                case 11:
                case 12:
                    av_N0RkSp1_std = 109;
                    av_ccrSp2_std = 1.5 * av_hef;
                    break;
            }
            // For concrete state Id 0, the second splitting case is switched off, av_N0RkSp1_std
            // is zeroed and av_ccrSp1_std is raised to the larger of the two edge distances. For
            // id 4 that is max(112.5, 262.5) = 262.5. For id 6 both are 1.5 × 80 = 120, so the
            // value does not change.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)// getrissen
            {
                property_Spalten2 = false;
                av_N0RkSp1_std = 0;
                av_ccrSp1_std = Math.Max(av_ccrSp1_std, av_ccrSp2_std);
            }

            // Repeats the splitting setup for the _min set with the same 1.5 × av_hef preset and
            // its own per-id multipliers.
            av_ccrSp1_min = 1.5 * av_hef;
            av_N0RkSp2_min = 0;
            switch (ankerDimensionId)
            {
                case 1:
                    av_N0RkSp1_min = 7.5;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                // Ids 2 and 10 set av_N0RkSp1_min to 0 and copy the second edge distance into the
                // first inside the switch. For id 2 both become 3.5 × 50 = 175.
                case 2:
                    av_N0RkSp1_min = 0;
                    av_ccrSp2_min = 3.5 * av_hef;
                    av_ccrSp1_min = av_ccrSp2_min;
                    break;
                case 3:
                    av_N0RkSp1_min = 16;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                case 4:
                    av_N0RkSp1_min = 16;
                    av_ccrSp2_min = 3.5 * av_hef;
                    break;
                case 5:
                    av_N0RkSp1_min = 20;
                    av_ccrSp2_min = 3.5 * av_hef;
                    break;
                case 6:
                    av_N0RkSp1_min = 25;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                case 7:
                    av_N0RkSp1_min = 35;
                    av_ccrSp2_min = 2.5 * av_hef;
                    break;
                case 8:
                    av_N0RkSp1_min = 50;
                    av_ccrSp2_min = 2.5 * av_hef;
                    break;
                case 9:
                    av_N0RkSp1_min = 40;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                case 10:
                    av_N0RkSp1_min = 0;
                    av_ccrSp2_min = 2.5 * av_hef;
                    av_ccrSp1_min = av_ccrSp2_min;
                    break;
                // Ids 11 and 12 use a 2.6 multiplier, giving 2.6 × 170 = 442 for both.
                case 11:
                    av_N0RkSp1_min = 75;
                    av_ccrSp2_min = 2.6 * av_hef;
                    break;
                case 12:
                    av_N0RkSp1_min = 109;
                    av_ccrSp2_min = 2.6 * av_hef;
                    break;
            }
            // For concrete state Id 0, both _min splitting values are zeroed and the first edge
            // distance takes the second. This does not touch property_Spalten2, which the earlier
            // block already cleared for that state.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)// getrissen
            {
                av_N0RkSp1_min = 0;
                av_N0RkSp2_min = 0;
                av_ccrSp1_min = av_ccrSp2_min;
            }

            // av_dnom copies av_d0 from the geometry switch, for example 26 for id 12.
            av_k8 = 2;
            av_dnom = av_d0;
            av_lf = Av_hef;
        }



    }
}
