/*
 * Saves and loads the animation frame offsets as a single binary file. The writer emits each count
 * before its list and the reader consumes them in the same order, so the two methods must change
 * together. The layout is an animation count, then for each animation its uint id and info count,
 * then for each info its id and frame count, then two floats per frame.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Reads and writes the client's own data files under GlobalDefine.ClientResourcePath: the
/// per-frame offsets of the animations (animation id -> animation info id -> one offset a frame).
/// </summary>
public static class ClientResourceLoader
{
    public static string CoordDataPath => GlobalDefine.ClientResourcePath + "/animdata/animcoord.bin";

    /// <summary>
    /// The saved offsets; empty when nothing was saved yet.
    /// </summary>
    public static Dictionary<uint, Dictionary<int, Vector2[]>> ReadCoordData()
    {
        Dictionary<uint, Dictionary<int, Vector2[]>> result = new Dictionary<uint, Dictionary<int, Vector2[]>>();
        // A missing file reads as an empty result instead of failing.
        if (!File.Exists(CoordDataPath))
        {
            return result;
        }
        using (BinaryReader reader = new BinaryReader(File.OpenRead(CoordDataPath)))
        {
            int animCount = reader.ReadInt32();
            for (int i = 0; i < animCount; i++)
            {
                uint animId = reader.ReadUInt32();
                int infoCount = reader.ReadInt32();
                Dictionary<int, Vector2[]> infos = new Dictionary<int, Vector2[]>(infoCount);
                for (int j = 0; j < infoCount; j++)
                {
                    int infoId = reader.ReadInt32();
                    Vector2[] coords = new Vector2[reader.ReadInt32()];
                    for (int k = 0; k < coords.Length; k++)
                    {
                        // x is read before y, matching the write order.
                        coords[k] = new Vector2(reader.ReadSingle(), reader.ReadSingle());
                    }
                    // A repeated id in the file overwrites the earlier entry.
                    infos[infoId] = coords;
                }
                result[animId] = infos;
            }
        }
        return result;
    }

    public static void WriteCoordData(Dictionary<uint, Dictionary<int, Vector2[]>> data)
    {
        // Creates the folder when it is absent and leaves an existing one as it is.
        Directory.CreateDirectory(Path.GetDirectoryName(CoordDataPath));
        // File.Create replaces any older file completely.
        using (BinaryWriter writer = new BinaryWriter(File.Create(CoordDataPath)))
        {
            // One animation with one info of two frames takes 36 bytes: five 4-byte ints plus four
            // 4-byte floats.
            writer.Write(data.Count);
            foreach (KeyValuePair<uint, Dictionary<int, Vector2[]>> anim in data)
            {
                writer.Write(anim.Key);
                writer.Write(anim.Value.Count);
                foreach (KeyValuePair<int, Vector2[]> info in anim.Value)
                {
                    writer.Write(info.Key);
                    writer.Write(info.Value.Length);
                    foreach (Vector2 coord in info.Value)
                    {
                        writer.Write(coord.x);
                        writer.Write(coord.y);
                    }
                }
            }
        }
    }
}
