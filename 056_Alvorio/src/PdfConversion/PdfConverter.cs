/*
 * Converts a source XML file to PDF by one of two routes, chosen by whether context.QDHandAreaPath
 * is set. With a path, a ZtbQingBiaoProxy does the conversion, and any ErrorInfo it reports is
 * logged and thrown. Without one, ConvertTELLANO is called by reflection on the caller-supplied
 * object and type. The class also declares the native StringSet import.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Alvorio.ZTB.QingBiao.Common;
using static Alvorio.ZTB.QingBiao.AlvoRioQD;
using SchemaCheck;

namespace PdfConversion
{
    [AreaIdent("461", "", "", "", "", "")]
    internal class PdfConverter : PluginBase
    {
        public override void ConvertXML2PDF(object info, Type type, string Sourcexmlpath, string cafilepath, string certpath, string certpassword, string pickuppath, string xsdpath, string edition, string[] ps = null)
        {
            if (!string.IsNullOrEmpty(context.QDHandAreaPath))
            {
                ZtbQingBiaoProxy proxy = new ZtbQingBiaoProxy();
                QingBiaoInfo result;
                if (edition == "研讨版")
                {
                    // ps contributes at most its first element, and a null ps passes null; the
                    // edition string is also forwarded.
                    result = proxy.ConvertTELLANO(context.QDHandAreaPath, Sourcexmlpath, cafilepath, certpath, certpassword, XsdCheckType.研讨版, xsdpath, edition, "", ps == null ? null : ps[0], "", 12000);
                }
                else
                {
                    // This branch passes pickuppath and context.XSDCheckArea where the other
                    // branch passes the edition constant and ps, so ps is ignored here.
                    result = proxy.ConvertTELLANO(context.QDHandAreaPath, Sourcexmlpath, cafilepath, certpath, certpassword, pickuppath, xsdpath, context.XSDCheckArea, "", "", "", 12000);
                }
                // The proxy reports failure through a non-empty ErrorInfo rather than an
                // exception, so it is logged and then rethrown for the caller.
                if (!string.IsNullOrEmpty(result.ErrorInfo))
                {
                    Golobal.Log.Error(result.ErrorInfo);
                    throw new Exception(result.ErrorInfo);
                }
            }
            else
            {
                // The eight-string overload is tried first; the empty first argument takes the
                // place that the proxy route fills with QDHandAreaPath.
                MethodInfo m = type.GetMethod("ConvertTELLANO", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                if (m != null)
                {
                    m.Invoke(info, new object[] { "", Sourcexmlpath, cafilepath, certpath, certpassword, pickuppath, xsdpath, edition });
                }
                else
                {
                    // This is a name-only lookup that passes five arguments; if more than one
                    // ConvertTELLANO exists, Type.GetMethod(string) throws
                    // AmbiguousMatchException.
                    m = type.GetMethod("ConvertTELLANO");
                    m.Invoke(info, new object[] { "", Sourcexmlpath, cafilepath, certpath, certpassword });
                }
            }
        }

        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string s);
    }
}
