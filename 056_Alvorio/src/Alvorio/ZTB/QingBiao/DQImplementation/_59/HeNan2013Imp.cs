/*
 * Handles area code 59. ConvertXML2PDF looks for a ten-string ConvertXMLExcels2PDF on the loaded
 * type and, if it is missing, calls that type's ConvertXML2PDF with only the path arguments.
 * QDImportCheck reads the Ver attribute of the first TBGS element in the resolved package and
 * accepts it only when it equals context.QDVersion; an empty string means success.
 */
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Alvorio.ZTB.QingBiao.DQImplementation._59
{
    /// <summary>
    /// 06 河南 
    /// </summary>
    [AreaIdent("59", "", "", "", "", "")]
    class HeNan2013Imp : QDCommon
    {

        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // A null result here means no ten-string overload exists, which selects the fallback
            // branch.
            MethodInfo m = tp.GetMethod("ConvertXMLExcels2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
            if (m != null)
            {
                // The arguments are "1", then the paths and project fields, then ExtFile[0] and an
                // empty string, matching the ten-string signature in order.
                m.Invoke(obj, new object[] { "1", XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName, ExtFile[0], "" });//多了一个参数
            }
            else
            {
                // The lookup is by name only and passes five values, so XMType, BiaoDuanType,
                // AreaName and ExtFile are not used on this path.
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
        public override string QDImportCheck(string XMLPath, string ZBQDPath="")
        {
            // The reader opens the file returned by GetEconTBFile, not the path that was passed
            // in.
            XMLPath = ComFunction.GetEconTBFile(XMLPath);
            string Ver = "";
            try
            {
                XmlDocument doc = new XmlDocument();

                XmlReader DocInfo = XmlReader.Create(XMLPath);
                // The loop breaks at the first TBGS element; with no such element, Ver stays
                // empty.
                while (DocInfo.Read())
                {
                    if (DocInfo.NodeType == XmlNodeType.Element && DocInfo.Name == "TBGS")
                    {
                        Ver = DocInfo.GetAttribute("Ver");//xml版本号
                        break;
                    }
                }
                DocInfo.Close();
                // An exact string match is required; for example, "2013" passes only if QDVersion
                // is also "2013".
                if (Ver != context.QDVersion)
                {

                    return "清单文件版本错误";
                }
            }
            catch
            {
                // Any exception while opening or reading the file returns this prompt instead of
                // propagating.
                return "请选择清单数据包！";
            }
            return "";
        }
        #endregion


      
    }
}
