/*
 * Works out fee-expression display text for a cost item and adjusts its values when a fixed row is
 * set up. Most other overrides here return null or have an empty body. SetFixRowValue is the only
 * method with working logic. For a "DH_ZCLX" display key it first calls SetQfExpressName to fill
 * the two expression strings. Then, for every key, it applies the HunConfig lock settings and
 * calls SetHsfwslbhtg.
 */
using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Core;
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using System.Data;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using Alvorio.WPF.ZaoJia.Core.ProData;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Functions;
using Alvorio.WPF.ZaoJia.Common.JavascriptCal;
using Alvorio.Provice.ZenbeNo.Core.Model;
using Alvorio.Provice.ZenbeNo.View;
using Alvorio.Provice.ZenbeNo.View.Fzgc;
using Alvorio.Provice.ZenbeNo.Core.HunCommon;
using Alvorio.Provice.ZenbeNo.Core.HunFunctions;
using Alvorio.Provice.ZenbeNo.Core.HunModel.ViewModel;
using Alvorio.Province.ZenbeNo.Core.HunModel.Model;
using Alvorio.Provice.ZenbeNo.Core.SqlSugar;
using Alvorio.WPF.ZaoJia.Core.FzFunction.Dezc;

namespace Alvorio.Provice.ZenbeNo.ViewModel
{
    /// <summary>
    /// 定额处理类
    /// </summary>
    public class DezcFunctions_Hun : FzFunctions
    {


        #region 显示取费名称
        /// <summary>
        /// Builds two lists of expression types from the item's Bcjqfbj and Jxbhs flags. It passes
        /// each list to DataFilter.GetExpressStr_1 and stores the resulting strings on the item.
        /// </summary>
        private void SetQfExpressName(CostItem dezc)
        {
            // Both lists are created fresh on each call, so entries never carry over from an
            // earlier item.
            List<ZaoJia_Gb_ExpressionType> bcjlist = new List<ZaoJia_Gb_ExpressionType>();
            List<ZaoJia_Gb_ExpressionType> jxbhslist = new List<ZaoJia_Gb_ExpressionType>();
            // Only a flag value of exactly 1 selects the project's custom entries. Any other
            // value, such as 0 or 2, falls to the single "否" entry with code 0.
            if (dezc.Bcjqfbj == 1)
            {
                // Keeps only entries of type "补差价" and orders them by ExpressionCode, so the
                // string is built in code order. If none match, bcjlist stays empty and
                // GetExpressStr_1 receives an empty list.
                var items = this.CProject.ProData.CustomQfExpress.LstGbExpression.Where(t => t.ExpressionType == "补差价").OrderBy(t => t.ExpressionCode).ToList();
                foreach (var item in items)
                {
                    // The list holds new objects carrying the code, name and remark, not the
                    // project's own entries.
                    ZaoJia_Gb_ExpressionType expr = new ZaoJia_Gb_ExpressionType();
                    expr.ExpressionCode = item.ExpressionCode;
                    expr.ExpressionName = item.ExpressionName;
                    // Concatenating with "" turns a null Remark into an empty string.
                    expr.Remark = "" + item.Remark;
                    bcjlist.Add(expr);
                }
            }
            else
            {
                bcjlist.Add(new ZaoJia_Gb_ExpressionType()
                {
                    ExpressionCode = 0,
                    ExpressionName = "否",
                    Remark = ""
                });
            }

            // As with Bcjqfbj, only 1 counts. For example, Jxbhs = 1 gives a one-entry list with
            // code 1 "辅材", and Jxbhs = 0 or 5 gives code 0 "否".
            if (dezc.Jxbhs == 1)
            {
                jxbhslist.Add(new ZaoJia_Gb_ExpressionType()
                {
                    ExpressionCode = 1,
                    ExpressionName = "辅材",
                    Remark = ""

                });

            }
            else
            {
                jxbhslist.Add(new ZaoJia_Gb_ExpressionType()
                {
                    ExpressionCode = 0,
                    ExpressionName = "否",
                    Remark = ""
                });
            }
            // Both strings are overwritten on every call, replacing any earlier text.
            dezc.Bcjqfexpress = DataFilter.GetExpressStr_1(bcjlist);
            dezc.Jxbhsqfexpress = DataFilter.GetExpressStr_1(jxbhslist);
        }
        #endregion

        #region 可重载
        /// <summary>
        /// Returns null, so callers get no default item from this class.
        /// </summary>
        public override CostItem SetZcDefultValue(AssessmentRecord selItem, int RcjLbMx)
        {
            return null;
        }
        /// <summary>
        /// 额外操作
        /// </summary>
        /// <param name="rcj"></param>
        /// <param name="enumDezcDis">显示编号</param>
        /// <param name="zhys"></param>
        /// <param name="ftzm"></param>
        protected override void SetFixRowValue(CostItem rcj, string enumDezcDis, AssessmentRecord zhys, CostItem ftzm, Dictionary<string, decimal> dicFy)
        {
            // Only "DH_ZCLX" rebuilds the expression text. Every other key goes straight to the
            // lock checks below.
            switch (enumDezcDis)
            {
                case "DH_ZCLX":
                    SetQfExpressName(rcj);
                    break;
                default:
                    break;
            }
            // The setting is compared with the string "1". Any other value, null included, leaves
            // Jxf as it is. The lock applies whatever the display key.
            if (HunConfig.HunFunSetting.LockJh == "1")
            {
                rcj.Jxf = 0;
            }
            // Works the same way for Zcazf under LockAzl.
            if (HunConfig.HunFunSetting.LockAzl == "1")
            {
                rcj.Zcazf = 0;
            }
            // Runs last for every key, so it sees Jxf and Zcazf already zeroed when the locks are
            // on.
            SetHsfwslbhtg(rcj);
        }

        /// <summary>
        /// Returns null without touching the row collection, selections or undo data, so no rows
        /// are inserted.
        /// </summary>
        public override List<AssessmentRecord> InsertCgZm(ZaoJia_De_Dwgj CgDe_Dwgj, int nStart, int nEnd, int rowIndex
            , ObservableCollection<AssessmentRecord> gDicFbOrCs, AssessmentRecord SelZhys
            , List<AssessmentRecord> SelItems, AssessmentRecord blankDe, UndoRedoData cmd)
        {

            return null;
        }

        /// <summary>
        /// Per-list variant: it also returns null and inserts nothing.
        /// </summary>
        protected override List<AssessmentRecord> InsertCgZm_AnQD(ZaoJia_De_Dwgj CgDe_Dwgj, int rowIndex,
            List<AssessmentRecord> lstDe, ObservableCollection<AssessmentRecord> gDicFbOrCs, AssessmentRecord SelZhys
            , List<AssessmentRecord> SelItems, AssessmentRecord blankDe, UndoRedoData cmd)
        {

            return null;
        }

        /// <summary>
        /// Empty body, so nothing is set and nothing is recorded in cmd.
        /// </summary>
        protected override void SetCgDornevikao(AssessmentRecord blankDe, AssessmentRecord zhys, List<CostItem> DezcList_Call,
            ZaoJia_De_Dwgj CgDe_Dwgj, UndoRedoData cmd)
        {

        }
        /// <summary>
        /// 定额编辑
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <param name="SelDezc"></param>
        /// <param name="OldValue"></param>
        /// <returns></returns>
        public override CostItem EditDezc(string ColumnName, CostItem SelDezc, string OldValue
            , DezcGcxx gcxx, UndoRedoData cmd, ZaoJia_GC_HuanSuanEx huansuan, ref string change, bool dealhs = false)
        {
            // Returns null and leaves the ref parameter change as the caller passed it.
            return null;
        }

        /// <summary>
        /// 定额买价或价差的编辑
        /// </summary>
        /// <param name="selRcj"></param>
        /// <param name="newDej"></param>
        /// <param name="newDjHs"></param>
        /// <param name="CzztID"></param>
        /// <param name="cmd"></param>
        public void EditRcjDjhs(CostItem selRcj, decimal newDej, decimal newDjHs, int CzztID, UndoRedoData cmd)
        {
        }

        /// <summary>
        /// Returns null without reading its arguments or recording anything in cmd.
        /// </summary>
        protected string SetDezcDjhs(CostItem selRcj, UndoRedoData cmd, decimal NewDej, decimal newDjHs)
        {

            return null;
        }

        /// <summary>
        /// 比重系数调配主材的函数,役场全部替换出厂的主材并计算他的价差
        /// </summary>
        /// <param name="gSelZhys"></param>
        /// <param name="Bzf"></param>
        /// <param name="CurDe_Rcj"></param>
        /// <param name="dblBzXs"></param>
        /// <param name="bDe">是不是定额《即是否调正本的中的定额》,如果是,才调子目，如果不是，只调单位估价表区域</param>
        /// <param name="desl">替换到目标用量</param>
        /// <param name="IsTzAllOrNotAll">是不是采用《有的时候只需要替换一个》</param>
        /// <returns></returns>
        protected override CostItem BzTz(AssessmentRecord gSelZhys, ZaoJia_De_Bzf Bzf, CostItem CurDe_Rcj, decimal dblBzXs,
            bool bDe, decimal desl, bool IsTzAllOrNotAll, UndoRedoData cmd)
        {

            // Returns null, so no material is replaced and no price difference is computed.
            return null;
        }
        /// <summary>
        /// 显示定额配比信息
        /// </summary>
        /// <param name="LstAllPb"></param>
        /// <param name="LstPb"></param>
        /// <returns></returns>
        public override List<DeHuanSuan> ShowDePb(AssessmentRecord SelZhys, ref List<ZaoJia_De_RcjMx> LstAllPb,
            ref List<ZaoJia_De_RcjMx> LstPb)
        {
            // Returns null and leaves both ref lists exactly as the caller passed them.
            return null;
        }
        #endregion
    }
}
