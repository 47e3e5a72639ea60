/*
 * Shows, for each file in mapTBInfo, the records it has in common with each of the other files, as
 * one ucQBErrItem per file stacked in a flow panel. The caller must set mapTBInfo before the
 * control loads. On load the control fills the file count, builds both filter lists, runs an
 * unfiltered comparison and then rebuilds the reason list from the matches that comparison found.
 * The search button reruns the comparison with the selected filters. The handlers share lstReason
 * and the flow panel's children, replacing both.
 */
using TorveRex.Bizlogic.global;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.Pro.Component

{
    public class ucQBResult : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// 清单对比
        /// </summary>

        public ucQBResult()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 数据
        /// </summary>
        public Dictionary<string, TBFileInfo> mapTBInfo = null;
        /// <summary>
        /// Items for the reason dropdown. BindDDL builds it, DoCompare(true) empties and refills
        /// it, and ResetReason turns it into the final list.
        /// </summary>
        private List<string> lstReason = null;

        private IContainer components = null;
        private DSkin.Controls.DSkinPanel pnlQB;
        private DSkin.Controls.DSkinPanel dSkinPanel1;
        private TalreNex.Controls.BlueButton btnSearch;
        private TalreNex.Controls.DropDownList ddlErrorReason;
        private TalreNex.Controls.DropDownList ddlErrorType;
        private TalreNex.Controls.ContentLabel lblFileCount;
        private TalreNex.Controls.ContentLabel contentLabel4;
        private TalreNex.Controls.ContentLabel contentLabel3;
        private TalreNex.Controls.ContentLabel contentLabel2;
        private TalreNex.Controls.ContentLabel contentLabel1;
        private DSkin.Controls.DSkinPanel dSkinPanel2;
        private DSkin.Controls.DSkinFlowLayoutPanel flowCompare;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;

        private void UcQBResult_Load(object sender, EventArgs e)
        {
            // With a null map nothing is bound, and the count label keeps its designer text "0".
            if (mapTBInfo != null)
            {
                lblFileCount.Text = mapTBInfo.Count.ToString();
                BindDDL();
                // BindDDL must run first so both dropdowns already sit on "全部" (index 0), which
                // makes this first comparison unfiltered.
                DoCompare(true);
                ResetReason();
            }
        }

        private void BindDDL()
        {
            lstReason = new List<string>();

            foreach (var info in mapTBInfo)
            {
                info.Value.QBData.ForEach(p =>
                {
                    // Strips full-width commas from each record's ErrorType in place, so the
                    // shared data changes and later reason filters match the stripped text.
                    p.ErrorType = p.ErrorType.Replace("，", "");
                });
                lstReason.AddRange(info.Value.QBData.Select(p => p.ErrorType));
            }
            // Remove drops only the first empty string. If several records have empty reasons,
            // Distinct still leaves one empty item in the list.
            lstReason.Remove("");
            lstReason = lstReason.Distinct().ToList();
            lstReason.Insert(0, "全部");
            ddlErrorReason.InitByList(lstReason);
            ddlErrorReason.SelectedIndex = 0;

            // Fixed choices, matched as exact text against each record's CompareErr.
            var lstCompareError = new List<string>();
            lstCompareError.Insert(0, "全部");
            lstCompareError.Insert(1, "圈内未圈出");
            lstCompareError.Insert(2, "圈外多圈出");
            ddlErrorType.InitByList(lstCompareError);
            ddlErrorType.SelectedIndex = 0;
        }

        private void ResetReason()
        {
            lstReason.Remove("");
            lstReason = lstReason.Distinct().ToList();
            lstReason.Insert(0, "全部");
            ddlErrorReason.Items.Clear();
            ddlErrorReason.InitByList(lstReason);
            ddlErrorReason.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the whole result panel. For each file it filters that file's records,
        /// intersects them with the filtered records of every other file, and shows the matches in
        /// one item. When IsInit is true it also gathers the reasons of all matches into lstReason.
        /// </summary>
        private void DoCompare(bool IsInit = false)
        {
            flowCompare.Controls.Clear();
            if (IsInit)
            {
                lstReason = new List<string>();
            }
            int index = 0;
            foreach (var info in mapTBInfo)
            {
                var FileName = Path.GetFileNameWithoutExtension(info.Value.TBFileName);
                var ltcSet = new List<QDCompareResult>(info.Value.QBData);

                // Empty text or "全部" means no filter. Otherwise only records whose CompareErr
                // equals the selected text are kept.
                if (!string.IsNullOrEmpty(ddlErrorType.Text.ToString()) && ddlErrorType.Text != "全部")
                {
                    ltcSet = ltcSet.FindAll(p => p.CompareErr == ddlErrorType.Text);
                }
                if (!string.IsNullOrEmpty(ddlErrorReason.Text.ToString()) && ddlErrorReason.Text != "全部")
                {
                    ltcSet = ltcSet.FindAll(p => p.ErrorType == ddlErrorReason.Text);
                }
                // A copy of the map without the current key, so each file is compared with every
                // other file but never with itself.
                var temp_Data = new Dictionary<string, TBFileInfo>(mapTBInfo);
                temp_Data.Remove(info.Key);
                var ltcResult = new List<QDCompareResult>();

                foreach (var datainfo in temp_Data)
                {
                    List<QDCompareInfo> ltc = new List<QDCompareInfo>();
                    foreach (var rs in ltcSet)
                    {
                        QDCompareInfo infos = new QDCompareInfo();
                        infos.CompareErr = rs.CompareErr;
                        infos.DanweiGCName = rs.DanweiGCName;
                        infos.DanweiGCNo = rs.DanweiGCNo;
                        infos.ErrorType = rs.ErrorType;
                        infos.QingDanName = rs.QingDanName;
                        infos.QingDanNo = rs.QingDanNo;
                        infos.A = rs.A;
                        ltc.Add(infos);
                    }
                    var FileName2 = Path.GetFileNameWithoutExtension(datainfo.Value.TBFileName);

                    var ltcSet2 = new List<QDCompareResult>(datainfo.Value.QBData);

                    if (!string.IsNullOrEmpty(ddlErrorType.Text.ToString()) && ddlErrorType.Text != "全部")
                    {
                        ltcSet2 = ltcSet2.FindAll(p => p.CompareErr == ddlErrorType.Text);
                    }
                    if (!string.IsNullOrEmpty(ddlErrorReason.Text.ToString()) && ddlErrorReason.Text != "全部")
                    {
                        ltcSet2 = ltcSet2.FindAll(p => p.ErrorType == ddlErrorReason.Text);
                    }
                    List<QDCompareInfo> ltc2 = new List<QDCompareInfo>();
                    foreach (var rs in ltcSet2)
                    {
                        QDCompareInfo infos = new QDCompareInfo();
                        infos.CompareErr = rs.CompareErr;
                        infos.DanweiGCName = rs.DanweiGCName;
                        infos.DanweiGCNo = rs.DanweiGCNo;
                        infos.ErrorType = rs.ErrorType;
                        infos.QingDanName = rs.QingDanName;
                        infos.QingDanNo = rs.QingDanNo;
                        infos.A = rs.A;
                        ltc2.Add(infos);
                    }

                    // Keeps the distinct records of this file that MyQBComparer also finds in the
                    // other file. For example, with files F1, F2 and F3, a record shared by all
                    // three appears twice in F1's list: once tagged with F2's guid and name, and
                    // once with F3's.
                    var ltcResultTemp = new List<QDCompareInfo>(ltc.Intersect(ltc2, new MyQBComparer()));
                    foreach (var dc in ltcResultTemp)
                    {
                        QDCompareResult infos = new QDCompareResult();
                        infos.CompareErr = dc.CompareErr;
                        infos.DanweiGCName = dc.DanweiGCName;
                        infos.DanweiGCNo = dc.DanweiGCNo;
                        infos.QingDanName = dc.QingDanName;
                        infos.QingDanNo = dc.QingDanNo;
                        infos.TemplateGuid = datainfo.Value.CompareFileGuid;
                        infos.FileName = FileName2;
                        infos.ErrorType = dc.ErrorType;
                        ltcResult.Add(infos);
                    }
                }

                // Numbers the rows 1..n across all partner files in this file's list. For example,
                // 2 matches from F2 and 3 from F3 give Xh 1 to 5.
                int i = 1;
                ltcResult.ForEach(p => p.Xh = i++);

                if (IsInit)
                {
                    // Reasons are gathered only on the initial pass, so later searches leave the
                    // reason dropdown unchanged.
                    lstReason.AddRange(ltcResult.Select(p => p.ErrorType));
                }
                // Passes true only for the first file's item.
                var item = new ucQBErrItem(FileName, ltcResult, flowCompare.Width, index == 0);
                flowCompare.Controls.Add(item);
                index++;
            }
        }

        private void FlowCompare_SizeChanged(object sender, EventArgs e)
        {
            foreach (Control c in this.flowCompare.Controls)
            {
                // An exact type match, so controls derived from ucQBErrItem are not resized. Each
                // item is kept 10 pixels narrower than the panel.
                if (c.GetType() == typeof(ucQBErrItem))
                {
                    c.Width = this.flowCompare.Width - 10;
                }
            }
        }

        private void BtnSearch_Click(object sender, EventArgs e)
        {
            DoCompare();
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
        /// Puts a header bar docked at the top, holding the count, the two filters and the search
        /// button, above a scrolling panel. Inside that panel, flowCompare docks at the top and
        /// auto-sizes, so it grows with its items and the outer panel scrolls. This method also
        /// wires the Load, Click and SizeChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucQBResult));
            this.pnlQB = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.flowCompare = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.btnSearch = new TalreNex.Controls.BlueButton();
            this.ddlErrorReason = new TalreNex.Controls.DropDownList();
            this.ddlErrorType = new TalreNex.Controls.DropDownList();
            this.lblFileCount = new TalreNex.Controls.ContentLabel();
            this.contentLabel4 = new TalreNex.Controls.ContentLabel();
            this.contentLabel3 = new TalreNex.Controls.ContentLabel();
            this.contentLabel2 = new TalreNex.Controls.ContentLabel();
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlQB.SuspendLayout();
            this.dSkinPanel2.SuspendLayout();
            this.dSkinPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlErrorReason.InnerListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlErrorType.InnerListBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlQB
            // 
            this.pnlQB.BackColor = System.Drawing.Color.White;
            this.pnlQB.Controls.Add(this.dSkinPanel2);
            this.pnlQB.Controls.Add(this.dSkinPanel1);
            this.pnlQB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQB.Location = new System.Drawing.Point(0, 0);
            this.pnlQB.Name = "pnlQB";
            this.pnlQB.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlQB.RightBottom")));
            this.pnlQB.Size = new System.Drawing.Size(1113, 592);
            this.pnlQB.TabIndex = 0;
            this.pnlQB.Text = "dSkinPanel1";
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.AutoScroll = true;
            this.dSkinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel2.Controls.Add(this.flowCompare);
            this.dSkinPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel2.Location = new System.Drawing.Point(0, 55);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.Padding = new System.Windows.Forms.Padding(15, 0, 15, 15);
            this.dSkinPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new System.Drawing.Size(1113, 537);
            this.dSkinPanel2.TabIndex = 1;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // flowCompare
            // 
            this.flowCompare.AutoSize = true;
            this.flowCompare.BackColor = System.Drawing.Color.Transparent;
            this.flowCompare.BitmapCache = false;
            this.flowCompare.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowCompare.Location = new System.Drawing.Point(15, 0);
            this.flowCompare.Name = "flowCompare";
            this.flowCompare.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowCompare.RightBottom")));
            this.flowCompare.Size = new System.Drawing.Size(1083, 0);
            this.flowCompare.TabIndex = 0;
            this.flowCompare.SizeChanged += new System.EventHandler(this.FlowCompare_SizeChanged);
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel1.Controls.Add(this.btnSearch);
            this.dSkinPanel1.Controls.Add(this.ddlErrorReason);
            this.dSkinPanel1.Controls.Add(this.ddlErrorType);
            this.dSkinPanel1.Controls.Add(this.lblFileCount);
            this.dSkinPanel1.Controls.Add(this.contentLabel4);
            this.dSkinPanel1.Controls.Add(this.contentLabel3);
            this.dSkinPanel1.Controls.Add(this.contentLabel2);
            this.dSkinPanel1.Controls.Add(this.contentLabel1);
            this.dSkinPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dSkinPanel1.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new System.Drawing.Size(1113, 55);
            this.dSkinPanel1.TabIndex = 0;
            this.dSkinPanel1.Text = "dSkinPanel1";
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSearch.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSearch.ButtonBorderWidth = 1;
            this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearch.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnSearch.DuiBackgroundRender.Radius = 4;
            this.btnSearch.DuiBackgroundRender.RenderBorders = true;
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSearch.ForeColor = System.Drawing.Color.White;
            this.btnSearch.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnSearch.HoverImage = null;
            this.btnSearch.Location = new System.Drawing.Point(1037, 11);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.NormalImage = null;
            this.btnSearch.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnSearch.PressedImage = null;
            this.btnSearch.Radius = 4;
            this.btnSearch.ShowButtonBorder = true;
            this.btnSearch.Size = new System.Drawing.Size(60, 32);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "查询";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSearch.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnSearch.TextPadding = 0;
            this.btnSearch.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnSearch.Click += new System.EventHandler(this.BtnSearch_Click);
            // 
            // ddlErrorReason
            // 
            this.ddlErrorReason.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ddlErrorReason.AutoDrawSelecedItem = true;
            this.ddlErrorReason.ButtonBorderWidth = 1;
            this.ddlErrorReason.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ddlErrorReason.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ddlErrorReason.DisplayMember = null;
            this.ddlErrorReason.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.ddlErrorReason.DuiBackgroundRender.Radius = 4;
            this.ddlErrorReason.DuiBackgroundRender.RenderBorders = true;
            this.ddlErrorReason.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlErrorReason.ForeColor = System.Drawing.Color.FromArgb(118, 123, 128);
            this.ddlErrorReason.HoverColor = System.Drawing.Color.White;
            this.ddlErrorReason.HoverImage = null;
            this.ddlErrorReason.Image = ((System.Drawing.Image)(resources.GetObject("ddlErrorReason.Image")));
            this.ddlErrorReason.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ddlErrorReason.ImageOffset = new System.Drawing.Point(-10, 0);
            this.ddlErrorReason.InnerListBox.BackColor = System.Drawing.Color.White;
            this.ddlErrorReason.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.ddlErrorReason.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.ddlErrorReason.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.ddlErrorReason.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.ddlErrorReason.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.ddlErrorReason.InnerListBox.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.ddlErrorReason.InnerListBox.DuiBackgroundRender.Radius = 4;
            this.ddlErrorReason.InnerListBox.DuiBackgroundRender.RenderBorders = true;
            this.ddlErrorReason.InnerListBox.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlErrorReason.InnerListBox.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.ddlErrorReason.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.ddlErrorReason.InnerListBox.Name = "";
            this.ddlErrorReason.InnerListBox.ScrollBarWidth = 12;
            this.ddlErrorReason.InnerListBox.TabIndex = 0;
            this.ddlErrorReason.InnerListBox.Value = 0D;
            this.ddlErrorReason.IsDrawText = false;
            this.ddlErrorReason.ItemHoverBackColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.ddlErrorReason.Location = new System.Drawing.Point(838, 11);
            this.ddlErrorReason.Margin = new System.Windows.Forms.Padding(0);
            this.ddlErrorReason.Name = "ddlErrorReason";
            this.ddlErrorReason.NormalImage = null;
            this.ddlErrorReason.PaddingLeft = 2;
            this.ddlErrorReason.PressColor = System.Drawing.Color.White;
            this.ddlErrorReason.PressedImage = null;
            this.ddlErrorReason.Radius = 0;
            this.ddlErrorReason.SelectedIndex = -1;
            this.ddlErrorReason.ShowArrow = false;
            this.ddlErrorReason.ShowButtonBorder = false;
            this.ddlErrorReason.Size = new System.Drawing.Size(185, 32);
            this.ddlErrorReason.TabIndex = 2;
            this.ddlErrorReason.Text = "请选择";
            this.ddlErrorReason.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ddlErrorReason.TextPadding = 3;
            this.ddlErrorReason.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ddlErrorReason.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.ddlErrorReason.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ddlErrorReason.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.ddlErrorReason.ToolStripDropDown.Name = "";
            this.ddlErrorReason.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.ddlErrorReason.ToolStripDropDown.Resizable = false;
            this.ddlErrorReason.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.ddlErrorReason.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.ddlErrorReason.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.ddlErrorReason.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.ddlErrorReason.ValueMember = null;
            // 
            // ddlErrorType
            // 
            this.ddlErrorType.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ddlErrorType.AutoDrawSelecedItem = true;
            this.ddlErrorType.ButtonBorderWidth = 1;
            this.ddlErrorType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ddlErrorType.DialogResult = System.Windows.Forms.DialogResult.None;
            this.ddlErrorType.DisplayMember = null;
            this.ddlErrorType.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.ddlErrorType.DuiBackgroundRender.Radius = 4;
            this.ddlErrorType.DuiBackgroundRender.RenderBorders = true;
            this.ddlErrorType.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ddlErrorType.ForeColor = System.Drawing.Color.FromArgb(118, 123, 128);
            this.ddlErrorType.HoverColor = System.Drawing.Color.White;
            this.ddlErrorType.HoverImage = null;
            this.ddlErrorType.Image = ((System.Drawing.Image)(resources.GetObject("ddlErrorType.Image")));
            this.ddlErrorType.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ddlErrorType.ImageOffset = new System.Drawing.Point(-10, 0);
            this.ddlErrorType.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.ddlErrorType.InnerListBox.Name = "";
            this.ddlErrorType.InnerListBox.Size = new System.Drawing.Size(0, 25);
            this.ddlErrorType.InnerListBox.TabIndex = 0;
            this.ddlErrorType.InnerListBox.Value = 0D;
            this.ddlErrorType.IsDrawText = false;
            this.ddlErrorType.ItemHoverBackColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.ddlErrorType.Location = new System.Drawing.Point(635, 11);
            this.ddlErrorType.Margin = new System.Windows.Forms.Padding(0);
            this.ddlErrorType.Name = "ddlErrorType";
            this.ddlErrorType.NormalImage = null;
            this.ddlErrorType.PaddingLeft = 2;
            this.ddlErrorType.PressColor = System.Drawing.Color.White;
            this.ddlErrorType.PressedImage = null;
            this.ddlErrorType.Radius = 0;
            this.ddlErrorType.SelectedIndex = -1;
            this.ddlErrorType.ShowArrow = false;
            this.ddlErrorType.ShowButtonBorder = false;
            this.ddlErrorType.Size = new System.Drawing.Size(125, 32);
            this.ddlErrorType.TabIndex = 2;
            this.ddlErrorType.Text = "请选择";
            this.ddlErrorType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ddlErrorType.TextPadding = 3;
            this.ddlErrorType.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ddlErrorType.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.ddlErrorType.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.ddlErrorType.ToolStripDropDown.MinimumSize = new System.Drawing.Size(0, 0);
            this.ddlErrorType.ToolStripDropDown.Name = "";
            this.ddlErrorType.ToolStripDropDown.Resizable = false;
            this.ddlErrorType.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(125, 125, 125);
            this.ddlErrorType.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.ddlErrorType.ToolStripDropDown.Size = new System.Drawing.Size(2, 25);
            this.ddlErrorType.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.ddlErrorType.ValueMember = null;
            // 
            // lblFileCount
            // 
            this.lblFileCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFileCount.AutoEllipsis = true;
            this.lblFileCount.AutoSize = false;
            this.lblFileCount.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblFileCount.ForeColor = System.Drawing.Color.FromArgb(13, 94, 250);
            this.lblFileCount.Location = new System.Drawing.Point(89, 18);
            this.lblFileCount.Margin = new System.Windows.Forms.Padding(0);
            this.lblFileCount.Name = "lblFileCount";
            this.lblFileCount.Size = new System.Drawing.Size(31, 21);
            this.lblFileCount.TabIndex = 1;
            this.lblFileCount.Text = "0";
            this.lblFileCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFileCount.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel4
            // 
            this.contentLabel4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.contentLabel4.AutoEllipsis = true;
            this.contentLabel4.AutoSize = false;
            this.contentLabel4.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel4.ForeColor = System.Drawing.Color.FromArgb(118, 123, 128);
            this.contentLabel4.Location = new System.Drawing.Point(775, 18);
            this.contentLabel4.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel4.Name = "contentLabel4";
            this.contentLabel4.Size = new System.Drawing.Size(63, 21);
            this.contentLabel4.TabIndex = 0;
            this.contentLabel4.Text = "错误原因";
            this.contentLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel4.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel3
            // 
            this.contentLabel3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.contentLabel3.AutoEllipsis = true;
            this.contentLabel3.AutoSize = false;
            this.contentLabel3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel3.ForeColor = System.Drawing.Color.FromArgb(118, 123, 128);
            this.contentLabel3.Location = new System.Drawing.Point(120, 18);
            this.contentLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel3.Name = "contentLabel3";
            this.contentLabel3.Size = new System.Drawing.Size(20, 21);
            this.contentLabel3.TabIndex = 0;
            this.contentLabel3.Text = "个";
            this.contentLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel2
            // 
            this.contentLabel2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.contentLabel2.AutoEllipsis = true;
            this.contentLabel2.AutoSize = false;
            this.contentLabel2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel2.ForeColor = System.Drawing.Color.FromArgb(118, 123, 128);
            this.contentLabel2.Location = new System.Drawing.Point(570, 18);
            this.contentLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel2.Name = "contentLabel2";
            this.contentLabel2.Size = new System.Drawing.Size(63, 21);
            this.contentLabel2.TabIndex = 0;
            this.contentLabel2.Text = "错误类型";
            this.contentLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // contentLabel1
            // 
            this.contentLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.contentLabel1.Location = new System.Drawing.Point(15, 18);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(74, 21);
            this.contentLabel1.TabIndex = 0;
            this.contentLabel1.Text = "对比文件";
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // ucQBResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlQB);
            this.Name = "ucQBResult";
            this.Size = new System.Drawing.Size(1113, 592);
            this.Load += new System.EventHandler(this.UcQBResult_Load);
            this.pnlQB.ResumeLayout(false);
            this.dSkinPanel2.ResumeLayout(false);
            this.dSkinPanel2.PerformLayout();
            this.dSkinPanel1.ResumeLayout(false);
            this.dSkinPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlErrorReason.InnerListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlErrorType.InnerListBox)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
