using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using Windows = System.Windows;

using SharedLib.Backend;

namespace SharedLib.ViewModels
{
	/// <summary>
	/// cls_Ankergruppeneditor : INotifyPropertyChanged, cls_Ankergruppeneditor Datencontainer.
	/// </summary>
	public class AnkergruppenEditorViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// cls_Ankergruppeneditor Datencontainer Instanz.
		/// </summary>
		public static AnkergruppenEditorViewModel ankergruppenEditorViewModel;

		#region Variablen
		/// <summary>
		/// Aktive AnkerGruppe.
		/// </summary>
		private AnkerGruppe aktiveAnkerGruppe;

		/// <summary>
		/// Aktive Ankerplatte.
		/// </summary>
		private AnkerPlatte aktiveAnkerPlatte;

		/// <summary>
		/// Rastergröße.
		/// </summary>
		private double rasterSize = 50;

		/// <summary>
		/// Raster anzeigen.
		/// </summary>
		private bool showRaster;

		/// <summary>
		/// Skallierung der Abstände im Ankergruppeneditor.
		/// </summary>
		public int scaled = 0;

		/// <summary>
		/// Betonränder.
		/// </summary>
		private BetonRaender betonRaender;

		/// <summary>
		/// Ankerplattenrand X Achse.
		/// </summary>
		private double ankerplattenRandX;

		/// <summary>
		/// Ankerplattenrand Y Achse.
		/// </summary>
		private double ankerplattenRandY;

		/// <summary>
		/// Betonrandabstand rechts.
		/// </summary>
		private double randRechts;

		/// <summary>
		/// Betonrandabstand links.
		/// </summary>
		private double randLinks;

		/// <summary>
		/// Betonrandabstand oben.
		/// </summary>
		private double randOben;

		/// <summary>
		/// Betonrandabstand unten.
		/// </summary>
		private double randUnten;

		/// <summary>
		/// Betonrand rechts.
		/// </summary>
		private double rightwidth;

		/// <summary>
		/// Betonrand rechts.
		/// </summary>
		private double rightheight;

		/// <summary>
		/// Hihger Ankerplatten X oder Y Wert zum Skalieren der Eigenschaften Textboxen.
		/// </summary>
		private double smallestXProperties;

		/// <summary>
		/// Hihger Ankerplatten X oder Y Wert zum Skalieren der Eigenschaften Textboxen.
		/// </summary>
		private double smallestYProperties;

		/// <summary>
		/// Größter Lochabstand Ankerplatten X Wert zur Bestimmung der Ankerplatten.
		/// </summary>
		private double realAnkerSetX;

		/// <summary>
		/// Größter Lochabstand Ankerplatten Y Wert zur Bestimmung der Ankerplatten.
		/// </summary>
		private double realAnkerSetY;

		/// <summary>
		/// Die berechnete Differenz von Links.
		/// </summary>
		private double differenzLinks;

		/// <summary>
		/// Die berechnete Differenz von Rechts.
		/// </summary>
		private double differenzRechts;

		/// <summary>
		/// Die berechnete Differenz von Oben.
		/// </summary>
		private double differenzOben;

		/// <summary>
		/// Die berechnete Differenz von Unten.
		/// </summary>
		private double differenzUnten;

		/// <summary>
		/// Die berechnete Differenz von Links bei der Ankerplatte.
		/// </summary>
		private double differenzLinksAnkerplatte;

		/// <summary>
		/// Die berechnete Differenz von Rechts bei der Ankerplatte.
		/// </summary>
		private double differenzRechtsAnkerplatte;

		/// <summary>
		/// Die berechnete Differenz von Oben bei der Ankerplatte.
		/// </summary>
		private double differnzObenAnkerplatte;

		/// <summary>
		/// Die berechnete Differenz von Unten bei der Ankerplatte.
		/// </summary>
		private double differnzUntenAnkerplatte;

		/// <summary>
		/// X Grenzen im 2D-Modell.
		/// </summary>
		private double dimX2D;

		/// <summary>
		/// Y Grenzen im 2D-Modell.
		/// </summary>
		private double dimY2D;

		/// <summary>
		/// Rechtswert der Koordinatenliste.
		/// </summary>
		private double listXPoint;

		/// <summary>
		/// Hochwert der Koordinatenliste.
		/// </summary>
		private double listYPoint;

		/// <summary>
		/// Koordinatenliste.
		/// </summary>
		private BindingList<Coordinates> coordinatelist;

		/// <summary>
		/// Rechtswert.
		/// </summary>
		private double xCoordinate;

		/// <summary>
		/// Hochwert.
		/// </summary>
		private double yCoordinate;

		/// <summary>
		/// Randabstand rechts vom nächsten Punkt.
		/// </summary>
		private double randAbstandRechts;

		/// <summary>
		/// Randabstand unten vom nächsten Punkt.
		/// </summary>
		private double randAbstandUnten;

		/// <summary>
		/// Randabstand links vom nächsten Punkt.
		/// </summary>
		private double randAbstandLinks;

		/// <summary>
		/// Randabstand oben vom nächsten Punkt.
		/// </summary>
		private double randAbstandOben;

		/// <summary>
		/// Nullpunkt X Wert bei der Ankerplatte.
		/// </summary>
		private double nullPunktX;

		/// <summary>
		/// Nullpunkt Y Wert bei der Ankerplatte.
		/// </summary>
		private double nullPunktY;

		/// <summary>
		/// Betonrandkoordinaten.
		/// </summary>
		public PointCollection lochPunkte = new PointCollection();

		/// <summary>
		/// StartpunktY-Linie bei der Ankerplatte.
		/// </summary>
		private System.Windows.Point startLineYAnrPlatte;

		/// <summary>
		/// Endpunkt Y-Linie bei der Ankerplatte.
		/// </summary>
		private System.Windows.Point endLineYAnrPlatte;

		/// <summary>
		/// Startpunkt X-Linie bei der Ankerplatte.
		/// </summary>
		private System.Windows.Point startLineXAnrPlatte;

		/// <summary>
		/// Endpunkt X-Linie bei der Ankerplatte.
		/// </summary>
		private System.Windows.Point endLineXAnrPlatte;

		/// <summary>
		/// Startpunkt Y-Linie bei dem Beton.
		/// </summary>
		private System.Windows.Point startLineYBet;

		/// <summary>
		/// Endpunkt Y-Linie bei dem Beton.
		/// </summary>
		private System.Windows.Point endLineYBet;

		/// <summary>
		/// ID des angeklickten Dübels.
		/// </summary>
		private string iDClickedShape;

		/// <summary>
		/// Die Höhe des angeklickten Dübels.
		/// </summary>
		private double clickedAnchorH;

		/// <summary>
		/// Die Breite des angeklickten Dübels.
		/// </summary>
		private double clickedAnchorW;

		/// <summary>
		/// Textfeldeigenschaft auf nur lesen zu schalten.
		/// </summary>
		private bool textFeldReadOnly = true;

		/// <summary>
		/// Text der ID des ausgewählten Duebels.
		/// </summary>
		private string textDuebelID;

		/// <summary>
		/// Gesuchte Textboxnummer.
		/// </summary>
		private int textBoxClicked = 0;

		/// <summary>
		/// Marker für die erste Gruppe.
		/// </summary>
		private bool firstGroup;

		/// <summary>
		/// Die X bzw. Y-Koordinte mit dem kleinsten Wert.
		/// </summary>
		private int vMminwertindex;

		/// <summary>
		/// Größter Lochabstand unendlich oder nicht.
		/// </summary>
		private bool alle_Unendlich;

		/// <summary>
		/// Links unendlich.
		/// </summary>
		private bool links_Unendlich;

		/// <summary>
		/// Rechts unendlich.
		/// </summary>
		private bool rechts_Unendlich;

		/// <summary>
		/// Oben unendlich.
		/// </summary>
		private bool oben_Unendlich;

		/// <summary>
		/// Unten unendlich.
		/// </summary>
		private bool unten_Unendlich;

		/// <summary>
		/// Links unendlich.
		/// </summary>
		private bool links_Unendlich_Change = true;

		/// <summary>
		/// Rechts unendlich.
		/// </summary>
		private bool rechts_Unendlich_Change = true;

		/// <summary>
		/// Oben unendlich.
		/// </summary>
		private bool oben_Unendlich_Change = true;

		/// <summary>
		/// Unten unendlich.
		/// </summary>
		private bool unten_Unendlich_Change = true;

		/// <summary>
		/// Marker für die Übernahme
		/// </summary>
		private bool markGroup;

		/// <summary>
		/// Ankeranzahl in der Gruppe.
		/// </summary>
		private double anchorCount;

		/// <summary>
		/// Haken für den Betonrandabstand rechts.
		/// </summary>
		private bool mainRandRechtsChecked;

		/// <summary>
		/// Haken für den Betonrandabstand links.
		/// </summary>
		private bool mainRandLinksChecked;

		/// <summary>
		/// Haken für den Betonrandabstand oben.
		/// </summary>
		private bool mainRandObenChecked;

		/// <summary>
		/// Haken für den Betonrandabstand unten.
		/// </summary>
		private bool mainRandUntenChecked;

		/// <summary>
		/// Fixabstand von A zu B.
		/// </summary>
		private double abstandPointAB;

		/// <summary>
		/// Zuletzt geänderte textbox.
		/// </summary>
		private int lastChangeTextboxid;

		/// <summary>
		/// Window Size Höhe.
		/// </summary>
		private double windowSizeHeight;

		/// <summary>
		/// Window Size Breite.
		/// </summary>
		private double windowSizewidth;

		/// <summary>
		/// Border bei Dübel anzeigen.
		/// </summary>
		private bool strokeColorAktive;

		/// <summary>
		/// Entfernende Ankerschalterschalter.
		/// </summary>
		private int activeAnkerID;

		/// <summary>
		/// Liste mit allen markerten Dübeln.
		/// </summary>
		private ObservableCollection<Shape> markierteDuebel;
		#endregion Variablen

		#region Properties

		#region Datenbindende Eigenschaften
		/// <summary>
		/// Aktiver Ankergruppe.
		/// </summary>
		public AnkerGruppe AktiveAnkerGruppe
		{
			get => aktiveAnkerGruppe;
			set { aktiveAnkerGruppe = value; OnPropertyChanged(nameof(AktiveAnkerGruppe)); }
		}

		/// <summary>
		/// Eigenschaften aktive Ankerplatat.
		/// </summary>
		public AnkerPlatte AktiveAnkerplatte
		{
			get => aktiveAnkerPlatte;
			set { aktiveAnkerPlatte = value; OnPropertyChanged(nameof(AktiveAnkerplatte)); }
		}

		/// <summary>
		/// Rastergröße.
		/// </summary>
		public double RasterSize
		{
			get => rasterSize;
			// RasterRect is computed from rasterSize on every read, so it has to be announced here
			// as well, or a bound grid brush keeps its old tile. For example, a size of 50 gives a
			// Rect(0, 0, 50, 50).
			set { rasterSize = value; OnPropertyChanged(nameof(RasterSize)); OnPropertyChanged(nameof(RasterRect)); }
		}

		/// <summary>
		/// Raster anzeigen oder ausblenden.
		/// </summary>
		public bool ShowRaster
		{
			get => showRaster;
			set { showRaster = value; OnPropertyChanged(nameof(ShowRaster)); }
		}

		/// <summary>
		/// Rasterfläche im Ankergruppeneditor.
		/// </summary>
		public Windows.Rect RasterRect => new Windows.Rect(0, 0, rasterSize, rasterSize);

		/// <summary>
		/// Betonränder.
		/// </summary>
		public BetonRaender BetonRaender
		{
			get => betonRaender;
			// An empty property name tells WPF that every property of this object has changed, so
			// all bindings to it are read again and not only those tied to the concrete edges.
			set { betonRaender = value; OnPropertyChanged(string.Empty); }
		}

		/// <summary>
		/// Ankerplattenrand X Achse.
		/// </summary>
		public double AnkerplattenRandX
		{
			get => ankerplattenRandX;
			set { ankerplattenRandX = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Ankerplattenrand Y Achse.
		/// </summary>
		public double AnkerplattenRandY
		{
			get => ankerplattenRandY;
			set { ankerplattenRandY = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Betonrandabstand rechts.
		/// </summary>
		public double RandRechts
		{
			get => randRechts;
			set { randRechts = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Betonrandabstand links.
		/// </summary>
		public double RandLinks
		{
			get => randLinks;
			set { randLinks = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Betonrandabstand oben.
		/// </summary>
		public double RandOben
		{
			get => randOben;
			set { randOben = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Betonrandabstand unten.
		/// </summary>
		public double RandUnten
		{
			get => randUnten;
			set { randUnten = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Betonrand rechts.
		/// </summary>
		public double Rightwidth
		{
			get => rightwidth;
			set { rightwidth = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Betonrand rechts.
		/// </summary>
		public double Rightheight
		{
			get => rightheight;
			set { rightheight = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Hihger Ankerplatten X oder Y Wert zum Skalieren der Eigenschaften Textboxen.
		/// </summary>
		public double SmallestXProperties
		{
			get => smallestXProperties;
			set { smallestXProperties = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Hihger Ankerplatten X oder Y Wert zum Skalieren der Eigenschaften Textboxen.
		/// </summary>
		public double SmallestYProperties
		{
			get => smallestYProperties;
			set { smallestYProperties = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Größter Lochabstand Ankerplatten X Wert zur Bestimmung der Ankerplatten.
		/// </summary>
		public double RealAnkerSetX
		{
			get => realAnkerSetX;
			set { realAnkerSetX = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Größter Lochabstand Ankerplatten Y Wert zur Bestimmung der Ankerplatten.
		/// </summary>
		public double RealAnkerSetY
		{
			get => realAnkerSetY;
			set { realAnkerSetY = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Die berechnete Differenz von Links.
		/// </summary>
		public double DifferenzLinks
		{
			get => differenzLinks;
			set { differenzLinks = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Die berechnete Differenz von Rechts.
		/// </summary>
		public double DifferenzRechts
		{
			get => differenzRechts;
			set { differenzRechts = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Die berechnete Differenz von Oben.
		/// </summary>
		public double DifferenzOben
		{
			get => differenzOben;
			set { differenzOben = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Die berechnete Differenz von Unten.
		/// </summary>
		public double DifferenzUnten
		{
			get => differenzUnten;
			set { differenzUnten = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Die berechnete Differenz von Links bei der Ankerplatte.
		/// </summary>
		public double DifferenzLinksAnkerplatte
		{
			get => differenzLinksAnkerplatte;
			set { differenzLinksAnkerplatte = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Die berechnete Differenz von Rechts bei der Ankerplatte.
		/// </summary>
		public double DifferenzRechtsAnkerplatte
		{
			get => differenzRechtsAnkerplatte;
			set { differenzRechtsAnkerplatte = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Die berechnete Differenz von Oben bei der Ankerplatte.
		/// </summary>
		public double DiffernzObenAnkerplatte
		{
			get => differnzObenAnkerplatte;
			set { differnzObenAnkerplatte = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Die berechnete Differenz von Unten bei der Ankerplatte.
		/// </summary>
		public double DiffernzUntenAnkerplatte
		{
			get => differnzUntenAnkerplatte;
			set { differnzUntenAnkerplatte = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// X Grenzen im 2D-Modell.
		/// </summary>
		public double DimX2D
		{
			get => dimX2D;
			set { dimX2D = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Y Grenzen im 2D-Modell.
		/// </summary>
		public double DimY2D
		{
			get => dimY2D;
			set { dimY2D = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Rechtswert der Koordinatenliste.
		/// </summary>
		public double ListXPoint
		{
			get => listXPoint;
			set { listXPoint = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Hochwert der Koordinatenliste.
		/// </summary>
		public double ListYPoint
		{
			get => listYPoint;
			set { listYPoint = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Koordinatenliste.
		/// </summary>
		public BindingList<Coordinates> Coordinatelist
		{
			get => coordinatelist;
			set { coordinatelist = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Rechtswert.
		/// </summary>
		public double XCoordinate
		{
			get => xCoordinate;
			set { xCoordinate = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Hochwert.
		/// </summary>
		public double YCoordinate
		{
			get => yCoordinate;
			set { yCoordinate = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Randabstand rechts vom nächsten Punkt.
		/// </summary>
		public double RandAbstandRechts
		{
			get => randAbstandRechts;
			set { randAbstandRechts = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Randabstand unten vom nächsten Punkt.
		/// </summary>
		public double RandAbstandUnten
		{
			get => randAbstandUnten;
			set { randAbstandUnten = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Randabstand links vom nächsten Punkt.
		/// </summary>
		public double RandAbstandLinks
		{
			get => randAbstandLinks;
			set { randAbstandLinks = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Randabstand oben vom nächsten Punkt.
		/// </summary>
		public double RandAbstandOben
		{
			get => randAbstandOben;
			set { randAbstandOben = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Nullpunkt X Wert bei der Ankerplatte.
		/// </summary>
		public double NullPunktX
		{
			get => nullPunktX;
			set { nullPunktX = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Nullpunkt Y Wert bei der Ankerplatte.
		/// </summary>
		public double NullPunktY
		{
			get => nullPunktY;
			set { nullPunktY = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// StartpunktY-Linie bei der Ankerplatte.
		/// </summary>
		public System.Windows.Point StartLineYAnrPlatte
		{
			get => startLineYAnrPlatte;
			set { startLineYAnrPlatte = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Endpunkt Y-Linie bei der Ankerplatte.
		/// </summary>
		public System.Windows.Point EndLineYAnrPlatte
		{
			get => endLineYAnrPlatte;
			set { endLineYAnrPlatte = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Startpunkt X-Linie bei der Ankerplatte.
		/// </summary>
		public System.Windows.Point StartLineXAnrPlatte
		{
			get => startLineXAnrPlatte;
			set { startLineXAnrPlatte = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Endpunkt X-Linie bei der Ankerplatte.
		/// </summary>
		public System.Windows.Point EndLineXAnrPlatte
		{
			get => endLineXAnrPlatte;
			set { endLineXAnrPlatte = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Startpunkt Y-Linie bei dem Beton.
		/// </summary>
		public System.Windows.Point SartLineYBet
		{
			get => startLineYBet;
			set { startLineYBet = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Endpunkt Y-Linie bei dem Beton.
		/// </summary>
		public System.Windows.Point EndLineYBet
		{
			get => endLineYBet;
			set { endLineYBet = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// ID des angeklickten Dübels.
		/// </summary>
		public string IDClickedShape
		{
			get => iDClickedShape;
			set { iDClickedShape = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Die Höhe des angeklickten Dübels.
		/// </summary>
		public double ClickedAnchorH
		{
			get => clickedAnchorH;
			set { clickedAnchorH = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Die Breite des angeklickten Dübels.
		/// </summary>
		public double ClickedAnchorW
		{
			get => clickedAnchorW;
			set { clickedAnchorW = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Textfeldeigenschaft auf nur lesen zu schalten.
		/// </summary>
		public bool TextFeldReadOnly
		{
			get
			{
				return textFeldReadOnly;
			}

			set
			{
				textFeldReadOnly = value;
				OnPropertyChanged(nameof(TextFeldReadOnly));
			}
		}

		/// <summary>
		/// Text der ID des ausgewählten Duebels.
		/// </summary>
		public string TextDuebelID
		{
			get => textDuebelID;
			set { textDuebelID = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Gesuchte Textboxnummer.
		/// </summary>
		public int TextBoxClicked
		{
			get => textBoxClicked;
			set { textBoxClicked = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Marker für die erste Gruppe.
		/// </summary>
		public bool FirstGroup
		{
			get => firstGroup;
			set { firstGroup = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Die X bzw. Y-Koordinte mit dem kleinsten Wert.
		/// </summary>
		public int VMMinwertindex
		{
			get => vMminwertindex;
			set { vMminwertindex = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Größter Lochabstand unendlich oder nicht.
		/// </summary>
		public bool Alle_Unendlich
		{
			get => alle_Unendlich;
			set { alle_Unendlich = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Links unendlich.
		/// </summary>
		public bool Links_Unendlich
		{
			get => links_Unendlich;
			set { links_Unendlich = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Rechts unendlich.
		/// </summary>
		public bool Rechts_Unendlich
		{
			get => rechts_Unendlich;
			set { rechts_Unendlich = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Oben unendlich.
		/// </summary>
		public bool Oben_Unendlich
		{
			get => oben_Unendlich;
			set { oben_Unendlich = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Unten unendlich.
		/// </summary>
		public bool Unten_Unendlich
		{
			get => unten_Unendlich;
			set { unten_Unendlich = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Links unendlich.
		/// </summary>
		public bool Links_Unendlich_Change
		{
			get => links_Unendlich_Change;
			set { links_Unendlich_Change = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Rechts unendlich.
		/// </summary>
		public bool Rechts_Unendlich_Change
		{
			get => rechts_Unendlich_Change;
			set { rechts_Unendlich_Change = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Oben unendlich.
		/// </summary>
		public bool Oben_Unendlich_Change
		{
			get => oben_Unendlich_Change;
			set { oben_Unendlich_Change = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Unten unendlich.
		/// </summary>
		public bool Unten_Unendlich_Change
		{
			get => unten_Unendlich_Change;
			set { unten_Unendlich_Change = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Marker für die Übernahme
		/// </summary>
		public bool MarkGroup
		{
			get => markGroup;
			set { markGroup = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Ankeranzahl in der Gruppe.
		/// </summary>
		public double AnchorCount
		{
			get => anchorCount;
			set { anchorCount = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Haken für den Betonrandabstand rechts.
		/// </summary>
		public bool MainRandRechtsChecked
		{
			get => mainRandRechtsChecked;
			set { mainRandRechtsChecked = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Haken für den Betonrandabstand links.
		/// </summary>
		public bool MainRandLinksChecked
		{
			get => mainRandLinksChecked;
			set { mainRandLinksChecked = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Haken für den Betonrandabstand oben.
		/// </summary>
		public bool MainRandObenChecked
		{
			get => mainRandObenChecked;
			set { mainRandObenChecked = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Haken für den Betonrandabstand unten.
		/// </summary>
		public bool MainRandUntenChecked
		{
			get => mainRandUntenChecked;
			set { mainRandUntenChecked = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Fixabstand von A zu B.
		/// </summary>
		public double AbstandPointAB
		{
			get => abstandPointAB;
			set { abstandPointAB = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Zuletzt geänderte textbox.
		/// </summary>
		public int LastChangedTextboxid
		{
			get => lastChangeTextboxid;
			set { lastChangeTextboxid = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Window Size Höhe.
		/// </summary>
		public double WindowSizeHeight
		{
			get => windowSizeHeight;
			set { windowSizeHeight = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Window Size Breite.
		/// </summary>
		public double WindowSizewidth
		{
			get => windowSizewidth;
			set { windowSizewidth = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Border bei Dübel anzeigen.
		/// </summary>
		public bool StrokeColorAktive
		{
			get => strokeColorAktive;
			set { strokeColorAktive = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Entfernende Ankerschalterschalter.
		/// </summary>
		public int ActiveAnkerID
		{
			get => activeAnkerID;
			set { activeAnkerID = value; OnPropertyChanged(); }
		}

		/// <summary>
		/// Liste mit allen markerten Dübeln.
		/// </summary>
		public ObservableCollection<Shape> MarkierteDuebel
		{
			get => markierteDuebel;
			set { markierteDuebel = value; OnPropertyChanged(); }
		}
		#endregion Datenbindende Eigenschaften

		#region Property Changed Event
		/// <summary>
		/// OnPropertyChanged-Event.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Event zum Aufruf bei Datenbindenden Eigenschaftsänderungen.
		/// </summary>
		/// <param name="propertyName">Name der Eigenschaft die die Änderung auslöst.</param>
		public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// The null-conditional call makes raising the event harmless when nothing is
			// subscribed. When no name is passed, CallerMemberName supplies the name of the
			// calling property.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion Property Changed Event
		#endregion Properties

		#region Konstruktoren
		/// <summary>
		/// Konstruktor der Ankergruppenrheditor.
		/// </summary>
		public AnkergruppenEditorViewModel()
		{
			// The group and the plate are built from the selections of the main input view model.
			// That main view model has to exist before this editor is constructed. The editor
			// works on new objects made from those selections rather than on the selections
			// themselves.
			aktiveAnkerGruppe = new AnkerGruppe(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe);
			aktiveAnkerPlatte = new AnkerPlatte(sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte);
			// The enabled flags are passed negated, so a concrete edge whose text box is disabled
			// in the main window arrives here as true.
			betonRaender = new BetonRaender(
				sharedMainWindow.mainViewModel.InputViewModel.RandCxMinusText,
				sharedMainWindow.mainViewModel.InputViewModel.RandCxPlusText,
				sharedMainWindow.mainViewModel.InputViewModel.RandCyMinusText,
				sharedMainWindow.mainViewModel.InputViewModel.RandCyPlusText,
				!sharedMainWindow.mainViewModel.RandCxMinusTextEnabled,
				!sharedMainWindow.mainViewModel.RandCxPlusTextEnabled,
				!sharedMainWindow.mainViewModel.RandCyMinusTextEnabled,
				!sharedMainWindow.mainViewModel.RandCyPlusTextEnabled);

			// The fields are set directly, without notification, because no view can be bound
			// while the constructor is still running.
			showRaster = true;
			// StartCommand has a private setter and is assigned only here, so views bind to one
			// command object for the lifetime of the view model.
			StartCommand = new StartCommandImplementation(this);
		}
		#endregion Konstruktoren


		#region Value1
		/// <summary>
		/// This counter is raised by the timers that StartCommand starts, and it notifies bound
		/// views on each change.
		/// </summary>
		public int Value1
		{
			get { return _value1; }
			set
			{
				// If the value is unchanged, the method returns without raising PropertyChanged,
				// so bound views only update on a real change.
				if (_value1 == value)
					return;

				_value1 = value;
				OnPropertyChanged("Value1");
			}
		}

		private int _value1;

		#endregion Value1

		#region StartCommand
		public ICommand StartCommand { get; private set; }

		private DispatcherTimer startTimer;

		/// <summary>
		/// Setzt Value1 zurück und erhöht es danach alle 250 Millisekunden.
		/// </summary>
		private void Start()
		{
			this.Value1 = 0;

			// Each execution stops the timer of the previous one and creates its own. The counter
			// is set back to 0 and only the new timer adds to it.
			startTimer?.Stop();
			var timer = new DispatcherTimer();
			startTimer = timer;
			timer.Interval = TimeSpan.FromMilliseconds(250);
			// A DispatcherTimer raises Tick on the dispatcher of the thread that created it, so
			// the increment and the change notification run there. With 250 ms the counter grows
			// by about 4 per second for each running timer.
			timer.Tick += (s, e) => this.Value1++;
			timer.Start();
		}

		/// <summary>
		/// This command wraps Start on the view model passed in. It holds that view model for its
		/// own lifetime.
		/// </summary>
		private class StartCommandImplementation : ICommand
		{
			public StartCommandImplementation(AnkergruppenEditorViewModel viewModel)
			{
				this._viewModel = viewModel;
			}

			public bool CanExecute(object parameter)
			{
				// The command is always executable, so a bound button is never disabled by it.
				return true;
			}

			public void Execute(object parameter)
			{
				this._viewModel.Start();
			}

			public event EventHandler CanExecuteChanged
			{
				// The handlers are forwarded to CommandManager.RequerySuggested, so WPF asks
				// CanExecute again on its own input and focus triggers. No change of state here
				// raises the event.
				add { CommandManager.RequerySuggested += value; }
				remove { CommandManager.RequerySuggested -= value; }
			}

			private readonly AnkergruppenEditorViewModel _viewModel;
		}
		#endregion
	}
}
