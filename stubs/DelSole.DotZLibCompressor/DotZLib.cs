// Stands in for DelSole.DotZLibCompressor.DotZLib (a DotZLib/zlib file compressor; not served):
// Decompress (the report writers) and Compress (025's exports), the members the callers use.
using System.IO;
using System.IO.Compression;

namespace DelSole.DotZLibCompressor
{
    public class DotZLib
    {
        /// <summary>
        /// Deflates <paramref name="source"/> into the zlib file <paramref name="target"/> (header
        /// 78 9C, deflate data, Adler-32); the two may be the same file.
        /// </summary>
        public static void Compress(string source, string target)
        {
            byte[] data = File.ReadAllBytes(source);
            uint a = 1, b = 0;
            foreach (byte x in data)
            {
                a = (a + x) % 65521;
                b = (b + a) % 65521;
            }
            using (MemoryStream packed = new MemoryStream())
            {
                packed.WriteByte(0x78);
                packed.WriteByte(0x9C);
                using (DeflateStream deflater = new DeflateStream(packed, CompressionMode.Compress, true))
                {
                    deflater.Write(data, 0, data.Length);
                }
                uint adler = (b << 16) | a;
                packed.WriteByte((byte)(adler >> 24));
                packed.WriteByte((byte)(adler >> 16));
                packed.WriteByte((byte)(adler >> 8));
                packed.WriteByte((byte)adler);
                File.WriteAllBytes(target, packed.ToArray());
            }
        }

        /// <summary>
        /// Inflates the zlib-compressed file <paramref name="source"/> (2-byte zlib header, deflate
        /// data, Adler-32) into <paramref name="target"/>. A file without a zlib header throws
        /// InvalidDataException.
        /// </summary>
        public static void Decompress(string source, string target)
        {
            using (FileStream input = File.OpenRead(source))
            {
                int cmf = input.ReadByte();
                int flg = input.ReadByte();
                if (cmf < 0 || flg < 0 || (cmf & 0x0F) != 8 || ((cmf << 8) | flg) % 31 != 0 || (flg & 0x20) != 0)
                    throw new InvalidDataException("not a zlib stream: " + source);
                using (DeflateStream inflater = new DeflateStream(input, CompressionMode.Decompress))
                using (FileStream output = File.Create(target))
                {
                    inflater.CopyTo(output);
                }
            }
        }
    }
}
