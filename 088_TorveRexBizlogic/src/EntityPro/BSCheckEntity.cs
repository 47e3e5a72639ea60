/*
 * Groups the enums and classes for a document check under one outer class that has no members of
 * its own, so each one is named as BSCheckEntity.X. The enums give file kinds, document kinds and
 * signature-check outcomes fixed explicit numbers. The classes form a three-level tree of titles,
 * items and child items, plus a record for a signed PDF.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    public class BSCheckEntity
    {
        #region 材料类型
        /// <summary>
        /// Every member has an explicit value, so the numbers stay fixed if members are reordered;
        /// default(BSCheckFile) is Error, the 0 member.
        /// </summary>
        public enum BSCheckFile
        {
            Error = 0,
            TBFile = 1,
            Econ = 2,
            Tech = 3,
            Qualification = 4,
            Modality = 5,
            Responsiveness = 6,
            KZJCheck = 7,
            TechContent = 8,
            // The steps 081's CheckBSFormVip lists; nothing gives their numbers: chosen, after the others.
            None = 9,
            ZBFile = 10,
            TBDecryptQD = 11,
            TechDoc = 12,
            BiaoDuanQD = 13
        }
        #endregion

        #region 标书类型
        /// <summary>
        /// An unset BSCheckType reads as Error, since that is the 0 member.
        /// </summary>
        public enum BSCheckType
        {
            Error = 0,
            EconOnly = 1,
            TBNoEcon = 2,
            TBWithEcon = 3,
            TBNoEcon_TechDoc = 4,
            TBNoEcon_WithTechDoc = 5,
            TBWithEcon_NoTechDoc = 6,
            TBWithEcon_TechDoc = 7
        }
        #endregion

        #region 标书类型
        /// <summary>
        /// Unlike the other enums, 0 here is Origin, so an unassigned TBFileType looks like a real
        /// choice rather than an error value.
        /// </summary>
        public enum TBFileType
        {
            Origin = 0,
            Encrpt = 1,
            Origin_Econ = 2,
            Origin_Tech = 3,
            Encrpt_Econ = 4,
            Encrpt_Tech = 5,
            /// <summary>The tender's technical template (081's CheckBSFormVip); number chosen.</summary>
            TechTemplate = 6
        }
        #endregion

        #region 标签页
        /// <summary>
        /// Items and child items point back to their parents through name strings (ParentTitle,
        /// ParentItemName), not references; renaming a title or item leaves those strings stale
        /// unless they are updated too.
        /// </summary>
        public class BSCheckTitle
        {
            public string Title { get; set; }
            public string Tag { get; set; }
            public string Icon { get; set; }
            /// <summary>
            /// Null until assigned; an empty title still needs a list created before items are
            /// added.
            /// </summary>
            public List<BSCheckItem> CheckItemList { get; set; }
            /// <summary>"1" when the title is chosen for the check (081's CtrKZJResult reads it; the tree's IsChoose attribute).</summary>
            public string IsChoose { get; set; }
        }
        #endregion

        #region 检测项目
        public class BSCheckItem
        {
            public string ParentTitle { get; set; }
            public string ItemName { get; set; }
            public string ItemTag { get; set; }
            public string DefaultState { get; set; }
            public string RelateProcessMsg { get; set; }
            public string CheckTime { get; set; }
            public string Icon { get; set; }
            public string XMType { get; set; }
            public List<BSCheckItemChild> ItemChildList { get; set; }
        }
        #endregion

        #region 子检测项目
        public class BSCheckItemChild
        {
            public string ParentItemName { get; set; }
            public string ItemName { get; set; }
            public string ItemCode { get; set; }
            public string ItemTag { get; set; }
            public string DefaultState { get; set; }
            public string RelateProcessMsg { get; set; }
            public string CheckTime { get; set; }
            public string Icon { get; set; }
        }
        #endregion

        #region 签章检测结果
        /// <summary>
        /// Complete：符合投标条件;ContainsNoSignPage：文件不符合规范,不含签章页;NoSign：未加盖签章;InValidSign：签章无效
        /// ContainNoFRSignPage：文件未包含法人签章页   ContainNoGZSignPage：文件不含公章签章页
        /// DWErrSign:签章位置错误  /// ContainNoFRAndGZSignPage：文件不含签章页,法人和公章 
        /// ContainNoFRSignPageAndDWErrSign：文件未包含法人签章页，且签章位置错误并且位于所有标书页上
        /// ContainNoGZSignPageAndDWErrSign：文件未包含公章签章页，且签章位置错误并且位于所有标书页上
        /// ContainNoFRGZSignPageAndDWErrSign：文件未包含公章签章页和法人签章页，且签章位置错误并且位于所有标书页上
        /// </summary>
        public enum SignCheckResult
        {
            /// <summary>
            /// default(SignCheckResult) is Complete, so a result that is never assigned reads as a
            /// pass. The values are not flags: ContainNoFRSignPage (4) | DWErrSign (6) gives 6, not
            /// 8, so each combined outcome must be chosen as its own member.
            /// </summary>
            Complete = 0,
            ContainsNoSignPage = 1,
            NoSign = 2,
            InValidSign = 3,
            ContainNoFRSignPage = 4,
            ContainNoGZSignPage = 5,
            DWErrSign = 6,
            ContainNoFRAndGZSignPage = 7,
            ContainNoFRSignPageAndDWErrSign = 8,
            ContainNoGZSignPageAndDWErrSign = 9,
            ContainNoFRGZSignPageAndDWErrSign = 10
        }
        #endregion

        #region 单位签章PDF信息
        /// <summary>
        /// Holds three strings only; nothing checks that FilePath exists or matches FileName.
        /// </summary>
        public class SignCheckPDFInfo
        {
            /// <summary>
            /// 文件名称
            /// </summary>
            public string FileName { get; set; }
            /// <summary>
            /// 文件的路径
            /// </summary>
            public string FilePath { get; set; }
            /// <summary>
            /// 文件父节点名称
            /// </summary>
            public string FileNodeName { get; set; }
        }
        #endregion
    }
}
