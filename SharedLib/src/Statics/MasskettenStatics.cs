/*
 * Builds labelled dimension-chain segments (start point, end point, label key) for a 3D view of an
 * anchor plate and its dowels. All inputs come from the shared main view model and its input view
 * model. getPointsMK first turns dowel positions, concrete edge distances, slab thickness and
 * plate geometry into sorted coordinate lists. The flags then pick at most one chain from a first
 * if/else group and at most one from a second. Plan coordinates go to Point3D.X and Point3D.Z,
 * while axis distances and thickness go to Point3D.Y. A private helper computes evenly spaced
 * circle points.
 */
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SharedLib.Statics
{
    /// <summary>
    /// Being abstract, the class cannot be instantiated directly and only carries static helpers.
    /// </summary>
    public abstract class MasskettenStatics
    {
        /// <summary>
        /// Every chain branch needs at least one dowel in DuebelListe, because Last(), ElementAt(0)
        /// or index 0 are taken on lists built from it, and those calls throw on an empty list.
        /// Within each group the conditions are tested in order, so abt with xDir wins over dub
        /// with xDir. rund and ring are reached only when no ug branch applies.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<MasskettenData> getPointsMK(bool ug, bool abt, bool dub, bool xDir, bool yDir, bool zDir, bool rund = false, bool ring = false)
        {
            // variableninitialisierung
            MainViewModel mvm = sharedMainWindow.mainViewModel;
            // Both view models are read from the static sharedMainWindow, so apart from the flags
            // the result depends only on the current global UI state.
            InputViewModel ivm = sharedMainWindow.mainViewModel.InputViewModel;

            // Set when the left or right edge checkbox is ticked; it enables the x-direction edge
            // chain in the second group.
            bool lassZurAussenHinzu = false;
            // Same for the top or bottom checkbox; it enables the y-direction edge chain.
            bool lassZurAussenHinzu2 = false;
            // Plan outline coordinates of the plate, with X and Y kept separately. Plate Id 30000
            // leaves both empty, which is why several branches test Count before using them.
            List<double> effektiveBefestigungsPunkteX = new();
            List<double> effektiveBefestigungsPunkteY = new();
            // Vertical positions 0, AbstandE and AbstandE+Dimt for the plate-height chain; also
            // empty for Id 30000.
            List<double> achsabstände = new();
            // Concrete edges in X: index 0 is the negated left distance and index 1 the right
            // distance, so the list runs from negative to positive.
            List<double> randxNegWerte = new();
            // Concrete edges in plan Y: index 0 is the negated BetonrandYpos, index 1 is
            // BetonrandYneg.
            List<double> randyNegWerte = new();
            // Vertical span of the slab: 0 at the top, then the negated thickness capped at -720.
            List<double> randkWerte = new();
            List<double> dickeWerte = new();
            // Distinct dowel X and Z values. A column or row is identified by exact equality of
            // the double coordinate.
            List<double> duebelX = new();
            List<double> duebelZ = new();
            System.Collections.ObjectModel.ObservableCollection<MasskettenData> listeMasskettenData = new();

            // Because the input is sorted, each newly met value is at least the last one kept, so
            // the lists come out ascending without duplicates.
            foreach (Duebel _dlx in mvm.DuebelListe.OrderBy(s => s.MyPosition.X).ThenBy(s => s.MyPosition.Z))
            {
                if (!duebelX.Contains(_dlx.MyPosition.X)) duebelX.Add(_dlx.MyPosition.X);
            }
            foreach (Duebel _dlz in mvm.DuebelListe.OrderBy(s => s.MyPosition.Z))
            {
                if (!duebelZ.Contains(_dlz.MyPosition.Z)) duebelZ.Add(_dlz.MyPosition.Z);
            }

            // Rows: dowels grouped by Z, with the groups in ascending Z. ElementAt(0) of a group
            // is read only for its Z, which equals the key. Example: dowels at (0,0), (100,0) and
            // (0,80) give the two groups Z=0 and Z=80.
            var duebelGruppierungenX = mvm.DuebelListe.OrderBy(s => s.MyPosition.Z).ThenByDescending(s => s.MyPosition.X).GroupBy(newGroup => newGroup.MyPosition.Z).OrderBy(newGroup => newGroup.Key);
            // Columns: dowels grouped by X in ascending X, so the group count equals duebelX.Count
            // and the keys match duebelX element by element.
            var duebelGruppierungenZ = mvm.DuebelListe.OrderBy(s => s.MyPosition.X).ThenByDescending(s => s.MyPosition.Z).GroupBy(newGroup => newGroup.MyPosition.X).OrderBy(newGroup => newGroup.Key);

            // Each edge value is added whether or not its checkbox is ticked. Only the flags
            // depend on the checkboxes, so indexes 0 and 1 keep their meaning for later lookups.
            if (ivm.RandLinksChecked) lassZurAussenHinzu = true;
            randxNegWerte.Add(-1 * mvm.BetonrandXneg);
            if (ivm.RandRechtsChecked) lassZurAussenHinzu = true;
            randxNegWerte.Add(mvm.BetonrandXpos);
            if (ivm.RandObenChecked) lassZurAussenHinzu2 = true;
            randyNegWerte.Add(-1 * mvm.BetonrandYpos);
            if (ivm.RandUntenChecked) lassZurAussenHinzu2 = true;
            randyNegWerte.Add(sharedMainWindow.mainViewModel.BetonrandYneg);

            randkWerte.Add(0);
            // A thickness up to 720 is drawn at full depth. A thicker slab is clipped to -720 and
            // the scale indicator is made visible instead. Example: thickness 900 gives [0, -720].
            if (ivm.DickehText <= 720) randkWerte.Add((-1) * ivm.DickehText);
            else
            {
                randkWerte.Add(-720);
                sharedMainWindow.mainViewModel.Masstab_sichtbar = Visibility.Visible;
            }

            // Id 30000 contributes no plate outline and no axis distances.
            if (ivm.SelectedAnkerPlatte.Id != 30000)
            {
                achsabstände.Add(0);
                achsabstände.Add(ivm.AbstandEText);
                achsabstände.Add(ivm.AbstandEText + ivm.DimtText);
                switch (ivm.SelectedAnkerPlatte.Id)
                {
                    // Id 20000 uses DimxText for both plan directions, giving a square outline of
                    // side Dimx centred on the origin.
                    case 20000:
                        effektiveBefestigungsPunkteX.Add((-1) * ivm.DimxText / 2);
                        effektiveBefestigungsPunkteX.Add(ivm.DimxText / 2);
                        effektiveBefestigungsPunkteY.Add((-1) * ivm.DimxText / 2);
                        effektiveBefestigungsPunkteY.Add(ivm.DimxText / 2);
                        break;
                    // Ids 40000 to 43000 take the outline from the plate's corner points. X and Y
                    // are collected separately and sorted independently afterwards, so the pairing
                    // of a corner's X with its Y is lost.
                    case 40000:
                    case 41000:
                    case 42000:
                    case 43000:
                        List<Point2D> planPoints = new();
                        planPoints = ivm.SelectedAnkerPlatte.PlattenEckpunkte;
                        for (int i = 0; i < planPoints.Count; i++)
                        {
                            effektiveBefestigungsPunkteX.Add(planPoints[i].X);
                        }
                        for (int i = 0; i < planPoints.Count; i++)
                        {
                            effektiveBefestigungsPunkteY.Add(planPoints[i].Y);
                        }
                        break;
                    // Id 60000 has an X extent of Dimx but four Y values, ±Dimx/2 and ±Dimy/2.
                    // Example: Dimx 400 and Dimy 200 give the sorted Y list [-200, -100, 100,
                    // 200].
                    case 60000:
                        effektiveBefestigungsPunkteX.Add((-1) * ivm.DimxText / 2);
                        effektiveBefestigungsPunkteX.Add(ivm.DimxText / 2);
                        effektiveBefestigungsPunkteY.Add((-1) * ivm.DimxText / 2);
                        effektiveBefestigungsPunkteY.Add((-1) * ivm.DimyText / 2);
                        effektiveBefestigungsPunkteY.Add(ivm.DimyText / 2);
                        effektiveBefestigungsPunkteY.Add(ivm.DimxText / 2);
                        break;
                    // Any other Id is a Dimx by Dimy rectangle centred on the origin.
                    default:
                        effektiveBefestigungsPunkteX.Add((-1) * ivm.DimxText / 2);
                        effektiveBefestigungsPunkteX.Add(ivm.DimxText / 2);
                        effektiveBefestigungsPunkteY.Add((-1) * ivm.DimyText / 2);
                        effektiveBefestigungsPunkteY.Add(ivm.DimyText / 2);
                        break;
                }
            }
            // Ascending order lets index 0 and the last entry serve as the plate's minimum and
            // maximum in the branches below.
            effektiveBefestigungsPunkteX.Sort();
            effektiveBefestigungsPunkteY.Sort();

            // Duplicates collapse while the order is kept. With AbstandE 0 and Dimt 15, [0, 0, 15]
            // becomes [0, 15], and the zDir branch checks Count to cope with this.
            achsabstände = achsabstände.Distinct().ToList();
            //Maßkette xDir, Anker, außen
            if (abt && (xDir))
            {
                if (ivm.SelectedAnkerPlatte.Id != 30000)
                {
                    // The chain is placed at the largest Z among the bottom concrete edge, the
                    // last dowel row and the plate outline.
                    var zHoehe = Math.Max(randyNegWerte.Last(), Math.Max(duebelGruppierungenX.Last().ElementAt(0).MyPosition.Z, effektiveBefestigungsPunkteY.Last()));
                    // The chain is drawn at the top axis distance, which is AbstandE+Dimt when
                    // both are positive.
                    var abstandsHoehe = achsabstände.Last();
                    if (dub)
                    {
                        // Segment from the plate edge to the first dowel column. When the dowel
                        // lies left of or on the edge, the endpoints swap so the segment still
                        // runs from smaller to larger X, and it moves 40 further out in Z.
                        if (effektiveBefestigungsPunkteX[0] < duebelX[0])
                        {
                            listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(effektiveBefestigungsPunkteX[0], abstandsHoehe, zHoehe), new System.Windows.Media.Media3D.Point3D(duebelX[0], abstandsHoehe, zHoehe), "Rand_lxNegText"));
                        }
                        else
                        {
                            listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(duebelX[0], abstandsHoehe, zHoehe + 40), new System.Windows.Media.Media3D.Point3D(effektiveBefestigungsPunkteX[0], abstandsHoehe, zHoehe + 40), "Rand_lxNegText"));
                        }

                        // Same rule on the right side, from the last dowel column to the right
                        // plate edge.
                        if (duebelX[duebelX.Count() - 1] < effektiveBefestigungsPunkteX[effektiveBefestigungsPunkteX.Count() - 1])
                        {
                            listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(duebelX[duebelX.Count() - 1], abstandsHoehe, zHoehe), new System.Windows.Media.Media3D.Point3D(effektiveBefestigungsPunkteX[effektiveBefestigungsPunkteX.Count() - 1], abstandsHoehe, zHoehe), "Rand_lxPosText"));
                        }
                        else
                        {
                            listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(effektiveBefestigungsPunkteX[effektiveBefestigungsPunkteX.Count() - 1], abstandsHoehe, zHoehe + 40), new System.Windows.Media.Media3D.Point3D(duebelX[duebelX.Count() - 1], abstandsHoehe, zHoehe + 40), "Rand_lxPosText"));
                        }
                    }
                    else
                    {
                        // Without dowels, a single segment spans the full plate width from minimum
                        // to maximum X.
                        listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(effektiveBefestigungsPunkteX[0], abstandsHoehe, zHoehe), new System.Windows.Media.Media3D.Point3D(effektiveBefestigungsPunkteX[effektiveBefestigungsPunkteX.Count() - 1], abstandsHoehe, zHoehe), "DimxText"));
                    }
                }
            }
            //Maßkette yDir, Anker, außen
            else if (abt && yDir)
            {
                if (ivm.SelectedAnkerPlatte.Id != 30000)
                {
                    // Counterpart of the x case: the chain stands at the largest X among the right
                    // concrete edge, the last dowel column and the plate, and measures along Z.
                    var xHoehe = Math.Max(randxNegWerte.Last(), Math.Max(duebelGruppierungenZ.Last().ElementAt(0).MyPosition.X, effektiveBefestigungsPunkteX.Last()));
                    var abstandsHoehe = achsabstände.Last();
                    if (dub)
                    {
                        // Lowest plate Z to the first dowel row, shifted 40 in X when the dowel is
                        // at or below the plate edge. The low-Z end carries the Pos key and the
                        // high-Z end the Neg key.
                        if (effektiveBefestigungsPunkteY[0] < duebelZ[0])
                        {
                            listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(xHoehe, abstandsHoehe, effektiveBefestigungsPunkteY[0]), new System.Windows.Media.Media3D.Point3D(xHoehe, abstandsHoehe, duebelZ[0]), "Rand_lyPosText"));
                        }
                        else
                        {
                            listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(xHoehe + 40, abstandsHoehe, duebelZ[0]), new System.Windows.Media.Media3D.Point3D(xHoehe + 40, abstandsHoehe, effektiveBefestigungsPunkteY[0]), "Rand_lyPosText"));
                        }
                        if (duebelZ[duebelZ.Count() - 1] < effektiveBefestigungsPunkteY[effektiveBefestigungsPunkteY.Count() - 1])
                        {
                            listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(xHoehe, abstandsHoehe, duebelZ[duebelZ.Count() - 1]), new System.Windows.Media.Media3D.Point3D(xHoehe, abstandsHoehe, effektiveBefestigungsPunkteY[effektiveBefestigungsPunkteY.Count() - 1]), "Rand_lyNegText"));
                        }
                        else
                        {
                            listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(xHoehe + 40, abstandsHoehe, effektiveBefestigungsPunkteY[effektiveBefestigungsPunkteY.Count() - 1]), new System.Windows.Media.Media3D.Point3D(xHoehe + 40, abstandsHoehe, duebelZ[duebelZ.Count() - 1]), "Rand_lyNegText"));
                        }
                    }
                    else if (ivm.SelectedAnkerPlatte.Id == 60000)
                    {
                        listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(xHoehe, abstandsHoehe, effektiveBefestigungsPunkteY[0]), new System.Windows.Media.Media3D.Point3D(xHoehe, abstandsHoehe, effektiveBefestigungsPunkteY[effektiveBefestigungsPunkteY.Count - 1]), "DimxText"));
                    }
                    else
                    {
                        listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(xHoehe, abstandsHoehe, effektiveBefestigungsPunkteY[0]), new System.Windows.Media.Media3D.Point3D(xHoehe, abstandsHoehe, effektiveBefestigungsPunkteY[effektiveBefestigungsPunkteY.Count() - 1]), "DimyText"));
                    }
                }
            }
            //Maßkette zDir, Anker, außen
            else if (abt && (zDir) && (ivm.SelectedAnkerPlatte.Id != 30000))
            {
                // Vertical chain at the outer corner, at the largest X and the largest Z.
                var xHoehe = Math.Max(randxNegWerte.Last(), Math.Max(duebelGruppierungenZ.Last().ElementAt(0).MyPosition.X, effektiveBefestigungsPunkteX.Last()));
                var zHoehe = Math.Max(randyNegWerte.Last(), Math.Max(duebelGruppierungenX.Last().ElementAt(0).MyPosition.Z, effektiveBefestigungsPunkteY.Last()));
                // Three distinct values give two stacked segments, AbstandE then Dimt. A list
                // collapsed to two values gives one segment from index 0 to 1, labelled DimtText;
                // for example, AbstandE 0 with Dimt 15 runs from 0 to 15.
                if (achsabstände.Count > 2)
                {
                    listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(xHoehe, achsabstände[0], zHoehe), new System.Windows.Media.Media3D.Point3D(xHoehe, achsabstände[1], zHoehe), "AbstandEText"));
                    listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(xHoehe, achsabstände[1], zHoehe), new System.Windows.Media.Media3D.Point3D(xHoehe, achsabstände[2], zHoehe), "DimtText"));
                }
                else
                {
                    listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(xHoehe, achsabstände[0], zHoehe), new System.Windows.Media.Media3D.Point3D(xHoehe, achsabstände[1], zHoehe), "DimtText"));
                }
            }
            //Maßkette xDir außen im Beton
            else if (dub && !ug && xDir)
            {
                // Dowel spacing chain that also works without a plate. When the plate lists are
                // empty, the position falls back to the edge and dowel values only.
                double zHoehe = 0;
                if (effektiveBefestigungsPunkteY.Count > 0)
                {
                    zHoehe = Math.Max(randyNegWerte.Last(), Math.Max(duebelGruppierungenX.Last().ElementAt(0).MyPosition.Z, effektiveBefestigungsPunkteY.Last()));
                }
                else
                {
                    zHoehe = Math.Max(randyNegWerte.Last(), duebelGruppierungenX.Last().ElementAt(0).MyPosition.Z);
                }

                // Without axis distances the chain lies at height 0, the first entry of
                // randkWerte.
                double abstandsHoehe = 0;
                if (achsabstände.Count > 0)
                {
                    abstandsHoehe = achsabstände.Last();
                }
                else
                {
                    abstandsHoehe = randkWerte.First();
                }

                // One segment per neighbouring column pair, numbered from 1. Columns at X -100, 0
                // and 100 give -100→0 as Text_achs_sx1 and 0→100 as Text_achs_sx2. A single column
                // adds nothing.
                for (int i = 1; i < duebelX.Count; i++)
                {
                    listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(duebelGruppierungenZ.ElementAt(i - 1).ElementAt(0).MyPosition.X, abstandsHoehe, zHoehe), new System.Windows.Media.Media3D.Point3D(duebelGruppierungenZ.ElementAt(i).ElementAt(0).MyPosition.X, abstandsHoehe, zHoehe), "Text_achs_sx" + i.ToString()));
                }
            }
            //Maßkette yDir außen im Beton
            else if (dub && !ug && yDir)
            {
                double xHoehe = 0;
                if (effektiveBefestigungsPunkteX.Count > 0)
                {
                    xHoehe = Math.Max(randxNegWerte.Last(), Math.Max(duebelGruppierungenZ.Last().ElementAt(0).MyPosition.X, effektiveBefestigungsPunkteX.Last()));
                }
                else
                {
                    xHoehe = Math.Max(randxNegWerte.Last(), duebelGruppierungenZ.Last().ElementAt(0).MyPosition.X);
                }

                double abstandsHoehe = 0;
                if (achsabstände.Count > 0)
                {
                    abstandsHoehe = achsabstände.Last();
                }
                else
                {
                    abstandsHoehe = randkWerte.First();
                }

                // Same along Z for neighbouring rows, labelled Text_achs_sy1, sy2 and so on. The
                // row-group count equals duebelZ.Count.
                for (int i = 1; i < duebelGruppierungenX.Count(); i++)
                {
                    listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(xHoehe, abstandsHoehe, duebelGruppierungenX.ElementAt(i - 1).ElementAt(0).MyPosition.Z), new System.Windows.Media.Media3D.Point3D(xHoehe, abstandsHoehe, duebelGruppierungenX.ElementAt(i).ElementAt(0).MyPosition.Z), "Text_achs_sy" + i.ToString()));
                }
            }

            //Abstände bei großen Betonrändern
            if ((ug) && (xDir) && (lassZurAussenHinzu))
            {
                // Second group, evaluated independently of the first. The edge chain is placed at
                // the smallest Z among the top concrete edge and the plate, opposite to where the
                // first group's chains are placed.
                double randz = 0;
                if (effektiveBefestigungsPunkteY.Count > 0)
                {
                    randz = Math.Min(effektiveBefestigungsPunkteY.First(), randyNegWerte.First());
                }
                else
                {
                    randz = randyNegWerte.First();
                }
                double abstandsHoehe = 0;
                if (achsabstände.Count > 0)
                {
                    // achsabstände and randkWerte both start with 0, so the height is 0 in either
                    // case.
                    abstandsHoehe = Math.Min(achsabstände.First(), randkWerte.First());
                }
                else
                {
                    abstandsHoehe = randkWerte.First();
                }
                // Segment from the left edge to the first dowel column, added only when the left
                // checkbox is ticked. If the edge is not left of the dowel, the endpoints swap and
                // the line moves 30 lower in Z.
                if (ivm.RandLinksChecked)
                {
                    if (randxNegWerte[0] < duebelX[0])
                    {
                        listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(randxNegWerte[0], abstandsHoehe, randz), new System.Windows.Media.Media3D.Point3D(duebelX[0], abstandsHoehe, randz), "RandCxMinusText"));
                    }
                    else
                    {
                        listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(duebelX[0], abstandsHoehe, randz - 30), new System.Windows.Media.Media3D.Point3D(randxNegWerte[0], abstandsHoehe, randz - 30), "RandCxMinusText"));
                    }
                }
                // The inner column spacings here are read straight from duebelX and reuse the
                // Text_achs_sx labels.
                for (int i = 1; i < duebelX.Count; i++)
                {
                    listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(duebelX[i - 1], abstandsHoehe, randz), new System.Windows.Media.Media3D.Point3D(duebelX[i], abstandsHoehe, randz), "Text_achs_sx" + i.ToString()));
                }
                // Segment from the last dowel column to BetonrandXpos, with the same swap and -30
                // shift rule.
                if (ivm.RandRechtsChecked)
                {
                    if (duebelX[duebelX.Count() - 1] < randxNegWerte[randxNegWerte.Count - 1])
                    {
                        listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(duebelX[duebelX.Count() - 1], abstandsHoehe, randz), new System.Windows.Media.Media3D.Point3D(randxNegWerte[randxNegWerte.Count - 1], abstandsHoehe, randz), "RandCxPlusText"));
                    }
                    else
                    {
                        listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(randxNegWerte[randxNegWerte.Count - 1], abstandsHoehe, randz - 30), new System.Windows.Media.Media3D.Point3D(duebelX[duebelX.Count() - 1], abstandsHoehe, randz - 30), "RandCxPlusText"));
                    }
                }

            }
            else if ((ug) && (yDir) && (lassZurAussenHinzu2))
            {
                // Y-direction counterpart, placed at the smallest X among the left concrete edge
                // and the plate.
                double randx = 0;
                if (effektiveBefestigungsPunkteX.Count > 0)
                {
                    randx = Math.Min(effektiveBefestigungsPunkteX.First(), randxNegWerte.First());
                }
                else
                {
                    randx = randxNegWerte.First();
                }
                double abstandsHoehe = 0;
                if (achsabstände.Count > 0)
                {
                    abstandsHoehe = Math.Min(achsabstände.First(), randkWerte.First());
                }
                else
                {
                    abstandsHoehe = randkWerte.First();
                }
                // The top edge (-BetonrandYpos) to the first dowel row is labelled RandCyPlusText,
                // and the bottom edge to the last row RandCyMinusText. The swapped case shifts 30
                // in negative X.
                if (ivm.RandObenChecked)
                {
                    if (randyNegWerte[0] < duebelZ[0])
                    {
                        listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(randx, abstandsHoehe, randyNegWerte[0]), new System.Windows.Media.Media3D.Point3D(randx, abstandsHoehe, duebelZ[0]), "RandCyPlusText"));
                    }
                    else
                    {
                        listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(randx - 30, abstandsHoehe, duebelZ[0]), new System.Windows.Media.Media3D.Point3D(randx - 30, abstandsHoehe, randyNegWerte[0]), "RandCyPlusText"));
                    }
                }

                for (int i = 1; i < duebelZ.Count; i++)
                {
                    listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(randx, abstandsHoehe, duebelZ[i - 1]), new System.Windows.Media.Media3D.Point3D(randx, abstandsHoehe, duebelZ[i]), "Text_achs_sy" + i.ToString()));
                }
                if (ivm.RandUntenChecked)
                {
                    if (duebelZ[duebelZ.Count() - 1] < randyNegWerte[randyNegWerte.Count - 1])
                    {
                        listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(randx, abstandsHoehe, duebelZ[duebelZ.Count() - 1]), new System.Windows.Media.Media3D.Point3D(randx, abstandsHoehe, randyNegWerte[randyNegWerte.Count - 1]), "RandCyMinusText"));
                    }
                    else
                    {
                        listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(randx - 30, abstandsHoehe, randyNegWerte[randyNegWerte.Count - 1]), new System.Windows.Media.Media3D.Point3D(randx - 30, abstandsHoehe, duebelZ[duebelZ.Count() - 1]), "RandCyMinusText"));
                    }
                }
            }
            else if (ug && (zDir))
            {
                // Thickness chain at the outer corner, in both plan directions.
                double xWert = 0;
                if (effektiveBefestigungsPunkteX.Count > 0)
                {
                    xWert = Math.Max(randxNegWerte.Last(), Math.Max(duebelGruppierungenZ.Last().ElementAt(0).MyPosition.X, effektiveBefestigungsPunkteX.Last()));
                }
                else
                {
                    xWert = Math.Max(randxNegWerte.Last(), duebelGruppierungenZ.Last().ElementAt(0).MyPosition.X);
                }
                double zWert = 0;
                if (effektiveBefestigungsPunkteY.Count > 0)
                {
                    zWert = Math.Max(randyNegWerte.Last(), Math.Max(duebelGruppierungenX.Last().ElementAt(0).MyPosition.Z, effektiveBefestigungsPunkteY.Last()));
                }
                else
                {
                    zWert = Math.Max(randyNegWerte.Last(), duebelGruppierungenX.Last().ElementAt(0).MyPosition.Z);
                }
                // The chain runs from 0 down to randkWerte[1]. Thickness 300 gives 0 to -300,
                // while 900 is drawn as 0 to -720.
                listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(xWert, randkWerte.First(), zWert), new System.Windows.Media.Media3D.Point3D(xWert, randkWerte[1], zWert), "DickehText"));
            }
            else if (rund)
            {
                // The diameter line sits 10 above the top axis distance and needs a non-empty
                // achsabstände.
                var _abstands_höhe = achsabstände.Last() + 10;
                // The end point is the first dowel in list order mirrored through
                // (VerschiebungDlx, -VerschiebungDly), giving x2 = 2·Dlx − x and z2 = −z − 2·Dly.
                // Example: zero shifts and a dowel at (50, 0) give an end at (−50, 0), a line of
                // length 100.
                var _maßketten_x2 = (-1) * (sharedMainWindow.mainViewModel.DuebelListe[0].MyPosition.X - sharedMainWindow.mainViewModel.VerschiebungDlx) + sharedMainWindow.mainViewModel.VerschiebungDlx;

                var _maßketten_z2 = (-1) * (sharedMainWindow.mainViewModel.DuebelListe[0].MyPosition.Z + sharedMainWindow.mainViewModel.VerschiebungDly) - sharedMainWindow.mainViewModel.VerschiebungDly;

                listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(sharedMainWindow.mainViewModel.DuebelListe[0].MyPosition.X, _abstands_höhe, sharedMainWindow.mainViewModel.DuebelListe[0].MyPosition.Z), new System.Windows.Media.Media3D.Point3D(_maßketten_x2, _abstands_höhe, _maßketten_z2), "DurchmesserText"));
            }
            else if (ring)
            {
                var _abstands_höhe = achsabstände.Last();
                var _höhe = Math.Max(randxNegWerte.Last(), Math.Max(duebelGruppierungenZ.Last().ElementAt(0).MyPosition.X, effektiveBefestigungsPunkteX.Last()));
                // The chain spans from the second to the second-to-last sorted plate Y value,
                // skipping the outermost pair. With Id 60000, Dimx 400 and Dimy 200 it runs from
                // -100 to 100.
                listeMasskettenData.Add(new MasskettenData(new System.Windows.Media.Media3D.Point3D(_höhe, _abstands_höhe, effektiveBefestigungsPunkteY[1]), new System.Windows.Media.Media3D.Point3D(_höhe, _abstands_höhe, effektiveBefestigungsPunkteY[effektiveBefestigungsPunkteY.Count - 2]), "DimyText"));
            }
            // The collection is empty when no flag combination matched.
            return listeMasskettenData;
        }

        /// <summary>
        /// Berechnet Punkte auf einem Kreis.
        /// </summary>
        private static List<Point2D> createCircle(double durchmesser, double sectorAnzahl)
        {
            // Angles step by -360/sectorAnzahl degrees, so the points run clockwise from 0°, each
            // at radius durchmesser/2. A count of 0 or less leaves the loop unrun and returns an
            // empty list.
            List<Point2D> circlePoints = new List<Point2D>();
            double _y, _x;
            double _alpha_Teilungswinkel = (-360) / sectorAnzahl;
            double _hypotenuse = durchmesser / 2;
            for (int i = 0; i < sectorAnzahl; i++)
            {
                // Degrees are converted to radians before Math.Cos and Math.Sin are called.
                _x = _hypotenuse * Math.Cos((Math.PI / 180) * _alpha_Teilungswinkel * i);
                _y = _hypotenuse * Math.Sin((Math.PI / 180) * _alpha_Teilungswinkel * i);
                // The sine part is passed to Point2D first and the cosine part second. For
                // example, diameter 100 with 4 sectors gives (0, 50), (−50, 0), (0, −50) and (50,
                // 0), up to rounding.
                circlePoints.Add(new Point2D(_y, _x));
            }
            return circlePoints;
        }
    }
}
