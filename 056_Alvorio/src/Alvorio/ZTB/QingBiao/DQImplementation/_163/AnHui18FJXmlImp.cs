/*
 * Validates an XML file before import and routes PDF conversion by area. QDImportCheck resolves
 * the path, then reads the XML once to collect flags. It rejects the file if it contains an
 * AreaIdent element. When a bc_002 element is present, it passes the bc_001 BiaoDuanType value to
 * the native StringSet, and the result must contain a code listed under the current project's area
 * in an embedded resource. An empty return means the file passed. ConvertXML2PDF routes conversion
 * exactly as the _147 implementation does.
 */
using Alvorio.ZTB.QingBiao.Common;
using Alvorio.ZTB.QingBiao.Message;
using Alvorio.ZTB.QingBiao.Properties;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._163
{
    [AreaIdent("163", "", "", "1", "", "")]
    class AnHui18FJXmlImp : QDCommon
    {
        /// <summary>
        /// Native export from StringCal.Dll. The pointer it returns is read below as an ANSI
        /// string.
        /// </summary>
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string returnStr = "";
            string Content = "";
            bool checkHas = false;
            // This runs before the try, so a failure in Convert.ToInt32 or GetEconTBFile reaches
            // the caller instead of becoming the generic file-error message.
            XMLPath = ComFunction.GetEconTBFile((TBContext.EconType)Convert.ToInt32(context.QDType), XMLPath);
            try
            {
                XmlReader reader = XmlReader.Create(XMLPath);
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // An AreaIdent element anywhere in the file causes rejection. The
                            // message is returned only after the whole file has been read.
                            case "AreaIdent":
                                returnStr = "请检查工程所属地区为：安徽省18新文件";
                                break;
                            case "bc_001":
                                // When the attribute is absent, continue moves on to the next Read
                                // and Content keeps its earlier value, so the last bc_001 that
                                // carries BiaoDuanType wins.
                                if (reader["BiaoDuanType"] == null) continue;
                                Content = reader["BiaoDuanType"].ToString();
                                break;
                            case "bc_002":
                                checkHas = true;
                                break;
                        }
                    }
                }
                reader.Close();
                if (!string.IsNullOrEmpty(returnStr)) return returnStr;

                if (checkHas)
                {
                    string returnValue = Marshal.PtrToStringAnsi(StringSet(Content));
                    bool isHas = false;
                    XmlDocument xd = new XmlDocument();
                    xd.LoadXml(Resources.开放接口授权码);
                    // The node path depends on the current project's AreaName. If the path or a 编码
                    // attribute is missing, the exception that follows is caught and reported as a
                    // file error.
                    XmlNode xn = xd.SelectSingleNode("/Root/" + AlvoRioQD.GetProjectInfor().AreaName + "/子元素");
                    string areaNames = "";
                    foreach (XmlNode xn1 in xn.ChildNodes)
                    {
                        areaNames += xn1.Attributes["编码"].Value + ",";
                    }
                    if (areaNames.EndsWith(",")) areaNames = areaNames.TrimEnd(',');
                    foreach (string s in areaNames.Split(','))
                    {
                        // This is a substring match. For example, codes A1 and B2 are joined as
                        // "A1,B2" and split back into two, and the check passes if either one
                        // occurs anywhere in returnValue.
                        if (returnValue.Contains(s)) { isHas = true; }
                    }

                    if (!isHas)
                    {
                        returnStr = "系统检测到您导入的清单文件不是由该站点制作签章的,不允许导入";
                        Golobal.Log.Error("该清单文件使用的站点编码为：" + returnValue);
                    }
                }
            }
            catch
            {
                return "清单文件错误";
            }
            return returnStr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            if (AreaName == "_172" || AreaName == "_165" || AreaName == "_280")
            {
                MethodInfo method = tp.GetMethod("Convert2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                if (method != null)
                    method.Invoke(obj, new object[] { "", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "CaBianType_File" });
                else
                    base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, null);
            }
            else if (AreaName == "_163")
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
