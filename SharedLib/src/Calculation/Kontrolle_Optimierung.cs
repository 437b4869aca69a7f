using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using SharedLib.Backend;
using SharedLib.Models;

namespace SharedLib.Calculation
{
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// Minimum edge distance of the last checkMindestRandabstand run (Av_cmin, or for anchor
        /// types 21000 and 22000 the edge distance whose area is large enough).
        /// </summary>
        private static double mindestRandabstand;

        /// <summary>
        /// Raises the required spacing of every grid gap between the axis indices a1 and a2 by the
        /// shortfall of the pair, and notes the edge (cx+ = ..., cy- = ...) it is needed for.
        /// </summary>
        private static void merkeAchsabstand(string richtung, int a1, int a2, double fehlt, string textRand)
        {
            var req = richtung == "sx" ? mvm.Exist_achs_sx : mvm.Exist_achs_sy;
            var ist = richtung == "sx" ? ivm.Achsabstaende_sx : ivm.Achsabstaende_sy;
            for (int k = Math.Min(a1, a2) + 1; k <= Math.Max(a1, a2) && k < req.Count && k < ist.Count; k++)
            {
                if (ist[k] + fehlt > req[k].ReqAchsabstand)
                {
                    req[k].ReqAchsabstand = ist[k] + fehlt;
                    req[k].TextFuerRandabstand = textRand;
                }
            }
        }

        /// <summary>
        /// Proposals of the optimisation buttons (FlaecheAction 1-4: edges cx+, cy+, cx-, cy-; 5-6:
        /// spacings sx, sy) from the requirements the distance checks left: the minimum edge
        /// distance, each pair's edge requirement (ReqAchsRand*) and each gap's spacing
        /// requirement (Exist_achs_sx/sy). A proposal raises only its own edge or direction's
        /// spacings; it works when that alone meets every requirement found.
        /// </summary>
        private static void setRandKombi()
        {
            string[] name = { "cx+", "cy+", "cx-", "cy-" };
            string[] feld = { "RandCxPlusText", "RandCyPlusText", "RandCxMinusText", "RandCyMinusText" };
            bool[] aktiv = { ivm.RandRechtsChecked, ivm.RandObenChecked, ivm.RandLinksChecked, ivm.RandUntenChecked };
            double[] ist = { ivm.RandCxPlusText, ivm.RandCyPlusText, ivm.RandCxMinusText, ivm.RandCyMinusText };
            double[] req = aktiv.Select(a => a ? mindestRandabstand : 0).ToArray();
            foreach (Duebel d in mvm.DuebelListe)
            {
                req[0] = Math.Max(req[0], d.ReqAchsRandrechts.DefaultIfEmpty().Max());
                req[1] = Math.Max(req[1], d.ReqAchsRandoben.DefaultIfEmpty().Max());
                req[2] = Math.Max(req[2], d.ReqAchsRandlinks.DefaultIfEmpty().Max());
                req[3] = Math.Max(req[3], d.ReqAchsRandunten.DefaultIfEmpty().Max());
            }
            bool[] randFehlt = Enumerable.Range(0, 4).Select(e => ist[e] < req[e]).ToArray();
            bool unterMin = Enumerable.Range(0, 4).Any(e => aktiv[e] && ist[e] < mindestRandabstand);

            double smin = mvm.SelectedAnchor.Av_smin;
            // Outside a standard group the minimum spacing holds per anchor pair, not per gap.
            bool paarZuNah = !mvm.StdAnkergruppe && Enumerable.Range(0, mvm.DuebelListe.Count)
                .Any(i => mvm.DuebelListe[i].Achsabstaende.Where((a, j) => j != i).Any(a => a < smin));
            // A round group takes its spacings from the diameter.
            bool abstaendeFrei = mvm.RundeAnkergruppeVisible != Visibility.Visible;
            var sx = reqAchsabstaende(ivm.Achsabstaende_sx, mvm.Exist_achs_sx, smin);
            var sy = reqAchsabstaende(ivm.Achsabstaende_sy, mvm.Exist_achs_sy, smin);
            var luecken_sx = Enumerable.Range(1, Math.Max(0, sx.Count - 1)).Where(k => sx[k] > ivm.Achsabstaende_sx[k]).ToList();
            var luecken_sy = Enumerable.Range(1, Math.Max(0, sy.Count - 1)).Where(k => sy[k] > ivm.Achsabstaende_sy[k]).ToList();
            // The edge each raised gap is needed for; "" where it is below the minimum spacing.
            var fuer_sx = luecken_sx.Select(k => grundAchsabstand(k, ivm.Achsabstaende_sx, mvm.Exist_achs_sx, smin)).ToList();
            var fuer_sy = luecken_sy.Select(k => grundAchsabstand(k, ivm.Achsabstaende_sy, mvm.Exist_achs_sy, smin)).ToList();

            bool[] ok = new bool[6];
            for (int e = 0; e < 4; e++)
            {
                ok[e] = randFehlt[e] && !paarZuNah && Enumerable.Range(0, 4).All(f => f == e || !randFehlt[f])
                    && fuer_sx.Concat(fuer_sy).All(t => t.StartsWith(name[e]));
            }
            bool randOhneAbstand(List<string> fuer) =>
                Enumerable.Range(0, 4).Any(e => randFehlt[e] && !fuer.Any(t => t.StartsWith(name[e])));
            ok[4] = abstaendeFrei && !paarZuNah && !unterMin && luecken_sx.Count > 0 && luecken_sy.Count == 0 && !randOhneAbstand(fuer_sx);
            ok[5] = abstaendeFrei && !paarZuNah && !unterMin && luecken_sy.Count > 0 && luecken_sx.Count == 0 && !randOhneAbstand(fuer_sy);

            // C1req, C21req, C22req, C3req of each proposal as FlaecheAction maps them to the edges.
            int[][] ordnung = { new[] { 0, 1, 3, 2 }, new[] { 1, 2, 0, 3 }, new[] { 2, 1, 3, 0 }, new[] { 3, 2, 0, 1 }, new[] { 1, 2, 0, 3 }, new[] { 2, 1, 3, 0 } };
            RandKombi kombi(int p)
            {
                double[] w = (double[])ist.Clone();
                if (p < 4) { w[p] = Math.Max(ist[p], req[p]); }
                return new RandKombi(ok[p], w[ordnung[p][0]], w[ordnung[p][1]], w[ordnung[p][2]], w[ordnung[p][3]]);
            }
            ObservableCollection<double> kopie(ObservableCollection<double> l) => new ObservableCollection<double>(l);

            mvm.ReqRandKombi_cxPlus = kombi(0);
            mvm.ReqRandKombi_cyPlus = kombi(1);
            mvm.ReqRandKombi_cxMinus = kombi(2);
            mvm.ReqRandKombi_cyMinus = kombi(3);
            mvm.ReqRandKombi_sx = kombi(4);
            mvm.ReqRandKombi_sy = kombi(5);
            mvm.Req_achs_sx_cxPlus = kopie(ivm.Achsabstaende_sx); mvm.Req_achs_sy_cxPlus = kopie(ivm.Achsabstaende_sy);
            mvm.Req_achs_sx_cyPlus = kopie(ivm.Achsabstaende_sx); mvm.Req_achs_sy_cyPlus = kopie(ivm.Achsabstaende_sy);
            mvm.Req_achs_sx_cxMinus = kopie(ivm.Achsabstaende_sx); mvm.Req_achs_sy_cxMinus = kopie(ivm.Achsabstaende_sy);
            mvm.Req_achs_sx_cyMinus = kopie(ivm.Achsabstaende_sx); mvm.Req_achs_sy_cyMinus = kopie(ivm.Achsabstaende_sy);
            mvm.Req_achs_sx_sx = sx; mvm.Req_achs_sy_sx = kopie(ivm.Achsabstaende_sy);
            mvm.Req_achs_sx_sy = kopie(ivm.Achsabstaende_sx); mvm.Req_achs_sy_sy = sy;
            // Hovering a button marks the fields its proposal changes.
            mvm.ListeRotMarkierteTextfelder_cxPlus = new ObservableCollection<string> { feld[0] };
            mvm.ListeRotMarkierteTextfelder_cyPlus = new ObservableCollection<string> { feld[1] };
            mvm.ListeRotMarkierteTextfelder_cxMinus = new ObservableCollection<string> { feld[2] };
            mvm.ListeRotMarkierteTextfelder_cyMinus = new ObservableCollection<string> { feld[3] };
            mvm.ListeRotMarkierteTextfelder_sx = new ObservableCollection<string>(luecken_sx.Select(k => "Text_achs_sx" + k));
            mvm.ListeRotMarkierteTextfelder_sy = new ObservableCollection<string>(luecken_sy.Select(k => "Text_achs_sy" + k));
            // The anchors stay where they are for an edge proposal; for a spacing proposal the
            // calculation FlaecheAction starts places them anew from the raised spacings.
            mvm.DuebelListeKombi_RcxPlus = mvm.DuebelListe;
            mvm.DuebelListeKombi_RcyPlus = mvm.DuebelListe;
            mvm.DuebelListeKombi_RcxMinus = mvm.DuebelListe;
            mvm.DuebelListeKombi_RcyMinus = mvm.DuebelListe;
            mvm.DuebelListeKombi_Asx = mvm.DuebelListe;
            mvm.DuebelListeKombi_Asy = mvm.DuebelListe;
        }

        /// <summary>
        /// The spacings raised to what the checks require: Av_smin per gap in a standard group,
        /// and each gap's ReqAchsabstand.
        /// </summary>
        private static ObservableCollection<double> reqAchsabstaende(ObservableCollection<double> ist, ObservableCollection<Achs4Rand> req, double smin)
        {
            var liste = new ObservableCollection<double>(ist);
            for (int k = 1; k < liste.Count; k++)
            {
                if (mvm.StdAnkergruppe) { liste[k] = Math.Max(liste[k], smin); }
                if (k < req.Count) { liste[k] = Math.Max(liste[k], req[k].ReqAchsabstand); }
            }
            return liste;
        }

        private static string grundAchsabstand(int k, ObservableCollection<double> ist, ObservableCollection<Achs4Rand> req, double smin)
        {
            if ((mvm.StdAnkergruppe && ist[k] < smin) || k >= req.Count) { return ""; }
            return req[k].TextFuerRandabstand ?? "";
        }
    }
}
