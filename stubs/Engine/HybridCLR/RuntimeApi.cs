// Stand-in for HybridCLR's runtime API. On .NET, generics over AOT types run natively, so loading
// supplementary metadata only checks that the bytes are an assembly image.
using System;
using System.IO;
using System.Reflection.PortableExecutable;

namespace HybridCLR
{
    public enum HomologousImageMode
    {
        Consistent,
        SuperSet,
    }

    public enum LoadImageErrorCode
    {
        OK = 0,
        BAD_IMAGE_FORMAT,
    }

    public static class RuntimeApi
    {
        public static LoadImageErrorCode LoadMetadataForAOTAssembly(byte[] dllBytes, HomologousImageMode mode)
        {
            if (dllBytes == null)
            {
                return LoadImageErrorCode.BAD_IMAGE_FORMAT;
            }
            try
            {
                using var reader = new PEReader(new MemoryStream(dllBytes));
                return reader.HasMetadata ? LoadImageErrorCode.OK : LoadImageErrorCode.BAD_IMAGE_FORMAT;
            }
            catch (BadImageFormatException)
            {
                return LoadImageErrorCode.BAD_IMAGE_FORMAT;
            }
        }
    }
}
