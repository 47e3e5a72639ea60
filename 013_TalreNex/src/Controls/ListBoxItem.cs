/*
 * A 40-pixel list row docked to the top that shows one ellipsized name label. Its background turns
 * light blue while hovered or selected and white otherwise. MouseEventBubble is off on the row.
 */
namespace TalreNex.Controls
{
    using DSkin.DirectUI;
    using TalreNex.Common;
    using KSvgTydSsEcH4xBY51;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    public class ListBoxItem : DuiBaseControl
    {
        private DSkin.DirectUI.DuiLabel lblName;

        private void InitializeComponent()
        {
            this.lblName = new DuiLabel();
            base.SuspendLayout();
            this.lblName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblName.AutoEllipsis = true;
            this.lblName.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblName.ForeColor = Color.FromArgb(0x6b, 0x6b, 0x6b);
            this.lblName.Location = new Point(12, 12);
            this.lblName.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0x241e);
            this.lblName.Size = new System.Drawing.Size(140, 0x12);
            this.lblName.Text = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0x2438);
            this.BackColor = Color.White;
            base.Controls.Add(this.lblName);
            base.DesignModeCanMove = false;
            base.DesignModeCanResize = false;
            base.Dock = DockStyle.Top;
            base.MouseEventBubble = false;
            base.Size = new System.Drawing.Size(0xa4, 40);
            base.IsSelectedChanged += new EventHandler(this.OnIsSelectedChanged);
            base.MouseEnter += new EventHandler<MouseEventArgs>(this.OnItemMouseEnter);
            base.MouseLeave += new EventHandler(this.OnItemMouseLeave);
            base.ResumeLayout();
        }

        public ListBoxItem()
        {
            zloptPT3E1ZQIvUcYA.f0MY0Vse9wKYPkDriQ.UM4qyAgzOuyI3();
            this.InitializeComponent();
        }

        /// <summary>
        /// name is put into both the label and the control's own Text; the tooltip is trimmed by
        /// Function.CutToolTip; tag defaults to an empty string.
        /// </summary>
        public ListBoxItem(string name, string tag = "")
        {
            zloptPT3E1ZQIvUcYA.f0MY0Vse9wKYPkDriQ.UM4qyAgzOuyI3();
            this.InitializeComponent();
            this.lblName.Text = base.Text = name;
            this.lblName.ToolTip = Function.CutToolTip(name);
            base.Tag = tag;
        }

        private void OnItemMouseEnter(object sender, MouseEventArgs e)
        {
            // Selected rows are skipped so that hovering cannot remove the selection highlight.
            if (!base.IsSelected)
            {
                this.BackColor = Color.FromArgb(0xf3, 0xf7, 0xff);
            }
        }

        private void OnItemMouseLeave(object sender, EventArgs e)
        {
            if (!base.IsSelected)
            {
                this.BackColor = Color.White;
            }
        }

        private void OnIsSelectedChanged(object sender, EventArgs e)
        {
            // Deselecting while the pointer is still over the row turns it white until the next
            // MouseEnter.
            this.BackColor = base.IsSelected ? Color.FromArgb(0xf3, 0xf7, 0xff) : Color.White;
        }
    }
}
