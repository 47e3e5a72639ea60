/*
 * Handles area code 269 by sending PDF output to whichever converter the loaded type provides, and
 * by checking an imported package's version before use. ConvertXML2PDF prefers a
 * ConvertXMLExcels2PDF that takes ten strings and otherwise falls back to ConvertXML2PDF.
 * QDImportCheck compares the Ver attribute of the first TBGS element with context.QDVersion, and
 * an empty return means the import may go ahead.
 */
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Reflection;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._269
{
    /// <summary>
    /// 河南
    /// </summary>
    [AreaIdent("269", "", "", "", "", "")]
    class HeNanFJ21Imp : QDCommon
    {
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // Only an overload with exactly ten string parameters matches; any other signature
            // leaves m null and takes the fallback branch.
            MethodInfo m = tp.GetMethod("ConvertXMLExcels2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
            if (m != null)
            {
                // The first argument is the literal "1", the ninth comes from ExtFile[0], and the
                // tenth is an empty string.
                m.Invoke(obj, new object[] { "1", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, ExtFile[0], "" });
            }
            else
            {
                // The fallback is looked up by name alone and receives only the path arguments, so
                // XMType, BiaoDuanType, AreaName and ExtFile are dropped.
                MethodInfo m1 = tp.GetMethod("ConvertXML2PDF");
                m1.Invoke(obj, new object[] { "1", XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
            }
        }

        #region 导入文件前验证文件版本是否正确
        /// <summary>
        /// 导入文件前验证文件版本是否正确
        /// </summary>
        /// <param name="XMLPath">清单文件路径</param>
        /// <returns></returns>
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            XMLPath = ComFunction.GetEconTBFile(XMLPath);
            string Ver = "";
            try
            {
                XmlDocument doc = new XmlDocument();

                XmlReader DocInfo = XmlReader.Create(XMLPath);
                // Reading stops at the first TBGS element; if there is none, Ver stays empty and
                // fails the comparison unless QDVersion is also empty.
                while (DocInfo.Read())
                {
                    if (DocInfo.NodeType == XmlNodeType.Element && DocInfo.Name == "TBGS")
                    {
                        Ver = DocInfo.GetAttribute("Ver");//xml版本号
                        break;
                    }
                }
                DocInfo.Close();
                // The comparison is an exact string match, so Ver "1.0" is rejected when QDVersion
                // is "1.00".
                if (Ver != context.QDVersion)
                {
                    return "清单文件版本错误";
                }
            }
            catch
            {
                // A missing file, malformed XML or any other exception in the try is reported as a
                // prompt to choose a package instead of being rethrown.
                return "请选择清单数据包！";
            }
            return "";
        }
        #endregion
    }
}
