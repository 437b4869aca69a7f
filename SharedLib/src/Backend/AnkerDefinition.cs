namespace SharedLib.Backend
{
    /// <summary>
    /// Anchor types by their AnkerID in AppStatics.AnkerListe: eA followed by type and variant,
    /// e.g. eA021 for 21000 and eA124 for 124000.
    /// </summary>
    public enum AnkerDefinition
    {
        eA01 = 11000,
        eA021 = 21000, eA022 = 22000, eA023 = 23000,
        eA031 = 31000, eA032 = 32000,
        eA041 = 41000, eA042 = 42000, eA043 = 43000, eA044 = 44000, eA045 = 45000, eA046 = 46000,
        eA051 = 51000, eA052 = 52000,
        eA061 = 61000, eA062 = 62000, eA063 = 63000,
        eA081 = 81000, eA082 = 82000, eA083 = 83000,
        eA091 = 91000, eA092 = 92000, eA093 = 93000,
        eA101 = 101000, eA102 = 102000, eA103 = 103000, eA104 = 104000,
        eA111 = 111000, eA112 = 112000, eA113 = 113000,
        eA121 = 121000, eA122 = 122000, eA123 = 123000, eA124 = 124000,
        eA131 = 131000,
        eA141 = 141000, eA142 = 142000
    }

    /// <summary>
    /// Steel strength classes by their stahlfestigkeitID in the Stahlfestigkeiten lists
    /// ("8.8" is 880, stainless "70" and "80" are 70 and 80).
    /// </summary>
    public enum Festigkeitsklassen
    {
        VMH_Metrisch70 = 70,
        VMH_Metrisch80 = 80,
        VMH_Metrisch88 = 880
    }
}
