/*
 * Builds or updates a zip archive from files on disk, and extracts one into a folder, reporting
 * progress as a percentage through an optional callback. The list-based Archive turns file paths
 * into entry names and hands a name-to-path map to the map-based Archive. That overload either
 * rewrites an existing archive in place or creates a new one. Archiving and extraction both step
 * progress per entry through GetPercent and finish by reporting 100.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using FENVAVEL.Extensions;

namespace Calrevel.IO
{
    public static class ZipPackager
    {
        public static void Archive(string zipFile, IEnumerable<string> files, string rootFolder = null, Action<int> progress = null)
        {
            Dictionary<string, string> inputFiles = new Dictionary<string, string>();

            // A trailing separator is added so the prefix test below matches whole folder names;
            // for example, root "C:\data" does not strip anything from "C:\database\x.txt".
            if (rootFolder.IsNotNullOrEmpty()
                && !rootFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                rootFolder += Path.DirectorySeparatorChar;
            }

            string fileName;
            foreach (string file in files)
            {
                // Paths under the root keep their relative path, so "C:\data\logs\a.txt" becomes
                // "logs\a.txt"; anything else is flattened to its file name. A later file with the
                // same entry name replaces the earlier one in the map.
                if (rootFolder.IsNotNullOrEmpty()
                    && file.StartsWith(rootFolder, StringComparison.InvariantCultureIgnoreCase))
                {
                    fileName = file.Substring(rootFolder.Length);
                }
                else
                {
                    fileName = Path.GetFileName(file);
                }
                inputFiles[fileName] = file;
            }
            Archive(zipFile, inputFiles, progress);
        }

        public static void Archive(string zipFile, IDictionary<string, string> files, Action<int> progress = null)
        {
            List<string> filesToRemove = new List<string>();
            // An existing archive is synced to the map. Entries whose names are not keys, ignoring
            // case, are deleted, and a file's entry is rewritten only when it is missing or when
            // its time stamp or uncompressed length differs.
            if (File.Exists(zipFile))
            {
                using (ZipArchive zA = ZipFile.Open(zipFile, ZipArchiveMode.Update))
                {
                    List<ZipArchiveEntry> zipItms = zA.Entries.ToList();

                    filesToRemove = zipItms
                        .Where(f => !files.Keys.Any(r => r.Equals(f.FullName, StringComparison.InvariantCultureIgnoreCase)))
                        .Select(f => f.FullName)
                        .ToList();

                    // Progress counts deletions and files together, so 2 deletions and 3 files
                    // report 5 steps before the final 100.
                    int count = files.Count + filesToRemove.Count;
                    int i = 0;
                    progress?.Invoke(0);

                    foreach (string remove in filesToRemove)
                    {
                        i++;
                        ZipArchiveEntry item = zA.GetEntry(remove);
                        item?.Delete();

                        progress?.Invoke(GetPercent(i, count));
                    }

                    foreach (KeyValuePair<string, string> file in files)
                    {
                        i++;
                        ZipArchiveEntry item = zipItms.FirstOrDefault(f => file.Key.Equals(f.FullName, StringComparison.InvariantCultureIgnoreCase));
                        FileInfo fileInfo = new FileInfo(file.Value);

                        // Compares against the file time as truncated by ToZipTime, so
                        // 10:15:37.500 becomes 10:15:36. Unchanged files are left as they are and
                        // are not recompressed.
                        if (item == null
                            || item.LastWriteTime.DateTime != ToZipTime(fileInfo.LastWriteTime)
                            || item.Length != fileInfo.Length)
                        {
                            // The old entry is deleted before a new one with the same name is
                            // created, which leaves a single entry for each name.
                            item?.Delete();
                            ZipArchiveEntry zipItem = zA.CreateEntry(file.Key, CompressionLevel.Optimal);
                            // A zip time stamp only holds the years 1980 to 2107; other files keep
                            // the entry's default time.
                            if (fileInfo.LastWriteTime.Year >= 1980 && fileInfo.LastWriteTime.Year <= 2107)
                                zipItem.LastWriteTime = fileInfo.LastWriteTime;
                            using (Stream s = zipItem.Open())
                            {
                                using (FileStream fs = File.OpenRead(file.Value))
                                {
                                    fs.CopyTo(s);
                                }
                            }

                        }

                        progress?.Invoke(GetPercent(i, count));
                    }
                }
            }
            else
            {
                using (ZipArchive zA = ZipFile.Open(zipFile, ZipArchiveMode.Create))
                {
                    int count = files.Count;
                    int i = 0;
                    progress?.Invoke(0);

                    foreach (KeyValuePair<string, string> file in files)
                    {
                        i++;
                        ZipArchiveEntry item = zA.CreateEntry(file.Key, CompressionLevel.Optimal);
                        DateTime lastWrite = File.GetLastWriteTime(file.Value);
                        if (lastWrite.Year >= 1980 && lastWrite.Year <= 2107)
                            item.LastWriteTime = lastWrite;
                        using (Stream s = item.Open())
                        {
                            using (FileStream fs = File.OpenRead(file.Value))
                            {
                                fs.CopyTo(s);
                            }
                        }
                        progress?.Invoke(GetPercent(i, count));
                    }
                }
            }

            progress?.Invoke(100);

        }

        public static void Extract(string zipFile, string folder, Action<int> progress = null, Func<string, bool> extract = null)
        {
            // A null or empty folder means the current directory. The base path ends in a
            // separator so the containment test below matches whole folder names.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? Directory.GetCurrentDirectory() : folder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            using (ZipArchive zA = ZipFile.OpenRead(zipFile))
            {
                var zipItms = zA.Entries;
                var count = zipItms.Count;
                var i = 0;
                progress?.Invoke(0);

                foreach (var item in zipItms)
                {
                    i++;
                    // Leading slashes are stripped so entry names combine as relative paths; the
                    // filter sees this trimmed name.
                    var file = item.FullName.TrimStart(new[] { '\\', '/' });
                    if (extract == null || extract(file))
                    {
                        string filePath = Path.GetFullPath(Path.Combine(basePath, file));
                        // Entries whose resolved path falls outside the base folder, such as
                        // "../x.txt", are skipped but still counted for progress.
                        if (filePath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                        {
                            // An entry with an empty Name ends in a separator and stands for a
                            // folder. File entries get their parent folders created and overwrite
                            // any existing file.
                            if (string.IsNullOrEmpty(item.Name))
                            {
                                Directory.CreateDirectory(filePath);
                            }
                            else
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                                item.ExtractToFile(filePath, true);
                            }
                        }
                    }
                    progress?.Invoke(GetPercent(i, count));
                }
                progress?.Invoke(100);
            }
        }

        /// <summary>
        /// Gives one less than the whole percentage: step 1 of 4 gives 24 and the last step gives
        /// 99, leaving 100 to the closing call.
        /// </summary>
        private static int GetPercent(int count, int totalCount) =>
            (int)(count / (double)totalCount * 100) - 1;

        /// <summary>
        /// Drops the precision a zip entry time stamp cannot hold (whole seconds, even values).
        /// </summary>
        private static DateTime ToZipTime(DateTime t) =>
            new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second - t.Second % 2);
    }

}
