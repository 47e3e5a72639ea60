/*
 * Lets the user pick a bid or prequalification file and opens it in an external viewer. The filter
 * uses BasicDB's ZF and ZS extensions, plus one more when an area entry exists. The chosen path is
 * passed to 文件查看工具.exe under ZTBFileViewPath.
 */
using System.Windows.Forms;
using TalreNex.Controls;
using LorroLin;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;

namespace TorveRex.UI.IxriRen
{
    [TBUIAttribute("M_ViewZBFile",true)]
    public class ZBFileView : LorroLin.FileViews.ZBFileView
    {
        public override void RunModule(params object[] parameters)
        {
            OpenFileDialogEx openFileDialogEx = new OpenFileDialogEx();
            openFileDialogEx.Filter = "招标文件、资格审查文件|" + BasicDB.Instance.GetAllFileFilter(new string[2]
            {
                "ZF",
                "ZS"
            },true);
            if (BasicDB.Instance.SoftWameAreaInfo("DQWuXiJGGZ").Count > 0)
            {
                openFileDialogEx.Filter += "*.WXZS;";
            }
            if (openFileDialogEx.ShowDialog() == DialogResult.OK)
            {
                ComFunction.CallAppExRun(TBContext.ZTBFileViewPath + "文件查看工具.exe", openFileDialogEx.FileName, true);
            }
        }
    }
}
