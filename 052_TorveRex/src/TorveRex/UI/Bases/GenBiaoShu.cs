// TorveRex.UI: the GenBiaoShu ("make the bid file") base forms the area plug-ins
// subclass (BiaoShuInfoConfirm 32x, GenTouBiaoFile 10x, CheckBSForm/CheckBSBaseForm, SignTouBiaoFile,
// SignfrmViewPDF, TBFileUpload(SXF), FileListControl). Written from the subclasses: each holds the virtual
// members they override and the members they reach through base., doing the plain work the names say.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DSkin.Controls;
using TorveRex.Bizlogic.Component;

namespace TorveRex.UI.GenBiaoShu
{
    /// <summary>Confirms the bid's key figures (price, manager, bill) before the file is generated.</summary>
    public partial class BiaoShuInfoConfirm : BaseForm
    {
        /// <summary>Bid summary rows (Key, value, AttributeBeiZhu) shown for confirmation.</summary>
        public DataTable KBYLB = new DataTable();
        /// <summary>The hyperlinks found in the node PDFs (shown for confirmation).</summary>
        public List<string> lstPdfLinks = new List<string>();
        /// <summary>What the user confirmed: register the certificate, run the bid self-check, and let a failed check stop the generation.</summary>
        public bool IsRegistCert;
        /// <summary>Kind of bill the values are compared with (the areas with several bills set it; "" for the one bill).</summary>
        protected string QDType = string.Empty;
        public bool IsNeedCheckBS;
        public bool IsLimitBS;
        protected DataGridView dgvInfo;
        /// <summary>The same grid as the areas name it: column 0 the key, column 1 the value.</summary>
        protected DataGridView dataGridView1;
        /// <summary>Page (bid letter, summary table) the values are read from.</summary>
        protected WebBrowser webBrowser1 = new WebBrowser { Name = "webBrowser1", Visible = false, ScriptErrorsSuppressed = true };
        /// <summary>Run the bid self-check after confirming.</summary>
        protected CheckBox ckbCheckBS = new CheckBox { Name = "ckbCheckBS", Text = "检查标书", Dock = DockStyle.Bottom, Checked = true };
        protected Label label1 = new Label { Name = "label1", Dock = DockStyle.Top, AutoSize = false, Height = 36 };
        /// <summary>The web-link limit choice; no built form reads it (031 hides it for two regions), so it is not shown.</summary>
        protected CheckBox ckbLimitNetUrl = new CheckBox { Name = "ckbLimitNetUrl", Visible = false };
        protected Button btnOK;
        protected Button btnCancel;

        public BiaoShuInfoConfirm()
        {
            // The columns are read-only; an area opens the cells the user must fill (its load sets their ReadOnly off).
            dgvInfo = new DataGridView { Name = "dgvInfo", Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoGenerateColumns = false };
            dgvInfo.Columns.Add(new DataGridViewTextBoxColumn { Name = "Key", DataPropertyName = "Key", HeaderText = "项目", ReadOnly = true });
            dgvInfo.Columns.Add(new DataGridViewTextBoxColumn { Name = "value", DataPropertyName = "value", HeaderText = "内容", ReadOnly = true });
            dataGridView1 = dgvInfo;
            mainPanel.Controls.Add(webBrowser1);
            mainPanel.Controls.Add(label1);
            mainPanel.Controls.Add(ckbCheckBS);
            btnOK = new Button { Name = "btnOK", Text = "确定", Dock = DockStyle.Bottom };
            btnCancel = new Button { Name = "btnCancel", Text = "取消", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            mainPanel.Controls.Add(dgvInfo);
            mainPanel.Controls.Add(btnOK);
            mainPanel.Controls.Add(btnCancel);
            foreach (string col in new[] { "Key", "value", "AttributeBeiZhu" })
            {
                KBYLB.Columns.Add(col);
            }
            Load += (s, e) => BiaoShuInfoConfirm_Load(s, e);
            btnOK.Click += (s, e) => btnOK_Click(s, e);
        }

        /// <summary>Key → html attribute of the summary table.</summary>
        protected virtual Dictionary<string, string> GetDictionary()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>Key → {node xpath, attribute} in the bill XML.</summary>
        protected virtual Dictionary<string, string[]> GetQDHashTable()
        {
            return new Dictionary<string, string[]>();
        }

        protected virtual void BiaoShuInfoConfirm_Load(object sender, EventArgs e)
        {
            dgvInfo.DataSource = KBYLB;
        }

        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
            string msg = CompareTBH() + CompareQD();
            if (!CompareTBBJ() || !CompareXMJL() || msg.Length > 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning(msg.Length > 0 ? msg : "投标信息与清单不一致。");
                return;
            }
            IsNeedCheckBS = ckbCheckBS.Checked;
            DialogResult = DialogResult.OK;
        }

        /// <summary>Value of the summary row whose Key is the given one.</summary>
        protected string GetHtmlAttribute(string key)
        {
            foreach (DataRow row in KBYLB.Rows)
            {
                if (row["Key"].ToString() == key)
                {
                    return row["value"].ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>Value of attribute path[1] on the node path[0] of the bill XML ("" when absent).</summary>
        protected string GetQDAttributeValue(string key, XmlDocument xml, string[] path)
        {
            if (xml == null || path == null || path.Length < 2)
            {
                return string.Empty;
            }
            XmlNode node = xml.SelectSingleNode(path[0]);
            return node?.Attributes?[path[1]]?.Value ?? string.Empty;
        }

        /// <summary>The key → {node xpath, attribute} map of the bill the summary is compared with.</summary>
        protected Dictionary<string, string[]> GetCompareQD()
        {
            return GetQDHashTable();
        }

        /// <summary>
        /// Checks a value that must be a number (the summary's Type "0" rows): thousands separators and
        /// spaces are dropped from value; the message when it is still no number ("" when it is).
        /// </summary>
        protected string NumVer(ref string value, string key)
        {
            string number = (value ?? "").Replace(",", "").Replace("，", "").Replace(" ", "").Trim();
            decimal d;
            if (number.Length > 0 && !decimal.TryParse(number, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out d))
            {
                return "\"" + key + "\"必须为数字！\r\n";
            }
            value = number;
            return string.Empty;
        }

        /// <summary>Checks a text value: no line breaks or quotes, which the bid XML cannot keep ("" when fine).</summary>
        protected string CharVer(string value, string key)
        {
            if ((value ?? "").IndexOfAny(new[] { '\r', '\n', '"', '<', '>' }) >= 0)
            {
                return "\"" + key + "\"不能包含换行、引号或尖括号！\r\n";
            }
            return string.Empty;
        }

        /// <summary>Two values agree: as numbers when both are numbers, else as trimmed text.</summary>
        protected bool CompareValue(string first, string second)
        {
            decimal a, b;
            string x = (first ?? "").Replace(",", "").Trim();
            string y = (second ?? "").Replace(",", "").Trim();
            if (decimal.TryParse(x, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out a)
                && decimal.TryParse(y, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out b))
            {
                return a == b;
            }
            return x == y;
        }

        /// <summary>CompareValue for the summary row id (rows of sub-sections compare the same way).</summary>
        protected bool CompareValue(string first, string second, string id)
        {
            return CompareValue(first, second);
        }

        /// <summary>Bid price matches the bill total.</summary>
        public virtual bool CompareTBBJ()
        {
            return true;
        }

        /// <summary>Project manager matches the registered one.</summary>
        public virtual bool CompareXMJL()
        {
            return true;
        }

        /// <summary>Differences between the summary and the bill ("" when none).</summary>
        public virtual string CompareQD()
        {
            return string.Empty;
        }

        /// <summary>Differences in the bid-section number ("" when none).</summary>
        public virtual string CompareTBH()
        {
            return string.Empty;
        }

        /// <summary>Fills the service-fee rows of the summary.</summary>
        public virtual void SetSXFYLB()
        {
        }
    }

    /// <summary>Generates, signs and encrypts the bid file, step by step.</summary>
    public partial class GenTouBiaoFile : BaseForm
    {
        protected DataGridView dataGridView1;
        protected FileShowCtl fileShowCtl1;
        protected Button pStepGen;
        protected Button pStepQZ;
        protected Button pStep3;
        protected Button pStepView;
        protected Button pStepFinish;
        protected Button epBtnUploadHistroy;
        /// <summary>Whether the signing certificate is a personal key.</summary>
        protected bool IsPersionalKey;
        /// <summary>The folder the generated bid files are saved in.</summary>
        protected FolderBrowserDialog dlgSaveTBFile = new FolderBrowserDialog();

        /// <summary>The bid file's nodes (ProjectFileInfo.GetListData: RealName, FileCatalog, DisplayType, FileLX, IsGen ...).</summary>
        public DataView GetListData()
        {
            return TBContext.ProjectFileInfo.GetListData();
        }

        /// <summary>Shows the nodes and their state in the grid again.</summary>
        protected void ShowDataView()
        {
            dataGridView1.DataSource = TBContext.ProjectFileInfo.GetListData(true);
        }

        /// <summary>The page is shown (by the work area, and again after a node was turned into its PDF): the nodes and their state.</summary>
        public override void ShowLoad()
        {
            ShowDataView();
        }

        /// <summary>Every node that must be made has its PDF; else the missing ones are named and false.</summary>
        public virtual bool Check2(DataView dv)
        {
            List<string> missing = new List<string>();
            foreach (DataRowView row in dv)
            {
                if (row["DisplayType"].ToString() == "-1")
                {
                    continue;
                }
                string pdf = TBContext.ProjectFileInfo.GetPDFFile(row["RealName"].ToString(), row["FileCatalog"].ToString());
                if (string.IsNullOrEmpty(pdf) || !File.Exists(pdf))
                {
                    missing.Add(row["FileCatalog"] + " " + row["RealName"]);
                }
            }
            if (missing.Count > 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("以下节点尚未生成PDF，请先完成：\r\n" + string.Join("\r\n", missing));
                return false;
            }
            return true;
        }

        /// <summary>The web links (URI actions) in the nodes' PDFs, for the bidder to confirm; false only when a PDF cannot be read.</summary>
        public virtual bool Check3(DataView dv, out List<string> lstPdfLinks)
        {
            lstPdfLinks = new List<string>();
            foreach (DataRowView row in dv)
            {
                string pdf = TBContext.ProjectFileInfo.GetPDFFile(row["RealName"].ToString(), row["FileCatalog"].ToString());
                if (string.IsNullOrEmpty(pdf) || !File.Exists(pdf))
                {
                    continue;
                }
                try
                {
                    iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(pdf);
                    for (int page = 1; page <= reader.NumberOfPages; page++)
                    {
                        iTextSharp.text.pdf.PdfArray annots = reader.GetPageN(page).GetAsArray(iTextSharp.text.pdf.PdfName.Annots);
                        for (int i = 0; annots != null && i < annots.Size; i++)
                        {
                            iTextSharp.text.pdf.PdfDictionary action = annots.GetAsDict(i)?.GetAsDict(iTextSharp.text.pdf.PdfName.A);
                            iTextSharp.text.pdf.PdfString uri = action?.GetAsString(iTextSharp.text.pdf.PdfName.Uri);
                            if (uri != null)
                            {
                                lstPdfLinks.Add(row["RealName"] + "：" + uri);
                            }
                        }
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    AlvorioWinLib.Common.MsgBox.ShowWarning(row["RealName"] + "的PDF无法读取：" + ex.Message);
                    return false;
                }
            }
            return true;
        }

        public bool Check3(DataView dv)
        {
            List<string> links;
            return Check3(dv, out links);
        }

        /// <summary>The member-credential nodes (DisplayType 5, 6, 7, 14: 证件必传) are filled in; else they are named and false.</summary>
        public virtual bool Check5(DataView dv)
        {
            List<string> missing = new List<string>();
            foreach (DataRowView row in dv)
            {
                string type = row["DisplayType"].ToString();
                if ((type == "5" || type == "6" || type == "7" || type == "14") && !TBContext.ProjectFileInfo.IsNodeComplete(row["RealName"].ToString(), row["FileCatalog"].ToString()))
                {
                    missing.Add(row["FileCatalog"] + " " + row["RealName"]);
                }
            }
            if (missing.Count > 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("以下证件资料尚未挑选：\r\n" + string.Join("\r\n", missing));
                return false;
            }
            return true;
        }

        /// <summary>Whether the bid is built as two files (the economic part TB.xml and the technical part TB2.xml, 双信封): ProjectFileInfo.IXSXF.</summary>
        protected virtual bool IXSXF()
        {
            return TBContext.ProjectFileInfo.IXSXF == "1";
        }

        /// <summary>The scan-file nodes' PDFs (FileLX 9) merged into one PDF for printing; "" when there are none.</summary>
        public virtual string GenScanFilePDF()
        {
            string files = "<files>";
            int n = 0;
            foreach (DataRowView row in GetListData())
            {
                string pdf = row["FileLX"].ToString() == "9" ? TBContext.ProjectFileInfo.GetPDFFile(row["RealName"].ToString(), row["FileCatalog"].ToString()) : "";
                if (!string.IsNullOrEmpty(pdf) && File.Exists(pdf))
                {
                    files += "<file id='" + n++ + "' bname='" + row["RealName"] + "'>" + pdf + "</file>";
                }
            }
            if (n == 0)
            {
                return "";
            }
            string target = TBContext.TemplateTmpPath + "扫描件.pdf";
            string err = TorveRex.Bizlogic.Common.MergePdfFiles.MergePDF(target, files + "</files>", false, false);
            return string.IsNullOrEmpty(err) ? target : "";
        }

        /// <summary>The bid-opening summary matches the tender file's opening sheet (per area; true here).</summary>
        protected virtual bool CheckKBInfo(TorveRex.Bizlogic.@global.ZBFileInfo zbInfo)
        {
            return true;
        }

        /// <summary>Every node of the bid file is complete; else the unfinished ones are named and false.</summary>
        protected virtual bool IfAllNodesFinish()
        {
            List<string> missing = new List<string>();
            foreach (DataRowView row in GetListData())
            {
                if (!TBContext.ProjectFileInfo.IsNodeComplete(row["RealName"].ToString(), row["FileCatalog"].ToString()))
                {
                    missing.Add(row["FileCatalog"] + " " + row["RealName"]);
                }
            }
            if (missing.Count > 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("以下节点尚未完成：\r\n" + string.Join("\r\n", missing));
                return false;
            }
            return true;
        }

        /// <summary>Progress of the CA's encryption (CABase.importProcess).</summary>
        protected void ImportProgressBar(string stepName, decimal percent)
        {
            TBContext.FireDoProcess(stepName, percent);
        }

        public GenTouBiaoFile()
        {
            dataGridView1 = new DataGridView { Name = "dataGridView1", Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoGenerateColumns = false };
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "FileCatalog", DataPropertyName = "FileCatalog", HeaderText = "目录", ReadOnly = true });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "RealName", DataPropertyName = "RealName", HeaderText = "名称", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = "IsGen", DataPropertyName = "IsGen", HeaderText = "状态", ReadOnly = true });
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { colConvertBS, colViewBS, colBSQZ });
            // A node's state: its PDF is made (IsGen), and signed (IsQianZhang).
            dataGridView1.CellFormatting += (s, e) =>
            {
                DataRowView row = e.RowIndex >= 0 && dataGridView1.Columns[e.ColumnIndex].Name == "IsGen" ? dataGridView1.Rows[e.RowIndex].DataBoundItem as DataRowView : null;
                if (row != null)
                {
                    e.Value = row["IsGen"].ToString() != "1" ? "未转换" : row["IsQianZhang"].ToString() == "1" ? "已签章" : "已转换";
                    e.FormattingApplied = true;
                }
            };
            fileShowCtl1 = new FileShowCtl { Name = "fileShowCtl1", Dock = DockStyle.Right, Width = 400 };
            FlowLayoutPanel steps = epStepButton;
            steps.Dock = DockStyle.Top;
            steps.Height = 36;
            pStepGen = new Button { Name = "pStepGen", Text = "生成" };
            pStepQZ = new Button { Name = "pStepQZ", Text = "签章" };
            pStep3 = new Button { Name = "pStep3", Text = "加密" };
            pStepView = new Button { Name = "pStepView", Text = "查看" };
            pStepFinish = new Button { Name = "pStepFinish", Text = "完成" };
            epBtnUploadHistroy = new Button { Name = "epBtnUploadHistroy", Text = "上传记录" };
            steps.Controls.AddRange(new Control[] { pStepGen, pStepQZ, pStep3, pStepView, pStepFinish, epBtnUploadHistroy });
            mainPanel.Controls.Add(dataGridView1);
            mainPanel.Controls.Add(fileShowCtl1);
            mainPanel.Controls.Add(steps);
            pStepGen.Click += (s, e) => pStepGen_Click(s, e);
            pStepQZ.Click += (s, e) => pStepQZ_Click(s, e);
            pStep3.Click += (s, e) => pStep3_Click(s, e);
            pStepView.Click += (s, e) => pStepView_Click(s, e);
            pStepFinish.Click += (s, e) => pStepFinish_Click(s, e);
            epBtnUploadHistroy.Click += (s, e) => epBtnUploadHistroy_Click(s, e);
            dataGridView1.CellContentClick += (s, e) => dataGridView1_CellContentClick(s, e);
        }

        /// <summary>Runs generation step index (0 = build, 1 = sign, 2 = encrypt); false stops.</summary>
        public virtual bool StepGen(int index)
        {
            switch (index)
            {
                case 0:
                    return CheckTBFileForm() && CheckExtend();
                case 1:
                    return CheckSignCount();
                default:
                    return true;
            }
        }

        /// <summary>Every node of the bid file is complete.</summary>
        protected virtual bool CheckTBFileForm()
        {
            return true;
        }

        /// <summary>Area checks before generation.</summary>
        protected virtual bool CheckExtend()
        {
            return true;
        }

        /// <summary>Enough signatures are on the file.</summary>
        protected virtual bool CheckSignCount()
        {
            return true;
        }

        /// <summary>The file must be encrypted.</summary>
        protected virtual bool IsNeedJM()
        {
            return true;
        }

        /// <summary>Checks rows of the node list; false stops.</summary>
        public virtual bool Check1(DataView dv)
        {
            return dv != null;
        }

        /// <summary>Self-check of the unencrypted file: the error text ("" when none).</summary>
        protected virtual string CheckBS(string UnJMFile)
        {
            return string.Empty;
        }

        /// <summary>Self-check of one kind of the unencrypted file (economic, technical ...): the error text ("" when none).</summary>
        protected virtual string CheckBS(string UnJMFile, TorveRex.Bizlogic.@global.BiaoShuManage.GenType TBFileType)
        {
            return CheckBS(UnJMFile);
        }

        protected virtual string CheckBSExtern(string DBPath)
        {
            return string.Empty;
        }

        /// <summary>Checks the encrypted file can be read back.</summary>
        protected virtual void CheckTBREncrpt(string JMFilePath)
        {
        }

        protected virtual bool ShowConvertFrm(ref DataTable KBYLB, List<string> lstPdfLinks)
        {
            return true;
        }

        protected virtual bool ShowConvertFrm(ref bool IsRegistCert, ref DataTable KBYLB, ref bool IsNeedCheckBS, ref bool IsLimitBS)
        {
            return true;
        }

        protected virtual bool ShowConvertFrm(ref bool IsRegistCert, ref DataTable KBYLB, ref bool IsNeedCheckBS, ref bool IsLimitBS, List<string> lstPdfLinks)
        {
            return ShowConvertFrm(ref IsRegistCert, ref KBYLB, ref IsNeedCheckBS, ref IsLimitBS);
        }

        /// <summary>Turns one node into its PDF through the node's registered form.</summary>
        protected virtual void ConvertPDF(string FileName, string DisplayType, string FileCatalog)
        {
            if (!this.TBContext.FormTypelst.ContainsKey(DisplayType))
            {
                return;
            }
            using (BaseForm frm = Activator.CreateInstance(this.TBContext.FormTypelst[DisplayType]) as BaseForm)
            {
                if (frm == null)
                {
                    return;
                }
                frm.TBContext = TBContext;
                frm.OpenNodeName = FileName;
                frm.FileCatalog = FileCatalog;
                frm.DisplayType = DisplayType;
                frm.IsOnGen = true;
                frm.ConvertToPDF();
            }
        }

        /// <summary>
        /// Signs one node's PDF, as the areas do it (035, 020): a way of certification must be chosen (and
        /// a lock's certificate read); with no certificate the choice is reset and nothing is signed. The
        /// node's PDF opens in the signing viewer; the list is shown again after a seal is placed or removed.
        /// </summary>
        protected virtual void PDFQZ(string FileName, string DisplayType, string FileCatalog)
        {
            TorveRex.Bizlogic.@global.TBContext context = TorveRex.Bizlogic.@global.TBContext.Instance;
            if (context.IsSelectedEntity == TorveRex.Bizlogic.@global.BasicDB.CAModeSelected.UnSelected
                || (TBContext.CAContext.IsCertInit == 0 && context.IsSelectedEntity == TorveRex.Bizlogic.@global.BasicDB.CAModeSelected.ElectronicLock))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请先选择证书认证方式！");
                return;
            }
            string cerSN = TBContext.CAContext.GetCertSN();
            if (string.IsNullOrEmpty(cerSN))
            {
                context.IsSelectedEntity = TorveRex.Bizlogic.@global.BasicDB.CAModeSelected.UnSelected;
                return;
            }
            if (!TBContext.FormTypelst.ContainsKey(DisplayType) || TBContext.FormTypelst[DisplayType] == null)
            {
                return;
            }
            BaseForm frm = new BaseForm();
            frm.TBContext = TBContext;
            frm.OpenNodeName = FileName;
            frm.FileCatalog = FileCatalog;
            string strPath = frm.GetPDFPath();
            if (string.IsNullOrEmpty(strPath))
            {
                return;
            }
            LorroLin.frmViewPDF form = new LorroLin.frmViewPDF();
            form.FilePath = strPath;
            form.Width = 1000;
            form.Height = 700;
            form.OpenNodeName = FileName;
            form.OpenFileCatalog = FileCatalog;
            form.TBContext = TBContext;
            form.IsQianZhang = true;
            form.ShowInTaskbar = true;
            form.Text = "文件签章";
            form.AfterSign += new EventHandler<EventArgs>(cvrtFrm_AfterSign);
            form.AfterDelSign += new EventHandler<EventArgs>(cvrtFrm_AfterDelSign);
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ShowDialog();
            ShowDataView();
        }

        /// <summary>Shows the generated bid file.</summary>
        protected virtual void ViewBSFile()
        {
        }

        /// <summary>Writes a line to the generation log.</summary>
        protected void RecordGenLog(string msg)
        {
            TorveRex.Bizlogic.Golobal.Log.Info(msg);
        }

        protected virtual void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        protected virtual void epBtnUploadHistroy_Click(object sender, EventArgs e)
        {
        }

        protected virtual void pStepGen_Click(object sender, EventArgs e)
        {
            StepGen(0);
        }

        protected virtual void pStepQZ_Click(object sender, EventArgs e)
        {
            StepGen(1);
        }

        protected virtual void pStep3_Click(object sender, EventArgs e)
        {
            StepGen(2);
        }

        public virtual void pStepView_Click(object sender, EventArgs e)
        {
            ViewBSFile();
        }

        protected virtual void pStepFinish_Click(object sender, EventArgs e)
        {
        }
    }

    /// <summary>Signs the nodes of the bid file one by one.</summary>
    public partial class SignTouBiaoFile : BaseForm
    {
        protected FileShowCtl fileShowCtl1;
        protected Button pQZ;

        public SignTouBiaoFile()
        {
            fileShowCtl1 = new FileShowCtl { Name = "fileShowCtl1", Dock = DockStyle.Fill };
            pQZ = new Button { Name = "pQZ", Text = "签章", Dock = DockStyle.Top };
            mainPanel.Controls.Add(fileShowCtl1);
            mainPanel.Controls.Add(pQZ);
            pQZ.Click += (s, e) => pQZ_Click(s, e);
        }

        /// <summary>Adds the area's extensions to the document pane.</summary>
        protected virtual void InitExtFileShowCtl()
        {
        }

        public override bool OnPrepareOpen()
        {
            InitExtFileShowCtl();
            return base.OnPrepareOpen();
        }

        protected virtual void ConvertPDF(string FileName, string DisplayType, string FileCatalog)
        {
        }

        protected virtual void PDFQZ(string FileName, string DisplayType, string FileCatalog, string titleName)
        {
        }

        protected virtual void pQZ_Click(object sender, EventArgs e)
        {
        }

        /// <summary>The bid's nodes and how far each is (made PDF, signature).</summary>
        protected DataGridView dataGridView1 = new DataGridView { Name = "dataGridView1", Dock = DockStyle.Bottom, Height = 200, ReadOnly = true, AllowUserToAddRows = false };

        /// <summary>Some node of the list still has to be turned into its PDF.</summary>
        protected bool StepConvert(DataView dv)
        {
            foreach (DataRowView row in dv)
            {
                if (row["DisplayType"].ToString() != "-1" && !TBContext.ProjectFileInfo.IsNodeComplete(row["RealName"].ToString(), row["FileCatalog"].ToString()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>The bid has nodes to sign; else the user is told and false.</summary>
        protected bool Check1(DataView dv)
        {
            if (dv == null || dv.Count == 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("投标文件没有需要签章的文档！");
                return false;
            }
            return true;
        }

        /// <summary>Shows the nodes (after signing, their new state).</summary>
        protected void ShowGridData()
        {
            if (!mainPanel.Controls.Contains(dataGridView1))
            {
                mainPanel.Controls.Add(dataGridView1);
            }
            dataGridView1.DataSource = TBContext.ProjectFileInfo.GetListData();
        }
    }

    /// <summary>Shows one PDF for signing.</summary>
    public class SignfrmViewPDF : BaseForm
    {
        protected FileShowCtl basePdf1;
        /// <summary>The file opened (when given; else the viewer's own copy).</summary>
        protected string filePath = "";
        /// <summary>The nodes to sign (DataView of the document tree).</summary>
        protected DataView dataView;
        /// <summary>Sign buttons (batch, smart, batch in the smart row), their panel and the info/help labels.</summary>
        public Panel panBtnBase;
        protected DSkinButton btnBatchSign;
        protected DSkinButton btnSmartSign;
        protected DSkinButton btnBatchSignW;
        protected Label lblSmartSign;
        protected Label lblInfo;
        public Label lblPrompt;
        public LinkLabel lblCAhelp;

        /// <summary>Smart signing is offered.</summary>
        public bool IsShowSmartSign { get; set; }

        /// <summary>Opened from the floating sign button.</summary>
        public bool IsFloatClick { get; set; }

        /// <summary>Opened for signing (seals can be placed).</summary>
        public bool IsQianZhang { get; set; }

        /// <summary>Shows only the nodes chosen for signing.</summary>
        public bool ShowSignCheckNode { get; set; }

        public SignfrmViewPDF(DataView dv, TorveRex.Bizlogic.global.TBContext context) : this()
        {
            dataView = dv;
            TBContext = context;
        }

        public SignfrmViewPDF()
        {
            basePdf1 = new FileShowCtl { Name = "basePdf1", Dock = DockStyle.Fill };
            panBtnBase = new Panel { Name = "panBtnBase", Dock = DockStyle.Bottom, Height = 52, Visible = false };
            btnBatchSign = new DSkinButton { Name = "btnBatchSign", Text = "批量签章", Size = new Size(100, 30), Location = new Point(20, 11) };
            btnSmartSign = new DSkinButton { Name = "btnSmartSign", Text = "智能签章", Size = new Size(100, 30), Location = new Point(130, 11) };
            btnBatchSignW = new DSkinButton { Name = "btnBatchSignW", Text = "批量签章", Size = new Size(100, 30), Location = new Point(240, 11), Visible = false };
            panBtnBase.Controls.AddRange(new Control[] { btnBatchSign, btnSmartSign, btnBatchSignW });
            Panel panInfo = new Panel { Name = "panInfo", Dock = DockStyle.Top, Height = 30 };
            lblSmartSign = new Label { Name = "lblSmartSign", AutoSize = true, Location = new Point(10, 8), Visible = false };
            lblPrompt = new Label { Name = "lblPrompt", AutoSize = true, Location = new Point(200, 8) };
            lblCAhelp = new LinkLabel { Name = "lblCAhelp", AutoSize = true, Location = new Point(400, 8) };
            lblInfo = new Label { Name = "lblInfo", AutoSize = true, Location = new Point(600, 8) };
            panInfo.Controls.AddRange(new Control[] { lblSmartSign, lblPrompt, lblCAhelp, lblInfo });
            mainPanel.Controls.Add(basePdf1);
            mainPanel.Controls.Add(panBtnBase);
            mainPanel.Controls.Add(panInfo);
            Load += (s, e) => { SetControlView(); ChangeBtnShow(); basePdf1.ShowFile(GetPDFPath(), false); };
            btnSmartSign.Click += (s, e) => btnSmartSign_Click(s, e);
        }

        /// <summary>
        /// Smart signing of the nodes: SelectSignTypeForm, the sources' smart-sign entry (its licence,
        /// login and CA-mode checks, then the H5 or Poppler signing window by BasicDB.PreSmartSignType).
        /// </summary>
        protected virtual void btnSmartSign_Click(object sender, EventArgs e)
        {
            TorveRex.UI.SmartSign.SelectSignTypeForm frm = TBContext.GetExtType<TorveRex.UI.SmartSign.SelectSignTypeForm>(dataView, TBContext);
            frm.frmHomeBase = frmHomeBase;
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowDialog(this);
        }

        protected virtual void SetControlView()
        {
        }

        public virtual void ChangeBtnShow()
        {
        }
    }

    /// <summary>Uploads the finished bid file to the trading platform.</summary>
    public class TBFileUpload : BaseForm
    {
        protected Label lblInfo;
        protected Button panUploadBS;
        protected Button panUploadHistroy;
        /// <summary>Previews the bid file before it is uploaded.</summary>
        protected Button panPrintFile;
        /// <summary>The bid file unencrypted and encrypted ("标书未生成" while none is made).</summary>
        protected TextBox txtUnJMFile = new TextBox { Name = "txtUnJMFile", Dock = DockStyle.Top, Text = "标书未生成" };
        protected TextBox txtJMFile = new TextBox { Name = "txtJMFile", Dock = DockStyle.Top, Text = "标书未生成" };
        /// <summary>The upload-log, upload and preview buttons as the area forms name them.</summary>
        protected Button epBtnUploadHistroy => panUploadHistroy;
        protected Button epBtnUploadBS => panUploadBS;
        protected Button epBtnPrintFile => panPrintFile;

        public TBFileUpload()
        {
            lblInfo = new Label { Name = "lblInfo", Dock = DockStyle.Top, Height = 60 };
            panPrintFile = new Button { Name = "panPrintFile", Text = "预览投标文件", Dock = DockStyle.Top };
            panPrintFile.Click += (s, e) => panPrintFile_Click(s, e);
            mainPanel.Controls.Add(panPrintFile);
            panUploadBS = new Button { Name = "panUploadBS", Text = "上传投标文件", Dock = DockStyle.Top };
            panUploadHistroy = new Button { Name = "panUploadHistroy", Text = "上传记录", Dock = DockStyle.Top };
            mainPanel.Controls.Add(panUploadHistroy);
            mainPanel.Controls.Add(panUploadBS);
            mainPanel.Controls.Add(txtJMFile);
            mainPanel.Controls.Add(txtUnJMFile);
            mainPanel.Controls.Add(lblInfo);
            // Wide enough for the file boxes to show a whole path.
            ClientSize = new Size(720, 300);
            Load += (s, e) => TBFileUpload_Load(s, e);
            panUploadBS.Click += (s, e) => panUploadBS_Click(s, e);
            panUploadHistroy.Click += (s, e) => panUploadHistroy_Click(s, e);
        }

        /// <summary>
        /// Text shown above the upload buttons and the preview: what the preview leaves out, as 019's 查看 words it
        /// for the merge the viewer type uses (the areas give their own).
        /// </summary>
        protected virtual string GetLableInfo()
        {
            return TorveRex.Bizlogic.Common.MergePdfFiles.IsXSPDF(TBContext.BasicDB.PdfOpenType) ? "此处预览将不会显示图纸文件，不会影响正常投标。" : "此处预览将不会显示签章信息以及图纸文件，不会影响正常投标。\r\n如果需要打印带章的文件，请在下面列表中点击查看！";
        }

        /// <summary>
        /// Names the files 生成 made for the project: in StartupPath\标书备份\&lt;GCBH&gt;\, the unencrypted one
        /// ("…(不加密…)" with FileFilter's ".n…" suffix) and the encrypted one (FileFilter's suffix), each "TF"
        /// ("SF" for a prequalification); the newest of each kind.
        /// </summary>
        protected virtual void TBFileUpload_Load(object sender, EventArgs e)
        {
            lblInfo.Text = GetLableInfo();
            string tf = TBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1 ? "SF" : "TF";
            string unJMSuffix = TBContext.BasicDB.FileFilter.Replace(".", ".n") + tf;
            string jmSuffix = TBContext.BasicDB.FileFilter + tf;
            string dir = Application.StartupPath + "\\标书备份\\" + TorveRex.Bizlogic.ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);
            if (!Directory.Exists(dir))
            {
                return;
            }
            List<string> files = new List<string>(Directory.GetFiles(dir));
            files.Sort((a, b) => File.GetLastWriteTime(a).CompareTo(File.GetLastWriteTime(b)));
            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                if (name.Contains("(不加密") && name.EndsWith(unJMSuffix))
                {
                    txtUnJMFile.Text = file;
                }
                else if (!name.Contains("(不加密") && name.EndsWith(jmSuffix))
                {
                    txtJMFile.Text = file;
                }
            }
        }

        /// <summary>
        /// Sends the encrypted bid file to the platform's upload service (BasicDB.TBFileUploadIP) through
        /// FileUploader, with its hash, and shows the service's answer.
        /// </summary>
        protected virtual void panUploadBS_Click(object sender, EventArgs e)
        {
            if (txtUnJMFile.Text == "标书未生成")
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("标书还未生成，无法上传!");
                return;
            }
            if (txtJMFile.Text == "标书未生成")
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("加密文件不存在!");
                return;
            }
            string strUpLoadUrl = TBContext.BasicDB.TBFileUploadIP;
            if (string.IsNullOrEmpty(strUpLoadUrl))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("未配置上传地址！");
                return;
            }
            try
            {
                string strFileMD5 = global::AlvoRioCA.HashFile(txtJMFile.Text);
                TorveRex.Bizlogic.Common.FileUploader fu = new TorveRex.Bizlogic.Common.FileUploader();
                fu.DoProcess += new TorveRex.Bizlogic.global.TBContext.ProcessHandler(this.uploader_DoProcess);
                TBContext.FireInitProcessBar("上传投标文件", 0, 100, TorveRex.Bizlogic.ProcessEventArgs.SowType.Step);
                TorveRex.Bizlogic.Common.FileUploader.UpFileInnerInfo fi = TorveRex.Bizlogic.Common.FileUploader.GetXmlFileInfo(txtJMFile.Text);
                string UploadMsg = fu.UploadFile(TBContext, fi, strUpLoadUrl, strFileMD5, 500);
                if (UploadMsg.Contains("Success"))
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("上传成功!");
                }
                else
                {
                    AlvorioWinLib.Common.MsgBox.ShowError("上传异常，服务器返回信息:" + UploadMsg);
                }
            }
            catch (Exception ex)
            {
                TorveRex.Bizlogic.Golobal.Log.Error("上传投标文件失败", ex);
                AlvorioWinLib.Common.MsgBox.ShowError("投标文件失败:" + ex.Message);
            }
            finally
            {
                TBContext.FireProcessEnd();
            }
        }

        protected virtual void panUploadHistroy_Click(object sender, EventArgs e)
        {
        }

        /// <summary>Progress of the upload (FileUploader.DoProcess), shown on the context's progress bar.</summary>
        protected virtual void uploader_DoProcess(TorveRex.Bizlogic.ProcessEventArgs e)
        {
            TBContext.FireDoProcess(e.Message, e.CurrentVal);
        }

        /// <summary>
        /// Shows the bid file's preview (TemplateSavaPath\投标文件(预览).pdf, as 查看 saves it); while there is
        /// none, 查看 of the generation form ("-100") makes it and shows it.
        /// </summary>
        protected virtual void panPrintFile_Click(object sender, EventArgs e)
        {
            string path = TBContext.TemplateSavaPath + "投标文件(预览).pdf";
            if (!File.Exists(path))
            {
                GenTouBiaoFile objGen = Activator.CreateInstance(TBContext.FormTypelst["-100"]) as GenTouBiaoFile;
                objGen.TBContext = TBContext;
                objGen.pStepView_Click(null, null);
                return;
            }
            frmViewPDF frm = new frmViewPDF { FilePath = path, LabInfo = GetLableInfo(), TBContext = TBContext };
            frm.ShowDialog();
        }
    }

    /// <summary>Upload of the service-fee (SXF) file; same screen as TBFileUpload.</summary>
    public class TBFileUploadSXF : TBFileUpload
    {
        /// <summary>The preview shows the whole bid file (both envelopes).</summary>
        protected override void panPrintFile_Click(object sender, EventArgs e)
        {
            PrintFile(TBContext.TemplateSavaPath + "投标文件(预览).pdf", TorveRex.Bizlogic.@global.BiaoShuManage.GenType.All);
        }

        /// <summary>Makes the preview PDF temp of the envelope FileType and shows it (per area).</summary>
        protected virtual void PrintFile(string temp, TorveRex.Bizlogic.@global.BiaoShuManage.GenType FileType)
        {
        }
    }

    /// <summary>List of bid files with upload progress.</summary>
    public class FileListControl : DSkinUserControl
    {
        /// <summary>The kinds of file a bid generation makes (encrypted bid, its attachment and signed part, the unencrypted bid).</summary>
        public enum FileType
        {
            EncryptTB,
            EncryptAtt,
            EncryptSPFile,
            UEncryptTB
        }

        protected ListView lvFiles;

        public FileListControl()
        {
            lvFiles = new ListView { Name = "lvFiles", Dock = DockStyle.Fill, View = View.Details };
            lvFiles.Columns.Add("文件", 300);
            lvFiles.Columns.Add("进度", 100);
            Controls.Add(lvFiles);
        }

        public TorveRex.Bizlogic.global.TBContext TBContext { get; set; }

        /// <summary>Uploads the bid file at strPath (added to the list; the platform upload is area code).</summary>
        public virtual void UploadBS(string strPath)
        {
            ListViewItem item = lvFiles.Items.Add(Path.GetFileName(strPath));
            item.SubItems.Add("0%");
            item.Tag = strPath;
        }

        /// <summary>Progress of the upload: shows the percentage on the file's row.</summary>
        protected virtual void uploader_DoProcess(TorveRex.Bizlogic.ProcessEventArgs e)
        {
            if (lvFiles.Items.Count > 0)
            {
                lvFiles.Items[lvFiles.Items.Count - 1].SubItems[1].Text = e.CurrentVal + "%";
            }
            TBContext.FireDoProcess(e.Message, e.CurrentVal);
        }
    }
}
