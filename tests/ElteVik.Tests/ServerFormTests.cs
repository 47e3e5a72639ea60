using System.Data;
using System.Linq;
using Microsoft.Office.Tools.Word;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace ElteVik.Tests
{
    /// <summary>Forms opened from the web application's server (served here on 127.0.0.1).</summary>
    [Collection("Word")]
    public class ServerFormTests
    {
        private const string DataSource =
            "<Controls><Control id='amount' sysTableName='T_Bid' sysFieldName='Amount' ControlType='TextBox' Prop='' />" +
            "<Select id='EBpage' Type='PageBreak' Name='x' /><Version num='2.1'></Version></Controls>";

        private const string Fields =
            "<NewDataSet><Table><sysTableName>T_Bid</sysTableName><sysFieldName>Amount</sysFieldName></Table>" +
            "<Table><sysTableName>T_Bid</sysTableName><sysFieldName>Bidder</sysFieldName></Table></NewDataSet>";

        private readonly WordHost host;
        public ServerFormTests(WordHost host) { this.host = host; }

        private Word.Document OpenForm(string address)
        {
            return host.App.Documents.Open(address, "0123456789abcdefghij",
                System.Tuple.Create("EBamount", 0, 4), System.Tuple.Create("EBpage", 5, 8),
                System.Tuple.Create("EBother", 9, 10), System.Tuple.Create("a#b", 11, 12));
        }

        [Fact]
        public void Opening_a_form_binds_its_bookmarks_to_the_data_source()
        {
            using (var server = new FormServer())
            {
                server.Answers["WordFormDS"] = DataSource;
                Word.Document doc = OpenForm(server.BaseUrl + "/filecontent.action?cmd=FileOperate&content=WordForm&FormID=F1");

                Assert.Contains("/filecontent.action?cmd=FileOperate&content=WordFormDS&FormID=F1&method=get", server.Requests);
                var controls = Globals.Factory.GetVstoObject(doc).Controls;
                Assert.Equal(3, controls.Count);
                Assert.False(controls.Contains("a#b"));
                Assert.Contains("sysFieldName=\"Amount\"", (string)((Bookmark)controls["EBamount"]).Tag);
                Assert.Contains("Type=\"PageBreak\"", (string)((Bookmark)controls["EBpage"]).Tag);
                Assert.Null(((Bookmark)controls["EBother"]).Tag);
                Assert.Equal("2.1", host.AddIn.XmlVersion);
                Assert.True(Globals.Ribbons.Rb_AlvorioBookmark.TabOrder.Visible);
                Assert.Contains(host.AddIn.BookmarkDisplayPanes, p => p.Window == doc.ActiveWindow);
            }
        }

        [Fact]
        public void Lists_are_fetched_from_the_server_the_form_came_from()
        {
            using (var server = new FormServer())
            {
                server.Answers["WordFormDS"] = DataSource;
                server.Answers["SupportSysField"] = Fields;
                OpenForm(server.BaseUrl + "/filecontent.action?cmd=FileOperate&content=WordForm&FormID=F1");

                DataView view = DBHelper.GetSupportSysField("F1");

                Assert.Contains("/filecontent.action?cmd=FileOperate&content=SupportSysField&FormID=F1&method=get", server.Requests);
                Assert.Equal(new[] { "Amount", "Bidder" }, view.Cast<DataRowView>().Select(r => (string)r["sysFieldName"]));
            }
        }

        [Fact]
        public void An_aspx_form_asks_its_own_page_for_lists()
        {
            using (var server = new FormServer())
            {
                server.Answers["WordFormDS"] = DataSource;
                server.Answers["SupportCalMethod"] = "<NewDataSet><Table><Name>Sum</Name></Table></NewDataSet>";
                OpenForm(server.BaseUrl + "/FileContent.aspx?content=WordForm&FormID=F2");

                DataView view = DBHelper.GetSupportCalMethod();

                Assert.Contains("/FileContent.aspx?content=SupportCalMethod&FormID=&method=get", server.Requests);
                Assert.Equal("Sum", view[0]["Name"]);
            }
        }
    }
}
