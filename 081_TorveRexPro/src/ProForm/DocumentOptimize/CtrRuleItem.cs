/*
 * Builds one rule-group panel. On Load it shows the group title from checkMenu, then adds, for
 * each second-level entry, a heading label followed by one DdlPointTemplate per check point into
 * flowPanelPoint. After loading, each resize of that panel stretches headings and templates to its
 * width and sets the control's height from it. checkMenu must be assigned before Load fires.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.Bizlogic.Entities;

namespace TorveRex.Pro.ProForm.DocumentOptimize
{
	public class CtrRuleItem : DSkinUserControl
	{
		public CheckMenu1 checkMenu;

		public Dictionary<string, string> dicDW;

		public bool LoadFinish;

		private IContainer components;

		protected ContentLabel lblPointName1;

		protected DSkinFlowLayoutPanel flowPanelPoint;

		protected RedStarLabel redLblNotice;


		public CtrRuleItem()
		{
			InitializeComponent();
		}

		protected virtual void CtrRuleItem_Load(object sender, EventArgs e)
		{
			lblPointName1.Text = checkMenu.目录名;
			string text = "";
			foreach (CheckMenu2 objDir in checkMenu.二级目录)
			{
				ContentLabel contentLabel = new ContentLabel();
				// The "二级目录" name prefix is what FlowPanelPoint_SizeChanged matches to find the
				// headings it widens.
				contentLabel.Name = "二级目录" + objDir.目录名;
				contentLabel.Text = objDir.目录名;
				contentLabel.Width = flowPanelPoint.Width;
				contentLabel.Height = 35;
				contentLabel.TextInnerPadding = new Padding(30, 0, 0, 0);
				contentLabel.Font = new Font("Microsoft YaHei", 16f, GraphicsUnit.Pixel);
				contentLabel.ForeColor = Color.Black;
				DuiPictureBox item = new DuiPictureBox
				{
					AutoSize = false,
					Dock = DockStyle.Left,
					Image = Pro.Properties.Resources.oneFileIconT1,
					Location = new Point(0, 0),
					Size = new Size(30, 35),
					SizeMode = PictureBoxSizeMode.CenterImage
				};
				contentLabel.DUIControls.Add(item);
				contentLabel.TextAlign = ContentAlignment.MiddleLeft;
				flowPanelPoint.Controls.Add(contentLabel);
				foreach (CheckPoint objItem in objDir.检测点)
				{
					DdlPointTemplate ddlPointTemplate = new DdlPointTemplate();
					ddlPointTemplate.Name = "检测点" + objItem.NodeCode;
					ddlPointTemplate.Tag = objItem;
					flowPanelPoint.Controls.Add(ddlPointTemplate);
					// Only node codes "123" or "137" set the notice. The text is overwritten, so
					// any number of matches gives the same message, and with no match the notice
					// is set to an empty string.
					if (objItem.NodeCode == "123" || objItem.NodeCode == "137")
					{
						text = "温馨提示：招标文件深圳公共资源交易中心电子文档编制系统V3.94.0，如果检出时请忽略这个报错问题！";
					}
				}
			}
			redLblNotice.Text = text;
			// LoadFinish must be set before the manual resize call; otherwise
			// FlowPanelPoint_SizeChanged returns early and the new children keep their
			// creation-time sizes.
			LoadFinish = true;
			FlowPanelPoint_SizeChanged(flowPanelPoint, EventArgs.Empty);
		}

		private void FlowPanelPoint_SizeChanged(object sender, EventArgs e)
		{
			if (!LoadFinish)
			{
				return;
			}
			foreach (object control in flowPanelPoint.Controls)
			{
				if (control is DdlPointTemplate)
				{
					((DdlPointTemplate)control).TotalWidth = flowPanelPoint.Width;
					((DdlPointTemplate)control).ChangeSize();
				}
				if (control is ContentLabel && ((ContentLabel)control).Name.StartsWith("二级目录"))
				{
					((ContentLabel)control).Width = flowPanelPoint.Width;
				}
			}
			// A 400-pixel panel gives a 480-pixel control; 65 of the 80 extra pixels are the
			// 35-pixel title plus 15 pixels of padding above and below.
			base.Height = flowPanelPoint.Height + 80;
		}

		/// <summary>
		/// Walks the panel's children in order and keeps each non-null template value, so the list
		/// can be empty.
		/// </summary>
		public List<CheckPoint> GetCheckedPoint()
		{
			List<CheckPoint> list = new List<CheckPoint>();
			foreach (Control control in flowPanelPoint.Controls)
			{
				if (control is DdlPointTemplate)
				{
					CheckPoint value = ((DdlPointTemplate)control).getValue();
					if (value != null)
					{
						list.Add(value);
					}
				}
			}
			return list;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pro.ProForm.DocumentOptimize.CtrRuleItem));
			this.lblPointName1 = new TalreNex.Controls.ContentLabel();
			this.flowPanelPoint = new DSkin.Controls.DSkinFlowLayoutPanel();
			this.redLblNotice = new TalreNex.Controls.RedStarLabel();
			base.SuspendLayout();
			this.lblPointName1.AutoEllipsis = true;
			this.lblPointName1.AutoSize = false;
			this.lblPointName1.Borders.LeftColor = System.Drawing.Color.FromArgb(10, 100, 190);
			this.lblPointName1.Borders.LeftWidth = 4;
			this.lblPointName1.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPointName1.Font = new System.Drawing.Font("Microsoft YaHei", 16f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblPointName1.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
			this.lblPointName1.Location = new System.Drawing.Point(30, 15);
			this.lblPointName1.Margin = new System.Windows.Forms.Padding(0);
			this.lblPointName1.Name = "lblPointName1";
			this.lblPointName1.Size = new System.Drawing.Size(690, 35);
			this.lblPointName1.TabIndex = 2;
			this.lblPointName1.Text = "投标须知前附表";
			this.lblPointName1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPointName1.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.lblPointName1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.flowPanelPoint.AutoSize = true;
			this.flowPanelPoint.BackColor = System.Drawing.Color.Transparent;
			this.flowPanelPoint.BitmapCache = false;
			this.flowPanelPoint.Dock = System.Windows.Forms.DockStyle.Top;
			this.flowPanelPoint.Location = new System.Drawing.Point(30, 50);
			this.flowPanelPoint.Name = "flowPanelPoint";
			this.flowPanelPoint.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowPanelPoint.RightBottom")));
			this.flowPanelPoint.Size = new System.Drawing.Size(690, 0);
			this.flowPanelPoint.TabIndex = 3;
			this.flowPanelPoint.SizeChanged += new System.EventHandler(FlowPanelPoint_SizeChanged);
			this.redLblNotice.AutoSize = false;
			this.redLblNotice.Font = new System.Drawing.Font("Microsoft YaHei", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.redLblNotice.ForeColor = System.Drawing.Color.FromArgb(255, 11, 11);
			this.redLblNotice.Location = new System.Drawing.Point(162, 15);
			this.redLblNotice.Margin = new System.Windows.Forms.Padding(0);
			this.redLblNotice.Name = "redLblNotice";
			this.redLblNotice.Size = new System.Drawing.Size(533, 35);
			this.redLblNotice.TabIndex = 4;
			this.redLblNotice.Text = "";
			this.redLblNotice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.redLblNotice);
			base.Controls.Add(this.flowPanelPoint);
			base.Controls.Add(this.lblPointName1);
			base.Name = "CtrRuleItem";
			base.Padding = new System.Windows.Forms.Padding(30, 15, 30, 15);
			base.Size = new System.Drawing.Size(750, 614);
			base.Load += new System.EventHandler(CtrRuleItem_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private class CodeItem
		{
			public string codeText { get; set; }

			public string codeValue { get; set; }
		}
	}
}
