/*
 * Validates a bid list XML file against XSD schemas, reads a file's version, and lists configured
 * XSD check codes. ChecXSD picks the first existing file among the 招标, 投标 and 控制价 lists, runs the
 * general check, then each area code from GlobalQingBiao.gPro.CheckXsdCode, then an external
 * checker for some cities, and succeeds as soon as one passes. It answers with a dictionary whose
 * "Flag" is "true" or "false" and whose "Message" explains a failure. GlobalQingBiao.gPro must be
 * set before calling.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Alvorio.ZTBIntelligentEvaluation.ZTBEnum;
using Alvorio.XSDHelper;
using System.Linq;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.XSDHelper.Bizlogic;

namespace Alvorio.QB.QingBiaoHelper
{
    public  class XSDHelper
    {
        /// <summary>
        /// Filled once per instance from DQCheckItemHelper.GetXsdCode(); only GetXSDCodeLst reads
        /// it, so the static ChecXSD needs no instance.
        /// </summary>
        List<QingBiao_Set_XsdCheck> XSDCodes = TorveRex.Bizlogic.Helper.DQCheckItemHelper.GetXsdCode();
        #region 检查XSD方法
        /// <summary>
        /// 检查XML是否符合XSD规范
        /// </summary>
        public static Dictionary<string, string> ChecXSD(
            string projectType, string areaCode, string zbQDFile,
            string tbQDFile,
            string kzjQDFile,
            string xsdCheckPath, bool isZLGl = false)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            // tbtype and lastXmlFile are set by the first matching branch and reused by the area
            // check, the city check and the failure messages.
            string tbtype = "";
            string lastXmlFile = "";
            try
            {
                result.Add("Message", "");
                result.Add("Flag", "true");
                string checkResult = "";
                // Branches are checked in order, so when several files exist only the 招标 list is
                // validated; each kind uses its own procedure: 清标, 评标 with isZLGl, or 最高限价文件.
                if (!string.IsNullOrEmpty(zbQDFile) && File.Exists(zbQDFile))
                {
                    //标书是招标清单文件
                    lastXmlFile = zbQDFile;
                    tbtype = "招标清单";
                    checkResult = new Alvorio.XSDHelper.XSDCommonHelper(zbQDFile, areaCode,
                            GlobalQingBiao.gPro.CityCode, projectType, QingBiaoBridge.BridgeProcForMF.清标, xsdCheckPath,false).CheckXSDIsOk();
                }
                else if (!string.IsNullOrEmpty(tbQDFile) && File.Exists(tbQDFile))
                {
                    //标书是投标清单文件
                    lastXmlFile = tbQDFile;
                    tbtype = "投标清单";
                    checkResult = new Alvorio.XSDHelper.XSDCommonHelper(tbQDFile, areaCode, GlobalQingBiao.gPro.CityCode,
                            projectType, QingBiaoBridge.BridgeProcForMF.评标, xsdCheckPath, isZLGl).CheckXSDIsOk();
                }
                else if (!string.IsNullOrEmpty(kzjQDFile) && File.Exists(kzjQDFile))
                {
                    //标书是控制价清单文件
                    lastXmlFile = kzjQDFile;
                    tbtype = "控制价清单";
                    checkResult = new Alvorio.XSDHelper.XSDCommonHelper(kzjQDFile, areaCode, GlobalQingBiao.gPro.CityCode,
                            projectType, QingBiaoBridge.BridgeProcForMF.最高限价文件, xsdCheckPath, false).CheckXSDIsOk();
                }

                // An empty result means the file passed; it is also empty when no path names an
                // existing file, so that case returns Flag "true".
                if (string.IsNullOrEmpty(checkResult))
                {
                    result["Flag"] = "true";
                    return result;
                }

                //检验地区单独的XSD
                string DQSXSDCode = "";
                // Example: CheckXsdCode "A,,B" gives A, an empty entry and B; the empty one is
                // skipped and A then B are tried, returning at the first that passes.
                List<string> DQSCheckList = String.IsNullOrEmpty(GlobalQingBiao.gPro.CheckXsdCode)
                    ? new List<string>()
                    : GlobalQingBiao.gPro.CheckXsdCode.Split(',').ToList();
                if (DQSCheckList.Count > 0)
                {
                    foreach (var dqsCode in DQSCheckList)
                    {
                        DQSXSDCode = dqsCode;
                        if (!string.IsNullOrEmpty(DQSXSDCode))
                        {
                            if (!string.IsNullOrEmpty(zbQDFile) && File.Exists(zbQDFile))
                            {
                                //标书是招标清单文件
                                tbtype = "招标清单";
                                checkResult =
                                   XSDCheckHelper.XsdCheck("", zbQDFile, "", "", "", "", areaCode,
                                        DQSXSDCode, projectType, QingBiaoBridge.BridgeProcForMF.清标);
                            }
                            else if (!string.IsNullOrEmpty(tbQDFile) && File.Exists(tbQDFile))
                            {
                                tbtype = "投标清单";
                                // When the general checker reports REQUIRED_ARCHIVE, that marker
                                // replaces the configured code for this iteration only, because
                                // DQSXSDCode is reassigned from the list on every pass.
                                if (new Alvorio.XSDHelper.XSDCommonHelper(tbQDFile, areaCode,
                                        GlobalQingBiao.gPro.CityCode, projectType, QingBiaoBridge.BridgeProcForMF.评标,
                                        xsdCheckPath, isZLGl).RequireQDXSDCode() == "REQUIRED_ARCHIVE")
                                {
                                    DQSXSDCode = "REQUIRED_ARCHIVE";
                                }

                             //标书是投标清单文件
                             checkResult =
                                   XSDCheckHelper.XsdCheck("", "", "", tbQDFile, "", "", areaCode,
                                        DQSXSDCode, projectType, QingBiaoBridge.BridgeProcForMF.清标);
                            }
                            else if (!string.IsNullOrEmpty(kzjQDFile) && File.Exists(kzjQDFile))
                            {
                                tbtype = "控制价清单";

                                //标书是控制价清单文件
                                checkResult =
                                   XSDCheckHelper.XsdCheck("", "", "", "", "", kzjQDFile, areaCode,
                                        DQSXSDCode, projectType, QingBiaoBridge.BridgeProcForMF.清标);
                            }

                            if (string.IsNullOrWhiteSpace(checkResult))
                            {
                                result["Flag"] = "true";
                                return result;
                            }
                        }
                    }
                }
                // Only city codes beginning 23, 43 or 45 get this further check of lastXmlFile
                // with an external checker; a null CityCode throws here and ends in the catch with
                // Flag "false".
                if (GlobalQingBiao.gPro.CityCode.StartsWith("23") || GlobalQingBiao.gPro.CityCode.StartsWith("43") ||
                    GlobalQingBiao.gPro.CityCode.StartsWith("45"))
                {
                    AlvorioXSDCheck.Extern.FileXSDCheckEx xsdHelper = new AlvorioXSDCheck.Extern.FileXSDCheckEx();
                    xsdHelper.Reset();
                    xsdHelper.SetXmFileName("AlvorioXSDCheck");
                    xsdHelper.SetDwgcInfo("A00200102", "GC005");
                    bool bShiBaiXsdCheckOk = xsdHelper.XSDCheckQD(lastXmlFile, areaCode + "/清标/413_清标_XSD101--BS299");
                    if (bShiBaiXsdCheckOk)
                    {
                        result["Flag"] = "true";
                        return result;
                    }
                }
                // Reached only after every check above has failed; the message names the file kind
                // held in tbtype.
                result["Message"] = tbtype + "不符合XSD要求，请使用最新的XSD对文件进行检验。";
                result["Flag"] = "false";
            }
            catch (Exception ex)
            {
                // Any exception, including one from the external checkers, gives Flag "false";
                // tbtype is still "" if it happened before a file was chosen.
                result["Message"] = "校验" + tbtype + "XSD文件异常：" + ex.Message + Environment.NewLine + ex.StackTrace;
                result["Flag"] = "false";
            }
            return result;
        }

        public string GetZTBFileVersion(string xmlPath)
        {
            string version = "";
            try
            {
                // The whole file is read and closed before parsing, and XmlResolver null stops
                // external resources from being fetched during the load.
                byte[] bytes = File.ReadAllBytes(xmlPath);
                MemoryStream buffer = new MemoryStream(bytes);
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(buffer);
                XmlNode fileInfoNode = doc.SelectSingleNode("/Root/FileInfo");
                if (fileInfoNode != null)
                {
                    // Attributes are tried in order Version, version, ZBFileVersion, each only
                    // when the previous is missing or empty; e.g. Version="" and version="2.0"
                    // gives "2.0". A missing /Root/FileInfo node or any read or parse error gives
                    // "".
                    version = fileInfoNode.Attributes["Version"] != null ? fileInfoNode.Attributes["Version"].Value : "";
                    if (string.IsNullOrEmpty(version))
                    {
                        version = fileInfoNode.Attributes["version"] != null ? fileInfoNode.Attributes["version"].Value : "";
                        if (string.IsNullOrEmpty(version))
                        {
                            return fileInfoNode.Attributes["ZBFileVersion"] != null ? fileInfoNode.Attributes["ZBFileVersion"].Value : "";
                        }
                        return version;
                    }
                    return version;
                }
                return version;
            }
            catch (Exception)
            {
                return "";
            }
        }

        #endregion


        #region 获取XSD代码列表方法
        /// <summary>
        /// Values are set explicitly and skip 7 to 10, so the numbers, not the order of members,
        /// carry the meaning.
        /// </summary>
        public enum 文件类型
        {
            招标文件 = 1,
            投标文件 = 2,
            最高限价文件 = 3,
            技术标文件 = 4,
            资格预审文件 = 5,
            资格预审申请文件 = 6,
            招标文件信封 = 11,
            答疑文件信封 = 12,
            最高限价信封 = 13,
            投标文件信封 = 14,
            招标清单文件 = 15,
            投标清单文件 = 16,
            最高限价清单文件 = 17,
            清单单价分析文件 = 18,
            定额单价分析文件 = 19,
            资格申请文件信封 = 20,
            招标文件含清单 = 21,
            最高限价文件含清单 = 22,
            答疑文件含清单 = 23,
        }

        /// <summary>
        /// 根据接口类型和地区代码获取相应的XSD代码
        /// </summary>
        public List<QingBiao_Set_XsdCheck> GetXSDCodeLst(string InterfaceType, string xiaQuCode,string projectType=null)
        {
            // Without projectType the filter is area plus interface, with InterfaceType prefixed
            // by "ZTB_" (e.g. "TB" matches "ZTB_TB"); with projectType, InterfaceType is ignored
            // and area plus project type decide.
            if (string.IsNullOrEmpty(projectType))
            {
                return XSDCodes.Where(o => o.AreaCode == xiaQuCode && o.Interface == "ZTB_" + InterfaceType).ToList();
            }
            return XSDCodes.Where(o => o.AreaCode == xiaQuCode && o.projectType == projectType).ToList();
        }
        #endregion
    }
}
