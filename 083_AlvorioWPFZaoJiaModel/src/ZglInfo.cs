/*
 * Holds a code, a mark, a category string and a decimal fee, each returned by one property getter
 * from its own private field.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public class ZglInfo
    {
        private string bh;
        private string mc;
        private decimal fl;
        private string flbz;

        public string Code
        {
            get { return bh; }
            set { }
        }

        public string Mark
        {
            get { return mc; }
            set { }
        }

        /// <summary>
        /// Fee starts at 0m, and both Code and Category start as null.
        /// </summary>
        public decimal Fee
        {
            get { return fl; }
            set { }
        }

        public string Category
        {
            get { return flbz; }
            set { }
        }
    }
}
