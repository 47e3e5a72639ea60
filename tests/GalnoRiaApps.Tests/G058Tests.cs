using Alvorio.Provice.GarneTia.ViewModel.Ribbon.Ztb;
using Alvorio.WPF.ZaoJia.Core.Model.Ztb;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb;
using Xunit;

namespace GalnoRiaApps.Tests
{
    /// <summary>
    /// The GarneTia province's bid file (CreateTbViewModel_GarneTia): a unit project whose bid information is complete
    /// passes the check and is given a consulting number; choosing the tender files leaves one blank row in each list,
    /// however often it runs.
    /// </summary>
    public class G058Tests
    {
        private static ZaoJia_Gc CompleteProject()
        {
            return new ZaoJia_Gc(new ZaoJia_Property())
            {
                ZTB_WGBH = "W1", ZTB_WGMC = "外观", ZTB_GCBH = "G1", ZTB_GCMC = "道路工程", ZTB_BDJG = "100",
                ZTB_MS = "描述", ZTB_JSG = "1km", ZTB_JSDD = "县城", ZTB_SGYXQ = "90", ZTB_KSRQ = "2026-01-01",
                ZTB_JSRQ = "2026-04-01", TBLXRSJ = "张三", TBSJ = "123", ZTB_ZBDLJG = "代理", ZTB_GCDD = "县城",
            };
        }

        [Fact]
        public void A_complete_project_passes_and_gets_a_consulting_number()
        {
            var vm = new CreateTbViewModel_GarneTia();
            bool edit = false;
            ZaoJia_Gc gc = CompleteProject();

            Assert.True(vm.CheckGcInfo(gc, 0, ref edit));
            Assert.False(string.IsNullOrEmpty(gc.ZJKSBH));
            Assert.Same(gc, vm.CreateTbModel.CurrentGC);
        }

        [Fact]
        public void Choosing_the_tender_files_twice_keeps_one_blank_row_per_list()
        {
            var vm = new CreateTbViewModel_GarneTia();

            vm.SelZbFiles();
            vm.SelZbFiles();

            Assert.Single(vm.CreateTbModel.ZswjFile);
            Assert.Single(vm.CreateTbModel.SgfaFile);
            Assert.Single(vm.CreateTbModel.HtlrFile);
        }
    }
}
