/*
 * Builds a WPF 3D group of dimension chains (Masskette) with editable labels (Textfeld) for a
 * ground slab and an anchor plate. The shown code draws the whole scene once in the constructor,
 * and again whenever NeuZeichnen or AbstandETextEnabled changes while drawing is not paused. Each
 * redraw clears Children, asks MasskettenStatics.getPointsMK for start and end points per group of
 * measures, and adds a chain and a label for every point pair. Label values bind two-way to
 * same-named properties on this object, and tooltips bind one-way to the matching "TT" properties
 * on sharedMainWindow.mainViewModel. After a redraw, the labels named in
 * ListeRotMarkierteTextfelder are coloured red again.
 */
using SharedLib.Backend;
using SharedLib.Statics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;


namespace SharedLib.Models
{
    /// <summary>
    /// ModelVisual3D whose Children are rebuilt from scratch by zeichneMasskette; the dependency
    /// properties below are the binding targets that the labels edit by property name.
    /// </summary>
    public class Massketten : ModelVisual3D
    {
        #region Membervariable

        /// <summary>
        /// Static, so every instance shares these two lights; setSzene replaces both each time an
        /// instance is constructed.
        /// </summary>
        private static DirectionalLight myDirectionalLight;
        private static DirectionalLight myDirectionalLightBack;

        #endregion



        #region DependencyProperties

        /// <summary>
        /// Defaults to true; a change triggers a redraw through OnNeuZeichnenChanged, so toggling
        /// the value is how callers force the chains to be rebuilt.
        /// </summary>
        public static readonly DependencyProperty NeuZeichnenProperty = DependencyProperty.Register("NeuZeichnen", typeof(bool), typeof(Massketten), new PropertyMetadata(true, OnNeuZeichnenChanged));

        /// <summary>
        /// The registered name "DimxText" matches the CLR wrapper below rather than this field's
        /// name, and that name is what the label bindings resolve, since getPointsMK supplies
        /// binding paths as strings.
        /// </summary>
        public static readonly DependencyProperty AnbauteilDimXProperty = DependencyProperty.Register("DimxText", typeof(double), typeof(Massketten), new PropertyMetadata(200.0));

        public static readonly DependencyProperty AnbauteilDimYProperty = DependencyProperty.Register("DimyText", typeof(double), typeof(Massketten), new PropertyMetadata(200.0));

        public static readonly DependencyProperty AnbauteilDimTProperty = DependencyProperty.Register("DimtText", typeof(double), typeof(Massketten), new PropertyMetadata(10.0));

        public static readonly DependencyProperty AbstandEProperty = DependencyProperty.Register("AbstandEText", typeof(double), typeof(Massketten), new PropertyMetadata(0.0));

        /// <summary>
        /// Shares the redraw callback with NeuZeichnen, so enabling or disabling this value also
        /// rebuilds the chains.
        /// </summary>
        public static readonly DependencyProperty AbstandETextEnabledProperty = DependencyProperty.Register("AbstandETextEnabled", typeof(bool), typeof(Massketten), new PropertyMetadata(false, OnNeuZeichnenChanged));

        /// <summary>
        /// The Rand and RandC values below are not read in this file; they exist so that labels
        /// whose BindingName matches their name can bind to them two-way.
        /// </summary>
        public static readonly DependencyProperty Rand_lxNegTextProperty = DependencyProperty.Register("Rand_lxNegText", typeof(double), typeof(Massketten), new PropertyMetadata(100.0));

        public static readonly DependencyProperty Rand_lxPosTextProperty = DependencyProperty.Register("Rand_lxPosText", typeof(double), typeof(Massketten), new PropertyMetadata(100.0));

        public static readonly DependencyProperty Rand_lyNegTextProperty = DependencyProperty.Register("Rand_lyNegText", typeof(double), typeof(Massketten), new PropertyMetadata(100.0));

        public static readonly DependencyProperty Rand_lyPosTextProperty = DependencyProperty.Register("Rand_lyPosText", typeof(double), typeof(Massketten), new PropertyMetadata(100.0));

        public static readonly DependencyProperty RandCxMinusTextProperty = DependencyProperty.Register("RandCxMinusText", typeof(double), typeof(Massketten), new PropertyMetadata(100.0));

        public static readonly DependencyProperty RandCxPlusTextProperty = DependencyProperty.Register("RandCxPlusText", typeof(double), typeof(Massketten), new PropertyMetadata(100.0));

        public static readonly DependencyProperty RandCyPlusTextProperty = DependencyProperty.Register("RandCyPlusText", typeof(double), typeof(Massketten), new PropertyMetadata(0.0));

        public static readonly DependencyProperty RandCyMinusTextProperty = DependencyProperty.Register("RandCyMinusText", typeof(double), typeof(Massketten), new PropertyMetadata(0.0));

        public static readonly DependencyProperty DickehTextProperty = DependencyProperty.Register("DickehText", typeof(double), typeof(Massketten), new PropertyMetadata(0.0));

        /// <summary>
        /// Names of labels that must stay red; the redraw callback walks this list after drawing
        /// because the new Textfeld objects start out in their normal colour.
        /// </summary>
        public static readonly DependencyProperty ListeRotMarkierteTextfelderProperty = DependencyProperty.Register("ListeRotMarkierteTextfelder", typeof(ObservableCollection<string>), typeof(Massketten), new PropertyMetadata(new ObservableCollection<string>()));

        /// <summary>
        /// wird beim verschieben der Anbauteile an die andere Berechnung übergeben
        /// kopie der 3D Werte fpr das Ranendabstände anzeigen
        /// </summary>
        public static readonly DependencyProperty Achsabstaende_sxProperty = DependencyProperty.Register("Achsabstaende_sx", typeof(ObservableCollection<double>), typeof(Massketten), new PropertyMetadata(new ObservableCollection<double>()));

        /// <summary>
        /// Target of the indexed bindings "Achsabstaende_sy[n]" created for y-axis spacings in
        /// zeichneMasskette.
        /// </summary>
        public static readonly DependencyProperty Achsabstaende_syProperty = DependencyProperty.Register("Achsabstaende_sy", typeof(ObservableCollection<double>), typeof(Massketten), new PropertyMetadata(new ObservableCollection<double>()));

        /// <summary>
        /// Bound by the anchor-circle diameter label through the path "DurchmesserText"; the circle
        /// geometry itself is built from the input view model's value, not from this one.
        /// </summary>
        public static readonly DependencyProperty DurchmesserTextProperty = DependencyProperty.Register("DurchmesserText", typeof(double), typeof(Massketten), new PropertyMetadata(150.0));



        /// <summary>
        /// Labels bind to single elements through the path "Achsabstaende_sx[n]", so writing a
        /// label updates that element of this collection.
        /// </summary>
        public ObservableCollection<double> Achsabstaende_sx
        {
            get { return (ObservableCollection<double>)GetValue(Achsabstaende_sxProperty); }
            set
            {
                SetValue(Achsabstaende_sxProperty, value);
            }
        }

        public ObservableCollection<double> Achsabstaende_sy
        {
            get { return (ObservableCollection<double>)GetValue(Achsabstaende_syProperty); }
            set
            {
                SetValue(Achsabstaende_syProperty, value);
            }
        }

        /// <summary>
        /// Read by OnNeuZeichnenChanged after every redraw; each entry is passed to aendereFarbe.
        /// </summary>
        public ObservableCollection<string> ListeRotMarkierteTextfelder
        {
            get { return (ObservableCollection<string>)GetValue(ListeRotMarkierteTextfelderProperty); }
            set { SetValue(ListeRotMarkierteTextfelderProperty, value); }
        }

        public bool NeuZeichnen
        {
            get { return (bool)GetValue(NeuZeichnenProperty); }
            set { SetValue(NeuZeichnenProperty, value); }
        }

        /// <summary>
        /// Redraws only when the global ZeichenPause flag is false and the value really changed, as
        /// judged by dEquals; for these bool properties that means true to false or false to true.
        /// </summary>
        static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // dEquals also handles doubles, but the two properties wired to this callback are both
            // bool, so here it compares two bools.
            if (sharedMainWindow.mainViewModel.ZeichenPause == false && dEquals(e.NewValue, e.OldValue) == false)
            {
                ((Massketten)d).zeichneMasskette();
                // Runs after zeichneMasskette, because the redraw replaced every label and the
                // earlier red colouring went with the old objects.
                foreach (string name in ((Massketten)d).ListeRotMarkierteTextfelder)
                    ((Massketten)d).aendereFarbe(name, Colors.Red);
            }
        }

        public double DickehText
        {
            get { return (double)GetValue(DickehTextProperty); }
            set { SetValue(DickehTextProperty, value); }
        }

        /// <summary>
        /// Steuerung des Abstandes Innenecke Anbauteil to Rand
        /// minus x
        /// </summary>
        public double RandCxMinusText
        {
            get { return (double)GetValue(RandCxMinusTextProperty); }
            set { SetValue(RandCxMinusTextProperty, value); }
        }

        /// <summary>
        /// Steuerung des Abstandes Innenecke Anbauteil to Rand
        /// plus x
        /// </summary>
        public double RandCxPlusText
        {
            get { return (double)GetValue(RandCxPlusTextProperty); }
            set { SetValue(RandCxPlusTextProperty, value); }
        }

        /// <summary>
        /// Steuerung des Abstandes Innenecke Anbauteil to Rand
        /// minus y
        /// </summary>
        public double RandCyMinusText
        {
            get { return (double)GetValue(RandCyMinusTextProperty); }
            set { SetValue(RandCyMinusTextProperty, value); }
        }

        /// <summary>
        /// Steuerung des Abstandes Innenecke Anbauteil to Rand
        /// plus y
        /// </summary>
        public double RandCyPlusText
        {
            get { return (double)GetValue(RandCyPlusTextProperty); }
            set { SetValue(RandCyPlusTextProperty, value); }
        }

        public double Rand_lxNegText
        {
            get { return (double)GetValue(Rand_lxNegTextProperty); }
            set { SetValue(Rand_lxNegTextProperty, value); }
        }

        public double Rand_lxPosText
        {
            get { return (double)GetValue(Rand_lxPosTextProperty); }
            set { SetValue(Rand_lxPosTextProperty, value); }
        }

        public double Rand_lyNegText
        {
            get { return (double)GetValue(Rand_lyNegTextProperty); }
            set { SetValue(Rand_lyNegTextProperty, value); }
        }

        public double Rand_lyPosText
        {
            get { return (double)GetValue(Rand_lyPosTextProperty); }
            set { SetValue(Rand_lyPosTextProperty, value); }
        }

        /// <summary>
        /// Default 150 matches the diameter used in the worked example in createAnchorCircle.
        /// </summary>
        public double DurchmesserText
        {
            get { return (double)GetValue(DurchmesserTextProperty); }
            set { SetValue(DurchmesserTextProperty, value); }
        }
        /// <summary>
        /// The wrapper name must stay "DimxText" for the string-based label bindings to find it.
        /// </summary>
        public double DimxText
        {
            get { return (double)GetValue(AnbauteilDimXProperty); }
            set { SetValue(AnbauteilDimXProperty, value); }
        }

        public double DimyText
        {
            get { return (double)GetValue(AnbauteilDimYProperty); }
            set { SetValue(AnbauteilDimYProperty, value); }
        }

        public double DimtText
        {
            get { return (double)GetValue(AnbauteilDimTProperty); }
            set { SetValue(AnbauteilDimTProperty, value); }
        }

        /// <summary>
        /// zeichneMasskette compares a BindingName against the literal "AbstandEText" to move that
        /// label, so renaming this property breaks that special case too.
        /// </summary>
        public double AbstandEText
        {
            get { return (double)GetValue(AbstandEProperty); }
            set { SetValue(AbstandEProperty, value); }
        }

        public bool AbstandETextEnabled
        {
            get { return (bool)GetValue(AbstandETextEnabledProperty); }
            set { SetValue(AbstandETextEnabledProperty, value); }
        }




        #endregion





        #region Construktor
        /// <summary>
        /// Sets up the scene and draws once; later redraws go only through OnNeuZeichnenChanged.
        /// </summary>
        public Massketten()
        {
            // In the designer the constructor stops here, so the drawing code, which reaches
            // sharedMainWindow.mainViewModel, never runs there.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            // Content is assigned before drawing; zeichneMasskette fills Children, not Content.
            Content = setSzene();
            zeichneMasskette();
        }

        #endregion




        /// <summary>
        /// Configures the two shared directional lights with fixed colours and opposite directions,
        /// and returns an empty Model3DGroup that the constructor uses as Content.
        /// </summary>
        private Model3DGroup setSzene()
        {
            Model3DGroup myModel3DGroup = new Model3DGroup();

            myDirectionalLight = new DirectionalLight();
            myDirectionalLight.Color = (Color)ColorConverter.ConvertFromString("#303030");
            myDirectionalLight.Direction = new Vector3D(-300, -500, -300);

            myDirectionalLightBack = new DirectionalLight();
            myDirectionalLightBack.Color = (Color)ColorConverter.ConvertFromString("#2e2e2e");
            myDirectionalLightBack.Direction = new Vector3D(1000, 2000, 1000);

            return myModel3DGroup;
        }


        /// <summary>
        /// Rebuilds every chain and label from the current view-model state; each block below is
        /// gated by a view-model flag, asks getPointsMK with a different combination of eight
        /// flags, and adds one Masskette plus one bound Textfeld for each returned point pair.
        /// </summary>
        private void zeichneMasskette()
        {
            if (DimtText == null)
                return;

            // Clearing first keeps redraws from stacking new chains on top of old ones; it also
            // drops any red colouring, which the caller reapplies.
            Children.Clear();


            // The camera is built and pitched locally; it is not assigned to anything in this
            // method.
            DimetricCamera mydimetricCamera = new DimetricCamera();
            mydimetricCamera.LookAtPoint = new Point3D(0, 0, 0);
            mydimetricCamera.Heading = 0;
            mydimetricCamera.LookDirection = new Vector3D(-500, -400, -500);
            mydimetricCamera.LookDirection = new Vector3D(-500, -400, -500);
            mydimetricCamera.UpDirection = new Vector3D(0, 1, 0);

            Pitch myPitch = new Pitch();
            myPitch.TargetPitch = 35.264389682754654;
            myPitch.TransformToPitch(mydimetricCamera, 0);

            // Ground-slab spacings along x: black chains with an offset of -50, and labels
            // formatted with "{0:0.#}", so 12.34 shows as "12.3".
            if (sharedMainWindow.mainViewModel.AnsUntergrundChecked)
            {
                // Achsabstände Steifen
                var data1 = new ObservableCollection<MasskettenData>();
                data1 = MasskettenStatics.getPointsMK(true, false, true, true, false, false, false, false);

                for (int i = 0; i < data1.Count; i++)
                {
                    Masskette sx = new Masskette(data1[i].Startpunkt, data1[i].Endpunkt, Colors.Black, "x", -50, "unbenannt");
                    Children.Add(sx);

                    var t1 = new Textfeld(data1[i].Startpunkt, data1[i].Endpunkt, sx.Mittelpunkt, System.Windows.Media.Colors.Black, data1[i].BindingName, "{0:0.#}", "");
                    int index = 0;

                    // Joins every digit in the name into the index, so a name like "Text_achs_sx3"
                    // gives 3; names without "Text_achs_sx" keep index 0.
                    if (data1[i].BindingName.Contains("Text_achs_sx"))
                        index = int.Parse(new string(data1[i].BindingName.Where(c => Char.IsDigit(c)).ToArray()));

                    // Compares against the input view model's collection, not this object's; with
                    // index 0 for a plain name the check still needs at least one element, and
                    // otherwise the label gets no bindings.
                    if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count() > index)
                    {
                        // Spacing labels bind to one element of Achsabstaende_sx, and all others
                        // bind to the property named by BindingName; both use this object as the
                        // source.
                        Binding myBinding = data1[i].BindingName.Contains("Text_achs_sx") ? new Binding("Achsabstaende_sx" + "[" + index + "]") : new Binding(data1[i].BindingName);
                        myBinding.Source = this;
                        myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        myBinding.Mode = BindingMode.TwoWay;
                        BindingOperations.SetBinding(t1, Textfeld.InhaltProperty, myBinding);


                        // The tooltip follows the same split, but its source is mainViewModel,
                        // with "TT" added to the collection or property name.
                        Binding myBindingTT = data1[i].BindingName.Contains("Text_achs_sx") ? new Binding("Achsabstaende_sxTT" + "[" + index + "]") : new Binding(data1[i].BindingName + "TT");
                        myBindingTT.Source = sharedMainWindow.mainViewModel;
                        myBindingTT.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        myBindingTT.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(t1, Textfeld.ToolTipTextProperty, myBindingTT);
                    }
                    else
                    {
                        // With no matching element, both bindings are removed and the label shows
                        // 0 with an empty tooltip.
                        BindingOperations.ClearBinding(t1, Textfeld.InhaltProperty);
                        BindingOperations.ClearBinding(t1, Textfeld.ToolTipTextProperty);

                        t1.Inhalt = 0;
                        t1.ToolTipText = string.Empty;
                    }

                    Children.Add(t1);
                }

            }

            // Ground-slab spacings along z; unlike the x block, bindings are set without checking
            // the collection length first.
            if (sharedMainWindow.mainViewModel.AnsUntergrundChecked)
            {
                // Achsabstände Steifen
                var data2 = new ObservableCollection<MasskettenData>();
                data2 = MasskettenStatics.getPointsMK(true, false, true, false, true, false, false, false);

                for (int i = 0; i < data2.Count; i++)
                {
                    Masskette sx = new Masskette(data2[i].Startpunkt, data2[i].Endpunkt, Colors.Black, "z", 50, "unbenannt");
                    Children.Add(sx);

                    var t1 = new Textfeld(data2[i].Startpunkt, data2[i].Endpunkt, sx.Mittelpunkt, System.Windows.Media.Colors.Black, data2[i].BindingName, "{0:0.#}", "");
                    int index = 0;

                    // Same digit extraction as the x block, for example "Text_achs_sy2" gives
                    // index 2.
                    if (data2[i].BindingName.Contains("Text_achs_sy"))
                        index = int.Parse(new string(data2[i].BindingName.Where(c => Char.IsDigit(c)).ToArray()));


                    Binding myBinding = new Binding();
                    myBinding = data2[i].BindingName.Contains("Text_achs_sy") ? new Binding("Achsabstaende_sy" + "[" + index + "]") : new Binding(data2[i].BindingName);
                    myBinding.Source = this;
                    myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBinding.Mode = BindingMode.TwoWay;
                    BindingOperations.SetBinding(t1, Textfeld.InhaltProperty, myBinding);


                    Binding myBindingTT = data2[i].BindingName.Contains("Text_achs_sy") ? new Binding("Achsabstaende_syTT" + "[" + index + "]") : new Binding(data2[i].BindingName + "TT");
                    myBindingTT.Source = sharedMainWindow.mainViewModel;
                    myBindingTT.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingTT.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding(t1, Textfeld.ToolTipTextProperty, myBindingTT);

                    Children.Add(t1);
                }

            }

            if (sharedMainWindow.mainViewModel.AnsUntergrundChecked)
            {
                // Dicke Untergrund
                var data3 = new ObservableCollection<MasskettenData>();
                data3 = MasskettenStatics.getPointsMK(true, false, false, false, false, true, false, false);

                for (int i = 0; i < data3.Count; i++)
                {
                    // Slab thickness: the chain uses the "yz" orientation string with offset 40,
                    // and each label binds directly to the property named by BindingName.
                    Masskette t = new Masskette(data3[i].Startpunkt, data3[i].Endpunkt, Colors.Black, "yz", 40, "unbenannt");
                    Children.Add(t);
                    var t1 = new Textfeld(data3[i].Startpunkt, data3[i].Endpunkt, t.Mittelpunkt, System.Windows.Media.Colors.Black, data3[i].BindingName, "{0:0.#}", "");

                    Binding myBinding = new Binding(data3[i].BindingName);
                    myBinding.Source = this;
                    myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBinding.Mode = BindingMode.TwoWay;

                    BindingOperations.SetBinding(t1, Textfeld.InhaltProperty, myBinding);


                    Binding myBindingTT = new Binding(data3[i].BindingName + "TT");
                    myBindingTT.Source = sharedMainWindow.mainViewModel;
                    myBindingTT.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingTT.Mode = BindingMode.OneWay;

                    BindingOperations.SetBinding(t1, Textfeld.ToolTipTextProperty, myBindingTT);
                    Children.Add(t1);
                }

            }

            // Anchor-plate sizes along x, drawn in blue with offset 80, and bound directly by
            // name.
            if (sharedMainWindow.mainViewModel.AnsAnkerplatteChecked)
            {
                // Ankerplattenmaß X
                var data4 = new ObservableCollection<MasskettenData>();
                data4 = MasskettenStatics.getPointsMK(false, true, false, true, false, false, false, false);

                for (int i = 0; i < data4.Count; i++)
                {
                    Masskette mx = new Masskette(data4[i].Startpunkt, data4[i].Endpunkt, Colors.Blue, "x", 80, "unbenannt");
                    Children.Add(mx);
                    var t1 = new Textfeld(data4[i].Startpunkt, data4[i].Endpunkt, mx.Mittelpunkt, System.Windows.Media.Colors.Blue, data4[i].BindingName, "{0:0.#}", "");

                    Binding myBinding = new Binding(data4[i].BindingName);
                    myBinding.Source = this;
                    myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBinding.Mode = BindingMode.TwoWay;

                    BindingOperations.SetBinding(t1, Textfeld.InhaltProperty, myBinding);


                    Binding myBindingTT = new Binding(data4[i].BindingName + "TT");
                    myBindingTT.Source = sharedMainWindow.mainViewModel;
                    myBindingTT.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingTT.Mode = BindingMode.OneWay;

                    BindingOperations.SetBinding(t1, Textfeld.ToolTipTextProperty, myBindingTT);

                    Children.Add(t1);
                }
            }


            if (sharedMainWindow.mainViewModel.AnsAnkerplatteChecked)
            {
                // Höhe Ankerplatte
                var data5 = new ObservableCollection<MasskettenData>();
                data5 = MasskettenStatics.getPointsMK(false, true, false, false, true, false, false, false);

                for (int i = 0; i < data5.Count; i++)
                {
                    var Höheabs = -80d;

                    // Only for the plate whose Id is 60000, the offset grows from -80 to -120.
                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
                        Höheabs = -120d;

                    Masskette hz = new Masskette(data5[i].Startpunkt, data5[i].Endpunkt, Colors.Blue, "z", Höheabs, "unbenannt");
                    Children.Add(hz);
                    var t1 = new Textfeld(data5[i].Startpunkt, data5[i].Endpunkt, hz.Mittelpunkt, System.Windows.Media.Colors.Blue, data5[i].BindingName, "{0:0.#}", "");

                    Binding myBinding = new Binding(data5[i].BindingName);
                    myBinding.Source = this;
                    myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBinding.Mode = BindingMode.TwoWay;

                    BindingOperations.SetBinding(t1, Textfeld.InhaltProperty, myBinding);


                    Binding myBindingTT = new Binding(data5[i].BindingName + "TT");
                    myBindingTT.Source = sharedMainWindow.mainViewModel;
                    myBindingTT.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingTT.Mode = BindingMode.OneWay;

                    BindingOperations.SetBinding(t1, Textfeld.ToolTipTextProperty, myBindingTT);

                    Children.Add(t1);
                }
            }


            // Drawn only when the round anchor group is visible: a 32-segment circle outline plus
            // one chain across its diameter.
            if (sharedMainWindow.mainViewModel.AnsAnkerplatteChecked && sharedMainWindow.mainViewModel.RundeAnkergruppeVisible == Visibility.Visible)
            {
                // Durchmesser rund Anker
                var data6 = new ObservableCollection<MasskettenData>();
                var pts1 = new List<Backend.Point2D>();
                // Uses the input view model's diameter, the 32 sectors and no rotation; see
                // createAnchorCircle for the point order.
                pts1 = createAnchorCircle(sharedMainWindow.mainViewModel.InputViewModel.DurchmesserText, 32.0, 0.0);

                List<Point3D> Punkte = new List<Point3D>();
                for (int i = 0; i < pts1.Count; i++)
                {
                    // Maps 2D to 3D: x is shifted by VerschiebungDlx, the 2D y becomes z with
                    // VerschiebungDly subtracted, and the height is AbstandEText + DimtText + 2,
                    // which puts the outline 2 units above that sum.
                    Punkte.Add(new Point3D(pts1[i].X + sharedMainWindow.mainViewModel.VerschiebungDlx, sharedMainWindow.mainViewModel.InputViewModel.AbstandEText + sharedMainWindow.mainViewModel.InputViewModel.DimtText + 2, pts1[i].Y - sharedMainWindow.mainViewModel.VerschiebungDly));
                }
                // Appends the first point again so the polyline closes; Punkte then holds 33
                // points.
                Punkte.Add(new Point3D(pts1[0].X + sharedMainWindow.mainViewModel.VerschiebungDlx, sharedMainWindow.mainViewModel.InputViewModel.AbstandEText + sharedMainWindow.mainViewModel.InputViewModel.DimtText + 2, pts1[0].Y - sharedMainWindow.mainViewModel.VerschiebungDly));
                Linie3D l = new Linie3D(ref Punkte, 0.5, Colors.Blue, 0, null, "xz", false);
                Children.Add(l);

                var H = sharedMainWindow.mainViewModel.InputViewModel.AbstandEText + sharedMainWindow.mainViewModel.InputViewModel.DimtText + 2;
                // Punkte[0] and Punkte[16] lie at opposite ends of the circle along x; for a
                // diameter of 150 that gives -75 and +75 before the shift, a span of 150. The code
                // therefore needs at least 17 points, and the 32-sector circle supplies them.
                data6.Add(new MasskettenData(new Point3D(Punkte[0].X, H, Punkte[0].Z), new Point3D(Punkte[16].X, H, Punkte[16].Z), "DurchmesserText"));

                // The offset grows with the diameter, for example 150 / 2 + 40 = 115.
                Masskette mx = new Masskette(data6[0].Startpunkt, data6[0].Endpunkt, Colors.Blue, "x", sharedMainWindow.mainViewModel.InputViewModel.DurchmesserText / 2 + 40, "unbenannt");
                Children.Add(mx);
                // The label sits 10 units above the chain's midpoint in both y and z.
                var t1 = new Textfeld(data6[0].Startpunkt, data6[0].Endpunkt, new Point3D(mx.Mittelpunkt.X, mx.Mittelpunkt.Y + 10, mx.Mittelpunkt.Z + 10), System.Windows.Media.Colors.Blue, data6[0].BindingName, "{0:0.#}", "");

                Binding myBinding = new Binding(data6[0].BindingName);
                myBinding.Source = this;
                myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                myBinding.Mode = BindingMode.TwoWay;

                BindingOperations.SetBinding(t1, Textfeld.InhaltProperty, myBinding);

                Binding myBindingTT = new Binding(data6[0].BindingName + "TT");
                myBindingTT.Source = sharedMainWindow.mainViewModel;
                myBindingTT.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                myBindingTT.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(t1, Textfeld.ToolTipTextProperty, myBindingTT);

                Children.Add(t1);
            }


            // Drawn only for the plate whose Id is 60000: a single chain taken from the first
            // entry returned by getPointsMK.
            if (sharedMainWindow.mainViewModel.AnsAnkerplatteChecked && sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
            {
                // Kanal Höhe
                var data65 = new ObservableCollection<MasskettenData>();

                var H = sharedMainWindow.mainViewModel.InputViewModel.AbstandEText + sharedMainWindow.mainViewModel.InputViewModel.DimtText;
                // Indexes [0] directly, so this block relies on getPointsMK returning at least one
                // entry for this flag combination.
                data65.Add(MasskettenStatics.getPointsMK(false, false, false, false, true, false, false, true)[0]);

                Masskette m = new Masskette(data65[0].Startpunkt, data65[0].Endpunkt, Colors.Blue, "z", -35, "unbenannt");
                Children.Add(m);

                var t = new Textfeld(data65[0].Startpunkt, data65[0].Endpunkt, m.Mittelpunkt, System.Windows.Media.Colors.Blue, data65[0].BindingName, "{0:0.#}", "");

                Binding myBinding = new Binding(data65[0].BindingName);
                myBinding.Source = this;
                myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                myBinding.Mode = BindingMode.TwoWay;

                BindingOperations.SetBinding(t, Textfeld.InhaltProperty, myBinding);

                Binding myBindingTT = new Binding(data65[0].BindingName + "TT");
                myBindingTT.Source = sharedMainWindow.mainViewModel;
                myBindingTT.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                myBindingTT.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(t, Textfeld.ToolTipTextProperty, myBindingTT);

                Children.Add(t);
            }


            if (sharedMainWindow.mainViewModel.AnsAnkerplatteChecked)
            {
                // Abstand Ankerplättchen x
                var data7 = new ObservableCollection<MasskettenData>();
                // Plate spacings along x in blue, with offset 40.
                data7 = MasskettenStatics.getPointsMK(false, false, true, true, false, false, false, false);

                for (int i = 0; i < data7.Count; i++)
                {
                    Masskette mx = new Masskette(data7[i].Startpunkt, data7[i].Endpunkt, Colors.Blue, "x", 40, "unbenannt");
                    Children.Add(mx);
                    var t1 = new Textfeld(data7[i].Startpunkt, data7[i].Endpunkt, mx.Mittelpunkt, System.Windows.Media.Colors.Blue, data7[i].BindingName, "{0:0.#}", "");


                    // Loop entry i binds to element i + 1, so the first chain shows
                    // Achsabstaende_sx[1]; the check needs more than i + 1 elements in the input
                    // view model's collection, and otherwise the label is cleared to 0.
                    if (sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx.Count() > i + 1)
                    {
                        Binding myBinding = new Binding("Achsabstaende_sx" + "[" + (i + 1) + "]");
                        myBinding.Source = this;
                        myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        myBinding.Mode = BindingMode.TwoWay;
                        BindingOperations.SetBinding(t1, Textfeld.InhaltProperty, myBinding);


                        Binding myBindingTT = new Binding("Achsabstaende_sxTT" + "[" + (i + 1) + "]");
                        myBindingTT.Source = sharedMainWindow.mainViewModel;
                        myBindingTT.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        myBindingTT.Mode = BindingMode.OneWay;

                        BindingOperations.SetBinding(t1, Textfeld.ToolTipTextProperty, myBindingTT);
                    }
                    else
                    {
                        BindingOperations.ClearBinding(t1, Textfeld.InhaltProperty);
                        BindingOperations.ClearBinding(t1, Textfeld.ToolTipTextProperty);

                        t1.Inhalt = 0;
                        t1.ToolTipText = string.Empty;


                    }


                    Children.Add(t1);
                }


            }


            if (sharedMainWindow.mainViewModel.AnsAnkerplatteChecked)
            {
                // Abstand Ankerplättchen y
                var data8 = new ObservableCollection<MasskettenData>();
                data8 = MasskettenStatics.getPointsMK(false, false, true, false, true, false, false, false);

                for (int i = 0; i < data8.Count; i++)
                {
                    // -40 by default, or -80 for the plate whose Id is 60000.
                    var Höheabs = -40d;

                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
                        Höheabs = -80d;

                    Masskette mx = new Masskette(data8[i].Startpunkt, data8[i].Endpunkt, Colors.Blue, "z", Höheabs, "unbenannt");
                    Children.Add(mx);
                    var t1 = new Textfeld(data8[i].Startpunkt, data8[i].Endpunkt, mx.Mittelpunkt, System.Windows.Media.Colors.Blue, data8[i].BindingName, "{0:0.#}", "");

                    // Also shifted by one, so i = 0 binds Achsabstaende_sy[1]; here no length
                    // check is made before binding.
                    Binding myBinding = new Binding("Achsabstaende_sy" + "[" + (i + 1) + "]");
                    myBinding.Source = this;
                    myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBinding.Mode = BindingMode.TwoWay;
                    BindingOperations.SetBinding(t1, Textfeld.InhaltProperty, myBinding);

                    Binding myBindingTT = new Binding("Achsabstaende_syTT" + "[" + (i + 1) + "]");
                    myBindingTT.Source = sharedMainWindow.mainViewModel;
                    myBindingTT.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingTT.Mode = BindingMode.OneWay;

                    BindingOperations.SetBinding(t1, Textfeld.ToolTipTextProperty, myBindingTT);

                    Children.Add(t1);
                }


            }


            if (sharedMainWindow.mainViewModel.AnsAnkerplatteChecked)
            {
                // boxBreite
                var data9 = new ObservableCollection<MasskettenData>();
                // Box width chains: offset 40 along x, bound by name.
                data9 = MasskettenStatics.getPointsMK(false, true, true, true, false, false, false, false);

                for (int i = 0; i < data9.Count; i++)
                {
                    Masskette mx = new Masskette(data9[i].Startpunkt, data9[i].Endpunkt, Colors.Blue, "x", 40, "unbenannt");
                    Children.Add(mx);

                    // These labels and the box-height labels use "{0:0.##}", so they show up to
                    // two decimals, for example 12.345 as "12.35", while the other blocks show
                    // one.
                    var t1 = new Textfeld(data9[i].Startpunkt, data9[i].Endpunkt, mx.Mittelpunkt, System.Windows.Media.Colors.Blue, data9[i].BindingName, "{0:0.##}", "");


                    Binding myBinding = new Binding(data9[i].BindingName);
                    myBinding.Source = this;
                    myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBinding.Mode = BindingMode.TwoWay;
                    BindingOperations.SetBinding(t1, Textfeld.InhaltProperty, myBinding);

                    Binding myBindingTT = new Binding(data9[i].BindingName + "TT");
                    myBindingTT.Source = sharedMainWindow.mainViewModel;
                    myBindingTT.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingTT.Mode = BindingMode.OneWay;

                    BindingOperations.SetBinding(t1, Textfeld.ToolTipTextProperty, myBindingTT);

                    Children.Add(t1);
                }
            }

            if (sharedMainWindow.mainViewModel.AnsAnkerplatteChecked)
            {
                // boxHöhe
                var data10 = new ObservableCollection<MasskettenData>();
                data10 = MasskettenStatics.getPointsMK(false, true, true, false, true, false, false, false);

                for (int i = 0; i < data10.Count; i++)
                {
                    var Höheabs = -40d;

                    if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
                        Höheabs = -80d;

                    Masskette mx = new Masskette(data10[i].Startpunkt, data10[i].Endpunkt, Colors.Blue, "z", Höheabs, "unbenannt");
                    Children.Add(mx);
                    // Same "{0:0.##}" two-decimal format as the box width labels.
                    var t1 = new Textfeld(data10[i].Startpunkt, data10[i].Endpunkt, mx.Mittelpunkt, System.Windows.Media.Colors.Blue, data10[i].BindingName, "{0:0.##}", "");

                    Binding myBinding = new Binding(data10[i].BindingName);
                    myBinding.Source = this;
                    myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBinding.Mode = BindingMode.TwoWay;
                    BindingOperations.SetBinding(t1, Textfeld.InhaltProperty, myBinding);

                    Binding myBindingTT = new Binding(data10[i].BindingName + "TT");
                    myBindingTT.Source = sharedMainWindow.mainViewModel;
                    myBindingTT.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingTT.Mode = BindingMode.OneWay;

                    BindingOperations.SetBinding(t1, Textfeld.ToolTipTextProperty, myBindingTT);
                    Children.Add(t1);
                }
            }

            if (sharedMainWindow.mainViewModel.AnsAnkerplatteChecked)
            {
                //abstand_e
                var data11 = new ObservableCollection<MasskettenData>();
                data11 = MasskettenStatics.getPointsMK(false, true, false, false, false, true, false, false);

                for (int i = 0; i < data11.Count; i++)
                {
                    Masskette mx = new Masskette(data11[i].Startpunkt, data11[i].Endpunkt, Colors.Blue, "yz", 40, "unbenannt");
                    Children.Add(mx);
                    var t1 = new Textfeld(data11[i].Startpunkt, data11[i].Endpunkt, mx.Mittelpunkt, System.Windows.Media.Colors.Blue, data11[i].BindingName, "{0:0.#}", "");

                    // For the AbstandEText label, the first Textfeld is discarded and rebuilt with
                    // its start, end and midpoint moved by 11 in x and z; only the rebuilt one
                    // gets bindings and is added.
                    if (data11[i].BindingName == "AbstandEText")
                    {
                        var S11_start = new Point3D(data11[i].Startpunkt.X + 11, data11[i].Startpunkt.Y, data11[i].Startpunkt.Z + 11);
                        var S11_end = new Point3D(data11[i].Endpunkt.X + 11, data11[i].Endpunkt.Y, data11[i].Endpunkt.Z + 11);
                        var S11_mitte = new Point3D(mx.Mittelpunkt.X + 11, mx.Mittelpunkt.Y, mx.Mittelpunkt.Z + 11);
                        t1 = new Textfeld(S11_start, S11_end, S11_mitte, System.Windows.Media.Colors.Blue, data11[i].BindingName, "{0:0.#}", "");
                    }

                    Binding myBinding = new Binding(data11[i].BindingName);
                    myBinding.Source = this;
                    myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBinding.Mode = BindingMode.TwoWay;
                    BindingOperations.SetBinding(t1, Textfeld.InhaltProperty, myBinding);

                    Binding myBindingTT = new Binding(data11[i].BindingName + "TT");
                    myBindingTT.Source = sharedMainWindow.mainViewModel;
                    myBindingTT.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    myBindingTT.Mode = BindingMode.OneWay;

                    BindingOperations.SetBinding(t1, Textfeld.ToolTipTextProperty, myBindingTT);
                    Children.Add(t1);
                }
            }


        }


        /// <summary>
        /// Passes the name and colour to every Textfeld among Children; whether a given label
        /// reacts depends on Textfeld.setFarbe. Other child types are skipped.
        /// </summary>
        public void aendereFarbe(string name, Color neueFarbe)
        {
            foreach (var child in Children)
            {
                if (child is Textfeld)
                {
                    ((Textfeld)child).setFarbe(name, neueFarbe);
                }
            }
        }


        /// <summary>
        /// Returns true for two doubles within 1e-36 of each other, or for two equal bools; mixed
        /// types, a null, or doubles further apart all return false.
        /// </summary>
        private static Boolean dEquals(object d1, object d2)
        {
            if ((d1 is double) && (d2 is double))
            {
                double dd1 = (double)d1;
                double dd2 = (double)d2;

                // The band is 1e-36 wide on either side, so for ordinary magnitudes adding it
                // leaves the value unchanged and this acts as an exact comparison.
                if ((dd1 <= (dd2 + 0.000000000000000000000000000000000001)) &&
                    (dd1 >= (dd2 - 0.000000000000000000000000000000000001)))
                {
                    return true;
                }
            }

            // Reached for any pair of doubles outside the band, and then returns false because
            // neither value is a bool.
            return ((d1 is bool) && (d2 is bool) && ((bool)d1).Equals((bool)d2));
        }

        /// <summary>
        /// Returns sectorAnzahl points on a circle centred at the origin, starting at angle -90 +
        /// winkel degrees and stepping evenly; with winkel 0 the first point is (-r, 0).
        /// </summary>
        private static List<Backend.Point2D> createAnchorCircle(double circleDurchmesser,double sectorAnzahl, double winkel)
        {
            List<Backend.Point2D> l = new List<Backend.Point2D>();

            double x, y;
            double r = circleDurchmesser / 2;
            // Floating-point division because sectorAnzahl is double: 360 / 32 = 11.25 degrees per
            // step.
            double deltaW = 360 / sectorAnzahl;

            for (int i = 0; i < sectorAnzahl; i++)
            {
                // x uses Sin and y uses Cos. For i = 0 the angle is -90, giving x = -r and y = 0;
                // for i = 16 it is 90, giving x = r and y ≈ 0.
                y = r * Math.Cos(Math.PI / 180 * (deltaW * i - 90 + winkel));
                x = r * Math.Sin(Math.PI / 180 * (deltaW * i - 90 + winkel));

                l.Add(new Backend.Point2D(x, y));
            }

            return l;
        }


    }
}
