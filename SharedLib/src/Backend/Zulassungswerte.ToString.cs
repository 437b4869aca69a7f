/*
 * Builds a multi-line text dump of a Zulassungswerte instance, one "name: value" line per entry,
 * each ending in "\n". Numeric entries below zero and null strings or arrays are left out, so a
 * negative number acts as "not set". The boolean flags and some numeric entries are printed in
 * every case. Temperature-dependent values are taken from their arrays at the shared view model's
 * SelectedTempBereich, so that view model must exist whenever one of those arrays is not null.
 * Marker lines separate the seismic part and the fire part.
 */
using SharedLib.Statics;
using System.Collections.Generic;
using System.Linq;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Numbers go through ToString() with the current culture, so 2.5 may appear as "2,5" on a
        /// German system.
        /// </summary>
        public override string ToString()
        {
            string text = "";
            // Example: ankerListeId = -1 adds nothing, and ankerListeId = 12 adds "ankerListeId:
            // 12\n". Zero counts as set and is printed.
            text += (ankerListeId < 0) ? "" : ("ankerListeId: " + ankerListeId.ToString() + "\n");
            text += (ankerMaterialId < 0) ? "" : ("ankerMaterialId: " + ankerMaterialId.ToString() + "\n");
            text += (ankerFestigkeitId < 0) ? "" : ("ankerFestigkeitId: " + ankerFestigkeitId.ToString() + "\n");
            text += (kopfformId < 0) ? "" : ("kopfformId: " + kopfformId.ToString() + "\n");
            text += (ankerDimensionId < 0) ? "" : ("ankerDimensionId: " + ankerDimensionId.ToString() + "\n");
            // Some labels differ from their field names. av_Nummer prints as "av_Zulassung", and
            // further down av_hmin_std prints as "av_hmin", av_gammaMsN as "av_gammaMsz",
            // av_gammaMsV as "av_gammaMsq" and av_gammaMsM as "av_gammaMsm". Search the output by
            // these labels.
            text += (av_Nummer == null) ? "" : ("av_Zulassung: " + av_Nummer + "\n");
            text += (av_EAD == null) ? "" : ("av_EAD: " + av_EAD + "\n");

            // Each flag is written whether it is true or false, so these lines appear in every
            // dump and always in this order.
            text += (!property_crackedConcrete) ? "property_crackedConcrete: false\n" : "property_crackedConcrete: true\n";
            text += (!property_variableAnchorageDepth) ? "property_variableAnchorageDepth: false\n" : "property_variableAnchorageDepth: true\n";
            text += (!property_gapFilling) ? "property_gapFilling: false\n" : "property_gapFilling: true\n";
            text += (!gapDefault) ? "gapDefault: false\n" : "gapDefault: true\n";
            text += (!property_fire) ? "property_fire: false\n" : "property_fire: true\n";
            text += (!property_seismic) ? "property_seismic: false\n" : "property_seismic: true\n";
            text += (!property_diameterC1) ? "property_diameterC1: false\n" : "property_diameterC1: true\n";
            text += (!property_diameterC2) ? "property_diameterC2: false\n" : "property_diameterC2: true\n";
            text += (!property_steelC1) ? "property_steelC1: false\n" : "property_steelC1: true\n";
            text += (!property_steelC2) ? "property_steelC2: false\n" : "property_steelC2: true\n";
            // The printed labels of these two flags leave out the "Moeglich" part of the field
            // names.
            text += (!property_AMKonterungAmBetonMoeglich) ? "property_AMKonterungAmBeton: false\n" : "property_AMKonterungAmBeton: true\n";
            text += (!property_AMohneKonterungMoeglich) ? "property_AMohneKonterung: false\n" : "property_AMohneKonterung: true\n";
            text += (!property_OhneReinigung) ? "property_OhneReinigung: false\n" : "property_OhneReinigung: true\n";
            text += (!property_Diamantbohren) ? "property_Diamantbohren: false\n" : "property_Diamantbohren: true\n";
            text += (!property_Spalten2) ? "property_Spalten2: false\n" : "property_Spalten2: true\n";
            text += (!property_100Jahre) ? "property_100Jahre: false\n" : "property_100Jahre: true\n";
            text += (!property_tieferSetzen) ? "property_tieferSetzen: false\n" : "property_tieferSetzen: true\n";

            text += (av_MGewinde < 0) ? "" : ("av_MGewinde: " + av_MGewinde.ToString() + "\n");
            text += (av_d0 < 0) ? "" : ("av_d0: " + av_d0.ToString() + "\n");
            text += (av_dA_Anbauteil < 0) ? "" : ("av_dA_Anbauteil: " + av_dA_Anbauteil.ToString() + "\n");
            text += (av_dA_Bohrloch < 0) ? "" : ("av_dA_Bohrloch: " + av_dA_Bohrloch.ToString() + "\n");
            // These three entries, and later the fck, gammaInst, EModulStahl, powPsiC, kcrN, kucrN
            // and k7 entries, have no below-zero check. They are written even when negative.
            text += "av_Autobohrer: " + av_Autobohrer.ToString() + "\n";
            text += "av_ReingungsMethode: " + av_ReingungsMethode.ToString() + "\n";
            text += "av_Montage: " + av_Montage.ToString() + "\n";

            text += "av_fckMin: " + av_fckMin.ToString() + "\n";
            text += "av_fckMax: " + av_fckMax.ToString() + "\n";
            text += "av_fckMaxInstall: " + av_fckMaxInstall.ToString() + "\n";
            // Writes one line per element with its index in brackets, for example "av_LTemp[0]: "
            // followed by the value. An empty collection adds no lines. A null one makes the LINQ
            // Count() call throw.
            for (int i = 0; i < av_LTemp.Count(); i++)
            {
                text += "av_LTemp[" + i.ToString() + "]: " + av_LTemp[i].ToString() + "\n";
            }
            for (int i = 0; i < av_KTemp.Count(); i++)
            {
                text += "av_KTemp[" + i.ToString() + "]: " + av_KTemp[i].ToString() + "\n";
            }
            text += (av_hef < 0) ? "" : ("av_hef: " + av_hef.ToString() + "\n");
            text += (av_hefMin < 0) ? "" : ("av_hefMin: " + av_hefMin.ToString() + "\n");
            text += (av_hefMax < 0) ? "" : ("av_hefMax: " + av_hefMax.ToString() + "\n");
            text += (av_h0 < 0) ? "" : ("av_h0: " + av_h0.ToString() + "\n");
            text += (av_h1 < 0) ? "" : ("av_h1: " + av_h1.ToString() + "\n");
            text += (av_hnom < 0) ? "" : ("av_hnom: " + av_hnom.ToString() + "\n");
            text += (av_df < 0) ? "" : ("av_df: " + av_df.ToString() + "\n");
            text += (av_df_vm < 0) ? "" : ("av_df_vm: " + av_df_vm.ToString() + "\n");
            text += (av_df_dm < 0) ? "" : ("av_df_dm: " + av_df_dm.ToString() + "\n");

            text += (av_Tinst < 0) ? "" : ("av_Tinst: " + av_Tinst.ToString() + "\n");
            text += (av_tfixmin < 0) ? "" : ("av_tfixmin: " + av_tfixmin.ToString() + "\n");
            text += (av_tsk < 0) ? "" : ("av_tsk: " + av_tsk.ToString() + "\n");
            text += (av_SW < 0) ? "" : ("av_SW: " + av_SW.ToString() + "\n");
            text += (av_hmin_std < 0) ? "" : ("av_hmin: " + av_hmin_std.ToString() + "\n");
            text += (av_hminR < 0) ? "" : ("av_hminR: " + av_hminR.ToString() + "\n");
            text += (av_smin < 0) ? "" : ("av_smin: " + av_smin.ToString() + "\n");
            text += (av_c < 0) ? "" : ("av_c: " + av_c.ToString() + "\n");
            text += (av_cmin < 0) ? "" : ("av_cmin: " + av_cmin.ToString() + "\n");
            text += (av_s < 0) ? "" : ("av_s: " + av_s.ToString() + "\n");
            text += (av_hmin_red < 0) ? "" : ("av_hmin_red: " + av_hmin_red.ToString() + "\n");

            text += "av_gammaInstN: " + av_gammaInstN.ToString() + "\n";
            text += "av_EModulStahl: " + av_EModulStahl.ToString() + "\n";
            text += (av_NRks < 0) ? "" : ("av_NRks: " + av_NRks.ToString() + "\n");
            text += (av_gammaMsN < 0) ? "" : ("av_gammaMsz: " + av_gammaMsN.ToString() + "\n");
            // Only the element at the selected temperature range is printed, not the whole array.
            // That index must lie inside the array, and a negative element is skipped like any
            // other unset value.
            if (av_NRkp_cr != null)
            {
                text += (av_NRkp_cr[sharedMainWindow.mainViewModel.SelectedTempBereich] < 0) ? "" : ("av_NRkp_cr: " + av_NRkp_cr[sharedMainWindow.mainViewModel.SelectedTempBereich].ToString() + "\n");
            }
            if (av_NRkp_ucr != null)
            {
                text += (av_NRkp_ucr[sharedMainWindow.mainViewModel.SelectedTempBereich] < 0) ? "" : ("av_NRkp_ucr: " + av_NRkp_ucr[sharedMainWindow.mainViewModel.SelectedTempBereich].ToString() + "\n");
            }
            // Unlike the cr and ucr arrays, every element is printed here, whatever the selected
            // temperature range or the sign of the value.
            for (int i = 0; i < av_psi0sus.Count(); i++)
            {
                text += "av_psi0sus[" + i.ToString() + "]: " + av_psi0sus[i].ToString() + "\n";
            }

            text += "av_powPsiC_cr: " + av_powPsiC_cr.ToString() + "\n";
            text += "av_powPsiC_ucr: " + av_powPsiC_ucr.ToString() + "\n";

            text += "av_kcrN: " + av_kcrN.ToString() + "\n";
            text += "av_kucrN: " + av_kucrN.ToString() + "\n";

            // The labels drop "_std" and add an underscore, so av_N0RkSp1_std is printed as
            // "av_N0RkSp_1".
            text += (av_N0RkSp1_std < 0) ? "" : ("av_N0RkSp_1: " + av_N0RkSp1_std.ToString() + "\n");
            text += (av_N0RkSp2_std < 0) ? "" : ("av_N0RkSp_2: " + av_N0RkSp2_std.ToString() + "\n");
            text += (av_ccrSp1_std < 0) ? "" : ("av_ccrSp_1: " + av_ccrSp1_std.ToString() + "\n");
            text += (av_ccrSp2_std < 0) ? "" : ("av_ccrSp_2: " + av_ccrSp2_std.ToString() + "\n");

            // Stahlversagen (Querkraft)
            text += (av_V0Rks < 0) ? "" : ("av_V0Rks: " + av_V0Rks.ToString() + "\n");
            // Reads the property Av_gammaInstV rather than a field, and prints it without a sign
            // check.
            text += "av_gammaInstV: " + Av_gammaInstV.ToString() + "\n";
            text += (av_gammaMsV < 0) ? "" : ("av_gammaMsq: " + av_gammaMsV.ToString() + "\n");
            text += "av_k7: " + av_k7.ToString() + "\n";

            // Stahlversagen (Biegung)
            text += (av_M0Rks < 0) ? "" : ("av_M0Rks: " + av_M0Rks.ToString() + "\n");
            text += (av_gammaMsM < 0) ? "" : ("av_gammaMsm: " + av_gammaMsM.ToString() + "\n");
            text += (av_k8 < 0) ? "" : ("av_k8: " + av_k8.ToString() + "\n");
            text += (av_lf < 0) ? "" : ("av_lf: " + av_lf.ToString() + "\n");
            text += (av_dnom < 0) ? "" : ("av_dnom: " + av_dnom.ToString() + "\n");

            // seismische Einwirkung
            text += "--- Seismic ---\n";
            // The section marker above is written even when every value in the section is unset,
            // so both headers appear in every dump.
            text += (av_NRks_eq1 < 0) ? "" : ("av_NRks_eq1: " + av_NRks_eq1.ToString() + "\n");
            text += (av_gammaMsN_eq1 < 0) ? "" : ("av_gammaMsz_eq1: " + av_gammaMsN_eq1.ToString() + "\n");
            text += (av_NRks_eq2 < 0) ? "" : ("av_NRks_eq2: " + av_NRks_eq2.ToString() + "\n");
            text += (av_gammaMsN_eq2 < 0) ? "" : ("av_gammaMsz_eq2: " + av_gammaMsN_eq2.ToString() + "\n");
            // The seismic pull-out values use the same selected-temperature indexing as the cr and
            // ucr entries.
            if (av_NRkp_eq1 != null)
            {
                text += (av_NRkp_eq1[sharedMainWindow.mainViewModel.SelectedTempBereich] < 0) ? "" : ("av_NRkp_eq1: " + av_NRkp_eq1[sharedMainWindow.mainViewModel.SelectedTempBereich].ToString() + "\n");
            }
            if (av_NRkp_eq2 != null)
            {
                text += (av_NRkp_eq2[sharedMainWindow.mainViewModel.SelectedTempBereich] < 0) ? "" : ("av_NRkp_eq2: " + av_NRkp_eq2[sharedMainWindow.mainViewModel.SelectedTempBereich].ToString() + "\n");
            }

            // Brandbeanspruchung
            text += "--- Brandbeanspruchung ---\n";
            // Slots 0 to 3 print as R30, R60, R90 and R120, so a non-null fire array needs at
            // least four elements. Any further elements are not printed.
            if (av_NRksfi != null)
            {
                text += (av_NRksfi[0] < 0) ? "" : ("av_NRks_R30: " + av_NRksfi[0].ToString() + "\n");
                text += (av_NRksfi[1] < 0) ? "" : ("av_NRks_R60: " + av_NRksfi[1].ToString() + "\n");
                text += (av_NRksfi[2] < 0) ? "" : ("av_NRks_R90: " + av_NRksfi[2].ToString() + "\n");
                text += (av_NRksfi[3] < 0) ? "" : ("av_NRks_R120: " + av_NRksfi[3].ToString() + "\n");
            }
            // The shear and bending arrays below use the same four-slot layout. A null array adds
            // nothing, but the fire header is still written.
            if (av_VRksfi != null)
            {
                text += (av_VRksfi[0] < 0) ? "" : ("av_VRks_R30: " + av_VRksfi[0].ToString() + "\n");
                text += (av_VRksfi[1] < 0) ? "" : ("av_VRks_R60: " + av_VRksfi[1].ToString() + "\n");
                text += (av_VRksfi[2] < 0) ? "" : ("av_VRks_R90: " + av_VRksfi[2].ToString() + "\n");
                text += (av_VRksfi[3] < 0) ? "" : ("av_VRks_R120: " + av_VRksfi[3].ToString() + "\n");
            }
            if (av_M0Rksfi != null)
            {
                text += (av_M0Rksfi[0] < 0) ? "" : ("av_M0Rks_R30: " + av_M0Rksfi[0].ToString() + "\n");
                text += (av_M0Rksfi[1] < 0) ? "" : ("av_M0Rks_R60: " + av_M0Rksfi[1].ToString() + "\n");
                text += (av_M0Rksfi[2] < 0) ? "" : ("av_M0Rks_R90: " + av_M0Rksfi[2].ToString() + "\n");
                text += (av_M0Rksfi[3] < 0) ? "" : ("av_M0Rks_R120: " + av_M0Rksfi[3].ToString() + "\n");
            }
            // The result is never empty, because the flag lines and the unchecked entries are
            // always added. The last printed entry also ends in "\n".
            return text;
        }
    }
}
