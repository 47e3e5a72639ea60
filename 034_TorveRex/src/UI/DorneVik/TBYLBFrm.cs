/*
 * Edits a form-style HTML page in an embedded browser, seeding its rows from the TBYiLanBiao table
 * and writing edits back on close. OnPrepareOpen moves any stored copy of the page into a temp
 * folder before the base class opens it. webBrowser1_DocumentCompleted fills the rows and project
 * fields, then stores a snapshot of every element's value in values. OnPrepareClose writes changed
 * rows to the table, compares the page with that snapshot, and, when the page has a non-empty
 * "flag" field, saves the cleaned page back to the project. ConvertToPDF saves and runs
 * CheckValidate, which matches the amount written in characters against the figure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using System.Windows.Forms;

using Alvorio.Data;

using TorveRex.Bizlogic;
using TorveRex.UI.WordShow;

namespace TorveRex.UI.DorneVik
{
    /// <summary>
    /// Form registered under key "9"; it overrides the base TBYLBFrm's open, close, load and PDF
    /// steps.
    /// </summary>
    [TBUIAttribute("9", true)]
    public class TBYLBFrm:TorveRex.UI.WordShow.TBYLBFrm
    {
        /// <summary>
        /// Element id to value, captured at the end of each completed load; OnPrepareClose compares
        /// the current page against it to detect edits.
        /// </summary>
        protected Dictionary<string, string> values;
        /// <summary>
        /// Stages the stored project copy of the page as tmp\&lt;name&gt;.html under the template
        /// path before the base open runs; with no stored copy, nothing is moved.
        /// </summary>
        public override bool OnPrepareOpen()
        {
            string fileName = "开标一览表";
            // The tmp folder is created on demand so the move and later writes have somewhere to
            // go.
            string tempDir = this.TBContext.GetTemplatePath() + "\\tmp";
            if (!Directory.Exists(tempDir))
            {
                Directory.CreateDirectory(tempDir);
            }
            string tempFile = tempDir + "\\" + fileName + ".html";
            string projeFile = this.TBContext.ProjectFileInfo.GetFile(fileName, this.FileCatalog, true, 0);
            // File.Move throws if the destination exists, so any earlier temp copy is deleted
            // first.
            if (File.Exists(tempFile))
            {
                File.Delete(tempFile);
            }
            if (!string.IsNullOrEmpty(projeFile))
            {
                File.Move(projeFile, tempFile);
            }
            this.TBContext.CopyTempCtyle();
            return base.OnPrepareOpen();
        }

        /// <summary>
        /// Persists edits when the form closes and always returns true, so closing is never blocked
        /// from here.
        /// </summary>
        public override bool OnPrepareClose()
        {
            bool haschg = false;
            // Each table row is shown in an input with id "text"+ID; only rows whose page value
            // differs from the stored value are written back.
            foreach (DataRowView rowView in this.dv)
            {
                string value = ComFunction.GetHtmlValue(webBrowser1.Document, "text" + rowView["ID"].ToString());
                string value1 = rowView["value"].ToString();
                if (value != value1)
                {
                    haschg = true;
                    this.TBContext.ProjectFileInfo.UpdateTBYiLanBiao(Convert.ToInt32(rowView["ID"]), value);
                }
            }

            // A second change check over all elements catches edits outside the table rows, such
            // as the sys_ fields.
            ArrayList all = ComFunction.GetHtmlAllElemnts(webBrowser1.Document);
            Dictionary<string, string> temp = new Dictionary<string, string>();
            foreach (string s in all)
            {
                string v = ComFunction.GetHtmlValue(webBrowser1.Document, s);
                if (!temp.ContainsKey(s))
                {
                    temp.Add(s, v);
                }
            }
            // values is null if no load ever completed; then only the row comparison above decides
            // haschg.
            if (values != null)
            {
                foreach (string k in values.Keys)
                {
                    if (!values[k].Equals(temp[k]))
                    {
                        haschg = true;
                        break;
                    }
                }
                // A count difference catches elements added since the snapshot even when every old
                // key still holds its value.
                if (values.Count != temp.Count)
                {
                    haschg = true;
                }
            }
            // Quotes are doubled to keep names inside the SQL literal, e.g. a'b becomes 'a''b'; a
            // zero count means no TBFiles record exists yet, so one is created.
            int count = this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFiles where RealName='" + (this.OpenNodeName ?? "").Replace("'", "''") + "' and FileCatalog='" + (this.FileCatalog ?? "").Replace("'", "''") + "'");
            if (count == 0)
            {
                this.TBContext.ProjectFileInfo.SaveFileBinary(this.OpenNodeName, this.FileCatalog, null, "0");
            }
            // A non-empty flag means the page keeps its own rows, so the whole page is rebuilt and
            // saved; with an empty flag it is not saved.
            if (haschg && ComFunction.GetHtmlValue(webBrowser1.Document, "flag") != "")
            {
                // Any PDF made from the old content is dropped because it no longer matches.
                this.TBContext.ProjectFileInfo.DeletePDF(this.OpenNodeName, this.FileCatalog);

                string tempDir = TBContext.GetTemplatePath() + "\\tmp";
                webBrowser1.Document.Encoding = "utf-8";
                StringBuilder sb = new StringBuilder();
                sb.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3c.org/TR/1999/REC-html401-19991224/loose.dtd\">\r\n");
                sb.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
                sb.Append("<head id=\"ctl00_Head1\">\r\n");
                sb.Append("    <meta content=\"text/html; charset=utf-8\" http-equiv=\"Content-Type\">\r\n");
                sb.Append("    <link type=\"text/css\" href=\"form.css\" rel=\"stylesheet\" media=\"screen\" />\r\n");
                sb.Append("    <script type=\"text/javascript\" src=\"dtPicker/WdatePicker.js\"></script>\r\n");
                sb.Append("    <script type=\"text/javascript\" src=\"form.js\"></script>\r\n");
                sb.Append("</head>\r\n");
                // Only the body is taken from the live document; the head is the fixed one built
                // above.
                string content = webBrowser1.Document.Body.OuterHtml;
                // The first NumCtrlBar span is cut out; the lazy match stops at the first closing
                // SPAN after it.
                Match m = System.Text.RegularExpressions.Regex.Match(content, @"<SPAN id=NumCtrlBar>[\s\S]*?</SPAN>");
                if (m != null)
                {
                    int index = content.IndexOf(m.Value);
                    string startcontent = content.Substring(0, index);
                    string endcontent = content.Substring((index + m.Value.Length));
                    content = startcontent + endcontent;
                }
                // Removes the DIV that encloses the date picker frame: it searches back to the
                // nearest "<DIV" and forward to "</DIV>", and +6 is the length of "</DIV>", so a
                // DIV at 100 closing at 180 gives 86 characters, 100 to 185.
                int enddategh = content.IndexOf("DatePicker.htm");
                if (enddategh > 0)
                {
                    int starttype = content.LastIndexOf("<DIV", enddategh);
                    int datei = content.IndexOf("</DIV>", enddategh);
                    string settings = content.Substring(starttype, datei - starttype + 6);
                    content = content.Replace(settings, "");
                }
                sb.Append(content);
                // The output is named after FileCatalog; it is deleted first because
                // FileMode.CreateNew throws if the file exists.
                if (File.Exists(tempDir + "\\" + this.FileCatalog + ".html"))
                {
                    File.Delete(tempDir + "\\" + this.FileCatalog + ".html");
                }
                FileStream xmlstream = new FileStream(tempDir + "\\" + this.FileCatalog + ".html", FileMode.CreateNew, FileAccess.Write);
                byte[] bs = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
                xmlstream.Write(bs, 0, bs.Length);
                xmlstream.Close();
                this.TBContext.ProjectFileInfo.SaveFile(OpenNodeName, FileCatalog, tempDir + "\\" + this.FileCatalog + ".html");
            }
            else if (haschg)
            {
                // With an empty flag the page is not stored, but a changed value still drops the
                // old PDF.
                this.TBContext.ProjectFileInfo.DeletePDF(this.OpenNodeName, this.FileCatalog);
            }
            // A bidder name typed or shown in sys_TBDW is carried back to the shared context for
            // later pages.
            string tbdw = ComFunction.GetHtmlValue(this.webBrowser1.Document, "sys_TBDW");
            if (!string.IsNullOrEmpty(tbdw))
            {
                TBContext.TBDW = tbdw;
            }
            return true;
        }

        /// <summary>
        /// Fills the page once the top-level document has finished loading.
        /// </summary>
        protected override void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Frames raise their own completed events with their own URLs; only the main page's
            // event continues.
            if (e.Url.ToString() != webBrowser1.Url.ToString())
            {
                return;
            }
            if (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
            {
                return;
            }
            dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBYiLanBiao");
            // Fewer than two rows is treated as unseeded: the table is emptied and the two default
            // rows are inserted, then re-read so dv holds their IDs.
            if (dv.Count < 2)
            {
                TBContext.ProjectFileInfo.ExecuteNonQuery("delete * from TBYiLanBiao");
                
                string insertSql = "INSERT INTO TBYiLanBiao (MC,Type , DW) VALUES ('投标报价' , 0, '元')";
                TBContext.ProjectFileInfo.ExecuteNonQuery(insertSql);
                insertSql = "INSERT INTO TBYiLanBiao (MC,Type) VALUES ( '交货期', 1)";
                TBContext.ProjectFileInfo.ExecuteNonQuery(insertSql);
                System.Threading.Thread.Sleep(500);
                dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBYiLanBiao");
            }
            // Flag states: "" inserts rows on every load; "0" inserts them once and sets flag to
            // "1"; any other value means the rows are already in the saved page.
            if (ComFunction.GetHtmlValue(webBrowser1.Document, "flag") == "")
            {
                foreach (DataRowView r in dv)
                {
                    webBrowser1.Document.InvokeScript("InsertRow", new object[] { Convert.ToString(r["MC"]), Convert.ToString(r["ID"]),Convert.ToString(r["DW"]) });
                    ComFunction.SetHtmlValue(this.webBrowser1.Document, "text" + r["ID"].ToString(), r["Value"].ToString());
                }
            }
            else if (ComFunction.GetHtmlValue(webBrowser1.Document, "flag") == "0")
            {
               
                foreach (DataRowView r in dv)
                {
                    webBrowser1.Document.InvokeScript("InsertRow", new object[] { Convert.ToString(r["MC"]), Convert.ToString(r["ID"]), Convert.ToString(r["DW"]) });
                    ComFunction.SetHtmlValue(this.webBrowser1.Document, "text" + r["ID"].ToString(), r["Value"].ToString());
                }
                ComFunction.SetHtmlValue(webBrowser1.Document, "flag", "1");
            }
           
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectName", TBContext.ProjectFileInfo.CurrentProject.GCMC, false);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ProjectNo", TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_ZBRName", TBContext.ProjectFileInfo.CurrentProject.JSDW, true);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_JSDW", TBContext.ProjectFileInfo.CurrentProject.JSDW,false);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanName", TBContext.ProjectFileInfo.CurrentProject.XiangMuMC, false);
            // An empty bidder name is read from the certificate; "none" is stored when none is
            // found, so later loads skip this block.
            if (string.IsNullOrEmpty(TBContext.TBDW))
            {
                try
                {
                    int status = AlvoRioCA.CAInit(TBContext.BasicDB.Bid_CAType);
                    // A failed init only warns; the certificate read below is still attempted.
                    if (status != 1)
                    {
                        MessageBox.Show("CA驱动组件初使化失败，请检查CA驱动，或重新安装！");
                    }
                    // A non-zero return from EpCertInit is taken as success before reading the
                    // unit name.
                    if (AlvoRioCA.EpCertInit(0, "", "") != 0)
                    {
                        TBContext.TBDW = AlvoRioCA.GetCertUnitName();
                    }
                    if (string.IsNullOrEmpty(this.TBContext.TBDW))
                    {
                        this.TBContext.TBDW = "none";
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged, so TBDW can stay empty and the block runs again on
                    // the next load.
                    Golobal.Log.Error("读取CA中用户信息失败!", ex);
                   
                }
                finally
                {
                    // Releases the certificate library's memory on success and on exception alike.
                    AlvoRioCA.ReleaseMemory();
                }
            }
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_TBDW", TBContext.TBDW, false);
            ComFunction.SetHtmlValueMult(webBrowser1.Document, "sys_BiaoDuanNo", TBContext.ProjectFileInfo.CurrentProject.GCBH, false);
            // InitPage runs after all values are set, and the snapshot is taken after it, so its
            // edits don't count as user changes.
            webBrowser1.Document.InvokeScript("InitPage", new object[] { });
            values = new Dictionary<string, string>();
            ArrayList all = ComFunction.GetHtmlAllElemnts(webBrowser1.Document);
            foreach (string s in all)
            {
                string v = ComFunction.GetHtmlValue(webBrowser1.Document, s);
                if (!values.ContainsKey(s))
                {
                    values.Add(s, v);
                }
            }
        }

        /// <summary>
        /// Waits for the page, then, unless flag is empty, saves and validates before the base
        /// class converts.
        /// </summary>
        public override void ConvertToPDF()
        {
            // DoEvents lets the browser keep loading on this UI thread; sleeping alone would stall
            // it.
            while (webBrowser1.ReadyState != WebBrowserReadyState.Complete)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            if (ComFunction.GetHtmlValue(webBrowser1.Document, "flag") == "")
            {
                base.ConvertToPDF();
                return;
            }
            // Edits are saved first so the PDF and the check below see the current content.
            OnPrepareClose();
            string Info = "";
            if (!CheckValidate(out Info))
            {
                // A failed check aborts conversion with the message from CheckValidate.
                throw new Exception(Info);
            }
            base.ConvertToPDF();
        }

        /// <summary>
        /// Maps each numeral character in its cases to a one-digit string; any other input, empty
        /// included, also gives "0", so CheckValidate screens inputs before calling it.
        /// </summary>
        public string DX2XX(string DX) 
        {
            string xx = DX;
            switch (xx)
            {
                case "零":
                    return "0";
                   
                case "壹":
                    return "1";
                    
                case "贰":
                    return "2";
                   
                case "叁":
                    return "3";
                    
                case "肆":
                    return "4";
                    
                case "伍":
                    return "5";
                   
                case "陆":
                    return "6";
                    
                case "柒":
                    return "7";
                    
                case "捌":
                    return "8";
                    
                case "玖":
                    return "9";
                    
                default:
                    return "0";
                    
            }
        }

        /// <summary>
        /// Checks that the written-out amount in the eleven inputs equals the figure in the price
        /// row; Info carries the reason when it returns false.
        /// </summary>
        public bool CheckValidate(out string Info)
        {
            Info = "";
            // dv is reloaded so the row lookup sees the current table.
            dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBYiLanBiao");
            string tbbj_id = "";
            string tbbj="";
            foreach (DataRowView r in dv)
            {
                if (Convert.ToString(r["MC"]) == "投标报价")
                {
                    tbbj_id = Convert.ToString(r["ID"]);
                    break;
                }
            }
            // With no row of that name there is nothing to compare, so the check passes.
            if (tbbj_id == "")
            {
                return true;
            }
            tbbj = ComFunction.GetHtmlValue(webBrowser1.Document, "text" + tbbj_id);
            // An empty price input falls back to input "text2"; only if that is empty too does the
            // check fail.
            if (string.IsNullOrEmpty(tbbj))
            {
                tbbj_id = "2";
                tbbj = ComFunction.GetHtmlValue(webBrowser1.Document, "text" + tbbj_id);
                if (string.IsNullOrEmpty(tbbj))
                {
                    Info = "投标报价未填！";
                    return false;
                }
            }
            // Scans every input once and keeps the eleven place fields by id; an absent input
            // leaves its value empty.
            HtmlElementCollection ele_input = webBrowser1.Document.GetElementsByTagName("input");
            string textyi = "";
            string textqw = "";
            string textbw = "";
            string textsw = "";
            string textw = "";
            string textq = "";
            string textb = "";
            string texts = "";
            string texty = "";
            string textj = "";
            string textf = "";
            foreach (HtmlElement temp in ele_input)
            {
                if (temp.Id != null)
                {
                    switch (temp.Id)
                    {
                        case "textyi":
                            {
                                textyi = temp.GetAttribute("value");
                                break;
                            }
                        case "textqw":
                            {
                                textqw = temp.GetAttribute("value");
                                break;
                            }
                        case "textbw":
                            {
                                textbw = temp.GetAttribute("value");
                                break;
                            }
                        case "textsw":
                            {
                                textsw = temp.GetAttribute("value");
                                break;
                            }
                        case "textw":
                            {
                                textw = temp.GetAttribute("value");
                                break;
                            }
                        case "textq":
                            {
                                textq = temp.GetAttribute("value");
                                break;
                            }
                        case "textb":
                            {
                                textb = temp.GetAttribute("value");
                                break;
                            }
                        case "texts":
                            {
                                texts = temp.GetAttribute("value");
                                break;
                            }
                        case "texty":
                            {
                                texty = temp.GetAttribute("value");
                                break;
                            }
                        case "textj":
                            {
                                textj = temp.GetAttribute("value");
                                break;
                            }
                        case "textf":
                            {
                                textf = temp.GetAttribute("value");
                                break;
                            }
                    }
                }
            }
            // Every place, from the largest unit down to the smallest, must be filled, zeros
            // included.
            if (textyi == "" || textqw == "" || textbw == "" || textsw == "" || textw == "" || textq == "" || textb == "" || texts == "" || texty == "" || textj == "" || textf =="")
            {
                Info = "投标报价大写有未填项！";
                return false;
            }

            // Each place must be one of these ten numeral characters; IndexOf returns -1 for
            // anything not found in it.
            string XXDX = "零壹贰叁肆伍陆柒捌玖";

            if (XXDX.IndexOf(textyi) < 0) { Info = "亿的大写不对"; return false;}
            if (XXDX.IndexOf(textqw) < 0) { Info = "千万的大写不对"; return false; }
            if (XXDX.IndexOf(textbw) < 0) { Info = "百万的大写不对"; return false; }
            if (XXDX.IndexOf(textsw) < 0) { Info = "拾万的大写不对"; return false; }
            if (XXDX.IndexOf(textw) < 0) { Info = "万的大写不对"; return false; }
            if (XXDX.IndexOf(textq) < 0) { Info = "千的大写不对"; return false; }
            if (XXDX.IndexOf(textb) < 0) { Info = "百的大写不对"; return false; }
            if (XXDX.IndexOf(texts) < 0) { Info = "拾的大写不对"; return false; }
            if (XXDX.IndexOf(texty) < 0) { Info = "元的大写不对"; return false; }
            if (XXDX.IndexOf(textj) < 0) { Info = "角的大写不对"; return false; }
            if (XXDX.IndexOf(textf) < 0) { Info = "分的大写不对"; return false; }

            // Nine places before the point and two after, e.g. 零零零壹贰叁肆伍陆 and 柒捌 give
            // "000123456.78", which parses to 123456.78.
            string tbbjDX = DX2XX(textyi) + DX2XX(textqw) + DX2XX(textbw) + DX2XX(textsw) + DX2XX(textw) + DX2XX(textq) + DX2XX(textb) + DX2XX(texts) + DX2XX(texty) + "." + DX2XX(textj) + DX2XX(textf);

            if (Convert.ToDouble(tbbjDX) != Convert.ToDouble(tbbj))
            {
                Info = "投标报价大写和小写不一致！请修改";
                return false;
            }
            return true;
            
            
        }
    }
}
