/*
 * Lists, inserts and deletes file attachments for FAQ questions in FAQ_Attachment, where each row
 * belongs to a question through QuestionGuid. Listing and deleting build SQL text for DB with the
 * guid escaped. Inserting uses a parameterized SqlCommand so that the binary file content goes in
 * as an Image parameter.
 */
using System;
using System.Data;
using Alvorio.MisBizLogic2;
using System.Data.SqlClient;
using System.Configuration;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    public class DB_FAQ
    {
        public DataView GetAttachFile(string QuestionGuid, string OtherCondition)
        {
            string strsql = " select * from FAQ_Attachment";
            strsql += " where QuestionGuid = '" + DB_Common.EscapeSql(QuestionGuid) + "'";
            // OtherCondition is appended after the guid filter and before ORDER BY, so it must
            // begin with its own connector such as " AND"; null or empty adds nothing.
            if (OtherCondition != null && !"".Equals(OtherCondition))
            {
                strsql += OtherCondition;
            }
            strsql += " order by row_id ";
            return DB.ExecuteDataView(strsql);
        }

        public void Insert_Attachment(string QuestionGuid, string FileName, byte[] FileContent, string FileType, string FileGuid)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase(System.Configuration.ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
            // Because of the cast to SqlConnection, this method works only when the database is
            // SQL Server.
            SqlConnection conn = (SqlConnection)db.CreateConnection();

            SqlCommand cmd = new SqlCommand(
                "INSERT INTO FAQ_Attachment(QuestionGuid,FileName,FileContent,FileType,FileGuid) VALUES(@QuestionGuid,@FileName,@FileContent,@FileType,@FileGuid) ", conn);
            conn.Open();
            // The text parameters are declared as NVarChar with size 50, and FileGuid with size
            // 100.
            cmd.Parameters.Add(new SqlParameter("@QuestionGuid", System.Data.SqlDbType.NVarChar, 50)).Value = QuestionGuid;
            cmd.Parameters.Add(new SqlParameter("@FileName", System.Data.SqlDbType.NVarChar, 50)).Value = FileName;
            cmd.Parameters.Add(new SqlParameter("@FileContent", System.Data.SqlDbType.Image)).Value = FileContent;
            cmd.Parameters.Add(new SqlParameter("@FileType", System.Data.SqlDbType.NVarChar, 50)).Value = FileType;
            cmd.Parameters.Add(new SqlParameter("@FileGuid", System.Data.SqlDbType.NVarChar, 100)).Value = FileGuid;

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ee)
            {
                // Failures are rethrown as a plain Exception whose message is the full text of the
                // original exception.
                throw new Exception(ee.ToString());
            }
            cmd.Dispose();
            conn.Close();
            conn.Dispose();
        }

        public void Delete_AttathFile(string TableName, string ColumnName, string ColumnValue, string otherCondition)
        {
            // Always deletes from FAQ_Attachment every attachment whose QuestionGuid equals
            // ColumnValue; otherCondition, appended as raw SQL, can narrow the match.
            string strSql = "Delete from FAQ_Attachment where QuestionGuid ='" + DB_Common.EscapeSql(ColumnValue) + "'";
            if (otherCondition != null && !"".Equals(otherCondition))
            {
                strSql += otherCondition;
            }
            DB.ExecuteNonQuery(strSql);
        }

    }
}
