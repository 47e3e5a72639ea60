/*
 * Holds the list and selection state for a quota-conversion view: conversions, single items and
 * specialties, each with a selected entry. Every property simply stores or returns its backing
 * field, and the setters run no other code. LstAllPb holds the complete set of single items, and
 * LstPb is a filtered subset of it that ShowPb rebuilds. Callers must fill LstAllPb before calling
 * ShowPb.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public class BzhsBase : ModelBase
    {
        /// <summary> 定额换算 </summary>
        List<DeHuanSuan> _LstDehs = new List<DeHuanSuan>();
        /// <summary> 定额换算 </summary>
        public List<DeHuanSuan> LstDehs
        {
            get { return _LstDehs; }
            set { _LstDehs = value; }
        }

        /// <summary> 定额换算 </summary>
        DeHuanSuan _SelDehs;
        /// <summary> 定额换算 </summary>
        public DeHuanSuan SelDehs
        {
            get { return _SelDehs; }
            set { _SelDehs = value; }
        }

        #region 消耗量 

        /// <summary> 全部的单项 </summary>
        public List<ZaoJia_De_RcjMx> LstAllPb = new List<ZaoJia_De_RcjMx>();


        public List<ZaoJia_De_RcjMx> _LstPb = new List<ZaoJia_De_RcjMx>();
        /// <summary> 单项 </summary>
        public List<ZaoJia_De_RcjMx> LstPb
        {
            get { return _LstPb; }
            // Assigning here replaces only the filtered list. LstAllPb keeps its items, so a later
            // ShowPb call rebuilds LstPb from the full set.
            set { _LstPb = value; }
        }

        ZaoJia_De_RcjMx _SelPb;
        /// <summary> 选中单项 </summary>
        public ZaoJia_De_RcjMx SelPb
        {
            get { return _SelPb; }
            set { _SelPb = value; }
        }
        #endregion

        #region 当前选中（消耗量标准视图视图）
        /// <summary> 全部的专业 </summary>
        public List<ActionRecord> LstAllZc = new List<ActionRecord>();

        public List<ActionRecord> _LstZc = new List<ActionRecord>();
        /// <summary> 定额专业 </summary>
        public List<ActionRecord> LstZc
        {
            get { return _LstZc; }
            set { _LstZc = value; }
        }

        ActionRecord _SelZc;
        /// <summary> 选中专业 </summary>
        public ActionRecord SelZc
        {
            get { return _SelZc; }
            set { _SelZc = value; }
        }
        /// <summary> 人材机绑定列表 </summary>
        public List<string> OLstHhlbl = new List<string>();
        public List<string> LstHhlBl = new List<string>();
        public List<string> LstHhlBh = new List<string>();

        public void ShowPb(string Mc)
        {
            // The match on pbmc is exact and case-sensitive. A name with no matches yields an
            // empty list, not null. A null Mc matches only items whose pbmc is null.
            this.LstPb = LstAllPb.Where(x => x.pbmc == Mc).ToList();
        }
        #endregion

        public BzhsBase()
        {
        }
    }
}
