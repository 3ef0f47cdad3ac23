/*
 * Reads the 13-byte LZMA header itself, then streams the rest of the file through LzmaStream into
 * the destination. It creates the destination folder first and reports the fraction written after
 * each chunk.
 */
using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

/// <summary>
/// Unpacks a single LZMA-compressed file (the 7-Zip "LZMA alone" form: 5 bytes of coder properties,
/// the unpacked size as a little-endian long, then the data) with SharpCompress.
/// </summary>
public static class SevenZipUtil
{
    public static void DecompressFile(string srcPath, string dstPath, Action<float> progress)
    {
        using (var input = File.OpenRead(srcPath))
        {
            var properties = new byte[5];
            if (input.Read(properties, 0, 5) != 5)
                throw new InvalidDataException("LZMA header missing: " + srcPath);
            var sizeBytes = new byte[8];
            if (input.Read(sizeBytes, 0, 8) != 8)
                throw new InvalidDataException("LZMA header missing: " + srcPath);
            long size = BitConverter.ToInt64(sizeBytes, 0);
            Directory.CreateDirectory(Path.GetDirectoryName(dstPath));
            // The compressed length passed in is everything after the 13 header bytes.
            using (var lzma = new LzmaStream(properties, input, input.Length - input.Position, size))
            using (var output = File.Create(dstPath))
            {
                var buffer = new byte[65536];
                long done = 0;
                int count;
                // Each read asks for at most what is left, so the cast to int stays within 65536;
                // a size of 0 skips the loop and leaves an empty file.
                while (done < size && (count = lzma.Read(buffer, 0, (int)Math.Min(buffer.Length, size - done))) > 0)
                {
                    output.Write(buffer, 0, count);
                    done += count;
                    progress?.Invoke((float)done / size);
                }
                if (done != size)
                    throw new InvalidDataException("LZMA data truncated: " + srcPath);
            }
        }
    }
}
