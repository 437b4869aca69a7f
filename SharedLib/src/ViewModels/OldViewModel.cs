/*
 * Keeps a copy of the calculation inputs from the shared InputViewModel, together with the main
 * view model's auto-calculation flag and load count and AppStatics.intern, and later reports which
 * of them have changed. The constructor calls newOldValues to take the first snapshot. EqualValues
 * then compares each live input with the snapshot reached through
 * sharedMainWindow.mainViewModel.OldViewModel, copies each differing value into that snapshot and
 * returns the names of the changed inputs joined by " + ". Because each call moves the baseline
 * forward, a change is reported once. sharedMainWindow.mainViewModel and its InputViewModel must
 * exist before the type is first used.
 */
using SharedLib.Backend;
using SharedLib.Statics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace SharedLib.ViewModels
{
    /// <summary>
    /// Snapshot of the calculation inputs, used to detect which ones changed since the last
    /// calculation. Only OldSelectedAnkerGruppe raises change notifications. The other properties
    /// are plain fields.
    /// </summary>
    public class OldViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// These static fields are read once, when the type is first used.
        /// sharedMainWindow.mainViewModel and its InputViewModel must already exist at that point,
        /// and a later replacement of either is not seen through mvm or ivm.
        /// </summary>
        private static MainViewModel mvm = sharedMainWindow.mainViewModel;
        /// <summary>
        /// ivm is the object newOldValues reads its inputs from, while EqualValues reads
        /// sharedMainWindow.mainViewModel.InputViewModel afresh on every call. If InputViewModel is
        /// replaced after the type initializes, a new snapshot still comes from the earlier object
        /// but comparisons use the new one. Because the field is static, every instance of this
        /// class reads the same ivm. If mainViewModel is null when the type initializes, this
        /// dereference throws and the runtime wraps the exception in a TypeInitializationException,
        /// and every later use of the type throws as well.
        /// </summary>
        private static InputViewModel ivm = mvm.InputViewModel;

        #region Properties           
        /// <summary>
        /// None of these setters raises PropertyChanged or checks its value. Assigning one moves
        /// the baseline. For example, if SelectedBemessungsverfahrenID is set to 3 while the input
        /// holds 2, the next EqualValues call on the instance held by the main view model reports
        /// SelectedBemessungsverfahrenID and writes 2 back.
        /// </summary>
        public int SelectedBemessungsverfahrenID { get => selectedBemessungsverfahrenID; set => selectedBemessungsverfahrenID = value; }
        public int AnkerID { get => ankerID; set => ankerID = value; }
        public int AnkermaterialID { get => ankermaterialID; set => ankermaterialID = value; }
        /// <summary>
        /// StahlfestigkeitID, KopfformID and AnkerstangeID are the properties that newOldValues
        /// sets to -1 when the matching input selection is null.
        /// </summary>
        public int StahlfestigkeitID { get => stahlfestigkeitID; set => stahlfestigkeitID = value; }
        public int KopfformID { get => kopfformID; set => kopfformID = value; }
        public int AnkerstangeID { get => ankerstangeID; set => ankerstangeID = value; }
        public int AnkerdimensionID { get => ankerdimensionID; set => ankerdimensionID = value; }
        public bool HefOptimiertChecked { get => hefOptimiertChecked; set => hefOptimiertChecked = value; }
        /// <summary>
        /// Properties ending in Text, such as HefText, hold doubles here (UserAnzahln1Text holds an
        /// int). The snapshot and EqualValues therefore compare numbers, not strings.
        /// </summary>
        public double HefText { get => hefText; set => hefText = value; }
        public double UserPhi { get => userPhi; set => userPhi = value; }
        /// <summary>
        /// UserPhi is stored and compared whether or not UserPhiChecked is set, so the two can
        /// change and be reported independently.
        /// </summary>
        public bool UserPhiChecked { get => userPhiChecked; set => userPhiChecked = value; }
        /// <summary>
        /// Selection properties such as SelectedFasern hold the Id of the chosen item, not the item
        /// itself. Two different item objects with the same Id therefore count as unchanged.
        /// </summary>
        public int SelectedFasern { get => selectedFasern; set => selectedFasern = value; }
        public int SelectedBetonzustand { get => selectedBetonzustand; set => selectedBetonzustand = value; }
        public int SelectedBetonfestigkeit { get => selectedBetonfestigkeit; set => selectedBetonfestigkeit = value; }
        public double FckTextUser { get => fckTextUser; set => fckTextUser = value; }
        public double RandCxMinusText { get => randCxMinusText; set => randCxMinusText = value; }
        public double RandCxPlusText { get => randCxPlusText; set => randCxPlusText = value; }
        public double RandCyPlusText { get => randCyPlusText; set => randCyPlusText = value; }
        public double RandCyMinusText { get => randCyMinusText; set => randCyMinusText = value; }
        /// <summary>
        /// The edge count and the four edge flags below are separate values. They are not derived
        /// from one another here, and EqualValues checks each one on its own.
        /// </summary>
        public int AnzahlRaender { get => anzahlRaender; set => anzahlRaender = value; }
        public bool RandLinksChecked { get => randLinksChecked; set => randLinksChecked = value; }
        public bool RandRechtsChecked { get => randRechtsChecked; set => randRechtsChecked = value; }
        public bool RandObenChecked { get => randObenChecked; set => randObenChecked = value; }
        public bool RandUntenChecked { get => randUntenChecked; set => randUntenChecked = value; }
        public double DickehText { get => dickehText; set => dickehText = value; }
        public double LangzeitText { get => langzeitText; set => langzeitText = value; }
        public double KurzzeitText { get => kurzzeitText; set => kurzzeitText = value; }
        public int SelectedBohrverfahren { get => selectedBohrverfahren; set => selectedBohrverfahren = value; }
        public int SelectedBohrlochart { get => selectedBohrlochart; set => selectedBohrlochart = value; }
        public int SelectedMontageart { get => selectedMontageart; set => selectedMontageart = value; }
        public int SelectedSpaltbewehrung { get => selectedSpaltbewehrung; set => selectedSpaltbewehrung = value; }
        public int SelectedRandbewehrung { get => selectedRandbewehrung; set => selectedRandbewehrung = value; }
        public int SelectedFlaechenbewehrung { get => selectedFlaechenbewehrung; set => selectedFlaechenbewehrung = value; }
        public double BetondeckungText { get => betondeckungText; set => betondeckungText = value; }
        public int SelectedAnkerPlatteID { get => selectedAnkerPlatteID; set => selectedAnkerPlatteID = value; }
        public bool StarreAPChecked { get => starreAPChecked; set => starreAPChecked = value; }
        /// <summary>
        /// Right after newOldValues this is true only if StarreAPChecked was also true. EqualValues
        /// later stores the raw checkbox value, so that link no longer holds after a call.
        /// </summary>
        public bool SpannungsNWChecked { get => spannungsNWChecked; set => spannungsNWChecked = value; }
        public bool ConsiderProfilChecked { get => considerProfilChecked; set => considerProfilChecked = value; }
        /// <summary>
        /// These three ints are compared by name in EqualValues, separately from the full group
        /// copy in OldSelectedAnkerGruppe. One edit can therefore report both
        /// SelectedAnkergruppeAnzSx and SelectedAnkerGruppe, if the holes differ as well.
        /// </summary>
        public int SelectedAnkergruppeId { get => selectedAnkergruppeId; set => selectedAnkergruppeId = value; }
        public int SelectedAnkergruppeAnzSx { get => selectedAnkergruppeAnzSx; set => selectedAnkergruppeAnzSx = value; }
        public int SelectedAnkergruppeAnzSy { get => selectedAnkergruppeAnzSy; set => selectedAnkergruppeAnzSy = value; }
        public double DimxText { get => dimxText; set => dimxText = value; }
        public double DimyText { get => dimyText; set => dimyText = value; }
        public double DimtText { get => dimtText; set => dimtText = value; }
        /// <summary>
        /// The setter notifies on every assignment, even when the same instance is assigned again,
        /// because it has no equality check. newOldValues writes the backing field directly, so
        /// taking a snapshot sends no notification, while EqualValues assigns through this setter
        /// and does notify.
        /// </summary>
        public AnkerGruppe OldSelectedAnkerGruppe
        {
            get => oldSelectedAnkerGruppe;
            set
            {
                oldSelectedAnkerGruppe = value;
                OnPropertyChanged(nameof(OldSelectedAnkerGruppe));
            }
        }
        /// <summary>
        /// EqualValues replaces these collections with new instances when they differ. A caller
        /// that kept the earlier collection object keeps the earlier values.
        /// </summary>
        public ObservableCollection<double> Achsabstaende_sx { get => achsabstaende_sx; set => achsabstaende_sx = value; }
        public ObservableCollection<double> Achsabstaende_sy { get => achsabstaende_sy; set => achsabstaende_sy = value; }
        /// <summary>
        /// AnzAnker is a plain count of its own. Neither this class nor EqualValues checks it
        /// against the hole count of the group copy.
        /// </summary>
        public int AnzAnker { get => anzAnker; set => anzAnker = value; }
        public double DurchmesserText { get => durchmesserText; set => durchmesserText = value; }
        public double WinkelUser { get => winkelUser; set => winkelUser = value; }
        public int SelectedAnkeranordnung { get => selectedAnkeranordnung; set => selectedAnkeranordnung = value; }
        public double Rand_lxNegText { get => rand_lxNegText; set => rand_lxNegText = value; }
        public double Rand_lyPosText { get => rand_lyPosText; set => rand_lyPosText = value; }
        public bool DfUserChecked { get => dfUserChecked; set => dfUserChecked = value; }
        public bool DflUserChecked { get => dflUserChecked; set => dflUserChecked = value; }
        public double DfTextUser { get => dfTextUser; set => dfTextUser = value; }
        public double DflTextUser { get => dflTextUser; set => dflTextUser = value; }
        public bool GapFilled { get => gapFilled; set => gapFilled = value; }
        public bool GapRecChecked { get => gapRecChecked; set => gapRecChecked = value; }
        public bool GapFilledChecked { get => gapFilledChecked; set => gapFilledChecked = value; }
        public bool GapNotFilledChecked { get => gapNotFilledChecked; set => gapNotFilledChecked = value; }
        public bool GapLLFilled { get => gapLLFilled; set => gapLLFilled = value; }
        public bool MetallChecked { get => metallChecked; set => metallChecked = value; }
        public bool NichtmetallChecked { get => nichtmetallChecked; set => nichtmetallChecked = value; }
        public int SelectedTypAnbauteil { get => selectedTypAnbauteil; set => selectedTypAnbauteil = value; }
        public int SelectedAPStahlsorte { get => selectedAPStahlsorte; set => selectedAPStahlsorte = value; }
        public double GammaMText { get => gammaMText; set => gammaMText = value; }
        /// <summary>
        /// This can hold null if the input's MaterialName was null when the snapshot was taken. A
        /// null here compares unequal to any non-null input name in EqualValues.
        /// </summary>
        public string MaterialName { get => materialName; set => materialName = value; }
        public double UserEModul { get => userEModul; set => userEModul = value; }
        public double UserStreckgrenze { get => userStreckgrenze; set => userStreckgrenze = value; }
        public int SelectedProfilreihe { get => selectedProfilreihe; set => selectedProfilreihe = value; }
        /// <summary>
        /// This stores the Bezeichnung string of the selected profile dimension, not an object or
        /// an Id.
        /// </summary>
        public string SelectedProfildimension { get => selectedProfildimension; set => selectedProfildimension = value; }
        public bool ProfilUserChecked { get => profilUserChecked; set => profilUserChecked = value; }
        public double WinkelProfilUser { get => winkelProfilUser; set => winkelProfilUser = value; }
        public double UserProfilhoehe { get => userProfilhoehe; set => userProfilhoehe = value; }
        public double UserProfilbreite { get => userProfilbreite; set => userProfilbreite = value; }
        public double UserProfilStegdicke { get => userProfilStegdicke; set => userProfilStegdicke = value; }
        public double UserProfilFlanschdicke { get => userProfilFlanschdicke; set => userProfilFlanschdicke = value; }
        public double ExzentricXText { get => exzentricXText; set => exzentricXText = value; }
        public double ExzentricYText { get => exzentricYText; set => exzentricYText = value; }
        public int SelectedSeismLeistungskatID { get => selectedSeismLeistungskatID; set => selectedSeismLeistungskatID = value; }
        public int SelectedSeismVerschiebungID { get => selectedSeismVerschiebungID; set => selectedSeismVerschiebungID = value; }
        public double DeltaNtext { get => deltaNtext; set => deltaNtext = value; }
        public double DeltaVtext { get => deltaVtext; set => deltaVtext = value; }
        public int SelectedFwsId { get => selectedFwsId; set => selectedFwsId = value; }
        public int SelectedBrandEinseitigID { get => selectedBrandEinseitigID; set => selectedBrandEinseitigID = value; }
        /// <summary>
        /// The load-cycle count is kept whether or not LWbekannt is set.
        /// </summary>
        public int UserAnzahlLastwechsel { get => userAnzahlLastwechsel; set => userAnzahlLastwechsel = value; }
        public bool LWbekannt { get => lWbekannt; set => lWbekannt = value; }
        public bool Years100ButtonChecked { get => years100ButtonChecked; set => years100ButtonChecked = value; }
        public int SelectedRedundantLimitID { get => selectedRedundantLimitID; set => selectedRedundantLimitID = value; }
        public int UserAnzahln1Text { get => userAnzahln1Text; set => userAnzahln1Text = value; }
        public double UserFedlimText { get => userFedlimText; set => userFedlimText = value; }
        public int AbstandsmontageSelectedItemId { get => abstandsmontageSelectedItemId; set => abstandsmontageSelectedItemId = value; }
        public bool Bedingung6223Checked { get => bedingung6223Checked; set => bedingung6223Checked = value; }
        public double MoertelFestigkeitText { get => moertelFestigkeitText; set => moertelFestigkeitText = value; }
        public double AbstandEText { get => abstandEText; set => abstandEText = value; }
        public double AlphaText { get => alphaText; set => alphaText = value; }
        public int SelectedEinwirkungenID { get => selectedEinwirkungenID; set => selectedEinwirkungenID = value; }
        /// <summary>
        /// Unlike the spacing lists, this collection object is kept by EqualValues, which clears it
        /// and refills it, so a reference to it taken earlier keeps showing current data.
        /// </summary>
        public ObservableCollection<Einwirkungen> OldEinwirkungenListe { get => oldEinwirkungenListe; set => oldEinwirkungenListe = value; }
        public bool Autocalc { get => autocalc; set => autocalc = value; }
        public bool Intern { get => intern; set => intern = value; }
        /// <summary>
        /// This count is read from the main view model, not from the InputViewModel.
        /// </summary>
        public int AnzLadevorgang { get => anzLadevorgang; set => anzLadevorgang = value; }

        #endregion

        /// <summary>
        /// intern mirrors AppStatics.intern and autocalc mirrors mainViewModel.AutoCalcChecked.
        /// EqualValues compares and updates these on the instance it runs on, not through
        /// mainViewModel.OldViewModel.
        /// </summary>
        private bool intern;
        private bool autocalc;

        /// <summary>
        /// Like intern and autocalc, this count is compared and updated on the instance that
        /// EqualValues runs on.
        /// </summary>
        private int anzLadevorgang;

        /// <summary>
        /// From here on each field pairs with one input value and one name in the EqualValues
        /// result. The reported name does not always match the field, for example ankerID is
        /// reported as SelectedAnchorType.AnkerID and lWbekannt as LWbekannt.
        /// </summary>
        private int selectedBemessungsverfahrenID;
        private int ankerID;
        private int ankermaterialID;
        private int stahlfestigkeitID;
        private int kopfformID;
        private int ankerstangeID;
        private int ankerdimensionID;

        private bool hefOptimiertChecked;
        private double hefText;
        private double userPhi;
        private bool userPhiChecked;
        private int selectedFasern;
        private int selectedBetonzustand;
        private int selectedBetonfestigkeit;
        private double fckTextUser;
        private double randCxMinusText;
        private double randCxPlusText;
        private double randCyPlusText;
        private double randCyMinusText;
        private int anzahlRaender;
        private bool randLinksChecked;
        private bool randRechtsChecked;
        private bool randObenChecked;
        private bool randUntenChecked;
        private double dickehText;
        private double langzeitText;
        private double kurzzeitText;
        private int selectedBohrverfahren;
        private int selectedBohrlochart;
        private int selectedMontageart;
        private int selectedSpaltbewehrung;
        private int selectedRandbewehrung;
        private int selectedFlaechenbewehrung;
        private double betondeckungText;

        private int selectedAnkerPlatteID;
        private bool starreAPChecked;
        private bool spannungsNWChecked;
        private bool considerProfilChecked;

        private int selectedAnkergruppeId;
        private int selectedAnkergruppeAnzSx;
        private int selectedAnkergruppeAnzSy;
        /// <summary>
        /// This holds its own AnkerGruppe, made with the copy constructor. EqualValues reads its
        /// Loecher list to compare the holes one by one and replaces the whole object when any hole
        /// differs.
        /// </summary>
        private AnkerGruppe oldSelectedAnkerGruppe;

        private double dimxText;
        private double dimyText;
        private double dimtText;
        /// <summary>
        /// newOldValues sets these lists and EqualValues replaces them. Neither method edits them
        /// in place, so the doubles they hold only change by replacement.
        /// </summary>
        private ObservableCollection<double> achsabstaende_sx;
        private ObservableCollection<double> achsabstaende_sy;

        private int anzAnker;
        private double durchmesserText;
        private double winkelUser;
        private int selectedAnkeranordnung;
        private double rand_lxNegText;
        private double rand_lyPosText;

        private bool dfUserChecked;
        private bool dflUserChecked;
        private double dfTextUser;
        private double dflTextUser;
        private bool gapFilled;
        private bool gapRecChecked;
        private bool gapFilledChecked;
        private bool gapNotFilledChecked;
        private bool gapLLFilled;
        private bool metallChecked;
        private bool nichtmetallChecked;

        private int selectedTypAnbauteil;
        private int selectedAPStahlsorte;
        private double gammaMText;
        private string materialName;
        private double userEModul;
        private double userStreckgrenze;
        private int selectedProfilreihe;
        private string selectedProfildimension;
        private bool profilUserChecked;
        private double winkelProfilUser;
        private double userProfilhoehe;
        private double userProfilbreite;
        private double userProfilStegdicke;
        private double userProfilFlanschdicke;
        private double exzentricXText;
        private double exzentricYText;

        private int selectedSeismLeistungskatID;
        private int selectedSeismVerschiebungID;
        private double deltaNtext;
        private double deltaVtext;

        private int selectedFwsId;
        private int selectedBrandEinseitigID;

        private int userAnzahlLastwechsel;
        private bool lWbekannt;

        private bool years100ButtonChecked;
        private int selectedRedundantLimitID;

        private int userAnzahln1Text;
        private double userFedlimText;
        private int abstandsmontageSelectedItemId;
        private bool bedingung6223Checked;
        private double moertelFestigkeitText;
        private double abstandEText;
        private double alphaText;
        private int selectedEinwirkungenID;

        /// <summary>
        /// newOldValues creates this collection and EqualValues clears and refills it.
        /// </summary>
        private ObservableCollection<Einwirkungen> oldEinwirkungenListe;
        /// <summary>
        /// This list starts empty. Unlike the other snapshot fields, newOldValues does not fill it,
        /// and it has no property. So the first EqualValues call reports AnkerZuglasten whenever at
        /// least one load case has type Id 1 and DuebelListe is not empty, and a later newOldValues
        /// call leaves the stored list as it was.
        /// </summary>
        private List<double> oldAnkerZuglasten = new List<double>();

        /// <summary>
        /// In the shown code this event is raised only through OnPropertyChanged, from the
        /// OldSelectedAnkerGruppe setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        public OldViewModel()
        {
            // Because the snapshot is taken in the constructor, every input it reads must already
            // be set. A null selection other than the three guarded ones, or a null spacing or
            // load-case list, throws here and no object is created.
            newOldValues();
        }

        /// <summary>
        /// Takes a complete snapshot of the current inputs. The constructor calls it, and it can be
        /// called again to reset the baseline so that EqualValues reports no differences until
        /// inputs change. Collections and the anchor group are copied into new instances, so later
        /// edits to the input lists do not also change the snapshot.
        /// </summary>
        public void newOldValues()
        {
            // The auto-calculation flag and the load count are read from
            // sharedMainWindow.mainViewModel at call time. The inputs below come through the
            // static ivm captured when the type initialized.
            autocalc = sharedMainWindow.mainViewModel.AutoCalcChecked;
            intern = AppStatics.intern;
            anzLadevorgang = sharedMainWindow.mainViewModel.Anzahl_Ladevorgang;

            // Selections are stored by their Id, so SelectedBemessungsverfahren must be non-null
            // here. The same holds for every selection below that has no null check.
            selectedBemessungsverfahrenID = ivm.SelectedBemessungsverfahren.Id;
            ankerID = ivm.SelectedAnchorType.AnkerID;
            ankermaterialID = ivm.SelectedAnchorMaterial.AnkermaterialID;
            // Optional selections are stored as -1 when nothing is selected. In EqualValues these
            // are checked only when a selection exists, so changing from a selection to none is
            // never reported, and the stored ID keeps its last value.
            if (ivm.SelectedAnchorStrength == null)
            {
                stahlfestigkeitID = -1;
            }
            else
            {
                // Example: a strength with ID 5 is stored. The user clears the selection,
                // EqualValues skips the check and 5 stays stored. Selecting ID 5 again then
                // reports nothing, while selecting 7 reports StahlfestigkeitID and stores 7. If
                // this snapshot stored -1, any later selection reports a change.
                stahlfestigkeitID = ivm.SelectedAnchorStrength.StahlfestigkeitID;
            }

            if (ivm.SelectedKopfform == null)
            {
                kopfformID = -1;
            }
            else
            {
                kopfformID = ivm.SelectedKopfform.KopfformID;
            }

            if (ivm.SelectedAnkerstange == null)
            {
                ankerstangeID = -1;
            }
            else
            {
                ankerstangeID = ivm.SelectedAnkerstange.AnkerstangeID;
            }

            // Unlike the three guarded selections above, the anchor dimension is read without a
            // null check.
            ankerdimensionID = ivm.SelectedAnchorDimension.AnkerdimensionID;
            hefOptimiertChecked = ivm.HefOptimiertChecked;
            hefText = ivm.HefText;
            // The user value is stored even when PhiUserChecked is false, so the value and its
            // checkbox are baselines of their own.
            userPhi = ivm.User_phi;
            userPhiChecked = ivm.PhiUserChecked;
            selectedFasern = ivm.SelectedFasern.Id;
            selectedBetonzustand = ivm.SelectedBetonZustand.Id;
            selectedBetonfestigkeit = ivm.SelectedBetonfestigkeit.Id;
            // The user concrete value is stored whatever concrete strength is selected.
            // EqualValues also compares it on its own.
            fckTextUser = ivm.FckTextboxText;
            randCxMinusText = ivm.RandCxMinusText;
            randCxPlusText = ivm.RandCxPlusText;
            randCyPlusText = ivm.RandCyPlusText;
            randCyMinusText = ivm.RandCyMinusText;
            // The count and the four edge flags are stored separately. If one edit changes both
            // the count and a flag, EqualValues later adds both names.
            anzahlRaender = ivm.AnzahlRaender;
            randLinksChecked = ivm.RandLinksChecked;
            randRechtsChecked = ivm.RandRechtsChecked;
            randObenChecked = ivm.RandObenChecked;
            randUntenChecked = ivm.RandUntenChecked;
            dickehText = ivm.DickehText;
            langzeitText = ivm.LangzeitText;
            kurzzeitText = ivm.KurzzeitText;
            selectedBohrverfahren = ivm.SelectedBohrverfahren.Id;
            selectedBohrlochart = ivm.SelectedBohrlochart.Id;
            selectedMontageart = ivm.SelectedMontageart.Id;
            selectedSpaltbewehrung = ivm.SelectedSpaltbewehrung.Id;
            selectedRandbewehrung = ivm.SelectedRandbewehrung.Id;
            selectedFlaechenbewehrung = ivm.SelectedFlaechenbewehrung.Id;
            betondeckungText = ivm.BetondeckungText;
            // Only the Id of the selected anchor plate is stored. Any other data on that plate
            // object is not part of the snapshot.
            selectedAnkerPlatteID = ivm.SelectedAnkerPlatte.Id;

            starreAPChecked = ivm.StarreAPChecked;
            // considerProfilChecked is read directly. Only the stress-check flag below depends on
            // another value.
            considerProfilChecked = ivm.ProfilConsiderChecked;
            // The stress check only counts with a rigid base plate. When the plate is not rigid,
            // the stored value is forced to false, whatever the checkbox holds.
            if (starreAPChecked)
            {
                spannungsNWChecked = ivm.SpannungsnachweisChecked;
            }
            else
            {
                spannungsNWChecked = false;
            }

            // SelectedAnkerGruppe must be non-null here, and it is read three times before the
            // copy is made below.
            selectedAnkergruppeId = ivm.SelectedAnkerGruppe.ID;
            selectedAnkergruppeAnzSx = ivm.SelectedAnkerGruppe.AnzSx;
            selectedAnkergruppeAnzSy = ivm.SelectedAnkerGruppe.AnzSy;
            // This is a copy, not the live group. The hole-by-hole comparison in EqualValues needs
            // the state from before the edit, and a shared reference would always compare equal.
            oldSelectedAnkerGruppe = new AnkerGruppe(ivm.SelectedAnkerGruppe);

            dimxText = ivm.DimxText;
            dimyText = ivm.DimyText;
            dimtText = ivm.DimtText;
            // Copied so the spacing lists can be compared element by element later. Holding the
            // input's own collection would make every later comparison equal.
            achsabstaende_sx = new ObservableCollection<double>(ivm.Achsabstaende_sx);
            achsabstaende_sy = new ObservableCollection<double>(ivm.Achsabstaende_sy);
            // The spacing copies above hold doubles, a value type, so their elements cannot change
            // through the input list.
            anzAnker = ivm.AnzAnker;
            durchmesserText = ivm.DurchmesserText;
            winkelUser = ivm.WinkelUser;
            // This is an int on the input model and is copied directly, not through an Id.
            selectedAnkeranordnung = ivm.SelectedAnkeranordnung;
            rand_lxNegText = ivm.Rand_lxNegText;
            rand_lyPosText = ivm.Rand_lyPosText;

            // The user values for the two hole sizes are stored together with their checkboxes.
            // All four are kept whatever the boxes hold.
            dfUserChecked = ivm.DfUserChecked;
            dflUserChecked = ivm.DflUserChecked;
            dfTextUser = ivm.User_dfText;
            dflTextUser = ivm.User_dflText;
            gapRecChecked = ivm.GapRecChecked;
            gapFilledChecked = ivm.GapFilledChecked;
            gapNotFilledChecked = ivm.GapNotFilledChecked;
            // The gap option flags and the GapFilled and GapLLfilled values are stored separately.
            // If one change of gap option flips several of them, EqualValues reports one name for
            // each flag that flipped.
            gapFilled = ivm.GapFilled;
            gapLLFilled = ivm.GapLLfilled;

            selectedTypAnbauteil = ivm.SelectedTypAnbauteil.Id;
            selectedAPStahlsorte = ivm.SelectedAPStahlsorte.Id;
            // Strings are immutable, so storing the reference is enough to keep the earlier name.
            materialName = ivm.MaterialName;
            userEModul = ivm.UserEModul;
            userStreckgrenze = ivm.UserStreckgrenze;
            gammaMText = ivm.GammaMText;

            selectedProfilreihe = ivm.SelectedProfilreihe.Id;
            // Two different dimensions that share a Bezeichnung therefore count as the same
            // dimension.
            selectedProfildimension = ivm.SelectedProfildimension.Bezeichnung;
            profilUserChecked = ivm.ProfilUserChecked;
            winkelProfilUser = ivm.WinkelProfilUser;
            userProfilhoehe = ivm.UserProfilhoehe;
            userProfilbreite = ivm.UserProfilbreite;
            userProfilStegdicke = ivm.UserProfilStegdicke;
            userProfilFlanschdicke = ivm.UserProfilFlanschdicke;
            exzentricXText = ivm.ExzentricXText;
            exzentricYText = ivm.ExzentricYText;

            // These two selections are stored by Id, like the other selections, and must be
            // non-null.
            selectedSeismLeistungskatID = ivm.SelectedSeismLeistungskat.Id;
            selectedSeismVerschiebungID = ivm.SelectedSeismVerschiebung.Id;
            deltaNtext = ivm.DeltaNText;
            deltaVtext = ivm.DeltaVText;

            selectedFwsId = ivm.SelectedFws.Id;
            selectedBrandEinseitigID = ivm.SelectedBrandEinseitig.Id;

            // The count is stored even when LastZyklenBekanntChecked is false, so the count and
            // the flag are baselines of their own.
            userAnzahlLastwechsel = ivm.UserAnzahlLastwechsel;
            lWbekannt = ivm.LastZyklenBekanntChecked;

            years100ButtonChecked = ivm.Years100ButtonChecked;
            selectedRedundantLimitID = ivm.SelectedRedundantLimit.Id;
            userAnzahln1Text = ivm.UserAnzahln1Text;
            userFedlimText = ivm.UserFedlimText;
            // AbstandsmontageSelectedItem must be non-null here. Its ID member is the value
            // stored.
            abstandsmontageSelectedItemId = ivm.AbstandsmontageSelectedItem.ID;
            bedingung6223Checked = ivm.Bedingung6223Checked;
            moertelFestigkeitText = ivm.MoertelFestigkeitText;
            abstandEText = ivm.AbstandEText;
            alphaText = ivm.AlphaText;


            // Each load case is deep-copied through the Einwirkungen copy constructor, for the
            // same reason as the anchor group.
            oldEinwirkungenListe = new ObservableCollection<Einwirkungen>();
            // A null list makes this loop throw. An empty list gives an empty snapshot, which
            // EqualValues later compares by count first.
            foreach (var item in ivm.EinwirkungenListe)
            {
                oldEinwirkungenListe.Add(new Einwirkungen(item));
            }
            // SelectedEinwirkungen is read after the list is copied and must be non-null.
            selectedEinwirkungenID = ivm.SelectedEinwirkungen.Id;
        }

        /// <summary>
        /// Compares every tracked input of the InputViewModel with this snapshot. Each value that
        /// differs is copied into the snapshot straight away, so the next call reports only changes
        /// made since this one. The result lists the changed names joined by " + ". An empty string
        /// means nothing changed. For example, if only HefText and DimxText changed, the result is
        /// " + HefText + DimxText". If the load count also changed, it is "anzLadevorgang + HefText
        /// + DimxText", because that entry has no leading separator.
        /// </summary>
        public string EqualValues()
        {
            // The checks below run even after a difference is found, so one call collects all
            // changed names and updates all of them in the snapshot.
            string unequalValues = "";
            // The auto-calculation and intern switches return at once with a single name. None of
            // the later checks run in that call, so other changes stay in the snapshot's "old"
            // state and are reported by the next call.
            if (!sharedMainWindow.mainViewModel.AutoCalcChecked.Equals(autocalc))
            {
                // The stored flag is updated before the return, so the next call treats the new
                // value as the baseline and goes on past this check.
                autocalc = sharedMainWindow.mainViewModel.AutoCalcChecked;
                return "autocalc";
            }

            if (!AppStatics.intern.Equals(intern))
            {
                // Because the auto-calculation check comes first, when both switches change
                // between two calls, this call reports only "autocalc" and the next one reports
                // "intern".
                intern = AppStatics.intern;
                return "intern";
            }

            // Example: if the count goes from 2 to 3 and nothing else changed, the result is
            // exactly "anzLadevorgang".
            if (!sharedMainWindow.mainViewModel.Anzahl_Ladevorgang.Equals(anzLadevorgang))
            {
                // Unlike the two switches above, a changed load count does not end the call. The
                // checks below still run, and their names follow this entry.
                anzLadevorgang = sharedMainWindow.mainViewModel.Anzahl_Ladevorgang;
                unequalValues += "anzLadevorgang";
            }

            // From here on the snapshot is read and written through
            // sharedMainWindow.mainViewModel.OldViewModel, not through this instance. The two are
            // the same object only when this instance is the one the main view model holds.
            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedBemessungsverfahrenID))
            {
                // Each check below follows the same pattern: compare the live value with the
                // stored one, copy the live value in on a difference, then append a name. An
                // exception thrown by a later check leaves the earlier updates in place, and
                // because the result string is never returned, those changes are not reported by
                // the next call either.
                sharedMainWindow.mainViewModel.OldViewModel.selectedBemessungsverfahrenID = sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id;
                // If only the calculation method changed, the result is " +
                // SelectedBemessungsverfahrenID", with the leading separator described above.
                unequalValues += " + SelectedBemessungsverfahrenID";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID.Equals(sharedMainWindow.mainViewModel.OldViewModel.ankerID))
            {
                sharedMainWindow.mainViewModel.OldViewModel.ankerID = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID;
                // Callers that look for this change in the result must match the text
                // SelectedAnchorType.AnkerID as written here, not the property name AnkerID.
                unequalValues += " + SelectedAnchorType.AnkerID";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID.Equals(sharedMainWindow.mainViewModel.OldViewModel.ankermaterialID))
            {
                sharedMainWindow.mainViewModel.OldViewModel.ankermaterialID = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID;
                unequalValues += " + AnkermaterialID";
            }

            // A null selection skips the check, so the stored ID is neither compared nor updated.
            // See the -1 rule in newOldValues.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null)
            {
                if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID.Equals(sharedMainWindow.mainViewModel.OldViewModel.stahlfestigkeitID))
                {
                    sharedMainWindow.mainViewModel.OldViewModel.stahlfestigkeitID = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID;
                    // The stored ID is replaced only while a strength is selected, so a stored -1
                    // lasts until the first selection.
                    unequalValues += " + StahlfestigkeitID";
                }
            }

            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
            {
                if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID.Equals(sharedMainWindow.mainViewModel.OldViewModel.kopfformID))
                {
                    sharedMainWindow.mainViewModel.OldViewModel.kopfformID = sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID;
                    // The head form follows the same null rule as the steel strength.
                    unequalValues += " + KopfformID";
                }
            }
            
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange != null)
            {
                if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange.AnkerstangeID.Equals(sharedMainWindow.mainViewModel.OldViewModel.ankerstangeID))
                {
                    sharedMainWindow.mainViewModel.OldViewModel.ankerstangeID = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange.AnkerstangeID;
                    // The anchor rod follows the same null rule as the steel strength.
                    unequalValues += " + AnkerstangeID";
                }
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID.Equals(sharedMainWindow.mainViewModel.OldViewModel.ankerdimensionID))
            {
                sharedMainWindow.mainViewModel.OldViewModel.ankerdimensionID = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID;
                // This selection has no null check, so a null anchor dimension throws
                // NullReferenceException and ends the call.
                unequalValues += " + AnkerdimensionID";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.HefOptimiertChecked.Equals(sharedMainWindow.mainViewModel.OldViewModel.hefOptimiertChecked))
            {
                sharedMainWindow.mainViewModel.OldViewModel.hefOptimiertChecked = sharedMainWindow.mainViewModel.InputViewModel.HefOptimiertChecked;
                // The optimisation flag and the value below are compared separately, so turning
                // the option on while the value also changes adds both names.
                unequalValues += " + HefOptimiertChecked";
            }

            // Doubles are compared with Equals, so any tiny difference in input counts as a
            // change. Two NaN values compare as equal under double.Equals, so NaN never triggers a
            // rerun by itself.
            if (!sharedMainWindow.mainViewModel.InputViewModel.HefText.Equals(sharedMainWindow.mainViewModel.OldViewModel.hefText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.hefText = sharedMainWindow.mainViewModel.InputViewModel.HefText;
                // double.Equals also treats 0.0 and -0.0 as equal, so a change of sign on zero is
                // not reported.
                unequalValues += " + HefText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.User_phi.Equals(sharedMainWindow.mainViewModel.OldViewModel.userPhi))
            {
                sharedMainWindow.mainViewModel.OldViewModel.userPhi = sharedMainWindow.mainViewModel.InputViewModel.User_phi;
                // User_phi is compared even when PhiUserChecked is false, so an edit to the value
                // alone still adds UserPhi.
                unequalValues += " + UserPhi";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.PhiUserChecked.Equals(sharedMainWindow.mainViewModel.OldViewModel.userPhiChecked))
            {
                sharedMainWindow.mainViewModel.OldViewModel.userPhiChecked = sharedMainWindow.mainViewModel.InputViewModel.PhiUserChecked;
                unequalValues += " + UserPhiChecked";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedFasern.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedFasern))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedFasern = sharedMainWindow.mainViewModel.InputViewModel.SelectedFasern.Id;
                // The fibre and concrete selections are compared by Id. Picking a different item
                // with the same Id is not reported.
                unequalValues += " + SelectedFasern";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedBetonzustand))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedBetonzustand = sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id;
                unequalValues += " + SelectedBetonzustand";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonfestigkeit.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedBetonfestigkeit))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedBetonfestigkeit = sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonfestigkeit.Id;
                unequalValues += " + SelectedBetonfestigkeit";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.FckTextboxText.Equals(sharedMainWindow.mainViewModel.OldViewModel.fckTextUser))
            {
                sharedMainWindow.mainViewModel.OldViewModel.fckTextUser = sharedMainWindow.mainViewModel.InputViewModel.FckTextboxText;
                // The user concrete value is compared whatever concrete strength is selected.
                unequalValues += " + FckTextUser";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.RandCxMinusText.Equals(sharedMainWindow.mainViewModel.OldViewModel.randCxMinusText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.randCxMinusText = sharedMainWindow.mainViewModel.InputViewModel.RandCxMinusText;
                // The four edge distances are checked one at a time, in a fixed order. Editing two
                // of them gives, for example, " + RandCxMinusText + RandCyPlusText".
                unequalValues += " + RandCxMinusText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.RandCxPlusText.Equals(sharedMainWindow.mainViewModel.OldViewModel.randCxPlusText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.randCxPlusText = sharedMainWindow.mainViewModel.InputViewModel.RandCxPlusText;
                unequalValues += " + RandCxPlusText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.RandCyPlusText.Equals(sharedMainWindow.mainViewModel.OldViewModel.randCyPlusText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.randCyPlusText = sharedMainWindow.mainViewModel.InputViewModel.RandCyPlusText;
                unequalValues += " + RandCyPlusText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.RandCyMinusText.Equals(sharedMainWindow.mainViewModel.OldViewModel.randCyMinusText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.randCyMinusText = sharedMainWindow.mainViewModel.InputViewModel.RandCyMinusText;
                unequalValues += " + RandCyMinusText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.AnzahlRaender.Equals(sharedMainWindow.mainViewModel.OldViewModel.anzahlRaender))
            {
                sharedMainWindow.mainViewModel.OldViewModel.anzahlRaender = sharedMainWindow.mainViewModel.InputViewModel.AnzahlRaender;
                // The count is checked separately from the four edge flags that follow.
                unequalValues += " + AnzahlRaender";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked.Equals(sharedMainWindow.mainViewModel.OldViewModel.randLinksChecked))
            {
                sharedMainWindow.mainViewModel.OldViewModel.randLinksChecked = sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked;
                unequalValues += " + RandLinksChecked";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked.Equals(sharedMainWindow.mainViewModel.OldViewModel.randRechtsChecked))
            {
                sharedMainWindow.mainViewModel.OldViewModel.randRechtsChecked = sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked;
                unequalValues += " + RandRechtsChecked";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked.Equals(sharedMainWindow.mainViewModel.OldViewModel.randObenChecked))
            {
                sharedMainWindow.mainViewModel.OldViewModel.randObenChecked = sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked;
                unequalValues += " + RandObenChecked";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked.Equals(sharedMainWindow.mainViewModel.OldViewModel.randUntenChecked))
            {
                sharedMainWindow.mainViewModel.OldViewModel.randUntenChecked = sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked;
                unequalValues += " + RandUntenChecked";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.DickehText.Equals(sharedMainWindow.mainViewModel.OldViewModel.dickehText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.dickehText = sharedMainWindow.mainViewModel.InputViewModel.DickehText;
                unequalValues += " + DickehText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.LangzeitText.Equals(sharedMainWindow.mainViewModel.OldViewModel.langzeitText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.langzeitText = sharedMainWindow.mainViewModel.InputViewModel.LangzeitText;
                unequalValues += " + LangzeitText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.KurzzeitText.Equals(sharedMainWindow.mainViewModel.OldViewModel.kurzzeitText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.kurzzeitText = sharedMainWindow.mainViewModel.InputViewModel.KurzzeitText;
                unequalValues += " + KurzzeitText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedBohrverfahren))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedBohrverfahren = sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id;
                // The drilling and mounting selections and the three reinforcement selections
                // below are each compared by Id and must be non-null.
                unequalValues += " + SelectedBohrverfahren";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedBohrlochart))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedBohrlochart = sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart.Id;
                unequalValues += " + SelectedBohrlochart";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedMontageart))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedMontageart = sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id;
                unequalValues += " + SelectedMontageart";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedSpaltbewehrung))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedSpaltbewehrung = sharedMainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung.Id;
                unequalValues += " + SelectedSpaltbewehrung";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedRandbewehrung.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedRandbewehrung))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedRandbewehrung = sharedMainWindow.mainViewModel.InputViewModel.SelectedRandbewehrung.Id;
                unequalValues += " + SelectedRandbewehrung";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedFlaechenbewehrung.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedFlaechenbewehrung))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedFlaechenbewehrung = sharedMainWindow.mainViewModel.InputViewModel.SelectedFlaechenbewehrung.Id;
                unequalValues += " + SelectedFlaechenbewehrung";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.BetondeckungText.Equals(sharedMainWindow.mainViewModel.OldViewModel.betondeckungText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.betondeckungText = sharedMainWindow.mainViewModel.InputViewModel.BetondeckungText;
                unequalValues += " + BetondeckungText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedAnkerPlatteID))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedAnkerPlatteID = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id;
                // Only the Id of the selected anchor plate is compared.
                unequalValues += " + SelectedAnkerPlatteID";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.StarreAPChecked.Equals(sharedMainWindow.mainViewModel.OldViewModel.starreAPChecked))
            {
                sharedMainWindow.mainViewModel.OldViewModel.starreAPChecked = sharedMainWindow.mainViewModel.InputViewModel.StarreAPChecked;
                // This stored flag is updated here, but the stress check below does not read it.
                unequalValues += " + StarreAPChecked";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.ProfilConsiderChecked.Equals(sharedMainWindow.mainViewModel.OldViewModel.considerProfilChecked))
            {
                sharedMainWindow.mainViewModel.OldViewModel.considerProfilChecked = sharedMainWindow.mainViewModel.InputViewModel.ProfilConsiderChecked;
                unequalValues += " + ConsiderProfilChecked";
            }

            // This compares against the raw checkbox, while newOldValues stores false when the
            // plate is not rigid. So with a non-rigid plate and the box ticked, the first call
            // after a snapshot reports SpannungsNWChecked.
            if (!sharedMainWindow.mainViewModel.InputViewModel.SpannungsnachweisChecked.Equals(sharedMainWindow.mainViewModel.OldViewModel.spannungsNWChecked))
            {
                sharedMainWindow.mainViewModel.OldViewModel.spannungsNWChecked = sharedMainWindow.mainViewModel.InputViewModel.SpannungsnachweisChecked;
                // Example: a snapshot with StarreAPChecked false and the stress box ticked stores
                // false. The first call appends SpannungsNWChecked and stores true, and the next
                // call with nothing edited appends nothing.
                unequalValues += " + SpannungsNWChecked";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedAnkergruppeId))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedAnkergruppeId = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID;
                // A different group Id is reported even if the hole comparison below finds the
                // same holes.
                unequalValues += " + SelectedAnkergruppeId";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.AnzSx.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedAnkergruppeAnzSx))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedAnkergruppeAnzSx = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.AnzSx;
                unequalValues += " + SelectedAnkergruppeAnzSx";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.AnzSy.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedAnkergruppeAnzSy))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedAnkergruppeAnzSy = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.AnzSy;
                unequalValues += " + SelectedAnkergruppeAnzSy";
            }

            // Here false means "a difference was found". The flag starts true and is cleared on a
            // count mismatch or on any differing field.
            bool unequalArray = true;
            // If the hole counts differ, no per-hole comparison is done, which also avoids
            // indexing past the end of the shorter list.
            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count.Equals(
                sharedMainWindow.mainViewModel.OldViewModel.OldSelectedAnkerGruppe.Loecher.Count))
            {
                // Example: the stored copy has 4 holes and the live group has 6. The flag is
                // cleared without looking at any hole, and the group is reported and copied again.
                unequalArray = false;
            }
            else
            {
                // Holes are matched by position. The same holes in a different order count as a
                // change.
                for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count; i++)
                {
                    // Ten values per hole are compared: Breite, Hoehe and Rund of ApLoch and of
                    // LangLoch, then X, Y, AchsX and AchsY. No other member of a hole is checked.
                    // The loop does not stop at the first difference, but the result is the same,
                    // because the flag only ever changes from true to false.
                    if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Breite.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldSelectedAnkerGruppe.Loecher[i].ApLoch.Breite))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldSelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Rund.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldSelectedAnkerGruppe.Loecher[i].ApLoch.Rund))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].LangLoch.Breite.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldSelectedAnkerGruppe.Loecher[i].LangLoch.Breite))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].LangLoch.Hoehe.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldSelectedAnkerGruppe.Loecher[i].LangLoch.Hoehe))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].LangLoch.Rund.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldSelectedAnkerGruppe.Loecher[i].LangLoch.Rund))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].X.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldSelectedAnkerGruppe.Loecher[i].X))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].Y.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldSelectedAnkerGruppe.Loecher[i].Y))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].AchsX.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldSelectedAnkerGruppe.Loecher[i].AchsX))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].AchsY.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldSelectedAnkerGruppe.Loecher[i].AchsY))
                    {
                        unequalArray = false;
                    }
                }
            }
            if (!unequalArray)
            {
                // The whole group is replaced with a fresh copy, and the property setter raises
                // PropertyChanged for OldSelectedAnkerGruppe.
                sharedMainWindow.mainViewModel.OldViewModel.OldSelectedAnkerGruppe = new AnkerGruppe(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe);
                // The name is appended once for the group, however many holes or values differ.
                unequalValues += " + SelectedAnkerGruppe";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.DimxText.Equals(sharedMainWindow.mainViewModel.OldViewModel.dimxText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.dimxText = sharedMainWindow.mainViewModel.InputViewModel.DimxText;
                // The three dimension values are compared one by one, each with its own name.
                unequalValues += " + DimxText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.DimyText.Equals(sharedMainWindow.mainViewModel.OldViewModel.dimyText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.dimyText = sharedMainWindow.mainViewModel.InputViewModel.DimyText;
                unequalValues += " + DimyText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.DimtText.Equals(sharedMainWindow.mainViewModel.OldViewModel.dimtText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.dimtText = sharedMainWindow.mainViewModel.InputViewModel.DimtText;
                unequalValues += " + DimtText";
            }

            // The flag is reset for each list, so a difference in one list cannot mark another.
            unequalArray = true;
            // A spacing list counts as changed when its length differs or when any element at the
            // same index differs. For example, [100, 150] against [100, 150, 200] differs by
            // length, and [100, 150] against [150, 100] differs by position.
            if (!sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count.Equals(sharedMainWindow.mainViewModel.OldViewModel.achsabstaende_sx.Count))
            {
                unequalArray = false;
            }
            else
            {
                for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count; i++)
                {
                    if (!sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[i].Equals(
                        sharedMainWindow.mainViewModel.OldViewModel.achsabstaende_sx[i]))
                    {
                        unequalArray = false;
                    }
                }
            }
            if (!unequalArray)
            {
                // A new collection replaces the stored one rather than being updated in place.
                sharedMainWindow.mainViewModel.OldViewModel.achsabstaende_sx = new ObservableCollection<double>(sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx);
                unequalValues += " + Achsabstaende_sx";
            }

            unequalArray = true;
            // The sy list follows the same length and position rule as sx.
            if (!sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Count.Equals(sharedMainWindow.mainViewModel.OldViewModel.achsabstaende_sy.Count))
            {
                unequalArray = false;
            }
            else
            {
                for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Count; i++)
                {
                    if (!sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[i].Equals(
                        sharedMainWindow.mainViewModel.OldViewModel.achsabstaende_sy[i]))
                    {
                        unequalArray = false;
                    }
                }
            }
            if (!unequalArray)
            {
                sharedMainWindow.mainViewModel.OldViewModel.achsabstaende_sy = new ObservableCollection<double>(sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy);
                unequalValues += " + Achsabstaende_sy";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.AnzAnker.Equals(sharedMainWindow.mainViewModel.OldViewModel.anzAnker))
            {
                sharedMainWindow.mainViewModel.OldViewModel.anzAnker = sharedMainWindow.mainViewModel.InputViewModel.AnzAnker;
                // AnzAnker is compared as a plain number, separately from the hole count of the
                // group.
                unequalValues += " + AnzAnker";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.DurchmesserText.Equals(sharedMainWindow.mainViewModel.OldViewModel.durchmesserText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.durchmesserText = sharedMainWindow.mainViewModel.InputViewModel.DurchmesserText;
                unequalValues += " + DurchmesserText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.WinkelUser.Equals(sharedMainWindow.mainViewModel.OldViewModel.winkelUser))
            {
                sharedMainWindow.mainViewModel.OldViewModel.winkelUser = sharedMainWindow.mainViewModel.InputViewModel.WinkelUser;
                unequalValues += " + WinkelUser";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedAnkeranordnung))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedAnkeranordnung = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung;
                // SelectedAnkeranordnung is an int compared directly, not through an Id.
                unequalValues += " + SelectedAnkeranordnung";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.Rand_lxNegText.Equals(sharedMainWindow.mainViewModel.OldViewModel.rand_lxNegText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.rand_lxNegText = sharedMainWindow.mainViewModel.InputViewModel.Rand_lxNegText;
                unequalValues += " + Rand_lxNegText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.Rand_lyPosText.Equals(sharedMainWindow.mainViewModel.OldViewModel.rand_lyPosText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.rand_lyPosText = sharedMainWindow.mainViewModel.InputViewModel.Rand_lyPosText;
                unequalValues += " + Rand_lyPosText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.DfUserChecked.Equals(sharedMainWindow.mainViewModel.OldViewModel.dfUserChecked))
            {
                sharedMainWindow.mainViewModel.OldViewModel.dfUserChecked = sharedMainWindow.mainViewModel.InputViewModel.DfUserChecked;
                unequalValues += " + DfUserChecked";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.DflUserChecked.Equals(sharedMainWindow.mainViewModel.OldViewModel.dflUserChecked))
            {
                sharedMainWindow.mainViewModel.OldViewModel.dflUserChecked = sharedMainWindow.mainViewModel.InputViewModel.DflUserChecked;
                unequalValues += " + DflUserChecked";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.User_dfText.Equals(sharedMainWindow.mainViewModel.OldViewModel.dfTextUser))
            {
                sharedMainWindow.mainViewModel.OldViewModel.dfTextUser = sharedMainWindow.mainViewModel.InputViewModel.User_dfText;
                // The user values are compared whether or not their checkboxes are ticked. Typing
                // a value with the box clear still reports DfTextUser or DflTextUser.
                unequalValues += " + DfTextUser";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.User_dflText.Equals(sharedMainWindow.mainViewModel.OldViewModel.dflTextUser))
            {
                sharedMainWindow.mainViewModel.OldViewModel.dflTextUser = sharedMainWindow.mainViewModel.InputViewModel.User_dflText;
                unequalValues += " + DflTextUser";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked.Equals(sharedMainWindow.mainViewModel.OldViewModel.gapRecChecked))
            {
                sharedMainWindow.mainViewModel.OldViewModel.gapRecChecked = sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked;
                unequalValues += " + GapRecChecked";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.GapFilledChecked.Equals(sharedMainWindow.mainViewModel.OldViewModel.gapFilledChecked))
            {
                sharedMainWindow.mainViewModel.OldViewModel.gapFilledChecked = sharedMainWindow.mainViewModel.InputViewModel.GapFilledChecked;
                unequalValues += " + GapFilledChecked";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.GapNotFilledChecked.Equals(sharedMainWindow.mainViewModel.OldViewModel.gapNotFilledChecked))
            {
                sharedMainWindow.mainViewModel.OldViewModel.gapNotFilledChecked = sharedMainWindow.mainViewModel.InputViewModel.GapNotFilledChecked;
                unequalValues += " + GapNotFilledChecked";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.GapFilled.Equals(sharedMainWindow.mainViewModel.OldViewModel.gapFilled))
            {
                sharedMainWindow.mainViewModel.OldViewModel.gapFilled = sharedMainWindow.mainViewModel.InputViewModel.GapFilled;
                // Each gap flag is checked on its own. If switching gap options flips two of the
                // Checked flags, two names are added.
                unequalValues += " + GapFilled";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled.Equals(sharedMainWindow.mainViewModel.OldViewModel.gapLLFilled))
            {
                sharedMainWindow.mainViewModel.OldViewModel.gapLLFilled = sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled;
                unequalValues += " + GapLLFilled";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedTypAnbauteil.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedTypAnbauteil))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedTypAnbauteil = sharedMainWindow.mainViewModel.InputViewModel.SelectedTypAnbauteil.Id;
                // The attachment type and plate steel are compared by Id and must be non-null.
                unequalValues += " + SelectedTypAnbauteil";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedAPStahlsorte))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedAPStahlsorte = sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.Id;
                unequalValues += " + SelectedAPStahlsorte";
            }

            // This is a string comparison, so it is ordinal and case-sensitive.
            if (!sharedMainWindow.mainViewModel.InputViewModel.MaterialName.Equals(sharedMainWindow.mainViewModel.OldViewModel.materialName))
            {
                // The comparison above calls Equals on the input's name, so that name must be
                // non-null. A null stored name compares unequal to any non-null input and is
                // replaced here.
                sharedMainWindow.mainViewModel.OldViewModel.materialName = sharedMainWindow.mainViewModel.InputViewModel.MaterialName;
                unequalValues += " + MaterialName";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.UserEModul.Equals(sharedMainWindow.mainViewModel.OldViewModel.userEModul))
            {
                sharedMainWindow.mainViewModel.OldViewModel.userEModul = sharedMainWindow.mainViewModel.InputViewModel.UserEModul;
                unequalValues += " + UserEModul";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.UserStreckgrenze.Equals(sharedMainWindow.mainViewModel.OldViewModel.userStreckgrenze))
            {
                sharedMainWindow.mainViewModel.OldViewModel.userStreckgrenze = sharedMainWindow.mainViewModel.InputViewModel.UserStreckgrenze;
                unequalValues += " + UserStreckgrenze";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.GammaMText.Equals(sharedMainWindow.mainViewModel.OldViewModel.gammaMText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.gammaMText = sharedMainWindow.mainViewModel.InputViewModel.GammaMText;
                // The material values above are compared whatever MaterialName holds.
                unequalValues += " + GammaMText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedProfilreihe.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedProfilreihe))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedProfilreihe = sharedMainWindow.mainViewModel.InputViewModel.SelectedProfilreihe.Id;
                unequalValues += " + SelectedProfilreihe";
            }

            // Profile dimensions are tracked by their Bezeichnung text, not by an ID.
            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension.Bezeichnung.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedProfildimension))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedProfildimension = sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension.Bezeichnung;
                // Like MaterialName, the input's Bezeichnung must be non-null for Equals to be
                // called on it.
                unequalValues += " + SelectedProfildimension";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.ProfilUserChecked.Equals(sharedMainWindow.mainViewModel.OldViewModel.profilUserChecked))
            {
                sharedMainWindow.mainViewModel.OldViewModel.profilUserChecked = sharedMainWindow.mainViewModel.InputViewModel.ProfilUserChecked;
                unequalValues += " + ProfilUserChecked";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.WinkelProfilUser.Equals(sharedMainWindow.mainViewModel.OldViewModel.winkelProfilUser))
            {
                sharedMainWindow.mainViewModel.OldViewModel.winkelProfilUser = sharedMainWindow.mainViewModel.InputViewModel.WinkelProfilUser;
                // The user profile values here and below are compared even when ProfilUserChecked
                // is false.
                unequalValues += " + WinkelProfilUser";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.UserProfilhoehe.Equals(sharedMainWindow.mainViewModel.OldViewModel.userProfilhoehe))
            {
                sharedMainWindow.mainViewModel.OldViewModel.userProfilhoehe = sharedMainWindow.mainViewModel.InputViewModel.UserProfilhoehe;
                unequalValues += " + UserProfilhoehe";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.UserProfilbreite.Equals(sharedMainWindow.mainViewModel.OldViewModel.userProfilbreite))
            {
                sharedMainWindow.mainViewModel.OldViewModel.userProfilbreite = sharedMainWindow.mainViewModel.InputViewModel.UserProfilbreite;
                unequalValues += " + UserProfilbreite";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.UserProfilStegdicke.Equals(sharedMainWindow.mainViewModel.OldViewModel.userProfilStegdicke))
            {
                sharedMainWindow.mainViewModel.OldViewModel.userProfilStegdicke = sharedMainWindow.mainViewModel.InputViewModel.UserProfilStegdicke;
                unequalValues += " + UserProfilStegdicke";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.UserProfilFlanschdicke.Equals(sharedMainWindow.mainViewModel.OldViewModel.userProfilFlanschdicke))
            {
                sharedMainWindow.mainViewModel.OldViewModel.userProfilFlanschdicke = sharedMainWindow.mainViewModel.InputViewModel.UserProfilFlanschdicke;
                unequalValues += " + UserProfilFlanschdicke";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.ExzentricXText.Equals(sharedMainWindow.mainViewModel.OldViewModel.exzentricXText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.exzentricXText = sharedMainWindow.mainViewModel.InputViewModel.ExzentricXText;
                unequalValues += " + ExzentricXText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.ExzentricYText.Equals(sharedMainWindow.mainViewModel.OldViewModel.exzentricYText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.exzentricYText = sharedMainWindow.mainViewModel.InputViewModel.ExzentricYText;
                // The two eccentricity values are compared separately, each with its own name.
                unequalValues += " + ExzentricYText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedSeismLeistungskat.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedSeismLeistungskatID))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedSeismLeistungskatID = sharedMainWindow.mainViewModel.InputViewModel.SelectedSeismLeistungskat.Id;
                // SelectedSeismLeistungskat and SelectedSeismVerschiebung are compared by Id and
                // must be non-null.
                unequalValues += " + SelectedSeismLeistungskatID";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedSeismVerschiebung.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedSeismVerschiebungID))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedSeismVerschiebungID = sharedMainWindow.mainViewModel.InputViewModel.SelectedSeismVerschiebung.Id;
                unequalValues += " + SelectedSeismVerschiebungID";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.DeltaNText.Equals(sharedMainWindow.mainViewModel.OldViewModel.deltaNtext))
            {
                sharedMainWindow.mainViewModel.OldViewModel.deltaNtext = sharedMainWindow.mainViewModel.InputViewModel.DeltaNText;
                unequalValues += " + DeltaNtext";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.DeltaVText.Equals(sharedMainWindow.mainViewModel.OldViewModel.deltaVtext))
            {
                sharedMainWindow.mainViewModel.OldViewModel.deltaVtext = sharedMainWindow.mainViewModel.InputViewModel.DeltaVText;
                unequalValues += " + DeltaVtext";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedFws.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedFwsId))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedFwsId = sharedMainWindow.mainViewModel.InputViewModel.SelectedFws.Id;
                unequalValues += " + SelectedFwsId";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedBrandEinseitig.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedBrandEinseitigID))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedBrandEinseitigID = sharedMainWindow.mainViewModel.InputViewModel.SelectedBrandEinseitig.Id;
                // The two fire selections are compared by Id and must be non-null.
                unequalValues += " + SelectedBrandEinseitigID";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.UserAnzahlLastwechsel.Equals(sharedMainWindow.mainViewModel.OldViewModel.userAnzahlLastwechsel))
            {
                sharedMainWindow.mainViewModel.OldViewModel.userAnzahlLastwechsel = sharedMainWindow.mainViewModel.InputViewModel.UserAnzahlLastwechsel;
                // The count is compared whether or not LastZyklenBekanntChecked is set.
                unequalValues += " + UserAnzahlLastwechsel";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.LastZyklenBekanntChecked.Equals(sharedMainWindow.mainViewModel.OldViewModel.lWbekannt))
            {
                sharedMainWindow.mainViewModel.OldViewModel.lWbekannt = sharedMainWindow.mainViewModel.InputViewModel.LastZyklenBekanntChecked;
                // The name reported is LWbekannt, not LastZyklenBekanntChecked.
                unequalValues += " + LWbekannt";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.Years100ButtonChecked.Equals(sharedMainWindow.mainViewModel.OldViewModel.years100ButtonChecked))
            {
                sharedMainWindow.mainViewModel.OldViewModel.years100ButtonChecked = sharedMainWindow.mainViewModel.InputViewModel.Years100ButtonChecked;
                unequalValues += " + Years100ButtonChecked";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.SelectedRedundantLimit.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.selectedRedundantLimitID))
            {
                sharedMainWindow.mainViewModel.OldViewModel.selectedRedundantLimitID = sharedMainWindow.mainViewModel.InputViewModel.SelectedRedundantLimit.Id;
                unequalValues += " + SelectedRedundantLimitID";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.UserAnzahln1Text.Equals(sharedMainWindow.mainViewModel.OldViewModel.userAnzahln1Text))
            {
                sharedMainWindow.mainViewModel.OldViewModel.userAnzahln1Text = sharedMainWindow.mainViewModel.InputViewModel.UserAnzahln1Text;
                // UserAnzahln1Text is an int, so this is an exact integer comparison.
                unequalValues += " + UserAnzahln1Text";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.UserFedlimText.Equals(sharedMainWindow.mainViewModel.OldViewModel.userFedlimText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.userFedlimText = sharedMainWindow.mainViewModel.InputViewModel.UserFedlimText;
                unequalValues += " + UserFedlimText";
            }


            if (!sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID.Equals(sharedMainWindow.mainViewModel.OldViewModel.abstandsmontageSelectedItemId))
            {
                sharedMainWindow.mainViewModel.OldViewModel.abstandsmontageSelectedItemId = sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID;
                // AbstandsmontageSelectedItem must be non-null. Its ID member is compared.
                unequalValues += " + AbstandsmontageSelectedItemId";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.Bedingung6223Checked.Equals(sharedMainWindow.mainViewModel.OldViewModel.bedingung6223Checked))
            {
                sharedMainWindow.mainViewModel.OldViewModel.bedingung6223Checked = sharedMainWindow.mainViewModel.InputViewModel.Bedingung6223Checked;
                unequalValues += " + Bedingung6223Checked";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.MoertelFestigkeitText.Equals(sharedMainWindow.mainViewModel.OldViewModel.moertelFestigkeitText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.moertelFestigkeitText = sharedMainWindow.mainViewModel.InputViewModel.MoertelFestigkeitText;
                unequalValues += " + MoertelFestigkeitText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.AbstandEText.Equals(sharedMainWindow.mainViewModel.OldViewModel.abstandEText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.abstandEText = sharedMainWindow.mainViewModel.InputViewModel.AbstandEText;
                unequalValues += " + AbstandEText";
            }

            if (!sharedMainWindow.mainViewModel.InputViewModel.AlphaText.Equals(sharedMainWindow.mainViewModel.OldViewModel.alphaText))
            {
                sharedMainWindow.mainViewModel.OldViewModel.alphaText = sharedMainWindow.mainViewModel.InputViewModel.AlphaText;
                // The mortar, distance and alpha values are compared as doubles, with the same
                // Equals rules as the other numeric inputs.
                unequalValues += " + AlphaText";
            }


            // Load cases are matched by index. Reordering them, or changing the count, reports
            // EinwirkungenListe.
            unequalArray = true;
            // Example: two stored load cases and three live ones. The count check fails, no field
            // is compared, and the whole list is reported and copied again.
            if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe.Count))
            {
                unequalArray = false;
            }
            else
            {
                for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count; i++)
                {
                    // For each load case the comparison covers Nzd, Vxd, Vyd, Mxd, Myd and Mzd in
                    // their plain, Min and Max forms, then AlphaSus, the two selection Ids and the
                    // six User values. No other member of Einwirkungen is compared. The loop does
                    // not break early, and one differing value is enough to report the list.
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Nzd.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].Nzd))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Vxd.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].Vxd))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Vyd.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].Vyd))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Mxd.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].Mxd))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Myd.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].Myd))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Mzd.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].Mzd))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].NzdMin.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].NzdMin))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].VxdMin.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].VxdMin))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].VydMin.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].VydMin))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].MxdMin.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].MxdMin))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].MydMin.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].MydMin))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].MzdMin.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].MzdMin))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].NzdMax.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].NzdMax))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].VxdMax.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].VxdMax))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].VydMax.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].VydMax))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].MxdMax.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].MxdMax))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].MydMax.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].MydMax))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].MzdMax.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].MzdMax))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].AlphaSus.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].AlphaSus))
                    {
                        unequalArray = false;
                    }

                    // The selected action and action type are compared by Id only.
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].SelectedEinwirkung.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].SelectedEinwirkung.Id))
                    {
                        // SelectedEinwirkung and SelectedTypEinwirkung must be non-null in both
                        // the live and the stored entry, because their Id is read directly.
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].SelectedTypEinwirkung.Id.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].SelectedTypEinwirkung.Id))
                    {
                        unequalArray = false;
                    }

                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].UserZuglast.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].UserZuglast))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].UserZx.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].UserZx))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].UserZy.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].UserZy))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].UserDrucklast.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].UserDrucklast))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].UserDx.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].UserDx))
                    {
                        unequalArray = false;
                    }
                    if (!sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].UserDy.Equals(sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe[i].UserDy))
                    {
                        unequalArray = false;
                    }
                }
            }
            if (!unequalArray)
            {
                // The name is appended once for the list, however many load cases or values
                // differ.
                unequalValues += " + EinwirkungenListe";
                // The existing collection is cleared and refilled, not replaced. Any bindings to
                // OldEinwirkungenListe stay attached to it.
                sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe.Clear();
                foreach (var item in sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe)
                {
                    // Afterwards the stored list has the same count and order as the live list, so
                    // the next call compares index by index against current data.
                    sharedMainWindow.mainViewModel.OldViewModel.OldEinwirkungenListe.Add(new Einwirkungen(item));
                }
            }

            // Anchor tensions entered by hand (load kind 1) are kept at the anchors, entry 0 of
            // their load case, not in the load case itself.
            List<double> ankerZuglasten = new List<double>();
            // Example: with load cases whose type Ids are 1, 2 and 1 and three anchors in
            // DuebelListe, the list gets 6 entries: the anchors in DuebelListe order for the first
            // type-1 case, then again for the second. Load cases of other types add nothing.
            foreach (Einwirkungen lastfall in sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe)
            {
                if (lastfall.SelectedTypEinwirkung.Id != 1) continue;
                // A missing per-anchor entry adds 0, so a missing entry and an entered 0 compare
                // equal.
                foreach (var duebel in sharedMainWindow.mainViewModel.DuebelListe)
                    ankerZuglasten.Add(duebel.GetEinwirkungDuebelByLF(lastfall.Id, 0)?.Nzd ?? 0);
            }
            // SequenceEqual checks the length and then each element in order with default double
            // equality. The new list then becomes the stored one, so it is not shared with any
            // input collection.
            if (!ankerZuglasten.SequenceEqual(sharedMainWindow.mainViewModel.OldViewModel.oldAnkerZuglasten))
            {
                sharedMainWindow.mainViewModel.OldViewModel.oldAnkerZuglasten = ankerZuglasten;
                unequalValues += " + AnkerZuglasten";
            }

            // Reaching this point means neither early-return switch changed.
            return unequalValues;
        }

        /// <summary>
        /// Copies the handler to a local first, so a listener that unsubscribes between the null
        /// check and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            // With no subscribers the call does nothing.
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
