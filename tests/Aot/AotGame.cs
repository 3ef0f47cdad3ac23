using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Tests.Aot
{
    /// <summary>
    /// The loopback CDN of the tests: Debian's python3 -m http.server over a temporary folder.
    /// </summary>
    sealed class Cdn : IDisposable
    {
        public readonly string Folder = Directory.CreateTempSubdirectory("cdn").FullName;
        public readonly string Url;
        readonly Process process;

        public Cdn()
        {
            process = Process.Start(new ProcessStartInfo("python3", $"-u -m http.server 0 --bind 127.0.0.1 --directory \"{Folder}\"")
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            });
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            // "Serving HTTP on 127.0.0.1 port 40123 (http://127.0.0.1:40123/) ..."
            var line = process.StandardOutput.ReadLine();
            var port = line.Split(" port ")[1].Split(' ')[0];
            Url = $"http://127.0.0.1:{port}/";
        }

        public void Write(string relativePath, byte[] bytes)
        {
            var path = Path.Combine(Folder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, bytes);
        }

        /// <summary> version.bin and filestructure.bin listing the given files (path, content). </summary>
        public void Publish(AssetVersion version, params (string path, byte[] content)[] files)
        {
            var structure = new FileStructure(EFileStructure.InWeb);
            foreach (var (path, content) in files)
                structure.AddFile(AotGame.Head(path, content));
            structure.SaveData(Path.Combine(Folder, "filestructure.bin"), false, false);
            version.Save(Path.Combine(Folder, "version.bin"));
        }

        public void Dispose()
        {
            try { process.Kill(); } catch (InvalidOperationException) { }
            process.Dispose();
        }
    }

    /// <summary> Leaves a fresh engine behind (a test may end with the game quit), on the tests' own data folder. </summary>
    public abstract class AotTest : IDisposable
    {
        public void Dispose()
        {
            EngineHost.Reset();
            EngineHost.DataFolder = null;
        }
    }

    /// <summary>
    /// A fresh engine and data folder for a start of the game, with its log.
    /// </summary>
    static class AotGame
    {
        public static readonly List<string> Logs = new List<string>();

        static AotGame()
        {
            Application.logMessageReceived += (condition, stack, type) =>
            {
                lock (Logs)
                    Logs.Add(type + ": " + condition);
            };
        }

        public static AssetVersion Version(long assetVersion, EMasterPackageType type = EMasterPackageType.NormalDecompress, string software = "1.0.0")
        {
            return new AssetVersion { packageId = 1, softwareVersion = software, assetVersion = assetVersion, masterType = type };
        }

        public static FileHead Head(string path, byte[] content, EFileSaveType saveType = EFileSaveType.Normal, params FileHead[] subAssets)
        {
            var head = new FileHead
            {
                relativeFilePath = path,
                fileSize = content.Length / 1048576f,
                md5Code = Convert.ToHexString(System.Security.Cryptography.MD5.HashData(content)).ToLowerInvariant(),
                fileSaveType = saveType,
            };
            head.subAssets.AddRange(subAssets);
            return head;
        }

        /// <summary> Resets the engine and the game's statics; the installed package is `master`. </summary>
        public static void Reset(AssetVersion master, string cdnUrl)
        {
            EngineHost.Reset();
            EngineHost.DataFolder = Directory.CreateTempSubdirectory("gamedata").FullName;
            typeof(Launcher).Assembly.GetType("UpdateManager").GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            GameManager.softInfo = master;
            GameManager.curAssetVersion = null;
            GameManager.ProcessQuit = false;
            GameSetting.Instance.CDNUrl = cdnUrl;
            // The login screen that the start opens asks the web service (here: the CDN, which has none).
            GameSetting.Instance.ServerUrl = cdnUrl;
            GameSetting.Instance.HotfixAssemblyNames = new List<string>();
            AppManager.IsWinMultiRunExemptedCheck = true;
            lock (Logs)
                Logs.Clear();
        }

        /// <summary> The master package's StreamingAssets: its file structure and files. </summary>
        public static void WriteStreaming(FileStructure structure, params (string path, byte[] content)[] files)
        {
            structure.SaveData(FileUtil.GetStreamingFilePath("filestructure.bin"), false, false);
            foreach (var (path, content) in files)
                FileUtil.SaveFile(FileUtil.GetStreamingFilePath(path), content);
        }

        public static Launcher Start()
        {
            return new GameObject("Launcher").AddComponent<Launcher>();
        }

        /// <summary> Runs frames (at most ~20 s) until the condition holds. </summary>
        public static void StepUntil(Func<bool> done, string what)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed.TotalSeconds < 20, "timed out waiting for " + what + "\n" + LogText());
                EngineHost.Step(1f / 60f);
                Thread.Sleep(2);
            }
        }

        public static bool Logged(string text)
        {
            lock (Logs)
                return Logs.Exists(l => l.Contains(text));
        }

        public static string LogText()
        {
            lock (Logs)
                return string.Join("\n", Logs);
        }
    }
}
