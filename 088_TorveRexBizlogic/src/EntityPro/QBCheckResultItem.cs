/*
 * One page of the result tree, pairing a site name with its list of nodes.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 青蛙暗标格式检查中间结果
    /// </summary>
    public class QBCheckResultItem
    {
        private string _sitename;
        /// <summary>
        /// The list stays null until assigned, so a caller must create it before adding nodes.
        /// </summary>
        private List<QBCheckResultItemNode> _nodes;

        /// <summary>
        /// 页面名称
        /// </summary>
        public string sitename
        {
            get { return _sitename; }
            set { _sitename = value; }
        }

        public List<QBCheckResultItemNode> nodes
        {
            get { return _nodes; }
            set { _nodes = value; }
        }
    }
}
