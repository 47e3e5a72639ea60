/*
 * A modal picker that lists products from Service_Product filtered by the two search boxes, shows
 * them in a grid with a checkbox column, and returns the checked ones. The constructor builds the
 * grid columns and then loads the first search. The search button reruns the load. The confirm
 * button copies every checked row into lstHW and sets DialogResult to OK, so callers read lstHW
 * after the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Controls;
using TalreNex.Template;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Service;
using System.Data;
using DSkin.DirectUI;

namespace TorveRex.UI.QDManage
{
    public class frmHWChoose : BaseForm
    {
        /// <summary>
        /// Result list; it is replaced with an empty list by every BindData call and filled only by
        /// the confirm handler.
        /// </summary>
        public List<ProductInfo> lstHW;
        private IContainer components = null;
        private ContentLabel contentLabel1;
        private DSkinPanel dSkinPanel1;
        private BlueButton blueButton1;
        private NormalTextBox normalTextBox2;
        private ContentLabel contentLabel2;
        private NormalTextBox normalTextBox1;
        private DSkinPanel dSkinPanel2;
        private NormalGridList gridHW;
        private DSkinPanel dSkinPanel3;
        private BlueButton blueButton2;

        public frmHWChoose()
        {
            InitializeComponent();
            InitColumns();
            BindData();
        }


        /// <summary>
        /// gridlist列构造方法
        /// </summary>
        private void InitColumns()
        {
            gridHW.Columns.Clear();
            // Column 0 holds the check template; BlueButton2_Click casts this cell's first child
            // control to DuiCheckBox.
            gridHW.Columns.Add(new DSkinGridListColumn() { Name = "", CellTemplate = typeof(GridCheckTemplate), EnabledOrder = false });
            // Named brandguid but bound to brandname and hidden; the confirm handler reads it back
            // as the brand name.
            gridHW.Columns.Add(new DSkinGridListColumn() { Name = "brandguid", DataPropertyName = "brandname", Visble = false });
            gridHW.Columns.Add(new DSkinGridListColumn() { Name = "productguid", DataPropertyName = "productguid", Visble = false });
            gridHW.Columns.Add(new DSkinGridListColumn() { Name = "序号", DockStyle = DockStyle.Left, DataPropertyName = "no", EnabledOrder = false });
            gridHW.Columns.Add(new DSkinGridListColumn() { Name = "产品分类", DockStyle = DockStyle.Left, DataPropertyName = "c_name", EnabledOrder = false });      
            gridHW.Columns.Add(new DSkinGridListColumn() { Name = "产品名称", DockStyle = DockStyle.Left, DataPropertyName = "productname", EnabledOrder = false });
            // Keys are column indexes (0 checkbox, 3 序号, 4 产品分类); GridHW_SizeChanged repeats the
            // same map, so change both together.
            ComFunction.SetGridListColumnsWidth(gridHW, new Dictionary<int, int>() { { 0, 5 }, { 3, 5 }, { 4, 15 } });


        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindData()
        {
            lstHW = new List<ProductInfo>();
            GetHWList();
        }

        void GetHWList()
        {
            // The category box (normalTextBox2) is passed before the product-name box
            // (normalTextBox1).
            List<ProductInfo> lst = new Service_Product().getHWList(this.normalTextBox2.Text, this.normalTextBox1.Text, 200, 1);
            // Column names must match the DataPropertyName values set in InitColumns, or the grid
            // cells stay blank.
            DataTable dt = new DataTable();
            dt.Columns.Add("no");
            dt.Columns.Add("c_name");
            dt.Columns.Add("productname");
            dt.Columns.Add("brandname");
            dt.Columns.Add("productguid");
            // Row numbers are 1-based and reset on each load; three products show as 1, 2, 3.
            int no = 1;
            foreach (ProductInfo p in lst)
            {
                DataRow dr = dt.NewRow();
                dr["no"] = no++;
                dr["c_name"] = p.c_name;
                dr["productname"] = p.productname;
                dr["brandname"] = p.brandname;
                dr["productguid"] = p.productguid;
                dt.Rows.Add(dr);
            }
            gridHW.DataSource = dt;
            gridHW.DataBind();
        }


        private void BlueButton1_Click(object sender, EventArgs e)
        {
            BindData();
        }

        private void BlueButton2_Click(object sender, EventArgs e)
        {
            foreach (DSkinGridListRow r in gridHW.Rows)
            {
                bool ischeck = ((DuiCheckBox)r.Cells[0].CellControl.Controls[0]).Checked;
                if (ischeck)
                {
                    ProductInfo h = new ProductInfo();
                    // Cell indexes follow the order columns are added in InitColumns (1 brand, 2
                    // guid, 4 category, 5 name); reordering those columns breaks this mapping.
                    // Values come back as cell text.
                    h.brandname = r.Cells[1].CellControl.Text;
                    h.productname = r.Cells[5].CellControl.Text;
                    h.c_name = r.Cells[4].CellControl.Text;
                    h.productguid = r.Cells[2].CellControl.Text;
                    lstHW.Add(h);
                }
            }
            // Reached even when nothing is checked, so OK can return an empty lstHW.
            this.DialogResult = DialogResult.OK;
        }

        private void GridHW_SizeChanged(object sender, EventArgs e)
        {
            // Recomputes the widths after the grid is resized.
            ComFunction.SetGridListColumnsWidth(gridHW, new Dictionary<int, int>() { { 0, 5 }, { 3, 5 }, { 4, 15 } });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHWChoose));
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.normalTextBox1 = new TalreNex.Controls.NormalTextBox();
            this.contentLabel2 = new TalreNex.Controls.ContentLabel();
            this.normalTextBox2 = new TalreNex.Controls.NormalTextBox();
            this.blueButton1 = new TalreNex.Controls.BlueButton();
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.gridHW = new TalreNex.Controls.NormalGridList();
            this.dSkinPanel3 = new DSkin.Controls.DSkinPanel();
            this.blueButton2 = new TalreNex.Controls.BlueButton();
            this.mainPanel.SuspendLayout();
            this.dSkinPanel1.SuspendLayout();
            this.dSkinPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridHW)).BeginInit();
            this.dSkinPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new System.Drawing.Size(940, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.dSkinPanel2);
            this.mainPanel.Controls.Add(this.dSkinPanel1);
            this.mainPanel.Controls.Add(this.dSkinPanel3);
            this.mainPanel.Size = new System.Drawing.Size(940, 535);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel1.Location = new System.Drawing.Point(21, 11);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(80, 30);
            this.contentLabel1.TabIndex = 0;
            this.contentLabel1.Text = "产品名称：";
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // normalTextBox1
            // 
            this.normalTextBox1.BackColor = System.Drawing.Color.White;
            this.normalTextBox1.BitmapCache = false;
            this.normalTextBox1.Location = new System.Drawing.Point(101, 11);
            this.normalTextBox1.Margin = new System.Windows.Forms.Padding(0);
            this.normalTextBox1.Name = "normalTextBox1";
            this.normalTextBox1.PasswordChar = '\0';
            this.normalTextBox1.RightBottom = ((System.Drawing.Image)(resources.GetObject("normalTextBox1.RightBottom")));
            this.normalTextBox1.Size = new System.Drawing.Size(335, 30);
            this.normalTextBox1.TabIndex = 1;
            this.normalTextBox1.WateText = "";
            // 
            // contentLabel2
            // 
            this.contentLabel2.AutoEllipsis = true;
            this.contentLabel2.AutoSize = false;
            this.contentLabel2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel2.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.contentLabel2.Location = new System.Drawing.Point(464, 9);
            this.contentLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel2.Name = "contentLabel2";
            this.contentLabel2.Size = new System.Drawing.Size(80, 30);
            this.contentLabel2.TabIndex = 0;
            this.contentLabel2.Text = "产品分类：";
            this.contentLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // normalTextBox2
            // 
            this.normalTextBox2.BackColor = System.Drawing.Color.White;
            this.normalTextBox2.BitmapCache = false;
            this.normalTextBox2.Location = new System.Drawing.Point(537, 9);
            this.normalTextBox2.Margin = new System.Windows.Forms.Padding(0);
            this.normalTextBox2.Name = "normalTextBox2";
            this.normalTextBox2.PasswordChar = '\0';
            this.normalTextBox2.RightBottom = ((System.Drawing.Image)(resources.GetObject("normalTextBox2.RightBottom")));
            this.normalTextBox2.Size = new System.Drawing.Size(303, 30);
            this.normalTextBox2.TabIndex = 1;
            this.normalTextBox2.WateText = "";
            // 
            // blueButton1
            // 
            this.blueButton1.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.blueButton1.ButtonBorderWidth = 1;
            this.blueButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.blueButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.blueButton1.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.blueButton1.DuiBackgroundRender.Radius = 4;
            this.blueButton1.DuiBackgroundRender.RenderBorders = true;
            this.blueButton1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.blueButton1.ForeColor = System.Drawing.Color.White;
            this.blueButton1.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.blueButton1.HoverImage = null;
            this.blueButton1.Location = new System.Drawing.Point(860, 9);
            this.blueButton1.Margin = new System.Windows.Forms.Padding(0);
            this.blueButton1.Name = "blueButton1";
            this.blueButton1.NormalImage = null;
            this.blueButton1.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.blueButton1.PressedImage = null;
            this.blueButton1.Radius = 4;
            this.blueButton1.ShowButtonBorder = true;
            this.blueButton1.Size = new System.Drawing.Size(60, 32);
            this.blueButton1.TabIndex = 0;
            this.blueButton1.Text = "搜索";
            this.blueButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.blueButton1.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.blueButton1.TextPadding = 0;
            this.blueButton1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.blueButton1.Click += new System.EventHandler(this.BlueButton1_Click);
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel1.Controls.Add(this.normalTextBox2);
            this.dSkinPanel1.Controls.Add(this.blueButton1);
            this.dSkinPanel1.Controls.Add(this.contentLabel1);
            this.dSkinPanel1.Controls.Add(this.normalTextBox1);
            this.dSkinPanel1.Controls.Add(this.contentLabel2);
            this.dSkinPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dSkinPanel1.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new System.Drawing.Size(940, 48);
            this.dSkinPanel1.TabIndex = 2;
            this.dSkinPanel1.Text = "dSkinPanel1";
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel2.Controls.Add(this.gridHW);
            this.dSkinPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel2.Location = new System.Drawing.Point(0, 48);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.Padding = new System.Windows.Forms.Padding(20, 0, 20, 20);
            this.dSkinPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new System.Drawing.Size(940, 432);
            this.dSkinPanel2.TabIndex = 3;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // gridHW
            // 
            this.gridHW.BackPageButton.AdaptImage = true;
            this.gridHW.BackPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridHW.BackPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridHW.BackPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridHW.BackPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridHW.BackPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridHW.BackPageButton.Location = new System.Drawing.Point(744, 4);
            this.gridHW.BackPageButton.Name = "btnBack";
            this.gridHW.BackPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridHW.BackPageButton.Radius = 0;
            this.gridHW.BackPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridHW.BackPageButton.Text = "上一页";
            this.gridHW.BackPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridHW.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridHW.Borders.AllColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridHW.Borders.BottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridHW.Borders.LeftColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridHW.Borders.RightColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridHW.Borders.TopColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridHW.ColumnFill = true;
            this.gridHW.ColumnHeight = 42;
            this.gridHW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHW.DoubleItemsBackColor = System.Drawing.Color.Transparent;
            this.gridHW.EnabledOrder = true;
            this.gridHW.EnablePage = false;
            this.gridHW.FirstPageButton.AdaptImage = true;
            this.gridHW.FirstPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridHW.FirstPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridHW.FirstPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridHW.FirstPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridHW.FirstPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridHW.FirstPageButton.Location = new System.Drawing.Point(696, 4);
            this.gridHW.FirstPageButton.Name = "btnFistPage";
            this.gridHW.FirstPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridHW.FirstPageButton.Radius = 0;
            this.gridHW.FirstPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridHW.FirstPageButton.Text = "首页";
            this.gridHW.FirstPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridHW.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridHW.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridHW.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.gridHW.GoPageButton.AdaptImage = true;
            this.gridHW.GoPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridHW.GoPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(30, 0, 0, 0);
            this.gridHW.GoPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridHW.GoPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridHW.GoPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridHW.GoPageButton.Location = new System.Drawing.Point(290, 4);
            this.gridHW.GoPageButton.Name = "btnGoPage";
            this.gridHW.GoPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridHW.GoPageButton.Radius = 0;
            this.gridHW.GoPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridHW.GoPageButton.Text = "跳转";
            this.gridHW.GoPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridHW.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridHW.GridLineColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridHW.HeaderFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridHW.HeaderForeColor = System.Drawing.Color.Gray;
            this.gridHW.HoverItemsBackColor = System.Drawing.Color.Empty;
            this.gridHW.HScrollBar.AutoSize = false;
            this.gridHW.HScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridHW.HScrollBar.Fillet = true;
            this.gridHW.HScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridHW.HScrollBar.Location = new System.Drawing.Point(0, 94);
            this.gridHW.HScrollBar.Maximum = 157;
            this.gridHW.HScrollBar.Name = "";
            this.gridHW.HScrollBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.gridHW.HScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridHW.HScrollBar.ScrollBarLenght = 145;
            this.gridHW.HScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridHW.HScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridHW.HScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridHW.HScrollBar.Size = new System.Drawing.Size(900, 8);
            this.gridHW.HScrollBar.Visible = false;
            this.gridHW.LastPageButton.AdaptImage = true;
            this.gridHW.LastPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridHW.LastPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridHW.LastPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridHW.LastPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridHW.LastPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridHW.LastPageButton.Location = new System.Drawing.Point(852, 4);
            this.gridHW.LastPageButton.Name = "btnLastPage";
            this.gridHW.LastPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridHW.LastPageButton.Radius = 0;
            this.gridHW.LastPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridHW.LastPageButton.Text = "末页";
            this.gridHW.LastPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridHW.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridHW.Location = new System.Drawing.Point(20, 0);
            this.gridHW.Margin = new System.Windows.Forms.Padding(0);
            this.gridHW.Name = "gridHW";
            this.gridHW.NextPageButton.AdaptImage = true;
            this.gridHW.NextPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridHW.NextPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridHW.NextPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridHW.NextPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridHW.NextPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridHW.NextPageButton.Location = new System.Drawing.Point(798, 4);
            this.gridHW.NextPageButton.Name = "btnNext";
            this.gridHW.NextPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridHW.NextPageButton.Radius = 0;
            this.gridHW.NextPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridHW.NextPageButton.Text = "下一页";
            this.gridHW.NextPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridHW.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridHW.PageSize = 15;
            this.gridHW.RowHeight = 40;
            this.gridHW.SelectedItem = null;
            this.gridHW.SelectedItemsBackColor = System.Drawing.Color.Empty;
            this.gridHW.Size = new System.Drawing.Size(900, 412);
            this.gridHW.TabIndex = 0;
            this.gridHW.Text = "normalGridList1";
            this.gridHW.VScrollBar.AutoSize = false;
            this.gridHW.VScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridHW.VScrollBar.BitmapCache = true;
            this.gridHW.VScrollBar.Fillet = true;
            this.gridHW.VScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridHW.VScrollBar.LargeChange = 1000;
            this.gridHW.VScrollBar.Location = new System.Drawing.Point(891, 1);
            this.gridHW.VScrollBar.Margin = new System.Windows.Forms.Padding(1);
            this.gridHW.VScrollBar.Maximum = 10000;
            this.gridHW.VScrollBar.Name = "";
            this.gridHW.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridHW.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridHW.VScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridHW.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridHW.VScrollBar.ShowArrow = false;
            this.gridHW.VScrollBar.Size = new System.Drawing.Size(8, 367);
            this.gridHW.VScrollBar.SmallChange = 500;
            this.gridHW.VScrollBar.Visible = false;
            this.gridHW.SizeChanged += new System.EventHandler(this.GridHW_SizeChanged);
            // 
            // dSkinPanel3
            // 
            this.dSkinPanel3.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel3.Controls.Add(this.blueButton2);
            this.dSkinPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dSkinPanel3.Location = new System.Drawing.Point(0, 480);
            this.dSkinPanel3.Name = "dSkinPanel3";
            this.dSkinPanel3.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel3.RightBottom")));
            this.dSkinPanel3.Size = new System.Drawing.Size(940, 55);
            this.dSkinPanel3.TabIndex = 1;
            this.dSkinPanel3.Text = "dSkinPanel3";
            // 
            // blueButton2
            // 
            this.blueButton2.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.blueButton2.ButtonBorderWidth = 1;
            this.blueButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.blueButton2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.blueButton2.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.blueButton2.DuiBackgroundRender.Radius = 4;
            this.blueButton2.DuiBackgroundRender.RenderBorders = true;
            this.blueButton2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.blueButton2.ForeColor = System.Drawing.Color.White;
            this.blueButton2.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.blueButton2.HoverImage = null;
            this.blueButton2.Location = new System.Drawing.Point(391, 3);
            this.blueButton2.Margin = new System.Windows.Forms.Padding(0);
            this.blueButton2.Name = "blueButton2";
            this.blueButton2.NormalImage = null;
            this.blueButton2.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.blueButton2.PressedImage = null;
            this.blueButton2.Radius = 4;
            this.blueButton2.ShowButtonBorder = true;
            this.blueButton2.Size = new System.Drawing.Size(89, 32);
            this.blueButton2.TabIndex = 0;
            this.blueButton2.Text = "确定";
            this.blueButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.blueButton2.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.blueButton2.TextPadding = 0;
            this.blueButton2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.blueButton2.Click += new System.EventHandler(this.BlueButton2_Click);
            // 
            // frmHWChoose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(940, 583);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "frmHWChoose";
            this.Text = "选择货物";
            this.mainPanel.ResumeLayout(false);
            this.dSkinPanel1.ResumeLayout(false);
            this.dSkinPanel1.PerformLayout();
            this.dSkinPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridHW)).EndInit();
            this.dSkinPanel3.ResumeLayout(false);
            this.dSkinPanel3.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Pairs a product list with an integer count.
        /// </summary>
        public class HWCustomResult
        {
            public List<ProductInfo> productList;
            public int count;
        }
    }




}
