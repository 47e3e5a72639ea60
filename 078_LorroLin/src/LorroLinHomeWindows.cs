// Own code of LorroLin written for the build: the step-progress window and the auto-save notice the home windows open
// (080 frmHome/frmHomeTab frmProcessStep; 080/001 frmHome, frmHomePro, frmHomeTab BackScrollForm) and the
// file-download panel 081's FileViewControl shows for files it cannot preview (ViewZBFile.DownLoadFile).
// Written from those callers: only the members they use, doing the plain work the names say.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AlvorioWinLib.Common.BaseForm;

namespace LorroLin
{
    /// <summary>Progress window of a job done in steps: the job's title, the current step's message;
    /// each Process() call counts one step done.</summary>
    public class frmProcessStep : Form
    {
        private readonly Label lblTitle = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly Label lblMessage = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Top, Style = ProgressBarStyle.Marquee };
        private readonly Label lblSteps = new Label { Dock = DockStyle.Top, Height = 24 };
        private int steps;

        public frmProcessStep()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(420, 150);
            Controls.Add(lblSteps);
            Controls.Add(bar);
            Controls.Add(lblMessage);
            Controls.Add(lblTitle);
        }

        /// <summary>The home window the progress is shown over (centred on it).</summary>
        public EpHomeBase frmHomeBase { get; set; }

        public string Title { get { return lblTitle.Text; } set { lblTitle.Text = value; Text = value; } }

        public string Message { get { return lblMessage.Text; } set { lblMessage.Text = value; } }

        /// <summary>One step is done: counts it and shows the count.</summary>
        public void Process()
        {
            steps++;
            lblSteps.Text = steps.ToString();
            Refresh();
        }

        protected override void OnShown(EventArgs e)
        {
            if (frmHomeBase != null)
            {
                Location = new Point(frmHomeBase.Left + (frmHomeBase.Width - Width) / 2, frmHomeBase.Top + (frmHomeBase.Height - Height) / 2);
            }
            base.OnShown(e);
        }
    }

    /// <summary>The auto-save notice: slides up at the lower right corner of the home window, stays a
    /// few seconds and slides away.</summary>
    public class BackScrollForm : Form
    {
        private readonly Label lblMessage = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "项目已自动保存" };
        private readonly Timer timer = new Timer { Interval = 15 };
        private int targetTop;
        private int bottom;
        private int stayTicks;

        public BackScrollForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(260, 120);
            Controls.Add(lblMessage);
            timer.Tick += Timer_Tick;
        }

        /// <summary>The home window the notice is shown in.</summary>
        public EpHomeBase frmhome { get; set; }

        /// <summary>Shows the notice, scrolling it up from the bottom edge.</summary>
        public void ScrollShow()
        {
            Rectangle area = frmhome != null ? frmhome.Bounds : Screen.PrimaryScreen.WorkingArea;
            bottom = area.Bottom;
            targetTop = area.Bottom - Height;
            Location = new Point(area.Right - Width, bottom);
            stayTicks = 3000 / timer.Interval;
            Show();
            timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (Top > targetTop && stayTicks > 0)
            {
                Top = Math.Max(targetTop, Top - 5);
            }
            else if (stayTicks > 0)
            {
                stayTicks--;
            }
            else if (Top < bottom)
            {
                Top += 5;
            }
            else
            {
                timer.Stop();
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

namespace LorroLin.ViewZBFile
{
    /// <summary>Shown for a file that cannot be previewed: saves a copy of it where the user chooses.</summary>
    public class DownLoadFile : UserControl
    {
        private readonly LinkLabel linkDownLoad = new LinkLabel { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "该文件不支持预览，点击下载" };

        public DownLoadFile()
        {
            BackColor = Color.White;
            Controls.Add(linkDownLoad);
            linkDownLoad.LinkClicked += (s, e) => DownLoad();
        }

        /// <summary>The file offered for download.</summary>
        public string downFilePath { get; set; }

        private void DownLoad()
        {
            if (string.IsNullOrEmpty(downFilePath) || !File.Exists(downFilePath))
            {
                return;
            }
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.FileName = Path.GetFileName(downFilePath);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    File.Copy(downFilePath, dlg.FileName, true);
                }
            }
        }
    }
}
