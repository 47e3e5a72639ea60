using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using Alvorio.FuZhu.PingBiao.Core.DB.DBCommon;
using Alvorio.FuZhu.PingBiao.Core.Global;
using Alvorio.FuZhu.PingBiao.DQGuiZhouS.Bizlogic2;
using Alvorio.FuZhu.PingBiao.DQHuBeiS.Bizlogic2;
using Alvorio.FuZhu.PingBiao.DQLorroNix.Bizlogic2;
using Alvorio.FuZhu.PingBiao.WebForm.PingBiao_Eco.BaoJiaFenXi;
using Xunit;

namespace QBLogic.Tests
{
    /// <summary>008: the unbalanced-bid price analysis, reached as its web page does through GetObjectByJson, and its area variants, called directly.</summary>
    public class PriceAnalysisTests
    {
        // The section the page works on is a hidden string; its key stands for it (GetString(112)).
        private const string Section = "112";

        private static string MakeDb()
        {
            return AreaDb(
                "create table tb_PingBiao_QingDanItem (BiaoDuanGuid text, ShanShouID text, Code_b18_Value real, Code_a7_Value real, " +
                "Code_b18_ChengBenValue real, Code_a7_ChengBenValue real, b18_value real, a7_Value real, ShiJi_ChengBenE real, YuanXingDingE real);" +
                // measures 80 against a base of 100 (ratio 0.8); costs 100 against 100 (ratio 1.0)
                "insert into tb_PingBiao_QingDanItem values ('" + Section + "', 'B-1', 80, 100, 100, 100, 0, 0, 0, 0);");
        }

        private static string Json(string method, string db, string ratio)
        {
            return "{\"XiaQuCode\":\"00\",\"MethodName\":\"" + method + "\",\"DBPath\":\"" + db.Replace("\\", "\\\\") +
                   "\",\"DBType\":\"" + db.Replace("\\", "\\\\") + "\",\"76\":\"" + ratio + "\"}";
        }

        /// <summary>A database of the section settings table plus the given tables, set as the one the area classes, called directly, work on.</summary>
        private static string AreaDb(string script)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cbwdb");
            using (var conn = new SQLiteConnection("Data Source=" + path))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = "create table TB_PingBiao_BiaoDuanExt (Guid text, KeyValue text, BiaoDuanGuid text, KeyName text);" + script;
                cmd.ExecuteNonQuery();
            }
            GlobalContent.DBPath = path;
            GlobalContent.DBType = ProviderType.Sqlite;
            return path;
        }

        private static string Ext(string db, string key, string section = Section)
        {
            using (var conn = new SQLiteConnection("Data Source=" + db))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = "select KeyValue from TB_PingBiao_BiaoDuanExt where BiaoDuanGuid=@g and KeyName=@k";
                cmd.Parameters.AddWithValue("@g", section);
                cmd.Parameters.AddWithValue("@k", key);
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void MeasureDeviationAboveRatioIsCountedAndSaved()
        {
            string db = MakeDb();
            object result = new TouBiaoJGBPHFX().GetObjectByJson(Json("BtnBphCuoShiCalcuate", db, "0.1"));

            // |1.0 - 0.8| / 1.0 = 0.2 is above 0.1, so the measure ratio 0.8 is counted.
            Assert.Equal(0.8, Convert.ToDouble(result), 6);
            Assert.Equal("0.1", Ext(db, "CuoShiBJRatio"));
            Assert.Equal(0.8, Convert.ToDouble(Ext(db, "CuoShiBJValue")), 6);
        }

        [Fact]
        public void MeasureDeviationWithinRatioCountsNothing()
        {
            string db = MakeDb();
            object result = new TouBiaoJGBPHFX().GetObjectByJson(Json("BtnBphCuoShiCalcuate", db, "0.3"));
            Assert.Equal("0", result);
        }

        [Fact]
        public void NonNumericRatioFailsBeforeAnythingIsSaved()
        {
            string db = MakeDb();
            var ex = Assert.Throws<TargetInvocationException>(() => new TouBiaoJGBPHFX().GetObjectByJson(Json("BtnBphCuoShiCalcuate", db, "abc")));
            Assert.IsType<FormatException>(ex.InnerException);
            Assert.Equal("", Ext(db, "CuoShiBJRatio"));
        }

        [Fact]
        public void AreaVariantCalculatesTheSectionNamedInTheRequest()
        {
            // Reviewed amounts of S1: min 80, average 100, a gap of 0.2 above 0.1.
            string db = AreaDb("create table CBJLBJPBJAllView (RefBiaoDuanGuid text, CBJLReviewedAmount real);" +
                               "insert into CBJLBJPBJAllView values ('S1', 80), ('S1', 100), ('S1', 120);");
            string json = "{\"BiaoDuanGuid\":\"S1\",\"BphCuoShiBJRatio\":\"0.1\"}";
            string result = new Alvorio.FuZhu.PingBiao.DQShanDongS.PingBiao_Eco.BaoJiaFenXi.TouBiaoJGBPHFXNew().BtnBphCuoShiCalcuate(json);

            Assert.Equal("80", result);
            Assert.Equal("80", Ext(db, "BphCuoShiValue", "S1"));
        }

        [Fact]
        public void FloatingQuoteAdjustmentsLowerMinAndAverage()
        {
            // Quote row Q1 of S1 has a floating quote; its extension values lower the min by 10 and the average by 5.
            AreaDb("create table CBJLBJPBJAllView (RefBiaoDuanGuid text, CBJLReviewedAmount real);" +
                   "insert into CBJLBJPBJAllView values ('S1', 90), ('S1', 110);" +
                   "create table BaoJiaBiaoDuanBaseInfoHubei (Guid text, RefBiaoDuanGuid text, FuDongBaoJiaZheKou text, FuDongBaoJiao text);" +
                   "insert into BaoJiaBiaoDuanBaseInfoHubei values ('Q1', 'S1', null, '5');" +
                   "create table DateDefineExtTable (TableRefGuid text, ExtName text, ExtValue text);" +
                   "insert into DateDefineExtTable values ('Q1', 'BaoJiaBiaoDuanBaseInfoHubeiGuidMinFuDongBaoJiao', '10'), " +
                   "('Q1', 'BaoJiaBiaoDuanBaseInfoHubeiGuidAvgFuDongBaoJiao', '5');");

            // min 80, average 95: 15 / 95 is above 0.1 (unadjusted, 10 / 100 is not).
            Assert.Equal("80", new DB_PingBiao_Tb_QingDanItem_HuBei().GetBphCuoShiCalcuate("S1", 0.1));
        }

        private const string BillTables =
            "create table Tb_PingBiao_QingDanItem (BiaoDuanGuid text, Code text, Price real, Qty real);" +
            "create table Tb_PingBiao_QingDanItemGuJia (BiaoDuanGuid text, Code text, Price real, Qty real);";

        [Fact]
        public void BidWithinRatioOfTheEstimateTotalIsNotCounted()
        {
            AreaDb(BillTables +
                   "insert into Tb_PingBiao_QingDanItem values ('S1', '010101001', 1100, 1);" +
                   "insert into Tb_PingBiao_QingDanItemGuJia values ('S1', '010101001', 1000, 1);");

            // |1000 - 1100| / 1000 = 0.1 is within 0.2.
            Assert.Equal("0", new DB_PingBiao_Tb_QingDanItem_DQLorroNix().GetBphCuoShiCalcuate("S1", 0.2));
        }

        [Fact]
        public void Items850AreDeductedFromBidAndEstimate()
        {
            AreaDb(BillTables +
                   "insert into Tb_PingBiao_QingDanItem values ('S1', '010101001', 1300, 1), ('S1', '850001001', 200, 1);" +
                   "insert into Tb_PingBiao_QingDanItemGuJia values ('S1', '010101001', 1000, 1), ('S1', '850001001', 200, 1);");

            // Without the 850 items: bid 1300 against 1000, a gap of 0.3 above 0.2, so the bid counts.
            Assert.Equal("1300", new DB_PingBiao_Tb_QingDanItem_GuiZhou().GetBphCuoShiCalcuate("S1", 0.2));
        }
    }
}
