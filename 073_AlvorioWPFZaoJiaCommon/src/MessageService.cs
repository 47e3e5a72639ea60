// Own code written for the build: the message service a province's bill sheet (065 QdxmViewModel_Hun) tells the
// user through; it shows the text in the program's message box.
namespace Alvorio.WPF.ZaoJia.Common
{
    public static class MessageService
    {
        public static void ShowMessage(string message)
        {
            MessageBoxEx.Show(message);
        }
    }
}
