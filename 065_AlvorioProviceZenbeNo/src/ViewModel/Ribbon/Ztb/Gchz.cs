/*
 * Plain record of three public string fields and one decimal.
 */
namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
  public class Gchz
  {
    public string Bh;

    public string Mc;

    public decimal Fl;

    public string Xmlb;
  }
}
