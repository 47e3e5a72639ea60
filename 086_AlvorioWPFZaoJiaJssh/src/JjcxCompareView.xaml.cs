/*
 * Shows two parallel comparison grids. The constructor builds the rows for each grid with GetJjcx,
 * combining a ZaoJia_GC_Zhys summary with its matching ZaoJia_GC_Jjcx records. One set goes to
 * fgJjcx and the other to fgJjcxBf, so both sides use the same row layout.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using Alvorio.WPF.ZaoJia.Common;
using System.Windows.Media.Effects;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public partial class JjcxCompareView : Window, IView, IMvvmData
    {
        private string tag = "";
        public string tagGuid { get { return null; } set { } }
        /// <summary>
        /// Row collections are kept in fields so each grid stays bound to the same
        /// ObservableCollection instance after construction.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<FuZhu_Jjcx> Jjcx;
        private System.Collections.ObjectModel.ObservableCollection<FuZhu_Jjcx> JjcxBf;

        public JjcxCompareView(List<ZaoJia_GC_Jjcx> ListJjcx, List<ZaoJia_GC_Jjcx> ListJjcxBf,ZaoJia_GC_Zhys zhys,ZaoJia_GC_Zhys zhysBf)
        {
            InitializeComponent();

            // Each side is built independently, so one list stopping early does not shorten the
            // other.
            Jjcx = GetJjcx(zhys, ListJjcx);
            fgJjcx.ItemsSource = Jjcx;

            JjcxBf = GetJjcx(zhysBf, ListJjcxBf);
            fgJjcxBf.ItemsSource = JjcxBf;
        }

        public void CreateVm()
        {
        }
        public void Dispose()
        { }
        /// <summary>
        /// Flattens a summary and its records into display rows: one summary row, then pairs of
        /// rows per group number until a group is missing.
        /// </summary>
        private ObservableCollection<FuZhu_Jjcx> GetJjcx(ZaoJia_GC_Zhys a, List<ZaoJia_GC_Jjcx> c)
        {
            ObservableCollection<FuZhu_Jjcx> b = new ObservableCollection<FuZhu_Jjcx>();
            // The leading row takes its totals and fee breakdown directly from the summary object,
            // under a fixed caption.
            b.Add(new FuZhu_Jjcx { Jjczmc = "简易测算", Gczjhj = a.Gczjhj,Rgfhj=a.Rgfhj,Farhj=a.Farhj,Sbf=a.Sbf,Zzf=a.Zzf,Ghf=a.Ghf,Aqwmf=a.Aqwmf});
            // Steps through odd group numbers below a.Zlws: with Zlws = 5 it checks groups 1 and
            // 3; with Zlws of 1 or less only the summary row is returned.
            for (int i = 1; i < a.Zlws; i += 2)
            {
                // Records are matched by comparing the text field Jjczh with the loop number as a
                // string, so "1" matches but "01" does not.
                var t = c.FirstOrDefault(o => { return o.Jjczh == i.ToString() && o.JjczType == 1; });
                // The first missing record ends the whole build early, keeping only the rows added
                // so far.
                if (t == null)
                    return b;
                else
                {
                    // The type 1 record supplies only its caption and total.
                    b.Add(new FuZhu_Jjcx { Jjczmc = t.Jjczmc, Gczjhj = t.Gczjhj });
                }
                var t1 = c.FirstOrDefault(o => { return o.Jjczh == i.ToString() && o.JjczType == 2; });
                if (t1 == null)
                    return b;
                else
                {
                    // The type 2 record is indented with leading spaces so it reads as a child of
                    // the row above, and it carries the fee breakdown.
                    b.Add(new FuZhu_Jjcx { Jjczmc = "      " + t1.Jjczmc, Rgfhj = t1.Rgfhj, Farhj = t1.Farhj, Sbf = t1.Sbf, Zzf = t1.Zzf, Ghf = t1.Ghf, Aqwmf = t1.Aqwmf });
                }
            }
            return b;
        }

        private void fgJjcxBf_ScrollPositionChanged(object sender, EventArgs e)
        {
        }
        private void fgJjcx_ScrollPositionChanged(object sender, EventArgs e)
        {
        }

        private void fgJjcxBf_SelectedItemChanged(object sender, EventArgs e)
        {
        }

        private void fgJjcx_SelectedItemChanged(object sender, EventArgs e)
        {
        }
    }
}
