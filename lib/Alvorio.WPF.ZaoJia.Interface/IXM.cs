// Own code written for the build: an open project as the sheet view models (044 CostSheetViewModel) get it from
// Core.CommonClass; no part holds it.
namespace Alvorio.WPF.ZaoJia.Interface
{
    public interface IXM
    {
        /// <summary>The project's data (an XmProject_Data).</summary>
        object xmObj { get; }
    }
}
