using System.IO;

/// <summary>
/// Fills a CDN folder for the update check: every file in it is listed in filestructure.bin (path,
/// size, md5) and version.bin gets the installed package's ids with the given asset version.
/// </summary>
static class CdnPack
{
    public static void Pack(string folder, long assetVersion)
    {
        var structure = new FileStructure(EFileStructure.InWeb);
        foreach (var kv in FileUtil.GetRelativeFiles(folder, "*", SearchOption.AllDirectories))
        {
            if (kv.Key == "version.bin" || kv.Key == "filestructure.bin")
                continue;
            structure.AddFile(new FileHead
            {
                relativeFilePath = kv.Key,
                fileSize = (float)(new FileInfo(kv.Value).Length / 1048576.0),
                md5Code = FileUtil.GetFileMd5(kv.Value),
            });
        }
        structure.SaveData(Path.Combine(folder, "filestructure.bin"), false, false);

        var package = GameManager.softInfo;
        package.assetVersion = assetVersion;
        package.Save(Path.Combine(folder, "version.bin"));
        System.Console.WriteLine($"packed {structure.dicOriginalFiles.Count} files, asset version {assetVersion}");
    }
}
