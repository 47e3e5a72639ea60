/*
 * Turns a JSON object into a DataRow, parses the ratio from it and delegates to
 * DB_PingBiao_Tb_QingDanItem_DorneVik.GetBphCuoShiCalcuate, returning that string unchanged.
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

using Alvorio.FuZhu.PingBiao.DQDorneVik.Bizlogic2;
using Alvorio.FuZhu.PingBiao.Core.BaseDB;

namespace Alvorio.FuZhu.PingBiao.DQDorneVik.PingBiao_Eco.BaoJiaFenXi
{
	/// <summary>
	/// Variant for this province. It parses "b9" and passes the section key read from "b0".
	/// </summary>
	public class TouBiaoJGBPHFXNew : TouBiaoJGBPHFX
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		public override string BtnBphCuoShiCalcuate (string JsonObject) {
			// Converted outside the try block, so a failure while turning the JSON into a row
			// reaches the caller directly.
			DataRow drBiaoDuan = JsonHelper.JsonToDataRow (JsonObject);
			try {
				double BphCuoShiBJRatio = System.Convert.ToDouble (drBiaoDuan ["b9"].ToString ());
				DB_PingBiao_Tb_QingDanItem_DorneVik eb_Tb_QingDanItem_DorneVik = new DB_PingBiao_Tb_QingDanItem_DorneVik ();
				// A new data object is used per call, so no state is carried between calls.
				return eb_Tb_QingDanItem_DorneVik.GetBphCuoShiCalcuate (drBiaoDuan ["b0"].ToString (), BphCuoShiBJRatio);
			}
			catch (Exception ex) {
				throw ex;
			}
		}
	}
}
