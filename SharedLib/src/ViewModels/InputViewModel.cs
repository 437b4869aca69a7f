/*
 * Holds every input of an anchor design as bindable properties. Each setter stores its value,
 * often clamps it to a floor or range, and raises PropertyChanged so bound controls refresh. Some
 * setters also reach the shared main view model through MainWindow.sharedMainWindow.mainViewModel
 * to switch fields on or off, or start GelaenderConfigAction, AnkerPosAction or
 * AbstandsmontageAction, so one assignment can cascade into other properties. Defaults come from
 * the AppStatics lists: field initialisers take first entries, and the constructor calls
 * newValues, which writes most backing fields directly and uses setters only where a chained
 * selection is wanted. Paired setters such as plate x and y, or profile height and width, call
 * each other and stop through equality guards.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using SharedLib.Actions;
using SharedLib.Backend;
using SharedLib.Statics;
using MainWindow = SharedLib;

namespace SharedLib.ViewModels
{
    /// <summary>
    /// Other code reads the inputs through these properties. Writing a backing field directly, as
    /// newValues mostly does, skips clamping, notifications and every side effect a setter carries.
    /// Assigning the property runs them all, in the order written in that setter.
    /// </summary>
    public class InputViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Feuerwiderstandsdauer, gleich der Id in AppStatics.FwsDataList (R30 bis R120).
        /// </summary>
        public enum Feuerwiderstandsdauer { fws30 = 1, fws60 = 2, fws90 = 3, fws120 = 4 }

        /// <summary>
        /// These initialisers run before the constructor, so the AppStatics lists must already be
        /// filled when an instance is created.
        /// </summary>
        private ListGelAnwendung _anwendungsfallDataListSelectedItem = AppStatics.AnwendungsfallDataList.FirstOrDefault();
        /// <summary>
        /// Starts at the first entry of the balcony geometry list. The matching setter runs the
        /// railing configuration only when a later item differs by reference and carries a
        /// Geometrietyp state.
        /// </summary>
        private ListGelAnwendung _geometrieAnkergrundDataListSelectedItem = AppStatics.GeometrieAnkergrundDataList_Balkon.FirstOrDefault();
        /// <summary>
        /// Starts at the first entry of the balcony list without upstand. Its setter has no action
        /// attached, so a change only stores the item and notifies.
        /// </summary>
        private ListGelAnwendung _befestigungsvariantenDataListSelectedItem = AppStatics.BefestigungsvariantenDataList_Balkon_OhneAufkantung.FirstOrDefault();
        /// <summary>
        /// FirstOrDefault yields null when DurchlauffaktorDataList is empty. Nothing in this class
        /// reads the item beyond its getter, so a null selection is simply held.
        /// </summary>
        private ListGelAnwendung _durchlauffaktorDataListSelectedItem = AppStatics.DurchlauffaktorDataList.FirstOrDefault();

        #region Properties Bemessungsverfahren
        /// <summary>
        /// Set from index 0 of BemessungsverfahrenDataList in newValues. Its setter applies no
        /// rule.
        /// </summary>
        private Aufzaehlung selectedBemessungsverfahren;
        #endregion

        #region Properties Ankerauswahlgrenzen
        /// <summary>
        /// Master flag of the anchor selection limits. newValues writes it, together with the type,
        /// thread and head flags below, as true.
        /// </summary>
        private bool alleEigenschaftenListe;

        /// <summary>
        /// Anchor type flags, one per kind. Each is a plain notify property, and no setter here
        /// checks one against another.
        /// </summary>
        private bool chemieAnkerListe;
        private bool mechanischeAnkerListe;
        private bool vorsteckAnkerListe;
        private bool durchsteckAnkerListe;
        private bool aussenGewindeAnkerListe;
        private bool innenGewindeAnkerListe;

        /// <summary>
        /// Thread and head form flags, all starting true. Like the type flags, they are stored
        /// without cross-checks.
        /// </summary>
        private bool ohneGewindeAnkerListe;
        private bool bolzenkopfAnkerListe;
        private bool schraubenkopfAnkerListe;
        private bool senkkopfAnkerListe;

        /// <summary>
        /// Cracked and uncracked concrete flags. newValues starts cracked as false and uncracked as
        /// true.
        /// </summary>
        private bool propGerissenAnkerListe;
        private bool propUngerissenAnkerListe;

        /// <summary>
        /// The seismic, fire, multiple-fixing, dynamic and fibre property flags all start false in
        /// newValues.
        /// </summary>
        private bool propSeismicAnkerListe;

        private bool propBrandAnkerListe;

        private bool propMehrfachAnkerListe;

        private bool propDynamicAnkerListe;

        private bool propFibresAnkerListe;
        #endregion

        #region Properties Ankerauswahl
        /// <summary>
        /// Selectable anchors, rebuilt in newValues from AppStatics.AnkerListe without internal
        /// entries and without Ids of 0 or below.
        /// </summary>
        private ObservableCollection<AnkerListe> ankerListe;
        /// <summary>
        /// Chosen anchor type. In newValues its StahlSorten feed the steel grade list, and the
        /// first grade then supplies the strengths, head forms and dimensions.
        /// </summary>
        private AnkerListe selectedAnchorType;

        /// <summary>
        /// Steel grades of the chosen anchor. newValues first adds a placeholder and then replaces
        /// the whole collection with the anchor's own list.
        /// </summary>
        private ObservableCollection<Stahlsorte> anchorStahlSorten;
        private Stahlsorte selectedAnchorMaterial;

        /// <summary>
        /// Strength classes of the selected steel grade, taken from its Stahlfestigkeit collection.
        /// The first entry becomes the default strength.
        /// </summary>
        private ObservableCollection<Stahlfestigkeiten> anchorStahlfestigkeiten;
        private Stahlfestigkeiten selectedAnchorStrength;

        /// <summary>
        /// Rod versions. newValues assigns an empty collection, so the matching selection starts as
        /// null.
        /// </summary>
        private ObservableCollection<Ankerstange> versionAnkerstange;
        private Ankerstange selectedAnkerstange;

        /// <summary>
        /// Head forms of the selected steel grade. The first entry becomes the default head form.
        /// </summary>
        private ObservableCollection<Kopfform> anchorKopfformen;
        private Kopfform selectedKopfform;

        /// <summary>
        /// Dimensions of the selected steel grade. The default selection is the entry at index 1,
        /// not index 0.
        /// </summary>
        private ObservableCollection<AnkerDimensionen> ankerdimensionen;
        private AnkerDimensionen selectedAnchorDimension;

        /// <summary>
        /// Embedment depth modes: optimised starts true and user input starts false. The two are
        /// separate flags, and no setter links them.
        /// </summary>
        private bool hefOptimiertChecked;

        private bool hefUserChecked;

        /// <summary>
        /// User embedment depth. Unlike most numeric inputs here, its setter stores any value
        /// without a floor.
        /// </summary>
        private double hefText;
        #endregion

        #region Properties Betoneigenschaften
        /// <summary>
        /// Fibre choice, set from index 0 of FasernDataList. Its setter is plain.
        /// </summary>
        private Aufzaehlung selectedFasern;

        private Aufzaehlung selectedBetonZustand;

        /// <summary>
        /// Strength class. Its setter maps the class Id to Fck and Fckcube and may enable the
        /// manual strength box.
        /// </summary>
        private Aufzaehlung selectedBetonfestigkeit;

        /// <summary>
        /// Manual cylinder strength, kept between 20 and the selected anchor's Av_fckMax by its
        /// setter. newValues writes 20 directly.
        /// </summary>
        private double fckTextboxText;

        /// <summary>
        /// Derived strengths. Only the strength class setter and the manual strength setter compute
        /// them, and newValues starts them at 20 and 25.
        /// </summary>
        private double fck;
        private double fckcube;

        /// <summary>
        /// Edge distances in plus and minus x and y. Each setter turns a negative value into 0, and
        /// newValues starts all four at 200.
        /// </summary>
        private double randCxPlusText;

        private double randCxMinusText;

        private double randCyPlusText;

        private double randCyMinusText;

        /// <summary>
        /// Number of edges, stored as given and started at 0. Nothing here derives it from the edge
        /// flags below.
        /// </summary>
        private int anzahlRaender;

        /// <summary>
        /// Edge flags. All five start false, and their setters only store and notify.
        /// </summary>
        private bool randAlleChecked;

        private bool randObenChecked;

        private bool randLinksChecked;

        private bool randRechtsChecked;

        private bool randUntenChecked;

        /// <summary>
        /// Member thickness. Negative values become 0, and the default is 240.
        /// </summary>
        private double dickehText;

        /// <summary>
        /// Short-term temperature, default 72, stored without limits.
        /// </summary>
        private double kurzzeitText; //Temperatur

        /// <summary>
        /// Long-term temperature, default 50, stored without limits.
        /// </summary>
        private double langzeitText; //Temperatur

        /// <summary>
        /// Drilling method. Its setter also writes Bohrertyp on the main view model.
        /// </summary>
        private Aufzaehlung selectedBohrverfahren;

        private Aufzaehlung selectedBohrlochart;

        private Aufzaehlung selectedMontageart;

        private Aufzaehlung selectedSpaltbewehrung;

        /// <summary>
        /// Edge reinforcement. Its Id decides whether the concrete cover input is visible.
        /// </summary>
        private Aufzaehlung selectedRandbewehrung;

        private Aufzaehlung selectedFlaechenbewehrung;

        /// <summary>
        /// Concrete cover, floored at 15 by its setter. newValues writes 20 directly.
        /// </summary>
        private double betondeckungText;

        #endregion

        #region Properties Ankerplatte
        /// <summary>
        /// Plate form. The x, y and thickness setters read its Id, and the x and y setters write
        /// PlattenRadius on it, so it must be non-null before any of those dimensions is set.
        /// </summary>
        private AnkerPlatte selectedAnkerPlatte;

        /// <summary>
        /// Rigid and elastic plate flags. Only the elastic setter has side effects, and they act on
        /// the stress check flags.
        /// </summary>
        private bool starreAPChecked;

        private bool elastAPChecked;

        /// <summary>
        /// Stress check flag and its enabled flag. ElastAPChecked sets both, and newValues starts
        /// them as unchecked and enabled.
        /// </summary>
        private bool spannungsnachweisChecked;
        private bool spannungsNWEnabled;

        /// <summary>
        /// User phi, floored at 0.1 by its setter. newValues starts it at 0.25.
        /// </summary>
        private double user_phi;

        private bool phiUserChecked;
        #endregion

        #region Properties Ankeranordnung
        /// <summary>
        /// Anchor group, set from index 29 of AnkerGruppenListe in newValues.
        /// </summary>
        private AnkerGruppe selectedAnkerGruppe;

        /// <summary>
        /// Plate x and y dimensions, both floored at 0 and starting at 230. Their setters also
        /// start the anchor positioning.
        /// </summary>
        private double dimxText;

        private double dimyText;

        /// <summary>
        /// Plate thickness. It is raised to 3 unless the plate Id is 30000, and the default is 15.
        /// </summary>
        private double dimtText;

        /// <summary>
        /// Axis spacings in x and y. newValues starts each one with the two values 0 and 180.
        /// </summary>
        private ObservableCollection<double> achsabstaende_sx;

        private ObservableCollection<double> achsabstaende_sy;

        /// <summary>
        /// Anchor count. It is capped at 36 outside internal builds and starts at 8.
        /// </summary>
        private int anzAnker;

        /// <summary>
        /// Diameter, default 150, stored as given.
        /// </summary>
        private double durchmesserText;

        private double winkelUser;

        /// <summary>
        /// Arrangement index. The values 0, 1 and 2 each select one of the three position flags
        /// below.
        /// </summary>
        private int selectedAnkeranordnung;

        /// <summary>
        /// Position flags kept exclusive by SelectedAnkeranordnung. newValues sets only
        /// ankerPosMittigChecked, to true.
        /// </summary>
        private bool ankerPosMittigChecked;

        private bool ankerSPmittigChecked;

        private bool ankerDezentralChecked;

        /// <summary>
        /// Plate edge values per side. newValues starts all four at 25, and their setters toggle
        /// Randlx_auto or Randly_auto on the main view model.
        /// </summary>
        private double rand_lxNegText;

        private double rand_lxPosText;

        private double rand_lyPosText;

        private double rand_lyNegText;

        /// <summary>
        /// Paired df flags. newValues starts the choosable one true and the user one false, and no
        /// setter here enforces that only one is set.
        /// </summary>
        private bool dfUserChecked;

        private bool dfWaehlbarChecked;

        /// <summary>
        /// Paired dfl flags. The fixed one starts true and the user one false.
        /// </summary>
        private bool dflUserChecked;

        private bool dflFestChecked;

        /// <summary>
        /// User df and dfl values, floored at 0. Their defaults are 9 and 15.
        /// </summary>
        private double user_dfText;

        private double user_dflText;

        /// <summary>
        /// Gap flags. All except GapFilled ignore writes of an unchanged value.
        /// </summary>
        private bool gapFilled;

        private bool gapRecChecked;

        private bool gapFilledChecked;

        private bool gapNotFilledChecked;

        private bool gapLLfilled;
        #endregion

        #region Properties Ankerplattendefinition
        /// <summary>
        /// Material kind flags with plain setters. Metal starts true and non-metal starts false.
        /// </summary>
        private bool metallChecked;

        private bool nichtmetallChecked;

        /// <summary>
        /// Type of attached part, set from index 0 of AnbauteilDataList.
        /// </summary>
        private Aufzaehlung selectedTypAnbauteil;

        /// <summary>
        /// Plate materials. Assigning a different collection also resets SelectedAPStahlsorte to
        /// its first entry.
        /// </summary>
        private ObservableCollection<AnkerplattenMaterial> ankerplattenmaterialien;

        /// <summary>
        /// Selected plate material. Ids below 10 copy catalogue values, and higher Ids expose the
        /// user fields.
        /// </summary>
        private AnkerplattenMaterial selectedAPStahlsorte;

        /// <summary>
        /// Material name, copied from the catalogue material in newValues and in the
        /// SelectedAPStahlsorte setter.
        /// </summary>
        private string materialName;

        /// <summary>
        /// Partial factor, floored at 1, with a default of 1.35.
        /// </summary>
        private double gammaMText;

        private bool profilConsiderChecked;

        /// <summary>
        /// User modulus and yield strength. Values of 0 or below fall back to 21000 and 225.
        /// </summary>
        private double userEModul;

        private double userStreckgrenze;

        /// <summary>
        /// Profile series. Ids 14000, 15000, 18000 and 19000 tie profile height and width together
        /// in their setters.
        /// </summary>
        private Profilreihe selectedProfilreihe;

        private ObservableCollection<ProfilDimensionen> profildimensionen;

        private ProfilDimensionen selectedProfildimension;

        /// <summary>
        /// User profile flag. Its setter switches between the user profile panel and the standard
        /// profile panel.
        /// </summary>
        private bool profilUserChecked;

        private double winkelProfilUser;

        /// <summary>
        /// User profile sizes. Height and width fall back to 10 when 0 or below, while web and
        /// flange thickness are floored at 0.
        /// </summary>
        private double userProfilhoehe;

        private double userProfilbreite;

        private double userProfilStegdicke;

        private double userProfilFlanschdicke;
        #endregion

        #region Properties Seismik
        /// <summary>
        /// Seismic category and displacement. Together they set the C2 enabled flags on the main
        /// view model.
        /// </summary>
        private Aufzaehlung selectedSeismLeistungskat;

        private Aufzaehlung selectedSeismVerschiebung;

        /// <summary>
        /// Seismic displacements, floored at 0, with defaults of 3 and 3.
        /// </summary>
        private double deltaNText;

        private double deltaVText;
        #endregion

        #region Properties Brand
        /// <summary>
        /// Fire resistance, set from index 2 of FwsDataList. No setter here converts it to
        /// Feuerwiderstandsdauer.
        /// </summary>
        private Aufzaehlung selectedFws;

        private Aufzaehlung selectedBrandEinseitig;
        #endregion

        #region Properties Dauerschwingung
        /// <summary>
        /// Load cycle count, default 10000000, stored without limits.
        /// </summary>
        private int userAnzahlLastwechsel;

        /// <summary>
        /// Enabled flag that follows LastZyklenBekanntChecked.
        /// </summary>
        private bool lastZyklenEnabled;

        private bool lastZyklenBekanntChecked;

        private bool lastZyklenUnbekanntChecked;
        #endregion

        #region Properties Mehrfachbefestigung
        /// <summary>
        /// Redundancy limit. Ids above 0 make the user limits editable.
        /// </summary>
        private Aufzaehlung selectedRedundantLimit;

        /// <summary>
        /// Count n1, floored at 3, with a default of 4.
        /// </summary>
        private int userAnzahln1Text;

        /// <summary>
        /// Limit value, floored at 0, with a default of 3.
        /// </summary>
        private double userFedlimText;

        /// <summary>
        /// Eccentricities in x and y. Any value is accepted, negatives included.
        /// </summary>
        private double exzentricXText;

        private double exzentricYText;
        #endregion

        #region Properties CloseRadioButtons
        /// <summary>
        /// The 100-year flag drives the two radio flags below through its setter. newValues writes
        /// it and the 50-year flag as fields.
        /// </summary>
        private bool jahre100ButtonChecked;

        private bool years50ButtonChecked;

        private bool years100ButtonChecked;
        #endregion

        #region Properties Geländeroutput
        /// <summary>
        /// Shared spacing-mount selection. The metal and non-metal list selections below both
        /// forward into it.
        /// </summary>
        private ListAbstandsMontage abstandsmontageSelectedItem;

        private ListAbstandsMontage abstandsmontageDataListSelectedItem;
        private ListAbstandsMontage abstandsmontageNichtmetallDataListSelectedItem;
        /// <summary>
        /// Condition 6223 flag. When it is set, the concrete strength setters also update mortar
        /// strength.
        /// </summary>
        private bool bedingung6223Checked;
        /// <summary>
        /// Mortar strength. The default is 30, and its setter applies no floor.
        /// </summary>
        private double moertelFestigkeitText;
        private double abstandEText;
        /// <summary>
        /// Alpha, clamped to the range 1 to 2 by its setter, with a default of 1.
        /// </summary>
        private double alphaText;
        #endregion


        #region Properties Einwirkungen

        /// <summary>
        /// Load case lists. newValues fills only the first, with one case.
        /// </summary>
        private ObservableCollection<Einwirkungen> einwirkungenListe;
        private ObservableCollection<Einwirkungen> einwirkungenListeStat;

        /// <summary>
        /// Selected load case. Selecting one marks it active and sets the results visibility.
        /// </summary>
        private Einwirkungen selectedEinwirkungen;

        #endregion

        /// <summary>
        /// Raised by OnPropertyChanged for every notification in this class.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A plain property: it stores the value, then notifies, with no guard, so writing the same
        /// value again still raises PropertyChanged.
        /// </summary>
        public Aufzaehlung SelectedBemessungsverfahren
        {
            get { return selectedBemessungsverfahren; }
            set { selectedBemessungsverfahren = value; OnPropertyChanged(nameof(SelectedBemessungsverfahren)); }
        }

        /// <summary>
        /// The filter properties from here down to PropFibresAnkerListe all follow the same plain
        /// store-and-notify pattern.
        /// </summary>
        public bool AlleEigenschaftenListe
        {
            get { return alleEigenschaftenListe; }
            set { alleEigenschaftenListe = value; OnPropertyChanged(nameof(AlleEigenschaftenListe)); }
        }

        public bool ChemieAnkerListe
        {
            get { return chemieAnkerListe; }
            set { chemieAnkerListe = value; OnPropertyChanged(nameof(ChemieAnkerListe)); }
        }

        public bool MechanischeAnkerListe
        {
            get { return mechanischeAnkerListe; }
            set { mechanischeAnkerListe = value; OnPropertyChanged(nameof(MechanischeAnkerListe)); }
        }

        public bool VorsteckAnkerListe
        {
            get { return vorsteckAnkerListe; }
            set { vorsteckAnkerListe = value; OnPropertyChanged(nameof(VorsteckAnkerListe)); }
        }

        public bool DurchsteckAnkerListe
        {
            get { return durchsteckAnkerListe; }
            set { durchsteckAnkerListe = value; OnPropertyChanged(nameof(DurchsteckAnkerListe)); }
        }

        public bool AussenGewindeAnkerListe
        {
            get { return aussenGewindeAnkerListe; }
            set { aussenGewindeAnkerListe = value; OnPropertyChanged(nameof(AussenGewindeAnkerListe)); }
        }

        public bool InnenGewindeAnkerListe
        {
            get { return innenGewindeAnkerListe; }
            set { innenGewindeAnkerListe = value; OnPropertyChanged(nameof(InnenGewindeAnkerListe)); }
        }

        public bool OhneGewindeAnkerListe
        {
            get { return ohneGewindeAnkerListe; }
            set { ohneGewindeAnkerListe = value; OnPropertyChanged(nameof(OhneGewindeAnkerListe)); }
        }

        public bool BolzenkopfAnkerListe
        {
            get { return bolzenkopfAnkerListe; }
            set { bolzenkopfAnkerListe = value; OnPropertyChanged(nameof(BolzenkopfAnkerListe)); }
        }

        public bool SchraubenkopfAnkerListe
        {
            get { return schraubenkopfAnkerListe; }
            set { schraubenkopfAnkerListe = value; OnPropertyChanged(nameof(SchraubenkopfAnkerListe)); }
        }

        public bool SenkkopfAnkerListe
        {
            get { return senkkopfAnkerListe; }
            set { senkkopfAnkerListe = value; OnPropertyChanged(nameof(SenkkopfAnkerListe)); }
        }

        public bool PropGerissenAnkerListe
        {
            get { return propGerissenAnkerListe; }
            set { propGerissenAnkerListe = value; OnPropertyChanged(nameof(PropGerissenAnkerListe)); }
        }

        public bool PropUngerissenAnkerListe
        {
            get { return propUngerissenAnkerListe; }
            set { propUngerissenAnkerListe = value; OnPropertyChanged(nameof(PropUngerissenAnkerListe)); }
        }

        public bool PropSeismicAnkerListe
        {
            get { return propSeismicAnkerListe; }
            set { propSeismicAnkerListe = value; OnPropertyChanged(nameof(PropSeismicAnkerListe)); }
        }

        public bool PropBrandAnkerListe
        {
            get { return propBrandAnkerListe; }
            set { propBrandAnkerListe = value; OnPropertyChanged(nameof(PropBrandAnkerListe)); }
        }

        public bool PropMehrfachAnkerListe
        {
            get { return propMehrfachAnkerListe; }
            set { propMehrfachAnkerListe = value; OnPropertyChanged(nameof(PropMehrfachAnkerListe)); }
        }

        public bool PropDynamicAnkerListe
        {
            get { return propDynamicAnkerListe; }
            set { propDynamicAnkerListe = value; OnPropertyChanged(nameof(PropDynamicAnkerListe)); }
        }

        public bool PropFibresAnkerListe
        {
            get { return propFibresAnkerListe; }
            set { propFibresAnkerListe = value; OnPropertyChanged(nameof(PropFibresAnkerListe)); }
        }

        /// <summary>
        /// Replacing the anchor list notifies, but the selected type is not changed with it.
        /// </summary>
        public ObservableCollection<AnkerListe> AnkerListe
        {
            get { return ankerListe; }
            set { ankerListe = value; OnPropertyChanged(nameof(AnkerListe)); }
        }
        /// <summary>
        /// Selecting a type here does not refresh the grade, strength, head or dimension lists.
        /// Only newValues chains them.
        /// </summary>
        public AnkerListe SelectedAnchorType
        {
            get { return selectedAnchorType; }
            set { selectedAnchorType = value; OnPropertyChanged(nameof(SelectedAnchorType)); }
        }

        public ObservableCollection<Stahlsorte> AnchorStahlSorten
        {
            get { return anchorStahlSorten; }
            set { anchorStahlSorten = value; OnPropertyChanged(nameof(AnchorStahlSorten)); }
        }
        /// <summary>
        /// Selecting a grade does not reload strengths, head forms or dimensions in this class.
        /// </summary>
        public Stahlsorte SelectedAnchorMaterial
        {
            get { return selectedAnchorMaterial; }
            set { selectedAnchorMaterial = value; OnPropertyChanged(nameof(SelectedAnchorMaterial)); }
        }

        public ObservableCollection<Stahlfestigkeiten> AnchorStahlfestigkeiten
        {
            get { return anchorStahlfestigkeiten; }
            set { anchorStahlfestigkeiten = value; OnPropertyChanged(nameof(AnchorStahlfestigkeiten)); }
        }
        public Stahlfestigkeiten SelectedAnchorStrength
        {
            get { return selectedAnchorStrength; }
            set { selectedAnchorStrength = value; OnPropertyChanged(nameof(SelectedAnchorStrength)); }
        }

        public ObservableCollection<Ankerstange> VersionAnkerstange
        {
            get { return versionAnkerstange; }
            set { versionAnkerstange = value; OnPropertyChanged(nameof(VersionAnkerstange)); }
        }
        public Ankerstange SelectedAnkerstange
        {
            get { return selectedAnkerstange; }
            set { selectedAnkerstange = value; OnPropertyChanged(nameof(SelectedAnkerstange)); }
        }

        public ObservableCollection<Kopfform> AnchorKopfformen
        {
            get { return anchorKopfformen; }
            set { anchorKopfformen = value; OnPropertyChanged(nameof(AnchorKopfformen)); }
        }
        public Kopfform SelectedKopfform
        {
            get { return selectedKopfform; }
            set { selectedKopfform = value; OnPropertyChanged(nameof(SelectedKopfform)); }
        }

        /// <summary>
        /// Plain collection property. Unlike Ankerplattenmaterialien and Profildimensionen, it does
        /// not reset its selection.
        /// </summary>
        public ObservableCollection<AnkerDimensionen> Ankerdimensionen
        {
            get { return ankerdimensionen; }
            set { ankerdimensionen = value; OnPropertyChanged(nameof(Ankerdimensionen)); }
        }
        public AnkerDimensionen SelectedAnchorDimension
        {
            get { return selectedAnchorDimension; }
            set { selectedAnchorDimension = value; OnPropertyChanged(nameof(SelectedAnchorDimension)); }
        }

        public bool HefOptimiertChecked
        {
            get { return hefOptimiertChecked; }
            set { hefOptimiertChecked = value; OnPropertyChanged(nameof(HefOptimiertChecked)); }
        }

        public bool HefUserChecked
        {
            get { return hefUserChecked; }
            set { hefUserChecked = value; OnPropertyChanged(nameof(HefUserChecked)); }
        }

        /// <summary>
        /// No floor applies, so 0 or negative depths are stored as typed.
        /// </summary>
        public double HefText
        {
            get { return hefText; }
            set { hefText = value; OnPropertyChanged(nameof(HefText)); }
        }

        public Aufzaehlung SelectedFasern
        {
            get { return selectedFasern; }
            set { selectedFasern = value; OnPropertyChanged(nameof(SelectedFasern)); }
        }

        public Aufzaehlung SelectedBetonZustand
        {
            get { return selectedBetonZustand; }
            set { selectedBetonZustand = value; OnPropertyChanged(nameof(SelectedBetonZustand)); }
        }

        public Aufzaehlung SelectedBetonfestigkeit
        {
            get { return selectedBetonfestigkeit; }
            set
            {
                // The field is written first because the switch reads the new Id back through the
                // getter. A null value throws there.
                selectedBetonfestigkeit = value;
                // The box is disabled first, so every case except default leaves it off.
                MainWindow.sharedMainWindow.mainViewModel.FckTextBoxEnabled = false;
                // Each Id without a case falls into default. There the manual strength box is
                // enabled and Fck is taken from FckTextboxText. For listed Ids the box stays
                // disabled, as set just above.
                switch (SelectedBetonfestigkeit.Id)
                {
                    // Example: Id 3 sets Fck 25 and Fckcube 30 through their setters, and each
                    // raises its own notification.
                    case 0:
                        Fck = 12;
                        Fckcube = 15;
                        break;
                    case 1:
                        Fck = 16;
                        Fckcube = 20;
                        break;
                    case 2:
                        Fck = 20;
                        Fckcube = 25;
                        break;
                    case 3:
                        Fck = 25;
                        Fckcube = 30;
                        break;
                    case 4:
                        Fck = 30;
                        Fckcube = 37;
                        break;
                    case 5:
                        Fck = 35;
                        Fckcube = 45;
                        break;
                    case 6:
                        Fck = 40;
                        Fckcube = 50;
                        break;
                    case 7:
                        Fck = 45;
                        Fckcube = 55;
                        break;
                    case 8:
                        Fck = 50;
                        Fckcube = 60;
                        break;
                    // Ids 10 to 14 cover the higher classes, from 55/67 up to 90/105.
                    case 10:
                        Fck = 55;
                        Fckcube = 67;
                        break;
                    case 11:
                        Fck = 60;
                        Fckcube = 75;
                        break;
                    case 12:
                        Fck = 70;
                        Fckcube = 85;
                        break;
                    case 13:
                        Fck = 80;
                        Fckcube = 95;
                        break;
                    case 14:
                        Fck = 90;
                        Fckcube = 105;
                        break;
                    // This path sets only Fck, from the already clamped manual value. Fckcube is
                    // not written here.
                    default:
                        MainWindow.sharedMainWindow.mainViewModel.FckTextBoxEnabled = true;
                        Fck = FckTextboxText;
                        break;
                }
                // When condition 6223 is active, mortar strength is never below 30. Fck 25 gives
                // 30, and Fck 45 gives 45. The value is pushed to the main view model as well.
                if(Bedingung6223Checked)
                {
                    MoertelFestigkeitText = Math.Max(30, Fck);
                    MainWindow.sharedMainWindow.mainViewModel.MoertelFestigkeit = MoertelFestigkeitText;
                }
                // Notification comes last, after Fck, Fckcube and the mortar value, so listeners
                // read the finished set.
                OnPropertyChanged(nameof(SelectedBetonfestigkeit));
            }
        }

        /// <summary>
        /// Setting this always overwrites Fck, Fckcube and, under condition 6223, mortar strength,
        /// whichever class is selected.
        /// </summary>
        public double FckTextboxText
        {
            get { return fckTextboxText; }
            set
            {
                // The upper bound comes from the selected anchor and the lower bound is 20.
                // Math.Max runs last, so 20 wins even if Av_fckMax is below 20. With Av_fckMax 50,
                // an input of 70 gives 50 and an input of 12 gives 20.
                fckTextboxText = Math.Max(20, Math.Min(value, MainWindow.sharedMainWindow.mainViewModel.SelectedAnchor.Av_fckMax));
                // Going through the Fck setter makes bound displays refresh. It also overrides any
                // value taken from the class table.
                Fck = fckTextboxText;
                // For free input, the cube strength is taken as 1.25 times the cylinder strength,
                // e.g. Fck 40 gives Fckcube 50.
                Fckcube = 1.25 * Fck;
                // The same rule as for the class selection keeps mortar strength in step with a
                // manually typed Fck.
                if(Bedingung6223Checked)
                {
                    MoertelFestigkeitText = Math.Max(30, Fck);
                    MainWindow.sharedMainWindow.mainViewModel.MoertelFestigkeit = MoertelFestigkeitText;
                }
                // Raised after clamping, so listeners read the stored value, for example 50 rather
                // than a typed 70.
                OnPropertyChanged(nameof(FckTextboxText));
            }
        }

        /// <summary>
        /// Plain properties. The class table and the clamping live in the two setters above.
        /// </summary>
        public double Fck
        {
            get { return fck; }
            set { fck = value; OnPropertyChanged(nameof(Fck)); }
        }

        public double Fckcube
        {
            get { return fckcube; }
            set { fckcube = value; OnPropertyChanged(nameof(Fckcube)); }
        }

        public double RandCxPlusText
        {
            get { return randCxPlusText; }
            set
            {
                // Example: -50 is stored as 0 and 120 as 120, and zero itself passes. The other
                // three edge setters apply the same floor.
                if (value < 0)
                {
                    randCxPlusText = 0;
                }
                else
                {
                    randCxPlusText = value;
                }
                OnPropertyChanged(nameof(RandCxPlusText));
            }
        }

        public double RandCxMinusText
        {
            get { return randCxMinusText; }
            set
            {
                if (value < 0)
                {
                    randCxMinusText = 0;
                }
                else
                {
                    randCxMinusText = value;
                }
                OnPropertyChanged(nameof(RandCxMinusText));
            }
        }

        public double RandCyPlusText
        {
            get { return randCyPlusText; }
            set
            {
                if (value < 0)
                {
                    randCyPlusText = 0;
                }
                else
                {
                    randCyPlusText = value;
                }
                OnPropertyChanged(nameof(RandCyPlusText));
            }
        }

        public double RandCyMinusText
        {
            get { return randCyMinusText; }
            set
            {
                if (value < 0)
                {
                    randCyMinusText = 0;
                }
                else
                {
                    randCyMinusText = value;
                }
                OnPropertyChanged(nameof(RandCyMinusText));
            }
        }

        public int AnzahlRaender
        {
            get { return anzahlRaender; }
            set { anzahlRaender = value; OnPropertyChanged(nameof(AnzahlRaender)); }
        }

        public bool RandAlleChecked
        {
            get { return randAlleChecked; }
            set { randAlleChecked = value; OnPropertyChanged(nameof(RandAlleChecked)); }
        }

        public bool RandObenChecked
        {
            get { return randObenChecked; }
            set { randObenChecked = value; OnPropertyChanged(nameof(RandObenChecked)); }
        }

        public bool RandLinksChecked
        {
            get { return randLinksChecked; }
            set { randLinksChecked = value; OnPropertyChanged(nameof(RandLinksChecked)); }
        }

        public bool RandRechtsChecked
        {
            get { return randRechtsChecked; }
            set { randRechtsChecked = value;OnPropertyChanged(nameof(RandRechtsChecked)); }
        }

        public bool RandUntenChecked
        {
            get { return randUntenChecked; }
            set { randUntenChecked = value; OnPropertyChanged(nameof(RandUntenChecked)); }
        }

        public double DickehText
        {
            get { return dickehText; }
            set
            {
                // Zero thickness is accepted. Only negative values are raised to 0.
                if (value < 0)
                {
                    dickehText = 0;
                }
                else
                {
                    dickehText = value;
                }
                OnPropertyChanged(nameof(DickehText));
            }
        }

        public double KurzzeitText
        {
            get { return kurzzeitText; }
            set { kurzzeitText = value; OnPropertyChanged(nameof(KurzzeitText)); }
        }

        public double LangzeitText
        {
            get { return langzeitText; }
            set { langzeitText = value; OnPropertyChanged(nameof(LangzeitText)); }
        }

        public Aufzaehlung SelectedBohrverfahren
        {
            get { return selectedBohrverfahren; }
            set
            {
                // The mapping below works like this: Id 1 gives Bohrertyp 2, Id 2 gives 1, and
                // every other Id, including 0, gives 0. A null value throws when Id is read.
                selectedBohrverfahren = value;
                // Bohrertyp counts as the checks and approvals read it: 0 hammer drilling, 1 diamond drilling, 2 suction drilling without cleaning.
                sharedMainWindow.mainViewModel.Bohrertyp = value.Id == 1 ? 2 : value.Id == 2 ? 1 : 0;
                OnPropertyChanged(nameof(SelectedBohrverfahren));
            }
        }

        public Aufzaehlung SelectedBohrlochart
        {
            get { return selectedBohrlochart; }
            set { selectedBohrlochart = value; OnPropertyChanged(nameof(SelectedBohrlochart)); }
        }

        public Aufzaehlung SelectedMontageart
        {
            get { return selectedMontageart; }
            set { selectedMontageart = value; OnPropertyChanged(nameof(SelectedMontageart)); }
        }

        public Aufzaehlung SelectedSpaltbewehrung
        {
            get { return selectedSpaltbewehrung; }
            set { selectedSpaltbewehrung = value; OnPropertyChanged(nameof(SelectedSpaltbewehrung)); }
        }

        public Aufzaehlung SelectedRandbewehrung
        {
            get { return selectedRandbewehrung; }
            set
            {
                // The field is set first. A null value throws at the Id check that follows.
                selectedRandbewehrung = value;
                // Only reinforcement Id 2 shows the concrete cover input.
                if (selectedRandbewehrung.Id == 2)
                {
                    // Example: Id 2 shows the cover box, while Id 0 or 1 collapses it.
                    // BetondeckungText keeps its value while the box is hidden.
                    MainWindow.sharedMainWindow.mainViewModel.BetondeckungVisible = Visibility.Visible;
                }
                else
                {
                    MainWindow.sharedMainWindow.mainViewModel.BetondeckungVisible = Visibility.Collapsed;
                }
                OnPropertyChanged(nameof(SelectedRandbewehrung));
            }
        }

        public Aufzaehlung SelectedFlaechenbewehrung
        {
            get { return selectedFlaechenbewehrung; }
            set { selectedFlaechenbewehrung = value; OnPropertyChanged(nameof(SelectedFlaechenbewehrung));  }
        }

        public double BetondeckungText
        {
            get { return betondeckungText; }
            set
            {
                // Cover is never below 15, so 10 becomes 15.
                if (value < 15)
                {
                    betondeckungText = 15;
                }
                else
                {
                    betondeckungText = value;
                }
                OnPropertyChanged(nameof(BetondeckungText));
            }
        }

        //Geländefähige DataList Anwendungsfall
        public ListGelAnwendung AnwendungsfallDataListSelectedItem
        {
            get { return _anwendungsfallDataListSelectedItem; }
            set
            {
                // The reference comparison skips the notification and the action when the same
                // item is set again.
                if (_anwendungsfallDataListSelectedItem == value) return;
                // The field and the notification come before the action, so anything the action
                // reads from this property already sees the new item.
                _anwendungsfallDataListSelectedItem = value;
                OnPropertyChanged(nameof(AnwendungsfallDataListSelectedItem));

                // The configuration action runs only when State is an Anwendungstyp. A null item
                // or another state type only updates the selection.
                if (value?.State is Statics.Anwendungstyp)
                {
                    // The is test above guarantees that this cast succeeds.
                    var state = (Statics.Anwendungstyp)value.State;
                    new GelaenderConfigAction().Execute(state);
                }
            }
        }

        //Geländefähige DataList GeometrieAnkergrund sowie Befestigungsvarianten
        public ListGelAnwendung GeometrieAnkergrundDataListSelectedItem
        {
            get { return _geometrieAnkergrundDataListSelectedItem; }
            set
            {
                // Reference comparison: re-setting the same instance returns before notifying or
                // running the action.
                if (_geometrieAnkergrundDataListSelectedItem == value) return;
                _geometrieAnkergrundDataListSelectedItem = value;
                OnPropertyChanged(nameof(GeometrieAnkergrundDataListSelectedItem));

                // Only a Geometrietyp state triggers the railing configuration. Other states just
                // store the selection.
                if (value?.State is Statics.Geometrietyp)
                {
                    var state = (Statics.Geometrietyp)value.State;
                    new GelaenderConfigAction().Execute(state);
                }
            }
        }

        public ListGelAnwendung BefestigungsvariantenDataListSelectedItem
        {
            get { return _befestigungsvariantenDataListSelectedItem; }
            set
            {
                // Stores and notifies only. Unlike the two selections above, no configuration
                // action runs.
                if (_befestigungsvariantenDataListSelectedItem == value) return;
                _befestigungsvariantenDataListSelectedItem = value;
                OnPropertyChanged(nameof(BefestigungsvariantenDataListSelectedItem));
            }
        }

        //Geländefähige DataList Durchlauffaktoren
        public ListGelAnwendung DurchlauffaktorDataListSelectedItem
        {
            get { return _durchlauffaktorDataListSelectedItem; }
            set
            {
                // Same reference guard as the other list selections, with no action attached.
                if (_durchlauffaktorDataListSelectedItem == value) return;
                _durchlauffaktorDataListSelectedItem = value;
                OnPropertyChanged(nameof(DurchlauffaktorDataListSelectedItem));
            }
        }

        public AnkerPlatte SelectedAnkerPlatte
        {
            get { return selectedAnkerPlatte; }
            set
            {
                // Changing the form alone does not recompute the radius or move anchors. That
                // happens on the next accepted DimxText or DimyText write.
                selectedAnkerPlatte = value;
                OnPropertyChanged(nameof(SelectedAnkerPlatte));
            }
        }

        public bool StarreAPChecked
        {
            get { return starreAPChecked; }
            set
            {
                // The guard suppresses notifications when the same value is set again, which keeps
                // radio-button bindings from looping.
                if(value != starreAPChecked)
                {
                    starreAPChecked = value;
                    OnPropertyChanged(nameof(StarreAPChecked));
                }
                
            }
        }

        public bool ElastAPChecked
        {
            get { return elastAPChecked; }
            set
            {
                // Only a real change runs the side effects, so setting true again does not uncheck
                // the stress check a second time.
                if(value != elastAPChecked)
                {
                    elastAPChecked = value;
                    // The stress check flags are updated before this flag notifies.
                    if (elastAPChecked)
                    {
                        // An elastic plate switches the stress check off and locks it. Leaving
                        // elastic only unlocks it and leaves the check unchecked.
                        SpannungsnachweisChecked = false;
                        SpannungsNWEnabled = false;
                    }
                    else
                    {
                        SpannungsNWEnabled = true;
                    }
                    OnPropertyChanged(nameof(ElastAPChecked));
                }
                
            }
        }

        /// <summary>
        /// Plain setter. ElastAPChecked forces it to false and locks it through SpannungsNWEnabled.
        /// </summary>
        public bool SpannungsnachweisChecked
        {
            get { return spannungsnachweisChecked; }
            set { spannungsnachweisChecked = value; OnPropertyChanged(nameof(SpannungsnachweisChecked)); }
        }

        public bool SpannungsNWEnabled
        {
            get { return spannungsNWEnabled; }
            set { spannungsNWEnabled = value; OnPropertyChanged(nameof(SpannungsNWEnabled)); }
        }

        public double User_phi
        {
            get { return user_phi; }
            set
            {
                // The user phi is never below 0.1, so 0.05 becomes 0.1.
                if (value < 0.1)
                {
                    user_phi = 0.1;
                }
                else
                {
                    user_phi = value;
                }
                OnPropertyChanged(nameof(User_phi));
            }
        }

        public bool PhiUserChecked
        {
            get { return phiUserChecked; }
            set { phiUserChecked = value; OnPropertyChanged(nameof(PhiUserChecked)); }
        }

        public AnkerGruppe SelectedAnkerGruppe
        {
            get { return selectedAnkerGruppe; }
            set { selectedAnkerGruppe = value; OnPropertyChanged(nameof(SelectedAnkerGruppe)); }
        }

        public double DimxText
        {
            get { return dimxText; }
            set
            {
                // The guard compares the raw input with the stored value. A negative input
                // therefore always differs from a stored 0, and it is clamped and processed again.
                if(value != dimxText)
                {
                    if (value < 0)
                    {
                        dimxText = 0;
                    }
                    else
                    {
                        dimxText = value;
                    }
                    // The radius always follows the x dimension, so x = 230 gives radius 115. For
                    // plate form 20000, DimyText is set to the same diameter. The inequality guard
                    // in both setters stops the x and y setters from calling each other endlessly.
                    SelectedAnkerPlatte.PlattenRadius = this.dimxText / 2.0;
                    if (SelectedAnkerPlatte.Id == 20000)
                    {
                        // Trace for form 20000 with x set to 300: the radius becomes 150. DimyText
                        // 300 then stores y, sets radius 150 and calls DimxText 300, which now
                        // equals the field and returns. Next y repositions and notifies, and then
                        // x repositions and notifies.
                        DimyText = SelectedAnkerPlatte.PlattenRadius * 2.0;
                    }
                    // For plate form 60000, a change in x also re-runs the y positioning, because
                    // that form's radius depends on x.
                    if (SelectedAnkerPlatte.Id == 60000)
                    {
                        new AnkerPosAction().Execute("y");
                    }

                    // Anchors are repositioned in x after every accepted change, and
                    // PropertyChanged is raised only after that.
                    new AnkerPosAction().Execute("x");
                    OnPropertyChanged(nameof(DimxText));
                }
                
            }
        }

        public double DimyText
        {
            get { return dimyText; }
            set
            {
                if(value != dimyText)
                {
                    if (value < 0)
                    {
                        dimyText = 0;
                    }
                    else
                    {
                        dimyText = value;
                    }
                    // For plate form 20000, y drives the radius and mirrors it back to x. For form
                    // 60000, the radius stays tied to x, so only x changes its size.
                    if (SelectedAnkerPlatte.Id == 20000)
                    {
                        SelectedAnkerPlatte.PlattenRadius = this.dimyText / 2.0;
                        // Trace with y set to 200: the radius becomes 100. DimxText 200 then
                        // stores x, keeps radius 100, finds DimyText 200 unchanged, repositions in
                        // x and notifies. Control then returns here for the y repositioning.
                        DimxText = SelectedAnkerPlatte.PlattenRadius * 2.0;
                    }
                    if (SelectedAnkerPlatte.Id == 60000)
                    {
                        // Example: y set to 400 with x at 230 keeps the radius at 115.
                        SelectedAnkerPlatte.PlattenRadius = dimxText / 2.0;
                    }
                    // Repositioning in y runs on every accepted change, whatever the plate form.
                    new AnkerPosAction().Execute("y");
                    OnPropertyChanged(nameof(DimyText));
                }
                
            }
        }

        public double DimtText
        {
            get { return dimtText; }
            set
            {
                dimtText = value;
                // The value is stored first and then raised to 3 unless the plate's Id is 30000.
                // So 2 becomes 3 for every other plate form, and stays 2 for form 30000.
                if(value < 3 && SelectedAnkerPlatte.Id != 30000)
                {
                    dimtText = 3;
                }
                OnPropertyChanged(nameof(DimtText));
            }
        }

        /// <summary>
        /// Replacing the collection notifies. Edits inside it raise only the collection's own
        /// CollectionChanged events.
        /// </summary>
        public ObservableCollection<double> Achsabstaende_sx
        {
            get { return achsabstaende_sx; }
            set { achsabstaende_sx = value; OnPropertyChanged(nameof(Achsabstaende_sx)); }
        }

        public ObservableCollection<double> Achsabstaende_sy
        {
            get { return achsabstaende_sy; }
            set { achsabstaende_sy = value; OnPropertyChanged(nameof(Achsabstaende_sy)); }
        }

        public int AnzAnker
        {
            get { return anzAnker; }
            set
            {
                // Only internal builds accept any anchor count. All others are capped at 36, so 40
                // becomes 36. Values below the cap, including zero or negative ones, pass through
                // unchanged.
                if (AppStatics.intern)
                {
                    anzAnker = value;
                }
                else
                {
                    anzAnker = Math.Min(36, value);
                }
                OnPropertyChanged(nameof(AnzAnker));
            }
        }

        public double DurchmesserText
        {
            get { return durchmesserText; }
            set { durchmesserText = value; OnPropertyChanged(nameof(DurchmesserText)); }
        }

        public double WinkelUser
        {
            get { return winkelUser; }
            set { winkelUser = value; OnPropertyChanged(nameof(WinkelUser)); }
        }

        public int SelectedAnkeranordnung
        {
            get { return selectedAnkeranordnung; }
            set
            {
                selectedAnkeranordnung = value;
                // The three position flags are kept mutually exclusive. An index other than 0, 1
                // or 2 is stored but leaves the flags as they were.
                switch (selectedAnkeranordnung)
                {
                    // Each flag setter has an equality guard, so only the flags that actually
                    // change raise notifications.
                    case 0: AnkerPosMittigChecked = true; AnkerSPmittigChecked = false; AnkerDezentralChecked = false; break;
                    case 1: AnkerPosMittigChecked = false; AnkerSPmittigChecked = true; AnkerDezentralChecked = false; break;
                    case 2: AnkerPosMittigChecked = false; AnkerSPmittigChecked = false; AnkerDezentralChecked = true; break;
                }
                OnPropertyChanged(nameof(SelectedAnkeranordnung));
            }
        }

        public bool AnkerPosMittigChecked
        {
            get { return ankerPosMittigChecked; }
            set
            {
                // Guarded setter: re-setting the same value raises nothing, which keeps radio
                // bindings from echoing.
                if(value != ankerPosMittigChecked)
                {
                    ankerPosMittigChecked = value;
                    OnPropertyChanged(nameof(AnkerPosMittigChecked));
                }
                
            }
        }

        public bool AnkerSPmittigChecked
        {
            get { return ankerSPmittigChecked; }
            set
            {
                if (value != ankerSPmittigChecked)
                {
                    ankerSPmittigChecked = value;
                    OnPropertyChanged(nameof(AnkerSPmittigChecked));
                }
            }
        }

        public bool AnkerDezentralChecked
        {
            get { return ankerDezentralChecked; }
            set
            {
                if (value != ankerDezentralChecked)
                {
                    ankerDezentralChecked = value;
                    OnPropertyChanged(nameof(AnkerDezentralChecked));
                }
            }
        }

        public double Rand_lxNegText
        {
            get { return rand_lxNegText; }
            set
            {
                if (value != rand_lxNegText)
                {
                    this.rand_lxNegText = value;                    
                    // The Randlx_auto flag alternates on each accepted write. The first write
                    // fixes this side, frees the opposite side, switches the arrangement to
                    // decentral (2) and repositions in x. A write that arrives while the flag is
                    // set only clears it, so it starts no second repositioning.
                    if (!MainWindow.sharedMainWindow.mainViewModel.Randlx_auto)
                    {
                        MainWindow.sharedMainWindow.mainViewModel.Randlx_auto = true;
                        MainWindow.sharedMainWindow.mainViewModel.Rand_lxNegFixed = true;
                        MainWindow.sharedMainWindow.mainViewModel.Rand_lxPosFixed = false;                        
                        // This goes through mainViewModel.InputViewModel, not this. Index 2
                        // switches the decentral flag on and the other two off.
                        MainWindow.sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 2;
                        new AnkerPosAction().Execute("x");
                    }
                    else
                    {
                        MainWindow.sharedMainWindow.mainViewModel.Randlx_auto = false;
                    }
                    OnPropertyChanged(nameof(Rand_lxNegText));
                }
                else
                {
                    // An unchanged value also clears Randlx_auto, so the next real edit is handled
                    // as a fresh user edit.
                    MainWindow.sharedMainWindow.mainViewModel.Randlx_auto = false;
                }
            }
        }

        public double Rand_lxPosText
        {
            get { return rand_lxPosText; }
            set
            {
                if(value != rand_lxPosText)
                {
                    rand_lxPosText = value;                    
                    // This mirrors Rand_lxNegText with the fixed sides swapped. The positive side
                    // is held and the negative side is left free for the positioning.
                    if (!MainWindow.sharedMainWindow.mainViewModel.Randlx_auto)
                    {
                        // Same sequence as the negative side: the decentral arrangement is
                        // selected before positioning runs.
                        MainWindow.sharedMainWindow.mainViewModel.Randlx_auto = true;
                        MainWindow.sharedMainWindow.mainViewModel.Rand_lxPosFixed = true;
                        MainWindow.sharedMainWindow.mainViewModel.Rand_lxNegFixed = false;
                        MainWindow.sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 2;
                        new AnkerPosAction().Execute("x");
                    }
                    else
                    {
                        MainWindow.sharedMainWindow.mainViewModel.Randlx_auto = false;
                    }
                    OnPropertyChanged(nameof(Rand_lxPosText));
                }
                else
                {
                    MainWindow.sharedMainWindow.mainViewModel.Randlx_auto = false;
                }
            }
        }

        public double Rand_lyPosText
        {
            get { return rand_lyPosText; }
            set
            {                
                if (value != rand_lyPosText)
                {
                    rand_lyPosText = value;
                    // This is the y counterpart to the x edge setters. It uses Randly_auto and
                    // repositions in y, fixing the positive y side.
                    if (!MainWindow.sharedMainWindow.mainViewModel.Randly_auto)
                    {
                        // Example: typing 40 here with Randly_auto false fixes the positive y
                        // side, frees the negative one and positions in y. A second 40 then takes
                        // the unchanged branch and clears the flag.
                        MainWindow.sharedMainWindow.mainViewModel.Randly_auto = true;
                        MainWindow.sharedMainWindow.mainViewModel.Rand_lyPosFixed = true;
                        MainWindow.sharedMainWindow.mainViewModel.Rand_lyNegFixed = false;
                        MainWindow.sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 2;
                        new AnkerPosAction().Execute("y");
                    }
                    else
                    {                       

                        MainWindow.sharedMainWindow.mainViewModel.Randly_auto = false;
                    }
                    OnPropertyChanged(nameof(Rand_lyPosText));
                }
                else
                {
                    MainWindow.sharedMainWindow.mainViewModel.Randly_auto = false;
                }
            }
        }

        public double Rand_lyNegText
        {
            get { return rand_lyNegText; }
            set
            {
                if (value != rand_lyNegText)
                {
                    rand_lyNegText = value;
                    // This is the y counterpart for the negative side. It fixes it and frees the
                    // positive side.
                    if (!MainWindow.sharedMainWindow.mainViewModel.Randly_auto)
                    {
                        // Mirror of Rand_lyPosText: the negative y side is fixed and the positive
                        // side freed before positioning in y.
                        MainWindow.sharedMainWindow.mainViewModel.Randly_auto = true;
                        MainWindow.sharedMainWindow.mainViewModel.Rand_lyNegFixed = true;
                        MainWindow.sharedMainWindow.mainViewModel.Rand_lyPosFixed = false;
                        MainWindow.sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 2;
                        new AnkerPosAction().Execute("y");
                    }
                    else
                    {
                        MainWindow.sharedMainWindow.mainViewModel.Randly_auto = false;
                    }
                    OnPropertyChanged(nameof(Rand_lyNegText));
                }
                else
                {
                    MainWindow.sharedMainWindow.mainViewModel.Randly_auto = false;
                }
            }
        }

        public bool DfUserChecked
        {
            get { return dfUserChecked; }
            set { dfUserChecked = value; OnPropertyChanged(nameof(DfUserChecked));}
        }

        public bool DfWaehlbarChecked
        {
            get { return dfWaehlbarChecked; }
            set { dfWaehlbarChecked = value; OnPropertyChanged(nameof(DfWaehlbarChecked));}
        }

        public bool DflUserChecked
        {
            get { return dflUserChecked; }
            set { dflUserChecked = value; OnPropertyChanged(nameof(DflUserChecked));}
        }

        public bool DflFestChecked
        {
            get { return dflFestChecked; }
            set { dflFestChecked = value; OnPropertyChanged(nameof(DflFestChecked));}
        }

        public double User_dfText
        {
            get { return user_dfText; }
            set 
            {
                // Negative widths become 0, while zero passes.
                if(value < 0)
                {
                    user_dfText = 0;
                }
                else
                {
                    user_dfText = value;
                }
                OnPropertyChanged(nameof(User_dfText));
            }
        }

        public double User_dflText
        {
            get { return user_dflText; }
            set 
            {
                if (value < 0)
                {
                    user_dflText = 0;
                }
                else
                {
                    user_dflText = value;
                }
                OnPropertyChanged(nameof(User_dflText));
            }
        }

        /// <summary>
        /// Unlike the other gap flags, this setter has no equality guard and notifies on every
        /// write.
        /// </summary>
        public bool GapFilled
        {
            get { return gapFilled; }
            set { gapFilled = value; OnPropertyChanged(nameof(GapFilled)); }
        }

        public bool GapRecChecked
        {
            get { return gapRecChecked; }
            set
            {
                // Equal writes return early, so radio-button round trips raise nothing.
                if (gapRecChecked == value)
                    return;
                gapRecChecked = value;
                OnPropertyChanged(nameof(GapRecChecked));
            }
        }

        public bool GapFilledChecked
        {
            get { return gapFilledChecked; }
            set
            {
                if (gapFilledChecked == value)
                    return;
                gapFilledChecked = value;
                OnPropertyChanged(nameof(GapFilledChecked));
            }
        }

        public bool GapNotFilledChecked
        {
            get { return gapNotFilledChecked; }
            set
            {
                if (gapNotFilledChecked == value)
                    return;
                gapNotFilledChecked = value;
                OnPropertyChanged(nameof(GapNotFilledChecked));
            }
        }

        public bool GapLLfilled
        {
            get { return gapLLfilled; }
            set
            {
                if (gapLLfilled == value)
                    return;
                gapLLfilled = value;
                OnPropertyChanged(nameof(GapLLfilled));
            }
        }

        /// <summary>
        /// The metal and non-metal flags are independent here. Neither setter clears the other.
        /// </summary>
        public bool MetallChecked
        {
            get { return metallChecked; }
            set { metallChecked = value; OnPropertyChanged(nameof(MetallChecked)); }
        }

        public bool NichtmetallChecked
        {
            get { return nichtmetallChecked; }
            set { nichtmetallChecked = value; OnPropertyChanged(nameof(NichtmetallChecked)); }
        }

        public Aufzaehlung SelectedTypAnbauteil
        {
            get { return selectedTypAnbauteil;}
            set { selectedTypAnbauteil = value; OnPropertyChanged(nameof(SelectedTypAnbauteil)); }
        }

        public ObservableCollection<AnkerplattenMaterial> Ankerplattenmaterialien
        {
            get {return ankerplattenmaterialien;}
            set
            {
                // Reference comparison: assigning the same collection instance keeps the current
                // selection.
                if(value != ankerplattenmaterialien)
                {
                    ankerplattenmaterialien = value;
                    // Replacing the list always resets the selection to its first entry. The
                    // SelectedAPStahlsorte setter reads Id, so the list must not be empty.
                    SelectedAPStahlsorte = ankerplattenmaterialien.FirstOrDefault();
                    // The list notification comes after the selection has been reset.
                    OnPropertyChanged(nameof(Ankerplattenmaterialien));
                }
                
            }
        }

        public AnkerplattenMaterial SelectedAPStahlsorte
        {
            get { return selectedAPStahlsorte; }
            set
            {
                // The field is set first. A null value throws at the Id check below.
                selectedAPStahlsorte = value;
                // Ids below 10 are catalogue materials. Their name, modulus and yield strength are
                // copied in, and the user-material fields are hidden. Higher Ids show the user
                // input and keep the current values.
                if(SelectedAPStahlsorte.Id < 10)
                {
                    MainWindow.sharedMainWindow.mainViewModel.UserMaterialNonVisible = Visibility.Visible;
                    MainWindow.sharedMainWindow.mainViewModel.UserMaterialVisible = Visibility.Collapsed;
                    // Name.ToString() requires a non-null name.
                    MaterialName = selectedAPStahlsorte.Name.ToString();
                    // These writes go through the guarded setters. A catalogue modulus of 0 or
                    // below would therefore be stored as 21000, and a yield strength of 0 or below
                    // as 225.
                    UserEModul = selectedAPStahlsorte.EModul;
                    UserStreckgrenze = selectedAPStahlsorte.Streckgrenze;
                }
                else
                {
                    // User materials leave MaterialName, modulus and yield strength at their
                    // previous values for the user to edit.
                    MainWindow.sharedMainWindow.mainViewModel.UserMaterialNonVisible = Visibility.Collapsed;
                    MainWindow.sharedMainWindow.mainViewModel.UserMaterialVisible = Visibility.Visible;
                }
                OnPropertyChanged(nameof(SelectedAPStahlsorte));
            }
        }

        public string MaterialName
        {
            get { return materialName; }
            set
            {
                materialName = value;
                OnPropertyChanged(nameof(MaterialName));
            }
        }

        public double GammaMText
        {
            get { return gammaMText; }
            set
            {
                // The partial factor is never below 1, so 0.9 becomes 1.
                if (value < 1)
                {
                    gammaMText = 1;
                }
                else
                {
                    gammaMText = value;
                }
                OnPropertyChanged(nameof(GammaMText));
            }
        }

        public bool ProfilConsiderChecked
        {
            get { return profilConsiderChecked; }
            set { profilConsiderChecked = value; OnPropertyChanged(nameof(ProfilConsiderChecked)); }
        }

        public double UserEModul
        {
            get { return userEModul; }
            set
            {
                // Equal values skip both the fallback and the notification.
                if(value != userEModul)
                {
                    if (value <= 0)
                    {
                        // A modulus of zero or below falls back to 21000 instead of being
                        // rejected.
                        userEModul = 21000;
                    }
                    else
                    {
                        userEModul = value;
                    }
                    OnPropertyChanged(nameof(UserEModul));
                }
                
            }
        }

        public double UserStreckgrenze
        {
            get { return userStreckgrenze; }
            set
            {
                if(value != userStreckgrenze)
                {
                    if (value <= 0)
                    {
                        // A yield strength of zero or below falls back to 225.
                        userStreckgrenze = 225;
                    }
                    else
                    {
                        userStreckgrenze = value;
                    }
                    OnPropertyChanged(nameof(UserStreckgrenze));
                }
                
            }
        }

        public Profilreihe SelectedProfilreihe
        {
            get { return selectedProfilreihe; }
            set { selectedProfilreihe = value; OnPropertyChanged(nameof(SelectedProfilreihe)); }
        }

        public ObservableCollection<ProfilDimensionen> Profildimensionen
        {
            get { return profildimensionen; }
            set
            {
                if(value != profildimensionen)
                {
                    profildimensionen = value;
                    // Replacing the dimension list resets the selection to its first entry, so no
                    // selection from the old series survives.
                    SelectedProfildimension = profildimensionen.FirstOrDefault();
                    // The selection is reset before the list notification, so
                    // SelectedProfildimension listeners are told first.
                    OnPropertyChanged(nameof(Profildimensionen));
                }
                
            }
        }

        public ProfilDimensionen SelectedProfildimension
        {
            get { return selectedProfildimension; }
            set { selectedProfildimension = value; OnPropertyChanged(nameof(SelectedProfildimension)); }
        }

        public bool ProfilUserChecked
        {
            get { return profilUserChecked; }
            set
            {
                profilUserChecked = value;
                // True shows the user profile fields and hides the standard ones, and false does
                // the reverse, so exactly one panel is visible.
                if (value)
                {
                    MainWindow.sharedMainWindow.mainViewModel.UserProfilVisibile = Visibility.Visible;
                    MainWindow.sharedMainWindow.mainViewModel.StandardProfilVisibile = Visibility.Collapsed;
                }
                else
                {
                    MainWindow.sharedMainWindow.mainViewModel.UserProfilVisibile = Visibility.Collapsed;
                    MainWindow.sharedMainWindow.mainViewModel.StandardProfilVisibile = Visibility.Visible;
                }
                OnPropertyChanged(nameof(ProfilUserChecked));
            }
        }

        public double WinkelProfilUser
        {
            get { return winkelProfilUser; }
            set { winkelProfilUser = value; OnPropertyChanged(nameof(WinkelProfilUser)); }
        }

        public double UserProfilhoehe
        {
            get { return userProfilhoehe; }
            set
            {
                if (value != userProfilhoehe)
                {
                    if (value <= 0)
                    {
                        // A height of zero or below is replaced by 10, not by 0.
                        userProfilhoehe = 10;
                    }
                    else
                    {
                        userProfilhoehe = value;
                    }
                    // Profile series 14000, 15000, 18000 and 19000 keep height equal to width.
                    // Each setter copies into the other, and the inequality guard ends the
                    // exchange after one round.
                    if (SelectedProfilreihe.Id == 14000 || SelectedProfilreihe.Id == 15000 || SelectedProfilreihe.Id == 18000
                        || SelectedProfilreihe.Id == 19000)
                    {
                        // Trace for series 19000 with height 120: width becomes 120, and its
                        // setter calls back with 120. That equals the stored height, so the call
                        // returns and the exchange ends.
                        UserProfilbreite = userProfilhoehe;
                    }
                    OnPropertyChanged(nameof(UserProfilhoehe));
                }
                
            }
        }

        public double UserProfilbreite
        {
            get { return userProfilbreite; }
            set
            {
                if(value != userProfilbreite)
                {
                    if (value <= 0)
                    {
                        // A width of zero or below is replaced by 10, and the same pairing rule
                        // applies for the square series.
                        userProfilbreite = 10;
                    }
                    else
                    {
                        userProfilbreite = value;
                    }
                    if (SelectedProfilreihe.Id == 14000 || SelectedProfilreihe.Id == 15000 || SelectedProfilreihe.Id == 18000
                        || SelectedProfilreihe.Id == 19000)
                    {
                        // Example: width -5 becomes 10, and for a square series the height is then
                        // set to 10 as well.
                        UserProfilhoehe = userProfilbreite;
                    }
                    OnPropertyChanged(nameof(UserProfilbreite));
                }
                
            }
        }

        public double UserProfilStegdicke
        {
            get { return userProfilStegdicke; }
            set
            {
                if(value != userProfilStegdicke)
                {
                    // Web and flange thicknesses are floored at 0, unlike height and width, which
                    // fall back to 10.
                    if (value < 0)
                    {
                        userProfilStegdicke = 0;
                    }
                    else
                    {
                        userProfilStegdicke = value;
                    }
                    OnPropertyChanged(nameof(UserProfilStegdicke));
                }
                
            }
        }

        public double UserProfilFlanschdicke
        {
            get { return userProfilFlanschdicke; }
            set
            {
                if(value != userProfilFlanschdicke)
                {
                    if (value < 0)
                    {
                        userProfilFlanschdicke = 0;
                    }
                    else
                    {
                        userProfilFlanschdicke = value;
                    }
                    OnPropertyChanged(nameof(UserProfilFlanschdicke));
                }
                
            }
        }

        public Aufzaehlung SelectedSeismLeistungskat
        {
            get { return selectedSeismLeistungskat; }
            set
            {
                selectedSeismLeistungskat = value;
                // C2 displacement input is offered only for category Ids above 1. Its maximum
                // field additionally needs a displacement Id above 0. Both flags are cleared
                // otherwise.
                if (selectedSeismLeistungskat.Id > 1)
                {
                    MainWindow.sharedMainWindow.mainViewModel.VerschiebungC2Enabled = true;
                    // Example: category Id 2 with displacement Id 0 enables C2 input but keeps its
                    // maximum disabled. The displacement selection must be non-null here.
                    if (selectedSeismVerschiebung.Id > 0)
                    {
                        MainWindow.sharedMainWindow.mainViewModel.VerschiebungC2MaxEnabled = true;
                    }
                    else
                    {
                        MainWindow.sharedMainWindow.mainViewModel.VerschiebungC2MaxEnabled = false;
                    }
                }
                else
                {
                    MainWindow.sharedMainWindow.mainViewModel.VerschiebungC2Enabled = false;
                    MainWindow.sharedMainWindow.mainViewModel.VerschiebungC2MaxEnabled = false;
                }
                OnPropertyChanged(nameof(SelectedSeismLeistungskat));
            }
        }

        public Aufzaehlung SelectedSeismVerschiebung
        {
            get { return selectedSeismVerschiebung; }
            set
            {
                selectedSeismVerschiebung = value;
                // The same rule as in SelectedSeismLeistungskat, evaluated from the displacement
                // side. Both selections must be non-null here.
                if (selectedSeismVerschiebung.Id > 0 && selectedSeismLeistungskat.Id > 1)
                {
                    MainWindow.sharedMainWindow.mainViewModel.VerschiebungC2MaxEnabled = true;
                }
                else
                {
                    // Example: displacement Id 1 with category Id 1 leaves the maximum disabled.
                    MainWindow.sharedMainWindow.mainViewModel.VerschiebungC2MaxEnabled = false;
                }
                OnPropertyChanged(nameof(SelectedSeismVerschiebung));
            }
        }

        public double DeltaNText
        {
            get { return deltaNText; }
            set
            {
                // Negative displacements become 0. The same floor applies to DeltaVText.
                if (value < 0)
                {
                    deltaNText = 0;
                }
                else
                {
                    deltaNText = value;
                }
                OnPropertyChanged(nameof(DeltaNText));
            }
        }

        public double DeltaVText
        {
            get { return deltaVText; }
            set
            {
                if (value < 0)
                {
                    deltaVText = 0;
                }
                else
                {
                    deltaVText = value;
                }
                OnPropertyChanged(nameof(DeltaVText));
            }
        }

        public Aufzaehlung SelectedFws
        {
            get { return selectedFws; }
            set { selectedFws = value; OnPropertyChanged(nameof(SelectedFws)); }
        }

        public Aufzaehlung SelectedBrandEinseitig
        {
            get { return selectedBrandEinseitig; }
            set { selectedBrandEinseitig = value; OnPropertyChanged(nameof(SelectedBrandEinseitig)); }
        }

        public int UserAnzahlLastwechsel
        {
            get { return userAnzahlLastwechsel; }
            set { userAnzahlLastwechsel = value; OnPropertyChanged(nameof(UserAnzahlLastwechsel));
            }
        }

        public bool LastZyklenEnabled
        {
            get { return lastZyklenEnabled; }
            set { lastZyklenEnabled = value; OnPropertyChanged(nameof(LastZyklenEnabled)); }
        }

        public bool LastZyklenBekanntChecked
        {
            get { return lastZyklenBekanntChecked; }
            set
            {
                // The field changes only on a real change, but the enabled flag and the
                // notification below run on every write.
                if(value != lastZyklenBekanntChecked)
                {
                    lastZyklenBekanntChecked = value;
                }
                // LastZyklenEnabled follows the known-cycles flag on every write, even an
                // unchanged one.
                if (lastZyklenBekanntChecked == true)
                {
                    LastZyklenEnabled = true;
                }
                else
                {
                    LastZyklenEnabled = false;
                }
                OnPropertyChanged(nameof(LastZyklenBekanntChecked));
            }
        }

        public bool LastZyklenUnbekanntChecked
        {
            get { return lastZyklenUnbekanntChecked; }
            set
            {
                // This setter never touches LastZyklenEnabled. Only the known-cycles setter does.
                if (value != lastZyklenUnbekanntChecked)
                {
                    lastZyklenUnbekanntChecked = value;
                }
                OnPropertyChanged(nameof(LastZyklenUnbekanntChecked));
            }
        }

        public Aufzaehlung SelectedRedundantLimit
        {
            get { return selectedRedundantLimit; }
            set
            {
                selectedRedundantLimit = value;
                // User limits for multiple fixing are editable only for Ids above 0.
                if(selectedRedundantLimit.Id > 0)
                {
                    // Example: Id 0 disables the user limits and Id 1 enables them. A null value
                    // throws at the Id check.
                    MainWindow.sharedMainWindow.mainViewModel.UserRedundantEnabled = true;
                }
                else
                {
                    MainWindow.sharedMainWindow.mainViewModel.UserRedundantEnabled = false;
                }
                OnPropertyChanged(nameof(SelectedRedundantLimit));
            }
        }

        public int UserAnzahln1Text
        {
            get { return userAnzahln1Text; }
            set
            {
                // The redundancy count n1 is never below 3, so 2 becomes 3.
                if(value < 3)
                {
                    userAnzahln1Text = 3;
                }
                else
                {
                    userAnzahln1Text = value;
                }
                OnPropertyChanged(nameof(UserAnzahln1Text));
            }
        }

        public double UserFedlimText
        {
            get { return userFedlimText; }
            set
            {
                // Negative limits become 0, while zero passes.
                if(value < 0)
                {
                    userFedlimText = 0;
                }
                else
                {
                    userFedlimText = value;
                }
                OnPropertyChanged(nameof(UserFedlimText));
            }
        }

        public double ExzentricXText
        {
            get { return exzentricXText; }
            set
            {
                // Guarded but unclamped: negative eccentricities are stored as typed.
                if(exzentricXText != value)
                {
                    exzentricXText = value;
                    OnPropertyChanged(nameof(ExzentricXText));
                }
            }
        }

        public double ExzentricYText
        {
            get { return exzentricYText; }
            set
            {
                if (exzentricYText != value)
                {
                    exzentricYText = value;
                    OnPropertyChanged(nameof(ExzentricYText));
                }
            }
        }

        public bool Jahre100ButtonChecked
        {
            get { return jahre100ButtonChecked; }
            set 
            {
                jahre100ButtonChecked = value;
                // The 100-year choice drives both radio flags. True gives 50 = false and 100 =
                // true, and false gives the reverse. Exactly one of them is always set.
                if(jahre100ButtonChecked == true)
                {
                    // Both radio flags are written through their guarded setters, so only a real
                    // change notifies.
                    Years50ButtonChecked = false;
                    Years100ButtonChecked = true;
                }
                else
                {
                    Years50ButtonChecked = true;
                    Years100ButtonChecked = false;
                }
                OnPropertyChanged(nameof(Jahre100ButtonChecked));
            }
        }

        public bool Years50ButtonChecked
        {
            get { return years50ButtonChecked; }
            set 
            {
                if (years50ButtonChecked == value)
                    return;
                years50ButtonChecked = value;
                OnPropertyChanged(nameof(Years50ButtonChecked));
            }
        }

        public bool Years100ButtonChecked
        {
            get { return years100ButtonChecked; }
            set 
            {
                if (years100ButtonChecked == value)
                    return;
                years100ButtonChecked = value;
                OnPropertyChanged(nameof(Years100ButtonChecked));
            }
        }

        //Geländefähige DataList Abstandsmontage
        //einer von beiden wird aufgerufen und ändert den State
        public ListAbstandsMontage AbstandsmontageSelectedItem
        {
            get { return abstandsmontageSelectedItem; }
            set
            {
                if (abstandsmontageSelectedItem == value) return;
                // The field is written before the action, so the action can read the new selection
                // through this property.
                abstandsmontageSelectedItem = value;
                // The action runs before PropertyChanged is raised, so listeners see the state
                // after the action.
                new AbstandsmontageAction().Execute("Selection");
                OnPropertyChanged(nameof(AbstandsmontageSelectedItem));
            }
        }

        public ListAbstandsMontage AbstandsmontageDataListSelectedItem
        {
            get { return abstandsmontageDataListSelectedItem; }
            set
            {
                if (abstandsmontageDataListSelectedItem == value) return;
                abstandsmontageDataListSelectedItem = value;
                // Both the metal list and the non-metal list feed one shared selection. Its setter
                // runs the spacing action once per actual change.
                AbstandsmontageSelectedItem = value;
                OnPropertyChanged(nameof(AbstandsmontageDataListSelectedItem));
            }
        }

        public ListAbstandsMontage AbstandsmontageNichtmetallDataListSelectedItem
        {
            get { return abstandsmontageNichtmetallDataListSelectedItem; }
            set
            {
                if (abstandsmontageNichtmetallDataListSelectedItem == value) return;
                abstandsmontageNichtmetallDataListSelectedItem = value;
                // Same path as the metal list. A null item is forwarded too, and it runs the
                // action when it differs from the current one.
                AbstandsmontageSelectedItem = value;
                OnPropertyChanged(nameof(AbstandsmontageNichtmetallDataListSelectedItem));
            }
        }

        public bool Bedingung6223Checked
        {
            get { return bedingung6223Checked; }
            set
            {
                // Toggling the flag does not recompute MoertelFestigkeitText. That happens on the
                // next strength change.
                bedingung6223Checked = value;
                OnPropertyChanged(nameof(Bedingung6223Checked));
            }
        }

        public double MoertelFestigkeitText
        {
            get { return moertelFestigkeitText; }
            set
            {
                // Stored as given. The floor of 30 is applied only by the strength setters.
                moertelFestigkeitText = value;
                OnPropertyChanged(nameof(MoertelFestigkeitText));
            }
        }

        public double AbstandEText
        {
            get { return abstandEText; }
            set
            {
                // Stored without limits.
                abstandEText = value;
                OnPropertyChanged(nameof(AbstandEText));
            }
        }
        public double AlphaText
        {
            get { return alphaText; }
            set
            {
                // Alpha is clamped to the range 1 to 2, so 2.5 gives 2 and 0.4 gives 1.
                alphaText = Math.Min(2, Math.Max(1, value));
                OnPropertyChanged(nameof(AlphaText));
            }
        }

        public ObservableCollection<Einwirkungen> EinwirkungenListe
        {
            get { return einwirkungenListe; }
            // Replacing the list does not change SelectedEinwirkungen.
            set { einwirkungenListe = value; OnPropertyChanged(nameof(EinwirkungenListe)); }
        }

        public ObservableCollection<Einwirkungen> EinwirkungenListeStat
        {
            get { return einwirkungenListeStat; }
            set { einwirkungenListeStat = value; OnPropertyChanged(nameof(EinwirkungenListeStat)); }
        }

        public Einwirkungen SelectedEinwirkungen
        {
            get { return selectedEinwirkungen; }
            // The chosen load case is marked active. The results panel is shown only if that case
            // has already been calculated, and a null selection leaves visibility untouched.
            set { selectedEinwirkungen = value; 
                if(selectedEinwirkungen != null)
                {
                    // Only the newly selected case is touched. Active on other cases is left as it
                    // was.
                    selectedEinwirkungen.Active = true;
                    if (!SelectedEinwirkungen.StatusBerechnung)
                    {
                        MainWindow.sharedMainWindow.mainViewModel.ErgebnisseVisible = Visibility.Collapsed;
                        MainWindow.sharedMainWindow.mainViewModel.ErgebnisseNotVisible = Visibility.Visible;
                    }
                    else
                    {
                        MainWindow.sharedMainWindow.mainViewModel.ErgebnisseVisible = Visibility.Visible;
                        MainWindow.sharedMainWindow.mainViewModel.ErgebnisseNotVisible = Visibility.Collapsed;
                    }
                }
                OnPropertyChanged(nameof(SelectedEinwirkungen)); }
        }

        /// <summary>
        /// All defaults come from newValues, which can be called again later to reset the inputs.
        /// </summary>
        public InputViewModel()
        {
            // The field initialisers above have already run when newValues starts.
            newValues();
        }
        /// <summary>
        /// Most defaults are written to backing fields, which skips the setters that reach
        /// MainWindow or run actions. The lines that use properties do trigger their setter logic.
        /// </summary>
        public void newValues()
        {
            //Bemessungsverfahren
            selectedBemessungsverfahren = AppStatics.BemessungsverfahrenDataList.ElementAt(0);

            //Ankerauswahlgrenzen
            #region Einstellungen Ankerauswahlgrenzen
            alleEigenschaftenListe = true;
            // The type, thread and head flags all start true, as does the master flag.
            chemieAnkerListe = true;
            mechanischeAnkerListe = true;
            vorsteckAnkerListe = true;
            durchsteckAnkerListe = true;
            aussenGewindeAnkerListe = true;
            innenGewindeAnkerListe = true;
            ohneGewindeAnkerListe = true;
            bolzenkopfAnkerListe = true;
            schraubenkopfAnkerListe = true;
            senkkopfAnkerListe = true;

            // Only the uncracked property starts enabled.
            propGerissenAnkerListe = false;
            propUngerissenAnkerListe = true;
            propBrandAnkerListe = false;
            propSeismicAnkerListe = false;
            propMehrfachAnkerListe = false;
            propDynamicAnkerListe = false;
            propFibresAnkerListe = false;
            #endregion Einstellungen Ankerauswahlgrenzen

            //Ankerauswahl
            #region Eigenschaften Ankerauswahl
            anchorStahlSorten = new ObservableCollection<Stahlsorte>();
            // Placeholder entries give the lists one item until the chosen anchor's collections
            // replace them a few lines down.
            anchorStahlSorten.Add(new Stahlsorte());
            anchorStahlfestigkeiten = new ObservableCollection<Stahlfestigkeiten>();
            anchorStahlfestigkeiten.Add(new Stahlfestigkeiten());
            // The default anchor Id is 21000, or 31000 when firma is 2. AppStatics.AnkerListe must
            // contain a non-internal entry with that Id, otherwise SelectedAnchorType is still
            // null at the next step.
            int change = 21000;
            // Example: firma 2 selects anchor Id 31000, and any other value keeps 21000.
            if (AppStatics.firma == 2)
            {
                change = 31000;
            }
            // The list is rebuilt on each call, so calling newValues again does not keep earlier
            // entries.
            ankerListe = new ObservableCollection<AnkerListe>();
            // The loop variable shadows the field. this.ankerListe is the collection being filled,
            // and the bare name is the catalogue item.
            foreach(AnkerListe ankerListe in AppStatics.AnkerListe)
            {
                // Internal anchors and Ids of 0 or below never enter the selectable list.
                if(!ankerListe.InternerAnker && ankerListe.AnkerID > 0)
                {
                    this.ankerListe.Add(ankerListe);
                    if(ankerListe.AnkerID == change)
                    {
                        // Last() is the item just added, so the selection is the same instance
                        // held in the new list.
                        selectedAnchorType = this.ankerListe.Last();
                    }
                }
            }
            // From here the setters run. The first steel grade is read on the next lines, so the
            // anchor's grade list must be non-empty.
            AnchorStahlSorten = SelectedAnchorType.StahlSorten;
            SelectedAnchorMaterial = AnchorStahlSorten.FirstOrDefault();
            AnchorStahlfestigkeiten = SelectedAnchorMaterial.Stahlfestigkeit;
            SelectedAnchorStrength = AnchorStahlfestigkeiten.FirstOrDefault();
            AnchorKopfformen = SelectedAnchorMaterial.Kopfform;
            SelectedKopfform = AnchorKopfformen.FirstOrDefault();
            // Rod versions start as an empty list, so SelectedAnkerstange is null.
            VersionAnkerstange = new ObservableCollection<Ankerstange>();
            SelectedAnkerstange = VersionAnkerstange.FirstOrDefault();
            Ankerdimensionen = SelectedAnchorMaterial.AnkerDimension;
            // Index 1 is used, so the first material needs at least two anchor dimensions.
            SelectedAnchorDimension = Ankerdimensionen[1];
            // Written as fields, so no notification is raised for the embedment depth modes.
            hefOptimiertChecked = true;
            hefUserChecked = false;

            #endregion Eigenschaften Ankerauswahl

            // Written as a field, so the switch that sets the position flags does not run.
            // ankerPosMittigChecked is set on its own further down.
            selectedAnkeranordnung = 0;

            //Eigenschaften Betonwerkstoffe
            #region Eigenschaften Betonwerkstoffe
            selectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(0);
            // Concrete defaults are written as fields, so the strength switch and the cover
            // visibility rule are not applied. The matching strengths are set by hand below.
            selectedFasern = AppStatics.FasernDataList.ElementAt(0);
            selectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(2);
            // These are the same strength pair that the switch assigns for Id 2 (20 / 25).
            fckTextboxText = 20;
            fck = 20;
            fckcube = 25;
            // All four edge distances start at 200, and the edge flags are cleared.
            randCxPlusText = 200;
            randCxMinusText = 200;
            randCyPlusText = 200;
            randCyMinusText = 200;
            randAlleChecked = false;
            anzahlRaender = 0;
            randUntenChecked = false;
            randObenChecked = false;
            randRechtsChecked = false;
            randLinksChecked = false;
            dickehText = 240;
            langzeitText = 50;
            kurzzeitText = 72;
            // Drilling selections are set as fields, so Bohrertyp on the main view model is not
            // written here.
            selectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
            selectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(0);
            selectedMontageart = AppStatics.MontageartDataList.ElementAt(1);
            selectedSpaltbewehrung = AppStatics.SpaltbewehrungDataList.ElementAt(0);
            selectedRandbewehrung = AppStatics.RandbewehrungDataList.ElementAt(0);
            selectedFlaechenbewehrung = AppStatics.FlaechenbewehrungDataList.ElementAt(0);
            betondeckungText = 20;

            #endregion

            //Ankerplatte
            #region Eigenschaften Ankerplatte
            //normale Ankerplatte wird als default ausgewählt
            selectedAnkerPlatte = AppStatics.AnkerplattenformDataList.ElementAt(1);

            //Ankergruppe
            selectedAnkerGruppe = AppStatics.AnkerGruppenListe.ElementAt(29);

            // The plate material is set through the field, so no visibility flags are touched. Its
            // name, modulus and yield strength are copied here directly.
            selectedAPStahlsorte = AppStatics.APStahlsorteDataList.ElementAt(0);
            // Copied by hand because the SelectedAPStahlsorte setter, which would copy them, is
            // bypassed.
            materialName = selectedAPStahlsorte.Name.ToString();
            userEModul = selectedAPStahlsorte.EModul;
            userStreckgrenze = selectedAPStahlsorte.Streckgrenze;
            // This goes through the setter, which applies the lower limit of 1.
            GammaMText = 1.35;

            // Rigid plate, with the stress check enabled but unchecked.
            starreAPChecked = true;
            spannungsNWEnabled = true;
            spannungsnachweisChecked = false;
            user_phi = 0.25;
            phiUserChecked = false;

            // Dimensions are set as fields, so no radius update and no anchor positioning run
            // during a reset.
            dimxText = 230;
            dimyText = 230;
            dimtText = 15;
            achsabstaende_sx = new ObservableCollection<double> { 0.0, 180.0 };
            achsabstaende_sy = new ObservableCollection<double> { 0.0, 180.0 };
            anzAnker = 8;
            durchmesserText = 150;
            winkelUser = 0;
            ankerPosMittigChecked = true;
            rand_lxNegText = 25;
            rand_lyPosText = 25;
            rand_lxPosText = 25;
            rand_lyNegText = 25;

            //Eigenschaften Fugenabstände

            dfUserChecked = false;
            // Gap-width defaults: choosable df and fixed dfl.
            dfWaehlbarChecked = true;
            dflUserChecked = false;
            dflFestChecked = true;

            // User widths of 9 and 15, written directly.
            user_dfText = 9;
            user_dflText = 15;

            // Gap flags are written directly, bypassing the equality guards.
            gapRecChecked = true;
            gapFilledChecked = false;
            gapNotFilledChecked = false;
            gapLLfilled = true;

            // Metal plate with the first attached-part type.
            metallChecked = true;
            nichtmetallChecked = false;
            selectedTypAnbauteil = AppStatics.AnbauteilDataList.ElementAt(0);

            // Fixed positions are used, so the series list needs at least 20 entries and the
            // chosen series at least 21 dimensions.
            selectedProfilreihe = AppStatics.ProfilreiheDataList.ElementAt(19);
            // Through the setter, a new series list resets SelectedProfildimension to its first
            // entry. The next line then overrides that with index 20.
            Profildimensionen = SelectedProfilreihe.ProfilDimensionen;
            SelectedProfildimension = Profildimensionen.ElementAt(20);
            WinkelProfilUser = 0;
            // Width is set before height. For the square series the height then overwrites the
            // width, so both end up equal to the catalogue height.
            UserProfilbreite = SelectedProfildimension.Breite;
            UserProfilhoehe = SelectedProfildimension.Hoehe;
            // The thicknesses pass through the 0 floors of their setters.
            UserProfilStegdicke = SelectedProfildimension.Stegdicke;
            UserProfilFlanschdicke = SelectedProfildimension.Flanschdicke;

            #endregion

            //Eigenschaften Seismik
            #region Eigenschaften Seismik
            selectedSeismLeistungskat = AppStatics.SeismLeistungskatDataList.ElementAt(0);
            // Seismic defaults are set as fields, so the C2 enabled flags on the main view model
            // are not changed.
            selectedSeismVerschiebung = AppStatics.SeismVerschiebungDataList.ElementAt(0);

            // Displacement defaults of 3 skip the setters' 0 floor.
            deltaNText = 3;
            deltaVText = 3;
            #endregion

            //Eigenschaften Feuer
            #region Eigenschaften Feuer
            selectedFws = AppStatics.FwsDataList.ElementAt(2);
            // Fire defaults: FwsDataList index 2 and the first one-sided entry.
            selectedBrandEinseitig = AppStatics.BrandEinseitigDataList.ElementAt(0);
            #endregion

            //Eigenschaften Dauerschwingung
            #region Eigenschaften Dauerschwingung
            userAnzahlLastwechsel = 10000000;
            // Written as a field, so LastZyklenEnabled is not updated here.
            lastZyklenUnbekanntChecked = true;
            #endregion

            //Eigenschaften Mehrfachbefestigung
            #region Eigenschaften Mehrfachbefestigung
            exzentricXText = 0;
            // The eccentricities start at 0.
            exzentricYText = 0;
            #endregion

            //Eigenschaften CloseRadioButtons
            #region Eigenschaften CloseRadioButtons
            jahre100ButtonChecked = false;
            // Setting jahre100 false and years50 true matches what the jahre100 setter itself
            // produces for false.
            years50ButtonChecked = true;
            #endregion

            //Eigenschaften Geländeoutput
            #region Eigenschaften Geländeoutput
            abstandsmontageSelectedItem = AppStatics.AbstandsmontageDataList.ElementAt(0);
            // Both list selections share the same item, so a later pick in either list differs
            // from it by reference and reaches the spacing action.
            abstandsmontageDataListSelectedItem = abstandsmontageSelectedItem;
            abstandsmontageNichtmetallDataListSelectedItem = abstandsmontageSelectedItem;

            // This goes through the setter. A changed item with an Anwendungstyp state runs the
            // railing configuration during construction.
            AnwendungsfallDataListSelectedItem = AppStatics.AnwendungsfallDataList.FirstOrDefault();

            #endregion

            //Eigenschaften Nachweisen
            #region Eigenschaften Nachweisen
            bedingung6223Checked = true;
            // Condition 6223 is on, with mortar strength 30 and alpha 1.
            moertelFestigkeitText = 30;
            alphaText = 1;
            #endregion

            //Eigenschaften Einwirkungen
            #region Eigenschaften Einwirkungen
            einwirkungenListe = new ObservableCollection<Einwirkungen>();
            // Every new input starts with a single load case, which is selected and marked active.
            EinwirkungenListe.Add(new Einwirkungen(0, 0, 0, 0, 0, 0, 0.5, 0, true, 0,0));
            // Written as a field, so the setter's results-visibility switch does not run.
            selectedEinwirkungen = EinwirkungenListe[0];

            // Redundancy defaults: the first limit entry, n1 of 4 and a limit of 3. All are
            // written as fields, so UserRedundantEnabled is not changed.
            selectedRedundantLimit = AppStatics.RedundanteLimitsDataList.ElementAt(0);
            userFedlimText = 3;
            userAnzahln1Text = 4;
            #endregion
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, but every setter here passes
        /// nameof explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The ?. call does nothing when no handler is attached. Handlers run synchronously, so
            // their work finishes before the setter continues.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
