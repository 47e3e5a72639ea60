/*
 * Holds only Area, Year, Month and Code strings, each null until assigned.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    public class RcjCunDangTemp : ModelBase
    {
        public string Area { get; set; }
        public string Year { get; set; }
        public string Month { get; set; }
        public string Code { get; set; }
    }
}
