/*
 * Declares Raster2D as a public class with no members, state or behavior.
 */
namespace SharedLib.Backend.Editoren.Editor2D
{
   public class Raster2D
    {
    }
}
