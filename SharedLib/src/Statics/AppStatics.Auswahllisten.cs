/*
 * Fills the static selection lists of AppStatics. Simple choices go through fuelle, which numbers
 * a row of names upward from a start Id. Plate steels, plate shapes, stand-off mountings and
 * railing choices are built as objects of their own through the helpers platte and gel. The lists
 * only ever receive Add calls, so the order of the calls fixes each entry's position and, for
 * fuelle, its Id.
 */
using SharedLib.Backend;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;

namespace SharedLib.Statics
{
    public abstract partial class AppStatics
    {
        //Auswahllisten füllen: die Ids sind die, die Berechnung, Druck und Speichern abfragen; wo ElementAt(Id) gelesen wird, steht jeder Eintrag an der Stelle seiner Id
        private static void setzeAuswahllisten()
        {
            // Ids start at 0 here, so EN1992_4_2018 gets 0 and the last method gets 2. Nothing is
            // cleared before adding, so running this method a second time would append every entry
            // again.
            fuelle(BemessungsverfahrenDataList, 0, "EN1992_4_2018", "EN_1992-4+Fachpublikationen", "EN_1992-4_Redundante_nichttragende_Systeme");
            fuelle(BetonZustandDataList, 0, "gerissen", "ungerissen");
            fuelle(FasernDataList, 0, "Normalbeton_ohneFasern", "Normalbeton_mitFasern");
            //Id 9 ist die benutzerdefinierte Festigkeit (fck aus dem Textfeld)
            fuelle(BetonfestigkeitDatalist, 0, "C12/15", "C16/20", "C20/25", "C25/30", "C30/37", "C35/45", "C40/50", "C45/55", "C50/60",
                "benutzerdefiniert", "C55/67", "C60/75", "C70/85", "C80/95", "C90/105");
            fuelle(BohrverfahrenDataList, 0, "fuer_hoechste_Widerstaende", "Saugbohren_ohne_Reinigung", "Diamantbohren");
            fuelle(BohrlochartDataList, 0, "trockenes_Bohrloch", "feuchtes_Bohrloch", "wassergefuelltes_Bohrloch");
            fuelle(MontageartDataList, 0, "Durchsteckmontage", "Vorsteckmontage");
            fuelle(SpaltbewehrungDataList, 0, "Bewehrung_gegen_Spalten", "keine_Bewehrung_gegen_Spalten");
            fuelle(RandbewehrungDataList, 0, "ohne_Randbewehrung", "mit_Randbewehrung_12mm", "mit_Rand_und_Rueckhaengebewehrung");
            fuelle(FlaechenbewehrungDataList, 0, "normale_oder_ohne_Bewehrung", "dichte_Bewehrung");
            fuelle(AnbauteilDataList, 0, "Anbauteil_aus_Metall", "Anbauteil_nicht_aus_Metall");
            // Starts at 1 rather than 0, so katC1 gets Id 1 and katC2 Id 2. An entry's Id here is
            // its position plus one.
            fuelle(SeismLeistungskatDataList, 1, "katC1", "katC2");
            fuelle(SeismVerschiebungDataList, 0, "Zulassung", "benutzerdefiniert");
            // Also starts at 1: fws30 is 1 and fws120 is 4.
            fuelle(FwsDataList, 1, "fws30", "fws60", "fws90", "fws120");
            fuelle(BrandEinseitigDataList, 0, "von_einer_Seite", "von_mehr_als_einer_Seite");
            fuelle(RedundanteLimitsDataList, 0, "gemaess_DINCENTR_17079", "benutzerdefiniert");
            fuelle(EinwirkungDataList, 0, "Statisch_quasistatische_Einwirkungen", "Seismische_Beanspruchung", "Beanspruchung_unter_Brand", "Ermuedungsrelevante_Beanspruchung");
            // The first Id comes from the EinwirkungIndex enum. Einwirkungen_auf_die_Ankerplatte
            // takes the integer value of EinwirkungIndex.Ankerplatte, and the manual entry takes
            // the next integer.
            fuelle(AnkerLastDataList, (int)EinwirkungIndex.Ankerplatte, "Einwirkungen_auf_die_Ankerplatte", "Zugkraefte_aller_Anker_manuell");
            //Id 1 kurzer Ausdruck ohne Nachweisseiten, Id 2 (intern) mit Schnittkräften und großen Skizzen
            fuelle(LaengeAusdruckDataList, 0, "detaillierter_Ausdruck", "kurzer_Ausdruck");
            // The same first two entries as the list above, plus erweiterter_Ausdruck with Id 2.
            fuelle(LaengeAusdruckInternDataList, 0, "detaillierter_Ausdruck", "kurzer_Ausdruck", "erweiterter_Ausdruck");
            fuelle(PapierFormatDataList, 0, "A4", "Letter");
            fuelle(UpdateSucheDataList, 0, "aktiviert", "deaktiviert");
            //Validierungsreihen: die Größe, die die Reihe verändert; 30 dreht die Eingabe viermal um 90°
            fuelle(ValidParameterDataList, 0, "fck", "hef", "cx-", "cx+", "cy+", "cy-", "h", "x", "y", "t", "sx1", "sx2", "sy1", "sy2",
                "lx-", "lx+", "ly+", "ly-", "ex", "ey", "e", "NEd", "VEd,x", "VEd,y", "MEd,z", "MEd,x", "MEd,y", "alpha,sus", "T lang", "T kurz", "Drehung 4 x 90°");

            //Ankerplattenstahl: Ids unter 10 aus der Liste, Id 10 Werte des Anwenders
            string[] stahl = { "S235", "S275", "S355", "S450", "1.4301", "1.4401", "1.4404", "1.4571", "1.4362", "1.4462" };
            // Parallel to stahl by index: position i of both arrays forms one material. For
            // example, i = 3 gives S450 with fyk 440.
            double[] fyk = { 235, 275, 355, 440, 210, 220, 220, 220, 400, 460 };
            for (int i = 0; i < stahl.Length; i++)
                APStahlsorteDataList.Add(new AnkerplattenMaterial(i, stahl[i], i < 4 ? 210000 : 200000, fyk[i]));
            // Added after the loop, so Id 10 also sits at position 10, with 210000 and 235 as its
            // values.
            APStahlsorteDataList.Add(new AnkerplattenMaterial(10, "benutzerdefiniert", 210000, 235));

            //Plattenformen: die Eckpunkte berechnet die Eingabe aus den Abmessungen; Index 1 ist die normale Rechteckplatte
            AnkerplattenformDataList.Add(platte(30000, -1));
            // The shape 30000 went to position 0 just above, and this one lands at position 1.
            // These two are the only shapes with radius -1, and this is the only one with a
            // picture.
            AnkerplattenformDataList.Add(platte(10000, -1, "Images/Ankerplatten/Plattenform/Stahlplatte_eckig.png"));
            // The remaining seven shapes get radius 100 and no picture, at positions 2 to 8 in the
            // order of this array.
            foreach (int id in new[] { 20000, 40000, 41000, 42000, 43000, 50000, 60000 })
                AnkerplattenformDataList.Add(platte(id, 100));

            //Duebelbiegung, Ids wie im Ausdruck; Anbauteile aus Metall und nicht aus Metall haben je eine Liste
            foreach (var liste in new[] { AbstandsmontageDataList, AbstandsmontageNichtmetallDataList })
            {
                // Each pass of the loop builds new objects, so the metal and non-metal lists hold
                // equal but separate entries with Ids 0 to 4.
                liste.Add(new ListAbstandsMontage(0, null, "Das_Anbauteil_wird_direkt_gegen_Untergrund_verspannt", "", ""));
                liste.Add(new ListAbstandsMontage(1, null, "mit_druckfester_Zwischenschicht", "", ""));
                // Ids 2 to 4 share the first text and differ only in the second.
                liste.Add(new ListAbstandsMontage(2, null, "Abstandsmontage", "ohne_Verspannung_gegen_den_Untergrund", ""));
                liste.Add(new ListAbstandsMontage(3, null, "Abstandsmontage", "mit_Verspannung_gegen_den_Untergrund", ""));
                liste.Add(new ListAbstandsMontage(4, null, "Abstandsmontage", "mit_Huelse_zwischen_Anbauteil_und_Untergrund", ""));
            }

            //Geländer: Anwendung -> Geometrie des Ankergrunds -> Befestigungsvariante
            AnwendungsfallDataList.Add(gel(Anwendungstyp.Balkon, "Balkon"));
            // gel stores the enum value itself, boxed as object, as the entry's state.
            AnwendungsfallDataList.Add(gel(Anwendungstyp.Treppe, "Treppe"));
            GeometrieAnkergrundDataList_Balkon.Add(gel(Geometrietyp.BlakonOhneAufkantung, "Balkon_ohne_Aufkantung"));
            GeometrieAnkergrundDataList_Balkon.Add(gel(Geometrietyp.BlakonMitAufkantung, "Balkon_mit_Aufkantung"));
            GeometrieAnkergrundDataList_Treppe.Add(gel(Geometrietyp.TreppeOhneBlockStufe, "Treppe_ohne_Blockstufe"));
            GeometrieAnkergrundDataList_Treppe.Add(gel(Geometrietyp.TreppeMitBlockStufe, "Treppe_mit_Blockstufe"));
            // Each of the four lists gets its own entry per BefestigungsVariante member, in
            // Enum.GetValues order (sorted by underlying value). Each entry is named Befestigung_
            // plus the member name.
            foreach (var liste in new[] { BefestigungsvariantenDataList_Balkon_OhneAufkantung, BefestigungsvariantenDataList_Balkon_mitAufkantung,
                BefestigungsvariantenDataList_Treppe_Stufe, BefestigungsvariantenDataList_Treppe_Blockstufte })
                foreach (BefestigungsVariante v in Enum.GetValues(typeof(BefestigungsVariante)))
                    liste.Add(gel(v, "Befestigung_" + v));
            // Every Durchlauffaktor member needs a DescriptionAttribute. For a member without one,
            // GetCustomAttribute returns null and reading Description throws, which ends the fill
            // at this point.
            foreach (Durchlauffaktor f in Enum.GetValues(typeof(Durchlauffaktor)))
                DurchlauffaktorDataList.Add(gel(f, typeof(Durchlauffaktor).GetField(f.ToString()).GetCustomAttribute<DescriptionAttribute>().Description));
        }

        /// <summary>
        /// Adds one Aufzaehlung per name with Id ersteId + i. For example, ersteId 1 with three
        /// names gives Ids 1, 2 and 3. With no names, nothing is added.
        /// </summary>
        private static void fuelle(ObservableCollection<Aufzaehlung> liste, int ersteId, params string[] namen)
        {
            for (int i = 0; i < namen.Length; i++)
                liste.Add(new Aufzaehlung(ersteId + i, namen[i]));
        }

        //Eckpunkte bis zur ersten Berechnung wie die Vorgabeplatte des MainViewModel: die Lastpfeile der 3D-Ansicht lesen sie schon beim Aufbau des Fensters
        private static AnkerPlatte platte(int id, double radius, string bild = null)
        {
            // Each call builds new corner lists describing a 200 by 200 square centred on the
            // origin, so no two plates share a list.
            var ecken = new List<Point2D> { new Point2D(-100, -100), new Point2D(-100, 100), new Point2D(100, 100), new Point2D(100, -100) };
            // Material is always steel. The radius and picture come from the caller, the second
            // point list starts empty and the last point is the origin.
            return new AnkerPlatte(id, bild, Enums.Material.Stahl, radius, 10, ecken, new List<Point2D>(), new Point2D(0, 0));
        }

        private static ListGelAnwendung gel(object state, string name)
        {
            // Only the state and the name vary between entries. The second argument is always null
            // and the two further texts are always empty.
            return new ListGelAnwendung(state, null, name, "", "");
        }
    }
}
