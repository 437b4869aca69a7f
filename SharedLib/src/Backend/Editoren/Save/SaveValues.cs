/*
 * Snapshots the calculator's input state into plain public fields and restores it later, so a
 * project can be saved and loaded. speichereMVM reads the shared main and input view models into
 * this object's fields; ladeMVM writes the fields back, choosing list entries by stored id or
 * position and running the editor actions that rebuild dependent state. ladeMVM checks the loaded
 * file's version number before using fields that older files may lack, and falls back to fixed
 * defaults otherwise. Nested Lochbild and Lastfall hold value copies of each hole and load case,
 * because the live view-model objects cannot be stored directly.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;

using SharedLib;
using SharedLib.ViewModels;
using SharedLib.Statics;
using SharedLib.Actions;
using System.Windows;
using SharedLib.Models;

namespace SharedLib.Backend.Editoren.Save
{
    public class SaveValues
    {
        /// <summary>
        /// Static initializers run once, so both references are taken from
        /// sharedMainWindow.mainViewModel on first use of this class; that view model must already
        /// exist then, and a view model created later is not picked up.
        /// </summary>
        static MainViewModel mvm = sharedMainWindow.mainViewModel;
        /// <summary>
        /// The input view model is read once from the main view model above, so every save and load
        /// in the process works against that same instance.
        /// </summary>
        static InputViewModel ivm = mvm.InputViewModel;

        // Projektdaten
        public string projektnr;
        public string bauvorhaben;
        public string bemerkung ;
        public string ingBuero;
        public string bearbeiter;
        public string position;
        public string telefon;
        public string email;
        public string selectedDate;

        // Bemessungsverfahren
        public int selectedBemessungsverfahrenID;

        // Anker wählen
        bool chemisch, mechanisch, vorsteckmontage, durchsteckmontage, aussenGewinde, innenGewinde, ohneGewinde, bolzenKopf,
             schraubenKopf, senkKopf, propGerissen, propUngerissen, propSeismic, propBrand, propMehrfach,
             propDynamic, propFibres;
        /// <summary>
        /// Ids from the anchor selection are stored rather than the objects; a selection that was
        /// null when saving is stored as -1 in the three optional ids below.
        /// </summary>
        public int ankerID;
        public int ankermaterialID, stahlfestigkeitID, kopfformID, ankerstangeID, ankerdimensionID;

        // Verankerungstiefe
        public bool hefOptimiertChecked;
        public double hefText;
        public double userPhi;
        public bool userPhiChecked;

        // Beton
        public int selectedFasern, selectedBetonzustand, selectedBetonfestigkeit;
        public double fckTextUser, randCxMinusText, randCxPlusText, randCyPlusText, randCyMinusText;
        public int anzahlRaender;
        public bool randLinksChecked, randRechtsChecked, randObenChecked, randUntenChecked;

        // Nachweisumfang
        public double dickehText, langzeitText, kurzzeitText;
        public int selectedBohrverfahren,selectedBohrlochart, selectedMontageart, selectedSpaltbewehrung, selectedRandbewehrung, selectedFlaechenbewehrung;
        public double betondeckungText;

        // Ankerplatte
        public int selectedAnkerPlatteID;
        public bool starreAPChecked;
        public bool spannungsNWChecked;
        public bool considerProfilChecked;

        // Anker und Anordnung
        public class Lochbild
        {
            public double ApLochBreite;				// AP-Loch
            public double ApLochHoehe;
            public bool ApLochRund;
            public double LangLochBreite;				// LochTyp
            public double LangLochHoehe;
            public bool LangLochRund;
            public double X;
            public double Y;
            public int AchsY;		// AchsoffsetY -> Ankerpositionsabstände
            public int AchsX;		// AchsoffsetX -> Ankerpositionsabstände
        }
        public int selectedAnkergruppeId;
        public int selectedAnkergruppeAnzSx, selectedAnkergruppeAnzSy;
        /// <summary>
        /// Each entry is a detached value copy of one hole of the selected anchor group, so later
        /// edits to the group do not change a saved snapshot.
        /// </summary>
        public ObservableCollection<Lochbild> lochbildListe;
       
        public double dimxText, dimyText, dimtText;
        /// <summary>
        /// speichereMVM assigns the view model's collections here by reference, so until ladeMVM
        /// copies them into new collections they remain shared with the live view model.
        /// </summary>
        public ObservableCollection<double> achsabstaende_sx, achsabstaende_sy;
        public int anzAnker;
        public double durchmesserText, winkelUser;
        public int selectedAnkeranordnung;
        public double rand_lxNegText, rand_lyPosText;


        // Dübel- und Fugenabstand
        public bool dfUserChecked, dflUserChecked;
        public double dfTextUser, dflTextUser;
        public bool gapFilled;
        public bool gapRecChecked;
        public bool gapFilledChecked;
        public bool gapNotFilledChecked;
        public bool gapLLFilled;


        // Gegenplatte / Anbauteil
        public bool metallChecked, nichtmetallChecked;
        public int selectedTypAnbauteil;
        public int selectedAPStahlsorte;
        public double gammaMText;
        public string materialName;
        public double userEModul, userStreckgrenze;
        public int selectedProfilreihe;
        public string selectedProfildimension;
        public bool profilUserChecked;
        public double winkelProfilUser, userProfilhoehe, userProfilbreite, userProfilStegdicke, userProfilFlanschdicke;
        public double exzentricXText, exzentricYText;

        //seismisch und Brand
        public int selectedSeismLeistungskatID, selectedSeismVerschiebungID;
        public double deltaNtext, deltaVtext;
        public int selectedFwsId;
        public int selectedBrandEinseitigID;

        // Zuverlaessigkeitsklasse
        public int userAnzahlLastwechsel;
        public bool lWbekannt;
        public bool years100ButtonChecked;
        public int selectedRedundantLimitID;
        public int userAnzahln1Text;
        public double userFedlimText;

        // Einwirkungen auf das Bauteil (Angaben in kN, kNm)
        public class Lastfall
        {
            /// <summary>
            /// Id is the load case's id at save time; ladeMVM compares it with
            /// selectedEinwirkungenID to find which rebuilt case to select.
            /// </summary>
            public int Id;
            /// <summary>
            /// Single design values are filled for load cases whose SelectedEinwirkungId is not 3;
            /// the Min and Max sets below are filled only when it is 3, and the unused set keeps
            /// its default of 0.
            /// </summary>
            public double Nzd, Vxd, Vyd, Mzd, Mxd, Myd;
            public double NzdMin, VxdMin, VydMin, MzdMin, MxdMin, MydMin;
            public double NzdMax, VxdMax, VydMax, MzdMax, MxdMax, MydMax;
            public double Alphasus;
            public int SelectedEinwirkungId;
            public int SelectedTypEinwirkungId;
            public String KombiName;

            /// <summary>
            /// User tension and compression values with their x and y positions, copied for every
            /// load case whatever its SelectedEinwirkungId.
            /// </summary>
            public double UserZuglast, UserZx, UserZy, UserDrucklast, UserDx, UserDy;

            /// <summary>
            /// A new Lastfaelle is created per Lastfall instance; neither speichereMVM nor ladeMVM
            /// in this class reads or writes it.
            /// </summary>
            public Lastfaelle LF_EinwirkungenDuebel = new Lastfaelle();

            /// <summary>
            /// One entry per dowel, in the order of mvm.DuebelListe at save time, each holding only
            /// the Nzd of that dowel for this load case.
            /// </summary>
            public ObservableCollection<EinwirkungDuebel> Duebellast;

        }
        /// <summary>
        /// Stored as a position in the Abstandsmontage list; ladeMVM picks the metal or non-metal
        /// list depending on the restored Anbauteil type.
        /// </summary>
        public int abstandsmontageSelectedItemId;
        public bool bedingung6223Checked;
        public double moertelFestigkeitText, abstandEText, alphaText;
        public int selectedEinwirkungenID;
        public ObservableCollection<Lastfall> einwirkungenListe;
        /// <summary>
        /// Copies the current input into the fields section by section, storing selected list items
        /// as their Id (or Bezeichnung for the profile dimension). Except for the three optional
        /// anchor selections, every selected item is dereferenced without a null check, so all of
        /// them must be set before saving.
        /// </summary>
        public void speichereMVM()
        {
            projektnr = mvm.Projektnr;
            bauvorhaben = mvm.Bauvorhaben;
            bemerkung = mvm.Bemerkung;
            ingBuero = mvm.IngBuero;
            bearbeiter = mvm.Bearbeiter;
            position = mvm.Position;
            telefon = mvm.Telefon;
            email = mvm.Email;
            selectedDate = mvm.SelectedDate;

            //Setzen der Bemessungsverfahren-ID
            selectedBemessungsverfahrenID = ivm.SelectedBemessungsverfahren.Id;

            // The anchor filter flags are kept in private fields; ladeMVM writes them back before
            // reloading the anchor list.
            chemisch = ivm.ChemieAnkerListe;
            mechanisch = ivm.MechanischeAnkerListe;
            vorsteckmontage = ivm.VorsteckAnkerListe;
            durchsteckmontage = ivm.DurchsteckAnkerListe;
            aussenGewinde = ivm.AussenGewindeAnkerListe;
            innenGewinde = ivm.InnenGewindeAnkerListe;
            ohneGewinde = ivm.OhneGewindeAnkerListe;
            bolzenKopf = ivm.BolzenkopfAnkerListe;
            schraubenKopf = ivm.SchraubenkopfAnkerListe;
            senkKopf = ivm.SenkkopfAnkerListe;
            propGerissen = ivm.PropGerissenAnkerListe;
            propUngerissen = ivm.PropUngerissenAnkerListe;
            propSeismic = ivm.PropSeismicAnkerListe;
            propBrand = ivm.PropBrandAnkerListe;
            propMehrfach = ivm.PropMehrfachAnkerListe;
            propDynamic = ivm.PropDynamicAnkerListe;
            propFibres = ivm.PropFibresAnkerListe;
            ankerID = ivm.SelectedAnchorType.AnkerID;
            ankermaterialID = ivm.SelectedAnchorMaterial.AnkermaterialID;
            // Steel strength, head form and anchor rod can be unselected; -1 marks that case
            // instead of dereferencing null.
            if (ivm.SelectedAnchorStrength == null)
                stahlfestigkeitID = -1;
            else
                stahlfestigkeitID = ivm.SelectedAnchorStrength.StahlfestigkeitID;
            if (ivm.SelectedKopfform == null)
                kopfformID = -1;
            else
                kopfformID = ivm.SelectedKopfform.KopfformID;
            if (ivm.SelectedAnkerstange == null)
                ankerstangeID = -1;
            else
                ankerstangeID = ivm.SelectedAnkerstange.AnkerstangeID;
            ankerdimensionID = ivm.SelectedAnchorDimension.AnkerdimensionID;

            hefOptimiertChecked = ivm.HefOptimiertChecked;
            hefText = ivm.HefText;
            // User_phi and PhiUserChecked are stored always; ladeMVM only applies them to files
            // with a version number above 1040.
            userPhi = ivm.User_phi;
            userPhiChecked = ivm.PhiUserChecked;

            /// -------------------------------------------------------------- Beton auslesen
            selectedFasern = ivm.SelectedFasern.Id;
            selectedBetonzustand = ivm.SelectedBetonZustand.Id;
            selectedBetonfestigkeit = ivm.SelectedBetonfestigkeit.Id;
            fckTextUser = ivm.FckTextboxText;

            randCxMinusText = ivm.RandCxMinusText;
            randCxPlusText = ivm.RandCxPlusText;
            randCyPlusText = ivm.RandCyPlusText;
            randCyMinusText = ivm.RandCyMinusText;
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

            /// -------------------------------------------------------------- Ankerplatte auslesen
            selectedAnkerPlatteID = ivm.SelectedAnkerPlatte.Id;
            starreAPChecked = ivm.StarreAPChecked;
            considerProfilChecked = ivm.ProfilConsiderChecked;
            // The stress check flag is kept only for a rigid plate; with a non-rigid plate false
            // is stored whatever the view model shows.
            if (starreAPChecked)
                spannungsNWChecked = ivm.SpannungsnachweisChecked;
            else
                spannungsNWChecked = false;

            /// -------------------------------------------------------------- Ankeranordnung auslesen
            selectedAnkergruppeId = ivm.SelectedAnkerGruppe.ID;
            selectedAnkergruppeAnzSx = ivm.SelectedAnkerGruppe.AnzSx;
            selectedAnkergruppeAnzSy = ivm.SelectedAnkerGruppe.AnzSy;
            // Builds a new list of Lochbild copies of each hole's plate-hole and slot dimensions,
            // position and axis offsets, then swaps it in as a whole.
            var tempValue1 = new ObservableCollection<Lochbild>();
            for (int i = 0; i < ivm.SelectedAnkerGruppe.Loecher.Count(); i++)
            {
                Lochbild tempValue = new Lochbild();
                tempValue.ApLochBreite = ivm.SelectedAnkerGruppe.Loecher[i].ApLoch.Breite;
                tempValue.ApLochHoehe = ivm.SelectedAnkerGruppe.Loecher[i].ApLoch.Hoehe;
                tempValue.ApLochRund = ivm.SelectedAnkerGruppe.Loecher[i].ApLoch.Rund;
                tempValue.LangLochBreite = ivm.SelectedAnkerGruppe.Loecher[i].LangLoch.Breite;
                tempValue.LangLochHoehe = ivm.SelectedAnkerGruppe.Loecher[i].LangLoch.Hoehe;
                tempValue.LangLochRund = ivm.SelectedAnkerGruppe.Loecher[i].LangLoch.Rund;
                tempValue.X = ivm.SelectedAnkerGruppe.Loecher[i].X;
                tempValue.Y = ivm.SelectedAnkerGruppe.Loecher[i].Y;
                tempValue.AchsX = ivm.SelectedAnkerGruppe.Loecher[i].AchsX;
                tempValue.AchsY = ivm.SelectedAnkerGruppe.Loecher[i].AchsY;
                tempValue1.Add(tempValue);
            }
            // Replacing the list (rather than adding to the old one) means repeated saves on the
            // same object never accumulate holes.
            lochbildListe = tempValue1;
            dimxText = ivm.DimxText;
            dimyText = ivm.DimyText;
            dimtText = ivm.DimtText;
            // These are references to the view model's own collections, not copies.
            achsabstaende_sx = ivm.Achsabstaende_sx;
            achsabstaende_sy = ivm.Achsabstaende_sy;
            anzAnker = ivm.AnzAnker;
            durchmesserText = ivm.DurchmesserText;
            winkelUser = ivm.WinkelUser;
            selectedAnkeranordnung = ivm.SelectedAnkeranordnung;
            rand_lxNegText = ivm.Rand_lxNegText;
            rand_lyPosText = ivm.Rand_lyPosText;

            /// -------------------------------------------------------------- Duebel- Fugenabstand auslesen
            dfUserChecked = ivm.DfUserChecked;
            dflUserChecked = ivm.DflUserChecked;
            dfTextUser = ivm.User_dfText;
            dflTextUser = ivm.User_dflText;
            gapRecChecked = ivm.GapRecChecked;
            gapFilledChecked = ivm.GapFilledChecked;
            gapNotFilledChecked = ivm.GapNotFilledChecked;
            gapFilled = ivm.GapFilled;
            gapLLFilled = ivm.GapLLfilled;

            /// -------------------------------------------------------------- Anbauteil auslesen
            selectedTypAnbauteil = ivm.SelectedTypAnbauteil.Id;
            selectedAPStahlsorte = ivm.SelectedAPStahlsorte.Id;
            materialName = ivm.MaterialName;
            userEModul = ivm.UserEModul;
            userStreckgrenze = ivm.UserStreckgrenze;
            gammaMText = ivm.GammaMText;

            selectedProfilreihe = ivm.SelectedProfilreihe.Id;
            selectedProfildimension = ivm.SelectedProfildimension.Bezeichnung;
            profilUserChecked = ivm.ProfilUserChecked;
            winkelProfilUser = ivm.WinkelProfilUser;
            userProfilhoehe = ivm.UserProfilhoehe;
            userProfilbreite = ivm.UserProfilbreite;
            userProfilStegdicke = ivm.UserProfilStegdicke;
            userProfilFlanschdicke = ivm.UserProfilFlanschdicke;
            exzentricXText = ivm.ExzentricXText;
            exzentricYText = ivm.ExzentricYText;

            /// -------------------------------------------------------------- Seismisch und Brand Sonderfaelle
            selectedSeismLeistungskatID = ivm.SelectedSeismLeistungskat.Id;
            selectedSeismVerschiebungID = ivm.SelectedSeismVerschiebung.Id;
            deltaNtext = ivm.DeltaNText;
            deltaVtext = ivm.DeltaVText;
            selectedFwsId = ivm.SelectedFws.Id;
            selectedBrandEinseitigID = ivm.SelectedBrandEinseitig.Id;
            /// -------------------------------------------------------------- Zuverlaessigkeitsklasse
            userAnzahlLastwechsel = ivm.UserAnzahlLastwechsel;
            lWbekannt = ivm.LastZyklenBekanntChecked;
            years100ButtonChecked = ivm.Years100ButtonChecked;
            selectedRedundantLimitID = ivm.SelectedRedundantLimit.Id;
            // With redundant limit id 0 the fixed pair n1 = 4 and Fed,lim = 3 is stored instead of
            // the user's text values; ladeMVM applies the same rule when restoring.
            if (selectedRedundantLimitID == 0)
            {
                userAnzahln1Text = 4;
                userFedlimText = 3;
            }
            else
            {
                userAnzahln1Text = ivm.UserAnzahln1Text;
                userFedlimText = ivm.UserFedlimText;
            }

            /// -------------------------------------------------------------- Abstandsmontage
            abstandsmontageSelectedItemId = ivm.AbstandsmontageSelectedItem.ID;
            bedingung6223Checked = ivm.Bedingung6223Checked;
            moertelFestigkeitText = ivm.MoertelFestigkeitText;
            abstandEText = ivm.AbstandEText;
            alphaText = ivm.AlphaText;

            /// -------------------------------------------------------------- Einwirkungen
            var tempValue2 = new ObservableCollection<Lastfall>();
            // Copies each load case into a Lastfall; the case with SelectedEinwirkung id 3 keeps
            // its Min/Max sets, every other case its single values.
            for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
            {
                Lastfall tempValue = new Lastfall();
                tempValue.Id = ivm.EinwirkungenListe[i].Id;

                if (ivm.EinwirkungenListe[i].SelectedEinwirkung.Id == 3)
                {
                    tempValue.NzdMin = ivm.EinwirkungenListe[i].NzdMin;
                    tempValue.VxdMin = ivm.EinwirkungenListe[i].VxdMin;
                    tempValue.VydMin = ivm.EinwirkungenListe[i].VydMin;
                    tempValue.MzdMin = ivm.EinwirkungenListe[i].MzdMin;
                    tempValue.MxdMin = ivm.EinwirkungenListe[i].MxdMin;
                    tempValue.MydMin = ivm.EinwirkungenListe[i].MydMin;
                    tempValue.NzdMax = ivm.EinwirkungenListe[i].NzdMax;
                    tempValue.VxdMax = ivm.EinwirkungenListe[i].VxdMax;
                    tempValue.VydMax = ivm.EinwirkungenListe[i].VydMax;
                    tempValue.MzdMax = ivm.EinwirkungenListe[i].MzdMax;
                    tempValue.MxdMax = ivm.EinwirkungenListe[i].MxdMax;
                    tempValue.MydMax = ivm.EinwirkungenListe[i].MydMax;

                }
                else
                {
                    tempValue.Nzd = ivm.EinwirkungenListe[i].Nzd;
                    tempValue.Vxd = ivm.EinwirkungenListe[i].Vxd;
                    tempValue.Vyd = ivm.EinwirkungenListe[i].Vyd;
                    tempValue.Mzd = ivm.EinwirkungenListe[i].Mzd;
                    tempValue.Mxd = ivm.EinwirkungenListe[i].Mxd;
                    tempValue.Myd = ivm.EinwirkungenListe[i].Myd;
                }
                tempValue.Alphasus = ivm.EinwirkungenListe[i].AlphaSus;
                tempValue.SelectedEinwirkungId = ivm.EinwirkungenListe[i].SelectedEinwirkung.Id;
                tempValue.SelectedTypEinwirkungId = ivm.EinwirkungenListe[i].SelectedTypEinwirkung.Id;
                tempValue.KombiName = ivm.EinwirkungenListe[i].KombiName;
                tempValue.UserZuglast = ivm.EinwirkungenListe[i].UserZuglast;
                tempValue.UserZx = ivm.EinwirkungenListe[i].UserZx;
                tempValue.UserZy = ivm.EinwirkungenListe[i].UserZy;
                tempValue.UserDrucklast = ivm.EinwirkungenListe[i].UserDrucklast;
                tempValue.UserDx = ivm.EinwirkungenListe[i].UserDx;
                tempValue.UserDy = ivm.EinwirkungenListe[i].UserDy;
                
                // Collects per-dowel loads for this case; the loop runs over mvm.DuebelListe, so
                // the saved count equals the number of dowels at save time.
                tempValue.Duebellast = new ObservableCollection<EinwirkungDuebel>();
                for (int j = 0; j < mvm.DuebelListe.Count; j++)
                {
                    var duebellast = new EinwirkungDuebel();

                    // Looks up the dowel's load for this case's Id with second argument 0 and
                    // keeps only its Nzd in a fresh EinwirkungDuebel.
                    duebellast.Nzd = mvm.DuebelListe[j].GetEinwirkungDuebelByLF(ivm.EinwirkungenListe[i].Id,0).Nzd;
                    
                    tempValue.Duebellast.Add(duebellast);
                }
                tempValue2.Add(tempValue);
            }
            einwirkungenListe = tempValue2;
            // SelectedEinwirkungen must be non-null here; its Id later picks which rebuilt load
            // case ladeMVM selects.
            selectedEinwirkungenID = ivm.SelectedEinwirkungen.Id;
        }


        /// <summary>
        /// Writes the stored fields back into the view models and triggers the editor actions, in
        /// an order where each action sees the values it depends on: anchor list before anchor
        /// selection, plate form before plate options, anchor group before holes, material before
        /// profile, and load cases last. Fields absent from older files are replaced by defaults
        /// according to mvm.VersionNo_LoadedFile. LadevorgangAktiv stays true until all values are
        /// set, then the anchorage depth action runs once on the full state.
        /// </summary>
        public void ladeMVM()
        {
            // Marks a load in progress for the whole restore and hides the local-data-deviation
            // indicator; the flag is cleared again near the end of this method.
            mvm.LadevorgangAktiv = true;
            mvm.LokaleDatenAbweichung = Visibility.Hidden;

            /// zwei Ladevorgaenge bei doppelter Koordinateneingabe
            mvm.Anzahl_Ladevorgang++;


            /// -------------------------------------------------------------- Projektdaten 
            mvm.Projektnr = projektnr;
            // Project data is copied back unconditionally; only the date below is guarded against
            // null.
            mvm.Bauvorhaben = bauvorhaben;
            mvm.Bemerkung = bemerkung;
            mvm.IngBuero = ingBuero;
            mvm.Bearbeiter = bearbeiter;
            mvm.Position = position;
            mvm.Telefon = telefon;
            mvm.Email = email;
            // Files written before the date was saved have no selectedDate; they keep the current date.
            if (selectedDate != null)
                mvm.SelectedDate = selectedDate;

            // -------------------------------------------------------------- setze Bemessungsverfahren
            if (selectedBemessungsverfahrenID > 2)
                selectedBemessungsverfahrenID = 1;

            // The stored id is used as a position in BemessungsverfahrenDataList; ids above 2 are
            // mapped to 1 first, e.g. a stored 5 loads element 1.
            ivm.SelectedBemessungsverfahren = AppStatics.BemessungsverfahrenDataList.ElementAt(selectedBemessungsverfahrenID);

            // -------------------------------------------------------------- Anker wählen
            ivm.ChemieAnkerListe = chemisch;
            // The filter flags must be set before LadeAnkerListe below, which loads the anchor
            // list for the restored filter state.
            ivm.MechanischeAnkerListe = mechanisch;
            ivm.VorsteckAnkerListe = vorsteckmontage;
            ivm.DurchsteckAnkerListe = durchsteckmontage;
            ivm.AussenGewindeAnkerListe = aussenGewinde;
            ivm.InnenGewindeAnkerListe = innenGewinde;
            ivm.OhneGewindeAnkerListe = ohneGewinde;
            ivm.BolzenkopfAnkerListe = bolzenKopf;
            ivm.SchraubenkopfAnkerListe = schraubenKopf;
            ivm.SenkkopfAnkerListe = senkKopf;
            ivm.PropGerissenAnkerListe = propGerissen;
            ivm.PropUngerissenAnkerListe = propUngerissen;
            ivm.PropSeismicAnkerListe = propSeismic;
            ivm.PropBrandAnkerListe = propBrand;
            ivm.PropMehrfachAnkerListe = propMehrfach;
            ivm.PropDynamicAnkerListe = propDynamic;
            ivm.PropFibresAnkerListe = propFibres;
            // Verankerungstiefe
            ivm.HefOptimiertChecked = hefOptimiertChecked;
            // Phi defaults to 0.25 with the user option off; only files with a version number
            // above 1040 overwrite both with the stored values.
            ivm.HefText = hefText;
            ivm.User_phi = 0.25;
            ivm.PhiUserChecked = false;
            if (mvm.VersionNo_LoadedFile > 1040)
            {
                ivm.User_phi = userPhi;
                ivm.PhiUserChecked = userPhiChecked;
            }


            /// Ab Version 1.2.1.0 werden spezielle Zugstangen verwendet
            if(mvm.VersionNo_LoadedFile < 1210)
                ankerstangeID = 1000;

            // The list for the stored anchor is loaded first, then material, strength, head form,
            // dimension and rod are selected within it; for files below version 1210 the rod id is
            // forced to 1000 beforehand.
            new AnkerListeAction().LadeAnkerListe(ankerID);
            new AnkerAuswahlAction().LadeAnkerAuswahl(ankermaterialID, stahlfestigkeitID, 
                            kopfformID, ankerdimensionID, ankerstangeID);

            /// -------------------------------------------------------------- Beton einstellen
            ivm.SelectedFasern = AppStatics.FasernDataList.ElementAt(selectedFasern);
            // Fasern and Betonzustand use the stored id as a position via ElementAt, whereas
            // Betonfestigkeit below is matched by Id.
            ivm.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(selectedBetonzustand);

            ivm.FckTextboxText = fckTextUser;
            // Linear search for the entry whose Id equals the stored value; if none matches, the
            // previous SelectedBetonfestigkeit stays in place.
            for (int i = 0; i < AppStatics.BetonfestigkeitDatalist.Count; i++)
            {
                if (selectedBetonfestigkeit == AppStatics.BetonfestigkeitDatalist[i].Id)
                {
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist[i];
                    break;
                }
            }
            ivm.RandCxMinusText = randCxMinusText;
            ivm.RandCxPlusText = randCxPlusText;
            ivm.RandCyPlusText = randCyPlusText;
            ivm.RandCyMinusText = randCyMinusText;
            ivm.AnzahlRaender = anzahlRaender;
            // RandAlleChecked is set only when all 4 edges were stored (e.g. anzahlRaender 3 gives
            // false), then the "randAlle" action runs before the individual edge flags are
            // restored.
            if (anzahlRaender == 4)
                ivm.RandAlleChecked = true;
            else
                ivm.RandAlleChecked = false;
            new RaenderAction().Execute("randAlle");

            // Each edge flag is set first and its action run afterwards, so the per-edge actions
            // see the stored combination and override whatever "randAlle" set.
            ivm.RandLinksChecked = randLinksChecked;
            ivm.RandRechtsChecked = randRechtsChecked;
            ivm.RandObenChecked = randObenChecked;
            ivm.RandUntenChecked = randUntenChecked;
            new RaenderAction().Execute("randLinks");
            new RaenderAction().Execute("randRechts");
            new RaenderAction().Execute("randOben");
            new RaenderAction().Execute("randUnten");

            /// -------------------------------------------------------------- Nachweisumfang einstellen
            ivm.DickehText = dickehText;
            // Drilling, hole type, installation and the three reinforcement options are all
            // restored by position with ElementAt, so the stored ids must be valid indices of
            // those lists.
            ivm.LangzeitText = langzeitText;
            ivm.KurzzeitText = kurzzeitText;
            ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(selectedBohrverfahren);
            ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(selectedBohrlochart);
            ivm.SelectedMontageart = AppStatics.MontageartDataList.ElementAt(selectedMontageart);
            ivm.SelectedSpaltbewehrung = AppStatics.SpaltbewehrungDataList.ElementAt(selectedSpaltbewehrung);
            ivm.SelectedRandbewehrung = AppStatics.RandbewehrungDataList.ElementAt(selectedRandbewehrung);
            ivm.SelectedFlaechenbewehrung = AppStatics.FlaechenbewehrungDataList.ElementAt(selectedFlaechenbewehrung);
            ivm.BetondeckungText = betondeckungText;

            // The plate form action runs before the plate options below and before the anchor
            // group, which reads SelectedAnkerPlatte later.
            new AnkerplattenformAction().Execute(selectedAnkerPlatteID);

            // Defaults: rigid plate, no stress check, profile not considered. Above version 1120
            // the stored rigid/elastic flags are applied; between 1021 and 1120 they are applied
            // only when AppStatics.intern is set; the stress check is restored only when the
            // stored plate is rigid.
            ivm.StarreAPChecked = true;
            ivm.ElastAPChecked = false;
            ivm.SpannungsnachweisChecked = false;
            ivm.ProfilConsiderChecked = false;
            if (mvm.VersionNo_LoadedFile > 1120)
            {
                ivm.StarreAPChecked = starreAPChecked;
                ivm.ElastAPChecked = !starreAPChecked;
                if (starreAPChecked)
                    ivm.SpannungsnachweisChecked = spannungsNWChecked;
            }
            else if (mvm.VersionNo_LoadedFile > 1020)    // Angebote auf der WinForms-Version
            {
                if (AppStatics.intern) 
                {
                    ivm.StarreAPChecked = starreAPChecked;
                    ivm.ElastAPChecked = !starreAPChecked;
                }
                if (starreAPChecked)
                    ivm.SpannungsnachweisChecked = spannungsNWChecked;
            }
            // The profile flag is restored only for files above version 1031; older files keep the
            // false default set above.
            if (mvm.VersionNo_LoadedFile > 1031)
            {
                ivm.ProfilConsiderChecked = considerProfilChecked;
            }

            /// -------------------------------------------------------------- Ankeranordnung einstellen
            new AnkerGruppenAction().Execute(selectedAnkergruppeId);
            // AnkerGruppenAction selects the stored group first; its default counts and holes are
            // then overwritten with the saved ones.
            ivm.SelectedAnkerGruppe.AnzSx = selectedAnkergruppeAnzSx;
            ivm.SelectedAnkerGruppe.AnzSy = selectedAnkergruppeAnzSy;

            // Holes are cleared and rebuilt from lochbildListe, and the slot text box starts
            // collapsed and becomes visible as soon as any rebuilt hole has a non-round slot.
            ivm.SelectedAnkerGruppe.Loecher.Clear();
            mvm.LanglochTbVisible = Visibility.Collapsed;
            for (int i = 0; i < lochbildListe.Count(); i++)
            {
				ivm.SelectedAnkerGruppe.Loecher.Add(
					new Loch(
						new LochDim(lochbildListe[i].ApLochBreite, lochbildListe[i].ApLochHoehe, lochbildListe[i].ApLochRund),
						new LochDim(lochbildListe[i].LangLochBreite, lochbildListe[i].LangLochHoehe, lochbildListe[i].LangLochRund),
						null,
						lochbildListe[i].X, lochbildListe[i].Y,
						lochbildListe[i].AchsY, lochbildListe[i].AchsX
					)
				);
				
				if(!ivm.SelectedAnkerGruppe.Loecher.Last().LangLoch.Rund)
					mvm.LanglochTbVisible = Visibility.Visible;
            }

            // New collections are built from the stored values, and each sum is reset to 0.0
            // before accumulating so a previous load does not add up; e.g. spacings 100 and 150
            // give SummeAchsX = 250.
            ivm.Achsabstaende_sx= new ObservableCollection<double>(achsabstaende_sx);
			sharedMainWindow.mainViewModel.SummeAchsX = 0.0;
            for (int i = 0; i < ivm.Achsabstaende_sx.Count; i++)
				sharedMainWindow.mainViewModel.SummeAchsX += ivm.Achsabstaende_sx[i];
            ivm.Achsabstaende_sy= new ObservableCollection<double>(achsabstaende_sy);
            sharedMainWindow.mainViewModel.SummeAchsY = 0.0;
            for (int i = 0; i < ivm.Achsabstaende_sy.Count; i++)
				sharedMainWindow.mainViewModel.SummeAchsY += ivm.Achsabstaende_sy[i];

            ivm.DimxText = dimxText;
            ivm.DimyText = dimyText;
            ivm.DimtText = dimtText;

            // For plate ids 20000 and 60000 the radius is set to half the x dimension, e.g.
            // dimxText 300 gives PlattenRadius 150.
            if (ivm.SelectedAnkerPlatte.Id == 20000 || ivm.SelectedAnkerPlatte.Id == 60000) //Rund oder Rund verstärkt definieren
                ivm.SelectedAnkerPlatte.PlattenRadius = dimxText / 2.0;

            ivm.AnzAnker = anzAnker;
            ivm.DurchmesserText = durchmesserText;
            ivm.WinkelUser = winkelUser;
            ivm.SelectedAnkeranordnung = selectedAnkeranordnung;
            // Edge distances lx and ly are restored only when the arrangement is 2; otherwise the
            // view model keeps its current values.
            if (selectedAnkeranordnung == 2)
            {
                ivm.Rand_lxNegText = rand_lxNegText;
                ivm.Rand_lyPosText = rand_lyPosText;
            }
            // Anchor positions are recalculated in x and y from the restored dimensions, then
            // automatic edge distances are switched off so the loaded layout is kept.
            new AnkerPosAction().Execute("x");
            new AnkerPosAction().Execute("y");
            mvm.Randlx_auto = false;
            mvm.Randly_auto = false;

            // -------------------------------------------------------------- Dübel und Fugenabstand einstellen
            ivm.DfUserChecked = dfUserChecked;
            // Each user option is paired with its opposite radio option so exactly one of the two
            // is checked after loading.
            ivm.DfWaehlbarChecked = !dfUserChecked;
            ivm.DflUserChecked = dflUserChecked;
            ivm.DflFestChecked = !dflUserChecked;
            ivm.User_dfText = dfTextUser;
            ivm.User_dflText = dflTextUser;
            ivm.GapRecChecked = gapRecChecked;
            ivm.GapFilledChecked = gapFilledChecked;
            ivm.GapNotFilledChecked = gapNotFilledChecked;
            ivm.GapFilled = gapFilled;
            ivm.GapLLfilled = gapLLFilled;

            // Files up to version 1020 get steel grade 0 and gamma 1.35; newer files overwrite
            // both with the stored values.
            ivm.SelectedAPStahlsorte = AppStatics.APStahlsorteDataList.ElementAt(0);
            ivm.GammaMText = 1.35;

            if (mvm.VersionNo_LoadedFile > 1020)
            {
                ivm.SelectedAPStahlsorte = AppStatics.APStahlsorteDataList.ElementAt(selectedAPStahlsorte);
                ivm.GammaMText = gammaMText;
            }
            // E-modulus, yield strength and material name first follow the selected steel grade;
            // for files above 1030 the stored user values replace them below.
            ivm.UserEModul = ivm.SelectedAPStahlsorte.EModul;
            ivm.UserStreckgrenze = ivm.SelectedAPStahlsorte.Streckgrenze;
            ivm.MaterialName = ivm.SelectedAPStahlsorte.Name.ToString();
            /// -------------------------------------------------------------- Anbauteil einstellen
            if (mvm.VersionNo_LoadedFile > 1030)
            {
                ivm.SelectedTypAnbauteil = AppStatics.AnbauteilDataList.ElementAt(selectedTypAnbauteil);
                ivm.UserEModul = userEModul;
                ivm.UserStreckgrenze = userStreckgrenze;
                ivm.MaterialName = materialName;
            }
            else
            {
                // Older files choose the add-on part type from metallChecked: index 0 for metal,
                // otherwise index 1 with the profile series reset to 1000, user profile off and
                // the first profile series loaded.
                if (metallChecked)
                {
                    ivm.SelectedTypAnbauteil = AppStatics.AnbauteilDataList.ElementAt(0);
                }
                else
                {
                    ivm.SelectedTypAnbauteil = AppStatics.AnbauteilDataList.ElementAt(1);
                    selectedProfilreihe = 1000;
                    profilUserChecked = false;
                    ivm.SelectedProfilreihe = AppStatics.ProfilreiheDataList.ElementAt(0);
                    ivm.Profildimensionen = ivm.SelectedProfilreihe.ProfilDimensionen;
                }

            }



            // The spacing-mount action runs for "Material" after the add-on part type is set; a
            // stored profile series of 0 is mapped to 1000 before ProfilreiheAction loads its
            // dimensions.
            new AbstandsmontageAction().Execute("Material");
            if (selectedProfilreihe == 0)
                selectedProfilreihe = 1000;
            new ProfilreiheAction().Execute(selectedProfilreihe);
            ivm.ProfilUserChecked = profilUserChecked;
            // For a catalogue profile the dimension is matched by Bezeichnung in the list just
            // loaded; if no name matches, the current selection remains.
            if (!profilUserChecked)
            {
                for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.Profildimensionen.Count; i++)
                {

                    if (selectedProfildimension == ivm.Profildimensionen[i].Bezeichnung)
                    {
                        ivm.SelectedProfildimension = ivm.Profildimensionen[i];
                        break;
                    }
                }
            }
            ivm.WinkelProfilUser = winkelProfilUser;
            ivm.UserProfilhoehe = userProfilhoehe;
            ivm.UserProfilbreite = userProfilbreite;
            ivm.UserProfilStegdicke = userProfilStegdicke;
            ivm.UserProfilFlanschdicke = userProfilFlanschdicke;

            /// -------------------------------------------------------------- Seismocheck und Brand Sonderfaelle setzen
            if (selectedSeismLeistungskatID == 0) selectedSeismLeistungskatID = 1;
            // Performance category and fire option are stored one-based: 0 is raised to 1, then 1
            // is subtracted for the index, e.g. a stored 3 selects element 2 and a stored 0
            // selects element 0.
            ivm.SelectedSeismLeistungskat = SharedLib.Statics.AppStatics.SeismLeistungskatDataList.ElementAt(selectedSeismLeistungskatID - 1);
            ivm.SelectedSeismVerschiebung = SharedLib.Statics.AppStatics.SeismVerschiebungDataList.ElementAt(selectedSeismVerschiebungID);
            ivm.DeltaNText = deltaNtext;
            ivm.DeltaVText = deltaVtext;
            if (selectedFwsId == 0) selectedFwsId = 1;
            ivm.SelectedFws = SharedLib.Statics.AppStatics.FwsDataList.ElementAt(selectedFwsId - 1);
            // Displacement and one-sided fire ids are used directly as positions, without the
            // one-based shift.
            ivm.SelectedBrandEinseitig = SharedLib.Statics.AppStatics.BrandEinseitigDataList.ElementAt(selectedBrandEinseitigID);
            /// -------------------------------------------------------------- Zuverlaessigkeitsklasse
            if (mvm.VersionNo_LoadedFile > 1010)    // Angebote auf der WinForms-Version
            {
                // Files above version 1010 restore the load-cycle flags and count; older files get
                // cycles known with 1000000 cycles.
                ivm.LastZyklenBekanntChecked = lWbekannt;
                ivm.LastZyklenUnbekanntChecked = !lWbekannt;
                ivm.UserAnzahlLastwechsel = userAnzahlLastwechsel;
            }
            else
            {
                ivm.LastZyklenBekanntChecked = true;
                ivm.LastZyklenUnbekanntChecked = false;
                ivm.UserAnzahlLastwechsel = 1000000;
            }
            ivm.ExzentricXText = exzentricXText;
            ivm.ExzentricYText = exzentricYText;

            // Both the 100-year properties get the stored flag and the 50-year one its opposite.
            ivm.Years100ButtonChecked = years100ButtonChecked;
            ivm.Years50ButtonChecked = !years100ButtonChecked;
            ivm.Jahre100ButtonChecked = years100ButtonChecked;
            ivm.SelectedRedundantLimit = SharedLib.Statics.AppStatics.RedundanteLimitsDataList.ElementAt(selectedRedundantLimitID);
            // As in speichereMVM, redundant limit id 0 forces n1 = 4 and Fed,lim = 3, ignoring the
            // stored values.
            if (ivm.SelectedRedundantLimit.Id == 0)
            {
                ivm.UserAnzahln1Text = 4;
                ivm.UserFedlimText = 3;
            }
            else
            {
                ivm.UserAnzahln1Text = userAnzahln1Text;
                ivm.UserFedlimText = userFedlimText;
            }
            /// -------------------------------------------------------------- Disable Momente bei Querzugbemessung
            if (ivm.SelectedBemessungsverfahren.Id == 2)
            {
               
                // With Bemessungsverfahren id 2 the single-value moments of every stored load case
                // are set to 0 before the cases are rebuilt below, so they enter the view model
                // without Mxd, Myd and Mzd.
                for (int i = 0; i < einwirkungenListe.Count(); i++)
                {
                    einwirkungenListe[i].Mxd = 0;
                    einwirkungenListe[i].Myd = 0;
                    einwirkungenListe[i].Mzd = 0;
                }
            }
            /// -------------------------------------------------------------- Setzen der Optionen für die Abstandsmontage
            if (ivm.SelectedTypAnbauteil.Id == 0)
            {
                // A metal add-on part (type id 0) picks from AbstandsmontageDataList, any other
                // type from the non-metal list; the stored id is a position in that list.
                ivm.AbstandsmontageSelectedItem = mvm.AbstandsmontageDataList.ElementAt(abstandsmontageSelectedItemId);
            }
            else
            {
                ivm.AbstandsmontageSelectedItem = mvm.AbstandsmontageNichtmetallDataList.ElementAt(abstandsmontageSelectedItemId);
            }

            // The same item is written to both list selections, then the "Selection" action runs
            // after mortar strength, distance and alpha are restored.
            ivm.AbstandsmontageDataListSelectedItem = ivm.AbstandsmontageSelectedItem;
            ivm.AbstandsmontageNichtmetallDataListSelectedItem = ivm.AbstandsmontageSelectedItem;
            ivm.Bedingung6223Checked = bedingung6223Checked;
            ivm.MoertelFestigkeitText = moertelFestigkeitText;
            ivm.AbstandEText = abstandEText;
            ivm.AlphaText = alphaText;
            new AbstandsmontageAction().Execute("Selection");

            /// -------------------------------------------------------------- Eintragen der Einwirkungen
            ivm.EinwirkungenListe.Clear();
            // The live list is cleared and Einwirkungen.resetIDs is called before any case is
            // rebuilt, and all four category buttons start unchecked.
            Einwirkungen.resetIDs();
            sharedMainWindow.mainViewModel.StatischBtChecked = false;
            sharedMainWindow.mainViewModel.SeismischBtChecked = false;
            sharedMainWindow.mainViewModel.BrandBtChecked = false;
            sharedMainWindow.mainViewModel.DynaBtChecked = false;
            // Rebuilds each case: SelectedEinwirkungId 3 uses the Min/Max constructor, others the
            // single-value one; note the constructors take Mxd, Myd before Mzd.
            for (int i = 0; i < einwirkungenListe.Count(); i++)
            {

                if (einwirkungenListe[i].SelectedEinwirkungId == 3)
                {
                    ivm.EinwirkungenListe.Add(new Einwirkungen(einwirkungenListe[i].NzdMin, einwirkungenListe[i].VxdMin, einwirkungenListe[i].VydMin, einwirkungenListe[i].MxdMin, einwirkungenListe[i].MydMin, einwirkungenListe[i].MzdMin, einwirkungenListe[i].NzdMax, einwirkungenListe[i].VxdMax, einwirkungenListe[i].VydMax, einwirkungenListe[i].MxdMax, einwirkungenListe[i].MydMax, einwirkungenListe[i].MzdMax, einwirkungenListe[i].Alphasus, einwirkungenListe[i].SelectedEinwirkungId, einwirkungenListe[i].KombiName, false, 0));

                }
                else
                {
                    ivm.EinwirkungenListe.Add(new Einwirkungen(einwirkungenListe[i].Nzd, einwirkungenListe[i].Vxd, einwirkungenListe[i].Vyd, einwirkungenListe[i].Mxd, einwirkungenListe[i].Myd, einwirkungenListe[i].Mzd, einwirkungenListe[i].Alphasus, einwirkungenListe[i].SelectedEinwirkungId, einwirkungenListe[i].KombiName, false, 0));
                }

                // The rebuilt case whose saved Id equals the stored selection becomes selected; if
                // none matches, SelectedEinwirkungen is not changed by this loop.
                if (einwirkungenListe[i].Id == selectedEinwirkungenID)
                    ivm.SelectedEinwirkungen = ivm.EinwirkungenListe.Last();

                // A category button ends up checked if at least one stored case has that
                // SelectedEinwirkungId (0 to 3).
                if (einwirkungenListe[i].SelectedEinwirkungId == 0) sharedMainWindow.mainViewModel.StatischBtChecked = true;
                if (einwirkungenListe[i].SelectedEinwirkungId == 1) sharedMainWindow.mainViewModel.SeismischBtChecked = true;
                if (einwirkungenListe[i].SelectedEinwirkungId == 2) sharedMainWindow.mainViewModel.BrandBtChecked = true;
                if (einwirkungenListe[i].SelectedEinwirkungId == 3) sharedMainWindow.mainViewModel.DynaBtChecked = true;

                // The stored load type is applied only for files above 1020 when AppStatics.intern
                // is set; otherwise type 0 is used.
                if (mvm.VersionNo_LoadedFile > 1020)    // Angebote auf der WinForms-Version
                {
                    if (AppStatics.intern) {
                        ivm.EinwirkungenListe.Last().SelectedTypEinwirkung = AppStatics.AnkerLastDataList.ElementAt(einwirkungenListe[i].SelectedTypEinwirkungId);
                        if (einwirkungenListe[i].SelectedTypEinwirkungId == 1 && einwirkungenListe[i].SelectedTypEinwirkungId == 1)
                        {
                            for (int j = 0; j < sharedMainWindow.mainViewModel.DuebelListe.Count; j++)
							{
                                // Restores each dowel's Nzd for the new case's Id by list position
                                // j, so the saved Duebellast must hold an entry for each dowel now
                                // in DuebelListe.
                                sharedMainWindow.mainViewModel.DuebelListe.ElementAt(j).GetEinwirkungDuebelByLF(ivm.EinwirkungenListe.Last().Id,0).Nzd = einwirkungenListe[i].Duebellast[j].Nzd;
							}
						}
					}
                    else
                    {
                        ivm.EinwirkungenListe.Last().SelectedTypEinwirkung = AppStatics.AnkerLastDataList.ElementAt(0);
                    }
                }
                else
                {
                    ivm.EinwirkungenListe.Last().SelectedTypEinwirkung = AppStatics.AnkerLastDataList.ElementAt(0);
                }
                // User tension and compression values are copied onto the last added case in every
                // branch.
                ivm.EinwirkungenListe.Last().UserZuglast = einwirkungenListe[i].UserZuglast;
                ivm.EinwirkungenListe.Last().UserZx = einwirkungenListe[i].UserZx;
                ivm.EinwirkungenListe.Last().UserZy = einwirkungenListe[i].UserZy;
                ivm.EinwirkungenListe.Last().UserDrucklast = einwirkungenListe[i].UserDrucklast;
                ivm.EinwirkungenListe.Last().UserDx = einwirkungenListe[i].UserDx;
                ivm.EinwirkungenListe.Last().UserDy = einwirkungenListe[i].UserDy;
            }
            
			// The load-case buttons are refreshed after all cases exist, and only then is the load
			// flag cleared so the anchorage depth action recalculates on the complete state.
			SharedLib.Actions.LastfallListeAction.setEinwirkButtons();
			mvm.LadevorgangAktiv = false;
            new SharedLib.Actions.VerankerungstiefeAction().Execute(null);

            /// ---- Listviews scrollen
            sharedMainWindow.mainWindow.lv.ScrollIntoView(sharedMainWindow.mainWindow.lv.SelectedItem);
            // Scrolls the list view to its selected item and focuses it.
            sharedMainWindow.mainWindow.lv.Focus();

            // Resets the drawing camera to fit the restored geometry and forces a layout pass of
            // the application's main window.
            SharedLib.Models.Zeichnung.resetToFitKamera();
            System.Windows.Application.Current.MainWindow.UpdateLayout();
        }

        public class Element
        {
            public string inputTag;
            public Object datafield;
        }
    }
}
