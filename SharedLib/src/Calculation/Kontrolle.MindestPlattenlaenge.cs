/*
 * Checks the user's anchor-plate edge distances and plate dimensions against minimums derived from
 * the dowel layout in mvm.DuebelListe, the hole diameter and the slotted-hole length. It marks
 * each input field that is too small by adding its name to ListeRotMarkierteTextfelder and writes
 * the minimums into the tooltip properties of mvm. setMindestPlattenlaenge works with the
 * outermost dowel rows and columns and the selected Ankeranordnung. setMindestPlattenlaenge_40000
 * checks every dowel against slanted edges using 30° and 60° factors and the plate corner points.
 * Both methods need a non-empty DuebelListe, because First and Last throw on an empty sequence.
 */
using Newtonsoft.Json;
using MessageBox = System.Windows.MessageBox;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;
using System;
using System.Linq;
using SharedLib.Calculation;
using System.Windows.Forms;
using Application = System.Windows.Application;

namespace SharedLib.Calculation
{
    abstract public partial class Kontrolle
    {
        /// <summary>
        /// Each margin starts at 1.2 × DurchmesserRundloch. Only the outermost column or row on
        /// each side can change it, and only when a hole's Breite or Hoehe is exactly 2.5.
        /// </summary>
        static void setMindestPlattenlaenge()
        {
            var xKoordinaten = mvm.DuebelListe.GroupBy(g => g.MyPosition.X).OrderBy(og => og.Key);
            var zKoordinaten = mvm.DuebelListe.GroupBy(g => g.MyPosition.Z).OrderBy(og => og.Key);

            double XnegRand = 1.2 * mvm.DurchmesserRundloch, XposRand = 1.2 * mvm.DurchmesserRundloch;
            double ZnegRand = 1.2 * mvm.DurchmesserRundloch, ZposRand = 1.2 * mvm.DurchmesserRundloch;

            // The first group holds all dowels with the smallest X. The Breite branch assigns its
            // value outright, while the Hoehe branch can only raise the current margin.
            foreach (var t in xKoordinaten.First())
            {
                if (t.Loch.LangLoch.Breite.Equals(2.5))
                {
                    XnegRand = mvm.DurchmesserRundloch + .5 * mvm.LaengeLangloch;
                }
                else if (t.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    XnegRand = Math.Max(XnegRand, 1.5 * mvm.DurchmesserRundloch);
                }
            }

            foreach (var t in xKoordinaten.Last())
            {
                if (t.Loch.LangLoch.Breite.Equals(2.5))
                {
                    XposRand = mvm.DurchmesserRundloch + .5 * mvm.LaengeLangloch;
                }
                else if (t.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    XposRand = Math.Max(XposRand, 1.5 * mvm.DurchmesserRundloch);
                }
            }


            ZnegRand = 1.2 * mvm.DurchmesserRundloch;
            ZposRand = 1.2 * mvm.DurchmesserRundloch;
            // For Z the roles of Hoehe and Breite are swapped: an exact 2.5 in Hoehe sets the full
            // slotted-hole margin.
            foreach (var t in zKoordinaten.First())
            {
                if (t.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    ZnegRand = mvm.DurchmesserRundloch + .5 * mvm.LaengeLangloch;
                }
                else if (t.Loch.LangLoch.Breite.Equals(2.5))
                {
                    ZnegRand = Math.Max(ZnegRand, 1.5 * mvm.DurchmesserRundloch);
                }
            }

            foreach (var t in zKoordinaten.Last())
            {
                if (t.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    ZposRand = mvm.DurchmesserRundloch + .5 * mvm.LaengeLangloch;
                }
                else if (t.Loch.LangLoch.Breite.Equals(2.5))
                {
                    ZposRand = Math.Max(ZposRand, 1.5 * mvm.DurchmesserRundloch);
                }
            }


            // Only the input is rounded to three decimals before the comparison; the computed
            // margin is not.
            if (Math.Round(ivm.Rand_lxNegText, 3) < XnegRand)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxNegText");
            }
            if (Math.Round(ivm.Rand_lxPosText, 3) < XposRand)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxPosText");
            }
            // The Y fields are paired crosswise: Rand_lyNegText is checked against ZposRand and
            // Rand_lyPosText against ZnegRand. The tooltips below use the same pairing.
            if (Math.Round(ivm.Rand_lyNegText, 3) < ZposRand)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyNegText");
            }
            if (Math.Round(ivm.Rand_lyPosText, 3) < ZnegRand)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyPosText");
            }

            // Element 0 stands for its whole group, since all members share the key. With dowel
            // columns at X = -100 and X = 100, xAbstand is 200.
            var xAbstand = xKoordinaten.Last().ElementAt(0).MyPosition.X - xKoordinaten.First().ElementAt(0).MyPosition.X;
            var zAbstand = zKoordinaten.Last().ElementAt(0).MyPosition.Z - zKoordinaten.First().ElementAt(0).MyPosition.Z;

            // This default length applies when SelectedAnkeranordnung is neither 0 nor 1.
            var mindxLaenge = (XnegRand + xAbstand + XposRand);
            var mindyLaenge = (ZnegRand + zAbstand + ZposRand);

            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 0)
            {
                // This is the symmetric case: the larger margin is used on both sides. With
                // margins 12 and 20 and a span of 200, the length is 240 instead of 232.
                mindxLaenge = 2 * Math.Max(XnegRand, XposRand) + xAbstand;
                mindyLaenge = 2 * Math.Max(ZnegRand, ZposRand) + zAbstand;
            }
            else if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 1)
            {
                // For each hole, Achsabstaende_sx is summed from index 0 up to and including its
                // AchsX. The loop bounds are inclusive, so every AchsX must be a valid index into
                // the list.
                double xAbstandSumme = 0;
                double zAbstandSumme = 0;
                for (var i = 0; i < sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count(); i++)
                {
                    var dxLocalSumme = 0.0;
                    for (var j = 0; j <= sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].AchsX; j++)
                    {
                        dxLocalSumme += sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sx[j];
                    }
                    xAbstandSumme += dxLocalSumme;

                    var dzLocalSumme = 0.0;
                    for (var j = 0; j <= sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher[i].AchsY; j++)
                    {
                        dzLocalSumme += sharedMainWindow.mainViewModel.InputViewModel.Achsabstaende_sy[j];
                    }
                    zAbstandSumme += dzLocalSumme;
                }

                // The result is the mean cumulative axis position minus half of SummeAchsX.
                // Example: Achsabstaende_sx = [50, 100] with holes at AchsX 0 and 1 gives sums 50
                // and 150, a mean of 100, and with SummeAchsX 150 an offset of 25. With no holes
                // the division yields NaN.
                var xAchsabstandPlatte = (xAbstandSumme / sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count()) -
                                        ((sharedMainWindow.mainViewModel.SummeAchsX) / 2.0);
                var zAchsabstandPlatte = (zAbstandSumme / sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerGruppe.Loecher.Count()) -
                                        ((sharedMainWindow.mainViewModel.SummeAchsY) / 2.0);

                // A positive offset widens the plate around the negative margin, so (XnegRand +
                // 25) × 2 + span in the example above. Zero or a negative offset uses XposRand
                // minus the offset.
                if (xAchsabstandPlatte > 0)
                {
                    mindxLaenge = ((XnegRand + xAchsabstandPlatte) * 2) + xAbstand;
                }
                else
                {
                    mindxLaenge = ((XposRand - xAchsabstandPlatte) * 2) + xAbstand;
                }

                if (zAchsabstandPlatte > 0)
                {
                    mindyLaenge = ((ZnegRand + zAchsabstandPlatte) * 2) + zAbstand;
                }
                else
                {
                    mindyLaenge = ((ZposRand - zAchsabstandPlatte) * 2) + zAbstand;
                }
            }

            // Each tooltip is a key::value string inside [txt] tags, with the margin formatted to
            // one decimal place.
            mvm.Rand_lxNegTextTT = $"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::{XnegRand:0.0}[/txt]";
            mvm.Rand_lxPosTextTT = $"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::{XposRand:0.0}[/txt]";
            mvm.Rand_lyPosTextTT = $"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::{ZnegRand:0.0}[/txt]";
            mvm.Rand_lyNegTextTT = $"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::{ZposRand:0.0}[/txt]";

            // Both sides are rounded to three decimals, so floating-point noise alone cannot mark
            // the field.
            if (Math.Round(ivm.DimxText, 3) < Math.Round(mindxLaenge, 3))
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimxText");
            }
            if (Math.Round(ivm.DimyText, 3) < Math.Round(mindyLaenge, 3))
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimyText");
            }

            // For plate Id 60000 only one length is shown: the larger of the two. The Y tooltip is
            // left empty.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id is 60000)
            {
                mvm.DimxTextTT = $"[txt]Mindestlaenge_der_Ankerplatte_ph_mm::{Math.Max(mindxLaenge, mindyLaenge):0.0}[/txt]";
                mvm.DimyTextTT = "";
            }
            else
            {
                mvm.DimxTextTT = $"[txt]Mindestlaenge_der_Ankerplatte_ph_mm::{mindxLaenge:0.0}[/txt]";
                mvm.DimyTextTT = $"[txt]Mindestlaenge_der_Ankerplatte_ph_mm::{mindyLaenge:0.0}[/txt]";
            }
        }

        /// <summary>
        /// Unlike the method above, this one checks every dowel, not just the outermost ones. Each
        /// margin is the largest requirement found, reduced by that dowel's distance from the
        /// outermost dowel on that side.
        /// </summary>
        static void setMindestPlattenlaenge_40000()
        {
            var xKoordinaten = mvm.DuebelListe.GroupBy(g => g.MyPosition.X).OrderBy(og => og.Key);
            var zKoordinaten = mvm.DuebelListe.GroupBy(g => g.MyPosition.Z).OrderBy(og => og.Key);

            // The plate corner points are sorted by Y. First() is the lowest corner, and dowel Z
            // values are measured from it.
            var listPunkteZ = ivm.SelectedAnkerPlatte.PlattenEckpunkte.OrderBy(og => og.Y);

            // The starting margins are rounded to one decimal, so the Math.Max calls below compare
            // values of the same precision.
            double XnegRand = Math.Round(1.2 * mvm.DurchmesserRundloch, 1), XposRand = Math.Round(1.2 * mvm.DurchmesserRundloch, 1);
            double ZnegRand = Math.Round(1.2 * mvm.DurchmesserRundloch, 1), ZposRand = Math.Round(1.2 * mvm.DurchmesserRundloch, 1);

            foreach (var duebel in mvm.DuebelListe)
            {
                double xtemp = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                if (!duebel.Loch.LangLoch.Rund)
                {
                    xtemp = Math.Max(xtemp, 1.5 * mvm.DurchmesserRundloch);
                }
                // The base distance is divided by cos 30°, and the dowel's height above the lowest
                // corner times tan 30° is added, so higher dowels need a larger X margin.
                var xtemp2 = xtemp / Math.Cos(30 * degToRadFactor);
                var xtemp3 = (duebel.MyPosition.Z - listPunkteZ.First().Y) * Math.Tan(30 * degToRadFactor);

                if (duebel.Loch.LangLoch.Breite.Equals(2.5))
                {
                    xtemp = (mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5 + xtemp2 + xtemp3;
                }
                else
                {
                    xtemp = xtemp2 + xtemp3;
                }

                var xKorrektur = xKoordinaten.First().ElementAt(0).MyPosition.X;
                // A dowel lying inward by dXPlatteAbgleich needs that much less margin. Example: a
                // requirement of 25.4 for a dowel 20 beyond the leftmost column gives 5.4, which
                // cannot lower XnegRand below its starting value.
                var dXPlatteAbgleich = duebel.MyPosition.X - xKorrektur;
                XnegRand = Math.Max(XnegRand, Math.Round(xtemp - dXPlatteAbgleich,1));

                var xKorrektur2 = xKoordinaten.Last().ElementAt(0).MyPosition.X;
                var dXPlatteAbgleich2 = xKorrektur2 - duebel.MyPosition.X;
                XposRand = Math.Max(XposRand, Math.Round(xtemp - dXPlatteAbgleich2, 1));
            }

            double zNegGesamt = 0;
            double zPosGesamt = 0;

            // The negative-Z margin uses the same Hoehe/Breite rule as the first method, but
            // applied to every dowel.
            foreach (var duebel in mvm.DuebelListe)
            {
                double xtemp = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);

                if (duebel.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    xtemp = Math.Round(mvm.DurchmesserRundloch + .5 * mvm.LaengeLangloch, 3);
                }
                else if (duebel.Loch.LangLoch.Breite.Equals(2.5))
                {
                    xtemp = Math.Round(Math.Max(xtemp, 1.5 * mvm.DurchmesserRundloch), 3);
                }

                var zKorrektur = Math.Round(zKoordinaten.First().ElementAt(0).MyPosition.Z, 3);
                var dZPlatteAbgleich = Math.Round(duebel.MyPosition.Z - zKorrektur, 3);

                // Example: diameter 10 and a round hole at the lowest Z of -30 give xtemp 12 and
                // distance 0, so ZnegRand = 12.
                ZnegRand = Math.Round(Math.Max(ZnegRand, Math.Round(xtemp - dZPlatteAbgleich, 1)), 3);
                // This is overwritten on every pass. ZnegRand only grows, so the final value uses
                // the largest margin; in the example it is |-30| + 12 = 42.
                zNegGesamt = Math.Round((Math.Abs(zKorrektur) + ZnegRand), 3);
            }

            foreach (var duebel in mvm.DuebelListe)
            {
                double xtemp = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);

                if (!duebel.Loch.LangLoch.Rund)
                {
                    xtemp = Math.Round(Math.Max(xtemp, 1.5 * mvm.DurchmesserRundloch), 3);
                }
                // The dowel's distance from X = 0 times tan 60° is added to the positive-Z
                // requirement. For a Breite of 2.5 the half slot overhang is added to that
                // distance first.
                var xKorrektur = Math.Round(Math.Abs(duebel.MyPosition.X) * Math.Tan(60 * degToRadFactor), 3);

                if (duebel.Loch.LangLoch.Breite.Equals(2.5))
                {
                    xKorrektur = Math.Round((((mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5 + Math.Abs(duebel.MyPosition.X)) * Math.Tan(60 * degToRadFactor)), 3);
                }

                // The base distance is divided by sin 30°, which doubles it before the X term is
                // added.
                xtemp = Math.Round(Math.Round(xtemp / Math.Sin(30 * degToRadFactor), 3) + xKorrektur, 3);

                if (duebel.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    xtemp = Math.Round((mvm.LaengeLangloch - mvm.DurchmesserRundloch) * 0.5 + xtemp, 3);
                }

                var zKorrektur = Math.Round(zKoordinaten.Last().ElementAt(0).MyPosition.Z, 3);
                var zKorrektur2 = Math.Round(zKorrektur - duebel.MyPosition.Z, 3);

                // The requirement is reduced by the dowel's distance below the highest Z row, then
                // rounded to one decimal before taking the maximum.
                ZposRand = Math.Round(Math.Max(ZposRand, Math.Round(xtemp - zKorrektur2, 1)), 3);
                zPosGesamt = Math.Round(ZposRand + Math.Abs(zKorrektur), 3);
            }


            // Here neither side is rounded before the comparison. The Y fields keep the same
            // crosswise pairing as in setMindestPlattenlaenge.
            if (ivm.Rand_lxNegText < XnegRand)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxNegText");
            }
            if (ivm.Rand_lxPosText < XposRand)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxPosText");
            }
            if (ivm.Rand_lyPosText < ZnegRand)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyPosText");
            }
            if (ivm.Rand_lyNegText < ZposRand)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyNegText");
            }

            var xAbstand = Math.Round(xKoordinaten.Last().ElementAt(0).MyPosition.X - xKoordinaten.First().ElementAt(0).MyPosition.X, 3);

            // Example: zNegGesamt 42 gives 126, and zPosGesamt 70 gives 105. The larger, 126,
            // becomes the minimum Y length.
            double mindyLaenge2 = Math.Round(Math.Max(zNegGesamt * 3, zPosGesamt / 2 * 3), 3);
            // The factor 2/√3 is the side-to-height ratio of an equilateral triangle. In the
            // example, 126 × 2/√3 ≈ 145.49 is passed to roundUp with step 0.2.
            double mindxLaenge2 = roundUp(mindyLaenge2 * 2 / Math.Sqrt(3), 0.2);

            // For Ankeranordnung 2 the X length comes from the margins and the dowel span, and the
            // Y length is derived from X with the inverse factor √3/2.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 2)
            {
                mindxLaenge2 = Math.Round(XnegRand + xAbstand + XposRand, 3);
                mindyLaenge2 = roundUp(mindxLaenge2 / 2 * Math.Sqrt(3), 0.2);
            }

            mvm.Rand_lxNegTextTT = $"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::{XnegRand:0.0}[/txt]";
            mvm.Rand_lxPosTextTT = $"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::{XposRand:0.0}[/txt]";
            mvm.Rand_lyPosTextTT = $"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::{ZnegRand:0.0}[/txt]";
            mvm.Rand_lyNegTextTT = $"[txt]Mindestabstand_zwischen_Duebelachse_Anbauteilrand::{ZposRand:0.0}[/txt]";

            if (Math.Round(ivm.DimxText, 3) < Math.Round(mindxLaenge2, 3))
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimxText");
            }
            if (Math.Round(ivm.DimyText, 3) < Math.Round(mindyLaenge2, 3))
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimyText");
            }

            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id is 60000)
            {
                mvm.DimxTextTT = $"[txt]Mindestlaenge_der_Ankerplatte_ph_mm::{Math.Max(mindxLaenge2, mindyLaenge2):0.0}[/txt]";
                mvm.DimyTextTT = "";
            }
            else
            {
                // This second check compares the unrounded input with the length rounded to four
                // decimals. It can add DimxText again after the check above.
                if (ivm.DimxText < Math.Round(mindxLaenge2, 4))
                {
                    sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimxText");
                }

                mvm.DimxTextTT = $"[txt]Mindestlaenge_der_Ankerplatte_ph_mm::{mindxLaenge2:0.0}[/txt]";
                mvm.DimyTextTT = $"[txt]Mindestlaenge_der_Ankerplatte_ph_mm::{mindyLaenge2:0.0}[/txt]";
            }
        }
    }
}
