/*
 * Returns the outcome of a per-bid (按标) check as an error count, a count of check items, and three
 * string-keyed dictionaries for the check list, its requirements and its results. The members are
 * independent: neither count is derived from the dictionaries, and the dictionaries stay null
 * until a caller assigns them.
 */
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 按标得到结果返回
    /// </summary>
    public class QingBiao_Data_AnBiao
    {
        private int errCnt;
        /// <summary>
        /// 错误数量
        /// </summary>
        public int ErrCnt
        {
            get { return errCnt; }
            set { errCnt = value; }
        }


        private int abCheckCnt;
        /// <summary>
        /// 按标检查项数量
        /// </summary>
        public int ABCheckCnt
        {
            get { return abCheckCnt; }
            set { abCheckCnt = value; }
        }

        /// <summary>
        /// The setter stores the given dictionary reference, so later changes the caller makes to
        /// that dictionary show through this property.
        /// </summary>
        private Dictionary<string, string> checkListDic;
        /// <summary>
        /// 检查列表
        /// </summary>
        public Dictionary<string, string> CheckListDic
        {
            get { return checkListDic; }
            set { checkListDic = value; }
        }

        private Dictionary<string, string> checkListRequirementDic;
        /// <summary>
        /// 检查列表要求
        /// </summary>
        public Dictionary<string, string> CheckListRequirementDic
        {
            get { return checkListRequirementDic; }
            set { checkListRequirementDic = value; }
        }

        private Dictionary<string, string> checkResultDic;
        /// <summary>
        /// 检查结果
        /// </summary>
        public Dictionary<string, string> CheckResultDic
        {
            get { return checkResultDic; }
            set { checkResultDic = value; }
        }
    }
}
