// Stands in for DelSole.DotZLibCompressor.DotZLib (a DotZLib/zlib file compressor; not served):
// only Decompress, the member the report writers call.
using System.IO;
using System.IO.Compression;

namespace DelSole.DotZLibCompressor
{
    public class DotZLib
    {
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
