/*
 * Overrides the upload page's label: every PdfOpenType except 3, 9, 28 and 11 gets the longer
 * text, which also says seal information is hidden and points to the list for printing sealed
 * files.
 */
namespace TorveRex.UI.万华.GenBiaoShu
{
    public class TBFileUpload : global::TorveRex.UI.GenBiaoShu.TBFileUpload
    {
        protected override string GetLableInfo()
        {
            string result = "此处预览将不会显示图纸文件，不会影响正常投标。";
            if (this.TBContext.BasicDB.PdfOpenType != "3" && this.TBContext.BasicDB.PdfOpenType != "9" && this.TBContext.BasicDB.PdfOpenType != "28" && this.TBContext.BasicDB.PdfOpenType != "11")
            {
                result = "此处预览将不会显示签章信息以及图纸文件，不会影响正常投标。\r\n如果需要打印带章的文件，请在下面列表中点击查看！";
            }
            return result;
        }
    }
}
