/*
 * Describes one material cost row and matches it against quota item details, resource list items,
 * resource summaries and other rows. Each isEqual overload checks Name, Spec and Unit first, then
 * adds price, source attributes or flags depending on the overload. Any field compared by the
 * null-or-empty rule counts as equal when both sides are null or empty. CopyData fills a row from
 * a ResourceSummary, so the row then matches that summary under isEqual when Name and Unit are
 * non-null. GetHashCode mixes a wider set of fields, including Code, Remark, clid and the category
 * numbers.
 */
using Alvorio.WPF.ZaoJia;
using Alvorio.WPF.ZaoJia.Common.API.DaZhong;
using Alvorio.WPF.ZaoJia.Common.Attributes;
using Alvorio.WPF.ZaoJia.Common.Interface;
using Alvorio.WPF.ZaoJia.Common.Print;
using Alvorio.WPF.ZaoJia.Model;
using System;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace Alvorio.WPF.ZaoJia.Model
{
	[Serializable]
	public partial class MaterialCostItem : ModelBase
	{
		/// <summary>
		/// Loosest match, using only Name, Spec and Unit. Name and Unit use ordinal string Equals,
		/// so a null Name, or a null Unit once Name has matched, throws NullReferenceException.
		/// Spec matches when both sides are null or empty: Spec null against Gg "" matches, but
		/// Spec "A" against Gg null does not.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool isEqual(QuotaItemDetail rcj)
		{
			if (!(this.Name.Equals(rcj.Mc) && ((!string.IsNullOrEmpty(this.Spec) && this.Spec.Equals(rcj.Gg)) || (string.IsNullOrEmpty(this.Spec) && string.IsNullOrEmpty(rcj.Gg))) && this.Unit.Equals(rcj.Dw)))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Adds QuotaPrice, compared with decimal ==, so 12.50 equals 12.5. Supplier, Origin,
		/// Pinpai, QualityGrade, DeliveryMode and DeliveryPlace follow the same null-or-empty rule
		/// as Spec. Code and Remark are not compared.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool isEqual(ResourceListItem rcj)
		{
			if (!(this.Name.Equals(rcj.Mc) && ((!string.IsNullOrEmpty(this.Spec) && this.Spec.Equals(rcj.Gg)) || (string.IsNullOrEmpty(this.Spec) && string.IsNullOrEmpty(rcj.Gg))) && this.Unit.Equals(rcj.Dw) && this.QuotaPrice == rcj.Dej && ((!string.IsNullOrEmpty(this.Supplier) && this.Supplier.Equals(rcj.Gys)) || (string.IsNullOrEmpty(this.Supplier) && string.IsNullOrEmpty(rcj.Gys))) && ((!string.IsNullOrEmpty(this.Origin) && this.Origin.Equals(rcj.Cd)) || (string.IsNullOrEmpty(this.Origin) && string.IsNullOrEmpty(rcj.Cd))) && ((!string.IsNullOrEmpty(this.Pinpai) && this.Pinpai.Equals(rcj.Pinpai)) || (string.IsNullOrEmpty(this.Pinpai) && string.IsNullOrEmpty(rcj.Pinpai))) && ((!string.IsNullOrEmpty(this.QualityGrade) && this.QualityGrade.Equals(rcj.Zldj)) || (string.IsNullOrEmpty(this.QualityGrade) && string.IsNullOrEmpty(rcj.Zldj))) && ((!string.IsNullOrEmpty(this.DeliveryMode) && this.DeliveryMode.Equals(rcj.DeliveryMode)) || (string.IsNullOrEmpty(this.DeliveryMode) && string.IsNullOrEmpty(rcj.DeliveryMode))) && ((!string.IsNullOrEmpty(this.DeliveryPlace) && this.DeliveryPlace.Equals(rcj.DeliveryPlace)) || (string.IsNullOrEmpty(this.DeliveryPlace) && string.IsNullOrEmpty(rcj.DeliveryPlace)))))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Uses the same field set and rules as the ResourceListItem overload, read from a
		/// ResourceSummary. CopyData writes every one of these fields, so a row filled from a
		/// summary matches it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool isEqual(ResourceSummary rcj)
		{
			if (!(this.Name.Equals(rcj.Mc) && ((!string.IsNullOrEmpty(this.Spec) && this.Spec.Equals(rcj.Gg)) || (string.IsNullOrEmpty(this.Spec) && string.IsNullOrEmpty(rcj.Gg))) && this.Unit.Equals(rcj.Dw) && this.QuotaPrice == rcj.Dej && ((!string.IsNullOrEmpty(this.Supplier) && this.Supplier.Equals(rcj.Gys)) || (string.IsNullOrEmpty(this.Supplier) && string.IsNullOrEmpty(rcj.Gys))) && ((!string.IsNullOrEmpty(this.Origin) && this.Origin.Equals(rcj.Cd)) || (string.IsNullOrEmpty(this.Origin) && string.IsNullOrEmpty(rcj.Cd))) && ((!string.IsNullOrEmpty(this.Pinpai) && this.Pinpai.Equals(rcj.Pinpai)) || (string.IsNullOrEmpty(this.Pinpai) && string.IsNullOrEmpty(rcj.Pinpai))) && ((!string.IsNullOrEmpty(this.QualityGrade) && this.QualityGrade.Equals(rcj.Zldj)) || (string.IsNullOrEmpty(this.QualityGrade) && string.IsNullOrEmpty(rcj.Zldj))) && ((!string.IsNullOrEmpty(this.DeliveryMode) && this.DeliveryMode.Equals(rcj.DeliveryMode)) || (string.IsNullOrEmpty(this.DeliveryMode) && string.IsNullOrEmpty(rcj.DeliveryMode))) && ((!string.IsNullOrEmpty(this.DeliveryPlace) && this.DeliveryPlace.Equals(rcj.DeliveryPlace)) || (string.IsNullOrEmpty(this.DeliveryPlace) && string.IsNullOrEmpty(rcj.DeliveryPlace)))))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Overwrites the descriptive fields, including Code, Remark and SortNo, from the summary,
		/// and copies nulls as they are. The three flags, IsChaiFen, both category numbers and the
		/// clid fields keep their previous values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyData(ResourceSummary rcj)
		{
			this.Code = rcj.Bh;
			this.Name = rcj.Mc;
			this.Spec = rcj.Gg;
			this.Unit = rcj.Dw;
			this.QuotaPrice = rcj.Dej;
			this.Supplier = rcj.Gys;
			this.Origin = rcj.Cd;
			this.Pinpai = rcj.Pinpai;
			this.QualityGrade = rcj.Zldj;
			this.Remark = rcj.Bz;
			this.DeliveryMode = rcj.DeliveryMode;
			this.DeliveryPlace = rcj.DeliveryPlace;
			this.SortNo = rcj.SortNo;
		}

		/// <summary>
		/// Strictest overload: the ResourceListItem field set plus IsProvisional, IsOwnerSupplied
		/// and IsOwnerMatched. IsChaiFen, Code, Remark, the categories and clid are not compared.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool isEqual(MaterialCostItem rcj)
		{
			if (!(this.Name.Equals(rcj.Name) && ((!string.IsNullOrEmpty(this.Spec) && this.Spec.Equals(rcj.Spec)) || (string.IsNullOrEmpty(this.Spec) && string.IsNullOrEmpty(rcj.Spec))) && this.Unit.Equals(rcj.Unit) && this.QuotaPrice == rcj.QuotaPrice && ((!string.IsNullOrEmpty(this.Supplier) && this.Supplier.Equals(rcj.Supplier)) || (string.IsNullOrEmpty(this.Supplier) && string.IsNullOrEmpty(rcj.Supplier))) && ((!string.IsNullOrEmpty(this.Origin) && this.Origin.Equals(rcj.Origin)) || (string.IsNullOrEmpty(this.Origin) && string.IsNullOrEmpty(rcj.Origin))) && ((!string.IsNullOrEmpty(this.Pinpai) && this.Pinpai.Equals(rcj.Pinpai)) || (string.IsNullOrEmpty(this.Pinpai) && string.IsNullOrEmpty(rcj.Pinpai))) && ((!string.IsNullOrEmpty(this.QualityGrade) && this.QualityGrade.Equals(rcj.QualityGrade)) || (string.IsNullOrEmpty(this.QualityGrade) && string.IsNullOrEmpty(rcj.QualityGrade))) && ((!string.IsNullOrEmpty(this.DeliveryMode) && this.DeliveryMode.Equals(rcj.DeliveryMode)) || (string.IsNullOrEmpty(this.DeliveryMode) && string.IsNullOrEmpty(rcj.DeliveryMode))) && ((!string.IsNullOrEmpty(this.DeliveryPlace) && this.DeliveryPlace.Equals(rcj.DeliveryPlace)) || (string.IsNullOrEmpty(this.DeliveryPlace) && string.IsNullOrEmpty(rcj.DeliveryPlace))) && this.IsProvisional == rcj.IsProvisional && this.IsOwnerSupplied == rcj.IsOwnerSupplied && this.IsOwnerMatched == rcj.IsOwnerMatched))
			{
				return false;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// Uses a 17/31 fold: each value in turn is mixed in as num * 31 + its hash, and a null
			// contributes 0. unchecked lets overflow wrap instead of throwing. For example, a null
			// Code gives 17 * 31 + 0 = 527 before Name is mixed in.
			int num = 17;
			// Boxing the fields into one array lets strings, the decimal and the ints share one
			// loop. The order matters, since swapping two entries can change the result.
			foreach (object value in new object[]
			{
				this.Code,
				this.Name,
				this.Spec,
				this.Unit,
				this.QuotaPrice,
				this.Origin,
				this.Supplier,
				this.Pinpai,
				this.QualityGrade,
				this.Remark,
				this.DeliveryMode,
				this.DeliveryPlace,
				this.clid,
				this.ResourceCategory,
				this.ResourceCategoryDetail
			})
			{
				num = unchecked(num * 31 + ((value != null) ? value.GetHashCode() : 0));
			}
			return num;
		}

		/// <summary>
		/// Each printable property carries a PrintSource with a caption and the short key that also
		/// names its backing field. The getters and setters only read and assign, with no
		/// validation.
		/// </summary>
		[PrintSource("编号", "Bh", 2, 3)]
		public string Code
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Bh;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._Bh = value;
			}
		}

		[PrintSource("名称", "Mc", 2, 3)]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Mc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._Mc = value;
			}
		}

		[PrintSource("规格", "Gg", 2, 3)]
		public string Spec
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Gg;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._Gg = value;
			}
		}

		[PrintSource("单位", "Dw", 2, 3)]
		public string Unit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Dw;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._Dw = value;
			}
		}

		/// <summary>
		/// Being decimal, the price is compared exactly in isEqual, with no floating-point
		/// rounding.
		/// </summary>
		[PrintSource("定额价", "Dej", 2, 3)]
		public decimal QuotaPrice
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Dej;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._Dej = value;
			}
		}

		[PrintSource("供应商", "Gys", 2, 3)]
		public string Supplier
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Gys;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._Gys = value;
			}
		}

		[PrintSource("产地", "Cd", 2, 3)]
		public string Origin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Cd;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._Cd = value;
			}
		}

		[PrintSource("品牌", "Pinpai", 2, 3)]
		public string Pinpai
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Pinpai;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._Pinpai = value;
			}
		}

		[PrintSource("质量等级", "Zldj", 2, 3)]
		public string QualityGrade
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Zldj;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._Zldj = value;
			}
		}

		[PrintSource("备注", "Bz", 2, 3)]
		public string Remark
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Bz;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._Bz = value;
			}
		}

		[PrintSource("交货方式", "DeliveryMode", 2, 3)]
		public string DeliveryMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._DeliveryMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._DeliveryMode = value;
			}
		}

		[PrintSource("送达地点", "DeliveryPlace", 2, 3)]
		public string DeliveryPlace
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._DeliveryPlace;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._DeliveryPlace = value;
			}
		}

		/// <summary>
		/// ResourceCategory and ResourceCategoryDetail feed GetHashCode, but no isEqual overload
		/// compares them and CopyData does not set them.
		/// </summary>
		public int ResourceCategory
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ResourceCategory;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ResourceCategory = value;
			}
		}

		public int ResourceCategoryDetail
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ResourceCategoryDetail;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ResourceCategoryDetail = value;
			}
		}

		/// <summary>
		/// Neither compared, hashed nor copied, so it has no effect on matching.
		/// </summary>
		public bool IsChaiFen
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._IsChaiFen;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._IsChaiFen = value;
			}
		}

		/// <summary>
		/// IsProvisional, IsOwnerSupplied and IsOwnerMatched are compared only by the
		/// MaterialCostItem overload. They are not hashed and not set by CopyData.
		/// </summary>
		public bool IsProvisional
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._IsZg;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._IsZg = value;
			}
		}

		public bool IsOwnerSupplied
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._IsJg;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._IsJg = value;
			}
		}

		public bool IsOwnerMatched
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._IsJp;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._IsJp = value;
			}
		}

		/// <summary>
		/// Leaves every string null, so calling any isEqual overload before Name is set throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MaterialCostItem()
		{
		}

		public int const_clid;

		/// <summary>
		/// Hashed by GetHashCode, but never compared and never written by CopyData.
		/// </summary>
		public int clid;

		private string _Bh;

		private string _Mc;

		private string _Gg;

		private string _Dw;

		private decimal _Dej;

		private string _Gys;

		private string _Cd;

		private string _Pinpai;

		private string _Zldj;

		private string _Bz;

		private string _DeliveryMode;

		private string _DeliveryPlace;

		private int _ResourceCategory;

		private int _ResourceCategoryDetail;

		private bool _IsChaiFen;

		/// <summary>
		/// _IsZg, _IsJg and _IsJp back IsProvisional, IsOwnerSupplied and IsOwnerMatched
		/// respectively.
		/// </summary>
		private bool _IsZg;

		private bool _IsJg;

		private bool _IsJp;
	}
}
