/*
 * Overrides MathCheck1 to compare two totals for each unit that LoopDanWeiGC passes to the
 * delegate: one read from SummaryView and one from DetailView. When IsPriceError reports a
 * mismatch, it records the error through InsertError_MathError. Both views are queried once,
 * before the loop, so each unit's lookup filters rows that are already loaded.
 */
using Alvorio.PingBiao.QingBiao.Eco_DL;
using System.Data;
using System.Runtime.CompilerServices;

namespace ElvaLio.QingBiao.Eco_DL
{
	public class DB_PingBiao_Eval_MathErrors : Alvorio.PingBiao.QingBiao.Eco_DL.DB_PingBiao_Eval_MathErrors
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void MathCheck1(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
		{
			DataView dv = new DataView();
			decimal SumTotalPrice = new decimal(0);
			decimal TotalPrice = new decimal(0);
			// The query text is built by concatenating BiaoDuanGuid and DanWeiGuid between
			// resource strings.
			DataView DetailView = base.ExecuteDataView(StringResources.StringResources.eHuhZ2K3oY(107208) + BiaoDuanGuid + StringResources.StringResources.eHuhZ2K3oY(31382) + DanWeiGuid + StringResources.StringResources.eHuhZ2K3oY(107438));
			DataView SummaryView = base.ExecuteDataView(StringResources.StringResources.eHuhZ2K3oY(107496) + BiaoDuanGuid + StringResources.StringResources.eHuhZ2K3oY(31382) + DanWeiGuid + StringResources.StringResources.eHuhZ2K3oY(116092));

			// 循环单位工程
			base.LoopDanWeiGC(delegate(string DanWeiGCName, string DanWeiGCNo)
			{
				// ToDecimal is given 0 as its fallback. The captured totals are reassigned on
				// every call, so no value carries over from one unit to the next.
				SumTotalPrice = base.ToDecimal(base.GetDvValue(SummaryView, StringResources.StringResources.eHuhZ2K3oY(130506) + DanWeiGCNo + StringResources.StringResources.eHuhZ2K3oY(10294), StringResources.StringResources.eHuhZ2K3oY(130534)), new decimal(0));
				// The detail filter also appends JscwXMQDHJErrorConfig after DanWeiGCNo.
				TotalPrice = base.ToDecimal(base.GetDataViewValue(DetailView, StringResources.StringResources.eHuhZ2K3oY(130506) + DanWeiGCNo + StringResources.StringResources.eHuhZ2K3oY(130554) + this.JscwXMQDHJErrorConfig, StringResources.StringResources.eHuhZ2K3oY(130570)), new decimal(0));

				// 单位工程 计算错误
				if (this.IsPriceError(SumTotalPrice, TotalPrice))
				{
					// The difference passed is SumTotalPrice - TotalPrice, so 1000 and 980 give
					// 20. MethErrorItem goes by ref so that the callee can replace it.
					this.InsertError_MathError(ref this.MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName, DanWeiGCNo, StringResources.StringResources.eHuhZ2K3oY(130594), StringResources.StringResources.eHuhZ2K3oY(130628) + DanWeiGCName + StringResources.StringResources.eHuhZ2K3oY(130640), StringResources.StringResources.eHuhZ2K3oY(3118), TotalPrice, SumTotalPrice, StringResources.StringResources.eHuhZ2K3oY(1964), StringResources.StringResources.eHuhZ2K3oY(2006), SumTotalPrice - TotalPrice, "", "", new decimal(0), new decimal(0), new decimal(0), new decimal(0), new decimal(0), new decimal(0), new decimal(0));
				}
			});
		}
	}
}
