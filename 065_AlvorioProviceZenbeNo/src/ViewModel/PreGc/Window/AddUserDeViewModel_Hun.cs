/*
 * Subclass of AddUserDeViewModel that overrides all three LoadData overloads with empty bodies, so
 * calls load nothing and the base versions never run.
 */
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.Provice.ZenbeNo.ViewModel.PreGc.Window
{
  public class AddUserDeViewModel_Hun : AddUserDeViewModel
  {
    public override void LoadData(string Bh, int rcjlb = 0)
    {
    }

    public override void LoadData(string Bh, string Mc, string Dw, string QdZhmc, int rcjlb = 0)
    {
    }

    public override void LoadData(string Bh, string Mc, string Dw, decimal Clf, string QdZhmc, int rcjlb = 0)
    {
    }
  }
}
