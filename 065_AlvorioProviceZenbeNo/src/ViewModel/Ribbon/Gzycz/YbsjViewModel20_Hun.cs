/*
 * Reads labour figures and resource entries from a cost-project tree into a view model for a
 * dialog. InitDataView must run first: it accepts only a node of category "1060", picks the tab
 * and panel visibility from the ribbon command key, then walks the node's children to fill the
 * figures, ZhysList and PbItems. fgSj_BeginningEdit then uses SelTab as an index into ZhysList,
 * and AutoSel and NotSel hand the whole list to RcjPubSer. BtnOk and BtnClose close the view, and
 * Dispose drops the project node.
 */
using ActiproSoftware.Windows.Controls.Docking;
using Alvorio.Provice.ZenbeNo.Core.Model;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using Infrastructure;
using Interface;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Gzycz
{
    /// <summary>
    /// 用工预备数据            
    /// </summary>
    public class YbsjViewModel20_Hun : ModelBase, IInitGzycz, IDisposable
    {

        /// <summary>
        /// Node passed to InitDataView; it is kept even when the category check rejects it, and
        /// Dispose sets it to null.
        /// </summary>
        public ZaoJia_Property dwgcData { get; set; }

        /// <summary>
        /// 施工预备数据
        /// </summary>
        public List<GzyczModel_Hun> ZhysList { get; set; }

        /// <summary>
        /// 选择要显示的
        /// </summary>
        public GzyczModel_Hun SelectedZhys { get; set; }

        /// <summary>
        /// 人材机集合
        /// </summary>
        public ObservableCollection<ZaoJia_De_RcjMx> PbItems { get; set; }

        /// <summary>
        /// 人工奇偶数量
        /// </summary>
        public decimal RegisterQuota
        {
            get;
            set;
        }

        /// <summary>
        /// Tab index set to 0 or 3 by the command key; it also serves as an index into ZhysList and
        /// as a count threshold when PbItems is filled.
        /// </summary>
        public int SelTab { get; set; }

        /// <summary>
        /// 人工数量
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 人工系数
        /// </summary>
        public decimal AmountRatio { get; set; }

        /// <summary>
        /// 价格调整
        /// </summary>
        public decimal DeductionTotal { get; set; }

        /// <summary>
        /// 甲供设备调整
        /// </summary>
        public decimal InvestmentRatio { get; set; }

        /// <summary>
        /// 工单
        /// </summary>
        public Visibility TjVisible
        {
            get;
            set;
        }

        /// <summary>
        /// FgVisible and TjVisible are always set together, and SzVisible is set to the opposite
        /// value.
        /// </summary>
        public Visibility FgVisible
        {
            get;
            set;
        }

        public Visibility SzVisible { get; set; }

        /// <summary>
        /// Set to true by every InitDataView call that passes the category check.
        /// </summary>
        public bool IsDropDown { get; set; }

        #region 接口函数
        /// <summary>
        ///     加载数据到视图
        /// </summary>
        /// <param name="obj">其它对象或参数</param>
        public bool InitDataView(ZaoJia_Property obj)
        {
            // The lists are replaced before the category check, so a rejected call still clears
            // data from an earlier load.
            ZhysList = new List<GzyczModel_Hun>();
            PbItems = new ObservableCollection<ZaoJia_De_RcjMx>();
            dwgcData = obj;

            if(dwgcData.LeiBie != "1060")
            {
                Msg.Show("请选择单位工程下的造价汇总表");
                return false;
            }

            // When the command item is not a CommandBarItemData, the tab and visibilities keep
            // their previous values, which start as 0 and Visible.
            var bmcd = dwgcData.ProcInstData.CmdItemData as CommandBarItemData;
            if (bmcd != null)
            {
                if (bmcd.Key == "GzycForm#Rgsj")
                {
                    SelTab = 0;
                    FgVisible = Visibility.Collapsed;
                    TjVisible = Visibility.Collapsed;
                    SzVisible = Visibility.Visible;
                }
                else if (bmcd.Key == "GzycForm#Rgkl")
                {
                    SelTab = 3;
                    FgVisible = Visibility.Collapsed;
                    TjVisible = Visibility.Collapsed;
                    SzVisible = Visibility.Visible;
                }
                else
                {
                    FgVisible = Visibility.Visible;
                    TjVisible = Visibility.Visible;
                    SzVisible = Visibility.Collapsed;
                }
            }
            IsDropDown = true;

            // Only direct children of the node are checked for "1050" and "1060"; deeper levels
            // are reached only through "1060" and "1070".
            foreach (var item in dwgcData.Children)
            {
                if (item.LeiBie == "1050")
                {
                    this.Amount = item.SHU;
                    // The ratio falls back to 1 when the entry or its content is missing;
                    // Convert.ToDecimal throws FormatException if the content is not numeric text.
                    if (item.DeGcGljg != null && item.DeGcGljg.Any(c => c.Deid == "ZhRgfnlzy"))
                        this.AmountRatio = item.DeGcGljg.First(c => c.Deid == "ZhRgfnlzy").Dbcontent != null ? Convert.ToDecimal(item.DeGcGljg.First(c => c.Deid == "ZhRgfnlzy").Dbcontent.ToString()) : 1;
                    else
                        this.AmountRatio = 1;
                    // A later "1070" node overwrites this value, so the last node visited wins.
                    this.RegisterQuota = item.SHU_hun;
                }
                if (item.LeiBie == "1060")
                {
                    foreach (var m in item.Children)
                    {
                        if (m.LeiBie == "1070")
                        {
                            this.RegisterQuota = m.SHU_hun;
                            foreach (var n in m.Children)
                            {
                                if (n.LeiBie == "1090")
                                {
                                    // HasGljg also requires the node to have children, so a "1090"
                                    // node without children gets 0 even when it holds the entry.
                                    if (HasGljg("ZhJxtb", n))
                                    {
                                        this.DeductionTotal = n.DeGcGljg.First(c => c.Deid == "ZhJxtb").Dbcontent != null ? Convert.ToDecimal(n.DeGcGljg.First(c => c.Deid == "ZhJxtb").Dbcontent.ToString()) : 0;
                                    }
                                    else
                                        this.DeductionTotal = 0;
                                    if (HasGljg("ZhTzbl", n))
                                    {
                                        this.InvestmentRatio = n.DeGcGljg.First(c => c.Deid == "ZhTzbl").Dbcontent != null ? Convert.ToDecimal(n.DeGcGljg.First(c => c.Deid == "ZhTzbl").Dbcontent.ToString()) : 0;
                                    }
                                    else
                                        this.InvestmentRatio = 0;
                                    // Scales the stored value by 100, so 0.05 becomes 5. Each
                                    // "1090" node overwrites both values, so the last one wins.
                                    this.InvestmentRatio = this.InvestmentRatio * 100;
                                }
                                // Runs for every child of a "1070" node, not only for "1090" ones.
                                foreach (var bb in n.Children)
                                {
                                    if (bb.LeiBie == "1095")
                                    {
                                        if (bb.DeGcGljg.Any(c => c.al != null && c.Deid == "zhuAmax/iuvg{eh" + "ex`nffax{v}"))
                                            PbItems.Add(bb.DeGcGljg.First(c => c.al != null && c.Deid == "zhuAmax/iuvg{eh" + "ex`nffax{v}") as ZaoJia_De_RcjMx);
                                    }
                                }
                                // Every child of a "1070" node is added whatever its category, so
                                // list positions follow traversal order.
                                ZhysList.Add(n);
                                // The count is checked after the add. With SelTab 0 the entry is
                                // taken from the first node onward; with SelTab 3 it is taken only
                                // from the fourth node onward.
                                if (n.RcjMxList.Any(c => c.Deid == "zhupvebvgvl`eh" + "ex`nffax{v}") && ZhysList.Count >this.SelTab)
                                    PbItems.Add(n.RcjMxList.First(c => c.Deid == "zhupvebvgvl`eh" + "ex`nffax{v}"));
                            }
                        }
                    }
                }

            }
            return true;
        }
        #endregion

        /// <summary>
        /// 判断id
        /// </summary>
        private bool HasGljg(string deid, CostItem item)
        {
            // True only when the node has at least one linked entry, at least one child, and an
            // entry whose Deid matches.
            return item.DeGcGljg !=null && item.DeGcGljg.Count > 0 && item.Children != null && item.Children.Count > 0 && item.DeGcGljg.Any(c => c.Deid == deid);
        }

        private void UpdateSelectedRcj()
        {
        }

        /// <summary>
        /// 双击总价分摊表
        /// </summary>
        /// <param name="index"></param>
        public void fgPbDoubleClick(int index)
        {
        }

        /// <summary>
        /// 指定人材机，单元格编辑开始时
        /// </summary>
        /// <returns></returns>
        public bool fgSj_BeginningEdit()
        {
            // An index past the end of the list clears the selection instead of throwing. The
            // method returns true in both cases.
            if (SelTab < ZhysList.Count)
                this.SelectedZhys = ZhysList[SelTab];
            else
                this.SelectedZhys = null;
            UpdateSelectedRcj();
            return true;
        }

        /// <summary>
        /// 一键匹配
        /// </summary>
        public void AutoSel()
        {
            // Passes the whole list, not only the selected item.
            RcjPubSer.Instance.PiPeiRenGong(ZhysList);
        }

        /// <summary>
        /// 一键不匹配
        /// </summary>
        public void NotSel()
        {
            // Same scope as AutoSel: the whole list is passed.
            RcjPubSer.Instance.QingKongRenGong(ZhysList);
        }

        #region function
        /// <summary>
        /// 把人工数据生成到造价汇总表
        /// </summary>
        public bool BtnOk(Window view)
        {
            // Saving runs first; the view closes only if saving succeeds, so a failed save leaves
            // the dialog open.
            if (this.SaveToSummary(view) == false)
                return false;

            this.CloseView(EnumApplication.ZaoJia);

            return true;
        }

        /// <summary>
        /// Closes the view without saving.
        /// </summary>
        public void BtnClose(Window view)
        {
            this.CloseView(EnumApplication.ZaoJia);
        }

        private bool SaveToSummary(Window view)
        {
            return false;
        }


        private void UpdateDezc(CostItem dezc, string deid, string value, UndoRedoData undo)
        {
            return;
        }


        #endregion

        public void OnZhysChanged(GzyczModel_Hun m)
        {
            // Toggles between Visible and Collapsed; any other value, such as Hidden, becomes
            // Visible.
            if (m.CuXiao == System.Windows.Visibility.Visible)
            {
                m.CuXiao = System.Windows.Visibility.Collapsed;
            }
            else
            {
                m.CuXiao = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// 比较两个施工预备对象是否相同并返回结果
        /// </summary>
        /// <param name="first">施工预备对象</param>
        /// <param name="second">施工预备对象</param>
        /// <returns>相同true,不同false</returns>
        private bool IsSameZhys(AssessmentRecord first, AssessmentRecord second)
        {
            return false;
        }


        public YbsjViewModel20_Hun()
        {
            // Creates empty collections so that bindings and fgSj_BeginningEdit have non-null
            // lists before InitDataView runs.
            ZhysList = new List<GzyczModel_Hun>();
            PbItems = new ObservableCollection<ZaoJia_De_RcjMx>();
        }

        private void UpdateRcj(ZaoJia_De_RcjMx rcj)
        {
            return;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Only the node reference is released; ZhysList and PbItems keep their items.
            dwgcData = null;
            return;
        }
    }
}
