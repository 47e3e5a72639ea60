/*
 * A view model built on CostSheetViewModel that exposes bindable lists and a selection of cost
 * items, raising a property-change notification whenever a whole list or the selection is
 * replaced. GetKey builds a composite text key for a cost item by joining its GUID with its code,
 * fee details and amounts, so items can be told apart beyond the GUID alone. Selecting a current
 * item notifies bindings first and then calls SelCurZhysChanged with the new value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class PreGcViewModel : CostSheetViewModel
    {
        public SplitButton popButton;

        /// <summary>
        /// Maps each cost item to one section draft; as a Dictionary it holds at most one draft per
        /// cost item, and lookups use CostItem's own equality.
        /// </summary>
        protected Dictionary<CostItem, SectionDraft> dicDuiYing { get; set; }

        private ObservableCollection<CostItem> lstCurZhys = new ObservableCollection<CostItem>();
        /// <summary>
        /// Assigning a new collection raises the LstCurZhys notification so bound controls switch
        /// to it; adds and removes inside the collection are reported by ObservableCollection
        /// itself.
        /// </summary>
        public ObservableCollection<CostItem> LstCurZhys
        {
            get { return lstCurZhys; }
            set
            {
                lstCurZhys = value;
                OnPropertyChanged("LstCurZhys");
            }
        }

        private CostItem selCurZhys;
        public CostItem SelCurZhys
        {
            get { return this.selCurZhys; }
            // The setter has no equality check, so assigning the same item again still notifies
            // and calls SelCurZhysChanged.
            set
            {
                this.selCurZhys = value;
                this.OnPropertyChanged("SelCurZhys");
                // Runs after OnPropertyChanged, so bindings already see the new selection when the
                // hook is called; a null selection is passed through as is.
                SelCurZhysChanged(value);
            }
        }
        protected void SelCurZhysChanged(CostItem zhys)
        {
        }
        public List<ZaoJia_Property> LstGc { get; set; }

        private ObservableCollection<SectionDraft> lstWgcZhys = new ObservableCollection<SectionDraft>();
        public ObservableCollection<SectionDraft> LstWgcZhys
        {
            get { return null; }
            set
            {
            }
        }
        protected void ZhysTxChanged(object sender, EventArgs e)
        {
        }

        private SectionDraft curWgcItem;
        public SectionDraft selWgcItem
        {
            get { return null; }
            set
            {
            }
        }
        private SectionDraft curWgcZhys;
        public SectionDraft SelWgcZhys
        {
            get { return null; }
            set
            {
            }
        }

        private ObservableCollection<CostItem> lstWgcTxqd = new ObservableCollection<CostItem>();
        /// <summary>
        /// Replacing the list notifies bound views, and the new collection's own change events then
        /// take over.
        /// </summary>
        public ObservableCollection<CostItem> LstWgcTxqd
        {
            get { return lstWgcTxqd; }
            set
            {
                lstWgcTxqd = value;
                OnPropertyChanged("LstWgcTxqd");
            }
        }

        protected override void CompareChanged()
        {
        }

        protected virtual List<CostItem> GetMatchQingdan(CostItem zhys)
        {
            return new List<CostItem>();
        }

        protected virtual string GetQdbhLeft(string qdbh)
        {
            return null;
        }

        /// <summary>
        /// 自动打开对应的预决算文件
        /// </summary>
        public bool IsAutoOpenPreGc
        {
            get { return true; }
            set
            {
            }
        }

        public string LastGcPath
        {
            get { return null; }
            set
            {
            }
        }

        public string LastGcGuid
        {
            get { return null; }
            set
            {
            }
        }

        /// <summary>
        /// 定位预决算里面的对应的定位文件
        /// </summary>
        public event YssDingWeiHandler YssDingWei
        {
            add { }
            remove { }
        }
        public virtual void LoadData(CostItem _SelZhys)
        {
        }
        public virtual void LoadCurrentQd(CostItem _SelZhys)
        {
        }

        public virtual void OpenPreGc(string path)
        {
        }

        public void OnDingweiZhys(CostItem zhys)
        {
        }

        public void OnOpenFile(object sender)
        {
        }

        public virtual void OpenFile(XmProject_Data xm, string dwgcGuid)
        {
        }

        /// <summary>
        /// 选择当前工程
        /// </summary>
        public void SelCurGc()
        {
        }

        public void InitWgcZhys(ZaoJia_Property wgc)
        {
        }

        protected virtual void ReDuiYingQd()
        {
        }

        /// <summary>
        /// 查找GUID
        /// </summary>
        /// <param name="qd"></param>
        /// <returns></returns>
        public string GetKey(CostItem qd)
        {
            // The key starts from the GUID, so a null qd throws a NullReferenceException here.
            string key = qd.GUID;

            //安装工程用清单id
            if (qd.BIM_ZHYS_CODE != null) key = key + qd.BIM_ZHYS_CODE;
            //几个管理费合并后如何区分
            if (qd.Tzz == "费用" || qd.Tzz == "费率")
            {
                // Appended in a fixed order only for rows whose Tzz is 费用 or 费率; null parts add
                // nothing, since C# string concatenation treats null as empty.
                key = key + qd.BIM_QDINFO_CODE + qd.Tzz + qd.EndRate
                        + qd.CalRate + qd.Fymc + qd.NewFF;
            }
            // The four amounts are appended for every item. For example, GUID g1, a null
            // BIM_ZHYS_CODE, Tzz 材料, and amounts whose text is 1, 2, 0 and 3 give the key g11203.
            // Items with equal GUIDs and equal parts produce equal keys.
            key = key + qd.TrueRGF + qd.TrueCLF + qd.TrueJXF + qd.TrueGLF;

            return key;
        }

        public void fgWgcTxqd_DoubleClick(CostItem zhysNew)
        {
        }

        public void fgGc_DoubleClick(ZaoJia_Property _dwgc)
        {
        }

        #region "组合查询"

        /// <summary>
        /// 查询匹配项目
        /// </summary>
        /// <param name="sender"></param>
        public virtual void OnSearchQD(object sender)
        {
        }

        public void KeyUpSearchQD(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        protected string strPreSearchText;

        public void ClickSearchQD(object sender)
        {
        }

        #endregion

        #region "确定按钮"

        public virtual void btnOK(Window w)
        {
        }

        #endregion

        public void btnPopupOpening(CancelRoutedEventArgs e)
        {
        }

        public override void Dispose()
        {
        }
    }
}
