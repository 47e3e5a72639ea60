using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
    /// <summary>020's bill form (frmXMLQD) for a water-works project on a version 3.0 tender bill makes its Excel panel
    /// (ExcelQDImportPanel); with a workbook kept in the project, generating the bill converts it to the bill XML and
    /// saves that as the node's file.</summary>
    public class Part020ExcelBillTests
    {
        [Fact]
        public void Generating_the_bill_converts_the_Excel_bill_kept_in_the_project_to_the_bill_xml()
        {
            List<string> dialogs;
            TBContext ctx = NewProject.Make("Alvorio.TorveRex.UI.TelmeLin.dll", "通用", ".TLTB", out dialogs);
            ctx.ProjectFileInfo.CurrentProject.XMType = "3";
            ctx.ProjectFileInfo.InsertFiles("工程量清单.xml", "工程量清单.xml", System.Text.Encoding.UTF8.GetBytes("<JingJiBiao Version=\"3.0\" />"), "911", "0", "-1");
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
            // The workbook was kept with its unit folder (a folder "投标单位"); without one the form drops it.
            ctx.ProjectFileInfo.ExecuteNonQuery("create table if not exists ProjectInfo (TBUnitPath varchar(500))");
            ctx.ProjectFileInfo.ExecuteNonQuery("insert into ProjectInfo (TBUnitPath) values (@p)", new { p = "Excel清单\\投标单位" });

            BasicDB db = AreaConfig.Read("通用", "投标工具", "V1.0");
            db.SoftWareArea = "通用";
            // No PDF converter is installed here: its message is closed.
            var closer = new Timer { Interval = 300 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.Modal) f.Close();
                }
            };
            closer.Start();
            try
            {
                AreaConfig.AsInstance(db, () =>
                {
                    using (var form = new frmXMLQD { TBContext = ctx, OpenNodeName = "工程量清单", FileCatalog = "1" })
                    {
                        form.ShowLoad();
                        typeof(frmXMLQD).GetMethod("toolBtnSCQD_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, System.EventArgs.Empty });
                    }
                });
            }
            finally
            {
                closer.Dispose();
            }

            var doc = new System.Xml.XmlDocument();
            doc.Load(ctx.ProjectFileInfo.GetFile("工程量清单", "1"));
            var root = doc.DocumentElement;
            Assert.Equal("JingJiBiao", root.Name);
            Assert.Equal(ctx.ProjectFileInfo.CurrentProject.XiangMuBM, root.GetAttribute("Xmbh"));
            Assert.Equal("210", root.GetAttribute("Dq"));
            var hang = root.SelectNodes("QdBiao[@Mc='分类分项']/QdHang");
            Assert.Equal(2, hang.Count);
            Assert.Equal("混凝土", hang[1].SelectSingleNode("Lie[@Mc='项目名称']").InnerText);
            Assert.Equal("35.5", hang[1].SelectSingleNode("Lie[@Mc='工程量']").InnerText);
        }
    }
}
