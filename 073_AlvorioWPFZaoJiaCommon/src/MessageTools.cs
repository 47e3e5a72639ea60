// Own code written for the build: the message helpers 086's settlement summary page (GchzAccountMultiView) calls and
// no part holds: an information message, and a message that lists items under a heading. Both show MessageBoxEx.
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Common
{
    public static class MessageTools
    {
        public static void ShowMsgInfo(string msg)
        {
            MessageBoxEx.Show(msg, "提示");
        }

        /// <summary>Shows the heading and the items, one a line; earlyAction runs before the message, lateAction after it is closed.</summary>
        public static void ShowMessageBoxWithEm(IEnumerable<string> items, string heading, Action earlyAction = null, Action lateAction = null)
        {
            if (earlyAction != null)
                earlyAction();
            MessageBoxEx.Show(heading + Environment.NewLine + string.Join(Environment.NewLine, items ?? new string[0]), "提示");
            if (lateAction != null)
                lateAction();
        }
    }
}
