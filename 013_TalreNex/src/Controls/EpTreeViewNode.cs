/*
 * Adds a settable Process status to TreeNode, which EpTreeView reads to choose each row's status
 * icon and tooltip suffix.
 */
using System.Windows.Forms;

namespace TalreNex.Controls
{
    public class EpTreeViewNode : TreeNode
    {
        #region Fields

        private EpTreeNodeProcessType process;

        #endregion

        #region Properties

        /// <summary>流程节点状态</summary>
        public EpTreeNodeProcessType Process
        {
            get { return process; }
            set { process = value; }
        }

        #endregion
    }
}
