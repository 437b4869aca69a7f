using SharedLib.Models;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SharedLib.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        //Betongruppen bei Querbeanspruchung
        private static List<List<Duebel>> getBetongruppen(double grenze, int lf = 0)
        {
            // For each anchor, the search window is a square of half-width grenze around its X/Z
            // position, bounds inclusive. Only anchors with positive load in load case lf enter
            // the window, so an unloaded anchor never appears in any window, not even its own.
            var a = new IOrderedEnumerable<Duebel>[mvm.DuebelListe.Count()];
            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {

                double oben = mvm.DuebelListe[i].MyPosition.Z - grenze;
                double unten = mvm.DuebelListe[i].MyPosition.Z + grenze;
                double rechts = mvm.DuebelListe[i].MyPosition.X + grenze;
                double links = mvm.DuebelListe[i].MyPosition.X - grenze;
                // Action id 3 selects the load-transfer case, where DeltaVEd is the load tested;
                // any other action tests Vresd.
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)                //Kraft wird übertragen
                {
                    a[i] = mvm.DuebelListe.Where(s => s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).DeltaVEd > 0 &&
                         s.MyPosition.Z <= unten && s.MyPosition.Z >= oben && s.MyPosition.X <= rechts && s.MyPosition.X >= links) // mit Abstand zu benachbarten aktiven Dübel
                         .OrderBy(s => s.MyPosition.X).ThenBy(s => s.MyPosition.Z);
                }
                else                                                                    //Kraft kommt nicht, wird nicht übertragen
                {
                    a[i] = mvm.DuebelListe.Where(s => s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vresd > 0 &&
                         s.MyPosition.Z <= unten && s.MyPosition.Z >= oben && s.MyPosition.X <= rechts && s.MyPosition.X >= links) // mit Abstand zu benachbarten aktiven Dübel
                         .OrderBy(s => s.MyPosition.X).ThenBy(s => s.MyPosition.Z);
                }
            }

            List<IOrderedEnumerable<Duebel>> b = a.ToList();

            List<List<Duebel>> l = new List<List<Duebel>>();
            // Every anchor whose own window contains anchor i is merged into the first group
            // already holding anchor i, or starts a new group. Each loaded anchor lies in its own
            // window, so it always ends up in at least one group; unloaded anchors can still be
            // pulled in only if they appear in some window, which they never do.
            for (int i = 0; i < mvm.DuebelListe.Count(); i++)            //alle Dübel
            {
                //findet nächste Dübel
                for (int k = 0; k < mvm.DuebelListe.Count(); k++) //für alle Dübel innerhalb des Suchfelds gefunden
                {
                    if (b[k].Contains(mvm.DuebelListe[i]))//wenn der selektierte Dübel in der b-Liste (Suchfeld-Liste) vorhanden ist 
                    {
                        // With no group yet, the first window found simply becomes the first
                        // group.
                        if (l.Count() < 1) //l ist leer - erster Durchlauf
                        {
                            l.Add(new List<Duebel>());
                            l[l.Count() - 1] = myUnion(l[l.Count() - 1], b[k].ToList());
                        }
                        else //ab zweiten Durchlauf
                        {
                            bool gefunden = false; //if ein Dübel schon in einer b-Liste enthalten ist => dann Gruppen vereinen
                            for (int j = 0; j < l.Count(); j++)
                            {
                                if (l[j].Contains(mvm.DuebelListe[i]))
                                {
                                    l[j] = myUnion(l[j], b[k].ToList());
                                    gefunden = true;
                                    break;
                                }
                            }
                            if (!gefunden)//neue Gruppe wird begonnen
                            {
                                l.Add(new List<Duebel>());
                                l[l.Count() - 1] = myUnion(l[l.Count() - 1], b[k].ToList());
                            }
                        }
                    }
                }
            }
            // Second pass: groups sharing any anchor are merged, and the absorbed group is
            // removed. Merging makes grouping transitive, e.g. A within grenze of B and B within
            // grenze of C gives one group A-B-C even if A and C are farther than grenze apart.
            for (int i = 0; i < l.Count(); i++)
            {
                for (int j = 0; j < l.Count(); j++)
                {
                    if (i != j)
                    {
                        foreach (var item in l[j])
                        {
                            if (l[i].Contains(item))
                            {
                                l[i] = myUnion(l[i], l[j]);
                                // The grown group may now meet a group already passed, so the
                                // inner loop starts again; i follows the merged group.
                                l.RemoveAt(j);
                                if (j < i) i--;
                                j = -1;
                                break;
                            }
                        }
                    }
                }
            }
            // Groups are lists of the anchor objects themselves, not copies.
            return l;
        }
        /// <summary>
        /// Betonkantenfälle Version Neu
        /// </summary>
        /// Liefert eine Dreidimensionale Liste zurück
        /// 1.Index zeigt die Anzahl der lokalen Biegungen an (resultierend in der Anzahl der Dübelreihen im Tisch)
        /// 2.Index zeigt an, welche Löcher werden im Tisch angezeigt werden 
        /// 3. Mit welchen Löchern die für die lokale Biegung maßgebende Reihe oder Spalte beginnt
        private static List<List<List<Duebel>>> getBetonkantenFaelle_neu(string rand)
        {
            // a holds only holes with a slot dimension under 2.5 across the chosen edge direction,
            // grouped by distance to that edge; b holds all anchors grouped the same way. Both are
            // ordered by ascending edge distance, so First() is the row nearest the edge.
            IOrderedEnumerable<IGrouping<double, Duebel>> a = null;
            IOrderedEnumerable<IGrouping<double, Duebel>> b = null;
            // Any value other than the four edge names leaves a null, and the First() call below
            // then throws.
            switch (rand)
            {
                case "links":
                    a = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Breite < 2.5).GroupBy(s => s.RandLinks).OrderBy(newGroup => newGroup.Key);
                    b = mvm.DuebelListe.GroupBy(s => s.RandLinks).OrderBy(newGroup => newGroup.Key);
                    break;
                case "rechts":
                    a = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Breite < 2.5).GroupBy(s => s.RandRechts).OrderBy(newGroup => newGroup.Key);
                    b = mvm.DuebelListe.GroupBy(s => s.RandRechts).OrderBy(newGroup => newGroup.Key);
                    break;
                case "unten":
                    a = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Hoehe < 2.5).GroupBy(s => s.RandUnten).OrderBy(newGroup => newGroup.Key);
                    b = mvm.DuebelListe.GroupBy(s => s.RandUnten).OrderBy(newGroup => newGroup.Key);
                    break;
                case "oben":
                    a = mvm.DuebelListe.Where(s => s.Loch.LangLoch.Hoehe < 2.5).GroupBy(s => s.RandOben).OrderBy(newGroup => newGroup.Key);
                    b = mvm.DuebelListe.GroupBy(s => s.RandOben).OrderBy(newGroup => newGroup.Key);
                    break;
            }

            List<List<List<Duebel>>> l = new List<List<List<Duebel>>>();
            // One table is built per hole in the nearest row except the last. With three holes
            // there, iLoch is 2 and two tables are built; with one hole, iLoch is 0 and still one
            // table is created.
            int iLoch = a.First().Count() - 1;
            l.Add(new List<List<Duebel>>());            //erstes Element erzeugen mit Unterliste
            for (int i = 1; i < iLoch; i++)            //neue Spiegelgruppe beginnen
            {
                l.Add(new List<List<Duebel>>());
            }

            for (int i = 0; i < l.Count(); i++)            //für alle lokalen Biegungen 
            {
                int ixCount = 0;
                bool spalte = false;
                // Rows are walked from the edge inward; each new table row copies all holes of the
                // previous row, so row n lists every hole from the edge up to row n.
                for (int j = 0; j < b.Count(); j++)        //alle Dübel, die lokale Biegung haben können durchlaufen
                {
                    // The row at the nearest edge distance is the start row of the hole pattern;
                    // it adds hole i and, if present, hole i+1 of that row.
                    if (b.ElementAt(j).Key.Equals(a.First().Key)) //finde erste Löcher des Lochbilds
                    {
                        l[i].Add(new List<Duebel>());
                        if (ixCount > 0)                    //ab 2.Dübel soll dieser alle Löcher aus vorherigem Dübel übernehmen
                        {
                            for (int q = 0; q < l[i][ixCount - 1].Count(); q++)
                            {
                                l[i][j].Add(new Duebel(l[i][j - 1][q]));//übernehmen alle Löcher in das leere Tisch 
                            }
                        }

                        // Copies are added so that changing Rund, Breite or Hoehe below only
                        // affects the table entry, not the anchor in DuebelListe.
                        l[i][ixCount].Add(new Duebel(a.ElementAt(0).ElementAt(i)));   //Hinzufügen erstes Loch
                        if (a.ElementAt(0).Count() > 1)            //prüfe ob Dübel mehrere Bohrlöcher hat
                        {
                            l[i][ixCount].Add(new Duebel(a.ElementAt(0).ElementAt(i + 1)));   //Hinzufügen zweites Loch wenn es existiert
                        }
                        ixCount++;

                        //----------------------- SPIEGELDÜBELLÖCHER DER oBEREN SCHICHT 
                        if (b.ElementAt(j).Count() > 2)
                        {
                            l[i].Add(new List<Duebel>());
                            if (ixCount > 1)
                            {
                                for (int q = 0; q < l[i][ixCount - 2].Count(); q++)
                                {
                                    l[i][ixCount].Add(new Duebel(l[i][ixCount - 2][q]));
                                }
                            }
                            for (int wxs = 0; wxs < b.ElementAt(j).Count(); wxs++)
                            {
                                l[i][ixCount].Add(new Duebel(b.ElementAt(j).ElementAt(wxs)));
                                if (!b.ElementAt(j).ElementAt(wxs).Id.Equals(a.ElementAt(0).ElementAt(i).Id))      //letztes Element mit 1.Element vergleichen, wenn nicht identisch, dann behandle sie wie bisher (letztes Element)
                                {
                                    if (a.ElementAt(0).Count() <= i + 1 || !b.ElementAt(j).ElementAt(wxs).Id.Equals(a.ElementAt(0).ElementAt(i + 1).Id))  
                                    {
                                        // Marking as edge hole means Rund false and the slot
                                        // dimension across the edge set to 2.5, the same limit
                                        // used in the filter for a.
                                        l[i][ixCount].Last().Loch.LangLoch.Rund = false;//no_edge nur gültig für das letzte Loch
                                        if (rand.Equals("links") || rand.Equals("rechts")) l[i][ixCount].Last().Loch.LangLoch.Breite = 2.5;
                                        if (rand.Equals("oben") || rand.Equals("unten")) l[i][ixCount].Last().Loch.LangLoch.Hoehe = 2.5;
                                    }
                                }
                            }
                            ixCount++;
                        }
                        //------------------------------------------------------Bis hier
                    }
                    else
                    {
                        l[i].Add(new List<Duebel>());
                        if (ixCount > 0)                    //ab 2.Dübel soll dieser alle Löcher aus vorherigem Dübel übernehmen
                        {
                            for (int q = 0; q < l[i][ixCount - 1].Count(); q++)
                            {
                                l[i][ixCount].Add(new Duebel(l[i][ixCount - 1][q]));//übernehmen alle Löcher in das leere Tisch 
                            }
                        }

                        for (int k = 0; k < b.ElementAt(j).Count(); k++)      //alle Löcher eines Dübels
                        {
                            l[i][ixCount].Add(new Duebel(b.ElementAt(j).ElementAt(k)));
                            // With exactly two anchors, the pair may form a column perpendicular
                            // to the edge. Spalte is set when the offset along the edge is at
                            // least the offset across it, e.g. edge "unten" with dX 100 and dZ 0.
                            // Then the last hole is not marked, so the check does not receive only
                            // the edge hole.
                            if (mvm.DuebelListe.Count() == 2)   //bei nur zwei Dübeln daraus Hebelarm bilden wegen arcsin Formel und der Vergleich für ==> NO_EDGE soll nicht als einzige übergeben werden (sonst gibt 1.0 raus statt 0)
                            {
                                int ixV = 0;
                                double skaX = 0, skaY = 0;
                                foreach (var item in a)
                                {
                                    foreach (var dx in item)
                                    {
                                        ixV++;
                                    }
                                }
                                // ixV counts the holes in a, i.e. those passing the 2.5 filter;
                                // only when both holes pass is spalte evaluated.
                                if (ixV == 2)
                                {
                                    skaX = mvm.DuebelListe[0].MyPosition.X - mvm.DuebelListe[1].MyPosition.X;
                                    skaY = mvm.DuebelListe[0].MyPosition.Z - mvm.DuebelListe[1].MyPosition.Z;
                                    if (rand.Equals("unten") || rand.Equals("oben"))
                                    {
                                        if (Math.Abs(skaX) >= Math.Abs(skaY))
                                        {
                                            spalte = true;
                                        }
                                    }
                                    if (rand.Equals("rechts") || rand.Equals("links"))
                                    {
                                        if (Math.Abs(skaY) >= Math.Abs(skaX))
                                        {
                                            spalte = true;
                                        }
                                    }
                                }
                            }

                            // Spalte is never reset inside the loop, so once set it stays set for
                            // all following rows of this table.
                            if (!spalte)
                            {
                                l[i][ixCount].Last().Loch.LangLoch.Rund = false;
                                if (rand.Equals("links") || rand.Equals("rechts")) l[i][ixCount].Last().Loch.LangLoch.Breite = 2.5; //angenommen einheitliche Bohrungen (erste Bohrung und zweite (falls eine vorhanden) gleiche Bohrungegeometrie vorhanden
                                if (rand.Equals("oben") || rand.Equals("unten")) l[i][ixCount].Last().Loch.LangLoch.Hoehe = 2.5;     //Lage wird nicht berücksichtigt, Loch wird beim Rand immer als Halbschei (NO_EDGE) behandelt, was zu falsch Berechnung führt
                            }
                        }
                        ixCount++;
                    }
                }                                           //eine Schleife bis hier
                                                            /*Wenn die Dübel nicht in der Ecke im Randbereich stehen können, stehen sie doch im Randbereich alle nach unten zum Beispiel.
                                                             * Sie stehen in dem Fall nicht einzeln, sondern als Perlenschnur nebeneinander*/
            }
            return l;
        }
    }

}
