/*
 * Holds the inputs, intermediate values and results of one pull-out check for a group of anchors,
 * so a calculation can fill it in and a report can print it. It only stores data: each property
 * reads or writes its field without checks, and no value is derived from another here. The default
 * constructor sets every psi factor, factor and tau_rkc to 1 and the loads, spacings and areas to
 * 0. The copy constructor copies the scalars and rebuilds the lists, and ToString turns the whole
 * state into a multi-line report with units.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;
using SharedLib.Models;

namespace SharedLib.Backend
{
    public class Herausziehen : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private int id;

        // Si = charakteristische Betonausbruchkante
        private double ccrStrich;
        private double scrStrich;

        /// <summary>
        /// Spacing and edge distance figures of the group, which ToString reports in mm.
        /// </summary>
        private double sMax;
        private double cMax;
        private double cMin;
        private double sMittel;
        // Abstände sind wichtig für Si
        // Beff = Minimum(cStrich ; 3 * hef; S1E1 + 2 * C)
        // Ai = (Beff_y + S1E2)(Beff_x + S2E1)


        private double factor;
        // Faktor für Si

        private double f0Rkp;
        /// <summary>
        /// Reported in mm by ToString, like ccrStrich and scrStrich.
        /// </summary>
        private double hefStrich;
        private double a0N; // senkrechte Gesamtfläche der Betonkegel


        private double aN; // vereinigt A0 mit Ai


        private double psi_A;   // Faktor Einfluss der Verminderung der Fläche der Betonkegel (da Dübel nahe an Rändern sind)
                                // A = Summe Apsi_Ai_A => Ai = 0.5 * s * c

        private double psi_s; // Faktor Rand, Wenn Dübel neben an Ecken sind
        private double psi_re;
        private double dist_ex;
        private double dist_ey;
        private double psi_ecx;
        private double psi_ecy;
        private double psi_flex; //Faktor Flexibilität der Verankerungsplatte

        private double psi_gN;
        private double psi_0gN;

        private double tau_rkc;

        /// <summary>
        /// Ausgerechnete Versagenslast FRk, also die vom System widerstehbare Kraft bevor der Zementkegel ausbricht
        /// </summary>
        private double fRk;
        /// <summary>
        /// A second characteristic resistance kept beside fRk; the copy constructor carries both
        /// over and ToString prints them one after the other.
        /// </summary>
        private double fRkRigid;

        /// <summary>
        /// Ausgerechnete Versagenslast * Faktor, also die sichere Kraft die das System aushalten sollte
        /// </summary>
        private double fRd;

        /// <summary>
        /// Die Dübel die in diesem Herausziehen belastet wurden
        /// </summary>
        private List<Duebel> duebelGruppe;

        /// <summary>
        /// Die auftretende Belastung für die gefundene Gruppe
        /// </summary>
        private double fEd;


        /// <summary>
        /// Stored as a ratio rather than a percentage, because ToString multiplies it by 100 before
        /// adding the % sign.
        /// </summary>
        private double statusFd;

        /// <summary>
        /// ToString prints the area of each outline in list order and then notes that the last
        /// entry is the total area AN.
        /// </summary>
        private List<PathGeometry> pathFlaechen;

        /// <summary>
        /// Each outline is paired with its anchor, so the report can print the anchor number next
        /// to that area.
        /// </summary>
        private List<(PathGeometry, Duebel)> pathFlaechenAN;
        private List<(PathGeometry, Duebel)> pathFlaechenFlexible;
        private List<(PathGeometry, Duebel)> pathFlaechenRigid;

        private bool dubGruppe; // True wenn GruppenDübel, False wenn SingleDübel
        private string nameMassgLF; // Name des maßgebenden Lastfalles

        /// <summary>
        /// Factors start at 1 so that, if left unset, they leave a product unchanged; loads,
        /// distances and areas start at 0, id starts at -1 rather than 0, and every list stays null
        /// until it is assigned.
        /// </summary>
        public Herausziehen()
        {
            id = -1;
            fRk = 0;
            fRkRigid = 0;
            f0Rkp = 0;
            a0N = 0;
            aN = 0;
            psi_A = 1;
            psi_gN = 1;
            psi_0gN = 1;
            psi_s = 1;
            psi_re = 1;
            psi_ecx = 1;
            psi_ecy = 1;
            psi_flex = 1;
            ccrStrich = 0;
            scrStrich = 0;
            sMax = 0;
            cMax = 0;
            cMin = 0;
            sMittel = 0;
            factor = 1;
            hefStrich = 0;
            tau_rkc = 1;
            fEd = 0;
            fRd = 0;
            nameMassgLF = "";
            dist_ex = 0;
            dist_ey = 0;
            statusFd = 0;
            pathFlaechen = null;
            pathFlaechenFlexible = null;
            pathFlaechenRigid = null;
            pathFlaechenAN = null;
            duebelGruppe = null;
            dubGruppe = false;
        }

        /// <summary>
        /// Copies every scalar field directly, then builds each list only when the source list is
        /// non-null, so a null list in the source is still null in the copy.
        /// </summary>
        public Herausziehen(Herausziehen copy)
        {
            this.id = copy.id;
            this.fRk = copy.fRk;
            this.fRkRigid = copy.fRkRigid;
            this.f0Rkp = copy.f0Rkp;
            this.a0N = copy.a0N;
            this.aN = copy.aN;
            this.psi_A = copy.psi_A;
            this.psi_gN = copy.psi_gN;
            this.psi_0gN = copy.psi_0gN;
            this.psi_s = copy.psi_s;
            this.psi_re = copy.psi_re;
            this.psi_ecx = copy.psi_ecx;
            this.psi_ecy = copy.psi_ecy;
            this.psi_flex = copy.psi_flex;
            this.ccrStrich = copy.ccrStrich;
            this.scrStrich = copy.scrStrich;
            this.sMax = copy.sMax;
            this.cMax = copy.cMax;
            this.cMin = copy.cMin;
            this.sMittel = copy.sMittel;
            this.factor = copy.factor;
            this.hefStrich = copy.hefStrich;
            this.tau_rkc = copy.tau_rkc;
            this.fEd = copy.fEd;
            this.fRd = copy.fRd;
            this.dist_ex = copy.dist_ex;
            this.dist_ey = copy.dist_ey;
            this.statusFd = copy.statusFd;
            // Set to null before the checks below, so these two fields end up null whenever the
            // source list is null.
            this.pathFlaechen = null;
            this.duebelGruppe = null;

            this.nameMassgLF = copy.nameMassgLF;
            this.dubGruppe = copy.dubGruppe;

            if (copy.PathFlaechen != null)
            {
                this.pathFlaechen = new List<PathGeometry>();
                foreach (PathGeometry p in copy.PathFlaechen)
                {
                    // Freezable.Clone returns an independent modifiable copy, so editing an
                    // outline in one instance leaves the outline in the other unchanged.
                    this.pathFlaechen.Add(p.Clone());
                }
            }
            if (copy.PathFlaechenAN != null)
            {
                this.pathFlaechenAN = new List<(PathGeometry, Duebel)>();
                foreach ((PathGeometry p, Duebel d) in copy.PathFlaechenAN)
                {
                    // Only the geometry is cloned; the Duebel in each pair stays the same object
                    // as in the source, unlike the anchors in DuebelGruppe below.
                    this.pathFlaechenAN.Add((p.Clone(), d));
                }
            }
            if (copy.PathFlaechenFlexible != null)
            {
                this.pathFlaechenFlexible = new List<(PathGeometry, Duebel)>();
                foreach ((PathGeometry p, Duebel d) in copy.PathFlaechenFlexible)
                {
                    this.pathFlaechenFlexible.Add((p.Clone(), d));
                }
            }

            if (copy.PathFlaechenRigid != null)
            {
                this.pathFlaechenRigid = new List<(PathGeometry, Duebel)>();
                foreach ((PathGeometry p, Duebel d) in copy.PathFlaechenRigid)
                {
                    this.pathFlaechenRigid.Add((p.Clone(), d));
                }
            }
            if (copy.DuebelGruppe != null)
            {
                this.duebelGruppe = new List<Duebel>();
                foreach (Duebel d in copy.DuebelGruppe)
                {
                    // The Duebel copy constructor creates a new object for each anchor, so the
                    // copy's group list shares no Duebel references with the source.
                    this.duebelGruppe.Add(new Duebel(d));
                }
            }
        }


        /// <summary>
        /// When no name is passed, the compiler supplies the calling member's name; the ?. skips
        /// the call when nothing is subscribed.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public int Id
        {
            get { return id; }
            set { this.id = value; }
        }

        public double SMax
        {
            get { return sMax; }
            set { sMax = value; }
        }
        public double CMax
        {
            get { return cMax; }
            set { cMax = value; }
        }
        public double SMittel
        {
            get { return sMittel; }
            set { sMittel = value; }
        }
        public double Factor
        {
            get { return factor; }
            set { factor = value; }
        }
        public double F0Rkp
        {
            get { return f0Rkp; }
            set { f0Rkp = value; }
        }
        public double HefStrich
        {
            get { return hefStrich; }
            set { hefStrich = value; }
        }
        public double A0N
        {
            get { return a0N; }
            set { a0N = value; }
        }
        public double AN
        {
            get { return aN; }
            set { aN = value; }
        }
        public double Psi_s
        {
            get { return psi_s; }
            set { psi_s = value; }
        }
        public double Psi_re
        {
            get { return psi_re; }
            set { psi_re = value; }
        }
        public double Psi_ecx
        {
            get { return psi_ecx; }
            set { psi_ecx = value; }
        }
       
        public double Psi_gN
        {
            get { return psi_gN; }
            set { psi_gN = value; }
        }
        public double FRk
        {
            get { return fRk; }
            set { fRk = value; }
        }
        public List<Duebel> DuebelGruppe
        {
            get { return duebelGruppe; }
            set { duebelGruppe = value; }
        }
        public double CMin
        {
            get { return cMin; }
            set { cMin = value; }
        }
        public double FEd
        {
            get { return fEd; }
            set { fEd = value; }
        }
        public double Dist_ex
        {
            get { return dist_ex; }
            set { dist_ex = value; }
        }
        public double Dist_ey
        {
            get { return dist_ey; }
            set { dist_ey = value; }
        }
        public double FRd
        {
            get { return fRd; }
            set { fRd = value; }
        }
        public double StatusFd
        {
            get { return statusFd; }
            set { statusFd = value; }
        }

        public List<PathGeometry> PathFlaechen{
            get { return pathFlaechen; }
            set { pathFlaechen = value; }
        }

        public double Tau_rkc{
            get { return tau_rkc; }
            set { tau_rkc = value; }
        }

        public double Psi_0gN{
            get { return psi_0gN; }
            set { psi_0gN = value; }
        }

        public bool DubGruppe{
            get { return dubGruppe; }
            set { dubGruppe = value; }
        }

        public double Psi_ecy{
            get { return psi_ecy; }
            set { psi_ecy = value; }
        }

        public double CcrStrich{
            get { return ccrStrich; }
            set { ccrStrich = value; }
        }

        public double ScrStrich{
            get { return scrStrich; }
            set { scrStrich = value; }
        }

        public double Psi_A{
            get { return psi_A; }
            set { psi_A = value; }
        }

        public string NameMassgLF{
            get { return nameMassgLF; }
            set { nameMassgLF = value; }
        }

        #region Flexible Verankerungsplatte
        public double Psi_flex
        {
            get { return psi_flex; }
            set { psi_flex = value; }
        }

        public List<(PathGeometry, Duebel)> PathFlaechenAN
        {
            get { return pathFlaechenAN; }
            set { pathFlaechenAN = value; }
        }
        public List<(PathGeometry, Duebel)> PathFlaechenFlexible
        {
            get { return pathFlaechenFlexible; }
            set { pathFlaechenFlexible = value; }
        }

        public List<(PathGeometry, Duebel)> PathFlaechenRigid
        {
            get { return pathFlaechenRigid; }
            set { pathFlaechenRigid = value; }
        }

        public double FRkRigid
        {
            get { return fRkRigid; }
            set { fRkRigid = value; }
        }

        #endregion
        /// <summary>
        /// Builds the report by plain string concatenation in a fixed order: anchor numbers, load
        /// and geometry figures, areas, psi factors, then the resistances and the utilisation;
        /// doubles are formatted in the current culture.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            str += "Dübel: ";
            if (this.duebelGruppe != null)
            {
                foreach (Duebel d in this.duebelGruppe)
                {
                    // Each number is followed by ", ", and a null group leaves the line as just
                    // the "Dübel: " label.
                    str += d.DuebelNummer + ", ";
                }
            }
            str += "\n";
            str += "FgEd: " + this.fEd + " kN\n";
            str += "s (mittel): " + this.sMittel + " mm";
            str += "\n";
            str += "cMax: " + this.cMax + " mm\n";
            str += "sMax: " + this.sMax + " mm\n";
            str += "Factor: " + this.factor + "\n";
            str += "\n";
            str += "ccrStrich: " + this.ccrStrich + " mm\n";
            str += "scrStrich: " + this.scrStrich + " mm\n";
            str += "hefStrich: " + this.hefStrich + " mm\n";
            str += "cMin: " + this.cMin + " mm\n";
            str += "\n";
            str += "F0Rkp: " + this.f0Rkp + " kN\n";
            str += "A0N: " + this.a0N + " mm²\n";
            str += "AN: " + this.aN + " mm²\n";
            if (this.pathFlaechen != null)
            {
                foreach (PathGeometry p in this.pathFlaechen)
                {
                    // GetArea computes the area from the outline as it is drawn, separately from
                    // the stored aN value printed above.
                    str += "Fläche: " + p.GetArea() + " mm²\n";
                }
            }
            // Printed even when pathFlaechen is null.
            str += "(letzte Fläche = Gesamtfläche AN) \n";
            if (this.pathFlaechenAN != null)
            {
                foreach ((PathGeometry p, Duebel d) in this.pathFlaechenAN)
                {
                    str += "Fläche_Flexible von Dübel: " + p.GetArea() + " mm² DübelNr." + d.DuebelNummer + "\n";
                }
            }
            if (this.pathFlaechenFlexible != null)
            {
                foreach ((PathGeometry p, Duebel d) in this.pathFlaechenFlexible)
                {
                    str += "Fläche_Flexible von Dübel: " + p.GetArea() + " mm² DübelNr." + d.DuebelNummer + "\n";
                }
            }
            if (this.pathFlaechenRigid != null)
            {
                foreach ((PathGeometry p, Duebel d) in this.pathFlaechenRigid)
                {
                    str += "Fläche_Rigid von Dübel: " + p.GetArea() + " mm² DübelNr." + d.DuebelNummer + "\n";
                }
            }
            str += "psi_flex: " + this.psi_flex + "\n";
            str += "\n";
            str += "psi_A: " + this.psi_A + "\n";
            str += "tau_rkc: " + this.tau_rkc + " \n";
            str += "psi_0gN: " + this.psi_0gN + " kN\n";
            str += "psi_gN: " + this.psi_gN + " kN\n";
            str += "psi_s: " + this.psi_s + "\n";
            str += "psi_re: " + this.psi_re + "\n";
            str += "dist_ex: " + this.dist_ex + "\n";
            str += "dist_ey: " + this.dist_ey + "\n";
            str += "psi_ecx: " + this.psi_ecx + "\n";
            str += "psi_ecy: " + this.psi_ecy + "\n";
            str += "\n";
            str += "FRk: " + this.fRk + " kN\n";
            str += "FRkRigid: " + this.fRkRigid + " kN\n";
            str += "FRd: " + this.fRd + " kN\n";
            // The ratio is scaled for display, so a statusFd of 1.2 prints as 120 %.
            str += "StatusFd: " + this.statusFd * 100 + " %\n";

            return str;
        }

    }
}
