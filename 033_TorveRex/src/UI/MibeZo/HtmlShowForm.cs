/*
 * Fills and saves an HTML tender-letter page shown in the embedded browser. For six template
 * codes, the load handler does the work itself. It records each element's initial value in
 * `values`, then writes project data, the bidder unit and the extended project fields into the
 * page's sys_ elements, then runs the page's own scripts. For other codes it defers to the base
 * handler. On close, changes are detected from the body flag, a missing stored file, or a
 * comparison against `values`. A changed page is written as UTF-8 HTML to the temp path, saved
 * into the project, and its sys_ values are stored as extended info. On open, the temp HTML is
 * made to exist: it is copied from the project store, from PBZB, or from the install template
 * folder.
 */
using NorvoBex;
using ComFunction = TorveRex.Bizlogic.ComFunction;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.WordShow;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace TorveRex.UI.MibeZo
{
    /// <summary>
    /// 江苏企业库的投标函及投标函附录
    /// </summary>
    [TBUIAttribute("22", true)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class HtmlShowForm :TorveRex.UI.WordShow. HtmlShowForm
    {
        protected override void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            #region Copy过来的独家专区逻辑

            // Only these six template codes take the custom fill below; the two codes in the next
            // branch and every other code go through the base handler first.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "whzqgc" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "DZHWCS" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WJZQYQDI" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YHHHGKZBHWCGFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NXXEFWSGFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "jzxfb")
            {
                if (e.Url.ToString() != webBrowser1.Url.ToString())//只有文档为当前窗口的Url时才开始执行。这样可以避免当某个页面中有多个Frame结构时会多次进入此方法
                    return;
                if (webBrowser1.ReadyState != WebBrowserReadyState.Complete) //若IE引擎没有加载完
                    return;
                // The layer covers mainPanel while the page is read and filled, and is removed by
                // HideOpaqueLayer once the scripts have run.
                ShowOpaqueLayer(mainPanel, 125, true);
                // The snapshot is taken before any sys_ field is filled. OnPrepareClose later
                // compares against it, so a field whose filled value differs from what the page
                // loaded with already counts as a change.
                values = new System.Collections.Generic.Dictionary<string, string>();
                foreach (string htmlid in ComFunction.GetHtmlAllElemnts(webBrowser1.Document))
                {
                    string tagvalue = ComFunction.GetHtmlValue(webBrowser1.Document, htmlid);
                    // Ids returned more than once keep their first value.
                    if (!values.ContainsKey(htmlid))
                    {
                        values.Add(htmlid, tagvalue);
                    }
                }
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectName", TBContext.ProjectFileInfo.CurrentProject.XiangMuMC, true);
                // sys_ProjectNo is first set from GCBH and then overwritten by XiangMuBM whenever
                // that code is non-empty.
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectNo", TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
                if (!string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.XiangMuBM))
                {
                    ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectNo", TBContext.ProjectFileInfo.CurrentProject.XiangMuBM, true);
                }
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ZBRName", TBContext.ProjectFileInfo.CurrentProject.ZBDL, true);

                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_JSDW", TBContext.ProjectFileInfo.CurrentProject.JSDW, false);

                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanName", TBContext.ProjectFileInfo.CurrentProject.GCMC, true);
                // "none" marks that no unit name was obtained. An empty or "none" value triggers
                // the certificate lookup again on each load, while the "none" check below keeps
                // the name out of the page.
                if (string.IsNullOrEmpty(TBContext.TBDW) || TBContext.TBDW == "none")
                {
                    try
                    {
                        // Any exception from the certificate proxy is swallowed and TBDW keeps the
                        // value it had before the call.
                        var res1 = TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertUnitName", null);
                        TBContext.TBDW = res1.CertUnitName;
                        if (string.IsNullOrEmpty(TBContext.TBDW))
                        {
                            TBContext.TBDW = "none";
                        }
                    }
                    catch { }
                }
                if (TBContext.TBDW != "none")
                {
                    ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_TBDW", TBContext.TBDW);
                }
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanNo", TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
                // These fields are written after the fixed ones, so a row whose KeyName matches a
                // fixed field (for example "ProjectName") replaces the value set above.
                foreach (DataRowView item in TBContext.ProjectFileInfo.GetProjectInforEx())
                {
                    ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_" + item["KeyName"].ToString(), item["KeyValue"].ToString());
                }
                // These are script functions defined in the loaded page; AddHeightList is skipped
                // while printing.
                webBrowser1.Document.InvokeScript("InitPage", new object[] { });
                if (!isOnPrint)
                {
                    webBrowser1.Document.InvokeScript("AddHeightList", new object[] { });
                }
                webBrowser1.Document.InvokeScript("clearOperBtn", new object[] { });
                // Until this flag is set, OnPrepareClose treats the page as unloaded and returns
                // without saving.
                isLoadComplete = true;
                HideOpaqueLayer();
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "QDXEWQD" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "QDXEYQD")
            {
                base.webBrowser1_DocumentCompleted(sender, e);
                // If the snapshot holds an empty Ept_CommitmentTime, today's date is written in
                // yyyy年MM月dd日 form. Because the snapshot itself stays empty, that field then
                // compares as changed on close.
                if (values.ContainsKey("Ept_CommitmentTime"))
                {
                    string tmpTime = values["Ept_CommitmentTime"];
                    if (string.IsNullOrEmpty(tmpTime))
                    {
                        tmpTime = DateTime.Now.ToString("yyyy年MM月dd日");
                        ComFunction.SetHtmlValueMult(webBrowser1.Document, "Ept_CommitmentTime", tmpTime, true);
                    }
                }
            }
            else
            {
                base.webBrowser1_DocumentCompleted(sender, e);
            }


            #endregion
        }

        /// <summary>
        /// Returns true early when nothing changed. Otherwise it saves, and in every path that
        /// reaches the end it returns whatever base.OnPrepareClose returns, including after a
        /// caught error.
        /// </summary>
        public override bool OnPrepareClose()
        {
            try
            {
                if (webBrowser1.Document == null || webBrowser1.Document.Body == null || !isLoadComplete)//未加载完，也不当做无修改
                {
                    return true;
                }
                //是否修改
                bool isChanged = false;
                if (webBrowser1.Document.Body.GetAttribute("changed") == "true")
                {
                    isChanged = true;
                    // The flag is cleared once read, so the next close does not see it again
                    // unless it is set anew.
                    webBrowser1.Document.Body.SetAttribute("changed", "");
                }
                // A node that has never been stored in the project counts as changed, so its first
                // close always saves it.
                if (!isChanged && !TBContext.ProjectFileInfo.ContainsFile(OpenNodeName, FileCatalog))
                {
                    isChanged = true;
                }
                if (!isChanged)
                {
                    System.Collections.Generic.Dictionary<string, string> tmpValues = new System.Collections.Generic.Dictionary<string, string>();
                    foreach (string htmlid in ComFunction.GetHtmlAllElemnts(webBrowser1.Document))
                    {
                        string tagvalue = ComFunction.GetHtmlValue(webBrowser1.Document, htmlid);
                        if (!tmpValues.ContainsKey(htmlid))
                        {
                            tmpValues.Add(htmlid, tagvalue);
                        }
                    }
                    if (values != null)
                    {
                        // Only ids present in both snapshots are compared, so elements added after
                        // load are ignored. Every differing element gets an onblur event (there is
                        // no break) before the save.
                        foreach (string key in values.Keys)
                        {
                            if (tmpValues.ContainsKey(key) && !string.Equals(values[key], tmpValues[key]))
                            {
                                ComFunction.HtmlRaiseEvent(webBrowser1.Document, key, "onblur");
                                isChanged = true;
                            }
                        }
                    }
                }
                if (!isChanged)
                    return true;

                // The encoding is set before getBuilder serializes the page together with the
                // form.css link line.
                webBrowser1.Document.Encoding = "utf-8";
                StringBuilder builder = getBuilder("    <link type=\"text/css\" href=\"form.css\" rel=\"stylesheet\" media=\"screen\" />\r\n",false);
                // The old file is removed first because FileMode.CreateNew throws when the file
                // already exists.
                TorveRex.Bizlogic.Common.FileOpi.Delete(TBContext.TemplateTmpPath + FileCatalog + ".html");
                System.IO.FileStream fsChe1 = new System.IO.FileStream(TBContext.TemplateTmpPath + FileCatalog + ".html", System.IO.FileMode.CreateNew, System.IO.FileAccess.Write);
                Byte[] bChe1 = Encoding.UTF8.GetBytes(builder.ToString());
                fsChe1.Write(bChe1, 0, bChe1.Length);
                fsChe1.Close();
                TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, TBContext.TemplateTmpPath + FileCatalog + ".html", "0");

                //投标函的内容还需要保存到ProjectTbinfo中，评估要用
                foreach (HtmlElement item in webBrowser1.Document.All)
                {
                    // Any id containing "sys_" qualifies. The key is the segment after the first
                    // underscore: "sys_ProjectName" gives "ProjectName", but "sys_Foo_Bar" gives
                    // only "Foo".
                    if (!string.IsNullOrEmpty(item.Id) && item.Id.Contains("sys_"))
                    {
                        string keyName = item.Id.Split('_')[1];
                        string keyValue = ComFunction.GetHtmlValue(webBrowser1.Document, item.Id);
                        TBContext.ProjectFileInfo.SaveProjectExInfor(keyName, keyValue);
                    }
                }
                if(TBContext.ProjectFileInfo.CurrentProject.AreaName== "DQ_ZTWZGJZB")
                {
                    if(TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode=="TLJSXMDZJYPTBZSG"|| TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLJSXMDZJYPTBZJL")
                    {
                        if (OpenNodeName == "投标函及投标函附录")
                        {
                            try
                            {
                                // The textarea id depends on the template code: TLJSXMDZJYPTBZJL
                                // reads Textarea193 and TLJSXMDZJYPTBZSG reads Textarea214.
                                string xh = (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLJSXMDZJYPTBZJL" ? "Textarea193" : "Textarea214");
                                string content = ComFunction.CleanInvalidXmlChars(ComFunction.GetHtmlValue(webBrowser1.Document, xh) ?? "", OpenNodeName + "-" + xh);
                                // Above 500 characters the code only logs and shows a message; the
                                // content is still passed to SaveProjectExInfor at its full
                                // length.
                                if (content.Length > 500)
                                {
                                    Log.Info("申请信用评价加分值超长(" + content.Length + ")，截断到" + 500);
                                    MsgBoxA.ShowError("申请信用评价加分值超出长度，请重新填写避免影响生成文件！");
                                }
                                TBContext.ProjectFileInfo.SaveProjectExInfor("申请信用评价加分", content);
                            }
                            catch(Exception ex)
                            {
                                Log.Error("保存申请信用评价加分扩展字段出错",ex);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // After an error is shown, control still falls through to base.OnPrepareClose.
                Log.Error("保存出错", exp);
                MsgBoxA.ShowError("保存出错：" + exp.Message);
            }
            return base.OnPrepareClose();
        }
        /// <summary>
        /// Returns false only when no template can be found; in every other case it makes sure the
        /// temp HTML file exists before the page is loaded.
        /// </summary>
        public override bool OnPrepareOpen()
        {
            //复制文件到指定目录并获取窗口名
            string tmpTemplatePath = TBContext.TemplateTmpPath + FileCatalog + ".html";
            if (!File.Exists(tmpTemplatePath))
            {

                string curTempPath = TBContext.ProjectFileInfo.GetFile(OpenNodeName, FileCatalog, "0", true, 0);
                // When the stored file is a Word document nothing is copied, so the install-folder
                // template below becomes the source.
                if (!ComFunction.IsWord(curTempPath))
                {
                    if (curTempPath == "")
                    {
                        // An empty path means the node has no stored file; PBZB is tried next, and
                        // a file found there is both copied and saved into the project.
                        curTempPath = TBContext.ProjectFileInfo.GetFileByPBZB(OpenNodeName, FileCatalog);

                        if (curTempPath != "" && !ComFunction.IsWord(curTempPath))
                        {
                            TBContext.FileOpi.Copy(curTempPath, tmpTemplatePath, true);
                            TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, tmpTemplatePath, "0");
                            Log.Error("从PBZB.XML里获取" + FileCatalog + "节点的文件流成功！");
                        }
                    }
                    else
                    {
                        TBContext.FileOpi.Copy(curTempPath, tmpTemplatePath, true);
                    }
                }
            }
            else if (OpenNodeName == "工程量清单计价投标报价汇总表" || OpenNodeName == "需评审的主要设备和材料用量、价格及差价汇总表" || OpenNodeName == "其他项目（暂列金额及暂估价）计价表")
            {
                // For these three nodes under JXFJSG_HLDJ, an existing temp file is replaced by
                // the stored one.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXFJSG_HLDJ")
                {
                    string curTempPath = TBContext.ProjectFileInfo.GetFile(OpenNodeName, FileCatalog, "0", true, 0);
                    if (!string.IsNullOrEmpty(curTempPath))
                    {
                        File.Delete(tmpTemplatePath);
                        // File.Move relocates the stored file rather than copying it, and the
                        // delete is needed because Move throws when the target exists.
                        File.Move(curTempPath, tmpTemplatePath);
                    }
                }
            }
            if (!File.Exists(tmpTemplatePath))
            {
                // The template-code subfolder is tried first, then the area's TbWordFile folder
                // itself.
                string orgTemplatePath = Application.StartupPath + @"\" + TBContext.Area + @"\TbWordFile\" + TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode + "" + @"\" + OpenNodeName + ".html";
                //vs中debug模式在这里获得的是\bin\Debug\
                if (!File.Exists(orgTemplatePath))
                {
                    orgTemplatePath = Application.StartupPath + @"\" + TBContext.Area + @"\TbWordFile\" + OpenNodeName + ".html";
                }
                if (!File.Exists(orgTemplatePath))
                {
                    //为了工程量清单计价工程可以不这么下载
                    if (OpenNodeName == "工程量清单计价投标报价汇总表" || OpenNodeName == "需评审的主要设备和材料用量、价格及差价汇总表" || OpenNodeName == "其他项目（暂列金额及暂估价）计价表")
                    {
                        // For these nodes under JXFJSG_HLDJ a missing template gets its own
                        // message instead of the generic error.
                        if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXFJSG_HLDJ")
                        {
                            MsgBoxA.ShowInformation("请先导入工程量清单，并转换成pdf！");
                            return false;
                        }
                    }
                    MsgBoxA.ShowError("该结点模板不存在，请与客服人服联系！");
                    return false;
                }
                // Overwrite is false here, which cannot fail on an existing file because this
                // branch runs only when the temp file is missing.
                TBContext.FileOpi.Copy(orgTemplatePath, tmpTemplatePath, false);
            }
            TBContext.CopyTempCtyle();            
            return true;
        }
    }
}
