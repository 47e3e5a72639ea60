// Own code written for the build: the yes/no prompt (Ezyt.Utils.DialogTip) the over-height fee dialog asks
// before taking several rows, and the texts it shows (LanguageHelper). No part holds them.
using System.Windows;

namespace Ezyt.Utils
{
    public static class DialogTip
    {
        /// <summary>Asks the question msg under the title; true when the user answers yes.</summary>
        public static bool IsExistTip(string title, string msg)
        {
            return MessageBox.Show(msg, title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>The texts of the dialogs' prompts.</summary>
    public static class LanguageHelper
    {
        public const string str_Ts = "提示";
        public const string str_CgzhysNo = "已选择多条组合运算，是否全部添加超高费？";
    }
}
