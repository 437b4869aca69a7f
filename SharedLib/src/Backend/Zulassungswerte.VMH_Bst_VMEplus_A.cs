/*
 * Fills the approval values of the partial Zulassungswerte class for two anchor systems, one
 * method per system, by writing straight into its av_*, property_* and type_* members and into
 * flags on the main window's view model. Each method sets fixed identifiers and feature flags, may
 * reset drill state in the view model, and then calls a getWerte_ method. Everything after that
 * call overrides or derives values, so it relies on the call having run first. Bond tables are
 * chosen by ankerDimensionId, the 100-year checkbox and Bohrertyp, and stored as lists
 * index-aligned with av_LTemp and av_KTemp. The seismic block at the end copies resistances and
 * av_gammaInstN into the _eq fields, so it has to stay after those values are final.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// Loads the values for the Bst system: flags first, then getWerte_Bst, then the
        /// installation factor, the bond tables, the exponents, the length av_lf and the C1 seismic
        /// values. It reads the view model's input selections and ankerDimensionId, but it only
        /// writes to the view model when SelectedBohrverfahren.Id is 0, where it resets Bohrertyp.
        /// With the 100-year box checked, every table has two entries; otherwise it has four. The
        /// eq1 copies near the end take av_NRks, av_gammaMsN and av_gammaInstN as they stand at
        /// that point.
        /// </summary>
        private void setVMH_Bst()
        {
            // Approval number and assessment document strings. The two Uri fields below hold the
            // de and en document locations for the same approval.
            av_Nummer = "ETA-17/0716";
            av_EAD = "EAD 330499-02-0601-v01";

            av_NummerUriMKTde = "https://manufacturer.example/downloads/2024/10/ETA-17-0716_VMH_de_01.08.24.pdf";
            av_NummerUriMKTen = "https://manufacturer.example/downloads/2024/10/ETA-17-0716_VMH_en_01.08.24.pdf";

            // av_fckMax caps the concrete value accepted for this system. The flags mark which
            // features this system supports, and this method never sets any of them back to false.
            av_fckMax = 90;
            type_ChemicalAnchor = true;
            type_Rebar = true;
            property_crackedConcrete = true;
            property_variableAnchorageDepth = true;
            property_gapFilling = true;
            property_seismic = true;
            property_diameterC1 = true;
            property_AMKonterungAmBetonMoeglich = true;

            // With Bohrverfahren Id 0, both av_Autobohrer and the view model's Bohrertyp are
            // forced to 0. This must run before the av_gammaInstN choice below, which reads
            // Bohrertyp: a stale value of 2 would otherwise pick 1.2.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                sharedMainWindow.mainViewModel.Bohrertyp = 0;
            }
            // This system uses fixed cleaning and mounting codes, whatever the user has selected.
            av_ReingungsMethode = 1;
            av_Montage = 1;

            // The system supports the 100-year option but not deeper setting. The checkbox state
            // itself is read later through Jahre100ButtonChecked.
            property_100Jahre = true;
            property_tieferSetzen = false;

            // Fetches the size-dependent base values for this system. The code below reads
            // av_MGewinde, Av_hef, av_NRks, av_gammaMsN and av_gammaMsV after this call and
            // overwrites av_gammaInstN, so the call must stay before them.
            getWerte_Bst();

            // Bohrlochart Id 2 takes precedence over Bohrertyp. For example, Bohrlochart 2 with
            // Bohrertyp 2 gives 1.4, not 1.2. Only when Bohrlochart is not 2 does Bohrertyp 2 give
            // 1.2, and every other case gives 1.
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

            // 100-year branch: only two entries in each list. av_tauRkucr, av_tauRkcr and
            // av_psi0sus must keep the same length as av_LTemp and av_KTemp, because entries are
            // matched by index.
            if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
            {
                av_LTemp = new List<double>() { 24, 50 };
                av_KTemp = new List<double>() { 40, 80 };
                // Sizes 1 to 4 share one row and size 5 has its own uncracked value. The default
                // row covers every other id, including ids above 10, so this branch always assigns
                // both lists.
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        av_tauRkucr = new List<double>()
                {
                    14,
                    14
                };
                        av_tauRkcr = new List<double>()
                {
                    4.5,
                    4.5
                };
                        break;
                    case 5:
                        av_tauRkucr = new List<double>()
                {
                    13,
                    13
                };
                        av_tauRkcr = new List<double>()
                {
                    4.5,
                    4.5
                };
                        break;
                    default:
                        av_tauRkucr = new List<double>()
                {
                    13,
                    13
                };
                        av_tauRkcr = new List<double>()
                {
                    4,
                    4
                };
                        break;
                }
                // Reduction factors aligned with the two entries of av_LTemp: the first entry is 1
                // and the second is 0.87.
                av_psi0sus = new List<double>() { 1, 0.87 };
            }
            else
            {
                // Standard branch: four entries per list. Each switch case below sets both bond
                // lists with four values in the same index order.
                av_LTemp = new List<double>() { 24, 50, 72, 100 };
                av_KTemp = new List<double>() { 40, 80, 120, 160 };
                // One row per size id from 1 to 10. The default does nothing, so for an id outside
                // 1 to 10 both bond lists keep whatever they held before this call, while av_LTemp
                // and av_KTemp now have four entries.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkucr = new List<double>()
                {
                    14,
                    14,
                    13,
                    9.5
                };                       
                        av_tauRkcr = new List<double>()
                {
                    5.5,
                    5.5,
                    4.5,
                    4
                };
                        break;

                    case 2:
                        av_tauRkucr = new List<double>()
                {
                    14,
                    14,
                    12,
                    9.5
                };
                        av_tauRkcr = new List<double>()
                {
                    5.5,
                    5.5,
                    5,
                    4.5
                };
                        break;

                    case 3:
                        av_tauRkucr = new List<double>()
                {
                    14,
                    14,
                    12,
                    9.5
                };
                        av_tauRkcr = new List<double>()
                {
                    6,
                    6,
                    5,
                    4.5
                };
                        break;

                    case 4:
                        av_tauRkucr = new List<double>()
                {
                    14,
                    14,
                    12,
                    9
                };
                        av_tauRkcr = new List<double>()
                {
                    6.5,
                    6.5,
                    5.5,
                    5
                };
                        break;

                    case 5:
                        av_tauRkucr = new List<double>()
                {
                    13,
                    13,
                    12,
                    9
                };
                        av_tauRkcr = new List<double>()
                {
                    6.5,
                    6.5,
                    5.5,
                    5
                };
                        break;

                    case 6:
                        av_tauRkucr = new List<double>()
                {
                    13,
                    13,
                    11,
                    9
                };
                        av_tauRkcr = new List<double>()
                {
                    6.5,
                    6.5,
                    5.5,
                    5
                };
                        break;

                    case 7:
                        av_tauRkucr = new List<double>()
                {
                    13,
                    13,
                    11,
                    9
                };
                        av_tauRkcr = new List<double>()
                {
                    6.5,
                    6.5,
                    5.5,
                    5
                };
                        break;

                    case 8:
                        av_tauRkucr = new List<double>()
                {
                    13,
                    13,
                    11,
                    9
                };
                        av_tauRkcr = new List<double>()
                {
                    7,
                    7,
                    6,
                    5
                };
                        break;

                    case 9:
                        av_tauRkucr = new List<double>()
                {
                    13,
                    13,
                    11,
                    8.5
                };
                        av_tauRkcr = new List<double>()
                {
                    7,
                    7,
                    6,
                    5
                };
                        break;

                    case 10:
                        av_tauRkucr = new List<double>()
                {
                    13,
                    13,
                    11,
                    8.5
                };
                        av_tauRkcr = new List<double>()
                {
                    7,
                    7,
                    6,
                    5
                };
                        break;

                    default:
                        break;
                }
                // Four factors index-aligned with av_LTemp. For example, index 2 pairs 0.75 with
                // av_LTemp 72 and av_KTemp 120.
                av_psi0sus = new List<double>() { 1, 0.87, 0.75, 0.66 };
            }

            // The same exponent of 0.1 is used for cracked and uncracked concrete, so the
            // uncracked value simply copies the cracked one.
            av_powPsiC_cr = 0.1;
            av_powPsiC_ucr = av_powPsiC_cr;

            // av_dnom takes the value of av_MGewinde that getWerte_Bst left in place, and av_lf
            // below depends on it.
            av_k8 = 2;
            av_dnom = av_MGewinde;

            // For sizes up to 7, av_lf is the smaller of Av_hef and 12 times av_dnom. Example:
            // av_dnom 16 and Av_hef 200 give min(200, 192) = 192. For larger sizes the cap is a
            // flat 300, so Av_hef 400 gives 300.
            if (ankerDimensionId <= 7)
            {
                av_lf = Math.Min(Av_hef, 12 * av_dnom);                
            }
            else
            {
                av_lf = Math.Min(Av_hef, 300);
            }

            // Seismic category C1 only. The three eq1 copies take the static resistance, its
            // partial factor and the av_gammaInstN chosen above, so moving them before
            // getWerte_Bst or before that choice would copy stale values.
            property_diameterC1 = true;
            property_steelC1 = true;
            av_NRks_eq1 = av_NRks;
            av_gammaMsN_eq1 = av_gammaMsN;
            av_gammaInst_eq1 = av_gammaInstN;

            // The C1 bond values repeat the cracked-concrete table for the same checkbox state:
            // 4.5 for sizes 1 to 5 and 4 for sizes 6 to 10, as two entries. Ids outside 1 to 10
            // fall to an empty default and leave av_tauRkC1 unchanged.
            if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkC1 = new List<double>()
                {
                    4.5,
                    4.5
                };
                        break;

                    case 2:
                        av_tauRkC1 = new List<double>()
                {
                    4.5,
                    4.5
                };
                        break;

                    case 3:
                        av_tauRkC1 = new List<double>()
                {
                    4.5,
                    4.5
                };
                        break;

                    case 4:
                        av_tauRkC1 = new List<double>()
                {
                    4.5,
                    4.5
                };
                        break;

                    case 5:
                        av_tauRkC1 = new List<double>()
                {
                    4.5,
                    4.5
                };
                        break;

                    case 6:
                        av_tauRkC1 = new List<double>()
                {
                    4,
                    4
                };
                        break;

                    case 7:
                        av_tauRkC1 = new List<double>()
                {
                    4,
                    4
                };
                        break;

                    case 8:
                        av_tauRkC1 = new List<double>()
                {
                    4,
                    4
                };
                        break;

                    case 9:
                        av_tauRkC1 = new List<double>()
                {
                    4,
                    4
                };
                        break;

                    case 10:
                        av_tauRkC1 = new List<double>()
                {
                    4,
                    4
                };
                        break;

                    default:
                        break;
                }
            }
            else
            {
                // Four-entry C1 rows, identical to the av_tauRkcr rows of the standard branch for
                // the same size id. As above, an id outside 1 to 10 leaves av_tauRkC1 unchanged.
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkC1 = new List<double>()
                {
                    5.5,
                    5.5,
                    4.5,
                    4
                };
                        break;

                    case 2:
                        av_tauRkC1 = new List<double>()
                {
                    5.5,
                    5.5,
                    5,
                    4.5
                };
                        break;

                    case 3:
                        av_tauRkC1 = new List<double>()
                {
                    6,
                    6,
                    5,
                    4.5
                };
                        break;

                    case 4:
                        av_tauRkC1 = new List<double>()
                {
                    6.5,
                    6.5,
                    5.5,
                    5
                };
                        break;

                    case 5:
                        av_tauRkC1 = new List<double>()
                {
                    6.5,
                    6.5,
                    5.5,
                    5
                };
                        break;

                    case 6:
                        av_tauRkC1 = new List<double>()
                {
                    6.5,
                    6.5,
                    5.5,
                    5
                };
                        break;

                    case 7:
                        av_tauRkC1 = new List<double>()
                {
                    6.5,
                    6.5,
                    5.5,
                    5
                };
                        break;

                    case 8:
                        av_tauRkC1 = new List<double>()
                {
                    7,
                    7,
                    6,
                    5
                };
                        break;

                    case 9:
                        av_tauRkC1 = new List<double>()
                {
                    7,
                    7,
                    6,
                    5
                };
                        break;

                    case 10:
                        av_tauRkC1 = new List<double>()
                {
                    7,
                    7,
                    6,
                    5
                };
                        break;

                    default:
                        break;
                }
            }
            // The C1 shear resistance is derived from the tension value av_NRks, not from a shear
            // value. Example: av_NRks 100 gives av_VRks_eq1 = 35. The steel factor is taken over
            // unchanged.
            av_VRks_eq1 = 0.35 * av_NRks;
            av_gammaMsV_eq1 = av_gammaMsV;
        }

        /// <summary>
        /// Loads the values for the VMEplus system. It follows the same order as setVMH_Bst (flags,
        /// drill reset, getWerte_A_2024, then overrides), but it also sets gap flags in the view
        /// model, uses three-entry tables and adds a second seismic category C2 with displacement
        /// values. Most tables are chosen by Bohrertyp as well as ankerDimensionId. Sizes 1 to 8
        /// are tabled, and the C2 and displacement values exist only for sizes 3 to 8.
        /// </summary>
        private void setVMEplus_A() 
        {
            // Approval number and assessment document strings, with the de and en document
            // locations below.
            av_Nummer = "ETA-19/0483";
            av_EAD = "EAD 330499-02-0601-v01";

            av_NummerUriMKTde = "https://manufacturer.example/downloads/2024/01/zul_eta_vmeplus_de.pdf";
            av_NummerUriMKTen = "https://manufacturer.example/downloads/2024/01/zul_eta_vmeplus_en.pdf";

            // Unlike the Bst method, this sets property_withFibres and does not set type_Rebar,
            // property_Montage or property_tieferSetzen. The seismic diameter and steel flags are
            // set further down, after getWerte_A_2024.
            av_fckMax = 90;
            property_withFibres = true;
            type_ChemicalAnchor = true;
            property_crackedConcrete = true;
            property_variableAnchorageDepth = true;
            property_gapFilling = true;
            property_seismic = true;
            // Same reset as in setVMH_Bst. Bohrertyp 0 then selects the first av_tauRkucr table,
            // keeps av_gammaInstN at 1.2 for Bohrlochart 2 and chooses exponents of 0.1.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                av_Autobohrer = 0;
                sharedMainWindow.mainViewModel.Bohrertyp = 0;
            }
            av_ReingungsMethode = 1;

            property_100Jahre = true;            

            // When Montageart Id is 0 and the recommendation box is checked, gap filling is
            // switched on in both the class and the view model before getWerte_A_2024 runs.
            // Otherwise the existing gap flags are left as they are.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0 && sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked)
            {
                gapDefault = true;
                sharedMainWindow.mainViewModel.InputViewModel.GapFilled = true;
                sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
            }

            // Fetches the base values, including av_MGewinde, av_NRks, av_gammaMsN, av_gammaMsV
            // and av_V0Rks, which the code below reads after this call.
            getWerte_A_2024();

            // Either condition switches property_Diamantbohren on. Nothing here switches it off,
            // so a value of true set earlier remains.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 1)
            {
                property_Diamantbohren = true;
            }
            // Reads av_MGewinde after getWerte_A_2024. Example: 16 is greater than 12, so the flag
            // is set; 12 does not set it.
            if (av_MGewinde > 12)
            {
                property_Diamantbohren = true;
            }

            // Only Bohrlochart Id 2 raises the factor above 1. Within it, Bohrertyp 1 with a size
            // id above 3 raises it further. Example: Bohrlochart 2, Bohrertyp 1, size 5 gives 1.4,
            // while size 3 stays at 1.2.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
            {
                av_gammaInstN = 1.2;
                if (sharedMainWindow.mainViewModel.Bohrertyp == 1 && ankerDimensionId > 3)
                {
                    av_gammaInstN = 1.4;
                }
            }
            else
            {
                av_gammaInstN = 1;
            }

            // Three entries per list. Every bond and psi0sus list below is set with three values
            // so that indexes line up with av_LTemp and av_KTemp.
            av_LTemp = new List<double>() { 24, 50, 60 };
            av_KTemp = new List<double>() { 40, 72, 80 };
            // The uncracked bond table depends on Bohrertyp: 0 here, 1 next, and any other value
            // in the last branch. In every branch an id outside 1 to 8 leaves av_tauRkucr
            // unchanged.
            if (sharedMainWindow.mainViewModel.Bohrertyp == 0)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                        av_tauRkucr = new List<double>() { 20, 15, 6.5 };
                        break;

                    case 2:
                        av_tauRkucr = new List<double>() { 20, 15, 6.5 };
                        break;

                    case 3:
                        av_tauRkucr = new List<double>() { 19, 15, 6.5 };
                        break;

                    case 4:
                        av_tauRkucr = new List<double>() { 19, 14, 6 };
                        break;

                    case 5:
                        av_tauRkucr = new List<double>() { 18, 13, 6 };
                        break;

                    case 6:
                        av_tauRkucr = new List<double>() { 17, 13, 5.5 };
                        break;

                    case 7:
                        av_tauRkucr = new List<double>() { 16, 12, 5.5 };
                        break;

                    case 8:
                        av_tauRkucr = new List<double>() { 16, 12, 5.5 };
                        break;

                    default:
                        break;
                }
            }
            else if (sharedMainWindow.mainViewModel.Bohrertyp == 1)
            {
                // With Bohrertyp 1, the 100-year checkbox lowers the middle entry for some sizes.
                // For example, size 1 gives 11 instead of 12. For sizes 4 and 5 both branches give
                // the same row.
                switch (ankerDimensionId)
                {
                    case 1:
                        if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new List<double>() { 15, 11, 5.5 };
                        }
                        else
                        {
                            av_tauRkucr = new List<double>() { 15, 12, 5.5 };
                        }
                        break;

                    case 2:
                        if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new List<double>() { 14, 11, 5.5 };
                        }
                        else
                        {
                            av_tauRkucr = new List<double>() { 14, 12, 5.5 };
                        }
                        break;

                    case 3:
                        if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new List<double>() { 14, 10, 5 };
                        }
                        else
                        {
                            av_tauRkucr = new List<double>() { 14, 11, 5 };
                        }                        
                        break;

                    case 4:
                        if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new List<double>() { 13, 10, 4.5 };
                        }
                        else
                        {
                            av_tauRkucr = new List<double>() { 13, 10, 4.5 };
                        }
                        break;

                    case 5:
                        if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new List<double>() { 12, 9.5, 4.5  };
                        }
                        else
                        {
                            av_tauRkucr = new List<double>() { 12, 9.5, 4.5 };
                        }
                        
                        break;

                    case 6:
                        if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new List<double>() { 12, 9, 4.5 };
                        }
                        else
                        {
                            av_tauRkucr = new List<double>() { 12, 9.5, 4.5 };
                        }
                        break;

                    case 7:
                        if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new List<double>() { 11, 8.5, 4};
                        }
                        else
                        {
                            av_tauRkucr = new List<double>() { 11, 9, 4};
                        }                        
                        break;

                    case 8:
                        if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
                        {
                            av_tauRkucr = new List<double>() { 11, 8.5, 4 };
                        }
                        else
                        {
                            av_tauRkucr = new List<double>() { 11, 9, 4 };
                        }
                        
                        break;

                    default:
                        break;
                }

            }
            else
            {
                // For sizes 1 and 4 only, Bohrlochart Id 2 lowers the first entry by 1. For
                // example, size 1 gives 16 instead of 17. The other sizes ignore Bohrlochart here.
                switch (ankerDimensionId)
                {
                    case 1:
                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
                        {

                            av_tauRkucr = new List<double>() { 16, 14, 6.5 };
                        }
                        else
                        {
                            av_tauRkucr = new List<double>() { 17, 14, 6.5 };
                        }
                        
                        break;

                    case 2:
                        av_tauRkucr = new List<double>() { 16, 14, 6.5 };
                        break;

                    case 3:
                        av_tauRkucr = new List<double>() { 16, 14, 6.5 };
                        break;

                    case 4:
                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id == 2)
                        {

                            av_tauRkucr = new List<double>() { 15, 13, 6 };
                        }
                        else
                        {
                            av_tauRkucr = new List<double>() { 16, 13, 6 };
                        }
                        break;

                    case 5:
                        av_tauRkucr = new List<double>() { 15, 13, 6 };
                        break;

                    case 6:
                        av_tauRkucr = new List<double>() { 14, 12, 5.5 };
                        break;

                    case 7:
                        av_tauRkucr = new List<double>() { 14, 12, 5.5 };
                        break;

                    case 8:
                        av_tauRkucr = new List<double>() { 13, 11, 5.5 };
                        break;

                    default:
                        break;
                }
            }


            // With the 100-year box checked, the cracked bond table depends only on size, and its
            // default row covers every id above 3 and below 1. av_psi0sus alone switches on
            // Bohrertyp 1.
            if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                        av_tauRkcr = new List<double>() { 6.5, 5.5, 5 };
                        break;

                    case 3:
                        av_tauRkcr = new List<double>() { 7.5, 6.5, 5 };
                        break;

                    default:
                        av_tauRkcr = new List<double>() { 7.5, 6.5, 4.5 };
                        break;

                }

                if (sharedMainWindow.mainViewModel.Bohrertyp == 1)
                {
                    av_psi0sus = new List<double>() { 0.73, 0.7, 0.72 };
                }
                else
                {
                    av_psi0sus = new List<double>() { 0.97, 0.68, 0.7 };
                }
            }
            else
            {
                // Without the 100-year box, Bohrertyp 1 has cracked values only for sizes 4 to 8.
                // Any other id gets an empty list, which is shorter than the three-entry av_LTemp.
                if (sharedMainWindow.mainViewModel.Bohrertyp == 1)
                {
                    switch (ankerDimensionId)
                    {
                        case 4:
                            av_tauRkcr = new List<double>() { 5.5, 4.6, 2.4};
                            break;

                        case 5:
                            av_tauRkcr = new List<double>() { 5.5, 4.6, 2.3 };
                            break;

                        case 6:
                            av_tauRkcr = new List<double>() { 5.5, 4.6, 2.4 };
                            break;

                        case 7:
                            av_tauRkcr = new List<double>() { 5.5, 4.6, 2.4 };
                            break;

                        case 8:
                            av_tauRkcr = new List<double>() { 5.4, 4.5, 2.3 };
                            break;

                        default:
                            av_tauRkcr = new List<double>();
                            break;
                    }
                    av_psi0sus = new List<double>() { 0.77, 0.72, 0.72 };
                }
                else
                {
                    // For other Bohrertyp values, the cracked rows are tabled for sizes 1 to 3,
                    // and every other id takes the default row.
                    switch (ankerDimensionId)
                    {
                        case 1:
                        case 2:
                            av_tauRkcr = new List<double>() { 7, 6, 5 };
                            break;

                        case 3:
                            av_tauRkcr = new List<double>() { 8.5, 7, 5 };
                            break;

                        default:
                            av_tauRkcr = new List<double>() { 8.5, 7, 4.5 };
                            break;

                    }
                    av_psi0sus = new List<double>() { 0.99, 0.68, 0.7 };
                }
            }
            
            // Bohrertyp 1 uses different exponents for cracked and uncracked concrete (0.4 and
            // 0.2). Every other Bohrertyp uses 0.1 for both.
            if (sharedMainWindow.mainViewModel.Bohrertyp == 1)
            {
                av_powPsiC_cr = 0.4;
                av_powPsiC_ucr = 0.2;
            }
            else
            {
                av_powPsiC_cr = 0.1;
                av_powPsiC_ucr = 0.1;
            }

            // All four seismic flags start as true and are then narrowed by material, strength
            // class and size. Their final state depends on this order.
            property_diameterC1 = true;
            property_diameterC2 = true;
            property_steelC1 = true;
            property_steelC2 = true;

            // C2 steel applies only when the material id is not 400 and the strength id is 880, 70
            // or 80. Example: material 400 with strength 70 gives false, and any other material
            // with strength 50 also gives false.
            if (ankerMaterialId == 400)
            {
                property_steelC2 = false;                
            }
            else
            {
                if (ankerFestigkeitId != 880 && ankerFestigkeitId != 70 && ankerFestigkeitId != 80)
                {
                    property_steelC2 = false;
                }
            }

            // The C2 diameter flag is cleared for size ids below 3. This matches the av_tauRkC2
            // and displacement tables below, which start at size 3.
            if (ankerDimensionId < 3)
            {
                property_diameterC2 = false;
            }

            // Both seismic categories take the static tension resistance, its factor and the
            // installation factor unchanged. They therefore depend on getWerte_A_2024 and on the
            // av_gammaInstN choice above having run.
            av_NRks_eq1 = av_NRks;
            av_gammaMsN_eq1 = av_gammaMsN;

            av_NRks_eq2 = av_NRks;
            av_gammaMsN_eq2 = av_gammaMsN;

            av_gammaInst_eq1 = av_gammaInstN;
            av_gammaInst_eq2 = av_gammaInstN;

            // The C1 bond rows equal the cracked rows that the same checkbox state produces for
            // Bohrertyp other than 1. With Bohrertyp 1 and no 100-year box, they therefore differ
            // from av_tauRkcr.
            if (sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked)
            {
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                        av_tauRkC1 = new List<double>() { 6.5, 5.5, 5 };
                        break;

                    case 3:
                        av_tauRkC1 = new List<double>() { 7.5, 6.5, 5 };
                        break;

                    default:
                        av_tauRkC1 = new List<double>() { 7.5, 6.5, 4.5 };
                        break;

                }                
            }
            else
            {
                switch (ankerDimensionId)
                {
                    case 1:
                    case 2:
                        av_tauRkC1 = new List<double>() { 7, 6, 5 };
                        break;

                    case 3:
                        av_tauRkC1 = new List<double>() { 8.5, 7, 5 };
                        break;

                    default:
                        av_tauRkC1 = new List<double>() { 8.5, 7, 4.5 };
                        break;

                }                
            }

            // There is no default here, so for sizes outside 3 to 8, av_tauRkC2 keeps its earlier
            // value. Those sizes already have property_diameterC2 cleared when their id is below
            // 3.
            switch (ankerDimensionId)
            {
                case 3:
                    av_tauRkC2 = new List<double>() { 5.8, 5, 1.9 };
                    break;
                case 4:
                    av_tauRkC2 = new List<double>() { 4.8, 4.1, 1.6 };
                    break;
                case 5:
                    av_tauRkC2 = new List<double>() { 5, 4.3, 1.6 };
                    break;
                case 6:
                    av_tauRkC2 = new List<double>() { 5.1, 4.4, 1.7 };
                    break;
                case 7:
                    av_tauRkC2 = new List<double>() { 4.8, 4.1, 1.5 };
                    break;
                case 8:
                    av_tauRkC2 = new List<double>() { 5, 4.3, 1.6 };
                    break;

            }

            // Both seismic shear values are 70 percent of the static shear value av_V0Rks.
            // Example: av_V0Rks 20 gives 14 for eq1 and eq2. The steel factor is carried over
            // unchanged.
            av_VRks_eq1 = 0.7 * av_V0Rks;
            av_gammaMsV_eq1 = av_gammaMsV;

            av_VRks_eq2 = 0.7 * av_V0Rks;
            av_gammaMsV_eq2 = av_gammaMsV;

            // Displacement values exist for sizes 3 to 8. Every other id gets 0 for both, so
            // values from an earlier call never carry over.
            switch (ankerDimensionId)
            {
                case 3:
                    av_deltaNeq = 0.21;
                    av_deltaVeq = 3.1;
                    break;
                case 4:
                    av_deltaNeq = 0.24;
                    av_deltaVeq = 3.4;
                    break;
                case 5:
                    av_deltaNeq = 0.27;
                    av_deltaVeq = 3.5;
                    break;
                case 6:
                    av_deltaNeq = 0.36;
                    av_deltaVeq = 4.2;
                    break;
                case 7:
                    av_deltaNeq = 0.92;
                    av_deltaVeq = 4;
                    break;
                case 8:
                    av_deltaNeq = 0.7;
                    av_deltaVeq = 3.8;
                    break;
                default:
                    av_deltaNeq = 0;
                    av_deltaVeq = 0;
                    break;
            }

        }
    }
}
