using TorveRex.Bizlogic.CheckBS;
using Xunit;

namespace TorveRexCore.Tests
{
    public class CheckBSTests
    {
        [Fact]
        public void A_file_picked_through_the_open_file_filter_is_accepted_when_the_filter_lists_its_extension()
        {
            // The filter as 081's CtrChooseFile builds it for the single-entry file.
            string filter = "唯一入口文件(*.ebzf;*.bzfx;*.gcl;*.zxdb)|*.ebzf;*.bzfx;*.gcl;*.zxdb";
            var manage = new CheckBSManage();

            Assert.True(manage.ValiSelectFile("投标文件.gcl", filter));
            Assert.False(manage.ValiSelectFile("投标文件.pdf", filter));
        }
    }
}
