using System.IO;

namespace SharedLib.Utils.Update
{
    /// <summary>
    /// Where the running program is installed; the installer updates that folder.
    /// </summary>
    public static class Configuration
    {
        public static string runningExeLocation => Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
    }
}
