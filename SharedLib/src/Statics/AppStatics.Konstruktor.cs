/*
 * Declares an empty protected constructor that derived classes of the abstract AppStatics can
 * call.
 */
using System.Security.Principal;

namespace SharedLib.Statics {
    public abstract partial class AppStatics {
        protected AppStatics() { }
    }
}
