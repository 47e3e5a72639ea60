/*
 * Hosts the check page of a system detection tool, which runs its checks in a separate client
 * process and shows each result as it arrives. The constructor registers an IPC server channel
 * whose ChannelQueue singleton receives the client's messages, and the page polls the static
 * ChannelQueue.qMsg queue for them. On load, a first client run returns the check list as XML,
 * which becomes one row control per check plus a hidden "wrong" copy of each. A check run starts a
 * second client on a background thread, and its results are posted through the captured
 * SynchronizationContext to SetCheckOrFixUserControlsImage on the UI thread. That method advances
 * the progress bar, updates the matching controls and, on the final key, switches to the repair or
 * success header that the buttons then act on.
 */
using CO5sEPhCP6SpH4XhV2;
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Profile;
using TorveRex.Detection.Common;
using TorveRex.Detection.Common.Repair;
using TorveRex.Detection.Properties;
using AlvorioWinLib.Common;
using l2vD8Fitdl8qSVEp19;
using MessageObject;
using MessageObject.Bizlogic;
using MessageObject.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using LinkLabel = System.Windows.Forms.LinkLabel;
using static TorveRex.Bizlogic.Golobal;

namespace TorveRex.Detection.Component
{
	public class DetectionPageNew : DSkinUserControl
	{
		/// <summary>
		/// Signature used to marshal InitUserControls back onto the UI thread through Invoke.
		/// </summary>
		public delegate void InitUserControlsCallBack(object state);

		/// <summary>
		/// Signature used to marshal CheckRepairSuccess onto the UI thread.
		/// </summary>
		private delegate void RepairCallBack();

		/// <summary>
		/// One channel per process; StartServer replaces it each time a page is constructed.
		/// </summary>
		protected static IpcServerChannel channel;

		/// <summary>
		/// RunArgs is assigned only here, so the IndexOf tests against the same qZdWvqGMnV(6684)
		/// text in InitAutoCheck and skBtnMainCk_Click always find a match.
		/// </summary>
		private string RunArgs = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6684);

		/// <summary>
		/// Prefix of every check row control's Name; appending a result key to it is how
		/// SetCheckOrFixUserControlsImage finds the row for that result.
		/// </summary>
		private static string CHECKITEM_CONTROL_PREFNAME = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10858);

		/// <summary>
		/// Used by FilterCheckRequest: one control is touched every 7 tenths of the worker's
		/// progress range.
		/// </summary>
		private int BarStep = 7;

		/// <summary>
		/// Poll limit for InitUserControls: 600 polls with a 100 ms sleep each gives roughly one
		/// minute before the client is killed.
		/// </summary>
		protected int MAXLISTEN = 600;

		private BackgroundWorker bkWorker = new BackgroundWorker();

		/// <summary>
		/// Set by ShowRepairTopPage, ShowExeptionPage and SuccessPage to record which header the
		/// last result produced.
		/// </summary>
		private bool needRepair;

		/// <summary>
		/// Text appended into the client's command argument in MyCheck; holds a fixed value or the
		/// PIN typed into InputForm.
		/// </summary>
		protected string CAPwd = "";

		/// <summary>
		/// While false, a check or repair is under way and ReturnHomePage_Click leaves the rows and
		/// progress bar alone.
		/// </summary>
		protected bool homePageFlag = true;

		/// <summary>
		/// Count of results handled in the current run; reset in MyCheck and used as the numerator
		/// of the progress fraction.
		/// </summary>
		protected int Int_CurrentCheckStep;

		/// <summary>
		/// Captured in InitFrm on the constructing thread, so posts from the check thread run on
		/// the UI thread.
		/// </summary>
		protected SynchronizationContext m_SyncContext;

		/// <summary>
		/// Latest result per check key for the current run; read by ShowRepairTopPage and
		/// CountFailedCheck and cleared by ReturnHomePage_Click.
		/// </summary>
		private Dictionary<string, IpcMsg> CheckStatusDic = new Dictionary<string, IpcMsg>();

		/// <summary>
		/// When true, the CA step is skipped: StartNormalCheck goes straight to the check and the
		/// default visibility mode hides the qZdWvqGMnV(7700) group.
		/// </summary>
		public bool NoCACheck;

		/// <summary>
		/// Visibility mode passed to SetCheckOrFixUserControlsVisible before each run.
		/// </summary>
		private string HasChoose = "";

		/// <summary>
		/// Number of rows in the groups counted by GetCheckCount; shown in the success text.
		/// </summary>
		private int CheckCount;

		/// <summary>
		/// Check list returned by the first client run; its first table drives the row controls and
		/// the progress denominator, so it must be loaded before any result arrives.
		/// </summary>
		private DataSet dt_CheckList;

		/// <summary>
		/// Suffix that marks the hidden "wrong" copy of a row in both its Name and GroupName.
		/// </summary>
		private static string Name_Wrong = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10874);

		/// <summary>
		/// Set when a PIN was entered in StartNormalCheck, or when skBtnMainCk_Click had no sender
		/// and no IPC flag; skBtnMainCk_Click consumes it to start CheckActive.
		/// </summary>
		private bool readyCheckIPC;

		/// <summary>
		/// Reused for both the check thread and the download-wait thread, so it holds whichever was
		/// started last.
		/// </summary>
		private Thread CheckThread;

		/// <summary>
		/// Message currently taken from the queue by MyCheck; shared field written by the check
		/// thread.
		/// </summary>
		protected KeyValuePair<string, IpcMsg> CkResult;

		/// <summary>
		/// Link label built in InitUpdateIE and added to panCheckTop.
		/// </summary>
		private LinkLabel UpdateIE = new LinkLabel();

		/// <summary>
		/// Label named in InitUpdateIE; btnRepair_Click finds it in panCheckTop.Controls by that
		/// name after adding it.
		/// </summary>
		private Label downloadTips = new Label();

		private IContainer components;

		private DSkinPanel skCheckPage;

		private DSkinPanel skPanelCkItemsBack;

		private DSkinPanel skPanelTop;

		private BlueButton btnReCheck;

		private DSkinPanel skPanelCkItems;

		private DSkinHtmlLabel lblResultInfo;

		private DSkinPictureBox picSuccess;

		private Panel skPanelMiddle;

		private DSkinPanel panCheckTop;

		private DSkinLabel lblPercent;

		private DSkinLabel lblInfo;

		private DSkinProgressBar skProBarCk;

		private DSkinPictureBox picBoxIndetection;

		private DSkinPanel checkPanBottom;

		private DSkinLabel lblExample;

		private DSkinPictureBox picNormal;

		private DSkinLabel lblNormal;

		private DSkinLabel lblError;

		private DSkinPictureBox picError;

		private DSkinPanel panProcessBar;

		private BlueButton btnRepair;

		private BlueButton btnOK;

		private DSkinLabel lblPlatform;

		private DSkinPanel panPlatform;

		private DSkinToolTip dSkinToolTip;

		private BlueButton btnSwitchPlatform;

		/// <summary>
		/// Raised by btnOK on the success header; the host decides what OK does.
		/// </summary>
		public event EventHandler OKHandler;

		/// <summary>
		/// Raised by the platform switch button; the host performs the switch.
		/// </summary>
		public event EventHandler CheckSwitchPlatformHandler;

		/// <summary>
		/// The order matters: configuration must be loaded before StartServer reads the product
		/// name, the channel must exist before any client process is launched, and InitFrm must run
		/// on the UI thread to capture its SynchronizationContext.
		/// </summary>
		public DetectionPageNew()
		{
			NJOADhoFiIhdt67r9V.eTILuhizJnZdP();
			DetectionContext.Instance.InitConfigParam();
			Function.KillProcess();
			StartServer();
			InitializeComponent();
			InitFrm();
		}

		/// <summary>
		/// Skipped in the designer so no client process or channel work happens at design time.
		/// </summary>
		private void DetectionPage_Load(object sender, EventArgs e)
		{
			if (!DesignMode)
			{
				InitData();
				// Queued on the thread pool, but InitUserControls immediately re-invokes itself on
				// the UI thread once the handle exists.
				ThreadPool.QueueUserWorkItem(InitUserControls);
				InitUpdateIE();
			}
		}

		/// <summary>
		/// Shows the current platform name, puts the same text in a tooltip because the label
		/// truncates with an ellipsis, and records the name as the last checked platform.
		/// </summary>
		public void InitData()
		{
			lblPlatform.Text = string.Format(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6704), TBContext.Instance.PrefecturePlatformInfo.platformname);
			ToolTip toolTip = dSkinToolTip;
			toolTip.SetToolTip(lblPlatform, lblPlatform.Text);
			new ProPlatformHistory().SaveLastCheckPlatform(TBContext.Instance.PrefecturePlatformInfo.platformname);
		}

		/// <summary>
		/// Starts a check without a sender, so skBtnMainCk_Click takes its IPC branch instead of
		/// treating it as a button press.
		/// </summary>
		private void InitAutoCheck()
		{
			if (RunArgs.IndexOf(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6684)) > -1)
			{
				skBtnMainCk_Click(null, null);
			}
		}

		/// <summary>
		/// Wires the background worker's DoWork and completion handlers.
		/// </summary>
		private void InitFrm()
		{
			m_SyncContext = SynchronizationContext.Current;
			bkWorker.WorkerReportsProgress = true;
			bkWorker.WorkerSupportsCancellation = true;
			bkWorker.DoWork += DoWork;
			bkWorker.RunWorkerCompleted += CompleteWork;
		}

		/// <summary>
		/// Registers an IPC server channel named after the product, restricted to the current
		/// Windows user, and exposes ChannelQueue as a singleton so that every client connection
		/// feeds one queue.
		/// </summary>
		private static void StartServer()
		{
			string prodName = DetectionContext.Instance.PRODUCT_NAME_EN;
			// An empty product name would give an unnamed pipe, so construction fails here with a
			// DeException instead.
			if (prodName == "")
			{
				throw new DeException(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6724), mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6732));
			}
			IpcServerChannel pcp = (IpcServerChannel)ChannelServices.GetChannel(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6752));
			// Unregisters an already registered channel with that name so that a new page can
			// register its own.
			if (pcp != null)
			{
				ChannelServices.UnregisterChannel(pcp);
			}
			Dictionary<string, object> channelProps = new Dictionary<string, object>();
			channelProps["name"] = prodName;
			channelProps["portName"] = prodName;
			using (WindowsIdentity currentUser = WindowsIdentity.GetCurrent())
			{
				// authorizedGroup limits who may connect to the pipe; here it is the account
				// running the page.
				channelProps["authorizedGroup"] = currentUser.Name;
			}
			channel = new IpcServerChannel(channelProps, null);
			ChannelServices.RegisterChannel(channel, ensureSecurity: false);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(ChannelQueue), mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6776), WellKnownObjectMode.Singleton);
		}

		/// <summary>
		/// Runs the client once to fetch the check list and draw the rows, then starts the
		/// automatic check.
		/// </summary>
		private void InitUserControls(object state)
		{
			if (InvokeRequired)
			{
				// Busy-waits until the handle exists, giving up if the control is disposed first,
				// because Invoke needs a handle.
				while (!IsHandleCreated)
				{
					if (base.Disposing || base.IsDisposed)
					{
						return;
					}
				}
				InitUserControlsCallBack method = InitUserControls;
				object[] args = new object[1] { null };
				Invoke(method, args);
				return;
			}
			Process pClient = null;
			IPCHelper.CallIPCServer(out pClient, mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6810));
			bool DictContinue = true;
			int RunTimeCount = 0;
			// Polls every 100 ms until the list arrives, the client cannot be launched, or
			// MAXLISTEN polls pass; a dequeued message with any other key is dropped.
			while (DictContinue && pClient != null && RunTimeCount < MAXLISTEN)
			{
				Queue<KeyValuePair<string, IpcMsg>> qMsg = ChannelQueue.qMsg;
				if (qMsg != null && qMsg.Count > 0)
				{
					KeyValuePair<string, IpcMsg> PopKVPair = default(KeyValuePair<string, IpcMsg>);
					PopKVPair = qMsg.Dequeue();
					if (PopKVPair.Key == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6810))
					{
						string xml = PopKVPair.Value.rtnMsg;
						dt_CheckList = FileOpi.ConvertXMLToDataSet(xml);
						DictContinue = false;
						// Normal rows are drawn before the wrong copies; each call adds its
						// controls to skPanelCkItems.
						DrawCheckItems(dt_CheckList.Tables[0]);
						DrawWrongCheckItems(dt_CheckList.Tables[0]);
					}
				}
				Thread.Sleep(100);
				RunTimeCount++;
			}
			// DictContinue is false only when the list arrived, so the method waits for the client
			// to finish before continuing.
			if (!DictContinue)
			{
				pClient.WaitForExit();
			}
			else if (pClient != null && !pClient.HasExited)
			{
				pClient.Kill();
				m_SyncContext.Post(SetCheckOrFixUserControlsImage, new KeyValuePair<string, bool>(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6080), true));
			}
			// Runs even after a timeout, so the check is attempted without a drawn list.
			InitAutoCheck();
		}

		/// <summary>
		/// Builds one title control per distinct group and one row control per check in that group,
		/// all docked to the top of skPanelCkItems.
		/// </summary>
		private void DrawCheckItems(DataTable dt)
		{
			// dtGroup holds only the single distinct group column, so dataRow[0] below is the same
			// value as dataRow[qZdWvqGMnV(6838)].
			DataTable dtGroup = dt.DefaultView.ToTable(distinct: true, mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6838));
			List<Control> compentList = new List<Control>();
			skCheckPage.SuspendLayout();
			skPanelCkItems.SuspendLayout();
			skPanelCkItems.Padding = new Padding(30, 10, 30, 10);
			foreach (DataRow dataRow in dtGroup.Rows)
			{
				TitleUserControl titleUserControl = new TitleUserControl(true);
				titleUserControl.Dock = DockStyle.Top;
				titleUserControl.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6852) + dataRow[mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6838)];
				titleUserControl.GroupName = dataRow[mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6838)].ToString();
				bool isnoca = dataRow[0].ToString() == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6888);
				// The label drops the first character of the group value, so a group value must
				// have at least one character.
				titleUserControl.setControlChildLabel(dataRow[0].ToString().Substring(1));
				titleUserControl.ForeColor = Color.FromArgb(255, 255, 0, 0);
				compentList.Add(titleUserControl);
				string filter = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6904) + Convert.ToString(dataRow[0]) + mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6924);
				// Selects the group's rows with a filter made from the group value, sorted by
				// qZdWvqGMnV(6932).
				DataRow[] last = dt.Select(filter, mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6932));
				// Starting shade depends on row-count parity, then alternates per row; for 3 rows
				// it starts false and gives false, true, false.
				bool backcolor = last.Length % 2 == 0;
				DataRow[] array = last;
				foreach (DataRow dataRow2 in array)
				{
					CheckOrFixUserControlsNew checkOrFixUserControls = new CheckOrFixUserControlsNew();
					string checkname2 = dataRow2[mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6940)].ToString();
					// Keeps only the text after the last dot of the check name, so "a.b.Check"
					// becomes "Check"; that short name must match the result key used later.
					checkname2 = checkname2.Substring(checkname2.LastIndexOf('.') + 1);
					checkOrFixUserControls.Margin = new Padding(4);
					checkOrFixUserControls.Name = CHECKITEM_CONTROL_PREFNAME + checkname2;
					checkOrFixUserControls.Dock = DockStyle.Top;
					checkOrFixUserControls.GroupName = dataRow[0].ToString();
					checkOrFixUserControls.SetLabel1(dataRow2[mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6954)].ToString());
					checkOrFixUserControls.ChangeBackColor(backcolor);
					// Rows in the qZdWvqGMnV(6888) group are manual checks: they get a repair
					// action bound to the check name.
					if (isnoca)
					{
						checkOrFixUserControls.ismanualcheck = true;
						checkOrFixUserControls.BindRepairClick(checkname2);
					}
					compentList.Add(checkOrFixUserControls);
					backcolor = !backcolor;
				}
			}
			// Docking to the top stacks each added control above the previous ones, so the list is
			// reversed to show titles and rows in table order.
			compentList.Reverse();
			foreach (Control control in compentList)
			{
				skPanelCkItems.Controls.Add(control);
			}
			skPanelCkItems.ResumeLayout(false);
			skCheckPage.ResumeLayout(false);
		}

		/// <summary>
		/// Adds a single title and a hidden copy of every row outside the qZdWvqGMnV(6888) group; a
		/// copy is shown by SetCheckOrFixUserControlsImage only when its check did not return 1.
		/// </summary>
		private void DrawWrongCheckItems(DataTable dt)
		{
			DataTable dtGroup = dt.DefaultView.ToTable(distinct: true, mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6838));
			List<Control> compentList = new List<Control>();
			skCheckPage.SuspendLayout();
			skPanelCkItems.SuspendLayout();
			TitleUserControl titleUserControl = new TitleUserControl(true);
			titleUserControl.Dock = DockStyle.Top;
			titleUserControl.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6970);
			titleUserControl.setControlChildLabel(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7018));
			titleUserControl.ForeColor = Color.FromArgb(255, 255, 0, 0);
			compentList.Add(titleUserControl);
			foreach (DataRow dataRow in dtGroup.Rows)
			{
				if (dataRow[0].ToString() != mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6888))
				{
					string filter = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6904) + Convert.ToString(dataRow[0]) + mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6924);
					DataRow[] last = dt.Select(filter, mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6932));
					bool backcolor = last.Length % 2 == 0;
					DataRow[] array = last;
					foreach (DataRow dataRow2 in array)
					{
						CheckOrFixUserControlsNew checkOrFixUserControls = new CheckOrFixUserControlsNew();
						string checkname2 = dataRow2[mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6940)].ToString();
						checkname2 = checkname2.Substring(checkname2.LastIndexOf('.') + 1);
						checkOrFixUserControls.Margin = new Padding(4);
						// The Name_Wrong suffix in Name and GroupName keeps these copies out of
						// the name lookup for normal rows and out of the group filters in
						// SetCheckOrFixUserControlsVisible.
						checkOrFixUserControls.Name = CHECKITEM_CONTROL_PREFNAME + checkname2 + Name_Wrong;
						checkOrFixUserControls.GroupName = dataRow[0].ToString() + Name_Wrong;
						checkOrFixUserControls.Dock = DockStyle.Top;
						checkOrFixUserControls.Visible = false;
						checkOrFixUserControls.Label1Color = ColorTranslator.FromHtml(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7032));
						checkOrFixUserControls.SetLabel1(dataRow2[mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6954)].ToString());
						checkOrFixUserControls.ChangeBackColor(backcolor);
						compentList.Add(checkOrFixUserControls);
						backcolor = !backcolor;
					}
				}
			}
			compentList.Reverse();
			foreach (Control control in compentList)
			{
				skPanelCkItems.Controls.Add(control);
			}
			skPanelCkItems.ResumeLayout(false);
			skCheckPage.ResumeLayout(false);
		}

		/// <summary>
		/// Worker body for bkWorker; stores ProcessProgress's return value as the result.
		/// </summary>
		public void DoWork(object sender, DoWorkEventArgs e)
		{
			e.Result = ProcessProgress(bkWorker, e);
		}

		/// <summary>
		/// Shows the value with a suffix; above 1000 a fixed text is shown instead.
		/// </summary>
		private void ChangeAbovePictureBox(int percent)
		{
			lblPercent.Text = ((percent > 1000) ? mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7056) : (percent + mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7050)));
		}

		/// <summary>
		/// Steps i from 0 to 1000 with a 1 ms pause, reporting each step and calling
		/// FilterCheckRequest on every tenth; returns -1 whether it finishes or is cancelled.
		/// </summary>
		private int ProcessProgress(object sender, DoWorkEventArgs e)
		{
			for (int i = 0; i <= 1000; i++)
			{
				if (bkWorker.CancellationPending)
				{
					e.Cancel = true;
					return -1;
				}
				if (i % 10 == 0)
				{
					FilterCheckRequest(i);
				}
				bkWorker.ReportProgress(i);
				Thread.Sleep(1);
			}
			return -1;
		}

		/// <summary>
		/// Scales i to 0–100 and acts only on multiples of BarStep; for i = 140, 14 % 7 == 0, so
		/// the control named qZdWvqGMnV(7068) + "2" is updated.
		/// </summary>
		private void FilterCheckRequest(int i)
		{
			i /= 10;
			if (i % BarStep == 0)
			{
				foreach (Control control2 in skPanelCkItems.Controls)
				{
					if (control2.Name.Equals(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7068) + i / BarStep))
					{
						((CheckOrFixUserControlsNew)control2).AsyncSetImage(0);
					}
				}
			}
		}

		/// <summary>
		/// Completion handler; it only reads the cancellation flag.
		/// </summary>
		public void CompleteWork(object sender, RunWorkerCompletedEventArgs e)
		{
			bool canceld = e.Cancelled;
		}

		/// <summary>
		/// With a sender (a button press) or the IPC flag, the full CA flow runs; otherwise
		/// readyCheckIPC is set and the check starts directly.
		/// </summary>
		private void skBtnMainCk_Click(object sender, EventArgs e)
		{
			skBtnMainCk_Before();
			bool UseIPC = RunArgs.IndexOf(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6684)) > -1;
			if (sender != null || UseIPC)
			{
				StartNormalCheck();
			}
			else
			{
				readyCheckIPC = true;
			}
			// Also catches the PIN path of StartNormalCheck, which sets readyCheckIPC instead of
			// starting the check itself.
			if (readyCheckIPC)
			{
				readyCheckIPC = false;
				CheckActive();
			}
		}

		/// <summary>
		/// Chooses the CA mode, sets CAPwd and starts CheckActive, or leaves starting to
		/// skBtnMainCk_Click when a PIN was entered.
		/// </summary>
		private void StartNormalCheck()
		{
			skBtnMainCk_Before();
			// No CA dialog when HasControl equals qZdWvqGMnV(70) or CA checking is already off;
			// GetCheckCount then counts with its Ignore default.
			if (DetectionContext.Instance.HasControl.Equals(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(70)) || NoCACheck)
			{
				CAPwd = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7116);
				CheckActive();
				GetCheckCount();
				return;
			}
			CAExistForm cAExistForm = new CAExistForm();
			cAExistForm.StartPosition = FormStartPosition.CenterParent;
			DialogResult dialogResult = cAExistForm.ShowDialog(this);
			// The dialog result picks which groups count toward CheckCount; Cancel or any other
			// result counts none.
			GetCheckCount(dialogResult);
			Thread.Sleep(100);
			// Ignore switches to no-CA mode for this and later runs; skBtnMainCk_Before runs again
			// so the visibility reflects NoCACheck before the check starts.
			if (dialogResult == DialogResult.Ignore)
			{
				if (HasChoose.Contains(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7132)))
				{
					HasChoose = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7150);
				}
				CAPwd = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7188);
				NoCACheck = true;
				skBtnMainCk_Before();
				CheckActive();
			}
			else
			{
				if (dialogResult != DialogResult.OK)
				{
					// Any result other than OK or Ignore ends here without starting a check.
					return;
				}
				cAExistForm.Dispose();
				// This key type needs no PIN; the check starts after a 3 second pause.
				if (DetectionContext.Instance.KeyType == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(70))
				{
					CAPwd = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7188);
					Thread.Sleep(3000);
					CheckActive();
					return;
				}
				string pin = "";
				InputForm childForm = new InputForm();
				childForm.StartPosition = FormStartPosition.CenterParent;
				childForm.ShowDialog(this);
				if (childForm.DialogResult == DialogResult.OK)
				{
					pin = childForm.UserPin;
					// Only an OK on the PIN form stores the PIN and arms readyCheckIPC; cancelling
					// leaves no check started.
					CAPwd = pin;
					readyCheckIPC = true;
					childForm.Dispose();
				}
			}
		}

		/// <summary>
		/// Resets the header to the in-progress look, hides result buttons, records the run time
		/// and starts the check thread.
		/// </summary>
		private void CheckActive()
		{
			panCheckTop.BackColor = Color.FromArgb(57, 122, 245);
			picBoxIndetection.Image = Resources.computer;
			lblResultInfo.Visible = false;
			btnReCheck.Visible = false;
			btnRepair.Visible = false;
			btnOK.Visible = false;
			panProcessBar.Visible = true;
			RegHelper.SaveRecTime();
			DoIPCCheck(null);
		}

		/// <summary>
		/// Clears homePageFlag so that resets are ignored while the check thread runs.
		/// </summary>
		private void DoIPCCheck(object state)
		{
			homePageFlag = false;
			InvokeCheckThread(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7204));
		}

		/// <summary>
		/// Runs MyCheck on a background STA thread, so it does not keep the process alive at exit.
		/// </summary>
		private void InvokeCheckThread(object state)
		{
			(CheckThread = new Thread((ThreadStart)delegate
			{
				MyCheck(state);
			})).IsBackground = true;
			CheckThread.SetApartmentState(ApartmentState.STA);
			CheckThread.Start();
		}

		/// <summary>
		/// Launches the check client and reads its results from the queue until the final key
		/// reports true or the client exits, posting each result to the UI thread, then builds the
		/// report and re-enables repair buttons.
		/// </summary>
		protected virtual void MyCheck(object execType)
		{
			bool exitRecurse = true;
			int RunTimeCount = 0;
			Int_CurrentCheckStep = 0;
			Process pClient = null;
			Dictionary<string, IpcMsg> CKResultsDict = new Dictionary<string, IpcMsg>();
			// The client argument carries CAPwd followed by a suffix chosen by NoCACheck.
			IPCHelper.CallIPCServer(out pClient, mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7218) + CAPwd + ((!NoCACheck) ? mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7264) : mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7272)));
			while (exitRecurse)
			{
				Queue<KeyValuePair<string, IpcMsg>> rMsg = ChannelQueue.qMsg;
				if (rMsg != null && rMsg.Count > 0)
				{
					CkResult = rMsg.Peek();
					// Only messages with head qZdWvqGMnV(7280) are taken; any other message stays
					// at the front and the loop waits 100 ms before peeking again.
					if (CkResult.Value.msgHead.Equals(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7280)))
					{
						rMsg.Dequeue();
					}
					else
					{
						Thread.Sleep(100);
						continue;
					}
					m_SyncContext.Post(SetCheckOrFixUserControlsImage, CkResult);
					if (CkResult.Key.Equals(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6058)) && CkResult.Value.IsTrue())
					{
						// The final key qZdWvqGMnV(6058) with a true value ends the loop; its UI
						// update was already posted.
						exitRecurse = false;
					}
					// Keeps only the latest result for a repeated key.
					if (CKResultsDict.ContainsKey(CkResult.Key))
					{
						CKResultsDict.Remove(CkResult.Key);
					}
					CKResultsDict.Add(CkResult.Key, CkResult.Value);
				}
				// After the client exits, results still queued are drained the same way, then
				// RunTimeCount is pushed past MAXLISTEN to record that the loop ended on exit.
				if (pClient.HasExited)
				{
					while ((rMsg != null) && (exitRecurse != false))
					{
						if (rMsg.Count > 0)
						{
							CkResult = rMsg.Peek();
							if (CkResult.Value.msgHead.Equals(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7280)))
							{
								rMsg.Dequeue();
							}
							else
							{
								Thread.Sleep(100);
								continue;
							}
							m_SyncContext.Post(SetCheckOrFixUserControlsImage, CkResult);
							if (CkResult.Key.Equals(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6058)) && CkResult.Value.IsTrue())
							{
								exitRecurse = false;
							}
							CKResultsDict[CkResult.Key] = CkResult.Value;
						}
						else
						{
							break;
						}
						Thread.Sleep(100);
					}
					RunTimeCount = MAXLISTEN + 1;
					break;
				}
				Thread.Sleep(100);
			}
			// Report receives the latest value of every key seen in this run.
			ReportBuilder.BuildReport(CKResultsDict);
			// RunTimeCount is changed only by the exit branch, so a value below MAXLISTEN means
			// the loop ended on the final key and the client is waited for.
			if (RunTimeCount < MAXLISTEN)
			{
				pClient.WaitForExit();
			}
			else if (pClient != null && !pClient.HasExited)
			{
				pClient.Kill();
				m_SyncContext.Post(SetCheckOrFixUserControlsImage, new KeyValuePair<string, bool>(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6080), true));
			}
			// Posted after all result posts, so it runs after every row has had its repair button
			// set.
			m_SyncContext.Post(SetBtnRepairEnable, null);
			// When the thread's state equals qZdWvqGMnV(7294), the run is checked as a repair
			// verification.
			if (execType.ToString().Equals(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7294)))
			{
				CheckRepairSuccess();
			}
			homePageFlag = true;
		}

		/// <summary>
		/// Shows a success message and header when no row has CheckJobStatus 0; otherwise an
		/// exception is thrown and caught to show and log a failure text.
		/// </summary>
		protected void CheckRepairSuccess()
		{
			if (InvokeRequired)
			{
				while (!IsHandleCreated)
				{
					if (base.Disposing || base.IsDisposed)
					{
						return;
					}
				}
				// Same handle wait and re-invoke as InitUserControls, since the check thread calls
				// this.
				RepairCallBack method = CheckRepairSuccess;
				object[] args = new object[0];
				Invoke(method, args);
			}
			else
			{
				try
				{
					foreach (object control in skPanelCkItems.Controls)
					{
						if (control is CheckOrFixUserControlsNew checkOrFix && checkOrFix.CheckJobStatus.Equals(0))
						{
							throw new Exception(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7312));
						}
					}
					new MessageForm(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7332), 2, null, mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6248)).ShowDialog();
				}
				catch (Exception err)
				{
					lblResultInfo.Visible = true;
					lblResultInfo.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7344);
					Log.Error(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7516), err);
					return;
				}
				SuccessPage(1);
			}
		}

		/// <summary>
		/// Turns on the repair button of every manual-check row whose button is showing;
		/// SetCheckOrFixUserControlsImage shows them disabled during the run.
		/// </summary>
		protected void SetBtnRepairEnable(object obj)
		{
			foreach (Control control in skPanelCkItems.Controls)
			{
				if (control is CheckOrFixUserControlsNew checkOrFix && checkOrFix.ismanualcheck && checkOrFix.GetRepairVisible())
				{
					checkOrFix.SetRepairEnable(IsRepairEnable: true);
				}
			}
		}

		/// <summary>
		/// UI-thread handler for one result: advances progress, switches header on the final or
		/// exception key, and updates the matching row and its wrong copy.
		/// </summary>
		protected void SetCheckOrFixUserControlsImage(object obj)
		{
			Int_CurrentCheckStep++;
			KeyValuePair<string, IpcMsg> checkedItem = (KeyValuePair<string, IpcMsg>)obj;
			CheckStatusDic[checkedItem.Key] = checkedItem.Value;
			// Progress is handled results over list rows, scaled to the bar maximum; with 5 of 20
			// rows and a maximum of 100, move is 25.
			int move = Convert.ToInt32(1.0 * (double)Int_CurrentCheckStep / (double)dt_CheckList.Tables[0].Rows.Count * (double)skProBarCk.Maximum);
			// More results than rows would overshoot, so the bar is clamped while the percent text
			// receives the raw value.
			skProBarCk.Value = ((move > skProBarCk.Maximum) ? skProBarCk.Maximum : move);
			ChangeAbovePictureBox(move);
			string text = checkedItem.Key;
			// The final key hands off to ShowRepairTopPage, and the exception key to
			// ShowExeptionPage; neither updates a row.
			if (text == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6058))
			{
				ShowRepairTopPage();
				return;
			}
			if (text == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6080))
			{
				ShowExeptionPage();
				return;
			}
			foreach (Control control2 in skPanelCkItems.Controls)
			{
				// Row lookup relies on the control name built from the short check name in
				// DrawCheckItems.
				if (control2 is CheckOrFixUserControlsNew && control2.Name.Equals(CHECKITEM_CONTROL_PREFNAME + checkedItem.Key))
				{
					// For manual checks, result 1 hides the repair button; any other result shows
					// it disabled until SetBtnRepairEnable.
					if (((CheckOrFixUserControlsNew)control2).ismanualcheck)
					{
						if (Convert.ToInt32(checkedItem.Value.rtnResut) == 1)
						{
							((CheckOrFixUserControlsNew)control2).SetRepairVisible(mVisible: false);
						}
						else
						{
							((CheckOrFixUserControlsNew)control2).SetRepairEnable(IsRepairEnable: false);
							((CheckOrFixUserControlsNew)control2).SetRepairVisible(mVisible: true);
						}
					}
					((CheckOrFixUserControlsNew)control2).CheckJobStatus = Convert.ToInt32(checkedItem.Value.rtnResut);
					// The extra status text is split on '@' and joined again; each segment that
					// starts with qZdWvqGMnV(7556) loses its first character, so segments "A" and
					// a marked "xB" give "AB".
					if (checkedItem.Value.rtnExtends != null && checkedItem.Value.rtnExtends.ContainsKey(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6256)))
					{
						string statusExtends2 = checkedItem.Value.rtnExtends[mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6256)];
						string[] msgextend = statusExtends2.Split('@');
						statusExtends2 = "";
						string[] array2 = msgextend;
						foreach (string s in array2)
						{
							if (s.StartsWith(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7556)))
							{
								statusExtends2 += s.Substring(1);
							}
							else
							{
								statusExtends2 += s;
							}
						}
						((CheckOrFixUserControlsNew)control2).SetLabel2(statusExtends2, (!(checkedItem.Value.rtnResut == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(70))) ? ColorTranslator.FromHtml(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6282)) : ColorTranslator.FromHtml(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6300)));
						break;
					}
					((CheckOrFixUserControlsNew)control2).SetLabel2("");
					break;
				}
				// Runs for controls that did not match; for this key with rtnMsg qZdWvqGMnV(70) a
				// message box is shown once and the scan stops.
				if (checkedItem.Key.Equals(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7562)) && checkedItem.Value.rtnMsg.Equals(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(70)))
				{
					new MessageForm(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7598), 2, null, mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6248)).ShowDialog();
					break;
				}
			}
			// The wrong copy is shown for any result except 1 and gets the same status and text as
			// the row.
			foreach (Control control3 in skPanelCkItems.Controls)
			{
				if (control3 is CheckOrFixUserControlsNew && control3.Name.Equals(CHECKITEM_CONTROL_PREFNAME + checkedItem.Key + Name_Wrong))
				{
					control3.Visible = true;
					if (Convert.ToInt32(checkedItem.Value.rtnResut) == 1)
					{
						control3.Visible = false;
						break;
					}
					((CheckOrFixUserControlsNew)control3).CheckJobStatus = Convert.ToInt32(checkedItem.Value.rtnResut);
					if (checkedItem.Value.rtnExtends != null && checkedItem.Value.rtnExtends.ContainsKey(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6256)))
					{
						string statusExtends = checkedItem.Value.rtnExtends[mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6256)];
						string[] msgextend2 = statusExtends.Split('@');
						statusExtends = "";
						string[] array4 = msgextend2;
						foreach (string s2 in array4)
						{
							if (s2.StartsWith(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7556)))
							{
								statusExtends += s2.Substring(1);
							}
							else
							{
								statusExtends += s2;
							}
						}
						((CheckOrFixUserControlsNew)control3).SetLabel2(statusExtends, (!(checkedItem.Value.rtnResut == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(70))) ? ColorTranslator.FromHtml(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6282)) : ColorTranslator.FromHtml(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6300)));
					}
					else
					{
						((CheckOrFixUserControlsNew)control3).SetLabel2("");
					}
					break;
				}
			}
		}

		/// <summary>
		/// Shows or hides title and row controls by GroupName for the given mode; wrong copies
		/// carry a suffixed GroupName, so these filters never match them.
		/// </summary>
		private void SetCheckOrFixUserControlsVisible(string checkmode = "")
		{
			// This mode keeps rows only in three named groups and hides four title groups.
			if (checkmode == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7634))
			{
				foreach (Control control2 in skPanelCkItems.Controls)
				{
					if (control2 is CheckOrFixUserControlsNew)
					{
						if (((CheckOrFixUserControlsNew)control2).GroupName != mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7646) && ((CheckOrFixUserControlsNew)control2).GroupName != mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7664) && ((CheckOrFixUserControlsNew)control2).GroupName != mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6970))
						{
							control2.Visible = false;
							continue;
						}
						control2.Visible = true;
					}
					else if (control2 is TitleUserControl)
					{
						if (((TitleUserControl)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7678) || ((TitleUserControl)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7700) || ((TitleUserControl)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7714) || ((TitleUserControl)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6888))
						{
							control2.Visible = false;
						}
						else
						{
							control2.Visible = true;
						}
					}
				}
				return;
			}
			if (checkmode == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7728))
			{
				foreach (Control control2 in skPanelCkItems.Controls)
				{
					if (control2 is CheckOrFixUserControlsNew)
					{
						if (((CheckOrFixUserControlsNew)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7646) || ((CheckOrFixUserControlsNew)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7678))
						{
							control2.Visible = false;
						}
					}
					else if (control2 is TitleUserControl && (((TitleUserControl)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7646) || ((TitleUserControl)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7678)))
					{
						control2.Visible = false;
					}
				}
				return;
			}
			if (checkmode == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7132))
			{
				foreach (Control control2 in skPanelCkItems.Controls)
				{
					if (control2 is CheckOrFixUserControlsNew)
					{
						if (((CheckOrFixUserControlsNew)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7646))
						{
							control2.Visible = false;
						}
					}
					else if (control2 is TitleUserControl)
					{
						if (((TitleUserControl)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7646))
						{
							control2.Visible = false;
						}
						else
						{
							control2.Visible = true;
						}
					}
				}
				return;
			}
			if (checkmode == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7748))
			{
				foreach (Control control2 in skPanelCkItems.Controls)
				{
					if (control2 is CheckOrFixUserControlsNew)
					{
						if (((CheckOrFixUserControlsNew)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7646) || ((CheckOrFixUserControlsNew)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7700))
						{
							control2.Visible = false;
						}
					}
					else if (control2 is TitleUserControl)
					{
						if (((TitleUserControl)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7646) || ((TitleUserControl)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7700))
						{
							control2.Visible = false;
						}
						else
						{
							control2.Visible = true;
						}
					}
				}
				return;
			}
			// Default mode: groups qZdWvqGMnV(7646) and qZdWvqGMnV(7678) are hidden,
			// qZdWvqGMnV(7714) is shown, and qZdWvqGMnV(7700) is shown only when CA checking is
			// on.
			foreach (Control control2 in skPanelCkItems.Controls)
			{
				if (control2 is CheckOrFixUserControlsNew)
				{
					if (((CheckOrFixUserControlsNew)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7700))
					{
						if (NoCACheck)
						{
							control2.Visible = false;
						}
						else
						{
							control2.Visible = true;
						}
					}
					if (((CheckOrFixUserControlsNew)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7646) || ((CheckOrFixUserControlsNew)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7678))
					{
						control2.Visible = false;
					}
					if (((CheckOrFixUserControlsNew)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7714))
					{
						control2.Visible = true;
					}
				}
				else if (control2 is TitleUserControl)
				{
					if (((TitleUserControl)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7700))
					{
						if (NoCACheck)
						{
							control2.Visible = false;
						}
						else
						{
							control2.Visible = true;
						}
					}
					if (((TitleUserControl)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7646) || ((TitleUserControl)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7678))
					{
						control2.Visible = false;
					}
					if (((TitleUserControl)control2).GroupName == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7714))
					{
						control2.Visible = true;
					}
				}
			}
		}

		/// <summary>
		/// needRepair is forced true, so the repair header is always shown before the error box.
		/// </summary>
		private void ShowExeptionPage()
		{
			needRepair = true;
			homePageFlag = true;
			if (needRepair)
			{
				RepairPage();
			}
			else
			{
				SuccessPage(0);
			}
			MsgBox.ShowError(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6224));
			panProcessBar.Visible = false;
		}

		/// <summary>
		/// Repair is needed when any stored result is not true, ignoring keys qZdWvqGMnV(7562) and
		/// qZdWvqGMnV(7780).
		/// </summary>
		private void ShowRepairTopPage()
		{
			needRepair = false;
			foreach (KeyValuePair<string, IpcMsg> d in CheckStatusDic)
			{
				if (!d.Value.IsTrue() && !d.Key.Equals(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7562)) && !d.Key.Equals(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7780)))
				{
					needRepair = true;
					break;
				}
			}
			if (needRepair)
			{
				RepairPage();
			}
			else
			{
				SuccessPage(0);
			}
			panProcessBar.Visible = false;
		}

		/// <summary>
		/// Switches the header to the red repair look and shows the failure count text.
		/// </summary>
		private void RepairPage()
		{
			IPCHelper.KillSignPage();
			panCheckTop.BackColor = Color.FromArgb(226, 69, 69);
			picBoxIndetection.Image = Resources.computer_warning;
			BlueButton blueButton = btnReCheck;
			Color pressColor = (blueButton.HoverColor = (blueButton.PressColor = (btnReCheck.DuiBackgroundRender.BorderColor = Color.FromArgb(235, 128, 128))));
			blueButton.BaseColor = pressColor;
			BlueButton blueButton2 = btnSwitchPlatform;
			pressColor = (blueButton2.HoverColor = (blueButton2.PressColor = (btnSwitchPlatform.DuiBackgroundRender.BorderColor = Color.FromArgb(235, 128, 128))));
			blueButton2.BaseColor = pressColor;
			btnReCheck.Visible = true;
			btnRepair.Visible = true;
			btnOK.Visible = false;
			lblResultInfo.Visible = true;
			panPlatform.Visible = true;
			// CountFailedCheck does not skip the keys ignored by ShowRepairTopPage, and can be 0
			// when this page came from the exception key, which then gets its own text.
			if (CountFailedCheck() == 0)
			{
				lblResultInfo.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7802);
			}
			else
			{
				lblResultInfo.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7992) + CountFailedCheck() + mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8154);
			}
		}

		/// <summary>
		/// Switches the header to the green success look; a positive RepairCount picks the
		/// after-repair text, and both texts include CheckCount.
		/// </summary>
		private void SuccessPage(int RepairCount)
		{
			needRepair = false;
			panCheckTop.BackColor = Color.FromArgb(33, 206, 164);
			picBoxIndetection.Image = Resources.computer_success;
			BlueButton blueButton = btnReCheck;
			Color pressColor = (blueButton.HoverColor = (blueButton.PressColor = (btnReCheck.DuiBackgroundRender.BorderColor = Color.FromArgb(106, 222, 194))));
			blueButton.BaseColor = pressColor;
			BlueButton blueButton2 = btnSwitchPlatform;
			pressColor = (blueButton2.HoverColor = (blueButton2.PressColor = (btnSwitchPlatform.DuiBackgroundRender.BorderColor = Color.FromArgb(106, 222, 194))));
			blueButton2.BaseColor = pressColor;
			btnReCheck.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8188);
			btnReCheck.Visible = true;
			btnRepair.Visible = false;
			btnOK.Visible = true;
			lblResultInfo.Visible = true;
			panPlatform.Visible = true;
			if (RepairCount > 0)
			{
				lblResultInfo.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8200) + CheckCount + mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8546);
			}
			else
			{
				lblResultInfo.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8596) + CheckCount + mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8546);
			}
		}

		/// <summary>
		/// Resets the page first, then passes the real sender so the full CA flow runs.
		/// </summary>
		private void btnReCheck_Click(object sender, EventArgs e)
		{
			ReturnHomePage_Click(null, null);
			skBtnMainCk_Click(sender, e);
		}

		/// <summary>
		/// Closes running CA processes, runs the repair tool and, unless HasControl equals
		/// qZdWvqGMnV(70), asks for CA and PIN again and rechecks.
		/// </summary>
		private void btnRepair_Click(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(BasicDB.Instance.CAProgressName))
			{
				// The name is split on ';' into several names; any process whose name contains one
				// of them is announced, killed and waited for, and errors are ignored per name.
				if (BasicDB.Instance.CAProgressName.Contains(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8924)))
				{
					string[] split = BasicDB.Instance.CAProgressName.Split(';');
					foreach (string item in split)
					{
						try
						{
							Process[] processes = Process.GetProcesses();
							foreach (Process process2 in processes)
							{
								if (process2.ProcessName.Contains(item))
								{
									MsgBox.ShowInformation(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8930));
									process2.Kill();
									process2.WaitForExit();
								}
							}
						}
						catch (Exception)
						{
						}
					}
				}
				else
				{
					try
					{
						Process[] processes2 = Process.GetProcesses();
						foreach (Process process2 in processes2)
						{
							if (process2.ProcessName.Contains(BasicDB.Instance.CAProgressName))
							{
								MsgBox.ShowInformation(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8930));
								process2.Kill();
								process2.WaitForExit();
							}
						}
					}
					catch (Exception)
					{
					}
				}
			}
			homePageFlag = false;
			lblResultInfo.Visible = true;
			lblResultInfo.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8946);
			IPCHelper.ExecTools_i exetools = new IPCHelper.ExecTools_i();
			exetools.DoRepairToolReg();
			string filepath = Path.Combine(Application.StartupPath, mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9122));
			string DriverName = DetectionContext.Instance.DriverVersions;
			// Without the driver file in the install folder, a download note is shown and the
			// repair stops here.
			if (DetectionContext.Instance.HasControl == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(70) && !File.Exists(filepath + DriverName))
			{
				panCheckTop.Controls.Add(downloadTips);
				downloadTips.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9148);
				panCheckTop.Controls[mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9186)].Visible = true;
				return;
			}
			string DetCode = BasicDB.GetDetectionToolCodeByAreaName(BasicDB.Instance.AreaAliasName);
			RepairTool repairTool = new RepairTool();
			repairTool.DoRepair(DetCode);
			// In this mode the repair ends without a recheck.
			if (DetectionContext.Instance.HasControl == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(70))
			{
				return;
			}
			Function.KillProcess();
			CAExistForm cAExistForm = new CAExistForm();
			cAExistForm.StartPosition = FormStartPosition.CenterParent;
			if (cAExistForm.ShowDialog() == DialogResult.OK)
			{
				cAExistForm.Dispose();
				InputForm childForm = new InputForm();
				childForm.StartPosition = FormStartPosition.CenterParent;
				if (childForm.ShowDialog() == DialogResult.OK)
				{
					CAPwd = childForm.UserPin;
				}
			}
			ReCheck();
		}

		/// <summary>
		/// Sets homePageFlag first so ReturnHomePage_Click actually resets the rows, then starts a
		/// check with no sender.
		/// </summary>
		private void ReCheck()
		{
			homePageFlag = true;
			ReturnHomePage_Click(null, null);
			skBtnMainCk_Click(null, null);
		}

		/// <summary>
		/// Hides the platform panel, applies the visibility mode, and starts the helper executable
		/// from the detection folder if it exists and no process with that name runs.
		/// </summary>
		private void skBtnMainCk_Before()
		{
			panPlatform.Visible = false;
			SetCheckOrFixUserControlsVisible(HasChoose);
			try
			{
				string path = Path.Combine(Function.GetDetectionPath(BasicDB.GetDetectionToolCodeByAreaName(BasicDB.Instance.AreaAliasName)), mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9214));
				Process[] pics = Process.GetProcessesByName(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9252));
				if (File.Exists(path) && pics.Length == 0)
				{
					Process.Start(path);
				}
			}
			catch (Exception err)
			{
				// A failure to start the helper is logged and the check continues.
				Log.Error(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9276), err);
			}
		}

		/// <summary>
		/// Resets rows to status 2 with empty text, hides wrong copies, zeroes progress and clears
		/// stored results; does nothing during a check.
		/// </summary>
		private void ReturnHomePage_Click(object sender, EventArgs e)
		{
			if (homePageFlag)
			{
				foreach (Control control in skPanelCkItems.Controls)
				{
					if (control is CheckOrFixUserControlsNew checkOrFixUserControls)
					{
						checkOrFixUserControls.CheckJobStatus = 2;
						checkOrFixUserControls.SetLabel2("");
						if (checkOrFixUserControls.Name.Contains(Name_Wrong))
						{
							checkOrFixUserControls.Visible = false;
						}
					}
				}
				skProBarCk.Value = 0;
				lblPercent.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9346);
				downloadTips.Text = "";
				CheckStatusDic.Clear();
			}
		}

		/// <summary>
		/// Builds the link label, placed 5 pixels left of btnReCheck, and the download note label,
		/// named so that btnRepair_Click can find it.
		/// </summary>
		private void InitUpdateIE()
		{
			UpdateIE.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9354);
			UpdateIE.Font = new Font(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(328), 14f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
			UpdateIE.LinkColor = Color.White;
			UpdateIE.ActiveLinkColor = Color.Orange;
			panCheckTop.Controls.Add(UpdateIE);
			UpdateIE.TextAlign = ContentAlignment.MiddleLeft;
			UpdateIE.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9374);
			UpdateIE.AutoSize = true;
			UpdateIE.Location = new Point(btnReCheck.Location.X - UpdateIE.Width - 5, btnReCheck.Location.Y);
			UpdateIE.Visible = false;
			UpdateIE.Click += UpdateIE_Click;
			downloadTips.Name = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9186);
			downloadTips.Font = new Font(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(328), 14f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
			downloadTips.ForeColor = Color.White;
			downloadTips.TextAlign = ContentAlignment.MiddleLeft;
			downloadTips.Text = mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9390);
			downloadTips.AutoSize = true;
			downloadTips.Location = new Point(panCheckTop.Width / 2 - 75, UpdateIE.Location.Y);
		}

		/// <summary>
		/// Picks the x86 or x64 installer file name from the download URLs by the WMI architecture
		/// value and runs or waits for it; an unmatched OS version shows a message.
		/// </summary>
		private void UpdateIE_Click(object sender, EventArgs e)
		{
			homePageFlag = true;
			string os = Environment.OSVersion.Version.Major.ToString();
			if (os == "" || os == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9422))
			{
				MsgBox.ShowInformation(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9428));
				return;
			}
			string system = Distinguish64or32System();
			if (system == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9486))
			{
				string fileName = Path.GetFileName(DetectionContext.Instance.Download_UrlIEx86).Replace(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9494), mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9506));
				CheckandStart(fileName);
			}
			else if (system == mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9518))
			{
				string fileName2 = Path.GetFileName(DetectionContext.Instance.Download_UrlIEx64).Replace(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9494), mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9506));
				CheckandStart(fileName2);
			}
		}

		/// <summary>
		/// Runs the installer if it is already in the install folder; otherwise shows the note and
		/// starts a background thread that waits for the file.
		/// </summary>
		private void CheckandStart(string IEname)
		{
			try
			{
				string filepath = Path.Combine(Application.StartupPath, mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9122));
				if (!File.Exists(filepath + IEname))
				{
					panCheckTop.Controls.Add(downloadTips);
					(CheckThread = new Thread((ThreadStart)delegate
					{
						CalculatePercentage(60066964L, IEname);
					})).IsBackground = true;
					CheckThread.SetApartmentState(ApartmentState.STA);
					CheckThread.Start();
				}
				else
				{
					Process.Start(filepath + IEname);
				}
			}
			catch (Exception err)
			{
				Log.Error(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9526) + err);
			}
		}

		/// <summary>
		/// Loops with no delay until the file exists, then starts it.
		/// </summary>
		private void CalculatePercentage(long filelength, string filename)
		{
			string installpath = Path.Combine(Application.StartupPath, mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9122));
			do
			{
			}
			while (!File.Exists(installpath + filename));
			Process.Start(installpath + filename);
		}

		/// <summary>
		/// Returns the property from the last object the WMI query yields, or an empty string when
		/// none match or the query throws.
		/// </summary>
		private string Distinguish64or32System()
		{
			try
			{
				string os = string.Empty;
				ConnectionOptions connection = new ConnectionOptions();
				ManagementScope scope = new ManagementScope(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9566), connection);
				ObjectQuery query = new ObjectQuery(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9592));
				ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
				foreach (ManagementObject m in searcher.Get())
				{
					os = m[mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9676)].ToString();
				}
				return os;
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Counts every stored result that is not true, including keys that ShowRepairTopPage
		/// ignores.
		/// </summary>
		private int CountFailedCheck()
		{
			int count = 0;
			foreach (KeyValuePair<string, IpcMsg> item in CheckStatusDic)
			{
				if (!item.Value.IsTrue())
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Counts list rows in the groups for the dialog result: Ignore counts three groups, OK
		/// adds qZdWvqGMnV(7700); with 3 rows in that group and 5 in the others, OK gives 8 and
		/// Ignore 5.
		/// </summary>
		private int GetCheckCount(DialogResult res = DialogResult.Ignore)
		{
			CheckCount = 0;
			List<string> showCheckList = new List<string>();
			if (res == DialogResult.Ignore)
			{
				showCheckList.AddRange(new string[3]
				{
					mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6888),
					mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7714),
					mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7664)
				});
			}
			else if (res == DialogResult.OK)
			{
				showCheckList.AddRange(new string[4]
				{
					mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6888),
					mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7700),
					mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7714),
					mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7664)
				});
			}
			// Any other result leaves the list empty and CheckCount at 0; dt_CheckList must be
			// loaded for the count to run.
			if (showCheckList.Count > 0)
			{
				DataRow[] array = dt_CheckList.Tables[0].Rows.Cast<DataRow>().ToArray();
				foreach (DataRow row in array)
				{
					if (showCheckList.Contains(row[mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6838)].ToString()))
					{
						CheckCount++;
					}
				}
			}
			return CheckCount;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			OKHandler?.Invoke(sender, e);
		}

		private void btnSwitchPlatform_Click(object sender, EventArgs e)
		{
			CheckSwitchPlatformHandler?.Invoke(sender, e);
		}

		/// <summary>
		/// Disposes designer components; the dynamically added row controls go with skPanelCkItems
		/// through the base disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the top panel holds the status header with progress bar, result label,
		/// buttons and platform panel, and the scrolling skPanelCkItems below it receives the rows
		/// built at load.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TorveRex.Detection.Component.DetectionPageNew));
			this.skCheckPage = new DSkin.Controls.DSkinPanel();
			this.skPanelCkItemsBack = new DSkin.Controls.DSkinPanel();
			this.skPanelCkItems = new DSkin.Controls.DSkinPanel();
			this.skPanelTop = new DSkin.Controls.DSkinPanel();
			this.checkPanBottom = new DSkin.Controls.DSkinPanel();
			this.lblError = new DSkin.Controls.DSkinLabel();
			this.picError = new DSkin.Controls.DSkinPictureBox();
			this.lblNormal = new DSkin.Controls.DSkinLabel();
			this.picNormal = new DSkin.Controls.DSkinPictureBox();
			this.lblExample = new DSkin.Controls.DSkinLabel();
			this.panCheckTop = new DSkin.Controls.DSkinPanel();
			this.panProcessBar = new DSkin.Controls.DSkinPanel();
			this.lblInfo = new DSkin.Controls.DSkinLabel();
			this.lblPercent = new DSkin.Controls.DSkinLabel();
			this.skProBarCk = new DSkin.Controls.DSkinProgressBar();
			this.picBoxIndetection = new DSkin.Controls.DSkinPictureBox();
			this.lblResultInfo = new DSkin.Controls.DSkinHtmlLabel();
			this.picSuccess = new DSkin.Controls.DSkinPictureBox();
			this.skPanelMiddle = new System.Windows.Forms.Panel();
			this.lblPlatform = new DSkin.Controls.DSkinLabel();
			this.btnRepair = new TalreNex.Controls.BlueButton();
			this.btnReCheck = new TalreNex.Controls.BlueButton();
			this.btnOK = new TalreNex.Controls.BlueButton();
			this.panPlatform = new DSkin.Controls.DSkinPanel();
			this.dSkinToolTip = new DSkin.Controls.DSkinToolTip(this.components);
			this.btnSwitchPlatform = new TalreNex.Controls.BlueButton();
			this.skCheckPage.SuspendLayout();
			this.skPanelCkItemsBack.SuspendLayout();
			this.skPanelTop.SuspendLayout();
			this.checkPanBottom.SuspendLayout();
			this.panCheckTop.SuspendLayout();
			this.panProcessBar.SuspendLayout();
			this.panPlatform.SuspendLayout();
			this.SuspendLayout();
			// skCheckPage
			this.skCheckPage.BackColor = System.Drawing.Color.White;
			this.skCheckPage.Controls.Add(this.skPanelCkItemsBack);
			this.skCheckPage.Controls.Add(this.skPanelTop);
			this.skCheckPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.skCheckPage.Location = new System.Drawing.Point(0, 0);
			this.skCheckPage.Name = "skCheckPage";
			this.skCheckPage.RightBottom = ((System.Drawing.Image)(resources.GetObject(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9730))));
			this.skCheckPage.Size = new System.Drawing.Size(1704, 960);
			this.skCheckPage.TabIndex = 0;
			// skPanelCkItemsBack
			this.skPanelCkItemsBack.BackColor = System.Drawing.Color.White;
			this.skPanelCkItemsBack.Controls.Add(this.skPanelCkItems);
			this.skPanelCkItemsBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.skPanelCkItemsBack.Location = new System.Drawing.Point(0, 184);
			this.skPanelCkItemsBack.Name = "skPanelCkItemsBack";
			this.skPanelCkItemsBack.RightBottom = ((System.Drawing.Image)(resources.GetObject(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9820))));
			this.skPanelCkItemsBack.Size = new System.Drawing.Size(1704, 776);
			this.skPanelCkItemsBack.TabIndex = 1;
			// skPanelCkItems
			this.skPanelCkItems.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
			this.skPanelCkItems.AutoScroll = true;
			this.skPanelCkItems.BackColor = System.Drawing.Color.White;
			this.skPanelCkItems.Location = new System.Drawing.Point(0, 0);
			this.skPanelCkItems.Name = "skPanelCkItems";
			this.skPanelCkItems.RightBottom = ((System.Drawing.Image)(resources.GetObject(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9916))));
			this.skPanelCkItems.Size = new System.Drawing.Size(1704, 766);
			this.skPanelCkItems.TabIndex = 0;
			this.skPanelCkItems.Text = "dSkinPanel1";
			// skPanelTop
			this.skPanelTop.BackColor = System.Drawing.Color.White;
			this.skPanelTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.skPanelTop.Controls.Add(this.checkPanBottom);
			this.skPanelTop.Controls.Add(this.panCheckTop);
			this.skPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.skPanelTop.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.skPanelTop.Location = new System.Drawing.Point(0, 0);
			this.skPanelTop.Name = "skPanelTop";
			this.skPanelTop.RightBottom = ((System.Drawing.Image)(resources.GetObject(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9996))));
			this.skPanelTop.Size = new System.Drawing.Size(1704, 184);
			this.skPanelTop.TabIndex = 0;
			// checkPanBottom
			this.checkPanBottom.BackColor = System.Drawing.Color.Transparent;
			this.checkPanBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.checkPanBottom.Controls.Add(this.lblError);
			this.checkPanBottom.Controls.Add(this.picError);
			this.checkPanBottom.Controls.Add(this.lblNormal);
			this.checkPanBottom.Controls.Add(this.picNormal);
			this.checkPanBottom.Controls.Add(this.lblExample);
			this.checkPanBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkPanBottom.Location = new System.Drawing.Point(0, 133);
			this.checkPanBottom.Name = "checkPanBottom";
			this.checkPanBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10076))));
			this.checkPanBottom.Size = new System.Drawing.Size(1704, 51);
			this.checkPanBottom.TabIndex = 7;
			// lblError
			this.lblError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblError.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblError.ForeColor = System.Drawing.Color.Black;
			this.lblError.Location = new System.Drawing.Point(1633, 20);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(34, 21);
			this.lblError.TabIndex = 14;
			this.lblError.Text = "不正常";
			// picError
			this.picError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.picError.Image = global::TorveRex.Detection.Properties.Resources.check_warning;
			this.picError.Images = new System.Drawing.Image[] {
        global::TorveRex.Detection.Properties.Resources.check_warning};
			this.picError.Location = new System.Drawing.Point(1606, 21);
			this.picError.Name = "picError";
			this.picError.Size = new System.Drawing.Size(18, 18);
			this.picError.TabIndex = 13;
			this.picError.Text = "";
			// lblNormal
			this.lblNormal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblNormal.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblNormal.ForeColor = System.Drawing.Color.Black;
			this.lblNormal.Location = new System.Drawing.Point(1543, 20);
			this.lblNormal.Name = "lblNormal";
			this.lblNormal.Size = new System.Drawing.Size(34, 21);
			this.lblNormal.TabIndex = 12;
			this.lblNormal.Text = "正常";
			// picNormal
			this.picNormal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.picNormal.Image = global::TorveRex.Detection.Properties.Resources.check_success;
			this.picNormal.Images = new System.Drawing.Image[] {
        global::TorveRex.Detection.Properties.Resources.check_success};
			this.picNormal.Location = new System.Drawing.Point(1516, 21);
			this.picNormal.Name = "picNormal";
			this.picNormal.Size = new System.Drawing.Size(18, 18);
			this.picNormal.TabIndex = 11;
			this.picNormal.Text = "";
			// lblExample
			this.lblExample.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblExample.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblExample.ForeColor = System.Drawing.Color.Black;
			this.lblExample.Location = new System.Drawing.Point(1461, 20);
			this.lblExample.Name = "lblExample";
			this.lblExample.Size = new System.Drawing.Size(48, 21);
			this.lblExample.TabIndex = 10;
			this.lblExample.Text = "检查项";
			// panCheckTop
			this.panCheckTop.BackColor = System.Drawing.Color.FromArgb(57, 122, 245);
			this.panCheckTop.BackgroundImage = global::TorveRex.Detection.Properties.Resources.statusbarbackground;
			this.panCheckTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panCheckTop.Controls.Add(this.panPlatform);
			this.panCheckTop.Controls.Add(this.btnRepair);
			this.panCheckTop.Controls.Add(this.panProcessBar);
			this.panCheckTop.Controls.Add(this.picBoxIndetection);
			this.panCheckTop.Controls.Add(this.btnReCheck);
			this.panCheckTop.Controls.Add(this.lblResultInfo);
			this.panCheckTop.Controls.Add(this.btnOK);
			this.panCheckTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panCheckTop.Location = new System.Drawing.Point(0, 0);
			this.panCheckTop.Name = "panCheckTop";
			this.panCheckTop.RightBottom = ((System.Drawing.Image)(resources.GetObject(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10292))));
			this.panCheckTop.Size = new System.Drawing.Size(1704, 133);
			this.panCheckTop.TabIndex = 6;
			// panProcessBar
			this.panProcessBar.BackColor = System.Drawing.Color.Transparent;
			this.panProcessBar.Controls.Add(this.lblInfo);
			this.panProcessBar.Controls.Add(this.lblPercent);
			this.panProcessBar.Controls.Add(this.skProBarCk);
			this.panProcessBar.Location = new System.Drawing.Point(174, 46);
			this.panProcessBar.Name = "panProcessBar";
			this.panProcessBar.RightBottom = ((System.Drawing.Image)(resources.GetObject(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10372))));
			this.panProcessBar.Size = new System.Drawing.Size(865, 43);
			this.panProcessBar.TabIndex = 10;
			this.panProcessBar.Text = "dSkinPanel1";
			// lblInfo
			this.lblInfo.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblInfo.ForeColor = System.Drawing.Color.White;
			this.lblInfo.Location = new System.Drawing.Point(16, 11);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(63, 21);
			this.lblInfo.TabIndex = 8;
			this.lblInfo.Text = "正在检测";
			// lblPercent
			this.lblPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblPercent.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblPercent.ForeColor = System.Drawing.Color.White;
			this.lblPercent.Location = new System.Drawing.Point(778, 11);
			this.lblPercent.Name = "lblPercent";
			this.lblPercent.Size = new System.Drawing.Size(26, 21);
			this.lblPercent.TabIndex = 9;
			this.lblPercent.Text = "0%";
			// skProBarCk
			this.skProBarCk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.skProBarCk.AutoSize = false;
			this.skProBarCk.BackColor = System.Drawing.Color.FromArgb(46, 103, 210);
			this.skProBarCk.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(42, 95, 195);
			this.skProBarCk.DuiBackgroundRender.BorderWidth = 2;
			this.skProBarCk.DuiBackgroundRender.Radius = 10;
			this.skProBarCk.DuiBackgroundRender.RenderBorders = true;
			this.skProBarCk.ForeColor = System.Drawing.Color.White;
			this.skProBarCk.ForeColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(183, 204, 243),
        System.Drawing.Color.FromArgb(143, 175, 236),
        System.Drawing.Color.FromArgb(183, 204, 243)};
			this.skProBarCk.ForeColorsAngle = 90F;
			this.skProBarCk.Location = new System.Drawing.Point(100, 13);
			this.skProBarCk.Name = "skProBarCk";
			this.skProBarCk.Size = new System.Drawing.Size(661, 16);
			this.skProBarCk.TabIndex = 6;
			// picBoxIndetection
			this.picBoxIndetection.Image = global::TorveRex.Detection.Properties.Resources.computer;
			this.picBoxIndetection.Images = new System.Drawing.Image[] {
        global::TorveRex.Detection.Properties.Resources.computer};
			this.picBoxIndetection.Location = new System.Drawing.Point(63, 18);
			this.picBoxIndetection.Name = "picBoxIndetection";
			this.picBoxIndetection.Size = new System.Drawing.Size(97, 92);
			this.picBoxIndetection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picBoxIndetection.TabIndex = 7;
			this.picBoxIndetection.TabStop = false;
			// lblResultInfo
			this.lblResultInfo.AutoSize = false;
			this.lblResultInfo.BaseStylesheet = null;
			this.lblResultInfo.Location = new System.Drawing.Point(188, 50);
			this.lblResultInfo.Name = "lblResultInfo";
			this.lblResultInfo.Size = new System.Drawing.Size(471, 72);
			this.lblResultInfo.TabIndex = 6;
			this.lblResultInfo.Text = "";
			this.lblResultInfo.Visible = false;
			// picSuccess
			this.picSuccess.Image = global::TorveRex.Detection.Properties.Resources.repairsuccess;
			this.picSuccess.Images = new System.Drawing.Image[] {
        global::TorveRex.Detection.Properties.Resources.repairsuccess};
			this.picSuccess.Location = new System.Drawing.Point(36, 40);
			this.picSuccess.Name = "picSuccess";
			this.picSuccess.Size = new System.Drawing.Size(48, 48);
			this.picSuccess.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picSuccess.TabIndex = 3;
			this.picSuccess.Text = "";
			// skPanelMiddle
			this.skPanelMiddle.BackgroundImage = global::TorveRex.Detection.Properties.Resources.topmsgbackground;
			this.skPanelMiddle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.skPanelMiddle.Dock = System.Windows.Forms.DockStyle.Top;
			this.skPanelMiddle.Location = new System.Drawing.Point(0, 150);
			this.skPanelMiddle.Name = "skPanelMiddle";
			this.skPanelMiddle.Size = new System.Drawing.Size(1704, 67);
			this.skPanelMiddle.TabIndex = 7;
			// lblPlatform
			this.lblPlatform.AutoEllipsis = true;
			this.lblPlatform.AutoSize = false;
			this.lblPlatform.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblPlatform.ForeColor = System.Drawing.Color.White;
			this.lblPlatform.Location = new System.Drawing.Point(0, 3);
			this.lblPlatform.Name = "lblPlatform";
			this.lblPlatform.Size = new System.Drawing.Size(261, 21);
			this.lblPlatform.TabIndex = 13;
			this.lblPlatform.Text = "当前监管平台：示例市示例区";
			// btnRepair
			this.btnRepair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRepair.AutoSize = false;
			this.btnRepair.BaseColor = System.Drawing.Color.FromArgb(255, 255, 254);
			this.btnRepair.ButtonBorderColor = System.Drawing.Color.Transparent;
			this.btnRepair.ButtonBorderWidth = 0;
			this.btnRepair.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRepair.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnRepair.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
			this.btnRepair.DuiBackgroundRender.Radius = 4;
			this.btnRepair.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnRepair.ForeColor = System.Drawing.Color.FromArgb(57, 121, 245);
			this.btnRepair.HoverColor = System.Drawing.Color.White;
			this.btnRepair.HoverImage = null;
			this.btnRepair.Location = new System.Drawing.Point(1536, 55);
			this.btnRepair.Margin = new System.Windows.Forms.Padding(0);
			this.btnRepair.Name = "btnRepair";
			this.btnRepair.NormalImage = null;
			this.btnRepair.PressColor = System.Drawing.Color.White;
			this.btnRepair.PressedImage = null;
			this.btnRepair.Radius = 4;
			this.btnRepair.ShowButtonBorder = false;
			this.btnRepair.Size = new System.Drawing.Size(80, 32);
			this.btnRepair.TabIndex = 11;
			this.btnRepair.Text = "立即修复";
			this.btnRepair.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnRepair.TextInnerPadding = new System.Windows.Forms.Padding(-2, 6, 0, 5);
			this.btnRepair.TextPadding = 0;
			this.btnRepair.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnRepair.Visible = false;
			this.btnRepair.Click += new System.EventHandler(this.btnRepair_Click);
			// btnReCheck
			this.btnReCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnReCheck.AutoSize = false;
			this.btnReCheck.BaseColor = System.Drawing.Color.FromArgb(106, 222, 194);
			this.btnReCheck.ButtonBorderColor = System.Drawing.Color.Transparent;
			this.btnReCheck.ButtonBorderWidth = 0;
			this.btnReCheck.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnReCheck.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnReCheck.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(106, 222, 194);
			this.btnReCheck.DuiBackgroundRender.Radius = 4;
			this.btnReCheck.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnReCheck.ForeColor = System.Drawing.Color.White;
			this.btnReCheck.HoverColor = System.Drawing.Color.FromArgb(106, 222, 194);
			this.btnReCheck.HoverImage = null;
			this.btnReCheck.Location = new System.Drawing.Point(1444, 55);
			this.btnReCheck.Margin = new System.Windows.Forms.Padding(0);
			this.btnReCheck.Name = "btnReCheck";
			this.btnReCheck.NormalImage = null;
			this.btnReCheck.PressColor = System.Drawing.Color.FromArgb(106, 222, 194);
			this.btnReCheck.PressedImage = null;
			this.btnReCheck.Radius = 4;
			this.btnReCheck.ShowButtonBorder = false;
			this.btnReCheck.Size = new System.Drawing.Size(80, 32);
			this.btnReCheck.TabIndex = 1;
			this.btnReCheck.Text = "重新检测";
			this.btnReCheck.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnReCheck.TextInnerPadding = new System.Windows.Forms.Padding(-2, 6, 0, 5);
			this.btnReCheck.TextPadding = 0;
			this.btnReCheck.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnReCheck.Visible = false;
			this.btnReCheck.Click += new System.EventHandler(this.btnReCheck_Click);
			// btnOK
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.AutoSize = false;
			this.btnOK.BaseColor = System.Drawing.Color.FromArgb(255, 255, 254);
			this.btnOK.ButtonBorderColor = System.Drawing.Color.Transparent;
			this.btnOK.ButtonBorderWidth = 0;
			this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOK.DuiBackgroundRender.BorderColor = System.Drawing.Color.White;
			this.btnOK.DuiBackgroundRender.Radius = 4;
			this.btnOK.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnOK.ForeColor = System.Drawing.Color.FromArgb(57, 121, 245);
			this.btnOK.HoverColor = System.Drawing.Color.White;
			this.btnOK.HoverImage = null;
			this.btnOK.Location = new System.Drawing.Point(1536, 55);
			this.btnOK.Margin = new System.Windows.Forms.Padding(0);
			this.btnOK.Name = "btnOK";
			this.btnOK.NormalImage = null;
			this.btnOK.PressColor = System.Drawing.Color.White;
			this.btnOK.PressedImage = null;
			this.btnOK.Radius = 4;
			this.btnOK.ShowButtonBorder = false;
			this.btnOK.Size = new System.Drawing.Size(52, 32);
			this.btnOK.TabIndex = 12;
			this.btnOK.Text = "确定";
			this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnOK.TextInnerPadding = new System.Windows.Forms.Padding(-2, 6, 0, 5);
			this.btnOK.TextPadding = 0;
			this.btnOK.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnOK.Visible = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// panPlatform
			this.panPlatform.BackColor = System.Drawing.Color.Transparent;
			this.panPlatform.Controls.Add(this.btnSwitchPlatform);
			this.panPlatform.Controls.Add(this.lblPlatform);
			this.panPlatform.Location = new System.Drawing.Point(186, 26);
			this.panPlatform.Name = "panPlatform";
			this.panPlatform.RightBottom = ((System.Drawing.Image)(resources.GetObject(mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10734))));
			this.panPlatform.Size = new System.Drawing.Size(333, 28);
			this.panPlatform.TabIndex = 14;
			this.panPlatform.Visible = false;
			// dSkinToolTip
			this.dSkinToolTip.AutoPopDelay = 5000;
			this.dSkinToolTip.InitialDelay = 500;
			this.dSkinToolTip.OwnerDraw = true;
			this.dSkinToolTip.ReshowDelay = 800;
			this.dSkinToolTip.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			// btnSwitchPlatform
			this.btnSwitchPlatform.AutoSize = false;
			this.btnSwitchPlatform.BaseColor = System.Drawing.Color.FromArgb(106, 222, 194);
			this.btnSwitchPlatform.ButtonBorderColor = System.Drawing.Color.Transparent;
			this.btnSwitchPlatform.ButtonBorderWidth = 0;
			this.btnSwitchPlatform.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSwitchPlatform.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSwitchPlatform.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(106, 222, 194);
			this.btnSwitchPlatform.DuiBackgroundRender.Radius = 4;
			this.btnSwitchPlatform.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnSwitchPlatform.ForeColor = System.Drawing.Color.White;
			this.btnSwitchPlatform.HoverColor = System.Drawing.Color.FromArgb(106, 222, 194);
			this.btnSwitchPlatform.HoverImage = null;
			this.btnSwitchPlatform.Location = new System.Drawing.Point(262, 2);
			this.btnSwitchPlatform.Margin = new System.Windows.Forms.Padding(0);
			this.btnSwitchPlatform.Name = "btnSwitchPlatform";
			this.btnSwitchPlatform.NormalImage = null;
			this.btnSwitchPlatform.PressColor = System.Drawing.Color.FromArgb(106, 222, 194);
			this.btnSwitchPlatform.PressedImage = null;
			this.btnSwitchPlatform.Radius = 4;
			this.btnSwitchPlatform.ShowButtonBorder = false;
			this.btnSwitchPlatform.Size = new System.Drawing.Size(64, 24);
			this.btnSwitchPlatform.TabIndex = 14;
			this.btnSwitchPlatform.Text = "切换";
			this.btnSwitchPlatform.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnSwitchPlatform.TextInnerPadding = new System.Windows.Forms.Padding(-2, 6, 0, 5);
			this.btnSwitchPlatform.TextPadding = 0;
			this.btnSwitchPlatform.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.btnSwitchPlatform.Click += new System.EventHandler(this.btnSwitchPlatform_Click);
			// DetectionPageNew
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.skCheckPage);
			this.Name = "DetectionPageNew";
			this.Size = new System.Drawing.Size(1704, 960);
			this.Load += new System.EventHandler(this.DetectionPage_Load);
			this.skCheckPage.ResumeLayout(false);
			this.skPanelCkItemsBack.ResumeLayout(false);
			this.skPanelTop.ResumeLayout(false);
			this.checkPanBottom.ResumeLayout(false);
			this.checkPanBottom.PerformLayout();
			this.panCheckTop.ResumeLayout(false);
			this.panProcessBar.ResumeLayout(false);
			this.panProcessBar.PerformLayout();
			this.panPlatform.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
