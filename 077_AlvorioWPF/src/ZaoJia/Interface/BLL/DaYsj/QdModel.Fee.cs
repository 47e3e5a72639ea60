// Own code written for the build: the fee of a fee add-on row (name MC, computed fee JSF, adjusted fee JSF_2), as
// 065's GzyBoundRow reads them, and the change event its GzyFlexGrid refreshes the row on.
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Interface.BLL.DaYsj
{
    public partial class QdModel
    {
        private decimal _jsf, _jsf2;

        public string MC { get; set; }

        public decimal JSF
        {
            get { return _jsf; }
            set { _jsf = value; OnChanged(); }
        }

        public decimal JSF_2
        {
            get { return _jsf2; }
            set { _jsf2 = value; OnChanged(); }
        }

        public event DataEventHandler PropertyChanged;

        private void OnChanged()
        {
            var h = PropertyChanged;
            if (h != null) h(this, new DataEventArgs(this));
        }
    }
}
