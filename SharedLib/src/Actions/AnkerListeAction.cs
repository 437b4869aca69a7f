/*
 * Rebuilds the input view model's anchor list by filtering the global AppStatics.AnkerListe
 * against its checkbox flags, then tries to keep the previously selected anchor and steel grade.
 * Type checkboxes act as OR within each group (anchoring kind, mounting, thread, head), and the
 * groups are chained as AND. Each property checkbox only narrows the list when it is ticked.
 * LadeAnkerListe sets the anchor id to keep and then runs the same filter. If that anchor no
 * longer passes, the first passing anchor is selected, or the last anchor of the full list when
 * none pass, and VerankerungstiefeAction follows unless the first anchor's grades contain the
 * remembered one.
 */
using SharedLib.Backend;
using SharedLib.Statics;
using System;
using System.Linq;
using System.Windows.Input;

namespace SharedLib.Actions
{
    public class AnkerListeAction : ICommand
    {
        /// <summary>
        /// The add and remove accessors discard handlers, so the event is never raised; with
        /// CanExecute always returning true, the command stays enabled.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Remembered anchor id and steel grade id, kept between calls on the same instance; -1
        /// means nothing has been remembered yet.
        /// </summary>
        public int alteAnkerid = -1;
        /// <summary>
        /// A value of 0 makes the grade search below adopt the id of the first grade of the newly
        /// chosen anchor.
        /// </summary>
        public int alteStahlsorte = -1;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// While LadevorgangAktiv is true, the current selection does not overwrite this id, so the
        /// given anchor is the one sought in the rebuilt list.
        /// </summary>
        public void LadeAnkerListe(int ankerId)
        {
            alteAnkerid = ankerId;
            Execute(null);
        }

        public void Execute(object parameter)
        {
            bool chemischChecked = sharedMainWindow.mainViewModel.InputViewModel.ChemieAnkerListe;
            bool mechanischChecked = sharedMainWindow.mainViewModel.InputViewModel.MechanischeAnkerListe;
            bool vorsteckmontageChecked = sharedMainWindow.mainViewModel.InputViewModel.VorsteckAnkerListe;
            bool durchsteckmontageChecked = sharedMainWindow.mainViewModel.InputViewModel.DurchsteckAnkerListe;
            bool aussenGewindeChecked = sharedMainWindow.mainViewModel.InputViewModel.AussenGewindeAnkerListe;
            bool innenGewindeChecked = sharedMainWindow.mainViewModel.InputViewModel.InnenGewindeAnkerListe;
            bool ohneGewindeChecked = sharedMainWindow.mainViewModel.InputViewModel.OhneGewindeAnkerListe;
            bool bolzenkopfChecked = sharedMainWindow.mainViewModel.InputViewModel.BolzenkopfAnkerListe;
            bool schraubenkopfChecked = sharedMainWindow.mainViewModel.InputViewModel.SchraubenkopfAnkerListe;
            bool senkkopfChecked = sharedMainWindow.mainViewModel.InputViewModel.SenkkopfAnkerListe;
            bool propGerissenChecked = sharedMainWindow.mainViewModel.InputViewModel.PropGerissenAnkerListe;
            bool propSeismicChecked = sharedMainWindow.mainViewModel.InputViewModel.PropSeismicAnkerListe;
            bool propBrandChecked = sharedMainWindow.mainViewModel.InputViewModel.PropBrandAnkerListe;
            bool propMehrfachChecked = sharedMainWindow.mainViewModel.InputViewModel.PropMehrfachAnkerListe;
            bool propDynamicChecked = sharedMainWindow.mainViewModel.InputViewModel.PropDynamicAnkerListe;
            bool propFibresChecked = sharedMainWindow.mainViewModel.InputViewModel.PropFibresAnkerListe;

            // Only a null parameter, as passed by LadeAnkerListe, updates AlleEigenschaftenListe.
            // It becomes true only when all ten type checkboxes are set; the six property
            // checkboxes are not part of it.
            if (parameter == null)
            {
                if (chemischChecked & mechanischChecked & vorsteckmontageChecked & durchsteckmontageChecked & aussenGewindeChecked & innenGewindeChecked & ohneGewindeChecked & bolzenkopfChecked & schraubenkopfChecked & senkkopfChecked)
                    sharedMainWindow.mainViewModel.InputViewModel.AlleEigenschaftenListe = true;
                else
                    sharedMainWindow.mainViewModel.InputViewModel.AlleEigenschaftenListe = false;
            }

            // Outside a load, the current selection is the one to keep. Its grade is remembered
            // only when one is selected; otherwise the earlier alteStahlsorte stays.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType != null && !sharedMainWindow.mainViewModel.LadevorgangAktiv)
            {
                alteAnkerid = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID;
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial != null)
                    alteStahlsorte = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID;
            }

            // The list is cleared before refilling, so an anchor that fails the filters vanishes
            // from it; the source is enumerated through the copy made by ToList.
            sharedMainWindow.mainViewModel.InputViewModel.AnkerListe.Clear();
            bool ankerTyGefunden = false;
            foreach (AnkerListe ankerData in AppStatics.AnkerListe.ToList())
            {
                bool passt = false;
                // == binds tighter than &, so each test is (property == flag) & flag, which is
                // true only when both the anchor property and its checkbox are set. Example:
                // Chemisch checked, Mechanisch unchecked, and the anchor is only mechanical, so
                // both tests are false and the anchor is dropped.
                if (ankerData.Chemisch == chemischChecked & chemischChecked)
                    passt = true;
                if (ankerData.Mechanisch == mechanischChecked & mechanischChecked)
                    passt = true;

                if (passt)
                {
                    passt = false;

                    // Same OR rule for mounting: the anchor needs at least one mounting kind whose
                    // checkbox is set.
                    if (ankerData.Vorsteckmontage == vorsteckmontageChecked & vorsteckmontageChecked)
                        passt = true;
                    if (ankerData.Durchsteckmontage == durchsteckmontageChecked & durchsteckmontageChecked)
                        passt = true;

                    if (passt)
                    {
                        passt = false;

                        // Thread kinds (outer, inner or none) follow the same rule; one checked
                        // match is enough.
                        if (ankerData.AussenGewinde == aussenGewindeChecked & aussenGewindeChecked)
                            passt = true;
                        if (ankerData.InnenGewinde == innenGewindeChecked & innenGewindeChecked)
                            passt = true;
                        if (ankerData.OhneGewinde == ohneGewindeChecked & ohneGewindeChecked)
                            passt = true;

                        if (passt)
                        {
                            passt = false;

                            // Head kinds follow the same rule; an anchor with none of the checked
                            // head kinds is dropped here.
                            if (ankerData.BolzenKopf == bolzenkopfChecked & bolzenkopfChecked)
                                passt = true;
                            if (ankerData.SchraubenKopf == schraubenkopfChecked & schraubenkopfChecked)
                                passt = true;
                            if (ankerData.SenkKopf == senkkopfChecked & senkkopfChecked)
                                passt = true;

                            if (passt)
                            {
                                passt = false;

                                // Property checkboxes filter the other way round: an unchecked box
                                // lets every anchor through, and a checked box keeps only anchors
                                // that have the property. Example: PropGerissen checked and the
                                // anchor's PropGerissen false means the anchor is dropped; with
                                // the box unchecked it is kept either way.
                                if (!propGerissenChecked || ((ankerData.PropGerissen == propGerissenChecked) & propGerissenChecked))
                                    passt = true;

                                if (passt)
                                {
                                    passt = false;

                                    if (!propSeismicChecked || ((ankerData.PropSeismic == propSeismicChecked) & propSeismicChecked))
                                        passt = true;

                                    if (passt)
                                    {
                                        passt = false;

                                        if (!propBrandChecked || ((ankerData.PropBrand == propBrandChecked) & propBrandChecked))
                                            passt = true;

                                        if (passt)
                                        {
                                            passt = false;

                                            if (!propDynamicChecked || ((ankerData.PropDynamic == propDynamicChecked) & propDynamicChecked))
                                                passt = true;

                                            if (passt)
                                            {
                                                passt = false;

                                                if (!propMehrfachChecked || ((ankerData.PropMehrfach == propMehrfachChecked) & propMehrfachChecked))
                                                    passt = true;
                                                if (passt)
                                                {
                                                    passt = false;

                                                    if (!propFibresChecked || ((ankerData.PropFibres == propFibresChecked) & propFibresChecked))
                                                        passt = true;

                                                    // Anchors flagged InternerAnker are dropped unless
                                                    // AppStatics.intern is set, whatever the other
                                                    // filters gave.
                                                    if (ankerData.InternerAnker && !AppStatics.intern)
                                                    {
                                                        passt = false;
                                                    }

                                                    if (passt)
                                                    {
                                                        // If the remembered anchor passes, it is reselected
                                                        // while the list is being filled, and the selected
                                                        // grade is left as it is.
                                                        if (alteAnkerid == ankerData.AnkerID)
                                                        {
                                                            ankerTyGefunden = true;
                                                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType = ankerData;
                                                        }
                                                        sharedMainWindow.mainViewModel.InputViewModel.AnkerListe.Add(ankerData);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reached only when the remembered anchor did not pass the filters.
            if (!ankerTyGefunden)
            {
                if (sharedMainWindow.mainViewModel.InputViewModel.AnkerListe.Count > 0)
                {
                    int index = -1;
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType = sharedMainWindow.mainViewModel.InputViewModel.AnkerListe.FirstOrDefault();
                    // Searches the first anchor's grades for the remembered grade id. A remembered
                    // 0 takes the id of the first grade visited, which then matches at once. When
                    // a grade matches it is selected, and the method ends without running
                    // VerankerungstiefeAction.
                    foreach (Stahlsorte stahlsorte in sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.StahlSorten)
                    {
                        if (alteStahlsorte == 0)
                            alteStahlsorte = stahlsorte.AnkermaterialID;
                        if (stahlsorte.AnkermaterialID == alteStahlsorte)
                        {
                            index = alteStahlsorte;
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial = stahlsorte;
                            break;
                        }
                    }
                    // No matching grade: the new anchor's first grade is taken, the follow-up
                    // action runs, and the method returns early.
                    if (index < 0)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.StahlSorten.FirstOrDefault();
                        var verankerungstiefeAction = new VerankerungstiefeAction();
                        verankerungstiefeAction.Execute(null);
                        return;
                    }
                }
                else
                {
                    // Nothing passed: the last anchor of the full list is selected, though it is
                    // not added to the shown list, together with its first grade and first
                    // strength. Anchoring depth switches to user-entered before the depth action
                    // runs. Indexing AnchorStahlfestigkeiten[0] requires that grade to have at
                    // least one strength.
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType = AppStatics.AnkerListe.Last();
                    sharedMainWindow.mainViewModel.InputViewModel.AnchorStahlSorten = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.StahlSorten;
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial = sharedMainWindow.mainViewModel.InputViewModel.AnchorStahlSorten.FirstOrDefault();
                    sharedMainWindow.mainViewModel.InputViewModel.AnchorStahlfestigkeiten = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.Stahlfestigkeit;
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength = sharedMainWindow.mainViewModel.InputViewModel.AnchorStahlfestigkeiten[0];
                    sharedMainWindow.mainViewModel.InputViewModel.HefOptimiertChecked = false;
                    sharedMainWindow.mainViewModel.InputViewModel.HefUserChecked = true;
                    var verankerungstiefeAction = new VerankerungstiefeAction();
                    verankerungstiefeAction.Execute(null);
                }
            }
        }
    }
}
