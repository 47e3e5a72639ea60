/*
 * For area code 77, checks that an imported package is not empty and that its bidder name matches
 * a fixed list. A single streaming read notes any tbgs element and takes the qymc attribute of
 * HBXX. That name goes through the native StringSet, and the returned text must contain one of
 * four accepted names. Returning an empty string means the package passes.
 */
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._77
{
    /// <summary>
    /// 通用
    /// </summary>
    [AreaIdent("77", "", "", "1", "", "")]
    class AnHuiFJ77Imp : QDCommon
    {
        #region 导入验证时，判断“企业名称”是否正确
        /// <summary>
        /// The result is marshalled as a null-terminated ANSI string, so the native function must
        /// return that form.
        /// </summary>
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);

        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string res = "";
            string qymc = "";
            bool hbNode = false;
            // This runs before the try, so a non-numeric QDType throws FormatException to the
            // caller instead of returning a message.
            XMLPath = ComFunction.GetEconTBFile((TBContext.EconType)Convert.ToInt32(this.context.QDType), XMLPath);
            try
            {
                XmlReader DocInfo = XmlReader.Create(XMLPath);
                // The reader runs to the end of the document, so the last HBXX element decides
                // qymc.
                while (DocInfo.Read())
                {
                    if (DocInfo.NodeType == XmlNodeType.Element)
                    {
                        if (DocInfo.Name == "tbgs")
                        {
                            res = "空数据包！";
                        }
                        else if (DocInfo.Name == "HBXX")
                        {
                            hbNode = true;
                            if (DocInfo["qymc"] != null)
                                qymc = DocInfo["qymc"].ToString();
                        }
                    }
                }
                DocInfo.Close();
                // A tbgs element ends the check here with the empty-package message.
                if (!string.IsNullOrEmpty(res))
                {
                    return res;
                }
                
                // A package without HBXX skips the name check and passes.
                if (hbNode)
                {
                    string cStr = Marshal.PtrToStringAnsi(StringSet(qymc));
                    bool isOK = false;

                    string[] trueNameArr = new string[] { "示例单位05", "示例单位06", "示例单位07", "示例单位08" };
                  
                    // The test is a substring search; for example, a cStr of "示例单位06 extra"
                    // matches "示例单位06".
                    foreach (string bt in trueNameArr)
                    {
                        if (cStr.Contains(bt))
                            isOK = true;
                    }
                    if (!isOK)
                    {
                        // The returned message is shown to the user, and the log entry appends
                        // cStr for diagnosis.
                        res = "请检查报价单位。该项目的报价单位与您配置的加密锁上的报价单位不一致。";
                        Golobal.Log.Error("报价单位不一致，请联系技术支持。" + cStr);

                    }

                }
            }
            catch
            {
                // Parse errors and native-call failures in the try all produce this prompt.
                return "请选择正确的清单数据包！";
            }
            return res;
        }
        #endregion
    }
}
