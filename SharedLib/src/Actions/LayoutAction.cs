using SharedLib.SharedViews;
using SharedLib.Statics;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using Xceed.Wpf.AvalonDock.Layout.Serialization;

namespace SharedLib.Actions
{
    /// <summary>
    /// Dock layouts: "SelectionChanged" loads the layout file of SelectedLayout, "Speichern" opens
    /// LayoutSpeichernBox to save the current layout under a name.
    /// </summary>
    public class LayoutAction : ICommand
    {
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            if ((parameter as string) == "Speichern")
            {
                new LayoutSpeichernBox { Owner = (Window)sharedMainWindow.mainWindow }.ShowDialog();
            }
            else if ((parameter as string) == "SelectionChanged")
            {
                ladeLayout();
            }
        }

        /// <summary>
        /// A layout file holds the AvalonDock XML followed by an AdditionalSettings block (see
        /// LayoutSpeichernBox). The default entry may be listed before its file exists; then
        /// nothing is loaded.
        /// </summary>
        private static void ladeLayout()
        {
            if (sharedMainWindow.mainViewModel.SelectedLayout == null) return;
            string datei = Path.Combine(AppStatics.dateispeichernpfad, sharedMainWindow.mainViewModel.SelectedLayout.Dateiname);
            if (!File.Exists(datei)) return;

            string inhalt = File.ReadAllText(datei);
            int zusatz = inhalt.IndexOf("<AdditionalSettings>", StringComparison.Ordinal);
            string layout = zusatz < 0 ? inhalt : inhalt.Substring(0, zusatz);
            using (StringReader reader = new StringReader(layout))
            {
                new XmlLayoutSerializer(sharedMainWindow.mainWindow._dockingManager).Deserialize(reader);
            }

            if (zusatz >= 0)
            {
                XElement einstellungen = XElement.Parse(inhalt.Substring(zusatz));
                sharedMainWindow.mainViewModel.AutoSkalierung = bool.Parse((string)einstellungen.Element("ScaleOn"));
                sharedMainWindow.mainViewModel.Skalierung = double.Parse((string)einstellungen.Element("Skalierung"));
                sharedMainWindow.mainViewModel.MenubandMinimiert = bool.Parse((string)einstellungen.Element("MenuBand"));
            }
            sharedMainWindow.mainWindow.CalculateScale();
        }
    }
}
