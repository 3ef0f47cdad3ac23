// The one short example that does Unity's part: it starts the game on the engine stand-in.
//   dotnet run --project host [-- frames]        runs the game for at most that many frames (default 600)
//   dotnet run --project host -- pack <folder> <assetVersion>
//                                                writes version.bin and filestructure.bin of a CDN folder
using System;
using System.IO;
using System.Threading;
using UnityEngine;

if (args.Length > 0 && args[0] == "pack")
{
    CdnPack.Pack(args[1], long.Parse(args[2]));
    return;
}

EngineHost.AssetRoot = AppContext.BaseDirectory;
EngineHost.DataFolder = Path.Combine(AppContext.BaseDirectory, "gamedata");
int maxFrames = args.Length > 0 ? int.Parse(args[0]) : 600;

new GameObject("Launcher").AddComponent<Launcher>();
int frames = 0;
// Frames at 60 per second of real time, so that downloads and delayed calls keep their pace.
while (frames < maxFrames && EngineHost.Step(1f / 60f))
{
    frames++;
    Thread.Sleep(16);
}
Console.WriteLine(frames < maxFrames ? $"host: quit after {frames} frames" : $"host: frame limit {maxFrames} reached");
