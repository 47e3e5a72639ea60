// The rest of AlvorioWinLib.Common.MsgBox (016's MsgBox.cs holds the plain forms): the overloads its
// callers use with an owner window, a title or own button texts, written from those calls.
using System;
using System.Windows.Forms;

namespace AlvorioWinLib.Common
{
    public partial class MsgBox
    {
        private static DialogResult Show(MessageForm fm, IWin32Window owner)
        {
            return owner == null ? fm.ShowDialog() : fm.ShowDialog(owner);
        }

        public static void ShowError(string inStr, IWin32Window owner)
        {
            Show(new MessageForm(inStr, 1), owner);
        }

        public static void ShowInformation(string inStr, IWin32Window owner)
        {
            Show(new MessageForm(inStr, 3), owner);
        }

        /// <summary>e.g. ShowInformation("制作的标书与CA上的公司不一致!", "IgnorAttribute", "安全性", frmHomeBase)</summary>
        public static void ShowInformation(string inStr, string tag, string title, IWin32Window owner)
        {
            Show(new MessageForm(inStr, 3, null, title), owner);
        }

        public static void ShowInformation(string inStr, string title, MessageBoxButtons buttons, IWin32Window owner)
        {
            int type = buttons == MessageBoxButtons.OKCancel ? 5 : buttons == MessageBoxButtons.YesNo ? 4 : buttons == MessageBoxButtons.YesNoCancel ? 6 : 3;
            Show(new MessageForm(inStr, type, null, title), owner);
        }

        /// <summary>Title and button texts; empty ones keep the defaults.</summary>
        public static void ShowInformation(string inStr, string title, string btn1Text, string btn2Text, string btn3Text, string tag)
        {
            MessageForm fm = new MessageForm(inStr, 3, null, title, btn1Text, btn2Text);
            Show(fm, null);
        }

        /// <summary>One confirm button with the OK icon.</summary>
        public static void ShowOK(string inStr)
        {
            Show(new MessageForm(inStr, 0), null);
        }

        /// <summary>One button reading "我知道了" unless a text is given.</summary>
        public static void ShowKnown(string inStr, IWin32Window owner = null, string title = "", string knowText = "")
        {
            MessageForm fm = new MessageForm(inStr, 3, null, title, string.IsNullOrEmpty(knowText) ? "我知道了" : knowText);
            Show(fm, owner);
        }

        public static bool ShowQuestionYesNo(string inStr, IWin32Window owner)
        {
            return Show(new MessageForm(inStr, 4), owner) == DialogResult.Yes;
        }

        /// <summary>e.g. ShowQuestionOKCancel(agreement, "服务告知", "同意", 600, 400, false)</summary>
        public static bool ShowQuestionOKCancel(string inStr, string title, string okText, int width = 0, int height = 0, bool autoCenter = false)
        {
            MessageForm fm = new MessageForm(inStr, 5, null, title, okText, "", width, height, autoCenter);
            return Show(fm, null) == DialogResult.OK;
        }

        public static bool ShowQuestionOKCancel(string inStr, string title, string okText, string cancelText, int width = 0, int height = 0, bool autoCenter = false)
        {
            MessageForm fm = new MessageForm(inStr, 5, null, title, okText, cancelText, width, height, autoCenter);
            return Show(fm, null) == DialogResult.OK;
        }

        /// <summary>Three buttons (Yes, No, Cancel) with the given texts.</summary>
        public static DialogResult ShowChooseHandle(string inStr, IWin32Window owner, string btn1Text, string btn2Text, string btn3Text)
        {
            MessageForm fm = new MessageForm(inStr, 6);
            fm.SetButtonTexts(btn1Text, btn2Text, btn3Text);
            return Show(fm, owner);
        }

        /// <summary>
        /// Confirm/cancel box whose confirm button counts down; when it reaches zero the box closes
        /// with the given result. An empty cancel text leaves only the confirm button.
        /// </summary>
        public static DialogResult ShowCountDownInformation(string inStr, IWin32Window owner = null, string title = "", int seconds = 10, DialogResult result = DialogResult.OK, string okText = "", string cancelText = "取消")
        {
            MessageForm fm = new MessageForm(inStr, string.IsNullOrEmpty(cancelText) ? 3 : 5, null, title, okText, cancelText);
            fm.StartCountDown(seconds, result);
            return Show(fm, owner);
        }
    }
}
