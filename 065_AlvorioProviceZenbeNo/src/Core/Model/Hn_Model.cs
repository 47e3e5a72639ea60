/*
 * Declares three [Serializable] record types. BsRecord links a BsfYsid and a DeYsid to a CostItem.
 * XbRecord links an XbfYsid and a DeYsid and carries a deletion flag. AzfyRecord holds labour,
 * material and machine coefficients, a rate, a calculation base, a category id and its own
 * deletion flag.
 */
using System;

namespace Alvorio.Provice.ZenbeNo.Core.Model
{
    [Serializable]
    public class BsRecord {

        public int BsfYsid { get; set; }
        public int DeYsid { get; set; }
        /// <summary>
        /// Under the classic runtime serializers, a BsRecord with a non-null DezcRef serializes
        /// only if CostItem is serializable too.
        /// </summary>
        public Alvorio.WPF.ZaoJia.Model.CostItem DezcRef { get; set; }

    }

    [Serializable]
    public class XbRecord
    {
        public int XbfYsid { get; set; }
        public int DeYsid { get; set; }

        public bool IsDel { get; set; }
    }
    [Serializable]
    public class AzfyRecord
    {
        /// <summary>
        /// 人工系数
        /// </summary>
        public decimal LaborCoefficient { get; set; }
        /// <summary>
        /// 材料系数
        /// </summary>
        public decimal MaterialCoefficient { get; set; }
        /// <summary>
        /// 机械系数
        /// </summary>
        public decimal MachineCoefficient { get; set; }
        /// <summary>
        /// 计算基数
        /// </summary>
        public string CalcNote { get; set; }
        /// <summary>
        /// 费率
        /// </summary>
        public decimal Rate { get; set; }
        /// <summary>
        /// 开始名称
        /// </summary>
        public string blStartMc { get; set; }

        public string CategoryId { get; set; }

        public bool isDel { get; set; }
    }
}
