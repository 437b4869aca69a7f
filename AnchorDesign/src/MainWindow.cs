/*
 * Code-behind for the main ribbon window. Its handlers read and write the shared
 * sharedMainWindow.mainViewModel and start Action objects that work on the same model. "New"
 * offers to save, then overwrites every input with a fixed set of defaults and rebuilds the
 * dependent lists and positions through actions, with LadevorgangAktiv raised while it does so.
 * "Import" offers to save, then opens a file of the older format through SaveLoad. Three radio
 * buttons choose the anchor arrangement and rerun the position and anchorage-depth actions. The
 * remaining handlers keep the maximize icon and a layout parameter in step with the window state,
 * and subscribe to language changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Shapes;

using Xceed.Wpf.AvalonDock.Layout.Serialization;

using SharedLib;
using SharedLib.ViewModels;
using SharedLib.Backend;
using System.Media;
using System.Collections.ObjectModel;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using SharedLib.Localization;
using SharedLib.Statics;
using SharedLib.Models;
using SharedLib.SharedViews.CustomMessageBox;
using SharedLib.Actions;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Markup;

namespace AnchorDesign
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : RibbonWindow, IMainWindow
    {
        /// <summary>
        /// Resets the whole input to defaults in a set order. Filters and base values come first,
        /// and the list, edge, plate, group and position actions run between them so each one sees
        /// the values it depends on. The anchorage-depth action runs last, followed by the view
        /// reset.
        /// </summary>
        private void Datei_Neu_Click(object sender, RoutedEventArgs e)
        {
            // The question text is looked up by key in the application resources, so it comes from
            // whichever resource dictionary is loaded.
            string euroLString = Application.Current.FindResource("Wollen_Sie_die_Eingabe_speichern?").ToString();
            string titelText = SharedLib.sharedMainWindow.mainViewModel.AppTitle;
            // Cancel returns before anything changes. Yes saves first and then resets. No resets
            // without saving.
            MessageBoxResult result = CustomMessageBox.Show(euroLString, titelText, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

            if (result == MessageBoxResult.Cancel)
            {
                return;
            }
            else if (result == MessageBoxResult.Yes)
            {
                // The save runs before any field is touched, so it writes the old input under the
                // current SLDateiName.
                new DateiSpeichernAction().Execute(sharedMainWindow.mainViewModel.SLDateiName);
            }

            //mainViewModel title fuer neue Datei initialisieren
            sharedMainWindow.mainViewModel.AppTitle = sharedMainWindow.mainViewModel.AppTitleFirma;
            //neue Eingabe hat noch keine Datei: Speichern fragt nach dem Namen statt die alte Datei zu ueberschreiben
            sharedMainWindow.mainViewModel.SLDateiName = "";

            //mainViewModel bevor commands angesteuert -> manche Actions in Execute berueksichtigen
            //LadevorgangAktiv, aber nicht immer effektiv, fuer sharedLib notwendig
            sharedMainWindow.mainViewModel.LadevorgangAktiv = true;

            // Achtung in dieser Klasse sind Properties als Felder deklariert -> kein Listener
            // also initialisiere ich lokale Oberflaechen-Elemente selbst
            sharedMainWindow.mainViewModel.LokaleDatenAbweichung = Visibility.Hidden;

            // Project header fields are blanked. Office, editor, phone and email come from the
            // per-user values in AppStatics, so a new input keeps the user's contact data.
            sharedMainWindow.mainViewModel.Bauvorhaben = "";
            sharedMainWindow.mainViewModel.Bemerkung = "";
            sharedMainWindow.mainViewModel.IngBuero = AppStatics.benutzerSpezifischeWerte.ingBuero;
            sharedMainWindow.mainViewModel.Projektnr = "";
            sharedMainWindow.mainViewModel.Bearbeiter = AppStatics.benutzerSpezifischeWerte.bearbeiter;
            sharedMainWindow.mainViewModel.Position = "";
            sharedMainWindow.mainViewModel.Telefon = AppStatics.benutzerSpezifischeWerte.telefon;
            sharedMainWindow.mainViewModel.Email = AppStatics.benutzerSpezifischeWerte.email;
            //datum
            DateTimeOffset d = DateTimeOffset.Now;
            // The "d" format is the short date pattern of the current culture, and the result is
            // stored as text, so its form depends on the culture at reset time.
            string aktDatum = d.ToString("d");
            sharedMainWindow.mainViewModel.SelectedDate = aktDatum;

            //InputViewModel
            //Allgemeines
            sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren = AppStatics.BemessungsverfahrenDataList.ElementAt(0);

            //MainWindow
            // Ankerauswahl aus allen Ankerarten, alle Versionen, alle Befestigunsverfahren, M4-M100
            sharedMainWindow.mainViewModel.InputViewModel.ChemieAnkerListe = true;
            // Together with the chemical flag above, every anchor kind, installation method,
            // thread form and head form is switched on, so the list starts unfiltered on these
            // criteria.
            sharedMainWindow.mainViewModel.InputViewModel.MechanischeAnkerListe = true;

            sharedMainWindow.mainViewModel.InputViewModel.VorsteckAnkerListe = true;
            sharedMainWindow.mainViewModel.InputViewModel.DurchsteckAnkerListe = true;

            sharedMainWindow.mainViewModel.InputViewModel.AussenGewindeAnkerListe = true;
            sharedMainWindow.mainViewModel.InputViewModel.InnenGewindeAnkerListe = true;
            sharedMainWindow.mainViewModel.InputViewModel.OhneGewindeAnkerListe = true;

            sharedMainWindow.mainViewModel.InputViewModel.BolzenkopfAnkerListe = true;
            sharedMainWindow.mainViewModel.InputViewModel.SchraubenkopfAnkerListe = true;
            sharedMainWindow.mainViewModel.InputViewModel.SenkkopfAnkerListe = true;

            // Among the property filters, only the uncracked-concrete flag is true; the cracked,
            // seismic, fire, multiple and dynamic filters start off.
            sharedMainWindow.mainViewModel.InputViewModel.PropGerissenAnkerListe = false;
            sharedMainWindow.mainViewModel.InputViewModel.PropUngerissenAnkerListe = true;
            sharedMainWindow.mainViewModel.InputViewModel.PropSeismicAnkerListe = false;
            sharedMainWindow.mainViewModel.InputViewModel.PropBrandAnkerListe = false;
            sharedMainWindow.mainViewModel.InputViewModel.PropMehrfachAnkerListe = false;
            sharedMainWindow.mainViewModel.InputViewModel.PropDynamicAnkerListe = false;

            // Optimised embedment is checked, and 35 is entered as the starting value of the hef
            // field.
            sharedMainWindow.mainViewModel.InputViewModel.HefOptimiertChecked = true;

            sharedMainWindow.mainViewModel.InputViewModel.HefText = 35;

            // im Filter keine Aenderung gegenuber Werkseinstellungen vorgesehen
            // Listen initial laden
            new AnkerListeAction().LadeAnkerListe(21000);
            // The anchor selection is loaded right after the anchor list, and both run only after
            // every filter flag above is set. The arguments are fixed values passed as they stand.
            new AnkerAuswahlAction().LadeAnkerAuswahl(100, 0, 0, 2);

            sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(0);
            sharedMainWindow.mainViewModel.InputViewModel.FckTextboxText = 20;
            
            // Picks the third entry (index 2) of the strength list. Like every ElementAt(n) in
            // this method, it needs the static list to hold at least n+1 entries, otherwise
            // ElementAt throws ArgumentOutOfRangeException.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(2);


            // All four edge distances get 200 before the edge actions run, so those actions work
            // on equal distances on every side.
            sharedMainWindow.mainViewModel.InputViewModel.RandCxMinusText = 200;
            sharedMainWindow.mainViewModel.InputViewModel.RandCxPlusText = 200;
            sharedMainWindow.mainViewModel.InputViewModel.RandCyPlusText = 200;
            sharedMainWindow.mainViewModel.InputViewModel.RandCyMinusText = 200;

            // so muss ich das machen, sonst keine Updates des sl.main
            sharedMainWindow.mainViewModel.InputViewModel.AnzahlRaender = 0;

            //randAlle
            sharedMainWindow.mainViewModel.InputViewModel.RandAlleChecked = false;
            // RaenderAction receives the key of the edge it handles. The "all edges" flag is
            // cleared just before this call.
            new RaenderAction().Execute("randAlle");
            //randLinks
            sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked = false;
            sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked = false;
            sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked = false;
            sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked = false;

            // The four side flags are all cleared before the first side action, so each of the
            // four calls finds every side switched off.
            new RaenderAction().Execute("randLinks");
            new RaenderAction().Execute("randRechts");
            new RaenderAction().Execute("randOben");
            new RaenderAction().Execute("randUnten");

            // Member thickness is 240, and the long-term and short-term values are 50 and 80.
            sharedMainWindow.mainViewModel.InputViewModel.DickehText = 240;
            sharedMainWindow.mainViewModel.InputViewModel.LangzeitText = 50;
            sharedMainWindow.mainViewModel.InputViewModel.KurzzeitText = 80;

            // Drilling method and hole type both start with the first entry of their lists.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
            sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(0);

            sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart = AppStatics.MontageartDataList.ElementAt(0);
            sharedMainWindow.mainViewModel.InputViewModel.SelectedSpaltbewehrung = AppStatics.SpaltbewehrungDataList.ElementAt(0);
            sharedMainWindow.mainViewModel.InputViewModel.SelectedRandbewehrung = AppStatics.RandbewehrungDataList.ElementAt(0);
            sharedMainWindow.mainViewModel.InputViewModel.SelectedFlaechenbewehrung = AppStatics.FlaechenbewehrungDataList.ElementAt(0);
            sharedMainWindow.mainViewModel.InputViewModel.BetondeckungText = 20;

            //Setting the choice of the anker plate
            new AnkerplattenformAction().Execute(AppStatics.AnkerplattenformDataList.ElementAt(1).Id);

            // These plate settings follow the plate-form action, which gets the Id of the second
            // form entry rather than a direct assignment.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte = AppStatics.APStahlsorteDataList.ElementAt(0);
            sharedMainWindow.mainViewModel.InputViewModel.StarreAPChecked = true;
            sharedMainWindow.mainViewModel.InputViewModel.SpannungsnachweisChecked = false;
            sharedMainWindow.mainViewModel.InputViewModel.ProfilConsiderChecked = false;


            // AnkergruppenListe
            new AnkerGruppenAction().Execute(AppStatics.AnkerGruppenListe.ElementAt(29).ID);

            // Plate dimensions are 230 by 230 with thickness 15, set after the anchor group was
            // chosen by the ID of the entry at index 29.
            sharedMainWindow.mainViewModel.InputViewModel.DimxText = 230;
            sharedMainWindow.mainViewModel.InputViewModel.DimyText = 230;
            sharedMainWindow.mainViewModel.InputViewModel.DimtText = 15;

            // The spacing lists and their sums are set separately, so the sums must match by hand:
            // 0 + 180 gives the 180 written to SummeAchsX and SummeAchsY.
            sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx = new ObservableCollection<double> { 0, 180 };
            sharedMainWindow.mainViewModel.SummeAchsX = 180;
            sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy = new ObservableCollection<double> { 0, 180 };
            sharedMainWindow.mainViewModel.SummeAchsY = 180;

            // Anchor count 8 and circle diameter 150 are stored together with the grid spacings.
            sharedMainWindow.mainViewModel.InputViewModel.AnzAnker = 8;
            sharedMainWindow.mainViewModel.InputViewModel.DurchmesserText = 150;

            sharedMainWindow.mainViewModel.InputViewModel.WinkelUser = 0;
            // Arrangement 0 is the value RB_AnkerPosMittig sets. The position actions below use it
            // and the spacings above, so they must run after both.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 0;

            new AnkerPosAction().Execute("x");
            new AnkerPosAction().Execute("y");

            //Rand
            sharedMainWindow.mainViewModel.Randlx_auto = false;
            // Automatic edges stay off after a reset, while the arrangement radio buttons switch
            // them on.
            sharedMainWindow.mainViewModel.Randly_auto = false;

            // The selectable hole diameter and the fixed value are checked. The user options start
            // unchecked, though their values 9 and 15 are filled in below.
            sharedMainWindow.mainViewModel.InputViewModel.DfUserChecked = false;
            sharedMainWindow.mainViewModel.InputViewModel.DfWaehlbarChecked = true;
            sharedMainWindow.mainViewModel.InputViewModel.DflUserChecked = false;
            sharedMainWindow.mainViewModel.InputViewModel.DflFestChecked = true;

            sharedMainWindow.mainViewModel.InputViewModel.User_dfText = 9;
            sharedMainWindow.mainViewModel.InputViewModel.User_dflText = 15;

            // Of the three gap options, only the recommended one starts checked.
            sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked = true;
            sharedMainWindow.mainViewModel.InputViewModel.GapFilledChecked = false;
            sharedMainWindow.mainViewModel.InputViewModel.GapNotFilledChecked = false;

            sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
            sharedMainWindow.mainViewModel.InputViewModel.GapFilled = false;

            //Anbauteil
            sharedMainWindow.mainViewModel.InputViewModel.SelectedTypAnbauteil = AppStatics.AnbauteilDataList.ElementAt(0);
            // The steel grade is set right before its yield strength, modulus and name are copied
            // below, so the copies come from the first grade.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte = AppStatics.APStahlsorteDataList.ElementAt(0);

            sharedMainWindow.mainViewModel.InputViewModel.GammaMText = 1.35;
            // The user fields start equal to the grade values, so they differ only once the user
            // edits them.
            sharedMainWindow.mainViewModel.InputViewModel.UserStreckgrenze =
                   sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.Streckgrenze;
            sharedMainWindow.mainViewModel.InputViewModel.UserEModul =
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.EModul;
            sharedMainWindow.mainViewModel.InputViewModel.MaterialName = sharedMainWindow.mainViewModel.InputViewModel.SelectedAPStahlsorte.Name.ToString();

            // The spacer-mounting action runs with "Material" after the material name and values
            // are in place.
            new AbstandsmontageAction().Execute("Material");

            //Stahlprofil
            sharedMainWindow.mainViewModel.InputViewModel.SelectedProfilreihe = AppStatics.ProfilreiheDataList.ElementAt(19);
            // Picks the profile series at index 19. The dimension list is taken from that series,
            // so a later series change means reloading this list first.
            sharedMainWindow.mainViewModel.InputViewModel.Profildimensionen =
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedProfilreihe.ProfilDimensionen;
            // Picks index 20 of that series' dimensions, which needs at least 21 entries. Width,
            // height, web and flange thickness are then copied from this entry.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension =
                    sharedMainWindow.mainViewModel.InputViewModel.Profildimensionen.ElementAt(20);
            sharedMainWindow.mainViewModel.InputViewModel.WinkelProfilUser = 0;
            sharedMainWindow.mainViewModel.InputViewModel.UserProfilbreite =
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension.Breite;
            sharedMainWindow.mainViewModel.InputViewModel.UserProfilhoehe =
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension.Hoehe;
            sharedMainWindow.mainViewModel.InputViewModel.UserProfilStegdicke =
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension.Stegdicke;
            sharedMainWindow.mainViewModel.InputViewModel.UserProfilFlanschdicke =
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedProfildimension.Flanschdicke;

            //Seismischer Nachweis
            sharedMainWindow.mainViewModel.SeismischBtChecked = false;
            // The seismic check is switched off, but its category, displacement and the delta
            // values of 3 are still reset, so a later switch-on starts from these.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedSeismLeistungskat = AppStatics.SeismLeistungskatDataList.ElementAt(0);
            sharedMainWindow.mainViewModel.InputViewModel.SelectedSeismVerschiebung = AppStatics.SeismVerschiebungDataList.ElementAt(0);
            sharedMainWindow.mainViewModel.InputViewModel.DeltaNText = 3;
            sharedMainWindow.mainViewModel.InputViewModel.DeltaVText = 3;

            //Brand
            sharedMainWindow.mainViewModel.BrandBtChecked = false;
            // The fire check is off, with the fire-duration list set to its third entry (index 2)
            // and one-sided exposure to the first.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedFws = AppStatics.FwsDataList.ElementAt(2);
            sharedMainWindow.mainViewModel.InputViewModel.SelectedBrandEinseitig = AppStatics.BrandEinseitigDataList.ElementAt(0);

            //Dynamik
            sharedMainWindow.mainViewModel.DynaBtChecked = false;
            // The dynamic check is off, with 10,000,000 load cycles, unknown cycle count checked,
            // and zero eccentricity in x and y.
            sharedMainWindow.mainViewModel.InputViewModel.UserAnzahlLastwechsel = 10000000;
            sharedMainWindow.mainViewModel.InputViewModel.LastZyklenUnbekanntChecked = true;
            sharedMainWindow.mainViewModel.InputViewModel.ExzentricXText = 0;
            sharedMainWindow.mainViewModel.InputViewModel.ExzentricYText = 0;

            //Plus
            //Ermuedungsberechnung
            sharedMainWindow.mainViewModel.InputViewModel.Years100ButtonChecked = false;
            // Of the three duration buttons, only the 50-year one is checked.
            sharedMainWindow.mainViewModel.InputViewModel.Years50ButtonChecked = true;
            sharedMainWindow.mainViewModel.InputViewModel.Jahre100ButtonChecked = false;
            sharedMainWindow.mainViewModel.InputViewModel.SelectedRedundantLimit = AppStatics.RedundanteLimitsDataList.ElementAt(0);
            sharedMainWindow.mainViewModel.InputViewModel.UserAnzahln1Text = 4;
            sharedMainWindow.mainViewModel.InputViewModel.UserFedlimText = 3;

            //waehle erstes Element in DataList, ohne gefuellter Luecke
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedTypAnbauteil.Id == 0)
            {
                sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem =
                    AppStatics.AbstandsmontageDataList.ElementAt(0);
            }
            else
            {
                sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem  =
                    AppStatics.AbstandsmontageDataList.ElementAt(0);
            }
            // The metal and non-metal spacer selections both point to the first entry of the same
            // spacer list.
            sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageDataListSelectedItem = AppStatics.AbstandsmontageDataList.ElementAt(0);
            sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageNichtmetallDataListSelectedItem = AppStatics.AbstandsmontageDataList.ElementAt(0);
            sharedMainWindow.mainViewModel.InputViewModel.Bedingung6223Checked = true;

            //MoertelTextBox
            sharedMainWindow.mainViewModel.InputViewModel.MoertelFestigkeitText = 30;
            //AlphaTextBox
            sharedMainWindow.mainViewModel.InputViewModel.AlphaText = 1;

            //Einwirkungen
            sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Clear();
            // statics only in SharedLib, reset ids: otherwise next creation of "Einwirkungen" has id 5
            SharedLib.Backend.Einwirkungen.resetIDs();
            //DAUER	PERM	VAR	FS	SEISM	BRAND	Default Wert
            sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Add(new Einwirkungen(0, 0, 0, 0, 0, 0, 0.5, 0, true, 0));
            // After Clear and the id reset, the new entry is the only one in the list, so Last()
            // selects it.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen =
                sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Last();

            //mainViewModel bevor commands angesteuert -> manche Actions in Execute berueksichtigen
            sharedMainWindow.mainViewModel.LadevorgangAktiv = false;
            // The anchorage depth is computed last, once every input is set and the loading flag
            // is cleared.
            new VerankerungstiefeAction().Execute(null);

            //MainWindow: scrollen ganz nach oben, 1.Eintrag fokusieren
            sharedMainWindow.mainWindow.lv.ScrollIntoView(sharedMainWindow.mainWindow.lv.SelectedItem);
            // The list is scrolled to its selected item and gets keyboard focus.
            sharedMainWindow.mainWindow.lv.Focus();

            //resizeToFit per Button 
            SharedLib.Models.Zeichnung.resetToFitKamera();
            // Menu "neu" berhrt rechtes Panel -> Verankerungstiefe wird angezeigt
            Application.Current.MainWindow.UpdateLayout();
        }

        /// <summary>
        /// Asks whether to save, then lets the user choose a file of the older format and loads it
        /// through SaveLoad.Load_oldFileFormat. The outcomes are the same as in Datei_Neu_Click:
        /// Cancel returns, Yes saves first, and No continues without saving.
        /// </summary>
        private void DateiImportieren_Click(object sender, RoutedEventArgs e)
        {
            string euroLString = Application.Current.FindResource("Wollen_Sie_die_Eingabe_speichern?").ToString();
            string titelText = SharedLib.sharedMainWindow.mainViewModel.AppTitle;
            MessageBoxResult result = CustomMessageBox.Show(euroLString, titelText, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.Cancel)
            {
                return;
            }
            else if (result == MessageBoxResult.Yes)
            {
                new DateiSpeichernAction().Execute(sharedMainWindow.mainViewModel.SLDateiName);
            }

            //mainViewModel bevor commands angesteuert -> manche Actions in Execute berueksichtigen
            sharedMainWindow.mainViewModel.LadeAlteDatei = false;

            // Configure open file dialog box
            OpenFileDialog dlg = new OpenFileDialog();

            //Initialisieren auf dem Store-Verzeichnis
            string initDir = "";
            // If DateiPfad is set and its parent directory exists, the dialog opens at DateiPfad
            // itself. If it is set but the parent is missing, initDir stays empty. If it is empty,
            // the user's Documents folder with a trailing backslash is used. Example: DateiPfad
            // "C:\Daten\Projekt" checks "C:\Daten" and uses "C:\Daten\Projekt".
            if (sharedMainWindow.mainViewModel.DateiPfad != "")
            {
                if (Directory.Exists(System.IO.Path.GetDirectoryName(sharedMainWindow.mainViewModel.DateiPfad)))
                {
                    initDir = sharedMainWindow.mainViewModel.DateiPfad;
                }
            }
            else
            {
                initDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\";
            }
            dlg.InitialDirectory = initDir;

            // The filter offers the single older-format extension.
            dlg.Filter = "SELRANEX 4.xx (*.SELRANEX)|*.SELRANEX";

            // RestoreDirectory makes the dialog put back the process's current directory after it
            // closes.
            dlg.RestoreDirectory = true;

            // Show open file dialog box
            bool? result1 = dlg.ShowDialog();

            // Process open file dialog box results
            if (result1 == true)
            {
                // Open document
                string filename = dlg.FileName;

                // The test is case-insensitive through ToLower and has no dot, so any name ending
                // in those letters passes. SLDateiName below is cleared for every chosen file,
                // even one that fails this test.
                if (filename.ToLower().EndsWith("selranex"))
                {
                    // The folder is derived by removing backslash plus file name. Example:
                    // "C:\Daten\x.SELRANEX" with SafeFileName "x.SELRANEX" gives "C:\Daten".
                    sharedMainWindow.mainViewModel.DateiPfad = filename.Replace(@"\" + dlg.SafeFileName, "");
                    // The flag is raised before the load call and stays true afterwards; this
                    // handler sets it back to false at the start of the next import.
                    sharedMainWindow.mainViewModel.LadeAlteDatei = true;
                    SaveLoad.Load_oldFileFormat(filename);
                }

                //merken, dass aktuelle datei die SELRANEX... und WERT... zeigt
                sharedMainWindow.mainViewModel.SLDateiName = "";
            }

        }

        /// <summary>
        /// For arrangement 0, both edge directions become automatic, and the negative x edge and
        /// positive y edge are fixed. The position and depth actions run on every call, also when
        /// the button reports unchecked.
        /// </summary>
        private void RB_AnkerPosMittig(object sender, RoutedEventArgs e)
        {
            RadioButton s = (RadioButton)sender;

            if (s.IsChecked.GetValueOrDefault())
            {
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 0;

                sharedMainWindow.mainViewModel.Randlx_auto = true;
                sharedMainWindow.mainViewModel.Randly_auto = true;
                sharedMainWindow.mainViewModel.Rand_lxNegFixed = true;
                sharedMainWindow.mainViewModel.Rand_lxPosFixed = false;
                sharedMainWindow.mainViewModel.Rand_lyPosFixed = true;
                sharedMainWindow.mainViewModel.Rand_lyNegFixed = false;
            }
            // The x and y positions are recomputed before the anchorage depth, which is computed
            // from the new positions.
            new AnkerPosAction().Execute("x");
            new AnkerPosAction().Execute("y");

            new VerankerungstiefeAction().Execute(null);
        }
        /// <summary>
        /// For arrangement 1, both directions become automatic, but only the negative x edge is
        /// fixed; both y edges are free.
        /// </summary>
        private void RB_AnkerSPmittig(object sender, RoutedEventArgs e)
        {
            RadioButton s = (RadioButton)sender;

            if (s.IsChecked.GetValueOrDefault())
            {
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 1;

                sharedMainWindow.mainViewModel.Randlx_auto = true;
                sharedMainWindow.mainViewModel.Randly_auto = true;
                sharedMainWindow.mainViewModel.Rand_lxNegFixed = true;
                sharedMainWindow.mainViewModel.Rand_lxPosFixed = false;
                sharedMainWindow.mainViewModel.Rand_lyPosFixed = false;
                sharedMainWindow.mainViewModel.Rand_lyNegFixed = false;
            }
            new AnkerPosAction().Execute("x");
            new AnkerPosAction().Execute("y");

            new VerankerungstiefeAction().Execute(null);
        }

        /// <summary>
        /// Arrangement 2 changes no edge flags and keeps the current automatic and fixed settings,
        /// then reruns positions and depth.
        /// </summary>
        private void RB_Dezentral(object sender, RoutedEventArgs e)
        {
            RadioButton s = (RadioButton)sender;

            if (s.IsChecked.GetValueOrDefault())
            {
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung = 2;
            }

            new AnkerPosAction().Execute("x");
            new AnkerPosAction().Execute("y");

            new VerankerungstiefeAction().Execute(null);
        }

        //eingeklammerter Title
        private void RibbonWindow_StateChanged(object sender, EventArgs e)
        {
            // Aenderung der Windows-Form durch RibbonWindow.
            if (sender is RibbonWindow)
            {
                // When the window itself changes state: maximized gives WindowStateParam 10 /
                // Scalefactor (Scalefactor 2 gives 5) and the max icon, and any other state gives
                // 4 and the small icon.
                RibbonWindow w = (RibbonWindow)sender;

                if (w.WindowState == WindowState.Maximized)
                {
                    SharedLib.sharedMainWindow.mainViewModel.WindowStateParam = 10 / SharedLib.sharedMainWindow.mainViewModel.Scalefactor;
                    SharedLib.sharedMainWindow.mainViewModel.ImgMaxWindow = "Images/window_max_weiss.png";
                }
                else
                {
                    SharedLib.sharedMainWindow.mainViewModel.WindowStateParam = 4;
                    SharedLib.sharedMainWindow.mainViewModel.ImgMaxWindow = "Images/window_klein_weiss.png";
                }

            }

            // Aenderung der Windows-Form durch Benutzereingabe in diesem Image
            if (sender is Image)
            {
                // When the caption image is clicked, its TemplatedParent is cast to RibbonWindow.
                // The cast throws if the image is not inside a RibbonWindow template. The state is
                // toggled, and the icon and parameter are set to the same values as the branch
                // above.
                Image img = sender as Image;
                RibbonWindow w = (RibbonWindow)(img.TemplatedParent);

                if (w.WindowState == WindowState.Maximized)
                {
                    w.WindowState = WindowState.Normal;
                    SharedLib.sharedMainWindow.mainViewModel.ImgMaxWindow = "Images/window_klein_weiss.png";
                    SharedLib.sharedMainWindow.mainViewModel.WindowStateParam = 4;
                }
                else
                {
                    w.WindowState = WindowState.Maximized;
                    SharedLib.sharedMainWindow.mainViewModel.ImgMaxWindow = "Images/window_max_weiss.png";
                    SharedLib.sharedMainWindow.mainViewModel.WindowStateParam = 10 / SharedLib.sharedMainWindow.mainViewModel.Scalefactor;
                }
            }
        }

        /// <summary>
        /// Every Initialized event adds one more subscription of avalondockLanguageChanged to
        /// LanguageSwitcher.LanguageChanged.
        /// </summary>
        private void _dockingManager_Initialized(object sender, EventArgs e)
        {
            LanguageSwitcher.LanguageChanged += avalondockLanguageChanged;
        }
    }
}
