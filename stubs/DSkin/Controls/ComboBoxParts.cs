// Stand-in for DSkin (not served): the members of DSkinComboBox, DSkinLabel and DSkinGridList that
// 081's bill-check result panels (CtrQBResult) set in their designer: the combo box's drop-down list
// and window, and look settings that the plain WinForms controls draw their own way (kept only).
using System.Drawing;

namespace DSkin.Controls
{
    public partial class DSkinComboBox
    {
        private DSkinListBox innerListBox;
        private DSkinToolStripDropDown toolStripDropDown;

        /// <summary>The list shown in the drop-down.</summary>
        public DSkinListBox InnerListBox { get { return innerListBox ?? (innerListBox = new DSkinListBox()); } }
        /// <summary>The drop-down window.</summary>
        public DSkinToolStripDropDown ToolStripDropDown { get { return toolStripDropDown ?? (toolStripDropDown = new DSkinToolStripDropDown()); } }
        public Color ItemHoverBackColor { get; set; }
        public int PaddingLeft { get; set; }
        public bool ShowArrow { get; set; } = true;
    }

    public partial class DSkinLabel
    {
        /// <summary>Kept only: the label draws its text as a plain Label does.</summary>
        public bool IsDrawText { get; set; } = true;
    }

    public partial class DSkinGridList
    {
        /// <summary>Kept only: whether a click selects a row (the stand-in grid always selects).</summary>
        public bool CanSelectRow { get; set; } = true;
        /// <summary>Kept only: whether the last column fills the width left.</summary>
        public bool ColumnFill { get; set; }
    }
}
