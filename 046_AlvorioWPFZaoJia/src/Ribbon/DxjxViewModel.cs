/*
 * Holds the shared state for a ribbon dialog: two flags, a property object, a cost-item editor
 * list, a list of ZaoJia_De_Dwgj entries, a YssFunctions instance and an UndoRedoData value. In
 * this base class every virtual hook returns a fixed result (true, 0 or null), so derived view
 * models supply the real behaviour by overriding them. Dispose does nothing here.
 */
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public class DxjxViewModel : ModelBase, IDisposable, IRibbonViewModel
    {
        /// <summary>
        /// Both flags start true. Their setters only store the value.
        /// </summary>
        private bool isCs = true;
        private bool isMerge = true;
        public ZaoJia_Property dwgcData { set; get; }

        public bool IsCs
        {
            set
            {
                isCs = value;
            }

            get
            {
                return isCs;
            }
        }

        public bool IsMerge
        {
            set
            {
                isMerge = value;
            }

            get
            {
                return isMerge;
            }
        }

        public string Description;

        private List<CostItemEditor> lstDxjx;
        public List<CostItemEditor> DxjxList//对象
        {
            set { lstDxjx = value; }

            get { return lstDxjx; }
        }

        public List<ZaoJia_De_Dwgj> DwgjList;

        public YssFunctions yssfunc;

        public UndoRedoData cmd;

        /// <summary>
        /// Returns true without reading obj.
        /// </summary>
        public virtual bool InitDataView(ZaoJia_Property obj)
        {
            return true;
        }
        public void Dispose()
        {

        }

        public virtual bool InitData()
        {
            return true;
        }

        protected virtual void ClearOld()
        {

        }

        /// <summary>
        /// 确定事件
        /// </summary>
        public virtual bool BtnOk(Window view)
        {
            return true;
        }

        protected virtual bool DealDxjx(Window view)
        {
            return true;
        }

        protected virtual int InsertQd(ObservableCollection<ZaoJia_GC_Zhys> lst, ZaoJia_Qd_Qdxm qdxm,int index)
        {
            return 0;
        }

        /// <summary>
        /// Returns null here, so a caller that reaches this base version gets no list.
        /// </summary>
        protected virtual List<CostItemEditor> GetDxjx(string DekID, List<CostItem> lstJx)
        {
            return null;
        }
    }
}
