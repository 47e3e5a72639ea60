using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;
using DSkin.Controls;

namespace TalreNex.Template
{
    /// <summary>
    /// 列表中单元格 文字按钮：shows its column's Tag as a link-coloured text (081's file lists show
    /// "删除" this way; the grid's ItemClick acts on the cell).
    /// </summary>
    public class GridListTextTemplate : DSkinGirdListCellTemplate
    {
        private DuiLabel lblText;

        public GridListTextTemplate()
        {
            this.lblText = new DuiLabel();
            this.lblText.Dock = DockStyle.Fill;
            this.lblText.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblText.ForeColor = Color.FromArgb(46, 108, 249);
            this.lblText.TextAlign = ContentAlignment.MiddleCenter;
            this.lblText.Cursor = Cursors.Hand;
            this.lblText.Load += new System.EventHandler(this.lblText_Load);
            this.Controls.Add(this.lblText);
            this.Size = new Size(60, 40);
        }

        private void lblText_Load(object sender, System.EventArgs e)
        {
            this.lblText.Text = System.Convert.ToString(this.Cell.Column.Tag);
        }
    }
}
