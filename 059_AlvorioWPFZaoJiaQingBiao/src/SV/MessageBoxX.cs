// Namespace Alvorio.WPF.ZaoJia.SV, which no part holds: the message box WelrimexView
// calls; it hands on to the family's MessageBoxEx (073).
using System.Windows;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.SV
{
    public static class MessageBoxX
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            return MessageBoxEx.Show(messageBoxText);
        }
    }
}
