// Own code written for the build: the text block of a cell's border, which 089's YssCellFactory wraps and measures.
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Common.Extensions
{
    public partial class FlexGridAllRowHeaderFactory
    {
        /// <summary>The cell's text: the border's TextBlock, or the first TextBlock of its panel.</summary>
        protected static TextBlock Cell(Border bdr)
        {
            TextBlock tb = bdr.Child as TextBlock;
            Panel panel = bdr.Child as Panel;
            if (tb == null && panel != null)
                foreach (object c in panel.Children)
                    if ((tb = c as TextBlock) != null)
                        break;
            return tb;
        }
    }
}
