// Own code written for the build: the program's undo/redo dispatcher (the Functions an undo record replays through),
// the base the province's UnReFunctions_Hun extends. Undo and redo replay the record itself.
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;

namespace Alvorio.WPF.ZaoJia.View
{
    public partial class UnReFunctions : Alvorio.WPF.ZaoJia.Model.UndoRedos.Functions
    {
        public virtual bool DoUnDo(UnReDataEx data)
        {
            return data.Undo();
        }

        public virtual bool DoReDo(UnReDataEx data)
        {
            return data.Redo();
        }

        /// <summary>The views refresh themselves from the model's change notices.</summary>
        public virtual void DoFlush(UnReDataEx obj, int tabindex, List<FlushType> ft)
        {
        }
    }
}
