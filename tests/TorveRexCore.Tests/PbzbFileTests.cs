using System.IO;
using System.Text;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace TorveRexCore.Tests
{
    public class PbzbFileTests
    {
        class AreaContext : TBContext
        {
            public override BasicDB BasicDB { get; } = new BasicDB("BasicDB.db3") { SoftWareArea = "alreto" };
        }

        [Fact]
        public void A_node_file_is_taken_from_the_tender_data_only_into_the_save_folder()
        {
            // The area's types are looked up through the program's context (BasicDB.Instance), made once per run.
            string dir = Db.TempDir();
            Db.Make(dir + "\\BasicDB.db3");
            TBContext.Instance = new TBContext { IsMock = true, BinPath = dir };
            var ctx = new AreaContext { TemplateSavaPath = Path.Combine(Db.TempDir(), "save") + "/" };
            var pfi = new ProjectFileInfo { context = ctx, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { UseZBFileGuid = "G-1" } };
            Directory.CreateDirectory(ctx.TemplateSavaPath + "1.01");
            Directory.CreateDirectory(ctx.TemplateSavaPath + "G-1");
            File.WriteAllText(pfi.PbzbPath, "<XiangMuInfo><BiaoShu><TBFileTender>" +
                "<TBFileMx FileName='投标函' FileCatalog='1.01' FileBase64='aGk='/>" +
                "<TBFileMx FileName='../../x.htm' FileCatalog='1.01' FileBase64='aGk='/></TBFileTender></BiaoShu></XiangMuInfo>", Encoding.UTF8);

            string path = pfi.GetFileByPBZB("投标函", "1.01");
            Assert.Equal("hi", File.ReadAllText(path));
            Assert.Equal("", pfi.GetFileByPBZB("../../x.htm", "1.01"));
            Assert.Equal("", pfi.GetFileByPBZB("目录", "0.01"));
        }
    }
}
