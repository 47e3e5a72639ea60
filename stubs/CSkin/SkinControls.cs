// Stands in for CCWin.SkinControl (CSkin.dll): skinned controls, each doing its WinForms control's work.
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>A picture box (the skin adds only drawing styles).</summary>
    public class SkinPictureBox : PictureBox
    {
    }
}
