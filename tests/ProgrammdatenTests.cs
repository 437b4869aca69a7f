/*
 * Tests the program's own files in the tests' temporary data folder. Most tests write a small file
 * there with Datei, then call a load, version-check or cleanup routine and check what it returns
 * or leaves behind. The settings tests share static state: Load_BenutzerUmgebung writes its result
 * into AppStatics.benutzerSpezifischeWerte, so each of them sets a known start value there first.
 * Files with the same name, such as settings.xml, are overwritten by each test.
 */
using System;
using System.IO;
using SharedLib.Backend;
using SharedLib.Backend.ExternalProcessing;
using SharedLib.Backend.Save;
using SharedLib.Statics;
using SharedLib.Utils.Update;
using Xunit;

namespace AnchorDesign.Tests
{
    /// <summary>The program's own files: user settings, update check, proxy password, orphaned swap files.</summary>
    public class ProgrammdatenTests
    {
        // settings.xml as Save_BenutzerUmgebung writes it (null string, a list with one entry, a null list).
        const string Einstellungen = "<AnchorDesign><data><ingBuero>Büro Nord</ingBuero><bearbeiter>K. Muster</bearbeiter>"
            + "<email NULL=\"POINTER\" /><papierformat>2</papierformat><sprache>en-EN</sprache><selectedLayout>Standard</selectedLayout>"
            + "<recentFiles>OC<recentFiles enumerator=\"0\"><dateiname>C:\\P\\a.mad</dateiname><pfadname>C:\\P</pfadname>"
            + "<shortname>...\\a.mad</shortname></recentFiles></recentFiles><recentFolder OC=\"NULLPOINTER\" /></data></AnchorDesign>";

        /// <summary>
        /// Reading Pfad runs Datenordner's static initializer, so AppStatics points at the test
        /// folder before any test touches it.
        /// </summary>
        public ProgrammdatenTests() { _ = Datenordner.Pfad; }

        /// <summary>
        /// Overwrites any earlier file of that name in the test folder and returns its full path.
        /// </summary>
        static string Datei(string name, string inhalt)
        {
            string pfad = Path.Combine(Datenordner.Pfad, name);
            File.WriteAllText(pfad, inhalt);
            return pfad;
        }

        // 0: at start the whole user environment is replaced; 1: the print editor takes only the user data.
        [Theory]
        [InlineData(0, "en-EN")]
        [InlineData(1, "de-DE")]
        public void UserSettingsAreLoadedByGroup(int gruppe, string sprache)
        {
            // The start language de-DE shows what each group replaces: group 0 takes en-EN from
            // the file, while group 1 keeps de-DE.
            AppStatics.benutzerSpezifischeWerte = new BenutzerUmgebung { sprache = "de-DE" };
            Assert.True(SaveLoad.Load_BenutzerUmgebung(Datei("settings.xml", Einstellungen), gruppe));
            var b = AppStatics.benutzerSpezifischeWerte;
            Assert.Equal("Büro Nord", b.ingBuero);
            // The email element marked as NULL loads as an empty string, not as null.
            Assert.Equal("", b.email);
            Assert.Equal(sprache, b.sprache);
            // Only group 0 loads recentFiles; with group 1 the list stays null, so the ?. yields
            // null.
            Assert.Equal(gruppe == 0 ? @"C:\P" : null, b.recentFiles?[0].Pfadname);
            Assert.Null(b.recentFolder);
        }

        // One value that does not parse (papierformat as a name, not a number) loses only that value.
        [Fact]
        public void UserSettingsKeepTheOtherValuesWhenOneDoesNotParse()
        {
            AppStatics.benutzerSpezifischeWerte = new BenutzerUmgebung { sprache = "de-DE" };
            // A4 in place of 2 makes papierformat unparsable, yet the load as a whole still
            // reports success.
            Assert.True(SaveLoad.Load_BenutzerUmgebung(Datei("settings.xml", Einstellungen.Replace("<papierformat>2<", "<papierformat>A4<"))));
            Assert.Equal("Büro Nord", AppStatics.benutzerSpezifischeWerte?.ingBuero);
            // The value that failed to parse ends as 0, while ingBuero from the same file is kept.
            Assert.Equal(0, AppStatics.benutzerSpezifischeWerte.papierformat);
        }

        [Fact]
        public void UnreadableUserSettingsAreRefused()
        {
            // Both a missing file and truncated XML return false instead of throwing.
            Assert.False(SaveLoad.Load_BenutzerUmgebung(Path.Combine(Datenordner.Pfad, "fehlt.xml")));
            Assert.False(SaveLoad.Load_BenutzerUmgebung(Datei("kaputt.xml", "<AnchorDesign><data>")));
        }

        // CheckForUpdatesAsync: the version of the downloaded VSupdate.xml against the installed one.
        [Theory]
        [InlineData("2.1.0.0", true)]
        [InlineData("2.0.5.0", false)]
        public void UpdateIsOfferedOnlyForAHigherVersion(string server, bool neu)
        {
            string datei = Datei("VSupdate.xml", "<root><item><version>" + server + "</version></item></root>");
            Assert.Equal(neu, Helper.compareIfNewVersionIsHigher(Helper.ReadXmlNode(datei, "/root/item/version"), new Version(2, 0, 5, 0)));
        }

        [Theory]
        [InlineData("")]
        [InlineData("zwei")]
        public void UnreadableUpdateVersionIsRefused(string server)
        {
            // An empty or non-numeric version string throws an ArgumentException instead of
            // returning false.
            Assert.Throws<ArgumentException>(() => Helper.compareIfNewVersionIsHigher(server, new Version(2, 0, 5, 0)));
        }

        [Fact]
        public void ProxyPasswordIsStoredEncryptedAndRestored()
        {
            string gespeichert = Helper.EncryptPassword("Geheim#1");
            Assert.NotEqual("Geheim#1", gespeichert);
            Assert.Equal("Geheim#1", Helper.DecryptPassword(gespeichert));
            // Text that is not a valid ciphertext decrypts to an empty string.
            Assert.Equal("", Helper.DecryptPassword("kein Schluesseltext"));
        }

        [Theory]
        [InlineData(0, false)]
        [InlineData(14, true)]
        public void OrphanCleanupDeletesOnlyOldSwapFiles(int tage, bool bleiben)
        {
            // Each day count gets its own folder, emptied first so that files left from an earlier
            // run cannot change the result.
            string ordner = Path.Combine(Datenordner.Pfad, "verwaist" + tage);
            if (Directory.Exists(ordner)) Directory.Delete(ordner, true);
            Directory.CreateDirectory(ordner);
            string[] swap = { JobHandler.swapDataElasBaseName + "1.tmp", "PLATESTRESS_2.tmp", JobHandler.concretePathBaseName + "3.dat", JobHandler.swapDataTensBaseName + "4.tmp" };
            foreach (string f in swap) File.WriteAllText(Path.Combine(ordner, f), "");
            File.WriteAllText(Path.Combine(ordner, "settings.xml"), "");
            // With 0 days the freshly written swap files count as old and are deleted; with 14
            // days they stay. settings.xml stays in both cases.
            OrphanFileCleaner.CleanupOrphanFiles(ordner, tage);
            Assert.All(swap, f => Assert.Equal(bleiben, File.Exists(Path.Combine(ordner, f))));
            Assert.True(File.Exists(Path.Combine(ordner, "settings.xml")));
        }
    }
}
