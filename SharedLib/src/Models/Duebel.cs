/*
 * Duebel is a 3D visual for one anchor that also holds that anchor's actions per load case. The
 * constructors and OnEinwirkungenListeCollectionChanged keep Lf_einwirkungenDuebel at one
 * Lastfaelle per Einwirkungen, matched by Id. GetEinwirkungDuebelByLF reads entries from that list
 * for the Selected properties. A change of the NeuZeichnen dependency property redraws the
 * cylinder through zeichneDuebel and zeichneBauteil, then sets its height with
 * duebellaengeAendern; a binding passes the same flag on to the Ringspalt child. Most members read
 * global state from sharedMainWindow.mainViewModel, and if it is null the constructor returns
 * early, leaving lists, ringspalt and loch null.
 */
using SharedLib.Backend;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System;
using System.Windows.Data;
using System.Windows.Media;
using SharedLib;
using System.Runtime.CompilerServices;

namespace SharedLib.Models
{
    public class Duebel : ModelVisual3D, INotifyPropertyChanged
    {
        private double randLinks;
        private double randRechts;
        private double randOben;
        private double randUnten;

        /// <summary>
        /// These lists are created empty by the constructor, and the copy constructor copies them
        /// element by element, so a copy never shares them with its source.
        /// </summary>
        private List<double> achsabstaende;
        private List<double> reqAchsRandoben;
        private List<double> reqAchsRandunten;
        private List<double> reqAchsRandlinks;
        private List<double> reqAchsRandrechts;

        private List<string> text_achs_sx;
        private List<string> text_achs_sy;

        private Loch loch;

        /// <summary>
        /// The constructor replaces this initializer with a fresh collection. The copy constructor
        /// instead assigns its source's instance, so copies share it.
        /// </summary>
        private ObservableCollection<EinwirkungDuebel> einwirkungenDuebel = new ObservableCollection<EinwirkungDuebel>();

        private EinwirkungDuebel selectedEinwirkungDuebel;
        private EinwirkungDuebel selectedEinwirkungDuebelStat;
        /// <summary>
        /// Holds one Lastfaelle per load case, matched to Einwirkungen by Id. It is the only source
        /// GetEinwirkungDuebelByLF searches.
        /// </summary>
        private ObservableCollection<Lastfaelle> lf_einwirkungenDuebel = new ObservableCollection<Lastfaelle>();


        static Random zufall = new Random();

        private EinwirkungDuebel einwirkungDuebelByID;

        /// <summary>
        /// Added as the last child by zeichneDuebel. Its NeuZeichnen is bound one-way to this
        /// dowel's NeuZeichnen in the constructor.
        /// </summary>
        private Ringspalt ringspalt;

        /// <summary>
        /// X and Z hold the plan position and Y holds the negative SelectedHef. Because Point3D is
        /// a struct stored in a field, ankerPositionBerechnen can set its members in place, without
        /// raising PropertyChanged.
        /// </summary>
        private Point3D myPosition;
        private int id;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Moves the CollectionChanged handler from the old collection to the new one, so only the
        /// currently assigned EinwirkungenListe drives Lf_einwirkungenDuebel. WPF does not call
        /// this for the metadata default, so the default collection is never subscribed.
        /// </summary>
        private static void OnEinwirkungenListeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = (Duebel)d;

            if (e.OldValue is INotifyCollectionChanged oldList)
            {                
                oldList.CollectionChanged -= view.OnEinwirkungenListeCollectionChanged;
            }

            if (e.NewValue is INotifyCollectionChanged newList)
            {
                newList.CollectionChanged += view.OnEinwirkungenListeCollectionChanged;
            }            
        }

        /// <summary>
        /// WPF calls OnNeuZeichnenChanged only when the value actually changes. Setting the same
        /// value again therefore triggers no redraw.
        /// </summary>
        public static readonly DependencyProperty NeuZeichnenProperty
            = DependencyProperty.Register("NeuZeichnen", typeof(bool), typeof(Duebel), new PropertyMetadata(true, OnNeuZeichnenChanged));

        /// <summary>
        /// The default Einwirkungen("loads") and the default collection below are single instances
        /// held in metadata, shared by every Duebel that never gets its own value assigned.
        /// </summary>
        public static readonly DependencyProperty SelectedEinwirkungenProperty
            = DependencyProperty.Register("SelectedEinwirkungen", typeof(Einwirkungen), typeof(Duebel),
                new PropertyMetadata(new Einwirkungen("loads"), OnSelectedEinwirkungenChanged));

        public static readonly DependencyProperty EinwirkungenListeProperty 
            = DependencyProperty.Register("EinwirkungenListe", typeof(ObservableCollection<Einwirkungen>), typeof(Duebel), 
                new PropertyMetadata(new ObservableCollection<Einwirkungen>(), OnEinwirkungenListeChanged));

        public Duebel(int id = 0)
        {
            // Without the main view model nothing can be initialised. The early return leaves id
            // at 0 and every list, ringspalt and loch null.
            if (sharedMainWindow.mainViewModel == null)
            {
                return;
            }


            this.id = id;



            // In the designer, id is already set but all other state stays null, as in the return
            // above.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            this.randLinks = 0.0;
            this.randRechts = 0.0;
            this.RandOben = 0.0;
            this.RandUnten = 0.0;
            this.achsabstaende = new List<double>();

            this.reqAchsRandrechts = new List<double>();
            this.reqAchsRandoben = new List<double>();
            this.reqAchsRandlinks = new List<double>();
            this.reqAchsRandunten = new List<double>();

            this.text_achs_sx = new List<string>();
            this.text_achs_sy = new List<string>();

            this.ringspalt = new Ringspalt(id);
            this.loch = new Loch(new LochDim(1, 1, true), new LochDim(1, 1, true), null, 0, 0, 0, 0);


            this.einwirkungenDuebel = new ObservableCollection<EinwirkungDuebel>();
            this.lf_einwirkungenDuebel = new ObservableCollection<Lastfaelle>();


            // Builds one Lastfaelle per load case currently in the input view model, with the same
            // Id, so later lookups by the selected case's Id find it.
            if (sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe != null && sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count > 0)
            {
                foreach (Einwirkungen lastfall in sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe)
                {

                    this.lf_einwirkungenDuebel.Add(new Lastfaelle());
                    this.lf_einwirkungenDuebel.Last().Id = lastfall.Id;


                    // For a load case whose type has Id 1, values are taken from the existing
                    // dowel at index id in DuebelListe, so this applies only when such a dowel
                    // already exists.
                    if (lastfall.SelectedTypEinwirkung.Id == 1 && sharedMainWindow.mainViewModel.DuebelListe.Count > id)
                    {
                        // The resultant is the 3D vector length of the existing entry's Nzd, Vxd
                        // and Vyd. For example, Nzd 3, Vxd 0 and Vyd 4 give sqrt(9+0+16) = 5.
                        double vResd = Math.Sqrt(Math.Pow(sharedMainWindow.mainViewModel.DuebelListe[id].GetEinwirkungDuebelByLF(lastfall.Id, 0).Nzd, 2)
                            + Math.Pow(sharedMainWindow.mainViewModel.DuebelListe[id].GetEinwirkungDuebelByLF(lastfall.Id, 0).Vxd, 2)
                            + Math.Pow(sharedMainWindow.mainViewModel.DuebelListe[id].GetEinwirkungDuebelByLF(lastfall.Id, 0).Vyd, 2));

                        this.lf_einwirkungenDuebel.Last().Lastfall.Add(new EinwirkungDuebel(0, sharedMainWindow.mainViewModel.DuebelListe[id].GetEinwirkungDuebelByLF(lastfall.Id, 0).Nzd,
                           sharedMainWindow.mainViewModel.DuebelListe[id].GetEinwirkungDuebelByLF(lastfall.Id, 0).Vxd,
                           sharedMainWindow.mainViewModel.DuebelListe[id].GetEinwirkungDuebelByLF(lastfall.Id, 0).Vyd,
                           sharedMainWindow.mainViewModel.DuebelListe[id].GetEinwirkungDuebelByLF(lastfall.Id, 0).Vresd, vResd));

                        // A zeroed second entry, built with leading 1, follows the copied one.
                        // OnSelectedEinwirkungenChanged reads it as Lastfall[1].
                        this.lf_einwirkungenDuebel.Last().Lastfall.Add(new EinwirkungDuebel(1, 0, 0, 0, 0, 0));
                    }
                    else if (sharedMainWindow.mainViewModel.InputViewModel.ElastAPChecked && lastfall.SelectedEinwirkung.Id < 2)
                    {
                        // With ElastAPChecked and a SelectedEinwirkung Id below 2, the case gets
                        // two zeroed entries, built with leading 0 and 1.
                        this.lf_einwirkungenDuebel.Last().Lastfall.Add(new EinwirkungDuebel(0, 0, 0, 0, 0, 0));
                        this.lf_einwirkungenDuebel.Last().Lastfall.Add(new EinwirkungDuebel(1, 0, 0, 0, 0, 0));
                    }
                    else
                    {
                        // Every other case gets a single zeroed entry, so Lastfall[0] always
                        // exists for cases built here.
                        this.lf_einwirkungenDuebel.Last().Lastfall.Add(new EinwirkungDuebel(0, 0, 0, 0, 0, 0));
                    }
                }
            }

            // The first dowel with no load cases still gets one default case with Id 0 and a zero
            // entry, and that entry is selected.
            if (id == 0 && sharedMainWindow.mainViewModel.InputViewModel.EinwirkungenListe.Count == 0)
            {
                this.Lf_einwirkungenDuebel.Add(new Lastfaelle());
                this.Lf_einwirkungenDuebel.Last().Id = 0;
                this.lf_einwirkungenDuebel.Last().Lastfall.Add(new EinwirkungDuebel(0, 0, 0, 0, 0, 0));

                this.SelectedEinwirkungDuebel = Lf_einwirkungenDuebel[0].Lastfall[0];
            }



            // The one-way binding makes the Ringspalt redraw whenever this dowel's NeuZeichnen
            // changes, without this class calling it directly.
            var binding = new Binding("NeuZeichnen")
            {
                Source = this,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Mode = BindingMode.OneWay
            };

            BindingOperations.SetBinding(ringspalt, Ringspalt.NeuZeichnenProperty, binding);

        }

        /// <summary>
        /// The copy constructor copies value fields and list contents one by one, and builds new
        /// Ringspalt and Loch objects from the source's. It assigns the EinwirkungenDuebel and
        /// Lf_einwirkungenDuebel references directly, so both dowels see the same load case data.
        /// Unlike the main constructor, it binds no NeuZeichnen to the new ringspalt.
        /// </summary>
        public Duebel(Duebel copy)
        {
            this.id = copy.id;

            this.myPosition = copy.myPosition;

            this.randLinks = copy.randLinks;
            this.randRechts = copy.randRechts;
            this.randOben = copy.randOben;
            this.randUnten = copy.randUnten;

            this.achsabstaende = new List<double>();
            if (copy.achsabstaende != null)
            {
                foreach (double achsabstand in copy.achsabstaende)
                {
                    this.achsabstaende.Add(achsabstand);
                }
            }

            this.reqAchsRandoben = new List<double>();
            if (copy.reqAchsRandoben != null)
            {
                foreach (double achsabstand in copy.reqAchsRandoben)
                {
                    this.reqAchsRandoben.Add(achsabstand);
                }
            }

            this.reqAchsRandunten = new List<double>();
            if (copy.reqAchsRandunten != null)
            {
                foreach (double achsabstand in copy.reqAchsRandunten)
                {
                    this.reqAchsRandunten.Add(achsabstand);
                }
            }

            this.reqAchsRandlinks = new List<double>();
            if (copy.reqAchsRandlinks != null)
            {
                foreach (double achsabstand in copy.reqAchsRandlinks)
                {
                    this.reqAchsRandlinks.Add(achsabstand);
                }
            }

            this.reqAchsRandrechts = new List<double>();
            if (copy.reqAchsRandrechts != null)
            {
                foreach (double achsabstand in copy.reqAchsRandrechts)
                {
                    this.reqAchsRandrechts.Add(achsabstand);
                }
            }

            this.text_achs_sx = new List<string>();
            if (copy.text_achs_sx != null)
            {
                foreach (string text in copy.text_achs_sx)
                {
                    this.text_achs_sx.Add(text);
                }
            }

            this.text_achs_sy = new List<string>();
            if (copy.text_achs_sy != null)
            {
                foreach (string text in copy.text_achs_sy)
                {
                    this.text_achs_sy.Add(text);
                }
            }
            this.ringspalt = new Ringspalt(copy.ringspalt);
            this.loch = new Loch(copy.loch);

            this.EinwirkungenDuebel = copy.EinwirkungenDuebel;

            this.SelectedEinwirkungDuebel = copy.SelectedEinwirkungDuebel;

            this.Lf_einwirkungenDuebel = copy.Lf_einwirkungenDuebel;

            // Re-runs the selection callback by hand so the Selected entries follow the view
            // model's currently selected load case. The empty event args are not read by that
            // callback.
            OnSelectedEinwirkungenChanged(this, new DependencyPropertyChangedEventArgs());
        }

        public int Id
        {
            get { return id; }
            set
            {
                id = value;
            }
        }
        /// <summary>
        /// The displayed number is id plus one, so dowel id 0 is labelled "1" by zeichneDuebel.
        /// </summary>
        public int DuebelNummer
        {
            get { return id + 1; }
        }

        public Point3D MyPosition
        {
            get { return myPosition; }
            set
            {
                myPosition = value;
                OnPropertyChanged("MyPosition");
            }
        }

        public EinwirkungDuebel EinwirkungDuebelByID
        {
            get { return einwirkungDuebelByID; }
            set
            {
                einwirkungDuebelByID = value;
                OnPropertyChanged("EinwirkungDuebelByID");
            }
        }


        /// <summary>
        /// The getter ignores the stored field and looks up entry 0 of the load case whose Id
        /// matches the view model's SelectedEinwirkungen. The setter therefore mainly raises
        /// PropertyChanged, which makes bindings read that lookup again. The getter returns null if
        /// no matching case or entry exists.
        /// </summary>
        public EinwirkungDuebel SelectedEinwirkungDuebel
        {
            get
            {
                return GetEinwirkungDuebelByLF(sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id, 0);
            }
            set
            {
                selectedEinwirkungDuebel = value;
                OnPropertyChanged("SelectedEinwirkungDuebel");
            }
        }

        /// <summary>
        /// Works like SelectedEinwirkungDuebel but looks up the entry with lf 1, which exists only
        /// for cases built with two entries.
        /// </summary>
        public EinwirkungDuebel SelectedEinwirkungDuebelStat
        {
            get
            {                

                return GetEinwirkungDuebelByLF(sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id, 1);
            }
            set
            {
                selectedEinwirkungDuebelStat = value;
                OnPropertyChanged("SelectedEinwirkungDuebelStat");
            }
        }

        /// <summary>
        /// Despite being the SelectedEinwirkungen callback, this reads the view model's
        /// SelectedEinwirkungen, not this object's property. It finds the first Lastfaelle with
        /// that Id and assigns Lastfall[0], plus Lastfall[1] when ElastAPChecked, mainly so both
        /// PropertyChanged events fire.
        /// </summary>
        private static void OnSelectedEinwirkungenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = (Duebel)d;

            if (view.Lf_einwirkungenDuebel != null && sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen != null 
                && view.Lf_einwirkungenDuebel.Count > 0)
            {
                for (int i=0; i<view.Lf_einwirkungenDuebel.Count;i++)
                {
                    if (view.Lf_einwirkungenDuebel[i].Id == sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Id)
                    {
                        if (view.Lf_einwirkungenDuebel[i].Lastfall.Count > 0)
                        {
                            view.SelectedEinwirkungDuebel = view.Lf_einwirkungenDuebel[i].Lastfall[0];

                            if (sharedMainWindow.mainViewModel.InputViewModel.ElastAPChecked && view.Lf_einwirkungenDuebel[i].Lastfall.Count > 1)
                                view.SelectedEinwirkungDuebelStat = view.Lf_einwirkungenDuebel[i].Lastfall[1];
                        }
                        // Ids are treated as unique, so the search stops at the first match even
                        // when that case has no entries.
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Redraws only while the view model's ZeichenPause is false. The order matters:
        /// zeichneDuebel rebuilds Children, and then duebellaengeAendern adjusts the height of the
        /// rebuilt faces.
        /// </summary>
        private static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = (Duebel)d;

            if (sharedMainWindow.mainViewModel.ZeichenPause == false)
            {
                view.zeichneDuebel();
                view.duebellaengeAendern();
            }
        }

        /// <summary>
        /// The sender is the ObservableCollection of Einwirkungen that OnEinwirkungenListeChanged
        /// subscribed to. Each action is mirrored onto lf_einwirkungenDuebel by Id.
        /// </summary>
        public void OnEinwirkungenListeCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var view = (ObservableCollection<Einwirkungen>)sender;

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                //ein neuer Lastfall kommt hinzu

                this.lf_einwirkungenDuebel.Add(new Lastfaelle());
                // Takes the Id from the last element of the sender, so this assumes the new load
                // case was appended at the end.
                this.lf_einwirkungenDuebel.Last().Id = view.Last().Id;

                // A new case starts with one default EinwirkungDuebel, not the zeroed pair the
                // constructor may create.
                this.lf_einwirkungenDuebel.Last().Lastfall.Add(new EinwirkungDuebel());                

            }
            else if (e.Action == NotifyCollectionChangedAction.Replace)
            {
                // On replace, a case already present keeps its entries; any other case is built
                // with a single default entry.
                List<Lastfaelle> bisherige = this.lf_einwirkungenDuebel.ToList();
                // The list is rebuilt in the order of EinwirkungenListe, so after a replace the
                // cases follow the input order again.
                this.lf_einwirkungenDuebel.Clear();
                foreach(Einwirkungen einwirkung in EinwirkungenListe)
                {
                    Lastfaelle vorhanden = bisherige.FirstOrDefault(l => l.Id == einwirkung.Id);
                    if (vorhanden != null)
                    {
                        this.lf_einwirkungenDuebel.Add(vorhanden);
                        continue;
                    }
                    this.lf_einwirkungenDuebel.Add(new Lastfaelle());
                    this.lf_einwirkungenDuebel.Last().Id = einwirkung.Id;

                    this.lf_einwirkungenDuebel.Last().Lastfall.Add(new EinwirkungDuebel());
                }                
            }
            else if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // On Reset every case is dropped. Cases that remain in the source after the reset
                // are not rebuilt here.
                this.lf_einwirkungenDuebel.Clear();
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // When the source is now empty, all per-case data is cleared regardless of how
                // many items were removed.
                if (view.Count == 0)
                {
                    this.lf_einwirkungenDuebel.Clear();
                }
                else if (e.OldItems.Count == 1)
                {
                    // With one removed item, only the first Lastfaelle with its Id is removed.
                    Einwirkungen einwFalsch = (Einwirkungen)e.OldItems[0];
                    for (int i = 0; i < this.lf_einwirkungenDuebel.Count; i++)
                    {
                        if (einwFalsch.Id == this.lf_einwirkungenDuebel[i].Id)
                        {
                            this.lf_einwirkungenDuebel.RemoveAt(i);
                            break;
                        }
                    }
                }
                else
                {
                    // With several removed items, this finds the first Lastfaelle whose Id is no
                    // longer in the sender and removes only that one. For example, with cases 0,
                    // 1, 2 and a source now holding 0 and 2, case 1 is removed and the loop stops.
                    for (int i = 0; i < this.lf_einwirkungenDuebel.Count; i++)
                    {
                        bool test = false;
                        foreach (Einwirkungen einw in view)
                        {
                            if (this.lf_einwirkungenDuebel[i].Id == einw.Id)
                            {
                                test = true;
                                break;
                            }
                        }
                        if (test == false)
                        {
                            this.lf_einwirkungenDuebel.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
        }

        public ObservableCollection<Einwirkungen> EinwirkungenListe
        {
            get
            {
                return (ObservableCollection<Einwirkungen>)GetValue(EinwirkungenListeProperty);
            }
            set
            {
                SetValue(EinwirkungenListeProperty, value);
            }
        }

        /// <summary>
        /// Searches EinwirkungenDuebel, not the per-case lists. As a side effect it assigns
        /// SelectedEinwirkungDuebel, which raises PropertyChanged. Returns null when the collection
        /// is null or no entry has that Id.
        /// </summary>
        public EinwirkungDuebel GetEinwirkungDuebelByID(int id)
        {
            if (EinwirkungenDuebel != null)
            {
                foreach (EinwirkungDuebel einDuebel in EinwirkungenDuebel)
                {
                    if (einDuebel.Id == id)
                    {
                        SelectedEinwirkungDuebel = einDuebel;
                        return einDuebel;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Searches the cases with Id equal to id and returns the first entry whose own Id equals
        /// lf. For example, lf 1 finds the second entry of a two-entry case. Returns null when
        /// nothing matches.
        /// </summary>
        public EinwirkungDuebel GetEinwirkungDuebelByLF(int id, int lf = 0)
        {            
            if (Lf_einwirkungenDuebel != null && Lf_einwirkungenDuebel.Count() > 0)
            {
                foreach (Lastfaelle lfall in Lf_einwirkungenDuebel)
                {
                    if (lfall.Id == id)
                    {
                        foreach (EinwirkungDuebel einDu in lfall.Lastfall)
                        {
                            if (einDu.Id == lf)
                            {
                                return einDu;
                            }
                        }
                    }
                }
            }           

            return null;
        }

        public Einwirkungen SelectedEinwirkungen
        {
            get
            {
                return (Einwirkungen)GetValue(SelectedEinwirkungenProperty);
            }
            set
            {
                SetValue(SelectedEinwirkungenProperty, value);
            }
        }
        public ObservableCollection<EinwirkungDuebel> EinwirkungenDuebel
        {
            get { return einwirkungenDuebel; }
            set
            {
                einwirkungenDuebel = value;
                OnPropertyChanged("EinwirkungenDuebel");
            }
        }

        /// <summary>
        /// Maps plan coordinates to 3D: posY goes to Z and height goes to Y. For example,
        /// SelectedHef 80 gives Y = -80. Nothing moves until ankerPositionAendern is called.
        /// </summary>
        public void ankerPositionBerechnen(double posX, double posY)
        {
            myPosition.X = posX;
            myPosition.Z = posY;
            myPosition.Y = sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef * (-1);
        }

        /// <summary>
        /// Replaces the whole Transform with a single translation to the stored X and Z. The Y
        /// offset is read again from the current SelectedHef, not from myPosition.Y. The Ringspalt
        /// is then told the same plan position.
        /// </summary>
        public void ankerPositionAendern()
        {
            if (sharedMainWindow.mainViewModel == null)
            {
                return;
            }
            Transform3DGroup myTransformGroup = new Transform3DGroup();
            TranslateTransform3D myTranslateTransform = new TranslateTransform3D();
            myTranslateTransform.OffsetX = this.myPosition.X;
            myTranslateTransform.OffsetZ = this.myPosition.Z;
            myTranslateTransform.OffsetY = sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef * (-1);
            myTransformGroup.Children.Add(myTranslateTransform);
            this.Transform = myTransformGroup;
            ringspalt.ringspaltSichtbar(myPosition.X, myPosition.Z);
        }


        /// <summary>
        /// Uses the same height sum as zeichneDuebel's yhoeheEnd. For example, SelectedHef 80,
        /// DimtText 10, AbstandEText 5 and Av_Mutterhoehe 8 give 80+10+5+8+5 = 108. After the -80
        /// translation, the dowel spans -80 to 28.
        /// </summary>
        public void duebellaengeAendern()
        {
            zeichneNeueHoehe(sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef
                                 + sharedMainWindow.mainViewModel.InputViewModel.DimtText 
                                 + sharedMainWindow.mainViewModel.InputViewModel.AbstandEText
                                 + sharedMainWindow.mainViewModel.SelectedAnchor.Av_Mutterhoehe
                                 + 5);
        }

        /// <summary>
        /// Only Square3D and Polygon3D children are resized through setYValuesBeton. The Textfeld
        /// label and the Ringspalt child are left unchanged.
        /// </summary>
        public void zeichneNeueHoehe(double neueHoehe)
        {
            foreach (var element in Children)
            {
                Square3D quad = element as Square3D;
                if (quad != null)
                {                    
                    quad.setYValuesBeton(neueHoehe);
                }
                else
                {
                    Polygon3D polyg = element as Polygon3D;
                    if (polyg != null)
                    {
                        polyg.setYValuesBeton(neueHoehe);
                    }
                }
            }
        }

        /// <summary>
        /// Returns sectorAnzahl points on a circle of the given diameter. The negative step makes
        /// them run clockwise, and each point is stored as (sin part, cos part). For diameter 20
        /// and 50 sectors, the step is -7.2 degrees, point 0 is (0, 10) and point 1 is about
        /// (-1.25, 9.92).
        /// </summary>
        private static List<Point2D> createCircle(double durchmesser, double sectorAnzahl)
        {
            List<Point2D> punkte = new List<Point2D>();

            double py, px;
            double sectorSize = -360 / sectorAnzahl;
            double radius = durchmesser / 2;

            for (int i = 0; i < sectorAnzahl; i++)
            {
                px = radius * Math.Cos((double)(Math.PI / 180) * sectorSize * i);
                py = radius * Math.Sin((double)(Math.PI / 180) * sectorSize * i);

                punkte.Add(new Point2D(py, px));
            }


            return punkte;
        }


        public bool NeuZeichnen
        {
            get { return (bool)GetValue(NeuZeichnenProperty); }
            set { SetValue(NeuZeichnenProperty, value); }
        }

        public Ringspalt Ringspalt
        {
            get => ringspalt;
            set
            {
                ringspalt = value;
            }
        }

        public List<double> Achsabstaende
        {
            get => achsabstaende;
            set => achsabstaende = value;
        }

        public List<double> ReqAchsRandoben
        {
            get => reqAchsRandoben;
            set => reqAchsRandoben = value;
        }

        public List<double> ReqAchsRandunten
        {
            get => reqAchsRandunten;
            set => reqAchsRandunten = value;
        }

        public List<double> ReqAchsRandlinks
        {
            get => reqAchsRandlinks;
            set => reqAchsRandlinks = value;
        }

        public List<double> ReqAchsRandrechts
        {
            get => reqAchsRandrechts;
            set => reqAchsRandrechts = value;
        }

        public List<string> Text_Achs_sx
        {
            get => text_achs_sx;
            set => text_achs_sx = value;
        }

        public List<string> Text_Achs_sy
        {
            get => text_achs_sy;
            set => text_achs_sy = value;
        }

        public double RandLinks 
        { 
            get => randLinks; 
            set => randLinks = value; 
        }
        public double RandRechts 
        { 
            get => randRechts; 
            set => randRechts = value; 
        }
        public double RandOben 
        { 
            get => randOben; 
            set => randOben = value; 
        }
        public double RandUnten 
        { 
            get => randUnten; 
            set => randUnten = value; 
        }

        public Loch Loch 
        { 
            get => loch; 
            set => loch = value; 
        }

        public ObservableCollection<Lastfaelle> Lf_einwirkungenDuebel 
        { 
            get => lf_einwirkungenDuebel; 
            set => lf_einwirkungenDuebel = value; 
        }

        private Model3DGroup setSzene()
        {
            return new Model3DGroup();
        }

        /// <summary>
        /// Builds a prism between heights yhoeheStart and yhoeheEnd. Each pair of consecutive
        /// points gives one side Square3D, and the last point wraps back to the first. Two
        /// Polygon3D caps start at the centre (0, y, 0), follow the outline and repeat the first
        /// point. The outline's X and Y become 3D X and Z.
        /// </summary>
        private void zeichneBauteil(ref List<Point2D> eckPoints, double yhoeheStart, double yhoeheEnd, string textureBild)
        {
            List<Point3D> polyg = new List<Point3D>();
            List<Point3D> polyg1 = new List<Point3D>();

            polyg.Add(new Point3D(0, yhoeheEnd, 0));
            polyg1.Add(new Point3D(0, yhoeheStart, 0));


            for (int i = 0; i < eckPoints.Count; i++)
            {
                polyg.Add(new Point3D(eckPoints[i].X, yhoeheEnd, eckPoints[i].Y));
                polyg1.Add(new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Y));

                if (i == eckPoints.Count - 1)
                {
                    polyg.Add(new Point3D(eckPoints[0].X, yhoeheEnd, eckPoints[0].Y));
                    polyg1.Add(new Point3D(eckPoints[0].X, yhoeheStart, eckPoints[0].Y));

                    Square3D quad = new Square3D(new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Y),
                                      new Point3D(eckPoints[0].X, yhoeheStart, eckPoints[0].Y),
                                      new Point3D(eckPoints[0].X, yhoeheEnd, eckPoints[0].Y),
                                      new Point3D(eckPoints[i].X, yhoeheEnd, eckPoints[i].Y),
                                      textureBild, "unbenannt");

                    this.Children.Add(quad);
                }
                else
                {
                    Square3D quad = new Square3D(new Point3D(eckPoints[i].X, yhoeheStart, eckPoints[i].Y),
                        new Point3D(eckPoints[i + 1].X, yhoeheStart, eckPoints[i + 1].Y),
                        new Point3D(eckPoints[i + 1].X, yhoeheEnd, eckPoints[i + 1].Y),
                        new Point3D(eckPoints[i].X, yhoeheEnd, eckPoints[i].Y),
                        textureBild, "unbenannt");

                    this.Children.Add(quad);
                }
            }

            Polygon3D polyg3d = new Polygon3D(ref polyg, textureBild, "unbenannt");
            this.Children.Add(polyg3d);
            Polygon3D polyg3d1 = new Polygon3D(ref polyg1, textureBild, "unbenannt");
            this.Children.Add(polyg3d1);
        }

        /// <summary>
        /// Rebuilds every child from scratch. The body is a 50-sided cylinder of diameter
        /// Av_dA_Anbauteil from y 0 to the height sum, followed by the number label and the
        /// Ringspalt.
        /// </summary>
        public void zeichneDuebel()
        {
            string textureBild = @"Images/stahlDuebel.png";

            double yhoeheStart = 0;
            double yhoeheEnd = sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef
                                 + sharedMainWindow.mainViewModel.InputViewModel.DimtText
                                 + sharedMainWindow.mainViewModel.InputViewModel.AbstandEText
                                 + sharedMainWindow.mainViewModel.SelectedAnchor.Av_Mutterhoehe+5;

            // Children are cleared before the Av_Nummer check, so with no anchor number the dowel
            // is drawn empty, including no Ringspalt.
            this.Children.Clear();

            if (sharedMainWindow.mainViewModel.SelectedAnchor.Av_Nummer == null)
            {
                return;
            }

            List<Point2D> punkte = new List<Point2D>(createCircle(sharedMainWindow.mainViewModel.SelectedAnchor.Av_dA_Anbauteil, 50));
            // The first point is appended again so the outline ends where it starts before
            // zeichneBauteil adds its own wrap-around face.
            punkte.Add(punkte[0]);

            this.zeichneBauteil(ref punkte, yhoeheStart, yhoeheEnd, textureBild);

            // The label shows DuebelNummer and sits 15 above the top of the cylinder at its axis.
            Textfeld textfeld = new Textfeld(DuebelNummer.ToString(), new Point3D(0, yhoeheEnd + 15, 0), Colors.Green, "unbenannt", 15, 20);

            this.Children.Add(textfeld);            
            this.Children.Add(this.ringspalt);
        }


    }
}
