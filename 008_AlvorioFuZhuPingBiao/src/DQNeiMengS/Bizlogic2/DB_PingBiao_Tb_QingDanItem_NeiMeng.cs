/*
 * Computes one figure for a section and stores it through DB_PingBiao_BiaoDuan as the "b8"
 * extension value, with the tested ratio stored as "b9". GetBphCuoShiCalcuate writes the ratio,
 * then runs a single provider-specific join filtered on ParentID and reads zhubanfabaojia and
 * chiyouren from the first row. It returns zhubanfabaojia only when the gap between the two,
 * divided by chiyouren, exceeds the ratio; otherwise it returns 0. The returned string is the same
 * value written to "b8".
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

using Alvorio.FuZhu.PingBiao.Core.Global;
using Alvorio.FuZhu.PingBiao.Core.DB;
using Alvorio.FuZhu.PingBiao.Core.DB.DBHelper;
using Alvorio.FuZhu.PingBiao.Core.BaseDB;

namespace Alvorio.FuZhu.PingBiao.DQNeiMengS.Bizlogic2
{
    public class DB_PingBiao_Tb_QingDanItem_NeiMeng
    {
        /// <summary>
        /// Runs the SQL built below and returns its rows as a DataView; one helper is created per
        /// instance.
        /// </summary>
        DBOperateBase eppDBHelper = new DBOperateBase();
        /// <summary>
        /// Writes the section's "b9" and "b8" extension values.
        /// </summary>
        DB_PingBiao_BiaoDuan eDb_PingBiao_BiaoDuan = new DB_PingBiao_BiaoDuan();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBphCuoShiCalcuate(string BiaoDuanGuid, double BphCuoShiBJRatio) {
            try {
                // Stored before any query, so the ratio is kept even if a later step throws and
                // "b8" is never written.
                eDb_PingBiao_BiaoDuan.SetBiaoDuanExtValue(BiaoDuanGuid, "b9", BphCuoShiBJRatio.ToString());

                string strSql = "";
                // Doubling single quotes keeps a quote in the key from ending the SQL literal
                // early; a null key becomes empty.
                string safeBiaoDuanGuid = (BiaoDuanGuid ?? "").Replace("'", "''");
                double zhubanfabaojia = 0;//主办方投标报价
                // Starts at 1 so the division below has a non-zero denominator when nothing is
                // read.
                double chiyouren = 1; //持有人总和
                DataView dataView;

                // Only Access2007 and Sqlite build a query; for any other provider strSql stays
                // empty when it reaches ExecuteDataView.
                if (GlobalContent.DBType == DBCommon.ProviderType.Access2007) {
                    strSql = "SELECT Tb_QingDanItem_NeiMeng.NumValue, Tb_QingDanItem_NeiMengRef.NumValue FROM tEc_IndexNodeInst INNER JOIN (Tb_QingDanItemRef INNER JOIN (tEc_IndexNodeInst AS tEc_IndexNodeInstRef INNER JOIN (Tb_QingDanItemPar INNER JOIN Tb_QingDanItem_NeiMeng ON Tb_QingDanItemPar.ID = Tb_QingDanItem_NeiMeng.ID) ON tEc_IndexNodeInstRef.CateGory = Tb_QingDanItemPar.Guid)) ON tEc_IndexNodeInst.CateGory = Tb_QingDanItemRef.Guid INNER JOIN (Tb_QingDanItemPar  INNER JOIN (tEc_IndexNodeInst AS tEc_IndexNodeInstHaiTa INNER JOIN Tb_QingDanItem_NeiMengRef ON tEc_IndexNodeInstHaiTa.CateGory = Tb_QingDanItem_NeiMengRef.ID) ON Tb_QingDanItemPar.Guid = tEc_IndexNodeInstHaiTa.CateGory ) ON Tb_QingDanItemRef.ID = Tb_QingDanItem_NeiMengRef.ID ON tEc_IndexNodeInst.IndexInstID = Tb_QingDanItem_NeiMeng.IndID WHERE (((tEc_IndexNodeInstHaiTa.DelFlag)='N') AND ((tEc_IndexNodeInstRef.DelFlag)='N') AND ((tEc_IndexNodeInst.DelFlag)='N') AND ((Tb_QingDanItem_NeiMeng.ParentID)='"+safeBiaoDuanGuid + "'))";
                } else if (GlobalContent.DBType == DBCommon.ProviderType.Sqlite) {
                    strSql = "SELECT tEc_IndexNodeInst.IndexInstID,Tb_QingDanItem_NeiMeng.NumValue, Tb_QingDanItem_NeiMengRef.NumValue FROM tEc_IndexNodeInst INNER JOIN (Tb_QingDanItemRef INNER JOIN (tEc_IndexNodeInst AS tEc_IndexNodeInstRef INNER JOIN (Tb_QingDanItemPar INNER JOIN Tb_QingDanItem_NeiMeng ON Tb_QingDanItemPar.ID = Tb_QingDanItem_NeiMeng.ID) ON tEc_IndexNodeInstRef.CateGory = Tb_QingDanItemPar.Guid)) ON tEc_IndexNodeInst.CateGory = Tb_QingDanItemRef.Guid INNER JOIN (Tb_QingDanItemPar  INNER JOIN (tEc_IndexNodeInst AS tEc_IndexNodeInstHaiTa INNER JOIN Tb_QingDanItem_NeiMengRef ON tEc_IndexNodeInstHaiTa.CateGory = Tb_QingDanItem_NeiMengRef.ID) ON Tb_QingDanItemPar.Guid = tEc_IndexNodeInstHaiTa.CateGory ) ON Tb_QingDanItemRef.ID = Tb_QingDanItem_NeiMengRef.ID ON tEc_IndexNodeInst.IndexInstID = Tb_QingDanItem_NeiMeng.IndID WHERE (((tEc_IndexNodeInstHaiTa.DelFlag)='N') AND ((tEc_IndexNodeInstRef.DelFlag)='N') AND ((tEc_IndexNodeInst.DelFlag)='N') AND ((Tb_QingDanItem_NeiMeng.ParentID)='" + safeBiaoDuanGuid + "'))";

                }

                dataView = eppDBHelper.ExecuteDataView(strSql);

                // The SQLite text selects IndexInstID as column 0, so its two values sit one
                // column later than in the Access text.
                int firstCol = GlobalContent.DBType == DBCommon.ProviderType.Sqlite ? 1 : 0;
                // Only the first row is read; no rows, or an empty cell such as a NULL NumValue,
                // keep the starting values 0 and 1.
                if (dataView.Count != 0) {
                    if (dataView[0][firstCol].ToString() != "") {
                        zhubanfabaojia = System.Convert.ToDouble(dataView[0][firstCol].ToString());
                    }
                }

                if (dataView.Count != 0) {
                    if (dataView[0][firstCol + 1].ToString() != "") {
                        chiyouren = System.Convert.ToDouble(dataView[0][firstCol + 1].ToString());
                    }
                }

                double BphCuoShiBj = 0;

                // Example: chiyouren 200, zhubanfabaojia 150, ratio 0.2 gives 50/200 = 0.25 > 0.2,
                // so the result is 150; with ratio 0.3 it is 0. A chiyouren of 0 gives Infinity,
                // or NaN if both are 0, and NaN fails the test.
                if (Math.Abs(chiyouren - zhubanfabaojia) / chiyouren > BphCuoShiBJRatio) {
                    BphCuoShiBj += zhubanfabaojia;
                }

                // Reached only after every step succeeded; the number is formatted with the
                // current culture for both storage and return.
                eDb_PingBiao_BiaoDuan.SetBiaoDuanExtValue(BiaoDuanGuid, "b8", BphCuoShiBj.ToString());//写测算偏高扣分
                return BphCuoShiBj.ToString();
            }catch (Exception ex) {
                throw ex;
            }
        }

    }
}
