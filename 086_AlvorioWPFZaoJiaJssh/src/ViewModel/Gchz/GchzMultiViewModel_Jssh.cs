/*
 * Rebuilds DwhzList for a Jjcx, picks a starting entry through up to three fallback filters, and
 * fires that entry's SelectionChanged with null arguments.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Jssh.ViewModel.Gchz
{
    public class GchzMultiViewModel_Jssh : Alvorio.WPF.ZaoJia.ViewModel.Gchz.GchzMultiViewModel
    {
       public override void LoadGchzByJjcx(ZaoJia_GC_JjcxList jjcx)
        {
            this.DwhzList = new ObservableCollection<ZaoJia_GC_Dwhz>(new cc().GetDwhzList(jjcx));
            // Preferred match is an entry with both Sffwbj and SfzDj set; the later filters apply
            // only while dwhz stays null.
            this.dwhz = this.DwhzList.FirstOrDefault(o => o.Sffwbj == true && o.SfzDj == true);
            if (this.dwhz == null && jjcx.IsSupportCalc08 == true)
            {
                this.dwhz = this.DwhzList.FirstOrDefault(o => o.Sffwbj == true);
            }
            if (this.dwhz == null && (jjcx.IsSupportCalc08 == false || jjcx.IsSupportCalc08 == null))
            {
                // 只处理纳入的数据
                this.dwhz = this.DwhzList.FirstOrDefault(o => o.IsSelect == true || (o.S00DwbhWd.CompareTo("104") >= 0 && o.S00DwbhWd.CompareTo("106") <= 0));
            }

            if (dwhz != null)
            {
                dwhz.SelectionChanged(null, null);
            }
        }

    }
}
