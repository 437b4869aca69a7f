/*
 * Nests a material enumeration inside an abstract holder class.
 */
namespace SharedLib.Statics
{
    public abstract class Enums
    {
        protected Enums() { }

        public enum Material
        {
            Stahl,
            NichtStahl,
            Moertel,
            Luft,
        }
    }
}
