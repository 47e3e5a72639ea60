using System;
using System.IO;
using System.Windows.Forms;
using Alvorio.ZTB.QingBiao;
using Alvorio.ZTB.QingBiao.Common;
using Xunit;

namespace QBLogic.Tests
{
    /// <summary>056: the area plug-in the host picks by area id checks a bid file against the area's schema.</summary>
    public class AreaPluginTests
    {
        private const string Xsd =
            "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">" +
            "<xs:element name=\"TBData\"><xs:complexType><xs:sequence>" +
            "<xs:element name=\"Project\"><xs:complexType><xs:attribute name=\"Total\" type=\"xs:decimal\" use=\"required\" /></xs:complexType></xs:element>" +
            "</xs:sequence></xs:complexType></xs:element></xs:schema>";

        private static string Check(string bidXml, string xsd = Xsd, string ytXsd = null)
        {
            string area = "xsdarea-" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, area));
            if (xsd != null)
            {
                File.WriteAllText(Path.Combine(Application.StartupPath, area, "txlCommXsd.xsd"), xsd);
            }
            if (ytXsd != null)
            {
                File.WriteAllText(Path.Combine(Application.StartupPath, area, "txlCommXsdYT.xsd"), ytXsd);
            }
            string bidDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(bidDir);
            File.WriteAllText(Path.Combine(bidDir, "投标文件.xml"), bidXml);

            AlvoRioQD.context.Area = area;
            QDBase plugin = AlvoRioQD.CreateQD("gdcos", "DQGDYGCG", "1");
            Assert.Equal("XmlSchemaChecker", plugin.GetType().Name);
            return plugin.CheckQDXML(Path.Combine(bidDir, "投标文件.xml"), bidDir, "", "", "", "");
        }

        [Fact]
        public void ValidBidFilePassesTheAreaSchema()
        {
            Assert.Equal("", Check("<TBData><Project Total=\"1250.50\" /></TBData>"));
        }

        [Fact]
        public void SchemaErrorsAreReportedWithTheNodePath()
        {
            string result = Check("<TBData><Project Total=\"many\" /></TBData>");
            Assert.StartsWith("TBData\\Project节点:", result);
            Assert.EndsWith("\r\n", result);
        }

        [Fact]
        public void AMissingAreaSchemaIsReported()
        {
            Assert.NotEqual("", Check("<TBData><Project Total=\"1250.50\" /></TBData>", null));
        }

        [Fact]
        public void ADraftEditionIsCheckedAgainstTheDraftSchema()
        {
            string ytXsd = "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"TxlSm\"><xs:complexType><xs:sequence>" +
                "<xs:element name=\"SmSign\"><xs:complexType><xs:attribute name=\"EditVersion\" type=\"xs:string\" /></xs:complexType></xs:element>" +
                "</xs:sequence></xs:complexType></xs:element></xs:schema>";
            Assert.Equal("", Check("<TxlSm><SmSign EditVersion=\"研讨版\" /></TxlSm>", Xsd, ytXsd));
        }
    }
}
