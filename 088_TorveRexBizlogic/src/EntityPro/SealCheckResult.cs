/*
 * Collects one SealCheckResultItem per checked node; ResultItem stays null until assigned, so
 * readers should test it before iterating.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 存放公章盖章后的结果
    /// </summary>
    public class SealCheckResult
    {
        private List<SealCheckResultItem> _ResultItem;

        /// <summary>
        /// 每个公章盖章后的详细结果
        /// </summary>
        public List<SealCheckResultItem> ResultItem
        {
            get { return _ResultItem; }
            set { _ResultItem = value; }
        }
    }
}
