/*
 * Loads encrypted XML files. GetFileName picks one .xml file in a folder by name prefix.
 * GetXmlStream decrypts a file's text, parses it as XML and returns it saved into a memory stream.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;

namespace DataBaseInterFace
{
    public class EncryptHelper
    {
        public static MemoryStream GetXmlStream(string spath)
        {
            MemoryStream ms = new MemoryStream();
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while the XML loads.
            doc.XmlResolver = null;
            try
            {
                StreamReader sr = new StreamReader(spath);
                string content = sr.ReadToEnd();
                var dec = new AES().AESDecrypt(content);
                sr.Close();
                doc.LoadXml(dec);
                doc.Save(ms);
                // The stream is rewound so the caller reads from the start; any read, decrypt or
                // parse failure returns null instead.
                ms.Position = 0;
                return ms;
            }
            catch (Exception)
            {

                return null;
            }
        }

        public static string GetFileName(string folder, string filename)
        {
            var list = Directory.GetFiles(folder, "*.xml").Where(s => new FileInfo(s).Name.StartsWith(filename)).ToList();
            // Exactly one match is needed: with zero matches, or two files sharing the prefix, the
            // result is null.
            if (list.Count ==1)
            {
                return list[0];
            }
            return null;
        }
    }
}
