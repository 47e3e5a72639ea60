/*
 * Plain data holder with fourteen private fields, six strings, six decimals and two ints, each
 * exposed through a matching read-write property with no logic of its own.
 */
namespace Alvorio.WPF.ZaoJia.Ribbon.Ztb.CompareKzj
{
    public class QdCSInfo
    {
        /// <summary>
        /// Setters store values exactly as given, with no check or calculation, so unset decimals
        /// and ints read 0 and unset strings read null.
        /// </summary>
        private string xh;
        private string bh;
        private string mc;
        private string dw;
        private decimal yssl;
        private decimal dj;
        private decimal kzjdj;
        private string djcb;
        private decimal hj;
        private decimal kzjhj;
        private string hjcb;
        private int ysid;
        private int fbcch;
        private decimal fbjd;

        public string Xh { get => xh; set => xh = value; }
        public string Bh { get => bh; set => bh = value; }
        public string Mc { get => mc; set => mc = value; }
        public string Dw { get => dw; set => dw = value; }
        public decimal Yssl { get => yssl; set => yssl = value; }
        public decimal Dj { get => dj; set => dj = value; }
        public decimal Kzjdj { get => kzjdj; set => kzjdj = value; }
        public string Djcb { get => djcb; set => djcb = value; }
        public decimal Hj { get => hj; set => hj = value; }
        public decimal Kzjhj { get => kzjhj; set => kzjhj = value; }
        public string Hjcb { get => hjcb; set => hjcb = value; }
        public int Ysid { get => ysid; set => ysid = value; }
        public int Fbcch { get => fbcch; set => fbcch = value; }
        public decimal Fbjd { get => fbjd; set => fbjd = value; }
    }

}
