/*
 * Lists attachment records joined with their sub-section rows in a merged-row grid, and lets the
 * user upload, download or delete the files of each row. ShowLoad calls InitDvAttachment, which
 * queries the project file database, breaks the file-name list after each ';' for display and
 * binds the view. DataBindingComplete then labels the three button cells of every row. CellClick
 * dispatches by column: upload goes to btnImport, which validates the chosen file, copies it under
 * the template attachment folder and writes the Attachment row. Download and delete resolve the
 * stored ';'-separated relative paths through GetPath. Upload and delete both end by calling
 * InitDvAttachment again, so the grid is rebuilt from the database.
 */
using Alvorio.Data;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Text.RegularExpressions;
using Alvorio.CtlSkin;

namespace TorveRex.UI.MIREVEX
{
    [TBUI("362", true)]
    public class frmXTBiaoDaunQD : BaseForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Grid whose columns bind to query columns through DataPropertyName; CellClick compares
        /// clicked column indexes against the button columns below.
        /// </summary>
        protected RowMergeView drgbdinfo;
        private DataGridViewTextBoxColumn XH;
        private DataGridViewTextBoxColumn NodeName;
        private DataGridViewTextBoxColumn ZiBiaoDuanName;
        private DataGridViewTextBoxColumn zdbdfw;
        private DataGridViewTextBoxColumn FileName;
        /// <summary>
        /// The three button columns have no DataPropertyName, so their text is set in
        /// drgbdinfo_DataBindingComplete after each binding.
        /// </summary>
        private EpDataGridViewButtonColumn importBDQD;
        private EpDataGridViewButtonColumn viewBDQD;
        private EpDataGridViewButtonColumn deleteBDQD;
        /// <summary>
        /// These columns are hidden, and the click handlers read the values from the bound
        /// DataRowView rather than from these cells.
        /// </summary>
        private DataGridViewTextBoxColumn NodeFileCatalog;
        private DataGridViewTextBoxColumn FilePath;
        private DataGridViewTextBoxColumn destination;
        public frmXTBiaoDaunQD()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// 默认函数
        /// </summary>
        public override void ShowLoad()
        {
            // Loading the grid is the form's only startup step.
            InitDvAttachment();
        }

        private void InitDvAttachment()
        {
            try
            {
                // The inner join keeps only attachments whose NodeName matches a ZiBiaoDuanGuid,
                // and it brings in the destination value that btnImport uses to choose between
                // replacing and appending.
                string selsql = "select Attachment.ID, FileCatalog,OpenNodeName,FileName,NodeName,zdbdfw,FilePath,EconZiBiaoDuan.destination  from Attachment ,EconZiBiaoDuan  where Attachment.NodeName=EconZiBiaoDuan.ZiBiaoDuanGuid";
                DataView dv = base.TBContext.ProjectFileInfo.ExecuteDataView(selsql);
                foreach (DataRowView drw in dv)
                {
                    // Display only: "a.xls;b.pdf" becomes "a.xls;\r\nb.pdf" in the in-memory row;
                    // nothing here saves it, and btnImport re-reads FileName from the database.
                    string fileName = drw["FileName"].ToString().Replace(";", ";\r\n");
                    drw["FileName"] = fileName;
                }
                // Turned off before binding so only the columns declared in InitializeComponent
                // appear.
                this.drgbdinfo.AutoGenerateColumns = false;
                this.drgbdinfo.DataSource = dv;
            }
            catch (Exception ex)
            {
                // On failure the error is logged and shown, and the grid keeps whatever source it
                // had.
                Golobal.Log.Error("解析附件数据出错", ex);
                MsgBox.ShowError("解析附件数据出错!");
            }
        }
        private void drgbdinfo_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and have no bound row.
            if (e.RowIndex < 0)
            {
                return;
            }
            // The row's DataBoundItem is a DataRowView of the view bound in InitDvAttachment.
            var gridViewDataRowView1 = this.drgbdinfo.Rows[e.RowIndex].DataBoundItem as DataRowView; //datarow
            if (e.ColumnIndex == this.importBDQD.Index)
            {
                btnImport(gridViewDataRowView1["ID"].ToString(), gridViewDataRowView1["FileCatalog"].ToString(), gridViewDataRowView1["OpenNodeName"].ToString(), gridViewDataRowView1["NodeName"].ToString(), gridViewDataRowView1);
            }
            else if (e.ColumnIndex == this.viewBDQD.Index)
            {
                // GetPath returns only files that exist on disk, so a row with no stored or
                // surviving files does nothing.
                ArrayList paths = GetPath(gridViewDataRowView1["FilePath"].ToString());
                if (paths.Count == 0) return;
                FolderBrowserDialog FolderBrowserDialog1 = new FolderBrowserDialog();
                if (FolderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    string folderpath = "";
                    foreach (string path in paths)
                    {
                        if (File.Exists(path))
                        {
                            // Each existing file is copied into the chosen folder under the name
                            // returned by FileOpi.GetAvailableFileName.
                            folderpath = FileOpi.GetAvailableFileName(FolderBrowserDialog1.SelectedPath + "\\" + Path.GetFileName(path));
                            File.Copy(path, folderpath);
                        }

                    }
                    // Explorer is opened with the last copied file selected.
                    ComFunction.CallAppExRun("Explorer", "/select," + folderpath);
                }
            }
            else if (e.ColumnIndex == this.deleteBDQD.Index)
            {
                ArrayList paths = GetPath(gridViewDataRowView1["FilePath"].ToString());
                if (paths.Count == 0) return;
                if (!MsgBoxA.ShowQuestionYesNo("是否要删除文件？"))
                {
                    return;
                }
                foreach (string path in paths)
                {
                    if (File.Exists(path))
                    {
                        FileOpi.Delete(path);
                    }
                }
                // Clears the lists on every Attachment row with the same OpenNodeName and
                // NodeName, not by ID; SqlEscape doubles any quotes in the values.
                base.TBContext.ProjectFileInfo.ExecuteNonQuery(@"update Attachment set FilePath='',FileName='' where OpenNodeName='" + SqlEscape(gridViewDataRowView1["OpenNodeName"]?.ToString()) + "' and NodeName='" + SqlEscape(gridViewDataRowView1["NodeName"]?.ToString()) + "'");
                InitDvAttachment();
            }
        }

        private void drgbdinfo_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Runs after every rebind, so each reload relabels all rows.
            for (int i = 0; i < this.drgbdinfo.Rows.Count; i++)
            {
                ((EpDataGridViewButtonCell)this.drgbdinfo.Rows[i].Cells[viewBDQD.Index]).Value = "下载";
                ((EpDataGridViewButtonCell)this.drgbdinfo.Rows[i].Cells[importBDQD.Index]).Value = "点击上传";
                ((EpDataGridViewButtonCell)this.drgbdinfo.Rows[i].Cells[deleteBDQD.Index]).Value = "删除";
            }
        }

        /// <summary>
        /// Flow: pick a file, reject it on name length, characters, size or a PDF password, copy it
        /// under TemplateAttachmentPath, then merge or replace the stored name and path lists and
        /// update the Attachment row keyed by id.
        /// </summary>
        public void btnImport(string id, string fileCatalog, string openNodeName, string nodeName, DataRowView drv)
        {
            string extensions = "";
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.FileOk += ComFunction.FileDialog_FileOk;
            // extensions is always empty here, so the filter offers only .xls and .xlsx.
            dialog.Filter = string.IsNullOrEmpty(extensions) ? "支持文件类型*.xls;*.xlsx;)|*.xls;*.xlsx;" : "支持文件类型|" + extensions;
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            string filePath = dialog.FileName;

            //判断文件名称是否超过70字
            string fileNameOnly = Path.GetFileNameWithoutExtension(filePath);
            // Limit counts the name without its extension.
            if (fileNameOnly.Length > 70)
            {
                MsgBoxA.ShowWarning("文件名长度不允许超过70字符，请修改后重新上传！");
                return;
            }
            string fileName = Path.GetFileName(filePath);
            // Text after the last '.', lowercased: "Plan.PDF" gives "pdf".
            string fileType = filePath.Substring(filePath.LastIndexOf(".") + 1).ToLower();
            //文件名称禁止特殊字符, 除了英文、中文和数字,其他字符全部禁止

            if (IsExitOtherChar(Path.GetFileNameWithoutExtension(filePath)))
            {
                MsgBoxA.ShowWarning("文件名【" + Path.GetFileNameWithoutExtension(filePath) + "】中存在特殊字符，建议去除此文件名称中的特殊字符后重新导入（建议使用中文、英文或数字的组合）!");
                return;
            }
            long fileSize = new FileInfo(filePath).Length;
            // 200 * 1024 * 1024 = 209,715,200 bytes; anything larger shows tip W002 and stops.
            if (fileSize > 200 * 1024 * 1024)
            {
                new MsgTips("W002", new Dictionary<string, string>() { { "FileSize", "200" } }).ShowDialog();
                return;
            }
            if (fileType == "pdf")
            {
                if (ComFunction.CheckPDFHasPassword(filePath))
                {
                    MsgBoxA.ShowWarning("该PDF中设置了密码，无法导入！请处理后重新导入！");
                    return;
                }
            }
            // Catalog is appended directly to TemplateAttachmentPath; the file lands in
            // <catalog>\<nodeName>\<fileName>.
            string AttachmentPath = TBContext.TemplateAttachmentPath + fileCatalog;
            if (!Directory.Exists(AttachmentPath))
            {
                Directory.CreateDirectory(AttachmentPath);
            }
            string fileDestinaltionFolder = AttachmentPath + "\\" + nodeName;
            if (!Directory.Exists(fileDestinaltionFolder))
            {
                Directory.CreateDirectory(fileDestinaltionFolder);
            }
            string fileDestination = fileDestinaltionFolder + "\\" + fileName;

            // Relative path stored in the database; GetPath later prefixes TemplateSavaPath.
            // Catalog "C1", node "N1", file "a.xlsx" gives "Attachment\C1\N1\a.xlsx".
            string filedestinationPath = @"Attachment\" + fileCatalog + "\\" + nodeName + "\\" + fileName;
            string uptime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);

            string sele = @"select FileName from Attachment where ID='" + SqlEscape(id) + "' and FileCatalog = '" + SqlEscape(fileCatalog) + "' and NodeName = '" + SqlEscape(nodeName) + "'";

            string fileNames = TBContext.ProjectFileInfo.ExecuteToString(sele);
            // With no stored names, the new fileName and path are written as they are.
            if (!string.IsNullOrEmpty(fileNames))
            {
                // 如果是上传22666费用明细表或者预算总价表的话.不添加上传的文件名，只替换。
                if (drv["destination"].ToString().Equals("icost") || drv["destination"].ToString().Equals("podm"))
                {
                    // For these two destination values, a confirmed re-import keeps only the new
                    // name and path, replacing the stored lists.
                    if (!MsgBoxA.ShowQuestionYesNo("文件已存在，是否重新导入！"))
                    {
                        return;
                    }

                }
                else
                {
                    // flag stays true unless the name is already listed. With "b.xls;c.xls"
                    // stored, uploading "a.xls" gives "a.xls;b.xls;c.xls", and the path is
                    // prepended the same way; re-uploading "b.xls" keeps both stored lists
                    // unchanged.
                    bool flag = true;
                    foreach (var item in fileNames.Split(';'))
                    {
                        if (item == fileName)
                        {
                            if (!MsgBoxA.ShowQuestionYesNo("文件已存在，是否重新导入！"))
                            {
                                return;
                            }
                            flag = false;
                        }
                    }

                    var existingFilePath = TBContext.ProjectFileInfo.ExecuteToString("select FilePath from Attachment where ID='" + SqlEscape(id) + "' and FileCatalog = '" + SqlEscape(fileCatalog) + "' and NodeName = '" + SqlEscape(nodeName) + "'");
                    if (flag)
                    {
                        fileName = fileName + ";" + fileNames;
                        filedestinationPath = filedestinationPath + ";" + existingFilePath;
                    }
                    else
                    {
                        fileName = fileNames;
                        filedestinationPath = existingFilePath;
                    }
                }



            }

            // The copy happens only after every check has passed and before the database write.
            base.TBContext.FileOpi.Copy(filePath, fileDestination, false);

            CommonDataRow cdr = base.TBContext.ProjectFileInfo.GetCommonDataRow("Attachment");
            cdr.R_KeyField.FieldValue = id;
            cdr.Init();
            cdr["FileName"] = fileName;
            cdr["FileCatalog"] = fileCatalog;
            cdr["OpenNodeName"] = openNodeName;
            // Whole kilobytes by integer division: 1,500,000 bytes gives "1464".
            cdr["FileSize"] = (fileSize / 1024).ToString();
            cdr["UpTime"] = uptime;
            cdr["FilePath"] = filedestinationPath;
            cdr["NodeName"] = nodeName;
            cdr.Update();
            MsgBoxA.ShowInformation("新增成功！");
            InitDvAttachment();
            return;
        }



        public bool IsExitOtherChar(string str)
        {
            // 检查一个字符串中是否只有数字，中文和英文
            string strRegex = @"^[a-zA-Z0-9\u4e00-\u9fa5&--：（）]+$";
            if (!string.IsNullOrEmpty(str))
            {
                return !Regex.IsMatch(str, strRegex);
            }
            return false;
        }

        /// <summary>
        /// Doubles single quotes so values stay inside SQL literals: "a'b" gives "a''b"; null gives
        /// "".
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Strips display line breaks, splits on ';' and prefixes TemplateSavaPath to each part,
        /// keeping only existing files. An empty string yields TemplateSavaPath itself, which
        /// File.Exists rejects, so the list comes back empty.
        /// </summary>
        private ArrayList GetPath(string paths)
        {
            var Paths = paths.Replace("\r\n", "").Split(';');
            ArrayList list = new ArrayList();
            foreach (string path in Paths)
            {
                string filePath = base.TBContext.TemplateSavaPath + path;
                if (File.Exists(filePath))
                {
                    list.Add(filePath);
                }
            }
            return list;
        }
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit Dispose call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmXTBiaoDaunQD));
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            this.drgbdinfo = new RowMergeView();
            this.XH = new DataGridViewTextBoxColumn();
            this.NodeName = new DataGridViewTextBoxColumn();
            this.ZiBiaoDuanName = new DataGridViewTextBoxColumn();
            this.zdbdfw = new DataGridViewTextBoxColumn();
            this.FileName = new DataGridViewTextBoxColumn();
            this.importBDQD = new EpDataGridViewButtonColumn();
            this.viewBDQD = new EpDataGridViewButtonColumn();
            this.deleteBDQD = new EpDataGridViewButtonColumn();
            this.NodeFileCatalog = new DataGridViewTextBoxColumn();
            this.FilePath = new DataGridViewTextBoxColumn();
            this.destination = new DataGridViewTextBoxColumn();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drgbdinfo)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.drgbdinfo);
            this.mainPanel.Size = new System.Drawing.Size(803, 279);
            // 
            // drgbdinfo
            // 
            this.drgbdinfo.AllowUserToAddRows = false;
            this.drgbdinfo.AllowUserToDeleteRows = false;
            this.drgbdinfo.AlternatingCellBackColor = System.Drawing.Color.Empty;
            this.drgbdinfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.drgbdinfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.drgbdinfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.drgbdinfo.ColumnFont = null;
            this.drgbdinfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(102, 149, 223);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.drgbdinfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.drgbdinfo.ColumnHeadersHeight = 26;
            this.drgbdinfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.drgbdinfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.XH,
            this.NodeName,
            this.ZiBiaoDuanName,
            this.zdbdfw,
            this.FileName,
            this.importBDQD,
            this.viewBDQD,
            this.deleteBDQD,
            this.NodeFileCatalog,
            this.FilePath,
            this.destination});
            this.drgbdinfo.ColumnSelectBackColor = System.Drawing.SystemColors.HighlightText;
            this.drgbdinfo.ColumnSelectForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(231, 246, 253);
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.drgbdinfo.DefaultCellStyle = dataGridViewCellStyle8;
            this.drgbdinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drgbdinfo.EnableHeadersVisualStyles = false;
            this.drgbdinfo.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.drgbdinfo.HeadFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.drgbdinfo.HeadForeColor = System.Drawing.Color.Black;
            this.drgbdinfo.HeadSelectBackColor = System.Drawing.Color.FromArgb(102, 149, 223);
            this.drgbdinfo.HeadSelectForeColor = System.Drawing.SystemColors.HighlightText;
            this.drgbdinfo.LineNumberForeColor = System.Drawing.Color.Empty;
            this.drgbdinfo.Location = new System.Drawing.Point(0, 0);
            this.drgbdinfo.MergeColumnHeaderBackColor = System.Drawing.SystemColors.Control;
            this.drgbdinfo.MergeColumnNames = ((System.Collections.Generic.List<string>)(resources.GetObject("drgbdinfo.MergeColumnNames")));
            this.drgbdinfo.Name = "drgbdinfo";
            this.drgbdinfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.drgbdinfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.drgbdinfo.RowHeadersVisible = false;
            this.drgbdinfo.RowHeadersWidth = 62;
            this.drgbdinfo.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.drgbdinfo.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.drgbdinfo.RowTemplate.Height = 40;
            this.drgbdinfo.Size = new System.Drawing.Size(803, 279);
            this.drgbdinfo.TabIndex = 5;
            this.drgbdinfo.TitleBack = null;
            this.drgbdinfo.TitleBackColorBegin = System.Drawing.Color.White;
            this.drgbdinfo.TitleBackColorEnd = System.Drawing.Color.FromArgb(102, 149, 223);
            this.drgbdinfo.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.drgbdinfo_CellClick);
            this.drgbdinfo.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.drgbdinfo_DataBindingComplete);
            // 
            // XH
            // 
            this.XH.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.XH.DataPropertyName = "ID";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.XH.DefaultCellStyle = dataGridViewCellStyle9;
            this.XH.FillWeight = 90.87778F;
            this.XH.HeaderText = "序号";
            this.XH.MinimumWidth = 8;
            this.XH.Name = "XH";
            this.XH.ReadOnly = true;
            this.XH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.XH.Width = 34;
            // 
            // NodeName
            // 
            this.NodeName.DataPropertyName = "NodeName";
            this.NodeName.HeaderText = "标段行号";
            this.NodeName.MinimumWidth = 8;
            this.NodeName.Name = "NodeName";
            this.NodeName.ReadOnly = true;
            this.NodeName.Visible = false;
            // 
            // ZiBiaoDuanName
            // 
            this.ZiBiaoDuanName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ZiBiaoDuanName.DataPropertyName = "OpenNodeName";
            this.ZiBiaoDuanName.FillWeight = 119.6267F;
            this.ZiBiaoDuanName.HeaderText = "所属标段";
            this.ZiBiaoDuanName.MinimumWidth = 8;
            this.ZiBiaoDuanName.Name = "ZiBiaoDuanName";
            this.ZiBiaoDuanName.ReadOnly = true;
            this.ZiBiaoDuanName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // zdbdfw
            // 
            this.zdbdfw.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.zdbdfw.DataPropertyName = "zdbdfw";
            this.zdbdfw.HeaderText = "标段范围";
            this.zdbdfw.MinimumWidth = 8;
            this.zdbdfw.Name = "zdbdfw";
            this.zdbdfw.ReadOnly = true;
            this.zdbdfw.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FileName
            // 
            this.FileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FileName.DataPropertyName = "FileName";
            this.FileName.FillWeight = 198.5611F;
            this.FileName.HeaderText = "材料名称";
            this.FileName.MinimumWidth = 8;
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            this.FileName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // importBDQD
            // 
            this.importBDQD.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.importBDQD.FillWeight = 62.58654F;
            this.importBDQD.HeaderText = "点击上传";
            this.importBDQD.MinimumWidth = 8;
            this.importBDQD.Name = "importBDQD";
            this.importBDQD.ReadOnly = true;
            this.importBDQD.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.importBDQD.Width = 89;
            // 
            // viewBDQD
            // 
            this.viewBDQD.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.viewBDQD.FillWeight = 62.4551F;
            this.viewBDQD.HeaderText = "下载";
            this.viewBDQD.MinimumWidth = 8;
            this.viewBDQD.Name = "viewBDQD";
            this.viewBDQD.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.viewBDQD.Width = 89;
            // 
            // deleteBDQD
            // 
            this.deleteBDQD.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.deleteBDQD.FillWeight = 62.65685F;
            this.deleteBDQD.HeaderText = "删除";
            this.deleteBDQD.MinimumWidth = 8;
            this.deleteBDQD.Name = "deleteBDQD";
            this.deleteBDQD.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.deleteBDQD.Width = 90;
            // 
            // NodeFileCatalog
            // 
            this.NodeFileCatalog.DataPropertyName = "FileCatalog";
            this.NodeFileCatalog.HeaderText = "NodeFileCatalog";
            this.NodeFileCatalog.MinimumWidth = 8;
            this.NodeFileCatalog.Name = "NodeFileCatalog";
            this.NodeFileCatalog.ReadOnly = true;
            this.NodeFileCatalog.Visible = false;
            // 
            // FilePath
            // 
            this.FilePath.DataPropertyName = "FilePath";
            this.FilePath.HeaderText = "FilePath";
            this.FilePath.MinimumWidth = 8;
            this.FilePath.Name = "FilePath";
            this.FilePath.ReadOnly = true;
            this.FilePath.Visible = false;
            // 
            // destination
            // 
            this.destination.DataPropertyName = "destination";
            this.destination.HeaderText = "destination";
            this.destination.MinimumWidth = 8;
            this.destination.Name = "destination";
            this.destination.Visible = false;
            // 
            // frmXTBiaoDaunQD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(811, 312);
            this.Name = "frmXTBiaoDaunQD";
            this.Text = "frmXTBiaoDaunQD";
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drgbdinfo)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
