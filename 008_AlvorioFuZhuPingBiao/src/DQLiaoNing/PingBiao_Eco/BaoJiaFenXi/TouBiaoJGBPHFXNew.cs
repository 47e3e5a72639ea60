/*
 * Turns a JSON object into a DataRow, parses the ratio and delegates to
 * DB_PingBiao_Tb_QingDanItem_LiaoNing.GetBphCuoShiCalcuate, returning its string result unchanged.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

using Alvorio.FuZhu.PingBiao.Core.Global;
using Alvorio.FuZhu.PingBiao.Core.Comm;
using Alvorio.FuZhu.PingBiao.Core.Float;
using Alvorio.FuZhu.PingBiao.Core.DB.DBHelper;
using Alvorio.FuZhu.PingBiao.Core.Json;
using Alvorio.FuZhu.PingBiao.WebForm.PingBiao_Eco.BaoJiaFenXi;

using Alvorio.FuZhu.PingBiao.DQLiaoNing.Bizlogic2;
using Alvorio.FuZhu.PingBiao.Core.BaseDB;

namespace Alvorio.FuZhu.PingBiao.DQLiaoNing.PingBiao_Eco.BaoJiaFenXi
{
	/// <summary>
	/// Province variant with the same flow: read "b9", then call the matching data class with the
	/// section key read from "b0".
	/// </summary>
	public class TouBiaoJGBPHFXNew : TouBiaoJGBPHFX
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		public override string BtnBphCuoShiCalcuate (string JsonObject)
		{
			// Converted outside the try block, so a failure while turning the JSON into a row
			// reaches the caller directly.
			DataRow drBiaoDuan = JsonHelper.JsonToDataRow (JsonObject);
			try {
				double BphCuoShiBJRatio = System.Convert.ToDouble (drBiaoDuan ["b9"].ToString ());
				DB_PingBiao_Tb_QingDanItem_LiaoNing eb_Tb_QingDanItem_LiaoNing = new DB_PingBiao_Tb_QingDanItem_LiaoNing ();
				// A fresh data object is created per call, so nothing is shared between calls.
				return eb_Tb_QingDanItem_LiaoNing.GetBphCuoShiCalcuate (drBiaoDuan ["b0"].ToString (), BphCuoShiBJRatio);
			} catch (Exception ex) {
				throw ex;
			}
		}
	}
}
