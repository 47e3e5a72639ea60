/*
 * Chooses the PDF conversion path for area code 270 from the area name. For 地区A it tries a
 * nine-string ConvertXMLExcels2PDF on the loaded type, passing "jdk" as the last argument, and
 * falls back to the base conversion. 地区B goes to the base conversion under the name 地区C, and any
 * other area goes to the base unchanged.
 */
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Reflection;

namespace Alvorio.ZTB.QingBiao.DQImplementation._270
{
    /// <summary>
    /// 安徽 公路
    /// </summary>
    [AreaIdent("270", "", "", "2", "", "")]
    class AnHuiGL270Imp : QDCommon
    {
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            if (AreaName == "地区A")
            {
                // If no nine-string overload exists, m is null and control reaches the base call
                // below.
                MethodInfo m = tp.GetMethod("ConvertXMLExcels2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                if (m != null)
                {
                    m.Invoke(obj, new object[] { "1", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "jdk" });
                    return;
                }
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
                return;
            }
            if (AreaName == "地区B")
            {
                // Only the area name is replaced; the base sees 地区C, while every other argument
                // passes through as received.
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, "地区C");
                return;
            }
            base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
        }
    }
}
