/*
 * Wraps one CostItem3 record with a remark and two flags, and both flags start true on every new
 * instance.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    public class QdCunDang : ModelBase
    {
        public CostItem3 ZhysRecord { get; set; }
        /// <summary>
        /// true:已选中，false：未选中
        /// </summary>
        public bool IsSelected { get; set; } = true;
        public bool IsDeal { get; set; } = true;
        public string Remark { get; set; }
    }
}
