/*
 * Reads organisation-unit names and user rows from the Frame database, and updates a user's IC
 * card number. Queries are built by string concatenation, with every value passed through
 * EscapeSql, and run through the DB helper against the Frame_ConnectionString connection.
 * IsXiaQuUser only compares code prefixes and does not touch the database.
 */
using System;
using System.Data;
using Alvorio.Frame.UserManage2.DAO.DB;
using Alvorio.Frame.Common;
using System.Configuration;
using Alvorio.MisBizLogic2;
namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    public class DB_Frame_Dep_User
    {
        /// <summary>
        /// 根据机构，获取业务科室的名称，各县局是科室
        /// </summary>
        /// <param name="OUGuid"></param>
        /// <returns></returns>
        public string GetYeWuKeShi(string OUGuid)
        {
            string sql = "";
            // An empty parent unit is taken as the top level. Either branch below selects the name
            // of the given unit itself, and the two differ only in the ORDER BY clause.
            string pOUGuid = DB.ExecuteToString("select ParentOUGuid from Frame_OU where OUGuid='"+EscapeSql(OUGuid)+"'", ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);
            
            if (pOUGuid == "")//为空时，已到顶级
            {
                sql = "select OUName from Frame_OU where OUGuid='" + EscapeSql(OUGuid) + "' order by ordernumber";
            }
            else {
                sql = "select OUName from Frame_OU where OUGuid='" + EscapeSql(OUGuid) + "'";
            }

              return DB.ExecuteToString(sql, ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);

        }

        public DataView SelectOUUser(string OUGuid)
        {
            string sql="";
            // An empty OUGuid returns every user. A null OUGuid takes the else branch, and
            // EscapeSql turns it into '' there, so it matches users whose OUGuid is empty.
            if (OUGuid == "")
            {
                sql = "Select * from View_Frame_User";
              }
            else {
                sql = "Select * from View_Frame_User where OUGuid='"+EscapeSql(OUGuid)+"'";
                    }

            return DB.ExecuteDataView(sql, ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);
        }
        /// <summary>
        /// 更新IC卡号
        /// </summary>
        /// <param name="UserGuid"></param>
        /// <param name="ICCardNum"></param>
        /// <returns></returns>
        public void UpdateICCard(string UserGuid, string ICCardNum)
        {
            string sql = "";
            // If the user has no Frame_User_ExtendInfo row, nothing is updated and no row is
            // created.
            sql = "update Frame_User_ExtendInfo set ICCardNum='" + EscapeSql(ICCardNum) + "' where UserGuid='" + EscapeSql(UserGuid) + "'";
            DB.ExecuteNonQuery(sql, ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);
        }

        public DataView SelectUserInfo(string UserGuid)
        {
            string sql = "";
            sql = "Select * from View_Frame_User where UserGuid='"+EscapeSql(UserGuid)+"'";
            return DB.ExecuteDataView(sql, ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);
        }

        /// <summary>
        /// 查询是否为辖区下的人
        /// </summary>
        /// <param name="OUCode"></param>
        /// <returns></returns>
        public bool IsXiaQuUser(string OUCode) {
            string XiaQuCode = ApplicationOperate.GetConfigValueByName("系统所在辖区");
            // Both codes need at least six characters. The unit code must share its first four
            // characters with the configured region code and must not have "00" in positions five
            // and six. For example, with region "320500", unit "320581" gives true and "320500"
            // gives false.
            if (OUCode.ToString() != "" && OUCode.Length >= 6 && XiaQuCode.Length >= 6)
            {
                if (OUCode.Substring(0, 4) == XiaQuCode.Substring(0, 4) && OUCode.Substring(4, 2) != "00")
                {
                    return true;
                }
            }
            return false;
        }

        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps the value inside its SQL string literal, and null
            // becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        }
}
