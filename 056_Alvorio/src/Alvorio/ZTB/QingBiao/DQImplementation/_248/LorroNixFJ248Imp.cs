/*
 * Area "248" import check and PDF conversion. QDImportCheck accepts the file only when the
 * toolversion attribute on its first projectitem element equals the tool's QDVersion.
 * ConvertXML2PDF prefers a ten-string ConvertQDXML2PDFQ1 on tp and otherwise calls
 * ConvertQDXML2PDFQ by name with five arguments.
 */
using System;
using System.Windows.Forms;
using Alvorio.ZTB.QingBiao.Common;
using System.Xml;
using System.Reflection;

namespace Alvorio.ZTB.QingBiao.DQImplementation._248
{
    [AreaIdent("248", "", "", "", "", "")]
    internal class LorroNixFJ248Imp : QDCommon
    {

        public override void ConvertXML2PDF(Object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // ExtFile must hold at least one element, because ExtFile[0] is read while building
            // the argument array.
            MethodInfo mi = tp.GetMethod("ConvertQDXML2PDFQ1", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
            if (mi != null)
                mi.Invoke(obj, new object[] { "C", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, ExtFile[0], "" });
            else
            {
                // The lookup is by name alone. If no such method exists, mi is null and the Invoke
                // throws.
                mi = tp.GetMethod("ConvertQDXML2PDFQ");
                mi.Invoke(obj, new object[] { "清标", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
            }
        }
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            XMLPath = ComFunction.GetEconTBFile(XMLPath);
            string ToolVersion = "";
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlReader reader = XmlReader.Create(XMLPath);
                // Reading stops at the first projectitem element, so content after it is never
                // parsed. A missing attribute gives null and a missing element leaves empty text.
                // Either fails the comparison unless QDVersion holds that same value.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "projectitem")
                    {
                        ToolVersion = reader.GetAttribute("toolversion");
                        break;
                    }
                }
                reader.Close();
                if (ToolVersion != context.QDVersion)
                    return "清标导出文件和工具版本不一致，请重新导出！";
            }
            catch
            {
                // Any failure to open or read the mapped path lands here, including malformed XML
                // before the element.
                return "打开XML文件出错！";
            }
            return "";
        }
    }
}
