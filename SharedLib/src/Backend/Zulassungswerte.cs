/*
 * Holds one flat record of values in private fields and exposes nearly every field through a
 * public property whose getter returns the field and whose setter overwrites it. No member here
 * computes, derives or cross-checks anything, and no call order is required: each property can be
 * set at any time, and the last write wins. The fields are doubles, ints, bools, strings and
 * List<double> references. Lists are handed out and taken in by reference, so the caller and this
 * object share the same list rather than separate copies.
 */
using System.Collections.Generic;

namespace SharedLib.Backend
{
    public partial class Zulassungswerte
    {
        /// <summary>
        /// These integer fields have no property of their own, so only members of the class itself
        /// can read or write them. They have no initializer, so each starts at 0 until some member
        /// assigns it.
        /// </summary>
        int ankerListeId, ankerMaterialId, ankerDimensionId, ankerFestigkeitId, kopfformId;
        /// <summary>
        /// Each flag on these lines backs exactly one public bool property below. With no
        /// initializer, each starts as false. A setter touches only its own flag, so no flag ever
        /// implies, sets or clears another one.
        /// </summary>
        bool property_withFibres, property_crackedConcrete, property_variableAnchorageDepth, property_gapFilling, property_fire, property_diameterFire, property_seismic, property_C2, property_diameterC1, property_diameterC2, property_steelC1, property_steelC2, property_mehrfach, property_sizeMehrfach,
            property_diameterEinzel, property_steelMehrfach, property_fatigue, property_fatigueBemI, property_Kap73, property_AMohneKonterungMoeglich, property_AMKonterungAmBetonMoeglich, property_OhneReinigung, property_Diamantbohren, property_wassergefuellteBohrloecher,
            property_Spalten2, property_ohneSpaltbewehrung, property_100Jahre, property_tieferSetzen, property_Innengewinde;
        /// <summary>
        /// Despite the property_ prefix, this is an int rather than a bool like the flags above.
        /// Its property passes any integer through unchanged, including 0 and negative values.
        /// </summary>
        int property_Bemessungsverfahren;
        /// <summary>
        /// These are four separate bools rather than one choice. Setting one through its property
        /// leaves the other three as they were, so several can be true at once, or none. Note that
        /// the property bound to type_ConcreteScrew is named Type_Screw.
        /// </summary>
        bool type_Rebar, type_ConcreteScrew, type_DropInAnchor, type_ChemicalAnchor;
        /// <summary>
        /// These are stored bounds with no ordering enforced. Nothing here keeps av_fckMin at or
        /// below av_fckMax or av_fckMaxInstall, so code comparing them must not assume they are in
        /// order.
        /// </summary>
        double av_fckMin, av_fckMax, av_fckMaxInstall;
        /// <summary>
        /// These are stored as int, so a caller holding a double must cast. C# truncates toward
        /// zero, so for example (int)2.9 stores 2.
        /// </summary>
        int av_Autobohrer, av_ReingungsMethode, av_Montage;
        /// <summary>
        /// Backs SelectedHef and is kept apart from av_hef, so writing either one never changes the
        /// other.
        /// </summary>
        double selectedHef;
        /// <summary>
        /// With no initializer, these strings start as null rather than empty. Readers of
        /// Av_Nummer, Av_NummerUriMKTde, Av_NummerUriMKTen or Av_EAD must handle null before
        /// calling string methods on them.
        /// </summary>
        string av_Nummer, av_NummerUriMKTde, av_NummerUriMKTen, av_EAD;
        int av_MGewinde;
        double av_dk, av_dA_Anbauteil, av_dA_Bohrloch;
        /// <summary>
        /// These are int, while the neighbouring sizes are double. Assigning a value such as 12.5
        /// needs an explicit cast and stores 12.
        /// </summary>
        int av_d0;
        int av_d0alt;
        /// <summary>
        /// Every double on this line has its own property and is an independent store. For example,
        /// av_hefMin, av_hef and av_hefMax are not kept in order or clamped against each other.
        /// </summary>
        double av_hef, av_hefMin, av_hefMax, av_hefMinEQ, av_h1, av_h0, av_hnom, av_df, av_df_vm, av_df_dm, av_dfSeis, av_Tinst, av_tfixmin, av_tfixminred, av_tsk, av_tvs, av_Lig;
        /// <summary>
        /// An int like av_d0, so fractional input is lost when cast. For example, (int)16.6 stores
        /// 16.
        /// </summary>
        int av_SW;
        double av_Mutterhoehe;
        double av_Mutterdurchmesser;
        double av_DurchmesserUScheibe;
        /// <summary>
        /// av_hmin_std is exposed as Av_hmin_Std, whose capital S the field lacks. av_hmin and
        /// av_hminR have their own properties and are never derived from it or from each other.
        /// </summary>
        double av_hmin, av_hmin_std, av_hminR;
        /// <summary>
        /// An integer selector exposed as TypeCalc_RandAchs. No range is checked, so any int is
        /// stored as given.
        /// </summary>
        int typeCalc_RandAchs;
        /// <summary>
        /// Nothing keeps av_smin at or below av_s, or av_cmin and av_cmin1 at or below av_c. Each
        /// setter stores whatever it receives, NaN and infinity included.
        /// </summary>
        double av_smin, av_c, av_cmin, av_cmin1, av_s;
        double av_Apr_req_g, av_Apr_req_u, av_hmin_red;
        double av_gammaInstN, av_EModulStahl, av_As, av_Fi, av_ka;
        double av_NRks;
        double av_gammaMsN;
        /// <summary>
        /// List fields have no initializer, so they are null until a setter assigns a list. Code
        /// must check for null before indexing, counting or enumerating any of them.
        /// </summary>
        List<double> av_NRkp_cr;
        List<double> av_NRkp_ucr;
        double av_powPsiC_cr, av_powPsiC_ucr, av_kcrN, av_kucrN;
        List<double> av_psi0sus;
        double av_N0RkSp1_std, av_N0RkSp2_std, av_ccrSp1_std, av_ccrSp2_std;
        double av_N0RkSp1_min, av_N0RkSp2_min, av_ccrSp1_min, av_ccrSp2_min;
        double av_Asp, av_hsp;
        /// <summary>
        /// The eq1 values here and the eq2 values below are parallel sets held in separate fields.
        /// Setting one never fills or copies into the other.
        /// </summary>
        double av_gammaInst_eq1, av_NRks_eq1, av_gammaMsN_eq1;
        List<double> av_NRkp_eq1;
        double av_NRks_eq2, av_gammaMsN_eq2;
        List<double> av_NRkp_eq2;
        double av_deltaNeq, av_deltaVeq;
        /// <summary>
        /// These four lists are independent of one another, and no length is checked. Code reading
        /// them at a shared index must check each Count.
        /// </summary>
        List<double> av_dNRks0n, av_dVRks0n, av_nfatN, av_nfatV;
        double av_psiFN, av_psiFV, av_alpha_sn;
        double av_gammaInstV, av_Wel;
        double av_V0Rks, av_gammaMsV, av_k7;
        double av_M0Rks, av_gammaMsM, av_k8;
        double av_lf, av_dnom;
        /// <summary>
        /// A bool without the property_ prefix, exposed as GapDefault. It is independent of
        /// property_gapFilling, so setting either one leaves the other unchanged.
        /// </summary>
        bool gapDefault;
        double av_VRks_eq1, av_gammaMsV_eq1, av_gammaInst_eq2, av_VRks_eq2, av_gammaMsV_eq2;
        /// <summary>
        /// Nothing ties the lengths of these lists together. Code that walks several of them with
        /// one index must check each Count separately, or it risks an ArgumentOutOfRangeException.
        /// </summary>
        List<double> av_NRksfi, av_VRksfi, av_M0Rksfi, av_NRkp_fi, av_N0Rkc_fi;
        List<double> av_LTemp, av_KTemp;
        List<double> av_tauRkucr, av_tauRkcr, av_tauRkC1, av_tauRkC2;
        double av_F0Rk, av_F0Rd, av_gammaM, av_scr, av_ccr;
        List<double> av_F0Rkfi;
        double av_scrfi, av_ccrfi;

        /// <summary>
        /// Every property from here on is a plain pass-through with no validation, no side effect
        /// and no change notification. Reading right after writing returns exactly the value
        /// written.
        /// </summary>
        public bool Property_OhneReinigung
        {
            get { return property_OhneReinigung; }
            set { property_OhneReinigung = value; }
        }

        public bool Property_Diamantbohren
        {
            get { return property_Diamantbohren; }
            set { property_Diamantbohren = value; }
        }

        public bool Property_crackedConcrete
        {
            get { return property_crackedConcrete; }
            set { property_crackedConcrete = value; }
        }

        public bool Property_variableAnchorageDepth
        {
            get { return property_variableAnchorageDepth; }
            set { property_variableAnchorageDepth = value; }
        }

        public bool Property_gapFilling
        {
            get { return property_gapFilling; }
            set { property_gapFilling = value; }
        }

        public bool Property_fire
        {
            get { return property_fire; }
            set { property_fire = value; }
        }

        public bool Property_diameterC1
        {
            get { return property_diameterC1; }
            set { property_diameterC1 = value; }
        }

        public bool Property_diameterC2
        {
            get { return property_diameterC2; }
            set { property_diameterC2 = value; }
        }

        public bool Property_seismic
        {
            get { return property_seismic; }
            set { property_seismic = value; }
        }

        public bool Property_AMohneKonterungMoeglich
        {
            get { return property_AMohneKonterungMoeglich; }
            set { property_AMohneKonterungMoeglich = value; }
        }

        public bool Property_AMKonterungAmBetonMoeglich
        {
            get { return property_AMKonterungAmBetonMoeglich; }
            set { property_AMKonterungAmBetonMoeglich = value; }
        }

        public bool Property_steelC1
        {
            get { return property_steelC1; }
            set { property_steelC1 = value; }
        }

        public bool Property_steelC2
        {
            get { return property_steelC2; }
            set { property_steelC2 = value; }
        }

        public bool Property_Spalten2
        {
            get { return property_Spalten2; }
            set { property_Spalten2 = value; }
        }

        public bool Property_100Jahre
        {
            get { return property_100Jahre; }
            set { property_100Jahre = value; }
        }

        public bool Property_tieferSetzen
        {
            get { return property_tieferSetzen; }
            set { property_tieferSetzen = value; }
        }

        public bool Property_wassergefuellteBohrloecher
        {
            get { return property_wassergefuellteBohrloecher; }
            set { property_wassergefuellteBohrloecher = value; }
        }

        /// <summary>
        /// Takes an int directly. Since no check is made, 0 or a negative value is stored just like
        /// any other.
        /// </summary>
        public int Av_MGewinde
        {
            get { return av_MGewinde; }
            set { av_MGewinde = value; }
        }

        public int Av_d0
        {
            get { return av_d0; }
            set { av_d0 = value; }
        }

        public double Av_dA_Anbauteil
        {
            get { return av_dA_Anbauteil; }
            set { av_dA_Anbauteil = value; }
        }

        public double Av_dA_Bohrloch
        {
            get { return av_dA_Bohrloch; }
            set { av_dA_Bohrloch = value; }
        }

        /// <summary>
        /// Not checked against Av_hefMin or Av_hefMax. A caller that needs the value inside that
        /// range must compare the three itself.
        /// </summary>
        public double Av_hef
        {
            get { return av_hef; }
            set { av_hef = value; }
        }

        public double Av_hefMin
        {
            get { return av_hefMin; }
            set { av_hefMin = value; }
        }

        public double Av_hefMax
        {
            get { return av_hefMax; }
            set { av_hefMax = value; }
        }

        public double Av_h1
        {
            get { return av_h1; }
            set { av_h1 = value; }
        }

        public double Av_df
        {
            get { return av_df; }
            set { av_df = value; }
        }

        public double Av_Tinst
        {
            get { return av_Tinst; }
            set { av_Tinst = value; }
        }

        /// <summary>
        /// The property name differs from its field av_hmin_std only in the case of the S. Renaming
        /// either one must keep this pair matched, because only this accessor links them.
        /// </summary>
        public double Av_hmin_Std
        {
            get { return av_hmin_std; }
            set { av_hmin_std = value; }
        }

        public double Av_tfixmin
        {
            get { return av_tfixmin; }
            set { av_tfixmin = value; }
        }

        public double Av_tsk
        {
            get { return av_tsk; }
            set { av_tsk = value; }
        }

        public int Av_SW
        {
            get { return av_SW; }
            set { av_SW = value; }
        }

        public double Av_gammaInstN
        {
            get { return av_gammaInstN; }
            set { av_gammaInstN = value; }
        }

        public double Av_NRks
        {
            get { return av_NRks; }
            set { av_NRks = value; }
        }

        public double Av_gammaMsN
        {
            get { return av_gammaMsN; }
            set { av_gammaMsN = value; }
        }

        /// <summary>
        /// The getter returns the stored List itself, not a copy, so a caller that adds to or edits
        /// the result changes this object's state. Likewise, the setter keeps the caller's list, so
        /// later edits made by that caller show up here.
        /// </summary>
        public List<double> Av_NRkp_cr
        {
            get { return av_NRkp_cr; }
            set { av_NRkp_cr = value; }
        }

        /// <summary>
        /// Independent of Av_NRkp_cr. However, assigning the same List instance to both makes them
        /// share one list, and an edit made through either is then seen through both.
        /// </summary>
        public List<double> Av_NRkp_ucr
        {
            get { return av_NRkp_ucr; }
            set { av_NRkp_ucr = value; }
        }

        public double Av_powPsiC_cr
        {
            get { return av_powPsiC_cr; }
            set { av_powPsiC_cr = value; }
        }

        public double Av_powPsiC_ucr
        {
            get { return av_powPsiC_ucr; }
            set { av_powPsiC_ucr = value; }
        }

        public double Av_kcrN
        {
            get { return av_kcrN; }
            set { av_kcrN = value; }
        }

        public double Av_kucrN
        {
            get { return av_kucrN; }
            set { av_kucrN = value; }
        }

        /// <summary>
        /// The _std values and the _min values further down are separate fields. Nothing fills one
        /// set from the other.
        /// </summary>
        public double Av_N0RkSp1_std
        {
            get { return av_N0RkSp1_std; }
            set { av_N0RkSp1_std = value; }
        }

        public double Av_N0RkSp2_std
        {
            get { return av_N0RkSp2_std; }
            set { av_N0RkSp2_std = value; }
        }

        public double Av_ccrSp1_std
        {
            get { return av_ccrSp1_std; }
            set { av_ccrSp1_std = value; }
        }

        public double Av_ccrSp2_std
        {
            get { return av_ccrSp2_std; }
            set { av_ccrSp2_std = value; }
        }

        public double Av_V0Rks
        {
            get { return av_V0Rks; }
            set { av_V0Rks = value; }
        }

        public double Av_gammaMsV
        {
            get { return av_gammaMsV; }
            set { av_gammaMsV = value; }
        }

        public double Av_k7
        {
            get { return av_k7; }
            set { av_k7 = value; }
        }

        public double Av_M0Rks
        {
            get { return av_M0Rks; }
            set { av_M0Rks = value; }
        }

        public double Av_gammaMsM
        {
            get { return av_gammaMsM; }
            set { av_gammaMsM = value; }
        }

        public double Av_k8
        {
            get { return av_k8; }
            set { av_k8 = value; }
        }

        public double Av_lf
        {
            get { return av_lf; }
            set { av_lf = value; }
        }

        public double Av_dnom
        {
            get { return av_dnom; }
            set { av_dnom = value; }
        }
       
        public string Av_Nummer
        {
            get { return av_Nummer; }
            set { av_Nummer = value; }
        }

        public double Av_hnom
        {
            get { return av_hnom; }
            set { av_hnom = value; }
        }

        public double Av_Mutterhoehe
        {
            get { return av_Mutterhoehe; }
            set { av_Mutterhoehe = value; }
        }

        public double Av_Mutterdurchmesser
        {
            get { return av_Mutterdurchmesser; }
            set { av_Mutterdurchmesser = value; }
        }

        public bool GapDefault
        {
            get { return gapDefault; }
            set { gapDefault = value; }
        }

        public double Av_smin
        {
            get { return av_smin; }
            set { av_smin = value; }
        }

        public double Av_c
        {
            get { return av_c; }
            set { av_c = value; }
        }

        public double Av_cmin
        {
            get { return av_cmin; }
            set { av_cmin = value; }
        }

        public double Av_s
        {
            get { return av_s; }
            set { av_s = value; }
        }
        
        public double Av_hmin_red
        {
            get { return av_hmin_red; }
            set { av_hmin_red = value; }
        }

        public double Av_Apr_req_g
        {
            get { return av_Apr_req_g; }
            set { av_Apr_req_g = value; }
        }

        public double Av_Apr_req_u
        {
            get { return av_Apr_req_u; }
            set { av_Apr_req_u = value; }
        }

        public double Av_hefMinEQ
        {
            get { return av_hefMinEQ; }
            set { av_hefMinEQ = value; }
        }

        public bool Type_Rebar
        {
            get { return type_Rebar; }
            set { type_Rebar = value; }
        }

        /// <summary>
        /// The only Type_ property whose name differs from its field: it reads and writes
        /// type_ConcreteScrew.
        /// </summary>
        public bool Type_Screw
        {
            get { return type_ConcreteScrew; }
            set { type_ConcreteScrew = value; }
        }

        public double Av_EModulStahl
        {
            get { return av_EModulStahl; }
            set { av_EModulStahl = value; }
        }

        public double Av_h0
        {
            get { return av_h0; }
            set { av_h0 = value; }
        }

        /// <summary>
        /// The eq1 group of properties starts here. Each stores its own value, and none of them is
        /// computed from the non-eq values such as Av_NRks or Av_gammaMsN.
        /// </summary>
        public double Av_gammaInst_eq1
        {
            get { return av_gammaInst_eq1; }
            set { av_gammaInst_eq1 = value; }
        }

        public double Av_NRks_eq1
        {
            get { return av_NRks_eq1; }
            set { av_NRks_eq1 = value; }
        }

        public double Av_gammaMsN_eq1
        {
            get { return av_gammaMsN_eq1; }
            set { av_gammaMsN_eq1 = value; }
        }

        public List<double> Av_NRkp_eq1
        {
            get { return av_NRkp_eq1; }
            set { av_NRkp_eq1 = value; }
        }

        /// <summary>
        /// The eq2 counterpart of Av_gammaInst_eq1, stored separately. Setting one leaves the other
        /// unchanged.
        /// </summary>
        public double Av_gammaInst_eq2
        {
            get { return av_gammaInst_eq2; }
            set { av_gammaInst_eq2 = value; }
        }

        public double Av_NRks_eq2
        {
            get { return av_NRks_eq2; }
            set { av_NRks_eq2 = value; }
        }

        public double Av_gammaMsN_eq2
        {
            get { return av_gammaMsN_eq2; }
            set { av_gammaMsN_eq2 = value; }
        }
        
        public List<double> Av_NRkp_eq2
        {
            get { return av_NRkp_eq2; }
            set { av_NRkp_eq2 = value; }
        }

        public double Av_fckMin
        {
            get { return av_fckMin; }
            set { av_fckMin = value; }
        }

        public double Av_fckMax
        {
            get { return av_fckMax; }
            set { av_fckMax = value; }
        }

        public double Av_fckMaxInstall
        {
            get { return av_fckMaxInstall; }
            set { av_fckMaxInstall = value; }
        }

        public double Av_Asp
        {
            get { return av_Asp; }
            set { av_Asp = value; }
        }

        public double Av_hsp
        {
            get { return av_hsp; }
            set { av_hsp = value; }
        }

        public double Av_VRks_eq1
        {
            get { return av_VRks_eq1; }
            set { av_VRks_eq1 = value; }
        }

        public double Av_gammaMsV_eq1
        {
            get { return av_gammaMsV_eq1; }
            set { av_gammaMsV_eq1 = value; }
        }

        public double Av_VRks_eq2
        {
            get { return av_VRks_eq2; }
            set { av_VRks_eq2 = value; }
        }

        public double Av_gammaMsV_eq2
        {
            get { return av_gammaMsV_eq2; }
            set { av_gammaMsV_eq2 = value; }
        }

        public double Av_N0RkSp1_min
        {
            get { return av_N0RkSp1_min; }
            set { av_N0RkSp1_min = value; }
        }

        public double Av_N0RkSp2_min
        {
            get { return av_N0RkSp2_min; }
            set { av_N0RkSp2_min = value; }
        }

        public double Av_ccrSp1_min
        {
            get { return av_ccrSp1_min; }
            set { av_ccrSp1_min = value; }
        }

        public double Av_ccrSp2_min
        {
            get { return av_ccrSp2_min; }
            set { av_ccrSp2_min = value; }
        }

        public bool Type_DropInAnchor
        {
            get { return type_DropInAnchor; }
            set { type_DropInAnchor = value; }
        }

        public bool Type_ChemicalAnchor
        {
            get { return type_ChemicalAnchor; }
            set { type_ChemicalAnchor = value; }
        }

        /// <summary>
        /// Like the other list properties, this shares its List reference with the caller and may
        /// be null if it was never set.
        /// </summary>
        public List<double> Av_psi0sus
        {
            get { return av_psi0sus; }
            set { av_psi0sus = value; }
        }

        /// <summary>
        /// Av_LTemp and Av_KTemp are separate lists with no length check between them. A caller
        /// reading both at the same index must check each Count.
        /// </summary>
        public List<double> Av_LTemp
        {
            get { return av_LTemp; }
            set { av_LTemp = value; }
        }

        public List<double> Av_KTemp
        {
            get { return av_KTemp; }
            set { av_KTemp = value; }
        }

        public List<double> Av_tauRkucr
        {
            get { return av_tauRkucr; }
            set { av_tauRkucr = value; }
        }

        public List<double> Av_tauRkcr
        {
            get { return av_tauRkcr; }
            set { av_tauRkcr = value; }
        }

        public double Av_dfSeis
        {
            get { return av_dfSeis; }
            set { av_dfSeis = value; }
        }

        public int Av_Autobohrer
        {
            get { return av_Autobohrer; }
            set { av_Autobohrer = value; }
        }

        /// <summary>
        /// Stored on its own and not tied to Av_hef, Av_hefMin or Av_hefMax. Assigning a value
        /// outside that range is accepted as given.
        /// </summary>
        public double SelectedHef
        {
            get { return selectedHef; }
            set { selectedHef = value; }
        }

        public List<double> Av_tauRkC1
        {
            get { return av_tauRkC1; }
            set { av_tauRkC1 = value; }
        }

        public List<double> Av_tauRkC2
        {
            get { return av_tauRkC2; }
            set { av_tauRkC2 = value; }
        }

        public double Av_deltaNeq
        {
            get { return av_deltaNeq; }
            set { av_deltaNeq = value; }
        }

        public double Av_deltaVeq
        {
            get { return av_deltaVeq; }
            set { av_deltaVeq = value; }
        }

        public List<double> Av_NRksfi
        {
            get { return av_NRksfi; }
            set { av_NRksfi = value; }
        }

        public List<double> Av_VRksfi
        {
            get { return av_VRksfi; }
            set { av_VRksfi = value; }
        }

        public List<double> Av_M0Rksfi
        {
            get { return av_M0Rksfi; }
            set { av_M0Rksfi = value; }
        }

        public double Av_gammaInstV
        {
            get { return av_gammaInstV; }
            set { av_gammaInstV = value; }
        }

        /// <summary>
        /// Any int is accepted. No mapping or range check exists here, so an out-of-range value is
        /// stored exactly as passed.
        /// </summary>
        public int Av_ReingungsMethode
        {
            get { return av_ReingungsMethode; }
            set { av_ReingungsMethode = value; }
        }

        public int Av_Montage
        {
            get { return av_Montage; }
            set { av_Montage = value; }
        }

        public int Av_d0alt
        {
            get { return av_d0alt; }
            set { av_d0alt = value; }
        }

        public double Av_As
        {
            get { return av_As; }
            set { av_As = value; }
        }

        public double Av_Wel
        {
            get { return av_Wel; }
            set { av_Wel = value; }
        }

        public double Av_hminR
        {
            get { return av_hminR; }
            set { av_hminR = value; }
        }

        /// <summary>
        /// Independent of Av_hminR, Av_hmin_Std and Av_hmin_red. Each of the four has its own field
        /// and setter.
        /// </summary>
        public double Av_hmin
        {
            get { return av_hmin; }
            set { av_hmin = value; }

        }

        public bool Property_Innengewinde
        {
            get { return property_Innengewinde; }
            set { property_Innengewinde = value; }
        }

        public int TypeCalc_RandAchs
        {
            get { return typeCalc_RandAchs; }
            set { typeCalc_RandAchs = value; }
        }

        public double Av_tvs
        {
            get { return av_tvs; }
            set { av_tvs = value; }
        }

        public double Av_df_vm
        {
            get { return av_df_vm; }
            set { av_df_vm = value; }
        }

        public double Av_df_dm
        {
            get { return av_df_dm; }
            set { av_df_dm = value; }
        }

        public double Av_Lig
        {
            get { return av_Lig; }
            set { av_Lig = value; }
        }

        public double Av_tfixminred
        {
            get { return av_tfixminred; }
            set { av_tfixminred = value; }
        }

        public string Av_NummerUriMKTde
        {
            get { return av_NummerUriMKTde; }
            set { av_NummerUriMKTde = value; }
        }

        public string Av_NummerUriMKTen
        {
            get { return av_NummerUriMKTen; }
            set { av_NummerUriMKTen = value; }
        }

        public bool Property_ohneSpaltbewehrung
        {
            get { return property_ohneSpaltbewehrung; }
            set { property_ohneSpaltbewehrung = value; }
        }

        public bool Property_mehrfach
        {
            get { return property_mehrfach; }
            set { property_mehrfach = value; }
        }

        /// <summary>
        /// Uses expression-bodied accessors, but behaves like the block-bodied properties: it reads
        /// and writes property_sizeMehrfach directly.
        /// </summary>
        public bool Property_sizeMehrfach
        {
            get => property_sizeMehrfach;
            set => property_sizeMehrfach = value;
        }

        public bool Property_steelMehrfach
        {
            get { return property_steelMehrfach; }
            set { property_steelMehrfach = value; }
        }

        public string Av_EAD
        {
            get { return av_EAD; }
            set { av_EAD = value; }
        }

        public bool Property_C2
        {
            get { return property_C2; }
            set { property_C2 = value; }
        }

        public double Av_F0Rk
        {
            get { return av_F0Rk; }
            set { av_F0Rk = value; }
        }

        /// <summary>
        /// Stored rather than computed. Changing Av_F0Rk or Av_gammaM leaves this value as it was,
        /// so a caller must set all three consistently.
        /// </summary>
        public double Av_F0Rd
        {
            get { return av_F0Rd; }
            set { av_F0Rd = value; }
        }

        public double Av_gammaM
        {
            get { return av_gammaM; }
            set { av_gammaM = value; }
        }

        public double Av_scr
        {
            get { return av_scr; }
            set { av_scr = value; }
        }

        public double Av_ccr
        {
            get { return av_ccr; }
            set { av_ccr = value; }
        }

        /// <summary>
        /// Shares its List reference with callers like the other lists. It is not kept in length
        /// step with Av_LTemp, Av_KTemp or any other list.
        /// </summary>
        public List<double> Av_F0Rkfi
        {
            get { return av_F0Rkfi; }
            set { av_F0Rkfi = value; }
        }

        public double Av_scrfi
        {
            get { return av_scrfi; }
            set { av_scrfi = value; }
        }

        public double Av_ccrfi
        {
            get { return av_ccrfi; }
            set { av_ccrfi = value; }
        }

        /// <summary>
        /// An int despite the Property_ prefix that the surrounding bool flags use. Any integer
        /// value is stored unchecked.
        /// </summary>
        public int Property_Bemessungsverfahren
        {
            get { return property_Bemessungsverfahren; }
            set { property_Bemessungsverfahren = value; }
        }

        public bool Property_diameterFire
        {
            get { return property_diameterFire; }
            set { property_diameterFire = value; }
        }

        public bool Property_Kap73
        {
            get { return property_Kap73; }
            set { property_Kap73 = value; }
        }
        public bool Property_diameterEinzel
        {
            get { return property_diameterEinzel; }
            set { property_diameterEinzel = value; }
        }
              
        /// <summary>
        /// Stands alone from Property_fatigueBemI. Clearing this flag does not clear that one, so
        /// readers that need both conditions must test both.
        /// </summary>
        public bool Property_fatigue
        {
            get { return property_fatigue; }
            set { property_fatigue = value; }
        }

        public double Av_cmin1
        {
            get { return av_cmin1; }
            set { av_cmin1 = value; }
        }

        /// <summary>
        /// The fatigue lists Av_dNRks0n, Av_dVRks0n, Av_nfatN and Av_nfatV are set separately and
        /// may differ in length or be null.
        /// </summary>
        public List<double> Av_dNRks0n
        {
            get { return av_dNRks0n; }
            set { av_dNRks0n = value; }
        }

        public List<double> Av_dVRks0n
        {
            get { return av_dVRks0n; }
            set { av_dVRks0n = value; }
        }

        public List<double> Av_nfatN
        {
            get { return av_nfatN; }
            set { av_nfatN = value; }
        }

        public List<double> Av_nfatV
        {
            get { return av_nfatV; }
            set { av_nfatV = value; }
        }

        /// <summary>
        /// A single double stored independently of the fatigue lists above. It is not scaled or
        /// recomputed when those lists change.
        /// </summary>
        public double Av_psiFN
        {
            get { return av_psiFN; }
            set { av_psiFN = value; }
        }

        public double Av_psiFV
        {
            get { return av_psiFV; }
            set { av_psiFV = value; }
        }
       public bool Property_fatigueBemI
        {
            get { return property_fatigueBemI; }
            set { property_fatigueBemI = value; }
        }

        public double Av_alpha_sn
        {
            get { return av_alpha_sn; }
            set { av_alpha_sn = value; }
        }

        public double Av_DurchmesserUScheibe
        {
            get { return av_DurchmesserUScheibe; }
            set { av_DurchmesserUScheibe = value; }
        }

        /// <summary>
        /// Separate from Av_N0Rkc_fi and Av_NRksfi. Each fire-related list is assigned on its own
        /// and may still be null when read.
        /// </summary>
        public List<double> Av_NRkp_fi
        {
            get { return av_NRkp_fi; }
            set { av_NRkp_fi = value; }
        }

        public List<double> Av_N0Rkc_fi
        {
            get { return av_N0Rkc_fi; }
            set { av_N0Rkc_fi = value; }
        }

        public double Av_Fi
        {
            get { return av_Fi; }
            set { av_Fi = value; }
        }

        public double Av_ka
        {
            get { return av_ka; }
            set { av_ka = value; }
        }

        /// <summary>
        /// A double, unlike the int-typed av_d0 and av_d0alt, so fractional values are kept as
        /// given.
        /// </summary>
        public double Av_dk
        {
            get { return av_dk; }
            set { av_dk = value; }
        }

        /// <summary>
        /// Starts as false like the other flags. Its setter affects only property_withFibres and no
        /// other field.
        /// </summary>
        public bool Property_withFibres
        {
            get { return property_withFibres; }
            set { property_withFibres = value; }
        }
    }
}
