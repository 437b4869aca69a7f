/*
 * Holds application-wide static state: per-company settings, observable selection lists, and a set
 * of AnkerDimensionen, Stahlfestigkeiten, Kopfform and Ankerstange lists followed by the
 * AnkerListe catalogue. Every collection here is created by a static field initialiser. Within
 * this file these run once, in the order the fields are written, before the fields are first used.
 * Some factories read flags while they run: setVerfuegbareSprachen reads intern and setDim_BZ3
 * reads firma. So the values those flags hold at that moment shape the lists, and changing a flag
 * later does not rebuild what was already created.
 */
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
        /// setDim_BZ3 reads this value during static initialisation. It has no initialiser of its
        /// own, so unless something has set it before then, it is 0 there and the M20 size is added
        /// to dim_BZ3.
        /// </summary>
        public static int firma;
        public static string firmaTxt;
        public static bool allow_UpdatePrint;
        public static string SoftwareFolderName;
        public static string dateispeichernpfad;

        public static string settingsFile;
        /// <summary>
        /// As a DateTime with no initialiser, it starts as DateTime.MinValue until it is assigned.
        /// Likewise, the string fields here start as null and the bool fields start as false.
        /// </summary>
        public static DateTime ablaufDatum;
        public static string online_NotificationJson;
        public static string onlinefile_VHupdate_xml;
        public static string localsaved_VSupdate_xml;
        public static string onlinefile_setup_exe;
        public static string localsaved_setup_exe;

        /// <summary>
        /// setVerfuegbareSprachen reads this while verfuegbareSprachen is being initialised. Unless
        /// it is already true by then, only the two base languages end up in that list.
        /// </summary>
        public static bool intern;
        public static bool dll_druck;
        public static bool EltanoIntern;



        #region Datalisten
        //Listen Selection
        public static ObservableCollection<SprachenListe> verfuegbareSprachenTranslation = setVerfuegbareSprachenTranslation();
        /// <summary>
        /// Each of these collections starts empty and this file adds no entries to them. Until they
        /// are filled, any reader sees Count 0 rather than null.
        /// </summary>
        public static ObservableCollection<Profilreihe> ProfilreiheDataList = new ObservableCollection<Profilreihe>();
        public static ObservableCollection<AnkerPlatte> AnkerplattenformDataList = new ObservableCollection<AnkerPlatte>();
        /// <summary>
        /// The factory runs while this field is still null, so on this first pass it creates a new
        /// collection instead of clearing an old one.
        /// </summary>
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
        /// <summary>
        /// These factory-built lists must stay declared above AnkerListe. Static field initialisers
        /// in this file run in textual order, so a list declared further down would still be null
        /// when the catalogue stores it.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_B= setDim_B();
        /// <summary>
        /// The dim_ lists below can share identical labels, but each factory builds its own
        /// AnkerDimensionen objects. Editing an entry in one list therefore does not change the
        /// matching entry in another.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_Bfvz = setDim_Bfvz();
        private static ObservableCollection<AnkerDimensionen> dim_Bss = setDim_Bss();

        /// <summary>
        /// The contents of this list depend on firma at the moment this line runs. It is not
        /// rebuilt if firma changes afterwards.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_BZ3 = setDim_BZ3();
        private static ObservableCollection<AnkerDimensionen> dim_BZ2R = setDim_BZ2R();
        private static ObservableCollection<AnkerDimensionen> dim_BZ3dyn = setDim_BZ3dyn();
        private static ObservableCollection<AnkerDimensionen> dim_BZIG = setDim_BZIG();
        private static ObservableCollection<AnkerDimensionen> dim_BZplus = setDim_BZplus();
        private static ObservableCollection<AnkerDimensionen> dim_BZ1 = setDim_BZ1();
        private static ObservableCollection<AnkerDimensionen> dim_BZplusSS = setDim_BZplusSS();
        private static ObservableCollection<AnkerDimensionen> dim_E = setDim_E();
        /// <summary>
        /// The stahl_ lists hold Stahlfestigkeiten rather than AnkerDimensionen, and they are
        /// interleaved with the dimension lists. Because they all sit above dict and AnkerListe,
        /// every one of them is already assigned when those two are initialised.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_Evz = setStahl_Evz();
        private static ObservableCollection<Stahlfestigkeiten> stahl_Ess = setStahl_Ess();
        private static ObservableCollection<AnkerDimensionen> dim_ES = setDim_ES();
        private static ObservableCollection<Stahlfestigkeiten> stahl_ESvz = setStahl_ESvz();
        private static ObservableCollection<AnkerDimensionen> dim_ESss = setDim_ESss();
        private static ObservableCollection<Stahlfestigkeiten> stahl_ESss = setStahl_ESss();
        private static ObservableCollection<AnkerDimensionen> dim_SZ = setDim_SZ();
        private static ObservableCollection<AnkerDimensionen> dim_SZss = setDim_SZss();
        private static ObservableCollection<AnkerDimensionen> dim_SZSK = setDim_SZSK();
        private static ObservableCollection<AnkerDimensionen> dim_SZSKss = setDim_SZSKss();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SU = setDim_BSZ_SU();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SUss = setDim_BSZ_SUss();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ2_SUss = setDim_BSZ2_SUss();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SUH = setDim_BSZ_SUH();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SK = setDim_BSZ_SK();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_SKss = setDim_BSZ_SKss();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ2_SKss = setDim_BSZ2_SKss();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_LK = setDim_BSZ_LK();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_6 = setDim_BSZ_6();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ2_LKss = setDim_BSZ2_LKss();
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_Bss = setDim_BSZ_Bss();
        private static ObservableCollection<AnkerDimensionen> dim_BSZIG = setDim_dim_BSZIG();
        private static ObservableCollection<Stahlfestigkeiten> stahl_BSZ_IG = setStahl_BSZ_IG();
        private static ObservableCollection<AnkerDimensionen> dim_VMZ = setDim_VMZ();
        private static ObservableCollection<AnkerDimensionen> dim_VMZdyn = setDim_VMZdyn();
        private static ObservableCollection<AnkerDimensionen> dim_VMZdynSS = setDim_VMZdynSS();
        /// <summary>
        /// The Kopfform lists asDyn and asDynSS, and the kopf lists further down, use a third
        /// element type. They are created in the same single pass as the dimension lists.
        /// </summary>
        private static ObservableCollection<Kopfform> asDyn = setAnkerstangeDyn();
        private static ObservableCollection<Kopfform> asDynSS = setAnkerstangeDynSS();
        private static ObservableCollection<AnkerDimensionen> dim_VMZIG = setDim_VMZIG();
        private static ObservableCollection<AnkerDimensionen> dim_VMA = setDim_VMA();
        private static ObservableCollection<AnkerDimensionen> dim_VMAss80 = setDim_VMAss80();
        private static ObservableCollection<AnkerDimensionen> dim_VMAss70 = setDim_VMAss70();
        private static ObservableCollection<AnkerDimensionen> dim_Leer = setDim_Leer();
        private static ObservableCollection<Stahlfestigkeiten> stahl_Leer = setStahl_Leer();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMA = setStahl_VMA();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMAss = setStahl_VMAss();
        private static ObservableCollection<Kopfform> kopfBSZ = setkopfBSZ();
        private static ObservableCollection<Kopfform> kopfBSZss = setkopfBSZss();
        private static ObservableCollection<Kopfform> kopfBSZ2ss = setkopfBSZ2ss();
        private static ObservableCollection<AnkerDimensionen> dim_VZIG_M = setDim_VZIG_M();
        private static ObservableCollection<AnkerDimensionen> dim_VZIG = setDim_VZIG();
        private static ObservableCollection<AnkerDimensionen> dim_VZIG50 = setDim_VZIG50();
        private static ObservableCollection<AnkerDimensionen> dim_VZIG70 = setDim_VZIG70();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VZIGss = setStahl_VZIGss();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VZIG = setStahl_VZIG();
        private static ObservableCollection<AnkerDimensionen> dim_VMIG = setDim_VMIG();
        private static ObservableCollection<AnkerDimensionen> dim_VMIGss50 = setDim_VMIGss50();
        private static ObservableCollection<AnkerDimensionen> dim_VZIGss50 = setDim_VZIGss50();
        private static ObservableCollection<AnkerDimensionen> dim_VMIGss70 = setDim_VMIGss70();
        private static ObservableCollection<AnkerDimensionen> dim_VMHIGss70 = setDim_VMHIGss70();
        private static ObservableCollection<AnkerDimensionen> dim_VZIGss70 = setDim_VZIGss70();
        /// <summary>
        /// These Ankerstange lists are a fourth element type. Like every list in this region, each
        /// is built once during type initialisation, and the field keeps that one instance.
        /// </summary>
        private static ObservableCollection<Ankerstange> ankerstangeVMUIG58 = setAnkerstangeVMUIG58();
        private static ObservableCollection<Ankerstange> ankerstangeIG58 = setAnkerstangeIG58();
        private static ObservableCollection<Ankerstange> ankerstangeIG88 = setAnkerstangeIG88();
        private static ObservableCollection<Ankerstange> ankerstangeIG50 = setAnkerstangeIG50();
        private static ObservableCollection<Ankerstange> ankerstangeIG70 = setAnkerstangeIG70();
        private static ObservableCollection<Ankerstange> ankerstangeVMHIG70 = setAnkerstangeVMHIG70();
        private static ObservableCollection<Ankerstange> ankerstangeVMUIG50 = setAnkerstangeVMUIG50();
        private static ObservableCollection<Ankerstange> ankerstangeVMUIG70 = setAnkerstangeVMUIG70();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMUIG = setStahl_VMUIG();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMIG = setStahl_VMIG();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMUIGss = setStahl_VMUIGss();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMIGss = setStahl_VMIGss();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMHIGss = setStahl_VMHIGss();
        private static ObservableCollection<AnkerDimensionen> dim_VMBst_40 = setDim_VMBst_40();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMBst_40 = setstahl_VMBst_40();
        private static ObservableCollection<AnkerDimensionen> dim_VMBst = setDim_VMBst();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMBst = setstahl_VMBst();
        private static ObservableCollection<AnkerDimensionen> dim_VMBst_o24 = setDim_VMBst_o24();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMBst_o24 = setstahl_VMBst_o24();
        private static ObservableCollection<AnkerDimensionen> dim_VZA50 = setDim_VZA50();
        private static ObservableCollection<AnkerDimensionen> dim_VZA = setDim_VZA();
        private static ObservableCollection<AnkerDimensionen> dim_VZA80 = setDim_VZA80();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VA = setStahl_VA();
        private static ObservableCollection<Stahlfestigkeiten> stahl_VAss = setStahl_VAss();
        #endregion

        #region Anker, Dimension und Festigkeit hinterlegen
        /// <summary>
        /// Being declared above AnkerListe, this dictionary is already assigned when setAnkerliste
        /// runs. Moving it below AnkerListe would leave it null at that point.
        /// </summary>
        private static Dictionary<int, List<string>> dict = getDict();

        /// <summary>
        /// The catalogue stores references to the shared dim_, stahl_, kopf and ankerstange lists,
        /// not copies. Several entries point to the same list, for example stahl_VMA, so
        /// changing one list changes every entry that uses it.
        /// </summary>
        public static ObservableCollection<AnkerListe> AnkerListe = setAnkerliste();
        #endregion

        #region Listen erzeugen
        /// <summary>
        /// Each call builds a new collection with the same two fixed entries. Each SprachenListe
        /// takes a culture name, a flag image path, a display name and a key.
        /// </summary>
        private static ObservableCollection<SprachenListe> setVerfuegbareSprachenTranslation()
        {
            return new ObservableCollection<SprachenListe>()
            {
                new SprachenListe("de-DE", "/Images/Flaggen/Germany.png", "Deutsch", "ttDeutsch"),
                new SprachenListe("en-EN", "/Images/Flaggen/Great_Britain.png", "English", "ttEnglisch")
            };
        }

        /// <summary>
        /// This factory fills the list of selectable languages and can work in two modes. If
        /// verfuegbareSprachen is still null, it creates a new collection. If verfuegbareSprachen
        /// already exists, it empties that same instance and refills it, so anything holding the
        /// existing reference sees the new contents. After the mode is chosen, it always adds
        /// German and English first, then ten more languages when intern is true. That gives 2
        /// entries when intern is false and 12 when it is true.
        /// </summary>
        private static ObservableCollection<SprachenListe> setVerfuegbareSprachen()
        {
            ObservableCollection<SprachenListe> sprachen;
            // During field initialisation this branch is taken, because the field being assigned
            // has not received its value yet.
            if (verfuegbareSprachen == null)
            {
                sprachen = new ObservableCollection<SprachenListe>();
            }
            else
            {
                // This branch reuses the existing object instead of replacing it. As a result, the
                // returned reference is the same one already stored in the field.
                sprachen = verfuegbareSprachen;
                // The loop removes items from the last index down to 0, so no remaining item
                // shifts position during the loop. Each RemoveAt raises its own change
                // notification on the ObservableCollection.
                for (int i = sprachen.Count - 1; i >= 0; i--)
                {
                    sprachen.RemoveAt(i);
                }
            }

            // These two entries are added in both modes and always come first. When intern is
            // false, they are the whole list.
            sprachen.Add(new SprachenListe("de-DE", "/Images/Flaggen/Germany.png", "Deutsch", "ttDeutsch"));
            sprachen.Add(new SprachenListe("en-EN", "/Images/Flaggen/Great_Britain.png", "English", "ttEnglisch"));

            // The intern flag is read at call time, so its current value decides whether the extra
            // languages are added. On the first call from the field initialiser, the value it
            // holds at that moment is what counts.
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
            // The method returns either the new collection or the refilled existing one. The
            // caller then assigns it back to verfuegbareSprachen.
            return sprachen;
        }

        /// <summary>
        /// Each entry pairs a label with a number, and the number is not the entry's position in
        /// the list. For example, the third entry, M6 hef 60, carries 13, while M8 hef 35 in fourth
        /// place carries 3. Code that looks entries up should use the number or the label, never
        /// the index.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_B()
        {
            // The collection initialiser calls Add for each element in the order written. That
            // order is therefore the order in which items are enumerated.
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

        /// <summary>
        /// This list matches dim_B without its three M6 entries. The remaining entries keep the
        /// same numbers as in dim_B, so it starts at 3 and the numbers are not contiguous.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_Bfvz()
        {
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

        /// <summary>
        /// This list has the same 18 numbers in the same order as dim_B. Only the label paired with
        /// number 10 differs, reading M16 hef 80 here.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_Bss()
        {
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

        /// <summary>
        /// Unlike the other factories, this one builds the list step by step with Add. That way it
        /// can leave out the last size depending on firma.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_BZ3()
        {
            ObservableCollection<AnkerDimensionen> dimensionen = new ObservableCollection<AnkerDimensionen>();
            dimensionen.Add(new AnkerDimensionen("M8", 1));
            dimensionen.Add(new AnkerDimensionen("M10", 2));
            dimensionen.Add(new AnkerDimensionen("M12", 3));
            dimensionen.Add(new AnkerDimensionen("M16", 4));
            // With firma at 0 the list has five entries, M8 to M20, numbered 1 to 5. Any other
            // value stops it at M16 with four entries.
            if (firma == 0)
            {
                dimensionen.Add(new AnkerDimensionen("M20", 5));
            }
            return dimensionen;
        }

        /// <summary>
        /// The numbers here run from 1 to 8 and follow the list order. The labels pair each metric
        /// size with two hef values.
        /// </summary>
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

        /// <summary>
        /// This list repeats dim_BZ3 without M8. M10, M12 and M16 keep the numbers 2, 3 and 4 they
        /// have there, so no entry carries 1.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_BZ3dyn()
        {
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M10", 2),
                new AnkerDimensionen("M12", 3),
                new AnkerDimensionen("M16", 4)
            };
        }

        /// <summary>
        /// This list has four sizes, M6 to M12, with no hef value in the label. They are numbered 1
        /// to 4 in order.
        /// </summary>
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

        /// <summary>
        /// The numbers follow the list order from 1 to 10, then M27 hef 125 carries 12. No entry
        /// here uses 11.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_BZplus()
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
                new AnkerDimensionen("M24 hef 115", 10),
                new AnkerDimensionen("M27 hef 125", 12)
            };
        }

        /// <summary>
        /// Every entry here also appears in dim_BZplus with the same label and number: 2, 4, 6, 8
        /// and 9. This list keeps only the larger hef value of each size, up to M20.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> setDim_BZ1()
        {
            return new ObservableCollection<AnkerDimensionen>()
            {
                new AnkerDimensionen("M8 hef 46", 2),
                new AnkerDimensionen("M10 hef 60", 4),
                new AnkerDimensionen("M12 hef 70", 6),
                new AnkerDimensionen("M16 hef 85", 8),
                new AnkerDimensionen("M20 hef 100", 9)
            };
        }

        /// <summary>
        /// The first nine entries equal those of dim_BZplus. The last entry is M24 hef 125 with
        /// number 11, the value dim_BZplus leaves unused. That differs from dim_BZplus, where M24
        /// hef 115 carries 10.
        /// </summary>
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
