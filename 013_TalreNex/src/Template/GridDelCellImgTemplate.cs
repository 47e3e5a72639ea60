/*
 * Grid list cell template that shows a 16x16 close image with a hand cursor; a left click anywhere
 * on the cell sends a "Delete" task carrying the cell's value.
 */
using DSkin;
using DSkin.Controls;
using System;
using System.Drawing;
using DSkin.DirectUI;
using System.Windows.Forms;
using System.ComponentModel;
using TalreNex.Properties;

namespace TalreNex.Template
{
    public class GridDelCellImgTemplate : DSkinGirdListCellTemplate
    {
        private DuiPictureBox duiPictureBox1;

        public GridDelCellImgTemplate()
        {
            InitializeComponent();
        }

        public GridDelCellImgTemplate(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            duiPictureBox1 = new DuiPictureBox();
            duiPictureBox1.AutoSize = false;
            duiPictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            duiPictureBox1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            duiPictureBox1.Image = Resources.close;
            duiPictureBox1.Images = new System.Drawing.Image[] { Resources.close };
            duiPictureBox1.Location = new System.Drawing.Point(19, 12);
            duiPictureBox1.Name = "duiPictureBox1";
            duiPictureBox1.Size = new System.Drawing.Size(16, 16);
            duiPictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            duiPictureBox1.ToolTip = "删除";
            Controls.Add(duiPictureBox1);

            this.Size = new Size(50, 40);
            this.MouseClick += new EventHandler<DuiMouseEventArgs>(GridDelCellImgTemplate_MouseClick);
        }

        private void GridDelCellImgTemplate_MouseClick(object send, DuiMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // The handler is attached to this template's own MouseClick, so send is this instance;
            // a Value that is not a string gives a null payload.
            var contenct = (send as GridDelCellImgTemplate).Value as string;

            base.SendTask("Delete", contenct);
        }
    }
}
