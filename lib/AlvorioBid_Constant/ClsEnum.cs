// Own code no part holds (the tendering system's constants), written from the callers in 011:
// the enums they name and the code helpers they call.
namespace AlvorioBid_Constant.Enums
{
    public class ClsEnum
    {
        /// <summary>
        /// Sub-system (project type), stored as its number. The Chinese names and the online-bidding
        /// names are other names of the same two values (011 handles NetBid_GC with the construction
        /// tables and NetBid_CG with the procurement tables).
        /// </summary>
        public enum SubSysName
        {
            JSGC = 1,
            建设工程 = JSGC,
            NetBid_GC = JSGC,
            ZFCG = 2,
            政府采购 = ZFCG,
            NetBid_CG = ZFCG
        }

        /// <summary>Reminder (SMS template) nodes; a template row's ProName is the member's name.</summary>
        public enum Sys_TiXingNodeName
        {
            评标结果公示,
            资审结果公示,
            保证金未缴纳,
            保证金退还,
            保证金退还原路返回,
            保证金逾期自动退还,
            制作CA未提交,
            定标,
            开标,
            抽签结果,
            招标文件已下载,
            授权书未提交,
            撤销提示,
            未投标_投标单位,
            澄清,
            通知交易中心完成下载工程招标文件
        }

        /// <summary>Kinds of unit taking part in a project (stored as the number).</summary>
        public enum Sys_DanWeiType
        {
            招标代理机构 = 2
        }

        /// <summary>Kinds of finance entry.</summary>
        public enum CaiWu_ShouZhiType
        {
            支付 = 2
        }

        /// <summary>The code stored in CaiWu_ShouZhiItems.ItemType for a kind of entry.</summary>
        public static string Get_CaiWu_ShouZhiType_Code(CaiWu_ShouZhiType type)
        {
            return ((int)type).ToString();
        }
    }

    public class JSGC_ClsEnum
    {
        /// <summary>Second-level section types of a construction project.</summary>
        public enum Jsgc_BDSecondType
        {
            工程与施工单项业务 = 1,
            工程建设施工管理过程 = 2
        }

        /// <summary>The code stored for a second-level section type.</summary>
        public static string Get_Jsgc_BDSecondType(Jsgc_BDSecondType type)
        {
            return ((int)type).ToString();
        }
    }
}
