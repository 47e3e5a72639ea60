/*
 * Extends the budget-row view model: it adds two child view models, runs find-insert requests as
 * query commands looked up by name, and realigns the Xh of Qdlb 4 rows with their Qdlb 5 rows
 * after a row moves out of its parent. Most other overrides here have empty bodies, so those
 * operations do nothing for this type, and several helper methods return fixed values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ActiproSoftware.Windows.Controls.PropertyGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Help;
using Alvorio.WPF.ZaoJia.Common.Service;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.ConstDefine;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.CustomMessageBoxs;
using Alvorio.WPF.ZaoJia.Model.Enums;
using Alvorio.WPF.ZaoJia.Model.Helper.Controller;
using Alvorio.WPF.ZaoJia.Model.Helper.EnumHelper.UI.Enum;
using Alvorio.WPF.ZaoJia.Model.Helper.FzHelper;
using Alvorio.WPF.ZaoJia.Model.Helper.XMLHelper;
using Alvorio.WPF.ZaoJia.Model.HelperModel;
using Alvorio.WPF.ZaoJia.Model.Model;
using Alvorio.WPF.ZaoJia.Model.Model.GcModel;
using Alvorio.WPF.ZaoJia.Model.Model.XmModel;
using Alvorio.WPF.ZaoJia.Model.RelationStructs;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.Model.ViewData;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Model.Helper.EnumHelper.UI.Convert;
using Alvorio.WPF.ZaoJia.Model.Helper.EnumHelper.UI;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    // 044's YssViewModel names the budget row CostItem.
    using ZaoJia_GC_Zhys = Alvorio.WPF.ZaoJia.Model.CostItem;

    public class YssViewModel_Jssh : YssViewModel
    {
        /// <summary>
        /// The base setup runs first, and then the P2_Fb and K2_Fb keys each get their own separate
        /// FbViewModel_Jssh instance rather than a shared one.
        /// </summary>
        public override void CreateVm()
        {
            base.CreateVm();
            this.dicYssVm_Fb_Child.Add(EnumViewBgfs_Yss.P2_Fb,new FbViewModel_Jssh());
            this.dicYssVm_Fb_Child.Add(EnumViewBgfs_Yss.K2_Fb,new FbViewModel_Jssh());
        }
        /// <summary>
        /// The body is empty, so the edited value, the undo command and bNeedCal have no effect
        /// here.
        /// </summary>
        public override void EditBh(ZaoJia_GC_Zhys SelZhys, string EditingValue, UndoRedoData cmd, bool bNeedCal = true)
        {
        }

        /// <summary>
        /// The command name is "Query" followed by findXx.Dezc.Show0; for example, a Show0 of "A1"
        /// gives "QueryA1". The console lines log that name and the CanExecute result.
        /// </summary>
        protected override void On_FindXxInsertHander(object sender, FindXx findXx)
        {
            Console.WriteLine(string.Format("setp2: param:{0}",$"Query{findXx.Dezc.Show0}"));
            var queryResultCommand = new UiCommandFacCreator_YssUiCommand(this.SyncDbcontext).CreateCommand(this, $"Query{findXx.Dezc.Show0}");
            Console.WriteLine(string.Format("setp3: execute Command IsCanExcute:{0}", queryResultCommand.CanExecute(null)));
            // Execute receives the FindXx itself as its parameter and is called whatever
            // CanExecute reported.
            queryResultCommand.Execute(findXx);
        }


        /// <summary>
        /// The body is empty, so none of the arguments are used.
        /// </summary>
        public override void CheckDeBh(ZaoJia_GC_Zhys SelZhys, int qdlb, int cslb, string EditingValue, UndoRedoData cmd, bool bNeedCal = true)
        {
        }



        /// <summary>
        /// The result is always null, so any caller has to handle a null row.
        /// </summary>
        public ZaoJia_GC_Zhys AddQianzheng(ZaoJia_GC_Zhys SelZhys, int Qdlb)
        {
            return null;
        }

        /// <summary>
        /// The result is a new empty list and never null; because the method is virtual, a subclass
        /// can supply real rows.
        /// </summary>
        public virtual List<ZaoJia_GC_Zhys> AddGlBnQd(ZaoJia_GC_Zhys SelZhys, int Qdlb,int Cslb)
        {
            List<ZaoJia_GC_Zhys> lstTree = new List<ZaoJia_GC_Zhys>();
            return lstTree;
        }

        public void ShowHtnQdDetails(ZaoJia_GC_Zhys SelZhys)
        {
        }
        public override void btnEditZcf_Click(int DjOrHjTz, decimal ZcdjorZcf, ZaoJia_GC_Zhys gSelZhys)
        {
        }
        public override void SortQdByGuifan()
        {
        }

        public override void SaveToDeletedQdde(List<ZaoJia_GC_Zhys> lstDeleteItems)
        {
        }
        protected override void IsDelChildren(List<ZaoJia_GC_Zhys> SelItems, ref bool DeleteChildren, ref bool HasChildren, ref bool HasFb, ref bool HasCsxm)
        {
        }
        /// <summary>
        /// The result is true for any input, including an empty or null list.
        /// </summary>
        public bool ShowShbjView(List<ZaoJia_GC_Zhys> SelItems)
        {
            return true;
        }

        public bool ShowPzView(List<ZaoJia_GC_Zhys> SelItems)
        {
            return true;
        }

        /// <summary>
        /// The result is true for any row passed in.
        /// </summary>
        public bool ShowPcsmView(ZaoJia_GC_Zhys zhys)
        {
            return true;
        }

        public override void SelJqfs(ZaoJia_GC_Zhys zhys)
        {
        }

        public void SelJqfs(IEnumerable<ZaoJia_GC_Zhys> lstQd)
        {
        }

        public void EditJqfs(ZaoJia_GC_Zhys SelZhys)
        {
        }

        public override void FlexGridDoubleClick_SelectFzTab(ZaoJia_GC_Zhys zhys, string colName, FzViewModel fzVm)
        {
        }
        protected override bool YssMoveOutParent(bool IsUp, ZaoJia_GC_Zhys indexZhys, ZaoJia_GC_Zhys firstZhys, ObservableCollection<ZaoJia_GC_Zhys> LstZhys, UndoRedoData cmd)
        {
            // If the base move fails, false is returned at once and no Xh values change.
            if(!base.YssMoveOutParent(IsUp, indexZhys, firstZhys, LstZhys, cmd))
            {
                return false;
            }
            var list = DevideTreeysRelation.GetLstItemsByXh(this.ChildrenZhys, this.Db, this.ChildrenZhys.Where(x => x.Qdlb == 7 || x.Qdlb == 1).ToList(), this.XmsDB, GcProject.Name);
            // The lookup keeps every Qdlb 5 row under its Tzxx string, in ChildrenZhys order. A
            // Qdlb 4 row with ID 12 is matched against Tzxx "12", and a missing key yields an
            // empty sequence rather than an exception.
            var mlookup = this.ChildrenZhys.Where(x => x.Qdlb == 5).ToLookup(x => x.Tzxx, x => x);
            foreach (var item in this.ChildrenZhys.Where(x => x.Qdlb == 4))
            {
                // Takes the Xh of the first matching Qdlb 5 row; if none has a Tzxx equal to this
                // ID, the row keeps its Xh.
                var linked = mlookup[item.ID.ToString()].FirstOrDefault();
                if (linked != null)
                {
                    item.Xh = linked.Xh;
                }
            }
            // True is returned only after the base move succeeded and every Qdlb 4 row has been
            // checked.
            return true;
        }
    }
}
