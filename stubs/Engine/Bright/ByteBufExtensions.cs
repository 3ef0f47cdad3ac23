// Stand-in for the Bright table runtime: reads engine vectors from a table file (two floats).
namespace Bright.Serialization
{
    public static class ByteBufExtensions
    {
        public static UnityEngine.Vector2 ReadUnityVector2(this ByteBuf buf)
        {
            float x = buf.ReadFloat();
            return new UnityEngine.Vector2(x, buf.ReadFloat());
        }
    }
}
