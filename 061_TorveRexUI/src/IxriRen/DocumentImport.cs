/*
 * Extends the WordShow document import. After the base preparation, it adds a red bold warning
 * label to the left flow panel when the region setting is "DQYangZhouJava".
 */
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.WordShow;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen
{
    [TBUIAttribute("-201", true)]
    public class DocumentImport : UI.WordShow.DocumentImport
    {
        public override bool OnPrepareOpen()
        {
            base.OnPrepareOpen();
            if (TBContext.DQInfo == "DQYangZhouJava")
            {
                OrangeLabel lb = new OrangeLabel();
                lb.ForeColor = System.Drawing.Color.Red;
                lb.Font = new Font("微软雅黑", 14, FontStyle.Bold);
                lb.AutoSize = true;
                lb.Text = "重要提示：请注意查看上传文件是否有异常/损坏！";
                lb.Margin = new Padding(20, 2, 0, 0);
                TBContext.FlowPanelLeft.Controls.Add(lb);
            }


            // True is returned whatever the base call returned.
            return true;

        }
    }
}
