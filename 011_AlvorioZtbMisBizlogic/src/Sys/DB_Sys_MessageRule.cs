/*
 * Looks up message rules in Sys_MessageRule by MessageCode. A rule's DescriptionCode, a ";" list
 * of user and role entries, is expanded into a list of distinct user codes, with role entries
 * resolved through RolesRelation. addUserToArrayList keeps the order in which users are first seen
 * and drops repeats. getUserNameList_fromArrayList then turns such a list into an id string and a
 * display string joined by "/".
 */
using System;
using System.Collections;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Alvorio.MisBizLogic2.BL;
using Alvorio.MisBizLogic2;
using Alvorio.MisBizLogic2.Data;


namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// DB_Sys_MessageRule 的摘要说明。
    /// </summary>
    public class DB_Sys_MessageRule
    {
        public DB_Sys_MessageRule()
		{
		
		}

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region  静态函数——取得流程循环人、返回 ArrayList  
        /// <summary>
		/// 取得消息规则配置列表
		/// </summary>
		/// <returns>
		/// MessageCode,MessageRole,DescriptionCode,RowGuid,ProcessTime,StandardTime,DescriptionSQLString
		/// </returns>
		public static DataView Message_Rule_select(string MessageCode)
		{
            return DB.ExecuteDataView("select * from Sys_MessageRule where MessageCode='" + EscapeSql(MessageCode) + "'");
		}

        /// <summary>
        /// 入库审查库新方法：返回循环人的角色用户信息
        /// </summary>
        /// <param name="strMsgCode"></param>
        /// <returns></returns>
        public static ArrayList GetObjectList(string strMsgCode)
        {
            // Only the first matching rule row is read; when no rule matches, an empty list is
            // returned.
            DataView dv = Message_Rule_select(strMsgCode);
            if (dv.Count < 1) return new ArrayList();
            string objList = dv.Table.Rows[0]["DescriptionCode"].ToString();//description里面存的是人员
            ArrayList arrlist = getUniqueHandleUser_IDList(objList);
            return arrlist;
        }

        public static ArrayList getUniqueHandleUser_IDList(string strIDList)
        {
            string[] arr1 = strIDList.Split(new char[] { ';' });
            ArrayList arrUnique = new ArrayList();
            string curUser = "";

            for (int kk = 0; kk < arr1.Length; kk++)
            {
                // Entries come from splitting on ";", and blank entries are skipped. An entry
                // counts as a role when it contains an uppercase R after its first character, e.g.
                // "g1(R)". Its "(R)" is removed and each userCode in that role's RolesRelation
                // rows is added. Any other entry is taken as a user id as it stands. For example,
                // "u1;g1(R);u1;" with role g1 holding u2 and u1 yields u1, u2.
                if (arr1[kk].Trim() == "")
                {
                }
                else if (arr1[kk].IndexOf("R") > 0)//角色Guid
                {
                    DataView dvRole = SelectRoleRelation(arr1[kk].Replace("(R)", ""));
                    for (int i = 0; i < dvRole.Count; i++)
                        arrUnique = addUserToArrayList(dvRole[i]["userCode"].ToString(), arrUnique);
                }
                else //userID loginID //防止workflow出现冲突，进来的以;分串为准，返回唯一的串；losin_id
                {
                    curUser = arr1[kk];
                    arrUnique = addUserToArrayList(curUser, arrUnique);
                }
            }
            return arrUnique;
        }

        /// <summary>
        /// 得到该角色的人员
        /// </summary>
        private static DataView SelectRoleRelation(string strRoleName)
        {
            string str = "select * from RolesRelation where [roleid]='" + EscapeSql(strRoleName) + "'";

            DataView dv = DB.ExecuteDataView(str);

            return dv;
        }

        private static ArrayList addUserToArrayList(string item, ArrayList arrUnique)
        {
            // The list passed in is changed in place and returned; arrlist only points back to it.
            // Duplicates are found by a linear string comparison over the list.
            bool flag = false;
            ArrayList arrlist = new ArrayList();
            for (int i = 0; i < arrUnique.Count; i++)
            {
                if (item == arrUnique[i].ToString())
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                arrUnique.Add(item);
            }

            arrlist = arrUnique;
            return arrlist;
        }

        public static string getUserNameList_fromArrayList(ArrayList arrUnique)
        {
            string s1 = "";
            string s2 = "";
            CommonDataRow row;
            for (int i = 0; i < arrUnique.Count; i++)
            {
                // Each id is loaded through CommonDataRow from Frame_User by UserGuid. Ids whose
                // DisplayName is empty are left out of both halves. For example, ids a and b give
                // "a;b;/A(la);B(lb);", and an empty list gives "/".
                row = new CommonDataRow("Frame_User", "UserGuid", arrUnique[i].ToString(), "Frame_ConnectionString");
                if (row["DisplayName"].ToString() != "")
                {
                    s1 = s1 + arrUnique[i].ToString() + ";";
                    s2 = s2 + row["DisplayName"] + "(" + row["loginID"] + ");";
                }
            }
            return s1 + "/" + s2;
        }

        public static bool IsExisted(string strMsgCode)
        {
            string str = " select * from Sys_MessageRule where MessageCode='" + EscapeSql(strMsgCode) + "'";
            DataView dv = DB.ExecuteDataView(str);
            return dv.Count > 0;
        }
        public static bool IsExisted(string strMsgCode, string otherCondition)
        {
            string str = " select * from Sys_MessageRule where MessageCode='" + EscapeSql(strMsgCode) + "'";
            // otherCondition is appended unchanged after the MessageCode test, so it must start
            // with its own connector, such as " and ...". Null or empty adds nothing.
            if (otherCondition != null && !"".Equals(otherCondition))
            {
                str += otherCondition;
            }
            DataView dv = DB.ExecuteDataView(str);
            return dv.Count > 0;
        }
        #endregion
    }
}
