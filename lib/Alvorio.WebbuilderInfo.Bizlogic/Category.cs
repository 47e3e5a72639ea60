// Own code no part holds (the WebBuilder CMS business library), written from 011's calls: the CMS
// categories (WebDB_Category).
using System;
using System.Data;
using System.Data.Common;
using Alvorio.WebbuilderInfo.Bizlogic.DataBase;

namespace Alvorio.WebbuilderInfo.Bizlogic.Category
{
    public class Detail_WebDB_Category
    {
        public string CategoryGuid = "";
        public string CategoryNum = "";
        public string CategoryName = "";
        public string ParentCategoryNum = "";
    }

    public class DB_CategoryMana : WebBuilderDBBase
    {
        public DB_CategoryMana()
        {
        }

        public DB_CategoryMana(string siteGuid)
            : base(siteGuid)
        {
        }

        /// <summary>The category with that number (an empty detail when there is none).</summary>
        public Detail_WebDB_Category GetDetail_Num(string CategoryNum)
        {
            string p = db.DbProviderFactory.GetType().Name.IndexOf("Oracle", StringComparison.OrdinalIgnoreCase) >= 0 ? ":" : "@";
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM WebDB_Category WHERE CategoryNum=" + p + "CategoryNum");
            db.AddInParameter(cmd, p + "CategoryNum", DbType.String, CategoryNum);
            DataView dv = db.ExecuteDataView(cmd);
            Detail_WebDB_Category detail = new Detail_WebDB_Category();
            if (dv.Count > 0)
            {
                detail.CategoryGuid = Convert.ToString(dv[0]["CategoryGuid"]);
                detail.CategoryNum = Convert.ToString(dv[0]["CategoryNum"]);
                detail.CategoryName = Convert.ToString(dv[0]["CategoryName"]);
                if (dv.Table.Columns.Contains("ParentCategoryNum")) detail.ParentCategoryNum = Convert.ToString(dv[0]["ParentCategoryNum"]);
            }
            return detail;
        }
    }
}
