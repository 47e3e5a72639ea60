/*
 * Styles a tree view for file listings: a slim, rounded scrollbar without arrows that turns blue
 * on hover, and a pale blue fill for hovered, selected and drag-target items. Everything is set
 * once in the constructor; the class adds no behaviour to the base tree view.
 */
using DSkin.Controls;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace TalreNex.Controls
{
    public class FileTreeView : DSkinTreeView
    {
        public FileTreeView()
        {
            this.InnerScrollBar.Cursor = Cursors.Hand;
            this.InnerScrollBar.Width = 10;
            this.InnerScrollBar.Fillet = true;
            this.InnerScrollBar.ArrowScrollBarGap = 3;
            this.InnerScrollBar.ShowArrow = false;
            this.InnerScrollBar.Margin = new Padding(2);
            this.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
            this.InnerScrollBar.ScrollBarHoverColor = Color.FromArgb(46,108,249);
            // Drag-over, hover and selection share one pale blue, so a dragged-over item looks the
            // same as a hovered or selected one.
            this.DragEnterItemBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            this.ItemBackColorHover = System.Drawing.Color.FromArgb(243, 247, 255);
            this.ItemBorderColorHover = System.Drawing.Color.White;
            this.ItemSelectedBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            this.ItemSelectedBorderColor = System.Drawing.Color.White;
            this.Margin = new Padding(0);
        }
    }
}
