using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace TalreNex.Controls
{
    /// <summary>
    /// On/off switch element of the grid templates (written from its callers):
    /// a click toggles Checked and raises CheckedChange.
    /// </summary>
    public class DuiSwitchButton : DuiBaseControl
    {
        private bool isChecked;

        public bool Checked
        {
            get { return isChecked; }
            set { if (isChecked == value) return; isChecked = value; CheckedChange?.Invoke(this, EventArgs.Empty); Invalidate(); }
        }

        public event EventHandler CheckedChange;

        public Color CheckedBlackBorderColor { get; set; }
        public int CheckedBlackBorderWidth { get; set; }
        public Color CheckedBlackColor { get; set; }
        public Color CheckedBlockBorderColor { get; set; }
        public int CheckedBlockBorderWidth { get; set; }
        public Color CheckedBlockColor { get; set; }
        public bool EnableAnimation { get; set; }
        public Color NotCheckedBlackBorderColor { get; set; }
        public int NotCheckedBlackBorderWidth { get; set; }
        public Color NotCheckedBlackColor { get; set; }
        public Color NotCheckedBlockBorderColor { get; set; }
        public int NotCheckedBlockBorderWidth { get; set; }
        public Color NotCheckedBlockColor { get; set; }
        public int RoundSize { get; set; }

        protected override void OnMouseClick(DuiMouseEventArgs e)
        {
            if (Enabled && e.Button == MouseButtons.Left) Checked = !Checked;
            base.OnMouseClick(e);
        }

        protected override void OnPaintContent(Graphics g)
        {
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            using (SolidBrush b = new SolidBrush(isChecked ? CheckedBlackColor : NotCheckedBlackColor)) g.FillRectangle(b, r);
            int d = Height - 2;
            Rectangle block = new Rectangle(isChecked ? Width - d - 1 : 1, 1, d, d);
            using (SolidBrush b = new SolidBrush(isChecked ? CheckedBlockColor : NotCheckedBlockColor)) g.FillEllipse(b, block);
        }
    }

}
