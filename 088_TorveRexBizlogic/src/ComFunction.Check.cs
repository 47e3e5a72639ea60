// Written for TorveRex.Bizlogic (ComFunction, continued): the schema checks of the bill XML
// (the areas' frmXMLQD, 020-035) and of the bid XML (their CheckXML, GenTouBiaoFile). The bill goes
// through the open project's bill library (TBQDBase → QDBase.CheckQDXML); a named schema and the bid
// XML through AlvorioXSDCheck, which keeps the area schemas under XSD\ beside the program.
using System.Collections.Generic;
using System.IO;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        /// <summary>The broken rules of the bill XML for the project's area and template ("" when it passes).</summary>
        public string CheckQDXML(TBContext context, string XmlFilePath, string XSDCheckArea, string XMType, string BiaoDuanType, string UseZBTempCode = "")
        {
            return context.QDContext.CheckQDXML(context.Area, XmlFilePath, XSDCheckArea, XMType, BiaoDuanType, UseZBTempCode);
        }

        /// <summary>The broken rules of the bill XML against the schema XsdName of folder XsdFolder ("" when it passes).</summary>
        public string CheckQDXML(string XsdFolder, string XmlFilePath, string XsdName)
        {
            string xsd = Path.Combine(XsdFolder ?? "", XsdName);
            if (!File.Exists(xsd))
            {
                return "未找到清单校验文件:" + xsd;
            }
            return string.Join("\r\n", AlvorioXSDCheck.FileXSDCheck.ValidateWith(XmlFilePath, xsd));
        }

        /// <summary>The broken rules of the bid XML against the area's schemas ("" when it passes).</summary>
        public string CheckXML(TBContext context, string XmlFilePath, string XSDCheckArea, string XMType, string BiaoDuanType, string UseZBTempCode = "")
        {
            return CheckGenTBXML(context, XmlFilePath, XSDCheckArea, XMType, BiaoDuanType, UseZBTempCode);
        }

        /// <summary>The broken rules of the generated bid XML against the area's schemas ("" when it passes).</summary>
        public static string CheckGenTBXML(TBContext context, string XmlFilePath, string XSDCheckArea, string XMType, string BiaoDuanType, string UseZBTempCode = "")
        {
            string area;
            List<string> errors = new AlvorioXSDCheck.FileXSDCheck().CheckXSDFile(XmlFilePath, XSDCheckArea, XMType, BiaoDuanType, "", UseZBTempCode ?? "", "", "", "", out area);
            return string.Join("\r\n", errors);
        }
    }
}

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        /// <summary>MD5 of the bytes as hex, as GetMD5 (026's EpCreate names the result BanBenHaoMD5): the
        /// version stamp the areas' bid builds write.</summary>
        public static string ComputeHashString(byte[] bytSrc)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                return Hex(md5.ComputeHash(bytSrc));
            }
        }
    }
}
