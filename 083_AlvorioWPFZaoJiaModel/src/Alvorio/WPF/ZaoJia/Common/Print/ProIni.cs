// Own code written for the build (no part holds it): ProIni, called by HuanSuanModel.
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace Alvorio.WPF.ZaoJia.Common.Print
{
    /// <summary>
    /// Packed stored values (HuanSuanModel's undo/redo PreValue). Written from its one caller: nothing in the
    /// first commit shows the packed format, so it is taken as a deflate (Huffman-coded) stream of the
    /// binary-serialized value.
    /// </summary>
    public static class ProIni
    {
        /// <summary>Expands a packed value back into the object it holds.</summary>
        public static void ReverseIntHuffman(byte[] packed, out object value)
        {
            using (var ms = new MemoryStream(packed))
            using (var ds = new DeflateStream(ms, CompressionMode.Decompress))
            {
                value = new BinaryFormatter().Deserialize(ds);
            }
        }
    }
}
