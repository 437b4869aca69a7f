/*
 * Deletes old files from one directory if their names, without extension, start with one of four
 * prefixes taken from JobHandler; the match ignores case. A file counts as old when its UTC
 * creation time lies at least retentionDays before the current UTC time. An empty or missing
 * directory path makes the call return at once. Errors while reading or deleting a single file are
 * swallowed, and so are errors while listing the directory.
 */
using System;
using System.IO;
using System.Linq;

namespace SharedLib.Backend.ExternalProcessing
{
    public static class OrphanFileCleaner
    {
        private static readonly string[] Prefixes =
        {
            JobHandler.swapDataElasBaseName,
            JobHandler.PlateStressBaseName,
            JobHandler.concretePathBaseName,
            JobHandler.swapDataTensBaseName
        };

        public static void CleanupOrphanFiles(string directoryPath, int retentionDays = 14)
        {
            if (string.IsNullOrWhiteSpace(directoryPath))
                return;

            if (!Directory.Exists(directoryPath))
                return;

            // The time is read once, so every file is measured against the same instant.
            var now = DateTime.UtcNow;
            var maxAge = TimeSpan.FromDays(retentionDays);

            // An error while enumerating ends the whole scan, and files not yet visited are left
            // in place.
            try
            {
                foreach (var file in Directory.EnumerateFiles(directoryPath))
                {
                    var fileNameWithoutExt = Path.GetFileNameWithoutExtension(file);

                    if (Prefixes.Any(p => fileNameWithoutExt.StartsWith(p, StringComparison.OrdinalIgnoreCase)))
                    {
                        FileInfo fi;
                        try
                        {
                            fi = new FileInfo(file);
                        }
                        catch
                        {
                            // A file whose FileInfo cannot be built is skipped, and the scan goes
                            // on to the next file.
                            continue;
                        }

                        var created = fi.CreationTimeUtc;

                        // With the default of 14 days, a file created exactly 14 days ago is
                        // deleted, while one created 13 days and 23 hours ago is kept.
                        if (now - created >= maxAge)
                        {
                            try
                            {
                                File.Delete(file);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
                // ignore errors in the scanning itself
            }
        }
    }
}
