/*
 * Computes the governing concrete pry-out failure under shear for a dowel group.
 * massgebenderBetonausbruch does this for the overall shear, and massgebenderBetonausbruchDyna
 * does it separately for each plate edge named by rand. Both methods derive the characteristic
 * edge distance ccr and spacing scr from the effective embedment depth and split the dowels into
 * concrete groups with getBetongruppen. For each group they build one Betonausbruch record holding
 * the projected area, the reduction factors, the resistance and the ratio of acting shear to
 * resistance in StatusFd. The records go into lists on the ErgebnisViewModel passed by ref, and
 * the record with the highest StatusFd is then stored as the governing one. Inputs come from
 * static state of the class and from the anchor group selected on sharedMainWindow, and each call
 * recreates the list it writes to.
 */
using Newtonsoft.Json;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SharedLib.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        // Massgebender Betonausbruch unter Querbeanspruchung im Dynamikfall
        public static void massgebenderBetonausbruchDyna(ref ErgebnisViewModel evm, bool factored, string rand, int lf = 0)
        {
            // Stays false throughout this method, so each concrete group returned by
            // getBetongruppen is evaluated as a whole and is never split into single-dowel groups.
            bool punktspiegeln = false; // Sind Punkte zu spiegeln?
            double ccr = 0; // Randabstand
            double scr = 0; // Achsabstand

            // Selected action Id 2 is the branch the EAD comment further down treats as fire. It
            // uses ccr = 2·hef instead of 1.5·hef, so hef = 100 gives ccr = 200 instead of 150.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                ccr = 2 * mvm.SelectedAnchor.SelectedHef;
            }
            else
            {
                ccr = 1.5 * mvm.SelectedAnchor.SelectedHef;
            }
            
            // scr is twice ccr, so hef = 100 gives scr = 300, or 400 in the fire branch. The same
            // scr is the grouping distance for getBetongruppen, the reference for the spacing
            // factor and the side of the reference area A0N.
            scr = 2* ccr; // Achsabstand für Checks in Betracht nehmen

            // Betongruppen bestimmen (Achs und Randabstand)
            List<List<Duebel>> Betongruppen = new List<List<Duebel>>();
            // getBetongruppen(scr, 0) returns the dowels already partitioned into lists. In the
            // unsplit branch each list is added unchanged, so the result shares those list
            // objects.
            foreach (List<Duebel> ListDuebel in getBetongruppen(scr, 0))
            {
                // Punktspiegel erstellen
                if (punktspiegeln == true)
                {
                    // Split branch: every dowel becomes its own one-element group holding a copy
                    // made with new Duebel(s), so the later steps see groups of exactly one dowel.
                    foreach (Duebel s in ListDuebel)
                    {
                        Betongruppen.Add(new List<Duebel>());
                        Betongruppen.Last().Add(new Duebel(s));
                    }
                }
                else
                {
                    // Liste der Duebelbetongruppenen erzeugen
                    Betongruppen.Add(ListDuebel);
                }
            }

            // Liste an Betonausbrueche für massgebenden Querfall erstellen
            if (rand == "rechts") { evm.PryoutBetonausbruecheRechts = new List<Betonausbruch>(); }
            // Only the list for the requested edge is replaced, and lists of the other edges keep
            // their earlier content. An edge string other than the four names creates no list, and
            // the switch and the selection blocks below then do nothing for it.
            if (rand == "links") { evm.PryoutBetonausbruecheLinks = new List<Betonausbruch>();  }
            if (rand == "oben") { evm.PryoutBetonausbruecheOben = new List<Betonausbruch>();}
            if (rand == "unten") { evm.PryoutBetonausbruecheUnten = new List<Betonausbruch>(); }


            // Jeden Ausbruchkoerper der jeweiligen Randverbetongruppen betrachten
            for (int i = 0; i < Betongruppen.Count(); i++)
            {
                // One record per group. All per-group results below are written onto this record,
                // and its Id becomes the group index i.
                Betonausbruch xx = new Betonausbruch()
                {
                    DuebelGruppe = Betongruppen[i],
                };
                // Both eccentric shear sums stay 0 in this method, so getExzentrizitaet below
                // receives zero components.
                double vz_y = 0;
                double vz_x = 0;
                // Betonausbruchkoerper bestimmen
                // Einwirkungen am Duebel für den Lastfall ermitteln
                switch (rand)
                {
                    // Each edge sums only dowel shear components with the sign assigned to it:
                    // 'rechts' takes the magnitude of negative VxdMin, 'links' positive Vxd,
                    // 'oben' the magnitude of negative VydMin and 'unten' positive Vyd. For
                    // example, VxdMin values -3, 2 and -1 add 3 + 1 = 4 to FgEd for 'rechts'.
                    case "rechts":
                        foreach (Duebel d in xx.DuebelGruppe)
                        {
                            xx.FgEd +=(d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).VxdMin < 0 ? Math.Abs(d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).VxdMin) : 0);
                            vz_x = 0;
                        }

                        break;
                    case "links":
                        foreach (Duebel d in xx.DuebelGruppe)
                        {
                            xx.FgEd +=(d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd > 0 ? d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd : 0);
                            vz_x = 0;
                        }
                        break;
                    case "oben":
                        foreach (Duebel d in xx.DuebelGruppe)
                        {
                            xx.FgEd +=(d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).VydMin < 0 ? Math.Abs(d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).VydMin) : 0);
                            vz_y = 0;
                        }
                        break;
                    case "unten":
                        foreach (Duebel d in xx.DuebelGruppe)
                        {
                            xx.FgEd +=(d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd > 0 ? d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd : 0);
                            vz_y = 0;
                        }
                        break;
                }

                // Standardansatz bzw. bei META Ankergruppen -> kein Standardansatz
                bool factStandardBool = mvm.StdAnkergruppe;       
                // Anchor group IDs strictly between 18000 and 19000 clear the standard-group flag.
                // The flag only matters in the condition below when groups are split, since an
                // unsplit group passes that condition anyway.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID > 18000 && sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID < 19000)
                {
                    factStandardBool = false;
                }
                xx.Id = i;
                // The scaling factor is computed only for factored runs, and only if the groups
                // are unsplit or count as standard. Otherwise Factor = 1, and the nominal ccr, scr
                // and hef are used unchanged.
                if (factored == true && (punktspiegeln == false || factStandardBool == true))
                {
                    double utilName = xx.DuebelGruppe.First().DuebelNummer;
                    if (punktspiegeln == true)
                    {
                        // Prüfung Betonkantenbruch einzelne Duebel bei Spiegelung der Duebel @ Plattenränder (logischer Weise nachgeschaltete Prüfung)
                        xx.CMax = Bemessung.getMaxRandEinzel("Q", xx.DuebelGruppe.First(), ccr);
                    }
                    else
                        xx.CMax = Bemessung.getMaxRand(xx.DuebelGruppe, ccr);
                    xx.SMax = Bemessung.get_sMax(xx.DuebelGruppe, scr);
                    double factC = 0;
                    double factS = 0;
                    // With a positive CMax the factor is the larger of CMax/ccr and SMax/scr. For
                    // example, ccr = 150, scr = 300, CMax = 120 and SMax = 200 give 0.8 and 0.667,
                    // so Factor = 0.8. A CMax of 0 or below, or psiT_YN(0) returning true, leaves
                    // Factor = 1.
                    if (xx.CMax > 0)
                    {
                        factC = xx.CMax / ccr;
                        factS = xx.SMax / scr;
                        xx.Factor = Math.Max(factC, factS);
                        if (psiT_YN(0))
                        {
                            xx.Factor = 1;
                        }
                    }
                    else
                    {
                        xx.Factor = 1;
                    }
                    
                }
                else
                {
                    xx.Factor = 1.0;
                }
                xx.Ccr = ccr;
                xx.Scr = scr;
                // The primed values scale linearly with Factor. With hef = 100 and Factor = 0.8,
                // ccr = 150 becomes 120, scr = 300 becomes 240 and hef becomes 80, and these
                // primed values feed F0Rk, A0N and Psi_s.
                xx.CcrStrich = ccr * xx.Factor;
                xx.ScrStrich = scr * xx.Factor;
                xx.HefStrich = mvm.SelectedAnchor.SelectedHef * xx.Factor;

                // minimaler Randabstand wird benötigt, da bei vorhandener Bewehrung, der Ausbruchwinkel nicht 35° ist
                if (punktspiegeln == true)
                {
                    // A split group holds one dowel, so its own minimum edge distance is used;
                    // unsplit groups ask getMinRand for the whole group with the shear key 'V'.
                    xx.CMin = Bemessung.getMinRandEinzelduebel(xx.DuebelGruppe.First());
                }
                else 
                    xx.CMin = Bemessung.getMinRand(xx.DuebelGruppe, "V", 0);

                // Grundzugtragfähigkeit am einzelnen Duebel (JMP-W3, Gl. 6.29a)
                xx.F0Rk = evm.K1 * Math.Sqrt(evm.Fck) * Math.Pow(xx.HefStrich, 1.5) / 1000; // [kN]


                // Sonderregelungen nach EAD für Brandbeanspruchung
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
                {
                    // A.4.1.4.3: Reduzierung von N0Rkc,fi,min für Beanspruchung von allen Seiten
                    if (ivm.SelectedFws.Id == 4)
                    {
                        // The fire reduction multiplies F0Rk by hef/200, and by an extra 0.8 when
                        // Fws Id is 4. Math.Min keeps the result from ever exceeding the unreduced
                        // F0Rk when that multiplier is above 1.
                        xx.F0Rk = Math.Min(0.8 * mvm.SelectedAnchor.SelectedHef / 200 * xx.F0Rk, xx.F0Rk);
                    }
                    else
                    {
                        xx.F0Rk = Math.Min(mvm.SelectedAnchor.SelectedHef / 200 * xx.F0Rk, xx.F0Rk);
                    }
                }

                // Flaeche des projizierten Ausbruchkoerpers 
                xx.A0N = Math.Pow(xx.ScrStrich, 2);

                // Ausbruchfläche
                xx.PathFlaechen = new List<System.Windows.Media.PathGeometry>();

                // Zusammen fassen von Teilflächen
                System.Windows.Media.PathGeometry tq = new System.Windows.Media.PathGeometry();
                // Builds one partial area per dowel from the primed spacing ScrStrich. The
                // unscaled Scr, SMax and CMax and the fact flag are passed along to
                // getPathFlaecheEinzel.
                for (int j = 0; j < xx.DuebelGruppe.Count; j++)
                {
                    // fact tells getPathFlaecheEinzel whether to apply scaling. It follows the
                    // same condition as the Factor computation and is forced false when psiT_YN(0)
                    // is true, the case in which Factor was reset to 1.
                    bool fact = factored;
                    
                    if (factored == true && (punktspiegeln == false || factStandardBool == true))
                    {
                        fact = factored;
                    }
                    else
                    {
                        fact = false;
                    }

                    if (psiT_YN(0))
                    {
                        fact = false;
                    }

                    // The key 'Qg' is requested for factored unsplit runs, and 'Q' for unfactored
                    // or split runs.
                    if ((factored == true && punktspiegeln == false))
                    {
                        xx.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Qg", xx.DuebelGruppe[j], xx.ScrStrich, xx.Scr, xx.SMax, xx.CMax, fact));
                    }
                    else
                    {
                        xx.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Q", xx.DuebelGruppe[j], xx.ScrStrich, xx.Scr, xx.SMax, xx.CMax, fact));
                    }
                    
                    if (punktspiegeln == false)
                    {
                        // Combine with Union merges each new dowel area into tq so overlapping
                        // parts are counted once. Starting from an empty PathGeometry, the first
                        // union equals the first dowel's area.
                        tq = System.Windows.Media.Geometry.Combine(xx.PathFlaechen.Last(), tq, System.Windows.Media.GeometryCombineMode.Union, null);
                    }
                }
                if (punktspiegeln == false)
                {
                    // The union is appended last, so AN below reads the united area. Split groups
                    // have no union, and Last() is then the single dowel's own area.
                    xx.PathFlaechen.Add(tq);
                }

                // Flächen übernehmen
                xx.AN = xx.PathFlaechen.Last().GetArea();
                // Psi_A is the actual area over the reference square. For example, ScrStrich = 240
                // gives A0N = 57600, and AN = 46080 then gives Psi_A = 0.8.
                xx.Psi_A = xx.AN / xx.A0N;

                // Psi_s beinhaltet die Berücksichtigung vom Randabstand
                xx.Psi_s = Math.Min(1.0, 0.7 + 0.3 * (xx.CMin / xx.CcrStrich)); // DIBt Zulassung, Gl.(B.6), Psi_s beinhaltet Berücksichtigung vom Randabstand

                // pauschale Abminderung bei bewehrten Betonbauteilen
                if (ivm.SelectedFlaechenbewehrung.Id == 0 || mvm.SelectedAnchor.SelectedHef >= 100)
                {
                    // No surface reinforcement (Id 0) or an embedment depth of at least 100 leaves
                    // Psi_re at 1. Below that, reinforced members use 0.5 + hef/200.
                    xx.Psi_re = 1.0;
                }
                else
                {
                    xx.Psi_re = 0.5 + mvm.SelectedAnchor.SelectedHef / 200;
                }

                // Lastexzentrizität
                double[] psiECXY = new double[4];
                // The returned array is unpacked by position as ex, ey, psi_ecx and psi_ecy, so
                // its order must match these four assignments.
                psiECXY = getExzentrizitaet(xx.DuebelGruppe, vz_x, vz_y, xx.ScrStrich);
                xx.Dist_ex = psiECXY[0];
                xx.Dist_ey = psiECXY[1];
                xx.Psi_ecx = psiECXY[2];
                xx.Psi_ecy = psiECXY[3];

                // Betonausbruchwiderstand
                // DiBt Zulassung, Gl.(B.15)
                xx.FRk = xx.F0Rk * xx.Psi_A * xx.Psi_s * xx.Psi_re * xx.Psi_ecx * xx.Psi_ecy;
                // Design resistance is FRk times Av_k8 divided by GammaMcp. For example, FRk = 30,
                // Av_k8 = 2 and GammaMcp = 1.5 give FRd = 40.
                xx.FRd = xx.FRk * mvm.SelectedAnchor.Av_k8 / (evm.GammaMcp);

                // Anwenden für Zyklische Last
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                {
                    // For action Id 3, the resistance is scaled by the Av_nfatV entry at
                    // LastZyklus and then reduced linearly by FgElod/FRd. StatusFd then compares
                    // FgEd with this reduced value instead of FRd.
                    xx.DFRdc0n = xx.FRk * mvm.SelectedAnchor.Av_k8 * mvm.SelectedAnchor.Av_nfatV[evm.LastZyklus] / (evm.GammaMcp);
                    xx.DFRdcEn = xx.DFRdc0n * (1 - (xx.FgElod / xx.FRd));
                    xx.StatusFd = Math.Round(xx.FgEd / xx.DFRdcEn, 4);
                }
                else
                {
                    // StatusFd is action over resistance rounded to four decimals, so FgEd = 30
                    // and FRd = 40 give 0.75. A value above 1 means the action exceeds the
                    // resistance.
                    xx.StatusFd = Math.Round(xx.FgEd / xx.FRd, 4);
                }

                // The record goes into the list recreated above for the same edge.
                switch (rand)
                {
                    case "rechts":
                        evm.PryoutBetonausbruecheRechts.Add(xx);
                        break;
                    case "links":
                        evm.PryoutBetonausbruecheLinks.Add(xx); 
                        break;
                    case "oben":
                        evm.PryoutBetonausbruecheOben.Add(xx);
                        break;
                    case "unten":
                        evm.PryoutBetonausbruecheUnten.Add(xx);
                        break;
                }
            }

            // Bestimmung des Maßgebenden Kantenbruch für den jeweiligen Querfall
            if (rand == "rechts")
            {
                //Formel fur Max
                int maxIndexFixPoint = 0;
                // Picks the record with the highest StatusFd. The strict comparison keeps the
                // first one on ties, and an empty list makes the [0] access throw.
                for (int i = 0; i < evm.PryoutBetonausbruecheRechts.Count(); i++)
                {
                    if (evm.PryoutBetonausbruecheRechts[i].StatusFd > evm.PryoutBetonausbruecheRechts[maxIndexFixPoint].StatusFd)
                    {
                        maxIndexFixPoint = i;
                    }
                }
                evm.VcpBetonkantenbruchRechts = new Betonausbruch();
                evm.VcpBetonkantenbruchRechts = evm.PryoutBetonausbruecheRechts[maxIndexFixPoint];
                
            }
            if (rand == "links")
            {
                //Formel fur Max
                int maxIndexFixPoint = 0;
                // Same selection for 'links': the highest StatusFd wins, and ties keep the lower
                // index.
                for (int i = 0; i < evm.PryoutBetonausbruecheLinks.Count(); i++)
                {
                    if (evm.PryoutBetonausbruecheLinks[i].StatusFd > evm.PryoutBetonausbruecheLinks[maxIndexFixPoint].StatusFd)
                    {
                        maxIndexFixPoint = i;
                    }
                }
                evm.VcpBetonkantenbruchLinks = new Betonausbruch();
                evm.VcpBetonkantenbruchLinks = evm.PryoutBetonausbruecheLinks[maxIndexFixPoint];
                
            }
            if (rand == "oben")
            {
                //Formel fur Max
                int maxIndexFixPoint = 0;
                // Same selection for 'oben'.
                for (int i = 0; i < evm.PryoutBetonausbruecheOben.Count(); i++)
                {
                    if (evm.PryoutBetonausbruecheOben[i].StatusFd > evm.PryoutBetonausbruecheOben[maxIndexFixPoint].StatusFd)
                    {
                        maxIndexFixPoint = i;
                    }
                }
                evm.VcpBetonkantenbruchOben = new Betonausbruch();
                evm.VcpBetonkantenbruchOben = evm.PryoutBetonausbruecheOben[maxIndexFixPoint];
              
            }
            if (rand == "unten")
            {
                //Formel fur Max
                int maxIndexFixPoint = 0;
                // Same selection for 'unten'.
                for (int i = 0; i < evm.PryoutBetonausbruecheUnten.Count(); i++)
                {
                    if (evm.PryoutBetonausbruecheUnten[i].StatusFd > evm.PryoutBetonausbruecheUnten[maxIndexFixPoint].StatusFd)
                    {
                        maxIndexFixPoint = i;
                    }
                }
                evm.VcpBetonkantenbruchUnten = new Betonausbruch();
                evm.VcpBetonkantenbruchUnten = evm.PryoutBetonausbruecheUnten[maxIndexFixPoint];
                
            }
        }
        
        // Pryout Kalkulation
        public static void massgebenderBetonausbruch(ref ErgebnisViewModel evm, bool factored, int lf = 0)
        {
            double ccr = 0; // Randabstand
            double scr = 0; // Achsabstand

            // Same ccr rule as the edge method: 2·hef for action Id 2, and 1.5·hef otherwise.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
            {
                ccr = 2 * mvm.SelectedAnchor.SelectedHef;
            }
            else
            {
                ccr = 1.5 * mvm.SelectedAnchor.SelectedHef;
            }

            // Here punktspiegeln is decided from the loads. When it is true, every dowel is
            // evaluated as its own single-dowel group with the single-dowel edge functions.
            bool punktspiegeln = false; // Sind Punkte zu spiegeln?

            scr = 2 * ccr; // Achsabstand für Checks in Betracht nehmen

            // Betongruppen bestimmen (Achs und Randabstand)
            List<List<Duebel>> Betongruppen = new List<List<Duebel>>();
            List<List<Duebel>> gruppen = getBetongruppen(scr, 0);

            // For non-cyclic actions, the groups are split when the shear in x or y does not keep
            // one sign over the loaded dowels.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id != 3)
            {
                // maximale Querkraft bestimmen
                double minVxd, minVyd, maxVxd;
                maxVxd = 0;
                double maxVyd;
                maxVyd = 0;


                // sortieren nach Querkraft für "x" Richtung
                var lstVxd = mvm.DuebelListe.Where(s => s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vresd != 0).OrderBy(s => s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd);
                // Only dowels with nonzero resultant shear are sorted. If none have any, First()
                // throws InvalidOperationException.
                minVxd = lstVxd.First().GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd;
                maxVxd = lstVxd.Last().GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd;
                //sortieren nach Querkraft für "y" Richtung                
                var lstVyd = mvm.DuebelListe.Where(s => s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vresd != 0).OrderBy(s => s.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd);
                minVyd = lstVyd.First().GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd;
                maxVyd = lstVyd.Last().GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd;
                // Kriterium prüfen, ob das Vz in mehrere Richtungen zeigt
                if ((minVxd < 0 && maxVxd < 0) || (minVxd > 0 && maxVxd > 0) || (minVxd.Equals(0) && maxVxd.Equals(0)))
                {
                    // A direction counts as one-signed when min and max are both negative, both
                    // positive or both exactly zero. Vxd ranging from -2 to 3, or from 0 to 5,
                    // fails this test and sets punktspiegeln; only if x and y both pass are the
                    // groups kept whole.
                    if ((minVyd < 0 && maxVyd < 0) || (minVyd > 0 && maxVyd > 0) || (minVyd.Equals(0) && maxVyd.Equals(0)))
                    {
                        punktspiegeln = false;
                    }
                    else
                    {
                        punktspiegeln = true;
                    }
                }
                else
                {
                    punktspiegeln = true;
                }
               
            }
            else
            {
                // zyklischer Fall
                double tempMoment;
                // For cyclic actions, any nonzero value among MzdMax, MzdMin, MzdMinSP, MzdMaxSP
                // and MzdSP, checked in that order, splits the groups. They stay whole only if all
                // five are exactly zero.
                tempMoment = ivm.SelectedEinwirkungen.MzdMax;
                if (!tempMoment.Equals(0))
                {
                    punktspiegeln = true;
                }
                else
                {
                    tempMoment = ivm.SelectedEinwirkungen.MzdMin;
                    if (!tempMoment.Equals(0))
                    {
                        punktspiegeln = true;
                    }
                    else
                    {
                        tempMoment = ivm.SelectedEinwirkungen.MzdMinSP;
                        if (!tempMoment.Equals(0))
                        {
                            punktspiegeln = true;
                        }
                        else
                        {
                            tempMoment = ivm.SelectedEinwirkungen.MzdMaxSP;
                            if (!tempMoment.Equals(0))
                            {
                                punktspiegeln = true;
                            }
                            else
                            {
                                tempMoment = ivm.SelectedEinwirkungen.MzdSP;
                                if (!tempMoment.Equals(0))
                                {
                                    punktspiegeln = true;
                                }
                                else
                                {
                                    punktspiegeln = false;
                                }
                            }
                        }
                    }
                }
            }
           
            // Split groups each hold a copy of one dowel made with new Duebel(d), so the Duebel
            // objects in gruppen are not placed into them. Unsplit groups reuse the lists from
            // getBetongruppen.
            foreach (List<Duebel> ListDuebel in gruppen)
            {
                // Punktspiegel erstellen
                if (punktspiegeln == true)
                {
                    foreach (Duebel d in ListDuebel)
                    {
                        Betongruppen.Add(new List<Duebel>());
                        Betongruppen.Last().Add(new Duebel(d));
                    }
                }
                else
                {
                    // Liste der Duebelbetongruppenen erzeugen
                    Betongruppen.Add(ListDuebel);
                }
            }
            // Massgebende Ankergruppe
            if (factored)
            {
                // Factored and unfactored runs write to separate lists, so both results can
                // coexist on evm. Only the list for the current flag is recreated.
                evm.PryoutBetonausbrueche = new List<Betonausbruch>();
            }
            else
            {
                evm.PryoutBetonausbrueche_hef = new List<Betonausbruch>();
            }



            // Jeden Ausbruchkoerper der jeweiligen Randverbetongruppen betrachten
            for (int i = 0; i < Betongruppen.Count(); i++)
            {
                Betonausbruch xx = new Betonausbruch()
                {
                    DuebelGruppe = Betongruppen[i],
                    
                };
                double vz_x = 0;
                double vz_y = 0;
                // Both sums are reset for each record before the loops below add to them.
                xx.FgElod = 0;
                xx.FgEd = 0;
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                {
                    // Zyklische Lasten laut Zulassung
                    foreach (Duebel d in xx.DuebelGruppe)
                    {
                        // The cyclic sums read load case 0, not lf. FgElod collects VElod and FgEd
                        // collects DeltaVEd of every dowel in the group.
                        xx.FgElod += d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).VElod;
                        xx.FgEd += d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, 0).DeltaVEd;
                    }
                }
                else
                {
                    foreach (Duebel d in xx.DuebelGruppe)
                    {
                        // Exzentrische Querkraft
                        vz_x += d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd;
                        vz_y += d.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd;
                    }
                    // The acting shear is the resultant of the summed components, so vz_x = 3 and
                    // vz_y = 4 give FgEd = 5. The same sums are passed to getExzentrizitaet below.
                    xx.FgEd= Math.Sqrt(Math.Pow(vz_x, 2) + Math.Pow(vz_y, 2));
                }

                // Standardansatz bzw. bei META Ankergruppen -> kein Standardansatz
                bool factStandardBool = mvm.StdAnkergruppe;
                // Same anchor group ID range as in the edge method, clearing the standard-group
                // flag.
                if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID > 18000 && sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.ID < 19000)
                {
                    factStandardBool = false;
                }
              
               
                xx.Id = i;
                if (factored == true && (punktspiegeln == false || factStandardBool == true))
                {
                    double utilName = xx.DuebelGruppe.First().DuebelNummer;
                    if (punktspiegeln == true)
                    {
                        // Prüfung Betonkantenbruch einzelne Duebel bei Spiegelung der Duebel @ Plattenränder (logischer Weise nachgeschaltete Prüfung)
                        xx.CMax = Bemessung.getMaxRandEinzel("Q", xx.DuebelGruppe.First(), ccr);
                    }
                    else
                        xx.CMax = Bemessung.getMaxRand(xx.DuebelGruppe, ccr);
                    xx.SMax = Bemessung.get_sMax(xx.DuebelGruppe, scr);
                    double factC = 0;
                    double factS = 0;
                    // Same factor rule as in the edge method: the larger of CMax/ccr and SMax/scr
                    // for positive CMax, and 1 otherwise or when psiT_YN(0) is true.
                    if (xx.CMax > 0)
                    {
                        factC = xx.CMax / ccr;
                        factS = xx.SMax / scr;
                        xx.Factor = Math.Max(factC, factS);
                        if (psiT_YN(0))
                        {
                            xx.Factor = 1;
                        }
                   
                    }
                    else
                    {
                        xx.Factor = 1;
                    }
                }
                else
                {
                    xx.Factor = 1.0;
                }
                xx.Ccr = ccr;
                xx.Scr = scr;
                xx.CcrStrich = ccr * xx.Factor;
                xx.ScrStrich = scr * xx.Factor;
                // Primed distances and depth scale linearly with Factor. Unfactored runs keep
                // Factor = 1 and thus evaluate the nominal geometry that the _hef lists hold.
                xx.HefStrich = mvm.SelectedAnchor.SelectedHef * xx.Factor;

                // minimaler Randabstand wird benötigt, da bei vorhandener Bewehrung, der Ausbruchwinkel nicht 35° ist
                if (punktspiegeln == true)
                {
                    xx.CMin = Bemessung.getMinRandEinzelduebel(xx.DuebelGruppe.First());
                }
                else 
                    xx.CMin = Bemessung.getMinRand(xx.DuebelGruppe, "V", 0);

                // Grundzugtragfähigkeit am einzelnen Duebel (JMP-W3, Gl. 6.29a)
                xx.F0Rk = evm.K1 * Math.Sqrt(evm.Fck) * Math.Pow(xx.HefStrich, 1.5) / 1000; // [kN]

                // Sonderregelungen nach EAD für Brandbeanspruchung
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 2)
                {
                    // A.4.1.4.3: Reduzierung von N0Rkc,fi,min für Beanspruchung von allen Seiten
                    if (mvm.SelectedAnchor.Av_N0Rkc_fi == null)
                    {
                        // Without a tabulated Av_N0Rkc_fi, the fire value is derived by reducing
                        // F0Rk by hef/200, with an extra 0.8 for Fws Id 4, capped at the unreduced
                        // value.
                        if (ivm.SelectedFws.Id == 4)
                        {
                            xx.F0Rk = Math.Min(0.8 * mvm.SelectedAnchor.SelectedHef / 200 * xx.F0Rk, xx.F0Rk);
                        }
                        else
                        {
                            xx.F0Rk = Math.Min(mvm.SelectedAnchor.SelectedHef / 200 * xx.F0Rk, xx.F0Rk);
                        }
                    }
                    else
                    {
                        // With a table, F0Rk is replaced by the entry for the selected Fws Id at
                        // index Id - 1. That entry is scaled by Factor^1.5, so Factor = 0.8
                        // multiplies it by about 0.716.
                        xx.F0Rk = mvm.SelectedAnchor.Av_N0Rkc_fi[ivm.SelectedFws.Id - 1] * Math.Pow(xx.Factor, 1.5);
                    }
                }

                // Flaeche des projizierten Ausbruchkoerpers 
                xx.A0N = Math.Pow(xx.ScrStrich, 2);

                // Ausbruchfläche
                xx.PathFlaechen = new List<System.Windows.Media.PathGeometry>();

                // Zusammen fassen von Teilflächen
                System.Windows.Media.PathGeometry tq = new System.Windows.Media.PathGeometry();
                // Same area construction as in the edge method: one partial area per dowel, with
                // the key 'Qg' or 'Q' and the fact flag.
                for (int j = 0; j < xx.DuebelGruppe.Count; j++)
                {
                    bool fact = factored;
                    if (factored == true && (punktspiegeln == false || factStandardBool == true))
                    {
                        fact = factored;
                    }
                    else
                    {
                        fact = false;
                    }

                    if (psiT_YN(0))
                    {
                        fact = false;
                    }

                    if ((factored == true && punktspiegeln == false))
                    {
                        xx.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Qg", xx.DuebelGruppe[j], xx.ScrStrich, xx.Scr, xx.SMax, xx.CMax, fact));
                    }
                    else
                    {
                        xx.PathFlaechen.Add(Bemessung.getPathFlaecheEinzel("Q", xx.DuebelGruppe[j], xx.ScrStrich, xx.Scr, xx.SMax, xx.CMax, fact));
                    }

                    if (punktspiegeln == false)
                    {
                        // Unites the dowel areas so overlaps count once. The union is appended
                        // last so that AN reads it.
                        tq = System.Windows.Media.Geometry.Combine(xx.PathFlaechen.Last(), tq, System.Windows.Media.GeometryCombineMode.Union, null);
                    }
                }
                if (punktspiegeln == false)
                {
                    xx.PathFlaechen.Add(tq);
                }

                // Flächen übernehmen
                xx.AN = xx.PathFlaechen.Last().GetArea();
                // Ratio of the actual projected area to the reference square ScrStrich².
                xx.Psi_A = xx.AN / xx.A0N;

                // Psi_s beinhaltet die Berücksichtigung vom Randabstand
                xx.Psi_s = Math.Min(1.0, 0.7 + 0.3 * (xx.CMin / xx.CcrStrich)); // DIBt Zulassung, Gl.(B.6), Psi_s beinhaltet Berücksichtigung vom Randabstand

                // pauschale Abminderung bei bewehrten Betonbauteilen
                if (ivm.SelectedFlaechenbewehrung.Id == 0 || mvm.SelectedAnchor.SelectedHef >= 100)
                {
                    xx.Psi_re = 1.0;
                }
                else
                {
                    xx.Psi_re = 0.5 + mvm.SelectedAnchor.SelectedHef / 200;
                }

                // Lastexzentrizität
                double[] psiECXY = new double[4];
                psiECXY = getExzentrizitaet(xx.DuebelGruppe, vz_x, vz_y, xx.ScrStrich);
                xx.Dist_ex = psiECXY[0];
                xx.Dist_ey = psiECXY[1];
                xx.Psi_ecx = psiECXY[2];
                xx.Psi_ecy = psiECXY[3];

                // Betonausbruchwiderstand
                // DiBt Zulassung, Gl.(B.15)
                xx.FRk = xx.F0Rk * xx.Psi_A * xx.Psi_s * xx.Psi_re * xx.Psi_ecx * xx.Psi_ecy;

                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 1)
                {
                    // For action Id 1, the characteristic resistance gets three more multipliers
                    // from evm (AlphaEqVcpc, RedFactDeltaVeq and AlphaGap) before FRd is formed.
                    xx.FRk = xx.FRk * evm.AlphaEqVcpc * evm.RedFactDeltaVeq * evm.AlphaGap;
                }


                // Design resistance is FRk times Av_k8 over GammaMcp, as in the edge method.
                xx.FRd = xx.FRk * mvm.SelectedAnchor.Av_k8 / (evm.GammaMcp);
                if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                {
                    //nur im Lasttyp ZYKLISCH...
                    xx.DFRdc0n = xx.FRk * mvm.SelectedAnchor.Av_k8 * mvm.SelectedAnchor.Av_nfatV[evm.LastZyklus] / (evm.GammaMcp);
                    // DFRdc08 uses the fixed Av_nfatV entry 8, and DVfix is 90 % of it. Together
                    // with FRd and DFRdc0n they fix the angle and radius used for alternating
                    // loads.
                    xx.DFRdc08 = xx.FRk * mvm.SelectedAnchor.Av_k8 * mvm.SelectedAnchor.Av_nfatV[8] / (evm.GammaMcp);
                    xx.DVfix = 0.90 * xx.DFRdc08; // [kN]
                    // DDelta is the arctangent of (FRd - DFRdc0n)/(FRd - DVfix), and DBeta is its
                    // complement to 45°. DRadius satisfies R·sin(DBeta) = DFRdc0n/√2, and XNull =
                    // R·sin(DDelta) is the offset used in the alternating formula.
                    xx.DDelta = Math.Atan((xx.FRd - xx.DFRdc0n) / (xx.FRd - xx.DVfix)); // [rad]
                    xx.DBeta = Math.PI / 4 - xx.DDelta;  //[rad]
                    xx.DRadius = Math.Sqrt(1.0 / 2.0) * xx.DFRdc0n / Math.Sin(xx.DBeta); // Referenzradius
                    xx.XNull = xx.DRadius * Math.Sin(xx.DDelta);  
                    if (ivm.SelectedEinwirkungen.LoadTypeV == "alternating")
                    {
                        // Alternating loads use sqrt(R² - (FgElod - XNull)²) - XNull - FgElod, so
                        // FgElod = 0 gives sqrt(R² - XNull²) - XNull. If |FgElod - XNull| exceeds
                        // R, Math.Sqrt returns NaN.
                        xx.DFRdcEn = Math.Sqrt(Math.Pow(xx.DRadius, 2) - Math.Pow((xx.FgElod - xx.XNull), 2)) - xx.XNull - xx.FgElod;  //Alternating
                    }
                    else  // Falls Pulsating
                    {
                        // Pulsating loads reduce linearly, so DFRdc0n = 20, FgElod = 10 and FRd =
                        // 50 give 20·(1 - 0.2) = 16.
                        xx.DFRdcEn = xx.DFRdc0n * (1 - (xx.FgElod / xx.FRd));  //Pulsating  
                    }
                    // Compares the summed DeltaVEd of the group with the reduced cyclic
                    // resistance, rounded to four decimals.
                    xx.StatusFd = Math.Round((xx.FgEd) / xx.DFRdcEn, 4);
                    
                }
                else
                {
                    xx.StatusFd = Math.Round(xx.FgEd / xx.FRd, 4);
                }

                // The record goes to the factored or unfactored list, matching the list recreated
                // before the loop.
                if (factored == true)
                {
                    evm.PryoutBetonausbrueche.Add(xx);
                }
                else
                {
                    evm.PryoutBetonausbrueche_hef.Add(xx);
                }
            }

            // Selects the governing record from the list for the current flag. Ties keep the lower
            // index, and an empty list makes the [0] access throw.
            int maxIndexFixPoint = 0;
            if (factored)
            {
                //Formel fur Max
                for (int i = 0; i < evm.PryoutBetonausbrueche.Count(); i++)
                {
                    if (evm.PryoutBetonausbrueche[i].StatusFd > evm.PryoutBetonausbrueche[maxIndexFixPoint].StatusFd)
                    {
                        maxIndexFixPoint = i;
                    }
                }
                evm.MassgPryoutBetonausbruch = new Betonausbruch();
                evm.MassgPryoutBetonausbruch = evm.PryoutBetonausbrueche[maxIndexFixPoint];
                
            }
            else
            {
                //Formel fur Max
                for (int i = 0; i < evm.PryoutBetonausbrueche_hef.Count(); i++)
                {
                    if (evm.PryoutBetonausbrueche_hef[i].StatusFd > evm.PryoutBetonausbrueche_hef[maxIndexFixPoint].StatusFd)
                    {
                        maxIndexFixPoint = i;
                    }
                }
                // The unfactored governing record is stored apart from the factored one, so a
                // later factored call does not replace it.
                evm.MassgPryoutBetonausbruch_hef = new Betonausbruch();
                evm.MassgPryoutBetonausbruch_hef = evm.PryoutBetonausbrueche_hef[maxIndexFixPoint];
            }
        }

    }
  }
