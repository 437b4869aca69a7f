/*
 * Holds one set of design forces and moments (plain, minimum, maximum and SP variants) together
 * with user-entered tension and compression values, the chosen entries from two shared selection
 * lists and display status, and exposes them to bound WPF views through change notifications. The
 * string constructor draws the Id and default name from a static counter, which it can reseed from
 * the main view model's list. All other constructors except the copy constructor chain through it
 * before overwriting fields. Changing a plain, Min or Max force reruns VerankerungstiefeAction
 * unless printing is active, and changing the selected action entry by reference calls
 * LastfallListeAction. Data is shared through the static counter, the static
 * sharedMainWindow.mainViewModel and the AppStatics lists held by reference, so those must be set
 * up before instances are built or edited.
 */
using Newtonsoft.Json;
using SharedLib;
using SharedLib.Actions;
using SharedLib.SharedViews.CustomMessageBox;
using SharedLib.Statics;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace SharedLib.Backend
{
    /// <summary>
    /// One load case for the fastening design. Implements INotifyPropertyChanged so bound views
    /// refresh, and several setters also rerun the anchorage depth action or rebuild the load case
    /// lists, so setting properties here has side effects beyond the field.
    /// </summary>
    public class Einwirkungen : INotifyPropertyChanged
    {
        /// <summary>
        /// Art der Einwirkung, gleich der Id der gewählten Einwirkung (0 ist statisch/quasi-statisch).
        /// </summary>
        public enum EinwTyp { EQ_Seismisch = 1, FI_Brand = 2, FR_Ermuedungsrelevant = 3 }


        /// <summary>
        /// Shared counter for the next Id and default KombiName across all instances. It is static,
        /// so constructing a load case anywhere advances it for every later one.
        /// </summary>
        private static int classid;


       

        /// <summary>
        /// id is set only by constructors and read through Id. dynaId is never generated: it comes
        /// from the multi-calculation constructor, the copy constructor or the DynaId setter.
        /// </summary>
        private int id, dynaId;
        /// <summary>
        /// Plain design forces and moments. The SP variants here and below are stored without
        /// change events or recalculation. alphaSus starts at 0.5, and values passed to
        /// constructors are stored as given, because only the AlphaSus setter limits the range.
        /// </summary>
        private double nzd, vxd, vyd, mxd, myd, mzd, mxdSP, mydSP, mzdSP, alphaSus;
        /// <summary>
        /// Minimum values. Only the EN constructor and the copy constructor fill them, so every
        /// other constructor leaves them at 0.
        /// </summary>
        private double nzdMin, vxdMin, vydMin, mxdMin, mydMin, mzdMin, mxdMinSP, mydMinSP, mzdMinSP;
        /// <summary>
        /// Maximum values, filled the same way as the minimum set.
        /// </summary>
        private double nzdMax, vxdMax, vydMax, mxdMax, mydMax, mzdMax, mxdMaxSP, mydMaxSP, mzdMaxSP;
        private string kombiName;
        private bool active;
        private Aufzaehlung selectedEinwirkung;
        /// <summary>
        /// Replaced in every constructor by a shared list reference, so entries added to that list
        /// appear for every instance holding it.
        /// </summary>
        private ObservableCollection<Aufzaehlung> einwirkungenDataList = new ObservableCollection<Aufzaehlung>();
        private Aufzaehlung selectedTypEinwirkung;
        private ObservableCollection<Aufzaehlung> ankerLastDataList = new ObservableCollection<Aufzaehlung>();
        private bool zuglastVorhanden, querlastVorhanden, drucklastVorhanden;
        /// <summary>
        /// Starts at 0, but statusIcon stays null until StatusLF is first assigned, because no
        /// constructor goes through that setter.
        /// </summary>
        private int statusLF;
        private int selectedEinwirkungAnker;
        private string statusIcon;
        private string imageEinwirkung;
        private bool statusBerechnung;
        private bool isSelected;
        /// <summary>
        /// Constructors set these two as opposites, to show either the fatigue inputs or the plain
        /// inputs.
        /// </summary>
        private Visibility isFatigue, isNotFatigue;
        private string loadTypeV;
        private string loadTypeN;
        /// <summary>
        /// User tension and compression values with their positions. Unlike the force fields, they
        /// trigger no recalculation.
        /// </summary>
        private double userZuglast, userZx, userZy, userDrucklast, userDx, userDy;
        /// <summary>
        /// These three lists stay null until assigned. No constructor creates them, and the copy
        /// constructor leaves them null on the copy.
        /// </summary>
        private List<EinwirkungDuebel> dyna_LF_EinwirkungDuebel;
        private List<Einwirkungen> dyna_LF_Zug;
        private List<Einwirkungen> dyna_LF_Querzug;
        /// <summary>
        /// Result object for this instance. It is null from the string constructor and shared by
        /// reference in copies.
        /// </summary>
        private ErgebnisViewModel ergebnis;

        /// <summary>
        /// With listType "loads" and a non-empty load case list, the counter restarts at one past
        /// the highest existing Id. For example, Ids 0, 3 and 7 give Id 8 and name "9". With
        /// "statEL" it restarts at 0. When mainViewModel is null the counter simply continues from
        /// its last value.
        /// </summary>
        public Einwirkungen(string listType = "loads") // Default value is "loads"
        {
            nzd = 0; vxd = 0; vyd = 0; mxd = 0; myd = 0; mzd = 0;
            nzdMin = 0; vxdMin = 0; vydMin = 0; mxdMin = 0; mydMin = 0; mzdMin = 0;
            nzdMax = 0; vxdMax = 0; vydMax = 0; mxdMax = 0; mydMax = 0; mzdMax = 0;
            mxdSP = 0;
            mydSP = 0;
            mzdSP = 0;
            mxdMinSP = 0;
            mydMinSP = 0;
            mzdMinSP = 0;
            mxdMaxSP = 0;
            mydMaxSP = 0;
            mzdMaxSP = 0;
            // alphaSus is the only numeric field that starts non-zero.
            alphaSus = 0.5;

            // Without a main view model there is no list to scan, so Ids keep counting from the
            // static value. This allows duplicates if resetIDs was called earlier.
            if (sharedMainWindow.mainViewModel is not null)
            {
                // This reseeds the counter from the list on each "loads" construction. Instances
                // must therefore be added to the list before the next one is built. For example,
                // with a highest Id of 4, two constructions in a row without adding the first both
                // get Id 5.
                if (listType == "loads" && sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe is not null && sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count > 0)
                {
                    // Starting at 0 means a list whose only Id is 0 still yields 1, and negative
                    // Ids cannot lower the result.
                    int maxClassId = 0;
                    foreach (Einwirkungen value in sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe)
                    {
                        if (value.Id > maxClassId)
                        {
                            maxClassId = value.Id;
                        }
                    }
                    maxClassId++;
                    classid = maxClassId;
                }

                // Any listType other than "loads" or "statEL" leaves the counter untouched. Every
                // chaining constructor passes "loads".
                if (listType == "statEL")
                {
                    classid = 0;
                }
            }

            // Id takes the counter value and the name takes the value after increment, so the
            // names are one-based while the Ids are zero-based.
            this.id = classid;
            // Example: with the counter at 8, Id becomes 8, the name "9", and the counter is left
            // at 9 for the next instance.
            this.kombiName = (++classid).ToString();
            // This default is false, while the quick and multi constructors default Active to
            // true.
            this.active = false;

            // Both selections default to the first entry, so these shared lists must not be empty
            // or construction throws. The lists are shared by reference, not copied.
            einwirkungenDataList = AppStatics.EinwirkungDataList;
            // ToArray builds a full array copy only to read one element.
            this.selectedEinwirkung = einwirkungenDataList.ToArray()[0];

            ankerLastDataList = AppStatics.AnkerLastDataList;
            this.selectedTypEinwirkung = ankerLastDataList.ToArray()[0];
            // The anchor selection index starts at the first position, and no other constructor
            // changes it.
            selectedEinwirkungAnker = 0;

            zuglastVorhanden = false;
            querlastVorhanden = false;
            ergebnis = null;
            isSelected = false;
            isFatigue = Visibility.Collapsed;
            isNotFatigue = Visibility.Visible;

            this.userZuglast = 0.0;
            this.userDrucklast = 0.0;
            this.userZx = 0.0;
            this.userZy = 0.0;
            this.userDx = 0.0;
            this.userDy = 0.0;
        }

        //constructor for quick calculation
        public Einwirkungen(double nzd, double vxd, double vyd, double mxd, double myd, double mzd, double alphaSus,
            int lastart, string kombiName, bool active = true, int calcType = 0) : this("loads")
        {

            // Fields are written directly, so no change events fire and VerankerungstiefeAction
            // does not run during construction.
            this.nzd = nzd;
            this.vxd = vxd;
            this.vyd = vyd;
            this.mxd = mxd;
            this.myd = myd;
            this.mzd = mzd;
            this.alphaSus = alphaSus;
            // lastart and calcType must be valid indexes into the shared lists, or indexing the
            // array throws IndexOutOfRangeException. Assigning the field skips the list rebuild
            // that the SelectedEinwirkung setter does.
            this.selectedEinwirkung = einwirkungenDataList.ToArray()[lastart];
            // Writing the field skips the duplicate-name check and its message box. The counter
            // has already advanced in the chained constructor even though its default name is
            // replaced.
            this.kombiName = kombiName;
            this.active = active;
            this.selectedTypEinwirkung = ankerLastDataList.ToArray()[calcType];
            zuglastVorhanden = false;
            querlastVorhanden = false;
            drucklastVorhanden = false;
            // Only this constructor sets statusBerechnung to true. The others leave it false or
            // copy it.
            statusBerechnung = true;
            // These go through the property setters, but no handler can be attached during
            // construction, so the events reach nobody.
            IsFatigue = Visibility.Collapsed;
            IsNotFatigue = Visibility.Visible;
        }

        //constructor for multi calculation
        public Einwirkungen(double nzd, double vxd, double vyd, double mxd, double myd, double mzd, double alphaSus,
            int lastart, bool active = true, int calcType = 0, int dynaID = 0) : this("loads")
        {

            // Id and name remain the counter-based defaults here, and dynaId is the only
            // caller-supplied identifier.
            dynaId = dynaID;
            this.nzd = nzd;
            this.vxd = vxd;
            this.vyd = vyd;
            this.mxd = mxd;
            this.myd = myd;
            this.mzd = mzd;
            this.alphaSus = alphaSus;
            this.selectedEinwirkung = einwirkungenDataList.ToArray()[lastart];
            this.selectedTypEinwirkung = ankerLastDataList.ToArray()[calcType];
            this.active = active;
            IsFatigue = Visibility.Collapsed;
            IsNotFatigue = Visibility.Visible;
            this.userZuglast = 0.0;
            this.userZx = 0.0;
            this.userZy = 0.0;
            this.userDrucklast = 0.0;
            this.userDx = 0.0;
            this.userDy = 0.0;

        }

        //constructor for EN-Berechnung
        public Einwirkungen(double nzdMin, double vxdMin, double vydMin, double mxdMin, double mydMin, double mzdMin,
                            double nzdMax, double vxdMax, double vydMax, double mxdMax, double mydMax, double mzdMax,
                            double alphaSus,
                            int lastart, string kombiName, bool active, int calcType = 0) : this("loads")
        {

            // Only the Min and Max sets are filled, so Nzd through Mzd stay 0 for instances built
            // this way.
            this.nzdMin = nzdMin;
            this.vxdMin = vxdMin;
            this.vydMin = vydMin;
            this.mxdMin = mxdMin;
            this.mydMin = mydMin;
            this.mzdMin = mzdMin;
            this.nzdMax = nzdMax;
            this.vxdMax = vxdMax;
            this.vydMax = vydMax;
            this.mxdMax = mxdMax;
            this.mydMax = mydMax;
            this.mzdMax = mzdMax;
            this.alphaSus = alphaSus;
            this.selectedEinwirkung = einwirkungenDataList.ToArray()[lastart];
            this.selectedTypEinwirkung = ankerLastDataList.ToArray()[calcType];
            // Unlike the quick and multi constructors, active has no default here and must be
            // passed.
            this.active = active;
            // This flips the visibility pair to the fatigue layout, the opposite of the quick and
            // multi constructors.
            IsFatigue = Visibility.Visible;
            IsNotFatigue = Visibility.Collapsed;
            this.kombiName = kombiName;

            this.userZuglast = 0.0;
            this.userZx = 0.0;
            this.userZy = 0.0;
            this.userDrucklast = 0.0;
            this.userDx = 0.0;
            this.userDy = 0.0;
        }

        /// <summary>
        /// Creates an empty fatigue-layout load case. calcType must index into AnkerLastDataList.
        /// </summary>
        public Einwirkungen(int calcType) : this("loads")
        {
            // Forces stay 0 and the entry selection stays the first list entry. Only the
            // calculation type and layout differ from the string constructor.
            this.selectedTypEinwirkung = ankerLastDataList.ToArray()[calcType];
            IsFatigue = Visibility.Visible;
            IsNotFatigue = Visibility.Collapsed;
            this.userZuglast = 0.0;
            this.userZx = 0.0;
            this.userZy = 0.0;
            this.userDrucklast = 0.0;
            this.userDx = 0.0;
            this.userDy = 0.0;
        }


        //constructor for Tension Calc. Einwirkungen
        public Einwirkungen(double userZuglast, double userZx, double userZy, double userDrucklast,
            double userDx, double userDy) : this("loads")
        {
            // Only the user values are set. Forces, selections and layout keep the defaults of the
            // string constructor.
            this.userZuglast = userZuglast;
            this.userZx = userZx;
            this.userZy = userZy;
            this.userDrucklast = userDrucklast;
            this.userDx = userDx;
            this.userDy = userDy;
        }


        // Copyconstructor
        public Einwirkungen(Einwirkungen e)
        {
            // Not chaining to the string constructor leaves the static counter untouched, so the
            // copy carries the same Id as its source.
            this.id = e.Id;
            this.nzd = e.Nzd;
            this.vxd = e.Vxd;
            this.vyd = e.Vyd;
            this.mxd = e.Mxd;
            this.myd = e.Myd;
            this.mzd = e.Mzd;
            this.nzdMin = e.NzdMin;
            // The doubled semicolons are empty statements and have no effect.
            this.vxdMin = e.VxdMin; ;
            this.vydMin = e.VydMin;
            this.mxdMin = e.MxdMin;
            this.mydMin = e.MydMin; ;
            this.mzdMin = e.MzdMin;
            this.nzdMax = e.NzdMax;
            this.vxdMax = e.VxdMax; ;
            this.vydMax = e.VydMax;
            this.mxdMax = e.MxdMax;
            this.mydMax = e.MydMax;
            this.mzdMax = e.MzdMax;
            // Private fields of another instance of the same class are readable here, so this
            // takes the stored value without going through the property.
            this.alphaSus = e.alphaSus;
            this.mxdSP = e.MxdSP;
            this.mydSP = e.MydSP;
            this.mzdSP = e.MzdSP;
            this.mxdMinSP = e.MxdMinSP;
            this.mydMinSP = e.MydMinSP;
            this.mzdMinSP = e.MzdMinSP;
            this.mxdMaxSP = e.MxdMaxSP;
            this.mydMaxSP = e.MydMaxSP;
            this.mzdMaxSP = e.MzdMaxSP;
            // Both selections are passed through Aufzaehlung's constructor, so they are new
            // references. A later assignment of a list entry to SelectedEinwirkung on the copy
            // therefore always counts as a change, while the two data lists stay shared
            // references.
            this.selectedEinwirkung = new Aufzaehlung(e.SelectedEinwirkung);
            this.einwirkungenDataList = e.EinwirkungenDataList;
            this.selectedTypEinwirkung = new Aufzaehlung(e.selectedTypEinwirkung);
            this.selectedEinwirkungAnker = e.selectedEinwirkungAnker;
            this.ankerLastDataList = e.AnkerLastDataList;
            this.kombiName = e.KombiName;
            this.active = e.Active;
            this.zuglastVorhanden = e.ZuglastVorhanden;
            this.querlastVorhanden = e.QuerlastVorhanden;
            this.drucklastVorhanden = e.DrucklastVorhanden;
            this.statusLF = e.StatusLF;
            this.statusBerechnung = e.StatusBerechnung;
            // The result object is shared by reference with the source, not rebuilt.
            this.ergebnis = e.Ergebnis;
            this.statusIcon = e.StatusIcon;
            this.imageEinwirkung = e.ImageEinwirkung;
            this.isFatigue = e.isFatigue;
            this.isNotFatigue = e.isNotFatigue;
            this.dynaId = e.DynaId;
            this.userZuglast = e.UserZuglast;
            this.userZx = e.UserZx;
            this.userZy = e.UserZy;
            this.userDrucklast = e.UserDrucklast;
            this.userDx = e.UserDx;
            // isSelected, loadTypeV, loadTypeN and the three dyna lists are not copied, so the
            // copy starts unselected with those left null.
            this.userDy = e.UserDy;
        }

        /// <summary>
        /// Sets the counter back to 0. A later "loads" construction with an existing list overrides
        /// this again from the highest Id.
        /// </summary>
        public static void resetIDs()
        {
            classid = 0;
        }

        public double Nzd
        {
            get { return nzd; }
            set
            {
                // Equal values are skipped so that rebinding the same number does not trigger a
                // recalculation. The same pattern applies to every force setter below.
                if (value != this.nzd)
                {
                    // Using != on doubles treats NaN as unequal to itself, so assigning NaN always
                    // stores it and reruns the action, while 0.0 and -0.0 compare equal and are
                    // skipped.
                    this.nzd = value;
                    // The change event fires before the action, so bound views already hold the
                    // new value when the recalculation starts.
                    OnPropertyChanged("Nzd");

                    // This dereferences mainViewModel without a null check, so assigning a changed
                    // force before the main view model exists throws. During printing,
                    // recalculation is suppressed.
                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        public double Vxd
        {
            get { return vxd; }
            set
            {
                if (value != this.vxd)
                {
                    this.vxd = value;
                    OnPropertyChanged("Vxd");

                    // A new action runs per changed property, so setting all six plain forces one
                    // by one runs the recalculation six times.
                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        public double Vyd
        {
            get { return vyd; }
            set
            {
                if (value != this.vyd)
                {
                    this.vyd = value;
                    OnPropertyChanged("Vyd");

                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        public double Mxd
        {
            get { return mxd; }
            set
            {
                if (value != this.mxd)
                {
                    this.mxd = value;
                    OnPropertyChanged("Mxd");

                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        public double Myd
        {
            get { return myd; }
            set
            {
                if (value != this.myd)
                {
                    this.myd = value;
                    OnPropertyChanged("Myd");

                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        public double Mzd
        {
            get { return mzd; }
            set
            {
                if (value != this.mzd)
                {
                    this.mzd = value;
                    OnPropertyChanged("Mzd");

                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        /// <summary>
        /// The Min set follows the same pattern. Values from the EN constructor do not trigger it;
        /// only later edits through these setters do.
        /// </summary>
        public double NzdMin
        {
            get { return nzdMin; }
            set
            {
                if (value != this.nzdMin)
                {
                    this.nzdMin = value;
                    OnPropertyChanged("NzdMin");

                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        public double VxdMin
        {
            get { return vxdMin; }
            set
            {
                if (value != this.vxdMin)
                {
                    this.vxdMin = value;
                    OnPropertyChanged("VxdMin");

                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        public double VydMin
        {
            get { return vydMin; }
            set
            {
                if (value != this.vydMin)
                {
                    this.vydMin = value;
                    OnPropertyChanged("VydMin");

                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        public double MxdMin
        {
            get { return mxdMin; }
            set
            {
                if (value != this.mxdMin)
                {
                    this.mxdMin = value;
                    OnPropertyChanged("MxdMin");

                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        public double MydMin
        {
            get { return mydMin; }
            set
            {
                if (value != this.mydMin)
                {
                    this.mydMin = value;
                    OnPropertyChanged("MydMin");

                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        public double MzdMin
        {
            get { return mzdMin; }
            set
            {
                if (value != this.mzdMin)
                {
                    this.mzdMin = value;
                    OnPropertyChanged("MzdMin");

                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        /// <summary>
        /// The Max set follows the same pattern as the Min set above.
        /// </summary>
        public double NzdMax
        {
            get { return nzdMax; }
            set
            {
                if (value != this.nzdMax)
                {
                    this.nzdMax = value;
                    OnPropertyChanged("NzdMax");

                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        public double VxdMax
        {
            get { return vxdMax; }
            set
            {
                if (value != this.vxdMax)
                {
                    this.vxdMax = value;
                    OnPropertyChanged("VxdMax");

                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        public double VydMax
        {
            get { return vydMax; }
            set
            {
                if (value != this.vydMax)
                {
                    this.vydMax = value;
                    OnPropertyChanged("VydMax");

                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        public double MxdMax
        {
            get { return mxdMax; }
            set
            {
                if (value != this.mxdMax)
                {
                    this.mxdMax = value;
                    OnPropertyChanged("MxdMax");

                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        public double MydMax
        {
            get { return mydMax; }
            set
            {
                if (value != this.mydMax)
                {
                    this.mydMax = value;
                    OnPropertyChanged("MydMax");

                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        public double MzdMax
        {
            get { return mzdMax; }
            set
            {
                if (value != this.mzdMax)
                {
                    this.mzdMax = value;
                    OnPropertyChanged("MzdMax");

                    if (!sharedMainWindow.mainViewModel.DruckvorgangAktiv)
                        new VerankerungstiefeAction().Execute(null);
                }
            }
        }

        /// <summary>
        /// The status code maps to an icon: 0 and 1 give check, 5 and 20 give warning, 10 and 30
        /// give stop, and any other code gives an empty icon path.
        /// </summary>
        public int StatusLF
        {
            get { return statusLF; }
            set
            {
                // There is no equality check, so assigning the same code again still reassigns the
                // icon and raises StatusIcon and then StatusLF.
                statusLF = value;

                if (statusLF == 0)
                {
                    StatusIcon = "Images/button_check.png";
                }
                else if (statusLF == 1)
                {
                    StatusIcon = "Images/button_check.png";
                }
                else if (statusLF == 5)
                {
                    StatusIcon = "Images/button_warning.png";
                }
                else if (statusLF == 10)
                {
                    StatusIcon = "Images/button_stop.png";
                }

                else if (statusLF == 20)
                {
                    StatusIcon = "Images/button_warning.png";
                }

                else if (statusLF == 30)
                {
                    StatusIcon = "Images/button_stop.png";
                }
                else
                {
                    // An empty string here differs from the null icon an instance has before this
                    // setter first runs.
                    StatusIcon = "";
                }

                OnPropertyChanged("StatusLF");
            }
        }

        /// <summary>
        /// Rejects a name already used by another load case and shows a warning. The old name then
        /// stays and no change event is raised. The comparison uses SelectedEinwirkungen.Id, not
        /// this instance's Id, so it assumes the edited case is the selected one.
        /// </summary>
        public string KombiName
        {
            get { return kombiName; }
            set
            {
                // This needs mainViewModel, InputViewModel, the list and SelectedEinwirkungen to
                // be non-null. It scans every entry, including this instance if it is listed.
                foreach (var loadCase in sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe)
                {
                    // The string comparison is ordinal and case-sensitive, so "A" and "a" count as
                    // different names. Example: entering "2" while another listed entry is named
                    // "2" and is not the selected one shows the warning.
                    if (loadCase.KombiName == value && loadCase.Id != sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id)
                    {
                        string nachrichtInUeberpruefungString = Application.Current.FindResource("Es_ist_bereits_ein_Lastfall_mit_diesem_Namen_vorhanden!").ToString();
                        string attentionText = Application.Current.FindResource("Achtung!").ToString();
                        CustomMessageBox.Show(nachrichtInUeberpruefungString, attentionText, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                }
                // An accepted name is stored and announced even if it equals the current one.
                this.kombiName = value;
                OnPropertyChanged("KombiName");
            }
        }

        public bool Active
        {
            get { return active; }
            set
            {
                active = value;
                OnPropertyChanged("Active");
            }
        }

        /// <summary>
        /// There is no setter. Only the constructors fix the Id, and the copy constructor repeats
        /// the source's value.
        /// </summary>
        public int Id
        {
            get { return id; }
        }

        public ObservableCollection<Aufzaehlung> EinwirkungenDataList
        {
            get { return einwirkungenDataList; }
            set
            {
                // Replacing the list does not revalidate SelectedEinwirkung against the new
                // entries.
                this.einwirkungenDataList = value;
                OnPropertyChanged("EinwirkungenDataList");
            }
        }

        public Aufzaehlung SelectedEinwirkung
        {
            get { return selectedEinwirkung; }
            set
            {
                // The list rebuild runs only when the reference changes. An equal but different
                // instance still counts as a change. Id 3 routes to the dyna load case setup. The
                // value must not be null, because its Id is read.
                Aufzaehlung temp = this.selectedEinwirkung;
                selectedEinwirkung = value;

                if (!ReferenceEquals(temp, this.selectedEinwirkung))
                {
                    if (selectedEinwirkung.Id == 3)
                    {
                        // Both branches are static calls that receive no reference to this
                        // instance.
                        LastfallListeAction.setDynaEinwirkungen();
                    }
                    else
                    {
                        LastfallListeAction.setEinwirkungen();
                    }

                }

                // Button state and the change event are refreshed even when the same instance is
                // assigned again.
                LastfallListeAction.setEinwirkButtons();
                // The event fires after the static calls have returned.
                OnPropertyChanged("SelectedEinwirkung");
            }
        }


        public ObservableCollection<Aufzaehlung> AnkerLastDataList
        {
            get { return ankerLastDataList; }
            set
            {
                this.ankerLastDataList = value;
                OnPropertyChanged("AnkerLastDataList");
            }
        }

        public Aufzaehlung SelectedTypEinwirkung
        {
            get { return selectedTypEinwirkung; }
            set
            {
                // Unlike SelectedEinwirkung, this setter has no side effects beyond the event and
                // does not read the value, so null is stored as given.
                this.selectedTypEinwirkung = value;
                OnPropertyChanged("SelectedTypEinwirkung");
            }
        }

        /// <summary>
        /// The plain flag and SP setters raise no change event, so bound views will not update from
        /// them.
        /// </summary>
        public bool ZuglastVorhanden
        {
            get { return zuglastVorhanden; }
            set
            {
                this.zuglastVorhanden = value;
            }
        }

        public bool QuerlastVorhanden
        {
            get { return querlastVorhanden; }
            set
            {
                this.querlastVorhanden = value;
            }
        }

        public double MxdSP
        {
            get { return this.mxdSP; }
            set
            {
                this.mxdSP = value;
            }
        }

        public double MydSP
        {
            get { return this.mydSP; }
            set
            {
                this.mydSP = value;
            }
        }

        public double MzdSP
        {
            get { return this.mzdSP; }
            set
            {
                this.mzdSP = value;
            }
        }

        public bool DrucklastVorhanden
        {
            get { return drucklastVorhanden; }
            set
            {
                this.drucklastVorhanden = value;
            }
        }

        public double AlphaSus
        {
            get { return alphaSus; }
            // Example: 0.3 becomes 0.5, 0.7 stays, and 1.4 becomes 1. Math.Min and Math.Max return
            // NaN for NaN input, so NaN is stored unchanged. No change event is raised.
            set
            {
                // Ensure alpha is between 0.5 and 1 inclusive
                alphaSus = Math.Max(0.5, Math.Min(value, 1));
            }
        }

        /// <summary>
        /// The result view model is excluded from JSON, so it is null after deserialization.
        /// </summary>
        [JsonIgnore]
        public ErgebnisViewModel Ergebnis
        {
            get { return ergebnis; }
            set
            {
                // Assigning the same result object again raises no event.
                if (ergebnis != value)
                {
                    ergebnis = value;
                    OnPropertyChanged("Ergebnis");
                }
            }
        }

        public bool StatusBerechnung
        {
            get { return statusBerechnung; }
            set
            {
                // Stored without a change event.
                this.statusBerechnung = value;
            }
        }

        public string StatusIcon
        {
            get { return statusIcon; }
            set
            {
                // There is no equality check. StatusLF calls this setter, so each status
                // assignment also raises this event.
                this.statusIcon = value;
                OnPropertyChanged("StatusIcon");
            }
        }

        public string ImageEinwirkung
        {
            get { return imageEinwirkung; }
            set
            {
                // Stored without a change event. Only the copy constructor and this setter write
                // it.
                this.imageEinwirkung = value;
            }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                this.isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public double UserZuglast
        {
            get { return userZuglast; }
            set
            {
                // Like the other user-value setters, this has no equality check and no
                // recalculation, and raises its event on every assignment.
                userZuglast = value;
                OnPropertyChanged("UserZuglast");
            }
        }
        public double UserZx
        {
            get { return userZx; }
            set
            {
                userZx = value;
                OnPropertyChanged("UserZx");
            }
        }
        public double UserZy
        {
            get { return userZy; }
            set
            {
                userZy = value;
                OnPropertyChanged("UserZy");
            }
        }

        public double UserDrucklast
        {
            get { return userDrucklast; }
            set
            {
                userDrucklast = value;
                OnPropertyChanged("UserDrucklast");
            }
        }
        public double UserDx
        {
            get { return userDx; }
            set
            {
                userDx = value;
                OnPropertyChanged("UserDx");
            }
        }
        public double UserDy
        {
            get { return userDy; }
            set
            {
                userDy = value;
                OnPropertyChanged("UserDy");
            }
        }

        public Visibility IsFatigue
        {
            get => isFatigue;
            set
            {
                // The two visibility setters are independent, so only the constructors keep them
                // opposite. A caller changing one must also set the other.
                isFatigue = value;
                OnPropertyChanged("IsFatigue");
            }
        }
        public Visibility IsNotFatigue
        {
            get => isNotFatigue;
            set
            {
                isNotFatigue = value;
                OnPropertyChanged("IsNotFatigue");
            }
        }

        public double MxdMinSP
        {
            get { return this.mxdMinSP; }
            set
            {
                // The Min and Max SP values are plain storage like MxdSP, with no event.
                this.mxdMinSP = value;
            }
        }

        public double MydMinSP
        {
            get { return this.mydMinSP; }
            set
            {
                this.mydMinSP = value;
            }
        }

        public double MzdMinSP
        {
            get { return this.mzdMinSP; }
            set
            {
                this.mzdMinSP = value;
            }
        }

        public double MxdMaxSP
        {
            get { return this.mxdMaxSP; }
            set
            {
                this.mxdMaxSP = value;
            }
        }

        public double MydMaxSP
        {
            get { return this.mydMaxSP; }
            set
            {
                this.mydMaxSP = value;
            }
        }

        public double MzdMaxSP
        {
            get { return this.mzdMaxSP; }
            set
            {
                this.mzdMaxSP = value;
            }
        }

        public int SelectedEinwirkungAnker
        {
            get => selectedEinwirkungAnker;
            // Plain storage, not tied to SelectedEinwirkung or either data list.
            set => selectedEinwirkungAnker = value;
        }

        public string LoadTypeV
        {
            get => loadTypeV;
            // Both load-type strings are null until assigned here, and the copy constructor does
            // not carry them over.
            set => loadTypeV = value;
        }

        public string LoadTypeN
        {
            get => loadTypeN;
            set => loadTypeN = value;
        }

        public List<EinwirkungDuebel> Dyna_LF_EinwirkungDuebel
        {
            get => dyna_LF_EinwirkungDuebel;
            // Assigning shares the given list reference, so later changes to that list are seen
            // through this instance.
            set => dyna_LF_EinwirkungDuebel = value;
        }

        public List<Einwirkungen> Dyna_LF_Zug
        {
            get => dyna_LF_Zug;
            set => dyna_LF_Zug = value;
        }

        public List<Einwirkungen> Dyna_LF_Querzug
        {
            get => dyna_LF_Querzug;
            set => dyna_LF_Querzug = value;
        }

        public int DynaId
        {
            get => dynaId;
            // The plain setter lets callers change dynaId after construction without any event.
            set => dynaId = value;
        }

        /// <summary>
        /// Stays null until a view or other code subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills the name only when it is omitted, and every caller here passes an
        /// explicit string.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call skips raising when nothing is subscribed and reads the
            // handler field only once.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
