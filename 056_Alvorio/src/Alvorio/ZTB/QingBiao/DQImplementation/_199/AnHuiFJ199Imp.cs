/*
 * Validates an XML file before import and leaves PDF conversion to QDCommon. QDImportCheck reads
 * the whole file first and returns a region message if any AreaIdent element exists. Only when a
 * bc_002 element is present does it compare the native StringSet result for the bc_001
 * BiaoDuanType value against the comma-joined 编码 codes under the project's area node in the
 * embedded resource.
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

namespace Alvorio.ZTB.QingBiao.DQImplementation._199
{
    [AreaIdent("199", "", "", "1", "", "")]
    class AnHuiFJ199Imp : QDCommon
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
                                returnStr = "请检查工程所属地区为：安徽省住房和城乡建设厅";
                                break;
                            case "bc_001":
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
                    // StringSet is called only on this path, after the reader has been closed, and
                    // Content may still be empty.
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
                    if (areaNames.EndsWith(",")) areaNames = areaNames.TrimEnd(',');
                    foreach (string s in areaNames.Split(','))
                    {
                        // Every code is tested even after a match, and a single substring match is
                        // enough to set isHas.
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
                // Covers XML parse errors, a missing resource node or 编码 attribute, and failures
                // in the native call or in using its result.
                return "清单文件错误";
            }
            return returnStr;
        }
    }
}
