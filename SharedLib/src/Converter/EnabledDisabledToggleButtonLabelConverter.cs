/*
 * Appends a localized state word to a toggle button label, taken from a boolean property of the
 * main view model whose name is the converter parameter. The view model is read from
 * sharedMainWindow once and then cached. Until it exists, and whenever the parameter, the
 * property, a boolean value or the resource is missing, the label passes through unchanged.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Data;

namespace SharedLib.Converter
{
    public class EnabledDisabledToggleButtonLabelConverter : IValueConverter
    {
        private static BindingFlags bindingFlags = (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        /// <summary>
        /// Static, so the cached view model is shared by every instance of this converter and is
        /// not read again after the first non-null read.
        /// </summary>
        private static ViewModels.MainViewModel mvm = null;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            //zuerst [aktiviert] aus dem Ressourcenlexikon holen, sonst wird der default gesendet.
            if (mvm == null)
            {
                if (sharedMainWindow.mainViewModel != null)
                {
                    mvm = sharedMainWindow.mainViewModel;
                }
                else
                {
                    return value;
                }
            }

            if (parameter == null) return value;

            // The lookup accepts public and non-public, instance and static properties whose name
            // matches the parameter text exactly.
            PropertyInfo property = typeof(ViewModels.MainViewModel).GetProperty(parameter.ToString(), bindingFlags);
            if (property == null) return value;

            Object result = property.GetValue(mvm, null);

            if (result is bool || result is bool?)
            {
                if (result == null) return value;

                string boolText = "";
                bool thisBool = (bool)result;
                // The resource keys are aktiviert for true and gestoppt for false; the resource's
                // text, not the key, is what gets appended.
                string aktiviert = "gestoppt";

                if (thisBool)
                {
                    aktiviert = "aktiviert";
                }

                //sucht nach Lokalisierung (aktiviert oder gestoppt)
                Object Resource = System.Windows.Application.Current.TryFindResource(aktiviert);
                if (Resource != null)
                {
                    boolText = Resource.ToString();
                }
                else
                {
                    return value;
                }

                string string_value = value.ToString();
                // The suffix check keeps repeated conversions from stacking the word: if the
                // aktiviert resource reads "ein", the label "Filter" becomes "Filter ein", and a
                // later pass on "Filter ein" returns it as is.
                if (string_value.EndsWith(boolText))
                {
                    return value;
                }
                else
                {
                    return string_value + " " + boolText;
                }
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
