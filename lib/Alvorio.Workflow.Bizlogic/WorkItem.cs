// Own code no part holds (the workflow engine's business library), written from 011's calls: a
// work item as the engine hands it to a plug-in or a page, with its own record and the record of
// the activity instance it belongs to.
using Alvorio.Workflow.Bizlogic.Entity;

namespace Alvorio.Workflow.Bizlogic
{
    /// <summary>One work item (a step handed to a user) of a process instance.</summary>
    public class WorkItem
    {
        /// <summary>The work item's own record.</summary>
        public E_WorkItem I_WI = new E_WorkItem();

        /// <summary>The record of the activity instance the item belongs to.</summary>
        public E_Activity_Instance I_AI = new E_Activity_Instance();
    }
}
