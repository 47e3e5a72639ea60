/*
 * Checks the format of an imported package for area code 273. Outside 地区A and 地区B, the file is
 * classed as zlib or xml, and a zlib file that CheckHashQD cannot turn into XML text is rejected.
 * When QDVersion is "1.0", a plain xml file is rejected as not matching that version.
 */
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._273
{
    /// <summary>
    /// 安徽 水利
    /// </summary>
    [AreaIdent("273", "", "", "3", "", "")]
    class AnHuiSL273Imp : QDCommon
    {
        #region 导入文件前验证数据包格式是否正确
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            string res = "";
            string fileType = "";
            // For 地区A and 地区B, fileType stays empty, so neither check fires and the result is
            // always empty.
            if (AlvoRioQD.GetProjectInfor().AreaName != "地区A" && AlvoRioQD.GetProjectInfor().AreaName != "地区B")
            {
                if (ComFunction.IsZlibFile(XMLPath))
                {
                    fileType = "zlib";
                    CheckHashQD checkHashQD = new CheckHashQD();
                    // An empty or null result from GetXmlFromFile counts as a parse failure.
                    if (string.IsNullOrEmpty(checkHashQD.GetXmlFromFile(XMLPath, 2)))
                    {
                        res = "数据包解析失败！";
                    }
                }
                else
                {
                    fileType = "xml";
                }
            }
            // This assignment would overwrite an earlier message, but it only fires for xml files,
            // which never reach the zlib parse check.
            if (context.QDVersion == "1.0" && fileType == "xml")
            {
                res = "清单数据包格式与版本不符！";
            }
            return res;
        }
        #endregion
    }
}
