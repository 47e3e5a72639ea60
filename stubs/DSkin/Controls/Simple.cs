// Stands in for DSkin's plain skinned controls (DSkin skin library, not served): each derives from
// the WinForms control it resembles and keeps the skin settings the callers set.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    public partial class DSkinTextBox : TextBox { }
    public partial class DSkinNewTextBox : TextBox { }
    public partial class DSkinToolTip : ToolTip
    {
        public DSkinToolTip() { }
        public DSkinToolTip(IContainer container) : base(container) { }
    }
    public partial class DSkinProgressBar : ProgressBar { }
    public partial class DSkinTrackBar : TrackBar { }
    public partial class DSkinSplitContainer : SplitContainer { }
    public partial class DSkinNumericUpDown : NumericUpDown { }
    public partial class DSkinComboBox : ComboBox { }
    public partial class DSkinContextMenuStrip : ContextMenuStrip { }
    public partial class DSkinChatRichTextBox : RichTextBox { }
    public partial class DSkinColorSelectPanel : Panel { }
    public partial class DSkinTabControl : TabControl { }
}
