/*
 * Fills this object's approval fields for one anchor family from ankerDimensionId,
 * ankerMaterialId, AppStatics.firma and the selections in the shared main window's input view
 * model. Control runs straight down one method in a fixed order: approval identity, option flags,
 * thread and nut geometry, the washer and thread lookups, clearance holes, embedment depths,
 * spacing and edge minima, member thickness, steel resistances, pull-out and splitting data, then
 * the seismic values. Later blocks read fields that earlier blocks wrote, such as av_hef, av_d0,
 * av_MGewinde, av_NRks and the steel safety factors. The method also writes GapFilled, GapLLfilled
 * and Bohrertyp back into the view model, so state flows both ways between this object and the UI
 * model.
 */
using Newtonsoft.Json.Linq;
using SharedLib.Backend;
using SharedLib.Statics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Fills every approval value for the anchor family for the current ankerDimensionId,
        /// ankerMaterialId and UI selections. Later blocks read values set by earlier ones
        /// (av_MGewinde, av_d0, av_hef, av_NRks, av_gammaMsN), so the order of the blocks matters.
        /// Nothing is reset first, so a field that a branch does not assign keeps whatever value it
        /// held before this call.
        /// </summary>
        private void setVMZ_A()
        {
            // The approval number and document links depend only on AppStatics.firma. Values 1, 2
            // and 4 each get their own approval, and any other value falls through to the default
            // approval.
            switch (AppStatics.firma)
            {
                // Each case writes the same four fields and nothing else. No calculation value
                // further down reads AppStatics.firma, so switching firma changes only the
                // approval identity and its document links.
                case 1:
                    {
                        av_Nummer = "ETA-10/0260";
                        // Every firma branch assigns the identical av_EAD string, so only
                        // av_Nummer and the two links differ between branches.
                        av_EAD = "EAD 330499-01-0601 (04/2020)";

                        // The German and English document links are kept in separate fields, one
                        // per language, and each branch sets both.
                        av_NummerUriMKTde = "https://www.vendor-one.example/docs/eta-10-0260-de.pdf";
                        av_NummerUriMKTen = "https://www.vendor-one.example/docs/eta-10-0260-en.pdf";
                        break;
                    }
                case 2:
                    {
                        av_Nummer = "ETA-13/0409";
                        av_EAD = "EAD 330499-01-0601 (04/2020)";

                        av_NummerUriMKTde = "https://www.dibt.de/pdf_storage/2023/ETA-13!0409(8.06.01-284!22).pdf";
                        av_NummerUriMKTen = "https://www.dibt.de/pdf_storage/2023/ETA-13!0409(8.06.01-284!22)e.pdf";
                        break;
                    }
                case 4:
                    {
                        av_Nummer = "ETA-07/0256";
                        av_EAD = "EAD 330499-01-0601 (04/2020)";

                        av_NummerUriMKTde = "https://www.vendor-two.example/docs/eta-07-0256-de.pdf";
                        av_NummerUriMKTen = "https://www.vendor-two.example/docs/eta-07-0256-en.pdf";
                        break;
                    }
                // Any firma value not matched by the three cases above lands here, for example 0
                // or 3.
                default:
                    {
                        av_Nummer = "ETA-04/0092";
                        av_EAD = "EAD 330499-01-0601 (04/2020)";

                        av_NummerUriMKTde = "https://www.anchor-maker.example/docs/zul_eta_vmz_deu.pdf";
                        av_NummerUriMKTen = "https://www.anchor-maker.example/docs/zul_eta_vmz_eng.pdf";
                        break;
                    }
            }

            // Upper limit for the concrete compressive strength that this approval allows in the
            // calculation.
            av_fckMax = 90;

            //Optionen
            property_withFibres = true;
            // These four option flags are raised for every size. Flags such as
            // property_wassergefuellteBohrloecher and property_tieferSetzen are only ever lowered
            // in this method, never raised.
            property_crackedConcrete = true;
            property_gapFilling = true;
            property_seismic = true;

            // The gap is filled by default only for mounting type 0 with the gap recommendation
            // checked, and never for dimension 5. Setting GapFilled here also changes which washer
            // getUScheibe picks and the av_df_dm of dimension 5 further down.
            if ((sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0 && sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked && ankerDimensionId != 5))
            {
                // gapDefault is only raised here. When the condition fails it keeps whatever it
                // held before, and is not set to false.
                gapDefault = true;
                // Writing GapFilled into the view model means the washer choice below sees true in
                // this same call. Size 5 never enters this block, so its av_df_dm depends only on
                // GapFilled as it already stood.
                sharedMainWindow.mainViewModel.InputViewModel.GapFilled = true;
                sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
            }
            // Diamond drilling is allowed for every size, regardless of the drilling method
            // selected.
            property_Diamantbohren = true;
            // For the two smallest sizes (1 and 2), drilling method 0 forces the drill type to 0,
            // both locally and in the main view model.
            if ((sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0 && ankerDimensionId <= 2))
            {
                // For any other drilling method or size, neither av_Autobohrer nor the view
                // model's Bohrertyp is touched, so both keep their earlier values.
                av_Autobohrer = 0;
                sharedMainWindow.mainViewModel.Bohrertyp = 0;
            }
            // Drilling method 2 and every size above 17 use cleaning method 1. Otherwise
            // av_ReingungsMethode keeps its earlier value.
            if ((sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 2)) { av_ReingungsMethode = 1; }
            // The two checks are independent. A size above 17 with drilling method 2 simply
            // assigns the same value twice.
            if (ankerDimensionId > 17) { av_ReingungsMethode = 1; }
            // Water-filled drill holes are switched off for sizes 1 to 5. The flag is never
            // switched back on here, so another setter has to enable it.
            if ((ankerDimensionId <= 5)) { property_wassergefuellteBohrloecher = false; }
            // Any id up to 2 forces mounting value 1, including a zero or negative id, just as the
            // check above catches those for the water-filled flag. Larger sizes leave av_Montage
            // unchanged.
            if ((ankerDimensionId <= 2)) { av_Montage = 1; }
            // Sizes 18, 20, 22, 24 and 26 lose the countering option at the concrete. Every other
            // size loses the deeper-setting option instead, so each size gives up exactly one of
            // the two options.
            if ((new[] { 18, 20, 22, 24, 26 }.Contains(ankerDimensionId)))
            {
                // The odd sizes 19, 21, 23, 25 and 27 fall to the else branch, even though they
                // share thread geometry with their even neighbours.
                property_AMKonterungAmBetonMoeglich = false;
            }
            else
            {
                // Ids outside 1–27 also land here, so they lose the deeper-setting option.
                property_tieferSetzen = false;
            }

            // Thread and nut geometry per size group, plus drill hole diameter av_d0, installation
            // torque av_Tinst and av_tvs. These ranges have to cover sizes 1 to 27 with no gaps,
            // or the fields keep stale values. Sizes 5 and 6–8 differ only in av_d0 (12 against
            // 14).
            if ((new[] { 1, 2 }.Contains(ankerDimensionId)))
            {
                // av_MGewinde set in these branches later becomes av_dA_Anbauteil and
                // av_dA_Bohrloch for most sizes. av_d0 is later copied into av_dnom.
                av_MGewinde = 8;
                av_SW = 13;
                av_Mutterhoehe = 6.5;
                av_Mutterdurchmesser = 14.38;
                // Sizes 1 and 2 share the smallest drill diameter. Everything from here down to
                // av_tvs is identical for both ids.
                av_d0 = 10;
                av_Tinst = 10;

                // These per-size av_tvs values survive only when the distance-mounting check
                // further down does not zero them.
                av_tvs = 3.4;
            }
            else if ((new[] { 3, 4 }.Contains(ankerDimensionId)))
            {
                av_MGewinde = 10;
                av_SW = 17;
                av_Mutterhoehe = 8;
                av_Mutterdurchmesser = 18.9;
                // Sizes 3–5 share drill diameter 12, even though size 5 has the larger thread
                // value 12 against 10.
                av_d0 = 12;
                av_Tinst = 15;

                av_tvs = 3;
            }
            else if ((new[] { 5 }.Contains(ankerDimensionId)))
            {
                av_MGewinde = 12;
                av_SW = 19;
                av_Mutterhoehe = 10;
                av_Mutterdurchmesser = 21.1;
                av_d0 = 12;
                // Size 5 uses the same torque as sizes 6–8. Only sizes 9–11 raise it within the
                // thread-12 group.
                av_Tinst = 25;

                av_tvs = 2.5;
            }
            else if ((new[] { 6, 7, 8 }.Contains(ankerDimensionId)))
            {
                av_MGewinde = 12;
                av_SW = 19;
                av_Mutterhoehe = 10;
                av_Mutterdurchmesser = 21.1;
                av_d0 = 14;
                av_Tinst = 25;

                av_tvs = 2.5;
            }
            else if ((new[] { 9, 10, 11 }.Contains(ankerDimensionId)))
            {
                av_MGewinde = 12;
                av_SW = 19;
                av_Mutterhoehe = 10;
                av_Mutterdurchmesser = 21.1;
                av_d0 = 14;
                // Sizes 9–11 match sizes 6–8 in every field except the torque, which is 30 against
                // 25.
                av_Tinst = 30;

                av_tvs = 2.5;
            }
            else if ((new[] { 12, 13, 14, 15, 16 }.Contains(ankerDimensionId)))
            {
                av_MGewinde = 16;
                av_SW = 24;
                av_Mutterhoehe = 13;
                av_Mutterdurchmesser = 26.75;
                // Sizes 12–16 form the only group with thread value 16, and all five share one set
                // of values.
                av_d0 = 18;
                av_Tinst = 50;

                av_tvs = 2;
            }
            else if ((new[] { 17 }.Contains(ankerDimensionId)))
            {
                av_MGewinde = 20;
                av_SW = 30;
                av_Mutterhoehe = 16;
                av_Mutterdurchmesser = 32.95;
                // Size 17 has the same thread and nut as sizes 18–21 but a smaller drill diameter,
                // 22 against 24.
                av_d0 = 22;
                av_Tinst = 80;

                av_tvs = 2;
            }
            else if ((new[] { 18, 19, 20, 21 }.Contains(ankerDimensionId)))
            {
                av_MGewinde = 20;
                av_SW = 30;
                av_Mutterhoehe = 16;
                av_Mutterdurchmesser = 32.95;
                // Sizes 18–21 repeat size 17's thread, nut and torque, and differ only in av_d0.
                av_d0 = 24;
                av_Tinst = 80;

                av_tvs = 2;
            }
            else if ((new[] { 22, 23 }.Contains(ankerDimensionId)))
            {
                av_MGewinde = 24;
                av_SW = 36;
                av_Mutterhoehe = 19;
                av_Mutterdurchmesser = 39.55;
                // Sizes 22–23 and 24–27 share thread, nut and drill diameter.
                av_d0 = 26;
                av_Tinst = 100;

                av_tvs = 2;
            }
            else if ((new[] { 24, 25, 26, 27 }.Contains(ankerDimensionId)))
            {
                av_MGewinde = 24;
                av_SW = 36;
                av_Mutterhoehe = 19;
                av_Mutterdurchmesser = 39.55;
                av_d0 = 26;
                // Sizes 24–27 differ from 22–23 only in torque, 120 against 100.
                av_Tinst = 120;

                av_tvs = 2;
            }

            // The washer depends on GapFilled, which may have just been set above. This call has
            // to stay after the gap default and after av_MGewinde is assigned, because it
            // presumably reads the thread size.
            if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled) { getUScheibe("VS"); }
            else { getUScheibe("DIN_125"); }
            // This runs after av_MGewinde has been set for the current size and before av_tvs may
            // be zeroed below, so any thread value it reads from this object matches the current
            // size.
            get_As_Gewinde();

            // av_Fi is set to 1 for every size and every option combination.
            av_Fi = 1;

            // With distance mounting 0 and mounting type 0, av_tvs is zeroed, overriding the
            // per-size value set above.
            if ((sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 0 && sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0))
            {
                // For example, size 12 would otherwise keep av_tvs = 2. With distance mounting id
                // 0 and mounting type id 0 it becomes 0. Any other pair of selections keeps the
                // per-size value.
                av_tvs = 0;
            }

            // Clearance hole diameters: av_df_vm is used for mounting type 1 and av_df_dm for
            // every other type. Only size 5 depends on GapFilled, giving 16 with the gap filled
            // and 14 without.
            if ((new[] { 1, 2 }.Contains(ankerDimensionId)))
            {
                // Sizes 1 and 2 always have equal columns, so for them the mounting type has no
                // effect on av_df. Size 5 has equal columns only when the gap is not filled.
                av_df_vm = 9;
                av_df_dm = 9;
            }
            else if ((new[] { 3, 4 }.Contains(ankerDimensionId)))
            {
                // Sizes 3 and 4 give av_df = 12 with mounting type 1, and 14 otherwise.
                av_df_vm = 12;
                av_df_dm = 14;
            }
            else if ((ankerDimensionId == 5))
            {
                av_df_vm = 14;
                // For example, size 5 with mounting type 0 and the gap filled gives av_df = 16.
                // With mounting type 1 it gives 14 whether or not the gap is filled.
                if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled) { av_df_dm = 16; }
                else { av_df_dm = 14; }
            }
            else if ((new[] { 6, 7, 8, 9, 10, 11 }.Contains(ankerDimensionId)))
            {
                // Sizes 6–11 take 14/16, which is the gap-filled pair of size 5 regardless of
                // GapFilled.
                av_df_vm = 14;
                av_df_dm = 16;
            }
            else if ((new[] { 12, 13, 14, 15, 16 }.Contains(ankerDimensionId)))
            {
                av_df_vm = 18;
                av_df_dm = 20;
            }
            else if ((ankerDimensionId == 17))
            {
                // Size 17 is the only id with 22/24, two below the 24/26 of sizes 18 and 20.
                av_df_vm = 22;
                av_df_dm = 24;
            }
            else
            {
                // The final else catches every size from 18 up. Sizes 18/20 and 19/21 are named
                // explicitly, and everything else (22–27, and any id outside 1–27) gets 26/28.
                if ((new[] { 18, 20 }.Contains(ankerDimensionId)))
                {
                    // Sizes 18 and 20 give av_df = 24 with mounting type 1, and 26 otherwise.
                    av_df_vm = 24;
                    av_df_dm = 26;
                }
                else if ((new[] { 19, 21 }.Contains(ankerDimensionId)))
                {
                    // The odd sizes 19 and 21 have a smaller av_df_vm than 18 and 20, 22 against
                    // 24, but the same av_df_dm of 26.
                    av_df_vm = 22;
                    av_df_dm = 26;
                }
                else
                {
                    // This branch gives av_df = 26 with mounting type 1, and 28 otherwise.
                    av_df_vm = 26;
                    av_df_dm = 28;
                }
            }

            // The effective clearance hole follows the mounting type. Id 1 uses the av_df_vm
            // column and every other id uses av_df_dm.
            if ((sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 1)) { av_df = av_df_vm; }
            else { av_df = av_df_dm; }

            // Sizes 18 and 20 use a fixed 22 for both av_dA values. Every other size uses the
            // thread diameter, for example 16 for sizes 12–16.
            if ((new[] { 18, 20 }.Contains(ankerDimensionId)))
            {
                // For sizes 18 and 20 this is 22 while av_MGewinde is 20, so av_dA is 2 above the
                // thread value. For sizes 19 and 21 the else branch gives 20.
                av_dA_Anbauteil = 22;
                av_dA_Bohrloch = 22;
            }
            else { av_dA_Anbauteil = av_MGewinde; av_dA_Bohrloch = av_MGewinde; }

            // Effective embedment av_hef, drill hole depth av_h0 and nominal embedment av_hnom, in
            // mm. For every size av_h0 ≥ av_hnom ≥ av_hef, for example 90 ≤ 94 ≤ 98 for size 12.
            // An id outside 1–27 leaves all three unchanged.
            switch (ankerDimensionId)
            {
                // Paired cases below share values by falling through. Each case sets all three
                // depths together, so av_hef, av_h0 and av_hnom always come from the same row.
                case 1:
                    // Example size 1: av_hef 40, av_hnom 41 and av_h0 42, the smallest set.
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
                // Size 5 repeats size 4 exactly, even though its thread and clearance holes
                // differ.
                case 5:
                    av_hef = 75;
                    av_h0 = 80;
                    av_hnom = 78;
                    break;
                // av_hef does not rise steadily with the id. Size 6 (70) is below size 5 (75),
                // size 12 (90) is below size 11 (125), and size 17 (115) is below size 16 (160),
                // because each thread group restarts its depth range.
                case 6:
                    av_hef = 70;
                    av_h0 = 75;
                    av_hnom = 74;
                    break;
                case 7:
                    av_hef = 80;
                    av_h0 = 85;
                    av_hnom = 84;
                    break;
                case 8:
                    av_hef = 95;
                    av_h0 = 100;
                    av_hnom = 99;
                    break;
                case 9:
                    av_hef = 100;
                    av_h0 = 105;
                    av_hnom = 104;
                    break;
                case 10:
                    av_hef = 110;
                    av_h0 = 115;
                    av_hnom = 114;
                    break;
                case 11:
                    av_hef = 125;
                    av_h0 = 130;
                    av_hnom = 129;
                    break;
                case 12:
                    av_hef = 90;
                    av_h0 = 98;
                    av_hnom = 94;
                    break;
                case 13:
                    av_hef = 105;
                    av_h0 = 113;
                    av_hnom = 109;
                    break;
                case 14:
                    av_hef = 125;
                    av_h0 = 133;
                    av_hnom = 130;
                    break;
                case 15:
                    av_hef = 145;
                    av_h0 = 153;
                    av_hnom = 150;
                    break;
                case 16:
                    av_hef = 160;
                    av_h0 = 168;
                    av_hnom = 165;
                    break;
                // For sizes 17–21 av_hnom equals av_h0. Every other size keeps av_h0 above
                // av_hnom.
                case 17:
                    av_hef = 115;
                    av_h0 = 120;
                    av_hnom = 120;
                    break;
                case 18:
                case 19:
                    av_hef = 170;
                    av_h0 = 180;
                    av_hnom = 180;
                    break;
                case 20:
                case 21:
                    av_hef = 190;
                    av_h0 = 200;
                    av_hnom = 200;
                    break;
                // Sizes 22 and 23 share av_hef 170 with sizes 18 and 19, but have a deeper av_h0
                // of 185 against 180.
                case 22:
                case 23:
                    av_hef = 170;
                    av_h0 = 185;
                    av_hnom = 182;
                    break;
                case 24:
                case 25:
                    av_hef = 200;
                    av_h0 = 215;
                    av_hnom = 212;
                    break;
                case 26:
                case 27:
                    av_hef = 225;
                    av_h0 = 240;
                    av_hnom = 237;
                    break;
            }
            // The minimum embedment is pinned to av_hef, so this approval allows no variable
            // embedment depth.
            av_hefMin = av_hef;

            // Minimum spacing and edge distance depend on the concrete state. Id 0 takes the first
            // table and any other id takes the second, which is equal or larger for every size
            // (for example 80 against 105 for sizes 24–27).
            if ((sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0))
            {
                // An id outside 1–27 matches no case in either table, so av_smin and av_cmin keep
                // their earlier values.
                switch (ankerDimensionId)
                {
                    // In this table sizes 1–4 all share 40/40. The two case groups carry identical
                    // values.
                    case 1:
                    case 2:
                        av_smin = 40;
                        av_cmin = 40;
                        break;
                    case 3:
                    case 4:
                        av_smin = 40;
                        av_cmin = 40;
                        break;
                    case 5:
                        av_smin = 50;
                        av_cmin = 50;
                        break;
                    case 6:
                        av_smin = 55;
                        av_cmin = 55;
                        break;
                    case 7:
                    case 8:
                        // Sizes 7 and 8 in this table are the only entries where av_smin is below
                        // av_cmin, 40 against 50. Every other entry in both tables sets the two
                        // equal.
                        av_smin = 40;
                        av_cmin = 50;
                        break;
                    case 9:
                    case 10:
                    case 11:
                        av_smin = 50;
                        av_cmin = 50;
                        break;
                    case 12:
                        av_smin = 50;
                        av_cmin = 50;
                        break;
                    case 13:
                        av_smin = 50;
                        av_cmin = 50;
                        break;
                    case 14:
                    case 15:
                    case 16:
                        av_smin = 60;
                        av_cmin = 60;
                        break;
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                        // Sizes 17–23 and 24–27 carry the same 80/80 here. They split only in the
                        // other table, where 24–27 rise to 105.
                        av_smin = 80;
                        av_cmin = 80;
                        break;
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                        av_smin = 80;
                        av_cmin = 80;
                        break;
                }
            }
            else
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
                        // Sizes 3 and 4 rise from 40 in the state-0 table to 50 here.
                        av_smin = 50;
                        av_cmin = 50;
                        break;
                    case 5:
                        av_smin = 50;
                        av_cmin = 50;
                        break;
                    case 6:
                        av_smin = 55;
                        av_cmin = 55;
                        break;
                    case 7:
                    case 8:
                        av_smin = 55;
                        av_cmin = 55;
                        break;
                    case 9:
                    case 10:
                    case 11:
                        // Only sizes 9–11 in this concrete state switch to edge and spacing
                        // calculation type 1 and set av_c and av_s to 80. Other sizes leave
                        // typeCalc_RandAchs, av_c and av_s unchanged.
                        typeCalc_RandAchs = 1;
                        // Switching the concrete state back to 0 does not undo typeCalc_RandAchs =
                        // 1, av_c or av_s, because the state-0 table never writes them.
                        av_smin = 55;
                        av_cmin = 55;
                        av_c = 80;
                        av_s = 80;
                        break;
                    case 12:
                        // Size 12 stays at 50 here, below its neighbours: 55 for sizes 9–11 and 60
                        // for size 13.
                        av_smin = 50;
                        av_cmin = 50;
                        break;
                    case 13:
                        av_smin = 60;
                        av_cmin = 60;
                        break;
                    case 14:
                    case 15:
                    case 16:
                        av_smin = 60;
                        av_cmin = 60;
                        break;
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                        av_smin = 80;
                        av_cmin = 80;
                        break;
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                        // This is the only place where the two tables differ for sizes 24–27, 105
                        // against 80.
                        av_smin = 105;
                        av_cmin = 105;
                        break;
                }
            }


            // Standard and reduced minimum member thickness per size. Only some sizes also set
            // av_hminR. For the others av_hminR keeps its previous value, since it is never
            // cleared here.
            switch (ankerDimensionId)
            {
                // Example size 1 or 2: an entered thickness below 100 gives av_hmin = 80, and 100
                // or more gives 100.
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
                    av_hmin_red = 100;
                    // Where av_hminR is set, it is 10 above av_hmin_red, except for sizes 8 and
                    // 16, where it is 5 above (130 against 125, and 205 against 200).
                    av_hminR = 110;
                    break;
                case 5:
                    av_hmin_std = 150;
                    av_hmin_red = 110;
                    break;
                case 6:
                    // Size 6 has a lower standard thickness than size 5, 140 against 150, matching
                    // its smaller av_hef.
                    av_hmin_std = 140;
                    av_hmin_red = 110;
                    break;
                case 7:
                    av_hmin_std = 160;
                    av_hmin_red = 110;
                    break;
                case 8:
                    av_hmin_std = 190;
                    av_hmin_red = 125;
                    av_hminR = 130;
                    break;
                case 9:
                    av_hmin_std = 200;
                    av_hmin_red = 130;
                    break;
                case 10:
                    av_hmin_std = 220;
                    av_hmin_red = 140;
                    break;
                case 11:
                    av_hmin_std = 250;
                    av_hmin_red = 160;
                    break;
                case 12:
                    av_hmin_std = 180;
                    av_hmin_red = 130;
                    break;
                case 13:
                    av_hmin_std = 200;
                    av_hmin_red = 150;
                    break;
                case 14:
                    av_hmin_std = 250;
                    av_hmin_red = 160;
                    av_hminR = 170;
                    break;
                case 15:
                    av_hmin_std = 290;
                    av_hmin_red = 180;
                    av_hminR = 190;
                    break;
                case 16:
                    av_hmin_std = 320;
                    av_hmin_red = 200;
                    av_hminR = 205;
                    break;
                case 17:
                    av_hmin_std = 230;
                    av_hmin_red = 160;
                    break;
                // Sizes 18/19 and 22/23 carry identical thickness values in this switch.
                case 18:
                case 19:
                    av_hmin_std = 340;
                    av_hmin_red = 220;
                    av_hminR = 230;
                    break;
                case 20:
                case 21:
                    av_hmin_std = 380;
                    av_hmin_red = 240;
                    av_hminR = 250;
                    break;
                case 22:
                case 23:
                    av_hmin_std = 340;
                    av_hmin_red = 220;
                    av_hminR = 230;
                    break;
                case 24:
                case 25:
                    av_hmin_std = 400;
                    av_hmin_red = 260;
                    av_hminR = 270;
                    break;
                case 26:
                case 27:
                    av_hmin_std = 450;
                    av_hmin_red = 290;
                    av_hminR = 300;
                    break;
            }

            // The reduced minimum applies only when the entered thickness is below the standard
            // minimum. For example, size 8 with a thickness of 150 gives av_hmin = 125, while 190
            // or more gives 190.
            if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
            {
                // av_hmin_std must be set by the switch above before this comparison runs. An
                // entered thickness below even av_hmin_red still gets av_hmin_red, and nothing
                // here rejects it.
                av_hmin =av_hmin_red;
            }
            else
            {
                av_hmin = av_hmin_std;
            }
            // Default partial safety factors for steel under tension, shear and bending. Size 17
            // overrides all three.
            av_gammaMsN = 1.5;
            // These defaults are assigned on every call, so a size-17 override from an earlier
            // call does not carry over to another size.
            av_gammaMsV = 1.25;
            av_gammaMsM = 1.25;

            if ((ankerDimensionId == 17))
            {
                // Size 17 raises all three by the same ratio: 1.5·1.12 = 1.68 and 1.25·1.12 =
                // 1.40.
                av_gammaMsN = 1.68;
                av_gammaMsV = 1.40;
                av_gammaMsM = 1.40;
            }

            // Characteristic steel resistances per size: tension av_NRks and shear av_V0Rks in kN,
            // bending av_M0Rks in Nm. Material ids above 300 replace some values. For sizes 1–4
            // only shear rises, while for sizes 18–27 all three fall.
            switch (ankerDimensionId)
            {
                // The material check is a strict greater-than, so material id 300 itself keeps the
                // base values.
                case 1:
                    av_NRks = 15;
                    av_V0Rks = 14;
                    av_M0Rks = 30;
                    // Example size 1 with material 301: av_NRks 15, av_V0Rks 15 and av_M0Rks 30.
                    if (ankerMaterialId > 300) { av_V0Rks = 15; }
                    break;
                case 2:
                    av_NRks = 18;
                    av_V0Rks = 14;
                    av_M0Rks = 30;
                    if (ankerMaterialId > 300) { av_V0Rks = 15; }
                    break;
                case 3:
                case 4:
                    av_NRks = 25;
                    av_V0Rks = 21;
                    av_M0Rks = 60;
                    if (ankerMaterialId > 300) { av_V0Rks = 23; }
                    break;
                // Sizes 5–16 have no material override, so every material id gives the same steel
                // values for them.
                case 5:
                    av_NRks = 35;
                    av_V0Rks = 34;
                    av_M0Rks = 105;
                    break;
                case 6:
                    // Across sizes 5–11, av_NRks climbs from 35 to 49, 54 and 57, while shear and
                    // bending stay at 34 and 105.
                    av_NRks = 49;
                    av_V0Rks = 34;
                    av_M0Rks = 105;
                    break;
                case 7:
                case 8:
                    av_NRks = 54;
                    av_V0Rks = 34;
                    av_M0Rks = 105;
                    break;
                case 9:
                case 10:
                case 11:
                    av_NRks = 57;
                    av_V0Rks = 34;
                    av_M0Rks = 105;
                    break;
                case 12:
                    av_NRks = 88;
                    av_V0Rks = 63;
                    av_M0Rks = 266;
                    break;
                case 13:
                    av_NRks = 95;
                    av_V0Rks = 63;
                    av_M0Rks = 266;
                    break;
                case 14:
                case 15:
                    av_NRks = 111;
                    av_V0Rks = 63;
                    av_M0Rks = 266;
                    break;
                case 16:
                    // Size 16 has a lower av_NRks than sizes 14 and 15, 97 against 111, while its
                    // shear and bending values are the same.
                    av_NRks = 97;
                    av_V0Rks = 63;
                    av_M0Rks = 266;
                    break;
                case 17:
                    av_NRks = 96;
                    av_V0Rks = 70;
                    av_M0Rks = 392;
                    // Size 17 is the one group where material ids above 300 raise all three
                    // values: 96 to 114, 70 to 86, and 392 to 454.
                    if (ankerMaterialId > 300)
                    {
                        av_NRks = 114;
                        av_V0Rks = 86;
                        av_M0Rks = 454;
                    }
                    break;
                case 18:
                case 20:
                    av_NRks = 188;
                    av_V0Rks = 149;
                    av_M0Rks = 519;
                    if (ankerMaterialId > 300)
                    {
                        // For sizes 18 and 20 the higher material id lowers all three: 188 to 165,
                        // 149 to 131, and 519 to 454.
                        av_NRks = 165;
                        av_V0Rks = 131;
                        av_M0Rks = 454;
                    }
                    break;
                case 19:
                case 21:
                    av_NRks = 188;
                    // The odd sizes 19 and 21 differ from 18 and 20 only in shear, 98 against 149.
                    av_V0Rks = 98;
                    av_M0Rks = 519;
                    if (ankerMaterialId > 300)
                    {
                        av_NRks = 165;
                        av_V0Rks = 86;
                        av_M0Rks = 454;
                    }
                    break;
                case 22:
                case 24:
                case 26:
                    av_NRks = 222;
                    av_V0Rks = 178;
                    av_M0Rks = 896;
                    if (ankerMaterialId > 300)
                    {
                        av_NRks = 194;
                        av_V0Rks = 156;
                        av_M0Rks = 784;
                    }
                    break;
                case 23:
                case 25:
                case 27:
                    av_NRks = 222;
                    // Sizes 23, 25 and 27 differ from 22, 24 and 26 only in shear, 141 against
                    // 178, or 123 against 156 with the higher material.
                    av_V0Rks = 141;
                    av_M0Rks = 896;
                    if (ankerMaterialId > 300)
                    {
                        av_NRks = 194;
                        av_V0Rks = 123;
                        av_M0Rks = 784;
                    }
                    break;
            }

            // Each two-element list holds one value per temperature range, and both lists must
            // keep the same order and length. av_LTemp and av_KTemp give the two temperatures for
            // each range, and the av_NRkp lists give the pull-out resistance in kN for that range.
            av_LTemp = new List<double> { 50, 72 };
            av_KTemp = new List<double> { 80, 120 };
            // Both lists start as zeros so an id outside 1–27 yields zero pull-out resistance
            // instead of keeping a previous size's values.
            av_NRkp_cr = new List<double> { 0, 0 };
            av_NRkp_ucr = new List<double> { 0, 0 };
            // In every case the cracked value is at or below the uncracked value at the same
            // index. For example, size 14 has 48.1 against 68.8, and 50 against 50.
            switch (ankerDimensionId)
            {
                case 1:
                    // Each case replaces both lists with new two-element lists, keeping the layout
                    // set up by the zero defaults.
                    av_NRkp_ucr = new List<double> { 9, 6 };
                    av_NRkp_cr = new List<double> { 8.7, 5 };
                    break;
                case 2:
                    av_NRkp_ucr = new List<double> { 17.4, 9 };
                    av_NRkp_cr = new List<double> { 12.2, 7.5 };
                    break;
                case 3:
                    av_NRkp_ucr = new List<double> { 22.9, 16 };
                    av_NRkp_cr = new List<double> { 16, 12 };
                    break;
                case 4:
                    av_NRkp_ucr = new List<double> { 32, 16 };
                    av_NRkp_cr = new List<double> { 22.4, 12 };
                    break;
                case 5:
                    // Size 5 repeats size 4, consistent with its identical embedment depths.
                    av_NRkp_ucr = new List<double> { 32, 16 };
                    av_NRkp_cr = new List<double> { 22.4, 12 };
                    break;
                case 6:
                    av_NRkp_ucr = new List<double> { 28.8, 16 };
                    av_NRkp_cr = new List<double> { 20.2, 16 };
                    break;
                case 7:
                    av_NRkp_ucr = new List<double> { 35.2, 25 };
                    av_NRkp_cr = new List<double> { 24.6, 20 };
                    break;
                case 8:
                    av_NRkp_ucr = new List<double> { 40, 25 };
                    av_NRkp_cr = new List<double> { 31.9, 20 };
                    break;
                case 9:
                    av_NRkp_ucr = new List<double> { 49.2, 30 };
                    av_NRkp_cr = new List<double> { 34.4, 30 };
                    break;
                case 10:
                    av_NRkp_ucr = new List<double> { 50, 30 };
                    av_NRkp_cr = new List<double> { 39.7, 30 };
                    break;
                case 11:
                    av_NRkp_ucr = new List<double> { 50, 30 };
                    av_NRkp_cr = new List<double> { 48.1, 30 };
                    break;
                case 12:
                    // Size 12 drops below size 11 because its av_hef restarts at 90.
                    av_NRkp_ucr = new List<double> { 42, 25 };
                    av_NRkp_cr = new List<double> { 29.4, 25 };
                    break;
                case 13:
                    av_NRkp_ucr = new List<double> { 52.9, 35 };
                    av_NRkp_cr = new List<double> { 37.1, 30 };
                    break;
                case 14:
                    av_NRkp_ucr = new List<double> { 68.8, 50 };
                    av_NRkp_cr = new List<double> { 48.1, 50 };
                    break;
                case 15:
                    av_NRkp_ucr = new List<double> { 75, 50 };
                    av_NRkp_cr = new List<double> { 60.1, 50 };
                    break;
                case 16:
                    av_NRkp_ucr = new List<double> { 90, 53 };
                    av_NRkp_cr = new List<double> { 69.7, 51 };
                    break;
                case 17:
                    av_NRkp_ucr = new List<double> { 60.7, 40 };
                    av_NRkp_cr = new List<double> { 42.5, 30 };
                    break;
                case 18:
                case 19:
                    av_NRkp_ucr = new List<double> { 109, 75 };
                    av_NRkp_cr = new List<double> { 76.3, 60 };
                    break;
                case 20:
                case 21:
                    av_NRkp_ucr = new List<double> { 128.8, 75 };
                    av_NRkp_cr = new List<double> { 90.2, 60 };
                    break;
                case 22:
                case 23:
                    av_NRkp_ucr = new List<double> { 109, 95 };
                    av_NRkp_cr = new List<double> { 76.3, 75 };
                    break;
                case 24:
                case 25:
                    av_NRkp_ucr = new List<double> { 139.1, 95 };
                    av_NRkp_cr = new List<double> { 97.4, 75 };
                    break;
                case 26:
                case 27:
                    av_NRkp_ucr = new List<double> { 166, 95 };
                    av_NRkp_cr = new List<double> { 116.2, 75 };
                    break;
            }

            // Splitting with standard thickness. Spalten1 has the base critical edge distance
            // 1.5·hef, and Spalten2 has a size-specific multiple of hef. For example, size 4 with
            // hef = 75 gives av_ccrSp1_std = 112.5 and av_ccrSp2_std = 3.5·75 = 262.5.
            property_Spalten2 = true;
            // This reads av_hef from the embedment switch, so the block must stay below it. For an
            // id outside 1–27 it uses whatever av_hef held before.
            av_ccrSp1_std = 1.5 * av_hef;
            // The Sp2 resistance is zero for every size. Only Sp1 carries a size-specific
            // resistance in this block.
            av_N0RkSp2_std = 0;

            // An id outside 1–27 matches no case here, so av_N0RkSp1_std and av_ccrSp2_std keep
            // their earlier values.
            switch (ankerDimensionId)
            {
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
                    av_ccrSp2_std = 3.5 * av_hef;
                    break;
                case 6:
                    av_N0RkSp1_std = 20;
                    av_ccrSp2_std = 2.5 * av_hef;
                    break;
                case 7:
                    av_N0RkSp1_std = 35.2;
                    // For sizes 7, 17, 18/19, 22/23 and 24/25 both critical distances equal
                    // 1.5·hef. For example, size 17 gives 1.5·115 = 172.5 for both.
                    av_ccrSp2_std = 1.5 * av_hef;
                    break;
                case 8:
                    av_N0RkSp1_std = 30;
                    av_ccrSp2_std = 2.5 * av_hef;
                    break;
                case 9:
                    av_N0RkSp1_std = 40;
                    av_ccrSp2_std = 2 * av_hef;
                    break;
                case 10:
                    av_N0RkSp1_std = 40;
                    av_ccrSp2_std = 3 * av_hef;
                    break;
                case 11:
                    av_N0RkSp1_std = 40;
                    av_ccrSp2_std = 2.5 * av_hef;
                    break;
                case 12:
                    av_N0RkSp1_std = 40;
                    av_ccrSp2_std = 2 * av_hef;
                    break;
                case 13:
                case 14:
                    av_N0RkSp1_std = 50;
                    av_ccrSp2_std = 2 * av_hef;
                    break;
                case 15:
                    av_N0RkSp1_std = 60;
                    av_ccrSp2_std = 2 * av_hef;
                    break;
                case 16:
                    av_N0RkSp1_std = 80;
                    av_ccrSp2_std = 2 * av_hef;
                    break;
                case 17:
                    av_N0RkSp1_std = 60.7;
                    av_ccrSp2_std = 1.5 * av_hef;
                    break;
                case 18:
                case 19:
                    av_N0RkSp1_std = 109;
                    av_ccrSp2_std = 1.5 * av_hef;
                    break;
                case 20:
                case 21:
                    av_N0RkSp1_std = 115;
                    av_ccrSp2_std = 2 * av_hef;
                    break;
                case 22:
                case 23:
                    av_N0RkSp1_std = 109;
                    av_ccrSp2_std = 1.5 * av_hef;
                    break;
                case 24:
                case 25:
                    av_N0RkSp1_std = 139.1;
                    av_ccrSp2_std = 1.5 * av_hef;
                    break;
                case 26:
                case 27:
                    av_N0RkSp1_std = 140;
                    // Example size 26 or 27: av_ccrSp2_std = 1.8·225 = 405, against av_ccrSp1_std
                    // = 337.5.
                    av_ccrSp2_std = 1.8 * av_hef;
                    break;
            }

            // Concrete state 0 drops the second splitting case and zeros the Sp1 resistance. It
            // keeps the larger of the two critical edge distances, so for size 4 that is 262.5.
            // This block must come after the switch so the Max sees the size value.
            if ((sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0))
            {
                // This is the only place in the method that lowers property_Spalten2 after it was
                // raised above, so in any other concrete state it stays true.
                property_Spalten2 = false;
                av_N0RkSp1_std = 0;
                av_ccrSp1_std = Math.Max(av_ccrSp1_std, av_ccrSp2_std);
            }

            // The same splitting data for minimum member thickness. Sizes 2 and 17 have no Sp1
            // resistance and use the Sp2 edge distance for both cases.
            av_ccrSp1_min = 1.5 * av_hef;
            // As in the standard-thickness block, the Sp2 resistance is zero for every size.
            av_N0RkSp2_min = 0;

            // Like the standard switch, an id outside 1–27 leaves the Sp1 resistance and the Sp2
            // distance unchanged. av_ccrSp1_min, however, is always reset to 1.5·hef just above.
            switch (ankerDimensionId)
            {
                case 1:
                    av_N0RkSp1_min = 7.5;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                case 2:
                    av_N0RkSp1_min = 0;
                    av_ccrSp2_min = 3.5 * av_hef;
                    // Example size 2: av_ccrSp2_min = 3.5·50 = 175, and av_ccrSp1_min becomes 175
                    // instead of 1.5·50 = 75.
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
                    av_N0RkSp1_min = 16;
                    av_ccrSp2_min = 3.5 * av_hef;
                    break;
                case 6:
                    av_N0RkSp1_min = 20;
                    av_ccrSp2_min = 3.5 * av_hef;
                    break;
                case 7:
                    av_N0RkSp1_min = 25;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                case 8:
                    av_N0RkSp1_min = 25;
                    av_ccrSp2_min = 3.5 * av_hef;
                    break;
                case 9:
                    av_N0RkSp1_min = 30;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                case 10:
                    av_N0RkSp1_min = 30;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                case 11:
                    av_N0RkSp1_min = 30;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                case 12:
                    av_N0RkSp1_min = 35;
                    // Sizes 12, 13, 15 and 16 use 2.5·hef. For size 12 that gives 2.5·90 = 225.
                    av_ccrSp2_min = 2.5 * av_hef;
                    break;
                case 13:
                    av_N0RkSp1_min = 50;
                    av_ccrSp2_min = 2.5 * av_hef;
                    break;
                case 14:
                    av_N0RkSp1_min = 40;
                    av_ccrSp2_min = 3 * av_hef;
                    break;
                case 15:
                    av_N0RkSp1_min = 50;
                    av_ccrSp2_min = 2.5 * av_hef;
                    break;
                case 16:
                    av_N0RkSp1_min = 71;
                    av_ccrSp2_min = 2.5 * av_hef;
                    break;
                case 17:
                    av_N0RkSp1_min = 0;
                    av_ccrSp2_min = 2.5 * av_hef;
                    // Example size 17: 2.5·115 = 287.5 for both minimum-thickness distances.
                    av_ccrSp1_min = av_ccrSp2_min;
                    break;
                case 18:
                case 19:
                    av_N0RkSp1_min = 75;
                    // Example size 18: 2.6·170 = 442. Sizes 20/21 use 2.2·190 = 418.
                    av_ccrSp2_min = 2.6 * av_hef;
                    break;
                case 20:
                case 21:
                    av_N0RkSp1_min = 75;
                    av_ccrSp2_min = 2.2 * av_hef;
                    break;
                case 22:
                case 23:
                    av_N0RkSp1_min = 109;
                    av_ccrSp2_min = 2.6 * av_hef;
                    break;
                case 24:
                case 25:
                    av_N0RkSp1_min = 115;
                    av_ccrSp2_min = 2.2 * av_hef;
                    break;
                case 26:
                case 27:
                    av_N0RkSp1_min = 115;
                    av_ccrSp2_min = 2.2 * av_hef;
                    break;
            }

            // Concrete state 0 zeros both minimum-thickness splitting resistances and replaces
            // av_ccrSp1_min with the Sp2 value outright, with no Max, unlike the
            // standard-thickness case.
            if ((sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0))
            {
                av_N0RkSp1_min = 0;
                av_N0RkSp2_min = 0;
                av_ccrSp1_min = av_ccrSp2_min;
            }

            av_k8 = 2;
            // av_dnom copies the drill diameter from the geometry block. For example, size 12
            // gives av_d0 = 18, so av_dnom = 18.
            av_dnom = av_d0;
            // Av_hef is a property, so this reads through its getter rather than the field just
            // assigned.
            av_lf = Av_hef;
            // Both seismic steel flags are raised for every size, including sizes 1 and 2.
            property_steelC1 = true;
            property_steelC2 = true;

            // Sizes 1 and 2 never get the seismic diameter flags set here, which matches their
            // zero seismic pull-out values and missing seismic shear values below.
            if ((ankerDimensionId >= 3))
            {
                // This check has no upper bound, so ids above 27 also get both flags.
                property_diameterC1 = true;
                property_diameterC2 = true;
            }

            // Seismic categories C1 and C2 reuse the static steel tension resistance and safety
            // factor unchanged. This copy has to follow the size-17 and material overrides above.
            av_NRks_eq1 = av_NRks;
            av_NRks_eq2 = av_NRks;
            // Example size 17 with material 301: av_NRks 114 and av_gammaMsN 1.68 carry into both
            // seismic categories.
            av_gammaMsN_eq1 = av_gammaMsN;
            av_gammaMsN_eq2 = av_gammaMsN;

            // Seismic bond resistances for C1 and C2, in kN per temperature range, in the same
            // two-element layout as av_NRkp_cr. Sizes 1 and 2 fall to the default and get zeros.
            switch (ankerDimensionId)
            {
                // Sizes 3–6 share one seismic pair, even though their static cracked pull-out
                // values differ, from 16 at size 3 to 20.2 at size 6.
                case 3:
                case 4:
                case 5:
                case 6:
                    av_NRkp_eq1 = new List<double> { 14.5, 10.9 };
                    av_NRkp_eq2 = new List<double> { 7.4, 5.1 };
                    break;
                case 7:
                case 8:
                    av_NRkp_eq1 = new List<double> { 30.6, 20 };
                    av_NRkp_eq2 = new List<double> { 8.7, 6.5 };
                    break;
                case 9:
                    av_NRkp_eq1 = new List<double> { 36, 30 };
                    av_NRkp_eq2 = new List<double> { 17.6, 12.3 };
                    break;
                case 10:
                    av_NRkp_eq1 = new List<double> { 41.5, 30 };
                    av_NRkp_eq2 = new List<double> { 17.6, 12.3 };
                    break;
                case 11:
                    av_NRkp_eq1 = new List<double> { 42.8, 30 };
                    av_NRkp_eq2 = new List<double> { 17.6, 12.3 };
                    break;
                case 12:
                    av_NRkp_eq1 = new List<double> { 30.7, 25 };
                    av_NRkp_eq2 = new List<double> { 16.3, 10.5 };
                    break;
                case 13:
                    av_NRkp_eq1 = new List<double> { 38.7, 30 };
                    av_NRkp_eq2 = new List<double> { 22.1, 14.4 };
                    break;
                case 14:
                case 15:
                case 16:
                    av_NRkp_eq1 = new List<double> { 43.7, 38.5 };
                    av_NRkp_eq2 = new List<double> { 26.1, 19.5 };
                    break;
                case 17:
                    av_NRkp_eq1 = new List<double> { 44.4, 29.4 };
                    av_NRkp_eq2 = new List<double> { 30.9, 16.2 };
                    break;
                case 18:
                case 19:
                case 20:
                case 21:
                    // Sizes 18–21 share one pair, while their static pull-out values differ
                    // between 18/19 and 20/21.
                    av_NRkp_eq1 = new List<double> { 88.2, 55.8 };
                    av_NRkp_eq2 = new List<double> { 59.7, 44.4 };
                    break;
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                    av_NRkp_eq1 = new List<double> { 90.7, 59.3 };
                    av_NRkp_eq2 = new List<double> { 59.7, 44.4 };
                    break;
                // Unlike the static pull-out lists, the zeros here come from the default case
                // itself. Ids 1, 2 and any id outside 1–27 get zero in both categories.
                default:
                    av_NRkp_eq1 = new List<double> { 0, 0 };
                    av_NRkp_eq2 = new List<double> { 0, 0 };
                    break;
            }

            // These copy av_gammaMsV after the size-17 override, so size 17 gets 1.40 in both
            // categories and every other size gets 1.25.
            av_gammaMsV_eq1 = av_gammaMsV;
            av_gammaMsV_eq2 = av_gammaMsV;

            // Seismic steel shear for C1 and C2. The table depends on material (ids above 300
            // against the rest) and size. Sizes 1 and 2 match no branch, so their av_VRks_eq
            // values keep whatever they held before.
            if ((ankerMaterialId > 300))
            {
                if ((new[] { 3, 4 }.Contains(ankerDimensionId)))
                {
                    // Material ids above 300 give 12.9/13.8 for sizes 3 and 4, against 11.8/12.6
                    // in the other table.
                    av_VRks_eq1 = 12.9;
                    av_VRks_eq2 = 13.8;
                }
                else if ((new[] { 5, 6, 7, 8, 9, 10, 11 }.Contains(ankerDimensionId)))
                {
                    // Sizes 5–11 and 12–16 carry the same values in both material tables, so for
                    // them the material makes no difference.
                    av_VRks_eq1 = 27.2;
                    av_VRks_eq2 = 27.2;
                }
                else if ((new[] { 12, 13, 14, 15, 16 }.Contains(ankerDimensionId)))
                {
                    av_VRks_eq1 = 39.1;
                    av_VRks_eq2 = 50.4;
                }
                else if ((ankerDimensionId == 17))
                {
                    // For size 17 only av_VRks_eq2 depends on the material: 62.6 here against 51
                    // in the other table.
                    av_VRks_eq1 = 39.1;
                    av_VRks_eq2 = 62.6;
                }
                else
                {
                    if ((new[] { 18, 20 }.Contains(ankerDimensionId)))
                    {
                        // For sizes 18 and up, the higher material id gives lower seismic shear.
                        // For example, C1 at size 18 is 72.2 here against 82.3 in the other table.
                        av_VRks_eq1 = 72.2;
                        av_VRks_eq2 = 95.6;
                    }
                    else if ((new[] { 19, 21 }.Contains(ankerDimensionId)))
                    {
                        // For sizes 19 and 21, C2 is below C1, 62.8 against 72.2, while the even
                        // sizes 18 and 20 have C2 above C1.
                        av_VRks_eq1 = 72.2;
                        av_VRks_eq2 = 62.8;
                    }
                    else if ((new[] { 22, 24, 26 }.Contains(ankerDimensionId)))
                    {
                        // The inner checks cover every id from 18 to 27. An id above 27 falls
                        // through all of them and keeps its earlier av_VRks_eq values.
                        av_VRks_eq1 = 93;
                        av_VRks_eq2 = 135.7;
                    }
                    else if ((new[] { 23, 25, 27 }.Contains(ankerDimensionId)))
                    {
                        av_VRks_eq1 = 93;
                        av_VRks_eq2 = 107;
                    }
                }
            }
            else
            {
                if ((new[] { 3, 4 }.Contains(ankerDimensionId)))
                {
                    // These lower values for sizes 3 and 4 apply to every material id up to 300.
                    av_VRks_eq1 = 11.8;
                    av_VRks_eq2 = 12.6;
                }
                else if ((new[] { 5, 6, 7, 8, 9, 10, 11 }.Contains(ankerDimensionId)))
                {
                    av_VRks_eq1 = 27.2;
                    av_VRks_eq2 = 27.2;
                }
                else if ((new[] { 12, 13, 14, 15, 16 }.Contains(ankerDimensionId)))
                {
                    av_VRks_eq1 = 39.1;
                    av_VRks_eq2 = 50.4;
                }
                else if ((ankerDimensionId == 17))
                {
                    av_VRks_eq1 = 39.1;
                    av_VRks_eq2 = 51;
                }
                else
                {
                    if ((new[] { 18, 20 }.Contains(ankerDimensionId)))
                    {
                        // Sizes 18 and 20 take the largest C2 value in their group, 108.8, against
                        // 71.5 for 19 and 21.
                        av_VRks_eq1 = 82.3;
                        av_VRks_eq2 = 108.8;
                    }
                    else if ((new[] { 19, 21 }.Contains(ankerDimensionId)))
                    {
                        av_VRks_eq1 = 82.3;
                        av_VRks_eq2 = 71.5;
                    }
                    else if ((new[] { 22, 24, 26 }.Contains(ankerDimensionId)))
                    {
                        av_VRks_eq1 = 107;
                        av_VRks_eq2 = 154.9;
                    }
                    else if ((new[] { 23, 25, 27 }.Contains(ankerDimensionId)))
                    {
                        av_VRks_eq1 = 107;
                        av_VRks_eq2 = 122.7;
                    }
                }
            }

            // Seismic tension reduction factor per size group. Sizes 1 and 2 are not assigned, so
            // av_deltaNeq keeps its previous value for them.
            if ((new[] { 3, 4, 5, 6 }.Contains(ankerDimensionId)))
            {
                // The tension groups (3–6, 7–8, 9–11, 12–13, 14–16, 17, 18–27) do not match the
                // shear groups below (3–4, 5–11, 12–16, 17–21, 22–27), so the two tables have to
                // be edited separately.
                av_deltaNeq = 1.0;
            }
            else if ((new[] { 7, 8 }.Contains(ankerDimensionId)))
            {
                // Sizes 7 and 8 take 1.3, higher than the 1.1 of sizes 9–11 that follow.
                av_deltaNeq = 1.3;
            }
            else if ((new[] { 9, 10, 11 }.Contains(ankerDimensionId)))
            {
                av_deltaNeq = 1.1;
            }
            else if ((new[] { 12, 13 }.Contains(ankerDimensionId)))
            {
                av_deltaNeq = 1.6;
            }
            else if ((new[] { 14, 15, 16 }.Contains(ankerDimensionId)))
            {
                av_deltaNeq = 1.5;
            }
            else if ((ankerDimensionId == 17))
            {
                // Size 17 has its own tension factor of 1.7, between 1.5 for sizes 14–16 and 1.9
                // for sizes 18–27.
                av_deltaNeq = 1.7;
            }
            else
            {
                if ((new[] { 18, 19, 20, 21, 22, 23, 24, 25, 26, 27 }.Contains(ankerDimensionId)))
                {
                    // An id above 27 matches nothing in this chain and keeps av_deltaNeq as it
                    // was.
                    av_deltaNeq = 1.9;
                }
            }

            // Seismic shear reduction factor per size group. Sizes 1 and 2 are again not assigned.
            if ((new[] { 3, 4 }.Contains(ankerDimensionId)))
            {
                // The shear factor rises with each size group, from 2.1 for sizes 3 and 4 up to
                // 3.7 for sizes 22–27.
                av_deltaVeq = 2.1;
            }
            else if ((new[] { 5, 6, 7, 8, 9, 10, 11 }.Contains(ankerDimensionId)))
            {
                av_deltaVeq = 2.5;
            }
            else if ((new[] { 12, 13, 14, 15, 16 }.Contains(ankerDimensionId)))
            {
                av_deltaVeq = 2.9;
            }
            else if ((new[] { 17, 18, 19, 20, 21 }.Contains(ankerDimensionId)))
            {
                // Size 17 shares 3.5 with sizes 18–21 here, although it has its own value in the
                // tension table.
                av_deltaVeq = 3.5;
            }
            else if ((new[] { 22, 23, 24, 25, 26, 27 }.Contains(ankerDimensionId)))
            {
                // An id outside 3–27 matches no branch, so av_deltaVeq keeps its previous value.
                av_deltaVeq = 3.7;
            }
        }
    }
}
