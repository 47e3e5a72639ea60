/*
 * Holds a lock flag, which starts as true, alongside a property object and a cost item; the setter
 * only stores the value.
 */
namespace Alvorio.WPF.ZaoJia.ViewModel.Gchz
{
    public partial class LockQdShow : Model.ModelBase
    {
        private bool _IsLock = true;

        public bool IsLock
        {
            get { return _IsLock; }
            set { _IsLock = value; }
        }

        public Model.ZaoJia_Property Property { get; set; }

        public Model.CostItem Detail { get; set; }

    }
}
