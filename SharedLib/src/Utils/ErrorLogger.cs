using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Reflection;
using System.Windows;
using Microsoft.Win32;
using Newtonsoft.Json;
using SharedLib.Statics;

namespace SharedLib.Utils
{
    /// <summary>
    /// provides mechanisms for logging unhandled exceptions.
    /// </summary>
    public class ErrorLogger
    {
        /// <summary>
        /// Logs an unhandled exception, gathers detailed system and process information, 
        /// stores it in a JSON file, and proceeds to gracefully handle critical situations 
        /// such as out-of-memory issues.
        /// </summary>
        /// <param name="sender">The object that triggered the event.</param>
        /// <param name="e">The exception event data, containing details about the unhandled exception.</param>
        public void LogUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var exception = (Exception)e.ExceptionObject;
            var windowsEdition = GetWindowsEdition();
            var windowsVersion = GetWindowsVersion();
            var logEntry = JsonConvert.SerializeObject(new
            {
                Source = exception.Source,
                AppVersion = Assembly.GetEntryAssembly()?.GetName().Version.ToString(),
                TimeOfException = DateTime.Now.ToString("o"),
                ExceptionType = exception.GetType().ToString(),
                Message = exception.Message,
                StackTrace = exception.StackTrace,
                OperatingSystem = Environment.OSVersion.ToString(),
                CLRVersion = Environment.Version.ToString(),
                InstalledDotNetFrameworkVersion = GetDotNetFrameworkVersion(),
                MachineName = Environment.MachineName,
                MachineArchitecture = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE"),
                InstalledMemory = GetReadableMemorySize(),
                WindowsEdition = windowsEdition,
                WindowsVersion = windowsVersion,
                IsTerminating = e.IsTerminating,
                CurrentProcessWorkingSetMemory = GetMemoryInfo("WorkingSet"),
                CurrentProcessPrivateMemory = GetMemoryInfo("PrivateMemory"),
                CurrentProcessVirtualMemory = GetMemoryInfo("VirtualMemory")
            }, Formatting.Indented);

            // The file name has a one-second resolution, so two crashes within the same second
            // write to the same file.
            var logFilePath = Path.Combine(AppStatics.dateispeichernpfad, "Logs",
                $"crash_log_{DateTime.Now:yyyyMMdd_HHmmss}.json");
            // Creates the Logs folder if it is missing; the call does nothing when the folder
            // already exists.
            Directory.CreateDirectory(Path.Combine(AppStatics.dateispeichernpfad, "Logs"));
            File.WriteAllText(logFilePath, logEntry);

            if (exception is OutOfMemoryException)
            {
                ErrorHandler.HandleOutOfMemory(exception);
            }
            else
            {
                MessageBox.Show($"A critical error occurred:\nMessage: {exception.Message}\n" +
                                $"For more details, see the log file: {logFilePath}",
                    "Closing the application", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Retrieves the Windows edition of the operating system by querying
        /// the Win32_OperatingSystem WMI class.
        /// </summary>
        /// <returns>
        /// A string representing the Windows edition (e.g., "Windows 10 Pro"),
        /// or "Unknown Edition" if the edition cannot be determined.
        /// </returns>
        private string GetWindowsEdition()
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem"))
                {
                    foreach (var os in searcher.Get())
                    {
                        // Only the first WMI result is used; a missing Caption throws and falls
                        // through to "Unknown Edition".
                        return os["Caption"].ToString();
                    }
                }
            }
            catch (Exception)
            {
                return "Unknown Edition";
            }

            return "Unknown Edition";
        }

        /// <summary>
        /// Retrieves the version of the Windows operating system
        /// from the Win32_OperatingSystem ManagementObject.
        /// </summary>
        /// <returns>
        /// The version of the Windows operating system as a string.
        /// If the version is unavailable or an error occurs, "Unknown Version" is returned.
        /// </returns>
        private string GetWindowsVersion()
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem"))
                {
                    foreach (var os in searcher.Get())
                    {
                        return os["Version"].ToString();
                    }
                }
            }
            catch (Exception)
            {
                return "Unknown Version";
            }

            return "Unknown Version";
        }

        /// <summary>
        /// Gets the installed .NET Framework version from the registry.
        /// </summary>
        /// <returns>
        /// The version of the .NET Framework installed on the system.
        /// Returns "Unknown Version" if the version cannot be determined.
        /// </returns>
        private string GetDotNetFrameworkVersion()
        {
            string version = "Unknown Version";
            // Reads the 32-bit registry view; OpenSubKey returns null when the key is absent,
            // which is checked below.
            using (RegistryKey ndpKey = RegistryKey
                .OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32)
                .OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\"))
            {
                if (ndpKey != null)
                {
                    object releaseKey = ndpKey.GetValue("Release");
                    if (releaseKey != null)
                    {
                        version = CheckFrameworkVersionByReleaseKey((int)releaseKey);
                    }
                }
            }

            return version;
        }

        /// <summary>
        /// Checks the .NET Framework version based on the release key and returns the version.
        /// </summary>
        /// <param name="releaseKey">The release key value in the registry.</param>
        /// <returns>The .NET Framework version as a string, based on the release key.</returns>
        private string CheckFrameworkVersionByReleaseKey(int releaseKey)
        {
            // Thresholds are checked from highest to lowest, so the first match is the newest
            // version whose minimum release value has been reached.
            if (releaseKey >= 528040) return "4.8 or later";
            if (releaseKey >= 461808) return "4.7.2";
            if (releaseKey >= 461308) return "4.7.1";
            if (releaseKey >= 460798) return "4.7";
            if (releaseKey >= 394802) return "4.6.2";
            if (releaseKey >= 394254) return "4.6.1";
            if (releaseKey >= 393295) return "4.6";
            if (releaseKey >= 379893) return "4.5.2";
            if (releaseKey >= 378675) return "4.5.1";
            if (releaseKey >= 378389) return "4.5";
            return "Version earlier than 4.5";
        }

        /// <summary>
        /// Retrieves the managed memory currently allocated by the garbage collector in a human-readable format.
        /// </summary>
        /// <returns>A string representing the readable memory size (e.g., '15,87 GB', '12.41 GB').</returns>
        private string GetReadableMemorySize()
        {
            // This is managed heap usage, not installed RAM, despite the InstalledMemory field it
            // fills.
            long memoryUsedBytes = GC.GetTotalMemory(false);
            string[] sizes = { "Bytes", "KB", "MB", "GB", "TB", "PB" };
            double memorySize = memoryUsedBytes;
            int order = 0;
            // Example: 5,368,709,120 bytes divides three times to give "5 GB"; the loop stops at
            // PB.
            while (memorySize >= 1024 && order < sizes.Length - 1)
            {
                order++;
                memorySize /= 1024;
            }

            return $"{memorySize:0.##} {sizes[order]}";
        }

        /// <summary>
        /// Retrieves the memory information for the current process based on the specified type.
        /// </summary>
        /// <param name="type">
        /// The type of memory information to retrieve. Valid options are:
        /// - "WorkingSet": Retrieves the working set memory size.
        /// - "PrivateMemory": Retrieves the private memory size.
        /// - "VirtualMemory": Retrieves the virtual memory size.
        /// </param>
        /// <returns>
        /// A string representing the memory usage in a human-readable format.
        /// If an invalid type is provided, the function returns "Unknown Memory Type".
        /// </returns>
        private static string GetMemoryInfo(string type)
        {
            Process currentProcess = Process.GetCurrentProcess();
            long memoryUsage;

            switch (type)
            {
                case "WorkingSet":
                    memoryUsage = currentProcess.WorkingSet64;
                    break;
                case "PrivateMemory":
                    memoryUsage = currentProcess.PrivateMemorySize64;
                    break;
                case "VirtualMemory":
                    memoryUsage = currentProcess.VirtualMemorySize64;
                    break;
                default:
                    return "Unknown Memory Type";
            }

            return ConvertBytesToReadable(memoryUsage);
        }

        /// <summary>
        /// Converts a given number of bytes into a human-readable string format with
        /// two decimal places. The size is represented in Gigabytes (GB) or Megabytes (MB),
        /// depending on the magnitude of the input value.
        /// </summary>
        /// <param name="bytes">
        /// The size in bytes to be converted. Must be a non-negative long integer value.
        /// </param>
        /// <returns>
        /// A string representation of the given size in either Gigabytes (GB) or Megabytes (MB),
        /// including units, formatted to two decimal places.
        /// </returns>
        private static string ConvertBytesToReadable(long bytes)
        {
            // Uses decimal units (1e9, 1e6), unlike the 1024-based sizes in GetReadableMemorySize.
            if (bytes >= 1000000000)
            {
                return $"{bytes / 1000000000.0:F2} GB";
            }

            return $"{bytes / 1000000.0:F2} MB";
        }
    }
}
