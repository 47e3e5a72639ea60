// AlvorioXSDCheck (own library of the bill-check tool, not in the repo), written from its callers:
// the area's schema files sit under XSD/ beside the program (XSD/<area>/*.xsd, or the named file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace AlvorioXSDCheck
{
    public class FileXSDCheck
    {
        internal static string XsdRoot
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XSD"); }
        }

        /// <summary>
        /// Checks the bill XML against every schema in XSD/&lt;diQu&gt;; returns one line per rule
        /// broken (none when the file passes). showAreaName is the area the schemas belong to.
        /// </summary>
        public List<string> CheckXSDFile(string xmlFilePath, string diQu, string projectType, string biaoDuanType, string versionNode, string useZBTempCode, string reserved1, string reserved2, string reserved3, out string showAreaName)
        {
            showAreaName = diQu;
            string folder = Path.Combine(XsdRoot, diQu);
            if (!Directory.Exists(folder))
            {
                return new List<string> { "XSD not found: " + folder };
            }
            return Validate(xmlFilePath, Directory.GetFiles(folder, "*.xsd"));
        }

        /// <summary>The rules of one schema file the XML breaks (none when it passes).</summary>
        public static List<string> ValidateWith(string xmlFilePath, string xsdFile)
        {
            return Validate(xmlFilePath, new[] { xsdFile });
        }

        internal static List<string> Validate(string xmlFilePath, string[] xsdFiles)
        {
            List<string> errors = new List<string>();
            XmlSchemaSet schemas = new XmlSchemaSet();
            schemas.XmlResolver = null;
            foreach (string xsd in xsdFiles)
            {
                schemas.Add(null, xsd);
            }
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas = schemas;
            settings.XmlResolver = null;
            settings.ValidationEventHandler += (s, e) => errors.Add(e.Message);
            using (XmlReader reader = XmlReader.Create(xmlFilePath, settings))
            {
                while (reader.Read())
                {
                }
            }
            return errors;
        }
    }
}

namespace AlvorioXSDCheck.Extern
{
    /// <summary>Checks one bill file against one named schema (XSD/&lt;name&gt;.xsd).</summary>
    public class FileXSDCheckEx
    {
        private string xmFileName = "";
        private string dwgcCode = "";
        private string gcCode = "";

        public List<string> Errors { get; private set; }

        public FileXSDCheckEx()
        {
            Errors = new List<string>();
        }

        public void Reset()
        {
            Errors = new List<string>();
        }

        public void SetXmFileName(string name)
        {
            xmFileName = name;
        }

        public void SetDwgcInfo(string dwgcCode, string gcCode)
        {
            this.dwgcCode = dwgcCode;
            this.gcCode = gcCode;
        }

        public bool XSDCheckQD(string xmlFilePath, string xsdName)
        {
            string xsd = Path.Combine(FileXSDCheck.XsdRoot, xsdName + ".xsd");
            Errors = File.Exists(xsd) ? FileXSDCheck.Validate(xmlFilePath, new[] { xsd }) : new List<string> { "XSD not found: " + xsd };
            return Errors.Count == 0;
        }
    }
}
