using System;
using System.IO;

/// <summary>
/// Computes the md5 of one file (on a worker thread) and compares it with the one it must have.
/// </summary>
public class CalculateMd5FileInfo : IThreadTaskItem
{
    public string filePath;
    public string releativeFilePath;
    /// <summary> The md5 the file must have. </summary>
    public string correctMd5;
    /// <summary> The md5 computed from the file; empty if it is missing. </summary>
    public string md5Code = string.Empty;

    public bool isFullFile => md5Code == correctMd5;

    public CalculateMd5FileInfo(string filePath, string releativeFilePath, string correctMd5)
    {
        this.filePath = filePath;
        this.releativeFilePath = releativeFilePath;
        this.correctMd5 = correctMd5;
    }

    public void StartTask()
    {
        try
        {
            md5Code = File.Exists(filePath) ? FileUtil.GetFileMd5(filePath) : string.Empty;
        }
        catch (Exception)
        {
            md5Code = string.Empty;
        }
    }
}
