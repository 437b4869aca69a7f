/*
 * Loads the approval values for one selected anchor into this object. The parameterless
 * constructor resets every field to a default. The parameterized constructor stores the catalogue
 * ids and embedment depth, then calls getZulassungswerte. That method dispatches on ankerListeId
 * to a per-product setter, then derives the seismic minimum embedment, flags shallow depths and
 * writes an axial stiffness into the shared main view model. The ids and av_hef must be set before
 * the dispatch, and the setters must run before the derived values are computed, because every
 * step reads the same instance fields.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using SharedLib.Statics;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using Microsoft.Win32.SafeHandles;
using Xceed.Wpf.AvalonDock.Controls;

namespace SharedLib.Backend
{
    /// <summary>
    /// Klasse ZULASSUNGSWERTE
    /// </summary>
    public partial class Zulassungswerte
    {
        #region Einlesen Tabelle 'tabZulassungswerte'

        #region Properties, Konstruktor
        /// <summary>
        /// Konstruktor
        /// </summary>
        public Zulassungswerte()
        {
            //Initialisiere alle Werte auf den Leer Wert

            property_crackedConcrete = false;
            // Feature flags start mostly false; the few set true here (such as
            // property_diameterFire, property_C2 and property_diameterEinzel) stay true unless
            // later code clears them.
            property_withFibres = false;
            property_variableAnchorageDepth = false;
            property_gapFilling = false;
            property_fire = false;
            property_diameterFire = true;
            property_seismic = false;
            property_C2 = true;
            property_mehrfach = false;
            property_sizeMehrfach = false;
            property_diameterEinzel = true;
            property_fatigue = false;
            property_fatigueBemI = false;
            property_steelMehrfach = false;
            property_Kap73 = false;
            property_diameterC1 = false;
            property_diameterC2 = false;
            property_steelC1 = false;
            property_steelC2 = false;
            property_AMKonterungAmBetonMoeglich = true;
            property_AMohneKonterungMoeglich = true;
            property_OhneReinigung = true;
            property_Diamantbohren = false;
            property_Spalten2 = false;
            property_ohneSpaltbewehrung = true;
            property_100Jahre= false;
            property_tieferSetzen = true;
            property_wassergefuellteBohrloecher = true;
            property_Innengewinde = false;
            gapDefault = false;

            // These selection values start at fixed indices rather than at the -1 sentinel used
            // for the numeric values below.
            av_Autobohrer = 2;
            av_ReingungsMethode = 0;
            av_Montage = 0;

            type_Rebar = false;
            type_ConcreteScrew = false;
            type_DropInAnchor = false;
            type_ChemicalAnchor = false;


            // Text references start as null until a product setter assigns them.
            av_Nummer = null;
            av_EAD = null;
            av_NummerUriMKTde = null;
            av_NummerUriMKTen = null;
            // -1 marks a value as not set. getZulassungswerte relies on this for Av_hefMinEQ, so a
            // setter that leaves a value at -1 keeps it marked as missing.
            av_MGewinde = -1;
            av_d0 = -1;
            av_d0alt = -1;
            av_dA_Anbauteil = -1.0;
            av_dA_Bohrloch = -1.0;
            av_hefMin = -1.0;
            av_hefMax = -1.0;
            av_hefMinEQ = -1.0;
            av_h1 = -1.0;
            av_h0 = -1.0;
            av_hnom = -1.0;
            av_df = -1.0;
            av_df_vm = -1.0;
            av_df_dm = -1.0;
            av_dfSeis = -1.0;
            av_Tinst = -1.0;
            typeCalc_RandAchs = 0;
            av_smin = -1.0;
            av_c = -1.0;
            av_cmin = -1.0;
            av_cmin1 = -1.0;
            av_s = -1.0;
            av_tfixmin = -1.0;
            av_tfixminred = -1.0;
            av_tsk = -1.0;
            // av_tvs is the one geometric value in this block that starts at 0.0 instead of the
            // -1.0 sentinel.
            av_tvs = 0.0;
            av_Lig = -1.0;
            av_SW = -1;
            av_Mutterhoehe = -1.0;
            av_Mutterdurchmesser = -1.0;
            av_hmin_std = -1.0;
            av_hminR = -1.0;
            av_hmin_red = -1.0;
            // Partial factors such as av_gammaInstN start at 1.0, a neutral multiplier, rather
            // than at the sentinel.
            av_gammaInstN = 1.0;
            av_EModulStahl = 210000;
            av_NRks = -1.0;
            av_gammaMsN = -1.0;
            // Tabular values like av_NRkp_cr start as null rather than as empty lists, so code
            // reading them must handle the case where no setter filled them.
            av_NRkp_cr = null;
            av_NRkp_ucr = null;
            // These coefficients start with fixed numbers instead of the sentinel, so a product
            // that does not set them keeps 0.5, 7.7 and 11.0.
            av_powPsiC_cr = 0.5;
            av_powPsiC_ucr = 0.5;
            av_kcrN = 7.7;
            av_kucrN = 11.0;
            // av_psi0sus holds two entries, both 0.6; each instance gets its own new list, so
            // changing one object's list does not affect another.
            av_psi0sus = new List<double>() { 0.6, 0.6 };
            av_N0RkSp1_std = -1.0;
            av_ccrSp1_std = -1.0;
            av_N0RkSp2_std = -1.0;
            av_ccrSp2_std = -1.0;
            av_N0RkSp1_min = -1.0;
            av_ccrSp1_min = -1.0;
            av_N0RkSp2_min = -1.0;
            av_ccrSp2_min = -1.0;
            av_Asp = -1.0;
            av_hsp = -1.0;
            Av_gammaInstV = 1.0;
            av_Wel = -1.0;
            av_V0Rks = -1.0;
            av_gammaMsV = -1.0;
            av_k7 = 1.0;
            av_M0Rks = -1.0;
            av_gammaMsM = -1.0;
            av_k8 = -1.0;
            av_lf = -1.0;
            av_dnom = -1.0;
            av_As = -1.0;
            av_Fi = -1.0;
            av_ka = -1.0;
            av_dk = -1.0;
            av_gammaInst_eq1 = 1.0;
            av_NRks_eq1 = -1.0;
            av_gammaMsN_eq1 = -1.0;
            av_NRkp_eq1 = null;
            av_VRks_eq1 = -1.0;
            av_gammaMsV_eq1 = -1.0;
            av_gammaInst_eq2 = 1.0;
            av_NRks_eq2 = -1.0;
            av_gammaMsN_eq2 = -1.0;
            av_NRkp_eq2 = null;
            av_VRks_eq2 = -1.0;
            av_gammaMsV_eq2 = -1.0;
            Av_deltaNeq = -1.0;
            Av_deltaVeq = -1.0;
            av_fckMin = 20.0;
            av_fckMax = 50.0;
            av_fckMaxInstall = 50.0;
            // Both temperature lists start with a single entry of 80.0, each as a separate list
            // per instance.
            av_LTemp = new List<double>() { 80.0 };
            av_KTemp = new List<double>() { 80.0 };
            av_tauRkcr = null;
            av_tauRkucr = null;
            av_tauRkC1 = null;
            av_tauRkC2 = null;
            av_NRksfi = null;
            av_VRksfi = null;
            av_M0Rksfi = null;
            av_NRkp_fi = null;
            av_N0Rkc_fi = null;
            av_dNRks0n = null;
            av_dVRks0n = null;
            av_nfatN = null;
            av_nfatV = null;
            av_psiFN = -1.0;
            av_psiFV = -1.0;
            av_alpha_sn = -1.0;

        }
        
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="ankerListeId">int ankerListeId</param>
        /// <param name="ankerMaterialId">int ankerMaterialId</param>
        /// <param name="ankerFestigkeitId">int ankerFestigkeitId</param>
        /// <param name="kopfformId">int kopfformId</param>
        /// <param name="ankerDimensionId">int ankerDimensionId</param>
        /// <param name="av_hef">double av_hef</param>
        public Zulassungswerte (int ankerListeId, int ankerMaterialId, int ankerFestigkeitId, int kopfformId, int ankerDimensionId, double av_hef = -1.0) : this()
        {
            // The ids are stored before getZulassungswerte runs, because its switch reads
            // ankerListeId and the setters write this instance's fields.
            this.ankerListeId = ankerListeId;
            this.ankerMaterialId = ankerMaterialId;
            this.ankerFestigkeitId = ankerFestigkeitId;
            this.kopfformId = kopfformId;
            this.ankerDimensionId = ankerDimensionId;
            // av_hef is -1.0 when the caller omits it; getZulassungswerte then treats it as below
            // 40 and uses it unchanged in the stiffness divisions.
            this.av_hef = av_hef;
            // Because the constructor chains to this(), all defaults are already in place here, so
            // the setter called here only overwrites what the selected product defines.
            getZulassungswerte ();
        }

        /// <summary>
        /// Public
        /// </summary>
        public void getZulassungswerte()
        {
            // Without a main view model the method returns before any setter runs, leaving the
            // constructor defaults and skipping the stiffness update.
            if (sharedMainWindow.mainViewModel == null)
            {
                return;
            }

            // Loading values also changes Bohrertyp on the shared view model when drilling method
            // id 0 is selected.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
            {
                sharedMainWindow.mainViewModel.Bohrertyp = 2; //Default in BZ2
            }

            // Several ids share one setter, for example 41000, 42000 and 43000 all call setBZ_IG.
            // An id not listed here calls no setter and keeps the defaults.
            switch (ankerListeId)
            {
                // Id 0 only switches on manual input through setLeer; all other defaults stay as
                // the constructor set them.
                case 0: //Auswahl "Bitte wählen"
                    setLeer();
                    break;
                case 11000:
                    setB();
                    break;
                case 21000:
                    // The same id loads different value sets depending on AppStatics.firma; a
                    // firma other than 0 or 1 loads nothing for 21000.
                    switch (AppStatics.firma)
                    {
                        case 0:
                            setBZ3(); //BZ3                        
                            break;
                        
                        case 1:
                            setBZ3_S();
                            break;
                    }
                    break;
                case 22000:
                    setBZ3dyn(); //BZ3 dyn
                    break;
                case 23000:
                    setBZ2R(); //BZ2
                    break;
                case 31000:
                    setBZplus(); //BZ_plus
                    break;
                case 32000:
                    setBZ1(); //BZ1
                    break;
                case 41000:
                case 42000:
                case 43000:
                    setBZ_IG(); //BZ_IG
                    break;
                case 51000:
                    setE(); //E
                    break;
                case 52000:
                    setES();
                    break;
                case 61000:
                case 62000:
                case 63000:
                    setSZ();
                    break;
                case 71000:
                case 72000:
                    setSL();
                    break;
                case 81000:
                    setBSZ();
                    break;
                case 82000:
                    setBSZ2();
                    break;
                case 83000:
                    setBSZ_IG();
                    break;
                case 91000:
                    setVMZ_A();
                    break;
                case 92000:
                    setVMZ_IG();
                    break;
                case 93000:
                    setVMZ_dyn();
                    break;
                case 101000:
                case 104000:
                    setVMH_A();
                    break;
                case 102000:
                    setVMH_IG();
                    break;
                case 103000:
                    setVMH_Bst();
                    break;
                case 111000:
                    setVMUplus_A();
                    break;
                case 112000:
                    setVMUplus_IG();
                    break;
                case 113000:
                    setVMUplus_Bst();
                    break;
                case 121000:
                case 124000:
                    setVMEplus_A();
                    break;
                case 122000:
                    setVMEplus_IG();
                    break;
                case 123000:
                    setVMEplus_Bst();
                    break;
                case 131000:
                    setV_A();
                    break;
                case 141000:
                    setVZ_A();
                    break;
                case 142000:
                    setVZ_IG();
                    break;
            }


            // When the product gives no separate seismic minimum, the general Av_hefMin is copied
            // in; if that is also unset, both stay at -1.0.
            if (Av_hefMinEQ == -1.0)
            {
                Av_hefMinEQ = Av_hefMin;
            }

            // This only sets the flag; a depth of 40 or more leaves the value the constructor or
            // setter gave it. The -1.0 default also counts as below 40.
            if (av_hef < 40.0)
            {
                property_Kap73 = true;
            }

            // With a user phi the stiffness is 210 * av_As * User_phi / av_hef, and av_Fi is not
            // touched in this branch.
            if (sharedMainWindow.mainViewModel.InputViewModel.PhiUserChecked)
            {
                sharedMainWindow.mainViewModel.Steifigkeit_ka_tfix0 = 210 * av_As / (av_hef / sharedMainWindow.mainViewModel.InputViewModel.User_phi);
            }
            else
            {
                if (av_ka > 0)
                {
                    // av_Fi is back-calculated from av_ka and rounded to two places. Example:
                    // av_ka = 50, av_hef = 100, av_As = 84.3 gives 5000 / 17703 = 0.2824, stored
                    // as 0.28.
                    av_Fi = Math.Round (av_ka * av_hef / (210 * av_As), 2);
                }
                // Same formula as the user branch with av_Fi in place of User_phi. Continuing the
                // example, 210 * 84.3 / (100 / 0.28) = 49.57, close to but not equal to av_ka
                // because of the rounding. When av_ka is not positive, av_Fi keeps whatever value
                // the setter or constructor left.
                sharedMainWindow.mainViewModel.Steifigkeit_ka_tfix0 = 210 * av_As / (av_hef / av_Fi);
            }
        }
        
        //Alle Werte auf Leer setzen (falls keine Anker ausgewählt)
        private void setLeer()
        {
            //--> Manual Input aktiv
            property_variableAnchorageDepth = true;
        }

        /// <summary>
        /// Eckdaten für Gewindestange M6 - M30
        /// </summary>
        private void get_As_Gewinde()
        {
            // Only the ten listed thread sizes assign av_As. Any other av_MGewinde, including the
            // -1 default, leaves av_As unchanged.
            switch (av_MGewinde)
            {
                //M6
                case 6:
                    av_As = 20.1;
                    break;
                //M8        
                case 8:
                    av_As = 36.6;
                    break;
                //M10         
                case 10:
                    av_As = 58.0;
                    break;
                //M12    
                case 12:
                    av_As = 84.3;
                    break;
                //M14 
                case 14:
                    av_As = 115.4;
                    break;
                //M16
                case 16:
                    av_As = 156.7;
                    break;
                //M20
                case 20:
                    av_As = 244.8;
                    break;
                //M24
                case 24:
                    av_As = 352.5;
                    break;
                //M27
                case 27:
                    av_As = 459.00;
                    break;
                //M30
                case 30:
                    av_As = 560.6;
                    break;
            }
        }
        #endregion //PIUG --> Properties, Import, Utility, Getter

        #endregion //ENDE EINLESEN TABELLE 'TABZULASSUNGSWERTE
    }
}
