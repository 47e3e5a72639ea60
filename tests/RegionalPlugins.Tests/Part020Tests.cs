using System.Collections.Generic;
using System.IO;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.TelmeLin;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>020 (TelmeLin): the project code is read from the tender package's PBZB.xml.</summary>
    public class Part020Tests
    {
        [Fact]
        public void Project_code_comes_from_the_XiangMuInfo_root()
        {
            string pbzb = Path.GetTempFileName();
            File.WriteAllText(pbzb, "<?xml version=\"1.0\" encoding=\"utf-8\"?><XiangMuInfo XiangMuBM=\"XM-2024-017\" XiangMuMC=\"道路工程\" />");
            string other = Path.GetTempFileName();
            File.WriteAllText(other, "<?xml version=\"1.0\"?><BiaoDuanInfo XiangMuBM=\"X\" />");

            var reader = new GainXiangMuBM();
            Assert.Equal("XM-2024-017", reader.getXiangMuBM(pbzb));
            Assert.Equal("", reader.getXiangMuBM(other));
        }
    }

    /// <summary>020 (TelmeLin): its new-project form makes the project from a tender file and opens it in the work area.</summary>
    public class Part020NewProjectTests
    {
        [Fact]
        public void New_project_from_a_tender_file_is_written_and_opened()
        {
            List<string> dialogs;
            TBContext ctx = NewProject.Make("Alvorio.TorveRex.UI.TelmeLin.dll", "通用", ".TLTB", out dialogs);

            Assert.True(dialogs.Count == 0, string.Join("\n", dialogs));
            Assert.True(File.Exists(ctx.ProjectFilePathName));
            Assert.True(ctx.IsOpened);
            Assert.Equal("BD-01", ctx.ProjectFileInfo.CurrentProject.GCBH);
        }
    }
}

namespace RegionalPlugins.Tests
{
    /// <summary>020's bill form (frmXMLQD, water-works bills) takes the bill from an Excel workbook through its Excel panel: the workbook kept in the project becomes the bill XML.</summary>
    public class Part020ExcelBillTests
    {
        [Fact]
        public void Excel_bill_kept_in_the_project_is_converted_to_the_bill_xml()
        {
            List<string> dialogs;
            TBContext ctx = NewProject.Make("Alvorio.TorveRex.UI.TelmeLin.dll", "通用", ".TLTB", out dialogs);
            var wb = new NPOI.HSSF.UserModel.HSSFWorkbook();
            var sheet = wb.CreateSheet("分类分项");
            string[][] rows = { new[] { "序号", "项目名称", "单位", "工程量" }, new[] { "1", "土方开挖", "m3", "120" }, new[] { "", "", "", "" }, new[] { "2", "混凝土", "m3", "35.5" } };
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++)
                {
                    row.CreateCell(c).SetCellValue(rows[r][c]);
                }
            }
            var bytes = new MemoryStream();
            wb.Write(bytes);
            ctx.ProjectFileInfo.InsertFiles("清单.xls", ElroNo.ExcelQDImportPanel.ExcelFileName, bytes.ToArray(), ElroNo.ExcelQDImportPanel.ExcelFileType, "0", "1");

            var panel = new ElroNo.ExcelQDImportPanel("新疆水利") { TBContext = ctx, DQInfo = "210", FileCatalog = "1", OpenNodeName = "工程量清单" };
            var doc = new System.Xml.XmlDocument();
            BasicDB db = AreaConfig.Read("通用", "投标工具", "V1.0");
            db.SoftWareArea = "通用";
            AreaConfig.AsInstance(db, () =>
            {
                panel.Init();
                Assert.True(panel.IsUsed);
                doc.Load(panel.ConvertToXML());
            });

            var root = doc.DocumentElement;
            Assert.Equal("JingJiBiao", root.Name);
            Assert.Equal(ctx.ProjectFileInfo.CurrentProject.XiangMuBM, root.GetAttribute("Xmbh"));
            Assert.Equal("210", root.GetAttribute("Dq"));
            var hang = root.SelectNodes("QdBiao[@Mc='分类分项']/QdHang");
            Assert.Equal(2, hang.Count);
            Assert.Equal("混凝土", hang[1].SelectSingleNode("Lie[@Mc='项目名称']").InnerText);
            Assert.Equal("35.5", hang[1].SelectSingleNode("Lie[@Mc='工程量']").InnerText);
            string unit;
            Assert.True(ctx.ProjectFileInfo.ExecuteToString("select TBUnitPath from ProjectInfo", out unit));
            Assert.EndsWith("投标单位", unit);
        }
    }
}
