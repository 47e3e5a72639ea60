/*
 * Renders the form currently shown in the browser control into a PDF. It first makes sure a
 * document is loaded. It then reads the markup through getBuilder with a print stylesheet link and
 * rewrites textareas, inputs and selects into spans that show their values as plain text. The
 * rewritten HTML goes to a uniquely named temporary file, which an external converter turns into
 * the PDF for FileCatalog, in landscape when the page body asks for it. The PDF is then stored
 * against OpenNodeName, with progress reported to TBContext at 10, 50, 80 and 100.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Offline;

namespace TorveRex.UI.DQQualeVioYKT
{
    [TBUIAttribute("22", true)]
    [ComVisible(true)]
    public class HtmlShowForm : TorveRex.UI.WordShow.HtmlShowForm
    {
        /// <summary>
        /// 转PDF
        /// </summary>
        public override void ConvertToPDF()
        {
            try
            {
                // The flag is set before OnPrepareClose runs, so it is already true during that
                // call, and this method never clears it.
                isOnPrint = true;


                this.OnPrepareClose();

                // A missing body means nothing is loaded. The page is reloaded from the temp HTML
                // named after FileCatalog (TemplateTmpPath + "ABC" + ".html" for catalog ABC), and
                // isLoadComplete is cleared so load tracking starts again.
                if (this.webBrowser1.Document.Body == null)
                {
                    isLoadComplete = false;
                    string tempHtmlFile = this.TBContext.TemplateTmpPath + this.FileCatalog + ".html";
                    this.webBrowser1.Url = new Uri(tempHtmlFile);
                }
                this.TBContext.FireDoProcess("", 10);
                // This waits with no timeout, pumping the message loop every 100 ms so the browser
                // can finish navigating. It ends only once a body with inner HTML exists.
                while (this.webBrowser1.Document.Body == null || this.webBrowser1.Document.Body.InnerHtml == null)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                // Matches the UTF-8 bytes written to the temporary file below.
                this.webBrowser1.Document.Encoding = "utf-8";

                // The href is relative, so the converter resolves form_print.css against
                // TemplateTmpPath, where the rewritten HTML is saved.
                string htmlStr = getBuilder("    <link type=\"text/css\" href=\"form_print.css\" rel=\"stylesheet\" />\r\n", true).ToString();
                // Closing tags are swapped before opening tags, and both keep the text between
                // them. For example, <textarea rows=3>abc</textarea> becomes a wrapping span
                // holding abc.
                htmlStr = new Regex("</textarea>", RegexOptions.IgnoreCase).Replace(htmlStr, "</span>");
                htmlStr = new Regex("<textarea [\\s\\S]*?>", RegexOptions.IgnoreCase).Replace(htmlStr, "<span style='word-warp:break-word;word-break:break-all'>");

                // A BasicDB setting picks between the regex rewrite below and HtmlInputReplace.
                if (!TBContext.BasicDB.EnableNewHtmlReplace)
                {
                    Regex regex = new Regex(@"<input[\s\S]*?>", RegexOptions.IgnoreCase);
                    foreach (Match m in regex.Matches(htmlStr))
                    {
                        string match = m.Value;
                        // The quoted form is tried first. If it fails, an unquoted value= is read
                        // up to the next whitespace or '>'.
                        Match attr = new Regex("value=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(match);
                        if (attr == null || string.IsNullOrEmpty(attr.Value))
                        {
                            attr = new Regex("value=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(match);
                        }
                        string value = "";
                        if (attr != null && !string.IsNullOrEmpty(attr.Value))
                        {
                            // The text after "value=" is taken and its quotes and a trailing '>'
                            // are trimmed. So value="12" gives 12, and value=12> gives "12>",
                            // which becomes 12.
                            value = attr.Value.Substring("value=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');
                        }

                        attr = new Regex("type=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(match);
                        if (attr == null || string.IsNullOrEmpty(attr.Value))
                        {
                            attr = new Regex("type=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(match);
                        }
                        string type = "";
                        if (attr != null && !string.IsNullOrEmpty(attr.Value))
                        {
                            type = attr.Value.Substring("type=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');
                        }
                        // Type and class are lowercased so the Contains checks below ignore case.
                        type = type.ToLower();

                        attr = new Regex("class=\"[\\s\\S]*?\"", RegexOptions.IgnoreCase).Match(match);
                        if (attr == null || string.IsNullOrEmpty(attr.Value))
                        {
                            attr = new Regex("class=[\\S]*?[\\s|>]", RegexOptions.IgnoreCase).Match(match);
                        }
                        string cla = "";
                        if (attr != null && !string.IsNullOrEmpty(attr.Value))
                        {
                            cla = attr.Value.Substring("class=".Length).TrimStart('"').TrimEnd('"').TrimEnd('>');
                        }
                        cla = cla.ToLower();

                        // Empty, hidden, checkbox, radio and date-picker (wdate) inputs stay as
                        // they are.
                        if (!string.IsNullOrEmpty(match) && !string.IsNullOrEmpty(value) && !type.Contains("hidden") && !type.Contains("checkbox") && !type.Contains("radio") && !cla.Contains("wdate"))
                        {
                            // Replace changes every identical copy of the tag text. Later matches
                            // with the same text then find nothing left to replace, and matches
                            // were collected from the text as it stood before the loop.
                            htmlStr = htmlStr.Replace(match, "<span class=\"showtxtinfo\" >" + value + "</span>");
                        }
                    }
                }
                else
                {
                    htmlStr = HtmlInputReplace(htmlStr);
                }

                Regex regex2 = new Regex(@"<SELECT[\s\S]*?</SELECT>", RegexOptions.IgnoreCase);
                foreach (Match m2 in regex2.Matches(htmlStr))
                {
                    string match = m2.Value;
                    // Takes the text after "selected value=" up to '>'. If none is found, it takes
                    // the value of an option tag whose selected flag follows its value.
                    Match attr2 = new Regex("(?<=selected\\s+value=)[^>]+", RegexOptions.IgnoreCase).Match(match);
                    if (attr2 == null || string.IsNullOrEmpty(attr2.Value))
                    {
                        // For example, <OPTION value=3 selected> yields 3. Either pattern puts the
                        // option's value, not its visible text, into the span.
                        attr2 = new Regex("(?<=value=)[^\\s>]+(?=[^<>]*\\sselected)", RegexOptions.IgnoreCase).Match(match);
                    }
                    if (attr2 != null && !string.IsNullOrEmpty(attr2.Value))
                    {
                        htmlStr = htmlStr.Replace(match, "<span class=\"showtxtinfo\" >" + attr2.Value + "</span>");
                    }
                }
                // Only finds selects the first pass left unchanged, and uses the selected option's
                // text, or the first option's value when none is selected.
                Regex regex3 = new Regex(@"<SELECT[\s\S]*?</SELECT>", RegexOptions.IgnoreCase);
                foreach (Match m3 in regex3.Matches(htmlStr))
                {
                    string match = m3.Value;
                    Match attr3 = new Regex("<OPTION selected[\\s\\S]*?</OPTION>", RegexOptions.IgnoreCase).Match(match);
                    if (attr3 == null || string.IsNullOrEmpty(attr3.Value))
                    {
                        attr3 = new Regex("(?<=value=)[^\\s>]+", RegexOptions.IgnoreCase).Match(match);
                    }
                    if (attr3 != null && !string.IsNullOrEmpty(attr3.Value))
                    {
                        // Strips the exact option tags, so <OPTION selected>Three</OPTION> gives
                        // Three. A fallback value= match has no tags and is used as is.
                        string value = attr3.Value.Replace("<OPTION selected>", "").Replace("</OPTION>", "");
                        htmlStr = htmlStr.Replace(match, "<span class=\"showtxtinfo\" >" + value + "</span>");
                    }
                }
                // Undoes the &gt; escaping from getBuilder, but does so across the whole document.
                htmlStr = htmlStr.Replace("&gt;", ">");


                // A GUID name keeps the file apart from earlier runs, and CreateNew throws if the
                // file already exists.
                string htmlFile = TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + ".html";

                FileStream aFile = new FileStream(htmlFile, FileMode.CreateNew, FileAccess.Write);
                byte[] data = Encoding.UTF8.GetBytes(htmlStr);
                aFile.Write(data, 0, data.Length);
                aFile.Close();

                PDFFile = TBContext.TemplateTmpPath + FileCatalog + ".pdf";
                TBContext.FireDoProcess("", 50);
                bool isHengxiang = false;
                // Only the exact text "true" in the body's Landscape attribute selects landscape.
                // Any other value gives portrait.
                if (this.webBrowser1.Document.Body.GetAttribute("Landscape") == "true")
                {
                    isHengxiang = true;
                }
                // An empty return means success. Any text is raised as an exception, which skips
                // the File.Delete call, so the temporary HTML stays on disk.
                string error = new ZtbFileExternalProxy().ConvertFile2PDF(htmlFile, PDFFile, isHengxiang, true);
                if (!string.IsNullOrEmpty(error))
                {
                    throw new Exception(error);
                }
                File.Delete(htmlFile);
                // The PDF is stored under the open node and catalog only after conversion has
                // succeeded.
                TBContext.ProjectFileInfo.SavePDF(OpenNodeName, FileCatalog, PDFFile);
                TBContext.FireDoProcess("", 80);
                TBContext.FireDoProcess("", 100);


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
