/*
 * Ribbon combo box listing the shared DicRcjHelper.DicRcjLb_Jlds entries whose Cllb matches one
 * looked-up value. Unlike CLComboBox, it applies no Ggmc filter and keeps no copy.
 */
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
public class JxComboBox : ComboBox
{
		public List<DicRcjLbMx> LstJxRcjMx;
		public JxComboBox()
		{
			if (DicRcjHelper.DicRcjLb_Jlds != null)
			{
			    List<DicRcjLbMx> list = DicRcjHelper.DicRcjLb_Jlds.LstData.Where<DicRcjLbMx>((DicRcjLbMx o) => o.Cllb == Bootstrapper.StartupGuard.xgt(17968)).ToList();
				// An empty result leaves ItemsSource unset.
				if (list.Count() > 0)
				{
				    base.ItemsSource = list;
				}
				base.DisplayMemberPath = Bootstrapper.StartupGuard.xgt(43182);
				base.SelectedValuePath = Bootstrapper.StartupGuard.xgt(36682);
			}
		}
}
}
