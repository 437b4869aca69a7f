namespace SharedLib.Models
{
    namespace Anker
    {
        /// <summary>
        /// Plattenformen nach AnkerPlatte.Id (Dreiecke: 40000 bis 43000 in 90°-Schritten gedreht).
        /// </summary>
        public enum EnumPlatte
        {
            EnumRechteckig = 10000,
            EnumRund = 20000,
            EnumOhnePlatte = 30000,
            EnumDreieckigSpitzeUnten = 40000,
            EnumDreieckigSpizteLinks = 41000,
            EnumDreieckigSpitzeOben = 42000,
            EnumDreieckigSpitzeRechts = 43000,
            EnumRaute = 50000,
            EnumRingplatte = 60000
        }
    }

    /// <summary>
    /// Anker der Plattenprodukte, die AppStatics.AnkerListe nicht führt: keine AnkerID des Katalogs
    /// trägt diese Werte.
    /// </summary>
    public enum EnumAnkerPlatte
    {
        HDA = -1,
        BA_MB = -2,
        BA_DS = -3
    }
}
