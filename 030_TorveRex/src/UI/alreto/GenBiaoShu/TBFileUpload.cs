/*
 * Chooses the notice shown above the upload preview: the short text for PdfOpenType "3", "9" or
 * "38", and for every other value a longer text that also mentions signatures and points to the
 * list below.
 */
using System.Windows.Forms;

namespace TorveRex.UI.alreto.GenBiaoShu
{
    public class TBFileUpload : TorveRex.UI.GenBiaoShu.TBFileUpload
    {
        protected override string GetLableInfo()
        {
            string lbltext = "此处预览将不会显示图纸文件，不会影响正常投标。";
            if (!(TBContext.BasicDB.PdfOpenType == "3") && !(TBContext.BasicDB.PdfOpenType == "9") && !(TBContext.BasicDB.PdfOpenType == "38"))
            {
                lbltext = "此处预览将不会显示签章信息以及图纸文件，不会影响正常投标。\r\n如果需要打印带章的文件，请在下面列表中点击查看！";
            }

            return lbltext;
        }
    }
}
