/*
 * Shows a grid cell's value as one clickable text button centered in the cell. When the template
 * loads, it reads the cell value, which may carry a color after a ★ separator. It then builds the
 * button and hooks up the click and resize handlers. A left click passes the button text and the
 * owning row to SendTask, and any change in button size re-centers it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 含有椭圆按钮的Grid模板类
    /// </summary>
    public class GridOperateTemplate : DSkin.Controls.DSkinGirdListCellTemplate
    {
        private System.ComponentModel.IContainer components;

        public GridOperateTemplate()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Only a left click hands the button text and this cell's row to SendTask; other buttons
        /// do nothing.
        /// </summary>
        private void btnOperate_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DSkin.DirectUI.DuiButton button = (DSkin.DirectUI.DuiButton)sender;
                SendTask(button.Text, Cell.DSkinGridListRow);
            }
        }

        private void GridListTextBtnTemplate_Load(object sender, System.EventArgs e)
        {
            // A null value becomes empty text, so the button still gets created.
            string tempTextAndStyle = Cell.Value == null ? "" : Cell.Value.ToString();
            Color tempForeColor = Color.FromArgb(46, 108, 249);
            string tempText = tempTextAndStyle;
            // Given "Edit★#FF0000", the text is "Edit" and the color comes from "#FF0000". Without
            // a ★ the default blue is kept, and any parts after the second ★ are ignored.
            if (tempTextAndStyle.Contains("★"))
            {
                tempText = tempTextAndStyle.Split('★')[0];
                tempForeColor = ColorTranslator.FromHtml(tempTextAndStyle.Split('★')[1]);
            }
            int index = 0;
            int height = Height;
            DSkin.DirectUI.DuiButton button = new DSkin.DirectUI.DuiButton()
            {
                BaseColor = Color.Transparent,
                ButtonBorderColor = Color.Empty,
                Cursor = Cursors.Hand,
                DesignModeCanMove = false,
                DesignModeCanResize = false,
                Dock = DockStyle.Left,
                Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel),
                ForeColor = tempForeColor,
                HoverColor = Color.Empty,
                Name = "btnOperate_" + index.ToString(),
                Text = tempText,
                PressColor = Color.Empty,
                Radius = 0,
                ShowBorder = false,
                AutoSize = true,
            };
            // With a cell width of 120 and a button width of 40, x = (120 - 40) / 2 = 40.
            button.Location = new Point((Width - button.Width) / 2, (Height - button.Height) / 2);
            button.Anchor = AnchorStyles.None;
            button.TextAlign = ContentAlignment.MiddleCenter;
            button.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(btnOperate_MouseClick);
            // AutoSize can change the button's size after its text is set, so the button is
            // centered again here.
            button.SizeChanged += new System.EventHandler(Button_SizeChanged);
            Controls.Add(button);
        }

        private void Button_SizeChanged(object sender, System.EventArgs e)
        {
            DSkin.DirectUI.DuiButton button = (DSkin.DirectUI.DuiButton)sender;
            button.Location = new Point((Width - button.Width) / 2, (Height - button.Height) / 2);
        }

        private void InitializeComponent()
        {
            BackColor = Color.Empty;
            ForeColor = Color.Empty;

            Size = new Size(120, 40);
            Load += new System.EventHandler(GridListTextBtnTemplate_Load);
        }
    }
}
