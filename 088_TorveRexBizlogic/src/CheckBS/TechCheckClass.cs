/*
 * Runs a technical-bid format check by calling a GetAnalyticalResults(string) method on a type
 * loaded by reflection. The TechCheckNewInterface flag selects one of two modes. In the old mode
 * an AnBiaoJson request is serialized and the interface returns a dictionary, and GetResult reads
 * per-site results from a SQLite-style database file. In the new mode the request also carries
 * prefixed unit-name and project-attribute lists, the call runs on a background task, and the
 * returned JSON is saved as InfoList.txt in the temp folder, where GetResult later reads it. Unit
 * names are gathered from XML result files in that same temp folder, so those files must exist
 * before a check runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.IO;
using System.Xml;
using TorveRex.Bizlogic;
using System.Windows.Forms;
using System.Reflection;
using AlvorioWinLib.Common;
using System.Threading.Tasks;
using Alvorio.QB.QingBiaoModel;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;

using QBCheckResult = TorveRex.Bizlogic.EntityPro.QBCheckResult;

namespace TorveRex.Bizlogic.CheckBS
{
    /// <summary>
    /// 技术标检查模块
    /// </summary>
    [CheckBS("TechCheck")]
    public class TechCheckClass : CheckBSBase
    {
        /// <summary>
        /// Dispatches on TechCheckNewInterface and returns true whenever it finishes, even when the
        /// interface call failed and produced an empty result.
        /// </summary>
        public override bool DoCheck(CheckParams checkParams)
        {
            if (checkParams.TechCheckNewInterface)
            {
                // On failure GetCheckResultNew returns an empty string, and that empty string is
                // still written to the file.
                var json = GetCheckResultNew(checkParams);
                // This file name must match the one GetResult reads in the new mode.
                StreamWriter sw = new StreamWriter(checkParams.TempPathAll + "InfoList.txt");
                sw.Write(json);
                sw.Close();
            }
            else
            {
                var configs = GetCheckListResult(checkParams);
            }
            
            // Records in shared project state that the technical check has run.
            GlobalQingBiao.gPro.IsTecCheck = true;
            return true;
        }

        /// <summary>
        /// 获取检查列表
        /// </summary>
        /// <param name="checkParams"></param>
        /// <returns></returns>
        public override Dictionary<string, string> GetCheckList(CheckParams checkParams)
        {
            if (checkParams.TechCheckNewInterface)
            {
                // In the new mode the format file itself is the QBCheckResult JSON, so the list
                // comes straight from its sites without calling the interface.
                var rs = JSONHelper.DeserializeObject<QBCheckResult>(File.ReadAllText(checkParams.anbiaoFormatPath, System.Text.Encoding.UTF8));
                var dicInfos = new Dictionary<string, string>();
                foreach (var item in rs.anbiaoformat.sites)
                {
                    // Each site name is both key and value; a duplicate site name makes Add throw.
                    dicInfos.Add(item.sitename,item.sitename);
                }
                return dicInfos;
            }

            ReflectionFunction bk = new ReflectionFunction();
            AnBiaoJson f;
            string filepath;
            f = new AnBiaoJson();
            // In the old mode the interface builds the list itself, via the CheckAnBiaoFormat
            // request.
            f.MethodName = "CheckAnBiaoFormat";
            f.XiaQuCode = checkParams.DQInfo;
            f.DQArea = checkParams.DQInfo;
            f.anbiaoFormatPath = checkParams.anbiaoFormatPath;
            // The unit-name list is sent only when the format file has a CheckDWMC key.
            // GetDWNameListInfo throws if the bid-view XML is missing, and here nothing catches
            // that.
            if (NeedCheckDanWeiName(checkParams.anbiaoFormatPath))
            {
                var dwnames = GetDWNameListInfo(checkParams);
                f.DanWeiNameLst = dwnames;
            }

            filepath = JSONHelper.JsonSerializer(f);
            // ProcessJsonByVersion is applied after serialization, so the interface receives the
            // adjusted text and not the raw serializer output.
            filepath = filepath.ProcessJsonByVersion();

            return bk.GetInvokeMethod_List("TorveRexBizLogic.dll", "TorveRex.Bizlogic.Interface.TBInterface", filepath);
        }

        /// <summary>
        /// 获取检查结果
        /// </summary>
        /// <param name="checkParams"></param>
        /// <returns></returns>
        public override Dictionary<string, int> GetResult(CheckParams checkParams)
        {
            Dictionary<string, int> dic = new Dictionary<string, int>();

            // Looks first for the database under the template save path and falls back to the temp
            // folder; when neither file exists the result is an empty dictionary.
            string dbpath = TBContext.TemplateSavaPath + "技术标格式审批.db";
            if (!File.Exists(dbpath))
            {
                dbpath = checkParams.TempPathAll + "anbiaoCheckResult.db";
            }
            if (!File.Exists(dbpath))
            {
                return dic;
            }

            // The connection is opened with the password helper, all rows of ItemNode_Table are
            // read into a view, and the connection is closed before the rows are used.
            var projectInfo = dbpath.CreateDbWithPassword();
            var rv = projectInfo.ExecuteDataView("Select * from ItemNode_Table", null);

            projectInfo.CloseConn();

            if (checkParams.TechCheckNewInterface)
            {
                // Reads the file DoCheck wrote, so this path needs DoCheck to have run first with
                // TechCheckNewInterface set. After a failed check the file is empty, the
                // deserialized object is null and no sites are added.
                var json = File.ReadAllText(checkParams.TempPathAll + "InfoList.txt", System.Text.Encoding.UTF8);
                var items = JSONHelper.DeserializeObject<QBCheckResult>(json);

                if (items != null)
                foreach (var item in items.anbiaoformat.sites)
                {
                    // A site scores 0 if any node's CheckResult is the string "False", otherwise
                    // 1. For example, nodes True and False give 0, while all-True nodes or no
                    // nodes give 1.
                    var n = item.nodes.Where(t => t.CheckResult == "False").ToList().Count > 0 ? 0 : 1;
                    dic.Add(item.sitename, n);
                }

                // The database path is stored in global state in both modes, even though the new
                // mode takes its scores from the JSON file.
                GlobalQingBiao.gPro.DBPath = dbpath;
                return dic;
            }

            foreach (DataRowView r in rv)
            {
                // Old mode: a site scores 1 only when its CheckResult column equals "是"; any other
                // value, including empty, scores 0. A repeated SiteName makes Add throw.
                dic.Add(r["SiteName"].ToString(), r["CheckResult"].ToString() == "是" ? 1 : 0);
            }

            GlobalQingBiao.gPro.DBPath = dbpath;
            return dic;

        }

        /// <summary>
        /// 获取检查结果,返回字符串
        /// </summary>
        /// <param name="checkParams"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetCheckListResult(CheckParams checkParams)
        {
            // Any failure, including a missing bid-view XML inside GetDWNameListInfo, is logged
            // with its stack trace, shown to the user as an error box, and turned into an empty
            // dictionary.
            try
            {
                ReflectionFunction rf = new ReflectionFunction();

                AnBiaoJson anbiao = new AnBiaoJson();
                anbiao.MethodName = "TechDocCheck";
                anbiao.XiaQuCode = checkParams.DQInfo;
                anbiao.DQArea = checkParams.DQInfo;
                anbiao.filePath = checkParams.TechDocPath;
                anbiao.pdfPath = checkParams.TechPDFPath;
                anbiao.anbiaoFormatPath = checkParams.anbiaoFormatPath;
                // The temp folder is passed as the output location for the interface's results.
                anbiao.resultPath = checkParams.TempPathAll;

                if (NeedCheckDanWeiName(checkParams.anbiaoFormatPath))
                {
                    var dwnames = GetDWNameListInfo(checkParams);
                    anbiao.DanWeiNameLst = dwnames;
                }

                string filepath = JSONHelper.JsonSerializer(anbiao);
                filepath = filepath.ProcessJsonByVersion();

                var tb = rf.GetInvokeMethod_List("TorveRexBizLogic.dll", "TorveRex.Bizlogic.Interface.TBInterface", filepath);
                return tb;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("调用技术标检查出错：" + ex.Message + Environment.NewLine + ex.StackTrace);
                MsgBox.ShowError("调用技术标检查出错，请检查文件是否为pdf格式！");
                return new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// The new-mode counterpart of GetCheckListResult. It always sends DanWeiNameLst, built as
        /// prefixed entries, and returns the raw result text, or an empty string after logging and
        /// showing an error.
        /// </summary>
        public string GetCheckResultNew(CheckParams checkParams)
        {
            try
            {
                ReflectionFunction rf = new ReflectionFunction();

                AnBiaoJson anbiao = new AnBiaoJson();
                anbiao.MethodName = "TechDocCheck_new";
                anbiao.XiaQuCode = checkParams.DQInfo;
                anbiao.DQArea = checkParams.DQInfo;
                anbiao.filePath = checkParams.TechDocPath;
                anbiao.pdfPath = checkParams.TechPDFPath;
                anbiao.anbiaoFormatPath = checkParams.anbiaoFormatPath;

                var dwnames = GetDWInfoListInfoNew(checkParams);
                anbiao.DanWeiNameLst = dwnames;

                anbiao.resultPath = checkParams.TempPathAll;

                var json = JSONHelper.JsonSerializer(anbiao);
                json = json.ProcessJsonByVersion();
                var result = rf.GetInvokeMethod_ListNew("TorveRexBizLogic.dll", "TorveRex.Bizlogic.Interface.TBInterface", json);
                return result;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("调用技术标检查出错：" + ex.Message + Environment.NewLine + ex.StackTrace);
                MsgBox.ShowError("调用技术标检查出错，请检查文件是否为pdf格式！");
                return "";
            }
        }


        /// <summary>
        /// 获取单位名称列表（投标文件及项目文件中的单位名称）
        /// </summary>
        /// <param name="checkParams"></param>
        /// <returns></returns>
        private List<string> GetDWNameListInfo(CheckParams checkParams)
        {
            // The bid-view result XML is required, because Load throws if it is absent. The
            // project-view XML read further down is optional.
            string sss = checkParams.TempPathAll + "投标文件查看处理结果.xml";
            XmlDocument doc = new XmlDocument();
            doc.Load(sss);
            XmlNode efileinfochecknode = doc.SelectSingleNode("HTML/检查结果/文件信息检查结果");
            List<string> textlist = new List<string>();
            // The first entry always comes from the filing info, before any name read from files.
            textlist.Add(TBContext.BSCheckProResult.TBDW);//直接从备案信息读取
            if (efileinfochecknode != null)//文件结果
            {
                // The node must carry this attribute; otherwise the indexer yields null and
                // reading Value throws.
                string tbdwqc = efileinfochecknode.Attributes["投标单位全称"].Value.ToString();
                if (!string.IsNullOrEmpty(tbdwqc))
                {
                    if (tbdwqc.Contains('★'))
                    {
                        // Several names may be joined with ★. Splitting and dropping blanks turns
                        // "A★★B" into A and B.
                        var tbdws = tbdwqc.Split('★').ToList();
                        foreach (var tbdw in tbdws)
                        {
                            if (!string.IsNullOrEmpty(tbdw))
                            {
                                textlist.Add(tbdw);
                            }
                        }
                    }
                    else
                    {
                        textlist.Add(tbdwqc);
                    }
                }
            }

            //其次通过上传的项目文件获取
            string filepath = checkParams.TempPathAll + "项目文件查看处理结果.xml";
            if (File.Exists(filepath))
            {
                XmlDocument doc1 = new XmlDocument();
                doc1.Load(filepath);
                var nodelist = doc1.SelectNodes("HTML/检查结果/文件信息检查结果/制作单位名称");
                // Each maker-unit name node adds its text as it stands; this list is not
                // deduplicated, so repeats reach the interface.
                foreach (XmlNode node in nodelist)
                {
                    textlist.Add(node.InnerText);
                }
            }
            return textlist;
        }

        /// <summary>
        /// 获取单位信息列表（新接口）
        /// </summary>
        /// <param name="checkParams"></param>
        /// <returns></returns>
        List<string> GetDWInfoListInfoNew(CheckParams checkParams)
        {
            // Always returns exactly two strings: "FileNameCheckList:" followed by ★-joined
            // distinct unit names, then "ProjectInfoList:" followed by ★-joined distinct project
            // values. For example, names A, A, B give "FileNameCheckList:A★B".
            List<string> textlist = new List<string>();


            #region 检查文件信息

            var config = "FileNameCheckList:";
            string sss = checkParams.TempPathAll + "投标文件查看处理结果.xml";
            XmlDocument doc = new XmlDocument();
            doc.Load(sss);
            XmlNode efileinfochecknode = doc.SelectSingleNode("HTML/检查结果/文件信息检查结果");
            List<string> filears = new List<string>();
            // The unit names are collected the same way as in GetDWNameListInfo, from the filing
            // info, the bid-view XML and the project-view XML.
            filears.Add(TBContext.BSCheckProResult.TBDW);//直接从备案信息读取
            if (efileinfochecknode != null)//文件结果
            {
                string tbdwqc = efileinfochecknode.Attributes["投标单位全称"].Value.ToString();
                if (!string.IsNullOrEmpty(tbdwqc))
                {
                    if (tbdwqc.Contains('★'))
                    {
                        var tbdws = tbdwqc.Split('★').ToList();
                        foreach (var tbdw in tbdws)
                        {
                            if (!string.IsNullOrEmpty(tbdw))
                            {
                                filears.Add(tbdw);
                            }
                        }
                    }
                    else
                    {
                        filears.Add(tbdwqc);
                    }
                }
            }

            //其次通过上传的项目文件获取
            string filepath = checkParams.TempPathAll + "项目文件查看处理结果.xml";
            if (File.Exists(filepath))
            {
                XmlDocument doc1 = new XmlDocument();
                doc1.Load(filepath);
                var nodelist = doc1.SelectNodes("HTML/检查结果/文件信息检查结果/制作单位名称");
                foreach (XmlNode node in nodelist)
                {
                    filears.Add(node.InnerText);
                }
            }
            // Distinct keeps the first occurrence of each value in order, so the filing-info name
            // stays first.
            filears = filears.Distinct().ToList();
            config += string.Join("★", filears.ToArray());
            textlist.Add(config);

            #endregion

            #region 读取项目属性

            var configType = "ProjectInfoList:";

            //通过项目属性获取
            var projectInfopath = checkParams.TempPathAll + "项目文件查看处理结果.xml";
            List<string> typerears = new List<string>();
            if (File.Exists(projectInfopath))
            {
                doc = new XmlDocument();
                doc.Load(projectInfopath);
                var cbwjnode = doc.SelectSingleNode("HTML/检查结果/文件信息检查结果/投标文件属性");
                if (cbwjnode != null)
                {
                    // Each child of the attributes node adds the text of its own child with the
                    // given name. Children without one add an empty string, which survives
                    // Distinct once.
                    foreach (XmlNode node in cbwjnode.ChildNodes)
                    {
                        typerears.Add(GetNodeValue(node, "附加消息"));
                    }
                }
            }

            //通过投标文件查看结果获取投标单位
            var bidInfoPath = checkParams.TempPathAll + "投标文件查看处理结果_电建径流.txt";
            // A text-named variant of the bid result is preferred if it exists, otherwise the XML
            // one is used; either way the file is parsed as XML.
            if (!File.Exists(bidInfoPath))
            {
                bidInfoPath = checkParams.TempPathAll + "投标文件查看处理结果.xml";
            }
            if (File.Exists(bidInfoPath))
            {
                doc = new XmlDocument();
                doc.Load(bidInfoPath);
                // These are absolute paths from the document root. The second is tried only when
                // the first selects nothing, so at most one bidder name is added here.
                var dwnode = doc.SelectSingleNode("BidUnitNodePath");
                if (dwnode != null)
                {
                    // The selected node must have the attribute, because GetNamedItem returns null
                    // for a missing one and reading Value then throws.
                    var dwname = dwnode.Attributes.GetNamedItem("投标单位全称").Value;
                    typerears.Add(dwname);
                }
                else
                {
                    dwnode = doc.SelectSingleNode("BidUnitNodePathAlt");
                    if (dwnode != null)
                    {
                        var dwname = dwnode.Attributes.GetNamedItem("投标单位全称").Value;
                        typerears.Add(dwname);
                    }
                }
            }

            //仍未获取到时从项目文件信息中读取
            if (typerears.Count == 0)
            {
                // The database query is only a fallback when no value was found above and the
                // home-page mode is off. Any exception is swallowed, leaving the list empty.
                try
                {
                    if (!TBContext.CheckBSManage.HomePageQB)
                    {
                        foreach (DataRowView r in TBContext.ProjectFileInfo.ExecuteDataView("ProjectUnitNameQuery", null))
                        {
                            typerears.Add(r[0].ToString());
                        }
                    }
                }
                catch
                {
                }
            }

            typerears = typerears.Distinct().ToList();
            // With no values the entry is the bare prefix "ProjectInfoList:".
            configType += string.Join("★", typerears.ToArray());
            if (!string.IsNullOrEmpty(configType))
            {
                textlist.Add(configType);
            }

            #endregion
            return textlist;
        }

        /// <summary>
        /// 获取节点下指定名称子节点的值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        public string GetNodeValue(XmlNode node, string NodeName)
        {
            // Finds the first direct child whose name matches case-insensitively and returns its
            // InnerText. A null node or no match gives an empty string.
            if (node == null) return "";
            foreach (XmlNode cnode in node.ChildNodes)
            {
                if (cnode.Name.ToLower().Equals(NodeName.ToLower()))
                {
                    return cnode.InnerText;
                }
            }
            return "";
        }

        public bool NeedCheckDanWeiName(string anbiaoFormatPath)
        {
            // All leading '[' and trailing ']' characters are trimmed so a format file holding a
            // one-object JSON array parses as a flat string dictionary. The file is read with
            // default encoding detection, unlike the UTF-8 reads elsewhere.
            var text = File.ReadAllText(anbiaoFormatPath).TrimStart('[').TrimEnd(']');
            var chgNode = JSONHelper.DeserializeObject<Dictionary<string, string>>(text);
            // Only the presence of the key matters, not its value.
            return chgNode.ContainsKey("CheckDWMC");
        }

        /// <summary>
        /// The request object whose public fields are serialized by JSONHelper and passed as the
        /// single string argument to the interface. XiaQuCode and DQArea both receive DQInfo in
        /// every caller here.
        /// </summary>
        public class AnBiaoJson
        {
            /// <summary>
            /// 辖区编码
            /// </summary>
            public string XiaQuCode;

            /// <summary>
            /// 需要调用的方法名
            /// </summary>
            public string MethodName;

            /// <summary>
            /// 评审文件
            /// </summary>
            public string[] filePath;

            /// <summary>
            /// 文件
            /// </summary>
            public string file;

            /// <summary>
            /// 格式审查文件路径
            /// </summary>
            public string anbiaoFormatPath;

            /// <summary>
            /// 地区
            /// </summary>
            public string DQArea;

            /// <summary>
            /// 输出路径
            /// </summary>
            public string resultPath;

            /// <summary>
            /// 单位名称
            /// </summary>
            public string DanWeiName;

            /// <summary>
            /// 单位名称列表（通过数据文件筛选出各种可能）
            /// </summary>
            public List<string> DanWeiNameLst;

            /// <summary>
            /// PDF文件路径
            /// </summary>
            public List<string> pdfPath;
        }

        /// <summary>
        /// Each method loads the assembly from the application base directory, finds the named type
        /// and its public GetAnalyticalResults(string), creates a fresh instance with the
        /// parameterless constructor and invokes it. The three methods differ only in how they
        /// treat the result and errors.
        /// </summary>
        public class ReflectionFunction
        {
            public string GetInvokeMethod(string dllName, string NameSpace, string jsonObject)
            {
                try
                {
                    Assembly asm = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + dllName);
                    Type type = asm.GetType(NameSpace);
                    var method = type.GetMethod("GetAnalyticalResults", new Type[] { typeof(string) });
                    var obj = Activator.CreateInstance(type);
                    object[] parameters = { jsonObject };

                    var result = (string)method.Invoke(obj, parameters);
                    return result;
                }
                catch (Exception ex)
                {
                    // Errors are logged and null is returned, so callers must handle a null
                    // string.
                    Golobal.Log.Error(ex.ToString());
                }
                return null;
            }


            public Dictionary<string, string> GetInvokeMethod_List(string dllName, string NameSpace, string jsonObject)
            {
                Assembly asm = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + dllName);
                Type type = asm.GetType(NameSpace);
                var method = type.GetMethod("GetAnalyticalResults", new Type[] { typeof(string) });
                var obj = Activator.CreateInstance(type);
                object[] parameters = { jsonObject };

                // Exceptions are not caught here. A failure inside the target arrives as a
                // TargetInvocationException, and a non-dictionary return makes the cast throw.
                var result = (Dictionary<string, string>)method.Invoke(obj, parameters);
                return result;
            }

            /// <summary>
            /// 在后台任务中调用，等待期间保持界面响应
            /// </summary>
            /// <param name="dllName"></param>
            /// <param name="NameSpace"></param>
            /// <param name="jsonObject"></param>
            /// <returns></returns>
            public string GetInvokeMethod_ListNew(string dllName, string NameSpace, string jsonObject)
            {
                Assembly asm = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + dllName);
                Type type = asm.GetType(NameSpace);
                var method = type.GetMethod("GetAnalyticalResults", new Type[] { typeof(string) });
                var obj = Activator.CreateInstance(type);
                object[] parameters = { jsonObject };


                // The call runs on a thread-pool task while this thread pumps window messages
                // every 40 ms, so the UI keeps repainting. User input is also processed during the
                // wait, so other handlers can run before this method returns.
                Task<object> task = Task.Factory.StartNew(() => method.Invoke(obj, parameters));
                while (!task.IsCompleted)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(40);
                }
                // Result rethrows a failed invocation wrapped in an AggregateException, and a null
                // return makes ToString throw. GetCheckResultNew catches both.
                return task.Result.ToString();
            }
        }
    }
}
