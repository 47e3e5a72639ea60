/*
 * Static helpers that build a MessageForm with a fixed type and show it modally. The error,
 * warning and information helpers use types 1, 2 and 3 and return nothing. The question helpers
 * use types 6, 5 and 4 and turn the DialogResult into a bool.
 */
using System;

namespace AlvorioWinLib.Common
{
    public partial class MsgBox
    {
        #region 显示错误信息
        /// <summary>
        /// 普通对话框模式显示错误信息
        /// </summary>
        /// <param name="inStr">错误信息</param>
        public static void ShowError(string inStr)
        {
            MessageForm fm = new MessageForm(inStr, 1);
            fm.ShowDialog();
        }
        /// <summary>
        /// This passes the exception to MessageForm, which hands ex.Message to Error.ErrorMsg while
        /// the dialog shows inStr.
        /// </summary>
        public static void ShowError(string inStr, Exception ex)
        {
            MessageForm fm = new MessageForm(inStr, 1, ex);
            fm.ShowDialog();
        }
        #endregion

        #region 显示警告信息
        /// <summary>
        /// 普通对话框模式显示警告信息
        /// </summary>
        /// <param name="inStr">警告信息</param>
        public static void ShowWarning(string inStr)
        {
            MessageForm fm = new MessageForm(inStr, 2);
            fm.ShowDialog();
        }

        #endregion
        #region 显示提示信息
        /// <summary>
        /// 普通对话框模式显示提示信息
        /// </summary>
        /// <param name="inStr">提示信息</param>
        public static void ShowInformation(string inStr)
        {
            MessageForm fm = new MessageForm(inStr, 3);
            fm.ShowDialog();
        }
        #endregion
        #region 显示问题信息（三个按钮）
        /// <summary>
        /// 普通对话框模式显示带有是（Y）否（N）取消三个选择按钮的Question信息
        /// </summary>
        /// <param name="inStr">提问信息</param>
        public static bool ShowQuestion(string inStr)
        {
            // Returns true only for Yes. No, Cancel and the close box all give false, so the
            // caller cannot tell them apart.
            MessageForm fm = new MessageForm(inStr, 6);
            return fm.ShowDialog() == System.Windows.Forms.DialogResult.Yes ? true : false;
        }
        #endregion
        #region 显示问题信息（OK和Close两个按钮）
        /// <summary>
        /// 普通对话框模式显示带有确定、取消按钮的Question信息
        /// </summary>
        /// <param name="inStr">提问信息</param>
        public static bool ShowQuestionOKCancel(string inStr)
        {
            // Returns true only for OK. Cancel and the close box both give false.
            MessageForm fm = new MessageForm(inStr, 5);
            return fm.ShowDialog() == System.Windows.Forms.DialogResult.OK ? true : false;
        }
        #endregion
        #region 显示问题信息（Yes和No两个按钮）
        /// <summary>
        /// 普通对话框模式显示带有是（Y）否（N）按钮的Question信息
        /// </summary>
        /// <param name="inStr">提问信息</param>
        public static bool ShowQuestionYesNo(string inStr)
        {
            // Returns true only for Yes. The No button returns Cancel, and both No and the close
            // box give false.
            MessageForm fm = new MessageForm(inStr, 4);
            return fm.ShowDialog() == System.Windows.Forms.DialogResult.Yes ? true : false;
        }
        #endregion


    }
}
