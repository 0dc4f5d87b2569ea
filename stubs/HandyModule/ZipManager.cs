// Stand-in for the maker's HandyModule library: zip archives built on System.IO.Compression.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace HandyModule
{
    /// <summary>One entry to put into an archive: a file on disk or a stream.</summary>
    public class ZipEntryInfo
    {
        public ZipEntryInfo(string sourcePath, string entryName = null)
        {
            SourcePath = sourcePath;
            EntryName = string.IsNullOrEmpty(entryName) ? Path.GetFileName(sourcePath) : entryName;
        }

        public ZipEntryInfo(Stream data, string entryName)
        {
            Data = data;
            EntryName = entryName;
        }

        public string SourcePath { get; set; }
        public Stream Data { get; set; }
        public string EntryName { get; set; }
    }

    public static class ZipManager
    {
        /// <summary>Creates (or overwrites) the archive with the given entries.</summary>
        public static void Compress(string archivePath, List<ZipEntryInfo> entries)
        {
            if (string.IsNullOrEmpty(archivePath))
                throw new ArgumentNullException(nameof(archivePath));
            string directory = Path.GetDirectoryName(Path.GetFullPath(archivePath));
            if (!string.IsNullOrEmpty(directory))
                Directory.CreateDirectory(directory);

            using (var file = new FileStream(archivePath, FileMode.Create, FileAccess.Write))
            using (var archive = new ZipArchive(file, ZipArchiveMode.Create))
            {
                foreach (ZipEntryInfo info in entries ?? new List<ZipEntryInfo>())
                {
                    if (info == null)
                        continue;
                    string name = (info.EntryName ?? Path.GetFileName(info.SourcePath) ?? "").Replace('\\', '/');
                    if (name.Length == 0)
                        throw new ArgumentException("压缩项缺少名称。");
                    if (info.Data == null && !File.Exists(info.SourcePath))
                        throw new FileNotFoundException("找不到要压缩的文件。", info.SourcePath);
                    ZipArchiveEntry entry = archive.CreateEntry(name, CompressionLevel.Optimal);
                    if (info.Data == null)
                        entry.LastWriteTime = File.GetLastWriteTime(info.SourcePath);
                    using (Stream target = entry.Open())
                    {
                        if (info.Data != null)
                        {
                            if (info.Data.CanSeek)
                                info.Data.Position = 0;
                            info.Data.CopyTo(target);
                        }
                        else
                        {
                            using (var source = new FileStream(info.SourcePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                                source.CopyTo(target);
                        }
                    }
                }
            }
        }

        /// <summary>Extracts the entries accepted by filter (all when null), overwriting; returns the written file paths.</summary>
        public static List<string> Extract(string archivePath, string destination, bool retainDirectoryStructure = true, Func<ZipArchiveEntry, bool> filter = null)
        {
            var extracted = new List<string>();
            string root = Path.GetFullPath(destination);
            string rootWithSeparator = root.EndsWith(Path.DirectorySeparatorChar.ToString()) ? root : root + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(root);

            using (var file = new FileStream(archivePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var archive = new ZipArchive(file, ZipArchiveMode.Read))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    if (filter != null && !filter(entry))
                        continue;
                    bool isDirectory = entry.FullName.EndsWith("/") || entry.FullName.EndsWith("\\");
                    string relative = retainDirectoryStructure ? entry.FullName : entry.Name;
                    relative = relative.Replace('\\', '/').TrimStart('/').Replace('/', Path.DirectorySeparatorChar);
                    if (relative.Length == 0)
                        continue;
                    string target = Path.GetFullPath(Path.Combine(root, relative));
                    if (!target.StartsWith(rootWithSeparator, StringComparison.Ordinal) && target.TrimEnd(Path.DirectorySeparatorChar) != root)
                        throw new IOException("压缩项指向目标文件夹之外: " + entry.FullName);
                    if (isDirectory)
                    {
                        if (retainDirectoryStructure)
                            Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (Stream source = entry.Open())
                    using (var output = new FileStream(target, FileMode.Create, FileAccess.Write))
                        source.CopyTo(output);
                    File.SetLastWriteTime(target, entry.LastWriteTime.LocalDateTime);
                    extracted.Add(target);
                }
            }
            return extracted;
        }
    }
}
