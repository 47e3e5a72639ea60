/*
 * A dialog that lets the user choose a seal type for each seal in a list and returns the chosen
 * seals. The constructor builds one QZTypeInfo column per seal in a table layout. Before that, it
 * applies types remembered in Config.ini under the "RecordType_" section, keyed by the certificate
 * serial number. On confirm, button1_Click maps each combo selection to a type code and rejects a
 * missing or repeated selection. It then stores the result in listCaSealInfos and IsNeedAllSign,
 * writes the choices back to the ini and sets DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Controls;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.EntityPro.PopplerPDFSignEntity;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Profile;

namespace TorveRex.UI.SmartSign
{
	public class QZTypeCheck : BaseForm
	{
		/// <summary>
		/// One saved entry pairing a seal index with its type code; a JSON list of these is the ini
		/// value.
		/// </summary>
		public class RecordClass
		{
			public string index { get; set; }

			public string type { get; set; }
		}

		public List<CASealInfo> listCaSealInfos;

		public string strIniPath;

		public string dognum;

		public bool IsNeedAllSign;

		private IContainer components;

		private DSkinPanel panelBottom;

		private WhiteBlueButton button2;

		private BlueButton button1;

		private DSkinTableLayoutPanel tablelayoutpanel1;

		private DSkinPanel panel1;

		private DSkinLabel label1;

		public DSkinCheckBox Chk_IsAllSign;

		private DSkinPictureBox dSkinPictureBox1;

		public QZTypeCheck()
		{
			strIniPath = Application.StartupPath + "/dat/Config.ini";
			IsNeedAllSign = true;
			InitializeComponent();
		}

		public QZTypeCheck(List<CASealInfo> listSealInfo)
		{
			strIniPath = Application.StartupPath + "/dat/Config.ini";
			IsNeedAllSign = true;
			InitializeComponent();
			ShowMaxButton = false;
			ShowMinButton = false;
			// dognum is the ini key, so remembered choices are kept per certificate.
			dognum = TBContext.Instance.CAContext.GetCertSN();
			int count = listSealInfo.Count;
			tablelayoutpanel1.ColumnCount = count;
			for (int i = 0; i < count; i++)
			{
				// Integer division: with 3 seals, 100 / 3 = 33, so each column gets 33 percent.
				tablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, (float)(100 / count)));
			}
			string text = ReadIniRecordSelect();
			if (!string.IsNullOrEmpty(text))
			{
				// Unreadable JSON is ignored and the seals keep the types they came with.
				try
				{
					List<RecordClass> list = JSONHelper.DeserializeObject<List<RecordClass>>(text);
					foreach (RecordClass item in list)
					{
						foreach (CASealInfo item2 in listSealInfo)
						{
							// Saved entries are matched by index; an entry with no matching seal
							// changes nothing.
							if (item2.index == item.index)
							{
								item2.sealtype = item.type;
							}
						}
					}
				}
				catch
				{
				}
			}
			foreach (CASealInfo item3 in listSealInfo)
			{
				// True only when there are two or more seals.
				bool isShowCourchtxt = listSealInfo.Count >= 2;
				QZTypeInfo qZTypeInfo = new QZTypeInfo(item3, isShowCourchtxt);
				qZTypeInfo.Anchor = AnchorStyles.None;
				tablelayoutpanel1.Controls.Add(qZTypeInfo);
			}
			// Starts ticked, so IsNeedAllSign stays true unless the user unticks it.
			Chk_IsAllSign.Checked = true;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// dictionary is keyed by the display text, so choosing one type twice is caught; flag2
			// limits the duplicate message to one showing, and flag stays false after any error.
			Dictionary<string, int> dictionary = new Dictionary<string, int>();
			bool flag = true;
			bool flag2 = false;
			List<CASealInfo> list = new List<CASealInfo>();
			foreach (QZTypeInfo item in tablelayoutpanel1.Controls)
			{
				if (item.comboBox1.SelectedItem != null)
				{
					string a = item.comboBox1.SelectedItem.ToString();
					try
					{
						// For example, "公章" becomes "GZ"; any other text skips the control without
						// counting it.
						if (a == "公章")
						{
							item.caSealInfo.sealtype = "GZ";
						}
						else if (a == "骑缝章")
						{
							item.caSealInfo.sealtype = "QFZ";
						}
						else if (a == "法人章")
						{
							item.caSealInfo.sealtype = "FRZ";
						}
						else
						{
							continue;
						}
						if (dictionary.ContainsKey(a))
						{
							if (!flag2)
							{
								flag = false;
								MsgBox.ShowError("印章类型不能重复选择！");
								flag2 = true;
							}
						}
						else
						{
							dictionary.Add(a, 1);
							list.Add(item.caSealInfo);
						}
						continue;
					}
					catch (Exception)
					{
						flag = false;
						MsgBox.ShowError("请重新选择印章类型！");
						list.Clear();
						continue;
					}
				}
				// Reached only when a control has no selection; shows an error and stops checking
				// the rest.
				flag = false;
				MsgBox.ShowError("请设置需要签章的印章类型！");
				break;
			}
			// Covers the case where no control gave a known type, such as zero controls.
			if (dictionary.Count <= 0)
			{
				flag = false;
				MsgBox.ShowError("请设置需要签章的印章类型！");
			}
			if (flag)
			{
				listCaSealInfos = list;
				IsNeedAllSign = Chk_IsAllSign.Checked;
				// Must run after listCaSealInfos is set, because that list is what gets
				// serialized.
				WriteIniRecordSelect();
				base.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}

		private string ReadIniRecordSelect()
		{
			return Convert.ToString(new Ini(strIniPath).GetValue("RecordType_", dognum));
		}

		private void WriteIniRecordSelect()
		{
			// Same file, section and dognum key that ReadIniRecordSelect reads.
			Ini ini = new Ini(Application.StartupPath + "/dat/Config.ini");
			List<RecordClass> list = new List<RecordClass>();
			foreach (CASealInfo listCaSealInfo in listCaSealInfos)
			{
				RecordClass recordClass = new RecordClass();
				recordClass.index = listCaSealInfo.index;
				recordClass.type = listCaSealInfo.sealtype;
				list.Add(recordClass);
			}
			string value = JSONHelper.JsonSerializer(list);
			ini.SetValue("RecordType_", dognum, value);
		}

		private void button2_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitCheckBox(DSkinCheckBox chBox)
		{
			// Checked shows a blue box with a white tick; unchecked shows a white box.
			if (chBox.Checked)
			{
				chBox.CheckRectBackColorNormal = Color.FromArgb(23, 115, 248);
				chBox.CheckRectBackColorHighLight = Color.FromArgb(23, 115, 248);
				chBox.CheckFlagColor = Color.White;
			}
			else
			{
				chBox.CheckRectBackColorNormal = Color.White;
				chBox.CheckRectBackColorHighLight = Color.White;
			}
		}

		private void Chk_IsAllSign_CheckedChanged(object sender, EventArgs e)
		{
			InitCheckBox(Chk_IsAllSign);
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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(QZTypeCheck));
			panelBottom = new DSkinPanel();
			button2 = new WhiteBlueButton();
			button1 = new BlueButton();
			label1 = new DSkinLabel();
			panel1 = new DSkinPanel();
			dSkinPictureBox1 = new DSkinPictureBox();
			tablelayoutpanel1 = new DSkinTableLayoutPanel();
			Chk_IsAllSign = new DSkinCheckBox();
			base.mainPanel.SuspendLayout();
			panelBottom.SuspendLayout();
			panel1.SuspendLayout();
			SuspendLayout();
			panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
			panTop.Size = new Size(962, 48);
			base.mainPanel.Controls.Add(Chk_IsAllSign);
			base.mainPanel.Controls.Add(panelBottom);
			base.mainPanel.Controls.Add(tablelayoutpanel1);
			base.mainPanel.Controls.Add(panel1);
			base.mainPanel.Size = new Size(962, 502);
			maxBox.BackgroundImage = (Image)componentResourceManager.GetObject("sysBtnMax.BackgroundImage");
			panelBottom.BackColor = Color.Transparent;
			panelBottom.Controls.Add(button2);
			panelBottom.Controls.Add(button1);
			panelBottom.Dock = DockStyle.Bottom;
			panelBottom.Location = new Point(0, 422);
			panelBottom.Name = "panelBottom";
			panelBottom.RightBottom = (Image)componentResourceManager.GetObject("panelBottom.RightBottom");
			panelBottom.Size = new Size(962, 80);
			panelBottom.TabIndex = 2;
			button2.AutoSize = false;
			button2.ButtonBorderWidth = 1;
			button2.Cursor = Cursors.Hand;
			button2.DialogResult = System.Windows.Forms.DialogResult.None;
			button2.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			button2.ForeColor = Color.FromArgb(46, 108, 249);
			button2.HoverColor = Color.FromArgb(245, 248, 255);
			button2.HoverImage = null;
			button2.Location = new Point(503, 12);
			button2.Margin = new Padding(0);
			button2.Name = "button2";
			button2.NormalImage = null;
			button2.PressColor = Color.FromArgb(245, 248, 255);
			button2.PressedImage = null;
			button2.Radius = 4;
			button2.ShowButtonBorder = true;
			button2.Size = new Size(89, 32);
			button2.TabIndex = 1;
			button2.Text = "取消";
			button2.TextAlign = ContentAlignment.MiddleCenter;
			button2.TextInnerPadding = new Padding(13, 6, 13, 5);
			button2.TextPadding = 0;
			button2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			button2.Click += button2_Click;
			button1.BaseColor = Color.FromArgb(46, 108, 249);
			button1.ButtonBorderWidth = 1;
			button1.Cursor = Cursors.Hand;
			button1.DialogResult = System.Windows.Forms.DialogResult.None;
			button1.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			button1.ForeColor = Color.White;
			button1.HoverColor = Color.FromArgb(72, 128, 255);
			button1.HoverImage = null;
			button1.Location = new Point(367, 12);
			button1.Margin = new Padding(0);
			button1.Name = "button1";
			button1.NormalImage = null;
			button1.PressColor = Color.FromArgb(72, 128, 255);
			button1.PressedImage = null;
			button1.Radius = 4;
			button1.ShowButtonBorder = true;
			button1.Size = new Size(89, 32);
			button1.TabIndex = 0;
			button1.Text = "签章";
			button1.TextAlign = ContentAlignment.MiddleCenter;
			button1.TextInnerPadding = new Padding(13, 6, 13, 5);
			button1.TextPadding = 0;
			button1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			button1.Click += button1_Click;
			label1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			label1.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			label1.ForeColor = Color.FromArgb(46, 108, 249);
			label1.Location = new Point(110, 12);
			label1.Name = "label1";
			label1.Size = new Size(358, 24);
			label1.TabIndex = 0;
			label1.Text = "请为每个印章选择印章类型";
			panel1.BackColor = Color.FromArgb(231, 239, 255);
			panel1.Controls.Add(dSkinPictureBox1);
			panel1.Controls.Add(label1);
			panel1.ForeColor = SystemColors.ControlText;
			panel1.Location = new Point(201, 36);
			panel1.Name = "panel1";
			panel1.RightBottom = (Image)componentResourceManager.GetObject("panel1.RightBottom");
			panel1.Size = new Size(544, 48);
			panel1.TabIndex = 0;
			dSkinPictureBox1.Image = Properties.Resources.Vector;
			dSkinPictureBox1.Images = new Image[1]
			{
				Properties.Resources.Vector
			};
			dSkinPictureBox1.Location = new Point(90, 16);
			dSkinPictureBox1.Name = "dSkinPictureBox1";
			dSkinPictureBox1.Size = new Size(16, 16);
			dSkinPictureBox1.TabIndex = 1;
			dSkinPictureBox1.Text = "dSkinPictureBox1";
			tablelayoutpanel1.BackColor = Color.Transparent;
			tablelayoutpanel1.BitmapCache = false;
			tablelayoutpanel1.ColumnCount = 3;
			tablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33f));
			tablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33f));
			tablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33f));
			tablelayoutpanel1.Location = new Point(63, 102);
			tablelayoutpanel1.Name = "tablelayoutpanel1";
			tablelayoutpanel1.Padding = new Padding(10);
			tablelayoutpanel1.RightBottom = null;
			tablelayoutpanel1.RowCount = 1;
			tablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 227f));
			tablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 227f));
			tablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 227f));
			tablelayoutpanel1.Size = new Size(830, 247);
			tablelayoutpanel1.TabIndex = 1;
			Chk_IsAllSign.CheckAlign = ContentAlignment.MiddleLeft;
			Chk_IsAllSign.Checked = false;
			Chk_IsAllSign.CheckFlagColor = Color.FromArgb(93, 151, 2);
			Chk_IsAllSign.CheckFlagColorDisabled = Color.Gray;
			Chk_IsAllSign.CheckRectBackColorDisabled = Color.Silver;
			Chk_IsAllSign.CheckRectBackColorHighLight = Color.FromArgb(246, 239, 219);
			Chk_IsAllSign.CheckRectBackColorNormal = Color.FromArgb(246, 239, 219);
			Chk_IsAllSign.CheckRectBackColorPressed = Color.FromArgb(239, 226, 188);
			Chk_IsAllSign.CheckRectColor = Color.DodgerBlue;
			Chk_IsAllSign.CheckRectColorDisabled = Color.Gray;
			Chk_IsAllSign.CheckRectWidth = 14;
			Chk_IsAllSign.CheckState = CheckState.Unchecked;
			Chk_IsAllSign.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			Chk_IsAllSign.InnerPaddingWidth = 2;
			Chk_IsAllSign.InnerRectInflate = 3;
			Chk_IsAllSign.Location = new Point(397, 375);
			Chk_IsAllSign.Name = "Chk_IsAllSign";
			Chk_IsAllSign.Size = new Size(159, 27);
			Chk_IsAllSign.SpaceBetweenCheckMarkAndText = 3;
			Chk_IsAllSign.TabIndex = 3;
			Chk_IsAllSign.Text = "全部印章不可编辑";
			Chk_IsAllSign.TextColorDisabled = Color.Gray;
			Chk_IsAllSign.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			Chk_IsAllSign.CheckedChanged += Chk_IsAllSign_CheckedChanged;
			base.AutoScaleDimensions = new SizeF(7f, 17f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(962, 550);
			base.CloseBox.Size = new Size(45, 45);
			base.Name = "QZTypeCheck";
			Text = "请选择签署类型";
			base.mainPanel.ResumeLayout(false);
			base.mainPanel.PerformLayout();
			panelBottom.ResumeLayout(false);
			panelBottom.PerformLayout();
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			ResumeLayout(false);
		}
	}
}
