/*
 * Fills the approval-value fields of the partial Zulassungswerte class for three anchor variants,
 * one method per variant. Each method writes fixed table values chosen by ankerDimensionId (in
 * setVMH_IG by av_MGewinde for the bond tables) and by selections read from
 * sharedMainWindow.mainViewModel.InputViewModel. Each method also writes back to the view model,
 * namely Bohrertyp and, in setVMZ_dyn and setVMH_A, GapFilled and GapLLfilled. The order of steps
 * matters because later fields are derived from earlier ones, such as av_df from
 * av_df_vm/av_df_dm, the splitting distances from av_hef, and the seismic copies from the static
 * steel values and partial factors. A field a method does not assign for the selected case keeps
 * whatever value it held before the call.
 */
using System;
using System.Collections.Generic;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Loads values for ankerDimensionId 9, 14 and 18, which the inline comments label M12, M16
        /// and M20. Any other id falls through every size switch, so the size-dependent fields keep
        /// their previous values, except the pullout lists, which are reset to a single zero. The
        /// flags and the factors that do not depend on size are still set.
        /// </summary>
        private void setVMZ_dyn()
        {
            //Zulassungsdaten Klasse
            av_Nummer = "ETA-17/0194";
            av_EAD = "EAD 330250-00-0601 (06/2021)";
            av_NummerUriMKTde = "https://downloads.example/approvals/eta-17-0194_de.pdf";
            av_NummerUriMKTen = "https://downloads.example/approvals/eta-17-0194_en.pdf";
            property_crackedConcrete = true;
            property_gapFilling = true;
            property_seismic = true;
            property_fatigue = true;
            property_fatigueBemI = true;

            // Drilling method Id 0 forces both av_Autobohrer and the shared view model's Bohrertyp
            // to 0.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                sharedMainWindow.mainViewModel.Bohrertyp = 0;
            }
            property_OhneReinigung = false;
            // With the gap recommendation checked, both gap-filled flags are set and then cleared
            // again when AbstandsmontageSelectedItem has an ID above 0; gapDefault stays true in
            // both cases.
            if (sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked)
            {
                gapDefault = true;
                sharedMainWindow.mainViewModel.InputViewModel.GapFilled = true;
                sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
                if (sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID > 0)
                {
                    sharedMainWindow.mainViewModel.InputViewModel.GapFilled = false;
                    sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled = false;
                }
            }
            property_AMKonterungAmBetonMoeglich = false;
            // kopfformId 2 gives av_Montage 2; every other head form gives 0.
            if (kopfformId == 2) av_Montage = 2;
            else av_Montage = 0;
            // Only sizes above 17 (here id 18) set the cleaning method to 1; for ids 9 and 14
            // av_ReingungsMethode is not written and keeps its prior value.
            if (ankerDimensionId > 17) av_ReingungsMethode = 1;
            switch (ankerDimensionId)
            {
                case 9: // for M12
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 18;
                    // Material ids of 500 and above take the lower nut height, e.g. M12 drops from
                    // 18 to 12.5. The washer table further down uses a different cut-off: material
                    // ids above 300.
                    if (ankerMaterialId >= 500) av_Mutterhoehe = 12.5;// PM.150-035
                    av_Mutterdurchmesser = 21.1;
                    av_d0 = 14;
                    av_Tinst = 30;
                    av_tvs = 0;
                    break;
                case 14: // for M16
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_Mutterhoehe = 24;
                    if (ankerMaterialId >= 500) av_Mutterhoehe = 16;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 18;
                    av_Tinst = 50;
                    av_tvs = 0;
                    break;
                case 18: // für M20
                    av_MGewinde = 20;
                    av_SW = 30;
                    av_Mutterhoehe = 30;
                    av_Mutterdurchmesser = 32.95;
                    av_d0 = 24;
                    av_Tinst = 80;
                    av_tvs = 0;
                    break;
            }
            // Called once the thread size and the nut data for the chosen size have been set.
            get_As_Gewinde();
            av_Fi = 1;
            //C25/30-C50/60
            switch (ankerDimensionId)
            {
                // Both clearance-hole tables hold the same diameter per size, and the minimum
                // fixture thickness equals the thread size, e.g. 12 for M12.
                case 9:
                    av_df_vm = 15;
                    av_df_dm = 15;
                    av_tfixmin = 12;
                    break;
                case 14:
                    av_df_vm = 19;
                    av_df_dm = 19;
                    av_tfixmin = 16;
                    break;
                case 18:
                    av_df_vm = 25;
                    av_df_dm = 25;
                    av_tfixmin = 20;
                    break;
            }
            // The reduced minimum fixture thickness is half the standard one: M16 gives 0.5 × 16 =
            // 8.
            av_tfixminred = 0.5 * av_tfixmin;
            // Unterlegscheibe
            if (kopfformId == 1)
            {
                // Head form 1 has its own washer diameters (35, 40, 50). Every other head form
                // uses 36 and 44, cut to 30 and 40 for material ids above 300, and 50 for M20.
                switch (ankerDimensionId)
                {
                    case 9: // for M12
                        av_DurchmesserUScheibe = 35;
                        break;
                    case 14:// for M16
                        av_DurchmesserUScheibe = 40;
                        break;
                    case 18:// für M20
                        av_DurchmesserUScheibe = 50;
                        break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 9: // for M12
                        av_DurchmesserUScheibe = 36;
                        if (ankerMaterialId > 300) av_DurchmesserUScheibe = 30;// PM.150-035
                        break;
                    case 14:// for M16
                        av_DurchmesserUScheibe = 44;
                        if (ankerMaterialId > 300) av_DurchmesserUScheibe = 40;// PM.150-035
                        break;
                    case 18:// für M20
                        av_DurchmesserUScheibe = 50;
                        break;
                }
            }
            // Durchgangsloch
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 1)
            {
                // Montageart Id 1 takes av_df_vm and any other id takes av_df_dm. For these three
                // sizes both hold the same value, so the choice does not change av_df here.
                av_df = av_df_vm;
            }
            else
            {
                av_df = av_df_dm;
            }
            // Durchmesser im Anbauteil
            av_dA_Anbauteil = av_MGewinde;//18.05.2021: Änderung, da Durchgangsbohrung kleiner ist, als gewünschtes Gewinde
            av_dA_Bohrloch = av_MGewinde;
            switch (ankerDimensionId)
            {
                case 9: // for M12
                    // The drill-hole depth exceeds the embedment depth by 5 for M12 and M16 and by
                    // 10 for M20.
                    av_hef = 100;
                    av_h0 = 105;
                    break;
                case 14: // for M16
                    av_hef = 125;
                    av_h0 = 130;
                    break;
                case 18: // für M20
                    av_hef = 170;
                    av_h0 = 180;
                    break;
            }
            // Because av_hefMin equals av_hef, this variant has a single embedment depth, e.g. 125
            // for M16.
            av_hefMin = av_hef;
            // Achsabstände und Randabstände und Mindestbauteildicke
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)
            {
                switch (ankerDimensionId)
                {
                    case 9: // for M12
                        av_smin = 50;
                        av_cmin = 50;
                        av_cmin1 = 70;
                        break;
                    case 14:// for M16
                        av_smin = 60;
                        av_cmin = 60;
                        av_cmin1 = 80;
                        break;
                    case 18:// für M20
                        av_smin = 80;
                        av_cmin = 80;
                        av_cmin1 = 110;
                        break;
                }
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 9: // for M12
                        av_smin = 80;
                        av_cmin = 75;
                        break;
                    case 14:// for M16
                        av_smin = 60;
                        av_cmin = 80;
                        break;
                    case 18:// für M20
                        av_smin = 80;
                        av_cmin = 110;
                        break;
                }
            }
            switch (ankerDimensionId)
            {
                case 9: // for M12
                    // The standard minimum thickness is twice av_hef (200 = 2 × 100, 250 = 2 ×
                    // 125, 340 = 2 × 170).
                    av_hmin_std = 200;
                    av_hmin_red = 130;
                    break;
                case 14:// for M16
                    av_hmin_std = 250;
                    av_hmin_red = 160;
                    break;
                case 18:// für M20
                    av_hmin_std = 340;
                    av_hmin_red = 220;
                    break;
            }
            // The entered member thickness decides which minimum applies. For M12, an input of 150
            // is below 200, so av_hmin becomes the reduced 130; an input of 200 or more keeps 200.
            if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
            { av_hmin = av_hmin_red; }
            else av_hmin = av_hmin_std;

            //Stahlversagen
            av_gammaMsN = 1.5;
            av_gammaMsV = 1.25;
            av_gammaMsM = 1.25;
            switch (ankerDimensionId)
            {
                case 9: // for M12
                    av_NRks = 57;
                    av_V0Rks = 34;
                    av_M0Rks = 105;
                    break;
                case 14: // for M16
                    av_NRks = 111;
                    av_V0Rks = 63;
                    av_M0Rks = 266;
                    break;
                case 18: // für M20
                    av_NRks = 188;
                    av_V0Rks = 149;
                    av_M0Rks = 519;
                    break;
            }

            //Pullout
            av_LTemp = new List<double>() { 50d };
            av_KTemp = new List<double>() { 80d };
            //NRkp

            av_NRkp_cr = new List<double>() { 0 };
            av_NRkp_ucr = new List<double>() { 0 };
            switch (ankerDimensionId)
            {
                case 9: // for M12
                    av_NRkp_ucr = new List<double>() { 49.2 }; //0.8*61.5
                    av_NRkp_cr = new List<double>() { 34.4 };
                    break;
                case 14: // for M16
                    av_NRkp_ucr = new List<double>() { 68.8 }; //0.8*86.0
                    av_NRkp_cr = new List<double>() { 48.1 };
                    break;
                case 18: // für M20
                    av_NRkp_ucr = new List<double>() { 109 }; //0.8*136.7
                    av_NRkp_cr = new List<double>() { 76.3 };
                    break;
            }
            // Betonausbruch
            property_Spalten2 = true;
            // The first standard splitting edge distance is 1.5 × hef, e.g. M12: 1.5 × 100 = 150,
            // while the second is 2 × 100 = 200.
            av_ccrSp1_std = 1.5 * av_hef;
            av_N0RkSp2_std = 0;
            switch (ankerDimensionId)
            {
                case 9: // for M12
                    av_N0RkSp1_std = 40;
                    av_ccrSp2_std = 2 * av_hef;
                    break;
                case 14: // for M16
                    av_N0RkSp1_std = 50;
                    av_ccrSp2_std = 2 * av_hef;
                    break;
                case 18: // für M20
                    av_N0RkSp1_std = 109;
                    av_ccrSp2_std = 1.5 * av_hef;
                    break;
            }
            av_ccrSp1_min = 1.5 * av_hef;
            av_N0RkSp2_min = 0;
            switch (ankerDimensionId)
            {
                case 9: // for M12
                    av_N0RkSp1_min = 30;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                case 14: // for M16
                    av_N0RkSp1_min = 40;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                case 18: // für M20
                    av_N0RkSp1_min = 75;
                    av_ccrSp2_min = 2.6 * av_hef;
                    break;
            }
            // For concrete state Id 0 the second splitting check is switched off, the first
            // resistances are zeroed, and each first edge distance takes the larger of its pair.
            // For M12 that gives max(150, 200) = 200 for the _std pair and max(150, 300) = 300 for
            // the _min pair.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)
            {
                property_Spalten2 = false;
                av_N0RkSp1_std = 0;
                av_ccrSp1_std = Math.Max(av_ccrSp1_std, av_ccrSp2_std);
                av_N0RkSp1_min = 0;
                av_ccrSp1_min = Math.Max(av_ccrSp1_min, av_ccrSp2_min);
            }
            // Querbelastung
            av_k8 = 2;
            // The nominal diameter equals the drill diameter, e.g. 18 for M16. av_lf is read
            // through the Av_hef member, not through the av_hef field.
            av_dnom = av_d0;
            av_lf = Av_hef;// 17.06.2021 angepasst!!


            // Stahlversagen Querzugbewehrung
            property_steelC1 = true;
            property_steelC2 = true;
            property_diameterC1 = true;
            property_diameterC2 = true;
            // Size 18 keeps both steel flags but clears both diameter flags.
            if (ankerDimensionId == 18)
            {
                property_diameterC1 = false;
                property_diameterC2 = false;
            }
            // The seismic tension steel values copy the static resistance and its partial factor,
            // so this block must run after the steel-failure block above.
            av_NRks_eq1 = av_NRks;
            av_NRks_eq2 = av_NRks;
            av_gammaMsN_eq1 = av_gammaMsN;
            av_gammaMsN_eq2 = av_gammaMsN;
            switch (ankerDimensionId)
            {
                case 9: // for M12
                    av_NRkp_eq1 = new List<double>() { 36d };
                    av_NRkp_eq2 = new List<double>() { 17.6 };
                    break;
                case 14: // for M16
                    av_NRkp_eq1 = new List<double>() { 43.7 };
                    av_NRkp_eq2 = new List<double>() { 26.1 };
                    break;
                case 18: // für M20
                    av_NRkp_eq1 = new List<double>() { 88.2 };
                    av_NRkp_eq2 = new List<double>() { 59.7 };
                    break;
            }

            // The shear partial factors are copied in the same way. The seismic shear resistances
            // are set separately and differ between the two categories for ids 14 and 18 only.
            av_gammaMsV_eq1 = av_gammaMsV;
            av_gammaMsV_eq2 = av_gammaMsV;
            switch (ankerDimensionId)
            {
                case 9: // for M12
                    av_VRks_eq1 = 27.2;
                    av_VRks_eq2 = 27.2;
                    break;
                case 14: // for M16
                    av_VRks_eq1 = 39.1;
                    av_VRks_eq2 = 50.4;
                    break;
                case 18: // für M20
                    av_VRks_eq1 = 82.3;
                    av_VRks_eq2 = 108.8;
                    break;
            }


            switch (ankerDimensionId)
            {
                case 9: // for M12
                    av_deltaNeq = 1.1;
                    break;
                case 14: // for M16
                    av_deltaNeq = 1.5;
                    break;
                case 18: // für M20
                    av_deltaNeq = 1.9;
                    break;
            }
            switch (ankerDimensionId)
            {
                case 9: // for M12
                    av_deltaVeq = 2.5;

                    break;
                case 14: // for M16
                    av_deltaVeq = 2.9;

                    break;
                case 18: // für M20
                    av_deltaVeq = 3.5;

                    break;
            }


            //Dauerschwingfestigkeit
            av_psiFN = 0.79;
            //Faktor f. Querbelastung
            av_psiFV = 0.81;
            // av_alpha_sn defaults to 1.5; it is lowered to 1.2 only for M12 with a material id
            // above 300.
            av_alpha_sn = 1.5;
            // Material ids above 300 and all others use separate nine-entry fatigue tables of
            // tension and shear resistance; the M16 shear values are the same in both branches.
            if(ankerMaterialId>300)
            {switch (ankerDimensionId)
            {
                case 9: // for M12
                    av_alpha_sn = 1.2;
                    av_dNRks0n = new List<double>() { 53.9, 52.6, 50.9, 47.6, 42.8, 36.3, 30.1, 24.9, 21.2 };
                    av_dVRks0n = new List<double>() { 34.0, 31.3, 28.3, 23.5, 18.1, 12.8, 9.8, 8.5, 8.2 };
                    break;
                case 14: // for M16
                    av_dNRks0n = new List<double>() { 83.4, 72.5,68.2, 62.4, 56.7, 50.5, 45.7, 41.8, 37.3 };
                    av_dVRks0n = new List<double>() { 63.0, 54.0, 47.2, 36.5, 26.2,18.4 , 15.6, 15.0, 15.0 };
                    break;
            }
            }
            else
            {switch (ankerDimensionId)
            {
                case 9: // for M12
                    av_dNRks0n = new List<double>() { 53.9, 48.3, 45.9, 41.4, 35.9, 29.1, 24.2,21.1, 20.1 };
                    av_dVRks0n = new List<double>() { 34.0, 27.6, 23.8, 18.6, 14.1, 10.5, 8.9, 8.2, 8.2 };
                    break;
                case 14: // for M16
                    av_dNRks0n = new List<double>() { 83.4, 78.8, 77.1 , 73.1, 66.3, 55.8, 45.5, 37.4, 34 };
                    av_dVRks0n = new List<double>() { 63.0, 54.0, 47.2, 36.5, 26.2, 18.4, 15.6, 15, 15 };
                    break;
                case 18: // für M20
                    av_dNRks0n = new List<double>() { 112.1, 92.7, 89.9 , 83.4, 73.8, 60.9, 50.7, 44.9, 43.5 };
                    av_dVRks0n = new List<double>() { 149.0, 113.5, 91.6, 65.0, 43.9, 29.0, 23.2, 21.3 ,21.1 };
                    break;
            }
            }
            // Each reduction-factor list has nine entries, the same count as the resistance tables
            // above, and falls from 1.0 with each step.
            av_nfatN = new List<double>() { 1.0, 0.932, 0.893, 0.841, 0.794, 0.75, 0.722, 0.704, 0.693 };
            av_nfatV = new List<double>() { 1.0, 0.799, 0.76, 0.725, 0.7, 0.68, 0.668, 0.66, 0.652 };
        }

        /// <summary>
        /// Sets the values for ankerDimensionId 1 to 8 under the same approval numbers as
        /// setVMH_IG. It reads av_MGewinde, av_NRks and av_V0Rks without setting them, so these
        /// must already hold values when they are used, whether from getWerte_A_2024 or from
        /// earlier state.
        /// </summary>
        private void setVMH_A()
        {
            //Zulassungsdaten Klasse
            av_Nummer = "ETA-17/0716";
            av_EAD = "EAD 330499-02-0601-v01";
            av_NummerUriMKTde = "https://downloads.example/approvals/eta-17-0716_de.pdf";
            av_NummerUriMKTen = "https://downloads.example/approvals/eta-17-0716_en.pdf";
            av_fckMax = 90;
            type_ChemicalAnchor = true;
            property_crackedConcrete = true;
            property_variableAnchorageDepth = true;
            property_gapFilling = true;
            property_seismic = true;
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                sharedMainWindow.mainViewModel.Bohrertyp = 0;
            }
            // Cleaning is set to 1 for every size here, whereas in setVMZ_dyn it depends on size.
            av_ReingungsMethode = 1;
            property_100Jahre = true;
            // The gap defaults apply only for Montageart Id 0 with the gap recommendation checked;
            // other mounting types leave the view-model gap flags as they are.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked)
                {
                    gapDefault = true;
                    sharedMainWindow.mainViewModel.InputViewModel.GapFilled = true;
                    sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
                }
            }
            getWerte_A_2024();
            // Runs after getWerte_A_2024; a thread size of 12 gives av_dfSeis = 13.
            av_dfSeis = av_MGewinde + 1;
            // Bohrlochart Id 2 takes precedence and gives 1.4 even when Bohrertyp is 2. Bohrertyp
            // 2 alone gives 1.2, and anything else gives 1. When drilling method Id 0 has reset
            // Bohrertyp to 0 above, the 1.2 branch cannot be reached.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                av_gammaInstN = 1.4;
            }
            else if (sharedMainWindow.mainViewModel.Bohrertyp == 2)
            {
                av_gammaInstN = 1.2;
            }
            else
            {
                av_gammaInstN = 1;
            }

            // The 100-year option limits the tables to the first two temperature ranges. Each
            // bond-strength list has one entry per LTemp/KTemp entry (two here, four otherwise),
            // and av_psi0sus has the same length.
            if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
            {
                av_LTemp = new List<double>() { 24, 50 };
                av_KTemp = new List<double>() { 40, 80 };
                switch (ankerDimensionId)
                {
                    // For every id the 100-year cracked value is below the standard one for the
                    // first two ranges (id 1: 5.5 against 7.0), while the uncracked values are
                    // equal. Ids without a case keep their earlier lists.
                    case 1:
                        av_tauRkucr = new List<double>() { 17, 17 };
                        av_tauRkcr = new List<double>() { 5.5, 5.5 };
                        break;
                    case 2:
                        av_tauRkucr = new List<double>() { 17, 17 };
                        av_tauRkcr = new List<double>() { 6.0, 6.0 };
                        break;
                    case 3:
                        av_tauRkucr = new List<double>() { 16, 16 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 4:
                        av_tauRkucr = new List<double>() { 15, 15 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 5:
                        av_tauRkucr = new List<double>() { 14, 14 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 6:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 7:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 8:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                }

                av_psi0sus = new List<double>() { 1.00, 0.87 };
            }
            else
            {
                av_LTemp = new List<double>() { 24, 50, 72, 100 };
                av_KTemp = new List<double>() { 40, 80, 120, 160 };

                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkucr = new List<double>() { 17, 17, 15, 12 };
                        av_tauRkcr = new List<double>() { 7.0, 7.0, 6.0, 5.5 };
                        break;
                    case 2:
                        av_tauRkucr = new List<double>() { 17, 17, 14, 11 };
                        av_tauRkcr = new List<double>() { 7.5, 7.5, 6.5, 5.5 };
                        break;
                    case 3:
                        av_tauRkucr = new List<double>() { 16, 16, 14, 11 };
                        av_tauRkcr = new List<double>() { 8.0, 8.0, 7.0, 6.0 };

                        break;
                    case 4:
                        av_tauRkucr = new List<double>() { 15, 15, 13, 10 };
                        av_tauRkcr = new List<double>() { 9.0, 9.0, 7.5, 6.5 };
                        break;
                    case 5:
                        av_tauRkucr = new List<double>() { 14, 14, 12, 9.5 };
                        av_tauRkcr = new List<double>() { 8.5, 8.5, 7, 6 };
                        break;
                    case 6:
                        av_tauRkucr = new List<double>() { 13, 13, 12, 9 };
                        av_tauRkcr = new List<double>() { 7.0, 7.0, 6.0, 5.5 };
                        break;
                    case 7:
                        av_tauRkucr = new List<double>() { 13, 13, 11, 9 };
                        av_tauRkcr = new List<double>() { 7.0, 7.0, 6.0, 5.5 };
                        break;
                    case 8:
                        av_tauRkucr = new List<double>() { 13, 13, 11, 9 };
                        av_tauRkcr = new List<double>() { 7.0, 7.0, 6.0, 5.5 };
                        break;
                }

                av_psi0sus = new List<double>() { 1.00, 0.87, 0.75, 0.66 };
            }
            // The same exponent of 0.1 is used for both cracked and uncracked concrete.
            av_powPsiC_cr = 0.1;//psiC_cr
            av_powPsiC_ucr = av_powPsiC_cr;//psiC_ucr
            property_diameterC1 = true;
            property_diameterC2 = true;
            property_steelC1 = true;
            property_steelC2 = true;
            // Steel C2 is cleared for material id 400 and for any strength class other than the
            // three listed; because the matching branch is empty, those three keep the value set
            // just above.
            if (ankerMaterialId == 400) property_steelC2 = false;
            if (ankerFestigkeitId == (int)Festigkeitsklassen.VMH_Metrisch88
                || ankerFestigkeitId == (int)Festigkeitsklassen.VMH_Metrisch70
                || ankerFestigkeitId == (int)Festigkeitsklassen.VMH_Metrisch80) { }
            else property_steelC2 = false;
            // Diameter C2 stays true only for ids 3 to 6. These are the same ids that receive
            // av_tauRkC2 and non-zero seismic deltas below.
            if (ankerDimensionId < 3 || ankerDimensionId > 6) property_diameterC2 = false;



            // Copies whatever av_NRks and av_gammaMsN hold at this point. The seismic installation
            // factors copy av_gammaInstN, so this block must follow the factor choice above.
            av_NRks_eq1 = av_NRks;
            av_gammaMsN_eq1 = av_gammaMsN;
            av_NRks_eq2 = av_NRks;
            av_gammaMsN_eq2 = av_gammaMsN;
            av_gammaInst_eq1 = av_gammaInstN;
            av_gammaInst_eq2 = av_gammaInstN;
            // The C1 lists repeat the cracked bond strengths chosen above, with the same values
            // and length. C2 lists are written only for ids 3 to 6, so any other id leaves
            // av_tauRkC2 as it was.
            if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)//100Jahreswert
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkC1 = new List<double>() { 5.5, 5.5 };
                        break;
                    case 2:
                        av_tauRkC1 = new List<double>() { 6.0, 6.0 };
                        break;
                    case 3:
                        av_tauRkC1 = new List<double>() { 6.5, 6.5 };
                        av_tauRkC2 = new List<double>() { 3.6, 3.6 };
                        break;
                    case 4:
                        av_tauRkC1 = new List<double>() { 6.5, 6.5 };
                        av_tauRkC2 = new List<double>() { 3.5, 3.5 };
                        break;
                    case 5:
                        av_tauRkC1 = new List<double>() { 6.5, 6.5 };
                        av_tauRkC2 = new List<double>() { 3.3, 3.3 };
                        break;
                    case 6:
                        av_tauRkC1 = new List<double>() { 6.5, 6.5 };
                        av_tauRkC2 = new List<double>() { 2.3, 2.3 };
                        break;
                    case 7:
                        av_tauRkC1 = new List<double>() { 6.5, 6.5 };
                        break;
                    case 8:
                        av_tauRkC1 = new List<double>() { 6.5, 6.5 };
                        break;
                }

            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkC1 = new List<double>() { 7.0, 7.0, 6.0, 5.5 };
                        break;
                    case 2:
                        av_tauRkC1 = new List<double>() { 7.5, 7.5, 6.5, 5.5 };
                        break;
                    case 3:
                        av_tauRkC1 = new List<double>() { 8.0, 8.0, 7.0, 6.0 };
                        av_tauRkC2 = new List<double>() { 3.6, 3.6, 3.1, 2.5 };
                        break;
                    case 4:
                        av_tauRkC1 = new List<double>() { 9.0, 9.0, 7.5, 6.5 };
                        av_tauRkC2 = new List<double>() { 3.5, 3.5, 3, 2.7 };
                        break;
                    case 5:
                        av_tauRkC1 = new List<double>() { 8.5, 8.5, 7.0, 6.0 };
                        av_tauRkC2 = new List<double>() { 3.3, 3.3, 2.8, 2.5 };
                        break;
                    case 6:
                        av_tauRkC1 = new List<double>() { 7.0, 7.0, 6.0, 5.5 };
                        av_tauRkC2 = new List<double>() { 2.3, 2.3, 2, 1.8 };
                        break;
                    case 7:
                        av_tauRkC1 = new List<double>() { 7.0, 7.0, 6.0, 5.5 };
                        break;
                    case 8:
                        av_tauRkC1 = new List<double>() { 7.0, 7.0, 6.0, 5.5 };
                        break;
                }
            }

            // The seismic shear resistance is 70 % of V0Rks for both categories, e.g. a V0Rks of
            // 50 gives 35.
            av_VRks_eq1 = 0.7 * av_V0Rks;// V0Rk(Fq = 0);
            av_gammaMsV_eq1 = av_gammaMsV;
            av_VRks_eq2 = 0.7 * av_V0Rks;// V0Rk(Fq = 0);
            av_gammaMsV_eq2 = av_gammaMsV;
            switch (ankerDimensionId)
            {
                case 3:
                    av_deltaNeq = 0.24;
                    av_deltaVeq = 3.6;
                    break;
                case 4:
                    av_deltaNeq = 0.27;
                    av_deltaVeq = 3.0;
                    break;
                case 5:
                    av_deltaNeq = 0.29;
                    av_deltaVeq = 3.1;
                    break;
                case 6:
                    av_deltaNeq = 0.27;
                    av_deltaVeq = 3.5;
                    break;
                // Ids outside 3 to 6 get zero deltas instead of keeping earlier values.
                default:
                    av_deltaNeq = 0;
                    av_deltaVeq = 0;
                    break;
            }
        }

        /// <summary>
        /// Sets the variant that marks property_Innengewinde, under the same approval numbers as
        /// setVMH_A. It takes its size data from getWerte_IG and selects the bond strengths by
        /// av_MGewinde rather than by ankerDimensionId. No seismic values are set here.
        /// </summary>
        private void setVMH_IG()
        {
            //Zulassungsdaten Klasse
            av_Nummer = "ETA-17/0716";
            av_EAD = "EAD 330499-02-0601-v01";
            av_NummerUriMKTde = "https://downloads.example/approvals/eta-17-0716_de.pdf";
            av_NummerUriMKTen = "https://downloads.example/approvals/eta-17-0716_en.pdf";
            av_fckMax = 90;
            type_ChemicalAnchor = true;
            property_crackedConcrete = true;
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                sharedMainWindow.mainViewModel.Bohrertyp = 0;
            }
            av_ReingungsMethode = 1;//ohne Reinigung = 0, erforderlich = 1
            property_tieferSetzen = false;
            property_100Jahre = true;
            // The mounting type is fixed to 1 regardless of head form.
            av_Montage = 1;
            // Variable anchorage depth is switched on only for ids 10 to 19; other ids do not
            // touch the flag.
            if (ankerDimensionId > 9 && ankerDimensionId < 20) property_variableAnchorageDepth = true;
            property_Innengewinde = true;
            getWerte_IG();
            // Placed after getWerte_IG and tests av_MGewinde: thread 6 leaves property_gapFilling
            // untouched, and any other value sets it to true.
            if (av_MGewinde != 6) property_gapFilling = true;
            // Same rule as in setVMH_A: Bohrlochart Id 2 gives 1.4, otherwise Bohrertyp 2 gives
            // 1.2, and anything else gives 1.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                av_gammaInstN = 1.4;
            }
            else if (sharedMainWindow.mainViewModel.Bohrertyp == 2)
            {
                av_gammaInstN = 1.2;
            }
            else
            {
                av_gammaInstN = 1;
            }

            if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
            {
                av_LTemp = new List<double>() { 24, 50 };
                av_KTemp = new List<double>() { 40, 80 };
                // The lists are keyed by thread size; thread 6 gets the same lists as id 2 in
                // setVMH_A, and thread 8 gets those of id 3. Threads 7, 9 and 11 have cases
                // without assignments, so their lists keep earlier values.
                switch (av_MGewinde)
                {
                    case 6:
                        av_tauRkucr = new List<double>() { 17, 17 };
                        av_tauRkcr = new List<double>() { 6.0, 6.0 };
                        break;
                    case 8:
                        av_tauRkucr = new List<double>() { 16, 16 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 10:
                        av_tauRkucr = new List<double>() { 15, 15 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 12:
                        av_tauRkucr = new List<double>() { 14, 14 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 16:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 20:
                        av_tauRkucr = new List<double>() { 13, 13 };
                        av_tauRkcr = new List<double>() { 6.5, 6.5 };
                        break;
                    case 7:
                        break;
                    case 9:
                        break;
                    case 11:
                        break;
                }

                av_psi0sus = new List<double>() { 1.00, 0.87 };
            }
            else
            {
                // Standard service life uses all four temperature ranges, and each list below has
                // four entries to match.
                av_LTemp = new List<double>() { 24, 50, 72, 100 };
                av_KTemp = new List<double>() { 40, 80, 120, 160 };

                switch (av_MGewinde)
                {
                    case 6:
                        av_tauRkucr = new List<double>() { 17, 17, 14, 11 };
                        av_tauRkcr = new List<double>() { 7.5, 7.5, 6.5, 5.5 };
                        break;
                    case 8:
                        av_tauRkucr = new List<double>() { 16, 16, 14, 11 };
                        av_tauRkcr = new List<double>() { 8.0, 8.0, 7.0, 6.0 };

                        break;
                    case 10:
                        av_tauRkucr = new List<double>() { 15, 15, 13, 10 };
                        av_tauRkcr = new List<double>() { 9.0, 9.0, 7.5, 6.5 };
                        break;
                    case 12:
                        av_tauRkucr = new List<double>() { 14, 14, 12, 9.5 };
                        av_tauRkcr = new List<double>() { 8.5, 8.5, 7, 6 };
                        break;
                    case 16:
                        av_tauRkucr = new List<double>() { 13, 13, 12, 9 };
                        av_tauRkcr = new List<double>() { 7.0, 7.0, 6.0, 5.5 };
                        break;
                    case 20:
                        av_tauRkucr = new List<double>() { 13, 13, 11, 9 };
                        av_tauRkcr = new List<double>() { 7.0, 7.0, 6.0, 5.5 };
                        break;
                    case 7:
                        break;
                    case 9:
                        break;
                    case 11:
                        break;
                }

                av_psi0sus = new List<double>() { 1.00, 0.87, 0.75, 0.66 };
            }
            av_powPsiC_cr = 0.1;//psiC_cr
            av_powPsiC_ucr = av_powPsiC_cr;//psiC_ucr
        }
    }
}
