using System;
using System.Collections.Generic;

using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;

using TbReQzdy = Alvorio.WPF.ZaoJia.Model.ZaoJia_GC_ReQzdy;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Rcjhz
{
	/// <summary>
	/// Regional subclass that changes no behaviour: both recover methods pass every argument
	/// straight to the base, so edits here affect only this region's instances.
	/// </summary>
	public class ReQzdyViewModel_Hun : ReQzdyViewModel
	{
		#region --- 实例构造 ---

		public ReQzdyViewModel_Hun()
		{
		}

		/// <summary>
		/// 恢复到原来的老状态
		/// </summary>
		/// <param name="ReCl">计划</param>
		/// <param name="hasQzdy">区值栋洋集合</param>
		/// <param name="ListDe">集合数据</param>
		/// <param name="bolAll">是否生成全部数据</param>
		public override void RecoverUnifromOldType(TbReQzdy ReCl, List<Tuple<int, int>> hasQzdy, List<int> ListDe, bool bolAll = true)
		{
			// Pass bolAll through unchanged so the base keeps deciding between full and partial
			// regeneration.
			base.RecoverUnifromOldType(ReCl, hasQzdy, ListDe, bolAll);
		}
		/// <summary>
		/// 恢复到新的状态
		/// </summary>
		/// <param name="ReCl">计划</param>
		/// <param name="hasQzdy">区值栋洋集合</param>
		/// <param name="ListDe">集合数据</param>
		/// <param name="bolAll">是否生成全部数据</param>
		public override void RecoverUnifromNewType(TbReQzdy ReCl, List<Tuple<int, int>> hasQzdy, List<int> ListDe, bool bolAll = true)
		{
			// Delegates entirely to the base; the default bolAll of true applies when callers omit
			// it.
			base.RecoverUnifromNewType(ReCl, hasQzdy, ListDe, bolAll);
		}
		#endregion
	}
}
