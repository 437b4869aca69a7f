using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;

namespace SharedLib.SnapshotTestings
{
    public class SerializerObj
    {
        private class ReferenceEqualityComparer : IEqualityComparer<object>
        {
            public bool Equals(object x, object y) => ReferenceEquals(x, y);
            /// <summary>
            /// This hashes by object identity and ignores any overridden GetHashCode, so two
            /// distinct but equal objects both count as unvisited and both get written.
            /// </summary>
            public int GetHashCode(object obj) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }



        public static void WriteErgebnisToText_backup(string outputFileName, object ergebnisObject)
        {
            // A null root throws here, but deeper null values are skipped quietly inside the
            // recursion.
            if (ergebnisObject == null) throw new ArgumentNullException(nameof(ergebnisObject));

            HashSet<object> visitedObjects = new HashSet<object>(new ReferenceEqualityComparer()); // Mit Reference-Equality-Comparer

            // StreamWriter creates or truncates the file. Output written before an exception
            // remains in it when the writer is disposed.
            using (StreamWriter writer = new StreamWriter(outputFileName))
            {
                WriteObjectRecursively_backup(writer, ergebnisObject, 0, ref visitedObjects);
            }
        }

        public static void WriteErgebnisToText(string outputFileName, object ergebnisObject)
        {
            if (ergebnisObject == null) throw new ArgumentNullException(nameof(ergebnisObject));

            HashSet<object> visitedObjects = new HashSet<object>(new ReferenceEqualityComparer());
            int maxDepth = 5;  // Customize the max depth to your needs

            using (StreamWriter writer = new StreamWriter(outputFileName))
            {
                WriteObjectRecursively(writer, ergebnisObject, 0, maxDepth, visitedObjects);
            }
        }
        public static void WriteErgebnisToBinary(string outputFileName, object ergebnisObject)
        {
            if (ergebnisObject == null) throw new ArgumentNullException(nameof(ergebnisObject));

            HashSet<object> visitedObjects = new HashSet<object>(new ReferenceEqualityComparer());
            int maxDepth = 5;  // Customize the max depth to your needs

            using (MemoryStream memoryStream = new MemoryStream())
            using (StreamWriter writer = new StreamWriter(memoryStream))
            {
                WriteObjectRecursively(writer, ergebnisObject, 0, maxDepth, visitedObjects);
                writer.Flush();  // Write buffered content to the memory stream
                // The output is first fully built in memory and then written to the file in a
                // single step. If the recursion throws, the file is never created or overwritten.
                File.WriteAllBytes(outputFileName, memoryStream.ToArray());  // Now write the memory stream content to the file
            }
        }


        public static void WriteObjectRecursively(StreamWriter writer, object obj, int indentLevel, int maxDepth, HashSet<object> visitedObjects)
        {
            if (obj == null)
                return;

            // The root is level 0, so with maxDepth 5 values at levels 0 to 5 are written and
            // anything at level 6 is dropped silently. The property name above such a value still
            // appears, followed by nothing.
            if (indentLevel > maxDepth)  // Stop recursion at max depth
                return;

            if (visitedObjects.Contains(obj))  // Avoid recursion on already visited objects
                return;

            visitedObjects.Add(obj);

            Type type = obj.GetType();

            // Handle floating point numbers with fixed decimal places
            if (obj is float || obj is double || obj is decimal)
            {
                // Convert.ToDecimal throws OverflowException for NaN, infinity or doubles beyond
                // the decimal range. Because nothing here catches it, the whole write fails. The
                // value is rounded to four places, so 3.14159 is written as 3.1416.
                writer.WriteLine($"{new string(' ', indentLevel * 4)}{Convert.ToDecimal(obj):F4}"); // Format with 4 decimals
                // Removing the value again right after writing it lets a boxed number or string
                // that appears at several places be written each time. Only an object still on the
                // current path counts as visited, so the set guards against cycles and not against
                // shared references.
                visitedObjects.Remove(obj);
                return;
            }

            // Handle primitive types (string, int, DateTime, etc.)
            else if (type.IsPrimitive || obj is string || obj is DateTime)
            {
                // The text comes from the current culture's ToString, so DateTime values and
                // numbers formatted by ToString can differ between machines.
                writer.WriteLine($"{new string(' ', indentLevel * 4)}{obj}");
                visitedObjects.Remove(obj);
                return;
            }

            // Skip UI-related objects (e.g., DependencyObject)
            if (obj is DependencyObject)
            {
                visitedObjects.Remove(obj);
                return;
            }

            // Handle IEnumerable (e.g., lists, arrays, collections)
            if (obj is System.Collections.IEnumerable enumerable && !(obj is System.Collections.IDictionary))
            {
                foreach (var item in enumerable)
                {
                    // An item in a list is written without any name or index, only at one deeper
                    // indentation. Null items leave no line at all, so they don't show up in the
                    // count.
                    WriteObjectRecursively(writer, item, indentLevel + 1, maxDepth, visitedObjects);
                }
                visitedObjects.Remove(obj);
                return;
            }

            // Handle IDictionary (dictionary-like objects)
            if (obj is System.Collections.IDictionary dictionary)
            {
                // Sorting by ToString makes the output independent of the dictionary's internal
                // order. Keys whose text is the same keep their relative order from the
                // dictionary, because OrderBy is stable. A key whose ToString returns null makes
                // the comparison throw.
                foreach (var key in dictionary.Keys.Cast<object>().OrderBy(k => k.ToString()))
                {
                    writer.WriteLine($"{new string(' ', indentLevel * 4)}{key}:");
                    WriteObjectRecursively(writer, dictionary[key], indentLevel + 1, maxDepth, visitedObjects);
                }
                visitedObjects.Remove(obj);
                return;
            }

            // Sort properties alphabetically by their names
            foreach (var prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                     .Where(p => p.CanRead)
                                     .OrderBy(p => p.Name))  // Sort by property name
            {
                try
                {
                    // Indexed properties have index parameters, so GetValue throws for them and
                    // they are written as "[Error]".
                    object value = prop.GetValue(obj);

                    // Skip visual or UI-related elements during serialization
                    if (value is Freezable || value is Visual || value is DependencyObject)
                        continue;

                    if (value is float || value is double || value is decimal)
                    {
                        // Use standard string formatting for float, double, and decimal values
                        writer.WriteLine($"{new string(' ', indentLevel * 4)}{prop.Name}: {Convert.ToDecimal(value):F4}"); // Round to 4 decimals
                    }
                    else
                    {
                        writer.WriteLine(new string(' ', indentLevel * 4) + prop.Name + ":");
                        WriteObjectRecursively(writer, value, indentLevel + 1, maxDepth, visitedObjects);
                    }
                }
                catch
                {
                    // Any exception from the getter or from deeper recursion ends up here. Lines
                    // already written for that property stay in the file before the error marker.
                    writer.WriteLine(new string(' ', indentLevel * 4) + prop.Name + ": [Error]");
                }
            }

            // This is backtracking. An object reachable by two separate paths is written under
            // both of them, and only an object that is its own ancestor is skipped.
            visitedObjects.Remove(obj);  // Backtrack after processing object and its sub-objects
        }

        private static void WriteObjectRecursively_backup(StreamWriter writer, object obj, int indentLevel, ref HashSet<object> visitedObjects)
        {
            if (obj == null)
                return;

            // Begrenze die Rekursionstiefe
            if (indentLevel > 5)  // 5 ist ein Beispiel, du kannst es anpassen
                return;

            // Wenn das Objekt bereits besucht wurde, verhindere Endlosschleifen
            if (visitedObjects.Contains(obj))
                return;

            visitedObjects.Add(obj);

            Type type = obj.GetType();

            // Floating-Point-Zahlen mit fester Dezimalstellenanzahl schreiben
            if (obj is float || obj is double || obj is decimal)
            {
                // Same rules as the public overload, but the depth limit of 5 is fixed in the
                // code. The ref parameter lets the set be replaced, which this code never does.
                writer.WriteLine($"{new string(' ', indentLevel * 4)}{Convert.ToDecimal(obj):F4}"); // 4 Stellen für deterministische Darstellung
                visitedObjects.Remove(obj);
                return;
            }

            // Primitive Typen und Strings einfach direkt ausgeben
            else if (type.IsPrimitive || obj is string || obj is DateTime)
            {
                writer.WriteLine($"{new string(' ', indentLevel * 4)}{obj}");
                visitedObjects.Remove(obj);
                return;
            }

            // Überspringe UI-Objekte, insbesondere DependencyObjects, die UI-Bezug haben
            if (obj is DependencyObject)
            {
                visitedObjects.Remove(obj);
                return;
            }

            // IEnumerable behandeln (z.B. Listen, Arrays)
            if (obj is System.Collections.IEnumerable enumerable && !(obj is System.Collections.IDictionary))
            {
                foreach (var item in enumerable)
                {
                    WriteObjectRecursively_backup(writer, item, indentLevel + 1, ref visitedObjects);
                }
                visitedObjects.Remove(obj);
                return;
            }

            // IDictionary behandeln
            if (obj is System.Collections.IDictionary dictionary)
            {
                foreach (var key in dictionary.Keys.Cast<object>().OrderBy(k => k.ToString()))
                {
                    writer.WriteLine($"{new string(' ', indentLevel * 4)}{key}:");
                    WriteObjectRecursively_backup(writer, dictionary[key], indentLevel + 1, ref visitedObjects);
                }
                visitedObjects.Remove(obj);
                return;
            }

            // Nach Eigenschaftsnamen alphabetisch sortieren
            foreach (var prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                     .Where(p => p.CanRead)
                                     .OrderBy(p => p.Name))  // Sortieren nach dem Namen der Eigenschaft
            {
                try
                {
                    object value = prop.GetValue(obj);

                    // Wir überspringen bestimmte UI- oder visuelle Objekte bei der Serialisierung
                    if (value is Freezable || value is Visual || value is DependencyObject)
                        continue;

                    // Überprüfen, ob der Wert ein Float, Double oder Decimal ist und runden
                    if (value is float || value is double || value is decimal)
                    {
                        // Verwende standardmäßige String-Formatierung, um Floats zu runden
                        writer.WriteLine($"{new string(' ', indentLevel * 4)}{prop.Name}: {Convert.ToDecimal(value):F4}"); // Rundung auf 4 Dezimalstellen
                    }
                    else
                    {
                        writer.WriteLine(new string(' ', indentLevel * 4) + prop.Name + ":");
                        WriteObjectRecursively_backup(writer, value, indentLevel + 1, ref visitedObjects);
                    }
                }
                catch
                {
                    writer.WriteLine(new string(' ', indentLevel * 4) + prop.Name + ": [Error]");
                }
            }

            visitedObjects.Remove(obj);  // Rückgängig machen, sobald die Verarbeitung abgeschlossen ist
        }


    }
}
