/*
 * Fills the approval-value fields of Zulassungswerte for one anchor in a single pass, picking
 * every number from tables keyed on AppStatics.firma, ankerMaterialId, ankerDimensionId,
 * ankerListeId and the concrete state selected in the input view model. A material id below 500
 * takes the first branch, which knows dimension ids 1 to 8. Any other id takes the second branch,
 * which knows ids 1 to 4. Inside each branch the order matters: thread sizes and their corrections
 * come first, then get_As_Gewinde, then the embedment range and its default, then every value
 * derived from Av_hef, and then the steel, pull-out, splitting, seismic and fire values. A field
 * whose switch has no case for the given id keeps the value it held before the call.
 */
using System;
using System.Collections.Generic;
using static SharedLib.Statics.AppStatics;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
    {

        /// <summary>
        /// Returns nothing and writes only into fields of this instance, so callers read the av_
        /// and property_ fields afterwards. Nothing is reset first, so a value set for an earlier
        /// anchor can survive when a later switch has no case for the current id.
        /// </summary>
        private void setSZ()
        {


            // Firma value 2 selects the first set of approval identifiers and every other value
            // the second. Each set fills the approval number, the EAD reference and a German and
            // an English document URI. No other assignment in this method depends on firma.
            if (SharedLib.Statics.AppStatics.firma == 2)
            {
                av_Nummer = "ETA-12/0155";
                av_EAD = "EAD 330232-01-0601 (05/2021)";
                av_NummerUriMKTde = "https://www.dibt.de/pdf_storage/2023/ETA-12!0155(8.06.01-283!22).pdf";
                av_NummerUriMKTen = "https://www.dibt.de/pdf_storage/2023/ETA-12!0155(8.06.01-283!22)e.pdf";
            }
            else
            {
                av_Nummer = "ETA-02/0030";
                av_EAD = "EAD 330232-00-0601";
                av_NummerUriMKTde = "https://vendor.example/wp-content/uploads/2024/01/zul_eta_sz_deu.pdf";
                av_NummerUriMKTen = "https://vendor.example/wp-content/uploads/2024/01/zul_eta_sz_eng.pdf";
            }



            // Allgemeines
            // Kategorien und zu-design-remarks
            property_crackedConcrete = true;
            // Together with property_crackedConcrete just above, these category flags are set to
            // true for every call, whatever firma, material or dimension is chosen.
            property_variableAnchorageDepth = true; //A or B
            property_fire = true;
            property_seismic = true; //3 or 4

            //Montage
            property_AMohneKonterungMoeglich  = false; //wirkt auf Montage
            Property_AMKonterungAmBetonMoeglich = false; //Wirkt auf Montage. Neue Property ab Juni 2020, wird für Sonderfall Montage wirksam: wenn h1<hmin, also in Innenbauteilen.
            // Fixed at 2 for every anchor handled here. Neither branch below changes it.
            av_Montage = 2;

            //disable spalten property
            //aus EAD class 5.1.6
            property_ohneSpaltbewehrung = false;


            // Bemessung

            // 1.2 Stahlversagen
            av_Fi = 1d;

            // Load = Zuglast                 10 - 12mm für M8-M30
            // Load = Querlast                12 - 24mm für M8-M30

            // Die obenstehenden Zulassungswerte beziehen sich auf AMV-Standard ohne IG. Je nachdem müssen diese noch angepasst werden.
            if (ankerMaterialId < 500)

            {
                //Gewindegrößen
                switch (ankerDimensionId)
                {

                    // Reached only when ankerMaterialId is below 500. Each case sets seven fields:
                    // thread, wrench size, nut height, bore diameter, clearance diameter,
                    // installation torque and washer diameter. An id outside 1 to 8 matches no
                    // case and leaves all seven as they were.
                    case 1:

                        av_MGewinde = 6;
                        av_SW = 10;
                        av_Mutterhoehe = 5;
                        av_d0 = 10;
                        av_df_dm = 12;
                        av_Tinst = 15;
                        av_DurchmesserUScheibe = 18;


                        break;
                    case 2:

                        av_MGewinde = 8;
                        av_SW = 13;
                        av_Mutterhoehe = 6.5;
                        av_d0 = 12;
                        av_df_dm = 14;
                        av_Tinst = 30;
                        av_DurchmesserUScheibe = 20;


                        break;
                    case 3:

                        av_MGewinde = 10;
                        av_SW = 17;
                        av_Mutterhoehe = 8;
                        av_d0 = 15;
                        av_df_dm = 17;
                        av_Tinst = 50;
                        av_DurchmesserUScheibe = 25;


                        break;
                    case 4:

                        av_MGewinde = 12;
                        av_SW = 19;
                        av_Mutterhoehe = 10;
                        av_d0 = 18;
                        av_df_dm = 20;
                        av_Tinst = 80;
                        av_DurchmesserUScheibe = 30;


                        break;
                    case 5:

                        av_MGewinde = 16;
                        av_SW = 24;
                        av_Mutterhoehe = 13;
                        av_d0 = 24;
                        av_df_dm = 26;
                        av_Tinst = 160;
                        av_DurchmesserUScheibe = 40;


                        break;
                    // Ids 5 and 6 carry identical thread values: M16, wrench size 24, torque 160.
                    // They part ways later, in the embedment range, member thickness, pull-out and
                    // splitting tables.
                    case 6:

                        av_MGewinde = 16;
                        av_SW = 24;
                        av_Mutterhoehe = 13;
                        av_d0 = 24;
                        av_df_dm = 26;
                        av_Tinst = 160;
                        av_DurchmesserUScheibe = 40;
                        break;
                    case 7:

                        av_MGewinde = 20;
                        av_SW = 30;
                        av_Mutterhoehe = 16;
                        av_d0 = 28;
                        av_df_dm = 31;
                        av_Tinst = 280;
                        av_DurchmesserUScheibe = 50;

                        break;
                    // Ids 7 and 8 share the torque of 280 and the washer diameter of 50. They
                    // differ in thread, wrench size, nut height, bore and clearance.
                    case 8:

                        av_MGewinde = 24;
                        av_SW = 36;
                        av_Mutterhoehe = 19;
                        av_d0 = 32;
                        av_df_dm = 35;
                        av_Tinst = 280;
                        av_DurchmesserUScheibe = 50;
                        break;
                }



                //Korrektur der Gewindegrößen für Stiftanker M8 und M10
                if (ankerListeId == 63000)
                {
                    // Runs only for ankerListeId 63000 and overwrites values from the table above,
                    // so it must stay after it. It also sets av_tfixmin and av_tsk, which the
                    // general table never touches. Ids 5 to 8 match no case and keep their general
                    // wrench size, torque and washer diameter.
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_SW = 4; //M8
                            av_Tinst = 10;
                            av_tfixmin = 8;
                            av_tsk = 4; //maximale Stahlkappenstärke
                            av_DurchmesserUScheibe = 16.5;
                            break;

                        case 2:
                            av_SW = 5; //M10
                            av_Tinst = 25;
                            av_tfixmin = 10;
                            av_tsk = 5;
                            av_DurchmesserUScheibe = 20.5;
                            break;

                        case 3:
                            av_SW = 6; //M12
                            av_Tinst = 55;
                            av_tfixmin = 14;
                            av_tsk = 6;
                            av_DurchmesserUScheibe = 24.5;
                            break;

                        case 4:
                            av_SW = 8; //M16
                            av_Tinst = 70;                       
                            av_tfixmin = 18;//Achtung - min Stärke Dübelkopf 10mm
                            av_tsk = 7;//Max 12 m Gewinde, 7 Std Stahlkappe 
                            av_DurchmesserUScheibe = 29.5;
                            break;
                    }

                    // Applied to every 63000 anchor after the switch, including ids 5 to 8 that no
                    // case matched. For those ids av_tsk, and with it av_tfixminred, holds
                    // whatever it had before the call.
                    av_Mutterhoehe = -4;
                    // Copies the cap thickness chosen just above. For id 3 this gives
                    // av_tfixminred = 6.
                    av_tfixminred = av_tsk;


                }

                // nach check am 17.11.2020. Tabelle 5.2.2.3
                get_As_Gewinde();
                // get_As_Gewinde runs just above, after the thread table and its 63000 correction
                // have set av_MGewinde. These four copies derive the remaining diameters from
                // av_df_dm and av_d0. For id 4 that gives av_df_vm and av_df 20, and both av_dA
                // fields 18.
                av_df_vm = av_df_dm;
                av_df = av_df_dm;
                av_dA_Anbauteil = av_d0;
                av_dA_Bohrloch = av_d0;
                // Sets the allowed effective embedment range per id. For example, id 2 allows 60
                // to 100. Ids 5 and 6 have adjoining ranges, 100 to 114 and 115 to 150, which is
                // the main place where those two otherwise alike ids split.
                switch (ankerDimensionId)
                {
                    case 1:

                        av_hefMin = 50;
                        av_hefMax = 76;

                        break;
                    case 2:

                        av_hefMin = 60;
                        av_hefMax = 100;

                        break;
                    case 3:

                        av_hefMin = 71;
                        av_hefMax = 110;

                        break;
                    case 4:

                        av_hefMin = 80;
                        av_hefMax = 130;

                        break;
                    case 5:

                        av_hefMin = 100;
                        av_hefMax = 114;

                        break;

                    case 6:

                        av_hefMin = 115;
                        av_hefMax = 150;

                        break;
                    case 7:

                        av_hefMin = 125;
                        av_hefMax = 185;

                        break;

                    case 8:

                        av_hefMin = 150;
                        av_hefMax = 210;


                        break;

                    
                }

                // A negative av_hef is replaced by the lower bound set just above, so id 3 starts
                // at 71. A zero or positive av_hef is kept as it is and is not compared with
                // av_hefMin or av_hefMax here.
                if (av_hef < 0)
                {
                    av_hef = av_hefMin;
                }

                // Every later step that reads Av_hef depends on the defaulting above, so this
                // block must follow it. Each case adds fixed offsets per id. For example, id 2
                // with Av_hef at 60 gives av_h1 = 80 and av_hmin_std = 120.
                switch (ankerDimensionId)
                {

                    case 1:

                        av_h1 = Av_hef + 15;
                        av_hmin_std = Av_hef + 50;

                        break;
                    case 2:

                        av_h1 = Av_hef + 20;
                        av_hmin_std = Av_hef + 60;

                        break;
                    case 3:

                        av_h1 = Av_hef + 24;
                        av_hmin_std = Av_hef + 69;

                        break;
                    case 4:

                        av_h1 = Av_hef + 25 ;
                        av_hmin_std = Av_hef +80;

                        break;
                    case 5:

                        av_h1 = Av_hef + 30 ;
                        av_hmin_std = Av_hef +100;

                        break;

                    case 6:

                        av_h1 = Av_hef + 30 ;
                        av_hmin_std = Av_hef +115;

                        break;
                    case 7:

                        av_h1 = Av_hef + 35 ;
                        av_hmin_std = Av_hef +125;

                        break;

                    case 8:

                        av_h1 = Av_hef + 30 ;
                        av_hmin_std = Av_hef +150;


                        break;


                }

                // The standard minimum thickness becomes the working minimum thickness.
                // typeCalc_RandAchs is set to 1 in both branches.
                av_hmin = av_hmin_std;
                typeCalc_RandAchs = 1;

                // Concrete state id 0 picks this spacing and edge table, and any other id picks
                // the one below. The chain from sharedMainWindow to SelectedBetonZustand is read
                // without null checks, so all of it must be set before the call. Only ids 1 and 2
                // differ between the two tables.
                if ((sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)) //Es ist dem Anlagenbauer selbst überlassen (-)
                {




                    switch (ankerDimensionId)
                    {

                        // For id 1 this table gives av_c and av_s of 50 each, against 80 and 100
                        // in the other table. av_smin and av_cmin are 50 in both.
                        case 1:

                            av_smin = 50;
                            av_c = 50;
                            av_cmin =50;
                            av_s = 50;


                            break;
                        // For id 2 each of the four values is smaller here than in the other
                        // table: 50, 80, 55 and 100 against 60, 100, 60 and 120.
                        case 2:

                            av_smin = 50;
                            av_c = 80;
                            av_cmin = 55;
                            av_s = 100;


                            break;
                        case 3:

                            av_smin = 60;
                            av_c = 120;
                            av_cmin = 60;
                            av_s = 120;


                            break;

                        case 4:


                            av_smin = 70;
                            av_c = 140;
                            av_cmin = 70;
                            av_s = 160;
                            break;

                        case 5:


                            av_smin = 100;
                            av_c = 180;
                            av_cmin = 100;
                            av_s = 220;
                            break;


                        case 6:

                            av_smin = 100;
                            av_c = 180;
                            av_cmin = 100;
                            av_s = 220;
                            break;



                        case 7:

                            av_smin = 125;
                            av_c = 300;
                            av_cmin = 200;
                            av_s = 350;
                            break;


                        case 8:

                            av_smin = 150;
                            av_c = 300;
                            av_cmin = 150;
                            av_s = 300;


                            break;


                    }
                }
                else
                {
                    // Used for every concrete state id other than 0. For ids 3 to 8 it repeats the
                    // values of the first table.
                    switch (ankerDimensionId)
                    {

                        case 1:

                            av_smin = 50;
                            av_c = 80;
                            av_cmin = 50;
                            av_s = 100;
                            break;
                        case 2:

                            av_smin = 60;
                            av_c = 100;
                            av_cmin = 60;
                            av_s = 120;
                            break;
                        case 3:

                            av_smin = 60;
                            av_c = 120;
                            av_cmin = 60;
                            av_s = 120;
                            break;

                        case 4:


                            av_smin = 70;
                            av_c = 140;
                            av_cmin = 70;
                            av_s = 160;
                            break;

                        case 5:


                            av_smin = 100;
                            av_c = 180;
                            av_cmin = 100;
                            av_s = 220;
                            break;


                        case 6:


                            av_smin = 100;
                            av_c = 180;
                            av_cmin = 100;
                            av_s = 220;
                            break;

                        case 7:

                            av_smin = 125;
                            av_c = 300;
                            av_cmin = 200;
                            av_s = 350;
                            break;


                        case 8:

                            av_smin = 150;
                            av_c = 300;
                            av_cmin = 150;
                            av_s = 300;


                            break;


                    }
                }

                // Beton-versagen
                av_gammaMsN = 1.5;
                // In this branch the N, V and M partial factors (1.5, 1.25 and 1.25) are the same
                // for every id. In the second branch they depend on ankerListeId and Av_hef.
                av_gammaMsV = 1.25;
                av_gammaMsM = 1.25;
                // Each case sets the steel tension and shear values and picks one of two bending
                // values by comparing Av_hef with a per-id threshold. For example, id 1 gets
                // av_M0Rks 40 at Av_hef 64 or more and 12 below that, so its default of 50 yields
                // 12.
                switch (ankerDimensionId)

                {

                    case 1:
                        //nasenanker
                        av_NRks = 16;
                        av_V0Rks = 16;

                        if (Av_hef >= 64)
                        //Diese Fallunterscheidungen gelten für alle Zulassungswerte
                        {
                            av_M0Rks = 40;
                        }
                        else
                        {
                            av_M0Rks = 12;
                        }

                        break;
                    case 2:

                        av_NRks = 29;
                        av_V0Rks = 25;

                        // At id 2's default Av_hef of 60, which lies below 73, the lower value 30
                        // is chosen.
                        if (Av_hef >= 73)
                        {
                            av_M0Rks = 58;
                        }
                        else
                        {
                            av_M0Rks = 30;
                        }


                        break;
                    case 3:

                        av_NRks = 46;
                        av_V0Rks = 36;

                        if (Av_hef >= 90)
                        {
                            av_M0Rks = 119;
                        }
                        else
                        {
                            av_M0Rks = 60;
                        }


                        break;
                    case 4:

                        av_NRks = 67;
                        av_V0Rks = 63;

                        if (Av_hef >= 106)
                        {
                            av_M0Rks = 234;
                        }
                        else
                        {
                            av_M0Rks = 105;
                        }

                        break;

                    case 5:

                        av_NRks = 126;
                        av_V0Rks = 91;

                        if (Av_hef >= 138)
                        {
                            av_M0Rks = 529;
                        }
                        else
                        {
                            av_M0Rks = 266;
                        }


                        break;

                    // Id 6 repeats id 5's steel values and its threshold of 138.
                    case 6:

                        av_NRks = 126;
                        av_V0Rks = 91;

                        if (Av_hef >= 138)
                        {
                            av_M0Rks = 529;
                        }
                        else
                        {
                            av_M0Rks = 266;
                        }

                        break;
                    case 7:

                        av_NRks = 196;
                        av_V0Rks = 122;

                        if (Av_hef >= 158)
                        {
                            av_M0Rks = 847;
                        }
                        else
                        {
                            av_M0Rks = 519;
                        }


                        break;
                    case 8:

                        av_NRks = 282;
                        av_V0Rks = 200;

                        if (Av_hef >= 188)
                        {
                            av_M0Rks = 1343;
                        }
                        else
                        {
                            av_M0Rks = 898;
                        }

                        break;
                }

                //Korrektur Zulassungswert für Stiftanker(M8 bis 16) ohne IG
                if (ankerListeId == 62000 || ankerListeId == 63000)
                {
                    // Runs only for ankerListeId 62000 or 63000, and after the steel table, so
                    // these shear values replace the ones set there. For example, id 3 goes from
                    // 36 to 48 and id 8 stays at 200.
                    switch (ankerDimensionId)
                    {


                        case 1:
                            av_V0Rks = 18;
                            break;
                        case 2:
                            av_V0Rks = 30;
                            break;
                        case 3:
                            av_V0Rks = 48;
                            break;
                        case 4:
                            av_V0Rks = 73;
                            break;
                        case 5:
                            av_V0Rks = 126;
                            break;
                        case 6:
                            av_V0Rks = 126;
                            break;
                        case 7:
                            av_V0Rks = 150;
                            break;
                        case 8:
                            av_V0Rks = 200;
                            break;
                    }
                }


                // av_gammaInstN and av_powPsiC_cr receive the same fixed values, 1 and 0.5, in
                // both branches.
                av_gammaInstN = 1;


                av_powPsiC_cr = 0.5;

                // Each case stores a new one-element list for cracked and for uncracked concrete.
                // Ids 6 and 8 compute their uncracked value instead of taking it from the table.
                // Ids outside 1 to 8 keep the previous lists.
                switch (ankerDimensionId)
                {

                    case 1:
                        av_NRkp_cr = new List<double> {5};
                        av_NRkp_ucr = new List<double> {17};
                        break;
                    case 2:
                        av_NRkp_cr = new List<double> { 12 };
                        av_NRkp_ucr = new List<double> { 20 };
                        break;
                    case 3:
                        av_NRkp_cr = new List<double> { 16 };
                        av_NRkp_ucr = new List<double> { 30 };
                        break;
                    case 4:
                        av_NRkp_cr = new List<double> { 25 };
                        av_NRkp_ucr = new List<double> { 36 };
                        break;
                    case 5:
                        av_NRkp_cr = new List<double> { 36 };
                        av_NRkp_ucr = new List<double> { 50 };
                        break;
                    case 6:
                        av_NRkp_cr = new List<double> { 44 };
                        // Computes sqrt(20) · Av_kucrN · Av_hefMin^1.5 / 1000. With Av_hefMin at
                        // 115, Av_hefMin^1.5 ≈ 1233.2 and sqrt(20) ≈ 4.472, so the value is about
                        // 5.515 · Av_kucrN. Av_kucrN is not set in this method, so it must already
                        // hold its value when setSZ runs.
                        av_NRkp_ucr = new List<double> { Math.Sqrt(20) * Av_kucrN * Math.Pow(Av_hefMin, 1.5) / 1000 };
                        break;
                    case 7:
                        av_NRkp_cr = new List<double> { 50 };
                        av_NRkp_ucr = new List<double> { 70 };
                        break;
                    case 8:
                        av_NRkp_cr = new List<double> { 65 };
                        // Same formula as id 6. With Av_hefMin at 150, 150^1.5 ≈ 1837.1, which
                        // gives about 8.216 · Av_kucrN.
                        av_NRkp_ucr = new List<double> { Math.Sqrt(20) * Av_kucrN * Math.Pow(Av_hefMin, 1.5) / 1000 };
                        break;

                }

                // Spalten 2
                property_Spalten2 = true;
                //wird überschrieben bei Berührungsfläche
                av_ccrSp1_std = 1.5 * Av_hef;

                // property_Spalten2 and av_ccrSp1_std = 1.5 · Av_hef are set just above for every
                // id. This switch adds the first splitting resistance per id. Id 6 gets 70 against
                // 40 for id 5, even though the two share a thread.
                switch (ankerDimensionId)
                {

                    case 1:
                        //Anfang Spalten2
                        av_N0RkSp1_std = 12;
                        break;
                    case 2:
                        av_N0RkSp1_std = 16;
                        break;
                    case 3:
                        av_N0RkSp1_std = 25;
                        break;
                    case 4:
                        av_N0RkSp1_std = 30;
                        break;

                    case 5:
                        av_N0RkSp1_std = 40;

                        break;
                    case 6:
                        av_N0RkSp1_std = 70;
                        break;
                    case 7:
                        av_N0RkSp1_std = 50;

                        break;
                    case 8:
                        av_N0RkSp1_std = 70;
                        break;

                }
                // The second splitting resistance is set to 0 for every id in this branch.
                av_N0RkSp2_std = 0;

                // The second splitting distance is 1.5 · Av_hef for id 6, 2 · Av_hef for id 8, and
                // 2.5 · Av_hef for any other id, including ids outside 1 to 8. With Av_hef at 100
                // that gives 150, 200 or 250.
                switch (ankerDimensionId)
                {
                    
                    case 6:

                        av_ccrSp2_std = 1.5 * Av_hef;

                        break;
                    case 8:

                        av_ccrSp2_std = 2 * Av_hef;
                        break;
                    default:

                        av_ccrSp2_std = 2.5 * Av_hef;

                        break;

                }

                // For concrete state id 0 the splitting check is turned off, and av_ccrSp1_std
                // becomes the larger of the two distances. For example, id 2 at Av_hef 60 gives
                // max(90, 150) = 150. This needs both distances already computed, so it must
                // follow the switch above.
                if ((sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)) //Es ist dem Anlagenbauer selbst überlassen (-)
                {
                    property_Spalten2 = false;
                    av_N0RkSp1_std = 0; //Spaltversagen ausgestellt, da andere Abstände vorhanden an Achsen.
                    av_ccrSp1_std = Math.Max(av_ccrSp1_std,av_ccrSp2_std);
                }

                // av_k8 is 1.8 below Av_hef 60 and 2 from 60 upward. Id 1 at its default of 50
                // therefore gets 1.8, and id 2 at its default of 60 gets 2.
                if (Av_hef < 60)
                {
                    av_k8 = 1.8;
                }
                else
                {
                    av_k8 = 2;
                }

                // The anchorage length copies Av_hef and the nominal diameter copies av_d0. Both
                // therefore depend on the embedment defaulting and the thread table above.
                av_lf = Av_hef;

                av_dnom = av_d0;

                // All four seismic category flags start as true here. The switches below may clear
                // the two diameter flags again, but neither branch clears the steel flags.
                property_diameterC1 = true;
                property_diameterC2 = true;
                property_steelC1 = true;
                property_steelC2 = true;

                // The seismic tension values and their partial factors copy the static ones set
                // above, so these copies must come after the steel table.
                av_NRks_eq1 = av_NRks;
                av_NRks_eq2 = av_NRks;

                av_gammaMsN_eq1 = av_gammaMsN;
                av_gammaMsN_eq2 = av_gammaMsN;

                // Ids 2 to 8 get one-element seismic pull-out lists. Id 1 and any id outside 1 to
                // 8 fall to the default, which clears both diameter flags.
                switch (ankerDimensionId)
                {

                    case 2:

                        av_NRkp_eq1 = new List<double> { 12 };
                        av_NRkp_eq2 = new List<double> { 5.4 };
                        break;
                    case 3:

                        av_NRkp_eq1 = new List<double> { 16 };
                        av_NRkp_eq2 = new List<double> { 16.4 };
                        break;
                    case 4:

                        av_NRkp_eq1 = new List<double> { 25 };
                        av_NRkp_eq2 = new List<double> { 22.6 };
                        break;
                    case 5:

                        av_NRkp_eq1 = new List<double> { 36 };
                        av_NRkp_eq2 = new List<double> { 29 };
                        break;
                    case 6:

                        av_NRkp_eq1 = new List<double> { 44.4 };
                        av_NRkp_eq2 = new List<double> { 41.2 };
                        break;
                    case 7:

                        av_NRkp_eq1 = new List<double> { 50.3 };
                        av_NRkp_eq2 = new List<double> { 43.6 };
                        break;
                    case 8:

                        av_NRkp_eq1 = new List<double> { 63.3 };
                        av_NRkp_eq2 = new List<double> { 63.3 };
                        break;
                    default:
                        property_diameterC1 = false;
                        property_diameterC2 = false;
                        break;
                }

                // In this branch the seismic shear partial factors are fixed at 1.25. The second
                // branch copies av_gammaMsV instead.
                av_gammaMsV_eq1 = 1.25;
                av_gammaMsV_eq2 = 1.25;

                //Korrektur des Zulassungswerts für Stiftanker ohne IG. Datenblatt EAD A.8 und A.9
                if (ankerListeId == 61000)
                {
                    // ankerListeId 61000 and 62000 each have their own seismic shear and
                    // displacement tables for ids 2 to 8. These tables differ only for ids 5 and
                    // 6, where 61000 uses av_VRks_eq2 50.1 and av_deltaVeq 2.6. Id 1 matches no
                    // shear case and keeps its earlier av_VRks_eq values.
                    switch (ankerDimensionId)
                    {

                        case 2:
                            av_VRks_eq1 = 18;       //M8
                            av_VRks_eq2 = 12.7;
                            break;
                        case 3:
                            av_VRks_eq1 = 27.1;     //M10
                            av_VRks_eq2 = 20.5;
                            break;
                        case 4:
                            av_VRks_eq1 = 43.4;     //M12
                            av_VRks_eq2 = 31.5;
                            break;
                        case 5:
                            av_VRks_eq1 = 51.9;     //M16
                            av_VRks_eq2 = 50.1;
                            break;
                        case 6:
                            av_VRks_eq1 = 51.9;     //M16
                            av_VRks_eq2 = 50.1;
                            break;
                        case 7:
                            av_VRks_eq1 = 96.4;     //M20
                            av_VRks_eq2 = 67.1;
                            break;
                        case 8:
                            av_VRks_eq1 = 160.1;     //M24
                            av_VRks_eq2 = 108.1;
                            break;
                    }

                    // Seismic displacement values for ids 2 to 8. Any other id, id 1 included,
                    // sets both to 0.
                    switch (ankerDimensionId)
                    {
                        case 2:
                            av_deltaNeq = 3.3;
                            av_deltaVeq = 2.3;
                            break;
                        case 3:
                            av_deltaNeq = 3;
                            av_deltaVeq = 3.1;
                            break;
                        case 4:
                            av_deltaNeq = 5;
                            av_deltaVeq = 3;
                            break;
                        case 5:
                            av_deltaNeq = 3;
                            av_deltaVeq = 2.6;
                            break;
                        case 6:
                            av_deltaNeq = 3;
                            av_deltaVeq = 2.6;
                            break;
                        case 7:
                            av_deltaNeq = 4;
                            av_deltaVeq = 1.6;
                            break;
                        case 8:
                            av_deltaNeq = 5.3;
                            av_deltaVeq = 6.1;
                            break;

                        default:
                            av_deltaNeq = 0;
                            av_deltaVeq = 0;
                            break;

                    }

                }

                else if (ankerListeId == 62000)
                {
                    // This is the 62000 table. Ids 5 and 6 use av_VRks_eq2 69.3 here, where 61000
                    // uses 50.1. All other ids match the 61000 values.
                    switch (ankerDimensionId)
                    {

                        case 2:
                            av_VRks_eq1 = 18;       //M8
                            av_VRks_eq2 = 12.7;
                            break;
                        case 3:
                            av_VRks_eq1 = 27.1;     //M10
                            av_VRks_eq2 = 20.5;
                            break;
                        case 4:
                            av_VRks_eq1 = 43.4;     //M12
                            av_VRks_eq2 = 31.5;
                            break;
                        case 5:
                            av_VRks_eq1 = 51.9;     //M16
                            av_VRks_eq2 = 69.3;
                            break;
                        case 6:
                            av_VRks_eq1 = 51.9;     //M16
                            av_VRks_eq2 = 69.3;
                            break;
                        case 7:
                            av_VRks_eq1 = 96.4;     //M20
                            av_VRks_eq2 = 67.1;
                            break;
                        case 8:
                            av_VRks_eq1 = 160.1;     //M24
                            av_VRks_eq2 = 108.1;
                            break;
                    }

                    // Same as the 61000 displacements, except that ids 5 and 6 use av_deltaVeq 3.3
                    // instead of 2.6.
                    switch (ankerDimensionId)
                    {
                        case 2:
                            av_deltaNeq = 3.3;
                            av_deltaVeq = 2.3;
                            break;
                        case 3:
                            av_deltaNeq = 3;
                            av_deltaVeq = 3.1;
                            break;
                        case 4:
                            av_deltaNeq = 5;
                            av_deltaVeq = 3;
                            break;
                        case 5:
                            av_deltaNeq = 3;
                            av_deltaVeq = 3.3;
                            break;
                        case 6:
                            av_deltaNeq = 3;
                            av_deltaVeq = 3.3;
                            break;
                        case 7:
                            av_deltaNeq = 4;
                            av_deltaVeq = 1.6;
                            break;
                        case 8:
                            av_deltaNeq = 5.3;
                            av_deltaVeq = 6.1;
                            break;
                        default:
                            av_deltaNeq = 0;
                            av_deltaVeq = 0;
                            break;

                    }

                }
                else
                {
                    // For every other ankerListeId only ids 2 to 4 get seismic shear values, and
                    // any other id clears both diameter flags. Together with the pull-out switch
                    // above, this leaves those flags true only for ids 2 to 4.
                    switch (ankerDimensionId)
                    {
                        case 2:

                            av_VRks_eq1 = 25.2;
                            av_VRks_eq2 = 19.2;
                            break;
                        case 3:

                            av_VRks_eq1 = 36.5;
                            av_VRks_eq2 = 29.3;
                            break;
                        case 4:

                            av_VRks_eq1 = 50.4;
                            av_VRks_eq2 = 39.4;
                            break;
                        default:
                            property_diameterC1 = false;
                            property_diameterC2 = false;
                            break;
                    }
                    // Displacements matching the shear values above for ids 2 to 4. Every other id
                    // sets both to 0.
                    switch (ankerDimensionId)
                    {

                        case 2:
                            av_deltaNeq = 3.3;
                            av_deltaVeq = 3.1;
                            break;
                        case 3:
                            av_deltaNeq = 3;
                            av_deltaVeq = 3.9;
                            break;
                        case 4:
                            av_deltaNeq = 5;
                            av_deltaVeq = 3.9;
                            break;
                        default:
                            av_deltaNeq = 0;
                            av_deltaVeq = 0;
                            break;
                    }
                }

                // Each id gets a new list of four fire tension values, each smaller than the one
                // before. For example, id 3 steps 4.3, 3.2, 2.1 and 1.5. Ids 5 and 6 get equal
                // contents. An id outside 1 to 8 keeps the previous list.
                switch (ankerDimensionId)
                {

                    case 1:
                        av_NRksfi = new List<double> { 1.0, 0.8, 0.6, 0.4 };
                        break;
                    case 2:
                        av_NRksfi = new List<double> { 1.9, 1.5, 1.0, 0.8 };
                        break;
                    case 3:
                        av_NRksfi = new List<double> { 4.3, 3.2, 2.1, 1.5 };
                        break;
                    case 4:
                        av_NRksfi = new List<double> { 6.3, 4.6, 3.0, 2.0 };
                        break;
                    
                    case 5:
                        av_NRksfi = new List<double> { 11.6, 8.6, 5.0, 3.1 };
                        break;
                    case 6:
                        av_NRksfi = new List<double> { 11.6, 8.6, 5.0, 3.1 };
                        break;
                    case 7:
                        av_NRksfi = new List<double> { 18.3, 13.5, 7.7, 4.9 };
                        break;
                    case 8:
                        av_NRksfi = new List<double> { 26.3, 19.5, 12.6, 9.2 };
                        break;

                }

                // VRksfi stymmt soweit überein mit NRksfi. Bei ETA 0155 NRksfi plus Werte aus Tabelle13. 18.03.24.

                av_VRksfi = new List<double>();
                // Assigning the reference makes av_VRksfi and av_NRksfi the same list object, and
                // the empty list created on the line before is replaced. Any in-place change made
                // through one field shows in the other.
                av_VRksfi = av_NRksfi;

                // Four fire bending values per id, falling in the same way. Ids 5 and 6 match here
                // as well.
                switch (ankerDimensionId)
                {

                    case 1:
                        av_M0Rksfi = new List<double> { 0.8, 0.6, 0.4, 0.3 };
                        break;
                    case 2:
                        av_M0Rksfi = new List<double> { 2.0, 1.5, 1.0, 0.8 };
                        break;

                    case 3:
                        av_M0Rksfi = new List<double> { 5.6, 4.1, 2.7, 1.9 };
                        break;
                    case 4:
                        av_M0Rksfi = new List<double> { 9.7, 7.2, 4.7, 3.1 };
                        break;

                    case 5:
                        av_M0Rksfi = new List<double> { 24.8, 18.3, 11.9, 6.6 };
                        break;

                    case 6:
                        av_M0Rksfi = new List<double> { 24.8, 18.3, 11.9, 6.6 };
                        break;

                    case 7:
                        av_M0Rksfi = new List<double> { 42.4, 29.8, 17.1, 10.7 };
                        break;
                    case 8:
                        av_M0Rksfi = new List<double> { 83.6, 61.9, 40.1, 29.2 };
                        break;


                }

                //END OF GWB-


            }
            // mit IG
            //Dimensionen IG sind nicht 100% korrekt aber ausreichend genau.
            else
            {
                // wir gehen davon aus, dass IG wegen der shadowliste vorhanden ist. Es gibt bei der ETA 0155 und der 0005 nur einen M12 Anker.

                switch (ankerDimensionId)
                {

                    // Reached when ankerMaterialId is 500 or more. This branch knows only ids 1 to
                    // 4. Each id takes the thread, wrench size, nut height and diameters of the
                    // next id in the first branch, with its own torque. For example, id 1 has M8
                    // like id 2 there, but a torque of 35 instead of 30. av_DurchmesserUScheibe is
                    // not set in this branch.
                    case 1:

                        av_MGewinde = 8;
                        av_SW = 13;
                        av_Mutterhoehe = 6.5;
                        av_d0 = 12;
                        av_df_dm = 14;
                        av_Tinst = 35;
                        break;
                    case 2:

                        av_MGewinde = 10;
                        av_SW = 17;
                        av_Mutterhoehe = 8;
                        av_d0 = 15;
                        av_df_dm = 17;
                        av_Tinst = 55;
                        break;
                    case 3:

                        av_MGewinde = 12;
                        av_SW = 19;
                        av_Mutterhoehe = 10;
                        av_d0 = 18;
                        av_df_dm = 20;
                        av_Tinst = 90;
                        break;
                    case 4:

                        av_MGewinde = 16;
                        av_SW = 24;
                        av_Mutterhoehe = 13;
                        av_d0 = 24;
                        av_df_dm = 26;
                        av_Tinst = 170;
                        break;
                }
                //Korrektur der Gewindegrößen für Stiftanker M8 und M10 mit IG
                if (ankerListeId == 62000)
                {
                    // Runs only for ankerListeId 62000 and replaces the torque just set. For
                    // example, id 3 goes from 90 to 80, while id 4 stays at 170.
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_Tinst = 30;
                            break;

                        case 2:
                            av_Tinst = 50;

                            break;

                        case 3:
                            av_Tinst = 80;

                            break;

                        case 4:
                            av_Tinst = 170;

                            break;
                    }

                }

                if (ankerListeId == 63000)
                {
                    // Runs only for ankerListeId 63000 and only for ids 1 to 3. Id 4 keeps its
                    // general wrench size and torque, and its av_tsk and av_tfixmin keep their
                    // earlier values.
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_SW = 5; //M8
                            av_Tinst = 17.5;
                            av_tfixmin = 10;
                            av_tsk = 5;
                            break;

                        case 2:
                            av_SW = 6; //M10
                            av_Tinst = 42.5;
                            av_tfixmin = 14;
                            av_tsk = 6;
                            break;

                        case 3:
                            av_SW = 8; //M12
                            av_Tinst = 50;
                            av_tfixmin = 18;
                            av_tsk = 7;
                            break;

                    }

                    // As in the first branch, every 63000 anchor gets nut height -4, and
                    // av_tfixminred follows av_tsk, for example 6 for id 2.
                    av_Mutterhoehe = -4;
                    av_tfixminred = av_tsk;


                }

                // Here the diameters are copied before get_As_Gewinde, while the first branch
                // calls it first. In both branches it still runs after the thread table and its
                // list-specific corrections.
                av_df_vm = av_df_dm;
                av_df = av_df_dm;
                get_As_Gewinde();
                av_dA_Anbauteil = av_d0;
                av_dA_Bohrloch = av_d0;
                // Embedment ranges for ids 1 to 4. For example, id 4 allows 100 to 150. As in the
                // first branch, only a negative av_hef falls back to av_hefMin.
                switch (ankerDimensionId)
                {
                    case 1:

                        av_hefMin = 60;
                        av_hefMax = 100;

                        break;
                    case 2:

                        av_hefMin = 71;
                        av_hefMax = 110;

                        break;
                    case 3:

                        av_hefMin = 80;
                        av_hefMax = 130;

                        break;
                    case 4:

                        av_hefMin = 100;
                        av_hefMax = 150;
                        break;

                }

                if (av_hef < 0)
                {
                    av_hef = av_hefMin;
                }


                // Per-id offsets on Av_hef. Id 1 at Av_hef 60 gives av_h1 80 and av_hmin_std 120.
                // Id 4 at 100 gives 130 and 200.
                switch (ankerDimensionId)
                {

                    case 1:

                        av_h1 = Av_hef + 20;
                        av_hmin_std = (60) + Av_hef;

                        break;
                    case 2:

                        av_h1 = Av_hef + 24;
                        av_hmin_std = (69) + Av_hef;

                        break;
                    case 3:

                        av_h1 = Av_hef + 25;
                        av_hmin_std = (80) + Av_hef;

                        break;
                    case 4:

                        av_h1 = Av_hef + 30;
                        av_hmin_std = (100) + Av_hef;

                        break;


                }

                // As in the first branch, the standard thickness becomes the minimum thickness and
                // typeCalc_RandAchs is 1.
                av_hmin = av_hmin_std;
                typeCalc_RandAchs = 1;



                // The same concrete-state choice as in the first branch. Here ids 1 and 3 are
                // equal in both tables. For id 2, av_cmin and av_s are 60 and 120 here against 85
                // and 185. For id 4 they are 80 and 200 here against 180 and 80.
                if ((sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)) //Es ist dem Anlagenbauer selbst überlassen (-)
                {



                    switch (ankerDimensionId)
                    {

                        case 1:

                            av_smin = 50;
                            av_c = 80;
                            av_cmin = 50;
                            av_s = 80;
                            break;
                        case 2:

                            av_smin = 60;
                            av_c = 120;
                            av_cmin = 60;
                            av_s = 120;
                            break;
                        case 3:

                            av_smin = 70;
                            av_c = 140;
                            av_cmin = 70;
                            av_s = 160;
                            break;
                        case 4:


                            av_smin = 80;
                            av_c = 180;
                            av_cmin = 80;
                            av_s = 200;
                            break;

                    }
                }
                else
                {
                    switch (ankerDimensionId)
                    {

                        case 1:

                            av_smin = 50;
                            av_c = 80;
                            av_cmin = 50;
                            av_s = 80;
                            break;
                        case 2:

                            av_smin = 60;
                            av_c = 120;
                            av_cmin = 85;
                            av_s = 185;
                            break;
                        case 3:

                            av_smin = 70;
                            av_c = 140;
                            av_cmin = 70;
                            av_s = 160;
                            break;

                        case 4:


                            av_smin = 80;
                            av_c = 180;
                            av_cmin = 180;
                            av_s = 80;
                            break;

                    }
                }


                // EAD Beton-versagen

                //Spezielle Abstandssicherheitsbeiwerte für die M8 und M10 Stiftanker ohne IG
                if (ankerListeId == 61000)
                {
                    // ankerListeId 61000 keeps the N, V and M factors of the first branch, and
                    // every other id gets 1.87, 1.36 and 1.56. The M factor can still drop to 1.25
                    // in the steel switch below.
                    av_gammaMsN = 1.5;
                    av_gammaMsV = 1.25;
                    av_gammaMsM = 1.25;

                }
                else
                //Alle Stiftanker mit IG
                {
                    av_gammaMsN = 1.87;
                    av_gammaMsV = 1.36;
                    av_gammaMsM = 1.56;

                }

                //Festlegung von k7 für die M8&M10 Stiftanker *Details im kleinen Datenblatt: Spezifisch für Platte oder Stahl
                if (ankerListeId == 63000)
                {
                    // av_k7 is set only for ankerListeId 63000. For every other id this method
                    // leaves it untouched.
                    av_k7 = 0.8;

                }

                // Steel values for ids 1 to 4. Reaching the Av_hef threshold selects the larger
                // bending value and also sets av_gammaMsM to 1.25, overriding the factor chosen
                // above. For example, id 3 at Av_hef 106 gives 374 with 1.25. At its default of 80
                // it gives 92 with 1.56, or 1.25 for 61000.
                switch (ankerDimensionId)
                {

                    case 1:
                        av_NRks = 26;
                        av_V0Rks = 24;

                        if (Av_hef >= 73)
                        {
                            av_M0Rks = 103;
                            {
                                av_gammaMsM = 1.25;
                            }
                        }
                        else
                        {
                            av_M0Rks = 26;
                        }

                        break;
                    case 2:

                        av_NRks = 41;
                        av_V0Rks = 37;

                        if (Av_hef >= 90)
                        {
                            av_M0Rks = 211;
                            {
                                av_gammaMsM = 1.25;
                            }
                        }
                        else
                        {
                            av_M0Rks = 52;
                        }

                        break;
                    case 3:

                        av_NRks = 60;
                        av_V0Rks = 62;

                        if (Av_hef >= 106)
                        {
                            av_M0Rks = 374;
                            {
                                av_gammaMsM = 1.25;
                            }
                        }
                        else
                        {
                            av_M0Rks = 92;
                        }

                        break;

                    case 4:

                        av_NRks = 110;
                        av_V0Rks = 92;

                        if (Av_hef >= 138)
                        {
                            av_M0Rks = 847;
                            {
                                av_gammaMsM = 1.25;
                            }
                        }
                        else
                        {
                            av_M0Rks = 232;
                        }
                        break;

                }

                // Same fixed installation factor and exponent as in the first branch.
                av_gammaInstN = 1;

                av_powPsiC_cr = 0.5;

                // One-element pull-out lists for ids 1 to 4, all taken from the table. None is
                // computed from Av_kucrN as in the first branch.
                switch (ankerDimensionId)
                {

                    case 1:
                        av_NRkp_cr = new List<double> { 9 };
                        av_NRkp_ucr = new List<double> { 16 };
                        break;
                    case 2:
                        av_NRkp_cr = new List<double> { 16 };
                        av_NRkp_ucr = new List<double> { 25 };
                        break;
                    case 3:
                        av_NRkp_cr = new List<double> { 25 };
                        av_NRkp_ucr = new List<double> { 35 };
                        break;
                    case 4:
                        av_NRkp_cr = new List<double> { 36 };
                        av_NRkp_ucr = new List<double> { 50 };
                        break;

                }

                //Spalten1#
                av_N0RkSp1_std = 0;

                // The first splitting resistance is set to 0 for every id just above. The
                // splitting distance here is a fixed number per id instead of a multiple of
                // Av_hef. property_Spalten2, av_N0RkSp2_std and av_ccrSp2_std are not set in this
                // branch.
                switch (ankerDimensionId)
                {

                    case 1:
                        av_ccrSp1_std = 180;
                        break;
                    case 2:
                        av_ccrSp1_std = 235;
                        break;
                    case 3:
                        av_ccrSp1_std = 265;
                        break;
                    case 4:
                        av_ccrSp1_std = 300;
                        break;
                }

                // av_k8 is 2 whatever Av_hef is, unlike the threshold at 60 in the first branch.
                av_k8 = 2;
                av_lf = Av_hef;
                av_dnom = av_d0;

                // All four seismic flags start as true again. Only the shear table below can clear
                // the diameter flags here.
                property_diameterC1 = true;
                property_diameterC2 = true;
                property_steelC1 = true;
                property_steelC2 = true;


                // These copies come after the partial factors above, so av_gammaMsN_eq1 and
                // av_gammaMsN_eq2 carry 1.5 for 61000 and 1.87 for any other id.
                av_NRks_eq1 = av_NRks;
                av_NRks_eq2 = av_NRks;

                av_gammaMsN_eq1 = av_gammaMsN;
                av_gammaMsN_eq2 = av_gammaMsN;

                // All four ids have seismic pull-out values. Unlike in the first branch, this
                // switch has no default and never clears the diameter flags.
                switch (ankerDimensionId)
                {

                    case 1:
                        av_NRkp_eq1 = new List<double> { 9 };
                        av_NRkp_eq2 = new List<double> { 4.8 };
                        break;
                    case 2:
                        av_NRkp_eq1 = new List<double> { 16 };
                        av_NRkp_eq2 = new List<double> { 16.5 };
                        break;
                    case 3:
                        av_NRkp_eq1 = new List<double> { 26 };
                        av_NRkp_eq2 = new List<double> { 24.8 };
                        break;
                    case 4:
                        av_NRkp_eq1 = new List<double> { 36 };
                        av_NRkp_eq2 = new List<double> { 44.5 };
                        break;

                }

                // The seismic shear factors copy av_gammaMsV: 1.25 for 61000 and 1.36 for any
                // other id.
                av_gammaMsV_eq1 = av_gammaMsV;
                av_gammaMsV_eq2 = av_gammaMsV;


                //Festlegung Stahlversagen für die M8 und M10 Stiftanker. DATENBLÄTTER EAD
                if (ankerListeId == 61000 || ankerListeId == 62000)
                {
                    // For 61000 and 62000, seismic shear and displacement values exist for all
                    // four ids. Every other ankerListeId takes the else branch.
                    switch (ankerDimensionId)
                    {
                        case 1:
                            av_VRks_eq1 = 9.6;
                            av_VRks_eq2 = 9.7;
                            break;
                        case 2:
                            av_VRks_eq1 = 13.3;
                            av_VRks_eq2 = 14;
                            break;
                        case 3:
                            av_VRks_eq1 = 25.4;
                            av_VRks_eq2 = 18;
                            break;
                        case 4:
                            av_VRks_eq1 = 75.4;
                            av_VRks_eq2 = 32.2;
                            break;
                    }


                    switch (ankerDimensionId)
                    {

                        case 1:
                            av_deltaNeq = 4.7;
                            av_deltaVeq = 2.8;
                            break;
                        case 2:
                            av_deltaNeq = 4.5;
                            av_deltaVeq = 3.1;
                            break;
                        case 3:
                            av_deltaNeq = 4.3;
                            av_deltaVeq = 2.6;
                            break;
                        case 4:
                            av_deltaNeq = 4.9;
                            av_deltaVeq = 3.3;
                            break;

                    }

                }



                else
                {
                    // For every other ankerListeId only ids 1 to 3 have seismic shear values. Id 4
                    // reaches the default and clears both diameter flags.
                    switch (ankerDimensionId)
                    {

                        case 1:
                            av_VRks_eq1 = 11.5;
                            av_VRks_eq2 = 10.8;
                            break;
                        case 2:
                            av_VRks_eq1 = 23.3;
                            av_VRks_eq2 = 17.4;
                            break;
                        case 3:
                            av_VRks_eq1 = 31.6;
                            av_VRks_eq2 = 15.4;
                            break;
                        default:
                            property_diameterC1 = false;
                            property_diameterC2 = false;
                            break;

                    }


                    // There is no default here, so id 4 keeps its earlier seismic displacement
                    // values.
                    switch (ankerDimensionId)
                    {

                        case 1:
                            av_deltaNeq = 4.7;
                            av_deltaVeq = 2.5;
                            break;
                        case 2:
                            av_deltaNeq = 4.5;
                            av_deltaVeq = 2.8;
                            break;
                        case 3:
                            av_deltaNeq = 4.3;
                            av_deltaVeq = 2.9;
                            break;

                    }
                }


                // Fire tension values for ids 1 to 4, four entries each, each smaller than the one
                // before.
                switch (ankerDimensionId)
                {

                    case 1:
                        av_NRksfi = new List<double> { 6.1, 4.4, 2.6, 1.8 };
                        break;
                    case 2:
                        av_NRksfi = new List<double> { 10.2, 7.3, 4.3, 2.8 };
                        break;
                    case 3:
                        av_NRksfi = new List<double> { 15.7, 11.1, 6.4, 4.1 };
                        break;
                    case 4:
                        av_NRksfi = new List<double> { 29.2, 20.6, 12.0, 7.7 };
                        break;

                }

                // Unlike in the first branch, the fire shear values get their own new list here
                // and do not share av_NRksfi's list.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_VRksfi = new List<double> { 14.3, 11.1, 7.9, 6.3 };
                        break;
                    case 2:
                        av_VRksfi = new List<double> { 22.7, 17.6, 12.6, 10 };
                        break;
                    case 3:
                        av_VRksfi = new List<double> { 32.8, 25.5, 18.3, 14.6 };
                        break;
                    case 4:
                        av_VRksfi = new List<double> { 61, 47.5, 34, 27.2 };
                        break;

                }



                // Fire bending values for ids 1 to 4, falling in the same way. An id outside 1 to
                // 4 keeps the previous list.
                switch (ankerDimensionId)
                {

                    case 1:
                        av_M0Rksfi = new List<double> { 6.2, 4.5, 2.7, 1.8 };
                        break;
                    case 2:
                        av_M0Rksfi = new List<double> { 13.2, 9.4, 5.6, 3.6 };
                        break;
                    case 3:
                        av_M0Rksfi = new List<double> { 24.4, 17.2, 10.0, 6.4 };
                        break;
                    case 4:
                        av_M0Rksfi = new List<double> { 61.8, 43.6, 25.3, 16.2 };
                        break;

                }


            }
            //END OF SZ

        }

    }

}
