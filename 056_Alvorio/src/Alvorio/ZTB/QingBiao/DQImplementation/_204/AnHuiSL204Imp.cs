/*
 * Checks an imported bill file and routes PDF conversion for area "204". QDImportCheck returns an
 * empty string when the file passes and a message otherwise. ConvertXML2PDF either calls a
 * nine-string ConvertQDXML2PDFQ3 found on tp by reflection or defers to the base conversion,
 * renaming DQNXPB to DQHNNew along the way.
 */
using System;
using System.Windows.Forms;
using Alvorio.ZTB.QingBiao.Common;
using System.Reflection;

namespace Alvorio.ZTB.QingBiao.DQImplementation._204
{
    [AreaIdent("204", "", "", "3", "", "")]
    internal class AnHuiSL204Imp : QDCommon
    {
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string ErrorMsg = "";
            string openfiletype = "";
            // The compressed-file check is skipped for RenvoNo and DQGXRZ, so the version rule
            // below cannot fire for them.
            if (AlvoRioQD.GetProjectInfor().AreaName != "RenvoNo" && AlvoRioQD.GetProjectInfor().AreaName != "DQGXRZ")
            {
                // A zlib-compressed file counts as the new format and must decode through
                // CheckHashQD in mode 2. Any other file is tagged as the older format.
                if (ComFunction.IsZlibFile(XMLPath))
                {
                    openfiletype = "oznl";
                    CheckHashQD cp = new CheckHashQD();
                    string readXml = cp.GetXmlFromFile(XMLPath, 2);
                    if (string.IsNullOrEmpty(readXml))
                        ErrorMsg = "清单导入失败！";
                }
                else
                    openfiletype = "ggzy";
            }
            // This rule runs after the decode and overwrites its message. A compressed file under
            // tool version 1.0.0 therefore reports the re-export message even when decoding also
            // failed.
            if (context.QDVersion == "1.0.0" && openfiletype == "oznl")
                ErrorMsg = "清标导出文件为新格式文件，请重新导出！";

            return ErrorMsg;
        }

        public override void ConvertXML2PDF(Object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            if (AreaName == "DQGXRZ" || AreaName == "DQHNNew")
            {
                // GetMethod matches the nine string parameters exactly. With no such overload, mi
                // is null and the base conversion runs instead.
                MethodInfo mi = tp.GetMethod("ConvertQDXML2PDFQ3", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                if (mi != null)
                    mi.Invoke(obj, new object[] { "C", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "签章页(清单所在界面)" });
                else
                    base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
            }
            else if (AreaName == "DQNXPB")
            {
                // The base renders DQNXPB under the DQHNNew area name.
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, "DQHNNew");
            }
            else
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
        }
    }
}
