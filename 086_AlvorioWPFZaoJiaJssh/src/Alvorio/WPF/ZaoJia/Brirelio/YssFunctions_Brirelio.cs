/*
 * Overrides the row-editing operations of YssFunctions so that each one leaves the data untouched:
 * inserting blank rows, filling rows from bill items, drag-drop reparenting, copy/paste and
 * deletion. Each overridden method either returns at once or returns null. Every out parameter is
 * assigned null, and the UndoRedoData passed in is never used.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.Core;
using System.Windows;
using Interface;
using Alvorio.WPF.ZaoJia.Core.Manager;
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.WPF.ZaoJia.Brirelio
{
    // 077's YssFunctions names the budget row and the bill item CostItem3 and BillItem.
    using ZaoJia_GC_Zhys = Alvorio.WPF.ZaoJia.Model.CostItem3;
    using ZaoJia_Qd_Qdxm = Alvorio.WPF.ZaoJia.Model.BillItem;

    /// <summary>
    /// 设定之类的功能函数
    /// </summary>
    public class YssFunctions_Brirelio : YssFunctions,IView, IMvvmData
    {
        #region 创建VM
        
        private bool _isBrirelio = true;
        /// <summary>
        /// Always reads true and discards any value assigned to it.
        /// </summary>
        public bool IsBrirelio
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Has an empty body, so calling it creates nothing.
        /// </summary>
        public void CreateVm()
        {

        }
        #endregion
        #region Common
        /// <summary>
        /// Like each InsertBlank override below, this returns null without creating a row, whatever
        /// the insert mode, index or fbcch value, so a caller gets no new row back.
        /// </summary>
        public override  ZaoJia_GC_Zhys InsertBlankFB(EnumInsertZhys enumZhys, bool IsChild, int index, UndoRedoData cmd, int fbcch=-1)
        {
            return null;
        }
        public override ZaoJia_GC_Zhys InsertBlankQd(EnumInsertZhys enumZhys, int index, int qdlb, int cslb, UndoRedoData cmd)
        {
            return null;
        }
        public override ZaoJia_GC_Zhys InsertBlankDE(EnumInsertZhys enumZhys, int index, int qdlb, int cslb, UndoRedoData cmd)
        {
            return null;
        }
        public override ZaoJia_GC_Zhys InsertBlankCsbt(EnumInsertZhys enumZhys, int rowIndex, int cslb, UndoRedoData cmd)
        {
            return null;
        }
        public override ZaoJia_GC_Zhys InsertBlankCsmx(EnumInsertZhys enumZhys, int rowIndex, UndoRedoData cmd)
        {
            return null;
        }
        public override ZaoJia_GC_Zhys InsertBlankCsmxfx(EnumInsertZhys enumZhys, int rowIndex, UndoRedoData cmd)
        {
            return null;
        }
        
        
        /// <summary>
        /// Leaves both the target row and the bill item unchanged, and the quantity yssl is
        /// ignored.
        /// </summary>
        public override void SetQdxmItem(ZaoJia_GC_Zhys qdxmItem, ZaoJia_Qd_Qdxm qdxm, decimal yssl)
        {
            return ;
        }
        public override void SetDwgjItem(ZaoJia_GC_Zhys dwgjItem, ZaoJia_De_Dwgj dwgj, decimal yssl)
        {
            return ;
        }
        #endregion

        #region DragDrop

        /// <summary>
        /// None of the drag-drop overrides moves, reparents or rescales a row.
        /// </summary>
        public override void InsertDingE(ZaoJia_GC_Zhys SelZhys, ZaoJia_GC_Zhys DingE, UndoRedoData cmd)
        {
            return;
        }
        public override void SetNullParentNode(ZaoJia_GC_Zhys SelZhys, UndoRedoData cmd)
        {
            return;
        }
        public override void SetDelParent(ZaoJia_GC_Zhys SelZhys, UndoRedoData cmd)
        {
            return;
        }
        /// <summary>
        /// Returns null rather than a list of changed rows, regardless of dXs or oldQdsl.
        /// </summary>
        public override List<ZaoJia_GC_Zhys> XiugaiZmXs(ZaoJia_GC_Zhys SelZhys, decimal dXs, decimal oldQdsl, UndoRedoData cmd)
        {
            return null;
        }
        #endregion

        #region Ctrl C V X
        /// <summary>
        /// Returns null and never writes IsPasteQd, so the ref flag comes back exactly as the
        /// caller passed it.
        /// </summary>
        protected override List<ZaoJia_GC_Zhys> GetCanPasteZhys(ref bool IsPasteQd, bool IsUseProgressBar)
        {
            return null;
        }

        protected override  void GetPasteZhys(bool IsNotWgcfz, bool IsPasteQd, out List<ZaoJia_GC_Zhys> LstZhysCopy,
            out List<ZaoJia_GC_Qdtz> LstQdtzCopy, out List<ZaoJia_GC_QdGznr> LstGznrCopy,
            out List<ZaoJia_GC_PerRCJ> LstPerRcjCopy, out List<ZaoJia_GC_MbgjSl> LstMbgjSl,
            out List<ZaoJia_GC_Czysmxb> LstCzys, out List<ZaoJia_GC_Backup> LstBackupValue)
        {
            // C# requires every out parameter to be assigned before returning, so each list is set
            // to null here rather than to an empty list.
            LstZhysCopy = null;
            LstQdtzCopy = null;
            LstGznrCopy = null;
            LstPerRcjCopy = null;
            LstMbgjSl = null;
            LstCzys = null;
            LstBackupValue = null;
        }

        public override List<ZaoJia_GC_Zhys> PasteInsertRow(int index, int Qdlb, int Cslb, out List<ZaoJia_GC_Zhys> lstDingE,
            out List<ZaoJia_GC_Zhys> lstQingDan, out List<int> lstCsYsid, UndoRedoData cmd, bool IsUserBar = true,
            bool IsNotWgcfz = true, bool IsPasteQd = true)
        {
            // The three out lists and the return value are all null, not empty.
            lstDingE = null;
            lstQingDan = null;
            lstCsYsid = null;
            return null;
        }

        #endregion

        #region Delete
        public override ZaoJia_GC_Zhys DeleteYss(List<ZaoJia_GC_Zhys> lstDeleteItems, out List<int> ysidNeedCalQd,
            out List<int> ysidNeedCalDe,
            out List<int> ysidNeedCalCs1, UndoRedoData cmd, bool IsDelChild = true)
        {
            // No rows are removed, and the three recalculation id lists come back null, so no row
            // ids are reported for recalculation.
            ysidNeedCalQd = null;
            ysidNeedCalDe = null;
            ysidNeedCalCs1 = null;
            return null;
        }
	    #endregion
    }
}
