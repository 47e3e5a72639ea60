// Stand in for the WPF controls of PresentationFramework that the bid-check tool's check runs (103's
// OldQBListCheck) take for their progress display (Mono test run only; the tests pass none).
namespace System.Windows.Controls
{
    public class TextBlock
    {
    }

    public class ProgressBar
    {
    }

    public class Label
    {
    }
}
