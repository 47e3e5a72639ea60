/*
 * Shows a borderless, topmost tip popup that closes itself on the first tick of its 3-second
 * timer; the caller sets location before showing it, and Load moves the window there.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Forms;

namespace TalreNex
{
    /// <summary>
    /// 弹出层窗体
    /// </summary>
    public partial class FrmTopPop : DSkinForm
    {
        Point _location;
        public FrmTopPop()
        {
            InitializeComponent();
        }

        public Point location { get { return _location; } set { _location = value; } }

        public FrmTopPop(string tip):this()
        {
            // Width grows 16 px per character, capped at 30 characters: a 10-character tip gives
            // 230, and a 40-character tip gives 550.
            int len = tip.Length > 30 ? 30 : tip.Length;
            int width = len * 16 + 70;
            this.ClientSize = new Size(width,45);
            lb.Text = tip;
        }

        private void FrmTopPop_Load(object b, EventArgs c)
        {

            Location = location;
        }

        private void timer1_Tick(object b, EventArgs c)
        {
            this.Close();
        }
    }
}
