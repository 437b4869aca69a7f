using SharedLib.Backend;
using SharedLib.Backend.Save;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SharedLib.Statics
{    public abstract partial class AppStatics
    {
        //Firmenabhängige Einstellungen

        public static BenutzerUmgebung benutzerSpezifischeWerte;
        /// <summary>
        /// This value is read when the static lists are initialised (see setDim_BZ3). Setting it
        /// afterwards does not change lists that have already been built.
        /// </summary>
        public static int firma;
        public static string firmaTxt;
        public static bool allow_UpdatePrint;
        public static string SoftwareFolderName;
        public static string dateispeichernpfad;

        public static string settingsFile;
        public static DateTime ablaufDatum;
        public static string online_NotificationJson;
        public static string onlinefile_VHupdate_xml;
        public static string localsaved_VSupdate_xml;
        public static string onlinefile_setup_exe;
        public static string localsaved_setup_exe;

        /// <summary>
        /// This flag decides which languages setVerfuegbareSprachen adds, and it is read each time
        /// that method runs.
        /// </summary>
        public static bool intern;
        public static bool dll_druck;
        public static bool EltanoIntern;



        #region Datalisten
        //Listen Selection
        public static ObservableCollection<SprachenListe> verfuegbareSprachenTranslation = setVerfuegbareSprachenTranslation();
        /// <summary>
        /// These lists start empty here and are filled elsewhere. They are never null after type
        /// initialisation.
        /// </summary>
        public static ObservableCollection<Profilreihe> ProfilreiheDataList = new ObservableCollection<Profilreihe>();
        public static ObservableCollection<AnkerPlatte> AnkerplattenformDataList = new ObservableCollection<AnkerPlatte>();
        public static ObservableCollection<SprachenListe> verfuegbareSprachen = setVerfuegbareSprachen();
        public static ObservableCollection<Aufzaehlung> BemessungsverfahrenDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> UpdateSucheDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> UpdateTypDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<ListGelAnwendung> AnwendungsfallDataList = new ObservableCollection<ListGelAnwendung>();
        public static ObservableCollection<ListGelAnwendung> GeometrieAnkergrundDataList_Balkon = new ObservableCollection<ListGelAnwendung>();
        public static ObservableCollection<ListGelAnwendung> GeometrieAnkergrundDataList_Treppe = new ObservableCollection<ListGelAnwendung>();
        public static ObservableCollection<ListGelAnwendung> BefestigungsvariantenDataList_Treppe_Stufe = new ObservableCollection<ListGelAnwendung>();
        public static ObservableCollection<ListGelAnwendung> BefestigungsvariantenDataList_Treppe_Blockstufte = new ObservableCollection<ListGelAnwendung>();
        public static ObservableCollection<ListGelAnwendung> BefestigungsvariantenDataList_Balkon_mitAufkantung = new ObservableCollection<ListGelAnwendung>();
        public static ObservableCollection<ListGelAnwendung> BefestigungsvariantenDataList_Balkon_OhneAufkantung = new ObservableCollection<ListGelAnwendung>();
        public static ObservableCollection<ListGelAnwendung> DurchlauffaktorDataList = new ObservableCollection<ListGelAnwendung>();
        public static ObservableCollection<ListAbstandsMontage> AbstandsmontageDataList = new ObservableCollection<ListAbstandsMontage>();
        public static ObservableCollection<ListAbstandsMontage> AbstandsmontageNichtmetallDataList = new ObservableCollection<ListAbstandsMontage>();
        public static ObservableCollection<Aufzaehlung> ValidParameterDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> BetonZustandDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> FasernDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<AnkerplattenMaterial> APStahlsorteDataList = new ObservableCollection<AnkerplattenMaterial>();
        public static ObservableCollection<Aufzaehlung> BohrverfahrenDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> BohrlochartDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> MontageartDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> SpaltbewehrungDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> RandbewehrungDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> FlaechenbewehrungDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> SeismLeistungskatDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> SeismVerschiebungDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> FwsDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> AnbauteilDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> BrandEinseitigDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> RedundanteLimitsDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> EinwirkungDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> AnkerLastDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> BetonfestigkeitDatalist = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> LaengeAusdruckDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> LaengeAusdruckInternDataList = new ObservableCollection<Aufzaehlung>();
        public static ObservableCollection<Aufzaehlung> PapierFormatDataList = new ObservableCollection<Aufzaehlung>();

        //Liste enthält Gruppen wie Ankergruppe 1, Ankergruppe 2. Jede Gruppe enthält ein EasyBims-Modell. Der Anker eines Modells ist eine Instanz der AnkerGruppe.
        public static ObservableCollection<AnkerGruppe> AnkerGruppenListe = new ObservableCollection<AnkerGruppe>();

        //Ankerdimensionsfestigkeiten
        private static ObservableCollection<AnkerLaengen> tfix_BM6hef30 = new ObservableCollection<AnkerLaengen>()
                                                                                    {
                                                                                        new AnkerLaengen("30",1),
                                                                                        new AnkerLaengen("40",2),
                                                                                        new AnkerLaengen("60",3)

                                                                                    };
        private static ObservableCollection<AnkerLaengen> tfix_BM6hef40 = new ObservableCollection<AnkerLaengen>()
                                                                                    {
                                                                                        new AnkerLaengen("30",1),
                                                                                        new AnkerLaengen("40",2),
                                                                                        new AnkerLaengen("60",3)
                                                                                    };
        private static ObservableCollection<AnkerLaengen> tfix_BM8hef35 = new ObservableCollection<AnkerLaengen>()
                                                                                    {
                                                                                        new AnkerLaengen("35",1),
                                                                                        new AnkerLaengen("44",2),
                                                                                        new AnkerLaengen("70",3)
                                                                                    };
        private static ObservableCollection<AnkerLaengen> tfix_BM8hef44 = new ObservableCollection<AnkerLaengen>()
                                                                                    {
                                                                                        new AnkerLaengen("35",1),
                                                                                        new AnkerLaengen("44",2),
                                                                                        new AnkerLaengen("70",3)
                                                                                    };

        /// <summary>
        /// These factory-built lists must stay declared above AnkerListe. Static field initialisers
        /// in this file run in textual order, so a list declared further down would still be null
        /// when the catalogue stores it.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_B= setDim_B();
        private static ObservableCollection<AnkerDimensionen> dim_Bfvz = setDim_Bfvz();
        private static ObservableCollection<AnkerDimensionen> dim_Bss = setDim_Bss();

        private static ObservableCollection<AnkerDimensionen> dim_BZ3 = setDim_BZ3();
        private static ObservableCollection<AnkerDimensionen> dim_BZ2R = setDim_BZ2R();
        private static ObservableCollection<AnkerDimensionen> dim_BZ3dyn = setDim_BZ3dyn();
        private static ObservableCollection<AnkerDimensionen> dim_BZIG = setDim_BZIG();
        private static ObservableCollection<AnkerDimensionen> dim_BZplus = setDim_BZplus();
        private static ObservableCollection<AnkerDimensionen> dim_BZ1 = setDim_BZ1();
        private static ObservableCollection<AnkerDimensionen> dim_BZplusSS = setDim_BZplusSS();
        private static ObservableCollection<AnkerDimensionen> dim_E = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M12", 1),
                                                                                        new AnkerDimensionen("M16", 2),
                                                                                        new AnkerDimensionen("M20", 3)
                                                                                    };
        private static ObservableCollection<Stahlfestigkeiten> stahl_Evz = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("7.8",7.8,1),
                                                                                        new Stahlfestigkeiten("8.8",8.8,2),
                                                                                        new Stahlfestigkeiten("10.9",10.9,3),
                                                                                        new Stahlfestigkeiten("12.9",12.9,4)
                                                                                    };
        private static ObservableCollection<Stahlfestigkeiten> stahl_Ess = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("50",50,1),
                                                                                        new Stahlfestigkeiten("70",70,2),
                                                                                        new Stahlfestigkeiten("80",80,3)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_ES = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M12", 1),
                                                                                        new AnkerDimensionen("M16", 2),
                                                                                        new AnkerDimensionen("M24", 3)
                                                                                    };
        private static ObservableCollection<Stahlfestigkeiten> stahl_ESvz = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("7.8",7.8,1),
                                                                                        new Stahlfestigkeiten("8.8",8.8,2),
                                                                                        new Stahlfestigkeiten("10.9",10.9,3),
                                                                                        new Stahlfestigkeiten("12.9",12.9,4)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_ESss = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M12", 1),
                                                                                        new AnkerDimensionen("M16", 2)
                                                                                    };
        private static ObservableCollection<Stahlfestigkeiten> stahl_ESss = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("50",50,1),
                                                                                        new Stahlfestigkeiten("70",70,2),
                                                                                        new Stahlfestigkeiten("80",80,3)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_SZ = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M6", 1),
                                                                                        new AnkerDimensionen("M8", 2),
                                                                                        new AnkerDimensionen("M10", 3),
                                                                                        new AnkerDimensionen("M12", 4),
                                                                                        new AnkerDimensionen("M16", 5),
                                                                                        new AnkerDimensionen("M20", 6),
                                                                                        new AnkerDimensionen("M24", 7),
                                                                                        new AnkerDimensionen("M27", 8),
                                                                                        new AnkerDimensionen("M30", 9)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_SZss = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M6", 1),
                                                                                        new AnkerDimensionen("M8", 2),
                                                                                        new AnkerDimensionen("M10", 3),
                                                                                        new AnkerDimensionen("M12", 4),
                                                                                        new AnkerDimensionen("M16", 5),
                                                                                        new AnkerDimensionen("M20", 6),
                                                                                        new AnkerDimensionen("M24", 7),
                                                                                        new AnkerDimensionen("M30", 8)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_SZSK = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M10", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5),
                                                                                        new AnkerDimensionen("M27", 6),
                                                                                        new AnkerDimensionen("M30", 7)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_SZSKss = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M10", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5),
                                                                                        new AnkerDimensionen("M30", 6)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_SL = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M6", 1),
                                                                                        new AnkerDimensionen("M8", 2),
                                                                                        new AnkerDimensionen("M10", 3),
                                                                                        new AnkerDimensionen("M12", 4),
                                                                                        new AnkerDimensionen("M16", 5),
                                                                                        new AnkerDimensionen("M20", 6),
                                                                                        new AnkerDimensionen("M24", 7),
                                                                                        new AnkerDimensionen("M27", 8),
                                                                                        new AnkerDimensionen("M30", 9)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SU = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M6", 1),
                                                                                        new AnkerDimensionen("M8", 2),
                                                                                        new AnkerDimensionen("M10", 3),
                                                                                        new AnkerDimensionen("M12", 4),
                                                                                        new AnkerDimensionen("M16", 5),
                                                                                        new AnkerDimensionen("M20", 6),
                                                                                        new AnkerDimensionen("M24", 7),
                                                                                        new AnkerDimensionen("M30", 8)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SUss = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M6", 1),
                                                                                        new AnkerDimensionen("M8", 2),
                                                                                        new AnkerDimensionen("M10", 3),
                                                                                        new AnkerDimensionen("M12", 4),
                                                                                        new AnkerDimensionen("M16", 5),
                                                                                        new AnkerDimensionen("M20", 6),
                                                                                        new AnkerDimensionen("M24", 7),
                                                                                        new AnkerDimensionen("M30", 8),
                                                                                        new AnkerDimensionen("M36", 9),
                                                                                        new AnkerDimensionen("M39", 10)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_BSZ2_SUss = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M6", 1),
                                                                                        new AnkerDimensionen("M8", 2),
                                                                                        new AnkerDimensionen("M10", 3),
                                                                                        new AnkerDimensionen("M12", 4),
                                                                                        new AnkerDimensionen("M16", 5),
                                                                                        new AnkerDimensionen("M20", 6),
                                                                                        new AnkerDimensionen("M24", 7),
                                                                                        new AnkerDimensionen("M30", 8)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SUH = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M12", 1),
                                                                                        new AnkerDimensionen("M16", 2),
                                                                                        new AnkerDimensionen("M20", 3),
                                                                                        new AnkerDimensionen("M24", 4),
                                                                                        new AnkerDimensionen("M30", 5),
                                                                                        new AnkerDimensionen("M36", 6),
                                                                                        new AnkerDimensionen("M39", 7)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SK = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M10", 2),
                                                                                        new AnkerDimensionen("M12", 3),
                                                                                        new AnkerDimensionen("M16", 4),
                                                                                        new AnkerDimensionen("M20", 5),
                                                                                        new AnkerDimensionen("M24", 6),
                                                                                        new AnkerDimensionen("M27", 7),
                                                                                        new AnkerDimensionen("M30", 8)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SKss = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M10", 2),
                                                                                        new AnkerDimensionen("M12", 3),
                                                                                        new AnkerDimensionen("M16", 4),
                                                                                        new AnkerDimensionen("M20", 5),
                                                                                        new AnkerDimensionen("M24", 6),
                                                                                        new AnkerDimensionen("M27", 7),
                                                                                        new AnkerDimensionen("M30", 8),
                                                                                        new AnkerDimensionen("M36", 9),
                                                                                        new AnkerDimensionen("M39", 10)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_BSZ2_SKss = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M10", 2),
                                                                                        new AnkerDimensionen("M12", 3),
                                                                                        new AnkerDimensionen("M16", 4),
                                                                                        new AnkerDimensionen("M20", 5),
                                                                                        new AnkerDimensionen("M24", 6),
                                                                                        new AnkerDimensionen("M30", 7)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_LK = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M6", 1),
                                                                                        new AnkerDimensionen("M8", 2),
                                                                                        new AnkerDimensionen("M10", 3),
                                                                                        new AnkerDimensionen("M12", 4),
                                                                                        new AnkerDimensionen("M16", 5),
                                                                                        new AnkerDimensionen("M20", 6),
                                                                                        new AnkerDimensionen("M24", 7),
                                                                                        new AnkerDimensionen("M27", 8)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_6 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M10", 1),
                                                                                        new AnkerDimensionen("M16", 2),
                                                                                        new AnkerDimensionen("M30", 3)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_BSZ2_LKss = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M10", 2),
                                                                                        new AnkerDimensionen("M12", 3),
                                                                                        new AnkerDimensionen("M16", 4),
                                                                                        new AnkerDimensionen("M20", 5),
                                                                                        new AnkerDimensionen("M24", 6),
                                                                                        new AnkerDimensionen("M30", 7)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_Bss = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M6", 1),
                                                                                        new AnkerDimensionen("M8", 2),
                                                                                        new AnkerDimensionen("M10", 3),
                                                                                        new AnkerDimensionen("M12", 4),
                                                                                        new AnkerDimensionen("M16", 5),
                                                                                        new AnkerDimensionen("M20", 6),
                                                                                        new AnkerDimensionen("M24", 7),
                                                                                        new AnkerDimensionen("M30", 8),
                                                                                        new AnkerDimensionen("M36", 9),
                                                                                        new AnkerDimensionen("M39", 10)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_BSZIG = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M6", 1),
                                                                                        new AnkerDimensionen("M8", 2),
                                                                                        new AnkerDimensionen("M10", 3),
                                                                                        new AnkerDimensionen("M12", 4)
                                                                                    };
        private static ObservableCollection<Stahlfestigkeiten> stahl_BSZ_IG = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("4.8",4.8,1),
                                                                                        new Stahlfestigkeiten("5.8",5.8,2),
                                                                                        new Stahlfestigkeiten("8.8",8.8,3),
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VMZ = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M12", 1),
                                                                                        new AnkerDimensionen("M16", 2),
                                                                                        new AnkerDimensionen("M20", 3),
                                                                                        new AnkerDimensionen("M24", 4),
                                                                                        new AnkerDimensionen("M27", 5),
                                                                                        new AnkerDimensionen("M30", 6)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VMZdyn = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M10", 2),
                                                                                        new AnkerDimensionen("M12", 3),
                                                                                        new AnkerDimensionen("M16", 4),
                                                                                        new AnkerDimensionen("M20", 5),
                                                                                        new AnkerDimensionen("M24", 6),
                                                                                        new AnkerDimensionen("M27", 7),
                                                                                        new AnkerDimensionen("M30", 8),
                                                                                        new AnkerDimensionen("M36", 9),
                                                                                        new AnkerDimensionen("M39", 10)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VMZdynSS = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M10", 2),
                                                                                        new AnkerDimensionen("M12", 3),
                                                                                        new AnkerDimensionen("M16", 4),
                                                                                        new AnkerDimensionen("M20", 5),
                                                                                        new AnkerDimensionen("M24", 6),
                                                                                        new AnkerDimensionen("M27", 7),
                                                                                        new AnkerDimensionen("M30", 8),
                                                                                    };
        /// <summary>
        /// The catalogue entries for VMZ dyn pass this head-shape list where the other types pass
        /// their steel grades.
        /// </summary>
        private static ObservableCollection<Kopfform> asDyn = new ObservableCollection<Kopfform>()
                                                                                    {
                                                                                        new Kopfform("Sechskant",1),
                                                                                        new Kopfform("Halbrund",2),
                                                                                        new Kopfform("Senk",3)
                                                                                    };
        private static ObservableCollection<Kopfform> asDynSS = new ObservableCollection<Kopfform>()
                                                                                    {
                                                                                        new Kopfform("Sechskant",1),
                                                                                        new Kopfform("Halbrund",2),
                                                                                        new Kopfform("Senk",3),
                                                                                        new Kopfform("Innensechskant",4)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VMZIG = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M10", 2),
                                                                                        new AnkerDimensionen("M12", 3),
                                                                                        new AnkerDimensionen("M16", 4),
                                                                                        new AnkerDimensionen("M20", 5),
                                                                                        new AnkerDimensionen("M24", 6),
                                                                                        new AnkerDimensionen("M30", 7)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VMA = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5)
                                                                                    };
        /// <summary>
        /// The ids 1, 2 and 5 repeat those of the same sizes in dim_VMA, so M24 keeps id 5 here as
        /// well.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_VMAss80 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M24", 5)
                                                                                    };
        /// <summary>
        /// Unlike dim_VMAss80, these ids count up from 1, so M24 has id 3 here instead of 5.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_VMAss70 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M24", 3)
                                                                                    };
        /// <summary>
        /// This is a placeholder row for types that offer no size choice. It keeps the list from
        /// being empty.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_Leer = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("Keine weiteren Varianten", 1)
                                                                                    };
        /// <summary>
        /// This is a single placeholder row with value 0, for types that offer no steel-grade
        /// choice. Its label is the text shown to the user.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_Leer = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("Keine weiteren Varianten",0,1)
                                                                                    };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMA = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("6.8",6.8,1),
                                                                                        new Stahlfestigkeiten("8.8",8.8,2),
                                                                                        new Stahlfestigkeiten("10.9",10.9,3),
                                                                                        new Stahlfestigkeiten("12.9",12.9,4)
                                                                                    };
        /// <summary>
        /// The ids skip 2: 70 has id 3 and 80 has id 4. Stored selections depend on these numbers,
        /// not on the position in the list.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMAss = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("50",50,1),
                                                                                        new Stahlfestigkeiten("70",70,3),
                                                                                        new Stahlfestigkeiten("80",80,4)
                                                                                    };
        /// <summary>
        /// The ids follow display order, 1–7. This set differs from kopfBSZss only in having
        /// Stabdübel, which moves Innensechskant from 6 to 7, so the same id can mean different
        /// shapes in the two lists.
        /// </summary>
        private static ObservableCollection<Kopfform> kopfBSZ = new ObservableCollection<Kopfform>()
                                                                                    {
                                                                                        new Kopfform("Sechskant",1),
                                                                                        new Kopfform("Senk",2),
                                                                                        new Kopfform("Halbrund",3),
                                                                                        new Kopfform("Rändel",4),
                                                                                        new Kopfform("Linsenkopf",5),
                                                                                        new Kopfform("Stabdübel",6),
                                                                                        new Kopfform("Innensechskant",7)
                                                                                    };
        private static ObservableCollection<Kopfform> kopfBSZss = new ObservableCollection<Kopfform>()
                                                                                    {
                                                                                        new Kopfform("Sechskant",1),
                                                                                        new Kopfform("Senk",2),
                                                                                        new Kopfform("Halbrund",3),
                                                                                        new Kopfform("Rändel",4),
                                                                                        new Kopfform("Linsenkopf",5),
                                                                                        new Kopfform("Innensechskant",6)
                                                                                    };
        private static ObservableCollection<Kopfform> kopfBSZ2ss = new ObservableCollection<Kopfform>()
                                                                                    {
                                                                                        new Kopfform("Sechskant",1),
                                                                                        new Kopfform("Senk",2),
                                                                                        new Kopfform("Halbrund",3),
                                                                                        new Kopfform("Innensechskant",4)

                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VZIG_M = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M6", 1),
                                                                                        new AnkerDimensionen("M8", 2),
                                                                                        new AnkerDimensionen("M10", 3),
                                                                                        new AnkerDimensionen("M12", 4),
                                                                                        new AnkerDimensionen("M16", 5),
                                                                                        new AnkerDimensionen("M20", 6),
                                                                                        new AnkerDimensionen("M24", 7),
                                                                                        new AnkerDimensionen("M30", 8)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VZIG = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M6", 1),
                                                                                        new AnkerDimensionen("M8", 2),
                                                                                        new AnkerDimensionen("M10", 3),
                                                                                        new AnkerDimensionen("M12", 4)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VZIG50 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5),
                                                                                        new AnkerDimensionen("M30", 6)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VZIG70 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5),
                                                                                        new AnkerDimensionen("M30", 6)
                                                                                    };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VZIGss = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("50",50,1),
                                                                                        new Stahlfestigkeiten("70",70,3),
                                                                                        new Stahlfestigkeiten("80",80,4)
                                                                                    };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VZIG = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("4.8",4.8,1),
                                                                                        new Stahlfestigkeiten("5.8",5.8,2),
                                                                                        new Stahlfestigkeiten("8.8",8.8,3)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VMIG = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M6", 1),
                                                                                        new AnkerDimensionen("M8", 2),
                                                                                        new AnkerDimensionen("M10", 3),
                                                                                        new AnkerDimensionen("M12", 4),
                                                                                        new AnkerDimensionen("M16", 5),
                                                                                        new AnkerDimensionen("M24", 6)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VMIGss50 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M10", 2),
                                                                                        new AnkerDimensionen("M12", 3),
                                                                                        new AnkerDimensionen("M16", 4),
                                                                                        new AnkerDimensionen("M20", 5),
                                                                                        new AnkerDimensionen("M24", 6),
                                                                                        new AnkerDimensionen("M30", 7)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VZIGss50 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5),
                                                                                        new AnkerDimensionen("M30", 6)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VMIGss70 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5),
                                                                                        new AnkerDimensionen("M27", 6),
                                                                                        new AnkerDimensionen("M30", 7)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VMHIGss70 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VZIGss70 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5),
                                                                                        new AnkerDimensionen("M27", 6),
                                                                                        new AnkerDimensionen("M30", 7)
                                                                                    };
        /// <summary>
        /// The ankerstange entries have no steel-grade list of their own; their catalogue entries
        /// pass an empty one instead.
        /// </summary>
        private static ObservableCollection<Ankerstange> ankerstangeVMUIG58 = new ObservableCollection<Ankerstange>()
                                                                                    {
                                                                                        new Ankerstange("Manuelle")
                                                                                    };
        private static ObservableCollection<Ankerstange> ankerstangeIG58 = new ObservableCollection<Ankerstange>()
                                                                                    {
                                                                                        new Ankerstange("Gang- od. Bewehrungsstab"),
                                                                                        new Ankerstange("Manuelle")
                                                                                    };
        private static ObservableCollection<Ankerstange> ankerstangeIG88 = new ObservableCollection<Ankerstange>()
                                                                                    {
                                                                                        new Ankerstange("Gewindestab"),
                                                                                        new Ankerstange("Bewehrungsstab"),
                                                                                        new Ankerstange("Manuelle")
                                                                                    };
        private static ObservableCollection<Ankerstange> ankerstangeIG50 = new ObservableCollection<Ankerstange>()
                                                                                    {
                                                                                        new Ankerstange("M8"),
                                                                                        new Ankerstange("M12"),
                                                                                        new Ankerstange("M16"),
                                                                                        new Ankerstange("M20"),
                                                                                        new Ankerstange("M24"),
                                                                                        new Ankerstange("M30"),
                                                                                        new Ankerstange("Bewehrungsstab"),
                                                                                        new Ankerstange("Manuelle")
                                                                                    };
        private static ObservableCollection<Ankerstange> ankerstangeIG70 = new ObservableCollection<Ankerstange>()
                                                                                    {
                                                                                        new Ankerstange("Gang- od. Bewehrungsstab"),
                                                                                        new Ankerstange("Manuelle")
                                                                                    };
        private static ObservableCollection<Ankerstange> ankerstangeVMHIG70 = new ObservableCollection<Ankerstange>()
                                                                                    {
                                                                                        new Ankerstange("M8"),
                                                                                        new Ankerstange("M12"),
                                                                                        new Ankerstange("M16"),
                                                                                        new Ankerstange("M20"),
                                                                                        new Ankerstange("M24"),
                                                                                        new Ankerstange("Manuelle")
                                                                                    };
        private static ObservableCollection<Ankerstange> ankerstangeVMUIG50 = new ObservableCollection<Ankerstange>()
                                                                                    {
                                                                                        new Ankerstange("M8"),
                                                                                        new Ankerstange("M10"),
                                                                                        new Ankerstange("M12"),
                                                                                        new Ankerstange("M16"),
                                                                                        new Ankerstange("M20"),
                                                                                        new Ankerstange("M24"),
                                                                                        new Ankerstange("M27"),
                                                                                        new Ankerstange("M30"),
                                                                                        new Ankerstange("Manuelle")
                                                                                    };
        private static ObservableCollection<Ankerstange> ankerstangeVMUIG70 = new ObservableCollection<Ankerstange>()
                                                                                    {
                                                                                        new Ankerstange("M8"),
                                                                                        new Ankerstange("M12"),
                                                                                        new Ankerstange("M16"),
                                                                                        new Ankerstange("M20"),
                                                                                        new Ankerstange("M24"),
                                                                                        new Ankerstange("M30"),
                                                                                        new Ankerstange("Manuelle")
                                                                                    };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMUIG = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("4.8",4.8,1),
                                                                                        new Stahlfestigkeiten("5.8",5.8,2),
                                                                                        new Stahlfestigkeiten("6.8",6.8,3),
                                                                                        new Stahlfestigkeiten("8.8",8.8,4),
                                                                                        new Stahlfestigkeiten("10.9",10.9,5),
                                                                                        new Stahlfestigkeiten("12.9",12.9,6)
                                                                                    };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMIG = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("4.8",4.8,1),
                                                                                        new Stahlfestigkeiten("5.8",5.8,2),
                                                                                        new Stahlfestigkeiten("8.8",8.8,3),
                                                                                        new Stahlfestigkeiten("12.9",12.9,4)
                                                                                    };
        /// <summary>
        /// The numeric value here is one tenth of the label (for example, "50" is stored as 5.0),
        /// while stahl_ESss stores the same label as 50. Code that reads the number has to know
        /// which list the value came from.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMUIGss = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("50",5.0,1),
                                                                                        new Stahlfestigkeiten("70",7.0,2),
                                                                                        new Stahlfestigkeiten("80",8.0,3)
                                                                                    };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMIGss = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("50",5.0,1),
                                                                                        new Stahlfestigkeiten("70",7.0,2),
                                                                                        new Stahlfestigkeiten("80",8.0,3)
                                                                                    };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMHIGss = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("50",5.0,1)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VMBst_40 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M10", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5)
                                                                                    };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMBst_40 = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("12.9",12.9,1)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VMBst = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M10", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5),
                                                                                        new AnkerDimensionen("M27", 6),
                                                                                        new AnkerDimensionen("M30", 7)
                                                                                    };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMBst = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("12.9",12.9,1)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VMBst_o24 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M10", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5)
                                                                                    };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMBst_o24 = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("12.9",12.9,1)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VZA50 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5),
                                                                                        new AnkerDimensionen("M30", 6)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VZA = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5),
                                                                                        new AnkerDimensionen("M30", 6),
                                                                                        new AnkerDimensionen("M36", 7),
                                                                                        new AnkerDimensionen("M39", 8)
                                                                                    };
        private static ObservableCollection<AnkerDimensionen> dim_VZA80 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5),
                                                                                        new AnkerDimensionen("M30", 6)
                                                                                    };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VA = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("6.8",6.8,1),
                                                                                        new Stahlfestigkeiten("8.8",8.8,2),
                                                                                        new Stahlfestigkeiten("10.9",10.9,3),
                                                                                        new Stahlfestigkeiten("12.9",12.9,4)
                                                                                    };
        private static ObservableCollection<Stahlfestigkeiten> stahl_VAss = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("50",50,1),
                                                                                        new Stahlfestigkeiten("70",70,3),
                                                                                        new Stahlfestigkeiten("80",80,4)
                                                                                    };
        #endregion

        #region Anker, Dimension und Festigkeit hinterlegen
        //[bmin] -> bmin 50,100,150. Je [bmin] beinhaltet eine Liste mit [Dübel] mit weiterer [Typen]Liste + Daten
        private static Dictionary<int, List<string>> dict = new Dictionary<int, List<string>>
        {
            { 50, new List<string> { "B", "E", "SZ", "SL", "VMZ", "VZIG", "VMA", "VZA"} },
            { 100, new List<string> { "VMZ", "VMA", "BSZ", "BSZ2", "BZ3", "BZ2R", "BZIG" }},
            { 150, new List<string> { "B" }}
        };

        /// <summary>
        /// The catalogue stores references to the shared dim_, stahl_, kopf and ankerstange lists,
        /// not copies. Several entries point to the same list, for example dim_B and stahl_Evz, so
        /// changing one list changes every entry that uses it. The first number is not unique on
        /// its own: 1 appears with both 50 and 150, so a lookup must match both numbers.
        /// </summary>
        public static ObservableCollection<AnkerListe> AnkerListe = new ObservableCollection<AnkerListe>()
                                                                                {
        //Anlage A1.3 Tabelle A1 - Profilreihe B
        new AnkerListe(1, 50, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("A", 1, 120, new ObservableCollection<TypListe>() 
                {
                    new TypListe("B", 1, 1, dim_B, stahl_Evz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                    new TypListe("Bfvz", 2, 2, dim_Bfvz, stahl_Evz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                    new TypListe("Bss", 3, 3, dim_Bss, stahl_ESvz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("B", 2, 180, new ObservableCollection<TypListe>()
                {
                    new TypListe("Bss", 3, 1, dim_Bss, stahl_ESvz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("C", 3, 120, new ObservableCollection<TypListe>()
                {
                    new TypListe("B", 1, 1, dim_B, stahl_Evz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                    new TypListe("Bfvz", 2, 2, dim_Bfvz, stahl_Evz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                    new TypListe("Bss", 3, 3, dim_Bss, stahl_ESvz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Anlage A2.1 Tabelle A2 - Profilreihe E
        new AnkerListe(2, 50, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("A", 1, 120, new ObservableCollection<TypListe>() 
                {
                    new TypListe("E", 1, 1, dim_E, stahl_Evz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                    new TypListe("ESs", 2, 2, dim_ESss, stahl_ESss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("B", 2, 180, new ObservableCollection<TypListe>()
                {
                    new TypListe("ESs", 2, 1, dim_ESss, stahl_ESss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("C", 3, 120, new ObservableCollection<TypListe>()
                {
                    new TypListe("E", 1, 1, dim_E, stahl_Evz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                    new TypListe("ESs", 2, 1, dim_ESss, stahl_ESss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Anlage A3.3 Tabelle A3 - TFIX
        new AnkerListe(3, 100, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("M6", 1, 92, new ObservableCollection<TypListe>() 
                {
                    new TypListe("tfix", 1, 1, tfix_BM6hef30, stahl_Evz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("hef 30", 1), new AnkerZusatz("hef 40", 2), new AnkerZusatz("hef 60", 3) }),
                }),
                new AnkerType("M8", 2, 108, new ObservableCollection<TypListe>() 
                {
                    new TypListe("tfix", 1, 1, tfix_BM8hef35, stahl_Evz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("hef 35", 1), new AnkerZusatz("hef 44", 2), new AnkerZusatz("hef 70", 3) })
                })
            }),
        //Anlage A3.1 Tabelle A2 - BSZ
        new AnkerListe(4, 100, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("SU", 1, 108, new ObservableCollection<TypListe>() 
                {
                    new TypListe("SU", 1, 1, dim_BSZ_SU, stahl_Evz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                    new TypListe("SUss", 2, 2, dim_BSZ_SUss, stahl_ESss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                    new TypListe("SUH", 3, 3, dim_BSZ_SUH, stahl_Evz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("K", 2, 108, new ObservableCollection<TypListe>()
                {
                    new TypListe("SK", 1, 1, dim_BSZ_SK, stahl_Evz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                    new TypListe("SKss", 2, 2, dim_BSZ_SKss, stahl_ESss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("L", 3, 108, new ObservableCollection<TypListe>()
                {
                    new TypListe("LK", 1, 1, dim_BSZ_LK, stahl_Evz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("M", 4, 120, new ObservableCollection<TypListe>()
                {
                    new TypListe("B", 1, 1, dim_BSZ_Bss, stahl_ESvz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("IG", 5, 180, new ObservableCollection<TypListe>()
                {
                    new TypListe("IG", 1, 1, dim_BSZIG, stahl_BSZ_IG, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Anlage A3.3 Tabelle A3 - BSZ2
        new AnkerListe(5, 100, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("6", 1, 108, new ObservableCollection<TypListe>()
                {
                    new TypListe("6", 1, 1, dim_BSZ_6, stahl_Evz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("Ss", 2, 108, new ObservableCollection<TypListe>()
                {
                    new TypListe("SU", 1, 1, dim_BSZ2_SUss, stahl_ESss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                    new TypListe("SK", 2, 2, dim_BSZ2_SKss, stahl_ESss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                    new TypListe("LK", 3, 3, dim_BSZ2_LKss, stahl_ESss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Anlage A2.3 Tabelle A7 - BZ3
        new AnkerListe(6, 100, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("IG", 1, 60, new ObservableCollection<TypListe>() 
                {
                    new TypListe("IG", 1, 1, dim_Leer, stahl_Leer, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("Stahl", 2, 92, new ObservableCollection<TypListe>()
                {
                    new TypListe("BZ3", 1, 1, dim_BZ3, stahl_VMA, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("A70ss", 3, 92, new ObservableCollection<TypListe>()
                {
                    new TypListe("BZ3", 1, 1, dim_BZ3, stahl_VMAss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("A80ss", 4, 108, new ObservableCollection<TypListe>()
                {
                    new TypListe("BZ3", 1, 1, dim_VMAss80, stahl_VMAss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("A70ss2", 5, 108, new ObservableCollection<TypListe>()
                {
                    new TypListe("BZ3", 1, 1, dim_VMAss70, stahl_VMAss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("Dyn", 6, 92, new ObservableCollection<TypListe>()
                {
                    new TypListe("BZ3", 1, 1, dim_BZ3dyn, stahl_Leer, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Anlage A2.2 Tabelle A5 - BZ2-R
        new AnkerListe(7, 100, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("BZ2R", 1, 92, new ObservableCollection<TypListe>() 
                {
                    new TypListe("BZ2-R", 1, 1, dim_BZ2R, stahl_Leer, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Anlage A2.6 Tabelle A10 - BZIG
        new AnkerListe(8, 100, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("IG", 1, 60, new ObservableCollection<TypListe>() 
                {
                    new TypListe("BZIG", 1, 1, dim_BZIG, stahl_BSZ_IG, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Erklärung siehe Ankertypen Nr1, nur andere Bohrloch
        new AnkerListe(1, 150, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("A", 1, 180, new ObservableCollection<TypListe>() 
                {
                    new TypListe("B", 1, 1, dim_B, stahl_Evz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                    new TypListe("Bfvz", 2, 2, dim_Bfvz, stahl_Evz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                    new TypListe("Bss", 3, 3, dim_Bss, stahl_ESvz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("B", 2, 240, new ObservableCollection<TypListe>()
                {
                    new TypListe("Bss", 3, 1, dim_Bss, stahl_ESvz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("C", 3, 180, new ObservableCollection<TypListe>()
                {
                    new TypListe("B", 1, 1, dim_B, stahl_Evz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                    new TypListe("Bfvz", 2, 2, dim_Bfvz, stahl_Evz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                    new TypListe("Bss", 3, 3, dim_Bss, stahl_ESvz, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Anlage A2.4 Tabelle A8 - VMZ
        new AnkerListe(9, 50, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("VMZ", 1, 60, new ObservableCollection<TypListe>() 
                {
                    new TypListe("VMZ", 1, 1, dim_VMZ, stahl_VMA, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("VMZdyn", 2, 60, new ObservableCollection<TypListe>() 
                {
                    new TypListe("VMZ dyn", 1, 1, dim_VMZdyn, asDyn, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("VMZdyn_SS", 3, 60, new ObservableCollection<TypListe>() 
                {
                    new TypListe("VMZ dyn SS", 1, 1, dim_VMZdynSS, asDynSS, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("IG", 4, 60, new ObservableCollection<TypListe>() 
                {
                    new TypListe("VMZ IG", 1, 1, dim_VMZIG, stahl_BSZ_IG, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Anlage A2.4 Tabelle A9 - VMA
        new AnkerListe(10, 100, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("Stahl", 1, 108, new ObservableCollection<TypListe>() 
                {
                    new TypListe("VMA", 1, 1, dim_VMA, stahl_VMA, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("A70ss", 2, 108, new ObservableCollection<TypListe>()
                {
                    new TypListe("VMA", 1, 1, dim_VMA, stahl_VMAss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("A80ss", 3, 108, new ObservableCollection<TypListe>()
                {
                    new TypListe("VMA", 1, 1, dim_VMAss80, stahl_VMAss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("A70ss2", 4, 108, new ObservableCollection<TypListe>()
                {
                    new TypListe("VMA", 1, 1, dim_VMAss70, stahl_VMAss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("Dyn", 5, 108, new ObservableCollection<TypListe>()
                {
                    new TypListe("VMA", 1, 1, dim_Leer, stahl_Leer, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Anlage A2.5 Tabelle A6 - BZ (M)
        new AnkerListe(11, 50, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("IG", 1, 60, new ObservableCollection<TypListe>() 
                {
                    new TypListe("BZ M IG", 1, 1, dim_BZIG, stahl_BSZ_IG, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("Stahl", 2, 92, new ObservableCollection<TypListe>()
                {
                    new TypListe("BZ plus", 1, 1, dim_BZplus, stahl_VMA, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("A70ss", 3, 92, new ObservableCollection<TypListe>()
                {
                    new TypListe("BZ plus", 1, 1, dim_BZplusSS, stahl_VMAss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("Dyn", 4, 92, new ObservableCollection<TypListe>()
                {
                    new TypListe("BZ plus", 1, 1, dim_BZplus, stahl_Leer, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("BZ1", 5, 92, new ObservableCollection<TypListe>()
                {
                    new TypListe("BZ1", 1, 1, dim_BZ1, stahl_Leer, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Anlage 2.5 Tabelle A6 - VZIG
        new AnkerListe(12, 50, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("IG", 1, 60, new ObservableCollection<TypListe>() 
                {
                    new TypListe("VZ IG M", 1, 1, dim_VZIG_M, stahl_VZIG, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("50", 2, 60, new ObservableCollection<TypListe>()
                {
                    new TypListe("VZ IG 50", 1, 1, dim_VZIG50, stahl_VMA, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("50ss", 3, 60, new ObservableCollection<TypListe>()
                {
                    new TypListe("VZ IG 50 SS", 1, 1, dim_VZIGss50, stahl_VZIGss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("70", 4, 60, new ObservableCollection<TypListe>()
                {
                    new TypListe("VZ IG 70", 1, 1, dim_VZIG70, stahl_VMA, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("70ss", 5, 60, new ObservableCollection<TypListe>()
                {
                    new TypListe("VZ IG 70 SS", 1, 1, dim_VZIG, stahl_VZIG, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Anlage 2.3 Tabelle A7 - VMIG
        new AnkerListe(13, 100, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("IG", 1, 60, new ObservableCollection<TypListe>() 
                {
                    new TypListe("VMIG", 1, 1, dim_VMIG, stahl_VMIG, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("50ss", 2, 92, new ObservableCollection<TypListe>()
                {
                    new TypListe("VMIG", 1, 1, dim_VMIGss50, stahl_VMIGss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("70ss", 3, 92, new ObservableCollection<TypListe>()
                {
                    new TypListe("VMIG", 1, 1, dim_VMIGss70, stahl_VMIGss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Anlage 2.3 Tabelle A7 - VMH IG
        new AnkerListe(14, 100, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("70ss", 1, 120, new ObservableCollection<TypListe>() 
                {
                    new TypListe("VMIH IG", 1, 1, dim_VMHIGss70, stahl_VMHIGss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Anlage 2.4 Tabelle A8 - VZIG ss70
        new AnkerListe(15, 100, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("70ss", 1, 60, new ObservableCollection<TypListe>() 
                {
                    new TypListe("VZIG", 1, 1, dim_VZIGss70, stahl_VZIGss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Anlage A3.4 Tabelle A3 - VMU IG 5.8
        new AnkerListe(16, 58, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("Manuell", 1, 58, new ObservableCollection<TypListe>() 
                {
                    new TypListe("Ankerstange", 1, 1, ankerstangeVMUIG58, new ObservableCollection<Stahlfestigkeiten>(), new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) })
                })
            }),
        //Anlage A3.5 Tabelle A4 - Ankerstange 5.8
        new AnkerListe(17, 58, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("Manuell", 1, 58, new ObservableCollection<TypListe>() 
                {
                    new TypListe("Ankerstange", 1, 1, ankerstangeIG58, new ObservableCollection<Stahlfestigkeiten>(), new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) })
                })
            }),
        //Anlage A3.5 Tabelle A5 - Ankerstange 8.8
        new AnkerListe(18, 88, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("Manuell", 1, 88, new ObservableCollection<TypListe>() 
                {
                    new TypListe("Ankerstange", 1, 1, ankerstangeIG88, new ObservableCollection<Stahlfestigkeiten>(), new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) })
                })
            }),
        //Anlage A3.5 Tabelle A6 - Ankerstange 5...
        new AnkerListe(19, 50, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("Manuell", 1, 50, new ObservableCollection<TypListe>() 
                {
                    new TypListe("Ankerstange", 1, 1, ankerstangeIG50, new ObservableCollection<Stahlfestigkeiten>(), new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) })
                })
            }),
        //Anlage 2.5 Tabelle A6 - VZIG M 7.0
        new AnkerListe(20, 70, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("Manuell", 1, 70, new ObservableCollection<TypListe>() 
                {
                    new TypListe("Ankerstange", 1, 1, ankerstangeIG70, new ObservableCollection<Stahlfestigkeiten>(), new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) })
                })
            }),
        //Anlage 2.4 Tabelle A9 - VMHIG 7.0
        new AnkerListe(21, 70, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("Manuell", 1, 70, new ObservableCollection<TypListe>() 
                {
                    new TypListe("Ankerstange", 1, 1, ankerstangeVMHIG70, new ObservableCollection<Stahlfestigkeiten>(), new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) })
                })
            }),
        //Anlage A3.5 Tabelle A3 - Ankerstange 5...
        new AnkerListe(22, 50, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("Manuell", 1, 50, new ObservableCollection<TypListe>() 
                {
                    new TypListe("Ankerstange", 1, 1, ankerstangeVMUIG50, new ObservableCollection<Stahlfestigkeiten>(), new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) })
                })
            }),
        //Anlage A4.4 Tabelle A5 - Ankerstange 5...
        new AnkerListe(23, 70, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("Manuell", 1, 70, new ObservableCollection<TypListe>() 
                {
                    new TypListe("Ankerstange", 1, 1, ankerstangeVMUIG70, new ObservableCollection<Stahlfestigkeiten>(), new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) })
                })
            }),
        //Anlage A4.4 Tabelle A&, Produktprogramm nach Z-21.8-287
        new AnkerListe(24, 100, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("4.8", 1, 92, new ObservableCollection<TypListe>() 
                {
                    new TypListe("BZ1", 1, 1, dim_BZ1, stahl_VMUIG, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("5.8", 2, 108, new ObservableCollection<TypListe>()
                {
                    new TypListe("VZ", 1, 1, dim_VZA, stahl_VMUIG, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("5.0", 3, 120, new ObservableCollection<TypListe>()
                {
                    new TypListe("VZ", 1, 1, dim_VZA50, stahl_VMUIGss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("8.0", 4, 120, new ObservableCollection<TypListe>()
                {
                    new TypListe("VZ", 1, 1, dim_VZA80, stahl_VMUIGss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Anlage A4.1 Tabelle A3 - VMU
        new AnkerListe(25, 110, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("4.8", 1, 108, new ObservableCollection<TypListe>() 
                {
                    new TypListe("VM", 1, 1, dim_VMZ, stahl_VMUIG, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("5.8", 2, 120, new ObservableCollection<TypListe>()
                {
                    new TypListe("VM", 1, 1, dim_VMA, stahl_VMUIG, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("5.0", 3, 120, new ObservableCollection<TypListe>()
                {
                    new TypListe("VM", 1, 1, dim_VMZ, stahl_VMUIGss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("7.0", 4, 120, new ObservableCollection<TypListe>()
                {
                    new TypListe("VM", 1, 1, dim_VMZ, stahl_VMUIGss, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Anlage A4.4 Tabelle A6 - VMI
        new AnkerListe(26, 98, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("4.8", 1, 98, new ObservableCollection<TypListe>() 
                {
                    new TypListe("VMI", 1, 1, dim_VMZ, stahl_VMIG, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            }),
        //Anlage A4.4 Tabelle A7 - Bst
        new AnkerListe(27, 40, new ObservableCollection<AnkerType>() 
            {
                new AnkerType("12.9", 1, 40, new ObservableCollection<TypListe>() 
                {
                    new TypListe("Bst", 1, 1, dim_VMBst_40, stahl_VMBst_40, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("8.8", 2, 60, new ObservableCollection<TypListe>()
                {
                    new TypListe("Bst", 1, 1, dim_VMBst, stahl_VMBst, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                }),
                new AnkerType("8.8", 3, 80, new ObservableCollection<TypListe>()
                {
                    new TypListe("Bst", 1, 1, dim_VMBst_o24, stahl_VMBst_o24, new ObservableCollection<AnkerZusatz>{ new AnkerZusatz("", 0) }),
                })
            })
                                                                                };
        #endregion

        #region Listen erzeugen
        private static ObservableCollection<SprachenListe> setVerfuegbareSprachenTranslation()
        {
            // This list always holds German and English only. It does not depend on intern, unlike
            // verfuegbareSprachen.
            return new ObservableCollection<SprachenListe>()
            {
                new SprachenListe("de-DE", "/Images/Flaggen/Germany.png", "Deutsch", "ttDeutsch"),
                new SprachenListe("en-EN", "/Images/Flaggen/Great_Britain.png", "English", "ttEnglisch")
            };
        }

        private static ObservableCollection<SprachenListe> setVerfuegbareSprachen()
        {
            ObservableCollection<SprachenListe> sprachen;
            // While the static fields are first initialised, this field is still null. That first
            // call builds a new collection. Later calls refill the existing instance, so any list
            // already bound to it sees the change.
            if (verfuegbareSprachen == null)
            {
                sprachen = new ObservableCollection<SprachenListe>();
            }
            else
            {
                sprachen = verfuegbareSprachen;
                // Items are removed from the end so that the remaining indices never shift during
                // the loop. Each removal raises its own Remove notification, not a single Reset.
                for (int i = sprachen.Count - 1; i >= 0; i--)
                {
                    sprachen.RemoveAt(i);
                }
            }

            sprachen.Add(new SprachenListe("de-DE", "/Images/Flaggen/Germany.png", "Deutsch", "ttDeutsch"));
            sprachen.Add(new SprachenListe("en-EN", "/Images/Flaggen/Great_Britain.png", "English", "ttEnglisch"));

            // During static initialisation, intern still holds its default of false, so only
            // German and English are added then. The extra languages appear only if this method
            // runs again after intern is set to true.
            if (intern)
            {
                sprachen.Add(new SprachenListe("cs-CZ", "/Images/Flaggen/Czech_Republic.png", "Czech", "ttTschechisch"));
                sprachen.Add(new SprachenListe("es-ES", "/Images/Flaggen/Spain.png", "Español", "ttSpanisch"));
                sprachen.Add(new SprachenListe("fr-FR", "/Images/Flaggen/France.png", "Français", "ttFranzoesisch"));
                sprachen.Add(new SprachenListe("hu-HU", "/Images/Flaggen/Hungary.png", "Magyar", "ttUngarisch"));
                sprachen.Add(new SprachenListe("nl-NL", "/Images/Flaggen/Netherlands.png", "Nederlands", "ttNiederlaendisch"));
                sprachen.Add(new SprachenListe("pl-PL", "/Images/Flaggen/Poland.png", "Polski", "ttPolnisch"));
                sprachen.Add(new SprachenListe("pt-PT", "/Images/Flaggen/Portugal.png", "Português", "ttPortugiesisch"));
                sprachen.Add(new SprachenListe("ru-RU", "/Images/Flaggen/Russia.png", "Русский", "ttRussisch"));
                sprachen.Add(new SprachenListe("sk-SK", "/Images/Flaggen/Slovakia.png", "Slovensky", "ttSlovakisch"));
                sprachen.Add(new SprachenListe("tr-TR", "/Images/Flaggen/Turkey.png", "Türkçe", "ttTuerkisch"));
            }
            return sprachen;
        }

        private static ObservableCollection<AnkerDimensionen> setDim_B()
        {
            // Ids are ordered by the first two depths of each size and do not follow display
            // order. For example, M6 hef 30/40/60 carry 1, 2 and 13, and the third depths take
            // 13–18. Anything stored by id must keep these exact numbers, not a row position.
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M6 hef 30", 1),
                new AnkerDimensionen("M6 hef 40", 2),
                new AnkerDimensionen("M6 hef 60", 13),
                new AnkerDimensionen("M8 hef 35", 3),
                new AnkerDimensionen("M8 hef 44", 4),
                new AnkerDimensionen("M8 hef 70", 14),
                new AnkerDimensionen("M10 hef 42", 5),
                new AnkerDimensionen("M10 hef 48", 6),
                new AnkerDimensionen("M10 hef 80", 15),
                new AnkerDimensionen("M12 hef 50", 7),
                new AnkerDimensionen("M12 hef 65", 8),
                new AnkerDimensionen("M12 hef 100", 16),
                new AnkerDimensionen("M16 hef 64", 9),
                new AnkerDimensionen("M16 hef 82", 10),
                new AnkerDimensionen("M16 hef 120", 17),
                new AnkerDimensionen("M20 hef 78", 11),
                new AnkerDimensionen("M20 hef 100", 12),
                new AnkerDimensionen("M20 hef 115", 18)
            };
        }

        private static ObservableCollection<AnkerDimensionen> setDim_Bfvz()
        {
            // The M6 rows are left out, but every remaining row keeps the same id as in setDim_B.
            // An id chosen in one list therefore means the same size and depth in the other.
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M8 hef 35", 3),
                new AnkerDimensionen("M8 hef 44", 4),
                new AnkerDimensionen("M8 hef 70", 14),
                new AnkerDimensionen("M10 hef 42", 5),
                new AnkerDimensionen("M10 hef 48", 6),
                new AnkerDimensionen("M10 hef 80", 15),
                new AnkerDimensionen("M12 hef 50", 7),
                new AnkerDimensionen("M12 hef 65", 8),
                new AnkerDimensionen("M12 hef 100", 16),
                new AnkerDimensionen("M16 hef 64", 9),
                new AnkerDimensionen("M16 hef 82", 10),
                new AnkerDimensionen("M16 hef 120", 17),
                new AnkerDimensionen("M20 hef 78", 11),
                new AnkerDimensionen("M20 hef 100", 12),
                new AnkerDimensionen("M20 hef 115", 18)
            };
        }

        private static ObservableCollection<AnkerDimensionen> setDim_Bss()
        {
            // The ids match setDim_B row for row, including the 13–18 group, so a selection
            // carries over between B and Bss by id.
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M6 hef 30", 1),
                new AnkerDimensionen("M6 hef 40", 2),
                new AnkerDimensionen("M6 hef 60", 13),
                new AnkerDimensionen("M8 hef 35", 3),
                new AnkerDimensionen("M8 hef 44", 4),
                new AnkerDimensionen("M8 hef 70", 14),
                new AnkerDimensionen("M10 hef 42", 5),
                new AnkerDimensionen("M10 hef 48", 6),
                new AnkerDimensionen("M10 hef 80", 15),
                new AnkerDimensionen("M12 hef 50", 7),
                new AnkerDimensionen("M12 hef 65", 8),
                new AnkerDimensionen("M12 hef 100", 16),
                new AnkerDimensionen("M16 hef 64", 9),
                new AnkerDimensionen("M16 hef 80", 10),
                new AnkerDimensionen("M16 hef 120", 17),
                new AnkerDimensionen("M20 hef 78", 11),
                new AnkerDimensionen("M20 hef 100", 12),
                new AnkerDimensionen("M20 hef 115", 18)
            };
        }

        private static ObservableCollection<AnkerDimensionen> setDim_BZ3()
        {
            ObservableCollection<AnkerDimensionen> dimensionen = new ObservableCollection<AnkerDimensionen>();
            dimensionen.Add(new AnkerDimensionen("M8", 1));
            dimensionen.Add(new AnkerDimensionen("M10", 2));
            dimensionen.Add(new AnkerDimensionen("M12", 3));
            dimensionen.Add(new AnkerDimensionen("M16", 4));
            // This runs once, when the static fields are initialised, and uses whatever firma
            // holds at that moment. With firma at its default of 0, M20 is included. Changing
            // firma later does not rebuild dim_BZ3, because the list is never recomputed.
            if (firma == 0)
            {
                dimensionen.Add(new AnkerDimensionen("M20", 5));
            }
            return dimensionen;
        }

        private static ObservableCollection<AnkerDimensionen> setDim_BZ2R()
        {
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M8 hef 35", 1),
                new AnkerDimensionen("M8 hef 45", 2),
                new AnkerDimensionen("M10 hef 40", 3),
                new AnkerDimensionen("M10 hef 60", 4),
                new AnkerDimensionen("M12 hef 50", 5),
                new AnkerDimensionen("M12 hef 70", 6),
                new AnkerDimensionen("M16 hef 65", 7),
                new AnkerDimensionen("M16 hef 85", 8)
            };
        }

        private static ObservableCollection<AnkerDimensionen> setDim_BZ3dyn()
        {
            // The ids start at 2 and match the same sizes in setDim_BZ3 (M10=2, M12=3, M16=4), so
            // an id means the same size in both lists.
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M10", 2),
                new AnkerDimensionen("M12", 3),
                new AnkerDimensionen("M16", 4)
            };
        }

        private static ObservableCollection<AnkerDimensionen> setDim_BZIG()
        {
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M6", 1),
                new AnkerDimensionen("M8", 2),
                new AnkerDimensionen("M10", 3),
                new AnkerDimensionen("M12", 4)
            };
        }

        private static ObservableCollection<AnkerDimensionen> setDim_BZplus()
        {
            // Id 11 is not used here; it belongs to M24 hef 125 in setDim_BZplusSS. Ids are kept
            // the same across the BZ plus variants, which is why the numbers are not consecutive.
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M8 hef 35", 1),
                new AnkerDimensionen("M8 hef 46", 2),
                new AnkerDimensionen("M10 hef 40", 3),
                new AnkerDimensionen("M10 hef 60", 4),
                new AnkerDimensionen("M12 hef 50", 5),
                new AnkerDimensionen("M12 hef 70", 6),
                new AnkerDimensionen("M16 hef 65", 7),
                new AnkerDimensionen("M16 hef 85", 8),
                new AnkerDimensionen("M20 hef 100", 9),
                new AnkerDimensionen("M24 hef 115", 10),
                new AnkerDimensionen("M27 hef 125", 12)
            };
        }

        private static ObservableCollection<AnkerDimensionen> setDim_BZ1()
        {
            // The ids are taken from the matching rows of setDim_BZplus (for example, M8 hef 46 =
            // 2 and M20 hef 100 = 9). They do not count up from 1.
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M8 hef 46", 2),
                new AnkerDimensionen("M10 hef 60", 4),
                new AnkerDimensionen("M12 hef 70", 6),
                new AnkerDimensionen("M16 hef 85", 8),
                new AnkerDimensionen("M20 hef 100", 9)
            };
        }

        private static ObservableCollection<AnkerDimensionen> setDim_BZplusSS()
        {
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M8 hef 35", 1),
                new AnkerDimensionen("M8 hef 46", 2),
                new AnkerDimensionen("M10 hef 40", 3),
                new AnkerDimensionen("M10 hef 60", 4),
                new AnkerDimensionen("M12 hef 50", 5),
                new AnkerDimensionen("M12 hef 70", 6),
                new AnkerDimensionen("M16 hef 65", 7),
                new AnkerDimensionen("M16 hef 85", 8),
                new AnkerDimensionen("M20 hef 100", 9),
                new AnkerDimensionen("M24 hef 125", 11)
            };
        }
        #endregion
    }
}
