/*
 * For area code 92, checks that an imported package is not empty and that its bidder name is
 * accepted. One streaming read flags a tbgs element and captures the qymc attribute of HBXX. The
 * name is passed through the native StringSet, and the returned text must contain one of nine
 * accepted names. An empty return means the import may proceed.
 */
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._92
{
    /// <summary>
    /// 蚌埠
    /// </summary>
    [AreaIdent("92", "", "", "1", "", "")]
    class AnHuiFJ92Imp : QDCommon
    {
        #region 导入验证时，判断“企业名称”是否正确
        /// <summary>
        /// The native result is read with PtrToStringAnsi, so it must be a null-terminated ANSI
        /// string.
        /// </summary>
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);

        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string res = "";
            string qymc = "";
            bool hbNode = false;
            // QDType is cast to EconType for path resolution before the try, so a conversion error
            // is not caught below.
            XMLPath = ComFunction.GetEconTBFile((TBContext.EconType)Convert.ToInt32(this.context.QDType), XMLPath);
            try
            {
                XmlReader DocInfo = XmlReader.Create(XMLPath);
                // All elements are visited; for HBXX, a later element's qymc replaces an earlier
                // one.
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
                // An empty package returns here, before any name comparison.
                if (!string.IsNullOrEmpty(res))
                {
                    return res;
                }

                // Only packages with an HBXX element are name-checked.
                if (hbNode)
                {
                    string cStr = Marshal.PtrToStringAnsi(StringSet(qymc));
                    bool isOK = false;

                    // Because matching uses Contains, a broad entry such as "蚌埠市" also accepts any
                    // longer name that includes it, so "蚌埠市中级人民法院" is already covered by that
                    // entry.
                    string[] trueNameArr = new string[] { "蚌埠市", "怀远县", "固镇县", "五河县", "蚌埠市中级人民法院", "示例单位01", "示例单位02", "示例单位03", "示例单位04" };
                  
                    foreach (string bt in trueNameArr)
                    {
                        if (cStr.Contains(bt))
                            isOK = true;
                    }
                    if (!isOK)
                    {
                        // The user gets the mismatch message, and cStr goes only to the log.
                        res = "请检查报价单位。该项目的报价单位与您配置的加密锁上的报价单位不一致。";
                        Golobal.Log.Error("报价单位不一致，请联系技术支持。" + cStr);

                    }

                }
            }
            catch
            {
                // Any failure while reading or calling the native function returns this prompt
                // rather than throwing.
                return "请选择正确的清单数据包！";
            }

            return res;
        }
        #endregion

    }
}
