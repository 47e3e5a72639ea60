/*
 * Grid list cell template that pairs a 24-pixel status icon docked left with a label filling the
 * rest, both starting in the warning state with the "未验证" text. When the template loads, it
 * restyles them only for the column named "签署结果", choosing the icon, text and color from the
 * cell's string value.
 */
using DSkin;
using DSkin.Controls;
using System;
using System.Drawing;
using DSkin.DirectUI;
using System.Windows.Forms;
using TalreNex.Properties;

namespace TalreNex.Template
{
    public class GridListSignResultTemplate : DSkinGirdListCellTemplate
    {
        private System.ComponentModel.IContainer components;
        private DSkin.DirectUI.DuiPictureBox picResult;
        public DSkin.DirectUI.DuiLabel lblResult;

        public GridListSignResultTemplate()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblResult = new DuiLabel();
            this.picResult = new DSkin.DirectUI.DuiPictureBox();
            this.SuspendLayout();
            // 
            // lblResoult
            // 
            this.lblResult.DesignModeCanMove = false;
            this.lblResult.DesignModeCanResize = false;
            this.lblResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResult.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblResult.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(163)))), ((int)(((byte)(58)))));
            this.lblResult.Location = new System.Drawing.Point(24, 0);
            this.lblResult.Name = "lblResoult";
            this.lblResult.ShowBorder = false;
            this.lblResult.Size = new System.Drawing.Size(186, 40);
            this.lblResult.Text = "未验证";
            this.lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picResoult
            // 
            this.picResult.AutoSize = false;
            this.picResult.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picResult.DesignModeCanMove = false;
            this.picResult.DesignModeCanResize = false;
            this.picResult.Dock = System.Windows.Forms.DockStyle.Left;
            this.picResult.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.picResult.Image = global::TalreNex.Properties.Resources.signcheck_warning;
            this.picResult.Images = new System.Drawing.Image[] { ((System.Drawing.Image)(global::TalreNex.Properties.Resources.signcheck_warning))};
            this.picResult.Location = new System.Drawing.Point(0, 0);
            this.picResult.Name = "picResult";
            this.picResult.Size = new System.Drawing.Size(24, 40);
            this.picResult.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // GridListSignResultTemplate
            // 
            this.BackColor = System.Drawing.Color.Empty;
            this.Controls.Add(this.picResult);
            this.Controls.Add(this.lblResult);
            this.Font = null;
            this.ForeColor = System.Drawing.Color.Empty;
            this.Size = new System.Drawing.Size(210, 40);
            this.Load += new System.EventHandler(this.GridListSignResultTemplate_Load);
            this.ResumeLayout();

        }

        private void GridListSignResultTemplate_Load(object sender, EventArgs e)
        {
            // The cell's position in its row is used as the column index, which relies on cells
            // and columns being in the same order.
            var cellIndex = this.Cell.DSkinGridListRow.Cells.IndexOf(this.Cell);

            if (this.DSkinGridList.Columns[cellIndex].Name.Equals("签署结果"))
            {
                string result = this.Cell.Value as string;

                // Values that match no case, including null, keep the warning defaults; "验证失败"
                // also sets those same defaults again.
                switch (result)
                {
                    case "验证通过":
                        this.picResult.Image = Resources.signcheck_correct;
                        this.lblResult.Text = "验证通过";
                        this.lblResult.ForeColor = Color.FromArgb(0,168,112);
                      break;
                    case "验证失败":
                        this.picResult.Image = Resources.signcheck_warning;
                        this.lblResult.ForeColor = Color.FromArgb(242, 163, 58);
                        this.lblResult.Text = "未验证";
                      break;
                    case "签章未找到":
                        this.picResult.Image = Resources.signcheck_wrong;
                        this.lblResult.ForeColor = Color.FromArgb(227, 77, 89);
                        this.lblResult.Text = "未发现数字签章";
                      break;
                    case "文件加密":
                        this.picResult.Image = Resources.signcheck_wrong;
                        this.lblResult.ForeColor = Color.FromArgb(227, 77, 89);
                        this.lblResult.Text = "暂不支持加密的文件验证";
                      break;
                }
            }
        }
    }
}
