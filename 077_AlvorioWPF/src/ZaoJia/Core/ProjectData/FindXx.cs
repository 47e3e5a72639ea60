/*
 * An event-argument bag of public fields and two properties: search inputs such as txtSearch and
 * numeric categories, selected Dwgj, RcjMx and BillItem rows, a MessageBoxResult and several bool
 * flags.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
public partial class FindXx : System.EventArgs
{
		public string Qdgf;
		public string DekID;
		public string NeedPosBh;
		public string NeedPosMyClBh;
		public int RcjLb;
		public bool ThOrFsForDouble;
		public string ZjhorFlBh;
		public string txtSearch;
		public int Qdlb;
		public int Cslb;
		public string strName;
		private int displayWhichTab;
		private List<EnumFindXxSwitch> lstEnumFindXxSwitch;
		/// <summary>
		/// This starts as MessageBoxResult.None, the enum default, until it is assigned.
		/// </summary>
		public System.Windows.MessageBoxResult DlgResult;
		public EnumThOrFs enumThOrFs;
		public List<CostItem> listRcjMx;
		public ZaoJia_De_Dwgj selDwgjItem;
		public BillItem selQdxmItem;
		public List<ZaoJia_De_RcjMx> ListselRcjItem;
		public List<ZaoJia_De_Dwgj> ListselDwgjItem;
		public List<BillItem> ListselQdxmItem;
		public bool NeedDealByGcRcj;
		public bool NeedSetNewBh;
		public int QdId;
		/// <summary>
		/// Only this and LstEnumFindXxSwitch wrap private fields; every other member is a public
		/// field.
		/// </summary>
		public int DisplayWhichTab
		{
			get
			{
			    return displayWhichTab;
			}
			set
			{
				displayWhichTab = value;
			}
		}

		public List<EnumFindXxSwitch> LstEnumFindXxSwitch
		{
			get
			{
				return lstEnumFindXxSwitch;
			}
			set
			{
				lstEnumFindXxSwitch = value;
			}
		}
		public FindXx()
		{
		}
}
}
