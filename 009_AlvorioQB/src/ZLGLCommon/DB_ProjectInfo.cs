/*
 * Reads project rows from, and writes section records to, the SQLite database file beside the
 * executable, through a DBOperateBase helper that each DB_ProjectInfo creates for itself. Reads
 * return a DataView. The write builds one INSERT OR REPLACE statement from quote-escaped string
 * literals.
 */
using System;
using System.Security.Cryptography;
using Dapper;
using System.Data.SQLite;
using System.Data;

namespace Alvorio.QB.ZLGLCommon
{
    public class DB_ProjectInfo
    {
        /// <summary>
        /// Every DB_ProjectInfo builds its own helper on the same fixed file, so several instances
        /// reach the same database through separate helpers.
        /// </summary>
        Alvorio.ZTBIntelligentEvaluation.DataBase.DBOperateBase operateBase = new Alvorio.ZTBIntelligentEvaluation.DataBase.DBOperateBase(System.Windows.Forms.Application.StartupPath + "\\bidinfo_new_bak.db");
        /// <summary>
        /// 获得所有的工程
        /// </summary>
        /// <returns>包含工程的数据视图</returns>
        public DataView GetAllProjectInfo()
        {
            // Only rows with a non-null XZQHmc, a non-null Area and an isImport value other than
            // '是' are returned, sorted by Xmmc.
            return operateBase.ExecuteDataView_SQLite("SELECT T1.Xmmc,T1.Xmbh,T1.zbfsmc,T1.xmlxmc,Area,Area_Child from V_XMJBXX as T1  WHERE T1.XZQHmc is not null and T1.Area is not null AND T1.isImport<>'是' ORDER BY T1.xmmc");
        }

        ///-------------------------------------------------------------------------------------------------
        /// <summary>
        ///   保存标段的扩展信息.</summary>
        ///
        /// <param name="xh">           .</param>
        /// <param name="BiaoDuanName"> Name of the biao duan.</param>
        /// <param name="BiaoDuanNo">   The biao duan no.</param>
        /// <param name="Xmmc">         The xmmc.</param>
        /// <param name="Status">       .</param>
        /// <param name="OperateDate">  Date of the operate.</param>
        ///-------------------------------------------------------------------------------------------------

        public void SetBiaoDuanExtValue(string xh, string BiaoDuanName,string BiaoDuanNo, string Xmmc,string Status,string OperateDate)
        {
            // INSERT OR REPLACE replaces any existing row whose unique or primary key matches the
            // new values, so calling again with the same key overwrites instead of adding a second
            // row.
            operateBase.ExecuteNonQuerySqlLite("INSERT OR REPLACE INTO V_REGIONLIST (xh,BiaoDuanName,BiaoDuanNo,Xmmc,Status,OperateDate) VALUES ('" + EscapeSql(xh) + "','" + EscapeSql(BiaoDuanName) + "','" + EscapeSql(BiaoDuanNo) + "','" + EscapeSql(Xmmc) + "','" + EscapeSql(Status) + "','" + EscapeSql(OperateDate) + "')");
        }

        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps a value such as it's inside its quoted SQL literal,
            // as it''s. Null passes through, and concatenating null yields an empty string, so the
            // column receives ''.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
