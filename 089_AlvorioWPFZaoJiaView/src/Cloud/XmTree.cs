/*
 * Wraps a ZaoJia_Property with a nullable selection flag; the constructor sets the flag to false
 * unless told otherwise.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.View.Cloud
{
    public  partial class XmTree:ModelBase
    {
        public XmTree(ZaoJia_Property _gc,bool _sel=false)
        {
            this.Item = _gc;
            this.IsSelected = _sel;
        }

        public ZaoJia_Property Item { get; set; }

        public bool? IsSelected { get; set; }
    }
}
