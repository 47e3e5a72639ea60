/*
 * Holds one fee summary row as a ModelBase, keyed by the integer Qfid and labelled by project
 * type, category and description strings. Its decimal members Glf, Lr, Yh, FY1 to FY9, SJ and FJS
 * repeat Fltz_Hun's by name and type, but this class has no Fxf, ClFxf, JxFxf or Zhf. All members
 * are auto-properties without logic, so strings start null and decimals start at 0.
 */
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Extension.Reports;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.Provice.ZenbeNo.View.Jjcx
{
	/// <summary>
	/// 计价表费用汇总（明细用）
	/// </summary>
	public partial class MyJjcxFl_Hun : ModelBase
	{
		/// <summary>
		/// 取费ID
		/// </summary>
		public int Qfid
		{
			get;
			set;
		}
		/// <summary>
		/// 工程类型
		/// </summary>
		public string Gclx
		{
			get;
			set;
		}
		/// <summary>
		/// 类别
		/// </summary>
		public string Lb
		{
			get;
			set;
		}
		/// <summary>
		/// 取费说明
		/// </summary>
		public string Qfsm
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
		public decimal Yh
		{
			get;
			set;
		}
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
	}
}
