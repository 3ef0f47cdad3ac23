using System;
using System.IO;

/// <summary>
/// State of a downloaded file, kept in its .meta file.
/// </summary>
public enum EFileState
{
    Uninit = 0,
    NotLoad = 0,
    Loading = 1,
    CachedComplete = 2,
    Decompressed = 3,
    Completed = 3,
}

/// <summary>
/// The .meta file beside a downloaded file: the md5 the file must have and how far it got.
/// Format: two text lines, the md5 and the state number.
/// </summary>
public class MetaFile
{
    public string metaPath { get; private set; }
    public string fileMd5;
    public EFileState fileState;

    /// <param name="exists">1: the file is known to exist, -1: known not to exist, 0: look on disk.</param>
    public MetaFile(string metaPath, int exists)
    {
        this.metaPath = metaPath;
        fileMd5 = string.Empty;
        fileState = EFileState.Uninit;
        if (exists < 0 || (exists == 0 && !File.Exists(metaPath)))
            return;
        try
        {
            var lines = File.ReadAllLines(metaPath);
            if (lines.Length >= 2)
            {
                fileMd5 = lines[0];
                fileState = (EFileState)int.Parse(lines[1]);
            }
        }
        catch (Exception)
        {
            fileMd5 = string.Empty;
            fileState = EFileState.Uninit;
        }
    }

    public bool SaveData()
    {
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(metaPath));
            File.WriteAllText(metaPath, fileMd5 + "\n" + (int)fileState + "\n");
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
