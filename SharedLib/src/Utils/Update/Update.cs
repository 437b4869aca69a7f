using SharedLib.Statics;
using System.Diagnostics;
using System.Linq;
using System.Windows;

namespace SharedLib.Utils.Update
{
    public static class Update
    {
        /// <summary>
        /// Starts the downloaded installer with the arguments (installation folder, program file,
        /// process id, proxy data), each quoted, and ends the program so that it can be replaced.
        /// </summary>
        public static void ExecuteInstaller(string[] arguments)
        {
            Process.Start(AppStatics.localsaved_setup_exe, string.Join(" ", arguments.Select(a => "\"" + a + "\"")));
            Application.Current.Shutdown();
        }
    }
}
