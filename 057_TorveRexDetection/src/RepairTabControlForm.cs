/*
 * Hosts a two-tab wizard. On tab 0, dSkinPanelTop swaps between a platform-selection page and a
 * CA-insert page; tab 1 holds the detection page that runs the check. ShowLoad picks the starting
 * page from TBContext.PrefecturePlatformInfo, and ShowToolBox sets up the ZSQL tile from the child
 * app state. Inserting a CA or skipping it goes through DoCheck, which builds the detection page
 * and moves to tab 1; that page's OK event returns to tab 0 with a fresh insert page. The three
 * page fields are shared state, each null until built, and ControlDispose disposes whichever ones
 * exist.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Business;
using TorveRex.Bizlogic.DataSqlModel;
using TorveRex.Bizlogic.DataSqlModel.Helper;
using TorveRex.Bizlogic.Entity.BaseModel;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.ModelBusiness;
using TorveRex.Bizlogic.ModelBusiness.Helper;
using TorveRex.Detection.Business;
using TorveRex.Detection.Business.Detection;
using TorveRex.Detection.Common;
using TorveRex.Detection.Detector;
using TorveRex.Detection.Detector.RuleDetector;
using TorveRex.Detection.Detector.RuleDetector.FixZSQL;
using TorveRex.Detection.Detector.RuleDetector.SignatureSealDetector;
using TorveRex.Detection.Entity;
using TorveRex.Detection.Properties;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using MessageObject;

namespace TorveRex.Detection
{
	public class RepairTabControlForm: BaseForm
	{
		/// <summary>
		/// Built on the first ShowSelectPage and reused afterwards, so its event handlers are
		/// attached only once.
		/// </summary>
		private TorveRex.Detection.Component.PlatFormSelectPageNew selectPage;

		/// <summary>
		/// Null until the first SelectPage_NextHandler. DoCheck clears it, and CloseHandler
		/// replaces it with a new instance wired to the same three handlers.
		/// </summary>
		protected TorveRex.Detection.Component.CAInsertPageSecondEdition insertPage;

		/// <summary>
		/// Set while a check is shown on tab 1; CloseHandler aborts its thread and clears it.
		/// </summary>
		private TorveRex.Detection.Component.DetectionPageSecondEdition decPage;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.PictureBox picLine;

		protected DSkin.Controls.DSkinTabControl tabControlMain;

		private DSkin.Controls.DSkinTabPage tabPageSelectFile;

		private DSkin.Controls.DSkinTabPage tabPageAnalysis;

		protected DSkin.Controls.DSkinPanel panBottom1;

		private DSkin.Controls.DSkinPanel panBar;

		private DSkin.Controls.DSkinPanel dSkinPanelTop;

		private DSkin.Controls.DSkinLabel lblInsertCA;

		private DSkin.Controls.DSkinPictureBox dSkinPictureBox2;

		private DSkin.Controls.DSkinPanel tab1PanBar;

		protected DSkin.Controls.DSkinPanel tab1PanBottom;

		protected DSkin.Controls.DSkinPanel panBottom;

		private DSkin.Controls.DSkinPictureBox ZSQLstate;

		protected DSkin.Controls.DSkinPanel functionZSQL;

		private DSkin.Controls.DSkinFlowLayoutPanel Functions;

		private DSkin.Controls.DSkinPictureBox dSkinPictureBox1;

		private DSkin.Controls.DSkinLabel dSkinLabel1;

		public RepairTabControlForm()
		{
			InitializeComponent();
		}

		public override void ShowLoad()
		{
			// Skips page building when the form is open in the designer.
			if (base.DesignMode)
			{
				return;
			}
			// When the context already has a platform with a non-empty guid, the selection page is
			// skipped and the CA-insert step opens directly.
			if (base.TBContext.PrefecturePlatformInfo != null && !string.IsNullOrEmpty(base.TBContext.PrefecturePlatformInfo.platformguid))
			{
				SelectPage_NextHandler(null, null);
			}
			else
			{
				ShowSelectPage();
			}
			ShowToolBox();
		}

		public void ShowToolBox()
		{
			// 未安装 hides the whole ZSQL tile and 已认证 shows the ZSQLstate badge. Any other state
			// keeps the designer defaults: tile visible, badge hidden.
			ModuleHelper.ChildAppInfo childAppState = ModuleHelper.GetChildAppState(StringPool.Get(1822), base.TBContext, StringPool.Get(1856));
			if (childAppState.ChildAppState == ModuleHelper.ChildAppState.未安装)
			{
                functionZSQL.Visible = false;
			}
			else if (childAppState.ChildAppState == ModuleHelper.ChildAppState.已认证)
			{
				ZSQLstate.Visible = true;
			}
		}

		private void ShowSelectPage()
		{
			if (selectPage == null)
			{
				selectPage = new TorveRex.Detection.Component.PlatFormSelectPageNew();
                selectPage.TBContext = base.TBContext;
				selectPage.NextHandler += SelectPage_NextHandler;
				selectPage.CancelHandler += SelectPage_CancelHandler;
				selectPage.Dock = System.Windows.Forms.DockStyle.Fill;
			}
			// Clearing before Add keeps a single page in the shared top panel. The removed page is
			// only detached and stays in its field.
			dSkinPanelTop.Controls.Clear();
			dSkinPanelTop.Controls.Add(selectPage);
		}

		protected virtual void SelectPage_NextHandler(object sender, System.EventArgs e)
		{
			// The first call only builds, wires and shows the insert page, then returns. Later
			// calls rerun InitData on the existing page, show panBottom1 and reset IsChangeSize.
			if (insertPage == null)
			{
				insertPage = new TorveRex.Detection.Component.CAInsertPageSecondEdition();
				insertPage.TBContext = base.TBContext;
				insertPage.InsertCAHandler += InsertPage_InsertCAHandler;
				insertPage.SkipHandler += InsertPage_SkipHandler;
				insertPage.SwitchHandler += InsertPage_SwitchHandler;
				insertPage.Dock = System.Windows.Forms.DockStyle.Fill;
				dSkinPanelTop.Controls.Clear();
				dSkinPanelTop.Controls.Add(insertPage);
				return;
			}
			insertPage.InitData();
			dSkinPanelTop.Controls.Clear();
			panBottom1.Visible = true;
			dSkinPanelTop.Controls.Add(insertPage);
			insertPage.IsChangeSize = false;
		}

		protected void InsertPage_InsertCAHandler(object sender, System.EventArgs e)
		{
			DoCheck();
		}

		private void InsertPage_SkipHandler(object sender, System.EventArgs e)
		{
			DoCheck(NoCACheck: true);
		}

		private void DoCheck(bool NoCACheck = false)
		{
			// VIP modules must pass CheckUserType with the user's cert number and application
			// guid. A failed check returns before any page changes.
			if (base.moduleItem.IfVIP)
			{
				LoginParams param =default(LoginParams);
				param.CertSN = AdvanceTBGlobalInfo.gUser.CertDogNum;
				param.ApplicationGuid = ModuleHelper.GetApplicationGuid(StringPool.Get(1856));
				if (!base.frmHomeBase.CheckUserType(param))
				{
					return;
				}
			}
			// Clearing the field makes the next SelectPage_NextHandler build a new insert page.
			insertPage = null;
			// OKHandler routes the detection page's completion to CloseHandler. NoCACheck is true
			// only when reached through InsertPage_SkipHandler.
			decPage = base.TBContext.GetExtType<TorveRex.Detection.Component.DetectionPageSecondEdition>(null);
			decPage.Dock = System.Windows.Forms.DockStyle.Fill;
			decPage.lblInsertCA.Text = StringPool.Get(1884);
			decPage.OKHandler += CloseHandler;
			decPage.NoCACheck = NoCACheck;
			tab1PanBar.Controls.Clear();
			tab1PanBar.Controls.Add(decPage);
			// Index 1 is tabPageAnalysis, whose tab1PanBar now holds decPage.
			tabControlMain.SelectedIndex = 1;
		}

		public override bool OnPrepareClose()
		{
			// Stops the IPC check server before the base close logic runs.
			Function.KillIPCCheckServer();
			return base.OnPrepareClose();
		}

		private void CloseHandler(object sender, System.EventArgs e)
		{
			// The detection page's thread is stopped before the reference is released.
			if (decPage != null)
			{
				decPage.AbortThread();
				decPage = null;
			}
			// Tab 0 restarts from a new CA step, wired with the same handlers
			// SelectPage_NextHandler attaches.
			insertPage = new TorveRex.Detection.Component.CAInsertPageSecondEdition();
			insertPage.TBContext = base.TBContext;
			insertPage.InsertCAHandler += InsertPage_InsertCAHandler;
			insertPage.SkipHandler += InsertPage_SkipHandler;
			insertPage.SwitchHandler += InsertPage_SwitchHandler;
			insertPage.Dock = System.Windows.Forms.DockStyle.Fill;
			dSkinPanelTop.Controls.Clear();
			dSkinPanelTop.Controls.Add(insertPage);
			tabControlMain.SelectedIndex = 0;
		}

		private void InsertPage_SwitchHandler(object sender, System.EventArgs e)
		{
			// Hides the bottom tile area while the selection page is showing.
			// SelectPage_CancelHandler and the later-call path of SelectPage_NextHandler make it
			// visible again.
			panBottom1.Visible = false;
			ShowSelectPage();
		}

		private void SelectPage_CancelHandler(object sender, System.EventArgs e)
		{
			// Cancel goes back to the existing insert page; with no insert page yet, the selection
			// page stays up.
			if (insertPage != null)
			{
				panBottom1.Visible = true;
				dSkinPanelTop.Controls.Clear();
				dSkinPanelTop.Controls.Add(insertPage);
				insertPage.IsChangeSize = false;
			}
		}

		private void functionZSQL_Click(object sender, System.EventArgs e)
		{
			// Only an 已认证 state requires CheckUserType, here with the guid from StringPool entry
			// 1822 and no cert number. Other states open ZSQLForm directly.
			ModuleHelper.ChildAppInfo childAppState = ModuleHelper.GetChildAppState(StringPool.Get(1822), base.TBContext, StringPool.Get(1856));
			if (childAppState.ChildAppState == ModuleHelper.ChildAppState.已认证)
			{
				LoginParams param =default(LoginParams);
				param.ApplicationGuid = ModuleHelper.GetApplicationGuid(StringPool.Get(1822));
				if (!base.frmHomeBase.CheckUserType(param))
				{
					return;
				}
			}
			ZSQLForm zSQLForm = new ZSQLForm();
			zSQLForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			zSQLForm.BringToFront();
			// ShowDialog blocks this form until ZSQLForm closes.
			zSQLForm.ShowDialog();
		}

		public override void ControlDispose()
		{
			// Controls.Clear elsewhere only detaches pages, so the pages still held in fields are
			// disposed here.
			if (insertPage != null)
			{
				insertPage.Dispose();
			}
			if (decPage != null)
			{
				decPage.Dispose();
			}
			if (selectPage != null)
			{
				selectPage.Dispose();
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
		/// The 1x1 fixed ItemSize leaves the tab headers almost no room, so pages change only
		/// through SelectedIndex. Every child of the ZSQL tile routes Click to functionZSQL_Click.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(TorveRex.Detection.RepairTabControlForm));
			tabControlMain = new DSkin.Controls.DSkinTabControl();
			tabPageSelectFile = new DSkin.Controls.DSkinTabPage();
			panBar = new DSkin.Controls.DSkinPanel();
			dSkinPanelTop = new DSkin.Controls.DSkinPanel();
			panBottom1 = new DSkin.Controls.DSkinPanel();
			panBottom = new DSkin.Controls.DSkinPanel();
			Functions = new DSkin.Controls.DSkinFlowLayoutPanel();
			functionZSQL = new DSkin.Controls.DSkinPanel();
			dSkinLabel1 = new DSkin.Controls.DSkinLabel();
			dSkinPictureBox1 = new DSkin.Controls.DSkinPictureBox();
			ZSQLstate = new DSkin.Controls.DSkinPictureBox();
			dSkinPictureBox2 = new DSkin.Controls.DSkinPictureBox();
			picLine = new System.Windows.Forms.PictureBox();
			lblInsertCA = new DSkin.Controls.DSkinLabel();
			tabPageAnalysis = new DSkin.Controls.DSkinTabPage();
			tab1PanBottom = new DSkin.Controls.DSkinPanel();
			tab1PanBar = new DSkin.Controls.DSkinPanel();
			((System.Windows.Forms.Control)mainPanel).SuspendLayout();
			((System.Windows.Forms.Control)tabControlMain).SuspendLayout();
			((System.Windows.Forms.Control)tabPageSelectFile).SuspendLayout();
			((System.Windows.Forms.Control)panBar).SuspendLayout();
			((System.Windows.Forms.Control)panBottom1).SuspendLayout();
			((System.Windows.Forms.Control)panBottom).SuspendLayout();
			((System.Windows.Forms.Control)Functions).SuspendLayout();
			((System.Windows.Forms.Control)functionZSQL).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)picLine).BeginInit();
			((System.Windows.Forms.Control)tabPageAnalysis).SuspendLayout();
			((System.Windows.Forms.Control)this).SuspendLayout();
			// 
			// panTop
			// 
			panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
			((System.Windows.Forms.Control)panTop).Size = new System.Drawing.Size(1202, 48);
			// 
			// mainPanel
			// 
			((System.Windows.Forms.Control)mainPanel).Controls.Add(tabControlMain);
			((System.Windows.Forms.Control)mainPanel).Size = new System.Drawing.Size(1202, 681);
			// 
			// maxBox
			// 
			((System.Windows.Forms.Control)maxBox).BackgroundImage = (System.Drawing.Image)componentResourceManager.GetObject(StringPool.Get(256));
			// 
			// tabControlMain
			// 
			((System.Windows.Forms.Control)tabControlMain).BackColor = System.Drawing.Color.White;
			tabControlMain.BitmapCache = false;
			((System.Windows.Forms.Control)tabControlMain).Controls.Add(tabPageSelectFile);
			((System.Windows.Forms.Control)tabControlMain).Controls.Add(tabPageAnalysis);
			tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			tabControlMain.HoverBackColors = new System.Drawing.Color[1]
			{
			System.Drawing.Color.FromArgb(224, 224, 224)
			};
			tabControlMain.ItemBackgroundImage = null;
			tabControlMain.ItemBackgroundImageHover = null;
			tabControlMain.ItemBackgroundImageSelected = null;
			((System.Windows.Forms.TabControl)tabControlMain).ItemSize = new System.Drawing.Size(1, 1);
			((System.Windows.Forms.Control)tabControlMain).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)tabControlMain).Margin = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)tabControlMain).Name = StringPool.Get(2678);
			tabControlMain.NormalBackColors = new System.Drawing.Color[1]
			{
			System.Drawing.Color.FromArgb(100, 128, 128, 128)
			};
			tabControlMain.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
			tabControlMain.SelectedBackColors = new System.Drawing.Color[1]
			{
			System.Drawing.Color.White
			};
			tabControlMain.SelectedBottomLineColor = System.Drawing.Color.FromArgb(64, 158, 255);
			tabControlMain.SelectedBottomLineHeight = 2u;
			((System.Windows.Forms.Control)tabControlMain).Size = new System.Drawing.Size(1202, 681);
			((System.Windows.Forms.TabControl)tabControlMain).SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			((System.Windows.Forms.Control)tabControlMain).TabIndex = 10;
			tabControlMain.UpdownBtnArrowNormalColor = System.Drawing.Color.Black;
			tabControlMain.UpdownBtnArrowPressColor = System.Drawing.Color.Gray;
			tabControlMain.UpdownBtnBackColor = System.Drawing.Color.White;
			tabControlMain.UpdownBtnBorderColor = System.Drawing.Color.Black;
			// 
			// tabPageSelectFile
			// 
			((System.Windows.Forms.Control)tabPageSelectFile).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Control)tabPageSelectFile).Controls.Add(panBar);
			((System.Windows.Forms.Control)tabPageSelectFile).Controls.Add(panBottom1);
			((System.Windows.Forms.Control)tabPageSelectFile).Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.TabPage)tabPageSelectFile).Location = new System.Drawing.Point(0, 25);
			((System.Windows.Forms.Control)tabPageSelectFile).Margin = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)tabPageSelectFile).Name = StringPool.Get(2120);
			((System.Windows.Forms.Control)tabPageSelectFile).Size = new System.Drawing.Size(1202, 656);
			((System.Windows.Forms.TabPage)tabPageSelectFile).TabIndex = 0;
			tabPageSelectFile.TabItemImage = null;
			((System.Windows.Forms.Control)tabPageSelectFile).Text = StringPool.Get(2158);
			// 
			// panBar
			// 
			((System.Windows.Forms.Control)panBar).BackColor = System.Drawing.Color.FromArgb(239, 246, 251);
			((System.Windows.Forms.Control)panBar).BackgroundImage = TorveRex.Detection.Properties.Resources.statusbarbackground;
			((System.Windows.Forms.Control)panBar).BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			((System.Windows.Forms.Control)panBar).Controls.Add(dSkinPanelTop);
			panBar.Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.Control)panBar).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)panBar).Name = StringPool.Get(570);
			panBar.RightBottom = (System.Drawing.Image)componentResourceManager.GetObject(StringPool.Get(586));
			((System.Windows.Forms.Control)panBar).Size = new System.Drawing.Size(1202, 447);
			((System.Windows.Forms.Control)panBar).TabIndex = 4;
			// 
			// dSkinPanelTop
			// 
			((System.Windows.Forms.Control)dSkinPanelTop).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
			((System.Windows.Forms.Control)dSkinPanelTop).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)dSkinPanelTop).BackgroundImage = TorveRex.Detection.Properties.Resources.statusbarbackground;
			((System.Windows.Forms.Control)dSkinPanelTop).BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			((System.Windows.Forms.Control)dSkinPanelTop).Location = new System.Drawing.Point(22, 22);
			((System.Windows.Forms.Control)dSkinPanelTop).Name = StringPool.Get(2188);
			dSkinPanelTop.RightBottom = (System.Drawing.Image)componentResourceManager.GetObject(StringPool.Get(2218));
			((System.Windows.Forms.Control)dSkinPanelTop).Size = new System.Drawing.Size(1158, 403);
			((System.Windows.Forms.Control)dSkinPanelTop).TabIndex = 3;
			// 
			// panBottom1
			// 
			((System.Windows.Forms.Control)panBottom1).BackColor = System.Drawing.Color.FromArgb(239, 246, 251);
			((System.Windows.Forms.Control)panBottom1).Controls.Add(panBottom);
			panBottom1.Dock = System.Windows.Forms.DockStyle.Bottom;
			((System.Windows.Forms.Control)panBottom1).Location = new System.Drawing.Point(0, 447);
			((System.Windows.Forms.Control)panBottom1).Name = StringPool.Get(2272);
			panBottom1.RightBottom = (System.Drawing.Image)componentResourceManager.GetObject(StringPool.Get(2296));
			((System.Windows.Forms.Control)panBottom1).Size = new System.Drawing.Size(1202, 209);
			((System.Windows.Forms.Control)panBottom1).TabIndex = 3;
			((System.Windows.Forms.Control)panBottom1).Text = StringPool.Get(824);
			// 
			// panBottom
			// 
			((System.Windows.Forms.Control)panBottom).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
			((System.Windows.Forms.Control)panBottom).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)panBottom).Controls.Add(Functions);
			((System.Windows.Forms.Control)panBottom).Controls.Add(picLine);
			((System.Windows.Forms.Control)panBottom).Controls.Add(lblInsertCA);
			((System.Windows.Forms.Control)panBottom).Location = new System.Drawing.Point(22, 0);
			((System.Windows.Forms.Control)panBottom).Name = StringPool.Get(756);
			panBottom.RightBottom = (System.Drawing.Image)componentResourceManager.GetObject(StringPool.Get(778));
			((System.Windows.Forms.Control)panBottom).Size = new System.Drawing.Size(1158, 187);
			((System.Windows.Forms.Control)panBottom).TabIndex = 4;
			((System.Windows.Forms.Control)panBottom).Text = StringPool.Get(824);
			// 
			// Functions
			// 
			((System.Windows.Forms.Control)Functions).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
			((System.Windows.Forms.ScrollableControl)Functions).AutoScroll = true;
			((System.Windows.Forms.Control)Functions).BackColor = System.Drawing.Color.White;
			Functions.BitmapCache = false;
			((System.Windows.Forms.Control)Functions).Controls.Add(functionZSQL);
			((System.Windows.Forms.Control)Functions).Location = new System.Drawing.Point(0, 50);
			((System.Windows.Forms.Control)Functions).Name = StringPool.Get(2344);
			((System.Windows.Forms.Control)Functions).Padding = new System.Windows.Forms.Padding(10, 8, 0, 0);
			Functions.RightBottom = (System.Drawing.Image)componentResourceManager.GetObject(StringPool.Get(2366));
			((System.Windows.Forms.Control)Functions).Size = new System.Drawing.Size(1158, 137);
			((System.Windows.Forms.Control)Functions).TabIndex = 25;
			((System.Windows.Forms.Control)Functions).Text = StringPool.Get(824);
			// 
			// functionZSQL
			// 
			((System.Windows.Forms.Control)functionZSQL).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)functionZSQL).BackgroundImage = TorveRex.Detection.Properties.Resources.yiny;
			((System.Windows.Forms.Control)functionZSQL).Controls.Add(dSkinLabel1);
			((System.Windows.Forms.Control)functionZSQL).Controls.Add(dSkinPictureBox1);
			((System.Windows.Forms.Control)functionZSQL).Controls.Add(ZSQLstate);
			((System.Windows.Forms.Control)functionZSQL).Controls.Add(dSkinPictureBox2);
			functionZSQL.Cursor = System.Windows.Forms.Cursors.Hand;
			((System.Windows.Forms.Control)functionZSQL).Location = new System.Drawing.Point(13, 11);
			((System.Windows.Forms.Control)functionZSQL).Name = StringPool.Get(2412);
			functionZSQL.RightBottom = (System.Drawing.Image)componentResourceManager.GetObject(StringPool.Get(2440));
			((System.Windows.Forms.Control)functionZSQL).Size = new System.Drawing.Size(230, 115);
			((System.Windows.Forms.Control)functionZSQL).TabIndex = 24;
			((System.Windows.Forms.Control)functionZSQL).Text = StringPool.Get(824);
			((System.Windows.Forms.Control)functionZSQL).Click += new System.EventHandler(functionZSQL_Click);
			// 
			// dSkinLabel1
			// 
			((System.Windows.Forms.Control)dSkinLabel1).BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			((System.Windows.Forms.Control)dSkinLabel1).Cursor = System.Windows.Forms.Cursors.Hand;
			((System.Windows.Forms.Control)dSkinLabel1).Font = new System.Drawing.Font(StringPool.Get(328), 16f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			((System.Windows.Forms.Control)dSkinLabel1).ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)dSkinLabel1).Location = new System.Drawing.Point(77, 48);
			((System.Windows.Forms.Control)dSkinLabel1).Name = StringPool.Get(2492);
			((System.Windows.Forms.Control)dSkinLabel1).Size = new System.Drawing.Size(72, 24);
			((System.Windows.Forms.Control)dSkinLabel1).TabIndex = 26;
			((System.Windows.Forms.Control)dSkinLabel1).Text = StringPool.Get(2518);
			((System.Windows.Forms.Control)dSkinLabel1).Click += new System.EventHandler(functionZSQL_Click);
			// 
			// dSkinPictureBox1
			// 
			((System.Windows.Forms.Control)dSkinPictureBox1).BackgroundImage = TorveRex.Detection.Properties.Resources.cleartb;
			((System.Windows.Forms.Control)dSkinPictureBox1).BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			((System.Windows.Forms.Control)dSkinPictureBox1).Cursor = System.Windows.Forms.Cursors.Hand;
			dSkinPictureBox1.Image = null;
			dSkinPictureBox1.Images = new System.Drawing.Image[1];
			((System.Windows.Forms.Control)dSkinPictureBox1).Location = new System.Drawing.Point(34, 43);
			((System.Windows.Forms.Control)dSkinPictureBox1).Name = StringPool.Get(2530);
			((System.Windows.Forms.Control)dSkinPictureBox1).Size = new System.Drawing.Size(28, 28);
			((System.Windows.Forms.Control)dSkinPictureBox1).TabIndex = 24;
			((System.Windows.Forms.Control)dSkinPictureBox1).Click += new System.EventHandler(functionZSQL_Click);
			// 
			// ZSQLstate
			// 
			((System.Windows.Forms.Control)ZSQLstate).BackgroundImage = TorveRex.Detection.Properties.Resources.VIP;
			((System.Windows.Forms.Control)ZSQLstate).BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			((System.Windows.Forms.Control)ZSQLstate).Cursor = System.Windows.Forms.Cursors.Hand;
			ZSQLstate.Image = null;
			ZSQLstate.Images = new System.Drawing.Image[1];
			((System.Windows.Forms.Control)ZSQLstate).Location = new System.Drawing.Point(180, 16);
			((System.Windows.Forms.Control)ZSQLstate).Name = StringPool.Get(2566);
			((System.Windows.Forms.Control)ZSQLstate).Size = new System.Drawing.Size(29, 15);
			((System.Windows.Forms.Control)ZSQLstate).TabIndex = 23;
			((System.Windows.Forms.Control)ZSQLstate).Visible = false;
			((System.Windows.Forms.Control)ZSQLstate).Click += new System.EventHandler(functionZSQL_Click);
			// 
			// dSkinPictureBox2
			// 
			((System.Windows.Forms.Control)dSkinPictureBox2).BackgroundImage = TorveRex.Detection.Properties.Resources.Vector;
			((System.Windows.Forms.Control)dSkinPictureBox2).BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			((System.Windows.Forms.Control)dSkinPictureBox2).Cursor = System.Windows.Forms.Cursors.Hand;
			dSkinPictureBox2.Image = null;
			dSkinPictureBox2.Images = new System.Drawing.Image[1];
			((System.Windows.Forms.Control)dSkinPictureBox2).Location = new System.Drawing.Point(59, 31);
			((System.Windows.Forms.Control)dSkinPictureBox2).Name = StringPool.Get(2588);
			((System.Windows.Forms.Control)dSkinPictureBox2).Size = new System.Drawing.Size(21, 20);
			((System.Windows.Forms.Control)dSkinPictureBox2).TabIndex = 25;
			((System.Windows.Forms.Control)dSkinPictureBox2).Click += new System.EventHandler(functionZSQL_Click);
			// 
			// picLine
			// 
			picLine.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			picLine.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
			picLine.Location = new System.Drawing.Point(0, 45);
			picLine.Name = StringPool.Get(2624);
			picLine.Size = new System.Drawing.Size(1158, 3);
			picLine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			picLine.TabIndex = 22;
			picLine.TabStop = false;
			// 
			// lblInsertCA
			// 
			((System.Windows.Forms.Control)lblInsertCA).BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			((System.Windows.Forms.Control)lblInsertCA).Font = new System.Drawing.Font(StringPool.Get(328), 16f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			((System.Windows.Forms.Control)lblInsertCA).ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)lblInsertCA).Location = new System.Drawing.Point(20, 15);
			((System.Windows.Forms.Control)lblInsertCA).Name = StringPool.Get(2642);
			((System.Windows.Forms.Control)lblInsertCA).Size = new System.Drawing.Size(55, 24);
			((System.Windows.Forms.Control)lblInsertCA).TabIndex = 17;
			((System.Windows.Forms.Control)lblInsertCA).Text = StringPool.Get(2668);
			// 
			// tabPageAnalysis
			// 
			((System.Windows.Forms.Control)tabPageAnalysis).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Control)tabPageAnalysis).Controls.Add(tab1PanBottom);
			((System.Windows.Forms.Control)tabPageAnalysis).Controls.Add(tab1PanBar);
			((System.Windows.Forms.Control)tabPageAnalysis).Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.TabPage)tabPageAnalysis).Location = new System.Drawing.Point(0, 1);
			((System.Windows.Forms.Control)tabPageAnalysis).Margin = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)tabPageAnalysis).Name = StringPool.Get(1900);
			((System.Windows.Forms.Control)tabPageAnalysis).Size = new System.Drawing.Size(1202, 680);
			((System.Windows.Forms.TabPage)tabPageAnalysis).TabIndex = 1;
			tabPageAnalysis.TabItemImage = null;
			((System.Windows.Forms.Control)tabPageAnalysis).Text = StringPool.Get(1934);
			// 
			// tab1PanBottom
			// 
			((System.Windows.Forms.Control)tab1PanBottom).BackColor = System.Drawing.Color.Transparent;
			tab1PanBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			((System.Windows.Forms.Control)tab1PanBottom).Location = new System.Drawing.Point(0, 679);
			((System.Windows.Forms.Control)tab1PanBottom).Name = StringPool.Get(1964);
			tab1PanBottom.RightBottom = (System.Drawing.Image)componentResourceManager.GetObject(StringPool.Get(1994));
			((System.Windows.Forms.Control)tab1PanBottom).Size = new System.Drawing.Size(1202, 1);
			((System.Windows.Forms.Control)tab1PanBottom).TabIndex = 3;
			((System.Windows.Forms.Control)tab1PanBottom).Text = StringPool.Get(824);
			// 
			// tab1PanBar
			// 
			((System.Windows.Forms.Control)tab1PanBar).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Control)tab1PanBar).BackgroundImage = TorveRex.Detection.Properties.Resources.statusbarbackground;
			((System.Windows.Forms.Control)tab1PanBar).BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			tab1PanBar.Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.Control)tab1PanBar).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)tab1PanBar).Name = StringPool.Get(2048);
			tab1PanBar.RightBottom = (System.Drawing.Image)componentResourceManager.GetObject(StringPool.Get(2072));
			((System.Windows.Forms.Control)tab1PanBar).Size = new System.Drawing.Size(1202, 680);
			((System.Windows.Forms.Control)tab1PanBar).TabIndex = 2;
			// 
			// RepairTabControlForm
			// 
			((System.Windows.Forms.ContainerControl)this).AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			((System.Windows.Forms.Form)this).ClientSize = new System.Drawing.Size(1202, 729);
			base.CloseBox.Size = new System.Drawing.Size(45, 45);
			((System.Windows.Forms.Control)this).Name = StringPool.Get(2710);
			((System.Windows.Forms.Control)this).Text = StringPool.Get(952);
			((System.Windows.Forms.Control)mainPanel).ResumeLayout(false);
			((System.Windows.Forms.Control)tabControlMain).ResumeLayout(false);
			((System.Windows.Forms.Control)tabPageSelectFile).ResumeLayout(false);
			((System.Windows.Forms.Control)panBar).ResumeLayout(false);
			((System.Windows.Forms.Control)panBottom1).ResumeLayout(false);
			((System.Windows.Forms.Control)panBottom).ResumeLayout(false);
			((System.Windows.Forms.Control)panBottom).PerformLayout();
			((System.Windows.Forms.Control)Functions).ResumeLayout(false);
			((System.Windows.Forms.Control)functionZSQL).ResumeLayout(false);
			((System.Windows.Forms.Control)functionZSQL).PerformLayout();
			((System.ComponentModel.ISupportInitialize)picLine).EndInit();
			((System.Windows.Forms.Control)tabPageAnalysis).ResumeLayout(false);
			((System.Windows.Forms.Control)this).ResumeLayout(false);
		}
	}
}
