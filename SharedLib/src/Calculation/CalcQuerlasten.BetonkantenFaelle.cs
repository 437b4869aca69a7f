/*
 * Builds the cases checked for concrete edge failure at one named edge ("links", "rechts", "unten"
 * or "oben") from the dowels in mvm.DuebelListe. The result is laid out as case, then step, then a
 * list of new Duebel objects. Both methods group the dowels into rows by their distance to that
 * edge, sorted nearest first, and each step adds one more row on top of the dowels of the step
 * before. Dowels treated as not reaching the edge get a non-round slot of 2.5 in the direction
 * facing the edge, while the others keep their holes or receive round ones. The first method takes
 * its cases from the nearest row of narrow-slot dowels; the EC2 variant builds identical cases
 * whose number depends only on the action selected in ivm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using SharedLib.Models;
using SharedLib.ViewModels;

namespace SharedLib.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        /// <summary>
        /// Returns one case per adjacent pair of dowels in the nearest narrow-slot row, and each
        /// case holds one step per row.
        /// </summary>
        private static List<List<List<Duebel>>> getBetonkantenFaelle(string rand)
        {
            // Nearest-first rows of only those dowels whose slot extent toward the edge is below
            // 2.5; its first group is the reference row that supplies the pairs.
            IOrderedEnumerable<IGrouping<double, Duebel>> TempGroupedByDistanceToEdge = null;
            // Nearest-first rows of all dowels, walked below to build the steps of each case.
            IOrderedEnumerable<IGrouping<double, Duebel>> TempGroupedByRow = null;

            switch (rand)
            {
                case "links":
                    // The filter uses Breite for the side edges and Hoehe for the bottom and top
                    // edges, which is the slot extent measured toward that edge.
                    TempGroupedByDistanceToEdge = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Breite < 2.5).GroupBy(s => s.RandLinks).OrderBy(newGroup => newGroup.Key);                   
                    TempGroupedByRow = mvm.DuebelListe.GroupBy(s => s.RandLinks).OrderBy(newGroup => newGroup.Key);
                    break;
                case "rechts":
                    TempGroupedByDistanceToEdge = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Breite < 2.5).GroupBy(s => s.RandRechts).OrderBy(newGroup => newGroup.Key);                    
                    TempGroupedByRow = mvm.DuebelListe.GroupBy(s => s.RandRechts).OrderBy(newGroup => newGroup.Key);
                    break;
                case "unten":
                    TempGroupedByDistanceToEdge = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Hoehe < 2.5).GroupBy(s => s.RandUnten).OrderBy(newGroup => newGroup.Key);                    
                    TempGroupedByRow = mvm.DuebelListe.GroupBy(s => s.RandUnten).OrderBy(newGroup => newGroup.Key);
                    break;
                case "oben":
                    TempGroupedByDistanceToEdge = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Hoehe < 2.5).GroupBy(s => s.RandOben).OrderBy(newGroup => newGroup.Key);
                    TempGroupedByRow = mvm.DuebelListe.GroupBy(s => s.RandOben).OrderBy(newGroup => newGroup.Key);
                    break;
                // Any other value of rand leaves both groupings null, so the First call below
                // throws.
                default:
                    break;
            }
            
            /*______________________________________Anlage der Fälle_______________________________________________*/
            
            List<List<List<Duebel>>> FaelleL = new List<List<List<Duebel>>>();

            // Holds one less than the number of dowels in the nearest narrow-slot row, so 3 dowels
            // give 2 and 1 dowel gives 0. It throws when no dowel has a narrow slot.
            int FaelleNameCounter = TempGroupedByDistanceToEdge.First().Count() - 1;

            // There is always one case, and the loop adds more up to a total of the larger of 1
            // and FaelleNameCounter. So 3 dowels give the cases (0,1) and (1,2), and 2 dowels give
            // only the case (0,1).
            FaelleL.Add(new List<List<Duebel>>());
            if (FaelleNameCounter > 0)
            {
                for (int i = 1; i < FaelleNameCounter; i++)
                {
                    FaelleL.Add(new List<List<Duebel>>());
                }
            }

            // Each case walks all rows again, and FirstRandCounter is the index of the next step
            // list within this case.
            for (int i = 0; i < FaelleL.Count; i++)
            {
                int FirstRandCounter = 0;
                // Only the two-dowel alignment check below sets this flag, and nothing resets it
                // between rows, so once it is true it keeps the later rows of this case unchanged.
                bool true_orientation = false;


                for (int rows = 0; rows < TempGroupedByRow.Count(); rows++)
                {
                    // For the reference row, this step takes the pair for case i, which is the
                    // dowels at positions i and i+1 of the nearest narrow-slot row.
                    if (TempGroupedByRow.ElementAt(rows).Key.Equals(TempGroupedByDistanceToEdge.First().Key))
                    {
                        FaelleL[i].Add(new List<Duebel>());
                        if (FirstRandCounter > 0)
                        {
                            for (int j = 0; j < FaelleL[i][FirstRandCounter - 1].Count(); j++)
                            {
                                FaelleL[i][rows].Add(new Duebel(FaelleL[i][rows - 1][j]));
                            }
                        }
                        FaelleL[i][FirstRandCounter].Add(new Duebel(TempGroupedByDistanceToEdge.ElementAt(0).ElementAt(i)));

                        // With a single narrow-slot dowel, i is 0 and there is no partner, so the
                        // step holds only that dowel.
                        if (TempGroupedByDistanceToEdge.ElementAt(0).Count() > 1)
                        {
                            FaelleL[i][FirstRandCounter].Add(new Duebel(TempGroupedByDistanceToEdge.ElementAt(0).ElementAt(i + 1)));
                        }

                        FirstRandCounter++;

                        // If the reference row has more than two dowels, an extra step adds the
                        // whole row, so the pair is also checked together with its row neighbours.
                        if (TempGroupedByRow.ElementAt(rows).Count() > 2)
                        {
                            FaelleL[i].Add(new List<Duebel>());
                            // Index FirstRandCounter - 2 is the step before the pair step, so the
                            // extra step builds on the earlier rows and not on the pair step.
                            if (FirstRandCounter > 1)
                            {
                                for (int j = 0; j < FaelleL[i][FirstRandCounter - 2].Count(); j++) //Löcher von vorhergehendem Fall werden kopiert zu Fall+1 --> weitere Löcher für das selbe Element
                                {
                                    FaelleL[i][FirstRandCounter].Add(new Duebel(FaelleL[i][FirstRandCounter - 2][j]));
                                }
                            }
                            // The whole row is added, the pair included, so the pair appears here
                            // with its original hole.
                            for (int j = 0; j < TempGroupedByRow.ElementAt(rows).Count(); j++)
                            {
                                FaelleL[i][FirstRandCounter].Add(new Duebel(TempGroupedByRow.ElementAt(rows).ElementAt(j)));

                                // Only the row dowels outside the pair of this case are turned
                                // into slots.
                                if (!TempGroupedByRow.ElementAt(rows).ElementAt(j).Id.Equals(TempGroupedByDistanceToEdge.ElementAt(0).ElementAt(i).Id))
                                {
                                    if (TempGroupedByDistanceToEdge.ElementAt(0).Count() <= i + 1 || !TempGroupedByRow.ElementAt(rows).ElementAt(j).Id.Equals(TempGroupedByDistanceToEdge.ElementAt(0).ElementAt(i + 1).Id)) //Wenn eine der Schrauben mit Breite 25 am Fall mit Breite 25 und am Rand dabei ist, wird keine Veränderung an der Geometrie vorgenommen
                                    {
                                        FaelleL[i][FirstRandCounter].Last().Loch.LangLoch.Rund = false;

                                        // The 2.5 slot runs across the edge: it sets Breite for
                                        // the side edges and Hoehe for the bottom and top edges.
                                        if (rand == "links" || rand == "rechts")
                                        { 
                                            FaelleL[i][FirstRandCounter].Last().Loch.LangLoch.Breite = 2.5;      // X-Richtung
                                        }
                                        if (rand == "oben" || rand == "unten")
                                        {
                                            FaelleL[i][FirstRandCounter].Last().Loch.LangLoch.Hoehe = 2.5;       // Y-Richtung
                                        }                                     
                                    }
                                }
                            }
                            FirstRandCounter++;
                        }
                    }
                    else
                    {

                        // Every other row, including rows nearer to the edge than the reference
                        // row, becomes one step that holds all dowels of the previous step plus
                        // this whole row.
                        FaelleL[i].Add(new List<Duebel>());

                        if (FirstRandCounter > 0)
                        {
                            for (int j = 0; j < FaelleL[i][FirstRandCounter - 1].Count(); j++)
                            {
                                FaelleL[i][FirstRandCounter].Add(new Duebel(FaelleL[i][FirstRandCounter - 1][j]));
                            }
                        }

                        for (int j = 0; j < TempGroupedByRow.ElementAt(rows).Count(); j++)
                        {
                            FaelleL[i][FirstRandCounter].Add(new Duebel(TempGroupedByRow.ElementAt(rows).ElementAt(j)));
                            
                            // For exactly two dowels in total, both with narrow slots, their
                            // alignment decides whether the added row keeps its geometry.
                            if (mvm.DuebelListe.Count() == 2)    
                            {
                                int numberOfScrewsInRow = 0;
                                double distanceX = 0;
                                double distanceZ = 0;

                                // Counts the narrow-slot dowels across all groups, not just the
                                // current row.
                                foreach (var group in TempGroupedByDistanceToEdge)
                                {
                                    foreach (var screw in group)
                                    {
                                        numberOfScrewsInRow += 1;
                                    }
                                }
                                if (numberOfScrewsInRow == 2)
                                {
                                    distanceX = mvm.DuebelListe[0].MyPosition.X - mvm.DuebelListe[1].MyPosition.X;
                                    distanceZ = mvm.DuebelListe[0].MyPosition.Z - mvm.DuebelListe[1].MyPosition.Z;

                                    // For the bottom and top edges, the pair counts as aligned
                                    // when the X spread is at least the Z spread, for example an X
                                    // difference of 10 and a Z difference of 0. For the side
                                    // edges, Z must dominate.
                                    if (rand == "unten" || rand == "oben")
                                    {
                                        if (Math.Abs(distanceX) >= Math.Abs(distanceZ))
                                        {
                                            true_orientation = true;
                                        }
                                    }
                                    if (rand == "rechts" || rand == "links")
                                    {
                                        if (Math.Abs(distanceZ) >= Math.Abs(distanceX))
                                        {
                                            true_orientation = true;
                                        }
                                    }
                                }
                            }

                            // Unless that alignment was found, each dowel added in this row gets
                            // the non-round 2.5 slot toward the edge.
                            if (!true_orientation)
                            {
                                FaelleL[i][FirstRandCounter].Last().Loch.LangLoch.Rund = false;

                                if (rand == "links" || rand == "rechts")
                                {
                                    FaelleL[i][FirstRandCounter].Last().Loch.LangLoch.Breite = 2.5;          // X-Richtung
                                }
                                if (rand == "oben" || rand == "unten")
                                {
                                    FaelleL[i][FirstRandCounter].Last().Loch.LangLoch.Hoehe = 2.5;           // Y-Richtung
                                }                            
                            }
                        }
                        FirstRandCounter++;
                    }
                }
            }
            // Within each case the steps follow the row walk, from the row nearest the edge
            // outward.
            return FaelleL;
        }


        /// <summary>
        /// Returns cases in the same case, step and dowel layout, built from all dowels grouped
        /// into rows by edge distance. The typ argument decides whether rows not yet reached are
        /// included.
        /// </summary>
        private static List<List<List<Duebel>>> getBetonkantenFaelle_filledEC2(string rand, string typ)
        {
            // Groups all dowels regardless of slot size, nearest row first. An unknown rand leaves
            // this null, and the Count call below throws.
            IOrderedEnumerable<IGrouping<double, Duebel>> TempGroupedByDistanceToEdge = null;

            switch (rand)
            {
                case "links":
                    TempGroupedByDistanceToEdge = mvm.DuebelListe.GroupBy(s => s.RandLinks).OrderBy(newGroup => newGroup.Key);
                    break;
                case "rechts":
                    TempGroupedByDistanceToEdge = mvm.DuebelListe.GroupBy(s => s.RandRechts).OrderBy(newGroup => newGroup.Key);
                    break;
                case "unten":
                    TempGroupedByDistanceToEdge = mvm.DuebelListe.GroupBy(s => s.RandUnten).OrderBy(newGroup => newGroup.Key);
                    break;
                case "oben":
                    TempGroupedByDistanceToEdge = mvm.DuebelListe.GroupBy(s => s.RandOben).OrderBy(newGroup => newGroup.Key);
                    break;
                default:
                    break;
            }

            List<List<List<Duebel>>> FaelleL = new List<List<List<Duebel>>>();


            // There is one case by default and four when the selected action has Id 3. Every case
            // is filled the same way, so the cases hold equal content.
            int FaelleNameCounter = 1;

            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
            {
                FaelleNameCounter = 4;
            }

            FaelleL.Add(new List<List<Duebel>>());

            if (FaelleNameCounter > 0)
            {
                for (int i = 1; i < FaelleNameCounter; i++)
                {
                    FaelleL.Add(new List<List<Duebel>>());
                }
            }

            for (int i = 0; i < FaelleL.Count; i++)
            {
                // Creates one step per row, so step j covers the rows from 0 to j.
                int RowCounter = TempGroupedByDistanceToEdge.Count();

                for (int j = 0; j < RowCounter; j++)
                {
                    FaelleL[i].Add(new List<Duebel>());

                    for (int k = 0; k < TempGroupedByDistanceToEdge.Count(); k++)
                    {
                        // Rows up to and including j get a round 1 by 1 hole, replacing any slot
                        // they had. With 3 rows, step 0 holds row 0 and step 2 holds rows 0 to 2.
                        if (k <= j)
                        {
                            for (int l = 0; l < TempGroupedByDistanceToEdge.ElementAt(k).Count(); l++)
                            {
                                FaelleL[i][j].Add(new Duebel(TempGroupedByDistanceToEdge.ElementAt(k).ElementAt(l)));

                                FaelleL[i][j].Last().Loch.LangLoch.Rund = true;
                                FaelleL[i][j].Last().Loch.LangLoch.Breite = 1;
                                FaelleL[i][j].Last().Loch.LangLoch.Hoehe = 1;
                            }
                        }
                    }

                    // For typ "LV", the rows beyond j are added too, so every step contains every
                    // dowel. For any other typ, step j holds only rows 0 to j.
                    if (typ == "LV")
                    {
                        for (int k = 0; k < TempGroupedByDistanceToEdge.Count(); k++)
                        {
                            if (k > j)
                            {
                                for (int l = 0; l < TempGroupedByDistanceToEdge.ElementAt(k).Count(); l++)
                                {
                                    FaelleL[i][j].Add(new Duebel(TempGroupedByDistanceToEdge.ElementAt(k).ElementAt(l)));

                                    FaelleL[i][j].Last().Loch.LangLoch.Rund = false;

                                    // The unreached rows get a non-round slot that is 2.5 across
                                    // the edge and 1 along it, with the axes swapped between side
                                    // edges and bottom or top edges.
                                    if (rand == "links" || rand == "rechts")
                                    {
                                        FaelleL[i][j].Last().Loch.LangLoch.Breite = 2.5;      // X-Richtung
                                        FaelleL[i][j].Last().Loch.LangLoch.Hoehe = 1;         // Y-Richtung
                                    }
                                    if (rand == "oben" || rand == "unten")
                                    {
                                        FaelleL[i][j].Last().Loch.LangLoch.Hoehe = 2.5;       // Y-Richtung
                                        FaelleL[i][j].Last().Loch.LangLoch.Breite = 1;        // X-Richtung
                                    }
                                }
                            }
                        }
                    }
                }
            }


            // The outer count of the result comes only from the action check, and the step count
            // equals the number of distinct edge distances.
            return FaelleL;
        }
    }
}
