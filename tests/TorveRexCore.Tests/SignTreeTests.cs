using System.Collections.Generic;
using System.IO;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using Xunit;

namespace TorveRexCore.Tests
{
    public class SignTreeTests
    {
        static ProjectFileInfo MakeTechCatalog(out TBContext ctx)
        {
            ProjectFileInfo pfi = Project.Make(out ctx);
            ctx.TemplatePath = Path.GetDirectoryName(pfi.ProjectFile) + "/";
            TBContext.Instance = ctx;
            Project.Exec(pfi.ProjectFile, "create table TechFileCatalog (ID text, InterID text, ParentID text, FileCatalog text, OperatorID text, CatalogType text)");
            Project.Exec(pfi.ProjectFile, "create table TechAttachFile (FileName text, FileCatalog text, OperatorID text, SignStatus text, IsSign text)");
            Project.Exec(pfi.ProjectFile, "insert into TechFileCatalog values ('r','root','','技术标','','0'),('s1','sec1','root','施工方案','','1')");
            Project.Exec(pfi.ProjectFile, "insert into TechAttachFile values ('方案.pdf','施工方案','op1','1','1'),('草稿.pdf','施工方案','op2','0','0'),('缺失.pdf','施工方案','op3','1','0')");
            Directory.CreateDirectory(ctx.TemplatePath + "Attach");
            File.WriteAllText(ctx.TemplatePath + ConstDefine.TemplateAttachPath + "op1", "%PDF plan");
            File.WriteAllText(ctx.TemplatePath + ConstDefine.TemplateAttachPath + "op2", "%PDF draft");
            return pfi;
        }

        [Fact]
        public void The_technical_bids_signing_tree_lists_the_attached_files_that_exist_with_their_seal_mark()
        {
            MakeTechCatalog(out _);
            var root = new PopplerPDFSignHelper().SetTechJson("技术标", "T01", out List<PopplerPDFSignEntity.PDFAndCatalog> files);

            Assert.Equal("技术标", root.name);
            var section = Assert.Single(root.children);
            Assert.Equal("施工方案", section.name);
            // The unattached row (status 0) and the attachment missing on disk are left out.
            var file = Assert.Single(section.children);
            Assert.Equal("方案.pdf", file.name);
            Assert.Equal("1", file.signstatus);
            Assert.Equal("%PDF plan", File.ReadAllText(file.url));
            var listed = Assert.Single(files);
            Assert.Equal(file.url, listed.filePath);
            Assert.True(listed.IsTech);
            Assert.Equal(Path.GetFileName(file.url), listed.RealName);
        }

        [Fact]
        public void Signed_technical_files_of_one_section_are_put_back_in_the_trees_order()
        {
            ProjectFileInfo pfi = MakeTechCatalog(out TBContext ctx);
            Project.Exec(pfi.ProjectFile, "insert into TechAttachFile values ('进度.pdf','施工方案','op4','1','0')");
            File.WriteAllText(ctx.TemplatePath + ConstDefine.TemplateAttachPath + "op4", "%PDF plan 2");
            new PopplerPDFSignHelper().SetTechJson("技术标", "T01", out List<PopplerPDFSignEntity.PDFAndCatalog> files);
            Assert.Equal(2, files.Count);
            var signed = new List<PopplerPDFSignEntity.EpPdfSignCompleteInfo>
            {
                new PopplerPDFSignEntity.EpPdfSignCompleteInfo { pdf = files[1].filePath },
                new PopplerPDFSignEntity.EpPdfSignCompleteInfo { pdf = files[0].filePath },
            };

            var sorted = PopplerPDFSignHelper.SignFileSort(signed, files);

            Assert.Equal(new[] { files[0].filePath, files[1].filePath }, sorted.ConvertAll(x => x.pdf));
        }
    }
}
