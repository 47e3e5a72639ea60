// Own code written for the build: the bill rows a fee add-on (GzyczModel) offers for selection, and the
// argument of its OnCheck event; no part holds them. Only the members their callers use.
using System;

namespace Alvorio.WPF.ZaoJia.Interface.BLL.DaYsj
{
    public partial class QdModel
    {
        public bool IsChecked { get; set; }
        /// <summary>The row's command type (ZaoJiaConstCommon.EC_CMD_TYPE_*).</summary>
        public int CommandType { get; set; }
    }

    public class EventCheckBoxArgs : EventArgs
    {
        public EventCheckBoxArgs(QdModel item) { Item = item; }
        public QdModel Item { get; private set; }
    }
}
