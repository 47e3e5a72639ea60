using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>030 (alreto): Decode strips the 256-byte head and tail of the packed OCX and unzips
    /// EflexLabelBar.ocx from the password zip inside (through 033's XceedZip).</summary>
    public class Part030Tests
    {
        [Fact]
        public void Decode_unpacks_the_ocx_from_the_wrapped_password_zip()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p030_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            byte[] ocx = { 0x4D, 0x5A, 1, 2, 3, 4, 5 };
            byte[] zip;
            using (var ms = new MemoryStream())
            {
                using (var zs = new ZipOutputStream(ms))
                {
                    zs.Password = "ZIP_PASSWORD_PLACEHOLDER";
                    zs.PutNextEntry(new ZipEntry("EflexLabelBar.ocx"));
                    zs.Write(ocx, 0, ocx.Length);
                    zs.CloseEntry();
                }
                zip = ms.ToArray();
            }
            byte[] packed = new byte[zip.Length + 512];
            new Random(1).NextBytes(packed);
            Array.Copy(zip, 0, packed, 256, zip.Length);

            string result = TorveRex.UI.DQSytaVik.Decode.CreateInstance().FileDecode(packed, dir);

            Assert.Equal(dir + "\\EflexLabelBar.ocx", result);
            Assert.Equal(ocx, File.ReadAllBytes(Path.Combine(dir, "EflexLabelBar.ocx")));
        }
    }
}
