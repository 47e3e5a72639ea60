/*
 * Holds the rows of a list-comparison result; ResultItem stays null until a caller assigns one.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 存放清单核对结果
    /// </summary>
    public class QDTBCheckResult
    {
        private List<QDTBCheckResultItem> _ResultItem;

        /// <summary>
        /// 清单核对结果
        /// </summary>
        public List<QDTBCheckResultItem> ResultItem
        {
            get { return _ResultItem; }
            set { _ResultItem = value; }
        }
    }
}
