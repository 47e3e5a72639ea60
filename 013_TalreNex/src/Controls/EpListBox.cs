/*
 * Owner-drawn list box that paints each item as a step in a vertical chain. Each row gets a status
 * icon chosen by the item's Process value, connector lines to its neighbours, and its text, with
 * light fills for the hovered and selected rows. Items live in an EpListBoxItemCollection built
 * around this control, and BaseItems exposes the underlying ListBox collection inside the
 * assembly. OnMouseMove records the hovered item in mouseItem and sets the tooltip to its text,
 * OnPaint reads mouseItem on the next repaint, and OnMouseLeave clears it.
 */
using TalreNex.Common;
using TalreNex.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalreNex.Controls
{
	public class EpListBox : ListBox
	{
		/// <summary>
		/// Item under the pointer, compared by reference in OnPaint; null when no item is hovered.
		/// </summary>
		public object mouseItem;

		public ToolTip toolTip;

		private EpListBoxItemCollection listItems;

		[Localizable(true), MergableProperty(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EpListBoxItemCollection Items
		{
			get
			{
				return this.listItems;
			}
		}

		/// <summary>
		/// Exposes the ListBox's own collection, which the Items property hides.
		/// </summary>
		internal ListBox.ObjectCollection BaseItems
		{
			get
			{
				return base.Items;
			}
		}

		public EpListBox()
		{
			this.listItems = new EpListBoxItemCollection(this);
			// With UserPaint set, drawing goes through OnPaint rather than the native list box,
			// and double buffering avoids flicker from the Invalidate calls made on every mouse
			// move.
			base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			base.DrawMode = DrawMode.OwnerDrawVariable;
			base.BorderStyle = BorderStyle.None;
			// 40 pixels fits the row layout in OnPaint: the top connector covers 0–9, the icon
			// 12–27 and the bottom connector 29–38.
			base.ItemHeight = 40;
			this.toolTip = new ToolTip();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (base.GetStyle(ControlStyles.UserPaint))
			{
				// Has the default window procedure draw into this Graphics's device context first;
				// the handle from GetHdc must be released before the Graphics draws again.
				Message m = default(Message);
				m.HWnd = base.Handle;
				m.Msg = 792;
				m.WParam = e.Graphics.GetHdc();
				m.LParam = new IntPtr(4);
				base.DefWndProc(ref m);
				e.Graphics.ReleaseHdc(m.WParam);
			}
			if (base.Focused && base.SelectedItem != null)
			{
				Rectangle itemRectangle = this.GetItemRectangle(base.SelectedIndex);
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(243, 247, 255)), itemRectangle);
			}
			// Later fills cover earlier ones, so a row that is both hovered and selected shows the
			// selection colour.
			for (int i = 0; i < this.Items.Count; i++)
			{
				Rectangle itemRectangle2 = this.GetItemRectangle(i);
				if (this.mouseItem == this.Items[i])
				{
					e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(229, 243, 251)), itemRectangle2);
				}
				if (i == base.SelectedIndex)
				{
					e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(243, 247, 255)), itemRectangle2);
				}
				// Offsets are relative to the row: the icon sits at x+15, the horizontal connector
				// starts at x+31 at mid-height y+20, and the vertical connectors run at x+22 above
				// and below the icon.
				Rectangle rect = new Rectangle(itemRectangle2.Left + 15, itemRectangle2.Y + 12, 16, 16);
				Rectangle rect2 = new Rectangle(itemRectangle2.Left + 22, itemRectangle2.Y, 1, 10);
				Rectangle rect3 = new Rectangle(itemRectangle2.Left + 31, itemRectangle2.Y + 20, 11, 1);
				Rectangle rect4 = new Rectangle(itemRectangle2.Left + 22, itemRectangle2.Y + 29, 1, 10);
				if (this.Items[i].Process == EpListBoxProcessType.Half)
				{
					e.Graphics.DrawImage(Resources.stateTime, rect);
				}
				else if (this.Items[i].Process == EpListBoxProcessType.Ok)
				{
					e.Graphics.DrawImage(Resources.stateRight, rect);
				}
				// The first row gets no upward connector and the last gets no downward one; with a
				// single item the first-row branch wins, so that row still draws the downward
				// connector.
				if (i == 0)
				{
					e.Graphics.DrawImage(Resources.horizontalLine, rect3);
					e.Graphics.DrawImage(Resources.vertialLine_short, rect4);
				}
				else if (i == this.Items.Count - 1)
				{
					e.Graphics.DrawImage(Resources.vertialLine_short, rect2);
					e.Graphics.DrawImage(Resources.horizontalLine, rect3);
				}
				else
				{
					e.Graphics.DrawImage(Resources.vertialLine_short, rect2);
					e.Graphics.DrawImage(Resources.horizontalLine, rect3);
					e.Graphics.DrawImage(Resources.vertialLine_short, rect4);
				}
				e.Graphics.DrawString(Function.CutNodeText(this.Items[i].Text, 10), new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel), new SolidBrush(Color.FromArgb(92, 92, 92)), (float)(itemRectangle2.Left + 47), (float)(itemRectangle2.Top + 10));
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
				// Reached only when the pointer is not in row i, and rows are treated as uniform
				// in height. With 40-pixel rows and 5 items, any Y above 200 clears the hover and
				// the tooltip on the first pass.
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
		/// Clears the hover highlight only; the tooltip text set in OnMouseMove is left in place.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.mouseItem = null;
			this.Invalidate();
		}
	}
}
