using System.IO;
using System.Linq;
using System.Reflection;
using Alvorio.ImportMem;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using Xunit;

namespace QingBiaoService.Tests
{
    /// <summary>Import: config_import.xml mapping, then a bid XML read into XmData.</summary>
    public class ImportTests
    {
        [Fact]
        public void ReadDataFromXml_MapsProjectUnitAndBillItems()
        {
            var import = new Import();
            Assert.True(import.Initial(TestFiles.Area20, new ClassLog(TestFiles.NewDir())));
            Assert.Equal("青海省招投标接口V2.0.xsd", import.GetXsdName("tb"));

            XmData xm = import.ReadDataFromXml(TestFiles.GoodBid);

            Assert.Equal("示例工程", xm.Xmxx.DicData["Mc"]);
            Assert.Equal("示例投标人", xm.Ztbxx.DicData["Tbr"]);
            Assert.Equal(2, xm.gGcList.Count);                // the project-level record (Lb 1) comes first
            Dwgc gc = xm.gGcList[1];
            Assert.Equal(3, gc.Lb);
            Assert.Equal("DW01", gc.DicData["Bh"]);
            Assert.Equal(3, gc.ListFbfx.Count);
            QingBiaoData section = gc.ListFbfx[0];
            Assert.Equal(EnumDataType.FenBu, section.DataType);
            Assert.Equal(2, section.Children.Count);          // items nested under their section
            QingBiaoData item2 = gc.ListFbfx[2];
            Assert.Equal(EnumDataType.QingDan, item2.DataType);
            Assert.Equal("m", item2.DicData["Dw"]);           // "Jldw??m": default when the attribute is absent
            Assert.Equal("1800.00", item2.DicData["Hj"]);
        }

        [Fact]
        public void RegionImporter_Dornevikshuili40_CopiesEachItemsUnitPriceAsItsWanYuanPrice()
        {
            // Handle.GetXml2Mem makes the importer the area's config_import.xml names by ClassName; this area maps the
            // items' unit price (Dj) too
            string dir = TestFiles.NewDir();
            TestFiles.WriteEncrypted(Path.Combine(dir, "config_import.xml"),
                "<root tbxsd=\"t.xsd\"><JingJiBiao eLb=\"Xmxx\" Bh=\"Xmbm\" Mc=\"Xmmc\" /><Dwgcxx eLb=\"Dwgc\" Bh=\"Dwgcbm\" Mc=\"Dwgcmc\" />" +
                "<Qdbt eLb=\"Qdbt\" Mc=\"Mc\" /><Qdmx eLb=\"Qdmx\" Bh=\"Qdbm\" Mc=\"Mc\" Sl=\"Sl\" Dj=\"Zhdj\" Hj=\"Zhhj\" /></root>");
            var import = new Import_dornevikshuili40();
            Assert.True(import.Initial(dir, new ClassLog(dir)));

            XmData xm = import.ReadDataFromXml(TestFiles.GoodBid);

            var items = xm.gGcList[1].ListFbfx.SelectMany(f => f.Children.Count > 0 ? f.Children : new[] { f }.ToList())
                .Where(q => q.DataType == EnumDataType.QingDan).ToList();
            Assert.NotEmpty(items);
            Assert.All(items, q => Assert.Equal(q.Dj.ToString(), q.DicData["DjWybc"]));
        }

        [Fact]
        public void RegionImporter_Hubei2025_TotalsEachMeasureSectionOnItsOwn()
        {
            var xm = new XmData();
            foreach (string rgf in new[] { "10", "20" })
            {
                var section = new QingBiaoData(EnumDataType.FenBu) { Cslb = 1 };
                section.DicData["是否合并"] = "否";
                var line = new QingBiaoData(EnumDataType.QingDan) { Cslb = 1 };
                foreach (string key in new[] { "Clf", "Jxf", "Glf", "Lr" })
                    line.DicData[key] = "0";
                foreach (string key in new[] { "子目类别", "增值税销项税额", "进项可抵扣进项税", "据实列入可抵扣税额" })
                    line.DicData[key] = "";
                line.DicData["Rgf"] = rgf;
                section.Children.Add(line);
                xm.xmdw.ListCsxm.Add(section);
            }
            // The section totals are made by the private step InitDelayData runs after the base load.
            typeof(Import_hubei2025).GetMethod("QtfyCljsptfeiZhSh", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new Import_hubei2025(), new object[] { xm });

            Assert.Equal("10", xm.xmdw.ListCsxm[0].DicData["人工费"]);
            Assert.Equal("20", xm.xmdw.ListCsxm[1].DicData["人工费"]);
        }

        [Fact]
        public void RegionImporter_HenanAnyang_PricesAContractorMaterialByItsUnitPrice()
        {
            var gc = new Dwgc(3) { xmParent = new XmData() };
            var material = new QingBiaoData(EnumDataType.ChengBaoRenCeCl);
            material.DicData["RcjId"] = "C1";
            material.DicData["Sl"] = "2";
            material.DicData["Sl3_1"] = "2";
            material.DicData["Bj3_1"] = "5";
            gc.ListQtxmEx.Add(material);
            typeof(Import_henanYDJC_anyang).GetMethod("SetData5_1Ytsl", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new Import_henanYDJC_anyang(), new object[] { gc });

            QingBiaoData entry = gc.ListQtxmEx.Single(q => q.DataType == EnumDataType.Pscl);
            Assert.Equal("5", entry.DicData["Bj3_1"]);
            Assert.Equal("10", entry.DicData["Hj3_1"]);
        }

        [Fact]
        public void RegionImporter_Guangdong40_ReadsFeeCodesInsideARoundedGroup()
        {
            var rows = new[] { new QingBiaoData(), new QingBiaoData() }.ToList();
            rows[0].DicData["Fylb"] = "A";
            rows[0].DicData["GLJDLF"] = "1.5";
            rows[1].DicData["Fylb"] = "B";
            rows[1].DicData["GLJDLF"] = "2";
            object cost = typeof(Import_guangdong40).GetMethod("computeQDLabourCost", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new Import_guangdong40(), new object[] { "ROUND(A+B,2)*2", rows });

            Assert.Equal(7m, (decimal)cost);
        }

        [Fact]
        public void Initial_ConfigElementWithoutELb_Fails()
        {
            string dir = TestFiles.NewDir();
            TestFiles.WriteEncrypted(Path.Combine(dir, "config_import.xml"),
                "<root tbxsd=\"t.xsd\"><JingJiBiao eLb=\"Xmxx\" Mc=\"Xmmc\" /><Qdmx Mc=\"Mc\" /></root>");
            Assert.False(new Import().Initial(dir, new ClassLog(dir)));
        }

        [Fact]
        public void ReadDataFromXml_ProjectWithoutCode_GetsAGeneratedBh()
        {
            string dir = TestFiles.NewDir();
            TestFiles.WriteEncrypted(Path.Combine(dir, "config_import.xml"),
                "<root><JingJiBiao eLb=\"Xmxx\" Bh=\"Xmbm\" Mc=\"Xmmc\" /></root>");
            string xml = Path.Combine(dir, "x.xml");
            File.WriteAllText(xml, "<JingJiBiao Xmmc=\"无编码工程\" />");
            var import = new Import();
            Assert.True(import.Initial(dir, new ClassLog(dir)));

            XmData xm = import.ReadDataFromXml(xml);

            Assert.False(string.IsNullOrEmpty(xm.Xmxx.Bh));
            Assert.Equal("无编码工程", xm.Xmxx.DicData["Mc"]);
        }
    
        [Fact]
        public void ReadDataFromXml_UnitFieldWithAtReference_SumsTheItemsTheFilterKeeps()
        {
            // "@list,filter,parameters,column": a dynamic-LINQ filter over the unit's list, summed.
            string dir = TestFiles.NewDir();
            TestFiles.WriteEncrypted(Path.Combine(dir, "config_import.xml"),
                "<root><JingJiBiao eLb=\"Xmxx\" Mc=\"Xmmc\" />" +
                "<Dwgcxx eLb=\"Dwgc\" Bh=\"Dwgcbm\" TfHj=\"@ListFbfx,Mc.Contains(@0),土方,Hj\" />" +
                "<Qdbt eLb=\"Qdbt\" Mc=\"Mc\" />" +
                "<Qdmx eLb=\"Qdmx\" Mc=\"Mc\" Hj=\"Zhhj\" /></root>");
            var import = new Import();
            Assert.True(import.Initial(dir, new ClassLog(dir)));

            XmData xm = import.ReadDataFromXml(TestFiles.GoodBid);

            Assert.Equal(1800.00m, decimal.Parse(xm.gGcList[1].DicData["TfHj"]));   // only 挖一般土方
        }

        [Fact]
        public void ReadDataFromXml_TextAfterAZszbBlock_GoesToTheEnclosingRecord()
        {
            string dir = TestFiles.NewDir();
            TestFiles.WriteEncrypted(Path.Combine(dir, "config_import.xml"),
                "<root><JingJiBiao eLb=\"Xmxx\" Mc=\"Xmmc\" Bz=\"Bz\" /><Zszb eLb=\"Zszb\" /></root>");
            string xml = Path.Combine(dir, "x.xml");
            File.WriteAllText(xml, "<JingJiBiao Xmmc=\"示例工程\"><Zszb><Zb Gq=\"90\" /></Zszb><Bz>备注</Bz></JingJiBiao>");
            var import = new Import();
            Assert.True(import.Initial(dir, new ClassLog(dir)));

            XmData xm = import.ReadDataFromXml(xml);

            Assert.Equal("备注", xm.Xmxx.DicData["Bz"]);
        }
    }
}
