/*
 * Replaces the resource records (人材机) of a unit project with a record chosen in a replacement
 * dialog, and defines a few plain data holders alongside. A caller sets strBh, then calls
 * ReplaceViewModel.LoadData with the project, the unit project and a ReplaceXX whose SelRcj is the
 * chosen record. LoadData builds the FzFunctionsCore that both replace methods later use to fetch
 * records. ReplaceGcRcj and ReplaceDekRcj first walk the unit project and its children from
 * GetSub, retagging matching unit-project items and asking the user about zero-priced quota items.
 * They then copy the chosen record's fields onto each record named in their id list and save it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model.Report.Rcjhz;
using Alvorio.WPF.ZaoJia.Model.Itemgc;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Enum;
using Alvorio.WPF.ZaoJia.ViewModel.Home;
using System.Windows.Controls.Primitives;
using Alvorio.WPF.ZaoJia.Model.Factory;
using Alvorio.WPF.ZaoJia.Unitity;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    /// <summary>
    /// 人材机汇总
    /// </summary>
    public class RcjHzMx
    {
        /// <summary>
        /// 名称 如:其他机械费
        /// </summary>
        public string XmMc { get; set; }
        /// <summary>
        /// 合计汇总数量 如：其他机械费 1851.13 
        /// </summary>
        public decimal Sl { get; set; }
    }

    /// <summary>
    /// 销售数据模型层，用于主视图进行数据展示
    /// </summary>
    public class SalesData : ModelBase
    {
        /// <summary>
        /// Amount and ChildData are plain backing-field properties whose setters only assign the
        /// field and raise nothing themselves.
        /// </summary>
        private double amount;
        /// <summary>
        /// 数量
        /// </summary>
        public double Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        private ObservableCollection<SalesData> childData;

        /// <summary>
        /// 子集数据
        /// </summary>
        public ObservableCollection<SalesData> ChildData
        {
            get { return childData; }
            set { childData = value; }
        }

    }

    /// <summary>
    /// Holds the state that LoadData and the two replace methods share: the project, the unit
    /// project, the chosen record and FzFunctions. The replace methods need LoadData to have run
    /// first, since FzFunctions and SelRcj are assigned only there.
    /// </summary>
    public class ReplaceViewModel : ModelBase
    {
        string strCxyj = string.Empty;
        string strBhValue = string.Empty;
        private ReplaceXX reXX;
        /// <summary>
        /// Built in LoadData from one of two resource sets and null until then.
        /// </summary>
        FzFunctionsCore FzFunctions;

        /// <summary>
        /// Created once in the constructor; the replace methods use its Zj_Zjcore to look up the
        /// parent project by Dwgc.Gcid.
        /// </summary>
        CommonFunctions Cf;

        UndoRedoData GcRcj_Undo = null;
        //工程信息
        public XmProject_Data XmData { get; set; }
        //单位工程
        public ZaoJia_Property Dwgc { get; set; }
        public string strSM { get; set; }
        /// <summary>
        /// LoadData passes this to AutoCalculateHzjtzj, so it must be assigned before LoadData is
        /// called.
        /// </summary>
        public string strBh
        {
            get
            {
                return strBhValue;
            }
            set
            {
                strBhValue = value;
            }
        }

        /// <summary>
        /// The record whose identity, price and unit fields are copied onto each replaced record.
        /// </summary>
        public CostLineItem SelRcj { get; set; }

        public ReplaceXX ReXX
        {
            get { return reXX; }
            set { reXX = value; }
        }


        public ReplaceViewModel()
        {
            Cf = new CommonFunctions();

        }
        /// <summary>
        /// 引用替换界面传参
        /// </summary>
        /// <param name="_XmData">工程</param>
        /// <param name="_Dwgc">单位工程</param>
        /// <param name="_SelRcj">选中更换人材机</param>
        public void LoadData(XmProject_Data _XmData, ZaoJia_Property _Dwgc, ReplaceXX _SelRcj)
        {
            // _SelRcj must not be null, because only its SelRcj is read; ReXX is left as it was.
            XmData = _XmData;
            Dwgc = _Dwgc;
            SelRcj = _SelRcj.SelRcj;

            // 市政园林工程 projects read the NewRcj resource and every other project type reads ThisRcj.
            // The remaining arguments (Jfsc, province, project type and the current SQL time) are
            // the same in both branches.
            if (XmData.Belong_XM.ValueStr == ProjectType.市政园林工程.GetValueStr())
            {
                FzFunctions = new FzFunctionsCore(Properties.Resources.NewRcj, XmData.Jfsc.Value,
                    XmData.Belong_Sheng.ValueInt, XmData.Belong_XM.ValueInt, new DateTimeHelper().GetSqlDatetime());
            }
            else
            {
                FzFunctions = new FzFunctionsCore(Properties.Resources.ThisRcj, XmData.Jfsc.Value,
                   XmData.Belong_Sheng.ValueInt, XmData.Belong_XM.ValueInt, new DateTimeHelper().GetSqlDatetime());
            }
            // The automatic recalculation runs only when the core's Tcs reports that it is needed,
            // and it receives strBh.
            if (FzFunctions.Tcs.IsNeedCalculateRcj())
            {
                FzFunctions.AutoCalculateHzjtzj(strBh);
            }
        }
        /// <summary>
        /// 用于工程人材机替换
        /// </summary>
        /// <param name="GcRcj"></param>
        /// <returns>替换成功与否标识</returns>
        public List<int> ReplaceGcRcj(ActionRecord GcRcj)
        {
            // Ids whose records are rewritten in the copy loop and then returned to the caller;
            // unit-project items whose Des_Ysid appears here are retagged during the walk.
            List<int> ListYsid = new List<int>();
            List<ActionRecord> ListRcj;

            // GetSub returns the direct children of Dwgc, with deeper levels attached to each
            // child but not added to this list. Dwgc itself is appended so that it is checked too.
            ListRcj = GetSub(Dwgc);
            ListRcj.Add(Dwgc);
            foreach (ActionRecord p in ListRcj)
            {
                // Items typed Dwgc are retagged to Hz only when their Des_Ysid is already in
                // ListYsid. Other items are left untouched, apart from the four quota item types
                // checked below.
                if (p.Yslx.Value == EnumDataType.Dwgc)
                {
                    if (ListYsid.Contains(p.Des_Ysid))
                    {
                        //所有被替换和需要替换的ISID转变为yslx=4,这样就不会在计算了
                        p.Yslx.Value = EnumDataType.Hz;
                        p.ShowState = 2;
                        p.Des_OldYslx.Value = .0m;
                        p.ChangeState2.Value = p.ChangeState2.Value + 1;
                        p.Des_isEdit.Value = false;
                    }
                }
                else if (p.Yslx.Value == EnumDataType.De_GLF_Rcj || p.Yslx.Value == EnumDataType.De_Other_Thing ||
                    p.Yslx.Value == EnumDataType.De_Rcj_Qita || p.Yslx.Value == EnumDataType.De_Rcj_Zcl)
                {
                    // The parent project is fetched again for every matching item. Its
                    // Arg_staticCategory, together with the source record's Gdsz and the item's
                    // Gdsz, selects the price entry.
                    ActionRecord ParentGc = Cf.Zj_Zjcore.GetByID(Dwgc.Gcid);
                    ZaoJia_RcjJg FindRcj = XmData.GetRcjInfo(ParentGc.Arg_staticCategory, GcRcj.Gdsz.Value, p.Gdsz.Value);

                    // Only a found entry priced at exactly 0 asks for confirmation; a missing
                    // entry or a nonzero price moves on without a prompt.
                    if (FindRcj != null && FindRcj.Jg.Value == 0)
                    {
                        // The modal prompt blocks until it is answered. OK keeps checking the
                        // remaining items, so several zero-priced items bring up several prompts.
                        if (MessageBox.Show("【" + p.Gdsz.Value + "】的工日价格为0，是否继续计算！", "造价软件", MessageBoxButton.OKCancel,
                            MessageBoxImage.Information)
                            == MessageBoxResult.OK)
                        {
                            continue;
                        }
                        else
                        {
                            // Cancel returns before the copy loop, so no record is changed or
                            // saved and the caller receives an empty list.
                            return new List<int>();
                        }
                    }
                    else
                    {
                        continue;
                    }

                }

            }

            // For each id, FzFunctions fetches the record from the unit project, the record is
            // overwritten with SelRcj's fields, and it is saved at once.
            for (int i = 0; i < ListYsid.Count; i++)
            {
                int YsId = ListYsid[i];
                CostLineItem UsingRcj = FzFunctions.Zjcore.GetRcjByYsID(Dwgc.Gcid, YsId);
                UsingRcj.Isid.Value = SelRcj.Isid.Value;
                UsingRcj.Dh.Value = SelRcj.Dh.Value;

                UsingRcj.Mc.Value = SelRcj.Mc.Value;
                UsingRcj.Gg.Value = SelRcj.Gg.Value;
                UsingRcj.Dw.Value = SelRcj.Dw.Value;
                UsingRcj.Dj.Value = SelRcj.Dj.Value;
                UsingRcj.Ghtzj.Value = SelRcj.Ghtzj.Value;
                UsingRcj.Rcjid.Value = SelRcj.Rcjid.Value;
                UsingRcj.OutLib_RcjID.Value = SelRcj.OutLib_RcjID.Value;
                // Sort order: the first entry gets 0, an entry equal to its predecessor reuses the
                // Rcj_PX_ID of the predecessor's record, and any other entry takes its own index.
                // For ids [5, 5, 9] this gives 0, whatever record 5 then holds, and then 2.
                if (i == 0)
                {
                    UsingRcj.Rcj_PX_ID.Value = i;
                }
                else
                {
                    if (ListYsid[i] == ListYsid[i - 1])
                    {
                        CostLineItem rcjTmp = FzFunctions.Zjcore.GetRcjByYsID(Dwgc.Gcid, ListYsid[i - 1]);
                        UsingRcj.Rcj_PX_ID.Value = rcjTmp.Rcj_PX_ID.Value;
                    }
                    else
                    {
                        UsingRcj.Rcj_PX_ID.Value = i;
                    }
                }
                // Isdj is set to true for every replaced record whatever SelRcj holds, and
                // DwNoChange takes the chosen record's unit.
                UsingRcj.Jjjsxs.Value = SelRcj.Jjjsxs.Value;
                UsingRcj.Isdj.Value = true;

                UsingRcj.Crlb.Value = SelRcj.Crlb.Value;
                UsingRcj.Bgdj.Value = SelRcj.Bgdj.Value;
                UsingRcj.DwNoChange.Value = SelRcj.Dw.Value;

                UsingRcj.ChangeState2.Value = UsingRcj.ChangeState2.Value + 1;
                UsingRcj.bGenjinPrice.Value = SelRcj.bGenjinPrice.Value;
                // Because saving happens inside the loop, each record is persisted separately, and
                // an exception partway through leaves the earlier records saved.
                UsingRcj.SaveModel();

            }
            return ListYsid;
        }

        /// <summary>
        /// 用于定额辅助表替换
        /// </summary>
        /// <param name="DeRcj">选中人材机</param>
        /// <returns>替换成功与否标识</returns>
        public List<int> ReplaceDekRcj(ZaoJia_De_RcjMx DeRcj)//人材机代码,数量
        {
            // Works like ReplaceGcRcj, except that the price lookup uses DeRcj.Kymc in place of
            // the source record's Gdsz. Each replaced record also has bGenjinPrice and bGenjinSl
            // forced to true instead of copying the chosen record's flag.
            List<int> ListYsid = new List<int>();
            List<ActionRecord> ListRcj;

            ListRcj = GetSub(Dwgc);
            ListRcj.Add(Dwgc);
            foreach (ActionRecord p in ListRcj)
            {
                if (p.Yslx.Value == EnumDataType.Dwgc)
                {
                    if (ListYsid.Contains(p.Des_Ysid))
                    {
                        //所有被替换和需要替换的ISID转变为yslx=4,这样就不会在计算了
                        p.Yslx.Value = EnumDataType.Hz;
                        p.ShowState = 2;
                        p.Des_OldYslx.Value = .0m;
                        p.ChangeState2.Value = p.ChangeState2.Value + 1;
                        p.Des_isEdit.Value = false;
                    }
                }
                else if (p.Yslx.Value == EnumDataType.De_GLF_Rcj || p.Yslx.Value == EnumDataType.De_Other_Thing ||
                    p.Yslx.Value == EnumDataType.De_Rcj_Qita || p.Yslx.Value == EnumDataType.De_Rcj_Zcl)
                {
                    ActionRecord ParentGc = Cf.Zj_Zjcore.GetByID(Dwgc.Gcid);
                    ZaoJia_RcjJg FindRcj = XmData.GetRcjInfo(ParentGc.Arg_staticCategory, DeRcj.Kymc.Value, p.Gdsz.Value);

                    if (FindRcj != null && FindRcj.Jg.Value == 0)
                    {
                        if (MessageBox.Show("【" + p.Gdsz.Value + "】的工日价格为0，是否继续计算！", "造价软件", MessageBoxButton.OKCancel,
                            MessageBoxImage.Information)
                            == MessageBoxResult.OK)
                        {
                            continue;
                        }
                        else
                        {
                            return new List<int>();
                        }
                    }
                    else
                    {
                        continue;
                    }

                }

            }

            for (int i = 0; i < ListYsid.Count; i++)
            {
                int YsId = ListYsid[i];

                //查询到替换的数据 （指将被替换掉的GCRCjhz数据）
                CostLineItem UsingRcj = FzFunctions.Zjcore.GetRcjByYsID(Dwgc.Gcid, YsId);

                UsingRcj.Isid.Value = SelRcj.Isid.Value;
                UsingRcj.Dh.Value = SelRcj.Dh.Value;

                UsingRcj.Mc.Value = SelRcj.Mc.Value;
                UsingRcj.Gg.Value = SelRcj.Gg.Value;
                UsingRcj.Dw.Value = SelRcj.Dw.Value;
                UsingRcj.Dj.Value = SelRcj.Dj.Value;
                UsingRcj.Ghtzj.Value = SelRcj.Ghtzj.Value;
                UsingRcj.Rcjid.Value = SelRcj.Rcjid.Value;
                UsingRcj.OutLib_RcjID.Value = SelRcj.OutLib_RcjID.Value;
                if (i == 0)
                {
                    UsingRcj.Rcj_PX_ID.Value = i;
                }
                else
                {
                    if (ListYsid[i] == ListYsid[i - 1])
                    {
                        CostLineItem rcjTmp = FzFunctions.Zjcore.GetRcjByYsID(Dwgc.Gcid, ListYsid[i - 1]);
                        UsingRcj.Rcj_PX_ID.Value = rcjTmp.Rcj_PX_ID.Value;
                    }
                    else
                    {
                        UsingRcj.Rcj_PX_ID.Value = i;
                    }
                }
                UsingRcj.Jjjsxs.Value = SelRcj.Jjjsxs.Value;
                UsingRcj.Isdj.Value = true;

                UsingRcj.Crlb.Value = SelRcj.Crlb.Value;
                UsingRcj.Bgdj.Value = SelRcj.Bgdj.Value;
                UsingRcj.DwNoChange.Value = SelRcj.Dw.Value;

                UsingRcj.ChangeState2.Value = UsingRcj.ChangeState2.Value + 1;
                UsingRcj.bGenjinPrice.Value = true;
                UsingRcj.bGenjinSl.Value = true;
                UsingRcj.SaveModel();

            }
            return ListYsid;
        }

        /// <summary>
        /// Loads gc's children through PropertyBase.Getchilds, links each child to gc by
        /// ParentModel and ParentId, and recurses into every child, so the whole subtree is loaded
        /// onto NewChildXmGc at each level. Only gc's own child list is returned: the recursive
        /// results are discarded, and a null ListData is returned as it is.
        /// </summary>
        List<ActionRecord> GetSub(ActionRecord gc)
        {
            gc.NewChildXmGc = new PropertyBase().Getchilds(gc);
            if (gc.NewChildXmGc.ListData != null)
            {
                for (int i = 0; i < gc.NewChildXmGc.ListData.Count; i++)
                {
                    // Parent links are set before recursing, so each child already points to its
                    // parent when its own children are loaded.
                    gc.NewChildXmGc.ListData[i].ParentModel = gc;
                    gc.NewChildXmGc.ListData[i].ParentId.Value = gc.Gcid;
                    if (gc.NewChildXmGc.ListData.Count > 0)
                        GetSub(gc.NewChildXmGc.ListData[i]);
                }

            }
            return gc.NewChildXmGc.ListData;
        }
    }
    /// <summary>
    /// Carries the replacement dialog's data: its result, the chosen record that LoadData reads,
    /// and a record to hand back.
    /// </summary>
    public class ReplaceXX : ModelBase
    {
        public MessageBoxResult DlgResult;
        /// <summary>
        /// 选择的引用人材机
        /// </summary>
        public CostLineItem SelRcj { get; set; }

        /// <summary>
        /// 回传人材机
        /// </summary>
        public CostLineItem RetRcj { get; set; }
    }
}
