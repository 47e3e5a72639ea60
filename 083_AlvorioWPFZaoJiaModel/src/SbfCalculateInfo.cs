/*
 * Plain data holder for a string key and two decimal amounts.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public class SbfCalculateInfo
    {
        public string Fybh { get; set; }
        public decimal Fl { get; set; }
        public decimal Fw { get; set; }
    }
}
