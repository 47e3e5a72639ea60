/*
 * Lists every enterprise of the logged-in user as a choice control and returns OK once the user
 * picks one. Load copies gUser.AllEnterprise and builds one ctrCompanyChoose per entry. Picking
 * one writes it, with its name and guid, into the global user as the current enterprise. The edit
 * event opens the enterprise's page in a modal browser, refreshes the login, and rebuilds the list
 * if the user's enterprise list was replaced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin;
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.Component;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.ProForm
{
	public class frmSelCompany : BaseForm
	{
		/// <summary>
		/// Holds the same list reference as gUser.AllEnterprise, which lets the edit handler detect
		/// a replaced list.
		/// </summary>
		private List<EnterpriseEntity> lstCompanys;

		private IContainer components;

		private ContentLabel lblTip;

		private DSkinFlowLayoutPanel flowCompany;

		public frmSelCompany()
		{
			this.InitializeComponent();
		}

		private void FrmSelCompany_Load(object sender, EventArgs e)
		{
			this.SetControlsStyle();
			this.lstCompanys = AdvanceTBGlobalInfo.gUser.AllEnterprise;
			this.BindDanWei();
		}

		private void BindDanWei()
		{
			// Clears existing controls first so rebinding does not add duplicates.
			bool flag = this.flowCompany.Controls.Count > 0;
			if (flag)
			{
				this.flowCompany.Controls.Clear();
			}
			this.lstCompanys.ForEach(delegate(EnterpriseEntity p)
			{
				ctrCompanyChoose ctrCompanyChoose = new ctrCompanyChoose();
				ctrCompanyChoose.enterprise = p;
				// Ten pixels narrower than the panel, leaving room for the vertical scroll bar.
				ctrCompanyChoose.Size = new Size(this.flowCompany.Width - 10, ctrCompanyChoose.Height);
				ctrCompanyChoose.DoChangeDanwei += new EventHandler<EventArgs>(this.CtrCompany_DoChangeDanwei);
				ctrCompanyChoose.DoToEdit += new EventHandler<EventArgs>(this.CtrCompany_DoToEdit);
				this.flowCompany.Controls.Add(ctrCompanyChoose);
			});
		}

		private void CtrCompany_DoToEdit(object sender, EventArgs e)
		{
			// The sender's string form is used as the company guid in the URL and in the
			// auto-login call.
			string text = sender.ToString();
			string text2 = base.TBContext.BasicDB.BQ_Url + "/webbuilder/signpost/ac56d327ce49453da6389be79899ddf8.jsp?urlflag=1&prefectureguid=" + base.TBContext.PrefectureInfo.basic.prefectureguid + "&productguid=" + base.TBContext.BasicDB.BQ_ProductGuid + "&companyGuid=" + text + "&nexturl=/ywpro/main/jsp/tb/gotoczzx.jsp&areacode=" + base.TBContext.PrefectureInfo.basic.prefectureno;
			// The page URL is passed through the auto-login service, and the result is what the
			// browser opens.
			text2 = new Service_LoginPro(new Dictionary<string, object>()).ApiAutoLoginUrl(text2, text);
			WebBrowserForm webBrowserForm = new WebBrowserForm("完善企业信息", text2, "");
			webBrowserForm.Size = new Size(1280, 760);
			((Form)webBrowserForm).ShowDialog();
			((AlvorioWinLib.Common.BaseForm.frmTabHomeBase)this.frmHomeBase).RefreshLogin();
			// This is a reference comparison, so the list is rebuilt only when the login refresh
			// assigned a new list object.
			bool flag = this.lstCompanys != AdvanceTBGlobalInfo.gUser.AllEnterprise;
			if (flag)
			{
				this.lstCompanys = AdvanceTBGlobalInfo.gUser.AllEnterprise;
				this.BindDanWei();
			}
		}

		private void CtrCompany_DoChangeDanwei(object sender, EventArgs e)
		{
			// The sender is the chosen enterprise; a sender of any other type leaves nowEnterprise
			// null.
			AdvanceTBGlobalInfo.gUser.nowEnterprise = (sender as EnterpriseEntity);
			bool flag = sender != null;
			if (flag)
			{
				AdvanceTBGlobalInfo.gUser.CompanyName = AdvanceTBGlobalInfo.gUser.nowEnterprise.danweiname;
				AdvanceTBGlobalInfo.gUser.DanWeiGuid = AdvanceTBGlobalInfo.gUser.nowEnterprise.danweiguid;
			}
			// Setting OK closes the form when it is shown as a dialog.
			this.DialogResult = DialogResult.OK;
		}

		private void VScrollBar_SizeChanged(object sender, EventArgs e)
		{
			bool visible = this.flowCompany.VerticalScroll.Visible;
			if (visible)
			{
				// Keeps the scroll bar 8 pixels wide and as tall as the panel whenever it is
				// visible.
				this.flowCompany.VScrollBar.Size = new Size(8, this.flowCompany.Height);
			}
		}

		private void SetControlsStyle()
		{
			this.flowCompany.VScrollBar.Fillet = true;
			this.flowCompany.VScrollBar.Width = 8;
			this.flowCompany.VScrollBar.ShowArrow = false;
			this.flowCompany.VScrollBar.BackColor = Color.Transparent;
			this.flowCompany.VScrollBar.ScrollBarNormalColor = Color.FromArgb(186, 220, 239);
			this.flowCompany.VScrollBar.ScrollBarHoverColor = Color.FromArgb(13, 94, 250);
			this.flowCompany.VScrollBar.ScrollBarPressColor = Color.FromArgb(13, 94, 250);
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

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmSelCompany));
			this.lblTip = new ContentLabel();
			this.flowCompany = new DSkinFlowLayoutPanel();
			this.mainPanel.SuspendLayout();
			base.SuspendLayout();
			this.panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
			this.panTop.Size = new Size(400, 48);
			this.mainPanel.Controls.Add(this.flowCompany);
			this.mainPanel.Controls.Add(this.lblTip);
			this.mainPanel.Padding = new Padding(20, 20, 10, 20);
			this.mainPanel.Size = new Size(400, 432);
			this.maxBox.BackgroundImage = (Image)componentResourceManager.GetObject("maxBox.BackgroundImage");
			this.lblTip.AutoEllipsis = true;
			this.lblTip.AutoSize = false;
			this.lblTip.Dock = DockStyle.Top;
			this.lblTip.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblTip.ForeColor = Color.Black;
			this.lblTip.Location = new Point(20, 20);
			this.lblTip.Margin = new Padding(0);
			this.lblTip.Name = "lblTip";
			this.lblTip.Size = new Size(370, 30);
			this.lblTip.TabIndex = 0;
			this.lblTip.Text = "您有多家单位可以登录系统，请选择登录的单位";
			this.lblTip.TextAlign = ContentAlignment.MiddleLeft;
			this.lblTip.TextInnerPadding = new Padding(10, 0, 0, 0);
			this.lblTip.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.flowCompany.BackColor = Color.Transparent;
			this.flowCompany.BitmapCache = false;
			this.flowCompany.Dock = DockStyle.Fill;
			this.flowCompany.Location = new Point(20, 50);
			this.flowCompany.Name = "flowCompany";
			this.flowCompany.RightBottom = (Image)componentResourceManager.GetObject("flowCompany.RightBottom");
			this.flowCompany.Size = new Size(370, 362);
			this.flowCompany.TabIndex = 1;
			base.AutoScaleDimensions = new SizeF(7f, 17f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(400, 480);
			this.CloseBox.Size = new Size(45, 45);
			base.Name = "frmSelCompany";
			base.ShowMaxButton = false;
			base.ShowMinButton = false;
			this.Text = "切换企业";
			base.Load += this.FrmSelCompany_Load;
			this.mainPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
