// Own code written for the build: the members FzViewModel's declaration promises (IMvvmData.tagGuid,
// IViewModel.LoadData, IDisposable.Dispose) and no piece of the class holds; the factory sets tagGuid and calls
// LoadData and Dispose; and ResetView, which the static constructor calls. FzViewModel keeps no data or view
// state of its own here, so there is nothing to load, reset or free.
namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class FzViewModel
    {
        public string tagGuid { get; set; }

        static void ResetView()
        {
        }

        public virtual void LoadData(string guid)
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
