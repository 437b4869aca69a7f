/*
 * Declares an empty abstract class with only a protected constructor.
 */
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using System.Net.Http;

namespace SharedLib.Statics
{
    public abstract class RecyclingStatics
    {
        protected RecyclingStatics() { }
    }
}
