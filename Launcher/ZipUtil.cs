using System;
using System.IO;
using SharpCompress.Archives;
using SharpCompress.Archives.Zip;
using SharpCompress.Common;

/// <summary>
/// Unpacks zip files (SharpCompress).
/// </summary>
public static class ZipUtil
{
    /// <summary>
    /// Unpacks every entry of the zip under dstFolder; progress gets the entry name, the bytes done and the total.
    /// </summary>
    public static void DecomparessFile(string zipPath, string dstFolder, Action<string, long, long> progress, string password = null)
    {
        using (var archive = ZipArchive.Open(zipPath, new SharpCompress.Readers.ReaderOptions { Password = password }))
        {
            long total = 0, done = 0;
            foreach (var entry in archive.Entries)
                total += entry.Size;
            Directory.CreateDirectory(dstFolder);
            foreach (var entry in archive.Entries)
            {
                if (entry.IsDirectory)
                    continue;
                entry.WriteToDirectory(dstFolder, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
                done += entry.Size;
                progress?.Invoke(entry.Key, done, Math.Max(total, 1));
            }
        }
    }
}
