/*
 * Holds one bindable record: a tax flag, a primary code with its CostItem, a secondary code with
 * its ZaoJia_De_RcjMx item, a list of such items, a list of remark strings, and the dinge value.
 * Every setter stores the new value and then calls the inherited RaisePropertyChanged, naming the
 * property by lambda. Bound views are notified on each assignment, even when the value assigned
 * equals the current one.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;
using System.Windows.Controls;
using System.Windows;
using Alvorio.WPF.ZaoJia.Common;
namespace Alvorio.WPF.ZaoJia.Ribbon.BianZhi
{
    public class CostSummaryRecord:ModelBase
    {
        private ZaoJia_GC_Zhys dingef=null;

        public ZaoJia_GC_Zhys dinge
        {
            get { return dingef; }
            set { dingef = value; RaisePropertyChanged(()=>dinge); }
        }

        /// <summary>
        /// Starts true, so a new record counts as taxed until HasTax is set to false.
        /// </summary>
        private bool tXf=true;

        public bool HasTax
        {
            get { return tXf; }
            set { tXf = value; RaisePropertyChanged(()=>HasTax); }
        }


        private string ybiaoHaof=null;

        public string PrimaryCode
        {
            get { return ybiaoHaof; }
            set { ybiaoHaof = value; RaisePropertyChanged(()=>PrimaryCode); }
        }

        private CostItem ypbf=null;

        public CostItem PrimaryItem
        {
            get { return ypbf; }
            set { ypbf = value; RaisePropertyChanged(()=>PrimaryItem); }
        }

        private string nbiaoHaof = null;

        public string SecondaryCode
        {
            get { return nbiaoHaof; }
            set { nbiaoHaof = value; RaisePropertyChanged(()=>SecondaryCode); }
        }

        private ZaoJia_De_RcjMx npbf = null;

        public ZaoJia_De_RcjMx SecondaryItem
        {
            get { return npbf; }
            set { npbf = value; RaisePropertyChanged(()=>SecondaryItem); }
        }

        /// <summary>
        /// Only assigning a new list raises notification; adding to or removing from the current
        /// List in place does not. Both lists start null, so readers must check before use.
        /// </summary>
        private List<ZaoJia_De_RcjMx> LstPbf = null;

        public List<ZaoJia_De_RcjMx> ItemList
        {
            get { return LstPbf; }
            set { LstPbf = value; RaisePropertyChanged(()=>ItemList); }
        }


        private List<string> lstBzf = null;

        public List<string> RemarkList
        {
            get { return lstBzf; }
            set { lstBzf = value; RaisePropertyChanged(() => RemarkList); }
        }
        
    }
}
