/*
 * Keeps the main screen's bindings in step with the program's state. Almost every property stores
 * a backing field and raises PropertyChanged by name, and several setters also update related
 * properties: visibility pairs, status texts, hole sizes, print radio flags and the load values in
 * InputViewModel. The constructor chooses the UI and print languages from the per-user values and
 * then calls newValues. newValues fills the brand images, shared lists, recent files, layouts, the
 * default plate and the anchor selection from AppStatics and InputViewModel. Many getters and
 * setters read InputViewModel's current anchor type, material, dimension, anchor group and load
 * case, so those must be selected before such members run. Language-dependent texts are refreshed
 * by handlers attached to the static LanguageSwitcher.LanguageChanged event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SharedLib.Actions;
using SharedLib.Backend;
using SharedLib.Backend.Save;
using SharedLib.Localization;
using SharedLib.Models;
using SharedLib.Statics;
using SharedLib.Utils.Update;

namespace SharedLib.ViewModels {
    /// <summary>
    /// Holds the state of the main screen and raises PropertyChanged for most of it so WPF bindings
    /// refresh. It covers branding, language, update and proxy settings, recent files and layouts,
    /// anchor choice, plate geometry, edge and spacing checks, loads, result visibility and print
    /// settings. Several members reach back into state through sharedMainWindow.mainViewModel
    /// instead of this, so they read whichever instance that field points to.
    /// </summary>
    public class MainViewModel : INotifyPropertyChanged {
        /// <summary>
        /// Created together with the instance. SelectedAnchor, SelectedAnchorName, gapSizeChanged
        /// and the load text setters all read this object's selections, so replacing it changes
        /// what those members see.
        /// </summary>
        InputViewModel inputViewModel = new InputViewModel();
        UIControlsViewModel uiControlsViewModel = new UIControlsViewModel();
        /// <summary>
        /// A plain List, so adding or removing results raises no collection notification. Bindings
        /// only see a new result set when the whole list is replaced through Ergebnisse.
        /// </summary>
        List<ErgebnisViewModel> ergebnisse = new List<ErgebnisViewModel>();
        /// <summary>
        /// These two start null and are only assigned through OldViewModel and
        /// AnkerGruppenEditorViewModel.
        /// </summary>
        OldViewModel oldViewModel;
        AnkergruppenEditorViewModel ankerGruppenEditorViewModel;
        IMainWindow mainWindow;
        /// <summary>
        /// Shared by every instance. It starts at 1 and is pre-incremented in newValues, so the
        /// first call hands out serialID 2, the next 3, and so on.
        /// </summary>
        public static int allSerials = 1;
        /// <summary>
        /// Holds the translated label text. It is written through AutoCalcLabel both in newValues
        /// and in the language handler, so it always notifies.
        /// </summary>
        string autoCalcLabel;
        int versionNo_LoadedFile;

        /// <summary>
        /// Each command object is created once per view model and exposed through a getter only, so
        /// bindings always receive the same instance.
        /// </summary>
        ICommand rtbAction = new RaenderAction();
        ICommand lastfallAction = new LastfallListeAction();
        ICommand editorShowActionCommand = new EditorShowAction();
        /// <summary>
        /// Assigned from allSerials in newValues, so each call of newValues gives this instance a
        /// fresh number.
        /// </summary>
        public int serialID;
        /// <summary>
        /// The camera angles start at 0. newValues gives X and Y their start values but never sets
        /// Z, so Z keeps the default 0 until something outside the reset writes it.
        /// </summary>
        private double cameraRotationX;
        private double cameraRotationY;
        private double cameraRotationZ;
        /// <summary>
        /// Read-only; there is no setter, so the command cannot be swapped from a binding.
        /// </summary>
        public ICommand RtbAction {
            get => rtbAction;
        }
        public ICommand LastfallAction {
            get => lastfallAction;
        }
        public ICommand EditorShowActionCommand {
            get => editorShowActionCommand;
        }
        /// <summary>
        /// Replacing the input model raises only InputViewModel. Derived properties such as
        /// SelectedAnchorName are not announced again here, so their bindings keep the old values
        /// until they are raised some other way.
        /// </summary>
        public InputViewModel InputViewModel {
            get => inputViewModel;
            set {
                inputViewModel = value;
                OnPropertyChanged("InputViewModel");
            }
        }
        public OldViewModel OldViewModel {
            get => oldViewModel;
            set {
                oldViewModel = value;
                OnPropertyChanged("OldViewModel");
            }
        }
        public UIControlsViewModel UIControlsViewModel {
            get => uiControlsViewModel;
            set {
                uiControlsViewModel = value;
                OnPropertyChanged("UIControlsViewModel");
            }
        }
        /// <summary>
        /// Replacing the list is the only way the results view learns of new results, because
        /// List&lt;T&gt; has no collection change events.
        /// </summary>
        public List<ErgebnisViewModel> Ergebnisse {
            get => ergebnisse;
            set {
                ergebnisse = value;
                OnPropertyChanged("Ergebnisse");
            }
        }
        public AnkergruppenEditorViewModel AnkerGruppenEditorViewModel {
            get => ankerGruppenEditorViewModel;
            set {
                ankerGruppenEditorViewModel = value;
                OnPropertyChanged("AnkerGruppenEditorViewModel");
            }
        }
        /// <summary>
        /// The value comes from the resource dictionary, so it holds the translated text, not the
        /// resource key.
        /// </summary>
        public string AutoCalcLabel {
            get {
                return autoCalcLabel;
            }
            set {
                autoCalcLabel = value;
                OnPropertyChanged("AutoCalcLabel");
            }
        }

        /// <summary>
        /// Handler for LanguageSwitcher.LanguageChanged, so the label follows the active language.
        /// The resource key must exist in the merged dictionaries, or FindResource throws.
        /// </summary>
        private void translateAutoCalcLabel(object sender, EventArgs e) {
            // Goes through the setter, so the bound label refreshes as soon as the language switch
            // raises the event.
            AutoCalcLabel = Application.Current.FindResource("Automatische_Berechnung").ToString();
        }

        /// <summary>
        /// Until this is called, mainWindow stays null, because the constructor clears it
        /// explicitly.
        /// </summary>
        public void SetMainWindow(IMainWindow window) {
            this.mainWindow = window;
        }

        /// <summary>
        /// Plain property without change notification; bindings will not see updates to it.
        /// </summary>
        public int VersionNo_LoadedFile {
            get { return versionNo_LoadedFile; }
            set { versionNo_LoadedFile = value; }
        }

        /// <summary>
        /// Every set notifies, even when the angle is unchanged; there is no equality guard like
        /// the one on SummeAchsX.
        /// </summary>
        public double CameraRotationX {
            get { return cameraRotationX; }
            set { cameraRotationX = value; OnPropertyChanged("CameraRotationX"); }
        }
        public double CameraRotationY {
            get { return cameraRotationY; }
            set { cameraRotationY = value; OnPropertyChanged("CameraRotationY"); }
        }
        public double CameraRotationZ {
            get { return cameraRotationZ; }
            set { cameraRotationZ = value; OnPropertyChanged("CameraRotationZ"); }
        }



        // HEADER
        string appTitle;
        /// <summary>
        /// Setting this property later replaces the brand title that newValues copied from
        /// appTitleFirma.
        /// </summary>
        public string AppTitle {
            get { return appTitle; }
            set {
                appTitle = value;
                OnPropertyChanged("AppTitle");
            }
        }

        /// <summary>
        /// newValues sets this through the setter, so unlike AppTitle the icon change is announced
        /// on every reset.
        /// </summary>
        string appIcon;
        public string AppIcon {
            get { return appIcon; }
            set {
                appIcon = value;
                OnPropertyChanged("AppIcon");
            }
        }

        /// <summary>
        /// Holds the title built in newValues, possibly with an added suffix. AppTitle receives a
        /// copy of the string, so changing this property afterwards leaves AppTitle as it was.
        /// </summary>
        string appTitleFirma;
        public string AppTitleFirma {
            get { return appTitleFirma; }
            set {
                appTitleFirma = value;
                OnPropertyChanged("AppTitleFirma");
            }
        }

        /// <summary>
        /// Runs the plate-shape action with the same plate ID 10000 that newValues gives the
        /// default AnkerPlatte.
        /// </summary>
        public void startBerechnungen() {
            // A new action is created for each call instead of reusing AnkerPlattenCommand. Both
            // are of the same type.
            AnkerplattenformAction action = new AnkerplattenformAction();
            action.Execute(10000);
        }

        // NEW
        string btnHomeImageSource;
        /// <summary>
        /// The button image paths are relative strings. newValues writes their fields directly, so
        /// after a reset the toolbar only shows new images if the view reads these properties
        /// again.
        /// </summary>
        public string BtnHomeImageSource {
            get { return btnHomeImageSource; }
            set {
                btnHomeImageSource = value;
                OnPropertyChanged("BtnHomeImageSource");
            }
        }

        /// <summary>
        /// Like the other button images, this is chosen per brand in newValues and differs only in
        /// the file name suffix.
        /// </summary>
        string btnNeuImageSource;
        public string BtnNeuImageSource {
            get { return btnNeuImageSource; }
            set {
                btnNeuImageSource = value;
                OnPropertyChanged("BtnNeuImageSource");
            }
        }

        // OPEN
        string btnOeffnenImageSource;
        public string BtnOeffnenImageSource {
            get { return btnOeffnenImageSource; }
            set {
                btnOeffnenImageSource = value;
                OnPropertyChanged("BtnOeffnenImageSource");
            }
        }

        // SAVE
        string btnSpeichernImageSource;
        public string BtnSpeichernImageSource {
            get { return btnSpeichernImageSource; }
            set {
                btnSpeichernImageSource = value;
                OnPropertyChanged("BtnSpeichernImageSource");
            }
        }

        // SAVE AS
        string btnSpeichernUnterImageSource;
        public string BtnSpeichernUnterImageSource {
            get { return btnSpeichernUnterImageSource; }
            set {
                btnSpeichernUnterImageSource = value;
                OnPropertyChanged("BtnSpeichernUnterImageSource");
            }
        }

        // PRINT
        string btnDruckenImageSource;
        public string BtnDruckenImageSource {
            get { return btnDruckenImageSource; }
            set {
                btnDruckenImageSource = value;
                OnPropertyChanged("BtnDruckenImageSource");
            }
        }

        // OPTIONS
        string btnProxyImageSource;
        public string BtnProxyImageSource {
            get { return btnProxyImageSource; }
            set {
                btnProxyImageSource = value;
                OnPropertyChanged("BtnProxyImageSource");
            }
        }

        // UPDATE
        string btnUpdateImageSource;
        public string BtnUpdateImageSource {
            get { return btnUpdateImageSource; }
            set {
                btnUpdateImageSource = value;
                OnPropertyChanged("BtnUpdateImageSource");
            }
        }


        //REDO
        string btnRedoImageSource;
        public string BtnRedoImageSource {
            get { return btnRedoImageSource; }
            set {
                btnRedoImageSource = value;
                OnPropertyChanged("BtnRedoImageSource");
            }
        }

        //UNDO
        string btnUndoImageSource;
        public string BtnUndoImageSource {
            get { return btnUndoImageSource; }
            set {
                btnUndoImageSource = value;
                OnPropertyChanged("BtnUndoImageSource");
            }
        }

        /// <summary>
        /// One of five brand visibilities. newValues collapses all five through their setters
        /// before it makes one of them visible.
        /// </summary>
        private Visibility visibilitySELRANEX;
        public Visibility VisibilitySELRANEX {
            get { return visibilitySELRANEX; }
            set {
                visibilitySELRANEX = value;
                OnPropertyChanged("VisibilitySELRANEX");
            }
        }


        private Visibility visibilityEltano;
        public Visibility VisibilityEltano {
            get { return visibilityEltano; }
            set {
                visibilityEltano = value;
                OnPropertyChanged("VisibilityEltano");
            }
        }


        private Visibility visibilityBrivedex;
        public Visibility VisibilityBrivedex {
            get { return visibilityBrivedex; }
            set {
                visibilityBrivedex = value;
                OnPropertyChanged("VisibilityBrivedex");
            }
        }


        private Visibility visibilityDalnono;
        public Visibility VisibilityDalnono {
            get { return visibilityDalnono; }
            set {
                visibilityDalnono = value;
                OnPropertyChanged("VisibilityDalnono");
            }
        }

        private Visibility visibilityGarnetia;
        public Visibility VisibilityGarnetia {
            get { return visibilityGarnetia; }
            set {
                visibilityGarnetia = value;
                OnPropertyChanged("VisibilityGarnetia");
            }
        }

        /// <summary>
        /// Subscribes to the static LanguageChanged event. The static event keeps a reference to
        /// this instance for as long as the subscription lasts.
        /// </summary>
        public MainViewModel() {
            LanguageSwitcher.LanguageChanged += translateAutoCalcLabel;
            // The back and forward buttons start disabled. newValues does not touch these two
            // fields, so a later reset keeps whatever state they have reached.
            zurueckButtonEnabled = false;
            vorButtonEnabled = false;

            // The language list is read before the fallbacks below. The fallback index 1 requires
            // the list to have at least two entries.
            sprachenliste = AppStatics.verfuegbareSprachen;
            // With no stored language, the thread culture name (for example "de-DE") is used as
            // the code to look for.
            string sprache = AppStatics.benutzerSpezifischeWerte.sprache ?? Thread.CurrentThread.CurrentCulture.ToString();
            // The print language only differs from the UI language when a UI language was stored.
            // Otherwise both start from the thread culture.
            string spracheAusdruck = AppStatics.benutzerSpezifischeWerte.sprache == null ? sprache : AppStatics.benutzerSpezifischeWerte.spracheAusdruck;
            // Scans the whole list without breaking, so if a code appears twice the last match
            // wins for both selections.
            foreach (var item in sprachenliste) {
                // string.Equals compares ordinally and is case-sensitive, so "de-de" does not
                // match "de-DE". An entry whose SprachenKuerzel is null makes this call throw.
                if (item.SprachenKuerzel.Equals(sprache)) {
                    // The backing fields are written directly here. This does not go through the
                    // SelectedSprache setter, so LanguageSwitcher.setLanguage is not called and
                    // the print resources are not reloaded during construction.
                    selectedSprache = item;
                }
                // The print language is matched in the same pass, so both selections may land on
                // the same entry.
                if (item.SprachenKuerzel.Equals(spracheAusdruck)) {
                    selectedSpracheAusdruck = item;
                }
            }
            // An unknown code falls back to entry 1 of the list, not entry 0.
            if (selectedSprache == null) {
                selectedSprache = sprachenliste[1];
            }
            if (selectedSpracheAusdruck == null) {
                selectedSpracheAusdruck = sprachenliste[1];
            }

            mainWindow = null;
            // Most of the initial state lives in newValues so it can be reset later without
            // creating a new instance.
            newValues();
        }

        /// <summary>
        /// Resets the screen to its start state. Many values are written to backing fields instead
        /// of setters, so no PropertyChanged is raised for those. A caller that rebinds afterwards,
        /// or that relies on the properties raised here, sees only the changes that went through
        /// setters.
        /// </summary>
        public void newValues() {
            // All five brand visibilities are collapsed through their setters first. The switch
            // below then makes exactly one of them visible through its field.
            VisibilitySELRANEX = Visibility.Collapsed;
            VisibilityEltano = Visibility.Collapsed;
            VisibilityGarnetia = Visibility.Collapsed;
            VisibilityBrivedex = Visibility.Collapsed;
            VisibilityDalnono = Visibility.Collapsed;
            // Hidden, not Collapsed, so the indicator keeps its layout space while no calculation
            // is running.
            RechnetGerade = Visibility.Hidden;

            // Brand number from AppStatics.firma. Values 1 to 4 pick a branded title and icon set
            // whose file names end in _S, _Q, _M or _H. Every other value, including 0, takes the
            // default branch with un-suffixed images.
            switch (Statics.AppStatics.firma) {
                case 1:
                    appTitleFirma = "Eltano Anchor Design";
                    // The test-version suffix is added only in branches 1 to 4. The default branch
                    // never adds it, whatever allow_UpdatePrint holds.
                    if (AppStatics.allow_UpdatePrint == false)
                        appTitleFirma += " - Testversion";
                    visibilityEltano = Visibility.Visible;
                    btnHomeImageSource = "Images/Home-icon_S.png";
                    btnNeuImageSource = "Images/btn_datei_neu_S.png";
                    btnOeffnenImageSource = "Images/btn_datei_oeffnen_S.png";
                    btnSpeichernImageSource = "Images/btn_datei_speichern_S.png";
                    btnSpeichernUnterImageSource = "Images/btn_datei_speichern_unter_S.png";
                    btnDruckenImageSource = "Images/btn_drucken_S.png";
                    // Each branch gives the proxy button the options image, so the proxy and
                    // options buttons share a picture.
                    btnUpdateImageSource = "Images/btn_update_S.png";
                    btnProxyImageSource = "Images/btn_optionen_S.png";
                    btnRedoImageSource = "Images/btn_redo_S.png";
                    btnUndoImageSource = "Images/btn_undo_S.png";
                    break;
                case 2:
                    appTitleFirma = "Torsavio Professional Anchor Calculation";
                    if (AppStatics.allow_UpdatePrint == false)
                        appTitleFirma += " - Testversion";
                    visibilityGarnetia = Visibility.Visible;
                    btnHomeImageSource = "Images/Home-icon_Q.png";
                    btnNeuImageSource = "Images/btn_datei_neu_Q.png";
                    btnOeffnenImageSource = "Images/btn_datei_oeffnen_Q.png";
                    btnSpeichernImageSource = "Images/btn_datei_speichern_Q.png";
                    btnSpeichernUnterImageSource = "Images/btn_datei_speichern_unter_Q.png";
                    btnDruckenImageSource = "Images/btn_drucken_Q.png";
                    btnUpdateImageSource = "Images/btn_update_Q.png";
                    btnProxyImageSource = "Images/btn_optionen_Q.png";
                    btnRedoImageSource = "Images/btn_redo_Q.png";
                    btnUndoImageSource = "Images/btn_undo_Q.png";
                    break;
                case 3:
                    appTitleFirma = "ELRONIX Anchor Design";
                    if (AppStatics.allow_UpdatePrint == false)
                        appTitleFirma += " - Testversion";
                    visibilityBrivedex = Visibility.Visible;
                    btnHomeImageSource = "Images/Home-icon_M.png";
                    btnNeuImageSource = "Images/btn_datei_neu_M.png";
                    btnOeffnenImageSource = "Images/btn_datei_oeffnen_M.png";
                    btnSpeichernImageSource = "Images/btn_datei_speichern_M.png";
                    btnSpeichernUnterImageSource = "Images/btn_datei_speichern_unter_M.png";
                    btnDruckenImageSource = "Images/btn_drucken_M.png";
                    btnUpdateImageSource = "Images/btn_update_M.png";
                    btnProxyImageSource = "Images/btn_optionen_M.png";
                    btnRedoImageSource = "Images/btn_redo_M.png";
                    btnUndoImageSource = "Images/btn_undo_M.png";
                    break;
                case 4:
                    appTitleFirma = "DALNONO Anchor Design";
                    if (AppStatics.allow_UpdatePrint == false)
                        appTitleFirma += " - Testversion";
                    visibilityDalnono = Visibility.Visible;
                    btnHomeImageSource = "Images/Home-icon_H.png";
                    btnNeuImageSource = "Images/btn_datei_neu_H.png";
                    btnOeffnenImageSource = "Images/btn_datei_oeffnen_H.png";
                    btnSpeichernImageSource = "Images/btn_datei_speichern_H.png";
                    btnSpeichernUnterImageSource = "Images/btn_datei_speichern_unter_H.png";
                    btnDruckenImageSource = "Images/btn_drucken_H.png";
                    btnUpdateImageSource = "Images/btn_update_H.png";
                    btnProxyImageSource = "Images/btn_optionen_H.png";
                    btnRedoImageSource = "Images/btn_redo_H.png";
                    btnUndoImageSource = "Images/btn_undo_H.png";
                    break;
                default:
                    appTitleFirma = "SELRANEX Anchor Design";
                    visibilitySELRANEX = Visibility.Visible;
                    btnHomeImageSource = "Images/Home-icon.png";
                    btnNeuImageSource = "Images/btn_datei_neu.png";
                    btnOeffnenImageSource = "Images/btn_datei_oeffnen.png";
                    btnSpeichernImageSource = "Images/btn_datei_speichern.png";
                    btnSpeichernUnterImageSource = "Images/btn_datei_speichern_unter.png";
                    btnDruckenImageSource = "Images/btn_drucken.png";
                    btnUpdateImageSource = "Images/btn_update.png";
                    btnProxyImageSource = "Images/btn_optionen.png";
                    btnRedoImageSource = "Images/btn_redo.png";
                    btnUndoImageSource = "Images/btn_undo.png";
                    break;
            }

            // Written to the field, so AppTitle raises no notification here; it shows the brand
            // title chosen above.
            appTitle = appTitleFirma;
            // ImgFire and AppIcon go through setters and notify. The three window-control images
            // below are written to fields and do not.
            ImgFire = "Images/img_fire32.png";
            AppIcon = "Images/Logos/iconMAD.ico";
            imgClose = "Images/close_weiss.png";
            imgMaxWindow = "Images/window_max_weiss.png";
            imgMinWindow = "Images/window_min_weiss.png";

            // The internal, translation, elastic plate and stress views start collapsed. These are
            // field writes, so the views are not notified.
            internVisible = Visibility.Collapsed;
            translationVisible = Visibility.Collapsed;
            elastAPvisible = Visibility.Collapsed;
            elastAPFachpubVisible = Visibility.Collapsed;
            spannungsNWvisible = Visibility.Collapsed;

            // Flags for drawing and calculation start in the "idle, drawing allowed" state.
            ZeichenPause = false;
            IsNotCalculating = true;
            // Both group flags start true after every reset. Ankergruppe642 is set to 0 alongside
            // them.
            stdAnkergruppe = true;
            rechteckAnkergruppe = true;
            // A zero value here stands for no preset group chosen.
            ankergruppe642 = 0;
            // Overwritten later in this method by CameraRotationX = 150. Because this line writes
            // the field, only the later setter call notifies.
            cameraRotationX = 180;

            // The load and print flags are cleared through setters, so views bound to them are
            // notified.
            LadevorgangAktiv = false;
            anzahl_Ladevorgang = 0;
            DruckvorgangAktiv = false;
            DrucktUebersicht = false;
            DrucktDynamic = false;

            // Value and maximum are both 0 until a calculation sets a range.
            progressbarValue = 0;
            progressbarMaxValue = 0;

            // Fresh collections on every reset, so earlier messages, errors and red-marked field
            // names are dropped, not carried over.
            printableEinwirkungenListe = new ObservableCollection<Einwirkungen>();
            meldungenListePrg = new ObservableCollection<Meldungen>();
            meldungenListeAbt = new ObservableCollection<Meldungen>();
            meldungenListe = new ObservableCollection<Meldungen>();
            fehlerListe = new ObservableCollection<Meldungen>();

            // One list for generally marked fields, plus one per edge and per spacing direction.
            // Each starts empty after a reset.
            listeRotMarkierteTextfelder = new ObservableCollection<string>();
            listeRotMarkierteTextfelder_cxPlus = new ObservableCollection<string>();
            listeRotMarkierteTextfelder_cxMinus = new ObservableCollection<string>();
            listeRotMarkierteTextfelder_cyPlus = new ObservableCollection<string>();
            listeRotMarkierteTextfelder_cyMinus = new ObservableCollection<string>();
            listeRotMarkierteTextfelder_sx = new ObservableCollection<string>();
            listeRotMarkierteTextfelder_sy = new ObservableCollection<string>();

            // The required-distance collections are recreated empty. Code that fills them per edge
            // (cx+/cx-/cy+/cy-) or per spacing (sx/sy) starts from nothing after each reset.
            Achsabstaende_sxTT = new ObservableCollection<string>();
            Achsabstaende_syTT = new ObservableCollection<string>();
            // Each RandKombi is a new default object, so required-distance combinations from the
            // previous layout are not kept.
            ReqRandKombi_cxPlus = new RandKombi();
            ReqRandKombi_cyPlus = new RandKombi();
            ReqRandKombi_cxMinus = new RandKombi();
            ReqRandKombi_cyMinus = new RandKombi();
            ReqRandKombi_sx = new RandKombi();
            ReqRandKombi_sy = new RandKombi();
            Req_achs_sx_cxPlus = new ObservableCollection<double>();
            Req_achs_sx_cyPlus = new ObservableCollection<double>();
            Req_achs_sx_cxMinus = new ObservableCollection<double>();
            Req_achs_sx_cyMinus = new ObservableCollection<double>();
            Req_achs_sy_cxPlus = new ObservableCollection<double>();
            Req_achs_sy_cyPlus = new ObservableCollection<double>();
            Req_achs_sy_cxMinus = new ObservableCollection<double>();
            Req_achs_sy_cyMinus = new ObservableCollection<double>();
            Req_achs_sx_sx = new ObservableCollection<double>();
            Req_achs_sy_sx = new ObservableCollection<double>();
            Req_achs_sx_sy = new ObservableCollection<double>();
            Req_achs_sy_sy = new ObservableCollection<double>();

            // These reuse the shared AppStatics lists by reference. Changing an item through one
            // view model changes it for every instance.
            Betonfestigkeit = AppStatics.BetonfestigkeitDatalist;
            BetonZustand = AppStatics.BetonZustandDataList;
            Fasern = AppStatics.FasernDataList;
            Bemessungsverfahren = AppStatics.BemessungsverfahrenDataList;
            Bohrverfahren = AppStatics.BohrverfahrenDataList;
            Bohrlochart = AppStatics.BohrlochartDataList;
            Montageart = AppStatics.MontageartDataList;
            StahlsorteAP = AppStatics.APStahlsorteDataList;
            TypAnbauteil = AppStatics.AnbauteilDataList;
            Spaltbewehrung = AppStatics.SpaltbewehrungDataList;
            Randbewehrung = AppStatics.RandbewehrungDataList;
            Flaechenbewehrung = AppStatics.FlaechenbewehrungDataList;
            SeismLeistungskat = AppStatics.SeismLeistungskatDataList;
            SeismVerschiebung = AppStatics.SeismVerschiebungDataList;
            Fws = AppStatics.FwsDataList;
            BrandEinseitig = AppStatics.BrandEinseitigDataList;
            // ElementAt(0) throws if EinwirkungDataList is empty.
            SelectedEinwirkung = AppStatics.EinwirkungDataList.ElementAt(0);
            // EinwirkungListe is the same collection that SelectedEinwirkung was taken from, so
            // the selection is an item of the bound list.
            EinwirkungListe = AppStatics.EinwirkungDataList;
            RedundantLimits = AppStatics.RedundanteLimitsDataList;


            // The scale starts hidden and the hef input collapsed, with its placeholder shown. The
            // SelectedAnchor assignment later in this method may switch these again.
            Masstab_sichtbar = Visibility.Hidden;
            Hef_sichtbar = Visibility.Collapsed;
            Hef_nichtSichtbar = Visibility.Visible;
            hefTextEnabled = false;

            // These are the shared print-length lists. The selected entries are set further down,
            // from their first items.
            LaengeAusdruck = AppStatics.LaengeAusdruckDataList;
            LaengeAusdruckIntern = AppStatics.LaengeAusdruckInternDataList;
            // Page numbering restarts at 1 on every reset.
            Seitennummer = 1;
            PapierFormat = AppStatics.PapierFormatDataList;
            // Read once, so SelectedDate and TodayDate below show the same value. The "d" format
            // uses the current culture, for example 31.12.2024 in German or 12/31/2024 in en-US.
            DateTimeOffset current = DateTimeOffset.Now;
            // Going through the setter checks the current-load-case radio button and clears the
            // other three.
            AuswahlDruckLastfaelle = 0;

            // Path.GetTempPath returns the user's temp folder, ending in a directory separator.
            // The PDF cleanup further down searches this folder.
            TempDateiPfad = Path.GetTempPath();
            CounterFile = 0;

            // These four user fields go through setters that set LokaleDatenAbweichung to Visible
            // whenever the value changes. That happens here on first load too, which is why
            // LokaleDatenAbweichung is reset to Hidden further down, after these assignments.
            IngBuero = AppStatics.benutzerSpezifischeWerte.ingBuero;
            Bearbeiter = AppStatics.benutzerSpezifischeWerte.bearbeiter;
            // The project fields are cleared through plain setters. Unlike the four personal
            // fields around them, these do not touch LokaleDatenAbweichung.
            Bauvorhaben = "";
            Projektnr = "";
            Position = "";
            Bemerkung = "";
            Telefon = AppStatics.benutzerSpezifischeWerte.telefon;
            Email = AppStatics.benutzerSpezifischeWerte.email;

            SelectedDate = current.ToString("d");
            TodayDate = current.ToString("d");

            // 100 is the percent scale. 100 / 100 gives a factor of 1, so the window state starts
            // at 29 by 45 (scheine_Hoehe by scheine_Breite).
            skalierung = 100;
            // Assigned to the field, so the UserSkalierung setter and its greater-than-zero check
            // do not run here.
            userSkalierung = skalierung;
            // Both operands are doubles, so there is no integer truncation: a scale of 150 gives
            // 1.5.
            scalefactor = skalierung / 100;
            // Written to fields, so WindowStateHeight and WindowStateWidth raise no notification
            // on reset.
            windowStateHeight = scheine_Hoehe * scalefactor;
            windowStateWidth = scheine_Breite * scalefactor;

            // Automatic scaling is switched on again on every reset. The field is written, so no
            // notification is raised.
            autoSkalierung = true;

            menubandMinimiert = false;
            userCancel = false;

            // Update
            UpdateSuche = AppStatics.UpdateSucheDataList;
            UpdateTyp = AppStatics.UpdateTypDataList;

            // The stored value is used as a list index. A stored value outside the range of
            // UpdateSuche makes ElementAt throw.
            selectedUpdatesuche = UpdateSuche.ElementAt(AppStatics.benutzerSpezifischeWerte.selectedUpdateSuche);
            // Written to the field, so OnceUpdateClose raises nothing during a reset.
            onceUpdateClose = false;

            // An Id of 0 means the automatic update search is on; any other Id means it is off.
            if (selectedUpdatesuche.Id == 0) {
                // Uses the same resource keys as TxtUpdateSuche_active and
                // TxtUpdateSuche_notActive, so the first text matches what those handlers would
                // set.
                TxtUpdateSuche = Application.Current.FindResource("Automatische_Update_Suche_ist_aktiviert.").ToString();
            } else {
                TxtUpdateSuche = Application.Current.FindResource("Automatische_Update_Suche_ist_deaktiviert.").ToString();
            }

            TxtletzteConnection = AppStatics.benutzerSpezifischeWerte.lastConnectionDate;
            // Goes through the setter, so VisUpdateNichtVorhanden becomes Visible and
            // VisUpdateVorhanden becomes Collapsed.
            UpdateVorhanden = false;

            // Proxy settings come from the per-user values. The password is passed through
            // Helper.DecryptPassword before it is held in ProxyPassword.
            ProxyServer = AppStatics.benutzerSpezifischeWerte.ProxyServerAdresse;
            ProxyPort = AppStatics.benutzerSpezifischeWerte.ProxyServerPort;
            ProxyUserName = AppStatics.benutzerSpezifischeWerte.ProxyAnmeldeName;
            ProxyPassword = Helper.DecryptPassword(AppStatics.benutzerSpezifischeWerte.ProxyPasswort);

            // The stored date text is shown as it is; only an empty value is replaced on the next
            // line.
            TxtLetztesUpdate = AppStatics.benutzerSpezifischeWerte.lastUpdateDate;
            // An empty stored date is shown as "---". A null value stays null, because only "" is
            // compared here.
            if (TxtLetztesUpdate == "") TxtLetztesUpdate = "---";

            LastReadNotificationID = AppStatics.benutzerSpezifischeWerte.LastReadNotificationID;
            // Null, empty or whitespace-only IDs become "0", so later code can treat the value as
            // a number string.
            if (string.IsNullOrWhiteSpace(LastReadNotificationID)) LastReadNotificationID = "0";

            TxtInstallVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
            TxtInstallVersionKurz = Assembly.GetEntryAssembly().GetName().Version.Major.ToString() + "." + Assembly.GetEntryAssembly().GetName().Version.Minor.ToString();

            //Recent Files
            RecentFiles = new ObservableCollection<RecentData>();
            // A placeholder entry keeps ElementAt(0) below from throwing when no recent files are
            // stored, whether the stored list is missing or empty.
            if (AppStatics.benutzerSpezifischeWerte.recentFiles == null || AppStatics.benutzerSpezifischeWerte.recentFiles.Count == 0) {
                RecentFiles.Add(new RecentData("---", "---", "---"));
            } else {
                // The stored list is copied into a new collection, so adding or removing recent
                // files here does not change benutzerSpezifischeWerte.recentFiles. The RecentData
                // items themselves are shared.
                RecentFiles = new ObservableCollection<Backend.Save.RecentData>(AppStatics.benutzerSpezifischeWerte.recentFiles);
            }
            // This goes through the SelectedRecentFile setter, which also overwrites
            // ValidationDateiPfad with the entry's Pfadname. ValidationDateiPfad is assigned again
            // further down in this method, so the later value is the one that stays.
            SelectedRecentFile = RecentFiles.ElementAt(0);


            RecentFolder = new ObservableCollection<RecentData>();
            // Same placeholder rule as for recent files: ElementAt(0) needs at least one entry.
            if (AppStatics.benutzerSpezifischeWerte.recentFolder == null || AppStatics.benutzerSpezifischeWerte.recentFolder.Count == 0)
                RecentFolder.Add(new RecentData("---", "---", "---"));
            else
                RecentFolder = new ObservableCollection<RecentData>(AppStatics.benutzerSpezifischeWerte.recentFolder);
            // This goes through the setter, so the view is notified of the first folder entry,
            // which is the placeholder when nothing is stored.
            SelectedRecentFolder = RecentFolder.ElementAt(0);

            //Recent Layouts
            string localAppStatics = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            // The layout list is rebuilt from the stored entries on every reset, so layouts whose
            // files were removed in the meantime disappear after the next reset.
            RecentLayouts = new ObservableCollection<RecentData>();
            // Only a null stored list takes this branch. An empty list goes through the loop
            // instead and is then caught by the fallback after it.
            if (AppStatics.benutzerSpezifischeWerte.recentLayouts == null) {
                // Default layout entry. Its file is expected at
                // LocalApplicationData\SoftwareFolderName\Standard-DesktopLayout.ini, following
                // the path rule used below.
                RecentLayouts.Add(new RecentData("Standard-DesktopLayout.ini", localAppStatics, "Standard-Desktop"));
            } else {
                // Entries are checked in stored order, so the layouts that are kept stay in that
                // order.
                for (int i = 0; i < AppStatics.benutzerSpezifischeWerte.recentLayouts.Count(); i++) {
                    // A layout counts only if its file exists at
                    // Pfadname\SoftwareFolderName\Dateiname. Entries whose file was deleted are
                    // dropped from the list.
                    if (File.Exists(AppStatics.benutzerSpezifischeWerte.recentLayouts[i].Pfadname + "\\" + AppStatics.SoftwareFolderName + "\\" + AppStatics.benutzerSpezifischeWerte.recentLayouts[i].Dateiname)) {
                        RecentLayouts.Add(AppStatics.benutzerSpezifischeWerte.recentLayouts[i]); 
                    }
                }

                //In case all recentLayouts are non-existing, create a new recentLayout for the standard_desktoplayout.
                if (RecentLayouts.Count == 0) RecentLayouts.Add(new RecentData("Standard-DesktopLayout.ini", localAppStatics, "Standard-Desktop"));
            }

            // Picks the first layout whose Shortname equals the stored name. Shortname must not be
            // null, or Equals throws.
            foreach (var item in RecentLayouts) {
                if (item.Shortname.Equals(AppStatics.benutzerSpezifischeWerte.selectedLayout)) {
                    // The setter notifies right away, and break stops at the first match, so later
                    // duplicates are ignored.
                    SelectedLayout = item;
                    break;
                }
            }
            // If the stored name matches nothing, the first remaining layout is used. This list is
            // never empty at this point.
            if (SelectedLayout == null) {
                SelectedLayout = RecentLayouts.ElementAt(0);
            }

            // Only one layout name, with Id 0, is offered after a reset, and SelectedShortname
            // points at it.
            ListeLayoutNames = new ObservableCollection<Aufzaehlung>() { new Aufzaehlung(0, "Standard-Desktop") };
            SelectedShortname = ListeLayoutNames.ElementAt(0);

            // A fixed network folder is used when it exists. Otherwise the user's Documents folder
            // is used.
            ValidationDateiPfad = @"S:\Bemessungsprogramm\Programm - Test\Test SELRANEX AD 1.0\4 Berechnung Beton\";
            if (!Directory.Exists(ValidationDateiPfad))
                ValidationDateiPfad = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            ValidationDateiName = "001.xlsx";
            // The setter returns early when the value is unchanged, so if the flag is already
            // false, nothing is raised during the reset.
            ZwischenwerteChecked = false;

            // If no save directory is stored, Documents is used.
            DateiPfad = AppStatics.benutzerSpezifischeWerte.savedir ?? System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            // Report names start with the brand text from AppStatics.firmaTxt. The temp cleanup
            // below matches this prefix.
            DateiName = AppStatics.firmaTxt + "-Report";
            // Saving the print file is switched off on every reset.
            SavePrintFileChecked = false;

            // The stored paper format is a list index; an index out of range makes ElementAt
            // throw.
            SelectedPapierFormat = AppStatics.PapierFormatDataList.ElementAt(AppStatics.benutzerSpezifischeWerte.papierformat);
            // Both print-length choices start at their first entries; an empty list makes
            // ElementAt throw.
            SelectedLaengeAusdruckStandard = AppStatics.LaengeAusdruckDataList.ElementAt(0);
            SelectedLaengeAusdruckIntern = AppStatics.LaengeAusdruckInternDataList.ElementAt(0);

            // Goes through the setter, so OptButtonChecked becomes true and BenButtonChecked
            // false.
            OptimierteGrafikChecked = true;

            // Must come after the user-field assignments above. Those set this flag to Visible as
            // a side effect, and this line clears it for the freshly loaded values.
            LokaleDatenAbweichung = Visibility.Hidden;
            // The FatigueVisible setter has already set FatigueNotVisible to Visible, so the next
            // line writes the same value again.
            FatigueVisible = Visibility.Collapsed;
            FatigueNotVisible = Visibility.Visible;

            //löscht alle temporär erzeugten Dateien
            foreach (var item in Directory.GetFiles(TempDateiPfad, DateiName + "*.pdf"))
                try {
                    // The search pattern is DateiName followed by anything and then ".pdf", so a
                    // report "X-Report3.pdf" is matched. Any failure, such as a file still open in
                    // a viewer, is swallowed so the reset continues, and that file stays on disk.
                    File.Delete(item);
                } catch (Exception) {
                }

            // The hint list is recreated empty, like the message lists above.
            hinweisListe = new ObservableCollection<Meldungen>();

            // Goes through the ErgebnisseVisible setter. Collapsed takes the branch that collapses
            // every result panel without reading sharedMainWindow.
            ErgebnisseVisible = Visibility.Collapsed;
            ErgebnisseNotVisible = Visibility.Visible;

            // Default plate with ID 10000, material steel and value 10. Its corner points are
            // given in plate coordinates around the origin (0, 0), spanning -100 to 100 on each
            // axis.
            ankerPlatte = new AnkerPlatte(10000, "Images/Ankerplatten/Plattenform/Stahlplatte_eckig.png", Statics.Enums.Material.Stahl, -1, 10, new List<Point2D>
                {
                    new Point2D(-100, -100),
                    new Point2D(-100, 100),
                    new Point2D(100, 100),
                    new Point2D(100, -100)
                },
                new List<Point2D>()
                {
                    new Point2D(-100, -100),
                    new Point2D(-100, 100),
                    new Point2D(100, 100),
                    new Point2D(100, -100)
                },
                new Point2D(0, 0)
            );

            // The first draw after a reset repaints everything, including dimension chains and
            // load arrows.
            neuZeichnen = true;
            // Dimension chains and load arrows are flagged for drawing together with the full
            // redraw.
            massketteZeichnen = true;
            lastpfeileZeichnen = true;

            // Default concrete edge distance of 200 on all four sides.
            betonrandYneg = 200;
            // The four edge distances are written to fields, so bindings see the value 200 only
            // when they read the properties again.
            betonrandYpos = 200;
            betonrandXneg = 200;
            betonrandXpos = 200;


            // Pre-increment: the counter is raised first and the new value is stored, so two
            // instances never share a number within one process.
            serialID = ++allSerials;

            // Written to fields, not setters, so gapSizeChanged does not run during reset. The
            // holes of the selected anchor group keep their sizes until one of these properties is
            // set through its setter.
            durchmesserRundloch = 9;
            // 22.5 is 2.5 times the default round-hole diameter of 9, the same factor
            // SelectedAnchor uses for slot length.
            laengeLangloch = 22.5;
            // The filled-slot option starts disabled.
            filledLLEnabled = false;

            // In the print selection, plate, base and loads start checked and the assessment
            // starts unchecked.
            ansAnkerplatteChecked = true;
            ansUntergrundChecked = true;
            ansLastenChecked = true;
            ansAssessmentChecked = false;

            fckTextBoxEnabled = false;
            // The static case is selected and the seismic, fire and dynamic flags are cleared
            // through their fields. The BrandBtChecked setter therefore does not run, and the next
            // lines set the fire visibility and span directly.
            statischBtChecked = true;
            seismischBtChecked = false;
            brandBtChecked = false;
            dynaBtChecked = false;

            // Collapsed with a column span of 2 matches what the Brand_sichtbar setter would
            // produce for Collapsed.
            brand_sichtbar = Visibility.Collapsed;
            brand_ColumnSpan = 2;
            autoCalcChecked = true;
            // Set once here; later language switches update it through translateAutoCalcLabel.
            AutoCalcLabel = Application.Current.FindResource("Automatische_Berechnung").ToString();

            // The C2 displacement input starts disabled.
            verschiebungC2Enabled = false;

            // All profile inputs start enabled. The flange flag is switched off again further
            // down.
            profileEnabled = true;
            profileUserEnabled = true;
            profileUserStegEnabled = true;
            profileUserFlanschEnabled = true;

            // The four edge distance text boxes start disabled.
            randCyMinusTextEnabled = false;
            randCyPlusTextEnabled = false;

            randCxMinusTextEnabled = false;
            randCxPlusTextEnabled = false;

            // Start layout: rectangular plate inputs (x, y, thickness) are shown and the
            // round-plate input is hidden.
            dimXTbVisible = Visibility.Visible;
            dimYTbVisible = Visibility.Visible;
            dimRundTbVisible = Visibility.Collapsed;
            dimDickeTbVisible = Visibility.Visible;
            // AchsabstaendeVisible and PanelS1Visible are set twice. The later Visible assignments
            // are the ones that stay, so both end up Visible.
            RandabstaendeVisible = Visibility.Collapsed;
            AchsabstaendeVisible = Visibility.Collapsed;
            PanelS1Visible = Visibility.Collapsed;
            AchsabstaendeVisible = Visibility.Visible;
            PanelS1Visible = Visibility.Visible;
            PanelS2Visible = Visibility.Collapsed;
            AchsSx1TextVisible = Visibility.Visible;
            AchsSx2TextVisible = Visibility.Collapsed;
            AchsSy1TextVisible = Visibility.Visible;
            AchsSy2TextVisible = Visibility.Collapsed;
            // The spacing labels are looked up once here. No LanguageChanged handler in this class
            // updates them, so they keep this language until the next reset.
            LabelAchsSx1 = Application.Current.FindResource("Achsabstand_sx").ToString();
            LabelAchsSy1 = Application.Current.FindResource("Achsabstand_sy").ToString();
            // Goes through the setter. Collapsed sets PfeilVisible to Visible, which the previous
            // line already did.
            UserMaterialVisible = Visibility.Collapsed;
            PfeilVisible = Visibility.Visible;
            RundeAnkergruppeVisible = Visibility.Collapsed;
            // Default angle of 90.
            winkelText = 90;
            FestigkeitsklasseVisible = Visibility.Collapsed;
            KopfformVisible = Visibility.Collapsed;
            AnkerstangeVisible = Visibility.Collapsed;
            BetondeckungVisible = Visibility.Collapsed;
            TempVisible = Visibility.Collapsed;

            langlochTbVisible = Visibility.Collapsed;
            nichtmetallAbstandsmontageVisible = Visibility.Collapsed;
            metallAbstandsmontageVisible = Visibility.Visible;
            moertelVisible = Visibility.Collapsed;

            AnkergruppeVisible = Visibility.Visible;
            AnkergruppeEditorVisible = Visibility.Collapsed;
            AnkergruppeMehrfachVisible = Visibility.Collapsed;

            moertelFestigkeitTextEnabled = false;

            UserProfilVisibile = Visibility.Collapsed;
            StandardProfilVisibile = Visibility.Visible;
            // Startprofilreihe 19000 (Vierkantrohr): freie Profilmaße wie nach ProfilreiheAction, ohne Flansch
            profileUserFlanschEnabled = false;


            // Both column values start at 0 on every reset.
            spalteAnkerkraefte = 0;
            spalteAlphaSus = 0;

            // The print section flags are set through setters, so the print dialog's check boxes
            // are notified.
            AnsErgebnisseChecked = true;
            AnsBefestigungspunktChecked = true;
            AnsEinwirkungenChecked = true;
            AnsMeldungenChecked = true;
            AnsProduktauswahlChecked = true;
            AnsProdukteigenschaftenChecked = true;

            // A status of 1 shows "OK" in every status text (X needs more than 1), and setting it
            // through the setter also fills the matching text.
            StatusRandabstand = 1;
            StatusAchsabstand = 1;
            StatusBauteildicke = 1;
            StatusAnkerplatte = 1;
            StatusRandabstandBrand = 1;
            SteifigkeitAnkerplatte = 1;

            // Needs InputViewModel to already have a selected anchor type, material and dimension.
            // Any of them being null makes this line throw. The SelectedAnchor setter then also
            // reads InputViewModel and may overwrite DurchmesserRundloch and LaengeLangloch.
            SelectedAnchor = new Zulassungswerte(InputViewModel.SelectedAnchorType.AnkerID, InputViewModel.SelectedAnchorMaterial.AnkermaterialID, 0, 0, InputViewModel.SelectedAnchorDimension.AnkerdimensionID, -1);
            // Ankerlaengen points at the dimension's own collection, not a copy, so changes
            // through this property reach the dimension object.
            Ankerlaengen = InputViewModel.SelectedAnchorDimension.AnkerLaenge;
            // Null when the dimension has no lengths.
            SelectedAnchorLaengen = Ankerlaengen.FirstOrDefault();

            // Written to the field, so ParameterAnkerAuswahlAction raises nothing during the
            // reset.
            parameterAnkerAuswahlAction = true;

            // A new list replaces the old one through the setter. Code that still holds the
            // previous collection is no longer working on the bound one.
            DuebelListe = new ObservableCollection<Duebel>();
            ManuelleAnkerkrafte = false;

            // Starts with a single anchor, numbered 0.
            Duebel duebel = new Duebel(0);
            // After a reset the list always holds exactly this single anchor.
            DuebelListe.Add(duebel);

            // Overrides the 180 written earlier in this method and notifies the view.
            CameraRotationX = 150;
            CameraRotationY = 0;

            // ValidParameter is the shared list, and the selection starts at its first entry; an
            // empty list makes ElementAt throw.
            ValidParameter = AppStatics.ValidParameterDataList;
            SelectedValidParameter = AppStatics.ValidParameterDataList.ElementAt(0);

        }

        /// <summary>
        /// Points LanguageChanged at exactly one update-status text handler. All three are removed
        /// first, which is a no-op for ones not attached, so repeated calls never stack handlers. A
        /// name matching none of the three leaves no handler attached.
        /// </summary>
        public void dynamicChange_TxtUpdateVorhanden(string methodName) {
            LanguageSwitcher.LanguageChanged -= SoftwareHasNewUpdate;
            LanguageSwitcher.LanguageChanged -= NoInternetFound;
            LanguageSwitcher.LanguageChanged -= SoftwareOnNewestState;

            // The comparison is exact and case-sensitive. The expected strings are the names of
            // the three handler methods.
            if (methodName == "SoftwareHasNewUpdate") {
                LanguageSwitcher.LanguageChanged += SoftwareHasNewUpdate;
            } else if (methodName == "NoInternetFound") {
                LanguageSwitcher.LanguageChanged += NoInternetFound;
            } else if (methodName == "SoftwareOnNewestState") {
                LanguageSwitcher.LanguageChanged += SoftwareOnNewestState;
            }
        }

        /// <summary>
        /// Writes to the view model reached through sharedMainWindow, not to this instance.
        /// </summary>
        public void SoftwareHasNewUpdate(object sender, EventArgs e) {
            // Joins the "newer version" text, the version number and the recommendation with
            // single spaces. With TxtUpdateVersionsNummer null the middle part is empty, which
            // leaves two spaces in a row.
            sharedMainWindow.mainViewModel.TxtUpdateVorhanden = Application.Current.FindResource("Neuere_Version_vorhanden").ToString() + " " + sharedMainWindow.mainViewModel.TxtUpdateVersionsNummer + " "
                + Application.Current.FindResource("Update_empfohlen").ToString();
        }
        /// <summary>
        /// Like SoftwareHasNewUpdate, this writes through sharedMainWindow instead of to the
        /// instance the handler belongs to.
        /// </summary>
        public void NoInternetFound(object sender, EventArgs e) {
            sharedMainWindow.mainViewModel.TxtUpdateVorhanden = Application.Current.FindResource("Beim_Start_wurde_kein_Internet_gefunden").ToString();
        }
        /// <summary>
        /// Same target as the two handlers above; only the resource key differs.
        /// </summary>
        public void SoftwareOnNewestState(object sender, EventArgs e) {
            sharedMainWindow.mainViewModel.TxtUpdateVorhanden = Application.Current.FindResource("Kein_Update_verfuegbar.").ToString();
        }

        /// <summary>
        /// Same remove-then-add pattern: exactly one of the two handlers stays attached, chosen by
        /// status.
        /// </summary>
        public void dynamicChange_TxtUpdateSuche(bool status) {
            LanguageSwitcher.LanguageChanged -= TxtUpdateSuche_active;
            LanguageSwitcher.LanguageChanged -= TxtUpdateSuche_notActive;

            // Two separate checks instead of else, but since status is a bool, exactly one of them
            // applies.
            if (status) {
                LanguageSwitcher.LanguageChanged += TxtUpdateSuche_active;
            }
            if (!status) {
                LanguageSwitcher.LanguageChanged += TxtUpdateSuche_notActive;
            }
        }

        /// <summary>
        /// Unlike the three update-status handlers, these two write to this instance, not to the
        /// one behind sharedMainWindow.
        /// </summary>
        public void TxtUpdateSuche_active(object sender, EventArgs e) {
            TxtUpdateSuche = Application.Current.FindResource("Automatische_Update_Suche_ist_aktiviert.").ToString();
        }

        public void TxtUpdateSuche_notActive(object sender, EventArgs e) {
            TxtUpdateSuche = Application.Current.FindResource("Automatische_Update_Suche_ist_deaktiviert.").ToString();
        }

        /// <summary>
        /// Removing before adding keeps repeated calls from attaching the handler more than once.
        /// </summary>
        public void updateButtonStatusBar_eventSubscriber() {
            LanguageSwitcher.LanguageChanged -= updateButtonStatusBar_eventCompatibleMethod;
            LanguageSwitcher.LanguageChanged += updateButtonStatusBar_eventCompatibleMethod;
        }

        /// <summary>
        /// UpdateButton is set from outside and may still be null, so the text is only changed once
        /// a button is assigned.
        /// </summary>
        public void updateButtonStatusBar_eventCompatibleMethod(object sender, EventArgs e) {
            if (UpdateButton != null) {
                UpdateButton.Content = Application.Current.FindResource("Eine_neue_Version_ist_verfuegbar.").ToString();
            }
        }

        // TXT
        string txtUpdateVersionsNummer;
        /// <summary>
        /// SoftwareHasNewUpdate reads this when it builds the update message, so it should be set
        /// before that handler runs for the number to appear.
        /// </summary>
        public string TxtUpdateVersionsNummer {
            get { return txtUpdateVersionsNummer; }
            set {
                txtUpdateVersionsNummer = value;
                OnPropertyChanged("TxtUpdateVersionsNummer");
            }
        }

        // TXT
        string txtUpdateInfo;
        public string TxtUpdateInfo {
            get { return txtUpdateInfo; }
            set {
                txtUpdateInfo = value;
                OnPropertyChanged("TxtUpdateInfo");
            }
        }

        // TXT
        bool onceUpdateClose;
        /// <summary>
        /// newValues resets this to false through the field, so no notification is raised on reset.
        /// </summary>
        public bool OnceUpdateClose {
            get { return onceUpdateClose; }
            set {
                onceUpdateClose = value;
                OnPropertyChanged("OnceUpdateClose");
            }
        }

        // TXT
        string txtUpdateSuche;
        /// <summary>
        /// Written by newValues and by the two update-search language handlers. Changing
        /// SelectedUpdatesuche does not update it.
        /// </summary>
        public string TxtUpdateSuche {
            get { return txtUpdateSuche; }
            set {
                txtUpdateSuche = value;
                OnPropertyChanged("TxtUpdateSuche");
            }
        }

        // TXT
        string txtUpdateTyp;
        public string TxtUpdateTyp {
            get { return txtUpdateTyp; }
            set {
                txtUpdateTyp = value;
                OnPropertyChanged("TxtUpdateTyp");
            }
        }

        // TXT
        string txtUpdateVorhanden;
        /// <summary>
        /// The three update-status handlers write this on the instance behind sharedMainWindow.
        /// </summary>
        public string TxtUpdateVorhanden {
            get { return txtUpdateVorhanden; }
            set {
                txtUpdateVorhanden = value;
                OnPropertyChanged("TxtUpdateVorhanden");
            }
        }

        // TXT
        string txtLetztesUpdate;
        public string TxtLetztesUpdate {
            get { return txtLetztesUpdate; }
            set {
                txtLetztesUpdate = value;
                OnPropertyChanged("TxtLetztesUpdate");
            }
        }

        // NOTIFICATIONS

        string lastReadNotificationID;
        /// <summary>
        /// Kept as a string. newValues replaces null, empty or blank values with "0".
        /// </summary>
        public string LastReadNotificationID {
            get { return lastReadNotificationID; }
            set {
                lastReadNotificationID = value;
                OnPropertyChanged("LastReadNotificationID");
            }
        }

        // TXT
        string txtInstallVersion;
        /// <summary>
        /// The full four-part version of the entry assembly, set on every reset.
        /// </summary>
        public string TxtInstallVersion {
            get { return txtInstallVersion; }
            set {
                txtInstallVersion = value;
                OnPropertyChanged("TxtInstallVersion");
            }
        }

        // TXT
        string txtInstallVersionKurz;
        public string TxtInstallVersionKurz {
            get { return txtInstallVersionKurz; }
            set {
                txtInstallVersionKurz = value;
                OnPropertyChanged("TxtInstallVersionKurz");
            }
        }

        // TXT
        string txtletzteConnection;
        public string TxtletzteConnection {
            get { return txtletzteConnection; }
            set {
                txtletzteConnection = value;
                OnPropertyChanged("TxtletzteConnection");
            }
        }

        //Anwendungsfall
        ObservableCollection<ListGelAnwendung> _anwendungsfallDataList = AppStatics.AnwendungsfallDataList;
        /// <summary>
        /// The four list fields in this group take the shared AppStatics lists when the instance is
        /// built. newValues does not assign them again, so a reset keeps any list swapped in
        /// through these setters.
        /// </summary>
        public ObservableCollection<ListGelAnwendung> AnwendungsfallDataList {
            get { return _anwendungsfallDataList; }
            set {
                _anwendungsfallDataList = value;
                OnPropertyChanged("AnwendungsfallDataList");
            }
        }

        //Geometrie Ankergrund
        ObservableCollection<ListGelAnwendung> _geometrieAnkergrundDataList = AppStatics.GeometrieAnkergrundDataList_Balkon;
        /// <summary>
        /// Starts with AppStatics.GeometrieAnkergrundDataList_Balkon. Assigning another list here
        /// changes the choices offered without resetting any selection.
        /// </summary>
        public ObservableCollection<ListGelAnwendung> GeometrieAnkergrundDataList {
            get { return _geometrieAnkergrundDataList; }
            set {
                _geometrieAnkergrundDataList = value;
                OnPropertyChanged("GeometrieAnkergrundDataList");
            }
        }

        //Befestigungsvarianten
        ObservableCollection<ListGelAnwendung> _befestigungsvariantenDataList = AppStatics.BefestigungsvariantenDataList_Balkon_OhneAufkantung;
        /// <summary>
        /// Starts with AppStatics.BefestigungsvariantenDataList_Balkon_OhneAufkantung and, like the
        /// list above, is only changed through this setter.
        /// </summary>
        public ObservableCollection<ListGelAnwendung> BefestigungsvariantenDataList {
            get { return _befestigungsvariantenDataList; }
            set {
                _befestigungsvariantenDataList = value;
                OnPropertyChanged("BefestigungsvariantenDataList");
            }
        }

        //Durchlauffaktor
        ObservableCollection<ListGelAnwendung> _durchlauffaktorDataList = AppStatics.DurchlauffaktorDataList;
        /// <summary>
        /// Shared with AppStatics by reference, like the lists above.
        /// </summary>
        public ObservableCollection<ListGelAnwendung> DurchlauffaktorDataList {
            get { return _durchlauffaktorDataList; }
            set {
                _durchlauffaktorDataList = value;
                OnPropertyChanged("DurchlauffaktorDataList");
            }
        }


        /// <summary>
        /// The layout names list and its selection are rebuilt on each reset with the single
        /// default entry.
        /// </summary>
        ObservableCollection<Aufzaehlung> listeLayoutNames;
        Aufzaehlung selectedShortname;
        ObservableCollection<RecentData> recentLayouts;
        /// <summary>
        /// Starts true for the first scaling pass.
        /// </summary>
        bool firstSkalierung = true;
        /// <summary>
        /// The user's chosen scale. newValues sets it equal to skalierung, and its setter ignores
        /// values of zero or less.
        /// </summary>
        double userSkalierung;
        double skalierung;
        /// <summary>
        /// Base size before scaling. Scalefactor multiplies these: a factor of 1.2 gives 54 by
        /// 34.8.
        /// </summary>
        const double scheine_Breite = 45;
        const double scheine_Hoehe = 29;
        /// <summary>
        /// Match the base size, so a scale factor of 1 needs no recalculation.
        /// </summary>
        double windowStateWidth = scheine_Breite;
        double windowStateHeight = scheine_Hoehe;
        /// <summary>
        /// Starts at 10. Neither newValues nor the scale setters change it.
        /// </summary>
        double windowStateParam = 10;
        /// <summary>
        /// Starts at 0 until newValues sets it to 1. The Scalefactor setter compares against this
        /// field, so setting the factor to 1 right after a reset does not recompute the sizes.
        /// </summary>
        double scalefactor;
        bool autoSkalierung;
        RecentData selectedLayout;

        ObservableCollection<RecentData> recentFolder;
        RecentData selectedRecentFolder;

        ObservableCollection<RecentData> recentFiles;
        RecentData selectedRecentFile;

        private ObservableCollection<Aufzaehlung> updateSuche;
        /// <summary>
        /// newValues picks the selected entry by stored index, so the order of this list must match
        /// the stored numbers.
        /// </summary>
        public ObservableCollection<Aufzaehlung> UpdateSuche {
            get { return updateSuche; }
            set { updateSuche = value; OnPropertyChanged("UpdateSuche"); }
        }

        private ObservableCollection<Aufzaehlung> updateTyp;
        public ObservableCollection<Aufzaehlung> UpdateTyp {
            get { return updateTyp; }
            set { updateTyp = value; OnPropertyChanged("UpdateTyp"); }
        }

        /// <summary>
        /// Written directly by newValues. Setting it through SelectedUpdatesuche does not change
        /// TxtUpdateSuche.
        /// </summary>
        private Aufzaehlung selectedUpdatesuche;
        /// <summary>
        /// Both visibility fields start at Visibility.Visible, the enum's default, until
        /// UpdateVorhanden is set, which newValues does.
        /// </summary>
        private bool updateVorhanden;
        private Visibility visUpdateVorhanden;
        private Visibility visUpdateNichtVorhanden;

        // LIST LAYOUTS
        public ObservableCollection<Aufzaehlung> ListeLayoutNames {
            // Only the default layout name is put here by newValues; adding names happens through
            // this setter or by changing the collection.
            get { return listeLayoutNames; }
            set { listeLayoutNames = value; OnPropertyChanged("ListeLayoutNames"); }
        }

        // SELECTED SHORTNAME
        public Aufzaehlung SelectedShortname {
            get { return selectedShortname; }
            set { selectedShortname = value; OnPropertyChanged("SelectedShortname"); }
        }

        //RECENT
        public ObservableCollection<RecentData> RecentLayouts {
            get { return recentLayouts; }
            set { recentLayouts = value; OnPropertyChanged("RecentLayouts"); }
        }

        // FIRST SKALIERUNG
        public bool FirstSkalierung {
            // Starts true. newValues does not reset it, so once cleared it stays false across
            // resets.
            get { return firstSkalierung; }
            set { firstSkalierung = value; OnPropertyChanged("FirstSkalierung"); }
        }

        // USER SKALIERUNG
        public double UserSkalierung {
            get {
                return userSkalierung;
            }
            set {
                // Zero and negative scales are ignored without notification, so the previous value
                // stays.
                if (value > 0) {
                    userSkalierung = value;
                    OnPropertyChanged("UserSkalierung");
                }
            }
        }

        // SKALIERUNG
        public double Skalierung {
            // Holds the percent value, for example 100 for normal size.
            get {
                return skalierung;
            }
            set {
                // A non-positive value is ignored. A valid value also updates Scalefactor: 150
                // sets 1.5, giving a window state of 43.5 by 67.5.
                if (value > 0) {
                    skalierung = value;
                    // Goes through the Scalefactor setter, not the field, so the window state
                    // sizes follow the new scale.
                    Scalefactor = skalierung / 100;
                    OnPropertyChanged("Skalierung");
                }
            }
        }

        // SCALEFACTOR
        public double Scalefactor {
            get {
                return scalefactor;
            }
            set {
                // Height and width are recomputed only when the factor actually changes, but
                // Scalefactor is announced on every set.
                if (scalefactor != value) {
                    scalefactor = value;
                    // Width and height keep the 45:29 ratio at every factor: 0.5 gives a height of
                    // 14.5 and a width of 22.5.
                    WindowStateHeight = scheine_Hoehe * scalefactor;
                    WindowStateWidth = scheine_Breite * scalefactor;
                }
                OnPropertyChanged("Scalefactor");
            }
        }

        // AUTO SKALIERUNG
        public bool AutoSkalierung {
            // Written to the field in newValues, so switching automatic scaling back on during a
            // reset is not announced.
            get {
                return autoSkalierung;
            }
            set {
                autoSkalierung = value;
                OnPropertyChanged("AutoSkalierung");
            }
        }
        // WINDOW STATE WIDTH
        public double WindowStateWidth {
            // Can also be set directly, which bypasses the scale. The next change of the factor
            // overwrites it.
            get { return windowStateWidth; }
            set {
                windowStateWidth = value;
                OnPropertyChanged("WindowStateWidth");
            }
        }

        // WINDOW STATE HEIGHT
        public double WindowStateHeight {
            get { return windowStateHeight; }
            set {
                windowStateHeight = value;
                OnPropertyChanged("WindowStateHeight");
            }
        }
        // WINDOW STATE PARAM
        public double WindowStateParam {
            get { return windowStateParam; }
            set {
                windowStateParam = value;
                OnPropertyChanged("WindowStateParam");
            }
        }

        // SELECTED LAYOUT
        public RecentData SelectedLayout {
            // Any RecentData is accepted, including null or an entry that is not in RecentLayouts.
            get { return selectedLayout; }
            set { selectedLayout = value; OnPropertyChanged("SelectedLayout"); }
        }

        // RECENT FOLDER
        public ObservableCollection<RecentData> RecentFolder {
            // newValues replaces this collection with a copy of the stored folders, or with a
            // single placeholder.
            get { return recentFolder; }
            set { recentFolder = value; OnPropertyChanged("RecentFolder"); }
        }

        // SELECTED FOLDER
        public RecentData SelectedRecentFolder {
            get { return selectedRecentFolder; }
            set { selectedRecentFolder = value; OnPropertyChanged("SelectedRecentFolder"); }
        }

        //STATUSBAR TEXT
        string statusBarText;
        /// <summary>
        /// Not set by newValues, so it keeps its text across resets.
        /// </summary>
        public string StatusBarText {
            get {
                return statusBarText;
            }
            set {
                statusBarText = value;
                OnPropertyChanged("StatusBarText");
            }
        }

        // IMAGE PATH FIRE
        string imgFire;
        public string ImgFire {
            get { return imgFire; }
            set {
                imgFire = value;
                OnPropertyChanged("ImgFire");
            }
        }

        // IMAGE PATH - UI CONTROL
        string imgClose;
        /// <summary>
        /// newValues writes this field directly, so a reset does not announce the close image.
        /// </summary>
        public string ImgClose {
            get { return imgClose; }
            set {
                imgClose = value;
                OnPropertyChanged("ImgClose");
            }
        }
        string imgMaxWindow;
        public string ImgMaxWindow {
            get { return imgMaxWindow; }
            set {
                imgMaxWindow = value;
                OnPropertyChanged("ImgMaxWindow");
            }
        }
        string imgMinWindow;
        public string ImgMinWindow {
            get { return imgMinWindow; }
            set {
                imgMinWindow = value;
                OnPropertyChanged("ImgMinWindow");
            }
        }

        // RECENT FILES
        public ObservableCollection<RecentData> RecentFiles {
            // Replacing the collection leaves SelectedRecentFile pointing at an item of the old
            // list until it is set again.
            get { return recentFiles; }
            set {
                recentFiles = value;
                OnPropertyChanged("RecentFiles");
            }
        }


        // SELECTED RECENT FILE
        public RecentData SelectedRecentFile {
            // Selecting a recent file also moves ValidationDateiPfad to that file's folder. A null
            // value throws here, because Pfadname is read from it.
            get { return selectedRecentFile; }
            set {
                selectedRecentFile = value;
                // The ValidationDateiPfad setter notifies before SelectedRecentFile's own
                // notification is raised.
                ValidationDateiPfad = selectedRecentFile.Pfadname;
                OnPropertyChanged("SelectedRecentFile");
            }
        }

        // PANEL WIDTH
        double panelWidth;
        /// <summary>
        /// The panel width and height are not set by newValues and start at 0.
        /// </summary>
        public double PanelWidth {
            get { return panelWidth; }
            set {
                panelWidth = value;
                OnPropertyChanged("PanelWidth");
            }
        }

        // PANEL HEIGHT
        double panelHeight;
        public double PanelHeight {
            get { return panelHeight; }
            set {
                panelHeight = value;
                OnPropertyChanged("PanelHeight");
            }
        }


        int _batchID;
        /// <summary>
        /// The batch number starts at 0 and is not reset by newValues.
        /// </summary>
        public int BatchID {
            get { return _batchID; }
            set {
                _batchID = value;
                OnPropertyChanged("BatchID");
            }
        }

        bool userCancel;
        /// <summary>
        /// newValues clears this through the field, so a reset does not announce it.
        /// </summary>
        public bool UserCancel {
            get { return userCancel; }
            set {
                userCancel = value;
                OnPropertyChanged("UserCancel");
            }
        }

        // VORGANG NICHT ABGERBROCHEN
        bool ladevorgangAktiv;
        /// <summary>
        /// newValues sets this through the setter, so a reset notifies the view that loading has
        /// ended.
        /// </summary>
        public bool LadevorgangAktiv {
            get { return ladevorgangAktiv; }
            set {
                ladevorgangAktiv = value;
                OnPropertyChanged("LadevorgangAktiv");
            }
        }

        int anzahl_Ladevorgang;
        /// <summary>
        /// The number of loads is written to the field in newValues, so the reset to 0 is not
        /// announced.
        /// </summary>
        public int Anzahl_Ladevorgang {
            get { return anzahl_Ladevorgang; }
            set {
                anzahl_Ladevorgang = value;
                OnPropertyChanged("Anzahl_Ladevorgang");
            }
        }

        bool drucktUebersicht;
        public bool DrucktUebersicht {
            get { return drucktUebersicht; }
            set {
                drucktUebersicht = value;
                OnPropertyChanged("DrucktUebersicht");
            }
        }

        bool druckvorgangAktiv;
        public bool DruckvorgangAktiv {
            get { return druckvorgangAktiv; }
            set {
                druckvorgangAktiv = value;
                OnPropertyChanged("DruckvorgangAktiv");
            }
        }

        bool drucktDynamic;
        public bool DrucktDynamic {
            get { return drucktDynamic; }
            set {
                drucktDynamic = value;
                OnPropertyChanged("DrucktDynamic");
            }
        }

        bool ladeAlteDatei;
        /// <summary>
        /// Not reset by newValues, so it keeps its value across resets.
        /// </summary>
        public bool LadeAlteDatei {
            get { return ladeAlteDatei; }
            set {
                ladeAlteDatei = value;
                OnPropertyChanged("LadeAlteDatei");
            }
        }

        //INTERNAL
        ICommand internalActionCommand = new InternalAction();
        /// <summary>
        /// This command and the two below are created once with the instance and have no setter.
        /// </summary>
        public ICommand InternalActionCommand {
            get { return internalActionCommand; }
        }

        //Zurück/Vor
        ICommand vorZurueckActionCommand = new VorZurueckAction();
        public ICommand VorZurueckActionCommand {
            get { return vorZurueckActionCommand; }
        }

        ICommand translationActionCommand = new TranslationAction();
        public ICommand TranslationActionCommand {
            get { return translationActionCommand; }
        }

        double spalteAnkerkraefte;
        /// <summary>
        /// Reset to 0 in newValues through the field, together with SpalteAlphaSus.
        /// </summary>
        public double SpalteAnkerkraefte {
            get { return spalteAnkerkraefte; }
            set { spalteAnkerkraefte = value; OnPropertyChanged("SpalteAnkerkraefte"); }
        }

        double spalteAlphaSus;
        public double SpalteAlphaSus {
            get { return spalteAlphaSus; }
            set { spalteAlphaSus = value; OnPropertyChanged("SpalteAlphaSus"); }
        }

        /// <summary>
        /// Setting the selection does not change TxtUpdateSuche; that text only changes in
        /// newValues or through the two language handlers.
        /// </summary>
        public Aufzaehlung SelectedUpdatesuche {
            get => selectedUpdatesuche;
            set {
                selectedUpdatesuche = value;
                OnPropertyChanged("SelectedUpdatesuche");
            }
        }
        /// <summary>
        /// Keeps the two opposite visibilities in step. Exactly one of VisUpdateVorhanden and
        /// VisUpdateNichtVorhanden is Visible after every set.
        /// </summary>
        public bool UpdateVorhanden {
            // The field is stored before the two visibilities are updated, so their handlers
            // already see the new state.
            get => updateVorhanden;
            set {
                updateVorhanden = value;

                // The hidden side is written before the shown side, so the two panels are never
                // both Visible between the two notifications.
                if (updateVorhanden) {
                    VisUpdateNichtVorhanden = Visibility.Collapsed;
                    VisUpdateVorhanden = Visibility.Visible;
                } else {
                    VisUpdateNichtVorhanden = Visibility.Visible;
                    VisUpdateVorhanden = Visibility.Collapsed;
                }

                OnPropertyChanged("UpdateVorhanden");
            }
        }
        /// <summary>
        /// Normally driven by UpdateVorhanden; setting it directly breaks the pairing until
        /// UpdateVorhanden is set again.
        /// </summary>
        public Visibility VisUpdateVorhanden {
            get => visUpdateVorhanden;
            set {
                visUpdateVorhanden = value;
                OnPropertyChanged("VisUpdateVorhanden");
            }
        }
        public Visibility VisUpdateNichtVorhanden {
            get => visUpdateNichtVorhanden;
            set {
                visUpdateNichtVorhanden = value;
                OnPropertyChanged("VisUpdateNichtVorhanden");
            }
        }

        //Berechnung
        bool ansAnkerplatteChecked;
        /// <summary>
        /// The print section flags in this group are independent of each other; no setter here
        /// changes another one.
        /// </summary>
        public bool AnsAnkerplatteChecked {
            get { return ansAnkerplatteChecked; }
            set { ansAnkerplatteChecked = value; OnPropertyChanged("AnsAnkerplatteChecked"); }
        }

        bool ansUntergrundChecked;
        public bool AnsUntergrundChecked {
            get { return ansUntergrundChecked; }
            set { ansUntergrundChecked = value; OnPropertyChanged("AnsUntergrundChecked"); }
        }

        bool ansLastenChecked;
        public bool AnsLastenChecked {
            get { return ansLastenChecked; }
            set { ansLastenChecked = value; OnPropertyChanged("AnsLastenChecked"); }
        }

        bool ansProduktauswahlChecked;
        public bool AnsProduktauswahlChecked {
            get { return ansProduktauswahlChecked; }
            set { ansProduktauswahlChecked = value; OnPropertyChanged("AnsProduktauswahlChecked"); }
        }

        bool ansBefestigungspunktChecked;
        public bool AnsBefestigungspunktChecked {
            get { return ansBefestigungspunktChecked; }
            set { ansBefestigungspunktChecked = value; OnPropertyChanged("AnsBefestigungspunktChecked"); }
        }

        bool ansProdukteigenschaftenChecked;
        public bool AnsProdukteigenschaftenChecked {
            get { return ansProdukteigenschaftenChecked; }
            set { ansProdukteigenschaftenChecked = value; OnPropertyChanged("AnsProdukteigenschaftenChecked"); }
        }

        bool ansErgebnisseChecked;
        public bool AnsErgebnisseChecked {
            get { return ansErgebnisseChecked; }
            set { ansErgebnisseChecked = value; OnPropertyChanged("AnsErgebnisseChecked"); }
        }

        bool ansMeldungenChecked;
        public bool AnsMeldungenChecked {
            get { return ansMeldungenChecked; }
            set { ansMeldungenChecked = value; OnPropertyChanged("AnsMeldungenChecked"); }
        }

        bool ansEinwirkungenChecked;
        public bool AnsEinwirkungenChecked {
            get { return ansEinwirkungenChecked; }
            set { ansEinwirkungenChecked = value; OnPropertyChanged("AnsEinwirkungenChecked"); }
        }

        bool ansEinwirkungenAnkerChecked;
        /// <summary>
        /// Not set in newValues, so it starts false and keeps its value across resets.
        /// </summary>
        public bool AnsEinwirkungenAnkerChecked {
            get { return ansEinwirkungenAnkerChecked; }
            set { ansEinwirkungenAnkerChecked = value; OnPropertyChanged("AnsEinwirkungenAnkerChecked"); }
        }

        bool ansAssessmentChecked;
        public bool AnsAssessmentChecked {
            get { return ansAssessmentChecked; }
            set { ansAssessmentChecked = value; OnPropertyChanged("AnsAssessmentChecked"); }
        }


        bool statischBtChecked;
        /// <summary>
        /// The load-type flags are independent; setting one does not clear the others.
        /// </summary>
        public bool StatischBtChecked {
            get { return statischBtChecked; }
            set { statischBtChecked = value; OnPropertyChanged("StatischBtChecked"); }
        }

        bool seismischBtChecked;
        /// <summary>
        /// The SelectedAnchor setter reads this flag to choose between the seismic and the normal
        /// hole diameter, so it has to be set before an anchor is chosen for the seismic diameter
        /// to apply.
        /// </summary>
        public bool SeismischBtChecked {
            get { return seismischBtChecked; }
            set { seismischBtChecked = value; OnPropertyChanged("SeismischBtChecked"); }
        }

        /// <summary>
        /// Starts true and is set to true again in newValues.
        /// </summary>
        bool autoCalcChecked = true;
        /// <summary>
        /// Set again to true in newValues through the field.
        /// </summary>
        public bool AutoCalcChecked {
            get { return autoCalcChecked; }
            set {
                autoCalcChecked = value;
                OnPropertyChanged("AutoCalcChecked");
            }
        }


        bool brandBtChecked;
        /// <summary>
        /// Also drives Brand_sichtbar, which in turn sets Brand_ColumnSpan to 1 when fire input is
        /// shown and to 2 when it is hidden.
        /// </summary>
        public bool BrandBtChecked {
            get { return brandBtChecked; }
            set {
                brandBtChecked = value;
                if (brandBtChecked) {
                    Brand_sichtbar = Visibility.Visible;

                } else {
                    Brand_sichtbar = Visibility.Collapsed;
                }
                OnPropertyChanged("BrandBtChecked");
            }
        }

        bool dynaBtChecked;
        /// <summary>
        /// Cleared in newValues through the field, so the reset is not announced.
        /// </summary>
        public bool DynaBtChecked {
            get => dynaBtChecked;
            set {
                dynaBtChecked = value;
                OnPropertyChanged("DynaBtChecked");
            }
        }

        bool profileEnabled;
        /// <summary>
        /// The four profile flags start enabled in newValues, except the flange flag, which is set
        /// back to false.
        /// </summary>
        public bool ProfileEnabled {
            get => profileEnabled;
            set {
                profileEnabled = value;
                OnPropertyChanged("ProfileEnabled");
            }
        }

        bool profileUserEnabled;
        public bool ProfileUserEnabled {
            get => profileUserEnabled;
            set {
                profileUserEnabled = value;
                OnPropertyChanged("ProfileUserEnabled");
            }
        }

        bool profileUserStegEnabled;
        public bool ProfileUserStegEnabled {
            get => profileUserStegEnabled;
            set {
                profileUserStegEnabled = value;
                OnPropertyChanged("ProfileUserStegEnabled");
            }
        }

        bool profileUserFlanschEnabled;
        public bool ProfileUserFlanschEnabled {
            get => profileUserFlanschEnabled;
            set {
                profileUserFlanschEnabled = value;
                OnPropertyChanged("ProfileUserFlanschEnabled");
            }
        }

        bool verschiebungC2Enabled;
        /// <summary>
        /// Starts disabled after each reset.
        /// </summary>
        public bool VerschiebungC2Enabled {
            get => verschiebungC2Enabled;
            set { verschiebungC2Enabled = value; OnPropertyChanged("VerschiebungC2Enabled"); }
        }

        //Verschiebung C2/C2,max kann manuell geändert werden.
        bool verschiebungC2MaxEnabled;
        /// <summary>
        /// Setting this property raises PropertyChanged on every set.
        /// </summary>
        public bool VerschiebungC2MaxEnabled { get => verschiebungC2MaxEnabled;
            set
            {
                verschiebungC2MaxEnabled = value; OnPropertyChanged("VerschiebungC2MaxEnabled");
            }
        }

        /// <summary>
        /// Starts true and is not reset by newValues.
        /// </summary>
        bool lastenRedundant = true;
        public bool LastenRedundant { get => lastenRedundant;
            set
            {
                lastenRedundant = value; OnPropertyChanged("LastenRedundant");
            }
        }

        bool userRedundantEnabled;
        /// <summary>
        /// Keeps UserRedundantVisible and NotUserRedundantVisible opposite to each other.
        /// </summary>
        public bool UserRedundantEnabled {
            get => userRedundantEnabled;
            set {
                userRedundantEnabled = value;


                if (userRedundantEnabled) {
                    UserRedundantVisible = Visibility.Visible;
                    NotUserRedundantVisible = Visibility.Collapsed;
                } else {
                    UserRedundantVisible = Visibility.Collapsed;
                    NotUserRedundantVisible = Visibility.Visible;
                }
                OnPropertyChanged("UserRedundantEnabled");
            }
        }
        /// <summary>
        /// This starts Collapsed, and notUserRedundantVisible starts at the enum default Visible,
        /// so before UserRedundantEnabled is first set the pair already matches its false state.
        /// </summary>
        private Visibility userRedundantVisible = Visibility.Collapsed;
        public Visibility UserRedundantVisible {
            get => userRedundantVisible;
            set {
                userRedundantVisible = value;
                OnPropertyChanged("UserRedundantVisible");
            }
        }
        private Visibility notUserRedundantVisible;
        public Visibility NotUserRedundantVisible {
            get => notUserRedundantVisible;
            set {
                notUserRedundantVisible = value;
                OnPropertyChanged("NotUserRedundantVisible");
            }
        }

        bool randCxMinusTextEnabled;
        public bool RandCxMinusTextEnabled {
            get => randCxMinusTextEnabled;
            set {
                randCxMinusTextEnabled = value;
                OnPropertyChanged("RandCxMinusTextEnabled");
            }
        }
        bool randCxPlusTextEnabled;
        public bool RandCxPlusTextEnabled {
            get => randCxPlusTextEnabled;
            set {
                randCxPlusTextEnabled = value;
                OnPropertyChanged("RandCxPlusTextEnabled");
            }
        }
        bool randCyPlusTextEnabled;
        public bool RandCyPlusTextEnabled {
            get => randCyPlusTextEnabled;
            set {
                randCyPlusTextEnabled = value;
                OnPropertyChanged("RandCyPlusTextEnabled");
            }
        }
        bool randCyMinusTextEnabled;
        public bool RandCyMinusTextEnabled {
            get => randCyMinusTextEnabled;
            set {
                randCyMinusTextEnabled = value;
                OnPropertyChanged("RandCyMinusTextEnabled");
            }
        }
        bool abstandETextEnabled;
        /// <summary>
        /// Not set in newValues, so it starts false and keeps its value across resets.
        /// </summary>
        public bool AbstandETextEnabled {
            get => abstandETextEnabled;
            set {
                abstandETextEnabled = value;
                OnPropertyChanged("AbstandETextEnabled");
            }
        }
        bool moertelFestigkeitTextEnabled;
        public bool MoertelFestigkeitTextEnabled {
            get => moertelFestigkeitTextEnabled;
            set {
                moertelFestigkeitTextEnabled = value;
                OnPropertyChanged("MoertelFestigkeitTextEnabled");
            }
        }

        bool hefTextEnabled;
        public bool HefTextEnabled {
            get => hefTextEnabled;
            set {
                hefTextEnabled = value;
                OnPropertyChanged("HefTextEnabled");
            }
        }

        bool fckTextBoxEnabled;
        public bool FckTextBoxEnabled {
            get => fckTextBoxEnabled;
            set {
                fckTextBoxEnabled = value;
                OnPropertyChanged("FckTextBoxEnabled");
            }
        }

        bool alphaTextEnabled;
        /// <summary>
        /// Like AbstandETextEnabled, this is not reset by newValues.
        /// </summary>
        public bool AlphaTextEnabled {
            get => alphaTextEnabled;
            set {
                alphaTextEnabled = value;
                OnPropertyChanged("AlphaTextEnabled");
            }
        }

        bool filledLLEnabled;
        public bool FilledLLEnabled {
            get => filledLLEnabled;
            set {
                filledLLEnabled = value;
                OnPropertyChanged("FilledLLEnabled");
            }
        }

        Visibility dimXTbVisible;
        /// <summary>
        /// The rectangular inputs start Visible and the round input Collapsed after each reset.
        /// </summary>
        public Visibility DimXTbVisible {
            get => dimXTbVisible;
            set {
                dimXTbVisible = value;
                OnPropertyChanged("DimXTbVisible");
            }
        }

        Visibility dimYTbVisible;
        public Visibility DimYTbVisible {
            get => dimYTbVisible;
            set {
                dimYTbVisible = value;
                OnPropertyChanged("DimYTbVisible");
            }
        }

        Visibility festigkeitsklasseVisible;
        public Visibility FestigkeitsklasseVisible {
            get => festigkeitsklasseVisible;
            set {
                festigkeitsklasseVisible = value;
                OnPropertyChanged("FestigkeitsklasseVisible");
            }
        }

        Visibility ankerstangeVisible;
        public Visibility AnkerstangeVisible {
            get => ankerstangeVisible;
            set {
                ankerstangeVisible = value;
                OnPropertyChanged("AnkerstangeVisible");
            }
        }

        Visibility kopfformVisible;
        public Visibility KopfformVisible {
            get => kopfformVisible;
            set {
                kopfformVisible = value;
                OnPropertyChanged("KopfformVisible");
            }
        }

        Visibility dimRundTbVisible;
        public Visibility DimRundTbVisible {
            get => dimRundTbVisible;
            set {
                dimRundTbVisible = value;
                OnPropertyChanged("DimRundTbVisible");
            }
        }

        Visibility dimRingTbVisible;
        /// <summary>
        /// Not set in newValues, so it starts as Visible, the enum default, unlike the round input,
        /// which starts Collapsed.
        /// </summary>
        public Visibility DimRingTbVisible {
            get => dimRingTbVisible;
            set {
                dimRingTbVisible = value;
                OnPropertyChanged("DimRingTbVisible");
            }
        }

        Visibility dimDickeTbVisible;
        public Visibility DimDickeTbVisible {
            get { return dimDickeTbVisible; }
            set {
                dimDickeTbVisible = value;
                OnPropertyChanged("DimDickeTbVisible");
            }
        }

        Visibility langlochTbVisible;
        public Visibility LanglochTbVisible {
            get { return langlochTbVisible; }
            set {
                langlochTbVisible = value;
                OnPropertyChanged("LanglochTbVisible");
            }
        }

        Visibility metallAbstandsmontageVisible;
        public Visibility MetallAbstandsmontageVisible {
            get { return metallAbstandsmontageVisible; }
            set {
                metallAbstandsmontageVisible = value;
                OnPropertyChanged("MetallAbstandsmontageVisible");
            }
        }

        Visibility nichtmetallAbstandsmontageVisible;
        public Visibility NichtmetallAbstandsmontageVisible {
            get { return nichtmetallAbstandsmontageVisible; }
            set {
                nichtmetallAbstandsmontageVisible = value;
                OnPropertyChanged("NichtmetallAbstandsmontageVisible");
            }
        }

        Visibility moertelVisible;
        public Visibility MoertelVisible {
            get { return moertelVisible; }
            set {
                moertelVisible = value;
                OnPropertyChanged("MoertelVisible");
            }
        }

        Visibility betondeckungVisible;
        public Visibility BetondeckungVisible {
            get { return betondeckungVisible; }
            set {
                betondeckungVisible = value;
                OnPropertyChanged("BetondeckungVisible");
            }
        }

        Visibility tempVisible;
        public Visibility TempVisible {
            get { return tempVisible; }
            set {
                tempVisible = value;
                OnPropertyChanged("TempVisible");
            }
        }

        //Intern direkt auf den Ausdruck
        Visibility internVisible;
        /// <summary>
        /// Collapsed through the field in newValues.
        /// </summary>
        public Visibility InternVisible {
            get { return internVisible; }
            set {
                internVisible = value;
                OnPropertyChanged("InternVisible");
            }
        }

        Visibility spannungsNWvisible;
        /// <summary>
        /// Also set by the ErgebnisseVisible setter, depending on the anchor load mode.
        /// </summary>
        public Visibility SpannungsNWvisible {
            get { return spannungsNWvisible; }
            set {
                spannungsNWvisible = value;
                OnPropertyChanged("SpannungsNWvisible");
            }
        }

        Visibility elastAPvisible;
        public Visibility ElastAPvisible {
            get { return elastAPvisible; }
            set {
                elastAPvisible = value;
                OnPropertyChanged("ElastAPvisible");
            }
        }

        Visibility elastAPEinzelNWvisible;
        public Visibility ElastAPEinzelNWvisible {
            get { return elastAPEinzelNWvisible; }
            set {
                elastAPEinzelNWvisible = value;
                OnPropertyChanged("ElastAPEinzelNWvisible");
            }
        }

        Visibility elastAPFachpubVisible;
        public Visibility ElastAPFachpubVisible {
            get { return elastAPFachpubVisible; }
            set {
                elastAPFachpubVisible = value;
                OnPropertyChanged("ElastAPFachpubVisible");
            }
        }

        Visibility translationVisible;
        public Visibility TranslationVisible {
            get { return translationVisible; }
            set {
                translationVisible = value;
                OnPropertyChanged("TranslationVisible");
            }
        }

        Visibility panelS1Visible;
        /// <summary>
        /// newValues sets this first to Collapsed and then to Visible, so it notifies twice on each
        /// reset.
        /// </summary>
        public Visibility PanelS1Visible {
            get => panelS1Visible;
            set {
                panelS1Visible = value;
                OnPropertyChanged("PanelS1Visible");
            }
        }

        Visibility panelS2Visible;
        public Visibility PanelS2Visible {
            get => panelS2Visible;
            set {
                panelS2Visible = value;
                OnPropertyChanged("PanelS2Visible");
            }
        }

        Visibility achsSx1TextVisible;
        public Visibility AchsSx1TextVisible {
            get => achsSx1TextVisible;
            set {
                achsSx1TextVisible = value;
                OnPropertyChanged("AchsSx1TextVisible");
            }
        }

        string labelAchsSx1;
        /// <summary>
        /// Filled once in newValues from the resource dictionary and not updated when the language
        /// changes.
        /// </summary>
        public string LabelAchsSx1 {
            get => labelAchsSx1;
            set {
                labelAchsSx1 = value;
                OnPropertyChanged("LabelAchsSx1");
            }
        }

        Visibility achsSx2TextVisible;
        public Visibility AchsSx2TextVisible {
            get => achsSx2TextVisible;
            set {
                achsSx2TextVisible = value;
                OnPropertyChanged("AchsSx2TextVisible");
            }
        }

        Visibility achsSy1TextVisible;
        public Visibility AchsSy1TextVisible {
            get => achsSy1TextVisible;
            set {
                achsSy1TextVisible = value;
                OnPropertyChanged("AchsSy1TextVisible");
            }
        }

        string labelAchsSy1;
        public string LabelAchsSy1 {
            get => labelAchsSy1;
            set {
                labelAchsSy1 = value;
                OnPropertyChanged("LabelAchsSy1");
            }
        }


        Visibility achsSy2TextVisible;
        public Visibility AchsSy2TextVisible {
            get => achsSy2TextVisible;
            set {
                achsSy2TextVisible = value;
                OnPropertyChanged("AchsSy2TextVisible");
            }
        }

        Visibility achsabstaendeVisible;
        public Visibility AchsabstaendeVisible {
            get => achsabstaendeVisible;
            set {
                achsabstaendeVisible = value;
                OnPropertyChanged("AchsabstaendeVisible");
            }
        }

        Visibility pfeilVisible;
        public Visibility PfeilVisible {
            get => pfeilVisible;
            set {
                pfeilVisible = value;
                OnPropertyChanged("PfeilVisible");
            }
        }

        Visibility rundeAnkergruppeVisible;
        /// <summary>
        /// Visible hides the load arrows and Collapsed shows them. Hidden leaves PfeilVisible as it
        /// was, because neither branch matches it.
        /// </summary>
        public Visibility RundeAnkergruppeVisible {
            get => rundeAnkergruppeVisible;
            set {
                rundeAnkergruppeVisible = value;

                //Wenn rundeAnkergruppeVisible = Visible (Pfeile ausgeblendet)
                if (rundeAnkergruppeVisible == Visibility.Visible) {
                    PfeilVisible = Visibility.Collapsed;
                }

                //Wenn rundeAnkergruppeVisible = Collapsed (Pfeile sichtbar)
                else if (rundeAnkergruppeVisible == Visibility.Collapsed) {
                    PfeilVisible = Visibility.Visible;
                }

                OnPropertyChanged("RundeAnkergruppeVisible");
            }
        }

        double winkelText;
        /// <summary>
        /// Reset to 90 in newValues through the field.
        /// </summary>
        public double WinkelText {
            get => winkelText;
            set {
                winkelText = value;
                OnPropertyChanged("WinkelText");
            }
        }

        double verschiebungDlx;
        /// <summary>
        /// Both displacement values are not set in newValues, so they start at 0 and keep their
        /// values across resets.
        /// </summary>
        public double VerschiebungDlx {
            get => verschiebungDlx;
            set {
                verschiebungDlx = value;
                OnPropertyChanged("VerschiebungDlx");
            }
        }

        double verschiebungDly;
        public double VerschiebungDly {
            get => verschiebungDly;
            set {
                verschiebungDly = value;
                OnPropertyChanged("VerschiebungDly");
            }
        }

        ObservableCollection<Duebel> duebelListe;
        /// <summary>
        /// newValues replaces this with a new one-anchor list through the setter.
        /// </summary>
        public ObservableCollection<Duebel> DuebelListe {
            get => duebelListe;
            set {
                duebelListe = value;
                OnPropertyChanged("DuebelListe");
            }
        }

        /// <summary>
        /// No change notification, so bindings will not see updates to this flag.
        /// </summary>
        bool manuelleAnkerkrafte;
        public bool ManuelleAnkerkrafte {
            get { return manuelleAnkerkrafte; }
            set { manuelleAnkerkrafte = value; }
        }

        ObservableCollection<Duebel> duebelListeKombi_Asx;
        /// <summary>
        /// Starts null; none of the six anchor combination lists is created by newValues.
        /// </summary>
        public ObservableCollection<Duebel> DuebelListeKombi_Asx {
            get => duebelListeKombi_Asx;
            set {
                duebelListeKombi_Asx = value;
                OnPropertyChanged("DuebelListeKombi_Asx");
            }
        }

        ObservableCollection<Duebel> duebelListeKombi_Asy;
        public ObservableCollection<Duebel> DuebelListeKombi_Asy {
            get => duebelListeKombi_Asy;
            set {
                duebelListeKombi_Asy = value;
                OnPropertyChanged("DuebelListeKombi_Asy");
            }
        }
        ObservableCollection<Duebel> duebelListeKombi_RcxPlus;
        public ObservableCollection<Duebel> DuebelListeKombi_RcxPlus {
            get => duebelListeKombi_RcxPlus;
            set {
                duebelListeKombi_RcxPlus = value;
                OnPropertyChanged("DuebelListeKombi_RcxPlus");
            }
        }
        ObservableCollection<Duebel> duebelListeKombi_RcxMinus;
        public ObservableCollection<Duebel> DuebelListeKombi_RcxMinus {
            get => duebelListeKombi_RcxMinus;
            set {
                duebelListeKombi_RcxMinus = value;
                OnPropertyChanged("DuebelListeKombi_RcxMinus");
            }
        }
        ObservableCollection<Duebel> duebelListeKombi_RcyPlus;
        public ObservableCollection<Duebel> DuebelListeKombi_RcyPlus {
            get => duebelListeKombi_RcyPlus;
            set {
                duebelListeKombi_RcyPlus = value;
                OnPropertyChanged("DuebelListeKombi_RcyPlus");
            }
        }
        ObservableCollection<Duebel> duebelListeKombi_RcyMinus;
        public ObservableCollection<Duebel> DuebelListeKombi_RcyMinus {
            get => duebelListeKombi_RcyMinus;
            set {
                duebelListeKombi_RcyMinus = value;
                OnPropertyChanged("DuebelListeKombi_RcyMinus");
            }
        }

        RandKombi reqRandKombi_cxPlus;
        /// <summary>
        /// newValues replaces each of the six ReqRandKombi objects with a new default one through
        /// these setters.
        /// </summary>
        public RandKombi ReqRandKombi_cxPlus {
            get => reqRandKombi_cxPlus;
            set {
                reqRandKombi_cxPlus = value;
                OnPropertyChanged("ReqRandKombi_cxPlus");
            }
        }

        RandKombi reqRandKombi_cxMinus;
        public RandKombi ReqRandKombi_cxMinus {
            get => reqRandKombi_cxMinus;
            set {
                reqRandKombi_cxMinus = value;
                OnPropertyChanged("ReqRandKombi_cxMinus");
            }
        }

        RandKombi reqRandKombi_cyPlus;
        public RandKombi ReqRandKombi_cyPlus {
            get => reqRandKombi_cyPlus;
            set {
                reqRandKombi_cyPlus = value;
                OnPropertyChanged("ReqRandKombi_cyPlus");
            }
        }

        RandKombi reqRandKombi_cyMinus;
        public RandKombi ReqRandKombi_cyMinus {
            get => reqRandKombi_cyMinus;
            set {
                reqRandKombi_cyMinus = value;
                OnPropertyChanged("ReqRandKombi_cyMinus");
            }
        }

        RandKombi reqRandKombi_sx;
        public RandKombi ReqRandKombi_sx {
            get => reqRandKombi_sx;
            set {
                reqRandKombi_sx = value;
                OnPropertyChanged("ReqRandKombi_sx");
            }
        }

        RandKombi reqRandKombi_sy;
        public RandKombi ReqRandKombi_sy {
            get => reqRandKombi_sy;
            set {
                reqRandKombi_sy = value;
                OnPropertyChanged("ReqRandKombi_sy");
            }
        }

        List<Point2D> realBetonFlaeche;
        /// <summary>
        /// Starts null and is not set by newValues.
        /// </summary>
        public List<Point2D> RealBetonFlaeche {
            get => realBetonFlaeche;
            set {
                realBetonFlaeche = value;
                OnPropertyChanged("RealBetonFlaeche");
            }
        }

        double minPunktBildLinks;
        /// <summary>
        /// The four image bounds start at 0 and are not reset by newValues.
        /// </summary>
        public double MinPunktBildLinks {
            get => minPunktBildLinks;
            set {
                minPunktBildLinks = value;
                OnPropertyChanged("MinPunktBildLinks");
            }
        }

        double maxPunktBildRechts;
        public double MaxPunktBildRechts {
            get => maxPunktBildRechts;
            set {
                maxPunktBildRechts = value;
                OnPropertyChanged("MaxPunktBildRechts");
            }
        }

        double minPunktBildUnten;
        public double MinPunktBildUnten {
            get => minPunktBildUnten;
            set {
                minPunktBildUnten = value;
                OnPropertyChanged("MinPunktBildUnten");
            }
        }

        double maxPunktBildOben;
        public double MaxPunktBildOben {
            get => maxPunktBildOben;
            set {
                maxPunktBildOben = value;
                OnPropertyChanged("MaxPunktBildOben");
            }
        }

        double betonrandXneg;
        /// <summary>
        /// newValues sets all four edges to 200 through their fields.
        /// </summary>
        public double BetonrandXneg {
            get => betonrandXneg;
            set {
                betonrandXneg = value;
                OnPropertyChanged("BetonrandXneg");
            }
        }

        double betonrandXpos;
        public double BetonrandXpos {
            get => betonrandXpos;
            set {
                betonrandXpos = value;
                OnPropertyChanged("BetonrandXpos");
            }
        }

        double betonrandYpos;
        public double BetonrandYpos {
            get => betonrandYpos;
            set {
                betonrandYpos = value;
                OnPropertyChanged("BetonrandYpos");
            }
        }

        double betonrandYneg;
        public double BetonrandYneg {
            get => betonrandYneg;
            set {
                betonrandYneg = value;
                OnPropertyChanged("BetonrandYneg");
            }
        }

        string randCxPlusTextTT;
        /// <summary>
        /// The tooltip texts start null and are not reset by newValues.
        /// </summary>
        public string RandCxPlusTextTT {
            get => randCxPlusTextTT;
            set {
                randCxPlusTextTT = value;
                OnPropertyChanged("RandCxPlusTextTT");
            }
        }

        string randCxMinusTextTT;
        public string RandCxMinusTextTT {
            get => randCxMinusTextTT;
            set {
                randCxMinusTextTT = value;
                OnPropertyChanged("RandCxMinusTextTT");
            }
        }

        string randCyPlusTextTT;
        public string RandCyPlusTextTT {
            get => randCyPlusTextTT;
            set {
                randCyPlusTextTT = value;
                OnPropertyChanged("RandCyPlusTextTT");
            }
        }

        string randCyMinusTextTT;
        public string RandCyMinusTextTT {
            get => randCyMinusTextTT;
            set {
                randCyMinusTextTT = value;
                OnPropertyChanged("RandCyMinusTextTT");
            }
        }

        string dickehTextTT;
        public string DickehTextTT {
            get { return dickehTextTT; }
            set {
                dickehTextTT = value;
                OnPropertyChanged("DickehTextTT");
            }
        }

        string tempbereichText;
        /// <summary>
        /// Neither the text nor the selected range below is set by newValues.
        /// </summary>
        public string TempbereichText {
            get { return tempbereichText; }
            set {
                tempbereichText = value;
                OnPropertyChanged("TempbereichText");
            }
        }

        int selectedTempBereich;
        public int SelectedTempBereich {
            get { return selectedTempBereich; }
            set {
                selectedTempBereich = value;
                OnPropertyChanged("SelectedTempBereich");
            }
        }

        string proxyServer;
        /// <summary>
        /// Filled from the per-user values on each reset.
        /// </summary>
        public string ProxyServer {
            get => proxyServer;
            set {
                proxyServer = value;
                OnPropertyChanged("ProxyServer");
            }
        }

        string proxyPort;
        public string ProxyPort {
            get => proxyPort;
            set {
                proxyPort = value;
                OnPropertyChanged("ProxyPort");
            }
        }

        string proxyUserName;
        public string ProxyUserName {
            get => proxyUserName;
            set {
                proxyUserName = value;
                OnPropertyChanged("ProxyUserName");
            }
        }

        string proxyPassword;
        /// <summary>
        /// Holds the decrypted form produced in newValues. Changing it here does not change the
        /// stored value in benutzerSpezifischeWerte.
        /// </summary>
        public string ProxyPassword {
            get => proxyPassword;
            set {
                proxyPassword = value;
                OnPropertyChanged("ProxyPassword");
            }
        }

        string hashPassword;
        /// <summary>
        /// Not set by newValues, so it starts null.
        /// </summary>
        public string HashPassword {
            get => hashPassword;
            set {
                hashPassword = value;
                OnPropertyChanged("HashPassword");
            }
        }

        string projektnr;
        /// <summary>
        /// Cleared to "" on each reset along with the other project fields.
        /// </summary>
        public string Projektnr {
            get { return projektnr; }
            set {
                projektnr = value;
                OnPropertyChanged("Projektnr");
            }
        }

        string bauvorhaben;
        public string Bauvorhaben {
            get { return bauvorhaben; }
            set {
                bauvorhaben = value;
                OnPropertyChanged("Bauvorhaben");
            }
        }

        string position;
        public string Position {
            get { return position; }
            set {
                position = value;
                OnPropertyChanged("Position");
            }
        }

        string bemerkung;
        public string Bemerkung {
            get { return bemerkung; }
            set {
                bemerkung = value;
                OnPropertyChanged("Bemerkung");
            }
        }
        private Visibility lokaleDatenAbweichung;
        /// <summary>
        /// The four personal-data setters set this to Visible. newValues sets it back to Hidden
        /// after it loads them.
        /// </summary>
        public Visibility LokaleDatenAbweichung {
            get => lokaleDatenAbweichung;
            set {
                lokaleDatenAbweichung = value;
                OnPropertyChanged("LokaleDatenAbweichung");
            }
        }

        Visibility fatigueVisible;
        /// <summary>
        /// Keeps FatigueNotVisible opposite: Visible gives Collapsed, and both Hidden and Collapsed
        /// give Visible.
        /// </summary>
        public Visibility FatigueVisible {
            get => fatigueVisible;
            set {
                fatigueVisible = value;
                if (fatigueVisible == Visibility.Visible) {
                    FatigueNotVisible = Visibility.Collapsed;
                }
                else {
                    FatigueNotVisible = Visibility.Visible;
                }
                OnPropertyChanged("FatigueVisible");
            }
        }

        Visibility fatigueNotVisible;
        /// <summary>
        /// Normally driven by FatigueVisible; setting it directly breaks the pairing until
        /// FatigueVisible is set again.
        /// </summary>
        public Visibility FatigueNotVisible {
            get => fatigueNotVisible;
            set {
                fatigueNotVisible = value;
                OnPropertyChanged("FatigueNotVisible");
            }
        }

        string ingBuero;
        /// <summary>
        /// Any real change, including the first assignment from null, marks the personal data as
        /// differing from the stored values. Setting the same string again does not.
        /// </summary>
        public string IngBuero {
            get { return ingBuero; }
            set {
                // != on strings compares values, not references, so entering identical text again
                // leaves the flag as it is.
                if (value != ingBuero)
                    this.LokaleDatenAbweichung = Visibility.Visible;
                ingBuero = value;
                OnPropertyChanged("IngBuero");
            }
        }

        string bearbeiter;
        public string Bearbeiter {
            get { return bearbeiter; }
            set {
                if (value != bearbeiter)
                    this.LokaleDatenAbweichung = Visibility.Visible;
                bearbeiter = value;
                OnPropertyChanged("Bearbeiter");
            }
        }

        string email;
        public string Email {
            get { return email; }
            set {
                if (value != email)
                    this.LokaleDatenAbweichung = Visibility.Visible;
                email = value;
                OnPropertyChanged("Email");
            }
        }

        string telefon;
        public string Telefon {
            get { return telefon; }
            set {
                if (value != telefon)
                    LokaleDatenAbweichung = Visibility.Visible;
                telefon = value;
                OnPropertyChanged("Telefon");
            }
        }

        int seitennummer;
        /// <summary>
        /// Set to 1 in newValues through the setter.
        /// </summary>
        public int Seitennummer {
            get { return seitennummer; }
            set {
                seitennummer = value;
                OnPropertyChanged("Seitennummer");
            }
        }

        ObservableCollection<string> listeRotMarkierteTextfelder;
        /// <summary>
        /// Each of these marked-field lists is recreated empty by newValues through its setter.
        /// </summary>
        public ObservableCollection<string> ListeRotMarkierteTextfelder {
            get => listeRotMarkierteTextfelder;
            set {
                listeRotMarkierteTextfelder = value;
                OnPropertyChanged("ListeRotMarkierteTextfelder");
            }
        }

        ObservableCollection<string> listeRotMarkierteTextfelder_cxPlus;
        public ObservableCollection<string> ListeRotMarkierteTextfelder_cxPlus {
            get => listeRotMarkierteTextfelder_cxPlus;
            set {
                listeRotMarkierteTextfelder_cxPlus = value;
                OnPropertyChanged("ListeRotMarkierteTextfelder_cxPlus");
            }
        }

        ObservableCollection<string> listeRotMarkierteTextfelder_cyPlus;
        public ObservableCollection<string> ListeRotMarkierteTextfelder_cyPlus {
            get => listeRotMarkierteTextfelder_cyPlus;
            set {
                listeRotMarkierteTextfelder_cyPlus = value;
                OnPropertyChanged("ListeRotMarkierteTextfelder_cyPlus");
            }
        }

        ObservableCollection<string> listeRotMarkierteTextfelder_cyMinus;
        public ObservableCollection<string> ListeRotMarkierteTextfelder_cyMinus {
            get => listeRotMarkierteTextfelder_cyMinus;
            set {
                listeRotMarkierteTextfelder_cyMinus = value;
                OnPropertyChanged("ListeRotMarkierteTextfelder_cyMinus");
            }
        }

        ObservableCollection<string> listeRotMarkierteTextfelder_cxMinus;
        public ObservableCollection<string> ListeRotMarkierteTextfelder_cxMinus {
            get => listeRotMarkierteTextfelder_cxMinus;
            set {
                listeRotMarkierteTextfelder_cxMinus = value;
                OnPropertyChanged("ListeRotMarkierteTextfelder_cxMinus");
            }
        }

        ObservableCollection<string> listeRotMarkierteTextfelder_sx;
        public ObservableCollection<string> ListeRotMarkierteTextfelder_sx {
            get => listeRotMarkierteTextfelder_sx;
            set {
                listeRotMarkierteTextfelder_sx = value;
                OnPropertyChanged("ListeRotMarkierteTextfelder_sx");
            }
        }

        ObservableCollection<string> listeRotMarkierteTextfelder_sy;
        public ObservableCollection<string> ListeRotMarkierteTextfelder_sy {
            get => listeRotMarkierteTextfelder_sy;
            set {
                listeRotMarkierteTextfelder_sy = value;
                OnPropertyChanged("ListeRotMarkierteTextfelder_sy");
            }
        }

        ObservableCollection<string> achsabstaende_sxTT;
        /// <summary>
        /// Recreated empty by newValues through the setter, like the required-spacing lists.
        /// </summary>
        public ObservableCollection<string> Achsabstaende_sxTT {
            get { return achsabstaende_sxTT; }
            set {
                achsabstaende_sxTT = value;
                OnPropertyChanged("Achsabstaende_sxTT");
            }
        }

        ObservableCollection<string> achsabstaende_syTT;
        public ObservableCollection<string> Achsabstaende_syTT {
            get { return achsabstaende_syTT; }
            set {
                achsabstaende_syTT = value;
                OnPropertyChanged("Achsabstaende_syTT");
            }
        }


        string dimxTextTT;
        /// <summary>
        /// The dimension tooltips are not set by newValues and start null.
        /// </summary>
        public string DimxTextTT {
            get { return dimxTextTT; }
            set {
                dimxTextTT = value;
                OnPropertyChanged("DimxTextTT");
            }
        }

        string dimyTextTT;
        public string DimyTextTT {
            get { return dimyTextTT; }
            set {
                dimyTextTT = value;
                OnPropertyChanged("DimyTextTT");
            }
        }

        string dimtTextTT;
        public string DimtTextTT {
            get { return dimtTextTT; }
            set {
                dimtTextTT = value;
                OnPropertyChanged("DimtTextTT");
            }
        }

        double summeAchsX;
        /// <summary>
        /// Raises PropertyChanged only when the sum actually changes, so repeated recalculation
        /// with equal results does not refresh bindings. The exact != comparison means tiny
        /// floating-point differences still count as a change.
        /// </summary>
        public double SummeAchsX {
            get => summeAchsX;
            set {
                if (value != summeAchsX) {
                    summeAchsX = value;
                    OnPropertyChanged("SummeAchsX");
                }
            }
        }

        double summeAchsY;
        public double SummeAchsY {
            // Same change guard as SummeAchsX.
            get => summeAchsY;
            set {
                if (value != summeAchsY) {
                    summeAchsY = value;
                    OnPropertyChanged("SummeAchsY");
                }
            }
        }

        string durchmesserTextTT;
        /// <summary>
        /// Not set by newValues, so it starts null.
        /// </summary>
        public string DurchmesserTextTT {
            get { return durchmesserTextTT; }
            set {
                durchmesserTextTT = value;
                OnPropertyChanged("DurchmesserTextTT");
            }
        }

        string rand_lxNegTextTT;
        public string Rand_lxNegTextTT {
            get => rand_lxNegTextTT;
            set {
                rand_lxNegTextTT = value;
                OnPropertyChanged("Rand_lxNegTextTT");
            }
        }

        bool randlx_auto;
        /// <summary>
        /// These edge flags raise no PropertyChanged, so bindings will not see updates to them.
        /// </summary>
        public bool Randlx_auto {
            get => randlx_auto;
            set {
                randlx_auto = value;

            }
        }

        bool randly_auto;
        /// <summary>
        /// Like Randlx_auto, this flag raises no notification and is not reset by newValues.
        /// </summary>
        public bool Randly_auto {
            get => randly_auto;
            set {
                randly_auto = value;

            }
        }

        bool rand_lxPosFixed;
        public bool Rand_lxPosFixed {
            get => rand_lxPosFixed;
            set {
                rand_lxPosFixed = value;

            }
        }

        bool rand_lxNegFixed;
        public bool Rand_lxNegFixed {
            get => rand_lxNegFixed;
            set {
                rand_lxNegFixed = value;

            }
        }

        bool rand_lyPosFixed;
        public bool Rand_lyPosFixed {
            get => rand_lyPosFixed;
            set {
                rand_lyPosFixed = value;

            }
        }

        bool rand_lyNegFixed;
        public bool Rand_lyNegFixed {
            get => rand_lyNegFixed;
            set {
                rand_lyNegFixed = value;

            }
        }

        string rand_lxPosTextTT;
        public string Rand_lxPosTextTT {
            get => rand_lxPosTextTT;
            set {
                rand_lxPosTextTT = value;
                OnPropertyChanged("Rand_lxPosTextTT");
            }
        }

        string rand_lyNegTextTT;
        public string Rand_lyNegTextTT {
            get => rand_lyNegTextTT;
            set {
                rand_lyNegTextTT = value;
                OnPropertyChanged("Rand_lyNegTextTT");
            }
        }

        string rand_lyPosTextTT;
        public string Rand_lyPosTextTT {
            get => rand_lyPosTextTT;
            set {
                rand_lyPosTextTT = value;
                OnPropertyChanged("Rand_lyPosTextTT");
            }
        }

        double laengeLangloch;
        /// <summary>
        /// Every set resizes the holes of the selected anchor group through gapSizeChanged before
        /// the view is told. SelectedAnkerGruppe must be set, or this throws.
        /// </summary>
        public double LaengeLangloch {
            get { return laengeLangloch; }
            set {
                // The field is stored before gapSizeChanged runs, so that method reads the new
                // length through the getter.
                laengeLangloch = value;
                gapSizeChanged();
                OnPropertyChanged("LaengeLangloch");
            }
        }

        double durchmesserRundloch;
        /// <summary>
        /// Same pattern: the new diameter is stored first and then every hole of the selected group
        /// is resized.
        /// </summary>
        public double DurchmesserRundloch {
            get { return durchmesserRundloch; }
            set {
                durchmesserRundloch = value;
                gapSizeChanged();
                OnPropertyChanged("DurchmesserRundloch");
            }
        }

        double steifigkeit_ka;
        /// <summary>
        /// The stiffness values are not set by newValues and start at 0.
        /// </summary>
        public double Steifigkeit_ka {
            get => steifigkeit_ka;
            set {
                steifigkeit_ka = value;
                OnPropertyChanged("Steifigkeit_ka");
            }
        }

        double steifigkeit_ka_tfix0;
        public double Steifigkeit_ka_tfix0 {
            get => steifigkeit_ka_tfix0;
            set {
                steifigkeit_ka_tfix0 = value;
                OnPropertyChanged("Steifigkeit_ka_tfix0");
            }
        }

        double moertelFestigkeit;
        /// <summary>
        /// Not set by newValues; only its enabled flag is reset.
        /// </summary>
        public double MoertelFestigkeit {
            get => moertelFestigkeit;
            set {
                moertelFestigkeit = value;
                OnPropertyChanged("MoertelFestigkeit");
            }
        }

        /// <summary>
        /// Copies the current hole sizes onto every hole of the selected anchor group. Round holes
        /// get DurchmesserRundloch for both sides. For slotted holes, a LangLoch side equal to
        /// exactly 2.5 marks the slotted direction and gets LaengeLangloch, and every other side
        /// gets the diameter. With diameter 9 and length 22.5, a slot whose Breite is 2.5 becomes
        /// 22.5 wide and 9 high.
        /// </summary>
        public void gapSizeChanged() {
            // A group with no holes leaves everything as it is. The holes are updated in list
            // order.
            for (int i = 0; i < InputViewModel.SelectedAnkerGruppe.Loecher.Count; i++) {
                // ApLoch.Rund decides the branch. The LangLoch sides are only read as markers and
                // are never changed here.
                if (!InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Rund) {
                    // Exact double comparison with 2.5. A marker stored as, for example, 2.4999 is
                    // treated as the round side.
                    if (InputViewModel.SelectedAnkerGruppe.Loecher[i].LangLoch.Breite.Equals(2.5)) {
                        InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Breite = LaengeLangloch;
                    } else {
                        InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Breite = DurchmesserRundloch;
                    }
                    // Height is checked separately from width, so a hole marked 2.5 on both sides
                    // becomes a square of the slot length, for example 22.5 by 22.5.
                    if (InputViewModel.SelectedAnkerGruppe.Loecher[i].LangLoch.Hoehe.Equals(2.5)) {
                        InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe = LaengeLangloch;
                    } else {
                        InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe = DurchmesserRundloch;
                    }

                } else {
                    // Round holes ignore the slot length completely.
                    InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Breite = DurchmesserRundloch;
                    InputViewModel.SelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe = DurchmesserRundloch;
                }
            }


        }

        int a3_wert;
        /// <summary>
        /// Not set by newValues, so it starts at 0.
        /// </summary>
        public int A3_wert {
            get => a3_wert;
            set {
                a3_wert = value;
                OnPropertyChanged("A3_wert");
            }
        }

        Zulassungswerte selectedAnchor;
        /// <summary>
        /// Besides SelectedAnchor, every derived property (values, hef flag, name, assessment
        /// number and its URI) is announced, so bindings re-read them. Those getters dereference
        /// selectedAnchor, so notifying them with a null anchor makes the bound getters throw.
        /// </summary>
        public Zulassungswerte SelectedAnchor {
            get => selectedAnchor;
            set {
                selectedAnchor = value;
                OnPropertyChanged("SelectedAnchor");
                OnPropertyChanged("SelectedAnchorValues");
                OnPropertyChanged("SelectedAnchorPropHef");
                OnPropertyChanged("SelectedAnchorName");
                OnPropertyChanged("SelectedAnchorAssessment");
                OnPropertyChanged("SelectedAnchorAssessmentUri");

                // The derived-property notifications above run before this null check, so they are
                // raised for a null anchor too.
                if (selectedAnchor != null) {
                    // Anchors without a variable anchorage depth are locked to their default hef.
                    // The hef input is disabled and its text is forced to Av_hef.
                    if (!selectedAnchor.Property_variableAnchorageDepth) {
                        // Besides locking the input, HefOptimiertChecked is forced true on
                        // InputViewModel.
                        InputViewModel.HefOptimiertChecked = true;
                        HefTextEnabled = false;
                        InputViewModel.HefText = SelectedAnchor.Av_hef;
                        Hef_sichtbar = Visibility.Collapsed;
                        Hef_nichtSichtbar = Visibility.Visible;
                    } else if (InputViewModel.SelectedAnchorType.AnkerID == 0) {
                        Hef_sichtbar = Visibility.Collapsed; //Z.B bei Veredelten (IG), hef nicht sichtbar
                        Hef_nichtSichtbar = Visibility.Collapsed; //Z.B bei Veredelten (IG), hef nicht sichtbar
                    } else {
                        // HefText starts at Av_hef, but this branch does not change
                        // HefTextEnabled, so the input stays as enabled or disabled as it was
                        // before.
                        InputViewModel.HefText = SelectedAnchor.Av_hef;
                        Hef_sichtbar = Visibility.Visible; //Wenn diese Eigenschaft auf true gestellt, dann ist die Hef-TextBox nicht eingeklappt
                        Hef_nichtSichtbar = Visibility.Collapsed;
                    }
                    // Resets the chosen hef to the approval default on every anchor change, so a
                    // previously entered hef is not carried over.
                    SelectedAnchor.SelectedHef = SelectedAnchor.Av_hef;

                    //dlt = Bohrlochdurchmesser
                    if (InputViewModel.DfWaehlbarChecked) { //Kann der User überhaupt den Bohrlochdurchmesser verändern?
                        // The seismic diameter is used only under a seismic load, an unfilled gap,
                        // and a non-negative Av_dfSeis. A negative Av_dfSeis falls back to Av_df.
                        if (SeismischBtChecked && SelectedAnchor.Av_dfSeis >= 0 && InputViewModel.GapNotFilledChecked) {
                            // Goes through the setter, so gapSizeChanged resizes the group's holes
                            // right away.
                            DurchmesserRundloch = SelectedAnchor.Av_dfSeis;
                        } else {
                            DurchmesserRundloch = SelectedAnchor.Av_df;
                        }
                    }


                    // The slot length is derived as 2.5 times a diameter. With a choosable
                    // diameter it uses Av_dA_Anbauteil: 10 gives 25. Otherwise it uses the hole
                    // diameter minus 2: with a diameter of 14 that is 2.5 × 12 = 30. This runs
                    // after DurchmesserRundloch is set above, so it sees the new diameter.
                    if (InputViewModel.DflFestChecked) {
                        if (InputViewModel.DfWaehlbarChecked) {
                            // This setter also runs gapSizeChanged, so one anchor change can
                            // resize the holes twice.
                            LaengeLangloch = 2.5 * selectedAnchor.Av_dA_Anbauteil;
                        } else {
                            LaengeLangloch = 2.5 * (DurchmesserRundloch - 2);
                        }
                    }
                }
            }
        }

        public string SelectedAnchorAssessment {
            // Throws if no anchor is selected.
            get => selectedAnchor.Av_Nummer;
        }

        public string SelectedAnchorAssessmentUri {
            // Only "de-DE" gets the German URI; every other language code gets the English one.
            // The result does not depend on AppStatics.firma.
            get {
                if (AppStatics.firma != 0) {
                    // Reads selectedSprache, the UI language, not the print language.
                    if (selectedSprache.SprachenKuerzel == "de-DE") {
                        return selectedAnchor.Av_NummerUriMKTde;
                    } else {
                        return selectedAnchor.Av_NummerUriMKTen;
                    }
                } else {
                    if (selectedSprache.SprachenKuerzel == "de-DE") {
                        return selectedAnchor.Av_NummerUriMKTde;
                    } else {
                        return selectedAnchor.Av_NummerUriMKTen;
                    }
                }
            }
        }

        /// <summary>
        /// Uses Zulassungswerte.ToString, so the text shown is whatever that type produces. It
        /// throws when no anchor is selected.
        /// </summary>
        public string SelectedAnchorValues {
            get => selectedAnchor.ToString();
        }

        /// <summary>
        /// Builds the display name in parts. Type 93000 gets a fixed base from Kopfform IDs 1 and 2
        /// only. Other types get a head-form suffix whose wording depends on whether firma is 1.
        /// Then come an optional internal-thread rod prefix, a material suffix and a strength
        /// suffix. IDs not listed add nothing.
        /// </summary>
        public TranslationString SelectedAnchorName {
            get {
                // SelectedAnchorType is read without a null check, so the getter requires an
                // anchor type to be selected.
                string temp = "";
                if (InputViewModel.SelectedAnchorType.AnkerID == 93000) {
                    // This branch requires SelectedKopfform to be set. A head form other than 1 or
                    // 2 adds nothing for type 93000.
                    switch (InputViewModel.SelectedKopfform.KopfformID) {
                        case 1:
                            //INT
                            temp += "VMZ + VMZ-AV dyn";
                            break;
                        case 2:
                            //INT
                            temp += "VMZ + VMZ-A dyn";
                            break;
                    }
                } else if (InputViewModel.SelectedKopfform != null) {
                    // With firma 1 there is no entry for head form 2, so that head form adds
                    // nothing in this set.
                    if (AppStatics.firma == 1) {
                        switch (InputViewModel.SelectedKopfform.KopfformID) {
                            case 1:
                                temp += "-S ";
                                break;
                            case 3:
                                temp += "-SK ";
                                break;
                            case 4:
                                temp += "-LPS ";
                                break;
                            case 5:
                                temp += "-LP ";
                                break;
                            case 6:
                                temp += "-IM ";
                                break;
                            case 7:
                                temp += "-ST ";
                                break;
                            case 8:
                                temp += "-B ";
                                break;
                        }
                    } else {
                        switch (InputViewModel.SelectedKopfform.KopfformID) {
                            case 1:
                                temp += "-SU ";
                                break;
                            case 2:
                                temp += "-SUH ";
                                break;
                            case 3:
                                temp += "-SK ";
                                break;
                            case 4:
                                temp += "-LK ";
                                break;
                            case 5:
                                temp += "-GLK ";
                                break;
                            case 6:
                                temp += "-M ";
                                break;
                            case 7:
                                temp += "-BS ";
                                break;
                            case 8:
                                temp += "-B ";
                                break;
                        }
                    }
                }
                // The rod prefix is added only when a rod is selected, and the type's NameSuffix
                // must equal one of the four listed texts exactly.
                if (InputViewModel.SelectedAnkerstange != null) {
                    switch (InputViewModel.SelectedAnchorType.NameSuffix) {
                        case "VMH + IG":
                            temp += " VMH + ";
                            break;
                        case "VMU plus + IG":
                            temp += " VMU plus +  ";
                            break;
                        case "XV plus + IG":
                            temp += " XV plus +  ";
                            break;
                        case "VME plus + IG":
                            temp += " VME plus +  ";
                            break;
                    }


                    // Rod IDs other than 1 and 2 add no rod text.
                    switch (InputViewModel.SelectedAnkerstange.AnkerstangeID) {
                        case 1:
                            temp += "VZ-IG ";
                            break;
                        case 2:
                            temp += "VMU-IG ";
                            break;
                    }
                }

                //Material -- Stahl = Leer
                if (InputViewModel.SelectedAnchorMaterial != null) {
                    // The suffixes chain without separators of their own. For example, firma other
                    // than 1, head form 1, material 500 (type not 23000) and strength 70 give "-SU
                    // A4-70".
                    switch (InputViewModel.SelectedAnchorMaterial.AnkermaterialID) {
                        case 100:
                            temp += "";
                            break;
                        case 200:
                            temp += "sh";
                            break;
                        case 300:
                            temp += "fvz";
                            break;
                        case 500:
                            // Material 500 adds no suffix for anchor type 23000.
                            if (InputViewModel.SelectedAnchorType.AnkerID == 23000) {
                                break;
                            } else {
                                temp += "A4";
                                break;
                            }
                        case 600:
                            temp += "HCR";
                            break;
                        case 400:
                            temp += "A2";
                            break;
                        case 1000:
                            temp += "";
                            break;
                    }
                }

                //Festigkeit -- Rostfrei = Leer
                if (InputViewModel.SelectedAnchorStrength != null) {
                    // Strength is appended after material, so for material 200 and strength 70 the
                    // text ends in "sh-70".
                    switch (InputViewModel.SelectedAnchorStrength.StahlfestigkeitID) {
                        case 460:
                            temp += " (4.6)";
                            break;
                        case 480:
                            temp += " (4.8)";
                            break;
                        case 560:
                            temp += " (5.6)";
                            break;
                        case 580:
                            temp += " (5.8)";
                            break;
                        case 880:
                            temp += " (8.8)";
                            break;
                        // Strength IDs 50, 70 and 80 append with a hyphen (for example "A4-70").
                        // The carbon steel grades append in brackets (for example " (8.8)").
                        case 50:
                            temp += "-50";
                            break;
                        case 70:
                            temp += "-70";
                            break;
                        case 80:
                            temp += "-80";
                            break;
                        case 108:
                            temp += "B";
                            break;
                        case 115:
                            temp += "C";
                            break;
                    }
                }
                // Three layouts are used. Without head form or rod: type, suffix, dimension, then
                // the material and strength text. With a rod, or for type 93000: type, the
                // assembled text, then dimension. Otherwise: type, suffix, the assembled text,
                // then dimension. && binds tighter than ||, so type 93000 always takes the second
                // layout whatever its material. SelectedAnchorMaterial is read here without a null
                // check.
                if (InputViewModel.SelectedAnchorMaterial.AnkermaterialID < 1000 && sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform == null && sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange == null) {
                    // The parts are joined in this order: type name, space, name suffix, space,
                    // dimension name, space, assembled text.
                    return new TranslationString(new List<string>() { InputViewModel.SelectedAnchorType.OriginalName, " ", InputViewModel.SelectedAnchorType.NameSuffix, " ", InputViewModel.SelectedAnchorDimension.Name, " ", temp });
                } else if (InputViewModel.SelectedAnchorMaterial.AnkermaterialID < 1000 && sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange != null || InputViewModel.SelectedAnchorType.AnkerID == 93000) {
                    // The suffix slot is left empty, so the assembled text follows the type name
                    // directly, and the dimension comes last.
                    return new TranslationString(new List<string>() { InputViewModel.SelectedAnchorType.OriginalName, " ", "", "", temp, " ", InputViewModel.SelectedAnchorDimension.Name });
                } else {
                    // Unlike the first layout, there is no space between the suffix and the
                    // assembled text, which starts with its own separator, such as "-SU ".
                    return new TranslationString(new List<string>() { InputViewModel.SelectedAnchorType.OriginalName, " ", InputViewModel.SelectedAnchorType.NameSuffix, "", temp, " ", InputViewModel.SelectedAnchorDimension.Name });
                }
            }
            // Stores nothing; setting any value only makes the binding re-read the name built by
            // the getter.
            set {
                OnPropertyChanged("SelectedAnchorName");
            }
        }

        /// <summary>
        /// Throws when no anchor is selected, like the other getters derived from selectedAnchor.
        /// </summary>
        public bool SelectedAnchorPropHef {
            get => selectedAnchor.Property_variableAnchorageDepth;
        }

        ObservableCollection<SharedLib.Backend.AnkerLaengen> ankerlaengen;
        /// <summary>
        /// newValues points this at the selected dimension's length list.
        /// </summary>
        public ObservableCollection<SharedLib.Backend.AnkerLaengen> Ankerlaengen {
            get => ankerlaengen;
            set {
                ankerlaengen = value;
                OnPropertyChanged("Ankerlaengen");
            }
        }

        AnkerLaengen selectedAnchorLaengen;
        /// <summary>
        /// newValues selects the first length, or null if there are none.
        /// </summary>
        public AnkerLaengen SelectedAnchorLaengen {
            get => selectedAnchorLaengen;
            set {
                selectedAnchorLaengen = value;
                OnPropertyChanged("SelectedAnchorLaengen");
            }
        }

        ObservableCollection<SharedLib.Backend.SprachenListe> sprachenliste = AppStatics.verfuegbareSprachen;
        /// <summary>
        /// Initialised from AppStatics.verfuegbareSprachen and assigned again from the same shared
        /// list in the constructor.
        /// </summary>
        public ObservableCollection<SharedLib.Backend.SprachenListe> Sprachenliste {
            get => sprachenliste;
            set {
                sprachenliste = value;
                OnPropertyChanged("Sprachenliste");
            }
        }

        SharedLib.Backend.SprachenListe selectedSprache;
        /// <summary>
        /// Changing the UI language does not change SelectedSpracheAusdruck; the print language is
        /// chosen separately.
        /// </summary>
        public SharedLib.Backend.SprachenListe SelectedSprache {
            get => selectedSprache;
            set {
                // The UI language is switched before the field is stored. A null value is stored
                // without switching the language.
                if (value != null) {
                    LanguageSwitcher.setLanguage(value.SprachenKuerzel, false);
                }
                selectedSprache = value;
                OnPropertyChanged("SelectedSprache");
            }
        }

        SharedLib.Backend.SprachenListe selectedSpracheAusdruck;
        /// <summary>
        /// The selection is stored before the resource swap, so if the swap fails, the new
        /// selection is still stored.
        /// </summary>
        public SharedLib.Backend.SprachenListe SelectedSpracheAusdruck {
            get => selectedSpracheAusdruck;
            set {
                selectedSpracheAusdruck = value;
                // Swaps both print string dictionaries, the general one and the brand-specific one
                // under Firmendaten/firmaTxt, to the chosen print language. It does this only once
                // the print editor's dictionaries exist. A missing resource for a language is
                // ignored and the previous dictionaries stay loaded.
                if (SharedLib.SharedViews.DruckEditor.PrintLanguage != null && selectedSpracheAusdruck != null) {
                    try {
                        // The pack URI needs the resource file to be built into the SharedLib
                        // assembly. For the code "de-DE" the file name is
                        // StringResource.de-DE.xaml.
                        SharedLib.SharedViews.DruckEditor.PrintLanguage.Source = new Uri("pack://application:,,,/SharedLib;component/Resources/StringResource." + selectedSpracheAusdruck.SprachenKuerzel + ".xaml", UriKind.Absolute);
                        // Both dictionaries are switched in turn inside the same try, so an
                        // exception here leaves the general dictionary already pointing at the new
                        // language.
                        SharedLib.SharedViews.DruckEditor.PrintLanguageFirma.Source = new Uri("pack://application:,,,/SharedLib;component/Resources/Firmendaten/" + AppStatics.firmaTxt + "/StringResource." + selectedSpracheAusdruck.SprachenKuerzel + ".xaml", UriKind.Absolute);
                    } catch (Exception) { }
                }
                OnPropertyChanged("SelectedSpracheAusdruck");
            }
        }

        string selectedDate;
        /// <summary>
        /// Set to the same culture-formatted date as TodayDate on each reset. After that, the two
        /// can differ.
        /// </summary>
        public string SelectedDate {
            get { return selectedDate; }
            set {
                selectedDate = value;
                OnPropertyChanged("SelectedDate");
            }
        }

        string todayDate;
        public string TodayDate {
            get { return todayDate; }
            set {
                todayDate = value;
                OnPropertyChanged("TodayDate");
            }
        }

        int auswahlDruckLastfaelle;
        /// <summary>
        /// Maps 0 to the current load case, 1 to the governing one, 2 to all and 3 to a selection,
        /// keeping exactly one print radio button checked. Other values leave the buttons
        /// unchanged.
        /// </summary>
        public int AuswahlDruckLastfaelle {
            get => auswahlDruckLastfaelle;
            set {
                auswahlDruckLastfaelle = value;
                // The field is stored before the buttons are set, so code reacting to the button
                // changes already sees the new choice.
                switch (auswahlDruckLastfaelle) {
                    case 0:
                        this.AktLfButtonChecked = true;
                        this.MassgLfButtonChecked = false;
                        this.AlleLfButtonChecked = false;
                        this.AuswahlLfButtonChecked = false;
                        break;
                    case 1:
                        this.AktLfButtonChecked = false;
                        this.MassgLfButtonChecked = true;
                        this.AlleLfButtonChecked = false;
                        this.AuswahlLfButtonChecked = false;
                        break;
                    case 2:
                        this.AktLfButtonChecked = false;
                        this.MassgLfButtonChecked = false;
                        this.AlleLfButtonChecked = true;
                        this.AuswahlLfButtonChecked = false;
                        break;
                    case 3:
                        this.AktLfButtonChecked = false;
                        this.MassgLfButtonChecked = false;
                        this.AlleLfButtonChecked = false;
                        this.AuswahlLfButtonChecked = true;
                        break;
                }
                OnPropertyChanged("AuswahlDruckLastfaelle");
            }
        }

        bool aktLfButtonChecked;
        public bool AktLfButtonChecked {
            get { return aktLfButtonChecked; }
            set {
                // The equality guard keeps radio-button bindings from echoing the same value back
                // and forth.
                if (aktLfButtonChecked == value) return;
                aktLfButtonChecked = value;
                OnPropertyChanged("AktLfButtonChecked");
            }
        }
        bool massgLfButtonChecked;
        /// <summary>
        /// Same equality guard as AktLfButtonChecked, as on the other two radio flags.
        /// </summary>
        public bool MassgLfButtonChecked {
            get { return massgLfButtonChecked; }
            set {
                if (massgLfButtonChecked == value) return;
                massgLfButtonChecked = value;
                OnPropertyChanged("MassgLfButtonChecked");
            }
        }

        bool alleLfButtonChecked;
        public bool AlleLfButtonChecked {
            get { return alleLfButtonChecked; }
            set {
                if (alleLfButtonChecked == value) return;
                alleLfButtonChecked = value;
                OnPropertyChanged("AlleLfButtonChecked");
            }
        }

        bool auswahlLfButtonChecked;
        public bool AuswahlLfButtonChecked {
            get { return auswahlLfButtonChecked; }
            set {
                if (auswahlLfButtonChecked == value) return;
                auswahlLfButtonChecked = value;
                OnPropertyChanged("AuswahlLfButtonChecked");
            }
        }

        bool lFfehlerfrei;
        /// <summary>
        /// These three load-case flags are not set by newValues and start false.
        /// </summary>
        public bool LFfehlerfrei {
            get => lFfehlerfrei;
            set {
                lFfehlerfrei = value;
                OnPropertyChanged("LFfehlerfrei");
            }
        }

        bool lFAuswahl;
        public bool LFAuswahl {
            get => lFAuswahl;
            set {
                lFAuswahl = value;
                OnPropertyChanged("LFAuswahl");
            }
        }

        bool lFAktiv;
        public bool LFAktiv {
            get => lFAktiv;
            set {
                lFAktiv = value;
                OnPropertyChanged("LFAktiv");
            }
        }


        Visibility pn_LFsichtbar;
        /// <summary>
        /// Not set by newValues, so it starts as Visible, the enum default.
        /// </summary>
        public Visibility Pn_LFsichtbar {
            get => pn_LFsichtbar;
            set {
                pn_LFsichtbar = value;
                OnPropertyChanged("Pn_LFsichtbar");
            }
        }
        Visibility masstab_sichtbar;
        /// <summary>
        /// Hidden after each reset, so the scale keeps its layout space.
        /// </summary>
        public Visibility Masstab_sichtbar {
            get => masstab_sichtbar;
            set {
                masstab_sichtbar = value;
                OnPropertyChanged("Masstab_sichtbar");
            }
        }

        Visibility hef_nichtSichtbar;
        /// <summary>
        /// Nothing here keeps this opposite to Hef_sichtbar. The SelectedAnchor setter writes both
        /// and can collapse both.
        /// </summary>
        public Visibility Hef_nichtSichtbar {
            get => hef_nichtSichtbar;
            set {
                hef_nichtSichtbar = value;
                OnPropertyChanged("Hef_nichtSichtbar");
            }
        }
        Visibility hef_sichtbar;
        public Visibility Hef_sichtbar {
            get => hef_sichtbar;
            set {
                hef_sichtbar = value;
                OnPropertyChanged("Hef_sichtbar");
            }
        }

        Visibility brand_sichtbar;
        /// <summary>
        /// Hidden counts as not visible and gives span 2, the same as Collapsed.
        /// </summary>
        public Visibility Brand_sichtbar {
            get => brand_sichtbar;
            set {
                brand_sichtbar = value;
                if (brand_sichtbar == Visibility.Visible) {
                    Brand_ColumnSpan = 1;
                }
                else {
                    Brand_ColumnSpan = 2;
                }
                OnPropertyChanged("Brand_sichtbar");
            }
        }

        int brand_ColumnSpan;
        /// <summary>
        /// Normally set only through Brand_sichtbar; a direct set lasts until the visibility is set
        /// again.
        /// </summary>
        public int Brand_ColumnSpan {
            get => brand_ColumnSpan;
            set {
                brand_ColumnSpan = value;
                OnPropertyChanged("Brand_ColumnSpan");
            }
        }

        bool optimierteGrafikChecked;
        /// <summary>
        /// Mirrors the choice into the two radio flags, so exactly one of OptButtonChecked and
        /// BenButtonChecked is true.
        /// </summary>
        public bool OptimierteGrafikChecked {
            get => optimierteGrafikChecked;
            set {
                optimierteGrafikChecked = value;
                if (optimierteGrafikChecked) {
                    OptButtonChecked = true;
                    BenButtonChecked = false;
                }
                else {
                    OptButtonChecked = false;
                    BenButtonChecked = true;
                }

                OnPropertyChanged("OptimierteGrafikChecked");
            }
        }

        bool optButtonChecked;
        /// <summary>
        /// The guard returns early on an unchanged value, so OptimierteGrafikChecked can set both
        /// flags without raising duplicate notifications.
        /// </summary>
        public bool OptButtonChecked {
            get { return optButtonChecked; }
            set {
                if (optButtonChecked == value) return;
                optButtonChecked = value;
                OnPropertyChanged("OptButtonChecked");
            }
        }

        bool benButtonChecked;
        public bool BenButtonChecked {
            get { return benButtonChecked; }
            set {
                if (benButtonChecked == value) return;
                benButtonChecked = value;
                OnPropertyChanged("BenButtonChecked");
            }
        }

        string dateiPfad;
        /// <summary>
        /// newValues takes the stored save folder, or Documents when none is stored.
        /// </summary>
        public string DateiPfad {
            get => dateiPfad;
            set {
                dateiPfad = value;
                OnPropertyChanged("DateiPfad");
            }
        }

        string validationDateiPfad;
        /// <summary>
        /// Written by the SelectedRecentFile setter as well as by newValues.
        /// </summary>
        public string ValidationDateiPfad {
            get => validationDateiPfad;
            set {
                validationDateiPfad = value;
                OnPropertyChanged("ValidationDateiPfad");
            }
        }

        bool zwischenwerteChecked;
        /// <summary>
        /// The guard returns before notifying when the value is unchanged.
        /// </summary>
        public bool ZwischenwerteChecked {
            get { return zwischenwerteChecked; }
            set {
                if (zwischenwerteChecked == value) return;
                zwischenwerteChecked = value;
                OnPropertyChanged("ZwischenwerteChecked");
            }
        }

        string tempDateiPfad;
        /// <summary>
        /// newValues uses it as the folder for the report PDF cleanup.
        /// </summary>
        public string TempDateiPfad {
            get => tempDateiPfad;
            set {
                tempDateiPfad = value;
                OnPropertyChanged("TempDateiPfad");
            }
        }

        int counterFile;
        /// <summary>
        /// Reset to 0 through the setter on each reset.
        /// </summary>
        public int CounterFile {
            get => counterFile;
            set {
                counterFile = value;
                OnPropertyChanged("CounterFile");
            }
        }

        double hoehePrintAusgleich;
        /// <summary>
        /// Not set by newValues, so it starts at 0 and keeps its value across resets.
        /// </summary>
        public double HoehePrintAusgleich {
            get => hoehePrintAusgleich;
            set {
                hoehePrintAusgleich = value;
                OnPropertyChanged("HoehePrintAusgleich");
            }
        }

        string dateiName;
        /// <summary>
        /// newValues sets the default name before the cleanup runs, so the cleanup always matches
        /// the default prefix, not a name chosen by the user.
        /// </summary>
        public string DateiName {
            get { return dateiName; }
            set {
                dateiName = value;
                OnPropertyChanged("DateiName");
            }
        }

        string sLdateiName;
        /// <summary>
        /// Not set by newValues, so it starts null.
        /// </summary>
        public string SLDateiName {
            get { return sLdateiName; }
            set {
                sLdateiName = value;
                OnPropertyChanged("SLDateiName");
            }
        }

        string validationDateiName;
        /// <summary>
        /// Set to its default file name on each reset.
        /// </summary>
        public string ValidationDateiName {
            get => validationDateiName;
            set {
                validationDateiName = value;
                OnPropertyChanged("ValidationDateiName");
            }
        }

        string tbOldValue;
        /// <summary>
        /// No change notification; this only holds the previous text for comparison.
        /// </summary>
        public string TbOldValue {
            get => tbOldValue;
            set {
                tbOldValue = value;
            }
        }

        double validSerieStart;
        /// <summary>
        /// Start, end and step of a validation series. None of them is checked against the others
        /// here.
        /// </summary>
        public double ValidSerieStart { get => validSerieStart; set {
                validSerieStart = value;
                OnPropertyChanged("ValidSerieStart");
            } }

        double validSerieEnd;
        public double ValidSerieEnd { get => validSerieEnd; set {
                validSerieEnd = value;
                OnPropertyChanged("ValidSerieEnd");
            } }

        double validSerieSchrittweite;
        public double ValidSerieSchrittweite { get => validSerieSchrittweite; set {
                validSerieSchrittweite = value;
                OnPropertyChanged("ValidSerieSchrittweite");
            } }

        bool ausgabeShearTensionTxt;
        public bool AusgabeShearTensionTxt {
            get => ausgabeShearTensionTxt;
            set
            {
                // AppStatics.dll_druck is written on every set, even when the value is unchanged
                // and the guard below returns early.
                AppStatics.dll_druck = value;
                // The guard skips only the field write and the notification, not the AppStatics
                // write above.
                if (ausgabeShearTensionTxt == value) return;
                ausgabeShearTensionTxt= value;
                OnPropertyChanged("AusgabeShearTensionTxt");
            }
        }

        ObservableCollection<Aufzaehlung> validParameter;
        /// <summary>
        /// newValues assigns the shared AppStatics list and selects its first entry.
        /// </summary>
        public ObservableCollection<Aufzaehlung> ValidParameter { get => validParameter; set {
                validParameter = value;
                OnPropertyChanged("ValidParameter");
            } }

        Aufzaehlung selectedValidParameter;
        public Aufzaehlung SelectedValidParameter { get => selectedValidParameter; set {
                selectedValidParameter = value;
                OnPropertyChanged("SelectedValidParameter");
            } }

        bool savePrintFileChecked;
        /// <summary>
        /// Cleared through the setter on each reset.
        /// </summary>
        public bool SavePrintFileChecked {
            get { return savePrintFileChecked; }
            set {
                savePrintFileChecked = value;
                OnPropertyChanged("SavePrintFileChecked");
            }
        }

        double nzdText;
        /// <summary>
        /// The load text fields write through to InputViewModel.SelectedEinwirkungen only when the
        /// value differs, which avoids re-triggering that object's own change handling.
        /// SelectedEinwirkungen must not be null. The same rule holds for all the Min and Max
        /// variants below.
        /// </summary>
        public double NzdText {
            get => nzdText;
            set {
                // The local field is stored first, so the comparison below uses the new value.
                nzdText = value;

                // With doubles, NaN != NaN is true, so a NaN value is written through on every
                // set.
                if (InputViewModel.SelectedEinwirkungen.Nzd != nzdText) {
                    InputViewModel.SelectedEinwirkungen.Nzd = nzdText;
                }
                OnPropertyChanged("NzdText");
            }
        }
        double vxdText;
        public double VxdText {
            get => vxdText;
            set {
                vxdText = value;

                if (InputViewModel.SelectedEinwirkungen.Vxd != vxdText) {
                    InputViewModel.SelectedEinwirkungen.Vxd = vxdText;
                }
                OnPropertyChanged("VxdText");
            }
        }
        double vydText;
        public double VydText {
            get => vydText;
            set {
                vydText = value;

                if (InputViewModel.SelectedEinwirkungen.Vyd != vydText) {
                    InputViewModel.SelectedEinwirkungen.Vyd = vydText;
                }
                OnPropertyChanged("VydText");
            }
        }
        double mzdText;
        public double MzdText {
            get => mzdText;
            set {
                mzdText = value;

                if (InputViewModel.SelectedEinwirkungen.Mzd != mzdText) {
                    InputViewModel.SelectedEinwirkungen.Mzd = mzdText;
                }
                OnPropertyChanged("MzdText");
            }
        }
        double mxdText;
        public double MxdText {
            get => mxdText;
            set {
                mxdText = value;

                if (InputViewModel.SelectedEinwirkungen.Mxd != mxdText) {
                    InputViewModel.SelectedEinwirkungen.Mxd = mxdText;
                }
                OnPropertyChanged("MxdText");
            }
        }
        double mydText;
        public double MydText {
            get => mydText;
            set {
                mydText = value;

                if (InputViewModel.SelectedEinwirkungen.Myd != mydText) {
                    InputViewModel.SelectedEinwirkungen.Myd = mydText;
                }
                OnPropertyChanged("MydText");
            }
        }
        /// <summary>
        /// The Min and Max fields follow the same write-through rule, each targeting the property
        /// of the same name on SelectedEinwirkungen.
        /// </summary>
        double nzdMinText;
        public double NzdMinText {
            get => nzdMinText;
            set {
                nzdMinText = value;

                if (InputViewModel.SelectedEinwirkungen.NzdMin != nzdMinText) {
                    InputViewModel.SelectedEinwirkungen.NzdMin = nzdMinText;
                }
                OnPropertyChanged("NzdMinText");
            }
        }
        double vxdMinText;
        public double VxdMinText {
            get => vxdMinText;
            set {
                vxdMinText = value;

                if (InputViewModel.SelectedEinwirkungen.VxdMin != vxdMinText) {
                    InputViewModel.SelectedEinwirkungen.VxdMin = vxdMinText;
                }
                OnPropertyChanged("VxdMinText");
            }
        }
        double vydMinText;
        public double VydMinText {
            get => vydMinText;
            set {
                vydMinText = value;

                if (InputViewModel.SelectedEinwirkungen.VydMin != vydMinText) {
                    InputViewModel.SelectedEinwirkungen.VydMin = vydMinText;
                }
                OnPropertyChanged("VydMinText");
            }
        }
        double mzdMinText;
        public double MzdMinText {
            get => mzdMinText;
            set {
                mzdMinText = value;

                if (InputViewModel.SelectedEinwirkungen.MzdMin != mzdMinText) {
                    InputViewModel.SelectedEinwirkungen.MzdMin = mzdMinText;
                }
                OnPropertyChanged("MzdMinText");
            }
        }
        double mxdMinText;
        public double MxdMinText {
            get => mxdMinText;
            set {
                mxdMinText = value;

                if (InputViewModel.SelectedEinwirkungen.MxdMin != mxdMinText) {
                    InputViewModel.SelectedEinwirkungen.MxdMin = mxdMinText;
                }
                OnPropertyChanged("MxdMinText");
            }
        }
        double mydMinText;
        public double MydMinText {
            get => mydMinText;
            set {
                mydMinText = value;

                if (InputViewModel.SelectedEinwirkungen.MydMin != mydMinText) {
                    InputViewModel.SelectedEinwirkungen.MydMin = mydMinText;
                }
                OnPropertyChanged("MydMinText");
            }
        }
        double nzdMaxText;
        public double NzdMaxText {
            get => nzdMaxText;
            set {
                nzdMaxText = value;

                if (InputViewModel.SelectedEinwirkungen.NzdMax != nzdMaxText) {
                    InputViewModel.SelectedEinwirkungen.NzdMax = nzdMaxText;
                }
                OnPropertyChanged("NzdMaxText");
            }
        }
        double vxdMaxText;
        public double VxdMaxText {
            get => vxdMaxText;
            set {
                vxdMaxText = value;

                if (InputViewModel.SelectedEinwirkungen.VxdMax != vxdMaxText) {
                    InputViewModel.SelectedEinwirkungen.VxdMax = vxdMaxText;
                }
                OnPropertyChanged("VxdMaxText");
            }
        }
        double vydMaxText;
        public double VydMaxText {
            get => vydMaxText;
            set {
                vydMaxText = value;

                if (InputViewModel.SelectedEinwirkungen.VydMax != vydMaxText) {
                    InputViewModel.SelectedEinwirkungen.VydMax = vydMaxText;
                }
                OnPropertyChanged("VydMaxText");
            }
        }
        double mzdMaxText;
        public double MzdMaxText {
            get => mzdMaxText;
            set {
                mzdMaxText = value;

                if (InputViewModel.SelectedEinwirkungen.MzdMax != mzdMaxText) {
                    InputViewModel.SelectedEinwirkungen.MzdMax = mzdMaxText;
                }
                OnPropertyChanged("MzdMaxText");
            }
        }
        double mxdMaxText;
        public double MxdMaxText {
            get => mxdMaxText;
            set {
                mxdMaxText = value;

                if (InputViewModel.SelectedEinwirkungen.MxdMax != mxdMaxText) {
                    InputViewModel.SelectedEinwirkungen.MxdMax = mxdMaxText;
                }
                OnPropertyChanged("MxdMaxText");
            }
        }
        double mydMaxText;
        public double MydMaxText {
            get => mydMaxText;
            set {
                mydMaxText = value;

                if (InputViewModel.SelectedEinwirkungen.MydMax != mydMaxText) {
                    InputViewModel.SelectedEinwirkungen.MydMax = mydMaxText;
                }
                OnPropertyChanged("MydMaxText");
            }
        }

        ObservableCollection<Einwirkungen> printableEinwirkungenListe;
        /// <summary>
        /// Recreated empty on each reset through the field.
        /// </summary>
        public ObservableCollection<Einwirkungen> PrintableEinwirkungenListe { get => printableEinwirkungenListe; set {
                printableEinwirkungenListe = value;
                OnPropertyChanged("PrintableEinwirkungenListe");
            } }

        ObservableCollection<double> req_achs_sx_cxPlus;
        /// <summary>
        /// One of twelve required-spacing lists, all recreated empty by newValues through their
        /// setters.
        /// </summary>
        public ObservableCollection<double> Req_achs_sx_cxPlus {
            get => req_achs_sx_cxPlus;
            set {
                req_achs_sx_cxPlus = value;
                OnPropertyChanged("Req_achs_sx_cxPlus");
            }
        }

        ObservableCollection<double> req_achs_sy_cxPlus;
        public ObservableCollection<double> Req_achs_sy_cxPlus {
            get => req_achs_sy_cxPlus;
            set {
                req_achs_sy_cxPlus = value;
                OnPropertyChanged("Req_achs_sy_cxPlus");
            }
        }

        ObservableCollection<double> req_achs_sx_cxMinus;
        public ObservableCollection<double> Req_achs_sx_cxMinus {
            get => req_achs_sx_cxMinus;
            set {
                req_achs_sx_cxMinus = value;
                OnPropertyChanged("Req_achs_sx_cxMinus");
            }
        }

        ObservableCollection<double> req_achs_sy_cxMinus;
        public ObservableCollection<double> Req_achs_sy_cxMinus {
            get => req_achs_sy_cxMinus;
            set {
                req_achs_sy_cxMinus = value;
                OnPropertyChanged("Req_achs_sy_cxMinus");
            }
        }

        ObservableCollection<double> req_achs_sx_cyPlus;
        public ObservableCollection<double> Req_achs_sx_cyPlus {
            get => req_achs_sx_cyPlus;
            set {
                req_achs_sx_cyPlus = value;
                OnPropertyChanged("Req_achs_sx_cyPlus");
            }
        }

        ObservableCollection<double> req_achs_sy_cyPlus;
        public ObservableCollection<double> Req_achs_sy_cyPlus {
            get => req_achs_sy_cyPlus;
            set {
                req_achs_sy_cyPlus = value;
                OnPropertyChanged("Req_achs_sy_cyPlus");
            }
        }

        ObservableCollection<double> req_achs_sx_cyMinus;
        public ObservableCollection<double> Req_achs_sx_cyMinus {
            get => req_achs_sx_cyMinus;
            set {
                req_achs_sx_cyMinus = value;
                OnPropertyChanged("Req_achs_sx_cyMinus");
            }
        }

        ObservableCollection<double> req_achs_sy_cyMinus;
        public ObservableCollection<double> Req_achs_sy_cyMinus {
            get => req_achs_sy_cyMinus;
            set {
                req_achs_sy_cyMinus = value;
                OnPropertyChanged("Req_achs_sy_cyMinus");
            }
        }

        ObservableCollection<double> req_achs_sx_sx;
        public ObservableCollection<double> Req_achs_sx_sx {
            get => req_achs_sx_sx;
            set {
                req_achs_sx_sx = value;
                OnPropertyChanged("Req_achs_sx_sx");
            }
        }

        ObservableCollection<double> req_achs_sy_sx;
        public ObservableCollection<double> Req_achs_sy_sx {
            get => req_achs_sy_sx;
            set {
                req_achs_sy_sx = value;
                OnPropertyChanged("Req_achs_sy_sx");
            }
        }

        ObservableCollection<double> req_achs_sx_sy;
        public ObservableCollection<double> Req_achs_sx_sy {
            get => req_achs_sx_sy;
            set {
                req_achs_sx_sy = value;
                OnPropertyChanged("Req_achs_sx_sy");
            }
        }

        ObservableCollection<double> req_achs_sy_sy;
        public ObservableCollection<double> Req_achs_sy_sy {
            get => req_achs_sy_sy;
            set {
                req_achs_sy_sy = value;
                OnPropertyChanged("Req_achs_sy_sy");
            }
        }

        ObservableCollection<Achs4Rand> exist_achs_sx;
        /// <summary>
        /// Neither of the two existing-spacing lists is created by newValues; both start null.
        /// </summary>
        public ObservableCollection<Achs4Rand> Exist_achs_sx {
            get => exist_achs_sx;
            set {
                exist_achs_sx = value;
                OnPropertyChanged("Exist_achs_sx");
            }
        }

        ObservableCollection<Achs4Rand> exist_achs_sy;
        public ObservableCollection<Achs4Rand> Exist_achs_sy {
            get => exist_achs_sy;
            set {
                exist_achs_sy = value;
                OnPropertyChanged("Exist_achs_sy");
            }
        }

        /// <summary>
        /// Taken from AppStatics when the instance is built. newValues does not assign it again,
        /// and the same holds for the non-metal list and the plate shape list below.
        /// </summary>
        ObservableCollection<ListAbstandsMontage> abstandsmontageDataList = AppStatics.AbstandsmontageDataList;
        public ObservableCollection<SharedLib.Backend.ListAbstandsMontage> AbstandsmontageDataList {
            get { return abstandsmontageDataList; }
            set {
                abstandsmontageDataList = value;
                OnPropertyChanged("AbstandsmontageDataList");
            }
        }

        ObservableCollection<ListAbstandsMontage> abstandsmontageNichtmetallDataList = AppStatics.AbstandsmontageNichtmetallDataList;
        public ObservableCollection<SharedLib.Backend.ListAbstandsMontage> AbstandsmontageNichtmetallDataList {
            get { return abstandsmontageNichtmetallDataList; }
            set {
                abstandsmontageNichtmetallDataList = value;
                OnPropertyChanged("AbstandsmontageNichtmetallDataList");
            }
        }

        /// <summary>
        /// The shared plate shape list is used by reference. The default plate created in newValues
        /// is a separate object, not an item taken from this list.
        /// </summary>
        ObservableCollection<SharedLib.Backend.AnkerPlatte> ankerplattenformDataList = AppStatics.AnkerplattenformDataList;
        public ObservableCollection<SharedLib.Backend.AnkerPlatte> AnkerplattenformDataList {
            get { return ankerplattenformDataList; }
            set {
                ankerplattenformDataList = value;
                OnPropertyChanged("AnkerplattenformDataList");
            }
        }

        /// <summary>
        /// A separate instance of the same action type as EditorShowActionCommand.
        /// </summary>
        ICommand proxySettingsCommand = new EditorShowAction();
        /// <summary>
        /// A separate instance of the same action type as EditorShowActionCommand.
        /// </summary>
        public ICommand ProxySettingsCommand {
            get { return proxySettingsCommand; }
        }

        // LOECHER
        ICommand loecherActionCommand = new LoecherAction();
        /// <summary>
        /// The hole and annular gap commands are created once with the instance.
        /// </summary>
        public ICommand LoecherActionCommand {
            get { return loecherActionCommand; }
        }
        // RINGSPALT
        ICommand ringspaltActionCommand = new RingspaltAction();
        public ICommand RingspaltActionCommand {
            get { return ringspaltActionCommand; }
        }

        /// <summary>
        /// Exposed as OptimierungAction but created as a FlaecheAction.
        /// </summary>
        ICommand optimierungAction = new FlaecheAction();
        public ICommand OptimierungAction {
            get { return optimierungAction; }
        }

        /// <summary>
        /// The group and anchor selection commands are exposed further down by getter-only
        /// properties.
        /// </summary>
        ICommand ankerGruppenCommand = new AnkerGruppenAction();
        ICommand ankerAuswahlCommand = new AnkerAuswahlAction();
        bool stdAnkergruppe;
        /// <summary>
        /// Set to true on each reset through the field.
        /// </summary>
        public bool StdAnkergruppe {
            get => stdAnkergruppe;
            set {
                stdAnkergruppe = value;
                OnPropertyChanged("StdAnkergruppe");
            }
        }
        bool rechteckAnkergruppe;
        public bool RechteckAnkergruppe {
            get => rechteckAnkergruppe;
            set {
                rechteckAnkergruppe = value;
                OnPropertyChanged("RechteckAnkergruppe");
            }
        }

        int ankergruppe642;
        public int Ankergruppe642 {
            get => ankergruppe642;
            set {
                ankergruppe642 = value;
                OnPropertyChanged("Ankergruppe642");
            }
        }

        bool ankergruppeEnabled;
        /// <summary>
        /// Not set by newValues, so it starts false.
        /// </summary>
        public bool AnkergruppeEnabled {
            get => ankergruppeEnabled;
            set {
                ankergruppeEnabled = value;
                OnPropertyChanged("AnkergruppeEnabled");
            }
        }

        Visibility ankergruppeVisible;
        /// <summary>
        /// Set to Visible on each reset through the setter, with the editor and multiple panels
        /// collapsed.
        /// </summary>
        public Visibility AnkergruppeVisible {
            get => ankergruppeVisible;
            set {
                ankergruppeVisible = value;
                OnPropertyChanged("AnkergruppeVisible");
            }
        }

        Visibility ankergruppeMehrfachVisible;
        public Visibility AnkergruppeMehrfachVisible {
            get => ankergruppeMehrfachVisible;
            set {
                ankergruppeMehrfachVisible = value;
                OnPropertyChanged("AnkergruppeMehrfachVisible");
            }
        }

        Visibility ankergruppeEditorVisible;
        public Visibility AnkergruppeEditorVisible {
            get => ankergruppeEditorVisible;
            set {
                ankergruppeEditorVisible = value;
                OnPropertyChanged("AnkergruppeEditorVisible");
            }
        }

        Visibility userProfilVisibile;
        /// <summary>
        /// newValues collapses the user profile panel and shows the standard profile panel.
        /// </summary>
        public Visibility UserProfilVisibile {
            get => userProfilVisibile;
            set {
                userProfilVisibile = value;
                OnPropertyChanged("UserProfilVisibile");
            }
        }

        Visibility standardProfilVisibile;
        public Visibility StandardProfilVisibile {
            get => standardProfilVisibile;
            set {
                standardProfilVisibile = value;
                OnPropertyChanged("StandardProfilVisibile");
            }
        }


        /// <summary>
        /// Getter-only; the command object is fixed for the life of the instance.
        /// </summary>
        public ICommand AnkerGruppenCommand {
            get => ankerGruppenCommand;
        }

        public ICommand AnkerAuswahlCommand {
            get => ankerAuswahlCommand;
        }

        string pbgText;
        /// <summary>
        /// Not set by newValues, so it starts null.
        /// </summary>
        public string PbgText {
            get => pbgText;
            set {
                pbgText = value;
                OnPropertyChanged("PbgText");
            }
        }

        bool zeichenPause;
        /// <summary>
        /// Cleared through the setter on each reset.
        /// </summary>
        public bool ZeichenPause {
            get => zeichenPause;
            set {
                zeichenPause = value;
                OnPropertyChanged("ZeichenPause");
            }
        }

        bool isNotCalculating;
        /// <summary>
        /// Set to true on each reset, so calculation-dependent controls start enabled.
        /// </summary>
        public bool IsNotCalculating {
            get => isNotCalculating;
            set {
                isNotCalculating = value;
                OnPropertyChanged("IsNotCalculating");
            }
        }

        bool neuZeichnen;
        /// <summary>
        /// newValues writes the field, so the redraw request is not announced.
        /// </summary>
        public bool NeuZeichnen {
            get => neuZeichnen;
            set {
                neuZeichnen = value;
                OnPropertyChanged("NeuZeichnen");
            }
        }

        bool parameterAnkerAuswahlAction;
        /// <summary>
        /// Set to true on each reset through the field.
        /// </summary>
        public bool ParameterAnkerAuswahlAction {
            get => parameterAnkerAuswahlAction;
            set {
                parameterAnkerAuswahlAction = value;
                OnPropertyChanged("ParameterAnkerAuswahlAction");
            }
        }

        // PfeilZeichnen
        bool lastpfeileZeichnen;
        /// <summary>
        /// Set to true together with NeuZeichnen on each reset.
        /// </summary>
        public bool LastpfeileZeichnen {
            get => lastpfeileZeichnen;
            set {
                lastpfeileZeichnen = value;
                OnPropertyChanged("LastpfeileZeichnen");
            }
        }

        // MassketteZeichnen
        bool massketteZeichnen;
        public bool MassketteZeichnen {
            get => massketteZeichnen;
            set {
                massketteZeichnen = value;
                OnPropertyChanged("MassketteZeichnen");
            }
        }

        ObservableCollection<Meldungen> meldungenListeAbt;
        /// <summary>
        /// Each message list is recreated empty on each reset through its field.
        /// </summary>
        public ObservableCollection<Meldungen> MeldungenListeAbt {
            get => meldungenListeAbt;
            set {
                meldungenListeAbt = value;
                OnPropertyChanged("MeldungenListeAbt");
            }
        }

        ObservableCollection<Meldungen> meldungenListePrg;
        public ObservableCollection<Meldungen> MeldungenListePrg {
            get => meldungenListePrg;
            set {
                meldungenListePrg = value;
                OnPropertyChanged("MeldungenListePrg");
            }
        }

        ObservableCollection<Meldungen> fehlerListe;
        public ObservableCollection<Meldungen> FehlerListe {
            get => fehlerListe;
            set {
                fehlerListe = value;
                OnPropertyChanged("FehlerListe");
            }
        }

        ObservableCollection<Meldungen> meldungenListe;
        public ObservableCollection<Meldungen> MeldungenListe {
            get => meldungenListe;
            set {
                meldungenListe = value;
                OnPropertyChanged("MeldungenListe");
            }
        }

        ObservableCollection<Meldungen> hinweisListe;
        public ObservableCollection<Meldungen> HinweisListe {
            get => hinweisListe;
            set {
                hinweisListe = value;
                OnPropertyChanged("HinweisListe");
            }
        }

        Visibility ausdruckIntern;
        /// <summary>
        /// Neither this nor StandardAusdruck is set by newValues, so both start as Visible, the
        /// enum default.
        /// </summary>
        public Visibility AusdruckIntern {
            get => ausdruckIntern;
            set {
                ausdruckIntern = value;
                OnPropertyChanged("AusdruckIntern");
            }
        }

        Visibility standardAusdruck;
        public Visibility StandardAusdruck {
            get => standardAusdruck;
            set {
                standardAusdruck = value;
                OnPropertyChanged("StandardAusdruck");
            }
        }

        ObservableCollection<Aufzaehlung> laengeAusdruckIntern;
        /// <summary>
        /// newValues assigns the shared internal length list.
        /// </summary>
        public ObservableCollection<Aufzaehlung> LaengeAusdruckIntern {
            get => laengeAusdruckIntern;
            set {
                laengeAusdruckIntern = value;
                OnPropertyChanged("LaengeAusdruckIntern");
            }
        }

        Aufzaehlung selectedLaengeAusdruckIntern;
        public Aufzaehlung SelectedLaengeAusdruckIntern {
            get => selectedLaengeAusdruckIntern;
            set {
                selectedLaengeAusdruckIntern = value;
                OnPropertyChanged("SelectedLaengeAusdruckIntern");
            }
        }

        ObservableCollection<Aufzaehlung> laengeAusdruck;
        public ObservableCollection<Aufzaehlung> LaengeAusdruck {
            get => laengeAusdruck;
            set {
                laengeAusdruck = value;
                OnPropertyChanged("LaengeAusdruck");
            }
        }

        Aufzaehlung selectedLaengeAusdruck;
        public Aufzaehlung SelectedLaengeAusdruck {
            get => selectedLaengeAusdruck;
            set {
                selectedLaengeAusdruck = value;
                OnPropertyChanged("SelectedLaengeAusdruck");
            }
        }

        Aufzaehlung selectedLaengeAusdruckStandard;
        public Aufzaehlung SelectedLaengeAusdruckStandard {
            get => selectedLaengeAusdruckStandard;
            set {
                selectedLaengeAusdruckStandard = value;
                OnPropertyChanged("SelectedLaengeAusdruckStandard");
            }
        }

        ObservableCollection<Aufzaehlung> papierFormat;
        public ObservableCollection<Aufzaehlung> PapierFormat {
            get { return papierFormat; }
            set {
                papierFormat = value;
                OnPropertyChanged("PapierFormat");
            }
        }

        Aufzaehlung selectedPapierFormat;
        /// <summary>
        /// newValues picks it by stored index. Setting it here does not write back to
        /// benutzerSpezifischeWerte.papierformat.
        /// </summary>
        public Aufzaehlung SelectedPapierFormat {
            get { return selectedPapierFormat; }
            set {
                selectedPapierFormat = value;
                OnPropertyChanged("SelectedPapierFormat");
            }
        }

        ObservableCollection<Aufzaehlung> betonfestigkeit;
        /// <summary>
        /// newValues assigns the shared AppStatics list, so items changed through one instance
        /// change for all.
        /// </summary>
        public ObservableCollection<Aufzaehlung> Betonfestigkeit {
            get => betonfestigkeit;
            set {
                betonfestigkeit = value;
                OnPropertyChanged("Betonfestigkeit");
            }
        }

        ObservableCollection<Aufzaehlung> betonZustand;
        public ObservableCollection<Aufzaehlung> BetonZustand {
            get => betonZustand;
            set {
                betonZustand = value;
                OnPropertyChanged("BetonZustand");
            }
        }

        ObservableCollection<Aufzaehlung> fasern;
        public ObservableCollection<Aufzaehlung> Fasern {
            get => fasern;
            set {
                fasern = value;
                OnPropertyChanged("Fasern");
            }
        }

        ObservableCollection<Aufzaehlung> bemessungsverfahren;
        public ObservableCollection<Aufzaehlung> Bemessungsverfahren {
            get => bemessungsverfahren;
            set {
                bemessungsverfahren = value;
                OnPropertyChanged("Bemessungsverfahren");
            }
        }

        ObservableCollection<Aufzaehlung> typAnbauteil;
        public ObservableCollection<Aufzaehlung> TypAnbauteil {
            get => typAnbauteil;
            set {
                typAnbauteil = value;
                OnPropertyChanged("TypAnbauteil");
            }
        }

        /// <summary>
        /// Uses the plate material list from AppStatics, shared like the other choice lists.
        /// </summary>
        ObservableCollection<AnkerplattenMaterial> stahlsorteAP;
        public ObservableCollection<AnkerplattenMaterial> StahlsorteAP {
            get => stahlsorteAP;
            set {
                stahlsorteAP = value;
                OnPropertyChanged("StahlsorteAP");
            }
        }
        ObservableCollection<Aufzaehlung> bohrverfahren;
        public ObservableCollection<Aufzaehlung> Bohrverfahren {
            get => bohrverfahren;
            set {
                bohrverfahren = value;
                OnPropertyChanged("Bohrverfahren");
            }
        }

        int bohrertyp;
        /// <summary>
        /// Not set by newValues, so it starts at 0.
        /// </summary>
        public int Bohrertyp {
            get => bohrertyp;
            set {
                bohrertyp = value;
                OnPropertyChanged("Bohrertyp");
            }
        }

        ObservableCollection<Aufzaehlung> bohrlochart;
        public ObservableCollection<Aufzaehlung> Bohrlochart {
            get => bohrlochart;
            set {
                bohrlochart = value;
                OnPropertyChanged("Bohrlochart");
            }
        }

        ObservableCollection<Aufzaehlung> montageart;
        public ObservableCollection<Aufzaehlung> Montageart {
            get => montageart;
            set {
                montageart = value;
                OnPropertyChanged("Montageart");
            }
        }

        ObservableCollection<Aufzaehlung> randbewehrung;
        public ObservableCollection<Aufzaehlung> Randbewehrung {
            get => randbewehrung;
            set {
                randbewehrung = value;
                OnPropertyChanged("Randbewehrung");
            }
        }

        ObservableCollection<Aufzaehlung> spaltbewehrung;
        public ObservableCollection<Aufzaehlung> Spaltbewehrung {
            get => spaltbewehrung;
            set {
                spaltbewehrung = value;
                OnPropertyChanged("Spaltbewehrung");
            }
        }
        ObservableCollection<Aufzaehlung> flaechenbewehrung;
        public ObservableCollection<Aufzaehlung> Flaechenbewehrung {
            get => flaechenbewehrung;
            set {
                flaechenbewehrung = value;
                OnPropertyChanged("Flaechenbewehrung");
            }
        }

        // Leistungskat c1 - Seismik
        ObservableCollection<Aufzaehlung> seismLeistungskat;
        public ObservableCollection<Aufzaehlung> SeismLeistungskat {
            get => seismLeistungskat;
            set {
                seismLeistungskat = value;
                OnPropertyChanged("SeismLeistungskat");
            }
        }


        // Seismisches Verschiebungsverhalten  - Seismik
        ObservableCollection<Aufzaehlung> seismVerschiebung;
        public ObservableCollection<Aufzaehlung> SeismVerschiebung {
            get => seismVerschiebung;
            set {
                seismVerschiebung = value;
                OnPropertyChanged("SeismVerschiebung");
            }
        }

        ObservableCollection<Aufzaehlung> fws;
        public ObservableCollection<Aufzaehlung> Fws {
            get => fws;
            set {
                fws = value;
                OnPropertyChanged("Fws");
            }
        }

        // BrandEinseitig - Brand
        ObservableCollection<Aufzaehlung> brandEinseitig;
        public ObservableCollection<Aufzaehlung> BrandEinseitig {
            get => brandEinseitig;
            set {
                brandEinseitig = value;
                OnPropertyChanged("BrandEinseitig");
            }
        }

        //Redundant Limits
        ObservableCollection<Aufzaehlung> redundantLimits;
        public ObservableCollection<Aufzaehlung> RedundantLimits {
            get => redundantLimits;
            set {
                redundantLimits = value;
                OnPropertyChanged("RedundantLimits");
            }
        }

        ObservableCollection<Aufzaehlung> einwirkungListe;
        /// <summary>
        /// newValues assigns the shared list.
        /// </summary>
        public ObservableCollection<Aufzaehlung> EinwirkungListe {
            get => einwirkungListe;
            set {
                einwirkungListe = value;
                OnPropertyChanged("EinwirkungListe");
            }
        }

        Aufzaehlung selectedEinwirkung;
        /// <summary>
        /// Not linked to InputViewModel.SelectedEinwirkungen, which the load text setters use; the
        /// two selections are separate.
        /// </summary>
        public Aufzaehlung SelectedEinwirkung {
            get => selectedEinwirkung;
            set {
                selectedEinwirkung = value;
                OnPropertyChanged("SelectedEinwirkung");
            }
        }

        // PROFILREIHE
        ICommand profilreiheCommand = new ProfilreiheAction();
        /// <summary>
        /// Created once with the instance, like the other action commands in this group.
        /// </summary>
        public ICommand ProfilreiheCommand {
            get { return profilreiheCommand; }
        }


        // ANKERPLATTENFORM
        ICommand ankerPlattenCommand = new AnkerplattenformAction();
        /// <summary>
        /// The same action type that startBerechnungen creates, but this instance is kept for
        /// bindings.
        /// </summary>
        public ICommand AnkerPlattenCommand {
            get { return ankerPlattenCommand; }
        }

        // ABSTANDSMONTAGE
        ICommand abstandsmontageCommand = new AbstandsmontageAction();
        public ICommand AbstandsmontageCommand {
            get { return abstandsmontageCommand; }
        }

        ICommand spaltbewehrungCommand = new SpaltbewehrungAction();
        public ICommand SpaltbewehrungCommand {
            get { return spaltbewehrungCommand; }
        }

        //MONTAGE
        ICommand montageCommand = new MontageAction();
        public ICommand MontageCommand {
            get { return montageCommand; }
        }

        ICommand verankerungstiefeCommand = new VerankerungstiefeAction();
        public ICommand VerankerungstiefeCommand {
            get { return verankerungstiefeCommand; }
        }

        ICommand calcMethodCommand = new CalcMethodAction();
        public ICommand CalcMethodCommand {
            get { return calcMethodCommand; }
        }

        // LAYOUT
        ICommand layoutCommand = new LayoutAction();
        public ICommand LayoutCommand {
            get { return layoutCommand; }
        }


        // ANKERPOSITION
        ICommand ankerPosCommand = new AnkerPosAction();
        public ICommand AnkerPosCommand {
            get { return ankerPosCommand; }
        }

        // ANSICHT
        ICommand ansichtCommand = new AnsichtAction();
        public ICommand AnsichtCommand {
            get { return ansichtCommand; }
        }

        // ALLE ANKERLISTE ANZEIGEN
        ICommand alleAnkerListeCommand = new AlleAnkerListeAction();
        public ICommand AlleAnkerListeCommand {
            get { return alleAnkerListeCommand; }
        }

        // ANKERLISTE ANZEIGEN
        ICommand ankerListeCommand = new AnkerListeAction();
        public ICommand AnkerListeCommand {
            get { return ankerListeCommand; }
        }

        AnkerPlatte ankerPlatte;
        /// <summary>
        /// newValues replaces this with a new default plate through the field, so code that keeps
        /// the old plate no longer holds the current one.
        /// </summary>
        public AnkerPlatte AnkerPlatte {
            get => ankerPlatte;
            set {
                ankerPlatte = value;
                OnPropertyChanged("AnkerPlatte");
            }
        }

        private Visibility randabstaendeVisible;
        /// <summary>
        /// newValues sets this to Collapsed through the setter.
        /// </summary>
        public Visibility RandabstaendeVisible {
            get { return randabstaendeVisible; }
            set { randabstaendeVisible = value; OnPropertyChanged("RandabstaendeVisible"); }
        }

        Visibility userMaterialVisible;
        /// <summary>
        /// Collapsed through the setter on each reset.
        /// </summary>
        public Visibility UserMaterialVisible {
            get => userMaterialVisible;
            set {
                userMaterialVisible = value;
                OnPropertyChanged("UserMaterialVisible");
            }
        }

        Visibility userMaterialNonVisible;
        /// <summary>
        /// Not set by newValues and not paired with UserMaterialVisible, so it starts Visible.
        /// </summary>
        public Visibility UserMaterialNonVisible {
            get => userMaterialNonVisible;
            set {
                userMaterialNonVisible = value;
                OnPropertyChanged("UserMaterialNonVisible");
            }
        }

        //Ergebnisse
        Visibility ergebnisseVisible;
        /// <summary>
        /// Decides which result panels show. Id 2 of the design method, with an anchor whose
        /// Property_Bemessungsverfahren is above 0, shows only the inclined-tension view. Otherwise
        /// tension, shear and interaction show, and the redundancy view appears for Kap73 anchors
        /// under design method Id 2. Making results visible reads sharedMainWindow.mainViewModel,
        /// which needs SelectedBemessungsverfahren, SelectedAnchor and SelectedEinwirkungen to be
        /// set.
        /// </summary>
        public Visibility ErgebnisseVisible {
            get => ergebnisseVisible;
            set {
                ergebnisseVisible = value;

                //Wenn ErgebnisseVisible = Visible (also wenn Ergebnisse gerade sichtbar sind)
                if (ergebnisseVisible == Visibility.Visible) {

                    //Schrägzug vorhanden
                    if (sharedMainWindow.mainViewModel.inputViewModel.SelectedBemessungsverfahren.Id == 2 && sharedMainWindow.mainViewModel.SelectedAnchor.Property_Bemessungsverfahren > 0) {
                        ZugVisible = Visibility.Collapsed;
                        QuerzugVisible = Visibility.Collapsed;
                        InteraktionVisible = Visibility.Collapsed;
                        RedundantVisible = Visibility.Collapsed;
                        SchraegzugVisible = Visibility.Visible;
                    } else {
                        ZugVisible = Visibility.Visible;
                        QuerzugVisible = Visibility.Visible;
                        InteraktionVisible = Visibility.Visible;
                        SchraegzugVisible = Visibility.Collapsed;

                        if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_Kap73 && sharedMainWindow.mainViewModel.inputViewModel.SelectedBemessungsverfahren.Id == 2) { //K73 + Stahlbeton?
                            RedundantVisible = Visibility.Visible;
                        } else {
                            RedundantVisible = Visibility.Collapsed;
                        }
                    }

                    //Einwirkungen Anker
                    if (sharedMainWindow.mainViewModel.inputViewModel.SelectedEinwirkungen.SelectedEinwirkungAnker == 2) {
                        SpannungsNWvisible = Visibility.Visible;
                        // ElastAPvisible and ElastAPFachpubVisible are collapsed in every branch
                        // of this setter.
                        ElastAPvisible = Visibility.Collapsed;
                        ElastAPFachpubVisible = Visibility.Collapsed;
                    } else if (sharedMainWindow.mainViewModel.inputViewModel.SelectedEinwirkungen.SelectedEinwirkungAnker == 1) {
                        SpannungsNWvisible = Visibility.Visible;
                        ElastAPvisible = Visibility.Collapsed;
                        ElastAPFachpubVisible = Visibility.Collapsed;
                    } else {
                        ElastAPvisible = Visibility.Collapsed;
                        ElastAPFachpubVisible = Visibility.Collapsed;
                        SpannungsNWvisible = Visibility.Collapsed;
                    }

                } else { //Ergebnisse sind nicht sichtbar
                    // Every result panel is collapsed without reading sharedMainWindow, so this
                    // branch has no preconditions.
                    ZugVisible = Visibility.Collapsed;
                    QuerzugVisible = Visibility.Collapsed;
                    SchraegzugVisible = Visibility.Collapsed;
                    InteraktionVisible = Visibility.Collapsed;
                    RedundantVisible = Visibility.Collapsed;
                    ElastAPvisible = Visibility.Collapsed;
                    ElastAPFachpubVisible = Visibility.Collapsed;
                    SpannungsNWvisible = Visibility.Collapsed;
                }

                OnPropertyChanged("ErgebnisseVisible");
            }
        }

        Visibility zugVisible;
        /// <summary>
        /// Normally set only by ErgebnisseVisible.
        /// </summary>
        public Visibility ZugVisible {
            get => zugVisible;
            set {
                zugVisible = value;
                OnPropertyChanged("ZugVisible");
            }
        }

        Visibility querzugVisible;
        public Visibility QuerzugVisible {
            get => querzugVisible;
            set {
                querzugVisible = value;
                OnPropertyChanged("QuerzugVisible");
            }
        }

        Visibility schraegzugVisible;
        public Visibility SchraegzugVisible {
            get => schraegzugVisible;
            set {
                schraegzugVisible = value;
                OnPropertyChanged("SchraegzugVisible");
            }
        }

        Visibility redundantVisible;
        public Visibility RedundantVisible {
            get => redundantVisible;
            set {
                redundantVisible = value;
                OnPropertyChanged("RedundantVisible");
            }
        }

        Visibility interaktionVisible;
        public Visibility InteraktionVisible {
            get => interaktionVisible;
            set {
                interaktionVisible = value;
                OnPropertyChanged("InteraktionVisible");
            }
        }

        Visibility ergebnisseNotVisible;
        /// <summary>
        /// Not tied to ErgebnisseVisible. newValues sets both, but the ErgebnisseVisible setter
        /// does not change this one.
        /// </summary>
        public Visibility ErgebnisseNotVisible {
            get => ergebnisseNotVisible;
            set {
                ergebnisseNotVisible = value;
                OnPropertyChanged("ErgebnisseNotVisible");
            }
        }

        Visibility warteBildschirm;
        /// <summary>
        /// Not set by newValues, so it starts as Visible, the enum default.
        /// </summary>
        public Visibility WarteBildschirm {

            get => warteBildschirm;
            set {
                warteBildschirm = value;
                OnPropertyChanged("WarteBildschirm");
            }
        }

        Visibility rechnetGerade;
        /// <summary>
        /// Hidden on each reset, through the setter.
        /// </summary>
        public Visibility RechnetGerade {
            get => rechnetGerade;
            set {
                rechnetGerade = value;
                OnPropertyChanged("RechnetGerade");
            }
        }

        double progressbarValue;
        /// <summary>
        /// Both progress values are reset to 0 through their fields.
        /// </summary>
        public double ProgressbarValue {
            get => progressbarValue;
            set {
                progressbarValue = value;
                OnPropertyChanged("ProgressbarValue");
            }
        }

        double progressbarMaxValue;
        public double ProgressbarMaxValue {
            get => progressbarMaxValue;
            set {
                progressbarMaxValue = value;
                OnPropertyChanged("ProgressbarMaxValue");
            }
        }

        int statusBerechnung;
        /// <summary>
        /// Not set by newValues, so it starts at 0 and keeps its value across resets.
        /// </summary>
        public int StatusBerechnung {
            get => statusBerechnung;
            set {
                statusBerechnung = value;
                OnPropertyChanged("StatusBerechnung");
            }
        }

        string statusRandabstandText;
        public string StatusRandabstandText {
            get => statusRandabstandText;
            set {
                statusRandabstandText = value;
                OnPropertyChanged("StatusRandabstandText");
            }
        }

        double statusRandabstand;
        /// <summary>
        /// Utilisation over 1 shows "X", 0 up to 1 shows "OK", and a negative value shows "-". Here
        /// 0 counts as OK, unlike the other checks.
        /// </summary>
        public double StatusRandabstand {
            get => statusRandabstand;
            set {
                statusRandabstand = value;
                // Examples: 1.2 gives "X", 1 and 0 give "OK", and -0.1 gives "-".
                if (statusRandabstand > 1) {
                    StatusRandabstandText = "X";
                }
                else if (statusRandabstand >= 0) {
                    StatusRandabstandText = "OK";
                }
                else {
                    StatusRandabstandText = "-";
                }
                OnPropertyChanged("StatusRandabstand");
            }
        }

        string statusRandabstandBrandText;
        public string StatusRandabstandBrandText {
            get => statusRandabstandBrandText;
            set {
                statusRandabstandBrandText = value;
                OnPropertyChanged("StatusRandabstandBrandText");
            }
        }

        double statusRandabstandBrand;
        /// <summary>
        /// Same thresholds as the edge-distance status, with the text in brackets to set the fire
        /// case apart.
        /// </summary>
        public double StatusRandabstandBrand {
            get => statusRandabstandBrand;
            set {
                statusRandabstandBrand = value;
                // Examples: 1.5 gives "(X)", 0 gives "(OK)", and -1 gives "(-)".
                if (statusRandabstandBrand > 1) {
                    StatusRandabstandBrandText = "(X)";
                }
                else if (statusRandabstandBrand >= 0) {
                    StatusRandabstandBrandText = "(OK)";
                }
                else {
                    StatusRandabstandBrandText = "(-)";
                }
                OnPropertyChanged("StatusRandabstandBrand");
            }
        }

        string statusAchsabstandText;
        public string StatusAchsabstandText {
            get => statusAchsabstandText;
            set {
                statusAchsabstandText = value;
                OnPropertyChanged("StatusAchsabstandText");
            }
        }

        double statusAchsabstand;
        /// <summary>
        /// Here 0 shows "-", because "OK" needs a value strictly above 0. The same holds for the
        /// thickness, plate and stiffness checks below.
        /// </summary>
        public double StatusAchsabstand {
            get => statusAchsabstand;
            set {
                statusAchsabstand = value;
                // Examples: 1.01 gives "X", 0.5 gives "OK", and 0 gives "-".
                if (statusAchsabstand > 1) {
                    StatusAchsabstandText = "X";
                } else if (statusAchsabstand > 0) {
                    StatusAchsabstandText = "OK";
                } else {
                    StatusAchsabstandText = "-";
                }
                OnPropertyChanged("StatusAchsabstand");
            }
        }

        string statusBauteildickeText;
        public string StatusBauteildickeText {
            get => statusBauteildickeText;
            set {
                statusBauteildickeText = value;
                OnPropertyChanged("StatusBauteildickeText");
            }
        }

        double statusBauteildicke;
        public double StatusBauteildicke {
            get => statusBauteildicke;
            set {
                statusBauteildicke = value;
                //Bei statusBauteildicke = -0.1 soll "-" angezeigt werden, sonst "OK"
                if (statusBauteildicke > 1) {
                    StatusBauteildickeText = "X";
                }
                else if (statusBauteildicke > 0) {
                    StatusBauteildickeText = "OK";
                }
                else {
                    StatusBauteildickeText = "-";
                }
                OnPropertyChanged("StatusBauteildicke");
            }
        }

        string statusAnkerplatteText;
        public string StatusAnkerplatteText {
            get => statusAnkerplatteText;
            set {
                statusAnkerplatteText = value;
                OnPropertyChanged("StatusAnkerplatteText");
            }
        }

        double statusAnkerplatte;
        public double StatusAnkerplatte {
            get => statusAnkerplatte;
            set {
                statusAnkerplatte = value;
                // The plate check uses the same thresholds: 1 gives "OK" and 0 gives "-".
                if (statusAnkerplatte > 1) {
                    StatusAnkerplatteText = "X";
                } else if (statusAnkerplatte > 0) {
                    StatusAnkerplatteText = "OK";
                } else {
                    StatusAnkerplatteText = "-";
                }
                OnPropertyChanged("StatusAnkerplatte");
            }
        }

        string steifigkeitAnkerplatteText;
        public string SteifigkeitAnkerplatteText {
            get => steifigkeitAnkerplatteText;
            set {
                steifigkeitAnkerplatteText = value;
                OnPropertyChanged("SteifigkeitAnkerplatteText");
            }
        }

        double steifigkeitAnkerplatte;
        public double SteifigkeitAnkerplatte {
            get => steifigkeitAnkerplatte;
            set {
                steifigkeitAnkerplatte = value;
                // newValues sets 1 through the setter, which gives "OK".
                if (steifigkeitAnkerplatte > 1) {
                    SteifigkeitAnkerplatteText = "X";
                }
                else if (steifigkeitAnkerplatte > 0) {
                    SteifigkeitAnkerplatteText = "OK";
                }
                else {
                    SteifigkeitAnkerplatteText = "-";
                }
                OnPropertyChanged("SteifigkeitAnkerplatte");
            }
        }


        bool menubandMinimiert;
        /// <summary>
        /// Cleared on each reset through the field.
        /// </summary>
        public bool MenubandMinimiert {
            get => menubandMinimiert;
            set {
                menubandMinimiert = value;
                OnPropertyChanged("MenubandMinimiert");
            }
        }

        bool zurueckButtonEnabled;
        /// <summary>
        /// Set to false only in the constructor, not in newValues, so a reset keeps the current
        /// back and forward state.
        /// </summary>
        public bool ZurueckButtonEnabled {
            get => zurueckButtonEnabled;
            set {
                zurueckButtonEnabled = value;
                OnPropertyChanged("ZurueckButtonEnabled");
            }
        }

        bool vorButtonEnabled;
        public bool VorButtonEnabled {
            get => vorButtonEnabled;
            set {
                vorButtonEnabled = value;
                OnPropertyChanged("VorButtonEnabled");
            }
        }



        //UPDATE
        double scaleDpiX;
        /// <summary>
        /// The DPI scale values raise no notification.
        /// </summary>
        public double ScaleDpiX { get => scaleDpiX; set => scaleDpiX = value; }
        double scaleDpiY;
        /// <summary>
        /// Neither DPI value is set by newValues; both start at 0.
        /// </summary>
        public double ScaleDpiY { get => scaleDpiY; set => scaleDpiY = value; }

        /// <summary>
        /// Set from outside; it may be null until then.
        /// </summary>
        public System.Windows.Controls.Button UpdateButton;



        /// <summary>
        /// Handlers run synchronously on whichever thread calls a setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The setters in this class pass the property name as a string. Renaming a property
        /// without changing that string leaves its binding without updates.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            // The null-conditional operator reads the delegate once, so a handler removed between
            // the check and the call does not cause a call on null.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
