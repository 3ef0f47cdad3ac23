/*
 * Each test gets a reset engine and a new temporary data folder. It also clears
 * HotfixUpdateManager and the LocalFileStructure static instance, so neither keeps the previous
 * folder. It then writes two file lists: the local one holds only res/base.bytes, while the server
 * one adds the extra skin file. That difference is the one file the update fetches from Cdn.
 * StepUntil runs engine frames and MoliEntry.Update until the condition holds or 20 seconds pass.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;
using Tests.Aot;

namespace Tests.Login
{
    /// <summary>
    /// Resources downloaded in the game (HotfixUpdateManager) from the loopback CDN, and what
    /// ResourceManager says of an asset while it waits and once it is in.
    /// </summary>
    [Collection("Engine")]
    public class DownloadTests : IDisposable
    {
        const string Extra = "res/extra/skin.bytes";
        static readonly byte[] Content = Encoding.UTF8.GetBytes("skin data");
        readonly Cdn cdn = new Cdn();

        public DownloadTests()
        {
            EngineHost.Reset();
            EngineHost.DataFolder = Directory.CreateTempSubdirectory("gamedata").FullName;
            // A manager left by an earlier start looked at another data folder.
            Manager<HotfixUpdateManager>.Instance.DestroySingleton();
            // Sets the private static field to null, so the next access builds the structure from
            // the new folder.
            typeof(LocalFileStructure).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            AppManager.IsWinMultiRunExemptedCheck = true;
            GameSetting.Instance.CDNUrl = cdn.Url;
            var local = new FileStructure(EFileStructure.InAssetPath);
            local.AddFile(AotGame.Head("res/base.bytes", new byte[] { 1 }));
            local.SaveData(FileUtil.AssetPath + "/filestructure.bin", false, false);
            var server = new FileStructure(EFileStructure.ServerStructure);
            server.AddFile(AotGame.Head("res/base.bytes", new byte[] { 1 }));
            server.AddFile(AotGame.Head(Extra, Content));
            server.SaveData(FileUtil.AssetPath + "/server_filestructure.bin", false, false);
        }

        public void Dispose()
        {
            Manager<HotfixUpdateManager>.Instance.DestroySingleton();
            cdn.Dispose();
            EngineHost.Reset();
            EngineHost.DataFolder = null;
        }

        /// <summary>Frames as the Launcher runs them (MoliEntry's beat drives the downloads).</summary>
        static void StepUntil(Func<bool> done)
        {
            // Wall-clock limit of 20 seconds. The final assert fails the test if the condition
            // never held, and the short sleep keeps the loop from spinning.
            var end = DateTime.UtcNow.AddSeconds(20);
            while (!done() && DateTime.UtcNow < end)
            {
                EngineHost.Step();
                MoliAssembly.MoliEntry.Update();
                System.Threading.Thread.Sleep(2);
            }
            Assert.True(done());
        }

        [Fact]
        public void AMissingAssetWaitsForItsDownloadThenIsInTheAssetFolder()
        {
            // Putting the content on Cdn is what lets the download succeed. Before the update
            // runs, the asset is in the bundle data but not on disk, and it can be waited for.
            cdn.Write(Extra, Content);
            var update = Manager<HotfixUpdateManager>.Instance;
            var resources = ResourceManager.Instance;
            Assert.NotNull(resources.GetBundleData(Extra));
            Assert.False(resources.IsExistBundleInAssetPath(Extra));
            Assert.True(resources.CanWaitDownLoading(Extra));

            // Once Complete, the file holds the content and is no longer waitable. The server list
            // file is gone and the saved local list includes the extra file.
            StepUntil(() => update.curState.State == EInnerUpdateState.Complete);
            Assert.Equal(Content, File.ReadAllBytes(FileUtil.AssetPath + "/" + Extra));
            Assert.True(resources.IsExistBundleInAssetPath(Extra));
            Assert.False(resources.CanWaitDownLoading(Extra));
            Assert.False(File.Exists(FileUtil.AssetPath + "/server_filestructure.bin"));
            var saved = new FileStructure(EFileStructure.InAssetPath);
            saved.ReadData(FileUtil.AssetPath + "/filestructure.bin");
            Assert.True(saved.dicOriginalFiles.ContainsKey(Extra));
        }

        [Fact]
        public void ADownloadThatFailsKeepsTheServerListForTheNextStartAndTheAssetMissing()
        {
            // Nothing is written to Cdn, so the download fails with the Exception state and its
            // message. The server list is kept, and the asset is neither on disk nor waitable.
            var update = Manager<HotfixUpdateManager>.Instance;
            StepUntil(() => update.curState.State == EInnerUpdateState.Exception);
            Assert.Equal("文件下载失败", update.curState.CurMsg);
            Assert.True(File.Exists(FileUtil.AssetPath + "/server_filestructure.bin"));
            Assert.False(ResourceManager.Instance.IsExistBundleInAssetPath(Extra));
            Assert.False(ResourceManager.Instance.CanWaitDownLoading(Extra));
        }
    }
}
