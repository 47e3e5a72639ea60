using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoModel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace QBLogic.Tests
{
    /// <summary>
    /// 009: the old bill-check run (OldQingDanPlug.StartQingBiao) on a made tender and bid bill: the
    /// region plug-in (the stand-in stubs/Generator.Bridge2.0, built beside the tests as
    /// Generator.Bridge2.0.T1.dll) imports both bills into a made SQLite file and writes the
    /// mismatches; the run reads them back into GlobalQingBiao's result lists, with the error type
    /// named through BS_Enum.
    /// </summary>
    [Collection("QB services")]
    public class BillCheckRunTests
    {
        [Fact]
        public void TheRunImportsBothBillsAndReadsTheQuantityMismatchBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), "qbrun-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string zb = Path.Combine(dir, "zb.xml");
            string tb = Path.Combine(dir, "tb.xml");
            File.WriteAllText(zb, "<QD Version=\"2.0\"><Item Code=\"010101001001\" Name=\"挖土方\" Qty=\"100\" /><Item Code=\"010101002001\" Name=\"回填方\" Qty=\"50\" /></QD>");
            File.WriteAllText(tb, "<QD Version=\"2.0\" tbdw=\"Bidder One\"><Item Code=\"010101001001\" Name=\"挖土方\" Qty=\"100\" /><Item Code=\"010101002001\" Name=\"回填方\" Qty=\"45\" /></QD>");
            string db = Path.Combine(dir, "qb.db3");
            using (var conn = new SQLiteConnection("Data Source=" + db))
            {
                conn.Open();
                new SQLiteCommand("create table BS_Enum (ItemTypeText text, ItemTypeValue text); insert into BS_Enum values ('工程量不一致', '2');", conn).ExecuteNonQuery();
            }

            // The stand-in plug-in is built beside the tests; xunit's domain base has no closing separator,
            // so the file name 009 appends to it points beside the folder: put a copy there.
            string plugin = Path.Combine(Path.GetDirectoryName(typeof(BillCheckRunTests).Assembly.Location), "Generator.Bridge2.0.T1.dll");
            string loaded = AppDomain.CurrentDomain.BaseDirectory + "Generator.Bridge2.0.T1.dll";
            if (Path.GetFullPath(loaded) != Path.GetFullPath(plugin)) File.Copy(plugin, loaded, true);

            Assert.True(GlobalQingBiao.InitQingBiao().isSuccess);
            GlobalQingBiao.gPro.AreaCode = "T1";
            GlobalQingBiao.gPro.CityCode = "";
            GlobalQingBiao.gSet.listDQCheckInfo = new List<QingBiao_Set_DQCheckInfo>
            {
                new QingBiao_Set_DQCheckInfo
                {
                    XiaQu = "T1",
                    QingBiao_Set_DQCheckInfoMxLst = new List<QingBiao_Set_DQCheckInfoMx>
                    {
                        new QingBiao_Set_DQCheckInfoMx { Mc = "清单符合性检查", IsVisibility = true, ItemFrom = "BS_JC", Table = "BS_JC_QingDanAccordCheck" }
                    }
                }
            };
            GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlBsjc = new List<QingBiao_Sql_BSJC>
            {
                new QingBiao_Sql_BSJC { XiaQu = "T1", Table = "BS_JC_QingDanAccordCheck", Sql = "select DanWeiGCNo, DanWeiGCName, QingDanNO, QingDanName, ErrorContent, RightContent, ErrorType from BS_JC_QingDanAccordCheck" }
            };
            GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlKzj = new List<QingBiao_Sql_KZJ>();
            GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlTbtz = new List<QingBiao_Sql_TBTZ>();

            // The run reads its connection string and provider from this assembly's .config. A test
            // that touched System.Web (the service calls) leaves Mono on the web configuration, which
            // does not read it; the client one is put back for this run.
            FieldInfo field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object before = field == null ? null : field.GetValue(null);
            if (before != null && before.GetType().Name != "ClientConfigurationSystem")
            {
                field.SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            }
            try
            {
                var run = new OldQingDanPlug(null, null, null, null, db, "T1", zb, tb, "", "JZ", "", false);
                Assert.True(run.StartQingBiao());
            }
            finally
            {
                if (field != null) field.SetValue(null, before);
            }

            var found = Assert.Single(GlobalQingBiao.gDate.listQingDanAccordCheck);
            Assert.Equal("010101002001", found.QingDanNO);
            Assert.Equal("45", found.ErrorContent);
            Assert.Equal("50", found.RightContent);
            Assert.Equal("工程量不一致", found.ErrorType);
            Assert.Equal("Bidder One", GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw);
            Assert.False(GlobalQingBiao.gPro.IsKzj);
        }
    }
}

