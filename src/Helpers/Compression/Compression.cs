using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataExtractionTool.Controller;
using ICSharpCode.SharpZipLib.Zip;

namespace DataExtractionTool.Helpers.Compression
{
    /// <summary>
    /// Zips and unzips the files the tasks send and receive.
    /// </summary>
    public class Compression
    {
        /// <summary>
        /// The password of protected zips, both those the tool makes and those it receives.
        /// </summary>
        public const string ZipPassword = "ZIP_PASSWORD_PLACEHOLDER";

        private static Compression _instance;

        public static Compression GetInstance()
        {
            if (_instance == null)
            {
                _instance = new Compression();
            }
            return _instance;
        }

        /// <summary>
        /// Zips a file (as one entry with its name) or a folder (its content, with relative entry
        /// names) into outputFolder, or PathSQLiteFiles when that is null, as zipName with ".zip"
        /// added when missing. An existing zip is replaced. Returns the zip's path.
        /// </summary>
        public string CompressFile(string source, string zipName, string outputFolder, bool passwordProtect)
        {
            if (outputFolder == null)
            {
                outputFolder = LocalStorageController.GetInstance().GetApplicationSettings().PathSQLiteFiles;
            }
            if (!zipName.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
            {
                zipName += ".zip";
            }
            Directory.CreateDirectory(outputFolder);
            var zipFile = Path.Combine(outputFolder, zipName);

            var entries = new Dictionary<string, string>();
            if (Directory.Exists(source))
            {
                var root = Path.GetFullPath(source).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                foreach (var path in Directory.GetFileSystemEntries(source, "*", SearchOption.AllDirectories))
                {
                    var name = Path.GetFullPath(path).Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/');
                    entries.Add(Directory.Exists(path) ? name + "/" : name, path);
                }
            }
            else if (File.Exists(source))
            {
                entries.Add(Path.GetFileName(source), source);
            }
            else
            {
                throw new FileNotFoundException("The file to compress was not found!", source);
            }

            using (var zip = new ZipOutputStream(File.Create(zipFile)))
            {
                if (passwordProtect)
                {
                    zip.Password = ZipPassword;
                }
                foreach (var entry in entries)
                {
                    zip.PutNextEntry(new ZipEntry(entry.Key) { DateTime = File.GetLastWriteTime(entry.Value) });
                    if (!entry.Key.EndsWith("/"))
                    {
                        using (var input = File.OpenRead(entry.Value))
                        {
                            input.CopyTo(zip);
                        }
                    }
                    zip.CloseEntry();
                }
            }
            return zipFile;
        }

        /// <summary>
        /// Extracts every entry into folder and returns the entries' paths relative to it (folders
        /// included). The password is used for protected entries.
        /// </summary>
        public List<string> ExtractZipFile(string zipFile, string folder, string password)
        {
            var extracted = new List<string>();
            var root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (var zip = new ZipFile(zipFile))
            {
                if (!string.IsNullOrEmpty(password))
                {
                    zip.Password = password;
                }
                foreach (ZipEntry entry in zip)
                {
                    var relative = entry.Name.Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar)
                        .TrimEnd(Path.DirectorySeparatorChar);
                    var target = Path.Combine(root, relative);

                    if (entry.IsDirectory)
                    {
                        Directory.CreateDirectory(target);
                    }
                    else
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        using (var input = zip.GetInputStream(entry))
                        using (var output = File.Create(target))
                        {
                            input.CopyTo(output);
                        }
                    }
                    extracted.Add(relative);
                }
            }
            return extracted;
        }

        public List<string> RelativeToAbsolutePaths(string folder, List<string> relativePaths)
        {
            return relativePaths.Select(relative => Path.Combine(folder, relative)).ToList();
        }
    }
}
