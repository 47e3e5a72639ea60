/*
 * Reads PDF note rows from zhgl_pdfnote by attachment, parent attachment or client, running SQL
 * text on MisBizLogic2.DB with every value escaped by SqlText. CanCompare decides from
 * DB_ZHGL_AttachInfo_YeWu rows whether a note's attachment may be compared with another.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using AlvorioBid_Constant.Params;
using AlvorioBid_Constant;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    public class DB_ZHGL_PDFNote
    {
        /// <summary>
        /// Doubles single quotes so a value stays one SQL literal, e.g. O'Neil becomes O''Neil;
        /// null is passed back unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public int GetNoteCount(string AttachGuid)
        {
            return MisBizLogic2.DB.ExecuteToInt("Select Count(*) From ZHGL_PDFNote Where AttachGuid='" + SqlText(AttachGuid) + "'");
        }

        public int GetNoteCntByFAGuid(string FAttachGuid)
        {
            return MisBizLogic2.DB.ExecuteToInt("Select Count(*) From ZHGL_PDFNote Where FAttachGuid='" + SqlText(FAttachGuid) + "'");
        }

        public int GetNoteItemCntByFAGuid(string FAttachGuid)
        {
            // CmdSwitch receives a T-SQL and an Oracle form of one query; each takes only the
            // newest note (highest Row_ID) for the parent attachment and counts its xsnote
            // elements, giving 0 when no note exists.
            string sSql = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch(
                string.Format(
                @"DECLARE @x XML;SELECT top 1 @x=notecontent FROM zhgl_pdfnote WHERE FAttachGuid='{0}' order by Row_ID desc;SELECT COUNT(*) FROM @x.nodes('//xsnotes/xsnote') T(item)"
                ,SqlText(FAttachGuid)), 
                @"SELECT count(*) from (select XMLTYPE(notecontent) aa from (select notecontent from zhgl_pdfnote WHERE FAttachGuid='" + SqlText(FAttachGuid) + "' order by Row_ID desc) where rownum=1) t, TABLE(XMLSEQUENCE(EXTRACT(t.aa, '/xsnotes/xsnote'))) x");
            return MisBizLogic2.DB.ExecuteToInt(sSql);
        }

        public string GetNoteAGuidByFAGuid(string FAttachGuid)
        {
            // There is no ORDER BY, so when several notes share the parent attachment, this query
            // does not fix which AttachGuid is returned.
            return MisBizLogic2.DB.ExecuteToString("Select AttachGuid From zhgl_pdfnote WHERE FAttachGuid='" + SqlText(FAttachGuid) + "' ");

        }


        public DataView GetNote(string AttachGuid)
        {
            return MisBizLogic2.DB.ExecuteDataView("Select * From zhgl_pdfnote WHERE AttachGuid='" + SqlText(AttachGuid) + "' ");
        }

        public DataView GetNoteByClientGuid(string ClientGuid, string PartType)
        {
            return MisBizLogic2.DB.ExecuteDataView("Select * From zhgl_pdfnote Where ClientGuid='" + SqlText(ClientGuid) + "' and PartType='" + SqlText(PartType) + "' order by row_id desc");
        }

        public bool CanCompare(string ClientGuid, string FileCode, string NoteAttachGuid)
        {
            string PartType = "1.2";
            // The part type is 1.2, or 2.2 for the supplementary bid file code. The method returns
            // false when no attachment of that type exists or when the first one is the note's own
            // attachment.
            if (FileCode == JSGC_GlobalParams.SF_补充招标文件) PartType = "2.2";

            DataView dv = new DB_ZHGL_AttachInfo_YeWu().Select_NoPartType(ClientGuid, FileCode);
            dv.RowFilter = "PartType='" + PartType + "'";
            if (dv.Count == 0) return false;

            dv.RowFilter = "PartType='" + PartType + "'";
            if (dv.Count == 0) return false;

            if (dv[0]["AttachGuid"].ToString() == NoteAttachGuid) return false;

            return true;
        }

    }
}
