using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Aot
{
    [Collection("Engine")]
    public class StartTests : AotTest
    {
        [Fact]
        public void LauncherChecksTheCdnThenLoadsTheHotfixDllAndCallsItsEntry()
        {
            using var cdn = new Cdn();
            AotGame.Reset(AotGame.Version(100), cdn.Url);
            AotGame.WriteStreaming(new FileStructure(EFileStructure.InStreamingPath));
            cdn.Publish(AotGame.Version(100));
            GameSetting.Instance.HotfixAssemblyNames = new List<string> { "Hotfix.dll" };
            int loadedBefore = HotfixCopies();

            AotGame.Start();
            AotGame.StepUntil(() => HotfixCopies() > loadedBefore, "the hotfix dll");
            for (int i = 0; i < 10; i++)
                EngineHost.Step();

            var log = AotGame.LogText();
            Assert.True(log.IndexOf("Update check finished: True") < log.IndexOf("HotfixEntry.Start"), log);
            Assert.True(log.IndexOf("Launcher.Start -> MoliEntry.Start") < log.IndexOf("Update check finished: True"), log);
            Assert.True(AotGame.Logged("HotfixEntry.Start"), log);
            Assert.False(AotGame.Logged("There is no HotfixEntry"), AotGame.LogText());
            Assert.False(AotGame.Logged("Exception:"), AotGame.LogText());
        }

        /// <summary> Copies of the hotfix assembly loaded from bytes (they have no file location). </summary>
        static int HotfixCopies()
        {
            return AppDomain.CurrentDomain.GetAssemblies().Count(a => a.GetName().Name == "Hotfix" && string.IsNullOrEmpty(a.Location));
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
