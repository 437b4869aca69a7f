/*
 * Computes, for one edge of the base plate and one plane of anchors, the shear resultants that the
 * edge sees, together with their angles and lever arms, and writes a text report of each step.
 * getQuerlastEbene calls getQuerlastFall twice: once for the shear load case and once for the
 * torsion case "M" over the whole anchor list of mvm. It then combines both per anchor with the
 * factor kT and sums the parts of each sign about the plane's centroid. From these sums it forms
 * up to two resultants for the edge. getQuerlastFall feeds anchor positions, slot flags and loads
 * into Quer.Shear and returns the per-anchor results indexed by anchor Id. getExzentrizitaet
 * derives eccentricities and reduction factors for a group, and printGeometry rounds the points of
 * a PathGeometry. All of them read shared static state through ivm, mvm and sharedMainWindow.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Newtonsoft.Json;
using SharedLib.Models;
using SharedLib.ViewModels;
namespace SharedLib.Calculation
{
    public abstract partial class CalcQuerlasten
    {
        /// <summary>
        /// Returns five arrays: [mz1, mz2], [winkel1, winkel2], [ey1, ey2], [sumQskr1, sumQpar1,
        /// moment1] and [sumQskr2, sumQpar2, moment2]. The second resultant stays zero unless the
        /// mixed-sign branch below runs. ebene is used only in the report file name. lf selects the
        /// directional sub-case only when the selected Einwirkung has Id 3.
        /// </summary>
        private static List<double[]> getQuerlastEbene(string rand, List<Duebel> gruppeEbene, List<Duebel> lastverteilung,
            int lf, int ebene, double kT)
        {
            // Slot 0 of each array belongs to the first resultant and slot 1 to the second.
            double[] mz = new double[2];
            double[] winkel = new double[2];
            double[] ey = new double[2];
            var abstandX = new List<double>();
            var kraftZ = new List<double>();
            var diffPosX = new List<double>();
            var diffPosZ = new List<double>();
            var countDB = 0;
            double XSumm = 0;
            double ZSumm = 0;
            var lv = new List<double[]>();
            var m = new List<double[]>();
            // With Einwirkung Id 3, lf must be 0 to 3; any other value leaves lv empty, and lv[b]
            // below then throws. All other Einwirkungen use the single case "V", which
            // getQuerlastFall handles in its default branch.
            if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3)
                switch (lf)
                {
                    case 0:
                        lv = getQuerlastFall(rand, lastverteilung, "Vplus1");
                        break;
                    case 1:
                        lv = getQuerlastFall(rand, lastverteilung, "Vminus1");
                        break;
                    case 2:
                        lv = getQuerlastFall(rand, lastverteilung, "Vplus2");
                        break;
                    case 3:
                        lv = getQuerlastFall(rand, lastverteilung, "Vminus2");
                        break;
                }
            else
                lv = getQuerlastFall(rand, lastverteilung, "V");

            // The torsion case is solved over all anchors in mvm rather than over lastverteilung.
            // Both result lists are indexed by anchor Id, which is why the loop below reads lv[b]
            // and m[b] and not lv[i].
            m = getQuerlastFall(rand, mvm.DuebelListe.ToList(), "M");
            // For each anchor of the plane, the combined force is the shear-case force plus kT
            // times the torsion-case force. For example, lv[b] = (2.0, -1.0), m[b] = (0.5, 0.4)
            // and kT = 2 give abstandX 3.0 and kraftZ -0.2. abstandX and kraftZ are filled in
            // plane order, so index i below matches gruppeEbene[i].
            for (var i = 0; i < gruppeEbene.Count(); i++)
            {
                var b = gruppeEbene[i].Id;
                abstandX.Add(lv[b][0] + m[b][0] * kT);
                kraftZ.Add(lv[b][1] + m[b][1] * kT);
                countDB++;
                XSumm += gruppeEbene[i].MyPosition.X;
                ZSumm += gruppeEbene[i].MyPosition.Z;
            }
            // The centroid is the plain mean of the anchor positions. An empty gruppeEbene gives
            // 0/0, so the centre and every later lever arm become NaN.
            var center_x = XSumm / countDB;
            var center_z = ZSumm / countDB;
            // These offsets from the centroid serve as lever arms: X forces act on the Z offset,
            // and Z forces act on the X offset.
            for (int i = 0; i < gruppeEbene.Count(); i++)
            {
                diffPosX.Add(gruppeEbene[i].MyPosition.X - center_x);
                diffPosZ.Add(gruppeEbene[i].MyPosition.Z - center_z);
            }
            double sumQxPosEbene = 0;
            double sumQyPosEbene = 0;
            double sumMxPosEbene = 0;
            double sumMyPosEbene = 0;
            double sumQxNegEbene = 0;
            double sumQyNegEbene = 0;
            double sumMxNegEbene = 0;
            double sumMyNegEbene = 0;
            double myUzEbeneNeg = 0;
            double MyUzEbeneNeg = 0;
            double mxUzEbenePos = 0;
            double mxUzEbeneNeg = 0;
            // Each component is split by sign into a force sum and a moment sum about the
            // centroid. The Uz sums add half the force magnitude times the offset along the other
            // axis. That product is negated unless rand is "oben" (for X forces) or "rechts" (for
            // Z forces). For example, abstandX = 3 at diffPosX = 40 with rand "oben" adds 3 × 0.5
            // × 40 = 60 to MyUzEbeneNeg.
            for (var i = 0; i < gruppeEbene.Count(); i++)
            {
                sumQxPosEbene += abstandX[i] > 0 ? abstandX[i] : 0;
                sumMxPosEbene += abstandX[i] > 0 ? abstandX[i] * diffPosZ[i] : 0;
                if (rand == "oben")
                    MyUzEbeneNeg += Math.Abs(abstandX[i] > 0 ? abstandX[i] : 0) * 0.5 * diffPosX[i];
                else
                    MyUzEbeneNeg += Math.Abs(abstandX[i] > 0 ? abstandX[i] : 0) * 0.5 * diffPosX[i] * -1;
                sumQxNegEbene += abstandX[i] < 0 ? abstandX[i] : 0;
                sumMxNegEbene += abstandX[i] < 0 ? abstandX[i] * diffPosZ[i] : 0;
                if (rand == "oben")
                    mxUzEbeneNeg += Math.Abs(abstandX[i] < 0 ? abstandX[i] : 0) * 0.5 * diffPosX[i];
                else
                    mxUzEbeneNeg += Math.Abs(abstandX[i] < 0 ? abstandX[i] : 0) * 0.5 * diffPosX[i] * -1;
                sumQyPosEbene += kraftZ[i] > 0 ? kraftZ[i] : 0;
                sumMyPosEbene += kraftZ[i] > 0 ? kraftZ[i] * diffPosX[i] : 0;
                if (rand == "rechts")
                    mxUzEbenePos += Math.Abs(kraftZ[i] > 0 ? kraftZ[i] : 0) * 0.5 * diffPosZ[i];
                else
                    mxUzEbenePos += Math.Abs(kraftZ[i] > 0 ? kraftZ[i] : 0) * 0.5 * diffPosZ[i] * -1;
                sumQyNegEbene += kraftZ[i] < 0 ? kraftZ[i] : 0;
                sumMyNegEbene += kraftZ[i] < 0 ? kraftZ[i] * diffPosX[i] : 0;
                if (rand == "rechts")
                    myUzEbeneNeg += Math.Abs(kraftZ[i] < 0 ? kraftZ[i] : 0) * 0.5 * diffPosZ[i];
                else
                    myUzEbeneNeg += Math.Abs(kraftZ[i] < 0 ? kraftZ[i] : 0) * 0.5 * diffPosZ[i] * -1;
            }
            // These stay zero unless the along-edge component carries both signs, and a zero
            // second resultant then yields mz[1] = 0 and ey[1] = 0.
            double sumQskr1 = 0;
            double sumQpar1 = 0;
            double moment1 = 0;
            double sumQskr2 = 0;
            double sumQpar2 = 0;
            double moment2 = 0;
            // Each edge takes its across-edge sums from one side only: "rechts" uses the positive
            // X sums, "links" the negative X sums, "oben" the positive Z sums and "unten" the
            // negative Z sums. Any other rand leaves every result at zero.
            switch (rand)
            {
                case "rechts":
                    // When the along-edge forces have both signs, two resultants are formed. Each
                    // takes one sign as its parallel part and adds half the other sign's magnitude
                    // to the across-edge part. For example, sumQxPos 4, sumQyPos 2 and sumQyNeg -3
                    // give sumQskr1 = 4 + 1 = 5 with sumQpar1 = -3, and sumQskr2 = 4 + 1.5 = 5.5
                    // with sumQpar2 = 2.
                    if (sumQyPosEbene > 0 && sumQyNegEbene < 0)
                    {
                        sumQskr1 = sumQxPosEbene + sumQyPosEbene * 0.5;
                        sumQpar1 = sumQyNegEbene;
                        moment1 = sumMyNegEbene + (sumMxPosEbene + mxUzEbenePos);
                        sumQskr2 = sumQxPosEbene + Math.Abs(sumQyNegEbene) * 0.5;
                        sumQpar2 = sumQyPosEbene;
                        moment2 = sumMyPosEbene + (sumMxPosEbene + myUzEbeneNeg);
                    }
                    else if (sumQyPosEbene > 0)
                    {
                        sumQskr1 = sumQxPosEbene;
                        sumQpar1 = sumQyPosEbene;
                        moment1 = sumMxPosEbene + sumMyPosEbene;
                    }
                    else if (sumQyNegEbene < 0)
                    {
                        sumQskr1 = sumQxPosEbene;
                        sumQpar1 = sumQyNegEbene;
                        moment1 = sumMxPosEbene + sumMyNegEbene;
                    }
                    else
                    {
                        sumQskr1 = sumQxPosEbene;
                        sumQpar1 = 0;
                        moment1 = sumMxPosEbene;
                    }
                    break;
                case "links":
                    if (sumQyPosEbene > 0 && sumQyNegEbene < 0)
                    {
                        // On the left edge the across-edge sums are negative, so the half of the
                        // positive along-edge force is subtracted to keep the same sign. For
                        // example, sumQxNeg -4 and sumQyPos 2 give -5.
                        sumQskr1 = sumQxNegEbene + -1 * sumQyPosEbene * 0.5;
                        sumQpar1 = sumQyNegEbene;
                        moment1 = sumMyNegEbene + (sumMxNegEbene + mxUzEbenePos);
                        sumQskr2 = sumQxNegEbene + sumQyNegEbene * 0.5;
                        sumQpar2 = sumQyPosEbene;
                        moment2 = sumMyPosEbene + (sumMxNegEbene + myUzEbeneNeg);
                    }
                    else if (sumQyPosEbene > 0)
                    {
                        sumQskr1 = sumQxNegEbene;
                        sumQpar1 = sumQyPosEbene;
                        moment1 = sumMxNegEbene + sumMyPosEbene;
                    }
                    else if (sumQyNegEbene < 0)
                    {
                        sumQskr1 = sumQxNegEbene;
                        sumQpar1 = sumQyNegEbene;
                        moment1 = sumMxNegEbene + sumMyNegEbene;
                    }
                    else
                    {
                        sumQskr1 = sumQxNegEbene;
                        sumQpar1 = 0;
                        moment1 = sumMxNegEbene;
                    }
                    break;
                // The "oben" and "unten" cases mirror the right and left edges with the axes
                // swapped: the Z sums act across the edge and the X sums act along it.
                case "oben":
                    if (sumQxPosEbene > 0 && sumQxNegEbene < 0)
                    {
                        sumQskr1 = sumQyPosEbene + sumQxPosEbene * 0.5;
                        sumQpar1 = sumQxNegEbene;
                        moment1 = sumMxNegEbene + (sumMyPosEbene + MyUzEbeneNeg);
                        sumQskr2 = sumQyPosEbene + Math.Abs(sumQxNegEbene) * 0.5;
                        sumQpar2 = sumQxPosEbene;
                        moment2 = sumMxPosEbene + (sumMyPosEbene + mxUzEbeneNeg);
                    }
                    else if (sumQxPosEbene > 0)
                    {
                        sumQskr1 = sumQyPosEbene;
                        sumQpar1 = sumQxPosEbene;
                        moment1 = sumMyPosEbene + sumMxPosEbene;
                    }
                    else if (sumQxNegEbene < 0)
                    {
                        sumQskr1 = sumQyPosEbene;
                        sumQpar1 = sumQxNegEbene;
                        moment1 = sumMyPosEbene + sumMxNegEbene;
                    }
                    else
                    {
                        sumQskr1 = sumQyPosEbene;
                        sumQpar1 = 0;
                        moment1 = sumMyPosEbene;
                    }
                    break;
                case "unten":
                    if (sumQxPosEbene > 0 && sumQxNegEbene < 0)
                    {
                        sumQskr1 = sumQyNegEbene + -1 * sumQxPosEbene * 0.5;
                        sumQpar1 = sumQxNegEbene;
                        moment1 = sumMxNegEbene + (sumMyNegEbene + MyUzEbeneNeg);
                        sumQskr2 = sumQyNegEbene + sumQxNegEbene * 0.5;
                        sumQpar2 = sumQxPosEbene;
                        moment2 = sumMxPosEbene + (sumMyNegEbene + mxUzEbeneNeg);
                    }
                    else if (sumQxPosEbene > 0)
                    {
                        sumQskr1 = sumQyNegEbene;
                        sumQpar1 = sumQxPosEbene;
                        moment1 = sumMyNegEbene + sumMxPosEbene;
                    }
                    else if (sumQxNegEbene < 0)
                    {
                        sumQskr1 = sumQyNegEbene;
                        sumQpar1 = sumQxNegEbene;
                        moment1 = sumMyNegEbene + sumMxNegEbene;
                    }
                    else
                    {
                        sumQskr1 = sumQyNegEbene;
                        sumQpar1 = 0;
                        moment1 = sumMyNegEbene;
                    }
                    break;
            }
            // The magnitude is the Pythagorean sum. For example, (5, -3) gives sqrt(34) ≈ 5.831,
            // and winkel = |atan(-3/5)| ≈ 0.540 rad. A zero across-edge part with a nonzero
            // parallel part gives π/2, and both zero leave the angle at 0. The lever arm is
            // |moment / magnitude|, or 0 when the magnitude is 0.
            mz[0] = Math.Sqrt(Math.Pow(sumQskr1, 2) + Math.Pow(sumQpar1, 2));
            if (!sumQskr1.Equals(0))
                winkel[0] = Math.Abs(Math.Atan(sumQpar1 / sumQskr1));
            else if (!sumQpar1.Equals(0)) winkel[0] = Math.Abs(Math.PI / 2);
            if (!mz[0].Equals(0))
                ey[0] = Math.Abs(moment1 / mz[0]);
            else
                ey[0] = 0;
            mz[1] = Math.Sqrt(Math.Pow(sumQskr2, 2) + Math.Pow(sumQpar2, 2));
            if (!sumQskr2.Equals(0))
                winkel[1] = Math.Abs(Math.Atan(sumQpar2 / sumQskr2));
            else if (!sumQpar2.Equals(0)) winkel[1] = Math.Abs(Math.PI / 2);
            if (!mz[1].Equals(0))
                ey[1] = Math.Abs(moment2 / mz[1]);
            else
                ey[1] = 0;
            var v = new List<double[]>();
            v.Add(new double[] { mz[0], mz[1] });
            v.Add(new double[] { winkel[0], winkel[1] });
            v.Add(new double[] { ey[0], ey[1] });
            v.Add(new double[] { sumQskr1, sumQpar1, moment1 });
            v.Add(new double[] { sumQskr2, sumQpar2, moment2 });
            // listeRueck is the same list instance as v, and it is returned whether or not the
            // report below succeeds.
            var listeRueck = v;
            var vsd1 = mz[0];
            var vsd2 = mz[1];
            // Any exception while building or saving the report is printed to the console and does
            // not stop the calculation.
            try
            {
                var username = Environment.UserName;
                var userKurzel = username.Substring(0, 1);
                var userKurzel2 = username.Substring(2, 1);
                // The file name carries the combination name, the edge, lf + 1 and ebene + 1, so
                // each edge, sub-case and plane gets its own file.
                var dateiname = "_LF" + ivm.SelectedEinwirkungen.KombiName + "_Betonkantenbruch__Rand_" + rand +
                                "_DübelGruppe" + (lf + 1) + "_Eb" + (ebene + 1) + ".txt";
                var text = "";
                text += dateiname;
                text += "\n";
                text += "q_V:\n";
                text += "Lastangriffspunkt (x,y): (" + sharedMainWindow.mainViewModel.VerschiebungDlx + ", " + sharedMainWindow.mainViewModel.VerschiebungDly + ")\n";
                text += "Vxd: " + ivm.SelectedEinwirkungen.Vxd + "  kN";
                text += "Vyd: " + ivm.SelectedEinwirkungen.Vyd + "  kN";
                // getQuerlastFall passes mz = 0 for every case except "M", so the shear-case block
                // reports a zero torsion. Each anchor line shows the anchor number stored in slot
                // 2.
                text += "Mzd: " + "0" + " kNm\n";
                for (var i = 0; i < lv.Count(); i++)
                    text += "DubNr. " + lv[i][2] + " Vx: " + lv[i][0].ToString("0.00000") + "  Vy: " +
                            lv[i][1].ToString("0.00000") + "\n";
                text += "\n";
                // The torsion block lists the "M" results for every anchor in mvm, not only for
                // those in this plane.
                text += "q_M:\n";
                text += "Lastangriffspunkt (x,y): (" + sharedMainWindow.mainViewModel.VerschiebungDlx + ", " + sharedMainWindow.mainViewModel.VerschiebungDly + ")\n";
                text += "Vxd: " + "0" + "  kN";
                text += "Vyd: " + "0" + "  kN";
                text += "Mzd: " + ivm.SelectedEinwirkungen.MzdSP + "  kNm\n";
                for (var i = 0; i < m.Count(); i++)
                    text += "DubNr. " + m[i][2] + " Vx: " + m[i][0].ToString("0.00000") + "  Vy: " +
                            m[i][1].ToString("0.00000") + "\n";
                text += "\n";
                // SPy prints center_z, because the plane's second axis is the anchor's Z
                // coordinate.
                text += "SPx:       " + center_x.ToString("0.000") + "\n";
                text += "SPy:       " + center_z.ToString("0.000") + "\n";
                text += "qxPos:       " + sumQxPosEbene.ToString("0.00000") + "\n";
                text += "mxPos:       " + sumMxPosEbene.ToString("0.000") + "\n";
                text += "my_of_qxPos: " + MyUzEbeneNeg.ToString("0.000") + "\n";
                text += "qxNeg:       " + sumQxNegEbene.ToString("0.00000") + "\n";
                text += "mxNeg:       " + sumMxNegEbene.ToString("0.000") + "\n";
                text += "my_of_qxNeg: " + mxUzEbeneNeg.ToString("0.000") + "\n";
                text += "qyPos:       " + sumQyPosEbene.ToString("0.00000") + "\n";
                text += "myPos:       " + sumMyPosEbene.ToString("0.000") + "\n";
                text += "mx_of_qyPos: " + mxUzEbenePos.ToString("0.000") + "\n";
                text += "qyNeg:       " + sumQyNegEbene.ToString("0.00000") + "\n";
                text += "myNeg:       " + sumMyNegEbene.ToString("0.000") + "\n";
                text += "mx_of_qyNeg: " + myUzEbeneNeg.ToString("0.000") + "\n";
                text += "\n";
                text += "sumQskr1:    " + sumQskr1.ToString("0.00000") + "\n";
                text += "sumQpar1:    " + sumQpar1.ToString("0.00000") + "\n";
                text += "moment1:     " + moment1.ToString("0.000") + "\n";
                text += "sumQskr2:    " + sumQskr2.ToString("0.00000") + "\n";
                text += "sumQpar2:    " + sumQpar2.ToString("0.00000") + "\n";
                text += "moment2:     " + moment2.ToString("0.000") + "\n";
                text += "\n";
                text += "vsd1:        " + vsd1.ToString("0.000") + "\n";
                text += "vsd2:        " + vsd2.ToString("0.000") + "\n";
                // The angles are converted to degrees only for the report; the returned winkel
                // values stay in radians.
                text += "alphaV1:     " + (winkel[0] * 180 / Math.PI).ToString("0.000") + "\n";
                text += "alphaV2:     " + (winkel[1] * 180 / Math.PI).ToString("0.000") + "\n";
                text += "ev1:         " + ey[0].ToString("0.000") + "\n";
                text += "ev2:         " + ey[1].ToString("0.000") + "\n";
                saveDetails(text, dateiname);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }
            return listeRueck;
        }

        /// <summary>
        /// Returns one array per anchor at position Id, holding [Vx, Vy, DuebelNummer]. Every Id
        /// must therefore lie between 0 and gruppeGesamt.Count - 1. The rand argument matters only
        /// for the four "Vplus"/"Vminus" cases.
        /// </summary>
        private static List<double[]> getQuerlastFall(string rand, List<Duebel> gruppeGesamt, string lastart)
        {
            // Point.Y receives the negated Z coordinate, so the solver works in a plane whose
            // second axis points the other way.
            var ppx = new Point[gruppeGesamt.Count];
            for (var i = 0; i < gruppeGesamt.Count; i++)
                ppx[i] = new Point(gruppeGesamt.ElementAt(i).MyPosition.X,
                    -1 * gruppeGesamt.ElementAt(i).MyPosition.Z);
            // Column 0 is set when LangLoch.Breite equals exactly 2.5, and column 1 when
            // LangLoch.Hoehe equals exactly 2.5. Because the double comparison is exact, any value
            // rounded close to 2.5 counts as false.
            var gemi_Lang = new bool[gruppeGesamt.Count, 2];
            for (var i = 0; i < gruppeGesamt.Count; i++)
                if (gruppeGesamt[i].Loch.LangLoch.Breite.Equals(2.5))
                {
                    if (gruppeGesamt[i].Loch.LangLoch.Hoehe.Equals(2.5))
                    {
                        gemi_Lang[i, 0] = true;
                        gemi_Lang[i, 1] = true;
                    }
                    else
                    {
                        gemi_Lang[i, 0] = true;
                        gemi_Lang[i, 1] = false;
                    }
                }
                else if (gruppeGesamt[i].Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    gemi_Lang[i, 0] = false;
                    gemi_Lang[i, 1] = true;
                }
                else
                {
                    gemi_Lang[i, 0] = false;
                    gemi_Lang[i, 1] = false;
                }

            var point = new Point(sharedMainWindow.mainViewModel.VerschiebungDlx,
                sharedMainWindow.mainViewModel.VerschiebungDly);
            // lang starts from GapFilled. For every case except "M", it is forced false when
            // Bemessungsverfahren has Id 0, or when it has Id 2 and the selected anchor's
            // Property_Bemessungsverfahren is 0.
            var lang = ivm.GapFilled;
            if (
                lastart != "M"
               )
            {
                if (sharedMainWindow.mainViewModel.InputViewModel
                        .SelectedBemessungsverfahren.Id == 0)
                    lang = false;
                else if (sharedMainWindow.mainViewModel.InputViewModel
                             .SelectedBemessungsverfahren.Id == 2 &&
                         sharedMainWindow.mainViewModel.SelectedAnchor.Property_Bemessungsverfahren == 0)
                    lang = false;
            }

            // This override applies to all cases, "M" included.
            if (sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible &&
                ivm.GapFilledChecked &&
                !ivm.GapLLfilled)
                lang = false;
            // db21 is passed to GetParameter unchanged.
            var db21 = 23671850;

            // fehler1 is passed without ref, so any change made inside GetParameter is not seen
            // here.
            var fehler1 = false;
            // The list is pre-filled with zero arrays, so a failed solve returns zeros for every
            // anchor.
            var out_Q = new List<double[]>();
            for (var i = 0; i < gruppeGesamt.Count(); i++)
                out_Q.Add(new double[3]);
            var belastungX = 0.0;
            var belastungY = 0.0;
            var mz = 0.0;
            // Each directional case keeps only one sign per axis for the given edge. For example,
            // "rechts" under "Vplus1" with VxdMax = -3 clamps X to 0. The "Vminus" cases zero one
            // axis entirely. "M" applies only the torsion MzdSP, with no shear. Any other lastart,
            // "V" included, uses Vxd and Vyd without torsion. An unknown rand inside a directional
            // case leaves both loads at zero.
            switch (lastart)
            {
                case "Vplus1":
                    switch (rand)
                    {
                        case "rechts":
                            belastungX = Math.Max(0, ivm.SelectedEinwirkungen.VxdMax);
                            belastungY = Math.Max(0, ivm.SelectedEinwirkungen.VydMax);
                            break;
                        case "links":
                            belastungX = Math.Min(0, ivm.SelectedEinwirkungen.VxdMin);
                            belastungY = Math.Min(0, ivm.SelectedEinwirkungen.VydMin);
                            break;
                        case "oben":
                            belastungX = Math.Min(0, ivm.SelectedEinwirkungen.VxdMin);
                            belastungY = Math.Max(0, ivm.SelectedEinwirkungen.VydMax);
                            break;
                        case "unten":
                            belastungX = Math.Max(0, ivm.SelectedEinwirkungen.VxdMax);
                            belastungY = Math.Min(0, ivm.SelectedEinwirkungen.VydMin);
                            break;
                    }

                    break;
                case "Vplus2":
                    switch (rand)
                    {
                        case "rechts":
                            belastungX = Math.Max(0, ivm.SelectedEinwirkungen.VxdMax);
                            belastungY = Math.Min(0, ivm.SelectedEinwirkungen.VydMin);
                            break;
                        case "links":
                            belastungX = Math.Min(0, ivm.SelectedEinwirkungen.VxdMin);
                            belastungY = Math.Max(0, ivm.SelectedEinwirkungen.VydMax);
                            break;
                        case "oben":
                            belastungX = Math.Max(0, ivm.SelectedEinwirkungen.VxdMax);
                            belastungY = Math.Max(0, ivm.SelectedEinwirkungen.VydMax);
                            break;
                        case "unten":
                            belastungX = Math.Min(0, ivm.SelectedEinwirkungen.VxdMin);
                            belastungY = Math.Min(0, ivm.SelectedEinwirkungen.VydMin);
                            break;
                    }

                    break;
                case "Vminus1":
                    switch (rand)
                    {
                        case "rechts":
                            belastungX = 0;
                            belastungY = Math.Min(0, ivm.SelectedEinwirkungen.VydMin);
                            break;
                        case "links":
                            belastungX = 0;
                            belastungY = Math.Max(0, ivm.SelectedEinwirkungen.VydMax);
                            break;
                        case "oben":
                            belastungX = Math.Max(0, ivm.SelectedEinwirkungen.VxdMax);
                            belastungY = 0;
                            break;
                        case "unten":
                            belastungX = Math.Min(0, ivm.SelectedEinwirkungen.VxdMin);
                            belastungY = 0;
                            break;
                    }

                    break;
                case "Vminus2":
                    switch (rand)
                    {
                        case "rechts":
                            belastungX = 0;
                            belastungY = Math.Max(0, ivm.SelectedEinwirkungen.VydMax);
                            break;
                        case "links":
                            belastungX = 0;
                            belastungY = Math.Min(0, ivm.SelectedEinwirkungen.VydMin);
                            break;
                        case "oben":
                            belastungX = Math.Min(0, ivm.SelectedEinwirkungen.VxdMin);
                            belastungY = 0;
                            break;
                        case "unten":
                            belastungX = Math.Max(0, ivm.SelectedEinwirkungen.VxdMax);
                            belastungY = 0;
                            break;
                    }

                    break;
                case "M":
                    belastungX = 0;
                    belastungY = 0;
                    mz = ivm.SelectedEinwirkungen.Mzd;
                    mz = ivm.SelectedEinwirkungen.MzdSP;
                    break;
                default:
                    belastungX = ivm.SelectedEinwirkungen.Vxd;
                    belastungY = ivm.SelectedEinwirkungen.Vyd;
                    mz = 0;
                    break;
            }

            // GetParameter must run before GetShear, because GetShear reads the values set there.
            var shear = new Quer.Shear();
            shear.GetParameter(ppx, gemi_Lang, belastungX, belastungY, mz, point, lang, db21, fehler1);
            var calcSuccess = false;
            var versuch = 0;
            // The solver is retried only when it throws, up to 10 times. A false return ends the
            // loop as a failure, as in getQuerlast.
            while (!calcSuccess && versuch < 10)
                try
                {
                    calcSuccess = shear.GetShear();
                    if (!calcSuccess) versuch = 10;
                }
                catch (Exception)
                {
                    versuch++;
                }

            // Both failure paths reach this branch: a false return sets versuch to 10, and ten
            // throws raise it to 10. shear.a2 is printed, and the zero-filled list is returned.
            if (!calcSuccess && versuch >= 10)
            {
                Console.WriteLine(shear.a2);
            }
            else
            {
                // The solver arrays a4 and a5 are read by list position i and stored at the
                // anchor's Id, rounded to 5 decimals. The third slot keeps DuebelNummer for the
                // report.
                for (var i = 0; i < gruppeGesamt.Count; i++)
                {
                    out_Q[gruppeGesamt[i].Id][0] = Math.Round(shear.a4[i], 5);
                    out_Q[gruppeGesamt[i].Id][1] = Math.Round(shear.a5[i], 5);
                    out_Q[gruppeGesamt[i].Id][2] = gruppeGesamt[i].DuebelNummer;
                }
            }

            return out_Q;
        }

        /// <summary>
        /// Returns [eyTe, exTe, karte1, karte2]. With zero or one anchor, both eccentricities stay
        /// 0 and both factors stay 1. lf selects the anchor load case together with the selected
        /// Einwirkung Id.
        /// </summary>
        private static double[] getExzentrizitaet(List<Duebel> betonGruppe, double VxEd, double VyEd, double scr,
            int lf = 0)
        {
            // 0: eyTe
            // 1: exTe
            // 2: karte1 (ey)
            // 3: karte2 (ex)
            double eyTe = 0;
            double exTe = 0;
            var karte1 = 1.0; //ey
            var karte2 = 1.0; //ex
            if (betonGruppe.Count() > 1)
            {
                double sumPosiX = 0;
                double sumPosiZ = 0;
                double sumPosiXFy = 0;
                double sumPosiZFx = 0;
                var xi = 0;
                var zi = 0;
                // Only anchors with a nonzero Vxd count toward the Z sums, and only anchors with a
                // nonzero Vyd count toward the X sums. An anchor carrying only X shear therefore
                // does not shift the mean X.
                foreach (var item in betonGruppe)
                {
                    if (!item.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd.Equals(0))
                    {
                        zi++;
                        sumPosiZ += item.MyPosition.Z;
                        sumPosiZFx += item.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vxd *
                                      item.MyPosition.Z;
                    }

                    if (!item.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd.Equals(0))
                    {
                        xi++;
                        sumPosiX += item.MyPosition.X;
                        sumPosiXFy += item.GetEinwirkungDuebelByLF(ivm.SelectedEinwirkungen.Id, lf).Vyd *
                                      item.MyPosition.X;
                    }
                }

                // exTe is the distance between the load-weighted Z position and the mean Z of the
                // loaded anchors. For example, anchors at Z = 0 and 100 carrying Vxd 3 and 1, with
                // VxEd = 4, give 100 / 4 = 25 against a mean of 50, so exTe = 25. A zero VxEd
                // falls back to the absolute mean Z.
                if (zi > 0)
                {
                    if (VxEd.Equals(0))
                        exTe = Math.Abs(sumPosiZ / zi);
                    else
                        exTe = Math.Abs(sumPosiZFx / VxEd - sumPosiZ / zi);
                }
                else
                {
                    exTe = 0;
                }

                // eyTe is derived the same way from Vyd and the X positions.
                if (xi > 0)
                {
                    if (VyEd.Equals(0))
                        eyTe = Math.Abs(sumPosiX / xi);
                    else
                        eyTe = Math.Abs(sumPosiXFy / VyEd - sumPosiX / xi);
                }
                else
                {
                    eyTe = 0;
                }

                // The factor is 1 / (1 + 2e / scr). For example, e = 25 and scr = 150 give 1 /
                // 1.333 = 0.75. Min caps the factor at 1, and scr = 0 with e > 0 drives it to 0
                // through an infinite quotient.
                if (eyTe > 0) karte1 = Math.Min(1.0 / (1.0 + 2 * eyTe / scr), 1.0);
                if (exTe > 0) karte2 = Math.Min(1.0 / (1.0 + 2 * exTe / scr), 1.0);
            }

            return new[] { eyTe, exTe, karte1, karte2 };
        }

        /// <summary>
        /// Every segment must be a PolyLineSegment, otherwise the cast throws InvalidCastException.
        /// For each segment, the figure's start point is added first and then the segment's points.
        /// </summary>
        public static void printGeometry(PathGeometry geometrie1)
        {
            var punkteListe2 = new List<Point>();
            for (var i = 0; i < geometrie1.Figures.Count; i++)
            for (var j = 0; j < geometrie1.Figures[i].Segments.Count; j++)
            {
                var linie = (PolyLineSegment)geometrie1.Figures[i].Segments[j];

                // Formatting with "0.##" in en-US rounds to two decimals and guarantees a '.'
                // decimal separator. That way the comma in "x,y" separates only the two
                // coordinates when PointConverter parses them back.
                var x1String =
                    string.Format(CultureInfo.CreateSpecificCulture("en-US"), "{0:0.##}",
                        geometrie1.Figures[i].StartPoint.X);
                var y1String =
                    string.Format(CultureInfo.CreateSpecificCulture("en-US"), "{0:0.##}",
                        geometrie1.Figures[i].StartPoint.Y);
                var pc = new PointConverter();
                var p1 = new Point();
                p1 = (Point)pc.ConvertFromString(x1String + "," + y1String);
                punkteListe2.Add(p1);
                // Each polyline point goes through the same rounding and parsing as the start
                // point, for example (12.345, 7) becomes "12.35,7".
                foreach (var item in linie.Points)
                {
                    var x2String =
                        string.Format(CultureInfo.CreateSpecificCulture("en-US"), "{0:0.##}", item.X);
                    var y2String =
                        string.Format(CultureInfo.CreateSpecificCulture("en-US"), "{0:0.##}", item.Y);
                    var pc2 = new PointConverter();
                    var p2 = new Point();
                    p2 = (Point)pc2.ConvertFromString(x2String + "," + y2String);
                    punkteListe2.Add(p2);
                }
            }
        }
    }
}
