/*
 * Derives a concrete-edge outline from two shared view models: edge distances from the main view
 * model, and plate size and plate-to-anchor differences from the anchor group editor view model.
 * For each side it computes an edge-only value (Initial), a value shifted by that side's
 * difference (Endlich), and one also shifted by half the plate size (Unendlich). A per-side
 * checkbox in the input view model chooses between Endlich and Unendlich. The results become four
 * Point2D values, and the chosen values are written back to the editor view model. Both public
 * methods run the same steps and overwrite the same public fields on every call, so those fields
 * hold the last call's values.
 */
using System.Collections.Generic;
using SharedLib;
using SharedLib.ViewModels;


namespace SharedLib.Backend
{
    /// <summary>
    /// Holds the four edge distances and all intermediate values of the last outline calculation as
    /// public fields, so callers can read them after getPoints or GetStandardPoints returns.
    /// </summary>
    public class BetonRaender
    {
        /// <summary>
        /// Backing fields of the RandAbstand properties; both point methods overwrite them with
        /// values from the main view model, replacing whatever a constructor set.
        /// </summary>
        double randAbstandLinks = 0;
        double randAbstandRechts = 0;
        double randAbstandOben = 0;
        double randAbstandUnten = 0;
        public bool mustChangeSizeAll;
        public bool mustChangeSizeRight;
        public bool mustChangeSizeLeft;
        public bool mustChangeSizeTop;
        public bool mustChangeSizeBottom;
        bool endlichLinks;
        bool endlichRechts;
        bool endlichOben;
        bool endlichUnten;
        bool alleendlich;
        bool unendlichLinks;
        bool unendlichRechts;
        bool unendlichOben;
        bool unendlichUnten;
        bool unalleendlich;
        public double SmallestX;
        public double SmallestY;
        public double Rheight ;
        public double RWidht;
        public double RealSetAnkerX;
        public double RealSetAnkerY;
        public double DifferenzOben;
        public double DifferenzUnten;
        public double DifferenzRechts;
        public double DifferenzLinks;
        public double AnkerPattenDiffernzXneg;
        public double AnkerPattenDiffernzXpos;
        public double AnkerPattenDiffernzYneg;
        public double AnkerPattenDiffernzYpos;
        /// <summary>
        /// Per-side candidates, recomputed on every call: Initial is the bare edge distance,
        /// Endlich adds the side's plate-to-anchor difference, and Unendlich also adds half the
        /// plate size.
        /// </summary>
        public double RechtsUnendlich;
        public double RechtsEndlich;
        public double RechtsInitial;
        public double LinksUnendlich;
        public double LinksEndlich;
        public double LinksInitial;
        public double UntenUnendlich;
        public double UntenEndlich;
        public double UntenInitial;
        public double ObenUnendlich;
        public double ObenEndlich;
        public double ObenInitial;
        /// <summary>
        /// The candidate chosen per side by the checkbox state; used to build the returned points.
        /// </summary>
        public double VariablerRandRechts;
        public double VariablerRandLinks;
        public double VariablerRandOben;
        public double VariablerRandUnten;
        /// <summary>
        /// Carries the same chosen values as VariablerRand*; these are the values written back to
        /// the editor view model.
        /// </summary>
        public double VmVariablerRandRechts;
        public double VmVariablerRandLinks;
        public double VmVariablerRandOben;
        public double VmVariablerRandUnten;
        /// <summary>
        /// Edge distances as read from the main view model; the X-positive and Y-positive values
        /// are negated on the way in.
        /// </summary>
        public  double realXnegativ;
        public  double realXposetiv;
        public  double realYnegativ;
        public  double realYposetiv;
        /// <summary>
        /// Plate dimensions from the editor view model, plus their negated copies, which the right
        /// and bottom formulas use.
        /// </summary>
        public  double realPlattenGrößeRechtsX;
        public  double realPlattenGrößeRechtsY;
        public  double PalttengrößeNEgativwertX;
        public  double PalttengrößeNEgativwertY;
        /// <summary>
        /// Starts all four edge distances at zero through the properties; the point methods replace
        /// them when called.
        /// </summary>
        public BetonRaender() 
        { 
            this.RandAbstandLinks = 0;
            this.RandAbstandRechts = 0;
            this.RandAbstandOben = 0;
            this.RandAbstandUnten = 0;           
        }
        /// <summary>
        /// Stores the four edge distances and clears the mustChangeSize flags.
        /// </summary>
        public BetonRaender(double randAbstandLinks, double randAbstandRechts, double randAbstandOben, double randAbstandUnten, bool unendlichLinks, bool unendlichRechts, bool unendlichOben, bool unendlichunten)
        {
            this.RandAbstandLinks = randAbstandLinks;
            this.RandAbstandRechts = randAbstandRechts;
            this.RandAbstandOben = randAbstandOben;
            this.RandAbstandUnten = randAbstandUnten;
            this.mustChangeSizeAll = false;
            this.mustChangeSizeRight = false;
            this.mustChangeSizeLeft = false;
            this.mustChangeSizeTop = false;
            this.mustChangeSizeBottom = false;
        }
        
        public double RandAbstandLinks { get { return randAbstandLinks; } set { randAbstandLinks = value; } }
        public double RandAbstandRechts { get { return randAbstandRechts; } set { randAbstandRechts = value; } }
        public double RandAbstandUnten { get { return randAbstandOben; } set { randAbstandOben = value; } }
        public double RandAbstandOben { get { return randAbstandUnten; } set { randAbstandUnten = value; } }
        /// <summary>
        /// Reads current view-model state, computes the per-side candidates, picks one per side,
        /// returns four points and writes the picks into the editor view model. Calling it
        /// therefore changes both this object's fields and the editor view model.
        /// </summary>
        public List<Point2D> getPoints(double standardsize = 400)
        {
            // Reached through the static sharedMainWindow.mainViewModel, so the main view model
            // and its editor view model must already exist; a null there throws before anything is
            // computed.
            AnkergruppenEditorViewModel aevm = sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel;
            realXnegativ = sharedMainWindow.mainViewModel.BetonrandXneg;
            // The positive-side values are multiplied by -1. With BetonrandXpos = 200,
            // realXposetiv becomes -200, which places the right edge on the negative axis.
            realXposetiv = sharedMainWindow.mainViewModel.BetonrandXpos * (-1);
            realYnegativ = sharedMainWindow.mainViewModel.BetonrandYpos;
            realYposetiv = sharedMainWindow.mainViewModel.BetonrandYneg * (-1);

            // Differenz zwischen ankerplatte Dübel  
            
            DifferenzOben = aevm.DifferenzOben;
            DifferenzUnten = aevm.DifferenzUnten;
            DifferenzRechts = aevm.DifferenzRechts;
            DifferenzLinks = aevm.DifferenzLinks;

            //Anker Platten rand 
            realPlattenGrößeRechtsX = aevm.AnkerplattenRandX;
            realPlattenGrößeRechtsY = aevm.AnkerplattenRandY;

            // Negated plate size. Right and bottom add half of it, moving those sides towards more
            // negative values, while left and top add half the positive size.
            PalttengrößeNEgativwertX = realPlattenGrößeRechtsX * -1;
            PalttengrößeNEgativwertY = realPlattenGrößeRechtsY * -1;




            endlichLinks = sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked;
            endlichRechts = sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked;
            endlichOben = sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked;
            endlichUnten = sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked;
            alleendlich = sharedMainWindow.mainViewModel.InputViewModel.RandAlleChecked;
            // A checked box selects the Endlich value for that side. An unchecked box makes the
            // unendlich flag true, which selects the Unendlich value that also includes half the
            // plate.
            unendlichLinks = !sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked;
            unendlichRechts = !sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked;
            unendlichOben = !sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked;
            unendlichUnten = !sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked;
            unalleendlich = sharedMainWindow.mainViewModel.InputViewModel.RandAlleChecked;


            // Overwrites the edge distances with the values just read, so the RandAbstand
            // properties reflect the view model after this call.
            randAbstandLinks = realXnegativ;
            randAbstandRechts = realXposetiv;
            randAbstandOben = realYnegativ;
            randAbstandUnten = realYposetiv;


             List<Point2D> result = new List<Point2D>();
            //rechts
            RechtsUnendlich = randAbstandRechts + PalttengrößeNEgativwertX / 2 + DifferenzRechts * -1;
            RechtsEndlich = randAbstandRechts + DifferenzRechts * -1;
            RechtsInitial = randAbstandRechts;

            //links
            LinksUnendlich = randAbstandLinks + realPlattenGrößeRechtsX / 2 + DifferenzLinks;
            LinksEndlich = randAbstandLinks + DifferenzLinks;
            LinksInitial = randAbstandLinks;

            //unten 
            UntenUnendlich = randAbstandUnten + PalttengrößeNEgativwertY / 2 + DifferenzUnten;
            UntenEndlich = randAbstandUnten + DifferenzUnten;
            UntenInitial = randAbstandUnten;

            //oben
            ObenUnendlich = randAbstandOben + realPlattenGrößeRechtsY / 2 + DifferenzOben;           
            ObenEndlich = randAbstandOben + DifferenzOben;
            ObenInitial = randAbstandOben;

            // Reset to zero, but each if/else below assigns every side in both branches, so no
            // zero survives into the result.
            VariablerRandRechts = 0;
            VariablerRandLinks = 0;
            VariablerRandOben = 0;
            VariablerRandUnten = 0;

            //Vm = varaiabler rand 
            VmVariablerRandRechts = 0;
            VmVariablerRandLinks = 0;
            VmVariablerRandOben   = 0;
            VmVariablerRandUnten = 0;

        
            // Each side is decided on its own; the four checkboxes can mix Endlich and Unendlich
            // values in one outline.
            if (unendlichLinks)
            {
                VariablerRandLinks = LinksUnendlich;
                VmVariablerRandLinks = LinksUnendlich;
            }
            else
            {
                VariablerRandLinks = LinksEndlich;
                VmVariablerRandLinks = LinksEndlich;
            }

            if (unendlichRechts)
            {
                VariablerRandRechts = RechtsUnendlich;
                VmVariablerRandRechts = RechtsUnendlich;
            }
            else
            {
                VariablerRandRechts = RechtsEndlich;
                VmVariablerRandRechts = RechtsEndlich;
            }

            if (unendlichOben)
            {
                VariablerRandOben =ObenUnendlich;
                VmVariablerRandOben = ObenUnendlich;
            }
            else
            {
                VariablerRandOben = ObenEndlich;
                VmVariablerRandOben = ObenEndlich;
            }

            if (unendlichUnten)
            {
                VariablerRandUnten = UntenUnendlich;
                VmVariablerRandUnten = UntenUnendlich;
            }
            else 
            {
                VariablerRandUnten = UntenEndlich;
                VmVariablerRandUnten = UntenEndlich;
            }

            // Exactly four points, in this fixed order: (right, bottom), (chosen right, top),
            // (left, chosen top), (chosen left, chosen bottom). Callers that depend on the order
            // or count rely on this sequence.
            result.Add(new Point2D(randAbstandRechts, randAbstandUnten));
            result.Add(new Point2D(VariablerRandRechts, randAbstandOben));
            result.Add(new Point2D(randAbstandLinks, VariablerRandOben));
            result.Add(new Point2D(VariablerRandLinks, VariablerRandUnten));


            // Writes the chosen per-side values back into the editor view model as its RandAbstand
            // values, so the editor sees the same numbers used for the points.
            aevm.RandAbstandRechts = VmVariablerRandRechts;
            aevm.RandAbstandUnten = VmVariablerRandUnten;
            aevm.RandAbstandLinks = VmVariablerRandLinks ;
            aevm.RandAbstandOben = VmVariablerRandOben ;



            
            // A new list is created on every call, so callers can keep or change it without
            // affecting later calls.
            return result; 
        }

        /// <summary>
        /// Runs the same reads, formulas, selection and write-back as getPoints and returns the
        /// same four points for the same view-model state.
        /// </summary>
        public List<Point2D> GetStandardPoints(double StartSize = 600)
        {
            
            // Needs the same static main view model as getPoints and throws the same way if it is
            // not set.
            AnkergruppenEditorViewModel aevm = sharedMainWindow.mainViewModel.AnkerGruppenEditorViewModel;
            realXnegativ = sharedMainWindow.mainViewModel.BetonrandXneg ;
            realXposetiv = sharedMainWindow.mainViewModel.BetonrandXpos * (-1);
            realYnegativ = sharedMainWindow.mainViewModel.BetonrandYpos ;
            realYposetiv = sharedMainWindow.mainViewModel.BetonrandYneg * (-1);

            // Differenz zwischen ankerplatte Dübel  
            DifferenzOben = aevm.DifferenzOben;
            DifferenzUnten = aevm.DifferenzUnten;
            DifferenzRechts = aevm.DifferenzRechts;
            DifferenzLinks = aevm.DifferenzLinks;

            //Anker Platten rand 
            realPlattenGrößeRechtsX = aevm.AnkerplattenRandX;
            realPlattenGrößeRechtsY = aevm.AnkerplattenRandY;

            PalttengrößeNEgativwertX = realPlattenGrößeRechtsX * -1;
            PalttengrößeNEgativwertY = realPlattenGrößeRechtsY * -1;


            endlichLinks = sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked;
            endlichRechts = sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked;
            endlichOben = sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked;
            endlichUnten = sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked;
            alleendlich = sharedMainWindow.mainViewModel.InputViewModel.RandAlleChecked;
            unendlichLinks = !sharedMainWindow.mainViewModel.InputViewModel.RandLinksChecked;
            unendlichRechts = !sharedMainWindow.mainViewModel.InputViewModel.RandRechtsChecked;
            unendlichOben = !sharedMainWindow.mainViewModel.InputViewModel.RandObenChecked;
            unendlichUnten = !sharedMainWindow.mainViewModel.InputViewModel.RandUntenChecked;
            unalleendlich = sharedMainWindow.mainViewModel.InputViewModel.RandAlleChecked;


            // Replaces the stored edge distances, exactly as getPoints does, before any side value
            // is derived from them.
            randAbstandLinks = realXnegativ;
            randAbstandRechts = realXposetiv;
            randAbstandOben = realYnegativ;
            randAbstandUnten = realYposetiv;


            List<Point2D> result = new List<Point2D>();
            //rechts
            RechtsUnendlich = randAbstandRechts + PalttengrößeNEgativwertX / 2 + DifferenzRechts * -1;
            RechtsEndlich = randAbstandRechts + DifferenzRechts * -1;
            RechtsInitial = randAbstandRechts;

            //links
            LinksUnendlich = randAbstandLinks + realPlattenGrößeRechtsX / 2 + DifferenzLinks;
            LinksEndlich = randAbstandLinks + DifferenzLinks;
            LinksInitial = randAbstandLinks;

            //unten 
            UntenUnendlich = randAbstandUnten + PalttengrößeNEgativwertY / 2 + DifferenzUnten;
            UntenEndlich = randAbstandUnten + DifferenzUnten;
            UntenInitial = randAbstandUnten;

            //oben
            ObenUnendlich = randAbstandOben + realPlattenGrößeRechtsY / 2 + DifferenzOben;
            ObenEndlich = randAbstandOben + DifferenzOben;
            ObenInitial = randAbstandOben;

            VariablerRandRechts = 0;
            VariablerRandLinks = 0;
            VariablerRandOben = 0;
            VariablerRandUnten = 0;

            VmVariablerRandRechts = 0;
            VmVariablerRandLinks = 0;
            VmVariablerRandOben = 0;
            VmVariablerRandUnten = 0;
            // Same per-side choice as getPoints: an unchecked box takes the Unendlich value, a
            // checked box takes the Endlich value.
            if (unendlichLinks)
            {
                VariablerRandLinks = LinksUnendlich;
                VmVariablerRandLinks = LinksUnendlich;
            }
            else
            {
                VariablerRandLinks = LinksEndlich;
                VmVariablerRandLinks = LinksEndlich;
            }

            if (unendlichRechts)
            {
                VariablerRandRechts = RechtsUnendlich;
                VmVariablerRandRechts = RechtsUnendlich;
            }
            else
            {
                VariablerRandRechts = RechtsEndlich;
                VmVariablerRandRechts = RechtsEndlich;
            }

            if (unendlichOben)
            {
                VariablerRandOben = ObenUnendlich;
                VmVariablerRandOben = ObenUnendlich;
            }
            else
            {
                VariablerRandOben = ObenEndlich;
                VmVariablerRandOben = ObenEndlich;
            }

            if (unendlichUnten)
            {
                VariablerRandUnten = UntenUnendlich;
                VmVariablerRandUnten = UntenUnendlich;
            }
            else
            {
                VariablerRandUnten = UntenEndlich;
                VmVariablerRandUnten = UntenEndlich;
            }

            // Same point order as getPoints, so callers can use either method interchangeably.
            result.Add(new Point2D(randAbstandRechts, randAbstandUnten));
            result.Add(new Point2D(VariablerRandRechts, randAbstandOben));
            result.Add(new Point2D(randAbstandLinks, VariablerRandOben));
            result.Add(new Point2D(VariablerRandLinks, VariablerRandUnten));


            // Overwrites the editor view model's edge distances with the values chosen here, just
            // as getPoints does.
            aevm.RandAbstandRechts = VmVariablerRandRechts;
            aevm.RandAbstandUnten = VmVariablerRandUnten;
            aevm.RandAbstandLinks = VmVariablerRandLinks;
            aevm.RandAbstandOben = VmVariablerRandOben;

            // The returned list is newly built on each call.
            return result;
        }
    }
}
