/*
 * Holds category name strings and queries WebDB_CategoryConfig by category number, by name, and by
 * a BDSecondType code. Every query is built as SQL text with values placed between single quotes
 * after EscapeSql doubles any quote in them, then run through DB.ExecuteDataView or
 * DB.ExecuteToString. Name lookups match the code against the ;-separated RelatedZBTypeCode
 * column. The DataView overload can further narrow rows by SiteGuid, taken from the session when
 * not given.
 */
using Alvorio.MisBizLogic2;
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;

namespace Alvorio.ZtbMis.Bizlogic.Web
{
    /// <summary>DB_WebDB_CategoryConfig 的摘要说明
    /// </summary>
    public class DB_WebDB_CategoryConfig
    {
        /// <summary>
        /// 建设工程招标公告
        /// </summary>
        public static string JSGC_ZBGGCategoryName = "建设工程招标公告";
        /// <summary>
        /// 建设工程预审公示
        /// </summary>
        public static string JSGC_YSGSCategoryName = "建设工程预审公示";
        /// <summary>
        /// 建设工程最高限价
        /// </summary>
        public static string JSGC_ZGXJCategoryName = "建设工程最高限价";
        /// <summary>
        /// 建设工程中标公示
        /// </summary>
        public static string JSGC_ZBGSCategoryName = "建设工程中标公示";
        /// <summary>
        /// 建设工程答疑纪要
        /// </summary>
        public static string JSGC_DYJYCategoryName = "建设工程答疑纪要";
        /// <summary>
        /// 建设工程中标结果
        /// </summary>
        public static string JSGC_ZBJGCategoryName = "建设工程中标结果";
        /// <summary>
        /// 政府采购采购公告
        /// </summary>
        public static string ZFCG_CGGGCategoryName = "政府采购采购公告";
        /// <summary>
        /// 政府采购更正补充
        /// </summary>
        public static string ZFCG_GZBCCategoryName = "政府采购更正补充";
        /// <summary>
        /// 政府采购中标公示
        /// </summary>
        public static string ZFCG_ZBGSCategoryName = "政府采购中标公示";
        /// <summary>
        /// 政府采购招标控制价
        /// </summary>
        public static string ZFCG_ZBCZJCategoryName = "政府采购招标控制价";
        /// <summary>
        /// 政府采购未入围公示
        /// </summary>
        public static string ZFCG_WRWGSCategoryName = "政府采购未入围公示";
        /// <summary>
        /// 政府采购招标公告
        /// </summary>
        public static string ZFCG_ZBGGCategoryName = "政府采购招标公告";
        /// <summary>
        /// 政府采购议价公告
        /// </summary>
        public static string ZFCG_YJGGCategoryName = "政府采购议价公告";
        /// <summary>
        /// 政府采购反拍公告
        /// </summary>
        public static string ZFCG_FPGGCategoryName = "政府采购反拍公告";
        /// <summary>
        /// 产权交易信息公告
        /// </summary>
        public static string CQJY_XXGGCategoryName = "产权交易信息公告";
        /// <summary>
        /// 产权交易更正补充
        /// </summary>
        public static string CQJY_GZBCCategoryName = "产权交易更正补充";
        /// <summary>
        /// 产权交易中标公示
        /// </summary>
        public static string CQJY_ZBGSCategoryName = "产权交易中标公示";
        /// <summary>
        /// 土地交易信息公告
        /// </summary>
        public static string TDJI_XXGGCategoryName = "土地交易信息公告";
        /// <summary>
        /// 土地交易更正补充
        /// </summary>
        public static string TDJI_GZBCCategoryName = "土地交易更正补充";
        /// <summary>
        /// 土地交易中标公示
        /// </summary>
        public static string TDJI_ZBGSCategoryName = "土地交易中标公示";
        /// <summary>
        /// 其他项目信息公告
        /// </summary>
        public static string QTXM_XXGGCategoryName = "其他项目信息公告";
        /// <summary>
        /// 其他项目更正补充
        /// </summary>
        public static string QTXM_GZBCCategoryName = "其他项目更正补充";
        /// <summary>
        /// 其他项目中标公示
        /// </summary>
        public static string QTXM_ZBGSCategoryName = "其他项目中标公示";
        /// <summary>
        /// 建设工程服务类招标公告
        /// </summary>
        public static string JSGC_FWLZhaoBGGCategoryName = "建设工程服务类招标公告";
        /// <summary>
        /// Like every name here, these are public static fields, not const or readonly, so any code
        /// can reassign them at runtime and every later lookup sees the new text.
        /// </summary>
        public static string JSGC_GCLZhaoBGGCategoryName = "建设工程工程类招标公告";
        public static string JSGC_HWLZhaoBGGCategoryName = "建设工程货物类招标公告";


        /// <summary>
        /// 建设工程服务类中标候选人公示
        /// </summary>
        public static string JSGC_FWLZBHXRGSCategoryName = "建设工程服务类中标候选人公示";
        public static string JSGC_GCLZBHXRGSCategoryName = "建设工程工程类中标候选人公示";
        public static string JSGC_HWLZBHXRGSCategoryName = "建设工程货物类中标候选人公示";

        /// <summary>
        /// 建设工程服务类中标公告
        /// </summary>
        public static string JSGC_FWLZhongBGGCategoryName = "建设工程服务类中标公告";
        public static string JSGC_GCLZhongBGGCategoryName = "建设工程工程类中标公告";

        public static string JSGC_HWLZhongBGGCategoryName = "建设工程货物类中标公告";




        /// <summary>
        /// ZFCG_ZhaoBGGCategoryName holds the same text as ZFCG_ZBGGCategoryName, so lookups
        /// through either field find the same rows.
        /// </summary>
        public static string ZFCG_ZhaoBGGCategoryName = "政府采购招标公告";
        public static string ZFCG_ZhongBGGCategoryName = "政府采购中标公告";


        public static string CQJY_ZhaoBGGCategoryName = "产权交易招标公告";
        public static string CQJY_ZhongBGGCategoryName = "产权交易中标公告";

        public static string TDJY_ZhaoBGGCategoryName = "土地交易招标公告";
        public static string TDJY_ZhongBGGCategoryName = "土地交易中标公告";


        public DB_WebDB_CategoryConfig()
        {
        }

        /// <summary>
        /// Doubles each single quote so a value placed between quotes stays one SQL string literal,
        /// e.g. O'Neil becomes O''Neil. Null stays null, and C# concatenation then inserts nothing,
        /// giving the literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the config rows whose CategoryNum equals the argument, with a null argument
        /// compared as ''.
        /// </summary>
        public DataView GetCategoryInfo_ByCategoryNum(string CategoryNum)
        {
            string sSql = "select * from WebDB_CategoryConfig where CategoryNum='" + EscapeSql(CategoryNum) + "'";
            return DB.ExecuteDataView(sSql);
        }

        public DataView GetCategoryInfo_ByCategoryName(string CategoryName, string BDSecondType)
        {
            // Takes SiteGuid from the current session, so it needs an HTTP request with session
            // state. A missing session value converts to "" and turns the site filter off.
            return GetCategoryInfo_ByCategoryName(CategoryName, BDSecondType, Convert.ToString(HttpContext.Current.Session["SiteGuid"]));
        }

        public DataView GetCategoryInfo_ByCategoryName(string CategoryName, string BDSecondType, string SiteGuid)
        {
            // A row matches when its CategoryName is equal and it either has no RelatedZBTypeCode
            // or lists BDSecondType as one whole ;-separated entry. Wrapping both sides in ';'
            // keeps partial codes out: for the list A1;B2, ';A1;B2;' LIKE '%;B2;%' matches but B
            // alone does not.
            string sSql = "SELECT * FROM WebDB_CategoryConfig WHERE CategoryName= '" + EscapeSql(CategoryName) + "' AND (RelatedZBTypeCode='' OR RelatedZBTypeCode IS NULL OR ';'+RelatedZBTypeCode+';' LIKE '%;" + EscapeSql(BDSecondType) + ";%')";
            DataView dv = DB.ExecuteDataView(sSql);
            // The site filter runs in memory, and only when the table has a SiteGuid column and a
            // site is given. If no row belongs to that site, the filter is cleared, so rows of
            // every site are returned rather than none.
            if (dv.Table.Columns.Contains("SiteGuid") && !String.IsNullOrEmpty(SiteGuid))
            {
                dv.RowFilter = " SiteGuid = '" + EscapeSql(SiteGuid) + "'";
                if (dv.Count == 0) dv.RowFilter = "";
            }
            return dv;
        }

        public string GetCategoryNum_ByCategoryName(string CategoryName, string BDSecondType)
        {
            string strRet = "";
            // Unlike GetCategoryInfo_ByCategoryName, this does not accept rows with an empty or
            // NULL RelatedZBTypeCode for a non-empty code. ';;' never contains ';X;', and under
            // SQL Server's default NULL concatenation the NULL case yields NULL.
            strRet = " select CategoryNum from WebDB_CategoryConfig where CategoryName= '" + EscapeSql(CategoryName) + "' and ';'+RelatedZBTypeCode+';' like '%;" + EscapeSql(BDSecondType) + ";%'";
            return DB.ExecuteToString(strRet);
        }

        /// <summary>
        /// Joins every CategoryNum with this name, each followed by ';': rows 001 and 002 give
        /// "001;002;", and no rows give "".
        /// </summary>
        public string GetCategoryNum_ByCategoryName(string CategoryName)
        {
            string strRet = "";
            string sql = "";
            sql = " select CategoryNum from WebDB_CategoryConfig where CategoryName= '" + EscapeSql(CategoryName) + "'";
            DataView dv = DB.ExecuteDataView(sql);
            for (int i = 0; i < dv.Count; i++)
            {
                strRet = strRet + dv[i]["CategoryNum"].ToString() + ";";
            }
            return strRet;
        }

        /// <summary>
        /// Uses the same filter as the two-argument GetCategoryNum_ByCategoryName but reads
        /// IsDisplay. It returns true only when ExecuteToString yields exactly "1;"; any other
        /// text, such as "0;" or "", gives false.
        /// </summary>
        public bool IsImageDisplay(string CategoryName, string BDSecondType)
        {
            bool blRet = false;
            string strCategoryNum = "";
            string sql = "select IsDisplay from WebDB_CategoryConfig where CategoryName= '" + EscapeSql(CategoryName) + "' and ';'+RelatedZBTypeCode+';' like '%;" + EscapeSql(BDSecondType) + ";%'";
            strCategoryNum = DB.ExecuteToString(sql);
            if ("1;".Equals(strCategoryNum))
            {
                blRet = true;
            }
            return blRet;
        }
    }
}
