/*
 * Overrides the hooks of the shared FzFunctions base so that none of them act: the void overrides
 * have empty bodies, and the overrides that return a row or string give back null without reading
 * their arguments.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core.ProjectData;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    /// <summary>
    /// 各个专业特殊需求
    /// </summary>
    public class FzFunctions_Jssh : Alvorio.WPF.ZaoJia.ViewModel.FzFunctions
    {
        public override void CreateVm()
        {
        }

        protected override ZaoJia_GC_Dezc BzTz(ZaoJia_GC_Zhys gSelZhys, ZaoJia_De_Bzf Bzf, ZaoJia_GC_Dezc CurDe_Rcj, decimal dblBzXs, bool bDe, decimal desl, bool IsTzAllOrNotAll, Model.UndoRedos.UndoRedoData cmd)
        {
            // Null is returned whatever factor, quantity or flags are passed, so no adjusted row
            // reaches the caller.
            return null;
        
        }


        public override ZaoJia_GC_Dezc EditDezc(string ColumnName, ZaoJia_GC_Dezc SelDezc, string OldValue, DezcGcxx gcxx, Model.UndoRedos.UndoRedoData cmd, ZaoJia_GC_HuanSuanEx huansuan, ref string change,bool dealhs = false)
        {
            // The ref change argument is never assigned, so the caller's string keeps its prior
            // value.
            return null;
        }

        protected override string SetDezcDej(ZaoJia_GC_Dezc selRcj, Model.UndoRedos.UndoRedoData cmd, decimal NewDej)
        {
            // NewDej is ignored and null is returned.
            return null;
        } 


        /// <summary>
        /// 删除定额材料
        /// </summary>
        public override void DeleteDezc(List<Model.ZaoJia_GC_Dezc> SelDezcItems, Model.ZaoJia_GC_Zhys zhys, Model.UndoRedos.UndoRedoData cmd)
        {
        }
       

        /// <summary>
        /// 设置定额材料行的编辑标记
        /// </summary>
        public override void SetEditFlagForOperate(CmdFlag cmdFlag, Model.UndoRedos.UndoRedoData cmd, ZaoJia_GC_Dezc selRcj)
        { }

        /// <summary>
        /// The ref insertIndex is left unchanged.
        /// </summary>
        public override void RemoveChaoGao(ZaoJia_GC_Zhys SelZhys, Model.UndoRedos.UndoRedoData cmd, ref int insertIndex)
        { }
    }
}
