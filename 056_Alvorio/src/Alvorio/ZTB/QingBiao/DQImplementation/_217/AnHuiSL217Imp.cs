/*
 * Import check and PDF routing for area "217". QDImportCheck treats a zlib-compressed file as the
 * new format, which must decode through CheckHashQD in mode 2, and rejects it under tool version
 * 1.0.0. ConvertXML2PDF sends only DQNXPB to a nine-string ConvertQDXML2PDFQ3 found on tp by
 * reflection. Every other area, and DQNXPB when that method is missing, goes to the base
 * conversion unchanged.
 */
using System;
using System.Windows.Forms;
using Alvorio.ZTB.QingBiao.Common;
using System.Reflection;

namespace Alvorio.ZTB.QingBiao.DQImplementation._217
{
    [AreaIdent("217", "", "", "3", "", "")]
    internal class AnHuiSL217Imp : QDCommon
    {
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string ErrorMsg = "";

            string openfiletype = "";
            // The zlib and hash check is skipped for RenvoNo and DQGXRZ, leaving openfiletype
            // empty.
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
            // Because it runs after the decode, this check replaces any import-failure message
            // with the re-export one.
            if (context.QDVersion == "1.0.0" && openfiletype == "oznl")
                ErrorMsg = "清标导出文件为新格式文件，请重新导出！";

            return ErrorMsg;
        }

        public override void ConvertXML2PDF(Object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            if (AreaName == "DQNXPB")
            {
                // The reflective call keeps the DQNXPB area name and passes "C" first and a fixed
                // label last. Other areas in this group would rename DQNXPB to DQHNNew.
                MethodInfo mi = tp.GetMethod("ConvertQDXML2PDFQ3", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                if (mi != null)
                    mi.Invoke(obj, new object[] { "C", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "签章页(清单所在界面)" });
                else
                    base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
            }
            else
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
        }
    }
}
