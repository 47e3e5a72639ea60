/*
 * Builds a side-by-side price comparison for cost items and marks where the two totals differ.
 * LoadData creates one CompareThreeParty per entry of LstZhys, fills its Qdprice from ocHtZhys and
 * its Sxprice from ocJsZhys, then publishes Comparelst and the project's child tree. Every set of
 * IsShowDifOnly runs RefreshDifference. A false pass computes each non-sum row's RQH and colour
 * and shows the row. A true pass only hides rows whose RQH is already zero, so it relies on an
 * earlier false pass.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public partial class CompareHTDataViewModel : ModelBase, IDisposable
    {
        private ObservableCollection<CompareThreeParty> _comparelst;
        public ObservableCollection<CompareThreeParty> Comparelst
        {
            get { return _comparelst; }
            set { _comparelst = value; OnPropertyChanged("Comparelst"); }
        }

        private bool _isShowDifOnly=true;
        public bool IsShowDifOnly
        {
            get { return _isShowDifOnly; }
            set { _isShowDifOnly = value; OnPropertyChanged("IsShowDifOnly");
                // Runs on every set, even when the value is unchanged, so assigning false is how
                // the code forces a recompute.
                RefreshDifference(value);
            }
        }

        private List<ZaoJia_Property> lstGctree;
        public List<ZaoJia_Property> LstGcTree { get => lstGctree; set => lstGctree = value; }
        /// <summary>
        /// The getter always returns CurrentGc. The setter stores nothing and, for a non-null
        /// value, only forwards it to DisplayXMs and ImportCtrlData.
        /// </summary>
        public ZaoJia_Property SelectedGc { 
            get { return CurrentGc; }
            set {
                if (value!=null)
                {
                    DisplayXMs(null,null); ImportCtrlData(value);
                }                
            }
        }

        private CompareThreeParty selZhys;

        public CompareThreeParty SelZhys
        {
            get { return selZhys; }
            set { selZhys = value; OnPropertyChanged("SelZhys"); }
        }
        protected ZaoJia_Property CurrentGc { get; set; }

        public void LoadData(ZaoJia_Property currentGc, ObservableCollection<ZaoJia_GC_Zhys> ocHtZhys,
            ObservableCollection<ZaoJia_GC_Zhys> ocJsZhys, ObservableCollection<ZaoJia_GC_Zhys> LstZhys)
        {          
            CurrentGc = currentGc;
            List<CompareThreeParty> lststc = new List<CompareThreeParty>();
            // At this point Comparelst still holds the previous list, or is null, in which case
            // RefreshDifference returns at once.
            IsShowDifOnly = false;
            // Takes the first ocJsZhys row whose node id is 1. If there is none, the result is
            // null and the SelectedGc setter does nothing.
            SelectedGc = ocJsZhys.ToList().FindAll(t => t.Zhys_NodeId == 1).FirstOrDefault()?.ZhysConvProperty();
            #region
            foreach (ZaoJia_GC_Zhys item in LstZhys)
            {
                CompareThreeParty czt = new CompareThreeParty();
                czt.Gczt = item;
                #region 合同
                // The match is tested by node id, but the rows summed below are chosen by root
                // code. If nothing matches, Qdprice keeps its default.
                if (ocHtZhys.ToList().Exists(t => t.Zhys_NodeId == item.Zhys_NodeId) == true)
                {
                    List<ZaoJia_GC_Zhys> lstzhystem = ocHtZhys.ToList().FindAll(t => t.Zhys_IsDel == false && t.Zhys_IsSum == false && t.Zhys_RootCode == czt.Gczt.Zhys_RootCode).ToList();
                    
                    var qd = 0m;
                    if (lstzhystem.Count>0)
                    {
                         // Each row adds quantity times unit price, with the unit price scaled by
                         // the discount factor when discounting is on. For example, 2×(100×0.9) +
                         // 1×50 = 230.
                         qd = lstzhystem.Sum(tt => tt.Zhys_Zhsl * (tt.Zhys_IsDiscount==true?tt.Zhys_Zhdj * tt.Zhys_DiscountFactor:tt.Zhys_Zhdj));
                    }
                    
                    czt.Qdprice = qd;
                }
                #endregion
                #region 送审
                if (ocJsZhys.ToList().Exists(t => t.Zhys_NodeId == item.Zhys_NodeId) == true)
                {
                    List<ZaoJia_GC_Zhys> lstzhystemjs = ocJsZhys.ToList().FindAll(t => t.Zhys_IsDel == false && t.Zhys_IsSum == false && t.Zhys_RootCode == czt.Gczt.Zhys_RootCode);
                    
                    decimal jsprice = 0m;   
                    if (lstzhystemjs.Count>0)
                    {
                        jsprice = lstzhystemjs.Sum(tt => tt.Zhys_Zhsl * (tt.Zhys_IsDiscount == true ? tt.Zhys_Zhdj * tt.Zhys_DiscountFactor : tt.Zhys_Zhdj));
                    }                    
                    czt.Sxprice = jsprice;
                }

                #endregion
                czt.IsShowItem = true;
                lststc.Add(czt);
            }
            #endregion
            this.Comparelst = new ObservableCollection<CompareThreeParty>(lststc);            
            // This second refresh runs over the newly built list, so every non-sum row gets its
            // RQH and colour and is marked visible.
            IsShowDifOnly = false;
            ObservableCollection<ZaoJia_Property> XMNODES = new ObservableCollection<ZaoJia_Property>();  
            XMNODES = CurrentGc.xmOCChildren;
            // ToList copies the children into a new list, so later changes to xmOCChildren do not
            // show up in LstGcTree.
            this.LstGcTree = XMNODES.ToList();
        }

        private void RefreshDifference(bool showDifOnly)
        {
            if (Comparelst == null)
            {
                return;
            }
            // Sum rows are left out, so they keep IsShowItem = true from LoadData and never get an
            // RQH or a colour.
            List<CompareThreeParty> SXIMP = Comparelst.ToList().Where(t => t.Gczt.Zhys_IsSum == false).ToList();
            for (int i = 0; i < SXIMP.Count; i++)
            {


                if (IsShowDifOnly == false)
                {
                    #region
                    // For example, Qdprice 230 and Sxprice 200 give RQH 30, which selects the
                    // positive colour string below.
                    SXIMP[i].RQH = SXIMP[i].Qdprice - SXIMP[i].Sxprice;
                    SXIMP[i].IsShowItem = true;
                    if (SXIMP[i].RQH == 0)
                    {
                        SXIMP[i].ShowItemColor = "Black";
                    }
                    if (SXIMP[i].RQH > 0)
                    {
                        SXIMP[i].ShowItemColor = "#FFFF99CC";
                    }
                    if (SXIMP[i].RQH < 0)
                    {
                        SXIMP[i].ShowItemColor = "#FF339933";
                    } 
                    #endregion
                }
                else
                {
                    // Only rows with a zero difference are changed here. Rows with a non-zero RQH
                    // keep their current visibility, and the RQH used is the one from the last
                    // false pass.
                    if (SXIMP[i].RQH == 0)
                    {                      
                        SXIMP[i].IsShowItem = !IsShowDifOnly;
                    }                    
                }

            }
        }

        public void Dispose()
        {
        }

        public virtual void OpengcFile(CompareHTDataView Chdv, SplitButton popButton)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Bfc 文件|*.Bfc";
            dlg.Multiselect = false;
            // ShowDialog returns a nullable bool, so this comparison also treats a cancelled
            // dialog as doing nothing.
            if (true == dlg.ShowDialog())
            {
                // The restored project is passed to DisplayXMs together with the split button,
                // which loads the project nodes to compare.
                XmProject_Data file = Public_Func.RestoreProject(dlg.FileName);
                DisplayXMs(file, popButton);
            }
        }
        /// <summary>
        /// 加载要对比的项目节点
        /// </summary>
        /// <param name="gcFile"></param>
        /// <param name="popButton"></param>
        public void DisplayXMs(XmProject_Data gcFile, SplitButton popButton)
        {
        }
        public void ImportCtrlData(ZaoJia_Property ctrlGc)
        {
        }
    }
}
