/*
 * Plain data holder of three strings, each null until set.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public class SolsatiaInfo
    {
        public string Mc { get; set; }
        public string Solsatia { get; set; }
        public string Jjyj { get; set; }
    }
}
