/*
 * Wraps a ZaoJia_De_Dwgj with text, numeric and flag fields for one row; all are plain properties
 * with no validation, and nothing links them to the wrapped record.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    public class ZaoJia_De_Dwgj_Vm : ModelBase
    {
        public ZaoJia_De_Dwgj zaoJia_De_Dwgj { set; get; }

        public string WorkContentText { set; get; }
        public string ResponsibleText { get; set; }

        public decimal Quantity
        {
            get { return _sl; }
            set { _sl = value; }
        }
        /// <summary>
        /// Quantity and ActualRatio only pass through to these fields, which start at 0, unlike the
        /// ratio in ZaoJia_De_Bz_Vm, which starts at 1.
        /// </summary>
        decimal _sl = 0;

        public decimal ActualRatio
        {
            get { return _sjbl; }
            set { _sjbl = value; }
        }
        decimal _sjbl = 0;

        public string Remark { get; set; }

        public bool IsSel { get; set; }

        public string DeName { get; set; }

        public string RelatedDeId { get; set; }

        public string ReplacementName { get; set; }

        public string ReplacementGroup { get; set; }

        public int RelatedRemark { get; set; }

        public int RelatedSort { get; set; }

        /// <summary>
        /// 定额数量
        /// </summary>
        public decimal DeValueQuantity { get; set; }

        public int StartId { get; set; }

        public string WorkContent { get; set; }

        public double ActualSerial { get; set; }

        public bool IsUserDefine { set; get; }

        public bool IsDel { set; get; }

        /// <summary>
        /// The empty constructor leaves zaoJia_De_Dwgj and all strings null and all flags false.
        /// </summary>
        public ZaoJia_De_Dwgj_Vm()
        {
        }
    }
}
