// Own code written for the build: the unpacking of a zlib-packed data file (046's XmTjView reads the project's report
// catalogue, baogao.dat, with it); no part holds it.
using System;
using System.IO;
using System.IO.Compression;

namespace Alvorio.WPF.ZaoJia.Common
{
    public static class ZipHelper
    {
        /// <summary>The unpacked bytes of the file (zlib: a 2-byte header, then deflate), or null when it is no such file.</summary>
        public static byte[] Unzip(string path)
        {
            try
            {
                byte[] data = File.ReadAllBytes(path);
                if (data.Length < 2 || (data[0] & 0x0F) != 8 || ((data[0] << 8) + data[1]) % 31 != 0)
                    return null;
                using (var input = new MemoryStream(data, 2, data.Length - 2))
                using (var inflate = new DeflateStream(input, CompressionMode.Decompress))
                using (var output = new MemoryStream())
                {
                    inflate.CopyTo(output);
                    return output.ToArray();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
