/*
 * Turns the current input of the anchor design form into derived calculation state each time the
 * command runs. Execute copies the selected load values into the main view model and completes the
 * plate and spacing inputs. It then rebuilds the anchor list with its positions, spacings and edge
 * distances, classifies the anchor group, and builds the plate, section and concrete outlines.
 * Next it expands every load into centroid moments and Min/Max variants, sets gap filling and
 * rebuilds SelectedAnchor, then hands over to ZwischenschichtAction and Kontrolle.checkAll. The
 * helpers take almost no parameters and return little: they share the static mvm and ivm fields
 * and sharedMainWindow.mainViewModel, so each step reads what an earlier step wrote and the call
 * order in Execute must be kept.
 */
using SharedLib.Backend;
using SharedLib.Calculation;
using SharedLib.Models;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SharedLib.Actions
{
    /// <summary>
    /// A WPF command whose Execute is one fixed pipeline over the shared view models. Most helpers
    /// work through side effects on mvm, ivm and sharedMainWindow.mainViewModel rather than through
    /// arguments. A helper moved earlier or later in Execute may therefore read values that have
    /// not yet been recomputed for this run.
    /// </summary>
    public class EingabeActionAbt : ICommand
    {
        /// <summary>
        /// The view models are held in static fields so that the static helpers such as
        /// BerechneProfilEckpunkte can reach them. All instances share them.
        /// </summary>
        private static MainViewModel mvm;
        /// <summary>
        /// Execute needs ivm to have been set by an earlier constructor call made after
        /// sharedMainWindow.mainViewModel existed. If no constructor ever got past its null check,
        /// ivm still holds the default null when Execute first reads it.
        /// </summary>
        private static InputViewModel ivm;

        /// <summary>
        /// The empty accessors accept subscriptions and store nothing, so no handler is ever
        /// called.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // CanExecute is always true, so no change notification is ever raised.
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public EingabeActionAbt()
        {
            // If the main view model is not yet available, the static fields keep their previous
            // values.
            if (sharedMainWindow.mainViewModel == null) return;
            // Both fields come from the same main view model, so ivm matches mvm.InputViewModel at
            // this moment. If InputViewModel is replaced later, ivm keeps pointing at the old
            // object until another instance is constructed, because Execute refreshes only mvm.
            mvm = sharedMainWindow.mainViewModel;
            ivm = sharedMainWindow.mainViewModel.InputViewModel;
        }

        /// <summary>
        /// Runs the whole input pipeline. The parameter is used only by the final
        /// Kontrolle.checkAll call, which receives it unchanged. Either early return leaves all
        /// derived values, such as DuebelListe, the spacing sums and the outlines, exactly as the
        /// previous run left them.
        /// </summary>
        public void Execute(object parameter)
        {
            // The main view model is read again on every run because the constructor may have run
            // before it existed. ivm is static and is taken only from the constructor.
            mvm = sharedMainWindow.mainViewModel;
            // No recalculation happens while a project is being loaded. The half-filled input
            // would otherwise be checked.
            if (mvm.LadevorgangAktiv) return;
            // Without any loads there is nothing to evaluate, so the whole input step is skipped.
            if ((ivm.EinwirkungenListe == null) || (ivm.EinwirkungenListe.Count() == 0))
            {
                // The null test has to come first, because || stops before Count() runs on a null
                // list.
                return;
            }

            #region SET2: set all input data

            // Load type 3 is entered as Min/Max ranges, and all other types as single values. Only
            // the matching set is copied into the main view model.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
            {
                // Only the load currently selected in the input view is mirrored into the main
                // view model. The other entries of EinwirkungenListe are handled later in
                // modifiziereEinwirkungen. This branch does not touch the single-value Text
                // properties, so they keep whatever an earlier selection wrote into them.
                mvm.NzdMinText = ivm.SelectedEinwirkungen.NzdMin;
                mvm.VxdMinText = ivm.SelectedEinwirkungen.VxdMin;
                mvm.VydMinText = ivm.SelectedEinwirkungen.VydMin;
                mvm.MzdMinText = ivm.SelectedEinwirkungen.MzdMin;
                mvm.MxdMinText = ivm.SelectedEinwirkungen.MxdMin;
                mvm.MydMinText = ivm.SelectedEinwirkungen.MydMin;

                mvm.NzdMaxText = ivm.SelectedEinwirkungen.NzdMax;
                mvm.VxdMaxText = ivm.SelectedEinwirkungen.VxdMax;
                mvm.VydMaxText = ivm.SelectedEinwirkungen.VydMax;
                mvm.MzdMaxText = ivm.SelectedEinwirkungen.MzdMax;
                mvm.MxdMaxText = ivm.SelectedEinwirkungen.MxdMax;
                mvm.MydMaxText = ivm.SelectedEinwirkungen.MydMax;
            }
            else
            {
                // In the same way, the Min/Max Text properties keep their earlier values when a
                // single-value load is selected.
                mvm.NzdText = ivm.SelectedEinwirkungen.Nzd;
                mvm.VxdText = ivm.SelectedEinwirkungen.Vxd;
                mvm.VydText = ivm.SelectedEinwirkungen.Vyd;
                mvm.MzdText = ivm.SelectedEinwirkungen.Mzd;
                mvm.MxdText = ivm.SelectedEinwirkungen.Mxd;
                mvm.MydText = ivm.SelectedEinwirkungen.Myd;
            }
            #endregion

            #region SET3
            //Plattendimensionen anpassen falls Rundplatte
            if (mvm.DimRundTbVisible == System.Windows.Visibility.Visible)
                ivm.DimyText = ivm.SelectedAnkerPlatte.PlattenRadius * 2;

            // The triangle height is derived from the side length: h = sqrt(3) / 2 * side, rounded
            // to 0.1. A side of 200 gives a height of 173.2.
            if ((ivm.SelectedAnkerPlatte.Id == 40000) ||
                (ivm.SelectedAnkerPlatte.Id == 42000))
            {
                ivm.DimyText = Math.Round(0.5 * Math.Sqrt(3) * ivm.DimxText, 1);
            }
            // The same derivation is used for the rotated triangles, where the side is DimyText
            // and the height is DimxText.
            if ((ivm.SelectedAnkerPlatte.Id == 41000) ||
                (ivm.SelectedAnkerPlatte.Id == 43000))
            {
                ivm.DimxText = Math.Round(0.5 * Math.Sqrt(3) * ivm.DimyText, 1);
            }
            //runde Ankergruppe
            if (sharedMainWindow.mainViewModel.RundeAnkergruppeVisible == System.Windows.Visibility.Visible)
                setAnkerlayout();

            // Achsabstaende mit Wert 0 werden auf 1 gesetzt
            for (int i = 1; i < ivm.Achsabstaende_sx.Count; i++)
            {
                // The loop starts at 1 so that the leading reference entry keeps its 0. Every
                // later zero gap is raised before the sums and positions are built, so two
                // neighbouring columns never share an x position. For [0, 0, 150] the list becomes
                // [0, 1, 150].
                if (ivm.Achsabstaende_sx[i].Equals(0))
                {
                    ivm.Achsabstaende_sx[i] = 1;
                }
            }
            // The row spacings follow the same rule: [0, 40, 0] becomes [0, 40, 1].
            for (int i = 1; i < ivm.Achsabstaende_sy.Count; i++)
            {
                if (ivm.Achsabstaende_sy[i].Equals(0))
                {
                    ivm.Achsabstaende_sy[i] = 1;
                }
            }
            // Anchor positions are redistributed only when the total spacing has changed.
            // Comparing against the old sums prevents AnkerPosAction from running on every input
            // pass.
            double summeAchsX_old = mvm.SummeAchsX;
            double summeAchsY_old = mvm.SummeAchsY;
            // Each sum is rebuilt from zero over every entry, including the leading 0, so it
            // equals the distance from the first to the last column or row. For [0, 50, 50],
            // SummeAchsX is 100.
            mvm.SummeAchsX = 0;
            for (int i = 0; i < ivm.Achsabstaende_sx.Count; i++)
            {
                mvm.SummeAchsX += ivm.Achsabstaende_sx[i];
            }
            mvm.SummeAchsY = 0;
            for (int i = 0; i < ivm.Achsabstaende_sy.Count; i++)
            {
                mvm.SummeAchsY += ivm.Achsabstaende_sy[i];
            }
            // double.Equals compares exactly, so any change, even in the last digit, runs
            // AnkerPosAction, and the string argument selects the direction. Both calls happen
            // before the hole sizes and positions are computed further down.
            if (!mvm.SummeAchsX.Equals(summeAchsX_old))
                new AnkerPosAction().Execute("x");
            if (!mvm.SummeAchsY.Equals(summeAchsY_old))
                new AnkerPosAction().Execute("y");
            
            // The plate size is handed to the anchor-group editor before the holes are positioned,
            // so that the editor and the calculation use the same outline.
            AnkergruppenEditorViewModel ag = sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel;
            ag.AnkerplattenRandX = ivm.DimxText;
            ag.AnkerplattenRandY = ivm.DimyText;
            // Hole sizes are set before the positions are computed. The anchors are created inside
            // BerechneDuebelPosition, and that step calls gapSizeChanged once for each hole.
            setLochdimensionen();
            // Anchor positions must exist before the spacings, edge distances, group
            // classification, concrete area and lever arms are computed, because all of these read
            // DuebelListe or VerschiebungDlx/Dly.
            BerechneDuebelPosition(mvm.SummeAchsX, mvm.SummeAchsY);
            // Spacing labels and edge distances are written onto the Duebel objects that
            // BerechneDuebelPosition has just created, so this call must come after it.
            BestimmeDuebelAbstaende();
            // The three group classifiers count the entries of DuebelListe and of the spacing
            // lists, so they must follow the position step. setVerfuellung reads StdAnkergruppe
            // again within this same run.
            sharedMainWindow.mainViewModel.StdAnkergruppe = getStandardAnkergruppe();
            sharedMainWindow.mainViewModel.RechteckAnkergruppe = getRechteckAnkergruppe();
            sharedMainWindow.mainViewModel.Ankergruppe642 = get642Ankergruppe();

            // The plate and section outlines are built before the concrete area, because the
            // concrete edges read PlattenEckpunkte.
            ivm.SelectedAnkerPlatte.PlattenEckpunkte = BerechnePlattenEckpunkte();
            // For Profilreihe 1000 no section outline is built, and ProfilEckpunkte keeps its
            // previous content. BerechneProfilEckpunkte has no case for 1000 and would return an
            // empty list.
            if (ivm.SelectedProfilreihe.Id != 1000)
            {
                ivm.SelectedProfildimension.ProfilEckpunkte = BerechneProfilEckpunkte();
            }

            // Besides returning the concrete polygon, BerechneBetonFlaeche updates the edge values
            // of the anchor-group editor and the drawing limits. It reads DuebelListe and
            // PlattenEckpunkte, which is why it comes after both are rebuilt.
            mvm.RealBetonFlaeche = BerechneBetonFlaeche();

            // This runs after BerechneDuebelPosition because it uses the new VerschiebungDlx/Dly
            // values.
            modifiziereEinwirkungen();

            // setVerfuellung replaces SelectedAnchor at its end, so it runs after everything that
            // reads the previous SelectedAnchor values.
            setVerfuellung();

            // ZwischenschichtAction runs after setVerfuellung, so it sees the rebuilt
            // SelectedAnchor and the gap-filling flags of this run.
            new ZwischenschichtAction().Execute(null);
            
            // The input check runs last, on the fully derived state.
            Kontrolle.checkAll(parameter);

            System.Console.WriteLine("leaving EingabeActionAbt");

            #endregion
        }

        #region metods at begin

        /// <summary>
        /// Builds a round anchor group. The anchors are placed on a circle, distinct rounded x and
        /// y coordinates become the columns and rows, and each hole gets its column and row index.
        /// </summary>
        private void setAnkerlayout()
        {
            // Half of the angle between neighbouring anchors. With 6 anchors this gives 360 / 6 /
            // 2 = 30.
            mvm.WinkelText = 360 / mvm.InputViewModel.AnzAnker / 2d;
            List<Point2D> punkteKreisMitte = new List<Point2D>();
            // The circle is rotated by WinkelUser; WinkelText, set just above, is not passed in.
            // The returned points have upward-positive y, which the hole loop further down flips.
            punkteKreisMitte = createAnchorCircle(mvm.InputViewModel.DurchmesserText,
                                                     mvm.InputViewModel.AnzAnker, 
                                                     mvm.InputViewModel.WinkelUser);
            // Coordinates are rounded to 5 decimals before grouping, so that points that differ
            // only by floating-point noise from sin/cos fall into the same column.
            var groupedByX = from p in punkteKreisMitte
                             group p by Math.Round(p.X, 5) into newGroup
                             select newGroup;
            // Sorting the groups by key orders the columns from left to right. The same rounded
            // keys are used twice: for the gaps and for finding each point's column index.
            var groupedByXD = groupedByX.OrderBy(og => og.Key);

            // The spacing list starts with the reference value 0, followed by the gaps between
            // sorted distinct x values. For example, x values -50, 0 and 50 give [0, 50, 50].
            mvm.InputViewModel.Achsabstaende_sx = new ObservableCollection<double>(new List<double> { 0 });
            // groupedByXD is a deferred LINQ query, so every Count() and ElementAt() call groups
            // and sorts the points again. With n distinct columns the loop adds n - 1 gaps, and a
            // single column leaves the list as [0].
            for (int i = 0; i < groupedByXD.Count() - 1; i++)
            {
                double sx_add = groupedByXD.ElementAt(i + 1).Key - groupedByXD.ElementAt(i).Key;
                mvm.InputViewModel.Achsabstaende_sx.Add(sx_add);
            }

            var groupedByY = from p in punkteKreisMitte
                             group p by Math.Round(p.Y, 5) into newGroup
                             select newGroup;
            // Rows are sorted from top to bottom, so every spacing is a positive difference.
            var groupedByYD = groupedByY.OrderByDescending(og => og.Key);

            // For y values 50, 0 and -50 sorted from top to bottom, the list becomes [0, 50, 50].
            mvm.InputViewModel.Achsabstaende_sy = new ObservableCollection<double>(new List<double> { 0 });
            for (int i = 0; i < groupedByYD.Count() - 1; i++)
            {
                double sy_add = groupedByYD.ElementAt(i).Key - groupedByYD.ElementAt(i + 1).Key;
                mvm.InputViewModel.Achsabstaende_sy.Add(sy_add);
            }
            // The number of spacings excludes the leading 0 entry.
            mvm.InputViewModel.SelectedAnkerGruppe.AnzSx = mvm.InputViewModel.Achsabstaende_sx.Count() - 1;
            mvm.InputViewModel.SelectedAnkerGruppe.AnzSy = mvm.InputViewModel.Achsabstaende_sy.Count() - 1;

            // The hole list is replaced as a whole, so no hole from a previous layout remains.
            // Every hole is created with the same LochDim(1, 1, true) arguments and null as third
            // argument; only the coordinates and indices differ.
            mvm.InputViewModel.SelectedAnkerGruppe.Loecher = new List<Loch>();
            foreach (var p in punkteKreisMitte)
            {
                // A matching key is always found, because each key was produced by rounding some
                // point's X in exactly the same way. indX therefore never falls back to 0 by
                // accident, and the same holds for indY.
                int indX = 0;
                for (int i = 0; i < groupedByXD.Count(); i++)
                {
                    if (groupedByXD.ElementAt(i).Key.Equals(Math.Round(p.X, 5)))
                    {
                        indX = i;
                        break;
                    }
                }
                // Row indices follow the descending y order built above, so index 0 is the row
                // with the largest upward y.
                int indY = 0;
                for (int i = 0; i < groupedByYD.Count(); i++)
                {
                    if (groupedByYD.ElementAt(i).Key.Equals(Math.Round(p.Y, 5)))
                    {
                        indY = i;
                        break;
                    }
                }
                // Y is stored negated, turning the upward circle coordinate into the
                // downward-positive hole convention. The row index comes from the descending
                // order, so row 0 is the top row.
                mvm.InputViewModel.SelectedAnkerGruppe.Loecher.Add(
                        new Loch(new LochDim(1, 1, true),
                                 new LochDim(1, 1, true),
                                 null,
                                 p.X, -1 * p.Y, indY, indX));
            }
        }

        /// <summary>
        /// erzeugt für jede Einwirkung 'szenarien'
        /// </summary>
        private void modifiziereEinwirkungen()
        {
            // Each load takes one of three paths. Loads whose SelectedTypEinwirkung.Id is 1 get
            // their flags from the forces stored on the anchors, loads whose SelectedEinwirkung.Id
            // is 3 are expanded into variant lists, and all others get their centroid moments
            // directly. The first two tests read different properties, so a load that meets both
            // takes the first path.
            if (ivm.EinwirkungenListe != null && ivm.EinwirkungenListe.Count > 0)
            {
                foreach (Einwirkungen e in ivm.EinwirkungenListe)
                {
                    // The flags are reset on every run so that a load that no longer carries
                    // tension, shear or compression does not keep a stale true.
                    e.ZuglastVorhanden = false;
                    e.QuerlastVorhanden = false;
                    e.DrucklastVorhanden = false;
                    // For this load type, the flags come from the forces already distributed to
                    // each anchor. The entry in Lf_einwirkungenDuebel is found by the load's Id, and
                    // GetEinwirkungDuebelByLF is read for load cases 0 and 1.
                    if (e.SelectedTypEinwirkung.Id == 1)
                    {
                        // One anchor is enough to raise a flag. The loop never clears a flag
                        // again, so the result is the union over all anchors.
                        for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                        {
                            // An anchor is skipped, and cannot raise any flag, if its
                            // Lf_einwirkungenDuebel is null or empty, or if its entry for this
                            // load has a null or empty Lastfall.
                            if (sharedMainWindow.mainViewModel.DuebelListe[i].Lf_einwirkungenDuebel != null &&
                                sharedMainWindow.mainViewModel.DuebelListe[i].Lf_einwirkungenDuebel.Count() > 0 &&
                                (sharedMainWindow.mainViewModel.DuebelListe[i].Lf_einwirkungenDuebel.First(l => l.Id == e.Id).Lastfall != null &&
                                 sharedMainWindow.mainViewModel.DuebelListe[i].Lf_einwirkungenDuebel.First(l => l.Id == e.Id).Lastfall.Count() > 0))
                            {
                                // Tension is flagged here only if the anchor has Nzd > 0 in both
                                // case 0 and case 1. Shear and compression look at case 0 only.
                                if (sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(e.Id, 0).Nzd > 0 &&
                                    sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(e.Id, 1).Nzd > 0)
                                {
                                     e.ZuglastVorhanden = true;
                                }

                                // Shear is flagged when either horizontal component of case 0 is
                                // nonzero on any anchor.
                                if (!sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(e.Id, 0).Vxd.Equals(0) ||
                                    !sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(e.Id, 0).Vyd.Equals(0))
                                {
                                   e.QuerlastVorhanden = true;
                                }

                                // Tension needs Nzd > 0 in case 0 and compression needs Nzd < 0 in
                                // case 0, so one anchor never raises both flags here. Both flags
                                // can be set only by different anchors.
                                if (sharedMainWindow.mainViewModel.DuebelListe[i].GetEinwirkungDuebelByLF(e.Id, 0).Nzd < 0)
                                {
                                  e.DrucklastVorhanden = true;
                                }
                            }
                        }
                    }
                    else if (e.SelectedEinwirkung.Id == 3)
                    {
                        // Both variant lists are rebuilt from scratch on every run, so variants
                        // from an earlier run never accumulate.
                        e.Dyna_LF_Zug = new List<Einwirkungen>();
                        // Each row holds {Max, Min, 0} for Nzd, Mxd and Myd. The nested loops
                        // index a row with 0, 1 or 2, so the count chosen for that row decides how
                        // many of these leading entries are used.
                        List<List<double>> values = new List<List<double>> { 
                            new List<double> { e.NzdMax, e.NzdMin, 0 },
                            new List<double> { e.MxdMax, e.MxdMin, 0 }, 
                            new List<double> { e.MydMax, e.MydMin, 0 } };
                        // The id is not reset before the Querzug loop, so Zug and Querzug cases
                        // share one running numbering. With 6 Zug cases, the first Querzug case
                        // gets id 7.
                        int id = 1;
                        List<int> intervalle = new List<int>();
                        // Each load gets 1, 2 or 3 variants taken in order from {Max, Min, 0}. Max
                        // 10 and Min -5 have opposite signs, so 10, -5 and 0 are all kept. Max 10
                        // with Min 0 keeps 10 and 0. Equal values, or both zero, keep only Max.
                        for (int i = 0; i < values.Count(); i++)
                        {
                            // More traced cases: Max 0 with Min -5 falls into the second branch
                            // and keeps 0 and -5. Max 10 with Min 5 has equal signs and different
                            // values, so it keeps 10 and 5 but not 0. Max 8 with Min 8 keeps only
                            // 8.
                            intervalle.Add(0);
                            if (values.ElementAt(i)[0].Equals(0) && values.ElementAt(i)[1].Equals(0))
                                intervalle[i] = 1; // Sonderfall 0 - 0
                            else if (values.ElementAt(i)[0].Equals(0) || values.ElementAt(i)[1].Equals(0))
                                intervalle[i] = 2; // Sonderfall 0 - Value_x
                            else if (!Math.Sign(values.ElementAt(i)[0]).Equals(Math.Sign(values.ElementAt(i)[1])))
                                intervalle[i] = 3; // unterschiedliches Vorzeichen
                            else if (!values.ElementAt(i)[0].Equals(values.ElementAt(i)[1]))
                                intervalle[i] = 2; // unterschiedliche Betraege
                            else
                                intervalle[i] = 1;
                        }
                        // The number of Zug variants is the product of the three counts, at most 3
                        // × 3 × 3 = 27. For counts [3, 2, 1], Nzd takes Max, Min and 0, Mxd takes
                        // Max and Min, and Myd takes only Max, giving 6 variants with ids 1 to 6.
                        for (int z = 0; z < intervalle[0]; z++)
                        {
                            for (int x = 0; x < intervalle[1]; x++)
                            {
                                // The id increment sits in the loop header, and the continue
                                // further down jumps there too, so every variant gets its own id
                                // whether or not it carries shear.
                                for (int y = 0; y < intervalle[2]; y++, id++)
                                {
                                    e.Dyna_LF_Zug.Add(new Einwirkungen(values.ElementAt(0)[z], 0, 0,
                                                                      values.ElementAt(1)[x],
                                                                      values.ElementAt(2)[y], 0,
                                                                      e.AlphaSus, e.SelectedEinwirkung.Id,
                                                                      false, 0, id));
                                    // Hebelarm zwischen SP und Lochbild anbringen
                                    e.Dyna_LF_Zug.Last().MxdSP =
                                                  e.Dyna_LF_Zug.Last().Mxd +
                                                  ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 *
                                                  e.Dyna_LF_Zug.Last().Nzd);
                                    // The sign here is the opposite of Mxd. A positive x lever arm
                                    // with tension reduces Myd. With ExzentricX 100,
                                    // VerschiebungDlx 0 and Nzd 20, Myd drops by 2.
                                    e.Dyna_LF_Zug.Last().MydSP =
                                                  e.Dyna_LF_Zug.Last().Myd -
                                                  ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 *
                                                  e.Dyna_LF_Zug.Last().Nzd);
                                    // Shear acting off-centre adds torsion. The Vyd term enters
                                    // with +ex and the Vxd term with -ey, which are the same signs
                                    // as in the single-case formula below.
                                    e.Dyna_LF_Zug.Last().MzdSP =
                                                  e.Dyna_LF_Zug.Last().Mzd +
                                                  ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 *
                                                  e.Dyna_LF_Zug.Last().Vyd) -
                                                  ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 *
                                                  e.Dyna_LF_Zug.Last().Vxd);
                                    // The Nzd flags follow the same rule as in the normal case. A
                                    // variant with Nzd exactly 0 sets neither flag here and relies
                                    // on the moment test below.
                                    if (e.Dyna_LF_Zug.Last().Nzd > 0)
                                    {
                                        e.Dyna_LF_Zug.Last().ZuglastVorhanden = true;
                                    }
                                    if (e.Dyna_LF_Zug.Last().Nzd < 0)
                                    {
                                        e.Dyna_LF_Zug.Last().DrucklastVorhanden = true;
                                    }
                                    // MxdSP and MydSP differ from Mxd and Myd by Nzd times the
                                    // lever arm. A variant with zero moments therefore still gets
                                    // both flags when Nzd is nonzero and the arm is not zero. With
                                    // an arm of 0.1 and Nzd 20, MxdSP is 2.
                                    if (!e.Dyna_LF_Zug.Last().Mxd.Equals(0) ||
                                        !e.Dyna_LF_Zug.Last().Myd.Equals(0) ||
                                        !e.Dyna_LF_Zug.Last().MxdSP.Equals(0) ||
                                        !e.Dyna_LF_Zug.Last().MydSP.Equals(0))
                                    {
                                        e.Dyna_LF_Zug.Last().ZuglastVorhanden = true;
                                        e.Dyna_LF_Zug.Last().DrucklastVorhanden = true;
                                    }
                                    // The continue only skips setting QuerlastVorhanden for a
                                    // variant with no Mzd, Vxd or Vyd; its other flags are already
                                    // set.
                                    if (e.Dyna_LF_Zug.Last().Mzd.Equals(0) &&
                                        e.Dyna_LF_Zug.Last().Vxd.Equals(0) &&
                                        e.Dyna_LF_Zug.Last().Vyd.Equals(0))
                                        continue;
                                    else
                                    {
                                        e.Dyna_LF_Zug.Last().QuerlastVorhanden = true;
                                    }
                                }
                            }
                        }
                        // The Querzug list uses the rows Vxd, Vyd and Mzd, classified by the same
                        // rules as the Zug rows.
                        e.Dyna_LF_Querzug = new List<Einwirkungen>();
                        List<List<double>> values2 = new List<List<double>> { 
                            new List<double> { e.VxdMax, e.VxdMin, 0 },
                            new List<double> { e.VydMax, e.VydMin, 0 }, 
                            new List<double> { e.MzdMax, e.MzdMin, 0 } };
                        // A fresh list is needed because the classification loop appends with Add
                        // and then indexes from 0.
                        intervalle = new List<int>();
                        for (int i = 0; i < values2.Count(); i++)
                        {
                            intervalle.Add(0);
                            if (values2.ElementAt(i)[0].Equals(0) && values2.ElementAt(i)[1].Equals(0))
                                intervalle[i] = 1; // Sonderfall 0 - 0
                            else if (values2.ElementAt(i)[0].Equals(0) || values2.ElementAt(i)[1].Equals(0))
                                intervalle[i] = 2; // Sonderfall 0 - Value_x
                            else if (!Math.Sign(values2.ElementAt(i)[0]).Equals(Math.Sign(values2.ElementAt(i)[1])))
                                intervalle[i] = 3; // unterschiedliches Vorzeichen
                            else if (!values2.ElementAt(i)[0].Equals(values2.ElementAt(i)[1]))
                                intervalle[i] = 2; // unterschiedliche Betraege
                            else
                                intervalle[i] = 1;
                        }
                        // The variant count is again the product of the three counts. The first
                        // constructor argument is 0 here, where the Zug loop passed the Nzd value,
                        // and the flag rules below are the same as for Zug variants.
                        for (int x = 0; x < intervalle[0]; x++)
                        {
                            for (int y = 0; y < intervalle[1]; y++)
                            {
                                for (int mz = 0; mz < intervalle[2]; mz++, id++)
                                {
                                    e.Dyna_LF_Querzug.Add(new Einwirkungen(0, values2.ElementAt(0)[x],
                                                                      values2.ElementAt(1)[y],
                                                                      0, 0, values2.ElementAt(2)[mz],
                                                                      e.AlphaSus, e.SelectedEinwirkung.Id,
                                                                      false, 0, id));
                                    // Hebelarm zwischen SP und Lochbild anbringen
                                    e.Dyna_LF_Querzug.Last().MxdSP =
                                                  e.Dyna_LF_Querzug.Last().Mxd +
                                                  ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 *
                                                  e.Dyna_LF_Querzug.Last().Nzd);
                                    e.Dyna_LF_Querzug.Last().MydSP =
                                                  e.Dyna_LF_Querzug.Last().Myd -
                                                  ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 *
                                                  e.Dyna_LF_Querzug.Last().Nzd);
                                    e.Dyna_LF_Querzug.Last().MzdSP =
                                                  e.Dyna_LF_Querzug.Last().Mzd +
                                                  ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 *
                                                  e.Dyna_LF_Querzug.Last().Vyd) -
                                                  ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 *
                                                  e.Dyna_LF_Querzug.Last().Vxd);
                                    if (e.Dyna_LF_Querzug.Last().Nzd > 0)
                                    {
                                        e.Dyna_LF_Querzug.Last().ZuglastVorhanden = true;
                                    }
                                    if (e.Dyna_LF_Querzug.Last().Nzd < 0)
                                    {
                                        e.Dyna_LF_Querzug.Last().DrucklastVorhanden = true;
                                    }
                                    if (!e.Dyna_LF_Querzug.Last().Mxd.Equals(0) ||
                                        !e.Dyna_LF_Querzug.Last().Myd.Equals(0) ||
                                        !e.Dyna_LF_Querzug.Last().MxdSP.Equals(0) ||
                                        !e.Dyna_LF_Querzug.Last().MydSP.Equals(0))
                                    {
                                        e.Dyna_LF_Querzug.Last().ZuglastVorhanden = true;
                                        e.Dyna_LF_Querzug.Last().DrucklastVorhanden = true;
                                    }
                                    if (e.Dyna_LF_Querzug.Last().Mzd.Equals(0) &&
                                        e.Dyna_LF_Querzug.Last().Vxd.Equals(0) &&
                                        e.Dyna_LF_Querzug.Last().Vyd.Equals(0))
                                        continue;
                                    else
                                    {
                                        e.Dyna_LF_Querzug.Last().QuerlastVorhanden = true;
                                    }
                                }
                            }
                        }
                        // Mxd at the centroid changes linearly with Nzd, so the extremes lie at
                        // NzdMin or NzdMax. Each bound takes the worse of the two.
                        e.MxdMinSP = Math.Min((e.MxdMin + ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * e.NzdMin)),
                                              (e.MxdMin + ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * e.NzdMax)));
                        // Example: ExzentricYText 150, VerschiebungDly 50, NzdMin -10 and NzdMax
                        // 20 give an arm of 0.1. The candidates are MxdMax - 1 and MxdMax + 2, so
                        // MxdMaxSP becomes MxdMax + 2, and MxdMinSP likewise becomes MxdMin - 1.
                        e.MxdMaxSP = Math.Max((e.MxdMax + ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * e.NzdMin)),
                                              (e.MxdMax + ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * e.NzdMax)));
                        // Myd uses the arm with the opposite sign. With ExzentricXText 100,
                        // VerschiebungDlx 0, NzdMin -10 and NzdMax 20, the candidates for MydMinSP
                        // are MydMin + 1 and MydMin - 2, so MydMinSP is MydMin - 2.
                        e.MydMinSP = Math.Min((e.MydMin - ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * e.NzdMin)),
                                              (e.MydMin - ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * e.NzdMax)));
                        e.MydMaxSP = Math.Max((e.MydMax - ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * e.NzdMin)),
                                              (e.MydMax - ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * e.NzdMax)));
                        // Mzd at the centroid depends on Mzd, Vyd and Vxd together. Because the
                        // dependence is linear in each, the 2 * 2 * 2 = 8 corner combinations of
                        // Min/Max cover the extremes.
                        List<double> variations = new List<double> { e.MzdMin + ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * e.VydMin) -
                                                                                ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * e.VxdMax),
                                                             e.MzdMin + ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * e.VydMin) -
                                                                                ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * e.VxdMin),
                                                             e.MzdMin + ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * e.VydMax) -
                                                                                ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * e.VxdMax),
                                                             e.MzdMin + ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * e.VydMax) -
                                                                                ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * e.VxdMin),
                                                             e.MzdMax + ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * e.VydMin) -
                                                                                ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * e.VxdMax),
                                                             e.MzdMax + ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * e.VydMin) -
                                                                                ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * e.VxdMin),
                                                             e.MzdMax + ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * e.VydMax) -
                                                                                ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * e.VxdMax),
                                                             e.MzdMax + ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * e.VydMax) -
                                                                                ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * e.VxdMin)};
                        // The first variation seeds both the minimum and the maximum, so the
                        // result never depends on the previous values of MzdMinSP and MzdMaxSP.
                        for (int l = 0; l < variations.Count(); l++)
                        {
                            // Example: with an x arm of 0.1 and a y arm of 0, Vxd drops out and
                            // MzdSP = Mzd + 0.1 × Vyd. With Mzd from -1 to 2 and Vyd from -10 to
                            // 10, the eight variations range from -2 to 3, giving MzdMinSP -2 and
                            // MzdMaxSP 3.
                            if (l == 0)
                            {
                                e.MzdMaxSP = variations[l];
                                e.MzdMinSP = variations[l];
                            }
                            if (e.MzdMinSP > variations[l])
                                e.MzdMinSP = variations[l];
                            if (e.MzdMaxSP < variations[l])
                                e.MzdMaxSP = variations[l];
                        }
                        // The parent's own flags come from the raw Min/Max ranges and the
                        // transferred bounds, independently of the flags on its variants.
                        if (e.NzdMin > 0 || e.NzdMax > 0)
                        {
                            e.ZuglastVorhanden = true;
                        }
                        if (e.NzdMin < 0 || e.NzdMax < 0)
                        {
                            e.DrucklastVorhanden = true;
                        }
                        // Any nonzero bending bound, raw or transferred to the centroid, sets both
                        // tension and compression, as in the other paths.
                        if (!e.MxdMin.Equals(0) || !e.MxdMax.Equals(0) ||
                            !e.MxdMinSP.Equals(0) || !e.MxdMaxSP.Equals(0))
                        {
                            e.ZuglastVorhanden = true;
                            e.DrucklastVorhanden = true;
                        }
                        if (!e.MydMin.Equals(0) || !e.MydMax.Equals(0) ||
                            !e.MydMinSP.Equals(0) || !e.MydMaxSP.Equals(0))
                        {
                            e.ZuglastVorhanden = true;
                            e.DrucklastVorhanden = true;
                        }
                        if (!e.VxdMin.Equals(0) || !e.VydMin.Equals(0) || !e.MzdMin.Equals(0))
                        {
                            e.QuerlastVorhanden = true;
                        }
                        // Like the continue in the single-case branch, this skips only the
                        // QuerlastVorhanden assignment, and it does so only when all Max shear
                        // values and Mzd are zero. A nonzero Min value has already set the flag
                        // above.
                        if (e.VxdMax.Equals(0) && e.VydMax.Equals(0) && e.MzdMax.Equals(0))
                            continue;
                        else
                        {
                            e.QuerlastVorhanden = true;
                        }
                    }
                    else   // Normalfall - gilt für alle nicht-Zug/Querzug-Einwirkungen
                    {
                    // Normal case: a single load set is transferred to the centroid using the same
                    // lever arms as the dynamic cases. (ExzentricY - VerschiebungDly) is the y
                    // distance in mm between the centroid and the mean anchor position.
                    e.MxdSP = e.Mxd + ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * e.Nzd);
                    // Worked example: ExzentricXText 100, VerschiebungDlx 40 and Nzd 50 give an
                    // arm of 0.06 and MydSP = Myd - 3. When ExzentricYText equals VerschiebungDly,
                    // MxdSP stays equal to Mxd.
                    e.MydSP = e.Myd - ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * e.Nzd);
                    // With the same x arm of 0.06, a y arm of 0 and Vyd 10, MzdSP = Mzd + 0.6,
                    // whatever Vxd is.
                    e.MzdSP = e.Mzd + ((ivm.ExzentricXText - mvm.VerschiebungDlx) / 1000 * e.Vyd) - 
                                      ((ivm.ExzentricYText - mvm.VerschiebungDly) / 1000 * e.Vxd);

                        //Zug-/Querlast-Zuordnung
                        if (e.Nzd > 0)
                            e.ZuglastVorhanden = true;
                        // Nzd exactly 0 sets neither flag here; only the moment test below can
                        // then set them.
                        if (e.Nzd < 0)
                            e.DrucklastVorhanden = true;
                        // Any bending moment makes some anchors pull and others push, so both
                        // tension and compression are flagged, whatever the sign of Nzd.
                        if (!e.Mxd.Equals(0) || !e.Myd.Equals(0) ||
                            !e.MxdSP.Equals(0) || !e.MydSP.Equals(0))
                        {
                            e.ZuglastVorhanden = true;
                            e.DrucklastVorhanden = true;
                        }
                        // This continue only skips setting QuerlastVorhanden. All other flags for
                        // this load are already set by this point.
                        if (e.Mzd.Equals(0) && e.Vxd.Equals(0) && e.Vyd.Equals(0))
                            continue;
                        else
                        {
                            e.QuerlastVorhanden = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Distance from the plate edge to the first anchor column in -x. On rectangular plates the
        /// pattern is centred: (300 - 200) / 2 = 50. The triangle cases measure from the
        /// circumradius instead.
        /// </summary>
        public double GetRandlxNeg()
        {
            // lyPos is the triangle's circumradius, taken from the side length in DimyText. It is
            // rounded the same way BerechneDuebelPosition rounds it for plates 41000 and 43000, so
            // the edge distance and the hole positions agree. A DimyText of 173.2 gives 100.0.
            double lyPos = Math.Round(ivm.DimyText /
                                    Math.Sqrt(3), 1);
            switch (ivm.SelectedAnkerPlatte.Id)
            {
                // With lyPos 100 and SummeAchsX 80, plate 41000 returns 100 - 40 = 60.
                case 41000:
                    return lyPos -
                           mvm.SummeAchsX / 2;
                // With DimxText 300, SummeAchsX 60 and lyPos 100, plate 43000 returns 300 - 60 -
                // 100 - 30 = 110.
                case 43000:
                    return ivm.DimxText -
                           mvm.SummeAchsX -
                           lyPos -
                           mvm.SummeAchsX / 2;
                default:
                    return (ivm.DimxText -
                            mvm.SummeAchsX) / 2;
            }
        }
        /// <summary>
        /// Distance from the top plate edge to the first row. The plate height is 2 * radius for
        /// round plates, Dimy when that field is shown, and 0 otherwise. The default case gives
        /// (height - SummeAchsY) / 2.
        /// </summary>
        public double GetRandlyPos()
        {
            // Here the circumradius comes from DimxText. Plates 40000 and 42000 are the triangles
            // for which BerechneDuebelPosition also takes the circumradius from DimxText.
            double lyPosSpecialCase = Math.Round(ivm.DimxText /
                Math.Sqrt(3), 1);

            // When neither the round field nor the Dimy field is visible, the height stays 0 and
            // the default case returns -SummeAchsY / 2, for example -50 with a SummeAchsY of 100.
            double lyPlattenRadius = 0;
            if (mvm.DimRundTbVisible == System.Windows.Visibility.Visible)
                lyPlattenRadius = ivm.SelectedAnkerPlatte.PlattenRadius * 2;
            else
            {
                if (mvm.DimDickeTbVisible == System.Windows.Visibility.Visible)
                    lyPlattenRadius = ivm.DimyText;
            }
            switch (ivm.SelectedAnkerPlatte.Id)
            {
                // With DimxText 200 (circumradius 115.5), height 173.2 and SummeAchsY 20, plate
                // 40000 returns 173.2 - 20 - 115.5 - 10 = 27.7.
                case 40000:
                    return lyPlattenRadius -
                           mvm.SummeAchsY -
                           lyPosSpecialCase -
                           mvm.SummeAchsY / 2;
                // With the same circumradius of 115.5 and SummeAchsY 20, plate 42000 returns
                // 105.5.
                case 42000:
                    return lyPosSpecialCase -
                           mvm.SummeAchsY / 2;
                default:
                    // With height 300 and SummeAchsY 100, this is 300 - 100 - 100 = 100, the same
                    // as (300 - 100) / 2.
                    return lyPlattenRadius -
                           mvm.SummeAchsY -
                           (lyPlattenRadius -
                             mvm.SummeAchsY) / 2;
            }
        }

        /// <summary>
        /// Fills the spacing lists from the actual anchor positions. Neighbouring distinct Z values
        /// (rows) and X values (columns) give one spacing each, and every anchor pair across two
        /// neighbouring rows or columns is labelled with its spacing index. Entry 0 of each list is
        /// a placeholder.
        /// </summary>
        public void BestimmeDuebelAbstaende()
        {
            ObservableCollection<Achs4Rand> achsabstaendeX = new ObservableCollection<Achs4Rand>();
            ObservableCollection<Achs4Rand> achsabstaendeY = new ObservableCollection<Achs4Rand>();
            // The label grid is n × n and indexed by Duebel.Id. This relies on Ids being 0..n-1,
            // as BerechneDuebelPosition creates them.
            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                // Every label row is cleared and refilled with empty strings, so no label from a
                // previous layout survives. Only pairs in neighbouring rows or columns get a label
                // below.
                mvm.DuebelListe[i].Text_Achs_sx.Clear();
                mvm.DuebelListe[i].Text_Achs_sy.Clear();
                for (int k = 0; k < mvm.DuebelListe.Count; k++)
                {
                    mvm.DuebelListe[i].Text_Achs_sx.Add("");
                    mvm.DuebelListe[i].Text_Achs_sy.Add("");
                }
            }

            // Achsabstände in y-Richtung
            var gruppenY = from s in mvm.DuebelListe
                           orderby s.MyPosition.Z, s.MyPosition.X
                           group s by s.MyPosition.Z into newGroup
                           orderby newGroup.Key
                           select newGroup;
            // Rows are grouped by exact Z equality, so anchors whose Z differs only by rounding
            // noise form separate rows. For rows at Z -100, 0 and 100, the list ends as [0, 100,
            // 100].
            achsabstaendeY.Add(new Achs4Rand(0, 0, 0, "", 0));
            // gruppenY is a deferred query and is evaluated again on every Count() and ElementAt()
            // call. With a single row the loop does not run, and the list holds only the
            // placeholder.
            for (int l = 0; l < gruppenY.Count() - 1; l++)
            {
                achsabstaendeY.Add(new Achs4Rand(0, 0, 0, "", 0));
                for (int m = 0; m < gruppenY.ElementAt(l).Count(); m++)
                {
                    for (int o = 0; o < gruppenY.ElementAt(l + 1).Count(); o++)
                    {
                        Duebel duebel1 = gruppenY.ElementAt(l).ElementAt(m);
                        Duebel duebel2 = gruppenY.ElementAt(l + 1).ElementAt(o);
                        // All pairs between two rows share one spacing, so the last pair written
                        // determines the stored value. Within a row group all Z values are equal,
                        // so every pair gives the same difference.
                        achsabstaendeY[l + 1].ReqAchsabstand = duebel2.MyPosition.Z - duebel1.MyPosition.Z;
                        // The label "Text_achs_sy" + k names spacing k and is written for both
                        // orders of the pair, so Text_Achs_sy is symmetric. Anchors in the same
                        // row, or two rows apart, keep the empty string.
                        mvm.DuebelListe[duebel1.Id].Text_Achs_sy[duebel2.Id] = "Text_achs_sy" + (l + 1).ToString();
                        mvm.DuebelListe[duebel2.Id].Text_Achs_sy[duebel1.Id] = "Text_achs_sy" + (l + 1).ToString();
                    }
                }
            }
            mvm.Exist_achs_sy = achsabstaendeY;

            // Achsabstände in x-Richtung
            var gruppenX = from s in mvm.DuebelListe
                           orderby s.MyPosition.X, s.MyPosition.Z
                           group s by s.MyPosition.X into newGroup
                           orderby newGroup.Key
                           select newGroup;
            // The x block mirrors the y block with X and Z swapped, and its columns are ordered
            // from left to right.
            achsabstaendeX.Add(new Achs4Rand(0, 0, 0, "", 0));
            for (int v = 0; v < gruppenX.Count() - 1; v++)
            {
                achsabstaendeX.Add(new Achs4Rand(0, 0, 0, "", 0));
                for (int z = 0; z < gruppenX.ElementAt(v).Count(); z++)
                {
                    for (int w = 0; w < gruppenX.ElementAt(v + 1).Count(); w++)
                    {
                        Duebel duebel1 = gruppenX.ElementAt(v).ElementAt(z);
                        Duebel duebel2 = gruppenX.ElementAt(v + 1).ElementAt(w);
                        achsabstaendeX[v + 1].ReqAchsabstand = duebel2.MyPosition.X - duebel1.MyPosition.X;
                        mvm.DuebelListe[duebel1.Id].Text_Achs_sx[duebel2.Id] = "Text_achs_sx" + (v + 1).ToString();
                        mvm.DuebelListe[duebel2.Id].Text_Achs_sx[duebel1.Id] = "Text_achs_sx" + (v + 1).ToString();
                    }
                }
            }
            mvm.Exist_achs_sx = achsabstaendeX;

            // Randabstände
            var sortiertX = mvm.DuebelListe.OrderBy(x => x.MyPosition.X);
            var sortiertY = mvm.DuebelListe.OrderBy(y => y.MyPosition.Z);
            // An edge distance is computed only for ticked edges. It is measured from each anchor
            // to the edge line placed at that distance beyond the outermost anchor, and rounded to
            // 3 decimals. For example, an edge distance of 100, an outermost x of -150 and an
            // anchor at 50 give |-100 - 150 - 50| = 300.
            if (ivm.RandLinksChecked || ivm.RandRechtsChecked || ivm.RandObenChecked || ivm.RandUntenChecked)
            {
                for (int i = 0; i < mvm.DuebelListe.Count(); i++)
                {
                    if (ivm.RandLinksChecked)
                        mvm.DuebelListe[i].RandLinks = Math.Round(Math.Abs(-1 * ivm.RandCxMinusText + sortiertX.First().MyPosition.X - mvm.DuebelListe[i].MyPosition.X), 3);
                    if (ivm.RandRechtsChecked)
                        mvm.DuebelListe[i].RandRechts = Math.Round(Math.Abs(ivm.RandCxPlusText + sortiertX.Last().MyPosition.X - mvm.DuebelListe[i].MyPosition.X), 3);
                    if (ivm.RandObenChecked)
                        mvm.DuebelListe[i].RandOben = Math.Round(Math.Abs(-1 * ivm.RandCyPlusText + sortiertY.First().MyPosition.Z - mvm.DuebelListe[i].MyPosition.Z), 3);
                    if (ivm.RandUntenChecked)
                        mvm.DuebelListe[i].RandUnten = Math.Round(Math.Abs(ivm.RandCyMinusText + sortiertY.Last().MyPosition.Z - mvm.DuebelListe[i].MyPosition.Z), 3);
                }
            }
        }

        /// <summary>
        /// Variant of BestimmeDuebelAbstaende. A spacing entry is added only for pairs that pass
        /// the alignment test, and coincident anchors get spacing 1. The edge distances here are
        /// not rounded.
        /// </summary>
        public void BestimmeDuebelAbstaende_Neu()
        {
            ObservableCollection<Achs4Rand> achsabstaendeX = new ObservableCollection<Achs4Rand>();
            ObservableCollection<Achs4Rand> achsabstaendeY = new ObservableCollection<Achs4Rand>();
            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                mvm.DuebelListe[i].Text_Achs_sx.Clear();
                mvm.DuebelListe[i].Text_Achs_sy.Clear();
                for (int k = 0; k < mvm.DuebelListe.Count; k++)
                {
                    mvm.DuebelListe[i].Text_Achs_sx.Add("");
                    mvm.DuebelListe[i].Text_Achs_sy.Add("");
                }
            }

            // Achsabstände in y-Richtung
            var gruppenY = from s in mvm.DuebelListe
                           orderby s.MyPosition.Z, s.MyPosition.X
                           group s by s.MyPosition.Z into newGroup
                           orderby newGroup.Key
                           select newGroup;
            // Only the placeholder is added up front here. Further entries are appended inside the
            // pair loop, one for each pair that passes the test.
            achsabstaendeY.Add(new Achs4Rand(0, 0, 0, "", 0));
            for (int l = 0; l < gruppenY.Count() - 1; l++)
            {
                for (int m = 0; m < gruppenY.ElementAt(l).Count(); m++)
                {
                    for (int o = 0; o < gruppenY.ElementAt(l + 1).Count(); o++)
                    {
                        Duebel duebel1 = gruppenY.ElementAt(l).ElementAt(m);
                        Duebel duebel2 = gruppenY.ElementAt(l + 1).ElementAt(o);
                        double abstandZ = duebel2.MyPosition.Z - duebel1.MyPosition.Z;
                        double abstandX = duebel2.MyPosition.X - duebel1.MyPosition.X;
                        if (abstandX.Equals(0) || !abstandZ.Equals(0))
                        {
                            achsabstaendeY.Add(new Achs4Rand(0, 0, 0, "", 0));
                            if (abstandX.Equals(0) && abstandZ.Equals(0))
                                achsabstaendeY[l + 1].ReqAchsabstand = 1;
                            else
                                achsabstaendeY[l + 1].ReqAchsabstand = abstandZ;
                            mvm.DuebelListe[duebel1.Id].Text_Achs_sy[duebel2.Id] = "Text_achs_sy" + (l + 1).ToString();
                            mvm.DuebelListe[duebel2.Id].Text_Achs_sy[duebel1.Id] = "Text_achs_sy" + (l + 1).ToString();
                        }
                    }
                }
            }
            mvm.Exist_achs_sy = achsabstaendeY;

            // Achsabstände in x-Richtung
            var gruppenX = from s in mvm.DuebelListe
                           orderby s.MyPosition.X, s.MyPosition.Z
                           group s by s.MyPosition.X into newGroup
                           orderby newGroup.Key
                           select newGroup;
            achsabstaendeX.Add(new Achs4Rand(0, 0, 0, "", 0));
            for (int v = 0; v < gruppenX.Count() - 1; v++)
            {
                for (int z = 0; z < gruppenX.ElementAt(v).Count(); z++)
                {
                    for (int w = 0; w < gruppenX.ElementAt(v + 1).Count(); w++)
                    {
                        Duebel duebel1 = gruppenX.ElementAt(v).ElementAt(z);
                        Duebel duebel2 = gruppenX.ElementAt(v + 1).ElementAt(w);
                        double abstandZ = duebel2.MyPosition.Z - duebel1.MyPosition.Z;
                        double abstandX = duebel2.MyPosition.X - duebel1.MyPosition.X;
                        // The x test mirrors the y test with X and Z swapped.
                        if (abstandZ.Equals(0) || !abstandX.Equals(0))
                        {
                            achsabstaendeX.Add(new Achs4Rand(0, 0, 0, "", 0));
                            if (abstandZ.Equals(0) && abstandX.Equals(0))
                                achsabstaendeX[v + 1].ReqAchsabstand = 1;
                            else
                                achsabstaendeX[v + 1].ReqAchsabstand = abstandX;
                            mvm.DuebelListe[duebel1.Id].Text_Achs_sx[duebel2.Id] = "Text_achs_sx" + (v + 1).ToString();
                            mvm.DuebelListe[duebel2.Id].Text_Achs_sx[duebel1.Id] = "Text_achs_sx" + (v + 1).ToString();
                        }
                    }
                }
            }
            mvm.Exist_achs_sx = achsabstaendeX;

            // Randabstände
            var sortiertX = mvm.DuebelListe.OrderBy(x => x.MyPosition.X);
            var sortiertY = mvm.DuebelListe.OrderBy(y => y.MyPosition.Z);
            if (ivm.RandLinksChecked || ivm.RandRechtsChecked || ivm.RandObenChecked || ivm.RandUntenChecked)
            {
                for (int i = 0; i < mvm.DuebelListe.Count(); i++)
                {
                    if (ivm.RandLinksChecked)
                        mvm.DuebelListe[i].RandLinks = Math.Abs(-1 * ivm.RandCxMinusText + sortiertX.First().MyPosition.X - mvm.DuebelListe[i].MyPosition.X);
                    if (ivm.RandRechtsChecked)
                        mvm.DuebelListe[i].RandRechts = Math.Abs(ivm.RandCxPlusText + sortiertX.Last().MyPosition.X - mvm.DuebelListe[i].MyPosition.X);
                    if (ivm.RandObenChecked)
                        mvm.DuebelListe[i].RandOben = Math.Abs(-1 * ivm.RandCyPlusText + sortiertY.First().MyPosition.Z - mvm.DuebelListe[i].MyPosition.Z);
                    if (ivm.RandUntenChecked)
                        mvm.DuebelListe[i].RandUnten = Math.Abs(ivm.RandCyMinusText + sortiertY.Last().MyPosition.Z - mvm.DuebelListe[i].MyPosition.Z);
                }
            }
        }

        /// <summary>
        /// Same logic as BestimmeDuebelAbstaende, but without rounding the edge distances.
        /// </summary>
        public void BestimmeDuebelAbstaende_orig()
        {
            ObservableCollection<Achs4Rand> achsabstaendeX = new ObservableCollection<Achs4Rand>();
            ObservableCollection<Achs4Rand> achsabstaendeY = new ObservableCollection<Achs4Rand>();
            for (int i = 0; i < mvm.DuebelListe.Count; i++)
            {
                mvm.DuebelListe[i].Text_Achs_sx.Clear();
                mvm.DuebelListe[i].Text_Achs_sy.Clear();
                for (int k = 0; k < mvm.DuebelListe.Count; k++)
                {
                    mvm.DuebelListe[i].Text_Achs_sx.Add("");
                    mvm.DuebelListe[i].Text_Achs_sy.Add("");
                }
            }

            // Achsabstände in y-Richtung
            var gruppenY = from s in mvm.DuebelListe
                           orderby s.MyPosition.Z, s.MyPosition.X
                           group s by s.MyPosition.Z into newGroup
                           orderby newGroup.Key
                           select newGroup;
            achsabstaendeY.Add(new Achs4Rand(0, 0, 0, "", 0));
            for (int l = 0; l < gruppenY.Count() - 1; l++)
            {
                achsabstaendeY.Add(new Achs4Rand(0, 0, 0, "", 0));
                for (int m = 0; m < gruppenY.ElementAt(l).Count(); m++)
                {
                    for (int o = 0; o < gruppenY.ElementAt(l + 1).Count(); o++)
                    {
                        Duebel duebel1 = gruppenY.ElementAt(l).ElementAt(m);
                        Duebel duebel2 = gruppenY.ElementAt(l + 1).ElementAt(o);
                        // As in BestimmeDuebelAbstaende, all pairs between two rows write the same
                        // entry, and the last write stays.
                        achsabstaendeY[l + 1].ReqAchsabstand = duebel2.MyPosition.Z - duebel1.MyPosition.Z;
                        mvm.DuebelListe[duebel1.Id].Text_Achs_sy[duebel2.Id] = "Text_achs_sy" + (l + 1).ToString();
                        mvm.DuebelListe[duebel2.Id].Text_Achs_sy[duebel1.Id] = "Text_achs_sy" + (l + 1).ToString();
                    }
                }
            }
            mvm.Exist_achs_sy = achsabstaendeY;

            // Achsabstände in x-Richtung
            var gruppenX = from s in mvm.DuebelListe
                           orderby s.MyPosition.X, s.MyPosition.Z
                           group s by s.MyPosition.X into newGroup
                           orderby newGroup.Key
                           select newGroup;
            achsabstaendeX.Add(new Achs4Rand(0, 0, 0, "", 0));
            for (int v = 0; v < gruppenX.Count() - 1; v++)
            {
                achsabstaendeX.Add(new Achs4Rand(0, 0, 0, "", 0));
                for (int z = 0; z < gruppenX.ElementAt(v).Count(); z++)
                {
                    for (int w = 0; w < gruppenX.ElementAt(v + 1).Count(); w++)
                    {
                        Duebel duebel1 = gruppenX.ElementAt(v).ElementAt(z);
                        Duebel duebel2 = gruppenX.ElementAt(v + 1).ElementAt(w);
                        achsabstaendeX[v + 1].ReqAchsabstand = duebel2.MyPosition.X - duebel1.MyPosition.X;
                        mvm.DuebelListe[duebel1.Id].Text_Achs_sx[duebel2.Id] = "Text_achs_sx" + (v + 1).ToString();
                        mvm.DuebelListe[duebel2.Id].Text_Achs_sx[duebel1.Id] = "Text_achs_sx" + (v + 1).ToString();
                    }
                }
            }
            mvm.Exist_achs_sx = achsabstaendeX;

            // Randabstände
            var sortiertX = mvm.DuebelListe.OrderBy(x => x.MyPosition.X);
            var sortiertY = mvm.DuebelListe.OrderBy(y => y.MyPosition.Z);
            if (ivm.RandLinksChecked || ivm.RandRechtsChecked || ivm.RandObenChecked || ivm.RandUntenChecked)
            {
                for (int i = 0; i < mvm.DuebelListe.Count(); i++)
                {
                    if (ivm.RandLinksChecked)
                        mvm.DuebelListe[i].RandLinks = Math.Abs(-1 * ivm.RandCxMinusText + sortiertX.First().MyPosition.X - mvm.DuebelListe[i].MyPosition.X);
                    if (ivm.RandRechtsChecked)
                        mvm.DuebelListe[i].RandRechts = Math.Abs(ivm.RandCxPlusText + sortiertX.Last().MyPosition.X - mvm.DuebelListe[i].MyPosition.X);
                    if (ivm.RandObenChecked)
                        mvm.DuebelListe[i].RandOben = Math.Abs(-1 * ivm.RandCyPlusText + sortiertY.First().MyPosition.Z - mvm.DuebelListe[i].MyPosition.Z);
                    if (ivm.RandUntenChecked)
                        mvm.DuebelListe[i].RandUnten = Math.Abs(ivm.RandCyMinusText + sortiertY.Last().MyPosition.Z - mvm.DuebelListe[i].MyPosition.Z);
                }
            }
        }

        /// <summary>
        /// Rebuilds DuebelListe with one anchor per hole. Each anchor's Id equals its list index,
        /// and later code such as BestimmeDuebelAbstaende relies on that to index DuebelListe and
        /// the Text_Achs lists. Holes must already have AchsX/AchsY indices that are valid for
        /// Achsabstaende_sx/sy.
        /// </summary>
        public void BerechneDuebelPosition(double summeAchsX, double summeAchsY)
        {
            // With a null list the method returns before touching any position. DuebelListe and
            // VerschiebungDlx/Dly keep their previous values, and Execute goes on with them.
            if (mvm.DuebelListe == null) return;

            ObservableCollection<Duebel> neueDuebelListe = new ObservableCollection<Duebel>();
            for (int i = 0; i < ivm.SelectedAnkerGruppe.Loecher.Count; i++)
            {
                // gapSizeChanged is called once per hole, before the new list is assigned, so
                // during these calls DuebelListe still holds the previous anchors.
                mvm.gapSizeChanged();
                neueDuebelListe.Add(new Duebel(i));
                // Anchor i gets hole i, so the anchor order follows the order of Loecher.
                neueDuebelListe.Last().Loch = ivm.SelectedAnkerGruppe.Loecher[i];
            }
            // The list is swapped in one assignment after all anchors exist. Positions are set
            // afterwards through DuebelListe[i].
            mvm.DuebelListe = neueDuebelListe;

            double summeX = 0;
            double summeY = 0;
            for (int i = 0; i < ivm.SelectedAnkerGruppe.Loecher.Count(); i++)
            {
                Loch loch = ivm.SelectedAnkerGruppe.Loecher[i];
                double randDreieck;

                double abstandX = 0;
                // The hole x position is the running sum of spacings up to its column. Index 0
                // holds 0, so column 0 sits right at the edge offset. With spacings [0, 200] and
                // AchsX 1, abstandX = 200.
                for (int j = 0; j <= loch.AchsX; j++)
                    abstandX += ivm.Achsabstaende_sx[j];
                switch (ivm.SelectedAnkerPlatte.Id)
                {
                    // Without a plate (id 30000), the pattern is simply centred on the sum of the
                    // spacings. With SummeAchsX 200, the holes are at -100 and +100.
                    case 30000:
                        loch.X = -1 * summeAchsX / 2 + abstandX;
                        break;
                    // On the triangular plates, the start point is the circumradius Dimy / sqrt(3)
                    // measured from the triangle centre, rounded to 0.1. With Dimy 173.2 this
                    // gives 100.0.
                    case 41000:
                        randDreieck = Math.Round(ivm.DimyText / Math.Sqrt(3), 1);
                        loch.X = Math.Round(-1 * randDreieck + ivm.Rand_lxNegText + abstandX, 1);
                        break;
                    case 43000:
                        randDreieck = Math.Round(ivm.DimyText / Math.Sqrt(3), 1);
                        loch.X = Math.Round(randDreieck - ivm.DimxText + ivm.Rand_lxNegText + abstandX, 1);
                        break;
                    // On a rectangular plate the origin is the plate centre. With Dimx 300,
                    // Rand_lxNeg 50 and abstandX 200, the hole sits at -150 + 50 + 200 = 100.
                    default:
                        loch.X = -1 * ivm.DimxText / 2 + ivm.Rand_lxNegText + abstandX;
                        break;
                }
                summeX += loch.X;

                double abstandY = 0;
                for (int j = 0; j <= loch.AchsY; j++)
                    abstandY += ivm.Achsabstaende_sy[j];
                switch (ivm.SelectedAnkerPlatte.Id)
                {
                    // Without a plate the rows are centred in the same way: SummeAchsY 100 and a
                    // first-row abstandY of 0 give -50.
                    case 30000:
                        loch.Y = -1 * summeAchsY / 2 + abstandY;
                        break;
                    // Plates 42000 and 40000 take the circumradius from DimxText, as
                    // BerechnePlattenEckpunkte does for these two plates.
                    case 42000:
                        randDreieck = Math.Round(ivm.DimxText / Math.Sqrt(3), 1);
                        loch.Y = Math.Round(-1 * randDreieck + ivm.Rand_lyPosText + abstandY, 1);
                        break;
                    case 40000:
                        randDreieck = Math.Round(ivm.DimxText / Math.Sqrt(3), 1);
                        // With circumradius 115.5, DimyText 173.2, Rand_lyPosText 27.7 and
                        // abstandY 0, the first row lands at 115.5 - 173.2 + 27.7 = -30.0.
                        loch.Y = Math.Round(randDreieck - ivm.DimyText + ivm.Rand_lyPosText + abstandY, 1);
                        break;
                    // For plate 60000 the y start uses DimxText, the same dimension as in x.
                    case 60000:
                        loch.Y = -1 * ivm.DimxText / 2 + ivm.Rand_lyPosText + abstandY;
                        break;
                    default:
                        loch.Y = -1 * ivm.DimyText / 2 + ivm.Rand_lyPosText + abstandY;
                        break;
                }
                // Y is accumulated with the opposite sign, so VerschiebungDly is measured in the
                // downward-positive direction that ExzentricYText uses in the lever-arm formulas.
                summeY -= loch.Y;

                // The anchor receives the final hole coordinates, and later steps read anchor
                // positions back through MyPosition.
                mvm.DuebelListe[i].ankerPositionBerechnen(loch.X, loch.Y);
            }
            // The mean hole position is the offset between the plate origin and the centroid of
            // the anchor group. For example, holes at x = -100 and 200 give VerschiebungDlx = 50.
            // An empty hole list would divide by zero here.
            mvm.VerschiebungDlx = Math.Round(summeX / ivm.SelectedAnkerGruppe.Loecher.Count(), 3);
            // Holes at y -50 and 150 give summeY -100 and VerschiebungDly -50.
            mvm.VerschiebungDly = Math.Round(summeY / ivm.SelectedAnkerGruppe.Loecher.Count(), 3);
        }
        #endregion
        #region metods for anchor plate
        /// <summary>
        /// Sets the round hole diameter and slot length. With an approval-chosen diameter, the
        /// seismic value replaces it only when seismic design, Montageart 1 and an unfilled gap all
        /// apply.
        /// </summary>
        private void setLochdimensionen()
        {
            // With DfWaehlbarChecked the diameter comes from the anchor's Av_ values; otherwise it
            // is User_dfText as entered.
            if (ivm.DfWaehlbarChecked)
            {
                mvm.DurchmesserRundloch = mvm.SelectedAnchor.Av_df;
                // The Av_dfSeis >= 0 test keeps Av_df when Av_dfSeis is negative.
                if (mvm.SeismischBtChecked && mvm.SelectedAnchor.Av_dfSeis >= 0 && ivm.SelectedMontageart.Id == 1 && ivm.GapNotFilledChecked)  //darf keine Verfüllung anbringen
                {
                    mvm.DurchmesserRundloch = mvm.SelectedAnchor.Av_dfSeis;
                }
            }
            else
            {
                mvm.DurchmesserRundloch = mvm.InputViewModel.User_dfText;
            }

            if (ivm.DflFestChecked)
            {
                // Example: an Av_dA_Anbauteil of 10 gives a slot length of 25.
                if (ivm.DfWaehlbarChecked)
                {
                    // The slot length is 2.5 times Av_dA_Anbauteil of the anchor.
                    mvm.LaengeLangloch = 2.5 * mvm.SelectedAnchor.Av_dA_Anbauteil;
                }
                else
                {
                    // When DflFest is ticked but neither DfWaehlbar nor DfUser is, LaengeLangloch
                    // keeps its previous value.
                    if (ivm.DfUserChecked)
                    {
                        // For a user diameter, the slot length is 2.5 times (diameter - 2). For
                        // example, a diameter of 14 gives 2.5 * 12 = 30.
                        mvm.LaengeLangloch = 2.5 * (mvm.DurchmesserRundloch - 2);
                    }
                }
            }
            else
            {
                mvm.LaengeLangloch = ivm.User_dflText;
            }
        }

        /// <summary>
        /// Returns the plate outline for drawing and for the concrete edges. Zero dimensions are
        /// first raised to 1 so the outline never collapses to a point. A missing plate (30000)
        /// returns an empty list.
        /// </summary>
        private List<Point2D> BerechnePlattenEckpunkte()
        {
            // The clamp writes back into the input view model, so a 0 entered by the user reads as
            // 1 afterwards. Earlier steps of Execute in this run have already used the unclamped
            // values. Plate 30000 is exempt because it has no outline.
            if (ivm.SelectedAnkerPlatte.Id != 30000)
            {
                if (dEquals(ivm.DimxText, 0))
                    ivm.DimxText = 1;
                if (dEquals(ivm.DimyText, 0))
                    ivm.DimyText = 1;
                if (dEquals(ivm.DimtText, 0))
                    ivm.DimtText = 1;
            }

            List<Point2D> punktePlatte = new List<Point2D>();
            switch (ivm.SelectedAnkerPlatte.Id)
            {
                case 20000:
                    // 72 sectors place a point every 5°. Unlike the triangles and the ring, this
                    // outline is not closed by repeating its first point.
                    punktePlatte = createCircle(ivm.SelectedAnkerPlatte.PlattenRadius * 2, 72);
                    break;
                case 40000:
                    // Triangle: circumradius = side / sqrt(3), rounded to 0.1. The first point is
                    // appended again to close the outline. The 41000, 42000 and 43000 variants are
                    // the same triangle rotated in steps of 90°.
                    punktePlatte = createCircle(Math.Round(ivm.DimxText / Math.Sqrt(3), 1) * 2, 3);
                    punktePlatte.Add(new Point2D(punktePlatte[0].X, punktePlatte[0].Y));
                    break;
                case 41000:
                    punktePlatte = createCircle(Math.Round(ivm.DimyText / Math.Sqrt(3), 1) * 2, 3);
                    punktePlatte.Add(new Point2D(punktePlatte[0].X, punktePlatte[0].Y));
                    // rotateFigure rounds every coordinate to 4 decimals, so the rotated triangles
                    // are rounded while the 40000 triangle keeps full precision.
                    punktePlatte = rotateFigure(punktePlatte, 90);
                    break;
                case 42000:
                    punktePlatte = createCircle(Math.Round(ivm.DimxText / Math.Sqrt(3), 1) * 2, 3);
                    punktePlatte.Add(new Point2D(punktePlatte[0].X, punktePlatte[0].Y));
                    punktePlatte = rotateFigure(punktePlatte, 180);
                    break;
                case 43000:
                    punktePlatte = createCircle(Math.Round(ivm.DimyText / Math.Sqrt(3), 1) * 2, 3);
                    punktePlatte.Add(new Point2D(punktePlatte[0].X, punktePlatte[0].Y));
                    punktePlatte = rotateFigure(punktePlatte, 270);
                    break;
                case 50000:
                    // Rhombus with its corners on the axes. The first point is repeated to close
                    // the outline.
                    punktePlatte.Add(new Point2D(ivm.DimxText / 2, 0));
                    punktePlatte.Add(new Point2D(0, -ivm.DimyText / 2));
                    punktePlatte.Add(new Point2D(-ivm.DimxText / 2, 0));
                    punktePlatte.Add(new Point2D(0, ivm.DimyText / 2));
                    punktePlatte.Add(new Point2D(ivm.DimxText / 2, 0));
                    break;
                // Ring plate: the outer circle closed on itself, followed by the inner circle of
                // diameter DimyText, also closed. Both outlines go into one list.
                case 60000:
                    // 36 sectors give 10° steps. Point2D is a class, since its X and Y are changed
                    // in place in BerechneProfilEckpunkte, so adding punktePlatte[0] again stores
                    // the same object twice.
                    punktePlatte = createCircle(ivm.SelectedAnkerPlatte.PlattenRadius * 2, 36);
                    punktePlatte.Add(punktePlatte[0]);
                    // The inner circle's diameter is DimyText itself, while the outer one comes
                    // from PlattenRadius.
                    List<Point2D> innenKreis = createCircle(ivm.DimyText, 36);
                    foreach (Point2D p in innenKreis)
                    {
                        punktePlatte.Add(p);
                    }
                    punktePlatte.Add(innenKreis[0]);
                    break;
                case 30000:
                    break;
                // Rectangle centred on the origin. Unlike the other shapes, it is not closed by
                // repeating the first point.
                default:
                    punktePlatte.Add(new Point2D(ivm.DimxText / 2, ivm.DimyText / 2));
                    punktePlatte.Add(new Point2D(ivm.DimxText / 2, -ivm.DimyText / 2));
                    punktePlatte.Add(new Point2D(-ivm.DimxText / 2, -ivm.DimyText / 2));
                    punktePlatte.Add(new Point2D(-ivm.DimxText / 2, ivm.DimyText / 2));
                    break;
            }
            return punktePlatte;
        }
        #endregion

        #region metods for zwischenschicht

        /// <summary>
        /// Concrete area around the anchor group. Each side uses the entered edge distance if that
        /// edge is ticked, and otherwise a free distance of max(10 * hef, 60 * dnom) beyond the
        /// outermost hole. With hef 8 and dnom 1.2, this is max(80, 72) = 80.
        /// </summary>
        private List<Point2D> BerechneBetonFlaeche()
        {
            // Randabstände und Koordinaten des Eckpunkte
            double a = 0, b = 0, c = 0, d = 0, e = 0, g = 0, i = 0, k = 0;

            List<Point2D> punkteBeton = new List<Point2D>();

            // The extreme hole coordinates give the outer anchor rows. The list must not be empty,
            // or First() throws.
            var lochbild_X = from x in ivm.SelectedAnkerGruppe.Loecher
                             orderby x.X
                             select x;
            // d and c are the smallest and largest hole x, and a and b the smallest and largest
            // hole y, in the downward-positive hole convention.
            d = lochbild_X.First().X;
            c = lochbild_X.Last().X;
            var lochbild_Y = from y in ivm.SelectedAnkerGruppe.Loecher
                             orderby y.Y
                             select y;
            a = lochbild_Y.First().Y;
            b = lochbild_Y.Last().Y;

            //Achsabstände der äussersten Dübel in x- und y-Richtung (und) Randabstände in y- und x-Richtung
            if (!ivm.RandObenChecked)
                e = a - Math.Max((mvm.SelectedAnchor.SelectedHef * 10),
                                 (mvm.SelectedAnchor.Av_dnom * 60));
            else
                e = a - ivm.RandCyPlusText;
            // Example: holes from x -100 to 100 and y -50 to 50, no edge ticked, hef 8 and dnom
            // 1.2. The free distance is 80, and the rectangle spans x -180 to 180 and y -130 to
            // 130.
            if (!ivm.RandUntenChecked)
                g = b + Math.Max((mvm.SelectedAnchor.SelectedHef * 10),
                                 (mvm.SelectedAnchor.Av_dnom * 60));
            else
                g = b + ivm.RandCyMinusText;

            if (!ivm.RandLinksChecked)
                // Der grössere Wert aus 10*hef und 60*dnom ist massgebend
                i = d - Math.Max((mvm.SelectedAnchor.SelectedHef * 10),
                                 (mvm.SelectedAnchor.Av_dnom * 60));
            else
                i = d - ivm.RandCxMinusText;
            if (!ivm.RandRechtsChecked)
                k = c + Math.Max((mvm.SelectedAnchor.SelectedHef * 10),
                                 (mvm.SelectedAnchor.Av_dnom * 60));
            else
                k = c + ivm.RandCxPlusText;

            //Punkte bestimmen
            //Punkt rechts oben
            punkteBeton.Add(new Point2D(k, g));
            //Punkt rechts unten
            punkteBeton.Add(new Point2D(k, e));
            //Punkt links unten
            punkteBeton.Add(new Point2D(i, e));
            //Punkt links oben
            punkteBeton.Add(new Point2D(i, g));
            //Punkt rechts oben
            punkteBeton.Add(new Point2D(k, g));

            // The editor receives the same four edge coordinates as the polygon.
            AnkergruppenEditorViewModel agEditorVM = sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel;
            agEditorVM.RandRechts = k;
            agEditorVM.RandLinks = i;
            // e is the smaller y edge and g the larger one. Hole y values grow downward, so e is
            // assigned to RandOben and g to RandUnten.
            agEditorVM.RandOben = e;
            agEditorVM.RandUnten = g;
            // The scale is reset to hidden here. Each Betonrand method sets it visible again if it
            // shortens a long edge distance for drawing.
            sharedMainWindow.mainViewModel.Masstab_sichtbar = Visibility.Hidden;
            // The four methods read DuebelListe and PlattenEckpunkte, both rebuilt earlier in
            // Execute. Each may set Masstab_sichtbar to Visible and none sets it back, so one
            // shortened edge is enough to show the scale.
            BerechneBetonrandYpos();
            BerechneBetonrandXpos();
            BerechneBetonrandXneg();
            BerechneBetonrandYneg();
            // The returned polygon is closed: five points, with the first corner repeated at the
            // end.
            return punkteBeton;
        }


        /// <summary>
        /// Liefert die Anordnung des zentrischen Achssystems für das Profil als array in Abhängigkeit der Profilreihe.
        /// Zudem kann die Kopfplattendimension für den extremen Sonderfall von Warnungen modifiziert werden.
        /// </summary>
        /// <param name="typ">String für Typ von Ouptput. Default = "" for Profildimension.
        ///                                               String = "Warnung" for Warnung Dimensionen.</param>
        /// <returns>Liste von Listen von Punkten im gleichen Format die Sichtbarmachung der Profile in Zwischenschicht-Editor,
        /// Vorschaubildern im Eingabe-Fenster und in der statischen Berechnung</returns>
        public static List<List<Point2D>> BerechneProfilEckpunkte(string typ = "")
        {
            // Result layout: in the default mode, detail parts come first and the combined outline
            // last. Every shape list is rotated and shifted in the same way.
            List<List<Point2D>> punkteProfil = new List<List<Point2D>>();

            // Rundpunkte Warnung
            double w = 0;
            // Being static, this method reads the static ivm, so it works only after some
            // constructor has set it. Any typ other than "" and "Warnung" leaves w at 0 but still
            // skips the detail parts, which are built only when typ is "".
            if (typ == "Warnung")
                w = 5;

            // b and h are half-widths. Stegdicke and Flanschdicke are full thicknesses, and the x2
            // suffix marks a half. The warning margin is added once to each half size and twice to
            // each full thickness.
            double b = ivm.SelectedProfildimension.Breite / 2 + w;
            double h = ivm.SelectedProfildimension.Hoehe / 2 + w;
            double a_k = ivm.SelectedProfildimension.Stegdicke + 2 * w;
            double a_k2 = ivm.SelectedProfildimension.Stegdicke / 2 + w;
            double t_f = ivm.SelectedProfildimension.Flanschdicke + 2 * w;
            double t_f2 = ivm.SelectedProfildimension.Flanschdicke / 2 + w;
            // WinkelProfilUser is in degrees. modifyFigure turns every shape about the origin by
            // this angle before adding the eccentricity.
            double phi = ivm.WinkelProfilUser;

            // A user-defined section replaces the catalogue dimensions. Here the half thicknesses
            // are taken from the full values after the margin has been added.
            if (ivm.ProfilUserChecked)
            {
                b = ivm.UserProfilbreite * 0.5 + w;
                h = ivm.UserProfilhoehe * 0.5 + w;
                a_k = ivm.UserProfilStegdicke + 2 * w;
                a_k2 = a_k * 0.5;
                t_f = ivm.UserProfilFlanschdicke + 2 * w;
                t_f2 = t_f * 0.5;
            }

            double ex = sharedMainWindow.mainViewModel.InputViewModel.ExzentricXText;
            // y is negated because the eccentricity input is downward-positive while the outline
            // is drawn upward-positive.
            double ey = -1 * sharedMainWindow.mainViewModel.InputViewModel.ExzentricYText;

            // Each case adds its detail parts only when typ is "", then always adds one outline
            // list last. An unknown Profilreihe Id returns an empty list.
            switch (ivm.SelectedProfilreihe.Id)
            {
                case 2000:
                case 3000:
                case 4000:
                case 5000:
                case 6000:
                case 7000:
                case 8000:
                {
                    if (typ == "")
                    {
                        // The numbers at the line ends label vertices and do not match list
                        // positions. This first list covers the lower flange together with half
                        // the web thickness.
                        List<Point2D> innerPointsPr =
                                             new List<Point2D> { new Point2D(0, -1 * h),                    // 0
                                                                 new Point2D(b, -1 * h),                    // 1
                                                                 new Point2D(-1 * b, -1 * h),               // 3
                                                                 new Point2D(-1 * b, -1 * (h - t_f)),       // 4
                                                                 new Point2D(-1 * a_k2, -1 * (h - t_f)),    // 5
                                                                 new Point2D(0, -1 * h),                    // 6
                                                                 new Point2D(a_k2, -1 * (h - t_f)),         // 12
                                                                 new Point2D(b, -1 * (h - t_f)) };          // 11
                        // modifyFigure returns a new list, so the local variable is reassigned to
                        // the turned and shifted copy.
                        innerPointsPr = modifyFigure(innerPointsPr, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(innerPointsPr);

                        // layer1PointsPr is the lower list mirrored in y, so it covers the upper
                        // flange.
                        List<Point2D> layer1PointsPr =
                                             new List<Point2D> { new Point2D(0, h),                    // 0
                                                                 new Point2D(b, h),                    // 1
                                                                 new Point2D(-1 * b, h),               // 3
                                                                 new Point2D(-1 * b, (h - t_f)),       // 4
                                                                 new Point2D(-1 * a_k2, (h - t_f)),    // 5
                                                                 new Point2D(0, h),                    // 6
                                                                 new Point2D(a_k2, (h - t_f)),         // 12
                                                                 new Point2D(b, (h - t_f)) };          // 11
                        layer1PointsPr = modifyFigure(layer1PointsPr, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(layer1PointsPr);

                        // The web list spans from -(h - t_f) to h - t_f at half-width a_k2 and
                        // starts from the origin.
                        List<Point2D> layer2PointsPr =
                                             new List<Point2D> { new Point2D(0, 0),                      // 0
                                                                 new Point2D(a_k2, -1 * (h - t_f)),      // 12
                                                                 new Point2D(0, -1 * h),                 // 6
                                                                 new Point2D(-1 * a_k2, -1 * (h - t_f)), // 5
                                                                 new Point2D(-1 * a_k2, (h - t_f)),      // 4
                                                                 new Point2D(0, h),                      // 2
                                                                 new Point2D(a_k2, (h - t_f)) };         // 10
                        layer2PointsPr = modifyFigure(layer2PointsPr, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(layer2PointsPr);
                    }

                    // Example: b 50, h 100 and t_f 10 put the inner flange edges at y ±90 and the
                    // outline corners at (±50, ±100). The list starts at the lower right corner
                    // and is not closed.
                    List<Point2D> endPoints_I =
                                         new List<Point2D> { new Point2D(b, -1 * h),
                                                             new Point2D(-1 * b, -1 * h),
                                                             new Point2D(-1 * b, -1 * (h - t_f)),
                                                             new Point2D(-1 * a_k2, -1 * (h - t_f)),
                                                             new Point2D(-1 * a_k2, h - t_f),
                                                             new Point2D(-1 * b, h - t_f),
                                                             new Point2D(-1 * b, h),
                                                             new Point2D(b, h),
                                                             new Point2D(b, h - t_f),
                                                             new Point2D(a_k2, h - t_f),
                                                             new Point2D(a_k2, -1 * (h - t_f)),
                                                             new Point2D(b, -1 * (h - t_f)) };
                    endPoints_I = modifyFigure(endPoints_I, phi, new Point2D(0, 0), ex, ey);
                    punkteProfil.Add(endPoints_I);
                    break;
                }

                case 9000:
                {
                    // For a user U section, the centroid offset in x is computed from the web
                    // alone, because both flanges are centred on x = 0. For example, with b 50,
                    // a_k2 3 and h - t_f 90, the web sits at -47.
                    double sp_ex_U = ivm.SelectedProfildimension.SP_ex;
                    if (ivm.ProfilUserChecked)
                    {
                        double sp_ex_steg = -1 * (b - a_k2);
                        double stegflaeche_U = 2 * (h - t_f) * a_k;
                        double flanschflaeche_U = 2 * b * t_f;
                        double profilflaeche_U = stegflaeche_U + flanschflaeche_U + flanschflaeche_U;
                        // Example: h 100, t_f 10, a_k 6 and b 50 give a web area of 1080, 1000 for
                        // each flange and 3080 in total, so sp_ex_U = 1080 × -47 / 3080 = -16.48.
                        sp_ex_U = Math.Round((stegflaeche_U * sp_ex_steg) / profilflaeche_U, 2);
                    }
                    if (typ == "")
                    {
                        // Subtracting sp_ex_U shifts every point so that the centroid lies at x =
                        // 0 before rotation, so phi turns the U about its centroid.
                        List<Point2D> flanschUnten =
                                             new List<Point2D> { new Point2D(0 - sp_ex_U, -1 * (h - t_f2)),
                                                                 new Point2D(b - sp_ex_U, -1 * h),
                                                                 new Point2D(-1 * b - sp_ex_U, -1 * h),
                                                                 new Point2D(-1 * (b - a_k) - sp_ex_U, -1 * (h - t_f)),
                                                                 new Point2D(b - sp_ex_U, -1 * (h - t_f)) };
                        flanschUnten = modifyFigure(flanschUnten, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(flanschUnten);

                        List<Point2D> steg =
                                             new List<Point2D> { new Point2D(-1 * (b - a_k2) - sp_ex_U, 0),
                                                                 new Point2D(-1 * b - sp_ex_U, -1 * h),
                                                                 new Point2D(-1 * b - sp_ex_U, h),
                                                                 new Point2D(-1 * (b - a_k) - sp_ex_U, h - t_f),
                                                                 new Point2D(-1 * (b - a_k) - sp_ex_U, -1 * (h - t_f)) };
                        steg = modifyFigure(steg, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(steg);

                        List<Point2D> flanschOben =
                                             new List<Point2D> { new Point2D(0 - sp_ex_U, h - t_f),
                                                                 new Point2D(-1 * b - sp_ex_U, h),
                                                                 new Point2D(b - sp_ex_U, h),
                                                                 new Point2D(b - sp_ex_U, h - t_f),
                                                                 new Point2D(-1 * (b - a_k) - sp_ex_U, h - t_f) };
                        flanschOben = modifyFigure(flanschOben, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(flanschOben);
                    }

                    List<Point2D> endPoints_U =
                                         new List<Point2D> { new Point2D(b - sp_ex_U, -1 * h),
                                                             new Point2D(-1 * b - sp_ex_U, -1 * h),
                                                             new Point2D(-1 * b - sp_ex_U, h),
                                                             new Point2D(b - sp_ex_U, h),
                                                             new Point2D(b - sp_ex_U, h - t_f),
                                                             new Point2D(-1 * (b - a_k) - sp_ex_U, h - t_f),
                                                             new Point2D(-1 * (b - a_k) - sp_ex_U, -1 * (h - t_f)),
                                                             new Point2D(b - sp_ex_U, -1 * (h - t_f)) };
                    endPoints_U = modifyFigure(endPoints_U, phi, new Point2D(0, 0), ex, ey);
                    punkteProfil.Add(endPoints_U);
                    break;
                }

                case 10000:
                {
                    double sp_ey_T = ivm.SelectedProfildimension.SP_ey;
                    if (ivm.ProfilUserChecked)
                    {
                        // For a user T section, the centroid offset in y is area-weighted over
                        // both flange halves and the web. The web is centred on y = 0.
                        double sp_ey_flansch = -1 * (h - t_f2);
                        double flanschFlaeche = (b - a_k2) * t_f;
                        double stegFlaeche = 2 * h * a_k;
                        double profilFlaeche = flanschFlaeche + flanschFlaeche + stegFlaeche;
                        // Example: b 50, h 100, a_k 10 and t_f 10 give 450 for each flange half,
                        // 2000 for the web and 2900 in total, so sp_ey_T = 2 × 450 × -95 / 2900 =
                        // -29.48. Subtracting it lifts the shape by 29.48.
                        sp_ey_T = Math.Round((flanschFlaeche * sp_ey_flansch + flanschFlaeche * sp_ey_flansch) / profilFlaeche, 2);
                    }
                    if (typ == "")
                    {
                        List<Point2D> innerPointsPr =
                                             new List<Point2D> { new Point2D(0, -1 * (h - t_f2) - sp_ey_T),
                                                                 new Point2D(b, -1 * h - sp_ey_T),
                                                                 new Point2D(-1 * b, -1 * h - sp_ey_T),
                                                                 new Point2D(-1 * b, -1 * (h - t_f) - sp_ey_T),
                                                                 new Point2D(-1 * a_k2, -1 * (h - t_f) - sp_ey_T),
                                                                 new Point2D(-1 * a_k2, h - sp_ey_T),
                                                                 new Point2D(a_k2, h - sp_ey_T),
                                                                 new Point2D(a_k2, -1 * (h - t_f) - sp_ey_T),
                                                                 new Point2D(b, -1 * (h - t_f) - sp_ey_T) };
                        innerPointsPr = modifyFigure(innerPointsPr, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(innerPointsPr);
                    }

                    List<Point2D> endPoints_T =
                                         new List<Point2D> { new Point2D(b, -1 * h - sp_ey_T),
                                                             new Point2D(-1 * b, -1 * h - sp_ey_T),
                                                             new Point2D(-1 * b, -1 * (h - t_f) - sp_ey_T),
                                                             new Point2D(-1 * a_k2, -1 * (h - t_f) - sp_ey_T),
                                                             new Point2D(-1 * a_k2, h - sp_ey_T),
                                                             new Point2D(a_k2, h - sp_ey_T),
                                                             new Point2D(a_k2, -1 * (h - t_f) - sp_ey_T),
                                                             new Point2D(b, -1 * (h - t_f) - sp_ey_T) };
                    endPoints_T = modifyFigure(endPoints_T, phi, new Point2D(0, 0), ex, ey);
                    punkteProfil.Add(endPoints_T);
                    break;
                }

                case 11000:
                {
                    // The Z section is built point-symmetric about the origin, so no centroid
                    // shift is applied before rotation.
                    if (typ == "")
                    {
                        List<Point2D> flanschUnten =
                                             new List<Point2D> { new Point2D(0, -1 * (h - t_f2)),
                                                                 new Point2D(a_k2, -1 * h),
                                                                 new Point2D(-1 * b, -1 * h),
                                                                 new Point2D(-1 * b, -1 * (h - t_f)),
                                                                 new Point2D(-1 * a_k2, -1 * (h - t_f)) };
                        flanschUnten = modifyFigure(flanschUnten, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(flanschUnten);

                        List<Point2D> steg =
                                             new List<Point2D> { new Point2D(0, 0),
                                                                 new Point2D(-1 * a_k2, -1 * (h - t_f)),
                                                                 new Point2D(-1 * a_k2, h),
                                                                 new Point2D(a_k2, h - t_f),
                                                                 new Point2D(a_k2, -1 * h) };
                        steg = modifyFigure(steg, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(steg);

                        List<Point2D> flanschOben =
                                             new List<Point2D> { new Point2D(0, h - t_f2),
                                                                 new Point2D(b, h),
                                                                 new Point2D(-1 * a_k2, h),
                                                                 new Point2D(-1 * (a_k2 - t_f), h - t_f),
                                                                 new Point2D(b, h - t_f) };
                        flanschOben = modifyFigure(flanschOben, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(flanschOben);
                    }

                    List<Point2D> endPoints_Z =
                                         new List<Point2D> { new Point2D(a_k2, -1 * h),
                                                             new Point2D(-1 * b, -1 * h),
                                                             new Point2D(-1 * b, -1 * (h - t_f)),
                                                             new Point2D(-1 * a_k2, -1 * (h - t_f)),
                                                             new Point2D(-1 * a_k2, h),
                                                             new Point2D(b, h),
                                                             new Point2D(b, h - t_f),
                                                             new Point2D(a_k2, h - t_f) };
                    endPoints_Z = modifyFigure(endPoints_Z, phi, new Point2D(0, 0), ex, ey);
                    punkteProfil.Add(endPoints_Z);
                    break;
                }

                case 12000:
                case 12100:
                {
                    double sp_ex = ivm.SelectedProfildimension.SP_ex;
                    double sp_ey = ivm.SelectedProfildimension.SP_ey;
                    if (ivm.ProfilUserChecked)
                    {
                        // For a user L section, both legs have thickness a_k. The centroid is the
                        // area-weighted mean of the two legs in x and in y.
                        double sp_ex_steg = -1 * (b - a_k2);
                        double sp_ey_steg = -1 * h + (2 * h - a_k) / 2;
                        double sp_ey_flansch = h - a_k2;
                        double stegFlaeche = (2 * h - a_k) * a_k;
                        double flanschFlaeche = 2 * b * a_k;
                        double profilFlaeche = stegFlaeche + flanschFlaeche;
                        // Example: b 50, h 50 and a_k 10 give a web area of 900 at x -45, y -5 and
                        // a flange area of 1000 at y 45, so sp_ex = -21.32 and sp_ey = 21.32. The
                        // flange spans -b to b, so it adds nothing to sp_ex.
                        sp_ex = Math.Round((stegFlaeche * sp_ex_steg) / profilFlaeche, 2);
                        sp_ey = Math.Round((stegFlaeche * sp_ey_steg + flanschFlaeche * sp_ey_flansch) / profilFlaeche, 2);
                    }
                    if (typ == "")
                    {
                        List<Point2D> steg =
                                             new List<Point2D> { new Point2D(-1 * (b - a_k2) - sp_ex, 0 - sp_ey),
                                                                 new Point2D(-1 * b - sp_ex, -1 * h - sp_ey),
                                                                 new Point2D(-1 * b - sp_ex, h - sp_ey),
                                                                 new Point2D(-1 * (b - a_k) - sp_ex, h - a_k - sp_ey),
                                                                 new Point2D(-1 * (b - a_k) - sp_ex, -1 * h - sp_ey) };
                        steg = modifyFigure(steg, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(steg);

                        List<Point2D> schenkel =
                                             new List<Point2D> { new Point2D(0 - sp_ex, h - a_k2 - sp_ey),
                                                                 new Point2D(b - sp_ex, h - sp_ey),
                                                                 new Point2D(-1 * b - sp_ex, h - sp_ey),
                                                                 new Point2D(-1 * (b - a_k) - sp_ex, h - a_k - sp_ey),
                                                                 new Point2D(b - sp_ex, h - a_k - sp_ey) };
                        schenkel = modifyFigure(schenkel, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(schenkel);
                    }

                    List<Point2D> endPoints_L =
                                         new List<Point2D> { new Point2D(-1 * (b - a_k) - sp_ex, -1 * h - sp_ey),
                                                             new Point2D(-1 * b - sp_ex, -1 * h - sp_ey),
                                                             new Point2D(-1 * b - sp_ex, h - sp_ey),
                                                             new Point2D(b - sp_ex, h - sp_ey),
                                                             new Point2D(b - sp_ex, h - a_k - sp_ey),
                                                             new Point2D(-1 * (b - a_k) - sp_ex, h - a_k - sp_ey) };
                    endPoints_L = modifyFigure(endPoints_L, phi, new Point2D(0, 0), ex, ey);
                    punkteProfil.Add(endPoints_L);
                    break;
                }

                case 13000:
                {
                    if (typ == "")
                    {
                        // The cross is two bars of width 2 × a_k2, one reaching ±b in x and one
                        // reaching ±h in y. Its outline has 12 corners and starts on the right
                        // arm.
                        List<Point2D> armRechts =
                                             new List<Point2D> { new Point2D(0, 0),
                                                                 new Point2D(b, -1 * a_k2),
                                                                 new Point2D(a_k2, -1 * a_k2),
                                                                 new Point2D(0, 0),
                                                                 new Point2D(a_k2, a_k2),
                                                                 new Point2D(b, a_k2) };
                        armRechts = modifyFigure(armRechts, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(armRechts);

                        List<Point2D> armUnten =
                                             new List<Point2D> { new Point2D(0, 0),
                                                                 new Point2D(-1 * a_k2, -1 * h),
                                                                 new Point2D(-1 * a_k2, -1 * a_k2),
                                                                 new Point2D(0, 0),
                                                                 new Point2D(a_k2, -1 * a_k2),
                                                                 new Point2D(a_k2, -1 * h) };
                        armUnten = modifyFigure(armUnten, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(armUnten);

                        List<Point2D> armOben =
                                             new List<Point2D> { new Point2D(0, h - a_k2),
                                                                 new Point2D(-1 * a_k2, h),
                                                                 new Point2D(-1 * a_k2, a_k2),
                                                                 new Point2D(0, 0),
                                                                 new Point2D(a_k2, a_k2),
                                                                 new Point2D(a_k2, h) };
                        armOben = modifyFigure(armOben, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(armOben);

                        List<Point2D> armLinks =
                                             new List<Point2D> { new Point2D(0, 0),
                                                                 new Point2D(-1 * b, -1 * a_k2),
                                                                 new Point2D(-1 * a_k2, -1 * a_k2),
                                                                 new Point2D(0, 0),
                                                                 new Point2D(-1 * a_k2, a_k2),
                                                                 new Point2D(-1 * b, a_k2) };
                        armLinks = modifyFigure(armLinks, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(armLinks);
                    }

                    List<Point2D> endPoints_Kreuz =
                                         new List<Point2D> { new Point2D(b, -1 * a_k2),
                                                             new Point2D(a_k2, -1 * a_k2),
                                                             new Point2D(a_k2, -1 * h),
                                                             new Point2D(-1 * a_k2, -1 * h),
                                                             new Point2D(-1 * a_k2, -1 * a_k2),
                                                             new Point2D(-1 * b, -1 * a_k2),
                                                             new Point2D(-1 * b, a_k2),
                                                             new Point2D(-1 * a_k2, a_k2),
                                                             new Point2D(-1 * a_k2, h),
                                                             new Point2D(a_k2, h),
                                                             new Point2D(a_k2, a_k2),
                                                             new Point2D(b, a_k2) };
                    endPoints_Kreuz = modifyFigure(endPoints_Kreuz, phi, new Point2D(0, 0), ex, ey);
                    punkteProfil.Add(endPoints_Kreuz);
                    break;
                }

                case 14000:
                {
                    if (typ == "")
                    {
                        // Round solid section: the same circle is used for fill and outline, and
                        // it is only shifted because rotation does not change a circle.
                        List<Point2D> kreisInnen = createCircle(h * 2, 36);
                        foreach (Point2D p in kreisInnen)
                        {
                            p.X = p.X + ex;
                            p.Y = p.Y + ey;
                        }
                        punkteProfil.Add(kreisInnen);
                    }
                    // The outline is a fresh circle rather than the detail list, so the in-place
                    // shift of one list does not affect the other.
                    List<Point2D> endPoints_Rund = createCircle(h * 2, 36);
                    foreach (Point2D p in endPoints_Rund)
                    {
                        p.X = p.X + ex;
                        p.Y = p.Y + ey;
                    }
                    punkteProfil.Add(endPoints_Rund);
                    break;
                }

                case 15000:
                case 16000:
                {
                    if (typ == "")
                    {
                        // Profilreihe 15000 and 16000 give the same full rectangle, 2b × 2h,
                        // centred on the origin.
                        List<Point2D> innerPointsPr =
                                             new List<Point2D> { new Point2D(0, 0),
                                                                 new Point2D(b, -1 * h),
                                                                 new Point2D(-1 * b, -1 * h),
                                                                 new Point2D(-1 * b, h),
                                                                 new Point2D(b, h) };
                        innerPointsPr = modifyFigure(innerPointsPr, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(innerPointsPr);
                    }
                    List<Point2D> endPoints_Rechteck =
                                         new List<Point2D> { new Point2D(b, -1 * h),
                                                             new Point2D(-1 * b, -1 * h),
                                                             new Point2D(-1 * b, h),
                                                             new Point2D(b, h) };
                    endPoints_Rechteck = modifyFigure(endPoints_Rechteck, phi, new Point2D(0, 0), ex, ey);
                    punkteProfil.Add(endPoints_Rechteck);
                    break;
                }

                case 17000:
                {
                    if (typ == "")
                    {
                        // Two parallel plates of thickness a_k, with their outer faces at x = -b
                        // and x = b.
                        List<Point2D> blechLinks =
                                             new List<Point2D> { new Point2D(-1 * (b - a_k2), 0),
                                                                 new Point2D(-1 * b, -1 * h),
                                                                 new Point2D(-1 * b, h),
                                                                 new Point2D(-1 * (b - a_k), h),
                                                                 new Point2D(-1 * (b - a_k), -1 * h) };
                        blechLinks = modifyFigure(blechLinks, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(blechLinks);

                        List<Point2D> blechRechts =
                                             new List<Point2D> { new Point2D(b - a_k2, 0),
                                                                 new Point2D(b, -1 * h),
                                                                 new Point2D(b, h),
                                                                 new Point2D(b - a_k, h),
                                                                 new Point2D(b - a_k, -1 * h) };
                        blechRechts = modifyFigure(blechRechts, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(blechRechts);
                    }
                    // The outline list holds both rectangles one after the other, with four
                    // corners each.
                    List<Point2D> endPoints_Bleche =
                                         new List<Point2D> { new Point2D(-1 * b, -1 * h),
                                                             new Point2D(-1 * b, h),
                                                             new Point2D(-1 * (b - a_k), h),
                                                             new Point2D(-1 * (b - a_k), -1 * h),
                                                             new Point2D(b, -1 * h),
                                                             new Point2D(b, h),
                                                             new Point2D(b - a_k, h),
                                                             new Point2D(b - a_k, -1 * h) };
                    endPoints_Bleche = modifyFigure(endPoints_Bleche, phi, new Point2D(0, 0), ex, ey);
                    punkteProfil.Add(endPoints_Bleche);
                    break;
                }

                case 18000:
                {
                    if (typ == "")
                    {
                        // Tube: in the default mode there are two circles. Otherwise one list
                        // holds the outer circle followed by the inner circle.
                        List<Point2D> kreisAussen = createCircle(b * 2, 36);
                        // Here the circles go through modifyFigure and are rounded to 4 decimals,
                        // while the else branch below only shifts them.
                        kreisAussen = modifyFigure(kreisAussen, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(kreisAussen);

                        List<Point2D> kreisInnen = createCircle((b - a_k) * 2, 36);
                        kreisInnen = modifyFigure(kreisInnen, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(kreisInnen);
                    }
                    else
                    {
                        // This single list holds the outer circle and then the inner circle, 36
                        // points each, both shifted by the eccentricity.
                        List<Point2D> endPoints_Rohr = createCircle(b * 2, 36);
                        foreach (Point2D p in endPoints_Rohr)
                        {
                            p.X = p.X + ex;
                            p.Y = p.Y + ey;
                        }
                        // The inner circle's points are copied into new Point2D objects with the
                        // shift already applied.
                        foreach (Point2D p in createCircle((b - a_k) * 2, 36))
                        {
                            endPoints_Rohr.Add(new Point2D(p.X + ex, p.Y + ey));
                        }
                        punkteProfil.Add(endPoints_Rohr);
                    }
                    break;
                }

                case 19000:
                case 20000:
                {
                    if (typ == "")
                    {
                        // A hollow section with wall thickness a_k on all four sides.
                        List<Point2D> wandUnten =
                                             new List<Point2D> { new Point2D(0, -1 * (h - a_k2)),
                                                                 new Point2D(b, -1 * h),
                                                                 new Point2D(-1 * b, -1 * h),
                                                                 new Point2D(-1 * (b - a_k), -1 * (h - a_k)),
                                                                 new Point2D(b - a_k, -1 * (h - a_k)) };
                        wandUnten = modifyFigure(wandUnten, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(wandUnten);

                        List<Point2D> wandLinks =
                                             new List<Point2D> { new Point2D(-1 * (b - a_k2), 0),
                                                                 new Point2D(-1 * b, -1 * h),
                                                                 new Point2D(-1 * b, h),
                                                                 new Point2D(-1 * (b - a_k), h - a_k),
                                                                 new Point2D(-1 * (b - a_k), -1 * (h - a_k)) };
                        wandLinks = modifyFigure(wandLinks, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(wandLinks);

                        List<Point2D> wandOben =
                                             new List<Point2D> { new Point2D(0, h - a_k2),
                                                                 new Point2D(-1 * b, h),
                                                                 new Point2D(b, h),
                                                                 new Point2D(b - a_k, h - a_k),
                                                                 new Point2D(-1 * (b - a_k), h - a_k) };
                        wandOben = modifyFigure(wandOben, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(wandOben);

                        List<Point2D> wandRechts =
                                             new List<Point2D> { new Point2D(b - a_k2, 0),
                                                                 new Point2D(b, -1 * h),
                                                                 new Point2D(b, h),
                                                                 new Point2D(b - a_k, h - a_k),
                                                                 new Point2D(b - a_k, -1 * (h - a_k)) };
                        wandRechts = modifyFigure(wandRechts, phi, new Point2D(0, 0), ex, ey);
                        punkteProfil.Add(wandRechts);
                    }
                    // The outline walks the outer rectangle and returns to (b, -h), then walks the
                    // inner rectangle back to its start.
                    List<Point2D> endPoints_Hohl =
                                         new List<Point2D> { new Point2D(b, -1 * h),
                                                             new Point2D(-1 * b, -1 * h),
                                                             new Point2D(-1 * b, h),
                                                             new Point2D(b, h),
                                                             new Point2D(b, -1 * h),
                                                             new Point2D(b - a_k, -1 * (h - a_k)),
                                                             new Point2D(-1 * (b - a_k), -1 * (h - a_k)),
                                                             new Point2D(-1 * (b - a_k), h - a_k),
                                                             new Point2D(b - a_k, h - a_k),
                                                             new Point2D(b - a_k, -1 * (h - a_k)) };
                    endPoints_Hohl = modifyFigure(endPoints_Hohl, phi, new Point2D(0, 0), ex, ey);
                    punkteProfil.Add(endPoints_Hohl);
                    break;
                }
                default:
                    break;
            }
            return punkteProfil;
        }

        /// <summary>
        /// Left concrete edge for drawing. A ticked edge distance is drawn at most max(1000,
        /// distance to the leftmost of plate and eccentricity + 200). For example, with nullPos
        /// -100, plate -150, ex 0 and an edge distance of 3000, the edge is drawn at -100 - 1000 =
        /// -1100, and the scale is shown because the real edge would be at -3100.
        /// </summary>
        private void BerechneBetonrandXneg()
        {
            // wert starts at -200, the smallest extent to the left, which is used when no edge is
            // ticked.
            double wert = -200;
            double spalte = 100;
            // nullPos is the leftmost anchor x. DuebelListe must not be empty here, or First()
            // throws.
            double nullPos = (from d in sharedMainWindow.mainViewModel.DuebelListe
                              orderby d.MyPosition.X
                              select d).First().MyPosition.X;
            double plattenXneg = 0;
            // The Id > 0 test also excludes plates with an id of 0 or less, and plattenXneg then
            // stays 0, as for plate 30000.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id != 30000 && 
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id > 0)
            {
                plattenXneg = (from g in sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte
                               orderby g.X
                               select g).First().X;
            }
            // Only a negative eccentricity can move the left edge; a positive one is clamped to 0.
            double ex = Math.Min(0, ivm.ExzentricXText);
            // Example without an edge: nullPos -100, plate -150 and ex 0 give min(-200, -150 -
            // 100) = -250. Example with an edge of 500: min(1000, 500) = 500, so the edge is drawn
            // at nullPos - 500, which equals the real edge, and the scale stays hidden.
            if (ivm.RandLinksChecked)
            {
                wert = nullPos - Math.Min(Math.Max(1000, (-1 * Math.Min(ex, plattenXneg) + 200)), 
                                                                ivm.RandCxMinusText);
                if (nullPos - ivm.RandCxMinusText < wert)
                    sharedMainWindow.mainViewModel.Masstab_sichtbar = Visibility.Visible;
            }
            else
            {
                // Without an edge, the border is drawn at least 200 to the left, and 100 past the
                // leftmost of anchor, plate and eccentricity.
                wert = Math.Min(wert, ((Math.Min(nullPos, Math.Min(ex,plattenXneg))) - spalte));
            }

            // The edge value is stored as a positive distance. The picture limit includes the
            // anchors, plate and eccentricity so that nothing is cut off.
            sharedMainWindow.mainViewModel.BetonrandXneg = -1 * wert;
            // With the no-edge example above, MinPunktBildLinks is -250.
            sharedMainWindow.mainViewModel.MinPunktBildLinks = Math.Min(wert, Math.Min(nullPos, Math.Min(ex, plattenXneg)));
        }

        /// <summary>
        /// Mirror of the left edge for +x. Here the largest values are taken, and the 200 minimum
        /// and 100 margin point to the right.
        /// </summary>
        private void BerechneBetonrandXpos()
        {
            // wert starts at 200, the smallest extent to the right when no edge is ticked.
            double wert = 200;
            double spalte = 100;
            double nullPos = (from d in sharedMainWindow.mainViewModel.DuebelListe
                              orderby d.MyPosition.X
                              select d).Last().MyPosition.X;
            double plattenXpos = 0;
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id != 30000 &&
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id > 0)
            {
                plattenXpos = (from g in sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte
                               orderby g.X
                               select g).Last().X;
            }
            // Only a positive eccentricity can move the right edge.
            double ex = Math.Max(0, ivm.ExzentricXText);
            // Example without an edge: nullPos 100, plate 150 and ex 0 give max(200, 150 + 100) =
            // 250. With an edge of 3000: min(max(1000, 350), 3000) = 1000, so the edge is drawn at
            // 1100, and the scale is shown because the real edge is at 3100.
            if (ivm.RandRechtsChecked)
            {
                wert = nullPos + Math.Min(Math.Max(1000, (Math.Max(ex, plattenXpos) + 200)), 
                                                          ivm.RandCxPlusText);
                if (wert < nullPos + ivm.RandCxPlusText)
                    sharedMainWindow.mainViewModel.Masstab_sichtbar = Visibility.Visible;
            }
            else
            {
                wert = Math.Max(wert, ((Math.Max(nullPos, Math.Max(ex, plattenXpos))) + spalte));
            }
            // This side is already positive, so the value is stored without negation.
            sharedMainWindow.mainViewModel.BetonrandXpos = wert;
            sharedMainWindow.mainViewModel.MaxPunktBildRechts = Math.Max(wert, Math.Max(nullPos, Math.Max(ex, plattenXpos)));
        }

        /// <summary>
        /// The upper edge works in the flipped y convention. Anchor Z and plate y are negated, so
        /// the smallest Z, the top anchor, becomes the largest value.
        /// </summary>
        private void BerechneBetonrandYpos()
        {
            // wert starts at 200 in the flipped convention.
            double wert = 200;
            double spalte = 100;
            double nullPos = -1 *
                              (from d in sharedMainWindow.mainViewModel.DuebelListe
                               orderby d.MyPosition.Z
                               select d).First().MyPosition.Z;
            double plattenYpos = 0;
            List<Point2D> plattenEckpunkte = new List<Point2D>();
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id != 30000 &&
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id > 0)
            {
                plattenEckpunkte = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte;
                plattenYpos = -1 *
                               (from g in plattenEckpunkte
                                orderby g.Y
                                select g).First().Y;
            }
            // Only a positive ExzentricYText enters this side; a negative value is clamped to 0.
            double ey = Math.Max(0, ivm.ExzentricYText);
            // Example with an edge of 400: nullPos 100 and plate 150 give min(max(1000, 350), 400)
            // = 400. wert is then 500, which equals the real edge, so the scale stays hidden.
            if (ivm.RandObenChecked)
            {
                wert = nullPos + Math.Min(Math.Max(1000, (Math.Max(ey,plattenYpos) + 200)), 
                                                          ivm.RandCyPlusText);
                if (wert < nullPos + ivm.RandCyPlusText)
                    sharedMainWindow.mainViewModel.Masstab_sichtbar = Visibility.Visible;
            }
            else
            {
                wert = Math.Max(wert, (Math.Max(nullPos, Math.Max(ey, plattenYpos)) + spalte));
            }
            sharedMainWindow.mainViewModel.BetonrandYpos = wert;
            sharedMainWindow.mainViewModel.MaxPunktBildOben = Math.Max(wert, Math.Max(nullPos, Math.Max(ey, plattenYpos)));
        }

        /// <summary>
        /// Lower edge, using the same negation as the upper edge. The largest Z is the bottom
        /// anchor.
        /// </summary>
        private void BerechneBetonrandYneg ()
        {
            // wert starts at -200; the bottom side mirrors the min logic of the left side.
            double wert = -200;
            double spalte = 100;
            double nullPos = -1 *
                              (from d in sharedMainWindow.mainViewModel.DuebelListe
                               orderby d.MyPosition.Z
                               select d).Last().MyPosition.Z;
            double plattenYpos = 0;
            List<Point2D> plattenEckpunkte = new List<Point2D>();
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id != 30000 &&
                sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id > 0)
            {
                plattenEckpunkte = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte;
                plattenYpos = -1 *
                               (from g in plattenEckpunkte
                                orderby g.Y
                                select g).Last().Y;
            }
            // Only a negative ExzentricYText enters this side.
            double ey = Math.Min(0, ivm.ExzentricYText);
            if (ivm.RandUntenChecked)
            {
                wert = nullPos - Math.Min(Math.Max(1000, (-1 * Math.Min(ey, plattenYpos) + 200)),
                                                                 ivm.RandCyMinusText);
                if (nullPos - ivm.RandCyMinusText < wert)
                    sharedMainWindow.mainViewModel.Masstab_sichtbar = Visibility.Visible;
            }
            else
            {
                wert = Math.Min(wert, ((Math.Min(nullPos, Math.Min(ey, plattenYpos))) - spalte));
            }
            // Stored as a positive distance, like BetonrandXneg.
            sharedMainWindow.mainViewModel.BetonrandYneg = -1 * wert;
            sharedMainWindow.mainViewModel.MinPunktBildUnten = Math.Min(wert, Math.Min(nullPos, Math.Min(ey, plattenYpos)));
        }

        /// <summary>
        /// Sets gap filling when the chosen anchor allows it and filling is recommended. This
        /// happens for a user hole diameter larger than Av_df_vm, for seismic design, or for shear
        /// near an edge with specific group IDs. The flags are only ever set here, never cleared.
        /// </summary>
        private void setVerfuellung()
        {
            // First case, for example a user diameter of 18 against an Av_df_vm of 14, with
            // GapRecChecked and an anchor whose Property_gapFilling is true.
            if (sharedMainWindow.mainViewModel.InputViewModel.DfUserChecked &&
                sharedMainWindow.mainViewModel.InputViewModel.User_dfText > sharedMainWindow.mainViewModel.SelectedAnchor.Av_df_vm &&
                sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked &&
                sharedMainWindow.mainViewModel.SelectedAnchor.Property_gapFilling)
            {
                sharedMainWindow.mainViewModel.InputViewModel.GapFilled = true;
                sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
            }
            // Second case: seismic design with an anchor that has both Property_gapFilling and
            // Property_seismic.
            if (sharedMainWindow.mainViewModel.SeismischBtChecked && 
                sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked &&
                sharedMainWindow.mainViewModel.SelectedAnchor.Property_gapFilling &&
                sharedMainWindow.mainViewModel.SelectedAnchor.Property_seismic)
            {
                sharedMainWindow.mainViewModel.InputViewModel.GapFilled = true;
                sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled= true;
            }
            // The third case needs a horizontal load. It then applies to any non-standard group as
            // soon as AnzahlRaender is above 0, and to the listed group IDs depending on which
            // edges are ticked.
            if (sharedMainWindow.mainViewModel.InputViewModel.GapRecChecked && sharedMainWindow.mainViewModel.SelectedAnchor.Property_gapFilling)
            {
                // isHorizontal reads the plain Vxd, Vyd and Mzd of each load; the Min/Max fields
                // are not read here.
                bool isHorizontal = false;
                // Horizontal load means any load with Vxd, Vyd or Mzd nonzero. The first such load
                // is enough.
                for (int i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count(); i++) 
                { 
                    if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Vxd.Equals(0) &&
                        sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Vyd.Equals(0) &&
                        sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe[i].Mzd.Equals(0))
                        continue;
                    isHorizontal = true;
                    break;
                }
                if (isHorizontal)
                {
                    // StdAnkergruppe was set earlier in this same Execute run by
                    // getStandardAnkergruppe.
                    if (!sharedMainWindow.mainViewModel.StdAnkergruppe && 
                        sharedMainWindow.mainViewModel.InputViewModel.AnzahlRaender > 0)
                    {
                        sharedMainWindow.mainViewModel.InputViewModel.GapFilled = true; 
                        sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
                    }

                    if (sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked || 
                        sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked)
                    {
                        // IDs of groups where shear toward a top or bottom edge requires filling.
                        // The left/right list below contains the counterpart IDs, and the
                        // 10101–10104 and 18xxx IDs appear in both lists.
                        switch (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID)
                        {
                            case 10101:
                            case 10102:
                            case 10103:
                            case 10104:
                            case 13101:
                            case 13103:
                            case 13211:
                            case 13213:
                            case 13321:
                            case 13323:
                            case 13421:
                            case 13423:
                            case 16101:
                            case 16103:
                            case 16221:
                            case 16223:
                            case 16332:
                            case 16334:
                            case 16441:
                            case 16443:
                            case 18101:
                            case 18102:
                            case 18103:
                            case 18104:
                            case 18251:
                            case 18252:
                            case 18253:
                            case 18254:
                                sharedMainWindow.mainViewModel.InputViewModel.GapFilled = true;
                                sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
                                break;
                            default:
                                break;
                        }
                    }
                    if (sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked || 
                        sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked)
                    {
                        switch (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID)
                        {
                            case 10101:
                            case 10102:
                            case 10103:
                            case 10104:
                            case 13102:
                            case 13104:
                            case 13212:
                            case 13214:
                            case 13322:
                            case 13324:
                            case 13422:
                            case 13424:
                            case 16102:
                            case 16104:
                            case 16222:
                            case 16224:
                            case 16331:
                            case 16333:
                            case 16442:
                            case 16444:
                            case 18101:
                            case 18102:
                            case 18103:
                            case 18104:
                            case 18251:
                            case 18252:
                            case 18253:
                            case 18254:
                                sharedMainWindow.mainViewModel.InputViewModel.GapFilled = true;
                                sharedMainWindow.mainViewModel.InputViewModel.GapLLfilled = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            // SelectedAnchor is rebuilt from the current selection. Which constructor slot is
            // filled depends on whether a steel strength, a head form or neither is selected.
            // Av_hef is carried over from the previous object, so SelectedAnchor must not be null
            // here.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength != null)
            {
                // All three branches pass the same type, material and dimension IDs. A selected
                // strength takes precedence over a selected head form.
                sharedMainWindow.mainViewModel.SelectedAnchor = 
                    new Zulassungswerte(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorStrength.StahlfestigkeitID,
                                        0,
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                        sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
            }
            else if (sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform != null)
            {
                sharedMainWindow.mainViewModel.SelectedAnchor = 
                    new Zulassungswerte(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                        0,
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedKopfform.KopfformID,
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                        sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
            }
            else
            {
                sharedMainWindow.mainViewModel.SelectedAnchor =
                    new Zulassungswerte(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorType.AnkerID,
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID,
                                        0,
                                        0,
                                        sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorDimension.AnkerdimensionID,
                                        sharedMainWindow.mainViewModel.SelectedAnchor.Av_hef);
            }
        }

        #endregion

        #region check groupTyps for dynamic limitiation of the composite mortar choices

        /// <summary>
        /// true: for free change on isochoric anchor groups
        /// false : for limitated choices of groupTyp
        /// </summary>
        private static bool getStandardAnkergruppe()
        {
            bool isStd = true;
            // The counts include the leading 0 entry, so they equal the number of columns and
            // rows. A 2 × 2 grid has counts of 2 and 2.
            int achsabstand_sx_cnt = sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count();
            int achsabstand_sy_cnt = sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Count();
            switch (sharedMainWindow.mainViewModel.DuebelListe.Count())
            {
                case 1:  // Anzahl Dübel ist 1
                    isStd = true;
                    break;
                case 2:  // Anzahl Dübel ist 2
                    // Two anchors must form a single row or a single column.
                    if ((achsabstand_sx_cnt == 2 && achsabstand_sy_cnt == 1) ||
                        (achsabstand_sx_cnt == 1 && achsabstand_sy_cnt == 2))
                    {
                        isStd = true;
                    }
                    else
                    {
                        isStd = false;
                    }
                    break;
                case 3:  // Anzahl Dübel ist 3
                    // Three anchors must likewise lie in one row or one column. A triangle on a 2
                    // × 3 grid is not standard here and is examined by get642Ankergruppe.
                    if ((achsabstand_sx_cnt == 3 && achsabstand_sy_cnt == 1) ||
                        (achsabstand_sx_cnt == 1 && achsabstand_sy_cnt == 3))
                    {
                        isStd = true;
                    }
                    else
                    { 
                        isStd = false;
                    }
                    break;
                case 4:  // Anzahl Dübel ist 4
                    // Four anchors are standard only on a 2 × 2 grid, so four in a line are not.
                    if (achsabstand_sx_cnt == 2 && achsabstand_sy_cnt == 2)
                    {
                        isStd = true;
                    }
                    else
                    {
                        isStd = false;
                    }
                    break;
                case 6:
                    // Six anchors need a 3 × 2 or 2 × 3 grid.
                    if ((achsabstand_sx_cnt == 3 && achsabstand_sy_cnt == 2) ||
                        (achsabstand_sx_cnt == 2 && achsabstand_sy_cnt == 3))
                    {
                        isStd = true;
                    }
                    else
                    {
                        isStd = false;
                    }
                    break;
                // 8 anchors on a 3 × 3 grid are standard only if the centre position (1, 1) is
                // empty.
                case 8:  // Anzahl Dübel ist 8
                    if (achsabstand_sx_cnt == 3 && achsabstand_sy_cnt == 3)
                    {
                        foreach (Loch l in ivm.SelectedAnkerGruppe.Loecher)
                        {
                            if (l.AchsX == 1 && l.AchsY == 1)
                            { isStd = false; break; }
                        }
                    }
                    else
                    { isStd = false; }
                    break;
                case 9:  // Anzahl Dübel ist 9
                    // Nine anchors are standard only as a full 3 × 3 grid.
                    if (achsabstand_sx_cnt == 3 && achsabstand_sy_cnt == 3)
                    {
                        isStd = true;
                    }
                    else
                    {
                        isStd = false;
                    }
                    break;
                default:
                    int n = sharedMainWindow.mainViewModel.DuebelListe.Count();
                    for (int i = 1; i <= n; i++)
                        if (n % i == 0)
                            if ((achsabstand_sx_cnt == i && achsabstand_sy_cnt == (n / i)) ||
                                (achsabstand_sx_cnt == (n / i) && achsabstand_sy_cnt == i))
                            {
                                isStd = true;
                                break;
                            }
                    isStd = false;
                    break;
            }

            return isStd;
        }

        /// <summary>
        /// true: for free change on rectangular regular anchor groups
        /// false : for limitated choices of groupTyp
        /// </summary>
        private static bool getRechteckAnkergruppe()
        {
            // The group counts as rectangular when columns times rows equals the anchor count, for
            // example 12 anchors with counts of 4 and 3. Each divisor is tried in both
            // orientations, and the loop stops at the first match. An empty DuebelListe gives n =
            // 0, so the loop does not run and the result is false.
            bool isStd = false;
            int achsabstand_sx_cnt = sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count();
            int achsabstand_sy_cnt = sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy.Count();
            int n = sharedMainWindow.mainViewModel.DuebelListe.Count();
            for (int i = 1; i <= n; i++)
                if (n % i == 0)
                    if ((achsabstand_sx_cnt == i && achsabstand_sy_cnt == (n / i)) ||
                        (achsabstand_sx_cnt == (n / i) && achsabstand_sy_cnt == i))
                    {
                        isStd = true;
                        break;
                    }
            return isStd;
        }

        /// <summary>
        /// value 0 if no special group of 3 or 4 anchors has been recognized
        /// </summary>
        private static int get642Ankergruppe()
        {
            int isUE = 0;
            // sx and sy are the spacing lists of the input view model itself, and only their
            // entries 1 and 2 are compared below.
            var sx = sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx;
            var sy = sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy;
            int achsabstand_sx_cnt = sx.Count();
            int achsabstand_sy_cnt = sy.Count();

            // Three anchors on a 2 × 3 or 3 × 2 grid are matched against four fixed patterns in
            // the order 13503, 13504, 13501, 13502. The first match wins, and the later blocks are
            // skipped because each one tests isUE == 0.
            if (sharedMainWindow.mainViewModel.DuebelListe.Count() == 3)
            {
                if ((achsabstand_sx_cnt == 2 && achsabstand_sy_cnt == 3) ||
                    (achsabstand_sx_cnt == 3 && achsabstand_sy_cnt == 2))
                {
                    foreach (Loch l0 in ivm.SelectedAnkerGruppe.Loecher)
                    {
                        // 13503: holes at column 0, rows 0 and 2, and at column 1, row 1, all with
                        // LangLoch.Breite 1, plus equal row spacings sy[1] and sy[2].
                        if (l0.AchsX == 0 && l0.AchsY == 2 && l0.LangLoch.Breite == 1)
                        {
                            foreach (Loch l1 in ivm.SelectedAnkerGruppe.Loecher)
                            {
                                if (l1.AchsX == 1 && l1.AchsY == 1 && l1.LangLoch.Breite == 1)
                                {
                                    foreach (Loch l2 in ivm.SelectedAnkerGruppe.Loecher)
                                    {
                                        if (l2.AchsX == 0 && l2.AchsY == 0 && l2.LangLoch.Breite == 1 &&
                                            sy[1].Equals(sy[2]))
                                        {
                                            isUE = 13503;
                                            break;
                                        }
                                    }
                                }
                                if (isUE > 0)
                                    break;
                            }
                        }
                        if (isUE > 0)
                            break;
                    }

                    if (isUE == 0)
                    {
                        foreach (Loch l0 in ivm.SelectedAnkerGruppe.Loecher)
                        {
                            // 13504: holes at row 0, columns 0 and 2, and at column 1, row 1, all
                            // with LangLoch.Hoehe 1, plus equal column spacings.
                            if (l0.AchsX == 2 && l0.AchsY == 0 && l0.LangLoch.Hoehe == 1)
                            {
                                foreach (Loch l1 in ivm.SelectedAnkerGruppe.Loecher)
                                {
                                    if (l1.AchsX == 1 && l1.AchsY == 1 && l1.LangLoch.Hoehe == 1)
                                    {
                                        foreach (Loch l2 in ivm.SelectedAnkerGruppe.Loecher)
                                        {
                                            if (l2.AchsX == 0 && l2.AchsY == 0 && l2.LangLoch.Hoehe == 1 &&
                                                sx[1].Equals(sx[2]))
                                            {
                                                isUE = 13504;
                                                break;
                                            }
                                        }
                                    }
                                    if (isUE > 0)
                                        break;
                                }
                            }
                            if (isUE > 0)
                                break;
                        }
                    }

                    if (isUE == 0)
                    {
                        foreach (Loch l0 in ivm.SelectedAnkerGruppe.Loecher)
                        {
                            // 13501: holes at column 1, rows 0 and 2, and at column 0, row 1, with
                            // Hoehe 1, plus equal row spacings.
                            if (l0.AchsX == 1 && l0.AchsY == 2 && l0.LangLoch.Hoehe == 1)
                            {
                                foreach (Loch l1 in ivm.SelectedAnkerGruppe.Loecher)
                                {
                                    if (l1.AchsX == 1 && l1.AchsY == 0 && l1.LangLoch.Hoehe == 1)
                                    {
                                        foreach (Loch l2 in ivm.SelectedAnkerGruppe.Loecher)
                                        {
                                            if (l2.AchsX == 0 && l2.AchsY == 1 && l2.LangLoch.Hoehe == 1 &&
                                                sy[1].Equals(sy[2]))
                                            {
                                                isUE = 13501;
                                                break;
                                            }
                                        }
                                    }
                                    if (isUE > 0)
                                        break;
                                }
                            }
                            if (isUE > 0)
                                break;
                        }
                    }

                    if (isUE == 0)
                    {
                        foreach (Loch l0 in ivm.SelectedAnkerGruppe.Loecher)
                        {
                            // 13502: holes at row 1, columns 0 and 2, and at column 1, row 0, with
                            // Breite 1, plus equal column spacings.
                            if (l0.AchsX == 2 && l0.AchsY == 1 && l0.LangLoch.Breite == 1)
                            {
                                foreach (Loch l1 in ivm.SelectedAnkerGruppe.Loecher)
                                {
                                    if (l1.AchsX == 1 && l1.AchsY == 0 && l1.LangLoch.Breite == 1)
                                    {
                                        foreach (Loch l2 in ivm.SelectedAnkerGruppe.Loecher)
                                        {
                                            if (l2.AchsX == 0 && l2.AchsY == 1 && l2.LangLoch.Breite == 1 &&
                                                sx[1].Equals(sx[2]))
                                            {
                                                isUE = 13502;
                                                break;
                                            }
                                        }
                                    }
                                    if (isUE > 0)
                                        break;
                                }
                            }
                            if (isUE > 0)
                                break;
                        }
                    }
                }
            }

            // Diamond: anchors at the middle of each side of a 3 × 3 grid, with l1 at the top, l3
            // on the left, l2 on the right and l4 at the bottom. The code depends on which holes
            // are round or slotted and on which spacings are equal.
            if ((sharedMainWindow.mainViewModel.DuebelListe.Count() == 4) &&
                (achsabstand_sx_cnt == 3 && achsabstand_sy_cnt == 3))
            {
                foreach (Loch l1 in ivm.SelectedAnkerGruppe.Loecher)
                {
                    if (l1.AchsX == 1 && l1.AchsY == 0)
                    {
                        foreach (Loch l3 in ivm.SelectedAnkerGruppe.Loecher)
                        {
                            if (l3.AchsX == 0 && l3.AchsY == 1)
                            {
                                foreach (Loch l2 in ivm.SelectedAnkerGruppe.Loecher)
                                {
                                    if (l2.AchsX == 2 && l2.AchsY == 1)
                                    {
                                        foreach (Loch l4 in ivm.SelectedAnkerGruppe.Loecher)
                                        {
                                            if (l4.AchsX == 1 && l4.AchsY == 2)
                                            {
                                                // All four holes round: 14301 when both spacing
                                                // pairs are equal, 14302 when only the row spacings
                                                // are equal and 14303 when only the column spacings
                                                // are equal; otherwise isUE stays 0.
                                                if (l1.LangLoch.Rund && l3.LangLoch.Rund && l2.LangLoch.Rund && l4.LangLoch.Rund)
                                                {
                                                    if (sy[1].Equals(sy[2]) && sx[1].Equals(sx[2]))
                                                        isUE = 14301;
                                                    else if (sy[1].Equals(sy[2]))
                                                        isUE = 14302;
                                                    else if (sx[1].Equals(sx[2]))
                                                        isUE = 14303;
                                                }
                                                else if (l3.LangLoch.Rund && l2.LangLoch.Rund && l4.LangLoch.Rund)
                                                {
                                                    // Exactly one hole not round, checked in the order
                                                    // l1, l3, l2, l4. Codes 14412 and 14414 need equal
                                                    // column spacings, and 14411 and 14413 need equal
                                                    // row spacings.
                                                    if (sx[1].Equals(sx[2]))
                                                        isUE = 14412;
                                                }
                                                else if (l1.LangLoch.Rund && l2.LangLoch.Rund && l4.LangLoch.Rund)
                                                {
                                                    if (sy[1].Equals(sy[2]))
                                                        isUE = 14411;
                                                }
                                                else if (l3.LangLoch.Rund && l1.LangLoch.Rund && l4.LangLoch.Rund)
                                                {
                                                    if (sy[1].Equals(sy[2]))
                                                        isUE = 14413;
                                                }
                                                else if (l3.LangLoch.Rund && l2.LangLoch.Rund && l1.LangLoch.Rund)
                                                {
                                                    if (sx[1].Equals(sx[2]))
                                                        isUE = 14414;
                                                }
                                                else if (l1.LangLoch.Breite > 1 && l3.LangLoch.Rund && l2.LangLoch.Rund && l4.LangLoch.Breite > 1)
                                                {
                                                    // With the top and bottom holes slotted (Breite
                                                    // above 1) and the side holes round, the code is
                                                    // 14521, 14523 or 14525, depending on which spacings
                                                    // are equal. The Hoehe variant below gives codes
                                                    // starting with 1462 and tests x before y.
                                                    if (sy[1].Equals(sy[2]) && sx[1].Equals(sx[2]))
                                                        isUE = 14521;
                                                    else if (sy[1].Equals(sy[2]))
                                                        isUE = 14523;
                                                    else if (sx[1].Equals(sx[2]))
                                                        isUE = 14525;
                                                }
                                                else if (l1.LangLoch.Hoehe > 1 && l3.LangLoch.Rund && l2.LangLoch.Rund && l4.LangLoch.Hoehe > 1)
                                                {
                                                    if (sy[1].Equals(sy[2]) && sx[1].Equals(sx[2]))
                                                        isUE = 14622;
                                                    else if (sx[1].Equals(sx[2]))
                                                        isUE = 14624;
                                                    else if (sy[1].Equals(sy[2]))
                                                        isUE = 14626;
                                                }
                                                else if (l3.LangLoch.Breite > 1 && l1.LangLoch.Rund && l4.LangLoch.Rund && l2.LangLoch.Breite > 1)
                                                {
                                                    // The same two tests for slotted left and right
                                                    // holes with round top and bottom holes swap the
                                                    // code families: Breite gives codes starting with
                                                    // 1462 and Hoehe codes starting with 1452.
                                                    if (sy[1].Equals(sy[2]) && sx[1].Equals(sx[2]))
                                                        isUE = 14621;
                                                    else if (sy[1].Equals(sy[2]))
                                                        isUE = 14623;
                                                    else if (sx[1].Equals(sx[2]))
                                                        isUE = 14625;
                                                }
                                                else if (l3.LangLoch.Hoehe > 1 && l1.LangLoch.Rund && l4.LangLoch.Rund && l2.LangLoch.Hoehe > 1)
                                                {
                                                    if (sy[1].Equals(sy[2]) && sx[1].Equals(sx[2]))
                                                        isUE = 14522;
                                                    else if (sx[1].Equals(sx[2]))
                                                        isUE = 14524;
                                                    else if (sy[1].Equals(sy[2]))
                                                        isUE = 14526;
                                                }
                                            }
                                            if (isUE > 0)
                                                break;
                                        }
                                    }
                                    if (isUE > 0)
                                        break;
                                }
                            }
                            if (isUE > 0)
                                break;
                        }
                    }
                    if (isUE > 0)
                        break;
                }
            }
            return isUE;
        }

        #endregion

        #region geometry calculations for graphic output

        /// <summary>
        /// Points on a circle with a step of 360 / sectorAnzahl. The -90 offset starts the first
        /// point at (-r, 0), and winkel then turns the whole pattern. With 4 sectors and winkel 0,
        /// the points are (-r,0), (0,r), (r,0) and (0,-r).
        /// </summary>
        private static List<Point2D> createAnchorCircle(double circleDurchmesser, double sectorAnzahl, double winkel)
        {
            List<Point2D> points = new List<Point2D>();
            double px;
            double py;
            double r = circleDurchmesser / 2;
            // sectorAnzahl is a double, so the division is real. With 0 sectors the loop does not
            // run and the list is empty.
            double w = 360 / sectorAnzahl;
            for (int i = 0; i < sectorAnzahl; i++)
            {
                // The -90 offset and winkel are added in degrees before the conversion to radians.
                py = r * Math.Cos((w * i - 90 + winkel) * (Math.PI / 180));
                px = r * Math.Sin((w * i - 90 + winkel) * (Math.PI / 180));
                points.Add(new Point2D(px, py));
            }
            return points;
        }

        /// <summary>
        /// Points on a circle, stepping clockwise and starting at (0, r). With 3 sectors this gives
        /// an equilateral triangle with its apex on +y, and the diameter is twice the circumradius.
        /// </summary>
        public static List<Point2D> createCircle(double durchmesser, double sectorAnzahl)
        {
            List<Point2D> points = new List<Point2D>();
            double px;
            double py;
            // Example: diameter 2 and 4 sectors give (0, 1), (-1, 0), (0, -1) and (1, 0). The last
            // three carry residues of about 1e-16 instead of an exact 0, since nothing is rounded
            // here.
            double w = -360 / sectorAnzahl;
            double r = durchmesser / 2;
            // With DimxText 173.2, BerechnePlattenEckpunkte passes diameter 200 and 3 sectors,
            // which gives (0, 100), (-86.6, -50) and (86.6, -50).
            for (int i = 0; i < sectorAnzahl; i++)
            {
                py = r * Math.Cos(w * i * (Math.PI / 180));
                px = r * Math.Sin(w * i * (Math.PI / 180));

                points.Add(new Point2D(px, py));
            }
            return points;
        }

        /// <summary>
        /// Rotates counter-clockwise about the origin by phi degrees. Results are rounded to 4
        /// decimals so that values like cos(90°) give exactly 0.
        /// </summary>
        private static List<Point2D> rotateFigure(List<Point2D> points, double phi)
        {
            List<Point2D> newPoints = new List<Point2D>();
            for (int i = 0; i < points.Count; i++)
            {
                // Example: (0, 100) turned by 90 becomes (-100, 0), and turned by 180 becomes (0,
                // -100).
                double x = Math.Round(points[i].X * Math.Cos(phi * (Math.PI / 180))
                                         - points[i].Y * Math.Sin(phi * (Math.PI / 180)), 4);
                double y = Math.Round(points[i].X * Math.Sin(phi * (Math.PI / 180))
                                         + points[i].Y * Math.Cos(phi * (Math.PI / 180)), 4);
                newPoints.Add(new Point2D(x, y));
            }
            return newPoints;
        }

        /// <summary>
        /// Rotates about center by phi degrees and then shifts by (dex, dey). The shift is applied
        /// after the rotation, so the eccentricity is not rotated.
        /// </summary>
        private static List<Point2D> modifyFigure(List<Point2D> points, double phi, Point2D center, double dex, double dey)
        {
            List<Point2D> newPoints = new List<Point2D>();
            for (int i = 0; i < points.Count; i++)
            {
                // Example: center (0, 0), phi 90 and shift (10, -20) take (50, 0) to (0, 50) and
                // then to (10, 30). Only the rotated part is rounded; the shift is added
                // afterwards without rounding.
                double x = Math.Round((points[i].X - center.X) * Math.Cos(phi * (Math.PI / 180))
                                         - (points[i].Y - center.Y) * Math.Sin(phi * (Math.PI / 180))
                                         + center.X, 4);
                double y = Math.Round((points[i].X - center.X) * Math.Sin(phi * (Math.PI / 180))
                                         + (points[i].Y - center.Y) * Math.Cos(phi * (Math.PI / 180))
                                         + center.Y, 4);
                newPoints.Add(new Point2D(x + dex, y + dey));
            }
            return newPoints;
        }

        /// <summary>
        /// The tolerance is so small that this behaves almost like exact equality. Only values that
        /// are exactly equal, or that differ below 1e-36, count as equal.
        /// </summary>
        private static bool dEquals(double d1, double d2)
        {
            // For d2 = 0 the window is ±1e-36, so 1e-40 counts as 0 while 0.001 does not.
            if (d1 <= d2 + 1e-36 && d1 >= d2 - 1e-36)
                return true;
            else
                return false;
        }
        #endregion
    }
}
