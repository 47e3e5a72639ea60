/*
 * Queries PingBiao_ZB_DanWeiGC for one section's and bidder's child unit projects, quoting both
 * GUIDs through EscapeSql.
 */
using Alvorio.PingBiao.QingBiao;
using System;
using System.Data;
using System.Data.Common;
namespace ElvaLio.QingBiao
{
	internal class QBCommon
	{
		public static DataView SelectDWGC(string BiaoDuanGuid, string DanWeiGuid, QingBiaoBase qbbase)
		{
			return qbbase.ExecuteDataView(string.Concat(new string[]
			{
				"select DanWeiGCNO,DanWeiGCName,ZhuanYe,QuFeiLB,Gcszd from PingBiao_ZB_DanWeiGC where BiaoDuanGuid='",
				QBCommon.EscapeSql(BiaoDuanGuid),
				"' and DanWeiGuid='",
				QBCommon.EscapeSql(DanWeiGuid),
				"' and Parent_No<>'' and Parent_No is not null order by danweigcno"
			}));
		}
		/// <summary>
		/// Doubles each single quote, so a'b becomes a''b; null turns into an empty string.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return (value ?? "").Replace("'", "''");
		}
	}
}
