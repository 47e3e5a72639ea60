// Written from its callers (FormMain, FormSettings, FormScanQRCode in both programs): the borderless base window with a
// title bar (panelHeader) over a content panel (panelMain), which the derived forms size and fill.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App_EncryptUtility
{
    public class FormBase : Form
    {
        protected Panel panelHeader;
        protected Panel panelMain;
        protected Label labelFormTitle;
        protected Button buttonFormMax;
        protected Button buttonFormClose;
        private Point mouseDownPoint;

        public FormBase()
        {
            panelHeader = new Panel();
            panelMain = new Panel();
            labelFormTitle = new Label();
            buttonFormMax = new Button();
            buttonFormClose = new Button();

            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            BackColor = Color.FromArgb(207, 213, 220);
            Padding = new Padding(1);

            panelHeader.Dock = DockStyle.Top;
            panelHeader.BackColor = Color.FromArgb(52, 120, 204);
            labelFormTitle.AutoSize = true;
            labelFormTitle.ForeColor = Color.White;
            labelFormTitle.Location = new Point(10, 8);
            buttonFormClose.Text = "×";
            buttonFormClose.FlatStyle = FlatStyle.Flat;
            buttonFormClose.ForeColor = Color.White;
            buttonFormClose.Size = new Size(32, 28);
            buttonFormClose.Dock = DockStyle.Right;
            buttonFormMax.Text = "ロ";
            buttonFormMax.FlatStyle = FlatStyle.Flat;
            buttonFormMax.ForeColor = Color.White;
            buttonFormMax.Size = new Size(32, 28);
            buttonFormMax.Dock = DockStyle.Right;
            panelHeader.Controls.Add(labelFormTitle);
            panelHeader.Controls.Add(buttonFormMax);
            panelHeader.Controls.Add(buttonFormClose);

            panelMain.Dock = DockStyle.Fill;
            Controls.Add(panelMain);
            Controls.Add(panelHeader);

            buttonFormClose.Click += Form_Close;
            buttonFormMax.Click += Form_Max;
            panelHeader.MouseDown += Header_MouseDown;
            panelHeader.MouseMove += Header_MouseMove;
            labelFormTitle.MouseDown += Header_MouseDown;
            labelFormTitle.MouseMove += Header_MouseMove;
        }

        /// <summary>设置窗体标题、是否可最大化及初始状态</summary>
        public void SetFormType(string title, bool canMax, FormWindowState state)
        {
            Text = title;
            labelFormTitle.Text = title;
            buttonFormMax.Visible = canMax;
            WindowState = state;
        }

        protected virtual void Form_Close(object sender, EventArgs e)
        {
            Close();
        }

        private void Form_Max(object sender, EventArgs e)
        {
            WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        private void Header_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDownPoint = e.Location;
        }

        private void Header_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && WindowState == FormWindowState.Normal)
            {
                Location = new Point(Location.X + e.X - mouseDownPoint.X, Location.Y + e.Y - mouseDownPoint.Y);
            }
        }
    }
}
