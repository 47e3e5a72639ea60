// Own code of LorroLin written for the build: the step node of the progress windows (052 PopplerPDFSignLoading places
// one per step on its bar and sets its State). Written from that caller.
using System.Drawing;
using System.Windows.Forms;

namespace LorroLin.Progress
{
    /// <summary>State of one step of a job.</summary>
    public enum ProcessState
    {
        NotStart,
        Running,
        Completed
    }

    /// <summary>A round node on a progress bar showing its step's state (grey, blue, green).</summary>
    public class ProcessStepItem : UserControl
    {
        private ProcessState state = ProcessState.NotStart;

        public ProcessStepItem()
        {
            Size = new Size(20, 20);
            BackColor = Color.Transparent;
            DoubleBuffered = true;
        }

        public ProcessState State
        {
            get { return state; }
            set
            {
                state = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color color = state == ProcessState.Completed ? Color.FromArgb(56, 173, 139)
                : state == ProcessState.Running ? Color.FromArgb(46, 108, 249) : Color.FromArgb(200, 200, 200);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (SolidBrush brush = new SolidBrush(color))
            {
                e.Graphics.FillEllipse(brush, 1, 1, Width - 3, Height - 3);
            }
            base.OnPaint(e);
        }
    }
}
