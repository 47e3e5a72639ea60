/*
 * Holds a name, a remark and an area as plain strings; the setters only store the value and raise
 * no property-change notification.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Jjcx
{
    public class RemarkInfo:ModelBase
    {
        private string mc;

        public string Name
        {
            get { return mc; }
            set { mc = value; }
        }
        private string bz;

        public string Remark
        {
            get { return bz; }
            set { bz = value; }
        }
        private string area;

        public string Area
        {
            get { return area; }
            set { area = value; }
        }
    }
}
