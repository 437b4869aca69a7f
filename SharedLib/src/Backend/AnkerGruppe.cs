/*
 * Holds one group's id, a picture string, a direction value with its count, counts along x and y,
 * a list of Loch holes, two integer index lists and four minimum distances. A group is built empty
 * with defaults, from given values, or as a deep copy of another group. All state lives in private
 * fields behind plain get/set properties that do no checks, so any caller can replace a list or
 * set any value, including null.
 */
using SharedLib.Statics;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace SharedLib.Backend
{
    /// <summary>
    /// Anchor group layout: counts, hole list and minimum distances on each side of both axes.
    /// </summary>
    public class AnkerGruppe
    {

        private int id;
        private string picture;
        private int direction;
        private int dirAnz;
        private int anzSx;
        private int anzSy;
        /// <summary>
        /// Starts empty in the default constructor, but can be null after the value constructor or
        /// after copying a group whose list is null.
        /// </summary>
        private List<Loch> loecher;
        private List<int> posLL;
        private List<int> posRL;
        private double minLxNeg;
        private double minLxPos;
        private double minLyNeg;
        private double minLyPos;

        public AnkerGruppe()
        {
            // Defaults are id -1, direction 1, all counts and distances 0, and the three lists
            // empty rather than null, so callers can add to them at once.
            this.id = -1;
            this.picture = null;
            this.direction = 1;
            this.dirAnz = 0;
            this.anzSx = 0;
            this.anzSy = 0;
            this.loecher = new List<Loch>();
            this.posLL = new List<int>();
            this.posRL = new List<int>();
            this.minLxNeg = 0;
            this.minLxPos = 0;
            this.minLyNeg = 0;
            this.minLyPos = 0;
        }

        /// <summary>
        /// The minimum distances are not set here and stay 0. The lists are stored by reference,
        /// not copied.
        /// </summary>
        public AnkerGruppe(int id, string picture, int direction, int dirAnz, int anzSx, int anzSy, List<int> posLL, List<int> posRL, List<Loch> loecher)
        {
            this.id = id;
            this.picture = picture;
            this.direction = direction;
            this.dirAnz = dirAnz;
            this.anzSx = anzSx;
            this.anzSy = anzSy;
            // A null argument is kept as null here, unlike the default constructor, which always
            // creates empty lists.
            this.loecher = loecher;
            this.posLL = posLL;
            this.posRL = posRL;
        }

        public int ID { get => id; set => id = value; }
        public string Picture { get => picture; set => picture = value; }
        public int Direction { get => direction; set => direction = value; }
        public int DirAnz { get => dirAnz; set => dirAnz = value; }
        public int AnzSx { get => anzSx; set => anzSx = value; }
        public int AnzSy { get => anzSy; set => anzSy = value; }
        public List<int> PosLL { get => posLL; set => posLL = value; }
        /// <summary>
        /// PosLoecher is backed by the posRL field.
        /// </summary>
        public List<int> PosLoecher { get => posRL; set => posRL = value; }
        public List<Loch> Loecher { get => loecher; set => loecher = value; }
        public double MinLxNeg { get => minLxNeg; set => minLxNeg = value; }
        public double MinLxPos { get => minLxPos; set => minLxPos = value; }
        public double MinLyNeg { get => minLyNeg; set => minLyNeg = value; }
        public double MinLyPos { get => minLyPos; set => minLyPos = value; }

        int[,] Position;
        /// <summary>
        /// Copy constructor: holes are copied one by one through the Loch constructor and the index
        /// lists are rebuilt, so changes to the copy do not reach the source. Null lists stay null.
        /// </summary>
        public AnkerGruppe(AnkerGruppe copy)
        {
            this.Position = new int[2, 2];
            // Reading from copy throws a NullReferenceException when copy is null, before any
            // field is set.
            this.id = copy.ID;
            this.picture = copy.Picture;
            this.direction = copy.Direction;
            this.dirAnz = copy.DirAnz;
            // Counts and distances are value types, so assigning them copies them fully; the
            // picture string is immutable, so sharing its reference cannot let one group change
            // the other's picture.
            this.anzSx = copy.anzSx;
            this.anzSy = copy.anzSy;
            // Lists start null and are replaced only when the source list exists, so an empty
            // source list still yields a new empty list while a null one yields null.
            this.loecher = null;
            this.posLL = null;
            this.posRL = null;
            this.minLxNeg = copy.minLxNeg;
            this.minLxPos = copy.minLxPos;
            this.minLyNeg = copy.minLyNeg;
            this.minLyPos = copy.minLyPos;

            if (copy.Loecher != null)
            {
                this.loecher = new List<Loch>();
                foreach (Loch l in copy.Loecher)
                {
                    this.loecher.Add(new Loch(l));
                }
            }
            if (copy.posLL != null)
            {
                this.posLL = new List<int>();
                foreach (int i in copy.posLL)
                {
                    // Adding each int in turn keeps the original order and length, e.g. source [3,
                    // 5] gives a separate list [3, 5].
                    this.posLL.Add(i);
                }
            }
            if (copy.posRL != null)
            {
                this.posRL = new List<int>();
                foreach (int i in copy.posRL)
                {
                    this.posRL.Add(i);
                }
            }
        }
    }

}
