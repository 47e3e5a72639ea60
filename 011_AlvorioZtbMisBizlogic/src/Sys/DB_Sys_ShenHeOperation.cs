/*
 * Records one processing entry per call in the Sys_ShenHeOperation table through MisGuidRow. It
 * stores the step GUID, flow code, opinion text, user GUID, user display name and the current
 * time. Overloads without a user read it from the session's "UserGuid" value and
 * ContextHelper.GetDisplayName(). The transaction overloads bind the row to the caller's
 * IDbTransaction before inserting.
 */
namespace Alvorio.ZtbMis.Bizlogic.Sys
{
	#region Epoint库引用
	using Alvorio.MisBizLogic2.Data;
	using Alvorio.ZtbMis.Bizlogic.Common;
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.Mail;
	#endregion
    public class DB_Sys_ShenHeOperation
    {

        /// <summary>
        /// Passes an empty string as LiuChengCode. Every overload that reads Session["UserGuid"]
        /// throws NullReferenceException when that value is absent.
        /// </summary>
        public void SetShenHeOperation(string BuZhouGuid, string ChuLiYiJian, string BuZhouName)
        {
            SetShenHeOperation(BuZhouGuid, "", ChuLiYiJian, BuZhouName, HttpContext.Current.Session["UserGuid"].ToString(), ContextHelper.GetDisplayName());
        }

        public void SetShenHeOperation(string BuZhouGuid, string LiuChengCode, string ChuLiYiJian, string BuZhouName)
        {
            SetShenHeOperation(BuZhouGuid, LiuChengCode, ChuLiYiJian, BuZhouName, HttpContext.Current.Session["UserGuid"].ToString(), ContextHelper.GetDisplayName());
        }

        /// <summary>
        /// Each call inserts a new row under a fresh RowGuid, so calling twice for the same step
        /// stores two entries rather than updating one.
        /// </summary>
        public void SetShenHeOperation(string BuZhouGuid, string LiuChengCode, string ChuLiYiJian, string BuZhouName, string UserGuid, string DisplayName)
        {
            MisGuidRow ShenHe = new MisGuidRow("Sys_ShenHeOperation");
            ShenHe["RowGuid"] = Guid.NewGuid().ToString();
            ShenHe["BuZhouGuid"] = BuZhouGuid;
            ShenHe["LiuChengCode"] = LiuChengCode;
            ShenHe["ChuLiYiJian"] = ChuLiYiJian;
            ShenHe["BuZhouName"] = BuZhouName;
            ShenHe["ChuLiUserCode"] = UserGuid;           
            ShenHe["ChuLiUser"] = DisplayName;           
            // The time is local and stored as text, formatted by the current culture.
            ShenHe["ChuLiDate"] = DateTime.Now.ToString();           

            ShenHe.Insert();
        }


        public void SetShenHeOperation(string BuZhouGuid, string LiuChengCode, string ChuLiYiJian, string BuZhouName, IDbTransaction transaction)
        {
            SetShenHeOperation(BuZhouGuid, LiuChengCode, ChuLiYiJian, BuZhouName, HttpContext.Current.Session["UserGuid"].ToString(), ContextHelper.GetDisplayName(), transaction);
        }

        public void SetShenHeOperation(string BuZhouGuid, string LiuChengCode, string ChuLiYiJian, string BuZhouName, string UserGuid, string DisplayName, IDbTransaction transaction)
        {
            MisGuidRow ShenHe = new MisGuidRow("Sys_ShenHeOperation");

            // Trans is set before Insert so the row is written inside the caller's transaction,
            // which the caller then commits or rolls back.
            ShenHe.Trans= transaction;
            ShenHe["RowGuid"] = Guid.NewGuid().ToString();

            ShenHe["BuZhouGuid"] = BuZhouGuid;
            ShenHe["LiuChengCode"] = LiuChengCode;
            ShenHe["ChuLiYiJian"] = ChuLiYiJian;
            ShenHe["BuZhouName"] = BuZhouName;
            ShenHe["ChuLiUserCode"] = UserGuid;
            ShenHe["ChuLiUser"] = DisplayName;
            ShenHe["ChuLiDate"] = DateTime.Now.ToString();
            ShenHe.Insert(false);
        }
    }
}
