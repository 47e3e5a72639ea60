// Alvorio.XSDHelper (own library of the bill-check tool, not in the repo), written from its callers
// in 009's XSDHelper: a bill file is checked against the schema files of the XSD check folder the
// caller names (its area sub-folder when there is one).
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Alvorio.ZTBIntelligentEvaluation.ZTBEnum;

namespace Alvorio.XSDHelper
{
    public class XSDCommonHelper
    {
        private readonly string xmlFile;
        private readonly string areaCode;
        private readonly string cityCode;
        private readonly string projectType;
        private readonly QingBiaoBridge.BridgeProcForMF proc;
        private readonly string xsdCheckPath;
        private readonly bool isZLGl;

        public XSDCommonHelper(string xmlFile, string areaCode, string cityCode, string projectType, QingBiaoBridge.BridgeProcForMF proc, string xsdCheckPath, bool isZLGl = false)
        {
            this.xmlFile = xmlFile;
            this.areaCode = areaCode;
            this.cityCode = cityCode;
            this.projectType = projectType;
            this.proc = proc;
            this.xsdCheckPath = xsdCheckPath;
            this.isZLGl = isZLGl;
        }

        /// <summary>
        /// The form 009's bill check uses to read a bill's version (RequireQDVersion): procKey names the
        /// hand-over kind as text ("" for the tender bill, GlobalQingBiao.CommonParam.EvalParamKey for
        /// the bid); dbPath, the run's reference database, is not needed to read the version.
        /// </summary>
        public XSDCommonHelper(string xmlFile, string areaCode, string cityCode, string projectType, string procKey, string dbPath, bool isZLGl = false)
        {
            this.xmlFile = xmlFile;
            this.areaCode = areaCode;
            this.cityCode = cityCode;
            this.projectType = projectType;
            this.isZLGl = isZLGl;
            QingBiaoBridge.BridgeProcForMF parsed;
            this.proc = System.Enum.TryParse(procKey, out parsed) ? parsed : QingBiaoBridge.BridgeProcForMF.清标;
        }

        /// <summary>
        /// The bill version the file declares: the value of the root element's first attribute whose
        /// name holds "Version" or "版本" ("" when there is none or the file cannot be read).
        /// </summary>
        public string RequireQDVersion()
        {
            try
            {
                using (XmlReader reader = XmlReader.Create(xmlFile, new XmlReaderSettings { XmlResolver = null, DtdProcessing = DtdProcessing.Ignore }))
                {
                    reader.MoveToContent();
                    while (reader.MoveToNextAttribute())
                    {
                        if (reader.Name.IndexOf("Version", System.StringComparison.OrdinalIgnoreCase) >= 0 || reader.Name.Contains("版本"))
                        {
                            return reader.Value;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return "";
        }

        /// <summary>"" when the file meets the schemas; else the schema errors, one per line.</summary>
        public string CheckXSDIsOk()
        {
            // 009's bill run (QBPrepareByTBTool) names its reference database here: the folder holding it is the check folder.
            string root = File.Exists(xsdCheckPath) ? Path.GetDirectoryName(xsdCheckPath) : xsdCheckPath;
            string folder = Path.Combine(root ?? "", areaCode ?? "");
            if (!Directory.Exists(folder))
            {
                folder = root ?? "";
            }
            string[] xsdFiles = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.xsd") : new string[0];
            if (xsdFiles.Length == 0)
            {
                return "XSD not found: " + folder;
            }
            return string.Join("\r\n", Validate(xmlFile, xsdFiles));
        }

        /// <summary>
        /// The special XSD code the bid file requires ("REQUIRED_ARCHIVE" for the archive form); the
        /// archive form's marker is not in the repo, so no file asks for it ("").
        /// </summary>
        public string RequireQDXSDCode()
        {
            return "";
        }

        internal static List<string> Validate(string xmlFile, string[] xsdFiles)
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
            using (XmlReader reader = XmlReader.Create(xmlFile, settings))
            {
                while (reader.Read())
                {
                }
            }
            return errors;
        }
    }
}

namespace Alvorio.XSDHelper.Bizlogic
{
    /// <summary>Checks one of the bill files against the area's schema with the given XSD code.</summary>
    public class XSDCheckHelper
    {
        /// <summary>
        /// The first non-empty file of zbFile, zbQDFile, tbFile, tbQDFile, kzjFile, kzjQDFile is
        /// checked against XSD/&lt;areaCode&gt;/&lt;xsdCode&gt;.xsd; "" when it passes, else the errors.
        /// </summary>
        public static string XsdCheck(string zbFile, string zbQDFile, string tbFile, string tbQDFile, string kzjFile, string kzjQDFile, string areaCode, string xsdCode, string projectType, Alvorio.ZTBIntelligentEvaluation.ZTBEnum.QingBiaoBridge.BridgeProcForMF proc)
        {
            string file = "";
            foreach (string candidate in new[] { zbFile, zbQDFile, tbFile, tbQDFile, kzjFile, kzjQDFile })
            {
                if (!string.IsNullOrEmpty(candidate))
                {
                    file = candidate;
                    break;
                }
            }
            AlvorioXSDCheck.Extern.FileXSDCheckEx check = new AlvorioXSDCheck.Extern.FileXSDCheckEx();
            check.Reset();
            if (check.XSDCheckQD(file, areaCode + "/" + xsdCode))
            {
                return "";
            }
            return string.Join("\r\n", check.Errors);
        }
    }
}
