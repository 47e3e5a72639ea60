/*
 * A button styled as plain text that marks selection only by text color: blue when selected or
 * hovered, black otherwise. MouseLeave restores the color from IsSelect, so leaving the control
 * keeps a selected item blue. A click is forwarded to SelectHandler, and the owner sets IsSelect.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;

namespace TorveRex.Pro.Component.Platform
{
	public class SelectLabelControl : DSkinButton
	{
        private bool m_IsSelect = false;
        public bool IsSelect
        {
            get
            {
                return m_IsSelect;
            }
            set
            {
                m_IsSelect = value;
                if(value)
                {
                    ForeColor = Color.FromArgb(13, 94, 250);
                }
                else
                {
                    ForeColor = Color.Black;
                }
            }
        }

		private IContainer components;
		private DSkinLinearGradientBrush brush;

        public SelectLabelControl()
		{
			InitializeComponent();
		}

		public event EventHandler SelectHandler;

		private void SelectButtonControl_Click(object sender, EventArgs e)
		{
			// The local copy keeps a concurrent unsubscribe from nulling the handler between the
			// check and the call.
			EventHandler eventHandler = SelectHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		private void SelectLabelControl_MouseHover(object sender, EventArgs e)
		{
			// Turns blue whatever the selection state. MouseLeave decides the color that follows.
			ForeColor = Color.FromArgb(13, 94, 250);
		}

		private void SelectLabelControl_MouseLeave(object sender, EventArgs e)
		{
			// Example: a selected label stays blue after the mouse leaves, while an unselected one
			// returns to black.
			ForeColor = (IsSelect ? Color.FromArgb(13, 94, 250) : Color.Black);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			brush = new DSkinLinearGradientBrush();
			SuspendLayout();
			BaseColor = Color.Transparent;
			ButtonBorderColor = Color.Transparent;
			Cursor = Cursors.Hand;
			Font = new Font(SystemFonts.DefaultFont.FontFamily, 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			ForeColor = Color.Black;
			Margin = new Padding(10, 3, 3, 10);
			Size = new Size(238, 55);
			Click += new EventHandler(SelectButtonControl_Click);
			MouseHover += new EventHandler(SelectLabelControl_MouseHover);
			MouseLeave += new EventHandler(SelectLabelControl_MouseLeave);
			ResumeLayout(false);
		}
	}
}
