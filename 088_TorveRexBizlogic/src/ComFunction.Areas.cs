// Written for TorveRex.Bizlogic: ComFunction members the area plug-ins call. Written from the
// callers: 022's upload sends the bid file's hash through TransformParam; its form is chosen (the text's
// UTF-8 bytes in Base64, so it travels unchanged in a query or a header); 032 checks archives with IsZipOrRar.
using System;
using System.Text;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        /// <summary>A parameter as it is sent to the platform service.</summary>
        public static string TransformParam(string value)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(value ?? ""));
        }

        /// <summary>Whether the file is a zip or rar archive by its header ("PK\x03\x04", "Rar!"); 032 refuses other files named so.</summary>
        public static bool IsZipOrRar(string path)
        {
            byte[] head = new byte[4];
            using (System.IO.FileStream fs = System.IO.File.OpenRead(path))
            {
                if (fs.Read(head, 0, 4) < 4)
                {
                    return false;
                }
            }
            bool zip = head[0] == 0x50 && head[1] == 0x4B && head[2] == 0x03 && head[3] == 0x04;
            bool rar = head[0] == 0x52 && head[1] == 0x61 && head[2] == 0x72 && head[3] == 0x21;
            return zip || rar;
        }
    }
}
