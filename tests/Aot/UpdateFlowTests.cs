/*
 * Runs the asset update flow against a local Cdn, with version 100 installed. Each test serves
 * files, a version.bin and a filestructure.bin, starts the game and steps it until
 * GameManager.curAssetVersion or a log line shows the outcome. Where a log handler is hooked, it
 * rewrites a served file after the first "File is bad" message, so a failed check is followed by a
 * good download. The asserts then read back files, version.bin and filestructure.bin under
 * FileUtil.AssetPath. Lzma and Zip build the packed forms that pack entries are unpacked from.
 */
using System.IO;
using System.Linq;
using System.Text;
using SharpCompress.Compressors.LZMA;
using UnityEngine;
using Xunit;

namespace Tests.Aot
{
    [Collection("Engine")]
    public class UpdateFlowTests : AotTest
    {
        static byte[] Bytes(string text) => Encoding.UTF8.GetBytes(text);

        [Fact]
        public void NewerCdnVersionIsDownloadedVerifiedAndSaved_CorruptFileIsLoadedAgain()
        {
            using var cdn = new Cdn();
            AotGame.Reset(AotGame.Version(100), cdn.Url);
            AotGame.WriteStreaming(new FileStructure(EFileStructure.InStreamingPath));
            var good = Bytes(new string('x', 5000) + "the right content");
            // The served b.bin differs from the content published for it, so its first download
            // fails the check while a.txt matches at once.
            cdn.Write("data/b.bin", Bytes("a corrupt copy on the CDN"));
            cdn.Write("data/a.txt", Bytes("plain file"));
            cdn.Publish(AotGame.Version(101), ("data/a.txt", Bytes("plain file")), ("data/b.bin", good));
            // The CDN gets the right file once the md5 check has thrown the first download away.
            Application.LogCallback repair = (text, stack, type) =>
            {
                // The handler sees every log message; any later match only writes the same good
                // bytes again.
                if (text.Contains("File is bad"))
                    cdn.Write("data/b.bin", good);
            };
            // The handler is hooked before Start and removed in finally, so a failing wait doesn't
            // leave it attached for later tests.
            Application.logMessageReceived += repair;
            try
            {
                AotGame.Start();
                // The null-conditional covers the steps before curAssetVersion has been set.
                AotGame.StepUntil(() => GameManager.curAssetVersion?.assetVersion == 101, "the update");
            }
            finally
            {
                Application.logMessageReceived -= repair;
            }

            // Bad files are logged as path::File is bad, so b.bin must be reported and a.txt
            // never.
            Assert.True(AotGame.Logged("data/b.bin::File is bad"));
            Assert.False(AotGame.Logged("data/a.txt::File is bad"));
            Assert.Equal(good, File.ReadAllBytes(FileUtil.AssetPath + "/data/b.bin"));
            Assert.Equal(101, new AssetVersion(FileUtil.AssetPath + "/version.bin").assetVersion);
            var saved = new FileStructure(EFileStructure.None);
            saved.ReadData(FileUtil.AssetPath + "/filestructure.bin");
            // The saved structure lists exactly the two published files, both marked InAssetPath,
            // and no .meta files remain anywhere under the asset path.
            Assert.Equal(new[] { "data/a.txt", "data/b.bin" }, saved.dicOriginalFiles.Select(f => f.relativeFilePath).OrderBy(p => p));
            Assert.All(saved.dicOriginalFiles, f => Assert.Equal(EFileStructure.InAssetPath, f.StructureType));
            Assert.Empty(Directory.GetFiles(FileUtil.AssetPath, "*.meta", SearchOption.AllDirectories));
        }

        [Fact]
        public void BrokenFilesOfOnePackAreLoadedAgainAsThePackOnceAndUnpacked()
        {
            using var cdn = new Cdn();
            AotGame.Reset(AotGame.Version(100), cdn.Url);
            AotGame.WriteStreaming(new FileStructure(EFileStructure.InStreamingPath));
            var g1 = Bytes("group file one");
            var g2 = Bytes("group file two");
            // zip holds the right content, but the pack served first has both entries broken, so
            // both unpacked files fail their checks.
            var zip = Zip(("g1.txt", g1), ("sub/g2.txt", g2));
            cdn.Write("pack/group.zip", Zip(("g1.txt", Bytes("broken")), ("sub/g2.txt", Bytes("broken"))));
            var structure = new FileStructure(EFileStructure.InWeb);
            // The GroupFile head carries the heads of its two unpacked files, and the zip's entry
            // names are relative to the pack's folder: sub/g2.txt ends up at pack/sub/g2.txt.
            structure.AddFile(AotGame.Head("pack/group.zip", zip, EFileSaveType.GroupFile, AotGame.Head("pack/g1.txt", g1), AotGame.Head("pack/sub/g2.txt", g2)));
            // The structure and version.bin are written straight into the Cdn folder, and version
            // 101 is newer than the installed 100, so an update starts.
            structure.SaveData(Path.Combine(cdn.Folder, "filestructure.bin"), false, false);
            AotGame.Version(101).Save(Path.Combine(cdn.Folder, "version.bin"));
            Application.LogCallback repair = (text, stack, type) =>
            {
                if (text.Contains("File is bad"))
                    cdn.Write("pack/group.zip", zip);
            };
            Application.logMessageReceived += repair;
            try
            {
                AotGame.Start();
                AotGame.StepUntil(() => GameManager.curAssetVersion?.assetVersion == 101, "the update");
            }
            finally
            {
                Application.logMessageReceived -= repair;
            }

            // Both of the pack's files were bad: the pack is loaded and unpacked again once.
            Assert.Equal(1, AotGame.Logs.Count(l => l.Contains("pack/group.zip::File is bad")));
            Assert.Equal(g1, File.ReadAllBytes(FileUtil.AssetPath + "/pack/g1.txt"));
            Assert.Equal(g2, File.ReadAllBytes(FileUtil.AssetPath + "/pack/sub/g2.txt"));
        }

        [Fact]
        public void FileThatStaysCorruptStopsTheUpdateAfterThreeRounds()
        {
            using var cdn = new Cdn();
            AotGame.Reset(AotGame.Version(100), cdn.Url);
            AotGame.WriteStreaming(new FileStructure(EFileStructure.InStreamingPath));
            cdn.Write("data/b.bin", Bytes("always corrupt"));
            // Nothing in this test rewrites the served bytes, so every download fails the check.
            cdn.Publish(AotGame.Version(101), ("data/b.bin", Bytes("what it should be")));

            AotGame.Start();
            // The wait is for the give-up log line, since the version never reaches 101.
            AotGame.StepUntil(() => AotGame.Logged("data/b.bin 无法更到最新"), "the failed update");

            // Two rounds load it again; the third gives up.
            Assert.Equal(2, AotGame.Logs.Count(l => l.Contains("data/b.bin::File is bad")));
            // After the failure, curAssetVersion stays at 100 and no version.bin is written to the
            // asset path.
            Assert.Equal(100, GameManager.curAssetVersion.assetVersion);
            Assert.False(File.Exists(FileUtil.AssetPath + "/version.bin"));
        }

        [Fact]
        public void FirstStartReleasesAndUnpacksTheMasterPackage()
        {
            using var cdn = new Cdn();
            AotGame.Reset(AotGame.Version(100), cdn.Url);
            cdn.Publish(AotGame.Version(100));
            var single = Bytes("one packed file " + new string('z', 3000));
            var g1 = Bytes("group file one");
            var g2 = Bytes("group file two");
            var plain = Bytes("plain master file");
            byte[] lz = Lzma(single), zip = Zip(("g1.txt", g1), ("sub/g2.txt", g2));
            // Three kinds of entry: a plain file copied as it is, an LZMA SingleFile whose head
            // carries pack/one.txt, and a GroupFile zip carrying two files.
            var structure = new FileStructure(EFileStructure.InStreamingPath);
            structure.AddFile(AotGame.Head("plain.txt", plain));
            structure.AddFile(AotGame.Head("pack/one.lz", lz, EFileSaveType.SingleFile, AotGame.Head("pack/one.txt", single)));
            structure.AddFile(AotGame.Head("pack/group.zip", zip, EFileSaveType.GroupFile, AotGame.Head("pack/g1.txt", g1), AotGame.Head("pack/sub/g2.txt", g2)));
            AotGame.WriteStreaming(structure, ("plain.txt", plain), ("pack/one.lz", lz), ("pack/group.zip", zip));

            AotGame.Start();
            AotGame.StepUntil(() => GameManager.curAssetVersion != null, "the master release");

            Assert.Equal(100, GameManager.curAssetVersion.assetVersion);
            Assert.Equal(plain, File.ReadAllBytes(FileUtil.AssetPath + "/plain.txt"));
            Assert.Equal(single, File.ReadAllBytes(FileUtil.AssetPath + "/pack/one.txt"));
            Assert.Equal(g1, File.ReadAllBytes(FileUtil.AssetPath + "/pack/g1.txt"));
            Assert.Equal(g2, File.ReadAllBytes(FileUtil.AssetPath + "/pack/sub/g2.txt"));
            // Packed forms are not kept: the .lz file is gone, no group.zip.meta remains, and the
            // saved structure lists only unpacked paths.
            Assert.False(File.Exists(FileUtil.AssetPath + "/pack/one.lz"));
            Assert.False(File.Exists(FileUtil.AssetPath + "/pack/group.zip.meta"));
            var saved = new FileStructure(EFileStructure.None);
            saved.ReadData(FileUtil.AssetPath + "/filestructure.bin");
            Assert.Equal(new[] { "pack/g1.txt", "pack/one.txt", "pack/sub/g2.txt", "plain.txt" }, saved.dicOriginalFiles.Select(f => f.relativeFilePath).OrderBy(p => p));
        }

        /// <summary> The LZMA-alone form: coder properties, unpacked size, data. </summary>
        static byte[] Lzma(byte[] data)
        {
            // The header goes into output before any data passes through the encoder, and
            // disposing the LzmaStream flushes the compressed data after it, so ToArray must come
            // after the using block.
            var output = new MemoryStream();
            using (var lzma = new LzmaStream(new LzmaEncoderProperties(), false, output))
            {
                output.Write(lzma.Properties, 0, lzma.Properties.Length);
                // The unpacked size is written as the eight bytes BitConverter gives for a long.
                output.Write(System.BitConverter.GetBytes((long)data.Length), 0, 8);
                lzma.Write(data, 0, data.Length);
            }
            return output.ToArray();
        }

        static byte[] Zip(params (string name, byte[] content)[] entries)
        {
            var output = new MemoryStream();
            // leaveOpen true keeps output readable after the archive is disposed, and disposing is
            // what writes the central directory.
            using (var zip = new System.IO.Compression.ZipArchive(output, System.IO.Compression.ZipArchiveMode.Create, true))
            {
                foreach (var (name, content) in entries)
                {
                    // Each entry stream is closed before the next entry is created, because a
                    // ZipArchive in Create mode allows only one open entry at a time.
                    using var stream = zip.CreateEntry(name).Open();
                    stream.Write(content, 0, content.Length);
                }
            }
            return output.ToArray();
        }
    }
}
