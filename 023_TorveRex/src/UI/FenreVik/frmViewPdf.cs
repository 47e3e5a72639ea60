/*
 * Widens the inherited viewer's prompt label and sets signing instructions, then defers to the
 * base Shown handling.
 */
using System;
using System.Windows.Forms;

namespace TorveRex.UI.FenreVik
{
    public class frmViewPDF :LorroLin.frmViewPDF
    {
        protected override void frmViewPDF_Shown(object sender, EventArgs e)
        {
            lblPrompt.Size = new System.Drawing.Size(1100, 12);
            lblPrompt.Text = "请严格按照招标文件要求进行签章。提示：1、相关材料如招标文件无要求可不签章；2、请勿将签章签到超链接处，否则导致标书中的超链接无法正常点击跳转，由投标人自行承担。";
            // Called last, so the base logic sees the new label size and text.
            base.frmViewPDF_Shown(sender, e);
        }
    }
}
