using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>030 (alreto): the technical scoring items of a tender, read by the area's ZBFileInfo.</summary>
    public class Part030Tests
    {
        [Fact]
        public void Tender_scoring_items_are_listed_in_outline_order()
        {
            string pbzb = Path.Combine(Path.GetTempPath(), "p030_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(pbzb,
                "<XiangMuInfo><BiaoShu><PFMethod><XXPS><TechPS>" +
                "<P Psys='工期' Xh='10' MaxDF='5' MinDF='0' PFDMapUrl='u10' PFDMapDesp='d10' />" +
                "<P Psys='施工方案' Xh='2' MaxDF='20' MinDF='1' PFDMapUrl='u2' PFDMapDesp='d2' />" +
                "</TechPS></XXPS></PFMethod></BiaoShu></XiangMuInfo>");

            var zb = new TorveRex.Bizlogic.alreto.ZBFileInfo(Path.GetTempPath()) { PBZBPath = pbzb };
            DataView items = zb.GetTechPS();

            Assert.Equal(2, items.Count);
            Assert.Equal("2", items[0]["XH"]);
            Assert.Equal("施工方案", items[0]["PSYS"]);
            Assert.Equal("20", items[0]["MaxDF"]);
            Assert.Equal("10", items[1]["XH"]);
            Assert.Equal("u10", items[1]["MapUrl"]);
        }

        class Bill : TorveRex.UI.DQSytaVik.frmXMLQD
        {
            public void Generate() => toolBtnSCQD_Click(this, EventArgs.Empty);
        }

        class AreaContext : TBContext
        {
            public BasicDB Db;
            public override BasicDB BasicDB => Db;
        }

        /// <summary>Generate on the bill page of a type-3 project before any bill is imported: the area's converter is
        /// there, so the user is told that no bill file was given.</summary>
        [Fact]
        public void Generating_a_type_3_bill_before_any_bill_is_imported_says_no_bill_was_given()
        {
            string area = "p030_" + Guid.NewGuid().ToString("N");
            string converter = Application.StartupPath + "\\" + area + "\\清单\\ElvaLio.dll";
            Directory.CreateDirectory(Path.GetDirectoryName(converter.Replace('\\', '/')));
            File.WriteAllBytes(converter.Replace('\\', '/'), new byte[0]);
            var db = AreaConfig.Read(area, "投标工具", "V1");
            db.SoftWareArea = area;
            var ctx = new AreaContext { Db = db, TemplateTmpPath = Path.GetTempPath() };
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { XMType = "3" } };
            var dialogs = new List<string>();
            try
            {
                using (var closer = new Timer { Interval = 300 })
                using (var bill = new Bill { TBContext = ctx })
                {
                    closer.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                        {
                            dialogs.Add((f.Controls.Find("lblInfo", true).FirstOrDefault() ?? f).Text);
                            f.Close();
                        }
                    };
                    closer.Start();
                    bill.Generate();
                }
            }
            finally
            {
                Directory.Delete(Path.Combine(Application.StartupPath, area), true);
            }

            Assert.Equal(new[] { "未传入清单文件，无法生成!" }, dialogs);
        }
    }
}
