// Own code written for the build: the ribbon's labour-price (rggz) combo box item, the IComboBoxItemRggz that a
// province derives from (065 RggzComboBoxItem_Hun). It holds the choices shown and, on a choice, keeps the chosen
// index, labour-price type and the unit work and material category it applies to.
using System.Collections.Generic;
using System.Windows.Media;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
    public class RggzComboBoxItem : IComboBoxItemRggz
    {
        public int SelIndex { get; protected set; }

        // chosen: the ribbon's usual combo width
        public virtual int Width { get { return 120; } }

        public List<object> lstContent { get; } = new List<object>();

        public List<ImageSource> lstImages { get; set; } = new List<ImageSource>();

        public virtual object ScreenTipDescription { get { return SelIndex >= 0 && SelIndex < lstContent.Count ? lstContent[SelIndex] : null; } }

        public RggzLx Lx { get; protected set; }

        public object SelData { get; protected set; }

        public ZaoJia_Property Dwgc { get; protected set; }

        public RcjLeibie Leibie { get; protected set; }

        public void OnSelChanged(int index, object data, ZaoJia_Property dwgc, RcjLeibie lb, RggzLx lx)
        {
            Lx = lx;
            SetRggzData(index, data, dwgc, lb);
        }

        /// <summary>
        /// Takes the chosen labour price for the unit work and material category.
        /// </summary>
        public bool SetRggzData(int index, object obj, ZaoJia_Property selo, RcjLeibie tree)
        {
            SelIndex = index;
            SelData = obj;
            Dwgc = selo;
            Leibie = tree;
            return true;
        }
    }
}
