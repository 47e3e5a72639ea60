/*
 * Applies regional configuration updates to projects and unit projects, overriding the hooks of
 * the base FileConfigUpdate. The two boolean overrides return true to their caller without reading
 * or changing the objects passed in. The worked logic is in UpdateSettings3315. It takes a unit
 * project's list of entity ids stored under the current VmModel.Instance.ProjectType, adjusts that
 * list in place, collects further ids in a second list, and writes the two back joined under the
 * same key. It may then overwrite the list kept under key 0 according to PrintQDOrDE, and last it
 * sets one Ts value.
 */
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.Common.Utils;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.ViewModel.CommonF;
using Alvorio.WPF.ZaoJia.ViewModel.CommonF.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace Alvorio.Provice.ZenbeNo.ViewModel.GcUpdate
{
    /// <summary>
    /// 配置更新 - 湖南
    /// </summary>
    public class FileConfigUpdate_Hun : FileConfigUpdate
    {
        #region 修改工程预结算
        /// <summary>
        /// 修改工程预结算
        /// </summary>
        /// <param name="before">是否是之前修改，还是之后修改</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UpdateCfg_Qd(bool before)
        {

        }


        /// <summary>
        /// 树控件 - 追加 分部分项
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AppendSubItemTree()
        {

        }
  

        /// <summary>
        /// 内置报表变更
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateReportTree(int ver)
        {

        }
        #endregion


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddReport(XmlHelper xDoc, string ReportBtName, string ReportGuidAfter, string Name, string Type, string IsComplex, string FormName, string Path, string ReportGuidnew, string Orientation, string HeadHeight, string Info = "", string Czzt = "del")
        {

        }


        #region 修改全局
        /// <summary>
        /// 修改全局
        /// </summary>
        /// <param name="_xm">工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool FileOperate_XmUpdate(XmProject_Data _xm)
        {
            // The project argument is never read, so every call, including one with a null
            // project, reports success.
            return true;
        }
        #endregion

        #region 修改单位工程
        /// <summary>
        /// 修改单位工程 - 不需要项目参数，因为modeltype藏在dwgc中，可以取出
        /// </summary>
        /// <param name="_dwgc">单位工程</param>
        /// <param name="_xm"> 项目 </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool FileOperate_DwgcUpdate(ZaoJia_Property _dwgc, XmProject_Data _xm = null)
        {

            // Neither argument is read, and _xm may be left at its null default; the result is
            // true for any unit project.
            return true;
        }

        /// <summary>
        /// 3311江苏 ，更新 建设项目 
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateBuildProject3311(ZaoJia_Property dwgc)
        {

        }


        /// <summary>
        /// 3311江苏 定额计价 按照弹窗修改设置取费表达式
        /// 柱两侧高差幕墙（Y-GC-272）按照墙计算
        /// 查 EntityArea 结点
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateFeeExpression3311(ZaoJia_Property dwgc)
        {

        }


        /// <summary>
        /// 3315 江苏 转母板
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UpdateJmb3315(ZaoJia_Property dwgc)
        {

        }

        /// <summary>
        /// 3311 江苏 (转母版)
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UpdateJmb3311(ZaoJia_Property dwgc)
        {

        }

        /// <summary>
        /// 3315 更新工程设置值
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateSettings3315(ZaoJia_Property dwgc)
        {
            //isjmb 保留清单/定额
            System.Collections.Generic.List<int> list = dwgc.GetEntityIds(VmModel.Instance.ProjectType);
            // Ids to append are gathered here instead of in list, so every Contains check below
            // tests only the ids that were already stored when the method began.
            System.Collections.Generic.List<int> list2 = new System.Collections.Generic.List<int>(0);
            // This branch decides whether the two negative ids are present: they are stripped when
            // ShowCancelEntryList is set and guaranteed otherwise.
            if (dwgc.ShowCancelEntryList)
            {
                // Contains is checked before Remove; List.Remove would also return false
                // harmlessly on a missing id.
                if (list.Contains(-65535))
                {
                    // Remove drops only the first occurrence, so [-65535, 5, -65535] becomes [5,
                    // -65535].
                    list.Remove(-65535);
                }
                // The same single-occurrence removal applies to the second negative id.
                if (list.Contains(-65534))
                {
                    list.Remove(-65534);
                }
            }
            else
            {
                // When the ids are not hidden, -65535 is placed at the head so it leads the stored
                // order.
                if (!list.Contains(-65535))
                {
                    // After this insert the list has at least one element, which keeps the
                    // Insert(1) below within range even on an empty list.
                    list.Insert(0, -65535);
                }
                // This id is only inserted when absent, so an existing copy keeps its current
                // position.
                if (!list.Contains(-65534))
                {
                    // Index 1 follows whatever sits at index 0. For [7, -65535] the result is [7,
                    // -65534, -65535], so the pair is adjacent only when -65535 was just inserted
                    // or already led.
                    list.Insert(1, -65534);
                }
            }
            // Unlike the ids further down, Primary_Fx goes straight into list without a presence
            // check.
            if (dwgc.IsEvdebexWithFx)
            {
                // Because this appends to list rather than list2, the id lands before every id
                // gathered in list2.
                list.Add(GclHelper.Primary_Fx);
            }
            // The PrintMoneyCollect flag selects one summary id. For project type 1 with model
            // type 3 or 4 it is Primary_JJCXZT, for project type 1 with any other model type it is
            // ER_Jjcx, and for other project types it is Primary_JJCXZT.
            if (dwgc.PrintMoneyCollect)
            {
                // Project type 1 splits on the unit project's model type; every other project type
                // takes the else branch.
                if (VmModel.Instance.ProjectType == 1)
                {
                    if (dwgc.DwgcModel.ModelType == 3 || dwgc.DwgcModel.ModelType == 4)
                    {
                        if (!list.Contains(GclHelper.Primary_JJCXZT))
                        {
                            list2.Add(GclHelper.Primary_JJCXZT);
                        }
                    }
                    else if (!list.Contains(GclHelper.ER_Jjcx))
                    {
                        // This is the only place ER_Jjcx is queued when PrintMoneyCollect is set,
                        // and it covers every model type other than 3 and 4.
                        list2.Add(GclHelper.ER_Jjcx);
                    }
                }
                else if (!list.Contains(GclHelper.Primary_JJCXZT))
                {
                    // For project types other than 1 the model type is not consulted.
                    list2.Add(GclHelper.Primary_JJCXZT);
                }
            }

            //默认显示3315模板值，2315模板保持不变
            if (VmModel.Instance.ProjectType == 1)
            {
                // For project type 1 with model 3 or 4, each missing id below is queued in a fixed
                // order. Example: if list already holds 60 and 420, list2 gains Primary_JJCXZT,
                // 61, 390, 430, 440, 450, 410, in that order.
                if (dwgc.DwgcModel.ModelType == 3 || dwgc.DwgcModel.ModelType == 4)
                {
                    // This check runs even when the PrintMoneyCollect block has already queued the
                    // same id, because it tests list, not list2.
                    if (!list.Contains(GclHelper.Primary_JJCXZT))
                    {
                        list2.Add(GclHelper.Primary_JJCXZT);
                    }

                    // Each of the following checks is independent, so one present id does not stop
                    // the others from being queued.
                    if (!list.Contains(61))
                    {
                        list2.Add(61);
                    }

                    if (!list.Contains(60))
                    {
                        list2.Add(60);
                    }
                    if (!list.Contains(390))
                    {
                        list2.Add(390);
                    }
                    if (!list.Contains(420))
                    {
                        list2.Add(420);
                    }
                    if (!list.Contains(430))
                    {
                        list2.Add(430);
                    }
                    if (!list.Contains(440))
                    {
                        list2.Add(440);
                    }
                    if (!list.Contains(450))
                    {
                        list2.Add(450);
                    }
                    if (!list.Contains(410))
                    {
                        list2.Add(410);
                    }
                }
                else
                {
                    // Model type 5 is left out; the other model types queue ER_Jjcx when it is
                    // missing.
                    if (dwgc.DwgcModel.ModelType != 5 && !list.Contains(GclHelper.ER_Jjcx))
                    {
                        list2.Add(GclHelper.ER_Jjcx);
                    }
                }
            }

            else if (dwgc.PrintMoneyCollect && !list.Contains(GclHelper.Primary_JJCXZT))
            {
                // Outside project type 1, this repeats the PrintMoneyCollect test, again checking
                // list only.
                list2.Add(GclHelper.Primary_JJCXZT);
            }
            // The ids are written back under the same ProjectType key they were read from, with
            // existing ids first. Example: list [-65535, -65534, 12] and list2 [61, 60] give
            // [-65535, -65534, 12, 61, 60].
            dwgc.SetEntityIds(list.Concat(list2).ToList(), VmModel.Instance.ProjectType, false);

            // This step runs after the write above and reads the separate list kept under key 0;
            // it applies only to project type 1 and to PrintQDOrDE values 1 or 2.
            if (dwgc.PrintQDOrDE == 1 && VmModel.Instance.ProjectType == 1)
            {
                // The list is fetched fresh from dwgc rather than reused from the variables above,
                // because it is stored under a different key.
                if (!dwgc.GetEntityIds(0).Contains(GclHelper.ER_Qd))
                {
                    // The whole key-0 list is replaced, so any other ids it held are discarded and
                    // only 16 remains.
                    dwgc.SetEntityIds(new List<int>
                    {
                        16
                    }, 0, false);
                }
            }
            else if (dwgc.PrintQDOrDE == 2 && VmModel.Instance.ProjectType == 1 && !dwgc.GetEntityIds(0).Contains(GclHelper.ER_De))
            {
                // As with value 1, the key-0 list is replaced wholesale, here by a list holding
                // only 17.
                dwgc.SetEntityIds(new List<int>
                {
                    17
                }, 0, false);
            }

            // This is set on every call, whatever branches ran above, and it is the last change
            // made to the unit project.
            dwgc.SetTsByName(Ts_Data.TSSET_CSFWM, 4);
        }

        /// <summary>
        /// 3311江苏未计价 预算打印 汇总表-招标控制价默认选中项(除综合管理费)
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateSummaryDefaults3311(ZaoJia_Property dwgc)
        {

        }


        /// <summary>
        /// 将钢琴2315、电梯2315，不计价打印模板转换，3315配置下更改输出配置
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ConvertPrintTemplates(ZaoJia_Property dwgc)
        {

        }


        /// <summary>
        /// 4041江苏住宅小区 - 文档保护
        /// </summary>
        /// <param name="xm">项目</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateDocProtection4041(XmProject_Data xm)
        {
        }

        /// <summary>
        /// 文档保护更新
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateDocProtection(ZaoJia_Property dwgc)
        {

        }

        /// <summary>
        /// 打印设置 - 独立费-(转母版)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdatePrintIndependentFee(XmProject_Data xm)
        {

        }

        /// <summary>
        /// 打印设置 - 主材价格(转母版)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdatePrintMainMaterialPrice(XmProject_Data xm)
        {

        }

        /// <summary>
        /// 默认为最低价2315
        /// </summary>
        /// <param name="xm">项目</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetLowestPriceDefault(XmProject_Data xm)
        {
        }


        /// <summary>
        /// 3311江苏 - 4235苏州 - 预算打印默认选项自动显示全费
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ShowFullCostDefault(ZaoJia_Property dwgc)
        {
        }


        /// <summary>
        /// 3311江苏未计价，打印预算书，汇总表缺 1%不确定费，更新为不可识别配置
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddUncertainFee3311(ZaoJia_Property dwgc)
        {

        }

        /// <summary>
        /// 3341扬州（母板）四级管理- 打印预算书增加不可识别费用
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddUnrecognizedFee3341(ZaoJia_Property dwgc)
        {
        }

        /// <summary>
        /// 3315 标准
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateStandard3315(XmProject_Data xm)
        {

        }

        /// <summary>
        /// 打印 清单引用定额 
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdatePrintQuotaReference(ZaoJia_Property dwgc)
        {

        }

        /// <summary>
        /// 3315 检查无 安装工程用 - 打印设置
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void CheckInstallPrintSettings(ZaoJia_Property dwgc)
        {
        }

        /// <summary>
        /// 3315 检查无 机电工程用 - 打印设置
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void CheckMechanicalPrintSettings(ZaoJia_Property dwgc)
        {

        }


        /// <summary>
        /// 江苏 检查无 流程设置  exGCLC_QDLC_HTJSZH_JYF + 增加了一系列的节点
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateFlowSettings(ZaoJia_Property dwgc)
        {

        }

        /// <summary>
        /// 江苏 检查无 - 打印设置
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateFlowPrintSettings(ZaoJia_Property dwgc)
        {

        }

        /// <summary>
        /// 3315 检查无 设备 - 打印设置
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void CheckEquipmentPrintSettings(ZaoJia_Property dwgc)
        {

        }

        /// <summary>
        /// 3317 7079汇总第9行后增加 市场价，20220531改为母版
        /// </summary>
        /// <param name="xm">项目</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddMarketPriceRow(XmProject_Data xm)
        {
        }

        /// <summary>
        /// 3315 机电 - 打印设置
        /// </summary>
        /// <param name="xm">项目</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateMechanicalPrintSettings(XmProject_Data xm)
        {

        }

        /// <summary>
        /// 刷新参数
        /// </summary>
        /// <param name="xm"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshGcxxGB(XmProject_Data xm)
        {
        }

        /// <summary>
        /// 3311 和已结项工程兼容
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void KeepClosedProjectCompat(ZaoJia_Property dwgc)
        {
        }

        /// <summary>
        /// 3341扬州项目-默认右边的JS设置
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetDefaultJsSettings(ZaoJia_Property dwgc)
        {

        }

        /// <summary>
        /// 4237材料表打印表模指定材料信息
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetMaterialPrintInfo(ZaoJia_Property dwgc)
        {

        }

        /// <summary>
        /// 表闪烁不规则问题，处理单元格排序
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SortCells(ZaoJia_Property dwgc)
        {

        }

        /// <summary>
        /// 20230809 标准配置更新
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateStandardConfig(ZaoJia_Property dwgc)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddQuoteGroup(Dictionary<string, QuoteGroup> groups, QuoteGroup group, string code)
        {
        }
        #endregion

    }
}
