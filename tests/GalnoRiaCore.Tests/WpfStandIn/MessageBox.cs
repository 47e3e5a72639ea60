// Stand in for WPF's message box (PresentationFramework), so that a view model whose methods can ask the user
// loads under Mono. The tests take paths that ask nothing; one that asks fails here, as no one can answer.
namespace System.Windows
{
    public enum MessageBoxButton { OK = 0, OKCancel = 1, YesNoCancel = 3, YesNo = 4 }

    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }

    public enum MessageBoxImage { None = 0, Error = 16, Question = 32, Warning = 48, Information = 64 }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button)
        {
            throw new InvalidOperationException("message box in a test run: " + text);
        }

        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            throw new InvalidOperationException("message box in a test run: " + text);
        }
    }
}
