/*
 * Checks an anchor layout against geometric minimums and reports violations through shared view
 * models. setMindestPlattenlaenge_43000 derives a minimum edge distance for each of the four plate
 * sides from anchor positions, hole shape and hole diameter. From those it derives a minimum plate
 * length and frame size, marks too-small inputs by adding their field names to
 * ListeRotMarkierteTextfelder, and writes "[txt]key::value[/txt]" tooltip strings.
 * setHintMindestachsabstaende derives the spacing needed between neighbouring anchor axes to keep
 * Av_smin between anchors and writes it into per-slot tooltip arrays. checkRedundant appends two
 * messages when the design method Id is 2.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.ViewModels;


namespace SharedLib.Calculation
{
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// Converts degrees to radians for the 30° and 60° trigonometry below, e.g. 30 · π/180 ≈
        /// 0.5236.
        /// </summary>
        private const double degToRadFactor = Math.PI / 180;

        /// <summary>
        /// (Mindest Plattenlänge)
        /// </summary>
        private static void setMindestPlattenlaenge_43000()
        {
            //nach Position gruppierte Anker
            var Anchors2DXStartsorted = mvm.DuebelListe.GroupBy(g => g.MyPosition.X).OrderBy(og => og.Key);
            // Groups are keyed by coordinate and sorted ascending, so First() or ElementAt(0) give
            // anchors with the smallest X or Z and Last() those with the largest; with an empty
            // DuebelListe the ElementAt and First calls after the loops throw.
            var Anchors2DYStartsorted = mvm.DuebelListe.GroupBy(g => g.MyPosition.Z).OrderBy(og => og.Key);

            //sortierte Platten-Eckpunkte
            var Points2DXsorted = ivm.SelectedAnkerPlatte.PlattenEckpunkte.OrderBy(og => og.X);
            var Points2DYsorted = ivm.SelectedAnkerPlatte.PlattenEckpunkte.OrderBy(og => og.Y);

            //Grenzabstände aus Abmessungspalte holen
            double Rand_lxNegText_I = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            // All four side limits start at 1.2 times the round-hole diameter and are only ever
            // raised by the loops below; with d = 10 the floor is 12.
            double Rand_lxPosText_S = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            double Rand_lyPosText_II = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
            double Rand_lyNegText_IV = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);

            //falls langloch: grenzabst bis unter langlochende
            foreach (var anker in mvm.DuebelListe)
            {
                //wenn rundloch oder querloch
                double helpD = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                // Any non-round hole raises the base distance to 1.5·d, e.g. 12 becomes 15 for d =
                // 10, before it feeds the 30° extension.
                if (!anker.Loch.LangLoch.Rund)
                {
                    //wenn langloch
                    helpD = Math.Round(Math.Max(helpD, 1.5 * mvm.DurchmesserRundloch), 3);
                }

                // This divides the edge distance by cos 30°, so 1.2·d=12 gives 12/0.866=13.856.
                // Schraegzuschlag adds the X offset of the anchor from the left plate corner times
                // tan 30°. An anchor 100 from the corner adds 57.735.
                double Extension = Math.Round(helpD / Math.Cos(30 * degToRadFactor), 3);
                double Schraegzuschlag = Math.Round((anker.MyPosition.X - Points2DXsorted.First().X) * Math.Tan(30 * degToRadFactor), 3);

                //wenn langloch
                if (anker.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    // For a hole whose Hoehe equals 2.5, the part of the slot length beyond the
                    // round hole, halved, is added on top: L = 30 and d = 10 add 10.
                    helpD = Math.Round((mvm.LaengeLangloch - mvm.DurchmesserRundloch) / 2.0 + Extension + Schraegzuschlag, 3);
                }
                else
                {
                    helpD = Math.Round(Extension + Schraegzuschlag, 3);
                }

                // ElementAt(0) of the first Z group is an anchor with the smallest Z, so temp1 is
                // this anchor's distance behind the front row and is 0 for the front row itself.
                double kleinstePlattenposition = Anchors2DYStartsorted.ElementAt(0).ElementAt(0).MyPosition.Z; //anchors haben die gleiche z-koordinate
                double temp1 = anker.MyPosition.Z - kleinstePlattenposition; //ankerposition - platte vorn
                // The required distance shrinks by how far the anchor sits behind the front row;
                // rounding to 0.1 happens before the max, so a front-row anchor with helpD 71.591
                // raises the limit to 71.6 if it was lower.
                Rand_lyPosText_II = Math.Round(Math.Max(Rand_lyPosText_II, Math.Round(helpD - temp1, 1)), 3);

                //ankerposition z von letztem anker der gruppe
                double temp2 = Anchors2DYStartsorted.Last().ElementAt(0).MyPosition.Z - anker.MyPosition.Z;
                // Same rule mirrored for the opposite side, measured from the anchors with the
                // largest Z.
                Rand_lyNegText_IV = Math.Round(Math.Max(Rand_lyNegText_IV, Math.Round(helpD - temp2, 1)), 3);

            }

            double Rand_lxNegText = 0;
            double Rand_lxPosText = 0;
            foreach (var anker in mvm.DuebelListe)
            {
                //wenn rundloch oder querloch
                double helpD = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                // A hole whose Breite equals 2.5 needs d plus half the slot length, e.g. 10 + 15 =
                // 25 for L = 30; the Hoehe branch only applies when Breite is not 2.5.
                if (anker.Loch.LangLoch.Breite.Equals(2.5))
                {
                    //wenn langloch
                    helpD = Math.Round(mvm.DurchmesserRundloch + 0.5 * mvm.LaengeLangloch, 3);
                }
                else if (anker.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    //wenn langloch
                    helpD = Math.Round(Math.Max(helpD, 1.5 * mvm.DurchmesserRundloch), 3);
                }

                //ankerposition x des ersten ankers der gruppeA
                double temp1 = Anchors2DXStartsorted.ElementAt(0).ElementAt(0).MyPosition.X;
                double temp2 = anker.MyPosition.X - temp1;

                double anchorPos = anker.MyPosition.X;
                double plattenPos = Points2DXsorted.First().X;

                // temp2 is the anchor's X offset from the leftmost anchor column, so the leftmost
                // anchors set the limit to at least helpD and others raise it only if their helpD
                // exceeds their offset.
                Rand_lxNegText_I = Math.Round(Math.Max(Rand_lxNegText_I, Math.Round(helpD - temp2, 1)), 3);
                // Adds the absolute X of the leftmost anchor column to the limit; since the limit
                // never decreases, the value after the last iteration uses the final maximum, e.g.
                // X = -50 and limit 25 give 75.
                Rand_lxNegText = Math.Round((Math.Abs(temp1) + Rand_lxNegText_I), 1);
            }


            foreach (var anker in mvm.DuebelListe)
            {
                //wenn rundloch oder querloch
                double helpD = Math.Round(1.2 * mvm.DurchmesserRundloch, 3);
                if (!anker.Loch.LangLoch.Rund)
                {
                    //wenn langloch
                    helpD = Math.Round(Math.Max(helpD, 1.5 * mvm.DurchmesserRundloch), 3);
                }

                // On this side the extension grows with the anchor's distance from Z = 0 times tan
                // 60° (about 1.732): |Z| = 20 adds 34.641.
                double Extension = Math.Round(Math.Abs(anker.MyPosition.Z) * Math.Tan(60 * degToRadFactor), 3);

                if (anker.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    //wenn langloch
                    Extension = Math.Round(((mvm.LaengeLangloch - mvm.DurchmesserRundloch) / 2.0 + Math.Abs(anker.MyPosition.Z)) * Math.Tan(60 * degToRadFactor), 3);
                }

                // Dividing by sin 30° doubles the base distance, so d = 10 with a round hole gives
                // 24 + 34.641 = 58.641 for |Z| = 20.
                helpD = Math.Round((Math.Round(helpD / Math.Sin(30 * degToRadFactor), 3) + Extension), 3);

                //wenn langloch
                if (anker.Loch.LangLoch.Hoehe.Equals(2.5))
                {
                    // For a Hoehe 2.5 hole the half slot excess is added here once more, on top of
                    // its share already inside Extension.
                    helpD = Math.Round((mvm.LaengeLangloch - mvm.DurchmesserRundloch) / 2.0 + helpD, 3);
                }

                //ankerposition x von letztem anker der gruppeA
                double temp1 = Anchors2DXStartsorted.Last().ElementAt(0).MyPosition.X;
                double temp2 = Points2DXsorted.Last().X;
                double temp3 = anker.MyPosition.X;
                double temp4 = temp1 - temp3;
                // temp4 is the distance from the anchor to the rightmost anchor column, so
                // rightmost anchors set the limit to at least helpD rounded to 0.1, e.g. 58.6.
                Rand_lxPosText_S = Math.Round(Math.Max(Rand_lxPosText_S, Math.Round(helpD - temp4, 1)), 3);

                // Unlike the negative side this total is not rounded; it adds the absolute X of
                // the rightmost anchor column to the limit.
                Rand_lxPosText = (Rand_lxPosText_S + Math.Abs(temp1));
            }

            // Each side is flagged when the entered value is below its computed limit; equal
            // values pass.
            if (ivm.Rand_lxNegText < Rand_lxNegText_I)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxNegText");
            }

            if (ivm.Rand_lxPosText < Rand_lxPosText_S)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lxPosText");
            }

            if (ivm.Rand_lyPosText < Rand_lyPosText_II)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyPosText");
            }

            if (ivm.Rand_lyNegText < Rand_lyNegText_IV)
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("Rand_lyNegText");
            }

            // Tooltips show the side limits themselves, not the totals that include anchor
            // coordinates, with one decimal.
            mvm.Rand_lxNegTextTT = "[txt]"+ "Mindestabstand_zwischen_Duebelachse_Anbauteilrand" + "::" + Rand_lxNegText_I.ToString("0.0") + "[/txt]";
            mvm.Rand_lxPosTextTT = "[txt]" + "Mindestabstand_zwischen_Duebelachse_Anbauteilrand" + "::" + Rand_lxPosText_S.ToString("0.0") + "[/txt]";
            mvm.Rand_lyPosTextTT = "[txt]" + "Mindestabstand_zwischen_Duebelachse_Anbauteilrand" + "::" + Rand_lyPosText_II.ToString("0.0") + "[/txt]";
            mvm.Rand_lyNegTextTT = "[txt]" + "Mindestabstand_zwischen_Duebelachse_Anbauteilrand" + "::" + Rand_lyNegText_IV.ToString("0.0") + "[/txt]";

            double maxXPositionGroupA = Anchors2DXStartsorted.Last().ElementAt(0).MyPosition.X;
            double minXPositionGroupA = Anchors2DXStartsorted.First().ElementAt(0).MyPosition.X;
            // This is the Z span between the frontmost and rearmost anchors; only layout 2 uses
            // it.
            double minYPositionGroupA = Anchors2DYStartsorted.Last().ElementAt(0).MyPosition.Z - Anchors2DYStartsorted.First().ElementAt(0).MyPosition.Z;

            // The length is three times the left total or 1.5 times the right total, whichever is
            // larger: 75 and 117.2 give max(225, 175.8) = 225.
            double ZwischenlaengeA = Math.Round(Math.Max(Rand_lxNegText * 3, Rand_lxPosText / 2 * 3), 1);
            // Multiplying by 2/√3, i.e. dividing by cos 30°, gives the frame size; 225 becomes
            // about 259.81 before roundUp with step 0.2.
            double DimxText_frame = roundUp((ZwischenlaengeA * 2 / Math.Sqrt(3)), 0.2);

            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkeranordnung == 2)
            {
                // For layout 2 the dependency is reversed: the frame is both Z side limits plus
                // the Z anchor span, and the length follows from it times √3/2, e.g. a frame of
                // 200 gives about 173.21 before roundUp.
                DimxText_frame = Rand_lyPosText_II + minYPositionGroupA + Rand_lyNegText_IV;
                ZwischenlaengeA = roundUp((DimxText_frame / 2 * Math.Sqrt(3)), 0.2);
            }

            // Both values are rounded to 3 decimals before comparing, so differences below that
            // precision do not flag the field.
            if (Math.Round(ivm.DimxText, 3) < Math.Round(ZwischenlaengeA, 3))
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimxText");
            }
            if (Math.Round(ivm.DimyText, 3) < Math.Round(DimxText_frame, 3))
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimyText");
            }

            // Plate Id 60000 gets one length tooltip with the larger of both minimums, an empty
            // DimyText tooltip, and skips the rest of the method.
            if (sharedMainWindow.mainViewModel.InputViewModel.SelectedAnkerPlatte.Id == 60000)
            {
                mvm.DimxTextTT = "[txt]" + "Mindestlaenge_der_Ankerplatte_ph_mm" + "::" + Math.Max(ZwischenlaengeA, DimxText_frame).ToString("0.0") + "[/txt]";
                mvm.DimyTextTT = "";

                return;
            }

            // Here only the minimum is rounded, to 4 decimals, while the entered value is compared
            // as it is.
            if (ivm.DimyText < Math.Round(DimxText_frame, 4))
            {
                sharedMainWindow.mainViewModel.ListeRotMarkierteTextfelder.Add("DimyText");
            }
            
            mvm.DimxTextTT = "[txt]" + "Mindestlaenge_der_Ankerplatte_ph_mm" + "::" + ZwischenlaengeA.ToString("0.0") + "[/txt]";
            mvm.DimyTextTT = "[txt]" + "Mindestlaenge_der_Ankerplatte_ph_mm" + "::" + DimxText_frame.ToString("0.0") + "[/txt]";

        }

        /// <summary>
        /// Builds the axis spacing tooltips. Anchors are grouped by axis index in X and in Y; for
        /// each neighbouring pair of groups every cross pair of anchors is tested, the largest
        /// required spacing is kept, and its hint goes into slot z + 1 for every axis interval
        /// between the two group keys. Slots still empty at the end receive a default text with the
        /// value 1.
        /// </summary>
        private static void setHintMindestachsabstaende()
        {
            string Text = "";
            string newLine = "";
            string hint = "";

            string hint2 = "";

            double minSx = 0;
            double minSy = 0;

            // Keys are the holes' axis indices, stored into int d1 and d2 below, sorted ascending
            // so groups i and i + 1 are neighbouring axes present in the layout.
            var ListeSx1 = mvm.DuebelListe.GroupBy(s => s.Loch.AchsX).OrderBy(newGroup => newGroup.Key); //Liste Sx1
            var ListeSy1 = mvm.DuebelListe.GroupBy(s => s.Loch.AchsY).OrderBy(newGroup => newGroup.Key); //Liste Sy1
            //##### TT Achsabstände
            for (int i = 0; i < ListeSx1.Count() - 1; i++)
            {
                int d1 = 0;
                int d2 = 0;

                for (int j = 0; j < ListeSx1.ElementAt(i).Count(); j++)
                {
                    for (int k = 0; k < ListeSx1.ElementAt(i + 1).Count(); k++)
                    {
                        double deltaz = Math.Abs(ListeSx1.ElementAt(i + 1).ElementAt(k).MyPosition.Z - ListeSx1.ElementAt(i).ElementAt(j).MyPosition.Z);
                        double deltax = Math.Abs(ListeSx1.ElementAt(i + 1).ElementAt(k).MyPosition.X - ListeSx1.ElementAt(i).ElementAt(j).MyPosition.X);
                        double t1 = 0;
                        // Only anchors closer than Av_smin across the other axis need an X
                        // spacing; by Pythagoras it keeps the diagonal at Av_smin, e.g. smin 50
                        // and deltaz 30 give √(2500 − 900) = 40. Pairs with deltaz ≥ smin keep t1
                        // = 0.
                        if (deltaz < sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin)
                        {
                            t1 = Math.Sqrt(
                                Math.Pow(sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin, 2) - Math.Pow(deltaz, 2));
                            t1 = roundUp(t1, 1);
                        }
                        // Ids serve directly as indices into DuebelListe to read anchor numbers,
                        // so the hint lists the lower-indexed anchor first.
                        var x1 = Math.Min(ListeSx1.ElementAt(i).ElementAt(j).Id, ListeSx1.ElementAt(i + 1).ElementAt(k).Id);
                        var x2 = Math.Max(ListeSx1.ElementAt(i).ElementAt(j).Id, ListeSx1.ElementAt(i + 1).ElementAt(k).Id);

                        // minSx holds the largest requirement found for the current pair of
                        // groups; only a strictly larger value replaces the hint, so ties keep the
                        // first pair found.
                        if (t1 > minSx)
                        {
                            minSx = t1;
                            d1 = ListeSx1.ElementAt(i).Key;
                            d2 = ListeSx1.ElementAt(i + 1).Key;

                            var ankerReihenfolge = mvm.DuebelListe[x1].DuebelNummer.ToString() + ", " + mvm.DuebelListe[x2].DuebelNummer.ToString();
                            var ankerNummer = "[txt]" +  "Anker_Nr_ph" + "::" + ankerReihenfolge.ToString() + ": [/txt]";
                            Text = "[txt]" + "Minimaler_Achsabstand_ph_mm" + "::" + t1.ToString("0") + "[/txt]";
                            newLine = "[txt]" + "\n" + "[/txt]";
                            hint = ankerNummer + Text;
                        }
                    }
                }
                // Resetting gives each pair of neighbouring groups its own maximum. hint is not
                // cleared, but d1 and d2 stay 0 when no pair needed spacing, which leaves the slot
                // loop empty so an older hint is not written again.
                minSx = 0;
                if (hint != "")
                {
                    // Covers every axis interval between the two keys; keys 2 and 4 fill slots 3
                    // and 4.
                    for (int z = Math.Min(d1, d2); z < Math.Max(d1, d2); z++)
                    {
                        if (sharedMainWindow.mainViewModel.Achsabstaende_sxTT[z + 1] == "")
                        {
                            sharedMainWindow.mainViewModel.Achsabstaende_sxTT[z + 1] = hint;
                            continue;
                        }

                        // Existing text gets the hint appended after a line-break segment unless
                        // the same hint is already contained, so one pair never appears twice in a
                        // slot.
                        if (!sharedMainWindow.mainViewModel.Achsabstaende_sxTT[z + 1].Contains(hint))
                        {
                            sharedMainWindow.mainViewModel.Achsabstaende_sxTT[z + 1] = sharedMainWindow.mainViewModel.Achsabstaende_sxTT[z + 1] + newLine + hint;
                        }
                    }
                }
            }

            for (int i = 0; i < ListeSy1.Count() - 1; i++)
            {
                int d1 = 0;
                int d2 = 0;
                for (int j = 0; j < ListeSy1.ElementAt(i).Count(); j++)
                {
                    for (int k = 0; k < ListeSy1.ElementAt(i + 1).Count(); k++)
                    {
                        double deltaz = Math.Abs(ListeSy1.ElementAt(i + 1).ElementAt(k).MyPosition.Z - ListeSy1.ElementAt(i).ElementAt(j).MyPosition.Z);
                        double deltax = Math.Abs(ListeSy1.ElementAt(i + 1).ElementAt(k).MyPosition.X - ListeSy1.ElementAt(i).ElementAt(j).MyPosition.X);
                        double t2 = 0;
                        // Mirror of the X case: the offset along X decides whether a Y spacing is
                        // needed, with t2, minSy and hint2 in the roles of t1, minSx and hint.
                        if (deltax < sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin)
                        {
                            t2 = Math.Sqrt(
                                Math.Pow(sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin, 2) - Math.Pow(deltax, 2));
                            t2 = roundUp(t2, 1);
                        }
                        var x1 = Math.Min(ListeSy1.ElementAt(i).ElementAt(j).Id, ListeSy1.ElementAt(i + 1).ElementAt(k).Id);
                        var x2 = Math.Max(ListeSy1.ElementAt(i).ElementAt(j).Id, ListeSy1.ElementAt(i + 1).ElementAt(k).Id);

                        if (t2 > minSy)
                        {
                            minSy = t2;
                            d1 = ListeSy1.ElementAt(i).Key;
                            d2 = ListeSy1.ElementAt(i + 1).Key;

                            var ankerReihenfolge = mvm.DuebelListe[x1].DuebelNummer.ToString() + ", " + mvm.DuebelListe[x2].DuebelNummer.ToString();
                            var ankerNummer = "[txt]" + "Anker_Nr_ph" + "::" + ankerReihenfolge.ToString() + ": [/txt]";
                            Text = "[txt]" + "Minimaler_Achsabstand_ph_mm" + "::" + t2.ToString("0") + "[/txt]";
                            newLine = "[txt]" + "\n" + "[/txt]";
                            hint2 = ankerNummer + Text;
                        }
                    }
                }
                minSy = 0;
                if (hint2 != "")
                {
                    for (int z = Math.Min(d1, d2); z < Math.Max(d1, d2); z++)
                    {
                        if (sharedMainWindow.mainViewModel.Achsabstaende_syTT[z + 1] == "")
                        {
                            sharedMainWindow.mainViewModel.Achsabstaende_syTT[z + 1] = hint2;
                            continue;
                        }

                        if (!sharedMainWindow.mainViewModel.Achsabstaende_syTT[z + 1].Contains(hint2))
                        {
                            sharedMainWindow.mainViewModel.Achsabstaende_syTT[z + 1] = sharedMainWindow.mainViewModel.Achsabstaende_syTT[z + 1] + newLine + hint2;
                        }
                    }
                }
            }

            // Every slot that received no hint gets a default text with the value 1, so no tooltip
            // string stays empty.
            for (int i = 0; i < sharedMainWindow.mainViewModel.Achsabstaende_sxTT.Count(); i++)
            {
                if (sharedMainWindow.mainViewModel.Achsabstaende_sxTT[i] == "")
                {
                    sharedMainWindow.mainViewModel.Achsabstaende_sxTT[i] = "[txt]" + "Minimaler_Achsabstand_ph_mm" + "::" + "1".ToString() + "[/txt]";
                }
            }
            for (int i = 0; i < sharedMainWindow.mainViewModel.Achsabstaende_syTT.Count(); i++)
            {
                if (sharedMainWindow.mainViewModel.Achsabstaende_syTT[i] == "")
                {
                    sharedMainWindow.mainViewModel.Achsabstaende_syTT[i] = "[txt]" + "Minimaler_Achsabstand_ph_mm" + "::" + "1".ToString() + "[/txt]";
                }
            }
        }

        /// <summary>
        /// Adds two notices to MeldungenListeAbt when the selected design method Id is 2; nothing
        /// checks for earlier entries, so each call adds them again.
        /// </summary>
        private static void checkRedundant()
        {
            if (ivm.SelectedBemessungsverfahren.Id == 2)
            {
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1, "mind_n1_Befestigungspunkte", false, "", false, ""));
                sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(1, "Die_Grenzwerte_fuer_redundante_nichttragende_Systeme_koennen_in_den_entsprechenden_nationalen_Anhaengen_abweichen.", false, "", false, ""));
            }
        }
    }
}
