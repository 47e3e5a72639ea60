/*
 * Hosts an HTML bid form in the inherited web browser, fills it with project data, writes edits
 * back to the project, and converts the form to PDF. When a page finishes loading,
 * webBrowser1_DocumentCompleted snapshots every element value into values, fills project fields
 * and runs page scripts, and only then sets isLoadComplete. For template SZYQZSFB, OnPrepareClose
 * compares the live values with that snapshot and rewrites the HTML file and extended info; other
 * templates go to the base class. ConvertToPDF calls OnPrepareClose first, waits on
 * isLoadComplete, turns form controls into plain spans and hands a temporary HTML file to an
 * external converter. ConvertToChinese supplies the uppercase amount text written during loading.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.UI.WordShow;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen
{
    /// <summary>
    /// 江苏地区Html显示与编辑界面
    /// </summary>
    [TBUI("22", true)]
    [ComVisible(true)]
    public class HtmlShowForm : TorveRex.UI.WordShow.HtmlShowForm
    {

        #region 构造函数

        public HtmlShowForm() : base()
        {
            // Lets script in the page call public members of this form through window.external,
            // which the COM visibility on the class allows.
            this.webBrowser1.ObjectForScripting = this;
        }

        #endregion

        #region 重写方法

        /// <summary>
        /// 转化为pdf格式
        /// </summary>
        public override void ConvertToPDF()
        {
            try
            {
                // With isOnPrint set, webBrowser1_DocumentCompleted skips AddHeightList, the
                // onblur events and highLight, so a page reloaded for printing is only filled.
                this.isOnPrint = true;
                // Saves pending edits first so the HTML on disk matches the page; the returned
                // value is not used here.
                this.OnPrepareClose();
                //1)打开电子标书或以模板方式打开标书
                if (this.webBrowser1.Document.Body == null)
                {
                    // When no body is loaded, the flag is cleared before navigating, so the wait
                    // loop below holds until the new page's DocumentCompleted sets it again; for
                    // FileCatalog "A" the page is TemplateTmpPath + "A.html".
                    this.isLoadComplete = false;
                    string htmlPath = this.TBContext.TemplateTmpPath + this.FileCatalog + ".html";
                    this.webBrowser1.Url = new Uri(htmlPath);
                }
                this.TBContext.FireDoProcess("", 10);

                //等待附件页面加载完毕
                while (!this.isLoadComplete)
                {
                    // DoEvents pumps messages so DocumentCompleted can run on this same UI thread;
                    // if the page never completes, this loop does not end.
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                //检查页面投标报价大写金额,投标函及投标函附件   

                if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGHSSGSFWB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGHSSGSFWBX")
                {
                    // Only the form whose catalog belongs to the row with FileLX = 1 is checked;
                    // the two template groups differ only in which element holds the amount in
                    // words.
                    string tbhFileCatalog = this.TBContext.ProjectFileInfo.ExecuteToString("select FileCataLog from TBFileForm Where FileLX = 1", null);
                    if (this.FileCatalog.Equals(tbhFileCatalog))
                    {
                        string moneybig = "";
                        if (this.webBrowser1.Document != null)
                        {
                            moneybig = ComFunction.GetHtmlValue(this.webBrowser1.Document, "MoneyBig");
                        }
                        if (string.IsNullOrEmpty(moneybig))
                        {
                            // An empty amount in words stops the conversion; DocumentCompleted
                            // clears that field when the stored amount has changed, so the user
                            // must re-enter it.
                            throw new Exception("投标函中报价大写尚未填写，请返回填写并重新转换！");
                        }
                    }
                }
                else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGYSSGSFWB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGYSSGSFWBX")
                {
                    string tbhFileCatalog = this.TBContext.ProjectFileInfo.ExecuteToString("select FileCataLog from TBFileForm Where FileLX = 1", null);
                    if (this.FileCatalog.Equals(tbhFileCatalog))
                    {
                        string moneybig = "";
                        if (this.webBrowser1.Document != null)
                        {
                            moneybig = ComFunction.GetHtmlValue(this.webBrowser1.Document, "EP_投标报价大写");
                        }
                        if (string.IsNullOrEmpty(moneybig))
                        {
                            throw new Exception("投标函中报价大写尚未填写，请返回填写并重新转换！");
                        }
                    }
                }
                // With a loaded body the live DOM is converted; otherwise the saved HTML file is
                // converted directly, always with the horizontal flag true.
                if (this.webBrowser1.Document.Body != null)
                {
                    this.webBrowser1.Document.Encoding = "utf-8";
                    // The page markup is built with the print stylesheet, unlike the screen
                    // stylesheet used when saving in OnPrepareClose.
                    StringBuilder sbHtml = this.getBuilder("    <link type=\"text/css\" href=\"form_print.css\" rel=\"stylesheet\" />\r\n", false);
                    //textarea替换成span，解决word转PDF，文字丢失的问题
                    string sbReplaceTextArea = sbHtml.ToString();
                    // Closing tags are swapped first, then opening tags; the opening pattern needs
                    // a space after the tag name, so a bare "<textarea>" is left unchanged.
                    sbReplaceTextArea = new Regex("</textarea>", RegexOptions.IgnoreCase).Replace(sbReplaceTextArea, "</span>");
                    sbReplaceTextArea = new Regex("<textarea [\\s\\S]*?>", RegexOptions.IgnoreCase).Replace(sbReplaceTextArea, "<span style='word-warp:break-word;word-break:break-all'>");

                    // Inputs are matched up to the first ">", so a ">" inside an attribute value
                    // ends the match early.
                    Regex regex = new Regex(@"<input[\s\S]*?>", RegexOptions.IgnoreCase);
                    foreach (Match match in regex.Matches(sbReplaceTextArea))
                    {

                        // Full-width spaces are removed, and this stripped text is also what
                        // Replace looks for at the end of the loop.
                        string matchStr = match.Value.Replace("　", "");
                        // The quoted form is tried first; the fallback takes an unquoted value up
                        // to whitespace or ">", e.g. value=abc> gives "value=abc>", and the trims
                        // below give "abc".
                        Match subMatch = new Regex(@"value=""[\s\S]*?""", RegexOptions.IgnoreCase).Match(matchStr);
                        if (subMatch == null || string.IsNullOrEmpty(subMatch.Value))
                        {
                            subMatch = new Regex(@"value=[\S]*?[\s|>]", RegexOptions.IgnoreCase).Match(matchStr);
                        }
                        string valueText = "";
                        if (subMatch != null && !string.IsNullOrEmpty(subMatch.Value))
                        {
                            // For value="x y" this yields x y; an unquoted value ending in a space
                            // keeps the space, because only quotes and ">" are trimmed.
                            valueText = subMatch.Value.Substring("value=".Length).
                                          TrimStart('"').TrimEnd('"').TrimEnd('>');
                        }

                        // Type is found the same way and lower-cased below, so "Hidden" and
                        // "HIDDEN" both match the hidden test.
                        subMatch = new Regex("type=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(matchStr);
                        if (subMatch == null || string.IsNullOrEmpty(subMatch.Value))
                        {
                            subMatch = new Regex(@"type=[\S]*?[\s|>]", RegexOptions.IgnoreCase).Match(matchStr);
                        }
                        string typeText = "";
                        if (subMatch != null && !string.IsNullOrEmpty(subMatch.Value))
                        {
                            typeText = subMatch.Value.Substring("type=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');
                        }
                        typeText = typeText.ToLower();

                        // The class is lower-cased as well, so the wdate test ignores case.
                        subMatch = new Regex("class=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(matchStr);
                        if (subMatch == null || string.IsNullOrEmpty(subMatch.Value))
                        {
                            subMatch = new Regex(@"class=[\S]*?[\s|>]", RegexOptions.IgnoreCase).Match(matchStr);
                        }
                        string classText = "";
                        if (subMatch != null && !string.IsNullOrEmpty(subMatch.Value))
                        {
                            classText = subMatch.Value.Substring("class=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');
                        }
                        classText = classText.ToLower();

                        // Inputs that are empty, hidden, checkboxes, radios or date pickers (class
                        // wdate) are left as they are. Every other input is replaced by a plain span
                        // showing its value.
                        if (!string.IsNullOrEmpty(matchStr) && !string.IsNullOrEmpty(valueText)
                            && !typeText.Contains(@"hidden") && !typeText.Contains(@"checkbox") && !typeText.Contains(@"radio") && !classText.Contains(@"wdate"))
                        {
                            // string.Replace changes every identical copy of this input at once,
                            // so later duplicate matches find nothing left to replace.
                            sbReplaceTextArea = sbReplaceTextArea.Replace(matchStr, "<span class=\"showtxtinfo\" >" + valueText + "</span>");
                        }
                    }

                    // Each select element, from its opening tag to its closing tag, becomes a span
                    // holding the text of one option.
                    Regex selectRegex = new Regex(@"<SELECT[\s\S]*?</SELECT>", RegexOptions.IgnoreCase);
                    foreach (Match match in selectRegex.Matches(sbReplaceTextArea))
                    {
                        string matchStr = match.Value;
                        // The selected option supplies the text. Without one, the first option in
                        // the select is used instead.
                        Match subMatch = new Regex(@"<OPTION selected[\s\S]*?</OPTION>", RegexOptions.IgnoreCase).Match(matchStr);
                        if (subMatch == null || string.IsNullOrEmpty(subMatch.Value))
                        {
                            subMatch = new Regex(@"<OPTION[\s\S]*?</OPTION>", RegexOptions.IgnoreCase).Match(matchStr);
                        }
                        if (subMatch != null && !string.IsNullOrEmpty(subMatch.Value))
                        {
                            // The opening option tag is removed by a case-insensitive regex, but
                            // the closing tag is removed by an exact, case-sensitive string match.
                            string htmlText = new Regex(@"<OPTION[^>]*>", RegexOptions.IgnoreCase).Replace(subMatch.Value, "").Replace(@"</OPTION>", "");
                            sbReplaceTextArea = sbReplaceTextArea.Replace(matchStr, "<span class=\"showtxtinfo\" >" + htmlText + "</span>");

                        }
                    }

                    //2）生成临时文件
                    string tmpHtmlFile = this.TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + ".html";
                    // A new GUID name lets CreateNew succeed without overwriting an existing file.
                    FileStream fs = new FileStream(tmpHtmlFile, FileMode.CreateNew, FileAccess.Write);
                    // The bytes are UTF-8 to match the Encoding set on the document above.
                    byte[] buffer = Encoding.UTF8.GetBytes(sbReplaceTextArea);
                    fs.Write(buffer, 0, buffer.Length);
                    fs.Close();
                    //3)转化文件
                    this.PDFFile = this.TBContext.TemplateTmpPath + this.FileCatalog + ".pdf";
                    this.TBContext.FireDoProcess("", 50);
                    //是否横版打印
                    bool horizontal = false;
                    // Only the exact attribute value "true" selects horizontal output.
                    if (this.webBrowser1.Document.Body.GetAttribute("Landscape") == @"true")
                    {
                        horizontal = true;
                    }
                    // The converter returns an empty string on success; any other text is thrown
                    // as an error, and the temporary file is then not deleted.
                    string msg = new ZtbFileExternalProxy().ConvertFile2PDF(tmpHtmlFile, this.PDFFile, horizontal, true);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        throw new Exception(msg);
                    }
                    File.Delete(tmpHtmlFile);
                }
                else//4) 以模板方式转换
                {
                    string htmlPath = this.TBContext.TemplateTmpPath + this.FileCatalog + ".html";
                    this.PDFFile = this.TBContext.TemplateTmpPath + this.FileCatalog + ".pdf";
                    this.TBContext.FireDoProcess("", 50);
                    string msg = new ZtbFileExternalProxy().ConvertFile2PDF(htmlPath, this.PDFFile, true, true);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        throw new Exception(msg);
                    }
                }
                //保存PDF文件
                this.TBContext.ProjectFileInfo.SavePDF(this.OpenNodeName, this.FileCatalog, this.PDFFile);
                this.TBContext.FireDoProcess("", 80);
                this.TBContext.FireDoProcess("", 100);
            }
            catch (Exception ex)
            {
                // Every failure, including the missing-amount messages, passes on to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 设置值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void webBrowser1_DocumentCompleted(object sender,
                                               WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted also fires for frames; only the top document, and only once it is
            // fully complete, is processed.
            if (e.Url.ToString() != this.webBrowser1.Url.ToString())
            {
                return;
            }
            if (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
            {
                return;
            }
            // The opaque layer covers mainPanel while fields are filled and is hidden at the end
            // of this method.
            this.ShowOpaqueLayer(mainPanel, 125, true);
            //保存原始值
            values = new Dictionary<string, string>();
            foreach (string elementStr in ComFunction.GetHtmlAllElemnts(this.webBrowser1.Document))
            {
                string text = ComFunction.GetHtmlValue(this.webBrowser1.Document, elementStr);
                if (!values.ContainsKey(elementStr))
                {
                    values.Add(elementStr, text);
                }
            }

            ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_ProjectName", this.TBContext.ProjectFileInfo.CurrentProject.XiangMuMC,false);
            ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_ProjectNo", this.TBContext.ProjectFileInfo.CurrentProject.GCBH,false);
            ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_ZBDL", this.TBContext.ProjectFileInfo.CurrentProject.ZBDL, true);
            ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_ZBRName", this.TBContext.ProjectFileInfo.CurrentProject.JSDW, true);
            ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_JSDW", this.TBContext.ProjectFileInfo.CurrentProject.JSDW,false);
            ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_BiaoDuanName", this.TBContext.ProjectFileInfo.CurrentProject.GCMC, false);
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGHSSGSFWB" ||
                this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGYSSGSFWB" ||
                this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGHSSGSFWBX" ||
                this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGYSSGSFWBX" ||
                this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LYGZBWFB" ||
                this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LYGJSGCSGHS" ||
                this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LYGJSGCSXFFB")
            {
                // A page amount that differs from the stored sys_Tbzj sets MoneyBigFlag, and the
                // page field is then overwritten with the stored amount.
                if (!ComFunction.GetHtmlValue(this.webBrowser1.Document, "Ept_Tbzj").Equals(this.TBContext.ProjectFileInfo.GetProjectInforEx("sys_Tbzj")))
                {
                    this.TBContext.ProjectFileInfo.SaveProjectExInfor("MoneyBigFlag", "true");
                }
                ComFunction.SetHtmlValue(this.webBrowser1.Document, "Ept_Tbzj", this.TBContext.ProjectFileInfo.GetProjectInforEx("sys_Tbzj"));
                //填入汉字大写
                if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LYGZBWFB" ||
                    this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LYGJSGCSGHS" ||
                    this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LYGJSGCSXFFB")
                {
                    try
                    {
                        // For the LYG templates the amount in words is recomputed from the stored
                        // amount; an empty or non-numeric value makes decimal.Parse throw, and the
                        // error is only logged.
                        ComFunction.SetHtmlValue(this.webBrowser1.Document, "MoneyBig", ConvertToChinese(decimal.Parse(this.TBContext.ProjectFileInfo.GetProjectInforEx("sys_Tbzj"))));
                    }
                    catch (Exception error)
                    {
                        Golobal.Log.Error("Html转换Error:" + error.ToString());
                    }
                }
                else
                {
                    //金额变化时清空大写金额
                    if (!string.IsNullOrEmpty(this.TBContext.ProjectFileInfo.GetProjectInforEx("MoneyBigFlag")))
                    {
                        if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGHSSGSFWB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGHSSGSFWBX")
                        {
                            ComFunction.SetHtmlValue(this.webBrowser1.Document, "MoneyBig", "");
                            this.TBContext.ProjectFileInfo.SaveProjectExInfor("MoneyBigFlag", "");
                        }
                        else if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGYSSGSFWB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGYSSGSFWBX")
                        {
                            ComFunction.SetHtmlValue(this.webBrowser1.Document, "EP_投标报价大写", "");
                            this.TBContext.ProjectFileInfo.SaveProjectExInfor("MoneyBigFlag", "");
                        }
                    }
                }
            }
            // The bidder name is read from the CA certificate once; "none" is kept as a marker so
            // later loads skip the lookup. A failed lookup leaves TBDW unchanged and is retried on
            // the next load.
            if (string.IsNullOrEmpty(this.TBContext.TBDW) || this.TBContext.TBDW == "none")
            {
                try
                {
                    CaCerInfo cerInfo = new ZtbCaExternalProxy().GetCertInfo(this.TBContext.BasicDB.Bid_CAType,
                                        this.TBContext.BasicDB.Bid_KeyType, "GetCertUnitName", null);
                    this.TBContext.TBDW = cerInfo.CertUnitName;
                    if (string.IsNullOrEmpty(this.TBContext.TBDW))
                    {
                        this.TBContext.TBDW = "none";
                    }
                }
                catch { }
            }
            if (this.TBContext.TBDW != "none")
            {
                ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_TBDW", this.TBContext.TBDW,false);
            }
            ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_BiaoDuanNo", this.TBContext.ProjectFileInfo.CurrentProject.GCBH,false);

            // For these two templates every extended-info row is written to the element named
            // "sys_" + KeyName.
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZGYYQZFCGTYFB" ||
                this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZGYYQGQCGTYFB")
            {
                DataView eptInforEx = this.TBContext.ProjectFileInfo.GetProjectInforEx();
                foreach (DataRowView dr in eptInforEx)
                {
                    ComFunction.SetHtmlValueMult(this.webBrowser1.Document, "sys_" + dr["KeyName"].ToString(), dr["KeyValue"].ToString(), false);
                }
            }
            DataView dvInfo = this.TBContext.ProjectFileInfo.GetEptInfor();
            foreach (DataRowView dr in dvInfo)
            {
                // A KeyType of "QD" sets the last argument to true; every other KeyType passes
                // false.
                ComFunction.SetHtmlValueMult(this.webBrowser1.Document, dr["KeyName"].ToString(), dr["KeyValue"].ToString(), dr["KeyType"].ToString() == "QD");
            }
            // InitPage runs after all values are in place; clearOperBtn runs in both modes.
            this.webBrowser1.Document.InvokeScript("InitPage");
            if (!this.isOnPrint)
            {
                this.webBrowser1.Document.InvokeScript("AddHeightList");
                foreach (DataRowView dr in dvInfo)
                {
                    // Raising onblur on each filled element lets page script react to values that
                    // were set by code.
                    ComFunction.HtmlRaiseEvent(this.webBrowser1.Document, dr["KeyName"].ToString(), "onblur");
                }
                this.webBrowser1.Document.InvokeScript("highLight");
            }
            this.webBrowser1.Document.InvokeScript("clearOperBtn");
            // This is set last, which ends the wait loop in ConvertToPDF only after the page is
            // fully filled.
            this.isLoadComplete = true;
            this.HideOpaqueLayer();
        }

        public override bool OnPrepareClose()
        {
            // Only SZYQZSFB is saved here; for every path in this branch, including errors, true
            // is returned so closing continues.
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZYQZSFB")
            {
                try
                {
                    // Nothing is saved while the page is missing or still loading.
                    if (this.webBrowser1.Document == null || this.webBrowser1.Document.Body == null || !this.isLoadComplete)
                    {
                        return true;
                    }
                    //是否保存
                    bool isSave = false;
                    // A body marked "changed" forces a save, and the marker is cleared so it does
                    // not trigger again.
                    if (this.webBrowser1.Document.Body.GetAttribute("changed") == "true")
                    {
                        isSave = true;
                        this.webBrowser1.Document.Body.SetAttribute("changed", "");
                    }
                    string saveMode = this.webBrowser1.Document.Body.GetAttribute("savemode");
                    // A form with no stored file yet is always saved.
                    if (!isSave && !this.TBContext.ProjectFileInfo.ContainsFile(this.OpenNodeName, this.FileCatalog, ""))
                    {
                        isSave = true;
                    }

                    if (!isSave)
                    {
                        // Current values are compared with the load-time snapshot; keys present in
                        // only one of the two are ignored, and each changed element gets onblur
                        // before saving.
                        Dictionary<string, string> tmpView = new Dictionary<string, string>();

                        foreach (string elementStr in ComFunction.GetHtmlAllElemnts(this.webBrowser1.Document))
                        {
                            string text = ComFunction.GetHtmlValue(this.webBrowser1.Document, elementStr);
                            if (!tmpView.ContainsKey(elementStr))
                            {
                                tmpView.Add(elementStr, text);
                            }
                        }
                        if (values != null)
                        {
                            foreach (string key in values.Keys)
                            {
                                if (tmpView.ContainsKey(key))
                                {
                                    if (!string.Equals(values[key], tmpView[key]))
                                    {
                                        ComFunction.HtmlRaiseEvent(this.webBrowser1.Document, key, "onblur");
                                        isSave = true;
                                    }
                                }
                            }
                        }
                    }
                    // savemode "page" saves even when nothing changed.
                    if (!isSave && saveMode != "page")
                    {
                        return true;
                    }
                    this.webBrowser1.Document.Encoding = "utf-8";
                    StringBuilder sbHtml = this.getBuilder("    <link type=\"text/css\" href=\"form.css\" rel=\"stylesheet\" media=\"screen\" />\r\n", false);
                    // The old file is deleted first because FileMode.CreateNew throws if the file
                    // already exists.
                    FileOpi.Delete(this.TBContext.TemplateTmpPath + this.FileCatalog + ".html");
                    FileStream fs = new FileStream(this.TBContext.TemplateTmpPath + this.FileCatalog + ".html", FileMode.CreateNew, FileAccess.Write);
                    byte[] buffer = Encoding.UTF8.GetBytes(sbHtml.ToString());
                    fs.Write(buffer, 0, buffer.Length);
                    fs.Close();
                    this.TBContext.ProjectFileInfo.SaveFile(this.OpenNodeName, this.FileCatalog, this.TBContext.TemplateTmpPath + this.FileCatalog + ".html", "0", "", true);
                    //保存扩展信息
                    foreach (HtmlElement element in this.webBrowser1.Document.All)
                    {
                        // Any ID containing "sys_" counts, and the key is the second underscore
                        // segment: "sys_Tbzj" gives "Tbzj", but "a_sys_b" gives "sys".
                        if (!string.IsNullOrEmpty(element.Id) && element.Id.Contains("sys_"))
                        {
                            string keyName = element.Id.Split('_')[1];
                            string keyValue = ComFunction.GetHtmlValue(this.webBrowser1.Document, element.Id);
                            this.TBContext.ProjectFileInfo.SaveProjectExInfor(keyName, keyValue);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and shown, and closing still goes ahead.
                    Golobal.Log.Error("保存出错", ex);
                    MsgBox.ShowError("保存出错：" + ex.Message);
                }
            }
            else
            {
                return base.OnPrepareClose();
            }
            return true;
        }
        /// <summary>
        /// 转换为中文
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static string ConvertToChinese(decimal number)
        {
            // The pattern has no anchors, so a match anywhere in the text is enough.
            Regex rMatch = new Regex(@"-[0-9]+(.[0-9]+)?|[0-9]+(.[0-9]+)?");
            if (rMatch.IsMatch(number.ToString()))
            {
                // In this custom format "#" is a digit placeholder and the letters are literal
                // text, so each integer digit comes out next to a letter; ".0B0A" always gives two
                // decimal places.
                string s = number.ToString("#L#E#D#C#K#E#D#C#J#E#D#C#I#E#D#C#H#E#D#C#G#E#D#C#F#E#D#C#.0B0A");
                // Leading characters before the first non-zero digit are dropped, and runs of
                // zeros are collapsed through the z and b balancing groups, with ${b}${z} keeping
                // the letter and one zero where needed.
                string d = Regex.Replace(s, @"((?<=-|^)[^1-9]*)|((?'z'0)[0A-E]*((?=[1-9])|(?'-z'(?=[F-L\.]|$))))|((?'b'[F-L])(?'z'0)[0A-L]*((?=[1-9])|(?'-z'(?=[\.]|$))))", "${b}${z}");
                // The sign lost by the leading-character removal is restored here.
                if (s.IndexOf(@"-") == 0)
                {
                    d = @"-" + d;
                }
                // Each character's code minus '-' indexes the lookup string: '-' is 0, '.' is 1,
                // '0' to '9' are 3 to 12, and 'A' onward starts at 20.
                string r = Regex.Replace(d, ".", m => "负元空零壹贰叁肆伍陆柒捌玖空空空空空空空分角拾佰仟万亿兆京垓秭穰"[m.Value[0] - '-'].ToString());
                if (s.IndexOf("负零点") != 0 && s.IndexOf("零点") != 0 && s.IndexOf("元") != 0)
                {
                    // Removes "零" before "点", and turns both "负元" and "负零" into a plain "负".
                    r = r.Replace("零点", "点").Replace("负元", "负").Replace("负零", "负");
                }
                return r;
            }
            else
            {
                return "数据非法";
            }
        }
        #endregion
    }
}
