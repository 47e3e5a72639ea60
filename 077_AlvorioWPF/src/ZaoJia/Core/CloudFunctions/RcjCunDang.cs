/*
 * Pairs one CostItem in DetailItem with dekid, Division, Area and a Year/Month period, plus a
 * Remark and several flags.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    public class RcjCunDang : ModelBase
    {
        /// <summary>
        /// IsSelected, IsDeal and isOpen all start true for each new instance.
        /// </summary>
        public bool IsSelected { get; set; } = true;
        public bool IsDeal { get; set; } = true;
        public CostItem DetailItem { get; set; }
        public string dekid { get; set; }
        public string Division { get; set; }
        public string Area { get; set; }
        public string Year { get; set; }
        public string Month { get; set; }
        public bool isOpen { get; set; } = true;
        public string Remark { get; set; }
    }

}
