/*
 * Saves and loads program input as XML by walking object fields with reflection, and reads an
 * older line-numbered text format. Saving fills SaveValues or the shared BenutzerUmgebung from the
 * interface. getDataFromObject then turns each field into an element of the same name, recursing
 * into nested objects and list items, under an AnchorDesign root. Loading runs getObjectFromData,
 * which creates the requested type and sets each field whose name matches a child element; the
 * result goes to ladeMVM or is stored in AppStatics. The old format fills a 1024-slot list by line
 * number, and setSaveValuesFromList maps it onto fields whose names end in that number.
 */
using SharedLib.Backend.Editoren.Save;
using SharedLib.Backend.Save;
using SharedLib.SharedViews.CustomMessageBox;
using SharedLib.Statics;
using SharedLib.ViewModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Xml.Linq;

namespace SharedLib.Backend
{
    public static class SaveLoad
    {
        //--------------------> Save-Funktionen

        //variablen-werte auslesen und in neuer XML-Datei speichern
        public static bool Save_SaveValues(string filePath)
        {
            // The entry assembly's version becomes the Version element. Load_SaveFile later turns
            // it into a number with VersionToNumber, which expects four dot-separated integer
            // parts.
            Version v = Assembly.GetEntryAssembly().GetName().Version;
            SaveValues sv = new SaveValues();

            //textWriter, um XML-Datei serialisiert zu erstellen
            TextWriter xmlWr = new StreamWriter(filePath, false, Encoding.UTF8);
            //hier beginnt die "root-XML-Element", das mit einem XML-Schreiber serialisiert wird
            XElement el1 = new XElement("AnchorDesign");
            XDocument xml1 = new XDocument(el1);
            // Version is added before data, so Load_SaveFile meets it first and sets the loaded
            // version number before the data element is read.
            el1.Add(new XElement("Version", v));
            XElement el1_a = new XElement("Prims");

            //Hier beginnen die Speicher-Aktivitäten:
            sv.speichereMVM(); //Werte werden aus der Oberfläche ausgelesen und im SaveValues-Objekt sv gespeichert

            //rekursive Methode, die im SaveValues-Objekt sv alle Felder samt eingeschachtelten Objekten serialisiert
            el1.Add(sv.getDataFromObject("data"));

            // The writer was opened with append set to false, so an existing file at filePath is
            // overwritten with UTF-8 text.
            el1.Save(xmlWr);
            xmlWr.Close();

            // Nothing here catches exceptions, so a failure opening or writing the file propagates
            // to the caller; true only means the method reached its end.
            return true;
        }

        /// <summary>
        /// Writes the shared user settings in AppStatics in the same AnchorDesign/data layout as
        /// Save_SaveValues, but without a Version element; datenGruppe is passed on to
        /// setValuesFromMVM before writing. Only the steps inside the try block turn an exception
        /// into false; an exception in the creation step above it propagates.
        /// </summary>
        public static bool Save_BenutzerUmgebung(string filePath, int datenGruppe)
        {
            // A missing shared settings object is created here and filled with all data.
            if (AppStatics.benutzerSpezifischeWerte == null)
            {
                AppStatics.benutzerSpezifischeWerte = new BenutzerUmgebung();
                // A newly created object is filled here with group 3 and then, inside the try,
                // filled again with the requested group.
                AppStatics.benutzerSpezifischeWerte.setValuesFromMVM(3);
            }

            try
            {
                //textWriter, um XML-Datei serialisiert zu erstellen
                TextWriter xmlWr = new StreamWriter(filePath, false, Encoding.UTF8);
                //hier beginnt die "root-XML-Element", das mit einem XML-Schreiber serialisiert wird
                XElement el1 = new XElement("AnchorDesign");
                XDocument xml1 = new XDocument(el1);
                XElement el1_a = new XElement("Prims");

                //Hier beginnen die Speicher-Aktivitäten:
                AppStatics.benutzerSpezifischeWerte.setValuesFromMVM(datenGruppe); //Werte werden aus der Oberfläche ausgelesen
                //rekursive Methode, die alle Felder samt eingeschachtelten Objekten serialisiert
                el1.Add(AppStatics.benutzerSpezifischeWerte.getDataFromObject("data"));

                el1.Save(xmlWr);
                xmlWr.Close();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        static List<string> variablenIgnorieren = new List<string>() {
            "sprachenliste",
            "selectedSprachen",
            "PropertyChangedEventHandler",
            "MainWindow"
        };

        //benutzt von:
        //Save_SaveValues
        //         Save_BenutzerUmgebung
        private static XElement getDataFromObject(this object o, string objName, string dtype = null, string dval = "")
        {
            // Builds one element named objName for object o, with an optional attribute dtype=dval
            // that list items use to carry their index. Because the flags include static and
            // non-public fields, private and static fields are written too, but GetFields does not
            // return private fields declared in base classes, so those are neither saved nor
            // loaded. Nothing tracks visited objects, so the object graph must have no reference
            // cycles or the recursion never ends.
            XElement xmel;
            if (dtype == null)
            {
                xmel = new XElement(objName);
            }
            else
            {
                xmel = new XElement(objName, new XAttribute(dtype, dval));
            }

            //FieldInfo listet im Reflection-Namespace alle FELDER (=Variablen) eines Objektes auf
            //      BindingFlags = Was soll innerhalb der zu durchsuchenden FELDER alles durchsucht werden?
            BindingFlags bf = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo[] fis = o.GetType().GetFields(bf);

            //storage-list für Sonder-Arrays im Input
            List<object[]> specialArrays = new List<object[]>();


            //gehe durch alle Variablen-Informationen im geladenen Objekt
            foreach (FieldInfo fi in fis)
            {
                // Each field has its own try block: a field that throws is printed to the console
                // and left out, and the remaining fields are still written.
                try
                {
                    //vom Compiler angelegte Variablen (beginnen mit <) überspringen
                    if (fi.Name.StartsWith("<"))
                    {
                        // Auto-property backing fields fall under this rule, so a value kept only
                        // in an auto-property is not saved.
                        continue;
                    }

                    //einfache Datentypen direkt serialisieren
                    if (
                        fi.FieldType == typeof(bool) ||
                        fi.FieldType == typeof(string) ||
                        fi.FieldType == typeof(int) ||
                        fi.FieldType == typeof(double)
                        )
                    {
                        if (fi.GetValue(o) != null)
                        {
                            object astr = fi.GetValue(o);
                            string nam = fi.Name;
                            if (fi.FieldType == typeof(double))
                            {
                                double db = (double)fi.GetValue(o);
                                // XElement writes a double in invariant format with NaN as the
                                // text NaN, which getObjectFromData parses with the invariant
                                // culture and a case-insensitive nan check.
                                xmel.Add(new XElement(nam, db));
                            }
                            else
                            {
                                xmel.Add(new XElement(nam, astr));
                            }
                        }
                        else
                        {
                            // Only a string field reaches this branch, since boxed bool, int and
                            // double values are never null.
                            xmel.Add(new XElement(fi.Name, new XAttribute("NULL", "POINTER")));
                        }
                    }
                    //bei Objekten nur erlaubte Typen serialisieren
                    else if (isAllowedType(fi.FieldType))
                    {
                        //hier unterscheiden, ob es sich um Container-Typen (z.B. List<Objekt> oder ähnliches) handelt
                        if (
                            fi.FieldType.ToString().Contains("ObservableCollection") ||
                            fi.FieldType.ToString().Contains("Generic.List") ||
                            fi.FieldType.ToString().Contains("BindingList")
                            )
                        {
                            // Containers are recognised by substrings of the type's full name; for
                            // example System.Collections.Generic.List`1[...] contains
                            // Generic.List. Each becomes an element named after the field, with
                            // the marker text OC, LST or BLST and one child element per item. The
                            // items' own types are not checked with isAllowedType.
                            if (fi.GetValue(o) != null)
                            {
                                if (fi.FieldType.ToString().Contains("ObservableCollection"))
                                {
                                    IList ilist = fi.GetValue(o) as IList;
                                    XElement ocEl = new XElement(fi.Name, "OC");

                                    // The as-cast gives null when the value does not implement
                                    // IList; the container element is then written with its marker
                                    // text and no items.
                                    if (ilist != null)
                                    {
                                        //eindimensional jedes Element in der Liste mitspeichern
                                        for (int j = 0; j < ilist.Count; j++)
                                        {
                                            // For a field F with two items, this gives an element
                                            // F holding the text OC and two child elements F with
                                            // enumerator 0 and enumerator 1, each filled by a
                                            // recursive call.
                                            ocEl.Add(ilist[j].getDataFromObject(fi.Name, "enumerator", Convert.ToString(j)));
                                        }
                                    }
                                    xmel.Add(ocEl);
                                }
                                //falls es eine Generic-Liste ist, dasselbe Spiel mit dem anderen Objekttypen
                                else if (fi.FieldType.ToString().Contains("Generic.List"))
                                {
                                    IList tempList = fi.GetValue(o) as IList;
                                    XElement genEl = new XElement(fi.Name, "LST");

                                    if (tempList != null)
                                    {
                                        //eindimensional jedes Element in der Liste mitspeichern
                                        for (int j = 0; j < tempList.Count; j++)
                                        {
                                            genEl.Add(tempList[j].getDataFromObject(fi.Name, "enumerator", Convert.ToString(j)));
                                        }
                                    }
                                    xmel.Add(genEl);
                                }
                                //falls es eine BindingList ist, dasselbe Spiel wie bei den anderen beiden Objekttypen
                                else if (fi.FieldType.ToString().Contains("BindingList"))
                                {
                                    IList tempList = fi.GetValue(o) as IList;
                                    // BindingList items are written exactly like the other two
                                    // list kinds; only the marker text BLST differs.
                                    XElement genEl = new XElement(fi.Name, "BLST");

                                    if (tempList != null)
                                    {
                                        //eindimensional jedes Element in der Liste mitspeichern
                                        for (int j = 0; j < tempList.Count; j++)
                                        {
                                            genEl.Add(tempList[j].getDataFromObject(fi.Name, "enumerator", Convert.ToString(j)));
                                        }
                                    }
                                    xmel.Add(genEl);
                                }
                            }
                            else
                            {
                                // A null ObservableCollection gets the attribute OC=NULLPOINTER,
                                // and a null List or BindingList gets LST=NULLPOINTER.
                                XElement dupl;
                                dupl = new XElement(fi.Name);
                                if (fi.FieldType.ToString().Contains("ObservableCollection"))
                                {
                                    xmel.Add(new XElement(fi.Name, new XAttribute("OC", "NULLPOINTER")));
                                }
                                else
                                {
                                    xmel.Add(new XElement(fi.Name, new XAttribute("LST", "NULLPOINTER")));
                                }
                            }
                        }
                        //falls der FieldType kein Collection-Typ, dann rekursiv das einzelne Objekt Element serialisieren
                        else
                        {
                            // Any other accepted field type is treated as a nested object and
                            // written by a recursive call under an element named after the field.
                            if (fi.GetValue(o) != null)
                            {
                                xmel.Add(fi.GetValue(o).getDataFromObject(fi.Name, null, ""));
                            }
                            else
                            {
                                // getObjectFromData turns an element with the NULL attribute back
                                // into a null field.
                                xmel.Add(new XElement(fi.Name, new XAttribute("NULL", "POINTER")));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }

            return xmel;
        }

        //benutzt von:
        //getDataFromObject
        public static bool isAllowedType(Type t)
        {
            // Rejects IMainWindow, MainViewModel, InputViewModel and any type whose full name
            // contains SharedLib.Statics, so saving does not follow references to those; every
            // other type is accepted. Names are matched as text, so a generic type whose type
            // argument lies in SharedLib.Statics is rejected as well. initialisiereLeeresObjekt
            // uses the same test.
            try
            {
                if (t == typeof(IMainWindow)) { return false; }

                if (t == typeof(MainViewModel)) { return false; }
                if (t == typeof(InputViewModel)) { return false; }
                if (t.ToString().Contains("SharedLib.Statics")) { return false; }

                if (t.ToString().Contains("AnchorDesign"))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        //--------------------> Load-Funktionen 

        //alte Datei-Formate einlesen und Werte im MVM/den Statics setzen
        public static bool Load_oldFileFormat(string path)
        {
            // lsv has 1024 null slots indexed by the number at the start of each line. A number
            // outside 0 to 1023 throws inside the try, which closes the reader and returns false.
            // The StreamReader is created before the try, so a missing or unreadable file throws
            // to the caller.
            int byId = 0; string line; List<object> lsv = new List<object>(); for (int i = 0; i < 1024; i++) { lsv.Add(null); }
            //den Datei-Pfad nehmen und zum Lesen der Datei einen neuen StreamReader erstellen
            //      -> Encoding.Default und true für detectEncodingFromByteOrderMarks
            StreamReader sreader; sreader = new StreamReader(path, System.Text.Encoding.Default, true);

            //versucht Zeilenweise einzulesen, falls in einer Zeile ein Fehler auftritt -> Abbruch

            try
            {
                while ((line = sreader.ReadLine()) != null)
                {
                    // byId counts every line read, blank ones included. The first two lines are
                    // stored whole in slots 0 and 1; later lines count only through their leading
                    // number, and an empty or single-token line is ignored.
                    if (byId < 2)
                    {
                        //set main values
                        lsv[byId] = line;
                    }
                    else
                    {
                        //  1. schneide zuerst alle White Spaces (LEERZEICHEN an Anfang und Ende) aus der Zeile raus
                        string[] splittedLine = line.Trim().Split(' ');
                        //  2.A. falls wir eine Zeile mit mehr als einem Eintrag bekommen, dann weitergehen
                        if (splittedLine.Length != 1)
                        {
                            //  3.A. falls Länge 2 -> simpel auslesen
                            if (splittedLine.Length == 2)
                            {
                                // With exactly two tokens, the second is the value: "12 0.35"
                                // stores "0.35" in slot 12. A line whose first token is not an
                                // integer is ignored.
                                int num = -1;
                                if (int.TryParse(splittedLine[0], out num))
                                {
                                    lsv[num] = splittedLine[1];
                                }
                            }//  3.B. falls Länge > 2 -> alles ab dem zweiten Eintrag zum letzten Eintrag in den Speicher schreiben
                            else if (splittedLine.Length > 2)
                            {
                                // Longer lines keep everything after the number, spaces included:
                                // "7 a b" stores "a b". Split(' ') yields empty tokens for
                                // repeated spaces, so "3  x" also lands here and stores "x" after
                                // Trim. Replace removes every "7 " in the line, not just the
                                // first, so "7 a 7 b" stores "a b".
                                int num = -1;
                                if (int.TryParse(splittedLine[0], out num))
                                {
                                    lsv[num] = line.Replace(splittedLine[0] + " ", "").Trim();
                                }
                            }
                        }
                    }
                    byId++;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                sreader.Close();
                return false;
            }
            sreader.Close();
            // The reset step sets bool, string and double fields to false, empty string and NaN.
            // setSaveValuesFromList then overwrites the fields whose slot holds a usable value,
            // and the result goes to ladeMVM; any other field keeps its reset value.
            SaveValuesOld svo = new SaveValuesOld();
            svo.initialisiereLeeresObjekt();

            svo.setSaveValuesFromList(lsv);
            svo.ladeMVM();

            return true;
        }


        /// <summary>
        /// Maps the slot list onto the fields of o by the digits at the end of each field name. A
        /// field named wert17 reads slot 17, and a2b03 reads slot 3, since only the trailing run of
        /// digits counts. Fields without a trailing digit, or of a type other than string, bool,
        /// int and double, are untouched, as is any field whose slot is null or fails to convert.
        /// An index past the list's end throws; it is printed and only that field is skipped.
        /// </summary>
        private static void setSaveValuesFromList(this object o, List<object> dateiInhalt)
        {
            //FieldInfo listet im Reflection-Namespace alle FELDER (=Variablen) eines Objektes auf
            //      BindingFlags = Was soll innerhalb der zu durchsuchenden FELDER alles durchsucht werden?
            BindingFlags bf = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo[] fis = o.GetType().GetFields(bf);

            //storage-list für Sonder-Arrays im Input
            List<object[]> specialArrays = new List<object[]>();


            //gehe durch alle Variablen-Informationen im geladenen Objekt
            foreach (FieldInfo fi in fis)
            {
                try
                {
                    //da wir alte Files einladen, schauen wir nach den Zahlen am Ende des Variablennamens
                    if (char.IsDigit(fi.Name.ToArray()[fi.Name.Count() - 1]))
                    {
                        string lastIndex = "";
                        for (int l = fi.Name.Count() - 1; l >= 0; l--)
                        {
                            if (char.IsDigit(fi.Name.ToArray()[l]))
                            {
                                lastIndex = fi.Name.ToArray()[l] + lastIndex;
                            }
                            else { break; }
                        }

                        if (!lastIndex.Equals(""))
                        {
                            int id = int.Parse(lastIndex);

                            //falls der Wert an der Stelle leer ist -> rauskicken
                            if (dateiInhalt[id] == null)
                            {
                                continue;
                            }

                            if (fi.FieldType == typeof(string))
                            {
                                if (dateiInhalt[id] != null && dateiInhalt[id] is string && !((string)dateiInhalt[id]).Equals(""))
                                {
                                    fi.SetValue(o, (string)dateiInhalt[id]);
                                }
                            }
                            else if (fi.FieldType == typeof(bool))
                            {
                                if (dateiInhalt[id] != null && dateiInhalt[id] is bool)
                                {
                                    fi.SetValue(o, (bool)dateiInhalt[id]);
                                }
                                // Values from Load_oldFileFormat are strings, so booleans come
                                // from the old encoding: "-1" sets true, "0" sets false, and any
                                // other text leaves the field unchanged.
                                if (dateiInhalt[id] != null && dateiInhalt[id] is string && ((string)dateiInhalt[id]) == "-1")
                                {
                                    fi.SetValue(o, true);
                                }
                                else if (dateiInhalt[id] != null && dateiInhalt[id] is string && ((string)dateiInhalt[id]) == "0")
                                {
                                    fi.SetValue(o, false);
                                }
                            }
                            else if (fi.FieldType == typeof(int))
                            {
                                int intzwischenv = -1;
                                // int.TryParse uses the current culture; a slot that is not a
                                // plain integer leaves the field unchanged.
                                if (dateiInhalt[id] != null && int.TryParse((string)dateiInhalt[id], out intzwischenv))
                                {
                                    fi.SetValue(o, intzwischenv);
                                }
                            }
                            else if (fi.FieldType == typeof(double))
                            {
                                double doufzwischenv = -1;
                                // A double value containing a space is skipped. A decimal comma
                                // is read as a decimal point, e.g. "12,5" as 12.5, not as a
                                // thousands separator.
                                if (dateiInhalt[id] != null && !((string)dateiInhalt[id]).Contains(" "))
                                {
                                    // Mixed separators fail: "1.234,5" becomes "1.234.5", does not
                                    // parse and leaves the field unchanged.
                                    if (double.TryParse(((string)dateiInhalt[id]).Replace(',', '.'),
                                                            NumberStyles.Any,
                                                            CultureInfo.InvariantCulture,
                                                            out doufzwischenv))
                                    {
                                        fi.SetValue(o, doufzwischenv);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Fehler beim Konvertieren:\n" + e.Message);
                }
            }
        }

        /// <summary>
        /// Loads settings written by Save_BenutzerUmgebung. A file that cannot be read or parsed
        /// returns false and changes nothing. Only root children named data that have child
        /// elements are loaded, and a Version element is only printed. For datengruppe 1, four
        /// contact fields are copied into the existing AppStatics.benutzerSpezifischeWerte, which
        /// must already exist. Any other value replaces the whole object, with null if
        /// deserialising failed.
        /// </summary>
        public static bool Load_BenutzerUmgebung(string path, int datengruppe = 0)
        {
            XDocument lXDoc;
            try
            {
                lXDoc = XDocument.Load(path);
            }
            catch (Exception)
            {
                return false;
            }

            foreach (XElement myElement in lXDoc.Root.Elements())
            {
                if (myElement.Elements().Count() > 0)
                {
                    if (myElement.Name.LocalName.Equals("data"))
                    {
                        BenutzerUmgebung bui = new BenutzerUmgebung();
                        bui = (BenutzerUmgebung)getObjectFromData(myElement, typeof(BenutzerUmgebung));
                        if (datengruppe == 1)
                        {
                            AppStatics.benutzerSpezifischeWerte.ingBuero = bui.ingBuero;
                            AppStatics.benutzerSpezifischeWerte.bearbeiter = bui.bearbeiter;
                            AppStatics.benutzerSpezifischeWerte.email = bui.email;
                            AppStatics.benutzerSpezifischeWerte.telefon = bui.telefon;
                        }
                        else
                        {
                            AppStatics.benutzerSpezifischeWerte = bui;
                        }
                    }
                }
                else
                {
                    if (myElement.Name.LocalName.Equals("Version"))
                    {
                        Console.WriteLine(myElement.ToString());
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Loads a file written by Save_SaveValues. A read or parse error is shown in a
        /// CustomMessageBox and returns false. The version is stored on the main view model as a
        /// number, and each data element with children is rebuilt as SaveValues and passed to
        /// ladeMVM. Exceptions from VersionToNumber and ladeMVM are not caught here.
        /// </summary>
        public static bool Load_SaveFile(string path)
        {
            XDocument lXDoc;
            try
            {
                lXDoc = XDocument.Load(path);
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(ex.Message, "Fehler beim Laden", MessageBoxButton.OK);

                return false;
            }


            foreach (XElement myElement in lXDoc.Root.Elements())
            {
                if (myElement.Name.LocalName.Equals("Version"))
                {
                    if (myElement.Value.ToString() == "5.0.0")
                    {
                        sharedMainWindow.mainViewModel.VersionNo_LoadedFile = VersionToNumber("1.0.1.0");
                    }
                    else
                    {
                        sharedMainWindow.mainViewModel.VersionNo_LoadedFile = VersionToNumber(myElement.Value.ToString());
                    }
                }

                if (myElement.Elements().Count() > 0)
                {
                    //nur das data-Element laden
                    if (myElement.Name.LocalName.Equals("data"))
                    {
                        SaveValues sv = new SaveValues();
                        sv.initialisiereLeeresObjekt();

                        // getObjectFromData starts from a new instance, so fields without a
                        // matching element keep the values set by the SaveValues constructor.
                        sv = (SaveValues)getObjectFromData(myElement, typeof(SaveValues));

                        sv.ladeMVM();
                    }
                }
            }
            return true;
        }

        private static int VersionToNumber(string version)
        {
            string[] versionParts = version.Split('.');
            int no = int.Parse(versionParts[0]) * 1000;
            no += int.Parse(versionParts[1]) * 100;
            no += int.Parse(versionParts[2]) * 10;
            int last = int.Parse(versionParts[3]);

            if (last > 0) { last = 1; }

            no += last;

            return no;
        }

        //nullable typen initialisieren
        private static void initialisiereLeeresObjekt(this object o)
        {
            //FieldInfo listet im Reflection-Namespace alle FELDER (=Variablen) eines Objektes auf
            //      BindingFlags = Was soll innerhalb der zu durchsuchenden FELDER alles durchsucht werden?
            BindingFlags bf = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            // Resets simple fields before values are loaded: bool to false, string to empty,
            // double to NaN, and int through SetValue with null. Fields of types rejected by
            // isAllowedType, and all non-simple fields, are left untouched; a field whose
            // assignment throws is printed and skipped.
            FieldInfo[] fis = o.GetType().GetFields(bf);

            //storage-list für Sonder-Arrays im Input
            List<object[]> specialArrays = new List<object[]>();


            //gehe durch alle Variablen-Informationen im geladenen Objekt
            foreach (FieldInfo fi in fis)
            {
                try
                {
                    //vom Compiler angelegte Variablen (beginnen mit <) überspringen
                    if (fi.Name.StartsWith("<"))
                    {
                        continue;
                    }

                    if (isAllowedType(fi.FieldType))
                    {
                        // einfache Datentypen auf einen leeren Ausgangswert setzen
                        if (
                            fi.FieldType == typeof(bool) ||
                            fi.FieldType == typeof(string) ||
                            fi.FieldType == typeof(int) ||
                            fi.FieldType == typeof(double)
                            )
                        {
                            if (fi.FieldType == typeof(bool))
                            {
                                fi.SetValue(o, false);
                            }
                            if (fi.FieldType == typeof(string))
                            {
                                fi.SetValue(o, "");
                            }
                            if (fi.FieldType == typeof(int))
                            {
                                fi.SetValue(o, null);
                            }
                            if (fi.FieldType == typeof(double))
                            {
                                // A double still NaN after setSaveValuesFromList had no usable
                                // value in the old file.
                                fi.SetValue(o, Double.NaN);
                            }

                            if (
                                fi.FieldType.ToString().Contains("ObservableCollection") ||
                                fi.FieldType.ToString().Contains("Generic.List") ||
                                fi.FieldType.ToString().Contains("BindingList")
                                )
                            {
                                fi.SetValue(o, null);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
            }
        }

        /// <summary>
        /// These are the same flags the saving side uses, so getObjectFromData finds private and
        /// static fields by the names getDataFromObject wrote.
        /// </summary>
        static BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;


        //erstelle ein Objekt mit beliebig vielen Children und konvertiere den Objektinhalt aus dem NodeElement in die
        //korrespondieren Felder des Objektes
        private static object getObjectFromData(XElement myElement, Type t)
        {

            // Creates t through its parameterless constructor, then sets each field whose name
            // matches a child element. Elements without a matching field are skipped, and fields
            // without an element keep their constructor values. Any exception at this level is
            // printed, and the call returns null, discarding fields already set. A failing nested
            // call likewise yields null, which this call assigns to its field or adds to its list.
            try
            {
                object o = Activator.CreateInstance(t);
                foreach (XElement fieldElement in myElement.Elements())
                {
                    //hat die geladene Klasse denn das Feld, was sie laden will?
                    if (t.GetField(fieldElement.Name.LocalName, bindingFlags) != null)
                    {
                        Type fieldType = t.GetField(fieldElement.Name.LocalName, bindingFlags).FieldType;

                        //einfache Datentypen direkt per Reflection setzen
                        if (fieldType == typeof(string))
                        {
                            // A string saved as null carries the NULL attribute and has empty
                            // text, so it comes back as the empty string.
                            t.GetField(fieldElement.Name.LocalName, bindingFlags).SetValue(o, fieldElement.Value);
                        }
                        //double-Sonderbehandlung wegen NaN und Kultur-unabhängigem Parsen
                        else if (fieldType == typeof(double))
                        {
                            //lade nach double-Typ
                            FieldInfo fi123 = t.GetField(fieldElement.Name.LocalName, bindingFlags);

                            // Text that neither matches nan nor parses leaves the field at its
                            // constructor value.
                            if (fieldElement.Value.ToLower().Equals("nan"))
                            {
                                fi123.SetValue(o, Double.NaN);
                            }
                            else if (double.TryParse(fieldElement.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out double dwert))
                            {
                                fi123.SetValue(o, dwert);
                            }

                            // After a double field named m_value is set, the loop ends, so any
                            // later child elements of this element are not read.
                            if (fieldElement.Name == "m_value")
                            {
                                break;
                            }
                        }
                        else if (fieldType == typeof(bool))
                        {
                            // bool.TryParse accepts true and false in any letter case, which
                            // covers the lowercase text XElement writes; other text leaves the
                            // field unchanged.
                            if (bool.TryParse(fieldElement.Value, out bool bwert))
                            {
                                t.GetField(fieldElement.Name.LocalName, bindingFlags).SetValue(o, bwert);
                            }
                        }
                        else if (fieldType == typeof(int))
                        {
                            // int.TryParse uses the current culture; unparseable text leaves the
                            // field unchanged.
                            if (int.TryParse(fieldElement.Value, out int iwert))
                            {
                                t.GetField(fieldElement.Name.LocalName, bindingFlags).SetValue(o, iwert);
                            }
                        }

                        //Collections
                        else if (fieldType.ToString().Contains("ObservableCollection"))
                        {
                            //falls die geladene Liste eine OC.NULLPOINTER ist, dann initialisieren wir hier die Liste als null
                            System.Collections.IList tempList;
                            // The marker text OC is not read. Only child elements become items, in
                            // document order, so the enumerator attribute written on save is
                            // ignored and list order comes from element order.
                            if (fieldElement.HasAttributes && fieldElement.Attribute("OC") != null && fieldElement.Attribute("OC").Value.Equals("NULLPOINTER"))
                            {
                                tempList = null;
                            }
                            else
                            {
                                tempList = Activator.CreateInstance(fieldType) as IList;
                                //falls es Children gibt, füge iterativ alle Kind-Objekte zur Liste hinzu
                                if (fieldElement.HasElements)
                                {

                                    foreach (XElement enumeratorChild in fieldElement.Elements())
                                    {
                                        // The item type is the list's first generic argument. Each
                                        // child is rebuilt as exactly that type, so an item saved
                                        // from a derived type comes back as the base type, and
                                        // fields only the derived type has are skipped.
                                        Type enumeratorType = tempList.GetType().GetGenericArguments()[0];
                                        tempList.Add(getObjectFromData(enumeratorChild, enumeratorType));
                                    }
                                }
                            }

                            t.GetField(fieldElement.Name.LocalName, bindingFlags).SetValue(o, tempList);
                        }
                        //falls die geladene Liste eine LST.NULLPOINTER ist, dann initialisieren wir hier die Liste als null
                        else if (fieldType.ToString().Contains("Generic.List"))
                        {
                            IList tempList;
                            // Same steps as for ObservableCollection, with the null marker read
                            // from the LST attribute.
                            if (fieldElement.HasAttributes && fieldElement.Attribute("LST") != null && fieldElement.Attribute("LST").Value.Equals("NULLPOINTER"))
                            {
                                tempList = null;
                            }
                            else
                            {
                                tempList = Activator.CreateInstance(fieldType) as IList;
                                if (fieldElement.HasElements)
                                {

                                    foreach (XElement enumeratorChild in fieldElement.Elements())
                                    {
                                        Type enumeratorType = tempList.GetType().GetGenericArguments()[0];

                                        tempList.Add(getObjectFromData(enumeratorChild, enumeratorType));
                                    }
                                }
                            }

                            t.GetField(fieldElement.Name.LocalName, bindingFlags).SetValue(o, tempList);
                        }

                        else if (fieldType.ToString().Contains("BindingList"))
                        {
                            IList tempList;
                            // Same steps again, with the null marker read from the BLST attribute.
                            if (fieldElement.HasAttributes && fieldElement.Attribute("BLST") != null && fieldElement.Attribute("BLST").Value.Equals("NULLPOINTER"))
                            {
                                tempList = null;
                            }
                            else
                            {
                                tempList = Activator.CreateInstance(fieldType) as IList;
                                if (fieldElement.HasElements)
                                {

                                    foreach (XElement enumeratorChild in fieldElement.Elements())
                                    {
                                        Type enumeratorType = tempList.GetType().GetGenericArguments()[0];

                                        tempList.Add(getObjectFromData(enumeratorChild, enumeratorType));
                                    }
                                }
                            }

                            t.GetField(fieldElement.Name.LocalName, bindingFlags).SetValue(o, tempList);
                        }

                        else
                        {
                            FieldInfo feld = t.GetField(fieldElement.Name.LocalName, bindingFlags);
                            // For a nested object, a NULL attribute restores null; otherwise the
                            // element is rebuilt recursively as the field's declared type.
                            if (fieldElement.HasAttributes && fieldElement.Attribute("NULL") != null)
                            {
                                feld.SetValue(o, null);
                            }
                            else
                            {
                                feld.SetValue(o, getObjectFromData(fieldElement, fieldType));
                            }
                        }
                    }
                }

                return o;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message + " in " + myElement.ToString() + " vom typ: " + t.Name.ToString());
            }

            return null;
        }
    }
}
