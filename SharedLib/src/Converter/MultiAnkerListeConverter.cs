/*
 * Decides whether an anchor entry is shown in a filtered list. The bound values are filter
 * checkboxes by position, and the AnkerListe passed as the converter parameter is the entry being
 * tested. The entry stays visible only if it has every property whose filter is checked, so
 * checked filters combine with AND and unchecked ones place no demand. A null values array or a
 * null parameter gives Hidden.
 */
using SharedLib.Backend;
using System;
using System.Windows;
using System.Windows.Data;

namespace SharedLib.Converter
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to this assembly.
    /// </summary>
    class MultiAnkerListeConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //Ursprung
            if (values != null && parameter != null)
            {
                // The parameter must be an AnkerListe; any other non-null object makes this cast
                // throw.
                AnkerListe lstAnker = (AnkerListe)parameter;
                // Starts true so that an empty values array, or one with no checked filter, leaves
                // the entry visible.
                bool bolVisible = true;
                Visibility rueckgabe = Visibility.Visible;

                // Example: values {true, false, true} with Chemisch true and Vorsteckmontage false
                // fails at index 2 and hides the entry, whatever the property for index 1 holds.
                for (int i = 0; i < values.Length; i++)
                {
                    // Only bool values take part: a bound bool that is true at an index requires
                    // the matching property to be true. Non-bool entries
                    // and indexes above 15 are ignored.
                    if (values[i] is bool && (bool)values[i])
                    {
                        bool bolValue = (bool)values[i];
                        // The case order must match the order of the MultiBinding's child
                        // bindings; swapping two bindings would test each checkbox against the
                        // wrong property.
                        switch (i)
                        {
                            case 0:
                                if (lstAnker.Chemisch == false) bolVisible = false;
                                break;
                            case 1:
                                if (lstAnker.Mechanisch == false) bolVisible = false;
                                break;
                            case 2:
                                if (lstAnker.Vorsteckmontage == false) bolVisible = false;
                                break;
                            case 3:
                                if (lstAnker.Durchsteckmontage == false) bolVisible = false;
                                break;
                            case 4:
                                if (lstAnker.AussenGewinde == false) bolVisible = false;
                                break;
                            case 5:
                                if (lstAnker.InnenGewinde == false) bolVisible = false;
                                break;
                            case 6:
                                if (lstAnker.OhneGewinde == false) bolVisible = false;
                                break;
                            case 7:
                                if (lstAnker.SenkKopf == false) bolVisible = false;
                                break;
                            case 8:
                                if (lstAnker.BolzenKopf == false) bolVisible = false;
                                break;
                            case 9:
                                if (lstAnker.SchraubenKopf == false) bolVisible = false;
                                break;
                            case 10:
                                if (lstAnker.PropGerissen == false) bolVisible = false;
                                break;
                            case 11:
                                if (lstAnker.PropUngerissen == false) bolVisible = false;
                                break;
                            case 12:
                                if (lstAnker.PropSeismic == false) bolVisible = false;
                                break;
                            case 13:
                                if (lstAnker.PropBrand == false) bolVisible = false;
                                break;
                            case 14:
                                if (lstAnker.PropMehrfach == false) bolVisible = false;
                                break;
                            case 15:
                                if (lstAnker.PropDynamic == false) bolVisible = false;
                                break;
                        }
                    }
                }

                if (bolVisible == true)
                {
                    rueckgabe = Visibility.Visible;
                }
                else
                {
                    // Hidden keeps the element's layout space, unlike Collapsed.
                    rueckgabe = Visibility.Hidden;
                }

                return rueckgabe;
            }
            return Visibility.Hidden;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
