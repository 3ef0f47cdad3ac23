using System.IO;

/// <summary>
/// How the master package ships its assets: Full holds everything (no CDN check), NormalDecompress
/// releases its files into the asset folder and then updates from the CDN.
/// </summary>
public enum EMasterPackageType : byte
{
    Full = 0,
    NormalDecompress = 1,
}

/// <summary>
/// A version file (version.bin). Format (BinaryWriter): ushort binVersion, int packageId,
/// string softwareVersion, long assetVersion, byte masterType.
/// </summary>
public class AssetVersion
{
    public ushort binVersion = 1;
    public int packageId;
    public string softwareVersion = string.Empty;
    public long assetVersion;
    public EMasterPackageType masterType;

    public AssetVersion()
    {
    }

    public AssetVersion(string path) : this(File.ReadAllBytes(path))
    {
    }

    public AssetVersion(byte[] bytes)
    {
        using (var reader = new BinaryReader(new MemoryStream(bytes)))
        {
            binVersion = reader.ReadUInt16();
            packageId = reader.ReadInt32();
            softwareVersion = reader.ReadString();
            assetVersion = reader.ReadInt64();
            masterType = (EMasterPackageType)reader.ReadByte();
        }
    }

    public void Save(string path)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (var writer = new BinaryWriter(File.Create(path)))
        {
            writer.Write(binVersion);
            writer.Write(packageId);
            writer.Write(softwareVersion);
            writer.Write(assetVersion);
            writer.Write((byte)masterType);
        }
    }
}
