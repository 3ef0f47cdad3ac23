// Stand-in for the NativeGallery plugin (saves an image to the device's photo gallery). The
// gallery here is the folder Gallery/<album> under EngineHost.DataFolder; the image is written
// as PNG and the callback gets the file's path.
using System;
using System.IO;
using UnityEngine;

public static class NativeGallery
{
    public delegate void MediaSaveCallback(bool success, string path);

    public static void SaveImageToGallery(Texture2D image, string album, string filename, MediaSaveCallback callback = null)
    {
        string path = null;
        bool success = false;
        try
        {
            string folder = Path.Combine(EngineHost.DataFolder, "Gallery", album);
            Directory.CreateDirectory(folder);
            path = Path.Combine(folder, filename);
            File.WriteAllBytes(path, image.EncodeToPNG());
            success = true;
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        callback?.Invoke(success, path);
    }
}
