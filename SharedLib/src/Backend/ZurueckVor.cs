/*
 * Holds one entry made of a view-model name, a property name and a value, all given to the
 * constructor. fieldName is left null by the constructor.
 */
using SharedLib.Statics;

namespace SharedLib.Backend
{
    public class ZurueckVor
    {
        public string vmName;
        public string propName;
        public string fieldName;
        public object wert;
        public ZurueckVor(string vmname, string propName, object wert)
        {
            this.vmName = vmname;
            this.propName = propName;
            this.wert = wert;
        }
    }

}
