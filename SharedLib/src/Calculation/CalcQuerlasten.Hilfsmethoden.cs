/*
 * Helper routines: a point-in-polygon test built from per-edge ray-crossing signs, an in-place
 * merge of Duebel lists, and a writer that saves intermediate text to a file when the main view
 * model requests it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.SharedViews.CustomMessageBox;
using SharedLib.ViewModels;

namespace SharedLib.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        /// <summary>
        /// These static initializers read sharedMainWindow.mainViewModel once, when the class is
        /// first used.
        /// </summary>
        private static MainViewModel mvm = sharedMainWindow.mainViewModel;
        private static InputViewModel ivm = sharedMainWindow.mainViewModel.InputViewModel;

        public static bool ContainsPoint2D(Point2D Point2D, List<Point2D> points)
        {
            // Starts at -1, and each edge multiplies it by -1 (crossing), 0 (point on edge) or 1.
            // An odd crossing count gives +1 and a boundary hit gives 0, so both return true.
            // Example: square (0,0),(2,0),(2,2),(0,2) with point (1,1) gives 1, -1, 1, 1 per edge,
            // so the product is 1 and the result is true.
            double vorzeichenVorher = -1;
            List<Point2D> A = new List<Point2D>();
            A.AddRange(points);
            // Repeats the first vertex so the closing edge is tested too; an empty list throws
            // here.
            A.Add(points[0]);

            for (int i = 0; i < A.Count - 1; i++)
            {
                vorzeichenVorher *= CalcQuerlasten.ContainsPoint2DInternal(Point2D, A[i], A[i + 1]);
            }

            if (vorzeichenVorher >= 0)
            {
                return true;
            }

            return false;
        }

        private static int ContainsPoint2DInternal(Point2D A, Point2D B, Point2D C)
        {

            // A point on a horizontal edge's line is either on the edge (0) or never crossed by a
            // horizontal ray (1).
            if (A.Y.Equals(B.Y))
            {
                if (A.Y.Equals(C.Y))
                {
                    if ((B.X <= A.X && A.X <= C.X) || (C.X <= A.X && A.X <= B.X))
                    {
                        //punkt liegt auf dem rand
                        return 0;
                    }
                    else
                    {
                        //horizontal
                        return 1;
                    }
                }
            }

            // Orders the edge so B is the lower endpoint.
            if (B.Y > C.Y)
            {
                Point2D temp = B;
                B = C;
                C = temp;
            }

            if (A.Y.Equals(B.Y))
            {
                if (A.X.Equals(B.X))
                {
                    return 0;
                }
            }

            // The half-open range (B.Y, C.Y] counts a vertex shared by two edges only once.
            if (A.Y <= B.Y || A.Y > C.Y)
            {
                return 1;
            }

            // This is the cross product of B-A and C-A. A positive value means A lies left of the
            // upward edge, so a ray toward +X crosses it. Zero means A lies on the edge.
            double anstieg = (B.X - A.X) * (C.Y - A.Y) - (B.Y - A.Y) * (C.X - A.X);

            if (anstieg > 0)
            {
                return -1;
            }
            if (anstieg < 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Merges in place using Equals. If the first list is null or empty, the second list's own
        /// reference is returned, so later changes to the result also change that list.
        /// </summary>
        private static List<Duebel> myUnion(List<Duebel> ausgangsListe,  List<Duebel> vergleich)
		{
            if (ausgangsListe == null || ausgangsListe.Count() == 0)
            {
                ausgangsListe = vergleich;
                return ausgangsListe;
            }
            for (int j = 0; j < vergleich.Count(); j++)
            {
                if (!ausgangsListe.Contains(vergleich[j]))
                {
                    ausgangsListe.Add(vergleich[j]);
                }
            }
            return ausgangsListe;
		}

        private static void saveDetails(string text, string datei)
        {
            // Writes nothing unless ZwischenwerteChecked is set. A missing path, or a folder that
            // cannot be created, shows an error box and aborts.
            if (sharedMainWindow.mainViewModel.ZwischenwerteChecked)
            {
                string DateiName = "";
                if (mvm.ValidationDateiPfad != "")
                {
                    if (!System.IO.Directory.Exists(mvm.ValidationDateiPfad))
                    {
                        try
                        {
                            System.IO.Directory.CreateDirectory(mvm.ValidationDateiPfad);
                        }
                        catch (Exception)
                        {
                            string Nachricht = $"Der Dateipfad existiert nicht und konnte auch nicht angelegt werden.";
                            string Überschrift = $"Fehler";
                            var Result = CustomMessageBox.Show(Nachricht, Überschrift, MessageBoxButton.OK, MessageBoxImage.Stop);
                            return;
                        }
                    }
                }
                else
                {
                    string Nachricht = $"Dateipfad angeben";
                    string Überschrift = $"Fehler";
                    var Result = CustomMessageBox.Show(Nachricht, Überschrift, MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }

                if (mvm.ValidationDateiName != "")
                {
                    DateiName = mvm.ValidationDateiName;
                    if (DateiName.Contains("\n"))
                    {
                        DateiName = DateiName.Replace("\n", "");
                    }
                    if (DateiName.Contains(".xlsx"))
                    {
                        DateiName = DateiName.Replace(".xlsx", "");
                    }
                }
                // Newlines and ".xlsx" are removed from the configured name, then the datei suffix
                // is appended. With no configured name, datei alone is the file name.
                DateiName = DateiName + datei;

                System.IO.StreamWriter Datei;
                // CreateText overwrites any existing file of that name.
                Datei = System.IO.File.CreateText(sharedMainWindow.mainViewModel.ValidationDateiPfad + @"\" + DateiName);
                Datei.WriteLine(text);
                Datei.Close();
            }
        }
    }
}
