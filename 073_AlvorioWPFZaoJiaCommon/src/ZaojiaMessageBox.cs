// Own code written for the build: the information box 044's BiaozhuForm shows; it hands on to MessageBoxEx.
namespace Alvorio.WPF.ZaoJia.Common
{
    public static class ZaojiaMessageBox
    {
        public static void ShowInformation(string text)
        {
            MessageBoxEx.Show(text);
        }
    }
}
