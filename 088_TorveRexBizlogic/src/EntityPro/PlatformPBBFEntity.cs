/*
 * Plain nested data classes that model a three-level tree with no logic of their own. A
 * PlatformPBBF carries a name, a number and a list of PBBF entries. Each PBBF carries a name, a
 * number and a list of PBBFDetail rows. Each row holds text values and an integer Xh. Every setter
 * assigns directly without checks, and every list stays null until a caller assigns one, so code
 * that fills the tree must create each list before adding to it.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// The outer class declares no members, so it only groups the nested types, which callers reach
    /// as PlatformPBBFEntity.PlatformPBBF, PlatformPBBFEntity.PBBF and
    /// PlatformPBBFEntity.PBBFDetail.
    /// </summary>
    public class PlatformPBBFEntity
    {

        #region 平台结构集合类
        public class PlatformPBBF
        {
            private string platformName; //平台名称
            private string platformNo;  //平台号
            /// <summary>
            /// Not initialised, so PBBFCollection.Add on a new instance throws
            /// NullReferenceException until a list is assigned.
            /// </summary>
            private List<PBBF> pBBFCollection;

            /// <summary>
            /// The property is spelled PlatFormName with a capital F, while the field is
            /// platformName; code that looks the property up by name must use this spelling.
            /// </summary>
            public string PlatFormName
            {
                get { return platformName; }
                set { platformName = value; }
            }
            public string PlatFormNo
            {
                get { return platformNo; }
                set { platformNo = value; }
            }
            public List<PBBF> PBBFCollection
            {
                get { return pBBFCollection; }
                set { pBBFCollection = value; }
            }
        }

        public class PBBF
        {
            private string pBBFName; //评标办法
            private string pBBFNo;   //评标办法号
            /// <summary>
            /// Each PBBF owns its own detail list, which starts as null like the platform-level
            /// list.
            /// </summary>
            private List<PBBFDetail> pBBFMethodCollection;

            public string PBBFName
            {
                get { return pBBFName; }
                set { pBBFName = value; }
            }
            public string PBBFNo
            {
                get { return pBBFNo; }
                set { pBBFNo = value; }
            }
            public List<PBBFDetail> PBBFMethodCollection
            {
                get { return pBBFMethodCollection; }
                set { pBBFMethodCollection = value; }
            }
        }

        public class PBBFDetail
        {
            /// <summary>
            /// The four JZZGS fields and the four KFGS fields form two parallel groups (name,
            /// formula, description, remark) on the same row, so one row can carry values for both
            /// groups at once.
            /// </summary>
            private string jZZGSName; //建造资格审查子项目
            private string jZZGSParam;   //建造资格审查子项目-计算公式
            private string jZZGSDescription;//建造资格审查子项目-指标说明
            private string jZZGSRemark; //建造资格审查子项目-备注
            private string kFGSName; //客服16项子项目
            private string kFGSParam;   //客服16项子项目-计算公式
            private string kFGSDescription;//客服16项子项目-指标说明
            private string kFGSRemark; //客服16项子项目-备注
            /// <summary>
            /// Both score bounds are stored as text and are never compared here, so a caller that
            /// needs numbers must parse them and handle empty, null or reversed values itself.
            /// </summary>
            private string maxScore; //评审因素最高分
            private string minScore; //评审因素最低分
            private string reviewFactors; //评审因素(评审标准)
            /// <summary>
            /// The only non-string field, so an unset row reads as 0 rather than null, and several
            /// rows left unset share the same Xh value.
            /// </summary>
            private int _xh; //序号（排版）

            public string JZZGSName
            {
                get { return jZZGSName; }
                set { jZZGSName = value; }
            }
            public string JZZGSParam
            {
                get { return jZZGSParam; }
                set { jZZGSParam = value; }
            }
            public string JZZGSDescription
            {
                get { return jZZGSDescription; }
                set { jZZGSDescription = value; }
            }
            public string JZZGSRemark
            {
                get { return jZZGSRemark; }
                set { jZZGSRemark = value; }
            }
            public string KFGSName
            {
                get { return kFGSName; }
                set { kFGSName = value; }
            }
            public string KFGSParam
            {
                get { return kFGSParam; }
                set { kFGSParam = value; }
            }
            public string KFGSDescription
            {
                get { return kFGSDescription; }
                set { kFGSDescription = value; }
            }
            public string KFGSRemark
            {
                get { return kFGSRemark; }
                set { kFGSRemark = value; }
            }
            public string MaxScore
            {
                get { return maxScore; }
                set { maxScore = value; }
            }
            public string MinScore
            {
                get { return minScore; }
                set { minScore = value; }
            }
            public string ReviewFactors
            {
                get { return reviewFactors; }
                set { reviewFactors = value; }
            }
            public int Xh
            {
                get { return _xh; }
                set { _xh = value; }
            }
        }
        #endregion

    }
}
