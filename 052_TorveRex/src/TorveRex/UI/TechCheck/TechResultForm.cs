/*
 * A result viewer form: the constructor stores a check type, name and requirement text, and
 * ShowLoad uses them to set the title and requirement label, add eight grid columns, then call
 * GetResultFromDB. That method builds a query over CheckResult filtered by the check type, runs it
 * against the database at dbPath and binds the returned DataView to the grid. dbPath must
 * therefore be set before ShowLoad runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DSkin.Controls;
using Alvorio.Data;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Helper;

namespace TorveRex.UI.TechCheck
{
    /// <summary>
    /// 结果查看
    /// </summary>
    /// 
    [ComVisible(true)]
    public class TechResultForm : BaseForm
    {
        /// <summary>
        /// Backing store for dbPath; it stays null until the property is assigned.
        /// </summary>
        private string lm;

        #region 传入参数
        private string checkType;//检测类型
        private string checkName;//检测名称
        private string checkRequirement;//检测要求
        #endregion

        private System.ComponentModel.IContainer components = null;
        private NormalGridList dgvResult;
        private DSkinLabel lblRequirement;

        #region 属性
        /// <summary>
        /// 检测结果库路径
        /// </summary>
        public string dbPath
        {
            get
            {
                return lm;
            }
            set
            {
                this.lm = value;
            }
        }
        #endregion


        #region 构造函数
        public TechResultForm()
        {

            InitializeComponent();
        }
        #endregion
        //构造函数
        public TechResultForm(string type, string name,string remark)
        {
            InitializeComponent();
            this.checkType = type;
            this.checkName = name;
            this.checkRequirement = remark;
            // For type "-3" the remark passed in is discarded and replaced by this fixed
            // requirement text.
            if (type.Equals("-3"))
            {
                checkRequirement = "分包标段检测分析正常检测,联合体投标、主体检测评标专家分析没法获取人员代码库及认证证书";
            }
   
        }

        public override void ShowLoad()
        {
            #region 加载界面
            // An empty name keeps the designer title "结果查看".
            if (!string.IsNullOrEmpty(checkName))
            {
                this.Text = this.checkName;
            }

            if (!string.IsNullOrEmpty(checkRequirement))
            {
                // The label stays empty when no requirement is given.
                lblRequirement.Text = "检测要求："+checkRequirement;
            }
            #endregion

            #region 表格
            // Each DataPropertyName names a column of the DataView that GetResultFromDB binds;
            // 判定现状 shows the raw CheckState value rather than CheckStateName.
            dgvResult.Columns.Add(new DSkinGridListColumn() { Name = "序号", DataPropertyName = "RowId", EnabledOrder = false });
            dgvResult.Columns.Add(new DSkinGridListColumn() { Name = "标段名称", DataPropertyName = "PackageFileName", EnabledOrder = false });
            dgvResult.Columns.Add(new DSkinGridListColumn() { Name = "检测问题", DataPropertyName = "CheckTitle", EnabledOrder = false }); 
            dgvResult.Columns.Add(new DSkinGridListColumn() { Name = "专家姓名", DataPropertyName = "CheckSource", EnabledOrder = false });
            dgvResult.Columns.Add(new DSkinGridListColumn() { Name = "检测疑问点", DataPropertyName = "CheckContent", EnabledOrder = false });
            dgvResult.Columns.Add(new DSkinGridListColumn() { Name = "判定过程", DataPropertyName = "Remark", EnabledOrder = false });
            dgvResult.Columns.Add(new DSkinGridListColumn() { Name = "判定现状", DataPropertyName = "CheckState", EnabledOrder = false });
            dgvResult.Columns.Add(new DSkinGridListColumn() { Name = "问题提出人", DataPropertyName = "SendByName", EnabledOrder = false });

            // Sends column index 0, the 序号 column, with value 10 to SetGridListColumnsWidth.
            Dictionary<int, int> columnDic = new Dictionary<int, int>();
            columnDic.Add(0, 10);
            ComFunction.SetGridListColumnsWidth(dgvResult, columnDic);
            #endregion
            GetResultFromDB();
        }

        public void GetResultFromDB()
        {
            // The inner select is later closed as derived table mbr so the outer ORDER BY can use
            // its columns; "1=1" lets each filter be appended with a leading "and".
            string sql = "SELECT * FROM (SELECT A.RowId,A.PackageFileName,A.CheckTitle,A.CheckSource,A.CheckContent,A.CheckState,A.Remark,A.InSortNumber,(SELECT CodeText FROM Basic_CannedIdeaCode WHERE CodeName='CheckState' AND CodeValue=A.CheckState) CheckStateName FROM CheckResult A Where 1=1";
            

            if (!string.IsNullOrEmpty(checkType))
            {
                // Example: "A;B;" splits into "A", "B", ""; the empty segment is skipped, giving
                // "'A','B',", and trimming the last comma yields in ( 'A','B' ). Quotes inside
                // values are doubled.
                if (checkType.Contains(";"))
                {
                    string temp = "";
                    string[] arry = checkType.Split(';');
                    foreach (string s in arry)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            temp = temp + "'" + s.Replace("'", "''") + "',";
                        }
                    }
                    sql = sql + " and A.CheckType in ( " + temp.TrimEnd(',') + " )";

                }
                else
                {
                    sql += " and A.CheckType='" + checkType.Replace("'", "''") + "'";
                }
            }

            sql += ")mbr ";

            if(sql.ToLower().Contains("checkcode desc"))
            {
                sql += " ,mbr.CheckTitle,mbr.InSortNumber ";
            }
            else
            {
                // Rows are ordered by check title, then by InSortNumber within a title.
                sql += " order by mbr.CheckTitle,mbr.InSortNumber ";
            }
          
            // The connection opens here and is closed only after the DataView has been read and
            // bound.
            DB db = dbPath.CreateDbWithPassword();
            DataView dv = db.ExecuteDataView(sql, null);
            dgvResult.DataSource = dv;
            db.CloseConn();
            // Tooltips are applied after the DataSource is assigned.
            ComFunction.SetGridListToolTip(dgvResult);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: lblRequirement is docked to the top of mainPanel, and the grid fills the
        /// remaining space. Paging is turned off, so all returned rows are listed together.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TechResultForm));
            this.dgvResult = new NormalGridList();
            this.lblRequirement = new DSkinLabel();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new Size(1150, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.dgvResult);
            this.mainPanel.Controls.Add(this.lblRequirement);
            this.mainPanel.Size = new Size(1150, 652);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // dgvResult
            // 
            this.dgvResult.BackPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.dgvResult.BackPageButton.Location = new Point(994, 4);
            this.dgvResult.BackPageButton.Name = "btnBackPage";
            this.dgvResult.BackPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.dgvResult.BackPageButton.Size = new Size(50, 24);
            this.dgvResult.ColumnFill = true;
            this.dgvResult.ColumnHeight = 42;
            this.dgvResult.Dock = DockStyle.Fill;
            this.dgvResult.DoubleItemsBackColor = Color.Transparent;
            this.dgvResult.EnabledOrder = true;
            this.dgvResult.EnablePage = false;
            this.dgvResult.FirstPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.dgvResult.FirstPageButton.Location = new Point(946, 4);
            this.dgvResult.FirstPageButton.Name = "btnFistPage";
            this.dgvResult.FirstPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.dgvResult.FirstPageButton.Size = new Size(44, 24);
            this.dgvResult.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dgvResult.ForeColor = Color.FromArgb(102, 102, 102);
            this.dgvResult.GoPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.dgvResult.GoPageButton.Location = new Point(290, 4);
            this.dgvResult.GoPageButton.Name = "btnGoPage";
            this.dgvResult.GoPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.dgvResult.GoPageButton.Size = new Size(44, 24);
            this.dgvResult.GridLineColor = Color.FromArgb(230, 230, 230);
            this.dgvResult.HeaderFont = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dgvResult.HeaderForeColor = Color.Gray;
            this.dgvResult.HoverItemsBackColor = Color.Empty;
            this.dgvResult.HScrollBar.ArrowHeight = 1;
            this.dgvResult.HScrollBar.AutoSize = false;
            this.dgvResult.HScrollBar.Location = new Point(0, 56);
            this.dgvResult.HScrollBar.Maximum = 1;
            this.dgvResult.HScrollBar.Name = "";
            this.dgvResult.HScrollBar.ScrollBarLenght = 1;
            this.dgvResult.HScrollBar.ScrollBarPartitionWidth = new Padding(0, 0, 0, 0);
            this.dgvResult.HScrollBar.Size = new Size(1150, 8);
            this.dgvResult.HScrollBar.Visible = false;
            this.dgvResult.LastPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.dgvResult.LastPageButton.Location = new Point(1102, 4);
            this.dgvResult.LastPageButton.Name = "btnLastPage";
            this.dgvResult.LastPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.dgvResult.LastPageButton.Size = new Size(44, 24);
            this.dgvResult.Location = new Point(0, 20);
            this.dgvResult.Margin = new Padding(0);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.NextPageButton.HoverColor = Color.FromArgb(219, 219, 219);
            this.dgvResult.NextPageButton.Location = new Point(1048, 4);
            this.dgvResult.NextPageButton.Name = "btnNextPage";
            this.dgvResult.NextPageButton.PressColor = Color.FromArgb(179, 179, 179);
            this.dgvResult.NextPageButton.Size = new Size(50, 24);
            this.dgvResult.RowHeight = 40;
            this.dgvResult.SelectedItem = null;
            this.dgvResult.SelectedItemsBackColor = Color.Empty;
            this.dgvResult.Size = new Size(1150, 632);
            this.dgvResult.TabIndex = 0;
            this.dgvResult.VScrollBar.AutoSize = false;
            this.dgvResult.VScrollBar.Location = new Point(1142, 0);
            this.dgvResult.VScrollBar.Name = "";
            this.dgvResult.VScrollBar.ScrollBarPartitionWidth = new Padding(0, 0, 0, 0);
            this.dgvResult.VScrollBar.Size = new Size(8, 570);
            this.dgvResult.VScrollBar.Visible = false;
            // 
            // lblRequirement
            // 
            this.lblRequirement.Dock = DockStyle.Top;
            this.lblRequirement.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblRequirement.ForeColor = Color.FromArgb(153, 153, 153);
            this.lblRequirement.Location = new Point(0, 0);
            this.lblRequirement.Name = "lblRequirement";
            this.lblRequirement.Size = new Size(1150, 20);
            this.lblRequirement.TabIndex = 89;
            this.lblRequirement.TextAlign = ContentAlignment.MiddleLeft;
            this.lblRequirement.TextInnerPadding = new Padding(10, 10, 0, 10);
            // 
            // TechResultForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1150, 700);
            this.CloseBox.Size = new Size(45, 45);
            this.Name = "TechResultForm";
            this.Text = "结果查看";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
