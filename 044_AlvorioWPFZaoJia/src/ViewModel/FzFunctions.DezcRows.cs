// Own code written for the build: the quota-row steps of the auxiliary-data functions (定额处理) that a province's
// DezcFunctions (065 DezcFunctions_Hun) overrides. No part holds the standard steps; each base step is the plainest
// the name gives: nothing is made, changed or inserted, and a step that returns a row or list returns none.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class FzFunctions
    {
        /// <summary>主材默认值: the main-material row made for a bill row (none in the standard program).</summary>
        public virtual CostItem SetZcDefultValue(CostItem3 selItem, int RcjLbMx)
        {
            return null;
        }

        /// <summary>额外操作 on a fixed row after its values are set.</summary>
        protected virtual void SetFixRowValue(CostItem rcj, string enumDezcDis, CostItem3 zhys, CostItem ftzm, Dictionary<string, decimal> dicFy)
        {
        }

        /// <summary>插入超高子目 over the rows nStart..nEnd.</summary>
        public virtual List<CostItem3> InsertCgZm(ZaoJia_De_Dwgj CgDe_Dwgj, int nStart, int nEnd, int rowIndex
            , ObservableCollection<CostItem3> gDicFbOrCs, CostItem3 SelZhys
            , List<CostItem3> SelItems, CostItem3 blankDe, UndoRedoData cmd)
        {
            return null;
        }

        /// <summary>插入超高子目 per bill (按清单).</summary>
        protected virtual List<CostItem3> InsertCgZm_AnQD(ZaoJia_De_Dwgj CgDe_Dwgj, int rowIndex,
            List<CostItem3> lstDe, ObservableCollection<CostItem3> gDicFbOrCs, CostItem3 SelZhys
            , List<CostItem3> SelItems, CostItem3 blankDe, UndoRedoData cmd)
        {
            return null;
        }

        /// <summary>超高子目's quantities from the rows it covers.</summary>
        protected virtual void SetCgDornevikao(CostItem3 blankDe, CostItem3 zhys, List<CostItem> DezcList_Call,
            ZaoJia_De_Dwgj CgDe_Dwgj, UndoRedoData cmd)
        {
        }

        /// <summary>定额编辑: the edited row, or null when nothing changed.</summary>
        public virtual CostItem EditDezc(string ColumnName, CostItem SelDezc, string OldValue
            , DezcGcxx gcxx, UndoRedoData cmd, ZaoJia_GC_HuanSuanEx huansuan, ref string change, bool dealhs = false)
        {
            return null;
        }

        /// <summary>比重系数调配主材: the replaced row, or null.</summary>
        protected virtual CostItem BzTz(CostItem3 gSelZhys, ZaoJia_De_Bzf Bzf, CostItem CurDe_Rcj, decimal dblBzXs,
            bool bDe, decimal desl, bool IsTzAllOrNotAll, UndoRedoData cmd)
        {
            return null;
        }

        /// <summary>显示定额配比信息.</summary>
        public virtual List<DeHuanSuan> ShowDePb(CostItem3 SelZhys, ref List<ZaoJia_De_RcjMx> LstAllPb,
            ref List<ZaoJia_De_RcjMx> LstPb)
        {
            return null;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    using System.Linq;

    public partial class FzFunctions
    {
        private XmProject_Data _cProject;

        /// <summary>The project the functions work on: the one set, else the one opened last.</summary>
        public XmProject_Data CProject
        {
            get { return _cProject ?? GlobalZaoJia.LstXm.LastOrDefault(); }
            set { _cProject = value; }
        }

        /// <summary>
        /// 含税服务税率标记 of a row after its fees are set; the standard program changes nothing here (no caller
        /// shows what a province sets).
        /// </summary>
        protected virtual void SetHsfwslbhtg(CostItem rcj)
        {
        }
    }
}
