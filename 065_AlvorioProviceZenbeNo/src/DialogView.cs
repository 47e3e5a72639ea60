// Own code written for the build: the prompt DataToGc_Hun shows when a bill item was already imported; the user
// refuses (0) or goes on (1). Written from that caller; it shows the question in 077's ConfirmView.
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.Provice.ZenbeNo
{
    public class DialogView
    {
        private int res;

        /// <param name="message">The question.</param>
        /// <param name="res">The answer kept when the window is closed without a choice.</param>
        /// <param name="detail">What the question is about (the item's code), shown after it.</param>
        public void ShowMessageRefuse(string message, int res, string detail)
        {
            this.res = res;
            ConfirmView view = new ConfirmView(string.IsNullOrEmpty(detail) ? message : message + "：" + detail + "，是否继续？", "继续", "取消", false, "提示");
            view.ShowDialog();
            if (view.IsAccept.HasValue)
                this.res = view.IsAccept.Value ? 1 : 0;
        }

        /// <summary>The answer: 0 refuses, 1 goes on.</summary>
        public int GetRes()
        {
            return res;
        }
    }
}
