/*
 * Pairs a check name with its list of child check items; both are public fields that start as
 * null.
 */
using System.Collections.Generic;
using static TorveRex.Bizlogic.EntityPro.BSCheckEntity;

namespace TorveRex.Bizlogic
{
    public class CheckChildEntity
    {
        /// <summary>
        /// //大任务的检查项名称
        /// </summary>
        public string checkName;

        /// <summary>
        /// 检查子项
        /// </summary>
        public List<BSCheckItemChild> childList;
    }
}
