/*
 * Produces the mask value that serves as a unit's decryption key. When the New_HuiYuan_DanWei_Mask
 * setting is "1", the mask is a fixed character permutation of the unit's own id and nothing is
 * stored. Otherwise a fresh random GUID becomes the mask. The unit id, a key and a table of
 * not-yet-decrypted bid sections are then handed to the file server, which returns a list of ids.
 * Each returned id is stored with that GUID in HuiYuan_DanWei_Mask, by bulk copy on SQL Server or
 * by batched insert blocks on other databases.
 */
using System.Data;
using Alvorio.Frame.Bizlogic;
using Alvorio.Frame.Common;
using Alvorio.MisBizLogic2;
using Alvorio.NetZtbMis.Bizlogic;
using Alvorio.ZtbDataEX.BizLogic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Text;

namespace Alvorio.ZtbMis.Bizlogic.Common
{
    public class BZJRZAndBaoHan
    {
        public BZJRZAndBaoHan() { }

        /// <summary>
        /// Computed once per process as the Base64 text of a fixed string's bytes in the system
        /// default code page; it is passed with every GetEncryTable call.
        /// </summary>
        private static string _EPKey = Convert.ToBase64String(Encoding.Default.GetBytes("YOUR_ENCRYPTION_KEY"));
        /// <summary>
        /// An already quoted, comma-separated list that is spliced directly into both NOT IN
        /// clauses below, so sections whose tender or purchase method appears here are left out of
        /// the query.
        /// </summary>
        private static string NoEncryZhaoBiaoFangShi = Frame_Config.GetConfigValue("Bid_NoEncryZhaoBiaoFangShi", "'Q','Z','1'");

        /// <summary>
        /// Swaps 18 fixed pairs of positions (for example 24 with 31, and 8 with 4), so every index
        /// 0 to 35 is written exactly once and applying the method twice returns the input. The
        /// input needs at least 36 characters, and anything past index 35 is dropped. The hyphens
        /// of a standard GUID string move too (position 8 goes to 4), so the result is not laid out
        /// like a GUID.
        /// </summary>
        static string GenenFixGuid(string p)
        {
            char[] target = new char[36];
            target[31] = p[24];
            target[32] = p[20];
            target[24] = p[31];
            target[20] = p[32];

            target[23] = p[18];
            target[11] = p[34];
            target[18] = p[23];
            target[34] = p[11];

            target[12] = p[1];
            target[9] = p[30];
            target[1] = p[12];
            target[30] = p[9];

            target[6] = p[26];
            target[21] = p[7];
            target[26] = p[6];
            target[7] = p[21];

            target[35] = p[10];
            target[19] = p[22];
            target[10] = p[35];
            target[22] = p[19];

            target[13] = p[27];
            target[14] = p[29];
            target[27] = p[13];
            target[29] = p[14];

            target[28] = p[3];
            target[15] = p[5];
            target[3] = p[28];
            target[5] = p[15];

            target[8] = p[4];
            target[17] = p[2];
            target[4] = p[8];
            target[2] = p[17];

            target[33] = p[25];
            target[16] = p[0];
            target[25] = p[33];
            target[0] = p[16];
            return new string(target);
        }

        /// <summary>
        /// 取单位的解密KEY
        /// </summary>
        /// <param name="DanWeiGuid"></param>
        /// <returns></returns>
        public static string GetMaskGuid(string DanWeiGuid)
        {
            if (Frame_Config.GetConfigValue("New_HuiYuan_DanWei_Mask").Equals("1"))
            {
                // On this path the same unit id always yields the same mask, and no rows are
                // written to the database.
                return GenenFixGuid(DanWeiGuid);
            }

            // This random mask is returned even when no rows end up stored below.
            String result = Guid.NewGuid().ToString();

            // Builds one table from two sources: engineering sections tagged ProjectType '1' and
            // purchase sections tagged '2'. Each row carries its org's EKey through a left join,
            // so EKey is null when the org has none.
            DataView dv = DB.ExecuteDataView(String.Format(@"SELECT a.BiaoDuanGuid,'1' ProjectType,a.OrgGuid,b.EKey FROM JSGC_BiaoDuanInfo a LEFT JOIN ZHGL_EKey b ON a.OrgGuid=b.OutGuid WHERE ISNULL(a.IsDecrypted,'0')<>'1' AND a.ZhaoBiaoFangShi NOT IN({0}) 
                                            UNION ALL
                                            SELECT a.BiaoDuanGuid,'2',a.OrgGuid,b.EKey FROM Zfcg_BiaoDuan a LEFT JOIN ZHGL_EKey b ON a.OrgGuid=b.OutGuid WHERE ISNULL(a.IsDecrypted,'0')<>'1' AND a.CaiGouFS NOT IN({0})", NoEncryZhaoBiaoFangShi));

            if (dv.Count > 0)
            {
                // The file server decides which ids need a mask row; an empty list means nothing
                // is written.
                List<string> needUpdateED = ZtbFileServerProxy.GetFileServerObj().GetEncryTable(DanWeiGuid, _EPKey, dv.Table);

                String sql = "";
                //oracle批量处理
                if (needUpdateED.Count > 0)
                {
                    // The SQL Server path fills a table with BranoViaEncrypt's schema, putting the
                    // id in column 0 and the mask in column 1, then bulk-copies it.
                    if (new DBAccessBaseType().IsSQLServer)
                    {
                        DataTable dt = BranoViaEncrypt.GetTableSchema();
                        foreach (var item in needUpdateED)
                        {
                            DataRow dR = dt.NewRow();
                            dR[0] = item;
                            dR[1] = result;
                            dt.Rows.Add(dR);
                        }
                        BranoViaEncrypt.BulkToDB(dt);
                    }
                    else
                    {
                        int i = 0;
                        Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
                        // The SELECT text is only a placeholder; CommandText is replaced before
                        // every execution.
                        var dbc = db.GetSqlStringCommand("SELECT EDGuid FROM HuiYuan_DanWei_Mask WHERE 1=2");
                        foreach (var item in needUpdateED)
                        {
                            i++;
                            // Single quotes in the id are doubled. The mask is a GUID string and
                            // is inserted as is.
                            sql += String.Format("INSERT INTO HuiYuan_DanWei_Mask (EDGuid,MaskGuid) VALUES ('{0}','{1}');", (item ?? "").Replace("'", "''"), result);
                            // Flushes after every 50 inserts and at the last item, so 120 ids run
                            // as blocks of 50, 50 and 20. Each batch is wrapped in begin ... end;
                            // so it runs as one anonymous block.
                            if (i % 50 == 0 || i == needUpdateED.Count)
                            {
                                sql = "begin  " + sql + "  end;";
                                dbc.CommandText = sql;
                                db.ExecuteNonQuery(dbc);
                                sql = "";
                            }
                        }
                    }
                }
            }

            return result;
        }
    }
}
