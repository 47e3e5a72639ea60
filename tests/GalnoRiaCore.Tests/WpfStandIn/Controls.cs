// Stand in for the WPF controls of PresentationFramework that the bid-check tool's check runs (103's
// OldQBListCheck) take for their progress display, and the base of the split button that 086's comparison
// methods take (Mono test run only; the tests pass none).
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

    /// <summary>The base of the Actipro split button that the settlement comparison's methods take.</summary>
    public class MenuItem
    {
    }
}
