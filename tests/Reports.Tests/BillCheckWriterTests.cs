using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace Reports.Tests
{
    public class BillCheckWriterTests
    {
        /// <summary>
        /// The provisional-sum check (暂列金额明细核对) of PdfWriterDialog2 run over a made clearing
        /// database: one unit project, a tender list and a bidder list that differ in an amount, a
        /// missing item and an extra item; the differences it writes are read back.
        /// </summary>
        [Fact]
        public void ProvisionalSumCheckWritesEachDifferenceOfTheBidder()
        {
            string file = Path.Combine(Path.GetTempPath(), "billcheck-" + Guid.NewGuid().ToString("N") + ".db");
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                new SQLiteCommand(
                    "create table PingBiao_ZB_DanWeiGC (BiaoDuanGuid text, DanWeiGuid text, DanWeiGCNO text, DanWeiGCName text, ZhuanYe text, QuFeiLB text, Gcszd text, Parent_No text);" +
                    "insert into PingBiao_ZB_DanWeiGC values ('BD1','TB1','U1','Unit one','','','','P');" +
                    "create table PingBiao_ZB_ZanLieJEMX (Row_ID integer, BiaoDuanGuid text, DanWeiGCNo text, DanWeiGCName text, Xh text, Mc text, Dw text, ZdJe text);" +
                    "insert into PingBiao_ZB_ZanLieJEMX values (1,'BD1','U1','Unit one','1','Reserve','item','1000');" +
                    "insert into PingBiao_ZB_ZanLieJEMX values (2,'BD1','U1','Unit one','2','Design','item','500');" +
                    "create table PingBiao_TB_ZanLieJEMX (Row_ID integer, BiaoDuanGuid text, DanWeiGuid text, DanWeiName text, DanWeiGCNo text, DanWeiGCName text, Xh text, Mc text, Dw text, ZdJe text);" +
                    "insert into PingBiao_TB_ZanLieJEMX values (11,'BD1','TB1','Bidder','U1','Unit one','1','Reserve','item','800');" +
                    "insert into PingBiao_TB_ZanLieJEMX values (12,'BD1','TB1','Bidder','U1','Unit one','3','Extra','item','50');" +
                    "create table PingBiao_Eval_OtherAccordCheck (ID text, BiaoDuanGuid text, DanWeiGCNo text, DanWeiGCName text, DanWeiGuid text, DanWeiName text, XH text, ItemName text, ErrorContent text, RightContent text, ErrorCount text, TiaoZhengPrice text, ErrorItem text, ErrorDescription text, ErrorType text, Row_ID text);",
                    conn).ExecuteNonQuery();
            }

            PdfWriterDialog2.QingBiao.DB_PingBiao_Eval_OKZanLieJEMX_XDEV2 check = new PdfWriterDialog2.QingBiao.DB_PingBiao_Eval_OKZanLieJEMX_XDEV2();
            check.Db = new GenericDatabase("Data Source=" + file, SQLiteFactory.Instance);
            check.CheckItem("BD1", "TB1", "Bidder");

            Dictionary<string, DataRow> rows = new Dictionary<string, DataRow>();
            foreach (DataRowView row in check.ExecuteDataView("select * from PingBiao_Eval_OtherAccordCheck"))
            {
                rows.Add(row["XH"].ToString(), row.Row);
            }
            File.Delete(file);

            Assert.Equal(3, rows.Count);
            // Item 2 of the tender is missing in the bid: its tender amount is the adjustment.
            Assert.Equal("清单被删除!", rows["2"]["ErrorType"].ToString());
            Assert.Equal(500m, Convert.ToDecimal(rows["2"]["TiaoZhengPrice"]));
            // Item 3 is not in the tender: the bidder's amount comes off.
            Assert.Equal(-50m, Convert.ToDecimal(rows["3"]["TiaoZhengPrice"]));
            Assert.Equal("12", rows["3"]["Row_ID"].ToString());
            // Item 1 differs in its amount only.
            Assert.Equal("清单最低金额", rows["1"]["ErrorType"].ToString());
            Assert.Equal("最低金额：1000.00，", rows["1"]["RightContent"].ToString());
            Assert.Equal("最低金额：800.00，", rows["1"]["ErrorContent"].ToString());
            Assert.Equal(200m, Convert.ToDecimal(rows["1"]["TiaoZhengPrice"]));
        }
    }
}
