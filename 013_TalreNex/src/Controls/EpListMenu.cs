/*
 * Owner-drawn list box used as a text menu: each row shows its text, blue when selected and grey
 * otherwise, over light fills for the hovered and selected rows. Hover tracking, tooltips and the
 * Items/OldItems split work as in EpListBox. OnMouseMove stores the hovered item in mouseItem,
 * OnPaint reads it, and OnMouseLeave clears it.
 */
using TalreNex.Common;
using TalreNex.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalreNex.Controls
{
	public class EpListMenu : ListBox
	{
		public object mouseItem;

		public ToolTip toolTip;

		private EpListMenuItemCollection listItems;

		[Localizable(true), MergableProperty(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EpListMenuItemCollection Items
		{
			get
			{
				return this.listItems;
			}
		}

		/// <summary>
		/// Exposes the ListBox's own collection, which the Items property hides.
		/// </summary>
		internal ListBox.ObjectCollection OldItems
		{
			get
			{
				return base.Items;
			}
		}

		public EpListMenu()
		{
			this.listItems = new EpListMenuItemCollection(this);
			base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			base.DrawMode = DrawMode.OwnerDrawVariable;
			base.BorderStyle = BorderStyle.None;
			base.ItemHeight = 40;
			this.toolTip = new ToolTip();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (base.GetStyle(ControlStyles.UserPaint))
			{
				// Lets the default window procedure paint into this Graphics first; the device
				// context must be released before any further drawing.
				Message m = default(Message);
				m.HWnd = base.Handle;
				m.Msg = 792;
				m.WParam = e.Graphics.GetHdc();
				m.LParam = new IntPtr(4);
				base.DefWndProc(ref m);
				e.Graphics.ReleaseHdc(m.WParam);
			}
			// The loop below paints the selected row again in its own colour, drawing over this
			// white fill.
			if (base.Focused && base.SelectedItem != null)
			{
				Rectangle itemRectangle = this.GetItemRectangle(base.SelectedIndex);
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 255)), itemRectangle);
			}
			for (int i = 0; i < this.Items.Count; i++)
			{
				Rectangle itemRectangle2 = this.GetItemRectangle(i);
				if (this.mouseItem == this.Items[i])
				{
					e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(229, 243, 251)), itemRectangle2);
				}
				// Selection is drawn after hover, so a hovered selected row shows the selection
				// colour. Both branches place the text at x+20, y+15 and differ only in its
				// colour.
				if (i == base.SelectedIndex)
				{
					e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(243, 247, 255)), itemRectangle2);
					e.Graphics.DrawString(Function.CutNodeText(this.Items[i].Text, 10), new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel), new SolidBrush(Color.FromArgb(46, 108, 249)), (float)(itemRectangle2.Left + 20), (float)(itemRectangle2.Top + 15));
				}
				else
				{
					e.Graphics.DrawString(Function.CutNodeText(this.Items[i].Text, 10), new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel), new SolidBrush(Color.FromArgb(133, 133, 133)), (float)(itemRectangle2.Left + 20), (float)(itemRectangle2.Top + 15));
				}
			}
			base.OnPaint(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			for (int i = 0; i < this.Items.Count; i++)
			{
				Rectangle itemRectangle = this.GetItemRectangle(i);
				if (itemRectangle.Contains(e.X, e.Y))
				{
					if (this.Items[i] != this.mouseItem)
					{
						this.mouseItem = this.Items[i];
						this.toolTip.SetToolTip(this, this.Items[i].Text);
					}
					this.Invalidate();
					break;
				}
				// Row heights are taken as uniform: with 40-pixel rows and 3 items, a Y beyond 120
				// clears the hover and the tooltip.
				if (e.Y > itemRectangle.Height * this.Items.Count)
				{
					this.mouseItem = null;
					this.toolTip.RemoveAll();
					this.Invalidate();
					break;
				}
			}
		}

		/// <summary>
		/// Clears the highlight only; the tooltip is not removed here.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.mouseItem = null;
			this.Invalidate();
		}
	}
}
