/*
 * Plain data for one check: its name, current and default result state, tag, icon spec, edit flag
 * and child items, which CheckResultControl copies into CheckItemControl instances.
 */
using static TorveRex.Bizlogic.EntityPro.BSCheckEntity;
using System.Collections.Generic;

namespace TorveRex.Pro.Component.QingBiao
{
    public class CheckItem
    {
        public string CheckName;

        public CheckResultState CheckState;

        public CheckResultState DefaultState;

        public string CheckTag;

        public string CheckIcon;
        /// <summary>
        /// 是否支持编辑检测状态
        /// </summary>
        public bool CanEdit;

        public List<BSCheckItemChild> CheckChild;

        public CheckItem()
        {
        }
    }
}
