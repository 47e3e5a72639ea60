using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using Alvorio.QB.QingBiaoBizlogic;
using Alvorio.QB.QingBiaoModel;
using Xunit;

namespace QBLogic.Tests
{
    /// <summary>
    /// 103 QBTool's check step (what QBProgress runs): for an area not set up for the new check it takes
    /// the old one, 009's OldQingDanPlug over a blank run database with the area's plug-in (the stand-in
    /// Generator.Bridge2.0.T1.dll), and reports the run through ReturnInfo with the mismatches read back.
    /// </summary>
    [Collection("QB services")]
    public class QBToolStepTests
    {
        [Fact]
        public void TheOldCheckStepFindsTheBidsQuantityMismatch()
        {
            string dir = Path.Combine(Path.GetTempPath(), "qbstep-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string zb = Path.Combine(dir, "zb.xml");
            string tb = Path.Combine(dir, "tb.xml");
            File.WriteAllText(zb, "<QD Version=\"2.0\"><Item Code=\"040101001001\" Name=\"路基挖方\" Qty=\"300\" /><Item Code=\"040201002001\" Name=\"碎石基层\" Qty=\"80\" /></QD>");
            File.WriteAllText(tb, "<QD Version=\"2.0\" tbdw=\"Bidder Two\"><Item Code=\"040101001001\" Name=\"路基挖方\" Qty=\"310\" /><Item Code=\"040201002001\" Name=\"碎石基层\" Qty=\"80\" /></QD>");
            string plugin = Path.Combine(Path.GetDirectoryName(typeof(QBToolStepTests).Assembly.Location), "Generator.Bridge2.0.T1.dll");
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
            Assert.False(NewQbCommon.IsNewQb("T1"));

            // See BillCheckRunTests: the run reads its connection settings from the client configuration.
            FieldInfo field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object before = field == null ? null : field.GetValue(null);
            if (before != null && before.GetType().Name != "ClientConfigurationSystem")
                field.SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            ReturnInfo result;
            try
            {
                // Made through reflection: its first five parameters are WPF controls (none here), which
                // this Mono run knows only through a stand-in.
                var step = (OldQBListCheck)Activator.CreateInstance(typeof(OldQBListCheck), null, null, null, null, null, zb, "", tb, "", "T1", "JZ", "");
                result = step.StartQingBiao();
            }
            finally
            {
                if (field != null) field.SetValue(null, before);
            }

            Assert.True(result.isSuccess, result.msg);
            Assert.False(GlobalQingBiao.gPro.IsNewQb);
            var found = Assert.Single(GlobalQingBiao.gDate.listQingDanAccordCheck);
            Assert.Equal("040101001001", found.QingDanNO);
            Assert.Equal("310", found.ErrorContent);
            Assert.Equal("300", found.RightContent);
            Assert.Equal("工程量不一致", found.ErrorType);
        }
    }
}
