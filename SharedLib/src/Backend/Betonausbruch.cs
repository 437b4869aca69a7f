/*
 * Collects the inputs, intermediate factors and results of one concrete breakout or splitting
 * check for a group of dowels, together with the path geometries drawn for it. Other code fills
 * the values through the properties. The class itself only derives what ToString prints. The
 * default constructor sets the psi factors and factor to 1 and the forces, lengths and areas to 0.
 * The copying constructor clones the geometries and dowels, and ToString writes all values as a
 * multi-line text report with units. Of all the properties, only Spalten_Bedingung raises
 * PropertyChanged when it is set.
 */
using SharedLib.Models;
using System.Collections.Generic;
using System.Windows.Media;

namespace SharedLib.Backend {
    public class Betonausbruch : System.ComponentModel.INotifyPropertyChanged {
        #region Members
        private int id;
        /// <summary>
        /// Lengths from ccr through cMin are in mm, matching the units that ToString prints for
        /// them.
        /// </summary>
        private double ccr;
        private double scr;
        private double ccrStrich;
        private double scrStrich;
        private double sMax;
        private double cMax;
        private double cMin;
        private double factor; //0,95 nur bei Kopfbolzen, sonst 1,0

        private double f0Rk;
        private double f0Rd;

        private double n0Rksp;
        private double n0RkspETA;
        private double nRkp;
        private string typN0Rksp; //= sp -> N0Rksp aus Eta, typN0Rkc = p -> NRkp, typ N0Rks = c -> NRkc

        private double hefStrich;
        /// <summary>
        /// Areas in mm². A0N and AN are stored values, separate from the geometry areas that
        /// ToString computes from the path lists.
        /// </summary>
        private double a0N;
        private double aN;

        private double psi_A;
        private double psi_s;
        private double psi_re;
        private double dist_ex;
        private double dist_ey;
        private double psi_ecx;
        private double psi_ecy;
        private double psi_MN;
        private double psi_flex;
        /// <summary>
        /// ToString lists the meanings of the values 1 to 4. The default is 0.
        /// </summary>
        private int psi_MN_Bedingung;
        private double psi_hsp;



        private double fRk;
        private double fRd;
        private double fRkRigid;
        private double factMF; // nur für Gesamtversagen Dübelgruppe als Mauerwerk
        
        /// <summary>
        /// Dowels belonging to this check. ToString dereferences it, so it must be set before a
        /// report is built.
        /// </summary>
        private List<Duebel> duebelGruppe;
        private double fgEd;
       
        /// <summary>
        /// ToString prints any negative value as -1 and any other value multiplied by 100 as a
        /// percentage.
        /// </summary>
        private double statusFd;

        //Auswertung für Visualisierung
        private List<PathGeometry> pathFlaechen;

        /// <summary>
        /// Each entry pairs one geometry with the Duebel it belongs to, so the report can name the
        /// dowel for each area. pathFlaechenFlexible and pathFlaechenRigid use the same pairing.
        /// </summary>
        private List<(PathGeometry path, Duebel duebel)> pathFlaechenAN;
        private List<(PathGeometry path, Duebel duebel)> pathFlaechenFlexible;

        private List<(PathGeometry path, Duebel duebel)> pathFlaechenRigid;

        private string nameMassgLF;

        //Zugversagen infolge Spalten

        private double fgElod;  //Bemessungswert einer mittels Elastizitätstheorie bestimmten Zuglast (N/V)
        private double dFRdc0n; //  Bemessungswert der Ausbruckswiderstandes = N0rdsp / ys
        private double dFRdc08;
        private double dFRdcEn;
        private double dVfix;  //  ungünstigste Querkraft infolge von Wind oder Erdbeen, sofern diese an der Stahlkonstruktion angreitf, andernfalls 0
        private double dDelta; // = delta = hef/d;
        private double dBeta; // = beta = fgEd/FgElD
        private double dRadius; // = Abmindungsfaktor r Abschnitt 7.2.1.7 (2)
        private double xNull; //Exponent m, min 200, max 360, nach.. Abschnitt 7.2.1.7 (2)
        private string loadType;
        private int spalten_Bedingung;
        #endregion Members

        #region Properties
        public int Id { get => id; set => id = value; }
        public double Ccr { get => ccr; set => ccr = value; }
        public double Scr { get => scr; set => scr = value; }
        public double SMax { get => sMax; set => sMax = value; }
        public double CMax { get => cMax; set => cMax = value; }

        public double Factor { get => factor; set => factor = value; }
        public double F0Rk { get => f0Rk; set => f0Rk = value; }
        public double F0Rd { get => f0Rd; set => f0Rd = value; }

        public double HefStrich { get => hefStrich; set => hefStrich = value; }
        public double A0N { get => a0N; set => a0N = value; }
        public double AN { get => aN; set => aN = value; }

        public double Psi_s { get => psi_s; set => psi_s = value; }
        public double Psi_re { get => psi_re; set => psi_re = value; }
        public double Psi_ecx { get => psi_ecx; set => psi_ecx = value; }
        public double Psi_MN { get => psi_MN; set => psi_MN = value; }

        public double FRk { get => fRk; set => fRk = value; }

        public double FactMF { get => factMF; set => factMF = value; }

        public List<Duebel> DuebelGruppe {
            get => duebelGruppe;
            set => duebelGruppe = value;
        }
        public double CMin { get => cMin; set => cMin = value; }

        public double FgEd { get => fgEd; set => fgEd = value; }

        public double Dist_ex { get => dist_ex; set => dist_ex = value; }

        public double Dist_ey { get => dist_ey; set => dist_ey = value; }

        public double FRd { get => fRd; set => fRd = value; }

        public double StatusFd { get => statusFd; set => statusFd = value; }


        public List<PathGeometry> PathFlaechen { get => pathFlaechen; set => pathFlaechen = value; }

        #endregion Properties

        public double N0Rksp { get => n0Rksp; set => n0Rksp = value; }
        public double Psi_hsp { get => psi_hsp; set => psi_hsp = value; }
        public double Psi_A { get => psi_A; set => psi_A = value; }
        public double CcrStrich { get => ccrStrich; set => ccrStrich = value; }
        public double ScrStrich { get => scrStrich; set => scrStrich = value; }
        public int Psi_MN_Bedingung { get => psi_MN_Bedingung; set => psi_MN_Bedingung = value; }
        public double Psi_ecy { get => psi_ecy; set => psi_ecy = value; }
        public string NameMassgLF { get => nameMassgLF; set => nameMassgLF = value; }
        public double NRkp { get => nRkp; set => nRkp = value; }
        public string TypN0Rksp { get => typN0Rksp; set => typN0Rksp = value; }
        public double N0RkspETA { get => n0RkspETA; set => n0RkspETA = value; }
        /// <summary>
        /// The setter raises PropertyChanged, so a bound view updates when the splitting condition
        /// changes. The constructors write the field directly and raise nothing.
        /// </summary>
        public int Spalten_Bedingung {
            get {
                return spalten_Bedingung;
            }
            set {
                spalten_Bedingung = value;
                OnPropertyChanged("Spalten_Bedingung");

            }
        }
        public double FgElod { get => fgElod; set => fgElod = value; }
        public double DFRdc0n { get => dFRdc0n; set => dFRdc0n = value; }
        public double DFRdcEn { get => dFRdcEn; set => dFRdcEn = value; }
        public double DVfix { get => dVfix; set => dVfix = value; }
        public double DDelta { get => dDelta; set => dDelta = value; }
        public double DBeta { get => dBeta; set => dBeta = value; }
        public double DRadius { get => dRadius; set => dRadius = value; }
        public double XNull { get => xNull; set => xNull = value; }
        public string LoadType { get => loadType; set => loadType = value; }
        public double DFRdc08 { get => dFRdc08; set => dFRdc08 = value; }
        public List<(PathGeometry path, Duebel duebel)> PathFlaechenFlexible { get => pathFlaechenFlexible; set => pathFlaechenFlexible = value; }
        public List<(PathGeometry path, Duebel duebel)> PathFlaechenRigid { get => pathFlaechenRigid; set => pathFlaechenRigid = value; }
        public double Psi_flex { get => psi_flex; set => psi_flex = value; }
        public double FRkRigid { get => fRkRigid; set => fRkRigid = value; }
        public List<(PathGeometry path, Duebel duebel)> PathFlaechenAN { get => pathFlaechenAN; set => pathFlaechenAN = value; }



        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public Betonausbruch() {
            // Multiplying factors start at 1, so a factor that is never set leaves a product
            // unchanged. Forces, lengths and areas start at 0, typN0Rksp starts as "sp" and
            // spalten_Bedingung as 2.
            this.id = -1;
            this.ccr = 0;
            this.scr = 0;
            this.ccrStrich = 0;
            this.scrStrich = 0;
            this.sMax = 0;
            this.cMax = 0;
            this.cMin = 0;
            this.factor = 1;
            this.f0Rk = 0;
            this.f0Rd = 0;
            this.n0Rksp = 0;
            this.n0RkspETA = 0;
            this.nRkp = 0;
            this.typN0Rksp = "sp";
            this.hefStrich = 0;
            this.a0N = 0;
            this.aN = 0;
            this.psi_A = 1;
            this.psi_s = 1;
            this.psi_re = 1;
            this.psi_ecx = 1;
            this.psi_ecy = 1;
            this.psi_MN = 1;
            this.psi_hsp = 1;
            this.psi_flex = 1;
            this.fRk = 0;
            this.fRkRigid = 0;
            this.factMF = 0;
            this.fgEd = 0;
            this.fRd = 0;
            this.dist_ex = 0;
            this.dist_ey = 0;
            this.statusFd = 0;
            // pathFlaechen and duebelGruppe start null here, and the three tuple lists are null by
            // default. ToString skips null geometry lists but not a null dowel group.
            this.pathFlaechen = null;
            this.duebelGruppe = null;
            this.psi_MN_Bedingung = 0;
            this.nameMassgLF = "";
            this.spalten_Bedingung = 2;
            this.fgElod = 0;
            this.dFRdc0n = 0;
            this.dFRdc08 = 0;
            this.dFRdcEn = 0;
            this.dVfix = 0;
            this.dDelta = 0;
            this.dBeta = 0;
            this.dRadius = 0;
            this.xNull = 0;
            this.loadType = "";
        }

        public Betonausbruch(Betonausbruch copy)
        {
            // This constructor does not chain to the default one, so every field must be assigned
            // here. A field left out keeps the type default (0, null, false) instead of the
            // source's value; for example, a psi factor would become 0 rather than 1.
            this.id = copy.id; //copy nichts löschen
            this.ccr = copy.ccr;
            this.scr = copy.scr;
            this.ccrStrich = copy.ccrStrich;
            this.scrStrich = copy.scrStrich;
            this.sMax = copy.sMax;
            this.cMax = copy.cMax;
            this.cMin = copy.cMin;
            this.factor = copy.factor;
            this.f0Rk = copy.f0Rk;
            this.f0Rd = copy.f0Rd;
            this.n0Rksp = copy.n0Rksp;
            this.n0RkspETA = copy.n0RkspETA;
            this.typN0Rksp = copy.typN0Rksp;
            this.nRkp = copy.nRkp;
            this.hefStrich = copy.hefStrich;
            this.a0N = copy.a0N;
            this.aN = copy.aN;
            this.psi_A = copy.psi_A;
            this.psi_s = copy.psi_s;
            this.psi_re = copy.psi_re;
            this.psi_ecx = copy.psi_ecx;
            this.psi_ecy = copy.psi_ecy;
            this.psi_MN = copy.psi_MN;
            this.psi_hsp = copy.psi_hsp;
            this.psi_flex = copy.psi_flex;
            this.fRk = copy.fRk;
            this.fRkRigid = copy.fRkRigid;
            this.factMF = copy.factMF;
            this.fgEd = copy.fgEd;
            this.fRd = copy.fRd;
            this.dist_ex = copy.dist_ex;
            this.dist_ey = copy.dist_ey;
            this.statusFd = copy.statusFd;
            // Starts as null so that a null list in the source stays null in the copy.
            this.pathFlaechen = null;
            this.duebelGruppe = null;
            //Deepcopy der PathFlaechen falls vorhanden
            if (copy.PathFlaechen != null) {
                this.pathFlaechen = new List<PathGeometry>();
                foreach(PathGeometry path in copy.PathFlaechen) {
                    // PathGeometry.Clone gives the copy its own figures, so shapes in either
                    // object can be changed or frozen without affecting the other.
                    this.pathFlaechen.Add(path.Clone());
                }
            }
            if (copy.PathFlaechenAN != null) {
                this.pathFlaechenAN = new List<(PathGeometry path, Duebel duebel)>();
                foreach ((PathGeometry path, Duebel duebel) in copy.PathFlaechenAN) {
                    // Only the geometry is cloned. The Duebel in each pair is still the source's
                    // object, unlike duebelGruppe below, which receives new Duebel instances.
                    this.pathFlaechenAN.Add((path.Clone(), duebel));
                }
            }
            if (copy.PathFlaechenFlexible != null) {
                this.pathFlaechenFlexible = new List<(PathGeometry path, Duebel duebel)> ();
                foreach ((PathGeometry path, Duebel duebel) in copy.PathFlaechenFlexible) {
                    this.pathFlaechenFlexible.Add((path.Clone(), duebel));
                }
            }
            if (copy.PathFlaechenRigid != null) {
                this.pathFlaechenRigid = new List<(PathGeometry path, Duebel duebel)>();
                foreach ((PathGeometry path, Duebel duebel) in copy.PathFlaechenRigid) {
                    this.pathFlaechenRigid.Add((path.Clone(), duebel));
                }
            }

            if (copy.DuebelGruppe != null) {
                this.duebelGruppe = new List<Duebel>();
                foreach (Duebel d in copy.DuebelGruppe) {
                    // Builds each dowel through Duebel's copying constructor. The dowels in
                    // duebelGruppe are therefore different objects from those referenced in the
                    // path tuples, which still point at the source's dowels.
                    this.duebelGruppe.Add(new Duebel(d));
                }
            }
            this.psi_MN_Bedingung = copy.psi_MN_Bedingung;
            this.nameMassgLF = copy.nameMassgLF;
            this.spalten_Bedingung = copy.spalten_Bedingung;
            this.fgElod = copy.fgElod;
            this.dFRdc0n = copy.dFRdc0n;
            this.dFRdc08 = copy.dFRdc08;
            this.dFRdcEn = copy.dFRdcEn;
            this.dVfix = copy.dVfix;
            this.dDelta = copy.dDelta;
            this.dBeta = copy.dBeta;
            this.dRadius = copy.dRadius;
            this.xNull = copy.xNull;
            this.loadType = copy.loadType;

        }

        /// <summary>
        /// Protected and virtual, so subclasses can raise or override notifications.
        /// CallerMemberName supplies the caller's name when no argument is passed.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Builds a German multi-line report, one value per line, with forces in kN, lengths in mm
        /// and areas in mm², followed by short legends for the coded fields.
        /// </summary>
        public override string ToString()
        {
            string s = "";
            s += "Dübel: ";
            // With an empty group the first line reads just "Dübel: ". Each number is followed by
            // ", ", including the last one; for dowels 1 and 2 the line is "Dübel: 1, 2, ".
            foreach (Duebel d in this.duebelGruppe)
            {
                s += d.DuebelNummer + ", ";
            }
            s += "\n";
            s += "FgEd: " + this.fgEd + " kN\n";
            s += "\n";
            s += "cMax: " + this.cMax + " mm\n";
            s += "sMax: " + this.sMax + " mm\n";
            s += "Factor: " + this.factor + "\n";
            s += "\n";
            s += "ccr: " + this.ccr + " mm\n";
            s += "scr: " + this.scr + " mm\n";
            s += "ccrStrich: " + this.ccrStrich + " mm\n";
            s += "scrStrich: " + this.scrStrich + " mm\n";
            s += "hefStrich: " + this.hefStrich + " mm\n";
            s += "cMin: " + this.cMin + " mm\n";
            s += "\n";
            s += "F0Rk: " + this.f0Rk + " kN\n";
            s += "F0Rd: " + this.f0Rd + " kN\n";
            s += "---nur für Spalten --- \n";
            s += "Spaltenbedingung: " + this.spalten_Bedingung;
            s += "(0 = Spalten wird gerechnet; 1 = EN 1992-4 Kap. 7.2.1.7 (2) b) 1); 2 = EN 1992-4 Kap. 7.2.1.7 (2) b) 2))\n";
            s += "NRkp: " + this.nRkp + " kN\n";
            s += "N0Rksp aus ETA: " + this.n0RkspETA + " kN\n";
            s += "N0Rksp: " + this.n0Rksp + " kN\n";
            s += "Typ N0Rksp: " + this.typN0Rksp + "\n";
            s += "(sp = N0Rksp aus Eta; p = NRkp; c = NRkc)\n";
            s += "----------------------- \n";
            s += "A0N: " + this.a0N + " mm²\n";
            s += "AN: " + this.aN + " mm²\n";
            // Each area comes from Geometry.GetArea, so it is computed from the shape when the
            // report is built rather than read from a0N or aN.
            if (this.pathFlaechen != null)  {
                foreach (PathGeometry pg in this.pathFlaechen) {
                    s += "Fläche: " + pg.GetArea() + " mm²\n";
                }
            }
            s += "(letzte Fläche = Gesamtfläche AN) \n";
            if (this.pathFlaechenAN != null) {
                foreach ((PathGeometry path, Duebel duebel) in this.pathFlaechenAN) {
                    s += "Fläche_AN von Dübel: " + path.GetArea() + " mm² DübelNr." + duebel.DuebelNummer + "\n";
                }
            }

            if (this.pathFlaechenFlexible != null) {
                foreach ((PathGeometry path, Duebel duebel) in this.pathFlaechenFlexible) {
                    s += "Fläche_Flexible von Dübel: " + path.GetArea() + " mm² DübelNr." + duebel.DuebelNummer + "\n";
                }
            }
            if (this.pathFlaechenRigid != null) {
                foreach ((PathGeometry path, Duebel duebel) in this.pathFlaechenRigid) {
                    s += "Fläche_Rigid von Dübel: " + path.GetArea() + " mm² DübelNr." + duebel.DuebelNummer + "\n";
                }
            }
            s += "psi_flex: " + this.psi_flex + "\n";
            s += "\n";
            s += "psi_A: " + this.psi_A + "\n";
            s += "psi_s: " + this.psi_s + "\n";
            s += "psi_re: " + this.psi_re + "\n";
            s += "dist_ex: " + this.dist_ex + "\n";
            s += "dist_ey: " + this.dist_ey + "\n";
            s += "psi_ecx: " + this.psi_ecx + "\n";
            s += "psi_ecy: " + this.psi_ecy + "\n";
            s += "psi_MN: " + this.psi_MN + "(nur bei Betonausbruch)\n";
            s += "psi_MN_Bedingung: " + this.psi_MN_Bedingung + "\n";
            s += "(1: c < 1,5hef; 2: = CEd / NEd < 0.8; 3: z / hef >= 1.5 oder Abstandsmontage; 4: mehrere Betongruppen)\n";
            s += "psi_hsp: " + this.psi_hsp + "(nur bei Spalten)\n";
            s += "\n";
            s += "FRk: " + this.fRk + " kN\n";
            s += "FRd: " + this.fRd + " kN\n";
            s += "FRkRigid: " + this.fRkRigid + " kN\n";
            s += "StatusFd: ";
            // String concatenation binds tighter than the conditional, so the else branch is the
            // whole text with unit and newline. For example, statusFd 0.5 prints "50 %", while
            // -0.2 prints "-1" with no unit or newline.
            s += (this.statusFd < 0) ? "-1" : this.statusFd * 100 + " %\n";

            return s;
           
        }
    }
}
