using System;
using System.Diagnostics;
using System.Runtime;
using System.Runtime.InteropServices;

namespace SharedLib.Utils
{
    /// <summary>
    /// Provides methods for optimizing memory usage in the current process.
    /// </summary>
    public static class MemoryOptimizer
    {
        [DllImport("kernel32.dll")]
        private static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

        /// <summary>
        /// Optimizes memory usage of the current process by performing garbage collection,
        /// compacting the large object heap, and reducing memory allocations where possible.
        /// </summary>
        public static void OptimizeMemory()
        {
            try
            {
                // Force garbage collection to run
                GC.Collect();

                // Wait for pending finalizers to complete
                GC.WaitForPendingFinalizers();

                // Run garbage collection again to clean up remaining objects
                GC.Collect();

                // Compact the large object heap to reduce fragmentation
                GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                // The compaction mode applies only to the next blocking full collection and is
                // reset afterwards, so this extra call is required.
                GC.Collect();

                // Trim the working set of the process
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
            }
            catch (Exception)
            {
            }
        }
    }
}
