/*
 * Holds a key, an order and a value as three settable strings.
 */
namespace SharedLib.Models
{
    class TranslationLanguage
    {
        public string Key { get; set; }
        public string Order { get; set; }
        public string Value { get; set; }
    }
}
