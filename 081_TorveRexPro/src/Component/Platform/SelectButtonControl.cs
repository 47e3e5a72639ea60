/*
 * A rounded button whose IsSelect setter switches between two looks: a blue fill with white text,
 * or a transparent fill with a light-blue hover and black text. A click is forwarded to
 * SelectHandler subscribers with the original sender. The control never changes IsSelect itself,
 * so its owner sets it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI.Transform;

namespace TorveRex.Pro.Component.Platform
{
	public class SelectButtonControl : DSkinButton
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
                    // HoverColor is set equal to BaseColor so the selected button keeps its look
                    // under the mouse.
                    BaseColor = HoverColor = Color.FromArgb(13, 94, 250);
                    ForeColor = Color.White;
                }
                else
                {
                    BaseColor = Color.Transparent;
                    HoverColor = Color.FromArgb(212, 227, 252);
                    ForeColor = Color.Black;
                }
            }
        }

		private IContainer components;
		private DSkinLinearGradientBrush brush;

        public SelectButtonControl()
		{
			InitializeComponent();
		}

		public event EventHandler SelectHandler;

		private void SelectButtonControl_Click(object sender, EventArgs e)
		{
			// Copying the delegate to a local first keeps an unsubscribe between the null check
			// and the call from leaving a null.
			EventHandler eventHandler = SelectHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The gradient brush is shared by the background render and HoverBrush. The starting
		/// colors match the unselected state of IsSelect.
		/// </summary>
		private void InitializeComponent()
		{
			BlendColor blendColor1 = new BlendColor();
			BlendColor blendColor2 = new BlendColor();
			RotateTransform rotateTransform1 = new RotateTransform();
			brush = new DSkinLinearGradientBrush();
			SuspendLayout();
			blendColor1.Color = Color.White;
			blendColor1.Position = 0F;
			blendColor2.Color = Color.FromArgb(247, 249, 255);
			blendColor2.Position = 1F;
			brush.Colors.AddRange(new BlendColor[] { blendColor1, blendColor2 });
			brush.GammaCorrection = false;
			rotateTransform1.Angle = 90F;
			brush.TransformCollection.AddRange(new Transform[] { rotateTransform1 });
			brush.Width = 60;
			brush.WrapMode = WrapMode.TileFlipXY;
			BaseColor = Color.Transparent;
			ButtonBorderColor = Color.Transparent;
			Cursor = Cursors.Hand;
			DuiBackgroundRender.BackgroundBrush = brush;
			DuiBackgroundRender.BorderColor = Color.FromArgb(207, 223, 254);
			DuiBackgroundRender.Radius = 8;
			DuiBackgroundRender.RenderBorders = true;
			Font = new Font(SystemFonts.DefaultFont.FontFamily, 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			ForeColor = Color.Black;
			HoverBrush = brush;
			HoverColor = Color.FromArgb(212, 227, 252);
			Margin = new Padding(10, 3, 3, 10);
			PressColor = Color.FromArgb(13, 94, 250);
			Radius = 5;
			Size = new Size(238, 55);
			Text = "";
			Click += new EventHandler(SelectButtonControl_Click);
			ResumeLayout(false);
		}
	}
}
