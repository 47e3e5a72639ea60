using TalreNex.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TalreNex.Controls
{
    /// <summary>
    /// Wraps OpenFileDialog. Confirming is refused, and the dialog kept open, when the extension is
    /// not listed in the filter or the file is missing or empty.
    /// </summary>
    public class OpenFileDialogEx
    {
        private OpenFileDialog _openFileDialog;//文件选择
        //
        // 摘要:
        //     Gets or sets a value representing the file path and name selected in a dialog
        //     box.
        //
        // 返回结果:
        //     A System.String value representing the file path name selected in a dialog box.将传回选中文件路径及文件名
        public string FileName
        {
            get { return _openFileDialog.FileName; }
            set
            {
                _openFileDialog.FileName = value;
            }
        }
        //
        // 摘要:
        //     Gets the file names of all selected files in the dialog box.
        //
        // 返回结果:
        //     将传回选中的文件名.
        public string[] FileNames { get { return _openFileDialog.FileNames; } }
        //
        // 摘要:
        //     Gets or sets a string value representing the title bar caption of the dialog
        //     box.
        //
        // 返回结果:
        //     A System.String value representing the title bar caption of the dialog box.
        //     If empty, the title bar caption of the dialog box has default value, which based
        //     on the type of dialog box: Open or Save As.
        /// <summary>
        /// 可用来设置文件选择框的标题
        /// </summary>
        public string Title { get { return _openFileDialog.Title; } set { _openFileDialog.Title = value; } }
        //
        // 摘要:
        //     Gets or sets the current file name filter string, which determines the choices
        //     that appear in the "Save as file type" or "Files of type" box in the dialog
        //     box.
        //
        // 返回结果:
        //     A System.String containing the file type filter format定义要过滤的文件后缀
        // System.ArgumentException:
        // The filter format is invalid.
         //定义要过滤的文件后缀,例:图片(*JPG)|*.JPG|(*.GIF)|*.GIF|(*.BMP)|*.BMP"
        public string Filter { get { return _openFileDialog.Filter; } set { _openFileDialog.Filter = value; } }
        //指示对话框是否允许选择多个文件
        public bool Multiselect { set { _openFileDialog.Multiselect = value; } get { return _openFileDialog.Multiselect; } }
        //
        // 摘要:
        //     Gets or sets a value indicating whether the dialog box restores the current
        //     directory before closing.
        //
        // 返回结果:
        //     System.Boolean.
        //     true if the dialog box restores the current directory to its original value
        //     if the user changed the directory while searching for files; otherwise, false.
        //指示关闭文件选择框前是否还原当前目录
        public bool RestoreDirectory { set { _openFileDialog.RestoreDirectory = value; } get { return _openFileDialog.RestoreDirectory; } }
        //
        // 摘要:
        //     Gets or sets the initial directory that is displayed by a file dialog box.
        //
        // 返回结果:
        //     System.String.
        //     The initial directory displayed by a file dialog box. If the value of this property
        //     is not specified, then the last directory that was accessed from the dialog
        //     box is displayed. If the last directory accessed from dialog box does not exists,
        //     then user documents (as opposed to user profile directory) directory is displayed.
        //     The default in .NET Framework 4 and earlier is Environment.SpecialFolder.MyDocuments;
        //     the default on .NET Framework 4.5 is Environment.SpecialFolder.Desktop.
        //获取或设置文件对话框显示的初始目录
        public string InitialDirectory { set { _openFileDialog.InitialDirectory = value; } get { return _openFileDialog.InitialDirectory; } }


        public OpenFileDialogEx()
        {
            _openFileDialog = new OpenFileDialog();
            _openFileDialog.FileOk += _openFileDialog_FileOk;
        }

        /// <summary>
        /// Runs when the user confirms. Setting e.Cancel keeps the dialog open so another file can
        /// be picked. The type is checked first, and the size only once the type passes.
        /// </summary>
        private void _openFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OpenFileDialog dialog = sender as OpenFileDialog;
            string msg = "";
            if (CheckFileType(dialog, out msg))
            {
                string msgTitle = "";
                if (CheckFileLeng(dialog, out msgTitle))
                {
                    return;
                }

                // 3 is passed through to MessageForm unchanged.
                new MessageForm(msgTitle, 3).ShowDialog();
                e.Cancel = true;
                return;
            }
            new MessageForm(string.Format(ResourceCultureSkin.GetString("只允许上传") + "({0})类型的文件。", msg), 3).ShowDialog();
            e.Cancel = true;
        }





        /// <summary>
        /// 检查选中文件大小是否为空
        /// </summary>
        /// <param name="dialog"></param>
        /// <param name="msgTitle"></param>
        /// <returns></returns>
        private bool CheckFileLeng(OpenFileDialog dialog, out string msgTitle)
        {
            // Only FileName is checked. With Multiselect on, the other selected files are not
            // checked for existence or size.
            string filename = dialog.FileName;
            msgTitle = "";
            if (File.Exists(filename))
            {
                FileInfo info = new FileInfo(filename);
                //如果文件大小是空
                if (info.Length == 0)
                {
                    msgTitle = "您不能上传空文件。";
                    return false;
                }
            }
            else
            {
                msgTitle = "当前文件在本地磁盘上不存在，请重新选择文件";
                return false;
            }
            return true;
        }
        /// <summary>
        /// 只允许选定的文件后缀
        /// </summary>
        /// <param name="dialog">选择文件</param>
        /// <param name="msg">返回的信息</param>
        /// <returns></returns>
        private bool CheckFileType(OpenFileDialog dialog, out string msg)
        {
            // Lower-casing both sides makes the match case-insensitive, so "A.JPG" matches
            // "(*.jpg)".
            string fileextension = Path.GetExtension(dialog.FileName).ToLower();
            //找括号中的文本拿出来判断是否包含
            string pattern = @"(?<=(\()).*?(?=(\)))";
            msg = "";
            MatchCollection matchs = Regex.Matches(dialog.Filter, pattern);
            List<string> types = new List<string>();
            foreach (Match item in matchs)
            {
                foreach (string part in item.Value.Split(';', ','))
                {
                    types.Add(part.Trim().ToLower());
                }
            }
            types = types.Distinct().ToList();
            if (types.Count == 0) return true;
            // Text in one pair of parentheses is split on ";" and ",". Each entry must be exactly
            // "*" plus the extension, or the all-files pattern.
            if (types.Contains("*" + fileextension) || types.Contains("*.*") || types.Contains("*"))
            {
                return true;
            }
            else
            {
                // The allowed types are listed in the error message, joined with "、".
                msg = string.Join("、", types);
                return false;
            }
        }


        public DialogResult ShowDialog()
        {
            return _openFileDialog.ShowDialog();
        }

        //
        // 摘要:
        //     Runs a common dialog box with the specified owner.
        //
        // 参数:
        //   owner:
        //     Any object that implements System.Windows.Forms.IWin32Window that represents
        //     the top-level window that will own the modal dialog box.
        //
        // 返回结果:
        //     One of the System.Windows.Forms.DialogResult values.
        //
        // 异常:
        //   T:System.ArgumentNullException:
        //     The owner is null.
        //
        //   T:System.Reflection.TargetInvocationException:
        //     A callback procedure in your hook function caused an exception.
        //
        //   T:System.InvalidOperationException:
        //     An established call was used without ending the call that preceded it.-or- The
        //     instance was created by a user who does not have unrestricted permission.-or-The
        //     call failed.
        public DialogResult ShowDialog(IWin32Window owner)
        {
            return _openFileDialog.ShowDialog(owner);
        }

        //
        // 摘要:
        //     Gets or sets Action to configure OpenFileDialog instance.
        //
        // 返回结果:
        //     Action to configure OpenFileDialog instance
        public Action<OpenFileDialog> ConfigureOpenFileDialog
        {
            get { return _configureOpenFileDialog; }
            // The action runs right away on the inner dialog, not when the dialog is shown.
            // Setting it again runs the new action over the earlier settings.
            set
            {
                this._configureOpenFileDialog = value;
                if (ConfigureOpenFileDialog != null)
                {
                    ConfigureOpenFileDialog(this._openFileDialog);
                }
            }
        }

        //
        // 摘要:
        //     Backing field for ConfigureOpenFileDialog
        private Action<OpenFileDialog> _configureOpenFileDialog;
    }
}
