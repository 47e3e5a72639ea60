// Own code written for the build: the path bar of FolderManage. Written from that caller: ShowPath holds the
// folder shown (no trailing '\', a drive root as "D:"), BindPath lays it out as one clickable
// segment per folder, and a click on a segment raises RefreshPath with that segment as sender and
// the segment's folder in its Tag.
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    public class ctrFolderPath : DSkinUserControl
    {
        /// <summary>
        /// The folder shown; BindPath shows a new value.
        /// </summary>
        public string ShowPath { get; set; }

        /// <summary>
        /// Raised when a segment is clicked; the sender is the segment, its Tag the folder.
        /// </summary>
        public event EventHandler RefreshPath;

        public ctrFolderPath()
        {
            base.Load += new EventHandler(ctrFolderPath_Load);
        }

        private void ctrFolderPath_Load(object sender, EventArgs e)
        {
            BindPath();
        }

        /// <summary>
        /// One segment per folder of ShowPath ("D:", "工程", "2024" for D:\工程\2024), each tagged
        /// with the folder it stands for, separated by " > ".
        /// </summary>
        public void BindPath()
        {
            DUIControls.Clear();
            if (string.IsNullOrEmpty(ShowPath))
            {
                Invalidate();
                return;
            }
            string[] parts = ShowPath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            int x = 8;
            string path = "";
            for (int i = 0; i < parts.Length; i++)
            {
                path = i == 0 ? parts[0] : path + "\\" + parts[i];
                DuiLabel segment = new DuiLabel();
                segment.AutoSize = true;
                segment.Cursor = Cursors.Hand;
                segment.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
                segment.ForeColor = Color.FromArgb(51, 51, 51);
                segment.Text = parts[i];
                segment.Tag = path;
                segment.Location = new Point(x, (Height - segment.Height) / 2);
                segment.MouseClick += Segment_MouseClick;
                DUIControls.Add(segment);
                x += segment.Width;
                if (i < parts.Length - 1)
                {
                    DuiLabel arrow = new DuiLabel();
                    arrow.AutoSize = true;
                    arrow.Font = segment.Font;
                    arrow.ForeColor = Color.FromArgb(153, 153, 153);
                    arrow.Text = " > ";
                    arrow.Location = new Point(x, segment.Location.Y);
                    DUIControls.Add(arrow);
                    x += arrow.Width;
                }
            }
            Invalidate();
        }

        private void Segment_MouseClick(object sender, DuiMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            RefreshPath?.Invoke(sender, EventArgs.Empty);
            BindPath();
        }
    }
}
