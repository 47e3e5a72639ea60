using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;

namespace AlvorioWinLib.Common.BaseForm
{
    /// <summary>
    /// Makes the window parts the main windows' own code and designer code take from their base:
    /// a top bar (logo, version, current bid section, window buttons, tool lists) and the
    /// content panels below it.
    /// </summary>
    internal static class HomeBaseControls
    {
        internal static DSkinPanel Panel(string name, DockStyle dock, int height)
        {
            return new DSkinPanel { Name = name, Dock = dock, Height = height, BackColor = Color.Transparent };
        }

        internal static DSkinLabel Label(string name, Control parent)
        {
            DSkinLabel label = new DSkinLabel { Name = name, AutoSize = true, BackColor = Color.Transparent };
            parent.Controls.Add(label);
            return label;
        }

        internal static DSkinListBox List(string name, Control parent)
        {
            DSkinListBox list = new DSkinListBox { Name = name };
            parent.Controls.Add(list);
            return list;
        }

        /// <summary>
        /// A window button (close, max, min, more) drawn on the holder, the
        /// <paramref name="fromRight"/>-th from its right edge.
        /// </summary>
        internal static DuiLabel WindowButton(string name, DSkinPanel holder, int fromRight)
        {
            DuiLabel label = new DuiLabel { Name = name, Size = new Size(16, 16), BackgroundImageLayout = ImageLayout.Center };
            label.Location = new Point(holder.Width - 30 * (fromRight + 1), 12);
            label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            holder.DUIControls.Add(label);
            return label;
        }

        /// <summary>Close, maximise/restore and minimise the window from its window buttons.</summary>
        internal static void WireWindowButtons(Form form, DuiLabel close, DuiLabel max, DuiLabel min)
        {
            close.MouseClick += (s, e) => form.Close();
            max.MouseClick += (s, e) => form.WindowState = form.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            min.MouseClick += (s, e) => form.WindowState = FormWindowState.Minimized;
        }
    }
}
