// Own code written for the build: the add-user-quota window's view model that a province plug-in overrides
// (065's AddUserDeViewModel_Hun); only its LoadData overloads, left to each province.
namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>Fills the add-user-quota (补充定额) window from a code, name, unit and material price.</summary>
    public abstract class AddUserDeViewModel
    {
        public abstract void LoadData(string Bh, int rcjlb = 0);

        public abstract void LoadData(string Bh, string Mc, string Dw, string QdZhmc, int rcjlb = 0);

        public abstract void LoadData(string Bh, string Mc, string Dw, decimal Clf, string QdZhmc, int rcjlb = 0);
    }
}
