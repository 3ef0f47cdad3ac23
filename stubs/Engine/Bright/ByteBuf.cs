// Stand-in for the Bright table runtime (Bright.Serialization.ByteBuf): reads the table files.
// Layout, little-endian: int/float 4 bytes, long/double 8 bytes, bool/byte 1 byte,
// size 4 bytes (a count), string = size + that many UTF-8 bytes.
using System;
using System.Buffers.Binary;
using System.Text;

namespace Bright.Serialization
{
    public class SerializationException : Exception
    {
        public SerializationException() { }
        public SerializationException(string msg) : base(msg) { }
    }

    public class ByteBuf
    {
        private readonly byte[] _bytes;
        private int _readerIndex;

        public ByteBuf(byte[] bytes)
        {
            _bytes = bytes ?? Array.Empty<byte>();
        }

        /// <summary>Bytes not yet read.</summary>
        public int Size => _bytes.Length - _readerIndex;

        private ReadOnlySpan<byte> Take(int n)
        {
            if (n < 0 || Size < n)
                throw new SerializationException($"read {n} bytes at {_readerIndex}, {Size} left");
            var span = new ReadOnlySpan<byte>(_bytes, _readerIndex, n);
            _readerIndex += n;
            return span;
        }

        public bool ReadBool() => Take(1)[0] != 0;
        public byte ReadByte() => Take(1)[0];
        /// <summary>
        /// This stub reads a fixed four bytes, unlike Bright's ByteBuf, whose ReadInt reads a
        /// variable-length compact encoding, so table files made for one cannot be read by the
        /// other.
        /// </summary>
        public int ReadInt() => BinaryPrimitives.ReadInt32LittleEndian(Take(4));
        public long ReadLong() => BinaryPrimitives.ReadInt64LittleEndian(Take(8));
        public float ReadFloat() => BinaryPrimitives.ReadSingleLittleEndian(Take(4));
        public double ReadDouble() => BinaryPrimitives.ReadDoubleLittleEndian(Take(8));

        public int ReadSize()
        {
            int n = ReadInt();
            if (n < 0) throw new SerializationException("negative size " + n);
            return n;
        }

        public string ReadString() => Encoding.UTF8.GetString(Take(ReadSize()));
    }
}
