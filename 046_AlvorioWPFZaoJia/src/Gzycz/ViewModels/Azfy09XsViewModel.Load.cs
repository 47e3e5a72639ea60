// Own code written for the build: the load settings that Azfy09XsViewModel.JsAzfy hands to the fee calculation
// (no part holds them): 量风险系数 switch lfzxs ("1" leaves out rows with a 本期工作调项 bqgztx), the quota-usage
// table's prefix, the budget type, unit, name, decimals hzwc, project name and category, and the message it shows
// on a failed load. Defaults chosen: no filter, no prefix, 2 decimals. In the built model an installation-fee row
// (083's ZaoJia_GC_Azfyjs) is no ZaoJia_GC_Zhys; the nested class below keeps CompareZhys's test of one, which the
// built rows never meet.
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Gzycz.ViewModels
{
    public partial class Azfy09XsViewModel
    {
        public class DeYongliang
        {
            public string prefix { get; set; } = "";
        }

        protected string lfzxs = "0";
        protected DeYongliang m_de_yongliang = new DeYongliang();
        protected string yslx = "";
        protected string dwmc = "";
        protected string name = "";
        protected string hzwc = "2";
        protected string gcname = "";
        protected string xmlb = "";

        protected void msg(string text)
        {
            MessageBox.Show(text, "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private class ZaoJia_GC_Azfyjs : ZaoJia_GC_Zhys
        {
        }
    }
}
