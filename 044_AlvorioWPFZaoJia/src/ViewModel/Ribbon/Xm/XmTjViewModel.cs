/*
 * Holds view-model state for a project summary view. This state is a project tree and an info list
 * taken from a project data object, a set of decimal coefficients, and flags and visibilities the
 * view binds to. XmJsYdSetData.IsStaticPriceJs is read only in the constructor, so its value at
 * construction decides whether most features start disabled. LoadData fills the data, tree and tab
 * index from one project and leaves the info list empty. For one ProjectInfoItem,
 * SetQfValueByDefault fills its rate values from ZaoJiaUtil.GetQfbl. GetQfValue then passes those
 * values, each with a marker string, to ZaoJiaUtil.SetZUQFValueAndZJ along with a rate dictionary.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Jjcx;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Xm
{
	public partial class XmTjViewModel : ModelBase
	{
		/// <summary>
		/// Chooses which GetQfValue blocks run. The shown code tests only for Before and All, so
		/// None and After leave the dictionary untouched.
		/// </summary>
		public enum QfSetItem
		{
			None,
			Before,
			After,
			All
		}

		private ObservableCollection<ProjectTreeItem> _ProjectTree;

		private ObservableCollection<ProjectInfoItem> _ProjectInfo;

		private int _intTabIndex;

		private OperationStateEnum _enumCZZT;

		private ObservableCollection<FeeSummary> _ListFltz;

		private decimal _zmXS;

		private decimal _rgdjXS;

		private decimal _fcdjXS;

		private decimal _jxdjXS;

		private decimal _zcdjXS;

		private decimal _sbdjXS;

		private decimal _rghlXS;

		private decimal _fchlXS;

		private decimal _jxhlXS;

		private decimal _zchlXS;

		private decimal _sbhlXS;

		/// <summary>
		/// All six flags start true and all three visibilities start Visible. They change only in
		/// the constructor or through the public setters.
		/// </summary>
		private bool _bolJg = true;

		private bool _bolZg = true;

		private bool _bolJp = true;

		private bool _bolRg = true;

		private bool _bolFbfx = true;

		private bool _bolDjcs = true;

		private Visibility _visZg = Visibility.Visible;

		private Visibility _visJg = Visibility.Visible;

		private Visibility _visJp = Visibility.Visible;

		/// <summary>
		/// None of these setters raises a change event itself, so a bound view sees a new value
		/// only when it reads the property again.
		/// </summary>
		public ObservableCollection<ProjectTreeItem> ProjectTree
		{
			get { return _ProjectTree; }
			set { _ProjectTree = value; }
		}

		public ObservableCollection<ProjectInfoItem> ProjectInfo
		{
			get { return _ProjectInfo; }
			set { _ProjectInfo = value; }
		}

		public XmProject_Data ProjectData
		{
			get;
			set;
		}

		public int intTabIndex
		{
			get { return _intTabIndex; }
			set { _intTabIndex = value; }
		}

		public ObservableCollection<FeeSummary> ListFltz
		{
			get { return _ListFltz; }
			set { _ListFltz = value; }
		}

		public decimal ZmCoefficient
		{
			get { return _zmXS; }
			set { _zmXS = value; }
		}

		public decimal LaborPriceCoefficient
		{
			get { return _rgdjXS; }
			set { _rgdjXS = value; }
		}

		public decimal AuxMaterialPriceCoefficient
		{
			get { return _fcdjXS; }
			set { _fcdjXS = value; }
		}

		public decimal MachineryPriceCoefficient
		{
			get { return _jxdjXS; }
			set { _jxdjXS = value; }
		}

		public decimal MainMaterialPriceCoefficient
		{
			get { return _zcdjXS; }
			set { _zcdjXS = value; }
		}

		public decimal EquipmentPriceCoefficient
		{
			get { return _sbdjXS; }
			set { _sbdjXS = value; }
		}

		public decimal LaborContentCoefficient
		{
			get { return _rghlXS; }
			set { _rghlXS = value; }
		}

		public decimal AuxMaterialContentCoefficient
		{
			get { return _fchlXS; }
			set { _fchlXS = value; }
		}

		public decimal MachineryContentCoefficient
		{
			get { return _jxhlXS; }
			set { _jxhlXS = value; }
		}

		public decimal MainMaterialContentCoefficient
		{
			get { return _zchlXS; }
			set { _zchlXS = value; }
		}

		public decimal EquipmentContentCoefficient
		{
			get { return _sbhlXS; }
			set { _sbhlXS = value; }
		}

		public bool IsPriceEnabled
		{
			get { return _bolJg; }
			set { _bolJg = value; }
		}

		public bool IsLaborEnabled
		{
			get { return _bolZg; }
			set { _bolZg = value; }
		}

		public bool IsComparisonEnabled
		{
			get { return _bolJp; }
			set { _bolJp = value; }
		}

		public bool IsLaborDetailEnabled
		{
			get { return _bolRg; }
			set { _bolRg = value; }
		}

		public bool IsSubdivisionEnabled
		{
			get { return _bolFbfx; }
			set { _bolFbfx = value; }
		}

		public bool IsUnitPriceParamEnabled
		{
			get { return _bolDjcs; }
			set { _bolDjcs = value; }
		}

		public Visibility LaborVisibility
		{
			get { return _visZg; }
			set { _visZg = value; }
		}

		public Visibility PriceVisibility
		{
			get { return _visJg; }
			set { _visJg = value; }
		}

		public Visibility ComparisonVisibility
		{
			get { return _visJp; }
			set { _visJp = value; }
		}

		public XmTjViewModel()
		{
			if (XmJsYdSetData.IsStaticPriceJs)
			{
				// The chained assignment hands false leftward, so all six flags end false.
				// ComparisonVisibility is not collapsed here and stays Visible.
				IsPriceEnabled = IsLaborEnabled = IsComparisonEnabled = IsLaborDetailEnabled = IsSubdivisionEnabled = IsUnitPriceParamEnabled = false;
				PriceVisibility = LaborVisibility = Visibility.Collapsed;
			}
		}

		public virtual void LoadData(XmProject_Data _gXM)
		{
			ProjectData = _gXM;
			// Restores the tab that was last open for this project.
			intTabIndex = _gXM.intLastTableIndex;
			ProjectTree = _gXM.ProjectTree;
			// The null argument picks the one-parameter overload, which returns a new empty
			// collection, so ProjectInfo is empty after every load.
			ProjectInfo = CreateProjectInfoItem(null);
		}

		private ProjectInfoItem CreateProjectInfoItem(ZaoJia_Property a, ProjectInfoItem b, XmProject_Data c)
		{
			return new ProjectInfoItem(a, b);
		}

		private ObservableCollection<ProjectInfoItem> CreateProjectInfoItem(ProjectInfoItem a)
		{
			return new ObservableCollection<ProjectInfoItem>();
		}

		protected virtual void CalculateFees(ObservableCollection<ProjectInfoItem> ProjectInfo)
		{
		}

		/// <summary>
		/// For example, a key whose entry has Num_Value 3.5 returns 3.5, while a missing key
		/// returns 0. An absent rate and a zero rate therefore look the same to the caller.
		/// </summary>
		public decimal GetBLvalue(Dictionary<string, ZaoJia_GC_Qfblb> DicQfblb, string key)
		{
			if (DicQfblb.ContainsKey(key))
			{
				return DicQfblb[key].Num_Value;
			}
			return 0m;
		}

		public virtual void GetFyAfterCal(XmProject_Data gXM, string GcGuid, bool bolPreview, bool bolDwgc = true)
		{
		}

		/// <summary>
		/// The first three blocks each need Lx to be Before or All and both the item's switch and
		/// its matching hl switch to be true. The fourth block needs only ZjFbfxxs. An exception
		/// goes to ExceptionManager and is not rethrown, so the remaining blocks are skipped and
		/// the caller gets no signal.
		/// </summary>
		public virtual void GetQfValue(ProjectInfoItem pi, Dictionary<string, ZaoJia_GC_Qfblb> DicQfblb, QfSetItem Lx)
		{
			try
			{
				if ((Lx == QfSetItem.Before || Lx == QfSetItem.All) && pi.ZjRgof && pi.ZjRgofhl)
				{
					ZaoJiaUtil.SetZUQFValueAndZJ(DicQfblb, pi.ZjRgofhlValue, "删除Z0");
					ZaoJiaUtil.SetZUQFValueAndZJ(DicQfblb, pi.ZjRgofValue, "删除Z0");
				}
				if ((Lx == QfSetItem.Before || Lx == QfSetItem.All) && pi.ZjZgof && pi.ZjZgofhl)
				{
					ZaoJiaUtil.SetZUQFValueAndZJ(DicQfblb, pi.ZjZgofhlValue, "删除Z2");
					// The Z2 block passes ZjZgofhlValue, ZjZchl and ZjZgofValue in that order.
					ZaoJiaUtil.SetZUQFValueAndZJ(DicQfblb, pi.ZjZchl, "Z2");
					ZaoJiaUtil.SetZUQFValueAndZJ(DicQfblb, pi.ZjZgofValue, "删除Z2");
				}
				if ((Lx == QfSetItem.Before || Lx == QfSetItem.All) && pi.ZjKsfj && pi.ZjKsfjhl)
				{
					ZaoJiaUtil.SetZUQFValueAndZJ(DicQfblb, pi.ZjKsfjhl1Value, "删除Z4");
				}
				if ((Lx == QfSetItem.Before || Lx == QfSetItem.All) && pi.ZjFbfxxs)
				{
					ZaoJiaUtil.SetZUQFValueAndZJ(DicQfblb, pi.ZjFbfxLx, "删除Z2");
				}
			}
			catch (Exception ex)
			{
				new ExceptionManager().ManageException(ex);
			}
		}

		/// <summary>
		/// Uses the same switch pairs as GetQfValue and looks each value up by pi.XMGuid plus a
		/// type field. Running it first fills the values GetQfValue will pass on.
		/// </summary>
		public void SetQfValueByDefault(ProjectInfoItem pi)
		{
			if (pi.ZjRgof && pi.ZjRgofhl)
			{
				pi.ZjRgofValue = ZaoJiaUtil.GetQfbl(pi.XMGuid, pi.ZjRgofLX);
				// The hl value is copied from the lookup just made, so the two start equal.
				pi.ZjRgofhlValue = pi.ZjRgofValue;
			}
			if (pi.ZjZgof && pi.ZjZgofhl)
			{
				pi.ZjZgofValue = ZaoJiaUtil.GetQfbl(pi.XMGuid, pi.ZjZgofLX);
				pi.ZjZgofhlValue = pi.ZjZgofValue;
				// Looked up with the same ZjZgofLX key as ZjZgofValue.
				pi.ZjZchl = ZaoJiaUtil.GetQfbl(pi.XMGuid, pi.ZjZgofLX);
			}
			if (pi.ZjKsfj && pi.ZjKsfjhl)
			{
				pi.ZjKsfjhl1Value = ZaoJiaUtil.GetQfbl(pi.XMGuid, pi.ZjKsfjLX);
			}
			if (pi.ZjFbfxxs)
			{
				// ZjFbfxLx is both the lookup key and the field written, so its value is replaced
				// by the result. A later call would look up with that new value.
				pi.ZjFbfxLx = ZaoJiaUtil.GetQfbl(pi.XMGuid, pi.ZjFbfxLx);
			}
		}
	}
}
