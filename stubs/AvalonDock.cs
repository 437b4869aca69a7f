// Stand-in for Xceed AvalonDock (docking layout for WPF): a small working replacement. DockingManager
// shows the visible LayoutAnchorables of its layout, panes as tabs, panels side by side with
// LayoutGridResizerControl between them; XmlLayoutSerializer saves and loads which panels, their order
// and visibility. No floating, auto-hide or drag-and-drop docking.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Xml;
using System.Xml.Linq;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;

namespace Xceed.Wpf.AvalonDock
{
    [ContentProperty(nameof(Layout))]
    public class DockingManager : Decorator
    {
        private LayoutRoot layout;
        private readonly List<ContentControl> halter = new List<ContentControl>();

        public LayoutRoot Layout
        {
            get => layout;
            set
            {
                foreach (var c in layout?.Descendents().OfType<LayoutContent>() ?? Enumerable.Empty<LayoutContent>())
                    c.IsVisibleChanged -= Neuaufbau;
                layout = value;
                foreach (var c in layout?.Descendents().OfType<LayoutContent>() ?? Enumerable.Empty<LayoutContent>())
                    c.IsVisibleChanged += Neuaufbau;
                Neuaufbau(this, EventArgs.Empty);
            }
        }

        // XAML hands the LayoutRoot over before its panels are read (top-down); it is taken again once they are.
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            Layout = layout;
        }

        private void Neuaufbau(object sender, EventArgs e)
        {
            foreach (var h in halter) h.Content = null;
            halter.Clear();
            Child = layout?.RootPanel?.IsVisible == true ? Element(layout.RootPanel) : null;
        }

        private UIElement Element(ILayoutPanelElement element)
        {
            if (element is LayoutAnchorablePane pane)
            {
                var tabs = new TabControl();
                foreach (var a in pane.Children.Where(c => c.IsVisible))
                {
                    var titel = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
                    titel.SetBinding(TextBlock.TextProperty, new Binding(nameof(LayoutContent.Title)) { Source = a });
                    var schliessen = new Button { Content = "×", Margin = new Thickness(6, 0, 0, 0), Padding = new Thickness(2, 0, 2, 0), Visibility = a.CanClose ? Visibility.Visible : Visibility.Collapsed };
                    schliessen.Click += (s, e) => a.Schliessen();
                    var tab = new TabItem { Header = new StackPanel { Orientation = Orientation.Horizontal, Children = { titel, schliessen } }, Content = a.Content };
                    halter.Add(tab);
                    tabs.Items.Add(tab);
                }
                return tabs;
            }
            var panel = (LayoutPanel)element;
            var grid = new Grid();
            bool waagrecht = panel.Orientation == Orientation.Horizontal;
            foreach (var kind in panel.Children.Where(c => c.IsVisible))
            {
                if (grid.Children.Count > 0)
                    Einfuegen(grid, waagrecht, new LayoutGridResizerControl { ResizeBehavior = GridResizeBehavior.PreviousAndNext }, GridLength.Auto);
                var groesse = (LayoutElement)kind;
                Einfuegen(grid, waagrecht, Element(kind), waagrecht ? groesse.DockWidth : new GridLength(1, GridUnitType.Star));
            }
            return grid;
        }

        private static void Einfuegen(Grid grid, bool waagrecht, UIElement element, GridLength groesse)
        {
            if (waagrecht)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = groesse });
                Grid.SetColumn(element, grid.ColumnDefinitions.Count - 1);
            }
            else
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = groesse });
                Grid.SetRow(element, grid.RowDefinitions.Count - 1);
            }
            if (element is GridSplitter splitter)
            {
                splitter.Width = waagrecht ? 5 : double.NaN;
                splitter.Height = waagrecht ? double.NaN : 5;
                splitter.HorizontalAlignment = HorizontalAlignment.Stretch;
                splitter.VerticalAlignment = VerticalAlignment.Stretch;
            }
            grid.Children.Add(element);
        }
    }
}

namespace Xceed.Wpf.AvalonDock.Controls
{
    /// <summary>The bar between two panels; dragging it resizes them.</summary>
    public class LayoutGridResizerControl : GridSplitter { }
}

namespace Xceed.Wpf.AvalonDock.Layout
{
    public abstract class LayoutElement : FrameworkContentElement
    {
        public GridLength DockWidth { get; set; } = new GridLength(1, GridUnitType.Star);
        internal virtual IEnumerable<LayoutElement> Kinder => Enumerable.Empty<LayoutElement>();
    }

    public interface ILayoutPanelElement
    {
        bool IsVisible { get; }
    }

    [ContentProperty(nameof(RootPanel))]
    public class LayoutRoot : LayoutElement
    {
        public LayoutPanel RootPanel { get; set; }
        internal override IEnumerable<LayoutElement> Kinder => RootPanel == null ? base.Kinder : new[] { RootPanel };
    }

    [ContentProperty(nameof(Children))]
    public class LayoutPanel : LayoutElement, ILayoutPanelElement
    {
        public Orientation Orientation { get; set; }
        public ObservableCollection<ILayoutPanelElement> Children { get; } = new ObservableCollection<ILayoutPanelElement>();
        public bool IsVisible => Children.Any(c => c.IsVisible);
        internal override IEnumerable<LayoutElement> Kinder => Children.Cast<LayoutElement>();
    }

    [ContentProperty(nameof(Children))]
    public class LayoutAnchorablePane : LayoutElement, ILayoutPanelElement
    {
        public ObservableCollection<LayoutAnchorable> Children { get; } = new ObservableCollection<LayoutAnchorable>();
        public bool IsVisible => Children.Any(c => c.IsVisible);
        internal override IEnumerable<LayoutElement> Kinder => Children;
    }

    [ContentProperty(nameof(Content))]
    public abstract class LayoutContent : LayoutElement
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(LayoutContent));
        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.Register(nameof(IsVisible), typeof(bool), typeof(LayoutContent),
                new PropertyMetadata(true, (d, e) => ((LayoutContent)d).IsVisibleChanged?.Invoke(d, EventArgs.Empty)));

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        /// <summary>
        /// Setting IsVisible here only changes the value and leaves the panel in its pane; in
        /// AvalonDock, hiding a LayoutAnchorable takes it out of its pane and into the hidden list
        /// of the layout root.
        /// </summary>
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public string ContentId { get; set; }
        public object Content { get; set; }
        public bool CanClose { get; set; } = true;

        public event EventHandler IsVisibleChanged;
        public event EventHandler<CancelEventArgs> Closing;

        /// <summary>The close button of the tab: Closing may cancel, otherwise the panel is hidden.</summary>
        internal void Schliessen()
        {
            var e = new CancelEventArgs();
            Closing?.Invoke(this, e);
            // Closing here hides the panel and keeps it in the layout, with no Closed event;
            // AvalonDock's close instead removes the content from its parent once Closing is not
            // cancelled.
            if (!e.Cancel) IsVisible = false;
        }
    }

    public class LayoutAnchorable : LayoutContent { }

    public static class Extensions
    {
        public static IEnumerable<LayoutElement> Descendents(this LayoutElement element)
            => element.Kinder.SelectMany(k => new[] { k }.Concat(k.Descendents()));
    }
}

namespace Xceed.Wpf.AvalonDock.Layout.Serialization
{
    /// <summary>Writes the layout (panels, panes, panels' order by ContentId, visibility) as XML and reads it back
    /// onto the manager's own LayoutAnchorables; ids the file does not name drop out of the layout.</summary>
    public class XmlLayoutSerializer
    {
        private readonly DockingManager manager;
        public XmlLayoutSerializer(DockingManager manager) { this.manager = manager; }

        public void Serialize(TextWriter writer)
        {
            using (var xml = XmlWriter.Create(writer, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
                new XElement(nameof(LayoutRoot), Schreiben(manager.Layout.RootPanel)).WriteTo(xml);
        }

        private static XElement Schreiben(ILayoutPanelElement element)
        {
            if (element is LayoutAnchorablePane pane)
                return new XElement(nameof(LayoutAnchorablePane), Groesse(pane), pane.Children.Select(a => new XElement(nameof(LayoutAnchorable),
                    new XAttribute(nameof(a.ContentId), a.ContentId ?? ""), new XAttribute(nameof(a.IsVisible), a.IsVisible))));
            var panel = (LayoutPanel)element;
            return new XElement(nameof(LayoutPanel), Groesse(panel), new XAttribute(nameof(panel.Orientation), panel.Orientation), panel.Children.Select(Schreiben));
        }

        private static XAttribute Groesse(LayoutElement e)
            => new XAttribute(nameof(e.DockWidth), new GridLengthConverter().ConvertToInvariantString(e.DockWidth));

        /// <summary>Reads the first element of the text; whatever follows it (other settings) is left alone.</summary>
        public void Deserialize(TextReader reader)
        {
            using (var xml = XmlReader.Create(reader, new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment }))
            {
                xml.MoveToContent();
                var wurzel = (XElement)XNode.ReadFrom(xml);
                // Panels are matched to the existing LayoutAnchorables by ContentId alone. Unlike
                // AvalonDock's serializer, this stub has no LayoutSerializationCallback event
                // through which code could supply or skip content while loading.
                var vorhanden = manager.Layout.Descendents().OfType<LayoutAnchorable>().Where(a => a.ContentId != null)
                    .GroupBy(a => a.ContentId).ToDictionary(g => g.Key, g => g.First());
                manager.Layout = new LayoutRoot { RootPanel = (LayoutPanel)Lesen(wurzel.Elements().First(), vorhanden) };
            }
        }

        private static ILayoutPanelElement Lesen(XElement x, Dictionary<string, LayoutAnchorable> vorhanden)
        {
            LayoutElement element;
            if (x.Name == nameof(LayoutAnchorablePane))
            {
                var pane = new LayoutAnchorablePane();
                foreach (var a in x.Elements(nameof(LayoutAnchorable)))
                    if (vorhanden.TryGetValue((string)a.Attribute(nameof(LayoutContent.ContentId)), out var anchorable))
                    {
                        anchorable.IsVisible = (bool)a.Attribute(nameof(LayoutContent.IsVisible));
                        pane.Children.Add(anchorable);
                    }
                element = pane;
            }
            else
            {
                var panel = new LayoutPanel { Orientation = (Orientation)Enum.Parse(typeof(Orientation), (string)x.Attribute(nameof(LayoutPanel.Orientation))) };
                foreach (var kind in x.Elements()) panel.Children.Add(Lesen(kind, vorhanden));
                element = panel;
            }
            element.DockWidth = (GridLength)new GridLengthConverter().ConvertFromInvariantString((string)x.Attribute(nameof(element.DockWidth)));
            return (ILayoutPanelElement)element;
        }
    }
}
