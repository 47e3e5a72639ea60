/*
 * Holds one selected CostItem, SelDezc, together with a list of selected CostItems, through plain
 * get/set wrappers. Both start as null.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
public class DezcSelectedItems
{
		private CostItem selDezc;

		private List<CostItem> selItems;

		public CostItem SelDezc
		{
			get
			{
				return selDezc;
			}
			set
			{
				selDezc = value;
			}
		}

		public List<CostItem> SelItems
		{
			get
			{
				return selItems;
			}
			set
			{
				selItems = value;
			}
		}
		public DezcSelectedItems()
		{
		}
}
}
