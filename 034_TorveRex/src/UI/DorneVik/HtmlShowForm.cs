/*
 * Opens a form page as a local HTML file in a WebBrowser, fills it with project and bidder data,
 * and turns it into a PDF that is saved back to the project. OnPrepareOpen runs first and makes
 * sure tmp\<FileCatalog>.html exists, either fetched from the project store or copied from a
 * shipped template. When the browser finishes loading, webBrowser1_DocumentCompleted writes unit
 * names, links and extended project values into the page, calls its InitPage script and sets
 * isLoadComplete. ConvertToPDF waits on that flag, rebuilds the page as standalone HTML with
 * filled inputs turned into plain text spans, converts it to a PDF and passes the PDF path to
 * SavePDF.
 */
using TorveRex.Bizlogic;
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using log4net;
using Alvorio.Common;
using System.IO;
using AlvorioWinLib.Common;
using System.Text.RegularExpressions;
using Alvorio.ZTB.Core;
using System.Xml.XPath;


namespace TorveRex.UI.DorneVik
{
    [TBUIAttribute("22", true)]
    public class HtmlShowForm : TorveRex.UI.WordShow.HtmlShowForm
    {
        /// <summary>
        /// Path of the PDF last produced by ConvertToPDF, stored in the tmp folder as
        /// &lt;FileCatalog&gt;.pdf; it stays empty until a conversion runs.
        /// </summary>
        string PDFFile = "";
        /// <summary>
        /// Returns false when no HTML source can be found for the node, so the form should not
        /// open; otherwise the local HTML file is in place and the style sheet has been copied.
        /// </summary>
        public override bool OnPrepareOpen()
        {
            // All working files live in a tmp folder under the template path; it is created on
            // demand because the later File.Move, File.Copy and PDF output all write into it.
            string locPath = this.TBContext.GetTemplatePath() + "\\tmp";
            if (Directory.Exists(locPath) == false)
            {
                Directory.CreateDirectory(locPath);
            }
            // For a template path C:\T and FileCatalog A1, the local page is C:\T\tmp\A1.html, and
            // the same name is used again in ConvertToPDF.
            string locWordFile = locPath + "\\"+this.FileCatalog+".html";
            if (File.Exists(locWordFile) == false)
            {

                //先从数据库中获取文件
                string tempfile = this.TBContext.ProjectFileInfo.GetFile(this.OpenNodeName, this.FileCatalog,true);
                // A null or empty result means the store holds no file for this node, so the local
                // file stays absent and the shipped template below is used.
                if (!string.IsNullOrEmpty(tempfile))
                {
                    // The target is missing in this branch, so the delete is a no-op that only
                    // mirrors the branch below.
                    File.Delete(locWordFile);
                    File.Move(tempfile, locWordFile);
                }
            }
            else if (this.OpenNodeName == "工程量清单计价投标报价汇总表" || this.OpenNodeName == "工料单价(定额)计价投标报价汇总表" || this.OpenNodeName == "需评审的主要设备和材料用量、价格及差评汇总表" || this.OpenNodeName == "招标人其他项目(暂列金额及暂估价)计价明细表")
            {
                //清单类结点总是从数据库中重新获取文件
                string tempfile = this.TBContext.ProjectFileInfo.GetFile(this.OpenNodeName, this.FileCatalog, true);
                // The four list nodes are refreshed from the store even when a local copy exists,
                // so a newer stored version replaces it.
                if (!string.IsNullOrEmpty(tempfile))
                {
                    // The existing local copy must be removed first, because File.Move fails when
                    // the destination already exists.
                    File.Delete(locWordFile);
                    File.Move(tempfile, locWordFile);
                }
            }


            // Falls back to the shipped template under
            // StartupPath\<Area>\TbWordFile\<OpenNodeName>.html when neither a local nor a stored
            // file exists.
            if (File.Exists(locWordFile) == false)
            {
                //拷贝模板文件
                string locDefaultFile = System.Windows.Forms.Application.StartupPath + "\\" + this.TBContext.Area + "\\TbWordFile\\" + this.OpenNodeName + ".html";
                if (File.Exists(locDefaultFile) == false)
                {
                    // For the four list nodes a missing template means the list has not been
                    // imported and converted yet, so the user gets an information prompt instead
                    // of an error.
                    if (this.OpenNodeName == "工程量清单计价投标报价汇总表" || this.OpenNodeName == "工料单价(定额)计价投标报价汇总表" || this.OpenNodeName == "需评审的主要设备和材料用量、价格及差评汇总表" || this.OpenNodeName == "招标人其他项目(暂列金额及暂估价)计价明细表")
                    {
                        MsgBox.ShowInformation("请先导入工程量清单，并转换成pdf！");
                        return false;
                    }
                    MsgBox.ShowError("该结点模板不存在，请与客服人服联系！");
                    return false;
                }
                File.Copy(locDefaultFile, locWordFile);
            }

            //拷贝样式表
            this.TBContext.CopyTempCtyle();

            return true;
        }

        /// <summary>
        /// Runs each time the browser finishes loading a page; the base handler runs first, and
        /// only after all field values are filled is isLoadComplete set, which releases the wait
        /// loop in ConvertToPDF.
        /// </summary>
        protected override void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            base.webBrowser1_DocumentCompleted(sender, e);


            //更新投标人单位名称
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ZBRName", this.TBContext.ProjectFileInfo.CurrentProject.JSDW, true);


            //获取投标单位名称
            if (string.IsNullOrEmpty(TBContext.TBDW))
            {
                //先获取加密锁中投标单位
                AlvoRioCA.CAInit(this.TBContext.BasicDB.Bid_CAType);
                // The unit name is read from the certificate only when initialisation returns 1;
                // any other result leaves TBDW empty.
                if (AlvoRioCA.EpCertInit(0, "", "") == 1)
                {
                    this.TBContext.TBDW = AlvoRioCA.GetCertUnitName();
                }

                if (string.IsNullOrEmpty(this.TBContext.TBDW))
                {
                    // The "none" marker stops the certificate lookup from repeating on every page
                    // load and prevents the unit-name fields from being overwritten below.
                    this.TBContext.TBDW = "none";
                }
            }


            //替换单位名称
            if (this.TBContext.TBDW != "none")
            {
                ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_单位名称", this.TBContext.TBDW, false);
            }


            //单位名称及注册建造师链接
            HtmlElement htmlEle_Link = webBrowser1.Document.GetElementById("单位名称链接");
            // Pages without this element skip it; the same null check applies to each element
            // looked up by id below.
            if (htmlEle_Link != null)
            {
                htmlEle_Link.InnerText = this.TBContext.ProjectFileInfo.GetProjectInforEx("单位名称");
                htmlEle_Link.SetAttribute("href", this.TBContext.ProjectFileInfo.GetProjectInforEx("单位名称链接"));
            }

            htmlEle_Link = webBrowser1.Document.GetElementById("注册建造师姓名链接");
            if (htmlEle_Link != null)
            {
                htmlEle_Link.InnerText = this.TBContext.ProjectFileInfo.GetProjectInforEx("注册建造师姓名");
            }

            // Only these five template codes fill the handover and completion quality fields; any
            // other code leaves those elements untouched.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHS" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSFJ" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZHPG" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSLH" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSJTAQ")
            {
                HtmlElement htmlEle_JiaoGongYS = webBrowser1.Document.GetElementById("JiaoGongYS");
                if (htmlEle_JiaoGongYS != null)
                {
                    htmlEle_JiaoGongYS.InnerText = this.TBContext.ProjectFileInfo.GetProjectInforEx("交工质量评定");
                }

                HtmlElement htmlEle_JunGongYS = webBrowser1.Document.GetElementById("JunGongYS");
                if (htmlEle_JunGongYS != null)
                {
                    htmlEle_JunGongYS.InnerText = this.TBContext.ProjectFileInfo.GetProjectInforEx("竣工质量评定");
                }
            }

            // The same five codes also restore every extended project entry, so the page shows
            // values saved earlier.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHS" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSFJ" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZHPG" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSLH" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSJTAQ")
            {
                //还原项目信息中其他扩展信息
                DataView view = this.TBContext.ProjectFileInfo.GetProjectInforEx();
                foreach (DataRowView drv in view)
                {
                    // Each row's KeyName is used as the field name on the page and its KeyValue as
                    // the text written into it.
                    ComFunction.SetHtmlValueMult(webBrowser1.Document, Convert.ToString(drv["KeyName"]), Convert.ToString(drv["KeyValue"]), false);
                }
            }

            //初始化界面
            webBrowser1.Document.InvokeScript("InitPage");


            // Setting this last guarantees that a waiting ConvertToPDF sees a fully filled page.
            isLoadComplete = true;
        }

        /// <summary>
        /// Builds the PDF from the live page when it has a body, or from the saved HTML file
        /// otherwise, then stores it with SavePDF; exceptions are passed on to the caller.
        /// </summary>
        public override void ConvertToPDF()
        {
            try
            {
                isOnPrint = true;
                this.OnPrepareClose();

                // A null Body means no page is loaded, so the local file is loaded again and the
                // flag is cleared, making the loop below wait until DocumentCompleted finishes.
                if (this.webBrowser1.Document.Body == null)
                {
                    isLoadComplete = false;
                    //加载页面并等页面加载完后才能继续操作
                    string locPath = this.TBContext.GetTemplatePath() + "\\tmp";
                    string locWordFile = locPath + "\\" + this.FileCatalog + ".html";
                    this.webBrowser1.Url = new Uri(locWordFile);
                }

                this.TBContext.FireDoProcess("", 10);
                // Application.DoEvents lets the browser's load events run on this UI thread;
                // without it DocumentCompleted could not fire and the flag would stay false.
                while (!this.isLoadComplete)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }

                //转换成PDF
                if (this.webBrowser1.Document.Body != null)
                {
                    webBrowser1.Document.Encoding = "utf-8";
                    StringBuilder builder = new StringBuilder();
                    // The header replaces the page's own head because only the body markup is
                    // copied below, and it declares UTF-8 to match the bytes written later.
                    builder.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3c.org/TR/1999/REC-html401-19991224/loose.dtd\">\r\n");
                    builder.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
                    builder.Append("<head id=\"ctl00_Head1\">\r\n");
                    builder.Append("    <meta content=\"text/html; charset=utf-8\" http-equiv=\"Content-Type\">\r\n");
                    // The style sheet and scripts use relative paths, so they resolve against the
                    // tmp folder where the temporary HTML file is written.
                    builder.Append("    <link type=\"text/css\" href=\"form_print.css\" rel=\"stylesheet\" />\r\n");
                    builder.Append("    <script type=\"text/javascript\" src=\"dtPicker/WdatePicker.js\"></script>\r\n");
                    builder.Append("    <script type=\"text/javascript\" src=\"form.js\"></script>\r\n");
                    builder.Append("</head>\r\n");

                    string htmlString = this.webBrowser1.Document.Body.OuterHtml;
                    // The lazy pattern stops at the first </SPAN>, so only the NumCtrlBar span and
                    // its content up to that tag are removed from the output.
                    Match match1 = System.Text.RegularExpressions.Regex.Match(htmlString, "<SPAN id=NumCtrlBar>[\\s\\S]*?</SPAN>");
                    if (match1 != null)
                    {
                        int pindex = htmlString.IndexOf(match1.Value);
                        string tempstr1 = htmlString.Substring(0, pindex);
                        string tempstr2 = htmlString.Substring(pindex + match1.Value.Length);
                        htmlString = tempstr1 + tempstr2;
                    }


                    // Finds the date-picker frame and removes the enclosing DIV, from the last
                    // "<DIV" before it through the next "</DIV>".
                    int tempindex = htmlString.IndexOf("DatePicker.htm");
                    if (tempindex > 0)
                    {
                        int sindex = htmlString.LastIndexOf("<DIV", tempindex);
                        int nextindex = htmlString.IndexOf("</DIV>", tempindex);
                        // The +6 is the length of "</DIV>"; with sindex 100 and nextindex 180 the
                        // cut is 86 characters, ending just after the closing tag.
                        string tempstr = htmlString.Substring(sindex, nextindex - sindex + 6);
                        htmlString = htmlString.Replace(tempstr, "");
                    }

                    builder.Append(htmlString);
                    string body = builder.ToString();

                    //替换单行控件
                    Regex r = new System.Text.RegularExpressions.Regex("<INPUT[\\s\\S]*?</INPUT>", RegexOptions.IgnoreCase);
                    foreach (Match returnValue in r.Matches(body))
                    {
                        string str = returnValue.Value;
                        // A quoted value="..." is tried first, and the unquoted form value=xyz
                        // followed by whitespace is used only when no quoted form exists.
                        Match match = new Regex("value=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(str);
                        if (match == null || string.IsNullOrEmpty(match.Value))
                        {
                            match = new Regex("value=[\\S]*?\\s", RegexOptions.IgnoreCase).Match(str);
                        }
                        string value = "";
                        if (match != null && !string.IsNullOrEmpty(match.Value))
                        {
                            // For value="12.5" the text after "value=" is "12.5" with its quotes,
                            // and trimming quotes and a trailing > leaves 12.5.
                            value = match.Value.Substring("value=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');
                        }


                        match = new Regex("type=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(str);
                        if (match == null || string.IsNullOrEmpty(match.Value))
                        {
                            match = new Regex("type=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(str);
                        }
                        string type = "";
                        if (match != null && !string.IsNullOrEmpty(match.Value))
                        {
                            type = match.Value.Substring("type=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');
                        }
                        // Type and class are lower-cased so that the checks below match regardless
                        // of how the attributes were written.
                        type = type.ToLower();

                        match = new Regex("class=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(str);
                        if (match == null || string.IsNullOrEmpty(match.Value))
                        {
                            match = new Regex("class=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(str);
                        }
                        string formClass = "";
                        if (match != null && !string.IsNullOrEmpty(match.Value))
                        {
                            formClass = match.Value.Substring("class=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');
                        }
                        formClass = formClass.ToLower();

                        // Hidden fields, checkboxes, radios, date inputs (class wdate) and inputs
                        // with an empty value stay untouched. Every other input becomes a plain
                        // text span so the PDF shows only the entered text.
                        if (!string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(value) && !type.Contains("hidden") && !type.Contains("checkbox") && !type.Contains("radio") && !formClass.Contains("wdate"))
                        {
                            // Replace swaps every identical occurrence at once, so a duplicate
                            // input found later in the loop no longer exists and is left as it is.
                            body = body.Replace(str, "<span class=\"showtxtinfo\" >" + value + "</span>");
                        }
                    }


                    //替换多行控件
                    r = new System.Text.RegularExpressions.Regex("<input[\\s\\S]*?>", RegexOptions.IgnoreCase);
                    foreach (Match returnValue in r.Matches(body))
                    {
                        string str = returnValue.Value;
                        Match match = new Regex("value=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(str);
                        if (match == null || string.IsNullOrEmpty(match.Value))
                        {
                            match = new Regex("value=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(str);
                        }
                        string value = "";
                        if (match != null && !string.IsNullOrEmpty(match.Value))
                        {
                            value = match.Value.Substring("value=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');
                        }


                        match = new Regex("type=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(str);
                        if (match == null || string.IsNullOrEmpty(match.Value))
                        {
                            match = new Regex("type=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(str);
                        }
                        string type = "";
                        if (match != null && !string.IsNullOrEmpty(match.Value))
                        {
                            type = match.Value.Substring("type=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');
                        }
                        type = type.ToLower();

                        match = new Regex("class=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(str);
                        if (match == null || string.IsNullOrEmpty(match.Value))
                        {
                            match = new Regex("class=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(str);
                        }
                        string formClass = "";
                        if (match != null && !string.IsNullOrEmpty(match.Value))
                        {
                            formClass = match.Value.Substring("class=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');
                        }
                        formClass = formClass.ToLower();

                        if (!string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(value) && !type.Contains("hidden") && !type.Contains("checkbox") && !type.Contains("radio") && !formClass.Contains("wdate"))
                        {
                            body = body.Replace(str, "<span class=\"showtxtinfo\" >" + value + "</span>");
                        }
                    }


                    // A GUID file name keeps each conversion's temporary HTML separate, and
                    // FileMode.CreateNew fails rather than overwrite an existing file.
                    string tempHtmlFile = this.TBContext.GetTemplatePath() + "\\tmp\\" + Guid.NewGuid().ToString() + ".html";
                    FileStream fs = new FileStream(tempHtmlFile, FileMode.CreateNew, FileAccess.Write);
                    // The bytes are encoded as UTF-8 to match the charset declared in the header.
                    byte[] data = Encoding.UTF8.GetBytes(body);
                    fs.Write(data, 0, data.Length);
                    fs.Close();


                    this.PDFFile = this.TBContext.GetTemplatePath() + "\\tmp\\" + this.FileCatalog + ".pdf";
                    this.TBContext.FireDoProcess("", 50);
                    Alvorio.Common.HtmlPrintSetting setting = new Alvorio.Common.HtmlPrintSetting();
                    // The page can request landscape output through a Landscape="true" attribute
                    // on its body; any other value keeps the default setting.
                    if (webBrowser1.Document.Body.GetAttribute("Landscape") == "true")
                    {
                        setting.Landscape = true;
                    }

                    new ConvertToPDF().ConvertHtml2PDF(tempHtmlFile, this.PDFFile, setting);
                    // The temporary HTML is deleted only after the converter has finished with it.
                    File.Delete(tempHtmlFile);


                }
                else
                {
                    // With no body even after waiting, the saved local HTML file is converted as
                    // it is with default settings, so inputs are not turned into spans.
                    string locPath = this.TBContext.GetTemplatePath() + "\\tmp";
                    string locWordFile = locPath + "\\" + this.FileCatalog + ".html";
                    this.PDFFile = locPath + "\\" + this.FileCatalog + ".pdf";
                    this.TBContext.FireDoProcess("", 50);
                    new ConvertToPDF().ConvertHtml2PDF(locWordFile, this.PDFFile);
                }





                // The PDF produced above, whichever branch made it, is stored against the node
                // name and file catalog.
                this.TBContext.ProjectFileInfo.SavePDF(this.OpenNodeName, this.FileCatalog, this.PDFFile);
                this.TBContext.FireDoProcess("", 80);
                this.TBContext.FireDoProcess("", 100);


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
