using System;
using System.Data.SQLite;
using System.IO;
using System.Xml;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>032 (中铝): hyChoose.xml lists under each category of a chosen company only the records chosen for the bid, and only that company's.</summary>
    public class Part032ChooseTests
    {
        class Ctx : TBContext
        {
            public BasicDB Db;
            public override BasicDB BasicDB => Db;
        }

        [Fact]
        public void Chosen_company_file_lists_its_chosen_records_per_category()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p032c_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "KB", "HyData"));
            Directory.CreateDirectory(Path.Combine(dir, "HyData"));
            string db = Path.Combine(dir, "Project.db3");
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(
                    "create table QyXinYongList (ID int, Guid text, IsNode int, IsChoose bool, MC text);" +
                    "insert into QyXinYongList values (1,'C1★1',0,1,'甲公司');" +
                    "create table QyPMList (ID int, Guid text, IsNode int, IsChoose bool, DanWeiGuid text, PMName text);" +
                    "insert into QyPMList values (1,'P1',0,1,'C1★1','张三'),(2,'P2',0,0,'C1★1','李四'),(3,'P3',0,1,'C2★1','王五')", conn))
                    cmd.ExecuteNonQuery();
            }
            File.WriteAllText(Path.Combine(dir, "HyData", "C1★1.xml"), "<ZhengType><Main Type='A0' /><Main Type='A1' /></ZhengType>");
            var ctx = new Ctx
            {
                Db = AreaConfig.Read("中铝", "投标工具", "V1"),
                TemplateTmpPath = dir + "/",
                TemplateTmpKBPath = Path.Combine(dir, "KB"),
                TemplateHyDataPath = Path.Combine(dir, "HyData") + "/",
            };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db };

            new TorveRex.Bizlogic.中铝.BiaoShuManage(ctx).CreateChooseXMLNetFileInfo("100");

            var doc = new XmlDocument();
            doc.Load(Path.Combine(dir, "KB", "HyData", "hyChoose.xml"));
            XmlNodeList pm = doc.SelectNodes("//Main[@Type='A1']/Choose");
            Assert.Equal(1, pm.Count);
            Assert.Equal("P1", ((XmlElement)pm[0]).GetAttribute("Guid"));
            Assert.Equal(1, doc.SelectNodes("//Main[@Type='A0']/Choose").Count);
        }

        [Fact]
        public void A_chosen_company_without_its_file_is_left_out_and_the_rest_are_written()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p032m_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "KB", "HyData"));
            Directory.CreateDirectory(Path.Combine(dir, "HyData"));
            string db = Path.Combine(dir, "Project.db3");
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(
                    "create table QyXinYongList (ID int, Guid text, IsNode int, IsChoose bool, MC text);" +
                    "insert into QyXinYongList values (1,'C0★1',0,1,'乙公司'),(2,'C1★1',0,1,'甲公司');" +
                    "create table QyPMList (ID int, Guid text, IsNode int, IsChoose bool, DanWeiGuid text)", conn))
                    cmd.ExecuteNonQuery();
            }
            File.WriteAllText(Path.Combine(dir, "HyData", "C1★1.xml"), "<ZhengType />");
            var ctx = new Ctx
            {
                Db = AreaConfig.Read("中铝", "投标工具", "V1"),
                TemplateTmpPath = dir + "/",
                TemplateTmpKBPath = Path.Combine(dir, "KB"),
                TemplateHyDataPath = Path.Combine(dir, "HyData") + "/",
            };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db };

            new TorveRex.Bizlogic.中铝.BiaoShuManage(ctx).CreateChooseXMLNetFileInfo("100");

            var doc = new XmlDocument();
            doc.Load(Path.Combine(dir, "KB", "HyData", "hyChoose.xml"));
            Assert.Equal(1, doc.SelectNodes("/HyInfo/ZhengType").Count);
        }
    }
}
