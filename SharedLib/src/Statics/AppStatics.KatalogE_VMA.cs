/*
 * Builds the catalogue lists of anchor dimensions, steel grades and head forms that AppStatics
 * keeps in static fields, with one private factory per list. Most factories return a new
 * ObservableCollection from a collection initializer. The others reuse the collection already in
 * their backing field, empty it from the end and refill it, so the instance stays the same and
 * observers get Remove and Add notifications. Those rebuilt lists may depend on intern or on the
 * firma check, so they must be built again after those values change. Grade and head-form entries
 * take a dimension field by reference, so what they receive depends on that field when the factory
 * runs.
 */
using SharedLib.Backend;

namespace SharedLib.Statics
{
    /// <summary>
    /// Hier befinden sich alle Variablen und Prozeduren, um das Programm zu steuern.
    /// Sie sind für gewöhnlich nicht veränderlich und sind öffentlich, statisch zugänglich.
    /// </summary>
    public abstract partial class AppStatics
    {
        #region Private-Stati

        #region Dimensionen


        /// <summary>
        /// Returns a new collection on each call, so a caller still holding an earlier result keeps
        /// its own entries. Here the number argument runs 1 to 9 in list order, but several later
        /// lists show that the number does not always follow position.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_E()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("M6x30", 1),
                    new AnkerDimensionen("M8x30", 2),
                    new AnkerDimensionen("M8x40", 3),
                    new AnkerDimensionen("M10x40", 4),
                    new AnkerDimensionen("M12x50", 5),
                    new AnkerDimensionen("M12x80", 6),
                    new AnkerDimensionen("M16x65", 7),
                    new AnkerDimensionen("M16x80", 8),
                    new AnkerDimensionen("M20x80", 9)
                };

        }

        /// <summary>
        /// Five grades, all tied to dim_E, in a new collection on each call. The number follows the
        /// label: drop the point and multiply by ten, so "4.6" gives 460 and "8.8" gives 880.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten> setStahl_Evz()
        {
            return new System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten>
            {
                new Stahlfestigkeiten("4.6", 460, ref dim_E),
                new Stahlfestigkeiten("4.8", 480, ref dim_E),
                new Stahlfestigkeiten("5.6", 560, ref dim_E),
                new Stahlfestigkeiten("5.8", 580, ref dim_E),
                new Stahlfestigkeiten("8.8", 880, ref dim_E)
            };
        }
        /// <summary>
        /// Rebuilds stahl_Ess in place because its content depends on intern. With intern true it
        /// holds grades 70 and 80; with any other value it holds only 70.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten> setStahl_Ess()
        {
            System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten> myCollection;

            // The field is null only before it has first been given a collection, and in that case
            // a new empty one is started.
            if (stahl_Ess == null)
            {
                myCollection = new System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten>();
            }
            else
            {
                myCollection = stahl_Ess;

                // Removes from the last index down, so removing an item never shifts an index
                // still to be visited. Each RemoveAt raises its own Remove notification, unlike
                // Clear, which raises a single Reset.
                for (int i = myCollection.Count - 1; i >= 0; i--)
                {
                    myCollection.RemoveAt(i);
                }
            }

            // This list is tied to dim_E and not to a list of its own, so it offers the same sizes
            // as setDim_E. Here the number equals the label ("70" gives 70), unlike the dotted
            // grades, where it is ten times the digits.
            myCollection.Add(new Stahlfestigkeiten("70", 70, ref dim_E));
            // Only the value true adds the second grade, so calling before intern is set leaves a
            // one-grade list until the next rebuild.
            if (intern == true)
                myCollection.Add(new Stahlfestigkeiten("80", 80, ref dim_E));

            return myCollection;
        }
        /// <summary>
        /// Thirteen sizes in a new collection on each call. M10x30 takes number 4, which moves
        /// M10x40 and every later size one number higher than in setDim_E. The 25-length sizes come
        /// last with numbers 10 to 13, so the lengths are not sorted.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_ES()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
            {
                new AnkerDimensionen("M6x30", 1),
                new AnkerDimensionen("M8x30", 2),
                new AnkerDimensionen("M8x40", 3),
                new AnkerDimensionen("M10x30", 4),
                new AnkerDimensionen("M10x40", 5),
                new AnkerDimensionen("M12x50", 6),
                new AnkerDimensionen("M12x80", 7),
                new AnkerDimensionen("M16x65", 8),
                new AnkerDimensionen("M16x80", 9),
                new AnkerDimensionen("M6x25", 10),
                new AnkerDimensionen("M8x25", 11),
                new AnkerDimensionen("M10x25", 12),
                new AnkerDimensionen("M12x25", 13)
            };
        }
        /// <summary>
        /// Same five grades and numbers as setStahl_Evz, but each entry is tied to dim_ES, so these
        /// grades offer the thirteen setDim_ES sizes.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten> setStahl_ESvz()
        {
            return new System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten>
            {
                new Stahlfestigkeiten("4.6", 460, ref dim_ES),
                new Stahlfestigkeiten("4.8", 480, ref dim_ES),
                new Stahlfestigkeiten("5.6", 560, ref dim_ES),
                new Stahlfestigkeiten("5.8", 580, ref dim_ES),
                new Stahlfestigkeiten("8.8", 880, ref dim_ES)
            };
        }
        /// <summary>
        /// The setDim_ES labels without M10x30 and the 25-length sizes. The remaining entries keep
        /// their setDim_ES numbers, so 4 is skipped and the list ends at 9 with eight entries.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_ESss()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
            {
                new AnkerDimensionen("M6x30", 1),
                new AnkerDimensionen("M8x30", 2),
                new AnkerDimensionen("M8x40", 3),
                new AnkerDimensionen("M10x40", 5),
                new AnkerDimensionen("M12x50", 6),
                new AnkerDimensionen("M12x80", 7),
                new AnkerDimensionen("M16x65", 8),
                new AnkerDimensionen("M16x80", 9)
            };
        }
        /// <summary>
        /// Same in-place rebuild as setStahl_Ess, but its entries are tied to dim_ESss instead of
        /// dim_E.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten> setStahl_ESss()
        {
            System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten> myCollection;

            if (stahl_ESss == null)
            {
                myCollection = new System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten>();
            }
            else
            {
                myCollection = stahl_ESss;

                // Emptied back to front, as in setStahl_Ess, so any holder of stahl_ESss sees the
                // new content without getting a new object.
                for (int i = myCollection.Count - 1; i >= 0; i--)
                {
                    myCollection.RemoveAt(i);
                }
            }

            myCollection.Add(new Stahlfestigkeiten("70", 70, ref dim_ESss));
            // With intern true the list holds 70 and 80; otherwise it holds only 70.
            if (intern == true)
                myCollection.Add(new Stahlfestigkeiten("80", 80, ref dim_ESss));

            return myCollection;
        }
        /// <summary>
        /// Eight entries whose labels join a number and a thread size, numbered 1 to 8 by position.
        /// "24/M16" and "24/M16L" are two separate entries with numbers 5 and 6.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_SZ()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
            {
                new AnkerDimensionen("10/M6", 1),
                new AnkerDimensionen("12/M8", 2),
                new AnkerDimensionen("15/M10", 3),
                new AnkerDimensionen("18/M12", 4),
                new AnkerDimensionen("24/M16", 5),
                new AnkerDimensionen("24/M16L", 6),
                new AnkerDimensionen("28/M20", 7),
                new AnkerDimensionen("32/M24", 8)
            };
        }
        /// <summary>
        /// Four of the setDim_SZ labels, numbered again from 1. "12/M8" is 2 in setDim_SZ but 1
        /// here, so a number matches the same label only within one list.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_SZss()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("12/M8", 1),
                    new AnkerDimensionen("15/M10", 2),
                    new AnkerDimensionen("18/M12", 3),
                    new AnkerDimensionen("24/M16", 4)
                };
        }
        /// <summary>
        /// The first four setDim_SZ entries, with the same numbers 1 to 4 as in setDim_SZ.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_SZSK()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("10/M6", 1),
                    new AnkerDimensionen("12/M8", 2),
                    new AnkerDimensionen("15/M10", 3),
                    new AnkerDimensionen("18/M12", 4)
                };
        }
        /// <summary>
        /// setDim_SZss without "24/M16"; numbering again starts at 1, so "15/M10" is 2 here but 3
        /// in setDim_SZ.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_SZSKss()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("12/M8", 1),
                    new AnkerDimensionen("15/M10", 2),
                    new AnkerDimensionen("18/M12", 3)
                };
        }

        /// <summary>
        /// Refills dim_BSZ_SU in place. The 5 and 14 entries are added only when firma is 0 or
        /// EltanoIntern is true, so call again after either value changes.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_BSZ_SU()
        {
            System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> myCollection;

            // After the first build this reuses the existing instance, so a view bound to
            // dim_BSZ_SU follows the refill.
            if (dim_BSZ_SU == null)
            {
                myCollection = new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>();
            }
            else
            {
                myCollection = dim_BSZ_SU;

                for (int i = myCollection.Count - 1; i >= 0; i--)
                {
                    myCollection.RemoveAt(i);
                }
            }

            // When present, "5 hnom 35" goes first with number 15. With firma 1 and the other flag
            // false, the list starts with "6 hnom 35" instead.
            if (firma == 0 || EltanoIntern == true) { myCollection.Add(new AnkerDimensionen("5 hnom 35", 15)); }
            myCollection.Add(new AnkerDimensionen("6 hnom 35", 16));
            // Numbering restarts at 1 after the entries numbered 15 and 16, so the number is not
            // the position. The same label carries the same number in the other single-prefix BSZ
            // lists below.
            myCollection.Add(new AnkerDimensionen("6 hnom 40", 1));
            myCollection.Add(new AnkerDimensionen("6 hnom 55", 2));
            myCollection.Add(new AnkerDimensionen("8 hnom 45", 3));
            myCollection.Add(new AnkerDimensionen("8 hnom 55", 4));
            myCollection.Add(new AnkerDimensionen("8 hnom 65", 5));
            myCollection.Add(new AnkerDimensionen("10 hnom 55", 6));
            myCollection.Add(new AnkerDimensionen("10 hnom 75", 7));
            myCollection.Add(new AnkerDimensionen("10 hnom 85", 8));
            myCollection.Add(new AnkerDimensionen("12 hnom 65", 9));
            myCollection.Add(new AnkerDimensionen("12 hnom 85", 10));
            myCollection.Add(new AnkerDimensionen("12 hnom 100", 11));
            // Same condition again, checked a second time. When it holds, the list ends with
            // numbers 12 to 14 and has 16 entries; otherwise it has 12 (16 and 1 to 11).
            if (firma == 0 || EltanoIntern == true)
            {
                myCollection.Add(new AnkerDimensionen("14 hnom 75", 12));
                myCollection.Add(new AnkerDimensionen("14 hnom 100", 13));
                myCollection.Add(new AnkerDimensionen("14 hnom 115", 14));
            }
            return myCollection;
        }
        /// <summary>
        /// The setDim_BSZ_SU entries from "6 hnom 35" to "10 hnom 85" with the same numbers, nine
        /// in all. It has no firma check and is new on each call.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_BSZ_SUss()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("6 hnom 35", 16),
                    new AnkerDimensionen("6 hnom 40", 1),
                    new AnkerDimensionen("6 hnom 55", 2),
                    new AnkerDimensionen("8 hnom 45", 3),
                    new AnkerDimensionen("8 hnom 55", 4),
                    new AnkerDimensionen("8 hnom 65", 5),
                    new AnkerDimensionen("10 hnom 55", 6),
                    new AnkerDimensionen("10 hnom 75", 7),
                    new AnkerDimensionen("10 hnom 85", 8)
                };
        }
        /// <summary>
        /// Unlike setDim_BSZ_SUss, this list has "6 hnom 45" in place of "6 hnom 40", and its
        /// numbers run 1 to 9 by position. For example, "8 hnom 45" is 4 here but 3 in
        /// setDim_BSZ_SUss.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_BSZ2_SUss()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("6 hnom 35", 1),
                    new AnkerDimensionen("6 hnom 45", 2),
                    new AnkerDimensionen("6 hnom 55", 3),
                    new AnkerDimensionen("8 hnom 45", 4),
                    new AnkerDimensionen("8 hnom 55", 5),
                    new AnkerDimensionen("8 hnom 65", 6),
                    new AnkerDimensionen("10 hnom 55", 7),
                    new AnkerDimensionen("10 hnom 75", 8),
                    new AnkerDimensionen("10 hnom 85", 9)
                };
        }
        /// <summary>
        /// Only the three 10-size entries, numbered 6 to 8 as in setDim_BSZ_SU.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_BSZ_SUH()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("10 hnom 55", 6),
                    new AnkerDimensionen("10 hnom 75", 7),
                    new AnkerDimensionen("10 hnom 85", 8)
                };
        }
        /// <summary>
        /// Unlike setDim_BSZ_SU, this list always includes "5 hnom 35", whatever firma and
        /// EltanoIntern hold.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_BSZ_SK()
        {
            // Ten entries with the labels and numbers of setDim_BSZ_SU up to "10 hnom 85". It is a
            // new collection on each call and has no condition, so it needs no rebuild when firma
            // changes.
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("5 hnom 35", 15),
                    new AnkerDimensionen("6 hnom 35", 16),
                    new AnkerDimensionen("6 hnom 40", 1),
                    new AnkerDimensionen("6 hnom 55", 2),
                    new AnkerDimensionen("8 hnom 45", 3),
                    new AnkerDimensionen("8 hnom 55", 4),
                    new AnkerDimensionen("8 hnom 65", 5),
                    new AnkerDimensionen("10 hnom 55", 6),
                    new AnkerDimensionen("10 hnom 75", 7),
                    new AnkerDimensionen("10 hnom 85", 8)
                };
        }
        /// <summary>
        /// Same content as setDim_BSZ_SUss, but built as its own instance, so changing one list
        /// leaves the other untouched.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_BSZ_SKss()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("6 hnom 35", 16),
                    new AnkerDimensionen("6 hnom 40", 1),
                    new AnkerDimensionen("6 hnom 55", 2),
                    new AnkerDimensionen("8 hnom 45", 3),
                    new AnkerDimensionen("8 hnom 55", 4),
                    new AnkerDimensionen("8 hnom 65", 5),
                    new AnkerDimensionen("10 hnom 55", 6),
                    new AnkerDimensionen("10 hnom 75", 7),
                    new AnkerDimensionen("10 hnom 85", 8)
                };
        }
        /// <summary>
        /// Same entries and position-based numbering as setDim_BSZ2_SUss, in a separate instance.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_BSZ2_SKss()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("6 hnom 35", 1),
                    new AnkerDimensionen("6 hnom 45", 2),
                    new AnkerDimensionen("6 hnom 55", 3),
                    new AnkerDimensionen("8 hnom 45", 4),
                    new AnkerDimensionen("8 hnom 55", 5),
                    new AnkerDimensionen("8 hnom 65", 6),
                    new AnkerDimensionen("10 hnom 55", 7),
                    new AnkerDimensionen("10 hnom 75", 8),
                    new AnkerDimensionen("10 hnom 85", 9)
                };
        }
        /// <summary>
        /// Refills dim_BSZ_LK in place. Only the 5 size depends on firma or EltanoIntern, and it
        /// is inserted first so the fixed entries follow it.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_BSZ_LK()
        {
            System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> myCollection;

            // Null only before the first build; after that the existing dim_BSZ_LK instance is
            // cleared and refilled.
            if (dim_BSZ_LK == null)
            {
                myCollection = new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>();
            }
            else
            {
                myCollection = dim_BSZ_LK;

                for (int i = myCollection.Count - 1; i >= 0; i--)
                {
                    myCollection.RemoveAt(i);
                }
            }

            // When the firma check holds, the result has four entries numbered 15, 16, 1 and 2.
            // Otherwise it has three, numbered 16, 1 and 2, the same as setDim_BSZ_6.
            if (firma == 0 || EltanoIntern == true) { myCollection.Add(new AnkerDimensionen("5 hnom 35", 15)); }
            myCollection.Add(new AnkerDimensionen("6 hnom 35", 16));
            myCollection.Add(new AnkerDimensionen("6 hnom 40", 1));
            myCollection.Add(new AnkerDimensionen("6 hnom 55", 2));
            return myCollection;
        }
        /// <summary>
        /// Fixed three-entry list equal to setDim_BSZ_LK without the 5 size, and new on each call.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_BSZ_6()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("6 hnom 35", 16),
                    new AnkerDimensionen("6 hnom 40", 1),
                    new AnkerDimensionen("6 hnom 55", 2)
                };
        }
        /// <summary>
        /// The 6-size part of setDim_BSZ2_SUss, including "6 hnom 45", with its numbers 1 to 3.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_BSZ2_LKss()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("6 hnom 35", 1),
                    new AnkerDimensionen("6 hnom 45", 2),
                    new AnkerDimensionen("6 hnom 55", 3)
                };
        }
        /// <summary>
        /// The 8 and 10 sizes, six entries numbered 3 to 8 as in setDim_BSZ_SU.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_BSZ_Bss()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("8 hnom 45", 3),
                    new AnkerDimensionen("8 hnom 55", 4),
                    new AnkerDimensionen("8 hnom 65", 5),
                    new AnkerDimensionen("10 hnom 55", 6),
                    new AnkerDimensionen("10 hnom 75", 7),
                    new AnkerDimensionen("10 hnom 85", 8)
                };
        }

        /// <summary>
        /// Three labels that each add a thread size in brackets, numbered 1 to 3 by position.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_dim_BSZIG()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("8 hnom 40 (M6)", 1),
                    new AnkerDimensionen("10 hnom 40 (M8)", 2),
                    new AnkerDimensionen("12 hnom 40 (M10)", 3)
                };
        }
        /// <summary>
        /// Rebuilt in place like the other grade lists, though nothing in it depends on intern or
        /// firma. Compared with setStahl_Evz, grades 4.6 and 5.6 are missing.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten> setStahl_BSZ_IG()
        {
            System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten> myCollection;

            if (stahl_BSZ_IG == null)
            {
                myCollection = new System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten>();
            }
            else
            {
                myCollection = stahl_BSZ_IG;

                for (int i = myCollection.Count - 1; i >= 0; i--)
                {
                    myCollection.RemoveAt(i);
                }
            }

            // Each entry gets dim_BSZIG by reference, so it works with whatever that field holds
            // during this call.
            myCollection.Add(new Stahlfestigkeiten("4.8", 480, ref dim_BSZIG));
            myCollection.Add(new Stahlfestigkeiten("5.8", 580, ref dim_BSZIG));
            myCollection.Add(new Stahlfestigkeiten("8.8", 880, ref dim_BSZIG));
            return myCollection;
        }

        /// <summary>
        /// 27 entries numbered 1 to 27 by position. Some labels appear twice, once plain and once
        /// with LG, as separate entries; for example, "170 M20" is 18 and "170 M20 LG" is 19.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_VMZ()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("40 M8", 1),
                    new AnkerDimensionen("50 M8", 2),
                    new AnkerDimensionen("60 M10", 3),
                    new AnkerDimensionen("75 M10", 4),
                    new AnkerDimensionen("75 M12", 5),
                    new AnkerDimensionen("70 M12", 6),
                    new AnkerDimensionen("80 M12", 7),
                    new AnkerDimensionen("95 M12", 8),
                    new AnkerDimensionen("100 M12", 9),
                    new AnkerDimensionen("110 M12", 10),
                    new AnkerDimensionen("125 M12", 11),
                    new AnkerDimensionen("90 M16", 12),
                    new AnkerDimensionen("105 M16", 13),
                    new AnkerDimensionen("125 M16", 14),
                    new AnkerDimensionen("145 M16", 15),
                    new AnkerDimensionen("160 M16", 16),
                    new AnkerDimensionen("115 M20", 17),
                    new AnkerDimensionen("170 M20", 18),
                    new AnkerDimensionen("170 M20 LG", 19),
                    new AnkerDimensionen("190 M20", 20),
                    new AnkerDimensionen("190 M20 LG", 21),
                    new AnkerDimensionen("170 M24", 22),
                    new AnkerDimensionen("170 M24 LG", 23),
                    new AnkerDimensionen("200 M24", 24),
                    new AnkerDimensionen("200 M24 LG", 25),
                    new AnkerDimensionen("225 M24 ", 26),
                    new AnkerDimensionen("225 M24 LG", 27)
                };
        }
        /// <summary>
        /// Three setDim_VMZ labels that keep their setDim_VMZ numbers 9, 14 and 18. A number here
        /// points to the same label as in the full list.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_VMZdyn()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("100 M12", 9),
                    new AnkerDimensionen("125 M16", 14),
                    new AnkerDimensionen("170 M20", 18)
                };
        }
        /// <summary>
        /// setDim_VMZdyn without the M20 entry; the numbers 9 and 14 are unchanged.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_VMZdynSS()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("100 M12", 9),
                    new AnkerDimensionen("125 M16", 14)
                };
        }
        /// <summary>
        /// Rebuilds asDyn in place with two head forms. Each has a label, a number, an image path
        /// and dim_VMZdyn by reference. Nothing here is conditional, so only the instance carries
        /// over from one call to the next.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<Kopfform> setAnkerstangeDyn()
        {
            System.Collections.ObjectModel.ObservableCollection<Kopfform> myCollection;

            if (asDyn == null)
            {
                myCollection = new System.Collections.ObjectModel.ObservableCollection<Kopfform>();
            }
            else
            {
                myCollection = asDyn;

                // Back-to-front removal, as in the other rebuilt lists.
                for (int i = myCollection.Count - 1; i >= 0; i--)
                {
                    myCollection.RemoveAt(i);
                }
            }

            // The image path is passed as a relative string, and this method does not check
            // whether the file exists.
            myCollection.Add(new Kopfform("VMZ-AV", 1, "Images/Produktbilder/Injektionsmoertel_VMZ_AV_dyn.png", ref dim_VMZdyn));
            myCollection.Add(new Kopfform("VMZ-A", 2, "Images/Produktbilder/Injektionsmoertel_VMZ_A_dyn.png", ref dim_VMZdyn));
            return myCollection;
        }
        /// <summary>
        /// Like setAnkerstangeDyn, but it rebuilds asDynSS and ties both head forms to the
        /// two-entry dim_VMZdynSS list.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<Kopfform> setAnkerstangeDynSS()
        {
            System.Collections.ObjectModel.ObservableCollection<Kopfform> myCollection;

            if (asDynSS == null)
            {
                myCollection = new System.Collections.ObjectModel.ObservableCollection<Kopfform>();
            }
            else
            {
                myCollection = asDynSS;

                for (int i = myCollection.Count - 1; i >= 0; i--)
                {
                    myCollection.RemoveAt(i);
                }
            }

            myCollection.Add(new Kopfform("VMZ-AV", 1, "Images/Produktbilder/Injektionsmoertel_VMZ_AV_dyn.png", ref dim_VMZdynSS));
            myCollection.Add(new Kopfform("VMZ-A", 2, "Images/Produktbilder/Injektionsmoertel_VMZ_A_dyn.png", ref dim_VMZdynSS));
            return myCollection;
        }
        /// <summary>
        /// Twelve entries numbered 1 to 12 by position. For the same leading number the thread is
        /// smaller than in setDim_VMZ, for example "40 M6" here against "40 M8" there.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_VMZIG()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("40 M6", 1),
                    new AnkerDimensionen("50 M6", 2),
                    new AnkerDimensionen("60 M8", 3),
                    new AnkerDimensionen("75 M8", 4),
                    new AnkerDimensionen("70 M10", 5),
                    new AnkerDimensionen("80 M10", 6),
                    new AnkerDimensionen("90 M12", 7),
                    new AnkerDimensionen("105 M12", 8),
                    new AnkerDimensionen("125 M12", 9),
                    new AnkerDimensionen("115 M16", 10),
                    new AnkerDimensionen("170 M16", 11),
                    new AnkerDimensionen("170 M20", 12)
                };
        }
        /// <summary>
        /// Eight thread sizes, M8 to M30, numbered 1 to 8. The trailing comma after the last entry
        /// is allowed in a collection initializer.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_VMA()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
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
        }
        /// <summary>
        /// Rebuilt in place, though it has no condition and always ends with six sizes, M8 to M24,
        /// numbered 1 to 6 as in setDim_VMA.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_VMAss80()
        {
            System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> myCollection;

            if (dim_VMAss80 == null)
            {
                myCollection = new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>();
            }
            else
            {
                myCollection = dim_VMAss80;

                for (int i = myCollection.Count - 1; i >= 0; i--)
                {
                    myCollection.RemoveAt(i);
                }
            }

            myCollection.Add(new AnkerDimensionen("M8", 1));
            myCollection.Add(new AnkerDimensionen("M10", 2));
            myCollection.Add(new AnkerDimensionen("M12", 3));
            myCollection.Add(new AnkerDimensionen("M16", 4));
            myCollection.Add(new AnkerDimensionen("M20", 5));
            myCollection.Add(new AnkerDimensionen("M24", 6));

            return myCollection;
        }
        /// <summary>
        /// Rebuilt in place because its length depends on intern. Otherwise it matches
        /// setDim_VMAss80.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_VMAss70()
        {
            System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> myCollection;

            if (dim_VMAss70 == null)
            {
                myCollection = new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>();
            }
            else
            {
                myCollection = dim_VMAss70;

                for (int i = myCollection.Count - 1; i >= 0; i--)
                {
                    myCollection.RemoveAt(i);
                }
            }

            myCollection.Add(new AnkerDimensionen("M8", 1));
            myCollection.Add(new AnkerDimensionen("M10", 2));
            myCollection.Add(new AnkerDimensionen("M12", 3));
            myCollection.Add(new AnkerDimensionen("M16", 4));
            myCollection.Add(new AnkerDimensionen("M20", 5));
            myCollection.Add(new AnkerDimensionen("M24", 6));
            // With intern true this adds M27 and M30 as 7 and 8, giving all eight setDim_VMA
            // sizes; otherwise the list stops at six.
            if (intern == true)
            {
                myCollection.Add(new AnkerDimensionen("M27", 7));
                myCollection.Add(new AnkerDimensionen("M30", 8));
            }

            return myCollection;
        }

        #endregion


        #region Leer

        /// <summary>
        /// One entry with an empty label and number 3, in a new collection on each call, so the
        /// list is never empty.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen> setDim_Leer()
        {
            return new System.Collections.ObjectModel.ObservableCollection<AnkerDimensionen>
                {
                    new AnkerDimensionen("", 3)
                };
        }
        /// <summary>
        /// Rebuilds stahl_Leer in place with a single grade: an empty label, number 0 and dim_Leer
        /// by reference. The list therefore holds one entry, not zero.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten> setStahl_Leer()
        {
            System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten> myCollection;

            if (stahl_Leer == null)
            {
                myCollection = new System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten>();
            }
            else
            {
                myCollection = stahl_Leer;

                for (int i = myCollection.Count - 1; i >= 0; i--)
                {
                    myCollection.RemoveAt(i);
                }
            }

            myCollection.Add(new Stahlfestigkeiten("", 0, ref dim_Leer));
            return myCollection;
        }


        #endregion
        #region Edelstahl/ Stahl VMA

        /// <summary>
        /// Rebuilds stahl_VMA in place. With intern true it holds five grades, 4.6, 4.8, 5.6, 5.8
        /// and 8.8; otherwise only 4.8, 5.8 and 8.8. So the grade at index 0 depends on intern.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten> setStahl_VMA()
        {
            System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten> myCollection;

            if (stahl_VMA == null)
            {
                myCollection = new System.Collections.ObjectModel.ObservableCollection<Stahlfestigkeiten>();
            }
            else
            {
                myCollection = stahl_VMA;

                for (int i = myCollection.Count - 1; i >= 0; i--)
                {
                    myCollection.RemoveAt(i);
                }
            }

            // The grades that depend on intern are added between the fixed ones, so in both cases
            // the numbers rise in list order, 460 to 880 or 480 to 880.
            if (intern == true) { myCollection.Add(new Stahlfestigkeiten("4.6", 460, ref dim_VMA)); }
            myCollection.Add(new Stahlfestigkeiten("4.8", 480, ref dim_VMA));
            if (intern == true) { myCollection.Add(new Stahlfestigkeiten("5.6", 560, ref dim_VMA)); }
            myCollection.Add(new Stahlfestigkeiten("5.8", 580, ref dim_VMA));
            // Every entry, fixed or conditional, is tied to dim_VMA, so all grades in this list
            // offer the same eight sizes.
            myCollection.Add(new Stahlfestigkeiten("8.8", 880, ref dim_VMA));

            return myCollection;
        }


        #endregion
        #endregion
    }
}
