/*
 * Fills the av_ fields of Zulassungswerte with per-size anchor data chosen by ankerDimensionId and
 * ankerFestigkeitId, then derives dependent values from those lookups. getWerte_Bst handles
 * indices 1 to 12 and computes the steel resistances from a formula. getWerte_A handles indices 1
 * to 8, reads montage choices from sharedMainWindow's InputViewModel, and takes the resistances
 * from fixed tables. Both methods store their results in instance fields rather than returning
 * them. Within each method the order matters: size lookups come first, and the negative-av_hef
 * default is applied before av_hmin_std and av_h0 read Av_hef.
 */
using System;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Sets the full value set for indices 1 to 12 through a fixed sequence of table lookups
        /// and derivations. No switch has a default, so an index outside 1 to 12 leaves every
        /// table-driven field at its previous value, and the derived steps then run on those old
        /// values.
        /// </summary>
        public void getWerte_Bst()
        {
            // Sets av_MGewinde, av_d0 and av_d0alt. Only cases 1, 2, 3, 7, 8 and 12 write
            // av_d0alt; the other cases leave it at whatever it held before, so a value from an
            // earlier call with another index can remain.
            switch (ankerDimensionId)
            {
                case 1:
                    av_MGewinde = 8;
                    av_d0 = 12;
                    av_d0alt = 10;
                    break;
                case 2:
                    av_MGewinde = 10;
                    av_d0 = 14;
                    av_d0alt = 12;
                    break;
                case 3:
                    av_MGewinde = 12;
                    av_d0 = 16;
                    av_d0alt = 14;
                    break;
                case 4:
                    av_MGewinde = 14;
                    av_d0 = 18;
                    break;
                case 5:
                    av_MGewinde = 16;
                    av_d0 = 20;
                    break;
                case 6:
                    av_MGewinde = 20;
                    av_d0 = 25;
                    break;
                case 7:
                    av_MGewinde = 24;
                    av_d0 = 32;
                    av_d0alt = 30;
                    break;
                case 8:
                    av_MGewinde = 25;
                    av_d0 = 32;
                    av_d0alt = 30;
                    break;
                case 9:
                    av_MGewinde = 28;
                    av_d0 = 35;
                    break;
                case 10:
                    av_MGewinde = 32;
                    av_d0 = 40;
                    break;
                case 11:
                    av_MGewinde = 36;
                    av_d0 = 45;
                    break;
                case 12:
                    av_MGewinde = 40;
                    av_d0 = 55;
                    av_d0alt = 52;
                    break;
            }

            // Abmessungen
            if (av_MGewinde <= 12)
            {
                // av_Mutterhoehe is stepped by thread size: up to 12 gives 10, 13 to 25 gives 20
                // (so both 24 and 25 give 20), and 28 and above give 25.
                av_Mutterhoehe = 10;
            }
            else if (av_MGewinde <= 25)
            {
                av_Mutterhoehe = 20;
            }
            else
            {
                av_Mutterhoehe = 25;
            }

            // av_df is av_MGewinde plus an allowance that grows in three bands: +1 up to 8, +2 up
            // to 24 and +3 above. For example, 8 gives 9, 24 gives 26 and 25 gives 28.
            if (av_MGewinde <= 8)
            {
                av_df = av_MGewinde + 1; // Durchgangsloch in mm
            }
            else if (av_MGewinde <= 24)
            {
                av_df = av_MGewinde + 2;
            }
            else
            {
                av_df = av_MGewinde + 3;
            }

            // Both av_dA values equal the thread size here, and av_DurchmesserUScheibe is taken
            // directly from av_d0. This method does not call getUScheibe, so those tables are not
            // used on this path.
            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_MGewinde;
            av_DurchmesserUScheibe = av_d0;
            // Sets the range limits for av_hef per index. Of the two, only av_hefMin is used later
            // in this method, as the default for av_hef and inside av_hmin_std.
            switch (ankerDimensionId)
            {
                case 1:
                    av_hefMin = 60;
                    av_hefMax = 160;
                    break;
                case 2:
                    av_hefMin = 60;
                    av_hefMax = 200;
                    break;
                case 3:
                    av_hefMin = 70;
                    av_hefMax = 240;
                    break;
                case 4:
                    av_hefMin = 75;
                    av_hefMax = 280;
                    break;
                case 5:
                    av_hefMin = 80;
                    av_hefMax = 320;
                    break;
                case 6:
                    av_hefMin = 90;
                    av_hefMax = 400;
                    break;
                case 7:
                    av_hefMin = 96;
                    av_hefMax = 480;
                    break;
                case 8:
                    av_hefMin = 100;
                    av_hefMax = 500;
                    break;
                case 9:
                    av_hefMin = 112;
                    av_hefMax = 560;
                    break;
                case 10:
                    av_hefMin = 128;
                    av_hefMax = 640;
                    break;
                case 11:
                    av_hefMin = 144;
                    av_hefMax = 720;
                    break;
                case 12:
                    av_hefMin = 160;
                    av_hefMax = 800;
                    break;
            }

            // A negative av_hef is treated as unset and is replaced by the minimum for the chosen
            // size. Any non-negative value, including 0 or a value outside av_hefMin to av_hefMax,
            // is kept unchanged.
            if (av_hef < 0)
            {
                av_hef = av_hefMin;
            }

            // Sets av_smin and av_cmin per index. For indices 11 and 12 both take the same value
            // (180 and 200); an unknown index leaves both unchanged.
            switch (ankerDimensionId)
            {
                case 1:
                    av_smin = 40;
                    av_cmin = 35;
                    break;
                case 2:
                    av_smin = 50;
                    av_cmin = 40;
                    break;
                case 3:
                    av_smin = 60;
                    av_cmin = 45;
                    break;
                case 4:
                    av_smin = 70;
                    av_cmin = 50;
                    break;
                case 5:
                    av_smin = 75;
                    av_cmin = 50;
                    break;
                case 6:
                    av_smin = 95;
                    av_cmin = 60;
                    break;
                case 7:
                    av_smin = 120;
                    av_cmin = 70;
                    break;
                case 8:
                    av_smin = 120;
                    av_cmin = 70;
                    break;
                case 9:
                    av_smin = 130;
                    av_cmin = 75;
                    break;
                case 10:
                    av_smin = 150;
                    av_cmin = 85;
                    break;
                case 11:
                    av_smin = 180;
                    av_cmin = 180;
                    break;
                case 12:
                    av_smin = 200;
                    av_cmin = 200;
                    break;
            }

            // Indices 1 and 2 use 100 or Av_hef plus 30, whichever is larger. With Av_hef of 60
            // that is max(100, 90) = 100; with 160 it is 190. Larger indices add twice av_d0 to
            // the greater of Av_hef and av_hefMin. For index 6 (av_d0 25, av_hefMin 90) with
            // Av_hef of 200, the result is max(250, 140) = 250.
            if (ankerDimensionId <= 2)
            {
                av_hmin_std = Math.Max(100, Av_hef + 30);
            }
            else
            {
                av_hmin_std = Math.Max(Av_hef + 2 * av_d0, av_hefMin + 2 * av_d0);
            }
            // av_hmin is reset to the standard value on every call, so any earlier av_hmin is
            // overwritten.
            av_hmin = av_hmin_std;

            // Plattenstatik
            av_h0 = Av_hef;
            // On this path the three av_gammaMs values are fixed and do not depend on
            // ankerFestigkeitId, unlike in getWerte_A.
            av_gammaMsN = 1.4;
            av_gammaMsV = 1.5;
            av_gammaMsM = 1.5;
            // av_As and av_Wel per index feed the three resistance formulas below; an unknown
            // index keeps their old values in those formulas.
            switch (ankerDimensionId)
            {
                case 1:
                    av_As = 50;
                    av_Wel = 50;
                    break;
                case 2:
                    av_As = 79;
                    av_Wel = 98;
                    break;
                case 3:
                    av_As = 113;
                    av_Wel = 170;
                    break;
                case 4:
                    av_As = 154;
                    av_Wel = 269;
                    break;
                case 5:
                    av_As = 201;
                    av_Wel = 402;
                    break;
                case 6:
                    av_As = 314;
                    av_Wel = 785;
                    break;
                case 7:
                    av_As = 452;
                    av_Wel = 1357;
                    break;
                case 8:
                    av_As = 491;
                    av_Wel = 1534;
                    break;
                case 9:
                    av_As = 616;
                    av_Wel = 2155;
                    break;
                case 10:
                    av_As = 804;
                    av_Wel = 3217;
                    break;
                case 11:
                    av_As = 1018;
                    av_Wel = 4580;
                    break;
                case 12:
                    av_As = 1256;
                    av_Wel = 6283;
                    break;
            }
            av_Fi = 1;
            // fuyk scales linearly with ankerFestigkeitId as id / 100 * 500 / 1000, so an id of
            // 100 gives 0.5 and 160 gives 0.8. The 100.0 literal keeps the division in floating
            // point, so an integer id that is not a multiple of 100 is not truncated.
            double fuyk = (ankerFestigkeitId / 100.0) * 500.0 / 1000.0;
            // With index 5 (av_As 201, av_Wel 402) and fuyk 0.5, av_NRks is 100.5 and av_V0Rks is
            // half of that, 50.25. av_M0Rks is 1.2 * 402 * 0.5 = 241.2.
            av_NRks = av_As * fuyk;
            av_V0Rks = 0.5 * av_As * fuyk;
            av_M0Rks = 1.2 * av_Wel * fuyk;
            av_k8 = 2;
            av_dnom = av_MGewinde;
            // av_lf is Av_hef capped at 12 times the thread size for indices up to 7 and at 300
            // above. For index 7 (thread 24) the cap is 288, so an Av_hef of 480 gives 288. For
            // index 10, an Av_hef of 640 gives 300.
            if (ankerDimensionId <= 7)
            {
                av_lf = Math.Min(Av_hef, 12 * av_dnom);
            }
            else
            {
                av_lf = Math.Min(Av_hef, 300);
            }
        }

        /// <summary>
        /// Sets av_DurchmesserUScheibe from one of two tables keyed by av_MGewinde, chosen by typ.
        /// An unknown typ, or a thread size missing from the chosen table, leaves the field
        /// unchanged. For example, "VS" has no entry for 14 or 27, and neither table has 25, 28 or
        /// anything above 30.
        /// </summary>
        public void getUScheibe(string typ)
        {
            if (typ == "DIN_125")
            {
                switch (av_MGewinde)
                {
                    case 6: av_DurchmesserUScheibe = 12; break;
                    case 8: av_DurchmesserUScheibe = 16; break;
                    case 10: av_DurchmesserUScheibe = 20; break;
                    case 12: av_DurchmesserUScheibe = 24; break;
                    case 14: av_DurchmesserUScheibe = 28; break;
                    case 16: av_DurchmesserUScheibe = 30; break;
                    case 20: av_DurchmesserUScheibe = 37; break;
                    case 24: av_DurchmesserUScheibe = 44; break;
                    case 27: av_DurchmesserUScheibe = 50; break;
                    case 30: av_DurchmesserUScheibe = 56; break;
                }
            }
            else if (typ == "VS")
            {
                switch (av_MGewinde)
                {
                    case 8: av_DurchmesserUScheibe = 23; break;
                    case 10: av_DurchmesserUScheibe = 26; break;
                    case 12: av_DurchmesserUScheibe = 28; break;
                    case 16: av_DurchmesserUScheibe = 34; break;
                    case 20: av_DurchmesserUScheibe = 41; break;
                    case 24: av_DurchmesserUScheibe = 48; break;
                    case 30: av_DurchmesserUScheibe = 60; break;
                }
            }
        }

        /// <summary>
        /// Sets the value set for indices 1 to 8, combining per-size tables with strength-dependent
        /// tables keyed by ankerFestigkeitId and with the montage selections held in
        /// sharedMainWindow.mainViewModel.InputViewModel. That view model and its selected items
        /// must therefore be available when this is called. An index or strength id without a
        /// matching case leaves the corresponding fields at their previous values.
        /// </summary>
        public void getWerte_A()
        {
            // Local copies of the two ids drive the switches. The av_hmin_std and av_lf checks
            // further down read ankerDimensionId itself.
            int useAnkerDia = ankerDimensionId;
            int useFestigkeit = ankerFestigkeitId;

            // Unlike the getWerte_Bst table, this one sets av_Mutterhoehe, av_SW,
            // av_Mutterdurchmesser, av_Tinst and av_tvs directly. av_d0 also differs for the same
            // thread size: thread 12 gives 14 here and 16 in getWerte_Bst.
            switch (useAnkerDia)
            {
                case 1:
                    av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_d0 = 10;
                    av_Tinst = 10;
                    av_tvs = 3.4;
                    break;
                case 2:
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8;
                    av_Mutterdurchmesser = 18.9;
                    av_d0 = 12;
                    av_Tinst = 20;
                    av_tvs = 3;
                    break;
                case 3:
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1;
                    av_d0 = 14;
                    av_Tinst = 40;
                    av_tvs = 2.5;
                    break;
                case 4:
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 18;
                    av_Tinst = 60;
                    av_tvs = 2;
                    break;
                case 5:
                    av_MGewinde = 20;
                    av_SW = 30;
                    av_Mutterhoehe = 16;
                    av_Mutterdurchmesser = 32.95;
                    av_d0 = 22;
                    av_Tinst = 100;
                    av_tvs = 2;
                    break;
                case 6:
                    av_MGewinde = 24;
                    av_SW = 36;
                    av_Mutterhoehe = 19;
                    av_Mutterdurchmesser = 39.55;
                    av_d0 = 28;
                    av_Tinst = 170;
                    av_tvs = 2;
                    break;
                case 7:
                    av_MGewinde = 27;
                    av_SW = 41;
                    av_Mutterhoehe = 22;
                    av_Mutterdurchmesser = 45.2;
                    av_d0 = 30;
                    av_Tinst = 250;
                    av_tvs = 2;
                    break;
                case 8:
                    av_MGewinde = 30;
                    av_SW = 46;
                    av_Mutterhoehe = 24;
                    av_Mutterdurchmesser = 50.85;
                    av_d0 = 35;
                    av_Tinst = 300;
                    av_tvs = 2;
                    break;
            }

            // Only strength 460 at index 3 overrides av_Tinst, lowering it from 40 to 35. This
            // check must come after the size switch, which would otherwise overwrite it.
            if (useFestigkeit == 460 && useAnkerDia == 3)
            {
                av_Tinst = 35;
            }

            // av_tvs is cleared only when AbstandsmontageSelectedItem and SelectedMontageart both
            // have ID 0; any other combination keeps the table value.
            if (sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 0 && sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0)
            {
                av_tvs = 0;
            }

            // "VS" is used only when GapFilled is set and AbstandsmontageSelectedItem.ID is above
            // 0; otherwise "DIN_125" is used. This must run after the size switch because
            // getUScheibe keys on av_MGewinde. With "VS", thread 27 at index 7 has no entry, so
            // av_DurchmesserUScheibe keeps its prior value.
            if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled && sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID > 0)
            {
                getUScheibe("VS");
            }
            else
            {
                getUScheibe("DIN_125");
            }

            get_As_Gewinde();
            av_Fi = 1;

            // Sets two av_df candidates per index; which one becomes av_df depends on the montage
            // type checked next.
            switch (useAnkerDia)
            {
                case 1: av_df_vm = 9; av_df_dm = 12; break;
                case 2: av_df_vm = 12; av_df_dm = 14; break;
                case 3: av_df_vm = 14; av_df_dm = 16; break;
                case 4: av_df_vm = 18; av_df_dm = 20; break;
                case 5: av_df_vm = 22; av_df_dm = 24; break;
                case 6: av_df_vm = 26; av_df_dm = 30; break;
                case 7: av_df_vm = 30; av_df_dm = 33; break;
                case 8: av_df_vm = 33; av_df_dm = 40; break;
            }

            // Montage type 1 takes av_df_vm and every other id takes av_df_dm; for index 4 that is
            // 18 versus 20.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 1)
            {
                av_df = av_df_vm;
            }
            else
            {
                av_df = av_df_dm;
            }

            av_dA_Anbauteil = av_MGewinde;
            av_dA_Bohrloch = av_MGewinde;

            // The range values follow thread size rather than index. Index 4 here (thread 16)
            // matches index 5 in getWerte_Bst, and index 6 here (thread 24) matches index 7 there.
            switch (useAnkerDia)
            {
                case 1: av_hefMin = 60; av_hefMax = 160; break;
                case 2: av_hefMin = 60; av_hefMax = 200; break;
                case 3: av_hefMin = 70; av_hefMax = 240; break;
                case 4: av_hefMin = 80; av_hefMax = 320; break;
                case 5: av_hefMin = 90; av_hefMax = 400; break;
                case 6: av_hefMin = 96; av_hefMax = 480; break;
                case 7: av_hefMin = 108; av_hefMax = 540; break;
                case 8: av_hefMin = 120; av_hefMax = 600; break;
            }

            // Applies the same default as in getWerte_Bst: a negative av_hef takes av_hefMin
            // before Av_hef is read below.
            if (av_hef < 0)
            {
                av_hef = av_hefMin;
            }

            // Here indices up to 3 use the max(100, Av_hef + 30) rule, one index further than in
            // getWerte_Bst; index 3 with Av_hef of 70 gives 100. Larger indices add 2 * av_d0. For
            // example, index 4 (av_d0 18, av_hefMin 80) with Av_hef of 100 gives max(136, 116) =
            // 136.
            if (ankerDimensionId <= 3)
            {
                av_hmin_std = Math.Max(100, Av_hef + 30);
            }
            else
            {
                av_hmin_std = Math.Max(Av_hef + 2 * av_d0, av_hefMin + 2 * av_d0);
            }
            av_hmin = av_hmin_std;
            av_h0 = Av_hef;

            switch (useAnkerDia)
            {
                case 1: av_smin = 40; av_cmin = 35; break;
                case 2: av_smin = 50; av_cmin = 40; break;
                case 3: av_smin = 60; av_cmin = 45; break;
                case 4: av_smin = 75; av_cmin = 50; break;
                case 5: av_smin = 95; av_cmin = 60; break;
                case 6: av_smin = 115; av_cmin = 65; break;
                case 7: av_smin = 125; av_cmin = 75; break;
                case 8: av_smin = 140; av_cmin = 80; break;
            }

            // Strength ids fall into five groups: 460 and 560 together, 480, 580 and 880 together,
            // and 50, 70 and 80 each alone. Any other id leaves the three av_gammaMs fields
            // unchanged.
            switch (useFestigkeit)
            {
                case 460:
                case 560:
                    av_gammaMsN = 2;
                    av_gammaMsV = 1.67;
                    av_gammaMsM = 1.67;
                    break;
                case 480:
                case 580:
                case 880:
                    av_gammaMsN = 1.5;
                    av_gammaMsV = 1.25;
                    av_gammaMsM = 1.25;
                    break;
                case 50:
                    av_gammaMsN = 2.86;
                    av_gammaMsV = 2.38;
                    av_gammaMsM = 2.38;
                    break;
                case 70:
                    av_gammaMsN = 1.87;
                    av_gammaMsV = 1.56;
                    av_gammaMsM = 1.56;
                    break;
                case 80:
                    av_gammaMsN = 1.6;
                    av_gammaMsV = 1.33;
                    av_gammaMsM = 1.33;
                    break;
            }

            // The resistances come from tables here, not from the formula used in getWerte_Bst.
            // 460 and 480 share one table and 560 and 580 share another, even though they fall
            // into different gamma groups above. The 70 and 80 tables stop at index 6, so indices
            // 7 and 8 with those ids keep the previous av_NRks, av_V0Rks and av_M0Rks.
            switch (useFestigkeit)
            {
                case 460:
                case 480:
                    switch (useAnkerDia)
                    {
                        case 1: av_NRks = 15; av_V0Rks = 9; av_M0Rks = 15; break;
                        case 2: av_NRks = 23; av_V0Rks = 14; av_M0Rks = 30; break;
                        case 3: av_NRks = 34; av_V0Rks = 20; av_M0Rks = 52; break;
                        case 4: av_NRks = 63; av_V0Rks = 38; av_M0Rks = 133; break;
                        case 5: av_NRks = 98; av_V0Rks = 59; av_M0Rks = 260; break;
                        case 6: av_NRks = 141; av_V0Rks = 85; av_M0Rks = 449; break;
                        case 7: av_NRks = 184; av_V0Rks = 110; av_M0Rks = 666; break;
                        case 8: av_NRks = 224; av_V0Rks = 135; av_M0Rks = 900; break;
                    }
                    break;
                case 560:
                case 580:
                    switch (useAnkerDia)
                    {
                        case 1: av_NRks = 18; av_V0Rks = 11; av_M0Rks = 19; break;
                        case 2: av_NRks = 29; av_V0Rks = 17; av_M0Rks = 37; break;
                        case 3: av_NRks = 42; av_V0Rks = 25; av_M0Rks = 65; break;
                        case 4: av_NRks = 78; av_V0Rks = 47; av_M0Rks = 166; break;
                        case 5: av_NRks = 122; av_V0Rks = 74; av_M0Rks = 324; break;
                        case 6: av_NRks = 176; av_V0Rks = 106; av_M0Rks = 560; break;
                        case 7: av_NRks = 230; av_V0Rks = 138; av_M0Rks = 833; break;
                        case 8: av_NRks = 280; av_V0Rks = 168; av_M0Rks = 1123; break;
                    }
                    break;
                case 880:
                    switch (useAnkerDia)
                    {
                        case 1: av_NRks = 29; av_V0Rks = 15; av_M0Rks = 30; break;
                        case 2: av_NRks = 46; av_V0Rks = 23; av_M0Rks = 60; break;
                        case 3: av_NRks = 67; av_V0Rks = 34; av_M0Rks = 105; break;
                        case 4: av_NRks = 125; av_V0Rks = 63; av_M0Rks = 266; break;
                        case 5: av_NRks = 196; av_V0Rks = 98; av_M0Rks = 519; break;
                        case 6: av_NRks = 282; av_V0Rks = 141; av_M0Rks = 896; break;
                        case 7: av_NRks = 368; av_V0Rks = 184; av_M0Rks = 1333; break;
                        case 8: av_NRks = 449; av_V0Rks = 224; av_M0Rks = 1797; break;
                    }
                    break;
                case 50:
                    switch (useAnkerDia)
                    {
                        case 1: av_NRks = 18; av_V0Rks = 9; av_M0Rks = 19; break;
                        case 2: av_NRks = 29; av_V0Rks = 15; av_M0Rks = 37; break;
                        case 3: av_NRks = 42; av_V0Rks = 21; av_M0Rks = 66; break;
                        case 4: av_NRks = 79; av_V0Rks = 39; av_M0Rks = 167; break;
                        case 5: av_NRks = 123; av_V0Rks = 61; av_M0Rks = 325; break;
                        case 6: av_NRks = 177; av_V0Rks = 88; av_M0Rks = 561; break;
                        case 7: av_NRks = 230; av_V0Rks = 115; av_M0Rks = 832; break;
                        case 8: av_NRks = 281; av_V0Rks = 140; av_M0Rks = 1125; break;
                    }
                    break;
                case 70:
                    switch (useAnkerDia)
                    {
                        case 1: av_NRks = 26; av_V0Rks = 13; av_M0Rks = 26; break;
                        case 2: av_NRks = 41; av_V0Rks = 20; av_M0Rks = 52; break;
                        case 3: av_NRks = 59; av_V0Rks = 30; av_M0Rks = 92; break;
                        case 4: av_NRks = 110; av_V0Rks = 55; av_M0Rks = 232; break;
                        case 5: av_NRks = 171; av_V0Rks = 86; av_M0Rks = 454; break;
                        case 6: av_NRks = 247; av_V0Rks = 124; av_M0Rks = 784; break;
                    }
                    break;
                case 80:
                    switch (useAnkerDia)
                    {
                        case 1: av_NRks = 29; av_V0Rks = 15; av_M0Rks = 30; break;
                        case 2: av_NRks = 46; av_V0Rks = 23; av_M0Rks = 59; break;
                        case 3: av_NRks = 67; av_V0Rks = 34; av_M0Rks = 105; break;
                        case 4: av_NRks = 126; av_V0Rks = 63; av_M0Rks = 266; break;
                        case 5: av_NRks = 196; av_V0Rks = 98; av_M0Rks = 519; break;
                        case 6: av_NRks = 282; av_V0Rks = 141; av_M0Rks = 896; break;
                    }
                    break;
            }
            // av_k8 and av_dnom are set as in getWerte_Bst, but the 12 * av_dnom cap on av_lf
            // applies only up to index 6. Index 6 (thread 24) gives min(Av_hef, 288), while
            // indices 7 and 8 cap at 300.
            av_k8 = 2;
            av_dnom = av_MGewinde;
            if (ankerDimensionId <= 6)
            {
                av_lf = Math.Min(Av_hef, 12 * av_dnom);
            }
            else
            {
                av_lf = Math.Min(Av_hef, 300);
            }
        }
    }
}
