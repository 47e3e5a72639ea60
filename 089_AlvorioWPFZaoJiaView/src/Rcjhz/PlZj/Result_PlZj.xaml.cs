/*
 * Builds before-and-after amount rows for a batch adjustment result control, and lets the user
 * close it or, for one calculation method, run an import. A caller passes LoadData a list of
 * Rcj_Plzj records and a settings dictionary. The dictionary's "CalMethod" entry picks which pair
 * of record fields is read as the before and after amount. LoadData picks records by their tzdl
 * and classcode codes into four categories and reads the first match in each. It appends one PLZJ
 * row to PlzjData for each category whose after amount is positive. The complete button reads the
 * same dictionary, so LoadData must run before it is clicked; both buttons close the control
 * through the IUIVisualizerService.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Components;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Alvorio.WPF.ZaoJia.View.Rcjhz.PlZj
{
    /// <summary>
    /// Result_PlZj.xaml 的交互逻辑
    /// </summary>
    public partial class Result_PlZj : UserControl, IMessage, IView, IMvvmData, IDisposable, TransParameter
    {
        public Result_PlZj()
        {
            InitializeComponent();
        }

        public void CreateVm()
        {
        }

        public void Dispose()
        {
        }

        private string specialty;

        private bool isCompleted;

        /// <summary>
        /// Holds the records passed to LoadData; every category filter in LoadData reads from it.
        /// </summary>
        public List<Alvorio.WPF.ZaoJia.Core.CloudFunctions.Rcj_Plzj> PlZjRcjList;
        /// <summary>
        /// Filled by LoadData with one row per category; rows are only appended, so a second
        /// LoadData call adds to the earlier rows rather than replacing them.
        /// </summary>
        public ObservableCollection<PLZJ> PlzjData = new ObservableCollection<PLZJ>();
        /// <summary>
        /// Settings passed to LoadData; only the "CalMethod" entry is read, here and in the
        /// complete button handler, and Dictionary indexing throws KeyNotFoundException if that key
        /// is absent.
        /// </summary>
        public Dictionary<string, string> DicDataSource;
        public string tagGuid
        {
            get;
            set;
        }

        /// <summary>
        /// Sums the selected before and after fields of matching records into local accumulators,
        /// rounds them to two decimals and turns each category into one row.
        /// </summary>
        public virtual void LoadData(List<Alvorio.WPF.ZaoJia.Core.CloudFunctions.Rcj_Plzj> ListZjRcj, Dictionary<string, string> _dicDataSource)
        {
            DicDataSource = _dicDataSource;
            decimal JgRg_Before = 0;
            decimal JgCl_Before = 0;
            decimal JgJx_Before = 0;
            decimal JgZc_Before = 0;
            decimal JgSb_Before = 0;

            decimal JgRg_After = 0;
            decimal JgCl_After = 0;
            decimal JgJx_After = 0;
            decimal JgZc_After = 0;
            decimal JgSb_After = 0;

            this.PlZjRcjList = ListZjRcj;
            // The defaults match the "tzgc" branch, so any CalMethod other than "gcmjgzfc" reads
            // addressprice as the before amount and propertyprice as the after amount.
            string GCF_TZGZ_Before = "addressprice";
            string GCF_TZGZ_After = "propertyprice";
            if (this.DicDataSource["CalMethod"] == "tzgc")
            {
                GCF_TZGZ_Before = "addressprice";
                GCF_TZGZ_After = "propertyprice";
            }
            else if (this.DicDataSource["CalMethod"] == "gcmjgzfc")
            {
                GCF_TZGZ_Before = "value";
                GCF_TZGZ_After = "tzgzvalue";
            }
            // After and Before lists use identical filters; they differ only in which field name
            // is read from them. Only the first matching record of each category counts, so later
            // records with the same codes are ignored.
            var AfterXxyjl_XySc = this.PlZjRcjList.Where(o => o.tzdl == "11010120000000000" && o.classcode == "3021010210100").ToList();
            var BeforeXxyjl_XySc = this.PlZjRcjList.Where(o => o.tzdl == "11010120000000000" && o.classcode == "3021010210100").ToList();
            if (AfterXxyjl_XySc.Count > 0)
            {
                // The first category assigns rather than adds; the accumulators start at zero, so
                // this equals adding.
                JgRg_After = AfterXxyjl_XySc[0].GetValueNew(GCF_TZGZ_After, 2);
                JgCl_After = AfterXxyjl_XySc[0].GetValueNew("jccl_zc", 2);
            }
            if (BeforeXxyjl_XySc.Count > 0)
            {
                JgRg_Before += BeforeXxyjl_XySc[0].GetValueNew(GCF_TZGZ_Before, 2);
                JgCl_Before += BeforeXxyjl_XySc[0].GetValueNew("jccl_zc", 2);
            }

            var AfterXxyjg = this.PlZjRcjList.Where(o => o.tzdl == "11010120000000000" && o.classcode == "3021010210200").ToList();
            var BeforeXxyjg = this.PlZjRcjList.Where(o => o.tzdl == "11010120000000000" && o.classcode == "3021010210200").ToList();
            if (AfterXxyjg.Count > 0)
            {
                JgRg_After += AfterXxyjg[0].GetValueNew(GCF_TZGZ_After, 2);
                JgCl_After += AfterXxyjg[0].GetValueNew("jccl_zc", 2);
            }
            if (BeforeXxyjg.Count > 0)
            {
                JgRg_Before += BeforeXxyjg[0].GetValueNew(GCF_TZGZ_Before, 2);
                JgCl_Before += BeforeXxyjg[0].GetValueNew("jccl_zc", 2);
            }


            var AfterGssj = this.PlZjRcjList.Where(o => o.tzdl == "11010120000000000" && o.classcode == "3021010210300").ToList();
            var BeforeGssj = this.PlZjRcjList.Where(o => o.tzdl == "11010120000000000" && o.classcode == "3021010210300").ToList();
            if (AfterGssj.Count > 0)
            {
                JgRg_After += AfterGssj[0].GetValueNew(GCF_TZGZ_After, 2);
                JgCl_After += AfterGssj[0].GetValueNew("jccl_zc", 2);
            }
            if (BeforeGssj.Count > 0)
            {
                JgRg_Before += BeforeGssj[0].GetValueNew(GCF_TZGZ_Before, 2);
                JgCl_Before += BeforeGssj[0].GetValueNew("jccl_zc", 2);
            }
            
            var AfterPjdpj = this.PlZjRcjList.Where(o => o.tzdl == "11010120000000000" && o.classcode == "3021010210400").ToList();
            var BeforePjdpj = this.PlZjRcjList.Where(o => o.tzdl == "11010120000000000" && o.classcode == "3021010210400").ToList();
            if (AfterPjdpj.Count > 0)
            {
                JgRg_After += AfterPjdpj[0].GetValueNew(GCF_TZGZ_After, 2);
                JgCl_After += AfterPjdpj[0].GetValueNew("jccl_zc", 2);
            }
            if (BeforePjdpj.Count > 0)
            {
                JgRg_Before += BeforePjdpj[0].GetValueNew(GCF_TZGZ_Before, 2);
                JgCl_Before += BeforePjdpj[0].GetValueNew("jccl_zc", 2);
            }

            // The four classcodes above share one tzdl and feed one combined row, added only when
            // its after total is positive.
            if (JgRg_After + JgCl_After > 0)
            {
                // The before and after columns round each part to two decimals before adding, but
                // the change column rounds the raw after sum as a whole. For example, after parts
                // of 12.006 and 3.006 give PriceAfter 12.01 + 3.01 = 15.02, while the change uses
                // 15.012 rounded to 15.01; with PriceBefore 15.00 the change is 0.01, not 0.02.
                this.PlzjData.Add(new PLZJ(0, "消防用镀锌钢管", Math.Round(Math.Round(JgRg_Before, 2) + Math.Round(JgCl_Before, 2), 2), Math.Round(Math.Round(JgRg_After, 2) + Math.Round(JgCl_After, 2), 2), Math.Round(Math.Round(JgRg_After + JgCl_After, 2) - Math.Round(Math.Round(JgRg_Before, 2) + Math.Round(JgCl_Before, 2), 2), 2)));
            }
            

            var AfterGskgJt = this.PlZjRcjList.Where(o => o.tzdl == "11010120000000000" && o.classcode == "3021010210700").ToList();
            var BeforeGskgJt = this.PlZjRcjList.Where(o => o.tzdl == "11010120000000000" && o.classcode == "3021010210700").ToList();
            // Reset so this row does not carry the first row's totals.
            JgRg_After = 0; JgCl_After = 0; JgRg_Before = 0; JgCl_Before = 0;
            if (AfterGskgJt.Count > 0)
            {
                JgRg_After = AfterGskgJt[0].GetValueNew(GCF_TZGZ_After, 2);
                JgCl_After = AfterGskgJt[0].GetValueNew("jccl_zc", 2);
            }
            if (BeforeGskgJt.Count > 0)
            {
                JgRg_Before = BeforeGskgJt[0].GetValueNew(GCF_TZGZ_Before, 2);
                JgCl_Before = BeforeGskgJt[0].GetValueNew("jccl_zc", 2);
            }
            if (JgRg_After + JgCl_After > 0)
            {
                this.PlzjData.Add(new PLZJ(0, "给排水工程", Math.Round(Math.Round(JgRg_Before, 2) + Math.Round(JgCl_Before, 2), 2), Math.Round(Math.Round(JgRg_After, 2) + Math.Round(JgCl_After, 2), 2), Math.Round(Math.Round(JgRg_After + JgCl_After, 2) - Math.Round(Math.Round(JgRg_Before, 2) + Math.Round(JgCl_Before, 2), 2), 2)));
            }


            // This category matches any classcode under its tzdl, and its accumulators are not
            // reset first. JgRg is overwritten only when a record matches, and the value read into
            // JgRg here does not enter the row added below.
            var AfterGssSb = this.PlZjRcjList.Where(o => o.tzdl == "11010170000000000").ToList();
            var BeforeGssSb = this.PlZjRcjList.Where(o => o.tzdl == "11010170000000000").ToList();
            if (AfterGssSb.Count > 0)
            {
                JgRg_After = AfterGssSb[0].GetValueNew(GCF_TZGZ_After, 2);
                JgSb_After = AfterGssSb[0].GetValueNew("jccl_zc", 2);
            }
            if (BeforeGssSb.Count > 0)
            {
                JgRg_Before = BeforeGssSb[0].GetValueNew(GCF_TZGZ_Before, 2);
                JgSb_Before = BeforeGssSb[0].GetValueNew("jccl_zc", 2);
            }
            //设备费
            if (JgSb_After > 0)
            {
                // The before column is fixed at zero and the after column is the sum of the after
                // and before jccl_zc values. For example, 100.00 after and 80.00 before give a row
                // of 0, 180.00 and 180.00.
                this.PlzjData.Add(new PLZJ(0, "给水设备", Math.Round(0m, 2) + 0, Math.Round(Math.Round((JgSb_After + JgSb_Before), 2), 2), Math.Round(Math.Round((JgSb_After + JgSb_Before), 2) - 0, 2)));
            }

            var AfterSbanZjAfter = this.PlZjRcjList.Where(o => o.tzdl == "11011170000000000" && o.classcode == "3021010320000").ToList();
            var BeforeSbanZjAfter = this.PlZjRcjList.Where(o => o.tzdl == "11011170000000000" && o.classcode == "3021010320000").ToList();
            // JgJx and JgZc are never assigned in this method, so they stay zero and only JgRg and
            // JgSb affect this row.
            JgRg_After = 0; JgSb_After = 0; JgRg_Before = 0; JgSb_Before = 0;
            if (AfterSbanZjAfter.Count > 0)
            {
                JgRg_After = AfterSbanZjAfter[0].GetValueNew(GCF_TZGZ_After, 2);
                JgSb_After = AfterSbanZjAfter[0].GetValueNew("jccl_zc", 2);
            }
            if (BeforeSbanZjAfter.Count > 0)
            {
                JgRg_Before = BeforeSbanZjAfter[0].GetValueNew(GCF_TZGZ_Before, 2);
                JgSb_Before = BeforeSbanZjAfter[0].GetValueNew("jccl_zc", 2);
            }
            //安装费
            if (JgRg_After + JgJx_After + JgSb_After + JgZc_After > 0)
            {
                // PriceAfter sums only JgRg and JgSb, while PriceBefore also adds the zero-valued
                // JgJx and JgZc, so the change column is simply the rounded after minus the
                // rounded before.
                this.PlzjData.Add(new PLZJ(0, "给水工程-安装费(设备安装工程)", Math.Round(Math.Round(JgRg_Before, 2) + Math.Round(JgJx_Before, 2) + Math.Round(JgSb_Before, 2) + Math.Round(JgZc_Before, 2), 2), Math.Round(Math.Round(JgRg_After, 2) + Math.Round(JgSb_After, 2), 2), Math.Round(Math.Round(JgRg_After, 2) + Math.Round(JgSb_After, 2), 2) - Math.Round(Math.Round(JgRg_Before, 2) + Math.Round(JgJx_Before, 2) + Math.Round(JgSb_Before, 2) + Math.Round(JgZc_Before, 2), 2)));
            }
        }

        /// <summary>
        /// Accepts every message by returning true without acting on it.
        /// </summary>
        public bool ReceiveMessage(Tuple<string, object> args)
        {
            return true;
        }

        /// <summary>
        /// Returns the default of T for any name, such as null for reference types and 0 for int.
        /// </summary>
        public T GetParameter<T>(string name)
        {
            return default(T);
        }

        private void BtnBack_Click(object sender, RoutedEventArgs e)
        {
            // Closes the control without importing anything.
            IUIVisualizerService uIVisualizerService = ZaoJiaGlobalApp.GetServicce<IUIVisualizerService>();
            uIVisualizerService.Close();
        }

        /// <summary>
        /// Reads DicDataSource, so LoadData must have run first. Only the "gcmjgzfc" method
        /// triggers the import, and the control closes in both cases.
        /// </summary>
        private void BtnComplete_Click(object sender, RoutedEventArgs e)
        {
            IDatagridBlank blank = Common.ZaoJiaGlobalApp.GetBlank();
            if (this.DicDataSource["CalMethod"] == "gcmjgzfc")
            {
                blank.Import_PlZj_GCMJGZ();
            }
            IUIVisualizerService uIVisualizerService = ZaoJiaGlobalApp.GetServicce<IUIVisualizerService>();
            uIVisualizerService.Close();
        }
    }
    /// <summary>
    /// One display row: a sequence number (LoadData always passes 0), a category label, the before
    /// and after amounts, and ChangeRate, which LoadData fills with the after-minus-before amount
    /// rather than a ratio.
    /// </summary>
    public class PLZJ
    {
        private int xh;

        private string rcjLb;

        private decimal priceBefore;

        private decimal priceAfter;

        private decimal changeRate;

        public int Xh
        {
            get
            {
                return xh;
            }
            set
            {
                xh = value;
            }
        }

        public string RcjLb
        {
            get
            {
                return rcjLb;
            }
            set
            {
                rcjLb = value;
            }
        }

        public decimal PriceBefore
        {
            get
            {
                return priceBefore;
            }
            set
            {
                priceBefore = value;
            }
        }

        public decimal PriceAfter
        {
            get
            {
                return priceAfter;
            }
            set
            {
                priceAfter = value;
            }
        }

        public decimal ChangeRate
        {
            get
            {
                return changeRate;
            }
            set
            {
                changeRate = value;
            }
        }

        /// <summary>
        /// Copies the arguments straight into the backing fields without checking them.
        /// </summary>
        public PLZJ(int xh, string rcjlb, decimal pricebefore, decimal priceafter, decimal changerate)
        {
            this.xh = xh;
            this.rcjLb = rcjlb;
            this.priceBefore = pricebefore;
            this.priceAfter = priceafter;
            this.changeRate = changerate;
        }
    }
}
