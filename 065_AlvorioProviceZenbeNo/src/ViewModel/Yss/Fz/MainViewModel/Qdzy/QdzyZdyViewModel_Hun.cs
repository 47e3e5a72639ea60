/*
 * Fills the Dezy tree for one bill item id. ShowZyForCall fetches that item from JsApiZyServices,
 * builds a tree through ZyServicesTreeViewAdapter and adds its nodes to Dezy. Jz projects accept
 * only a 12-character Qddm, and every other project type accepts only a 6-character one.
 */
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using Alvorio.WPF.ZaoJia.Jssh.AppServices;
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Yss.Fz.MainViewModel.Qdzy
{
    public class QdzyZdyViewModel_Hun : QdzyZdyViewModel
    {
        /// <summary>
        /// Leaves Dezy empty, so the list is filled only through ShowZyForCall.
        /// </summary>
        public override void LoadDeList()
        {
            Dezy.Clear();
        }

        protected override void ShowZyForCall(int nQdID, string Qdbh, bool IsDelIsShow = false)
        {

            var jsonQdDtoData = JsApiZyServices.GetZyQd(nQdID);
            // Clearing first means a failed or non-matching response leaves Dezy empty rather than
            // showing the previous item's tree.
            Dezy.Clear();
            if (this.ProjectType == EngType.Jz)
            {
                if (jsonQdDtoData.Success == true)
                {
                    // Example: with Qddm "010101001001" (12 characters) a Jz project builds the
                    // tree, while "010101" leaves Dezy empty.
                    if (jsonQdDtoData.Qddm.Length == 12)
                    {
                        ZyServicesTreeViewAdapter adapter = new ZyServicesTreeViewAdapter(new ZyServicePortClient());
                        adapter.ReInitializeLoad(jsonQdDtoData);
                        // Keeps every node except the one whose Header is "统计表".
                        Dezy.AddFrom(from x in adapter.ZyServicesTrees where !string.Equals(x.Header, "统计表") select x);
                    }
                }
            }
            else
            {
                if (jsonQdDtoData.Success == true)
                {
                    // The same steps as the Jz branch, but only when Qddm is 6 characters long.
                    if (jsonQdDtoData.Qddm.Length == 6)
                    {
                        ZyServicesTreeViewAdapter adapter = new ZyServicesTreeViewAdapter(new ZyServicePortClient());
                        adapter.ReInitializeLoad(jsonQdDtoData);
                        Dezy.AddFrom(from x in adapter.ZyServicesTrees where !string.Equals(x.Header, "统计表") select x);
                    }
                }
            }
        }
    }
}
