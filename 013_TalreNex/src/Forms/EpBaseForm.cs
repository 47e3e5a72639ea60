using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;

namespace TalreNex
{
    /// <summary>
    /// Base of the skinned dialogs (written from its subclasses): a DSkinForm
    /// with a caption bar panTop (close, maximise and minimise boxes switched by ShowCloseButton,
    /// ShowMaxButton, ShowMinButton) and the content panel mainPanel below it.
    /// </summary>
    public class EpBaseForm : DSkin.Forms.DSkinForm
    {
        protected DSkinPanel panTop;
        protected DSkinPanel mainPanel;
        protected DSkinLabel closeBox;
        protected DSkinLabel maxBox;
        protected DSkinLabel minBox;

        public EpBaseForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.None;
            panTop = new DSkinPanel { Dock = DockStyle.Top, Height = 46, BackColor = Color.White };
            mainPanel = new DSkinPanel { Dock = DockStyle.Fill, BackColor = Color.White };
            closeBox = CaptionBox("×", delegate { DialogResult = DialogResult.Cancel; Close(); });
            maxBox = CaptionBox("□", delegate { WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized; });
            minBox = CaptionBox("_", delegate { WindowState = FormWindowState.Minimized; });
            panTop.MouseDown += PanTop_MouseDown;
            Controls.Add(mainPanel);
            Controls.Add(panTop);
        }

        private DSkinLabel CaptionBox(string text, EventHandler click)
        {
            DSkinLabel box = new DSkinLabel { Text = text, Dock = DockStyle.Right, Width = 40, TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Hand };
            box.Click += click;
            panTop.Controls.Add(box);
            return box;
        }

        /// <summary>The caption bar moves the window.</summary>
        private void PanTop_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            Point start = Cursor.Position, origin = Location;
            MouseEventHandler move = (s, a) => Location = new Point(origin.X + Cursor.Position.X - start.X, origin.Y + Cursor.Position.Y - start.Y);
            MouseEventHandler up = null;
            up = (s, a) => { panTop.MouseMove -= move; panTop.MouseUp -= up; };
            panTop.MouseMove += move;
            panTop.MouseUp += up;
        }

        public bool ShowCloseButton
        {
            get { return closeBox.Visible; }
            set { closeBox.Visible = value; }
        }

        public bool ShowMaxButton
        {
            get { return maxBox.Visible; }
            set { maxBox.Visible = value; }
        }

        public bool ShowMinButton
        {
            get { return minBox.Visible; }
            set { minBox.Visible = value; }
        }
    }
}
