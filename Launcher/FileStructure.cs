using System.Collections.Generic;
using System.IO;

/// <summary>
/// Where the files of a structure lie.
/// </summary>
public enum EFileStructure : byte
{
    None = 0,
    InWeb = 1,
    InAssetPath = 2,
    InStreamingPath = 3,
    InResourcesPath = 4,
    ServerStructure = 5,
    OriginalStructure = 6,
}

/// <summary>
/// The list of files of a version (filestructure.bin). Format (BinaryWriter): ushort format version (1),
/// int count, then each FileHead: string path, float size in MB, byte structure type, string md5,
/// byte save type, byte load type, int sub-asset count and the sub-assets in the same form.
/// </summary>
public class FileStructure
{
    public const ushort FormatVersion = 1;

    public EFileStructure structureType;

    /// <summary> The files as stored (what is downloaded), by relative path. </summary>
    public OrderedDictionary<string, FileHead> dicOriginalFiles = new OrderedDictionary<string, FileHead>();

    private OrderedDictionary<string, FileHead> dicExtendFiles;
    private Dictionary<string, FileHead> dicExtendToOriginal;

    public FileStructure(EFileStructure structureType)
    {
        this.structureType = structureType;
    }

    public void AddFile(FileHead fileHead)
    {
        dicOriginalFiles[fileHead.relativeFilePath] = fileHead;
    }

    public void ReadData(string path)
    {
        ReadData(File.ReadAllBytes(path));
    }

    public void ReadData(byte[] bytes)
    {
        using (var reader = new BinaryReader(new MemoryStream(bytes)))
        {
            reader.ReadUInt16();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
                AddFile(FileHead.Read(reader));
        }
    }

    public void SaveData(string path, bool onlyAsset, bool extend)
    {
        var folder = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(folder))
            Directory.CreateDirectory(folder);
        using (var writer = new BinaryWriter(File.Create(path)))
        {
            var files = new List<FileHead>();
            foreach (FileHead head in extend && dicExtendFiles != null ? dicExtendFiles : dicOriginalFiles)
            {
                if (!onlyAsset || head.StructureType == EFileStructure.InAssetPath)
                    files.Add(head);
            }
            writer.Write(FormatVersion);
            writer.Write(files.Count);
            for (int i = 0; i < files.Count; i++)
                files[i].Write(writer);
        }
    }

    /// <summary>
    /// Builds the list of unpacked files: a plain file stands for itself, a compressed one for its sub-assets.
    /// </summary>
    public void Extend(bool onlyNormal)
    {
        dicExtendFiles = new OrderedDictionary<string, FileHead>();
        dicExtendToOriginal = new Dictionary<string, FileHead>();
        foreach (FileHead head in dicOriginalFiles)
        {
            if (!head.isCompressFile)
            {
                addExtend(head, head, onlyNormal);
                continue;
            }
            for (int i = 0; i < head.subAssets.Count; i++)
                addExtend(head.subAssets[i], head, onlyNormal);
        }
    }

    private void addExtend(FileHead extend, FileHead original, bool onlyNormal)
    {
        if (onlyNormal && extend.loadType != EFileExtendLoadType.Normal)
            return;
        dicExtendFiles[extend.relativeFilePath] = extend;
        dicExtendToOriginal[extend.relativeFilePath] = original;
    }

    public OrderedDictionary<string, FileHead> GetExtendFiles()
    {
        if (dicExtendFiles == null)
            Extend(false);
        return dicExtendFiles;
    }

    public FileHead GetOriginalFileWithExtendFile(FileHead extendFile)
    {
        if (dicExtendToOriginal == null)
            Extend(false);
        return dicExtendToOriginal.TryGetValue(extendFile.relativeFilePath, out var original) ? original : extendFile;
    }

    public void Destroy(bool destroyFiles)
    {
        if (destroyFiles)
        {
            foreach (FileHead head in dicOriginalFiles)
                head.Destroy();
        }
        dicOriginalFiles.Clear();
        dicExtendFiles = null;
        dicExtendToOriginal = null;
    }
}
