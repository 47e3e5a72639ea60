/*
 * Plain data holder for one numbered row: two decimal quota amounts plus the insert-row marker.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public class CcsInfo
    {
        // 编号
        public string Bh { get; set; }

        // 定额-税
        public decimal QuotaTax { get; set; }
        // 定额-车船税
        public decimal QuotaRoadTax { get; set; }

        // mark 1 代表插入行
        public int Markup { get; set; }
    }
}
