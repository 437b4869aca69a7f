/*
 * Collects the inputs, intermediate values and utilization results of an anchor design check in
 * one object that WPF views can bind to. Every public property wraps a private field and raises
 * PropertyChanged with a hand-written name each time it is set, whether or not the value changed.
 * Status values are fractions, and their setters also build a percentage string; in many of them a
 * negative fraction is shown as "-". The constructor sets start values, Reset clears a used
 * instance and then repeats the constructor's assignments, and both read the fastener list through
 * sharedMainWindow.mainViewModel. The JsonIgnore attribute keeps the public field dyna_LF_Querzug
 * out of Json.NET output.
 */
using Newtonsoft.Json;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.Utils;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;

namespace SharedLib.ViewModels
{
    /// <summary>
    /// Holds the results of one design run for an anchor plate and its fasteners on concrete. Bound
    /// views are told of changes through PropertyChanged. Per-fastener arrays are sized to
    /// sharedMainWindow.mainViewModel.DuebelListe.Count when the object is built and again in
    /// Reset.
    /// </summary>
    public class ErgebnisViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The constructor never assigns this, so a new instance starts at the int default of 0,
        /// which is also the value Reset writes.
        /// </summary>
        private int lastfallID;
        /// <summary>
        /// Only "A" and an empty string are ever written in this class, and the empty string lasts
        /// only until later in the same Reset call.
        /// </summary>
        private string calcMethTyp;

        /// <summary>
        /// The constructor sets both load flags to false, and Reset does so twice; a true value can
        /// only come from a caller assigning the property.
        /// </summary>
        private bool zugkraefteVorhanden;
        private bool querkraefteVorhanden;

        /// <summary>
        /// The constructor and Reset zero MaxZuglast, SummeZuglast and their Stat counterparts.
        /// Reset does it twice, so each of these properties sends two notices per Reset.
        /// </summary>
        private double maxZuglast;
        private double summeZuglast;
        private double maxZuglastStat;
        private double summeZuglastStat;
        /// <summary>
        /// Unlike SummeZuglastStat, neither the constructor nor Reset writes this field, so after
        /// Reset it still holds the previous run's value.
        /// </summary>
        private double summeDrucklastStat;
        /// <summary>
        /// Two entries, presumably the x and y coordinates of the tension centroid; Reset replaces
        /// it with a fresh zeroed array of the same length.
        /// </summary>
        private double[] schwerpunktZuglast = new double[2];
        /// <summary>
        /// Neither this flag nor the compression flag below is set by the constructor or Reset.
        /// Both start false and keep their last value across Reset.
        /// </summary>
        private bool zugkraftSchwerpunktvorhanden;
        private bool druckkraftSchwerpunktvorhanden;
        /// <summary>
        /// Reset leaves betondehnung_max alone but zeroes the two compression stress values that
        /// follow it.
        /// </summary>
        private double betondehnung_max;
        private double druckspannung_mittel;
        private double druckspannung_max;
        /// <summary>
        /// Two entries; Reset replaces it with a fresh zeroed array, so do not keep references to
        /// the old instance.
        /// </summary>
        private double[] druckspannung_max_Koord_x = new double[2];
        /// <summary>
        /// NullinieA and NullinieB are not touched by the constructor or Reset, so they carry over
        /// from run to run.
        /// </summary>
        private double nullinieA;
        private double nullinieB;
        /// <summary>
        /// Reset zeroes both stress maxima. The constructor leaves them at the double default of 0.
        /// </summary>
        private double maxStressQuerzug;
        private double maxStressZug;
        /// <summary>
        /// fyd and fck are only stored here. No member of this class uses them in a computation,
        /// and neither the constructor nor Reset sets them.
        /// </summary>
        private double fyd;
        /// <summary>
        /// Both images start null, and Reset assigns null through the properties, so bindings
        /// receive null after a Reset.
        /// </summary>
        private ImageSource plateStressImage;
        private ImageSource concreteStressImage;
        /// <summary>
        /// Three entries; Reset replaces it with a fresh zeroed array of length 3.
        /// </summary>
        private double[] profilDeformation = new double[3];
        /// <summary>
        /// Point3D is a struct, so Reset's default assignment gives (0, 0, 0).
        /// </summary>
        private Point3D maxPlattenVerschiebung;
        /// <summary>
        /// These two counts are independent of DuebelListe.Count, which only sizes the per-fastener
        /// arrays; the constructor and Reset set both to 0.
        /// </summary>
        private int anzZugduebel;
        private double summeDrucklast;
        /// <summary>
        /// This has two entries like schwerpunktZuglast, but Reset does not replace this array, so
        /// its entries survive a Reset.
        /// </summary>
        private double[] schwerpunktDrucklast = new double[2];
        private double distanzZugDruckpunkt;
        /// <summary>
        /// Both error texts start as empty strings rather than null. Reset writes empty strings to
        /// them twice.
        /// </summary>
        private string fehlerTextZug;
        private string fehlerTextQuerzug;
        /// <summary>
        /// As an ObservableCollection this raises CollectionChanged for added and removed items, so
        /// views can follow its content without the property notice. The List-typed fields in this
        /// class give no such signal.
        /// </summary>
        private ObservableCollection<Meldungen> meldungenListe;
        private double maxQuerlast;
        private double maxQuerlastStat;
        private int anzQuerzugduebel;
        private double fck;
        /// <summary>
        /// The constructor and Reset never write this field, so it starts at 0 and keeps later
        /// values.
        /// </summary>
        private int lastZyklus;

        //Bemessung auf Zugkräfte
        private double statusNdMax;
        /// <summary>
        /// The StatusNdMax setter writes this field without a notice of its own, and
        /// StatusNdMaxText writes it with one; whichever runs last decides the shown text.
        /// </summary>
        private string statusNdMaxText;

        //Bemessung auf Querkräfte
        private double statusVdMax;
        /// <summary>
        /// This is paired with StatusVdMax in the same way: that setter overwrites the text
        /// silently.
        /// </summary>
        private string statusVdMaxText;

        //Bemessung auf Interaktion
        private double[] statusIdsi;
        /// <summary>
        /// Like statusIdsi above it, the constructor sizes this to DuebelListe.Count, and Reset
        /// rebuilds it at the current count.
        /// </summary>
        private double[] alphaIdsi;
        private double statusIds;
        /// <summary>
        /// Reset does not clear this, so it keeps the value from an earlier run.
        /// </summary>
        private int massgDuebelNrIs;
        private string statusIdsText;
        /// <summary>
        /// The constructor and Reset set statusIdc and its text to 0 and "-". statusIdc1 and
        /// statusIdc2 are plain numbers with no text.
        /// </summary>
        private double statusIdc;
        private string statusIdcText;
        private double statusIdc1;
        private double statusIdc2;
        private double statusIdMax;
        private string statusIdMaxText;

        /// <summary>
        /// The statusMax setter always formats a percentage, so the "-" after a Reset exists only
        /// because StatusMaxText is assigned explicitly afterwards.
        /// </summary>
        private double statusMax;
        private string statusMaxText;

        /// <summary>
        /// Gap-effect values are plain stored numbers; this class applies none of them to any
        /// status value.
        /// </summary>
        private double deltaN; //zusätzliche Zugkraft durch Gap effect
        /// <summary>
        /// None of the gap-effect values in this group, gammaC included, is set by the constructor
        /// or Reset.
        /// </summary>
        private double deltaV; //zusätzliche Querlast durch Gap effect
        private double redFactDeltaNeq;
        private double redFactDeltaVeq;
        private double alphaGap; //Abminderung durch Gap effect für elastischen Nachweis mit N/M Interaktion (s. TR 047, Kap. 5.5.1 Interaktion)
        private double gammaC; //for Gap effect in TR045

        //Bemessung Stahlversagen Zug
        private double psiFN;
        /// <summary>
        /// psiFN and psiFV are not reset and start at 0.
        /// </summary>
        private double psiFV;
        private double gammaMsfat; //Teilsicherheitsbeiwert für weitere Einflussfaktoren
        /// <summary>
        /// The constructor and Reset zero nRds and nRks and set gammaMsN to 1. Both leave n0Rks
        /// alone.
        /// </summary>
        private double nRds;
        private double n0Rks; //TR029, Kap. 5.2.2
        private double nRks; //TR029, Kap. 5.2.5
        private double gammaMsN; //TR029, Kap. 5.2.5
        /// <summary>
        /// This has one element per DuebelListe entry, counted at the last constructor or Reset
        /// call. With four fasteners, index 4 throws IndexOutOfRangeException, and so does index 3
        /// if a fastener was removed after that call.
        /// </summary>
        private double[] nEdi;
        /// <summary>
        /// Writing an element of this array raises no notice. Only replacing the whole array
        /// through StatusNdsi does.
        /// </summary>
        private double[] statusNdsi;
        private double statusNds;
        private string statusNdsText;
        /// <summary>
        /// alphaEqNs is not reset and starts at 0.
        /// </summary>
        private double alphaEqNs;

        //Bemessung Stahlversagen Ermüdung
        private double[] dNEdi;
        private double[] nElodi;
        /// <summary>
        /// The constructor creates this and the other fatigue arrays at DuebelListe.Count, and
        /// Reset recreates them at the current count.
        /// </summary>
        private double[] nRdsEn;
        private double nRds0n; //TR029, Kap. 5.2.2
        /// <summary>
        /// Reset does not change this, so it keeps the last value.
        /// </summary>
        private int massgZugNr;
        private double gammaMsNfatn; //TR029, Kap. 5.2.5

        /// <summary>
        /// Reset rebuilds nRdpEn and zeroes nRdp0n, just as the constructor does.
        /// </summary>
        private double[] nRdpEn;
        private double nRdp0n;

        private double psiC;

        //kritische Achsabstände
        private double psiSus;

        //Verbundversagen bzw. Herausziehen
        private double ccrNp;
        /// <summary>
        /// ccrNp, scrNp, tauRkcr, tauRkucr, k3 and n0Rkp are never set by the constructor or Reset.
        /// nRkp and nRdp are zeroed by both.
        /// </summary>
        private double scrNp;
        private double tauRkcr;
        private double tauRkucr;
        private double k3;
        private double n0Rkp; //TR029, Kap. 5.2.2
        private double nRkp; //TR029, Kap. 5.2.5
        private double nRdp; //TR029, Kap. 5.2.5
        /// <summary>
        /// Unlike the steel partial factors, which start at 1, this factor is never initialized and
        /// starts at 0.
        /// </summary>
        private double gammaMp;
        /// <summary>
        /// The constructor creates this per-fastener array, and Reset recreates it at the current
        /// DuebelListe.Count.
        /// </summary>
        private double[] statusNdpi;
        private double statusNdp;
        private string statusNdpText;

        /// <summary>
        /// This is null in a new instance, because the constructor creates none of the result
        /// lists; Reset gives it an empty list. Code reading it before the first Reset must allow
        /// for null.
        /// </summary>
        private List<Herausziehen> kombBetonausbrueche;
        private Herausziehen massgKombBetonausbruch;
        /// <summary>
        /// Like kombBetonausbrueche, this is null until Reset and an empty list afterwards.
        /// </summary>
        private List<Herausziehen> kombBetonausbrueche_hef;
        private Herausziehen massgKombBetonausbruch_hef;
        /// <summary>
        /// Reset sets MassgKombBetonausbruch and its _hef variant to null, but this combined entry
        /// keeps its previous reference.
        /// </summary>
        private Herausziehen massgKombBetonausbruchGesamt;
        private double alphaEqNp;

        /// <summary>
        /// This is null before the first Reset and empty after it. Adding to the list raises no
        /// notice, because List&lt;T&gt; does not report changes.
        /// </summary>
        private List<Betonausbruch> betonausbrueche;
        /// <summary>
        /// Reset does not reset this index.
        /// </summary>
        private int massgLFBetonausbruch;
        /// <summary>
        /// Reset sets massgBetonausbruch to null, but not massgBetonausbruch_hef.
        /// </summary>
        private Betonausbruch massgBetonausbruch;
        private List<Betonausbruch> betonausbrueche_hef;
        private Betonausbruch massgBetonausbruch_hef;

        /// <summary>
        /// Reset replaces BetonausbruecheEinzel_hef but not this list. It nulls
        /// MassgBetonausbruchEinzel but not the _hef variant.
        /// </summary>
        private List<Betonausbruch> betonausbruecheEinzel;
        private Betonausbruch massgBetonausbruchEinzel;
        private List<Betonausbruch> betonausbruecheEinzel_hef;
        private Betonausbruch massgBetonausbruchEinzel_hef;

        /// <summary>
        /// The constructor and Reset touch none of these three Gesamt entries.
        /// </summary>
        private Betonausbruch massgBetonausbruchGesamt;
        private Betonausbruch massgBetonausbruchGruppeGesamt;
        private Betonausbruch massgBetonausbruchEinzelGesamt;

        /// <summary>
        /// Neither is initialized, so gammaMc, like gammaMp, starts at 0 rather than 1.
        /// </summary>
        private double k1;
        private double gammaMc; // Teilsicherheitsbeiwert für Betonausbruch
        private double statusNdc;
        private string statusNdcText;
        /// <summary>
        /// Starts true for a new instance, but Reset sets it to false, so a reset object and a
        /// freshly built one differ here.
        /// </summary>
        private bool lineareVerteilung = true;
        /// <summary>
        /// Reset zeroes alphaEqNc, alphaEqVc, alphaEqVcpc and alphaEqVcpp, but none of the other
        /// alphaEq values.
        /// </summary>
        private double alphaEqNc;

        //Bemessung Spalten
        private double gammaMsp; //TR029, Kap. 5.4.6.1
        private double statusNdsp;
        private string statusNdspText;

        /// <summary>
        /// The constructor and Reset never touch the four splitting lists and their entries, so
        /// these start null and keep content across Reset.
        /// </summary>
        private List<Betonausbruch> spalten1_hef;
        private Betonausbruch massgSpalten1_hef;
        private List<Betonausbruch> spalten2_hef;
        private Betonausbruch massgSpalten2_hef;
        private Betonausbruch massgSpaltenGesamt;

        /// <summary>
        /// Reset zeroes hmin; the constructor leaves it at its default of 0.
        /// </summary>
        private double hmin;
        private double ccrspText;
        private double alphaEqNsp;


        //Bestimmung Abminderungsfaktor für elastische Nachweise
        private double[] elaRigNEdi;
        private double[] deltaNEdi;

        /// <summary>
        /// Neither the constructor nor Reset sets this, so StatusNdcEinzelText stays null until the
        /// first assignment to StatusNdcEinzel.
        /// </summary>
        private double statusNdcEinzel;
        private string statusNdcEinzelText;
        private double statusPlatteMax;
        private string statusPlatteMaxText;
        private double statusSpannung;
        private string statusSpannungText;
        private double statusSpannungQuer;
        private string statusSpannungQuerText;

        /// <summary>
        /// Nothing initializes alphaLim, so AlphaLimText is null until AlphaLim is first set.
        /// </summary>
        private double alphaLim;
        private string alphaLimText;

        //Spannungsspitze Platte
        private double nmaxFlex;
        /// <summary>
        /// nmaxFlex, nmaxRigid, nminFlex, nminRigid and sumNRigid are never reset.
        /// </summary>
        private double nmaxRigid;
        private double deltaMax;
        /// <summary>
        /// This stays null until DeltaMax is assigned; the constructor and Reset only set
        /// StatusDeltaMax and its text.
        /// </summary>
        private string deltaMaxText;
        private double statusDeltaMax;
        private string statusDeltaMaxText;

        //Neigung Spannungsspitze Platte
        private double sumNRigid;
        /// <summary>
        /// deltaSum and deltaSumText are never initialized, so DeltaSumText reads null until
        /// DeltaSum is set.
        /// </summary>
        private double deltaSum;
        private string deltaSumText;
        private double statusDeltaSum;
        private string statusDeltaSumText;

        private double nminFlex;
        private double nminRigid;
        /// <summary>
        /// Just as with deltaSum, deltaSlopeText is null before the first DeltaSlope assignment.
        /// </summary>
        private double deltaSlope;
        private string deltaSlopeText;
        private double statusDeltaSlope;
        private string statusDeltaSlopeText;

        //Bemessung auf Stahlversagen Querlast
        private double[] vEdi;
        /// <summary>
        /// The constructor and Reset zero vRds and vRks and set gammaMsV to 1. v0Rks and k7 are
        /// left untouched.
        /// </summary>
        private double vRds;
        private double v0Rks;
        private double vRks;
        private double gammaMsV;
        private double k7; //TR029, Kap. 5.2.4
        /// <summary>
        /// This array and vEdi are rebuilt at the current DuebelListe.Count by Reset.
        /// </summary>
        private double[] statusVdsi;
        private double statusVds;
        private string statusVdsText;
        private double alphaEqVs;

        //Bemessung auf Stahlversagen Querlast Ermüdung
        private double tfixminRed;
        /// <summary>
        /// This array is created with dVEdi and vRdsEn and has the same length.
        /// </summary>
        private double[] vElodi;
        private double[] dVEdi;
        private double[] vRdsEn;
        private double vRds0n;
        private double gammaMsVfatn;
        /// <summary>
        /// Reset does not change this index.
        /// </summary>
        private int massgQuerZugNr;
        /// <summary>
        /// This string is null until set; neither the constructor nor Reset assigns it.
        /// </summary>
        private string loadType;
        /// <summary>
        /// None of the fatigue geometry values from here to xNull is set by the constructor or
        /// Reset.
        /// </summary>
        private double dVfix;
        private double dDeltaV;
        private double dBetaV;
        private double dRadius;
        private double xNull;

        //Biegung
        private bool boolCalcBiegung;

        /// <summary>
        /// noCalcBiegung is an int kept apart from boolCalcBiegung; nothing here keeps the two
        /// consistent, and Reset changes only the bool.
        /// </summary>
        private int noCalcBiegung;
        private double m0Rks; //TR029, Kap. 5.2.2
        private double mRks; //TR029, Kap. 5.2.5
        /// <summary>
        /// mRksi, vResdi, vRdsMi, statusVdsMi and statusVdsNi all get DuebelListe.Count elements in
        /// the constructor and in Reset.
        /// </summary>
        private double[] mRksi;
        private double vRdsM;
        private double vRksM;

        /// <summary>
        /// vresM, vRdsM, vRksM, mRks and hebelarm are never reset. The constructor and Reset set
        /// only m0Rks and gammaMsM.
        /// </summary>
        private double vresM;
        private double[] vResdi;
        private double[] vRdsMi;

        /// <summary>
        /// The constructor and Reset set this to 1, like the other steel factors.
        /// </summary>
        private double gammaMsM;
        private double hebelarm;

        private double[] statusVdsMi;
        private double[] statusVdsNi;
        private double statusVdsN;
        private string statusVdsNText;
        private double statusVdsM;
        private string statusVdsMText;
        /// <summary>
        /// Reset sets this to 0; the constructor leaves it at the default of 0.
        /// </summary>
        private int massgDuebelNrM;

        //Bemessung auf Betonversagen mit Hebelarm
        private double alphaH;
        /// <summary>
        /// alphaH and gammaMcp are never initialized, so gammaMcp starts at 0.
        /// </summary>
        private double gammaMcp;

        /// <summary>
        /// The constructor and Reset never touch the four directional pryout lists, so they start
        /// null and keep their content across Reset.
        /// </summary>
        private List<Betonausbruch> pryoutBetonausbruecheRechts;
        private List<Betonausbruch> pryoutBetonausbruecheLinks;
        private List<Betonausbruch> pryoutBetonausbruecheOben;
        private List<Betonausbruch> pryoutBetonausbruecheUnten;
        /// <summary>
        /// Reset gives this list and pryoutBetonausbrueche_hef fresh empty instances. The chosen
        /// entries below keep their references.
        /// </summary>
        private List<Betonausbruch> pryoutBetonausbrueche;
        private Betonausbruch massgPryoutBetonausbruch;
        private List<Betonausbruch> pryoutBetonausbrueche_hef;
        private Betonausbruch massgPryoutBetonausbruch_hef;
        private Betonausbruch massgPryoutBetonausbruchGesamt;

        /// <summary>
        /// Reset empties pryoutHerausziehen and pryoutHerausziehen_hef, but the three chosen
        /// Herausziehen entries are not cleared.
        /// </summary>
        private List<Herausziehen> pryoutHerausziehen;
        private Herausziehen massgPryoutHerausziehen;
        private List<Herausziehen> pryoutHerausziehen_hef;
        private Herausziehen massgPryoutHerausziehen_hef;
        private Herausziehen massgPryoutHerausziehenGesamt;

        //TR047
        private int versagenstyp; //1 Stahlversagen, 2 Betonversagen, 3 Herausziehversagen, 4 Fall ohne Zugkräfte und Biegung
        /// <summary>
        /// The constructor and Reset set statusVdcp to 0 and its text to "-". alphaEqVcpc and
        /// alphaEqVcpp are zeroed only by Reset.
        /// </summary>
        private double statusVdcp;
        private string statusVdcpText;
        private double alphaEqVcpc;
        private double alphaEqVcpp;
        private double gammaMcV;
        private double k9;

        //Bemessung auf Betonkantenbruch
        private Betonkantenbruch vPlusBetonkantenbruchRechts;
        /// <summary>
        /// Together with the field above it, each of the four edges has a VPlus, a VMinus and a Vcp
        /// entry, followed by the Gesamt trio. None of these fifteen fields is set by the
        /// constructor or Reset.
        /// </summary>
        private Betonkantenbruch vMinusBetonkantenbruchRechts;
        private Betonausbruch vcpBetonkantenbruchRechts;
        private Betonkantenbruch vPlusBetonkantenbruchLinks;
        private Betonkantenbruch vMinusBetonkantenbruchLinks;
        private Betonausbruch vcpBetonkantenbruchLinks;
        private Betonkantenbruch vPlusBetonkantenbruchOben;
        private Betonkantenbruch vMinusBetonkantenbruchOben;
        private Betonausbruch vcpBetonkantenbruchOben;
        private Betonkantenbruch vPlusBetonkantenbruchUnten;
        private Betonkantenbruch vMinusBetonkantenbruchUnten;
        private Betonausbruch vcpBetonkantenbruchUnten;
        private Betonkantenbruch vPlusBetonkantenbruchGesamt;
        private Betonkantenbruch vMinusBetonkantenbruchGesamt;
        private Betonausbruch vcpBetonkantenbruchGesamt;

        /// <summary>
        /// Reset sets all four massgFall entries to null. The constructor leaves them null.
        /// </summary>
        private Betonkantenbruch massgFallBetonkantenbruchUnten;
        private Betonkantenbruch massgFallBetonkantenbruchRechts;
        /// <summary>
        /// Reset replaces the four plain case lists with empty ones, but leaves the four BKB lists
        /// as they are. All eight are null in a new instance.
        /// </summary>
        private List<FallBetonkantenbruch> faelleBetonkantenbruchLinks;
        private List<FallBetonkantenbruch> faelleBetonkantenbruchLinksBKB;
        /// <summary>
        /// The four massgFall indices are set to 0 by Reset only.
        /// </summary>
        private int massgFallLinks;
        private List<FallBetonkantenbruch> faelleBetonkantenbruchRechts;
        private List<FallBetonkantenbruch> faelleBetonkantenbruchRechtsBKB;
        private int massgFallRechts;
        private List<FallBetonkantenbruch> faelleBetonkantenbruchOben;
        private List<FallBetonkantenbruch> faelleBetonkantenbruchObenBKB;
        private int massgFallOben;
        private List<FallBetonkantenbruch> faelleBetonkantenbruchUnten;
        private List<FallBetonkantenbruch> faelleBetonkantenbruchUntenBKB;
        private int massgFallUnten;
        private Betonkantenbruch massgFallBetonkantenbruchLinks;
        private Betonkantenbruch massgFallBetonkantenbruchOben;
        /// <summary>
        /// massgBetonkantenbruchGesamt is not cleared by Reset.
        /// </summary>
        private Betonkantenbruch massgBetonkantenbruchGesamt;
        /// <summary>
        /// This is written three times in total: once by the constructor and twice within Reset.
        /// </summary>
        private int massgRand;

        private double statusVdc;
        private string statusVdcText;
        private double alphaEqVc;

        /// <summary>
        /// anzahl_n1 is never reset.
        /// </summary>
        private int anzahl_n1;
        /// <summary>
        /// Reset zeroes fedlim and maxSchraegzuglast, as well as ngEd, vxgEd, vygEd and fgEd below.
        /// </summary>
        private double fedlim;
        private double maxSchraegzuglast;
        private double ngEd;
        private double vxgEd;
        private double vygEd;
        private double fgEd;
        /// <summary>
        /// A new instance has a null statusFgEdText. After Reset it reads " 0.0 %", because Reset
        /// sets StatusFgEd = 0 after clearing the text and never writes "-".
        /// </summary>
        private double statusFgEd;
        private string statusFgEdText;
        private double statusFgEd_3kN;
        private string statusFgEd_3kNText;
        private double statusFgEd_2kN;
        private string statusFgEd_2kNText;

        /// <summary>
        /// This count is never reset.
        /// </summary>
        private int anzahlAnkerMF;
        /// <summary>
        /// Excluded from JSON serialization, so it is empty after a deserialized object is built by
        /// the constructor. The constructor and Reset replace it with a new list without raising a
        /// change notice.
        /// </summary>
        [JsonIgnore]
        public List<Einwirkungen> dyna_LF_Querzug;

        /// <summary>
        /// Every setter here raises its notice even when the new value equals the old one, so each
        /// of Reset's repeated zero assignments reaches bound views.
        /// </summary>
        public int LastfallID { get => lastfallID; set { lastfallID = value; OnPropertyChanged("LastfallID"); } }
        /// <summary>
        /// Reset writes this twice, first empty and then "A", so bound views see two changes.
        /// </summary>
        public string CalcMethTyp { get => calcMethTyp; set { calcMethTyp = value; OnPropertyChanged("CalcMethTyp"); } }

        public bool ZugkraefteVorhanden { get => zugkraefteVorhanden; set { zugkraefteVorhanden = value; OnPropertyChanged("ZugkraefteVorhanden"); } }
        public bool QuerkraefteVorhanden { get => querkraefteVorhanden; set { querkraefteVorhanden = value; OnPropertyChanged("QuerkraefteVorhanden"); } }

        public double MaxZuglast { get => maxZuglast; set { maxZuglast = value; OnPropertyChanged("MaxZuglast"); } }
        public double SummeZuglast { get => summeZuglast; set { summeZuglast = value; OnPropertyChanged("SummeZuglast"); } }
        public double MaxZuglastStat { get => maxZuglastStat; set { maxZuglastStat = value; OnPropertyChanged("MaxZuglastStat"); } }
        public double SummeZuglastStat { get => summeZuglastStat; set { summeZuglastStat = value; OnPropertyChanged("SummeZuglastStat"); } }
        public double SummeDrucklastStat { get => summeDrucklastStat; set { summeDrucklastStat = value; OnPropertyChanged("SummeDrucklastStat"); } }

        /// <summary>
        /// Array-valued properties notify only when the whole array is replaced. Writing
        /// SchwerpunktZuglast[0] changes the data without any PropertyChanged event.
        /// </summary>
        public double[] SchwerpunktZuglast { get => schwerpunktZuglast; set { schwerpunktZuglast = value; OnPropertyChanged("SchwerpunktZuglast"); } }
        public bool ZugkraftSchwerpunktvorhanden { get => zugkraftSchwerpunktvorhanden; set { zugkraftSchwerpunktvorhanden = value; OnPropertyChanged("ZugkraftSchwerpunktvorhanden"); } }
        public bool DruckkraftSchwerpunktvorhanden { get => druckkraftSchwerpunktvorhanden; set { druckkraftSchwerpunktvorhanden = value; OnPropertyChanged("DruckkraftSchwerpunktvorhanden"); } }
        public double Betondehnung_max { get => betondehnung_max; set { betondehnung_max = value; OnPropertyChanged("Betondehnung_max"); } }
        public double Druckspannung_mittel { get => druckspannung_mittel; set { druckspannung_mittel = value; OnPropertyChanged("Druckspannung_mittel"); } }
        public double Druckspannung_max { get => druckspannung_max; set { druckspannung_max = value; OnPropertyChanged("Druckspannung_max"); } }
        public double[] Druckspannung_max_Koord_x { get => druckspannung_max_Koord_x; set { druckspannung_max_Koord_x = value; OnPropertyChanged("Druckspannung_max_Koord_x"); } }
        public double NullinieA { get => nullinieA; set { nullinieA = value; OnPropertyChanged("NullinieA"); } }
        public double NullinieB { get => nullinieB; set { nullinieB = value; OnPropertyChanged("NullinieB"); } }
        public double MaxStressQuerzug { get => maxStressQuerzug; set { maxStressQuerzug = value; OnPropertyChanged("MaxStressQuerzug"); } }
        public double MaxStressZug { get => maxStressZug; set { maxStressZug = value; OnPropertyChanged("MaxStressZug"); } }
        public double Fyd { get => fyd; set { fyd = value; OnPropertyChanged("Fyd"); } }
        /// <summary>
        /// The setter keeps the given ImageSource reference as is; Reset passes null here.
        /// </summary>
        public ImageSource PlateStressImage { 
            get => plateStressImage;
            set { plateStressImage = value; OnPropertyChanged("PlateStressImage"); } 
        }
        public ImageSource ConcreteStressImage { 
            get => concreteStressImage;
            set { concreteStressImage = value; OnPropertyChanged("ConcreteStressImage"); }
        }
        /// <summary>
        /// The array is three elements long after construction or Reset, but any array assigned
        /// here replaces it, whatever its length.
        /// </summary>
        public double[] ProfilDeformation { get => profilDeformation; set { profilDeformation = value; OnPropertyChanged("ProfilDeformation"); } }
        /// <summary>
        /// Point3D is a value type, so this getter returns a copy; to change a coordinate, assign a
        /// whole new Point3D here to store it and raise the notice.
        /// </summary>
        public Point3D MaxPlattenVerschiebung { get => maxPlattenVerschiebung; set { maxPlattenVerschiebung = value; OnPropertyChanged("MaxPlattenVerschiebung"); } }
        public int AnzZugduebel { get => anzZugduebel; set { anzZugduebel = value; OnPropertyChanged("AnzZugduebel"); } }
        public double SummeDrucklast { get => summeDrucklast; set { summeDrucklast = value; OnPropertyChanged("SummeDrucklast"); } }
        public double[] SchwerpunktDrucklast { get => schwerpunktDrucklast; set { schwerpunktDrucklast = value; OnPropertyChanged("SchwerpunktDrucklast"); } }
        public double DistanzZugDruckpunkt { get => distanzZugDruckpunkt; set { distanzZugDruckpunkt = value; OnPropertyChanged("DistanzZugDruckpunkt"); } }
        public string FehlerTextZug { get => fehlerTextZug; set { fehlerTextZug = value; OnPropertyChanged("FehlerTextZug"); } }
        public string FehlerTextQuerzug { get => fehlerTextQuerzug; set { fehlerTextQuerzug = value; OnPropertyChanged("FehlerTextQuerzug"); } }
        /// <summary>
        /// This notice covers only a replacement of the collection. Item changes are reported by
        /// the collection itself.
        /// </summary>
        public ObservableCollection<Meldungen> MeldungenListe { get => meldungenListe; set { meldungenListe = value; OnPropertyChanged("MeldungenListe"); } }
        public double MaxQuerlast { get => maxQuerlast; set { maxQuerlast = value; OnPropertyChanged("MaxQuerlast"); } }
        public double MaxQuerlastStat { get => maxQuerlastStat; set { maxQuerlastStat = value; OnPropertyChanged("MaxQuerlastStat"); } }
        public int AnzQuerzugduebel { get => anzQuerzugduebel; set { anzQuerzugduebel = value; OnPropertyChanged("AnzQuerzugduebel"); } }
        public double Fck { get => fck; set { fck = value; OnPropertyChanged("Fck"); } }
        public int LastZyklus { get => lastZyklus; set { lastZyklus = value; OnPropertyChanged("LastZyklus"); } }

        //Bemessung auf Zugkräfte
        public double StatusNdMax { get => statusNdMax; set { statusNdMax = value; statusNdMaxText = statusNdMax.ToString(" 0.0 %"); OnPropertyChanged("StatusNdMax"); } }
        /// <summary>
        /// The " 0.0 %" pattern multiplies by 100, rounds to one decimal and uses the current
        /// culture's separator and percent symbol. For example, 0.8766 becomes " 87.7 %", and with
        /// a German culture " 87,7 %".
        /// </summary>
        public string StatusNdMaxText { get => statusNdMaxText; set { statusNdMaxText = value; OnPropertyChanged("StatusNdMaxText"); } }

        //Bemessung auf Querkräfte
        public double StatusVdMax { get => statusVdMax; set { statusVdMax = value; statusVdMaxText = statusVdMax.ToString(" 0.0 %"); OnPropertyChanged("StatusVdMax"); } }
        /// <summary>
        /// The StatusVdMax setter writes the backing field, so a view bound only to this text is
        /// not told when StatusVdMax changes.
        /// </summary>
        public string StatusVdMaxText { get => statusVdMaxText; set { statusVdMaxText = value; OnPropertyChanged("StatusVdMaxText"); } }

        //Bemessung auf Interaktion
        public double[] StatusIdsi { get => statusIdsi; set { statusIdsi = value; OnPropertyChanged("StatusIdsi"); } }
        /// <summary>
        /// Both interaction arrays are replaced, not cleared, by Reset; any old array reference
        /// keeps its old values.
        /// </summary>
        public double[] AlphaIdsi { get => alphaIdsi; set { alphaIdsi = value; OnPropertyChanged("AlphaIdsi"); } }
        /// <summary>
        /// A negative value shows "-" instead of a percentage, so negatives work as a "not
        /// evaluated" marker. Zero still shows " 0.0 %".
        /// </summary>
        public double StatusIds
        {
            get => statusIds;
            set
            {
                statusIds = value;
                // Reads through the property getter, which returns the field that was just set, so
                // the test sees the new value.
                if (StatusIds < 0)
                {
                    // The field is written directly, so views bound to StatusIdsText are not told
                    // of this change unless they re-read.
                    statusIdsText = "-";
                }
                else
                {
                    statusIdsText = statusIds.ToString(" 0.0 %");
                }
                OnPropertyChanged("StatusIds");
            }
        }
        public int MassgDuebelNrIs { get => massgDuebelNrIs; set { massgDuebelNrIs = value; OnPropertyChanged("MassgDuebelNrIs"); } }
        /// <summary>
        /// Assigning this after StatusIds overrides its formatted text until the next StatusIds
        /// assignment.
        /// </summary>
        public string StatusIdsText { get => statusIdsText; set { statusIdsText = value; OnPropertyChanged("StatusIdsText"); } }
        /// <summary>
        /// Has no negative check, so a negative value shows as a negative percentage instead of
        /// "-".
        /// </summary>
        public double StatusIdc { get => statusIdc; set { statusIdc = value; statusIdcText = statusIdc.ToString(" 0.0 %"); OnPropertyChanged("StatusIdc"); } }
        /// <summary>
        /// In the constructor and Reset, StatusIdc = 0 first writes " 0.0 %" and this property then
        /// replaces it with "-".
        /// </summary>
        public string StatusIdcText { get => statusIdcText; set { statusIdcText = value; OnPropertyChanged("StatusIdcText"); } }
        /// <summary>
        /// These two values get neither a text nor a sign check, and they are only zeroed.
        /// </summary>
        public double StatusIdc1 { get => statusIdc1; set { statusIdc1 = value; OnPropertyChanged("StatusIdc1"); } }
        public double StatusIdc2 { get => statusIdc2; set { statusIdc2 = value; OnPropertyChanged("StatusIdc2"); } }
        /// <summary>
        /// Same " 0.0 %" formatting with no negative check; the text changes without its own
        /// notice.
        /// </summary>
        public double StatusIdMax { get => statusIdMax; set { statusIdMax = value; statusIdMaxText = statusIdMax.ToString(" 0.0 %"); OnPropertyChanged("StatusIdMax"); } }
        /// <summary>
        /// A value of 1.5 here gives " 150.0 %"; there is no upper clamp.
        /// </summary>
        public string StatusIdMaxText { get => statusIdMaxText; set { statusIdMaxText = value; OnPropertyChanged("StatusIdMaxText"); } }

        //Gesamtauslastung
        public double StatusMax { get => statusMax; set { statusMax = value; statusMaxText = statusMax.ToString(" 0.0 %"); OnPropertyChanged("StatusMax"); } }
        /// <summary>
        /// The StatusMax setter writes this field without a StatusMaxText notice, so bind to
        /// StatusMaxText only where StatusMax also raises a refresh.
        /// </summary>
        public string StatusMaxText { get => statusMaxText; set { statusMaxText = value; OnPropertyChanged("StatusMaxText"); } }

        /// <summary>
        /// The gap-effect properties are plain stores, and setting them changes no status value in
        /// this class.
        /// </summary>
        public double DeltaN { get => deltaN; set { deltaN = value; OnPropertyChanged("DeltaN"); } }
        public double DeltaV { get => deltaV; set { deltaV = value; OnPropertyChanged("DeltaV"); } }
        public double RedFactDeltaNeq { get => redFactDeltaNeq; set { redFactDeltaNeq = value; OnPropertyChanged("RedFactDeltaNeq"); } }
        public double RedFactDeltaVeq { get => redFactDeltaVeq; set { redFactDeltaVeq = value; OnPropertyChanged("RedFactDeltaVeq"); } }
        public double AlphaGap { get => alphaGap; set { alphaGap = value; OnPropertyChanged("AlphaGap"); } }
        public double GammaC { get => gammaC; set { gammaC = value; OnPropertyChanged("GammaC"); } }

        //Bemessung Stahlversagen Zug
        public double PsiFN { get => psiFN; set { psiFN = value; OnPropertyChanged("PsiFN"); } }
        public double PsiFV { get => psiFV; set { psiFV = value; OnPropertyChanged("PsiFV"); } }
        public double GammaMsfat { get => gammaMsfat; set { gammaMsfat = value; OnPropertyChanged("GammaMsfat"); } }
        /// <summary>
        /// The constructor and Reset both set this to 0.
        /// </summary>
        public double NRds { get => nRds; set { nRds = value; OnPropertyChanged("NRds"); } }
        public double N0Rks { get => n0Rks; set { n0Rks = value; OnPropertyChanged("N0Rks"); } }
        public double NRks { get => nRks; set { nRks = value; OnPropertyChanged("NRks"); } }
        /// <summary>
        /// A value of 1 stands as the neutral start for the partial factor, as with the other
        /// gammaMs properties.
        /// </summary>
        public double GammaMsN { get => gammaMsN; set { gammaMsN = value; OnPropertyChanged("GammaMsN"); } }

        /// <summary>
        /// Replacing the array raises "NEdi", but writing NEdi[i] does not.
        /// </summary>
        public double[] NEdi { get => nEdi; set { nEdi = value; OnPropertyChanged("NEdi"); } }
        public double[] StatusNdsi { get => statusNdsi; set { statusNdsi = value; OnPropertyChanged("StatusNdsi"); } }
        /// <summary>
        /// A negative value gives "-", anything else gives a percentage, for example 0.5 gives "
        /// 50.0 %". Only "StatusNds" is announced.
        /// </summary>
        public double StatusNds
        {
            get => statusNds;
            set
            {
                statusNds = value;
                // NaN is not less than zero, so it takes the percentage branch, as does positive
                // infinity.
                if (StatusNds < 0)
                {
                    statusNdsText = "-";
                }
                else
                {
                    // For example, 0.5 is multiplied by 100 and printed with one decimal.
                    statusNdsText = statusNds.ToString(" 0.0 %");
                }
                OnPropertyChanged("StatusNds");
            }
        }
        /// <summary>
        /// The constructor and Reset assign "-" here after StatusNds = 0, so the dash is the
        /// visible start text.
        /// </summary>
        public string StatusNdsText { get => statusNdsText; set { statusNdsText = value; OnPropertyChanged("StatusNdsText"); } }
        /// <summary>
        /// This value is not reset between runs.
        /// </summary>
        public double AlphaEqNs { get => alphaEqNs; set { alphaEqNs = value; OnPropertyChanged("AlphaEqNs"); } }

        //Bemessung Stahlversagen Ermüdung
        public double[] DNEdi { get => dNEdi; set { dNEdi = value; OnPropertyChanged("DNEdi"); } }
        public double[] NElodi { get => nElodi; set { nElodi = value; OnPropertyChanged("NElodi"); } }
        public double[] NRdsEn { get => nRdsEn; set { nRdsEn = value; OnPropertyChanged("NRdsEn"); } }
        public double NRds0n { get => nRds0n; set { nRds0n = value; OnPropertyChanged("NRds0n"); } }
        /// <summary>
        /// Reset does not clear this.
        /// </summary>
        public int MassgZugNr { get => massgZugNr; set { massgZugNr = value; OnPropertyChanged("MassgZugNr"); } }
        public double GammaMsNfatn { get => gammaMsNfatn; set { gammaMsNfatn = value; OnPropertyChanged("GammaMsNfatn"); } }
        /// <summary>
        /// The constructor and Reset both recreate this array.
        /// </summary>
        public double[] NRdpEn { get => nRdpEn; set { nRdpEn = value; OnPropertyChanged("NRdpEn"); } }
        public double NRdp0n { get => nRdp0n; set { nRdp0n = value; OnPropertyChanged("NRdp0n"); } }

        //kritische Achsabstände
        public double PsiC { get => psiC; set { psiC = value; OnPropertyChanged("PsiC"); } }
        public double PsiSus { get => psiSus; set { psiSus = value; OnPropertyChanged("PsiSus"); } }
        public double CcrNp { get => ccrNp; set { ccrNp = value; OnPropertyChanged("CcrNp"); } }
        public double ScrNp { get => scrNp; set { scrNp = value; OnPropertyChanged("ScrNp"); } }

        /// <summary>
        /// Neither of these bond strengths is reset.
        /// </summary>
        public double TauRkcr { get => tauRkcr; set { tauRkcr = value; OnPropertyChanged("TauRkcr"); } }
        public double TauRkucr { get => tauRkucr; set { tauRkucr = value; OnPropertyChanged("TauRkucr"); } }
        public double K3 { get => k3; set { k3 = value; OnPropertyChanged("K3"); } }
        public double N0Rkp { get => n0Rkp; set { n0Rkp = value; OnPropertyChanged("N0Rkp"); } }
        public double NRkp { get => nRkp; set { nRkp = value; OnPropertyChanged("NRkp"); } }
        public double NRdp { get => nRdp; set { nRdp = value; OnPropertyChanged("NRdp"); } }
        public double GammaMp { get => gammaMp; set { gammaMp = value; OnPropertyChanged("GammaMp"); } }
        /// <summary>
        /// A new array replaces the old one on Reset, sized to DuebelListe.Count.
        /// </summary>
        public double[] StatusNdpi { get => statusNdpi; set { statusNdpi = value; OnPropertyChanged("StatusNdpi"); } }
        /// <summary>
        /// A negative value gives "-"; the text field is written without its own notice.
        /// </summary>
        public double StatusNdp
        {
            get => statusNdp;
            set
            {
                statusNdp = value;
                // Reading through the getter returns the value just written, so the new value
                // decides the branch.
                if (StatusNdp < 0)
                {
                    statusNdpText = "-";
                }
                else
                {
                    // Small values round away. For example, 0.0004 becomes 0.04 and is shown as "
                    // 0.0 %".
                    statusNdpText = statusNdp.ToString(" 0.0 %");
                }
                OnPropertyChanged("StatusNdp");
            }
        }
        /// <summary>
        /// The constructor and Reset write "-" here right after StatusNdp = 0.
        /// </summary>
        public string StatusNdpText { get => statusNdpText; set { statusNdpText = value; OnPropertyChanged("StatusNdpText"); } }
        /// <summary>
        /// List&lt;Herausziehen&gt; raises no item notices, so adding to the returned list does not
        /// refresh views; assign a new list to notify.
        /// </summary>
        public List<Herausziehen> KombBetonausbrueche { get => kombBetonausbrueche; set { kombBetonausbrueche = value; OnPropertyChanged("KombBetonausbrueche"); } }
        public Herausziehen MassgKombBetonausbruch { get => massgKombBetonausbruch; set { massgKombBetonausbruch = value; OnPropertyChanged("MassgKombBetonausbruch"); } }
        public List<Herausziehen> KombBetonausbrueche_hef { get => kombBetonausbrueche_hef; set { kombBetonausbrueche_hef = value; OnPropertyChanged("KombBetonausbrueche_hef"); } }
        public Herausziehen MassgKombBetonausbruch_hef { get => massgKombBetonausbruch_hef; set { massgKombBetonausbruch_hef = value; OnPropertyChanged("MassgKombBetonausbruch_hef"); } }
        /// <summary>
        /// This entry is not cleared by Reset, unlike the two before it.
        /// </summary>
        public Herausziehen MassgKombBetonausbruchGesamt { get => massgKombBetonausbruchGesamt; set { massgKombBetonausbruchGesamt = value; OnPropertyChanged("MassgKombBetonausbruchGesamt"); } }
        public double AlphaEqNp { get => alphaEqNp; set { alphaEqNp = value; OnPropertyChanged("AlphaEqNp"); } }

        /// <summary>
        /// This is null before the first Reset. It gets a new empty list through this setter, which
        /// raises a notice.
        /// </summary>
        public List<Betonausbruch> Betonausbrueche { get => betonausbrueche; set { betonausbrueche = value; OnPropertyChanged("Betonausbrueche"); } }
        public int MassgLFBetonausbruch { get => massgLFBetonausbruch; set { massgLFBetonausbruch = value; OnPropertyChanged("MassgLFBetonausbruch"); } }
        public Betonausbruch MassgBetonausbruch { get => massgBetonausbruch; set { massgBetonausbruch = value; OnPropertyChanged("MassgBetonausbruch"); } }
        public List<Betonausbruch> Betonausbrueche_hef { get => betonausbrueche_hef; set { betonausbrueche_hef = value; OnPropertyChanged("Betonausbrueche_hef"); } }
        public Betonausbruch MassgBetonausbruch_hef { get => massgBetonausbruch_hef; set { massgBetonausbruch_hef = value; OnPropertyChanged("MassgBetonausbruch_hef"); } }

        /// <summary>
        /// BetonausbruecheEinzel is not replaced by Reset, so it may still hold items from an
        /// earlier run.
        /// </summary>
        public List<Betonausbruch> BetonausbruecheEinzel { get => betonausbruecheEinzel; set { betonausbruecheEinzel = value; OnPropertyChanged("BetonausbruecheEinzel"); } }
        public Betonausbruch MassgBetonausbruchEinzel { get => massgBetonausbruchEinzel; set { massgBetonausbruchEinzel = value; OnPropertyChanged("MassgBetonausbruchEinzel"); } }
        public List<Betonausbruch> BetonausbruecheEinzel_hef { get => betonausbruecheEinzel_hef; set { betonausbruecheEinzel_hef = value; OnPropertyChanged("BetonausbruecheEinzel_hef"); } }
        public Betonausbruch MassgBetonausbruchEinzel_hef { get => massgBetonausbruchEinzel_hef; set { massgBetonausbruchEinzel_hef = value; OnPropertyChanged("MassgBetonausbruchEinzel_hef"); } }

        /// <summary>
        /// None of these three is touched by the constructor or Reset.
        /// </summary>
        public Betonausbruch MassgBetonausbruchGesamt { get => massgBetonausbruchGesamt; set { massgBetonausbruchGesamt = value; OnPropertyChanged("MassgBetonausbruchGesamt"); } }
        public Betonausbruch MassgBetonausbruchGruppeGesamt { get => massgBetonausbruchGruppeGesamt; set { massgBetonausbruchGruppeGesamt = value; OnPropertyChanged("MassgBetonausbruchGruppeGesamt"); } }
        public Betonausbruch MassgBetonausbruchEinzelGesamt { get => massgBetonausbruchEinzelGesamt; set { massgBetonausbruchEinzelGesamt = value; OnPropertyChanged("MassgBetonausbruchEinzelGesamt"); } }

        public double K1 { get => k1; set { k1 = value; OnPropertyChanged("K1"); } }
        public double GammaMc { get => gammaMc; set { gammaMc = value; OnPropertyChanged("GammaMc"); } }
        /// <summary>
        /// A new instance has true here; Reset writes false through this property with a notice.
        /// </summary>
        public bool LineareVerteilung { get => lineareVerteilung; set { lineareVerteilung = value; OnPropertyChanged("LineareVerteilung"); } }
        /// <summary>
        /// A negative value gives "-", otherwise a percentage; only "StatusNdc" is announced.
        /// </summary>
        public double StatusNdc
        {
            get => statusNdc;
            set
            {
                statusNdc = value;
                // This tests the field rather than the getter. Both hold the value just written,
                // so the branch is the same.
                if (statusNdc < 0)
                {
                    statusNdcText = "-";
                }
                else
                {
                    statusNdcText = statusNdc.ToString(" 0.0 %");
                }
                OnPropertyChanged("StatusNdc");
            }
        }
        /// <summary>
        /// Reset writes "-" here twice, once early and once near the end.
        /// </summary>
        public string StatusNdcText { get => statusNdcText; set { statusNdcText = value; OnPropertyChanged("StatusNdcText"); } }
        public double AlphaEqNc { get => alphaEqNc; set { alphaEqNc = value; OnPropertyChanged("AlphaEqNc"); } }

        //Bemessung Spalten
        public double GammaMsp { get => gammaMsp; set { gammaMsp = value; OnPropertyChanged("GammaMsp"); } }
        /// <summary>
        /// A negative value gives "-", otherwise a percentage; only "StatusNdsp" is announced.
        /// </summary>
        public double StatusNdsp
        {
            get => statusNdsp;
            set
            {
                statusNdsp = value;
                // The test reads the field directly; the result matches a getter-based test.
                if (statusNdsp < 0)
                {
                    statusNdspText = "-";
                }
                else
                {
                    statusNdspText = statusNdsp.ToString(" 0.0 %");
                }
                OnPropertyChanged("StatusNdsp");
            }
        }
        /// <summary>
        /// "-" is assigned here after StatusNdsp = 0 in both the constructor and Reset.
        /// </summary>
        public string StatusNdspText { get => statusNdspText; set { statusNdspText = value; OnPropertyChanged("StatusNdspText"); } }
        /// <summary>
        /// These splitting lists and their chosen entries are never reset.
        /// </summary>
        public List<Betonausbruch> Spalten1_hef { get => spalten1_hef; set { spalten1_hef = value; OnPropertyChanged("Spalten1_hef"); } }
        public Betonausbruch MassgSpalten1_hef { get => massgSpalten1_hef; set { massgSpalten1_hef = value; OnPropertyChanged("MassgSpalten1_hef"); } }
        public List<Betonausbruch> Spalten2_hef { get => spalten2_hef; set { spalten2_hef = value; OnPropertyChanged("Spalten2_hef"); } }
        public Betonausbruch MassgSpalten2_hef { get => massgSpalten2_hef; set { massgSpalten2_hef = value; OnPropertyChanged("MassgSpalten2_hef"); } }
        public Betonausbruch MassgSpaltenGesamt { get => massgSpaltenGesamt; set { massgSpaltenGesamt = value; OnPropertyChanged("MassgSpaltenGesamt"); } }

        /// <summary>
        /// Reset sets this to 0.
        /// </summary>
        public double Hmin { get => hmin; set { hmin = value; OnPropertyChanged("Hmin"); } }
        /// <summary>
        /// Despite the name this is a double, not a string; it is stored and announced like any
        /// other number.
        /// </summary>
        public double CcrspText { get => ccrspText; set { ccrspText = value; OnPropertyChanged("CcrspText"); } }
        public double AlphaEqNsp { get => alphaEqNsp; set { alphaEqNsp = value; OnPropertyChanged("AlphaEqNsp"); } }

        //Abminderungsfaktor für elastische Nachweise
        public double[] ElaRigNEdi { get => elaRigNEdi; set { elaRigNEdi = value; OnPropertyChanged("ElaRigNEdi"); } }
        /// <summary>
        /// The constructor sizes this array and ElaRigNEdi from DuebelListe.Count.
        /// </summary>
        public double[] DeltaNEdi { get => deltaNEdi; set { deltaNEdi = value; OnPropertyChanged("DeltaNEdi"); } }

        /// <summary>
        /// A negative value gives "-", otherwise a percentage; only "StatusNdcEinzel" is announced.
        /// </summary>
        public double StatusNdcEinzel
        {
            get => statusNdcEinzel;
            set
            {
                statusNdcEinzel = value;
                // The field test and the field write keep this setter from raising a
                // StatusNdcEinzelText notice.
                if (statusNdcEinzel < 0)
                {
                    statusNdcEinzelText = "-";
                }
                else
                {
                    statusNdcEinzelText = statusNdcEinzel.ToString(" 0.0 %");
                }
                OnPropertyChanged("StatusNdcEinzel");
            }
        }
        /// <summary>
        /// Nothing in the constructor or Reset writes this, so it is null until StatusNdcEinzel is
        /// set.
        /// </summary>
        public string StatusNdcEinzelText { get => statusNdcEinzelText; set { statusNdcEinzelText = value; OnPropertyChanged("StatusNdcEinzelText"); } }
        /// <summary>
        /// The text is assigned through the StatusPlatteMaxText property, so views receive both
        /// "StatusPlatteMaxText" and "StatusPlatteMax" notices, in that order.
        /// </summary>
        public double StatusPlatteMax
        {
            get => statusPlatteMax;
            set
            {
                statusPlatteMax = value;
                if (StatusPlatteMax < 0)
                {
                    StatusPlatteMaxText = "-";
                }
                else
                {
                    StatusPlatteMaxText = statusPlatteMax.ToString(" 0.0 %");
                }
                OnPropertyChanged("StatusPlatteMax");
            }
        }
        /// <summary>
        /// In the constructor and Reset, "StatusPlatteMaxText" is announced twice: once from
        /// StatusPlatteMax = 0 and again from the "-" assignment.
        /// </summary>
        public string StatusPlatteMaxText { get => statusPlatteMaxText; set { statusPlatteMaxText = value; OnPropertyChanged("StatusPlatteMaxText"); } }
        /// <summary>
        /// A negative value gives "-", otherwise a percentage; the text field is written without
        /// its own notice.
        /// </summary>
        public double StatusSpannung
        {
            get => statusSpannung;
            set
            {
                statusSpannung = value;
                // The getter returns the field just written, so the sign test sees the new value.
                if (StatusSpannung < 0)
                {
                    statusSpannungText = "-";
                }
                else
                {
                    statusSpannungText = statusSpannung.ToString(" 0.0 %");
                }
                OnPropertyChanged("StatusSpannung");
            }
        }

        /// <summary>
        /// This is set to "-" after StatusSpannung = 0 in both the constructor and Reset.
        /// </summary>
        public string StatusSpannungText { get => statusSpannungText; set { statusSpannungText = value; OnPropertyChanged("StatusSpannungText"); } }
        /// <summary>
        /// A negative value gives "-", otherwise a percentage; the text field is written without
        /// its own notice.
        /// </summary>
        public double StatusSpannungQuer
        {
            get => statusSpannungQuer;
            set
            {
                statusSpannungQuer = value;
                // A negative value skips the percentage format entirely.
                if (StatusSpannungQuer < 0)
                {
                    statusSpannungQuerText = "-";
                }
                else
                {
                    statusSpannungQuerText = statusSpannungQuer.ToString(" 0.0 %");
                }
                OnPropertyChanged("StatusSpannungQuer");
            }
        }

        /// <summary>
        /// This is set to "-" after StatusSpannungQuer = 0 in both the constructor and Reset.
        /// </summary>
        public string StatusSpannungQuerText { get => statusSpannungQuerText; set { statusSpannungQuerText = value; OnPropertyChanged("StatusSpannungQuerText"); } }

        /// <summary>
        /// Formatted as a percentage like the status values, for example 0.25 gives " 25.0 %". The
        /// text goes through its property, so both notices are raised.
        /// </summary>
        public double AlphaLim
        {
            get => alphaLim;
            set
            {
                alphaLim = value;
                if (AlphaLim < 0)
                {
                    AlphaLimText = "-";
                }
                else
                {
                    // Formats through the getter, which returns the field just stored.
                    AlphaLimText = AlphaLim.ToString(" 0.0 %");
                }
                OnPropertyChanged("AlphaLim");
            }
        }

        /// <summary>
        /// This is null in a new instance until AlphaLim is set.
        /// </summary>
        public string AlphaLimText { get => alphaLimText; set { alphaLimText = value; OnPropertyChanged("AlphaLimText"); } }

        /// <summary>
        /// NmaxFlex and NmaxRigid are stored without any derived text.
        /// </summary>
        public double NmaxFlex { get => nmaxFlex; set { nmaxFlex = value; OnPropertyChanged("NmaxFlex"); } }
        public double NmaxRigid { get => nmaxRigid; set { nmaxRigid = value; OnPropertyChanged("NmaxRigid"); } }
        /// <summary>
        /// A negative value gives "-". The text goes through DeltaMaxText, so "DeltaMaxText" is
        /// announced before "DeltaMax".
        /// </summary>
        public double DeltaMax
        {
            get => deltaMax;
            set
            {
                deltaMax = value;
                // For example, -0.1 gives "-" and 0.2 gives " 20.0 %".
                if (DeltaMax < 0)
                {
                    DeltaMaxText = "-";
                }
                else
                {
                    DeltaMaxText = DeltaMax.ToString(" 0.0 %");
                }
                OnPropertyChanged("DeltaMax");
            }
        }
        /// <summary>
        /// This string is null until DeltaMax is first set.
        /// </summary>
        public string DeltaMaxText { get => deltaMaxText; set { deltaMaxText = value; OnPropertyChanged("DeltaMaxText"); } }

        /// <summary>
        /// The text is written to the field, so only "StatusDeltaMax" is announced.
        /// </summary>
        public double StatusDeltaMax
        {
            get => statusDeltaMax;
            set
            {
                statusDeltaMax = value;
                // The sign test goes through the getter, which returns the value just written.
                if (StatusDeltaMax < 0)
                {
                    statusDeltaMaxText = "-";
                }
                else
                {
                    statusDeltaMaxText = statusDeltaMax.ToString(" 0.0 %");
                }
                OnPropertyChanged("StatusDeltaMax");
            }
        }
        /// <summary>
        /// The constructor and Reset set "-" here after StatusDeltaMax = 0.
        /// </summary>
        public string StatusDeltaMaxText { get => statusDeltaMaxText; set { statusDeltaMaxText = value; OnPropertyChanged("StatusDeltaMaxText"); } }

        /// <summary>
        /// This is never reset.
        /// </summary>
        public double SumNRigid { get => sumNRigid; set { sumNRigid = value; OnPropertyChanged("SumNRigid"); } }
        /// <summary>
        /// A negative value gives "-". The text goes through the DeltaSumText property and raises
        /// its own notice first.
        /// </summary>
        public double DeltaSum
        {
            get => deltaSum;
            set
            {
                deltaSum = value;
                if (DeltaSum < 0)
                {
                    DeltaSumText = "-";
                }
                else
                {
                    DeltaSumText = DeltaSum.ToString(" 0.0 %");
                }
                OnPropertyChanged("DeltaSum");
            }
        }
        /// <summary>
        /// This string is null until DeltaSum is first set.
        /// </summary>
        public string DeltaSumText { get => deltaSumText; set { deltaSumText = value; OnPropertyChanged("DeltaSumText"); } }
        /// <summary>
        /// The text goes through the StatusDeltaSumText property, so both notices are raised.
        /// </summary>
        public double StatusDeltaSum
        {
            get => statusDeltaSum;
            set
            {
                statusDeltaSum = value;
                // The getter returns the just-written field, so the new value decides between "-"
                // and a percentage.
                if (StatusDeltaSum < 0)
                {
                    StatusDeltaSumText = "-";
                }
                else
                {
                    StatusDeltaSumText = statusDeltaSum.ToString(" 0.0 %");
                }
                OnPropertyChanged("StatusDeltaSum");
            }
        }
        /// <summary>
        /// The constructor and Reset assign "-" here, which raises a second StatusDeltaSumText
        /// notice after the one from StatusDeltaSum = 0.
        /// </summary>
        public string StatusDeltaSumText { get => statusDeltaSumText; set { statusDeltaSumText = value; OnPropertyChanged("StatusDeltaSumText"); } }

        /// <summary>
        /// These two values get no text formatting.
        /// </summary>
        public double NminFlex { get => nminFlex; set { nminFlex = value; OnPropertyChanged("NminFlex"); } }
        public double NminRigid { get => nminRigid; set { nminRigid = value; OnPropertyChanged("NminRigid"); } }
        /// <summary>
        /// A negative value gives "-". The text goes through the DeltaSlopeText property and raises
        /// its own notice.
        /// </summary>
        public double DeltaSlope
        {
            get => deltaSlope;
            set
            {
                deltaSlope = value;
                if (DeltaSlope < 0)
                {
                    DeltaSlopeText = "-";
                }
                else
                {
                    DeltaSlopeText = DeltaSlope.ToString(" 0.0 %");
                }
                OnPropertyChanged("DeltaSlope");
            }
        }
        /// <summary>
        /// This string is null until DeltaSlope is first set.
        /// </summary>
        public string DeltaSlopeText { get => deltaSlopeText; set { deltaSlopeText = value; OnPropertyChanged("DeltaSlopeText"); } }
        /// <summary>
        /// The text field is written directly, so only "StatusDeltaSlope" is announced.
        /// </summary>
        public double StatusDeltaSlope
        {
            get => statusDeltaSlope;
            set
            {
                statusDeltaSlope = value;
                // The sign test reads the getter, which returns the value just stored.
                if (StatusDeltaSlope < 0)
                {
                    statusDeltaSlopeText = "-";
                }
                else
                {
                    statusDeltaSlopeText = statusDeltaSlope.ToString(" 0.0 %");
                }
                OnPropertyChanged("StatusDeltaSlope");
            }
        }
        /// <summary>
        /// "-" is written here after StatusDeltaSlope = 0 in both the constructor and Reset.
        /// </summary>
        public string StatusDeltaSlopeText { get => statusDeltaSlopeText; set { statusDeltaSlopeText = value; OnPropertyChanged("StatusDeltaSlopeText"); } }

        //Stahlversagen Querlast
        public double[] VEdi { get => vEdi; set { vEdi = value; OnPropertyChanged("VEdi"); } }
        /// <summary>
        /// The constructor and Reset set this to 0.
        /// </summary>
        public double VRds { get => vRds; set { vRds = value; OnPropertyChanged("VRds"); } }
        public double V0Rks { get => v0Rks; set { v0Rks = value; OnPropertyChanged("V0Rks"); } }
        public double VRks { get => vRks; set { vRks = value; OnPropertyChanged("VRks"); } }
        /// <summary>
        /// This starts at 1 in the constructor and is set back to 1 by Reset.
        /// </summary>
        public double GammaMsV { get => gammaMsV; set { gammaMsV = value; OnPropertyChanged("GammaMsV"); } }
        public double K7 { get => k7; set { k7 = value; OnPropertyChanged("K7"); } }
        /// <summary>
        /// This array is replaced by Reset; element writes raise no notice.
        /// </summary>
        public double[] StatusVdsi { get => statusVdsi; set { statusVdsi = value; OnPropertyChanged("StatusVdsi"); } }
        /// <summary>
        /// Has no negative check here, so a negative value is shown as a negative percentage rather
        /// than "-". Only "StatusVds" is announced.
        /// </summary>
        public double StatusVds
        {
            get => statusVds;
            set
            {
                statusVds = value;
                // Because the constructor and Reset bypass this setter by writing the fields,
                // StatusVdsText reads "-" until the first assignment here replaces it with a
                // percentage.
                statusVdsText = statusVds.ToString(" 0.0 %");
                OnPropertyChanged("StatusVds");
            }
        }
        /// <summary>
        /// Setting this directly overrides the text from the StatusVds setter until the next
        /// StatusVds assignment.
        /// </summary>
        public string StatusVdsText { get => statusVdsText; set { statusVdsText = value; OnPropertyChanged("StatusVdsText"); } }
        /// <summary>
        /// This is not reset.
        /// </summary>
        public double AlphaEqVs { get => alphaEqVs; set { alphaEqVs = value; OnPropertyChanged("AlphaEqVs"); } }

        //Stahlversagen Ermüdung
        public double TfixminRed { get => tfixminRed; set { tfixminRed = value; OnPropertyChanged("TfixminRed"); } }
        /// <summary>
        /// This array has the same length as DVEdi and VRdsEn, all taken from DuebelListe.Count at
        /// creation.
        /// </summary>
        public double[] VElodi { get => vElodi; set { vElodi = value; OnPropertyChanged("VElodi"); } }
        public double[] DVEdi { get => dVEdi; set { dVEdi = value; OnPropertyChanged("DVEdi"); } }
        public double[] VRdsEn { get => vRdsEn; set { vRdsEn = value; OnPropertyChanged("VRdsEn"); } }
        public double VRds0n { get => vRds0n; set { vRds0n = value; OnPropertyChanged("VRds0n"); } }
        public double GammaMsVfatn { get => gammaMsVfatn; set { gammaMsVfatn = value; OnPropertyChanged("GammaMsVfatn"); } }

        /// <summary>
        /// This is never reset.
        /// </summary>
        public int MassgQuerZugNr { get => massgQuerZugNr; set { massgQuerZugNr = value; OnPropertyChanged("MassgQuerZugNr"); } }
        /// <summary>
        /// This stays null until set; it has no default text.
        /// </summary>
        public string LoadType { get => loadType; set { loadType = value; OnPropertyChanged("LoadType"); } }

        /// <summary>
        /// Like the other fatigue geometry values, this is never reset.
        /// </summary>
        public double DVfix { get => dVfix; set { dVfix = value; OnPropertyChanged("DVfix"); } }
        /// <summary>
        /// The property names DDelta and DBeta differ from their fields dDeltaV and dBetaV;
        /// bindings and notices use the property names.
        /// </summary>
        public double DDelta { get => dDeltaV; set { dDeltaV = value; OnPropertyChanged("DDelta"); } }
        public double DBeta { get => dBetaV; set { dBetaV = value; OnPropertyChanged("DBeta"); } }
        public double DRadius { get => dRadius; set { dRadius = value; OnPropertyChanged("DRadius"); } }
        /// <summary>
        /// This is never reset.
        /// </summary>
        public double XNull { get => xNull; set { xNull = value; OnPropertyChanged("XNull"); } }

        //Biegung
        public bool BoolCalcBiegung { get => boolCalcBiegung; set { boolCalcBiegung = value; OnPropertyChanged("BoolCalcBiegung"); } }
        /// <summary>
        /// This int is separate from BoolCalcBiegung and is not reset.
        /// </summary>
        public int NoCalcBiegung { get => noCalcBiegung; set { noCalcBiegung = value; OnPropertyChanged("NoCalcBiegung"); } }
        public double M0Rks { get => m0Rks; set { m0Rks = value; OnPropertyChanged("M0Rks"); } }
        public double MRks { get => mRks; set { mRks = value; OnPropertyChanged("MRks"); } }
        /// <summary>
        /// The constructor and Reset create this array at DuebelListe.Count.
        /// </summary>
        public double[] MRksi { get => mRksi; set { mRksi = value; OnPropertyChanged("MRksi"); } }
        public double VRdsM { get => vRdsM; set { vRdsM = value; OnPropertyChanged("VRdsM"); } }
        public double VRksM { get => vRksM; set { vRksM = value; OnPropertyChanged("VRksM"); } }
        /// <summary>
        /// VresM is a single value, while VResdi below holds one per fastener.
        /// </summary>
        public double VresM { get => vresM; set { vresM = value; OnPropertyChanged("VresM"); } }
        public double[] VResdi { get => vResdi; set { vResdi = value; OnPropertyChanged("VResdi"); } }
        public double[] VRdsMi { get => vRdsMi; set { vRdsMi = value; OnPropertyChanged("VRdsMi"); } }
        public double GammaMsM { get => gammaMsM; set { gammaMsM = value; OnPropertyChanged("GammaMsM"); } }
        /// <summary>
        /// This is never reset.
        /// </summary>
        public double Hebelarm { get => hebelarm; set { hebelarm = value; OnPropertyChanged("Hebelarm"); } }

        /// <summary>
        /// Both arrays are recreated at the current DuebelListe.Count by Reset.
        /// </summary>
        public double[] StatusVdsMi { get => statusVdsMi; set { statusVdsMi = value; OnPropertyChanged("StatusVdsMi"); } }
        public double[] StatusVdsNi { get => statusVdsNi; set { statusVdsNi = value; OnPropertyChanged("StatusVdsNi"); } }
        /// <summary>
        /// A negative value gives "-", otherwise a percentage; only "StatusVdsN" is announced.
        /// </summary>
        public double StatusVdsN
        {
            get => statusVdsN;
            set
            {
                statusVdsN = value;
                // The field test keeps this setter to a single "StatusVdsN" notice.
                if (statusVdsN < 0)
                {
                    statusVdsNText = "-";
                }
                else
                {
                    statusVdsNText = statusVdsN.ToString(" 0.0 %");
                }
                OnPropertyChanged("StatusVdsN");
            }
        }
        /// <summary>
        /// "-" is assigned here after StatusVdsN = 0 in both the constructor and Reset.
        /// </summary>
        public string StatusVdsNText { get => statusVdsNText; set { statusVdsNText = value; OnPropertyChanged("StatusVdsNText"); } }
        /// <summary>
        /// A negative value gives "-", otherwise a percentage; only "StatusVdsM" is announced.
        /// </summary>
        public double StatusVdsM
        {
            get => statusVdsM;
            set
            {
                statusVdsM = value;
                // The field is tested directly; the outcome equals a getter-based test.
                if (statusVdsM < 0)
                {
                    statusVdsMText = "-";
                }
                else
                {
                    statusVdsMText = statusVdsM.ToString(" 0.0 %");
                }
                OnPropertyChanged("StatusVdsM");
            }
        }
        /// <summary>
        /// "-" is written here after StatusVdsM = 0 in both the constructor and Reset.
        /// </summary>
        public string StatusVdsMText { get => statusVdsMText; set { statusVdsMText = value; OnPropertyChanged("StatusVdsMText"); } }
        /// <summary>
        /// Reset sets this to 0.
        /// </summary>
        public int MassgDuebelNrM { get => massgDuebelNrM; set { massgDuebelNrM = value; OnPropertyChanged("MassgDuebelNrM"); } }

        //Bemessung auf Betonversagen mit Hebelarm
        public double AlphaH { get => alphaH; set { alphaH = value; OnPropertyChanged("AlphaH"); } }
        /// <summary>
        /// This is never initialized, so it starts at 0.
        /// </summary>
        public double GammaMcp { get => gammaMcp; set { gammaMcp = value; OnPropertyChanged("GammaMcp"); } }

        /// <summary>
        /// The four directional pryout lists are not created or cleared anywhere in this class.
        /// </summary>
        public List<Betonausbruch> PryoutBetonausbruecheRechts { get => pryoutBetonausbruecheRechts; set { pryoutBetonausbruecheRechts = value; OnPropertyChanged("PryoutBetonausbruecheRechts"); } }
        public List<Betonausbruch> PryoutBetonausbruecheLinks { get => pryoutBetonausbruecheLinks; set { pryoutBetonausbruecheLinks = value; OnPropertyChanged("PryoutBetonausbruecheLinks"); } }
        public List<Betonausbruch> PryoutBetonausbruecheOben { get => pryoutBetonausbruecheOben; set { pryoutBetonausbruecheOben = value; OnPropertyChanged("PryoutBetonausbruecheOben"); } }
        public List<Betonausbruch> PryoutBetonausbruecheUnten { get => pryoutBetonausbruecheUnten; set { pryoutBetonausbruecheUnten = value; OnPropertyChanged("PryoutBetonausbruecheUnten"); } }
        /// <summary>
        /// Reset assigns a new empty list here.
        /// </summary>
        public List<Betonausbruch> PryoutBetonausbrueche { get => pryoutBetonausbrueche; set { pryoutBetonausbrueche = value; OnPropertyChanged("PryoutBetonausbrueche"); } }
        public Betonausbruch MassgPryoutBetonausbruch { get => massgPryoutBetonausbruch; set { massgPryoutBetonausbruch = value; OnPropertyChanged("MassgPryoutBetonausbruch"); } }
        public List<Betonausbruch> PryoutBetonausbrueche_hef { get => pryoutBetonausbrueche_hef; set { pryoutBetonausbrueche_hef = value; OnPropertyChanged("PryoutBetonausbrueche_hef"); } }
        public Betonausbruch MassgPryoutBetonausbruch_hef { get => massgPryoutBetonausbruch_hef; set { massgPryoutBetonausbruch_hef = value; OnPropertyChanged("MassgPryoutBetonausbruch_hef"); } }
        public Betonausbruch MassgPryoutBetonausbruchGesamt { get => massgPryoutBetonausbruchGesamt; set { massgPryoutBetonausbruchGesamt = value; OnPropertyChanged("MassgPryoutBetonausbruchGesamt"); } }

        public List<Herausziehen> PryoutHerausziehen { get => pryoutHerausziehen; set { pryoutHerausziehen = value; OnPropertyChanged("PryoutHerausziehen"); } }
        public Herausziehen MassgPryoutHerausziehen { get => massgPryoutHerausziehen; set { massgPryoutHerausziehen = value; OnPropertyChanged("MassgPryoutHerausziehen"); } }
        public List<Herausziehen> PryoutHerausziehen_hef { get => pryoutHerausziehen_hef; set { pryoutHerausziehen_hef = value; OnPropertyChanged("PryoutHerausziehen_hef"); } }
        public Herausziehen MassgPryoutHerausziehen_hef { get => massgPryoutHerausziehen_hef; set { massgPryoutHerausziehen_hef = value; OnPropertyChanged("MassgPryoutHerausziehen_hef"); } }
        /// <summary>
        /// Reset does not clear this.
        /// </summary>
        public Herausziehen MassgPryoutHerausziehenGesamt { get => massgPryoutHerausziehenGesamt; set { massgPryoutHerausziehenGesamt = value; OnPropertyChanged("MassgPryoutHerausziehenGesamt"); } }

        /// <summary>
        /// This is stored as a plain int, and nothing in this class checks it against a range.
        /// </summary>
        public int Versagenstyp { get => versagenstyp; set { versagenstyp = value; OnPropertyChanged("Versagenstyp"); } } //1 Stahl, 2 Beton, 3 Herausziehen

        /// <summary>
        /// Has no negative check; the text changes without a StatusVdcpText notice.
        /// </summary>
        public double StatusVdcp { get => statusVdcp; set { statusVdcp = value; statusVdcpText = statusVdcp.ToString(" 0.0 %"); OnPropertyChanged("StatusVdcp"); } }
        /// <summary>
        /// Assigning "-" here after StatusVdcp = 0 is what gives the dash in the constructor and
        /// Reset.
        /// </summary>
        public string StatusVdcpText { get => statusVdcpText; set { statusVdcpText = value; OnPropertyChanged("StatusVdcpText"); } }
        public double AlphaEqVcpc { get => alphaEqVcpc; set { alphaEqVcpc = value; OnPropertyChanged("AlphaEqVcpc"); } }
        public double AlphaEqVcpp { get => alphaEqVcpp; set { alphaEqVcpp = value; OnPropertyChanged("AlphaEqVcpp"); } }
        public double GammaMcV { get => gammaMcV; set { gammaMcV = value; OnPropertyChanged("GammaMcV"); } }
        public double K9 { get => k9; set { k9 = value; OnPropertyChanged("K9"); } }

        //Bemessung auf Betonkantenbruch
        public Betonkantenbruch VPlusBetonkantenbruchRechts { get => vPlusBetonkantenbruchRechts; set { vPlusBetonkantenbruchRechts = value; OnPropertyChanged("VPlusBetonkantenbruchRechts"); } }
        /// <summary>
        /// This entry and the other directional entries start null and are never reset.
        /// </summary>
        public Betonkantenbruch VMinusBetonkantenbruchRechts { get => vMinusBetonkantenbruchRechts; set { vMinusBetonkantenbruchRechts = value; OnPropertyChanged("VMinusBetonkantenbruchRechts"); } }
        public Betonausbruch VcpBetonkantenbruchRechts { get => vcpBetonkantenbruchRechts; set { vcpBetonkantenbruchRechts = value; OnPropertyChanged("VcpBetonkantenbruchRechts"); } }
        public Betonkantenbruch VPlusBetonkantenbruchLinks { get => vPlusBetonkantenbruchLinks; set { vPlusBetonkantenbruchLinks = value; OnPropertyChanged("VPlusBetonkantenbruchLinks"); } }
        public Betonkantenbruch VMinusBetonkantenbruchLinks { get => vMinusBetonkantenbruchLinks; set { vMinusBetonkantenbruchLinks = value; OnPropertyChanged("VMinusBetonkantenbruchLinks"); } }
        public Betonausbruch VcpBetonkantenbruchLinks { get => vcpBetonkantenbruchLinks; set { vcpBetonkantenbruchLinks = value; OnPropertyChanged("VcpBetonkantenbruchLinks"); } }
        public Betonkantenbruch VPlusBetonkantenbruchOben { get => vPlusBetonkantenbruchOben; set { vPlusBetonkantenbruchOben = value; OnPropertyChanged("VPlusBetonkantenbruchOben"); } }
        public Betonkantenbruch VMinusBetonkantenbruchOben { get => vMinusBetonkantenbruchOben; set { vMinusBetonkantenbruchOben = value; OnPropertyChanged("VMinusBetonkantenbruchOben"); } }
        public Betonausbruch VcpBetonkantenbruchOben { get => vcpBetonkantenbruchOben; set { vcpBetonkantenbruchOben = value; OnPropertyChanged("VcpBetonkantenbruchOben"); } }
        public Betonkantenbruch VPlusBetonkantenbruchUnten { get => vPlusBetonkantenbruchUnten; set { vPlusBetonkantenbruchUnten = value; OnPropertyChanged("VPlusBetonkantenbruchUnten"); } }
        public Betonkantenbruch VMinusBetonkantenbruchUnten { get => vMinusBetonkantenbruchUnten; set { vMinusBetonkantenbruchUnten = value; OnPropertyChanged("VMinusBetonkantenbruchUnten"); } }
        public Betonausbruch VcpBetonkantenbruchUnten { get => vcpBetonkantenbruchUnten; set { vcpBetonkantenbruchUnten = value; OnPropertyChanged("VcpBetonkantenbruchUnten"); } }

        /// <summary>
        /// The three Gesamt entries are never reset.
        /// </summary>
        public Betonkantenbruch VPlusBetonkantenbruchGesamt { get => vPlusBetonkantenbruchGesamt; set { vPlusBetonkantenbruchGesamt = value; OnPropertyChanged("VPlusBetonkantenbruchGesamt"); } }
        public Betonkantenbruch VMinusBetonkantenbruchGesamt { get => vMinusBetonkantenbruchGesamt; set { vMinusBetonkantenbruchGesamt = value; OnPropertyChanged("VMinusBetonkantenbruchGesamt"); } }
        public Betonausbruch VcpBetonkantenbruchGesamt { get => vcpBetonkantenbruchGesamt; set { vcpBetonkantenbruchGesamt = value; OnPropertyChanged("VcpBetonkantenbruchGesamt"); } }


        /// <summary>
        /// Reset assigns null here with a notice.
        /// </summary>
        public Betonkantenbruch MassgFallBetonkantenbruchUnten { get => massgFallBetonkantenbruchUnten; set { massgFallBetonkantenbruchUnten = value; OnPropertyChanged("MassgFallBetonkantenbruchUnten"); } }
        public Betonkantenbruch MassgFallBetonkantenbruchRechts { get => massgFallBetonkantenbruchRechts; set { massgFallBetonkantenbruchRechts = value; OnPropertyChanged("MassgFallBetonkantenbruchRechts"); } }
        public List<FallBetonkantenbruch> FaelleBetonkantenbruchLinks { get => faelleBetonkantenbruchLinks; set { faelleBetonkantenbruchLinks = value; OnPropertyChanged("FaelleBetonkantenbruchLinks"); } }
        /// <summary>
        /// Reset does not replace the BKB case lists, so they keep earlier items and start null.
        /// </summary>
        public List<FallBetonkantenbruch> FaelleBetonkantenbruchLinksBKB { get => faelleBetonkantenbruchLinksBKB; set { faelleBetonkantenbruchLinksBKB = value; OnPropertyChanged("FaelleBetonkantenbruchLinksBKB"); } }
        /// <summary>
        /// Reset sets this index to 0, like the other three sides.
        /// </summary>
        public int MassgFallLinks { get => massgFallLinks; set { massgFallLinks = value; OnPropertyChanged("MassgFallLinks"); } }
        public List<FallBetonkantenbruch> FaelleBetonkantenbruchRechts { get => faelleBetonkantenbruchRechts; set { faelleBetonkantenbruchRechts = value; OnPropertyChanged("FaelleBetonkantenbruchRechts"); } }
        public List<FallBetonkantenbruch> FaelleBetonkantenbruchRechtsBKB { get => faelleBetonkantenbruchRechtsBKB; set { faelleBetonkantenbruchRechtsBKB = value; OnPropertyChanged("FaelleBetonkantenbruchRechtsBKB"); } }
        public int MassgFallRechts { get => massgFallRechts; set { massgFallRechts = value; OnPropertyChanged("MassgFallRechts"); } }
        public List<FallBetonkantenbruch> FaelleBetonkantenbruchOben { get => faelleBetonkantenbruchOben; set { faelleBetonkantenbruchOben = value; OnPropertyChanged("FaelleBetonkantenbruchOben"); } }
        public List<FallBetonkantenbruch> FaelleBetonkantenbruchObenBKB { get => faelleBetonkantenbruchObenBKB; set { faelleBetonkantenbruchObenBKB = value; OnPropertyChanged("FaelleBetonkantenbruchObenBKB"); } }
        public int MassgFallOben { get => massgFallOben; set { massgFallOben = value; OnPropertyChanged("MassgFallOben"); } }
        public List<FallBetonkantenbruch> FaelleBetonkantenbruchUnten { get => faelleBetonkantenbruchUnten; set { faelleBetonkantenbruchUnten = value; OnPropertyChanged("FaelleBetonkantenbruchUnten"); } }
        public List<FallBetonkantenbruch> FaelleBetonkantenbruchUntenBKB { get => faelleBetonkantenbruchUntenBKB; set { faelleBetonkantenbruchUntenBKB = value; OnPropertyChanged("FaelleBetonkantenbruchUntenBKB"); } }
        public int MassgFallUnten { get => massgFallUnten; set { massgFallUnten = value; OnPropertyChanged("MassgFallUnten"); } }
        public Betonkantenbruch MassgFallBetonkantenbruchLinks { get => massgFallBetonkantenbruchLinks; set { massgFallBetonkantenbruchLinks = value; OnPropertyChanged("MassgFallBetonkantenbruchLinks"); } }
        public Betonkantenbruch MassgFallBetonkantenbruchOben { get => massgFallBetonkantenbruchOben; set { massgFallBetonkantenbruchOben = value; OnPropertyChanged("MassgFallBetonkantenbruchOben"); } }
        /// <summary>
        /// This is not cleared by Reset.
        /// </summary>
        public Betonkantenbruch MassgBetonkantenbruchGesamt { get => massgBetonkantenbruchGesamt; set { massgBetonkantenbruchGesamt = value; OnPropertyChanged("MassgBetonkantenbruchGesamt"); } }

        /// <summary>
        /// The constructor writes 0 here once and Reset writes it twice, each time with a notice.
        /// </summary>
        public int MassgRand { get => massgRand; set { massgRand = value; OnPropertyChanged("MassgRand"); } }

        /// <summary>
        /// A negative value gives "-", otherwise a percentage; only "StatusVdc" is announced.
        /// </summary>
        public double StatusVdc
        {
            get => statusVdc;
            set
            {
                statusVdc = value;
                // The field is tested directly, so only "StatusVdc" is announced.
                if (statusVdc < 0)
                {
                    statusVdcText = "-";
                }
                else
                {
                    statusVdcText = statusVdc.ToString(" 0.0 %");
                }
                OnPropertyChanged("StatusVdc");
            }
        }
        /// <summary>
        /// Reset first writes an empty string here; then StatusVdc = 0 turns it into " 0.0 %", and
        /// this property finally sets "-" again.
        /// </summary>
        public string StatusVdcText { get => statusVdcText; set { statusVdcText = value; OnPropertyChanged("StatusVdcText"); } }
        /// <summary>
        /// Reset zeroes this value.
        /// </summary>
        public double AlphaEqVc { get => alphaEqVc; set { alphaEqVc = value; OnPropertyChanged("AlphaEqVc"); } }

        public int Anzahl_n1 { get => anzahl_n1; set { anzahl_n1 = value; OnPropertyChanged("Anzahl_n1"); } }
        /// <summary>
        /// Reset zeroes this value; the constructor relies on the default of 0.
        /// </summary>
        public double Fedlim { get => fedlim; set { fedlim = value; OnPropertyChanged("Fedlim"); } }
        public double MaxSchraegzuglast { get => maxSchraegzuglast; set { maxSchraegzuglast = value; OnPropertyChanged("MaxSchraegzuglast"); } }
        public double NgEd { get => ngEd; set { ngEd = value; OnPropertyChanged("NgEd"); } }
        public double VxgEd { get => vxgEd; set { vxgEd = value; OnPropertyChanged("VxgEd"); } }
        public double VygEd { get => vygEd; set { vygEd = value; OnPropertyChanged("VygEd"); } }
        public double FgEd { get => fgEd; set { fgEd = value; OnPropertyChanged("FgEd"); } }
        /// <summary>
        /// These three are formatted without a negative check, and their Text properties get no
        /// notice when the number changes.
        /// </summary>
        public double StatusFgEd { get => statusFgEd; set { statusFgEd = value; statusFgEdText = statusFgEd.ToString(" 0.0 %"); OnPropertyChanged("StatusFgEd"); } }
        /// <summary>
        /// This is null in a new instance and " 0.0 %" after Reset, because no "-" is assigned.
        /// </summary>
        public string StatusFgEdText { get => statusFgEdText; set { statusFgEdText = value; OnPropertyChanged("StatusFgEdText"); } }
        public double StatusFgEd_3kN { get => statusFgEd_3kN; set { statusFgEd_3kN = value; statusFgEd_3kNText = statusFgEd_3kN.ToString(" 0.0 %"); OnPropertyChanged("StatusFgEd_3kN"); } }
        /// <summary>
        /// Neither the constructor nor Reset sets the 3kN or 2kN values, so both texts stay null
        /// until their numbers are set.
        /// </summary>
        public string StatusFgEd_3kNText { get => statusFgEd_3kNText; set { statusFgEd_3kNText = value; OnPropertyChanged("StatusFgEd_3kNText"); } }
        public double StatusFgEd_2kN { get => statusFgEd_2kN; set { statusFgEd_2kN = value; statusFgEd_2kNText = statusFgEd_2kN.ToString(" 0.0 %"); OnPropertyChanged("StatusFgEd_2kN"); } }
        public string StatusFgEd_2kNText { get => statusFgEd_2kNText; set { statusFgEd_2kNText = value; OnPropertyChanged("StatusFgEd_2kNText"); } }

        /// <summary>
        /// This is never reset.
        /// </summary>
        public int AnzahlAnkerMF { get => anzahlAnkerMF; set { anzahlAnkerMF = value; OnPropertyChanged("AnzahlAnkerMF"); } }
        /// <summary>
        /// Needs sharedMainWindow.mainViewModel and its DuebelListe to exist before construction,
        /// because every per-fastener array is sized from its Count. An empty list yields
        /// zero-length arrays. If the fastener count changes later, the arrays keep the old length
        /// until Reset runs.
        /// </summary>
        public ErgebnisViewModel()
        {
            // Notices raised inside the constructor reach no handler, because nothing can
            // subscribe before the constructor returns.
            CalcMethTyp = "A";

            // These zeros match the double defaults; the assignments only make the start state
            // explicit.
            MaxZuglast = 0;
            SummeZuglast = 0;
            SummeDrucklast = 0;

            MaxZuglastStat = 0;
            SummeZuglastStat = 0;

            // Empty strings, rather than the string default of null, give bound views an empty
            // start text.
            FehlerTextZug = "";
            FehlerTextQuerzug = "";

            MaxQuerlast = 0;
            MaxQuerlastStat = 0;

            // Both counts start at 0 here and after Reset.
            AnzZugduebel = 0;
            AnzQuerzugduebel = 0;

            ZugkraefteVorhanden = false;
            QuerkraefteVorhanden = false;

            //Bemessung auf Zugkräfte
            StatusNdMax = 0;
            // Must come after StatusNdMax = 0. That setter writes " 0.0 %", and this line replaces
            // it with "-" so an unrun check shows a dash. Swapping the two lines would show " 0.0
            // %" instead.
            StatusNdMaxText = "-";

            //Bemessung auf Querkräfte
            StatusVdMax = 0;
            // Overwrites the " 0.0 %" just written by the StatusVdMax setter; keep the order.
            StatusVdMaxText = "-";

            //Bemessung auf Interaktion
            StatusIdMax = 0;
            // Overwrites the " 0.0 %" from the StatusIdMax setter; keep the order.
            StatusIdMaxText = "-";

            //Gesamtauslastung
            StatusMax = 0;
            // Overwrites the " 0.0 %" from the StatusMax setter; keep the order.
            StatusMaxText = "-";

            //Bemessung Stahlversagen für Zug
            NRds = 0;
            // NRks is zeroed while N0Rks is left at its default.
            NRks = 0;
            // Partial factors start at 1, so a division by an unset factor leaves the value
            // unchanged rather than dividing by zero.
            GammaMsN = 1;

            // Count is read again for every array, so all arrays here share one length only if
            // DuebelListe does not change while the constructor runs.
            StatusNdsi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            NEdi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            StatusNds = 0;
            // StatusNds = 0 already produced " 0.0 %" because zero is not negative; this line sets
            // the dash.
            StatusNdsText = "-";

            //Bemessung Stahlversagen Ermüdung
            NRdsEn = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            NRds0n = 0;
            // The fatigue factors also start at 1.
            GammaMsNfatn = 1;

            // These two arrays and NRdsEn get the same length.
            DNEdi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            NElodi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];

            NRdpEn = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            NRdp0n = 0;

            // The shear fatigue arrays are sized the same way as the tension ones.
            VRdsEn = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            VRds0n = 0;
            GammaMsVfatn = 1;

            DVEdi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            VElodi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];

            //kritische Achsabstände
            PsiC = 0;
            
            //Verbundversagen
            NRkp = 0; 
            // NRdp and NRkp are zeroed, but N0Rkp is not assigned here.
            NRdp = 0;
            // This writes " 0.0 %" to the text field without a text notice; the next line replaces
            // it with "-" through the property.
            StatusNdp = 0;
            StatusNdpText = "-";
            // The per-fastener bond array is created after the status pair, and the order between
            // them has no effect.
            StatusNdpi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];

            //Betonversagen auf Druck
            StatusNdc = 0;
            // The "-" must follow StatusNdc = 0, or the setter's " 0.0 %" would remain.
            StatusNdcText = "-";

            //Spaltversagen
            StatusNdsp = 0;
            StatusNdspText = "-";
            // This double has no text form, so 0 is its only start value.
            CcrspText = 0;

            //Abminderungsfaktor für elastische Nachweise
            ElaRigNEdi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            DeltaNEdi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];

            //Spannungsspitze Platte
            StatusDeltaMax = 0;
            // "-" is set after the number, as with the other status pairs.
            StatusDeltaMaxText = "-";

            //Neigung Spannungsspitze Platte
            StatusDeltaSlope = 0;
            StatusDeltaSlopeText = "-";

            //Neigung Spannungsspitze Platte
            StatusDeltaSum = 0;
            // StatusDeltaSum routes its text through the property, so this is the second
            // StatusDeltaSumText notice here.
            StatusDeltaSumText = "-";

            //Spannungsspitze am Stahlprofil in Ankerrichtung
            StatusSpannung = 0;
            StatusSpannungText = "-";

            //Spannungsspitze an der Ankerplatte
            StatusPlatteMax = 0;
            // StatusPlatteMax already raised a text notice with " 0.0 %", and this one replaces it
            // with "-".
            StatusPlatteMaxText = "-";

            //Spannungsspitze am Stahlprofil quer zur Ankerrichtung
            StatusSpannungQuer = 0;
            StatusSpannungQuerText = "-";

            //Bemessung auf Stahlversagen Querlast
            VRds = 0;
            VRks = 0;
            // GammaMsV starts at 1 like the other steel factors.
            GammaMsV = 1;

            StatusVdsi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            // Both shear arrays are created before the status fields are written.
            VEdi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            // Assigns the fields directly, so no notices are raised for StatusVds or StatusVdsText
            // at this point.
            statusVds = 0;
            statusVdsText = "-";

            //Biegung
            boolCalcBiegung = false;
            M0Rks = 0;
            // The bending factor starts at 1.
            GammaMsM = 1;

            // MRksi is sized like the other per-fastener arrays.
            MRksi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];

            VResdi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            VRdsMi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];

            StatusVdsMi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            StatusVdsNi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            // Each bending status number is followed by a "-" text.
            StatusVdsM = 0;
            StatusVdsMText = "-";
            StatusVdsN = 0;
            StatusVdsNText = "-";

            //Bemessung auf Betonversagen mit Hebelarm
            StatusVdcp = 0;
            // StatusVdcp has no sign test, so the dash exists only because of this line.
            StatusVdcpText = "-";

            StatusVdc = 0;
            StatusVdcText = "-";
            // MassgRand starts at 0 here.
            MassgRand = 0;

            //Bemessung auf Interaktion
            StatusIdsi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            AlphaIdsi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            // StatusIds = 0 formats " 0.0 %" first; the following line replaces it with "-".
            StatusIds = 0;
            StatusIdsText = "-";
            // StatusIdc also formats first, and the dash comes from the next line.
            StatusIdc = 0;
            StatusIdcText = "-";
            StatusIdc1 = 0;
            StatusIdc2 = 0;

            // Assigned to the field, so no MeldungenListe notice is raised while the object is
            // built.
            meldungenListe = new ObservableCollection<Meldungen>();

            // Creating the list here means Json.NET deserialization, which runs this constructor,
            // also yields an empty list for this ignored field.
            dyna_LF_Querzug = new List<Einwirkungen>();

        }

        /// <summary>
        /// Returns every listed result to its start value and rebuilds the per-fastener arrays at
        /// the current DuebelListe.Count. It has the same precondition on
        /// sharedMainWindow.mainViewModel as the constructor. ElaRigNEdi, DeltaNEdi and several
        /// single results are not listed here, so they keep their previous values and array
        /// lengths.
        /// </summary>
        public void Reset()
        {
            // All assignments in Reset go through the properties except the few direct field
            // writes, so most of them raise notices.
            LastfallID = 0;
            // Cleared here but set to "A" again further down, so after Reset it always ends as
            // "A".
            CalcMethTyp = string.Empty;
            // Both flags are set to false again later in this method.
            ZugkraefteVorhanden = false;
            QuerkraefteVorhanden = false;
            MaxZuglast = 0;
            SummeZuglast = 0;
            MaxZuglastStat = 0;
            SummeZuglastStat = 0;
            // New array instances replace the old ones; anyone holding the previous arrays keeps
            // stale data.
            SchwerpunktZuglast = new double[2];
            // Reset gives this a new two-element array with a notice.
            Druckspannung_max_Koord_x = new double[2];
            // ProfilDeformation gets a new three-element array.
            ProfilDeformation = new double[3];
            // Assigned through the property, which raises a notice. At the end of Reset it is
            // replaced again through the property, so bound views follow the final instance.
            MeldungenListe = new ObservableCollection<Meldungen>();
            // New empty lists replace the old ones; any caller still holding an old list keeps its
            // items.
            KombBetonausbrueche = new List<Herausziehen>();
            KombBetonausbrueche_hef = new List<Herausziehen>();
            // Betonausbrueche is replaced here, while BetonausbruecheEinzel is not.
            Betonausbrueche = new List<Betonausbruch>();
            PryoutBetonausbrueche = new List<Betonausbruch>();
            PryoutHerausziehen = new List<Herausziehen>();

            // Only the four plain case lists are replaced; their BKB counterparts are not.
            FaelleBetonkantenbruchLinks = new List<FallBetonkantenbruch>();
            FaelleBetonkantenbruchRechts = new List<FallBetonkantenbruch>();
            FaelleBetonkantenbruchOben = new List<FallBetonkantenbruch>();
            FaelleBetonkantenbruchUnten = new List<FallBetonkantenbruch>();

            // default for Point3D is (0, 0, 0).
            MaxPlattenVerschiebung = default;
            // Chosen entries are set to null, so readers must check for null after Reset.
            MassgKombBetonausbruch = null;
            MassgKombBetonausbruch_hef = null;
            MassgBetonausbruch = null;

            // All four massgFall entries are nulled, with a notice each.
            MassgFallBetonkantenbruchLinks = null;
            MassgFallBetonkantenbruchRechts = null;
            MassgFallBetonkantenbruchOben = null;
            MassgFallBetonkantenbruchUnten = null;
            // Only the Einzel entry is nulled here; its _hef variant is not.
            MassgBetonausbruchEinzel = null;
            // Sets false, unlike the true start value of a new instance.
            LineareVerteilung = false;

            // This writes through the property with a notice; the later field write of the same
            // value raises none.
            BoolCalcBiegung = false;
            // These empty texts are overwritten further down. The status setters reformat them to
            // " 0.0 %", and the explicit "-" assignments follow later.
            StatusFgEdText = string.Empty;
            StatusVdcText = string.Empty;
            StatusNdcText = string.Empty;
            // The error texts are set to empty strings here and again further down.
            FehlerTextZug = string.Empty;
            FehlerTextQuerzug = string.Empty;

            // No "-" follows for StatusFgEdText, so after Reset it shows " 0.0 %" in the current
            // culture.
            StatusFgEd = 0;
            // StatusVdc and StatusNdc both go through setters here, which turn their texts into "
            // 0.0 %" until the "-" lines later in Reset.
            StatusVdc = 0;
            StatusNdc = 0;
            // StatusVdcp gets its "-" only later in this method.
            StatusVdcp = 0;
            // Hmin is zeroed here and nowhere else.
            Hmin = 0;
            // CcrspText is zeroed here and again further down.
            CcrspText = 0;
            // Of the alphaEq values, only these four are reset.
            AlphaEqNc = 0;
            AlphaEqVc = 0;
            AlphaEqVcpc = 0;
            AlphaEqVcpp = 0;
            // All four resultant values are zeroed.
            NgEd = 0;
            VxgEd = 0;
            VygEd = 0;
            FgEd = 0;
            // Druckspannung_mittel and Druckspannung_max are zeroed here, but Betondehnung_max is
            // not.
            DistanzZugDruckpunkt = 0;
            Druckspannung_mittel = 0;
            Druckspannung_max = 0;
            MaxStressZug = 0;
            MaxStressQuerzug = 0;
            // These four lists get new empty instances with notices.
            Betonausbrueche_hef = new List<Betonausbruch>();
            BetonausbruecheEinzel_hef = new List<Betonausbruch>();
            PryoutBetonausbrueche_hef = new List<Betonausbruch>();
            PryoutHerausziehen_hef = new List<Herausziehen>();
            // MaxSchraegzuglast and Fedlim are zeroed.
            MaxSchraegzuglast = 0;
            Fedlim = 0;
            MaxQuerlastStat = 0;
            // Assigning null clears both images for bound views.
            PlateStressImage = null;
            ConcreteStressImage = null;
            // MassgRand is zeroed here and again further down.
            MassgRand = 0;
            // The four massgFall indices are zeroed.
            MassgFallRechts = 0;
            MassgFallLinks = 0;
            MassgFallOben = 0;
            MassgFallUnten = 0;
            // MassgDuebelNrM is zeroed, but MassgDuebelNrIs is not.
            MassgDuebelNrM = 0;

            // Final value of CalcMethTyp after Reset, so it matches a freshly built instance.
            CalcMethTyp = "A";

            // From here on the constructor's assignments are repeated. Values already cleared
            // above are written again, raising a second notice each.
            MaxZuglast = 0;
            SummeZuglast = 0;
            SummeDrucklast = 0;

            MaxZuglastStat = 0;
            SummeZuglastStat = 0;
            // SummeDrucklast is written a second time within this block.
            SummeDrucklast = 0;

            // This is the second empty-string write to the error texts in this Reset.
            FehlerTextZug = "";
            FehlerTextQuerzug = "";

            MaxQuerlast = 0;
            MaxQuerlastStat = 0;

            AnzZugduebel = 0;
            AnzQuerzugduebel = 0;

            // This is the second false write to the two flags.
            ZugkraefteVorhanden = false;
            QuerkraefteVorhanden = false;

            //Bemessung auf Zugkräfte
            StatusNdMax = 0;
            // Must follow StatusNdMax = 0, which writes " 0.0 %"; this line restores the dash.
            StatusNdMaxText = "-";

            //Bemessung auf Querkräfte
            StatusVdMax = 0;
            // This overwrites the " 0.0 %" written by StatusVdMax.
            StatusVdMaxText = "-";

            //Bemessung auf Interaktion
            StatusIdMax = 0;
            // This overwrites the " 0.0 %" from StatusIdMax.
            StatusIdMaxText = "-";

            //Gesamtauslastung
            StatusMax = 0;
            // This overwrites the " 0.0 %" from StatusMax.
            StatusMaxText = "-";

            //Bemessung Stahlversagen für Zug
            NRds = 0;
            NRks = 0;
            // GammaMsN returns to 1.
            GammaMsN = 1;

            // Array lengths follow the current fastener count, so Reset is the way to resize them
            // after fasteners are added or removed.
            StatusNdsi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            // NEdi is recreated at the current count; an old reference keeps its length and
            // values.
            NEdi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            // The following "-" assignment replaces the " 0.0 %" this produces.
            StatusNds = 0;
            StatusNdsText = "-";

            //Bemessung Stahlversagen Ermüdung
            NRdsEn = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            // NRds0n is zeroed and its array is rebuilt.
            NRds0n = 0;
            GammaMsNfatn = 1;

            // Both fatigue tension arrays get the current length.
            DNEdi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            NElodi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];

            // NRdpEn is rebuilt and NRdp0n is zeroed.
            NRdpEn = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            NRdp0n = 0;

            // The shear fatigue array and its scalar are reset together.
            VRdsEn = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            VRds0n = 0;
            GammaMsVfatn = 1;

            DVEdi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            VElodi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];

            //kritische Achsabstände
            PsiC = 0;

            //Verbundversagen
            NRkp = 0;
            // NRdp is zeroed again, but N0Rkp and the bond strengths are not touched.
            NRdp = 0;
            // StatusNdp formats " 0.0 %", which the next line turns into "-".
            StatusNdp = 0;
            StatusNdpText = "-";
            // StatusNdpi gets a new array at the current count.
            StatusNdpi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];

            //Betonversagen auf Druck
            StatusNdc = 0;
            // This is StatusNdcText's final value after Reset.
            StatusNdcText = "-";

            //Spaltversagen
            StatusNdsp = 0;
            // StatusNdspText ends as "-".
            StatusNdspText = "-";
            // CcrspText is zeroed a second time.
            CcrspText = 0;

            //Spannungsspitze Platte
            StatusDeltaMax = 0;
            // StatusDeltaMaxText ends as "-".
            StatusDeltaMaxText = "-";

            //Neigung Spannungsspitze Platte
            StatusDeltaSlope = 0;
            // StatusDeltaSlopeText ends as "-".
            StatusDeltaSlopeText = "-";

            //Neigung Spannungsspitze Platte
            StatusDeltaSum = 0;
            // StatusDeltaSumText ends as "-" after two notices.
            StatusDeltaSumText = "-";

            //Spannungsspitze am Stahlprofil in Ankerrichtung
            StatusSpannung = 0;
            // StatusSpannungText ends as "-".
            StatusSpannungText = "-";

            //Spannungsspitze an der Ankerplatte
            StatusPlatteMax = 0;
            // StatusPlatteMaxText ends as "-".
            StatusPlatteMaxText = "-";

            //Spannungsspitze am Stahlprofil quer zur Ankerrichtung
            StatusSpannungQuer = 0;
            // StatusSpannungQuerText ends as "-".
            StatusSpannungQuerText = "-";

            //Bemessung auf Stahlversagen Querlast
            VRds = 0;
            // VRks is zeroed, but V0Rks is left alone.
            VRks = 0;
            // GammaMsV returns to 1.
            GammaMsV = 1;

            // Both shear arrays are recreated at the current count.
            StatusVdsi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            VEdi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            // Writes the fields directly, so no notice is raised for StatusVds or its text during
            // Reset.
            statusVds = 0;
            statusVdsText = "-";

            //Biegung
            boolCalcBiegung = false;
            // Only M0Rks is zeroed among the bending resistances.
            M0Rks = 0;
            GammaMsM = 1;

            // MRksi is rebuilt at the current count.
            MRksi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];

            // VResdi and VRdsMi are rebuilt together.
            VResdi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            VRdsMi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];

            // The bending status arrays are recreated.
            StatusVdsMi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            StatusVdsNi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            // Each of the two bending texts ends as "-".
            StatusVdsM = 0;
            StatusVdsMText = "-";
            StatusVdsN = 0;
            StatusVdsNText = "-";

            //Bemessung auf Betonversagen mit Hebelarm
            StatusVdcp = 0;
            // StatusVdcpText ends as "-", replacing the " 0.0 %" from earlier in Reset.
            StatusVdcpText = "-";

            StatusVdc = 0;
            // StatusVdcText ends as "-" here.
            StatusVdcText = "-";
            // MassgRand is zeroed for the second time.
            MassgRand = 0;

            //Bemessung auf Interaktion
            StatusIdsi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            // AlphaIdsi and StatusIdsi are rebuilt at the current count.
            AlphaIdsi = new double[sharedMainWindow.mainViewModel.DuebelListe.Count];
            // StatusIdsText ends as "-" after the next line.
            StatusIds = 0;
            StatusIdsText = "-";
            StatusIdc = 0;
            // StatusIdcText ends as "-".
            StatusIdcText = "-";
            // StatusIdc1 and StatusIdc2 are zeroed.
            StatusIdc1 = 0;
            StatusIdc2 = 0;

            // Replaces the list set earlier through MeldungenListe with a notice, so views rebind
            // to this instance.
            MeldungenListe = new ObservableCollection<Meldungen>();

            // Replaced without a notice; the field is excluded from JSON.
            dyna_LF_Querzug = new List<Einwirkungen>();
        }

        /// <summary>
        /// This is a field-like event, so handlers added with += run in the order they were added.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no argument, CallerMemberName supplies the calling member's name. All setters here
        /// pass the name explicitly, so renaming a property requires changing its string as well.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscriber, the null-conditional call skips everything, including creating
            // the event args. Otherwise handlers run synchronously inside the setter, so a handler
            // that sets another property re-enters this method before the first setter returns.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
