/*
 * Fills the approval values for one anchor type from the current selection and writes every result
 * to fields of this partial class. The inputs are the design method chosen in the shared main
 * window's input view model, AppStatics.firma, ankerDimensionId, kopfformId and ankerMaterialId;
 * from them it sets approval references, geometry, spacing and edge limits, characteristic
 * resistances, and seismic and fire values. setBSZ runs in a fixed order: geometry comes first
 * because later steps read av_MGewinde, av_hef and av_dk, and a final block for design method 2
 * overwrites several earlier values. A field that no switch case matches keeps whatever value it
 * held before the call.
 */
using SharedLib.Statics;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Returns nothing; every result is a field write. It reads
        /// sharedMainWindow.mainViewModel.InputViewModel twice, so that chain must be populated
        /// before the call or a NullReferenceException follows. For ids outside 1–16 most switches
        /// match nothing, and fields such as av_hef keep earlier values that the derived steps then
        /// reuse.
        /// </summary>
        private void setBSZ()
        {
            // solve kapitelseite73
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
            {
                // Under design method 2, firma 1 selects one approval set and any other value
                // selects the second; both sets carry the same EAD reference.
                if (AppStatics.firma == 1)
                {
                    this.av_Nummer = "ETA-16/0656";
                    this.av_EAD = "EAD 330747-00-0601";
                    this.av_NummerUriMKTde = "https://www.vendor-one.example/fast/600/ZUL_DIBt_ETA_DE_TSM_MEHRF_10264_10265_10266_10267_10268_16_0656_191010..pdf";
                    this.av_NummerUriMKTen = "https://www.vendor-one-global.example/fast/600/ZUL_DIBt_ETA_EN_TSM_MEHRF_10264_10265_10266_10267_10268_16_0656_191010..pdf";
                }
                else
                {
                    this.av_Nummer = "ETA-16/0439";
                    this.av_EAD = "EAD 330747-00-0601";
                    this.av_NummerUriMKTde = "https://vendor-two.example/wp-content/uploads/2024/01/zul_eta_bsz_mehrfach_deu.pdf";
                    this.av_NummerUriMKTen = "https://vendor-two.example/wp-content/uploads/2024/01/zul_eta_bsz_mehrfach_eng.pdf";
                }
                
                // Property_Kap73 is only ever set to true, and only for ids 2, 15 and 16 under
                // design method 2. No line of this method sets it false, so a true from an earlier
                // call stays true.
                if (ankerDimensionId == 2 || ankerDimensionId == 15 || ankerDimensionId == 16) Property_Kap73 = true;
            }
            else
            {
                // The other design methods pick one of three approval sets: firma 1, firma 2, or
                // any other value through default. Each branch fills the same four fields: the
                // number, the EAD text and two document links.
                switch (AppStatics.firma)
                {
                    case 1:
                        this.av_Nummer = "ETA-16/0655";
                        this.av_EAD = "EAD 330232-01-0601, Ed.05/2021";
                        this.av_NummerUriMKTde = "https://www.vendor-one.example/fast/600/ETA%2016%200655%20deutsch%20%28002%29.pdf";
                        this.av_NummerUriMKTen = "https://www.vendor-one-global.example/fast/600/ETA%2016%200655%20englisch.pdf";
                        break;

                    case 2:
                        this.av_Nummer = "ETA-20/0297";
                        this.av_EAD = "EAD 330011-00-0601 und EAD 330232-00-0601";
                        this.av_NummerUriMKTde = "https://www.dibt.de/pdf_storage/2020/ETA-20!0297(8.06.01-74!20).pdf";
                        this.av_NummerUriMKTen = "https://www.dibt.de/pdf_storage/2020/ETA-20!0297(8.06.01-74!20)e.pdf";
                        break;

                    default:
                        this.av_Nummer = "ETA-16/0204";
                        this.av_EAD = "EAD 330011-00-0601, Ed.07/2014 und EAD 330232-00-0601, Ed. 10/2016";
                        this.av_NummerUriMKTde = "https://vendor-two.example/wp-content/uploads/2024/01/zul_eta_bsz_deu.pdf";
                        this.av_NummerUriMKTen = "https://vendor-two.example/wp-content/uploads/2024/01/zul_eta_bsz_eng.pdf";
                        break;
                }

            }
            // solve kapitelseite73 ende

            // Common to all
            this.property_crackedConcrete = true;
            // Gap filling is switched off only for head shapes 3, 6 and 7 and switched on for all
            // others, including ids outside 1–8.
            if (kopfformId == 3 || kopfformId == 6 || kopfformId == 7) this.property_gapFilling = false;
            else this.property_gapFilling = true;
            this.property_seismic = true;
            this.property_fire = true;
            // Only id 15 clears property_diameterFire, and the method never sets it true, so other
            // ids keep their prior value. Id 15 is also the one id that gets no fire resistance
            // lists further down.
            if (ankerDimensionId == 15) this.property_diameterFire = false;
            this.type_ConcreteScrew = true;
            this.property_mehrfach = true;
            this.property_steelMehrfach = true;
            // This uses the same three ids as Property_Kap73, but it applies under every design
            // method.
            if (ankerDimensionId == 15 || ankerDimensionId == 16 || ankerDimensionId == 2) this.property_sizeMehrfach = true;
            // Ids 15 and 16 clear property_diameterEinzel; this method never sets it true.
            if (ankerDimensionId == 15 || ankerDimensionId == 16) this.property_diameterEinzel = false;
            // Head shapes 6, 7 and 8 allow mounting without a counter nut and set av_Montage to 0.
            // Of these, only shape 8 also allows countering at the concrete. Every other shape
            // turns both flags off and uses av_Montage 2.
            if (kopfformId == 6 || kopfformId == 7 || kopfformId == 8)
            {
                this.property_AMohneKonterungMoeglich = true;

                if (kopfformId == 8) this.property_AMKonterungAmBetonMoeglich = true;
                else this.property_AMKonterungAmBetonMoeglich = false;

                this.av_Montage = 0;
            }
            else
            {
                this.property_AMohneKonterungMoeglich = false;
                this.property_AMKonterungAmBetonMoeglich = false;
                this.av_Montage = 2;
            }
            // av_tvs is the same, 5, for every id.
            this.av_tvs = 5;

            // Geometry table keyed by dimension id. It must run before the washer switch and the
            // derived values, because those read av_MGewinde, av_hef and av_dk. In every case
            // av_d0 equals av_MGewinde. av_h0 exceeds av_hnom by 5 for thread sizes 5 and 6 and by
            // 10 for sizes 8 to 14. Ids 1 and 16 share thread 6 and the same diameters but differ
            // in embedment: hef is 31 for id 1 and 27 for id 16. An id with no case leaves all
            // eight fields unchanged.
            switch (this.ankerDimensionId)
            {
                case 15:
                    this.av_MGewinde = 5;
                    this.av_dk = 4;
                    this.av_d0 = 5;
                    this.av_df_dm = 7;
                    this.av_hef = 27;
                    this.av_h0 = 40;
                    this.av_hnom = 35;
                    // Install torque follows thread size: 8 for thread 5, 10 for thread 6, 20 for
                    // 8, 40 for 10, 60 for 12 and 80 for 14.
                    this.av_Tinst = 8;
                    break;

                case 16:
                    this.av_MGewinde = 6;
                    this.av_dk = 5.1;
                    this.av_d0 = 6;
                    this.av_df_dm = 8;
                    this.av_hef = 27;
                    this.av_h0 = 40;
                    this.av_hnom = 35;
                    this.av_Tinst = 10;
                    break;

                case 1:
                    this.av_MGewinde = 6;
                    this.av_dk = 5.1;
                    this.av_d0 = 6;
                    this.av_df_dm = 8;
                    this.av_hef = 31;
                    this.av_h0 = 45;
                    this.av_hnom = 40;
                    this.av_Tinst = 10;
                    break;

                case 2:
                    this.av_MGewinde = 6;
                    this.av_dk = 5.1;
                    this.av_d0 = 6;
                    this.av_df_dm = 8;
                    this.av_hef = 44;
                    this.av_h0 = 60;
                    this.av_hnom = 55;
                    this.av_Tinst = 10;
                    break;

                case 3:
                    this.av_MGewinde = 8;
                    this.av_dk = 7.1;
                    this.av_d0 = 8;
                    this.av_df_dm = 12;
                    this.av_hef = 35;
                    this.av_h0 = 55;
                    this.av_hnom = 45;
                    this.av_Tinst = 20;
                    break;

                case 4:
                    this.av_MGewinde = 8;
                    this.av_dk = 7.1;
                    this.av_d0 = 8;
                    this.av_df_dm = 12;
                    this.av_hef = 43;
                    this.av_h0 = 65;
                    this.av_hnom = 55;
                    this.av_Tinst = 20;
                    break;
                
                case 5:
                    this.av_MGewinde = 8;
                    this.av_dk = 7.1;
                    this.av_d0 = 8;
                    this.av_df_dm = 12;
                    this.av_hef = 52;
                    this.av_h0 = 75;
                    this.av_hnom = 65;
                    this.av_Tinst = 20;
                    break;

                case 6:
                    this.av_MGewinde = 10;
                    this.av_dk = 9.1;
                    this.av_d0 = 10;
                    this.av_df_dm = 14;
                    this.av_hef = 43;
                    this.av_h0 = 65;
                    this.av_hnom = 55;
                    this.av_Tinst = 40;
                    break;

                case 7:
                    this.av_MGewinde = 10;
                    this.av_dk = 9.1;
                    this.av_d0 = 10;
                    this.av_df_dm = 14;
                    this.av_hef = 60;
                    this.av_h0 = 85;
                    this.av_hnom = 75;
                    this.av_Tinst = 40;
                    break;

                case 8:
                    this.av_MGewinde = 10;
                    this.av_dk = 9.1;
                    this.av_d0 = 10;
                    this.av_df_dm = 14;
                    this.av_hef = 68;
                    this.av_h0 = 95;
                    this.av_hnom = 85;
                    this.av_Tinst = 40;
                    break;

                case 9:
                    this.av_MGewinde = 12;
                    this.av_dk = 11.1;
                    this.av_d0 = 12;
                    this.av_df_dm = 16;
                    this.av_hef = 50;
                    this.av_h0 = 75;
                    this.av_hnom = 65;
                    this.av_Tinst = 60;
                    break;

                case 10:
                    this.av_MGewinde = 12;
                    this.av_dk = 11.1;
                    this.av_d0 = 12;
                    this.av_df_dm = 16;
                    this.av_hef = 67;
                    this.av_h0 = 95;
                    this.av_hnom = 85;
                    this.av_Tinst = 60;
                    break;

                case 11:
                    this.av_MGewinde = 12;
                    this.av_dk = 11.1;
                    this.av_d0 = 12;
                    this.av_df_dm = 16;
                    this.av_hef = 80;
                    this.av_h0 = 110;
                    this.av_hnom = 100;
                    this.av_Tinst = 60;
                    break;

                case 12:
                    this.av_MGewinde = 14;
                    this.av_dk = 13.1;
                    this.av_d0 = 14;
                    this.av_df_dm = 18;
                    this.av_hef = 58;
                    this.av_h0 = 85;
                    this.av_hnom = 75;
                    this.av_Tinst = 80;
                    break;

                case 13:
                    this.av_MGewinde = 14;
                    this.av_dk = 13.1;
                    this.av_d0 = 14;
                    this.av_df_dm = 18;
                    this.av_hef = 79;
                    this.av_h0 = 110;
                    this.av_hnom = 100;
                    this.av_Tinst = 80;
                    break;

                case 14:
                    this.av_MGewinde = 14;
                    this.av_dk = 13.1;
                    this.av_d0 = 14;
                    this.av_df_dm = 18;
                    this.av_hef = 92;
                    this.av_h0 = 125;
                    this.av_hnom = 115;
                    this.av_Tinst = 80;
                    break;
            }
            // Washer diameter is chosen by head shape first, then by the thread size set above.
            // Combinations not listed leave av_DurchmesserUScheibe unchanged; for example, head
            // shape 2 with thread 8, or head shape 5 with any thread other than 6.
            switch (kopfformId)
            {
                case 1:
                    switch (this.av_MGewinde)
                    {
                        case 5:
                            this.av_DurchmesserUScheibe = 12.5;
                            break;

                        case 6:
                            // Material ids below 500 get 15; all others get 17. Head shape 4 uses
                            // the same split further down, with 14.5 and 15.
                            if (ankerMaterialId < 500) this.av_DurchmesserUScheibe = 15;
                            else this.av_DurchmesserUScheibe = 17;
                            break;

                        case 8:
                            this.av_DurchmesserUScheibe = 16;
                            break;

                        case 10:
                            this.av_DurchmesserUScheibe = 20;
                            break;

                        case 12:
                            this.av_DurchmesserUScheibe = 23.5;
                            break;

                        case 14:
                            this.av_DurchmesserUScheibe = 28;
                            break;
                    }
                    break;

                case 2:
                    // Head shape 2 defines a washer only for thread 10.
                    if (this.av_MGewinde == 10) this.av_DurchmesserUScheibe = 44;
                    break;

                case 3:
                    switch (this.av_MGewinde)
                    {
                        case 5:
                            this.av_DurchmesserUScheibe = 12;
                            break;

                        case 6:
                            this.av_DurchmesserUScheibe = 13;
                            break;

                        case 8:
                            this.av_DurchmesserUScheibe = 19.5;
                            break;

                        case 10:
                            this.av_DurchmesserUScheibe = 21.5;
                            break;
                    }
                    break;

                case 4:
                    switch (this.av_MGewinde)
                    {
                        case 5:
                            this.av_DurchmesserUScheibe = 14;
                            break;

                        case 6:
                            if (ankerMaterialId < 500) this.av_DurchmesserUScheibe = 14.5;
                            else this.av_DurchmesserUScheibe = 15;
                            break;

                    }
                    break;

                case 5:
                    if (this.av_MGewinde == 6) this.av_DurchmesserUScheibe = 18;
                    break;

                case 6:
                    if (this.av_MGewinde == 6) this.av_DurchmesserUScheibe = 25;
                    break;

                case 7:
                    if (this.av_MGewinde == 6) this.av_DurchmesserUScheibe = 16;
                    break;

                case 8:
                    switch (this.av_MGewinde)
                    {
                        case 8:
                            this.av_DurchmesserUScheibe = 20;
                            break;

                        case 10:
                            this.av_DurchmesserUScheibe = 24;
                            break;

                    }
                    break;
            }

            
            
            // These derived values take over the table entries directly: hefMin equals hef, and df
            // and df_vm both equal df_dm.
            this.av_hefMin = this.av_hef;
            this.av_df = this.av_df_dm;
            this.av_df_vm = this.av_df_dm;
            // Circular cross-section from the core diameter dk. For example, dk 5.1 gives
            // π/4·26.01 ≈ 20.43, and dk 4 (id 15) gives ≈ 12.57.
            this.av_As = (Math.PI / 4D) * Math.Pow(this.av_dk, 2);
            this.av_Fi = 1;
            // Both dA fields take the thread size, so id 3 gives 8 for the attached part and for
            // the drill hole.
            this.av_dA_Anbauteil = this.av_MGewinde;
            this.av_dA_Bohrloch = this.av_MGewinde;

            // Minimum spacing and edge distance are equal in every case. The standard minimum
            // member thickness is raised when firma is 1, but only for ids 1–14; ids 15 and 16
            // stay at 80. For example, id 7 gives 90, or 130 when firma is 1.
            switch (this.ankerDimensionId)
            {
                case 15:
                case 16:
                    // Ids 15 and 16 share these three values.
                    av_smin = 35;
                    av_cmin = 35;
                    av_hmin_std = 80;
                    break;

                case 1:
                case 2:
                case 3:
                    this.av_smin = 40;
                    this.av_cmin = 40;
                    this.av_hmin_std = 80;
                    if (AppStatics.firma == 1) this.av_hmin_std = 100D;
                    break;
                case 4:
                    this.av_smin = 50;
                    this.av_cmin = 50;
                    this.av_hmin_std = 80;
                    if (AppStatics.firma == 1) this.av_hmin_std = 100D;
                    break;
                case 5:
                    this.av_smin = 50;
                    this.av_cmin = 50;
                    this.av_hmin_std = 80;
                    if (AppStatics.firma == 1) this.av_hmin_std = 120D;
                    break;

                case 6:
                    this.av_smin = 50;
                    this.av_cmin = 50;
                    this.av_hmin_std = 80;
                    if (AppStatics.firma == 1) this.av_hmin_std = 100D;
                    break;

                case 7:
                    this.av_smin = 50;
                    this.av_cmin = 50;
                    this.av_hmin_std = 90;
                    if (AppStatics.firma == 1) this.av_hmin_std = 130D;
                    break;

                case 8:
                    this.av_smin = 50;
                    this.av_cmin = 50;
                    this.av_hmin_std = 102;
                    if (AppStatics.firma == 1) this.av_hmin_std = 130D;
                    break;

                case 9:
                    this.av_smin = 50;
                    this.av_cmin = 50;
                    this.av_hmin_std = 80;
                    if (AppStatics.firma == 1) this.av_hmin_std = 120D;
                    break;

                case 10:
                    this.av_smin = 50;
                    this.av_cmin = 50;
                    this.av_hmin_std = 101;
                    if (AppStatics.firma == 1) this.av_hmin_std = 130D;
                    break;

                case 11:
                    this.av_smin = 70;
                    this.av_cmin = 70;
                    this.av_hmin_std = 120;
                    if (AppStatics.firma == 1) this.av_hmin_std = 150D;
                    break;

                case 12:
                    this.av_smin = 50;
                    this.av_cmin = 50;
                    this.av_hmin_std = 87;
                    if (AppStatics.firma == 1) this.av_hmin_std = 130D;
                    break;

                case 13:
                    this.av_smin = 70;
                    this.av_cmin = 70;
                    this.av_hmin_std = 119;
                    if (AppStatics.firma == 1) this.av_hmin_std = 150D;
                    break;

                case 14:
                    this.av_smin = 70;
                    this.av_cmin = 70;
                    this.av_hmin_std = 138;
                    if (AppStatics.firma == 1) this.av_hmin_std = 170D;
                    break;

            }


            // av_hmin is copied from the standard value here. The design-method-2 block copies it
            // again after changing av_hmin_std for id 2, so the two copies must stay in that
            // order.
            this.av_hmin = this.av_hmin_std;
            // The partial safety factors are the same for every id. The seismic tension factors
            // below are copied from av_gammaMsN, so this line must come before that copy.
            this.av_gammaMsN = 1.5;
            this.av_gammaMsV = 1.25;
            this.av_gammaMsM = 1.25;

            // Characteristic steel resistances for tension, shear and bending. Ids 1, 2 and 16
            // share 14 / 7 / 10.9. Ids 3–4 and id 5 differ only in shear (13.5 versus 17), and ids
            // 6 and 7–8 differ in the same way. Id 15 has the lowest values.
            switch (this.ankerDimensionId)
            {
                case 1:
                case 2:
                    this.av_NRks = 14.0;
                    this.av_V0Rks = 7.0;
                    this.av_M0Rks = 10.9;
                    break;

                case 3:
                case 4:
                    this.av_NRks = 27.0;
                    this.av_V0Rks = 13.5;
                    this.av_M0Rks = 26.0;
                    break;

                case 5:
                    this.av_NRks = 27.0;
                    this.av_V0Rks = 17.0;
                    this.av_M0Rks = 26.0;
                    break;

                case 6:
                    this.av_NRks = 45.0;
                    this.av_V0Rks = 22.5;
                    this.av_M0Rks = 56.0;
                    break;

                case 7:
                case 8:
                    this.av_NRks = 45.0;
                    this.av_V0Rks = 34.0;
                    this.av_M0Rks = 56.0;
                    break;

                case 9:
                    this.av_NRks = 67.0;
                    this.av_V0Rks = 33.5;
                    this.av_M0Rks = 113.0;
                    break;

                case 10:
                case 11:
                    this.av_NRks = 67.0;
                    this.av_V0Rks = 42.0;
                    this.av_M0Rks = 113.0;
                    break;

                case 12:
                case 13:
                case 14:
                    this.av_NRks = 94.0;
                    this.av_V0Rks = 56.0;
                    this.av_M0Rks = 185.0;
                    break;
                case 15:
                    this.av_NRks = 8.7;
                    this.av_V0Rks = 4.4;
                    this.av_M0Rks = 5.3;
                    break;
                case 16:
                    this.av_NRks = 14;
                    this.av_V0Rks = 7.0;
                    this.av_M0Rks = 10.9;
                    break;
            }

            // k7 and the cracked-concrete exponent are constant. av_gammaInstN starts at 1.0 here
            // and is raised only for id 15 under design method 2.
            this.av_k7 = 0.80;
            this.av_gammaInstN = 1.0;
            this.av_powPsiC_cr = 0.5;
            // Concrete-formula pull-out value 7.7·√20·hef^1.5/1000, computed from the av_hef just
            // set. For id 7 (hef 60): 7.7·4.472·464.8/1000 ≈ 16.0. The second line uses factor
            // 11.0 instead; for id 10 (hef 67) the two give ≈ 18.88 and ≈ 26.98.
            var cr_nrkp_karter = 7.7 * Math.Sqrt(20) * Math.Pow(this.av_hef, 1.5) / 1000;
            var cr_nrkp_karter_s4 = 11.0 * Math.Sqrt(20) * Math.Pow(this.av_hef, 1.5) / 1000;
            // One-element lists holding 0 act as defaults. Ids 15 and 16 have no case below, so
            // they keep 0 unless the design-method-2 block replaces them. Every assignment creates
            // a new list, so the two fields never share an instance.
            this.av_NRkp_cr = new List<double>() { 0 };
            this.av_NRkp_ucr = new List<double>() { 0 };

            // Ids 1–6 and 9 use fixed pull-out values. Ids 7 and 8 use the formula only for
            // cracked concrete, with fixed uncracked values. Ids 10–14 use both formulas; for id
            // 14 (hef 92) that gives ≈ 30.39 cracked and ≈ 43.41 uncracked.
            switch (this.ankerDimensionId)
            {
                case 1:
                    this.av_NRkp_cr = new List<double>() { 2 };
                    this.av_NRkp_ucr = new List<double>() { 4 };
                    break;
                case 2:
                    this.av_NRkp_cr = new List<double>() { 4 };
                    this.av_NRkp_ucr = new List<double>() { 9 };
                    break;
                case 3:
                    this.av_NRkp_cr = new List<double>() { 5 };
                    this.av_NRkp_ucr = new List<double>() { 7.5 };
                    break;
                case 4:
                    this.av_NRkp_cr = new List<double>() { 9 };
                    this.av_NRkp_ucr = new List<double>() { 12 };
                    break;
                case 5:
                    this.av_NRkp_cr = new List<double>() { 12 };
                    this.av_NRkp_ucr = new List<double>() { 16 };
                    break;
                case 6:
                    this.av_NRkp_cr = new List<double>() { 9 };
                    this.av_NRkp_ucr = new List<double>() { 12 };
                    break;
                case 7:
                    this.av_NRkp_cr = new List<double>() { cr_nrkp_karter };
                    this.av_NRkp_ucr = new List<double>() { 20 };
                    break;
                case 8:
                    this.av_NRkp_cr = new List<double>() { cr_nrkp_karter };
                    this.av_NRkp_ucr = new List<double>() { 26 };
                    break;
                case 9:
                    this.av_NRkp_cr = new List<double>() { 12 };
                    this.av_NRkp_ucr = new List<double>() { 16 };
                    break;

                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                    this.av_NRkp_cr = new List<double>() { cr_nrkp_karter };
                    this.av_NRkp_ucr = new List<double>() { cr_nrkp_karter_s4 };
                    break;
            }

            // The splitting resistance is reset to 0 and the second splitting case turned off for
            // every id; only the characteristic edge distance varies below.
            this.av_N0RkSp1_std = 0;
            this.property_Spalten2 = false;
            // Ids 15 and 16 both use 60. An id outside 1–16 keeps its previous av_ccrSp1_std.
            switch (this.ankerDimensionId)
            {
                case 1:
                    this.av_ccrSp1_std = 60;
                    break;
                case 2:
                    this.av_ccrSp1_std = 80;
                    break;
                case 3:
                    this.av_ccrSp1_std = 60;
                    break;
                case 4:
                    this.av_ccrSp1_std = 70;
                    break;
                case 5:
                    this.av_ccrSp1_std = 75;
                    break;
                case 6:
                    this.av_ccrSp1_std = 70;
                    break;
                case 7:
                    this.av_ccrSp1_std = 90;
                    break;
                case 8:
                    this.av_ccrSp1_std = 105;
                    break;
                case 9:
                    this.av_ccrSp1_std = 75;
                    break;
                case 10:
                    this.av_ccrSp1_std = 105;
                    break;
                case 11:
                    this.av_ccrSp1_std = 120;
                    break;
                case 12:
                    this.av_ccrSp1_std = 90;
                    break;
                case 13:
                    this.av_ccrSp1_std = 120;
                    break;
                case 14:
                    this.av_ccrSp1_std = 140;
                    break;
                case 15:
                    this.av_ccrSp1_std = 60;
                    break;
                case 16:
                    this.av_ccrSp1_std = 60;
                    break;
            }

            // k8 is 2 when hef is at least 60, otherwise 1. That makes it 2 for ids 7, 8, 10, 11,
            // 13 and 14. Id 12 (hef 58) stays at 1.
            this.av_k8 = 1;
            if (this.av_hef >= 60) this.av_k8 = 2;

            // Anchorage length equals hef, and nominal diameter equals the thread size.
            this.av_lf = this.av_hef;
            this.av_dnom = this.av_MGewinde;

            // Both seismic category flags start true. Every later write to them only clears them:
            // here for head shapes 6 and 7, then in the seismic switch, then for ids 11 and 14
            // with head shape 3 when the gap is not filled, and finally under design method 2.
            // Once cleared in a call, a flag stays cleared.
            this.property_diameterC1 = true;
            this.property_diameterC2 = true;
            if (kopfformId == 6 || kopfformId == 7)
            {
                this.property_diameterC1 = false;
                this.property_diameterC2 = false;
            }
            // steelC1 is always set true. steelC2 is set true only for material ids below 500 and
            // is never set false here.
            this.property_steelC1 = true;
            if (ankerMaterialId < 500) this.property_steelC2 = true;

            // for seismic
            this.av_NRks_eq1 = this.av_NRks;
            // Seismic steel tension resistance and its safety factor are copied from the static
            // values, so they must follow the NRks switch and the gammaMsN assignment.
            this.av_NRks_eq2 = this.av_NRks;
            this.av_gammaMsN_eq1 = this.av_gammaMsN;
            this.av_gammaMsN_eq2 = this.av_gammaMsN;

            // This is the same formula and factor as the cracked static value. It gives ≈ 19.31
            // for id 8 (hef 68), ≈ 24.64 for id 11 (hef 80) and ≈ 30.39 for id 14 (hef 92).
            var eq_nrkp_karter = 7.7 * Math.Sqrt(20) * Math.Pow(this.av_hef, 1.5) / 1000;
            // Only ids 1, 2, 5, 6, 8, 11 and 14 have seismic pull-out data. Ids 1, 2 and 6 get
            // only the first-category list and clear C2. Ids 5, 8, 11 and 14 get both lists. All
            // other ids clear C1 and C2 through default. Neither list field is reset beforehand,
            // so unmatched ids keep earlier lists.
            switch (this.ankerDimensionId)
            {
                case 1:
                    this.av_NRkp_eq1 = new List<double>() { 2 };
                    property_diameterC2 = false;
                    break;
                case 2:
                    this.av_NRkp_eq1 = new List<double>() { 4 };
                    property_diameterC2 = false;
                    break;
                case 5:
                    this.av_NRkp_eq1 = new List<double>() { 12 };
                    this.av_NRkp_eq2 = new List<double>() { 2.4 };
                    break;
                case 6:
                    this.av_NRkp_eq1 = new List<double>() { 9 };
                    property_diameterC2 = false;
                    break;

                case 8:
                    this.av_NRkp_eq1 = new List<double>() { eq_nrkp_karter };
                    this.av_NRkp_eq2 = new List<double>() { 5.4 };
                    break;

                case 11:
                    this.av_NRkp_eq1 = new List<double>() { eq_nrkp_karter };
                    this.av_NRkp_eq2 = new List<double>() { 7.1 };
                    break;
                case 14:
                    this.av_NRkp_eq1 = new List<double>() { eq_nrkp_karter };
                    this.av_NRkp_eq2 = new List<double>() { 10.5 };
                    break;
                default:
                    this.property_diameterC1 = false;
                    this.property_diameterC2 = false;
                    break;
            }

            // The seismic shear safety factors are the same for both categories and every id.
            av_gammaMsV_eq1 = 1.25;
            av_gammaMsV_eq2 = 1.25;

            // First-category seismic shear exists for the same seven ids as the pull-out data;
            // other ids keep their previous av_VRks_eq1.
            switch (ankerDimensionId)
            {
                case 1:
                    av_VRks_eq1 = 4.7;
                    break;
                case 2:
                    av_VRks_eq1 = 5.5;
                    break;
                case 5:
                    av_VRks_eq1 = 8.5;
                    break;
                case 6:
                    av_VRks_eq1 = 13.5;
                    break;
                case 8:
                    av_VRks_eq1 = 15.3;
                    break;
                case 11:
                    av_VRks_eq1 = 21.0;
                    break;
                case 14:
                    av_VRks_eq1 = 22.4;
                    break;

            }

            // The gap-filled choice read from the input view model selects the second-category
            // shear values and displacements. This is separate from property_gapFilling, which was
            // set above from the head shape alone.
            if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
            {
                // Second-category shear is defined only for ids 5, 8, 11 and 14, the ids that also
                // received second-category pull-out values.
                switch (ankerDimensionId)
                {
                    case 5:
                        this.av_VRks_eq2 = 9.9;
                        break;
                    case 8:
                        this.av_VRks_eq2 = 18.5;
                        break;
                    case 11:
                        this.av_VRks_eq2 = 31.6;
                        break;
                    case 14:
                        this.av_VRks_eq2 = 40.7;
                        break;
                }

                // Shear displacement is reset to 0 for every id without second-category data.
                switch (this.ankerDimensionId)
                {
                    case 5:
                        av_deltaVeq = 1.68;
                        break;
                    case 8:
                        av_deltaVeq = 2.91;
                        break;
                    case 11:
                        av_deltaVeq = 1.88;
                        break;
                    case 14:
                        av_deltaVeq = 2.42;
                        break;
                    default:
                        av_deltaVeq = 0;
                        break;
                }
            }
            else
            {
                // Without gap filling, head shape 3 lowers the values for ids 5 and 8, and for ids
                // 11 and 14 it clears C2 instead. For example, id 8 with head shape 3 gets 13.7
                // here and 2.98 below, instead of 21.9 and 4.71.
                switch (this.ankerDimensionId)
                {
                    case 5:
                        this.av_VRks_eq2 = 10.3;
                        if (kopfformId == 3) this.av_VRks_eq2 = 3.6;
                        break;
                    case 8:
                        this.av_VRks_eq2 = 21.9;
                        if (kopfformId == 3) this.av_VRks_eq2 = 13.7;
                        break;
                    case 11:
                        this.av_VRks_eq2 = 24.4;
                        if (kopfformId == 3) property_diameterC2 = false;
                        break;
                    case 14:
                        this.av_VRks_eq2 = 23.3;
                        if (kopfformId == 3) property_diameterC2 = false;
                        break;
                }
                switch (ankerDimensionId)
                {
                    case 5:
                        av_deltaVeq = 4.21;
                        if (kopfformId == 3) av_deltaVeq = 2.51;
                        break;
                    case 8:
                        av_deltaVeq = 4.71;
                        if (kopfformId == 3) av_deltaVeq = 2.98;
                        break;
                    case 11:
                        av_deltaVeq = 4.42;
                        break;
                    case 14:
                        av_deltaVeq = 5.60;
                        break;
                    default:
                        av_deltaVeq = 0;
                        break;
                }
            }


            // Tension displacement does not depend on gap filling and is 0 for every id other than
            // 5, 8, 11 and 14.
            switch (this.ankerDimensionId)
            {
                case 5:
                    this.av_deltaNeq = 0.66;
                    break;
                case 8:
                    this.av_deltaNeq = 0.32;
                    break;
                case 11:
                    this.av_deltaNeq = 0.57;
                    break;
                case 14:
                    this.av_deltaNeq = 1.16;
                    break;
                default:
                    this.av_deltaNeq = 0;
                    break;
            }

            // for fire
            switch (this.ankerDimensionId)
            {
                case 1:
                case 2:
                case 16:
                    // Each fire list holds four decreasing values. The groups follow thread size:
                    // ids 1, 2 and 16 have thread 6; ids 3–5 thread 8; ids 6–8 thread 10; ids 9–11
                    // thread 12; ids 12–14 thread 14. Id 15 has no case and keeps its previous
                    // list.
                    this.av_NRksfi = new List<double> { 0.9, 0.8, 0.6, 0.4 };
                    break;
                case 3:
                case 4:
                case 5:
                    this.av_NRksfi = new List<double> { 2.4, 1.7, 1.1, 0.7 };
                    break;
                case 6:
                case 7:
                case 8:
                    this.av_NRksfi = new List<double> { 4.4, 3.3, 2.3, 1.7 };
                    break;
                case 9:
                case 10:
                case 11:
                    this.av_NRksfi = new List<double> { 7.3, 5.8, 4.2, 3.4 };
                    break;
                case 12:
                case 13:
                case 14:
                    this.av_NRksfi = new List<double> { 10.3, 8.2, 5.9, 4.8 };
                    break;
            }

            // Both fields now refer to the same list instance, so any change to elements through
            // one field shows through the other.
            av_VRksfi = av_NRksfi;

            // Fire bending values use the same id grouping and four-entry layout as the tension
            // lists above; id 15 again keeps its previous value.
            switch (this.ankerDimensionId)
            {
                case 1:
                case 2:
                case 16:
                    this.av_M0Rksfi = new List<double> { 0.7, 0.6, 0.5, 0.3 };
                    break;
                case 3:
                case 4:
                case 5:
                    this.av_M0Rksfi = new List<double> { 2.4, 1.8, 1.2, 0.9 };
                    break;
                case 6:
                case 7:
                case 8:
                    this.av_M0Rksfi = new List<double> { 5.9, 4.5, 3.0, 2.3 };
                    break;
                case 9:
                case 10:
                case 11:
                    this.av_M0Rksfi = new List<double> { 12.3, 9.7, 7.0, 5.7 };
                    break;
                case 12:
                case 13:
                case 14:
                    this.av_M0Rksfi = new List<double> { 20.4, 15.9, 11.6, 9.4 };
                    break;
            }

            // The design-method-2 overrides must stay last, because they replace av_hmin, the
            // pull-out lists, the seismic flags and the fire spacing that the steps above set.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
            {
                // Id 2 gets 100 whatever firma is. av_hmin is copied again because the earlier
                // copy was taken before this change.
                if (ankerDimensionId == 2) av_hmin_std = 100D;
                this.av_hmin = this.av_hmin_std;

                // Cracked and uncracked pull-out become equal for ids 15, 16 and 2, replacing the
                // 0 defaults for ids 15 and 16. Id 15 also raises the installation safety factor
                // from 1.0 to 1.2.
                switch (this.ankerDimensionId)
                {
                    case 15:
                        this.av_NRkp_cr = new List<double>() { 1.5 };
                        this.av_NRkp_ucr = new List<double>() { 1.5 };
                        this.av_gammaInstN = 1.2;
                        break;
                    case 16:
                        this.av_NRkp_cr = new List<double>() { 3 };
                        this.av_NRkp_ucr = new List<double>() { 3 };
                        break;
                    case 2:
                        this.av_NRkp_cr = new List<double>() { 7.5 };
                        this.av_NRkp_ucr = new List<double>() { 7.5 };
                        break;
                }

                // Under design method 2, both seismic category flags are cleared for every id,
                // whatever the earlier steps set.
                this.property_diameterC1 = false;
                this.property_diameterC2 = false;
                // Fire spacing and edge distance follow from hef and are set only under design
                // method 2. For example, id 15 (hef 27) gives 108 and 54, and id 2 (hef 44) gives
                // 176 and 88.
                this.av_scrfi = 4 * this.av_hef;
                this.av_ccrfi = 2 * this.av_hef;
            }
        }
    }
}
