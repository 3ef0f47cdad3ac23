using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Aot
{
    [Collection("Engine")]
    public class StartTests : AotTest
    {
        /// <summary>
        /// The host itself, run from a copy of its output with the settings pointed at the test's CDN:
        /// it is the only program that loads the hotfix dll from bytes, so that copy stays out of this process.
        /// </summary>
        [Fact]
        public void HostChecksTheCdnThenLoadsTheHotfixDllAndCallsItsEntry()
        {
            using var cdn = new Cdn();
            cdn.Publish(AotGame.Version(100));
            var built = AppContext.BaseDirectory.Replace("/tests/bin/", "/host/bin/");
            var host = Directory.CreateTempSubdirectory("host").FullName;
            foreach (var file in Directory.GetFiles(built, "*", SearchOption.AllDirectories))
            {
                // A fresh install: the package, without what earlier runs left in the data folder.
                if (Path.GetRelativePath(built, file).StartsWith("gamedata/persistent"))
                    continue;
                var copy = Path.Combine(host, Path.GetRelativePath(built, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            var settings = Path.Combine(host, GameSetting.FileName);
            File.WriteAllText(settings, File.ReadAllText(settings).Replace("http://127.0.0.1:8000/", cdn.Url));

            // The host's own executable: under "dotnet" the single-process check would count every dotnet process.
            // A busy machine may take many frames for the check; the run stops once the entry is reached.
            var run = Process.Start(new ProcessStartInfo(Path.Combine(host, "host"), "3600")
            {
                RedirectStandardOutput = true,
                UseShellExecute = false,
            });
            var log = "";
            for (string line; !log.Contains("HotfixEntry.Start") && (line = run.StandardOutput.ReadLine()) != null;)
                log += line + "\n";
            run.Kill();
            Assert.True(run.WaitForExit(30000), log);

            int start = log.IndexOf("Launcher.Start -> MoliEntry.Start"), checkedOk = log.IndexOf("Update check finished: True");
            int loaded = log.IndexOf("Loaded hotfixdata/hotfix.dll.bytes"), entry = log.IndexOf("HotfixEntry.Start");
            Assert.True(start >= 0 && start < checkedOk && checkedOk < loaded && loaded < entry, log);
            Assert.DoesNotContain("Exception", log);
        }

        [Fact]
        public void QuitIsAskedFirstAndOnlyConfirmationQuits()
        {
            AotGame.Reset(AotGame.Version(100, EMasterPackageType.Full), "http://127.0.0.1:9/");
            AotGame.WriteStreaming(new FileStructure(EFileStructure.InStreamingPath));
            AotGame.Start();
            AotGame.StepUntil(() => GameManager.curAssetVersion != null, "the start");

            Application.Quit();
            Assert.True(EngineHost.Step());
            var box = UnityEngine.Object.FindObjectOfType<MessageBoxPanel1>();
            Assert.NotNull(box);
            var buttons = box.GetComponent<ReferenceCollector>().ReferenceMap;
            ((Button)buttons[3]).onClick.Invoke();
            Assert.True(EngineHost.Step());
            Assert.False(UniRx.MainThreadDispatcher.canQuit);

            Application.Quit();
            Assert.True(EngineHost.Step());
            box = UnityEngine.Object.FindObjectOfType<MessageBoxPanel1>();
            ((Button)box.GetComponent<ReferenceCollector>().ReferenceMap[5]).onClick.Invoke();
            Assert.False(EngineHost.Step());
        }
    }
}
