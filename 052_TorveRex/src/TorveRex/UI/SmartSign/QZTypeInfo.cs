/*
 * Shows one seal's image above a drop-down of seal types. The constructor decodes the base64 seal
 * image, shrinks it first when the helper reports it exceeds the 150 limit passed in, and centres
 * it in the picture box. The combo box lists three types, or four when IsMultiSign is set. The
 * seal's sealtype picks the starting entry. Its items are drawn by ComboBox1_DrawItem.
 */
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.UI.SmartSign
{
	/// <summary>
	/// 显示控件内容的控件：QZTypeInfo
	/// </summary>
	public class QZTypeInfo : UserControl
	{
		/// <summary>
		/// The seal passed to the constructor; this class never writes the combo box selection back
		/// into it.
		/// </summary>
		public PopplerPDFSignEntity.CASealInfo caSealInfo;

		private IContainer components = null;

		public DSkin.Controls.DSkinPanel dSkinPanel1;

		public ComboBox comboBox1;

		public DSkin.Controls.DSkinPictureBox dSkinPictureBox1;

		public QZTypeInfo(PopplerPDFSignEntity.CASealInfo cASealInfo, bool IsMultiSign = false)
		{
			// Must run first, because it creates the picture box and combo box used below.
			InitializeComponent();
			caSealInfo = cASealInfo;
			string sealimg = cASealInfo.sealimg;
			float ConvertRatio;
			// ConvertRatio is only used when the helper returns true.
			if (PopplerPDFSignHelper.IsNeedResizeImage(sealimg, 150f, out ConvertRatio))
			{
				sealimg = PopplerPDFSignHelper.ImgScaleDown(sealimg, ConvertRatio);
			}
			Image bacimg = Image.FromStream(new MemoryStream(Convert.FromBase64String(sealimg)));
			dSkinPictureBox1.BackgroundImage = bacimg;
			dSkinPictureBox1.BackgroundImageLayout = ImageLayout.Center;
			// OwnerDrawFixed makes the combo box raise DrawItem for each item, so
			// ComboBox1_DrawItem does all the item painting.
			comboBox1.DrawMode = DrawMode.OwnerDrawFixed;
			comboBox1.DrawItem += ComboBox1_DrawItem;
			if (IsMultiSign)
			{
				comboBox1.Items.AddRange(new object[4]
				{
					TorveRex.Res_Strings.COM119,
					TorveRex.Res_Strings.COM120,
					TorveRex.Res_Strings.COM121,
					TorveRex.Res_Strings.COM122
				});
				// "1" to "3" select entries 0 to 2; any other value, null included, selects the
				// fourth entry, COM122.
				switch (cASealInfo.sealtype)
				{
				case "1":
					comboBox1.SelectedIndex = 0;
					break;
				case "2":
					comboBox1.SelectedIndex = 1;
					break;
				case "3":
					comboBox1.SelectedIndex = 2;
					break;
				default:
					comboBox1.SelectedIndex = 3;
					break;
				}
			}
			else
			{
				comboBox1.Items.AddRange(new object[3]
				{
					TorveRex.Res_Strings.COM119,
					TorveRex.Res_Strings.COM120,
					TorveRex.Res_Strings.COM121
				});
				switch (cASealInfo.sealtype)
				{
				case "1":
					comboBox1.SelectedIndex = 0;
					break;
				case "2":
					comboBox1.SelectedIndex = 1;
					break;
				case "3":
					comboBox1.SelectedIndex = 2;
					break;
				// With no fourth entry, an unknown sealtype falls back to the first entry, so "9"
				// selects index 0.
				default:
					comboBox1.SelectedIndex = 0;
					break;
				}
			}
		}

		private void ComboBox1_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Index is -1 when there is no item to draw, so nothing is painted then.
			if (e.Index >= 0)
			{
				Brush mouseSelect = new SolidBrush(Color.FromArgb(240, 240, 240));
				e.Graphics.FillRectangle(Brushes.White, e.Bounds);
				// White background for every item, with a light grey (240,240,240) fill over it
				// for the selected item.
				if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
				{
					e.Graphics.FillRectangle(mouseSelect, e.Bounds);
				}
				e.Graphics.DrawString(comboBox1.Items[e.Index].ToString(), e.Font, Brushes.Black, e.Bounds);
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TorveRex.UI.SmartSign.QZTypeInfo));
			this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.dSkinPictureBox1 = new DSkin.Controls.DSkinPictureBox();
			this.dSkinPanel1.SuspendLayout();
			this.SuspendLayout();
			this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
			this.dSkinPanel1.Controls.Add(this.comboBox1);
			this.dSkinPanel1.Controls.Add(this.dSkinPictureBox1);
			this.dSkinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dSkinPanel1.Location = new System.Drawing.Point(0, 0);
			this.dSkinPanel1.Name = "dSkinPanel1";
			this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
			this.dSkinPanel1.Size = new System.Drawing.Size(254, 218);
			this.dSkinPanel1.TabIndex = 4;
			this.comboBox1.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.comboBox1.DisplayMember = TorveRex.Res_Strings.COM117;
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.comboBox1.Font = new System.Drawing.Font("Microsoft YaHei UI", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.comboBox1.Location = new System.Drawing.Point(59, 185);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(137, 29);
			this.comboBox1.TabIndex = 0;
			this.dSkinPictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.dSkinPictureBox1.Image = null;
			this.dSkinPictureBox1.Images = null;
			this.dSkinPictureBox1.Location = new System.Drawing.Point(0, 0);
			this.dSkinPictureBox1.Name = TorveRex.Res_Strings.COM365;
			this.dSkinPictureBox1.Size = new System.Drawing.Size(254, 183);
			this.dSkinPictureBox1.TabIndex = 1;
			this.dSkinPictureBox1.TabStop = false;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.dSkinPanel1);
			base.Name = "QZTypeInfo";
			base.Size = new System.Drawing.Size(254, 218);
			this.dSkinPanel1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
