/*
 * Fills a ribbon combo box from the shared DicRcjHelper.DicRcjLb_Jlds entries, keeping only those
 * that match a Cllb value and do not match a Ggmc value.
 */
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
public class CLComboBox : ComboBox
{
		public List<DicRcjLbMx> LstClRcjMx;
		public CLComboBox()
		{
			if (DicRcjHelper.DicRcjLb_Jlds != null)
			{
				List<DicRcjLbMx> list = DicRcjHelper.DicRcjLb_Jlds.LstData
				    .Where<DicRcjLbMx>((DicRcjLbMx o) => o.Cllb == Bootstrapper.StartupGuard.xgt(8559)).ToList()
				    .Where<DicRcjLbMx>((DicRcjLbMx o) => o.Ggmc != Bootstrapper.StartupGuard.xgt(8526)).ToList();
				// With no matches, ItemsSource stays unset, but the paths below are still
				// assigned.
				if (list.Count() > 0)
				{
				    base.ItemsSource = list;
				}
				base.DisplayMemberPath = Bootstrapper.StartupGuard.xgt(43182);
				base.SelectedValuePath = Bootstrapper.StartupGuard.xgt(36682);
				// The same filter builds a separate list here, which is set even when it is empty.
				LstClRcjMx = DicRcjHelper.DicRcjLb_Jlds.LstData
				    .Where<DicRcjLbMx>((DicRcjLbMx o) => o.Cllb == Bootstrapper.StartupGuard.xgt(8559)).ToList()
				    .Where<DicRcjLbMx>((DicRcjLbMx o) => o.Ggmc != Bootstrapper.StartupGuard.xgt(8526)).ToList();
			}
		}
}
}
