using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;

namespace SharedLib.Utils
{
    /// <summary>
    /// Provides methods for testing memory allocation and usage on the current process.
    /// </summary>
    public static class MemoryTester
    {
        private static System.Collections.Generic.List<IntPtr> _memoryChunks = new System.Collections.Generic.List<IntPtr>();

        /// <summary>
        /// Allocates memory sequentially on the current process until interrupted,
        /// attempts to verify if more than 3.5GB of memory is reachable, and displays
        /// memory metrics through MessageBox.
        /// </summary>
        public static void AllocateMemory()
        {
            while (true)
            {
                // Unmanaged memory is held in _memoryChunks and is never freed here, so it stays
                // allocated until the process ends.
                IntPtr chunk = Marshal.AllocHGlobal(100 * 1024 * 1024); // 100MB per allocation
                _memoryChunks.Add(chunk);

                var currentProcess = Process.GetCurrentProcess();
                MessageBox.Show(
                    $"Working Set: {currentProcess.WorkingSet64 / 1048576} MB\n" +
                    $"Private Memory: {currentProcess.PrivateMemorySize64 / 1048576} MB\n" +
                    $"Virtual Memory: {currentProcess.VirtualMemorySize64 / 1048576} MB",
                    "Memory Info",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);

                var result = MessageBox.Show(
                    "Increase memory usage?",
                    "Memory Test",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question);

                if (result == MessageBoxResult.No)
                {
                    MessageBox.Show("Memory test stopped by user.", "Test Stopped", MessageBoxButton.OK,
                        MessageBoxImage.Information);
                    break;
                }

                // Check working set approaching 3.5 GB limit
                if (currentProcess.WorkingSet64 > 3.5e9)
                {
                    MessageBox.Show("Approaching 4GB limit!", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                    break;
                }

                // Trigger garbage collection every 5 iterations
                if (_memoryChunks.Count % 5 == 0)
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }
        }
    }
}
