// Stands in for DSkin's design-time contracts (DSkin skin library, not served), used by 005's designers.
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    /// <summary>A control or element that DirectUI elements can be put into.</summary>
    public interface IDuiContainer { }

    /// <summary>A DSkin control whose DirectUI elements a designer edits.</summary>
    public interface IDuiDesigner
    {
        DuiBaseControl InnerDuiControl { get; }
        DuiControlCollection DUIControls { get; }
    }

    /// <summary>What a designer's mouse drag does to the selected element.</summary>
    public enum MouseOperation { None, Move, Size }
}
