/*
 * For area code 40, rejects empty packages and checks that the bidder name in the package matches
 * one of the names accepted for the current area. It also routes PDF output through reflection.
 * QDImportCheck streams the XML once, noting any tbgs element and the qymc attribute of HBXX. That
 * name is passed through the native StringSet, and the returned text must contain one of the
 * area's accepted names. ConvertXML2PDF prefers a nine-string ConvertXMLExcels2PDF with a trailing
 * "jdk" argument and otherwise uses the base conversion.
 */
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._40
{
    /// <summary>
    /// 通用
    /// </summary>
    [AreaIdent("40", "", "", "1", "", "")]
    class AnHuiFJ40Imp : QDCommon
    {
        #region 导入验证时，判断“企业名称”是否正确
        /// <summary>
        /// The returned pointer is read with PtrToStringAnsi, so the native side must return a
        /// null-terminated ANSI string.
        /// </summary>
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);

        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string res = "";
            string qymc = "";
            bool hbNode = false;
            // QDType is converted to an integer and cast to EconType to resolve the path; this
            // line runs before the try, so a non-numeric QDType raises FormatException to the
            // caller.
            XMLPath = ComFunction.GetEconTBFile((TBContext.EconType)Convert.ToInt32(this.context.QDType), XMLPath);
            try
            {
                XmlReader DocInfo = XmlReader.Create(XMLPath);
                // The whole document is read even after a match, so a later HBXX element
                // overwrites the qymc taken from an earlier one.
                while (DocInfo.Read())
                {
                    if (DocInfo.NodeType == XmlNodeType.Element)
                    {
                        // Name matching is case-sensitive, so only a lowercase tbgs element marks
                        // the package as empty.
                        if (DocInfo.Name == "tbgs")
                        {
                            res = "空数据包！";
                        }
                        else if (DocInfo.Name == "HBXX")
                        {
                            hbNode = true;
                            // The indexer returns the attribute value, or null when the attribute
                            // is absent, in which case qymc stays empty.
                            if (DocInfo["qymc"] != null)
                                qymc = DocInfo["qymc"].ToString();
                        }
                    }
                }
                DocInfo.Close();
                // An empty-package message returns at once, and the name check is skipped.
                if (!string.IsNullOrEmpty(res))
                {
                    return res;
                }

                // Without an HBXX element there is no name check, and the result stays empty.
                if (hbNode)
                {
                    string cStr = Marshal.PtrToStringAnsi(StringSet(qymc));
                    bool isOK = false;
                    string[] trueNameArr = null;

                    // The accepted names depend on AreaName: 淮南市 and 宿州市 each get their own list.
                    if (AlvoRioQD.GetProjectInfor().AreaName == "淮南市")
                    {
                        trueNameArr = new string[] { "淮南市财政局", "田家庵区财政局", "毛集实验区财政局", "大通区财政局", "潘集区财政局", "谢家集区财政局" };
                    }
                    if (AlvoRioQD.GetProjectInfor().AreaName == "宿州市")
                    {
                        trueNameArr = new string[] { "宿州市财政局", "砀山县财政局", "泗县财政局", "泗县财政局", "萧县财政局", "埇桥区财政局", "灵璧县财政局" };
                    }

                    // The match is by substring, so isOK becomes true if any accepted name appears
                    // anywhere in cStr; for example, "淮南市财政局" inside a longer returned string.
                    foreach (string bt in trueNameArr)
                    {
                        if (cStr.Contains(bt))
                            isOK = true;
                    }
                    if (!isOK)
                    {
                        // The user sees the mismatch message, while the log records the actual
                        // string that was returned.
                        res = "请检查报价单位。该项目的报价单位与您配置的加密锁上的报价单位不一致。";
                        Golobal.Log.Error("报价单位不一致，请联系技术支持。" + cStr);

                    }

                }
            }
            catch
            {
                // Any exception in the try, including XML errors and failures of the native call,
                // returns this message.
                return "请选择正确的清单数据包！";
            }

            return res;
        }
        #endregion

        /// <summary>
        /// 生成进度款附件
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="tp"></param>
        /// <param name="XMLPath"></param>
        /// <param name="SMPDFFile"></param>
        /// <param name="CoverPDFFile"></param>
        /// <param name="OutPDF"></param>
        /// <param name="XMType"></param>
        /// <param name="BiaoDuanType"></param>
        /// <param name="AreaName"></param>
        /// <param name="ExtFile"></param>
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)

        {
            // Only an overload with exactly nine string parameters matches; otherwise the base
            // conversion runs.
            MethodInfo m = tp.GetMethod("ConvertXMLExcels2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
            if (m != null)
            {
                m.Invoke(obj, new object[] { "1", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, "jdk" });//多了一个参数
                return;
            }
            base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
        }
    }
}
