/*
 * Keeps the chained anchor selection in the input view model consistent. Execute gets the name of
 * the selection that changed. It remembers the IDs and the dimension name of the dependent
 * selections, reloads the dependent lists from the new parent, reselects the remembered entries or
 * a per-type default, and sets which of the strength, head-form and rod pickers are visible. The
 * get* lookups search the current lists and fall back to defaults. Every branch shares the main
 * view model's ParameterAnkerAuswahlAction flag, and VerankerungstiefeAction runs only when that
 * flag ends true. LadeAnkerAuswahl seeds the remembered IDs and then replays the chain in order.
 */
using SharedLib.Backend;
using SharedLib.ViewModels;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SharedLib.Actions
{
    /// <summary>
    /// Each instance keeps its own remembered IDs and name, but mvm and the four flagBool fields
    /// are static, so every instance shares them.
    /// </summary>
    public class AnkerAuswahlAction : ICommand
    {
        /// <summary>
        /// Subscriptions are accepted and dropped, so this command never tells bound controls to
        /// query CanExecute again; since CanExecute always returns true, the command is always
        /// enabled.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        private static MainViewModel mvm;
        /// <summary>
        /// Name of the last selected dimension. The branches pass it to getAnkerName so that the
        /// same dimension name is picked again in a freshly loaded Ankerdimensionen list; while it
        /// is null they fall back to getAnkerdimension(0).
        /// </summary>
        public string alteBezeichnung;
        /// <summary>
        /// Each flag records whether its branch found ParameterAnkerAuswahlAction true and took it
        /// over, so that the branch can set it back at the end; flagBool2 serves both the strength
        /// branch and the head-form branch.
        /// </summary>
        private static bool flagBool1;
        private static bool flagBool2;
        private static bool flagBool3;
        private static bool flagBool4;

        //Alte Parameter der Ankerauswahl
        public int alteMaterialID = -1;
        /// <summary>
        /// These IDs start at -1; every branch treats a value of 0 or less as nothing remembered
        /// and picks a default instead of searching for that ID.
        /// </summary>
        public int alteStahlfestigkeitID = -1;
        public int alteKopfformID = -1;
        public int alteAnkerstangenID = -1;
        public int alteAnkerdimensionID = -1;

        /// <summary>
        /// Stores the main view model in the static mvm field, overwriting it for all instances;
        /// the methods below read sharedMainWindow.mainViewModel directly.
        /// </summary>
        public AnkerAuswahlAction()
        {

            mvm = sharedMainWindow.mainViewModel;
        }

        /// <summary>
        /// Replays the chain for stored values: it first writes the given IDs into the remembered
        /// fields, then runs the type, material and (if needed) strength branches, which read those
        /// fields to pick entries from the lists they reload. The remembered fields are only
        /// overwritten from the current selections while LadevorgangAktiv is false.
        /// </summary>
        public void LadeAnkerAuswahl(int stahlsorte, int stahlfestigkeitID, int kopfformID, int ankerdimensionID,
            int ankerstangenID = 0)
        {
            alteMaterialID = stahlsorte;
            alteStahlfestigkeitID = stahlfestigkeitID;
            alteKopfformID = kopfformID;
            alteAnkerdimensionID = ankerdimensionID;
            alteAnkerstangenID = ankerstangenID;

            // The order matters: the type branch loads AnchorStahlSorten and selects the material
            // by alteMaterialID, and only then can the material branch load the strength and
            // head-form lists from that material.
            Execute("SelectedAnchorType");
            Execute("SelectedAnchorMaterial");
            // With a strength ID of 0 or less the strength branch is not replayed, so the rod list
            // and the strength-based dimension list are not reloaded here.
            if (stahlfestigkeitID > 0)
            {
                Execute("SelectedAnchorStrength");
            }
            // The dimension is chosen by ID last, replacing whatever the branches picked by name;
            // an ankerdimensionID of 0 gives the per-type default from the switch in
            // getAnkerdimension.
            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension = getAnkerdimension(alteAnkerdimensionID);
        }

        /// <summary>
        /// The parameter must be the name of a selection property as a string; null returns at
        /// once, and a non-string fails on the cast. The branches are separate if blocks, but a
        /// string can equal only one name, so at most one branch runs before the final check.
        /// </summary>
        public void Execute(object parameter)
        {
            if (parameter == null) return;
            //Materialien und Dimensionen setzen
            if (((string)parameter).Equals("SelectedAnchorType"))
            {

                // Unlike the other branches, this one clears the flag every time and sets it back
                // only when a type is selected; with a null type the flag stays false and
                // VerankerungstiefeAction is not run.
                sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction = false;//Erste wird ausgeschaltet
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType != null)
                {
                    // While LadevorgangAktiv is true these captures are skipped, so IDs seeded by
                    // LadeAnkerAuswahl are not overwritten by selections left over from the
                    // previous anchor.
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial != null && !sharedMainWindow.mainViewModel.LadevorgangAktiv)
                    {
                        alteMaterialID = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID;
                    }

                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null && !sharedMainWindow.mainViewModel.LadevorgangAktiv)
                    {
                        alteStahlfestigkeitID = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID;
                    }

                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform != null && !sharedMainWindow.mainViewModel.LadevorgangAktiv)
                    {
                        alteKopfformID = sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID;
                    }

                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange != null && !sharedMainWindow.mainViewModel.LadevorgangAktiv)
                    {
                        alteAnkerstangenID = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange.AnkerstangeID;
                    }

                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension != null && !sharedMainWindow.mainViewModel.LadevorgangAktiv)
                    {
                        alteAnkerdimensionID = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID;
                    }

                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension != null && !sharedMainWindow.mainViewModel.LadevorgangAktiv)//wird benötigt wenn aus einem Anker in den anderen gewechselt wird. Und bei passendne Durchmesser geladen wird.
                    {
                        alteBezeichnung = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.Name;
                    }

                    // The material list is replaced with the new type's list before any lookup,
                    // because getStahlsorte searches AnchorStahlSorten.
                    sharedMainWindow.mainViewModel.InputViewModel.AnchorStahlSorten =
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.StahlSorten;//Hier kommen belibeig viele Stahlsarten pro AnkerType. Für Gewi und so

                    // For example, alteMaterialID 0 or -1 takes the first material; a positive ID
                    // that the new type lacks also ends up with the first, because getStahlsorte
                    // falls back to it.
                    if (alteMaterialID > 0)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial = getStahlsorte(alteMaterialID);//Hier der Wert der alten Stahlsorte drinnen
                    }
                    else
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial =
                            sharedMainWindow.mainViewModel.InputViewModel.AnchorStahlSorten.FirstOrDefault();// Hier der erste Wert
                    }

                    // The picker to show follows the current selections. With a strength, its
                    // picker is shown and the rod picker only when a rod is selected; with a head
                    // form but no strength, only the head-form picker is shown; with neither, the
                    // dimensions come straight from the material.
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null)
                    {

                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange != null)
                        {
                            sharedMainWindow.mainViewModel.FestigkeitsklasseVisible = Visibility.Visible;
                            sharedMainWindow.mainViewModel.KopfformVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.AnkerstangeVisible = Visibility.Visible;
                        }
                        else
                        {
                            sharedMainWindow.mainViewModel.FestigkeitsklasseVisible = Visibility.Visible;
                            sharedMainWindow.mainViewModel.KopfformVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.AnkerstangeVisible = Visibility.Collapsed;
                        }
                    }
                    else if (sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
                    {
                        sharedMainWindow.mainViewModel.KopfformVisible = Visibility.Visible;
                        sharedMainWindow.mainViewModel.FestigkeitsklasseVisible = Visibility.Collapsed;
                        sharedMainWindow.mainViewModel.AnkerstangeVisible = Visibility.Collapsed;
                    }
                    else
                    {
                        // Without strength or head form the material carries its own dimension
                        // list. Because this list is loaded before the lookup, getAnkerName and
                        // getAnkerdimension search the new material's dimensions.
                        sharedMainWindow.mainViewModel.InputViewModel.Ankerdimensionen =
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkerDimension;

                        // Reselects the dimension with the remembered name, or the per-type
                        // default if the new list has no such name or no name is remembered.
                        if (alteBezeichnung != null)
                        {
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension =
                                getAnkerName(alteBezeichnung);
                        }
                        else
                        {
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension =
                                getAnkerdimension(0);
                        }

                        sharedMainWindow.mainViewModel.FestigkeitsklasseVisible = Visibility.Collapsed;
                        sharedMainWindow.mainViewModel.KopfformVisible = Visibility.Collapsed;
                    }

                    // Setting the flag here makes the final check at the end of Execute run
                    // VerankerungstiefeAction for every non-null type change.
                    sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction = true;
                }
            }
            #region SelectedAnchorMaterial

            if (((string)parameter).Equals("SelectedAnchorMaterial"))
            {
                // Ownership pattern shared by the branches below: if the flag is already false,
                // this call leaves it false and never restores it; if it is true, this call clears
                // it for the duration and sets it back at the end.
                if (!sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction)
                {
                    flagBool1 = false;
                }
                else
                {
                    sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction = false;
                    flagBool1 = true;
                }

                // Without a material there is nothing to derive from, so the dependent strength,
                // head-form and dimension selections are cleared; the lists keep their old
                // contents.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial == null)
                {
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength = null;
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform = null;
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension = null;
                }
                else
                {
                    // Captures the current dependent IDs before the lists are replaced, so the
                    // same entries can be found again in the new material's lists when they exist
                    // there; skipped while loading.
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null && !sharedMainWindow.mainViewModel.LadevorgangAktiv)
                    {
                        alteStahlfestigkeitID = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID;
                    }

                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform != null && !sharedMainWindow.mainViewModel.LadevorgangAktiv)
                    {
                        alteKopfformID = sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID;
                    }

                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange != null && !sharedMainWindow.mainViewModel.LadevorgangAktiv)
                    {
                        alteAnkerstangenID = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange.AnkerstangeID;
                    }

                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension != null && !sharedMainWindow.mainViewModel.LadevorgangAktiv)
                    {
                        alteAnkerdimensionID = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID;
                    }

                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension != null && !sharedMainWindow.mainViewModel.LadevorgangAktiv)//wird benötigt wenn aus einem Anker in den anderen gewechselt wird. Und bei passendem Durchmesser geladen wird.
                    {
                        alteBezeichnung = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.Name;
                    }

                    // The strength list is replaced first so that getStahlfestigkeit searches the
                    // new material's strengths.
                    sharedMainWindow.mainViewModel.InputViewModel.AnchorStahlfestigkeiten =
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.Stahlfestigkeit;

                    // A positive remembered ID that is missing falls through the same defaults as
                    // 0: a strength named "5.8" or "70" depending on the material ID, otherwise
                    // the first entry.
                    if (alteStahlfestigkeitID > 0)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength =
                            getStahlfestigkeit(alteStahlfestigkeitID);
                    }
                    else
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength = getStahlfestigkeit(0);
                    }

                    // Head forms are reloaded from the material in the same way; the default
                    // lookup asks for ID 1, and if no head form has that ID the first one is
                    // taken.
                    sharedMainWindow.mainViewModel.InputViewModel.AnchorKopfformen =
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.Kopfform;

                    if (alteKopfformID > 0)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform = getKopfform(alteKopfformID);
                    }
                    else
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform = getKopfform(1);
                    }

                    //Name von alternativem Ankerbolzen wird alte Bezeichung um eins weitergesetzt wenn in ngane
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension != null)
                    {
                        // Unlike the earlier captures, this one also runs while LadevorgangAktiv
                        // is true, so the remembered name always follows the current dimension
                        // before it is reselected below.
                        alteBezeichnung = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.Name;
                    }

                    // Since getStahlfestigkeit returns null only when AnchorStahlfestigkeiten has
                    // no entries, this branch is taken whenever the new material has at least one
                    // strength.
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null)
                    {
                        // Loads the rod list from the chosen strength, so the rod selection can be
                        // matched against it by getAnkerstange.
                        sharedMainWindow.mainViewModel.InputViewModel.VersionAnkerstange =
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.Ankerstange;

                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange != null)
                        {
                            sharedMainWindow.mainViewModel.FestigkeitsklasseVisible = Visibility.Visible;
                            sharedMainWindow.mainViewModel.KopfformVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.AnkerstangeVisible = Visibility.Visible;
                        }
                        else
                        {
                            sharedMainWindow.mainViewModel.FestigkeitsklasseVisible = Visibility.Visible;
                            sharedMainWindow.mainViewModel.KopfformVisible = Visibility.Collapsed;
                            sharedMainWindow.mainViewModel.AnkerstangeVisible = Visibility.Collapsed;
                        }
                    }
                    else if (sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
                    {
                        sharedMainWindow.mainViewModel.KopfformVisible = Visibility.Visible;
                        sharedMainWindow.mainViewModel.FestigkeitsklasseVisible = Visibility.Collapsed;
                        sharedMainWindow.mainViewModel.AnkerstangeVisible = Visibility.Collapsed;
                    }
                    else
                    {
                        // Materials with neither strength nor head form give their dimensions
                        // directly, and all three extra pickers are hidden.
                        sharedMainWindow.mainViewModel.InputViewModel.Ankerdimensionen =
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkerDimension;

                        if (alteBezeichnung != null)
                        {
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension =
                                getAnkerName(alteBezeichnung);
                        }
                        else
                        {
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension =
                                getAnkerdimension(0);
                        }

                        sharedMainWindow.mainViewModel.FestigkeitsklasseVisible = Visibility.Collapsed;
                        sharedMainWindow.mainViewModel.KopfformVisible = Visibility.Collapsed;
                        sharedMainWindow.mainViewModel.AnkerstangeVisible = Visibility.Collapsed;
                    }
                }

                // Restores the flag only if this call took it over, so the final check runs
                // VerankerungstiefeAction only for a call that found the flag set.
                if (flagBool1)
                {
                    sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction = true;
                }
            }

            #endregion SelectedAnchorMaterial

            #region SelectedAnchorStrength

            if (((string)parameter).Equals("SelectedAnchorStrength"))
            {
                // Same ownership pattern as the material branch, tracked in flagBool2.
                if (!sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction)
                {
                    flagBool2 = false;
                }
                else
                {
                    sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction = false;
                    flagBool2 = true;
                }

                // A cleared strength also clears the rod selection; the rod and dimension lists
                // are left as they are.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength == null)
                {
                    sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange = null;
                }
                else
                {
                    // Remembers the current rod and dimension before the rod list is replaced;
                    // skipped while loading.
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange != null && !sharedMainWindow.mainViewModel.LadevorgangAktiv)
                    {
                        alteAnkerstangenID = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange.AnkerstangeID;
                    }

                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension != null && !sharedMainWindow.mainViewModel.LadevorgangAktiv)
                    {
                        alteAnkerdimensionID = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID;
                    }

                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension != null && !sharedMainWindow.mainViewModel.LadevorgangAktiv)//wird benötigt wenn aus einem Anker in den anderen gewechselt wird. Und bei passendne Durchmesser geladen wird.
                    {
                        alteBezeichnung = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.Name;
                    }

                    // The rod list must be loaded before getAnkerstange runs, because the lookup
                    // and its fallback both read VersionAnkerstange.
                    sharedMainWindow.mainViewModel.InputViewModel.VersionAnkerstange =
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.Ankerstange;

                    // With no remembered rod, getAnkerstange(0) returns the last rod unless one
                    // has ID 0, so a strength with rods always gets a rod selected.
                    if (alteAnkerstangenID > 0)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange = getAnkerstange(alteAnkerstangenID);
                    }
                    else
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange = getAnkerstange(0);
                    }

                    // When a rod is selected, this branch does not load dimensions itself;
                    // otherwise the strength supplies the dimension list and the rod picker is
                    // hidden.
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange != null)
                    {
                        sharedMainWindow.mainViewModel.AnkerstangeVisible = Visibility.Visible;
                    }
                    else
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.Ankerdimensionen =
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.AnkerDimension;

                        if (alteBezeichnung != null)
                        {
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension =
                                getAnkerName(alteBezeichnung);
                        }
                        else
                        {
                            sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension =
                                getAnkerdimension(0);
                        }

                        sharedMainWindow.mainViewModel.AnkerstangeVisible = Visibility.Collapsed;
                    }
                }

                if (flagBool2)
                {
                    sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction = true;
                }
            }

            #endregion SelectedAnchorStrength

            #region SelectedKopfform

            // The head-form branch reuses flagBool2 for the same ownership pattern as the strength
            // branch.
            if (((string)parameter).Equals("SelectedKopfform"))
            {
                if (!sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction)
                {
                    flagBool2 = false;
                }
                else
                {
                    sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction = false;
                    flagBool2 = true;
                }

                // A null head form changes nothing apart from the flag handling.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
                {
                    //Name von alternativem Ankerbolzen wird alte Bezeichung um eins weitergesetzt wenn in ngane
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension != null)
                    {
                        // Captures the current dimension name without checking LadevorgangAktiv,
                        // so the name-based reselection below uses the dimension that is selected
                        // now.
                        alteBezeichnung = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.Name;
                    }

                    // The selected head form supplies the dimension list; the same name is
                    // reselected in it, or the per-type default is used.
                    sharedMainWindow.mainViewModel.InputViewModel.Ankerdimensionen =
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform.AnkerDimension;

                    if (alteBezeichnung != null)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension =
                            getAnkerName(alteBezeichnung);
                    }
                    else
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension =
                            getAnkerdimension(0);
                    }
                }

                if (flagBool2)
                {
                    sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction = true;
                }
            }

            #endregion SelectedKopfform

            #region SelectedAnkerstange

            // Same ownership pattern, tracked in flagBool3.
            if (((string)parameter).Equals("SelectedAnkerstange"))
            {
                if (!sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction)
                {
                    flagBool3 = false;
                }
                else
                {
                    sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction = false;
                    flagBool3 = true;
                }

                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange != null)
                {
                    //Name von alternativem Ankerbolzen wird alte Bezeichung um eins weitergesetzt wenn in ngane
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension != null)
                    {
                        alteBezeichnung = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.Name;
                    }

                    // The selected rod supplies the dimension list; as in the head-form branch,
                    // the dimension is matched by its remembered name first.
                    sharedMainWindow.mainViewModel.InputViewModel.Ankerdimensionen =
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange.AnkerDimension;

                    if (alteBezeichnung != null)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension =
                            getAnkerName(alteBezeichnung);
                    }
                    else
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension =
                            getAnkerdimension(0);
                    }
                }

                if (flagBool3)
                {
                    sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction = true;
                }
            }

            #endregion SelectedAnkerstange

            #region SelectedAnchorDimension

            // A dimension change reloads nothing; it only takes over and restores the flag so that
            // the final check can run VerankerungstiefeAction.
            if (((string)parameter).Equals("SelectedAnchorDimension"))
            {
                if (!sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction)
                {
                    flagBool4 = false;
                }
                else
                {
                    sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction = false;
                    flagBool4 = true;
                }

                if (flagBool4)
                {
                    sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction = true;
                }
            }

            #endregion SelectedAnchorDimension

            // Runs the follow-up action only when the flag ends true: after a non-null type
            // change, or after a branch that found the flag set and restored it. A call that found
            // it false never triggers it.
            if (sharedMainWindow.mainViewModel.ParameterAnkerAuswahlAction)
                new VerankerungstiefeAction().Execute(null);
        }
        //Stahlfestigkeiten finden, wenn eine bestimmte Stahlfestigkeit gewünscht wird
        public Stahlfestigkeiten getStahlfestigkeit(int gesuchteStahlfestigkeit)
        {
            // Lookup over AnchorStahlfestigkeiten: an exact ID match wins. Otherwise, for a
            // material ID below 500 the strength named "5.8" is taken, and for 500 and above the
            // one named "70". If neither exists, the first entry is used, or null for an empty
            // list.
            var zurueck = sharedMainWindow.mainViewModel.InputViewModel.AnchorStahlfestigkeiten.FirstOrDefault();

            foreach (Stahlfestigkeiten sf in sharedMainWindow.mainViewModel.InputViewModel.AnchorStahlfestigkeiten)
            {
                if (gesuchteStahlfestigkeit.Equals(sf.StahlfestigkeitID))
                {
                    return sf;
                    //Festigkeitsklasse gefunden
                }
            }

            //wenn nicht gefunden, sollte man die 5.8 Override auswählen als Standard
            foreach (Stahlfestigkeiten sf in sharedMainWindow.mainViewModel.InputViewModel.AnchorStahlfestigkeiten)
            {
                // SelectedAnchorMaterial must be set whenever no ID matches, because its ID
                // decides which name is looked for; it is read again on each pass of the loop.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID < 500)
                {
                    if (sf.Name == "5.8")
                    {
                        return sf;
                    }
                }
                else
                {
                    if (sf.Name == "70")
                    {
                        return sf;
                    }
                }
            }

            return zurueck;
        }

        public Kopfform getKopfform(int gesuchteKopfform)
        {
            // Returns the head form with the given ID, or the first one (null when the list is
            // empty).
            var zurueck = sharedMainWindow.mainViewModel.InputViewModel.AnchorKopfformen.FirstOrDefault();

            foreach (Kopfform kf in sharedMainWindow.mainViewModel.InputViewModel.AnchorKopfformen)
            {
                if (gesuchteKopfform.Equals(kf.KopfformID))
                {
                    return kf;
                    //gesuchte Kopfform gefunden
                }
            }
            return zurueck;
        }

        public Ankerstange getAnkerstange(int gesuchteAnkerstange)
        {
            // The fallback here is the last rod, not the first; so getAnkerstange(0), used as the
            // default, picks the last rod when no rod has ID 0.
            var zurueck = sharedMainWindow.mainViewModel.InputViewModel.VersionAnkerstange.LastOrDefault();

            foreach (Ankerstange AST in sharedMainWindow.mainViewModel.InputViewModel.VersionAnkerstange)
            {
                if (gesuchteAnkerstange.Equals(AST.AnkerstangeID))
                {
                    return AST;
                }
            }

            return zurueck;
        }

        //Stahlsorte finden, wenn eine bestimmte Stahlsorte gewünscht wird
        public Stahlsorte getStahlsorte(int gesuchteStahlsorte)
        {
            // Returns the material with the given ID from AnchorStahlSorten, or the first one when
            // no ID matches, so an unknown ID silently becomes the first material.
            var zurück = sharedMainWindow.mainViewModel.InputViewModel.AnchorStahlSorten.FirstOrDefault();

            foreach (Stahlsorte sf in sharedMainWindow.mainViewModel.InputViewModel.AnchorStahlSorten)
            {
                if (gesuchteStahlsorte.Equals(sf.AnkermaterialID))
                {
                    zurück = sf;
                    break;
                    //Suchkriterium gefunden, gewählte Stahlsorte wird zurückgegeben
                }
            }

            return zurück;
        }

        //Anker Dimensionen finden, die in der Stahlsortenklasse berechnet werden
        public AnkerDimensionen getAnkerdimension(int gesuchteDim)
        {

            // Fallback is the first dimension of the current list, or null when the list is empty.
            var zurueck = sharedMainWindow.mainViewModel.InputViewModel.Ankerdimensionen.FirstOrDefault();

            // Only an ID of 0 is mapped to a per-type default; anchor types without a case keep 0
            // and get the dimension with ID 0 if there is one, else the first.
            if (gesuchteDim == 0)
            {
                // Reads SelectedAnchorType, and for some types also the material, head form or
                // rod; those must be selected when a default for such a type is asked for.
                switch (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID)
                {
                    case (int)AnkerDefinition.eA01:
                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id == 2)
                        {
                            gesuchteDim = 2;
                        }
                        else
                        {
                            gesuchteDim = 2;
                        }

                        break;
                    case (int)AnkerDefinition.eA021:
                        gesuchteDim = 2;
                        break;
                    case (int)AnkerDefinition.eA022:
                        gesuchteDim = 2;
                        break;
                    case (int)AnkerDefinition.eA023:
                        gesuchteDim = 4;
                        break;
                    case (int)AnkerDefinition.eA031:
                        gesuchteDim = 4;
                        break;
                    case (int)AnkerDefinition.eA032:
                        gesuchteDim = 4;
                        break;
                    case (int)AnkerDefinition.eA041:
                    case (int)AnkerDefinition.eA042:
                    case (int)AnkerDefinition.eA043:
                    case (int)AnkerDefinition.eA044:
                    case (int)AnkerDefinition.eA045:
                    case (int)AnkerDefinition.eA046:
                        gesuchteDim = 2;
                        break;
                    case (int)AnkerDefinition.eA051:
                    case (int)AnkerDefinition.eA052:
                        gesuchteDim = 2;
                        break;

                    case (int)AnkerDefinition.eA061:
                    case (int)AnkerDefinition.eA062:
                    case (int)AnkerDefinition.eA063:
                        gesuchteDim = 2;
                        break;
                    // Later checks win. Start at 1; material ID 500 gives 2; head-form ID 2 gives
                    // 6 and head-form ID 8 gives 4. For example, material 500 with head form 8
                    // goes 1, 2, 4, and the result is 4.
                    case (int)AnkerDefinition.eA081:
                        gesuchteDim = 1;
                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID == 500)
                        {
                            gesuchteDim = 2;
                        }

                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID == 2)
                        {
                            gesuchteDim = 6;
                        }

                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID == 8)
                        {
                            gesuchteDim = 4;
                        }
                        break;
                    case (int)AnkerDefinition.eA082:
                        gesuchteDim = 2;
                        break;

                    case (int)AnkerDefinition.eA083:
                        gesuchteDim = 2;
                        break;

                    case (int)AnkerDefinition.eA091:
                        gesuchteDim = 7;
                        break;

                    case (int)AnkerDefinition.eA092:
                        gesuchteDim = 6;
                        break;

                    case (int)AnkerDefinition.eA093:
                        gesuchteDim = 9;
                        break;

                    case (int)AnkerDefinition.eA101:
                    case (int)AnkerDefinition.eA104:
                    case (int)AnkerDefinition.eA111:
                    case (int)AnkerDefinition.eA121:
                    case (int)AnkerDefinition.eA124:
                        gesuchteDim = 3;
                        break;

                    case (int)AnkerDefinition.eA102:
                    case (int)AnkerDefinition.eA122:
                        // Rod ID 1 maps to dimension ID 22 and any other rod to 5; if the list has
                        // no such ID, the first dimension is returned.
                        if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerstange.AnkerstangeID == 1)
                        {
                            gesuchteDim = 22;
                        }
                        else
                        {
                            gesuchteDim = 5;
                        }
                        break;

                    case (int)AnkerDefinition.eA112:
                        gesuchteDim = 5;
                        break;

                    case (int)AnkerDefinition.eA103:
                    case (int)AnkerDefinition.eA113:
                    case (int)AnkerDefinition.eA123:
                        gesuchteDim = 3;
                        break;

                    case (int)AnkerDefinition.eA131:
                    case (int)AnkerDefinition.eA141:
                        gesuchteDim = 3;
                        break;

                    case (int)AnkerDefinition.eA142:
                        gesuchteDim = 3;
                        break;
                }
            }

            // The resolved ID is matched against the current Ankerdimensionen; for example,
            // gesuchteDim 7 with no entry of ID 7 returns the first entry.
            foreach (AnkerDimensionen ad in sharedMainWindow.mainViewModel.InputViewModel.Ankerdimensionen)
            {
                if (gesuchteDim.Equals(ad.AnkerdimensionID))
                {
                    return ad;
                }
            }

            return zurueck;
        }

        /// <summary>
        /// Finds a dimension by name in the current Ankerdimensionen, so the choice can survive a
        /// list change when the new list has an entry with the same name.
        /// </summary>
        public AnkerDimensionen getAnkerName(string gesuchterName)
        {
            // The default is worked out before the search, so it also needs the selections that
            // getAnkerdimension(0) reads, even when the name is then found.
            var zurueck = getAnkerdimension(0);

            foreach (AnkerDimensionen ad in sharedMainWindow.mainViewModel.InputViewModel.Ankerdimensionen)
            {
                // gesuchterName must not be null; every caller in this class checks
                // alteBezeichnung for null first.
                if (gesuchterName.Equals(ad.Name))
                {
                    //gesuchter Durchmesser ist vorhanden
                    return ad;
                }
            }
            return zurueck;
        }
    }
}
