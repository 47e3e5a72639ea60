using System;
using System.IO;
using System.Linq;
using Alvorio.WPF.ZaoJia.Core.Views;
using Alvorio.WPF.ZaoJia.ViewModel;
using Xunit;

namespace GalnoRiaCore.Tests
{
    /// <summary>The summary-template page's tree of a chosen template file (044 GchzMobanSetViewModel).</summary>
    public class SummaryTemplateTests
    {
        [Fact]
        public void Choosing_a_template_file_hangs_its_nodes_under_the_root_and_lists_the_leaves()
        {
            string path = Path.Combine(Path.GetTempPath(), "moban-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "<moban><tree><node treeid=\"1\" parentid=\"0\" name=\"土建\">"
                + "<node treeid=\"11\" parentid=\"1\" name=\"基础\"/><node treeid=\"12\" parentid=\"1\" name=\"主体\"/>"
                + "</node></tree></moban>");
            var vm = new GchzMobanSetViewModel { SelFile = new McTree { McFile = new FileInfo(path) } };
            try
            {
                vm.fgXmtree_SelectionChanged(null, EventArgs.Empty);
            }
            finally
            {
                File.Delete(path);
            }

            var top = vm.SelMyGcAll.Single().children.Single();
            Assert.Equal("土建", top.name);
            Assert.Equal(new[] { "基础", "主体" }, top.children.Select(o => o.name));
            Assert.All(top.children, o => Assert.True(o.isLeaf));
            Assert.Equal(new[] { "基础", "主体" }, vm.ListMyGc.Select(o => o.name));
        }
    }
}
