/*
 * Builds the static catalog lists of anchor sizes and steel grades, plus a table that maps numeric
 * keys to product image paths. Each size list pairs a label with a numeric id. Each grade list
 * passes one of the static size fields by reference, so the size field has to be filled before the
 * grades that name it are built. The entries in setDim_VZA and setStahl_VAss depend on
 * AppStatics.firma and AppStatics.intern. intern_reload rebuilds these lists, refills dim_VZA in
 * place, and then points the two selected languages at matching entries of the rebuilt language
 * list.
 */
using SharedLib.Backend;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SharedLib.Statics
{
    public abstract partial class AppStatics
    {
        /// <summary>
        /// Returns ten diameter labels with ids 1 to 10 in ascending size order; "ø 24" has id 7.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VMBst()
        {
            ObservableCollection<AnkerDimensionen> dim_VMBst = new ObservableCollection<AnkerDimensionen>
            {
                new AnkerDimensionen("ø 8", 1),
                new AnkerDimensionen("ø 10", 2),
                new AnkerDimensionen("ø 12", 3),
                new AnkerDimensionen("ø 14", 4),
                new AnkerDimensionen("ø 16", 5),
                new AnkerDimensionen("ø 20", 6),
                new AnkerDimensionen("ø 24", 7),
                new AnkerDimensionen("ø 25", 8),
                new AnkerDimensionen("ø 28", 9),
                new AnkerDimensionen("ø 32", 10)
            };

            return dim_VMBst;
        }

        /// <summary>
        /// Builds two grades, each receiving the static field dim_VMBst by ref rather than the list
        /// setDim_VMBst returns, so that field must already hold its list when this runs.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setstahl_VMBst()
        {
            return new ObservableCollection<Stahlfestigkeiten>
            {
                new Stahlfestigkeiten("B500B", 108, ref dim_VMBst),
                new Stahlfestigkeiten("B500C", 115, ref dim_VMBst)
            };
        }

        /// <summary>
        /// Same diameters as setDim_VMBst but without "ø 24". The remaining ids are unchanged, so
        /// they jump from 6 to 8 and the same diameter keeps the same id in both lists.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VMBst_o24()
        {
            ObservableCollection<AnkerDimensionen> dim_VMBst_o24 = new ObservableCollection<AnkerDimensionen>
            {
                new AnkerDimensionen("ø 8", 1),
                new AnkerDimensionen("ø 10", 2),
                new AnkerDimensionen("ø 12", 3),
                new AnkerDimensionen("ø 14", 4),
                new AnkerDimensionen("ø 16", 5),
                new AnkerDimensionen("ø 20", 6),
                new AnkerDimensionen("ø 25", 8),
                new AnkerDimensionen("ø 28", 9),
                new AnkerDimensionen("ø 32", 10)
            };

            return dim_VMBst_o24;
        }

        /// <summary>
        /// Counterpart of setstahl_VMBst bound to the static field dim_VMBst_o24, so its grades
        /// offer the list without ø 24.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setstahl_VMBst_o24()
        {
            return new ObservableCollection<Stahlfestigkeiten>
            {
                new Stahlfestigkeiten("B500B", 108, ref dim_VMBst_o24),
                new Stahlfestigkeiten("B500C", 115, ref dim_VMBst_o24)
            };
        }

        /// <summary>
        /// A single M30 entry whose id 7 matches M30 in setDim_VZA.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VZA50()
        {
            return new ObservableCollection<AnkerDimensionen>
            {
                new AnkerDimensionen("M30", 7)
            };
        }

        /// <summary>
        /// Starts with five sizes, M8 to M20 with ids 1 to 5.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VZA()
        {
            ObservableCollection<AnkerDimensionen> dim_VZA = new ObservableCollection<AnkerDimensionen>
            {
                new AnkerDimensionen("M8", 1),
                new AnkerDimensionen("M10", 2),
                new AnkerDimensionen("M12", 3),
                new AnkerDimensionen("M16", 4),
                new AnkerDimensionen("M20", 5)
            };
            // For firma 4 the list stays at five entries ending with M20. For any other value, M24
            // (id 6) and M30 (id 7) are appended, giving seven.
            if (AppStatics.firma != 4)
            {
                dim_VZA.Add(new AnkerDimensionen("M24", 6));
                dim_VZA.Add(new AnkerDimensionen("M30", 7));
            }

            return dim_VZA;
        }

        /// <summary>
        /// M8 to M24 with ids 1 to 6, independent of firma.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VZA80()
        {
            return new ObservableCollection<AnkerDimensionen>
            {
                new AnkerDimensionen("M8", 1),
                new AnkerDimensionen("M10", 2),
                new AnkerDimensionen("M12", 3),
                new AnkerDimensionen("M16", 4),
                new AnkerDimensionen("M20", 5),
                new AnkerDimensionen("M24", 6)
            };
        }

        /// <summary>
        /// Both grades share the static dim_VZA list, so refilling that list in place changes the
        /// sizes offered for 5.8 and 8.8 together.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setStahl_VA()
        {
            return new ObservableCollection<Stahlfestigkeiten>
            {
                new Stahlfestigkeiten("5.8", 580, ref dim_VZA),
                new Stahlfestigkeiten("8.8", 880, ref dim_VZA)
            };
        }

        /// <summary>
        /// Reuses the existing stahl_VAss collection when there is one instead of replacing it, so
        /// anything already holding that instance sees the new contents through its change
        /// notifications.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setStahl_VAss()
        {
            ObservableCollection<Stahlfestigkeiten> stahl_VAss = null;
            if (AppStatics.stahl_VAss == null)
            {
                stahl_VAss = new ObservableCollection<Stahlfestigkeiten>();
            }
            else
            {
                stahl_VAss = AppStatics.stahl_VAss;
                // Removing from the last index down keeps the remaining indices valid while the
                // loop runs.
                for (int i = stahl_VAss.Count - 1; i >= 0; i--)
                {
                    stahl_VAss.RemoveAt(i);
                }
            }
            // Grade 50 is offered only outside firma 4 and is tied to the single-entry M30 list.
            if (AppStatics.firma != 4)
            {
                stahl_VAss.Add(new Stahlfestigkeiten("50", 50, ref AppStatics.dim_VZA50));
            }
            // Internal mode offers 70 on dim_VZA and 80 on dim_VZA80. Otherwise only 70 is added,
            // and it uses dim_VZA80. Example: firma 4 with intern false yields one grade, "70"
            // with M8 to M24. Any other firma with intern true yields three: "50", "70", "80".
            if (AppStatics.intern)
            {
                stahl_VAss.Add(new Stahlfestigkeiten("70", 70, ref AppStatics.dim_VZA));
                stahl_VAss.Add(new Stahlfestigkeiten("80", 80, ref AppStatics.dim_VZA80));
            }
            else
            {
                stahl_VAss.Add(new Stahlfestigkeiten("70", 70, ref AppStatics.dim_VZA80));
            }

            return stahl_VAss;
        }

        /// <summary>
        /// Each key maps to a list of one or more relative image paths. Some keys, such as 91000
        /// and 111000, carry several paths that differ only by a suffix. Adding a second entry with
        /// the same key in this initializer throws an ArgumentException when the dictionary is
        /// built.
        /// </summary>
        private static Dictionary<int, System.Collections.Generic.List<string>> getDict()
        {
            return new Dictionary<int, System.Collections.Generic.List<string>>
            {
                {11000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Bolzenanker_B_vz.png"}},
                {21000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Bolzenanker_BZ3_vz.png"}},
                {22000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Bolzenanker_BZ3_dyn_vz.png"}},
                {23000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Bolzenanker_BZ2_R.png"}},
                {31000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Bolzenanker_BZ_plus_vz.png"}},
                {32000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Bolzenanker_BZ_plus_vz.png"}},
                {41000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Bolzenanker_BZ_IG_MU_vz.png"}},
                {42000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Bolzenanker_BZ_IG_S_vz.png"}},
                {43000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Bolzenanker_BZ_IG_SK_vz.png"}},
                {51000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Einschlaganker_E_vz.png"}},
                {52000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Einschlaganker_ES_vz.png"}},
                {61000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Schwerlastanker_SZ_B_vz.png"}},
                {62000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Schwerlastanker_SZ_S_vz.png"}},
                {63000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Schwerlastanker_SZ_SK_vz.png"}},
                {81000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Betonschraube_BSZ_SU_vz.png"}},
                {82000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Betonschraube_BSZ2_SU_A4.png"}},
                {83000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Betonschraube_BSZ_IG_vz.png"}},
                {91000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Injektionsmoertel_VMZ_A.png","Images/Produktbilder/Injektionsmoertel_VMZ_A_Eltano.png", "Images/Produktbilder/Injektionsmoertel_VMZ_A_Garnetia.png","Images/Produktbilder/Injektionsmoertel_VMZ_A.png","Images/Produktbilder/Injektionsmoertel_VMZ_A_Dalnono.png"}},
                {92000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Injektionsmoertel_VMZ_IG.png","Images/Produktbilder/Injektionsmoertel_VMZ_IG_Eltano.png", "Images/Produktbilder/Injektionsmoertel_VMZ_IG_Garnetia.png","Images/Produktbilder/Injektionsmoertel_VMZ_IG.png","Images/Produktbilder/Injektionsmoertel_VMZ_IG_Dalnono.png" }},
                {93000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Injektionsmoertel_VMZ_AVdyn.png"}},
                {101000, new System.Collections.Generic.List<string> {"Images/Produktbilder/Injektionsmoertel_VMH_VM_A.png"}},
                {104000, new System.Collections.Generic.List<string> {"Images/Produktbilder/Injektionsmoertel_VMH_VM_A.png"}},
                {102000, new System.Collections.Generic.List<string> {"Images/Produktbilder/Injektionsmoertel_VMH_IG.png"}},
                {103000, new System.Collections.Generic.List<string> {"Images/Produktbilder/Injektionsmoertel_VMH_B500B.png"}},
                {111000, new System.Collections.Generic.List<string> {"Images/Produktbilder/Injektionsmoertel_VMH_VM_A.png", "Images/Produktbilder/Injektionsmoertel_VMH_VM_A_Eltano.png", "Images/Produktbilder/Injektionsmoertel_VMH_VM_A_Garnetia.png", "Images/Produktbilder/Injektionsmoertel_VMH_VM_A_Brivedex.png", "Images/Produktbilder/Injektionsmoertel_VMH_VM_A_Dalnono.png" }},
                {112000, new System.Collections.Generic.List<string> {"Images/Produktbilder/Injektionsmoertel_VMH_VMU_IG.png", "Images/Produktbilder/Injektionsmoertel_VMH_VMU_IG_Eltano.png", "Images/Produktbilder/Injektionsmoertel_VMH_VMU_IG_Garnetia.png", "Images/Produktbilder/Injektionsmoertel_VMH_VMU_IG_Brivedex.png"}},
                {113000, new System.Collections.Generic.List<string> {"Images/Produktbilder/Injektionsmoertel_VMH_B500B.png"}},
                {121000, new System.Collections.Generic.List<string> {"Images/Produktbilder/Injektionsmoertel_VME_VM_A.png"}},
                {122000, new System.Collections.Generic.List<string> {"Images/Produktbilder/Injektionsmoertel_VME_IG.png"}},
                {123000, new System.Collections.Generic.List<string> {"Images/Produktbilder/Injektionsmoertel_VME_B500B.png"}},
                {124000, new System.Collections.Generic.List<string> {"Images/Produktbilder/Injektionsmoertel_VME_VM_A.png"}},
                {131000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Verbundanker_V.png"}},
                {141000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Verbundanker_VZ.png"}},
                {142000, new System.Collections.Generic.List<string> { "Images/Produktbilder/Verbundanker_VZ-IG.png"}},
                {0, new System.Collections.Generic.List<string> { ""} } };
        }

        /// <summary>
        /// Rebuilds the static catalog lists. The size lists and threaded-rod lists are assigned
        /// before the grade lists because the grade setters take those static fields by ref.
        /// </summary>
        public static void intern_reload()
        {
            AnkerListe = setAnkerliste();
            kopfBSZ = setkopfBSZ();
            dim_BSZ_SU = setDim_BSZ_SU();
            dim_BSZ_LK = setDim_BSZ_LK();
            dim_VMIG = setDim_VMIG();
            dim_VMIGss50 = setDim_VMIGss50();
            dim_VMIGss70 = setDim_VMIGss70();
            dim_VMHIGss70 = setDim_VMHIGss70();
            dim_VMAss70 = setDim_VMAss70();
            dim_VMAss80 = setDim_VMAss80();
            dim_VZIG_M = setDim_VZIG_M();
            dim_VZIGss50 = setDim_VZIGss50();
            dim_VZIGss70 = setDim_VZIGss70();
            ankerstangeIG58 = setAnkerstangeIG58();
            ankerstangeIG88 = setAnkerstangeIG88();
            ankerstangeIG50 = setAnkerstangeIG50();
            ankerstangeIG70 = setAnkerstangeIG70();
            ankerstangeVMHIG70 = setAnkerstangeVMHIG70();
            ankerstangeVMUIG58 = setAnkerstangeVMUIG58();

            // Plain grades come before their stainless counterparts in each pair; keep new entries
            // grouped the same way.
            stahl_VMA = setStahl_VMA();
            stahl_VMAss = setStahl_VMAss();

            stahl_Ess = setStahl_Ess();
            stahl_ESss = setStahl_ESss();

            stahl_VMIG = setStahl_VMIG();
            stahl_VMIGss = setStahl_VMIGss();
            stahl_VMHIGss = setStahl_VMHIGss();
            stahl_VZIG = setStahl_VZIG();

            // The M24/M30 entries of dim_VZA depend on the edition. The list is refilled in place,
            // since the grades of stahl_VA and stahl_VAss hold it by reference.
            ObservableCollection<AnkerDimensionen> neueVZA = setDim_VZA();
            // Clear and the Adds go through ObservableCollection notifications on the same
            // instance. A subscriber sees one reset followed by one add per entry.
            dim_VZA.Clear();
            foreach (AnkerDimensionen dim in neueVZA) { dim_VZA.Add(dim); }

            // Runs after dim_VZA has been refilled so that its "70" grade, in internal mode, sees
            // the current M24/M30 entries.
            stahl_VAss = setStahl_VAss();

            // The short codes are read before the language list is replaced, because the
            // selections still point at objects from the old list and are matched again by code
            // afterwards.
            string activeSpraeache = sharedMainWindow.mainViewModel.SelectedSprache.SprachenKuerzel;
            string activSpracheAusdruck =  sharedMainWindow.mainViewModel.SelectedSpracheAusdruck.SprachenKuerzel;

            verfuegbareSprachen = setVerfuegbareSprachen();

            // Selections are matched by SprachenKuerzel rather than by reference, since the
            // rebuilt list contains new SprachenListe objects. If two entries share a code, the
            // later one wins.
            foreach(SprachenListe sprache in AppStatics.verfuegbareSprachen)
            {
                if (sprache.SprachenKuerzel.Equals(activeSpraeache))
                {
                    sharedMainWindow.mainViewModel.SelectedSprache = sprache;
                }
                if (sprache.SprachenKuerzel.Equals(activSpracheAusdruck))
                {
                    sharedMainWindow.mainViewModel.SelectedSpracheAusdruck = sprache;
                }
            }
            // Falls back to the first available language when no selection is set, and the same
            // applies to the printout language below.
            if (sharedMainWindow.mainViewModel.SelectedSprache is null)
            {
                sharedMainWindow.mainViewModel.SelectedSprache = AppStatics.verfuegbareSprachen[0];
            }
            if (sharedMainWindow.mainViewModel.SelectedSpracheAusdruck is null)
            {
                sharedMainWindow.mainViewModel.SelectedSpracheAusdruck = AppStatics.verfuegbareSprachen[0];
            }
        }
    }
}
