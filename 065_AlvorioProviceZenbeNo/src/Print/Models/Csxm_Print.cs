/*
 * Plain settable data holder for one printed row: text identifiers and remark, an integer publish
 * level, a decimal rate and two decimal totals.
 */
namespace Alvorio.Provice.ZenbeNo.Print.Models
{
    public class Csxm_Print
    {
        public string SequenceNo { get; set; }
        public string Code { get; set; }
        public string ProjectName { get; set; }
        public int PublishLevel { get; set; }
        public string CalcBasis { get; set; }
        public decimal Rate { get; set; }
        public decimal TotalSum { get; set; }
        public decimal TotalUnitPrice { get; set; }
        public string Remark { get; set; }
    }
}
