/*
 * Checks a bid's confirmation data before the bid file is produced. GetDictionary chooses which
 * opening-sheet labels map to which form field ids, based on the project's template code.
 * CompareXMJL reads the KBYLB rows that hold a project-manager key and compares each value with
 * the managers selected in the project database, or with a web service in one region branch.
 * CompareTBQD compares the total price and bidder name in KBYLB with the bill-of-quantities report
 * stored in the project. Both checks collect every mismatch into one message, show it, and return
 * false; they return true when nothing differs or when the data they need is absent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic;
using System.Data;
using System.IO;
using System.Xml;
using TorveRex.Bizlogic.Common;
using Newtonsoft.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml.XPath;
using System.Threading;

namespace TorveRex.Bizlogic.lorvenia
{
    public partial class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        /// <summary>
        /// Builds the label-to-field map by starting from the base class map and then, by template
        /// code, either appending entries or clearing the map and replacing it. Each test compares
        /// the same template code for equality, so at most one branch matches. Values are field ids
        /// of the kind read elsewhere by id, such as Ept_Xmjl.
        /// </summary>
        protected override Dictionary<string, string> GetDictionary()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // The empty dictionary created above is discarded, and every addition below goes into
            // the instance the base class returned.
            dic = base.GetDictionary();

            // This branch clears the base entries and does not return, but no later equality test
            // can match the same code. The result is therefore just these two entries.
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czsznpbsgfb")
            {
                dic.Clear();
                dic.Add("投标总价", "Ept_Tbzj");
                dic.Add("工期", "Ept_Gq");
            }
            // The SQ* branches add to the base entries rather than replacing them.
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQFJSG")
            {
                dic.Add("单位名称", "sys_TBDW");
                dic.Add("投标报价", "Ept_Tbzj");
                dic.Add("工期", "Ept_Gq");
                dic.Add("质量", "Ept_Zlcn");
                dic.Add("投标保证金", "Ept_Bzj");
            }
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQSLSG")
            {
                dic.Add("单位名称", "sys_TBDW");
                dic.Add("投标报价", "Ept_Tbzj");
                dic.Add("工期", "Ept_Gq");
                dic.Add("质量", "Ept_Zlcn");
            }
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQFJHW")
            {
                dic.Add("投标报价", "Ept_Tbzj");
            }
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQFJJL")
            {
                dic.Add("单位名称", "sys_TBDW");
                dic.Add("项目总监", "Ept_Xmjl");
            }
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQSLJL")
            {
                dic.Add("单位名称", "sys_TBDW");
                dic.Add("项目总监", "Ept_Xmjl");
            }
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQFJKCSJ")
            {
                dic.Add("单位名称", "sys_TBDW");
                dic.Add("质量", "Ept_Zlcn");
            }
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQJTZB")
            {
                dic.Add("投标报价", "Ept_Tbzj");
            }
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQSLGCWFB")
            {
                dic.Add("质量", "Ept_Zlcn");
                dic.Add("工期", "Ept_Gq");
            }
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQJTGCWFB")
            {
                dic.Add("质量", "Ept_Zlcn");
                dic.Add("工期", "Ept_Gq");
            }
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SQGLGCBZSG")
            {
                dic.Add("质量", "Ept_Zlcn");
                dic.Add("工期", "Ept_Gq");
            }
            // From here on, each matching branch clears the map, fills it and returns at once.
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBWFBNEW")
            {
                dic.Clear();
                dic.Add("投标报价", "Ept_Tbzj");
                dic.Add("施工监理服务费", "Ept_jlfwf");
                dic.Add("投标保证金", "Ept_Bzj");
                dic.Add("监理期限", "Ept_Gq");
                dic.Add("质量标准", "Ept_Zlcn");
                dic.Add("项目负责人", "Ept_Xmjl");
                return dic;
            }
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YCCNJG")
            {
                dic.Clear();
                dic.Add("投标人名称", "sys_TBDW");
                // In the three YCCN templates, the project-leader label maps to the field Text3
                // instead of an Ept_ id.
                dic.Add("项目负责人", "Text3");
                dic.Add("投标总价", "Ept_Tbzj");
                dic.Add("工期", "Ept_Gq");
                dic.Add("质量要求", "Ept_Zlcn");
                return dic;
            }
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YCCNSG")
            {
                dic.Clear();
                dic.Add("投标人名称", "sys_TBDW");
                dic.Add("项目负责人", "Text3");
                dic.Add("投标总价", "Ept_Tbzj");
                dic.Add("工期", "Ept_Gq");
                dic.Add("质量要求", "Ept_Zlcn");
                return dic;
            }
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YCCNJGFL")
            {
                dic.Clear();
                dic.Add("投标人名称", "sys_TBDW");
                dic.Add("项目负责人", "Text3");
                dic.Add("费率报价", "Ept_Tbzj");
                dic.Add("工期", "Ept_Gq");
                dic.Add("质量要求", "Ept_Zlcn");
                return dic;
            }


            // For any template code not listed above, the base class map is returned unchanged.
            return dic;
        }

        /// <summary>
        /// 江苏省验证开标一览表项目经理、会员端和选项目经理是否一致
        /// </summary>
        /// <returns></returns>
        public override bool CompareXMJL()
        {
            // 苏州：往来函与投标函中的项目经理不一致
            // 徐州：投标函和会员端的项目经理不一致
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CZJLZBFB")
            {
                // NewM counts network-material records with CLBM A1 and NetType 0–2. Only this
                // branch falls back to A11 when that count is zero. Manager checks run only when
                // both NewM and no are greater than zero.
                int NewM = this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from NetZiLiao where CLBM='A1' and NetType in (0,1,2)");
                if (NewM == 0)
                {
                    NewM = this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from NetZiLiao where CLBM='A11' and NetType in (0,1,2)");
                }
                // no counts forms whose DisPlayType is one of 23, 5, 6, 7 or 14. Here it acts as a
                // second gate next to NewM.
                int no = this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisPlayType in (23,5,6,7,14)");
                string tmp = "";
                // The first FileLX 1 form sets the wording used in messages: DisPlayType 25 keeps
                // "开标一览表", and any other type gives "投标函". With no such form, the default label
                // stays.
                DataView Rows = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1");
                string TenderFormName = "开标一览表";
                if (Rows.Count > 0 && Rows[0]["DisPlayType"].ToString() != "25")
                {
                    TenderFormName = "投标函";
                }
                // Only rows whose Key is one of the three manager labels are checked. Every other
                // KBYLB row is skipped.
                for (int i = 0; i < KBYLB.Rows.Count; i++)
                {
                    if (KBYLB.Rows[i]["Key"].ToString() == "项目经理" || KBYLB.Rows[i]["Key"].ToString() == "项目负责人" || KBYLB.Rows[i]["Key"].ToString() == "项目总监")
                    {
                        //如果是中标用户登录的话才处理 补充：正式客户管理系统以后 不判断中标 然后招标端可能会挑选
                        if (NewM > 0 && no > 0)
                        {
                            // A non-empty TenderFormName on the row overrides the label. The
                            // variable is not reset per row, so later rows keep the override
                            // unless they set their own.
                            if (!string.IsNullOrEmpty(KBYLB.Rows[i]["TenderFormName"].ToString()))
                            {
                                TenderFormName = KBYLB.Rows[i]["TenderFormName"].ToString();
                            }
                            string pmNames = "";
                            // Selected managers are read from QyPMList. When none are selected,
                            // the chosen entries in QyZJLGCSList are used instead, with name
                            // aliased to Pmname so the loops below read the same column.
                            DataView rows = this.TBContext.ProjectFileInfo.ExecuteDataView("select Pmname from QyPMList where IsNode=0 and IsChoose=true");
                            if (rows.Count == 0)
                            {
                                rows = this.TBContext.ProjectFileInfo.ExecuteDataView("select name as Pmname from QyZJLGCSList where IsNode=0 and IsChoose=true");
                            }
                            // At most three names go through the permutation check, which for
                            // three names tries 3! = 6 orderings. Larger selections are handed to
                            // ComparePmNameEx instead.
                            if (rows.Count > 3)
                            {
                                // ComparePmNameEx builds its own message for large selections. Its
                                // result is appended to tmp.
                                tmp += ComparePmNameEx(rows, KBYLB.Rows[i]["value"].ToString().Trim(), TenderFormName);
                            }
                            else
                            {
                                // pmNameLst feeds the permutation. pmNames joins the same trimmed
                                // names with no separator and is used only for the empty check and
                                // the message text.
                                List<string> pmNameLst = new List<string>();
                                foreach (DataRowView drv in rows)
                                {
                                    pmNameLst.Add(drv["Pmname"].ToString().Trim());
                                    pmNames += drv["Pmname"].ToString().Trim();
                                }

                                // GetPermutation is given the whole index range 0..Count-1.
                                // ComparePmName returns true only when no ordering matches the row
                                // value; for example, selection 张三, 李四 matches "李四、张三" through the
                                // ordering [李四, 张三].
                                var lstPmNames = PermutationAndCombination<string>.GetPermutation(pmNameLst.ToArray(), 0, pmNameLst.Count - 1);
                                var b = ComparePmName(lstPmNames, KBYLB.Rows[i]["value"].ToString().Trim());

                                // An empty joined string means nothing usable was selected, so a
                                // "not yet chosen" message is added. This can appear together with
                                // the mismatch message below.
                                if (rows != null && string.IsNullOrEmpty(pmNames.ToString().Trim()))
                                {
                                    tmp += "\n您还未挑选项目经理(总监)!";
                                }
                                // b is true on a mismatch. The message shows the row value against
                                // the joined selection, and the same pair is logged.
                                if (b)
                                {
                                    tmp += "\n您挑选的项目经理与" + TenderFormName + "中填写不一致\r\n";
                                    tmp += TenderFormName + "：" + KBYLB.Rows[i]["value"].ToString() + "\r\n挑选项：" + pmNames;
                                    Golobal.Log.Info("唱标项：" + KBYLB.Rows[i]["value"].ToString() + "挑选项：" + pmNames);
                                }
                            }
                        }
                    }
                }
                // Every message from all manager rows ends up in one error box, and any message at
                // all makes the check fail.
                if (!string.IsNullOrEmpty(tmp))
                {
                    MsgBox.ShowError(tmp);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NNTSGZBWFB（YQD）")
            {
                // This template runs the same flow as the CZJLZBFB branch, but without the A11
                // fallback, the QyZJLGCSList fallback or the per-row form name.
                int NewM = this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from NetZiLiao where CLBM='A1' and NetType in (0,1,2)");
                int no = this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisPlayType in (23,5,6,7,14)");
                string tmp = "";
                DataView Rows = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1");
                string TenderFormName = "开标一览表";
                if (Rows.Count > 0 && Rows[0]["DisPlayType"].ToString() != "25")
                {
                    TenderFormName = "投标函";
                }
                // Forms of DisPlayType 18 decide the label together with the KBInfo node in the
                // PbzbPath XML. When that node exists and no type-18 form does, messages refer to
                // "标书信息确认".
                DataView dgyzb = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where DisPlayType = 18");
                XmlDocument InfoXmlConfig1 = new XmlDocument();
                // With no resolver, no external entities or DTDs are fetched while the file loads.
                InfoXmlConfig1.XmlResolver = null;
                InfoXmlConfig1.Load(this.TBContext.ProjectFileInfo.PbzbPath);
                XmlNode node = InfoXmlConfig1.SelectSingleNode("XiangMuInfo/JingJiBiao/KBInfo");
                if (node != null && dgyzb.Count == 0)
                {
                    TenderFormName = "标书信息确认";
                }
                for (int i = 0; i < KBYLB.Rows.Count; i++)
                {
                    if (KBYLB.Rows[i]["Key"].ToString() == "项目经理" || KBYLB.Rows[i]["Key"].ToString() == "项目负责人" || KBYLB.Rows[i]["Key"].ToString() == "项目总监")
                    {
                        //如果是中标用户登录的话才处理 补充：正式客户管理系统以后 不判断中标 然后招标端可能会挑选
                        if (NewM > 0 && no > 0)
                        {
                            string pmNames = "";
                            // Only QyPMList is read here, so an empty selection always produces
                            // the "not yet chosen" message.
                            DataView rows = this.TBContext.ProjectFileInfo.ExecuteDataView("select Pmname from QyPMList where IsNode=0 and IsChoose=true");
                            if (rows.Count > 3)
                            {
                                // Selections of more than three names are handled by
                                // ComparePmNameEx, which returns message text to append.
                                tmp += ComparePmNameEx(rows, KBYLB.Rows[i]["value"].ToString().Trim(), TenderFormName);
                            }
                            else
                            {
                                List<string> pmNameLst = new List<string>();
                                foreach (DataRowView drv in rows)
                                {
                                    pmNameLst.Add(drv["Pmname"].ToString().Trim());
                                    pmNames += drv["Pmname"].ToString().Trim();
                                }

                                // Same ordering-based match as in the first branch; b is true when
                                // no ordering of the selection equals the row value.
                                var lstPmNames = PermutationAndCombination<string>.GetPermutation(pmNameLst.ToArray(), 0, pmNameLst.Count - 1);
                                var b = ComparePmName(lstPmNames, KBYLB.Rows[i]["value"].ToString().Trim());

                                if (rows != null && string.IsNullOrEmpty(pmNames.ToString().Trim()))
                                {
                                    tmp += "\n您还未挑选项目经理(总监)!";
                                }
                                if (b)
                                {
                                    tmp += "\n您挑选的项目经理与" + TenderFormName + "中填写不一致\r\n";
                                    tmp += TenderFormName + "：" + KBYLB.Rows[i]["value"].ToString() + "\r\n挑选项：" + pmNames;
                                    Golobal.Log.Info("唱标项：" + KBYLB.Rows[i]["value"].ToString() + "挑选项：" + pmNames);
                                }
                            }
                        }
                    }
                }
                // All messages are shown together, and the check fails if there is any text.
                if (!string.IsNullOrEmpty(tmp))
                {
                    MsgBox.ShowError(tmp);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else if (this.TBContext.DQInfo == "DQSytaVik")
            {
                // In this region the manager is checked against the one returned by the web
                // service, not against the local selection tables.
                int NewM = this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from NetZiLiao where CLBM='A1' and NetType in (0,1,2)");
                int no = this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisPlayType in (23,5,6,7,14)");
                string tmp = "";
                DataView Rows = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1");
                string TenderFormName = "开标一览表";
                if (Rows.Count > 0 && Rows[0]["DisPlayType"].ToString() != "25")
                {
                    TenderFormName = "投标函";
                }
                for (int i = 0; i < KBYLB.Rows.Count; i++)
                {
                    if (KBYLB.Rows[i]["Key"].ToString() == "项目经理" || KBYLB.Rows[i]["Key"].ToString() == "项目负责人" || KBYLB.Rows[i]["Key"].ToString() == "项目总监")
                    {
                        string jsonPmName = "";
                        // The configured WebServiceIP is passed as the service address, and
                        // GetBDPMInfo is called with the project's GCBH and the certificate's unit
                        // name.
                        String responseText = base.TBContext.BasicDB.WebServiceIP;
                        String serviceName = "WebService";
                        String methodName = "GetBDPMInfo";
                        Object[] args = { this.TBContext.ProjectFileInfo.CurrentProject.GCBH, this.TBContext.CAContext.GetCertUnitName() };
                        // The service is called once for each matching KBYLB row.
                        var json = ComFunction.InvokeWebService(responseText, serviceName, methodName, args);
                        // The raw response is logged before parsing.
                        Golobal.Log.Info("系统招标文件下载选定的项目负责人：" + json.ToString());
                        // The response is parsed as a JSON object, and its pmname property is
                        // taken as the expected manager.
                        jsonPmName = JObject.Parse(json.ToString())["pmname"].ToString();
                        var b = true;
                        // Both sides are trimmed and compared exactly. Any difference, including
                        // case or separators, counts as a mismatch.
                        if (jsonPmName.Trim().Equals(KBYLB.Rows[i]["value"].ToString().Trim()))
                        {
                            b = false;
                        }
                        if (b)
                        {
                            // The on-screen message names no values; the log line below records
                            // both of them.
                            tmp += "投标文件的开标一览表项目负责人与会员端招标文件领取页面的项目负责人不一致，请调整修改保持一致！\r\n";
                            Golobal.Log.Info("唱标项：" + KBYLB.Rows[i]["value"].ToString() + "挑选项：" + jsonPmName);
                        }
                    }
                }
                // Any mismatch shows the collected text and fails the check.
                if (!string.IsNullOrEmpty(tmp))
                {
                    MsgBox.ShowError(tmp);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                //判断唱标中是否了有项目经理
                int NewM = this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from NetZiLiao where CLBM='A1' and NetType in (0,1,2)");
                // isSumProj counts forms of DisPlayType 19 or 9. When it is above zero, each
                // manager value is also checked against the Ept_Xmjl field of the rendered tender
                // form.
                int isSumProj = this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisPlayType=19 or DisPlayType=9");
                string tmp = "";
                DataView Rows = this.TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1");
                string TenderFormName = "开标一览表";
                if (Rows.Count > 0 && Rows[0]["DisPlayType"].ToString() != "25")
                {
                    TenderFormName = "投标函";
                }
                for (int i = 0; i < KBYLB.Rows.Count; i++)
                {
                    // The last two keys are accepted only under their template codes: 工程总承包项目经理
                    // for TZSXYTHGCZCB and TZJSGCGCZCBWFB, and 总监 for XZDZZBjava7.
                    if (KBYLB.Rows[i]["Key"].ToString() == "项目经理" || KBYLB.Rows[i]["Key"].ToString() == "项目负责人" || KBYLB.Rows[i]["Key"].ToString() == "项目总监" || KBYLB.Rows[i]["Key"].ToString() == "总监工程师" || (KBYLB.Rows[i]["Key"].ToString() == "工程总承包项目经理" && (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHGCZCB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCGCZCBWFB")) || (KBYLB.Rows[i]["Key"].ToString() == "总监" && this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "XZDZZBjava7"))
                    {
                        //项目经理、项目负责人和项目总监以唱标为准
                        if (isSumProj > 0)
                        {
                            // The stored value is read from TBYiLanBiao by MC equal to the row
                            // key. Single quotes are doubled so the key stays a valid SQL literal.
                            string tmp1 = this.TBContext.ProjectFileInfo.ExecuteToString("select Value from TBYiLanBiao where MC='" + KBYLB.Rows[i]["Key"].ToString().Replace("'", "''") + "'");
                            string tmp2 = "";
                            bool isShowdw = false;
                            // The form is loaded only when it is not type 25. Otherwise, whatever
                            // document webBrowser1 already holds is what gets read.
                            if (Rows.Count > 0)
                            {
                                if (Rows[0]["DisPlayType"].ToString() != "25")
                                {
                                    // GetFile returns a path to the form's HTML. CopyTempCtyle is
                                    // called before navigating to it.
                                    string htmURL1 = this.TBContext.ProjectFileInfo.GetFile(Rows[0][0].ToString(), Rows[0][1].ToString(), true);
                                    if (!string.IsNullOrEmpty(htmURL1))
                                    {
                                        this.TBContext.CopyTempCtyle();
                                        webBrowser1.Url = new Uri(htmURL1);
                                        // This loop pumps the message loop every 100 ms, and only
                                        // leaves once the browser reports Complete.
                                        while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                                        {
                                            Thread.Sleep(100);
                                            Application.DoEvents();
                                        }
                                    }
                                }
                                // The comparison runs only when the page has an Ept_Xmjl element.
                                // Without one, isShowdw stays false and no message is added.
                                if (webBrowser1.Document != null && webBrowser1.Document.GetElementById("Ept_Xmjl") != null)
                                {
                                    tmp2 = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Xmjl");
                                    isShowdw = true;
                                }
                            }

                            // Both values are trimmed before the exact comparison.
                            if (isShowdw && !tmp1.ToString().Trim().Equals(tmp2.ToString().Trim()))
                            {
                                tmp += "\n您填写的开标一览表和投标函的项目经理(总监)不一致!";
                                tmp += "开标一览表：" + tmp1.ToString() + "\r\n投标函：" + tmp2.ToString();
                                Golobal.Log.Info("开标一览表：" + tmp1 + "投标函：" + tmp2);
                            }
                        }

                        // This branch is gated only by NewM; it has no form-count condition like
                        // the earlier branches.
                        if (NewM > 0)
                        {
                            string pmNames = "";
                            DataView rows = this.TBContext.ProjectFileInfo.ExecuteDataView("select Pmname from QyPMList where IsNode=0 and IsChoose=true");

                            // WXJSZBWFB reads the supervisor list instead. TZJSGCGCZCBWFB keeps
                            // only QyPMList rows with mytype '0'.
                            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXJSZBWFB")
                            {
                                rows = this.TBContext.ProjectFileInfo.ExecuteDataView("select name as Pmname from QyZJLGCSList where IsNode=0 and IsChoose=true");
                            }
                            else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCGCZCBWFB")
                            {
                                rows = this.TBContext.ProjectFileInfo.ExecuteDataView("select Pmname from QyPMList where IsNode=0 and IsChoose=true and mytype='0'");
                            }

                            // More than three selected names go to ComparePmNameEx; otherwise
                            // every ordering is tried.
                            if (rows.Count > 3)
                            {
                                tmp += ComparePmNameEx(rows, KBYLB.Rows[i]["value"].ToString().Trim(), TenderFormName);
                            }
                            else
                            {
                                List<string> pmNameLst = new List<string>();
                                foreach (DataRowView drv in rows)
                                {
                                    pmNameLst.Add(drv["Pmname"].ToString().Trim());
                                    pmNames += drv["Pmname"].ToString().Trim();
                                }

                                var lstPmNames = PermutationAndCombination<string>.GetPermutation(pmNameLst.ToArray(), 0, pmNameLst.Count - 1);
                                var b = ComparePmName(lstPmNames, KBYLB.Rows[i]["value"].ToString().Trim());

                                // For TZJSGCGCZCBWFB the message names the actual row key; all
                                // other templates use the generic manager wording.
                                if (rows != null && string.IsNullOrEmpty(pmNames.ToString().Trim()))
                                {
                                    //20-5-29 淮安修改提示
                                    if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCGCZCBWFB")
                                    {
                                        tmp += "\n您还未挑选" + KBYLB.Rows[i]["Key"].ToString() + "!";
                                    }
                                    else
                                    {
                                        tmp += "\n您还未挑选项目经理(总监)!";
                                    }
                                }
                                if (b)
                                {
                                    // The mismatch wording depends on the region or template code.
                                    // DQInfo is compared case-insensitively by lowering both
                                    // sides.
                                    if (this.TBContext.DQInfo.ToLower() == "DQXuZhou".ToLower() || this.TBContext.DQInfo.ToLower() == "DQHuaiAn".ToLower() || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LYGZBWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LYGJSGCSGHS" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGYSNYSFWBX" || this.TBContext.DQInfo.ToLower() == "DQXuZhou7.0".ToLower())
                                    {
                                        tmp += "\n您挑选的项目经理与标书信息确认中填写的不一致!";
                                    }
                                    else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NTSGZBWFB（YQD）" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGJSGC(YQD)XIN" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSG13" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJGJSGC(YQD)" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HMWFBFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "HMSGZBFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JSFJHS" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czsg2018" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TXHLDJFFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "czsgfb2018" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGYSSGSFWB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGHSSGSFWB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGHSSGSFWBX" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGYSSGSFWBX")
                                    {
                                        tmp += "\n您挑选的项目经理与填写的不一致!";
                                    }
                                    else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "BSQZBHSZB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCSGYQDWFB")//江苏工程施工标准施工银企对话版
                                    {
                                        tmp += "\n您挑选的项目经理与投标函附录中填写不一致!";
                                    }
                                    else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCGCZCBWFB")
                                    {
                                        tmp += "\n您挑选的" + KBYLB.Rows[i]["key"].ToString() + "与标书确认中填写不一致!";
                                    }
                                    else
                                    {
                                        tmp += "\n您挑选的项目经理与" + TenderFormName + "中填写不一致!";
                                    }
                                    Golobal.Log.Info("唱标项：" + KBYLB.Rows[i]["value"].ToString() + "挑选项：" + pmNames);
                                    // Whichever wording was chosen, the row key, its value and the
                                    // joined selection are appended for every mismatch.
                                    tmp += "\r\n标书信息确认中" + KBYLB.Rows[i]["key"].ToString() + "：" + KBYLB.Rows[i]["value"].ToString() + "\r\n挑选项：" + pmNames;
                                }
                            }
                        }
                    }
                }
                // Any text collected for any row shows the error and fails the check.
                if (!string.IsNullOrEmpty(tmp))
                {
                    MsgBox.ShowError(tmp);
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Returns false as soon as some ordering matches the expected string, and true when none
        /// does; an empty list of orderings returns true. Prefixes of each ordering are tested as
        /// they grow, so a value naming only the leading names of an ordering also matches.
        /// Example: for ordering [A, B] and value "A、B", the built string is "A、" and then "A、B、",
        /// and the second equals "A、B、".
        /// </summary>
        private bool ComparePmName(List<string[]> lstPmNames, string pmNames)
        {
            for (int i = 0; i < lstPmNames.Count; i++)
            {
                string tmpPmName = "";
                string pmName = "";
                for (int j = 0; j < lstPmNames[i].Length; j++)
                {
                    // If the expected value contains 、, names are joined with that separator and
                    // compared with the value plus a trailing 、. Otherwise names are concatenated
                    // with nothing between them.
                    if (pmNames.Contains("、"))
                    {
                        pmName = pmName + lstPmNames[i][j] + "、";
                        if (pmName.Equals(pmNames + "、"))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        tmpPmName += lstPmNames[i][j];
                        if (tmpPmName.Equals(pmNames))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Maps short attribute names or labels to field ids. It covers only the czsznpbsgfb
        /// template and projects with XMType 4 and BiaoDuanType 2; any other project gets an empty
        /// map.
        /// </summary>
        protected Dictionary<string, string> GetAttribute()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("czsznpbsgfb"))
            {
                dic.Add("Tbzj", "Ept_Tbzj");
                dic.Add("Gq", "Ept_Gq");
            }
            else if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "4" && this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "2")
            {
                dic.Add("投标总价", "EP_投标报价");
                dic.Add("质保期", "EP_工期");
            }
            return dic;
        }


        /// <summary>
        /// 江苏省验证开标一览表和清单报表中的总价是否一致
        /// </summary>
        /// <returns></returns>
        public bool CompareTBQD()
        {
            // The price row is looked up under four keys in turn, and the first key with any row
            // wins. Only the first row of that key is used.
            DataRow[] rows = KBYLB.Select("key='投标总价'");
            object value1 = 0;
            if (rows.Length == 0)
            {
                rows = KBYLB.Select("key='投标报价'");
            }
            if (rows.Length == 0)
            {
                rows = KBYLB.Select("key='投标报价（元）'");
            }
            if (rows.Length == 0)
            {
                rows = KBYLB.Select("key='项目总报价小写'");
            }
            // When no price key is present, there is nothing to compare and the check passes.
            if (rows.Length != 0)
            {
                value1 = rows[0]["value"];
                object extvalue = rows[0]["keyExt"];
            }
            else
            {
                return true;
            }

            // The bidder name is looked up under three keys in turn. If none is found, value2
            // stays empty and the name comparison below is skipped.
            DataRow[] rows1 = KBYLB.Select("key='投标单位'");
            string value2 = "";
            if (rows1.Length == 0)
            {

                rows1 = KBYLB.Select("key='投标人'");
            }
            if (rows1.Length == 0)
            {
                rows1 = KBYLB.Select("key='单位名称'");
            }
            if (rows1.Length != 0)
            {
                value2 = rows1[0]["value"].ToString();
            }
            object value3 = 0;
            string tbr = "";//report文件中的投标人，备用
            string ATempName = "";
            //从项目中提取报表出来，不能从uc/tmp临时目录中取，在开标解密时临时目录中的报表文件都会被先删除， 造成取不到文件造成未知错误
            byte[] code = this.TBContext.ProjectFileInfo.GetFileByFileType("330", out ATempName);
            // A project with no type-330 report passes the check.
            if (code == null)
            {
                return true;
            }
            // Any older file with the same name in the template tmp folder is deleted, then the
            // extracted bytes are written there, so both readers below see the report just taken
            // from the project.
            string TempDir = this.TBContext.GetTemplatePath() + "\\tmp";
            if (System.IO.File.Exists(TempDir + "\\" + ATempName))
            {
                System.IO.File.Delete(TempDir + "\\" + ATempName);
            }
            File.WriteAllBytes(TempDir + "\\" + ATempName, code);
            string fillename = TempDir + "\\" + ATempName;

            // GetTBZJ reads the report's total from the file. The same file is then loaded as XML
            // to read the Tbr attribute of /JingJiBiao/TouBiaoXx.
            value3 = this.TBContext.BiaoShuManage.GetTBZJ(fillename);
            XmlDocument xmlqd = new XmlDocument();
            xmlqd.XmlResolver = null;
            xmlqd.Load(fillename);
            GetNodeValue(xmlqd, "Tbr", "/JingJiBiao/TouBiaoXx", out tbr);

            double b1 = 0;
            // A KBYLB price that does not parse as a number skips the check. A report total that
            // fails to parse leaves b2 at 0, so it counts as different from any nonzero KBYLB
            // price.
            if (!double.TryParse(value1.ToString(), out b1))
            {
                return true;
            }
            double b2 = 0;
            double.TryParse(value3.ToString(), out b2);

            string tip = "";
            string templatename = "投标函";
            // templatename sets the wording of the messages: 投标函 by default, with two template
            // codes using other labels.
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CZSLHSWFB")
            {
                templatename = "标书信息确认";
            }

            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCSGYQDWFB")
            {
                templatename = "投标函附录";
            }
            // Differences below one cent are tolerated. For example, 1000.004 against 1000 passes,
            // while 1000.5 against 1000 is reported.
            if (Math.Abs(b1 - b2) >= 0.01)
            {
                tip += this.checkResult(rows[0]["key"].ToString(), templatename, "清单", b1.ToString(), b2.ToString());
            }
            // rows1[0] is safe here, because value2 is non-empty only when a name row was found.
            if (!this.CompareValue(tbr, value2) && value2 != "")
            {
                tip += this.checkResult(rows1[0]["key"].ToString(), templatename, "清单", value2.ToString(), tbr.ToString());
            }
            // The price and name messages are combined into one MsgTips dialog with code GZ015. It
            // is shown modally over this form, and the check returns false.
            if (!string.IsNullOrEmpty(tip))
            {
                tip += "\r\n请修改后重新生成！";
                MsgTips msg = new MsgTips("GZ015", new Dictionary<string, string> { { "Message", tip }, { "_solutionTitle", "详细信息" } });
                msg.ShowDialog(this);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads either the InnerText of the node at AtrrPath, when Attribute is empty, or the
        /// named attribute of that node. A missing attribute gives an empty string.
        /// </summary>
        protected void GetNodeValue(XmlDocument qdxml, string Attribute, string AtrrPath, out string Value)
        {
            // If AtrrPath matches no node, the value is empty.
            XmlNode rtNode = qdxml.SelectSingleNode(AtrrPath);
            if (string.IsNullOrEmpty(Attribute))
            {
                Value = rtNode == null ? "" : rtNode.InnerText;
            }
            else
            {
                Value = rtNode == null || rtNode.Attributes[Attribute] == null ? "" : rtNode.Attributes[Attribute].Value;
            }
            // For Tbr, an empty result is read once more from the /JingJiBiao/TouBiaoXx node, so a
            // Tbr lookup at another path still falls back to that node.
            if (Attribute.Equals("Tbr") && string.IsNullOrEmpty(Value))
            {
                rtNode = qdxml.SelectSingleNode("/JingJiBiao/TouBiaoXx");
                Value = rtNode.Attributes[Attribute] == null ? "" : rtNode.Attributes[Attribute].Value;
            }
        }

        /// <summary>
        /// 判定
        /// </summary>
        /// <param name="keyName"></param>
        /// <param name="position1"></param>
        /// <param name="position2"></param>
        /// <param name="para1"></param>
        /// <param name="para2"></param>
        /// <returns></returns>
        private string checkResult(string keyName = "投标总价", string position1 = "投标函", string position2 = "开标一览表", string para1 = "1", string para2 = "2")
        {
            // Builds three lines: a mismatch line, then each side's value. For example, ("投标总价",
            // "投标函", "清单", "1000", "900") gives "\n投标函中投标总价与清单中不一致\n投标函中投标总价为：1000\n清单中投标总价为：900".
            // CompareTBQD passes all five arguments, so the defaults are not used there.
            string inventedStr = "";
            inventedStr += "\n" + position1 + "中" + keyName + "与" + position2 + "中不一致";
            inventedStr += "\n" + position1 + "中" + keyName + "为：" + para1;
            inventedStr += "\n" + position2 + "中" + keyName + "为：" + para2;
            return inventedStr;
        }
    }
}
