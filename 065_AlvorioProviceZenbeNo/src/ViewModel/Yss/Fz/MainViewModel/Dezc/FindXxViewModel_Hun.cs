/*
 * Cascading combo filters: when a first combo box's selection changes, its paired second combo box
 * is reloaded with the rows whose field equals that selection's string. cboTld filters Zsyss by
 * Zllx into cboRsxs, and the other five first-level boxes filter jsonQxdjAll by Sname into their
 * "2" counterparts.
 */
using System.Linq;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Core.ProjectData;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Yss.Fz.MainViewModel.Dezc
{
    public class FindXxViewModel_Hun : FindXxViewModel
    {

        public override void cboTld_SelectedItemChanged()
        {
            // ToList fixes the match set at selection time, so later changes to Zsyss do not reach
            // cboRsxs until the selection changes again.
            cboRsxs.ItemsSource = (Zsyss.Where(a => a.ZaoJia_NY_Nyzb.Zllx == cboTld.SelectedItem.ToString()).ToList());
        }

        public override void cboSnqd_SelectedItemChanged()
        {
            // Comparison is exact and case-sensitive, and SelectedItem must be non-null for
            // ToString to run.
            cboSnqd2.ItemsSource = (jsonQxdjAll.Where(a => a.ZaoJia_NY_Nyzb.Sname == cboSnqd.SelectedItem.ToString()).ToList());
        }

        public override void cboHntqd_SelectedItemChanged()
        {
            cboHntqd2.ItemsSource = (jsonQxdjAll.Where(a => a.ZaoJia_NY_Nyzb.Sname == cboHntqd.SelectedItem.ToString()).ToList());
        }

        public override void cboLj_SelectedItemChanged()
        {
            cboLj2.ItemsSource = (jsonQxdjAll.Where(a => a.ZaoJia_NY_Nyzb.Sname == cboLj.SelectedItem.ToString()).ToList());
        }

        public override void cboSls_SelectedItemChanged()
        {
            cboSls2.ItemsSource = (jsonQxdjAll.Where(a => a.ZaoJia_NY_Nyzb.Sname == cboSls.SelectedItem.ToString()).ToList());
        }

        public override void cboPhb_SelectedItemChanged()
        {
            cboPhb2.ItemsSource = (jsonQxdjAll.Where(a => a.ZaoJia_NY_Nyzb.Sname == cboPhb.SelectedItem.ToString()).ToList());
        }

        public override void cboSjbh_SelectedItemChanged()
        {
            cboSjbh2.ItemsSource = (jsonQxdjAll.Where(a => a.ZaoJia_NY_Nyzb.Sname == cboSjbh.SelectedItem.ToString()).ToList());
        }
    }
}
