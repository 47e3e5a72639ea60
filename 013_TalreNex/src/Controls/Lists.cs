using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;

namespace TalreNex.Controls
{
    /// <summary>
    /// List of DirectUI rows used by the forms (written from its callers).
    /// </summary>
    public class NormalListBox : DSkinListBox
    {
    }

    /// <summary>
    /// Grid of the forms (written from its callers): a DSkinGridList whose
    /// DataBind shows the current DataSource again, and whose ColumnFill stretches the last
    /// column to the grid's width.
    /// </summary>
    public class NormalGridList : DSkinGridList
    {
        private bool columnFill;

        public bool ColumnWidthCanChange { get; set; }

        public bool ColumnFill
        {
            get { return columnFill; }
            set
            {
                columnFill = value;
                if (value && Columns.Count > 0) Columns[Columns.Count - 1].DockStyle = DockStyle.Fill;
            }
        }

        private DSkinLinearGradientBrush columnHeaderBrush;

        /// <summary>Brush of the column header; the header is painted in its first colour.</summary>
        public DSkinLinearGradientBrush ColumnHeaderBrush
        {
            get { return columnHeaderBrush; }
            set
            {
                columnHeaderBrush = value;
                if (value != null && value.Colors.Count > 0) HeaderBackColor = value.Colors[0].Color;
            }
        }

        /// <summary>Brush of a column header under the mouse.</summary>
        public DSkinLinearGradientBrush ColumnHeaderHoverBrush { get; set; }

        /// <summary>Brush of a pressed column header.</summary>
        public DSkinLinearGradientBrush ColumnHeaderPressBrush { get; set; }

        /// <summary>Rebuilds the rows from DataSource (after the list behind it changed).</summary>
        public void DataBind()
        {
            DataSource = DataSource;
        }
    }

    /// <summary>
    /// NormalGridList shown a page at a time (written from its callers).
    /// </summary>
    public class NormalGridListWithPage : NormalGridList
    {
        public NormalGridListWithPage()
        {
            EnablePage = true;
        }
    }

    /// <summary>
    /// Skinned DataGridView of the forms (written from its callers): the skin
    /// colours are applied to the grid's cell styles; LineNumber shows row numbers in the row
    /// headers.
    /// </summary>
    public class NormalDataGridView : DataGridView
    {
        public Color MouseCellBackColor { get; set; }
        public Color AlternatingCellBackColor { get { return AlternatingRowsDefaultCellStyle.BackColor; } set { AlternatingRowsDefaultCellStyle.BackColor = value; } }
        public Font ColumnFont { get { return ColumnHeadersDefaultCellStyle.Font; } set { ColumnHeadersDefaultCellStyle.Font = value; } }
        public Color ColumnForeColor { get { return ColumnHeadersDefaultCellStyle.ForeColor; } set { ColumnHeadersDefaultCellStyle.ForeColor = value; } }
        public Color ColumnSelectBackColor { get; set; }
        public Color ColumnSelectForeColor { get; set; }
        public Font HeadFont { get; set; }
        public Color HeadForeColor { get; set; }
        public Color HeadSelectBackColor { get; set; }
        public Color HeadSelectForeColor { get; set; }
        public bool LineNumber { get; set; }
        public Color LineNumberForeColor { get; set; }
        public Color SkinGridColor { get { return GridColor; } set { GridColor = value; } }
        public Image TitleBack { get; set; }
        public Color TitleBackColorBegin { get; set; }
        public Color TitleBackColorEnd { get; set; }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            if (!LineNumber || !RowHeadersVisible) return;
            Rectangle r = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, RowHeadersWidth, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), Font, r, LineNumberForeColor.IsEmpty ? ForeColor : LineNumberForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseEnter(e);
            if (!MouseCellBackColor.IsEmpty && e.RowIndex >= 0) Rows[e.RowIndex].DefaultCellStyle.BackColor = MouseCellBackColor;
        }

        protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseLeave(e);
            if (!MouseCellBackColor.IsEmpty && e.RowIndex >= 0 && e.RowIndex < Rows.Count) Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Empty;
        }
    }

    /// <summary>
    /// Date picker of the forms (written from its callers; same members as
    /// SelectDateNew).
    /// </summary>
    public class SelectDate : SelectDateNew
    {
    }

    /// <summary>
    /// "No network" notice with a refresh button and a close picture (written
    /// from its callers); SetLoctaion centres it in its parent.
    /// </summary>
    public class NoNetControl : DSkinUserControl
    {
        public DSkinPictureBox picClose = new DSkinPictureBox();
        public DSkinButton btnRefresh = new DSkinButton();
        private readonly DSkinLabel lblTip = new DSkinLabel();

        public NoNetControl()
        {
            Size = new Size(360, 160);
            BackColor = Color.White;
            lblTip.Text = "网络连接失败，请检查网络后刷新";
            lblTip.AutoSize = false;
            lblTip.TextAlign = ContentAlignment.MiddleCenter;
            lblTip.SetBounds(0, 30, 360, 60);
            btnRefresh.Text = "刷新";
            btnRefresh.ForeColor = Color.White;
            btnRefresh.SetBounds(140, 100, 80, 30);
            picClose.Image = Properties.Resources.close;
            picClose.SetBounds(330, 8, 20, 20);
            picClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Controls.Add(lblTip);
            Controls.Add(btnRefresh);
            Controls.Add(picClose);
        }

        public void SetLoctaion()
        {
            if (Parent != null) Location = new Point((Parent.ClientSize.Width - Width) / 2, (Parent.ClientSize.Height - Height) / 2);
        }
    }
}
