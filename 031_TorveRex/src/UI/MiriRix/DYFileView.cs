/*
 * Lets the user pick a file in an open dialog, then launches a viewer executable from the startup
 * folder with that path as its quoted argument. Before starting the process, CallAppExRun checks
 * that the program and the argument file exist.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Alvorio.ZTB.Core;
using AlvorioWinLib.Common;

using TorveRex.Bizlogic;
using LorroLin;
using System.Diagnostics;
using System.IO;

namespace TorveRex.UI.MiriRix
{
    [TBUIAttribute("M_ViewDYFile", true)]
    public class DYFileView : LorroLin.FileViews.DYFileView
    {

        public override void RunModule(params object[] parameters)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            // The filter appends CF and CS to BasicDB.FileFilter; if FileFilter were "TB", the
            // patterns would be *TBCF;*TBCS.
            fileDialog.Filter = "答疑文件、资审澄清文件|*" + TBContext.BasicDB.FileFilter + "CF;*" + TBContext.BasicDB.FileFilter + "CS";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                CallAppExRun(System.Windows.Forms.Application.StartupPath + "\\文件查看工具.exe", fileDialog.FileName);
            }
        }

        public void CallAppExRun(string filename, string arguments = "")
        {
            try
            {
                // Paths containing "explorer", in any letter case, skip both existence checks.
                if (!filename.ToLower().Contains("explorer"))
                {
                    // A name ending in EXE passes this check even when no such file exists.
                    if (!filename.ToUpper().EndsWith("EXE") && !File.Exists(filename))
                    {
                        MsgBox.ShowError(filename + "文件不存在，请重新安装软件后再试。\r\n如有问题，请联系软件开发商。");
                        return;
                    }
                    if (!string.IsNullOrEmpty(arguments) && !File.Exists(arguments))
                    {
                        MsgBox.ShowError(arguments + "文件不存在，请重新安装软件后再试。\r\n如有问题，请联系软件开发商。");
                        return;
                    }
                }
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                proc.StartInfo.FileName = filename;
                // The argument is always wrapped in quotes, so an empty argument becomes a pair of
                // quotes.
                proc.StartInfo.Arguments = "\"" + arguments + "\"";
                proc.Start();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
    }
}
