/*
 * Adds a nested StrJmb class to the partial GcxxView_Hun control. StrJmb is a ModelBase that holds
 * five string ids and names as plain auto-properties with no logic. Each string starts as null
 * until a caller sets it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ViewModel.ZaoJia.Gcxx;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Csgj;
using Alvorio.WPF.ZaoJia.Extension.Reports;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.View.Gchz;
using Alvorio.WPF.ZaoJia.Core;
using System.Security;
using ActiproSoftware.Windows.Extensions;

namespace Alvorio.Provice.ZenbeNo.View.Gcxx
{
	/// <summary>
	/// Interaction logic for Gcxx.xaml
	/// </summary>
	public partial class GcxxView_Hun : UserControl, Interface.IView, Interface.IMvvmData, IDisposable
	{
		/// <summary>
		/// 机械绑定数据
		/// </summary>
		public class StrJmb : ModelBase
		{
			/// <summary>
			/// 机内编码
			/// </summary>
			public string strJmbId
			{
				get;
				set;
			}
			/// <summary>
			/// 定额Id
			/// </summary>
			public string strDekId
			{
				get;
				set;
			}
			/// <summary>
			/// 定额上级名称
			/// </summary>
			public string strDsjMc
			{
				get;
				set;
			}
			/// <summary>
			/// strSjMc is stored apart from strDsjMc, and neither is derived from the other here,
			/// so each must be set on its own.
			/// </summary>
			public string strSjMc
			{
				get;
				set;
			}
			/// <summary>
			/// 定额名称
			/// </summary>
			public string strDekMc
			{
				get;
				set;
			}
		}


	}
}
