/*
 * Shows a product's specificJson data as a two-column key/value grid, loaded from Service_Product
 * by ProductGuid when the form loads. The first entry's value decides the layout. If it parses as
 * a string dictionary, each entry is expanded into one row per nested pair. Otherwise each entry
 * becomes a single row of key and value text. The shared grid's column widths are set at load and
 * again on every resize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Service;
using TalreNex.Controls;

namespace TorveRex.UI.QDManage
{
    public class frmHWDetail : BaseForm
    {
        /// <summary>
        /// Must be set before the form is shown, because the Load handler reads it to fetch the
        /// detail.
        /// </summary>
        public string ProductGuid;

        private IContainer components = null;

        private NormalGridList gridDetail;

        public frmHWDetail()
        {
            InitializeComponent();
        }

        private void FrmHWDetail_Load(object sender, EventArgs e)
        {
            Dictionary<string, object> dictionary = new Service_Product().getProductDetail(ProductGuid).specificJson;
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("COLUMN_KEY");
            dataTable.Columns.Add("KEY");
            dataTable.Columns.Add("VALUE");
            // Layout mode: 1 means nested rows and 0 means flat rows; the try/catch below always
            // replaces the -1.
            int num = -1;
            try
            {
                // Only a probe, and the result is discarded. If the dictionary is empty,
                // FirstOrDefault yields a default pair with a null Value, so ToString throws and
                // the flat branch is taken.
                JSONHelper.DeserializeObject<Dictionary<string, string>>(dictionary.FirstOrDefault<KeyValuePair<string, object>>().Value.ToString());
                num = 1;
                gridDetail.Columns.Clear();
                gridDetail.Columns.Add(new DSkinGridListColumn
                {
                    Name = "COLUMN_KEY",
                    DockStyle = DockStyle.Fill,
                    DataPropertyName = "KEY",
                    EnabledOrder = false
                });
                gridDetail.Columns.Add(new DSkinGridListColumn
                {
                    Name = "COLUMN_VALUE",
                    DockStyle = DockStyle.Fill,
                    DataPropertyName = "VALUE",
                    EnabledOrder = false
                });
                // Widths are applied after the columns are rebuilt, and GridDetail_SizeChanged
                // reapplies the same setting on resize.
                ComFunction.SetGridListColumnsWidth(gridDetail, new Dictionary<int, int>
                {
                    { 0, 30 }
                });
            }
            catch
            {
                // Flat mode docks both columns Left instead of Fill; the rest of the column setup
                // matches the nested branch.
                num = 0;
                gridDetail.Columns.Clear();
                gridDetail.Columns.Add(new DSkinGridListColumn
                {
                    Name = "COLUMN_KEY",
                    DockStyle = DockStyle.Left,
                    DataPropertyName = "KEY",
                    EnabledOrder = false
                });
                gridDetail.Columns.Add(new DSkinGridListColumn
                {
                    Name = "COLUMN_VALUE",
                    DockStyle = DockStyle.Left,
                    DataPropertyName = "VALUE",
                    EnabledOrder = false
                });
                ComFunction.SetGridListColumnsWidth(gridDetail, new Dictionary<int, int>
                {
                    { 0, 30 }
                });
            }
            // The grid binds only KEY and VALUE; COLUMN_KEY keeps the outer entry key for every
            // row.
            foreach (KeyValuePair<string, object> item in dictionary)
            {
                if (num == 1)
                {
                    string key = item.Key;
                    // An entry that is not a string dictionary, even though the first entry passed
                    // the probe, becomes a single row holding its raw value text.
                    Dictionary<string, string> dictionary2 = null;
                    try
                    {
                        dictionary2 = JSONHelper.DeserializeObject<Dictionary<string, string>>(item.Value.ToString());
                    }
                    catch
                    {
                    }
                    if (dictionary2 == null)
                    {
                        dictionary2 = new Dictionary<string, string> { { key, Convert.ToString(item.Value) } };
                    }
                    // An empty nested object still gets one row with an empty value so its outer
                    // key stays visible. For example, {"a":"{\"x\":\"1\"}","b":"{}"} yields rows
                    // (a, x, 1) and (b, b, "").
                    if (dictionary2.Count == 0)
                    {
                        DataRow dataRow = dataTable.NewRow();
                        dataRow["COLUMN_KEY"] = key;
                        dataRow["KEY"] = key;
                        dataRow["VALUE"] = "";
                        dataTable.Rows.Add(dataRow);
                    }
                    foreach (KeyValuePair<string, string> item2 in dictionary2)
                    {
                        DataRow dataRow2 = dataTable.NewRow();
                        dataRow2["COLUMN_KEY"] = key;
                        dataRow2["KEY"] = item2.Key;
                        dataRow2["VALUE"] = item2.Value;
                        dataTable.Rows.Add(dataRow2);
                    }
                    continue;
                }
                // Flat mode: the outer key fills both key columns and the value's text is shown
                // as-is.
                DataRow dataRow3 = dataTable.NewRow();
                dataRow3["COLUMN_KEY"] = item.Key;
                dataRow3["KEY"] = item.Key;
                dataRow3["VALUE"] = item.Value.ToString();
                dataTable.Rows.Add(dataRow3);
            }
            // The table is bound only after all rows are built, so the grid is filled in one pass.
            gridDetail.DataSource = dataTable;
            gridDetail.DataBind();
        }

        /// <summary>
        /// Keeps the column widths consistent with the grid's new size, since the grid is anchored
        /// on all four sides and resizes with the form.
        /// </summary>
        private void GridDetail_SizeChanged(object sender, EventArgs e)
        {
            ComFunction.SetGridListColumnsWidth(gridDetail, new Dictionary<int, int>
            {
                { 0, 30 }
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with paging disabled and hidden scrollbars, nests it in mainPanel, and
        /// wires the SizeChanged and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmHWDetail));
            gridDetail = new TalreNex.Controls.NormalGridList();
            ((System.Windows.Forms.Control)(object)mainPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(object)gridDetail).BeginInit();
            ((System.Windows.Forms.Control)this).SuspendLayout();
            ((System.Windows.Forms.Control)(object)panTop).Size = new System.Drawing.Size(484, 48);
            ((System.Windows.Forms.Control)(object)mainPanel).Controls.Add(gridDetail);
            ((System.Windows.Forms.Control)(object)mainPanel).Size = new System.Drawing.Size(484, 588);
            ((System.Windows.Forms.Control)(object)maxBox).BackgroundImage = (System.Drawing.Image)resources.GetObject("maxBox.BackgroundImage");
            ((System.Windows.Forms.Control)gridDetail).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).BackPageButton.AdaptImage = true;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).BackPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).BackPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).BackPageButton).Cursor = System.Windows.Forms.Cursors.Hand;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).BackPageButton).Font = new Font((resources.GetString("resource.String") ?? ""), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).BackPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).BackPageButton).Location = new System.Drawing.Point(386, 4);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).BackPageButton).Name = "BackPageButton";
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).BackPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).BackPageButton.Radius = 0;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).BackPageButton).Size = new System.Drawing.Size(50, 24);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).BackPageButton).Text = "上一页";
            ((DSkin.DirectUI.DuiLabel)((DSkin.Controls.DSkinGridList)(object)gridDetail).BackPageButton).TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ((DSkin.DirectUI.DuiLabel)((DSkin.Controls.DSkinGridList)(object)gridDetail).BackPageButton).TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            ((DSkin.Controls.DSkinBaseControl)gridDetail).Borders.AllColor = System.Drawing.Color.FromArgb(230, 230, 230);
            ((DSkin.Controls.DSkinBaseControl)gridDetail).Borders.BottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            ((DSkin.Controls.DSkinBaseControl)gridDetail).Borders.LeftColor = System.Drawing.Color.FromArgb(230, 230, 230);
            ((DSkin.Controls.DSkinBaseControl)gridDetail).Borders.RightColor = System.Drawing.Color.FromArgb(230, 230, 230);
            ((DSkin.Controls.DSkinBaseControl)gridDetail).Borders.TopColor = System.Drawing.Color.FromArgb(230, 230, 230);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).ColumnHeight = 42;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).DoubleItemsBackColor = System.Drawing.Color.Transparent;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).EnabledOrder = true;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).EnablePage = false;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).FirstPageButton.AdaptImage = true;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).FirstPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).FirstPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).FirstPageButton).Cursor = System.Windows.Forms.Cursors.Hand;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).FirstPageButton).Font = new Font((resources.GetString("resource.String") ?? ""), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).FirstPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).FirstPageButton).Location = new System.Drawing.Point(338, 4);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).FirstPageButton).Name = "FirstPageButton";
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).FirstPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).FirstPageButton.Radius = 0;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).FirstPageButton).Size = new System.Drawing.Size(44, 24);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).FirstPageButton).Text = "首 页";
            ((DSkin.DirectUI.DuiLabel)((DSkin.Controls.DSkinGridList)(object)gridDetail).FirstPageButton).TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ((DSkin.DirectUI.DuiLabel)((DSkin.Controls.DSkinGridList)(object)gridDetail).FirstPageButton).TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            ((System.Windows.Forms.Control)(object)gridDetail).Font = new Font((resources.GetString("resource.String") ?? ""), 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            ((System.Windows.Forms.Control)(object)gridDetail).ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).GoPageButton.AdaptImage = true;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).GoPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).GoPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(30, 0, 0, 0);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).GoPageButton).Cursor = System.Windows.Forms.Cursors.Hand;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).GoPageButton).Font = new Font((resources.GetString("resource.String") ?? ""), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).GoPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).GoPageButton).Location = new System.Drawing.Point(290, 4);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).GoPageButton).Name = "GoPageButton";
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).GoPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).GoPageButton.Radius = 0;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).GoPageButton).Size = new System.Drawing.Size(44, 24);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).GoPageButton).Text = "前 往";
            ((DSkin.DirectUI.DuiLabel)((DSkin.Controls.DSkinGridList)(object)gridDetail).GoPageButton).TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ((DSkin.DirectUI.DuiLabel)((DSkin.Controls.DSkinGridList)(object)gridDetail).GoPageButton).TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).GridLineColor = System.Drawing.Color.FromArgb(230, 230, 230);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).HeaderFont = new Font((resources.GetString("resource.String") ?? ""), 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).HeaderForeColor = System.Drawing.Color.Gray;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).HoverItemsBackColor = System.Drawing.Color.Empty;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).HScrollBar).AutoSize = false;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).HScrollBar).BackColor = System.Drawing.Color.Transparent;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).HScrollBar.Fillet = true;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).HScrollBar).Font = new Font((resources.GetString("resource.String2") ?? ""), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).HScrollBar).Location = new System.Drawing.Point(0, 56);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).HScrollBar).Name = "";
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).HScrollBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).HScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).HScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).HScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).HScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).HScrollBar).Size = new System.Drawing.Size(474, 8);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).HScrollBar).Visible = false;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).LastPageButton.AdaptImage = true;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).LastPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).LastPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).LastPageButton).Cursor = System.Windows.Forms.Cursors.Hand;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).LastPageButton).Font = new Font((resources.GetString("resource.String") ?? ""), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).LastPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).LastPageButton).Location = new System.Drawing.Point(494, 4);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).LastPageButton).Name = "LastPageButton";
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).LastPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).LastPageButton.Radius = 0;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).LastPageButton).Size = new System.Drawing.Size(44, 24);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).LastPageButton).Text = "尾 页";
            ((DSkin.DirectUI.DuiLabel)((DSkin.Controls.DSkinGridList)(object)gridDetail).LastPageButton).TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ((DSkin.DirectUI.DuiLabel)((DSkin.Controls.DSkinGridList)(object)gridDetail).LastPageButton).TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            ((System.Windows.Forms.Control)gridDetail).Location = new System.Drawing.Point(5, 5);
            ((System.Windows.Forms.Control)gridDetail).Margin = new System.Windows.Forms.Padding(0);
            ((System.Windows.Forms.Control)gridDetail).Name = "gridDetail";
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).NextPageButton.AdaptImage = true;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).NextPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).NextPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).NextPageButton).Cursor = System.Windows.Forms.Cursors.Hand;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).NextPageButton).Font = new Font((resources.GetString("resource.String") ?? ""), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).NextPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).NextPageButton).Location = new System.Drawing.Point(440, 4);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).NextPageButton).Name = "NextPageButton";
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).NextPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).NextPageButton.Radius = 0;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).NextPageButton).Size = new System.Drawing.Size(50, 24);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).NextPageButton).Text = "下一页";
            ((DSkin.DirectUI.DuiLabel)((DSkin.Controls.DSkinGridList)(object)gridDetail).NextPageButton).TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ((DSkin.DirectUI.DuiLabel)((DSkin.Controls.DSkinGridList)(object)gridDetail).NextPageButton).TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).RowHeight = 40;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).SelectedItem = null;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).SelectedItemsBackColor = System.Drawing.Color.Empty;
            ((System.Windows.Forms.Control)gridDetail).Size = new System.Drawing.Size(474, 578);
            ((System.Windows.Forms.Control)gridDetail).TabIndex = 0;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar).AutoSize = false;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar).BackColor = System.Drawing.Color.Transparent;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar).BitmapCache = true;
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar.Fillet = true;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar).Font = new Font((resources.GetString("resource.String2") ?? ""), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar.LargeChange = 1000;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar).Location = new System.Drawing.Point(465, 1);
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar).Margin = new System.Windows.Forms.Padding(1);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar.Maximum = 10000;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar).Name = "";
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar.ShowArrow = false;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar).Size = new System.Drawing.Size(8, 533);
            ((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar.SmallChange = 500;
            ((DSkin.DirectUI.DuiBaseControl)((DSkin.Controls.DSkinGridList)(object)gridDetail).VScrollBar).Visible = false;
            ((System.Windows.Forms.Control)gridDetail).SizeChanged += GridDetail_SizeChanged;
            ((System.Windows.Forms.ContainerControl)this).AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            ((System.Windows.Forms.ContainerControl)this).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ((System.Windows.Forms.Form)this).ClientSize = new System.Drawing.Size(484, 636);
            base.CloseBox.Size = new System.Drawing.Size(45, 45);
            ((System.Windows.Forms.Control)this).Name = "FrmHWDetail";
            ((System.Windows.Forms.Control)this).Text = "货物包详情";
            ((System.Windows.Forms.Form)this).Load += FrmHWDetail_Load;
            ((System.Windows.Forms.Control)(object)mainPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(object)gridDetail).EndInit();
            ((System.Windows.Forms.Control)this).ResumeLayout(false);
        }
    }
}
