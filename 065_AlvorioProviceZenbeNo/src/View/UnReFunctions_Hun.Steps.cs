// Own code written for the build: the state and the steps UnReFunctions_Hun dispatches to that its file does not
// hold. Written from those calls and DoReDo's rule (each step flips its record for the next one); no body elsewhere
// shows more, so the special-fee steps flip the record and keep the value now undone.
using System.Collections.Generic;
using Alvorio.Provice.ZenbeNo.Core.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;

namespace Alvorio.Provice.ZenbeNo.View
{
    public partial class UnReFunctions_Hun
    {
        /// <summary>The special-fee values (表示费关联) the last step undid, by the item changed.</summary>
        private readonly Dictionary<object, object> ClassOldBsGl = new Dictionary<object, object>();

        /// <summary>The installation-fee tree saved before a fee change, by category.</summary>
        private readonly Dictionary<string, List<AzfyRecord>> dicOldAzfy = new Dictionary<string, List<AzfyRecord>>();

        /// <summary>Swaps the record's old and new data and values, so the next undo or redo applies the reverse.</summary>
        private bool DoBsChange(UnReDataEx data, Dictionary<object, object> oldBs)
        {
            object old = data.OldData;
            data.OldData = data.NewData;
            data.NewData = old;
            double val = data.OldBsVal;
            data.OldBsVal = data.NewBsVal;
            data.NewBsVal = val;
            if (data.Proto != null)
                oldBs[data.Proto] = data.OldData;
            return true;
        }

        /// <summary>A change of one special-fee item: flipped as a special-fee change.</summary>
        private bool DoBsItemChange(UnReDataEx data, Dictionary<object, object> oldBs)
        {
            return DoBsChange(data, oldBs);
        }

        /// <summary>A change of a special fee's state: flipped as a special-fee change.</summary>
        private bool DoBsStateChange(UnReDataEx data, Dictionary<object, object> oldBs)
        {
            return DoBsChange(data, oldBs);
        }

        /// <summary>A fee restore (45) is turned back into a change by the same toggle as a change.</summary>
        private bool DoAzfyRestore(UnReDataEx data, Dictionary<string, List<AzfyRecord>> oldAzfy)
        {
            return DoAzfyChange(data, oldAzfy);
        }
    }
}
