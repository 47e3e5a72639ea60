// The progress-bar states FireProcessChanged takes (callers pass SetVal and End).
namespace PririNia
{
    public enum ProcessState
    {
        SetVal,
        End
    }
}
