using System.Collections.Generic;
using System.IO;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using Xunit;

namespace TorveRexCore.Tests
{
    public class H5SignTests
    {
        [Fact]
        public void The_H5_signing_tree_lists_the_technical_bids_made_PDFs_with_the_seals_to_place()
        {
            ProjectFileInfo pfi = Project.Make(out TBContext ctx);
            ctx.TemplatePath = Path.GetDirectoryName(pfi.ProjectFile) + "/";
            TBContext.Instance = ctx;
            Project.Exec(pfi.ProjectFile, "create table ProjectFileItem (FileCode text, IsFixed integer, FileType text, Sort integer, BidFileName text, BidModuleType text, " +
                "ModuleProjectGuid text, BidModuleMode text, FileMainItemGuid text, TableSheetOrder integer, CaSign text)");
            Project.Exec(pfi.ProjectFile, "insert into ProjectFileItem values " +
                "('FileCatalog',1,'0',1,'技术标','','','','',0,''),('Engineer_BooksExtracts',1,'0',2,'施工组织设计','E9','','','',0,'')," +
                "('Engineer_BooksExtracts',1,'0',3,'其它资料','E1','','','',0,''),('',0,'0',1,'第一章','','E9','','',0,'')," +
                "('',0,'1',1,'施工方案','','','a1','第一章',1,'1'),('',0,'1',1,'未生成','','','a2','第一章',2,'1'),('',0,'2',1,'附图','','','a3','第一章',3,'0')");
            Directory.CreateDirectory(ctx.TemplatePath + "PdfFile");
            File.WriteAllText(ctx.TemplatePath + "PdfFile/a1", "%PDF plan");
            File.WriteAllText(ctx.TemplatePath + "PdfFile/a3", "%PDF figure");

            var helper = new H5SmartPDFSignHelper { danweiSign = "IMG-UNIT", danweiKeyWord = "投标人（盖章）" };
            SmartPdfTreeFileChild root = helper.SetTechJson("技术标", out List<H5SmartSignInfo> signs);

            Assert.Equal("技术标", root.name);
            // With the book-extract modules present only the E9 module is signed.
            var module = Assert.Single(root.children2);
            Assert.Equal("施工组织设计", module.name);
            var chapter = Assert.Single(module.children3);
            // Only made PDFs (FileType 1) whose file exists are leaves: a2 is missing, a3 is no PDF.
            var leaf = Assert.Single(chapter.children3);
            Assert.Equal("施工方案", leaf.name);
            Assert.Equal("1", leaf.sign);
            Assert.Equal("%PDF plan", File.ReadAllText(leaf.url));
            var info = Assert.Single(signs);
            Assert.Equal(leaf.url, info.pdf);
            var seal = Assert.Single(info.signs);
            Assert.Equal("1", seal.sealtype);
            Assert.Equal("投标人（盖章）", seal.keyword);
            Assert.Equal("IMG-UNIT", seal.img);
        }

        [Fact]
        public void A_saved_seal_choice_is_kept_only_for_the_seal_types_chosen_once()
        {
            string dir = Db.TempDir();
            H5SmartPDFSignHelper.WriteIniRecordSelect(dir, new List<PopplerPDFSignEntity.CASealInfo>
            {
                new PopplerPDFSignEntity.CASealInfo { index = "0", sealtype = BasicDBString.caSealType_public },
                new PopplerPDFSignEntity.CASealInfo { index = "1", sealtype = BasicDBString.caSealType_legalRepresentative },
                new PopplerPDFSignEntity.CASealInfo { index = "2", sealtype = BasicDBString.caSealType_legalRepresentative },
                new PopplerPDFSignEntity.CASealInfo { index = "3", sealtype = BasicDBString.caSealType_handWriting },
            }, "sn01");

            List<PopplerPDFSignEntity.CASealInfo> kept = H5SmartPDFSignHelper.ReadSavedSealIndexData(dir, "sn01");

            Assert.Equal(new[] { "0:" + BasicDBString.caSealType_public, "3:" + BasicDBString.caSealType_handWriting },
                kept.ConvertAll(s => s.index + ":" + s.sealtype));
            Assert.Empty(H5SmartPDFSignHelper.ReadSavedSealIndexData(dir, "other"));
        }
    }
}
