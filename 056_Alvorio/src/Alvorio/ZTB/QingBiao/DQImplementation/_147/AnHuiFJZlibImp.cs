/*
 * Routes PDF conversion according to the AreaName it receives. Areas _172, _165 and _280 try a
 * nine-string Convert2PDF on the supplied object by reflection. _163 is converted as _147 through
 * the base class. Every other name goes to the base conversion unchanged. ExtFile is never passed
 * on.
 */
using Alvorio.ZTB.QingBiao.Common;
using Alvorio.ZTB.QingBiao.Message;
using Alvorio.ZTB.QingBiao.Properties;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Alvorio.ZTB.QingBiao.DQImplementation._147
{
    [AreaIdent("147", "", "", "1", "", "")]
    class AnHuiFJZlibImp : QDCommon
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            if (AreaName == "_172" || AreaName == "_165" || AreaName == "_280")
            {
                // GetMethod matches only a public Convert2PDF that takes exactly nine strings. The
                // call adds an empty string before the other arguments and CaBianType_File after
                // them. When no such method exists, the base conversion runs instead.
                MethodInfo method = tp.GetMethod("Convert2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                if (method != null)
                    method.Invoke(obj, new object[] { "", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "CaBianType_File" });
                else
                    base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, null);
            }
            else if(AreaName == "_163")
            {
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, "_147", null);
            }
            else
            {
                base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, null);
            }
        }
    }
}
