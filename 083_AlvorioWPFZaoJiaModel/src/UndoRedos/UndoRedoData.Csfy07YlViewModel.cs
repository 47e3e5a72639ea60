// Own code written for the build: the shared record set of fee-row edits that 046's Csfy07YlViewModel replays
// (UndoRedoData.Singleton, ToCollection, Clear) and its record UndoRedoInfo; no part holds them.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model.UndoRedos
{
    /// <summary>One recorded fee-row edit: the row as recorded, whether it is an undo (COut) and the field it changed.</summary>
    public class UndoRedoInfo
    {
        public ZaoJia_GC_Zhys Info { get; set; }
        public bool COut { get; set; }
        public string FlagName { get; set; }
    }

    public partial class UndoRedoData
    {
        public static UndoRedoData Singleton { get; } = new UndoRedoData();

        private readonly List<UndoRedoInfo> _infos = new List<UndoRedoInfo>();

        /// <summary>The recorded fee-row edits in the order they were made (a copy).</summary>
        public List<UndoRedoInfo> ToCollection()
        {
            lock (_infos) return new List<UndoRedoInfo>(_infos);
        }

        /// <summary>Drops every record.</summary>
        public void Clear()
        {
            lock (_infos) _infos.Clear();
            if (m_DataList != null)
                m_DataList.Clear();
            m_First = null;
        }
    }
}
