/*
 * Checks an identifier attribute in an area "264" export and converts the export to PDF.
 * QDImportCheck loads the XML without resolving external resources and reads one attribute of one
 * node named by AlvoRioQD constants. It passes the value through the native StringSet function,
 * and a result containing neither "0" nor "null" marks the file as old format. ConvertXML2PDF
 * invokes an eight-string ConvertQDXML2PDFQ1 when tp has one, else ConvertQDXML2PDFQ with five
 * arguments.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Alvorio.ZTB.QingBiao.Common;
using System.Runtime.InteropServices;
using System.Xml;
using System.Reflection;

namespace Alvorio.ZTB.QingBiao.DQImplementation._264
{
    [AreaIdent("264", "", "", "1", "", "")]
    internal class RalviLinFJImp : QDCommon
    {
        /// <summary>
        /// The returned pointer is read back as an ANSI string.
        /// </summary>
        [DllImport("StringCal.Dll", EntryPoint = "StringSet")]
        public static extern IntPtr StringSet(string content);

        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string ErrorMsg = "";
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.Load(XMLPath);
            }
            catch (XmlException)
            {
                // Only XmlException is caught, so file errors such as a missing path propagate to
                // the caller.
                return "无法获取电子标书号！";
            }
            // If the node or the attribute is missing, the value stays empty and a message is
            // returned.
            string nodeValue = "";
            XmlNode qdNode = xmlDoc.SelectSingleNode(AlvoRioQD.GUIDQingbiao_WJ);
            if (qdNode != null && qdNode.Attributes != null && qdNode.Attributes[AlvoRioQD.GUIDQingbiao_DC] != null)
                nodeValue = qdNode.Attributes[AlvoRioQD.GUIDQingbiao_DC].Value;
            if (!string.IsNullOrEmpty(nodeValue))
            {
                // If StringSet returns a null pointer, PtrToStringAnsi yields null and the
                // Contains call throws.
                nodeValue = Marshal.PtrToStringAnsi(StringSet(nodeValue));
                // Example: a result of "null", or anything containing "0", passes with no message,
                // while "ABC" gives the old-format message.
                if (!nodeValue.Contains("0") && !nodeValue.Contains("null"))
                    ErrorMsg = "清标导出文件为老格式文件，请重新导出！";
            }
            else
                ErrorMsg = "无法获取电子标书号！";

            return ErrorMsg;
        }

        public override void ConvertXML2PDF(Object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            MethodInfo mi = tp.GetMethod("ConvertQDXML2PDFQ1", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
            if (mi != null)
            {
                // When the bid template code is in use, the "图纸" kind is rendered with an empty
                // cover path. Otherwise the "C" kind keeps the cover file.
                if (AlvoRioQD.GetProjectInfor().UseZBTempCode == ZBConsts.UseZBTempCode_True)
                    mi.Invoke(obj, new object[] { "图纸", XMLPath, SMPDFFile, "", OutPDF, XMType, BiaoDuanType, AreaName });
                else
                    mi.Invoke(obj, new object[] { "C", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName });
            }
            else
            {
                mi = tp.GetMethod("ConvertQDXML2PDFQ");
                mi.Invoke(obj, new object[] { "清标", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
            }
        }
    }
}
