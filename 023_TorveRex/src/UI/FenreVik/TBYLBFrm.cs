/*
 * Shows a bid-opening summary form in an embedded browser, fills it from the TBYiLanBiao table and
 * project data, writes edits back when it closes, and can render it to PDF. OnPrepareOpen makes
 * sure an HTML template sits in the template temp folder, and ShowLoad then points the browser at
 * it. When the document finishes loading, the handler fills the page, runs its scripts, snapshots
 * every element value and sets isLoadComplete. OnPrepareClose compares the page with the table
 * rows and that snapshot to decide whether the stored PDF is stale. ConvertToPDF saves first,
 * waits on isLoadComplete, then turns the page into static HTML and hands it to the PDF converter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.UI.WordShow;
using System.IO;

namespace TorveRex.UI.FenreVik
{
    /// <summary>
    /// 开标一览表
    /// </summary>
    
    [TBUIAttribute("9", true)]
    [TBUIAttribute("19", true)]
    public class TBYLBFrm : TorveRex.UI.WordShow.TBYLBFrm
    {
        /// <summary>
        /// Full path of the PDF written by ConvertToPDF, under the template temp folder and named
        /// after the open node.
        /// </summary>
        private string PDFFile;

        /// <summary>
        /// TBYiLanBiao rows with columns ID, MC, DW, Type and Value. They are loaded when the page
        /// finishes loading and read again in OnPrepareClose. An input named "text" plus the ID
        /// holds each row's value.
        /// </summary>
        protected DataView dv = new DataView();

        /// <summary>
        /// Returns false only when no template can be found. The lookup order is: an existing temp
        /// copy, then the node's stored binary, then the startup folder's area templates.
        /// </summary>
        public override bool OnPrepareOpen()
        {
            string nodename = "开标一览表";
            // For this template code the node name comes from OpenNodeName, so each envelope node
            // gets its own template file. Every other code shares the default name.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NNSJTSXFWFB")
            {
                nodename = OpenNodeName;
            }
            

            // FilePathName is set before any template check, so it is assigned even when this
            // method returns false.
            this.FilePathName = TBContext.ProjectFileInfo.GetFile(nodename, this.FileCatalog, "0", true, 0);
            string path = TBContext.TemplateTmpPath + nodename + ".html";
            if (!File.Exists(path))
            {
                // The stored binary is written out only when it is non-empty and is not a Word
                // document. Otherwise the startup-folder templates below are used.
                byte[] fileData = TBContext.ProjectFileInfo.GetFileBinary(this.OpenNodeName, this.FileCatalog, 0, "0");
                if ((fileData != null) && (fileData.Length != 0) && !ComFunction.IsWord(fileData))
                {
                    File.WriteAllBytes(path, fileData);
                }
            }
            if(!File.Exists(path))
            {
                // The subfolder named after the project's template code is tried first, then the
                // area's general TbWordFile folder.
                string pzfile = Application.StartupPath + "\\" + TBContext.Area + "\\TbWordFile\\" + TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode+ "\\" + nodename + ".html";
                if (!File.Exists(pzfile))
                {
                    pzfile = Application.StartupPath + "\\" + TBContext.Area + "\\TbWordFile\\" + nodename+ ".html";
                }
                if (!File.Exists(pzfile))
                {
                    // Neither template exists, so the form is not opened.
                    MsgBoxA.ShowError("该结点模板不存在，请与客服人员联系！");
                    return false;
                }
                TBContext.FileOpi.Copy(pzfile, path, false);
            }
            TBContext.CopyTempCtyle();
            return base.OnPrepareOpen();
        }

        /// <summary>
        /// Builds the same temp path as OnPrepareOpen, which must have run first so the file
        /// exists.
        /// </summary>
        public override void ShowLoad()
        {
            string nodename = "开标一览表";
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NNSJTSXFWFB")
            {
                nodename = OpenNodeName;
            }
            string tempFile = TBContext.TemplateTmpPath + nodename + ".html";
            webBrowser1.Url = new Uri(tempFile);

            base.ShowLoad();
        }

        /// <summary>
        /// Fills the page once the top-level document has fully loaded, then records a baseline of
        /// every element value for change detection.
        /// </summary>
        protected override void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted can also fire for frames or other URLs. Only the event for the
            // browser's own URL is handled.
            if (e.Url.ToString() != webBrowser1.Url.ToString())
                return;
            if (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
                return;

            // For this template code, each envelope node reads only the rows with its XFType: '0'
            // for the first envelope and '1' for the second. Any other node name leaves dv as it
            // was.
            if(TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NNSJTSXFWFB")
            {
                if (this.OpenNodeName == "开标一览表（第一信封）")
                {
                    dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBYiLanBiao where XFType = '0'");
                }
                else if(this.OpenNodeName == "开标一览表（第二信封）")
                {
                    dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBYiLanBiao where XFType = '1'");
                }
            }
            else
            {
                dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBYiLanBiao");
            }
            foreach (DataRowView row in dv)
            {
                // The page script InsertRow receives the name, ID, unit and a flag that is true
                // when Type is "0". The row's value then goes into the element named "text" plus
                // the ID, so the row with ID 3 fills "text3".
                webBrowser1.Document.InvokeScript("InsertRow", new object[] { Convertstr(row["MC"]), Convertstr(row["ID"]), Convertstr(row["DW"]), row["Type"].ToString() == "0" });
                ComFunction.SetHtmlValue(webBrowser1.Document, string.Concat(new object[] { "text", row["ID"] }), row["Value"].ToString());
            }

            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectName", TBContext.ProjectFileInfo.CurrentProject.XiangMuMC, false);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectNo", TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ZBRName", TBContext.ProjectFileInfo.CurrentProject.ZBDL, true);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_JSDW", TBContext.ProjectFileInfo.CurrentProject.JSDW, false);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanName", TBContext.ProjectFileInfo.CurrentProject.GCMC, false);

            // The bidder unit name is looked up only once. If the certificate gives an empty name,
            // "none" is stored so later loads skip the lookup. If the lookup throws, the error is
            // ignored and TBDW stays empty.
            if(string.IsNullOrEmpty(TBContext.TBDW))
            {
                try
                {
                    CaCerInfo certinfo = TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertUnitName", null);
                    TBContext.TBDW = certinfo.CertUnitName;
                    if(string.IsNullOrEmpty(TBContext.TBDW))
                    {
                        TBContext.TBDW = "none";
                    }
                }
                catch{}
            }
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_TBDW", TBContext.TBDW, false);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanNo", TBContext.ProjectFileInfo.CurrentProject.GCBH, false);

            // Extra project key/value pairs go into elements named "sys_" plus the key. Because
            // this runs after the fixed fields above, a key such as ProjectName would overwrite
            // sys_ProjectName.
            DataView projectInfo = TBContext.ProjectFileInfo.GetProjectInforEx();
            foreach (DataRowView row in projectInfo)
            {
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_" + row["KeyName"].ToString(), row["KeyValue"].ToString(), false);
            }

            // InitPage runs after all values are set. AddHeightList is skipped while printing,
            // because ConvertToPDF sets isOnPrint before a reload.
            webBrowser1.Document.InvokeScript("InitPage", new object[] { });
            if (!isOnPrint)
            {
                webBrowser1.Document.InvokeScript("AddHeightList", new object[] { });
            }

            // The snapshot is taken after the scripts run, so values they set count as the
            // baseline and not as edits. When IDs repeat, the first value is kept.
            values = new Dictionary<string, string>();
            List<string> allIds = ComFunction.GetHtmlAllElemnts(webBrowser1.Document);
            foreach (string id in allIds)
            {
                string value = ComFunction.GetHtmlValue(webBrowser1.Document, id);
                if (!values.ContainsKey(id))
                {
                    values.Add(id, value);
                }
            }
            // Set last. ConvertToPDF polls this flag and reads the document only after everything
            // above has finished.
            isLoadComplete = true;
        }

        /// <summary>
        /// Always returns true. Closing is never blocked; the method only saves edits and marks the
        /// PDF as stale when something changed.
        /// </summary>
        public override bool OnPrepareClose()
        {
            bool _isdirty = false;

            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NNSJTSXFWFB")
            {
                // No loaded document means nothing to compare, so the close goes ahead without
                // saving.
                if (webBrowser1.Document == null || webBrowser1.Document.Body == null)
                {
                    return true;
                }
                if (this.OpenNodeName == "开标一览表（第一信封）")
                {
                    dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBYiLanBiao where XFType = '0'");
                }
                else if (this.OpenNodeName == "开标一览表（第二信封）")
                {
                    dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBYiLanBiao where XFType = '1'");
                }
            }

            // Each row's input is compared with the Value column read from the database. Only rows
            // that differ are written back, and any such row marks the form dirty.
            foreach (DataRowView row in dv)
            {
                string value = ComFunction.GetHtmlValue(webBrowser1.Document, "text" + row["ID"].ToString());
                string oldvalue = row["value"].ToString();
                if (value != oldvalue)
                {
                    _isdirty = true;
                    TBContext.ProjectFileInfo.UpdateTBYiLanBiao(Convert.ToInt32(row["ID"]), value);
                }
            }

            // When no table value changed, every element is checked against the load-time
            // snapshot. A snapshot key that is missing now, or whose value differs, marks the form
            // dirty. Elements that exist only in the new page are not considered.
            if (!_isdirty)
            {
                Dictionary<string, string> NewValues = new Dictionary<string, string>();
                List<string> allIds = ComFunction.GetHtmlAllElemnts(webBrowser1.Document);
                foreach (string id in allIds)
                {
                    string value = ComFunction.GetHtmlValue(webBrowser1.Document, id);
                    if (!NewValues.ContainsKey(id))
                    {
                        NewValues.Add(id, value);
                    }
                }
                if (values != null)
                {
                    foreach (string key in values.Keys)
                    {
                        if (!NewValues.ContainsKey(key) || !values[key].Equals(NewValues[key]))
                        {
                            _isdirty = true;
                            break;
                        }
                    }
                }                
            }

            // Single quotes are doubled so the names can sit inside the SQL string literals below.
            string realName = (this.OpenNodeName ?? "").Replace("'", "''");
            string fileCatalog = (Convert.ToString(this.FileCatalog) ?? "").Replace("'", "''");
            // When TBFiles has no row for this node name and catalog, SaveFileBinary is called
            // with null data and empty strings.
            if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFiles where RealName='" + realName + "' and FileCatalog='" + fileCatalog + "'") == 0)
            {
                TBContext.ProjectFileInfo.SaveFileBinary(this.OpenNodeName, this.FileCatalog, null, "", "0");
            }
            // Any change deletes the stored PDF for this node, so an old rendering is not kept
            // with new data.
            if (_isdirty)
            {
                TBContext.ProjectFileInfo.DeletePDF(this.OpenNodeName, this.FileCatalog);
            }

            // A non-empty bidder unit typed on the page replaces the shared TBDW. That value is
            // what the next load fills into sys_TBDW.
            string tbdwvalue = ComFunction.GetHtmlValue(webBrowser1.Document, "sys_TBDW");
            if(!string.IsNullOrEmpty(tbdwvalue))
            {
                TBContext.TBDW = tbdwvalue;
            }
            
            return true;
        }

        /// <summary>
        /// Saves edits through OnPrepareClose, reloads the page if needed, and turns inputs and
        /// textareas into plain spans. The result is written as UTF-8 HTML, converted to PDF and
        /// stored. Progress is reported at 10, 50, 80, 99 and 100.
        /// </summary>
        public override void ConvertToPDF()
        {
            try
            {
                Application.DoEvents();

                // isOnPrint must be set before any reload so the load handler skips AddHeightList.
                this.isOnPrint = true;
                this.OnPrepareClose();
                // When the body is gone, isLoadComplete is reset and the template is loaded again.
                // The load handler sets the flag back to true when it finishes.
                if (webBrowser1.Document.Body == null)
                {
                    isLoadComplete = false;
                    string tempFile = TBContext.TemplateTmpPath + "开标一览表.html";
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NNSJTSXFWFB")
                    {
                        if (this.OpenNodeName == "开标一览表（第一信封）")
                        {
                            tempFile = TBContext.TemplateTmpPath + "开标一览表（第一信封）.html";
                        }
                        else if (this.OpenNodeName == "开标一览表（第二信封）")
                        {
                            tempFile = TBContext.TemplateTmpPath + "开标一览表（第二信封）.html";
                        }
                    }
                    webBrowser1.Url = new Uri(tempFile);
                }
                TBContext.FireDoProcess("", (decimal)10);
                // Pumps messages in 100 ms steps so the browser can raise DocumentCompleted. This
                // loop has no timeout.
                while (isLoadComplete == false)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                TBContext.FireDoProcess("", (decimal)50);
                webBrowser1.Document.Encoding = "utf-8";

                StringBuilder sb = new StringBuilder();
                sb.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3c.org/TR/1999/REC-html401-19991224/loose.dtd\">\r\n");
                sb.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
                sb.Append("<head id=\"ctl00_Head1\">\r\n");
                sb.Append("    <meta content=\"text/html; charset=utf-8\" http-equiv=\"Content-Type\">\r\n");
                sb.Append("    <link type=\"text/css\" href=\"form_print.css\" rel=\"stylesheet\" />\r\n");
                sb.Append("    <script type=\"text/javascript\" src=\"dtPicker/WdatePicker.js\"></script>\r\n");
                sb.Append("    <script type=\"text/javascript\" src=\"form.js\"></script>\r\n");
                sb.Append("</head>\r\n");
                string body = webBrowser1.Document.Body.OuterHtml;

                // Removes the first NumCtrlBar span. With no match, Value is empty, IndexOf
                // returns 0 and the body is rebuilt unchanged.
                Match numCtrlBarExpress = Regex.Match(body, @"<SPAN id=NumCtrlBar>[\s\S]*?</SPAN>");
                if (numCtrlBarExpress != null)
                {
                    int _start = body.IndexOf(numCtrlBarExpress.Value);
                    string _start_str = body.Substring(0, _start);
                    string _end_str = body.Substring(_start + numCtrlBarExpress.Value.Length);
                    body = _start_str + _end_str;
                }

                // Textareas become spans that wrap long text, because their contents would
                // otherwise print as form controls.
                body = new Regex("</textarea>", RegexOptions.IgnoreCase).Replace(body, "</span>");
                body = new Regex(@"<textarea [\s\S]*?>", RegexOptions.IgnoreCase).Replace(body, "<span style='word-warp:break-word;word-break:break-all'>");
                body = new Regex(@"BORDER-COLLAPSE: collapse", RegexOptions.IgnoreCase).Replace(body, "");

                // Each visible input with a non-empty value becomes a span holding its text, e.g.
                // <input type="text" value="12.5"> becomes <span class="showtxtinfo" >12.5</span>.
                // Empty, hidden, checkbox and radio inputs stay as they are.
                Regex regInput = new Regex(@"<input[\s\S]*?>", RegexOptions.IgnoreCase);
                MatchCollection matches = regInput.Matches(body);
                foreach (Match item in matches)
                {
                    string val = item.Value;

                    // A quoted value is tried first. If there is none, the unquoted form runs up
                    // to whitespace or '>', and quotes and '>' are trimmed off, so value=abc>
                    // gives abc.
                    Match mVal = new Regex("value=" + "\"" + @"[\s\S]*?" + "\"", RegexOptions.IgnoreCase).Match(val);
                    if (mVal == null || string.IsNullOrEmpty(mVal.Value))
                    {
                        mVal = new Regex(@"value=[\S]*?[\s|>]", RegexOptions.IgnoreCase).Match(val);
                    }
                    string svalue = "";
                    if (mVal != null && !string.IsNullOrEmpty(mVal.Value))
                    {
                        svalue = mVal.Value.Substring("value=".Length).TrimStart(new char[] { '"' }).TrimEnd(new char[] { '"' }).TrimEnd(new char[] { '>' });
                    }

                    Match mType = new Regex("type=" + "\"" + @"[\s\S]*?" + "\"", RegexOptions.IgnoreCase).Match(val);
                    if (mType == null || string.IsNullOrEmpty(mType.Value))
                    {
                        mType = new Regex(@"type=[\S]*?[\s|>]", RegexOptions.IgnoreCase).Match(val);
                    }
                    string stype = "";
                    if (mType != null && !string.IsNullOrEmpty(mType.Value))
                    {
                        stype = mType.Value.Substring("type=".Length).TrimStart(new char[] { '"' }).TrimEnd(new char[] { '"' }).TrimEnd(new char[] { '>' });
                    }
                    stype = stype.ToLower();

                    Match mClass = new Regex("class=" + "\"" + @"[\s\S]*?" + "\"", RegexOptions.IgnoreCase).Match(val);
                    if (mClass == null || string.IsNullOrEmpty(mClass.Value))
                    {
                        mClass = new Regex(@"class=[\S]*?[\s|>]", RegexOptions.IgnoreCase).Match(val);
                    }
                    string sclass = "";
                    if (mClass != null && !string.IsNullOrEmpty(mClass.Value))
                    {
                        sclass = mClass.Value.Substring("class=".Length).TrimStart(new char[] { '"' }).TrimEnd(new char[] { '"' }).TrimEnd(new char[] { '>' });
                    }
                    sclass = sclass.ToLower();
                    if (!string.IsNullOrEmpty(val) && !string.IsNullOrEmpty(svalue) && !stype.Contains("hidden") && !stype.Contains("checkbox") && !stype.Contains("radio"))
                    {
                        // Replace swaps every identical copy of this tag at once, so later matches
                        // with the same text find nothing left to replace.
                        body = body.Replace(val, "<span class=\"showtxtinfo\" >" + svalue + "</span>");
                    }
                }

                sb.Append(body);

                string htmlpath = TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + ".html";
                // The GUID name gives each conversion its own file, and CreateNew throws if that
                // name already exists.
                FileStream fs = new FileStream(htmlpath, FileMode.CreateNew, FileAccess.Write);
                byte[] writedata = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
                fs.Write(writedata, 0, writedata.Length);
                fs.Close();

                this.PDFFile = TBContext.TemplateTmpPath + this.OpenNodeName + ".pdf";

                ZtbFileExternalProxy proxy = new ZtbFileExternalProxy();
                string errmsg = proxy.ConvertFile2PDF(htmlpath, this.PDFFile, true, true);
                if (!string.IsNullOrEmpty(errmsg))
                {
                    // A non-empty message from the converter is raised as an exception, so the
                    // catch below logs it and reports it.
                    throw new Exception(errmsg);
                }

                TBContext.FireDoProcess("", (decimal)80);
                // The temporary HTML is deleted only after a successful conversion. On failure it
                // stays in the temp folder.
                File.Delete(htmlpath);

                // The PDF file is stored under the node name and catalog, matching the entry that
                // OnPrepareClose deletes when the data changes.
                TBContext.ProjectFileInfo.SavePDF(this.OpenNodeName, this.FileCatalog, this.PDFFile);
                TBContext.FireDoProcess("", (decimal)99);
                TBContext.FireDoProcess("", (decimal)100);
                base.ConvertToPDF();
            }
            catch (Exception e)
            {
                Log.Error("转换PDF失败", e);
                MsgBoxA.ShowError("转换PDF失败：" + e.Message);

                // Progress is pushed to 100 so the progress display finishes, then the exception
                // is rethrown to the caller.
                TBContext.FireDoProcess("", (decimal)100);
                throw e;
            }
        }
    }
}
