/*
 * Validates the anchor-plate geometry and anchor arrangement against the current input. Each check
 * returns true when it passes and otherwise appends a Meldungen entry to a message list. Two
 * geometric checks compare polygons: profile corners from EingabeActionAbt.BerechneProfilEckpunkte
 * against the plate outline, and sampled hole outlines around each dowel position against the
 * profile outline. Three rule checks use edge flags, Vxd, Vyd, MzdSP, gap flags and the hole
 * layout to decide whether unfilled gaps or slotted holes are acceptable under shear (Querlast).
 * All of them read the shared static fields ivm and mvm; only the two profile checks assign mvm,
 * so the later checks depend on it having been set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SharedLib.Actions;
using SharedLib.ViewModels;
using SharedLib.Backend;
using SharedLib.Models;
using SharedLib.SharedViews;

namespace SharedLib.Calculation;

public abstract partial class Kontrolle
{
    /// <summary>
    /// Returns false and adds one entry to MeldungenListeAbt when any corner of the first profile
    /// polygon fails ContainsPoint2D against SelectedAnkerPlatte.PlattenEckpunkte. One failing
    /// corner is enough, and further failures only set the same flag again, so at most one message
    /// is added per call.
    /// </summary>
    private static bool checkProfilAnkerplatte()
    {
        // Refreshes the shared mvm field from the main window before this and later checks read
        // it.
        mvm = sharedMainWindow.mainViewModel;
        bool valid = true;
        // Profile series with Id 1000 skip the check and pass without any message.
        if (ivm.SelectedProfilreihe.Id == 1000) return valid;

        bool tooClose = false;

        // Corners are computed in "Fehler" mode, and only the first polygon, Eckpunkte[0], is
        // tested, so the call is expected to return at least one polygon.
        List<List<Point2D>> Eckpunkte = new List<List<Point2D>>(EingabeActionAbt.BerechneProfilEckpunkte("Fehler"));
        foreach (var point in Eckpunkte[0])
        {
            if (!ContainsPoint2D(point, ivm.SelectedAnkerPlatte.PlattenEckpunkte))
            {
                tooClose = true;
            }
        }

        if (tooClose)
        {
            // This message goes to the main view model's MeldungenListeAbt, not to an
            // ErgebnisViewModel as in the rule checks further down.
            sharedMainWindow.mainViewModel.
               MeldungenListeAbt.Add(new Meldungen(30, "Das_Profil_ist_nicht_vollstaendig_auf_der_Ankerplatte_angeordnet.", false, "", false, ""));
            valid = false;
        }

        return valid;
    }

    /// <summary>
    /// Tests every dowel hole against the profile outline. typ selects both the outline passed to
    /// BerechneProfilEckpunkte and the reaction. With "Warnung", a hit only records the dowel
    /// number for a warning and the method still returns true. With any other value, a hit sets
    /// tooClose, adds one error and returns false.
    /// </summary>
    private static bool checkLoecherProfil(string typ)
    {
        mvm = sharedMainWindow.mainViewModel;
        bool valid = true;
        if (ivm.SelectedProfilreihe.Id == 1000) return valid;
        bool tooClose = false;
        // Holds the comma-separated dowel numbers that hit the profile in "Warnung" mode; it stays
        // empty in any other mode.
        string Ankerwall = "";
        var points = new List<List<Point2D>>(EingabeActionAbt.BerechneProfilEckpunkte(typ));
        // Profile series 17000 is tested as two separate polygons built from the two halves of the
        // first point list, rather than as one polygon.
        if (ivm.SelectedProfilreihe.Id == 17000)
        {
            List<Point2D> linksOben = new List<Point2D>();
            List<Point2D> rechtsUnten = new List<Point2D>();
            // The split is by index. With 10 points, indices 0–4 go to linksOben and 5–9 to
            // rechtsUnten. With 9 points, integer division gives 4, so the second half takes the
            // extra point (0–3 and 4–8).
            for(int x = 0; x < points[0].Count() / 2; x++)
            {
                linksOben.Add(points[0][x]);
            }
            for (int j = points[0].Count() / 2; j < points[0].Count(); j++)
            {
                rechtsUnten.Add(points[0][j]);
            }
            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                // The tested hole is at least as large as the washer diameter in each direction: a
                // plate hole 14 wide and 14 high with a washer diameter of 24 is tested as 24 by
                // 24.
                double breit = Math.Max(mvm.DuebelListe[i].Loch.ApLoch.Breite, mvm.SelectedAnchor.Av_DurchmesserUScheibe);
                double hoch = Math.Max(mvm.DuebelListe[i].Loch.ApLoch.Hoehe, mvm.SelectedAnchor.Av_DurchmesserUScheibe);
                // createHole returns outline points relative to the hole centre. Each point is
                // then shifted by the dowel position, with MyPosition.Z used as the 2D y
                // coordinate.
                List<Point2D> erzeugungArray = SharedViews.DruckEditor.createHole(breit, hoch, 16);
                // This per-dowel flag is reset for each dowel, so only dowels with their own hit
                // are listed.
                bool tooCloseB = false;
                foreach(Point2D p in erzeugungArray)
                {
                    Point2D toCheck = new Point2D(mvm.DuebelListe[i].MyPosition.X + p.X, mvm.DuebelListe[i].MyPosition.Z + p.Y);
                    // A point inside either half counts as a hit. Both ifs may fire for the same
                    // point, which only sets the same flag again.
                    if (ContainsPoint2D(toCheck, linksOben))
                    {
                        if(typ == "Warnung")
                            tooCloseB = true;
                        else
                            tooClose = true;
                    }
                    if (ContainsPoint2D(toCheck, rechtsUnten))
                    {
                        if (typ == "Warnung")
                            tooCloseB = true;
                        else
                            tooClose = true;
                    }
                }
                if (tooCloseB)
                {
                    // A number whose text already appears in Ankerwall is skipped. Otherwise it is
                    // appended with a ", " separator after the first entry, e.g. dowels 3 and 5
                    // give "3, 5".
                    if (!Ankerwall.Contains(mvm.DuebelListe[i].DuebelNummer.ToString()))
                    {
                        if (Ankerwall == "")
                        {
                            Ankerwall = mvm.DuebelListe[i].DuebelNummer.ToString();
                        }
                        else
                        {
                            Ankerwall = Ankerwall + ", " + mvm.DuebelListe[i].DuebelNummer.ToString();
                        }
                    }
                }

            }

        }
        else
        {
            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                double breit = Math.Max(mvm.DuebelListe[i].Loch.ApLoch.Breite, mvm.SelectedAnchor.Av_DurchmesserUScheibe);
                double hoch = Math.Max(mvm.DuebelListe[i].Loch.ApLoch.Hoehe, mvm.SelectedAnchor.Av_DurchmesserUScheibe);
                List<Point2D> erzeugungArray = SharedViews.DruckEditor.createHole(breit, hoch, 16);
                bool tooCloseB = false;
                foreach (Point2D p in erzeugungArray)
                {
                    double x = mvm.DuebelListe[i].MyPosition.X + p.X;
                    double y = mvm.DuebelListe[i].MyPosition.Z + p.Y;

                    // Unlike the 17000 branch, coordinates are rounded to four decimals before
                    // ContainsPoint2D is called.
                    Point2D toCheck = new Point2D(  Math.Round(x,4), 
                                                    Math.Round(y,4));
                    // In this branch the whole first polygon from BerechneProfilEckpunkte(typ) is
                    // the test area.
                    if (ContainsPoint2D(toCheck, points[0]))
                    {
                        if (typ == "Warnung")
                            tooCloseB = true;
                        else
                            tooClose = true;
                    }
                }
                if (tooCloseB)
                {
                    if (!Ankerwall.Contains(mvm.DuebelListe[i].DuebelNummer.ToString()))
                    {
                        if (Ankerwall == "")
                        {
                            Ankerwall = mvm.DuebelListe[i].DuebelNummer.ToString();
                        }
                        else
                        {
                            Ankerwall = Ankerwall + ", " + mvm.DuebelListe[i].DuebelNummer.ToString();
                        }
                    }
                }

            }

        }

        // tooClose can only be true outside "Warnung" mode. So the error branch takes precedence,
        // and the warning branch runs only in "Warnung" mode when at least one dowel is listed.
        if (tooClose)
        {
            sharedMainWindow.mainViewModel.
                MeldungenListeAbt.Add(new Meldungen(30, "Mindestens_ein_Anker_kollidiert_mit_dem_Profil.", false, "", false, ""));
            valid = false;
        }
        else if (Ankerwall != "")
        {
            // The warning is added to both MeldungenListeAbt and FehlerListe, with the dowel list
            // after the "Anker_Nr_ph::" prefix, e.g. "Anker_Nr_ph::3, 5". valid stays true.
            sharedMainWindow.mainViewModel.MeldungenListeAbt.Add(new Meldungen(10, "Anker_Nr_ph::" + Ankerwall.ToString(), "Das_Durchgangsloch_befindet_sich_moeglicherweise_zu_nah_am_Profil_Eine_Ueberpruefung_der_Geometrien_fuer_die_Montage_wird_empfohlen.", ""));
            sharedMainWindow.mainViewModel.FehlerListe.Add(new Meldungen(10, "Anker_Nr_ph::" + Ankerwall.ToString(), false, "Das_Durchgangsloch_befindet_sich_moeglicherweise_zu_nah_am_Profil_Eine_Ueberpruefung_der_Geometrien_fuer_die_Montage_wird_empfohlen.", false, ""));
            // StatusAnkerplatte is set to 2 only on this warning path; nothing else in this method
            // changes it.
            mvm.StatusAnkerplatte = 2;
        }
        return valid;
    }

    /// <summary>
    /// Checks whether a line of three or more holes along a checked edge requires gap filling. It
    /// returns true with no message unless QuerlastVorhanden is set and DuebelListe has more than
    /// two dowels. Messages go to evm.MeldungenListe, and only the unfilled-gap case returns false.
    /// </summary>
    private static bool checkAnkeranordnung(ref ErgebnisViewModel evm)
    {
        var valid = true;
        var wantGap = false;

        if (ivm.SelectedEinwirkungen.QuerlastVorhanden && sharedMainWindow.mainViewModel.DuebelListe.Count() > 2)
        {
            // Holes with the same AchsX value form one line. A line of three or more, together
            // with the left or right edge flag, requests gap filling. The ordering does not change
            // the result, because any qualifying group sets the same flag.
            var loecherX = ivm.SelectedAnkerGruppe.Loecher.GroupBy(x => x.AchsX)  //first grouping
                .OrderBy(newGroup => newGroup.Key)
                .ToList();

            foreach (var posX in loecherX)
            {
                if (posX.Count() >= 3)
                {

                    if (ivm.RandLinksChecked || ivm.RandRechtsChecked)                    
                    {
                        wantGap = true;                        
                    }
                }
            }

            // Same test for lines with equal AchsY, paired with the top or bottom edge flag.
            var loecherY = ivm.SelectedAnkerGruppe.Loecher.GroupBy(y => y.AchsY)
                .OrderBy(newGroup => newGroup.Key)
                .ToList();

            foreach (var posY in loecherY)
            {
                if (posY.Count() >= 3)
                {
                    if (ivm.RandObenChecked || ivm.RandUntenChecked)
                    {
                        wantGap = true;
                    }
                }
            }

            // Only SelectedBemessungsverfahren Id 0 enforces the rule; other methods return true
            // without messages.
            if (wantGap && ivm.SelectedBemessungsverfahren.Id==0)
            {
                // Fails when GapFilled is false, or when the slotted-hole field is visible and
                // GapLLfilled is false. It reads the shared mvm, which this method does not
                // assign.
                if (!ivm.GapFilled || (mvm.LanglochTbVisible == Visibility.Visible && !ivm.GapLLfilled))
                {
                    evm.MeldungenListe.Add(new Meldungen(30, "Wenn_mehr_als_zwei_Duebel_parallel_an_einem_Rand_angeordnet_sind_ist_eine_Verfuellung_des_Ringspaltes_notwendig_um_eine_gleichmaessige_Querlastverteilung_auf_alle_randnahen_Duebel_zu_gewaehrleisten.", false, "Alternativ_bietet_die_Bemessung_nach_EN1992-4_Fachpublikationen_eine_ingenieursmaessige_Loesung.", false, ""));
                    valid = false;
                }
                else if (sharedMainWindow.mainViewModel.DuebelListe.Count() > 3)
                {
                    // With the gap filled and more than three dowels, this entry (first argument
                    // 1, third true) is added, but valid stays true.
                    evm.MeldungenListe.Add(new Meldungen(1, "Die_gleichmaessige_Querlastverteilung_auf_ALLE_Duebel_ist_durch_die_EN1992-4_2018_nicht_abgedeckt_auch_wenn_der_Ringspalt_verfuellt_ist.", true, "Die_Bemessung_nach_EN_1992-4_Fachpublikationen_bietet_eine_ingenieursmaeßige_Loesung.", false, ""));
                }
            }
        }
        return valid;
    }

    /// <summary>
    /// Decides whether the anchor group code in Ankergruppe642 can take the shear without gap
    /// filling. It applies only when QuerlastVorhanden is set, at least one edge flag is checked
    /// and StdAnkergruppe is false. Otherwise, or when the relevant gap is filled, it returns true.
    /// On failure one error goes to evm.MeldungenListe.
    /// </summary>
    private static bool checkAnkeranordnung642(ref ErgebnisViewModel evm)
    {
        var valid = true;
        bool enable = false;
        // enable becomes true when any of the four edge flags is set; the else-if chain gives the
        // same result as OR-ing them.
        if (ivm.RandLinksChecked) enable = true;
        else if (ivm.RandRechtsChecked) enable = true;
        else if (ivm.RandObenChecked) enable = true;
        else if (ivm.RandUntenChecked) enable = true;
        // The single & evaluates both operands but gives the same result as && here.
        if (ivm.SelectedEinwirkungen.QuerlastVorhanden & enable && !sharedMainWindow.mainViewModel.StdAnkergruppe) 
        {
            // Picks the gap flag that applies: GapFilled when the slotted-hole field is not
            // visible, GapLLfilled when it is. The switch below runs only when that flag is false.
            if ((mvm.LanglochTbVisible != Visibility.Visible && !ivm.GapFilled || (mvm.LanglochTbVisible == Visibility.Visible && !ivm.GapLLfilled)))
            {
                // Any non-zero MzdSP fails at once, whatever the group code. Equals(0.0) is an
                // exact comparison, so even a tiny residual value fails.
                if (!ivm.SelectedEinwirkungen.MzdSP.Equals(0.0))
                {
                    valid = false;
                }
                else
                {
                    // Each listed code uses one of three rules. Codes 13501, 13503, 14302, 14411,
                    // 14413, 14523, 14526, 14623 and 14626 pass only with the top and bottom edges
                    // unchecked and Vyd zero. Codes 13502, 13504, 14303, 14412, 14414, 14524,
                    // 14525, 14624 and 14625 pass only with the left and right edges unchecked and
                    // Vxd zero. Codes 14301, 14521, 14522, 14621 and 14622 pass when Vxd or Vyd is
                    // zero.
                    switch (sharedMainWindow.mainViewModel.Ankergruppe642)
                    {
                        case 13501:
                            // Example: code 13501 with only the left edge checked, Vxd 5 and Vyd 0
                            // passes. The same input with Vyd 2, or with the top edge checked,
                            // fails.
                            if (ivm.RandObenChecked == false && ivm.RandUntenChecked == false && ivm.SelectedEinwirkungen.Vyd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;

                        case 13502:
                            if (ivm.RandRechtsChecked == false && ivm.RandLinksChecked == false && ivm.SelectedEinwirkungen.Vxd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;

                        case 13503:
                            if (ivm.RandObenChecked == false && ivm.RandUntenChecked == false && ivm.SelectedEinwirkungen.Vyd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;

                        case 13504:
                            if (ivm.RandRechtsChecked == false && ivm.RandLinksChecked == false && ivm.SelectedEinwirkungen.Vxd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;

                        case 14301:

                            // For this rule the edge flags are not consulted: Vxd 5 with Vyd 0
                            // passes, while Vxd 5 with Vyd 3 fails.
                            if (ivm.SelectedEinwirkungen.Vxd.Equals(0.0) == true || ivm.SelectedEinwirkungen.Vyd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }
                            break;

                        case 14302:
                            if (ivm.RandObenChecked == false && ivm.RandUntenChecked == false && ivm.SelectedEinwirkungen.Vyd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;

                        case 14303:
                            if (ivm.RandRechtsChecked == false && ivm.RandLinksChecked == false && ivm.SelectedEinwirkungen.Vxd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;

                        case 14411:
                            if (ivm.RandObenChecked == false && ivm.RandUntenChecked == false && ivm.SelectedEinwirkungen.Vyd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;

                        case 14412:
                            if (ivm.RandRechtsChecked == false && ivm.RandLinksChecked == false && ivm.SelectedEinwirkungen.Vxd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;

                        case 14413:
                            if (ivm.RandObenChecked == false && ivm.RandUntenChecked == false && ivm.SelectedEinwirkungen.Vyd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;

                        case 14414:
                            if (ivm.RandRechtsChecked == false && ivm.RandLinksChecked == false && ivm.SelectedEinwirkungen.Vxd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;

                        case 14521:
                            if (ivm.SelectedEinwirkungen.Vxd.Equals(0.0) == true || ivm.SelectedEinwirkungen.Vyd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }
                            break;

                        case 14523:
                            if (ivm.RandObenChecked == false && ivm.RandUntenChecked == false && ivm.SelectedEinwirkungen.Vyd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;

                        case 14525:
                            if (ivm.RandRechtsChecked == false && ivm.RandLinksChecked == false && ivm.SelectedEinwirkungen.Vxd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;

                        case 14522:
                            if (ivm.SelectedEinwirkungen.Vxd.Equals(0.0) == true || ivm.SelectedEinwirkungen.Vyd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }
                            break;

                        case 14524:
                            if (ivm.RandRechtsChecked == false && ivm.RandLinksChecked == false && ivm.SelectedEinwirkungen.Vxd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;

                        case 14526:
                            if (ivm.RandObenChecked == false && ivm.RandUntenChecked == false && ivm.SelectedEinwirkungen.Vyd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;

                        case 14621:
                            if (ivm.SelectedEinwirkungen.Vxd.Equals(0.0) == true || ivm.SelectedEinwirkungen.Vyd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }
                            break;

                        case 14623:
                            if (ivm.RandObenChecked == false && ivm.RandUntenChecked == false && ivm.SelectedEinwirkungen.Vyd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;

                        case 14625:
                            if (ivm.RandRechtsChecked == false && ivm.RandLinksChecked == false && ivm.SelectedEinwirkungen.Vxd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;

                        case 14622:
                            if (ivm.SelectedEinwirkungen.Vxd.Equals(0.0) == true || ivm.SelectedEinwirkungen.Vyd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }
                            break;

                        case 14624:
                            if (ivm.RandRechtsChecked == false && ivm.RandLinksChecked == false && ivm.SelectedEinwirkungen.Vxd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;

                        case 14626:
                            if (ivm.RandObenChecked == false && ivm.RandUntenChecked == false && ivm.SelectedEinwirkungen.Vyd.Equals(0.0) == true)//Einheitlich ohne MzdSP
                            {
                                valid = true;
                            }
                            else
                            {
                                valid = false;
                            }

                            break;
                        // Any code not listed above fails, so a new group code needs its own case
                        // to pass without gap filling.
                        default:
                            valid = false;
                            break;
                    }
                }

                // Both variants carry the same main text. When SelectedAnchor.Property_gapFilling
                // is false, the hint states that gap filling is not possible for the chosen
                // anchor.
                if (valid == false)
                {
                    if (mvm.SelectedAnchor.Property_gapFilling == false)
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Die_eingegebene_Kombination_aus_Ankeranordnung_und_Einwirkung_erfordert_eine_Ringspaltverfuellung_um_eine_gleichmaessige_Querlastverteilung_auf_alle_Duebel_zu_gewaehrleisten.", false, "Ringspaltverfuellung_bei_gewaehlten_Anker_nicht_moeglich.", false, ""));
                    }
                    else
                    {
                        evm.MeldungenListe.Add(new Meldungen(30, "Die_eingegebene_Kombination_aus_Ankeranordnung_und_Einwirkung_erfordert_eine_Ringspaltverfuellung_um_eine_gleichmaessige_Querlastverteilung_auf_alle_Duebel_zu_gewaehrleisten.", false, "", false, ""));
                    }
                }
            }
        }
        return valid;
    }

    /// <summary>
    /// Checks slotted holes against the loads. Load case Id 3 with the slotted-hole field visible
    /// fails outright. Then, if GapLLfilled is false, it fails for each direction in which every
    /// dowel has a slot and the matching Vxd or Vyd is non-zero. Messages go to evm.MeldungenListe,
    /// and several can be added in one call.
    /// </summary>
    private static bool checkLanglochanordnung(ref ErgebnisViewModel evm)
    {
        bool valid = true;
        #region Anbau
        int kraftInXLL = 0;
        int kraftInYLL = 0;
        // This failure does not return early, so the direction messages below can follow it in the
        // same call.
        if (ivm.SelectedEinwirkungen.SelectedEinwirkung.Id == 3 && sharedMainWindow.mainViewModel.LanglochTbVisible == Visibility.Visible)
        {
            evm.MeldungenListe.Add(new Meldungen(30, "Die_Bemessung_von_ermuedungsrelevanten_Beanspruchungen_ist_nur_in_Anbauteilen_mit_Rundloechern_in_den_zugelassenen_Durchmessern_moeglich.", "", ""));
            valid = false;
        }
        #endregion
        #region Ankerplatte(Ach * 3) und Betonelement
        // When the slotted gap is filled, slots are not counted and only the load-case test above
        // applies.
        if (!ivm.GapLLfilled)
        {
            for (int i = 0; i < mvm.DuebelListe.Count(); i++)
            {
                // A slot dimension above 1 counts as a slot in that direction, and one dowel can
                // count in both X and Y.
                if (mvm.DuebelListe.ElementAt(i).Loch.LangLoch.Breite > 1)
                {
                    kraftInXLL++;
                }
                if (mvm.DuebelListe.ElementAt(i).Loch.LangLoch.Hoehe > 1)
                {
                    kraftInYLL++;
                }
            }
            // Example: four dowels, all with LangLoch.Breite 20, give kraftInXLL 4, equal to the
            // count, so a non-zero Vxd fails; with three of four slotted, no message is added. An
            // empty DuebelListe matches both counts at 0.
            if (mvm.DuebelListe.Count() == kraftInXLL)
            {
                if (!ivm.SelectedEinwirkungen.Vxd.Equals(0.0))
                {
                    evm.MeldungenListe.Add(new Meldungen(30, "Es_sind_ausschliesslich_unverfuellte_Langloecher_in_Richtung_der_angreifenden_Querlast_angeordnet_Bitte_Lochanordnung_pruefen.", false, "", false, ""));
                    valid = false;
                }
            }
            // Same test in Y with Vyd. It runs even when the X test has already failed, so two
            // identical messages can be added.
            if (mvm.DuebelListe.Count() == kraftInYLL)
            {
                if (!ivm.SelectedEinwirkungen.Vyd.Equals(0.0))
                {
                    evm.MeldungenListe.Add(new Meldungen(30, "Es_sind_ausschliesslich_unverfuellte_Langloecher_in_Richtung_der_angreifenden_Querlast_angeordnet_Bitte_Lochanordnung_pruefen.", false, "", false, ""));
                    valid = false;
                }
            }
        }
        #endregion

        return valid;
    }
}
