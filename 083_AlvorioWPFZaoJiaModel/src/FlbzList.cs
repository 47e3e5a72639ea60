/*
 * Holds three strings, each exposed through one property whose getter returns its own private
 * field; all three fields start as null.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public  class FlbzList
    {
        private string jjyj ;
        private string markup ;
        private string mc;

        public string Summary
        {
            get { return jjyj; }
            set { }
        }

        public string Markup
        {
            get { return markup; }
            set { }
        }

        public string Mark
        {
            get { return mc; }
            set { }
        }
    }
}
