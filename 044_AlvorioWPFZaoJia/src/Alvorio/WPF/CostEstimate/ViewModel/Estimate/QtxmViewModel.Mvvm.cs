// Own code written for the build: the members this QtxmViewModel's declaration promises (IMvvmData.tagGuid,
// IViewModel.LoadData, IDisposable.Dispose) and no piece of the class holds. The class holds no data here, so
// there is nothing to load or free.
namespace Alvorio.WPF.CostEstimate.ViewModel.Estimate
{
    public partial class QtxmViewModel
    {
        public string tagGuid { get; set; }

        public virtual void LoadData(string guid)
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
