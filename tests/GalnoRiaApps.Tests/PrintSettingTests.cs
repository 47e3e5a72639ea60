using System.Collections.Generic;
using System.Xml;
using Alvorio.WPF.ZaoJia.Print.Models;
using Xunit;

namespace GalnoRiaApps.Tests
{
    public class PrintSettingTests
    {
        private static XmlElement Xml(string text)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(text);
            return doc.DocumentElement;
        }

        [Fact]
        public void LoadFromPath_reads_the_page_settings_from_the_Set_attributes()
        {
            ReportTemplate.Report report = ReportTemplate.LoadFromPath(Xml(
                "<Report name=' 分部分项工程量清单 '>" +
                "<Set RowHeight='6.5' Orientation='1' PageSize='A4' IsFullPage='1' MarginLeft='abc' />" +
                "</Report>"));

            Assert.Equal("分部分项工程量清单", report.FormName);
            Assert.Equal(6.5, report.ReportSet.RowHeight);
            Assert.Equal(1, report.ReportSet.Orientation);
            Assert.Equal("A4", report.ReportSet.PageSize);
            Assert.True(report.ReportSet.IsFullPage);
            // A value that does not parse leaves that setting at its default; the others are still read.
            Assert.Equal(0d, report.ReportSet.MarginLeft);
        }

        [Fact]
        public void ReportFormatSetting_reads_columns_with_optional_Bz_and_IsFormat()
        {
            ReportFormatSetting setting = new ReportFormatSetting(Xml(
                "<Format><ReportName> 单位工程汇总表 </ReportName><ReportGuid>g1</ReportGuid>" +
                "<Columns>" +
                "<Column><Xh>2</Xh><IsDis>true</IsDis><DisName>金额</DisName><SourceName>je</SourceName><IsFormat>True</IsFormat></Column>" +
                "<Column><Xh>1</Xh><IsDis>False</IsDis><DisName>名称</DisName><SourceName>mc</SourceName><Bz> 备注 </Bz></Column>" +
                "</Columns></Format>"));

            Assert.Equal("单位工程汇总表", setting.ReportName);
            Assert.Equal(2, setting.Columns.Count);
            Assert.Equal(2, setting.Columns[0].Xh);
            Assert.True(setting.Columns[0].IsDis);
            Assert.True(setting.Columns[0].IsFormat);
            Assert.Equal("", setting.Columns[0].Bz);
            Assert.False(setting.Columns[1].IsDis);
            Assert.False(setting.Columns[1].IsFormat);
            Assert.Equal("备注", setting.Columns[1].Bz);
        }

        [Fact]
        public void GetHeaderRowCount_counts_each_merged_sub_column()
        {
            List<ReportTemplate.BodyCol> cols = new List<ReportTemplate.BodyCol>
            {
                new ReportTemplate.BodyCol { ColName = "xh" },
                new ReportTemplate.BodyCol { ColName = "je", IsColMerge = true, RowMergeCols = "rgf|clf|jxf" },
            };

            Assert.Equal(4, ReportTemplate.GetHeaderRowCount(cols));
        }
    }
}
