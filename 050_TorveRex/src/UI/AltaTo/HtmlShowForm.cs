/*
 * Shows an HTML form page in a browser control and exports it to PDF. OnPrepareOpen runs at open
 * time and makes sure a working HTML copy exists under the template temp path before deferring to
 * the base class. It tries, in turn, a project-specific cover, the stored project file and two
 * template folders. ConvertToPDF waits for the page to load and rebuilds a standalone document
 * from the live body through getBuilder. It flattens textarea, input and select controls into
 * spans holding their values, writes the result to a uniquely named temporary file, hands it to an
 * external converter and stores the PDF with the project.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using TorveRex.UI.WordShow;
using System.Text.RegularExpressions;
using System.IO;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using TorveRex.UI;
using AlvorioWinLib.Common;

namespace TorveRex.UI.AltaTo
{
    [TorveRex.Bizlogic.TBUIAttribute("22", true)]
    [ComVisible(true)]
    public class HtmlShowForm : WordShow.HtmlShowForm
    {
        /// <summary>
        /// Produces PDFFile from the current page and saves it with the project, reporting progress
        /// at 10, 50, 80 and 100; a non-empty converter message is raised as an exception.
        /// </summary>
        public override void ConvertToPDF()
        {
            try
            {
                this.isOnPrint = true;
                OnPrepareClose();

                // An empty body means no page is shown, so the page is reloaded from
                // TemplateTmpPath plus FileCatalog plus .html. isLoadComplete is cleared so the
                // wait loop below blocks until it is set true again.
                if (webBrowser1.Document.Body == null)
                {
                    isLoadComplete = false;
                    htmlFilePath = base.TBContext.TemplateTmpPath + base.FileCatalog + ".html";
                    webBrowser1.Url = new Uri(htmlFilePath);
                }
                base.TBContext.FireDoProcess("", 10);

                // Polls every 100 ms while DoEvents pumps the message queue, so the browser
                // control can keep loading on this same UI thread; there is no timeout.
                while (!isLoadComplete)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }


                if (webBrowser1.Document.Body != null)
                {
                    webBrowser1.Document.Encoding = "utf-8";
                    // The print stylesheet link goes into the fixed head that getBuilder writes,
                    // in place of the live page's own head.
                    const string style = "    <link type=\"text/css\" href=\"form_print.css\" rel=\"stylesheet\" />\r\n";
                    StringBuilder sb = getBuilder(style);
                    var html = sb.ToString();

                    //删除textarea标签，应该table增减能做替代
                    var textareaRe = new Regex(@"</textarea>", RegexOptions.IgnoreCase);
                    // Closing textarea tags become closing span tags first; the opening tags are
                    // rewritten next, so each pair stays matched.
                    html = textareaRe.Replace(html, "</span>");

                    //删除textarea标签，应该table增减能做替代
                    textareaRe = new Regex("<textarea [\\s\\S]*?>", RegexOptions.IgnoreCase);
                    html = textareaRe.Replace(html, "<span style='word-warp:break-word;word-break:break-all'>");
                    // Matches a whole input tag and steps over double- or single-quoted attribute
                    // values, so a '>' inside a quoted value does not end the match.
                    var inputRe = new Regex(@"<input("""+ "[^\"]*\"" + @"|'[^']*'|[^'"">])*>", RegexOptions.IgnoreCase);
                    MatchCollection inputMatch = inputRe.Matches(html);
                    foreach (Match _match in inputMatch)
                    {
                        string inputHtml = _match.Value.Replace(""+'\u3000'+"", "");//当input中的value此时表示为全角空格时，无法用IE8转pdf
                        //value
                        Match match = new Regex("value=\"[\\s\\S]*?\"|value='[\\s\\S]*?'|value=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(inputHtml);
                        string ivalue = "";
                        if (match != null && !string.IsNullOrEmpty(match.Value))
                        {
                            // A bare value that is the last attribute ends with the tag's '>',
                            // which is trimmed; e.g. <input value=abc> matches 'value=abc>', which
                            // becomes 'value=abc' and then ivalue 'abc'.
                            if (inputHtml.EndsWith(match.Value))
                            {
                                ivalue = match.Value.TrimEnd('>');
                            }
                            else
                            {
                                ivalue = match.Value;
                            }
                            //去引号
                            ivalue = ivalue.Substring("value=".Length).Trim('\'').Trim('"');
                        }
                        //type
                        match = new Regex("type=\"[\\s\\S]*?\"|type=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(inputHtml);
                        string itype = "";
                        if (match != null && !string.IsNullOrEmpty(match.Value))
                        {
                            itype = match.Value.Substring("type=".Length).TrimEnd('>');
                        }
                        // Lower-casing makes the Contains checks below case-insensitive; any
                        // quotes stay in the string but do not affect Contains, so type="Hidden"
                        // still counts as hidden.
                        itype = itype.ToLower();
                        //class
                        match = new Regex("class=\"[\\s\\S]*?\"|class=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(inputHtml);
                        string iclass = "";
                        if (match != null && !string.IsNullOrEmpty(match.Value))
                        {
                            iclass = match.Value.Substring("class=".Length).TrimEnd('>');
                        }
                        iclass = iclass.ToLower();

                        // Inputs with an empty value, hidden, checkbox and radio inputs and
                        // date-picker inputs (class containing wdate) are left as they are.
                        if (!string.IsNullOrEmpty(inputHtml) && !string.IsNullOrEmpty(ivalue) && !itype.Contains("hidden") && !itype.Contains("checkbox") && !itype.Contains("radio") && (!iclass.Contains("wdate")))
                        {//仅替代非时间插件的，其他情况下修改成乱码
                            // String.Replace swaps every occurrence of this exact tag text, so
                            // repeated inputs with identical markup all become the same span.
                            html = html.Replace(inputHtml, "<span class=\"showtxtinfo\" >" + ivalue + "</span>");
                        }
                    }

                    // Each whole select element is replaced by a span showing its chosen option; a
                    // select where neither pattern finds a selected option is left unchanged.
                    var selectRe = new Regex(@"<SELECT[\s\S]*?</SELECT>", RegexOptions.IgnoreCase);
                    MatchCollection selectMatch = selectRe.Matches(html);
                    foreach (Match _match in selectMatch)
                    {
                        string selectHtml = _match.Value;//表格整体
                        // The selected option's markup is the shown value; without one, the value
                        // of an option tag whose selected flag follows its value is used instead.
                        Match match = new Regex(@"<OPTION selected[\s\S]*?</OPTION>", RegexOptions.IgnoreCase).Match(selectHtml);
                        if (match == null || string.IsNullOrEmpty(match.Value))
                        {
                            // The lookbehind and lookahead capture only the bare value text; e.g.
                            // <OPTION value=2 selected> yields '2'.
                            match = new Regex(@"(?<=value=)[^\s>]+(?=[^<>]*\sselected)", RegexOptions.IgnoreCase).Match(selectHtml);
                        }
                        if (match != null && !string.IsNullOrEmpty(match.Value))
                        {
                            // For an option-tag match, this strips the tags and leaves the option
                            // text, e.g. '<OPTION selected>Yes</OPTION>' becomes 'Yes'; the
                            // removal is case-sensitive and exact.
                            var selectValue = match.Value.Replace("<OPTION selected>", "").Replace("</OPTION>", "");
                            html = html.Replace(selectHtml, "<span class=\"showtxtinfo\" >" + selectValue + "</span>");
                        }
                    }

                    // A GUID file name gives a fresh temporary file each run; FileMode.CreateNew
                    // throws if that name already exists.
                    string htmlpath = base.TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + ".html";
                    using (FileStream fs = new FileStream(htmlpath, FileMode.CreateNew, FileAccess.Write))
                    {
                        // Encoding.UTF8.GetBytes writes no byte order mark; the text matches the
                        // charset meta tag that getBuilder adds.
                        byte[] _byte = Encoding.UTF8.GetBytes(html);
                        fs.Write(_byte, 0, _byte.Length);
                        fs.Close();
                    }
                    this.PDFFile = base.TBContext.TemplateTmpPath + FileCatalog + ".pdf";

                    base.TBContext.FireDoProcess("", 50);
             
                    bool isLandscape = false;
                    // Orientation comes from a Landscape attribute on the body; only the exact
                    // string "true" selects landscape.
                    if (webBrowser1.Document.Body.GetAttribute("Landscape") == "true")
                    {
                        isLandscape = true;
                    }

                    var msg = new ZtbFileExternalProxy().ConvertFile2PDF(htmlpath, PDFFile, isLandscape, true);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        throw new Exception(msg);
                    }
                    // The temporary HTML is deleted only after the converter returns no message;
                    // when an exception is thrown above, the file stays on disk.
                    File.Delete(htmlpath);
                }
                else
                {
                    // Without a body, the saved node HTML file is converted directly, with
                    // landscape always passed as true.
                    var htmlpath = base.TBContext.TemplateTmpPath + FileCatalog + ".html";
                    this.PDFFile = base.TBContext.TemplateTmpPath + FileCatalog + ".pdf";

                    base.TBContext.FireDoProcess("", 50);
                    var msg = new ZtbFileExternalProxy().ConvertFile2PDF(htmlpath, PDFFile, true, true);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        throw new Exception(msg);
                    }
                }
                // Both branches end here and store the produced PDF under the open node name and
                // file catalog.
                base.TBContext.ProjectFileInfo.SavePDF(base.OpenNodeName, base.FileCatalog, PDFFile);
                base.TBContext.FireDoProcess("", 80);
                base.TBContext.FireDoProcess("", 100);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
       
        //******将html头尾截取出来方便截取主体***************
        private StringBuilder getBuilder(string style)
        {
            // Builds a standalone HTML 4.01 document. It has a fixed head with a UTF-8 meta tag,
            // the given style line and the date-picker and form scripts, followed by the live
            // body's outer HTML with the NumCtrlBar span and the date-picker popup removed.
            StringBuilder sb = new StringBuilder();
            sb.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3c.org/TR/1999/REC-html401-19991224/loose.dtd\">\r\n");
            sb.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
            sb.Append("<head id=\"ctl00_Head1\">\r\n");
            sb.Append("    <meta content=\"text/html; charset=utf-8\" http-equiv=\"Content-Type\">\r\n");
            sb.Append(style);
            sb.Append("    <script type=\"text/javascript\" src=\"dtPicker/WdatePicker.js\"></script>\r\n");
            sb.Append("    <script type=\"text/javascript\" src=\"form.js\"></script>\r\n");
            sb.Append("</head>\r\n");

            var webbodyhtml = webBrowser1.Document.Body.OuterHtml;

            // Regex.Match does not return null, so this branch always runs. When there is no
            // match, Value is empty, IndexOf returns 0 and the two substrings rejoin into the
            // unchanged body.
            Match match = Regex.Match(webbodyhtml, "<SPAN id=NumCtrlBar>[\\s\\S]*?</SPAN>");
            if (match != null)
            {
                int startindex = webbodyhtml.IndexOf(match.Value);
                string htmlstring1 = webbodyhtml.Substring(0, startindex);
                string htmlstring2 = webbodyhtml.Substring(startindex + match.Value.Length);
                webbodyhtml = htmlstring1 + htmlstring2;
            }
            //去除日期选择控件
            int pickerstartindex = webbodyhtml.IndexOf("DatePicker.htm");
            // The picker block runs from the nearest <DIV before DatePicker.htm to the next </DIV>
            // after it; the +6 is the length of </DIV>. Replace then removes every identical copy
            // of that block, and a match at index 0 is not handled.
            if (pickerstartindex > 0)
            {
                int divindex1 = webbodyhtml.ToUpper().LastIndexOf("<DIV", pickerstartindex);
                int divindex2 = webbodyhtml.ToUpper().IndexOf("</DIV>", pickerstartindex);
                string pickercontentstring = webbodyhtml.Substring(divindex1, divindex2 - divindex1 + 6);
                webbodyhtml = webbodyhtml.Replace(pickercontentstring, "");
            }


            // The body goes in after the head, and the closing html tag is appended after it; the
            // body's own outer HTML supplies its body tags.
            sb.Append(webbodyhtml);

            sb.Append("</html>");
            return sb;
        }


        /// <summary>
        /// Ensures that FileCatalog.html exists in TemplateTmpPath before the base open runs. It
        /// returns false, after showing an error, when no template can be found.
        /// </summary>
        public override bool OnPrepareOpen()
        {
            var htmlPath = base.TBContext.TemplateTmpPath + base.FileCatalog + ".html";
            // 指定项目的封面使用专用的html电子模板
            if (base.TBContext.ProjectFileInfo.CurrentProject.GCBH == "A6540003917000008001001" && base.OpenNodeName == "封面")
            {
                // When the stored binary is null or empty, this branch does nothing and the
                // general lookups below apply.
                var fileData = base.TBContext.ProjectFileInfo.GetFileBinary(base.OpenNodeName, base.FileCatalog, 0, "0");
                if (fileData != null && fileData.Length > 0)
                {
                    if (File.Exists(htmlPath))
                    {
                        File.Delete(htmlPath);
                    }
                    File.WriteAllBytes(htmlPath, fileData);

                    var htmlStr = File.ReadAllText(htmlPath);
                    // 等待保存时间过短，会造成打开文件失败
                    System.Threading.Thread.Sleep(500);
                    var matchCount = Regex.Matches(htmlStr, "sys_BiaoDuanName").Count;
                    // The written cover is kept only when it does not contain sys_BiaoDuanName.
                    if (matchCount > 0)
                    {
                        // 如果包含标段名称信息，会造成定位结点名称到标书中时，替换成含有标段名称信息的封面，需删除，使用正常模板替换
                        File.Delete(htmlPath);
                    }

                    // 如果包含标段名称，复制出来替换用的模板文件不存在
                    if (!File.Exists(htmlPath))
                    {
                        // This fallback only tries the project's template-code folder, not the
                        // area-level folder tried further down.
                        var path = Application.StartupPath + "\\" + base.TBContext.Area + "\\TbWordFile\\" + base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode + "\\" + base.OpenNodeName + ".html";
                        if (!File.Exists(path))
                        {
                            MsgBox.ShowError("该结点模板不存在，请与客服人员联系！");
                            return false;
                        }
                        // The copy is made with overwrite false; htmlPath was deleted or never
                        // written on this path.
                        base.TBContext.FileOpi.Copy(path, htmlPath, false);
                    }
                }
            }

            // The second choice is the project's stored file, used only when it is not a Word
            // file; this copy overwrites an existing target.
            if (!File.Exists(htmlPath))
            {
                var file = base.TBContext.ProjectFileInfo.GetFile(base.OpenNodeName, base.FileCatalog, "0", true, 0);
                if (!ComFunction.IsWord(file))
                {
                    base.TBContext.FileOpi.Copy(file, htmlPath, true);
                }
            }

            // The last choice is the template for the project's template code, then the same node
            // name in the area's shared TbWordFile folder.
            if (!File.Exists(htmlPath))
            {
                var path = Application.StartupPath + "\\" + base.TBContext.Area + "\\TbWordFile\\" + base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode + "\\" + base.OpenNodeName + ".html";
                if (!File.Exists(path))
                {
                    path = Application.StartupPath + "\\" + base.TBContext.Area + "\\TbWordFile\\" + base.OpenNodeName + ".html";
                }
                if (!File.Exists(path))
                {
                    MsgBox.ShowError("该结点模板不存在，请与客服人服联系！");
                    return false;
                }

                base.TBContext.FileOpi.Copy(path, htmlPath, false);
            }
            // CopyTempCtyle runs on every path that reaches here, just before the base open.
            base.TBContext.CopyTempCtyle();

            return base.OnPrepareOpen();
        }
    }
}
