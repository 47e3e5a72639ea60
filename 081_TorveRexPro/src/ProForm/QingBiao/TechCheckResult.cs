/*
 * Shows the technical check results stored for one check point in a grid. When the form loads,
 * BindResult reads the matching T_TechCheckResult rows, newest first. GetFileNameDV then copies
 * them into a table with an extra BookMark column, filled by looking up each row's file name in
 * config.xml under TempPathAll. Both public fields must be set before the form loads, and the XML
 * file is read again on every bind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Alvorio.QB;
using TorveRex.Bizlogic;

namespace TorveRex.Pro.ProForm.QingBiao
{
    public partial class TechCheckResult : BaseForm
    {
        /// <summary>
        /// Filters the query to a single check point; null is treated as an empty string.
        /// </summary>
        public string CheckPointCode;
        /// <summary>
        /// Folder holding config.xml; XmlDocument.Load throws if the file is not there.
        /// </summary>
        public string TempPathAll;

        private IContainer components;
        private TalreNex.Controls.NormalGridList gridTechList;

        public TechCheckResult()
        {
            InitializeComponent();
        }

        private void BindResult()
        {
            // Clearing first keeps a repeated bind from stacking a second set of columns.
            gridTechList.Columns.Clear();

            Alvorio.Data.DB db = new Alvorio.Data.DB(Alvorio.QB.QingBiaoModel.GlobalQingBiao.gPro.DBPath, "");
            string sql = "SELECT  * FROM T_TechCheckResult";
            // Doubling single quotes keeps the code inside the SQL literal, so O'K becomes 'O''K'.
            sql += " WHERE F_CheckPointCode='" + (CheckPointCode ?? "").Replace("'", "''") + "'";
            sql += " order by F_Time desc";

            DataView dvOrg = db.ExecuteDataView(sql, null);

            db.CloseConn();

            // The grid binds to the copied table, not the query view, because only the copy has
            // BookMark.
            DataTable dv = GetFileNameDV(dvOrg);

            gridTechList.Columns.Add(
                new DSkin.Controls.DSkinGridListColumn() { Name = "Br1c", DataPropertyName = "Remark", EnabledOrder = false });

            gridTechList.Columns.Add(
                new DSkin.Controls.DSkinGridListColumn() { Name = "GG1", DataPropertyName = "F_BigRuleName", EnabledOrder = false });

            gridTechList.Columns.Add(
                new DSkin.Controls.DSkinGridListColumn() { Name = "ZLFile", DataPropertyName = "BookMark", EnabledOrder = false });

            gridTechList.Columns.Add(
                new DSkin.Controls.DSkinGridListColumn() { Name = "XQ1G", DataPropertyName = "F_SubRuleName", EnabledOrder = false });

            gridTechList.Columns.Add(
                new DSkin.Controls.DSkinGridListColumn() { Name = "XQ2G", DataPropertyName = "F_ObjectName", EnabledOrder = false });

            gridTechList.Columns.Add(
                new DSkin.Controls.DSkinGridListColumn() { Name = "XQ3G", DataPropertyName = "F_Influ", EnabledOrder = false });

            gridTechList.Columns.Add(
                new DSkin.Controls.DSkinGridListColumn() { Name = "PDFDZY", DataPropertyName = "F_Result", EnabledOrder = false });

            // Empty DataPropertyName means this column shows no bound value.
            gridTechList.Columns.Add(
                new DSkin.Controls.DSkinGridListColumn() { Name = "WordPage", DataPropertyName = "", EnabledOrder = false });

            ComFunction.SetGridListColumnsWidth(gridTechList, new Dictionary<int, int> { { 0, 10 } });

            gridTechList.DataSource = dv;

            ComFunction.SetGridListToolTip(gridTechList);
        }

        private DataTable GetFileNameDV(DataView dvOrg)
        {
            string tempFilePath = TempPathAll + "\\config.xml";

            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            document.Load(tempFilePath);

            DataTable dt = dvOrg.ToTable();
            dt.Columns.Add(new DataColumn("BookMark"));

            // The fallback source name comes from the first Common Item whose Check attribute
            // matches, else the first Common Item, else the literal default.
            var themeNode = document.SelectSingleNode("/QingBiao/Common/Item[@Check='是']");
            string NullSourceName = "其他文件";
            if (themeNode != null)
            {
                NullSourceName = themeNode.Attributes["SourceName"].Value.ToString();
            }
            else {
                var themeNode1 = document.SelectSingleNode("/QingBiao/Common/Item");
                if (themeNode1 != null) {
                    NullSourceName = themeNode1.Attributes["SourceName"].Value.ToString();
                }
            }

            // Row i of dt matches dvOrg[i] because ToTable copies the view in its current order.
            for (int i = 0; i < dvOrg.Count; i++)
            {
                var checkNode = document.SelectSingleNode("/QingBiao/Item[@FileName=" + XPathLiteral(dvOrg[i]["F_FileName"].ToString()) + "]");
                // An exact FileName match is tried first; for names ending in .doc, .docx or .pdf
                // (case-sensitive), the lookup is retried without the extension, so plan.pdf is
                // looked up as plan.
                if (checkNode == null && (dvOrg[i]["F_FileName"].ToString().EndsWith(".doc") || dvOrg[i]["F_FileName"].ToString().EndsWith(".docx") || dvOrg[i]["F_FileName"].ToString().EndsWith(".pdf")))
                {
                    string fileName = Path.GetFileNameWithoutExtension(dvOrg[i]["F_FileName"].ToString());
                    checkNode = document.SelectSingleNode("/QingBiao/Item[@FileName=" + XPathLiteral(fileName) + "]");
                }
                if (checkNode != null)
                {
                    dt.Rows[i]["BookMark"] = checkNode.Attributes["SourceName"].Value.ToString();
                }
                else {
                    dt.Rows[i]["BookMark"] = NullSourceName;
                }
            }

            return dt;
        }
        /// <summary>
        /// XPath 1.0 has no escape character, so this picks whichever quote the value lacks. When
        /// both are present, it splits on single quotes: a'b"c becomes concat('a', "'", 'b"c').
        /// </summary>
        private static string XPathLiteral(string value)
        {
            if (!value.Contains("'")) return "'" + value + "'";
            if (!value.Contains("\"")) return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "', \"'\", '") + "')";
        }

        /// <summary>
        /// Binding waits for Load so the public fields can be assigned after construction.
        /// </summary>
        private void TechCheckResult_Load(object sender, EventArgs e)
        {
            BindResult();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TechCheckResult));
            this.gridTechList = new TalreNex.Controls.NormalGridList();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTechList)).BeginInit();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new System.Drawing.Size(937, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.gridTechList);
            this.mainPanel.Padding = new System.Windows.Forms.Padding(5);
            this.mainPanel.Size = new System.Drawing.Size(937, 622);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // gridTechList
            // 
            this.gridTechList.BackPageButton.AdaptImage = true;
            this.gridTechList.BackPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridTechList.BackPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridTechList.BackPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridTechList.BackPageButton.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridTechList.BackPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridTechList.BackPageButton.Location = new System.Drawing.Point(771, 4);
            this.gridTechList.BackPageButton.Name = "BackPageButton";
            this.gridTechList.BackPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridTechList.BackPageButton.Radius = 0;
            this.gridTechList.BackPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridTechList.BackPageButton.Text = "Back";
            this.gridTechList.BackPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridTechList.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridTechList.Borders.AllColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridTechList.Borders.BottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridTechList.Borders.LeftColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridTechList.Borders.RightColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridTechList.Borders.TopColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridTechList.ColumnHeight = 42;
            this.gridTechList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTechList.DoubleItemsBackColor = System.Drawing.Color.Transparent;
            this.gridTechList.EnabledOrder = true;
            this.gridTechList.EnablePage = false;
            this.gridTechList.FirstPageButton.AdaptImage = true;
            this.gridTechList.FirstPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridTechList.FirstPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridTechList.FirstPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridTechList.FirstPageButton.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridTechList.FirstPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridTechList.FirstPageButton.Location = new System.Drawing.Point(723, 4);
            this.gridTechList.FirstPageButton.Name = "FirstPageButton";
            this.gridTechList.FirstPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridTechList.FirstPageButton.Radius = 0;
            this.gridTechList.FirstPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridTechList.FirstPageButton.Text = "First";
            this.gridTechList.FirstPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridTechList.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridTechList.Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridTechList.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.gridTechList.GoPageButton.AdaptImage = true;
            this.gridTechList.GoPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridTechList.GoPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(30, 0, 0, 0);
            this.gridTechList.GoPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridTechList.GoPageButton.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridTechList.GoPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridTechList.GoPageButton.Location = new System.Drawing.Point(290, 4);
            this.gridTechList.GoPageButton.Name = "GoPageButton";
            this.gridTechList.GoPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridTechList.GoPageButton.Radius = 0;
            this.gridTechList.GoPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridTechList.GoPageButton.Text = "Go";
            this.gridTechList.GoPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridTechList.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridTechList.GridLineColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridTechList.HeaderFont = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gridTechList.HeaderForeColor = System.Drawing.Color.Gray;
            this.gridTechList.HoverItemsBackColor = System.Drawing.Color.Empty;
            this.gridTechList.HScrollBar.AutoSize = false;
            this.gridTechList.HScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridTechList.HScrollBar.Fillet = true;
            this.gridTechList.HScrollBar.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridTechList.HScrollBar.Location = new System.Drawing.Point(0, 56);
            this.gridTechList.HScrollBar.Name = "";
            this.gridTechList.HScrollBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.gridTechList.HScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridTechList.HScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridTechList.HScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridTechList.HScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridTechList.HScrollBar.Size = new System.Drawing.Size(927, 8);
            this.gridTechList.HScrollBar.Visible = false;
            this.gridTechList.LastPageButton.AdaptImage = true;
            this.gridTechList.LastPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridTechList.LastPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridTechList.LastPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridTechList.LastPageButton.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridTechList.LastPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridTechList.LastPageButton.Location = new System.Drawing.Point(879, 4);
            this.gridTechList.LastPageButton.Name = "LastPageButton";
            this.gridTechList.LastPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridTechList.LastPageButton.Radius = 0;
            this.gridTechList.LastPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridTechList.LastPageButton.Text = "Last";
            this.gridTechList.LastPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridTechList.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridTechList.Location = new System.Drawing.Point(5, 5);
            this.gridTechList.Margin = new System.Windows.Forms.Padding(0);
            this.gridTechList.Name = "gridTechList";
            this.gridTechList.NextPageButton.AdaptImage = true;
            this.gridTechList.NextPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridTechList.NextPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridTechList.NextPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridTechList.NextPageButton.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridTechList.NextPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridTechList.NextPageButton.Location = new System.Drawing.Point(825, 4);
            this.gridTechList.NextPageButton.Name = "NextPageButton";
            this.gridTechList.NextPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridTechList.NextPageButton.Radius = 0;
            this.gridTechList.NextPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridTechList.NextPageButton.Text = "Next";
            this.gridTechList.NextPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridTechList.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridTechList.PageSize = 10;
            this.gridTechList.RowHeight = 42;
            this.gridTechList.SelectedItem = null;
            this.gridTechList.SelectedItemsBackColor = System.Drawing.Color.Empty;
            this.gridTechList.Size = new System.Drawing.Size(927, 612);
            this.gridTechList.TabIndex = 108;
            this.gridTechList.VScrollBar.AutoSize = false;
            this.gridTechList.VScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridTechList.VScrollBar.BitmapCache = true;
            this.gridTechList.VScrollBar.Fillet = true;
            this.gridTechList.VScrollBar.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridTechList.VScrollBar.LargeChange = 1000;
            this.gridTechList.VScrollBar.Location = new System.Drawing.Point(918, 1);
            this.gridTechList.VScrollBar.Margin = new System.Windows.Forms.Padding(1);
            this.gridTechList.VScrollBar.Maximum = 10000;
            this.gridTechList.VScrollBar.Name = "";
            this.gridTechList.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridTechList.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridTechList.VScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridTechList.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridTechList.VScrollBar.ShowArrow = false;
            this.gridTechList.VScrollBar.Size = new System.Drawing.Size(8, 476);
            this.gridTechList.VScrollBar.SmallChange = 500;
            this.gridTechList.VScrollBar.Visible = false;
            // 
            // TechCheckResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(937, 670);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "TechCheckResult";
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "Tech Check Result";
            this.Load += new System.EventHandler(this.TechCheckResult_Load);
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTechList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
