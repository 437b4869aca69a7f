/*
 * Builds and redraws a 3D overlay of load arrows: green axis rays labelled x, y and z, dimension
 * chains for any load eccentricity, and one force or moment arrow per load component, each
 * followed by a value label. zeichneBauteil reads geometry, mode flags and load values from the
 * shared main view model, clears Children and adds everything again. The constructor runs it once,
 * and each change of NeuZeichnen runs it again along with SchichthoeheAendern, which lifts the
 * whole group. Value labels get two-way bindings to this object's double dependency properties.
 * When an arrow reports a double-click, empfangeKindBenachrichtigung flips the sign of the label
 * added right after that arrow, so it depends on the order in which zeichneBauteil adds children.
 */
using SharedLib.Backend;
using SharedLib.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace SharedLib.Models
{


	/// <summary>
	/// A ModelVisual3D whose Children are thrown away and rebuilt on every redraw, so no child may
	/// be kept or changed from outside across redraws.
	/// </summary>
	public class Lastpfeile : ModelVisual3D
	{
		/// <summary>
		/// Static, so every instance shares both lights; each construction runs setSzene and
		/// overwrites them with new objects.
		/// </summary>
		static DirectionalLight myDirectionalLight;
		static DirectionalLight myDirectionalLightBack;

		/// <summary>
		/// Handles notifications that child arrows send up. For a double-click it finds the child
		/// that is the sender, using its serialID, then turns to the first Textfeld after it in
		/// Children and negates the first non-zero value property it finds there.
		/// </summary>
		public void empfangeKindBenachrichtigung(object sender, string eventName, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Any other event name is ignored and the mouse event is left unhandled.
			if (eventName.Equals("doppelClick"))
			{
				// The event is marked handled before the search, so it is consumed even when no
				// matching arrow or label is found.
				e.Handled = true;
				// Once true it is never reset, so every later child is checked as a possible
				// label.
				bool gefunden = false;
				for (int i = 0; i < Children.Count(); i++)
				{
					if (Children[i] is Momentenpfeil)
					{
						// Both the child and the sender must be the same arrow type with equal
						// serialID; a Kraftpfeil sender never matches a Momentenpfeil child, even
						// with the same serialID.
						if (sender is Momentenpfeil && ((Momentenpfeil)sender).serialID == ((Momentenpfeil)Children[i]).serialID)
						{
							gefunden = true;
						}
					}
					else if (Children[i] is Kraftpfeil)
					{
						if (sender is Kraftpfeil && ((Kraftpfeil)sender).serialID == ((Kraftpfeil)Children[i]).serialID)
						{
							gefunden = true;
						}
					}
					// Once the arrow has been seen, the first following child that is a Textfeld
					// is its label. Only that label is examined, and the handler returns after it.
					if (Children[i] is Textfeld && gefunden)
					{
						// Reflection walks the public properties of the label's runtime type, so a
						// subclass with both Inhalt and Inhalt2 can have either one flipped.
						foreach (PropertyInfo info in Children[i].GetType().GetProperties())
						{
							if (info.Name.Equals("Inhalt") || info.Name.Equals("Inhalt2"))
							{
								// The unboxing cast throws InvalidCastException if the property
								// does not hold a double.
								double val = (double)info.GetValue(Children[i]);
								// Values within 1e-25 of zero are not flipped, so there is no
								// change between 0 and -0. If Inhalt is zero, the loop moves on to
								// Inhalt2.
								if (!(val >= -0.0000000000000000000000001 && val <= 0.0000000000000000000000001))
								{
									val *= -1.0;
									// The negated value is written back through the same property.
									// For example, 12.5 becomes -12.5, and the handler stops at
									// once, so Inhalt2 is only flipped when Inhalt is about zero.
									info.SetValue(Children[i], val);
									return;
								}
							}

						}
						// Reached when both values are about zero: nothing is flipped, and later
						// Textfeld children are never looked at.
						return;


					}
				}
			}
		}


		/// <summary>
		/// A redraw trigger: its value carries no meaning, and only a change between true and false
		/// starts a redraw.
		/// </summary>
		public bool NeuZeichnen
		{
			get { return (bool)GetValue(NeuZeichnenProperty); }
			set { SetValue(NeuZeichnenProperty, value); }
		}

		/// <summary>
		/// The default is true, and the changed callback fires only when the stored value really
		/// changes, so setting true again does nothing. Callers toggle it to ask for a redraw.
		/// </summary>
		public static readonly DependencyProperty NeuZeichnenProperty =
			DependencyProperty.Register("NeuZeichnen", typeof(bool), typeof(Lastpfeile), new PropertyMetadata(true, OnNeuZeichnenChanged));

		/// <summary>
		/// Runs zeichneBauteil and then SchichthoeheAendern on the instance whose property changed.
		/// </summary>
		private static void OnNeuZeichnenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			System.Console.WriteLine("OnNeuZeichnenChanged in Lastpfeile.cs ausgeführt");
			// While ZeichenPause is set, the new value is still stored but nothing is drawn, and
			// the change is not replayed later; another toggle is needed after the pause ends.
			if (sharedMainWindow.mainViewModel.ZeichenPause == false)
			{
				((Lastpfeile)d).zeichneBauteil();
				((Lastpfeile)d).SchichthoeheAendern();
			}
		}

		static System.Random zufall = new System.Random();

		/// <summary>
		/// Eccentricity along the drawing's x axis. zeichneBauteil reads it as XMin, so all arrows
		/// shift by it, and it is the two-way binding source of the x dimension label.
		/// </summary>
		public double ExzentricXText
		{
			get { return (double)GetValue(ExzentricXTextProperty); }
			set { SetValue(ExzentricXTextProperty, value); }
		}

		/// <summary>
		/// With the default 0.0, no x dimension chain is drawn, since zeichneBauteil tests this
		/// value for exact equality with 0.0.
		/// </summary>
		public static readonly DependencyProperty ExzentricXTextProperty =
			DependencyProperty.Register("ExzentricXText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		/// <summary>
		/// Eccentricity along the drawing's z axis, read as ZMin; arrows shift by its negative in
		/// z.
		/// </summary>
		public double ExzentricYText
		{
			get { return (double)GetValue(ExzentricYTextProperty); }
			set { SetValue(ExzentricYTextProperty, value); }
		}

		public static readonly DependencyProperty ExzentricYTextProperty =
			DependencyProperty.Register("ExzentricYText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		/// <summary>
		/// This property and the five after it are binding sources for single-value labels. In
		/// single-value mode the Textfeld for each component binds Inhalt two-way to the matching
		/// property.
		/// </summary>
		public double NzdText
		{
			get { return (double)GetValue(NzdTextProperty); }
			set { SetValue(NzdTextProperty, value); }
		}

		public static readonly DependencyProperty NzdTextProperty =
			DependencyProperty.Register("NzdText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		public double VxdText
		{
			get { return (double)GetValue(VxdTextProperty); }
			set { SetValue(VxdTextProperty, value); }
		}

		public static readonly DependencyProperty VxdTextProperty =
			DependencyProperty.Register("VxdText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		public double VydText
		{
			get { return (double)GetValue(VydTextProperty); }
			set { SetValue(VydTextProperty, value); }
		}

		public static readonly DependencyProperty VydTextProperty =
			DependencyProperty.Register("VydText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		public double MzdText
		{
			get { return (double)GetValue(MzdTextProperty); }
			set { SetValue(MzdTextProperty, value); }
		}

		public static readonly DependencyProperty MzdTextProperty =
			DependencyProperty.Register("MzdText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		public double MxdText
		{
			get { return (double)GetValue(MxdTextProperty); }
			set { SetValue(MxdTextProperty, value); }
		}

		public static readonly DependencyProperty MxdTextProperty =
			DependencyProperty.Register("MxdText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		public double MydText
		{
			get { return (double)GetValue(MydTextProperty); }
			set { SetValue(MydTextProperty, value); }
		}

		public static readonly DependencyProperty MydTextProperty =
			DependencyProperty.Register("MydText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		/// <summary>
		/// This property and the five after it are binding sources for the first value of two-value
		/// labels, or for the only value when min equals max. Which kind of label is used is
		/// decided from the main view model's values, not from these.
		/// </summary>
		public double NzdMinText
		{
			get { return (double)GetValue(NzdMinTextProperty); }
			set { SetValue(NzdMinTextProperty, value); }
		}

		public static readonly DependencyProperty NzdMinTextProperty =
			DependencyProperty.Register("NzdMinText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		public double VxdMinText
		{
			get { return (double)GetValue(VxdMinTextProperty); }
			set { SetValue(VxdMinTextProperty, value); }
		}

		public static readonly DependencyProperty VxdMinTextProperty =
			DependencyProperty.Register("VxdMinText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		public double VydMinText
		{
			get { return (double)GetValue(VydMinTextProperty); }
			set { SetValue(VydMinTextProperty, value); }
		}

		public static readonly DependencyProperty VydMinTextProperty =
			DependencyProperty.Register("VydMinText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));


		public double MzdMinText
		{
			get { return (double)GetValue(MzdMinTextProperty); }
			set { SetValue(MzdMinTextProperty, value); }
		}

		public static readonly DependencyProperty MzdMinTextProperty =
			DependencyProperty.Register("MzdMinText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		public double MxdMinText
		{
			get { return (double)GetValue(MxdMinTextProperty); }
			set { SetValue(MxdMinTextProperty, value); }
		}

		public static readonly DependencyProperty MxdMinTextProperty =
			DependencyProperty.Register("MxdMinText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		public double MydMinText
		{
			get { return (double)GetValue(MydMinTextProperty); }
			set { SetValue(MydMinTextProperty, value); }
		}

		public static readonly DependencyProperty MydMinTextProperty =
			DependencyProperty.Register("MydMinText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		/// <summary>
		/// This property and the five after it feed Inhalt2 of each two-value label; they are bound
		/// only when min and max differ or are both zero.
		/// </summary>
		public double NzdMaxText
		{
			get { return (double)GetValue(NzdMaxTextProperty); }
			set { SetValue(NzdMaxTextProperty, value); }
		}

		public static readonly DependencyProperty NzdMaxTextProperty =
			DependencyProperty.Register("NzdMaxText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		public double VxdMaxText
		{
			get { return (double)GetValue(VxdMaxTextProperty); }
			set { SetValue(VxdMaxTextProperty, value); }
		}

		public static readonly DependencyProperty VxdMaxTextProperty =
			DependencyProperty.Register("VxdMaxText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		public double VydMaxText
		{
			get { return (double)GetValue(VydMaxTextProperty); }
			set { SetValue(VydMaxTextProperty, value); }
		}

		public static readonly DependencyProperty VydMaxTextProperty =
			DependencyProperty.Register("VydMaxText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));


		public double MzdMaxText
		{
			get { return (double)GetValue(MzdMaxTextProperty); }
			set { SetValue(MzdMaxTextProperty, value); }
		}

		public static readonly DependencyProperty MzdMaxTextProperty =
			DependencyProperty.Register("MzdMaxText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		public double MxdMaxText
		{
			get { return (double)GetValue(MxdMaxTextProperty); }
			set { SetValue(MxdMaxTextProperty, value); }
		}

		public static readonly DependencyProperty MxdMaxTextProperty =
			DependencyProperty.Register("MxdMaxText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		public double MydMaxText
		{
			get { return (double)GetValue(MydMaxTextProperty); }
			set { SetValue(MydMaxTextProperty, value); }
		}

		public static readonly DependencyProperty MydMaxTextProperty =
			DependencyProperty.Register("MydMaxText", typeof(double), typeof(Lastpfeile), new PropertyMetadata(0.0));

		/// <summary>
		/// Moves the whole overlay up by AbstandEText when that option is on, or back to no lift
		/// when it is off. Each call builds a new transform and replaces the old one, so offsets
		/// never add up.
		/// </summary>
		public void SchichthoeheAendern()
		{
			if (sharedMainWindow.mainViewModel.AbstandETextEnabled)
			{
				// A new Transform3DGroup holding one translation in y, the drawing's vertical
				// axis.
				Transform3DGroup transformGroup = new Transform3DGroup();
				TranslateTransform3D translate2 = new TranslateTransform3D();
				translate2.OffsetY = sharedMainWindow.mainViewModel.InputViewModel.AbstandEText;
				transformGroup.Children.Add(translate2);

				this.Transform = transformGroup;
			}
			else
			{
				// Setting an explicit zero offset undoes a lift left by an earlier call with the
				// option on.
				Transform3DGroup transformGroup = new Transform3DGroup();
				TranslateTransform3D translate2 = new TranslateTransform3D();
				translate2.OffsetY = 0;
				transformGroup.Children.Add(translate2);
				this.Transform = transformGroup;
			}

		}

		/// <summary>
		/// Outside design mode it sets Content and draws once. It never calls SchichthoeheAendern,
		/// so no lift is applied until NeuZeichnen changes or a caller runs it.
		/// </summary>
		public Lastpfeile()
		{
			// In the designer the constructor stops here, so no main view model is read and no
			// children are built.
			if (DesignerProperties.GetIsInDesignMode(this)) { return; }
			// Content is set before the children are drawn, so the model group is in place before
			// zeichneBauteil fills Children.
			Content = setSzene();
			zeichneBauteil();
		}

		/// <summary>
		/// Creates the two directional lights, stores them in the static fields and returns the
		/// model group that the constructor assigns to Content.
		/// </summary>
		private Model3DGroup setSzene()
		{
			Model3DGroup lights = new Model3DGroup();


			// Overwrites the shared static field, so the most recently constructed instance
			// decides which light objects are held.
			myDirectionalLight = new DirectionalLight();
			myDirectionalLight.Color = (Color)ColorConverter.ConvertFromString("#303030");
			myDirectionalLight.Direction = new Vector3D(-300, -500, -300);

			myDirectionalLightBack = new DirectionalLight();
			myDirectionalLightBack.Color = (Color)ColorConverter.ConvertFromString("#2e2e2e");
			myDirectionalLightBack.Direction = new Vector3D(1000, 2000, 1000);


			return lights;
		}

		/// <summary>
		/// Rebuilds every child from the main view model. It draws only when AnsLastenChecked is
		/// set. It uses one of two modes: min/max mode, where each component may have a range, or
		/// single-value mode, with one value per component. Arrows are added right before their
		/// labels so that empfangeKindBenachrichtigung can pair them.
		/// </summary>
		private void zeichneBauteil()
		{
			// Returns before Children.Clear, so with no selected actions the children from the
			// last draw stay on screen.
			if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen == null) { return; }

			// YMax is the height at which the rays, the horizontal arrows and the dimension chains
			// are drawn; XMax and ZMax start at the concrete edge positions.
			double YMax = sharedMainWindow.mainViewModel.InputViewModel.DimtText;
			double XMin = ExzentricXText;
			double ZMin = ExzentricYText;
			double XMax = sharedMainWindow.mainViewModel.BetonrandXpos;
			double ZMax = sharedMainWindow.mainViewModel.BetonrandYpos;
			List<Point2D> EckPunkt = new List<Point2D>();

			// Cleared before drawing, so repeated calls replace the children rather than add to
			// them.
			Children.Clear();
			// For the plate with Id 30000 the arrows sit at height 0 and the edge extents are
			// kept. For any other positive Id, the plate corners may widen them; Ids of zero or
			// below use the edges alone.
			if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 30000)
			{
				YMax = 0;

			}
			else if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id > 0)
			{

				// The corner list must not be empty: Last() and First() throw
				// InvalidOperationException on an empty sequence.
				EckPunkt = sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.PlattenEckpunkte;

				// XMax becomes the larger of the rightmost corner X and the edge, so the arrows
				// clear both the plate and the edge.
				XMax = Math.Max(EckPunkt.OrderBy(t => t.X).Last().X, XMax);
				// Corner Y values are mapped to negative z, so the smallest Y is taken and its
				// absolute value compared with the edge.
				ZMax = Math.Max(Math.Abs(EckPunkt.OrderBy(t => t.Y).First().Y), ZMax);

			}

			// The extents become lengths measured from the eccentric load point, and later
			// positions add XMin or subtract ZMin back. For example, with XMax 300 and XMin 50,
			// XMax becomes 250, and the Vxd arrow at XMax + 230 + XMin lands at 530, which is 230
			// beyond the original edge.
			XMax -= XMin;
			ZMax -= ZMin;

			// Everything else, rays, dimensions and arrows, is drawn only when this flag is on;
			// otherwise Children stays empty after the Clear.
			if (sharedMainWindow.mainViewModel.AnsLastenChecked)
			{
				//Laststrahl für x
				List<Point3D> Punkte = new List<Point3D>();
				// One point every 10 units, covering the length plus 200. With XMax 250 and XMin
				// 50: ceil(450 / 10) = 45 points from x = 50 to x = 490, and the "x" label goes at
				// (45 - 2) * 10 + 50 = 480.
				double anzahl = Math.Ceiling((XMax + 200) / 10.0);
				for (int i = 0; i < anzahl; i++)
				{
					Punkte.Add(new Point3D(i * 10 + XMin, YMax, 0 - ZMin));
				}
				Linie3D LS = new Linie3D(ref Punkte, 1, Colors.Green, 1, null, "xz", false);
				Children.Add(LS);
				Textfeld tf = new Textfeld("x", new Point3D((anzahl - 2) * 10 + XMin, YMax, -15 - ZMin), Colors.Green, "unbenannt", 15, 20);
				Children.Add(tf);

				//Laststrahl für z
				List<Point3D> PunkteZ = new List<Point3D>();
				// The second ray runs from the load point toward negative z, which the label calls
				// "y"; the drawing's z points opposite to the plate's y.
				double anzahl2 = Math.Ceiling((ZMax + 200) / 10.0);
				for (int i = 0; i < anzahl2; i++)
				{
					PunkteZ.Add(new Point3D(0 + XMin, YMax, i * -10 - ZMin));
				}
				Linie3D LSz = new Linie3D(ref PunkteZ, 1, Colors.Green, 1, null, "xz", false);
				Children.Add(LSz);
				Textfeld tf2 = new Textfeld("y", new Point3D(15 + XMin, YMax, (anzahl2 - 2) * -10 - ZMin), Colors.Green, "unbenannt", 15, 20);
				Children.Add(tf2);

				//Laststrahl für y
				List<Point3D> Punkte3 = new List<Point3D>();
				// The vertical ray has a fixed 20 points, reaching 190 above YMax, and is labelled
				// "z" at 180 up, so the drawing's y axis stands for z.
				for (int i = 0; i < 20; i++)
				{
					Punkte3.Add(new Point3D(0 + XMin, YMax + i * 10, 0 - ZMin));
				}
				Linie3D LS3 = new Linie3D(ref Punkte3, 1, Colors.Green, 1, "", "yz", false);
				Children.Add(LS3);
				Textfeld tf3 = new Textfeld("z", new Point3D(15 + XMin, YMax + 180, 0 - ZMin), Colors.Green, "unbenannt", 15, 20);
				Children.Add(tf3);


				// Exact comparison: any non-zero eccentricity, however small, gets a dimension
				// chain.
				if (!ExzentricXText.Equals(0.0))
				{
					//Masskette für Exzentrizität in x-Richtung
					Masskette MK = new Masskette(new Point3D(0, YMax, -1 * ZMax - 150 - ZMin), new Point3D(0 + XMin, YMax, -1 * ZMax - 150 - ZMin), Colors.Green, "x", 0, "unbenannt");
					Children.Add(MK);
					// The label sits at the middle of the chain, XMin / 2, 20 units nearer the
					// load than the chain. Its binding makes the shown value follow
					// ExzentricXText.
					Textfeld tfOben = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(XMin / 2, YMax, -1 * ZMax - 130 - ZMin), Colors.Green, "ExzentricXText", "{0:0.##}", "");
					Binding myBinding = new Binding("ExzentricXText");
					myBinding.Source = this;
					myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
					myBinding.Mode = BindingMode.TwoWay;
					BindingOperations.SetBinding(tfOben, Textfeld.InhaltProperty, myBinding);
					Children.Add(tfOben);
				}

				// Same as the x case, but the chain runs along z, 150 beyond the x extent, with
				// its label at half the z eccentricity.
				if (!ExzentricYText.Equals(0.0))
				{
					//Masskette für Exzentrizität in z-Richtung
					Masskette MK = new Masskette(new Point3D(XMax + 150 + XMin, YMax, 0), new Point3D(XMax + 150 + XMin, YMax, 0 - ZMin), Colors.Green, "z", 0, "unbenannt");
					Children.Add(MK);
					Textfeld tfZ = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(XMax + 130 + XMin, YMax, 0 - ZMin / 2), Colors.Green, "ExzentricYText", "{0:0.##}", "");
					Binding myBinding = new Binding("ExzentricYText");
					myBinding.Source = this;
					myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
					myBinding.Mode = BindingMode.TwoWay;
					BindingOperations.SetBinding(tfZ, Textfeld.InhaltProperty, myBinding);
					Children.Add(tfZ);
				}

				// && binds tighter than ||, so this is min/max mode either when not printing and
				// the selected action has Id 3, or whenever DrucktDynamic is set, whatever the
				// other flags.
				if (sharedMainWindow.mainViewModel.DruckvorgangAktiv == false && sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.SelectedEinwirkung.Id == 3 || sharedMainWindow.mainViewModel.DrucktDynamic)
				{
					//Kraftpfeile Nzd
					if (sharedMainWindow.mainViewModel.NzdMaxText.Equals(sharedMainWindow.mainViewModel.NzdMinText) && !sharedMainWindow.mainViewModel.NzdMaxText.Equals(0.0))
					{
						// Min and max are equal and non-zero here, so a single green arrow is
						// drawn. Otherwise the blue arrow below stands for a range or a zero
						// value.
						double rot = 0;
						// A negative value turns the arrow by 180 degrees. In the overview
						// printout the sign is not shown, and the arrow keeps its base direction.
						if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.NzdMax < 0 && !sharedMainWindow.mainViewModel.DrucktUebersicht)
						{
							rot = 180;
						}
						// The vertical force arrow sits at a fixed height of 230, not relative to
						// YMax, straight above the load point.
						Kraftpfeil kraft = new Kraftpfeil(new Vector3D(0, 0, -1), rot, new Point3D(0 + XMin, 230, 0 - ZMin), Colors.Green, false, "NzdText");
						Children.Add(kraft);
					}
					else
					{
						// A range or a zero gets a blue arrow with the base rotation, with no sign
						// test.
						Kraftpfeil kraft = new Kraftpfeil(new Vector3D(0, 0, -1), 0, new Point3D(0 + XMin, 230, 0 - ZMin), Colors.CornflowerBlue, true, "NzdText");
						Children.Add(kraft);
					}

					//Textfeld Nzd
					if (sharedMainWindow.mainViewModel.DrucktUebersicht)
					{
						// The overview printout shows only the component symbol as text, with no
						// binding to a value.
						Textfeld tfNzd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(50 + XMin, 225, 0 - ZMin), Colors.Black, "NzdText", "Nzd", "");
						Children.Add(tfNzd);
					}
					else if (sharedMainWindow.mainViewModel.NzdMaxText.Equals(sharedMainWindow.mainViewModel.NzdMinText) && !sharedMainWindow.mainViewModel.NzdMaxText.Equals(0.0))
					{
						// The format has a second section without a minus sign, so -12.5 shows as
						// "12.5 kN"; the arrow's rotation carries the sign instead.
						Textfeld tfNzd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(50 + XMin, 225, 0 - ZMin), Colors.Black, "NzdMinText", "{0:0.##;0.##} kN", "");
						Binding myBindingInhalt = new Binding("NzdMinText");
						myBindingInhalt.Source = this;
						myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfNzd, Textfeld.InhaltProperty, myBindingInhalt);
						Children.Add(tfNzd);
					}
					else
					{
						// The two numbers are first formatted as strings with explicit signs, so
						// the outer 0.## is ignored for them. Min -5 and max 12.5 give "-5
						// kN/+12.5 kN". This string is used only to measure the label size.
						String inhalt = String.Format("{0:0.##} kN/{1:0.##} kN", sharedMainWindow.mainViewModel.NzdMinText.ToString("+0.##;-0.##;0"), sharedMainWindow.mainViewModel.NzdMaxText.ToString("+0.##;-0.##;0"));
						Size groesse = groesseBerechnen(inhalt);
						// Two-value labels are shifted to x offset 75 instead of 50, away from the
						// arrow, for the wider text.
						TextfeldPlus tfNzd = new TextfeldPlus(new Point3D(75 + XMin, 225, 0 - ZMin), groesse, Colors.Black, "NzdMinText", "NzdMaxText", "{0:+0.##;-0.##;0} kN", "");
						Binding myBindingInhalt = new Binding("NzdMinText");
						myBindingInhalt.Source = this;
						myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfNzd, TextfeldPlus.InhaltProperty, myBindingInhalt);

						Binding myBindingInhalt2 = new Binding("NzdMaxText");
						myBindingInhalt2.Source = this;
						myBindingInhalt2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt2.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfNzd, TextfeldPlus.Inhalt2Property, myBindingInhalt2);
						Children.Add(tfNzd);
					}

					//Kraftpfeile Vxd
					if (sharedMainWindow.mainViewModel.VxdMaxText.Equals(sharedMainWindow.mainViewModel.VxdMinText) && !sharedMainWindow.mainViewModel.VxdMaxText.Equals(0.0))
					{
						// Horizontal forces start at 90 degrees and turn to 270 when negative.
						double rot = 90;
						if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.VxdMax < 0 && !sharedMainWindow.mainViewModel.DrucktUebersicht)
						{
							rot = 270;
						}
						// The Vxd arrow sits 230 beyond the x extent, on the x ray at height YMax.
						Kraftpfeil kraftX = new Kraftpfeil(new Vector3D(0, 0, -1), rot, new Point3D(XMax + 230 + XMin, YMax, 0 - ZMin), Colors.Green, false, "VxdText");
						Children.Add(kraftX);
					}
					else
					{
						Kraftpfeil kraftX = new Kraftpfeil(new Vector3D(0, 0, -1), 90, new Point3D(XMax + 230 + XMin, YMax, 0 - ZMin), Colors.CornflowerBlue, true, "VxdText");
						Children.Add(kraftX);
					}

					//Textfeld Vxd
					if (sharedMainWindow.mainViewModel.DrucktUebersicht)
					{
						Textfeld tfVxd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(XMax + 225 + XMin, YMax, 25 - ZMin), Colors.Black, "VxdText", "Vxd", "");
						Children.Add(tfVxd);
					}
					else if (sharedMainWindow.mainViewModel.VxdMaxText.Equals(sharedMainWindow.mainViewModel.VxdMinText) && !sharedMainWindow.mainViewModel.VxdMaxText.Equals(0.0))
					{
						Textfeld tfVxd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(XMax + 225 + XMin, YMax, 25 - ZMin), Colors.Black, "VxdMinText", "{0:0.##;0.##} kN", "");
						Binding myBindingInhalt = new Binding("VxdMinText");
						myBindingInhalt.Source = this;
						myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfVxd, Textfeld.InhaltProperty, myBindingInhalt);
						Children.Add(tfVxd);
					}
					else
					{
						// Builds the same signed "min kN/max kN" preview as for Nzd; for example,
						// 0 and 3.456 give "0 kN/+3.46 kN".
						string text = String.Format("{0:0.##} kN/{1:0.##} kN", String.Format("{0:+0.##;-0.##;0}", sharedMainWindow.mainViewModel.VxdMinText), String.Format("{0:+0.##;-0.##;0}", sharedMainWindow.mainViewModel.VxdMaxText));
						Size groesse = groesseBerechnen(text);
						// This two-value label sits 20 below YMax, unlike the single-value Vxd
						// label.
						TextfeldPlus tfVxd = new TextfeldPlus(new Point3D(XMax + 225 + XMin, YMax - 20, 25 - ZMin), groesse, Colors.Black, "VxdMinText", "VxdMaxText", "{0:+0.##;-0.##;0} kN", "");

						Binding myBindingInhalt = new Binding("VxdMinText");
						myBindingInhalt.Source = this;
						myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfVxd, TextfeldPlus.InhaltProperty, myBindingInhalt);

						Binding myBindingInhalt2 = new Binding("VxdMaxText");
						myBindingInhalt2.Source = this;
						myBindingInhalt2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt2.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfVxd, TextfeldPlus.Inhalt2Property, myBindingInhalt2);

						Children.Add(tfVxd);
					}

					//Kraftpfeile Vyd
					if (sharedMainWindow.mainViewModel.VydMaxText.Equals(sharedMainWindow.mainViewModel.VydMinText) && !sharedMainWindow.mainViewModel.VydMaxText.Equals(0.0))
					{
						double rot = 90;
						if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.VydMax < 0 && !sharedMainWindow.mainViewModel.DrucktUebersicht)
						{
							rot = 270;
						}
						// The Vyd arrow points along negative x and sits 230 beyond the z extent,
						// on the negative-z ray.
						Kraftpfeil kraftZ = new Kraftpfeil(new Vector3D(-1, 0, 0), rot, new Point3D(0 + XMin, YMax, -1 * ZMax - 230 - ZMin), Colors.Green, false, "VydText");
						Children.Add(kraftZ);
					}
					else
					{
						Kraftpfeil kraftZ = new Kraftpfeil(new Vector3D(-1, 0, 0), 90, new Point3D(0 + XMin, YMax, -1 * ZMax - 230 - ZMin), Colors.CornflowerBlue, true, "VydText");
						Children.Add(kraftZ);
					}

					//Textfeld Vyd
					if (sharedMainWindow.mainViewModel.DrucktUebersicht)
					{
						Textfeld tfVyd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(25 + XMin, YMax, -1 * ZMax - 225 - ZMin), Colors.Black, "VydText", "Vyd", "");
						Children.Add(tfVyd);
					}
					else if (sharedMainWindow.mainViewModel.VydMaxText.Equals(sharedMainWindow.mainViewModel.VydMinText) && !sharedMainWindow.mainViewModel.VydMaxText.Equals(0.0))
					{
						Textfeld tfVyd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(25 + XMin, YMax, -1 * ZMax - 225 - ZMin), Colors.Black, "VydMinText", "{0:0.##;0.##} kN", "");
						Binding myBindingInhalt = new Binding("VydMinText");
						myBindingInhalt.Source = this;
						myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfVyd, Textfeld.InhaltProperty, myBindingInhalt);
						Children.Add(tfVyd);
					}
					else
					{
						String inhalt = String.Format("{0:0.##} kN/{1:0.##} kN", String.Format("{0:+0.##;-0.##;0}", sharedMainWindow.mainViewModel.VydMinText), String.Format("{0:+0.##;-0.##;0}", sharedMainWindow.mainViewModel.VydMaxText));
						Size groesse = groesseBerechnen(inhalt);
						TextfeldPlus tfVyd = new TextfeldPlus(new Point3D(60 + XMin, YMax, -1 * ZMax - 220 - ZMin), groesse, Colors.Black, "VydMinText", "VydMaxText", "{0:+0.##;-0.##;0} kN", "");
						Binding myBindingInhalt = new Binding("VydMinText");
						myBindingInhalt.Source = this;
						myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfVyd, TextfeldPlus.InhaltProperty, myBindingInhalt);
						Binding myBindingInhalt2 = new Binding("VydMaxText");
						myBindingInhalt2.Source = this;
						myBindingInhalt2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt2.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfVyd, TextfeldPlus.Inhalt2Property, myBindingInhalt2);
						Children.Add(tfVyd);
					}


					//Kraftpfeile Mxd
					if (sharedMainWindow.mainViewModel.MxdMaxText.Equals(sharedMainWindow.mainViewModel.MxdMinText) && !sharedMainWindow.mainViewModel.MxdMaxText.Equals(0.0))
					{
						double rot = 90;
						if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.MxdMax < 0 && !sharedMainWindow.mainViewModel.DrucktUebersicht)
						{
							rot = 270;
						}

						// Moment arrows take their position as a Vector3D. Mxd sits 300 beyond the
						// x extent, 70 further out than the Vxd arrow.
						Momentenpfeil kraft = new Momentenpfeil(new Vector3D(0, -1, 0), rot, new Vector3D(XMax + 300 + XMin, YMax, 0 - ZMin), Colors.Green, false, "MxdText");
						Children.Add(kraft);
					}
					else
					{
						Momentenpfeil kraft = new Momentenpfeil(new Vector3D(0, -1, 0), 90, new Vector3D(XMax + 300 + XMin, YMax, 0 - ZMin), Colors.CornflowerBlue, true, "MxdText");
						Children.Add(kraft);
					}

					//Textfeld Mxd
					if (sharedMainWindow.mainViewModel.DrucktUebersicht)
					{
						Textfeld tfMxd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(XMax + 300 + XMin, YMax + 40, 0 - ZMin), Colors.Black, "MxdText", "Mxd", "");
						Children.Add(tfMxd);
					}
					else if (sharedMainWindow.mainViewModel.MxdMaxText.Equals(sharedMainWindow.mainViewModel.MxdMinText) && !sharedMainWindow.mainViewModel.MxdMaxText.Equals(0.0))
					{
						Textfeld tfMxd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(XMax + 300 + XMin, YMax + 40, 0 - ZMin), Colors.Black, "MxdMinText", "{0:0.##;0.##} kNm", "");
						Binding myBindingInhalt = new Binding("MxdMinText");
						myBindingInhalt.Source = this;
						myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfMxd, Textfeld.InhaltProperty, myBindingInhalt);
						Children.Add(tfMxd);
					}
					else
					{
						string text = String.Format("{0:0.##} kNm/{1:0.##} kNm", String.Format("{0:+0.##;-0.##;0}", sharedMainWindow.mainViewModel.MxdMinText), String.Format("{0:+0.##;-0.##;0}", sharedMainWindow.mainViewModel.MxdMaxText));
						Size groesse = groesseBerechnen(text);
						TextfeldPlus tfMxd = new TextfeldPlus(new Point3D(XMax + 300 + XMin, YMax + 40, 0 - ZMin), groesse, Colors.Black, "MxdMinText", "MxdMaxText", "{0:+0.##;-0.##;0} kNm", "");
						Binding myBindingInhalt = new Binding("MxdMinText");
						myBindingInhalt.Source = this;
						myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfMxd, TextfeldPlus.InhaltProperty, myBindingInhalt);
						Binding myBindingInhalt2 = new Binding("MxdMaxText");
						myBindingInhalt2.Source = this;
						myBindingInhalt2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt2.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfMxd, TextfeldPlus.Inhalt2Property, myBindingInhalt2);
						Children.Add(tfMxd);
					}
					//Kraftpfeile Myd
					if (sharedMainWindow.mainViewModel.MydMaxText.Equals(sharedMainWindow.mainViewModel.MydMinText) && !sharedMainWindow.mainViewModel.MydMaxText.Equals(0.0))
					{
						// Myd starts at 0 degrees and turns to 180 when negative.
						double rot = 0;
						if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.MydMax < 0 && !sharedMainWindow.mainViewModel.DrucktUebersicht)
						{
							rot = 180;
						}
						Momentenpfeil kraft = new Momentenpfeil(new Vector3D(0, 1, 0), rot, new Vector3D(0 + XMin, YMax, -1 * ZMax - 300 - ZMin), Colors.Green, false, "MydText");
						Children.Add(kraft);
					}
					else
					{
						Momentenpfeil kraft = new Momentenpfeil(new Vector3D(0, 1, 0), 0, new Vector3D(0 + XMin, YMax, -1 * ZMax - 300 - ZMin), Colors.CornflowerBlue, true, "MydText");
						Children.Add(kraft);
					}

					//Textfeld Myd
					sharedMainWindow.mainViewModel.MaxPunktBildRechts = Math.Max(XMin, sharedMainWindow.mainViewModel.MaxPunktBildRechts);
					// Each moment label is placed 40 above the arrow height.
					if (sharedMainWindow.mainViewModel.DrucktUebersicht)
					{
						Textfeld tfMyd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(0 + XMin, YMax + 40, -1 * ZMax - 300 - ZMin), Colors.Black, "MydText", "Myd", "");
						Children.Add(tfMyd);
					}
					else if (sharedMainWindow.mainViewModel.MydMaxText.Equals(sharedMainWindow.mainViewModel.MydMinText) && !sharedMainWindow.mainViewModel.MydMaxText.Equals(0.0))
					{
						Textfeld tfMyd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(0 + XMin, YMax + 40, -1 * ZMax - 300 - ZMin), Colors.Black, "MydMinText", "{0:0.##;0.##} kNm", "");
						Binding myBindingInhalt = new Binding("MydMinText");
						myBindingInhalt.Source = this;
						myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfMyd, Textfeld.InhaltProperty, myBindingInhalt);
						Children.Add(tfMyd);
					}
					else
					{
						string text = String.Format("{0:0.##} kNm/{1:0.##} kNm", String.Format("{0:+0.##;-0.##;0}", sharedMainWindow.mainViewModel.MydMinText), String.Format("{0:+0.##;-0.##;0}", sharedMainWindow.mainViewModel.MydMaxText));
						Size groesse = groesseBerechnen(text);
						TextfeldPlus tfMyd = new TextfeldPlus(new Point3D(0 + XMin, YMax + 40, -1 * ZMax - 300 - ZMin), groesse, Colors.Black, "MydMinText", "MydMaxText", "{0:+0.##;-0.##;0} kNm", "");
						Binding myBindingInhalt = new Binding("MydMinText");
						myBindingInhalt.Source = this;
						myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfMyd, TextfeldPlus.InhaltProperty, myBindingInhalt);
						Binding myBindingInhalt2 = new Binding("MydMaxText");
						myBindingInhalt2.Source = this;
						myBindingInhalt2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt2.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfMyd, TextfeldPlus.Inhalt2Property, myBindingInhalt2);
						Children.Add(tfMyd);
					}
					//Kraftpfeile Mzd
					if (sharedMainWindow.mainViewModel.MzdMaxText.Equals(sharedMainWindow.mainViewModel.MzdMinText) && !sharedMainWindow.mainViewModel.MzdMaxText.Equals(0.0))
					{
						// For Mzd the sign test reads MzdMin; the other components read their Max
						// value.
						double rot = 90;
						if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.MzdMin < 0 && !sharedMainWindow.mainViewModel.DrucktUebersicht)
						{
							rot = 270;
						}
						// The Mzd arrow sits at a fixed height of 300 above the load point, above
						// the Nzd arrow at 230, and its label is at 325.
						Momentenpfeil kraftXM = new Momentenpfeil(new Vector3D(1, 0, 0), rot, new Vector3D(0 + XMin, 300, 0 - ZMin), Colors.Green, false, "MzdText");
						Children.Add(kraftXM);
					}
					else
					{
						Momentenpfeil kraftXM = new Momentenpfeil(new Vector3D(1, 0, 0), 90, new Vector3D(0 + XMin, 300, 0 - ZMin), Colors.CornflowerBlue, true, "MzdText");
						Children.Add(kraftXM);
					}

					//Textfeld Mzd
					if (sharedMainWindow.mainViewModel.DrucktUebersicht)
					{
						Textfeld tfMzd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(0 + XMin, 325, 0 - ZMin), Colors.Black, "MzdText", "Mzd", "");
						Children.Add(tfMzd);
					}
					else if (sharedMainWindow.mainViewModel.MzdMaxText.Equals(sharedMainWindow.mainViewModel.MzdMinText) && !sharedMainWindow.mainViewModel.MzdMaxText.Equals(0.0))
					{
						Textfeld tfMzd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(0 + XMin, 325, 0 - ZMin), Colors.Black, "MzdMinText", "{0:0.##;0.##} kNm", "");
						Binding myBindingInhalt = new Binding("MzdMinText");
						myBindingInhalt.Source = this;
						myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfMzd, Textfeld.InhaltProperty, myBindingInhalt);
						Children.Add(tfMzd);
					}
					else
					{
						string text = String.Format("{0:0.##} kNm/{1:0.##} kNm", String.Format("{0:+0.##;-0.##;0}", sharedMainWindow.mainViewModel.MzdMinText), String.Format("{0:+0.##;-0.##;0}", sharedMainWindow.mainViewModel.MzdMaxText));
						Size groesse = groesseBerechnen(text);
						TextfeldPlus tfMzd = new TextfeldPlus(new Point3D(0 + XMin, 325, 0 - ZMin), groesse, Colors.Black, "MzdMinText", "MzdMaxText", "{0:+0.##;-0.##;0} kNm", "");
						Binding myBindingInhalt = new Binding("MzdMinText");
						myBindingInhalt.Source = this;
						myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfMzd, TextfeldPlus.InhaltProperty, myBindingInhalt);
						Binding myBindingInhalt2 = new Binding("MzdMaxText");
						myBindingInhalt2.Source = this;
						myBindingInhalt2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt2.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfMzd, TextfeldPlus.Inhalt2Property, myBindingInhalt2);
						Children.Add(tfMzd);
					}

				}
				else
				{
					//Kraftpfeile Nzd
					double rot = 0;
					// Single-value mode: every arrow is green, and its rotation comes from the
					// sign of one value of the selected actions.
					if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Nzd < 0 && !sharedMainWindow.mainViewModel.DrucktUebersicht)
					{
						rot = 180;
					}
					Kraftpfeil kraft = new Kraftpfeil(new Vector3D(0, 0, -1), rot, new Point3D(0 + XMin, 230, 0 - ZMin), Colors.Green, false, "NzdText");
					Children.Add(kraft);
					//Textfeld Nzd

					if (sharedMainWindow.mainViewModel.DrucktUebersicht)
					{
						Textfeld tfNzd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(50 + XMin, 225, 0 - ZMin), Colors.Black, "NzdText", "Nzd", "");
						Children.Add(tfNzd);
					}
					else
					{
						// Binds to NzdText itself, with no Min or Max variant; the sign is again
						// hidden by the format.
						Textfeld tfNzd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(50 + XMin, 225, 0 - ZMin), Colors.Black, "NzdText", "{0:0.##;0.##} kN", "");
						Binding myBindingInhalt = new Binding("NzdText");
						myBindingInhalt.Source = this;
						myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfNzd, Textfeld.InhaltProperty, myBindingInhalt);
						Children.Add(tfNzd);
					}



					//Kraftpfeile Vxd
					double rotVxd = 90;
					// Same rule as Nzd, with base 90 and 270 when negative.
					if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Vxd < 0 && !sharedMainWindow.mainViewModel.DrucktUebersicht)
					{
						rotVxd = 270;
					}
					Kraftpfeil kraftX = new Kraftpfeil(new Vector3D(0, 0, -1), rotVxd, new Point3D(XMax + 230 + XMin, YMax, 0 - ZMin), Colors.Green, false, "VxdText");
					Children.Add(kraftX);
					//Textfeld Vxd


					if (sharedMainWindow.mainViewModel.DrucktUebersicht)
					{
						Textfeld tfVxd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(XMax + 225 + XMin, YMax, 25 - ZMin), Colors.Black, "VxdText", "Vxd", "");
						Children.Add(tfVxd);
					}
					else
					{
						Textfeld tfVxd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(XMax + 225 + XMin, YMax, 25 - ZMin), Colors.Black, "VxdText", "{0:0.##;0.##} kN", "");
						Binding myBindingInhalt = new Binding("VxdText");
						myBindingInhalt.Source = this;
						myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfVxd, Textfeld.InhaltProperty, myBindingInhalt);
						Children.Add(tfVxd);
					}

					//Kraftpfeile Vyd
					double rotVyd = 90;
					// Vyd follows the same sign and rotation rule as Vxd, on the negative-z side.
					if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Vyd < 0 && !sharedMainWindow.mainViewModel.DrucktUebersicht)
					{
						rotVyd = 270;
					}
					Kraftpfeil kraftZ = new Kraftpfeil(new Vector3D(-1, 0, 0), rotVyd, new Point3D(0 + XMin, YMax, -1 * ZMax - 230 - ZMin), Colors.Green, false, "VydText");
					Children.Add(kraftZ);
					//Textfeld Vyd

					if (sharedMainWindow.mainViewModel.DrucktUebersicht)
					{
						Textfeld tfVyd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(25 + XMin, YMax, -1 * ZMax - 225 - ZMin), Colors.Black, "VydText", "Vyd", "");
						Children.Add(tfVyd);
					}
					else
					{

						Textfeld tfVyd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(25 + XMin, YMax, -1 * ZMax - 225 - ZMin), Colors.Black, "VydText", "{0:0.##;0.##} kN", "");
						Binding myBindingInhalt = new Binding("VydText");
						myBindingInhalt.Source = this;
						myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
						myBindingInhalt.Mode = BindingMode.TwoWay;
						BindingOperations.SetBinding(tfVyd, Textfeld.InhaltProperty, myBindingInhalt);
						Children.Add(tfVyd);
					}

					// For the method with Id 2, the three moment arrows and their labels are all
					// left out; each moment has its own copy of this test.
					if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id != 2)
					{

						//Kraftpfeile Mxd
						double rotMxd = 90;
						if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Mxd < 0 && !sharedMainWindow.mainViewModel.DrucktUebersicht)
						{
							rotMxd = 270;
						}


						// Same position as the Mxd arrow in min/max mode, so both modes place it
						// 300 beyond the x extent.
						Momentenpfeil kraftXMXD = new Momentenpfeil(new Vector3D(0, -1, 0), rotMxd, new Vector3D(XMax + 300 + XMin, YMax, 0 - ZMin), Colors.Green, false, "MxdText");
						Children.Add(kraftXMXD);

						//Textfeld Mxd
						if (sharedMainWindow.mainViewModel.DrucktUebersicht)
						{
							Textfeld tfMxd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(XMax + 300 + XMin, YMax + 40, 0 - ZMin), Colors.Black, "MxdText", "Mxd", "");
							Children.Add(tfMxd);
						}
						else
						{
							Textfeld tfMxd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(XMax + 300 + XMin, YMax + 40, 0 - ZMin), Colors.Black, "MxdText", "{0:0.##;0.##} kNm", "");
							Binding myBindingInhalt = new Binding("MxdText");
							myBindingInhalt.Source = this;
							myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
							myBindingInhalt.Mode = BindingMode.TwoWay;
							BindingOperations.SetBinding(tfMxd, Textfeld.InhaltProperty, myBindingInhalt);
							Children.Add(tfMxd);
						}
					}

					if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id != 2)
					{
						//Kraftpfeile Myd
						double rotMyd = 0;
						if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Myd < 0 && !sharedMainWindow.mainViewModel.DrucktUebersicht)
						{
							rotMyd = 180;
						}

						Momentenpfeil kraftXMYD = new Momentenpfeil(new Vector3D(0, 1, 0), rotMyd, new Vector3D(0 + XMin, YMax, -1 * ZMax - 300 - ZMin), Colors.Green, false, "MydText");
						Children.Add(kraftXMYD);
						// MaxPunktBildRechts only ever grows: it becomes XMin when XMin exceeds
						// the stored value, and otherwise stays the same.
						sharedMainWindow.mainViewModel.MaxPunktBildRechts = Math.Max(XMin, sharedMainWindow.mainViewModel.MaxPunktBildRechts);

						//Textfeld Myd
						if (sharedMainWindow.mainViewModel.DrucktUebersicht)
						{
							Textfeld tfMyd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(0 + XMin, YMax + 40, -1 * ZMax - 300 - ZMin), Colors.Black, "MydText", "Myd", "");
							Children.Add(tfMyd);
						}
						else
						{
							Textfeld tfMyd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(0 + XMin, YMax + 40, -1 * ZMax - 300 - ZMin), Colors.Black, "MydText", "{0:0.##;0.##} kNm", "");
							Binding myBindingInhalt = new Binding("MydText");
							myBindingInhalt.Source = this;
							myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
							myBindingInhalt.Mode = BindingMode.TwoWay;
							BindingOperations.SetBinding(tfMyd, Textfeld.InhaltProperty, myBindingInhalt);
							Children.Add(tfMyd);
						}
					}


					if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBemessungsverfahren.Id != 2)
					{

						//Kraftpfeile Mzd
						double rotMzd = 90;
						// In this mode the sign test for Mzd reads Mzd itself.
						if (sharedMainWindow.mainViewModel.InputViewModel.SelectedEinwirkungen.Mzd < 0 && !sharedMainWindow.mainViewModel.DrucktUebersicht)
						{
							rotMzd = 270;
						}
						Momentenpfeil kraftXMZD = new Momentenpfeil(new Vector3D(1, 0, 0), rotMzd, new Vector3D(0 + XMin, 300, 0 - ZMin), Colors.Green, false, "MzdText");
						Children.Add(kraftXMZD);
						//Textfeld Mzd

						if (sharedMainWindow.mainViewModel.DrucktUebersicht)
						{
							Textfeld tfMzd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(0 + XMin, 325, 0 - ZMin), Colors.Black, "MzdText", "Mzd", "");
							Children.Add(tfMzd);
						}
						else
						{
							// Placed at the fixed height 325, matching the min/max mode label.
							Textfeld tfMzd = new Textfeld(new Point3D(0, 0, 0), new Point3D(0, 0, 0), new Point3D(0 + XMin, 325, 0 - ZMin), Colors.Black, "MzdText", "{0:0.##;0.##} kNm", "");
							Binding myBindingInhalt = new Binding("MzdText");
							myBindingInhalt.Source = this;
							myBindingInhalt.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
							myBindingInhalt.Mode = BindingMode.TwoWay;
							BindingOperations.SetBinding(tfMzd, Textfeld.InhaltProperty, myBindingInhalt);
							Children.Add(tfMzd);
						}
					}

				}


			}



		}



		/// <summary>
		/// Returns the size for a two-value label: it measures the text in Arial at a font size
		/// that grows with the plate and edge dimensions, then adds padding.
		/// </summary>
		public Size groesseBerechnen(String text)
		{

			//Bildung der Schriftgröße für die Dicke von großen Platten
			double schriftgroesse = 0;
			//x
			int groesse1 = (int)((Math.Max(sharedMainWindow.mainViewModel.InputViewModel.DimxText, sharedMainWindow.mainViewModel.InputViewModel.DimyText) - 200) / 100);
			//z
			int groesse2 = (int)((Math.Max(sharedMainWindow.mainViewModel.BetonrandYpos + sharedMainWindow.mainViewModel.BetonrandYneg, sharedMainWindow.mainViewModel.BetonrandXpos + sharedMainWindow.mainViewModel.BetonrandXneg) - 200) / 100);
			// Each dimension gives one point of font size per full 100 above 200, with the result
			// capped at 25. For example, Dimx 650 and Dimy 400 give (650 - 200) / 100 = 4.5, cut
			// to 4. Edge sums of 1000 give 8, so groesseVal is 8.
			int groesseVal = Math.Min(25, Math.Max(groesse1, groesse2));

			schriftgroesse = 12;

			// Results of zero or below, from dimensions up to 299, leave the base size of 12; the
			// largest font is 12 + 25 = 37.
			if (groesseVal > 0)
			{
				schriftgroesse += groesseVal;
			}

			// A throwaway TextBlock that never joins the visual tree; it exists only to be
			// measured.
			TextBlock wieGross = new TextBlock()
			{
				Text = text,
				FontFamily = new System.Windows.Media.FontFamily("Arial"),
				FontSize = schriftgroesse
			};
			// Measuring with unbounded space makes DesiredSize the text's natural one-line size.
			wieGross.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
			System.Windows.Size blockgroesse = wieGross.DesiredSize;
			// Adds 10 to the width and 15 to the height as padding around the measured text.
			blockgroesse.Width += 10;

			if (blockgroesse.Width < 7.1)
			{
				blockgroesse.Width = 10;
			}
			blockgroesse.Height += 15;
			if (blockgroesse.Height < 6.0)
			{
				blockgroesse.Height = 15;
			}
			return blockgroesse;
		}



		/// <summary>
		/// Compares two boxed values: doubles within an absolute tolerance of 1e-36, and bools by
		/// value. Mixed types, nulls and any other types give false.
		/// </summary>
		private static bool dEquals(object d1, object d2)
		{
			if (d1 is double && d2 is double)
			{
				double d1_d = (double)d1;
				double d2_d = (double)d2;
				// The tolerance is absolute, so for values of ordinary size it acts as exact
				// equality. For example, 1.0 plus 1e-36 rounds back to 1.0, so 1.0 and 1.0000001
				// differ.
				if (d1_d <= d2_d + 0.000000000000000000000000000000000001 && d1_d >= d2_d - 0.000000000000000000000000000000000001)
				{
					return true;
				}
			}
			else if (d1 is bool && d2 is bool && (bool)d1 == (bool)d2)
			{
				// Only two bools with the same value reach this return.
				return true;
			}
			// Reached for unequal doubles, unequal bools, mixed types and any other types.
			return false;
		}
	}
}
