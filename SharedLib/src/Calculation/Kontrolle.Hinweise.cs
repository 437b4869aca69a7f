/*
 * Rebuilds the note list mvm.HinweisListe for one printed Einwirkung. getHinweise clears the list
 * and then appends Meldungen (info or warning, identified by text keys) chosen from the printed
 * load case and its Ergebnis, the selected anchor and the input view model. It ends with a
 * disclaimer, a blank line and the literature references, and the order of the Add calls is the
 * display order. The rest of the file holds geometry helpers: point-to-line distance in 2D and 3D,
 * and a point-in-polygon test built from per-edge crossing signs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SharedLib.Models;
using SharedLib;
using SharedLib.ViewModels;
using SharedLib.Backend;
namespace SharedLib.Calculation
{
    public abstract partial class Kontrolle
    {
        /// <summary>
        /// These are read once, when the type is first initialized, so a mainViewModel replaced
        /// later is not seen here. ivm is read through mvm, and static initializers in one file run
        /// in textual order, so swapping these two lines would dereference a null mvm.
        /// </summary>
        private static MainViewModel mvm = sharedMainWindow.mainViewModel;
        private static InputViewModel ivm = mvm.InputViewModel;
        private static bool boolKraefteRechnen = true;
        /// <summary>
        /// getHinweise reads this flag for the static-load warning but does not set it, so it must
        /// be set before the call for that warning to be suppressed.
        /// </summary>
        private static bool statLFvorhanden = false;
        private static bool seisLFvorhanden = false;
        private static bool brandLFvorhanden = false;
        private static bool fatigueLFvorhanden = false;
        private static List<List<string>> sammlung = new List<List<string>>();

        /// <summary>
        /// Clears the list first, so repeated calls rebuild it rather than add duplicates. Apart
        /// from the list it writes no state; it only reads printingEinwirkung, ivm and mvm.
        /// </summary>
        public static void getHinweise(Einwirkungen printingEinwirkung)
        {
            mvm.HinweisListe.Clear();

            // Hinweis zum Detaillierten Ausdruck
            if (sharedMainWindow.mainViewModel.SelectedLaengeAusdruck.Id == 1)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Die_vollstaendigen_Nachweise_finden_Sie_im_detaillierten_Ausdruck."));
            }

            // Hinweise zu Ermüdungsrelevanten Lasten
            if (printingEinwirkung.SelectedEinwirkung.Id == 3 && !printingEinwirkung.Ergebnis.ZugkraefteVorhanden
                && printingEinwirkung.Ergebnis.SummeZuglastStat > 0)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Warnung, "Die_Bemessung_enthaelt_Einwirkungen_ohne_ermuedungsrelevanten_Anteil_fuer_die_ein_zusaetzlicher_statischer_quasistatischer_Nachweis_erforderlich_ist."));
            }
            else if (printingEinwirkung.SelectedEinwirkung.Id == 3 && !printingEinwirkung.Ergebnis.QuerkraefteVorhanden
                && printingEinwirkung.Ergebnis.MaxQuerlastStat > 0)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Warnung, "Die_Bemessung_enthaelt_Einwirkungen_ohne_ermuedungsrelevanten_Anteil_fuer_die_ein_zusaetzlicher_statischer_quasistatischer_Nachweis_erforderlich_ist."));
            }
            if (printingEinwirkung.SelectedEinwirkung.Id == 3)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Warnung, "Die_absoluten_Maximalwerte_der_ermuedungsrelevanten_Einwirkungen_sind_zusaetzlich_als_statisch_quasi_statische_Einwirkungen_mit_entsprechenden_Sicherheitsfaktoren_nachzuweisen.", true, " "));
            }

            if (ivm.SelectedBohrlochart.Id > 0 && sharedMainWindow.mainViewModel.InputViewModel.SelectedAnchorMaterial.AnkermaterialID < 400)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Warnung, "In_feuchten_oder_wassergefuellten_Bohrloechern_wird_der_Einsatz_von_EdelstahlAnkern_empfohlen.", "", ""));
            }

            // Applies only when a reduced minimum exists (Av_tfixminred > 0) and the entered
            // DimtText is below Av_tfixmin. Anchor types other than the four listed get no note
            // even when this holds.
            if (mvm.SelectedAnchor.Av_tfixminred > 0 && ivm.DimtText < mvm.SelectedAnchor.Av_tfixmin)
            {
                if (ivm.SelectedAnchorType.AnkerID == 63000)
                {
                    mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Die_Anbauteildicke_darf_abhaengig_von_der_Querlast_bis_auf_die_Dicke_der_Senkscheibe_reduziert_werden."));
                    mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Bei_Anwendung_der_reduzierten_Anbauteildicke_ist_nachzuweisen_dass_die_vorhandene_Querlast_vollstaendig_in_die_Distanzhuelse_eingeleitet_werden_kann"));
                }
                else if (ivm.SelectedAnchorType.AnkerID == 41000 || ivm.SelectedAnchorType.AnkerID == 42000 || ivm.SelectedAnchorType.AnkerID == 43000)
                {
                    mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Die_Anbauteildicke_kann_bis_zum_Wert_der_Vorsteckmontage_reduziert_werden_wenn_die_Querlast_mit_Hebelarm_bemessen_wird."));
                }
            }

            // Finds the smallest edge distance over all dowels, counting only the edges whose
            // checkbox is set. With no edge checked or an empty DuebelListe, mindestAbstand stays
            // at +infinity and no warning is added. Example: Av_cmin1 = 100 and checked RandLinks
            // values 120 and 80 give 80 < 100, so the warning is added with "c < 100 mm".
            if (ivm.SelectedAnchorType.AnkerID == 93000)
            {
                double rand = sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin1;
                double mindestAbstand = Double.PositiveInfinity;
                for (int i = 0; i < sharedMainWindow.mainViewModel.DuebelListe.Count(); i++)
                {
                    if (ivm.RandRechtsChecked && sharedMainWindow.mainViewModel.DuebelListe[i].RandRechts < mindestAbstand)
                        mindestAbstand = sharedMainWindow.mainViewModel.DuebelListe[i].RandRechts;
                    if (ivm.RandLinksChecked && sharedMainWindow.mainViewModel.DuebelListe[i].RandLinks < mindestAbstand)
                        mindestAbstand = sharedMainWindow.mainViewModel.DuebelListe[i].RandLinks;
                    if (ivm.RandObenChecked && sharedMainWindow.mainViewModel.DuebelListe[i].RandOben < mindestAbstand)
                        mindestAbstand = sharedMainWindow.mainViewModel.DuebelListe[i].RandOben;
                    if (ivm.RandUntenChecked && sharedMainWindow.mainViewModel.DuebelListe[i].RandUnten < mindestAbstand)
                        mindestAbstand = sharedMainWindow.mainViewModel.DuebelListe[i].RandUnten;
                }
                // The text after "::" travels with the key. ToString uses the current culture, so
                // a fractional value may print with a comma.
                string flScheiben = "c < " + rand.ToString() + " mm";
                if (mindestAbstand < rand)
                    mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Warnung, "Bei_einem_Randabstand_c_xxx_ist_eine_Randbewehrung_d8mm_erforderlich.::" + flScheiben, false, "", true));
            }
            // Hinweise für Verankerungsgrund
            string suffix = "ttohneFasern";
            if (ivm.SelectedFasern.Id == 1)
                suffix = "ttmitFasern";
            mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Verankerungsgrund", false, ": ", false, suffix));

            // Hinweise bei fck > 60 MPa
            if (ivm.Fck > 60)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Gemaess_EN1992_4_darf_die_zur_Berechnung_verwendete_Betonfestigkeit_fck_den_Wert_von_60Nqmm_nicht_ueberschreiten."));
            }

            // Nachweis des Ankergrundes
            mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Der_Nachweis_der_Tragfaehigkeit_des_als_Ankergrund_dienenden_Bauteils_ist_nach_1_Anhang_A_zu_fuehren."));

            // Bestimmung Druckdübel oder Druckhülse
            Boolean druckEinwirkungen = false;
            // Scans every Einwirkung, not only the printed one, so a compression load in any load
            // case triggers the ID 3 and ID 4 notes further down.
            for (int i = 0; i < ivm.EinwirkungenListe.Count(); i++)
            {
                if (ivm.EinwirkungenListe[i].Ergebnis.SummeDrucklast > 0)
                    druckEinwirkungen = true;
            }

            if (!statLFvorhanden && printingEinwirkung.SelectedEinwirkung.Id != 3)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Warnung, "Es_wurden_keine_statischen_quasistatischen_Einwirkungen_eingegeben.", false, "Der_Nachweis_unter_statischer_quasistatischer_Einwirkung_ist_zusaetzlich_erforderlich."));
            }

            // Hinweis, dass kein separater Duktilitätsnachweis erfordelrich ist
            if (printingEinwirkung.SelectedEinwirkung.Id == 1)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Warnung, "Der_Nachweis_der_Verankerung_unter_seismischen_Einwirkungen_wird_ohne_Anforderungen_an_die_Duktilitaet_der_Anker_durchgefuehrt.", "", ""));
            }
            // Hinweis auf Verfüllung des Ringspalt
            if (printingEinwirkung.SelectedEinwirkung.Id == 1 && !ivm.GapFilled && mvm.SelectedAnchor.Property_seismic && sharedMainWindow.mainViewModel.SelectedAnchor.Av_Montage != 1)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Warnung, "Die_Verankerung_ist_nur_für_nichttragende_Bauteile_in_untergeordneten_weniger_kritischen_Anwendungen_erlaubt.", "Bei_Verankerungen_von_tragenden_Bauteilen_unter_seismischer_Beanspruchung_ist_der_Ringspalt_zu_verfuellen.", ""));
            }
            // Hinweis auf Anforderung an die Umgebungsbedingungen bei Brandeinwirkung
            if (printingEinwirkung.SelectedEinwirkung.Id == 2 && ivm.SelectedBrandEinseitig.Id == 0 && ivm.AnzahlRaender > 1)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Warnung, "Die_Bemessung_setzt_voraus_dass_eine_mehrseitige_Brandbeanspruchung_am_Befestigungspunkt_konstruktiv_verhindert_wird."));
            }
            if (mvm.SelectedAnchor.Property_Kap73 && ivm.SelectedBemessungsverfahren.Id != 2)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Befestigungen_mit_Verankerungstiefen_hef40mm_sind_auf_die_Verwendung_statisch_unbestimmter_Bauteile_unter_Innenraumbedingungen_beschraenkt.", false, "Die_Lastuebertragung_im_Falle_des_Ausfalls_auf_andere_Befestigungsmittel_muss_bei_der_Lastermittlung_beruecksichtigt_werden."));
            }

            // Redundanter Nachweis nach MDT
            if (ivm.SelectedBemessungsverfahren.Id == 2)
            {
                // With limit Id 0 the count is derived: FgEd above 2 gives 4 points, otherwise 3,
                // and FgEd exactly 2 gives 3. Any other limit passes UserAnzahln1Text through
                // unchanged.
                if (ivm.SelectedRedundantLimit.Id == 0)
                {
                    if (printingEinwirkung.Ergebnis.FgEd > 2)
                        mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "mind_ph_Befestigungspunkte::" + 4));
                    else
                        mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "mind_ph_Befestigungspunkte::" + 3));
                }
                else
                    mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "mind_ph_Befestigungspunkte::" + ivm.UserAnzahln1Text));
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Die_Grenzwerte_fuer_redundante_nichttragende_Systeme_koennen_in_den_entsprechenden_nationalen_Anhaengen_abweichen."));
            }
            if (ivm.AbstandsmontageSelectedItem.ID == 1 && ivm.Bedingung6223Checked)
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Die_Bemessung_setzt_eine_raue_Betonoberfläche..."));
            if (ivm.AbstandsmontageSelectedItem.ID == 3 & druckEinwirkungen)
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Fuer_die_auf_Druck_beanspruchten_Duebel_sind_alle_erforderlichen_Nachweise_zusaetzlich_zu_fuehren."));
            if (ivm.AbstandsmontageSelectedItem.ID == 4 & druckEinwirkungen)
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Fuer_die_auf_Druck_beanspruchte_Huelse_sind_alle_erforderlichen_Nachweise_zusaetzlich_zu_fuehren."));

            // CalcMethTyp is compared as an exact, case-sensitive string.
            if (printingEinwirkung.Ergebnis.CalcMethTyp == "Aplus" && printingEinwirkung.SelectedEinwirkung.Id != 1 && ivm.AbstandsmontageSelectedItem.ID > 0)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Befestigungen_bei_denen_die_Querlast_mit_einem_Hebelarm_einwirkt_werden_gemaeß_3_nachgewiesen."));
            }

            if (ivm.AbstandsmontageSelectedItem.ID == 3)
            {
                if (sharedMainWindow.mainViewModel.SelectedAnchor.Property_AMKonterungAmBetonMoeglich)
                    mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Warnung, "Bei_Abstandsmontage_mit_Kontermutter_am_Untergrund_ist_ein_Gewinde_bis_zur_Oberflaeche_notwendig."));
                // Requires room for two nut heights plus 1. For example, Av_Mutterhoehe = 8 warns
                // when AbstandEText is below 17, whereas the ID 2 check below needs only one nut
                // height.
                if (sharedMainWindow.mainViewModel.InputViewModel.AbstandEText < (2 * sharedMainWindow.mainViewModel.SelectedAnchor.Av_Mutterhoehe + 1))
                    mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Warnung, "Der_Abstand_zwischen_Betonoberflaeche_und_Unterkante_Stahlplatte_ist_fuer_zwei_Muttern_nicht_ausreichend."));
            }
            if (ivm.AbstandsmontageSelectedItem.ID == 2 && sharedMainWindow.mainViewModel.InputViewModel.AbstandEText < sharedMainWindow.mainViewModel.SelectedAnchor.Av_Mutterhoehe)
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Warnung, "Der_Abstand_zwischen_Betonoberflaeche_und_Unterkante_Stahlplatte_ist_fuer_eine_Kontermutter_nicht_ausreichend."));

            // The note appears when Av_hef reaches 2.5 times BetondeckungText; for example, a
            // cover of 30 sets the threshold at 75.
            if (ivm.SelectedBetonZustand.Id == 0 && ivm.SelectedRandbewehrung.Id ==2 && mvm.SelectedAnchor.Av_hef >= 2.5 * ivm.BetondeckungText)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Die_Bemessung_ist_nur_gueltig_wenn_die_Verankerungstiefe_mindestens_dem_xfachen_Wert_der_Betondeckung_der_Randbewehrung_entspricht.", false, ""));
            }

            // Id < 2 covers Id 1 and also any Id of 0 or less.
            if (printingEinwirkung.SelectedEinwirkung.Id < 2)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Die_Temperaturbereiche_sind_in_2_geregelt."));
            }

            if (printingEinwirkung.Ergebnis.StatusVdc > 0)
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Fuer_den_Nachweis_Betonkantenbruch_sind_in_den_genannten_Richtlinien_nicht_alle_Lastfaelle", false, "Diese_Faelle_werden_ingenieurmaeßig_nach_dem_aktuellen_Stand_der_Technik_bemessen."));

            // Bei Innengewinde Anforderung ausgeben
            if (mvm.SelectedAnchor.Property_Innengewinde)
            {
                // For anchor types 92000 and 41000 the class depends only on material ID (500 and
                // up gives 70, below gives 8.8). All other types map the steel strength ID
                // directly, and any unlisted ID falls back to class 70.
                string schraubenKlasse;
                if (ivm.SelectedAnchorType.AnkerID == 92000 || ivm.SelectedAnchorType.AnkerID == 41000)
                {
                    if (ivm.SelectedAnchorMaterial.AnkermaterialID >= 500) schraubenKlasse = "70 (EN ISO 3506)";
                    else schraubenKlasse = "8.8 (EN ISO 898 - 1/2)";
                }
                else
                {
                    switch (ivm.SelectedAnchorStrength.StahlfestigkeitID)
                    {
                        case 460:
                            schraubenKlasse = "4.6 (EN ISO 898 - 1/2)";
                            break;
                        case 480:
                            schraubenKlasse = "4.8 (EN ISO 898 - 1/2)";
                            break;
                        case 560:
                            schraubenKlasse = "5.6 (EN ISO 898 - 1/2)";
                            break;
                        case 580:
                            schraubenKlasse = "5.8 (EN ISO 898 - 1/2)";
                            break;
                        case 880:
                            schraubenKlasse = "8.8 (EN ISO 898 - 1/2)";
                            break;
                        case 80:
                            schraubenKlasse = "80 (EN ISO 3506)";
                            break;
                        default:
                            schraubenKlasse = "70 (EN ISO 3506)";
                            break;
                    }
                }

                // Adds up to five lines in fixed order: the heading, the class, the elongation
                // (skipped for 83000), the minimum screw-in depth Av_Lig, and the locking note for
                // ID 2.
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Anforderung_an_die_Befestigungsschraube_bzw_Gewindestange"));
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Festigkeitsklasse_ph::" + schraubenKlasse));
                if (ivm.SelectedAnchorType.AnkerID != 83000)
                    mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Bruchdehnung_ph:: > 8 %"));
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "minimale_Einschraubtiefe_ph::" + (mvm.SelectedAnchor.Av_Lig).ToString()));
                if (ivm.AbstandsmontageSelectedItem.ID == 2)
                    mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Die_Gewindestange_oder_Schraube_muss_gegen_Herausdrehen_gesichert_sein."));
            }

            // Hinweis bei nichtlinearer Verteilung der Lasten
            if (!printingEinwirkung.Ergebnis.LineareVerteilung)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Die_Bemessung_mit_einer_elastischer_Ankerplatte_kann_zu_einer_nicht-linearen_Verteilung_der_Ankerkraefte_fuehren.", false, "Da_dies_durch_das_Bemessungsverfahren_nicht_abgedeckt_ist_wurden_die_Nachweise_fuer_Betonausbruch_und_Spalten_nach[3]_angepasst."));
            }

            // Added on every call, followed by a blank line that separates the literature list.
            mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "Die_Eingaben_und_Ergebnisse_sind_durch_den_verantwortlichen_Planer_zu_kontrollieren_und_auf_Plausibiltaet_anhand_geltender_Normen_und_Bewertungen_zu_pruefen.", false, "Bitte_beachten_Sie_den_Haftungsausschluss_in_den_Lizenzbedingungen_der_Software."));

            // Freilassen Zeile für Zeichen
            mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, " "));

            // Verwendete Literatur
            mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "[1] " + mvm.SelectedAnchor.Av_EAD));
            // Reference [2] appears only for Bemessungsverfahren 1 or 2. Reference [3] uses the
            // same condition as the nonlinear-distribution note, which cites it.
            if (ivm.SelectedBemessungsverfahren.Id == 1)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "[2]", false, "Deutscher_Ausschuss_fuer_Stahlbeton_Heft_615"));
            }
            if (ivm.SelectedBemessungsverfahren.Id == 2)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "[2]", false, "CEN/TR 17079:2018"));
            }
            if (!printingEinwirkung.Ergebnis.LineareVerteilung)
            {
                mvm.HinweisListe.Add(new Meldungen(MeldungsTyp.Info, "[3]", false, "Structrural_Concrete_2024"));
            }

        }

        /// <summary>
        /// Returns the distance from punktQ to the infinite line through geradeA and geradeB as |AB
        /// x AQ| / |AB|. Lifting the points to z = 0 leaves only the z part of the cross product
        /// nonzero. Example: A(0,0), B(2,0), Q(1,3) give AB = (2,0,0), AQ = (1,3,0), cross z = 6
        /// and |AB| = 2, so the result is 3. If A equals B, the result is 0/0, which is NaN.
        /// </summary>
        private static double distPunktGerade(Point2D geradeA, Point2D geradeB, Point2D punktQ)
        {
            Point3D AB = new Point3D(geradeB.X - geradeA.X, geradeB.Y - geradeA.Y, 0);
            Point3D AQ = new Point3D(punktQ.X - geradeA.X, punktQ.Y - geradeA.Y, 0);

            Point3D prod = new Point3D((AB.Y * AQ.Z - AB.Z * AQ.Y), (AB.Z * AQ.X - AB.X * AQ.Z), (AB.X * AQ.Y - AB.Y * AQ.X));

            double lab = Math.Sqrt(Math.Pow(AB.X, 2) + Math.Pow(AB.Y, 2) + Math.Pow(AB.Z, 2));
            double labr = Math.Sqrt(Math.Pow(prod.X, 2) + Math.Pow(prod.Y, 2) + Math.Pow(prod.Z, 2));

            double dist = labr / lab;
            return dist;
        }

        /// <summary>
        /// Same formula in 3D. It measures to the extended line, not the segment, so a point beyond
        /// B still gets its perpendicular distance to the line.
        /// </summary>
        private static double distPunktGerade(Point3D geradeA, Point3D geradeB, Point3D punktQ)
        {
            Point3D AB = new Point3D(geradeB.X - geradeA.X, geradeB.Y - geradeA.Y, geradeB.Z - geradeA.Z);
            Point3D AQ = new Point3D(punktQ.X - geradeA.X, punktQ.Y - geradeA.Y, punktQ.Z - geradeA.Z);

            Point3D prod = new Point3D((AB.Y * AQ.Z - AB.Z * AQ.Y), (AB.Z * AQ.X - AB.X * AQ.Z), (AB.X * AQ.Y - AB.Y * AQ.X));

            double lab = Math.Sqrt(Math.Pow(AB.X, 2) + Math.Pow(AB.Y, 2) + Math.Pow(AB.Z, 2));
            double labr = Math.Sqrt(Math.Pow(prod.X, 2) + Math.Pow(prod.Y, 2) + Math.Pow(prod.Z, 2));

            double dist = labr / lab;
            return dist;
        }

        /// <summary>
        /// Counts ray crossings through a sign product. sum starts at -1 and is multiplied by each
        /// edge result: -1 for a crossing, 1 for none, 0 when the point lies on the edge. An odd
        /// number of crossings ends at +1 (inside) and an even number at -1 (outside), while any 0
        /// gives 0, so boundary points count as inside. points[0] is appended to close the polygon,
        /// which means an empty list throws.
        /// </summary>
        public static bool ContainsPoint2D(Point2D Point2D, List<Point2D> points)
        {
            double sum = -1;
            List<Point2D> geldnetePoints = new List<Point2D>();
            geldnetePoints.AddRange(points);
            geldnetePoints.Add(points[0]);
            for (int i = 0; i < geldnetePoints.Count - 1; i++)
            {
                sum *= (ContainsPoint2DInternal(Point2D, geldnetePoints[i], geldnetePoints[i + 1]));
            }
            return sum >= 0;

        }

        /// <summary>
        /// Tests whether a ray from A toward +x crosses edge BC. A horizontal edge at A's height
        /// returns 0 if A lies between its ends, else 1. Otherwise B becomes the lower end. A equal
        /// to B returns 0, and an edge whose Y range, with the lower end excluded, does not contain
        /// A.Y returns 1, so a shared vertex is counted once. Example: A(0,0), B(1,-1), C(1,1) give
        /// Dval = 1*1 - (-1)*1 = 2 &gt; 0, so A lies left of the upward edge and the result is -1
        /// (a crossing).
        /// </summary>
        private static int ContainsPoint2DInternal(Point2D A, Point2D B, Point2D C)
        {
            if (dEquals(A.Y, B.Y) && dEquals(A.Y, C.Y)){
                if (B.X <= A.X && A.X <= C.X || C.X <= A.X && A.X <= B.X)
                    return 0;
                return 1;
            }
            if (B.Y > C.Y)
            {
                var temp = B;
                B = C;
                C = temp;
            }
            if (dEquals(A.Y, B.Y) && dEquals(A.X, B.X))
                return 0;
            if (A.Y <= B.Y || A.Y > C.Y)
                return 1;
            double Dval = (B.X - A.X) * (C.Y - A.Y) - (B.Y - A.Y) * (C.X - A.X);
            if (Dval > 0)
                return -1;
            if (Dval < 0)
                return 1;
            return 0;
        }

        /// <summary>
        /// For ordinary coordinates, adding or subtracting 1e-36 does not change a double, so this
        /// acts as exact equality; the tolerance only matters for values very near zero.
        /// </summary>
        private static bool dEquals(double d1, double d2)
        {
            if (d1 <= d2 + 1e-36 && d1 >= d2 - 1e-36)
                return true;
            return false;
        }
    }
}
