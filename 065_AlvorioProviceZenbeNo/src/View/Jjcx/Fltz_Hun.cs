/*
 * Holds one per-project row of cost adjustment data as a ModelBase: the project name and guid, the
 * program name, a Qfid key and a set of decimal fee amounts. Every member is an auto-property with
 * no logic, so values start as null, 0 or false until a caller fills them. Qfid, Glf, Lr, Yh, FY1
 * to FY9, SJ and FJS match MyJjcxFl_Hun's members by name and type.
 */
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Extension.Reports;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.Provice.ZenbeNo.View.Jjcx
{
	/// <summary>
	/// 分类（调整）
	/// </summary>
	public partial class Fltz_Hun : ModelBase
	{
		/// <summary>
		/// 工程名
		/// </summary>
		public string GcMc
		{
			get;
			set;
		}
		/// <summary>
		/// This is a plain bool with no change logic of its own, and it starts false.
		/// </summary>
		public bool IsSelected
		{
			get;
			set;
		}
		/// <summary>
		/// 计价程序名
		/// </summary>
		public string JjcxMc
		{
			get;
			set;
		}
		/// <summary>
		/// 工程guid
		/// </summary>
		public string GcGuid
		{
			get;
			set;
		}
		public string Zcwj
		{
			get;
			set;
		}
		/// <summary>
		/// 取费ID
		/// </summary>
		public int Qfid
		{
			get;
			set;
		}
		/// <summary>
		/// 管理费
		/// </summary>
		public decimal Glf
		{
			get;
			set;
		}
		/// <summary>
		/// 利润
		/// </summary>
		public decimal Lr
		{
			get;
			set;
		}
		/// <summary>
		/// 风险费
		/// </summary>
		public decimal Fxf
		{
			get;
			set;
		}
		/// <summary>
		/// 材料风险费
		/// </summary>
		public decimal ClFxf
		{
			get;
			set;
		}
		/// <summary>
		/// 机械风险费
		/// </summary>
		public decimal JxFxf
		{
			get;
			set;
		}
		public decimal Zhf
		{
			get;
			set;
		}
		public decimal Yh
		{
			get;
			set;
		}
		/// <summary>
		/// FY1 through FY9 are nine decimal slots of the same shape, and each starts at 0.
		/// </summary>
		public decimal FY1
		{
			get;
			set;
		}
		public decimal FY2
		{
			get;
			set;
		}
		public decimal FY3
		{
			get;
			set;
		}
		public decimal FY4
		{
			get;
			set;
		}
		public decimal FY5
		{
			get;
			set;
		}
		public decimal FY6
		{
			get;
			set;
		}
		public decimal FY7
		{
			get;
			set;
		}
		public decimal FY8
		{
			get;
			set;
		}
		public decimal FY9
		{
			get;
			set;
		}
		public decimal SJ
		{
			get;
			set;
		}
		public decimal FJS
		{
			get;
			set;
		}
		/// <summary>
		/// Like IsSelected, this starts false, and nothing in this class sets it.
		/// </summary>
		public bool Mrqf
		{
			get;
			set;
		}
	}
}
