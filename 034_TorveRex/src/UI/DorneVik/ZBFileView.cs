/*
 * Lets the user pick a file with one of three extensions and opens it in an external viewer next
 * to the application.
 */
using TorveRex.Bizlogic;
using Alvorio.ZTB.Core;
using AlvorioWinLib.Common;
using System.Windows.Forms;
using System.Diagnostics;

namespace TorveRex.UI.DorneVik
{
    [TBUIAttribute("M_ViewZBFile", true)]
    public class ZBFileView : LorroLin.FileViews.ZBFileView
    {
        public override void RunModule(params object[] parameters)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            // Each pattern is FileFilter plus a suffix, so a FileFilter of "X" gives *XZF, *XZS
            // and *XQF.
            openFileDialog1.Filter = "文件|*" + base.TBContext.BasicDB.FileFilter + "ZF;*"
                + base.TBContext.BasicDB.FileFilter + "ZS;*" + base.TBContext.BasicDB.FileFilter + "QF";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Process proc = new Process();  //定义一个程序类
                proc.StartInfo.FileName = Application.StartupPath + "\\文件查看工具.exe"; //设置要启动的应用程序
                // The path is quoted so spaces in it reach the viewer as one argument.
                proc.StartInfo.Arguments = "\"" + openFileDialog1.FileName + "\"";
                proc.Start();   //启动
            }
        }
    }
}
