/*
 * Models one anchor entry for WPF binding that stores resource keys instead of display text. Its
 * Name, Beschreibungen and TtPropertyBild1–4 getters look those keys up through
 * Application.Current.TryFindResource on every read, so the text follows whichever resource
 * dictionary is loaded. Every constructor chains to the parameterless one, which resets all fields
 * and subscribes to LanguageSwitcher.LanguageChanged. On that event the instance raises
 * PropertyChanged for the six localized properties so bindings re-read them. The image path comes
 * from a dictionary keyed by ankerID and indexed by AppStatics.firma, falling back to index 0.
 */
using SharedLib.Statics;
using SharedLib.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace SharedLib.Backend
{
    /// <summary>
    /// PropertyChanged is raised only from languageChanged, and only for the localized text
    /// properties. All other setters change values silently, so a bound view sees the new value
    /// only when it reads again.
    /// </summary>
    public class AnkerListe : INotifyPropertyChanged
    {
        //String wird direkt von der Bibliothek gesetzt, da Schlüssel Key ist
        private string name;
        /// <summary>
        /// Appended after the translated name in Name, separated by a space or, for one special
        /// key, by a line break.
        /// </summary>
        private string nameSuffix;
        /// <summary>
        /// Image path chosen by the full constructors or by setBild from the per-anchor list, using
        /// AppStatics.firma as the index.
        /// </summary>
        private string bild;
        //String wird von SpeziellAccess gesetzt und über DPmethod in XAML geholt, da ToolTip weitere Werte braucht.
        private List<string> beschreibungen;
        /// <summary>
        /// Image paths that the TtPropertyBild getters compare by exact string equality against
        /// fixed paths and ImgFire to pick tooltip keys.
        /// </summary>
        private string propertyBild1;
        private string propertyBild2;
        private string propertyBild3;
        private string propertyBild4;
        private double scaleFactorHint; //gesetzt im Konstruktor

        /// <summary>
        /// Resource key lists behind the tooltips. Each TtPropertyBild getter overwrites its list
        /// when its image path is recognised; otherwise the list keeps its previous contents.
        /// </summary>
        private List<string> ttPropertyBild1;
        private List<string> ttPropertyBild2;
        private List<string> ttPropertyBild3;
        private List<string> ttPropertyBild4;

        /// <summary>
        /// Classification flags that this class only stores, exposes and copies; no logic here
        /// depends on them.
        /// </summary>
        private bool chemisch;
        private bool mechanisch;
        private bool vorsteckmontage;
        private bool durchsteckmontage;
        private bool nurUngerissen;
        private bool aussenGewinde;
        private bool innenGewinde;
        private bool ohneGewinde;           // kann auch noch für weitere Zwecke verwendet werden
        private bool senkKopf;
        private bool bolzenKopf;
        private bool schraubenKopf;
        private bool internerAnker;         // kann auch noch für weitere Zwecke verwendet werden
        private bool propGerissen;          // Beton gerissen KMU                                /PropertyListeCracked
        private bool propUngerissen;        // Beton ungerissen KMU                              /PropertyListeUncracked
        private bool propSeismic;           // seismische KMU                                    /PropertyListeSeismic
        private bool propBrand;             // Brand KMU                                         /PropertyListeFire
        private bool propMehrfach;          // für Fixing Design nutzbar resistance              /PropertyListeMultiple
        private bool propDynamic;           // dynamische Einwirkungen KMU                       /PropertyListeDynamic
        private bool propFibres;            // Stahlfaserbeton KMU                               /PropertyListeFibres

        /// <summary>
        /// Held by reference; the copy constructor passes the same list on rather than cloning it.
        /// </summary>
        private List<object> duebel;
        private System.Collections.ObjectModel.ObservableCollection<Stahlsorte> stahlSorten;
        private int ankerID;

        /// <summary>
        /// Raised through OnPropertyChanged; languageChanged lists the properties that are
        /// announced.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Translates the key in name on every read. Example: a key resolving to T with suffix S
        /// gives "T S". An unknown key yields an empty translation, so the result is just a space
        /// followed by the suffix.
        /// </summary>
        public string Name
        {
            get
            {
                string retName = "";
                // TryFindResource returns null for a missing key instead of throwing, and the null
                // check turns that into an empty string.
                object resObj = Application.Current.TryFindResource(name);
                if (resObj != null)
                {
                    retName = resObj.ToString();
                }
                // This one key puts the suffix on a new line, keeping a space before the line
                // break; every other key uses a single space.
                if (name == "Injektionssystem_mit_Betonstahl")
                {
                    return retName + " \n" + nameSuffix;
                }
                else
                {
                    return retName + " " + nameSuffix;
                }

            }
        }

        /// <summary>
        /// The raw resource key, without translation or suffix; NameSchluessel returns the same
        /// value.
        /// </summary>
        public string OriginalName
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Read-only from outside; only the full constructors and setBild assign it.
        /// </summary>
        public string Bild { get { return bild; } }

        /// <summary>
        /// Reads the current Scalefactor from sharedMainWindow.mainViewModel on every access, so it
        /// follows changes made there.
        /// </summary>
        public double ScaleFactorHint
        {
            get
            {

                return sharedMainWindow.mainViewModel.Scalefactor;
            }
        }

        /// <summary>
        /// Liste von Zeichenketten, welche im XAML / View eingelesen und geliefert/verarbeitet wird
        /// Zugriff mittels Binding im XAML.
        /// </summary>
        public string Beschreibungen
        {

            // Builds a bulleted text from the keys. Each key is translated and keys without a
            // resource are skipped. The first line starts with " · " and each later line with
            // "\r\n · ". Example: keys resolving to A and B give " · A\r\n · B".
            get
            {
                // A null list and an empty list both give an empty string, and so does a list in
                // which no key resolves.
                if (beschreibungen == null)
                {
                    return "";
                }
                if (beschreibungen.Count == 0)
                {
                    return "";
                }
                else
                {
                    string retString = "";
                    foreach (string item in beschreibungen)
                    {
                        string translatedString = "";
                        // The lookup runs on every read, so the text changes language without the
                        // key list being rebuilt.
                        object resObj = Application.Current.TryFindResource(item);
                        if (resObj != null)
                        {
                            translatedString = resObj.ToString();
                            if (retString.Equals(""))
                            {
                                retString = " · " + translatedString;
                            }
                            else
                            {
                                retString += "\r\n · " + translatedString;
                            }
                        }

                    }
                    return retString;
                }
            }
        }

        /// <summary>
        /// Allgemein nutzbare Methode, um die beschreibungen Property zu belegen.
        /// </summary>
        public void setBeschreibungen(List<string> lst)
        {
            // Stores the caller's list itself, not a copy, and raises no PropertyChanged; the
            // BeschreibungSchluessel setter behaves the same way.
            this.beschreibungen = lst;
        }

        public bool Chemisch { get => chemisch; set => chemisch = value; }
        public bool Mechanisch { get => mechanisch; set => mechanisch = value; }
        public bool Vorsteckmontage { get => vorsteckmontage; set => vorsteckmontage = value; }
        public bool Durchsteckmontage { get => durchsteckmontage; set => durchsteckmontage = value; }
        public bool AussenGewinde { get => aussenGewinde; set => aussenGewinde = value; }
        public bool InnenGewinde { get => innenGewinde; set => innenGewinde = value; }
        public bool OhneGewinde { get => ohneGewinde; set => ohneGewinde = value; }
        public bool SenkKopf { get => senkKopf; set => senkKopf = value; }
        public bool BolzenKopf { get => bolzenKopf; set => bolzenKopf = value; }
        public bool SchraubenKopf { get => schraubenKopf; set => schraubenKopf = value; }
        /// <summary>
        /// Plain storage with no notification; the copy constructor shares the same list.
        /// </summary>
        public List<object> Duebel { get => duebel; set => duebel = value; }

        #region Properties für XAML Binding
        /// <summary>
        /// The setter replaces the key without notification; Name and OriginalName return the new
        /// key on their next read.
        /// </summary>
        public string NameSchluessel
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Exposes the raw key list that Beschreibungen translates.
        /// </summary>
        public List<string> BeschreibungSchluessel
        {
            get { return beschreibungen; }
            set { beschreibungen = value; }
        }

        /// <summary>
        /// Backs TtPropertyBild1. A list set here is replaced whenever propertyBild1 matches one of
        /// the known image paths; otherwise it is translated as it is.
        /// </summary>
        public List<string> Property1Schluessel
        {
            get { return ttPropertyBild1; }
            set { ttPropertyBild1 = value; }
        }

        /// <summary>
        /// Read by Name on every access; changing it does not notify bindings.
        /// </summary>
        public string NameSuffix { get => nameSuffix; set => nameSuffix = value; }
        public bool NurUngerissen { get => nurUngerissen; set => nurUngerissen = value; }
        



        /// <summary>
        /// Shared by reference with the collection passed to the constructor or taken from the
        /// copied instance.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Stahlsorte> StahlSorten { get => stahlSorten; set => stahlSorten = value; }

        /// <summary>
        /// Used as the dictionary key when bild is chosen. Changing it later does not change bild
        /// until setBild runs again.
        /// </summary>
        public int AnkerID { get => ankerID; set => ankerID = value; }
        /// <summary>
        /// Set by the constructor that takes internerAnker as its first parameter and by the copy
        /// constructor; the other full constructor leaves it false.
        /// </summary>
        public bool InternerAnker { get => internerAnker; set => internerAnker = value; }

        /// <summary>
        /// Hinzugefügt für InfoMessaging_Ankerlisten_Ergebnisvalidierung
        /// </summary>
        public string TtPropertyBild1
        {
            // Maps propertyBild1 to two resource keys: the shared lead-in
            // "Bewertung_enthaelt_Tragfaehigkeiten_fuer" plus one key for that image. It stores
            // them in ttPropertyBild1, then translates them and joins them with single spaces.
            get
            {
                // Branches are checked in order and compare whole strings case-sensitively. A path
                // that differs in case or folder matches none of them and leaves ttPropertyBild1
                // as it was.
                if (propertyBild1 == "Images/img_crackedConcrete.png")
                {
                    ttPropertyBild1 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "gerissenen_und_ungerissenen_Beton"
                        };
                }
                else if (propertyBild1 == "Images/img_seismic32.png")
                {
                    ttPropertyBild1 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Einwirkungen_unter_seism_Beanspruchung"
                        };
                }
                else if (propertyBild1 == sharedMainWindow.mainViewModel.ImgFire)
                {
                    ttPropertyBild1 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Einwirkungen_unter_Brandbeanspruchung"
                        };
                }
                else if (propertyBild1 == "Images/img_nutzung32.png")
                {
                    ttPropertyBild1 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Jahre100"
                        };
                }
                else if (propertyBild1 == "Images/img_dyna32.png")
                {
                    ttPropertyBild1 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Einwirkungen_unter_dyn_Beanspruchung"
                        };
                }
                else if (propertyBild1 == "Images/img_fibres.png")
                {
                    ttPropertyBild1 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Stahlfaserbeton"
                        };
                }

                // Null here means no image matched and nothing was assigned through
                // Property1Schluessel; null and empty both give an empty string.
                if (ttPropertyBild1 == null)
                {
                    return "";
                }
                if (ttPropertyBild1.Count == 0)
                {
                    return "";
                }
                else
                {
                    string retString = "";
                    // Keys without a resource are dropped and the rest are joined with one space.
                    // Example: propertyBild1 "Images/img_seismic32.png" with keys resolving to T1
                    // and T2 gives "T1 T2".
                    foreach (string item in ttPropertyBild1)
                    {
                        object resObj = Application.Current.TryFindResource(item);
                        if (resObj != null)
                        {
                            string translatedString = resObj.ToString();
                            if (retString.Equals(""))
                            {
                                retString = translatedString;
                            }
                            else
                            {
                                retString += " " + translatedString;
                            }
                        }
                    }
                    return retString;
                }

            } // END get
        }

        /// <summary>
        /// Hinzugefügt für InfoMessaging_Ankerlisten_Ergebnisvalidierung
        /// </summary>
        public string TtPropertyBild2
        {
            // Same mapping and joining as TtPropertyBild1, driven by propertyBild2 and stored in
            // ttPropertyBild2. That list has no setter of its own, so only this getter fills it.
            get
            {
                if (propertyBild2 == "Images/img_crackedConcrete.png")
                {
                    ttPropertyBild2 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "gerissenen_und_ungerissenen_Beton"
                        };
                }
                else if (propertyBild2 == "Images/img_seismic32.png")
                {
                    ttPropertyBild2 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Einwirkungen_unter_seism_Beanspruchung"
                        };
                }
                else if (propertyBild2 == sharedMainWindow.mainViewModel.ImgFire)
                {
                    ttPropertyBild2 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Einwirkungen_unter_Brandbeanspruchung"
                        };
                }
                else if (propertyBild2 == "Images/img_nutzung32.png")
                {
                    ttPropertyBild2 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Jahre100"
                        };
                }
                else if (propertyBild2 == "Images/img_dyna32.png")
                {
                    ttPropertyBild2 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Einwirkungen_unter_dyn_Beanspruchung"
                        };
                }
                else if (propertyBild2 == "Images/img_fibres.png")
                {
                    ttPropertyBild2 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Stahlfaserbeton"
                        };
                }

                // ttPropertyBild2 stays null until propertyBild2 has matched a known path once.
                // After a match, the last list is kept even if propertyBild2 later changes to an
                // unknown path.
                if (ttPropertyBild2 == null)
                {
                    return "";
                }
                if (ttPropertyBild2.Count == 0)
                {
                    return "";
                }
                else
                {
                    string retString = "";
                    foreach (string item in ttPropertyBild2)
                    {
                        object resObj = Application.Current.TryFindResource(item);
                        if (resObj != null)
                        {
                            string translatedString = resObj.ToString();
                            if (retString.Equals(""))
                            {
                                retString = translatedString;
                            }
                            else
                            {
                                retString += " " + translatedString;
                            }
                        }
                    }
                    return retString;
                }

            } // END get
        }

        /// <summary>
        /// Hinzugefügt für InfoMessaging_Ankerlisten_Ergebnisvalidierung
        /// </summary>
        public string TtPropertyBild3
        {
            // Same mapping and joining as TtPropertyBild2, using propertyBild3 and
            // ttPropertyBild3.
            get
            {
                if (propertyBild3 == "Images/img_crackedConcrete.png")
                {
                    ttPropertyBild3 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "gerissenen_und_ungerissenen_Beton"
                        };
                }
                else if (propertyBild3 == "Images/img_seismic32.png")
                {
                    ttPropertyBild3 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Einwirkungen_unter_seism_Beanspruchung"
                        };
                }
                else if (propertyBild3 == sharedMainWindow.mainViewModel.ImgFire)
                {
                    ttPropertyBild3 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Einwirkungen_unter_Brandbeanspruchung"
                        };
                }
                else if (propertyBild3 == "Images/img_nutzung32.png")
                {
                    ttPropertyBild3 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Jahre100"
                        };
                }
                else if (propertyBild3 == "Images/img_dyna32.png")
                {
                    ttPropertyBild3 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Einwirkungen_unter_dyn_Beanspruchung"
                        };
                }
                else if (propertyBild3 == "Images/img_fibres.png")
                {
                    ttPropertyBild3 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Stahlfaserbeton"
                        };
                }

                // Null until propertyBild3 has matched a known path, which gives an empty tooltip.
                if (ttPropertyBild3 == null)
                {
                    return "";
                }
                if (ttPropertyBild3.Count == 0)
                {
                    return "";
                }
                else
                {
                    string retString = "";
                    foreach (string item in ttPropertyBild3)
                    {
                        object resObj = Application.Current.TryFindResource(item);
                        if (resObj != null)
                        {
                            string translatedString = resObj.ToString();
                            if (retString.Equals(""))
                            {
                                retString = translatedString;
                            }
                            else
                            {
                                retString += " " + translatedString;
                            }
                        }
                    }
                    return retString;
                }

            } // END get
        }

        /// <summary>
        /// Hinzugefügt für InfoMessaging_Ankerlisten_Ergebnisvalidierung
        /// </summary>
        public string TtPropertyBild4
        {
            // Same mapping and joining as TtPropertyBild2, using propertyBild4 and
            // ttPropertyBild4.
            get
            {
                if (propertyBild4 == "Images/img_crackedConcrete.png")
                {
                    ttPropertyBild4 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "gerissenen_und_ungerissenen_Beton"
                        };
                }
                else if (propertyBild4 == "Images/img_seismic32.png")
                {
                    ttPropertyBild4 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Einwirkungen_unter_seism_Beanspruchung"
                        };
                }
                else if (propertyBild4 == sharedMainWindow.mainViewModel.ImgFire)
                {
                    ttPropertyBild4 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Einwirkungen_unter_Brandbeanspruchung"
                        };
                }
                else if (propertyBild4 == "Images/img_nutzung32.png")
                {
                    ttPropertyBild4 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Jahre100"
                        };
                }
                else if (propertyBild4 == "Images/img_dyna32.png")
                {
                    ttPropertyBild4 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Einwirkungen_unter_dyn_Beanspruchung"
                        };
                }
                else if (propertyBild4 == "Images/img_fibres.png")
                {
                    ttPropertyBild4 = new List<string>
                        {
                            "Bewertung_enthaelt_Tragfaehigkeiten_fuer",
                            "Stahlfaserbeton"
                        };
                }

                // Null until propertyBild4 has matched a known path, which gives an empty tooltip.
                if (ttPropertyBild4 == null)
                {
                    return "";
                }
                if (ttPropertyBild4.Count == 0)
                {
                    return "";
                }
                else
                {
                    string retString = "";
                    // If only one of the two keys resolves, the result holds just that one
                    // translation, with no leading space.
                    foreach (string item in ttPropertyBild4)
                    {
                        object resObj = Application.Current.TryFindResource(item);
                        if (resObj != null)
                        {
                            string translatedString = resObj.ToString();
                            if (retString.Equals(""))
                            {
                                retString = translatedString;
                            }
                            else
                            {
                                retString += " " + translatedString;
                            }
                        }
                    }
                    return retString;
                }

            } // END get
        }

        #endregion Properties für XAML Binding

        /// <summary>
        /// Setters change the image path without notification; the matching TtPropertyBild text is
        /// recomputed on its next read.
        /// </summary>
        public string PropertyBild1 { get => propertyBild1; set => propertyBild1 = value; }
        public string PropertyBild2 { get => propertyBild2; set => propertyBild2 = value; }
        public string PropertyBild3 { get => propertyBild3; set => propertyBild3 = value; }
        public string PropertyBild4 { get => propertyBild4; set => propertyBild4 = value; }
        /// <summary>
        /// Stored flags with no logic in this class; the copy constructor copies them field by
        /// field.
        /// </summary>
        public bool PropGerissen { get => propGerissen; set => propGerissen = value; }
        public bool PropUngerissen { get => propUngerissen; set => propUngerissen = value; }
        public bool PropSeismic { get => propSeismic; set => propSeismic = value; }
        public bool PropBrand { get => propBrand; set => propBrand = value; }
        public bool PropMehrfach { get => propMehrfach; set => propMehrfach = value; }
        public bool PropDynamic { get => propDynamic; set => propDynamic = value; }
        public bool PropFibres { get => propFibres; set => propFibres = value; }

        /// <summary>
        /// Every other constructor calls this one first through this(). Each instance is therefore
        /// reset to empty strings, false flags and null lists, and subscribed to LanguageChanged
        /// exactly once, before the specific values are assigned.
        /// </summary>
        public AnkerListe()
        {
            name = "";
            nameSuffix = "";
            bild = "";
            beschreibungen = null;
            propertyBild1 = "";
            propertyBild2 = "";
            propertyBild3 = "";
            propertyBild4 = "";
            chemisch = false;
            mechanisch = false;
            vorsteckmontage = false;
            durchsteckmontage = false;
            nurUngerissen = false;
            aussenGewinde = false;
            innenGewinde = false;
            ohneGewinde = false;
            senkKopf = false;
            bolzenKopf = false;
            schraubenKopf = false;
            internerAnker = false;
            propGerissen = false;
            propUngerissen = false;
            propSeismic = false;
            propBrand = false;
            propMehrfach = false;
            propDynamic = false;
            propFibres = false;
            duebel = null;
            stahlSorten = null;
            ankerID = 0;

            // Subscribing here rather than in each constructor covers every construction path.
            LanguageSwitcher.LanguageChanged += languageChanged;
            scaleFactorHint = 1;
        }

        /// <summary>
        /// Raises PropertyChanged for the six properties whose text comes from resources, so
        /// bindings re-read them and the getters translate again; the stored keys themselves stay
        /// the same.
        /// </summary>
        private void languageChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(Name));
            OnPropertyChanged(nameof(Beschreibungen));
            OnPropertyChanged(nameof(TtPropertyBild1));
            OnPropertyChanged(nameof(TtPropertyBild2));
            OnPropertyChanged(nameof(TtPropertyBild3));
            OnPropertyChanged(nameof(TtPropertyBild4));
        }


        /// <summary>
        /// Full constructor without internerAnker, which therefore stays false from this(). The
        /// bild dictionary must contain ankerID as a key.
        /// </summary>
        public AnkerListe(string nameSchluessel, string nameSuffix, ref Dictionary<int, List<string>> bild, List<string> beschreibungen,
                      string propertyBild1, string propertyBild2, string propertyBild3, string propertyBild4,
                      bool chemisch, bool mechanisch, bool vorsteckmontage, bool durchsteckmontage, bool nurUngerissen,
                      bool aussenGewinde, bool innenGewinde, bool ohneGewinde,
                      bool senkKopf, bool bolzenKopf, bool schraubenKopf,
                      bool propGerissen, bool propUngerissen, bool propSeismic, bool propBrand, bool propMehrfach, bool propDynamic, bool propFibres,
                      List<object> duebel, System.Collections.ObjectModel.ObservableCollection<Stahlsorte> stahlsorten, int ankerID) : this()
        {
            this.name = nameSchluessel;
            this.nameSuffix = nameSuffix;
            // Picks the image for the current AppStatics.firma. If that index fails, the catch
            // takes the first entry. Example: a list of two paths with firma 2 throws, and the
            // constructor falls back to index 0.
            try
            {
                this.bild = bild[ankerID][AppStatics.firma];
            }
            catch
            {
                // The fallback still looks up ankerID, so a missing key or an empty list throws
                // out of the constructor.
                this.bild = bild[ankerID][0];
            }
            // Stored by reference, so later changes the caller makes to the list show up in
            // Beschreibungen.
            this.beschreibungen = beschreibungen;
            this.propertyBild1 = propertyBild1;
            this.propertyBild2 = propertyBild2;
            this.propertyBild3 = propertyBild3;
            this.propertyBild4 = propertyBild4;
            this.chemisch = chemisch;
            this.mechanisch = mechanisch;
            this.vorsteckmontage = vorsteckmontage;
            this.durchsteckmontage = durchsteckmontage;
            this.nurUngerissen = nurUngerissen;
            this.aussenGewinde = aussenGewinde;
            this.innenGewinde = innenGewinde;
            this.ohneGewinde = ohneGewinde;
            this.senkKopf = senkKopf;
            this.bolzenKopf = bolzenKopf;
            this.schraubenKopf = schraubenKopf;
            this.propGerissen = propGerissen;
            this.propUngerissen = propUngerissen;
            this.propSeismic = propSeismic;
            this.propBrand = propBrand;
            this.propMehrfach = propMehrfach;
            this.propDynamic = propDynamic;
            this.propFibres = propFibres;
            this.duebel = duebel;
            this.stahlSorten = stahlsorten;
            this.ankerID = ankerID;
        }

        /// <summary>
        /// Reselects bild using the same rule as the constructors, firma index first and index 0 as
        /// fallback, for use after ankerID or the dictionary changes. No PropertyChanged is raised
        /// for Bild.
        /// </summary>
        public void setBild(ref Dictionary<int, List<string>> bild)
        {
            try
            {
                this.bild = bild[ankerID][AppStatics.firma];
            }
            catch
            {
                this.bild = bild[ankerID][0];
            }
        }

        /// <summary>
        /// Identical to the previous full constructor except that it also sets internerAnker from
        /// its first parameter.
        /// </summary>
        public AnkerListe(bool internerAnker, string nameSchluessel, string nameSuffix, ref Dictionary<int, List<string>> bild, List<string> beschreibungen,
                      string propertyBild1, string propertyBild2, string propertyBild3, string propertyBild4,
                      bool chemisch, bool mechanisch, bool vorsteckmontage, bool durchsteckmontage, bool nurUngerissen,
                      bool aussenGewinde, bool innenGewinde, bool ohneGewinde,
                      bool senkKopf, bool bolzenKopf, bool schraubenKopf,
                      bool propGerissen, bool propUngerissen, bool propSeismic, bool propBrand, bool propMehrfach, bool propDynamic, bool propFibres,
                      List<object> duebel, System.Collections.ObjectModel.ObservableCollection<Stahlsorte> stahlsorten, int ankerID) : this()
        {
            this.internerAnker = internerAnker;
            this.name = nameSchluessel;
            this.nameSuffix = nameSuffix;
            try
            {
                this.bild = bild[ankerID][AppStatics.firma];
            }
            catch
            {
                this.bild = bild[ankerID][0];
            }
            this.beschreibungen = beschreibungen;
            this.propertyBild1 = propertyBild1;
            this.propertyBild2 = propertyBild2;
            this.propertyBild3 = propertyBild3;
            this.propertyBild4 = propertyBild4;
            this.chemisch = chemisch;
            this.mechanisch = mechanisch;
            this.vorsteckmontage = vorsteckmontage;
            this.durchsteckmontage = durchsteckmontage;
            this.nurUngerissen = nurUngerissen;
            this.aussenGewinde = aussenGewinde;
            this.innenGewinde = innenGewinde;
            this.ohneGewinde = ohneGewinde;
            this.senkKopf = senkKopf;
            this.bolzenKopf = bolzenKopf;
            this.schraubenKopf = schraubenKopf;
            this.propGerissen = propGerissen;
            this.propUngerissen = propUngerissen;
            this.propSeismic = propSeismic;
            this.propBrand = propBrand;
            this.propMehrfach = propMehrfach;
            this.propDynamic = propDynamic;
            this.propFibres = propFibres;
            this.duebel = duebel;
            this.stahlSorten = stahlsorten;
            this.ankerID = ankerID;
        }
        /// <summary>
        /// Shallow copy. Strings and flags are copied, while beschreibungen, duebel and stahlSorten
        /// end up shared with the source. The ttPropertyBild lists are not copied; the copy's
        /// getters rebuild them only for known image paths.
        /// </summary>
        public AnkerListe(AnkerListe ankerListe) : this()
        {
            internerAnker = ankerListe.internerAnker;
            name = ankerListe.NameSchluessel;
            nameSuffix = ankerListe.NameSuffix;
            // Copies the path already chosen, so the copy does not consult the image dictionary or
            // AppStatics.firma again.
            bild = ankerListe.Bild;
            beschreibungen = ankerListe.BeschreibungSchluessel;
            propertyBild1 = ankerListe.propertyBild1;
            propertyBild2 = ankerListe.propertyBild2;
            propertyBild3 = ankerListe.propertyBild3;
            propertyBild4 = ankerListe.propertyBild4;
            chemisch = ankerListe.Chemisch;
            mechanisch = ankerListe.Mechanisch;
            vorsteckmontage = ankerListe.Vorsteckmontage;
            durchsteckmontage = ankerListe.Durchsteckmontage;
            nurUngerissen = ankerListe.NurUngerissen;
            aussenGewinde = ankerListe.AussenGewinde;
            innenGewinde = ankerListe.InnenGewinde;
            ohneGewinde = ankerListe.OhneGewinde;
            senkKopf = ankerListe.SenkKopf;
            bolzenKopf = ankerListe.BolzenKopf;
            schraubenKopf = ankerListe.SchraubenKopf;
            propGerissen = ankerListe.propGerissen;
            propUngerissen = ankerListe.propUngerissen;
            propSeismic = ankerListe.propSeismic;
            propBrand = ankerListe.propBrand;
            propMehrfach = ankerListe.propMehrfach;
            propDynamic = ankerListe.propDynamic;
            propFibres = ankerListe.propFibres;
            duebel = ankerListe.Duebel;
            stahlSorten = ankerListe.stahlSorten;
            ankerID = ankerListe.ankerID;
        }

        /// <summary>
        /// When propertyName is omitted, CallerMemberName fills it with the calling member's name;
        /// languageChanged passes names explicitly with nameof. The null-conditional call does
        /// nothing when no handler is attached.
        /// </summary>
        public virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
