/*
 * Fills the av_ value fields of the partial class for one anchor. It first picks the reference
 * strings av_Nummer and av_EAD and the German and English document addresses from AppStatics.firma
 * or, if firma is none of 1, 3 or 4, from the selected design procedure, material, size and
 * concrete state. It then loads dimension-dependent thread, torque, depth, distance,
 * partial-factor and resistance values. ankerMaterialId below 400 takes the first table set and
 * any other value takes the second. ankerDimensionId picks the rows, with the IDs grouped in
 * threes ({1,2,13}, {3,4,14} … {11,12,18}) that share one thread size. An ID outside 1–18 matches
 * no case, so the affected fields keep the values they held before the call.
 */
using Microsoft.Office.Interop.Excel;
using SharedLib.Statics;
using System.Collections.Generic;
using System.Windows.Automation.Peers;
using static System.Resources.ResXFileRef;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
    {


        /// <summary>
        /// Zulassungswerte
        /// Berechnungen auf Basis
        /// </summary>
        private void setB()
        {

            // The firma checks are tested first. For firma 1, 3 or 4 the design-procedure
            // condition below is never evaluated, and property_Bemessungsverfahren and
            // property_fire are left as they were.
            if (AppStatics.firma == 1)// Priviro
            {
                av_Nummer = "ETA-22/0726";
                av_EAD = "EAD 330232-01-0601 (05/2021)";
                av_NummerUriMKTde = "https://www.dibt.de/pdf_storage/2023/ETA-22!0726(8.06.01-258!22).pdf";
                av_NummerUriMKTen = "https://www.dibt.de/pdf_storage/2023/ETA-22!0726(8.06.01-258!22)e.pdf";
            }
            else if (AppStatics.firma == 3) // Elteza
            {
                av_Nummer = "ETA-05/0162";
                av_EAD = "EAD 330232-01-0601 (05/2021)";
                av_NummerUriMKTde = "https://www.dibt.de/pdf_storage/2021/ETA-05!0162(8.06.01-356!21).pdf";
                av_NummerUriMKTen = "https://www.dibt.de/pdf_storage/2021/ETA-05!0162(8.06.01-356!21)e.pdf";
            }
            else if (AppStatics.firma == 4) // Dalnono
            {
                av_Nummer = "ETA-07/0247";
                av_EAD = "EAD 330232-01-0601 (05/2021)";
                av_NummerUriMKTde = "https://www.dalnono.com/PDF-Dateien/Druckschriften/Zulassung/ETA_DALNONO_HB-B_12-21-DE.pdf";
                av_NummerUriMKTen = "https://www.dalnono.com/PDF-Dateien/Druckschriften/Zulassung/ETA_DALNONO_HB-B_12-21-EN.pdf";
            }
            else if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2 && ankerMaterialId > 400 && ankerDimensionId < 3 && sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)
            {
                av_Nummer = "ETA-06/0155";
                av_EAD = "EAD 330747-00-0601 (06/2018)";
                av_NummerUriMKTde = "https://selranex.de/wp-content/uploads/2024/01/zul_eta_b_deu_red.pdf";
                av_NummerUriMKTen = "https://selranex.de/wp-content/uploads/2024/01/zul_eta_b_eng_red.pdf";
                // Only this branch assigns these two flags; every other branch of this chain
                // leaves them untouched.
                property_Bemessungsverfahren = 1;
                property_fire = true;
            }
            else
            {
                av_Nummer = "ETA-01/0013";
                av_EAD = "EAD 330232-01-0601 (05/2021)";
                av_NummerUriMKTde = "https://selranex.de/wp-content/uploads/2024/01/zul_eta_B_deu.pdf";
                av_NummerUriMKTen = "https://selranex.de/wp-content/uploads/2024/01/zul_eta_B_eng.pdf";
            }

            // Reset on every call, whatever the firma or material.
            property_AMohneKonterungMoeglich = false;
            // The steel and size flags use the same thresholds as the approval branch above
            // (material above 400, dimension 1 or 2). Within this method they are only ever set to
            // true, never cleared.
            if (AppStatics.firma == 0)
            {
                property_mehrfach = true;
                if (ankerMaterialId > 400) property_steelMehrfach = true;
                if (ankerDimensionId < 3) property_sizeMehrfach = true;
            }
            
            // IDs below 400 take this table set. 400 itself and everything above go to the else
            // branch, so the materials 200 and 300 handled inside this branch are the only named
            // exceptions here.
            if (ankerMaterialId < 400)// StahlZink
            {

                // Each group of three IDs shares one thread row. For example, IDs 3, 4 and 14 all
                // give M8 with av_SW 13, nut height 6.5, nut diameter 14.38, av_d0 8, av_df_vm 9
                // and av_Tinst 15.
                switch (ankerDimensionId)// Schlüsseltabelle ist B10
                {
                    case 1:
                    case 2:
                    case 13:
                        av_MGewinde = 6; av_SW = 10; av_Mutterhoehe = 5; av_Mutterdurchmesser = 11.05; av_d0 = 6; av_df_vm = 7; av_Tinst = 8;
                        // Einschraubmomente
                        break;
                    case 3:
                    case 4:
                    case 14:
                        av_MGewinde = 8; av_SW = 13; av_Mutterhoehe = 6.5; av_Mutterdurchmesser = 14.38; av_d0 = 8; av_df_vm = 9; av_Tinst = 15;
                        break;
                    case 5:
                    case 6:
                    case 15:
                        av_MGewinde = 10; av_SW = 17; av_Mutterhoehe = 8; av_Mutterdurchmesser = 18.9; av_d0 = 10; av_df_vm = 12; av_Tinst = 30;
                        break;
                    case 7:
                    case 8:
                    case 16:
                        av_MGewinde = 12; av_SW = 19; av_Mutterhoehe = 10; av_Mutterdurchmesser = 21.1; av_d0 = 12; av_df_vm = 14; av_Tinst = 50;
                        break;
                    case 9:
                    case 10:
                    case 17:
                        av_MGewinde = 16; av_SW = 24; av_Mutterhoehe = 13; av_Mutterdurchmesser = 26.75; av_d0 = 16; av_df_vm = 18; av_Tinst = 100;
                        break;
                    case 11:
                    case 12:
                    case 18:
                        av_MGewinde = 20; av_SW = 30; av_Mutterhoehe = 16; av_Mutterdurchmesser = 32.95; av_d0 = 20; av_df_vm = 22; av_Tinst = 200;
                        break;
                }

                // Unterlegscheibe
                getUScheibe("DIN_125");

                // Gewinde Spannungsquerschnitt
                get_As_Gewinde();

                // B13 Empirischer Korrekturfaktor in Gl. 5.2 TR 029 fi=1 bei N
                av_Fi = 1;

                // Both copies are taken after the thread table so they follow the chosen size.
                // They are plain double copies, so a later change to av_df_vm does not reach them.
                av_df_dm = av_df_vm;
                av_df = av_df_vm;

                // Materials 200 and 300 overwrite the torque from the table above, which only
                // works because this runs after that switch. For example, dimension 7 first gets
                // av_Tinst 50 and then 40 here, and dimension 11 drops from 200 to 120.
                if (ankerMaterialId == 200 || ankerMaterialId == 300) // EdelstahHcr (neu)
                {
                    switch (ankerDimensionId)
                    {
                        case 1:
                        case 2:
                        case 13:
                            av_Tinst = 5; break;
                        case 3:
                        case 4:
                        case 14:
                            av_Tinst = 15; break;
                        case 5:
                        case 6:
                        case 15:
                            av_Tinst = 30; break;
                        case 7:
                        case 8:
                        case 16:
                            av_Tinst = 40; break;
                        case 9:
                        case 10:
                        case 17:
                            av_Tinst = 90; break;
                        case 11:
                        case 12:
                        case 18:
                            av_Tinst = 120; break;
                    }
                }

                // Gewindedurchmesser
                av_dA_Anbauteil = av_MGewinde;
                av_dA_Bohrloch = av_MGewinde;// für Glas relevant
                // For firma 0 only av_hef and av_hmin_std come from fixed rows, and av_h1 and
                // av_hnom are derived from the thread size. Every other firma value reads all four
                // from fixed rows.
                if (AppStatics.firma == 0)
                {
                    switch (ankerDimensionId)
                    {
                        case 1: av_hef = 30; av_hmin_std = 80; break;
                        case 2: av_hef = 40; av_hmin_std = 100; break;
                        case 13: av_hef = 60; av_hmin_std = 120; break;
                        case 3: av_hef = 35; av_hmin_std = 80; break;
                        case 4: av_hef = 44; av_hmin_std = 100; break;
                        case 14: av_hef = 70; av_hmin_std = 126; break;
                        case 5: av_hef = 42; av_hmin_std = 100; break;
                        case 6: av_hef = 48; av_hmin_std = 100; break;
                        case 15: av_hef = 80; av_hmin_std = 132; break;
                        case 7: av_hef = 50; av_hmin_std = 100; break;
                        case 8: av_hef = 65; av_hmin_std = 130; break;
                        case 16: av_hef = 100; av_hmin_std = 165; break;
                        case 9: av_hef = 64; av_hmin_std = 130; break;
                        case 10: av_hef = 82; av_hmin_std = 170; break;
                        case 17: av_hef = 120; av_hmin_std = 208; break;
                        case 11: av_hef = 78; av_hmin_std = 160; break;
                        case 12: av_hef = 100; av_hmin_std = 200; break;
                        case 18: av_hef = 115; av_hmin_std = 215; break;
                    }
                    // Relies on av_MGewinde from the first switch. For example, dimension 4 is M8
                    // with av_hef 44, giving av_h1 = 44 + 20 = 64 and av_hnom = 44 + 12 = 56. A
                    // thread size other than these six leaves both unchanged.
                    switch (av_MGewinde)
                    {
                        case 6: av_h1 = av_hef + 15; av_hnom = av_hef + 9; break;
                        case 8: av_h1 = av_hef + 20; av_hnom = av_hef + 12; break;
                        case 10: av_h1 = av_hef + 22; av_hnom = av_hef + 14; break;
                        case 12: av_h1 = av_hef + 25; av_hnom = av_hef + 17; break;
                        case 16: av_h1 = av_hef + 28; av_hnom = av_hef + 20; break;
                        case 20: av_h1 = av_hef + 30; av_hnom = av_hef + 21; break;
                    }
                }
                else
                {
                    // Fixed rows. For dimension 4 they give av_h1 65, against 64 from the firma 0
                    // formula, while av_hnom is 56 in both.
                    switch (ankerDimensionId)
                    {
                        case 1: av_hef = 30; av_h1 = 45; av_hnom = 39; av_hmin_std = 80; break;
                        case 2: av_hef = 40; av_h1 = 55; av_hnom = 49; av_hmin_std = 100; break;
                        case 13: av_hef = 60; av_h1 = 75; av_hnom = 69; av_hmin_std = 120; break;
                        case 3: av_hef = 35; av_h1 = 55; av_hnom = 47; av_hmin_std = 80; break;
                        case 4: av_hef = 44; av_h1 = 65; av_hnom = 56; av_hmin_std = 100; break;
                        case 14: av_hef = 70; av_h1 = 91; av_hnom = 82; av_hmin_std = 126; break;
                        case 5: av_hef = 42; av_h1 = 65; av_hnom = 56; av_hmin_std = 100; break;
                        case 6: av_hef = 48; av_h1 = 70; av_hnom = 62; av_hmin_std = 100; break;
                        case 15: av_hef = 80; av_h1 = 102; av_hnom = 94; av_hmin_std = 132; break;
                        case 7: av_hef = 50; av_h1 = 75; av_hnom = 67; av_hmin_std = 100; break;
                        case 8: av_hef = 65; av_h1 = 90; av_hnom = 82; av_hmin_std = 130; break;
                        case 16: av_hef = 100; av_h1 = 125; av_hnom = 117; av_hmin_std = 165; break;
                        case 9: av_hef = 64; av_h1 = 95; av_hnom = 84; av_hmin_std = 130; break;
                        case 10: av_hef = 82; av_h1 = 110; av_hnom = 102; av_hmin_std = 170; break;
                        case 17: av_hef = 120; av_h1 = 148; av_hnom = 140; av_hmin_std = 208; break;
                        case 11: av_hef = 78; av_h1 = 110; av_hnom = 99; av_hmin_std = 160; break;
                        case 12: av_hef = 100; av_h1 = 130; av_hnom = 121; av_hmin_std = 200; break;
                        case 18: av_hef = 115; av_h1 = 145; av_hnom = 136; av_hmin_std = 215; break;
                    }
                }

            // Still inside the material-below-400 branch despite the indentation. It is copied
            // after both depth branches so it matches the row just chosen, while av_hef and
            // av_hmin_std stay as the base values.
            av_hefMin = av_hef;// für Priviro relevant
            av_hmin = av_hmin_std;

                // For each listed ID, av_s equals av_smin and av_c equals av_cmin. Dimensions 7, 9
                // and 11 have their own rows (all four values 100 or 140), separate from the other
                // members of their thread group.
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                    case 13:
                        av_smin = 35; av_c = 40; av_cmin = 40; av_s = 35; break;
                    case 3:
                    case 4:
                    case 14:
                        av_smin = 40; av_c = 45; av_cmin = 45; av_s = 40; break;
                    case 5:
                    case 6:
                    case 15:
                        av_smin = 55; av_c = 65; av_cmin = 65; av_s = 55; break;
                    case 7: // Klebeanker 100, Stahl 95 ??
                        av_smin = 100; av_c = 100; av_cmin = 100; av_s = 100; break;
                    case 8:
                    case 16:
                        av_smin = 75; av_c = 90; av_cmin = 90; av_s = 75; break;
                    case 9: // Klebeanker 130, Stahl 120 ??
                        av_smin = 100; av_c = 100; av_cmin = 100; av_s = 100; break;
                    case 10:
                    case 17:
                        av_smin = 90; av_c = 105; av_cmin = 105; av_s = 90; break;
                    case 11: // Klebeanker 160, Stahl 150 ??
                        av_smin = 140; av_c = 140; av_cmin = 140; av_s = 140; break;
                    case 12:
                    case 18:
                        av_smin = 105; av_c = 125; av_cmin = 125; av_s = 105; break;
                }

                // The base partial factors are set before the table so that the two largest thread
                // groups can overwrite them. Moving these lines after the switch would undo those
                // overrides.
                av_gammaMsN = 1.5;
                av_gammaMsV = 1.25;
                av_gammaMsM = 1.25;

                // Tabelle C1
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                    case 13:
                        // Each row gives av_NRks, av_V0Rks and av_M0Rks for a thread group. For
                        // example, M8 (IDs 3, 4 and 14) gives 15.3, 11 and 23 with the base
                        // factors 1.5, 1.25 and 1.25.
                        av_NRks = 8.7; av_V0Rks = 5; av_M0Rks = 9; break;
                    case 3:
                    case 4:
                    case 14:
                        av_NRks = 15.3; av_V0Rks = 11; av_M0Rks = 23; break;
                    case 5:
                    case 6:
                    case 15:
                        av_NRks = 26; av_V0Rks = 17; av_M0Rks = 45; break;
                    case 7:
                    case 8:
                    case 16:
                        av_NRks = 35; av_V0Rks = 25; av_M0Rks = 78; break;
                    case 9:
                    case 10:
                    case 17:
                        // From the M16 group on, the three factors rise to 1.6, 1.33 and 1.33.
                        av_NRks = 65; av_V0Rks = 44; av_M0Rks = 186; av_gammaMsN = 1.6; av_gammaMsV = 1.33; av_gammaMsM = 1.33; break;
                    case 11:
                    case 12:
                    case 18:
                        av_NRks = 107; av_V0Rks = 69; av_M0Rks = 363; av_gammaMsN = 1.6; av_gammaMsV = 1.33; av_gammaMsM = 1.33; break;
                }

                // Betonausbruch
                av_gammaInstN = 1;
                // These two values are set identically in both material branches.
                av_kucrN = 11;

                // Tabelle C2
                switch (ankerDimensionId)
                {
                    // Each case stores a new one-element list in av_NRkp_ucr together with
                    // av_powPsiC_ucr 0.5, except IDs 9, 10 and 17, which use 0.33. An unlisted ID
                    // keeps the previous list and exponent.
                    case 1:
                        av_NRkp_ucr = new List<double>() { 6.5 }; av_powPsiC_ucr = 0.5; break;
                    case 2:
                        av_NRkp_ucr = new List<double>() { 10 }; av_powPsiC_ucr = 0.5; break;
                    case 13:
                        av_NRkp_ucr = new List<double>() { 10 }; av_powPsiC_ucr = 0.5; break;
                    case 3:
                        av_NRkp_ucr = new List<double>() { 10.2 }; av_powPsiC_ucr = 0.5; break;
                    case 4:
                        av_NRkp_ucr = new List<double>() { 13 }; av_powPsiC_ucr = 0.5; break;
                    case 14:
                        av_NRkp_ucr = new List<double>() { 13 }; av_powPsiC_ucr = 0.5; break;
                    case 5:
                        av_NRkp_ucr = new List<double>() { 13.4 }; av_powPsiC_ucr = 0.5; break;
                    case 6:
                        av_NRkp_ucr = new List<double>() { 16.4 }; av_powPsiC_ucr = 0.5; break;
                    case 15:
                        av_NRkp_ucr = new List<double>() { 16.4 }; av_powPsiC_ucr = 0.5; break;
                    case 7:
                        av_NRkp_ucr = new List<double>() { 17.4 }; av_powPsiC_ucr = 0.5; break;
                    case 8:
                        av_NRkp_ucr = new List<double>() { 25.8 }; av_powPsiC_ucr = 0.5; break;
                    case 16:
                        av_NRkp_ucr = new List<double>() { 26 }; av_powPsiC_ucr = 0.5; break;
                    case 9:
                        av_NRkp_ucr = new List<double>() { 25.2 }; av_powPsiC_ucr = 0.33; break;
                    case 10:
                        av_NRkp_ucr = new List<double>() { 36.5 }; av_powPsiC_ucr = 0.33; break;
                    case 17:
                        av_NRkp_ucr = new List<double>() { 40 }; av_powPsiC_ucr = 0.33; break;
                    case 11:
                        av_NRkp_ucr = new List<double>() { 33.9 }; av_powPsiC_ucr = 0.5; break;
                    case 12:
                        av_NRkp_ucr = new List<double>() { 49.2 }; av_powPsiC_ucr = 0.5; break;
                    case 18:
                        av_NRkp_ucr = new List<double>() { 55 }; av_powPsiC_ucr = 0.5; break;
                }

                // Zero for every size in this branch; only the Sp1 distance varies below.
                av_N0RkSp1_std = 0;

                // ccrSp1
                switch (ankerDimensionId)
                {
                    // Values are per dimension ID rather than per thread group, so members of one
                    // group can differ: 1 gives 90, while 2 and 13 give 80.
                    case 1: av_ccrSp1_std = 90; break;
                    case 2: av_ccrSp1_std = 80; break;
                    case 3: av_ccrSp1_std = 105; break;
                    case 4: av_ccrSp1_std = 110; break;
                    case 5: av_ccrSp1_std = 115; break;
                    case 6: av_ccrSp1_std = 120; break;
                    case 7: av_ccrSp1_std = 120; break;
                    case 8: av_ccrSp1_std = 165; break;
                    case 9: av_ccrSp1_std = 160; break;
                    case 10: av_ccrSp1_std = 205; break;
                    case 11: av_ccrSp1_std = 200; break;
                    case 12: av_ccrSp1_std = 250; break;
                    case 13: av_ccrSp1_std = 80; break;
                    case 14: av_ccrSp1_std = 110; break;
                    case 15: av_ccrSp1_std = 120; break;
                    case 16: av_ccrSp1_std = 165; break;
                    case 17: av_ccrSp1_std = 205; break;
                    case 18: av_ccrSp1_std = 260; break;
                }

                // Anmerkung 11
                switch (ankerDimensionId)
                {
                    // One av_k8 per thread group, from 1 for M6 up to 3.1 for M20.
                    case 1:
                    case 2:
                    case 13:
                        av_k8 = 1; break;
                    case 3:
                    case 4:
                    case 14:
                        av_k8 = 2.3; break;
                    case 5:
                    case 6:
                    case 15:
                        av_k8 = 2.5; break;
                    case 7:
                    case 8:
                    case 16:
                        av_k8 = 2.9; break;
                    case 9:
                    case 10:
                    case 17:
                        av_k8 = 2.8; break;
                    case 11:
                    case 12:
                    case 18:
                        av_k8 = 3.1; break;
                }
                // Copied last, after av_hef and av_d0 have their final values for this branch.
                av_lf = av_hef;
                av_dnom = av_d0;
            }


            else// VA
            {
                // Everything from here on applies to material 400 and above. This flag is set only
                // in this branch.
                property_Spalten2 = true;

                // Uses the same ID grouping as the first table but sets no nut height or nut
                // diameter, and uses torques 6 and 160 for the smallest and largest groups.
                // getUScheibe is called only in the first branch.
                switch (ankerDimensionId)///// Glas: Tabelle C.1
                {
                    case 1:
                    case 2:
                    case 13:
                        av_MGewinde = 6; av_SW = 10; av_d0 = 6; av_df_vm = 7; av_Tinst = 6;
                        break;
                    case 3:
                    case 4:
                    case 14:
                        av_MGewinde = 8; av_SW = 13; av_d0 = 8; av_df_vm = 9; av_Tinst = 15;
                        break;
                    case 5:
                    case 6:
                    case 15:
                        av_MGewinde = 10; av_SW = 17; av_d0 = 10; av_df_vm = 12; av_Tinst = 25;
                        break;
                    case 7:
                    case 8:
                    case 16:
                        av_MGewinde = 12; av_SW = 19; av_d0 = 12; av_df_vm = 14; av_Tinst = 50;
                        break;
                    case 9:
                    case 10:
                    case 17:
                        av_MGewinde = 16; av_SW = 24; av_d0 = 16; av_df_vm = 18; av_Tinst = 100;
                        break;
                    case 11:
                    case 12:
                    case 18:
                        av_MGewinde = 20; av_SW = 30; av_d0 = 20; av_df_vm = 22; av_Tinst = 160;
                        break;
                }

                // Copied after the thread table so both follow the chosen size.
                av_df_dm = av_df_vm;
                av_df = av_df_vm;

                // Gewindedurchmesser
                av_dA_Anbauteil = av_MGewinde;
                av_dA_Bohrloch = av_MGewinde;// für Glas relevant

                // Gewinde Spannungsquerschnitt
                get_As_Gewinde();

                // B13 Empirischer Korrekturfaktor in Gl. 5.2 TR 029 fi=1 bei N
                av_Fi = 1;

                /////// TR 029 bzw. Zulassung Priviro

                if (AppStatics.firma == 0)
                {
                    // As in the first branch, firma 0 reads only av_hef and av_hmin_std per
                    // dimension and derives av_h1 and av_hnom from the thread size below.
                    switch (ankerDimensionId)
                    {
                        case 1: av_hef = 30; av_hmin_std = 80; break;
                        case 2: av_hef = 40; av_hmin_std = 100; break;
                        case 13: av_hef = 60; av_hmin_std = 120; break;
                        case 3: av_hef = 35; av_hmin_std = 80; break;
                        case 4: av_hef = 44; av_hmin_std = 100; break;
                        case 14: av_hef = 70; av_hmin_std = 126; break; //18 in Zulassung, 14 in Excel
                        case 5: av_hef = 42; av_hmin_std = 100; break;
                        case 6: av_hef = 48; av_hmin_std = 100; break;
                        case 15: av_hef = 80; av_hmin_std = 132; break; //18 in Zulassung, 15 in Excel
                        case 7: av_hef = 50; av_hmin_std = 100; break;
                        case 8: av_hef = 65; av_hmin_std = 130; break;
                        case 16: av_hef = 100; av_hmin_std = 165; break;
                        case 9: av_hef = 64; av_hmin_std = 130; break;
                        case 10: av_hef = 80; av_hmin_std = 160; break; // 82/170 in Zulassung, 170 in 15.07, 10 in Excel
                        case 17: av_hef = 120; av_hmin_std = 200; break;   // 18 in Zulassung, 17 in 15.10.05.01 /hmin 208
                        case 11: av_hef = 78; av_hmin_std = 160; break;
                        case 12: av_hef = 100; av_hmin_std = 200; break;
                        case 18: av_hef = 115; av_hmin_std = 215; break;
                    }
                 
                    // For example, dimension 10 is M16 with av_hef 80 here, giving av_h1 = 80 + 28
                    // = 108 and av_hnom = 80 + 20 = 100.
                    switch (av_MGewinde)
                    {   // Zulassung Tabelle C6 - Mindestwert !!! Auf Baustelle immer 1.5 * hnom
                        case 6: av_h1 = av_hef + 15; av_hnom = av_hef + 9; break;
                        case 8: av_h1 = av_hef + 20; av_hnom = av_hef + 12; break;
                        case 10: av_h1 = av_hef + 22; av_hnom = av_hef + 14; break;
                        case 12: av_h1 = av_hef + 25; av_hnom = av_hef + 17; break;
                        case 16: av_h1 = av_hef + 28; av_hnom = av_hef + 20; break;
                        case 20: av_h1 = av_hef + 30; av_hnom = av_hef + 21; break;
                    }

                }

                // TR029 VA
                else
                {
                    // Fixed rows for every firma other than 0. Dimension 10 gives av_h1 110 and
                    // av_hnom 102 here, against 108 and 100 from the firma 0 formulas.
                    switch (ankerDimensionId)
                    {
                        // Tabelle C3 TR029
                        case 1: av_hef = 30; av_h1 = 45; av_hnom = 39; av_hmin_std = 80; break;
                        case 2: av_hef = 40; av_h1 = 55; av_hnom = 49; av_hmin_std = 100; break;
                        case 13: av_hef = 60; av_h1 = 75; av_hnom = 69; av_hmin_std = 120; break;
                        case 3: av_hef = 35; av_h1 = 55; av_hnom = 47; av_hmin_std = 80; break;
                        case 4: av_hef = 44; av_h1 = 65; av_hnom = 56; av_hmin_std = 100; break;
                        case 14: av_hef = 70; av_h1 = 91; av_hnom = 82; av_hmin_std = 126; break;
                        case 5: av_hef = 42; av_h1 = 65; av_hnom = 56; av_hmin_std = 100; break;
                        case 6: av_hef = 48; av_h1 = 70; av_hnom = 62; av_hmin_std = 100; break;
                        case 15: av_hef = 80; av_h1 = 102; av_hnom = 94; av_hmin_std = 132; break;
                        case 7: av_hef = 50; av_h1 = 75; av_hnom = 67; av_hmin_std = 100; break;
                        case 8: av_hef = 65; av_h1 = 90; av_hnom = 82; av_hmin_std = 130; break;
                        case 16: av_hef = 100; av_h1 = 125; av_hnom = 117; av_hmin_std = 165; break;
                        case 9: av_hef = 64; av_h1 = 95; av_hnom = 84; av_hmin_std = 130; break;
                        case 10: av_hef = 80; av_h1 = 110; av_hnom = 102; av_hmin_std = 160; break; // 82/170 in Zulassung, 170 in 15.07
                        case 17: av_hef = 120; av_h1 = 148; av_hnom = 140; av_hmin_std = 200; break; // 18 in Zulassung, 17 in 15.10
                        case 11: av_hef = 78; av_h1 = 110; av_hnom = 99; av_hmin_std = 160; break;
                        case 12: av_hef = 100; av_h1 = 130; av_hnom = 121; av_hmin_std = 200; break;
                        case 18: av_hef = 115; av_h1 = 145; av_hnom = 136; av_hmin_std = 215; break;
                    }
                }
                
                // Taken after both depth branches so it matches the chosen row.
                av_hefMin = av_hef; // für alle Priviro produkte relevant
                av_hmin = av_hmin_std;

                // B14 Art der Kantenbericksichtigung in den Gln. 5 und 24 of TR 029
                // 2=mit Kante c; 1=ohne Kante
                typeCalc_RandAchs = 1;

                // Tabelle C4 - scr sind gleich nmin
                switch (ankerDimensionId)
                {
                    // Unlike the first branch, av_s can exceed av_smin and av_c can exceed av_cmin
                    // here: dimension 4 gives smin 35, s 110, cmin 45 and c 65. The IDs 1, 3, 5,
                    // 7, 9 and 11 keep av_s equal to av_smin and av_c equal to av_cmin.
                    case 1:
                        av_smin = 35; av_c = 40; av_cmin = 40; av_s = 35; break;
                    case 2: // Stahl 35 35 35 60/50
                    case 13:
                        av_smin = 35; av_c = 40; av_cmin = 35; av_s = 60; break;
                    case 3:
                        av_smin = 60; av_c = 60; av_cmin = 60; av_s = 60; break;
                    case 4: // 110
                    case 14: // 60 110 90 160
                        av_smin = 35; av_c = 65; av_cmin = 45; av_s = 110; break;
                    case 5:
                        av_smin = 55; av_c = 65; av_cmin = 65; av_s = 55; break;
                    case 6: // 80
                    case 15:
                        av_smin = 45; av_c = 70; av_cmin = 55; av_s = 80; break;
                    case 7: // Stahl 95/100
                        av_smin = 100; av_c = 100; av_cmin = 100; av_s = 100; break;
                    case 8: // 100
                    case 16:
                        av_smin = 60; av_c = 100; av_cmin = 70; av_s = 100; break;
                    case 9: // Stahl 120/110
                        av_smin = 110; av_c = 110; av_cmin = 110; av_s = 110; break;
                    case 10: // 140 (Stahl 160)
                    case 17: // 80 120 100 200
                        av_smin = 80; av_c = 120; av_cmin = 80; av_s = 140; break;
                    case 11: // Stahl/Klebeanker 150/160
                        av_smin = 140; av_c = 140; av_cmin = 140; av_s = 140; break;
                    case 12: // 180 (stahl 200) / 100 150 150 200
                    case 18:
                        av_smin = 100; av_c = 150; av_cmin = 100; av_s = 180; break;
                }

                // Set before the table for the same reason as in the first branch. Here only the
                // M20 group overwrites them, with 1.68, 1.4 and 1.4.
                av_gammaMsN = 1.5;
                av_gammaMsV = 1.25;
                av_gammaMsM = 1.25;

                // Tabelle C1
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                    case 13:
                        // For example, M8 (IDs 3, 4 and 14) gives av_NRks 18, av_V0Rks 12 and
                        // av_M0Rks 24, each higher than the first branch's 15.3, 11 and 23.
                        av_NRks = 10; av_V0Rks = 7; av_M0Rks = 10; break;
                    case 3:
                    case 4:
                    case 14:
                        av_NRks = 18; av_V0Rks = 12; av_M0Rks = 24; break;
                    case 5:
                    case 6:
                    case 15:
                        av_NRks = 30; av_V0Rks = 19; av_M0Rks = 49; break;
                    case 7:
                    case 8:
                    case 16:
                        av_NRks = 44; av_V0Rks = 27; av_M0Rks = 85; break;
                    case 9:
                    case 10:
                    case 17:
                        av_NRks = 88; av_V0Rks = 50; av_M0Rks = 199; break;
                    case 11:
                    case 12:
                    case 18:
                        av_NRks = 134; av_V0Rks = 86; av_M0Rks = 454; av_gammaMsN = 1.68; av_gammaMsV = 1.4; av_gammaMsM = 1.4; break;
                }

                // Betonausbruch
                av_gammaInstN = 1;
                av_kucrN = 11;

                // Tabelle C2
                av_NRkp_ucr = new List<double>() { 0 };

                // https://www.eota.eu/download?p_file_path=common_files/ead/EAD_330232-01-0601.pdf&inline=true

                switch (ankerDimensionId)
                {
                    // Each case replaces the zero list set just before. For an ID outside 1–18,
                    // av_NRkp_ucr stays that one-element zero list.
                    case 1: av_NRkp_ucr = new List<double>() { 6.5 }; break;
                    case 2: av_NRkp_ucr = new List<double>() { 8 }; break;
                    case 13: av_NRkp_ucr = new List<double>() { 8 }; break;
                    case 3: av_NRkp_ucr = new List<double>() { 9 }; break;
                    case 4: av_NRkp_ucr = new List<double>() { 15 }; break;
                    case 14: av_NRkp_ucr = new List<double>() { 15 }; break;
                    case 5: av_NRkp_ucr = new List<double>() { 12 }; break;
                    case 6: av_NRkp_ucr = new List<double>() { 16.4 }; break;
                    case 15: av_NRkp_ucr = new List<double>() { 16.4 }; break;
                    case 7: av_NRkp_ucr = new List<double>() { 17.4 }; break;
                    case 8: av_NRkp_ucr = new List<double>() { 25 }; break;
                    case 16: av_NRkp_ucr = new List<double>() { 25 }; break;
                    case 9: av_NRkp_ucr = new List<double>() { 25.2 }; break;
                    case 10: av_NRkp_ucr = new List<double>() { 35.2 }; break;// 36.5 in zul.
                    case 17: av_NRkp_ucr = new List<double>() { 42 }; break; // 40 in zul.
                    case 11: av_NRkp_ucr = new List<double>() { 33.9 }; break;
                    case 12: av_NRkp_ucr = new List<double>() { 49.2 }; break;
                    case 18: av_NRkp_ucr = new List<double>() { 60 }; break; // 55 in zul.
                }

                // ccrSp1
                switch (ankerDimensionId)
                {
                    // First pass: the odd IDs 1–11 get a zero av_N0RkSp1_std and their own
                    // distance. Even IDs 2–12 are not listed here and are filled further down.
                    case 1: // Stahlwert 90
                        av_N0RkSp1_std = 0; av_ccrSp1_std = 90; break;
                    case 3: // Stahlwert 105
                        av_N0RkSp1_std = 0; av_ccrSp1_std = 105; break;
                    case 5: // Stahlwert 115
                        av_N0RkSp1_std = 0; av_ccrSp1_std = 115; break;
                    case 7: // Stahlwert 150
                        av_N0RkSp1_std = 0; av_ccrSp1_std = 150; break;
                    case 9: // Stahlwert 160
                        av_N0RkSp1_std = 0; av_ccrSp1_std = 160; break;
                    case 11: // Stahlwert 200
                        av_N0RkSp1_std = 0; av_ccrSp1_std = 200; break;
                }


                // ACHTUNG
                switch (ankerDimensionId)
                {
                    // Second pass for IDs 13–18, with the same pattern of a zero av_N0RkSp1_std
                    // and a fixed distance.
                    case 13: av_N0RkSp1_std = 0; av_ccrSp1_std = 80; break;
                    case 14: av_N0RkSp1_std = 0; av_ccrSp1_std = 110; break;
                    case 15: av_N0RkSp1_std = 0; av_ccrSp1_std = 120; break;
                    case 16: av_N0RkSp1_std = 0; av_ccrSp1_std = 170; break;
                    case 17: av_N0RkSp1_std = 0; av_ccrSp1_std = 205; break;
                    case 18: av_N0RkSp1_std = 0; av_ccrSp1_std = 310; break;
                }

                // The Sp2 pair copies Sp1, so for the odd IDs and for 13–18 both pairs end up
                // equal. This must run before the next switch, whose separate Sp1 and Sp2 values
                // for even IDs this copy would otherwise overwrite.
                av_N0RkSp2_std = av_N0RkSp1_std;
                av_ccrSp2_std = av_ccrSp1_std;

                // Even IDs 2–12 get a nonzero av_N0RkSp1_std and a depth-based av_ccrSp1_std. For
                // example, dimension 2 with av_hef 40 gives av_N0RkSp1_std 6, av_ccrSp1_std = 1.5
                // × 40 = 60, av_N0RkSp2_std 0 and av_ccrSp2_std 80. It depends on av_hef already
                // being set above.
                switch (ankerDimensionId)
                {
                    case 2:
                        av_N0RkSp1_std = 6; av_ccrSp1_std = 1.5 * av_hef; av_N0RkSp2_std = 0; av_ccrSp2_std = 80; break;
                    case 4:
                        av_N0RkSp1_std = 9; av_ccrSp1_std = 1.5 * av_hef; av_N0RkSp2_std = 0; av_ccrSp2_std = 110; break;
                    case 6:
                        av_N0RkSp1_std = 12; av_ccrSp1_std = 1.5 * av_hef; av_N0RkSp2_std = 0; av_ccrSp2_std = 120; break;
                    case 8:
                        av_N0RkSp1_std = 20; av_ccrSp1_std = 1.5 * av_hef; av_N0RkSp2_std = 0; av_ccrSp2_std = 170; break;
                    case 10:
                        av_N0RkSp1_std = 30; av_ccrSp1_std = 1.5 * av_hef; av_N0RkSp2_std = 0; av_ccrSp2_std = 205; break;
                    case 12:
                        av_N0RkSp1_std = 40; av_ccrSp1_std = 1.5 * av_hef; av_N0RkSp2_std = 0; av_ccrSp2_std = 280; break;
                }

                // Anmerkung 11
                switch (ankerDimensionId)
                {
                    // One av_k8 per thread group. Here the M10 and M12 groups share 2.8, and the
                    // values run up to 3.3 for M20.
                    case 1:
                    case 2:
                    case 13:
                        av_k8 = 1; break;
                    case 3:
                    case 4:
                    case 14:
                        av_k8 = 2.3; break;
                    case 5:
                    case 6:
                    case 15:
                        av_k8 = 2.8; break;
                    case 7:
                    case 8:
                    case 16:
                        av_k8 = 2.8; break;
                    case 9:
                    case 10:
                    case 17:
                        av_k8 = 3; break;
                    case 11:
                    case 12:
                    case 18:
                        av_k8 = 3.3; break;
                }
                // Copied after av_hef and av_d0 are final for this branch.
                av_lf = av_hef;
                av_dnom = av_d0;


                /////// Blast

                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
                {

                    // Runs only in the second branch and only for design procedure Id 2. It
                    // overwrites values set above, so it must stay at the end. typeCalc_RandAchs
                    // becomes 0 here instead of the 1 set earlier.
                    typeCalc_RandAchs = 0;

                    //min edge distance and spacing 
                   
                    switch (ankerDimensionId)
                    {
                        // Only dimensions 1 and 2 change torque, av_hmin_std, av_smin and av_cmin;
                        // av_s and av_c keep their earlier table values.
                        case 1:
                        case 2:
                            av_Tinst = 8;
                            av_hmin_std = 80;
                            av_smin = 50;
                            av_cmin = 50;
                            break;
                    }




                    // av_hmin was copied from av_hmin_std earlier, so it is copied again to pick
                    // up the override just above. Without this line, dimension 2 would keep
                    // av_hmin 100 instead of 80.
                    av_hmin = av_hmin_std;// für Priviro relevant


                    switch (ankerDimensionId) //Table C.2
                    {
                        // Dimensions 1 and 2 have rows where av_ccr is half of av_scr and av_F0Rd
                        // is about av_F0Rk divided by av_gammaM (5 / 2.16 ≈ 2.3, 6 / 1.8 ≈ 3.3).
                        // Any other ID gets zero resistances and distances with av_gammaM 1.5.
                        case 1: av_F0Rk = 5; av_F0Rd = 2.3; av_gammaM = 2.16; av_scr = 260; av_ccr = 130; break;
                        case 2: av_F0Rk = 6; av_F0Rd = 3.3; av_gammaM = 1.8; av_scr = 370; av_ccr = 185; break;
                        default: av_F0Rk = 0; av_F0Rd = 0; av_gammaM = 1.5; av_scr = 0; av_ccr = 0; break;
                    }
                    // Both fire lists start as four zeros. Each case below replaces av_F0Rkfi, but
                    // the default case leaves av_M0Rksfi at these zeros.
                    av_F0Rkfi = new List<double>() { 0, 0, 0, 0 };
                    av_M0Rksfi = new List<double>() { 0, 0, 0, 0 };

                    // Dimensions 1 and 2 share one pair of four-value fire lists, and the fire
                    // distances scale with av_hef. For example, dimension 2 with av_hef 40 gives
                    // av_scrfi = 160 and av_ccrfi = 80, while dimension 1 with av_hef 30 gives 120
                    // and 60.
                    switch (ankerDimensionId) //Table C.10, C10.1
                    {
                        case 1:
                        case 2:
                            av_F0Rkfi = new List<double>() { 0.6, 0.5, 0.3, 0.3 };
                            av_M0Rksfi = new List<double>() { 0.5, 0.4, 0.3, 0.2 };
                            av_scrfi = 4 * av_hef;
                            av_ccrfi = 2 * av_hef;
                            break;

                        default:
                            av_F0Rkfi = new List<double>() { 0, 0, 0, 0 };
                            av_scrfi = 0;
                            av_ccrfi = 0;
                            break;
                    }

                }
            }

            
           
        }


    }

}
