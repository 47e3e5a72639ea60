// Own code written for the build: the member ZaoJia_Gc_Jzgc's text properties read their stored value through.
namespace Alvorio.Provice.ZenbeNo.ViewModel.Gcxx
{
    public partial class ZaoJia_Gc_Jzgc
    {
        /// <summary>The text the grid shows for a stored value: the stored choice itself (the grid's choices
        /// are stored as their text, so no id table is needed); "" for none.</summary>
        string UFTypeIdToText(string value)
        {
            return value ?? "";
        }
    }
}
