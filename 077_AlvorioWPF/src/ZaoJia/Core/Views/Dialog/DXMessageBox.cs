// Own code written for the build: the dialog helper LoginWindow and InputPassword call (no part holds it).
// Show hands on to 073's MessageBoxEx; IsChinese tells whether the user interface language is Chinese.
using System.Globalization;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Common.Controller.Dialog
{
    public static class DXMessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            return Alvorio.WPF.ZaoJia.Common.MessageBoxEx.Show(messageBoxText);
        }

        public static bool IsChinese()
        {
            return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh";
        }
    }
}
