using SharedLib.Backend;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace SharedLib.Statics
{
    public abstract partial class AppStatics
    {
        //Ankergruppen: Id = 10000 + 1000 * Anzahl Anker + 100 * Variante + 10 * Anzahl Langlöcher + Richtung. "Drehen" zählt die Richtung
        //eins weiter (4 zurück auf 1), jede Richtung ist die vorige um 90° im Uhrzeigersinn gedreht. Lochbild der Richtung 1 zeilenweise von
        //oben: o Rundloch, - Langloch in x, | Langloch in y, . kein Anker. Index 0 ist 11101 (Rückfall bei Verfahren 2), Index 29 ist 14101
        //(Start), der letzte Eintrag die freie Gruppe 90000 des Editors.
        private static void setzeAnkergruppen()
        {
            ankergruppe(11101, 1, "o");
            ankergruppe(12101, 4, "oo");
            ankergruppe(12211, 4, "o-");
            ankergruppe(13101, 4, "ooo");
            ankergruppe(13211, 4, "oo-");
            ankergruppe(13321, 4, "o--");
            ankergruppe(13421, 4, "-o-");
            ankergruppe(13501, 4, ".o/o./.o");
            ankergruppe(14101, 4, "oo/oo");
            ankergruppe(14221, 4, "o-/o-");
            ankergruppe(16101, 4, "ooo/ooo");
            ankergruppe(16221, 4, "oo-/oo-");
            ankergruppe(16331, 4, "o-/o-/o-");
            ankergruppe(16441, 4, "o--/o--");
            ankergruppe(18101, 4, "ooo/o.o/ooo");
            ankergruppe(18251, 4, "o--/o.-/o--");
            //runde Ankergruppe: die Löcher legt AnkerGruppenAction aus Anzahl und Durchmesser an
            AnkerGruppenListe.Add(new AnkerGruppe(18301, null, 1, 1, 0, 0, new List<int>(), new List<int>(), new List<Loch>()));
            ankergruppe(10101, 4, "ooo/ooo/ooo");
            ankergruppe(90000, 1, "o", "Images/Ankerplatten/Ankereditor/AnkerEditor.png");
        }

        //PosLoecher: Rasterindex (Zeile * Spalten + Spalte) jedes Lochs, PosLL: der Langlöcher; DirAnz: Zahl der verschiedenen Richtungen
        private static void ankergruppe(int id, int richtungen, string lochbild, string bild = null)
        {
            // Each rotation is built from the previous one, so rotation r is the pattern turned by
            // r × 90°. Every row of a pattern must be as long as the first, because the raster
            // index and the rotation both assume a rectangle.
            var bilder = new List<string[]> { lochbild.Split('/') };
            for (int r = 1; r < richtungen; r++)
                bilder.Add(drehe(bilder[r - 1]));
            // Counts only the distinct rotations: "oo/oo" gives 1, "oo" gives 2 ("oo", "o/o"),
            // "o-" gives 4. Even so, all richtungen entries are always added, so 14101 to 14104
            // exist with the same pattern.
            int dirAnz = bilder.Select(b => string.Join("/", b)).Distinct().Count();
            for (int r = 0; r < richtungen; r++)
            {
                string[] z = bilder[r];
                var loecher = new List<Loch>();
                var pos = new List<int>();
                var posLL = new List<int>();
                for (int y = 0; y < z.Length; y++)
                    for (int x = 0; x < z[y].Length; x++)
                    {
                        char c = z[y][x];
                        if (c == '.') continue;
                        // Row length times row plus column: in "o--/o.-/o--" the slot at row 1,
                        // column 2 gets 1 * 3 + 2 = 5. Slots are added here too, so PosLL is
                        // always a subset of PosLoecher.
                        pos.Add(y * z[y].Length + x);
                        if (c == 'o')
                        {
                            loecher.Add(new Loch(0, 0, y, x));
                            continue;
                        }
                        posLL.Add(y * z[y].Length + x);
                        // The slot is 2.5 along its axis and 1 across: '-' is 2.5 in x, '|' is 2.5
                        // in y. Both LochDim arguments are built the same.
                        loecher.Add(new Loch(new LochDim(c == '-' ? 2.5 : 1, c == '|' ? 2.5 : 1, false), new LochDim(c == '-' ? 2.5 : 1, c == '|' ? 2.5 : 1, false), null, 0, 0, y, x));
                    }
                // The id's last digit and the direction are both r + 1, so 12101 to 12104 are
                // directions 1 to 4. The two extents are the highest column and row index, not
                // counts. A "o-" pattern gives 1 and 0.
                AnkerGruppenListe.Add(new AnkerGruppe(id + r, bild, r + 1, dirAnz, z[0].Length - 1, z.Length - 1, posLL, pos, loecher));
            }
        }

        //Drehung um 90° im Uhrzeigersinn wie in AnkerGruppenAction: Spalte x, Zeile y -> Spalte (Zeilen - 1 - y), Zeile x
        private static string[] drehe(string[] z)
        {
            var neu = new string[z[0].Length];
            for (int x = 0; x < neu.Length; x++)
                neu[x] = new string(Enumerable.Range(0, z.Length).Select(s => z[z.Length - 1 - s][x]).Select(c => c == '-' ? '|' : c == '|' ? '-' : c).ToArray());
            return neu;
        }

        //Profilreihen: Index = Stelle der Id in der Liste (19 ist 19000, der Start wählt dort die Abmessung 20). Maße in mm:
        //Hoehe, Breite, Stegdicke (bei L, X, Blechen und Rohren die Wanddicke), Flanschdicke; SP_ex/SP_ey Lage des Schwerpunkts zur Mitte des Umrisses.
        private static void setzeProfilreihen()
        {
            // The single default entry keeps index 0 from being an empty series.
            reihe(1000, "ohneProfil").Add(new ProfilDimensionen());

            //I- und H-Profile (EN 10365): Nenngröße, h, b, tw, tf
            double[,] ipe = {
                { 80, 80, 46, 3.8, 5.2 }, { 100, 100, 55, 4.1, 5.7 }, { 120, 120, 64, 4.4, 6.3 }, { 140, 140, 73, 4.7, 6.9 },
                { 160, 160, 82, 5, 7.4 }, { 180, 180, 91, 5.3, 8 }, { 200, 200, 100, 5.6, 8.5 }, { 220, 220, 110, 5.9, 9.2 },
                { 240, 240, 120, 6.2, 9.8 }, { 270, 270, 135, 6.6, 10.2 }, { 300, 300, 150, 7.1, 10.7 }, { 330, 330, 160, 7.5, 11.5 },
                { 360, 360, 170, 8, 12.7 }, { 400, 400, 180, 8.6, 13.5 }, { 450, 450, 190, 9.4, 14.6 }, { 500, 500, 200, 10.2, 16 },
                { 550, 550, 210, 11.1, 17.2 }, { 600, 600, 220, 12, 19 } };
            double[,] hea = {
                { 100, 96, 100, 5, 8 }, { 120, 114, 120, 5, 8 }, { 140, 133, 140, 5.5, 8.5 }, { 160, 152, 160, 6, 9 },
                { 180, 171, 180, 6, 9.5 }, { 200, 190, 200, 6.5, 10 }, { 220, 210, 220, 7, 11 }, { 240, 230, 240, 7.5, 12 },
                { 260, 250, 260, 7.5, 12.5 }, { 280, 270, 280, 8, 13 }, { 300, 290, 300, 8.5, 14 }, { 320, 310, 300, 9, 15.5 },
                { 340, 330, 300, 9.5, 16.5 }, { 360, 350, 300, 10, 17.5 }, { 400, 390, 300, 11, 19 }, { 450, 440, 300, 11.5, 21 },
                { 500, 490, 300, 12, 23 }, { 550, 540, 300, 12.5, 24 }, { 600, 590, 300, 13, 25 }, { 650, 640, 300, 13.5, 26 },
                { 700, 690, 300, 14.5, 27 }, { 800, 790, 300, 15, 28 }, { 900, 890, 300, 16, 30 }, { 1000, 990, 300, 16.5, 31 } };
            double[,] heb = {
                { 100, 100, 100, 6, 10 }, { 120, 120, 120, 6.5, 11 }, { 140, 140, 140, 7, 12 }, { 160, 160, 160, 8, 13 },
                { 180, 180, 180, 8.5, 14 }, { 200, 200, 200, 9, 15 }, { 220, 220, 220, 9.5, 16 }, { 240, 240, 240, 10, 17 },
                { 260, 260, 260, 10, 17.5 }, { 280, 280, 280, 10.5, 18 }, { 300, 300, 300, 11, 19 }, { 320, 320, 300, 11.5, 20.5 },
                { 340, 340, 300, 12, 21.5 }, { 360, 360, 300, 12.5, 22.5 }, { 400, 400, 300, 13.5, 24 }, { 450, 450, 300, 14, 26 },
                { 500, 500, 300, 14.5, 28 }, { 550, 550, 300, 15, 29 }, { 600, 600, 300, 15.5, 30 }, { 650, 650, 300, 16, 31 },
                { 700, 700, 300, 17, 32 }, { 800, 800, 300, 17.5, 33 }, { 900, 900, 300, 18.5, 35 }, { 1000, 1000, 300, 19, 36 } };
            double[,] hem = {
                { 100, 120, 106, 12, 20 }, { 120, 140, 126, 12.5, 21 }, { 140, 160, 146, 13, 22 }, { 160, 180, 166, 14, 23 },
                { 180, 200, 186, 14.5, 24 }, { 200, 220, 206, 15, 25 }, { 220, 240, 226, 15.5, 26 }, { 240, 270, 248, 18, 32 },
                { 260, 290, 268, 18, 32.5 }, { 280, 310, 288, 18.5, 33 }, { 300, 340, 310, 21, 39 }, { 320, 359, 309, 21, 40 },
                { 340, 377, 309, 21, 40 }, { 360, 395, 308, 21, 40 }, { 400, 432, 307, 21, 40 }, { 450, 478, 307, 21, 40 },
                { 500, 524, 306, 21, 40 }, { 550, 572, 306, 21, 40 }, { 600, 620, 305, 21, 40 }, { 650, 668, 305, 21, 40 },
                { 700, 716, 304, 21, 40 }, { 800, 814, 303, 21, 40 }, { 900, 910, 302, 21, 40 }, { 1000, 1008, 302, 21, 40 } };
            double[,] heaa = {
                { 100, 91, 100, 4.2, 5.5 }, { 120, 109, 120, 4.2, 5.5 }, { 140, 128, 140, 4.3, 6 }, { 160, 148, 160, 4.5, 7 },
                { 180, 167, 180, 5, 7.5 }, { 200, 186, 200, 5.5, 8 }, { 220, 205, 220, 6, 8.5 }, { 240, 224, 240, 6.5, 9 },
                { 260, 244, 260, 6.5, 9.5 }, { 280, 264, 280, 7, 10 }, { 300, 283, 300, 7.5, 10.5 }, { 320, 301, 300, 8, 11 },
                { 340, 320, 300, 8.5, 11.5 }, { 360, 339, 300, 9, 12 }, { 400, 378, 300, 9.5, 13 }, { 450, 425, 300, 10, 13.5 },
                { 500, 472, 300, 10.5, 14 }, { 550, 522, 300, 11.5, 15 }, { 600, 571, 300, 12, 15.5 }, { 650, 620, 300, 12.5, 16 },
                { 700, 670, 300, 13, 17 }, { 800, 770, 300, 14, 18 }, { 900, 870, 300, 15, 20 }, { 1000, 970, 300, 16, 21 } };
            //2000-5000 druckt der Ausdruck als I-, 6000-8000 als H-Profile (profilTypes IPEo, HEA, HEB, HEM | HEMo, HEAA, HEAo);
            //für HEMo und HEAo ist keine eigene Normreihe bekannt, sie führen die Maße von HEM und HEA
            string[] namen = { "IPE", "HEA", "HEB", "HEM", "HEM", "HEAA", "HEA" };
            double[][,] tabellen = { ipe, hea, heb, hem, hem, heaa, hea };
            string[] reihen = { "IPE", "HEA", "HEB", "HEM", "HEMo", "HEAA", "HEAo" };
            // The three arrays are parallel and must each hold 7 entries in the order of the ids
            // 2000 to 8000. The name prefix comes from namen, not from the series name. This way
            // HEMo prints "HEM 300".
            for (int r = 0; r < 7; r++)
            {
                // The call order sets the list index: 1000 is 0, 2000 to 8000 are 1 to 7, 12100 is
                // 12, 19000 is 19. A new series must go at the end, or later indices move.
                var dim = reihe(2000 + 1000 * r, reihen[r]);
                for (int i = 0; i < tabellen[r].GetLength(0); i++)
                    dim.Add(new ProfilDimensionen(namen[r] + " " + tabellen[r][i, 0], tabellen[r][i, 1], tabellen[r][i, 2], tabellen[r][i, 3], tabellen[r][i, 4]));
            }

            //U-Profile UPN (DIN 1026-1): h, b, tw, tf, Abstand des Schwerpunkts vom Steg außen
            double[,] upn = {
                { 50, 38, 5, 7, 13.7 }, { 65, 42, 5.5, 7.5, 14.2 }, { 80, 45, 6, 8, 14.5 }, { 100, 50, 6, 8.5, 15.5 }, { 120, 55, 7, 9, 16 },
                { 140, 60, 7, 10, 17.5 }, { 160, 65, 7.5, 10.5, 18.4 }, { 180, 70, 8, 11, 19.2 }, { 200, 75, 8.5, 11.5, 20.1 },
                { 220, 80, 9, 12.5, 21.4 }, { 240, 85, 9.5, 13, 22.3 }, { 260, 90, 10, 14, 23.6 }, { 280, 95, 10, 15, 25.3 },
                { 300, 100, 10, 16, 27 }, { 320, 100, 14, 17.5, 26 }, { 350, 100, 14, 16, 24 }, { 380, 102, 13.5, 16, 23.8 }, { 400, 110, 14, 18, 26.5 } };
            var u = reihe(9000, "U_Profile");
            for (int i = 0; i < upn.GetLength(0); i++)
                u.Add(new ProfilDimensionen("UPN " + upn[i, 0], upn[i, 0], upn[i, 1], upn[i, 2], upn[i, 3], upn[i, 4] - upn[i, 1] / 2));

            //T-Profile (EN 10055): h = b, t, Abstand des Schwerpunkts vom Flansch außen
            double[,] t = {
                { 30, 4, 8.5 }, { 35, 4.5, 9.9 }, { 40, 5, 11.2 }, { 45, 5.5, 12.6 }, { 50, 6, 13.9 }, { 60, 7, 16.6 },
                { 70, 8, 19.4 }, { 80, 9, 22.2 }, { 100, 11, 27.4 }, { 120, 13, 32.8 }, { 140, 15, 38 } };
            var tp = reihe(10000, "T_Profile");
            for (int i = 0; i < t.GetLength(0); i++)
                tp.Add(new ProfilDimensionen("T " + t[i, 0], t[i, 0], t[i, 0], t[i, 1], t[i, 1], 0, t[i, 2] - t[i, 0] / 2));

            //Z-Profile (DIN 1027): h, b je Flansch, tw, tf; Breite ist die ganze Breite 2 b - tw
            double[,] zp = {
                { 30, 38, 4, 4.5 }, { 40, 40, 4.5, 5 }, { 50, 43, 5, 5.5 }, { 60, 45, 5, 6 }, { 80, 50, 6, 7 }, { 100, 55, 6.5, 8 },
                { 120, 60, 7, 9 }, { 140, 65, 8, 10 }, { 160, 70, 8.5, 11 }, { 180, 75, 9.5, 12 }, { 200, 80, 10, 13 } };
            var z = reihe(11000, "Z_Profile");
            for (int i = 0; i < zp.GetLength(0); i++)
                z.Add(new ProfilDimensionen("Z " + zp[i, 0], zp[i, 0], 2 * zp[i, 1] - zp[i, 2], zp[i, 2], zp[i, 3]));

            //Winkel (EN 10056-1), senkrechter Schenkel Hoehe, waagrechter Breite, Schwerpunkt e vom Rücken; gleichschenklig: a, t, e
            double[,] lg = {
                { 20, 3, 6 }, { 25, 3, 7.2 }, { 25, 4, 7.6 }, { 30, 3, 8.4 }, { 30, 4, 8.9 }, { 35, 4, 10 }, { 40, 4, 11.2 }, { 40, 5, 11.6 },
                { 45, 4.5, 12.5 }, { 50, 4, 13.6 }, { 50, 5, 14 }, { 50, 6, 14.5 }, { 60, 5, 16.4 }, { 60, 6, 16.9 }, { 60, 8, 17.7 },
                { 65, 7, 18.5 }, { 70, 6, 19.3 }, { 70, 7, 19.7 }, { 75, 6, 20.5 }, { 75, 8, 21.4 }, { 80, 8, 22.6 }, { 80, 10, 23.4 },
                { 90, 7, 24.5 }, { 90, 8, 25 }, { 90, 9, 25.4 }, { 90, 10, 25.8 }, { 100, 8, 27.4 }, { 100, 10, 28.2 }, { 100, 12, 29 },
                { 120, 10, 33.1 }, { 120, 12, 34 }, { 130, 12, 36.4 }, { 150, 10, 40.3 }, { 150, 12, 41.2 }, { 150, 15, 42.5 },
                { 160, 15, 44.9 }, { 180, 18, 51 }, { 200, 16, 55.2 }, { 200, 18, 56 }, { 200, 20, 56.8 }, { 200, 24, 58.4 },
                { 250, 28, 72.4 }, { 250, 35, 75 } };
            var l = reihe(12000, "L_Profile");
            // The two offsets have opposite signs for the same e. L 50x5: 14 - 25 = -11 and 25 -
            // 14 = 11. zahl keeps "L 45x4.5" from printing as "4,5" in cultures with a decimal
            // comma.
            for (int i = 0; i < lg.GetLength(0); i++)
                l.Add(new ProfilDimensionen("L " + lg[i, 0] + "x" + zahl(lg[i, 1]), lg[i, 0], lg[i, 0], lg[i, 1], 0, lg[i, 2] - lg[i, 0] / 2, lg[i, 0] / 2 - lg[i, 2]));
            //ungleichschenklig: a, b, t, Schwerpunkt entlang a, entlang b
            double[,] lu = {
                { 30, 20, 3, 9.9, 5 }, { 40, 20, 4, 14.7, 4.8 }, { 40, 25, 4, 13.6, 6.2 }, { 45, 30, 4, 14.8, 7.4 }, { 50, 30, 5, 17.3, 7.4 },
                { 60, 30, 5, 21.7, 6.8 }, { 60, 40, 5, 19.6, 9.7 }, { 60, 40, 6, 20, 10.1 }, { 65, 50, 5, 19.9, 12.5 }, { 70, 50, 6, 22.3, 12.5 },
                { 75, 50, 6, 24.4, 12.1 }, { 75, 50, 8, 25.2, 12.9 }, { 80, 40, 6, 28.5, 8.8 }, { 80, 40, 8, 29.4, 9.5 }, { 80, 60, 7, 25.1, 15.2 },
                { 100, 50, 6, 35.1, 10.5 }, { 100, 50, 8, 36, 11.3 }, { 100, 65, 7, 32.3, 15.1 }, { 100, 65, 8, 32.7, 15.5 }, { 100, 65, 10, 33.6, 16.3 },
                { 100, 75, 8, 31, 18.7 }, { 100, 75, 10, 31.9, 19.5 }, { 100, 75, 12, 32.7, 20.3 }, { 120, 80, 8, 38.3, 18.7 }, { 120, 80, 10, 39.2, 19.5 },
                { 120, 80, 12, 40, 20.3 }, { 125, 75, 8, 41.4, 16.8 }, { 125, 75, 10, 42.3, 17.6 }, { 125, 75, 12, 43.1, 18.4 }, { 135, 65, 8, 47.8, 13.4 },
                { 135, 65, 10, 48.8, 14.2 }, { 150, 75, 9, 52.6, 15.7 }, { 150, 75, 10, 53.1, 16.1 }, { 150, 75, 12, 54, 16.9 }, { 150, 75, 15, 55.2, 18.1 },
                { 150, 90, 10, 50, 20.4 }, { 150, 90, 12, 50.8, 21.2 }, { 150, 90, 15, 52.1, 22.3 }, { 150, 100, 10, 48.1, 23.4 }, { 150, 100, 12, 48.9, 24.2 },
                { 200, 100, 10, 69.3, 20.1 }, { 200, 100, 12, 70.3, 21 }, { 200, 100, 15, 71.6, 22.2 }, { 200, 150, 12, 60.8, 36.1 }, { 200, 150, 15, 62.1, 37.3 } };
            var w = reihe(12100, "Winkelprofil");
            for (int i = 0; i < lu.GetLength(0); i++)
                w.Add(new ProfilDimensionen("L " + lu[i, 0] + "x" + lu[i, 1] + "x" + lu[i, 2], lu[i, 0], lu[i, 1], lu[i, 2], 0, lu[i, 4] - lu[i, 1] / 2, lu[i, 0] / 2 - lu[i, 3]));

            //Flachstahl (EN 10058) Breite x Dicke; daraus das Kreuz (zwei gekreuzte Flachstähle) und der Doppelflachstahl
            //(zwei Flachstähle im Abstand ihrer Breite): für beide nennt der Code keine eigene Normreihe
            var fl = new List<double[]>();
            // Only thicknesses up to half the width are kept: 20 gets 5, 6, 8, 10, while 150 gets
            // all nine. The same list feeds X, Rechteckstahl and Doppelflachstahl, so all three
            // always have the same dimensions in the same order, sorted by width, then thickness.
            foreach (double b in new double[] { 20, 25, 30, 35, 40, 45, 50, 60, 70, 80, 90, 100, 120, 140, 150 })
                foreach (double d in new double[] { 5, 6, 8, 10, 12, 15, 20, 25, 30 })
                    if (d <= b / 2) fl.Add(new[] { b, d });
            var x = reihe(13000, "X_Profile");
            fl.ForEach(f => x.Add(new ProfilDimensionen("X " + f[0] + "x" + f[1], f[0], f[0], f[1], 0)));

            //Rund- und Vierkantstahl (EN 10060, EN 10059): Durchmesser bzw. Kante
            var rd = reihe(14000, "Rundstahl");
            foreach (double d in new double[] { 10, 12, 14, 16, 18, 20, 22, 25, 28, 30, 32, 35, 40, 45, 50, 55, 60, 65, 70, 75, 80, 90, 100, 110, 120, 130, 140, 150, 160, 180, 200 })
                rd.Add(new ProfilDimensionen("RD " + d, d, d, 0, 0));
            var vkt = reihe(15000, "Vierkantstahl");
            foreach (double a in new double[] { 10, 12, 14, 16, 18, 20, 22, 25, 28, 30, 32, 35, 40, 45, 50, 55, 60, 65, 70, 75, 80, 90, 100, 110, 120, 130, 140, 150 })
                vkt.Add(new ProfilDimensionen("VKT " + a, a, a, 0, 0));
            var flach = reihe(16000, "Rechteckstahl");
            // Here the thickness is the second outline dimension and the wall thickness stays 0. X
            // and Doppelflachstahl instead use the width twice and the thickness as wall.
            fl.ForEach(f => flach.Add(new ProfilDimensionen("FL " + f[0] + "x" + f[1], f[0], f[1], 0, 0)));
            var dfl = reihe(17000, "Doppelflachstahl");
            fl.ForEach(f => dfl.Add(new ProfilDimensionen("2 FL " + f[0] + "x" + f[1], f[0], f[0], f[1], 0)));

            //Hohlprofile (EN 10210 / EN 10219): Rundrohr D x t, Quadratrohr a x t, Rechteckrohr h x b x t
            double[,] ro = {
                { 21.3, 2.3 }, { 21.3, 2.6 }, { 26.9, 2.3 }, { 26.9, 2.6 }, { 33.7, 2.6 }, { 33.7, 3.2 }, { 42.4, 2.6 }, { 42.4, 3.2 },
                { 48.3, 2.6 }, { 48.3, 3.2 }, { 48.3, 4 }, { 60.3, 3.2 }, { 60.3, 4 }, { 76.1, 3.2 }, { 76.1, 4 }, { 88.9, 3.2 },
                { 88.9, 4 }, { 88.9, 5 }, { 101.6, 4 }, { 114.3, 4 }, { 114.3, 5 }, { 139.7, 4 }, { 139.7, 5 }, { 168.3, 5 },
                { 168.3, 6.3 }, { 193.7, 6.3 }, { 219.1, 6.3 }, { 219.1, 8 }, { 244.5, 8 }, { 273, 8 }, { 323.9, 8 } };
            var rohr = reihe(18000, "Stahlrohr");
            for (int i = 0; i < ro.GetLength(0); i++)
                rohr.Add(new ProfilDimensionen("RO " + zahl(ro[i, 0]) + "x" + zahl(ro[i, 1]), ro[i, 0], ro[i, 0], ro[i, 1], 0));
            double[,] qro = {
                { 40, 2 }, { 40, 3 }, { 40, 4 }, { 50, 2 }, { 50, 3 }, { 50, 4 }, { 50, 5 }, { 60, 3 }, { 60, 4 }, { 60, 5 },
                { 70, 3 }, { 70, 4 }, { 70, 5 }, { 80, 3 }, { 80, 4 }, { 80, 5 }, { 80, 6.3 }, { 90, 4 }, { 90, 5 }, { 90, 6.3 },
                { 100, 4 }, { 100, 5 }, { 100, 6.3 }, { 100, 8 }, { 100, 10 }, { 120, 4 }, { 120, 5 }, { 120, 6.3 }, { 120, 8 }, { 120, 10 },
                { 140, 5 }, { 140, 6.3 }, { 140, 8 }, { 140, 10 }, { 150, 5 }, { 150, 6.3 }, { 150, 8 }, { 150, 10 }, { 160, 6.3 }, { 160, 8 },
                { 160, 10 }, { 180, 6.3 }, { 180, 8 }, { 180, 10 }, { 200, 6.3 }, { 200, 8 }, { 200, 10 }, { 200, 12.5 }, { 250, 8 }, { 250, 10 },
                { 250, 12.5 }, { 300, 10 }, { 300, 12.5 } };
            var q = reihe(19000, "Vierkantrohr");
            // The start picks index 20 of this series, currently QRO 100x4. Inserting rows before
            // it changes that choice.
            for (int i = 0; i < qro.GetLength(0); i++)
                q.Add(new ProfilDimensionen("QRO " + qro[i, 0] + "x" + zahl(qro[i, 1]), qro[i, 0], qro[i, 0], qro[i, 1], 0));
            double[,] rro = {
                { 50, 30, 2 }, { 50, 30, 3 }, { 60, 40, 3 }, { 60, 40, 4 }, { 80, 40, 3 }, { 80, 40, 4 }, { 80, 60, 4 }, { 100, 50, 4 },
                { 100, 50, 5 }, { 100, 60, 4 }, { 100, 60, 5 }, { 120, 60, 4 }, { 120, 60, 5 }, { 120, 80, 5 }, { 120, 80, 6.3 },
                { 140, 80, 5 }, { 140, 80, 6.3 }, { 150, 100, 5 }, { 150, 100, 6.3 }, { 160, 80, 5 }, { 160, 80, 6.3 }, { 180, 100, 6.3 },
                { 200, 100, 6.3 }, { 200, 100, 8 }, { 200, 120, 6.3 }, { 200, 120, 8 }, { 250, 150, 8 }, { 250, 150, 10 }, { 300, 200, 10 } };
            var rr = reihe(20000, "Rechteckrohr");
            for (int i = 0; i < rro.GetLength(0); i++)
                rr.Add(new ProfilDimensionen("RRO " + rro[i, 0] + "x" + rro[i, 1] + "x" + zahl(rro[i, 2]), rro[i, 0], rro[i, 1], rro[i, 2], 0));
        }

        private static ObservableCollection<ProfilDimensionen> reihe(int id, string bezeichnung)
        {
            var leer = new ObservableCollection<ProfilDimensionen>();
            // Adds go to the collection the Profilreihe exposes, not to the local variable. So
            // they land in the series whatever the constructor does with the ref argument.
            var r = new Profilreihe(id, bezeichnung, null, null, ref leer);
            ProfilreiheDataList.Add(r);
            return r.ProfilDimensionen;
        }

        private static string zahl(double wert)
        {
            // Names built by plain concatenation use the current culture. Only whole numbers go
            // that way, and every value that can have a fraction, like 2.3, 4.5 or 6.3, goes
            // through here so it prints with a point.
            return wert.ToString(CultureInfo.InvariantCulture);
        }
    }
}
