/*
 * Import check and PDF routing for area "24". A zlib-compressed export is treated as the new
 * format and must decode through CheckHashQD in mode 2. Under tool version 1.0.0 it is rejected
 * regardless. For PDF output, DQGXRZ and DQHNNew use a reflective nine-string ConvertQDXML2PDFQ3
 * on tp, and DQNXPB is handed to the base as DQHNNew.
 */
using System;
using System.Windows.Forms;
using Alvorio.ZTB.QingBiao.Common;
using System.Reflection;

namespace Alvorio.ZTB.QingBiao.DQImplementation._24
{
    [AreaIdent("24", "", "", "3", "", "")]
    internal class AnHuiSL24Imp : QDCommon
    {
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string ErrorMsg = "";

            string openfiletype = "";
            // The zlib and hash check is skipped for the RenvoNo and DQGXRZ areas. In that case
            // openfiletype stays empty, so the version rule below cannot fire.
            if (AlvoRioQD.GetProjectInfor().AreaName != "RenvoNo" && AlvoRioQD.GetProjectInfor().AreaName != "DQGXRZ")
            {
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
            // This check comes last, so its message wins over a decode failure. Example: a
            // compressed file that fails to decode under "1.0.0" still returns the re-export
            // message.
            if (context.QDVersion == "1.0.0" && openfiletype == "oznl")
                ErrorMsg = "清标导出文件为新格式文件，请重新导出！";

            return ErrorMsg;
        }

        public override void ConvertXML2PDF(Object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            if (AreaName == "DQGXRZ" || AreaName == "DQHNNew")
            {
                // An exact nine-string signature is required. Any other overload leaves mi null
                // and falls through to the base conversion.
                MethodInfo mi = tp.GetMethod("ConvertQDXML2PDFQ3", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                if (mi != null)
                    mi.Invoke(obj, new object[] { "C", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "签章页(清单所在界面)" });
                else
                    base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
            }
            else if (AreaName == "DQNXPB")
            {
                // Only the area name changes here. ExtFile is not forwarded, so the base sees its
                // default.
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, "DQHNNew");
            }
            else
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
        }
    }
}
