using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.@global;
using TorveRex.ProForm.QingBiao;
using Xunit;

namespace TorveRexPro.Tests
{
    /// <summary>
    /// The VIP bill check (CheckBSFormVip.CheckBS, list mode) over a made tender and bid bill: the
    /// economic title of the check tree runs 088's EconCheckClass, which hands both bills to 009's
    /// bill-check engine; the region plug-in (the stand-in stubs/Generator.Bridge2.0, area T1)
    /// writes the bid item whose quantity differs from the tender's into the run's database.
    /// </summary>
    public class VipBillCheckTests
    {
        [Fact]
        public void TheCheckOfAMadeBidReportsTheChangedQuantity()
        {
            string dir = Path.Combine(Path.GetTempPath(), "vipcheck_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "T1")); // the area's folder, where its own check manager would be
            using (var conn = new SQLiteConnection("Data Source=" + Path.Combine(dir, "BasicDB.db3")))
            {
                conn.Open();
                new SQLiteCommand("create table DQBasicInfo (SoftWare text, AreaAliasName text); insert into DQBasicInfo values ('T1', '区域甲');", conn).ExecuteNonQuery();
            }
            TBContext.Instance = new TBContext { IsMock = true, BinPath = dir, TempPath = dir, TemplateTmpPath = dir };
            string zb = Path.Combine(dir, "zb.xml");
            string tb = Path.Combine(dir, "tb.xml");
            File.WriteAllText(zb, "<QD Version=\"2.0\"><Item Code=\"010101001001\" Name=\"挖土方\" Qty=\"100\" /><Item Code=\"010101002001\" Name=\"回填方\" Qty=\"50\" /></QD>");
            File.WriteAllText(tb, "<QD Version=\"2.0\" tbdw=\"Bidder One\"><Item Code=\"010101001001\" Name=\"挖土方\" Qty=\"100\" /><Item Code=\"010101002001\" Name=\"回填方\" Qty=\"45\" /></QD>");

            // 009 loads the plug-in from the domain's base folder: xunit's base has no closing separator, so the
            // file name 009 appends to it points beside the folder; a copy is put there.
            string plugin = Path.Combine(Path.GetDirectoryName(typeof(VipBillCheckTests).Assembly.Location), "Generator.Bridge2.0.T1.dll");
            string loaded = AppDomain.CurrentDomain.BaseDirectory + "Generator.Bridge2.0.T1.dll";
            if (Path.GetFullPath(loaded) != Path.GetFullPath(plugin)) File.Copy(plugin, loaded, true);
            // The bill check's reference folder beside the program: its database, and the area's bill schema.
            string qbdb = AppDomain.CurrentDomain.BaseDirectory + "QingBiaoDB";
            Directory.CreateDirectory(Path.Combine(qbdb, "T1"));
            File.WriteAllBytes(Path.Combine(qbdb, "Demo.db3"), new byte[0]);
            File.WriteAllText(Path.Combine(qbdb, "T1", "qd.xsd"), "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"QD\"><xs:complexType><xs:sequence>"
                + "<xs:element name=\"Item\" maxOccurs=\"unbounded\"><xs:complexType><xs:anyAttribute processContents=\"skip\"/></xs:complexType></xs:element>"
                + "</xs:sequence><xs:anyAttribute processContents=\"skip\"/></xs:complexType></xs:element></xs:schema>");
            string runs = AppDomain.CurrentDomain.BaseDirectory + "Temp/db3";
            var before = Directory.Exists(runs) ? Directory.GetFiles(runs, "db2.db2", SearchOption.AllDirectories) : new string[0];

            XDisplay.RunUi(() =>
            {
                using (var form = new CheckBSFormVip { OpenNodeName = "清单审核", FuncCode = "F1", TBContext = TBContext.Instance })
                {
                    form.checkInfo = new BSCheckInfo { ZBQDPath = zb, TBQDPath = tb, XMType = "1" };
                    form.Show();
                    form.CheckBS();
                    form.Close();
                }
            });

            string db = Directory.GetFiles(runs, "db2.db2", SearchOption.AllDirectories).Except(before).Single();
            using (var conn = new SQLiteConnection("Data Source=" + db))
            {
                conn.Open();
                var reader = new SQLiteCommand("select QingDanNO, ErrorContent, RightContent from BS_JC_QingDanAccordCheck", conn).ExecuteReader();
                Assert.True(reader.Read());
                Assert.Equal("010101002001", reader.GetValue(0).ToString());
                Assert.Equal("45", reader.GetValue(1).ToString());
                Assert.Equal("50", reader.GetValue(2).ToString());
                Assert.False(reader.Read());
            }
            // The run reads the bidder's name from the bid bill; with no control price there is none to compare.
            Assert.Equal("Bidder One", Alvorio.QB.QingBiaoModel.GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw);
            Assert.False(Alvorio.QB.QingBiaoModel.GlobalQingBiao.gPro.IsKzj);
        }
    }
}
