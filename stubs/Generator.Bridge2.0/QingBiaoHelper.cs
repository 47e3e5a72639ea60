// Stand-in for a region's bill-check plug-in (Generator.Bridge2.0.<area>.dll): only what 009's
// OldQingDanPlug calls. It imports the tender and bid bills (<QD><Item Code Name Qty/></QD>; the real
// plug-ins read their region's bill format) into the run's database, and its check writes each bid item
// whose quantity differs from the tender's to BS_JC_QingDanAccordCheck (error type 2).
using System.Data.Common;
using System.IO;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace PingBiao.QingBiao
{
    public class QingBiaoHelper
    {
        public delegate void ProcessHandle(string stepName, string dWName, string dWGCName, int process);

        public event ProcessHandle processEvent;

        public QingBiaoHelper()
        {
        }

        /// <summary>Prepares the expert tables of a run; the stand-in keeps none.</summary>
        public void GetExpertDBYWZJ(string kind, Database db, DbConnection conn)
        {
        }

        public void GetExpertDBYWZJ(string kind, string guid, Database db, DbConnection conn)
        {
        }

        /// <summary>Imports a tender (ZB) or bid (TB) bill.</summary>
        public void QingBiaoImport(string kind, Stream file, Database db, DbConnection conn, string prjType, string mode)
        {
            Import(kind, file, conn);
        }

        /// <summary>Imports a bid bill, or the control-price bill when marked KZJ.</summary>
        public void QingBiaoImport(string kind, string marker, string guid, Stream file, Database db, DbConnection conn, string prjType, string mode)
        {
            Import(marker == "KZJ" ? "KZJ" : kind, file, conn);
        }

        /// <summary>
        /// Clears the results of an earlier run; a blank run database gets the result table and the name of
        /// the error kind this check writes (BS_Enum, which 009 reads the kinds' names from).
        /// </summary>
        public void QingBiaoReset(string mode, Database db, DbConnection conn, string provinceCode, string prjTypeCode)
        {
            Exec(conn, "create table if not exists BS_JC_QingDanAccordCheck (DanWeiGCNo, DanWeiGCName, QingDanNO, QingDanName, ErrorContent, RightContent, ErrorType); delete from BS_JC_QingDanAccordCheck");
            Exec(conn, "create table if not exists BS_Enum (ItemTypeText text, ItemTypeValue text)");
            Exec(conn, "insert into BS_Enum select '工程量不一致', '2' where not exists (select 1 from BS_Enum where ItemTypeValue = '2')");
        }

        /// <summary>The bill conformity check: bid items whose quantity is not the tender's.</summary>
        public void CheckItem(string mode, string bdGuid, string dwGuid, Database db, DbConnection conn, string provinceCode, string prjTypeCode)
        {
            Exec(conn, "create table if not exists QD_Item (Kind, Code, Name, Qty)");
            if (processEvent != null) processEvent("清单符合性检查", "", "", 50);
            Exec(conn, "insert into BS_JC_QingDanAccordCheck select '1', '单位工程', t.Code, t.Name, t.Qty, z.Qty, '2' from QD_Item t join QD_Item z on z.Code = t.Code and z.Kind = 'ZB' where t.Kind = 'TB' and t.Qty <> z.Qty");
        }

        private void Import(string kind, Stream file, DbConnection conn)
        {
            Exec(conn, "create table if not exists QD_Item (Kind, Code, Name, Qty)");
            Exec(conn, "delete from QD_Item where Kind = @k", kind);
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlElement item in doc.SelectNodes("/QD/Item"))
            {
                Exec(conn, "insert into QD_Item values (@k, @c, @n, @q)", kind, item.GetAttribute("Code"), item.GetAttribute("Name"), item.GetAttribute("Qty"));
            }
            if (processEvent != null) processEvent("导入" + kind, "", "", 20);
        }

        private static void Exec(DbConnection conn, string sql, params object[] values)
        {
            using (DbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                string[] names = { "@k", "@c", "@n", "@q" };
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter p = cmd.CreateParameter();
                    p.ParameterName = names[i];
                    p.Value = values[i];
                    cmd.Parameters.Add(p);
                }
                cmd.ExecuteNonQuery();
            }
        }
    }

    /// <summary>Reads a bid file's header values (the root element's attributes: tbdw, zbdl, xmmc, tbzj…).</summary>
    public class QD_BQTZ_Helper
    {
        public string GetBJTZXXByFile(string file, string key)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return doc.DocumentElement.GetAttribute(key);
        }
    }
}
