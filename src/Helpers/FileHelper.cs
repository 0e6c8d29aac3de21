/*
 * Deletes each given path, whether it is a directory (removed recursively with its contents) or a
 * file. The params overload only forwards to the list overload. Every delete failure is swallowed,
 * so the remaining paths are still tried.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DataExtractionTool.Helpers
{
    public static class FileHelper
    {
        public static void CleanupFiles(params string[] files)
        {
            CleanupFiles(files.ToList());
        }

        public static void CleanupFiles(List<string> files)
        {
            foreach (var path in files)
            {
                if (Directory.Exists(path))
                {
                    try
                    {
                        Directory.Delete(path, true);
                        // After a directory is removed, the file check is skipped.
                        continue;
                    }
                    catch (Exception)
                    {
                    }
                }
                // Also reached after a failed directory delete, but File.Exists is false for a
                // directory path, so that path is left as it is.
                if (File.Exists(path))
                {
                    try
                    {
                        File.Delete(path);
                    }
                    catch (Exception)
                    {
                    }

                }
            }
        }
    }
}
