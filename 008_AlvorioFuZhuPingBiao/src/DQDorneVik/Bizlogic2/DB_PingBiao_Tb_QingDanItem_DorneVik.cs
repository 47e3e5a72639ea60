/*
 * Computes one figure for a section and stores it through DB_PingBiao_BiaoDuan as the "b8"
 * extension value. It also stores the ratio the figure was tested against as "b9".
 * GetBphCuoShiCalcuate saves the ratio first and runs one provider-specific join filtered on
 * ParentID. It then takes two numbers from the first returned row and keeps zhubanfabaojia only
 * when its gap from chiyouren, relative to chiyouren, exceeds the ratio. The string it returns is
 * the same value it writes to "b8".
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

using Alvorio.FuZhu.PingBiao.Core.Global;
using Alvorio.FuZhu.PingBiao.Core.DB;
using Alvorio.FuZhu.PingBiao.Core.DB.DBHelper;
using Alvorio.FuZhu.PingBiao.Core.BaseDB;

namespace Alvorio.FuZhu.PingBiao.DQDorneVik.Bizlogic2 {


	public class DB_PingBiao_Tb_QingDanItem_DorneVik
	{
		/// <summary>
		/// Runs the SQL built in GetBphCuoShiCalcuate and hands back the rows as a DataView; one
		/// helper is created per instance of this class.
		/// </summary>
		DBOperateBase eppDBHelper = new DBOperateBase ();
		/// <summary>
		/// Writes the section's "b9" and "b8" extension values, keyed by the section key passed in.
		/// </summary>
		DB_PingBiao_BiaoDuan eDb_PingBiao_BiaoDuan= new DB_PingBiao_BiaoDuan ();

		[MethodImpl (MethodImplOptions.NoInlining)]
		public string GetBphCuoShiCalcuate (string BiaoDuanGuid, double BphCuoShiBJRatio) {
			try {
				// Saved before any query runs, so the ratio stays stored even if a later step
				// throws and "b8" is never written.
				eDb_PingBiao_BiaoDuan.SetBiaoDuanExtValue (BiaoDuanGuid, "b9", BphCuoShiBJRatio.ToString ());

				string strSql = "";
				// Doubling each single quote keeps a quote inside the key from closing the SQL
				// string literal early; a null key is treated as empty.
				string safeBiaoDuanGuid = (BiaoDuanGuid ?? "").Replace ("'", "''");
				double zhubanfabaojia = 0;//主办方投标报价
				// Starts at 1 rather than 0 so the division below has a non-zero denominator when
				// no row or only an empty cell is read.
				double chiyouren=1; //持有人总和
				DataView dataView;

				// Only Access2007 and Sqlite build a query; for any other provider strSql stays
				// empty when it reaches ExecuteDataView.
				if (GlobalContent.DBType == DBCommon.ProviderType.Access2007) {
					strSql = "SELECT Tb_QingDanItem_DorneVik.NumValue, Tb_QingDanItem_DorneVikRef.NumValue FROM tEc_IndexNodeInst INNER JOIN (Tb_QingDanItemRef INNER JOIN (tEc_IndexNodeInst AS tEc_IndexNodeInstRef INNER JOIN (Tb_QingDanItemPar INNER JOIN Tb_QingDanItem_DorneVik ON Tb_QingDanItemPar.ID = Tb_QingDanItem_DorneVik.ID) ON tEc_IndexNodeInstRef.CateGory = Tb_QingDanItemPar.Guid)) ON tEc_IndexNodeInst.CateGory = Tb_QingDanItemRef.Guid INNER JOIN (Tb_QingDanItemPar  INNER JOIN (tEc_IndexNodeInst AS tEc_IndexNodeInstHaiTa INNER JOIN Tb_QingDanItem_DorneVikRef ON tEc_IndexNodeInstHaiTa.CateGory = Tb_QingDanItem_DorneVikRef.ID) ON Tb_QingDanItemPar.Guid = tEc_IndexNodeInstHaiTa.CateGory ) ON Tb_QingDanItemRef.ID = Tb_QingDanItem_DorneVikRef.ID ON tEc_IndexNodeInst.IndexInstID = Tb_QingDanItem_DorneVik.IndID WHERE (((tEc_IndexNodeInstHaiTa.DelFlag)='N') AND ((tEc_IndexNodeInstRef.DelFlag)='N') AND ((tEc_IndexNodeInst.DelFlag)='N') AND ((Tb_QingDanItem_DorneVik.ParentID)='" + safeBiaoDuanGuid + "'))";
				} else if (GlobalContent.DBType == DBCommon.ProviderType.Sqlite) {
					// On SQLite, column 0 is IndexInstID, so the values read below start one
					// column later than in the Access form.
					strSql = "SELECT tEc_IndexNodeInst.IndexInstID,Tb_QingDanItem_DorneVik.NumValue, Tb_QingDanItem_DorneVikRef.NumValue FROM tEc_IndexNodeInst INNER JOIN (Tb_QingDanItemRef INNER JOIN (tEc_IndexNodeInst AS tEc_IndexNodeInstRef INNER JOIN (Tb_QingDanItemPar INNER JOIN Tb_QingDanItem_DorneVik ON Tb_QingDanItemPar.ID = Tb_QingDanItem_DorneVik.ID) ON tEc_IndexNodeInstRef.CateGory = Tb_QingDanItemPar.Guid)) ON tEc_IndexNodeInst.CateGory = Tb_QingDanItemRef.Guid INNER JOIN (Tb_QingDanItemPar  INNER JOIN (tEc_IndexNodeInst AS tEc_IndexNodeInstHaiTa INNER JOIN Tb_QingDanItem_DorneVikRef ON tEc_IndexNodeInstHaiTa.CateGory = Tb_QingDanItem_DorneVikRef.ID) ON Tb_QingDanItemPar.Guid = tEc_IndexNodeInstHaiTa.CateGory ) ON Tb_QingDanItemRef.ID = Tb_QingDanItem_DorneVikRef.ID ON tEc_IndexNodeInst.IndexInstID = Tb_QingDanItem_DorneVik.IndID WHERE (((tEc_IndexNodeInstHaiTa.DelFlag)='N') AND ((tEc_IndexNodeInstRef.DelFlag)='N') AND ((tEc_IndexNodeInst.DelFlag)='N') AND ((Tb_QingDanItem_DorneVik.ParentID)='" + safeBiaoDuanGuid + "'))";

				}

				dataView=eppDBHelper.ExecuteDataView(strSql);

				int firstCol = GlobalContent.DBType == DBCommon.ProviderType.Sqlite ? 1 : 0;
				// Only the first row is used and any further rows are ignored; an empty cell,
				// which is what a NULL NumValue gives through ToString, leaves the starting value
				// in place.
				if(dataView.Count!=0){
					if(dataView[0][firstCol].ToString()!=""){
						zhubanfabaojia=System.Convert.ToDouble( dataView[0][firstCol].ToString());
					}
				}

				if(dataView.Count!=0){
					if(dataView[0][firstCol + 1].ToString()!=""){
						chiyouren=System.Convert.ToDouble( dataView[0][firstCol + 1].ToString ());
					}
				}

				double BphCuoShiBj=0;
                
                // Example: chiyouren 100, zhubanfabaojia 90, ratio 0.05 gives |100−90|/100 = 0.1 >
                // 0.05, so the result is 90; with ratio 0.2 it is 0. A chiyouren of 0 gives
                // Infinity, or NaN if both are 0, and NaN fails the test.
                if( Math.Abs(chiyouren-zhubanfabaojia)/chiyouren>BphCuoShiBJRatio)
                { 
				   BphCuoShiBj += zhubanfabaojia;
				}

                // Reached only when every earlier step succeeded; the number is turned into text
                // with the current culture, both here and for the return value.
                eDb_PingBiao_BiaoDuan.SetBiaoDuanExtValue(BiaoDuanGuid, "b8", BphCuoShiBj.ToString());//写测算偏高扣分
				return BphCuoShiBj.ToString();
			} catch (Exception ex) {
				throw ex;
			}
		}

	}
}
