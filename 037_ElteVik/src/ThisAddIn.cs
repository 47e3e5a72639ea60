/*
 * Connects Word documents opened from a form server to that server: opening a document links its
 * bookmarks to a downloaded XML data source, and saving it uploads the document and its bookmark
 * XML instead of saving normally. On open, the server base and form ID are taken from the
 * document's full name, or from UserAddress on older Word. Each bookmark is wrapped as a VSTO
 * bookmark whose Tag holds its matching XML node. On save, the values recorded for that document
 * at open are used to post the .doc bytes and a Controls XML rebuilt from the tags. The selection
 * methods fill a per-window task pane from a chosen bookmark's Tag and show info forms, so a
 * document must pass through the open handler before its save or selection does anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Word = Microsoft.Office.Interop.Word;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Net;
using Microsoft.Office.Tools.Word;
using Microsoft.Office.Tools;
namespace ElteVik
{
    [global::Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute(0)]
    [global::System.Security.Permissions.PermissionSet(global::System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public sealed partial class ThisAddIn : global::Microsoft.Office.Tools.AddInBase
    {
        /// <summary>
        /// Version number read from the data source's Version node on open and written back into
        /// the Controls XML on save. It is shared by all documents, so a save uses the value from
        /// the most recently opened server document.
        /// </summary>
        public  string XmlVersion = "1.0";
        Hashtable Setting = new Hashtable();
        /// <summary>
        /// Holds "serverBase;formId" after an open. For example, a name of
        /// "S/FileContent.aspx?content=WordForm&amp;FormID=42" becomes "S;42". It is static and
        /// overwritten by every open, which is why DocParams keeps a copy for each document.
        /// </summary>
        static string Param = "";
        /// <summary>
        /// Local root folder for save output. At each open, files directly inside it that were last
        /// written more than 10 days earlier are deleted, and each save writes into a subfolder
        /// named after the form ID.
        /// </summary>
        static string tmpPath = "C:\\WordForm";    //表单临时文件路径 after word2003+   upload formId  datasource
        // Param and tmpParam as they were when each document was opened.
        static Dictionary<Word.Document, string[]> DocParams = new Dictionary<Word.Document, string[]>();
        //得到后台服务器地址
        private void eventInterface_DocumentOpen(Word.Document Doc)
        {
            // An empty version string stops the handler before DocParams gets an entry, so a later
            // save of this document finds nothing and leaves Word's own save alone.
            string NowVersion = ComFunction.GetOfficeVersion();
            if (string.IsNullOrEmpty(NowVersion))
            {
                MessageBox.Show("未安装office");
                return;
            }

            // The server path segment is picked by testing the lower-cased full name. The chosen
            // tmpParam is used below to cut the form ID out of the name and later to rebuild both
            // the download and the upload URLs.
            if (Doc.FullName.ToLower().Contains("filecontent.action"))
            {
                tmpParam = "/filecontent.action?cmd=FileOperate&content=WordForm&FormID=";
            }
            else
            {
                tmpParam = "/FileContent.aspx?content=WordForm&FormID=";
            }
          
            // Versions above 10 (12 for 2007, 15 for 2013) read the parameters from the document's
            // full name. Older versions read them from UserAddress instead.
            if (Convert.ToDouble(NowVersion) > Convert.ToDouble("10"))//Word2013为15.0，2007为12
            {
               
                // A name without "filecontent" is treated as an ordinary file. Param is cleared
                // and the handler returns before DocParams, the temp cleanup and the task pane are
                // reached.
                if (!Doc.FullName.ToLower().Contains("filecontent"))
                {
                    Param = "";
                    return;
                }

                // Replace turns the path segment into a separator:
                // "S/FileContent.aspx?content=WordForm&FormID=42" gives "S;42". Replace is
                // case-sensitive, unlike the lower-cased tests above.
                Param = Doc.FullName.Replace(tmpParam, ";");
            }
            else
            {
                // UserAddress is emptied once read, so a later open on this path gets an empty
                // Param unless UserAddress is set again.
                Param = this.Application.UserAddress;
                this.Application.UserAddress = "";
            }
            // Snapshot of this document's values, taken because both fields are static.
            // DocumentBeforeSave reads only this entry, never the fields.
            DocParams[Doc] = new string[] { Param, tmpParam };

            //清理临时文件
            if (Directory.Exists(tmpPath))
            {
                DirectoryInfo d = new DirectoryInfo(tmpPath);
                FileInfo[] FileInf = d.GetFiles("*.*");
                DateTime dateTimeNow = DateTime.Now;
                foreach (FileInfo files in FileInf)
                {
                    // Age is measured from the last write time. A file written 11 days ago (11 >
                    // 10) is deleted, and one written exactly 10 days ago is kept. Subfolders and
                    // their files are not visited.
                    if (dateTimeNow.Subtract(files.LastWriteTime).TotalDays > 10)
                        files.Delete();
                }
            }


            // With no Param the ribbon's DrawControl gets false and no task pane is added for the
            // window.
            if (string.IsNullOrEmpty(Param))
            {
                Globals.Ribbons.Rb_AlvorioBookmark.DrawControl(false);
            }
            else
            {

                // Builds the data source URL. With Param "S;42" and the .aspx segment it gives
                // "S/FileContent.aspx?content=WordFormDS&FormID=42&method=get". If Param has no
                // ';', index 1 does not exist and the exception is raised here, outside the try
                // blocks below.
                string tmp = Param.Split(';')[0] + tmpParam.Replace("WordForm", "WordFormDS") + Param.Split(';')[1] + "&method=get";
                System.Net.WebClient myWebClient = new WebClient();
                // Sends the current Windows user's credentials with the request.
                myWebClient.Credentials = System.Net.CredentialCache.DefaultCredentials;
                Stream myStream = myWebClient.OpenRead(tmp);

                ArrayList data = new ArrayList();
                int u = 0;
                while ((u = myStream.ReadByte()) > 0) data.Add(u);
                myStream.Close();
                byte[] bb = new byte[data.Count];
                for (int i = 0; i < data.Count; i++) bb[i] = byte.Parse(data[i].ToString());
                // The response is decoded as UTF-8 before it is parsed as XML.
                string xml = System.Text.Encoding.UTF8.GetString(bb);
                try
                {
                    // An empty response still enables the ribbon and adds the pane. Because it
                    // returns here, the version lookup below is skipped and XmlVersion keeps its
                    // earlier value.
                    if (String.IsNullOrEmpty(xml))
                    {
                        Globals.Ribbons.Rb_AlvorioBookmark.DrawControl(true);
                        AddTaskPaneToWindow(Doc.ActiveWindow);
                        return;
                    }
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.LoadXml(xml);
                    // Bookmarks are taken from the application's active document, not from the Doc
                    // parameter.
                    Microsoft.Office.Tools.Word.Document vstoDoc = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);
                    // The native bookmarks are copied into a list first, because the loop below
                    // adds VSTO bookmarks with the same names to the document while it walks them.
                    ArrayList al = new ArrayList();
                    foreach (Word.Bookmark item in Globals.ThisAddIn.Application.ActiveDocument.Bookmarks)
                    {
                        al.Add(item);
                    }
                    foreach (Word.Bookmark item in al)
                    {
                        try
                        {
                            // Bookmarks whose names contain '#' are left as plain Word bookmarks
                            // with no Tag or selection handler.
                            if (item.Name.Contains("#"))
                                continue;
                            // Each bookmark gets its own try with an empty catch. A bookmark that
                            // fails here, or in the lookup below, is skipped without stopping the
                            // others.
                            Microsoft.Office.Tools.Word.Bookmark newitem = vstoDoc.Controls.AddBookmark(item.Range, item.Name);
                            XmlNode tmpNode = null;
                            string Type = "";
                            // Searches the root's children for a Control, Select or Field whose id
                            // equals the bookmark name without its first two characters, or the
                            // whole name. Bookmark "bmAmount" matches id "Amount" or "bmAmount". A
                            // matching element with no id attribute throws, and that bookmark is
                            // skipped.
                            foreach (XmlNode n in xmldoc.ChildNodes[0].ChildNodes)
                            {
                                // Type is set for every child visited. After the loop it names the
                                // matched node, or the last child if nothing matched, and that
                                // value picks the handler below.
                                Type = n.Name;
                                if ((n.Name == "Control" || n.Name == "Select" || n.Name == "Field"))
                                {
                                    if (n.Attributes["id"].Value.Equals(item.Name.Substring(2)) || n.Attributes["id"].Value.Equals(item.Name))
                                    {
                                        tmpNode = n;
                                        break;
                                    }
                                }
                            }
                           
                            // The Tag keeps the node's outer XML. It is parsed when the bookmark
                            // is selected and copied verbatim into the Controls XML on save.
                            // Unmatched bookmarks keep a null Tag.
                            if (tmpNode != null) newitem.Tag = tmpNode.OuterXml;
                            // Field nodes get the field handler. Control, Select and unmatched
                            // bookmarks get the general bookmark handler.
                            if (Type == "Field")
                            {
                                newitem.Selected += new Microsoft.Office.Tools.Word.SelectionEventHandler(BookmarkHelper.Field_Selected);
                            }
                            else
                            {
                                newitem.Selected += new Microsoft.Office.Tools.Word.SelectionEventHandler(BookmarkHelper.bookmark_Selected);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch (Exception e1)
                {
                    // Invalid XML lands here. The version lookup and the pane setup below still
                    // run.
                    MessageBox.Show("获取数据源失败" + e1.Message);
                }
                //获取addin中的版本信息
                try
                {
                    // The response is parsed again so a failure here is reported apart from the
                    // bookmark step. Only the first Version child's num attribute is used.
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.LoadXml(xml);
                    foreach (XmlNode n in xmldoc.ChildNodes[0].ChildNodes)
                    {
                        if (n.Name == "Version")
                        {
                            XmlVersion = n.Attributes["num"].Value;
                            break;
                        }
                    }
                    // An empty num resets the value to "1.0". If there is no Version node at all,
                    // the earlier value is kept.
                    if (String.IsNullOrEmpty(XmlVersion))
                    {
                        XmlVersion = "1.0";
                    }
                }
                catch (Exception e1)
                {
                    MessageBox.Show("获取xml版本号失败" + e1.Message);
                }

                // Reached after both steps whether or not they failed, so every document with a
                // Param ends with the ribbon enabled and a task pane in its window.
                Globals.Ribbons.Rb_AlvorioBookmark.DrawControl(true);
                AddTaskPaneToWindow(Doc.ActiveWindow);
            }
        }
        //保存文档之前触发的事件，保存到服务器
        private void eventInterface_DocumentBeforeSave(Word.Document Doc, ref bool SaveAsUI, ref bool Cancel)
        {
            string[] docParam;
            // Only documents recorded at open with a Param containing ';' are handled. Any other
            // document returns with Cancel untouched, so Word saves it normally.
            if (!DocParams.TryGetValue(Doc, out docParam))
                return;
            // These locals hide the static fields, so this document's own values are used even if
            // another document was opened later.
            string Param = docParam[0];
            string tmpParam = docParam[1];
            if (string.IsNullOrEmpty(Param)||!Param.Contains(";"))
                return;
           
            string path = "";
            try
            {
                if (!Directory.Exists(tmpPath))//建文件夹
                    Directory.CreateDirectory(tmpPath);

                String guid = Guid.NewGuid().ToString();
                // The form ID becomes a subfolder of tmpPath. Its resolved full path must start
                // with tmpPath plus a separator. For example, an ID of "..\\x" resolves outside
                // the root and throws. The trailing separator also keeps a sibling folder such as
                // "C:\\WordForm2" from passing the prefix test.
                path = tmpPath + "\\" + Param.Split(';')[1];
                string baseFullPath = Path.GetFullPath(tmpPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (!Path.GetFullPath(path).StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException("表单ID无效：" + Param.Split(';')[1]);
                if (!Directory.Exists(path))//建文件夹
                    Directory.CreateDirectory(path);

                // All three local files share one GUID: the kept .doc copy, the Controls XML and a
                // text file holding Param.
                object filename = path + "\\" + guid + ".doc";
                object filenameXml = path + "\\" + guid + ".xml";
                object filetxt = path + "\\" + guid + ".txt";

                try
                {
                    
                    // Failing to write the text file is ignored, and the save goes on.
                    File.WriteAllText(filetxt.ToString(), Param);
                }
                catch
                {
                }
                // A separate GUID names a throwaway copy in the root folder. Its bytes are what
                // gets posted.
                object tmpfilename = tmpPath + "\\" + Guid.NewGuid().ToString() + ".doc";

               
                object format = Word.WdSaveFormat.wdFormatDocument;
                object missing = Type.Missing;

                // The document is saved twice. The first save writes the throwaway copy and the
                // second moves the open document to the kept copy in the form folder, so the
                // throwaway file is no longer the open document when it is read and deleted below.
                Doc.SaveAs2(ref tmpfilename, ref format, ref missing, ref missing,
             ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
             ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                // SaveAs2 moves the open document to this local copy, so Doc.FullName no longer
                // holds the server URL after a save. Later saves still reach the server because
                // the document's entry in DocParams keeps its value.
                Doc.SaveAs2(ref filename, ref format, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);

                // The whole throwaway file is loaded into memory and the file is deleted before
                // any upload is tried.
                byte[] postData = File.ReadAllBytes(tmpfilename.ToString());
                File.Delete(tmpfilename.ToString());

                // Param was already required to contain ';', so Split yields at least two parts
                // and this return is not taken.
                if (Param.Split(';').Length < 2)
                    return;
                string strUrl = "";
                WebClient wc = null;
                Stream stream = null;
                try
                {
                    
                    // Upload URL for the document. "S;42" with the .aspx segment gives
                    // "S/FileContent.aspx?content=WordForm&FormID=42&method=post". The raw .doc
                    // bytes form the POST body, and closing the stream completes the request.
                    strUrl = Param.Split(';')[0] + tmpParam + Param.Split(';')[1] +"&method=post";

                    wc = new WebClient();
                    wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    stream = wc.OpenWrite(strUrl, "Post");
                    stream.Write(postData, 0, postData.Length);
                    stream.Close();
                }
                catch(Exception ee)
                {
                    // Rethrown to the outer catch, which shows the error and leaves Cancel false.
                    // Word then goes on with its own save of the document, which is now the local
                    // copy.
                    throw ee;
                }
                // Rebuilds the Controls XML from every VSTO bookmark, recognised by the runtime
                // type name "BookmarkImpl". Each Tag is appended followed by "\r\n", and a null
                // Tag adds just the line break. Two tagged bookmarks give "<Controls>" + tag1 +
                // "\r\n" + tag2 + "\r\n" + the Version element + "</Controls>".
                Microsoft.Office.Tools.Word.Document vstoDo = Globals.Factory.GetVstoObject(Doc);
                string vXml = "<Controls>";
                foreach (System.ComponentModel.ISupportInitialize ctrl in vstoDo.Controls)
                {
                    if (ctrl.GetType().Name == "BookmarkImpl")
                    {
                        Microsoft.Office.Tools.Word.Bookmark bkNew = (Microsoft.Office.Tools.Word.Bookmark)ctrl;
                        vXml = vXml + bkNew.Tag + "\r\n";

                    }
                }
                
                // The version number is written as a single-quoted num attribute on a closing
                // Version element.
                vXml = vXml + "<Version num='" + XmlVersion + "'></Version></Controls>";

                // The bookmark XML goes to the data source URL, which uses "WordFormDS" in place
                // of "WordForm", just as the open handler's download does.
                strUrl = Param.Split(';')[0] + tmpParam.Replace("WordForm", "WordFormDS") + Param.Split(';')[1]+"&method=post";
                try
                {
                    
                    // The local XML copy is best effort. A write failure is ignored, and the
                    // upload still runs.
                    File.WriteAllText(filenameXml.ToString(), vXml);//写入XML文件
                }
                catch
                {
                }
                
                try
                {
                    // The XML string is sent as UTF-8 bytes, matching how the open handler decodes
                    // the download.
                    postData = Encoding.UTF8.GetBytes(vXml);
                    wc = new WebClient();
                    wc.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    stream = wc.OpenWrite(strUrl, "Post");
                    stream.Write(postData, 0, postData.Length);
                    stream.Close();
                }
                catch (Exception ee)
                {
                    throw ee;
                }

              
                // This is reached only after both uploads succeed. Word's own save is cancelled
                // because the server now holds the content and the file was already written
                // locally by SaveAs2.
                Doc.Saved = true;
                Cancel = true;
            }
            catch (Exception ee)
            {
                // Any failure shows the full exception text. Cancel stays false, so Word performs
                // its normal save afterwards.
                MessageBox.Show(ee.ToString());
            }
        } 

        static CustomTaskPane M_ctpBookmarkPane;     //书签面板
        private void BookmarkDisplayPanes_VisibleChanged(object sender, EventArgs e)
        {

            CustomTaskPane ctp = (CustomTaskPane)sender;
            if (ctp.Visible)
            {
                Panel_AlvorioBookmark bmWin = (Panel_AlvorioBookmark)ctp.Control;
            }
        }

        private void eventInterface_DocumentBeforeClose(Word.Document Doc, ref bool Cancel)
        {

            // Removes the pane tied to the closing document's active window, keeping the pane list
            // in step with open windows.
            RemoveTaskPaneFromWindow(Doc.ActiveWindow);
        }

        private void eventInterface_NewDocument(Word.Document Doc)
        {
            // New blank documents also get a task pane, although no bookmarks are wrapped for
            // them.
            AddTaskPaneToWindow(Doc.ActiveWindow);
        }

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
          
        }

        
        private void AddTaskPaneToWindow(Microsoft.Office.Interop.Word.Window Wn)
        {
            CustomTaskPane ctp = null;
            CustomTaskPane rmCtp = null;
            // Finds the pane already bound to this window. A pane whose Window access throws
            // ArgumentNullException is remembered, and only the last such pane seen before a match
            // is taken off the list after the loop.
            foreach (CustomTaskPane winPane in BookmarkDisplayPanes)
            {
                try
                {
                    if (winPane.Window == Wn)
                    {
                        ctp = winPane;
                        break;
                    }
                }
                catch (ArgumentNullException)
                {
                    rmCtp = winPane;
                }
            }
            BookmarkDisplayPanes.Remove(rmCtp);

            // A pane is created only when none is bound to the window, so repeated calls from
            // open, new-document and toggle never stack panes. It goes into both CustomTaskPanes
            // and BookmarkDisplayPanes.
            if (ctp == null)
            {
                CustomTaskPane newCtp = CustomTaskPanes.Add(new Panel_AlvorioBookmark(), "招标文件模板书签", Wn);
                BookmarkDisplayPanes.Add(newCtp);
                newCtp.VisibleChanged += new EventHandler(BookmarkDisplayPanes_VisibleChanged);
            }
        }

        private void RemoveTaskPaneFromWindow(Microsoft.Office.Interop.Word.Window Wn)
        {
            CustomTaskPane ctp = null;
            // Matches by window reference. If no pane is bound, nothing is removed.
            foreach (CustomTaskPane winPane in BookmarkDisplayPanes)
            {
                if (winPane.Window == Wn)
                {
                    ctp = winPane;
                    break;
                }
            }

            if (ctp != null)
            {
                // Removed from Word's collection and from the list together, so later lookups
                // cannot find a pane that is no longer shown.
                CustomTaskPanes.Remove(ctp);
                BookmarkDisplayPanes.Remove(ctp);
            }
        }
        //打开面板
        internal void ToggleTaskPaneDisplay()
        {
            // Ensures a pane exists for the active window first, so the search below finds one
            // before its visibility is flipped.
            AddTaskPaneToWindow(this.Application.ActiveDocument.ActiveWindow);
            CustomTaskPane ctp = null;
            foreach (CustomTaskPane winPane in BookmarkDisplayPanes)
            {
                if (winPane.Window == this.Application.ActiveDocument.ActiveWindow)
                {
                    ctp = winPane;
                    break;
                }
            }
            ctp.Visible = !ctp.Visible;
        }



        //刷新树
        internal void RefreshMisFieldList()
        {
            // Relies on a pane already existing for the active document's window. Its panel then
            // rebuilds its field list through BindField.
            CustomTaskPane ctp = null;
            if (BookmarkDisplayPanes != null)
            {
                foreach (CustomTaskPane winPane in BookmarkDisplayPanes)
                {
                    if (winPane.Window == this.Application.ActiveDocument.ActiveWindow)
                    {
                        ctp = winPane;
                        break;
                    }
                }
                Panel_AlvorioBookmark panel = (Panel_AlvorioBookmark)ctp.Control;
                panel.BindField();
            }
        }
        
        //第一种赋值方法
        internal void SelectAlvorioBookmark(Microsoft.Office.Tools.Word.Bookmark bm)//选中的bm
        {
            // Finds the active window's pane, shows it and records the selected bookmark in
            // currentBm before reading its Tag.
            CustomTaskPane ctp = null;
            if (BookmarkDisplayPanes != null)
            {
                foreach (CustomTaskPane winPane in BookmarkDisplayPanes)
                {
                    if (winPane.Window == this.Application.ActiveDocument.ActiveWindow)
                    {
                        ctp = winPane;
                        break;
                    }
                }
                ctp.Visible = true;
                Panel_AlvorioBookmark panel = (Panel_AlvorioBookmark)ctp.Control;

                currentBm = bm;
                XmlDocument xmldoc = new XmlDocument();
                if (bm.Tag == null)
                {
                    MessageBox.Show("选中书签！bm.Tag=null");
                }
                else
                {
                    xmldoc.LoadXml(bm.Tag.ToString());
                    XmlNode xmln = xmldoc.ChildNodes[0];
                    // Select and Field nodes only get the info form. Only Control nodes fill the
                    // pane's inputs.
                    if (xmln.Name != "Control")
                    {
                        // Only one info form is kept. The previous one is closed and disposed
                        // before a new one is shown.
                        if (frm != null)
                        {
                            frm.Close();
                            frm.Dispose();
                        }
                        frm = new FrmShowInfo();
                        frm.StrTag = Convert.ToString(bm.Tag);
                        frm.StrName = Convert.ToString(bm.Name);
                        frm.Show();
                        return;
                    }
                    try
                    {
                        // sysTableName, sysFieldName, ControlType, id and Prop are required
                        // attributes. A missing one throws, the catch below shows the message, and
                        // the info form is still opened afterwards.
                        ComboBox cb = (ComboBox)panel.Controls["cboField"];
                        cb.Text = xmln.Attributes["sysTableName"].Value;
                        cb = (ComboBox)panel.Controls["cboSubTable"];
                        cb.Text = xmln.Attributes["sysFieldName"].Value;
                        cb = (ComboBox)panel.Controls["cboControl"];
                        cb.Tag = xmln.Attributes["ControlType"].Value;//该书签原相应类型控件类型
                        cb.Text = xmln.Attributes["ControlType"].Value;
                        TextBox textBox = (TextBox)panel.Controls["txbID"];
                        textBox.Text = xmln.Attributes["id"].Value;
                        string prop = xmln.Attributes["Prop"].Value;
                        string nt = "";
                        if (xmln.Attributes["Mark"] != null)
                        {
                            nt = xmln.Attributes["Mark"].Value;
                        }
                        string CalMethod = "";
                        if (xmln.Attributes["CalMethod"] != null)
                        {
                            // Only the text before the first ':' is shown. For example, "Sum:a,b"
                            // gives "Sum", and a missing attribute gives an empty box.
                            CalMethod = xmln.Attributes["CalMethod"].Value.Split(':')[0];
                        }
                        cb = (ComboBox)panel.Controls["cbCalMethod"];
                        cb.Text = CalMethod;
                        Panel inputPanel = (Panel)panel.Controls["Control_Panel"];

                        // Each control type has its own PropHelper routine that fills the input
                        // panel from Prop and the Mark text. An unknown type leaves the panel as
                        // it was.
                        switch (xmln.Attributes["ControlType"].Value)
                        {
                            case "TextBox":
                                new PropHelper().SelectTextBoxSetProp(prop, inputPanel, nt);
                                break;
                            case "DropDownList":
                                new PropHelper().SelectDropDownListSetProp(prop, inputPanel, nt);
                                break;
                            case "Date":
                                new PropHelper().SelectDateSetProp(prop, inputPanel, nt);
                                break;
                            case "CheckBoxList":
                                new PropHelper().SelectCheckBoxListSetProp(prop, inputPanel, nt);
                                break;
                            case "CheckBox":
                                new PropHelper().SelectCheckBoxSetProp(prop, inputPanel, nt);
                                break;
                            case "RadioButton":
                                new PropHelper().SelectRadioButtonSetProp(prop, inputPanel, nt);
                                break;
                            case "RadioButtonList":
                                new PropHelper().SelectRadioButtonListSetProp(prop, inputPanel, nt);
                                break;
                            case "Label":
                                new PropHelper().SelectLabelSetProp(prop, inputPanel, nt);
                                break;
                            case "RichTextBox":
                                new PropHelper().SelectRichTextBoxSetProp(prop, inputPanel, nt);
                                break;
                            default:
                                break;

                        }
                    }
                    catch (Exception e1)
                    {
                        MessageBox.Show("err:" + e1.Message);
                    }
                    if (frm != null)
                    {
                        frm.Close();
                        frm.Dispose();

                    }
                    frm = new FrmShowInfo();
                    frm.StrTag = Convert.ToString(bm.Tag);
                    frm.StrName = Convert.ToString(bm.Name);
                    frm.Show();
                }
            }
        }

        //第二种赋值方法
        internal void SelectAlvorioFieldSet(Microsoft.Office.Tools.Word.Bookmark bm)//选中的bm
        {
            // Behaves like SelectAlvorioBookmark, but first replaces the field-setting form with
            // one for this bookmark's name.
            CustomTaskPane ctp = null;
            if (BookmarkDisplayPanes != null)
            {
                foreach (CustomTaskPane winPane in BookmarkDisplayPanes)
                {
                    if (winPane.Window == this.Application.ActiveDocument.ActiveWindow)
                    {
                        ctp = winPane;
                        break;
                    }
                }
                ctp.Visible = true;
                Panel_AlvorioBookmark panel = (Panel_AlvorioBookmark)ctp.Control;

                currentBm = bm;
                // The previous field-setting form is closed and disposed, so only one is open. The
                // new one is shown even when the Tag is null.
                if (frmSet != null)
                {
                    frmSet.Close();
                    frmSet.Dispose();

                }
                frmSet = new frmSetField();
                frmSet.BMName = bm.Name;
                frmSet.Show();

                XmlDocument xmldoc = new XmlDocument();
                if (bm.Tag == null)
                {
                    MessageBox.Show("选中书签！bm.Tag=null");
                }
                else
                {
                    xmldoc.LoadXml(bm.Tag.ToString());
                    XmlNode xmln = xmldoc.ChildNodes[0];
                    // As in SelectAlvorioBookmark, a root other than Control only opens the info
                    // form.
                    if (xmln.Name != "Control")
                    {
                        if (frm != null)
                        {
                            frm.Close();
                            frm.Dispose();
                        }
                        frm = new FrmShowInfo();
                        frm.StrTag = Convert.ToString(bm.Tag);
                        frm.StrName = Convert.ToString(bm.Name);
                        frm.Show();
                        return;
                    }
                    try
                    {
                        // Same attribute rules as SelectAlvorioBookmark: a missing required
                        // attribute is caught and reported, and the info form still opens.
                        ComboBox cb = (ComboBox)panel.Controls["cboField"];
                        cb.Text = xmln.Attributes["sysTableName"].Value;
                        cb = (ComboBox)panel.Controls["cboSubTable"];
                        cb.Text = xmln.Attributes["sysFieldName"].Value;
                        cb = (ComboBox)panel.Controls["cboControl"];
                        cb.Tag = xmln.Attributes["ControlType"].Value;//该书签原相应类型控件类型
                        cb.Text = xmln.Attributes["ControlType"].Value;
                        TextBox textBox = (TextBox)panel.Controls["txbID"];
                        textBox.Text = xmln.Attributes["id"].Value;
                        string prop = xmln.Attributes["Prop"].Value;
                        string nt = "";
                        if (xmln.Attributes["Mark"] != null)
                        {
                            nt = xmln.Attributes["Mark"].Value;
                        }
                        string CalMethod = "";
                        if (xmln.Attributes["CalMethod"] != null)
                        {
                            // Same rule as the other selection method: only the part before the
                            // first ':' is kept.
                            CalMethod = xmln.Attributes["CalMethod"].Value.Split(':')[0];
                        }
                        cb = (ComboBox)panel.Controls["cbCalMethod"];
                        cb.Text = CalMethod;
                        Panel inputPanel = (Panel)panel.Controls["Control_Panel"];

                        // Dispatches to the same PropHelper routines as SelectAlvorioBookmark.
                        switch (xmln.Attributes["ControlType"].Value)
                        {
                            case "TextBox":
                                new PropHelper().SelectTextBoxSetProp(prop, inputPanel, nt);
                                break;
                            case "DropDownList":
                                new PropHelper().SelectDropDownListSetProp(prop, inputPanel, nt);
                                break;
                            case "Date":
                                new PropHelper().SelectDateSetProp(prop, inputPanel, nt);
                                break;
                            case "CheckBoxList":
                                new PropHelper().SelectCheckBoxListSetProp(prop, inputPanel, nt);
                                break;
                            case "CheckBox":
                                new PropHelper().SelectCheckBoxSetProp(prop, inputPanel, nt);
                                break;
                            case "RadioButton":
                                new PropHelper().SelectRadioButtonSetProp(prop, inputPanel, nt);
                                break;
                            case "RadioButtonList":
                                new PropHelper().SelectRadioButtonListSetProp(prop, inputPanel, nt);
                                break;
                            case "Label":
                                new PropHelper().SelectLabelSetProp(prop, inputPanel, nt);
                                break;
                            case "RichTextBox":
                                new PropHelper().SelectRichTextBoxSetProp(prop, inputPanel, nt);
                                break;
                            default:
                                break;

                        }
                    }
                    catch (Exception e1)
                    {
                        MessageBox.Show("err:" + e1.Message);
                    }
                    if (frm != null)
                    {
                        frm.Close();
                        frm.Dispose();

                    }
                    frm = new FrmShowInfo();
                    frm.StrTag = Convert.ToString(bm.Tag);
                    frm.StrName = Convert.ToString(bm.Name);
                    frm.Show();
                }

            }
        }

        private void eventInterface_WindowActivate(Word.Document Doc, Word.Window Wn)
        {

        }

        #region VSTO 生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InternalStartup()
        {
            // Subscribes the Startup and Shutdown handlers. FinishInitialization calls this before
            // OnStartup, so the Startup handler is attached before the event is raised.
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }
        
        #endregion

        #region VSTO generated code

        [System.Diagnostics.DebuggerNonUserCode, System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ThisAddIn(

            global::Microsoft.Office.Tools.Word.ApplicationFactory factory, System.IServiceProvider serviceProvider)

            :

                base(

            ((global::Microsoft.Office.Tools.Factory)(factory)), serviceProvider, "AddIn", "ThisAddIn")
        {
            #region Member Initializer List
            // Every construction resets the static Param and tmpPath along with the instance
            // fields.
            this.XmlVersion = "1.0";
            this.Setting = new System.Collections.Hashtable();
            Param = "";
            tmpPath = "C:\\WordForm";
            this.frm = null;
            this.frmSet = null;
            this.missing = ((object)(System.Type.Missing));
            #endregion Member Initializer List

            #region AppObject Assignments
            // Stores the factory in Globals, which the GetVstoObject calls in the handlers above
            // depend on.
            global::ElteVik.Globals.Factory = factory;
            #endregion AppObject Assignments

            #region Begin Constructor
            #endregion Begin Constructor

            #region End Constructor
            #endregion End Constructor
        }

        [System.Diagnostics.DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void Initialize()
        {
    
            base.Initialize();

            #region Initialize Extensions
            // Obtains the host Word application object that the event handlers and selection
            // methods use through Application.
            this.Application = this.GetHostItem<global::Microsoft.Office.Interop.Word.Application>(typeof(global::Microsoft.Office.Interop.Word.Application), "Application");
            
            #endregion Initialize Extensions

            #region Initialize Globals
            // Makes this instance reachable as Globals.ThisAddIn, which the open handler uses to
            // reach the active document.
            global::ElteVik.Globals.ThisAddIn = this;
            #endregion Initialize Globals

            #region Initialize Application Settings
            global::System.Windows.Forms.Application.EnableVisualStyles();
            #endregion Initialize Application Settings

            #region Begin VSTO Initialization
            // Cached data is filled first, then the task pane and smart tag collections are
            // created, then components and data are set up.
            this.InitializeCachedData();
            this.InitializeControls();
            this.InitializeComponents();
            this.InitializeData();
            #endregion Begin VSTO Initialization
            
        }

        [System.Diagnostics.DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void FinishInitialization()
        {
           
            #region End VSTO Initialization
            // Subscription must come first so that the Startup event raised by OnStartup reaches
            // its handler.
            InternalStartup();
            
            OnStartup();
            #endregion End VSTO Initialization
            
        }

        [System.Diagnostics.DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void InitializeDataBindings()
        {
            #region Begin VSTO Data Binding Loading
            // Binding runs between BeginInit and EndInit of the add-in and its collections.
            this.BeginInitialization();
            
            this.BindToData();
  
            this.EndInitialization();
            #endregion End VSTO Data Binding Loading
        }

        [System.Diagnostics.DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void InitializeCachedData()
        {
            // Cached data is filled only when a data host exists and its cache is already
            // initialized.
            if (this.DataHost == null)
                ;
            else if (this.DataHost.IsCacheInitialized)
                this.DataHost.FillCachedData(this);
        }

        [System.Diagnostics.DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void InitializeData()
        {
      
        }

        [System.Diagnostics.DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void BindToData()
        {
          
        }

        [System.Diagnostics.DebuggerNonUserCode, System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        void StartCaching(string MemberName)
        {
            this.DataHost.StartCaching(this, MemberName);
        }

        [System.Diagnostics.DebuggerNonUserCode, System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        void StopCaching(string MemberName)
        {
            this.DataHost.StopCaching(this, MemberName);
        }

        [System.Diagnostics.DebuggerNonUserCode, System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IsCached(string MemberName)
        {
            return this.DataHost.IsCached(this, MemberName);
        }

        [System.Diagnostics.DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void BeginInitialization()
        {
            // BeginInit runs on the add-in first and then on its collections. EndInitialization
            // undoes this in reverse order.
            this.BeginInit();
            this.CustomTaskPanes.BeginInit();
            this.VstoSmartTags.BeginInit();
        }

        [System.Diagnostics.DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void EndInitialization()
        {
            this.VstoSmartTags.EndInit();
            this.CustomTaskPanes.EndInit();
            this.EndInit();
        }

        [System.Diagnostics.DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void InitializeControls()
        {
            // Creates the CustomTaskPanes collection, owned by this add-in, that
            // AddTaskPaneToWindow adds panes to and RemoveTaskPaneFromWindow removes them from.
            this.CustomTaskPanes = global::ElteVik.Globals.Factory.CreateCustomTaskPaneCollection(null, null, "CustomTaskPanes", "CustomTaskPanes", this);
            this.VstoSmartTags = global::ElteVik.Globals.Factory.CreateSmartTagCollection(null, null, "VstoSmartTags", "VstoSmartTags", this);
        }

        [System.Diagnostics.DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void InitializeComponents()
        {
          
        }

        [System.Diagnostics.DebuggerNonUserCode, System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool NeedsFill(string MemberName)
        {
            return this.DataHost.NeedsFill(this, MemberName);
        }

        [System.Diagnostics.DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void OnShutdown()
        {
            // The smart tag and task pane collections are disposed before the base shutdown runs.
            this.VstoSmartTags.Dispose();

            this.CustomTaskPanes.Dispose();
            base.OnShutdown();
        }
        #endregion

    }
}
