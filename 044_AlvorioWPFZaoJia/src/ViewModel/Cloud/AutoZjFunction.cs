/*
 * Imports quota (定额) detail entries from a cloud list into a project's cost-item tree, then
 * recalculates and refreshes that project. GyyQdInsertYss walks the list's detail entries. It
 * skips duplicates when not in GUI mode and passes each remaining entry to InsertYssByYun.
 * InsertYssByYun builds a new cost item through the main window and takes flags from a
 * synchronized Qdtz record or from the RcjCalcMethod text. It adds the row to the tree and may
 * split it into extra rows, then records the quota ID and action records in the caller's lists.
 * DealAfterYun takes such a list of quota IDs, recalculates the unit project and resynchronizes
 * the schedule window and fee input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.Core.CalCulate;
using Alvorio.WPF.ZaoJia.Print.ViewModel;
using Alvorio.WPF.ZaoJia.Print.Model;
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Core.BaseExceptions;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions.Logger;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions.Helper;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions.LocalLogSql;
using Alvorio.WPF.ZaoJia.Model.TransModel;
using Alvorio.WPF.ZaoJia.View.Cloud;
using System.Windows.Interop;
using Alvorio.WPF.ZaoJia.Core.BaseExceptions.Json;
using Alvorio.WPF.ZaoJia.Core.BaseExceptions.Json.file;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions.Property;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions.Entities;
using Alvorio.WPF.ZaoJia.Common.Converter.Cloud;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions.GlodonConverter;
using Alvorio.WPF.ZaoJia.Model.ExportData;
using System.Linq.Expressions;
using Alvorio.WPF.ZaoJia.Common.Converter.Lcb;

namespace Alvorio.WPF.ZaoJia.ViewModel.Cloud
{
    /// <summary>
    /// Holds only static methods and no fields, so all state lives in the objects passed in.
    /// </summary>
    public class AutoZjFunction
    {

		/// <summary>
		/// LstDeID and LstRcj are created fresh here. Without GUI mode, when Lstzb holds exactly
		/// one entry fewer than LstPqDeMx (for example 3 and 4), entries whose ZhysID equals the
		/// selected row's Id are left out; otherwise every entry is processed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void GyyQdInsertYss(ZaoJia_Property CurrentGC, XmProject_Data CurrentXm, CostItem SelZhysItem,
            ObservableCollection<CostItem> LstZhys, bool ChkClear, GyyQd_QDInfo MyGyyQdmx,UndoRedoData cmd, out List<int> LstDeID,
            out List<ActionRecord> LstRcj, decimal Qdsl=0, bool chkDek = false)
        {
            LstDeID = new List<int>();
            LstRcj = new List<ActionRecord>();
            foreach (GyyQd_DeMx demx in  !MyGyyQdmx.MapParas.Option.EnableGUI  && MyGyyQdmx.Lstzb.Count != MyGyyQdmx.LstPqDeMx.Count && MyGyyQdmx.Lstzb.Count + 1 == MyGyyQdmx.LstPqDeMx.Count ? MyGyyQdmx.LstPqDeMx.Where(p=>p.ZhysID!=SelZhysItem.Id).ToList() : MyGyyQdmx.LstPqDeMx)
            {
                if (!MyGyyQdmx.MapParas.Option.EnableGUI)
                {
                    // In non-GUI mode, an entry whose DeID already appears in LstZhys gets one
                    // message box and is skipped, while the remaining entries are still imported.
                    if (LstZhys.Any(p => p.DeID == demx.DeID))
                    {
                        System.Windows.MessageBox.Show("存在重复的定额，导入失败", "提示");
                        continue;
                    }
                }

                // Every call appends to the same two lists, so they gather the results of all
                // imported entries.
                InsertYssByYun(demx, CurrentGC, CurrentXm, SelZhysItem, LstZhys, MyGyyQdmx, cmd, LstDeID, LstRcj, Qdsl);

            }
        }

		/// <summary>
		/// Sets IsDek from whether any record with a null ZhyID in ZaoJia_GC_Dezc has IsDek 1. It
		/// then runs a recalculation with every CalculateSummary option on, before the selection,
		/// refresh and sync steps below, so those steps see recalculated data.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void DealAfterYun(ZaoJia_Property CurrentDwgc, List<int> AllLstDeID)
        {
          
            CurrentDwgc.IsDek = CurrentDwgc.ZaoJia_GC_Dezc.Any(p => p.ZhyID == null && p.IsDek == 1);
            CalculateDwgcSummary.CalculateDwgc(CurrentDwgc, new CalculateSummary { ReQueryAndSort = true, CalRenGongCJF = true, CalGCL = true, CalJX = true, CalCailiao = true, ReFlashMapParas = true,CalAll=true });

            // The count check guards First, which would throw on an empty collection.
            if (CurrentDwgc.ZaoJia_GC_Zhys.Count > 0)
                CurrentDwgc.ZaoJia_GC_Zhys.First().IsSelected = true;
            // The schedule window is refreshed only if some row carries one of the given quota
            // IDs.
            if (CurrentDwgc.ZaoJia_GC_Zhys.Any(p=>AllLstDeID.Contains(p.DeID)))
            {
                Env.Instance.ContainerManager.Resolve<IScheduleWindowService>().RefreshAddedDeNew(CurrentDwgc, null,0);
                
            }
         
            // A 借方 sheet is created for the first row only when a non-deleted row of type 三级章 or
            // 明细填列 exists and that first row has no sheet yet.
            if (CurrentDwgc.ZaoJia_GC_Zhys != null && CurrentDwgc.ZaoJia_GC_Zhys.Where(p1=>p1.IsDelete!=1).Count(p => p.ZhyType == EnumZhyType.三级章 || p.ZhyType == EnumZhyType.明细填列) > 0 && CurrentDwgc.ZaoJia_GC_Zhys.First().ZaoJia_GC_Shitu == null)
            {
                ZJFunctions.Bqsheet(CurrentDwgc.ZaoJia_GC_Zhys.First(), EnumShituPage.借方);
            }
            // Fee-input sync runs last, with 定额新增 as the refresh kind.
            Env.Instance.ContainerManager.Resolve<IZaoJiaFeesInputManager>().SynchroZhys(CurrentDwgc, EnumSendGCFleshType.定额新增);
          
        }

		/// <summary>
		/// Imports one detail entry into the tree. It appends the new quota ID and its action
		/// records to LstDeID and LstRcj at the end. It returns early without appending when the
		/// selected row cannot take the entry.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertYssByYun(GyyQd_DeMx demx, ZaoJia_Property CurrentGC, XmProject_Data xm, CostItem SelZhysItem,
            ObservableCollection<CostItem> LstZhys, GyyQd_QDInfo MyGyyQdmx, UndoRedoData cmd, List<int> LstDeID,
            List<ActionRecord> LstRcj, decimal Qdsl)
        {
            #region 定额处理
            ZaoJia_Qdtz ch = null;
            // Prefers the latest non-deleted, synchronized Qdtz record whose ProData has this
            // entry's DeproID. Failing that, it takes the latest synchronized record regardless of
            // DeproID.
            ch = xm.ZaoJia_Qdtz.LastOrDefault(p => p.IsDelete != 1 && p.ZaoJia_De_Flag != null && p.ZaoJia_De_Flag.IsSynchro == 1 && p.ZaoJia_QdtzProData.Any(p1=>p1.DeproID==demx.DeproID));
            if (ch == null)
                ch = xm.ZaoJia_Qdtz.LastOrDefault(p => p.IsDelete != 1 && p.ZaoJia_De_Flag != null && p.ZaoJia_De_Flag.IsSynchro == 1);

            // The main window's Encrypt call fills pVMDWGC, vmAlert and NewZc by reference and
            // returns the row's action records in LstZc; the code below edits NewZc.
            var pVMDWGC = new ZaoJia_Property();
            var vmAlert = new MessageAlert();
            CostItem NewZc = new CostItem();
            (Application.Current.MainWindow as ZaoJiaMainWindow).Encrypt(demx, null, ref pVMDWGC, ref vmAlert, ref NewZc
                , CurrentGC, out ObservableCollection<ActionRecord> LstZc, null, null, null, AddType: EnumAddDeOrZC.定额);

            //12879，避免双击左侧记录明细定额名细时，定额章节位置不正确
            if (demx.ParentTree != null)
            {
                // OrderLxbm is set only when CheckDicLx finds a category for the parent tree.
                var lx = new CxcyCheck().CheckDicLx(demx.ParentTree);
                if (lx != null)
                    NewZc.OrderLxbm = lx.Bm;
            }

            // Cleared here and refilled with one default record further down.
            NewZc.ZaoJia_GC_Dezc.Clear();
            var dyMathod = (Application.Current.MainWindow as ZaoJiaMainWindow).GetDYFromDE((int)NewZc.DeID);
            NewZc.DyID = dyMathod.Id;
            // Spaces are removed before splitting on '×', e.g. "2 × 3 × *1.1" gives "2", "3",
            // "*1.1". str[0] feeds Ysz and str[2] the adjustment.
            string[] str = MyGyyQdmx.RcjCalcMethod.Replace(" ", "").Split('×');
            // With a matching record, the flags, chosen IDs, calculation structure and expression
            // come from it. TargetRcjId is taken only if demx.LstRcj contains that resource, and
            // each action record gets the record's GLJ.
            if (ch != null)
            {
                dyMathod.Note = ch.D2;
                dyMathod.IsSynchro = ch.ZaoJia_De_Flag.IsSynchro;
                dyMathod.IsDek = ch.ZaoJia_De_Flag.IsDek;
                NewZc.IsDek = ch.ZaoJia_De_Flag.IsDek;
                dyMathod.Flag = ch.ZaoJia_De_Flag.De_DyFlag;
                dyMathod.ZbSfxs = ch.ZaoJia_De_Flag.De_ZbSfxs;
                ZaoJia_GC_Jisuanjg Jsj = (Application.Current.MainWindow as ZaoJiaMainWindow).GetJgFromQdtz((int)NewZc.DeID, ch, (int)demx.DeproID);
                NewZc.ZaoJia_GC_Jisuanjg = Jsj;
                NewZc.ChoseConstID = ch.ChoseConstID;
                NewZc.ChoseKgpID = ch.ChoseKgpID;
                NewZc.ChoseCxID = ch.ChoseCxID;
                NewZc.ZaoJia_GC_Shituzj = new ZaoJia_GC_Shituzj() { Expression = ch.ExpressionJL };
                var rw = demx.LstRcj.FirstOrDefault(p2 => p2.RcjID == ch.TargetRcjId);
                if (rw != null)
                    NewZc.TargetRcjId = ch.TargetRcjId;
                foreach (var zc in LstZc)
                {
                    zc.SbgljCompile = ch.GLJ;
                }
            }
            else
            {
                // Without a record, the third segment minus its first character becomes the
                // adjustment, e.g. "*1.1" gives "1.1" and Ysz 1.1. A non-numeric expression leaves
                // Ysz 0, because the TryParse result is not checked. Each action record gets
                // demx.Glj.
                dyMathod.IsSynchro = 1;
                //获取工料机系数
                if (str.Length > 2)
                {
                    NewZc.CalExpressionAdjust = str[2].Length > 0 ? str[2].Remove(0, 1) : "";
                    if (str[2].Length > 0)
                    {
                        NewZc.ZaoJia_GC_Shituzj = new ZaoJia_GC_Shituzj() { Expression = str[2].Remove(0, 1) };
                        decimal df = 0;
                        decimal.TryParse(NewZc.ZaoJia_GC_Shituzj.Expression, out df);
                        NewZc.ZaoJia_GC_Shituzj.Ysz = df;

                    }

                }

                foreach (var zc in LstZc)
                {
                    zc.SbgljCompile = demx.Glj;
                }
            }
            // ZaoJia_GC_Dezc was cleared above, so this adds one record carrying DyID and the
            // record's IsDek, or 0 without a record.
            if (NewZc.ZaoJia_GC_Dezc.Count == 0)
            {
                NewZc.ZaoJia_GC_Dezc.Add(new ActionRecord
                {
                    DyID = dyMathod.Id,
                    IsDek = ch != null ? ch.ZaoJia_De_Flag.IsDek : 0
                });
            }

            // The new row's Order is one past the highest Id among 定额 rows, else among all rows.
            // For example, 定额 Ids 5 and 9 give Order 10; with no rows at all it becomes -1.
            var iExistDelId = LstZhys.Where(p => p.ZhyType == EnumZhyType.定额).Select(p => p.Id).DefaultIfEmpty().Max();
            //未添加任何节点的情况下，也至少要有一行小节章数据，否则导致导入失败
            if (iExistDelId == 0)
            {
                iExistDelId = LstZhys.Select(p => p.Id).DefaultIfEmpty().Max();
            }
           
            // MapParas keeps the new row's Id and ParentId for later mapping.
            MyGyyQdmx.MapParas.Information.TempId = NewZc.Id;
            MyGyyQdmx.MapParas.Information.ParentTempId = NewZc.ParentId;
            NewZc.IsMoled=1;

            var mx = demx;
            NewZc.ZaoJia_GC_Dezc.FirstOrDefault().DyID = dyMathod.Id;
            NewZc.DataSource = DataSource.YUN;
          
            // In GUI mode NewZc itself is inserted; otherwise the object from DeepCoper.Clone is.
            var str1 = MyGyyQdmx.MapParas.Option.EnableGUI ? NewZc : DeepCoper.Clone(NewZc) as CostItem;
            if (iExistDelId == 0)
            {
                //未添加任何节点的情况下，也至少要有一行小节章数据，否则导致导入失败
                str1.Order = -1;
            }
            else
            {
                str1.Order = iExistDelId + 1;
            }
          
            // With cmd the row goes into cmd.obj's lists, otherwise into CurrentGC's with IsAdd
            // false. In both cases it is appended to ZaoJia_GC_Zhys and placed first in
            // ZaoJia_GC_Zhys1.
            if (cmd != null)
            {
                (cmd.obj as ZaoJia_Property).ZaoJia_GC_Zhys.Add(str1);
                (cmd.obj as ZaoJia_Property).ZaoJia_GC_Zhys1.Insert(0, str1);
            }
            else
            {
                str1.IsAdd = false;
                CurrentGC.ZaoJia_GC_Zhys.Add(str1);
                CurrentGC.ZaoJia_GC_Zhys1.Insert(0, str1);
            }
            #region 插入后显示
            // The list-level settings are written onto the entry itself.
            mx.MapParas = MyGyyQdmx.MapParas;
            mx.RCRuleID = MyGyyQdmx.RcjCalcMethod;
            // An empty str[0] counts as 1; otherwise this throws when str[0] is not a decimal.
            mx.Ysz = str[0] == "" ? 1 : decimal.Parse(str[0]);
            mx.Imported = "yun";
            mx.LstPqzc = MyGyyQdmx.LstPqDemxstr;
            mx.LstZhys = MyGyyQdmx.LstZhys;
            mx.Muti = MyGyyQdmx.Muti;
            mx.D1 = MyGyyQdmx.D1;
            mx.LstZbInfo = MyGyyQdmx.LstZbInfo;
            mx.StrGclh = MyGyyQdmx.Gclh;
            mx.Life = MyGyyQdmx.Life;
            mx.FormulaString = MyGyyQdmx.FormulaString;
            mx.FormulaStringForShow = MyGyyQdmx.FormulaStringForShow;
            mx.OldGcl = MyGyyQdmx.OldGcl;
            mx.NewGcl = MyGyyQdmx.NewGcl;

            mx.StrGCL = MyGyyQdmx.StrGCL;
            mx.StrGLJFormula = MyGyyQdmx.StrGLJFormula;

            
            //如果zc为null，有可能做了导入则把当前insertYss赋值给SelZhys
            if (SelZhysItem == null)
            {
                // SelZhysItem is a parameter, so this only affects the rest of this call: split
                // rows below then get NewZc's Id as ZhyID.
                SelZhysItem = NewZc;
            }
            else
            {
                //没有明细才会自动填量
                if (LstZhys.Where(p => p.ParentId == SelZhysItem.Id).Count() == 0)
                {
                    // When the selected row has no children and there is exactly one action
                    // record, its formula becomes RcjCalcMethod with spaces dropped and × as *,
                    // e.g. "2 × 3" becomes "2*3". The same text goes to its first record's Djs.
                    if (LstZc.Count == 1)
                    {
                        SelZhysItem.D5 = MyGyyQdmx.RcjCalcMethod.Replace(" ", "").Replace("×", "*");
                        SelZhysItem.ZaoJia_GC_Dezc.FirstOrDefault().Djs = SelZhysItem.D5;
                    }
                    else
                    {
                        // With zero or several action records, a selected row that is not 子目
                        // rejects the entry in non-GUI mode; in GUI mode nothing happens here.
                        if (SelZhysItem.ZhyType != EnumZhyType.子目)
                            if (!MyGyyQdmx.MapParas.Option.EnableGUI)
                            {
                                System.Windows.MessageBox.Show("章节不支持该子目", "提示");
                                // The row added above is taken out again before this return, and
                                // LstDeID and LstRcj are not appended.
                                if (cmd != null)
                                {
                                    (cmd.obj as ZaoJia_Property).ZaoJia_GC_Zhys.Remove(str1);
                                    (cmd.obj as ZaoJia_Property).ZaoJia_GC_Zhys1.Remove(str1);
                                }
                                else
                                {
                                    CurrentGC.ZaoJia_GC_Zhys.Remove(str1);
                                    CurrentGC.ZaoJia_GC_Zhys1.Remove(str1);
                                }
                                return;
                            }                           
                    }
                }
                else
                {
                    if (!MyGyyQdmx.MapParas.Option.EnableGUI)
                    {
                        // The row stays inserted; only the automatic quantity fill is left out.
                        System.Windows.MessageBox.Show("添加成功，子目不自动填量含有明细的行", "提示");
                    }                    
                }
            }
            #endregion
            //多定额拆为多行
            string[] strarr3 = Regex.Split(mx.Ysz.ToString(), "\\+");
            // Ysz is split on '+'. With more than one part, the row in LstZhys whose Order is -1
            // is removed from CurrentGC.ZaoJia_GC_Zhys.
            if (strarr3.Length > 1)
            {
                Model.CostItem lstZc1 = LstZhys.FirstOrDefault(p =>p.Order == -1);
                if (lstZc1 != null)
                    CurrentGC.ZaoJia_GC_Zhys.Remove(lstZc1);
            }
            //加载定额带模板中的情况，大于-2是不是模板的情况下的拆分
            if (MyGyyQdmx.MapParas.Option.EnableGUI && str1.Order > -2)
            {
                // Parsed as double here, so a non-numeric str[0] throws, as it does for Ysz above.
                double ysz = str[0] == "" ? 1 : double.Parse(str[0]);

                List<Model.ActionRecord> lst = LstZc.ToList();
                // Each part that differs from the last part becomes an extra row built from str1.
                // For example, parts "2" and "3" with ysz 1.5 give one extra row whose D5 is
                // "2*1.5".
                foreach (string s2 in strarr3)
                {
                    //最后一个
                    if (s2 == strarr3[strarr3.Length - 1])
                        continue;
                    Model.CostItem countNew = DeepCoper.Clone(str1) as Model.CostItem;
                    if (countNew != null)
                    {
                        //拆行情况
                        if (mx.Mpid > 0 && MyGyyQdmx.LstZbInfo.ContainsKey(mx.Mpid))
                        {
                            // Name, unit and template ID are taken only when Mpid is positive and
                            // known in LstZbInfo.
                            countNew.D3 = MyGyyQdmx.LstZbInfo[mx.Mpid].Mpname;
                            countNew.D4 = MyGyyQdmx.LstZbInfo[mx.Mpid].Mpdw;
                            countNew.ZbMTid = mx.Mpid;
                        }
                        countNew.D5 = $"{s2}*{ysz}";
                        countNew.LbBm = mx.Lbbm;
                        countNew.LbMc = mx.Lbmc;
                        countNew.ZhyID = SelZhysItem != null ? SelZhysItem.Id : 0;
                        countNew.ZhyGuid = Guid.NewGuid();

                        countNew.ZaoJia_GC_Dezc = new ObservableCollection<Model.ActionRecord>();
                        foreach (Model.ActionRecord ddzb in lst)
                        {
                            Model.ActionRecord zc1 = DeepCoper.Clone(ddzb) as Model.ActionRecord;
                            if (zc1 != null)
                            {
                                zc1.GclGuid = Guid.NewGuid();
                                // For example, part "2", ysz 1.5, record D5 "4" and adjustment
                                // "1.1" give "2*1.5*4*(1.1)". With no adjustment the last factor
                                // is omitted.
                                zc1.Djs = $"{s2}*{ysz}*{zc1.D5}{(string.IsNullOrEmpty(zc1.CalExpressionAdjust) ? "" : "*(" + zc1.CalExpressionAdjust + ")")}";
                                zc1.DyID = dyMathod.Id;
                                if (mx.Mpid > 0 && MyGyyQdmx.LstZbInfo.ContainsKey(mx.Mpid))
                                {
                                    zc1.ZbMTid = mx.Mpid;
                                }
                                zc1.ZbConvert(MyGyyQdmx);
                                
                                // RemoveDeffT zeroes GclCLFY on each split record.
                                if (MyGyyQdmx.RemoveDeffT)
                                    zc1.GclCLFY = 0;
                                // ExCopyTo runs after the edits above, and DeName is then taken
                                // from the source record.
                                ddzb.ExCopyTo(zc1);
                                zc1.DeName = ddzb.DeName;
                                countNew.ZaoJia_GC_Dezc.Add(zc1);
                            }
                        }
                        if (cmd != null)
                        {
                            int a;
                            // With cmd, the insert position is Count+1 when the matching
                            // non-deleted Qdtz record is the last one, else SelZhysItem's index.
                            // Without cmd, split rows are only appended to ZaoJia_GC_Zhys.
                            if (xm.ZaoJia_Qdtz.ToList().FindIndex(i => i.ZaoJia_De_Flag.IsDel==0 && i.Id == (cmd.obj as Model.CostItem).DwgcID) == xm.ZaoJia_Qdtz.Count - 1)
                                a = CurrentGC.ZaoJia_GC_Zhys1.Count + 1;
                            else
                                a = CurrentGC.ZaoJia_GC_Zhys1.IndexOf(SelZhysItem);
                            CurrentGC.ZaoJia_GC_Zhys.Add(countNew);
                            CurrentGC.ZaoJia_GC_Zhys1.Insert(a, countNew);
                        }                            
                        else
                            CurrentGC.ZaoJia_GC_Zhys.Add(countNew);
                     
                    }
                }
            }

            #endregion
            // Reached on every path except the 章节不支持 return, which leaves both lists unchanged.
            LstDeID.Add((int)NewZc.DeID);
            LstRcj.AddRange(LstZc);
        }
    }
}
