// Own code written for the build: the name of the workset a filter run works on, which 089's
// StatisticsFilterView shows.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class FilterOptions
    {
        /// <summary>The active workset's name, or the workset name set when there is none.</summary>
        public string CurWorkSetName
        {
            get { return ActiveWorkset != null ? ActiveWorkset.Name : WorksetName; }
        }
    }
}
