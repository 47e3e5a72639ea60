// Missing own code of TorveRex.Bizlogic: the schema checks of the bid and bill XML the area parts call
// before a bid file or an imported bill is accepted (CheckXML, CheckQDXML, CheckGenTBXML). They run the
// area's schemas through AlvorioXSDCheck (XSD\<XSDCheckArea>\*.xsd) as 056's QDCommon.CheckQDXML does,
// and return "" when the file passes, else one line per rule broken.
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        /// <summary>Checks the bid XML xmlPath against the area's schemas; "" when it passes.</summary>
        public string CheckXML(TBContext context, string xmlPath, string xsdCheckArea, string xmType, string biaoDuanType, string useZBTempCode = "")
        {
            return CheckAreaXSD(xmlPath, xsdCheckArea, xmType, biaoDuanType, useZBTempCode);
        }

        /// <summary>Checks a bill XML against the area's schemas; "" when it passes.</summary>
        public string CheckQDXML(TBContext context, string xmlPath, string xsdCheckArea, string xmType, string biaoDuanType, string useZBTempCode = "")
        {
            return CheckAreaXSD(xmlPath, xsdCheckArea, xmType, biaoDuanType, useZBTempCode);
        }

        /// <summary>Checks a bill XML against the schema file xsdName of the bill-handling folder areaPath; "" when it passes.</summary>
        public string CheckQDXML(string areaPath, string xmlPath, string xsdName)
        {
            string xsd = Path.Combine(areaPath ?? "", xsdName);
            if (!File.Exists(xsd))
            {
                return "XSD not found: " + xsd;
            }
            List<string> errors = new List<string>();
            XmlReaderSettings settings = new XmlReaderSettings { ValidationType = ValidationType.Schema, XmlResolver = null };
            settings.Schemas.XmlResolver = null;
            settings.Schemas.Add(null, xsd);
            settings.ValidationEventHandler += (s, e) => errors.Add(e.Message);
            using (XmlReader reader = XmlReader.Create(xmlPath, settings))
            {
                while (reader.Read())
                {
                }
            }
            return errors.Count == 0 ? "" : string.Join("\r\n", errors) + "\r\n";
        }

        /// <summary>Checks the generated bid file (its XML) against the area's schemas; "" when it passes.</summary>
        public static string CheckGenTBXML(TBContext context, string xmlPath, string xsdCheckArea, string xmType, string biaoDuanType, string useZBTempCode = "")
        {
            return CheckAreaXSD(xmlPath, xsdCheckArea, xmType, biaoDuanType, useZBTempCode);
        }

        static string CheckAreaXSD(string xmlPath, string xsdCheckArea, string xmType, string biaoDuanType, string useZBTempCode)
        {
            string showAreaName;
            List<string> lines = new AlvorioXSDCheck.FileXSDCheck().CheckXSDFile(xmlPath, xsdCheckArea, xmType, biaoDuanType, "", useZBTempCode ?? "", "", "", "", out showAreaName);
            return lines.Count == 0 ? "" : showAreaName + "符合以下锁定内容要求:\r\n" + string.Join("\r\n", lines) + "\r\n";
        }
    }
}
