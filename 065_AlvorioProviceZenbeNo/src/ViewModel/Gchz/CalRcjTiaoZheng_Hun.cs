/*
 * Overrides the base TzZgjcl with an empty body, so calling it changes nothing.
 */
namespace Alvorio.Provice.ZenbeNo.ViewModel.Gchz
{
	using Alvorio.WPF.ZaoJia.Model;
	using Alvorio.WPF.ZaoJia.ViewModel.Gchz;
	public class CalRcjTiaoZheng_Hun : CalRcjTiaoZheng
	{
		public override void TzZgjcl(ZaoJia_GC_Dezc rcj, decimal oldXxj)
		{
		}
	}
}
