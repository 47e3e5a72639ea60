using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Alvorio.ZTBIntelligentEvaluation;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport;
using Xunit;
using FormulaCalc = Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc.ScriptCalc;

namespace QBLogic.Tests
{
    /// <summary>075: bid scoring and the tender import, on the session database ZTBIntelEvalHelper sets up.</summary>
    public class IntelligentEvaluationTests
    {
        private static ZTBIntelEvalHelper NewHelper()
        {
            string root = Path.Combine(Path.GetTempPath(), "qbtest-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(root);
            return new ZTBIntelEvalHelper("user1", "Bidder One", "127.0.0.1", "", "", "1.0", "", "", root);
        }

        private static FormulaInfo Formula(string text)
        {
            return new FormulaInfo("", 1, text, text, "", "", "0") { ParamValues = "" };
        }

        [Fact]
        public void BidsAreScoredAgainstTheLowestBid()
        {
            var price = NewHelper().TBPriceCalculationModel;
            // Base price: the lowest bid; deduction: 0.5 point per percent below, 1 per percent above it.
            price.SettingFormula(Formula("least"), Formula("if(0.5,1)"), new Dictionary<string, object>());
            var bids = new List<CalcDanWeiEntity>
            {
                new CalcDanWeiEntity { DanWeiGuid = "b", DanWeiName = "B", TouBiaoPrice = 100m },
                new CalcDanWeiEntity { DanWeiGuid = "a", DanWeiName = "A", TouBiaoPrice = 90m },
                new CalcDanWeiEntity { DanWeiGuid = "c", DanWeiName = "C", TouBiaoPrice = 120m },
            };

            List<CalcDanWeiEntity> scored = price.CalcDanWeiMark(bids);

            Assert.All(scored, s => Assert.Equal(90m, s.JiZhunZhi));
            var byGuid = scored.ToDictionary(s => s.DanWeiGuid);
            Assert.Equal(100m, byGuid["a"].EcoMark);
            // 100 is 11.11% above 90; 120 is 33.33% above it.
            Assert.Equal(88.89m, byGuid["b"].EcoMark);
            Assert.Equal(66.67m, byGuid["c"].EcoMark);
        }

        [Fact]
        public void Gzkf1DeductsPerStepOfItsSecondArgument()
        {
            var price = NewHelper().TBPriceCalculationModel;
            // Base price: the lowest bid; above it, 1 point per 2 percent.
            price.SettingFormula(Formula("least"), Formula("gzkf1(5,2,1)"), new Dictionary<string, object>());
            var bids = new List<CalcDanWeiEntity>
            {
                new CalcDanWeiEntity { DanWeiGuid = "a", DanWeiName = "A", TouBiaoPrice = 90m },
                new CalcDanWeiEntity { DanWeiGuid = "b", DanWeiName = "B", TouBiaoPrice = 99m },
            };

            var byGuid = price.CalcDanWeiMark(bids).ToDictionary(s => s.DanWeiGuid);

            // 99 is 10% above 90: five steps of 2%.
            Assert.Equal(95m, byGuid["b"].EcoMark);
        }

        [Fact]
        public void FormulaNamesBeforeAClosingParenthesisOrAtTheEndAreResolved()
        {
            FormulaCalc.VariableEventHandler names = (ref string name, ref decimal value, ref short accept) =>
            {
                value = name == "x" ? 3m : 0m;
                accept = 1;
            };

            Assert.Equal(8m, FormulaCalc.CalcStr("(1+x)*2", names));
            Assert.Equal(4m, FormulaCalc.CalcStr("1+x", names));
        }

        private static string MakeTenderFile(string dir)
        {
            string pbzb =
                "<XiangMuInfo XiangMuMC=\"Depot\" BiaoDuanMC=\"Section A\" BiaoDuanBM=\"S-001\" JianSheDW=\"City Works\" ZhaoBiaoDL=\"Agent Co\">" +
                "<ZBFile TenderLx=\"1\" Xh=\"3\" FileName=\"Tender document\" TenderName=\"zb.pdf\" />" +
                "<PBBFSet PBBFCode=\"ZHPF\" IsAllowZGYS=\"0\" TechAB=\"1\" TechPFLX=\"2\" EconomicPWS=\"5\" ZhPWS=\"7\" TechPassRate=\"60\" />" +
                "<FBTKMX Xh=\"2\" FBNR=\"Bid bond missing\" />" +
                "<JingJiBiao />" +
                "</XiangMuInfo>";
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            using (var w = new StreamWriter(archive.CreateEntry("PBZB.xml").Open(), new UTF8Encoding(false)))
            {
                w.Write(pbzb);
            }
            string path = Path.Combine(dir, "tender.ZB");
            File.WriteAllText(path, "<ZBFile><ZBFileContent>" + Convert.ToBase64String(zip.ToArray()) + "</ZBFileContent></ZBFile>");
            return path;
        }

        [Fact]
        public void TenderFileIsImportedIntoTheSessionDatabase()
        {
            var helper = NewHelper();
            string bd = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid;
            string zb = MakeTenderFile(ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath);

            new ZTBFileImport(helper).ImportZBFile(zb);

            var bdParam = new DBCmdParameter { FieldName = "BiaoDuanGuid", DbType = DbType.String, Value = bd };
            PingBiao_BiaoDuan section = PingBiao_BiaoDuan.QueryOne(helper.DBOptBase, "", bdParam);
            Assert.Equal("Section A", section.BiaoDuanName);
            Assert.Equal("S-001", section.BiaoDuanNo);
            Assert.Equal("City Works", section.JianSheDw);

            PingBiao_ZB_TechFile file = PingBiao_ZB_TechFile.QueryList(helper.DBOptBase, "", bdParam).Single();
            Assert.Equal("Tender document", file.FileName);
            Assert.Equal("3", file.FileCatalog);
            Assert.StartsWith("~", file.FilePath);

            PingBiao_Parameter param = PingBiao_Parameter.QueryOne(helper.DBOptBase, "", bdParam);
            Assert.Equal("ZHPF", param.PingBiaoBF);
            Assert.Equal(60m, param.Tech_PassPoint);

            using (var conn = new System.Data.SQLite.SQLiteConnection(ZTBIntelligentEvaluationGlobalCache.Instance.GetConnectionString()))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = "select OrderNum || ':' || FeiBiaoReason from PingBiao_ZB_FBTK where BiaoDuanGuid=@bd";
                cmd.Parameters.AddWithValue("@bd", bd);
                Assert.Equal("2:Bid bond missing", cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void TenderFileWithoutContentIsRefused()
        {
            var helper = NewHelper();
            string path = Path.Combine(ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath, "empty.ZB");
            File.WriteAllText(path, "<ZBFile />");
            var ex = Assert.Throws<Exception>(() => new ZTBFileImport(helper).ImportZBFile(path));
            Assert.Contains("FileContent", ex.Message);
        }
    }
}
