/*
 * Builds the static catalog lists the app picks from: steel grades, screw head forms, rod types
 * and anchor sizes, each held in an ObservableCollection. The lists nest, so a selection flows
 * from grade to rod type to size. A grade entry gets a rod-type or size field by reference, and a
 * rod-type entry gets a size field, as in setStahl_VMIG → ankerstangeIG58 → dim_VMIG. Most
 * builders empty the collection already in their static field, refill it and return it; a few
 * build a fresh instance on every call. The flags intern, EltanoIntern and firma decide which
 * entries appear.
 */
using System.Collections.ObjectModel;
using SharedLib.Backend;

namespace SharedLib.Statics
{
    public abstract partial class AppStatics
    {
        /// <summary>
        /// Steel grades for this catalog. Grades 50 and 70 always appear and 80 only with intern,
        /// so the list has two or three entries. If stahl_VMAss is still null a new list is
        /// started; otherwise that same instance is refilled.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setStahl_VMAss()
        {
            ObservableCollection<Stahlfestigkeiten> olLstahl_VMAß = null;
            if (stahl_VMAss == null)
            {
                olLstahl_VMAß = new ObservableCollection<Stahlfestigkeiten>();
            }
            else
            {
                // Reusing the existing instance keeps every reference to it valid. Holders of this
                // object see the new contents through its change notifications instead of being
                // left with a separate, stale list.
                olLstahl_VMAß = stahl_VMAss;
                // Removes from the back so the remaining items never shift under the index. Each
                // RemoveAt raises its own change notification.
                for (int i = olLstahl_VMAß.Count - 1; i >= 0; i--)
                {
                    olLstahl_VMAß.RemoveAt(i);
                }
            }
            // The size field is passed by reference, so the constructor receives the static field
            // itself rather than a copy of the reference it holds at this moment.
            olLstahl_VMAß.Add(new Stahlfestigkeiten("50", 50, ref dim_VMA));
            olLstahl_VMAß.Add(new Stahlfestigkeiten("70", 70, ref dim_VMAss70));
            if (intern)
            {
                olLstahl_VMAß.Add(new Stahlfestigkeiten("80", 80, ref dim_VMAss80));
            }
            return olLstahl_VMAß;
        }   

        /// <summary>
        /// Head forms for the concrete screw, chosen by firma. firma 1 gets the TSM names; any
        /// other value gets the BSZ names, with the same codes and mostly the same images.
        /// </summary>
        private static ObservableCollection<Kopfform> setkopfBSZ()
        {
            ObservableCollection<Kopfform> olLkopf_BSZ = null;
            if (kopfBSZ == null)
            {
                olLkopf_BSZ = new ObservableCollection<Kopfform>();
            }
            else
            {
                olLkopf_BSZ = kopfBSZ;
                for (int i = olLkopf_BSZ.Count - 1; i >= 0; i--)
                {
                    olLkopf_BSZ.RemoveAt(i);
                }
            }

            // Edition 1 has no code 2. SK (code 3) appears there only when EltanoIntern is set,
            // which is a different flag from intern. Code lookups on this list must therefore not
            // assume the codes are contiguous.
            if(firma == 1)
            {
                // With EltanoIntern false this branch yields codes 1, 4, 5, 6 and 7 at positions 0
                // to 4, so position 1 holds code 4.
                olLkopf_BSZ.Add(new Kopfform("TSM-S", 1, "Images/Produktbilder/Betonschraube_BSZ_SU_vz.png", ref dim_BSZ_SU));
                if (EltanoIntern)
                    olLkopf_BSZ.Add(new Kopfform("TSM-SK", 3, "Images/Produktbilder/Betonschraube_BSZ_SK_vz.png", ref dim_BSZ_SK));
                olLkopf_BSZ.Add(new Kopfform("TSM-LPS", 4, "Images/Produktbilder/Betonschraube_BSZ_LK_vz.png", ref dim_BSZ_LK));
                // Codes 5, 6 and 7 all reference dim_BSZ_6, so those three head forms offer the
                // same size list in both branches.
                olLkopf_BSZ.Add(new Kopfform("TSM-LP", 5, "Images/Produktbilder/Betonschraube_BSZ_GLK_vz.png", ref dim_BSZ_6));
                olLkopf_BSZ.Add(new Kopfform("TSM-IM", 6, "Images/Produktbilder/Betonschraube_BSZ_M_vz.png", ref dim_BSZ_6));
                olLkopf_BSZ.Add(new Kopfform("TSM-ST", 7, "Images/Produktbilder/Betonschraube_BSZ_BS_vz.png", ref dim_BSZ_6));
            }
            else
            {
                olLkopf_BSZ.Add(new Kopfform("BSZ-SU", 1, "Images/Produktbilder/Betonschraube_BSZ_SU_vz.png", ref dim_BSZ_SU));
                olLkopf_BSZ.Add(new Kopfform("BSZ-SUH", 2, "Images/Produktbilder/Betonschraube_BSZ_SUH_vz.png", ref dim_BSZ_SUH));
                olLkopf_BSZ.Add(new Kopfform("BSZ-SK", 3, "Images/Produktbilder/Betonschraube_BSZ_SK_vz.png", ref dim_BSZ_SK));
                olLkopf_BSZ.Add(new Kopfform("BSZ-LK", 4, "Images/Produktbilder/Betonschraube_BSZ_LK_vz.png", ref dim_BSZ_LK));
                olLkopf_BSZ.Add(new Kopfform("BSZ-GLK", 5, "Images/Produktbilder/Betonschraube_BSZ_GLK_vz.png", ref dim_BSZ_6));
                olLkopf_BSZ.Add(new Kopfform("BSZ-M", 6, "Images/Produktbilder/Betonschraube_BSZ_M_vz.png", ref dim_BSZ_6));
                olLkopf_BSZ.Add(new Kopfform("BSZ-BS", 7, "Images/Produktbilder/Betonschraube_BSZ_BS_vz.png", ref dim_BSZ_6));
            }
            return olLkopf_BSZ;
        }

        /// <summary>
        /// A single-entry list with code 8. Only the display name depends on firma; the image and
        /// the size field dim_BSZ_Bss are the same in both branches.
        /// </summary>
        private static ObservableCollection<Kopfform> setkopfBSZss()
        {
            ObservableCollection<Kopfform> olLkopf_BSZss = null;
            if (kopfBSZss == null)
            {
                olLkopf_BSZss = new ObservableCollection<Kopfform>();
            }
            else
            {
                olLkopf_BSZss = kopfBSZss;
                for (int i = olLkopf_BSZss.Count - 1; i >= 0; i--)
                {
                    olLkopf_BSZss.RemoveAt(i);
                }
            }

            if (firma == 1)
            {
                olLkopf_BSZss.Add(new Kopfform("TSM-B", 8, "Images/Produktbilder/Betonschraube_BSZ_B_A4.png", ref dim_BSZ_Bss));
            }
            else 
            {
                olLkopf_BSZss.Add(new Kopfform("BSZ-B", 8, "Images/Produktbilder/Betonschraube_BSZ_B_A4.png", ref dim_BSZ_Bss)); 
            }
            return olLkopf_BSZss;
        }

        /// <summary>
        /// Three BSZ2 head forms with codes 1, 3 and 4, each with its own size field. No flag
        /// affects this list, so it holds three entries on every call.
        /// </summary>
        private static ObservableCollection<Kopfform> setkopfBSZ2ss()
        {
            ObservableCollection<Kopfform> olLkopf_BSZss = null;
            if (kopfBSZ2ss == null)
            {
                olLkopf_BSZss = new ObservableCollection<Kopfform>();
            }
            else
            {
                olLkopf_BSZss = kopfBSZ2ss;
                for (int i = olLkopf_BSZss.Count - 1; i >= 0; i--)
                {
                    olLkopf_BSZss.RemoveAt(i);
                }
            }

            olLkopf_BSZss.Add(new Kopfform("BSZ2-SU", 1, "Images/Produktbilder/Betonschraube_BSZ2_SU_A4.png", ref dim_BSZ2_SUss));
            olLkopf_BSZss.Add(new Kopfform("BSZ2-SK", 3, "Images/Produktbilder/Betonschraube_BSZ2_SK_A4.png", ref dim_BSZ2_SKss));
            olLkopf_BSZss.Add(new Kopfform("BSZ2-LK", 4, "Images/Produktbilder/Betonschraube_BSZ2_LK_A4.png", ref dim_BSZ2_LKss));
            return olLkopf_BSZss;
        }

        /// <summary>
        /// Sizes reached from the VZ-IG rod. The five length-qualified sizes, codes 20 to 24,
        /// always appear. With intern the list also gets M20x270 (25) and the plain sizes M6 to M20
        /// (10 to 15), growing from 5 to 11 entries.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VZIG_M()
        {
            ObservableCollection<AnkerDimensionen> olLdim_VMAß_M = null;
            olLdim_VMAß_M = null;
            if (dim_VZIG_M == null)
            {
                olLdim_VMAß_M = new ObservableCollection<AnkerDimensionen>();
            }
            else
            {
                olLdim_VMAß_M = dim_VZIG_M;
                for (int i = olLdim_VMAß_M.Count - 1; i >= 0; i--)
                {
                    olLdim_VMAß_M.RemoveAt(i);
                }
            }

            olLdim_VMAß_M.Add(new AnkerDimensionen("M6x90", 20));
            olLdim_VMAß_M.Add(new AnkerDimensionen("M8x110", 21));
            olLdim_VMAß_M.Add(new AnkerDimensionen("M10x125", 22));
            olLdim_VMAß_M.Add(new AnkerDimensionen("M12x170", 23));
            olLdim_VMAß_M.Add(new AnkerDimensionen("M16x210", 24));

            if (intern)
            {
                olLdim_VMAß_M.Add(new AnkerDimensionen("M20x270", 25));

                // The plain sizes carry the same codes 10 to 15 as in setDim_VMIG, so a code alone
                // does not tell which rod's list an entry belongs to.
                olLdim_VMAß_M.Add(new AnkerDimensionen("M6", 10));
                olLdim_VMAß_M.Add(new AnkerDimensionen("M8", 11));
                olLdim_VMAß_M.Add(new AnkerDimensionen("M10", 12));
                olLdim_VMAß_M.Add(new AnkerDimensionen("M12", 13));
                olLdim_VMAß_M.Add(new AnkerDimensionen("M16", 14));
                olLdim_VMAß_M.Add(new AnkerDimensionen("M20", 15));
            }
            return olLdim_VMAß_M;
        }

        /// <summary>
        /// Always returns a new collection, unlike the refill-in-place builders. Anything holding
        /// the previous instance keeps the old object. Codes 1 to 6 run from M6 to M20.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VZIG()
        {
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M6", 1),
                new AnkerDimensionen("M8", 2),
                new AnkerDimensionen("M10", 3),
                new AnkerDimensionen("M12", 4),
                new AnkerDimensionen("M16", 5),
                new AnkerDimensionen("M20", 6),
            };
        }

        /// <summary>
        /// Only M20, with the same code 6 it has in setDim_VZIG. setDim_VZIG70 holds codes 1 to 5,
        /// so the two lists split that full range between grades 50 and 70.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VZIG50()
        {
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M20", 6),
            };
        }

        /// <summary>
        /// M6 to M16 with codes 1 to 5: the part of setDim_VZIG that setDim_VZIG50 leaves out. A
        /// new instance is returned on every call.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VZIG70()
        {
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M6", 1),
                new AnkerDimensionen("M8", 2),
                new AnkerDimensionen("M10", 3),
                new AnkerDimensionen("M12", 4),
                new AnkerDimensionen("M16", 5),
            };
        }

        /// <summary>
        /// Grade 50 leads to dim_VZIG50 (M20 only) and grade 70 to dim_VZIG70 (M6 to M16). Like the
        /// size builders above, this returns a new collection on every call.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setStahl_VZIGss()
        {
            return new ObservableCollection<Stahlfestigkeiten>()
            {
                new Stahlfestigkeiten("50", 50, ref dim_VZIG50),
                new Stahlfestigkeiten("70", 70, ref dim_VZIG70)
            };
        }

        /// <summary>
        /// Grades 5.8 and 8.8. Their numeric value is the label times 100, for example 5.8 → 580.
        /// Refills stahl_VZIG in place when it exists.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setStahl_VZIG()
        {
            ObservableCollection<Stahlfestigkeiten> olLstahl_VMAß = null;
            if (stahl_VZIG == null)
            {
                olLstahl_VMAß = new ObservableCollection<Stahlfestigkeiten>();
            }
            else
            {
                olLstahl_VMAß = stahl_VZIG;
                for (int i = olLstahl_VMAß.Count - 1; i >= 0; i--)
                {
                    olLstahl_VMAß.RemoveAt(i);
                }
            }
            // Both grades reference dim_VZIG, so 5.8 and 8.8 offer the same six sizes.
            olLstahl_VMAß.Add(new Stahlfestigkeiten("5.8", 580, ref dim_VZIG));
            olLstahl_VMAß.Add(new Stahlfestigkeiten("8.8", 880, ref dim_VZIG));
            return olLstahl_VMAß;
        }

        /// <summary>
        /// Sizes reached from the VMU-IG rod. Nine length-qualified sizes, M6x80 to M20x200 with
        /// codes 1 to 9, always appear. With intern the plain sizes M6 to M20 (codes 10 to 15)
        /// follow, for 15 entries in total.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VMIG()
        {
            ObservableCollection<AnkerDimensionen> olLdim_VMAß = null;
            if (dim_VMIG == null)
            {
                olLdim_VMAß = new ObservableCollection<AnkerDimensionen>();
            }
            else
            {
                olLdim_VMAß = dim_VMIG;
                for (int i = olLdim_VMAß.Count - 1; i >= 0; i--)
                {
                    olLdim_VMAß.RemoveAt(i);
                }
            }

            olLdim_VMAß.Add(new AnkerDimensionen("M6x80", 1));
            olLdim_VMAß.Add(new AnkerDimensionen("M6x90", 2));
            olLdim_VMAß.Add(new AnkerDimensionen("M8x80", 3));
            olLdim_VMAß.Add(new AnkerDimensionen("M8x100", 4));
            olLdim_VMAß.Add(new AnkerDimensionen("M10x80", 5));
            olLdim_VMAß.Add(new AnkerDimensionen("M10x100", 6));
            olLdim_VMAß.Add(new AnkerDimensionen("M12x125", 7));
            olLdim_VMAß.Add(new AnkerDimensionen("M16x170", 8));
            olLdim_VMAß.Add(new AnkerDimensionen("M20x200", 9));

            if (intern)
            {
                olLdim_VMAß.Add(new AnkerDimensionen("M6", 10));
                olLdim_VMAß.Add(new AnkerDimensionen("M8", 11));
                olLdim_VMAß.Add(new AnkerDimensionen("M10", 12));
                olLdim_VMAß.Add(new AnkerDimensionen("M12", 13));
                olLdim_VMAß.Add(new AnkerDimensionen("M16", 14));
                olLdim_VMAß.Add(new AnkerDimensionen("M20", 15));
            }
            return olLdim_VMAß;
        }

        /// <summary>
        /// Grade-50 share of the VMU-IG sizes: only the M20 entries, keeping their codes from
        /// setDim_VMIG. That is code 9, plus 15 when intern is set.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VMIGss50()
        {
            ObservableCollection<AnkerDimensionen> olLdim_VMIGss50 = null;
            if (dim_VMIGss50 == null)
            {
                olLdim_VMIGss50 = new ObservableCollection<AnkerDimensionen>();
            }
            else
            {
                olLdim_VMIGss50 = dim_VMIGss50;
                for (int i = olLdim_VMIGss50.Count - 1; i >= 0; i--)
                {
                    olLdim_VMIGss50.RemoveAt(i);
                }
            }

            olLdim_VMIGss50.Add(new AnkerDimensionen("M20x200", 9));

            if (intern)
                olLdim_VMIGss50.Add(new AnkerDimensionen("M20", 15));
            return olLdim_VMIGss50;
        }

        /// <summary>
        /// Grade-50 share of the VZ-IG sizes. M20x270 keeps its code 25 from setDim_VZIG_M and is
        /// listed whether or not intern is set. Plain M20 (15) is added only with intern.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VZIGss50()
        {
            ObservableCollection<AnkerDimensionen> olLdim_VZIGss50 = null;
            if (dim_VZIGss50 == null)
            {
                olLdim_VZIGss50 = new ObservableCollection<AnkerDimensionen>();
            }
            else
            {
                olLdim_VZIGss50 = dim_VZIGss50;
                for (int i = olLdim_VZIGss50.Count - 1; i >= 0; i--)
                {
                    olLdim_VZIGss50.RemoveAt(i);
                }
            }

            olLdim_VZIGss50.Add(new AnkerDimensionen("M20x270", 25));
            if (intern)
                olLdim_VZIGss50.Add(new AnkerDimensionen("M20", 15));
            return olLdim_VZIGss50;
        }

        /// <summary>
        /// Grade-70 share of the VMU-IG sizes: the setDim_VMIG entries up to M16, codes 1 to 8 and,
        /// with intern, 10 to 14. Together with setDim_VMIGss50 (codes 9 and 15) it holds every
        /// code of setDim_VMIG exactly once.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VMIGss70()
        {
            ObservableCollection<AnkerDimensionen> olLdim_VMIGss70 = null;
            if (dim_VMIGss70 == null)
            {
                olLdim_VMIGss70 = new ObservableCollection<AnkerDimensionen>();
            }
            else
            {
                olLdim_VMIGss70 = dim_VMIGss70;
                for (int i = olLdim_VMIGss70.Count - 1; i >= 0; i--)
                {
                    olLdim_VMIGss70.RemoveAt(i);
                }
            }

            olLdim_VMIGss70.Add(new AnkerDimensionen("M6x80", 1));
            olLdim_VMIGss70.Add(new AnkerDimensionen("M6x90", 2));
            olLdim_VMIGss70.Add(new AnkerDimensionen("M8x80", 3));
            olLdim_VMIGss70.Add(new AnkerDimensionen("M8x100", 4));
            olLdim_VMIGss70.Add(new AnkerDimensionen("M10x80", 5));
            olLdim_VMIGss70.Add(new AnkerDimensionen("M10x100", 6));
            olLdim_VMIGss70.Add(new AnkerDimensionen("M12x125", 7));
            olLdim_VMIGss70.Add(new AnkerDimensionen("M16x170", 8));
            if (intern)
            {
                olLdim_VMIGss70.Add(new AnkerDimensionen("M6", 10));
                olLdim_VMIGss70.Add(new AnkerDimensionen("M8", 11));
                olLdim_VMIGss70.Add(new AnkerDimensionen("M10", 12));
                olLdim_VMIGss70.Add(new AnkerDimensionen("M12", 13));
                olLdim_VMIGss70.Add(new AnkerDimensionen("M16", 14));
            }
            return olLdim_VMIGss70;
        }

        /// <summary>
        /// Same entries as setDim_VMIGss70 but keeping the M20 sizes, codes 9 and 15, so its
        /// content equals setDim_VMIG. It refills dim_VMHIGss70, an instance separate from both of
        /// those lists.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VMHIGss70()
        {
            ObservableCollection<AnkerDimensionen> olLdim_VMIGss70 = null;
            if (dim_VMHIGss70 == null)
            {
                olLdim_VMIGss70 = new ObservableCollection<AnkerDimensionen>();
            }
            else
            {
                olLdim_VMIGss70 = dim_VMHIGss70;
                for (int i = olLdim_VMIGss70.Count - 1; i >= 0; i--)
                {
                    olLdim_VMIGss70.RemoveAt(i);
                }
            }

            olLdim_VMIGss70.Add(new AnkerDimensionen("M6x80", 1));
            olLdim_VMIGss70.Add(new AnkerDimensionen("M6x90", 2));
            olLdim_VMIGss70.Add(new AnkerDimensionen("M8x80", 3));
            olLdim_VMIGss70.Add(new AnkerDimensionen("M8x100", 4));
            olLdim_VMIGss70.Add(new AnkerDimensionen("M10x80", 5));
            olLdim_VMIGss70.Add(new AnkerDimensionen("M10x100", 6));
            olLdim_VMIGss70.Add(new AnkerDimensionen("M12x125", 7));
            olLdim_VMIGss70.Add(new AnkerDimensionen("M16x170", 8));
            olLdim_VMIGss70.Add(new AnkerDimensionen("M20x200", 9));

            if (intern)
            {
                olLdim_VMIGss70.Add(new AnkerDimensionen("M6", 10));
                olLdim_VMIGss70.Add(new AnkerDimensionen("M8", 11));
                olLdim_VMIGss70.Add(new AnkerDimensionen("M10", 12));
                olLdim_VMIGss70.Add(new AnkerDimensionen("M12", 13));
                olLdim_VMIGss70.Add(new AnkerDimensionen("M16", 14));
                olLdim_VMIGss70.Add(new AnkerDimensionen("M20", 15));
            }

            return olLdim_VMIGss70;
        }

        /// <summary>
        /// Grade-70 share of the VZ-IG sizes: codes 20 to 24 always and, with intern, 10 to 14.
        /// With setDim_VZIGss50 it holds every code of setDim_VZIG_M. In setDim_VZIG_M, M20x270
        /// (25) needs intern; in setDim_VZIGss50 it does not.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VZIGss70()
        {
            ObservableCollection<AnkerDimensionen> olLdim_VZIGss70 = null;
            if (dim_VZIGss70 == null)
            {
                olLdim_VZIGss70 = new ObservableCollection<AnkerDimensionen>();
            }
            else
            {
                olLdim_VZIGss70 = dim_VZIGss70;
                for (int i = olLdim_VZIGss70.Count - 1; i >= 0; i--)
                {
                    olLdim_VZIGss70.RemoveAt(i);
                }
            }

            olLdim_VZIGss70.Add(new AnkerDimensionen("M6x90", 20));
            olLdim_VZIGss70.Add(new AnkerDimensionen("M8x110", 21));
            olLdim_VZIGss70.Add(new AnkerDimensionen("M10x125", 22));
            olLdim_VZIGss70.Add(new AnkerDimensionen("M12x170", 23));
            olLdim_VZIGss70.Add(new AnkerDimensionen("M16x210", 24));

            if (intern)
            {
                olLdim_VZIGss70.Add(new AnkerDimensionen("M6", 10));
                olLdim_VZIGss70.Add(new AnkerDimensionen("M8", 11));
                olLdim_VZIGss70.Add(new AnkerDimensionen("M10", 12));
                olLdim_VZIGss70.Add(new AnkerDimensionen("M12", 13));
                olLdim_VZIGss70.Add(new AnkerDimensionen("M16", 14));
            }
            return olLdim_VZIGss70;
        }

        /// <summary>
        /// Rod types under grade 5.8 of setStahl_VMUIG. VMU-IG always appears; VZ-IG appears only
        /// with intern and is then listed first. VMU-IG therefore sits at index 0 or 1 while its
        /// code stays 2.
        /// </summary>
        private static ObservableCollection<Ankerstange> setAnkerstangeVMUIG58()
        {
            ObservableCollection<Ankerstange> olLankerstangeVMUIG58 = null;
            if (ankerstangeVMUIG58 == null)
            {
                olLankerstangeVMUIG58 = new ObservableCollection<Ankerstange>(); ;
            }
            else
            {
                olLankerstangeVMUIG58 = ankerstangeVMUIG58;
                for (int i = olLankerstangeVMUIG58.Count - 1; i >= 0; i--)
                {
                    olLankerstangeVMUIG58.RemoveAt(i);
                }
            }

            if(intern)
                olLankerstangeVMUIG58.Add(new Ankerstange("VZ-IG", 1, "Images/Produktbilder/Injektionsmoertel_VMH_VZ_IG.png", ref dim_VZIG_M));
            olLankerstangeVMUIG58.Add(new Ankerstange("VMU-IG", 2, "Images/Produktbilder/Injektionsmoertel_VMH_VMU_IG.png", ref dim_VMIG));
            return olLankerstangeVMUIG58;
        }

        /// <summary>
        /// Both rod types appear whatever intern is, unlike setAnkerstangeVMUIG58. VZ-IG leads to
        /// dim_VZIG_M and VMU-IG to dim_VMIG, and those size lists apply intern to their own
        /// entries.
        /// </summary>
        private static ObservableCollection<Ankerstange> setAnkerstangeIG58()
        {
            ObservableCollection<Ankerstange> olLankerstangeIG58 = null;
            if (ankerstangeIG58 == null)
            {
                olLankerstangeIG58 = new ObservableCollection<Ankerstange>(); ;
            }
            else
            {
                olLankerstangeIG58 = ankerstangeIG58;
                for (int i = olLankerstangeIG58.Count - 1; i >= 0; i--)
                {
                    olLankerstangeIG58.RemoveAt(i);
                }
            }

            olLankerstangeIG58.Add(new Ankerstange("VZ-IG", 1, "Images/Produktbilder/Injektionsmoertel_VMH_VZ_IG.png", ref dim_VZIG_M));
            olLankerstangeIG58.Add(new Ankerstange("VMU-IG", 2, "Images/Produktbilder/Injektionsmoertel_VMH_VMU_IG.png", ref dim_VMIG));
            return olLankerstangeIG58;
        }

        /// <summary>
        /// Rod types under grade 8.8 of setStahl_VMIG. VZ-IG always appears and VMU-IG only with
        /// intern, the reverse of setAnkerstangeVMUIG58.
        /// </summary>
        private static ObservableCollection<Ankerstange> setAnkerstangeIG88()
        {
            ObservableCollection<Ankerstange> olLankerstangeIG88 = null;
            if (ankerstangeIG88 == null)
            {
                olLankerstangeIG88 = new ObservableCollection<Ankerstange>(); ;
            }
            else
            {
                olLankerstangeIG88 = ankerstangeIG88;
                for (int i = olLankerstangeIG88.Count - 1; i >= 0; i--)
                {
                    olLankerstangeIG88.RemoveAt(i);
                }
            }

            olLankerstangeIG88.Add(new Ankerstange("VZ-IG", 1, "Images/Produktbilder/Injektionsmoertel_VMH_VZ_IG.png", ref dim_VZIG_M));
            if(intern)
                olLankerstangeIG88.Add(new Ankerstange("VMU-IG", 2, "Images/Produktbilder/Injektionsmoertel_VMH_VMU_IG.png", ref dim_VMIG));
            return olLankerstangeIG88;
        }

        /// <summary>
        /// Both rod types for grade 50, each pointing at its grade-50 size list. Both therefore
        /// offer only M20 sizes.
        /// </summary>
        private static ObservableCollection<Ankerstange> setAnkerstangeIG50()
        {
            ObservableCollection<Ankerstange> ol = null;
            if (ankerstangeIG50 == null)
            {
                ol = new ObservableCollection<Ankerstange>(); ;
            }
            else
            {
                ol = ankerstangeIG50;
                for (int i = ol.Count - 1; i >= 0; i--)
                {
                    ol.RemoveAt(i);
                }
            }

            ol.Add(new Ankerstange("VZ-IG", 1, "Images/Produktbilder/Injektionsmoertel_VMH_VZ_IG.png", ref dim_VZIGss50));
            ol.Add(new Ankerstange("VMU-IG", 2, "Images/Produktbilder/Injektionsmoertel_VMH_VMU_IG.png", ref dim_VMIGss50));
            return ol;
        }

        /// <summary>
        /// Both rod types for grade 70, pointing at the grade-70 size lists, so each offers sizes
        /// up to M16.
        /// </summary>
        private static ObservableCollection<Ankerstange> setAnkerstangeIG70()
        {
            ObservableCollection<Ankerstange> ol = null;
            if (ankerstangeIG70 == null)
            {
                ol = new ObservableCollection<Ankerstange>(); ;
            }
            else
            {
                ol = ankerstangeIG70;
                for (int i = ol.Count - 1; i >= 0; i--)
                {
                    ol.RemoveAt(i);
                }
            }

            ol.Add(new Ankerstange("VZ-IG", 1, "Images/Produktbilder/Injektionsmoertel_VMH_VZ_IG.png", ref dim_VZIGss70));
            ol.Add(new Ankerstange("VMU-IG", 2, "Images/Produktbilder/Injektionsmoertel_VMH_VMU_IG.png", ref dim_VMIGss70));
            return ol;
        }

        /// <summary>
        /// Like setAnkerstangeIG70, except VMU-IG points at dim_VMHIGss70, which keeps the M20
        /// sizes. VZ-IG shares dim_VZIGss70 with setAnkerstangeIG70.
        /// </summary>
        private static ObservableCollection<Ankerstange> setAnkerstangeVMHIG70()
        {
            ObservableCollection<Ankerstange> ol = null;
            if (ankerstangeVMHIG70 == null)
            {
                ol = new ObservableCollection<Ankerstange>(); ;
            }
            else
            {
                ol = ankerstangeVMHIG70;
                for (int i = ol.Count - 1; i >= 0; i--)
                {
                    ol.RemoveAt(i);
                }
            }

            ol.Add(new Ankerstange("VZ-IG", 1, "Images/Produktbilder/Injektionsmoertel_VMH_VZ_IG.png", ref dim_VZIGss70));
            ol.Add(new Ankerstange("VMU-IG", 2, "Images/Produktbilder/Injektionsmoertel_VMH_VMU_IG.png", ref dim_VMHIGss70));
            return ol;
        }

        /// <summary>
        /// Only VMU-IG, still with code 2 although it sits at index 0. Its sizes come from
        /// dim_VMIGss50, so only M20 entries are offered.
        /// </summary>
        private static ObservableCollection<Ankerstange> setAnkerstangeVMUIG50()
        {
            ObservableCollection<Ankerstange> ol = null;
            if (ankerstangeVMUIG50 == null)
            {
                ol = new ObservableCollection<Ankerstange>(); ;
            }
            else
            {
                ol = ankerstangeVMUIG50;
                for (int i = ol.Count - 1; i >= 0; i--)
                {
                    ol.RemoveAt(i);
                }
            }

            ol.Add(new Ankerstange("VMU-IG", 2, "Images/Produktbilder/Injektionsmoertel_VMH_VMU_IG.png", ref dim_VMIGss50));
            return ol;
        }

        /// <summary>
        /// Grade-70 counterpart of setAnkerstangeVMUIG50. VMU-IG alone, with sizes from
        /// dim_VMIGss70 up to M16.
        /// </summary>
        private static ObservableCollection<Ankerstange> setAnkerstangeVMUIG70()
        {
            ObservableCollection<Ankerstange> ol = null;
            if (ankerstangeVMUIG70 == null)
            {
                ol = new ObservableCollection<Ankerstange>(); ;
            }
            else
            {
                ol = ankerstangeVMUIG70;
                for (int i = ol.Count - 1; i >= 0; i--)
                {
                    ol.RemoveAt(i);
                }
            }

            ol.Add(new Ankerstange("VMU-IG", 2, "Images/Produktbilder/Injektionsmoertel_VMH_VMU_IG.png", ref dim_VMIGss70));

            return ol;
        }

        /// <summary>
        /// A one-entry grade list: 5.8 (580, the label times 100) leading to ankerstangeVMUIG58.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setStahl_VMUIG()
        {
            ObservableCollection<Stahlfestigkeiten> olLstahl_VMÜIG = null;
            if (stahl_VMUIG == null)
            {
                olLstahl_VMÜIG = new ObservableCollection<Stahlfestigkeiten>();
            }
            else
            {
                olLstahl_VMÜIG = stahl_VMUIG;
                for (int i = olLstahl_VMÜIG.Count - 1; i >= 0; i--)
                {
                    olLstahl_VMÜIG.RemoveAt(i);
                }
            }
            olLstahl_VMÜIG.Add(new Stahlfestigkeiten("5.8", 580, ref ankerstangeVMUIG58));
            return olLstahl_VMÜIG;
        }

        /// <summary>
        /// Grades 5.8 and 8.8 lead to different rod lists, so the rod types shown depend on both
        /// the grade and intern. With intern false, 5.8 offers VZ-IG and VMU-IG while 8.8 offers
        /// only VZ-IG.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setStahl_VMIG()
        {
            ObservableCollection<Stahlfestigkeiten> olLstahl_VMÜIG = null;
            if (stahl_VMIG == null)
            {
                olLstahl_VMÜIG = new ObservableCollection<Stahlfestigkeiten>();
            }
            else
            {
                olLstahl_VMÜIG = stahl_VMIG;
                for (int i = olLstahl_VMÜIG.Count - 1; i >= 0; i--)
                {
                    olLstahl_VMÜIG.RemoveAt(i);
                }
            }
            olLstahl_VMÜIG.Add(new Stahlfestigkeiten("5.8", 580, ref ankerstangeIG58));
            olLstahl_VMÜIG.Add(new Stahlfestigkeiten("8.8", 880, ref ankerstangeIG88));
            return olLstahl_VMÜIG;
        }

        /// <summary>
        /// Grades 50 and 70 on the VMU-IG-only path. Each grade leads to a single-rod list whose
        /// sizes are that grade's share.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setStahl_VMUIGss()
        {
            ObservableCollection<Stahlfestigkeiten> olLstahl_VMÜIG = null;
            if (stahl_VMUIGss == null)
            {
                olLstahl_VMÜIG = new ObservableCollection<Stahlfestigkeiten>();
            }
            else
            {
                olLstahl_VMÜIG = stahl_VMUIGss;
                for (int i = olLstahl_VMÜIG.Count - 1; i >= 0; i--)
                {
                    olLstahl_VMÜIG.RemoveAt(i);
                }
            }
            olLstahl_VMÜIG.Add(new Stahlfestigkeiten("50", 50, ref ankerstangeVMUIG50));
            olLstahl_VMÜIG.Add(new Stahlfestigkeiten("70", 70, ref ankerstangeVMUIG70));
            return olLstahl_VMÜIG;
        }

        /// <summary>
        /// Grade 50 reuses the VMU-IG-only rod list while grade 70 uses ankerstangeIG70 with both
        /// rod types. Choosing 50 therefore shows no VZ-IG entry.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setStahl_VMIGss()
        {
            ObservableCollection<Stahlfestigkeiten> olLstahl_VMÜIG = null;
            if (stahl_VMIGss == null)
            {
                olLstahl_VMÜIG = new ObservableCollection<Stahlfestigkeiten>();
            }
            else
            {
                olLstahl_VMÜIG = stahl_VMIGss;
                for (int i = olLstahl_VMÜIG.Count - 1; i >= 0; i--)
                {
                    olLstahl_VMÜIG.RemoveAt(i);
                }
            }
            olLstahl_VMÜIG.Add(new Stahlfestigkeiten("50", 50, ref ankerstangeVMUIG50));
            olLstahl_VMÜIG.Add(new Stahlfestigkeiten("70", 70, ref ankerstangeIG70));
            return olLstahl_VMÜIG;
        }

        /// <summary>
        /// A single grade, 70, leading to ankerstangeVMHIG70, whose VMU-IG entry includes the M20
        /// sizes.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setStahl_VMHIGss()
        {
            ObservableCollection<Stahlfestigkeiten> olLstahl_VMÜIG = null;
            if (stahl_VMHIGss == null)
            {
                olLstahl_VMÜIG = new ObservableCollection<Stahlfestigkeiten>();
            }
            else
            {
                olLstahl_VMÜIG = stahl_VMHIGss;
                for (int i = olLstahl_VMÜIG.Count - 1; i >= 0; i--)
                {
                    olLstahl_VMÜIG.RemoveAt(i);
                }
            }
            olLstahl_VMÜIG.Add(new Stahlfestigkeiten("70", 70, ref ankerstangeVMHIG70));
            return olLstahl_VMÜIG;
        }

        /// <summary>
        /// Bar diameters ø 8 to ø 40 with codes 1 to 12 in ascending order. No flag applies, and a
        /// new list is returned on every call.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_VMBst_40()
        {
            return new ObservableCollection<AnkerDimensionen>()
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
                new AnkerDimensionen("ø 32", 10),
                new AnkerDimensionen("ø 36", 11),
                new AnkerDimensionen("ø 40", 12)
            };
        }

        /// <summary>
        /// Both grades reference dim_VMBst_40, so they offer identical diameters. Like
        /// setDim_VMBst_40, this builds a new collection on every call instead of refilling one.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> setstahl_VMBst_40()
        {
            return new ObservableCollection<Stahlfestigkeiten>()
            {
                new Stahlfestigkeiten("B500B", 108, ref dim_VMBst_40),
                new Stahlfestigkeiten("B500C", 115, ref dim_VMBst_40),
            };
        }
    }
}
