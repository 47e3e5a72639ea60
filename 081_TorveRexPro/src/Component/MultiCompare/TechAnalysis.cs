/*
 * Hosts a two-pane view with a list of technical PDF nodes on the left and a browser pane on the
 * right that shows the analysis result for the selected node. On load, Operate builds a
 * MultiCompareHelper from mapTBInfo and the TechAnalysisUrl in BasicDB. When IsChanged is set, it
 * zips, uploads and analyzes on worker threads while advancing a progress overlay, and it stops
 * with a message if any step fails. It then fills the list, and choosing an item fetches that
 * node's result through the helper and shows it through InitControl. SetLoadingView toggles
 * EnableControl, so EnableControl must be assigned before the control loads.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using TalreNex.Controls;
using System.Drawing;
using DSkin.Controls;

namespace TorveRex.Pro.Component.MultiCompare
{
	public class TechAnalysis : DSkinUserControl
	{
		public delegate void InitControlDelegate(string url);

		public delegate void SetLoadingViewDelegate(bool ShowLoadingView);

		public Control EnableControl;
		/// <summary>
		/// Starts true, so the first Operate always uploads and analyzes. It is cleared only after
		/// every step succeeds, so a failed run leaves it set.
		/// </summary>
		public bool IsChanged = true;

		private CtrBrowser ctrBrowser;
		private MultiCompareHelper helper;
		/// <summary>
		/// Keyed file info passed to the helper. InitListView reads only the first entry's
		/// TechPDFFileList.
		/// </summary>
		private Dictionary<string, TBFileInfo> m_mapTBInfo;

		private IContainer components;
		protected DSkinPanel mainPanel;
		private DSkinListBox listNode;
		private DSkinPanel panContent;

		public Dictionary<string, TBFileInfo> mapTBInfo { get { return m_mapTBInfo; } set { m_mapTBInfo = value; } }

		public TechAnalysis()
		{
			InitializeComponent();
		}

		private void TechAnalysis_Load(object sender, EventArgs e)
		{
			if (!base.DesignMode)
			{
				Operate();
			}
		}

		/// <summary>
		/// Declared async void so each await frees the UI thread during long steps. Progress
		/// advances through 10, 30, 60, 80 and 100.
		/// </summary>
		private async void Operate()
		{
			// Must come before the DoProcess calls, because this call creates loadingProgress the
			// first time it runs.
			SetLoadingView(true);
			loadingProgress.DoProcess(10, "正在初始化...");
			helper = new MultiCompareHelper();
			helper.TBContext = TBContext.Instance;
			// Runs outside the IsChanged branch because the selection handler later calls
			// GetAnalysisResult on this helper even when upload is skipped.
			helper.Init(mapTBInfo, BasicDB.Instance.TechAnalysisUrl);
            if (IsChanged)
            {
				string zipFile = "";
				loadingProgress.DoProcess(30, "正在上传...");
				zipFile = await Task.Run(GenerateTechZipFile);
				loadingProgress.DoProcess(60, "正在分析...");
				// On failure the method returns before InitListView, so the list stays empty and
				// IsChanged stays true.
				if (!await Task.Run(() => helper.UpLoadTechFile(zipFile)))
				{
					MsgBox.ShowInformation("资源上传失败(技术偏离自动响应仅对数字证书报名电子投标文件有效)");
					loadingProgress.DoProcess(100, "");
					SetLoadingView(false);
					return;
				}
				loadingProgress.DoProcess(80, "正在下载...");
				if (!await Task.Run(Analysis))
				{
					MsgBox.ShowInformation("技术分析-获取服务器资源文件过程中出现异常");
					loadingProgress.DoProcess(100, "");
					SetLoadingView(false);
					return;
				}
				await Task.Delay(1000);
				IsChanged = false;
			}
			// The overlay is not hidden here. SetLoadingView(false) is called from
			// listNode_ItemSelectedChanged instead.
			loadingProgress.DoProcess(100, "正在下载...");
			InitListView();
		}

		private void InitListView()
		{
			foreach (var key in mapTBInfo)
			{
				foreach (TechPDFFile pdffile in key.Value.TechFileInfo.TechPDFFileList)
				{
					ListBoxItem item = new ListBoxItem(pdffile.NodeName, pdffile.NodeFileCatalog);
					listNode.Items.Add(item);
				}
				// Leaves the loop after the first dictionary entry. An empty map adds no items.
				break;
			}
			if (listNode.Items.Count > 0)
			{
				listNode.Items[0].IsSelected = true;
			}
		}

		private void listNode_ItemSelectedChanged(object sender, DSkin.DirectUI.DuiControlEventArgs e)
		{
			DSkin.DirectUI.DuiBaseControl item = listNode.SelectedItem;
			if (item == null) return;
			// The item's Tag string is the key sent to GetAnalysisResult, and the returned string
			// is handed to InitControl as a URL.
			string url = item.Tag.ToString();
			try
			{
				string result = helper.GetAnalysisResult(url);
				InitControl(result);
			}
            catch(Exception ex)
            {
				string msg = ex.Message;
				// Only a message containing that parse-failure text is replaced with a retry hint.
				// After any error the browser is hidden with an empty URL and the item is
				// deselected.
				if(msg.Contains("http报文解析失败"))
                {
					msg = "本地获取分析结果失败，尝试重新获取";
                }
				MsgBox.ShowInformation(msg);
				InitControl("");
				item.IsSelected = false;
			}
			// Runs on both success and failure, so the overlay is hidden after every selection.
			SetLoadingView(false);
		}


		private void InitControl(string url)
		{
			// From a worker thread, it waits until the window handle exists, returns if the
			// control is being disposed, and then re-enters itself on the UI thread through
			// Invoke.
			if (InvokeRequired)
			{
				//解决如果子线程调用本方法时主窗体没有创建成功(Control还没创建Handle) ，Invoke会返回错误"Invoke 或 BeginInvoke 无法在此控件上调用，直到创建该控件的窗口句柄之后"
				while (!this.IsHandleCreated)
				{
					if (this.Disposing || this.IsDisposed) { return; }
				}
				InitControlDelegate d = new InitControlDelegate(this.InitControl);
				Invoke(d, new object[] { url });
			}
			else
			{
				// An empty URL only hides an existing browser and does not dispose it.
				if (string.IsNullOrEmpty(url))
				{
					if (ctrBrowser != null)
					{
						ctrBrowser.Visible = false;
					}
					return;
				}
				// The browser is created once, from the first non-empty URL. Later URLs reuse it
				// through LoadUrl.
				if (ctrBrowser == null)
				{
					ctrBrowser = new CtrBrowser(url);
					ctrBrowser.Dock = DockStyle.Fill;
					panContent.Controls.Add(ctrBrowser);
				}
				else
				{
					ctrBrowser.Visible = true;
					ctrBrowser.LoadUrl(url);
				}
			}
		}

		private LoadingProgress loadingProgress;

		/// <summary>
		/// Creates the overlay once and docks it over the whole control. DoEvents lets it paint
		/// before long work starts, and EnableControl is always set to the opposite of the
		/// overlay's visibility.
		/// </summary>
		public void SetLoadingView(bool ShowLoadingView)
		{
			if (InvokeRequired)
			{
				//解决如果子线程调用本方法时主窗体没有创建成功(Control还没创建Handle) ，Invoke会返回错误"Invoke 或 BeginInvoke 无法在此控件上调用，直到创建该控件的窗口句柄之后"
				while (!this.IsHandleCreated)
				{
					if (this.Disposing || this.IsDisposed) { return; }
				}
				SetLoadingViewDelegate d = new SetLoadingViewDelegate(SetLoadingView);
				Invoke(d, new object[] { ShowLoadingView });
			}
			else
			{
				if (loadingProgress == null)
				{
					loadingProgress = new LoadingProgress();
					loadingProgress.ProcessInfo = "Initializing...";
					loadingProgress.Dock = DockStyle.Fill;
					this.Controls.Add(loadingProgress);
				}
				if (ShowLoadingView)
				{
					loadingProgress.Visible = true;
					loadingProgress.BringToFront();
					Application.DoEvents();
				}
				else
				{
					loadingProgress.Visible = false;
					loadingProgress.SendToBack();
				}
				EnableControl.Enabled = !ShowLoadingView;
			}
		}

		private string GenerateTechZipFile()
		{
			return helper.GenerateTechZipFile();
		}

		private bool Analysis()
		{
			return helper.Analysis();
		}

		/// <summary>
		/// Disposes the browser before calling base.Dispose(true), which reaches the Dispose(bool)
		/// override below.
		/// </summary>
		public void Dispose()
		{
			if (ctrBrowser != null)
			{
				ctrBrowser.Dispose();
			}
			base.Dispose(disposing: true);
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
		/// panContent is added before listNode, so listNode takes its 164-pixel left strip first
		/// and panContent fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TechAnalysis));
			mainPanel = new DSkinPanel();
			panContent = new DSkinPanel();
			listNode = new DSkinListBox();
			mainPanel.SuspendLayout();
			((ISupportInitialize)listNode).BeginInit();
			SuspendLayout();
			// 
			// mainPanel
			// 
			mainPanel.BackColor = Color.White;
			mainPanel.Controls.Add(panContent);
			mainPanel.Controls.Add(listNode);
			mainPanel.Dock = DockStyle.Fill;
			mainPanel.Location = new Point(0, 0);
			mainPanel.Margin = new Padding(2);
			mainPanel.Name = "mainPanel";
			mainPanel.RightBottom = (Image)resources.GetObject("mainPanel.RightBottom");
			mainPanel.Size = new Size(867, 521);
			mainPanel.TabIndex = 0;
			// 
			// panContent
			// 
			panContent.BackColor = Color.Transparent;
			panContent.Dock = DockStyle.Fill;
			panContent.Location = new Point(164, 0);
			panContent.Name = "panContent";
			panContent.RightBottom = (Image)resources.GetObject("panContent.RightBottom");
			panContent.Size = new Size(703, 521);
			panContent.TabIndex = 0;
			panContent.Text = "";
			// 
			// listNode
			// 
			listNode.BackColor = Color.Transparent;
			listNode.Borders.RightColor = Color.FromArgb(224, 224, 224);
			listNode.Dock = DockStyle.Left;
			listNode.Location = new Point(0, 0);
			listNode.Name = "listNode";
			listNode.ScrollBarWidth = 12;
			listNode.SelectionMode = SelectionModes.One;
			listNode.Size = new Size(164, 521);
			listNode.TabIndex = 1;
			listNode.Value = 0D;
			listNode.ItemSelectedChanged += new EventHandler<DSkin.DirectUI.DuiControlEventArgs>(listNode_ItemSelectedChanged);
			// 
			// TechAnalysis
			// 
			AutoScaleDimensions = new SizeF(6F, 12F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			Controls.Add(mainPanel);
			Margin = new Padding(2);
			Name = "TechAnalysis";
			Size = new Size(867, 521);
			Load += new EventHandler(TechAnalysis_Load);
			mainPanel.ResumeLayout(false);
			((ISupportInitialize)listNode).EndInit();
			ResumeLayout(false);
		}
	}
}
