/*
 * Holds hard-coded catalogue lists as ObservableCollections: thread sizes, steel property classes,
 * head shapes, anchor rods and tfix lengths, each entry carrying a text and mostly a running
 * number. These lists are assembled into the public AnkerListe tree, which runs from list to
 * AnkerType to TypListe. Each TypListe receives an option list (sizes, lengths or rods), a second
 * list that is mostly steel classes, and its own AnkerZusatz choices. Many fields are passed to
 * several nodes, so editing one initializer changes what all of those nodes receive. A dictionary
 * groups series names under the numbers 50, 100 and 150.
 */
using SharedLib.Backend;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SharedLib.Statics
{
    // The older literal catalogue lists of AppStatics.cs (anchors numbered by bmin, grades 1..4).
    // The fields are built by their factories in the AppStatics.Katalog* and AppStatics.Ankerliste pieces instead; this repeat stays out of the build.
    public abstract partial class AppStatics
    {
        /// <summary>
        /// Three lengths labelled 30, 40 and 60, numbered 1 to 3, for the M6 tfix type of anchor
        /// list 3. The same TypListe carries the AnkerZusatz options hef 30, hef 40 and hef 60,
        /// also numbered 1 to 3. So number k here and AnkerZusatz number k hold the same value, and
        /// reordering one without the other breaks that match.
        /// </summary>
        private static ObservableCollection<AnkerLaengen> tfix_BM6hef30 = new ObservableCollection<AnkerLaengen>()
                                                                                    {
                                                                                        new AnkerLaengen("30",1),
                                                                                        new AnkerLaengen("40",2),
                                                                                        new AnkerLaengen("60",3)

                                                                                    };
        /// <summary>
        /// Holds the same three entries as tfix_BM6hef30 in a collection of its own. The M6 node of
        /// anchor list 3 below names tfix_BM6hef30, not this field.
        /// </summary>
        private static ObservableCollection<AnkerLaengen> tfix_BM6hef40 = new ObservableCollection<AnkerLaengen>()
                                                                                    {
                                                                                        new AnkerLaengen("30",1),
                                                                                        new AnkerLaengen("40",2),
                                                                                        new AnkerLaengen("60",3)
                                                                                    };
        /// <summary>
        /// Lengths 35, 44 and 70, numbered 1 to 3, for the M8 tfix type of anchor list 3. They
        /// follow the same order and numbering as that node's hef 35, hef 44 and hef 70 options, so
        /// both lists must change together.
        /// </summary>
        private static ObservableCollection<AnkerLaengen> tfix_BM8hef35 = new ObservableCollection<AnkerLaengen>()
                                                                                    {
                                                                                        new AnkerLaengen("35",1),
                                                                                        new AnkerLaengen("44",2),
                                                                                        new AnkerLaengen("70",3)
                                                                                    };
        /// <summary>
        /// The same three entries as tfix_BM8hef35, in a separate collection. The M8 node of anchor
        /// list 3 names tfix_BM8hef35.
        /// </summary>
        private static ObservableCollection<AnkerLaengen> tfix_BM8hef44 = new ObservableCollection<AnkerLaengen>()
                                                                                    {
                                                                                        new AnkerLaengen("35",1),
                                                                                        new AnkerLaengen("44",2),
                                                                                        new AnkerLaengen("70",3)
                                                                                    };

        /// <summary>
        /// Three thread sizes, M12, M16 and M20, numbered 1 to 3. The TypListe named E in types A
        /// and C of anchor list 2 both receive this field, so adding a size here widens both.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_E = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M12", 1),
                                                                                        new AnkerDimensionen("M16", 2),
                                                                                        new AnkerDimensionen("M20", 3)
                                                                                    };
        /// <summary>
        /// Four property classes, 7.8 to 12.9. Each entry holds its label, the same value as a
        /// number and a running number 1 to 4. This is the most reused steel list of the tree:
        /// anchor lists 1, 2, 3, 4 and 5 and the second list numbered 1 all pass it. Editing this
        /// initializer therefore changes the input of every one of those nodes.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_Evz = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("7.8",7.8,1),
                                                                                        new Stahlfestigkeiten("8.8",8.8,2),
                                                                                        new Stahlfestigkeiten("10.9",10.9,3),
                                                                                        new Stahlfestigkeiten("12.9",12.9,4)
                                                                                    };
        /// <summary>
        /// Stainless classes 50, 70 and 80, each with a numeric value equal to its label, numbered
        /// 1 to 3. It has the same entries as stahl_ESss, which is the field the stainless nodes of
        /// the tree below actually name.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_Ess = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("50",50,1),
                                                                                        new Stahlfestigkeiten("70",70,2),
                                                                                        new Stahlfestigkeiten("80",80,3)
                                                                                    };
        /// <summary>
        /// M12, M16 and M24, numbered 1 to 3. It differs from dim_E only in the third size: M24
        /// instead of M20, so number 3 means a different size in the two lists.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_ES = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M12", 1),
                                                                                        new AnkerDimensionen("M16", 2),
                                                                                        new AnkerDimensionen("M24", 3)
                                                                                    };
        /// <summary>
        /// The same four classes and numbers as stahl_Evz, in a separate collection. The Bss nodes
        /// of anchor list 1 and of the list with 150, and the node B under type M in list 4, name
        /// this field. Editing it leaves the stahl_Evz nodes untouched.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_ESvz = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("7.8",7.8,1),
                                                                                        new Stahlfestigkeiten("8.8",8.8,2),
                                                                                        new Stahlfestigkeiten("10.9",10.9,3),
                                                                                        new Stahlfestigkeiten("12.9",12.9,4)
                                                                                    };
        /// <summary>
        /// Only M12 and M16, numbered 1 and 2. This field backs the ESs TypListe of anchor list 2
        /// in all three of its types.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_ESss = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M12", 1),
                                                                                        new AnkerDimensionen("M16", 2)
                                                                                    };
        /// <summary>
        /// Stainless classes 50, 70 and 80, numbered 1 to 3, each with a value equal to its label.
        /// It is used by ESs in list 2, by SUss and SKss in list 4, and by all three TypListe of
        /// type Ss in list 5.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_ESss = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("50",50,1),
                                                                                        new Stahlfestigkeiten("70",70,2),
                                                                                        new Stahlfestigkeiten("80",80,3)
                                                                                    };
        /// <summary>
        /// Nine sizes, M6 to M30, numbered 1 to 9 in ascending order. M27 is included as number 8,
        /// so M30 is number 9.
        /// </summary>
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
        /// <summary>
        /// Eight sizes: the dim_SZ series without M27. M30 therefore moves from number 9 to number
        /// 8, and number 8 means M27 in dim_SZ but M30 here.
        /// </summary>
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
        /// <summary>
        /// Seven sizes starting at M10 as number 1, with M27 as 6 and M30 as 7. A number reads
        /// differently than in dim_SZ: 1 is M10 here but M6 there.
        /// </summary>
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
        /// <summary>
        /// dim_SZSK without M27: six sizes, with M30 numbered 6 instead of 7.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_SZSKss = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M10", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5),
                                                                                        new AnkerDimensionen("M30", 6)
                                                                                    };
        /// <summary>
        /// The same nine sizes and numbers as dim_SZ, M6 to M30 including M27, held in its own
        /// collection.
        /// </summary>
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
        /// <summary>
        /// Eight sizes, M6 to M30 without M27, numbered 1 to 8. This is what the SU TypListe of
        /// anchor list 4 offers, paired there with stahl_Evz.
        /// </summary>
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
        /// <summary>
        /// Ten sizes: the eight of dim_BSZ_SU plus M36 as number 9 and M39 as number 10. It backs
        /// SUss in anchor list 4, paired with the stainless classes of stahl_ESss.
        /// </summary>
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
        /// <summary>
        /// Eight sizes, M6 to M30 without M27, numbered 1 to 8, with the same content as
        /// dim_BSZ_SU. It backs the SU TypListe under type Ss in anchor list 5.
        /// </summary>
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
        /// <summary>
        /// Seven larger sizes, starting at M12 as number 1 and ending at M39 as number 7, with no
        /// M27. It backs the SUH TypListe of anchor list 4, paired with stahl_Evz.
        /// </summary>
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
        /// <summary>
        /// Eight sizes, M8 to M30 including M27, numbered 1 to 8. Number 1 is M8 here, not M6 as in
        /// the SU lists. It backs SK in anchor list 4.
        /// </summary>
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
        /// <summary>
        /// dim_BSZ_SK extended by M36 and M39 as numbers 9 and 10. It backs SKss in anchor list 4
        /// with stahl_ESss.
        /// </summary>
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
        /// <summary>
        /// Seven sizes, M8 to M30 without M27, numbered 1 to 7. It backs SK under type Ss in anchor
        /// list 5.
        /// </summary>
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
        /// <summary>
        /// Eight sizes, M6 to M27, numbered 1 to 8. Unlike the other BSZ size lists, it ends at M27
        /// and has no M30. It backs LK in anchor list 4.
        /// </summary>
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
        /// <summary>
        /// Only three sizes with gaps between them: M10, M16 and M30, numbered 1 to 3, so number 2
        /// means M16 and number 3 means M30. It backs type 6 of anchor list 5.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_BSZ_6 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M10", 1),
                                                                                        new AnkerDimensionen("M16", 2),
                                                                                        new AnkerDimensionen("M30", 3)
                                                                                    };
        /// <summary>
        /// Seven sizes, M8 to M30 without M27, numbered 1 to 7, matching dim_BSZ2_SKss entry for
        /// entry. It backs LK under type Ss in anchor list 5.
        /// </summary>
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
        /// <summary>
        /// Ten sizes, M6 to M39 without M27, numbered 1 to 10. It backs the TypListe named B under
        /// type M of anchor list 4, paired there with stahl_ESvz.
        /// </summary>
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
        /// <summary>
        /// Four small sizes, M6 to M12, numbered 1 to 4. It backs the IG type of anchor list 4,
        /// paired with stahl_BSZ_IG.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_BSZIG = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M6", 1),
                                                                                        new AnkerDimensionen("M8", 2),
                                                                                        new AnkerDimensionen("M10", 3),
                                                                                        new AnkerDimensionen("M12", 4)
                                                                                    };
        /// <summary>
        /// Three classes, 4.8, 5.8 and 8.8, numbered 1 to 3, each with a value equal to its label.
        /// It is named by the IG nodes of anchor lists 4, 8, 9 and 11, so one edit reaches all
        /// four.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_BSZ_IG = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("4.8",4.8,1),
                                                                                        new Stahlfestigkeiten("5.8",5.8,2),
                                                                                        new Stahlfestigkeiten("8.8",8.8,3),
                                                                                    };
        /// <summary>
        /// Six sizes, M12 to M30 including M27, numbered 1 to 6. It is reused by the VMZ type of
        /// list 9, by all four types of list 25 and by the single type of list 26.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_VMZ = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M12", 1),
                                                                                        new AnkerDimensionen("M16", 2),
                                                                                        new AnkerDimensionen("M20", 3),
                                                                                        new AnkerDimensionen("M24", 4),
                                                                                        new AnkerDimensionen("M27", 5),
                                                                                        new AnkerDimensionen("M30", 6)
                                                                                    };
        /// <summary>
        /// Ten sizes, M8 to M39 including M10 and M27, numbered 1 to 10. It backs VMZ dyn in anchor
        /// list 9.
        /// </summary>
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
        /// <summary>
        /// Eight sizes, M8 to M30 including M27, numbered 1 to 8: the dim_VMZdyn series without M36
        /// and M39. It backs VMZ dyn SS in anchor list 9.
        /// </summary>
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
        /// Three head shapes numbered 1 to 3, with Halbrund as 2 and Senk as 3. The VMZ dyn
        /// TypListe of anchor list 9 receives it.
        /// </summary>
        private static ObservableCollection<Kopfform> asDyn = new ObservableCollection<Kopfform>()
                                                                                    {
                                                                                        new Kopfform("Sechskant",1),
                                                                                        new Kopfform("Halbrund",2),
                                                                                        new Kopfform("Senk",3)
                                                                                    };
        /// <summary>
        /// The three asDyn shapes, in the same order and numbering, plus Innensechskant as number
        /// 4. The VMZ dyn SS TypListe of anchor list 9 receives it.
        /// </summary>
        private static ObservableCollection<Kopfform> asDynSS = new ObservableCollection<Kopfform>()
                                                                                    {
                                                                                        new Kopfform("Sechskant",1),
                                                                                        new Kopfform("Halbrund",2),
                                                                                        new Kopfform("Senk",3),
                                                                                        new Kopfform("Innensechskant",4)
                                                                                    };
        /// <summary>
        /// Seven sizes, M8 to M30 without M27, numbered 1 to 7. It backs VMZ IG in anchor list 9,
        /// paired with stahl_BSZ_IG.
        /// </summary>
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
        /// <summary>
        /// Five sizes, M8, M12, M16, M20 and M24, numbered 1 to 5. There is no M10, so number 2 is
        /// M12. It is used by types Stahl and A70ss of list 10 and by type 5.8 of list 25.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_VMA = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5)
                                                                                    };
        /// <summary>
        /// Three sizes whose numbers are 1, 2 and 5, not 1 to 3. M24 keeps the number it has in
        /// dim_VMA, so its position (third) and its number (5) differ. It is used by the A80ss
        /// types of lists 6 and 10.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_VMAss80 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M24", 5)
                                                                                    };
        /// <summary>
        /// The same three sizes as dim_VMAss80, but numbered 1 to 3, so M24 is 3 here and 5 there.
        /// A stored number therefore names a size only together with the list it came from. It is
        /// used by A70ss2 in lists 6 and 10.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_VMAss70 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M24", 3)
                                                                                    };
        /// <summary>
        /// A single placeholder entry with the text Keine weiteren Varianten and number 1, so the
        /// list always holds one entry to select. It is used by type IG of list 6 and type Dyn of
        /// list 10.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_Leer = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("Keine weiteren Varianten", 1)
                                                                                    };
        /// <summary>
        /// A placeholder steel list with the same text, numeric value 0 and number 1, so a reader
        /// of the value gets 0 rather than a class. It is used by list 6 (IG and Dyn), list 7, type
        /// Dyn of list 10 and list 11 (Dyn and BZ1).
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_Leer = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("Keine weiteren Varianten",0,1)
                                                                                    };
        /// <summary>
        /// Four classes, 6.8, 8.8, 10.9 and 12.9, numbered 1 to 4, starting at 6.8 where stahl_Evz
        /// starts at 7.8. It is used by Stahl in list 6, VMZ in list 9, Stahl in list 10, Stahl in
        /// list 11 and types 50 and 70 of list 12.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMA = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("6.8",6.8,1),
                                                                                        new Stahlfestigkeiten("8.8",8.8,2),
                                                                                        new Stahlfestigkeiten("10.9",10.9,3),
                                                                                        new Stahlfestigkeiten("12.9",12.9,4)
                                                                                    };
        /// <summary>
        /// Stainless 50, 70 and 80, numbered 1, 3 and 4, so no entry has number 2 and 70 carries 3.
        /// Each value equals its label. It is used by the stainless types of lists 6, 10 and 11.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMAss = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("50",50,1),
                                                                                        new Stahlfestigkeiten("70",70,3),
                                                                                        new Stahlfestigkeiten("80",80,4)
                                                                                    };
        /// <summary>
        /// Seven head shapes numbered 1 to 7, including Stabdübel as 6 and Innensechskant as 7.
        /// Senk is 2 here but 3 in asDyn, so shape numbers only mean something inside one list.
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
        /// <summary>
        /// kopfBSZ without Stabdübel, so Innensechskant moves from number 7 to number 6 while the
        /// first five keep their numbers.
        /// </summary>
        private static ObservableCollection<Kopfform> kopfBSZss = new ObservableCollection<Kopfform>()
                                                                                    {
                                                                                        new Kopfform("Sechskant",1),
                                                                                        new Kopfform("Senk",2),
                                                                                        new Kopfform("Halbrund",3),
                                                                                        new Kopfform("Rändel",4),
                                                                                        new Kopfform("Linsenkopf",5),
                                                                                        new Kopfform("Innensechskant",6)
                                                                                    };
        /// <summary>
        /// Four shapes, with Innensechskant as 4, as in asDynSS. Senk and Halbrund have swapped
        /// numbers compared with that list: 2 and 3 here, 3 and 2 there.
        /// </summary>
        private static ObservableCollection<Kopfform> kopfBSZ2ss = new ObservableCollection<Kopfform>()
                                                                                    {
                                                                                        new Kopfform("Sechskant",1),
                                                                                        new Kopfform("Senk",2),
                                                                                        new Kopfform("Halbrund",3),
                                                                                        new Kopfform("Innensechskant",4)

                                                                                    };
        /// <summary>
        /// Eight sizes, M6 to M30 without M27, numbered 1 to 8. It backs VZ IG M, the IG type of
        /// list 12, paired with stahl_VZIG.
        /// </summary>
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
        /// <summary>
        /// Four sizes, M6 to M12, numbered 1 to 4. List 12 uses it for its 70ss type, the TypListe
        /// VZ IG 70 SS, together with stahl_VZIG.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_VZIG = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M6", 1),
                                                                                        new AnkerDimensionen("M8", 2),
                                                                                        new AnkerDimensionen("M10", 3),
                                                                                        new AnkerDimensionen("M12", 4)
                                                                                    };
        /// <summary>
        /// Six sizes, M8 to M30 without M10 and M27, numbered 1 to 6. It backs type 50 of list 12,
        /// paired with stahl_VMA.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_VZIG50 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5),
                                                                                        new AnkerDimensionen("M30", 6)
                                                                                    };
        /// <summary>
        /// The same six sizes and numbers as dim_VZIG50, in its own collection. It backs type 70 of
        /// list 12.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_VZIG70 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5),
                                                                                        new AnkerDimensionen("M30", 6)
                                                                                    };
        /// <summary>
        /// Stainless 50, 70 and 80, numbered 1, 3 and 4 like stahl_VMAss, each with a value equal
        /// to its label. It is used by type 50ss of list 12 and by list 15.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_VZIGss = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("50",50,1),
                                                                                        new Stahlfestigkeiten("70",70,3),
                                                                                        new Stahlfestigkeiten("80",80,4)
                                                                                    };
        /// <summary>
        /// Classes 4.8, 5.8 and 8.8, numbered 1 to 3. It is used by types IG and 70ss of list 12.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_VZIG = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("4.8",4.8,1),
                                                                                        new Stahlfestigkeiten("5.8",5.8,2),
                                                                                        new Stahlfestigkeiten("8.8",8.8,3)
                                                                                    };
        /// <summary>
        /// Six sizes, M6 to M16 and then M24, with no M20 or M30. They are numbered 1 to 6, so
        /// number 6 is M24. It backs type IG of list 13 with stahl_VMIG.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_VMIG = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M6", 1),
                                                                                        new AnkerDimensionen("M8", 2),
                                                                                        new AnkerDimensionen("M10", 3),
                                                                                        new AnkerDimensionen("M12", 4),
                                                                                        new AnkerDimensionen("M16", 5),
                                                                                        new AnkerDimensionen("M24", 6)
                                                                                    };
        /// <summary>
        /// Seven sizes, M8 to M30 including M10 but without M27, numbered 1 to 7. It backs type
        /// 50ss of list 13 with stahl_VMIGss.
        /// </summary>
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
        /// <summary>
        /// Six sizes, M8 and then M12 to M30, without M10 and M27, numbered 1 to 6. It backs VZ IG
        /// 50 SS in list 12.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_VZIGss50 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5),
                                                                                        new AnkerDimensionen("M30", 6)
                                                                                    };
        /// <summary>
        /// Seven sizes, M8 and then M12 to M30 including M27, without M10, numbered 1 to 7. It
        /// holds the same sizes as dim_VZIGss70 and backs type 70ss of list 13.
        /// </summary>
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
        /// <summary>
        /// Five sizes, M8 and then M12 to M24, numbered 1 to 5. It is the only size list of list
        /// 14.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_VMHIGss70 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5)
                                                                                    };
        /// <summary>
        /// Seven sizes, M8 and then M12 to M30 including M27, numbered 1 to 7. It backs list 15,
        /// paired with stahl_VZIGss.
        /// </summary>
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
        /// Rod choices carry only a text and no number, so entries are told apart by text and
        /// position alone. This list holds just the Manuelle choice and feeds list 16.
        /// </summary>
        private static ObservableCollection<Ankerstange> ankerstangeVMUIG58 = new ObservableCollection<Ankerstange>()
                                                                                    {
                                                                                        new Ankerstange("Manuelle")
                                                                                    };
        /// <summary>
        /// Two choices: a combined rod-or-bar text followed by Manuelle. It feeds list 17.
        /// </summary>
        private static ObservableCollection<Ankerstange> ankerstangeIG58 = new ObservableCollection<Ankerstange>()
                                                                                    {
                                                                                        new Ankerstange("Gang- od. Bewehrungsstab"),
                                                                                        new Ankerstange("Manuelle")
                                                                                    };
        /// <summary>
        /// Gewindestab and Bewehrungsstab as separate choices, followed by Manuelle. It feeds list
        /// 18.
        /// </summary>
        private static ObservableCollection<Ankerstange> ankerstangeIG88 = new ObservableCollection<Ankerstange>()
                                                                                    {
                                                                                        new Ankerstange("Gewindestab"),
                                                                                        new Ankerstange("Bewehrungsstab"),
                                                                                        new Ankerstange("Manuelle")
                                                                                    };
        /// <summary>
        /// Six thread sizes, M8 to M30 without M10 and M27, then Bewehrungsstab, then Manuelle, for
        /// eight choices in all. It feeds list 19. The sizes here are plain names with no number,
        /// unlike the AnkerDimensionen lists.
        /// </summary>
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
        /// <summary>
        /// The same two texts as ankerstangeIG58, in their own collection. It feeds list 20.
        /// </summary>
        private static ObservableCollection<Ankerstange> ankerstangeIG70 = new ObservableCollection<Ankerstange>()
                                                                                    {
                                                                                        new Ankerstange("Gang- od. Bewehrungsstab"),
                                                                                        new Ankerstange("Manuelle")
                                                                                    };
        /// <summary>
        /// Five sizes, M8 and then M12 to M24, followed by Manuelle. The sizes match dim_VMHIGss70.
        /// It feeds list 21.
        /// </summary>
        private static ObservableCollection<Ankerstange> ankerstangeVMHIG70 = new ObservableCollection<Ankerstange>()
                                                                                    {
                                                                                        new Ankerstange("M8"),
                                                                                        new Ankerstange("M12"),
                                                                                        new Ankerstange("M16"),
                                                                                        new Ankerstange("M20"),
                                                                                        new Ankerstange("M24"),
                                                                                        new Ankerstange("Manuelle")
                                                                                    };
        /// <summary>
        /// Eight sizes, M8 to M30 including M10 and M27, followed by Manuelle, for nine choices. It
        /// feeds list 22.
        /// </summary>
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
        /// <summary>
        /// Six sizes, M8 to M30 without M10 and M27, followed by Manuelle. It feeds list 23.
        /// </summary>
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
        /// <summary>
        /// Six classes, 4.8 to 12.9, numbered 1 to 6: the longest steel list in this part. It is
        /// used by types 4.8 and 5.8 of both list 24 and list 25.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMUIG = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("4.8",4.8,1),
                                                                                        new Stahlfestigkeiten("5.8",5.8,2),
                                                                                        new Stahlfestigkeiten("6.8",6.8,3),
                                                                                        new Stahlfestigkeiten("8.8",8.8,4),
                                                                                        new Stahlfestigkeiten("10.9",10.9,5),
                                                                                        new Stahlfestigkeiten("12.9",12.9,6)
                                                                                    };
        /// <summary>
        /// Four classes, 4.8, 5.8, 8.8 and 12.9, numbered 1 to 4. There is no 10.9, so 12.9 is
        /// number 4. List 26 uses it.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMIG = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("4.8",4.8,1),
                                                                                        new Stahlfestigkeiten("5.8",5.8,2),
                                                                                        new Stahlfestigkeiten("8.8",8.8,3),
                                                                                        new Stahlfestigkeiten("12.9",12.9,4)
                                                                                    };
        /// <summary>
        /// Stainless labels 50, 70 and 80 with numeric values 5.0, 7.0 and 8.0, a tenth of the
        /// label, numbered 1 to 3. A reader of the number gets 7.0 for the label 70. It is used by
        /// types 5.0 and 8.0 of list 24 and types 5.0 and 7.0 of list 25.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMUIGss = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("50",5.0,1),
                                                                                        new Stahlfestigkeiten("70",7.0,2),
                                                                                        new Stahlfestigkeiten("80",8.0,3)
                                                                                    };
        /// <summary>
        /// The same labels, values (5.0, 7.0 and 8.0) and numbers as stahl_VMUIGss, in a separate
        /// collection. It is used by types 50ss and 70ss of list 13.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMIGss = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("50",5.0,1),
                                                                                        new Stahlfestigkeiten("70",7.0,2),
                                                                                        new Stahlfestigkeiten("80",8.0,3)
                                                                                    };
        /// <summary>
        /// A single stainless class, label 50 with value 5.0 and number 1. It is the only steel
        /// choice of list 14.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMHIGss = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("50",5.0,1)
                                                                                    };
        /// <summary>
        /// Five sizes, M10 to M24, numbered 1 to 5. It pairs with stahl_VMBst_40 in the first type
        /// of list 27.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_VMBst_40 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M10", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5)
                                                                                    };
        /// <summary>
        /// Only the class 12.9, as number 1. It is used by the first type of list 27, whose label
        /// is also 12.9.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMBst_40 = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("12.9",12.9,1)
                                                                                    };
        /// <summary>
        /// Seven sizes, M10 to M30 including M27, numbered 1 to 7. It backs the second type of list
        /// 27, the one whose third value is 60.
        /// </summary>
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
        /// <summary>
        /// A single 12.9 entry numbered 1. It is used by the second type of list 27.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMBst = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("12.9",12.9,1)
                                                                                    };
        /// <summary>
        /// The same five sizes, M10 to M24, and numbers as dim_VMBst_40, in their own collection.
        /// It backs the third type of list 27, the one whose third value is 80.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_VMBst_o24 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M10", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5)
                                                                                    };
        /// <summary>
        /// A single 12.9 entry numbered 1, for the third type of list 27.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_VMBst_o24 = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("12.9",12.9,1)
                                                                                    };
        /// <summary>
        /// Six sizes, M8 to M30 without M10 and M27, numbered 1 to 6. It backs type 5.0 of list 24.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_VZA50 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5),
                                                                                        new AnkerDimensionen("M30", 6)
                                                                                    };
        /// <summary>
        /// The six dim_VZA50 sizes plus M36 and M39 as numbers 7 and 8. It backs type 5.8 of list
        /// 24.
        /// </summary>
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
        /// <summary>
        /// The same six sizes and numbers as dim_VZA50, in their own collection. It backs type 8.0
        /// of list 24.
        /// </summary>
        private static ObservableCollection<AnkerDimensionen> dim_VZA80 = new ObservableCollection<AnkerDimensionen>()
                                                                                    {
                                                                                        new AnkerDimensionen("M8", 1),
                                                                                        new AnkerDimensionen("M12", 2),
                                                                                        new AnkerDimensionen("M16", 3),
                                                                                        new AnkerDimensionen("M20", 4),
                                                                                        new AnkerDimensionen("M24", 5),
                                                                                        new AnkerDimensionen("M30", 6)
                                                                                    };
        /// <summary>
        /// Four classes, 6.8 to 12.9, numbered 1 to 4: the same entries as stahl_VMA, in a separate
        /// collection.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_VA = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("6.8",6.8,1),
                                                                                        new Stahlfestigkeiten("8.8",8.8,2),
                                                                                        new Stahlfestigkeiten("10.9",10.9,3),
                                                                                        new Stahlfestigkeiten("12.9",12.9,4)
                                                                                    };
        /// <summary>
        /// Stainless 50, 70 and 80, numbered 1, 3 and 4, with values equal to their labels: the
        /// same entries as stahl_VMAss and stahl_VZIGss.
        /// </summary>
        private static ObservableCollection<Stahlfestigkeiten> stahl_VAss = new ObservableCollection<Stahlfestigkeiten>()
                                                                                    {
                                                                                        new Stahlfestigkeiten("50",50,1),
                                                                                        new Stahlfestigkeiten("70",70,3),
                                                                                        new Stahlfestigkeiten("80",80,4)
                                                                                    };
        //[bmin] -> bmin 50,100,150. Je [bmin] beinhaltet eine Liste mit [Dübel] mit weiterer [Typen]Liste + Daten
        private static Dictionary<int, List<string>> dict = new Dictionary<int, List<string>>
        {
            { 50, new List<string> { "B", "E", "SZ", "SL", "VMZ", "VZIG", "VMA", "VZA"} },
            { 100, new List<string> { "VMZ", "VMA", "BSZ", "BSZ2", "BZ3", "BZ2R", "BZIG" }},
            { 150, new List<string> { "B" }}
        };

        /// <summary>
        /// The public three-level catalogue. Each AnkerListe takes a number, a second number and
        /// its AnkerType entries. Each AnkerType takes a label, a number counting up from 1, a
        /// third value and its TypListe entries. The first number alone is not unique, since 1
        /// appears with 50 and with 150, so a lookup needs both numbers. This file's lists named
        /// here are declared above, and static initializers of one part run in textual order, so a
        /// field moved below this one would still be null when read. Lists 16 to 23 pass an empty
        /// steel collection.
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
    }
}
