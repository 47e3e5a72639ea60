using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>028 (克州): an imported bill of quantities is listed by its single projects (Dxgcxx).</summary>
    public class Part028Tests
    {
        [Fact]
        public void Imported_bill_lists_its_single_projects_and_a_missing_file_empties_the_list()
        {
            string bill = Path.Combine(Path.GetTempPath(), "p028_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(bill,
                "<JingJiBiao Version='2.2'>" +
                "<Dxgcxx Dxgcbh='01' Dxgcmc='主体工程' /><Dxgcxx Dxgcbh='02' Dxgcmc='附属工程' />" +
                "</JingJiBiao>");
            var ctx = new TBContext();
            ctx.ProjectFileInfo = new ProjectFileInfo { context = ctx, CurrentProject = new TorveRex.Bizlogic.Entities.ProjectInfor { XMType = "1" } };

            using (var form = new TorveRex.UI.RenvoNo.frmXMLQD { TBContext = ctx })
            {
                MethodInfo init = typeof(TorveRex.UI.RenvoNo.frmXMLQD).GetMethod("InitDataGrid", BindingFlags.Instance | BindingFlags.NonPublic);
                var grid = (DataGridView)typeof(ElroNo.QDManage.frmXMLQD).GetField("dgvList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

                init.Invoke(form, new object[] { bill });
                var list = (DataTable)grid.DataSource;
                Assert.Equal(2, list.Rows.Count);
                Assert.Equal(new object[] { "1", "01", "主体工程" }, list.Rows[0].ItemArray);
                Assert.Equal(new object[] { "2", "02", "附属工程" }, list.Rows[1].ItemArray);

                init.Invoke(form, new object[] { bill + ".missing" });
                Assert.Null(grid.DataSource);
            }
        }
    }
}
