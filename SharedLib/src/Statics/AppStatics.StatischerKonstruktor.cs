using System;
using System.Configuration;
using System.IO;

namespace SharedLib.Statics
{
    public abstract partial class AppStatics
    {
        /// <summary>
        /// Edition and paths. Runs after the field initialisers, which read firma and intern
        /// unchanged (0 and false). The data folder is LocalApplicationData\SoftwareFolderName, where
        /// the layouts, the settings file, the logs and the benchmarking folder lie. Update and
        /// notification addresses come from the appSettings of the program's .config file. Last, the
        /// choice lists are filled (AppStatics.Auswahllisten.cs), then the anchor groups and profile series (AppStatics.AnkergruppenProfilreihen.cs).
        /// </summary>
        static AppStatics()
        {
            firmaTxt = "Selranex";
            SoftwareFolderName = "SELRANEX AnchorDesign";
            dateispeichernpfad = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), SoftwareFolderName);
            settingsFile = Path.Combine(dateispeichernpfad, "settings.xml");
            localsaved_VSupdate_xml = Path.Combine(dateispeichernpfad, "VSupdate.xml");
            localsaved_setup_exe = Path.Combine(dateispeichernpfad, "AnchorDesign_Setup.exe");
            onlinefile_VHupdate_xml = ConfigurationManager.AppSettings["onlinefile_VHupdate_xml"];
            onlinefile_setup_exe = ConfigurationManager.AppSettings["onlinefile_setup_exe"];
            online_NotificationJson = ConfigurationManager.AppSettings["online_NotificationJson"];
            setzeAuswahllisten();
            setzeAnkergruppen();
            setzeProfilreihen();
        }
    }
}
