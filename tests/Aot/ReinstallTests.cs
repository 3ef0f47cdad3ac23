/*
 * Runs a client at version 100 against a local Cdn that publishes software version 1.0.1, which
 * makes the game show a reinstall box. Pressing the box's button makes the game fetch the zip
 * named in softwebsite.bin and run Update.exe from the working directory, and then the engine
 * quits. The test checks the arguments the script received and that no installer exe is left under
 * the data path.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Aot
{
    [Collection("Engine")]
    public class ReinstallTests : AotTest
    {
        [Fact]
        public void OlderClientDownloadsTheInstallerAndStartsTheUpdaterThenQuits()
        {
            using var cdn = new Cdn();
            AotGame.Reset(AotGame.Version(100), cdn.Url);
            AotGame.WriteStreaming(new FileStructure(EFileStructure.InStreamingPath));
            cdn.Publish(AotGame.Version(100, software: "1.0.1"));
            // Of the two entries, only the DownLoad line names a file this Cdn serves, at
            // apks/setup.zip.
            cdn.Write("softwebsite.bin", Encoding.UTF8.GetBytes($"7 Open http://127.0.0.1:9/other\n0 DownLoad {cdn.Url}apks/setup.zip\n"));
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
                archive.CreateEntry("game/cross-0-1.0.1.setup").Open().Dispose();
            cdn.Write("apks/setup.zip", zip.ToArray());
            // The updater that lies beside the game: here a script that notes its arguments (whole, as the file comes).
            string gameFolder = Directory.CreateTempSubdirectory("game").FullName, oldFolder = Environment.CurrentDirectory;
            File.WriteAllText(Path.Combine(gameFolder, "Update.exe"), "#!/bin/sh\necho \"$@\" > updater-args.tmp && mv updater-args.tmp updater-args.txt\n");
            File.SetUnixFileMode(Path.Combine(gameFolder, "Update.exe"), UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            // The current directory is switched to the temp game folder and restored in finally,
            // so later tests in the Engine collection start from the old directory.
            Environment.CurrentDirectory = gameFolder;
            try
            {
                AotGame.Start();
                MessageBoxPanel1 box = null;
                // FindObjectOfType is tried again after every step until the box exists, and one
                // more Step runs before its button is used.
                AotGame.StepUntil(() => (box = UnityEngine.Object.FindObjectOfType<MessageBoxPanel1>()) != null, "the reinstall box");
                EngineHost.Step();
                ((Button)box.GetComponent<ReferenceCollector>().ReferenceMap[5]).onClick.Invoke();
                // EngineHost.Step returns false once the engine has quit, and that ends this wait.
                AotGame.StepUntil(() => !EngineHost.Step(), "the quit after the updater started");

                // The script writes a temp file and then renames it, so updater-args.txt appears
                // only with its full content.
                AotGame.StepUntil(() => File.Exists(Path.Combine(gameFolder, "updater-args.txt")), "the updater");
                var args = File.ReadAllText(Path.Combine(gameFolder, "updater-args.txt")).Trim();
                // The arguments must end with "./ cross.exe", and their first word must name a
                // folder that exists inside the game folder.
                Assert.EndsWith("./ cross.exe", args);
                Assert.True(Directory.Exists(Path.Combine(gameFolder, args.Split(' ')[0])), args);
                Assert.False(File.Exists(FileUtil.DataPath + "/install/cross-0-1.0.1.exe"));
            }
            finally
            {
                Environment.CurrentDirectory = oldFolder;
            }
        }
    }
}
