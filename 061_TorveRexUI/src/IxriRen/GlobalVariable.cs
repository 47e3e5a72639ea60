/*
 * Holds fixed lookup tables that map displayed field labels to short field keys or result property
 * names, with a separate set for one region value. Each selector method compares its argument to
 * one string and returns one of the shared static dictionaries, so every caller gets the same
 * instance rather than a copy.
 */
using System.Collections.Generic;

namespace TorveRex.UI.IxriRen
{
    public static class GlobalVariable
    {
        /// <summary>
        /// Only the exact, case-sensitive string "DQChangZhouXin" selects the regional table; null,
        /// empty or any other value gets the default table.
        /// </summary>
        public static Dictionary<string, string> PaymentOrderKey(string DQinfo)
        {
            if (DQinfo == "DQChangZhouXin")
            {
                return _PaymentOrderKey_ChangZhou;
            }
            else return _PaymentOrderKey;
        }
        /// <summary>
        /// Uses the same test as PaymentOrderKey, and every label in the returned table also
        /// appears in the payment-order table chosen for the same argument.
        /// </summary>
        public static Dictionary<string, string> BaoHanResultKey(string DQinfo)
        {
            if (DQinfo == "DQChangZhouXin")
            {
                return _BaoHanResultKey_ChangZhou;
            }
            else return _BaoHanResultKey;
        }
        /// <summary>
        /// Public and not readonly, so reassigning or editing this field changes what
        /// PaymentOrderKey returns everywhere.
        /// </summary>
        public static Dictionary<string, string> _PaymentOrderKey_ChangZhou = new Dictionary<string, string>()
        {
            {"出函机构（全称）", "chjg" },
            {"金融机构经办人姓名","jbrname"},
            {"金融机构经办人电话","jbrtel" },
            {"担保（保险）金额（元）","extbzj" },
            {"担保费（保费）（元）","bhje" },
            {"申请单位名称（全称）","sqdwmc" },
            {"保函编号","bhbh" },
            {"投标单位经办人姓名","tbdwjbrxm" },
            {"投标单位经办人电话","tbdwjbrtel" }

        };
        /// <summary>
        /// A repeated label in any of these initializers would throw when the class is first used,
        /// failing all its members.
        /// </summary>
        public static Dictionary<string, string> _PaymentOrderKey = new Dictionary<string, string>()
        {
            { "保单号", "bdbh" },
            {"经办人姓名","jbrname"},
            {"经办人电话","jbrtel" },
            {"保证金金额/元","extbzj" },
            {"保函费用/元","bhfy" },
            {"单位名称","dwmc" },
            {"保函编号","bhbh" },
            {"出函机构","chjg" },
            {"出函机构联系人（非必填）","chjglxr" },
            {"出函机构联系电话（非必填）","chjglxdh" },
            {"保函有效期/天","bhyxq" },
            {"标段编号","bdbm" },
            { "标段名称","bdmc"}

        };

        /// <summary>
        /// The label 保函编号 maps to ApplyNo here but to BaoHanNo in the regional table.
        /// </summary>
        public static Dictionary<string, string> _BaoHanResultKey = new Dictionary<string, string>()
        {
            {"出函机构","Company" },
            {"保单号","BaoHanNo" },
            {"经办人电话","JBRPhone" },
            {"经办人姓名","JBRName" },
            {"保证金金额/元","BzjAmount" },
            {"单位名称","DanWeiName" },
            {"保函费用/元","GuaranteeCost" },
            {"保函编号","ApplyNo" }
        };
        /// <summary>
        /// Unlike the default table, no label here maps to ApplyNo.
        /// </summary>
        public static Dictionary<string, string> _BaoHanResultKey_ChangZhou = new Dictionary<string, string>()
        {
            {"出函机构（全称）","Company" },
            {"担保（保险）金额（元）","BzjAmount" },
            {"担保费（保费）（元）","GuaranteeCost" },
            {"申请单位名称（全称）","DanWeiName" },
            {"保函编号","BaoHanNo" },
            {"投标单位经办人姓名","JBRName" },
            {"投标单位经办人电话","JBRPhone" }
        };
    }
}
