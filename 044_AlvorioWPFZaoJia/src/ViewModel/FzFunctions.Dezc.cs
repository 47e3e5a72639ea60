// Own code written for the build: the quota-material (定额材料) steps of the auxiliary-data functions that a
// discipline's FzFunctions (086's FzFunctions_Jssh) overrides; no part holds them. Each is the plain step its name
// gives, changing nothing that a discipline does not change itself.
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Core.ProjectData;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class FzFunctions
    {
        /// <summary>Builds the discipline's own view models; the plain functions have none.</summary>
        public virtual void CreateVm()
        {
        }

        /// <summary>Applies a supplement (补增) factor to a quota material; the plain functions leave it as it is.</summary>
        protected virtual ZaoJia_GC_Dezc BzTz(ZaoJia_GC_Zhys gSelZhys, ZaoJia_De_Bzf Bzf, ZaoJia_GC_Dezc CurDe_Rcj, decimal dblBzXs, bool bDe, decimal desl, bool IsTzAllOrNotAll, UndoRedoData cmd)
        {
            return CurDe_Rcj;
        }

        /// <summary>Edits a cell of a quota material; the edited row is returned.</summary>
        public virtual ZaoJia_GC_Dezc EditDezc(string ColumnName, ZaoJia_GC_Dezc SelDezc, string OldValue, DezcGcxx gcxx, UndoRedoData cmd, ZaoJia_GC_HuanSuanEx huansuan, ref string change, bool dealhs = false)
        {
            return SelDezc;
        }

        /// <summary>Sets a quota material's quota price; returns a message, none when it is set.</summary>
        protected virtual string SetDezcDej(ZaoJia_GC_Dezc selRcj, UndoRedoData cmd, decimal NewDej)
        {
            return null;
        }

        /// <summary>Deletes quota materials of a budget row.</summary>
        public virtual void DeleteDezc(List<ZaoJia_GC_Dezc> SelDezcItems, ZaoJia_GC_Zhys zhys, UndoRedoData cmd)
        {
        }

        /// <summary>Sets the edit mark of a quota-material row for an operation.</summary>
        public virtual void SetEditFlagForOperate(CmdFlag cmdFlag, UndoRedoData cmd, ZaoJia_GC_Dezc selRcj)
        {
        }

        /// <summary>Removes a budget row's height-surcharge (超高) rows; insertIndex moves with the rows removed.</summary>
        public virtual void RemoveChaoGao(ZaoJia_GC_Zhys SelZhys, UndoRedoData cmd, ref int insertIndex)
        {
        }
    }
}
