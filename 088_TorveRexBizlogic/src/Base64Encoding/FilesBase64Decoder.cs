// Written from its callers: Base64Encoding.FilesEncoding.FilesBase64Decoder, which the tender readers
// (ZBFileInfo and its area subclasses) use to turn the Base64 text they cut out of a tender package
// into the binary file (a zip or bd.xml). Written from those calls: (source, target).Decode().
using System;
using System.IO;
using System.Security.Cryptography;

namespace Base64Encoding.FilesEncoding
{
    public class FilesBase64Decoder
    {
        readonly string m_Source;
        readonly string m_Target;

        public FilesBase64Decoder(string sourceFile, string targetFile)
        {
            m_Source = sourceFile;
            m_Target = targetFile;
        }

        /// <summary>Decodes the Base64 text of the source file into the target file (whitespace is skipped).</summary>
        public void Decode()
        {
            using (FileStream input = File.OpenRead(m_Source))
            using (CryptoStream decoder = new CryptoStream(input, new FromBase64Transform(FromBase64TransformMode.IgnoreWhiteSpaces), CryptoStreamMode.Read))
            using (FileStream output = File.Create(m_Target))
            {
                decoder.CopyTo(output);
            }
        }
    }
}
