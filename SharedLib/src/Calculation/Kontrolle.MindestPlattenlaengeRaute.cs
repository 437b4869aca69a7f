/*
 * Computes, from the dowel positions in mvm.DuebelListe, the hole diameter and the slot length,
 * the minimum distance from the outermost dowels to each of the four plate edges, and from these
 * the minimum plate dimensions. It then adds the names of input fields that fall short to
 * ListeRotMarkierteTextfelder and writes the minima into tooltip strings.
 * setMindestPlattenlaenge_41000 and setMindestPlattenlaenge_42000 follow the same steps with the X
 * and Z roles swapped: one loop per edge group, then the flags, then the tooltips. Both read and
 * change the shared static mvm, ivm and sharedMainWindow, so the dowel list and the selected plate
 * must be set before they run. getMinHoeheRaute and getMinBreiteRaute intersect the two tangent
 * lines from a point to a circle with the axis x = 0 or y = 0.
 */
using MigraDocCore.DocumentObjectModel.Shapes;

using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Windows;
using System.Windows.Media.Media3D;

using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;

namespace SharedLib.Calculation
{
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// Variant whose 30° chamfer term runs from each dowel to the largest corner X; the X
        /// totals drive the DimxText minimum, and the Z edge distances feed DimyText under
        /// arrangement 2.
        /// </summary>
        private static void setMindestPlattenlaenge_41000()
        {
            // Dowels are grouped by equal X here and by equal Z on the next line, each sorted
            // ascending, so First() is the smallest coordinate and Last() the largest. The query
            // is deferred, so each First()/Last() below re-runs the grouping over DuebelListe;
            // ElementAt(0) only serves to read the group's shared coordinate.
            IOrderedEnumerable<IGrouping<double, Duebel>> DuebelListxSorted = mvm.DuebelListe.GroupBy(g => g.MyPosition.X).OrderBy(og => og.Key);
            IOrderedEnumerable<IGrouping<double, Duebel>> DuebelListySorted = mvm.DuebelListe.GroupBy(g => g.MyPosition.Z).OrderBy(og => og.Key);

            // Last().X of this list is the largest corner X, the far end of the 30° chamfer term
            // in the next loop.
            List<Point2D> HilfsPointsX = ivm.SelectedAnkerPlatte.PlattenEckpunkte.OrderBy(og => og.X).ToList();
            // y-Koordinaten
            double Platte_lxNegText = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            // Every edge distance starts at 1.2 × hole diameter and only grows through Math.Max,
            // so this is the floor; a diameter of 10 gives 12.
            double Platte_lxPosText = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            double Platte_wyPosText = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            double Platte_wyNegText = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);

            // Each total is the coordinate of the outermost dowel plus its edge distance, and both
            // feed MaxSeitenabdistanz.
            double Platte_lxNegGesamt, Platte_lxPosGesamt;

            
            // First pass, the two Z edges: each dowel's need minus its distance to the outermost
            // dowel on that side gives what the plate needs beyond that dowel, and the largest
            // value over all dowels wins.
            foreach (Duebel duebel in mvm.DuebelListe)
            {
                double mAmaxPosted_y = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                if (!duebel.Loch.LangLoch.Rund)
                {
                    // Any non-round hole raises the base to at least 1.5 × diameter.
                    mAmaxPosted_y = Math.Max(mAmaxPosted_y, 1.5 * mvm.DurchmesserRundloch);
                }
                // Example: diameter 10 with a slot gives base 15, and 15 / cos 30° = 15 / 0.866 =
                // 17.321.
                double mAmaxPosted_y_I1 = Math.Round(mAmaxPosted_y / Math.Cos(Math.PI / 6d), 3);
                // A dowel 60 short of the largest corner X adds 60 × tan 30° = 34.641, so the need
                // becomes 51.962.
                double mAmaxPostedFase_y = Math.Round((HilfsPointsX.Last().X - duebel.MyPosition.X) * Math.Tan(Math.PI / 6d), 3);

                // When Hoehe equals 2.5, half the slot overhang (LaengeLangloch − diameter) / 2 is
                // added; with length 30 that is +10, giving 61.962 in the example above.
                if (duebel.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    mAmaxPosted_y = Math.Round((mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5 + mAmaxPosted_y_I1 + mAmaxPostedFase_y, 3);
                }
                else
                {
                    mAmaxPosted_y = Math.Round(mAmaxPosted_y_I1 + mAmaxPostedFase_y, 3);
                }


                // Platte_wyPosText is measured from the group with the smallest Z, so inbetween is
                // zero or positive and lowers the need of dowels further from that side.
                Duebel MaxDuebelinLinexPosSeite = DuebelListySorted.First().ElementAt(0);
                double MaxDuebelinLinexPosSeitedy = MaxDuebelinLinexPosSeite.MyPosition.Z;
                double inbetween = duebel.MyPosition.Z - MaxDuebelinLinexPosSeitedy;
                // The candidate is rounded to 0.1 before the comparison; a need of 61.962 for a
                // dowel 20 above the lowest row gives 42.0.
                Platte_wyPosText = Math.Max(Platte_wyPosText, Math.Round(mAmaxPosted_y - inbetween, 1));


                // Platte_wyNegText is measured downward from the group with the largest Z.
                Duebel MindDuebelinLinexPosSeite = DuebelListySorted.Last().ElementAt(0);
                double MindDuebelinLinexPosSeitedy = MindDuebelinLinexPosSeite.MyPosition.Z - duebel.MyPosition.Z;
                Platte_wyNegText = Math.Max(Platte_wyNegText, Math.Round(mAmaxPosted_y - MindDuebelinLinexPosSeitedy, 1));

            }

            // x - Koordinaten
            Platte_lxNegGesamt = 0;
            Platte_lxPosGesamt = 0;
            // Second pass, the positive X edge, with no chamfer term. Breite equal to 2.5 sets the
            // need to diameter + half the slot length (10 + 15 = 25); otherwise Hoehe equal to 2.5
            // raises it to 1.5 × diameter, and any other hole keeps the 1.2 × floor.
            foreach (Duebel duebel in mvm.DuebelListe)
            {
                double mAmaxPosted_x = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                if (duebel.Loch.LangLoch.Breite.Equals(2.5))
                {
                    mAmaxPosted_x = Math.Round(mvm.DurchmesserRundloch + 0.5 * mvm.LaengeLangloch, 3);
                }
                else if (duebel.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    mAmaxPosted_x = Math.Round(Math.Max(mAmaxPosted_x, 1.5 * mvm.DurchmesserRundloch), 3);
                }

                // The reference is the largest X, so inbetween is how far this dowel sits behind
                // the outermost column.
                Duebel MaxDuebelinLiney0PosSeite = DuebelListxSorted.Last().ElementAt(0);
                double MaxDuebelinLiney0PosSeitedx = MaxDuebelinLiney0PosSeite.MyPosition.X;
                double inbetween = MaxDuebelinLiney0PosSeitedx - duebel.MyPosition.X;

                Platte_lxPosText = Math.Round(Math.Max(Platte_lxPosText, Math.Round(mAmaxPosted_x - inbetween, 1)), 3);

                // Recomputed on every iteration; after the loop it holds |largest X| plus the
                // final Platte_lxPosText.
                Platte_lxPosGesamt = Math.Round(Math.Abs(MaxDuebelinLiney0PosSeitedx) + Platte_lxPosText, 1);
            }

            // Third pass, the negative X edge, measured from the smallest X.
            foreach (Duebel duebel in mvm.DuebelListe)
            {
                double mAmaxNeg_x = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                if (!duebel.Loch.LangLoch.Rund)
                {
                    mAmaxNeg_x = Math.Round(Math.Max(mAmaxNeg_x, 1.5 * mvm.DurchmesserRundloch), 3);
                }
                // This chamfer term grows by tan 60° ≈ 1.732 per unit of distance between the
                // dowel and Z = 0.
                double mAmaxNegFase_x = Math.Round(Math.Abs(duebel.MyPosition.Z) * Math.Tan(Math.PI / 3d), 3);

                if (duebel.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    mAmaxNegFase_x = Math.Round(((mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5 + Math.Abs(duebel.MyPosition.Z)) * Math.Tan(Math.PI / 3d), 3);
                }
                // Dividing by sin 30° doubles the base. Example: base 15 and a dowel at Z = 10
                // give 30 + 17.321 = 47.321; with Hoehe 2.5 and slot length 30 the chamfer term
                // becomes (10 + 10) × 1.732 = 34.641, for a total of 64.641.
                mAmaxNeg_x = Math.Round(Math.Round(mAmaxNeg_x / Math.Sin(Math.PI / 6d), 3) + mAmaxNegFase_x, 3);
                if (duebel.Loch.LangLoch.Breite.Equals(2.5))
                {
                    // A slot along X reaches toward the tip by its overhang, so that is added
                    // here; a slot along Z carries it in the chamfer term above.
                    mAmaxNeg_x = Math.Round((mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5 + mAmaxNeg_x, 3);
                }
                Duebel MaxDuebelinLiney0NegSeite = DuebelListxSorted.First().ElementAt(0);
                double MaxDuebelinLiney0NegSeitedx = MaxDuebelinLiney0NegSeite.MyPosition.X;
                double inbetween = duebel.MyPosition.X - MaxDuebelinLiney0NegSeitedx;

                Platte_lxNegText = Math.Round(Math.Max(Platte_lxNegText, Math.Round(mAmaxNeg_x - inbetween, 1)), 3);

                Platte_lxNegGesamt = Math.Abs(MaxDuebelinLiney0NegSeitedx) + Platte_lxNegText;

            }

            // The comparisons are strict, so an input equal to the computed minimum is not
            // flagged.
            if (ivm.Rand_lxNegText < Platte_lxNegText)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add($"Rand_lxNegText");
            }
            if (ivm.Rand_lxPosText < Platte_lxPosText)
            {
               sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add($"Rand_lxPosText");
            }
            if (ivm.Rand_lyPosText < Platte_wyPosText)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add($"Rand_lyPosText");
            }
            if (ivm.Rand_lyNegText < Platte_wyNegText)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add($"Rand_lyNegText");
            }

            // Each tooltip carries its minimum with one decimal, for example 42.0.
            mvm.Rand_lxNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + Platte_lxNegText.ToString("0.0") + "[/txt]";
            mvm.Rand_lxPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + Platte_lxPosText.ToString("0.0") + "[/txt]";
            mvm.Rand_lyPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + Platte_wyPosText.ToString("0.0") + "[/txt]";
            mvm.Rand_lyNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + Platte_wyNegText.ToString("0.0") + "[/txt]";

            // At least one dowel is needed: on an empty DuebelListe the loops do nothing, but
            // Last() here throws InvalidOperationException.
            double yd_oben = DuebelListySorted.Last().ElementAt(0).MyPosition.Z;
            double yd_unten = DuebelListySorted.First().ElementAt(0).MyPosition.Z;
            double yd_abstand = yd_oben - yd_unten;

            // Takes the larger of 3 × the positive total and 1.5 × the negative total; totals of
            // 50 and 80 give max(150, 120) = 150.
            double MaxSeitenabdistanz = Math.Round(Math.Max(Platte_lxPosGesamt * 3, Platte_lxNegGesamt / 2 * 3), 1);

            // By default the minimum length is MaxSeitenabdistanz × 2 / √3, rounded by roundUp
            // with step 0.2; 150 gives about 173.205 before rounding.
            double MinimPlattenlaenge = roundUp(MaxSeitenabdistanz * 2 / Math.Sqrt(3), 0.2);
            // Arrangement 2 instead adds both Z edge distances to the Z span of the dowels and
            // derives MaxSeitenabdistanz back as length / 2 × √3; 42 + 100 + 42 = 184 gives about
            // 159.349 before rounding.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 2)
            {
                MinimPlattenlaenge = Platte_wyPosText + yd_abstand + Platte_wyNegText;
                MaxSeitenabdistanz = roundUp(MinimPlattenlaenge / 2 * Math.Sqrt(3), 0.2);
            }

            // Both sides are rounded to 3 decimals, so floating-point noise does not flag a value
            // equal to the minimum.
            if (Math.Round(ivm.DimxText, 3) < Math.Round(MaxSeitenabdistanz, 3))
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add($"DimxText");
            }
            if (Math.Round(ivm.DimyText, 3) < Math.Round(MinimPlattenlaenge, 3))
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add($"DimyText");
            }

            // For plate Id 60000 the DimxText tooltip shows the larger of both minima, and the
            // DimyText tooltip is cleared.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
            {
                mvm.DimxTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + Math.Max(MaxSeitenabdistanz, MinimPlattenlaenge).ToString("0.0") + "[/txt]";
                mvm.DimyTextTT = "";
            }
            else
            {
                // Compares with the same rounding as the check above and adds "DimyText" only
                // once.
                if (Math.Round(ivm.DimyText, 3) < Math.Round(MinimPlattenlaenge, 3) && !sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Contains("DimyText"))
                {
                    sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add($"DimyText");
                }
                mvm.DimxTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + MaxSeitenabdistanz.ToString("0.0") + "[/txt]";
                mvm.DimyTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + MinimPlattenlaenge.ToString("0.0") + "[/txt]";
            }
        }


        
        /// <summary>
        /// Counterpart of setMindestPlattenlaenge_41000 with X and Z exchanged: the corner Y is
        /// compared with the dowel Z for the 30° term, the Breite and Hoehe checks swap places, the
        /// X edges carry the chamfer terms, and the final checks compare DimxText with the length
        /// and DimyText with MaxSeitenabdistanz.
        /// </summary>
        private static void setMindestPlattenlaenge_42000()
        {
            IOrderedEnumerable<IGrouping<double, Duebel>> DuebelListxSorted = mvm.DuebelListe.GroupBy(g => g.MyPosition.X).OrderBy(og => og.Key);
            IOrderedEnumerable<IGrouping<double, Duebel>> DuebelListySorted = mvm.DuebelListe.GroupBy(g => g.MyPosition.Z).OrderBy(og => og.Key);

            
            // Last().Y here is compared with a dowel Z, so the plate's Y corresponds to the
            // dowel's Z.
            List<Point2D> HilfsPointsY = ivm.SelectedAnkerPlatte.PlattenEckpunkte.OrderBy(og => og.Y).ToList();
            
            // x-Koordinaten
            double Platte_lxPosText = Math.Round( 1.2 * mvm.DurchmesserRundloch, 3);
            double Platte_lxNegText = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            double Platte_wyPosText = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            double Platte_wyNegText = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);

            double Platte_wyPosGesamt, Platte_wyNegGesamt;
            // First pass, both X edges. Here the candidates are rounded to 3 decimals rather than
            // 0.1, and the sum in the Breite branch is not rounded.
            foreach (Duebel duebel in mvm.DuebelListe)
            {
                double mAmaxPosted_x = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                if (!duebel.Loch.LangLoch.Rund)
                {
                    mAmaxPosted_x = Math.Max(mAmaxPosted_x, 1.5 * mvm.DurchmesserRundloch);
                }

                double mAmaxPosted_x_I1 = Math.Round(mAmaxPosted_x / Math.Cos(Math.PI / 6d), 3);
                
                double mAmaxPostedFase_x = Math.Round(
                    (HilfsPointsY.Last().Y - duebel.MyPosition.Z) * Math.Tan(Math.PI / 6d)
                    , 3);

                if (duebel.Loch.LangLoch.Breite.Equals(2.5))
                {
                    mAmaxPosted_x = (mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5 + mAmaxPosted_x_I1 + mAmaxPostedFase_x;
                }
                else
                {
                    mAmaxPosted_x = Math.Round(mAmaxPosted_x_I1 + mAmaxPostedFase_x, 3);
                }
                
                // Platte_lxNegText is measured from the smallest X, and Platte_lxPosText below
                // from the largest X.
                Duebel MaxDuebelinLinexPosSeite = DuebelListxSorted.First().ElementAt(0);
                double MaxDuebelinLinexPosSeitedx = MaxDuebelinLinexPosSeite.MyPosition.X;
                double inbetween = duebel.MyPosition.X - MaxDuebelinLinexPosSeitedx;

                Platte_lxNegText = Math.Round(Math.Max(Platte_lxNegText,Math.Round( mAmaxPosted_x - inbetween, 3)),3);
                
                Duebel MindDuebelinLinexPosSeite = DuebelListxSorted.Last().ElementAt(0);
                double MindDuebelinLinexPosSeitedx = MindDuebelinLinexPosSeite.MyPosition.X - duebel.MyPosition.X;
                Platte_lxPosText = Math.Round(Math.Max(Platte_lxPosText, Math.Round(mAmaxPosted_x - MindDuebelinLinexPosSeitedx, 3)), 3);


            }



            // y - Koordinaten
            Platte_wyPosGesamt = 0;
            Platte_wyNegGesamt = 0;
            // Second pass, the edge beyond the largest Z, with no chamfer term; its result goes to
            // Platte_wyNegText and, together with |largest Z|, to Platte_wyNegGesamt.
            foreach (Duebel duebel in mvm.DuebelListe)
            {
                double mAmaxPosted_y = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                if (duebel.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    mAmaxPosted_y = Math.Round(mvm.DurchmesserRundloch +  0.5 * mvm.LaengeLangloch, 3);
                }
                else if (duebel.Loch.LangLoch.Breite.Equals(2.5))
                {
                    mAmaxPosted_y = Math.Round(Math.Max(mAmaxPosted_y, 1.5 * mvm.DurchmesserRundloch), 3);
                }

                Duebel HbstDuebelinezPosSeite = DuebelListySorted.Last().ElementAt(0);
                double HbstDuebelinezPosSeitedz = HbstDuebelinezPosSeite.MyPosition.Z;
                double inbetween = HbstDuebelinezPosSeitedz - duebel.MyPosition.Z;

                Platte_wyNegText = Math.Round(Math.Max(Platte_wyNegText, Math.Round( mAmaxPosted_y - inbetween,1)),3);

                Platte_wyNegGesamt = Math.Round(Math.Abs(HbstDuebelinezPosSeitedz) + Platte_wyNegText,3);
                
            }

            // Third pass, the edge beyond the smallest Z, with the |X| × tan 60° term; its result
            // goes to Platte_wyPosText and Platte_wyPosGesamt.
            foreach (Duebel duebel in mvm.DuebelListe)
            {
                double mAmaxNeg_y = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                if (!duebel.Loch.LangLoch.Rund)
                {
                    mAmaxNeg_y = Math.Round(Math.Max(mAmaxNeg_y, 1.5 * mvm.DurchmesserRundloch), 3);
                }
                double mAmaxNegFase_y = Math.Round(Math.Abs(duebel.MyPosition.X) * Math.Tan(Math.PI / 3d), 3);

                // Breite 2.5 lengthens the chamfer lever by half the slot overhang, while Hoehe
                // 2.5 adds that overhang directly after the sum below.
                if (duebel.Loch.LangLoch.Breite.Equals(2.5))
                {
                    mAmaxNegFase_y = Math.Round(((mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5 + Math.Abs(duebel.MyPosition.X)) * Math.Tan(Math.PI / 3d), 3);
                }
                mAmaxNeg_y = Math.Round(Math.Round(mAmaxNeg_y / Math.Sin(Math.PI / 6d), 3) + mAmaxNegFase_y, 3);
                if (duebel.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    mAmaxNeg_y = Math.Round((mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5 + mAmaxNeg_y, 3);
                }
                Duebel HbstDuebelinezNegSeite = DuebelListySorted.First().ElementAt(0);
                double HbstDuebelinezNegSeitedx = HbstDuebelinezNegSeite.MyPosition.Z;
                double inbetween = duebel.MyPosition.Z - HbstDuebelinezNegSeitedx;

                Platte_wyPosText = Math.Round(Math.Max(Platte_wyPosText, Math.Round(mAmaxNeg_y - inbetween, 1)),3);

                Platte_wyPosGesamt = Math.Abs(HbstDuebelinezNegSeitedx) + Platte_wyPosText;

            }

            if (ivm.Rand_lxNegText < Platte_lxNegText)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add($"Rand_lxNegText");
            }
            if (ivm.Rand_lxPosText < Platte_lxPosText)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add($"Rand_lxPosText");
            }
            if (ivm.Rand_lyPosText < Platte_wyPosText)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add($"Rand_lyPosText");
            }
            if (ivm.Rand_lyNegText < Platte_wyNegText)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add($"Rand_lyNegText");
            }

            // The X span between the outermost dowel columns; as in the first variant, Last()
            // throws when there are no dowels.
            double xd_rechts = DuebelListxSorted.Last().ElementAt(0).MyPosition.X - DuebelListxSorted.First().ElementAt(0).MyPosition.X;

            // Same formula as the first variant, applied to the Z totals: max(3 × wyNegGesamt, 1.5
            // × wyPosGesamt).
            double MaxSeitenabdistanz = Math.Round(Math.Max(Platte_wyNegGesamt * 3, Platte_wyPosGesamt / 2 * 3), 1);


            double MinimPlattenlaenge = roundUp(MaxSeitenabdistanz * 2 / Math.Sqrt(3), 0.2);
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 2)
            {
                // Example for arrangement 2: 14.4 + 80 + 14.4 = 108.8, and 108.8 / 2 × √3 ≈ 94.23
                // before rounding up.
                MinimPlattenlaenge = Platte_lxNegText + xd_rechts + Platte_lxPosText;
                MaxSeitenabdistanz = roundUp(MinimPlattenlaenge / 2 * Math.Sqrt(3), 0.2);
            }

            // The axes are swapped compared with the first variant: DimxText is checked against
            // the length and DimyText against MaxSeitenabdistanz.
            if (Math.Round(ivm.DimxText, 3) < Math.Round(MinimPlattenlaenge, 3))
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add($"DimxText");
            }
            if (Math.Round(ivm.DimyText, 3) < Math.Round(MaxSeitenabdistanz, 3))
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add($"DimyText");
            }

            mvm.Rand_lxNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + Platte_lxNegText.ToString("0.0") + "[/txt]";
            mvm.Rand_lxPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + Platte_lxPosText.ToString("0.0") + "[/txt]";
            mvm.Rand_lyPosTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + Platte_wyPosText.ToString("0.0") + "[/txt]";
            mvm.Rand_lyNegTextTT = "[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::" + Platte_wyNegText.ToString("0.0") + "[/txt]";

            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
            {
                mvm.DimxTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + Math.Max(MinimPlattenlaenge, MaxSeitenabdistanz).ToString("0.0") + "[/txt]";
                mvm.DimyTextTT = "";
            }
            else
            {
                // Compares with the same rounding as the check above and adds "DimxText" only
                // once.
                if (Math.Round(ivm.DimxText, 3) < Math.Round(MinimPlattenlaenge, 3) && !sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Contains("DimxText"))
                {
                    sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add($"DimxText");
                }
                mvm.DimxTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + MinimPlattenlaenge.ToString("0.0") + "[/txt]";
                mvm.DimyTextTT = "[txt]Mindestlaenge_der_Ankerplatte_ph_mm::" + MaxSeitenabdistanz.ToString("0.0") + "[/txt]";
            }
        }

        /// <summary>
        /// Returns the y-values at which the two tangent lines from xKoord to the circle around
        /// pointKreis cross x = 0, each passed through roundUp with step 0.1: first the line turned
        /// by −winkel, then the one turned by +winkel.
        /// </summary>
        private static List<double> getMinHoeheRaute(Point xKoord, Point pointKreis, double radius)
        {
            double abstandPunkte = Math.Sqrt(
                Math.Pow(xKoord.X - pointKreis.X, 2) +
                Math.Pow(xKoord.Y - pointKreis.Y, 2)
                );
            // Half the angle between the two tangents, from sin(winkel) = radius / distance; a
            // distance below the radius makes Asin return NaN.
            double winkel = Math.Asin(radius / abstandPunkte);

            // Slope of the line from the point to the centre; equal X values divide by zero.
            double S = (pointKreis.Y - xKoord.Y) / (pointKreis.X - xKoord.X);

            // The tangent addition and subtraction formulas turn that slope by −winkel and
            // +winkel. Example: point (10, 0), centre (0, 0) and radius 5 give winkel = 30°, S =
            // 0, m = −0.577 and n = 0.577.
            double m = (S - Math.Tan(winkel)) / (1 + S * Math.Tan(winkel));
            double n = (S + Math.Tan(winkel)) / (1 - S * Math.Tan(winkel));


            // Each tangent line is evaluated at x = 0; in the example TL = 5.774 and BR = −5.774
            // before rounding up.
            double TL = roundUp(m * (0 - xKoord.X) + xKoord.Y, 0.1);
            double BR = roundUp(n * (0 - xKoord.X) + xKoord.Y, 0.1);

            return new List<double> { TL, BR };
        }

        /// <summary>
        /// Uses the same tangent construction but returns where the two tangents cross y = 0.
        /// </summary>
        private static List<double> getMinBreiteRaute(Point yKoord, Point pointKreis, double radius)
        {
            double abstandPunkte = Math.Sqrt(
                Math.Pow(pointKreis.X - yKoord.X, 2) +
                Math.Pow(pointKreis.Y - yKoord.Y, 2)
                );
            double winkel = Math.Asin(radius / abstandPunkte);

            // When the centre lies straight above or below the point, S cannot be formed, so the
            // tangents get slopes of ±cot(winkel) and the crossings are taken as −Y / cot and Y /
            // cot, without adding the point's X.
            if ((pointKreis.X - yKoord.X).Equals(0.0))
            {
                double str = Math.Cos(winkel) / Math.Sin(winkel);
                double nx = roundUp(-yKoord.Y / str, 0.1);
                double ny = roundUp(yKoord.Y / str, 0.1);

                return new List<double> { nx, ny };
            }
            else
            {
                double S = (pointKreis.Y - yKoord.Y) / (pointKreis.X - yKoord.X);

                double m = (S - Math.Tan(winkel)) / (1 + S * Math.Tan(winkel));
                double n = (S + Math.Tan(winkel)) / (1 - S * Math.Tan(winkel));

                // Each crossing is X − Y / slope. Example: point (10, 10), centre (0, 0) and
                // radius 5 give m ≈ 0.451 and n ≈ 2.215, so BL ≈ −12.15 and BR ≈ 5.49 before
                // rounding up.
                double BL = roundUp((0 - yKoord.Y) / m + yKoord.X, 0.1);
                double BR = roundUp((0 - yKoord.Y) / n + yKoord.X, 0.1);

                return new List<double> { BL, BR };
            }
        }
    }
}
