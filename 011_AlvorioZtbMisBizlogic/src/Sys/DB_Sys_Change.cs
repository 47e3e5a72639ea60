/*
 * Writes change records into Sys_Change, and offers two helpers that convert between selected list
 * items and semicolon-joined strings. AddNewCHR is static and uses only the connection and
 * transaction passed in, so the change record commits or rolls back with the caller's own change.
 * GetItemsValue turns the selected items of a list control into a ";"-joined value string.
 * GetTextsByValues maps such a string back to display texts through CodeMain.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Alvorio.MisBizLogic2.BL ; 

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// DB_Sys_Change 的摘要说明。
    /// </summary>
    public class DB_Sys_Change
    {

        /// <summary>
        /// Each call adds one row with a fresh GUID string as RowGuid, so repeated calls with the
        /// same data produce separate rows. The connection must already be open and trans must
        /// belong to it; this method does not commit, close or dispose anything.
        /// </summary>
        public static void AddNewCHR(int TabLeID, string CHR_Code, string CHR_Name, DateTime CHR_Date, string ChangeContent, string BeforeInfo, string AfterInfo, string Pguid, string PName, string LiuChengCode, string XiaQuCode, SqlConnection con, SqlTransaction trans)
        {
            SqlCommand cmd = new SqlCommand("INSERT INTO Sys_Change(RowGuid,TabLeID,CHR_Code,CHR_Name,CHR_Date,ChangeContent,BeforeInfo,AfterInfo,Pguid,PName,LiuChengCode,XiaQuCode) VALUES(@m_RowGuid,@m_TabLeID,@m_CHR_Code,@m_CHR_Name,@m_CHR_Date,@m_ChangeContent,@m_BeforeInfo,@m_AfterInfo,@m_Pguid,@m_PName,@m_LiuChengCode,@m_XiaQuCode)", con);
            cmd.Transaction = trans;
            cmd.Parameters.Add(new SqlParameter("@m_RowGuid", System.Data.SqlDbType.NVarChar, 50)).Value = System.Guid.NewGuid().ToString();
            // A size of 0 has no effect on fixed-size types such as Int and DateTime.
            cmd.Parameters.Add(new SqlParameter("@m_TabLeID", System.Data.SqlDbType.Int, 0)).Value = TabLeID;
            cmd.Parameters.Add(new SqlParameter("@m_CHR_Code", System.Data.SqlDbType.NVarChar, 50)).Value = CHR_Code;
            cmd.Parameters.Add(new SqlParameter("@m_CHR_Name", System.Data.SqlDbType.NVarChar, 50)).Value = CHR_Name;
            cmd.Parameters.Add(new SqlParameter("@m_CHR_Date", System.Data.SqlDbType.DateTime, 0)).Value = CHR_Date;
            cmd.Parameters.Add(new SqlParameter("@m_ChangeContent", System.Data.SqlDbType.NVarChar, 50)).Value = ChangeContent;
            // BeforeInfo and AfterInfo are declared as NVarChar(1000), PName as NVarChar(500), and
            // the other text fields as NVarChar(50).
            cmd.Parameters.Add(new SqlParameter("@m_BeforeInfo", System.Data.SqlDbType.NVarChar, 1000)).Value = BeforeInfo;
            cmd.Parameters.Add(new SqlParameter("@m_AfterInfo", System.Data.SqlDbType.NVarChar, 1000)).Value = AfterInfo;
            cmd.Parameters.Add(new SqlParameter("@m_Pguid", System.Data.SqlDbType.NVarChar, 50)).Value = Pguid;
            cmd.Parameters.Add(new SqlParameter("@m_PName", System.Data.SqlDbType.NVarChar, 500)).Value = PName;
            cmd.Parameters.Add(new SqlParameter("@m_LiuChengCode", System.Data.SqlDbType.NVarChar, 50)).Value = LiuChengCode;
            cmd.Parameters.Add(new SqlParameter("@m_XiaQuCode", System.Data.SqlDbType.NVarChar, 50)).Value = XiaQuCode;
            cmd.ExecuteNonQuery();

        }


        /// <summary>
        /// 从ListItemCollection得到选择的值多个的话以；分隔/2007-01-12修改
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        private string GetItemsValue(System.Web.UI.WebControls.ListItemCollection items)
        {
            // Each selected value is followed by ";". For example, items A, B and C with A and C
            // selected give "A;C;", and with nothing selected the result is an empty string.
            string sValue = "";
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Selected)
                {
                    sValue = sValue + items[i].Value + ";";
                }
            }
            return sValue;
        }
        /// <summary>
        /// 根据一值串主要用于复选框、radiolist判断，////2007-01-12添加
        /// </summary>
        /// <param name="sValues"></param>
        /// <returns></returns>
        private string GetTextsByValues(string sValues, string strCodeName)
        {
            CodeMain cm = new CodeMain();
            string sTexts = "";
            // Splitting "A;C;" gives "A", "C" and a trailing empty entry. Empty entries are
            // skipped, so each real value yields its code text for strCodeName followed by ";". A
            // null sValues throws here.
            string[] sArray = sValues.Split(new char[] { ';' });
            for (int i = 0; i < sArray.Length; i++)
            {
                if (sArray[i] != "")
                {
                    sTexts += cm.GetCodeText_FromHash(strCodeName, sArray[i]);
                    sTexts = sTexts + ";";
                }
            }
            return sTexts;
        }
    }
}
