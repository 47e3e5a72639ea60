/*
 * Grid-list cell template that builds its row of text buttons when it loads, choosing the captions
 * from the cell value. A value of "@" gives delete then print, "三级文件" gives print then delete, and
 * anything else, including a non-string or null value, gives delete alone. The buttons split the
 * template width, each click sends its caption with the host row, and hover recolours every button
 * except delete.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    public class TextBtnMultiTemplate : DSkinGirdListCellTemplate
    {
        private IContainer components;

        public TextBtnMultiTemplate()
        {
            InitializeComponent();
        }

        private void btnOperate_MouseClick(object sender, DuiMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The caption itself is the task name, so changing a menu string changes what the
                // task receiver gets.
                SendTask(((DuiButton)sender).Text, this.Cell.DSkinGridListRow);
            }
        }

        private void GridListTextBtnTemplate_Load(object sender, EventArgs e)
        {
            string[] menus;
            // The pattern match fails for null and for non-string values, which then take the
            // delete-only branch.
            if (Cell.Value is string str)
            {
                if (str == "@")
                {
                    menus = new string[] { "删除", "打印" };
                }
                else if (str == "三级文件")
                {
                    menus = new string[] { "打印", "删除" };
                }
                else
                {
                    menus = new string[] { "删除" };
                }
            }
            else
            {
                menus = new string[] { "删除" };
            }

            // i is incremented before use, so button names and positions are 1-based.
            int i = 0;
            // 计算每个按钮的宽度
            int buttonWidth = (this.Width / menus.Length) - 5;
            int buttonHeight = this.Height;
            foreach (var item in menus)
            {
                i++;
                DuiButton button = new DuiButton ();
                button.BaseColor = System.Drawing.Color.Transparent;
                button.ButtonBorderColor = System.Drawing.Color.Empty;
                button.Cursor = System.Windows.Forms.Cursors.Hand;
                button.DesignModeCanMove = false;
                button.DesignModeCanResize = false;
                button.Dock = System.Windows.Forms.DockStyle.Left;
                button.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
                button.HoverColor = System.Drawing.Color.Empty;
                button.Name = "btnOperate"+i.ToString();
                button.Text = item;
                button.PressColor = System.Drawing.Color.Empty;
                button.Radius = 0;
                button.ShowBorder = false;
                button.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                // With the default width of 120 and two menus, integer division gives 120 / 2 - 5
                // = 55, so the buttons start at x = 0 and x = 55.
                button.Location = new System.Drawing.Point(buttonWidth * (i-1), 0);
                button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                button.MouseEnter += button_MouseEnter;
                button.MouseLeave += button_MouseLeave;
                button.MouseClick += new System.EventHandler<DuiMouseEventArgs>(this.btnOperate_MouseClick);
                this.Controls.Add(button);
            }



        }

        private void button_MouseEnter(object sender, MouseEventArgs e)
        {
            // The delete button never changes colour on hover; the other buttons switch between
            // two blues.
            if (!((DuiButton)sender).Text.Contains("删除"))
            {
                ((DuiButton)sender).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
            }
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            // This blue must match the colour given at creation, or hovered buttons will not
            // return to their original look.
            if (!((DuiButton)sender).Text.Contains("删除"))
            {
                ((DuiButton)sender).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            }
        }

        /// <summary>
        /// Only the Load subscription and the default 120x40 size are set here, so the buttons take
        /// whatever size the template has when Load fires.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TextBtnMultiTemplate
            // 
            this.BackColor = System.Drawing.Color.Empty;
            this.ForeColor = System.Drawing.Color.Empty;
            this.Size = new System.Drawing.Size(120, 40);
            this.Load += new System.EventHandler(this.GridListTextBtnTemplate_Load);
            this.ResumeLayout();

        }
    }
}
