/*
 * Shows the results of checking a set of bid files in a control with a navigation tree on the left
 * and a content area on the right. On load, the tree is built from the NeedQB and NeedTechAnalysis
 * flags and its first leaf is selected. That selection raises AfterSelect, which fills the grid.
 * Selecting a leaf switches the right side between three views: the grid of lock and MAC groupings
 * built from mapTBInfo, a summary panel created on first use, and an analysis view created on
 * first use. Each grid row keeps its mapTBInfo key in Tag, and the detail form receives that key
 * when the row's detail image is clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Pro.Component.MultiCompare;
using TorveRex.Pro.ProForm;
using LorroLin.ExtendObject;
using System.IO;
using TorveRex.Pro.Properties;

namespace TorveRex.Pro.Component
{
    public class ucTBResult : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// Bid file data keyed by a string key. Grid rows are numbered in this dictionary's
        /// enumeration order, and each row's Tag holds the matching key. The same instance is
        /// handed to the summary panel, the analysis view and the detail form.
        /// </summary>
        public Dictionary<string, TBFileInfo> mapTBInfo;

        private TBContext _tbContext;
        public TBContext TBContext
        {
            get { return _tbContext; }
            set { _tbContext = value; }
        }

        /// <summary>
        /// Starts as true and is copied into the analysis view only when that view is first
        /// created. Later changes do not reach an existing view.
        /// </summary>
        public bool IsChanged;

        /// <summary>
        /// Read by LoadTree during Load, so it must be set before the control loads to take effect.
        /// It defaults to true, while NeedTechAnalysis defaults to false.
        /// </summary>
        public bool NeedQB;

        public bool NeedTechAnalysis;

        private frmDetail frmDetail;
        private TechAnalysis techAnalysis;
        #region
        /// <summary>
        /// The flags are set before InitializeComponent. Turning on wrapping and all-cells row
        /// sizing afterwards lets long group strings such as "X(A,C,)" wrap and make their rows
        /// taller.
        /// </summary>
        public ucTBResult()
        {
            IsChanged = true;
            NeedQB = true;
            InitializeComponent();

            this.rowMergeViewTBResult.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.rowMergeViewTBResult.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        }

        private void ucTBResult_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            // Skipped in the designer because building the tree selects a node, and that selection
            // loads data.
            LoadTree();
        }

        /// <summary>
        /// Clears the tree first so a repeated call does not duplicate nodes. Root nodes carry Tag
        /// "0", which AfterSelect ignores. Leaves carry the tag that AfterSelect switches on.
        /// </summary>
        protected virtual void LoadTree()
        {
            this.epTreeViewExLeft.Nodes.Clear();

            var treeNode = new TreeNode() { Tag = "0", Text = "投标文件" };
            this.epTreeViewExLeft.Nodes.Add(treeNode);
            var childNode = new TreeNode() { Name = "-1", Tag = "TBResult", Text = "报错信息" };
            treeNode.Nodes.Add(childNode);

            if (NeedQB)
            {
                var qbNode = new TreeNode() { Tag = "0", Text = "清标结果" };
                this.epTreeViewExLeft.Nodes.Add(qbNode);
                var qbChildNode = new TreeNode() { Name = "-1", Tag = "QBResult", Text = "汇总结果" };
                qbNode.Nodes.Add(qbChildNode);
            }

            if (NeedTechAnalysis)
            {
                var techNode = new TreeNode() { Tag = "0", Text = "智能分析" };
                this.epTreeViewExLeft.Nodes.Add(techNode);
                var techChildNode = new TreeNode() { Name = "-1", Tag = "TechAnalysis", Text = "智能分析报告" };
                techNode.Nodes.Add(techChildNode);
            }


            this.epTreeViewExLeft.ExpandAll();
            // Setting SelectedNode raises AfterSelect, so the error grid is loaded here without
            // any user click.
            this.epTreeViewExLeft.SelectedNode = this.epTreeViewExLeft.Nodes[0].Nodes[0];
        }

        /// <summary>
        /// Rebuilds the grid's DataTable from mapTBInfo on every selection of the TBResult leaf.
        /// The span header start indexes 3 and 6 line up with CountS and Count in the column order
        /// set in InitializeComponent.
        /// </summary>
        protected virtual void LoadTBResult()
        {
            this.pnlQB.Visible = false;
            this.rowMergeViewTBResult.Visible = true;

            this.rowMergeViewTBResult.ColumnHeadersHeight = 80;
            this.rowMergeViewTBResult.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            this.rowMergeViewTBResult.AddSpanHeader(3, 3, "是否加密");
            this.rowMergeViewTBResult.AddSpanHeader(6, 3, "是否为同一单位制作");

            DataTable dt = new DataTable();
            dt.Columns.Add("Xh", Type.GetType("System.String"));
            dt.Columns.Add("TbFileName", Type.GetType("System.String"));
            dt.Columns.Add("Tbdw", Type.GetType("System.String"));
            dt.Columns.Add("CountS", Type.GetType("System.String"));
            dt.Columns.Add("QdLock", Type.GetType("System.String"));
            dt.Columns.Add("SameDogNumAndName", Type.GetType("System.String"));
            dt.Columns.Add("Count", Type.GetType("System.String"));
            dt.Columns.Add("MacAddress", Type.GetType("System.String"));
            dt.Columns.Add("SameMacAddressAndName", Type.GetType("System.String"));
            dt.Columns.Add("Result", Type.GetType("System.String"));


            // One-based position of the current entry. The inner loops compare it with their own
            // one-based counter to skip the entry itself.
            int Index = 1;
            foreach (var item in mapTBInfo)
            {
                DataRow dr = dt.NewRow();

                dr["Xh"] = Index.ToString();
                dr["TbFileName"] = Path.GetFileNameWithoutExtension(item.Value.TBFileName);
                dr["Tbdw"] = item.Value.TBDW;

                dr["QdLock"] = item.Value.QdLock;

                // An empty lock number is never grouped. This keeps files without a lock from all
                // matching each other.
                if (item.Value.QdLock == "")
                {
                    dr["SameDogNumAndName"] = "/";
                    dr["CountS"] = "无";
                }
                else
                {
                    int indexTemp = 1;
                    // Starts at 1 so the count includes the current file. For example, if A and C
                    // share lock X, A's row gets "X(A,C,)" with a count of 2, and the list keeps a
                    // trailing comma.
                    int indexC = 1;
                    string SameDogStr = "";
                    foreach (var item2 in mapTBInfo)
                    {
                        if (item.Value.QdLock.Equals(item2.Value.QdLock) && Index != indexTemp)
                        {
                            SameDogStr += Path.GetFileNameWithoutExtension(item2.Value.TBFileName) + ",";
                            indexC++;
                        }
                        indexTemp++;
                    }
                    if (!string.IsNullOrEmpty(SameDogStr))
                    {
                        dr["SameDogNumAndName"] = item.Value.QdLock + "(" + Path.GetFileNameWithoutExtension(item.Value.TBFileName) + "," + SameDogStr + ")";
                        dr["CountS"] = indexC.ToString();
                    }
                    else
                    {
                        dr["SameDogNumAndName"] = "/";
                        dr["CountS"] = "无";
                    }
                }

                dr["MacAddress"] = item.Value.MachineKey.macAddress;

                int indexTemp2 = 1;
                int indexC2 = 1;
                string SameMacStr = "";
                foreach (var item2 in mapTBInfo)
                {

                    // Like the lock check, an empty or missing address is never grouped, so files
                    // without an address are not flagged as matching one another.
                    if (!string.IsNullOrEmpty(item.Value.MachineKey.macAddress) && item.Value.MachineKey.macAddress.Equals(item2.Value.MachineKey.macAddress) && Index != indexTemp2)
                    {
                        SameMacStr += Path.GetFileNameWithoutExtension(item2.Value.TBFileName) + ",";
                        indexC2++;
                    }
                    indexTemp2++;
                }
                if (!string.IsNullOrEmpty(SameMacStr))
                {
                    dr["SameMacAddressAndName"] = item.Value.MachineKey.macAddress + "(" + Path.GetFileNameWithoutExtension(item.Value.TBFileName) + "," + SameMacStr + ")";
                    dr["Count"] = indexC2.ToString();
                }
                else
                {
                    dr["SameMacAddressAndName"] = "/";
                    dr["Count"] = "无";
                }

                dr["Result"] = "";

                dt.Rows.Add(dr);
                Index++;
            }

            this.rowMergeViewTBResult.DataSource = dt;

            // Rows follow the dictionary's enumeration order, so the position-to-key map built
            // from a second enumeration gives each row its own key. The columns are NotSortable,
            // so that order is not changed afterwards.
            int TempIndex = 0;
            var KeyDic = new Dictionary<int, string>();
            foreach (var item in mapTBInfo)
            {
                KeyDic.Add(TempIndex, item.Key);
                TempIndex++;
            }

            // Rows.Count matches the table only because AllowUserToAddRows is false. An extra
            // new-row line would look up an index missing from KeyDic.
            for (int i = 0; i < rowMergeViewTBResult.Rows.Count; i++)
            {
                rowMergeViewTBResult.Rows[i].Tag = KeyDic[i];
                for (int j = 0; j < this.rowMergeViewTBResult.Columns.Count; j++)
                {
                    if (this.rowMergeViewTBResult.Columns[j].DataPropertyName == "SameMacAddressAndName" || this.rowMergeViewTBResult.Columns[j].DataPropertyName == "SameDogNumAndName")
                    {
                        // Grouping cells that hold anything other than "/" name other files with
                        // the same lock or MAC, and those cells are shown in red.
                        if (this.rowMergeViewTBResult.Rows[i].Cells[j].Value.ToString() != "/")
                        {
                            this.rowMergeViewTBResult.Rows[i].Cells[j].Style.ForeColor = Color.Red;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Creates the analysis view on first show only. It receives the tree as EnableControl, the
        /// current mapTBInfo and IsChanged, and is docked over the grid and the summary panel in
        /// controlHost1. Later calls only toggle its visibility and bring it to the front.
        /// </summary>
        private void TechAnalysisResultView(bool IsShow)
        {
            if (IsShow)
            {
                if (this.techAnalysis == null)
                {
                    techAnalysis = TBContext.GetExtType<TechAnalysis>();
                    techAnalysis.EnableControl = this.epTreeViewExLeft;
                    techAnalysis.mapTBInfo = mapTBInfo;
                    techAnalysis.IsChanged = IsChanged;
                    techAnalysis.Dock = DockStyle.Fill;
                    this.controlHost1.Controls.Add(techAnalysis);
                }
                techAnalysis.Visible = true;
                techAnalysis.BringToFront();
            }
            else
            {
                if (this.techAnalysis != null)
                {
                    this.techAnalysis.Visible = false;
                }
            }
        }

        /// <summary>
        /// Returns a similarity in the range 0 to 1 as 1 minus the edit distance divided by the
        /// longer length. For "kitten" and "sitting" the distance is 3 and the longer length is 7,
        /// giving about 0.571. Two empty strings give 0/0, which is NaN in float arithmetic.
        /// </summary>
        private float Levenshtein(string str1, string str2)
        {
            //1.初始化矩阵
            int len1 = str1.Length;
            int len2 = str2.Length;
            int[,] d = new int[len1 + 1, len2 + 1];
            for (int i = 0; i <= len1; i++)
            {
                d[i, 0] = i;        //初始化第一列
            }

            for (int j = 0; j <= len2; j++)
            {
                d[0, j] = j;        //初始化第一行
            }
            //2.填充矩阵
            for (int i = 1; i <= len1; i++)
            {
                for (int j = 1; j <= len2; j++)
                {
                    int cost;
                    if (str1[i - 1] == str2[j - 1])
                    {
                        cost = 0;
                    }
                    else
                    {
                        cost = 1;
                    }
                    //矩阵公式
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j - 1] + cost, d[i, j - 1] + 1), d[i - 1, j] + 1);
                }
            }
            return 1.0f - d[len1, len2] / (float)Math.Max(str1.Length, str2.Length);
        }

        /// <summary>
        /// The Result column's data is always an empty string. The detail image is substituted at
        /// display time instead of being stored in the table.
        /// </summary>
        protected virtual void RowMergeViewTBResult_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            int columnIndex = rowMergeViewTBResult.Columns["Result"].Index;
            if (e.ColumnIndex == columnIndex)
            {
                e.Value = Resources.detail;
            }
        }

        /// <summary>
        /// Row index -1 is the header row, so header clicks are ignored. The designer gives the
        /// DogNum column the Name "QdLock", which is why the lock number is read from
        /// Cells["QdLock"].
        /// </summary>
        protected virtual void RowMergeViewTBResult_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var dataGridView = sender as DataGridView;
            if (e.RowIndex != -1 && dataGridView.Columns[e.ColumnIndex].Name == "Result")
            {
                frmDetail = TBContext.GetExtType<frmDetail>();
                frmDetail.TBContext = TBContext;
                frmDetail.MapTBInfo = this.mapTBInfo;
                frmDetail.Tag = dataGridView.Rows[e.RowIndex].Tag;
                frmDetail.DogNum = dataGridView.Rows[e.RowIndex].Cells["QdLock"].Value.ToString();
                frmDetail.MacAddress = dataGridView.Rows[e.RowIndex].Cells["MacAddress"].Value.ToString();
                // In mock mode the form is not shown. Its load handler is called directly so the
                // form still fills itself from the values set above.
                if (!TBContext.IsMock)
                    frmDetail.ShowDialog();
                else
                {
                    frmDetail.frmDetail_Load(null, null);
                }
            }
        }

        /// <summary>
        /// Hides the analysis view first, so choosing the grid or the summary uncovers them. Root
        /// nodes with Tag "0" match no case and leave the right side as it was, except that the
        /// analysis view is hidden.
        /// </summary>
        protected virtual void EpTreeViewExLeft_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (this.epTreeViewExLeft.SelectedNode == null) return;

            this.TechAnalysisResultView(false);

            // The export button on the shared comparison instance is visible only while the error
            // grid is selected.
            MutipleFileCompare.Instance.BtnExport.Visible = (this.epTreeViewExLeft.SelectedNode.Tag.ToString() == "TBResult");


            switch (this.epTreeViewExLeft.SelectedNode.Tag as string)
            {
                case "TBResult":
                    {
                        LoadTBResult();
                        break;
                    }
                case "QBResult":
                    {
                        LoadQBResult();
                        break;
                    }
                case "TechAnalysis":
                    {
                        TechAnalysisResultView(true);
                        break;
                    }
            }
        }

        /// <summary>
        /// Creates the summary control only when the panel is empty, so later selections reuse it.
        /// That control keeps the mapTBInfo it was given when it was first created.
        /// </summary>
        protected virtual void LoadQBResult()
        {
            this.pnlQB.Visible = true;
            this.rowMergeViewTBResult.Visible = false;
            if (this.pnlQB.Controls.Count == 0)
            {

                var ucQb = new ucQBResult();

                ucQb.Name = "ucQBResult";
                ucQb.mapTBInfo = this.mapTBInfo;
                ucQb.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pnlQB.Controls.Add(ucQb);
            }
        }

        /// <summary>
        /// Clicking a root node toggles its expansion. Clicking a leaf only selects it.
        /// </summary>
        private void EpTreeViewExLeft_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Level == 0)
            {
                if (e.Node.IsExpanded)
                {
                    e.Node.Collapse();
                }
                else
                {
                    e.Node.Expand();
                }
            }
        }

        /// <summary>
        /// Forces a repaint of the whole grid on each scroll, not just the newly exposed strip.
        /// </summary>
        private void rowMergeViewTBResult_Scroll(object sender, ScrollEventArgs e)
        {
            this.rowMergeViewTBResult.Invalidate();
        }

        /// <summary>
        /// This method hides the base Dispose instead of overriding it. It runs only when called
        /// through a reference typed as ucTBResult; calls through Control or IDisposable go to the
        /// base method and skip the explicit disposal of the two hosts.
        /// </summary>
        public new void Dispose()
        {
            this.controlHost1.Dispose();
            this.controlHost2.Dispose();
            this.Dispose(true);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region
        /// <summary>
        /// Besides laying out the tree, grid and panels, this wires the Load, AfterSelect,
        /// NodeMouseClick, CellContentClick, CellFormatting and Scroll handlers. It also binds each
        /// grid column to a DataTable column through DataPropertyName, and gives the DogNum column
        /// the Name "QdLock".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucTBResult));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlLeft = new DSkin.Controls.DSkinPanel();
            this.controlHost2 = new DSkin.Controls.ControlHost();
            this.epTreeViewExLeft = new TalreNex.Controls.EpTreeViewEx();
            this.rowMergeViewTBResult = new RowMergeView();
            this.Xh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TbFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tbdw = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CountS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DogNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SameDogNumAndName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MacAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SameMacAddressAndName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Result = new System.Windows.Forms.DataGridViewImageColumn();
            this.pnlRight = new DSkin.Controls.DSkinPanel();
            this.controlHost1 = new DSkin.Controls.ControlHost();
            this.pnlQB = new DSkin.Controls.DSkinPanel();
            this.pnlLeft.SuspendLayout();
            this.controlHost2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rowMergeViewTBResult)).BeginInit();
            this.pnlRight.SuspendLayout();
            this.controlHost1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlLeft.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlLeft.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlLeft.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlLeft.Controls.Add(this.controlHost2);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(1);
            this.pnlLeft.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlLeft.RightBottom")));
            this.pnlLeft.Size = new System.Drawing.Size(201, 608);
            this.pnlLeft.TabIndex = 1;
            this.pnlLeft.Text = null;
            // 
            // controlHost2
            // 
            this.controlHost2.BackColor = System.Drawing.Color.White;
            this.controlHost2.Controls.Add(this.epTreeViewExLeft);
            this.controlHost2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost2.Location = new System.Drawing.Point(1, 1);
            this.controlHost2.Name = "controlHost2";
            this.controlHost2.Size = new System.Drawing.Size(199, 606);
            this.controlHost2.TabIndex = 1;
            this.controlHost2.Text = "controlHost2";
            this.controlHost2.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // epTreeViewExLeft
            // 
            this.epTreeViewExLeft.BackColor = System.Drawing.Color.White;
            this.epTreeViewExLeft.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.epTreeViewExLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.epTreeViewExLeft.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.epTreeViewExLeft.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.epTreeViewExLeft.FullRowSelect = true;
            this.epTreeViewExLeft.HideSelection = false;
            this.epTreeViewExLeft.HideTreeViewScrollBar = true;
            this.epTreeViewExLeft.HotTracking = true;
            this.epTreeViewExLeft.ImageIndex = 0;
            this.epTreeViewExLeft.ItemHeight = 29;
            this.epTreeViewExLeft.Location = new System.Drawing.Point(0, 0);
            this.epTreeViewExLeft.Name = "epTreeViewExLeft";
            this.epTreeViewExLeft.SelectedImageIndex = 0;
            this.epTreeViewExLeft.ShowLines = false;
            this.epTreeViewExLeft.ShowNodeToolTips = true;
            this.epTreeViewExLeft.SignTree = false;
            this.epTreeViewExLeft.Size = new System.Drawing.Size(199, 606);
            this.epTreeViewExLeft.TabIndex = 0;
            this.epTreeViewExLeft.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.EpTreeViewExLeft_AfterSelect);
            this.epTreeViewExLeft.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.EpTreeViewExLeft_NodeMouseClick);
            // 
            // rowMergeViewTBResult
            // 
            this.rowMergeViewTBResult.AllowUserToAddRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.rowMergeViewTBResult.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.rowMergeViewTBResult.BackgroundColor = System.Drawing.Color.White;
            this.rowMergeViewTBResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rowMergeViewTBResult.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.rowMergeViewTBResult.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.rowMergeViewTBResult.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.rowMergeViewTBResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.rowMergeViewTBResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Xh,
            this.TbFileName,
            this.Tbdw,
            this.CountS,
            this.DogNum,
            this.SameDogNumAndName,
            this.Count,
            this.MacAddress,
            this.SameMacAddressAndName,
            this.Result});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.rowMergeViewTBResult.DefaultCellStyle = dataGridViewCellStyle4;
            this.rowMergeViewTBResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rowMergeViewTBResult.EnableHeadersVisualStyles = false;
            this.rowMergeViewTBResult.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rowMergeViewTBResult.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rowMergeViewTBResult.Location = new System.Drawing.Point(0, 0);
            this.rowMergeViewTBResult.MergeColumnHeaderBackColor = System.Drawing.SystemColors.Control;
            this.rowMergeViewTBResult.MergeColumnNames = ((System.Collections.Generic.List<string>)(resources.GetObject("rowMergeViewTBResult.MergeColumnNames")));
            this.rowMergeViewTBResult.Name = "rowMergeViewTBResult";
            this.rowMergeViewTBResult.ReadOnly = true;
            this.rowMergeViewTBResult.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.rowMergeViewTBResult.RowHeadersVisible = false;
            this.rowMergeViewTBResult.RowHeadersWidth = 50;
            this.rowMergeViewTBResult.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.rowMergeViewTBResult.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.rowMergeViewTBResult.RowTemplate.Height = 36;
            this.rowMergeViewTBResult.Size = new System.Drawing.Size(954, 606);
            this.rowMergeViewTBResult.TabIndex = 2;
            this.rowMergeViewTBResult.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.RowMergeViewTBResult_CellContentClick);
            this.rowMergeViewTBResult.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.RowMergeViewTBResult_CellFormatting);
            this.rowMergeViewTBResult.Scroll += new System.Windows.Forms.ScrollEventHandler(this.rowMergeViewTBResult_Scroll);
            // 
            // Xh
            // 
            this.Xh.DataPropertyName = "Xh";
            this.Xh.HeaderText = "序号";
            this.Xh.MinimumWidth = 50;
            this.Xh.Name = "Xh";
            this.Xh.ReadOnly = true;
            this.Xh.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Xh.Width = 50;
            // 
            // TbFileName
            // 
            this.TbFileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.TbFileName.DataPropertyName = "TbFileName";
            this.TbFileName.HeaderText = "文件名";
            this.TbFileName.MinimumWidth = 100;
            this.TbFileName.Name = "TbFileName";
            this.TbFileName.ReadOnly = true;
            this.TbFileName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Tbdw
            // 
            this.Tbdw.DataPropertyName = "Tbdw";
            this.Tbdw.HeaderText = "投标单位名称";
            this.Tbdw.MinimumWidth = 100;
            this.Tbdw.Name = "Tbdw";
            this.Tbdw.ReadOnly = true;
            this.Tbdw.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Tbdw.Width = 150;
            // 
            // CountS
            // 
            this.CountS.DataPropertyName = "CountS";
            this.CountS.HeaderText = "加密方式";
            this.CountS.MinimumWidth = 80;
            this.CountS.Name = "CountS";
            this.CountS.ReadOnly = true;
            this.CountS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CountS.Width = 80;
            // 
            // DogNum
            // 
            this.DogNum.DataPropertyName = "QdLock";
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DogNum.DefaultCellStyle = dataGridViewCellStyle1;
            this.DogNum.HeaderText = "绑定加密锁锁号";
            this.DogNum.MinimumWidth = 150;
            this.DogNum.Name = "QdLock";
            this.DogNum.ReadOnly = true;
            this.DogNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DogNum.Width = 150;
            // 
            // SameDogNumAndName
            // 
            this.SameDogNumAndName.DataPropertyName = "SameDogNumAndName";
            this.SameDogNumAndName.HeaderText = "与该锁号同组文件";
            this.SameDogNumAndName.MinimumWidth = 190;
            this.SameDogNumAndName.Name = "SameDogNumAndName";
            this.SameDogNumAndName.ReadOnly = true;
            this.SameDogNumAndName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SameDogNumAndName.Width = 190;
            // 
            // Count
            // 
            this.Count.DataPropertyName = "Count";
            this.Count.HeaderText = "加密方式";
            this.Count.MinimumWidth = 80;
            this.Count.Name = "Count";
            this.Count.ReadOnly = true;
            this.Count.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Count.Width = 80;
            // 
            // MacAddress
            // 
            this.MacAddress.DataPropertyName = "MacAddress";
            this.MacAddress.HeaderText = "制作工具Mac地址";
            this.MacAddress.MinimumWidth = 150;
            this.MacAddress.Name = "MacAddress";
            this.MacAddress.ReadOnly = true;
            this.MacAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MacAddress.Width = 150;
            // 
            // SameMacAddressAndName
            // 
            this.SameMacAddressAndName.DataPropertyName = "SameMacAddressAndName";
            this.SameMacAddressAndName.HeaderText = "与该Mac地址同组文件";
            this.SameMacAddressAndName.MinimumWidth = 190;
            this.SameMacAddressAndName.Name = "SameMacAddressAndName";
            this.SameMacAddressAndName.ReadOnly = true;
            this.SameMacAddressAndName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SameMacAddressAndName.Width = 190;
            // 
            // Result
            // 
            this.Result.DataPropertyName = "Result";
            this.Result.HeaderText = "详细";
            this.Result.MinimumWidth = 80;
            this.Result.Name = "Result";
            this.Result.ReadOnly = true;
            this.Result.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Result.Width = 80;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlRight.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlRight.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlRight.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlRight.Controls.Add(this.controlHost1);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(201, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Padding = new System.Windows.Forms.Padding(0, 1, 1, 1);
            this.pnlRight.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlRight.RightBottom")));
            this.pnlRight.Size = new System.Drawing.Size(955, 608);
            this.pnlRight.TabIndex = 3;
            this.pnlRight.Text = null;
            // 
            // controlHost1
            // 
            this.controlHost1.BackColor = System.Drawing.Color.White;
            this.controlHost1.Controls.Add(this.pnlQB);
            this.controlHost1.Controls.Add(this.rowMergeViewTBResult);
            this.controlHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost1.Location = new System.Drawing.Point(0, 1);
            this.controlHost1.Name = "controlHost1";
            this.controlHost1.Size = new System.Drawing.Size(954, 606);
            this.controlHost1.TabIndex = 3;
            this.controlHost1.Text = "controlHost1";
            this.controlHost1.TransparencyKey = System.Drawing.Color.Empty;
            //
            // pnlQB
            //
            this.pnlQB.BackColor = System.Drawing.Color.Transparent;
            this.pnlQB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQB.Location = new System.Drawing.Point(0, 0);
            this.pnlQB.Name = "pnlQB";
            this.pnlQB.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlQB.RightBottom")));
            this.pnlQB.Size = new System.Drawing.Size(954, 606);
            this.pnlQB.TabIndex = 3;
            this.pnlQB.Text = null;
            this.pnlQB.Visible = false;
            // 
            // ucTBResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Name = "ucTBResult";
            this.Size = new System.Drawing.Size(1156, 608);
            this.Load += new System.EventHandler(this.ucTBResult_Load);
            this.pnlLeft.ResumeLayout(false);
            this.controlHost2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rowMergeViewTBResult)).EndInit();
            this.pnlRight.ResumeLayout(false);
            this.controlHost1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region

        private System.ComponentModel.IContainer components;
        protected TalreNex.Controls.EpTreeViewEx epTreeViewExLeft;
        private DSkin.Controls.DSkinPanel pnlLeft;
        /// <summary>
        /// This grid is public and shows the lock and MAC grouping table. It is hidden while the
        /// summary panel is shown.
        /// </summary>
        public RowMergeView rowMergeViewTBResult;
        protected DSkin.Controls.DSkinPanel pnlRight;
        /// <summary>
        /// Hosts both the grid and the summary panel, and also receives the analysis view when that
        /// view is first created.
        /// </summary>
        private DSkin.Controls.ControlHost controlHost1;
        private DSkin.Controls.ControlHost controlHost2;
        /// <summary>
        /// Holds at most one summary control, added on first selection of the QBResult leaf. It is
        /// visible only while that leaf is selected.
        /// </summary>
        protected DSkin.Controls.DSkinPanel pnlQB;

        protected System.Windows.Forms.DataGridViewTextBoxColumn Xh;

        protected System.Windows.Forms.DataGridViewTextBoxColumn TbFileName;
        protected System.Windows.Forms.DataGridViewTextBoxColumn Tbdw;
        protected System.Windows.Forms.DataGridViewTextBoxColumn CountS;
        /// <summary>
        /// Bound to the table's "QdLock" column and also named "QdLock", so cell lookups by name
        /// use that string rather than DogNum.
        /// </summary>
        protected System.Windows.Forms.DataGridViewTextBoxColumn DogNum;
        protected System.Windows.Forms.DataGridViewTextBoxColumn SameDogNumAndName;
        protected System.Windows.Forms.DataGridViewTextBoxColumn Count;
        protected System.Windows.Forms.DataGridViewTextBoxColumn MacAddress;
        protected System.Windows.Forms.DataGridViewTextBoxColumn SameMacAddressAndName;
        /// <summary>
        /// Image column whose cells show the detail image supplied in CellFormatting. Clicking one
        /// opens the detail form for that row's key.
        /// </summary>
        protected System.Windows.Forms.DataGridViewImageColumn Result;

        #endregion
    }
}
