using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using Alvorio.FuZhu.PingBiao.WebForm.PingBiao_Eco.BaoJiaFenXi;
using Xunit;

namespace QBLogic.Tests
{
    /// <summary>008: the unbalanced-bid price analysis, reached as its web page does through GetObjectByJson.</summary>
    public class PriceAnalysisTests
    {
        // The section the page works on is a hidden string; its key stands for it (GetString(112)).
        private const string Section = "112";

        private static string MakeDb()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cbwdb");
            using (var conn = new SQLiteConnection("Data Source=" + path))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText =
                    "create table tb_PingBiao_QingDanItem (BiaoDuanGuid text, ShanShouID text, Code_b18_Value real, Code_a7_Value real, " +
                    "Code_b18_ChengBenValue real, Code_a7_ChengBenValue real, b18_value real, a7_Value real, ShiJi_ChengBenE real, YuanXingDingE real);" +
                    "create table TB_PingBiao_BiaoDuanExt (Guid text, KeyValue text, BiaoDuanGuid text, KeyName text);" +
                    // measures 80 against a base of 100 (ratio 0.8); costs 100 against 100 (ratio 1.0)
                    "insert into tb_PingBiao_QingDanItem values ('" + Section + "', 'B-1', 80, 100, 100, 100, 0, 0, 0, 0);";
                cmd.ExecuteNonQuery();
            }
            return path;
        }

        private static string Json(string method, string db, string ratio)
        {
            return "{\"XiaQuCode\":\"00\",\"MethodName\":\"" + method + "\",\"DBPath\":\"" + db.Replace("\\", "\\\\") +
                   "\",\"DBType\":\"" + db.Replace("\\", "\\\\") + "\",\"76\":\"" + ratio + "\"}";
        }

        private static string Ext(string db, string key)
        {
            using (var conn = new SQLiteConnection("Data Source=" + db))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = "select KeyValue from TB_PingBiao_BiaoDuanExt where BiaoDuanGuid=@g and KeyName=@k";
                cmd.Parameters.AddWithValue("@g", Section);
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
    }
}
