/*
 * Item whose label fills the whole control. An image passed to setImage becomes the label's
 * stretched background, so it scales to the item's size.
 */
using DSkin.DirectUI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#pragma warning disable 0169, 1591, 0162, 0618, 0168, 0219, 8981, 0414, 8603, 8600
namespace TorveRex.Detection.Component
{
    public partial class PicItem : DuiBaseControl
    {
        public PicItem()
        {
            InitializeComponent();
        }
        public void setImage(Image img)
        {
            this.lblLine.BackgroundImage = img;
        }
    }
}
