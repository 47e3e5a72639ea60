// Own code written for the build: a mix version's (配比) row as the province's sample-data dialog lists it
// (065 YbsjViewModel_Hun): whether it is chosen, its total and the value taken from it, and the quota main
// materials made for it.
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_De_RcjMx
    {
        public bool BSelFlag { get; set; }
        public decimal ZongJia { get; set; }
        public decimal Data { get; set; }
        public ObservableCollection<CostItem> DeZc { get; set; } = new ObservableCollection<CostItem>();
    }
}
