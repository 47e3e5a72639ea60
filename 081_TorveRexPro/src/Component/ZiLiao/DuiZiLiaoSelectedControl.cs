/*
 * Shows one named group of selected scan-file fields as a collapsible list of deletable rows. On
 * Load it turns each entry of lstSelected into a ListBoxItemCanDelete row, then sizes itself to
 * the label height plus one row height per row. Deleting a row removes it from the list and from
 * lstSelected, resizes the control, and raises DoDeleteItem. Resizing and toggling raise
 * DoInvalidate so a host can relayout. Expanding and collapsing go through the DoDropDown event,
 * and step functions change Height by one row height per frame until they snap to their target.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Helper;
using TorveRex.Pro.Properties;


namespace TorveRex.Pro.Component.ZiLiao
{
	public class DuiZiLiaoSelectedControl : DuiBaseControl
	{
		private EventHandler<EventArgs> _doInvalidate;

		private EventHandler<EventArgs> _doDeleteItem;

		private EventHandler<EventArgs> _doDropDown;

		/// <summary>
		/// Source entries for the rows. It must be assigned before Load, because the Load handler
		/// iterates it with no null check, and deletions are written back into it.
		/// </summary>
		private List<ScanFileField> _lstSelected;

		/// <summary>
		/// Pixel height of one row, read from a default ListBoxItemCanDelete. Every target height
		/// multiplies it by the row count.
		/// </summary>
		private readonly int chkItemHeight;

		/// <summary>
		/// Backing state for IsDropDown. Writing this field directly changes the state without
		/// raising DoDropDown.
		/// </summary>
		public bool isDropDown;

		/// <summary>
		/// Pixels added or removed per animation frame. The constructor sets it to one row height.
		/// </summary>
		public int DoEffectIndex;

		private global::System.ComponentModel.IContainer components;

		private DuiLabel lblTypeName;

		public DuiListBox lstContent;

		public DuiPictureBox picDropDown;

		public event EventHandler<EventArgs> DoInvalidate
		{
			add
			{
				// Lock-free add: combine with the current handler list, store it only if no other
				// thread replaced the field in the meantime, and otherwise retry with the newer
				// value.
				EventHandler<EventArgs> eventHandler = this._doInvalidate;
				EventHandler<EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref this._doInvalidate, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<EventArgs> eventHandler = this._doInvalidate;
				EventHandler<EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref this._doInvalidate, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		/// <summary>
		/// Uses the same retry loop as DoInvalidate, so concurrent subscriptions are not lost.
		/// </summary>
		public event EventHandler<EventArgs> DoDeleteItem
		{
			add
			{
				EventHandler<EventArgs> eventHandler = this._doDeleteItem;
				EventHandler<EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref this._doDeleteItem, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<EventArgs> eventHandler = this._doDeleteItem;
				EventHandler<EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref this._doDeleteItem, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		public event EventHandler<EventArgs> DoDropDown
		{
			add
			{
				EventHandler<EventArgs> eventHandler = this._doDropDown;
				EventHandler<EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref this._doDropDown, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<EventArgs> eventHandler = this._doDropDown;
				EventHandler<EventArgs> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref this._doDropDown, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		public List<ScanFileField> lstSelected
		{
			get
			{
				return this._lstSelected;
			}
			set
			{
				this._lstSelected = value;
			}
		}

		public int CurrentCheckItemCount
		{
			get
			{
				int num = 0;
				// Counts only ListBoxItemCanDelete rows, ignoring any other item type, and
				// recounts on every read.
				foreach (DuiBaseControl duiBaseControl in this.lstContent.Items)
				{
					bool flag = duiBaseControl is ListBoxItemCanDelete;
					if (flag)
					{
						num++;
					}
				}
				return num;
			}
		}

		public string TypeName
		{
			get
			{
				return this.lblTypeName.Text;
			}
			set
			{
				// A null name is ignored, so the previous text and tooltip stay in place.
				bool flag = value != null;
				if (flag)
				{
					this.lblTypeName.Text = value;
					this.lblTypeName.ToolTip = ComFunction.CutToolTip(value);
				}
			}
		}

		public DuiZiLiaoSelectedControl()
		{
			// Both the row height and the animation step come from a freshly built default row.
			// They are set before InitializeComponent runs.
			this.chkItemHeight = new ListBoxItemCanDelete().Height;
			this.isDropDown = true;
			this.DoEffectIndex = new ListBoxItemCanDelete().Height;
			this.InitializeComponent();
		}

		private void DuiZiLiaoSelectedControl_Load(object sender, EventArgs e)
		{
			foreach (ScanFileField scanFileField in this.lstSelected)
			{
				// The row's second argument is built as Key:Value:Tag. For example, Key "A", Value
				// "12" and Tag "x" give "A:12:x", and a null Tag leaves a trailing colon. The
				// delete handler reads segment 1 of this string.
				ListBoxItemCanDelete listBoxItemCanDelete = new ListBoxItemCanDelete(scanFileField.Key, scanFileField.Key + ":" + scanFileField.Value + ":" + base.Tag?.ToString(), this.TypeName);
				listBoxItemCanDelete.DeleteHander += new EventHandler(this.Item_DeleteHander);
				listBoxItemCanDelete.BackColor = global::System.Drawing.Color.FromArgb(250, 250, 250);
				this.lstContent.Items.Add(listBoxItemCanDelete);
			}
			this.ChangeResultControlHeight();
		}

		/// <summary>
		/// Removing the row shrinks CurrentCheckItemCount, which drives the height below. Fields
		/// whose Value is the removed row's file id are dropped from lstSelected here.
		/// </summary>
		private void Item_DeleteHander(object sender, EventArgs e)
		{
			ListBoxItemCanDelete item = sender as ListBoxItemCanDelete;
			this.lstContent.Items.Remove(item);
			// Segment 1 of the row's colon-separated Tag is the match key. RemoveAll drops every
			// field with that Value, so duplicates go together.
			this.lstSelected.RemoveAll((ScanFileField p) => p.Value == item.Tag.ToString().Split(':')[1]);
			this.ChangeResultControlHeight();
			bool flag = this._doDeleteItem != null;
			if (flag)
			{
				this._doDeleteItem(sender, e);
			}
		}

		public void ChangeResultControlHeight()
		{
			try
			{
				// With zero rows the control is hidden at height 0. Otherwise, a label of 46 and a
				// row height of 30 with 3 rows give 46 + 90 = 136. Resize exceptions are
				// swallowed, so DoInvalidate is still raised.
				base.Size = new global::System.Drawing.Size(base.Size.Width, (this.CurrentCheckItemCount == 0) ? 0 : (this.lblTypeName.Height + this.chkItemHeight * this.CurrentCheckItemCount));
			}
			catch
			{
			}
			bool flag = this._doInvalidate != null;
			if (flag)
			{
				this._doInvalidate(null, null);
			}
		}

		public bool IsDropDown
		{
			get
			{
				return this.isDropDown;
			}
			set
			{
				// The flag is stored first so DoDropDown handlers see the new value.
				this.isDropDown = value;
				this.SetControlHeight();
			}
		}

		/// <summary>
		/// Changes no size itself. It only raises DoDropDown with this control as sender and leaves
		/// resizing to the handlers.
		/// </summary>
		private void SetControlHeight()
		{
			bool flag = this._doDropDown != null;
			if (flag)
			{
				this._doDropDown(this, null);
			}
		}

		private void SetControlHeight1()
		{
			this.lblTypeName.Size = new global::System.Drawing.Size(225, 46);
			// Toggles the state, swaps the arrow icon to match, and drives the animation with
			// ExpandStep or CollapseStep as the per-frame function.
			this.isDropDown = !this.isDropDown;
			this.picDropDown.BackgroundImage = (this.isDropDown ? global::TorveRex.Pro.Properties.Resources.combox_Up : global::TorveRex.Pro.Properties.Resources.combox_Down);
			bool flag = this.isDropDown;
			if (flag)
			{
				this.DoEffect<DuiZiLiaoSelectedControl>(10, new Func<bool>(this.ExpandStep));
			}
			else
			{
				this.DoEffect<DuiZiLiaoSelectedControl>(10, new Func<bool>(this.CollapseStep));
			}
			bool flag2 = this._doInvalidate != null;
			if (flag2)
			{
				this._doInvalidate(null, null);
			}
		}

		private void PicDropDown_MouseClick(object sender, DuiMouseEventArgs e)
		{
			// Raises DoDropDown without toggling isDropDown here. If the state is collapsed
			// afterwards, the body is hidden by shrinking to the label height.
			this.SetControlHeight();
			bool flag = !this.isDropDown;
			if (flag)
			{
				base.Height = this.lblTypeName.Height;
			}
			bool flag2 = this._doInvalidate != null;
			if (flag2)
			{
				this._doInvalidate(sender, e);
			}
		}

		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The label is 46 pixels tall at the top, and the list starts at y 45 anchored on all
		/// sides. Changing the control's Height therefore reveals or hides rows. The Load handler
		/// is wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTypeName = new global::DSkin.DirectUI.DuiLabel();
			this.picDropDown = new global::DSkin.DirectUI.DuiPictureBox();
			this.lstContent = new global::DSkin.DirectUI.DuiListBox();
			((global::System.ComponentModel.ISupportInitialize)this.lstContent).BeginInit();
			base.SuspendLayout();
			this.lblTypeName.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right);
			this.lblTypeName.AutoEllipsis = true;
			this.lblTypeName.Font = new global::System.Drawing.Font("微软雅黑", 16f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Pixel);
			this.lblTypeName.ForeColor = global::System.Drawing.Color.FromArgb(51, 51, 51);
			this.lblTypeName.Location = new global::System.Drawing.Point(5, 0);
			this.lblTypeName.Name = "lblTypeName";
			this.lblTypeName.Size = new global::System.Drawing.Size(220, 46);
			this.lblTypeName.Text = "未指定项";
			this.lblTypeName.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTypeName.TextInnerPadding = new global::System.Windows.Forms.Padding(5, 10, 0, 10);
			this.picDropDown.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right);
			this.picDropDown.AutoSize = false;
			this.picDropDown.BackgroundImage = global::TorveRex.Pro.Properties.Resources.combox_Up;
			this.picDropDown.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
			this.picDropDown.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 134);
			this.picDropDown.Images = null;
			this.picDropDown.Location = new global::System.Drawing.Point(222, 1);
			this.picDropDown.Name = "picDropDown";
			this.picDropDown.Size = new global::System.Drawing.Size(14, 47);
			this.picDropDown.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.Normal;
			this.picDropDown.MouseClick += new global::System.EventHandler<global::DSkin.DirectUI.DuiMouseEventArgs>(this.PicDropDown_MouseClick);
			this.lstContent.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right);
			this.lstContent.AutoSize = false;
			this.lstContent.BackColor = global::System.Drawing.Color.FromArgb(250, 250, 250);
			this.lstContent.Borders.TopColor = global::System.Drawing.Color.FromArgb(237, 237, 237);
			this.lstContent.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 134);
			this.lstContent.ItemSize = new global::System.Drawing.Size(100, 100);
			this.lstContent.Location = new global::System.Drawing.Point(2, 45);
			this.lstContent.Name = "lstContent";
			this.lstContent.Orientation = global::System.Windows.Forms.Orientation.Vertical;
			this.lstContent.RollSize = 20;
			this.lstContent.ScrollBarWidth = 12;
			this.lstContent.ShowScrollBar = true;
			this.lstContent.Size = new global::System.Drawing.Size(242, 214);
			this.lstContent.SmoothScroll = false;
			this.lstContent.Ulmul = false;
			base.Controls.Add(this.lblTypeName);
			base.Controls.Add(this.picDropDown);
			base.Controls.Add(this.lstContent);
			base.Size = new global::System.Drawing.Size(255, 260);
			base.Load += new global::System.EventHandler(this.DuiZiLiaoSelectedControl_Load);
			((global::System.ComponentModel.ISupportInitialize)this.lstContent).EndInit();
			base.ResumeLayout();
		}

		private bool ExpandStep()
		{
			// One expansion frame: grows by DoEffectIndex and returns false once the target is
			// reached, clamping to it. With a label of 46, a row height of 30 and 2 rows, 46
			// becomes 76 (true) and then 106 (false).
			base.Height += this.DoEffectIndex;
			bool flag = this.CurrentCheckItemCount == 0;
			// With no rows the expansion is reverted: the state flips back to collapsed and the
			// icon follows.
			if (flag)
			{
				this.isDropDown = !this.isDropDown;
				this.picDropDown.BackgroundImage = (this.isDropDown ? global::TorveRex.Pro.Properties.Resources.combox_Up : global::TorveRex.Pro.Properties.Resources.combox_Down);
			}
			bool flag2 = base.Height >= this.lblTypeName.Height + this.chkItemHeight * this.CurrentCheckItemCount;
			bool result;
			if (flag2)
			{
				base.Height = this.lblTypeName.Height + this.chkItemHeight * this.CurrentCheckItemCount;
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		private bool CollapseStep()
		{
			// One collapse frame: stops once the height is within one step of the label, then
			// snaps to the label height. For example, 106 becomes 76, which is at most 46 + 30, so
			// it ends at 46 and returns false.
			base.Height -= this.DoEffectIndex;
			bool flag = base.Height <= this.lblTypeName.Height + this.DoEffectIndex;
			bool result;
			if (flag)
			{
				base.Height = this.lblTypeName.Height;
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		private delegate void SetControlHeightCallBack();
	}
}
