using System.Linq;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>035 (dradarix): the help guide [M_Question] opens the area's 操作说明.pdf in the help viewer.</summary>
    public class Part035Tests
    {
        class Ctx : TBContext
        {
            public BasicDB Db;
            public override BasicDB BasicDB => Db;
        }

        [Fact]
        public void Help_guide_opens_the_areas_guide_without_the_CA_prompts()
        {
            var ctx = new Ctx { Db = AreaConfig.Read("dradarix", "投标工具", "V1") };
            new TorveRex.UI.DORRIRIA.Document { TBContext = ctx }.RunModule();

            var frm = Application.OpenForms.OfType<TorveRex.UI.frmViewHelpPDF>().Single();
            try
            {
                Assert.Equal(Application.StartupPath + @"\dradarix\操作说明.pdf", frm.FilePath);
                Assert.Equal("操作指南", frm.Text);
                Assert.False(frm.IsCopyNew);
                Assert.False(frm.lblPrompt.Visible);
                Assert.False(frm.lblCAhelp.Visible);
            }
            finally
            {
                frm.Close();
            }
        }
    }
}
