/*
 * Computes one figure for a section in two database passes and stores it as the "b8" extension
 * value, with the tested ratio stored as "b9". The first pass takes zhubanfabaojia and chiyouren
 * from the first row of a provider-specific join on ParentID. The second pass runs a narrower
 * join, filters it to rows whose Guid is one of two fixed values, and subtracts the first match's
 * NumValue from both numbers. The result is zhubanfabaojia when its gap from chiyouren, relative
 * to chiyouren, exceeds the ratio, and 0 otherwise.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

using Alvorio.FuZhu.PingBiao.Core.Global;
using Alvorio.FuZhu.PingBiao.Core.DB;
using Alvorio.FuZhu.PingBiao.Core.DB.DBHelper;
using Alvorio.FuZhu.PingBiao.Core.BaseDB;

namespace Alvorio.FuZhu.PingBiao.DQNingXia.Bizlogic2 {


    public class DB_PingBiao_Tb_QingDanItem_NingXia {
        /// <summary>
        /// Runs each SQL text built below and returns the rows as a DataView; one helper is created
        /// per instance.
        /// </summary>
        DBOperateBase eppDBHelper = new DBOperateBase ();
        /// <summary>
        /// Writes the section's "b9" and "b8" extension values.
        /// </summary>
        DB_PingBiao_BiaoDuan eDb_PingBiao_BiaoDuan = new DB_PingBiao_BiaoDuan ();

        [MethodImpl (MethodImplOptions.NoInlining)]
        public string GetBphCuoShiCalcuate (string BiaoDuanGuid, double BphCuoShiBJRatio) {
            try {
                // Saved first, so the ratio is stored even if a query or conversion later throws
                // and "b8" is never written.
                eDb_PingBiao_BiaoDuan.SetBiaoDuanExtValue (BiaoDuanGuid, "b9", BphCuoShiBJRatio.ToString ());

                string strSql = "";
                // Doubling single quotes keeps a quote in the key from ending the SQL literal
                // early; a null key is treated as empty.
                string safeBiaoDuanGuid = (BiaoDuanGuid ?? "").Replace ("'", "''");
                double zhubanfabaojia = 0;//主办方投标报价
                // Starts at 1 so the final division has a non-zero denominator when the first pass
                // yields nothing.
                double chiyouren=1; //持有人总和
                DataView dataView;

                // Only Access2007 and Sqlite build a query; for any other provider strSql stays
                // empty when it reaches ExecuteDataView.
                if (GlobalContent.DBType == DBCommon.ProviderType.Access2007) {
                    strSql = "SELECT Tb_QingDanItem_NingXia.NumValue, Tb_QingDanItem_NingXiaRef.NumValue FROM tEc_IndexNodeInst INNER JOIN (Tb_QingDanItemRef INNER JOIN (tEc_IndexNodeInst AS tEc_IndexNodeInstRef INNER JOIN (Tb_QingDanItemPar INNER JOIN Tb_QingDanItem_NingXia ON Tb_QingDanItemPar.ID = Tb_QingDanItem_NingXia.ID) ON tEc_IndexNodeInstRef.CateGory = Tb_QingDanItemPar.Guid)) ON tEc_IndexNodeInst.CateGory = Tb_QingDanItemRef.Guid INNER JOIN (Tb_QingDanItemPar  INNER JOIN (tEc_IndexNodeInst AS tEc_IndexNodeInstHaiTa INNER JOIN Tb_QingDanItem_NingXiaRef ON tEc_IndexNodeInstHaiTa.CateGory = Tb_QingDanItem_NingXiaRef.ID) ON Tb_QingDanItemPar.Guid = tEc_IndexNodeInstHaiTa.CateGory ) ON Tb_QingDanItemRef.ID = Tb_QingDanItem_NingXiaRef.ID ON tEc_IndexNodeInst.IndexInstID = Tb_QingDanItem_NingXia.IndID WHERE (((tEc_IndexNodeInstHaiTa.DelFlag)='N') AND ((tEc_IndexNodeInstRef.DelFlag)='N') AND ((tEc_IndexNodeInst.DelFlag)='N') AND ((Tb_QingDanItem_NingXia.ParentID)='" + safeBiaoDuanGuid + "'))";
                } else if (GlobalContent.DBType == DBCommon.ProviderType.Sqlite) {
                    strSql = "SELECT tEc_IndexNodeInst.IndexInstID,Tb_QingDanItem_NingXia.NumValue, Tb_QingDanItem_NingXiaRef.NumValue FROM tEc_IndexNodeInst INNER JOIN (Tb_QingDanItemRef INNER JOIN (tEc_IndexNodeInst AS tEc_IndexNodeInstRef INNER JOIN (Tb_QingDanItemPar INNER JOIN Tb_QingDanItem_NingXia ON Tb_QingDanItemPar.ID = Tb_QingDanItem_NingXia.ID) ON tEc_IndexNodeInstRef.CateGory = Tb_QingDanItemPar.Guid)) ON tEc_IndexNodeInst.CateGory = Tb_QingDanItemRef.Guid INNER JOIN (Tb_QingDanItemPar  INNER JOIN (tEc_IndexNodeInst AS tEc_IndexNodeInstHaiTa INNER JOIN Tb_QingDanItem_NingXiaRef ON tEc_IndexNodeInstHaiTa.CateGory = Tb_QingDanItem_NingXiaRef.ID) ON Tb_QingDanItemPar.Guid = tEc_IndexNodeInstHaiTa.CateGory ) ON Tb_QingDanItemRef.ID = Tb_QingDanItem_NingXiaRef.ID ON tEc_IndexNodeInst.IndexInstID = Tb_QingDanItem_NingXia.IndID WHERE (((tEc_IndexNodeInstHaiTa.DelFlag)='N') AND ((tEc_IndexNodeInstRef.DelFlag)='N') AND ((tEc_IndexNodeInst.DelFlag)='N') AND ((Tb_QingDanItem_NingXia.ParentID)='" + safeBiaoDuanGuid + "'))";
                }

                dataView = eppDBHelper.ExecuteDataView (strSql);

                // Access selects two columns and SQLite three with IndexInstID first, so the
                // values begin at index 0 or 1 respectively.
                int firstCol = GlobalContent.DBType == DBCommon.ProviderType.Sqlite ? 1 : 0;
                // Only the first row matters; with no rows, or an empty cell such as a NULL
                // NumValue, the starting values 0 and 1 remain.
                if (dataView.Count != 0) {
                    if (dataView [0] [firstCol].ToString () != "") {
                        zhubanfabaojia = System.Convert.ToDouble (dataView [0] [firstCol].ToString ());
                    }
                }

                if (dataView.Count != 0) {
                    if (dataView [0] [firstCol + 1].ToString () != "") {
                        chiyouren = System.Convert.ToDouble (dataView [0] [firstCol + 1].ToString ());
                    }
                }




             
                // Second pass: selects only the main table's NumValue and joins
                // tEc_IndexNodeInstHaiTa directly to Tb_QingDanItemPar without the NingXiaRef
                // table; both provider branches use the same text.
                if (GlobalContent.DBType == DBCommon.ProviderType.Access2007) {
                    strSql = "SELECT Tb_QingDanItem_NingXia.NumValue FROM tEc_IndexNodeInst INNER JOIN (Tb_QingDanItemRef INNER JOIN (tEc_IndexNodeInst AS tEc_IndexNodeInstRef INNER JOIN (Tb_QingDanItemPar INNER JOIN Tb_QingDanItem_NingXia ON Tb_QingDanItemPar.ID = Tb_QingDanItem_NingXia.ID) ON tEc_IndexNodeInstRef.CateGory = Tb_QingDanItemPar.Guid)) ON tEc_IndexNodeInst.CateGory = Tb_QingDanItemRef.Guid INNER JOIN (Tb_QingDanItemPar INNER JOIN tEc_IndexNodeInstHaiTa ON Tb_QingDanItemPar.Guid = tEc_IndexNodeInstHaiTa.CateGory) ON Tb_QingDanItemRef.ID = tEc_IndexNodeInstHaiTa.CateGory ON tEc_IndexNodeInst.IndexInstID = Tb_QingDanItem_NingXia.IndID WHERE (((tEc_IndexNodeInstHaiTa.DelFlag)='N') AND ((tEc_IndexNodeInstRef.DelFlag)='N') AND ((tEc_IndexNodeInst.DelFlag)='N') AND ((Tb_QingDanItem_NingXia.ParentID)='" + safeBiaoDuanGuid + "'))";

                  
                }
                else if (GlobalContent.DBType == DBCommon.ProviderType.Sqlite) {
                    strSql = "SELECT Tb_QingDanItem_NingXia.NumValue FROM tEc_IndexNodeInst INNER JOIN (Tb_QingDanItemRef INNER JOIN (tEc_IndexNodeInst AS tEc_IndexNodeInstRef INNER JOIN (Tb_QingDanItemPar INNER JOIN Tb_QingDanItem_NingXia ON Tb_QingDanItemPar.ID = Tb_QingDanItem_NingXia.ID) ON tEc_IndexNodeInstRef.CateGory = Tb_QingDanItemPar.Guid)) ON tEc_IndexNodeInst.CateGory = Tb_QingDanItemRef.Guid INNER JOIN (Tb_QingDanItemPar INNER JOIN tEc_IndexNodeInstHaiTa ON Tb_QingDanItemPar.Guid = tEc_IndexNodeInstHaiTa.CateGory) ON Tb_QingDanItemRef.ID = tEc_IndexNodeInstHaiTa.CateGory ON tEc_IndexNodeInst.IndexInstID = Tb_QingDanItem_NingXia.IndID WHERE (((tEc_IndexNodeInstHaiTa.DelFlag)='N') AND ((tEc_IndexNodeInstRef.DelFlag)='N') AND ((tEc_IndexNodeInst.DelFlag)='N') AND ((Tb_QingDanItem_NingXia.ParentID)='" + safeBiaoDuanGuid + "'))";
                
                }

                // Replaces the first view; the numbers read earlier are already held in local
                // variables.
                dataView = eppDBHelper.ExecuteDataView (strSql);
                // Keeps only rows whose Guid equals one of the two fixed values, and only the
                // first such row is used.
                dataView.RowFilter = "Guid='主办方' or Guid='主办方投标'";

                if (dataView.Count != 0) {
                    if (dataView [0] [0].ToString () != "") {
                        // Subtracting one value v from both numbers keeps their difference the
                        // same but lowers the denominator chiyouren, which raises the relative
                        // gap.
                        zhubanfabaojia -= System.Convert.ToDouble (dataView [0] [0].ToString ());
                    }
                }

                // This expression differs only by trailing whitespace, so it selects the same rows
                // and the same first value v again.
                dataView.RowFilter = "Guid='主办方' or Guid='主办方投标' ";

                if (dataView.Count != 0) {
                    if (dataView [0] [0].ToString () != "") {
                        chiyouren -= System.Convert.ToDouble (dataView [0] [0].ToString ());
                    }
                }


                double BphCuoShiBj=0;
                
                // Example: first pass 90 and 100, v = 40, giving 50 and 60; |60−50|/60 ≈ 0.167 >
                // 0.15, so the result is 50, while 10/100 = 0.1 without the second pass would give
                // 0. A chiyouren of 0 gives Infinity, or NaN when both are 0; a negative chiyouren
                // makes the quotient negative, so no non-negative ratio is exceeded.
                if(Math.Abs(chiyouren-zhubanfabaojia)/chiyouren>BphCuoShiBJRatio)
                { 
                 BphCuoShiBj+= zhubanfabaojia ;
                } 

                // Reached only when both passes succeed; the number is formatted with the current
                // culture for both storage and return.
                eDb_PingBiao_BiaoDuan.SetBiaoDuanExtValue(BiaoDuanGuid, "b8", BphCuoShiBj.ToString());//写测算偏高扣分
				return BphCuoShiBj.ToString();
			} catch (Exception ex) {
				throw ex;
			}
		}

    }
}
