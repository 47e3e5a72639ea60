// TorveRex.UI: the document-node base forms the area plug-ins subclass (WordShow,
// HyZhiLiao, HyZiLiao, Tech, Other, QDManage, GenBiaoShu.CheckBSForm). Written from the subclasses: each
// holds the virtual members they override and the members they reach through base., and does the plain
// work its name says (show the node's document, pick records into it, import a file for it).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Alvorio.Data;
using DSkin.Controls;
using TorveRex.Bizlogic.Component;
using TorveRex.Bizlogic.Common;

namespace TorveRex.UI
{
    /// <summary>Shared layout of the node forms: a main panel with a document pane.</summary>
    public class NodeFormBase : BaseForm
    {
        protected FileShowCtl fileShowCtl1;

        public NodeFormBase()
        {
            fileShowCtl1 = new FileShowCtl { Name = "fileShowCtl1", Dock = DockStyle.Fill };
            mainPanel.Controls.Add(fileShowCtl1);
        }

        /// <summary>Shows the node's PDF when there is one.</summary>
        public override void ShowLoad()
        {
            string pdf = GetPDFPath();
            if (!string.IsNullOrEmpty(pdf) && File.Exists(pdf))
            {
                fileShowCtl1.ShowFile(pdf, false);
            }
        }

        public override void ControlDispose()
        {
            fileShowCtl1.CloseFile();
        }

        /// <summary>Adds a button to the top of the main panel and wires it to the handler.</summary>
        protected Button AddButton(string name, string text, EventHandler handler)
        {
            Button btn = new Button { Name = name, Text = text, Dock = DockStyle.Top };
            btn.Click += handler;
            mainPanel.Controls.Add(btn);
            return btn;
        }
    }
}

namespace TorveRex.UI.WordShow
{
    /// <summary>Shows an html form of the node (filled from the project) and turns it into the node's PDF.</summary>
    public class HtmlShowForm : NodeFormBase
    {
        protected WebBrowser webBrowser1;
        protected Button epbtnSel;
        /// <summary>The node's PDF made from the page.</summary>
        protected string PDFFile = string.Empty;
        /// <summary>The page's input values as loaded (to see what the user changed).</summary>
        protected Dictionary<string, string> values = new Dictionary<string, string>();
        /// <summary>The page is being printed to PDF / has finished loading.</summary>
        protected bool isOnPrint;
        protected bool isLoadComplete;
        /// <summary>The node's html page shown in webBrowser1.</summary>
        protected string htmlFilePath = string.Empty;

        public HtmlShowForm()
        {
            webBrowser1 = new WebBrowser { Name = "webBrowser1", Dock = DockStyle.Fill };
            webBrowser1.DocumentCompleted += (s, e) => webBrowser1_DocumentCompleted(s, e);
            epbtnSel = AddButton("epbtnSel", "选择", (s, e) => epbtnSel_Click(s, e));
        }

        protected virtual void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        protected virtual void epbtnSel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The page's filled inputs as plain text for the PDF: each input with a value (not hidden, not
        /// a checkbox or radio, not a date picker) becomes &lt;span class="showtxtinfo"&gt;value&lt;/span&gt;, one tag at a time.
        /// </summary>
        protected string HtmlInputReplace(string htmlStr)
        {
            return Regex.Replace(htmlStr, @"<input[\s\S]*?>", m =>
            {
                string value = InputAttribute(m.Value, "value");
                string type = InputAttribute(m.Value, "type").ToLower();
                string cla = InputAttribute(m.Value, "class").ToLower();
                if (string.IsNullOrEmpty(value) || type.Contains("hidden") || type.Contains("checkbox") || type.Contains("radio") || cla.Contains("wdate"))
                {
                    return m.Value;
                }
                return "<span class=\"showtxtinfo\" >" + value + "</span>";
            }, RegexOptions.IgnoreCase);
        }

        /// <summary>An attribute of one tag, quoted or not ("" when absent).</summary>
        static string InputAttribute(string tag, string name)
        {
            Match m = Regex.Match(tag, @"\b" + name + @"\s*=\s*(""(?<v>[^""]*)""|'(?<v>[^']*)'|(?<v>[^\s>]*))", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups["v"].Value : "";
        }

        /// <summary>
        /// Builds a full page: the given style, the form scripts and the current body, minus the
        /// number bar and the date-picker div.
        /// </summary>
        // 026's DQQualeVioYKT.HtmlShowForm.getBuilder, moved up here: 026 and 033's forms call it.
        protected StringBuilder getBuilder(string style, bool IsConvertPDF = false)
        {
            StringBuilder build = new StringBuilder();
            build.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3c.org/TR/1999/REC-html401-19991224/loose.dtd\">\r\n");
            build.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
            build.Append("<head id=\"ctl00_Head1\">\r\n");
            build.Append("    <meta content=\"text/html; charset=utf-8\" http-equiv=\"Content-Type\">\r\n");
            build.Append(style);
            build.Append("    <script type=\"text/javascript\" src=\"dtPicker/WdatePicker.js\"></script>\r\n");
            build.Append("    <script type=\"text/javascript\" src=\"form.js\"></script>\r\n");
            build.Append("    <script type=\"text/javascript\" src=\"jquery.js\"></script>\r\n");
            build.Append("</head>\r\n");

            string bodyStr = this.webBrowser1.Document.Body.OuterHtml;
            if (IsConvertPDF)
            {
                Regex regex = new Regex(@"value=""[\s\S]*?""", RegexOptions.IgnoreCase);
                foreach (Match match in regex.Matches(bodyStr))
                {
                    string str = match.Value;
                    if (str.Contains(">"))
                    {
                        bodyStr = bodyStr.Replace(str, str.Replace(">", "&gt;"));
                        str = str.Replace(">", "&gt;");
                    }
                    if (str.Contains("<"))
                    {
                        bodyStr = bodyStr.Replace(str, str.Replace("<", "&lt;"));
                    }
                }
            }
            // Regex.Match never returns null. With no match, Value is "", IndexOf gives 0 and the
            // body stays unchanged.
            Match matchSpan = Regex.Match(bodyStr, "<SPAN id=NumCtrlBar>[\\s\\S]*?</SPAN>");
            if (matchSpan != null)
            {
                int index = bodyStr.IndexOf(matchSpan.Value);
                string prefix = bodyStr.Substring(0, index);
                string sufix = bodyStr.Substring(index + matchSpan.Value.Length);
                bodyStr = prefix + sufix;
            }

            // Removes the DIV around the first date-picker reference, from the nearest "<DIV"
            // before it to the first "</DIV>" after it.
            int divIndex = bodyStr.IndexOf("DatePicker.htm");
            if (divIndex > 0)
            {
                int topIndex = bodyStr.ToUpper().LastIndexOf("<DIV", divIndex);
                int topLastIndex = bodyStr.ToUpper().IndexOf("</DIV>", divIndex);
                string divStr = bodyStr.Substring(topIndex, topLastIndex - topIndex + "</DIV>".Length);
                bodyStr = bodyStr.Replace(divStr, "");
            }

            build.Append(bodyStr);
            build.Append("</html>");
            return build;
        }
    }

    /// <summary>Imports a Word/PDF file as the node's material and shows it.</summary>
    public class MeterialImport : NodeFormBase
    {
        protected Button btnImportFile;
        /// <summary>The import button as the areas' designers name it (the same button as btnImportFile).</summary>
        protected Button btnStartImportFile;
        protected Button btnEdit;
        /// <summary>Exports the node's PDF.</summary>
        protected Button btnExp;
        protected OpenFileDialog openFileDialog1 = new OpenFileDialog();
        /// <summary>The node's Word file and the PDF made of it while importing or editing.</summary>
        protected string docPath = string.Empty;
        protected string pdfPath = string.Empty;
        /// <summary>Progress (percent) the conversion has reached.</summary>
        protected int convertPos;

        public MeterialImport()
        {
            btnImportFile = AddButton("btnImportFile", "导入", (s, e) => btnImportFile_Click(s, e));
            btnStartImportFile = btnImportFile;
            btnEdit = AddButton("btnEdit", "编辑", (s, e) => btnEdit_Click(s, e));
            btnExp = AddButton("btnExp", "导出", (s, e) => btnExp_Click(s, e));
        }

        /// <summary>Saves a copy of the node's PDF where the user chooses.</summary>
        protected virtual void btnExp_Click(object sender, EventArgs e)
        {
            string pdf = TBContext.ProjectFileInfo.GetPDFFile(OpenNodeName, FileCatalog);
            if (string.IsNullOrEmpty(pdf) || !File.Exists(pdf))
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("该节点还没有生成PDF文件！");
                return;
            }
            using (SaveFileDialog dlg = new SaveFileDialog { FileName = OpenNodeName + ".pdf", Filter = "PDF|*.pdf" })
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    File.Copy(pdf, dlg.FileName, true);
                }
            }
        }

        /// <summary>Prepares the Word→PDF conversion; returns the error text ("" when ready).</summary>
        protected virtual string InitDoc2Pdf()
        {
            return string.Empty;
        }

        protected virtual void btnImportFile_Click(object sender, EventArgs e)
        {
            openFileDialog1 = OpenFileDialogMock(openFileDialog1, this);
            if (!string.IsNullOrEmpty(openFileDialog1.FileName))
            {
                fileShowCtl1.ShowFile(openFileDialog1.FileName, true);
            }
        }

        protected virtual void btnEdit_Click(object sender, EventArgs e)
        {
        }
    }

    /// <summary>The bid summary table (开标一览表) as an html form.</summary>
    public partial class TBYLBFrm : HtmlShowForm
    {
        /// <summary>The rows of the summary table (TBYiLanBiao) the page is filled from.</summary>
        protected DataView dv;
        /// <summary>The node's stored file (set when the form opens).</summary>
        protected string FilePathName = string.Empty;

        /// <summary>Text of a cell value (DBNull → "").</summary>
        protected string Convertstr(object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : value.ToString();
        }
    }

    /// <summary>Imports attachment files for the node.</summary>
    public partial class AttachmentImport : MeterialImport
    {
        /// <summary>Imports an attachment file for the node.</summary>
        protected Button btnImport;

        public AttachmentImport()
        {
            btnImport = AddButton("btnImport", "导入附件", (s, e) => btnImport_Click(s, e));
        }

        /// <summary>Imports an attachment (per area: its checks and where it is kept).</summary>
        public virtual void btnImport_Click(object sender, EventArgs e)
        {
        }
    }

    /// <summary>MeterialImport under the spelling the newer plug-ins use, joined by derivation, with the
    /// members they add: a separate start-import button, the size-limit tip and the import of one file.</summary>
    public partial class MaterialImport : MeterialImport
    {
        protected Button btnStartImportFile;
        /// <summary>The node's PDF (set by InitDoc2Pdf).</summary>
        protected string pdfPath = string.Empty;

        public MaterialImport()
        {
            btnStartImportFile = AddButton("btnStartImportFile", "开始导入", (s, e) => btnStartImportFile_Click(s, e));
            mainPanel.Controls.Add(fpanTip);
        }

        /// <summary>Prepares the conversion and finds the node's PDF; returns the error text ("" when ready).</summary>
        protected virtual string InitDoc2Pdf(bool isShowLoad)
        {
            pdfPath = GetPDFPath();
            return InitDoc2Pdf();
        }

        /// <summary>Sets the buttons for a tender file from another vendor.</summary>
        protected virtual void SetButtonView_GLT()
        {
        }

        /// <summary>Shows the node's file-size limit.</summary>
        public virtual void ShowSizeLimitTip()
        {
        }

        /// <summary>Imports the chosen file into the node and shows it.</summary>
        public virtual void DoImportFile(string filePath)
        {
            fileShowCtl1.ShowFile(filePath, true);
        }

        protected virtual void btnStartImportFile_Click(object sender, EventArgs e)
        {
            openFileDialog1 = OpenFileDialogMock(openFileDialog1, this);
            if (!string.IsNullOrEmpty(openFileDialog1.FileName))
            {
                DoImportFile(openFileDialog1.FileName);
            }
        }
    }

    /// <summary>Imports a document (Word/PDF) as the node's file.</summary>
    public class DocumentImport : MaterialImport
    {
    }
}

namespace TorveRex.UI.HyZhiLiao
{
    /// <summary>A member-credential form: the node's html page filled from picked records.</summary>
    public class HyZhiLiaoInfo : TorveRex.UI.WordShow.HtmlShowForm
    {
        protected string TableName = string.Empty;
        /// <summary>Page control id -> the values filled into it (034 starts it afresh before filling the page).</summary>
        protected System.Collections.Hashtable FillCtrlValues = new System.Collections.Hashtable();
        /// <summary>The records' tree and the page shown (webBrowser1 under another name).</summary>
        protected TreeView treeView;
        protected WebBrowser webBrowser => webBrowser1;
        /// <summary>Extra condition (" and ...") on the records of TableName, from the page's "where".</summary>
        protected string tblwhere = string.Empty;
        /// <summary>The picked records (IsNode=0), their certificates (IsNode=1) and scan files (IsNode=2).</summary>
        protected DataView rootdv;
        protected DataView zhengItemdv;
        protected DataView PicItemdv;

        public HyZhiLiaoInfo()
        {
            treeView = new TreeView { Name = "treeView", Dock = DockStyle.Left, Width = 200 };
            mainPanel.Controls.Add(treeView);
            Shown += (s, e) => Selpanel_MouseClick(s, e);
        }

        /// <summary>Text of one cell of the picked rows.</summary>
        protected virtual string GetCellValue(DataView rootdv, DataView Itemdv, int index, string val)
        {
            return val;
        }

        /// <summary>The html file of the node.</summary>
        protected virtual string GetHTMLPath(string tmpFile, string RealName, string NodeType, string NodeCatalogy)
        {
            return tmpFile;
        }

        /// <summary>Writes the picked records into the page.</summary>
        protected virtual void RefreshHtmlData(HtmlDocument htmldoc)
        {
        }

        protected virtual void Selpanel_MouseClick(object sender, EventArgs e)
        {
        }

        protected override void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            isLoadComplete = true;
            if (webBrowser1.Document != null)
            {
                RefreshHtmlData(webBrowser1.Document);
            }
        }
    }

    /// <summary>A user-defined credential node: a tree of records and their html page.</summary>
    public partial class ZDYZiLiaoInfo : NodeFormBase
    {
        protected TreeView treeView;
        protected WebBrowser webBrowser;
        protected Button epbtnSel;
        protected Button epbtnRefresh;
        protected Button btnHuiYuan;
        protected Panel panMsg;
        /// <summary>Side panel holding the record tree (hidden by areas whose templates pick nothing).</summary>
        protected Panel panel3;
        /// <summary>Holds the node's document view (fileShowCtl1).</summary>
        protected Panel panelDoc;
        protected string TableName = string.Empty;
        /// <summary>Extra condition (" and ...") on the records of TableName, from the page's "where".</summary>
        protected string tblwhere = string.Empty;
        /// <summary>The page is being printed to PDF / has loaded / failed to load.</summary>
        protected bool isOnPrint;
        protected bool isLoadComplete;
        protected bool isWebLoadError;
        /// <summary>The picked records (IsNode=0), their certificates (IsNode=1) and scan files (IsNode=2).</summary>
        protected DataView rootdv;
        protected DataView zhengItemdv;
        protected DataView PicItemdv;
        /// <summary>Page control id -> the "@" field it shows, and id -> every "attribute:@field;" filled.</summary>
        protected Dictionary<string, string> allFields = new Dictionary<string, string>();
        protected System.Collections.Hashtable FillCtrlValues = new System.Collections.Hashtable();

        /// <summary>Name and catalog of the chosen sub-node (the node itself when none is chosen),
        /// unless an area sets them when a node is chosen.</summary>
        protected string SubNodeName { get => subNodeName ?? (treeView.SelectedNode == null ? OpenNodeName : treeView.SelectedNode.Text); set => subNodeName = value; }
        protected string NodeFileCatalog { get => nodeFileCatalog ?? FileCatalog; set => nodeFileCatalog = value; }
        /// <summary>Material code of the chosen sub-node (its tag before "★"), unless an area sets it.</summary>
        protected string NodeType { get => nodeType ?? (treeView.SelectedNode?.Tag == null ? "" : treeView.SelectedNode.Tag.ToString().Split('★')[0]); set => nodeType = value; }
        string subNodeName, nodeFileCatalog, nodeType;

        public ZDYZiLiaoInfo()
        {
            panel3 = new Panel { Name = "panel3", Dock = DockStyle.Left, Width = 200 };
            treeView = new TreeView { Name = "treeView", Dock = DockStyle.Fill };
            treeView.AfterSelect += (s, e) => treeView_AfterSelect(s, e);
            panel3.Controls.Add(treeView);
            mainPanel.Controls.Add(panel3);
            webBrowser = new WebBrowser { Name = "webBrowser", Dock = DockStyle.Fill };
            webBrowser.DocumentCompleted += (s, e) => webBrowser_DocumentCompleted(s, e);
            // The node's document (panelDoc, its PDF view) and its page (webBrowser) share the pane.
            panelDoc = new Panel { Name = "panelDoc", Dock = DockStyle.Fill };
            mainPanel.Controls.Remove(fileShowCtl1);
            panelDoc.Controls.Add(fileShowCtl1);
            mainPanel.Controls.Add(panelDoc);
            mainPanel.Controls.Add(webBrowser);
            panMsg = new Panel { Name = "panMsg", Visible = false, Dock = DockStyle.Top, Height = 24 };
            lbkHYInfo = new LinkLabel { Name = "lbkHYInfo", Dock = DockStyle.Fill };
            lbkHYInfo.LinkClicked += (s, e) => btnHuiYuan_Click(s, e);
            panMsg.Controls.Add(lbkHYInfo);
            mainPanel.Controls.Add(panMsg);
            epbtnSel = AddButton("epbtnSel", "选择", (s, e) => epbtnSel_Click(s, e));
            epbtnRefresh = AddButton("epbtnRefresh", "刷新", (s, e) => ShowLoad());
            btnHuiYuan = AddButton("btnHuiYuan", "会员资料", (s, e) => btnHuiYuan_Click(s, e));
            InitExtControls();
        }

        /// <summary>When the member's data were fetched (link to fetch them again), shown over the page.</summary>
        protected LinkLabel lbkHYInfo;

        /// <summary>Shows when the member's data were last fetched (the project's FetchHuiYuanInfoDate), or that they were not.</summary>
        protected void ShowFetchHuiYuanDate()
        {
            string date = TBContext.ProjectFileInfo.CurrentProject?.FetchHuiYuanInfoDate;
            lbkHYInfo.Text = string.IsNullOrEmpty(date) ? "尚未获取会员信息，点击获取" : "会员信息获取时间：" + date + "，点击重新获取";
            panMsg.Visible = true;
        }

        protected virtual bool SaveCurrentNode()
        {
            return true;
        }

        protected virtual string GetCellValue(DataView rootdv, DataView Itemdv, int index, string val)
        {
            return val;
        }

        protected virtual void RefreshHtmlData(HtmlDocument htmldoc)
        {
        }

        /// <summary>Enables the buttons for the selected node.</summary>
        protected virtual void SetbtnStatus()
        {
            epbtnSel.Enabled = treeView.SelectedNode != null;
        }

        protected virtual void epbtnSel_Click(object sender, EventArgs e)
        {
        }

        protected virtual void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SetbtnStatus();
        }

        protected virtual void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (webBrowser.Document != null)
            {
                RefreshHtmlData(webBrowser.Document);
            }
        }

        protected virtual void Body_KeyDown(object sender, HtmlElementEventArgs e)
        {
        }

        /// <summary>The document of the node.</summary>
        public virtual string GetDocPath(string tmpFile, string RealName, string NodeType, string NodeCatalogy)
        {
            return tmpFile;
        }

        public virtual void ShowPDF(string docPath)
        {
            fileShowCtl1.ShowFile(docPath, false);
        }

        /// <summary>
        /// The node's html page in the folder tmpFile: the page the project holds for RealName (its stored
        /// file), else an empty page; returns its path.
        /// </summary>
        protected virtual string GetHTMLPath(string tmpFile, string RealName, string NodeType, string NodeCatalogy)
        {
            return TBContext.ProjectFileInfo.GetHTMLPath(tmpFile, RealName, NodeType, NodeCatalogy);
        }

        /// <summary>Adds one row of values to the table.</summary>
        protected void AddValueToDT(DataTable dt, params object[] values)
        {
            dt.Rows.Add(values);
        }

        /// <summary>
        /// Fills a page control from row index of dv: each of its value/href attributes that names a field
        /// ("@field") gets that field's text (GetCellValue when there is no row).
        /// </summary>
        protected virtual void FillIHtmlElement(string id, DataView dv, int index, mshtml.IHTMLElement ele)
        {
            foreach (string attr in new[] { "value", "href" })
            {
                object val = ele.getAttribute(attr, 0);
                string field = val == null ? "" : val.ToString();
                if (!field.StartsWith("@"))
                {
                    continue;
                }
                string text = dv != null && index < dv.Count && dv.Table.Columns.Contains(field.Substring(1))
                    ? dv[index][field.Substring(1)].ToString()
                    : GetCellValue(rootdv, zhengItemdv, 0, field);
                ele.setAttribute(attr, text ?? "", 1);
            }
        }

        public virtual void btnHuiYuan_Click(object sender, EventArgs e)
        {
        }
    }

    /// <summary>Picks credential records (a grid of the member's data).</summary>
    public class ZhiLiaoSelector : BaseForm
    {
        protected DataGridView dgBasicInfo;
        protected Button bnOK;
        protected LinkLabel linkLogin;
        protected DataTable dt = new DataTable();
        /// <summary>Table the records come from, its filter and the material category code (set by the opener).</summary>
        public string TableName = string.Empty;
        public string tbwhere = string.Empty;
        public string CLBM = string.Empty;
        /// <summary>Name of the node the records are picked for (shown in the title).</summary>
        public string TagName = string.Empty;

        /// <summary>Caption of the list, the boxes of the records (groupBox1: dgBasicInfo) and of their
        /// certificates (groupBox2: dataGridView2), and the choice of several project managers.</summary>
        protected Label lblTitle;
        protected GroupBox groupBox1;
        protected GroupBox groupBox2;
        protected DataGridView dataGridView2;
        protected CheckBox ckbMultXMJL;
        /// <summary>Ticks (or clears) every record of the list (its IsChoose column).</summary>
        protected CheckBox ckbCheckAll;

        public ZhiLiaoSelector()
        {
            ckbCheckAll = new CheckBox { Name = "ckbCheckAll", Text = "全选", Dock = DockStyle.Top };
            ckbCheckAll.CheckedChanged += (s, e) =>
            {
                if (dt.Columns.Contains("IsChoose"))
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        row["IsChoose"] = ckbCheckAll.Checked;
                    }
                }
            };
            dgBasicInfo = new DataGridView { Name = "dgBasicInfo", Dock = DockStyle.Fill, AllowUserToAddRows = false };
            bnOK = new Button { Name = "bnOK", Text = "确定", Dock = DockStyle.Bottom };
            linkLogin = new LinkLabel { Name = "linkLogin", Text = "登录", Dock = DockStyle.Top };
            lblTitle = new Label { Name = "lblTitle", Dock = DockStyle.Top, Height = 24 };
            groupBox1 = new GroupBox { Name = "groupBox1", Dock = DockStyle.Fill };
            groupBox2 = new GroupBox { Name = "groupBox2", Dock = DockStyle.Bottom, Height = 160 };
            dataGridView2 = new DataGridView { Name = "dataGridView2", Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true };
            ckbMultXMJL = new CheckBox { Name = "ckbMultXMJL", Text = "选择多个项目经理", Dock = DockStyle.Bottom, Visible = false };
            groupBox1.Controls.Add(dgBasicInfo);
            groupBox1.Controls.Add(ckbCheckAll);
            groupBox2.Controls.Add(dataGridView2);
            mainPanel.Controls.Add(groupBox1);
            mainPanel.Controls.Add(groupBox2);
            mainPanel.Controls.Add(ckbMultXMJL);
            mainPanel.Controls.Add(bnOK);
            mainPanel.Controls.Add(lblTitle);
            mainPanel.Controls.Add(linkLogin);
            Load += (s, e) => ZhiShengSelector_Load(s, e);
            bnOK.Click += (s, e) => bnOK_Click(s, e);
            linkLogin.LinkClicked += (s, e) => linkLogin_LinkClicked(s, e);
        }

        /// <summary>True when the view has a column of that name.</summary>
        protected bool ColContainsVal(DataView dv, string colName)
        {
            return dv != null && dv.Table != null && dv.Table.Columns.Contains(colName);
        }

        protected virtual void ZhiShengSelector_Load(object sender, EventArgs e)
        {
            dgBasicInfo.DataSource = dt;
        }

        protected virtual void bnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        protected virtual void linkLogin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }
    }

    /// <summary>Second-generation record picker (search box, multi-select, block-chain list).</summary>
    public partial class ZhiLiaoSelector2 : BaseForm
    {
        protected DataGridView dgBasicInfo;
        protected DataGridView dataGridView2;
        protected Button bnOK;
        protected Button btnSearch;
        protected CheckBox ckbMultXMJL;
        protected LinkLabel linkLogin;
        protected DataTable dt = new DataTable();
        /// <summary>Table the records come from, its filter and the material category code (set by the opener).</summary>
        public string TableName = string.Empty;
        public string tbwhere = string.Empty;
        public string CLBM = string.Empty;

        /// <summary>The records (tab of dgBasicInfo) and, when the area shows them, the block-chain records (tabBlockChain, added by the area).</summary>
        protected TabControl tabControl;
        protected TabPage tabBlockChain;
        protected DataGridView dgvBlockChain;
        /// <summary>Frames of the records (groupBox1, titled with the material) and of the details (groupBox2).</summary>
        protected GroupBox groupBox1;
        protected GroupBox groupBox2;
        protected Label lblTitle;
        /// <summary>Caption and text of the sub-items that need no scan file.</summary>
        protected Label label4;
        protected Label lblUnSM;
        /// <summary>The text the records are searched for (btnSearch) and the records' choice column (IsChoose).</summary>
        protected DSkinTextBox txtFind;
        protected DataGridViewCheckBoxColumn colCK;
        /// <summary>The details' columns the areas mark: validity (yxqShow) and the scan-file link (ViewAddr).</summary>
        protected DataGridViewTextBoxColumn Column6;
        protected DataGridViewLinkColumn Column7;
        /// <summary>A detail's state icon (ChooseImg): no scan file, scan file, expired (blank placeholders).</summary>
        protected System.Drawing.Image kongImage = new System.Drawing.Bitmap(16, 16);
        protected System.Drawing.Image gouImage = new System.Drawing.Bitmap(16, 16);
        protected System.Drawing.Image warnImage = new System.Drawing.Bitmap(16, 16);

        /// <summary>The filter of a record's details: condition, and the record's unit (DanWeiGuid) where
        /// the material is not the bidder's own (A0) and the table keeps units.</summary>
        protected virtual string GetCondition(string condition, string danweiGuid, string CLBM, DataTable dt, bool isRecord)
        {
            if (CLBM != "A0" && !string.IsNullOrEmpty(danweiGuid) && dt != null && dt.Columns.Contains("DanWeiGuid"))
            {
                condition += " and DanWeiGuid='" + danweiGuid.Replace("'", "''") + "'";
            }
            return condition;
        }

        public ZhiLiaoSelector2()
        {
            dataGridView2 = new DataGridView { Name = "dataGridView2", Dock = DockStyle.Fill, AllowUserToAddRows = false };
            dataGridView2.Columns.Add(new DataGridViewImageColumn { Name = "ChooseImg", DataPropertyName = "ChooseImg", HeaderText = "", Width = 24 });
            Column6 = new DataGridViewTextBoxColumn { Name = "Column6", DataPropertyName = "yxqShow", HeaderText = "有效期", ReadOnly = true };
            Column7 = new DataGridViewLinkColumn { Name = "Column7", DataPropertyName = "ViewAddr", HeaderText = "链接地址", ReadOnly = true };
            dataGridView2.Columns.Add(Column6);
            dataGridView2.Columns.Add(Column7);
            dgBasicInfo = new DataGridView { Name = "dgBasicInfo", Dock = DockStyle.Fill, AllowUserToAddRows = false };
            colCK = new DataGridViewCheckBoxColumn { Name = "colCK", DataPropertyName = "IsChoose", HeaderText = "选择", Width = 50 };
            dgBasicInfo.Columns.Add(colCK);
            txtFind = new DSkinTextBox { Name = "txtFind", Dock = DockStyle.Top };
            bnOK = new Button { Name = "bnOK", Text = "确定", Dock = DockStyle.Bottom };
            btnSearch = new Button { Name = "btnSearch", Text = "查询", Dock = DockStyle.Top };
            ckbMultXMJL = new CheckBox { Name = "ckbMultXMJL", Dock = DockStyle.Top };
            linkLogin = new LinkLabel { Name = "linkLogin", Text = "登录", Dock = DockStyle.Top };
            tabControl = new TabControl { Name = "tabControl", Dock = DockStyle.Fill };
            tabBasicInfo = new TabPage("基本信息") { Name = "tabBasicInfo" };
            tabBasicInfo.Controls.Add(dgBasicInfo);
            tabControl.Controls.Add(tabBasicInfo);
            dgvBlockChain = new DataGridView { Name = "dgvBlockChain", Dock = DockStyle.Fill, AllowUserToAddRows = false };
            tabBlockChain = new TabPage("区块链信息") { Name = "tabBlockChain" };
            tabBlockChain.Controls.Add(dgvBlockChain);
            lblTitle = new Label { Name = "lblTitle", Dock = DockStyle.Top, AutoSize = true };
            groupBox1 = new GroupBox { Name = "groupBox1", Dock = DockStyle.Fill };
            groupBox1.Controls.Add(tabControl);
            groupBox1.Controls.Add(lblTitle);
            label4 = new Label { Name = "label4", Text = "无需扫描件：", Dock = DockStyle.Top, AutoSize = true };
            lblUnSM = new Label { Name = "lblUnSM", Dock = DockStyle.Top, AutoSize = true };
            groupBox2 = new GroupBox { Name = "groupBox2", Dock = DockStyle.Right, Width = 300 };
            groupBox2.Controls.Add(dataGridView2);
            groupBox2.Controls.Add(lblUnSM);
            groupBox2.Controls.Add(label4);
            mainPanel.Controls.AddRange(new Control[] { groupBox1, groupBox2, bnOK, btnSearch, txtFind, ckbMultXMJL, linkLogin });
            Load += (s, e) => ZhiShengSelector2_Load(s, e);
            bnOK.Click += (s, e) => bnOK_Click(s, e);
            btnSearch.Click += (s, e) => btnSearch_Click(s, e);
            linkLogin.LinkClicked += (s, e) => linkLogin_LinkClicked(s, e);
            dgBasicInfo.CellContentClick += (s, e) => dgBasicInfo_CellContentClick(s, e);
            dgBasicInfo.RowEnter += (s, e) => dgBasicInfo_RowEnter(s, e);
            InitExtControls();
        }

        protected bool ColContainsVal(DataView dv, string colName)
        {
            return dv != null && dv.Table != null && dv.Table.Columns.Contains(colName);
        }

        protected virtual void ZhiShengSelector2_Load(object sender, EventArgs e)
        {
            dgBasicInfo.DataSource = dt;
        }

        protected virtual void bnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        protected virtual void dgBasicInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        protected virtual void dgBasicInfo_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        protected virtual void linkLogin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>Filters the records by the search conditions.</summary>
        public virtual void btnSearch_Click(object sender, EventArgs e)
        {
            dt.DefaultView.RowFilter = tbwhere;
        }

        // 061's IxriRen.ZiLiaoSelector2.GetMeterialLink, moved up here: 020, 029, 033 and 061's pickers and forms call it.
        /// <summary>
        /// 获取扫描件连接
        /// </summary>
        /// <param name="DanWeiGuid"></param>
        /// <param name="ClientGuid"></param>
        /// <param name="DanWeiType"></param>
        /// <param name="CLBM"></param>
        /// <param name="FileCode"></param>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public static string GetMeterialLink(TorveRex.Bizlogic.@global.TBContext TBContext, string DanWeiGuid, string ClientGuid, string DanWeiType, string CLBM, string FileCode, string TableName)
        {

            if (!string.IsNullOrEmpty(TableName) && !CLBM.StartsWith("A"))
            {
                CLBM = new TorveRex.Bizlogic.HyZhiLiaoManage().GetCLBMByTableName(TableName);
            }
            if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQHuaiAnGGZYNew" && CLBM == "A4")
            {
                CLBM = "A13";
            }
            var stampTime = DateTime.MinValue;
            // A sync time that will not parse stays at MinValue and raises an exception, so no
            // link is built without a valid StampTime.
            DateTime.TryParse(TBContext.ProjectFileInfo.FetchHuiYuanInfoDate, out stampTime);
            if (stampTime == DateTime.MinValue)
            {
                throw new Exception("诚信库同步时间异常，请重新同步后尝试！");
            }
            var fileGuidPara = "FileGuid=" + TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid;
            // For this tender source the braces in the Guid are percent-encoded.
            if (TBContext.ProjectFileInfo.GetProjectInforEx("招标文件公司") == "广联达")
            {
                fileGuidPara = fileGuidPara.Replace("{", "%7b").Replace("}", "%7d");
            }
            string viewDanweiType = "";
            var vdb = TBContext.ProjectFileInfo.GetProjectDB();
            viewDanweiType = GetDanWeiType(DanWeiGuid, vdb);
            vdb.CloseConn();
            if (string.IsNullOrEmpty(viewDanweiType))
            {
                viewDanweiType = DanWeiType;
            }
            // Values joined with '★' keep only the part before the first '★'. The time uses the
            // invariant format, so the signed text reads the same on any locale.
            var sign = "DanWeiGuid=" + DanWeiGuid.Split('★')[0] + "&ClientGuid=" + ClientGuid.Split('★')[0] + "&DanWeiType=" + viewDanweiType + "&Type=" + CLBM + "&FileCode=" + FileCode + "&" + fileGuidPara + "&StampTime=" + stampTime.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);

            // A literal "+" in the signature would read as a space in the query string, so it is
            // encoded.
            string sign2 = MD5.Encry(sign, "SIGN_KEY_PLACEHOLDER", stampTime).Replace("+", "%2B");
            // The base address ends with "?" unless it already holds one.
            var url = TBContext.BasicDB.ShowZhiLiaoIP.Contains("?") ? TBContext.BasicDB.ShowZhiLiaoIP : TBContext.BasicDB.ShowZhiLiaoIP + "?";
            url = url + sign + "&t=1&p=" + sign2;
            return url;
        }


        private static string GetDanWeiType(string danweiguid, Alvorio.Data.DB db)
        {
            return db.ExecuteToString("select danweitype from QyXinYongList where isnode = 0 and guid=@guid", new { guid = danweiguid });
        }
    }

    /// <summary>Picks the project manager's past projects (业绩).</summary>
    public class PMYeJiSelector : BaseForm
    {
        protected DataGridView dgvYeJi;
        protected Button btnOK;
        /// <summary>The chosen people (groups) and their projects (items).</summary>
        protected ListView listView;
        /// <summary>The same list as the areas' designers name it.</summary>
        protected ListView listView1;
        /// <summary>Material category code and record filter of the calling node (set by the opener).</summary>
        public string CLBM = string.Empty;
        public string tbWhere = string.Empty;

        public PMYeJiSelector()
        {
            dgvYeJi = new DataGridView { Name = "dgvYeJi", Dock = DockStyle.Fill, AllowUserToAddRows = false };
            btnOK = new Button { Name = "btnOK", Text = "确定", Dock = DockStyle.Bottom };
            listView = new ListView { Name = "listView", Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true };
            listView1 = listView;
            mainPanel.Controls.Add(listView);
            mainPanel.Controls.Add(dgvYeJi);
            mainPanel.Controls.Add(btnOK);
            Load += (s, e) => PMYeJiSelector_Load(s, e);
            btnOK.Click += (s, e) => btnOK_Click(s, e);
        }

        public virtual void PMYeJiSelector_Load(object sender, EventArgs e)
        {
            ResetQyYeJiList();
        }

        /// <summary>Refills the list of the company's past projects.</summary>
        public virtual void ResetQyYeJiList()
        {
        }

        public virtual void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}

namespace TorveRex.UI.HyZiLiao
{
    /// <summary>Credential form of the newer "ZiLiao" set.</summary>
    public class HyZiLiaoInfo : TorveRex.UI.HyZhiLiao.HyZhiLiaoInfo
    {
    }

    public partial class ZDYZiLiaoInfo : TorveRex.UI.HyZhiLiao.ZDYZiLiaoInfo
    {
    }

    public class PMYeJiSelector : TorveRex.UI.HyZhiLiao.PMYeJiSelector
    {
    }

    /// <summary>Record picker of the "ZiLiao" set.</summary>
    /// <summary>Material category codes (the CLBM of a node).</summary>
    public enum CLType
    {
        A1,
        A3,
        A10,
        A11
    }

    public class ZiLiaoSelector : TorveRex.UI.HyZhiLiao.ZhiLiaoSelector
    {
        /// <summary>The picked records' sub-items (certificates...) below the records.</summary>
        protected DataGridView dataGridView2;
        protected GroupBox groupBox1;
        protected GroupBox groupBox2;
        protected CheckBox ckbCheckAll;
        protected CheckBox ckbMultXMJL;
        protected Label lblTitle;
        /// <summary>Names of the picked records that lack a scan.</summary>
        protected Label lblUnSM;

        public ZiLiaoSelector()
        {
            lblTitle = new Label { Name = "lblTitle", AutoSize = true, Dock = DockStyle.Top };
            ckbCheckAll = new CheckBox { Name = "ckbCheckAll", Text = "全选", Dock = DockStyle.Top };
            ckbMultXMJL = new CheckBox { Name = "ckbMultXMJL", Dock = DockStyle.Top, Visible = false };
            dataGridView2 = new DataGridView { Name = "dataGridView2", Dock = DockStyle.Fill, AllowUserToAddRows = false };
            lblUnSM = new Label { Name = "lblUnSM", AutoSize = true, Dock = DockStyle.Bottom };
            groupBox1 = new GroupBox { Name = "groupBox1", Dock = DockStyle.Top, Height = 240 };
            groupBox2 = new GroupBox { Name = "groupBox2", Dock = DockStyle.Fill };
            mainPanel.Controls.Remove(dgBasicInfo);
            groupBox1.Controls.Add(dgBasicInfo);
            groupBox1.Controls.Add(ckbCheckAll);
            groupBox1.Controls.Add(lblTitle);
            groupBox2.Controls.Add(dataGridView2);
            groupBox2.Controls.Add(ckbMultXMJL);
            groupBox2.Controls.Add(lblUnSM);
            mainPanel.Controls.Add(groupBox2);
            mainPanel.Controls.Add(groupBox1);
        }

        protected virtual void dgBasicInfo_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }
    }

    public partial class ZiLiaoSelector2 : TorveRex.UI.HyZhiLiao.ZhiLiaoSelector2
    {
        public ZiLiaoSelector2()
        {
            ckbMultXMJL.CheckedChanged += (s, e) => ckbMultXMJL_CheckedChanged(s, e);
            dataGridView2.CellContentClick += (s, e) => dataGridView2_CellContentClick(s, e);
        }

        protected virtual void ckbMultXMJL_CheckedChanged(object sender, EventArgs e)
        {
        }

        protected virtual void dataGridView2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>True when the picked records differ from those saved in the node.</summary>
        protected virtual bool JudgeZiLiaoInfoChanged()
        {
            return false;
        }
    }

    /// <summary>Chooses credential records by category (list on the left, records on the right).</summary>
    public partial class SelectZiLiaoInfo : NodeFormBase
    {
        protected TalreNex.Controls.EpListBox epListBox;
        protected Button btnHuiYuan;

        public SelectZiLiaoInfo()
        {
            epListBox = new TalreNex.Controls.EpListBox { Name = "epListBox", Dock = DockStyle.Left, Width = 180 };
            epListBox.SelectedIndexChanged += (s, e) => epListBox_SelectedIndexChanged(s, e);
            mainPanel.Controls.Add(epListBox);
            btnHuiYuan = AddButton("btnHuiYuan", "会员资料", (s, e) => btnHuiYuan_Click(s, e));
            InitExtControls();
        }

        protected virtual void epListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        public virtual void btnHuiYuan_Click(object sender, EventArgs e)
        {
        }

        /// <summary>The network material categories in the order they are listed: the view's own order
        /// (its query orders them by the project's catalogue order).</summary>
        public DataView SortNetZiLiao(DataView dv)
        {
            return dv;
        }
    }
}

namespace TorveRex.UI.Tech
{
    /// <summary>Technical bid: a tree of chapters, each a document imported and shown.</summary>
    public class TechManualMake : NodeFormBase
    {
        protected TreeView TechTree;
        protected Button epbtnInput;
        protected FileShowCtl fileShowCtl;
        /// <summary>The tree's menu (add a file under the chosen chapter).</summary>
        protected ContextMenuStrip contextMenuStripTechTree;
        protected OpenFileDialog openFileDialog1 = new OpenFileDialog();
        /// <summary>The technical file shown now (TechPDFFile.FileName).</summary>
        protected string CurrentName = string.Empty;

        public TechManualMake()
        {
            fileShowCtl = fileShowCtl1;
            TechTree = new TreeView { Name = "TechTree", Dock = DockStyle.Left, Width = 220 };
            TechTree.MouseClick += (s, e) => TechTree_MouseClick(s, e);
            mainPanel.Controls.Add(TechTree);
            epbtnInput = AddButton("epbtnInput", "导入", (s, e) => epbtnInput_Click(s, e));
            ToolStripMenuItem add = new ToolStripMenuItem("添加");
            add.Click += (s, e) => menuItemAdd_Click(s, e);
            contextMenuStripTechTree = new ContextMenuStrip();
            contextMenuStripTechTree.Items.Add(add);
            TechTree.ContextMenuStrip = contextMenuStripTechTree;
        }

        /// <summary>Folder the node's technical files are written out to while shown.</summary>
        protected string currentTemp
        {
            get
            {
                string dir = _currentTemp ?? TBContext.TemplateTmpPath + "Tech";
                DirectoryOpi.Exists(dir, true);
                return dir;
            }
            set { _currentTemp = value; }
        }
        string _currentTemp;

        public override void ShowLoad()
        {
            base.ShowLoad();
            LoadTree();
        }

        /// <summary>The chapters (TechTreeList, depth 1) with their files (depth 2) below; each node's Tag is its ID.</summary>
        protected virtual void LoadTree()
        {
            TechTree.Nodes.Clear();
            TreeNode chapter = null;
            foreach (DataRowView row in TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList order by ID"))
            {
                TreeNode node = new TreeNode(row["NodeName"].ToString()) { Tag = row["ID"].ToString() };
                if (row["NodeDepth"].ToString() == "1" || chapter == null)
                {
                    TechTree.Nodes.Add(node);
                    chapter = node;
                }
                else
                {
                    chapter.Nodes.Add(node);
                }
            }
            TechTree.ExpandAll();
        }

        /// <summary>TechPDFFile.FileType of a file: 2 drawing (.dwg), 3 drawing (.dwf), 1 anything shown as PDF.</summary>
        protected string GetFilTypeByFileName(string fileName)
        {
            string ext = Path.GetExtension(fileName ?? "").ToLowerInvariant();
            if (ext == "" && (fileName ?? "").StartsWith("."))
            {
                ext = fileName.ToLowerInvariant();
            }
            return ext == ".dwg" ? "2" : ext == ".dwf" ? "3" : "1";
        }

        /// <summary>The extension a TechPDFFile.FileType is written out with.</summary>
        protected string GetExtensionByFilType(string fileType)
        {
            return fileType == "2" ? ".dwg" : fileType == "3" ? ".dwf" : ".pdf";
        }

        /// <summary>Keeps the file as the technical file FileName of the given type (TechPDFFile).</summary>
        protected void SaveToTechPDFFile(string FileName, string FileType, string filePath)
        {
            TBContext.ProjectFileInfo.ExecuteNonQuery("delete from TechPDFFile where FileName=@FileName", new { FileName });
            TBContext.ProjectFileInfo.ExecuteNonQuery("insert into TechPDFFile(FileName,FileType,pdfFile) values(@FileName,@FileType,@pdfFile)",
                new { FileName, FileType, pdfFile = File.ReadAllBytes(filePath) });
        }

        /// <summary>Drops the node's made PDF (its content changed) and closes the shown one.</summary>
        protected void ClearPDF()
        {
            fileShowCtl1.CloseFile();
            TBContext.ProjectFileInfo.DeletePDF(OpenNodeName, FileCatalog);
        }

        /// <summary>Prepares the document pane for a file type (pdf/doc) and shows the file.</summary>
        protected virtual void InitFileShowCtl(string fileType, string fileName = "")
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                fileShowCtl1.ShowFile(fileName, false, fileType);
            }
        }

        protected virtual void TechTree_MouseClick(object sender, MouseEventArgs e)
        {
        }

        protected virtual void epbtnInput_Click(object sender, EventArgs e)
        {
        }

        protected virtual void menuItemAdd_Click(object sender, EventArgs e)
        {
        }
    }

    /// <summary>Second technical-bid form: chapters with added files, merged into one PDF.</summary>
    public partial class TechManualMake2 : NodeFormBase
    {
        protected TreeView TechTree;
        protected TreeNode selectNode;
        protected OpenFileDialog openFileDialog1 = new OpenFileDialog();
        protected Button btnAdd;
        protected Button epbtnInput;
        /// <summary>Deletes the chosen technical file.</summary>
        protected Button epBtnDel;
        /// <summary>The files of the chosen chapter (TechTreeList1 rows).</summary>
        protected DataGridView dgvTechFile;
        /// <summary>The technical file shown now (TechPDFFile.FileName).</summary>
        protected string CurrentName = string.Empty;
        /// <summary>The file dialogs (mockable in tries), as the other node forms keep them.</summary>
        protected TorveRex.Bizlogic.Common.ICommonable _common = new BaseForm();
        /// <summary>Opened by a signing window: the file is to be sealed, the form is shown inside it
        /// (IsGenForm), in the viewer's sign mode signMode.</summary>
        public bool IsNeedQianZhang { get; set; }
        public bool IsGenForm { get; set; }
        public string signMode = string.Empty;
        /// <summary>A seal was placed on / removed from the shown file.</summary>
        public event EventHandler<EventArgs> AfterSign;
        public event EventHandler<EventArgs> AfterDelSign;

        public TechManualMake2()
        {
            fileShowCtl1.AfterSign += (s, e) => AfterSign?.Invoke(this, e);
            fileShowCtl1.AfterDelSign += (s, e) => AfterDelSign?.Invoke(this, e);
            TechTree = new TreeView { Name = "TechTree", Dock = DockStyle.Left, Width = 220 };
            mainPanel.Controls.Add(TechTree);
            dgvTechFile = new DataGridView { Name = "dgvTechFile", Dock = DockStyle.Bottom, Height = 160, ReadOnly = true, AllowUserToAddRows = false };
            mainPanel.Controls.Add(dgvTechFile);
            btnAdd = AddButton("btnAdd", "添加", (s, e) => btnAdd_Click(s, e));
            epbtnInput = AddButton("epbtnInput", "导入", (s, e) => epbtnInput_Click(s, e));
            epBtnDel = AddButton("epBtnDel", "删除", (s, e) => epBtnDel_Click(s, e));
            LayoutRightPanel();
        }

        /// <summary>Folder the technical files are converted into while imported.</summary>
        protected string currentTemp
        {
            get
            {
                string dir = _currentTemp ?? TBContext.TemplateTmpPath + "Tech";
                DirectoryOpi.Exists(dir, true);
                return dir;
            }
            set { _currentTemp = value; }
        }
        string _currentTemp;

        /// <summary>Keeps the file as the technical file FileName of the given type (TechPDFFile) under chapter TreeName.</summary>
        protected void SaveToTechPDFFile(string FileName, string FileType, string filePath, string TreeName)
        {
            SaveToTechPDFFile(FileName, FileType, filePath, TreeName, Guid.NewGuid().ToString());
        }

        /// <summary>SaveToTechPDFFile for a file the caller converted under a guid name (the row is kept as the 4-argument form keeps it).</summary>
        protected void SaveToTechPDFFile(string FileName, string FileType, string filePath, string TreeName, string guid)
        {
            TBContext.ProjectFileInfo.ExecuteNonQuery("delete from TechPDFFile where FileName=@FileName", new { FileName });
            TBContext.ProjectFileInfo.ExecuteNonQuery("insert into TechPDFFile(FileName,FileType,pdfFile) values(@FileName,@FileType,@pdfFile)",
                new { FileName, FileType, pdfFile = File.ReadAllBytes(filePath) });
        }

        /// <summary>Lists the files of chapter TreeName (TechTreeList1) in the grid.</summary>
        protected virtual void ShowDGV(string TreeName)
        {
            dgvTechFile.DataSource = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where TreeName=@TreeName", new { TreeName });
        }

        /// <summary>Deletes the file chosen in the grid from its chapter and the project.</summary>
        protected virtual void epBtnDel_Click(object sender, EventArgs e)
        {
            if (dgvTechFile.CurrentRow == null || !(dgvTechFile.CurrentRow.DataBoundItem is DataRowView row))
            {
                return;
            }
            TBContext.ProjectFileInfo.ExecuteNonQuery("delete from TechTreeList1 where TreeName=@TreeName and FileName=@FileName", new { TreeName = row["TreeName"].ToString(), FileName = row["FileName"].ToString() });
            TBContext.ProjectFileInfo.ExecuteNonQuery("delete from TechPDFFile where FileName=@FileName", new { FileName = row["FileName"].ToString() });
            ShowDGV(row["TreeName"].ToString());
        }


        /// <summary>Size text of the technical files.</summary>
        protected virtual string GetFileSize()
        {
            return string.Empty;
        }

        /// <summary>Adds a file under the named chapter.</summary>
        protected virtual void AddTechFile(string filePath, string selectNodeName)
        {
            TreeNode parent = GetSelectNode(TechTree.Nodes.Count > 0 ? TechTree.Nodes[0] : null, selectNodeName, null) ?? (TechTree.Nodes.Count > 0 ? TechTree.Nodes[0] : null);
            TreeNode node = new TreeNode(Path.GetFileName(filePath)) { Tag = filePath };
            if (parent == null)
            {
                TechTree.Nodes.Add(node);
            }
            else
            {
                parent.Nodes.Add(node);
            }
        }

        protected virtual void LoadTree()
        {
        }

        /// <summary>The node with the given text below (and including) root; found is returned when none.</summary>
        protected TreeNode GetSelectNode(TreeNode root, string name, TreeNode found)
        {
            if (root == null)
            {
                return found;
            }
            if (root.Text == name)
            {
                return root;
            }
            foreach (TreeNode child in root.Nodes)
            {
                TreeNode hit = GetSelectNode(child, name, null);
                if (hit != null)
                {
                    return hit;
                }
            }
            return found;
        }

        /// <summary>File type by extension: "pdf", "doc" or "" for others.</summary>
        protected string GetFilTypeByFileName(string fileName)
        {
            string ext = Path.GetExtension(fileName ?? "").ToLowerInvariant();
            if (ext == ".pdf")
            {
                return "pdf";
            }
            if (ext == ".doc" || ext == ".docx")
            {
                return "doc";
            }
            return string.Empty;
        }

        /// <summary>Closes the shown PDF before it is replaced.</summary>
        protected void ClearPDF()
        {
            fileShowCtl1.CloseFile();
        }

        /// <summary>Copies the file to the node's technical PDF.</summary>
        protected void SaveToTechPDFFile(string sourcePdf, string targetPdf)
        {
            File.Copy(sourcePdf, targetPdf, true);
        }

        public virtual void btnAdd_Click(object sender, EventArgs e)
        {
            openFileDialog1 = OpenFileDialogMock(openFileDialog1, this);
            if (!string.IsNullOrEmpty(openFileDialog1.FileName))
            {
                AddTechFile(openFileDialog1.FileName, TechTree.SelectedNode?.Text ?? string.Empty);
            }
        }

        public virtual void epbtnInput_Click(object sender, EventArgs e)
        {
            btnAdd_Click(sender, e);
        }
    }
}

namespace TorveRex.UI.Other
{
    /// <summary>Other material of the bid: an imported file shown as the node.</summary>
    public class OtherMeterial : TorveRex.UI.WordShow.MeterialImport
    {
        /// <summary>The other materials of the node (each node's Tag names its file).</summary>
        protected TreeView treeViewList;
        /// <summary>The same tree as 034's TechManualMakeCanAdd names it.</summary>
        protected TreeView treeView1 => treeViewList;

        public OtherMeterial()
        {
            treeViewList = new TreeView { Name = "treeViewList", Dock = DockStyle.Left, Width = 220, HideSelection = false };
            mainPanel.Controls.Add(treeViewList);
        }
    }

    /// <summary>OtherMeterial under the spelling the newer plug-ins use, joined by derivation.</summary>
    public class OtherMaterial : OtherMeterial
    {
    }
}

namespace TorveRex.UI.QDManage
{
    /// <summary>Bill of quantities kept as Excel sheets (tree of sheets, export).</summary>
    public partial class frmExcelQD : NodeFormBase
    {
        protected TreeView tvwExcel;
        protected ToolStripMenuItem tsmExport;

        public frmExcelQD()
        {
            tvwExcel = new TreeView { Name = "tvwExcel", Dock = DockStyle.Left, Width = 220, LabelEdit = true };
            tvwExcel.AfterLabelEdit += (s, e) => tvwExcel_AfterLabelEdit(s, e);
            mainPanel.Controls.Add(tvwExcel);
            tsmExport = new ToolStripMenuItem("导出");
            tsmExport.Click += (s, e) => tsmExport_Click(s, e);
            tvwExcel.ContextMenuStrip = new ContextMenuStrip();
            tvwExcel.ContextMenuStrip.Items.Add(tsmExport);
        }

        protected virtual void tsmExport_Click(object sender, EventArgs e)
        {
        }

        public virtual void tvwExcel_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
        }
        /// <summary>A converter's progress line (ConvertToPDF.logOutput), shown in the program's progress bar at the half-way mark (chosen: the converter gives no position).</summary>
        protected void c_logOutput(string log)
        {
            TBContext.FireDoProcess(log, 50, "", -1, false);
            Application.DoEvents();
        }
    }
}

namespace TorveRex.UI.GenBiaoShu
{
    /// <summary>The bid self-check: a tree of check items and a grid of the rows that fail.</summary>
    public partial class CheckBSForm : BaseForm
    {
        protected TreeView leftTree;
        protected DataGridView dgDataShow;
        protected WebBrowser webBrowser1;
        /// <summary>The check's name (progress and messages) and the bills it was run on (bid, tender, control price).</summary>
        protected string CheckName = "检查标书";
        protected string TBQDPath = string.Empty;
        protected string ZBQDPath = string.Empty;
        protected string BDQDPath = string.Empty;

        public CheckBSForm()
        {
            leftTree = new TreeView { Name = "leftTree", Dock = DockStyle.Left, Width = 220 };
            dgDataShow = new DataGridView { Name = "dgDataShow", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoGenerateColumns = false };
            mainPanel.Controls.Add(dgDataShow);
            mainPanel.Controls.Add(leftTree);
            leftTree.AfterSelect += (s, e) => leftTree_AfterSelect(s, e);
        }

        /// <summary>Adds a bound column; width -2 fills, format is the cell format ("" none).</summary>
        protected void AddColumn(DataGridView dgv, string headerText, string dataPropertyName, int width, string format = "")
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn
            {
                HeaderText = headerText,
                DataPropertyName = dataPropertyName,
                Name = dataPropertyName
            };
            if (width == -2)
            {
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            else
            {
                col.Width = width;
            }
            if (!string.IsNullOrEmpty(format))
            {
                col.DefaultCellStyle.Format = format;
            }
            dgv.Columns.Add(col);
        }

        /// <summary>Shows the failing rows of one check table.</summary>
        protected virtual void ShowTable(string Title, string TableName, int tp, Alvorio.Data.DB db)
        {
        }

        protected virtual void leftTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        public virtual void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        /// <summary>Runs the bill check of the tender bill against the bid bill.</summary>
        public virtual void CallQDCheck(string ZBQDXML, string TBQDXML, string BDQDXML, string DQInfo)
        {
        }
    }

    /// <summary>The general self-check the areas use where a hand-area bill path (QDHandAreaPath) is set (022, 029 assign it to a CheckBSForm).</summary>
    public class CheckBSBaseForm : CheckBSForm
    {
    }

    /// <summary>The bid self-check form registered for -101.</summary>
    public partial class CheckBSForm
    {
        /// <summary>True when any check failed.</summary>
        public virtual bool HasError()
        {
            return dgDataShow.Rows.Count > 0;
        }

        /// <summary>Starts the bill check.</summary>
        public virtual void StartQB()
        {
        }

        /// <summary>
        /// Checks the bid bill TBQD against the tender bill ZBQD (and the control-price bill BDQD):
        /// shows the result when asked or when a check failed (unless NoErrorHide); true when none failed.
        /// </summary>
        public virtual bool CheckBS(string TBQD, string ZBQD, bool ShowResult, bool NoErrorHide, string DQInfo = "", string BDQD = "")
        {
            CallQDCheck(ZBQD, TBQD, BDQD, DQInfo);
            bool error = HasError();
            if (ShowResult || (error && !NoErrorHide))
            {
                ShowDialog();
            }
            return !error;
        }
    }
}
