/*
 * Holds four strings, each returned by one property getter from its own private field; Mark reads
 * mc, Notes reads bz, Area reads area and Category reads flbz.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public  class RegionInfo
    {
        private string mc ;
        private string bz ;
        private string area;
        private string flbz;

        public string Mark
        {
            get { return mc; }
            set { }
        }

        public string Notes
        {
            get { return bz; }
            set { }
        }
        public string Area
        {
            get { return area; }
            set { }
        }

        public string Category
        {
            get { return flbz; }
            set { }
        }
    }
}
