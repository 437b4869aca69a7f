/*
 * Holds a flat set of public values from an older project format and, in ladeMVM, writes them into
 * the shared main and input view models. Old product, anchor group, concrete, drilling and option
 * IDs are translated into positions in the current AppStatics lists. The load flag
 * LadevorgangAktiv on the main view model is raised first and lowered on both compatibility-error
 * returns and at the normal end. Steps run in a fixed order: header, design method, anchor list
 * rebuild and product translation, concrete, edges, reinforcement, plate and group, dimensions,
 * options, seismic values, load cases, and finally the anchorage-depth action and a main-window
 * refresh.
 */
using SharedLib.Backend.Editoren.Save;
using SharedLib.SharedViews;
using CustomMessageBox = SharedLib.SharedViews.CustomMessageBox;
using SharedLib.Statics;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace SharedLib.Backend.Editoren.Save
{
    public class SaveValuesOld
    {
        /// <summary>
        /// Static field initializers run once, when the type is first used. mvm therefore refers to
        /// the main view model that exists at that moment, and every instance of this class shares
        /// it.
        /// </summary>
        private static SharedLib.ViewModels.MainViewModel mvm = sharedMainWindow.mainViewModel;
        /// <summary>
        /// Static initializers run in textual order, so mvm above is already set when this line
        /// reads mvm.InputViewModel. Placing this line first would read a null mvm.
        /// </summary>
        private static SharedLib.ViewModels.InputViewModel ivm = mvm.InputViewModel;

        /// <summary>
        /// The constructor leaves every field at its default of 0, false or null. A fresh instance
        /// passed to ladeMVM passes the method check (0), then hits the product switch with
        /// ankerID_24 = 0 and stops with error #24.
        /// </summary>
        public SaveValuesOld()
        {
        }

        #region SaveValuesOld12

        /// <summary>
        /// Pairs an input tag string with a value of any type.
        /// </summary>
        public class Element
        {
            public string inputTag;
            public object datafield;
        }

        #endregion

        #region SaveValuesOld 12

        /// <summary>
        /// The six project header strings are copied to the main view model unchanged at the start
        /// of ladeMVM, including null when unset.
        /// </summary>
        public string projektnr_3;
        public string bauvorhaben_4;
        public string bemerkung_5;
        public string ingBuero_6;
        public string bearbeiter_7;
        public string position_8;
        public string email;
        public string selectedDate;
        //--------------
        public int selectedBemessungsverfahrenID_165;
        /// <summary>
        /// Old product ID. The product switch in ladeMVM translates it into a family ID, a list
        /// position, and an optional preset or shear-sleeve size. Any value without a case aborts
        /// the load.
        /// </summary>
        public int ankerID_24;
        /// <summary>
        /// Stored with the opposite meaning to the current option. ladeMVM inverts it when it sets
        /// HefOptimiertChecked.
        /// </summary>
        public bool hefOptimiertChecked_35;
        public double hefText_36;
        //--------------
        public int selectedBetonzustand_27;
        /// <summary>
        /// Holds a strength number, not a list position. 12 and 20 to 50 in steps of 5 select fixed
        /// entries, and entry 1 is never chosen by this mapping. Any other number selects entry 9
        /// and becomes the user fck value.
        /// </summary>
        public int selectedBetonfestigkeit_163;
        public double fckTextUser;
        //------------
        //Fragt Ränder ab
        public double randCxMinusText_14;
        /// <summary>
        /// A value of 0 or less marks the edge as absent. ladeMVM then overwrites the field itself
        /// with 200. A second ladeMVM call on the same instance sees 200, which is greater than 0,
        /// and switches that edge on.
        /// </summary>
        public double randCxPlusText_15;
        public double randCyPlusText_16;
        public double randCyMinusText_17;
        /// <summary>
        /// Only a count of exactly 4 sets the "all edges" option. Any other count, including 0,
        /// clears it.
        /// </summary>
        public int anzahlRaender_19;
        public bool randLinksChecked;
        public bool randRechtsChecked;
        public bool randObenChecked;
        public bool randUntenChecked;
        public double dickehText_26;
        public double langzeitText_33;
        public double kurzzeitText_34;
        /// <summary>
        /// Old drilling codes 1 and 2 swap places in the current list. 1 gives entry 2, 2 gives
        /// entry 1, and every other value, for example 0 or 3, gives entry 0.
        /// </summary>
        public int selectedBohrverfahren_32;
        /// <summary>
        /// Used directly as a position in BohrlochartDataList, so it must be a valid index there.
        /// </summary>
        public int selectedBohrlochart_31;
        public int selectedMontageart;
        /// <summary>
        /// A saved 1 selects entry 0. Every other value, including 0, selects entry 1.
        /// </summary>
        public int selectedSpaltbewehrung_180;
        /// <summary>
        /// Used directly as a position in RandbewehrungDataList.
        /// </summary>
        public int selectedRandbewehrung_28;
        /// <summary>
        /// Encoded like the split reinforcement field: 1 selects entry 0, anything else selects
        /// entry 1.
        /// </summary>
        public int selectedFlaechenbewehrung_29;
        public double betondeckungText_179;
        public int selectedAnkerPlatteID_119;
        /// <summary>
        /// A position from 0 to 48 that ladeMVM turns into a group code plus a plate shape. Values
        /// outside that range fall back to the same result as 0.
        /// </summary>
        public int selectedAnkergruppeId_18;
        public double dimxText_9;
        public double dimyText_10;
        /// <summary>
        /// A saved thickness of exactly 0 is replaced by 10 on load. Negative values pass through
        /// unchanged.
        /// </summary>
        public double dimtText_21;
        /// <summary>
        /// sx2_126 is only used when sx1_11 is positive. The same rule holds for sy2_13 and sy1_12.
        /// </summary>
        public double sx1_11;
        public double sx2_126;
        public double sy1_12;
        public double sy2_13;
        public ObservableCollection<double> achsabstaende_sx;
        public ObservableCollection<double> achsabstaende_sy;
        public bool ankerPosMittigChecked;
        public double rand_lxNegText_120;
        public double rand_lyPosText_121;
        public bool dfUserChecked;
        /// <summary>
        /// A double used as a flag. A negative value turns the dfl option off, and 0 or any
        /// positive value turns it on.
        /// </summary>
        public double dflUserChecked_128;
        /// <summary>
        /// Any nonzero value switches the user-diameter option on. The value is copied into the
        /// text field either way.
        /// </summary>
        public double dfTextUser_127;
        public double dflTextUser_129;
        /// <summary>
        /// The only gap flag that ladeMVM reads. The filled, not-filled and plain GapFilled
        /// properties are all derived from it.
        /// </summary>
        public bool gapFilled_160;
        public bool gapRecChecked;
        public bool gapFilledChecked;
        public bool gapNotFilledChecked;
        public bool metallChecked;
        public bool nichtmetallChecked;
        /// <summary>
        /// 0 selects metal and attachment type entry 0. Any other value selects non-metal and entry
        /// 1.
        /// </summary>
        public int matAnbauteil_176;
        /// <summary>
        /// One-based. ladeMVM subtracts 1 before indexing, so the value must be at least 1: a saved
        /// 0 asks ElementAt for -1, which throws ArgumentOutOfRangeException.
        /// </summary>
        public int selectedSeismLeistungskatID_136;
        /// <summary>
        /// A negative value selects entry 1. Zero or any positive value selects entry 0.
        /// </summary>
        public int selectedSeismVerschiebungID_137;
        public double deltaNtext_138;
        public double deltaVtext_139;
        /// <summary>
        /// 0 selects entry 2, and any other n selects entry n - 1. A saved 3 therefore also lands
        /// on entry 2.
        /// </summary>
        public int selectedFwsId_38;
        public int selectedBrandEinseitigID;
        public double exzentricXText_123;
        public double exzentricYText_124;
        public bool years100ButtonChecked;
        public int selectedRedundantLimitID;
        public int userAnzahln1Text;
        public double userFedlimText;
        /// <summary>
        /// Old stand-off position. ladeMVM swaps 2 and 3 and maps 5 to 0 before indexing the metal
        /// or non-metal list.
        /// </summary>
        public int abstandsmontageSelectedItemId_111;
        public bool bedingung6223Checked_177;
        public double moertelFestigkeitText_178;
        public double abstandEText_20;
        public double alphaText_23;
        public int selectedEinwirkungenID;
        /// <summary>
        /// Components of the normal load case. It is added only when at least one of the six is
        /// nonzero, and it uses alphasus_166.
        /// </summary>
        public double nzd_39;
        public double vxd_40;
        public double vyd_41;
        public double mxd_42;
        public double myd_43;
        public double mzd_44;
        public double alphasus_166;
        /// <summary>
        /// Seismic load case components. It is added under the same nonzero rule as the normal
        /// case, with alphasus_170.
        /// </summary>
        public double nzdeq_130;
        public double vxdeq_131;
        public double vydeq_132;
        public double mxdeq_133;
        public double mydeq_134;
        public double mzdeq_135;
        public double alphasus_170;
        /// <summary>
        /// Fire load case components. Unlike the other two cases, this one is added unless nzd_113
        /// is NaN, so an all-zero fire set is still added.
        /// </summary>
        public double nzd_113;
        public double vxd_114;
        public double vyd_115;
        public double mxd_116;
        public double myd_117;
        public double mzd_118; 
        #endregion

        //--------------

        public void ladeMVM()
        {
            // Raised before any view-model property is touched. Both error returns and the normal
            // end lower it again.
            mvm.LadevorgangAktiv = true;
            // Header values are applied before any compatibility check, so they remain set even
            // when the load aborts below.
            mvm.Projektnr = projektnr_3;
            mvm.Bauvorhaben = bauvorhaben_4;
            mvm.Bemerkung = bemerkung_5;
            mvm.IngBuero = ingBuero_6;
            mvm.Bearbeiter = bearbeiter_7;
            mvm.Position = position_8;

            // Only method IDs 0 and 1 are accepted. Anything higher aborts the load with error
            // #165 before any product, concrete or load value is applied, so the project header
            // fields above are the only ones already taken over.
            if (selectedBemessungsverfahrenID_165 > 1)
            {
                // A negative method ID passes this check and reaches ElementAt in the else branch.
                // Only IDs above 1 show this message.
                CustomMessageBox.CustomMessageBox.Show("Die Datei ist nicht kompatibel.", "Fehler #165", System.Windows.MessageBoxButton.OK);
                // The flag has to be lowered here, because returning skips the final reset at the
                // end of the method.
                mvm.LadevorgangAktiv = false;
                return;
            }
            else
            {
                // The saved method ID is used directly as a position in
                // BemessungsverfahrenDataList, so the order of that list must stay aligned with
                // the old file's numbering.
                ivm.SelectedBemessungsverfahren = AppStatics.BemessungsverfahrenDataList.ElementAt(selectedBemessungsverfahrenID_165);
            }

            // The full anchor list is rebuilt before the old product ID is translated, so that
            // LadeAnkerListe below starts from a complete list.
            new SharedLib.Actions.AlleAnkerListeAction().Execute(null);

            // The stored flag is inverted on load: a saved true clears HefOptimiertChecked and a
            // saved false sets it.
            if (hefOptimiertChecked_35 == true)
            {
                ivm.HefOptimiertChecked = false;
            }
            else
            {
                ivm.HefOptimiertChecked = true;
            }
            // The depth value is applied whether or not the optimised option ends up on.
            ivm.HefText = hefText_36;

            //ankerListe anpassen
            int ankerId = 31000;
            // These two starting values never reach the calls below. Every case assigns both
            // ankerId and listId, and the default case returns.
            int listId = 100;
            // Cases that do not set setToDraw or ankergroesseAusSchubhuelse pass -1 for them. For
            // example, 3000 becomes family 11000, list 100, preset -1 and size -1.
            int setToDraw = -1;
            int ankergroesseAusSchubhuelse = -1;
            int befestigungNahe1RandId = 0;
            // Several old IDs can share one family and differ only in list position. For example,
            // 3000, 3100 and 3200 all load family 11000, with lists 100, 200 and 300.
            switch (ankerID_24)
            {
                case (3000): ankerId = 11000;
                    listId = 100; break;
                case (3100): ankerId = 11000;
                    listId = 200; break;
                case (3200): ankerId = 11000;
                    listId = 300; break;
                case (13000): ankerId = 11000;
                    listId = 500; break;
                case (13100): ankerId = 11000;
                    listId = 600; break;
                case (42000): ankerId = 42000;
                    listId = 100; break;
                case (10000): ankerId = 42000;
                    listId = 500; break;
                case (43000): ankerId = 42000;
                    listId = 600; break;
                case (42100): ankerId = 45000;
                    listId = 100; break;
                case (10100): ankerId = 45000;
                    listId = 500; break;
                case (43100): ankerId = 45000;
                    listId = 600; break;
                case (17100): ankerId = 61000;
                    listId = 100; break;
                case (17200): ankerId = 62000;
                    listId = 100; break;
                case (17300): ankerId = 63000;
                    listId = 100; break;
                case (17400): ankerId = 61000;
                    listId = 500; break;
                case (17500): ankerId = 62000;
                    listId = 500; break;
                case (17600): ankerId = 63000;
                    listId = 500; break;
                case (19000): ankerId = 31000;
                    listId = 100; break;
                case (22000): ankerId = 31000;
                    listId = 500; break;
                case (25000): ankerId = 31000;
                    listId = 600; break;
                // For these families, old IDs that differ only in size map to the same family and
                // list, and setToDraw picks the size. For example, 31000 and 32000 both give
                // family 131000 with list 100 but presets 580 and 880.
                case (31000): ankerId = 131000;
                    listId = 100;
                    setToDraw = 580; break;
                case (32000): ankerId = 131000;
                    listId = 100;
                    setToDraw = 880; break;
                case (33000): ankerId = 131000;
                    listId = 500;
                    setToDraw = 70; break;
                case (34000): ankerId = 131000;
                    listId = 600;
                    setToDraw = 70; break;
                case (37000): ankerId = 91000;
                    listId = 100; break;
                case (38000): ankerId = 91000;
                    listId = 500; break;
                case (39000): ankerId = 91000;
                    listId = 600; break;
                case (48000): ankerId = 92000;
                    listId = 100; break;
                case (49000): ankerId = 92000;
                    listId = 500; break;
                case (50000): ankerId = 92000;
                    listId = 600; break;
                case (66000): ankerId = 111000;
                    listId = 100;
                    setToDraw = 460; break;
                case (66700): ankerId = 111000;
                    listId = 100;
                    setToDraw = 480; break;
                case (66100): ankerId = 111000;
                    listId = 100;
                    setToDraw = 580; break;
                case (66200): ankerId = 111000;
                    listId = 100;
                    setToDraw = 880; break;
                case (66300): ankerId = 111000;
                    listId = 500;
                    setToDraw = 70; break;
                case (66400): ankerId = 111000;
                    listId = 600;
                    setToDraw = 70; break;
                case (66500): ankerId = 113000;
                    // List position 1000 occurs only for families 113000 and 103000, and there
                    // only with presets 108 or 115.
                    listId = 1000;
                    setToDraw = 108; break;
                case (66600): ankerId = 113000;
                    listId = 1000;
                    setToDraw = 115; break;
                case (74100): ankerId = 112000;
                    listId = 100;
                    setToDraw = 580; break;
                case (74200): ankerId = 112000;
                    listId = 100;
                    setToDraw = 880; break;
                case (74300): ankerId = 112000;
                    listId = 500;
                    setToDraw = 70; break;
                case (74400): ankerId = 112000;
                    listId = 500;
                    setToDraw = 70; break;
                // Shear-sleeve products put the size in ankergroesseAusSchubhuelse instead of
                // setToDraw. For example, 92100 becomes family 81000, list 100, size 3.
                case (91100): ankerId = 81000;
                    listId = 100;
                    ankergroesseAusSchubhuelse = 1; break;
                case (91200): ankerId = 82000;
                    listId = 500;
                    ankergroesseAusSchubhuelse = 1; break;
                case (92100): ankerId = 81000;
                    listId = 100;
                    ankergroesseAusSchubhuelse = 3; break;
                case (92200): ankerId = 82000;
                    listId = 500;
                    ankergroesseAusSchubhuelse = 3; break;
                case (93100): ankerId = 81000;
                    listId = 100;
                    ankergroesseAusSchubhuelse = 4; break;
                case (93200): ankerId = 82000;
                    listId = 500;
                    ankergroesseAusSchubhuelse = 4; break;
                case (95100): ankerId = 81000;
                    listId = 100;
                    ankergroesseAusSchubhuelse = 7; break;
                case (94100): ankerId = 81000;
                    listId = 100;
                    ankergroesseAusSchubhuelse = 6; break;
                case (71100): ankerId = 101000;
                    listId = 100;
                    setToDraw = 460; break;
                case (71200): ankerId = 101000;
                    listId = 100;
                    setToDraw = 480; break;
                case (71300): ankerId = 101000;
                    listId = 100;
                    setToDraw = 580; break;
                case (71400): ankerId = 101000;
                    listId = 100;
                    setToDraw = 580; break;
                case (71500): ankerId = 101000;
                    listId = 100;
                    setToDraw = 880; break;
                case (71600): ankerId = 101000;
                    listId = 500;
                    setToDraw = 70; break;
                case (71700): ankerId = 101000;
                    listId = 600;
                    setToDraw = 70; break;
                case (71800): ankerId = 103000;
                    listId = 1000;
                    setToDraw = 108; break;
                case (71900): ankerId = 103000;
                    listId = 1000;
                    setToDraw = 115; break;
                // Two old IDs, one from each pair of ranges, fall through to the same current
                // product and preset.
                case (72100):
                case (80100): ankerId = 102000;
                    listId = 100;
                    setToDraw = 580; break;
                case (72200):
                case (80200): ankerId = 102000;
                    listId = 100;
                    setToDraw = 880; break;
                case (72300):
                case (80300): ankerId = 102000;
                    listId = 500;
                    setToDraw = 70; break;
                case (72400):
                case (80400): ankerId = 102000;
                    listId = 500;
                    setToDraw = 70; break;
                // 97100, 97200 and 97300 load family 21000 with lists 100, 500 and 600 and no
                // preset, the same pattern as 19000, 22000 and 25000 for family 31000.
                case (97100): ankerId = 21000;
                    listId = 100; break;
                case (97200): ankerId = 21000;
                    listId = 500; break;
                case (97300): ankerId = 21000;
                    listId = 600; break;
                case (104100): ankerId = 141000;
                    listId = 100;
                    setToDraw = 580; break;
                case (104200): ankerId = 141000;
                    listId = 100;
                    setToDraw = 880; break;
                case (104400): ankerId = 141000;
                    listId = 500;
                    setToDraw = 70; break;
                case (104500): ankerId = 141000;
                    listId = 600;
                    setToDraw = 70; break;
                // An unknown product ID ends the load with error #24. The concrete, edge, plate
                // and load values after this switch are then left as they were before the load.
                default:
                    CustomMessageBox.CustomMessageBox.Show("Die Datei ist nicht kompatibel.", "Fehler #24", System.Windows.MessageBoxButton.OK);
                    mvm.LadevorgangAktiv = false;
                    return;
            }

            // The family list has to be loaded before the selection is made, because the selection
            // indexes into that list by listId.
            new SharedLib.Actions.AnkerListeAction().LadeAnkerListe(ankerId);
            // befestigungNahe1RandId is always 0 in this method, and the last argument is always
            // 0.
            new SharedLib.Actions.AnkerAuswahlAction().LadeAnkerAuswahl(listId, setToDraw, ankergroesseAusSchubhuelse, befestigungNahe1RandId, 0);

            //Betonzustand
            if (selectedBetonzustand_27 == 0)
            {
                // The old format encodes the concrete state the other way round. A saved 0 selects
                // entry 1, and any other value selects entry 0.
                ivm.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(1);
            }
            else
            {
                ivm.SelectedBetonZustand = AppStatics.BetonZustandDataList.ElementAt(0);
            }

            //Betonfestigkeit
            switch (selectedBetonfestigkeit_163)
            {
                case (12):
                    // Strength 12 takes entry 0 and 20 takes entry 2, so no saved number selects
                    // entry 1.
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(0);
                    break;
                case (20):
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(2);
                    break;
                case (25):
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(3);
                    break;
                case (30):
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(4);
                    break;
                case (35):
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(5);
                    break;
                case (40):
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(6);
                    break;
                case (45):
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(7);
                    break;
                case (50):
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(8);
                    break;
                // Any unlisted strength selects the last entry, index 9, and copies the raw saved
                // number into the fck text box as a user value. For example, a saved 55 gives
                // entry 9 with fck 55.
                default:
                    ivm.SelectedBetonfestigkeit = AppStatics.BetonfestigkeitDatalist.ElementAt(9);
                    ivm.FckTextboxText = selectedBetonfestigkeit_163;
                    break;
            }

            /////////////////

            //Raender
            ivm.AnzahlRaender = anzahlRaender_19;
            // The count is written before the "all edges" flag is decided, so both are in place
            // when the randAlle action runs.
            if (anzahlRaender_19 == 4)
            {
                ivm.RandAlleChecked = true;
            }
            else
            {
                ivm.RandAlleChecked = false;
            }
            // randAlle runs with the flag just set and before the four single-edge flags are
            // cleared below, so it does not see them.
            new SharedLib.Actions.RaenderAction().Execute("randAlle");

            // All four flags are cleared first, so edges from a previously loaded project do not
            // survive. Each is set again only when its distance is positive.
            ivm.RandLinksChecked = false;
            ivm.RandRechtsChecked = false;
            ivm.RandObenChecked = false;
            ivm.RandUntenChecked = false;

            // A distance of 0 or less means that edge is not present. The field is then set to 200
            // so the text box still holds a usable value while its checkbox stays off.
            if (randCxMinusText_14 > 0.0)
            {
                ivm.RandLinksChecked = true;
            }
            else { randCxMinusText_14 = 200; }

            // Example: a saved right-edge distance of -1 leaves RandRechtsChecked false, and
            // RandCxPlusText receives 200.
            if (randCxPlusText_15 > 0.0)
            {
                ivm.RandRechtsChecked = true;
            }
            else { randCxPlusText_15 = 200; }

            if (randCyPlusText_16 > 0.0)
            {
                ivm.RandObenChecked = true;
            }
            else { randCyPlusText_16 = 200; }

            if (randCyMinusText_17 > 0.0)
            {
                ivm.RandUntenChecked = true;
            }
            else { randCyMinusText_17 = 200; }

            // The distances are written before the per-edge actions run, so each action works with
            // the loaded or defaulted value.
            ivm.RandCxMinusText = randCxMinusText_14;
            ivm.RandCxPlusText = randCxPlusText_15;
            ivm.RandCyPlusText = randCyPlusText_16;
            ivm.RandCyMinusText = randCyMinusText_17;

            // Each edge action is run once, after all flags and distances are in place. Running
            // them earlier would use the cleared flags.
            new SharedLib.Actions.RaenderAction().Execute("randLinks");
            new SharedLib.Actions.RaenderAction().Execute("randRechts");
            new SharedLib.Actions.RaenderAction().Execute("randOben");
            new SharedLib.Actions.RaenderAction().Execute("randUnten");

            //Dicke
            ivm.DickehText = dickehText_26;
            //Temperatur
            ivm.LangzeitText = langzeitText_33;
            ivm.KurzzeitText = kurzzeitText_34;

            //SelectedBohrverfahren
            if (selectedBohrverfahren_32 == 1)
            {
                // Example: a saved 2 selects entry 1, and a saved 0 or 3 selects entry 0.
                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(2);
            }
            else if (selectedBohrverfahren_32 == 2)
            {
                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(1);
            }
            else
            {
                ivm.SelectedBohrverfahren = AppStatics.BohrverfahrenDataList.ElementAt(0);
            }

            //SelectedBohrlochart
            ivm.SelectedBohrlochart = AppStatics.BohrlochartDataList.ElementAt(selectedBohrlochart_31);

            //SelectedSpaltbewehrung
            if (selectedSpaltbewehrung_180 == 1)
            {
                // Example: a saved 0 selects entry 1, the same as any value other than 1.
                ivm.SelectedSpaltbewehrung = AppStatics.SpaltbewehrungDataList.ElementAt(0);
            }
            else
            {
                ivm.SelectedSpaltbewehrung = AppStatics.SpaltbewehrungDataList.ElementAt(1);
            }

            //SelectedRandbewehrung
            ivm.SelectedRandbewehrung = AppStatics.RandbewehrungDataList.ElementAt(selectedRandbewehrung_28);

            //SelectedFlaechenbewehrung
            if (selectedFlaechenbewehrung_29 == 1)
            {
                // Example: a saved 1 selects entry 0, and a saved 0 or 2 selects entry 1.
                ivm.SelectedFlaechenbewehrung = AppStatics.FlaechenbewehrungDataList.ElementAt(0);
            }
            else
            {
                ivm.SelectedFlaechenbewehrung = AppStatics.FlaechenbewehrungDataList.ElementAt(1);
            }

            //Betondeckung
            ivm.BetondeckungText = betondeckungText_179;

            //Ankerplattenform und Ankergruppe
            int ankerplattenform = 10000;
            // Both defaults are overwritten in every case, including default, so they only
            // document the fallback pair 11101 and 10000.
            int ankergruppe = 11101;
            switch (selectedAnkergruppeId_18)
            {
                // Positions 0 to 37 use plate shape 10000 with the full set of groups. Positions
                // 38 to 47 reuse the first ten group codes, up to 13102, plus 14101 on shape
                // 20000. Position 48 is group 11101 on shape 30000.
                case (0): ankergruppe = 11101;
                    ankerplattenform = 10000; break;
                case (1): ankergruppe = 12101;
                    ankerplattenform = 10000; break;
                case (2): ankergruppe = 12102;
                    ankerplattenform = 10000; break;
                case (3): ankergruppe = 12211;
                    ankerplattenform = 10000; break;
                case (4): ankergruppe = 12212;
                    ankerplattenform = 10000; break;
                case (5): ankergruppe = 12213;
                    ankerplattenform = 10000; break;
                case (6): ankergruppe = 12214;
                    ankerplattenform = 10000; break;
                case (7): ankergruppe = 13101;
                    ankerplattenform = 10000; break;
                case (8): ankergruppe = 13102;
                    ankerplattenform = 10000; break;
                case (9): ankergruppe = 13211;
                    ankerplattenform = 10000; break;
                case (10): ankergruppe = 13212;
                    ankerplattenform = 10000; break;
                case (11): ankergruppe = 13213;
                    ankerplattenform = 10000; break;
                case (12): ankergruppe = 13214;
                    ankerplattenform = 10000; break;
                case (13): ankergruppe = 13321;
                    ankerplattenform = 10000; break;
                case (14): ankergruppe = 13322;
                    ankerplattenform = 10000; break;
                case (15): ankergruppe = 13323;
                    ankerplattenform = 10000; break;
                case (16): ankergruppe = 13324;
                    ankerplattenform = 10000; break;
                case (17): ankergruppe = 13421;
                    ankerplattenform = 10000; break;
                case (18): ankergruppe = 13422;
                    ankerplattenform = 10000; break;
                case (19): ankergruppe = 14101;
                    ankerplattenform = 10000; break;
                case (20): ankergruppe = 14221;
                    ankerplattenform = 10000; break;
                case (21): ankergruppe = 14222;
                    ankerplattenform = 10000; break;
                case (22): ankergruppe = 14223;
                    ankerplattenform = 10000; break;
                case (23): ankergruppe = 14224;
                    ankerplattenform = 10000; break;
                case (24): ankergruppe = 16101;
                    ankerplattenform = 10000; break;
                case (25): ankergruppe = 16102;
                    ankerplattenform = 10000; break;
                case (26): ankergruppe = 16221;
                    ankerplattenform = 10000; break;
                case (27): ankergruppe = 16222;
                    ankerplattenform = 10000; break;
                case (28): ankergruppe = 16223;
                    ankerplattenform = 10000; break;
                case (29): ankergruppe = 16224;
                    ankerplattenform = 10000; break;
                case (30): ankergruppe = 16332;
                    ankerplattenform = 10000; break;
                case (31): ankergruppe = 16333;
                    ankerplattenform = 10000; break;
                case (32): ankergruppe = 16334;
                    ankerplattenform = 10000; break;
                case (33): ankergruppe = 16331;
                    ankerplattenform = 10000; break;
                case (34): ankergruppe = 16441;
                    ankerplattenform = 10000; break;
                case (35): ankergruppe = 16442;
                    ankerplattenform = 10000; break;
                case (36): ankergruppe = 16443;
                    ankerplattenform = 10000; break;
                case (37): ankergruppe = 16444;
                    ankerplattenform = 10000; break;
                case (38): ankergruppe = 11101;
                    ankerplattenform = 20000; break;
                case (39): ankergruppe = 12101;
                    ankerplattenform = 20000; break;
                case (40): ankergruppe = 12102;
                    ankerplattenform = 20000; break;
                case (41): ankergruppe = 12211;
                    ankerplattenform = 20000; break;
                case (42): ankergruppe = 12212;
                    ankerplattenform = 20000; break;
                case (43): ankergruppe = 12213;
                    ankerplattenform = 20000; break;
                case (44): ankergruppe = 12214;
                    ankerplattenform = 20000; break;
                case (45): ankergruppe = 13101;
                    ankerplattenform = 20000; break;
                case (46): ankergruppe = 13102;
                    ankerplattenform = 20000; break;
                case (47): ankergruppe = 14101;
                    ankerplattenform = 20000; break;
                case (48): ankergruppe = 11101;
                    ankerplattenform = 30000; break;
                default: ankergruppe = 11101;
                    ankerplattenform = 10000; break;
            }
            // The plate shape is applied before the group, because the group is chosen within the
            // selected shape.
            new SharedLib.Actions.AnkerplattenformAction().Execute(ankerplattenform);
            new SharedLib.Actions.AnkerGruppenAction().Execute(ankergruppe);

            //Dimensionen
            ivm.DimxText = dimxText_9;
            // The dimensions are written after the plate shape and group actions have run.
            ivm.DimyText = dimyText_10;
            // A saved thickness of exactly 0 is replaced by 10.
            if (dimtText_21.Equals(0))
            {
                // Equals compares the double with 0 as a number here, so only a zero thickness is
                // replaced.
                ivm.DimtText = 10;
            }
            else
            {
                ivm.DimtText = dimtText_21;
            }

            //Achsabstaende zu SelectedAnkerplattenform und SelectedAnkergruppe
            ivm.Achsabstaende_sx.Clear();
            // The list begins with a 0 entry, and the saved spacings are appended only when
            // positive. sx1 = 150 with sx2 = 0 gives [0, 150], while sx1 = 0 with sx2 = 100 gives
            // only [0].
            ivm.Achsabstaende_sx.Add(0);
            if (sx1_11 > 0)
            {
                ivm.Achsabstaende_sx.Add(sx1_11);
                if (sx2_126 > 0)
                {
                    ivm.Achsabstaende_sx.Add(sx2_126);
                }

            }
            // Built the same way as the x list. sy1 = 200 with sy2 = 300 gives [0, 200, 300].
            ivm.Achsabstaende_sy.Clear();
            ivm.Achsabstaende_sy.Add(0);
            if (sy1_12 > 0)
            {
                ivm.Achsabstaende_sy.Add(sy1_12);
                if (sy2_13 > 0)
                {
                    ivm.Achsabstaende_sy.Add(sy2_13);
                }
            }

            // Edge offsets from the plate are copied as saved, with no default for zero or
            // negative values.
            ivm.Rand_lxNegText = rand_lxNegText_120;

            ivm.Rand_lyPosText = rand_lyPosText_121;

            // The user-diameter option is derived from a nonzero diameter value, and the saved
            // dfUserChecked flag is not used. The "waehlbar" option is always its opposite.
            if (dfTextUser_127 != 0)
            {
                ivm.DfUserChecked = true;
            }
            else
            {
                ivm.DfUserChecked = false;
            }

            ivm.DfWaehlbarChecked = !ivm.DfUserChecked;

            // The dfl option is read from a double field. Only a negative value turns it off, so 0
            // counts as on.
            if (dflUserChecked_128 < 0.0)
            {
                ivm.DflUserChecked = false;
            }
            else
            {
                ivm.DflUserChecked = true;
            }

            // Both user values are written even when the matching option was switched off above.
            ivm.User_dfText = dfTextUser_127;
            ivm.User_dflText = dflTextUser_129;
            // The old format keeps only one gap flag. "Recommended" is always cleared, and filled
            // and not filled are set as opposites.
            ivm.GapRecChecked = false;
            ivm.GapFilledChecked = gapFilled_160;
            ivm.GapNotFilledChecked = !gapFilled_160;
            // GapFilled mirrors the saved flag, matching GapFilledChecked.
            ivm.GapFilled = gapFilled_160;

            //SelectedMatAnbauteil
            if (matAnbauteil_176 == 0)
            {
                // The metal flag and the attachment type are set together so that they stay
                // consistent. The stand-off list chosen further down depends on MetallChecked.
                ivm.MetallChecked = true;
                ivm.NichtmetallChecked = false;
                ivm.SelectedTypAnbauteil = AppStatics.AnbauteilDataList.ElementAt(0);
            }
            else
            {
                ivm.MetallChecked = false;
                ivm.NichtmetallChecked = true;
                ivm.SelectedTypAnbauteil = AppStatics.AnbauteilDataList.ElementAt(1);
            }
            // Runs after both material flags and the attachment type are set, so it works with the
            // loaded material.
            new SharedLib.Actions.AbstandsmontageAction().Execute("Material");

            //SeismLeistungskategorie
            ivm.SelectedSeismLeistungskat = AppStatics.SeismLeistungskatDataList.ElementAt((selectedSeismLeistungskatID_136 - 1));

            //SeismVerschiebung
            if (selectedSeismVerschiebungID_137 < 0)
            {
                // Example: a saved -1 selects entry 1, and a saved 0 or 2 selects entry 0.
                ivm.SelectedSeismVerschiebung = AppStatics.SeismVerschiebungDataList.ElementAt(1);
            }
            else
            {
                ivm.SelectedSeismVerschiebung = AppStatics.SeismVerschiebungDataList.ElementAt(0);
            }

            // Seismic displacement limits are copied whichever displacement entry was chosen.
            ivm.DeltaNText = deltaNtext_138;
            ivm.DeltaVText = deltaVtext_139;

            //FWS
            if (selectedFwsId_38 == 0)
            {
                // Example: a saved 1 selects entry 0, and both a saved 0 and a saved 3 select
                // entry 2.
                ivm.SelectedFws = AppStatics.FwsDataList.ElementAt(2);
            }
            else
            {
                ivm.SelectedFws = AppStatics.FwsDataList.ElementAt(selectedFwsId_38 - 1);
            }

            // The values below have no source in the old format and are set to fixed defaults:
            // one-sided fire is entry 0, the 50-year option is on, n1 is 4 and Fed,lim is 3. The
            // saved fields for these are not read.
            ivm.SelectedBrandEinseitig = AppStatics.BrandEinseitigDataList.ElementAt(0);

            // Eccentricities are the saved values that sit between the fixed defaults here. They
            // are copied unchanged.
            ivm.ExzentricXText = exzentricXText_123;
            ivm.ExzentricYText = exzentricYText_124;

            ivm.Years100ButtonChecked = false;
            ivm.Years50ButtonChecked = true;

            // The redundancy limit is the first entry of its list, as for a new input.
            ivm.SelectedRedundantLimit = AppStatics.RedundanteLimitsDataList.ElementAt(0);

            ivm.UserAnzahln1Text = 4;
            ivm.UserFedlimText = 3;

            // The old stand-off IDs 2 and 3 are swapped, and 5 maps to 0. All other IDs are used
            // as they are. The result indexes the metal or non-metal list, depending on the
            // material chosen above.
            int tempVal = abstandsmontageSelectedItemId_111;
            // Example: a saved 2 becomes 3, 3 becomes 2, 5 becomes 0, and 4 stays 4.
            if (abstandsmontageSelectedItemId_111 == 2)
            {
                tempVal = 3;
            }
            if (abstandsmontageSelectedItemId_111 == 3)
            {
                tempVal = 2;
            }
            if (abstandsmontageSelectedItemId_111 == 5)
            {
                tempVal = 0;
            }
            // The index goes into one of the two lists held on the main view model. Which one
            // depends on the material flag set earlier in this method.
            if (ivm.MetallChecked == true)
            {
                ivm.AbstandsmontageSelectedItem = mvm.AbstandsmontageDataList.ElementAt(tempVal);
            }
            else
            {
                ivm.AbstandsmontageSelectedItem = mvm.AbstandsmontageNichtmetallDataList.ElementAt(tempVal);
            }

            // Both list-specific selections get the same item, whichever list it came from.
            ivm.AbstandsmontageDataListSelectedItem = ivm.AbstandsmontageSelectedItem;
            ivm.AbstandsmontageNichtmetallDataListSelectedItem = ivm.AbstandsmontageSelectedItem;

            //Bedingung6223
            ivm.Bedingung6223Checked = bedingung6223Checked_177;
            ivm.MoertelFestigkeitText = moertelFestigkeitText_178;

            //Abstand e
            ivm.AbstandEText = abstandEText_20;
            ivm.AlphaText = alphaText_23;

            //Einwirkungen 1
            ivm.EinwirkungenListe.Clear();
            // The ID counter is reset after the list is emptied and before any Einwirkungen object
            // is built below.
            Einwirkungen.resetIDs();
            // A normal load case is only added when at least one of its six components is nonzero.
            // An all-zero set is skipped.
            if (!nzd_39.Equals(0) || !vxd_40.Equals(0)
                || !vyd_41.Equals(0) || !mxd_42.Equals(0)
                || !myd_43.Equals(0) || !mzd_44.Equals(0))
            {
                // The normal case is built with type 0 and name "1" and uses alphasus_166.
                ivm.EinwirkungenListe.Add(new Einwirkungen(nzd_39, vxd_40, vyd_41, mxd_42, myd_43, mzd_44, alphasus_166, 0, "1"));
            }

            //Einwirkungen Erdbeben
            if (!nzdeq_130.Equals(0) || !vxdeq_131.Equals(0)
                || !vydeq_132.Equals(0) || !mxdeq_133.Equals(0)
                || !mydeq_134.Equals(0) || !mzdeq_135.Equals(0))
            {
                // The seismic case is built with type 1 and name "2" and uses alphasus_170.
                ivm.EinwirkungenListe.Add(new Einwirkungen(nzdeq_130, vxdeq_131, vydeq_132, mxdeq_133, mydeq_134, mzdeq_135, alphasus_170, 1, "2"));
            }

            //Einwirkungen Brand
            if (!nzd_113.Equals(double.NaN))
            {
                // double.Equals treats NaN as equal to NaN, so this adds the fire case for every
                // nzd_113 except NaN. Its alpha is fixed at 0.5, with type 2 and name "3".
                ivm.EinwirkungenListe.Add(new Einwirkungen(nzd_113, vxd_114, vyd_115, mxd_116, myd_117, mzd_118, 0.5, 2, "3"));
            }

            // The fallback is reached only when both the normal and the seismic sets are all zero
            // and nzd_113 is NaN.
            if (ivm.EinwirkungenListe.Count == 0)
            {
                // The fallback case uses the constructor without a name, with all components 0,
                // alpha 0.5 and type 0.
                ivm.EinwirkungenListe.Add(new Einwirkungen(0, 0, 0, 0, 0, 0, 0.5, 0));
            }

            // The first case in the list becomes the selected one, so the normal case wins when it
            // was added.
            ivm.SelectedEinwirkungen = ivm.EinwirkungenListe.First();

            //Zum Abschluss des Dateiladevorganges muss der LadevorgangAktiv - Bool in der MVM auf "false" gesetzt werden.
            mvm.LadevorgangAktiv = false;
            // The anchorage-depth action runs after the load flag is lowered, so it runs on the
            // fully loaded input values.
            new SharedLib.Actions.VerankerungstiefeAction().Execute(null);
            // Scrolls the main window's list to its current selection and gives the list focus,
            // then forces a layout pass on the application main window.
            sharedMainWindow.mainWindow.lv.ScrollIntoView(sharedMainWindow.mainWindow.lv.SelectedItem);
            sharedMainWindow.mainWindow.lv.Focus();

            System.Windows.Application.Current.MainWindow.UpdateLayout();
        }
    }
}
