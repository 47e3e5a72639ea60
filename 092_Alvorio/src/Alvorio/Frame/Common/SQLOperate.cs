/*
 * Static helpers that rewrite SQL text by plain string replacement, using mark pairs from
 * Constant, and wrap a query to cap its row count on Oracle. ReplaceLikeValueSql builds on
 * ReplaceSql, so the first pair and the trimming run before its own pairs. No state is kept, and
 * each call returns a new string.
 */
using Alvorio.Frame;
using log4net;
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web;

namespace Alvorio.Frame.Common
{
    public class SQLOperate    
    {
        /// <summary>
        /// 待替换的值
        /// </summary>
        /// <param name="strParam"></param>
        /// <returns></returns>
        public static string DBEncode(string strParam)
        {
            // Pairs index 0 with 1 of AlvorioDoubleMark; a null strParam throws here.
            return strParam.Replace(Constant.AlvorioDoubleMark[0], Constant.AlvorioDoubleMark[1]);
        }

        /// <summary>
        /// sql处理标准格式(去头去尾,替换名符还原)
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static string ReplaceSql(string sql)
        {
            if (sql == null)
            {
                // A null input yields an empty string instead of throwing.
                return "";
            }
            // Replacement runs before Trim, so whitespace produced at either end is also removed.
            return sql
                .Replace(Constant.AlvorioFourMark[0], Constant.AlvorioFourMark[1])
                .Trim();
        }

        /// <summary>
        /// 特殊检索输入处理
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static string ReplaceLikeValueSql(string sql)
        {
            if (sql == null)
            {
                return "";
            }
            // The pairs apply in sequence, so each later pair works on the output of the earlier
            // ones.
            return ReplaceSql(sql).Replace(Constant.AlvorioFourMark[2], Constant.AlvorioFourMark[3])
                .Replace(Constant.AlvorioFourMark[4], Constant.AlvorioFourMark[5])
                .Replace(Constant.AlvorioFourMark[6], Constant.AlvorioFourMark[7]);
        }
        
        /// <summary>
        /// 生成ORACLE数据库中Top记录
        /// </summary>
        /// <param name="strSql">sql查询条件, 可带有order by</param>
        /// <param name="topRows">返回记录行数</param>
        /// <returns>新的sql语句</returns>
        public static string Generate_Top_Select_Oracle(string strSql
            , int topRows)
        {
            // Zero means no limit, and the query is returned untouched.
            if (topRows == 0)
            {
                return strSql;
            }
            else
            {
                // The subquery lets an ORDER BY inside strSql sort first, so topRows 10 keeps the
                // first ten sorted rows.
                return "SELECT * FROM (" + strSql + ") WHERE ROWNUM <= " + topRows;
            }
        }
    }        
}
