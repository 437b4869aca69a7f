/*
 * Builds one catalogue of 35 AnkerListe entries, in one private static method of the partial
 * AppStatics class. Each entry carries an ID, an InternerAnker visibility flag, a name key and
 * suffix, description keys, four icon paths, boolean capability flags and a list of Stahlsorte
 * grades. Every entry follows one pattern: Add a new AnkerListe, then set its fields through
 * ankerListe.Last(), so each assignment goes to the entry just appended. The static values firma
 * and EltanoIntern choose, per entry, the visibility flag, the name key and suffix, some
 * description keys and, for 81000, the grade list. They never change how many entries are added or
 * their order. setBild and every Stahlsorte constructor receive static fields by ref (dict and the
 * dim_, stahl_, kopf and as fields), so every entry works on those same shared fields.
 */
using System.Collections.ObjectModel;
using SharedLib.Backend;
using System.Linq;
using System.Collections.Generic;

namespace SharedLib.Statics
{
    public abstract partial class AppStatics
    {
        /// <summary>
        /// Builds the full anchor catalogue for the current firma. Each entry's display name,
        /// internal flag, descriptions and steel grades can depend on firma, and some also on
        /// EltanoIntern. Entries keep insertion order, not AnkerID order: 23000 comes before
        /// 22000, and 104000 before 102000.
        /// </summary>
        private static ObservableCollection<AnkerListe> setAnkerliste()
        {
           
            // img_seismic holds the img_fire32 path; go by the value, not the name. It is used as
            // an icon in exactly those entries whose PropBrand is true: slot 3 for most of them,
            // slot 2 for 41000, 42000, 43000 and 83000. The seismic icon itself is written out as
            // the literal img_seismic32 path in each entry. Changing this one string changes that
            // icon for all fourteen entries at once.
            string img_seismic = "Images/img_fire32.png";
            // The collection stays local until it is returned, so the CollectionChanged events
            // raised by each Add have no subscribers yet. Entries are appended in source order and
            // never sorted, removed or reordered. Every Add below runs unconditionally, so the
            // caller gets the same 35 entries in the same sequence for any firma and any
            // EltanoIntern value.
            ObservableCollection<AnkerListe> ankerListe = new ObservableCollection<AnkerListe>();

            // Each entry starts as a default-constructed AnkerListe, and every field below is then
            // written through Last(). ObservableCollection implements IList<T>, so Enumerable.Last
            // reads the final index directly instead of walking the list. It always returns the
            // entry created by the Add just above, because nothing else appends in between. An
            // assignment placed after the next Add would silently land on the wrong entry.
            ankerListe.Add(new AnkerListe());
            // AnkerIDs are plain literals. Nothing in this method checks them for duplicates or
            // order, so two entries with the same AnkerID would both be added.
            ankerListe.Last().AnkerID = 21000;
            // InternerAnker is written false for every firma here, whereas many later entries
            // compute it from firma and sometimes EltanoIntern.
            ankerListe.Last().InternerAnker = false;
            // Only firma 2 gives this entry the key Bolzenanker, which 11000 uses for every firma
            // and 23000 also switches to for firma 2. Every other firma, including any value
            // outside 0 to 4, gets Bolzenanker2, the key used by every other entry from 22000 to
            // 43000. Example: firma 2 gives Bolzenanker; firma 0, 1, 3 or 4 give Bolzenanker2.
            if (firma == 2)
            {
                ankerListe.Last().NameSchluessel = "Bolzenanker";
            }
            else
            {
                ankerListe.Last().NameSchluessel = "Bolzenanker2";
            }
            // The name key and the suffix come from separate tests on firma, so they vary
            // independently. Firma 1 changes only the suffix, firma 2 changes only the key, and
            // every other firma keeps both defaults.
            if (firma == 1)
            {
                ankerListe.Last().NameSuffix = "AN BZ3";
            }
            else
            {
                ankerListe.Last().NameSuffix = "BZ3";
            }
            // In this and every following entry, setBild runs only after AnkerID, NameSchluessel
            // and NameSuffix are assigned, and it receives the static dict by ref. Whatever it
            // reads from or stores into dict therefore uses the same dictionary for all 35
            // entries. Moving the call above the name assignments would change what the entry
            // holds at the moment setBild runs.
            ankerListe.Last().setBild(ref dict);
            // The descriptions are passed as keys, most with a tt prefix. Among them, one key
            // names the mounting mode, and in every entry it agrees with the Vorsteckmontage and
            // Durchsteckmontage flags set below. Here both flags are true, so the combined key
            // ttDurch_u_Vorsteckmontage is used.
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttBolzenanker", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            // Slot numbers carry no fixed meaning beyond slot 1. Cracked concrete always sits in
            // slot 1 when present, but the seismic, fire, fibres and dynamic icons move between
            // slots 2 to 4 from entry to entry. Unused slots hold button_leer.png. All four slots
            // are filled here because PropFibres is also true.
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = img_seismic;
            ankerListe.Last().PropertyBild4 = "Images/img_fibres.png";
            // Chemisch and Mechanisch are opposite in every entry except the empty last one, where
            // both are false. Every entry up to 83000 is mechanical and every entry from 91000 on
            // is chemical.
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = true;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = true;
            // NurUngerissen, PropUngerissen and the negation of PropGerissen hold the same value
            // in every entry but the last. They are true only for 11000, 51000, 52000 and 131000,
            // which are also the only ones besides the last without the cracked-concrete icon. A
            // new entry has to set all three consistently, because nothing here derives one from
            // another.
            ankerListe.Last().NurUngerissen = false;
            // The thread flags AussenGewinde, InnenGewinde and OhneGewinde are not exclusive:
            // 81000 sets all three, and 61000 sets both AussenGewinde and OhneGewinde. The head
            // flags SenkKopf, BolzenKopf and SchraubenKopf likewise are set all at once by several
            // entries, such as 51000, 52000 and the internal-thread injection entries.
            ankerListe.Last().AussenGewinde = true;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            // The Prop flags are stored independently of the icons, and nothing ties them together
            // in code. Here PropSeismic, PropBrand and PropFibres are true, matching the seismic
            // icon, the img_seismic icon and the fibres icon above.
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = true;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = true;
            // Each Stahlsorte pairs a grade key with a number that is the same across the whole
            // catalogue: Stahl_verzinkt 100, Stahl_diffusionsverzinkt 200, Stahl_feuerverzinkt
            // 300, Edelstahl_A2 400, Edelstahl_A4 500, Edelstahl_HCR 600, Betonstahl 1000, and the
            // empty key with 0 in the last entry. The third argument is passed by ref, so all
            // three grades here are built on the one static field dim_BZ3 itself, not on copies of
            // it.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref dim_BZ3),
                new Stahlsorte("Edelstahl_A4", 500,ref dim_BZ3),
                new Stahlsorte("Edelstahl_HCR", 600,ref dim_BZ3) };

            // 23000 is appended before 22000 and 32000, so list position does not follow ID. It is
            // internal for every firma and whatever EltanoIntern holds; only its name key depends
            // on firma, by the same test as 21000.
            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 23000;
            ankerListe.Last().InternerAnker = true;
            if (firma == 2)
            {
                ankerListe.Last().NameSchluessel = "Bolzenanker";
            }
            else
            {
                ankerListe.Last().NameSchluessel = "Bolzenanker2";
            }
            // The suffix here is the same for every firma, so firma 1 gets no suffix of its own as
            // it does in 21000.
            ankerListe.Last().NameSuffix = "BZ2 R";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttBolzenanker", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = img_seismic;
            // Compared with 21000, only PropFibres differs among the flags, so slot 4 is blank
            // instead of showing fibres. Its single grade, Edelstahl_A4 on dim_BZ2R, gives a grade
            // list of one item for every firma.
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = true;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = true;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = true;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Edelstahl_A4", 500,ref dim_BZ2R) };

            // 32000 does not depend on firma or EltanoIntern at all: it is always internal, with a
            // fixed name key and suffix and one galvanised grade on dim_BZ1. Its flags and icons
            // are the same as those of 23000.
            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 32000;
            ankerListe.Last().InternerAnker = true;
            ankerListe.Last().NameSchluessel = "Bolzenanker2";
            ankerListe.Last().NameSuffix = "BZ1";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttBolzenanker", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = img_seismic;
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = true;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = true;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = true;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref dim_BZ1) };

            // 22000 differs from 21000 in its flags only by PropDynamic true and PropFibres false,
            // so the dynamic icon takes slot 4 where 21000 shows fibres. It keeps the same three
            // grades but builds them on its own field dim_BZ3dyn. It is always internal, and its
            // name key and suffix are fixed.
            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 22000;
            ankerListe.Last().InternerAnker = true;
            ankerListe.Last().NameSchluessel = "Bolzenanker2";
            ankerListe.Last().NameSuffix = "BZ3 dyn";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttBolzenanker", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = img_seismic;
            ankerListe.Last().PropertyBild4 = "Images/img_dyna32.png";
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = true;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = true;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = true;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = true;
            ankerListe.Last().PropFibres = false;
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100,ref dim_BZ3dyn),
                new Stahlsorte("Edelstahl_A4", 500,ref dim_BZ3dyn),
                new Stahlsorte("Edelstahl_HCR", 600, ref dim_BZ3dyn) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 31000;
            ankerListe.Last().InternerAnker = false;
            ankerListe.Last().NameSchluessel = "Bolzenanker2";
            // The switch gives firma 1 and firma 4 their own suffixes. Firma 0, 2, 3 and any value
            // outside 0 to 4 fall to default. Example: firma 4 takes the case 4 suffix, while
            // firma 2 takes the default one. The entry is visible for every firma.
            switch (firma)
            {
                case 1:
                    ankerListe.Last().NameSuffix = "AN BZ plus";
                    break;
                case 4:
                    ankerListe.Last().NameSuffix = "HB-BZ";
                    break;
                default:
                    ankerListe.Last().NameSuffix = "BZ plus";
                    break;
            }
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttBolzenanker", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = img_seismic;
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = true;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = true;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = true;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            // The four grades use two shared fields. The two zinc-coated grades (100 and 200) use
            // dim_BZplus and the two stainless grades (500 and 600) use dim_BZplusSS, so anything
            // done to one field reaches two grades at once.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt",100, ref dim_BZplus),
                new Stahlsorte("Stahl_diffusionsverzinkt",200, ref dim_BZplus),
                new Stahlsorte("Edelstahl_A4", 500,ref dim_BZplusSS),
                new Stahlsorte("Edelstahl_HCR", 600, ref dim_BZplusSS) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 41000;
            // Visible for firma 0 and 3, or whenever EltanoIntern is set; hidden for every other
            // firma. The next two internal-thread entries use the same rule.
            if (firma == 0 || firma == 3 || EltanoIntern)
            {
                ankerListe.Last().InternerAnker = false;
            }
            else
            {
                ankerListe.Last().InternerAnker = true;
            }
            ankerListe.Last().NameSchluessel = "Bolzenanker2";
            ankerListe.Last().NameSuffix = "BZ-IG + MU-IG";
            ankerListe.Last().setBild(ref dict);
            // The description list grows to five keys here, adding an internal-thread key and a
            // head key. The entries 41000, 42000 and 43000 differ from one another only in their
            // suffix, this head key (ttKopfBolzen, ttKopfSchraube, ttKopfSenk) and the matching
            // head flag below.
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttBolzenanker", "ttmitInnengewinde", "ttKopfBolzen", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            // PropSeismic is false, so no seismic icon is shown and the icon held in img_seismic
            // moves up to slot 2, leaving slots 3 and 4 blank. The same layout repeats in 42000
            // and 43000.
            ankerListe.Last().PropertyBild2 = img_seismic;
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png"; 
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = true;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = true;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = false;
            ankerListe.Last().PropBrand = true;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            // All three grades of 41000, 42000 and 43000 are built on the same static field,
            // dim_BZIG, by ref. That makes nine Stahlsorte objects across the three entries
            // sharing one field.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref dim_BZIG),
                new Stahlsorte("Edelstahl_A4", 500, ref dim_BZIG),
                new Stahlsorte("Edelstahl_HCR", 600, ref dim_BZIG) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 42000;
            if (firma == 0 || firma == 3 || EltanoIntern)
            {
                ankerListe.Last().InternerAnker = false;
            }
            else
            {
                ankerListe.Last().InternerAnker = true;
            }
            ankerListe.Last().NameSchluessel = "Bolzenanker2";
            ankerListe.Last().NameSuffix = "BZ-IG + S-IG";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttBolzenanker", "ttmitInnengewinde", "ttKopfSchraube", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = img_seismic;
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = true;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = true;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = false;
            ankerListe.Last().SchraubenKopf = true;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = false;
            ankerListe.Last().PropBrand = true;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref dim_BZIG),
                new Stahlsorte("Edelstahl_A4", 500, ref dim_BZIG),
                new Stahlsorte("Edelstahl_HCR", 600, ref dim_BZIG) };

            // 43000 uses the same visibility test as 41000 and 42000. With EltanoIntern unset,
            // firma 3 shows all three internal-thread entries and firma 4 marks all three
            // internal. With EltanoIntern set, all three are visible for any firma.
            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 43000;
            if (firma == 0 || firma == 3 || EltanoIntern)
            {
                ankerListe.Last().InternerAnker = false;
            }
            else
            {
                ankerListe.Last().InternerAnker = true;
            }
            ankerListe.Last().NameSchluessel = "Bolzenanker2";
            ankerListe.Last().NameSuffix = "BZ-IG + SK-IG";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttBolzenanker", "ttmitInnengewinde", "ttKopfSenk", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = img_seismic;
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = true;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = true;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = true;
            ankerListe.Last().BolzenKopf = false;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = false;
            ankerListe.Last().PropBrand = true;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref dim_BZIG),
                new Stahlsorte("Edelstahl_A4", 500, ref dim_BZIG),
                new Stahlsorte("Edelstahl_HCR", 600, ref dim_BZIG) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 11000;
            // Unlike most entries with a firma test, 11000 ignores EltanoIntern. It is internal
            // only for firma 2, even when EltanoIntern is set, and visible for every other firma.
            if (firma == 2)
            {
                ankerListe.Last().InternerAnker = true;
            }
            else
            {
                ankerListe.Last().InternerAnker = false;
            }
            ankerListe.Last().NameSchluessel = "Bolzenanker";
            // Firma 1, 3 and 4 each get their own suffix, while firma 0, 2 and any other value
            // take default. The name key stays Bolzenanker for every firma, whereas 21000 and
            // 23000 use it only for firma 2.
            switch (firma)
            {
                case 1:
                    ankerListe.Last().NameSuffix = "AN B";
                    break;
                case 3:
                    ankerListe.Last().NameSuffix = "St";
                    break;
                case 4:
                    ankerListe.Last().NameSuffix = "HB-B";
                    break;
                default:
                    ankerListe.Last().NameSuffix = "B";
                    break;
            }
            ankerListe.Last().setBild(ref dict);
            // The description list and PropMehrfach below are both switched on firma 0 alone, so
            // the extra key ttMehrfachbefestigung appears exactly when PropMehrfach is true. The
            // two tests must change together. Example: firma 0 gives four keys and PropMehrfach
            // true; firma 3 gives three keys and PropMehrfach false.
            if(firma == 0)
            {
                ankerListe.Last().setBeschreibungen(new List<string>() { "ttBolzenanker", "ttungerissenerBeton", "ttMehrfachbefestigung", "ttDurch_u_Vorsteckmontage" });
            }
            else
            {
                ankerListe.Last().setBeschreibungen(new List<string>() { "ttBolzenanker", "ttungerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            }
            // All four slots are blank because this entry has none of the cracked, seismic, fire,
            // fibres or dynamic properties. 51000, 52000 and 131000 share this all-blank layout.
            ankerListe.Last().PropertyBild1 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild2 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = true;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = true;
            ankerListe.Last().AussenGewinde = true;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = false;
            ankerListe.Last().PropUngerissen = true;
            ankerListe.Last().PropSeismic = false;
            ankerListe.Last().PropBrand = false;
            if(firma == 0)
            {
                ankerListe.Last().PropMehrfach = true;
            }
            else
            {
                ankerListe.Last().PropMehrfach = false;
            }
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            // The six grades use three shared fields: dim_B for 100 and 200, dim_Bfvz for 300
            // alone, and dim_Bss for 400, 500 and 600. 11000 is the only mechanical entry with
            // Edelstahl_A2; the grade otherwise appears only in 101000, 111000 and 121000.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref dim_B),
                new Stahlsorte("Stahl_diffusionsverzinkt", 200, ref dim_B),
                new Stahlsorte("Stahl_feuerverzinkt", 300, ref dim_Bfvz),
                new Stahlsorte("Edelstahl_A2", 400, ref dim_Bss),
                new Stahlsorte("Edelstahl_A4", 500,ref dim_Bss),
                new Stahlsorte("Edelstahl_HCR", 600, ref dim_Bss) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 51000;
            // 51000 and 52000 share this test: internal for firma 2 or 4 and visible otherwise,
            // and EltanoIntern has no effect. 101000, 102000 and 112000 use the same test.
            if (firma == 2 || firma == 4)
            {
                ankerListe.Last().InternerAnker = true;
            }
            else
            {
                ankerListe.Last().InternerAnker = false;
            }
            ankerListe.Last().NameSchluessel = "Einschlaganker";
            // Only firma 1 and 3 get their own suffix here. Firma 4 takes default, although the
            // 31000 and 11000 switches give it its own case.
            switch (firma)
            {
                case 1:
                    ankerListe.Last().NameSuffix = "AN";
                    break;
                case 3:
                    ankerListe.Last().NameSuffix = "SD";
                    break;
                default:
                    ankerListe.Last().NameSuffix = "E";
                    break;
            }
            ankerListe.Last().setBild(ref dict);
            // The mounting key names Vorsteckmontage alone, matching Vorsteckmontage true and
            // Durchsteckmontage false below. ttMehrfachbefestigung is listed together with
            // PropMehrfach true for every firma.
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttEinschlaganker", "ttungerissenerBeton", "ttMehrfachbefestigung", "Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild2 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = true;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = false;
            ankerListe.Last().NurUngerissen = true;
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = true;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = true;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = true;
            ankerListe.Last().PropGerissen = false;
            ankerListe.Last().PropUngerissen = true;
            ankerListe.Last().PropSeismic = false;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = true;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            // The galvanised and stainless grades use separate fields, stahl_Evz and stahl_Ess,
            // with the two stainless grades sharing stahl_Ess. 52000 follows the same split on its
            // own fields, stahl_ESvz and stahl_ESss.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_Evz),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_Ess),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_Ess) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 52000;
            if (firma == 2 || firma == 4)
            {
                ankerListe.Last().InternerAnker = true;
            }
            else
            {
                ankerListe.Last().InternerAnker = false;
            }
            // 52000 repeats 51000 flag for flag and icon for icon. It differs only in its name
            // key, its suffixes and its grade fields, and its visibility uses the same firma 2 or
            // 4 test.
            ankerListe.Last().NameSchluessel = "Einschlaganker2";
            switch (firma)
            {
                case 1:
                    ankerListe.Last().NameSuffix = "AN ES";
                    break;
                case 3:
                    ankerListe.Last().NameSuffix = "SDB";
                    break;
                default:
                    ankerListe.Last().NameSuffix = "ES";
                    break;
            }
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttEinschlaganker", "ttungerissenerBeton", "ttMehrfachbefestigung", "Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild2 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = true;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = false;
            ankerListe.Last().NurUngerissen = true;
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = true;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = true;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = true;
            ankerListe.Last().PropGerissen = false;
            ankerListe.Last().PropUngerissen = true;
            ankerListe.Last().PropSeismic = false;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = true;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100,ref stahl_ESvz),
                new Stahlsorte("Edelstahl_A4", 500,ref stahl_ESss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_ESss) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 61000;
            // 61000 starts the three Schwerlastanker entries. It uses the 41000 visibility test
            // (firma 0, 3 or EltanoIntern), while 62000 and 63000 add firma 2 to it. So with firma
            // 2 and EltanoIntern unset, 61000 is internal but 62000 and 63000 are visible.
            if (firma == 0 || firma == 3 || EltanoIntern)
            {
                ankerListe.Last().InternerAnker = false;
            }
            else
            {
                ankerListe.Last().InternerAnker = true;
            }
            ankerListe.Last().NameSchluessel = "Schwerlastanker";
            ankerListe.Last().NameSuffix = "SZ-B";
            ankerListe.Last().setBild(ref dict);
            // Here the mounting key Durchsteckmontage comes third and a head key follows it,
            // matching Vorsteckmontage false and Durchsteckmontage true. 62000 and 63000 keep this
            // order and change only the head key.
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttSchwerlastanker", "ttgerissenerBeton", "Durchsteckmontage", "ttKopfBolzen" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = img_seismic;
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = true;
            ankerListe.Last().Vorsteckmontage = false;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = true;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = true;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = true;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            // 61000 and 62000 build their grades on the same fields, dim_SZ and dim_SZss, while
            // 63000 uses its own dim_SZSK and dim_SZSKss. Each of the three has exactly one
            // galvanised grade and one A4 grade.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref dim_SZ),
                new Stahlsorte("Edelstahl_A4", 500,ref dim_SZss) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 62000;
            if (firma == 0 || firma == 2 || firma == 3 || EltanoIntern)
            {
                ankerListe.Last().InternerAnker = false;
            }
            else
            {
                ankerListe.Last().InternerAnker = true;
            }
            ankerListe.Last().NameSchluessel = "Schwerlastanker";
            ankerListe.Last().NameSuffix = "SZ-S";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttSchwerlastanker", "ttgerissenerBeton", "Durchsteckmontage", "ttKopfSchraube" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = img_seismic;
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = true;
            ankerListe.Last().Vorsteckmontage = false;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            // Among the thread flags, 62000 sets only OhneGewinde, whereas 61000 also sets
            // AussenGewinde. Its single head flag is SchraubenKopf, and 63000 swaps that for
            // SenkKopf.
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = true;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = false;
            ankerListe.Last().SchraubenKopf = true;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = true;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref dim_SZ),
                new Stahlsorte("Edelstahl_A4", 500,ref dim_SZss) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 63000;
            if (firma == 0 || firma == 2 || firma == 3 || EltanoIntern)
            {
                ankerListe.Last().InternerAnker = false;
            }
            else
            {
                ankerListe.Last().InternerAnker = true;
            }
            ankerListe.Last().NameSchluessel = "Schwerlastanker";
            ankerListe.Last().NameSuffix = "SZ-SK";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttSchwerlastanker", "ttgerissenerBeton", "Durchsteckmontage", "ttKopfSenk" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = img_seismic;
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = true;
            ankerListe.Last().Vorsteckmontage = false;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = true;
            ankerListe.Last().SenkKopf = true;
            ankerListe.Last().BolzenKopf = false;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = true;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref dim_SZSK),
                new Stahlsorte("Edelstahl_A4", 500,ref dim_SZSKss) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 81000;
            // 81000 is internal for firma 3 or 4 only, and EltanoIntern does not change that, yet
            // EltanoIntern still adds the stainless grade further down. Example: firma 3 with
            // EltanoIntern set gives an internal entry that carries both grades.
            if (firma == 3 || firma == 4)
            {
                ankerListe.Last().InternerAnker = true;
            }
            else
            {
                ankerListe.Last().InternerAnker = false;
            }
            ankerListe.Last().NameSchluessel = "Betonschraube";
            // Firma 1 gets its own suffix; every other firma, including 2, takes the default.
            if (firma == 1)
            {
                ankerListe.Last().NameSuffix = "TSM";
            }
            else
            {
                ankerListe.Last().NameSuffix = "BSZ";
            }
            ankerListe.Last().setBild(ref dict);
            // The key ttMehrfachbefestigung here and PropMehrfach below both test firma 0 or 1, so
            // they stay in step. Firma 2, 3 and 4 get three description keys and PropMehrfach
            // false.
            if(firma == 0 || firma == 1)
            {
                ankerListe.Last().setBeschreibungen(new List<string>() { "ttBetonschraube", "ttgerissenerBeton", "ttMehrfachbefestigung", "Durchsteckmontage" });
            }
            else
            {
                ankerListe.Last().setBeschreibungen(new List<string>() { "ttBetonschraube", "ttgerissenerBeton", "Durchsteckmontage" });
            }
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png"; 
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = img_seismic;
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = true;
            ankerListe.Last().Vorsteckmontage = false;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            // 81000 is the only entry with every thread flag and every head flag set to true.
            ankerListe.Last().AussenGewinde = true;
            ankerListe.Last().InnenGewinde = true;
            ankerListe.Last().OhneGewinde = true;
            ankerListe.Last().SenkKopf = true;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = true;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = true;
            if (firma == 0 || firma == 1)
            {
                ankerListe.Last().PropMehrfach = true;
            }
            else
            {
                ankerListe.Last().PropMehrfach = false;
            }
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            // The stainless grade is added only for firma 0 or under EltanoIntern. Every other
            // firma gets only the galvanised grade.
            if (firma == 0 || EltanoIntern)
            {
                ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                    new Stahlsorte("Stahl_verzinkt", 100, ref kopfBSZ),
                    new Stahlsorte("Edelstahl_A4", 500,ref kopfBSZss) };
            }
            else
            {
                ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                    new Stahlsorte("Stahl_verzinkt", 100, ref kopfBSZ) };
            }

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 82000;
            // Visible for firma 0 and 2, or under EltanoIntern.
            if (firma == 0 || firma == 2 || EltanoIntern)
            {
                ankerListe.Last().InternerAnker = false;
            }
            else
            {
                ankerListe.Last().InternerAnker = true;
            }
            ankerListe.Last().NameSchluessel = "Betonschraube";
            // Only firma 2 gets its own suffix here; every other firma, with or without
            // EltanoIntern, gets the default.
            if (firma == 2)
            {
                ankerListe.Last().NameSuffix = "BSZ+";
            }
            else
            {
                ankerListe.Last().NameSuffix = "BSZ2";
            }
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttBetonschraube", "ttgerissenerBeton", "ttMehrfachbefestigung", "Durchsteckmontage", ""});
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = img_seismic;
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = true;
            ankerListe.Last().Vorsteckmontage = false;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = true;
            ankerListe.Last().SenkKopf = true;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = true;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = true;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            // 82000 has a single Edelstahl_A4 grade on kopfBSZ2ss for every firma, with no
            // galvanised grade, unlike 81000, which always has one.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Edelstahl_A4", 500, ref kopfBSZ2ss) };
            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 83000;
            // 83000 is internal for every firma, and EltanoIntern does not change it.
            ankerListe.Last().InternerAnker = true;
            ankerListe.Last().NameSchluessel = "Betonschraube";
            // The switch has only a default branch, so firma is read but every firma gets the same
            // suffix.
            switch (firma)
            {
                default:
                    ankerListe.Last().NameSuffix = "BSZ-IG";
                    break;
            }
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttBetonschraube", "ttMehrfachbefestigung", "Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = img_seismic;
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = true;
            // 83000 is mounted by Vorsteckmontage only. PropMehrfach is true for every firma,
            // whereas 11000 and 81000 make it depend on firma.
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = false;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = true;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = true;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = true;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = false;
            ankerListe.Last().PropBrand = true;
            ankerListe.Last().PropMehrfach = true;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            // The single galvanised grade uses stahl_BSZ_IG, a field no other entry passes.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100,ref stahl_BSZ_IG) };


            // 91000 is the first chemical entry, and every entry after it except the last keeps
            // Chemisch true and Mechanisch false. It is visible for every firma.
            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 91000;
            ankerListe.Last().InternerAnker = false;
            ankerListe.Last().NameSchluessel = "Injektionssystem";
            // Firma 4 gets its own suffix, the same firma-4-only test that picks the suffixes of
            // 92000 and 141000. All other firmas share the default.
            if (firma == 4)
            {
                ankerListe.Last().NameSuffix = "HB-VMZ + HB-VMZ-A";
            }
            else
            {
                ankerListe.Last().NameSuffix = "VMZ + VMZ-A";
            }
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttVerbundspreizanker", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            // Fibres sits in slot 3 here, and PropBrand is false, so the icon held in img_seismic
            // does not appear.
            ankerListe.Last().PropertyBild3 = "Images/img_fibres.png";
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = true;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = true;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = true;
            // All five grades, the three zinc-coated ones and the two stainless ones, use the
            // single field dim_VMZ by ref.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref dim_VMZ),
                new Stahlsorte("Stahl_diffusionsverzinkt", 200, ref dim_VMZ),
                new Stahlsorte("Stahl_feuerverzinkt", 300, ref dim_VMZ),
                new Stahlsorte("Edelstahl_A4", 500, ref dim_VMZ),
                new Stahlsorte("Edelstahl_HCR", 600, ref dim_VMZ) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 92000;
            // Internal only for firma 1, and only when EltanoIntern is not set. Every other case
            // leaves it visible.
            if(firma == 1 && !EltanoIntern)
            {
                ankerListe.Last().InternerAnker = true;
            }
            else
            {
                ankerListe.Last().InternerAnker = false;
            }
            ankerListe.Last().NameSchluessel = "Injektionssystem";
            if (firma == 4)
            {
                ankerListe.Last().NameSuffix = "HB-VMZ + HB-VMZ-IG";
            }
            else
            {
                ankerListe.Last().NameSuffix = "VMZ + VMZ-IG";
            }
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttVerbundspreizanker", "ttInnengewindehuelse", "ttgerissenerBeton", "Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            // PropSeismic is false, so no seismic icon is shown and fibres moves up to slot 2.
            ankerListe.Last().PropertyBild2 = "Images/img_fibres.png";
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = true;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = false;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = true;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = true;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = true;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = false;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = true;
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref dim_VMZIG),
                new Stahlsorte("Edelstahl_A4", 500, ref dim_VMZIG),
                new Stahlsorte("Edelstahl_HCR", 600, ref dim_VMZIG) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 93000;
            // 93000 is internal for every firma, and its name does not depend on firma. Like 22000
            // it has PropDynamic true and shows the dynamic icon, here in slot 3.
            ankerListe.Last().InternerAnker = true;
            ankerListe.Last().NameSchluessel = "Injektionssystem";
            ankerListe.Last().NameSuffix = "VMZ dynamic";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttVerbundspreizanker", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = "Images/img_dyna32.png";
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = true;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = true;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = true;
            ankerListe.Last().PropFibres = false;
            // The galvanised grade uses asDyn and the two stainless grades share asDynSS.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref asDyn),
                new Stahlsorte("Edelstahl_A4", 500, ref asDynSS),
                new Stahlsorte("Edelstahl_HCR", 600, ref asDynSS) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 101000;
            // 101000 and 102000 use the firma 2 or 4 test, and EltanoIntern does not affect them.
            // 104000, appended between them, is internal for every firma.
            if (firma == 2 || firma == 4)
            {
                ankerListe.Last().InternerAnker = true;
            }
            else
            {
                ankerListe.Last().InternerAnker = false;
            }
            ankerListe.Last().NameSchluessel = "Injektionssystem";
            ankerListe.Last().NameSuffix = "VMH + VM-A";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttInjektionssystem", "ttGewindestange", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            // img_nutzung32 fills slot 4 in each entry from 101000 to 123000 except the three
            // 11x000 entries. It is set unconditionally and does not follow any of the flags
            // assigned in this entry.
            ankerListe.Last().PropertyBild4 = "Images/img_nutzung32.png";
            ankerListe.Last().Chemisch = true;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = true;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            // stahl_VMA and stahl_VMAss are also passed by 104000, 111000, 121000 and 124000. The
            // galvanised and hot-dip grades use stahl_VMA, and the A2, A4 and HCR grades use
            // stahl_VMAss. 104000 and 124000 list the same grades without Edelstahl_A2.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VMA),
                new Stahlsorte("Stahl_feuerverzinkt", 300, ref stahl_VMA),
                new Stahlsorte("Edelstahl_A2", 400, ref stahl_VMAss),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_VMAss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VMAss) };

            ankerListe.Add(new AnkerListe());
            // 104000 follows 101000 in the list although its ID is higher. It is internal for
            // every firma and repeats the flags, icons and description keys of 101000.
            ankerListe.Last().AnkerID = 104000;
            ankerListe.Last().InternerAnker = true;
            ankerListe.Last().NameSchluessel = "Injektionssystem";
            ankerListe.Last().NameSuffix = "VMH + VMU-A";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttInjektionssystem", "ttGewindestange", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/img_nutzung32.png";
            ankerListe.Last().Chemisch = true;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = true;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VMA),
                new Stahlsorte("Stahl_feuerverzinkt", 300, ref stahl_VMA),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_VMAss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VMAss) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 102000;
            if (firma == 2 || firma == 4)
            {
                ankerListe.Last().InternerAnker = true;
            }
            else
            {
                ankerListe.Last().InternerAnker = false;
            }
            ankerListe.Last().NameSchluessel = "Injektionssystem";
            ankerListe.Last().NameSuffix = "VMH + IG";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttInjektionssystem", "ttInnengewindehuelse", "ttgerissenerBeton", "Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/img_nutzung32.png";
            ankerListe.Last().Chemisch = true;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = false;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = true;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = true;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = true;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = false;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            // The galvanised grade uses stahl_VMIG, which 122000 also passes, while the stainless
            // grades use stahl_VMHIGss, a field 122000 does not use.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VMIG),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_VMHIGss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VMHIGss) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 103000;
            // Visible only for firma 0 or under EltanoIntern. The same rule applies to 113000
            // and 123000, the other B500 entries.
            if (firma == 0 || EltanoIntern)
            {
                ankerListe.Last().InternerAnker = false;
            }
            else
            {
                ankerListe.Last().InternerAnker = true;
            }
            ankerListe.Last().NameSchluessel = "Injektionssystem";
            ankerListe.Last().NameSuffix = "VMH + B500";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttInjektionssystem", "ttBetonstahl", "ttgerissenerBeton", "Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/img_nutzung32.png";
            ankerListe.Last().Chemisch = true;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = false;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = false;
            // OhneGewinde is the only thread flag set for the three Betonstahl entries, and
            // BolzenKopf is their only head flag.
            ankerListe.Last().OhneGewinde = true;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            // 103000, 113000 and 123000 each carry one Betonstahl grade with number 1000, but each
            // builds it on its own field: stahl_VMBst, stahl_VMBst_o24 and stahl_VMBst_40.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Betonstahl", 1000, ref stahl_VMBst)};

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 111000;
            ankerListe.Last().InternerAnker = false;
            ankerListe.Last().NameSchluessel = "Injektionssystem";
            // Firma 3 and firma 4 each get their own suffix here, while firma 0, 1, 2 and other
            // values take default. The entry is visible for every firma.
            switch (firma)
            {
                case 3:
                    ankerListe.Last().NameSuffix = "XV plus + VM-A";
                    break;
                case 4:
                    ankerListe.Last().NameSuffix = "HB-VMU plus + HB-VM-A";
                    break;
                default:
                    ankerListe.Last().NameSuffix = "VMU plus + VM-A";
                    break;
            }
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttInjektionssystem", "ttGewindestange", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = true;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = true;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VMA),
                new Stahlsorte("Stahl_feuerverzinkt", 300, ref stahl_VMA),
                new Stahlsorte("Edelstahl_A2", 400, ref stahl_VMAss),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_VMAss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VMAss) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 112000;
            // 112000 uses the firma 2 or 4 visibility test. Its suffix test looks at firma 3
            // alone, so firma 4 gets the default suffix here, whereas 111000 gives it its own.
            if (firma == 2 || firma == 4)
            {
                ankerListe.Last().InternerAnker = true;
            }
            else
            {
                ankerListe.Last().InternerAnker = false;
            }
            ankerListe.Last().NameSchluessel = "Injektionssystem";
            if (firma == 3)
            {
                ankerListe.Last().NameSuffix = "XV plus + IG";
            }
            else
            {
                ankerListe.Last().NameSuffix = "VMU plus + IG";
            }
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttInjektionssystem", "ttInnengewindehuelse", "ttgerissenerBeton", "Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = true;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = false;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = true;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = true;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = true;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = false;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            // The grades are split between stahl_VMUIG and stahl_VMUIGss, fields that no other
            // entry passes.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VMUIG),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_VMUIGss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VMUIGss) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 113000;
            if (firma == 0 || EltanoIntern)
            {
                ankerListe.Last().InternerAnker = false;
            }
            else
            {
                ankerListe.Last().InternerAnker = true;
            }
            ankerListe.Last().NameSchluessel = "Injektionssystem";
            ankerListe.Last().NameSuffix = "VMU plus + B500";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttInjektionssystem", "ttBetonstahl", "ttgerissenerBeton", "Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = true;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = false;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = true;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Betonstahl", 1000, ref stahl_VMBst_o24)};

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 121000;
            // 121000 and 122000 are internal for firma 2, 3 or 4 and visible for firma 0, 1 or any
            // other value. EltanoIntern has no effect on them. 124000, appended between them, is
            // internal for every firma.
            if (firma == 2 || firma == 3 || firma == 4)
            {
                ankerListe.Last().InternerAnker = true;
            }
            else
            {
                ankerListe.Last().InternerAnker = false;
            }
            ankerListe.Last().NameSchluessel = "Injektionssystem";
            ankerListe.Last().NameSuffix = "VME plus + VM-A";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttInjektionssystem", "ttGewindestange", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            // With fibres in slot 3 and img_nutzung32 in slot 4, no slot is blank; 124000 uses the
            // same four icons.
            ankerListe.Last().PropertyBild3 = "Images/img_fibres.png";
            ankerListe.Last().PropertyBild4 = "Images/img_nutzung32.png";
            ankerListe.Last().Chemisch = true;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = true;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = true;
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VMA),
                new Stahlsorte("Stahl_feuerverzinkt", 300, ref stahl_VMA),
                new Stahlsorte("Edelstahl_A2", 400, ref stahl_VMAss),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_VMAss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VMAss) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 124000;
            ankerListe.Last().InternerAnker = true;
            ankerListe.Last().NameSchluessel = "Injektionssystem";
            ankerListe.Last().NameSuffix = "VME plus + VMU-A";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttInjektionssystem", "ttGewindestange", "ttgerissenerBeton", "ttDurch_u_Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = "Images/img_fibres.png";
            ankerListe.Last().PropertyBild4 = "Images/img_nutzung32.png";
            ankerListe.Last().Chemisch = true;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = true;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = true;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = true;
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VMA),
                new Stahlsorte("Stahl_feuerverzinkt", 300, ref stahl_VMA),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_VMAss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VMAss) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 122000;
            if (firma == 2 || firma == 3 || firma == 4)
            {
                ankerListe.Last().InternerAnker = true;
            }
            else
            {
                ankerListe.Last().InternerAnker = false;
            }
            ankerListe.Last().NameSchluessel = "Injektionssystem";
            ankerListe.Last().NameSuffix = "VME plus + IG";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttInjektionssystem", "ttInnengewindehuelse", "ttgerissenerBeton", "Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            // PropSeismic is false, so fibres moves up to slot 2, slot 3 stays blank and slot 4
            // keeps img_nutzung32.
            ankerListe.Last().PropertyBild2 = "Images/img_fibres.png";
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/img_nutzung32.png";
            ankerListe.Last().Chemisch = true;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = false;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = true;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = true;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = true;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = false;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = true;
            // The galvanised grade uses stahl_VMIG, the same field as 102000, but the stainless
            // grades use stahl_VMIGss instead of the stahl_VMHIGss that 102000 passes.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VMIG),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_VMIGss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VMIGss) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 123000;
            if (firma == 0 || EltanoIntern)
            {
                ankerListe.Last().InternerAnker = false;
            }
            else
            {
                ankerListe.Last().InternerAnker = true;
            }
            ankerListe.Last().NameSchluessel = "Injektionssystem";
            ankerListe.Last().NameSuffix = "VME plus + B500";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttInjektionssystem", "ttBetonstahl", "ttgerissenerBeton", "Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = "Images/img_fibres.png";
            ankerListe.Last().PropertyBild4 = "Images/img_nutzung32.png";
            ankerListe.Last().Chemisch = true;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = false;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = true;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = true;
            // Unlike 103000 and 113000, this Betonstahl entry also has PropFibres true and the
            // fibres icon in slot 3.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Betonstahl", 1000, ref stahl_VMBst_40)};

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 131000;
            // 131000 is internal for every firma. It is the only chemical entry limited to
            // uncracked concrete, with NurUngerissen and PropUngerissen true and all icon slots
            // blank.
            ankerListe.Last().InternerAnker = true;
            ankerListe.Last().NameSchluessel = "Verbundanker";
            ankerListe.Last().NameSuffix = "V + V-A";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttVerbundanker", "ttAnkerstange", "ttungerissenerBeton", "Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild2 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = true;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = false;
            ankerListe.Last().NurUngerissen = true;
            ankerListe.Last().AussenGewinde = true;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = false;
            ankerListe.Last().PropUngerissen = true;
            ankerListe.Last().PropSeismic = false;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            // stahl_VA and stahl_VAss are also passed by 141000, which lists the same four grades
            // in the same order.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VA),
                new Stahlsorte("Stahl_feuerverzinkt", 300, ref stahl_VA),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_VAss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VAss) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 141000;
            // 141000 is visible for firma 0, 3 or 4 or when EltanoIntern is set, so firma 1 and 2
            // see it as internal. 142000 drops firma 4 from that test, so for firma 4 with
            // EltanoIntern unset, 141000 is visible and 142000 internal.
            if (firma == 0 || firma == 3 || firma == 4 || EltanoIntern)
            {
                ankerListe.Last().InternerAnker = false;
            }
            else
            {
                ankerListe.Last().InternerAnker = true;
            }
            ankerListe.Last().NameSchluessel = "Verbundanker";
            // Firma 4 gets its own suffix by the same firma-4-only test as 91000 and 92000.
            if (firma == 4)
            {
                ankerListe.Last().NameSuffix = "HB-VZ + HB-V-A";
            }
            else
            {
                ankerListe.Last().NameSuffix = "VZ + V-A";
            }
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttVerbundanker", "ttAnkerstange", "ttgerissenerBeton", "Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/img_seismic32.png";
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = true;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = false;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = true;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = true;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VA),
                new Stahlsorte("Stahl_feuerverzinkt", 300, ref stahl_VA),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_VAss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VAss) };

            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 142000;
            if (firma == 0 || firma == 3 || EltanoIntern)
            {
                ankerListe.Last().InternerAnker = false;
            }
            else
            {
                ankerListe.Last().InternerAnker = true;
            }
            ankerListe.Last().NameSchluessel = "Verbundanker";
            ankerListe.Last().NameSuffix = "VZ + VZ-IG";
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "ttVerbundanker", "ttInnengewindehuelse", "ttgerissenerBeton", "Vorsteckmontage" });
            ankerListe.Last().PropertyBild1 = "Images/img_crackedConcrete.png";
            ankerListe.Last().PropertyBild2 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = true;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = true;
            ankerListe.Last().Durchsteckmontage = false;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = true;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = true;
            ankerListe.Last().BolzenKopf = true;
            ankerListe.Last().SchraubenKopf = true;
            ankerListe.Last().PropGerissen = true;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = false;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            // The galvanised grade uses stahl_VZIG, and both stainless grades share stahl_VZIGss.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("Stahl_verzinkt", 100, ref stahl_VZIG),
                new Stahlsorte("Edelstahl_A4", 500, ref stahl_VZIGss),
                new Stahlsorte("Edelstahl_HCR", 600, ref stahl_VZIGss) };

            // The final entry has AnkerID 0, an empty name key and suffix, four empty description
            // keys, blank icons and every flag false, and it is appended for every firma. It is
            // the only entry where Chemisch and Mechanisch are both false and where PropGerissen
            // and PropUngerissen are both false.
            ankerListe.Add(new AnkerListe());
            ankerListe.Last().AnkerID = 0;
            ankerListe.Last().InternerAnker = false;
            ankerListe.Last().NameSchluessel = "";
            ankerListe.Last().NameSuffix = "";
            // setBild is still called for this entry, with AnkerID 0 and the empty name key and
            // suffix already set, and with the same shared dict.
            ankerListe.Last().setBild(ref dict);
            ankerListe.Last().setBeschreibungen(new List<string>() { "","","","" });
            ankerListe.Last().PropertyBild1 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild2 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild3 = "Images/button_leer.png";
            ankerListe.Last().PropertyBild4 = "Images/button_leer.png";
            ankerListe.Last().Chemisch = false;
            ankerListe.Last().Mechanisch = false;
            ankerListe.Last().Vorsteckmontage = false;
            ankerListe.Last().Durchsteckmontage = false;
            ankerListe.Last().NurUngerissen = false;
            ankerListe.Last().AussenGewinde = false;
            ankerListe.Last().InnenGewinde = false;
            ankerListe.Last().OhneGewinde = false;
            ankerListe.Last().SenkKopf = false;
            ankerListe.Last().BolzenKopf = false;
            ankerListe.Last().SchraubenKopf = false;
            ankerListe.Last().PropGerissen = false;
            ankerListe.Last().PropUngerissen = false;
            ankerListe.Last().PropSeismic = false;
            ankerListe.Last().PropBrand = false;
            ankerListe.Last().PropMehrfach = false;
            ankerListe.Last().PropDynamic = false;
            ankerListe.Last().PropFibres = false;
            // Its single Stahlsorte has an empty key and number 0 on its own field, stahl_Leer. As
            // a result, no entry in the catalogue ends up with an empty StahlSorten list.
            ankerListe.Last().StahlSorten = new ObservableCollection<Stahlsorte>() {
                new Stahlsorte("" , 0, ref stahl_Leer) };
            // The caller receives the local collection itself, and this method keeps no reference
            // to it. Each call builds 35 new AnkerListe objects, though their Stahlsorte grades
            // are constructed from the same static fields by ref on every call.
            return ankerListe;
        }
    }
}
