// Own code written for the build: what YssFunctions reads its unit project through and no piece of it holds --
// DataContext (an IMvvm whose CurrentGC is the unit project) and initDwgc, which getInstance calls to bind a new
// instance to its unit project.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>What the budget functions work for: the current unit project.</summary>
    public interface IMvvm
    {
        ZaoJia_Property CurrentGC { get; }
    }

    public partial class YssFunctions
    {
        public object DataContext { get; set; }

        private class DwgcContext : IMvvm
        {
            public ZaoJia_Property CurrentGC { get; set; }
        }

        /// <summary>Binds the functions to the unit project: CurrentGC reads it from then on.</summary>
        protected void initDwgc(ZaoJia_Property dwgc)
        {
            DataContext = new DwgcContext { CurrentGC = dwgc };
        }
    }
}
