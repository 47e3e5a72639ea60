/*
 * Validates an XML file before import and always routes PDF conversion to area _199. QDImportCheck
 * reads the file once and rejects it if any AreaIdent element appears. When a bc_002 element is
 * present, it passes the last bc_001 BiaoDuanType value to the native StringSet and accepts the
 * file only if the returned string contains one of the codes listed under the current project's
 * area in the embedded resource. An empty string means the file was accepted, and any exception
 * inside the try yields a generic file-error message.
 */
using Alvorio.ZTB.QingBiao.Common;
using Alvorio.ZTB.QingBiao.Message;
using Alvorio.ZTB.QingBiao.Properties;
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._173
{
    [AreaIdent("173", "", "", "1", "", "")]
    class AnHuiFJ173Imp : QDCommon
    {
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string returnStr = "";
            string Content = "";
            bool checkHas = false;
            // This runs outside the try, so errors from the QDType conversion or the path lookup
            // reach the caller directly.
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
                            case "AreaIdent":
                                returnStr = "请检查工程所属地区为：安徽省";
                                break;
                            case "bc_001":
                                // Without the attribute, the loop moves on to the next node and
                                // Content keeps any previous value.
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
                    // Content is still empty here if no bc_001 element carried BiaoDuanType.
                    string returnValue = Marshal.PtrToStringAnsi(StringSet(Content));
                    bool isHas = false;
                    XmlDocument xd = new XmlDocument();
                    xd.LoadXml(Resources.开放接口授权码);
                    XmlNode xn = xd.SelectSingleNode("/Root/" + AlvoRioQD.GetProjectInfor().AreaName + "/子元素");
                    string areaNames = "";
                    foreach (XmlNode xn1 in xn.ChildNodes)
                    {
                        areaNames += xn1.Attributes["编码"].Value + ",";
                    }
                    // TrimEnd removes the trailing separator so that Split does not produce an
                    // empty final entry.
                    if (areaNames.EndsWith(",")) areaNames = areaNames.TrimEnd(',');
                    foreach (string s in areaNames.Split(','))
                    {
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
            // AreaName is ignored here: every call converts as _199, and ExtFile is never
            // forwarded.
            base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, "_199", null);
        }
    }
}
