/*
 * Groups anchor visuals (Duebel) under one 3D node and keeps three of each anchor's properties in
 * step with the group. NeuZeichnen, SelectedEinwirkungen and EinwirkungenListe flow one way from
 * the DuebelSammlung to every anchor through data bindings. Assigning a new DuebelCollection runs
 * a callback that unbinds the previous anchors, clears the children, then binds each new anchor
 * and adds it as a child visual. The constructor gives each instance fresh lists, which runs that
 * callback once. Two static helpers test whether an object is a constructed
 * ObservableCollection<T> and report its T.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Media3D;
using SharedLib.Backend;

namespace SharedLib.Models
{
    public class DuebelSammlung : ModelVisual3D
    {
		//################################################################################
		#region EinwirkungenListe
		public ObservableCollection<Einwirkungen> EinwirkungenListe
		{
			// Anchors hold the same list object through their binding, so editing its contents is
			// visible to them without a property change; only assigning a new list pushes a new
			// reference.
			get { return (ObservableCollection<Einwirkungen>)GetValue(EinwirkungenListeProperty);  }
			set { SetValue(EinwirkungenListeProperty, value); }
		}
		/// <summary>
		/// Like the anchor list, each instance gets its own list in the constructor; the
		/// registered default is only the starting value it replaces.
		/// </summary>
		public static readonly DependencyProperty EinwirkungenListeProperty = DependencyProperty.Register("EinwirkungenListe", typeof(ObservableCollection<Einwirkungen>), typeof(DuebelSammlung), new PropertyMetadata(new ObservableCollection<Einwirkungen>()));
		#endregion

		//################################################################################
		#region DuebelCollection
		public ObservableCollection<Duebel> DuebelCollection
        {
            // Assigning here runs OnDuebelCollectionChanged, but adding or removing items in the
            // existing collection does not, since no CollectionChanged handler is attached in this
            // class; such later items are neither bound nor added as children.
            get { return (ObservableCollection<Duebel>)GetValue(DuebelCollectionProperty); }
            set { SetValue(DuebelCollectionProperty, value); }
        }

		/// <summary>
		/// The default collection instance is created once at registration; the constructor gives
		/// each DuebelSammlung its own collection, so the default is never shared.
		/// </summary>
		public static readonly DependencyProperty DuebelCollectionProperty = DependencyProperty.Register("DuebelCollection", typeof(ObservableCollection<Duebel>), typeof(DuebelSammlung), new PropertyMetadata(new ObservableCollection<Duebel>(), new PropertyChangedCallback(OnDuebelCollectionChanged)));
		/// <summary>
		/// Old anchors lose their NeuZeichnen, SelectedEinwirkungen and EinwirkungenListe bindings and all children
		/// are removed before the new set is bound, so an anchor never stays bound to this
		/// collection after it is replaced.
		/// </summary>
		private static void OnDuebelCollectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Setting the property to null fails this check, so the old anchors stay bound and
            // stay in the scene.
            if (IsObservableCollection(e.NewValue))
                if (e.NewValue != null)
                {
                    ObservableCollection<Duebel> source = null;
                    try
                    {
                        // If the cast fails, the error goes to the console and the callback ends
                        // before touching the old anchors, so the scene stays as it was.
                        source = (ObservableCollection<Duebel>)e.NewValue;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                        return;
                    }

                    // A null or uncastable old value skips the whole cleanup, including
                    // Children.Clear.
                    if (e.OldValue != null)
                    {
                        ObservableCollection<Duebel> olddata;
						try
                        {
                            olddata = (ObservableCollection<Duebel>)e.OldValue;
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.ToString());
                            olddata = null;
                        }

                        if (olddata != null)
                        {
                            if (olddata.Count > 0)
                            {
                                foreach (var VisElem in olddata)
                                {

                                    // After a binding is cleared, the anchor's property falls back
                                    // to its next value source, such as its default.
                                    BindingOperations.ClearBinding(VisElem, Duebel.NeuZeichnenProperty);
                                    BindingOperations.ClearBinding(VisElem, Duebel.SelectedEinwirkungenProperty);
                                    BindingOperations.ClearBinding(VisElem, Duebel.EinwirkungenListeProperty);
                                }
                            }
                            ((DuebelSammlung)d).Children.Clear();
                        }
                    }

                    // neue elemente muessen gebindet (neu gezeichnet) werden.
                    if (source.Count > 0)
                    {
                        if (source.Count > 0)
                        {
                            foreach (var VisElem in source)
                            {
                                // Each binding has this DuebelSammlung as Source in one-way mode;
                                // for example, with three anchors, setting the group's
                                // SelectedEinwirkungen updates SelectedEinwirkungen on all three.
                                Binding bind1 = new Binding("NeuZeichnen");
                                bind1.Source = (DuebelSammlung)d;
                                bind1.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                                bind1.Mode = BindingMode.OneWay;
                                BindingOperations.SetBinding(VisElem, Duebel.NeuZeichnenProperty, bind1);

                                Binding bind2 = new Binding("SelectedEinwirkungen");
                                bind2.Source = (DuebelSammlung)d;
                                bind2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                                bind2.Mode = BindingMode.OneWay;
                                BindingOperations.SetBinding(VisElem, Duebel.SelectedEinwirkungenProperty, bind2);

                                Binding bind3 = new Binding("EinwirkungenListe");
                                bind3.Source = (DuebelSammlung)d;
                                bind3.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                                bind3.Mode = BindingMode.OneWay;
                                BindingOperations.SetBinding(VisElem, Duebel.EinwirkungenListeProperty, bind3);

                                ((DuebelSammlung)d).Children.Add(VisElem);
                            }

                        }
                    }
                }
		}
        #endregion

		//################################################################################
		#region NeuZeichnen
		public bool NeuZeichnen
		{
			// Defaults to true; anchors receive each change through their bindings, since
			// OnNeuZeichnenChanged has an empty body.
			get { return (bool)GetValue(NeuZeichnenProperty); }
			set { SetValue(NeuZeichnenProperty, value); }
		}

		public static readonly DependencyProperty NeuZeichnenProperty = DependencyProperty.Register("NeuZeichnen", typeof(bool), typeof(DuebelSammlung), new PropertyMetadata(true,new PropertyChangedCallback(OnNeuZeichnenChanged)));
		private static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

		}
		#endregion

		//################################################################################
		#region SelectedEinwirkungen
		public Einwirkungen SelectedEinwirkungen
		{
			get {return (Einwirkungen)GetValue(SelectedEinwirkungenProperty); }
			set { SetValue(SelectedEinwirkungenProperty, value); }
		}

		/// <summary>
		/// The default Einwirkungen is built once at registration, so every DuebelSammlung whose
		/// SelectedEinwirkungen was never set reports, and passes to its anchors, that same object.
		/// </summary>
		public static readonly DependencyProperty SelectedEinwirkungenProperty = DependencyProperty.Register("SelectedEinwirkungen", typeof(Einwirkungen), typeof(DuebelSammlung), new PropertyMetadata(new Einwirkungen("loads")));
		
		#endregion

		//################################################################################
		#region Konstruktor DuebelSammlung
		public DuebelSammlung()
        {


            // Each instance gets its own lists, so no anchor or load case is shared with another
            // instance; the loop below binds and adds whatever the own collection holds.
            this.EinwirkungenListe = new ObservableCollection<Einwirkungen>();
            // This assignment runs OnDuebelCollectionChanged with the empty registered default as
            // the old value, so no bindings are cleared but Children.Clear runs.
            this.DuebelCollection = new ObservableCollection<Duebel>();
            if (this.DuebelCollection == null)
                return;
            foreach (var VisElem in DuebelCollection)
            {
                Binding bind1 = new Binding("NeuZeichnen");
                bind1.Source = this;
                bind1.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                bind1.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(VisElem, Duebel.NeuZeichnenProperty, bind1);


                Binding bind2 = new Binding("SelectedEinwirkungen");
                bind2.Source = this;
                bind2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                bind2.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(VisElem, Duebel.SelectedEinwirkungenProperty, bind2);

                Binding bind3 = new Binding("EinwirkungenListe");
                bind3.Source = this;
                bind3.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                bind3.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(VisElem, Duebel.EinwirkungenListeProperty, bind3);

                this.Children.Add(VisElem);
                
            }

		}
        #endregion

        //################################################################################
        #region öffentliche methoden
        public static System.Type GetObservableCollectionElement(object candidate)
        {
            // Returns null for anything IsObservableCollection rejects; an
            // ObservableCollection<Duebel> yields typeof(Duebel).
            if (!IsObservableCollection(candidate))
                return null;

            // What was the generic datatype of the ObservableCollection<> instance?
            System.Type type = candidate.GetType().GetGenericArguments()[0];

            return type;
        }

		/// <summary>
		/// Matches only runtime types that are a constructed ObservableCollection&lt;T&gt;: a
		/// List&lt;Duebel&gt; fails the definition comparison, and a non-generic class deriving
		/// from ObservableCollection&lt;Duebel&gt; fails IsGenericType.
		/// </summary>
		public static bool IsObservableCollection(object candidate)
        {
            if (candidate == null)
                return false;

            // Determine the candidate's Type
            System.Type candidateType = candidate.GetType();

            // Make sure this is a generic type,
            //      and not a generic type definition
            if (!candidateType.IsGenericType || candidateType.IsGenericTypeDefinition)
                return false;

            return (candidateType.GetGenericTypeDefinition() ==
                      typeof(ObservableCollection<>));
        }
        #endregion



    }

}
