/*
 * Restores or clears records in XmData that were marked through ReQzdy entries, and relabels those
 * entries afterwards. RecoverUniform is the entry point: for each entry it unpacks a list of ints
 * from PJ and picks the old-format or new-format routine. Records whose Flag is not 2 are changed
 * in place in GC_Dezc. Records whose Flag is 2 are handed to listeners through the MvvmLight
 * Messenger under the tokens "CleanGljg" or "SelectRcj_Belong", and affected GC_Dezc records go
 * out under "RefreshDw". De1/De2 pairs are packed as De1 * 10000 + De2 in CpZbID and in the PJ
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Model.CodeRelative;
using Alvorio.WPF.ZaoJia.Model.DataProvider;
using Alvorio.WPF.ZaoJia.Model.GenerationClass;
using Alvorio.WPF.ZaoJia.Model.GenerationClass.AssistantAction;
using Alvorio.WPF.ZaoJia.Model.GenerationClass.Rccfzc;
using Alvorio.WPF.ZaoJia.Model.GenerationClass.Zyjh;
using Alvorio.WPF.ZaoJia.Model.ModelsSupport;
using System.Windows;
using Alvorio.WPF.ZaoJia.Assert;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.MessageBox;
using Alvorio.WPF.ZaoJia.Model.RcjCommon;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.XmlBLL;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using GalaSoft.MvvmLight.Messaging;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public partial class ReQzdyViewModel : ModelBase
    {
        #region 变量申明
        List<Model.ZaoJia_GC_ReQzdy> listBase; //最基本的显示内容
        public Model.UndoRedos.UndoRedoData cmdData;
        #endregion

        #region 属性

        /// <summary>
        /// Source of both GC_Dezc and GC_RcjHz, which every routine below reads and several change
        /// in place; it must be set before any of them runs.
        /// </summary>
        public XmProject_Data XmData { get; set; }
        /// <summary>
        /// Read only in ClearRcj, for ValueModel and GclxType.
        /// </summary>
        public ZaoJia_Property ProjectProperty { get; set; }

        /// <summary>
        /// 人材机数据来源
        /// </summary>
        public List<Model.ZaoJia_GC_ReQzdy> ListReQzdy { get; set; }
        #endregion


        #region 方法

        /// <summary>
        /// 执行加载数据操作
        /// </summary>
        public virtual void LoadData(XmProject_Data _XmData, ZaoJia_Property _Dwgc)
        {

        }

        /// <summary>
        /// 一键清空回收
        /// </summary>
        public virtual void RecoverUniform(List<Model.ZaoJia_GC_ReQzdy> RecoverCl, bool bolAll = true)
        {
            // Shared across every entry in RecoverCl and passed to both routines, so tuples
            // collected for an earlier entry stay visible to later ones.
            List<Tuple<int, int>> hasQzdy = new List<Tuple<int, int>>();
            foreach (Model.ZaoJia_GC_ReQzdy ReCl in RecoverCl)
            {
                List<int> ListDe = Helper.GetMemolistFromPJ(ReCl.PJ);
                // Old format means Flag is null or 0, PJ unpacks to at least two values, and the
                // second value is 0.
                bool isOldType = (!ReCl.Flag.HasValue || ReCl.Flag.Value == 0) && ListDe.Count > 1 && ListDe[1] == 0;
                if (ReCl.Flag == 1)
                {
                    // For a Flag 1 entry this collects every GC_Dezc record without LbID whose
                    // Flag is 1, not only the records tied to this entry.
                    List<Model.ActionRecord> listAllrcj = (from p in this.XmData.GC_Dezc where !p.LbID.HasValue && p.Flag.HasValue && p.Flag == 1 select p).ToList();
                    foreach(var de in listAllrcj)
                    {
                        hasQzdy.Add(new Tuple<int, int>(de.De1,de.De2));
                    }
                }
                if (isOldType)
                    RecoverUnifromOldType(ReCl, hasQzdy, ListDe, bolAll);
                else
                {
                    RecoverUnifromNewType(ReCl, hasQzdy, ListDe, bolAll);
                }
            }
        }

        /// <summary>
        /// 回收一键清空（适应旧版本数据）
        /// </summary>
        public virtual void RecoverUnifromOldType(Model.ZaoJia_GC_ReQzdy ReCl, List<Tuple<int,int>> hasQzdy , List<int> ListDe, bool bolAll = true)
        {
            if (ListDe.Count >= 1)
            {
                List<Model.CostLineItem> listAllrcj = null;
                if (ReCl.Flag == 2)
                {
                    // Filled only when Flag is 2, and read only under the same check further down.
                    listAllrcj = XmData.GC_RcjHz.Where(s =>s.UnitType == (int)DwBasicEnum.rcj && (!s.Flag.HasValue || s.Flag.Value == 0) && s.CjID == null).ToList();
                }
                int body = ListDe[1];
                // Candidates have either no Flag, or Flag 3 with NewFlag "Y", and must have no
                // LbID.
                List<Model.ActionRecord> listRnrgc = (from p in XmData.GC_Dezc where !p.Flag.HasValue || (p.Flag.Value==3 && p.NewFlag == "Y") where !p.LbID.HasValue select p).ToList();
                
                // i advances in steps of 10000, so i / 10000 yields De1. Example: body 0 and
                // ListDe[0] 30000 give i = 0, 10000 and 20000, which are De1 0, 1 and 2.
                for (int i = body; i < body + ListDe[0]; i += 10000)
                {
                    // j starts at 0 only when clearing a non-Flag-2 entry. Otherwise it starts at
                    // 1.
                    int bodyCj = bolAll ? 0 : 1;
                    // For a Flag 2 clear, the count is seeded with the records whose Flag is
                    // exactly 0. It resets for each De1.
                    int countlost = 0;
                    if (ReCl.Flag == 2 && bolAll)
                    {
                        countlost = listAllrcj.FindAll(s => s.Flag == 0).Count;
                        bodyCj = 1;
                    }
                    for (int j = bodyCj; j < ListDe[1]; j++)
                    {
                        Model.ActionRecord item = listRnrgc.Find(s => s.De1 == i / 10000 && s.De2 == j);
                        if (item != null)
                        {
                            if (ReCl.Flag == 2) //表示人材机，二级检索最多级数，也能当做是人材机操作
                            {
                                // i + j rebuilds the packed key. For example, i = 20000 and j = 3
                                // match CpZbID 20003, which is De1 2, De2 3.
                                List<Model.CostLineItem> listRCFItem = listAllrcj.FindAll(p => p.CpZbID == i + j );//十分注意 改逻辑的时候必须考虑清楚是否会引起XmData变化 可能这会导致从单位过来移动的时候的问题

                                if (bolAll)
                                {
                                    countlost = ClearRcj(countlost, listAllrcj, listRCFItem);
                                }
                                else
                                {
                                    AddRcj(listRCFItem);
                                }
                            }
                            else
                            {
                                if (bolAll)
                                {
                                    // Clearing resets both Flag and NewFlag. Restoring only sets
                                    // Flag to 0.
                                    item.Flag = (int?)null;
                                    item.NewFlag = null;
                                }
                                else
                                    item.Flag = 0;

                            }
                        }
                    }
                    // Drops every tuple for this De1, so later entries sharing hasQzdy do not
                    // handle it again.
                    hasQzdy.RemoveAll(s => s.Item1 == i / 10000);
                }
            }
            else
            {
                // Filled with the Flag 1 GC_Dezc record of each tuple in hasQzdy. It is broadcast
                // at the end only if it is non-empty.
                List<Model.ActionRecord> RefreshCl = new List<Model.ActionRecord>(); //将恢复后的人材机或措施发生变化的单位工程取出来刷新用
                foreach (var item in hasQzdy)
                {
                    Model.ActionRecord dwgcdata = this.XmData.GC_Dezc.Find(s => s.Flag == 1 && s.De1 == item.Item1 && s.De2 == item.Item2);
                    if (dwgcdata != null)
                    {
                        RefreshCl.Add(dwgcdata);
                    }
                }
                // Only child records (De2 > 0) without LbID are candidates.
                var tempData = XmData.GC_Dezc.Where(p => p.Flag == 1 && p.De2 > 0 && !p.LbID.HasValue).ToList();   
                if (ReCl.Flag == 2 && bolAll)   //假如选择了一键清除
                {
                    //此处是说明清除的时候同时适应旧版人材机汇总和新版人材机汇总
                    tempData = tempData.FindAll(p => p.NewFlag == "Y");
                }
                if (ReCl.Flag == 2) //表示人材机，二级检索最多级数，也能当做是人材机操作
                {
                    List<Model.CostLineItem> listRcj = this.XmData.GC_RcjHz.Where(s => s.UnitType == (int)DwBasicEnum.rcj && (s.Flag.HasValue && s.Flag.Value == 1)).ToList();
                    // GC_Dezc rows are projected into CostLineItem objects with Deh/Dh taken from
                    // De1/De2. These are used only to check that a tuple has a matching parent
                    // row.
                    List<Model.CostLineItem> listRcjFather = (from i in tempData select new Model.CostLineItem() { Sdxh = i.Sdxh, Flag = i.Flag, ParentID = i.ParentID,Deh = i.De1,Dh = i.De2}).ToList(); //需要适应两种不同的RCJ格式
                    int countlost = 0;

                    foreach (var item in hasQzdy)
                    {
                        Model.CostLineItem pt = listRcjFather.Find(p => p.Dh == item.Item2 && p.Deh == item.Item1);
                        if (pt == null)
                        {
                            continue;
                        }
                        // The key is packed from the tuple. For example, (3, 5) matches CpZbID
                        // 30005.
                        List<Model.CostLineItem> listRCFItem = listRcj.FindAll(p => p.CpZbID == item.Item1 * 10000 + item.Item2 );
                        if (bolAll)
                        {
                            // Here the running countlost is carried across tuples, unlike the
                            // new-format routine, which passes 0 each time.
                            countlost = ClearRcj(countlost, listRcj, listRCFItem);
                        }
                        else
                        {
                            AddRcj(listRCFItem);
                        }
                    }
                }
                else
                {
                    foreach (var item in hasQzdy)
                    {
                        
                        foreach (Model.ActionRecord p in tempData)
                        {
                            if (p.De1 == item.Item1 && p.De2 == item.Item2)
                            {
                                if (bolAll)
                                {
                                    p.Flag = (int?)null;
                                    p.NewFlag = null;
                                }
                                else
                                    p.Flag = 0;
                                // Only the first matching record per tuple is changed.
                                break;
                            }
                        }
                    }
                }

                if (RefreshCl.Count != 0)
                {
                    // The "RefreshDw" token delivers the affected records to whatever recipients
                    // registered for it.
                    Messenger.Default.Send<List<Model.ActionRecord>>(RefreshCl, "RefreshDw");
                }

            }
        }


        /// <summary>
        /// 回收一键清空（新版本数据）
        /// </summary>
        public virtual void RecoverUnifromNewType(Model.ZaoJia_GC_ReQzdy ReCl, List<Tuple<int, int>> hasQzdy, List<int> ListDe, bool bolAll = true)
        {
            List<Model.ActionRecord> RefreshCl = new List<Model.ActionRecord>(); //将恢复后的人材机或措施发生变化的单位工程取出来刷新用
            foreach (var item in hasQzdy)
            {
                // Same refresh collection as in the old-format routine. In this routine, however,
                // it is sent only in the Flag 2 branch, even when empty.
                Model.ActionRecord dwgcdata = this.XmData.GC_Dezc.Find(s => s.Flag == 1 && s.De1 == item.Item1 && s.De2 == item.Item2);
                if (dwgcdata != null)
                { 
                    RefreshCl.Add(dwgcdata);
                }
            }

            if (ReCl.Flag == 2)//表示人材机处理
            {
                // Unassigned rcj summary lines (CjID null) whose Flag is null or 0.
                List<Model.CostLineItem> listAllrcj = (from p in this.XmData.GC_RcjHz where p.UnitType == (int)DwBasicEnum.rcj where !p.Flag.HasValue || p.Flag.Value == 0 where p.CjID == null select p).ToList();
                if (bolAll)
                {
                    foreach (var item in ListDe)
                    {
                        // Each PJ value is treated as a packed key. For example, 30005 gives de1 3
                        // and de2 5.
                        int de1 = item / 10000;
                        int de2 = item % 10000;
                        // Passing 0 means countlost is 1 after a non-empty batch, so the prompt in
                        // ClearRcj appears only when exactly one candidate line has Flag other
                        // than 1.
                        ClearRcj(0, listAllrcj, listAllrcj.FindAll(p => p.Deh == de1 && p.Dh == de2)); //直接清除一个相对应的单位工程上的项
                    }
                }
                else
                {
                    // Restore selects Flag 0 lines whose Deh/Dh pair appears among the collected
                    // tuples.
                    AddRcj(listAllrcj.FindAll(p => p.Flag == 0 && hasQzdy.Any(s => s.Item1 == p.Deh && s.Item2 == p.Dh)));
                }
                Messenger.Default.Send<List<Model.ActionRecord>>(RefreshCl, "RefreshDw");
            }
            else
            {
                // Unlike the old-format routine, this selection does not exclude records with
                // LbID.
                List<Model.ActionRecord> tempData = XmData.GC_Dezc.Where(p => p.Flag == 1 && p.De2 > 0).ToList();
                foreach (var item in hasQzdy)
                {

                    foreach (Model.ActionRecord p in tempData)
                    {
                        if (p.De1 == item.Item1 && p.De2 == item.Item2)
                        {
                            if (bolAll)
                            {
                                p.Flag = (int?)null;
                                p.NewFlag = null;
                            }
                            else
                                p.Flag = 0;
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Refreshes Bh on the entries in ListReQzdy that do not end with "明细", unless RecoverCl is
        /// the last entry. An empty ListReQzdy throws an index exception on the first check.
        /// </summary>
        public void DealBh(Model.ZaoJia_GC_ReQzdy RecoverCl,bool isOldType)
        {
            if (ListReQzdy[ListReQzdy.Count - 1] != RecoverCl)
            {
                foreach (ZaoJia_GC_ReQzdy adata in ListReQzdy.Where(p => !p.Bh.EndsWith("明细")))
                {
                    List<int> ListDe = Helper.GetMemolistFromPJ(adata.PJ);
                    if (ListDe.Count > 1)
                    {
                        int body = ListDe[1];
                        // The parent record is the GC_Dezc row with De2 0 whose De1 comes from the
                        // second PJ value. Its Bh is copied when such a row is found.
                        ActionRecord fdata = XmData.GC_Dezc.Find(s => s.De1 == body/10000&&s.De2 == 0);
                        if (fdata != null)
                            adata.Bh = fdata.Bh;

                    }
                    if (!isOldType) //假如标志大类不是旧版逻辑产生的，则要这么做
                    {
                        int flagtemp = 2;
                        // Runs only when QDJHIDS holds a tuple whose Item2 is 2. In that case Bh
                        // is overwritten, with an empty string if no label is found.
                        if(CQSRCJAndQDJH.QDJHIDS.Any(p=>p.Item2 == flagtemp))
                        {
                            List<Model.CostLineItem> listAllrcj = XmData.GC_RcjHz.Where(s => s.UnitType == (int)DwBasicEnum.rcj && s.NoType == flagtemp && (!s.Flag.HasValue || s.Flag.Value == 0) && s.CjID == null).ToList();
                            string strBh = "";
                            // Lines keyed by the first PJ value. When the last of them has
                            // SortSuperior, the line whose Sdxh equals the first line's
                            // SortSuperior supplies Cj2Mc.
                            List<Model.CostLineItem> listCur = listAllrcj.FindAll(o => o.CpZbID == ListDe[0]);
                            if (listCur.Count !=0&& listCur[listCur.Count - 1].SortSuperior != null)
                            {
                                
                                var flag = listAllrcj.Find(p => p.Sdxh == listCur[0].SortSuperior);
                                if (flag != null)
                                    strBh = flag.Cj2Mc;
                            }

                            adata.Bh = strBh;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends listRCFItem for clearing, then counts non-empty batches. When the count reaches
        /// the number of candidate lines whose Flag is not 1, it asks whether to adjust the
        /// template. It returns the updated count for the caller to pass back in.
        /// </summary>
        private int ClearRcj(int countlost, List<Model.CostLineItem> listAllrcj, List<Model.CostLineItem> listRCFItem)
        {
            PartClearRcj(listRCFItem);
            if (listRCFItem.Count > 0)
            {
                ++countlost;
                if (countlost == listAllrcj.FindAll(s => s.Flag != 1).Count)
                {
                    // Continues only if the dialog returns OK. After that, the project must also
                    // be in the ys model.
                    if (MessageWarningYesNo("清空可能引起总价文件模板中分部分项部分的变化，请问是否要调整总价模板文件？") == MessageBoxResult.OK)
                    {
                        if (this.ProjectProperty.ValueModel == (int)ModelEnum.ys)
                        {
                            // The last condition requires Flag to equal GclxType, so the result is
                            // the records with that Flag and no LbID. ClearAllDmProject is called
                            // on each of them.
                            List<ActionRecord> treeData = XmData.GC_Dezc.FindAll(o => (o.NewFlag == Data_Property.YSModelFlag || o.Flag == (int)ProjectProperty.GclxType) && (o.LbID == null) && (o.Flag == (int)ProjectProperty.GclxType));
                            treeData.ForEach(p =>
                            {
                                ClearAllDmProject(p);
                            });
                        }
                    }
                }
            }
            return countlost;
        }

        private void PartClearRcj(List<Model.CostLineItem> listRCFItem)
        {
            // Clearing itself is left to recipients registered for the "CleanGljg" token. No
            // record is changed here.
            Messenger.Default.Send<List<Model.CostLineItem>>(listRCFItem, "CleanGljg");
        }

        /// <summary>
        /// 一键添加
        /// </summary>
        private void AddRcj(List<Model.CostLineItem> listRCFItem)
        {
            // Restoring is likewise delegated to recipients of the "SelectRcj_Belong" token.
            Messenger.Default.Send<List<Model.CostLineItem>>(listRCFItem, "SelectRcj_Belong");
        }
        #endregion
    }
}
