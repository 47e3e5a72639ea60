/*
 * Routes PDF conversion for area "221". QDImportCheck is not overridden, so imports use the
 * QDCommon check. DQGXRZ and DQHNNew call a nine-string ConvertQDXML2PDFQ3 through reflection,
 * with "C" first and a fixed label last. DQNXPB goes to the base under the DQHNNew name, and all
 * other areas go to the base unchanged, as does the reflective branch when the method is missing.
 */
using System;
using System.Windows.Forms;
using Alvorio.ZTB.QingBiao.Common;
using System.Reflection;

namespace Alvorio.ZTB.QingBiao.DQImplementation._221
{
    [AreaIdent("221", "", "", "2", "", "")]
    internal class AnHuiGL221Imp : QDCommon
    {
        public override void ConvertXML2PDF(Object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            if (AreaName == "DQGXRZ" || AreaName == "DQHNNew")
            {
                MethodInfo mi = tp.GetMethod("ConvertQDXML2PDFQ3", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                if (mi != null)
                    mi.Invoke(obj, new object[] { "C", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "签章页(清单所在界面)" });
                else
                    base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
            }
            else if (AreaName == "DQNXPB")
            {
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, "DQHNNew");
            }
            else
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
        }
    }
}
