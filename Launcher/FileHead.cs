using System.Collections.Generic;
using System.IO;

/// <summary>
/// How a file is stored on the CDN: as is, as one compressed file (LZMA) or as a zip of several files.
/// The three names of each value are the ones the update flow and the in-game loader use.
/// </summary>
public enum EFileSaveType : byte
{
    Normal = 0,
    Original = 0,
    SaveByFile = 0,
    SingleFile = 1,
    AssetBundle = 1,
    SaveByBundle = 1,
    GroupFile = 2,
    AssetBundles = 2,
    SaveByMultiBunlde = 2,
}

/// <summary>
/// When an extended (unpacked) file is loaded: during the start-up update, or later in game.
/// </summary>
public enum EFileExtendLoadType : byte
{
    Normal = 0,
    InGame = 1,
}

/// <summary>
/// One entry of a file structure: a file by its path under the asset folder, its size in MB and md5.
/// A compressed entry lists the files it unpacks to in subAssets.
/// </summary>
public class FileHead
{
    public string relativeFilePath;
    public float fileSize;
    public string md5Code;
    public EFileSaveType fileSaveType;
    public EFileExtendLoadType loadType;
    public List<FileHead> subAssets = new List<FileHead>();

    public EFileStructure StructureType { get; set; } = EFileStructure.InWeb;

    public bool isCompressFile => fileSaveType != EFileSaveType.Normal;

    internal void Write(BinaryWriter writer)
    {
        writer.Write(relativeFilePath);
        writer.Write(fileSize);
        writer.Write((byte)StructureType);
        writer.Write(md5Code ?? string.Empty);
        writer.Write((byte)fileSaveType);
        writer.Write((byte)loadType);
        writer.Write(subAssets.Count);
        for (int i = 0; i < subAssets.Count; i++)
            subAssets[i].Write(writer);
    }

    internal static FileHead Read(BinaryReader reader)
    {
        var head = new FileHead();
        head.relativeFilePath = reader.ReadString();
        head.fileSize = reader.ReadSingle();
        head.StructureType = (EFileStructure)reader.ReadByte();
        head.md5Code = reader.ReadString();
        head.fileSaveType = (EFileSaveType)reader.ReadByte();
        head.loadType = (EFileExtendLoadType)reader.ReadByte();
        int count = reader.ReadInt32();
        for (int i = 0; i < count; i++)
            head.subAssets.Add(Read(reader));
        return head;
    }

    public void Destroy()
    {
        if (subAssets == null)
            return;
        for (int i = 0; i < subAssets.Count; i++)
            subAssets[i].Destroy();
        subAssets = null;
    }
}
