namespace SharedLib.Utils
{
    /// <summary>
    /// Provides utility methods for working with lastzyklen-related operations.
    /// </summary>
    public abstract class LastzyklenUtils
    {
        /// <summary>
        /// Calculates the identifier of the "lastzyklen" (load cycle) based on the provided load cycle count.
        /// </summary>
        /// <param name="anzahl">The load cycle count for which the identifier is determined.</param>
        /// <returns>
        /// An integer representing the identifier of the "lastzyklen" corresponding
        /// to the provided load cycle count.
        /// </returns>
        public static int getLastzyklenID(int anzahl)
        {
            int lastzyklenID = 0;

            // Upper bounds are inclusive: 1000 maps to 1 and 1001 maps to 2; zero and negative
            // counts map to 0, and anything above 1,000,000 maps to 8.
            if (anzahl <= 1) lastzyklenID = 0;
            else if (anzahl <= 1000) lastzyklenID = 1;
            else if (anzahl <= 3000) lastzyklenID = 2;
            else if (anzahl <= 10000) lastzyklenID = 3;
            else if (anzahl <= 30000) lastzyklenID = 4;
            else if (anzahl <= 100000) lastzyklenID = 5;
            else if (anzahl <= 300000) lastzyklenID = 6;
            else if (anzahl <= 1000000) lastzyklenID = 7;
            else lastzyklenID = 8;
            return lastzyklenID; 
        }
    }
}
