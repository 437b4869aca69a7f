using SharedLib.Models;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace SharedLib.Backend
{
    /// <summary>
    /// Holds the inputs, intermediate factors and results of one concrete edge-failure check. The
    /// properties are plain get/set and never raise PropertyChanged, so a bound view shows new
    /// values only after it re-reads the object.
    /// </summary>
    public class Betonkantenbruch : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        int id; //ID der Betonkantenbruchfläche
        double f0Rkc; //Charakteristische Tragfähigkeit der Einzeldübel
        double alpha; //Winkel zwischen 1. Rand und AÜR (Achse des überbeteiligten Randes)
        double beta;//Winkel zwischen 2. Rand und AÜR
        double randC1; //Randabstand zwischen Risskegelschnittaufpunkt AÜR und 1. Rand
        double randC2; //Randabstand zwischen Risskegelschnittaufpunkt AÜR und 2. Rand
        double a0V; //Fläche Einzeldübel
        double aV; //Flächeninhalt der Schadensfäche
        double randC1calc; //Zwischenobjekt 
        double psi_A; //Faktor f. d. Randabstand für Betonkantenbruch
        double psi_s; // Faktor f. d. Randabstand für Betonkantenbruch bei mehreren Einzeldübel
        double psi_h; // Dickenwert für d. den Faktor f. d. Dicke eines Bauteils
        double alphaV; // Faktor für d. Wirkung der Überlagerung zweier oder mehrerer schräger Spatdruckspannungsfelder
        double psi_alpha; // Faktor zur Berücksichtigung des Winkels der Kraft zur Bauteilkante bei mehr als einer Kraft
        double eV; // Abstand zwischen Last bzw. Lasten am Rand zum überbeteiligten Rand
        double psi_ec; // Faktor zur Berücksichtigung des Abstandes zwischen den Lasten, die am selben Rand wirken
        double psi_reV; // Faktor zur Berücksichtigung des Abstandes des Betonausbruchs zum Rand bei Lastverteilung über mehrere Dübel
        double k_T; // Faktor zur Berücksichtigung des zusätzlich übertragbare Querversetzungsmomente bezüglich Betonkantenbruch im Lastaustritt
        double fRk; // Charakteristische Tragwiederständ für Ausbruch am übermäßig beteiligten Rand
        double fRd; // Bemessungswert der Tragwiederständ für Ausbruch am übermäßig beteiligten Rand
        double vRdc1; // Der Bemessungswiederstand des 1. beruhenden Risskegelschnittes
        double vRdc2; // Der Bemessungswiederstand des 2. beruhenden Risskegelschnittes
        double vRdcp2; // Der Bemessungswiederstand des am gegenüberliegenden Bauteilkannten
        string dub1; // Nummer des Dübels der die höchste Doppelte Last hat
        string dub2; // Nummer des Dübels der die zweite höchste Doppelte Last hat
        double scritc; // Größter Abstand des Dübels die höchste Doppelte last hat
        double scritcp; // Größter Abstand des Dübels die zweite höchste Doppelte last hat
        double fgElod;
        double dFRdc0n;
        double dFRdcEn;
        List<Duebel> duebelGruppe; // Dübelgruppe 
        List<Duebel> duebelGruppeLV; // Dübelgruppe 
        double fgEd; // Einwirkung in Last richtung
        double statusFd; // Auslastung
        List<PathGeometry> pathFlaechen; // Flächen zur Darstellung der Risskegel
        double sumQskr1;
        double sumQpar1;
        double moment1;
        double sumQskr2;
        double sumQpar2;
        double moment2;
        public int Id { get { return id; } set { id = value; } }
        public double F0Rk { get { return f0Rkc; } set { f0Rkc = value; } }
        public double A0V { get { return a0V; } set { a0V = value; } }
        public double AV { get { return aV; } set { aV = value; } }
        public double Psi_s { get { return psi_s; } set { psi_s = value; } }
        public double Psi_reV { get { return psi_reV; } set { psi_reV = value; } }
        public double Psi_ec { get { return psi_ec; } set { psi_ec = value; } }
        public double K_T { get { return k_T; } set { k_T = value; } }
        public double FRk { get { return fRk; } set { fRk = value; } }
        public List<Duebel> DuebelGruppe { get { return duebelGruppe; } set { duebelGruppe = value; } }
        public List<Duebel> DuebelGruppeLV { get { return duebelGruppeLV; } set { duebelGruppeLV = value; } }
        public double FgEd { get { return fgEd; } set { fgEd = value; } }
        public double AlphaV { get { return alphaV; } set { alphaV = value; } }
        public double EV { get { return eV; } set { eV = value; } }
        public double FRd { get { return fRd; } set { fRd = value; } }
        public double StatusFd { get { return statusFd; } set { statusFd = value; } }
        public List<PathGeometry> PathFlaechen { get { return pathFlaechen; } set { pathFlaechen = value; } }
        public double Psi_h { get { return psi_h; } set { psi_h = value; } }
        public double Alpha { get { return alpha; } set { alpha = value; } }
        public double Beta { get { return beta; } set { beta = value; } }
        public double RandC1 { get { return randC1; } set { randC1 = value; } }
        public double RandC1calc { get { return randC1calc; } set { randC1calc = value; } }
        public double Psi_alpha { get { return psi_alpha; } set { psi_alpha = value; } }
        public double RandC2 { get { return randC2; } set { randC2 = value; } }
        public double Psi_A { get { return psi_A; } set { psi_A = value; } }
        public double SumQskr1 { get { return sumQskr1; } set { sumQskr1 = value; } }
        public double SumQpar1 { get { return sumQpar1; } set { sumQpar1 = value; } }
        public double Moment1 { get { return moment1; } set { moment1 = value; } }
        public double SumQskr2 { get { return sumQskr2; } set { sumQskr2 = value; } }
        public double SumQpar2 { get { return sumQpar2; } set { sumQpar2 = value; } }
        public double Moment2 { get { return moment2; } set { moment2 = value; } }

        public double VRdc1 { get { return vRdc1; } set { vRdc1 = value; } }
        public double VRdc2 { get { return vRdc2; } set { vRdc2 = value; } }
        public double VRdcp2 { get { return vRdcp2; } set { vRdcp2 = value; } }
        public string Dub2 { get { return dub2; } set { dub2 = value; } }
        public string Dub1 { get { return dub1; } set { dub1 = value; } }
        public double Scritc { get { return scritc; } set { scritc = value; } }
        public double Scritcp { get { return scritcp; } set { scritcp = value; } }
        public double FgElod { get { return fgElod; } set { fgElod = value; } }
        public double DFRdc0n { get { return dFRdc0n; } set { dFRdc0n = value; } }
        public double DFRdcEn { get { return dFRdcEn; } set { dFRdcEn = value; } }
        /// <summary>
        /// Erstellt ein neues leeres Objekt der Klasse Betonkantenbruch
        /// </summary>
        public Betonkantenbruch()
        {
            // An Id of -1 marks an object that has no level yet. ToString prints Id + 1, so this
            // object shows as "Ebene: 0".
            id = -1;
            f0Rkc = 0;
            a0V = 0;
            aV = 0;
            // The psi factors and k_T start at 1, so a factor that is never set leaves a product
            // of factors unchanged. Resistances, loads and areas start at 0.
            psi_A = 1;
            psi_s = 1;
            psi_reV = 1;
            psi_alpha = 1;
            psi_ec = 1;
            k_T = 1;
            psi_h = 1;
            fRk = 0;
            fgEd = 0;
            fRd = 0;
            alphaV = 0;
            eV = 0;
            statusFd = 0;
            randC1 = 0;
            randC2 = 0;
            randC1calc = 0;
            alpha = 0;
            beta = 0;
            vRdc1 = 0;
            vRdc2 = 0;
            vRdcp2 = 0;
            dub2 = "";
            dub1 = "";
            scritc = 0;
            scritcp = 0;
            pathFlaechen = null;
            duebelGruppe = null;
            duebelGruppeLV = null;
            sumQskr1 = 0;
            sumQpar1 = 0;
            moment1 = 0;
            sumQskr2 = 0;
            sumQpar2 = 0;
            Moment2 = 0;
        }

        /// <summary>
        /// Copie-Konstruktor zum Duplizieren des Betonkantenbruchobjekts
        /// </summary>
        /// <param name="copy"></param>
        public Betonkantenbruch(Betonkantenbruch copy)
        {
            // Scalars are copied by value. fgElod, dFRdc0n and dFRdcEn are not assigned here and
            // stay at their default of 0 in the copy.
            id = copy.id;
            f0Rkc = copy.f0Rkc;
            a0V = copy.a0V;
            aV = copy.aV;
            psi_A = copy.psi_A;
            psi_s = copy.psi_s;
            psi_reV = copy.psi_reV;
            alphaV = copy.alphaV;
            eV = copy.eV;
            psi_alpha = copy.psi_alpha;
            psi_ec = copy.psi_ec;
            k_T = copy.k_T;
            psi_h = copy.psi_h;
            fRk = copy.fRk;
            fgEd = copy.fgEd;
            fRd = copy.fRd;
            statusFd = copy.statusFd;

            alpha = copy.alpha;
            beta = copy.beta;
            randC1 = copy.randC1;
            randC2 = copy.randC2;
            randC1calc = copy.randC1calc;

            // The lists start as null and are rebuilt below only when the source holds a list. A
            // source without lists therefore gives a copy with null, not an empty list.
            pathFlaechen = null;
            duebelGruppe = null;
            duebelGruppeLV = null;
            #region CBasic
            sumQskr1 = copy.sumQskr1;
            sumQpar1 = copy.sumQpar1;
            moment1 = copy.moment1;
            sumQskr2 = copy.sumQskr2;
            sumQpar2 = copy.sumQpar2;
            moment2 = copy.moment2;
            vRdc1 = copy.vRdc1;
            vRdc2 = copy.vRdc2;
            vRdcp2 = copy.vRdcp2;
            dub2 = copy.dub2;
            dub1 = copy.dub1;
            scritc = copy.scritc;
            scritcp = copy.scritcp;
            if (copy.PathFlaechen != null)
            {
                pathFlaechen = new List<PathGeometry>();
                foreach (PathGeometry p in copy.PathFlaechen)
                {
                    // Each geometry is cloned, so editing the copy's areas leaves the source's
                    // shapes untouched.
                    pathFlaechen.Add(p.Clone());
                }
            }

            // Dübel
            if (copy.DuebelGruppe != null)
            {
                duebelGruppe = new List<Duebel>();
                // Each anchor goes through the Duebel copy constructor, so the copy holds its own
                // list of anchor objects, not the source's list.
                foreach (Duebel d in copy.DuebelGruppe)
                    duebelGruppe.Add(new Duebel(d));
            }
            if (copy.DuebelGruppeLV != null)
            {
                duebelGruppeLV = new List<Duebel>();
                foreach (Duebel d in copy.DuebelGruppeLV)
                    duebelGruppeLV.Add(new Duebel(d));
            }
            #endregion
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Builds a multi-line text report for display. Numbers use the current culture's default
        /// formatting.
        /// </summary>
        public override string ToString()
        {
            string text = "";
            // Id is zero-based, but the report shows it one-based. For example, Id 2 prints
            // "Ebene: 3".
            text += "Ebene: " + (Id + 1);


            text += "Dübel: ";
            // A null group prints only its label. Every anchor number is followed by ", ",
            // including the last one.
            if (duebelGruppe != null)
                foreach (Duebel d in duebelGruppe)
                    text += d.DuebelNummer + ", ";
            text += "\n";

            //Dübelgruppe zur Lastverteilung
            text += "Dübel für die Lastverteilung: ";
            if (duebelGruppeLV != null)
                foreach (Duebel d in duebelGruppeLV)
                    text += d.DuebelNummer + ", ";
            text += "\n";

            text += "FgEd: " + (fgEd) + " kN\n";
            text += "\n";

            text += "RandC1: " + (randC1) + " mm\n";
            text += "RandC1calc: " + (randC1calc) + " mm\n";
            text += "RandC2: " + (randC2) + " mm\n";
            text += "\n";

            text += "Alpha: " + (alpha) + "\n";
            text += "Beta: " + (Beta) + "\n";
            text += "\n";

            text += "F0Rk: " + (f0Rkc) + " kN\n";
            text += "A0V: " + (a0V) + " mm²\n";
            text += "AV: " + (aV) + " mm²\n";
            // Lists the area of each geometry from GetArea. Per the line below, the last entry is
            // the total area.
            if (pathFlaechen != null)
                foreach (PathGeometry p in pathFlaechen)
                    text += "Fläche: " + (p.GetArea()) + " mm²\n";
            text += "(letzte Fläche = Gesamtfläche AN) \n";
            text += "\n";

            text += "psi_A: " + (psi_A) + "\n";
            text += "psi_s: " + (psi_s) + "\n";
            text += "psi_h: " + (psi_h) + "\n";
            text += "psi_reV: " + (psi_reV) + "\n";
            text += "dist_eV: " + (eV) + " mm\n";
            text += "psi_ec,V: " + (psi_ec) + "\n";
            text += "AlphaV: " + (alphaV) + "\n";
            text += "Psi_alpha: " + (psi_alpha) + "\n";
            text += "k_T: " + (K_T) + "\n";
            text += "Dübelnr zum Rand gerichtet: " + (Dub1) + "\n";
            text += "Dübelnr vom Rand weggerichtet: " + (Dub2) + "\n";
            text += "VRdc1: " + (VRdc1) + "\n";
            text += "VRdc2: " + (VRdc2) + "\n";
            text += "scritc: " + (Scritc) + "\n";
            text += "VRdcp2: " + (VRdcp2) + "\n";
            text += "scritcp: " + (Scritcp) + "\n";
            text += "\n";

            text += "FRk: " + (fRk) + " kN\n";
            text += "FRd: " + (fRd) + " kN\n";

            // statusFd is a ratio and is scaled to percent here. For example, 0.85 prints as 85 %.
            text += "StatusFd: " + (statusFd * 100) + " %\n";
            return text;
        }
    }
}
