/*
 * For area code 63, checks that the bidder name in a package matches a fixed list, but only when
 * QDType is "1". Within that case, one streaming read records whether a tbgs element exists and
 * takes the qymc attribute of HBXX. The name is passed through the native StringSet, and the
 * returned text must contain one of nine accepted names. An empty return means the import may go
 * ahead.
 */
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._63
{
    /// <summary>
    /// 通用
    /// </summary>
    [AreaIdent("63", "", "", "1", "", "")]
    class AnHuiFJ63Imp : QDCommon
    {
        #region 导入验证时，判断“企业名称”是否正确
        /// <summary>
        /// The pointer returned by the native call is read as a null-terminated ANSI string.
        /// </summary>
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);

        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string res = "";
            string qymc = "";
            bool hbNode = false;
            // The path is resolved before the QDType test, so the integer conversion of QDType
            // runs for every type, and it does so outside any try.
            XMLPath = ComFunction.GetEconTBFile((TBContext.EconType)Convert.ToInt32(this.context.QDType), XMLPath);
            // Any QDType other than "1" skips all reading and returns an empty result.
            if (context.QDType == "1")
            {
                try
                {
                    XmlReader DocInfo = XmlReader.Create(XMLPath);
                    while (DocInfo.Read())
                    {
                        if (DocInfo.NodeType == XmlNodeType.Element)
                        {
                            // A lowercase tbgs element anywhere marks the package as empty,
                            // whatever else it contains.
                            if (DocInfo.Name == "tbgs")
                            {
                                res = "空数据包！";
                            }
                            else if (DocInfo.Name == "HBXX")
                            {
                                hbNode = true;
                                // qymc stays empty if HBXX lacks the attribute, and a later HBXX
                                // overwrites an earlier value.
                                if (DocInfo["qymc"] != null)
                                    qymc = DocInfo["qymc"].ToString();
                            }
                        }
                    }
                    DocInfo.Close();
                    // The empty-package message takes priority and skips the name check.
                    if (!string.IsNullOrEmpty(res))
                    {
                        return res;
                    }

                    if (hbNode)
                    {
                        string cStr = Marshal.PtrToStringAnsi(StringSet(qymc));
                        bool isOK = false;
                        string[] trueNameArr = new string[] { "示例单位09", "示例单位10", "示例单位11", "示例单位12", "示例单位13", "示例单位14", "示例单位15", "示例单位16", "示例单位17" };
                      
                        // One substring hit is enough; for example, a returned string containing
                        // "示例单位12" sets isOK even if it contains other text.
                        foreach (string bt in trueNameArr)
                        {
                            if (cStr.Contains(bt))
                                isOK = true;
                        }
                        if (!isOK)
                        {
                            // The message is returned to the caller, while the log keeps the
                            // returned string for comparison.
                            res = "请检查报价单位。该项目的报价单位与您配置的加密锁上的报价单位不一致。";
                            Golobal.Log.Error("报价单位不一致，请联系技术支持。" + cStr);

                        }

                    }
                }
                catch
                {
                    // Any exception inside the try, including from the native call, returns this
                    // prompt.
                    return "请选择正确的清单数据包！";
                }
            }
          
            return res;
        }
        #endregion
    }
}
