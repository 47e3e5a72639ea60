/*
 * Event arguments that hand one WorksetNodeData value to event handlers through a public field.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class WorksetNodeDataEventArgs : EventArgs
    {
        public WorksetNodeData worksetNodeData;
    }
}
