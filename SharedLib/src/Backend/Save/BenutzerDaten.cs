/*
 * Holds a user's personal data and settings for saving, plus the entries of the recent-files,
 * recent-folders and recent-layouts lists. BenutzerUmgebung is filled in one of three ways: with
 * empty defaults, with explicit arguments, or by copying from the shared
 * sharedMainWindow.mainViewModel. The copy happens through the bool constructor or through
 * setValuesFromMVM, and both read the view model directly. RecentData keeps a file name, a path
 * and a display short name. When no short name is given, it builds one from the file name.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;

namespace SharedLib.Backend.Save
{
    public class BenutzerUmgebung
    {
        public String savedir;
        public String ingBuero;
        public String bearbeiter;
        public String email;
        public String telefon;
        public String spracheAusdruck;
        public int papierformat;
        public String sprache;
        /// <summary>
        /// When filled from the view model, this holds a new collection built from the view model's
        /// list. Later adds or removes in the view model do not change it, but the RecentData items
        /// themselves are shared.
        /// </summary>
        public ObservableCollection<RecentData> recentFiles;
        public String selectedLayout;
        public String ProxyServerAdresse;
        public String ProxyServerPort;
        public String ProxyAnmeldeName;
        /// <summary>
        /// When copied from the view model, this holds the value returned by
        /// Helper.EncryptPassword, not the password as typed.
        /// </summary>
        public String ProxyPasswort;
        public int selectedUpdateSuche;
        public String lastUpdateDate;
        /// <summary>
        /// The parameterless constructor sets this to "0", not to an empty string.
        /// </summary>
        public String LastReadNotificationID;
        public String lastConnectionDate;

        public ObservableCollection<RecentData> recentFolder;

        public ObservableCollection<RecentData> recentLayouts;

        // Konstruktor ohne Übergabeparamtern
        // am besten wenn aus der Landging kommt und User die nicht angemeldet ist und keine 
        // Benutzerdaten vorhanden sind aber trotzdem ein Report gestartet werden soll.
        public BenutzerUmgebung()
        {
            // recentFiles is set to null here, and recentFolder and recentLayouts are never
            // assigned, so all three lists start as null after this constructor.
            savedir = "";
            ingBuero = "";
            bearbeiter = "";
            email = "";
            telefon = "";
            spracheAusdruck = "";
            papierformat = 0; ;
            sprache = "";
            recentFiles = null;
            selectedLayout = "";
            ProxyServerAdresse = "";
            ProxyServerPort = "";
            ProxyAnmeldeName = "";
            ProxyPasswort = "";
            selectedUpdateSuche = 0;
            lastUpdateDate = "";
            LastReadNotificationID = "0";
            lastConnectionDate = "";
        }

        // Konstruktor, wenn true übergeben wird
        // werden die aktuellen Einstellungen vor dem Starten des Reporters
        // in die Benutzerumgebung gespeichert. Damit merkt sich der Reporter die 
        // aktuellen Einstellungen und öffnet beim nächsten mal mit diesen Werten
        public BenutzerUmgebung(bool aktuelleUmgebung)
        {
            // With true, only the fields assigned below come from the view model. spracheAusdruck,
            // papierformat, selectedLayout, selectedUpdateSuche and the date and notification
            // fields keep their default of null or 0. The view model and its SelectedSprache must
            // not be null here, because they are dereferenced without a check.
            if (aktuelleUmgebung)
            {
                savedir = sharedMainWindow.mainViewModel.DateiPfad;
                ingBuero = sharedMainWindow.mainViewModel.IngBuero;
                bearbeiter = sharedMainWindow.mainViewModel.Bearbeiter;
                email = sharedMainWindow.mainViewModel.Email;
                telefon = sharedMainWindow.mainViewModel.Telefon;
                ProxyServerAdresse = sharedMainWindow.mainViewModel.ProxyServer;
                ProxyServerPort = sharedMainWindow.mainViewModel.ProxyPort;
                ProxyAnmeldeName = sharedMainWindow.mainViewModel.ProxyUserName;
                ProxyPasswort = SharedLib.Utils.Update.Helper.EncryptPassword(sharedMainWindow.mainViewModel.ProxyPassword);
                sprache = sharedMainWindow.mainViewModel.SelectedSprache.SprachenKuerzel;
                recentFiles = new ObservableCollection<RecentData>(sharedMainWindow.mainViewModel.RecentFiles);
                recentFolder = new ObservableCollection<RecentData>(sharedMainWindow.mainViewModel.RecentFolder);
                recentLayouts = new ObservableCollection<RecentData>(sharedMainWindow.mainViewModel.RecentLayouts);
            }
            else
            {
                // wenn ein neuer Reporter mit Landing gestartet wird
                savedir = "";
                ingBuero = "";
                bearbeiter = "";
                email = "";
                telefon = "";
                spracheAusdruck = "";
                papierformat = 0; ;
                ProxyServerAdresse = "";
                ProxyServerPort = "";
                ProxyAnmeldeName = "";
                ProxyPasswort = "";
                // With false, the language is the current thread's culture name, such as "de-DE",
                // not an empty string. The three recent lists start as empty collections, not
                // null.
                sprache = Thread.CurrentThread.CurrentCulture.ToString();
                recentFiles = new ObservableCollection<RecentData>();
                recentFolder = new ObservableCollection<RecentData>();
                recentLayouts = new ObservableCollection<RecentData>();
            }
        }
        /// <summary>
        /// All list and proxy fields stay at their defaults.
        /// </summary>
        public BenutzerUmgebung(String savedir, String ingBuero, String bearbeiter, String email, String tel, String spracheAusdruck, int papierformat, String sprache)
        {
            // Along with the lists and proxy fields, selectedLayout, selectedUpdateSuche,
            // lastUpdateDate, LastReadNotificationID and lastConnectionDate also remain null or 0.
            this.savedir = savedir;
            this.ingBuero = ingBuero;
            this.bearbeiter = bearbeiter;
            this.email = email;
            this.telefon = tel;
            this.spracheAusdruck = spracheAusdruck;
            this.papierformat = papierformat;
            this.sprache = sprache;
        }

        /// <summary>
        /// Does nothing when the shared view model is null. Any datenGruppe other than 0, 1 or 3,
        /// such as 2, changes no field. With 3 both blocks run, so the proxy fields are written
        /// twice with the same values.
        /// </summary>
        public void setValuesFromMVM(int datenGruppe)
        {
            if (sharedMainWindow.mainViewModel != null)
            {
                // 0 wenn nur Benutzerdaten
                // 1 wenn nur Beuzerumgebung
                // 3 wenn alle Daten
                if (datenGruppe == 0 || datenGruppe == 3)
                {
                    ingBuero = sharedMainWindow.mainViewModel.IngBuero;
                    bearbeiter = sharedMainWindow.mainViewModel.Bearbeiter;
                    email = sharedMainWindow.mainViewModel.Email;
                    telefon = sharedMainWindow.mainViewModel.Telefon;
                    ProxyServerAdresse = sharedMainWindow.mainViewModel.ProxyServer;
                    ProxyServerPort = sharedMainWindow.mainViewModel.ProxyPort;
                    ProxyAnmeldeName = sharedMainWindow.mainViewModel.ProxyUserName;
                    // The password is stored as returned by EncryptPassword. Reading ProxyPasswort
                    // back therefore does not give the typed text.
                    ProxyPasswort = SharedLib.Utils.Update.Helper.EncryptPassword(sharedMainWindow.mainViewModel.ProxyPassword);
                }
                // 0 wenn nur Benutzerdaten
                // 1 wenn nur Beuzerumgebung
                // 3 wenn alle Daten
                if (datenGruppe == 1 ||datenGruppe == 3)
                {

                    ProxyServerAdresse = sharedMainWindow.mainViewModel.ProxyServer;
                    ProxyServerPort = sharedMainWindow.mainViewModel.ProxyPort;
                    ProxyAnmeldeName = sharedMainWindow.mainViewModel.ProxyUserName;
                    ProxyPasswort = SharedLib.Utils.Update.Helper.EncryptPassword(sharedMainWindow.mainViewModel.ProxyPassword);
                    savedir = sharedMainWindow.mainViewModel.DateiPfad;
                    // SelectedPapierFormat, SelectedSpracheAusdruck, SelectedSprache,
                    // SelectedLayout and SelectedUpdatesuche are each dereferenced without a
                    // check, so all must be set before group 1 or 3 is copied.
                    papierformat = sharedMainWindow.mainViewModel.SelectedPapierFormat.Id;
                    spracheAusdruck = sharedMainWindow.mainViewModel.SelectedSpracheAusdruck.SprachenKuerzel;
                    sprache = sharedMainWindow.mainViewModel.SelectedSprache.SprachenKuerzel;
                    recentFiles = new ObservableCollection<RecentData>(sharedMainWindow.mainViewModel.RecentFiles);
                    recentFolder = new ObservableCollection<RecentData>(sharedMainWindow.mainViewModel.RecentFolder);
                    recentLayouts = new ObservableCollection<RecentData>(sharedMainWindow.mainViewModel.RecentLayouts);
                    selectedLayout = sharedMainWindow.mainViewModel.SelectedLayout.Shortname;
                    selectedUpdateSuche = sharedMainWindow.mainViewModel.SelectedUpdatesuche.Id;
                    lastUpdateDate = sharedMainWindow.mainViewModel.TxtLetztesUpdate;
                    LastReadNotificationID = sharedMainWindow.mainViewModel.LastReadNotificationID;
                    lastConnectionDate = sharedMainWindow.mainViewModel.TxtletzteConnection;
                    // Unlike every line above, this one writes into the view model: saving group 1
                    // or 3 copies Skalierung into UserSkalierung.
                    sharedMainWindow.mainViewModel.UserSkalierung = sharedMainWindow.mainViewModel.Skalierung;
                }
            }
        }
    }


    /// <summary>
    /// One entry of the recent files, folders or layouts lists that BenutzerUmgebung stores.
    /// </summary>
    public class RecentData
    {
        String dateiname;
        String pfadname;
        String shortname;

        public string Dateiname { get => dateiname; set => dateiname = value; }
        public string Pfadname { get => pfadname; set => pfadname = value; }
        public string Shortname { get => shortname; set => shortname = value; }

        /// <summary>
        /// A call to new RecentData() binds to this parameterless constructor, not to the
        /// all-optional one. All three values are empty, and no short name is derived.
        /// </summary>
        public RecentData()
        {
            dateiname = "";
            pfadname = "";
            shortname = "";
        }

        public RecentData(String dateiname="", String pfadname="", String shortname="")
        {
            this.dateiname = dateiname;
            this.pfadname = pfadname;
            this.shortname = shortname;

            // Only an empty short name starts the derivation. A null shortname passed in
            // explicitly stays null.
            if (shortname=="")
            {
                String userProfilePath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                // For a relative path the root is empty. string.Replace throws when the search
                // string is empty, so the catch then sets the short name to empty.
                String laufwerksname = System.IO.Path.GetPathRoot(dateiname);

                try
                {
                    // The profile folder is replaced first, and both replacements are
                    // case-sensitive. With profile C:\Users\me, the name "C:\Users\me\Docs\a.dat"
                    // becomes "...\Docs\a.dat", and the root replacement then finds nothing. With
                    // "D:\Proj\a.dat" only the root "D:\" is replaced, which gives
                    // "...Proj\a.dat".
                    this.shortname = dateiname.Replace(userProfilePath, "...");
                    this.shortname = this.shortname.Replace(laufwerksname, "...");

                }
                catch
                {
                    this.shortname = "";
                }
            }
        }
    }
}
