/*
 * Holds one entry of a language choice: a short code, a picture path, a description and a hint
 * key. Hint1Ubersetzt looks the hint key up as a WPF application resource on every read and
 * returns the resource's text, or the key itself when no resource has that key.
 */
using System.Windows;
using System.Windows.Controls;

namespace SharedLib.Backend
{
    public class SprachenListe
    {
        private string sprachenKuerzel;
        public string SprachenKuerzel
        {
            get { return this.sprachenKuerzel; }
            set { this.sprachenKuerzel = value; }
        }

        private string photo;

        public string Photo
        {
            get { return this.photo; }
            set { this.photo = value; }
        }

        private string beschreibung;

        public string Beschreibung
        {
            get { return this.beschreibung; }
            set { this.beschreibung = value; }
        }

        public string Hint1Ubersetzt
        {
            get
            {
                string ausgabe = hint1;

                // TryFindResource returns null instead of throwing when no resource has the key,
                // which keeps the raw key as the result.
                object value = Application.Current.TryFindResource(hint1);

                if (value != null)
                {
                    ausgabe = value.ToString();
                }

                return ausgabe;
            }
        }

        private string hint1;

        public string Hint1
        {
            get { return this.hint1; }
            set { this.hint1 = value; }
        }


        /// <summary>
        /// All four strings start empty rather than null, so Hint1Ubersetzt then searches for the
        /// empty key.
        /// </summary>
        public SprachenListe()
        {
            sprachenKuerzel = "";
            photo = "";
            beschreibung = "";
            hint1 = "";
        }

        public SprachenListe(string sprachenKuerzel, string photo, string beschreibung, string hint1)
        {
            this.sprachenKuerzel = sprachenKuerzel;
            this.photo = photo;
            this.beschreibung = beschreibung;
            this.hint1 = hint1;
        }
    }
}
