using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The files the client holds in its asset folder (FileUtil.AssetPath/filestructure.bin), with the
/// ones still downloading in the game (HotfixUpdateManager): those count as waiting until their
/// load ends, and an asset that waits may ask the downloader to fetch it first.
/// </summary>
public class LocalFileStructure : FileStructure
{
    private static LocalFileStructure instance;
    public static LocalFileStructure Instance => instance ?? (instance = Load(FileUtil.AssetPath + "/filestructure.bin"));

    private readonly string path;
    private readonly Dictionary<string, FileHead> dicWaitLoadFiles = new Dictionary<string, FileHead>();
    private Func<string, bool> asSoonLoader;
    private bool dirty;

    private LocalFileStructure(string path) : base(EFileStructure.InAssetPath)
    {
        this.path = path;
    }

    public static LocalFileStructure Load(string path)
    {
        var structure = new LocalFileStructure(path);
        if (File.Exists(path))
            structure.ReadData(path);
        return structure;
    }

    /// <summary>The downloader's hook that moves a waiting file to the front of the queue; nothing asks for the way back.</summary>
    public void SetAsSoonLoader(Func<string, bool> loader, Action<string> cancel)
    {
        asSoonLoader = loader;
    }

    public void AddWaitLoadFile(FileHead fileHead)
    {
        dicWaitLoadFiles[fileHead.relativeFilePath] = fileHead;
    }

    public bool IsWaitLoad(string relativeFilePath)
    {
        return dicWaitLoadFiles.ContainsKey(relativeFilePath);
    }

    /// <summary>A waiting file is wanted now: true when the downloader takes it first.</summary>
    public bool LoadAsSoon(string relativeFilePath)
    {
        return IsWaitLoad(relativeFilePath) && asSoonLoader != null && asSoonLoader(relativeFilePath);
    }

    /// <summary>A file's download ended: a loaded one joins the structure, a failed one stays missing.</summary>
    public void FinishFileLoad(bool isSuccess, FileHead fileHead)
    {
        dicWaitLoadFiles.Remove(fileHead.relativeFilePath);
        if (isSuccess)
        {
            AddFile(fileHead);
            dirty = true;
        }
    }

    /// <summary>Writes the structure back once files joined it.</summary>
    public void FlushAll()
    {
        if (!dirty)
            return;
        SaveData(path, false, false);
        dirty = false;
    }
}
