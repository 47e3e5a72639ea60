/*
 * Checks the software numbers of a project's unit-project entries against a per-area rule list
 * read from an XML config. ExternCheckQDExt first calls StartAreasCheckList to load the rules and
 * the SPCheckType, SPCP and SPCheckMode settings. It then asks CheckEnableArea whether the area is
 * in scope. If it is, AreasSpecialSCJGDM tests each entry. The result is an empty string on
 * success and a fixed error message otherwise. The three settings are static fields, so they are
 * shared by every instance and keep their last loaded values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DataBaseInterFace;
using System.Runtime.CompilerServices;
using System.IO;
using Alvorio.ImportDB;

namespace Alvorio.ImportDB
{
    public class CheckDataSoftNum
    {
        public QdHandle.QdFunctions funs;

        /// <summary>
        /// 每个地区根据自己的特点，编写自己的 AreasCheckList.xml
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartAreasCheckList(string folder_config, ClassLog log)
        {
            string fileName = EncryptHelper.GetFileName(folder_config, "AreasCheckList");

            log.WriteLog("info----------------------------------读取地区专属校验文件：" + fileName);
            MemoryStream ms = EncryptHelper.GetXmlStream(fileName);
            XmlDocument xmldoc = new XmlDocument();
            // With XmlResolver set to null, XmlDocument does not fetch any external resources,
            // such as DTDs or entities, that the file refers to.
            xmldoc.XmlResolver = null;
            xmldoc.Load(ms);

            // Either root element name is accepted. If neither exists, no rules or settings are
            // loaded, and any from an earlier call stay in place.
            XmlElement root = (XmlElement)xmldoc.SelectSingleNode("/AreasCheckList") ?? (XmlElement)xmldoc.SelectSingleNode("/IndustrialCompany");

            if (root != null)
            {
                // The rule list is rebuilt only when a root is found, so rules from an earlier
                // load are never mixed with the new ones.
                allSearchedRowList = new List<CheckRule>();
                //特殊的校验
                SPCheckType = root.GetAttribute("SPCheckType");
                SPCP = root.GetAttribute("SPCP");
                // Strict mode is on only for exactly "1". Any other value, or a missing attribute,
                // means the code match alone is enough.
                SPCheckMode = "1".Equals(root.GetAttribute("SPCheckMode"));

                var itemList = root.SelectNodes("Check/CheckList/Item");

                foreach (XmlNode item in itemList)
                {
                    if (item.NodeType == XmlNodeType.Element)
                    {
                        XmlElement ChildElement = item as XmlElement;
                        string Name = ChildElement.GetAttribute("Name");
                        string SCJGDM = ChildElement.GetAttribute("SCJGDM");
                        //代码不允许为空
                        if (!string.IsNullOrWhiteSpace(SCJGDM))
                        {
                            CheckRule rule = new CheckRule();
                            rule.SetName(Name);
                            rule.SetValue(SCJGDM);
                            allSearchedRowList.Add(rule);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 按地区专属校验文件，校验清单中单位工程的软件编号
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExternCheckQDExt(string area, string FileType, string ZBXmlPath, string TBXmlPath, string BDXmlPath, string ProjectType, string BiaoDuanType, string DQInfo, DataBaseInterFace.Model.XmData myXm,
            string folder_config, DataBaseInterFace.ClassLog log)
        {
            this.StartAreasCheckList(folder_config, log);

            if (CheckEnableArea(area))
            {
                // Missing project data counts as a failure rather than a pass.
                if (myXm == null || myXm.gGcList == null)
                {
                    return errStr; ;
                }

                // Only entries with Lb equal to 3 are checked. The first failure ends the loop,
                // and a project with no such entries passes.
                foreach (var item in myXm.gGcList.Where(p=>p.Lb==3))
                {
                    // The number is normalised by StringSet before it is compared with the codes.
                    string SoftNum = DataBaseInterFace.StringSetHelper.StringSet(item.SoftNum);
                    if (!AreasSpecialSCJGDM(item.SoftName, SoftNum))
                    {
                        return errStr; ;
                    }
                }

            }

            return noWrongStr;
        }

        /// <summary>
        /// 判断当前校验的地区是否启用专属校验
        /// </summary>
        private bool CheckEnableArea(string o)
        {
            bool result = false;
            // For "Area" and "AreaCode", the check runs only when SPCP is "1". Any other
            // SPCheckType is treated as an area name and must equal the caller's area exactly.
            switch (SPCheckType)
            {
                case "Area":
                    if ("1".Equals(SPCP))
                    {
                        result = true;
                    }
                    break;
                case "AreaCode":
                    if ("1".Equals(SPCP))
                    {
                        result = true;
                    }
                    break;
                default:
                    if (o.Equals(SPCheckType))
                    {
                        result = true;
                    }
                    break;
            }
            return result;
        }

        private bool AreasSpecialSCJGDM(string ProjectName, string SoftNum)
        {
            // When no rules were loaded, every number passes.
            if (allSearchedRowList == null || allSearchedRowList.Count == 0)
            {
                return true;
            }

            if (string.IsNullOrWhiteSpace(SoftNum))
            {
                return false;
            }

            foreach (var item in allSearchedRowList)
            {
                // This is an ordinal substring match. For example, SoftNum "AB12-07" matches a
                // rule value of "AB12". Rules are tried in file order, and the first one that
                // passes wins.
                if (SoftNum.IndexOf(item.GetValue(), StringComparison.Ordinal) >= 0)
                {
                    if (!SPCheckMode)
                    {
                        return true;
                    }
                    else
                    {
                        // In strict mode, a rule with a blank Name can never pass. The same
                        // applies when the project name is blank.
                        if (!string.IsNullOrWhiteSpace(item.GetName()) && !string.IsNullOrWhiteSpace(ProjectName))
                        {
                            if (ProjectName.IndexOf(item.GetName(), StringComparison.Ordinal) >= 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// An empty string is the success result.
        /// </summary>
        static string noWrongStr = "";
        static string SPCheckType;
        static string SPCP;
        static bool SPCheckMode = false;
        static string errStr = "当前建设项目清单未编报，无法在数字审图服务系统上传报告文本！请先在项目报建平台或设包工平台填报项目清单信息，然后重新导出环评审批报告文本进行上传。";
        private List<CheckRule> allSearchedRowList;

        /// <summary>
        /// 行搜索信息
        /// </summary>
        private class CheckRule
        {
            /// <summary>
            /// 名称字段中包含的字符串
            /// </summary>
            private string searchValue;

            /// <summary>
            /// 名称字段中包含的字符串
            /// </summary>
            public string GetName()
            {
                return searchValue;
            }

            public void SetName(string value)
            {
                searchValue = value;
            }

            /// <summary>
            /// 要校验的内容
            /// </summary>
            private string checkValue;

            /// <summary>
            /// 要校验的内容
            /// </summary>
            public string GetValue()
            {
                return checkValue;
            }

            public void SetValue(string value)
            {
                checkValue = value;
            }
        }
    }
}
