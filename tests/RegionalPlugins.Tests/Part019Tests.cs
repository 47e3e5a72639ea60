using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>019 (山西新点): the area context turns the dongle check off; the bid is generated only when its node list is the tender's.</summary>
    public class Part019Tests
    {
        [Fact]
        public void Shanxi_context_needs_no_dongle()
        {
            Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Alvorio.TorveRex.UI.DQBiaoKai.dll"));
            Type type = new TBContext().GetExtType("TorveRex.Bizlogic.山西新点.TBContext");
            Assert.NotNull(type);

            var area = (TBContext)Activator.CreateInstance(type);
            Assert.False(area.IsNeedDog());
            Assert.True(new TBContext().IsNeedDog());
        }

        class BidFile : TorveRex.UI.DQBiaoKai.GenTouBiaoFile
        {
            public bool FormMatchesTender()
            {
                return CheckTBFileForm();
            }
        }

        [Fact]
        public void Bid_node_list_must_be_the_tenders()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p019_" + Guid.NewGuid().ToString("N"));
            string save = Path.Combine(dir, "save");
            Directory.CreateDirectory(Path.Combine(save, "g1"));
            File.WriteAllText(Path.Combine(save, "g1", "PBZB.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><XiangMuInfo><BiaoShu><TBFileTender>" +
                "<TBFileMx FileName=\"投标函\" FileCatalog=\"1\" DisplayType=\"22\" FileLx=\"9\" IsNeedQianZhang=\"1\" />" +
                "<TBFileMx FileName=\"已标价工程量清单\" FileCatalog=\"2\" DisplayType=\"3\" FileLx=\"9\" IsNeedQianZhang=\"0\" /></TBFileTender></BiaoShu></XiangMuInfo>");
            string db = Path.Combine(dir, "Project.db3");
            using (var conn = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("create table TBFileForm (FileName text, FileLx text, FileCatalog text, DisplayType text, IsNeedQianZhang text);" +
                    "insert into TBFileForm values ('投标函','9','1','22','1'),('已标价工程量清单','9','2','3','0')", conn))
                    cmd.ExecuteNonQuery();
            }
            var ctx = new TBContext { TemplateSavaPath = save + "/" };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, ProjectFile = db, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { UseZBFileGuid = "g1", GCBH = "BD-01" } };

            var messages = new System.Collections.Generic.List<string>();
            var closer = new Timer { Interval = 300 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    messages.Add(f.GetType().Name);
                    f.Close();
                }
            };
            closer.Start();
            using (closer)
            using (var form = new BidFile { TBContext = ctx })
            {
                AreaConfig.AsInstance(AreaConfig.Read("山西新点", "投标工具", "V1.0"), () =>
                {
                    Assert.True(form.FormMatchesTender());
                    Assert.Empty(messages);

                    ctx.ProjectFileInfo.ExecuteNonQuery("update TBFileForm set IsNeedQianZhang='0' where FileName='投标函'");
                    Assert.False(form.FormMatchesTender());
                    Assert.Single(messages);
                });
            }
        }
    }
}
