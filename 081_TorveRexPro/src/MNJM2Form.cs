/*
 * Runs a simulated decryption of one encrypted file (JM) against an optional error document (UJM),
 * then shows how the certificate and machine codes read on this computer compare with those
 * recorded in the file. AddJM and AddUJM fill the shared simulateInfo from drag-drop or file
 * dialogs. DoJieMi then walks it through SimulateDecrypt while reporting staged progress.
 * ShowResult2 fills dicCA and dicMachine, which DoJieMi reads afterwards to pick the final view.
 * Only one of pnlMain, pnlLoading, pnlFail and pnlJMResult is meant to be visible at a time, and
 * every branch sets all four.
 */
using DSkin.Controls;
using NorvoBex;
using NorvoBex.TBFile;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Helper;
using TorveRex.Pro.Component;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using AlvorioWinLib.Common.Enum;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ComFunction = TorveRex.Bizlogic.ComFunction;

namespace TorveRex.Pro
{
	public class MNJM2Form : BaseForm
	{
		public delegate void DoJieMiCallBack();

		private delegate void ResetCircularProgressBarDelegate();

		private delegate void SetCircularProgressBarDelegate(object Percent);

		/// <summary>
		/// Decryption request shared by the add/delete handlers, DoJieMi and ShowResult2; AddJM
		/// replaces it wholesale, while AddUJM creates it only if it is still null.
		/// </summary>
		public SimulateInfo simulateInfo;

		/// <summary>
		/// Semicolon-separated file filter built in ShowLoad; it serves both as the dialog filter
		/// and as the extension whitelist for drops.
		/// </summary>
		public string AllowExtension_JM;

		public string AllowExtension_UJM;

		public bool isAbortThread;

		/// <summary>
		/// Started on each decrypt click; its only work is calling DoJieMi, which immediately
		/// marshals itself back onto the UI thread.
		/// </summary>
		private Thread thread;

		/// <summary>
		/// Local certificate details keyed by the four field names; ShowResult2 fills it, and
		/// DoJieMi checks its serial-number entry to choose between the result view and the main
		/// panel.
		/// </summary>
		private Dictionary<string, string> dicCA;

		/// <summary>
		/// Local NIC, disk and CPU codes, with each '|'-separated item placed on its own line.
		/// </summary>
		private Dictionary<string, string> dicMachine;

		private IContainer components;

		private BlueButton btnJM;

		private DSkinPanel pnlMain;

		private DSkinPanel TopPan;

		private HeaderLabel HeadTop;

		private HeaderLabel detailText;

		private DSkinPanel pnlImportJM;

		private DSkinPanel dSkinPanel1;

		protected Label tipExtension1;

		private ContentLabel lblTop1;

		private DSkinPanel pnlAdd1;

		protected ContentLabel btnAdd1;

		private ContentLabel lblFileName1;

		protected DSkinPanel pnlImportTip1;

		private DSkinPictureBox picDel1;

		private DSkinPanel pnlImportUjm;

		private ContentLabel lblFileName2;

		protected DSkinPanel pnlImportTip2;

		protected Label tipExtension2;

		protected ContentLabel btnAdd2;

		private DSkinPictureBox picDel2;

		private DSkinPanel pnlAdd2;

		private ContentLabel lblTop2;

		private DSkinPanel pnlResult;

		private DSkinPanel pnlFail;

		private BlueButton btnRepair;

		private ContentLabel tipRepair;

		private DSkinPictureBox picRepair;

		private DSkinPanel pnlLoading;

		private CircularProgressBar.CircularProgressBar circularProgressBar;

		private DSkinLabel dSkinLabel3;

		private DSkinPanel pnlJMResult;

		private DSkinPanel dSkinPanel2;

		private ContentLabel contentLabel1;

		private DSkinPictureBox dSkinPictureBox1;

		private DSkinPanel pnlFileJM;

		private PictureBox pictureBox1;

		private DSkinPictureBox picDelJM;

		private ContentLabel lblFileJM;

		private DSkinPictureBox dSkinPictureBox2;

		private BlueButton btnJM2;

		protected DSkinPanel pnlResult2;

		private DSkinPanel dSkinPanel3;

		private DSkinPictureBox picDelUJM;

		private ContentLabel lblFileUJM;

		private DSkinPictureBox dSkinPictureBox4;

		private PictureBox pictureBox2;

		private DSkinPanel dSkinPanel4;

		public MNJM2Form()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Builds both filters and turns each into a readable hint; for example "*.tb;*.cetdb;"
		/// becomes "tb,cetdb" after stripping "*.", trimming the trailing ';' and replacing the
		/// remaining ';' with ','.
		/// </summary>
		public override void ShowLoad()
		{
			AllowExtension_JM = base.TBContext.BasicDB.GetAllFileFilter(new string[2]
			{
				"tb",
				"cetdb"
			});
			AllowExtension_UJM = base.TBContext.BasicDB.GetAllFileFilter(new string[2]
			{
				"tb",
				"cetdb"
			}, isUJM: true);
			tipExtension1.Text = "请将电子文件（支持" + AllowExtension_JM.Replace("*.", "").TrimEnd(';').Replace(";", ",") + "）拖入此处";
			tipExtension2.Text = "请将电子文件（支持" + AllowExtension_UJM.Replace("*.", "").TrimEnd(';').Replace(";", ",") + "）拖入此处";
			dSkinToolTip.SetToolTip(tipExtension1, ComFunction.CutToolTip(tipExtension1.Text));
			dSkinToolTip.SetToolTip(tipExtension2, ComFunction.CutToolTip(tipExtension2.Text));
			// On Windows 7/8 the add link is widened to the full tip panel and centred instead of
			// keeping its designer position.
			if (ComFunction.IsWindows7 || ComFunction.IsWindows8())
			{
				btnAdd1.Width = pnlImportTip1.Width;
				btnAdd2.Width = pnlImportTip2.Width;
				btnAdd2.TextAlign = (btnAdd1.TextAlign = ContentAlignment.MiddleCenter);
				btnAdd2.Location = (btnAdd1.Location = new Point(0, btnAdd1.Location.Y));
			}
		}

		/// <summary>
		/// Also wired to btnJM2. Application.DoEvents lets the loading panel and the reset bar
		/// paint before the worker starts.
		/// </summary>
		protected virtual void btnJM_MouseClick(object sender, MouseEventArgs e)
		{
			pnlLoading.Visible = true;
			pnlMain.Visible = (pnlFail.Visible = (pnlJMResult.Visible = false));
			ResetCircularProgressBar();
			Application.DoEvents();
			circularProgressBar.AnimationSpeed = 500;
			lock (this)
			{
				thread = new Thread(DoJieMi);
				thread.IsBackground = true;
				thread.SetApartmentState(ApartmentState.STA);
				thread.Start();
			}
		}

		/// <summary>
		/// Called on the worker thread, it spin-waits until the form has a handle, gives up if the
		/// form is being disposed, and then Invokes itself, so the decryption itself runs on the UI
		/// thread while the worker blocks. Progress moves through 10, 20, 40, 60, 80 and 90 between
		/// stages.
		/// </summary>
		public virtual void DoJieMi()
		{
			if (InvokeRequired)
			{
				while (!base.IsHandleCreated)
				{
					if (base.Disposing || base.IsDisposed)
					{
						return;
					}
				}
				DoJieMiCallBack method = DoJieMi;
				Invoke(method);
			}
			else
			{
				SetCircularProgressBar(10);
				SimulateDecrypt extType = base.TBContext.GetExtType<SimulateDecrypt>();
				extType.frmHomeBase = base.frmHomeBase;
				extType.TBContext = base.TBContext;
				SetCircularProgressBar(20);
				DecryptCheckResult decryptCheckResult = extType.SimulateDecryptCheckNew(simulateInfo);
				// A cancelled check returns to the file-selection panel without saving outer info.
				if (decryptCheckResult == DecryptCheckResult.取消)
				{
					pnlMain.Visible = true;
					pnlFail.Visible = (pnlLoading.Visible = (pnlJMResult.Visible = false));
				}
				else
				{
					SetCircularProgressBar(40);
					// A wrong password shows the fail panel, whose button opens the location tool.
					if (decryptCheckResult == DecryptCheckResult.密码错误)
					{
						pnlFail.Visible = true;
						pnlMain.Visible = (pnlLoading.Visible = (pnlJMResult.Visible = false));
					}
					else
					{
						SetCircularProgressBar(60);
						DecryptResult decryptResult = extType.SimulateDecryptFile(simulateInfo);
						SetCircularProgressBar(80);
						switch (decryptResult)
						{
						case DecryptResult.文件解密成功:
							ShowResult2(IsSuccess: true);
							break;
						case DecryptResult.寄出调试文档成功:
							ShowResult2(IsSuccess: false);
							break;
						// Any other outcome returns early, so InitAndSaveOuterInfo is skipped and
						// no result control is built.
						case DecryptResult.其它:
							MsgBox.ShowInformation("电子文件打开失败，请及时联系发文单位。技术客服400-000-0000转2");
							pnlMain.Visible = true;
							pnlFail.Visible = (pnlLoading.Visible = (pnlJMResult.Visible = false));
							return;
						}
						SetCircularProgressBar(90);
						// ShowResult2 fills dicCA with blank values when no local certificate
						// could be read; a missing or empty serial number therefore sends the user
						// back to the main panel instead of the result view.
						if (dicCA == null || dicCA.Count < 4 || !dicCA.ContainsKey("管理器编号") || string.IsNullOrEmpty(dicCA["管理器编号"]))
						{
							pnlMain.Visible = true;
							pnlFail.Visible = (pnlLoading.Visible = (pnlJMResult.Visible = false));
						}
						else
						{
							btnJM.Text = "再解密一个文件";
							pnlJMResult.Visible = true;
							pnlFail.Visible = (pnlLoading.Visible = (pnlMain.Visible = false));
						}
						// Records the outcome for both the success and debug-document cases; "成功"
						// is written only for 文件解密成功.
						extType.InitAndSaveOuterInfo(extType.TBFileInfo, simulateInfo.JMFilePath, (decryptResult == DecryptResult.文件解密成功) ? "成功" : "失败");
					}
				}
			}
		}

		/// <summary>
		/// Uses the same handle-wait and Invoke marshalling as DoJieMi, and sets AnimationSpeed to
		/// 0 so the next value shows at once.
		/// </summary>
		public void ResetCircularProgressBar()
		{
			if (InvokeRequired)
			{
				while (!base.IsHandleCreated)
				{
					if (base.Disposing || base.IsDisposed)
					{
						return;
					}
				}
				ResetCircularProgressBarDelegate method = ResetCircularProgressBar;
				Invoke(method);
			}
			else
			{
				circularProgressBar.Value = 0;
				circularProgressBar.Text = "0%";
				circularProgressBar.AnimationSpeed = 0;
			}
		}

		/// <summary>
		/// Percent must be a boxed int, because the (int) unboxing cast throws for any other type;
		/// 40 gives Value 40 and Text "40%". DoEvents repaints because this usually runs inside the
		/// UI-thread decrypt.
		/// </summary>
		public void SetCircularProgressBar(object Percent)
		{
			if (InvokeRequired)
			{
				while (!base.IsHandleCreated)
				{
					if (base.Disposing || base.IsDisposed)
					{
						return;
					}
				}
				SetCircularProgressBarDelegate method = SetCircularProgressBar;
				Invoke(method, Percent);
			}
			else
			{
				circularProgressBar.Value = (int)Percent;
				circularProgressBar.Text = Percent.ToString() + "%";
				circularProgressBar.AnimationSpeed = 0;
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Accepts exactly one dropped file whose extension, lower-cased, occurs as a substring of
		/// the filter with '*' removed; for example ".tb" is found in ".tb;.cetdb;".
		/// </summary>
		private void PnlImportJM_DragDrop(object sender, DragEventArgs e)
		{
			string[] array = (string[])e.Data.GetData(DataFormats.FileDrop);
			if (array.Length != 1)
			{
				MsgBox.ShowInformation("每次只能解密一个文件！");
			}
			else if (!AllowExtension_JM.Replace("*", "").ToLower().Contains(Path.GetExtension(array[0]).ToLower()))
			{
				MsgBox.ShowInformation("本系统支持的解密文件格式为：" + AllowExtension_JM.Replace("*.", "").TrimEnd(';').Replace(";", ",") + "，请选择相应文件");
			}
			else
			{
				AddJM(array[0]);
			}
		}

		/// <summary>
		/// Keeps the import panel and the result-view labels in step, each tagged with the full
		/// path. Rebuilding simulateInfo from the file would drop the UJM path, so it is copied
		/// back from lblFileName2.Tag. The decrypt output goes to a fresh GUID folder under
		/// FileTmpPath: "x\bid.tb" becomes "&lt;FileTmpPath&gt;\&lt;guid&gt;\bid.tbt".
		/// </summary>
		protected void AddJM(string FilePath)
		{
			pnlImportTip1.Visible = false;
			lblFileName1.Visible = (picDel1.Visible = true);
			pnlAdd1.BackgroundImage = Resources.file;
			lblFileName1.Tag = FilePath;
			lblFileName1.Text = Path.GetFileName(FilePath);
			lblFileJM.Tag = FilePath;
			lblFileJM.Text = Path.GetFileName(FilePath);
			picDelJM.Visible = true;
			simulateInfo = SimulateDecrypt.ReadTBFileInfo(FilePath);
			simulateInfo.JMFilePath = FilePath;
			if (lblFileName2.Tag != null)
			{
				simulateInfo.UnJMFilePath = lblFileName2.Tag.ToString();
			}
			string text = base.TBContext.FileTmpPath + "\\" + Guid.NewGuid();
			Directory.CreateDirectory(text);
			string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(FilePath);
			simulateInfo.DecryptFile = text + "\\" + fileNameWithoutExtension + ".tbt";
		}

		private void PnlImportJM_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Shared with picDelJM. It resets both label sets and blanks the JM and output paths while
		/// keeping simulateInfo, so any chosen UJM path survives.
		/// </summary>
		private void PicDel1_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				picDel1.Visible = (lblFileName1.Visible = false);
				pnlImportTip1.Visible = true;
				pnlAdd1.BackgroundImage = Resources.addFile3;
				lblFileName1.Tag = (lblFileName1.Text = "");
				lblFileJM.Tag = "";
				lblFileJM.Text = "选择病毒扫描报告";
				picDelJM.Visible = false;
				if (simulateInfo != null)
				{
					simulateInfo.JMFilePath = "";
					simulateInfo.DecryptFile = "";
				}
			}
		}

		/// <summary>
		/// Shared by pnlAdd1, btnAdd1, lblFileJM and dSkinPictureBox2; only a left click opens the
		/// single-select dialog.
		/// </summary>
		private void PnlAdd1_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				OpenFileDialogEx openFileDialogEx = new OpenFileDialogEx();
				openFileDialogEx.Multiselect = false;
				openFileDialogEx.Title = "请选择加密文件";
				openFileDialogEx.Filter = "电子标书 (*.tb)|" + AllowExtension_JM;
				if (openFileDialogEx.ShowDialog() == DialogResult.OK)
				{
					AddJM(openFileDialogEx.FileName);
				}
			}
		}

		private void BtnAdd2_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				OpenFileDialogEx openFileDialogEx = new OpenFileDialogEx();
				openFileDialogEx.Multiselect = false;
				openFileDialogEx.Title = "请选择解密错误文档";
				openFileDialogEx.Filter = "寄件调试文档 (*.cetdb)|" + AllowExtension_UJM;
				if (openFileDialogEx.ShowDialog() == DialogResult.OK)
				{
					AddUJM(openFileDialogEx.FileName);
				}
			}
		}

		/// <summary>
		/// Creates simulateInfo when the error document is chosen before the encrypted file, so its
		/// path has somewhere to live until AddJM copies it into the rebuilt object.
		/// </summary>
		protected void AddUJM(string FilePath)
		{
			pnlImportTip2.Visible = false;
			lblFileName2.Visible = (picDel2.Visible = true);
			pnlAdd2.BackgroundImage = Resources.file;
			lblFileName2.Tag = FilePath;
			lblFileName2.Text = Path.GetFileName(FilePath);
			lblFileUJM.Tag = FilePath;
			lblFileUJM.Text = Path.GetFileName(FilePath);
			picDelUJM.Visible = true;
			if (simulateInfo == null)
			{
				simulateInfo = new SimulateInfo();
			}
			simulateInfo.UnJMFilePath = FilePath;
		}

		/// <summary>
		/// Expects simulateInfo to exist, which AddUJM guarantees once a document has been added.
		/// The first lblFileUJM.Text assignment is overwritten by the placeholder on the next line.
		/// </summary>
		private void PicDel2_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				picDel2.Visible = (lblFileName2.Visible = false);
				pnlImportTip2.Visible = true;
				pnlAdd2.BackgroundImage = Resources.addFile3;
				lblFileName2.Tag = (lblFileName2.Text = "");
				simulateInfo.UnJMFilePath = "";
				lblFileUJM.Tag = (lblFileUJM.Text = "");
				lblFileUJM.Text = "选择病毒扫描报告";
				picDelUJM.Visible = false;
			}
		}

		private void TipExtension2_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void TipExtension2_DragDrop(object sender, DragEventArgs e)
		{
			string[] array = (string[])e.Data.GetData(DataFormats.FileDrop);
			if (array.Length != 1)
			{
				MsgBox.ShowInformation("每次只能解密一个文件！");
			}
			else if (!AllowExtension_UJM.Replace("*", "").ToLower().Contains(Path.GetExtension(array[0]).ToLower()))
			{
				MsgBox.ShowInformation("本系统支持的解密文件格式为：" + AllowExtension_UJM.Replace("*.", "").TrimEnd(';').Replace(";", ",") + "，请选择相应文件");
			}
			else
			{
				AddUJM(array[0]);
			}
		}

		/// <summary>
		/// Asks the host form to open the encryption/decryption location tool by assembly and class
		/// name, as a VIP module hosted in the main form.
		/// </summary>
		private void BtnRepair_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				EpModule epModule = new EpModule();
				epModule.ModuleCode = "JmLocation";
				epModule.AssemblyName_Form = "TorveRex.Pro";
				epModule.FullClassName_Form = "TorveRex.Pro.Location.JMLocationForm";
				epModule.ModuleName = "获取加解密定位工具";
				epModule.IfVIP = true;
				epModule.Target = FormTarget.MainForm;
				base.frmHomeBase.DoItemClick(epModule);
			}
		}

		/// <summary>
		/// Builds a fresh result control from three dictionaries: local certificate, local machine,
		/// and file-side details. The CA instance is chosen by the integer CAType.
		/// </summary>
		public virtual void ShowResult2(bool IsSuccess)
		{
			pnlResult2.Controls.Clear();
			ctrMNJMResult2 extType = base.TBContext.GetExtType<ctrMNJMResult2>();
			extType.IsSuccess = IsSuccess;
			dicCA = new Dictionary<string, string>();
			dicMachine = new Dictionary<string, string>();
			int caType = Convert.ToInt32(simulateInfo.CAType);
			CABase cAInstance = AlvoRioCA.GetCAInstance(caType);
			try
			{
				// EMP-type CAs go through a TB-file request and raise a plain Exception on
				// failure, so they reach the same fallback as a failure to read the certificate.
				if (base.TBContext.IsEMPCAType(simulateInfo.CAType))
				{
					Dictionary<string, string> dictionary = base.TBContext.CAContext.CAParamInstance();
					dictionary["DealerCode"] = "YOUR_DEALER_CODE";
					TBFileCAContext tBFileCAContext = TBFileCAContext.getInstance(dictionary);
					tBFileCAContext.body.qrinfo.des = "请插入当前加密设备";
					tBFileCAContext.AppName = BasicDB.Instance.BZT_AppName;
					tBFileCAContext.AppUrl = BasicDB.Instance.BZT_AppUrl;
					if (!cAInstance.ProcessTBFileRequest(tBFileCAContext).IsGood)
					{
						throw new Exception();
					}
				}
				else
				{
					cAInstance.CAInit(caType);
					cAInstance.CertInit(0, "", "");
				}
				dicCA.Add("管理器编号", cAInstance.GetCertSN());
				dicCA.Add("签署单位", cAInstance.GetCertDN());
				dicCA.Add("有效日期", cAInstance.GetCertValidDate());
				dicCA.Add("证书单位", cAInstance.GetCertUnitName());
				// The machine key holds '@'-separated fields whose first three are NIC, disk and
				// CPU; "A|B@C@D@E" gives a NIC entry of "A" and "B" on two lines. Only a key with
				// more than three fields is used, and any empty one of the three is filled from
				// GetCurrentMachineKey.
				string[] array = cAInstance.GetCurrentMachineKeyAll().Split('@');
				if (array.Length > 3)
				{
					dicMachine.Add("网卡编号", array[0].Replace("|", "\r\n"));
					dicMachine.Add("硬盘编号", array[1].Replace("|", "\r\n"));
					dicMachine.Add("处理器编号", array[2].Replace("|", "\r\n"));
					if (array[0] == "" || array[1] == "" || array[2] == "")
					{
						string[] array2 = cAInstance.GetCurrentMachineKey().Split('@');
						if (array[0] == "")
						{
							dicMachine["网卡编号"] = array2[0].Replace("|", "\r\n");
						}
						if (array[1] == "")
						{
							dicMachine["硬盘编号"] = array2[1].Replace("|", "\r\n");
						}
						if (array[2] == "")
						{
							dicMachine["处理器编号"] = array2[2].Replace("|", "\r\n");
						}
					}
				}
				else
				{
					string[] array3 = cAInstance.GetCurrentMachineKey().Split('@');
					dicMachine.Add("网卡编号", array3[0].Replace("|", "\r\n"));
					dicMachine.Add("硬盘编号", array3[1].Replace("|", "\r\n"));
					dicMachine.Add("处理器编号", array3[2].Replace("|", "\r\n"));
				}
			}
			catch (Exception ex)
			{
				// Fewer than four certificate entries means the certificate was never read. The
				// user is told, blanks are stored, and the method returns before the result
				// control is added; DoJieMi then sees the empty serial number.
				if (dicCA.Count < 4)
				{
					MsgBox.ShowInformation("本机暂无授权证书，无法获取管理器编号及网卡等本机编码信息，请及时联系管理员");
					dicCA.Clear();
					dicCA.Add("管理器编号", "");
					dicCA.Add("签署单位", "");
					dicCA.Add("有效日期", "");
					dicCA.Add("证书单位", "");
					return;
				}
				Log.Info("读取本机码异常，如下:" + ex.Message);
				// Machine codes fall back first to GetCurrentMachineKey, then to the SystemHelper
				// hardware queries.
				try
				{
					string currentMachineKey = cAInstance.GetCurrentMachineKey();
					Log.Info("readCertCode:" + currentMachineKey);
					string[] array4 = currentMachineKey.Split('@');
					dicMachine["网卡编号"] = array4[0].Replace("|", "\r\n");
					dicMachine["硬盘编号"] = array4[1].Replace("|", "\r\n");
					dicMachine["处理器编号"] = array4[2].Replace("|", "\r\n");
				}
				catch (Exception ex2)
				{
					Log.Info("本机码异常2，如下:" + ex2.Message);
					dicMachine["网卡编号"] = SystemHelper.WMIGetMACString();
					dicMachine["硬盘编号"] = SystemHelper.GetHardDiskID();
					dicMachine["处理器编号"] = SystemHelper.GetCpuID();
				}
			}
			extType.dicInfo_CA = dicCA;
			extType.dicInfo_Machine = dicMachine;
			// File-side details come from what ReadTBFileInfo recorded, in the same four keys as
			// dicCA so the control can pair them.
			Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
			dictionary2.Add("管理器编号", simulateInfo.UserIdentifier);
			dictionary2.Add("签署单位", simulateInfo.ISSUser);
			dictionary2.Add("有效日期", simulateInfo.ValidDate);
			dictionary2.Add("证书单位", simulateInfo.CertUnitName);
			extType.dicInfo_TB = dictionary2;
			// After a successful decrypt whose local serial differs case-insensitively from the
			// file's, the file-side details are rebuilt from the certificate embedded in
			// TBRPublicKey. It is first decrypted with Decrypt3DES keyed by the MD5 of BiaoDuanBM
			// when IfTBREncrypt is set. On a parse failure dicInfo_TB keeps the simulateInfo
			// values assigned above.
			if (IsSuccess && !cAInstance.GetCertSN().ToLower().Equals(simulateInfo.UserIdentifier.ToLower()))
			{
				dictionary2 = new Dictionary<string, string>();
				string text = simulateInfo.TBRPublicKey;
				if (!string.IsNullOrEmpty(text))
				{
					try
					{
						if (simulateInfo.IfTBREncrypt)
						{
							text = NorvoBex.ComFunction.Decrypt3DES(simulateInfo.TBRPublicKey, ComFunction.GetMD5(simulateInfo.BiaoDuanBM));
						}
						System.Security.Cryptography.X509Certificates.X509Certificate2 x509Certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(System.Text.Encoding.UTF8.GetBytes(text));
						dictionary2.Add("管理器编号", x509Certificate.SerialNumber);
						dictionary2.Add("签署单位", x509Certificate.Issuer);
						dictionary2.Add("有效日期", x509Certificate.NotAfter.ToString());
						dictionary2.Add("证书单位", x509Certificate.Subject);
						extType.dicInfo_TB = dictionary2;
					}
					catch (Exception)
					{
					}
				}
			}
			extType.Dock = DockStyle.Fill;
			pnlResult2.Controls.Add(extType);
		}

		/// <summary>
		/// Releases the designer container before the base form's own cleanup.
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
		/// Designer layout. Several controls share one handler: btnJM2 reuses btnJM_MouseClick,
		/// picDelJM and picDelUJM reuse the import-panel delete handlers, and every child of each
		/// drop panel forwards DragEnter/DragDrop.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MNJM2Form));
			btnJM = new BlueButton();
			pnlMain = new DSkinPanel();
			pnlResult = new DSkinPanel();
			dSkinPanel1 = new DSkinPanel();
			pnlImportUjm = new DSkinPanel();
			lblFileName2 = new ContentLabel();
			pnlImportTip2 = new DSkinPanel();
			tipExtension2 = new Label();
			btnAdd2 = new ContentLabel();
			picDel2 = new DSkinPictureBox();
			pnlAdd2 = new DSkinPanel();
			lblTop2 = new ContentLabel();
			pnlImportJM = new DSkinPanel();
			lblFileName1 = new ContentLabel();
			pnlImportTip1 = new DSkinPanel();
			tipExtension1 = new Label();
			btnAdd1 = new ContentLabel();
			picDel1 = new DSkinPictureBox();
			pnlAdd1 = new DSkinPanel();
			lblTop1 = new ContentLabel();
			TopPan = new DSkinPanel();
			detailText = new HeaderLabel();
			HeadTop = new HeaderLabel();
			pnlLoading = new DSkinPanel();
			dSkinLabel3 = new DSkinLabel();
			circularProgressBar = new CircularProgressBar.CircularProgressBar();
			pnlFail = new DSkinPanel();
			btnRepair = new BlueButton();
			tipRepair = new ContentLabel();
			picRepair = new DSkinPictureBox();
			pnlJMResult = new DSkinPanel();
			dSkinPanel4 = new DSkinPanel();
			pnlFileJM = new DSkinPanel();
			picDelJM = new DSkinPictureBox();
			lblFileJM = new ContentLabel();
			dSkinPictureBox2 = new DSkinPictureBox();
			pictureBox1 = new PictureBox();
			btnJM2 = new BlueButton();
			pnlResult2 = new DSkinPanel();
			dSkinPanel3 = new DSkinPanel();
			picDelUJM = new DSkinPictureBox();
			lblFileUJM = new ContentLabel();
			dSkinPictureBox4 = new DSkinPictureBox();
			pictureBox2 = new PictureBox();
			dSkinPanel2 = new DSkinPanel();
			contentLabel1 = new ContentLabel();
			dSkinPictureBox1 = new DSkinPictureBox();
			mainPanel.SuspendLayout();
			pnlMain.SuspendLayout();
			dSkinPanel1.SuspendLayout();
			pnlImportUjm.SuspendLayout();
			pnlImportTip2.SuspendLayout();
			pnlImportJM.SuspendLayout();
			pnlImportTip1.SuspendLayout();
			TopPan.SuspendLayout();
			pnlLoading.SuspendLayout();
			pnlFail.SuspendLayout();
			pnlJMResult.SuspendLayout();
			dSkinPanel4.SuspendLayout();
			pnlFileJM.SuspendLayout();
			((ISupportInitialize)pictureBox1).BeginInit();
			dSkinPanel3.SuspendLayout();
			((ISupportInitialize)pictureBox2).BeginInit();
			dSkinPanel2.SuspendLayout();
			SuspendLayout();
			panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
			panTop.Size = new Size(1366, 48);
			mainPanel.BackColor = Color.FromArgb(228, 237, 244);
			mainPanel.Controls.Add(pnlMain);
			mainPanel.Controls.Add(pnlJMResult);
			mainPanel.Controls.Add(pnlLoading);
			mainPanel.Controls.Add(pnlFail);
			mainPanel.Padding = new Padding(16);
			mainPanel.Size = new Size(1366, 680);
			maxBox.BackgroundImage = (Image)resources.GetObject("maxBox.BackgroundImage");
			btnJM.Anchor = AnchorStyles.Bottom;
			btnJM.AutoSize = false;
			btnJM.BaseColor = Color.FromArgb(46, 108, 249);
			btnJM.ButtonBorderWidth = 1;
			btnJM.Cursor = Cursors.Hand;
			btnJM.DialogResult = DialogResult.None;
			btnJM.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			btnJM.DuiBackgroundRender.Radius = 4;
			btnJM.DuiBackgroundRender.RenderBorders = true;
			btnJM.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			btnJM.ForeColor = Color.White;
			btnJM.HoverColor = Color.FromArgb(72, 128, 255);
			btnJM.HoverImage = null;
			btnJM.Location = new Point(622, 555);
			btnJM.Margin = new Padding(0);
			btnJM.Name = "btnJM";
			btnJM.NormalImage = null;
			btnJM.PressColor = Color.FromArgb(72, 128, 255);
			btnJM.PressedImage = null;
			btnJM.Radius = 4;
			btnJM.ShowButtonBorder = true;
			btnJM.Size = new Size(89, 32);
			btnJM.TabIndex = 0;
			btnJM.Text = "模拟解密";
			btnJM.TextAlign = ContentAlignment.MiddleCenter;
			btnJM.TextInnerPadding = new Padding(13, 6, 13, 5);
			btnJM.TextPadding = 0;
			btnJM.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			btnJM.MouseClick += btnJM_MouseClick;
			pnlMain.BackColor = Color.White;
			pnlMain.Controls.Add(pnlResult);
			pnlMain.Controls.Add(dSkinPanel1);
			pnlMain.Controls.Add(TopPan);
			pnlMain.Controls.Add(btnJM);
			pnlMain.Dock = DockStyle.Fill;
			pnlMain.DuiBackgroundRender.BorderColor = Color.Empty;
			pnlMain.Location = new Point(16, 16);
			pnlMain.Margin = new Padding(0);
			pnlMain.Name = "pnlMain";
			pnlMain.RightBottom = (Image)resources.GetObject("pnlMain.RightBottom");
			pnlMain.Size = new Size(1334, 648);
			pnlMain.TabIndex = 38;
			pnlMain.Text = "dSkinPanel";
			pnlResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
			pnlResult.BackColor = Color.Transparent;
			pnlResult.DuiBackgroundRender.BorderColor = Color.FromArgb(230, 230, 230);
			pnlResult.DuiBackgroundRender.Radius = 4;
			pnlResult.DuiBackgroundRender.RenderBorders = true;
			pnlResult.Location = new Point(175, 527);
			pnlResult.Name = "pnlResult";
			pnlResult.RightBottom = (Image)resources.GetObject("pnlResult.RightBottom");
			pnlResult.Size = new Size(984, 25);
			pnlResult.TabIndex = 43;
			pnlResult.Text = "dSkinPanel2";
			pnlResult.Visible = false;
			dSkinPanel1.Anchor = AnchorStyles.None;
			dSkinPanel1.BackColor = Color.White;
			dSkinPanel1.BackgroundImageLayout = ImageLayout.Stretch;
			dSkinPanel1.Controls.Add(pnlImportUjm);
			dSkinPanel1.Controls.Add(pnlImportJM);
			dSkinPanel1.DuiBackgroundRender.BorderColor = Color.Empty;
			dSkinPanel1.Location = new Point(175, 193);
			dSkinPanel1.Margin = new Padding(0);
			dSkinPanel1.Name = "dSkinPanel1";
			dSkinPanel1.RightBottom = (Image)resources.GetObject("dSkinPanel1.RightBottom");
			dSkinPanel1.Size = new Size(984, 330);
			dSkinPanel1.TabIndex = 42;
			dSkinPanel1.Text = "dSkinPanel";
			pnlImportUjm.AllowDrop = true;
			pnlImportUjm.BackColor = Color.White;
			pnlImportUjm.BackgroundImageLayout = ImageLayout.Stretch;
			pnlImportUjm.Controls.Add(lblFileName2);
			pnlImportUjm.Controls.Add(pnlImportTip2);
			pnlImportUjm.Controls.Add(picDel2);
			pnlImportUjm.Controls.Add(pnlAdd2);
			pnlImportUjm.Controls.Add(lblTop2);
			pnlImportUjm.Dock = DockStyle.Right;
			pnlImportUjm.DuiBackgroundRender.BorderColor = Color.FromArgb(114, 161, 251);
			pnlImportUjm.DuiBackgroundRender.Radius = 4;
			pnlImportUjm.DuiBackgroundRender.RenderBorders = true;
			pnlImportUjm.ForeColor = Color.Black;
			pnlImportUjm.Location = new Point(504, 0);
			pnlImportUjm.Margin = new Padding(0);
			pnlImportUjm.Name = "pnlImportUjm";
			pnlImportUjm.RightBottom = (Image)resources.GetObject("pnlImportUjm.RightBottom");
			pnlImportUjm.Size = new Size(480, 330);
			pnlImportUjm.TabIndex = 41;
			pnlImportUjm.Text = "dSkinPanel";
			pnlImportUjm.DragDrop += TipExtension2_DragDrop;
			pnlImportUjm.DragEnter += TipExtension2_DragEnter;
			lblFileName2.AutoEllipsis = true;
			lblFileName2.AutoSize = false;
			lblFileName2.Dock = DockStyle.Bottom;
			lblFileName2.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblFileName2.ForeColor = Color.FromArgb(51, 51, 51);
			lblFileName2.Location = new Point(0, 144);
			lblFileName2.Margin = new Padding(0);
			lblFileName2.Name = "lblFileName2";
			lblFileName2.Size = new Size(480, 80);
			lblFileName2.TabIndex = 51;
			lblFileName2.Text = "文件名称";
			lblFileName2.TextAlign = ContentAlignment.TopCenter;
			lblFileName2.TextInnerPadding = new Padding(30, 0, 30, 0);
			lblFileName2.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			lblFileName2.Visible = false;
			lblFileName2.DragDrop += TipExtension2_DragDrop;
			lblFileName2.DragEnter += TipExtension2_DragEnter;
			pnlImportTip2.BackColor = Color.Transparent;
			pnlImportTip2.Controls.Add(tipExtension2);
			pnlImportTip2.Controls.Add(btnAdd2);
			pnlImportTip2.Dock = DockStyle.Bottom;
			pnlImportTip2.Location = new Point(0, 224);
			pnlImportTip2.Name = "pnlImportTip2";
			pnlImportTip2.Padding = new Padding(20, 0, 20, 20);
			pnlImportTip2.RightBottom = (Image)resources.GetObject("pnlImportTip2.RightBottom");
			pnlImportTip2.Size = new Size(480, 106);
			pnlImportTip2.TabIndex = 50;
			pnlImportTip2.Text = "dSkinPanel4";
			pnlImportTip2.DragDrop += TipExtension2_DragDrop;
			pnlImportTip2.DragEnter += TipExtension2_DragEnter;
			tipExtension2.AllowDrop = true;
			tipExtension2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
			tipExtension2.AutoEllipsis = true;
			tipExtension2.BackColor = Color.White;
			tipExtension2.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel, (byte)134);
			tipExtension2.ForeColor = Color.FromArgb(102, 102, 102);
			tipExtension2.Location = new Point(20, 38);
			tipExtension2.Name = "tipExtension2";
			tipExtension2.Size = new Size(440, 59);
			tipExtension2.TabIndex = 43;
			tipExtension2.Text = "请将电子文件拖入此处";
			tipExtension2.TextAlign = ContentAlignment.TopCenter;
			tipExtension2.DragDrop += TipExtension2_DragDrop;
			tipExtension2.DragEnter += TipExtension2_DragEnter;
			btnAdd2.Anchor = AnchorStyles.Top;
			btnAdd2.AutoEllipsis = true;
			btnAdd2.AutoSize = false;
			btnAdd2.Cursor = Cursors.Hand;
			btnAdd2.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			btnAdd2.ForeColor = Color.FromArgb(51, 51, 51);
			btnAdd2.Location = new Point(186, 9);
			btnAdd2.Margin = new Padding(0);
			btnAdd2.Name = "btnAdd2";
			btnAdd2.Size = new Size(101, 21);
			btnAdd2.TabIndex = 47;
			btnAdd2.Text = "点击添加文件";
			btnAdd2.TextAlign = ContentAlignment.MiddleCenter;
			btnAdd2.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			btnAdd2.MouseClick += BtnAdd2_MouseClick;
			picDel2.BackgroundImage = (Image)resources.GetObject("picDel2.BackgroundImage");
			picDel2.BackgroundImageLayout = ImageLayout.Stretch;
			picDel2.Cursor = Cursors.Hand;
			picDel2.Image = null;
			picDel2.Images = null;
			picDel2.Location = new Point(349, 73);
			picDel2.Name = "picDel2";
			picDel2.Size = new Size(20, 20);
			picDel2.TabIndex = 49;
			picDel2.Text = "dSkinPictureBox1";
			dSkinToolTip.SetToolTip(picDel2, "删除");
			picDel2.Visible = false;
			picDel2.MouseClick += PicDel2_MouseClick;
			pnlAdd2.AllowDrop = true;
			pnlAdd2.Anchor = AnchorStyles.Top;
			pnlAdd2.BackColor = Color.White;
			pnlAdd2.BackgroundImage = Resources.addFile3;
			pnlAdd2.BackgroundImageLayout = ImageLayout.Center;
			pnlAdd2.Cursor = Cursors.Hand;
			pnlAdd2.DuiBackgroundRender.BorderColor = Color.FromArgb(190, 212, 252);
			pnlAdd2.DuiBackgroundRender.BorderType = DSkin.DirectUI.BorderTypes.Dash;
			pnlAdd2.DuiBackgroundRender.Radius = 8;
			pnlAdd2.DuiBackgroundRender.RenderBorders = true;
			pnlAdd2.Location = new Point(120, 84);
			pnlAdd2.Name = "pnlAdd2";
			pnlAdd2.Padding = new Padding(5);
			pnlAdd2.RightBottom = (Image)resources.GetObject("pnlAdd2.RightBottom");
			pnlAdd2.Size = new Size(245, 132);
			pnlAdd2.TabIndex = 46;
			pnlAdd2.Text = "dSkinPanel2";
			pnlAdd2.DragDrop += TipExtension2_DragDrop;
			pnlAdd2.DragEnter += TipExtension2_DragEnter;
			pnlAdd2.MouseClick += BtnAdd2_MouseClick;
			lblTop2.AutoEllipsis = true;
			lblTop2.AutoSize = false;
			lblTop2.BackgroundImage = Resources.GradientBkg;
			lblTop2.BackgroundImageLayout = ImageLayout.Stretch;
			lblTop2.Dock = DockStyle.Top;
			lblTop2.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblTop2.ForeColor = Color.White;
			lblTop2.Location = new Point(0, 0);
			lblTop2.Margin = new Padding(0);
			lblTop2.Name = "lblTop2";
			lblTop2.Size = new Size(480, 37);
			lblTop2.TabIndex = 45;
			lblTop2.Text = "解密错误文档";
			lblTop2.TextAlign = ContentAlignment.MiddleLeft;
			lblTop2.TextInnerPadding = new Padding(15, 0, 0, 0);
			lblTop2.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			pnlImportJM.AllowDrop = true;
			pnlImportJM.BackColor = Color.White;
			pnlImportJM.BackgroundImageLayout = ImageLayout.Stretch;
			pnlImportJM.Controls.Add(lblFileName1);
			pnlImportJM.Controls.Add(pnlImportTip1);
			pnlImportJM.Controls.Add(picDel1);
			pnlImportJM.Controls.Add(pnlAdd1);
			pnlImportJM.Controls.Add(lblTop1);
			pnlImportJM.Dock = DockStyle.Left;
			pnlImportJM.DuiBackgroundRender.BorderColor = Color.FromArgb(114, 161, 251);
			pnlImportJM.DuiBackgroundRender.Radius = 4;
			pnlImportJM.DuiBackgroundRender.RenderBorders = true;
			pnlImportJM.ForeColor = Color.Black;
			pnlImportJM.Location = new Point(0, 0);
			pnlImportJM.Margin = new Padding(0);
			pnlImportJM.Name = "pnlImportJM";
			pnlImportJM.RightBottom = (Image)resources.GetObject("pnlImportJM.RightBottom");
			pnlImportJM.Size = new Size(480, 330);
			pnlImportJM.TabIndex = 40;
			pnlImportJM.Text = "dSkinPanel";
			pnlImportJM.DragDrop += PnlImportJM_DragDrop;
			pnlImportJM.DragEnter += PnlImportJM_DragEnter;
			lblFileName1.AutoEllipsis = true;
			lblFileName1.AutoSize = false;
			lblFileName1.Dock = DockStyle.Bottom;
			lblFileName1.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblFileName1.ForeColor = Color.FromArgb(51, 51, 51);
			lblFileName1.Location = new Point(0, 144);
			lblFileName1.Margin = new Padding(0);
			lblFileName1.Name = "lblFileName1";
			lblFileName1.Size = new Size(480, 80);
			lblFileName1.TabIndex = 51;
			lblFileName1.Text = "文件名称";
			lblFileName1.TextAlign = ContentAlignment.TopCenter;
			lblFileName1.TextInnerPadding = new Padding(30, 0, 30, 0);
			lblFileName1.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			lblFileName1.Visible = false;
			pnlImportTip1.BackColor = Color.Transparent;
			pnlImportTip1.Controls.Add(tipExtension1);
			pnlImportTip1.Controls.Add(btnAdd1);
			pnlImportTip1.Dock = DockStyle.Bottom;
			pnlImportTip1.Location = new Point(0, 224);
			pnlImportTip1.Name = "pnlImportTip1";
			pnlImportTip1.Padding = new Padding(20, 0, 20, 20);
			pnlImportTip1.RightBottom = (Image)resources.GetObject("pnlImportTip1.RightBottom");
			pnlImportTip1.Size = new Size(480, 106);
			pnlImportTip1.TabIndex = 50;
			pnlImportTip1.Text = "dSkinPanel4";
			tipExtension1.AllowDrop = true;
			tipExtension1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
			tipExtension1.AutoEllipsis = true;
			tipExtension1.BackColor = Color.White;
			tipExtension1.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel, (byte)134);
			tipExtension1.ForeColor = Color.FromArgb(102, 102, 102);
			tipExtension1.Location = new Point(20, 38);
			tipExtension1.Name = "tipExtension1";
			tipExtension1.Size = new Size(440, 59);
			tipExtension1.TabIndex = 43;
			tipExtension1.Text = "请将电子文件拖入此处";
			tipExtension1.TextAlign = ContentAlignment.TopCenter;
			tipExtension1.DragDrop += PnlImportJM_DragDrop;
			tipExtension1.DragEnter += PnlImportJM_DragEnter;
			btnAdd1.Anchor = AnchorStyles.Top;
			btnAdd1.AutoEllipsis = true;
			btnAdd1.AutoSize = false;
			btnAdd1.Cursor = Cursors.Hand;
			btnAdd1.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			btnAdd1.ForeColor = Color.FromArgb(51, 51, 51);
			btnAdd1.Location = new Point(185, 9);
			btnAdd1.Margin = new Padding(0);
			btnAdd1.Name = "btnAdd1";
			btnAdd1.Size = new Size(101, 21);
			btnAdd1.TabIndex = 47;
			btnAdd1.Text = "点击添加文件";
			btnAdd1.TextAlign = ContentAlignment.MiddleCenter;
			btnAdd1.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			btnAdd1.MouseClick += PnlAdd1_MouseClick;
			picDel1.BackgroundImage = (Image)resources.GetObject("picDel1.BackgroundImage");
			picDel1.BackgroundImageLayout = ImageLayout.Stretch;
			picDel1.Cursor = Cursors.Hand;
			picDel1.Image = null;
			picDel1.Images = null;
			picDel1.Location = new Point(349, 73);
			picDel1.Name = "picDel1";
			picDel1.Size = new Size(20, 20);
			picDel1.TabIndex = 49;
			picDel1.Text = "dSkinPictureBox1";
			dSkinToolTip.SetToolTip(picDel1, "删除");
			picDel1.Visible = false;
			picDel1.MouseClick += PicDel1_MouseClick;
			pnlAdd1.AllowDrop = true;
			pnlAdd1.Anchor = AnchorStyles.Top;
			pnlAdd1.BackColor = Color.White;
			pnlAdd1.BackgroundImage = Resources.addFile3;
			pnlAdd1.BackgroundImageLayout = ImageLayout.Center;
			pnlAdd1.Cursor = Cursors.Hand;
			pnlAdd1.DuiBackgroundRender.BorderColor = Color.FromArgb(190, 212, 252);
			pnlAdd1.DuiBackgroundRender.BorderType = DSkin.DirectUI.BorderTypes.Dash;
			pnlAdd1.DuiBackgroundRender.Radius = 8;
			pnlAdd1.DuiBackgroundRender.RenderBorders = true;
			pnlAdd1.Location = new Point(120, 84);
			pnlAdd1.Name = "pnlAdd1";
			pnlAdd1.Padding = new Padding(5);
			pnlAdd1.RightBottom = (Image)resources.GetObject("pnlAdd1.RightBottom");
			pnlAdd1.Size = new Size(245, 132);
			pnlAdd1.TabIndex = 46;
			pnlAdd1.Text = "dSkinPanel2";
			pnlAdd1.DragDrop += PnlImportJM_DragDrop;
			pnlAdd1.DragEnter += PnlImportJM_DragEnter;
			pnlAdd1.MouseClick += PnlAdd1_MouseClick;
			lblTop1.AutoEllipsis = true;
			lblTop1.AutoSize = false;
			lblTop1.BackgroundImage = Resources.GradientBkg;
			lblTop1.BackgroundImageLayout = ImageLayout.Stretch;
			lblTop1.Dock = DockStyle.Top;
			lblTop1.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblTop1.ForeColor = Color.White;
			lblTop1.Location = new Point(0, 0);
			lblTop1.Margin = new Padding(0);
			lblTop1.Name = "lblTop1";
			lblTop1.Size = new Size(480, 37);
			lblTop1.TabIndex = 45;
			lblTop1.Text = "加密文件";
			lblTop1.TextAlign = ContentAlignment.MiddleLeft;
			lblTop1.TextInnerPadding = new Padding(15, 0, 0, 0);
			lblTop1.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			TopPan.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			TopPan.BackColor = Color.White;
			TopPan.BackgroundImage = Resources.topBack;
			TopPan.BackgroundImageLayout = ImageLayout.Stretch;
			TopPan.Controls.Add(detailText);
			TopPan.Controls.Add(HeadTop);
			TopPan.DuiBackgroundRender.BorderColor = Color.Empty;
			TopPan.Location = new Point(20, 20);
			TopPan.Margin = new Padding(0);
			TopPan.Name = "TopPan";
			TopPan.RightBottom = (Image)resources.GetObject("TopPan.RightBottom");
			TopPan.Size = new Size(1294, 120);
			TopPan.TabIndex = 39;
			TopPan.Text = "dSkinPanel";
			detailText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			detailText.AutoSize = false;
			detailText.Font = new Font("微软雅黑", 12f);
			detailText.ForeColor = Color.FromArgb(102, 102, 102);
			detailText.Location = new Point(0, 67);
			detailText.Margin = new Padding(0);
			detailText.Name = "detailText";
			detailText.Size = new Size(1294, 24);
			detailText.TabIndex = 25;
			detailText.Text = "导入加密文件及解密错误文档，模拟解密并对比证书及本机信息";
			detailText.TextAlign = ContentAlignment.MiddleCenter;
			detailText.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			HeadTop.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			HeadTop.AutoSize = false;
			HeadTop.Font = new Font("微软雅黑", 15f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
			HeadTop.ForeColor = Color.Black;
			HeadTop.Location = new Point(0, 28);
			HeadTop.Margin = new Padding(0);
			HeadTop.Name = "HeadTop";
			HeadTop.Size = new Size(1294, 29);
			HeadTop.TabIndex = 24;
			HeadTop.Text = "模拟解密";
			HeadTop.TextAlign = ContentAlignment.MiddleCenter;
			HeadTop.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			pnlLoading.BackColor = Color.White;
			pnlLoading.Controls.Add(dSkinLabel3);
			pnlLoading.Controls.Add(circularProgressBar);
			pnlLoading.Dock = DockStyle.Fill;
			pnlLoading.Location = new Point(16, 16);
			pnlLoading.Name = "pnlLoading";
			pnlLoading.RightBottom = (Image)resources.GetObject("pnlLoading.RightBottom");
			pnlLoading.Size = new Size(1334, 648);
			pnlLoading.TabIndex = 44;
			pnlLoading.Text = "dSkinPanel3";
			pnlLoading.Visible = false;
			dSkinLabel3.Anchor = AnchorStyles.None;
			dSkinLabel3.AutoSize = false;
			dSkinLabel3.Font = new Font("微软雅黑", 15f, FontStyle.Regular, GraphicsUnit.Pixel);
			dSkinLabel3.ForeColor = Color.FromArgb(37, 38, 38);
			dSkinLabel3.Location = new Point(440, 439);
			dSkinLabel3.Name = "dSkinLabel3";
			dSkinLabel3.Size = new Size(490, 22);
			dSkinLabel3.TabIndex = 12;
			dSkinLabel3.Text = "正在解密，请稍候...";
			dSkinLabel3.TextAlign = ContentAlignment.MiddleCenter;
			circularProgressBar.Anchor = AnchorStyles.None;
			circularProgressBar.AnimationFunction = WinFormAnimation.KnownAnimationFunctions.Liner;
			circularProgressBar.AnimationSpeed = 500;
			circularProgressBar.BackColor = Color.White;
			circularProgressBar.Font = new Font("微软雅黑", 20f, FontStyle.Regular, GraphicsUnit.Pixel);
			circularProgressBar.ForeColor = Color.Black;
			circularProgressBar.InnerColor = Color.White;
			circularProgressBar.InnerMargin = 2;
			circularProgressBar.InnerWidth = -1;
			circularProgressBar.Location = new Point(567, 224);
			circularProgressBar.MarqueeAnimationSpeed = 2000;
			circularProgressBar.Name = "circularProgressBar";
			circularProgressBar.OuterColor = Color.FromArgb(231, 231, 231);
			circularProgressBar.OuterMargin = -6;
			circularProgressBar.OuterWidth = 6;
			circularProgressBar.ProgressColor = Color.FromArgb(0, 82, 217);
			circularProgressBar.ProgressWidth = 6;
			circularProgressBar.SecondaryFont = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			circularProgressBar.Size = new Size(200, 200);
			circularProgressBar.StartAngle = 270;
			circularProgressBar.Style = ProgressBarStyle.Continuous;
			circularProgressBar.SubscriptColor = Color.Transparent;
			circularProgressBar.SubscriptMargin = new Padding(10, -35, 0, 0);
			circularProgressBar.SubscriptText = "";
			circularProgressBar.SuperscriptColor = Color.Transparent;
			circularProgressBar.SuperscriptMargin = new Padding(10, 35, 0, 0);
			circularProgressBar.SuperscriptText = "";
			circularProgressBar.TabIndex = 11;
			circularProgressBar.TextMargin = new Padding(1, 1, 0, 0);
			circularProgressBar.Value = 68;
			pnlFail.BackColor = Color.White;
			pnlFail.Controls.Add(btnRepair);
			pnlFail.Controls.Add(tipRepair);
			pnlFail.Controls.Add(picRepair);
			pnlFail.Dock = DockStyle.Fill;
			pnlFail.Location = new Point(16, 16);
			pnlFail.Name = "pnlFail";
			pnlFail.RightBottom = (Image)resources.GetObject("pnlFail.RightBottom");
			pnlFail.Size = new Size(1334, 648);
			pnlFail.TabIndex = 45;
			pnlFail.Text = "dSkinPanel3";
			pnlFail.Visible = false;
			btnRepair.Anchor = AnchorStyles.None;
			btnRepair.BaseColor = Color.FromArgb(46, 108, 249);
			btnRepair.ButtonBorderWidth = 1;
			btnRepair.Cursor = Cursors.Hand;
			btnRepair.DialogResult = DialogResult.None;
			btnRepair.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			btnRepair.DuiBackgroundRender.Radius = 4;
			btnRepair.DuiBackgroundRender.RenderBorders = true;
			btnRepair.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			btnRepair.ForeColor = Color.White;
			btnRepair.HoverColor = Color.FromArgb(72, 128, 255);
			btnRepair.HoverImage = null;
			btnRepair.Location = new Point(607, 455);
			btnRepair.Margin = new Padding(0);
			btnRepair.Name = "btnRepair";
			btnRepair.NormalImage = null;
			btnRepair.PressColor = Color.FromArgb(72, 128, 255);
			btnRepair.PressedImage = null;
			btnRepair.Radius = 4;
			btnRepair.ShowButtonBorder = true;
			btnRepair.Size = new Size(89, 32);
			btnRepair.TabIndex = 0;
			btnRepair.Text = "获取工具";
			btnRepair.TextAlign = ContentAlignment.MiddleCenter;
			btnRepair.TextInnerPadding = new Padding(13, 6, 13, 5);
			btnRepair.TextPadding = 0;
			btnRepair.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			btnRepair.MouseClick += BtnRepair_MouseClick;
			tipRepair.Anchor = AnchorStyles.None;
			tipRepair.AutoEllipsis = true;
			tipRepair.AutoSize = false;
			tipRepair.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			tipRepair.ForeColor = Color.FromArgb(153, 153, 153);
			tipRepair.Location = new Point(507, 385);
			tipRepair.Margin = new Padding(0);
			tipRepair.Name = "tipRepair";
			tipRepair.Size = new Size(283, 19);
			tipRepair.TabIndex = 1;
			tipRepair.Text = "解密失败，请使用加解密定位工具排查";
			tipRepair.TextAlign = ContentAlignment.MiddleCenter;
			tipRepair.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			picRepair.Anchor = AnchorStyles.None;
			picRepair.Image = Resources.picWarning;
			picRepair.Images = new Image[]
			{
				Resources.picWarning
			};
			picRepair.Location = new Point(507, 156);
			picRepair.Name = "picRepair";
			picRepair.Size = new Size(285, 250);
			picRepair.SizeMode = PictureBoxSizeMode.CenterImage;
			picRepair.TabIndex = 0;
			picRepair.Text = "dSkinPictureBox1";
			pnlJMResult.BackColor = Color.White;
			pnlJMResult.Controls.Add(dSkinPanel4);
			pnlJMResult.Controls.Add(dSkinPanel2);
			pnlJMResult.Dock = DockStyle.Fill;
			pnlJMResult.Location = new Point(16, 16);
			pnlJMResult.Name = "pnlJMResult";
			pnlJMResult.RightBottom = (Image)resources.GetObject("pnlJMResult.RightBottom");
			pnlJMResult.Size = new Size(1334, 648);
			pnlJMResult.TabIndex = 44;
			pnlJMResult.Text = "dSkinPanel2";
			pnlJMResult.Visible = false;
			dSkinPanel4.Anchor = AnchorStyles.None;
			dSkinPanel4.BackColor = Color.Transparent;
			dSkinPanel4.Controls.Add(pnlFileJM);
			dSkinPanel4.Controls.Add(btnJM2);
			dSkinPanel4.Controls.Add(pnlResult2);
			dSkinPanel4.Controls.Add(dSkinPanel3);
			dSkinPanel4.Location = new Point(122, 59);
			dSkinPanel4.Name = "dSkinPanel4";
			dSkinPanel4.RightBottom = (Image)resources.GetObject("dSkinPanel4.RightBottom");
			dSkinPanel4.Size = new Size(1098, 574);
			dSkinPanel4.TabIndex = 4;
			dSkinPanel4.Text = "dSkinPanel4";
			pnlFileJM.Anchor = AnchorStyles.None;
			pnlFileJM.BackColor = Color.Transparent;
			pnlFileJM.Controls.Add(picDelJM);
			pnlFileJM.Controls.Add(lblFileJM);
			pnlFileJM.Controls.Add(dSkinPictureBox2);
			pnlFileJM.Controls.Add(pictureBox1);
			pnlFileJM.DuiBackgroundRender.BorderColor = Color.FromArgb(114, 161, 251);
			pnlFileJM.DuiBackgroundRender.Radius = 4;
			pnlFileJM.DuiBackgroundRender.RenderBorders = true;
			pnlFileJM.Location = new Point(53, 6);
			pnlFileJM.Name = "pnlFileJM";
			pnlFileJM.RightBottom = (Image)resources.GetObject("pnlFileJM.RightBottom");
			pnlFileJM.Size = new Size(480, 96);
			pnlFileJM.TabIndex = 1;
			pnlFileJM.Text = "dSkinPanel3";
			picDelJM.Anchor = AnchorStyles.Right;
			picDelJM.BackgroundImage = Resources.delete;
			picDelJM.BackgroundImageLayout = ImageLayout.Center;
			picDelJM.Cursor = Cursors.Hand;
			picDelJM.Image = null;
			picDelJM.Images = null;
			picDelJM.Location = new Point(449, 40);
			picDelJM.Name = "picDelJM";
			picDelJM.Size = new Size(16, 16);
			picDelJM.TabIndex = 3;
			picDelJM.Text = "dSkinPictureBox3";
			dSkinToolTip.SetToolTip(picDelJM, "删除加密文件");
			picDelJM.MouseClick += PicDel1_MouseClick;
			lblFileJM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			lblFileJM.AutoEllipsis = true;
			lblFileJM.AutoSize = false;
			lblFileJM.Cursor = Cursors.Hand;
			lblFileJM.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblFileJM.ForeColor = Color.FromArgb(51, 51, 51);
			lblFileJM.Location = new Point(175, 22);
			lblFileJM.Margin = new Padding(0);
			lblFileJM.Name = "lblFileJM";
			lblFileJM.Size = new Size(270, 56);
			lblFileJM.TabIndex = 2;
			lblFileJM.Text = "选择文件";
			lblFileJM.TextAlign = ContentAlignment.MiddleLeft;
			lblFileJM.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			dSkinToolTip.SetToolTip(lblFileJM, "选择加密文件");
			lblFileJM.MouseClick += PnlAdd1_MouseClick;
			dSkinPictureBox2.Anchor = AnchorStyles.Left;
			dSkinPictureBox2.BackgroundImage = Resources.file;
			dSkinPictureBox2.BackgroundImageLayout = ImageLayout.Center;
			dSkinPictureBox2.Cursor = Cursors.Hand;
			dSkinPictureBox2.Image = null;
			dSkinPictureBox2.Images = null;
			dSkinPictureBox2.Location = new Point(118, 22);
			dSkinPictureBox2.Name = "dSkinPictureBox2";
			dSkinPictureBox2.Size = new Size(56, 56);
			dSkinPictureBox2.TabIndex = 1;
			dSkinPictureBox2.Text = "dSkinPictureBox2";
			dSkinToolTip.SetToolTip(dSkinPictureBox2, "重新选择文件");
			dSkinPictureBox2.MouseClick += PnlAdd1_MouseClick;
			pictureBox1.BackgroundImage = Resources.file_jm;
			pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
			pictureBox1.Dock = DockStyle.Left;
			pictureBox1.Location = new Point(0, 0);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(112, 96);
			pictureBox1.TabIndex = 0;
			pictureBox1.TabStop = false;
			btnJM2.Anchor = AnchorStyles.None;
			btnJM2.BaseColor = Color.FromArgb(46, 108, 249);
			btnJM2.ButtonBorderWidth = 1;
			btnJM2.Cursor = Cursors.Hand;
			btnJM2.DialogResult = DialogResult.None;
			btnJM2.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
			btnJM2.DuiBackgroundRender.Radius = 4;
			btnJM2.DuiBackgroundRender.RenderBorders = true;
			btnJM2.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			btnJM2.ForeColor = Color.White;
			btnJM2.HoverColor = Color.FromArgb(72, 128, 255);
			btnJM2.HoverImage = null;
			btnJM2.Location = new Point(502, 542);
			btnJM2.Margin = new Padding(0);
			btnJM2.Name = "btnJM2";
			btnJM2.NormalImage = null;
			btnJM2.PressColor = Color.FromArgb(72, 128, 255);
			btnJM2.PressedImage = null;
			btnJM2.Radius = 4;
			btnJM2.ShowButtonBorder = true;
			btnJM2.Size = new Size(89, 32);
			btnJM2.TabIndex = 0;
			btnJM2.Text = "再解密一个文件";
			btnJM2.TextAlign = ContentAlignment.MiddleCenter;
			btnJM2.TextInnerPadding = new Padding(13, 6, 13, 5);
			btnJM2.TextPadding = 0;
			btnJM2.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			btnJM2.MouseClick += btnJM_MouseClick;
			pnlResult2.Anchor = AnchorStyles.Top;
			pnlResult2.BackColor = Color.Transparent;
			pnlResult2.DuiBackgroundRender.BorderColor = Color.FromArgb(230, 230, 230);
			pnlResult2.DuiBackgroundRender.Radius = 8;
			pnlResult2.DuiBackgroundRender.RenderBorders = true;
			pnlResult2.Location = new Point(53, 124);
			pnlResult2.Name = "pnlResult2";
			pnlResult2.RightBottom = (Image)resources.GetObject("pnlResult2.RightBottom");
			pnlResult2.Size = new Size(984, 400);
			pnlResult2.TabIndex = 2;
			pnlResult2.Text = "dSkinPanel5";
			dSkinPanel3.Anchor = AnchorStyles.None;
			dSkinPanel3.BackColor = Color.Transparent;
			dSkinPanel3.Controls.Add(picDelUJM);
			dSkinPanel3.Controls.Add(lblFileUJM);
			dSkinPanel3.Controls.Add(dSkinPictureBox4);
			dSkinPanel3.Controls.Add(pictureBox2);
			dSkinPanel3.DuiBackgroundRender.BorderColor = Color.FromArgb(114, 161, 251);
			dSkinPanel3.DuiBackgroundRender.Radius = 4;
			dSkinPanel3.DuiBackgroundRender.RenderBorders = true;
			dSkinPanel3.Location = new Point(557, 6);
			dSkinPanel3.Name = "dSkinPanel3";
			dSkinPanel3.RightBottom = (Image)resources.GetObject("dSkinPanel3.RightBottom");
			dSkinPanel3.Size = new Size(480, 96);
			dSkinPanel3.TabIndex = 3;
			dSkinPanel3.Text = "dSkinPanel3";
			picDelUJM.Anchor = AnchorStyles.Right;
			picDelUJM.BackgroundImage = Resources.delete;
			picDelUJM.BackgroundImageLayout = ImageLayout.Center;
			picDelUJM.Cursor = Cursors.Hand;
			picDelUJM.Image = null;
			picDelUJM.Images = null;
			picDelUJM.Location = new Point(449, 40);
			picDelUJM.Name = "picDelUJM";
			picDelUJM.Size = new Size(16, 16);
			picDelUJM.TabIndex = 3;
			picDelUJM.Text = "dSkinPictureBox3";
			dSkinToolTip.SetToolTip(picDelUJM, "删除解密错误文档");
			picDelUJM.MouseClick += PicDel2_MouseClick;
			lblFileUJM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			lblFileUJM.AutoEllipsis = true;
			lblFileUJM.AutoSize = false;
			lblFileUJM.Cursor = Cursors.Hand;
			lblFileUJM.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			lblFileUJM.ForeColor = Color.FromArgb(51, 51, 51);
			lblFileUJM.Location = new Point(175, 22);
			lblFileUJM.Margin = new Padding(0);
			lblFileUJM.Name = "lblFileUJM";
			lblFileUJM.Size = new Size(270, 56);
			lblFileUJM.TabIndex = 2;
			lblFileUJM.Text = "选择文件";
			lblFileUJM.TextAlign = ContentAlignment.MiddleLeft;
			lblFileUJM.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			dSkinToolTip.SetToolTip(lblFileUJM, "重新选择文件");
			lblFileUJM.MouseClick += BtnAdd2_MouseClick;
			dSkinPictureBox4.Anchor = AnchorStyles.Left;
			dSkinPictureBox4.BackgroundImage = Resources.file;
			dSkinPictureBox4.BackgroundImageLayout = ImageLayout.Center;
			dSkinPictureBox4.Cursor = Cursors.Hand;
			dSkinPictureBox4.Image = null;
			dSkinPictureBox4.Images = null;
			dSkinPictureBox4.Location = new Point(118, 22);
			dSkinPictureBox4.Name = "dSkinPictureBox4";
			dSkinPictureBox4.Size = new Size(56, 56);
			dSkinPictureBox4.TabIndex = 1;
			dSkinPictureBox4.Text = "dSkinPictureBox4";
			dSkinToolTip.SetToolTip(dSkinPictureBox4, "重新选择文件");
			dSkinPictureBox4.MouseClick += BtnAdd2_MouseClick;
			pictureBox2.BackgroundImage = Resources.file_ujm;
			pictureBox2.BackgroundImageLayout = ImageLayout.Stretch;
			pictureBox2.Dock = DockStyle.Left;
			pictureBox2.Location = new Point(0, 0);
			pictureBox2.Name = "pictureBox2";
			pictureBox2.Size = new Size(112, 96);
			pictureBox2.TabIndex = 0;
			pictureBox2.TabStop = false;
			dSkinPanel2.BackColor = Color.Transparent;
			dSkinPanel2.Borders.BottomColor = Color.FromArgb(230, 230, 230);
			dSkinPanel2.Controls.Add(contentLabel1);
			dSkinPanel2.Controls.Add(dSkinPictureBox1);
			dSkinPanel2.Dock = DockStyle.Top;
			dSkinPanel2.Location = new Point(0, 0);
			dSkinPanel2.Name = "dSkinPanel2";
			dSkinPanel2.RightBottom = (Image)resources.GetObject("dSkinPanel2.RightBottom");
			dSkinPanel2.Size = new Size(1334, 50);
			dSkinPanel2.TabIndex = 0;
			dSkinPanel2.Text = "dSkinPanel2";
			contentLabel1.AutoEllipsis = true;
			contentLabel1.AutoSize = false;
			contentLabel1.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			contentLabel1.ForeColor = Color.FromArgb(51, 51, 51);
			contentLabel1.Location = new Point(43, 13);
			contentLabel1.Margin = new Padding(0);
			contentLabel1.Name = "contentLabel1";
			contentLabel1.Size = new Size(74, 25);
			contentLabel1.TabIndex = 1;
			contentLabel1.Text = "模拟解密";
			contentLabel1.TextAlign = ContentAlignment.MiddleLeft;
			contentLabel1.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
			dSkinPictureBox1.BackgroundImage = Resources.unlock;
			dSkinPictureBox1.BackgroundImageLayout = ImageLayout.Center;
			dSkinPictureBox1.Image = null;
			dSkinPictureBox1.Images = null;
			dSkinPictureBox1.Location = new Point(17, 13);
			dSkinPictureBox1.Name = "dSkinPictureBox1";
			dSkinPictureBox1.Size = new Size(25, 25);
			dSkinPictureBox1.TabIndex = 0;
			dSkinPictureBox1.Text = "dSkinPictureBox1";
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(1366, 728);
			base.CloseBox.Size = new Size(45, 45);
			base.DoubleClickMaximized = false;
			Name = "MNJM2Form";
			base.ShadowColor = Color.Gray;
			base.ShadowWidth = 12;
			base.ShowMaxButton = false;
			base.ShowMinButton = false;
			Text = "模拟解密";
			mainPanel.ResumeLayout(false);
			pnlMain.ResumeLayout(false);
			dSkinPanel1.ResumeLayout(false);
			pnlImportUjm.ResumeLayout(false);
			pnlImportTip2.ResumeLayout(false);
			pnlImportJM.ResumeLayout(false);
			pnlImportTip1.ResumeLayout(false);
			TopPan.ResumeLayout(false);
			pnlLoading.ResumeLayout(false);
			pnlFail.ResumeLayout(false);
			pnlFail.PerformLayout();
			pnlJMResult.ResumeLayout(false);
			dSkinPanel4.ResumeLayout(false);
			dSkinPanel4.PerformLayout();
			pnlFileJM.ResumeLayout(false);
			((ISupportInitialize)pictureBox1).EndInit();
			dSkinPanel3.ResumeLayout(false);
			((ISupportInitialize)pictureBox2).EndInit();
			dSkinPanel2.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
